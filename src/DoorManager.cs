/*
 * Opens doors in response to batch messages. Start reads the comma-separated batch numbers this
 * manager answers to. A type 1 message for one of those batches opens the unused child door whose
 * distance from the player best matches the message's distance.
 */
using UnityEngine;
using System.Collections.Generic;

public class DoorManager : MonoBehaviour {
    public string batchs;
    DynamicDoorTween[] ddts;
    Transform player;
    List<int> _batchs = new List<int>();
    public void Start() {
        ddts = GetComponentsInChildren<DynamicDoorTween>();
        player = GameObject.Find("Player").transform;
        string[] bs = batchs.Split(',');
        int b;
        foreach (string x in bs) {
            if (int.TryParse(x, out b)) {
                _batchs.Add(b);
            }
        }
    }

    public void OnMessage(BatchMessage m) {
        if (_batchs.Contains(m.batch) && m.type == 1) {
            DynamicDoorTween ddt = GetDoor(m.distance);
            if (ddt != null) {
                ddt.Open(m.batch);
            }
        }
    }

    /// <summary>
    /// Uses the same closest-gap rule as spawn selection: with distance 8, doors 5 and 9 away score
    /// 3 and 1, so the second is chosen. Returns null when every door is in use.
    /// </summary>
    public DynamicDoorTween GetDoor(float distance) {
        DynamicDoorTween ddt = null;
        float value = int.MaxValue;
        for (int i = 0; i < ddts.Length; i++) {
            DynamicDoorTween d = ddts[i];
            if (d.used) continue;
            Vector3 pos = ddts[i].transform.position - player.position;
            float dis = pos.magnitude;
            float s = Mathf.Abs(dis - distance);
            if (s < value) {
                value = s;
                ddt = d;
            }
        }
        return ddt;
    }
}
