/*
 * Holds shared lookup values and the event plumbing that uses them. Groups of static fields give
 * layer numbers, animation state names, effect and render-level codes, scene names and object-type
 * codes. EventDispatcher keeps a list of SandyEvent entries for each event name. Each entry holds
 * a delegate or an integer Lua proxy id, a sign and a registration time. Adding an entry reuses a
 * matching one, every removal path releases proxy ids through SandyCallLuaTool, and dispatch skips
 * entries stamped after it began. EventManager records the app events each scene registered, and
 * RequestMessage hands a requester and its data to a RequestMessageQueue.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;


#region enum
/// <summary>
/// 层级
/// </summary>
public class LayerEnum
{
    /// <summary>
    /// These are plain static fields, not constants, so any code can reassign them and every reader
    /// sees the change. model2 (19) and model3 (20) sit numerically above model (15).
    /// </summary>
    public static int ui = 5;
    public static int middle = 9;			//角色血条中间层
    public static int back = 10;			//背景
    public static int ground = 11;			//地面
    public static int role = 12;			//角色中间层
    public static int swf = 14;				//角色战斗中特效层
    public static int model = 15;			//角色层
    public static int guide = 16;			//引导层
    public static int particle = 18;		//粒子特效层
    public static int model2 = 19;			//角色层2，比model高，为策划特殊需求定制
    public static int model3 = 20;			//角色层3，比model2高，为策划特殊需求定制
}

/// <summary>
/// 模型动作
/// </summary>
public class SandyRoleAnimEnum
{
	/// <summary>
	/// Each field holds an animation state name string. stand and idle share the value "idle", and
	/// hurt holds "hurt1", so compare by value, not by field name.
	/// </summary>
	public static string idle = "idle";
	public static string show = "show";
	public static string attack1 = "attack1";
	public static string attack2 = "attack2";
	public static string attack3 = "attack3";
	public static string hurt = "hurt1";
	public static string hurt2 = "hurt2";
	public static string dead = "die";
	public static string jump = "jump";
	public static string tele = "teleport"; 
	public static string aera = "aeration";
	public static string run = "run";
	public static string stand= "idle";
	public static string bianshen= "bianshen";
	public static string idleToshow= "idle-show";
	public static string sleep = "sleep";
	public static string walk = "walk";
}

/// <summary>
/// 模型特效
/// </summary>
public class SandyRoleEffectEnum
{
    /// <summary>
    /// Effect kinds and render levels are separate code sets that overlap numerically:
    /// Effect_BlinnPhong and RenderLevel_L both equal 1.
    /// </summary>
    public static int Effect_Default = 0;//（_Blur _PowerGold 外发光）
    public static int Effect_BlinnPhong = 1;//BlinnPhong(角色高光、Blur、_PowerGold 外发光特效)
    public static int Effect_Dissolved = 2;//Dissolved （理解遮罩+循环流动材质，融化消失(可自定义颜色)）

	/**等级L*/
	public static int RenderLevel_L = 1;
	/**等级M*/
	public static int RenderLevel_M = 2;
	/**等级H*/
	public static int RenderLevel_H = 3;
	
	/**等级D 特殊高*/
	public static int RenderLevel_D = 0;
}

/// <summary>
/// 场景配置
/// </summary>
public class SandySceneEnum
{
	/// <summary>
	/// Each field is a string key for a resource scene group. init below refers to scene90 by
	/// field, so changing its value changes which group gets the load mode.
	/// </summary>
	public static string scene50 = "ui";			//Scene50_ui资源层

	public static string scene60 = "modelShow";		//Scene60_model展示层

	public static string scene70 = "deleteRes";		//Scene70_删除资源层

	public static string scene80 = "sound";			//Scene80_背景音乐

	public static string scene90 = "xml";			//Scene90_xml

	public static string scene100 = "popScene";		//Scene100_popScene

	public static string scene1 = "cache";			//Scene1_cache(战斗中才用到，战后删除)

    /// <summary>
    /// Keeps init idempotent: the load mode is set once, however many times init is called.
    /// </summary>
    private static bool inited = false;

