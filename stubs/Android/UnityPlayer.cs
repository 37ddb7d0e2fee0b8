// Stand-in for the Java side of the Android app: com.unity3d.player.UnityPlayer and the game's
// activity, which holds the launch arguments and the channel's billing and platform kit. Replies go
// back through UnityPlayer.UnitySendMessage("CommonSDK_obj", "SDKCallBack", reply).
using System.Collections.Generic;
using UnityEngine;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static readonly UnityPlayerActivity currentActivity = new UnityPlayerActivity();

        public static void UnitySendMessage(string objectName, string methodName, string message)
        {
            Host.UnitySendMessage(objectName, methodName, message);
        }
    }

    public class UnityPlayerActivity
    {
        /// <summary>Launch arguments by name, read with AndroidValue.</summary>
        public readonly Dictionary<string, string> Settings = new Dictionary<string, string>();
        /// <summary>The billing answers paid only while this is set; else every payment comes back unpaid.</summary>
        public bool PayPaid;
        /// <summary>The pay dialog's answer to uiPay and variablePay: close, confirm, over or topay.</summary>
        public string DialogAnswer = "close";
        /// <summary>The exit dialog's answer.</summary>
        public bool ExitConfirmed;
        /// <summary>An order left unfinished; ReissueOrder hands it back once.</summary>
        public string PendingOrder;
        /// <summary>The calls received, as "name|arg|...".</summary>
        public readonly List<string> Calls = new List<string>();

        public void Reset()
        {
            Settings.Clear();
            PayPaid = false;
            DialogAnswer = "close";
            ExitConfirmed = false;
            PendingOrder = null;
            Calls.Clear();
        }

        void Record(params object[] parts) { Calls.Add(string.Join("|", parts)); }
        static void Reply(params object[] parts) { UnityPlayer.UnitySendMessage("CommonSDK_obj", "SDKCallBack", string.Join("|", parts)); }

        public string AndroidValue(string name)
        {
            return Settings.TryGetValue(name, out string value) ? value : "";
        }

        public void SplashFinish() { Record("SplashFinish"); }
        public void GamePause() { Record("GamePause"); }
        public void MoreGame() { Record("MoreGame"); }
        public void toastMsg(string msg) { Record("toastMsg", msg); }

        public void pay(string pointid, string price, string productName, int coins)
        {
            Record("pay", pointid, price, productName, coins);
            Reply("pay", pointid, price, PayPaid ? "1" : "0", PayPaid ? "0" : "-1", "stand-in");
        }

        public void uiPay(string pointid, string price, string productName, int coins)
        {
            Record("uiPay", pointid, price, productName, coins);
            Reply("someui", DialogAnswer, pointid, price, productName, coins);
        }

        public void variablePay(string pointid, string productName, string price)
        {
            Record("variablePay", pointid, productName, price);
            Reply("someui", DialogAnswer, pointid, price, productName, 1);
        }

        public void ExitGame()
        {
            Record("ExitGame");
            Reply("exitgame", ExitConfirmed ? "true" : "false");
        }

        public void ReissueOrder()
        {
            Record("ReissueOrder");
            if (PendingOrder == null) { Reply("noorder"); return; }
            Reply("reissueorder", PendingOrder);
            PendingOrder = null;
        }
    }
}
