// Stand-in of DOTween Pro's DOTweenAnimation (DG.Tweening) as this project modified it: a component whose
// fields describe one tween of its target (move, rotate, scale, colour, fade, text, punch, shake, camera,
// UI size); CreateTween builds it; Awake/Start build it on their own when the component is active and
// valid (as set up in the editor), and it plays at once if autoPlay.
// The project's additions: the from* values with IsUseFrom (the tween starts from the from* value instead
// of the target's current value), the def* values (the target's value when the first tween was built) and
// useRestart (DORestart works after the tween was killed: the target goes back to its def* value and the
// tween is built again and played).
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public class DOTweenAnimation : ABSAnimationComponent
    {
        public float delay;
        public float duration = 1;
        public Ease easeType = Ease.OutQuad;
        public AnimationCurve easeCurve;
        public LoopType loopType = LoopType.Restart;
        public int loops = 1;
        public string id = "";
        public bool isRelative;
        public bool isFrom;
        public bool isIndependentUpdate;
        public bool autoKill = true;

        public bool isActive = true;
        public bool isValid;
        public Component target;
        public DOTweenAnimationType animationType;
        public TargetType targetType;
        public TargetType forcedTargetType;
        public bool autoPlay = true;
        public bool useTargetAsV3;

        public float endValueFloat;
        public Vector3 endValueV3;
        public Vector2 endValueV2;
        public Color endValueColor = new Color(1, 1, 1, 1);
        public string endValueString = "";
        public Rect endValueRect = new Rect(0, 0, 0, 0);
        public Transform endValueTransform;

        public bool optionalBool0;
        public float optionalFloat0;
        public int optionalInt0;
        public RotateMode optionalRotationMode = RotateMode.Fast;
        public ScrambleMode optionalScrambleMode = ScrambleMode.None;
        public string optionalString;

        // The project's additions (see the top of the file).
        public bool IsUseFrom;
        public Vector3 fromVect3;
        public float fromFloat;
        public string fromValueString = "";
        public Rect fromValueRect = new Rect(0, 0, 0, 0);
        public Vector2 fromValueV2;
        public Color fromValueColor = new Color(1, 1, 1, 1);
        public bool useRestart;
        public Vector3 defVect3;
        public Quaternion defQuaternion = new Quaternion(0, 0, 0, 1);
        public float defFloat;
        public string defValueString = "";
        public Rect defValueRect = new Rect(0, 0, 0, 0);
        public Vector2 defValueV2;
        public Color defValueColor = new Color(1, 1, 1, 1);

        bool tweenCreated;
        bool defaultsTaken;
        int playCount = -1;

        void Awake()
        {
            if (!isActive || !isValid) return;
            // A move towards another object waits for Start, when that object is in place.
            if (animationType == DOTweenAnimationType.Move && useTargetAsV3) return;
            CreateTween();
            tweenCreated = true;
        }

        void Start()
        {
            if (tweenCreated || !isActive || !isValid) return;
            CreateTween();
            tweenCreated = true;
        }

        void OnDestroy()
        {
            if (tween != null && tween.IsActive()) tween.Kill();
            tween = null;
        }

        /// <summary>Builds the tween the fields describe (a tween built before is killed first).</summary>
        public void CreateTween()
        {
            if (tween != null && tween.IsActive() && !tween.isSequenced) tween.Kill();
            tween = null;
            if (target == null)
            {
                Debug.LogWarning(string.Format("{0} :: DOTweenAnimation has no target: no tween was created", gameObject.name));
                return;
            }
            if (forcedTargetType != TargetType.Unset) targetType = forcedTargetType;
            if (targetType == TargetType.Unset) targetType = TypeToDOTargetType(target.GetType());
            if (!defaultsTaken)
            {
                defaultsTaken = true;
                TakeDefaults();
            }

            Tween t = Build();
            if (t == null)
            {
                Debug.LogWarning(string.Format("{0} :: DOTweenAnimation: no tween for {1} on a {2}", gameObject.name, animationType, targetType));
                return;
            }
            tween = t;
            if (IsUseFrom)
            {
                ApplyFromValue(t as Tweener);
                t.SetRelative(isRelative);
            }
            else if (isFrom && t is Tweener)
            {
                ((Tweener)t).From(isRelative);
            }
            else
            {
                t.SetRelative(isRelative);
            }
            t.SetTarget(gameObject).SetDelay(delay).SetLoops(loops, loopType).SetAutoKill(autoKill);
            t.OnKill(() =>
            {
                if (tween == t) tween = null;
            });
            if (easeType == Ease.INTERNAL_Custom) t.SetEase(easeCurve);
            else t.SetEase(easeType);
            if (!string.IsNullOrEmpty(id)) t.SetId(id);
            t.SetUpdate(updateType, isIndependentUpdate);
            if (hasOnStart && onStart != null) t.OnStart(onStart.Invoke);
            if (hasOnPlay && onPlay != null) t.OnPlay(onPlay.Invoke);
            if (hasOnUpdate && onUpdate != null) t.OnUpdate(onUpdate.Invoke);
            if (hasOnStepComplete && onStepComplete != null) t.OnStepComplete(onStepComplete.Invoke);
            if (hasOnComplete && onComplete != null) t.OnComplete(onComplete.Invoke);
            if (hasOnRewind && onRewind != null) t.OnRewind(onRewind.Invoke);
            if (autoPlay) t.Play();
            else t.Pause();
            if (hasOnTweenCreated && onTweenCreated != null) onTweenCreated.Invoke();
        }

        Transform TargetTransform
        {
            get { return target is Transform ? (Transform)target : target.transform; }
        }

        Graphic TargetGraphic
        {
            get { return target as Graphic; }
        }

        Tween Build()
        {
            Transform tr = TargetTransform;
            RectTransform rt = target as RectTransform;
            switch (animationType)
            {
                case DOTweenAnimationType.Move:
                    if (useTargetAsV3)
                    {
                        if (endValueTransform == null)
                        {
                            Debug.LogWarning(string.Format("{0} :: DOTweenAnimation moves to an object that is not set", gameObject.name));
                            endValueV3 = new Vector3(0, 0, 0);
                        }
                        else if (rt != null && endValueTransform is RectTransform)
                        {
                            Vector2 a = ((RectTransform)endValueTransform).anchoredPosition;
                            endValueV3 = new Vector3(a.x, a.y, 0);
                        }
                        else
                        {
                            endValueV3 = endValueTransform.position;
                        }
                    }
                    // A Rigidbody or Rigidbody2D target is moved through its Transform here,
                    // because this stub has no rigidbody branch. DOTween Pro moves such a target
                    // with the rigidbody's own DOMove.
                    if (targetType == TargetType.RectTransform && rt != null) return rt.DOAnchorPos3D(endValueV3, duration, optionalBool0);
                    return tr.DOMove(endValueV3, duration, optionalBool0);
                case DOTweenAnimationType.LocalMove:
                    return tr.DOLocalMove(endValueV3, duration, optionalBool0);
                case DOTweenAnimationType.Rotate:
                    return tr.DORotate(endValueV3, duration, optionalRotationMode);
                case DOTweenAnimationType.LocalRotate:
                    return tr.DOLocalRotate(endValueV3, duration, optionalRotationMode);
                case DOTweenAnimationType.Scale:
                    return tr.DOScale(optionalBool0 ? new Vector3(endValueFloat, endValueFloat, endValueFloat) : endValueV3, duration);
                case DOTweenAnimationType.UIWidthHeight:
                    if (rt == null) return null;
                    return rt.DOSizeDelta(optionalBool0 ? new Vector2(endValueFloat, endValueFloat) : endValueV2, duration);
                case DOTweenAnimationType.Color:
                    isRelative = false;
                    if (TargetGraphic != null) return TargetGraphic.DOColor(endValueColor, duration);
                    // A SpriteRenderer falls into this Renderer branch, so its material colour is
                    // tweened. DOTween Pro tweens a SpriteRenderer's own colour instead.
                    if (target is Renderer) return ((Renderer)target).material.DOColor(endValueColor, duration);
                    if (target is Light) return ((Light)target).DOColor(endValueColor, duration);
                    return null;
                case DOTweenAnimationType.Fade:
                    isRelative = false;
                    if (TargetGraphic != null) return TargetGraphic.DOFade(endValueFloat, duration);
                    if (target is CanvasGroup) return ((CanvasGroup)target).DOFade(endValueFloat, duration);
                    if (target is Renderer) return ((Renderer)target).material.DOFade(endValueFloat, duration);
                    if (target is Light) return ((Light)target).DOIntensity(endValueFloat, duration);
                    return null;
                case DOTweenAnimationType.Text:
                    if (!(target is Text)) return null;
                    return ((Text)target).DOText(endValueString, duration, optionalBool0, optionalScrambleMode, optionalString);
                case DOTweenAnimationType.PunchPosition:
                    if (targetType == TargetType.RectTransform && rt != null)
                        return rt.DOPunchAnchorPos(new Vector2(endValueV3.x, endValueV3.y), duration, optionalInt0, optionalFloat0, optionalBool0);
                    return tr.DOPunchPosition(endValueV3, duration, optionalInt0, optionalFloat0, optionalBool0);
                case DOTweenAnimationType.PunchScale:
                    return tr.DOPunchScale(endValueV3, duration, optionalInt0, optionalFloat0);
                case DOTweenAnimationType.PunchRotation:
                    return tr.DOPunchRotation(endValueV3, duration, optionalInt0, optionalFloat0);
                case DOTweenAnimationType.ShakePosition:
                    if (targetType == TargetType.RectTransform && rt != null)
                        return rt.DOShakeAnchorPos(duration, new Vector2(endValueV3.x, endValueV3.y), optionalInt0, optionalFloat0, optionalBool0);
                    return tr.DOShakePosition(duration, endValueV3, optionalInt0, optionalFloat0, optionalBool0);
                case DOTweenAnimationType.ShakeScale:
                    return tr.DOShakeScale(duration, endValueV3, optionalInt0, optionalFloat0);
                case DOTweenAnimationType.ShakeRotation:
                    return tr.DOShakeRotation(duration, endValueV3, optionalInt0, optionalFloat0);
                case DOTweenAnimationType.CameraAspect:
                    return target is Camera ? ((Camera)target).DOAspect(endValueFloat, duration) : null;
                case DOTweenAnimationType.CameraBackgroundColor:
                    return target is Camera ? ((Camera)target).DOColor(endValueColor, duration) : null;
                case DOTweenAnimationType.CameraFieldOfView:
                    return target is Camera ? ((Camera)target).DOFieldOfView(endValueFloat, duration) : null;
                case DOTweenAnimationType.CameraOrthoSize:
                    return target is Camera ? ((Camera)target).DOOrthoSize(endValueFloat, duration) : null;
                case DOTweenAnimationType.CameraPixelRect:
                    return target is Camera ? ((Camera)target).DOPixelRect(endValueRect, duration) : null;
                case DOTweenAnimationType.CameraRect:
                    return target is Camera ? ((Camera)target).DORect(endValueRect, duration) : null;
            }
            return null;
        }

        // The from* value of the animation type becomes the tween's start value.
        void ApplyFromValue(Tweener t)
        {
            if (t == null) return;
            switch (animationType)
            {
                case DOTweenAnimationType.Move:
                case DOTweenAnimationType.LocalMove:
                case DOTweenAnimationType.Rotate:
                case DOTweenAnimationType.LocalRotate:
                    t.ChangeStartValue(fromVect3);
                    break;
                case DOTweenAnimationType.Scale:
                    t.ChangeStartValue(optionalBool0 ? new Vector3(fromFloat, fromFloat, fromFloat) : fromVect3);
                    break;
                case DOTweenAnimationType.UIWidthHeight:
                    t.ChangeStartValue(optionalBool0 ? new Vector2(fromFloat, fromFloat) : fromValueV2);
                    break;
                case DOTweenAnimationType.Color:
                case DOTweenAnimationType.CameraBackgroundColor:
                    t.ChangeStartValue(fromValueColor);
                    break;
                case DOTweenAnimationType.Fade:
                    if (t is TweenerCore<Color, Color, DG.Tweening.Plugins.Options.ColorOptions>) t.ChangeStartValue(new Color(0, 0, 0, fromFloat));
                    else t.ChangeStartValue(fromFloat);
                    break;
                case DOTweenAnimationType.Text:
                    t.ChangeStartValue(fromValueString ?? "");
                    break;
                case DOTweenAnimationType.CameraAspect:
                case DOTweenAnimationType.CameraFieldOfView:
                case DOTweenAnimationType.CameraOrthoSize:
                    t.ChangeStartValue(fromFloat);
                    break;
                case DOTweenAnimationType.CameraPixelRect:
                case DOTweenAnimationType.CameraRect:
                    t.ChangeStartValue(fromValueRect);
                    break;
            }
        }

        // The def* values: the target's value before the first tween.
        void TakeDefaults()
        {
            Transform tr = TargetTransform;
            RectTransform rt = target as RectTransform;
            defQuaternion = tr.localRotation;
            switch (animationType)
            {
                case DOTweenAnimationType.Move:
                    if (targetType == TargetType.RectTransform && rt != null)
                    {
                        Vector2 a = rt.anchoredPosition;
                        defVect3 = new Vector3(a.x, a.y, rt.localPosition.z);
                    }
                    else defVect3 = tr.position;
                    break;
                case DOTweenAnimationType.LocalMove:
                case DOTweenAnimationType.PunchPosition:
                case DOTweenAnimationType.ShakePosition:
                    defVect3 = tr.localPosition;
                    if (rt != null) defValueV2 = rt.anchoredPosition;
                    break;
                case DOTweenAnimationType.Rotate:
                    defQuaternion = tr.rotation;
                    defVect3 = tr.eulerAngles;
                    break;
                case DOTweenAnimationType.LocalRotate:
                case DOTweenAnimationType.PunchRotation:
                case DOTweenAnimationType.ShakeRotation:
                    defVect3 = tr.localEulerAngles;
                    break;
                case DOTweenAnimationType.Scale:
                case DOTweenAnimationType.PunchScale:
                case DOTweenAnimationType.ShakeScale:
                    defVect3 = tr.localScale;
                    defFloat = tr.localScale.x;
                    break;
                case DOTweenAnimationType.UIWidthHeight:
                    if (rt != null) defValueV2 = rt.sizeDelta;
                    break;
                case DOTweenAnimationType.Color:
                case DOTweenAnimationType.Fade:
                    if (TargetGraphic != null) defValueColor = TargetGraphic.color;
                    else if (target is Renderer) defValueColor = ((Renderer)target).material.color;
                    else if (target is Light) defValueColor = ((Light)target).color;
                    defFloat = defValueColor.a;
                    if (target is CanvasGroup) defFloat = ((CanvasGroup)target).alpha;
                    if (target is Light && animationType == DOTweenAnimationType.Fade) defFloat = ((Light)target).intensity;
                    break;
                case DOTweenAnimationType.Text:
                    if (target is Text) defValueString = ((Text)target).text;
                    break;
                case DOTweenAnimationType.CameraAspect:
                    if (target is Camera) defFloat = ((Camera)target).aspect;
                    break;
                case DOTweenAnimationType.CameraFieldOfView:
                    if (target is Camera) defFloat = ((Camera)target).fieldOfView;
                    break;
                case DOTweenAnimationType.CameraOrthoSize:
                    if (target is Camera) defFloat = ((Camera)target).orthographicSize;
                    break;
                case DOTweenAnimationType.CameraBackgroundColor:
                    if (target is Camera) defValueColor = ((Camera)target).backgroundColor;
                    break;
                case DOTweenAnimationType.CameraPixelRect:
                    if (target is Camera) defValueRect = ((Camera)target).pixelRect;
                    break;
                case DOTweenAnimationType.CameraRect:
                    if (target is Camera) defValueRect = ((Camera)target).rect;
                    break;
            }
        }

        // Puts the target back to its def* value.
        void RestoreDefaults()
        {
            if (target == null || !defaultsTaken) return;
            Transform tr = TargetTransform;
            RectTransform rt = target as RectTransform;
            switch (animationType)
            {
                case DOTweenAnimationType.Move:
                    if (targetType == TargetType.RectTransform && rt != null) rt.anchoredPosition = new Vector2(defVect3.x, defVect3.y);
                    else tr.position = defVect3;
                    break;
                case DOTweenAnimationType.LocalMove:
                case DOTweenAnimationType.PunchPosition:
                case DOTweenAnimationType.ShakePosition:
                    tr.localPosition = defVect3;
                    break;
                case DOTweenAnimationType.Rotate:
                    tr.rotation = defQuaternion;
                    break;
                case DOTweenAnimationType.LocalRotate:
                case DOTweenAnimationType.PunchRotation:
                case DOTweenAnimationType.ShakeRotation:
                    tr.localRotation = defQuaternion;
                    break;
                case DOTweenAnimationType.Scale:
                case DOTweenAnimationType.PunchScale:
                case DOTweenAnimationType.ShakeScale:
                    tr.localScale = defVect3;
                    break;
                case DOTweenAnimationType.UIWidthHeight:
                    if (rt != null) rt.sizeDelta = defValueV2;
                    break;
                case DOTweenAnimationType.Color:
                case DOTweenAnimationType.Fade:
                    if (TargetGraphic != null) TargetGraphic.color = defValueColor;
                    else if (target is Renderer) ((Renderer)target).material.color = defValueColor;
                    else if (target is Light)
                    {
                        ((Light)target).color = defValueColor;
                        if (animationType == DOTweenAnimationType.Fade) ((Light)target).intensity = defFloat;
                    }
                    else if (target is CanvasGroup) ((CanvasGroup)target).alpha = defFloat;
                    break;
                case DOTweenAnimationType.Text:
                    if (target is Text) ((Text)target).text = defValueString;
                    break;
                case DOTweenAnimationType.CameraAspect:
                    ((Camera)target).aspect = defFloat;
                    break;
                case DOTweenAnimationType.CameraFieldOfView:
                    ((Camera)target).fieldOfView = defFloat;
                    break;
                case DOTweenAnimationType.CameraOrthoSize:
                    ((Camera)target).orthographicSize = defFloat;
                    break;
                case DOTweenAnimationType.CameraBackgroundColor:
                    ((Camera)target).backgroundColor = defValueColor;
                    break;
                case DOTweenAnimationType.CameraPixelRect:
                    ((Camera)target).pixelRect = defValueRect;
                    break;
                case DOTweenAnimationType.CameraRect:
                    ((Camera)target).rect = defValueRect;
                    break;
            }
        }

        bool HasTween
        {
            get { return tween != null && tween.IsActive(); }
        }

        // ----- control of this component's tween

        /// <summary>Plays the tween (built first if it was not yet).</summary>
        public override void DOPlay()
        {
            if (!HasTween && !tweenCreated && isActive && target != null)
            {
                CreateTween();
                tweenCreated = true;
            }
            if (HasTween) tween.Play();
        }

        /// <summary>
        /// Like DOPlay, DOPause, DORewind and the other controls here, this acts only on this
        /// component's own tween, and only while that tween is still active. DOTween Pro's versions
        /// go through DOTween and act on the tweens whose target is this GameObject.
        /// </summary>
        public override void DOPlayBackwards()
        {
            if (HasTween) tween.PlayBackwards();
        }

        public override void DOPlayForward()
        {
            if (HasTween) tween.PlayForward();
        }

        public override void DOPause()
        {
            if (HasTween) tween.Pause();
        }

        public override void DOTogglePause()
        {
            if (HasTween) tween.TogglePause();
        }

        public override void DORewind()
        {
            playCount = -1;
            if (HasTween) tween.Rewind();
        }

        /// <summary>
        /// Restarts the tween; fromHere: it is built again from the target's current value. With useRestart a
        /// killed tween is built again from the def* value and played.
        /// </summary>
        public override void DORestart(bool fromHere = false)
        {
            if (HasTween)
            {
                if (!fromHere)
                {
                    tween.Restart();
                    return;
                }
                CreateTween();
                if (HasTween) tween.Play();
                return;
            }
            if (!useRestart || target == null) return;
            if (!fromHere) RestoreDefaults();
            CreateTween();
            if (HasTween) tween.Play();
        }

        public override void DOComplete()
        {
            if (HasTween) tween.Complete();
        }

        public override void DOKill()
        {
            if (HasTween) tween.Kill();
            tween = null;
        }

        // ----- tweens of this GameObject (or all of them) with an id

        public void DOPlayById(string id) { DOTween.Play(gameObject, id); }
        public void DOPlayAllById(string id) { DOTween.Play(id); }
        public void DOPlayBackwardsById(string id) { DOTween.PlayBackwards(gameObject, id); }
        public void DOPlayBackwardsAllById(string id) { DOTween.PlayBackwards(id); }
        public void DOPlayForwardById(string id) { DOTween.PlayForward(gameObject, id); }
        public void DOPlayForwardAllById(string id) { DOTween.PlayForward(id); }
        public void DORestartById(string id) { DOTween.Restart(gameObject, id); }
        public void DORestartAllById(string id) { DOTween.Restart(id); }

        /// <summary>Plays the next DOTweenAnimation of this GameObject whose tween is neither playing nor complete.</summary>
        public void DOPlayNext()
        {
            DOTweenAnimation[] anims = GetComponents<DOTweenAnimation>();
            while (playCount < anims.Length - 1)
            {
                playCount++;
                DOTweenAnimation a = anims[playCount];
                if (a != null && a.tween != null && a.tween.IsActive() && !a.tween.IsPlaying() && !a.tween.IsComplete())
                {
                    a.tween.Play();
                    break;
                }
            }
        }

        /// <summary>Rewinds the tweens of this GameObject and plays the first one.</summary>
        public void DORewindAndPlayNext()
        {
            playCount = -1;
            DOTween.Rewind(gameObject);
            DOPlayNext();
        }

        /// <summary>The live tweens whose target is this GameObject.</summary>
        public List<Tween> GetTweens()
        {
            return DOTween.TweensByTarget(gameObject);
        }

        /// <summary>The TargetType for a component type (a subclass counts as its Unity base).</summary>
        public static TargetType TypeToDOTargetType(Type t)
        {
            if (t == null) return TargetType.Unset;
            if (typeof(RectTransform).IsAssignableFrom(t)) return TargetType.RectTransform;
            if (typeof(Transform).IsAssignableFrom(t)) return TargetType.Transform;
            if (typeof(Image).IsAssignableFrom(t)) return TargetType.Image;
            if (typeof(Text).IsAssignableFrom(t)) return TargetType.Text;
            if (typeof(CanvasGroup).IsAssignableFrom(t)) return TargetType.CanvasGroup;
            // A SpriteRenderer counts as a Renderer here. DOTween Pro gives it its own
            // SpriteRenderer target type.
            if (typeof(Renderer).IsAssignableFrom(t)) return TargetType.Renderer;
            if (typeof(Light).IsAssignableFrom(t)) return TargetType.Light;
            if (typeof(Camera).IsAssignableFrom(t)) return TargetType.Camera;
            for (Type b = t; b != null; b = b.BaseType)
            {
                TargetType r;
                if (Enum.TryParse(b.Name, out r)) return r;
            }
            // A type that no check and no enum name matches gives Unset here. DOTween Pro parses
            // the type's name with Enum.Parse, which throws when no TargetType matches.
            return TargetType.Unset;
        }
    }
}
