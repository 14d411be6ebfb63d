/* This class is an example how you should implement inherited classes from SkinnedDecals,
 * but be sure your call writes a valid SkinnedDecalsMeshRenderer (or inherited type) component 
 * with valid settings into a GameObject
 */

using UnityEngine;
using Edelweiss.DecalSystem;

public class DS_SkinnedDecals : SkinnedDecals
{
    /// <summary>
    /// Overridden so the renderer added to a_GameObject is the DS_SkinnedDecalsMeshRenderer
    /// subclass, returned as the base type.
    /// </summary>
    protected override SkinnedDecalsMeshRenderer AddSkinnedDecalsMeshRendererComponentToGameObject(GameObject a_GameObject)
    {
        return a_GameObject.AddComponent<DS_SkinnedDecalsMeshRenderer>();
    }
}
