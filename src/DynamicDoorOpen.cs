using UnityEngine;
using DG.Tweening;

public class DynamicDoorOpen : MonoBehaviour {
    public int batch;
    DynamicManager _dynamicMgr;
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
    /// Unlike the other parsers, int.Parse throws on an empty or non-numeric entry in borns, which
    /// stops the rest of the points from being enabled.
    /// </summary>
    public void OnMessage(BatchMessage m) {
        if(m.type == 3 && batch == m.batch) {
            dotween.DOPlay();
            string[] bornIds = borns.Split(',');
            foreach(string id in bornIds) {
                dynamicMgr.ActiveBorn(int.Parse(id), true);
            }
        }
    }
}
