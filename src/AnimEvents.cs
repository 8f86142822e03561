/*
 * Relays named events to per-event listener delegates, tagging each with this component's roleId
 * as the second argument. Most public event methods share one gate: they compare the current
 * Time.frameCount and their argument with the frame stamp and string they stored last, return
 * early when both match, and otherwise record them and invoke their delegate if one is assigned.
 * Each event owns its own stamp and string fields, so one event never suppresses another.
 * Listeners are plain public fields assigned from outside; AnimEventsCallback fills them and later
 * sets them back to null.
 */
using UnityEngine;

public class AnimEvents : MonoBehaviour
{

    /// <summary>
    /// Callback shape shared by all listener fields: the first string is the event's argument
    /// (empty for the skill end events), the second is the roleId of the component that raised it.
    /// </summary>
    public delegate void EventCallback(string s1, string s2);

    /// <summary>
    /// Listener slots, one per event; a null slot means the event is still recorded for
    /// de-duplication but nobody is notified. Assigning a slot with = replaces any earlier listener
    /// rather than adding to it.
    /// </summary>
    public AnimEvents.EventCallback playModelAnimFun;

    public AnimEvents.EventCallback skill0endFun;

    public AnimEvents.EventCallback skill1endFun;

    public AnimEvents.EventCallback skill1hitFun;

    public AnimEvents.EventCallback camInterFun;

    public AnimEvents.EventCallback camOutFun;

    public AnimEvents.EventCallback camZeroFun;

    public AnimEvents.EventCallback playFlyEffectFun;

    public AnimEvents.EventCallback playEffectFun;

    public AnimEvents.EventCallback playTargetEffectFun;

    public AnimEvents.EventCallback fullScreenFun;

    public AnimEvents.EventCallback rotationFun;

    public AnimEvents.EventCallback replayQTEFun;

    public AnimEvents.EventCallback enterQTEFun;

    public AnimEvents.EventCallback camTransformFun;

    public AnimEvents.EventCallback camRotationFun;

    public AnimEvents.EventCallback playSoundFun;

    public AnimEvents.EventCallback targetTransformFun;

    public AnimEvents.EventCallback targetRotationFun;

    public AnimEvents.EventCallback transformFun;

    public AnimEvents.EventCallback addModelFun;

    public AnimEvents.EventCallback bindBoneFun;

    public AnimEvents.EventCallback hitPointFun;

    public AnimEvents.EventCallback showTimeEndFun;

    public AnimEvents.EventCallback showWeaponVisibleFun;

    public AnimEvents.EventCallback scaleModelFun;

    public AnimEvents.EventCallback targetScaleModelFun;

    public AnimEvents.EventCallback shakeScreenFun;

    public AnimEvents.EventCallback timeScaleFun;

    public AnimEvents.EventCallback cachePosFun;

    public AnimEvents.EventCallback roleVisibleFun;

    /// <summary>
    /// Per-event memory for the same-frame gate: each _n field holds the frame number of the last
    /// accepted call and each _s field its argument. Both start at 0 and empty, so a call made
    /// while Time.frameCount is 0 with an empty argument matches the initial state and is dropped.
    /// </summary>
    private int playModelAnim_n = 0;

    private string playModelAnim_s = string.Empty;

    /// <summary>
    /// The skill end events take no argument, so they keep only a frame stamp and fire at most once
    /// per frame.
    /// </summary>
    private int skill0end_n = 0;

    private int skill1end_n = 0;

    private int skill1hit_n = 0;

    private string skill1hit_s = string.Empty;

    private int camInter_n = 0;

    private string camInter_s = string.Empty;

    private int camOut_n = 0;

    private string camOut_s = string.Empty;

    private int camZero_n = 0;

    private string camZero_s = string.Empty;

    private int playFlyEffect_n = 0;

    private string playFlyEffect_s = string.Empty;

    private int fullScreen_n = 0;

    private string fullScreen_s = string.Empty;

    /// <summary>
    /// enterQTE and replayQTE keep separate stamps and strings, so entering and replaying in the
    /// same frame with the same argument both go through.
    /// </summary>
    private int qte_n = 0;

    private int replayQte_n = 0;

    private string enterQTE_s = string.Empty;

    private string replayQTE_s = string.Empty;

    private int rotation_n = 0;

    private string rotation_s = string.Empty;

    private int camTransform_n = 0;

    private string camTransform_s = string.Empty;

    private int camRotation_n = 0;

    private string camRotation_s = string.Empty;

    private int playSound_n = 0;

    private string playSound_s = string.Empty;

    private int targetTransform_n = 0;

    private string targetTransform_s = string.Empty;

