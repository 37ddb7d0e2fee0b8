using UnityEngine;

/// <summary>
/// Transform 扩展
/// </summary>
public static class TransformExtension
{
    public static RectTransform rectTransform(this Transform t)
    {
        return t as RectTransform;
    }
}
