// Stand-in for the TalkingData game analytics plug-in (TalkingDataGA, TDGAAccount): records the
// session, app id, channel, account and game server it was given.
using UnityEngine;

public class TalkingDataGA
{
    public static string AppId, ChannelId;
    public static bool Running;

    public static void OnStart(string appId, string channelId)
    {
        AppId = appId;
        ChannelId = channelId;
        Running = true;
    }

    public static void OnEnd() { Running = false; }

    public static string GetDeviceId() { return SystemInfo.deviceUniqueIdentifier; }
}

public class TDGAAccount
{
    public static TDGAAccount Current;
    public string AccountId, GameServer;

    public static TDGAAccount SetAccount(string accountId)
    {
        Current = new TDGAAccount { AccountId = accountId };
        return Current;
    }

    public void SetGameServer(string gameServer) { GameServer = gameServer; }
}
