using UnityEngine;

///<summary>
///Display the distance between two transforms
///</summary>
public class DisplayDistance : MonoBehaviour
{
    /// <summary>
    /// Holds two transforms and a distance field; the shown code never computes it.
    /// </summary>
    public UnityEngine.Transform transformOne;
    public UnityEngine.Transform transformTwo;
    public double distance;
}
