/*
 * Tracks the player's room for a RoomManager and lets the room seal itself. A room message closes
 * it once, when the manager allows it, and disables this room's spawn points. Close and Open
 * toggle the room directly and switch the next room's spawn points. Start parses the three
 * comma-separated id lists these steps use.
 */
using UnityEngine;
using  DG.Tweening;
using UnityEngine.Events;
using System.Collections.Generic;

public class DynamicRoom : MonoBehaviour {
    public int roomId;
    public string deadBatchs = string.Empty;
    List<int> batchIds = new List<int>();
    public DOTweenAnimation[] Dotweens;
    RoomManager rm;
    /// <summary>
    /// Guards OnRoomMessage so the close runs only once; Open clears it again.
    /// </summary>
    bool isClosed;
    public UnityEvent onCosed;

    public string curBorns = string.Empty;
    List<int> curBornIds = new List<int>();
    public string nextBorns = string.Empty;
    List<int> nextBornIds = new List<int>();
    public void Start() {
        rm = GetComponentInParent<RoomManager>();
        {
            string[] idStrs = curBorns.Split(',');
            int v;
            foreach (string s in idStrs) {
                if (int.TryParse(s, out v)) {
                    curBornIds.Add(v);
                }
            }
            idStrs = nextBorns.Split(',');
            foreach (string s in idStrs) {
                if (int.TryParse(s, out v)) {
                    nextBornIds.Add(v);
                }
            }
            idStrs = deadBatchs.Split(',');
            foreach (string s in idStrs) {
                if (int.TryParse(s, out v)) {
                    batchIds.Add(v);
                }
            }
        }
    }

    public void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "Player") {
            rm.SetCurRoom(roomId);
        }
    }

    public void OnTriggerExit(Collider other) {
        if (other.gameObject.tag == "Player") {
            rm.SetCurRoom(0);
        }
    }

    public void OnRoomMessage(BatchMessage m) {
        // batchIds may be empty; the decision is left to RoomManager.CanClose.
        if (!isClosed && rm.CanClose(roomId, batchIds)) {
            foreach (DOTweenAnimation d in Dotweens) {
                d.DOPlayById("1");
            }
            isClosed = true;
            // RoomManager is told before the spawn points are turned off and before onCosed
            // listeners run.
            rm.CloseRoom(roomId);
            foreach (int id in curBornIds) {
                rm.ActiveBorn(id, false, 0);
            }
            if(onCosed != null) {
                onCosed.Invoke();
            }
        }
    }

    /// <summary>
    /// Unlike OnRoomMessage, Close neither notifies RoomManager nor invokes onCosed, and it
    /// switches off the next room's points instead of this room's.
    /// </summary>
    public void Close() {
        foreach (DOTweenAnimation d in Dotweens) {
            d.DOPlayById("1");
        }
        isClosed = true;
        foreach (int id in nextBornIds) {
            rm.ActiveBorn(id, false, 0);
        }
    }

    public void Open() {
        foreach (DOTweenAnimation d in Dotweens) {
            d.DOPlayById("2");
        }
        isClosed = false;
        foreach (int id in nextBornIds) {
            rm.ActiveBorn(id, true, 0);
        }
    }
}
