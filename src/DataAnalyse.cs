/*
 * Forwards analytics events and payment records to a Java EventData object through a lazily
 * created singleton; the Java object is created once, when the class is first used.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class DataAnalyse
{
    private static DataAnalyse _instance;

    private DataAnalyse() { 
    
    }

    private static String JAVA_CLASS_ANDROID = "com.mitato.sdk.dataAnalyse.EventData";

    private static AndroidJavaObject androidObj = new AndroidJavaObject(JAVA_CLASS_ANDROID);

    /// <summary>
    /// Created on first access, without locking.
    /// </summary>
    public static DataAnalyse Instance {
        get{
            if (_instance == null) {
                _instance = new DataAnalyse();
            }
            return _instance;
        }   
    }

    public void init() { 
        
    }

    public void _event(string eventId, Dictionary<string, string> dictionary) {
        // A null event id sends nothing, while a null dictionary is passed on as a null map.
        if (eventId == null) {
            return;
        }
        AndroidJavaObject map = this.dicToMap(dictionary);

        androidObj.Call("event", eventId, map);
    }

    public void pay(String pointid, String price, String result, String returnCode, String payMethod) {
        androidObj.Call("pay", pointid, price, result, returnCode, payMethod);
    }

    private AndroidJavaObject dicToMap(Dictionary<string, string> dictionary)
    {
        if (dictionary == null)
        {
            return null;
        }
        AndroidJavaObject map=new AndroidJavaObject("java.util.HashMap");
        foreach(KeyValuePair<string,string> kv in dictionary)
        {
            // Each entry is copied into a Java HashMap; the previous value that put returns is
            // discarded.
            map.Call<string>("put",kv.Key,kv.Value);
        }

        return map;
    }
    

}
