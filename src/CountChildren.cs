///<summary>
///Counts how many children are on an object.
///</summary>
using System;
using UnityEngine;

/// <summary>
/// At start counts parentObject's children and, where nameChildren is set, names each one childName, numbered
/// from 0 where numberNameChildren is set.
/// </summary>
[Serializable]
public class CountChildren : MonoBehaviour
{
    public int totalChildren;
    public Transform parentObject;
    public bool nameChildren = false;
    public bool numberNameChildren = false;
    public string childName = string.Empty;

    void Start()
    {
        totalChildren = parentObject.childCount;
        if (nameChildren)
        {
            for (int i = 0; i < totalChildren; i++)
            {
                parentObject.GetChild(i).name = numberNameChildren ? childName + i : childName;
            }
        }
    }
}
