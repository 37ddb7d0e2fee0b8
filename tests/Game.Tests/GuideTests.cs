using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GuideTests : World
{
    /// <summary>An orthographic UI camera on which one world unit is one pixel about the screen's centre.</summary>
    static Camera UICamera()
    {
        var cam = Make("UICamera", null, typeof(Camera)).GetComponent<Camera>();
        cam.orthographic = true;
        cam.orthographicSize = Screen.height / 2f;
        cam.transform.position = new Vector3(0, 0, -100);
        cam.gameObject.SetActive(true);
        return cam;
    }

    static RectTransform Rect(string name, Transform parent, Vector2 pos, Vector2 size, params System.Type[] more)
    {
        var types = new System.Collections.Generic.List<System.Type> { typeof(RectTransform) };
        types.AddRange(more);
        var rt = (RectTransform)Make(name, parent, types.ToArray()).transform;
        rt.anchoredPosition = pos;
        rt.sizeDelta = size;
        return rt;
    }

    static Vector2 Screen0(Vector2 p) { return p + new Vector2(Screen.width, Screen.height) / 2f; }

    [Fact]
    public void HighlightMaskSurroundsTheArrowAndLetsPressesThroughTheHole()
    {
        Camera cam = UICamera();
        var canvas = Rect("Canvas", null, Vector2.zero, new Vector2(1280, 720), typeof(Canvas));
        var arrow = Rect("Arrow", canvas, new Vector2(100, 50), new Vector2(200, 100));
        var mask = Rect("Mask", canvas, Vector2.zero, new Vector2(800, 600), typeof(GuideHighlightMask)).GetComponent<GuideHighlightMask>();
        mask.arrow = arrow;
        canvas.gameObject.SetActive(true);
        arrow.gameObject.SetActive(true);
        mask.gameObject.SetActive(true);
        Host.Frame(1f / 30);

        // Left strip, above, right strip, below the hole (l, b, r, t) in the 800x600 panel.
        void Quads(float l, float b, float r, float t)
        {
            Assert.Equal(16, mask.mesh.currentVertCount);
            Assert.Equal(24, mask.mesh.currentIndexCount);
            Assert.Equal(MinMax(-400, -300, l, 300), Bounds(mask.mesh, 0));
            Assert.Equal(MinMax(l, t, r, 300), Bounds(mask.mesh, 4));
            Assert.Equal(MinMax(r, -300, 400, 300), Bounds(mask.mesh, 8));
            Assert.Equal(MinMax(l, -300, r, b), Bounds(mask.mesh, 12));
        }
        Quads(0, 0, 200, 100);

        mask.mesh.Clear();
        Host.Frame(1f / 30);
        Assert.Equal(0, mask.mesh.currentVertCount);
        arrow.anchoredPosition = new Vector2(-50, -100);
        Host.Frame(1f / 30);
        Quads(-150, -150, 50, -50);
        arrow.sizeDelta = new Vector2(100, 300);
        Host.Frame(1f / 30);
        Quads(-100, -250, 0, 50);

        Assert.False(mask.IsRaycastLocationValid(Screen0(new Vector2(-60, -90)), cam));
        Assert.True(mask.IsRaycastLocationValid(Screen0(new Vector2(100, 50)), cam));
        mask.AllMask = true;
        Assert.True(mask.IsRaycastLocationValid(Screen0(new Vector2(-60, -90)), cam));
    }

    static Rect MinMax(float l, float b, float r, float t) { return new Rect(l, b, r - l, t - b); }

    static Rect Bounds(VertexHelper vh, int first)
    {
        UIVertex v = new UIVertex();
        vh.PopulateUIVertex(ref v, first);
        float x0 = v.position.x, x1 = x0, y0 = v.position.y, y1 = y0;
        for (int i = first + 1; i < first + 4; i++)
        {
            vh.PopulateUIVertex(ref v, i);
            x0 = Mathf.Min(x0, v.position.x); x1 = Mathf.Max(x1, v.position.x);
            y0 = Mathf.Min(y0, v.position.y); y1 = Mathf.Max(y1, v.position.y);
        }
        return new Rect(x0, y0, x1 - x0, y1 - y0);
    }
}
