/*
 * Forwards every AnimEvents event to SandyCallLuaTool.callLua under the name
 * "SandyCStoLua.setAnimEvent". setAnimEvent finds the AnimEvents component on the child named
 * "cam" and points each of its listener slots at a private forwarder here. Each forwarder adds a
 * fixed action name and goes through callBindFun, which attaches the proxy id and scene stored by
 * the latest setAnimEvent call. setAnimClear detaches the forwarders again; AnimEvents skips null
 * slots, so events raised afterwards still pass its frame gate but are not forwarded.
 */
using UnityEngine;

public class AnimEventsCallback : MonoBehaviour
{
    /// <summary>
    /// Id and scene of the latest binding; every forwarded event carries them, and a later
    /// setAnimEvent call overwrites them for all events at once.
    /// </summary>
    private int proxyid;

    private string scene;

    /// <summary>
    /// Cached after the first lookup; it stays null until setAnimEvent runs, which is what
    /// setAnimClear checks.
    /// </summary>
    private AnimEvents evt;

    public void setAnimEvent(int proxy, string sc)
    {
        this.proxyid = proxy;
        this.scene = sc;
        // The lookup runs only once, and later calls reuse the cached component. Transform.Find
        // with a plain name searches direct children only, so a missing "cam" child, or one
        // without AnimEvents, makes this method throw before any slot is bound.
        if (this.evt == null)
        {
            this.evt = base.transform.Find("cam").GetComponent<AnimEvents>();
        }
        // Plain assignment replaces whatever listener each slot held, so only the most recent
        // AnimEventsCallback to call this receives a given AnimEvents' events.
        this.evt.playModelAnimFun = new AnimEvents.EventCallback(this.playModelAnim);
        this.evt.skill0endFun = new AnimEvents.EventCallback(this.skill0end);
        this.evt.skill1endFun = new AnimEvents.EventCallback(this.skill1end);
        this.evt.skill1hitFun = new AnimEvents.EventCallback(this.skill1hit);
        this.evt.camInterFun = new AnimEvents.EventCallback(this.camInter);
        this.evt.camOutFun = new AnimEvents.EventCallback(this.camOut);
        this.evt.camZeroFun = new AnimEvents.EventCallback(this.camZero);
        this.evt.playFlyEffectFun = new AnimEvents.EventCallback(this.playFlyEffect);
        this.evt.fullScreenFun = new AnimEvents.EventCallback(this.fullscreen);
        this.evt.rotationFun = new AnimEvents.EventCallback(this.rotation);
        this.evt.replayQTEFun = new AnimEvents.EventCallback(this.replayQTE);
        this.evt.enterQTEFun = new AnimEvents.EventCallback(this.enterQTE);
        this.evt.targetTransformFun = new AnimEvents.EventCallback(this.targetTransform);
        this.evt.targetRotationFun = new AnimEvents.EventCallback(this.targetRotation);
        this.evt.playEffectFun = new AnimEvents.EventCallback(this.playEffect);
        this.evt.playTargetEffectFun = new AnimEvents.EventCallback(this.playTargetEffect);
        this.evt.addModelFun = new AnimEvents.EventCallback(this.addModel);
        this.evt.bindBoneFun = new AnimEvents.EventCallback(this.bindBone);
        this.evt.showTimeEndFun = new AnimEvents.EventCallback(this.showTimeEnd);
        this.evt.showWeaponVisibleFun = new AnimEvents.EventCallback(this.showWeaponVisibleFun);
        this.evt.scaleModelFun = new AnimEvents.EventCallback(this.scaleModelFun);
        this.evt.targetScaleModelFun = new AnimEvents.EventCallback(this.targetScaleModelFun);
        this.evt.shakeScreenFun = new AnimEvents.EventCallback(this.shakeScreen);
        this.evt.transformFun = new AnimEvents.EventCallback(this.transformFun);
        this.evt.playSoundFun = new AnimEvents.EventCallback(this.playSoundFun);
        this.evt.timeScaleFun = new AnimEvents.EventCallback(this.timeScaleFun);
        this.evt.cachePosFun = new AnimEvents.EventCallback(this.cachePosFun);
        this.evt.camTransformFun = new AnimEvents.EventCallback(this.camTransform);
        this.evt.camRotationFun = new AnimEvents.EventCallback(this.camRotation);
        this.evt.roleVisibleFun = new AnimEvents.EventCallback(this.roleVisible);
    }

    /// <summary>
    /// Returns at once if setAnimEvent never ran. Otherwise it clears each slot setAnimEvent
    /// assigned and leaves evt cached, so a later setAnimEvent reuses it.
    /// </summary>
    public void setAnimClear()
    {
        if (this.evt == null)
        {
            return;
        }
        this.evt.playModelAnimFun = null;
        this.evt.skill0endFun = null;
        this.evt.skill1endFun = null;
        this.evt.skill1hitFun = null;
        this.evt.camInterFun = null;
        this.evt.camOutFun = null;
        this.evt.camZeroFun = null;
        this.evt.playFlyEffectFun = null;
        this.evt.fullScreenFun = null;
        this.evt.rotationFun = null;
        this.evt.replayQTEFun = null;
        this.evt.enterQTEFun = null;
        this.evt.targetTransformFun = null;
        this.evt.targetRotationFun = null;
        this.evt.playEffectFun = null;
        this.evt.addModelFun = null;
        this.evt.bindBoneFun = null;
        this.evt.showTimeEndFun = null;
        this.evt.showWeaponVisibleFun = null;
        this.evt.playTargetEffectFun = null;
        this.evt.scaleModelFun = null;
        this.evt.targetScaleModelFun = null;
        this.evt.shakeScreenFun = null;
        this.evt.transformFun = null;
        this.evt.playSoundFun = null;
        this.evt.timeScaleFun = null;
        this.evt.cachePosFun = null;
        this.evt.camTransformFun = null;
        this.evt.camRotationFun = null;
        this.evt.roleVisibleFun = null;
    }

