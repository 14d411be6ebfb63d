/* This class is an example how you should implement inherited classes from SkinnedDecalsMeshRenderer,
 * be sure you have overridden methods, for example: RefreshSkinnedDecalsMeshData()
 */

using UnityEngine;
using Edelweiss.DecalSystem;

/// <summary>
/// Adds no overrides; all behaviour comes from SkinnedDecalsMeshRenderer.
/// </summary>
public class DS_SkinnedDecalsMeshRenderer : SkinnedDecalsMeshRenderer
{

}
