/*
 * Sorts the spawn points under this object into pools by role and type, then hands them out on
 * request. Monster and pet requests pick the active, unoccupied point whose distance from the
 * player is closest to a requested distance, and the chosen point leaves its pool until BackBorn
 * returns it. Other code switches points on or off by id through ActiveBorn, for example via
 * DynamicManager. Item spawning keeps a separate pool of indexes into itemBorns, filled by
 * ResetItemPosLeftIndexs, drawn at random and refilled by ReleaseItemPosByIndex, and other methods
 * find the nearest player or item point to a position.
 */
using UnityEngine;
using System.Collections.Generic;

public class BornManager:MonoBehaviour {
    /// <summary>
    /// Found by name in Awake; distances in GetBornType are measured from this transform.
    /// </summary>
    Transform player;
    /// <summary>
    /// Parent of the units that HasMonster checks for occupancy.
    /// </summary>
    Transform monsters;
    Random itemBornRandomer;
    //随机坐标
    List<Born> randomBorns = new List<Born>();
    //固定坐标
    List<Born> fixedBorns = new List<Born>();
    //打断随机
    List<Born> timeBreakBorns = new List<Born>();
    //玩家刷新点
    List<Born> playerBorns = new List<Born>();
    //道具刷新点
    List<Born> itemBorns = new List<Born>();
    //宠物刷新点
    List<Born> petBorns = new List<Born>();
    //宠物机器怪刷新点
    List<Born> petRobotBorns = new List<Born>();
    //宠物肉盾怪刷新点
    List<Born> petTankBorns = new List<Born>();
    //宠物刺客怪刷新点
    List<Born> petAssassinBorns = new List<Born>();
    //逃生怪刷新点
    List<Born> runAwayBorns = new List<Born>();
    /// <summary>
    /// Lookup for ActiveBorn. Only points with a positive id are registered, whether or not they
    /// sit in a pool.
    /// </summary>
    Dictionary<int, Born> dic = new Dictionary<int, Born>();

    /// <summary>
    /// Empty until ResetItemPosLeftIndexs runs, so GetRandomItemBornPos returns -1 before that.
    /// </summary>
    List<int> itemBornLeftIndexs = new List<int>(); //道具可随机刷新点的索引//游戏开始时初始化为全部可以刷新


    void Awake() {
        // Requires objects named Player and Monsters in the scene, because the transform of a null
        // Find result cannot be read.
        player = GameObject.Find("Player").transform;
        monsters = GameObject.Find("Monsters").transform;
        // Only direct children are scanned, and each is read as a Born for the role and type
        // checks below.
        for (int i = 0; i < transform.childCount; i++) {
            Born br = transform.GetChild(i).GetComponent<Born>();
            // RoleType 0 points are split further by BornType. A role-0 point with any other type
            // joins no pool but can still be registered by id.
            if (br.RoleType == 0) {
                if (br.type == (int)BornType.RandomPoint) {
                    randomBorns.Add(br);
                } else if (br.type == (int)BornType.FixedPointIO) {
                    fixedBorns.Add(br);
                } else if (br.type == (int)BornType.TimeBreakBorn) {
                    timeBreakBorns.Add(br);
                } else if (br.type == (int)BornType.PlayerBorn) {
                    playerBorns.Add(br);
                } else if (br.type == (int)BornType.ItemBorn) {
                    itemBorns.Add(br);
                }
            } else if (br.RoleType == 1) {
                petBorns.Add(br);
            } else if (br.RoleType == 2) {
                // Role 2 is split by type: type 4 goes to petTankBorns, every other type to
                // petRobotBorns.
                if (br.type == 4) {
                    petTankBorns.Add(br);
                } else {
                    petRobotBorns.Add(br);
                }
            } else if (br.RoleType == 3) {
                petAssassinBorns.Add(br);
            } else if (br.RoleType == 4) {
                runAwayBorns.Add(br);
            }
            // Item and player points (itemBorns, playerBorns) are never removed from their lists by
            // UseBorn, so they stay selectable.
            if (br.id > 0) {
                // Dictionary.Add throws if two children share the same positive id.
                dic.Add(br.id, br);
            }
        }
    }

    /// <summary>
    /// Unknown ids, including any id at or below zero, are ignored. The batch stored here is what
    /// GetBornType matches when a caller asks for a nonzero batch.
    /// </summary>
    public void ActiveBorn(int id, bool val, int batch = 0) {
        Born b;
        if (dic.TryGetValue(id, out b)) {
            b.active = val;
            b.batch = batch;
        }
    }