    /// <summary>
    /// s1 is the event argument and s2 the roleId from AnimEvents. For example,
    /// AnimEvents.fullScreen("1") on role "r1" with proxy 7 and scene "city" becomes
    /// callLua("SandyCStoLua.setAnimEvent", 7, "fullscreen", "1", "r1", "city").
    /// </summary>
    private void callBindFun(string actName, string s1, string s2)
    {
        SandyCallLuaTool.callLua("SandyCStoLua.setAnimEvent", this.proxyid, actName, s1, s2, this.scene);
    }

    private void playModelAnim(string s1, string s2)
    {
        this.callBindFun("playModelAnim", s1, s2);
    }

    /// <summary>
    /// Action names are literal strings and not always the AnimEvents method name: this one carries
    /// a Fun suffix, as do scaleModelFun, targetScaleModelFun, playSoundFun, timeScaleFun and
    /// cachePosFun.
    /// </summary>
    private void showWeaponVisibleFun(string s1, string s2)
    {
        this.callBindFun("showWeaponVisibleFun", s1, s2);
    }

    private void skill0end(string s1, string s2)
    {
        this.callBindFun("skill0end", s1, s2);
    }

    private void skill1hit(string s1, string s2)
    {
        this.callBindFun("skill1hit", s1, s2);
    }

    private void skill1end(string s1, string s2)
    {
        this.callBindFun("skill1end", s1, s2);
    }

    private void playFlyEffect(string s1, string s2)
    {
        this.callBindFun("playFlyEffect", s1, s2);
    }

    private void roleVisible(string s1, string s2)
    {
        this.callBindFun("roleVisible", s1, s2);
    }

    private void enterQTE(string s1, string s2)
    {
        this.callBindFun("enterQTE", s1, s2);
    }

    private void replayQTE(string s1, string s2)
    {
        this.callBindFun("replayQTE", s1, s2);
    }

    private void playEffect(string s1, string s2)
    {
        this.callBindFun("playEffect", s1, s2);
    }

    private void rotation(string s1, string s2)
    {
        this.callBindFun("rotation", s1, s2);
    }

    private void targetTransform(string s1, string s2)
    {
        this.callBindFun("targetTransform", s1, s2);
    }

    private void camRotation(string s1, string s2)
    {
        this.callBindFun("camRotation", s1, s2);
    }

    private void camTransform(string s1, string s2)
    {
        this.callBindFun("camTransform", s1, s2);
    }

    /// <summary>
    /// Bound to the slot that AnimEvents.transformFun2 invokes, so that event arrives as
    /// "transformFun".
    /// </summary>
    private void transformFun(string s1, string s2)
    {
        this.callBindFun("transformFun", s1, s2);
    }

    private void targetRotation(string s1, string s2)
    {
        this.callBindFun("targetRotation", s1, s2);
    }

    private void scaleModelFun(string s1, string s2)
    {
        this.callBindFun("scaleModelFun", s1, s2);
    }

    private void targetScaleModelFun(string s1, string s2)
    {
        this.callBindFun("targetScaleModelFun", s1, s2);
    }

    private void camInter(string s1, string s2)
    {
        this.callBindFun("camInter", s1, s2);
    }

    private void camOut(string s1, string s2)
    {
        this.callBindFun("camOut", s1, s2);
    }

    private void camZero(string s1, string s2)
    {
        this.callBindFun("camZero", s1, s2);
    }

    /// <summary>
    /// Lower-case "fullscreen" here, while the AnimEvents method is fullScreen; the callee receives
    /// this spelling.
    /// </summary>
    private void fullscreen(string s1, string s2)
    {
        this.callBindFun("fullscreen", s1, s2);
    }

    private void playTargetEffect(string s1, string s2)
    {
        this.callBindFun("playTargetEffect", s1, s2);
    }

    private void addModel(string s1, string s2)
    {
        this.callBindFun("addModel", s1, s2);
    }

    private void bindBone(string s1, string s2)
    {
        this.callBindFun("bindBone", s1, s2);
    }

    private void showTimeEnd(string s1, string s2)
    {
        this.callBindFun("showTimeEnd", s1, s2);
    }

    private void shakeScreen(string s1, string s2)
    {
        this.callBindFun("shakeScreen", s1, s2);
    }

    private void playSoundFun(string s1, string s2)
    {
        this.callBindFun("playSoundFun", s1, s2);
    }

    private void timeScaleFun(string s1, string s2)
    {
        this.callBindFun("timeScaleFun", s1, s2);
    }

    /// <summary>
    /// Like every forwarder above, it differs from the others only in its action name.
    /// </summary>
    private void cachePosFun(string s1, string s2)
    {
        this.callBindFun("cachePosFun", s1, s2);
    }
}
