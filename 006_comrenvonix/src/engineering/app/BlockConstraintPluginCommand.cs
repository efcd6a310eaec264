/*
 * A sketch plugin command that hands its browser and plugin class to the base command, with fixed
 * true and false flags, and reports a minimum primitive count of one.
 */
namespace com.renvonix.engineering.app
{
    using System.Runtime.CompilerServices;

    public class BlockConstraintPluginCommand : SketchPluginCommand
    {
        public BlockConstraintPluginCommand(EngineeringBrowser engineeringBrowser, java.lang.Class pluginClass) : base(engineeringBrowser, pluginClass, true, false)
        {
        }

        public override int getMinPrimitiveCount()
        {
            // Overrides the base class's value, so this command reports a minimum of one
            // primitive.
            return 1;
        }
    }
}
