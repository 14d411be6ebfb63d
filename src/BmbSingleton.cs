using System;
using UnityEngine;


/// <summary>
/// Creates a base Singleton
/// </summary>
public abstract class BmbSingleton<T> : Bmb where T : MonoBehaviour
{
    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <value>The instance.</value>
    public static T I { get; private set;}


    /// <summary>
    /// awake.
    /// </summary>
    protected override void Awake ()
    {
        base.Awake ();

        // Singleton
        if (I != null) {
            // A second instance throws here, after base.Awake, and leaves the first one as I.
            throw new Exception("You have two or more " + this.GetType() + " instances in your hierarchy, one in " + this.name + " and one in " + I.name);
		}

        // The cast yields null when this object is not a T, which the next check turns into an
        // exception.
        I = this as T;

        if (I == null) {
			throw new Exception(this + " is derived from BmbSingleton<" + typeof(T) + "> when it should be derived from BmbSingleton<" + GetType() + ">");
		}
    }
}
