/*
 * Plays this object's door tween when a type 3 message for its batch arrives, and switches on the
 * spawn points listed in borns with no batch tag.
 */
using UnityEngine;
using DG.Tweening;

public class DynamicDoorOpen : MonoBehaviour {
    public int batch;
    DynamicManager _dynamicMgr;
    /// <summary>
    /// Resolved on first access and then cached.
    /// </summary>
    DynamicManager dynamicMgr {
        get {
            if (_dynamicMgr == null) {
                _dynamicMgr = GetComponentInParent<DynamicManager>();
            }
            return _dynamicMgr;
        }
    }
    public string borns;
    DOTweenAnimation dotween;
    public void Start() {
        dotween = GetComponent< DOTweenAnimation>();
    }

    /// <summary>
    /// Like the other parsers, an empty or non-numeric entry in borns is skipped.
    /// </summary>
    public void OnMessage(BatchMessage m) {
        if(m.type == 3 && batch == m.batch) {
            dotween.DOPlay();
            // The id list is parsed again on every matching message rather than stored.
            string[] bornIds = borns.Split(',');
            int v;
            foreach(string id in bornIds) {
                if (int.TryParse(id, out v)) {
                    dynamicMgr.ActiveBorn(v, true);
                }
            }
        }
    }
}
