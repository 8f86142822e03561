// Stand-in of DOTween's enums (DG.Tweening, DG.Tweening.Core, DG.Tweening.Plugins.Options): the names
// that src/ and the DOTweenAnimation stand-in use.
namespace DG.Tweening
{
    /// <summary>Easing curves; the whole enum is handed to Lua.</summary>
    public enum Ease
    {
        Unset,
        Linear,
        InSine, OutSine, InOutSine,
        InQuad, OutQuad, InOutQuad,
        InCubic, OutCubic, InOutCubic,
        InQuart, OutQuart, InOutQuart,
        InQuint, OutQuint, InOutQuint,
        InExpo, OutExpo, InOutExpo,
        InCirc, OutCirc, InOutCirc,
        InElastic, OutElastic, InOutElastic,
        InBack, OutBack, InOutBack,
        InBounce, OutBounce, InOutBounce,
        Flash, InFlash, OutFlash, InOutFlash,
        INTERNAL_Zero,
        INTERNAL_Custom
    }

    public enum LoopType { Restart, Yoyo, Incremental }

    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

    public enum ScrambleMode { None, All, Uppercase, Lowercase, Numerals, Custom }

    public enum PathType { Linear, CatmullRom }

    public enum PathMode { Ignore, Full3D, TopDown2D, Sidescroller2D }

    public enum AxisConstraint { None = 0, X = 2, Y = 4, Z = 8, W = 16 }

    public enum UpdateType { Normal, Late, Fixed, Manual }

    public enum AutoPlay { None, AutoPlaySequences, AutoPlayTweeners, All }

    /// <summary>What a tween does when the GameObject it is linked to (SetLink) is disabled, enabled or destroyed.</summary>
    public enum LinkBehaviour
    {
        PauseOnDisable,
        PauseOnDisablePlayOnEnable,
        PauseOnDisableRestartOnEnable,
        PlayOnEnable,
        RestartOnEnable,
        KillOnDisable,
        KillOnDestroy,
        CompleteOnDisable,
        CompleteAndKillOnDisable,
        RewindOnDisable,
        RewindAndKillOnDisable
    }
}

namespace DG.Tweening.Plugins.Options
{
    public enum OrientType { None, ToPath, LookAtTransform, LookAtPosition }
}

namespace DG.Tweening.Core
{
    /// <summary>What a DOTweenAnimation animates.</summary>
    public enum DOTweenAnimationType
    {
        None,
        Move, LocalMove,
        Rotate, LocalRotate,
        Scale,
        Color, Fade,
        Text,
        PunchPosition, PunchRotation, PunchScale,
        ShakePosition, ShakeRotation, ShakeScale,
        CameraAspect, CameraBackgroundColor, CameraFieldOfView, CameraOrthoSize, CameraPixelRect, CameraRect,
        UIWidthHeight
    }

    /// <summary>The kind of component a DOTweenAnimation's target is.</summary>
    public enum TargetType
    {
        Unset,
        Camera,
        CanvasGroup,
        Image,
        Light,
        RectTransform,
        Renderer, SpriteRenderer,
        Rigidbody, Rigidbody2D,
        Text,
        Transform
    }
}
