// Stand-in for the Java side's analytics class com.mitato.sdk.dataAnalyse.EventData: records each
// event with its map and each pay report.
using System.Collections.Generic;

namespace com.mitato.sdk.dataAnalyse
{
    public class EventData
    {
        public static readonly List<KeyValuePair<string, java.util.HashMap>> Events = new List<KeyValuePair<string, java.util.HashMap>>();
        public static readonly List<string[]> Pays = new List<string[]>();

        public static void Reset() { Events.Clear(); Pays.Clear(); }

        public void @event(string eventId, java.util.HashMap map)
        {
            Events.Add(new KeyValuePair<string, java.util.HashMap>(eventId, map));
        }

        public void pay(string pointid, string price, string result, string returnCode, string payMethod)
        {
            Pays.Add(new[] { pointid, price, result, returnCode, payMethod });
        }
    }
}
