/*
 * Drives the hero, pet, camera and small mover components through scripted frames. Each test
 * builds a small scene with Make and Part, sets the public fields the components read, and
 * activates the objects. It then steps time with Host.Frame (one frame of the given length) or Run
 * (a longer span) and checks positions, directions, animator parameters, callback counts and
 * joystick states. Hero assembles the fight scene most tests share and counts the hero's callbacks
 * in n. Sticks and After render the control state and both joysticks as short strings so a whole
 * state change fits in one assertion. The last tests repeat key calls from Lua.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : World
{
    /// <summary>
    /// Compares by the distance between the vectors rather than per component, so eps bounds the
    /// whole error. The failure message prints both vectors.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual, float eps = 1e-3f)
    {
        Assert.True((expected - actual).magnitude < eps, "expected " + expected + " but was " + actual);
    }

    /// <summary>An active part under parent (which may itself be inactive).</summary>
    static T Part<T>(string name, Transform parent = null) where T : Component
    {
        GameObject go = Make(name, parent, typeof(T));
        go.SetActive(true);
        return go.GetComponent<T>();
    }

    /// <summary>
    /// Set by Hero and read by Sticks, After and the tests; they stay null for tests that never
    /// call Hero.
    /// </summary>
    SoldierControl sc;
    CamControl cam;
    /// <summary>Calls of the hero's OnMoveStart, OnMoveEnd, OnFireStart, OnFireEnd, OnDownDead.</summary>
    readonly int[] n = new int[5];

    /// <summary>The fight scene as the code looks it up: Player, MainCamera, EasyTouch with both sticks.</summary>
    void Hero()
    {
        // The hero and both animators are built while the root is still inactive, so start-up code
        // sees every field already assigned.
        GameObject player = Make("Player", null, typeof(CharacterController), typeof(SoldierControl));
        sc = player.GetComponent<SoldierControl>();
        sc.BodyAnimator = Part<Animator>("Body", player.transform);
        sc.Weapon1Animator = Part<Animator>("Gun", player.transform);
        GameObject main = Make("MainCamera", null, typeof(Camera), typeof(CamControl));
        // The tag lets Camera.main lookups find this camera.
        main.tag = "MainCamera";
        cam = main.GetComponent<CamControl>();
        cam.player = cam.FllowTarget = player.transform;
        GameObject touch = Make("EasyTouch", null, typeof(Canvas));
        GameObject left = Make("LeftJoystick", touch.transform, typeof(CanvasGroup), typeof(Image), typeof(ETCJoystick), typeof(LeftJoystickControl));
        GameObject right = Make("RightJoystick", touch.transform, typeof(CanvasGroup), typeof(Image), typeof(ETCJoystick), typeof(RightJoystickControl));
        left.GetComponent<LeftJoystickControl>().Ground = Part<Transform>("LeftGround", touch.transform).gameObject;
        right.GetComponent<RightJoystickControl>().Ground = Part<Transform>("RightGround", touch.transform).gameObject;
        sc.LeftControl = left.GetComponent<LeftJoystickControl>();
        sc.RightControl = right.GetComponent<RightJoystickControl>();
        sc.RightJoystick = right.GetComponent<ETCJoystick>();
        sc.camControl = cam;
        // Each callback bumps its own slot in n, so a single array assertion checks all five
        // counts at once.
        sc.OnMoveStart = () => n[0]++;
        sc.OnMoveEnd = () => n[1]++;
        sc.OnFireStart = () => n[2]++;
        sc.OnFireEnd = () => n[3]++;
        sc.OnDownDead = () => n[4]++;
        // Activation happens only after all wiring is done, and one 0.1 s frame then lets start-up
        // code run before any test step.
        foreach (GameObject go in new[] { player, main, touch, left, right }) go.SetActive(true);
        Host.Frame(0.1f);
    }

    /// <summary>Each stick as Active/inactive, Visible/hidden, Ground shown/hidden, e.g. "AVG aVg".</summary>
    string Sticks()
    {
        // Alpha is compared exactly to 1, so a partly faded stick reads as hidden. For example, an
        // activated, fully opaque stick with its ground off gives "AVg".
        string one(Component c, GameObject ground) =>
            (c.GetComponent<ETCJoystick>().activated ? "A" : "a") + (c.GetComponent<CanvasGroup>().alpha == 1 ? "V" : "v") + (ground.activeSelf ? "G" : "g");
        return one(sc.LeftControl, sc.LeftControl.Ground) + " " + one(sc.RightControl, sc.RightControl.Ground);
    }

    /// <summary>The control state, whether the hero takes input, and the sticks after the step.</summary>
    string After(System.Action step)
    {
        step();
        // ControlState is a flags enum, so a combined state prints as, for example, "Normal,
        // Pause", giving strings like "Normal, Pause False Avg avg".
        return cam.Controls + " " + sc.GetActive() + " " + Sticks();
    }

    [Fact]
    public void HeroMovesInItsFrameTurnsLocksOnAndCallsItsActions()
    {
        Hero();
        Transform hero = sc.transform;
        // The hero faces +x, so stick input lands in world axes while the animators get the
        // direction relative to facing. Moving +x at speed 30 for 0.1 s goes 3 units and reads as
        // DirX 0, DirY 1.
        hero.rotation = Quaternion.Euler(0, 90, 0);
        sc.MoveSpeed = 30;
        sc.RotateSpeed = sc.AutoRotateSpeed = 100;
        sc.Sight = Part<RectTransform>("Sight");
        // A move begun while input is disabled is not reported; OnMoveStart fires only once
        // SetActive(true) enables the hero.
        sc.MoveDown();
        sc.MoveStart();
        Assert.Equal(0, n[0]);
        sc.SetActive(true);
        Assert.Equal(1, n[0]);
        sc.Move(new Vector2(1, 0));
        Assert.Equal(0f, sc.BodyAnimator.GetFloat("DirX"), 3);
        Assert.Equal(1f, sc.Weapon1Animator.GetFloat("DirY"), 3);
        Host.Frame(0.1f);
        Near(new Vector3(3, 0, 0), hero.position);

        // The area center is (3,0,1), so the 3-unit step toward -z from (3,0,0) stops at (3,0,-1),
        // 2 units from the center. Moving -z while facing +x reads as DirX 1.
        sc.limitAreaCenterTrans = Part<Transform>("Area");
        sc.limitAreaCenterTrans.position = new Vector3(3, 0, 1);
        sc.Move(new Vector2(0, -1));
        Assert.Equal(1f, sc.BodyAnimator.GetFloat("DirX"), 3);
        Host.Frame(0.1f);
        Near(new Vector3(3, 0, -1), hero.position);

        // Stick (1,-1) maps to world (1,0,-1), and the hero turns to face it; the sight is moved
        // to the checked screen position.
        sc.Rotate(new Vector2(1, -1));
        Near(new Vector3(1, 0, -1).normalized, hero.forward);
        Near(new Vector3(590, -310, 0), sc.Sight.localPosition);

        sc.LockMonster(Part<Transform>("Monster"));
        // Seen from the hero at (3,0,-1), the target lies along (-10,4,0); one frame turns the
        // hero to Vector3.left, so the height difference is ignored.
        sc.Target.position = new Vector3(-7, 4, -1);
        sc.Locking(true);
        // Locking zeroes the right stick's radiusBaseValue, and unlocking sets it back to 20.
        Assert.Equal(0f, sc.RightJoystick.radiusBaseValue);
        sc.MoveEnd();
        // A repeated MoveEnd does not fire OnMoveEnd again.
        sc.MoveEnd();
        Assert.Equal(1, n[1]);
        Host.Frame(0.1f);
        Near(Vector3.left, hero.forward);
        sc.Locking(false);
        Assert.Equal(20f, sc.RightJoystick.radiusBaseValue);

        sc.StopMove();
        sc.FireStart();
        sc.FireEnd();
        sc.DownDead();
        // The second move end comes from StopMove, and each other action fired once.
        Assert.Equal(new[] { 1, 2, 1, 1, 1 }, n);
        sc.SetActive(false);
        // With input disabled, Move has no effect and the hero stays put.
        sc.Move(new Vector2(0, 1));
        Host.Frame(0.1f);
        Near(new Vector3(3, 0, -1), hero.position);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void RefreshSetsTheSticksForEachControlStateInOrder()
    {
        Hero();
        // Each case resets the hero with PlayerBornEnd and MoveStart, sets one state, and clears
        // the move-end and fire-end counts. The sticks are read after the first Refresh. The two
        // digits are n[1] and n[3] after a second Refresh, which shows whether ending repeats. The
        // cases share one hero and run in sequence.
        string Case(ControlState state)
        {
            sc.PlayerBornEnd();
            sc.MoveStart();
            cam.Controls = state;
            n[1] = n[3] = 0;
            sc.Refresh();
            string after = Sticks();
            sc.Refresh();
            return after + " " + n[1] + n[3];
        }
        Assert.Equal("avg avg 12", Case(ControlState.Exit | ControlState.Pause));
        Assert.Equal("Avg avg 22", Case(ControlState.Pause | ControlState.Time));
        Assert.Equal("AvG avG 22", Case(ControlState.Time));
        Assert.Equal("Avg avG 22", Case(ControlState.Time | ControlState.Dead));
        Assert.Equal("Avg avg 22", Case(ControlState.Elite | ControlState.Dead));
        Assert.Equal("Avg AVg 20", Case(ControlState.Dead | ControlState.LeftJoy));
        Assert.Equal("AVG AVg 00", Case(ControlState.LeftJoy | ControlState.RightJoy));
        Assert.Equal("AVG AVg 12", Case(ControlState.RightJoy | ControlState.GuideHideJoy));
        Assert.Equal("AVG aVg 12", Case(ControlState.BothShow_Disable));
        Assert.Equal("avg avg 12", Case(ControlState.GuideHideJoy | ControlState.BothShow_Introduce));
        Assert.Equal("AVG avG 12", Case(ControlState.BothShow_Introduce));
        Assert.Equal("AVG AVg 00", Case(ControlState.Normal));
        // MoveDown hides only the left ground and MoveUp shows it again, with both sticks
        // otherwise unchanged.
        sc.MoveDown();
        Assert.Equal("AVg AVg", Sticks());
        sc.MoveUp();
        Assert.Equal("AVG AVg", Sticks());
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void CameraLandsFollowsAndSwitchesTheHeroWithTheGameStates()
    {
        Hero();
        Transform hero = sc.transform, self = cam.transform;
        cam.bornOffset = new Vector3(0, 10, -10);
        cam.BornPoints = new[] { new Vector3(0, 8, -4) };
        cam.offset = new Vector3(0, 6, -6);
        cam.EliteBornOffset = new Vector3(0, 2, 5);
        cam.Shake = Make("Shake", self, typeof(DOTweenAnimation)).GetComponent<DOTweenAnimation>();
        cam.Shake.animationType = DOTweenAnimationType.ShakePosition;
        cam.Shake.autoPlay = false;
        cam.Shake.gameObject.SetActive(true);
        int born = 0, landed = 0;
        Vector3 bornAt = Vector3.zero;
        cam.OnBornEnd = () => { born++; bornAt = self.position; };
        cam.OnEliteBornEnd = () => landed++;
        hero.position = new Vector3(2, 0, 0);
        // InitCam(false) puts the camera at hero plus bornOffset, here (2,10,-10), looking back
        // along the offset, and leaves the hero's input off.
        cam.InitCam(false);
        Near(new Vector3(2, 10, -10), self.position);
        Near(new Vector3(0, -1, 1).normalized, self.forward);
        Assert.False(sc.GetActive());

        // Landing takes about a second, looking at the hero throughout. OnBornEnd fires once,
        // between 0.5 s and 1.05 s, with the camera at hero plus offset (2,6,-6), and leaves the
        // state Normal with the hero active.
        cam.PlayerLand();
        Run(0.5f);
        Assert.Equal(0, born);
        Near((hero.position - self.position).normalized, self.forward);
        Run(0.55f);
        Assert.Equal(1, born);
        Assert.Equal("Normal True AVG AVg", After(delegate { }));
        Near(new Vector3(2, 6, -6), bornAt);
        Run(10);
        hero.position = new Vector3(5, 0, 3);
        // Once settled, the camera holds hero plus offset within one frame: a hero at (5,0,3)
        // gives (5,6,-2).
        Host.Frame(0.1f);
        Near(new Vector3(5, 6, -2), self.position);

        Assert.Equal("Normal, Elite False Avg avg", After(cam.EliteWarning));
        Assert.False(sc.LeftControl.GetVisible());
        Vector3 look = self.forward;
        // During the elite warning, the camera keeps its direction.
        Run(1.1f);
        Near(look, self.forward);
        Transform elite = Part<Transform>("Elite");
        elite.position = new Vector3(5, 0, 13);
        elite.rotation = Quaternion.Euler(0, 180, 0);
        // The elite faces 180°, so the rotated EliteBornOffset (0,2,5) becomes (0,2,-5), placing
        // the camera at (5,2,8) and looking along (0,-2,5) toward the elite.
        cam.EliteBorn(elite);
        Run(1.1f);
        Near(new Vector3(5, 2, 8), self.position);
        Near(new Vector3(0, -2, 5).normalized, self.forward);
        cam.EliteBornLand();
        Run(1.1f);
        Assert.Equal(1, landed);
        Assert.Equal("Normal True AVG AVg", After(delegate { }));
        Near(new Vector3(5, 6, -2), self.position);

        Assert.Equal("Normal, Pause False Avg avg", After(cam.GamePause));
        Assert.Equal("Normal True AVG AVg", After(cam.GameResume));
        Assert.Equal("Normal, Time False AvG avG", After(cam.PlayerTimeEnd));
        Assert.Equal("Normal True AVG AVg", After(cam.PlayerTimeFull));
        // Only PlayerDead starts the shake tween; none of the earlier state changes play it.
        Assert.False(cam.Shake.tween.IsPlaying());
        Assert.Equal("Normal, Dead False Avg AVg", After(cam.PlayerDead));
        Assert.True(cam.Shake.tween.IsPlaying());
        Assert.Equal("Normal True AVG AVg", After(cam.PlayerRelive));
        cam.Controls = ControlState.LeftJoy;
        // CS_fllow enables the hero even with LeftJoy set, and CS_success disables it.
        cam.SetState(CamControl.CameraState.CS_fllow);
        Assert.True(sc.GetActive());
        cam.SetState(CamControl.CameraState.CS_success);
        Assert.False(sc.GetActive());
        // GameOver adds Exit to the existing flags, so LeftJoy remains and both sticks are off.
        Assert.Equal("Exit, LeftJoy False avg avg", After(cam.GameOver));
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void BossCameraFramesHeroAndBossAndFliesTheEndings()
    {
        Hero();
        Transform hero = sc.transform, self = cam.transform;
        cam.bornOffset = new Vector3(0, 10, -10);
        cam.BornPoints = new Vector3[0];
        cam.BossOffset = new Vector3(0, 10, -10);
        cam.CenterMoveSmoothing = 30;
        int born = 0, over = 0;
        cam.OnBornEnd = () => born++;
        cam.OnTimeOverEnd = () => over++;
        // In boss mode with no BornPoints, landing does not finish on its own: after 1.5 s,
        // OnBornEnd has not fired and the camera holds at bornOffset from the hero at the origin.
        cam.InitCam(true);
        cam.PlayerLand();
        Run(1.5f);
        Assert.Equal(0, born);
        Near(new Vector3(0, 10, -10), self.position);

        Transform boss = Part<Transform>("Boss");
        boss.position = new Vector3(0, 0, 4);
        // Following the boss completes the landing: OnBornEnd fires between 0.4 s and 1.6 s, and
        // the hero becomes active.
        cam.SetCameraFollowBoss(boss, 0.5f);
        Run(0.4f);
        Assert.Equal(0, born);
        Run(1.2f);
        Assert.Equal(1, born);
        Assert.True(sc.GetActive());
        Near(new Vector3(0, 10, -8.2f), self.position);
        boss.position = new Vector3(0, 0, 16);
        Run(0.2f);
        // back splits 8 × 0.4 equally between height and backward distance, so the expected point
        // moves along the 45° view direction (0,-1,1).
        float back = 8 * 0.4f / Mathf.Sqrt(2);
        Near(new Vector3(0, 10 + back, -3.6f - back), self.position);
        Near(new Vector3(0, -1, 1).normalized, self.forward);

        cam.DeadPoints = new[] { new Vector3(0, 3, -3), new Vector3(3, 3, 0) };
        // The time-over flight disables the hero, looks at it in mid-flight, ends on the last
        // DeadPoint (3,3,0) facing the hero along (-1,-1,0), and fires OnTimeOverEnd once.
        cam.PlayerTimeOver();
        Assert.False(sc.GetActive());
        Run(0.5f);
        Near((hero.position - self.position).normalized, self.forward);
        Run(0.6f);
        Assert.Equal(1, over);
        Near(new Vector3(3, 3, 0), self.position);
        Near(new Vector3(-1, -1, 0).normalized, self.forward);

        cam.SuccessLook = Part<Transform>("Chest");
        cam.SuccessLook.position = new Vector3(2, 0, 10);
        // During the success flight, the camera looks at SuccessLook, and the hero ends facing +x
        // with input still off.
        cam.PlayerSuccess();
        Run(0.5f);
        Near((cam.SuccessLook.position - self.position).normalized, self.forward);
        Run(0.6f);
        Near(new Vector3(2, 0, 0), self.position);
        Near(Vector3.right, hero.forward);
        Assert.False(sc.GetActive());
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void GuideStepsSetTheStateAndTheSticksAndEndAHeldMoveOnRelease()
    {
        Hero();
        // The guide finds the window and its ButtonMask by these names, which the Same check
        // confirms.
        GameObject window = Make("FightGuideWindow");
        Image mask = Part<Image>("ButtonMask", window.transform);
        window.SetActive(true);
        Make("FightGuide", null, typeof(GuideJoystickCtrl)).SetActive(true);
        GuideJoystickCtrl guide = GuideJoystickCtrl.Instance;
        Host.Frame(0.1f);
        Assert.Equal("GuideHideJoy False avg avg", After(guide.HideBothJoystick));
        Assert.Equal("LeftJoy False AVG avg", After(guide.OnlyShowLeftJoystick));
        Assert.Same(mask, guide.m_imgMask);
        // This step turns off the mask's raycastTarget, and ShowBothJoystick later turns it back
        // on.
        Assert.Equal("RightJoy False AVG AVg", After(guide.LeftOnlyShow_RightShowAndEnable));
        Assert.False(mask.raycastTarget);
        Assert.Equal("BothShow_Disable False AVG aVg", After(guide.ShowBothJoystick_Disable));
        Assert.Equal("BothShow_Introduce False AVG avG", After(guide.ShowBothJoystick_Introduce));
        Assert.Equal("Normal True AVG AVg", After(guide.GuideGameResume));

        guide.HideBothJoystick();
        var stick = sc.LeftControl.GetComponent<ETCJoystick>();
        // While the left stick is still dragged, ShowBothJoystick returns to Normal at MoveSpeed 5
        // and starts a move, but the move ends only after the drag is released.
        stick.isOnDrag = true;
        int ends = n[1];
        Assert.Equal("Normal True AVG AVg", After(guide.ShowBothJoystick));
        Assert.True(mask.raycastTarget);
        Assert.Equal(5f, sc.MoveSpeed);
        Assert.Equal(1, n[0]);
        Run(0.5f);
        Assert.Equal(ends, n[1]);
        stick.isOnDrag = false;
        Run(0.5f);
        Assert.Equal(ends + 1, n[1]);

        guide.HideBothJoystick();
        // Without a held drag, the same step neither starts nor ends another move.
        Assert.Equal("Normal True AVG AVg", After(guide.ShowBothJoystick));
        Run(0.5f);
        Assert.Equal(1, n[0]);
        Assert.Equal(ends + 1, n[1]);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void PetMovesInItsFrameFallsWhenStillAndKeepsToItsCircle()
    {
        GameObject pet = Make("Pet", null, typeof(CharacterController), typeof(SoldierPeerControl));
        var pc = pet.GetComponent<SoldierPeerControl>();
        pc.BodyAnimator = Part<Animator>("Body", pet.transform);
        pc.Weapon1Animator = Part<Animator>("Gun", pet.transform);
        pc.MoveSpeed = 30;
        pet.transform.rotation = Quaternion.Euler(0, 90, 0);
        int starts = 0, ends = 0;
        pc.OnMoveStart = () => starts++;
        pc.OnMoveEnd = () => ends++;
        pet.SetActive(true);
        Host.Frame(0.1f);
        // Before any input, one frame already leaves the pet at this rest position.
        Near(new Vector3(0, 0, 0.1f), pet.transform.position);

        // As with the hero, OnMoveStart waits for SetActive(true), and a move at speed 30 for 0.1
        // s goes 3 units along +x.
        pc.MoveStart();
        Assert.Equal(0, starts);
        pc.SetActive(true);
        Assert.Equal(1, starts);
        pc.Move(new Vector2(1, 0));
        Assert.Equal(0f, pc.BodyAnimator.GetFloat("DirX"), 3);
        Assert.Equal(1f, pc.Weapon1Animator.GetFloat("DirY"), 3);
        Host.Frame(0.1f);
        Near(new Vector3(3, 0, 0.1f), pet.transform.position);

        pc.MoveEnd();
        pc.MoveEnd();
        Assert.Equal(1, ends);
        // With no move in progress, a frame drops the pet by 1 unit.
        Host.Frame(0.1f);
        Near(new Vector3(3, -1, 0.1f), pet.transform.position);

        pc.limitAreaCenterTrans = Part<Transform>("Center");
        // The center lies 1 unit ahead of the pet in z, so the 3-unit step toward -z stops at z
        // -0.9, 2 units from it.
        pc.limitAreaCenterTrans.position = new Vector3(3, -1, 1.1f);
        pc.Move(new Vector2(0, -1));
        Host.Frame(0.1f);
        Near(new Vector3(3, -1, -0.9f), pet.transform.position);

        pc.StopMove();
        // StopMove fires OnMoveEnd again, because the Move call after the earlier end started a
        // new move.
        Assert.Equal(2, ends);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void MoverAcceleratesToTheBoundTurnsAtItsRateAndStops()
    {
        var mc = Part<MoveControl>("Missile");
        GameObject go = mc.gameObject;
        // With Y locked, SetSpeed drops the y part of the direction: speed 2 along (0,5,1) becomes
        // (0,0,2).
        mc.LockYMove();
        mc.SetSpeed(2, new Vector3(0, 5, 1));
        Near(new Vector3(0, 0, 2), mc.GetSpeed());
        // Acceleration 4 would take the speed from 2 to 4 in 0.5 s, but it stops at 3 and the
        // acceleration then reads 0. At 90°/s, the heading turns 45° toward +x, and the frame
        // moves 3 × 0.5 = 1.5 units along the new heading.
        mc.SetAcceleration(4, 0, 3);
        mc.SetClosingDir(new Vector3(2, 0, 0));
        mc.SetClosingSpeed(90);
        Host.Frame(0.5f);
        float s = Mathf.Sqrt(0.5f);
        Assert.Equal(3f, mc.GetSpeedValue(), 4);
        Assert.Equal(0f, mc.GetAcceleration());
        Near(new Vector3(s, 0, s), mc.GetSpeedDir());
        Near(new Vector3(1.5f * s, 0, 1.5f * s), go.transform.position);
        Host.Frame(0.5f);
        // The remaining 45° completes in the next frame. The closing direction is then cleared,
        // and 1.5 more units go along +x.
        Near(Vector3.right, mc.GetSpeedDir());
        Assert.Equal(Vector3.zero, mc.GetCloseingDir());
        Near(new Vector3(1.5f * s + 1.5f, 0, 1.5f * s), go.transform.position);

        mc.PauseMove();
        Assert.False(mc.IsMoveing());
        Vector3 at = go.transform.position;
        Host.Frame(0.5f);
        Near(at, go.transform.position);
        mc.ResumeMove();
        // Deceleration takes the speed from 3 toward 1 but stops at 2, giving 2 × 0.5 = 1 unit
        // along +x.
        mc.SetAcceleration(-4, 2, 5);
        Host.Frame(0.5f);
        Assert.Equal(2f, mc.GetSpeedValue(), 4);
        Near(at + new Vector3(1, 0, 0), go.transform.position);
        mc.StopMove();
        Assert.False(mc.IsMoveing());
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void DragCameraTurnsWithinLimitsAndEndsAfterAPause()
    {
        GameObject cam = Make("ShowCamera", null, typeof(MoveCtrol));
        var mv = cam.GetComponent<MoveCtrol>();
        mv.yaw = Part<Transform>("Yaw", cam.transform);
        mv.pich = Part<Transform>("Pitch", mv.yaw);
        int starts = 0, ends = 0;
        mv.OnDragStart = () => starts++;
        mv.OnDragEnd = () => ends++;
        cam.SetActive(true);
        Host.Frame(0.1f);
        var events = cam.GetComponent<EventTriggerListener>();

        events.OnBeginDrag(new PointerEventData());
        // A net 50 px horizontal drag gives 15° of yaw, and 50 px of vertical drag gives -15° of
        // pitch; the first drag event fires OnDragStart once.
        events.OnDrag(new PointerEventData { delta = new Vector2(100, 50) });
        events.OnDrag(new PointerEventData { delta = new Vector2(-50, 0) });
        Assert.Equal(1, starts);
        Assert.Equal(15f, mv.yaw.localEulerAngles.y, 2);
        Assert.True(Quaternion.Angle(Quaternion.Euler(-15, 0, 0), mv.pich.localRotation) < 0.01f);
        // A large drag clamps yaw at 90° and pitch at 85°.
        events.OnDrag(new PointerEventData { delta = new Vector2(1000, -1000) });
        Assert.Equal(90f, mv.yaw.localEulerAngles.y, 2);
        Assert.True(Quaternion.Angle(Quaternion.Euler(85, 0, 0), mv.pich.localRotation) < 0.01f);
        // With no drag events, the drag ends on its own between 0.25 s and 0.35 s after the last
        // one.
        Run(0.25f);
        Assert.Equal(0, ends);
        Run(0.1f);
        Assert.Equal(1, ends);

        // A new drag after that end starts again and turns from the clamped 90° down to 60°.
        events.OnDrag(new PointerEventData { delta = new Vector2(-100, 0) });
        Assert.Equal(2, starts);
        Assert.Equal(60f, mv.yaw.localEulerAngles.y, 2);
        events.OnEndDrag(new PointerEventData());
        Assert.Equal(2, ends);
        // SetActive(false) fires OnDragEnd even though no drag is in progress, and later drags
        // neither start nor turn.
        mv.SetActive(false);
        Assert.Equal(3, ends);
        events.OnDrag(new PointerEventData { delta = new Vector2(100, 0) });
        Assert.Equal(2, starts);
        Assert.Equal(60f, mv.yaw.localEulerAngles.y, 2);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void FollowersTrackTheirTargets()
    {
        Transform hero = Part<Transform>("Hero");
        GameObject cam = Make("FollowCam", null, typeof(FollowTarget));
        cam.GetComponent<FollowTarget>().target = hero;
        cam.SetActive(true);
        // With the target at the origin, the camera settles at (0,7.5,1) looking straight down.
        Run(12);
        Near(new Vector3(0, 7.5f, 1), cam.transform.position);
        Near(Vector3.down, cam.transform.forward);
        cam.GetComponent<FollowTarget>().targetBoss = Part<Transform>("Boss");
        cam.GetComponent<FollowTarget>().targetBoss.position = new Vector3(0, 0, 20);
        Run(12);
        // With a boss at z 20, the camera centres on the midpoint z 10; the test's own term sets
        // the added height.
        Near(new Vector3(0, 7.5f + 12 * 0.4f * 1280f / 720f, 10), cam.transform.position);

        GameObject pet = Make("PetRoot", null, typeof(DependTarget));
        pet.GetComponent<DependTarget>().target = hero;
        pet.SetActive(true);
        hero.position = new Vector3(10, 0, 0);
        hero.rotation = Quaternion.Euler(0, 30, 0);
        Host.Frame(0.1f);
        // After one frame, the pet root sits at this point relative to the hero at (10,0,0) and
        // copies the hero's rotation.
        Near(new Vector3(3, 2.25f, 0), pet.transform.position);
        Assert.True(Quaternion.Angle(hero.rotation, pet.transform.rotation) < 0.01f);

        GameObject main = Make("MainCamera", null, typeof(Camera));
        main.tag = "MainCamera";
        main.transform.position = new Vector3(0, 0, -10);
        Camera ui = Part<Camera>("UICamera");
        ui.orthographic = true;
        ui.orthographicSize = 360;
        ui.transform.position = new Vector3(0, 0, -10);
        main.SetActive(true);
        GameObject marker = Make("HpMarker", Part<RectTransform>("Canvas"), typeof(RectTransform), typeof(Follow3DObject));
        marker.GetComponent<Follow3DObject>().target = hero;
        marker.SetActive(true);
        hero.position = new Vector3(2, 0, 0);
        Host.Frame(0.1f);
        // Using Unity's default 60° field of view, half the view height at distance 10 is tan 30°
        // × 10. The UI camera's orthographicSize is 360, so px converts one world unit into UI
        // units; the marker lands at (2·px, px).
        float px = 360 / (Mathf.Tan(30 * Mathf.Deg2Rad) * 10);
        Near(new Vector3(2 * px, px, 0), marker.transform.position);

        GameObject root = Make("Ragdoll", null, typeof(SyncBodyPos));
        Rigidbody body = Part<Rigidbody>("Spine", root.transform);
        body.transform.localPosition = new Vector3(1, 0, 2);
        root.GetComponent<SyncBodyPos>().body = body.transform;
        body.velocity = new Vector3(3, 5, 0);
        root.SetActive(true);
        Host.Frame(0.1f);
        // The root moves to the body's world point (1,0,2) while the body stays there, and here
        // the root turns toward the horizontal part of the body's velocity.
        Near(new Vector3(1, 0, 2), root.transform.position);
        Near(new Vector3(1, 0, 2), body.transform.position);
        Near(Vector3.right, root.transform.forward);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void GuideCameraFliesShortOfTheTargetAndBack()
    {
        GameObject main = Make("MainCamera", null, typeof(Camera));
        main.tag = "MainCamera";
        main.transform.rotation = Quaternion.Euler(0, 45, 0);
        GameObject go = Make("GuideCam", null, typeof(GuideCamCtrl));
        var guide = go.GetComponent<GuideCamCtrl>();
        guide.m_tTarget = Part<Transform>("Door");
        guide.m_tTarget.position = new Vector3(30, 0, 0);
        guide.m_ac = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
        guide.m_fTime1 = 1;
        guide.OnPlayOver = new UnityEngine.Events.UnityEvent();
        int over = 0;
        guide.OnPlayOver.AddListener(() => over++);
        go.SetActive(true);
        Host.Frame(0.1f);
        main.SetActive(true);
        Host.Frame(0.1f);
        // Once the main camera is active, the guide camera attaches itself under it.
        Assert.Same(main.transform, go.transform.parent);
        guide.Play();
        Run(0.5f);
        Assert.Equal(0, over);
        Run(0.6f);
        Assert.Equal(1, over);
        // Play flies the main camera toward the door at (30,0,0) over m_fTime1 = 1 s, stopping 10
        // units short and facing it. OnPlayOver fires once.
        Near(new Vector3(20, 0, 0), main.transform.position);
        Near(Vector3.right, main.transform.forward);
        // PlayBack returns the camera to the origin and its original 45° heading, firing
        // OnPlayOver again.
        guide.PlayBack();
        Run(1.1f);
        Assert.Equal(2, over);
        Near(Vector3.zero, main.transform.position);
        Near(Quaternion.Euler(0, 45, 0) * Vector3.forward, main.transform.forward);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void SmallMoversRunTurnAndSpin()
    {
        GameObject dummy = Make("LobbyHero", null, typeof(Animation), typeof(PlayControl));
        var play = dummy.GetComponent<PlayControl>();
        play.MoveSpeed = 2;
        play.StartSpeed = 0.5f;
        play.RotateSpeed = 2;
        dummy.SetActive(true);
        Host.Frame(0.5f);
        play.MoveStart();
        Assert.True(dummy.GetComponent<Animation>().IsPlaying("run_forward"));
        Host.Frame(0.5f);
        play.Move(new Vector2(1, 0));
        // Move turns the dummy to face +x at once and places it at this point after the
        // half-second frames.
        Near(Vector3.right, dummy.transform.forward);
        Near(new Vector3(0.75f, 0, 0), dummy.transform.position);
        play.MoveEnd();
        Assert.True(dummy.GetComponent<Animation>().IsPlaying("idle"));

        GameObject stick = Make("Thumb", null, typeof(RectTransform), typeof(Image), typeof(JoystickRotation));
        var rotation = stick.GetComponent<JoystickRotation>();
        GameObject arrow = rotation.Arrow = Part<Transform>("Arrow").gameObject;
        stick.SetActive(true);
        Host.Frame(0.1f);
        Assert.False(arrow.activeSelf);
        rotation.MoveDown();
        stick.transform.localPosition = new Vector3(30, 30, 0);
        Host.Frame(0.1f);
        Assert.True(arrow.activeSelf);
        // The checked angles fit z = -atan2(x, y) in degrees: (30,30) gives 315 and (-30,0) gives
        // 90. The arrow hides at the centre and on MoveUp.
        Assert.Equal(315f, arrow.transform.localEulerAngles.z, 2);
        stick.transform.localPosition = Vector3.zero;
        Host.Frame(0.1f);
        Assert.False(arrow.activeSelf);
        stick.transform.localPosition = new Vector3(-30, 0, 0);
        Host.Frame(0.1f);
        Assert.True(arrow.activeSelf);
        Assert.Equal(90f, arrow.transform.localEulerAngles.z, 2);
        rotation.MoveUp();
        Assert.False(arrow.activeSelf);

        GameObject a = Make("Coin", null, typeof(AutoRotate));
        a.GetComponent<AutoRotate>().yaw = 30;
        a.transform.localEulerAngles = new Vector3(10, 50, 20);
        GameObject b = Make("Fan", null, typeof(AutoRotate2));
        b.transform.rotation = Quaternion.Euler(0, 90, 0);
        a.SetActive(true);
        b.SetActive(true);
        Host.Frame(0.5f);
        // These vectors compare Euler angles as stored, so wrapped values such as 325 must match
        // exactly rather than their negative equivalents.
        Near(new Vector3(30, 50, 0), a.transform.localEulerAngles, 0.01f);
        Near(new Vector3(0, 90, 325), b.transform.localEulerAngles, 0.01f);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void LuaMovesTheHero()
    {
        Hero();
        LuaScriptMgr lua = Lua();
        lua["sc"] = sc;
        // The Lua table { x = 1, y = 0 } reaches Move as a 2D vector, producing the same 3-unit
        // step as the C# test.
        lua.DoString("sc.MoveSpeed = 30 sc:SetActive(true) sc:Move({ x = 1, y = 0 })");
        Host.Frame(0.1f);
        Near(new Vector3(3, 0, 0), sc.transform.position);
    }

    [Fact]
    public void LuaHearsThePetStop()
    {
        LuaScriptMgr lua = Lua();
        lua["pet"] = Make("Pet", null, typeof(SoldierPeerControl)).GetComponent<SoldierPeerControl>();
        // A Lua function assigned to OnMoveEnd is called once for the two MoveEnd calls, on a pet
        // that was never activated.
        lua.DoString("ends = 0 pet.OnMoveEnd = function() ends = ends + 1 end pet:MoveStart() pet:MoveEnd() pet:MoveEnd()");
        Assert.Equal(1.0, lua["ends"]);
    }

    [Fact]
    public void LuaPausesTheCamera()
    {
        Hero();
        LuaScriptMgr lua = Lua();
        lua["cam"] = cam;
        lua.DoString("cam.ThresholdDis = 4 cam:GamePause()");
        Assert.Equal(4f, cam.ThresholdDis);
        Assert.Equal("Normal, Pause False Avg avg", After(delegate { }));
    }

    [Fact]
    public void LuaRunsAGuideStep()
    {
        Hero();
        Make("FightGuide", null, typeof(GuideJoystickCtrl)).SetActive(true);
        Host.Frame(0.1f);
        // The static Instance is reachable from Lua, and its sc field is the hero built by Hero.
        Assert.Same(sc, Lua().DoString("GuideJoystickCtrl.Instance:HideBothJoystick() return GuideJoystickCtrl.Instance.sc")[0]);
        Assert.Equal("GuideHideJoy False avg avg", After(delegate { }));
    }

    [Fact]
    public void LuaSetsTheMoverGoing()
    {
        GameObject go = Make("Bullet", null, typeof(MoveControl));
        go.SetActive(true);
        LuaScriptMgr lua = Lua();
        lua["mc"] = go.GetComponent<MoveControl>();
        // mGlobalSpeed scales the speed: 3 × 2 × 0.5 s gives 3 units along +z.
        lua.DoString("mc.mGlobalSpeed = 2 mc:SetSpeed(3, { x = 0, y = 0, z = 1 })");
        Host.Frame(0.5f);
        Near(new Vector3(0, 0, 3), go.transform.position);
    }

    [Fact]
    public void LuaStopsTheDragCamera()
    {
        LuaScriptMgr lua = Lua();
        var mv = Make("ShowCamera", null, typeof(MoveCtrol)).GetComponent<MoveCtrol>();
        lua["mv"] = mv;
        // SetActive(false) clears enable and fires the Lua OnDragEnd once, even on a camera that
        // was never activated.
        lua.DoString("ends = 0 mv.OnDragEnd = function() ends = ends + 1 end mv:SetActive(false)");
        Assert.False(mv.enable);
        Assert.Equal(1.0, lua["ends"]);
    }
}
