/* This class is an example how you should implement inherited classes from DecalsMeshRenderer,
 * be sure you have overridden methods, for example: RefreshDecalsMeshData()
 */

using UnityEngine;
using Edelweiss.DecalSystem;

/// <summary>
/// Adds no overrides; all behaviour comes from DecalsMeshRenderer.
/// </summary>
public class DS_DecalsMeshRenderer : DecalsMeshRenderer
{

}
