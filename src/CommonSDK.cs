/*
 * Bridges the game to the Android activity: each public method forwards its arguments to a Java
 * method on the current Unity activity, and results come back as a string through SDKCallBack. A
 * single instance lives on a persistent game object named by CB_OBJ and is reached through
 * Instance. Methods that expect a reply store the caller's delegate in callback first, so only the
 * most recent request's delegate receives the next reply.
 */
using UnityEngine;
using System;
public class CommonSDK : MonoBehaviour {
	private static CommonSDK _instance;

	public delegate void OnResultCallback(String jsonParam);

	private static String UNITY_CLASS = "com.unity3d.player.UnityPlayer";
	/// <summary>
	/// Resolved once when the class is first used; the activity is read from
	/// UnityPlayer.currentActivity.
	/// </summary>
	private static AndroidJavaClass unityClass = new AndroidJavaClass(UNITY_CLASS);
	private static AndroidJavaObject activity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");


	private static readonly String CB_OBJ = "CommonSDK_obj";
	private static object _lock = new object();


	public OnResultCallback callback { get; set; }

	public const String CALLBACK_ENENT_PAY = "pay";    // 支付
	public const String CALLBACK_ENENT_EXITGAME = "exitgame";    // 游戏退出
	public const String CALLBACK_PAY_SUCCESS = "1";
	public const String CALLBACK_EXIT_TRUE = "true";
	public const string CALLBACK_ENENT_SOMEUI	= "someui";
	public const string CALLBACK_SOMEUI_OVER	= "over";
	public const string CALLBACK_SOMEUI_CLOSE	= "close";
	public const string CALLBACK_SOMEUI_TOPAY	= "topay";
	public const string CALLBACK_SOMEUI_CONFIRM	= "confirm";
	public const String CALLBACK_ENENT_REISSUE = "reissueorder";    // 补单

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}


	private static void InitCallback() {
		// The lock keeps two first calls from creating two objects; an existing object with that
		// name is reused, and a new one is kept across scene loads.
		lock(_lock) {
			if (_instance == null) {
				GameObject obj = GameObject.Find(CB_OBJ);
				if (obj == null) {
					obj = new GameObject(CB_OBJ);
					DontDestroyOnLoad(obj);
					_instance = obj.AddComponent<CommonSDK>();
				} else {
					_instance = obj.GetComponent<CommonSDK>();
				}
			}
		}
	}

	public static CommonSDK Instance {
		get {
			if (_instance == null) {
				InitCallback();
			}
			return _instance;
		}
	}

	public void pay(String pointid, String position,String level,int type,OnResultCallback sdkcallback) {
        callback = sdkcallback;
		// The Java method name here is the value of CALLBACK_ENENT_PAY, "pay".
		activity.Call(CALLBACK_ENENT_PAY,pointid,position,level,type);
	}
	public void uiPay(String pointid, String position,String level,int type,OnResultCallback sdkcallback)
	{
		callback = sdkcallback;
		activity.Call("uiPay",pointid,position,level,type);
	}
	
	public void variablePay(String position,String level,String unpaypoints,OnResultCallback sdkcallback)
	{
		callback = sdkcallback;
		activity.Call("variablePay",position,level,unpaypoints);
	}
	public void dataPay(String unpaypoints,OnResultCallback sdkcallback)
	{
		callback = sdkcallback;
		activity.Call("dataPay",unpaypoints);
	}
	
	//闪屏完毕
	public void SplashFinish() {
		activity.Call("SplashFinish");
	}
	//暂停
	public void GamePause() {
		activity.Call("GamePause");
	}
	//退出
	public void ExitGame(OnResultCallback sdkcallback) {
		callback = sdkcallback;
		activity.Call("ExitGame");
	}
	//更多游戏
	public void MoreGame() {
		activity.Call("MoreGame");
	}
	//补单
	public void ReissueOrder(OnResultCallback sdkcallback) {
		callback = sdkcallback;
		activity.Call("ReissueOrder");
	}
	//安卓返回值
	public string GetAndroidArgs(string typeName){
		// Unlike the others, this waits for and returns the Java method's string result.
		return activity.Call<string>("AndroidValue", typeName);
	}

    public void toastMsg(string msg) {
        activity.Call("toastMsg", msg);
    }

    // activity中调用回调
    public void SDKCallBack(string param) {
		// A reply that arrives with no stored delegate is dropped.
		if (callback != null) {
			callback(param);
		}
	}
}
