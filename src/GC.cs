/*
 * Runs memory cleanup in three tiers: Lua garbage collection, unloading unused Unity assets, and
 * System.GC.Collect. Each startCheck call advances three counters whose thresholds are 9, 18 and
 * 23 times SandyEngConfig.targetFrameRate, and it counts down any full run deferred through
 * runNow. runNow cleans at once and zeroes all three counters, which pushes back every periodic
 * tier.
 */
using UnityEngine;
using System;
using LuaInterface;
    
public class GC
{
    public static bool gc_enabled = true;
    /// <summary>
    /// Calls left before a deferred full run; a negative value means none is pending.
    /// </summary>
    static int update_n = -1;
    static int update_n2 = -1;
    static int check_n;
    static int check_n2;
    static int check_n3;
    public static int luagc_total;
    static int del = -1000;


    /// <summary>
    /// lua_Gc skips the periodic Lua GC while SandyCamera.checkCamEnabled() is true, lua_Gc2 holds
    /// asset unloads until a frame with zero delta, and lua_Gc3 turns the periodic Lua GC off.
    /// </summary>
    public static bool lua_Gc = true;
    public static bool lua_Gc2 = true;
    public static bool lua_Gc3 = true;

    /// <summary>
    /// n = 0 runs all three tiers, n = 1 only unloads assets, and any other n defers a full run:
    /// runNow(5) makes the fifth following startCheck call run runNow(0), while a negative n never
    /// counts down.
    /// </summary>
    public static void runNow(int n = 0)
    {
        if (n == 0)
        {
            WatchFun.start();
            LuaScriptMgr.Instance.LuaGC();
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
            WatchFun.stop("gc1");
            check_n = check_n2 = check_n3 = 0;
            luagc_total += 1;
        }
        else if (n == 1)
        {
            WatchFun.start();
            Resources.UnloadUnusedAssets();
            WatchFun.stop("gc2");
            check_n = check_n2 = check_n3 = 0;
            luagc_total += 1;
        }
        else
        {
            update_n = n;
        }
        SandyDebug.profileLog("------gc------", n);
    }

    public static void startCheck()
    {
        if (!gc_enabled) return;

        if (SandyGame.isPause)
            return;
        
        if (update_n >= 0)
        {
            update_n--;
            if (update_n == 0)
            {
                runNow(0);
                return;
            }
        }

        check_n++;
        // At 30 this needs more than 270 calls; check_n resets only when a LuaScriptMgr instance
        // exists, even if the GC itself was skipped.
        if (check_n > SandyEngConfig.targetFrameRate * 9)

        {
            if (LuaScriptMgr.Instance != null)
            {
                if (lua_Gc)
                {
                    if (!SandyCamera.checkCamEnabled() )
                    {                     
                        if (lua_Gc3 == true)
                        {
                            LuaScriptMgr.Instance.LuaGC();
                            SandyDebug.Log("gc startCheck");
                        }                  
                    }
                }
                else
                {
                    if (lua_Gc3 == true)
                    {
                        LuaScriptMgr.Instance.LuaGC();
                        SandyDebug.Log("gc startCheck");
                    }
                }
                check_n = 0;
            }
        }
        check_n2++;
        if (check_n2 > SandyEngConfig.targetFrameRate * 18)
        {            
            if (lua_Gc2)
            {
                del = SandyTimeUtils.getDeltaTimeFrame();
                // resGC(true) always returns true; with lua_Gc2 set, a nonzero delta leaves
                // check_n2 high, so the check repeats on each call until a zero-delta frame.
                if (del == 0 && resGC(true))
                    check_n2 = 0;
            }
            else
            {
                if (resGC(true))
                    check_n2 = 0;
            }
        }

        check_n3++;
        if (check_n3 > SandyEngConfig.targetFrameRate * 23)//23
        {
            System.GC.Collect();
            SandyDebug.Log("gc Collect");
            check_n3 = 0;
        }
        del = -1000;
    }

    public static void gc1()
    {
        LuaScriptMgr.Instance.LuaGC();
    }

    public static void gc2()
    {
        System.GC.Collect();
    }

    public static void gc3()
    {
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Forced: unloads unless the camera check is true, and returns true either way. Otherwise
    /// returns false while that check is true, and unloads on every third call where it is false,
    /// as update_n2 goes 0, 1, 2, 3 and back to -1.
    /// </summary>
    public static bool resGC(bool force = false)
    {
        if (force)
        {
            if (!SandyCamera.checkCamEnabled())
            {
                Resources.UnloadUnusedAssets();
                SandyDebug.Log("gc UnloadUnusedAssets");
            }
            return true;
        }
        else
        {
            if (!SandyCamera.checkCamEnabled())
            {
                if (update_n2 == -1) update_n2 = 0;
                if (update_n2 >= 0)
                {
                    update_n2++;
                    if (update_n2 >= 3)
                    {
                        update_n2 = -1;
                        Resources.UnloadUnusedAssets();
                        SandyDebug.Log("gc UnloadUnusedAssets");
                        luagc_total += 1;
                    }
                }
                return true;
            }
        }
        return false;
    }
}
