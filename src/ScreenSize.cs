/*
 * Start compares the screen's aspect ratio with the 1280 by 720 design ratio of about 1.78 and
 * sets the CanvasScaler to match height when the screen is as wide or wider, and width when it is
 * narrower.
 */
using UnityEngine;

using UnityEngine.UI;
///<summary>
/// 此动态调整ui的作用为：根据手机大小加保证对应的缩放比
///</summary>

//优化并封装了UI界面适配宽高的问题
public class ScreenSize : MonoBehaviour
{
    void Start()
    {
        float designW = 1280;   //假设的设计分辨率为1280 * 720;
        float designH = 720;
        float originalW = 0;    //设备宽高
        float originalH = 0;

        float matchValue = 0;   //设备的比例 
        float designV = designW / designH;  //设计比例

        originalW = Screen.width;   //获取设备的分辨率
        originalH = Screen.height;

        float originalV = originalW / originalH;    //设备宽高比

        // Example: a 4:3 screen gives 1.33, below 1.78, so matchValue becomes about 1.33 and width
        // is matched; 2400 by 1080 gives 2.22 and stays 0.
        if (originalV < designV)     //小于设计比例，取横宽
        {
            matchValue = designV / originalV;
        }

        CanvasScaler cs = transform.GetComponent<CanvasScaler>();

        if (matchValue == 0)
            cs.matchWidthOrHeight = 1;
        else
            cs.matchWidthOrHeight = 0;
    }
}
