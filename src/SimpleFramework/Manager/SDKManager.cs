/*
 * Bridges game scripts to the CommonSDK platform wrapper and to TalkingData analytics. On Start it
 * reads launch arguments such as user, game and channel ids, starts the analytics session and
 * resolves the GameManager. Pressing Escape pauses time, saves, and asks the SDK to exit. Lua
 * functions are registered into static delegates for login, pay, reissue, query and check results.
 * SDK callbacks split pipe-separated result strings and forward the outcomes to those delegates.
 * paying_flag lets only one UIPay, VariablePay or Pay request start until a callback branch clears
 * it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace SimpleFramework.Manager
{
    public class SDKManager : View
    {
        // 广告平台
        public const int UnityAds = 1;		// Unity广告平台
        public const int Admob = 2;		// 谷歌广告平台
        GameManager gameManager;

        private string m_szOrdID = string.Empty;		// 订单ID
        private string m_uuid = string.Empty;
        private string m_gameid = string.Empty;
        private string m_channelid = string.Empty;
        private string m_gameversion = string.Empty;
        private string m_channelname = string.Empty;
        private string m_os = string.Empty;
        private string m_tgaappid = string.Empty;

        public const string szCountry = "MY";
        public const string szChannel = "咪咕";
        public const string szCurrencyType = "MYR";
        public const string szPaymentType = "短信";

        // 回掉函数定义
        public delegate void SDKCallBack(string str);
        /// <summary>
        /// Used for pay and reissue results. The first argument is a status string ("success",
        /// "failed" or "false"). The second is an id taken from the SDK result, or "0" or empty
        /// when there is none.
        /// </summary>
        public delegate void SDKPayBack(string str1, string str2);

        // 回掉函数
        public static SDKCallBack EventLoginCallBack;
        /// <summary>
        /// These delegates are static, so a registration is shared by every SDKManager instance and
        /// stays until the matching Remove method nulls it. Registering again replaces the previous
        /// function.
        /// </summary>
        public static SDKPayBack EventPayCallBack;
        public static SDKPayBack EventReissueCallBack;
        public static SDKCallBack EventQueryCallBack;
        public static SDKCallBack EventCheckCallBack;

        /// <summary>
        /// Set when a pay request is sent. While it is set, further UIPay, VariablePay and Pay
        /// calls are dropped without telling Lua. Only some callback branches clear it; see
        /// UiPayCallback and PayCallback.
        /// </summary>
        bool  paying_flag = false;	// 正在充值标志  

        private static Dictionary<string,int> hz;	// 货币字典

        /// <summary>
        /// Reused for every ui_exchange analytics event. It is cleared before filling so that Add
        /// does not throw on keys left from the previous event.
        /// </summary>
        private Dictionary<string, string> tables = new Dictionary<string, string>();

        //构造
        public SDKManager()
        {

        }
        // Use this for initialization
        void Awake()
        {
            Debug.Log("SDKManager Awake");
            // Awake runs before Start, so SplashFinish is signalled before any launch arguments
            // are read.
            InitSDK();
        }

        public string Getuuid()
        {
            return m_uuid;
        }

        public string GetGameid()
        {
            return m_gameid;
        }

        public string GetGameversion()
        {
            return m_gameversion;
        }

        public string GetChannelid()
        {
            return m_channelid;
        }

        public string GetOs()
        {
            return m_os;
        }

        public string GetChanneName()
        {
            return m_channelname;
        }

        void Start()
        {
            // Launch arguments are fetched by key from CommonSDK. The getters above return empty
            // strings until Start has run.
            m_uuid = CommonSDK.Instance.GetAndroidArgs("userid");
            m_gameid = CommonSDK.Instance.GetAndroidArgs("gameid");
            m_gameversion = CommonSDK.Instance.GetAndroidArgs("gameversion");
            m_channelid = CommonSDK.Instance.GetAndroidArgs("channelid");
            m_channelname = CommonSDK.Instance.GetAndroidArgs("channelname");
            m_tgaappid = CommonSDK.Instance.GetAndroidArgs("tga_appid");
            m_os = "android";
            // Analytics starts with the tga_appid and channel id just read. The account is then
            // keyed by device id and tagged with the game version as its server.
            TalkingDataGA.OnStart(m_tgaappid, m_channelid);
            TDGAAccount talkingAccount = TDGAAccount.SetAccount(TalkingDataGA.GetDeviceId());
            talkingAccount.SetGameServer(m_gameversion);
            DataAnalyse.Instance.init();
            // gameManager is assigned only here, and both Update and ExitCallback call into it.
            gameManager = AppFacade.Instance.GetManager<GameManager>("GameManager");
        }

        void OnDestroy()
        {
            TalkingDataGA.OnEnd();
        }

        void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // Time is frozen and the game saved before the SDK is asked to confirm exit.
                // ExitCallback then either quits or restores timeScale.
                Time.timeScale = 0;
                gameManager.GameSave();
                CommonSDK.Instance.ExitGame(ExitCallback);
            }
        }
        #region SDK初始化

        void InitSDK()
        {
            CommonSDK.Instance.SplashFinish();
        }
        #endregion

        #region 任务通知
        //--------任务通知--------
		
		// 任务开始通知
		public void MissionBegin(string szMissionName)
		{
			
		}
		
		// 任务成功通知
		public void MissionCompleted(string szMissionName)
		{
			
		}
		
		// 任务失败通知
		public void MissionFailed(string szMissionName, string szReason)
		{
			
		}
        #endregion


        #region 事件记录
        public void AnalyseEvent(string szEventId, LuaInterface.LuaTable args)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            // Each Lua key and value goes through ToString. Two keys with the same string form
            // make Add throw.
            foreach (DictionaryEntry item in args)
            {
                dictionary.Add(item.Key.ToString(), item.Value.ToString());
            }
            DataAnalyse.Instance._event(szEventId, dictionary);
        }

        //--------自定义事件--------
        public void CustomEvent(string szEventID, object[] aEventKey, object[] aEventValue)
        {
        }

        public void CustomEvent(string szEventID)
        {
        }
        #endregion


            #region 登录 退出
            /// <summary>
            /// 更多游戏
            /// </summary>
        public void MoreGame()
        {
            CommonSDK.Instance.MoreGame();
        }
        /// <summary>
        /// 游戏暂停
        /// </summary>
        public void GamePause()
        {
            CommonSDK.Instance.GamePause();
        }
        /// <summary>
        /// 退出游戏
        /// </summary>
        public void ExitGame()
        {
        }

        public void RegisterLoginCallBack(LuaInterface.LuaFunction func)
        {
            EventLoginCallBack = (string name) =>
            {
                Debug.Log("SDKManager RegisterLoginCallBack name is " + name);
                func.Call(name);
            };
        }

        public void RemoveLoginCallBack()
        {
            EventLoginCallBack = null;
        }

        public void Login()
        {
            Debug.Log("SDKManager Login");
            // Login does not contact the SDK. It reports "success" straight away through
            // LoginCallback.
            LoginCallback("success");
        }

        public void LoginCallback(string result)
        {
            Debug.Log("SDKManager LoginCallback result is " + result);
            if (null != EventLoginCallBack)
            {
                EventLoginCallBack(result);
            }
        }
        #endregion

        #region 支付
        public void RegisterPayCallBack(LuaInterface.LuaFunction func)
        {
            Debug.Log("--------------------------------SDKManager RegisterPayCallBack--------------------------------- ");
            EventPayCallBack = (string res, string pointId) =>
            {
                func.Call( res,  pointId);
            };
        }

        public void RemovePayCallBack()
        {
            EventPayCallBack = null;
        }

        public void UIPay(object[] param)
        {
            if (param == null)
            {
                Debug.LogError("SDKManager UiPay param is null");
                return;
            }

            // param[0] is read before the flag check, so even a call that is then dropped needs a
            // non-empty array.
            string req = param[0].ToString();
            if (!paying_flag)
            {
                paying_flag = true;
                // The layout is req, price, product name, coin count. Index 3 must parse as int or
                // int.Parse throws after the flag is already set.
                string price = param[1].ToString();
                string productName = param[2].ToString();
                int coins = int.Parse(param[3].ToString());
                Debug.LogError("SDKManager UiPay" + req + "," + price + "," + productName + coins);
                CommonSDK.Instance.uiPay(req, price, productName, coins, UiPayCallback);
            }
        }

        public void VariablePay(object[] param)
	    {
            if (param == null)
            {
                Debug.LogError("SDKManager VariablePay param is null");
                return;
            }
            if (!paying_flag)
            {
                paying_flag = true;
                // The field order here is pointId, product name, price, which differs from UIPay.
                // Results go through the same UiPayCallback.
                string pointId = param[0].ToString();
                string productName = param[1].ToString();
                string price = param[2].ToString();
                Debug.LogError("SDKManager VariablePay = "+ pointId + ","+ productName + ";" + price);
                CommonSDK.Instance.variablePay(pointId, productName, price, UiPayCallback);
            }
	    }

        public void UiPayCallback(string result)
        {
            Debug.LogError("SDKManager UiPay result =" + result);
            // Fields are split on '|'. The first must be "someui" and the second picks the action.
            // Example: "someui|close|a|b|c" logs ui_exchange with data1 "a", the cancel label as
            // data2 and "b_c" as data3. It then reports failure to Lua and clears paying_flag.
            string[] arrayStr = result.Split('|');
            if (arrayStr[0] == "someui")
            {
                switch (arrayStr[1])
	            {
		            case "close":
                        tables.Clear();
                        tables.Add("data1", arrayStr[2]);
                        tables.Add("data2", "取消");
                        tables.Add("data3", arrayStr[3]+"_"+arrayStr[4]);
                        DataAnalyse.Instance._event("ui_exchange", tables);
                        UiPayBack();
                        paying_flag = false;
                        break;
                    case "over":
                        UiPayBack();
                        paying_flag = false;
                        break;
                    case "topay":
                        // Starts the actual SDK payment with fields 2 to 5, parsing field 5 as
                        // int. paying_flag stays set until PayCallback clears it.
                        CommonSDK.Instance.pay(arrayStr[2], arrayStr[3], arrayStr[4], int.Parse(arrayStr[5]), PayCallback);
                        break;
                    case "confirm":
                        tables.Clear();
                        tables.Add("data1", arrayStr[2]);
                        tables.Add("data2", "确认");
                        tables.Add("data3", arrayStr[3]+"_"+arrayStr[4]);
                        DataAnalyse.Instance._event("ui_exchange", tables);
                        UiPayBack();
                        paying_flag = false;
                        break;
                    default:
                        // Unknown actions report failure but leave paying_flag set, and so does a
                        // first field other than "someui".
                        UiPayBack();
                        break;
                }
            }
            else
            {
                UiPayBack();
            }
        }

        /// <summary>
        /// Always reports "failed" with id "0". Since close, over and confirm all end here, Lua
        /// hears success only through PayCallback.
        /// </summary>
        public void UiPayBack()
        {
            if(null != EventPayCallBack)
            {
                EventPayCallBack("failed","0");
            }
        }

        public void Pay(object[] param)	
        {
            Debug.Log("SDKManager Pay");
            if (param == null)
            {
                Debug.Log("SDKManager Pay param is null");
                return;
            }
            // The param layout is req, userid, actorid, areaid, price, product name, coins. Only
            // req, price, product name and coins reach CommonSDK.pay.
            string req = param[0].ToString();
	        if (!paying_flag)
	        {
		        paying_flag = true;
		        string userid      = param[1].ToString();
                string actorid     = param[2].ToString();
                string areaid      = param[3].ToString();
		        string price       = param[4].ToString();
		        string productName = param[5].ToString();
		        int    coins       = int.Parse(param[6].ToString());
                Debug.LogError("pay " + req + "," + price + "," + productName + "," + coins);
                CommonSDK.Instance.pay(req, price, productName, coins, PayCallback);
	        }
        }

        public void PayCallback(string szResult)
        {
            Debug.LogError("xxxx PayCallback");
            if(null != EventPayCallBack)
            {
                Debug.LogError("PayCallback" + szResult);
                // Expects at least six '|' fields. Fields 1 to 5 go to analytics, field 1 is the
                // id handed to Lua, and field 3 equal to "1" marks success. Example:
                // "pay|p01|x|1|y|z" reports ("success", "p01"). With no Lua callback registered
                // nothing is parsed or recorded, yet paying_flag is still cleared below.
                string[] result = szResult.Split('|');
                DataAnalyse.Instance.pay(result[1], result[2], result[3], result[4], result[5]);
                // A first field other than "pay" sends nothing to Lua, although analytics has
                // already been recorded.
                if (result[0] == "pay")
                {
                    if (result[3] == "1")
                    {
                        Debug.LogError("PayCallback success " + result[1]);   // 成功
                        EventPayCallBack("success", result[1]);
                    }
                    else
                    {
                        Debug.LogError("PayCallback failed " + result[1]);    // 失败了
                        EventPayCallBack("failed", result[1]);
                    }
                }
            }
            paying_flag = false;
        }
        #endregion

        #region 重试订单支付
        public void RegisterReissueCallBack(LuaInterface.LuaFunction func)
        {
            Debug.Log("--------------------------------SDKManager RegisterReissueCallBack--------------------------------- ");
            EventReissueCallBack = (string res, string pointId) =>
            {
                func.Call(res, pointId);
            };
        }

        public void RemoveReissueCallBack()
        {
            EventReissueCallBack = null;
        }
        public void Reissue()
        {
            Debug.Log("SDKManager Reissue");
            CommonSDK.Instance.ReissueOrder(ReissueCallBack);
        }

        public void ReissueCallBack(string result)
        {
            Debug.LogError("ReissueCallBack:->" + result);
            // A first field of "reissueorder" reports success with field 1 as the id. Any other
            // result reports "false" with an empty id.
            string[] arrayStr = result.Split('|');
            if (arrayStr[0] == "reissueorder")
            {
                if (null != EventReissueCallBack)
                {
                    EventReissueCallBack("success", arrayStr[1]);                   
                }
            }
            else
            {
                if (null != EventReissueCallBack)
                {
                    EventReissueCallBack("false", string.Empty);
                }
            }
        }
        #endregion

        public void ExitCallback(string szResult)
        {
            // Only "exitgame|true" quits. "exitgame" with any other second field resumes time, and
            // any other prefix leaves timeScale at 0.
            string[] arrayStr = szResult.Split('|');
            if (arrayStr[0] == "exitgame")
            {
                if (arrayStr[1] == "true")
                {
                    gameManager.GameQuit();
                }
                else
                {
                    Time.timeScale = 1;
                }
            }
        }


        #region 查询/游戏内商品信息/合作方角色id/合作方角色名称/合作方道具信息
        public void RegisterQueryCallBack(LuaInterface.LuaFunction func)
        {
            EventQueryCallBack = (string name) =>
            {
                func.Call(name);
            };
        }

        public void RemoveQueryCallBack()
        {
            EventQueryCallBack = null;
        }

        /**
         *  查询商品信息
         */
        public void QueryProduct()
        {

        }

        public void QueryCallback(string szResult)
        {
            // Passes the raw SDK string to Lua without parsing it, and the result is dropped when
            // nothing is registered. CheckCallback below works the same way.
            if (null != EventQueryCallBack)
            {
                EventQueryCallBack(szResult);
            }
        }
        #endregion


        #region 检查补单信息/游戏内商品信息/合作方角色id/合作方角色名称/合作方道具信息
        public void RegisterCheckCallBack(LuaInterface.LuaFunction func)
        {
            EventCheckCallBack = (string name) =>
            {
                func.Call(name);
            };
        }

        public void RemoveCheckCallBack()
        {
            EventCheckCallBack = null;
        }

        /**
         *  检查补单信息
         */
        public void CheckPayments()
        {
        }

        public void CheckCallback(string szResult)
        {
            if (null != EventCheckCallBack)
            {
                EventCheckCallBack(szResult);
            }
        }
        #endregion
    }
}
