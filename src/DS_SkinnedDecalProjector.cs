/* This class is an example how you should implement inherited classes from SkinnedDecalProjectorComponent,
 * but be sure your call writes all valid properties into SkinnedDecalProjectorComponent's fields
 */

using UnityEngine;
using Edelweiss.DecalSystem;

/// <summary>
/// Adds nothing; every field and behaviour comes from SkinnedDecalProjectorComponent.
/// </summary>
public class DS_SkinnedDecalProjector : SkinnedDecalProjectorComponent
{

}
