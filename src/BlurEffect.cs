using UnityEngine;
using UnityEngine.UI;

/// <summary>
///  性能比较好  有压黑
/// </summary>
[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Blur/Blur")]
public class BlurEffect : MonoBehaviour
{
    public int iterations = 3;
    float blurSpread;
    public float blurSpreadMax = 1.1f;
    public Shader blurShader;
    /// <summary>
    /// Static, so one material serves every instance and disabling any instance destroys it; the
    /// getter recreates it.
    /// </summary>
    static Material m_Material;


    /// <summary>
    /// 如果保存纹理就在这里
    /// </summary>
    public static RawImage rawImage = null;
    public Color color = Color.white;


    /// <summary>
    /// 材质
    /// </summary>
    protected Material material
    {
        get
        {
            if (m_Material == null)
            {
                m_Material = new Material(blurShader);
                m_Material.hideFlags = HideFlags.DontSave; //不要保存
            }
            return m_Material;
        }
    }

    protected void OnDisable()
    {
        if (m_Material)
            DestroyImmediate(m_Material);

        // Setting enabled to false after a capture lands here, so the next render blits to the
        // screen again.
        rawImage = null;
    }

    protected void Start()
    {
        if (!SystemInfo.supportsImageEffects)//图像后处理
        {
            enabled = false;
            return;
        }
        if (!blurShader || !material.shader.isSupported)
        {
            enabled = false;
            return;
        }
    }

    //blit:用材质将源渲染(source)到目标渲染(destation)
    //固定管线写法   也有说性能高的
    public void FourTapCone(RenderTexture source, RenderTexture dest, int iteration)
    {
        // Offsets per pass with the defaults (spread 1.1/3 ≈ 0.367) are 0.5, 0.133 and -0.233.
        float off = 0.5f - iteration * blurSpread;
        Graphics.BlitMultiTap(source, dest, material,
            new Vector2(-off, -off),
            new Vector2(-off, off),
            new Vector2(off, off),
            new Vector2(off, -off)
        );
    }

    /// <summary>
    /// 降采样
    /// </summary>
    /// <param name="source"></param>
    /// <param name="dest"></param>
    void DownSample4x(RenderTexture source, RenderTexture dest)
    {
        float off = 1.0f;
        Graphics.BlitMultiTap(source, dest, material,
            new Vector2(-off, -off),
            new Vector2(-off, off),
            new Vector2(off, off),
            new Vector2(off, -off)
        );
    }

    /// <summary>
    /// 渲染图像 source = entire screen  destination = null
    /// </summary>
    /// <param name="source"></param>
    /// <param name="destination"></param>
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        blurSpread = blurSpreadMax / iterations;

        // Quarter size by integer division: 1920x1080 gives 480x270.
        int rtW = source.width / 4;
        int rtH = source.height / 4;

      

        RenderTexture buffer0 = RenderTexture.GetTemporary(rtW, rtH, 0);
        DownSample4x(source, buffer0);


        for (int i = 0; i < iterations; i++)
        {
            RenderTexture buffer1 = RenderTexture.GetTemporary(rtW ,rtH,  0);
       
            FourTapCone(buffer0, buffer1, i);

            // The previous buffer is released only after it was read into buffer1.
            RenderTexture.ReleaseTemporary(buffer0);
            buffer0 = buffer1;//交换 buffer

        }

        // The final buffer is kept, not released, because the image displays it, and the capture
        // it replaces is released; the effect then turns itself off so the capture runs once.
        if (rawImage)
        {
            if (rawImage.texture is RenderTexture)
                RenderTexture.ReleaseTemporary((RenderTexture)rawImage.texture);
            rawImage.texture = buffer0;
            rawImage.color = color;  //展示效果
            enabled = false;
        }
        else
        {
            Graphics.Blit(buffer0, destination);   //渲染层改变
            RenderTexture.ReleaseTemporary(buffer0);
        }
    }

    /// <summary>
    ///  rawImage  模糊后有压黑的场景
    /// </summary>
    /// <param name="rawImage"></param>
    public void OnScreenshot(RawImage rawImage)
    {
        BlurEffect.rawImage = rawImage;
        enabled = true;
    }

}
