using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LevelTests : World
{
    static Born Point(Transform mgr, int id, int type, Vector3 pos, int role = 0, bool active = true, int batch = 0)
    {
        GameObject go = Make("Born" + id, mgr, typeof(Born));
        Born b = go.GetComponent<Born>();
        b.id = id; b.type = type; b.RoleType = role; b.active = active; b.batch = batch;
        go.transform.position = pos;
        go.SetActive(true);
        return b;
    }

    static UnitHandler Unit(Transform parent, string name, Vector3 pos)
    {
        GameObject go = Make(name, parent, typeof(UnitHandler));
        go.transform.position = pos;
        go.SetActive(true);
        return go.GetComponent<UnitHandler>();
    }

    static BoxCollider Box(string tag, Vector3 center, Vector3 size)
    {
        GameObject go = Make("Box", null, typeof(BoxCollider));
        go.tag = tag;
        go.transform.position = center;
        go.GetComponent<BoxCollider>().size = size;
        go.SetActive(true);
        return go.GetComponent<BoxCollider>();
    }

    [Fact]
    public void BornManagerPicksFreesAndPlacesSpawnPoints()
    {
        new GameObject("Player");
        Transform monsters = new GameObject("Monsters").transform;
        UnitHandler monster = Unit(monsters, "M1", new Vector3(0, 0, 10.3f));
        GameObject mgrGo = Make("BornManager", null, typeof(BornManager));
        Transform t = mgrGo.transform;
        Born b1 = Point(t, 1, 1, new Vector3(7, 0, 0));
        Born b2 = Point(t, 2, 1, new Vector3(14, 0, 0));
        Born b3 = Point(t, 3, 1, new Vector3(0, 0, 10));
        Born b4 = Point(t, 4, 2, new Vector3(10, 0, 0), active: false);
        Born pet = Point(t, 0, 0, new Vector3(0, 0, 10), role: 1);
        Point(t, 0, 0, new Vector3(3, 0, 0), role: 4);
        Point(t, 0, 0, new Vector3(20, 0, 0), role: 4);
        Point(t, 0, (int)BornType.ItemBorn, new Vector3(1, 0, 1));
        Point(t, 0, (int)BornType.ItemBorn, new Vector3(2, 0, 2));
        Point(t, 0, (int)BornType.PlayerBorn, new Vector3(5, 0, 5));
        Point(t, 0, (int)BornType.PlayerBorn, new Vector3(-5, 0, -5));
        mgrGo.SetActive(true);
        BornManager bm = mgrGo.GetComponent<BornManager>();

        // Gap to the wanted 10: b3 0 (a live unit stands on it), b1 3, b2 4.
        Assert.Same(b1, bm.GetBorn(1, 10, 0));
        Assert.Same(b2, bm.GetBorn(1, 10, 0));
        Assert.Same(pet, bm.GetBorn(7, 10, 0));
        monster.dead = true;
        Assert.Same(b3, bm.GetBorn(1, 10, 0));
        Assert.Null(bm.GetBorn(1, 10, 0));
        bm.BackBorn(b1);
        Assert.Same(b1, bm.GetBorn(3, 0, 0));
        Assert.Null(bm.GetBorn(5, 0, 0));
        Assert.Null(bm.GetBorn(6, 0, 0));

        Assert.Null(bm.GetBorn(2, 10, 0));
        bm.ActiveBorn(4, true, 2);
        Assert.Null(bm.GetBorn(2, 10, 1));
        Assert.Same(b4, bm.GetBorn(2, 10, 2));

        Assert.Equal(new Vector3(3, 0, 0), bm.GetRunAwayPosition(Vector3.zero, 4));
        Assert.Equal(new Vector3(20, 0, 0), bm.GetRunAwayPosition(Vector3.zero, 4));
        Assert.Equal(Vector3.zero, bm.GetRunAwayPosition(Vector3.zero, 4));

        bm.ResetItemPosLeftIndexs();
        int i1 = bm.GetRandomItemBornPos(), i2 = bm.GetRandomItemBornPos();
        Assert.Equal(new HashSet<int> { 0, 1 }, new HashSet<int> { i1, i2 });
        Assert.Equal(-1, bm.GetRandomItemBornPos());
        Assert.Equal(new Vector3(2, 0, 2), bm.GetItemBornPosByIndex(1));
        Assert.Equal(Vector3.zero, bm.GetItemBornPosByIndex(2));
        bm.ReleaseItemPosByIndex(i1);
        bm.ReleaseItemPosByIndex(i1);
        Assert.Equal(i1, bm.GetRandomItemBornPos());
        Assert.Equal(-1, bm.GetRandomItemBornPos());
        Assert.Equal(new Vector3(2, 0, 2), bm.GetItemBornPos(new Vector3(3, 0, 3)));

        Box("floor", new Vector3(0, -0.5f, 0), new Vector3(10, 1, 10));
        Box("Wall", new Vector3(-20, -0.5f, 0), new Vector3(10, 1, 10));
        Transform spot = new GameObject("Spot").transform;
        spot.position = new Vector3(2, 0, 2);
        Assert.Equal(spot.position, bm.GetNearPos(spot));
        Assert.Equal(new Vector3(5, 0, 5), bm.GetNearPos(spot, true));
        spot.position = new Vector3(-20, 0, -1);
        Assert.Equal(new Vector3(-5, 0, -5), bm.GetNearPos(spot));
        spot.position = new Vector3(30, 0, 30);
        Assert.Equal(new Vector3(5, 0, 5), bm.GetNearPos(spot));
        Assert.Equal(Vector3.zero, bm.GetPlayerPos(false));

        Assert.Equal(new Vector3(5, 0, 5), bm.GetPlayerBornPos(-3));
        Assert.Equal(new Vector3(-5, 0, -5), bm.GetPlayerBornPos(1));
        Assert.Equal(new Vector3(-5, 0, -5), bm.GetPlayerBornPos(9));
    }

    [Fact]
    public void PitfallMangerFiresTrapGroupsInTurnAndResets()
    {
        GameObject prefab = Make("Trap", null, typeof(Pitfall), typeof(ParticleSystem));
        GameObject go = Make("Pitfalls", null, typeof(PitfallManger));
        var pm = go.GetComponent<PitfallManger>();
        pm.preFabe = prefab;
        pm.pitfallGroups = new[] { "2:1,1:0", "3:0.5" };
        pm.type = 2; pm.batch = 1;
        pm.random = false; pm.reset = true; pm.autoHide = true;
        pm.pirtfallTime = 1f; pm.groupInterval = 0.5f;
        for (int i = 1; i <= 3; i++) Make("xianjin" + i, go.transform).SetActive(true);
        go.SetActive(true);
        Host.Frame(1f / 30);
        System.Func<int, GameObject> trap = id => go.transform.Find("xianjin" + id).Find(id.ToString()).gameObject;
        Assert.False(trap(1).activeSelf);

        go.SendMessage("OnMessage", new BatchMessage(2, 1, 0));
        Run(0.1f);
        Assert.True(trap(1).activeSelf);
        Assert.False(trap(2).activeSelf);
        Run(1f);
        Assert.True(trap(2).activeSelf);
        Assert.False(trap(3).activeSelf);
        Run(1.5f);
        Assert.False(trap(3).activeSelf);
        Run(0.6f);
        Assert.True(trap(3).activeSelf);

        ParticleSystem ps = trap(3).GetComponent<ParticleSystem>();
        Assert.True(ps.isPlaying);
        trap(3).transform.parent.SendMessage("OnBecameInvisible");
        Assert.True(ps.isPaused);
        trap(3).transform.parent.SendMessage("OnBecameVisible");
        Assert.True(ps.isPlaying);

        go.SendMessage("OnMessage", new BatchMessage(4, 0, 0));
        Assert.False(trap(2).activeSelf);
        Assert.False(trap(3).activeSelf);
        Assert.False(ps.isPlaying);
        Run(0.1f);
        Assert.True(trap(1).activeSelf);
        Assert.False(trap(2).activeSelf);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void LuaDrawsASpawnPointThroughBornManagerWrap()
    {
        LuaScriptMgr lua = Lua();
        new GameObject("Player");
        new GameObject("Monsters");
        GameObject mgrGo = Make("BornManager", null, typeof(BornManager));
        Born b4 = Point(mgrGo.transform, 4, 2, new Vector3(10, 0, 0), active: false);
        Point(mgrGo.transform, 0, (int)BornType.PlayerBorn, new Vector3(5, 0, 5));
        mgrGo.SetActive(true);
        lua["bm"] = mgrGo.GetComponent<BornManager>();
        object[] r = lua.DoString(@"
            bm:ActiveBorn(4, true, 2)
            local b = bm:GetBorn(2, 10, 2)
            local p = bm:GetPlayerBornPos(3)
            return b, p.x, p.z, bm:GetBorn(2, 10, 2)");
        Assert.Equal(new object[] { b4, 5.0, 5.0, null }, r);
        Assert.True(b4.active);
        Assert.Equal(2, b4.batch);
    }
}
