/*
 * Keeps the list of dead batches and the block room the player stands in, and on each change
 * broadcasts an empty BatchMessage as OnBlockMessage to this object and all its children;
 * ActiveBorn and BlockMoved pass straight through to the DynamicManager found on this object or a
 * parent, which is looked up once and then cached.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

/// <summary>
/// Parent of the DynamicBlocks: records dead batches and the block room the player stands in, and
/// tells the blocks whenever either changes.
/// </summary>
public class BlockManager : MonoBehaviour
{
    int curBlockId = 0;
    List<int> deadBatchs = new List<int>();
    DynamicManager _dynamicMgr;

    DynamicManager dynamicMgr
    {
        get
        {
            if (_dynamicMgr == null)
            {
                _dynamicMgr = GetComponentInParent<DynamicManager>();
            }
            return _dynamicMgr;
        }
    }

    public void OnMessage(BatchMessage m)
    {
        if (m.type == 3)
        {
            // Only type 3 counts; a batch can be added twice, which is harmless because CanMove
            // only tests membership.
            deadBatchs.Add(m.batch);
            gameObject.BroadcastMessage("OnBlockMessage", new BatchMessage(), SendMessageOptions.DontRequireReceiver);
        }
    }

    public void SetBlockRoom(int blockId)
    {
        curBlockId = blockId;
        gameObject.BroadcastMessage("OnBlockMessage", new BatchMessage(), SendMessageOptions.DontRequireReceiver);
    }

    //所有波次已死亡，且玩家是否在指定区域内与become一致时可以移动
    public bool CanMove(List<int> batchIds, List<int> blockIds, bool become)
    {
        // With batchIds [2,5], deadBatchs [2,5,7], blockIds [1,3], curBlockId 3 and become true
        // this gives true, and with become false it gives false; an empty batchIds list always
        // passes the first test.
        return batchIds.All(b => deadBatchs.Contains(b)) && blockIds.Contains(curBlockId) == become;
    }

    public void ActiveBorn(int id, bool val, int batch = 0)
    {
        dynamicMgr.ActiveBorn(id, val, batch);
    }

    public void BlockMoved(int blockId)
    {
        dynamicMgr.BlockMoved(blockId);
    }
}
