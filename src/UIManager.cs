/*
 * Keeps a back-navigation stack of panel groups that survives scene loads. Callers push the panels
 * to return to with ContainersToGoBackToLater. GoBack fades out every PanelTween in the scene,
 * fades in the most recently pushed group, and pops that group.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UIManager : MonoBehaviour
{
    public static UIManager I = null;
    /// <summary>
    /// Each entry is one group pushed together, and the last entry is the next GoBack target.
    /// </summary>
    public List<List<PanelTween>> LastWindows = new List<List<PanelTween>>();

    private void OnEnable()
    {
        I = this;

        DontDestroyOnLoad(this);
    }

    public void GoBack()
    {
        // An empty stack leaves the screen unchanged.
        if (LastWindows.Count <= 0) { return; }
        foreach (PanelTween pt in FindObjectsOfType(typeof(PanelTween)))
        {
            pt.FadeContainerOut();
        }
        // The target group gets its fade in after the global fade out, and each fade stops that
        // panel's previous tween, so the group ends visible.
        foreach (PanelTween pt in LastWindows[LastWindows.Count - 1])
        {
            Debug.Log("Dequeing to " + pt.name + " with new index " + LastWindows.Count);
            pt.FadeContainerIn();
        }
        LastWindows.RemoveAt(LastWindows.Count - 1);
    }

    public void ContainersToGoBackToLater(params PanelTween[] panelTween)
    {
        LastWindows.Add(panelTween.ToList());
    }

    public void FadeInContainers(params PanelTween[] panels)
    {
        foreach (PanelTween panel in panels)
        {
            panel.FadeContainerIn();
        }
    }

    public void FadeOutContainerWithTime(PanelTween panel, float fadeTime)
    {
        panel.FadeContainerOutWithTime(fadeTime);
    }

    public void FadeOutContainers(params PanelTween[] panels)
    {
        foreach (PanelTween panel in panels)
        {
            panel.FadeContainerOut();
        }
    }

    public void FadeOutAllContainers()
    {
        foreach (PanelTween pt in FindObjectsOfType(typeof(PanelTween)))
        {
            pt.FadeContainerOut();
        }
    }
}
