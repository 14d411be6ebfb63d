/* This class is an example how you should implement inherited classes from Decals,
 * but be sure your call writes a valid DecalsMeshRenderer (or inherited type) component 
 * with valid settings into a GameObject
 */

using UnityEngine;
using Edelweiss.DecalSystem;

public class DS_Decals : Decals
{
    /// <summary>
    /// Overridden so the renderer added to a_GameObject is the DS_DecalsMeshRenderer subclass,
    /// returned as the base type.
    /// </summary>
    protected override DecalsMeshRenderer AddDecalsMeshRendererComponentToGameObject(GameObject a_GameObject)
    {
        return a_GameObject.AddComponent<DS_DecalsMeshRenderer>();
    }
}
