// Stand-in for UnityEngine.UI, UnityEngine.Events and SceneManager: UnityAction and UnityEvent;
// UIBehaviour; graphics with their state and meshes (no pixels: Graphic, MaskableGraphic, VertexHelper,
// UIVertex, Color32, Sprite), Image, RawImage, Text; GridLayoutGroup with RectOffset; Selectable,
// Button, Slider; ScrollRect, Mask, InputField, GraphicRaycaster, CanvasScaler; Canvas and CanvasGroup.
// Canvases are rebuilt by the host each frame.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public class UnityEvent
    {
        readonly List<UnityAction> m_Calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { m_Calls.Add(call); }
        public void RemoveListener(UnityAction call) { m_Calls.Remove(call); }
        public void RemoveAllListeners() { m_Calls.Clear(); }
        /// <summary>
        /// Only listeners added through AddListener are called here; Unity's UnityEvent also calls
        /// the persistent listeners set up in the Inspector.
        /// </summary>
        public void Invoke() { foreach (UnityAction c in m_Calls.ToArray()) c(); }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// SceneManager has no members here, whereas Unity's SceneManager loads, unloads and queries
    /// scenes.
    /// </summary>
    public static class SceneManager { }
}

namespace UnityEngine.EventSystems
{
    public abstract partial class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() { return isActiveAndEnabled; }
    }
}

