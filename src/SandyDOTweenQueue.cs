/*
 * Collects child tweens and runs them one after another inside a single DOTween Sequence held in
 * the inherited tween field. addChildTween only queues a child in a list. play or playForward then
 * drains that list into the sequence, turning each child into its Tween through GetTween, and
 * hands control to the base playing logic. Each timeline wrapper method creates the Sequence
 * lazily on first use, so direct timeline calls and children from the list all land in the same
 * sequence. The pending list is emptied on each play, so children added afterwards are appended on
 * the next play call.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// Example script. 
/// This script defines a tween that executes one or more childTweenScripts in sequence, using DOTween's Sequence.
/// New child tweens can be added before play() is called. If you add new tweens after playing, sequence needs to be killed and re-created.
public class SandyDOTweenQueue : SandyDOTweenBase
{
    // ---------------------------fields-------------------------------

    private List<SandyDOTweenBase> childTweens;

    // ---------------------------constructor-------------------------------

    public SandyDOTweenQueue(GameObject go = null, float duration = 1.0f) : base(duration)
    {
        childTweens = new List<SandyDOTweenBase>();
        this.go = go;
    }

    // ---------------------------public-------------------------------

    public void play()
    {
        // List order becomes timeline order: children added as A then B make B start when A ends.
        foreach (var childTween in childTweens)
        {
            Append(childTween);
        }

        // Clearing stops a second play from appending the same children a second time.
        childTweens.Clear();

        base.play();       

    }

    public void playForward()
    {
        foreach (var childTween in childTweens)
        {
            Append(childTween);
        }

        childTweens.Clear();

        base.playForward();
    }

    public void pause()
    {
        // Guard for a queue whose sequence has not been created yet, in which case pausing does
        // nothing.
        if (tween != null)
            tween.Pause();
    }

    public void resume()
    {
        if (tween != null)
            tween.Play();
    }

    public void addChildTween(SandyDOTweenBase childTween)
    {
        childTweens.Add(childTween);
    }


    // --------------------- methods from DOTween library mapped through as a convenience to the user
    public Sequence Append(Tween t)
    {
        // Lazy creation: the first wrapper call builds the Sequence. The cast on the next line
        // throws InvalidCastException if tween already holds a Tween that is not a Sequence.
        tween = tween == null ? DOTween.Sequence() : tween;
        Sequence s = (Sequence)tween;
        return s.Append(t);
    }
    public Sequence Append(SandyDOTweenBase t)
    {
        tween = tween == null ? DOTween.Sequence() : tween;
        Sequence s = (Sequence)tween;
        // The child's Tween is built at this moment from the child's current settings, so changes
        // to the child made later are not reflected in the sequence.
        return s.Append(t.GetTween());
    }
    public Sequence AppendCallback(TweenCallback t)
    {
        tween = tween == null ? DOTween.Sequence() : tween;
        Sequence s = (Sequence)tween;
        return s.AppendCallback(t);
    }
    public Sequence AppendInterval(float t)
    {
        tween = tween == null ? DOTween.Sequence() : tween;
        Sequence s = (Sequence)tween;
        return s.AppendInterval(t);
    }
    public Sequence InsertCallback(float t, TweenCallback p1)
    {
        tween = tween == null ? DOTween.Sequence() : tween;
        Sequence s = (Sequence)tween;
        return s.InsertCallback(t, p1);
    }
    /// <summary>
    /// Join starts its tween at the same time as the item appended last, instead of after it.
    /// </summary>
    public Sequence Join(Tween t)
    {
        tween = tween == null ? DOTween.Sequence() : tween;
        Sequence s = (Sequence)tween;
        return s.Join(t);
    }
    public Sequence Join(SandyDOTweenBase t)
    {
        tween = tween == null ? DOTween.Sequence() : tween;
        Sequence s = (Sequence)tween;
        return s.Join(t.GetTween());
    }
    public Sequence Insert(float t, Tween p1)
    {
        tween = tween == null ? DOTween.Sequence() : tween;
        Sequence s = (Sequence)tween;
        return s.Insert(t, p1);
    }
    public Sequence Prepend(Tween t)
    {
        tween = tween == null ? DOTween.Sequence() : tween;
        Sequence s = (Sequence)tween;
        return s.Prepend(t);
    }
    public Sequence PrependCallback(TweenCallback t)
    {
        tween = tween == null ? DOTween.Sequence() : tween;
        Sequence s = (Sequence)tween;
        return s.PrependCallback(t);
    }
    public Sequence PrependInterval(float t)
    {
        tween = tween == null ? DOTween.Sequence() : tween;
        Sequence s = (Sequence)tween;
        return s.PrependInterval(t);
    }

}