    /// <summary>
    /// Takes a point out of the pool Awake put it in, using the same role and type rules. A point
    /// that is in no pool is left alone, because List.Remove just returns false.
    /// </summary>
    public void UseBorn(Born br) {
        if (br.RoleType == 0) {
            if (br.type == (int)BornType.RandomPoint) {
                randomBorns.Remove(br);
            } else if (br.type == (int)BornType.FixedPointIO) {
                fixedBorns.Remove(br);
            } else if (br.type == (int)BornType.TimeBreakBorn) {
                timeBreakBorns.Remove(br);
            }
        } else if (br.RoleType == 1) {
            petBorns.Remove(br);
        } else if (br.RoleType == 2) {
            if (br.type == 4) {
                petTankBorns.Remove(br);
            } else {
                petRobotBorns.Remove(br);
            }
        }else if(br.RoleType == 3) {
            petAssassinBorns.Remove(br);
        } else if(br.RoleType == 4) {
            runAwayBorns.Remove(br);
        }
    }

    /// <summary>
    /// Inverse of UseBorn: appends the point to the same pool, so later requests can pick it again.
    /// </summary>
    public void BackBorn(Born br) {
        if (br.RoleType == 0) {
            if (br.type == (int)BornType.RandomPoint) {
                randomBorns.Add(br);
            } else if (br.type == (int)BornType.FixedPointIO) {
                fixedBorns.Add(br);
            } else if (br.type == (int)BornType.TimeBreakBorn) {
                timeBreakBorns.Add(br);
            }
        } else if (br.RoleType == 1) {
            petBorns.Add(br);
        } else if (br.RoleType == 2) {
            if (br.type == 4) {
                petTankBorns.Add(br);
            } else {
                petRobotBorns.Add(br);
            }
        }else if(br.RoleType == 3) {
            petAssassinBorns.Add(br);
        } else if (br.RoleType == 4) {
            runAwayBorns.Add(br);
        }
    }

    /// <summary>
    /// Type 3 draws from a merged copy of randomBorns and fixedBorns; the copy is searched, but the
    /// chosen point is still removed from its own pool through Use. Types 5, 6 and unknown types
    /// return null.
    /// </summary>
    public Born GetBorn(int type, float distance, int batch) {
        if (type == 1) {
            return GetBornType(randomBorns, distance, batch);
        } else if (type == 2) {
            return GetBornType(fixedBorns, distance, batch);
        } else if (type == 3) {
            List<Born> list = new List<Born>(randomBorns);
            list.AddRange(fixedBorns);
            return GetBornType(list, distance, batch);
        } else if(type == 4) {
            return GetBornType(timeBreakBorns, distance, batch);
        } else if (type == 7) {
            return GetBornType(petBorns, distance, batch);
        } else if (type == 8) {
            return GetBornType(petRobotBorns, distance, batch);
        } else if (type == 9) {
            return GetBornType(petTankBorns, distance, batch);
        } else if(type == 10) {
            return GetBornType(petAssassinBorns, distance, batch);
        }
        return null;
    }

    /// <summary>
    /// Scores each eligible point as the gap between its distance from the player and the requested
    /// distance, and keeps the smallest. With distance 10, a point 7 away scores 3 and one 12 away
    /// scores 2, so the farther point wins. A batch of 0 accepts any point; otherwise only points
    /// tagged with that batch qualify. Ties keep the earlier point because the test is strictly
    /// less-than.
    /// </summary>
    public Born GetBornType(List<Born> list, float distance, int batch) {
        Born br = null;
        // Starting at int.MaxValue means the first eligible point always replaces the initial
        // value.
        float value = int.MaxValue;
        for (int i = 0; i < list.Count; i++) {
            Born b = list[i];
            if (!b.active) continue;
            if (batch > 0 && batch != b.batch) continue;
            // Pet points in petBorns skip the occupancy test, so a pet may spawn on a point where a
            // unit already stands.
            if (!object.ReferenceEquals(list, petBorns)) {
                if (HasMonster(b.transform)) continue;
            }
            Vector3 d = b.transform.position - player.position;
            float dis = d.magnitude;
            float s = Mathf.Abs(dis - distance);
            if (s < value) {
                value = s;
                br = b;
            }
        }
        // When every point is filtered out, br stays null, nothing is used and null is returned.
        if (br != null) {
            br.Use();
        }
        return br;
    }