	public static void init()
	{
		if(inited) return;
		inited = true;
		ResLoadQueue.setLoadMode(SandySceneEnum.scene90,2);
	}
	
}

/// <summary>
/// 场景配置
/// </summary>
public class SceneEnum
{
	/// <summary>
	/// These are scene name strings, separate from SandySceneEnum's keys even though both classes
	/// have scene1 and scene70 fields.
	/// </summary>
	public static string scene0 = "LoadingScene";//加载场景
	public static string scene1 = "CreateRoleScene";//创建角色
	public static string scene2 = "MainCityScene";//主城
	public static string scene3 = "BattleScene";//战斗场景
	public static string scene5 = "SelectServerScene";//选择服务器

	public static string scene7 = "PlotScene";//开头cg

	public static string scene70 = "deleteRes";//释放内存
	public static string scene72 = "deleteRes2";//释放内存

    public static void init()
    {

    }
	
}

/// <summary>
/// Object的类型
/// </summary>
public class U3dObjectEnum
{
		/// <summary>
		/// Codes 1 to 6 follow the field order, but read the flag fields by value: flag_72 holds 80
		/// and flag_77 holds 81.
		/// </summary>
		public static int Gameobject_t = 1;
		public static int Texture2D_t = 2;
		public static int Material_t = 3;
		public static int AudioClip_t = 4;
		public static int TextAsset_t = 5;
		public static int Object_t = 6;
		public static int flag_66 = 66;
		public static int flag_67 = 67;
		public static int flag_68 = 68;
		public static int flag_70 = 70;
		public static int flag_71 = 71;
		public static int flag_72 = 80;
		public static int flag_73 = 73;
		public static int flag_74 = 74;
		public static int flag_75 = 75;
		public static int flag_76 = 76;
		public static int flag_77 = 81;
		public static int flag_82 = 82;
		public static int flag_83 = 83;
		public static int flag_84 = 84;
}
#endregion

#region event
/// <summary>
/// 事件派发器
/// </summary>
public class EventDispatcher
{
    public SandyMonoBehaviour comp;
    /// <summary>
    /// Maps an event name to its entries. A key can remain with an empty list after removals, and
    /// haveEventListener then still returns true until clearNoUseEvent drops empty keys.
    /// </summary>
    private Dictionary<string, List<SandyEvent>> registedCallbacksPending = new Dictionary<string, List<SandyEvent>>();

    /// <summary>
    /// 事件派发器检查
    /// </summary>
    /// <param name="evtName">检查事件名</param>
    /// <returns>true 已检查 false 未检查</returns>
    public bool haveEventListener(string evtName)
    {
        return registedCallbacksPending.ContainsKey(evtName);
    }

    /// <summary>
    /// 事件派发器统计
    /// </summary>
    /// <param name="evtName">统计事件名</param>
    /// <returns>事件派发器统计长度数</returns>
    public int getEventListenerTotal(string evtName)
    {
        if (haveEventListener(evtName))
        {
            return registedCallbacksPending[evtName].Count();
        }
        return 0;
    }

    /// <summary>
    /// 清除事件派发器
    /// </summary>
    /// <param name="evt">清除事件名</param>
    public void removeAllEventListener(string evt = "")
    {
        // A null or empty name clears every event, releasing each entry's proxy id before the
        // dictionary is emptied. A given name keeps its key with an empty list.
        if (string.IsNullOrEmpty(evt))
        {
            using (var iter = registedCallbacksPending.GetEnumerator())
            {
                while (iter.MoveNext())
                {
                    KeyValuePair<string, List<SandyEvent>> kv = iter.Current;


                    for (int i = 0; i < kv.Value.Count; i++)
                    {
                        SandyCallLuaTool.removeByIdFromCS(kv.Value[i].mCachedCallbackProxyId);
                    }
                }
            }

            registedCallbacksPending.Clear();
        }
        else
        {
            if (registedCallbacksPending.ContainsKey(evt))
            {
                List<SandyEvent> ls = registedCallbacksPending[evt];
                for (int i = 0; i < ls.Count; i++)
                {
                    SandyCallLuaTool.removeByIdFromCS(ls[i].mCachedCallbackProxyId);
                }
                registedCallbacksPending[evt].Clear();
            }
        }
    }

