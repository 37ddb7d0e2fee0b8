/*
 * BatchMessage is the payload broadcast to every OnMessage receiver under a DynamicManager.
 * DynamicManager is the hub its children use to reach BornManager and to raise the plane-fill,
 * room-close and block-moved callbacks.
 */
using UnityEngine;
using UnityEngine.Events;

public class BatchMessage {
    public int type; //1开门,2战斗开始,3黑场城池开始动画,4
    public int batch;
    public float distance;
    public BatchMessage() {
        this.type = 0;
        this.batch = 0;
        this.distance = 0;
    }

    public BatchMessage(int t, int b, float d) {
        this.type = t;
        this.batch = b;
        this.distance = d;
    }

    public override string ToString() {
        return "BatchMessage = " + type + "," + batch + "," + distance;
    }
}

public class DynamicManager : MonoBehaviour {
    public BornManager bornMgr;
    public UnityAction<bool> OnFillPlane;
    public void SendMessage(int t, int b, int d) {
        // d arrives as an int and is widened to the float distance.
        BatchMessage m = new BatchMessage(t, b, d);
        // Reaches this object and all its descendants. DontRequireReceiver keeps objects without
        // OnMessage from raising errors.
        gameObject.BroadcastMessage("OnMessage", m, SendMessageOptions.DontRequireReceiver);
    }

    public void ActiveBorn(int id, bool val, int batch = 0) {
        bornMgr.ActiveBorn(id, val, batch);
    }

    public void FillPlane(bool val) {
        // Each callback is null-checked, so raising one with no subscriber does nothing.
        if(OnFillPlane != null) {
            OnFillPlane(val);
        }
    }
    public UnityAction<int> OnCloseRoom;
    public void CloseRoom(int roomId) {
        if(OnCloseRoom != null) {
            OnCloseRoom(roomId);
        }
    }
    public UnityAction<int> OnBlockMoved;
    public void BlockMoved(int blockId) {
        if (OnBlockMoved != null) {
            OnBlockMoved(blockId);
        }
    }
}
