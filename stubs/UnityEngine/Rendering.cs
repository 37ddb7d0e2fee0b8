// Stand-in for the engine's rendering: Shader, Texture, Texture2D, Material, RenderTexture, Graphics
// (blits), Renderer, MeshRenderer, LineRenderer and ParticleSystem. No pixels: a material is a bag of
// named properties that the tests can read.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Shader : Object
    {
        /// <summary>
        /// Any name gives a new Shader, unlike Unity, which returns null when no shader has that
        /// name.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
        public bool isSupported { get { return true; } }
    }

    public partial class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public partial class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public partial class Material : Object
    {
        internal Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        internal Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
        internal Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();
        internal Dictionary<string, Vector2> m_Offsets = new Dictionary<string, Vector2>();
        public Shader shader;

        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            m_Floats = new Dictionary<string, float>(source.m_Floats);
            m_Colors = new Dictionary<string, Color>(source.m_Colors);
            m_Textures = new Dictionary<string, Texture>(source.m_Textures);
            m_Offsets = new Dictionary<string, Vector2>(source.m_Offsets);
        }

        public void SetFloat(string name, float value) { m_Floats[name] = value; }
        public float GetFloat(string name) { return m_Floats.TryGetValue(name, out float v) ? v : 0f; }
        public void SetColor(string name, Color value) { m_Colors[name] = value; }
        public Color GetColor(string name) { return m_Colors.TryGetValue(name, out Color v) ? v : new Color(0, 0, 0, 0); }
        public void SetTexture(string name, Texture value) { m_Textures[name] = value; }
        public Texture GetTexture(string name) { return m_Textures.TryGetValue(name, out Texture v) ? v : null; }
        public void SetTextureOffset(string name, Vector2 value) { m_Offsets[name] = value; }
        public Vector2 GetTextureOffset(string name) { return m_Offsets.TryGetValue(name, out Vector2 v) ? v : Vector2.zero; }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
    }
}

namespace UnityEngine
{
    /// <summary>No pixels: a render texture records what the last blit drew into it, and whether it
    /// was handed back.</summary>
    public partial class RenderTexture : Texture
    {
        public Texture blitSource;
        public Vector2[] blitOffsets = new Vector2[0];
        public bool released;
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
        /// <summary>
        /// Every call makes a new texture, unlike Unity, which hands back a pooled texture when a
        /// free one of a matching format exists.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height) { return new RenderTexture(width, height, 0); }
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer) { return new RenderTexture(width, height, depthBuffer); }
        public static void ReleaseTemporary(RenderTexture temp) { temp.released = true; }
    }

    /// <summary>Blits record their source and tap offsets in the destination (null is the screen).</summary>
    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest) { Blit(source, dest, null); }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { BlitMultiTap(source, dest, mat); }
        public static void BlitMultiTap(Texture source, RenderTexture dest, Material mat, params Vector2[] offsets)
        {
            // A blit to null records nothing and is dropped, whereas Unity draws it to the screen.
            if (dest == null) return;
            dest.blitSource = source;
            dest.blitOffsets = offsets;
        }
    }

    /// <summary>A renderer: enabled, materials (the first access of material or materials gives this
    /// renderer its own copies, as the engine does), sorting order.</summary>
    public partial class Renderer : Component
    {
        Material[] m_Materials = new Material[0];
        bool m_Own;
        public bool enabled = true;
        public int sortingOrder;

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set { m_Materials = new[] { value }; m_Own = false; }
        }
        public Material[] sharedMaterials { get { return (Material[])m_Materials.Clone(); } set { m_Materials = (Material[])value.Clone(); m_Own = false; } }
        public Material material
        {
            get { Own(); return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set { m_Materials = new[] { value }; m_Own = true; }
        }
        public Material[] materials { get { Own(); return (Material[])m_Materials.Clone(); } set { m_Materials = (Material[])value.Clone(); m_Own = true; } }
        void Own()
        {
            if (m_Own) return;
            m_Own = true;
            for (int i = 0; i < m_Materials.Length; i++)
                if (m_Materials[i] != null) m_Materials[i] = new Material(m_Materials[i]) { name = m_Materials[i].name + " (Instance)" };
        }
    }

    public partial class MeshRenderer : Renderer { }

    public partial class LineRenderer : Renderer
    {
        Vector3[] m_Positions = new Vector3[2];
        public float startWidth = 1f, endWidth = 1f;
        public int positionCount { get { return m_Positions.Length; } set { System.Array.Resize(ref m_Positions, value); } }
        [System.Obsolete] public void SetVertexCount(int count) { positionCount = count; }
        [System.Obsolete] public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }
        public Vector3 GetPosition(int index) { return m_Positions[index]; }
    }

    /// <summary>A particle system, plain: whether it plays, for how long (duration, loop); no
    /// particles. Plays on awake by default; Play/Stop/Pause/Clear act on the child systems too.</summary>
    public partial class ParticleSystem : Component
    {
        bool m_Playing, m_Paused, m_Woken;
        float m_Start, m_PausedAt;
        public bool playOnAwake = true;
        public bool loop = true;
        public float duration = 5f;
        public bool isPlaying { get { return m_Playing && !m_Paused && (loop || Time.time - m_Start < duration); } }
        public bool isPaused { get { return m_Playing && m_Paused; } }

        internal override void Enabled()
        {
            if (m_Woken) return;
            m_Woken = true;
            if (playOnAwake) Start();
        }
        void Start()
        {
            if (m_Paused) { m_Start = Time.time - m_PausedAt; m_Paused = false; }
            else if (!isPlaying) m_Start = Time.time;
            m_Playing = true;
        }
        void Each(bool withChildren, System.Action<ParticleSystem> a)
        {
            if (!withChildren) { a(this); return; }
            foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) a(p);
        }
        public void Play() { Play(true); }
        public void Play(bool withChildren) { Each(withChildren, p => p.Start()); }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { Each(withChildren, p => { p.m_Playing = false; p.m_Paused = false; }); }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { Each(withChildren, p => { if (p.isPlaying) { p.m_PausedAt = Time.time - p.m_Start; p.m_Paused = true; } }); }
        public void Clear() { Clear(true); }
        /// <summary>
        /// Does nothing, even to child systems, unlike Unity, whose Clear removes the live
        /// particles.
        /// </summary>
        public void Clear(bool withChildren) { }
    }
}