    /// <summary>
    /// 添加事件侦听
    /// </summary>
    /// <param name="SandyEvent">事件名</param>
    /// <param name="TEventCallback">调用委托</param>
    /// <param name="sign">添加事件签名</param>
    /// <returns>返回添加事件名 </returns>
    public SandyEvent addEventListener(string sEventName, SandyEvent.EventCallback eventCallback, string sign = "")
    {
        // The list for a new name is created on first use. A non-empty sign equal to an entry's
        // sign returns that entry even if its callback differs; otherwise an equal delegate
        // returns it. Either way the entry's time is refreshed and no duplicate is added.
        if (!registedCallbacksPending.ContainsKey(sEventName))
        {
            registedCallbacksPending.Add(sEventName, new List<SandyEvent>());
        }
        List<SandyEvent> ls = registedCallbacksPending[sEventName];
        for (int i = 0; i < ls.Count; i++)
        {
            if (!string.IsNullOrEmpty(sign) && ls[i].sign == sign)
            {
                ls[i].time = SandyTimeUtils.getNowMillisecond2();
                return ls[i];
            }
            else if (ls[i].mCachedCallback != null && ls[i].mCachedCallback.Equals(eventCallback))
            {
                ls[i].time = SandyTimeUtils.getNowMillisecond2();
                return ls[i];
            }
        }
        // With no match, a new entry is appended, so dispatch calls listeners in registration
        // order.
        SandyEvent evt = new SandyEvent(sEventName, null, null);
        evt.mCachedCallback = eventCallback;
        evt.sign = sign;
        evt.time = SandyTimeUtils.getNowMillisecond2();
        ls.Add(evt);
        return evt;
    }

