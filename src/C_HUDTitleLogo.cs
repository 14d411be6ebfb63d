using UnityEngine;

[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDTitleLogo : MonoBehaviour
{
  /// <summary>
  /// Static handle set on every enable, so it points at whichever instance was enabled last.
  /// </summary>
  public static C_HUDTitleLogo I = null;
  [HideInInspector]
  public PanelTween PT;

  private void OnEnable() {
    I = this;
    PT = GetComponent<PanelTween>(); 
  }
}
