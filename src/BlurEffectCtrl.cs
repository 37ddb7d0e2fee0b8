/*
 * Puts a blurred capture of the UI camera's view into a RawImage each time this object is enabled.
 * On enable, a coroutine first hides the image and calls onScreenshotReady. After the end of that
 * frame it passes the image to the camera's BlurEffect. After the next frame end it shows the
 * image again and calls onScreenshotComplete.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
///  使用截屏之后必须取消UICamera 的content  UI 组件
/// </summary>
public class BlurEffectCtrl :  MonoBehaviour {

	Camera uiCamera;
	RawImage rawImage;
	BlurEffect cameraEffect;
    public ScreenshotReady onScreenshotReady;
    public ScreenshotComplete onScreenshotComplete;

    void Awake () {

		// This needs a GameObject named UICamera in the scene that carries both a Camera and a
		// BlurEffect.
		uiCamera = GameObject.Find("UICamera").GetComponent<Camera>();
		cameraEffect =  GameObject.Find("UICamera").GetComponent<BlurEffect>();
		rawImage = GetComponent<RawImage>();
		if (!rawImage) {
			rawImage = gameObject.AddComponent<RawImage>();
		}
	}

    private void OnEnable()
    {
  
        StartCoroutine(RefreshBackground());
    }

    private void OnDestroy()
    {
        // The image's last capture is a temporary render texture of the effect's.
        if (rawImage && rawImage.texture is RenderTexture)
            RenderTexture.ReleaseTemporary((RenderTexture)rawImage.texture);
    }


	void ScreenshotReady() {

        // Hiding the image first keeps the previous blurred background out of the frame that gets
        // captured.
        rawImage.enabled = false;

        if (onScreenshotReady != null)
        {
            onScreenshotReady();
        }
    }
	
	void ScreenshotComplete() {

        rawImage.enabled = true;

		if (onScreenshotComplete != null) {
            onScreenshotComplete();
        }
    }



	IEnumerator RefreshBackground() {
        ScreenshotReady();
		yield return new WaitForEndOfFrame();
        cameraEffect.OnScreenshot(rawImage);
        yield return new WaitForEndOfFrame();
        
        ScreenshotComplete();

    }


}
