using UnityEngine;

///<summary>
///Display the distance between two transforms
///</summary>
public class DisplayDistance : MonoBehaviour
{
    /// <summary>
    /// Holds two transforms and the distance between them, kept up to date every frame.
    /// </summary>
    public Transform transformOne;
    public Transform transformTwo;
    public double distance;

    void Update()
    {
        distance = Vector3.Distance(transformOne.position, transformTwo.position);
    }
}
