/* This class is an example how you should implement inherited classes from DecalProjectorComponent,
 * but be sure your call writes all valid properties into DecalProjectorComponent's fields
 */

using UnityEngine;
using Edelweiss.DecalSystem;

/// <summary>
/// Adds nothing; every field and behaviour comes from DecalProjectorComponent.
/// </summary>
public class DS_DecalProjector : DecalProjectorComponent
{

}
