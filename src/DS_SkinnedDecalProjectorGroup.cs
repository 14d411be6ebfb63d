/* This class is an example how you should implement inherited classes from SkinnedDecalProjectorGroup,
 * but be sure your call writes all valid properties into SkinnedDecalProjectorGroup's fields
 */

using UnityEngine;
using Edelweiss.DecalSystem;

/// <summary>
/// Adds nothing; every field and behaviour comes from SkinnedDecalProjectorGroup.
/// </summary>
public class DS_SkinnedDecalProjectorGroup : SkinnedDecalProjectorGroup
{

}
