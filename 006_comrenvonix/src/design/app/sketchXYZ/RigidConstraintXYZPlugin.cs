/*
 * Constraint plugin that adds no behaviour beyond ConstraintXYZPlugin.
 */
namespace com.renvonix.design.app.sketchXYZ
{
    public class RigidConstraintXYZPlugin : ConstraintXYZPlugin
    {
        public RigidConstraintXYZPlugin()
        {
        }
    }
}
