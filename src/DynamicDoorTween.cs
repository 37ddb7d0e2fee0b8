/*
 * Handles a door that DoorManager opens for a batch and that closes itself when a message of its
 * own type and that batch arrives. Opening restarts tween 1 and enables its spawn points tagged
 * with the batch. Closing restarts tween 2, disables those points and clears used, so GetDoor can
 * choose the door again.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

public class DynamicDoorTween : MonoBehaviour {
    public int type; //消息开启的门的类型;1打断机关
    public int batch; //打断后的波次
    public string borns = string.Empty;
    List<int> bornIds = new List<int>();
    public bool used;
    DynamicManager _dynamicMgr;
    DynamicManager dynamicMgr {
        get {
            if (_dynamicMgr == null) {
                _dynamicMgr = GetComponentInParent<DynamicManager>();
            }
            return _dynamicMgr;
        }
    }

    DOTweenAnimation dotween; 
    public void Start() {
        dotween = GetComponent<DOTweenAnimation>();
        string[] ids = borns.Split(',');
        int value;
        foreach(string id in ids) {
            if (int.TryParse(id, out value)) {
                bornIds.Add(value);
            }
        }
    }

    public void Open(int batchId) {
        batch = batchId;
        used = true;
        dotween.DOPause();
        dotween.DORestartById("1");
        //开启对应出生点
        foreach(int id in bornIds) {
            // Tagging the points with the batch lets a batch-specific GetBornType call find
            // exactly these points.
            dynamicMgr.ActiveBorn(id, true, batch);
        }

    }

    //消息为打断障碍物时，通知门关上，波次为对应的波次
    public void OnMessage(BatchMessage m) {
        if (used && (m.type == type && batch == m.batch)) {
            dotween.DORestartById("2");
            foreach (int id in bornIds) {
                // Disabling uses the default batch 0, which also clears the tag.
                dynamicMgr.ActiveBorn(id, false);
            }
            used = false;
        }
    }
}
