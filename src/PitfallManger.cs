/*
 * Creates trap objects under this object's children and switches them on from timed groups. Start
 * builds an id-to-object map and parses pitfallGroups into lists of id and time. A matching
 * BatchMessage makes RefreshPitfalls copy one group into pList and schedule AcitvePitfall.
 * AcitvePitfall activates every due trap and reschedules itself until the list is empty. The next
 * group then follows after groupInterval plus pirtfallTime.
 */
using UnityEngine;
using System.Collections.Generic;

//描述一组陷阱
public class PitfallManger : MonoBehaviour
{ 

	public float pirtfallTime = 3.5f;	
	public float groupInterval = 1.5f; //两组陷阱间隔时间
	public bool random = true ; //随机模式  不管进入的批次是否一样都是随机生成陷阱
	public bool  loop = true; //非随机模式有效   多组陷阱循环使用
	public GameObject preFabe;

	Dictionary<int, GameObject> dic = new Dictionary<int, GameObject>();// id 对应实际陷阱GameObject

	public string[] pitfallGroups;  //m描述  陷阱id和对应出现时间 


	Dictionary<int,List<PitfallItem> > groups = new Dictionary<int, List<PitfallItem> >();
	List< PitfallItem >pList = new List<PitfallItem> ();

	int groupCount=0; //当前陷阱组
	float startTime;




	public int batch;
	public int type ; //msg   //1 start 2 HIT 3 DIE  4:OnRest
	public bool reset; //重置陷阱

	public bool autoHide;//火焰陷阱自动隐藏

	static int lastBatch = 0; // 0 start 
	bool active;
	void Start()
	{

		InitPitfallObject ();
		InitPitfallGroup ();

	}


	//陷阱预制体实例化  可以给陷阱预制体添加碰撞
	void  InitPitfallObject()
	{
		if (preFabe == null)
			return;
		string str;
		int id;
		GameObject g = null;
		foreach (Transform child in transform) {


			g = GameObject.Instantiate (preFabe);
			g.transform.SetParent (child, false);

			str = child.gameObject.name;

			// A child named xianjin12 gives id 12; any other name makes int.Parse throw, and a
			// repeated id makes dic.Add throw.
			id = int.Parse( str.Replace("xianjin",string.Empty));
			g.name = id.ToString();

			dic.Add (id, g);


			//特效 自动暂停
			if (autoHide) {


				child.gameObject.AddComponent<VisibleTest>();

			}
		}
	}

	void InitPitfallGroup()
	{

		PitfallItem item;
		item = new PitfallItem ();
		// This local shadows the field, so numbering the groups here leaves the field at 0.
		int groupCount = 0;
		foreach (string eachGroup in pitfallGroups) {
			List<PitfallItem > tempGroup = new List<PitfallItem>();
			// Each group string is comma-separated id:time pairs, e.g. "3:0.5,7:1.2" gives trap 3
			// at 0.5 s and trap 7 at 1.2 s.
			string [] pitfallLists= eachGroup.Split(new char[1]{','});
			foreach (string each in pitfallLists)
            {

                string[] pitfall = each.Split(new char[1] { ':' });
                item.id = int.Parse(pitfall[0]);
                item.time = float.Parse(pitfall[1]);
                tempGroup.Add(item);
            }

            // AcitvePitfall schedules its next call from pList[0].time, so the order comes from
            // PitfallItem's own comparison.
            tempGroup.Sort ();

			groups.Add(groupCount++,tempGroup);
		}


	}


	//随机
	void RefreshPitfalls()
	{

		startTime = Time.time;

		// Random picks start once the index reaches groups.Count; loop wraps it only outside random
		// mode.
		if (random && groupCount >= groups.Count) {
			int r= Random.Range(0,groups.Count);
			pList.AddRange (groups[r]);

		} else if (groupCount < groups.Count) {
			pList.AddRange (groups[groupCount]);
			groupCount++;
			// With 3 groups this gives 0,1,2,0,...; without loop, or in random mode, the index stops
			// at 3.
			if(loop&&!random)groupCount%=groups.Count;//循环
		}
		if (pList.Count>0) {
			// Only the first entry's time is scheduled; AcitvePitfall checks the remaining entries
			// itself.
			Invoke("AcitvePitfall",pList[0].time);			
		}
	}

    /// <summary>  //测试用 场景中的脚本代替handler 处理消息
    /// 怪物被击杀是理陷阱   陷阱.ontrigger  to 陷阱manager  .hit
    /// </summary>
    /// <param name="m"></param>
    public void OnMessage(BatchMessage m)
    {

        //入场开战
        if (m.type == type && m.batch == batch )
        {
              active = true;
			RefreshPitfalls ();
			 

			// lastBatch is static, so a type 3 batch recorded by any manager changes the reset
			// check for every manager.
			if (m.type == 3&&m.batch >0) {
				lastBatch = m.batch;
			
			}


		}

        //OnRest  (左侧主角前进 右侧怪物被击杀)
		if (reset&& m.type == 4 && lastBatch<=batch && active) {
	
			// Reset applies only to managers already activated whose batch is not below the last
			// recorded type 3 batch.
			Pitfall[] pitfalls = GetComponentsInChildren<Pitfall> ();
			foreach (Pitfall each in pitfalls) {

				each.Clear();
			}
			groupCount = 0;
			pList.Clear ();
			// Cancelling the pending AcitvePitfall and RefreshPitfalls calls stops the old
			// schedule from firing into the restarted group.
			CancelInvoke ();
			RefreshPitfalls ();

		}
    }

	//激活陷阱
	void AcitvePitfall()
	{
		GameObject p = null;
		// With items at 1.0 and 2.5, the first call sees 1.0, activates the first trap and
		// reschedules 1.55 s later.
		float interval = Time.time - startTime;
        // Walking backwards keeps RemoveAt from shifting entries that have not been checked yet.
        for (int i = pList.Count - 1; i >= 0; i--)
        {
            PitfallItem pitfall = pList[i];
            if (interval >= pitfall.time)
            {
				//激活陷阱物体
                if (dic.TryGetValue(pitfall.id, out p))
                {
                    p.SetActive(true);
                }

				pList.RemoveAt(i);

            }
        }

		if (pList.Count <= 0)
			Invoke ("RefreshPitfalls", groupInterval + pirtfallTime);
		else {
			// The extra 0.05 s makes the next call arrive after the item's time, so its interval
			// >= time check passes.
			float t = pList[0].time-interval;
			Invoke("AcitvePitfall",t+0.05f);
		}
	}

}
