/*
 * Covers spawn-point bookkeeping in BornManager and the batch-driven level parts under
 * DynamicManager: doors, rooms, blocks and moving platforms. It also covers PitfallManger traps
 * and a Lua call into BornManager. Helpers make each object with Make, set its fields and activate
 * it. Level returns an inactive DynamicManager, so a test can add its door, room, block or
 * platform managers under it before Start activates the root and runs one frame. Batches then
 * reach those parts through the three-int dm.SendMessage, and the tests check which points switch
 * on and where tweens end.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Xunit;

public class LevelTests : World
{
    /// <summary>
    /// Sets the point's id, type, role, active flag and batch before activating it; its position
    /// decides the distance checks.
    /// </summary>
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

    /// <summary>
    /// The floor, wall and untagged boxes built with this are what GetNearPos is checked against.
    /// </summary>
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
        // Player and Monsters are plain named objects; the monster under Monsters stands 0.3 from
        // b3.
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
        // Each returned point is taken: first b1, then b2; asking with 7 yields the role-1 pet
        // point.
        Assert.Same(b2, bm.GetBorn(1, 10, 0));
        Assert.Same(pet, bm.GetBorn(7, 10, 0));
        monster.dead = true;
        // Once the monster is dead, b3, the closest, is handed out; with all three type-1 points
        // taken, the next call gets null.
        Assert.Same(b3, bm.GetBorn(1, 10, 0));
        Assert.Null(bm.GetBorn(1, 10, 0));
        // A returned point can be drawn again, here by asking with 3; 5 and 6 match nothing.
        bm.BackBorn(b1);
        Assert.Same(b1, bm.GetBorn(3, 0, 0));
        Assert.Null(bm.GetBorn(5, 0, 0));
        Assert.Null(bm.GetBorn(6, 0, 0));

        // b4 is switched off; ActiveBorn(4, true, 2) turns it on in batch 2, so a batch-1 request
        // still misses and a batch-2 request gets it.
        Assert.Null(bm.GetBorn(2, 10, 0));
        bm.ActiveBorn(4, true, 2);
        Assert.Null(bm.GetBorn(2, 10, 1));
        Assert.Same(b4, bm.GetBorn(2, 10, 2));

        // The two role-4 points are handed out one after another, then Vector3.zero once none is
        // left.
        Assert.Equal(new Vector3(3, 0, 0), bm.GetRunAwayPosition(Vector3.zero, 4));
        Assert.Equal(new Vector3(20, 0, 0), bm.GetRunAwayPosition(Vector3.zero, 4));
        Assert.Equal(Vector3.zero, bm.GetRunAwayPosition(Vector3.zero, 4));

        // Two item points give indices 0 and 1 in either order, then -1; an index past the end
        // reads as Vector3.zero.
        bm.ResetItemPosLeftIndexs();
        int i1 = bm.GetRandomItemBornPos(), i2 = bm.GetRandomItemBornPos();
        Assert.Equal(new HashSet<int> { 0, 1 }, new HashSet<int> { i1, i2 });
        Assert.Equal(-1, bm.GetRandomItemBornPos());
        Assert.Equal(new Vector3(2, 0, 2), bm.GetItemBornPosByIndex(1));
        Assert.Equal(Vector3.zero, bm.GetItemBornPosByIndex(2));
        // Releasing the same index twice frees it only once: one more draw succeeds and the next
        // returns -1.
        bm.ReleaseItemPosByIndex(i1);
        bm.ReleaseItemPosByIndex(i1);
        Assert.Equal(i1, bm.GetRandomItemBornPos());
        Assert.Equal(-1, bm.GetRandomItemBornPos());
        // From (3, 0, 3), (2, 0, 2) is about 1.41 away against 2.83 for (1, 0, 1), and it is
        // returned even though both indices are drawn.
        Assert.Equal(new Vector3(2, 0, 2), bm.GetItemBornPos(new Vector3(3, 0, 3)));

        // A floor box spanning x and z from -5 to 5 with its top at y 0, a Wall-tagged box to the
        // left and an untagged box floating above (2, 0, 2).
        Box("floor", new Vector3(0, -0.5f, 0), new Vector3(10, 1, 10));
        Box("Wall", new Vector3(-20, -0.5f, 0), new Vector3(10, 1, 10));
        Box("Untagged", new Vector3(2, 5, 2), new Vector3(2, 2, 2));
        Transform spot = new GameObject("Spot").transform;
        spot.position = new Vector3(2, 0, 2);
        // On the floor the spot's own position comes back; passing true returns the nearest player
        // spawn instead, (5, 0, 5) at about 4.2 against 9.9.
        Assert.Equal(spot.position, bm.GetNearPos(spot));
        Assert.Equal(new Vector3(5, 0, 5), bm.GetNearPos(spot, true));
        spot.position = new Vector3(-20, 0, -1);
        // Over the wall, (-5, 0, -5) at about 15.5 is nearer than (5, 0, 5) at about 25.7; off the
        // map at (30, 0, 30) the nearer spawn is (5, 0, 5).
        Assert.Equal(new Vector3(-5, 0, -5), bm.GetNearPos(spot));
        spot.position = new Vector3(30, 0, 30);
        Assert.Equal(new Vector3(5, 0, 5), bm.GetNearPos(spot));
        Assert.Equal(Vector3.zero, bm.GetPlayerPos(false));

        // Indices are clamped: -3 gives the first player spawn, 9 the last.
        Assert.Equal(new Vector3(5, 0, 5), bm.GetPlayerBornPos(-3));
        Assert.Equal(new Vector3(-5, 0, -5), bm.GetPlayerBornPos(1));
        Assert.Equal(new Vector3(-5, 0, -5), bm.GetPlayerBornPos(9));
    }

    static Born B(int id) { return GameObject.Find("Born" + id).GetComponent<Born>(); }

    /// <summary>Player, Monsters and a DynamicManager (still inactive) whose BornManager holds switched-off points of these ids.</summary>
    static DynamicManager Level(params int[] ids)
    {
        GameObject player = Make("Player", null, typeof(BoxCollider), typeof(UnitHandler));
        player.tag = "Player";
        player.SetActive(true);
        new GameObject("Monsters");
        GameObject root = Make("Dynamic", null, typeof(DynamicManager));
        GameObject borns = Make("Borns", root.transform, typeof(BornManager));
        // Each point sits at x equal to its id, has type 1 and starts switched off.
        foreach (int id in ids) Point(borns.transform, id, 1, new Vector3(id, 0, 0), active: false);
        borns.SetActive(true);
        var dm = root.GetComponent<DynamicManager>();
        dm.bornMgr = borns.GetComponent<BornManager>();
        return dm;
    }

    static DOTweenAnimation Anim(GameObject go, string id, Vector3 to)
    {
        // The tween is not autoplayed and is kept after completion, so it can be played by id
        // again; linear ease keeps mid-tween positions predictable.
        var a = go.AddComponent<DOTweenAnimation>();
        a.id = id; a.animationType = DOTweenAnimationType.Move; a.endValueV3 = to;
        a.easeType = Ease.Linear; a.autoPlay = false; a.autoKill = false;
        return a;
    }

    static void Start(DynamicManager dm)
    {
        dm.gameObject.SetActive(true);
        Host.Frame(1f / 30);
    }

    static Collider Player { get { return GameObject.Find("Player").GetComponent<Collider>(); } }

    /// <summary>
    /// A type-3 door whose tween "1" raises it 2 units and tween "2" lowers it back.
    /// </summary>
    static DynamicDoorTween Door(Transform parent, float x, string borns)
    {
        GameObject go = Make("Door", parent, typeof(DynamicDoorTween));
        go.transform.position = new Vector3(x, 0, 0);
        var d = go.GetComponent<DynamicDoorTween>();
        d.type = 3; d.borns = borns;
        Anim(go, "1", new Vector3(x, 2, 0));
        Anim(go, "2", new Vector3(x, 0, 0));
        go.SetActive(true);
        return d;
    }

    [Fact]
    public void BatchMessagesOpenAndCloseDoors()
    {
        DynamicManager dm = Level(11, 12, 13, 14);
        GameObject doors = Make("Doors", dm.transform, typeof(DoorManager));
        doors.GetComponent<DoorManager>().batchs = "1,x,2";
        DynamicDoorTween near = Door(doors.transform, 5, "11,12");
        DynamicDoorTween far = Door(doors.transform, 12, "13");
        doors.SetActive(true);
        GameObject gate = Make("Gate", dm.transform, typeof(DynamicDoorOpen));
        var open = gate.GetComponent<DynamicDoorOpen>();
        open.batch = 4; open.borns = "14";
        Anim(gate, "", new Vector3(0, 3, 0));
        gate.SetActive(true);
        Start(dm);

        // Batch 3 has no door here, so nothing opens.
        dm.SendMessage(1, 3, 10);
        Assert.False(near.used || far.used);
        // Wanted distance 10: the door at 12 is nearer to it than the one at 5.
        dm.SendMessage(1, 1, 10);
        Assert.True(far.used);
        Assert.True(B(13).active);
        Assert.Equal(1, B(13).batch);
        // Batch 2 opens the other door and turns on 11 and 12 in batch 2; by 1.1 s the far door
        // has risen to y 2.
        dm.SendMessage(1, 2, 10);
        Assert.True(near.used);
        Assert.True(B(11).active && B(12).active);
        Assert.Equal(2, B(12).batch);
        Run(1.1f);
        Assert.Equal(new Vector3(12, 2, 0), far.transform.position);

        // A kind-3 message for batch 1 shuts the far door: used is cleared, 13 goes off and the
        // door returns to y 0, while the near door stays open at y 2.
        dm.SendMessage(3, 1, 0);
        Assert.False(far.used);
        Assert.False(B(13).active);
        Assert.True(near.used && B(11).active);
        Run(1.1f);
        Assert.Equal(new Vector3(12, 0, 0), far.transform.position);
        Assert.Equal(new Vector3(5, 2, 0), near.transform.position);

        // For the gate, the same kind-3 message with its batch 4 turns 14 on and plays its unnamed
        // tween to (0, 3, 0).
        Assert.False(B(14).active);
        dm.SendMessage(3, 4, 0);
        Assert.True(B(14).active);
        Run(1.1f);
        Assert.Equal(new Vector3(0, 3, 0), gate.transform.position);
    }

    [Fact]
    public void RoomClosesOnceWhenItsBatchesDiedAndThePlayerMovedOn()
    {
        DynamicManager dm = Level(21, 22);
        int closedRoom = 0, closed = 0;
        dm.OnCloseRoom = id => closedRoom = id;
        GameObject rooms = Make("Rooms", dm.transform, typeof(RoomManager));
        rooms.SetActive(true);
        GameObject wall = Make("Wall", dm.transform);
        Anim(wall, "1", new Vector3(0, 3, 0));
        Anim(wall, "2", Vector3.zero);
        wall.SetActive(true);
        var room = new DynamicRoom[3];
        for (int i = 1; i <= 2; i++)
        {
            GameObject go = Make("Room" + i, rooms.transform, typeof(DynamicRoom));
            room[i] = go.GetComponent<DynamicRoom>();
            room[i].roomId = i;
            room[i].Dotweens = i == 1 ? wall.GetComponents<DOTweenAnimation>() : new DOTweenAnimation[0];
            go.SetActive(true);
        }
        // Room 1 waits for batches 1 and 2, with current point 21 and next point 22; room 2 waits
        // on batch 9.
        room[1].deadBatchs = "1,2"; room[1].curBorns = "21"; room[1].nextBorns = "22";
        room[2].deadBatchs = "9";
        room[1].onCosed = new UnityEngine.Events.UnityEvent();
        room[1].onCosed.AddListener(() => closed++);
        Start(dm);
        dm.ActiveBorn(21, true);

        GameObject monster = Make("M", null, typeof(BoxCollider));
        monster.tag = "Monster";
        monster.SetActive(true);
        // Player enters room 1, both its batches die, a monster enters room 2 and the player
        // leaves room 1: no close yet.
        room[1].SendMessage("OnTriggerEnter", Player);
        dm.SendMessage(3, 1, 0);
        dm.SendMessage(3, 2, 0);
        room[2].SendMessage("OnTriggerEnter", monster.GetComponent<Collider>());
        room[1].SendMessage("OnTriggerExit", Player);
        Assert.Equal(0, closed);
        // Only the player entering room 2 closes room 1: onCosed runs once, OnCloseRoom gets id 1,
        // 21 goes off and the wall's "1" tween raises it to y 3.
        room[2].SendMessage("OnTriggerEnter", Player);
        Assert.Equal(1, closed);
        Assert.Equal(1, closedRoom);
        Assert.False(B(21).active);
        Run(1.1f);
        Assert.Equal(new Vector3(0, 3, 0), wall.transform.position);
        // A further dead batch does not close the room again.
        dm.SendMessage(3, 5, 0);
        Assert.Equal(1, closed);

        // Open turns on 22 and plays the "2" tween back to zero; Close turns 22 off.
        room[1].Open();
        Assert.True(B(22).active);
        Run(1.1f);
        Assert.Equal(Vector3.zero, wall.transform.position);
        room[1].Close();
        Assert.False(B(22).active);
    }

    static DynamicBlock Block(Transform parent, int id, bool become, string enable, string disable)
    {
        GameObject go = Make("Block" + id, parent, typeof(DynamicBlock));
        var b = go.GetComponent<DynamicBlock>();
        // Each block waits on dead batch 1, and its tween's start and end call Begin and End.
        b.blockId = id; b.deadBatchs = "1"; b.blocks = "1"; b.become = become;
        b.enableBorns = enable; b.disableBorns = disable;
        DOTweenAnimation a = Anim(go, "1", new Vector3(0, 2, 0));
        a.onStart.AddListener(b.Begin);
        a.onComplete.AddListener(b.End);
        go.SetActive(true);
        return b;
    }

    [Fact]
    public void BlocksMoveOnceWhenTheirBatchesDiedAndThePlayerIsInOrOutOfTheirRoom()
    {
        DynamicManager dm = Level(31, 32);
        var moved = new List<int>();
        dm.OnBlockMoved = moved.Add;
        GameObject blocks = Make("Blocks", dm.transform, typeof(BlockManager));
        // Block 1 acts with the player inside and switches 31 on and 32 off; block 2 acts with the
        // player outside and changes no points.
        DynamicBlock inside = Block(blocks.transform, 1, true, "31", "32");
        DynamicBlock after = Block(blocks.transform, 2, false, "", "");
        blocks.SetActive(true);
        Start(dm);
        dm.ActiveBorn(32, true);

        inside.SendMessage("OnTriggerEnter", Player);
        // The player being in the room alone moves nothing.
        Run(0.5f);
        Assert.Equal(Vector3.zero, inside.transform.position);
        dm.SendMessage(3, 1, 0);
        // 0.1 s after batch 1 dies, 32 is off and 31 still off; by 1.1 s block 1 has reached y 2
        // and 31 is on, so 31 waits for the tween's end.
        Run(0.1f);
        Assert.False(B(32).active);
        Assert.False(B(31).active);
        Run(1f);
        Assert.True(B(31).active);
        Assert.Equal(new Vector3(0, 2, 0), inside.transform.position);
        Assert.Equal(Vector3.zero, after.transform.position);
        Assert.Equal(new[] { 1 }, moved.ToArray());

        // Leaving the room lets block 2 move; OnBlockMoved reports ids in the order the blocks
        // moved.
        inside.SendMessage("OnTriggerExit", Player);
        Run(1.1f);
        Assert.Equal(new Vector3(0, 2, 0), after.transform.position);
        Assert.Equal(new[] { 1, 2 }, moved.ToArray());
    }

    [Fact]
    public void PlatformMovesFreezesAndDropsOnWhatIsUnderIt()
    {
        DynamicManager dm = Level(41, 42);
        GameObject plat = Make("Platform", dm.transform, typeof(DynamicMove));
        var mv = plat.GetComponent<DynamicMove>();
        // A batch-2, type-1 entry that turns 41 on and 42 off.
        mv.moves = new[] { new MoveType { batch = 2, type = 1, enableBorns = "41", disableBorns = "42" } };
        Anim(plat, "1", new Vector3(0, -3, 0));
        Anim(plat, "2", Vector3.zero);
        plat.SetActive(true);
        GameObject under = Make("Under", dm.transform, typeof(DownTrigger));
        under.GetComponent<DownTrigger>().dm = mv;
        under.SetActive(true);
        Start(dm);
        dm.ActiveBorn(42, true);

        // Batch 2 dying switches the points at once and starts the "1" tween toward y -3.
        dm.SendMessage(3, 2, 0);
        Assert.True(B(41).active);
        Assert.False(B(42).active);
        Run(0.5f);
        float y = plat.transform.position.y;
        Assert.InRange(y, -2f, -1f);
        // A kind-3 message with batch 0 freezes the platform in place; kind 4 resumes it until it
        // reaches -3.
        dm.SendMessage(3, 0, 0);
        Run(0.5f);
        Assert.Equal(y, plat.transform.position.y);
        dm.SendMessage(4, 0, 0);
        Run(0.6f);
        Assert.Equal(-3f, plat.transform.position.y);

        // Weights 1 for the player, 10 for BodyCollider and 100 for Crate show whose OnDownDead
        // ran: 1 is the player only, 11 adds BodyCollider once, 21 twice, and Crate never.
        int deaths = 0;
        UnitHandler player = Player.GetComponent<UnitHandler>();
        player.OnDownDead = () => deaths++;
        GameObject body = Make("BodyCollider", null, typeof(BoxCollider), typeof(UnitHandler));
        body.SetActive(true);
        body.GetComponent<UnitHandler>().OnDownDead = () => deaths += 10;
        GameObject crate = Make("Crate", null, typeof(BoxCollider), typeof(UnitHandler));
        crate.SetActive(true);
        crate.GetComponent<UnitHandler>().OnDownDead = () => deaths += 100;
        under.SendMessage("OnTriggerEnter", crate.GetComponent<Collider>());
        under.SendMessage("OnTriggerEnter", Player);
        mv.Down();
        Assert.Equal(1, deaths);
        // After the player leaves, Down adds nothing.
        under.SendMessage("OnTriggerExit", Player);
        mv.Down();
        Assert.Equal(1, deaths);
        under.SendMessage("OnTriggerEnter", body.GetComponent<Collider>());
        under.SendMessage("OnTriggerEnter", Player);
        Assert.Equal(11, deaths);
        mv.Down();
        Assert.Equal(21, deaths);
    }

    [Fact]
    public void PitfallMangerFiresTrapGroupsInTurnAndResets()
    {
        GameObject prefab = Make("Trap", null, typeof(Pitfall), typeof(ParticleSystem));
        GameObject go = Make("Pitfalls", null, typeof(PitfallManger));
        var pm = go.GetComponent<PitfallManger>();
        pm.preFabe = prefab;
        // Two groups; each trap is found as the child named by its number under "xianjin" plus
        // that number.
        pm.pitfallGroups = new[] { "2:1,1:0", "3:0.5" };
        pm.type = 2; pm.batch = 1;
        pm.random = false; pm.reset = true; pm.autoHide = true;
        pm.pirtfallTime = 1f; pm.groupInterval = 0.5f;
        for (int i = 1; i <= 3; i++) Make("xianjin" + i, go.transform).SetActive(true);
        go.SetActive(true);
        Host.Frame(1f / 30);
        System.Func<int, GameObject> trap = id => go.transform.Find("xianjin" + id).Find(id.ToString()).gameObject;
        Assert.False(trap(1).activeSelf);

        // A message matching type 2 and batch 1 starts the groups.
        go.SendMessage("OnMessage", new BatchMessage(2, 1, 0));
        // Timeline: trap 1 by 0.1 s, trap 2 by 1.1 s, trap 3 still off at 2.6 s and on by 3.2 s.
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
        // The visibility messages go to the trap's parent; invisible pauses its particles and
        // visible resumes them.
        trap(3).transform.parent.SendMessage("OnBecameInvisible");
        Assert.True(ps.isPaused);
        trap(3).transform.parent.SendMessage("OnBecameVisible");
        Assert.True(ps.isPlaying);

        // A kind-4 message resets: traps 2 and 3 go off and their particles stop at once, then the
        // groups restart with trap 1, and trap 3 is still off 2.0 s later.
        go.SendMessage("OnMessage", new BatchMessage(4, 0, 0));
        Assert.False(trap(2).activeSelf);
        Assert.False(trap(3).activeSelf);
        Assert.False(ps.isPlaying);
        Run(0.1f);
        Assert.True(trap(1).activeSelf);
        Assert.False(trap(2).activeSelf);
        Run(1.9f);
        Assert.False(trap(3).activeSelf);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void PitfallMangerDrawsAtRandomOnceItsGroupsAreUsed()
    {
        GameObject prefab = Make("Trap", null, typeof(Pitfall));
        GameObject go = Make("Pitfalls", null, typeof(PitfallManger));
        var pm = go.GetComponent<PitfallManger>();
        pm.preFabe = prefab;
        pm.pitfallGroups = new[] { "1:0" };
        pm.type = 1; pm.batch = 2;
        pm.random = true;
        pm.pirtfallTime = 0.5f; pm.groupInterval = 0.5f;
        Make("xianjin1", go.transform).SetActive(true);
        go.SetActive(true);
        Host.Frame(1f / 30);
        GameObject trap = go.transform.Find("xianjin1/1").gameObject;
        // After the only group is used, random draws keep switching the trap back on; with random
        // and loop off it stays off.
        go.SendMessage("OnMessage", new BatchMessage(1, 2, 0));
        Run(0.1f);
        Assert.True(trap.activeSelf);
        trap.SetActive(false);
        Run(1.1f);
        Assert.True(trap.activeSelf);
        pm.random = pm.loop = false;
        trap.SetActive(false);
        Run(1.1f);
        Assert.False(trap.activeSelf);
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
        // Exposes the manager to the Lua script as bm.
        lua["bm"] = mgrGo.GetComponent<BornManager>();
        object[] r = lua.DoString(@"
            bm:ActiveBorn(4, true, 2)
            local b = bm:GetBorn(2, 10, 2)
            local p = bm:GetPlayerBornPos(3)
            return b, p.x, p.z, bm:GetBorn(2, 10, 2)");
        // Lua numbers come back as doubles, hence 5.0; the second GetBorn yields nil because the
        // first already took b4.
        Assert.Equal(new object[] { b4, 5.0, 5.0, null }, r);
        Assert.True(b4.active);
        Assert.Equal(2, b4.batch);
    }
}
