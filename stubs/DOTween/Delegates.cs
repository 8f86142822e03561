// Stand-in of DOTween's delegates: TweenCallback (DG.Tweening), DOGetter/DOSetter (DG.Tweening.Core).
namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate void TweenCallback<in T>(T value);
    /// <summary>A custom ease: time and duration in, eased factor (0 to 1) out.</summary>
    public delegate float EaseFunction(float time, float duration, float overshootOrAmplitude, float period);
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}
