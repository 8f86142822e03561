/*
 * Drives the fillAmount of the Image on the same object from `from` to `to` as the tweener
 * advances. The Image is fetched once and cached; without one, reads give 0 and writes are
 * skipped.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tweens Image.fillAmount of the Image on the same object.
/// </summary>
[RequireComponent(typeof(Image))]
public class TweenImageFillAmount : UITweener
{
    [Range(0f, 1f)] public float from = 0f;
    [Range(0f, 1f)] public float to = 1f;

    private Image mImage;
    public Image cachedImage { get { if (mImage == null) mImage = GetComponent<Image>(); return mImage; } }

    public float value
    {
        get { return cachedImage != null ? cachedImage.fillAmount : 0f; }
        set
        {
            if (cachedImage != null)
            {
                cachedImage.fillAmount = value;
            }
        }
    }

    /// <summary>
    /// Mathf.Lerp clamps factor to 0..1, so from 0 to 1 at factor 0.25 gives 0.25, and an
    /// overshooting curve stops at the ends.
    /// </summary>
    protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }

    public override void SetStartToCurrentValue() { from = value; }
    public override void SetEndToCurrentValue() { to = value; }
    public override void SetCurrentValueToEnd() { value = to; }
}
