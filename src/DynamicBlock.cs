/*
 * Drives a movable block tied to a BlockManager. Start parses its comma-separated id lists. The
 * trigger tells the manager which block the player is in. A block message plays the move tween
 * once, when the manager allows it. Begin switches off the listed spawn points, and End switches
 * others on and reports the move to the manager.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

public class DynamicBlock : MonoBehaviour {
    public int blockId;
    public string deadBatchs = string.Empty;
    List<int> batchIds = new List<int>();
    public string blocks = string.Empty;
    List<int> blockIds = new List<int>();
    public bool become = true;
    DOTweenAnimation dotween;
    BlockManager blockMgr;
    /// <summary>
    /// Set after the first move, so later block messages are ignored.
    /// </summary>
    bool isClosed;
    public string enableBorns;
    List<int> enableBornIds = new List<int>();
    public string disableBorns;
    List<int> disableBornIds = new List<int>();
    public void Start() {
        blockMgr = GetComponentInParent<BlockManager>();
        {
            string[] idStrs = enableBorns.Split(',');
            int v;
            foreach (string s in idStrs) {
                if (int.TryParse(s, out v)) {
                    enableBornIds.Add(v);
                }
            }
            idStrs = disableBorns.Split(',');
            foreach (string s in idStrs) {
                if (int.TryParse(s, out v)) {
                    disableBornIds.Add(v);
                }
            }
        }
        {
            string[] idStrs = blocks.Split(',');
            int v;
            foreach (string s in idStrs) {
                if (int.TryParse(s, out v)) {
                    blockIds.Add(v);
                }
            }
            idStrs = deadBatchs.Split(',');
            foreach (string s in idStrs) {
                if (int.TryParse(s, out v)) {
                    batchIds.Add(v);
                }
            }
        }
        dotween = GetComponent<DOTweenAnimation>();
    }

    public void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "Player") {
            blockMgr.SetBlockRoom(blockId);
        }
    }

    public void OnTriggerExit(Collider other) {
        if (other.gameObject.tag == "Player") {
            // Exiting passes 0 rather than this block's id.
            blockMgr.SetBlockRoom(0);
        }
    }

    public void OnBlockMessage(BatchMessage m) {
        // Needs both the dead-batch list and the block list to be non-empty, so a block with
        // either string empty never moves.
        if (batchIds.Count > 0 && blockIds.Count > 0 && !isClosed && blockMgr.CanMove(batchIds, blockIds, become)) {
            if (dotween) {
                dotween.DOPlayById("1");
            }
            isClosed = true;
        }
    }

    /// <summary>
    /// Points are switched with batch 0, which also clears any batch tag they had.
    /// </summary>
    public void Begin() {
        foreach(int id in disableBornIds) {
            blockMgr.ActiveBorn(id, false, 0);
        }
    }

    public void End() {
        foreach(int id in enableBornIds) {
            blockMgr.ActiveBorn(id, true, 0);
        }
        blockMgr.BlockMoved(blockId);
    }
}
