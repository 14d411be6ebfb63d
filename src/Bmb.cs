using UnityEngine;


/// <summary>
/// Basic Monobehaviour
/// </summary>
public class Bmb : MonoBehaviour
{
    /// <summary>
    /// Transform pointing to this MonoBehaviour
    /// </summary>
    [HideInInspector]
    public Transform ThisT;


    /// <summary>
    /// On awake find ThisT
    /// </summary>
    protected virtual void Awake()
    {
        // Cached once here; subclasses overriding Awake must call base.Awake or ThisT stays null.
        this.ThisT = this.transform;
    }
}
