/*
 * Gathers shared game definitions: Inspector-serializable structs for tweens, list moves and
 * message layout, delegate signatures for collision, trigger, toggle and animation callbacks, and
 * the ControlState bitmask. ControlState combines single-bit flags into masks. Its extension
 * methods return a new value rather than changing the caller's variable, so each result must be
 * assigned back.
 */
using System;
using UnityEngine;

public enum TweenType
{
    MoveX,
    MoveY,
    Scale,
    Fade,
}

[Serializable]
public struct TweenAnimation
{
    public TweenType type;
    public float value;
    public float time;
    public AnimationCurve curve;
}

[Serializable]
public struct ReplaceItem
{
    public string name;
    public GameObject prefabe;
}

public delegate void CollisionHandler(Collision collision);
public delegate void CollisionsHandler(Collider[] colliders);
public delegate void TriggerHandler(Collider other);
public delegate void TriggerExitHandler(Collider other);
public delegate void ParticleCollisionHandler(GameObject other);
public delegate void ShootEffectiveHandler(GameObject other);

public delegate void ClickToggle(bool b);

public delegate void FinishHandler();

public delegate void AnimatorHandler(string name);

public delegate void ScreenshotReady();
public delegate void ScreenshotComplete();

[Serializable]
public struct ListMove
{
    public float Duration;
    public float Delay;
    public AnimationCurve Ac;
}

[Serializable]
public struct MsgRect
{
    public RectTransform BoxPanelPos;
    public RectTransform MsgRectPos;
    public RectTransform NameRectPos;
    public RectTransform HeadIconRectPos;
}

public enum State
{
    Init,
    Over,
    Other,
}

public struct TranInfo
{
    public Vector3 Pos;//坐标
    public Quaternion Rot;//角度
    public Vector3 Sca;//缩放
}

/// <summary>
/// 主角的状态的包含项
/// </summary>
[FlagsAttribute]
public enum ControlState
{
    Normal = 1,
    Dead = 2,
    Time = 4,
    Elite = 8,
    Pause = 16,
    Exit = 32,
    /// <summary>
    /// Value 3710: every defined bit except Normal (1) and LeftJoy (256), so a state holding only
    /// Normal or LeftJoy does not count as disabled.
    /// </summary>
    Disable = Dead | Time | Elite | Pause | Exit | GuideHideJoy | RightJoy | BothShow_Disable | BothShow_Introduce,
    /// <summary>
    /// Value 60 (4+8+16+32); unlike Disable, it leaves out Dead and every joystick or guide bit.
    /// </summary>
    NoHurt = Time | Elite | Pause | Exit,
    GuideHideJoy= 1 << 6,
    LeftJoy = 1 << 8,
    RightJoy = 1 << 9,
    BothShow_Disable= 1 << 10,
    BothShow_Introduce = 1 << 11,
}

public static class ControlStateExtensions
{
    /// <summary>
    /// Enums are value types, so write state = state.Set(ControlState.Pause); Clear likewise
    /// removes bits only from the returned copy.
    /// </summary>
    public static ControlState Set(this ControlState state, ControlState flags) { return state | flags; }
    public static ControlState Clear(this ControlState state, ControlState flags) { return state & ~flags; }
    /// <summary>True when every bit of flags is set.</summary>
    public static bool IsSet(this ControlState state, ControlState flags) { return (state & flags) == flags; }
    /// <summary>True when no bit of flags is set.</summary>
    public static bool IsClear(this ControlState state, ControlState flags) { return (state & flags) == 0; }
    /// <summary>
    /// True when at least one bit matches: with state Dead, AnyFlagsSet(Disable) is true while
    /// IsSet(Disable) is false.
    /// </summary>
    public static bool AnyFlagsSet(this ControlState state, ControlState flags) { return (state & flags) != 0; }
}