    /// <summary>
    /// Uses the same reuse rules, but matches on proxy id, and only positive ids count. With id 0
    /// or below and no sign match, each call appends a new entry.
    /// </summary>
    public SandyEvent addEventListener(string sEventName, int eventCallback, string sign = "")
    {
        if (!registedCallbacksPending.ContainsKey(sEventName))
        {
            registedCallbacksPending.Add(sEventName, new List<SandyEvent>());
        }
        List<SandyEvent> ls = registedCallbacksPending[sEventName];
        for (int i = 0; i < ls.Count; i++)
        {
            if (!string.IsNullOrEmpty(sign) && ls[i].sign == sign)
            {
                ls[i].time = SandyTimeUtils.getNowMillisecond2();
                return ls[i];
            }
            else if (ls[i].mCachedCallbackProxyId.Equals(eventCallback) && eventCallback > 0)
            {
                ls[i].time = SandyTimeUtils.getNowMillisecond2();
                return ls[i];
            }
        }
        SandyEvent evt = new SandyEvent(sEventName, null, null);
        evt.mCachedCallbackProxyId = eventCallback;
        evt.sign = sign;
        evt.time = SandyTimeUtils.getNowMillisecond2();
        ls.Add(evt);
        return evt;
    }
    /// <summary>
    /// 移除事件侦听
    /// </summary>
    /// <param name="SandyEvent">移除事件名</param>
    /// <param name="SandyEvent.EventCallback">调用委托</param>
    /// <param name="sign">添加事件签名</param>
    public void removeEventListener(string sEventName, SandyEvent.EventCallback eventCallback, string sign = "")
    {
        // Matches are collected first and removed afterwards, so removal does not shift the
        // indices the scan uses. An entry matches by non-empty sign or by equal delegate, and rs
        // holds it once even when both match.
        if (!registedCallbacksPending.ContainsKey(sEventName)) return;
        List<SandyEvent> ls = registedCallbacksPending[sEventName];
        List<SandyEvent> rs = new List<SandyEvent>();
        for (int i = 0; i < ls.Count; i++)
        {
            if (!string.IsNullOrEmpty(sign) && ls[i].sign == sign)
            {
                SandyDebug.Log("removeEventListener,", sEventName, sign);
                if (rs.IndexOf(ls[i]) == -1)
                {
                    rs.Add(ls[i]);
                }
            }
            if (ls[i].mCachedCallback != null && ls[i].mCachedCallback.Equals(eventCallback))
            {
                if (rs.IndexOf(ls[i]) == -1)
                {
                    rs.Add(ls[i]);
                }
            }
        }

        for (int i = 0; i < rs.Count; i++)
        {
            SandyCallLuaTool.removeByIdFromCS(rs[i].mCachedCallbackProxyId);
            ls.Remove(rs[i]);
        }
    }
    /// <summary>
    /// 移除事件侦听
    /// </summary>
    /// <param name="SandyEvent">移除事件名</param>
    /// <param name="SandyEvent.EventCallback">调用ID</param>
    /// <param name="sign">添加事件签名</param>
    public void removeEventListener(string sEventName, int eventCallback, string sign = "")
    {
        // Matches by sign or by proxy id, and the id only counts when it is positive, so an empty
        // sign with id 0 removes nothing.
        if (!registedCallbacksPending.ContainsKey(sEventName)) return;
        List<SandyEvent> ls = registedCallbacksPending[sEventName];
        List<SandyEvent> rs = new List<SandyEvent>();
        for (int i = 0; i < ls.Count; i++)
        {
            if (!string.IsNullOrEmpty(sign) && ls[i].sign == sign)
            {
                if (rs.IndexOf(ls[i]) == -1)
                {
                    rs.Add(ls[i]);
                }
            }
            if (ls[i].mCachedCallbackProxyId.Equals(eventCallback) && eventCallback > 0)
            {
                if (rs.IndexOf(ls[i]) == -1)
                {
                    rs.Add(ls[i]);
                }
            }
        }

        for (int i = 0; i < rs.Count; i++)
        {
            SandyCallLuaTool.removeByIdFromCS(rs[i].mCachedCallbackProxyId);
            ls.Remove(rs[i]);
        }
    }
    /// <summary>
    /// 移除事件侦听
    /// </summary>
    /// <param name="sign">移除事件签名</param>
    public void removeAllAppEventByDomain(string sign)
    {
        // An empty domain returns at once. A sign matches when it equals the domain or when its
        // second underscore-separated segment does: for domain "bag", "bag" and "ui_bag_1" match
        // but "bag_ui" does not. Only list contents change during the dictionary enumeration,
        // never keys, so the enumerator stays valid.
        if (string.IsNullOrEmpty(sign)) return;
        List<SandyEvent> rs = new List<SandyEvent>();

        using (var iter = registedCallbacksPending.GetEnumerator())
        {
            while (iter.MoveNext())
            {
                KeyValuePair<string, List<SandyEvent>> kv = iter.Current;
                List<SandyEvent> ls = kv.Value;
                rs.Clear();
                for (int i = 0; i < ls.Count; i++)
                {
                    if (!string.IsNullOrEmpty(ls[i].sign))
                    {
                        string signs = ls[i].sign;
                        if (signs.IndexOf("_") != -1)
                        {
                            string[] sign1 = signs.Split('_');
                            // Once an underscore is present, Split yields at least two parts, so
                            // index 1 exists.
                            if (sign1[1] == sign)
                            {
                                rs.Add(ls[i]);
                            }
                        }

                        if (ls[i].sign == sign)
                        {
                            rs.Add(ls[i]);
                        }
                    }
                }
                if (rs.Count > 0)
                {
                    for (int i = 0; i < rs.Count; i++)
                    {
                        SandyCallLuaTool.removeByIdFromCS(rs[i].mCachedCallbackProxyId);
                        ls.Remove(rs[i]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Removes, across all events, entries whose last underscore segment is "lua", such as
    /// "bag_lua" or "a_b_lua". A bare "lua" or "lua_bag" does not match.
    /// </summary>
    public void removeAllLua()
    {
        using (var iter = registedCallbacksPending.GetEnumerator())
        {
            while (iter.MoveNext())
            {
                KeyValuePair<string, List<SandyEvent>> kv = iter.Current;

                List<SandyEvent> ls = kv.Value;
                List<SandyEvent> rs = new List<SandyEvent>();
                for (int i = 0; i < ls.Count; i++)
                {
                    if (!string.IsNullOrEmpty(ls[i].sign))
                    {
                        string signs = ls[i].sign;
                        if (signs.IndexOf("_") != -1)
                        {
                            string[] sign1 = signs.Split('_');
                            if (sign1[sign1.Length - 1] == "lua")
                            {
                                rs.Add(ls[i]);
                            }
                        }
                    }
                }
                if (rs.Count > 0)
                {
                    for (int i = 0; i < rs.Count; i++)
                    {
                        SandyCallLuaTool.removeByIdFromCS(rs[i].mCachedCallbackProxyId);
                        ls.Remove(rs[i]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 移除事件侦听
    /// </summary>
    /// <param name="SandyEvent">移除事件名</param>
    public void removeEventListener(string sEventName)
    {
        // Unlike removeAllEventListener with a name, this removes the key itself after releasing
        // each entry's proxy id.
        if (!registedCallbacksPending.ContainsKey(sEventName)) return;
        List<SandyEvent> ls = registedCallbacksPending[sEventName];

        for (int i = 0; i < ls.Count; i++)
        {
            SandyCallLuaTool.removeByIdFromCS(ls[i].mCachedCallbackProxyId);
        }

        registedCallbacksPending.Remove(sEventName);
    }

	/// <summary>
	/// 事件派发
	/// </summary>
	/// <param name="SandyEvent">派发事件</param>
	/// <returns>
	/// 事件派发返回值
	/// true 派发成功(有收到事件)
	/// false 派发失败
	/// </returns>
	
	private static List<SandyEvent> dispatchEvent_cache_ls = new List<SandyEvent>();

	/// <summary>
	/// This interval handle is shared by all dispatchers, and 0 means none is scheduled. Only the
	/// first startTimer call across instances creates a timer, and that timer is bound to that
	/// instance's clearNoUseEvent.
	/// </summary>
	private static int time_n = 0;

    public bool dispatchEvent(SandyEvent evt)
    {
        // Returns true only if at least one entry ran. It returns false for an unknown name, an
        // empty list, or when every entry's time is later than nowTime; those late entries are
        // skipped with a warning.
        if (!registedCallbacksPending.ContainsKey(evt.name)) return false;
        List<SandyEvent> ls = registedCallbacksPending[evt.name];
        long nowTime = SandyTimeUtils.getNowMillisecond2();
        bool b = false;

		// Both branches copy the eligible entries before calling any of them, so listeners a
		// callback adds or removes do not change this dispatch.
		if(SandyCore.eventDispatcher_float){

			List<SandyEvent> ssList = new List<SandyEvent>();
	        for (int i = 0; i < ls.Count; i++)
	        {
	            if (ls[i].time <= nowTime){
					ssList.Add(ls[i]);
				}else{
					SandyDebug.LogWarning("event pass time",ls[i].time,nowTime,evt.name);
				}
	        }
        
	        for (int i = 0; i < ssList.Count; i++)
	        {
			    ssList[i].Execute(evt);
	            b = true;
	        }
			ssList.Clear();

		}else{

			// The static list works as a stack. This call appends its j entries after the startLen
			// already there and removes exactly that range at the end. For example, an outer call
			// fills slots 0 to 2; a nested call from Execute then uses slots 3 to 4 and removes
			// them, leaving the outer slice intact.
			int j=0;
			int startLen = dispatchEvent_cache_ls.Count;
			for(int i = 0; i < ls.Count; i++)
			{
				if(ls[i].time <= nowTime)
				{
					dispatchEvent_cache_ls.Add(ls[i]);
					j ++;
				}else{
					SandyDebug.LogWarning("event pass time",ls[i].time,nowTime,evt.name);
				}
			}
			
			for(int i = startLen; i < startLen+j; i++)
			{
				dispatchEvent_cache_ls[i].Execute(evt);
				b = true;
			}
			dispatchEvent_cache_ls.RemoveRange(startLen,j);
		}
		return b;
    }

	/// <summary>
	/// Schedules clearNoUseEvent through TimeManager with interval 60 and passes the handle to
	/// skipPause with true. Later calls do nothing while time_n is non-zero.
	/// </summary>
	public void startTimer()
	{
		if(time_n==0){
			time_n = TimeManager.Instance().setInterval(clearNoUseEvent,60,"EventDispatcher");
			TimeManager.Instance().skipPause(time_n,true);
		}
	}

	private void clearNoUseEvent(params object[] args)
	{
		// Keys are gathered first and removed after the enumeration ends, because removing keys
		// while enumerating a Dictionary invalidates the enumerator.
		ArrayList del_ls = new ArrayList();

		using (var iter = registedCallbacksPending.GetEnumerator())
		{
			while (iter.MoveNext())
			{
				KeyValuePair<string, List<SandyEvent>> kv = iter.Current;
				if(kv.Value.Count==0){
					del_ls.Add(kv.Key);
				}
			}
		}

		for (int i = 0; i < del_ls.Count; i++)
		{
			registedCallbacksPending.Remove((string)del_ls[i]);
		}
	}

    public List<string> logs()
    {
        // Empty keys are dropped first, so only events with at least one entry get a header line,
        // followed by one line per entry's sign.
        clearNoUseEvent();
        List<string> ls = new List<string>();
        using (var iter = registedCallbacksPending.GetEnumerator())
        {
            while (iter.MoveNext())
            {
                KeyValuePair<string, List<SandyEvent>> kv = iter.Current;

                ls.Add("++++++" + kv.Key + "+++ ui "+" have +++");

                for (int i = 0; i < kv.Value.Count; i++)
                {
                    ls.Add(kv.Value[i].sign);
                }
            }
        }
        return ls;
    }
    
}

/// <summary>
/// 事件管理器
/// </summary>
public class EventManager
{
    /// <summary>
    /// Static map from scene name to the distinct app event names recorded for it, shared by every
    /// caller.
    /// </summary>
    private static Dictionary<string, ArrayList> dict = new Dictionary<string, ArrayList>();

    public EventManager()
    {

    }
    
    public static void addSceneEvent(string scene, string evt)
    {
        ArrayList ls = new ArrayList();
        if (!dict.ContainsKey(scene))
        {
            ls = new ArrayList();
            dict.Add(scene, ls);
        }
        else
        {
            ls = dict[scene];
        }
        // A name is stored once per scene, however often it is added.
        if (ls.IndexOf(evt) == -1)
        {
            ls.Add(evt);
        }
    }

    public static void removeAllEvent(string scene)
    {
        // Each recorded name goes to removeAppEvent. The scene's list stays in the map, so a later
        // call repeats the same names.
        if (dict.ContainsKey(scene))
        {
            ArrayList ls = dict[scene];
            for (int i = 0; i < ls.Count; i++)
            {
                SandyCore.game.removeAppEvent((string)ls[i]);
            }
        }
    }

}
#endregion

#region requestMessage
/// <summary>
/// 请求信息
/// </summary>
public class RequestMessage
{
    /// <summary>
    /// // 请求者
    /// </summary>
    public IRequestMessage target;

    /// <summary>
    /// 请求传参
    /// </summary>
    public object data;

    public RequestMessage(IRequestMessage d, object obj)
    {
        target = d;
        data = obj;
    }

    public RequestMessage() { }

    /// <summary>
    /// 请求执行
    /// </summary>
    /// <param name="d">执行请求队列函数</param>
    public void Execute(RequestMessageQueue d)
    {
        // The stored requester and data go to the queue unchanged. After the parameterless
        // constructor both are null unless set.
        d.queueFun(target, data);
    }
}
#endregion
