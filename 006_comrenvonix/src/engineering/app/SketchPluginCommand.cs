/*
 * Wraps one plugin class as a sketch command. Executing it creates a fresh instance by reflection,
 * sets its construction mode when it is a primitive plugin, and hands it to the browser. isActive
 * reports whether the listener's active plugin has that class and mode. isAvailable decides from
 * the browser's sketch state, the current listener and a minimum primitive count. The block
 * definition context is captured after each execution for subclasses.
 */
using System.Windows.Forms;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.ms.com;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.ms.win32;

namespace com.renvonix.engineering.app
{
	public class SketchPluginCommand : SketchCommand
	{
		private EngineeringBrowser engineeringBrowser;
		/// <summary>
		/// Instantiated on each execute and matched with isInstance, so an active plugin of a
		/// subclass also counts as active.
		/// </summary>
		private java.lang.Class pluginClass;
		/// <summary>
		/// Applied to new primitive plugins, and isActive requires their construction mode to match
		/// it.
		/// </summary>
		private bool isConstructionPlugin;
		private BlockDefinitionContext context;

		/// <summary>
		/// Defaults to queryEdit true with construction off.
		/// </summary>
		public SketchPluginCommand(EngineeringBrowser engineeringBrowser, java.lang.Class pluginClass) : this(engineeringBrowser, pluginClass, true, false)
		{
		}

		public SketchPluginCommand(EngineeringBrowser engineeringBrowser, java.lang.Class pluginClass, bool queryEdit) : this(engineeringBrowser, pluginClass, queryEdit, false)
		{
		}

		public SketchPluginCommand(EngineeringBrowser engineeringBrowser, java.lang.Class pluginClass, bool queryEdit, bool isConstructionPlugin) : base(engineeringBrowser)
		{
			this.engineeringBrowser = engineeringBrowser;
			this.pluginClass = pluginClass;
			this.queryEdit = queryEdit;
			this.isConstructionPlugin = isConstructionPlugin;
		}

		/// <summary>
		/// Starts a new plugin of this command's class in the sketch, primitive plugins in the
		/// command's construction mode; the sketch's context is kept for subclasses.
		/// </summary>
		public override void execute(object argument)
		{
			// The cast throws if the class does not produce a BlockDefinitionPlugin.
			BlockDefinitionPlugin plugin = (BlockDefinitionPlugin)pluginClass.newInstance();
			if (plugin is BlockPrimitivePlugin)
			{
				((BlockPrimitivePlugin)plugin).setIsConstructionMode(isConstructionPlugin);
			}
			engineeringBrowser.setSketchPlugin(plugin, queryEdit);
			// Read after setSketchPlugin so it reflects the sketch holding the new plugin;
			// getBlockDefinitionContext returns null until execute has run.
			this.context = engineeringBrowser.getBlockDefinitionContext();
		}

		public override bool isActive()
		{
			bool active;
			if (engineeringBrowser.isSketching())
			{
				BlockListener listener = (BlockListener)engineeringBrowser.getViewer().getCurrentListener();
				BlockDefinitionPlugin plugin = listener.getActivePlugin();
				active = (plugin != null) && pluginClass.isInstance(plugin);
				if (active && (plugin is BlockPrimitivePlugin))
				{
					// if is construction mode on, wouldn't be in construction plugin, and vice versa
					bool inConstructionMode = ((BlockPrimitivePlugin) plugin).isInConstructionMode();
					// x ^ y ^ true is true exactly when x equals y. For a construction command, a
					// plugin in construction mode gives true ^ true ^ true = true; one not in
					// construction mode gives true ^ false ^ true = false.
					active  &= isConstructionPlugin ^ inConstructionMode ^ true; 
				}
			}
			else
				active = false;
			return active;
		}
		
		public override bool isAvailable()
		{
            bool available;
            // The command is never available while sketching in XYZ.
            if (engineeringBrowser.isSketchingXYZ())
            {
                available = false;
            }
            else
            {
                GeometryListener trackingListener;
                BlockListener listener;
                trackingListener = engineeringBrowser.getViewer().getCurrentListener();
                listener = null;
                if (trackingListener is BlockListener)
                    listener = (BlockListener)trackingListener;
                // When the current listener can switch to this plugin class directly, only the
                // primitive count matters.
                if (listener != null && listener.isPluginAvailable(pluginClass) && listener.canSwitchToSketchPlugin(pluginClass))
                    available = engineeringBrowser.getPrimitiveCount() >= getMinPrimitiveCount();
                else if (listener == null || listener.isPluginAvailable(pluginClass))
                {
                    if (engineeringBrowser.isSelectingSketchPlane())
                        available = false;
                    else
                    {
                        available = (engineeringBrowser.getPrimitiveCount() >= getMinPrimitiveCount()) && engineeringBrowser.isSketchPluginAvailable(pluginClass);
                    }
                }
                else
                    available = false;
            }
			return available;
		}

		public override bool isRequired()
		{
			return engineeringBrowser.isRequired();
		}
 
		public virtual BlockDefinitionContext getBlockDefinitionContext()
		{
			return context;
		}

		//we add getMinPrimitiveCount() here
		public virtual int getMinPrimitiveCount()
		{
			return 0;
		}
	}
}
