/*
 * Declares a coplanar plugin with no members, so it inherits every base behaviour, including
 * canApply returning false.
 */
namespace com.renvonix.design.app.sketchXYZ
{
	public class CoplanarConstraintXYZPlugin : ConstraintXYZPlugin
	{
	}
}