    /// <summary>
    /// State for transformFun2, which reports through the transformFun delegate.
    /// </summary>
    private int transformFun2_n = 0;

    private string transformFun2_s = string.Empty;

    private int targetRotation_n = 0;

    private string targetRotation_s = string.Empty;

    private int playEffectFun_n = 0;

    private string playEffectFun_s = string.Empty;

    private int playTargetEffectFun_n = 0;

    private string playTargetEffect_s = string.Empty;

    private int addModel_n = 0;

    private string addModel_s = string.Empty;

    private int bindBone_n = 0;

    private string bindBone_s = string.Empty;

    private int showTimeEnd_n = 0;

    private string showTimeEnd_s = string.Empty;

    private int showWeaponVisible_n = 0;

    private string showWeaponVisible_s = string.Empty;

    private int scaleModelFun_n = 0;

    private string scaleModelFun_s = string.Empty;

    private int targetScaleModel_n = 0;

    private string targetScaleModel_s = string.Empty;

    private int shake_n = 0;

    private string shake_s = string.Empty;

    private int timeScaleFun_n = 0;

    private string timeScaleFun_s = string.Empty;

    private int cachePos_n = 0;

    private string cachePos_s = string.Empty;

    /// <summary>
    /// Passed as the second argument of every callback and appended after '@' by sendAppEvent; it
    /// starts empty, so listeners see an empty id until something sets it.
    /// </summary>
    public string roleId = string.Empty;

    /// <summary>
    /// Receiver for sendAppEvent's SendMessage; it must be assigned before that method runs.
    /// </summary>
    public GameObject roleObj;

    private int roleVisible_n = 0;

    private string roleVisible_s = string.Empty;

    public void playModelAnim(string anim)
    {
        // Worked example: on frame 120, playModelAnim("attack") passes and stores (120, "attack");
        // a second "attack" in frame 120 returns here; "idle" in frame 120 passes and overwrites
        // the stored string, so a third "attack" in that frame passes again. Only the last
        // accepted call is remembered, not every value seen this frame.
        if (this.playModelAnim_n == Time.frameCount && this.playModelAnim_s == anim)
        {
            return;
        }
        // The stamp is updated before the listener runs, so if the listener raises this same event
        // again with the same argument during the call, the gate drops it.
        this.playModelAnim_s = anim;
        this.playModelAnim_n = Time.frameCount;
        // The null check lets the event run with no listener bound, such as before setAnimEvent or
        // after setAnimClear on the callback side.
        if (this.playModelAnimFun != null)
        {
            this.playModelAnimFun(anim, this.roleId);
        }
    }

    private string getRoleId()
    {
        return this.roleId;
    }

    public void skill0end()
    {
        // Only the frame is compared, so a second skill0end in the same frame is dropped
        // regardless of anything else.
        if (this.skill0end_n == Time.frameCount)
        {
            return;
        }
        this.skill0end_n = Time.frameCount;
        if (this.skill0endFun != null)
        {
            // Listeners receive an empty first argument for this event.
            this.skill0endFun(string.Empty, this.roleId);
        }
    }

    public void skill1end()
    {
        if (this.skill1end_n == Time.frameCount)
        {
            return;
        }
        this.skill1end_n = Time.frameCount;
        if (this.skill1endFun != null)
        {
            this.skill1endFun(string.Empty, this.roleId);
        }
    }

    /// <summary>
    /// The optional argument lets callers omit it; an omitted argument and an explicit empty string
    /// compare equal in the gate.
    /// </summary>
    public void skill1hit(string anim = "")
    {
        if (this.skill1hit_n == Time.frameCount && this.skill1hit_s == anim)
        {
            return;
        }
        this.skill1hit_s = anim;
        this.skill1hit_n = Time.frameCount;
        if (this.skill1hitFun != null)
        {
            this.skill1hitFun(anim, this.roleId);
        }
    }

    /// <summary>
    /// The time string is passed through unparsed; any conversion is left to the listener.
    /// </summary>
    public void camInter(string time)
    {
        if (this.camInter_n == Time.frameCount && this.camInter_s == time)
        {
            return;
        }
        this.camInter_s = time;
        this.camInter_n = Time.frameCount;
        if (this.camInterFun != null)
        {
            this.camInterFun(time, this.roleId);
        }
    }

    public void camOut(string time)
    {
        if (this.camOut_n == Time.frameCount && this.camOut_s == time)
        {
            return;
        }
        this.camOut_s = time;
        this.camOut_n = Time.frameCount;
        if (this.camOutFun != null)
        {
            this.camOutFun(time, this.roleId);
        }
    }

    public void camZero(string s)
    {
        if (this.camZero_n == Time.frameCount && this.camZero_s == s)
        {
            return;
        }
        this.camZero_s = s;
        this.camZero_n = Time.frameCount;
        if (this.camZeroFun != null)
        {
            this.camZeroFun(s, this.roleId);
        }
    }

