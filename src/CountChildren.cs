///<summary>
///Counts how many children are on an object.
///</summary>
using System;
using UnityEngine;

/// <summary>
/// Only holds settings in the inspector; no counting is done by the code shown.
/// </summary>
[Serializable]
public class CountChildren : MonoBehaviour
{
    public int totalChildren;
    public Transform parentObject;
    public bool nameChildren = false;
    public bool numberNameChildren = false;
    public string childName = string.Empty;
}
