/*
 * Tests for the animation-driven components, each run through the host's frame clock. The tests
 * cover the state behaviour that raises AnimationTest events, AnimatorTest's event names and
 * on-screen buttons, ShowModelCtrl's lock tinting and effect-controller switching, and
 * SoldierAnimatorCtrl reading the show's long-weapon flag. They also cover LobbyShowWeaponCtrl's
 * delayed muzzle effect during "show02" and Lua writing a UnityEvent field. Each test wires fields
 * and children first and activates objects afterwards, so the components' enable-time setup sees
 * the finished hierarchy.
 */
using UnityEngine;
using UnityEngine.Events;
using Xunit;

public class AnimationTests : World
{
    /// <summary>
    /// Builds a controller with one clip per state name, each clip named after its state, so tests
    /// can Play states by name or match a controller by its name.
    /// </summary>
    static RuntimeAnimatorController Controller(string name, params string[] states)
    {
        var c = new RuntimeAnimatorController { name = name };
        foreach (string s in states) c.AddState(s, new AnimationClip { name = s });
        return c;
    }

    /// <summary>
    /// Adds an Animator to the object and assigns the controller before the object is activated.
    /// </summary>
    static Animator Animated(GameObject go, RuntimeAnimatorController c)
    {
        var anim = go.AddComponent<Animator>();
        anim.runtimeAnimatorController = c;
        return anim;
    }

    /// <summary>A show model tagged so: a renderer child "model" with a textured material.</summary>
    static ShowModelCtrl Show(string tag, Texture tex)
    {
        // Wires the "model" child into m_goModel after creation. The tag passed in decides which
        // kind of show the component treats this as: "WeaponShow", "SoldierShow" or "Untagged" in
        // these tests.
        GameObject root = Make("show", null, typeof(ShowModelCtrl));
        root.tag = tag;
        GameObject model = Make("model", root.transform, typeof(MeshRenderer));
        // The sharedMaterial carries the texture that ChangeModelTexture must keep when it tints
        // the material.
        model.GetComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Show")) { mainTexture = tex };
        model.SetActive(true);
        var show = root.GetComponent<ShowModelCtrl>();
        show.m_goModel = model;
        return show;
    }

    [Fact]
    public void StateChangeStateRaisesTheLastStartedAnimationTest()
    {
        GameObject first = Make("first", null, typeof(AnimationTest)), last = Make("last", null, typeof(AnimationTest));
        int firstCalls = 0, starts = 0, overs = 0;
        first.GetComponent<AnimationTest>().OnStart.AddListener(() => firstCalls++);
        last.GetComponent<AnimationTest>().OnStart.AddListener(() => starts++);
        last.GetComponent<AnimationTest>().OnOver.AddListener(() => overs++);
        var ctrl = new RuntimeAnimatorController();
        ctrl.AddState("idle", new AnimationClip());
        // Only "attack" carries a StateChange behaviour. Entering it should raise OnStart and
        // leaving it should raise OnOver.
        ctrl.AddState("attack", new AnimationClip(), new StateChange());
        GameObject boss = Make("boss");
        Animator anim = Animated(boss, ctrl);
        first.SetActive(true);
        last.SetActive(true);
        boss.SetActive(true);
        // One frame lets both AnimationTest objects start before any state change.
        Host.Frame(1f / 30f);
        anim.Play("attack");
        // Only the AnimationTest activated last receives OnStart; the first one's listener is
        // never called.
        Assert.Equal((0, 1, 0), (firstCalls, starts, overs));
        anim.Play("idle");
        // Leaving "attack" for "idle" raises OnOver once, on the same last AnimationTest.
        Assert.Equal((0, 1, 1), (firstCalls, starts, overs));
    }