    public void playFlyEffect(string s)
    {
        if (this.playFlyEffect_n == Time.frameCount && this.playFlyEffect_s == s)
        {
            return;
        }
        this.playFlyEffect_s = s;
        this.playFlyEffect_n = Time.frameCount;
        if (this.playFlyEffectFun != null)
        {
            this.playFlyEffectFun(s, this.roleId);
        }
    }

    public void fullScreen(string s)
    {
        if (this.fullScreen_n == Time.frameCount && this.fullScreen_s == s)
        {
            return;
        }
        this.fullScreen_s = s;
        this.fullScreen_n = Time.frameCount;
        if (this.fullScreenFun != null)
        {
            this.fullScreenFun(s, this.roleId);
        }
    }

    /// <summary>
    /// The stamp field here is qte_n; it pairs with enterQTE_s.
    /// </summary>
    public void enterQTE(string s)
    {
        if (this.qte_n == Time.frameCount && this.enterQTE_s == s)
        {
            return;
        }
        this.enterQTE_s = s;
        this.qte_n = Time.frameCount;
        if (this.enterQTEFun != null)
        {
            this.enterQTEFun(s, this.roleId);
        }
    }

    public void replayQTE(string s)
    {
        if (this.replayQte_n == Time.frameCount && this.replayQTE_s == s)
        {
            return;
        }
        this.replayQTE_s = s;
        this.replayQte_n = Time.frameCount;
        if (this.replayQTEFun != null)
        {
            this.replayQTEFun(s, this.roleId);
        }
    }

    public void rotation(string s)
    {
        if (this.rotation_n == Time.frameCount && this.rotation_s == s)
        {
            return;
        }
        this.rotation_s = s;
        this.rotation_n = Time.frameCount;
        if (this.rotationFun != null)
        {
            this.rotationFun(s, this.roleId);
        }
    }

    public void camTransform(string s)
    {
        if (this.camTransform_n == Time.frameCount && this.camTransform_s == s)
        {
            return;
        }
        this.camTransform_s = s;
        this.camTransform_n = Time.frameCount;
        if (this.camTransformFun != null)
        {
            this.camTransformFun(s, this.roleId);
        }
    }

    public void camRotation(string s)
    {
        if (this.camRotation_n == Time.frameCount && this.camRotation_s == s)
        {
            return;
        }
        this.camRotation_s = s;
        this.camRotation_n = Time.frameCount;
        if (this.camRotationFun != null)
        {
            this.camRotationFun(s, this.roleId);
        }
    }

    public void playSound(string s)
    {
        if (this.playSound_n == Time.frameCount && this.playSound_s == s)
        {
            return;
        }
        this.playSound_s = s;
        this.playSound_n = Time.frameCount;
        if (this.playSoundFun != null)
        {
            this.playSoundFun(s, this.roleId);
        }
    }

    public void targetTransform(string s)
    {
        if (this.targetTransform_n == Time.frameCount && this.targetTransform_s == s)
        {
            return;
        }
        this.targetTransform_s = s;
        this.targetTransform_n = Time.frameCount;
        if (this.targetTransformFun != null)
        {
            this.targetTransformFun(s, this.roleId);
        }
    }

    /// <summary>
    /// The method name and its state fields end in 2, but the delegate it invokes is transformFun.
    /// </summary>
    public void transformFun2(string s)
    {
        if (this.transformFun2_n == Time.frameCount && this.transformFun2_s == s)
        {
            return;
        }
        this.transformFun2_s = s;
        this.transformFun2_n = Time.frameCount;
        if (this.transformFun != null)
        {
            this.transformFun(s, this.roleId);
        }
    }

    public void targetRotation(string s)
    {
        if (this.targetRotation_n == Time.frameCount && this.targetRotation_s == s)
        {
            return;
        }
        this.targetRotation_s = s;
        this.targetRotation_n = Time.frameCount;
        if (this.targetRotationFun != null)
        {
            this.targetRotationFun(s, this.roleId);
        }
    }

    /// <summary>
    /// playEffect and playTargetEffect gate independently, so both can fire in the same frame with
    /// the same string.
    /// </summary>
    public void playEffect(string s)
    {
        if (this.playEffectFun_n == Time.frameCount && this.playEffectFun_s == s)
        {
            return;
        }
        this.playEffectFun_s = s;
        this.playEffectFun_n = Time.frameCount;
        if (this.playEffectFun != null)
        {
            this.playEffectFun(s, this.roleId);
        }
    }

