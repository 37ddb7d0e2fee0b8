using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : World
{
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

    [Fact]
    public void PetMovesInItsFrameFallsWhenStillAndKeepsToItsCircle()
    {
        GameObject pet = Make("Pet", null, typeof(CharacterController), typeof(SoldierPeerControl));
        var pc = pet.GetComponent<SoldierPeerControl>();
        pc.BodyAnimator = Part<Animator>("Body", pet.transform);
        pc.Weapon1Animator = Part<Animator>("Gun", pet.transform);
        pc.MoveSpeed = 30;
        pc.RotateSpeed = pc.AutoRotateSpeed = 100;
        pet.transform.rotation = Quaternion.Euler(0, 90, 0);
        int starts = 0, ends = 0;
        pc.OnMoveStart = () => starts++;
        pc.OnMoveEnd = () => ends++;
        pet.SetActive(true);
        Host.Frame(0.1f);
        Near(new Vector3(0, 0, 0.1f), pet.transform.position);

        pc.MoveStart();
        pc.Move(new Vector2(1, 0));
        Host.Frame(0.1f);
        Assert.Equal(0, starts);
        Near(new Vector3(0, 0, 0.1f), pet.transform.position);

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
        Host.Frame(0.1f);
        Near(new Vector3(3, -1, 0.1f), pet.transform.position);

        pc.limitAreaCenterTrans = Part<Transform>("Center");
        pc.limitAreaCenterTrans.position = new Vector3(3, -1, 1.1f);
        pc.Move(new Vector2(0, -1));
        Host.Frame(0.1f);
        Near(new Vector3(3, -1, -0.9f), pet.transform.position);

        pc.Rotate(new Vector2(0, -1));
        Near(Vector3.back, pet.transform.forward);
        pc.Target = Part<Transform>("Monster");
        pc.Target.position = new Vector3(9, 4, -0.9f);
        pc.Locking(true);
        pc.StopMove();
        Assert.Equal(2, ends);
        Host.Frame(0.1f);
        Near(Vector3.right, pet.transform.forward);
    }

    [Fact]
    public void MoverAcceleratesToTheBoundTurnsAtItsRateAndStops()
    {
        GameObject go = Make("Missile", null, typeof(MoveControl));
        var mc = go.GetComponent<MoveControl>();
        go.SetActive(true);
        mc.LockYMove();
        mc.SetSpeed(2, new Vector3(0, 5, 1));
        Near(new Vector3(0, 0, 2), mc.GetSpeed());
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
        Near(Vector3.right, mc.GetSpeedDir());
        Assert.Equal(Vector3.zero, mc.GetCloseingDir());
        Near(new Vector3(1.5f * s + 1.5f, 0, 1.5f * s), go.transform.position);

        mc.PauseMove();
        Assert.False(mc.IsMoveing());
        Vector3 at = go.transform.position;
        Host.Frame(0.5f);
        Near(at, go.transform.position);
        mc.ResumeMove();
        mc.SetAcceleration(-4, 2, 5);
        Host.Frame(0.5f);
        Assert.Equal(2f, mc.GetSpeedValue(), 4);
        Near(at + new Vector3(1, 0, 0), go.transform.position);
        mc.StopMove();
        Assert.False(mc.IsMoveing());
        Host.Frame(0.5f);
        Near(at + new Vector3(1, 0, 0), go.transform.position);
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
        events.OnDrag(new PointerEventData { delta = new Vector2(100, 50) });
        events.OnDrag(new PointerEventData { delta = new Vector2(-50, 0) });
        Assert.Equal(1, starts);
        Assert.Equal(15f, mv.yaw.localEulerAngles.y, 2);
        Assert.True(Quaternion.Angle(Quaternion.Euler(-15, 0, 0), mv.pich.localRotation) < 0.01f);
        events.OnDrag(new PointerEventData { delta = new Vector2(1000, -1000) });
        Assert.Equal(90f, mv.yaw.localEulerAngles.y, 2);
        Assert.True(Quaternion.Angle(Quaternion.Euler(85, 0, 0), mv.pich.localRotation) < 0.01f);
        Run(0.25f);
        Assert.Equal(0, ends);
        Run(0.1f);
        Assert.Equal(1, ends);

        events.OnDrag(new PointerEventData { delta = new Vector2(-100, 0) });
        Assert.Equal(2, starts);
        Assert.Equal(60f, mv.yaw.localEulerAngles.y, 2);
        events.OnEndDrag(new PointerEventData());
        Assert.Equal(2, ends);
        mv.SetActive(false);
        Assert.Equal(3, ends);
        events.OnDrag(new PointerEventData { delta = new Vector2(100, 0) });
        Assert.Equal(2, starts);
        Assert.Equal(60f, mv.yaw.localEulerAngles.y, 2);
    }

    [Fact]
    public void FollowersTrackTheirTargets()
    {
        Transform hero = Part<Transform>("Hero");
        GameObject cam = Make("FollowCam", null, typeof(FollowTarget));
        cam.GetComponent<FollowTarget>().target = hero;
        cam.SetActive(true);
        Run(12);
        Near(new Vector3(0, 7.5f, 1), cam.transform.position);
        Near(Vector3.down, cam.transform.forward);
        cam.GetComponent<FollowTarget>().targetBoss = Part<Transform>("Boss");
        cam.GetComponent<FollowTarget>().targetBoss.position = new Vector3(0, 0, 20);
        Run(12);
        Near(new Vector3(0, 7.5f + 12 * 0.4f * 1280f / 720f, 10), cam.transform.position);

        GameObject pet = Make("PetRoot", null, typeof(DependTarget));
        pet.GetComponent<DependTarget>().target = hero;
        pet.SetActive(true);
        hero.position = new Vector3(10, 0, 0);
        hero.rotation = Quaternion.Euler(0, 30, 0);
        Host.Frame(0.1f);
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
        float px = 360 / (Mathf.Tan(30 * Mathf.Deg2Rad) * 10);
        Near(new Vector3(2 * px, px, 0), marker.transform.position);

        GameObject root = Make("Ragdoll", null, typeof(SyncBodyPos));
        Rigidbody body = Part<Rigidbody>("Spine", root.transform);
        body.transform.localPosition = new Vector3(1, 0, 2);
        root.GetComponent<SyncBodyPos>().body = body.transform;
        body.velocity = new Vector3(3, 5, 0);
        root.SetActive(true);
        Host.Frame(0.1f);
        Near(new Vector3(1, 0, 2), root.transform.position);
        Near(new Vector3(1, 0, 2), body.transform.position);
        Near(Vector3.right, root.transform.forward);
        body.velocity = Vector3.zero;
        body.transform.position = new Vector3(4, 0, 2);
        Host.Frame(0.1f);
        Near(new Vector3(4, 0, 2), root.transform.position);
        Near(Vector3.right, root.transform.forward);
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
        Near(Vector3.right, dummy.transform.forward);
        Near(new Vector3(0.75f, 0, 0), dummy.transform.position);
        play.MoveEnd();
        Assert.True(dummy.GetComponent<Animation>().IsPlaying("idle"));

        GameObject stick = Make("Thumb", null, typeof(RectTransform), typeof(Image), typeof(JoystickRotation));
        GameObject arrow = Part<Transform>("Arrow").gameObject;
        stick.GetComponent<JoystickRotation>().Arrow = arrow;
        stick.SetActive(true);
        Host.Frame(0.1f);
        Assert.False(arrow.activeSelf);
        stick.GetComponent<JoystickRotation>().MoveDown();
        stick.transform.localPosition = new Vector3(30, 30, 0);
        Host.Frame(0.1f);
        Assert.True(arrow.activeSelf);
        Assert.Equal(315f, arrow.transform.localEulerAngles.z, 2);
        stick.transform.localPosition = new Vector3(-30, 0, 0);
        Host.Frame(0.1f);
        Assert.Equal(90f, arrow.transform.localEulerAngles.z, 2);
        stick.transform.localPosition = Vector3.zero;
        Host.Frame(0.1f);
        Assert.False(arrow.activeSelf);
        stick.transform.localPosition = new Vector3(-30, 0, 0);
        stick.GetComponent<JoystickRotation>().MoveUp();
        Host.Frame(0.1f);
        Assert.False(arrow.activeSelf);

        GameObject a = Make("Coin", null, typeof(AutoRotate));
        a.GetComponent<AutoRotate>().yaw = 30;
        a.transform.localEulerAngles = new Vector3(10, 50, 20);
        GameObject b = Make("Fan", null, typeof(AutoRotate2));
        a.SetActive(true);
        b.SetActive(true);
        Host.Frame(0.5f);
        Near(new Vector3(30, 50, 0), a.transform.localEulerAngles, 0.01f);
        Near(new Vector3(0, 0, 325), b.transform.localEulerAngles, 0.01f);
    }
}
