/*
 * Runs a moving floor piece driven by batch messages. Each MoveType entry pairs a batch with one
 * of three tween ids and with lists of spawn points to switch when that batch starts. DownTrigger
 * supplies the colliders standing under the piece. Down kills one player or body collider found
 * there, or else the next one to enter. Certain batch-0 messages freeze or resume all its tweens.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using System;

[Serializable]
public class MoveType {
    public int batch;
    public int type;
    public string enableBorns;
    List<int> enableBornIds = new List<int>();
    public string disableBorns;
    List<int> disableBornIds = new List<int>();
    DynamicMove dynamicMove;

    /// <summary>
    /// Must run before RefreshBorns; DynamicMove.Start calls it for every entry.
    /// </summary>
    public void InitBorns(DynamicMove dm) {
        dynamicMove = dm;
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

    /// <summary>
    /// Enables first and disables second, so an id in both lists ends up disabled.
    /// </summary>
    public void RefreshBorns() {
        foreach (int i in enableBornIds) {
            dynamicMove.dynamicMgr.ActiveBorn(i, true);
        }
        foreach (int i in disableBornIds) {
            dynamicMove.dynamicMgr.ActiveBorn(i, false);
        }
    }
}

public class DynamicMove : MonoBehaviour {
    DynamicManager _dynamicMgr;
    public DynamicManager dynamicMgr {
        get {
            if(_dynamicMgr == null) {
                _dynamicMgr = GetComponentInParent<DynamicManager>();
            }
            return _dynamicMgr;
        }
    }
    public MoveType[] moves;
    DOTweenAnimation dotween;
    List<DOTweenAnimation> dotweens;
    int pauseCount;
    int pauseList;
    /// <summary>
    /// Colliders currently inside the DownTrigger, maintained by Enter and Exit.
    /// </summary>
    List<Collider> cls = new List<Collider>();
    /// <summary>
    /// True between Down and the first kill, so a unit that enters later is still caught.
    /// </summary>
    bool downing;
    MeshCollider mc;
    public void Start() {
        dotween = GetComponent<DOTweenAnimation>();
        mc = GetComponent<MeshCollider>();
        dotweens = new List<DOTweenAnimation>();
        GetComponents<DOTweenAnimation>(dotweens);
        foreach (MoveType m in moves) {
            m.InitBorns(this);
        }
    }

    public void FillPlane(bool val) {
        dynamicMgr.FillPlane(val);
    }

    public void Enter(Collider cl) {
        cls.Add(cl);
        if (downing) {
            GameObject go = cl.gameObject;
            if (go.name == "Player" || go.name == "BodyCollider") {
                UnitHandler uh = go.GetComponentInChildren<UnitHandler>();
                if (uh != null) {
                    uh.DownDead();
                    downing = false;
                }
            }
        }
    }
    public void Exit(Collider cl) {
        cls.Remove(cl);
    }

    /// <summary>
    /// Kills at most one unit: the first collider named Player or BodyCollider that has a
    /// UnitHandler in its children. If none is present, downing stays set and Enter handles the
    /// next arrival.
    /// </summary>
    public void Down() {
        downing = true;
        foreach (Collider c in cls) {
            GameObject go = c.gameObject;
            if (go.name == "Player" || go.name == "BodyCollider") {
                UnitHandler uh = go.GetComponentInChildren<UnitHandler>();
                if (uh != null) {
                    uh.DownDead();
                    downing = false;
                    break;
                }
            }
        }
    }

    //判断是否需要开启机关
    public void OnMessage(BatchMessage m) {
        // Any message cancels a pending Down.
        downing = false;
        // Type 3 with a nonzero batch, or type 2 with batch 0, runs every MoveType whose batch
        // matches. An mt.type of 1, 2 or 3 restarts the tween with that id; other values only
        // refresh the spawn points.
        if ((m.type == 3 && m.batch != 0) || (m.type == 2 && m.batch == 0)) {
            foreach (MoveType mt in moves) {
                if (mt.batch == m.batch) {
                    mt.RefreshBorns();
                    if (mt.type == 1) {
                        dotween.DORestartById("1");
                    } else if (mt.type == 2) {
                        dotween.DORestartById("2");
                    } else if(mt.type == 3) {
                        dotween.DORestartById("3");
                    }
                }
            }
        }
        // Type 3 with batch 0 freezes every tween on this object by setting timeScale to 0; type 4
        // with batch 0 below sets it back to 1.
        if (m.type == 3 && m.batch == 0) {
            foreach (DOTweenAnimation t in dotweens) {
                t.tween.timeScale = 0;
            }
        }
        if(m.type == 4 && m.batch == 0) {
            foreach (DOTweenAnimation t in dotweens) {
                t.tween.timeScale = 1;
            }
        }
    }
}