namespace UnityEngine
{
    public partial class Sprite : Object { }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color32(Color c)
        {
            return new Color32(B(c.r), B(c.g), B(c.b), B(c.a));
        }
        static byte B(float f) { return (byte)Mathf.RoundToInt(Mathf.Clamp01(f) * 255f); }
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
        public static UIVertex simpleVert
        {
            get { return new UIVertex { color = new Color32(255, 255, 255, 255) }; }
        }
    }

    public static partial class Host
    {
        internal static readonly List<UI.Graphic> s_DirtyGraphics = new List<UI.Graphic>();

        /// <summary>The canvas rebuild: each dirty graphic that is active refills its mesh.</summary>
        static void RebuildCanvases()
        {
            foreach (UI.Graphic g in s_DirtyGraphics.ToArray())
            {
                if (!g || !g.IsActive()) continue;
                s_DirtyGraphics.Remove(g);
                g.Rebuild();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class VertexHelper
    {
        internal readonly List<UIVertex> m_Verts = new List<UIVertex>();
        internal readonly List<int> m_Indices = new List<int>();
        public int currentVertCount { get { return m_Verts.Count; } }
        public int currentIndexCount { get { return m_Indices.Count; } }
        public void Clear() { m_Verts.Clear(); m_Indices.Clear(); }
        /// <summary>
        /// The uv0 argument is dropped, so the vertex keeps only position and colour; Unity's
        /// VertexHelper stores the UV with each vertex.
        /// </summary>
        public void AddVert(Vector3 position, Color32 color, Vector2 uv0)
        {
            m_Verts.Add(new UIVertex { position = position, color = color });
        }
        public void AddVert(UIVertex v) { m_Verts.Add(v); }
        public void AddTriangle(int idx0, int idx1, int idx2) { m_Indices.Add(idx0); m_Indices.Add(idx1); m_Indices.Add(idx2); }
        public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = m_Verts[i]; }
    }

    public abstract partial class Graphic : UIBehaviour
    {
        Color m_Color = Color.white;
        Material m_Material;
        public bool raycastTarget = true;
        /// <summary>The mesh of the last canvas rebuild (positions in the graphic's local space).</summary>
        public readonly VertexHelper mesh = new VertexHelper();

        public virtual Color color { get { return m_Color; } set { m_Color = value; SetVerticesDirty(); } }
        public static Material defaultGraphicMaterial { get; } = new Material((Shader)null) { name = "Default UI Material" };
        public virtual Material material { get { return m_Material != null ? m_Material : defaultGraphicMaterial; } set { m_Material = value; } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }

        /// <summary>
        /// Only the mesh is marked dirty here; Unity's Graphic.SetAllDirty also marks the layout
        /// and the material dirty.
        /// </summary>
        public virtual void SetAllDirty() { SetVerticesDirty(); }
        public virtual void SetVerticesDirty() { if (!Host.s_DirtyGraphics.Contains(this)) Host.s_DirtyGraphics.Add(this); }
        internal void OnRectTransformChanged() { SetVerticesDirty(); }

        protected virtual void OnEnable() { SetAllDirty(); }

        internal void Rebuild() { mesh.Clear(); OnPopulateMesh(mesh); }

        /// <summary>A quad over the rect in the graphic's colour.</summary>
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            Rect r = rectTransform != null ? rectTransform.rect : new Rect(0, 0, 0, 0);
            Color32 c = color;
            vh.AddVert(new Vector3(r.xMin, r.yMin), c, new Vector2(0, 0));
            vh.AddVert(new Vector3(r.xMin, r.yMax), c, new Vector2(0, 1));
            vh.AddVert(new Vector3(r.xMax, r.yMax), c, new Vector2(1, 1));
            vh.AddVert(new Vector3(r.xMax, r.yMin), c, new Vector2(1, 0));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }
    }

    public abstract partial class MaskableGraphic : Graphic
    {
    }

    public partial class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }
        Sprite m_Sprite;
        float m_FillAmount = 1f;
        Type m_Type;
        FillMethod m_FillMethod = FillMethod.Radial360;
        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; SetAllDirty(); } }
        public Type type { get { return m_Type; } set { m_Type = value; SetVerticesDirty(); } }
        public FillMethod fillMethod { get { return m_FillMethod; } set { m_FillMethod = value; SetVerticesDirty(); } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); SetVerticesDirty(); } }
    }

    public partial class RawImage : MaskableGraphic
    {
        Texture m_Texture;
        public Texture texture { get { return m_Texture; } set { m_Texture = value; SetAllDirty(); } }
    }

    /// <summary>A label; its preferred size is worked out from the text: half the font size for each
    /// narrow character, the whole size for each wide one, lines (wrapped at the rect's width) of
    /// fontSize.</summary>
    public partial class Text : MaskableGraphic
    {
        string m_Text = "";
        public int fontSize = 14;
        public virtual string text { get { return m_Text; } set { if (m_Text == (value ?? "")) return; m_Text = value ?? ""; SetVerticesDirty(); } }

        /// <summary>
        /// Widths come from a fixed rule split at U+2E80, not from the font; Unity's Text measures
        /// with the font's glyphs.
        /// </summary>
        float CharWidth(char c) { return c < 0x2E80 ? fontSize * 0.5f : fontSize; }
        public float preferredWidth
        {
            get
            {
                float max = 0f;
                foreach (string line in m_Text.Split('\n'))
                {
                    float w = 0f;
                    foreach (char c in line) w += CharWidth(c);
                    max = Mathf.Max(max, w);
                }
                return max;
            }
        }
        public float preferredHeight
        {
            get
            {
                float limit = rectTransform != null ? rectTransform.rect.width : float.MaxValue;
                int lines = 0;
                foreach (string line in m_Text.Split('\n'))
                {
                    lines++;
                    float w = 0f;
                    foreach (char c in line)
                    {
                        float cw = CharWidth(c);
                        // The line breaks at any character that would pass the rect width; Unity's
                        // Text wraps at word boundaries.
                        if (w + cw > limit && w > 0f) { lines++; w = 0f; }
                        w += cw;
                    }
                }
                return lines * fontSize;
            }
        }
    }

    public abstract partial class LayoutGroup : UIBehaviour
    {
        public RectOffset padding = new RectOffset();
    }

    public partial class GridLayoutGroup : LayoutGroup
    {
        public Vector2 cellSize = new Vector2(100f, 100f);
        public Vector2 spacing;
        public int constraintCount = 2;
    }

    public partial class Selectable : UIBehaviour
    {
        public enum Transition { None, ColorTint, SpriteSwap, Animation }
        public Transition transition = Transition.ColorTint;
    }

    public partial class Button : Selectable
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public partial class Slider : Selectable
    {
        float m_Value;
        public float maxValue = 1f;
        public float value
        {
            get { return m_Value; }
            // The floor is fixed at 0 and no change event fires; Unity's Slider clamps between
            // minValue and maxValue, can round to whole numbers and invokes onValueChanged.
            set { m_Value = Mathf.Clamp(value, 0f, maxValue); }
        }
    }

    /// <summary>A scroll view; the normalized positions move the content against the viewport (or this
    /// rect) as the engine does: 0 shows the content's bottom (left) edge, 1 its top (right).</summary>
    public partial class ScrollRect : UIBehaviour
    {
        public RectTransform content;
        public RectTransform viewport;
        public float horizontalNormalizedPosition { get { return GetNormalized(0); } set { SetNormalized(value, 0); } }
        public float verticalNormalizedPosition { get { return GetNormalized(1); } set { SetNormalized(value, 1); } }

        void Bounds(int axis, out float viewMin, out float hidden, out float contentMin)
        {
            RectTransform view = viewport != null ? viewport : (RectTransform)transform;
            var c = new Vector3[4];
            content.GetWorldCorners(c);
            Vector3 a = view.InverseTransformPoint(c[0]), b = view.InverseTransformPoint(c[2]);
            viewMin = view.rect.min[axis];
            contentMin = Mathf.Min(a[axis], b[axis]);
            hidden = Mathf.Abs(b[axis] - a[axis]) - view.rect.size[axis];
        }
        float GetNormalized(int axis)
        {
            Bounds(axis, out float viewMin, out float hidden, out float contentMin);
            if (hidden <= 0f) return viewMin > contentMin ? 1f : 0f;
            return (viewMin - contentMin) / hidden;
        }
        void SetNormalized(float value, int axis)
        {
            Bounds(axis, out float viewMin, out float hidden, out float contentMin);
            float delta = viewMin - value * hidden - contentMin;
            if (Mathf.Abs(delta) < 0.01f) return;
            Vector3 p = content.localPosition;
            p[axis] += delta;
            content.localPosition = p;
        }
    }

    public partial class Mask : UIBehaviour { }

    public partial class InputField : Selectable
    {
        string m_Text = "";
        /// <summary>
        /// The value is only stored, with null as empty; Unity's InputField setter also applies the
        /// character limit and validation and invokes onValueChanged.
        /// </summary>
        public string text { get { return m_Text; } set { m_Text = value ?? ""; } }
    }

    /// <summary>Lets the pointer reach the canvas's graphics while enabled (the host reads enabled).</summary>
    public partial class GraphicRaycaster : UIBehaviour { }

    public partial class CanvasScaler : UIBehaviour
    {
        public float matchWidthOrHeight;
    }
}

namespace UnityEngine
{
    public partial class RectOffset
    {
        public int left, right, top, bottom;
        public RectOffset() { }
        public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
    }
}

namespace UnityEngine
{
    public partial class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public partial class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }
}