    public void playTargetEffect(string s)
    {
        if (this.playTargetEffectFun_n == Time.frameCount && this.playTargetEffect_s == s)
        {
            return;
        }
        this.playTargetEffect_s = s;
        this.playTargetEffectFun_n = Time.frameCount;
        if (this.playTargetEffectFun != null)
        {
            this.playTargetEffectFun(s, this.roleId);
        }
    }

    public void addModel(string s)
    {
        if (this.addModel_n == Time.frameCount && this.addModel_s == s)
        {
            return;
        }
        this.addModel_s = s;
        this.addModel_n = Time.frameCount;
        if (this.addModelFun != null)
        {
            this.addModelFun(s, this.roleId);
        }
    }

    public void bindBone(string s)
    {
        if (this.bindBone_n == Time.frameCount && this.bindBone_s == s)
        {
            return;
        }
        this.bindBone_s = s;
        this.bindBone_n = Time.frameCount;
        if (this.bindBoneFun != null)
        {
            this.bindBoneFun(s, this.roleId);
        }
    }

    public void showTimeEnd(string s)
    {
        if (this.showTimeEnd_n == Time.frameCount && this.showTimeEnd_s == s)
        {
            return;
        }
        this.showTimeEnd_s = s;
        this.showTimeEnd_n = Time.frameCount;
        if (this.showTimeEndFun != null)
        {
            this.showTimeEndFun(s, this.roleId);
        }
    }

    /// <summary>
    /// As with the other events, the string is handed to the listener unchanged; the gate compares
    /// it with ==, so "1" and "01" count as different values.
    /// </summary>
    public void showWeaponVisible(string n)
    {
        if (this.showWeaponVisible_n == Time.frameCount && this.showWeaponVisible_s == n)
        {
            return;
        }
        this.showWeaponVisible_s = n;
        this.showWeaponVisible_n = Time.frameCount;
        if (this.showWeaponVisibleFun != null)
        {
            this.showWeaponVisibleFun(n, this.roleId);
        }
    }

    public void scaleModel(string n)
    {
        if (this.scaleModelFun_n == Time.frameCount && this.scaleModelFun_s == n)
        {
            return;
        }
        this.scaleModelFun_s = n;
        this.scaleModelFun_n = Time.frameCount;
        if (this.scaleModelFun != null)
        {
            this.scaleModelFun(n, this.roleId);
        }
    }

    /// <summary>
    /// targetScaleModel has its own stamp and string, separate from scaleModel's.
    /// </summary>
    public void targetScaleModel(string n)
    {
        if (this.targetScaleModel_n == Time.frameCount && this.targetScaleModel_s == n)
        {
            return;
        }
        this.targetScaleModel_s = n;
        this.targetScaleModel_n = Time.frameCount;
        if (this.targetScaleModelFun != null)
        {
            this.targetScaleModelFun(n, this.roleId);
        }
    }

    public void shakeScreen(string n)
    {
        if (this.shake_n == Time.frameCount && this.shake_s == n)
        {
            return;
        }
        this.shake_s = n;
        this.shake_n = Time.frameCount;
        if (this.shakeScreenFun != null)
        {
            this.shakeScreenFun(n, this.roleId);
        }
    }

    /// <summary>
    /// This method does not change Unity's Time.timeScale itself; it only forwards the string to
    /// timeScaleFun.
    /// </summary>
    public void timeScale(string n)
    {
        if (this.timeScaleFun_n == Time.frameCount && this.timeScaleFun_s == n)
        {
            return;
        }
        this.timeScaleFun_s = n;
        this.timeScaleFun_n = Time.frameCount;
        if (this.timeScaleFun != null)
        {
            this.timeScaleFun(n, this.roleId);
        }
    }

    public void cachePos(string n)
    {
        if (this.cachePos_n == Time.frameCount && this.cachePos_s == n)
        {
            return;
        }
        this.cachePos_s = n;
        this.cachePos_n = Time.frameCount;
        if (this.cachePosFun != null)
        {
            this.cachePosFun(n, this.roleId);
        }
    }

    private void sendAppEvent(string evt, string val = null)
    {
        this.roleObj.SendMessage(evt, val + "@" + this.roleId);
    }

    /// <summary>
    /// Same gate as the other events; roleVisible_n and roleVisible_s are declared next to roleId
    /// and roleObj but serve only this method.
    /// </summary>
    public void roleVisible(string n)
    {
        if (this.roleVisible_n == Time.frameCount && this.roleVisible_s == n)
        {
            return;
        }
        this.roleVisible_s = n;
        this.roleVisible_n = Time.frameCount;
        if (this.roleVisibleFun != null)
        {
            this.roleVisibleFun(n, this.roleId);
        }
    }

    public void hitPoint(string s)
    {
    }
}