    [Fact]
    public void AnimatorTestEventsAndButtonsSetTheParameters()
    {
        GameObject boss = Make("boss", null, typeof(Animator), typeof(CharacterController), typeof(AnimatorTest));
        var anim = boss.GetComponent<Animator>();
        boss.SetActive(true);
        // The first frame lets the component set up its Animator before events arrive.
        Host.Frame(1f / 30f);
        boss.SendMessage("OnAnimatorEvent", "BossDizzyEnd");
        // "BossDizzyEnd" sets state to 90. The unknown name "Other" then leaves every parameter
        // unchanged.
        Assert.Equal(90, anim.GetInteger("state"));
        boss.SendMessage("OnAnimatorEvent", "Other");
        Assert.Equal(90, anim.GetInteger("state"));
        boss.SendMessage("OnAnimatorEvent", "BossDownEnd");
        // "BossDownEnd" moves state to 1 and sets Idle to 1.
        Assert.Equal((1, 1), (anim.GetInteger("state"), anim.GetInteger("Idle")));

        // Buttons are placed from the top-left of the screen, while the host's mouse position
        // counts y from the bottom. Screen.height minus yFromTop converts between the two. Each
        // click is a mouse-up followed by one frame so the button handling runs.
        void Click(float x, float yFromTop)
        {
            Host.MousePosition(new Vector3(x, Screen.height - yFromTop, 0f));
            Host.MouseUp();
            Host.Frame(1f / 30f);
        }
        // The button at (250, 15) sets Idle to 3 and leaves state at 1. The "Charge04End" event
        // then puts Idle back to 1.
        Click(250f, 15f);
        Assert.Equal((1, 3), (anim.GetInteger("state"), anim.GetInteger("Idle")));
        boss.SendMessage("OnAnimatorEvent", "Charge04End");
        Assert.Equal(1, anim.GetInteger("Idle"));
        // The button at row 31 leaves state at 1. The one at row 47 sets state to 6 and raises the
        // Hit bool.
        Click(50f, 31f);
        Assert.Equal(1, anim.GetInteger("state"));
        Click(50f, 47f);
        Assert.Equal(6, anim.GetInteger("state"));
        Assert.True(anim.GetBool("Hit"));
        // The two buttons on row 79 both set state 3, and they differ in Move: x 150 gives 2, x 50
        // gives 1.
        Click(150f, 79f);
        Assert.Equal((3, 2), (anim.GetInteger("state"), anim.GetInteger("Move")));
        Click(50f, 79f);
        Assert.Equal((3, 1), (anim.GetInteger("state"), anim.GetInteger("Move")));
        Click(350f, 143f);
        Assert.Equal(30, anim.GetInteger("state"));
        // None of the clicks or events may throw inside the host's frame loop.
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void ShowModelCtrlSetsTextureColourStateAndEffectController()
    {
        var tex = new Texture2D(4, 4);
        ShowModelCtrl show = Show("WeaponShow", tex);
        // Lock and unlock colours are set before activation so ChangeModelTexture has both to
        // choose from.
        show.m_bIsDebug = false;
        show.m_cLock = Color.red;
        show.m_cUnLock = Color.white;
        // The effect object's name "spx_weapon_flow" and its "flow" child are where the show finds
        // its effect Animator on enable.
        GameObject fx = Make("spx_weapon_flow", show.transform);
        GameObject flow = Make("flow", fx.transform);
        show.m_arCtr = new[] { Controller("a", "s"), Controller("b", "s"), Controller("c", "s"), Controller("d", "s") };
        Animator fxAnim = Animated(flow, show.m_arCtr[0]);
        var lobby = Make("gun", show.transform, typeof(LobbyShowWeaponCtrl)).GetComponent<LobbyShowWeaponCtrl>();
        fx.SetActive(true);
        show.gameObject.SetActive(true);
        // Enabling a "WeaponShow" hides the model, moves the effect object to the "WeaponEffect"
        // layer and takes the flow Animator as m_aniWeaponEffect.
        Assert.False(show.m_goModel.activeSelf);
        Assert.Equal(LayerMask.NameToLayer("WeaponEffect"), fx.layer);
        Assert.Same(fxAnim, show.m_aniWeaponEffect);

        // The renderer's material instance is captured once. The asserts then read that same
        // instance after each call.
        Material mat = show.m_goModel.GetComponent<MeshRenderer>().material;
        // Switching to a lock state shows the model again and tints _MainColor with m_cLock,
        // keeping the sharedMaterial's texture.
        show.ChangeModelTexture(ShowModelCtrl.LockState.Lock);
        Assert.True(show.m_goModel.activeSelf);
        Assert.Same(tex, mat.mainTexture);
        Assert.Equal(Color.red, mat.GetColor("_MainColor"));
        show.ChangeModelTexture(ShowModelCtrl.LockState.Unlock);
        Assert.Equal(Color.white, mat.GetColor("_MainColor"));
        // The enum overload recolours but does not unlock the lobby weapon. Only the string
        // overload "Unlock" sets m_bSoldierUnlock, and "Lock" also records m_enumState.
        Assert.False(lobby.m_bSoldierUnlock);
        show.ChangeModelTexture("Lock");
        Assert.Equal((ShowModelCtrl.LockState.Lock, Color.red), (show.m_enumState, mat.GetColor("_MainColor")));
        show.ChangeModelTexture("Unlock");
        Assert.Equal(Color.white, mat.GetColor("_MainColor"));
        Assert.True(lobby.m_bSoldierUnlock);

        // Controllers are matched by name, so "c" selects m_arCtr[2]. The unknown "x" leaves the
        // current controller in place.
        show.ChangeEffectController("c");
        Assert.Same(show.m_arCtr[2], fxAnim.runtimeAnimatorController);
        show.ChangeEffectController("x");
        Assert.Same(show.m_arCtr[2], fxAnim.runtimeAnimatorController);
        // For a weapon show, passing true still leaves m_bIsLongWeapon false.
        show.SetModelAnimatorState(true);
        Assert.False(show.m_bIsLongWeapon);

        // An untagged show ignores every call: the state stays Def, no target material is taken,
        // and an error is logged instead of an exception thrown.
        ShowModelCtrl plain = Show("Untagged", tex);
        plain.gameObject.SetActive(true);
        plain.ChangeModelTexture("Unlock");
        plain.ChangeModelTexture(ShowModelCtrl.LockState.Lock);
        plain.ChangeEffectController("c");
        Assert.Equal(ShowModelCtrl.LockState.Def, plain.m_enumState);
        Assert.Null(plain.m_matTarget);
        Assert.Contains(Host.Logs, l => l.StartsWith("Error: "));
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void SoldierAnimatorCtrlFollowsTheShowModelOnEnable()
    {
        ShowModelCtrl show = Show("SoldierShow", new Texture2D(2, 2));
        // The soldier is a child of the show's model, which is how SoldierAnimatorCtrl reaches the
        // show's state.
        GameObject soldier = Make("soldier", show.m_goModel.transform, typeof(Animator), typeof(SoldierAnimatorCtrl));
        show.gameObject.SetActive(true);
        // The long-weapon flag is set before the soldier is enabled. The test's name says the
        // Animator copies the flag on enable.
        show.SetModelAnimatorState(true);
        soldier.SetActive(true);
        var anim = soldier.GetComponent<Animator>();
        Assert.True(anim.GetBool("IsLongWeapon"));
        show.SetModelAnimatorState(false);
        // Re-enabling is what carries the new false value into "IsLongWeapon"; the asserts read it
        // only after that toggle.
        soldier.SetActive(false);
        soldier.SetActive(true);
        Assert.False(anim.GetBool("IsLongWeapon"));
    }

    [Fact]
    public void LobbyShowWeaponCtrlFiresDuringShow02()
    {
        GameObject fire = Make("fire");
        GameObject gun = Make("gun", null, typeof(LobbyShowWeaponCtrl));
        GameObject muzzle = Make("muzzle", gun.transform);
        muzzle.transform.localPosition = new Vector3(0f, 1f, 2f);
        var ctrl = gun.GetComponent<LobbyShowWeaponCtrl>();
        ctrl.m_goSWEff = fire;
        // The muzzle's local position (0, 1, 2) is where the spawned particle object must sit
        // under the gun.
        ctrl.m_tSWPos = muzzle.transform;
        ctrl.m_fDelayTime = 0.5f;
        Animator anim = Animated(gun, Controller("show", "show01", "show02", "show03"));
        gun.SetActive(true);
        // Enabling the gun creates m_goParticle as a child of the gun at the muzzle's local
        // position.
        Assert.Same(gun.transform, ctrl.m_goParticle.transform.parent);
        Assert.Equal(new Vector3(0f, 1f, 2f), ctrl.m_goParticle.transform.localPosition);
        Run(1f);
        // A second in other states never turns the particle on.
        Assert.False(ctrl.m_goParticle.activeSelf);
        anim.Play("show02");
        // With m_fDelayTime 0.5, at 0.4 s into "show02" the show counts as playing but the
        // particle is still off. By 0.6 s it is on.
        Run(0.4f);
        Assert.True(ctrl.m_bIsPlaying);
        Assert.False(ctrl.m_goParticle.activeSelf);
        Run(0.2f);
        Assert.True(ctrl.m_goParticle.activeSelf);
        // Leaving for "show03" turns the particle off and clears m_bIsPlaying within one frame.
        anim.Play("show03");
        Host.Frame(1f / 30f);
        Assert.False(ctrl.m_goParticle.activeSelf);
        Assert.False(ctrl.m_bIsPlaying);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void LuaSetsAnAnimationTestEvent()
    {
        LuaScriptMgr lua = Lua();
        GameObject go = Make("test", null, typeof(AnimationTest));
        var test = go.GetComponent<AnimationTest>();
        UnityEvent start = test.OnStart;
        lua["test"] = test;
        // Assigning one event field to another from Lua stores the same UnityEvent instance, not a
        // copy. GetClassType returns the C# type to Lua.
        object[] r = lua.DoString("test.OnOver = test.OnStart; return AnimationTest.GetClassType()");
        Assert.Equal(typeof(AnimationTest), r[0]);
        Assert.Same(start, test.OnOver);
    }
}
