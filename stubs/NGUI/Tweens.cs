// Stand-in for the NGUI user-interface package's tweens: UITweener, TweenAlpha, TweenVolume and EventDelegate.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    private readonly Callback callback;

    public EventDelegate(Callback callback) { this.callback = callback; }

    public static void Set(List<EventDelegate> list, Callback callback)
    {
        list.Clear();
        list.Add(new EventDelegate(callback));
    }

    internal void Execute() { callback(); }
}

// While enabled, moves its value from "from" to "to" over the duration, then sets "to", disables itself and runs onFinished.
public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    private float factor;

    // Gets or adds the tween, and restarts it from the beginning with the given duration, keeping from and to.
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T tween = go.GetComponent<T>();
        if (tween == null) tween = go.AddComponent<T>();
        tween.duration = duration;
        tween.factor = 0f;
        tween.enabled = true;
        return tween;
    }

    public void ResetToBeginning()
    {
        factor = 0f;
        Sample(0f);
    }

    public void PlayForward() { enabled = true; }

    protected abstract void Sample(float factor);

    private void Update()
    {
        factor = duration > 0f ? Mathf.Clamp(factor + Time.deltaTime / duration, 0f, 1f) : 1f;
        Sample(factor);
        if (factor < 1f) return;
        enabled = false;
        foreach (EventDelegate finished in onFinished.ToArray()) finished.Execute();
    }
}

// Tweens the alpha of the UIWidget on its object.
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    public float value
    {
        get { return GetComponent<UIWidget>().alpha; }
        set { GetComponent<UIWidget>().alpha = value; }
    }

    protected override void Sample(float factor) { value = from + (to - from) * factor; }
}

// Tweens the volume of the AudioSource on its object; a fade that ends at 0 disables that AudioSource.
public class TweenVolume : UITweener
{
    public float from = 1f;
    public float to = 1f;

    public float value
    {
        get { return GetComponent<AudioSource>().volume; }
        set { GetComponent<AudioSource>().volume = value; }
    }

    protected override void Sample(float factor)
    {
        value = from + (to - from) * factor;
        if (factor >= 1f && to == 0f) GetComponent<AudioSource>().enabled = false;
    }
}
