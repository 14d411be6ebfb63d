/* This class is an example how you should implement inherited classes from DecalProjectorGroup,
 * but be sure your call writes all valid properties into DecalProjectorGroup's fields
 */

using UnityEngine;
using Edelweiss.DecalSystem;

/// <summary>
/// Adds nothing; every field and behaviour comes from DecalProjectorGroup.
/// </summary>
public class DS_DecalProjectorGroup : DecalProjectorGroup
{

}
