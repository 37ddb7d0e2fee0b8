using UnityEngine;

public class Follow3DObject : MonoBehaviour {
    public Transform target;		//目标
    public Vector3 offset=new Vector3(0,1,0);	//偏移量
    RectTransform rectTransform;	//UI图片自身的RectTransform
    Camera myUICamera;				//UI摄像机（NGUI的Camera和Canvas上的Cameran都是一样的）

	// Use this for initialization
	void Start () {
        rectTransform = GetComponent<RectTransform>();
        // A scene object named "UICamera" with a Camera must exist when Start runs.
        myUICamera = GameObject.Find("UICamera").GetComponent<Camera>();//直接配置可拖放比较好
	}
	
	// Update is called once per frame
    void LateUpdate()
    {
        if (target == null || rectTransform == null) return;
        Vector3 realPos = target.position + offset;//得到目标的世界位置
        //把世界坐标转为屏幕坐标
        Vector3 screenPos = Camera.main.WorldToScreenPoint(realPos);
        Vector3 worldPos =new Vector3() ;//屏幕坐标转化为UI坐标
        // Projects through the main camera, then back onto the UI plane through the UI camera; if
        // that fails, the marker keeps its last position.
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(rectTransform, screenPos, myUICamera, out worldPos))
        {
            transform.position = worldPos;//把UI坐标赋值给UI图片
        }
    }
}
