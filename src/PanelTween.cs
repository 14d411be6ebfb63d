/*
 * Fades a UIWidget's alpha with TweenAlpha. Each fade stops the tween this instance started last,
 * enables the widget, and tweens from the current alpha. When the fade finishes, the widget is
 * disabled if alpha is zero, so hidden panels stop drawing. SetAlpha applies a value at once with
 * the same check.
 */
using UnityEngine;

public class PanelTween : MonoBehaviour
{
    private UIWidget _container;
    private TweenAlpha _ta;

    /// <summary>
    /// Default fade duration in seconds, used by the parameterless fades and the static helpers.
    /// </summary>
    private const float TRANSITION_SPEED = 0.1f;

    public bool IsVisible {
        get {
            // Stays true mid fade out, for any alpha above zero.
            return _container.alpha > 0;
        }
    }

    public float Alpha
    {
        get
        {
            return _container.alpha;
        }
        set
        {
            _container.alpha = value;
        }
    }

    void OnEnable()
    {
        _container = GetComponent<UIWidget>();
    }

    void CheckEnablePanel()
    {
        _container.enabled = (Alpha > 0);
    }

    void OnLevelWasLoaded()
    {
        _container = GetComponent<UIWidget>();
    }

    public void SetAlpha(float alpha)
    {
        StopIfRunning();
        _container.alpha = alpha;
        CheckEnablePanel();
    }

    public void FadeContainerToAlpha(float targetAlpha, float time = TRANSITION_SPEED)
    {
        // A widget disabled by CheckEnablePanel at alpha 0 would not draw the fade, so it is
        // enabled first.
        _container.enabled = true;
        StopIfRunning();
        _ta = UITweener.Begin<TweenAlpha>(gameObject, time);
        _ta.from = Alpha;
        _ta.to = targetAlpha;
        // Set replaces earlier finish callbacks, so only the enable check runs when this fade
        // ends.
        EventDelegate.Set(_ta.onFinished, CheckEnablePanel);
    }

    public void FadeContainerIn(float time = TRANSITION_SPEED)
    {
        StopIfRunning();
        _container.enabled = true;
        _ta = UITweener.Begin<TweenAlpha>(gameObject, time);
        _ta.from = Alpha;
        _ta.to = 1;
        EventDelegate.Set(_ta.onFinished, CheckEnablePanel);
    }

    public void FadeContainerOut(float time = TRANSITION_SPEED)
    {
        StopIfRunning();
        _container.enabled = true;
        _ta = UITweener.Begin<TweenAlpha>(gameObject, time);
        _ta.from = Alpha;
        _ta.to = 0;
        EventDelegate.Set(_ta.onFinished, CheckEnablePanel);
    }

    public void FadeContainerOutWithTime(float time)
    {
        StopIfRunning();
        _container.enabled = true;
        _ta = UITweener.Begin<TweenAlpha>(gameObject, time);
        _ta.from = Alpha;
        _ta.to = 0;
        EventDelegate.Set(_ta.onFinished, CheckEnablePanel);
    }

    public void FadeContainerOutIn()
    {
        // Snaps to zero so the fade in always starts from invisible; for example, alpha 0.6 jumps
        // to 0 and then rises to 1.
        SetAlpha(0);
        FadeContainerIn(TRANSITION_SPEED);
    }

    void StopIfRunning()
    {
        // The field is null before the first fade.
        if (_ta != null)
        {
            _ta.enabled = false;
        }
    }

    public static void FadeInContainers(params PanelTween[] pts)
    {
        foreach (PanelTween panel in pts)
        {
            panel.FadeContainerIn(TRANSITION_SPEED);
        }
    }

    public static void FadeOutContainers(params PanelTween[] pts)
    {
        foreach (PanelTween panel in pts)
        {
            panel.FadeContainerOut(TRANSITION_SPEED);
        }
    }
}
