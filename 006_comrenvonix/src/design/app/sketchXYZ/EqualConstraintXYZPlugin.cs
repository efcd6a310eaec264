/*
 * Declares a constraint plugin that adds nothing and inherits all behaviour from
 * ConstraintXYZPlugin.
 */
namespace com.renvonix.design.app.sketchXYZ
{
    public class EqualConstraintXYZPlugin : ConstraintXYZPlugin
	{
	}
}