    /// <summary>
    /// Treats a point as occupied when an active, living unit under Monsters stands within 0.5
    /// units. The 0.25 limit is compared with the squared distance, which equals 0.5 × 0.5.
    /// </summary>
    bool HasMonster(Transform tr) {
        float dis = 0.25f;
        for(int i = 0; i < monsters.childCount; i++) {
            Transform child = monsters.GetChild(i);
            // Each active child of Monsters is read as a UnitHandler for the IsDead check.
            UnitHandler unit = child.GetComponent<UnitHandler>();
            if(child.gameObject.activeSelf && !unit.IsDead()) {
                if((child.position - tr.position).sqrMagnitude <= dis) {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Uses the same closest-gap scoring as GetBornType, but measures from the given position and
    /// applies no batch or occupancy filter. Returns Vector3.zero when no run-away point is active.
    /// </summary>
    public Vector3 GetRunAwayPosition(Vector3 position, float distance) {
        Born br = null;
        float value = int.MaxValue;
        for (int i = 0; i < runAwayBorns.Count; i++) {
            Born b = runAwayBorns[i];
            if (!b.active) continue;
            Vector3 d = b.transform.position - position;
            float dis = d.magnitude;
            float s = Mathf.Abs(dis - distance);
            if (s < value) {
                value = s;
                br = b;
            }
        }
        if (br != null) {
            br.Use();
            return br.transform.position;
        }
        return Vector3.zero;
    }

    public Vector3 GetItemBornPos(Vector3 position) {
        // Falls back to the nearest player spawn point when there are no item points.
        if (itemBorns.Count <= 0) return GetBornNearPos(position, playerBorns);
        return GetBornNearPos(position, itemBorns);
    }

    //游戏开始时，或玩家重新走到第一关入口时，调用//初始化可用列表，即全部
    public void ResetItemPosLeftIndexs() {
        // Refills the pool with every index from 0 to n-1; with three item points it becomes [0,
        // 1, 2].
        itemBornLeftIndexs.Clear();
        for (int i = 0; i < itemBorns.Count; i++) {
            itemBornLeftIndexs.Add(i);
        }
        if(itemBornRandomer == null) {
            itemBornRandomer = new Random();
        }
    }

    //当前可用列表中随机一个下标//返回的是栈顶的随机出来的道具点的索引//如果是-1，则表示没有了，不能再随机了
    public int GetRandomItemBornPos() {
        if (itemBornLeftIndexs.Count <= 0) return -1;
        // Random.Range with int arguments excludes the upper bound, so randomIndex is always a
        // valid slot. Example: with left [0, 2, 5] and randomIndex 1, the method returns 2 and
        // leaves [0, 5].
        int randomIndex = Random.Range(0, itemBornLeftIndexs.Count);
        int posIndex = itemBornLeftIndexs[randomIndex];
        itemBornLeftIndexs.RemoveAt(randomIndex);
        return posIndex;
    }

    //获取某个索引记录的位置//index为GetRandomItemBornPos()中返回的整数
    public Vector3 GetItemBornPosByIndex(int index) {
        // Returns Vector3.zero for -1 from an empty draw or for any other out-of-range index.
        if(index >= 0 && index < itemBorns.Count) {
            return itemBorns[index].transform.position;
        }
        return Vector3.zero;
    }

    //释放某个索引的位置//index为GetRandomItemBornPos()中返回的整数
    public void ReleaseItemPosByIndex(int index) {
        if (index >= 0 && index < itemBorns.Count) {
            // The Contains check keeps an index from entering the pool twice, so releasing the
            // same index again does nothing.
            if (!itemBornLeftIndexs.Contains(index)) {
                itemBornLeftIndexs.Add(index);
            }
        }
    }

    /// <summary>
    /// Picks the point with the smallest straight-line distance to position, ignoring active flags
    /// and occupancy. bornList must hold at least one point, because br stays null otherwise.
    /// </summary>
    public Vector3 GetBornNearPos(Vector3 position, List<Born> bornList) {
        Born br = null;
        float value = int.MaxValue;
        for (int i = 0; i < bornList.Count; i++) {
            Born b = bornList[i];
            Vector3 d = b.transform.position - position;
            float dis = d.magnitude;
            if (dis < value) {
                value = dis;
                br = b;
            }
        }
        return br.transform.position;
    }

    /// <summary>
    /// Without force, casts a ray from 5 units above the target along the target's local down axis.
    /// If the first hit is tagged floor, the target's own position is kept. Otherwise, and always
    /// when force is true, the result snaps to the nearest player spawn point.
    /// </summary>
    public Vector3 GetNearPos(Transform target, bool force = false) {
        if (!force) {
            RaycastHit hit;
            Vector3 pos = target.position + new Vector3(0, 5, 0);
            if (Physics.Raycast(pos, -target.up, out hit)) {
                if (hit.collider.tag == "floor") {
                    return target.position;
                }
            }
            return GetBornNearPos(target.position, playerBorns);
        }
        return GetBornNearPos(target.position, playerBorns);
    }

    public Vector3 GetPlayerPos(bool force) {
        return GetNearPos(player, force);
    }

    /// <summary>
    /// Clamps the index: a negative value becomes 0 and a value past the end uses the last point.
    /// With three points, index 7 gives playerBorns[2]; with no points the result is Vector3.zero.
    /// </summary>
    public Vector3 GetPlayerBornPos(int index) {
        if (playerBorns.Count == 0) return Vector3.zero;
        if (index < 0) index = 0;
        if (playerBorns.Count > index) {
            return playerBorns[index].transform.position;
        }
        return playerBorns[playerBorns.Count - 1].transform.position;
    }
}
