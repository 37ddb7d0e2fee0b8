/*
 * Records the current room and every batch that sent a type 3 message, and decides whether a room
 * may be closed. Type 3 messages and SetCurRoom both broadcast OnRoomMessage with an empty
 * BatchMessage to this object and its children. Closing rooms and spawner activation go to the
 * DynamicManager found in the parents.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class RoomManager : MonoBehaviour {

    int curRoomId = 0;
    List<int> deadBatchs = new List<int>();
    DynamicManager _dynamicMgr;

    DynamicManager dynamicMgr
    {
        get
        {
            // The parent lookup repeats only while no DynamicManager has been found.
            if(_dynamicMgr == null)
            {
                _dynamicMgr = GetComponentInParent<DynamicManager>();
            }
            return _dynamicMgr;
        }
    }



	public void Start ()
    {
	
	}


    public void OnMessage(BatchMessage m)
    {

        if(m.type == 3)
        {
            deadBatchs.Add(m.batch);
            gameObject.BroadcastMessage("OnRoomMessage", new BatchMessage(), SendMessageOptions.DontRequireReceiver);
        }
    }


    public void SetCurRoom(int roomId)
    {
        curRoomId = roomId;
        gameObject.BroadcastMessage("OnRoomMessage", new BatchMessage(), SendMessageOptions.DontRequireReceiver);
    }

    //陷阱等等需要这个方法进行判断自己是否归旧
    public bool CanClose(int roomId, List<int> batchId)
    {
        // For example, CanClose(2, [1,3]) is true once batches 1 and 3 are recorded and curRoomId
        // is 3 or more; an empty batch list always passes the first check.
        if (IsContainsAll(deadBatchs, batchId) && curRoomId > roomId )
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    //batchId 里的id 在 deadBatchs里都能找到 就返回true
    bool IsContainsAll(List<int> ListA, List<int> ListB)
    {
        return ListB.All(b =>
        {
            return ListA.Any(a => a == b);
        });
    }

    public void CloseRoom(int roomId)
    {
        dynamicMgr.CloseRoom(roomId);
    }

    public void ActiveBorn(int id, bool val, int batch = 0)
    {
        dynamicMgr.ActiveBorn(id,val,batch);
    }


}
