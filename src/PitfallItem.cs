/*
 * Pairs an id with a time and sorts by time ascending through IComparable; equal times compare as
 * 0.
 */
using UnityEngine;

struct PitfallItem : System.IComparable {
    public int id;
    public float time;

    public int CompareTo(object obj) {
        int compareNum = 0;
        // The unboxing cast fails for null or for any other type, and that failure is caught and
        // rethrown as a plain Exception.
        try {
            PitfallItem pitItem = (PitfallItem)obj;
            if (this.time > pitItem.time) {
                compareNum = 1;
            } else if (this.time < pitItem.time) {
                compareNum = -1;
            }
        } catch (System.Exception e) {
            throw new System.Exception("比较异常", e.InnerException);
        }
        return compareNum;
    }
}
