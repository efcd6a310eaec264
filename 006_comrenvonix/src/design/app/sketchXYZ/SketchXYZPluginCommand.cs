/*
 * Wraps one sketch plugin class as a menu command for the 3D sketch editor. execute creates a
 * fresh instance of the class by reflection and hands it to the editor. isActive and isAvailable
 * query the editor's current viewer listener to decide how the menu item is shown. The
 * construction flag both configures new figure plugins and must match a running one for the
 * command to count as active.
 */
namespace com.renvonix.design.app.sketchXYZ
{
	using com.renvonix.design.client;
	using com.renvonix.design.client.sketchXYZ;
	using com.renvonix.ui;
	using com.renvonix.ui.directX;
	using com.ms.vjsharp.cor;

	/// <summary> A sketch plugin command.
	/// </summary>
	public class SketchXYZPluginCommand : MenuCommand
	{
		[JavaFlags(4)]
		public DesignEditor editor;
		private java.lang.Class pluginClass;
		private bool queryEdit;
		private bool isConstructionPlugin;
		private SketchXYZContext context;
		/// <summary>
		/// Defaults are queryEdit true and construction mode off.
		/// </summary>
		public SketchXYZPluginCommand(DesignEditor editor, java.lang.Class pluginClass) : this(editor, pluginClass, true, false)
		{
		}
		
		public SketchXYZPluginCommand(DesignEditor editor, java.lang.Class pluginClass, bool
			 queryEdit) : this(editor, pluginClass, queryEdit, false)
		{
		}
		
		public SketchXYZPluginCommand(DesignEditor editor, java.lang.Class pluginClass, bool
			 queryEdit, bool isConstructionPlugin)
		{
			this.editor = editor;
			this.pluginClass = pluginClass;
			this.queryEdit = queryEdit;
			this.isConstructionPlugin = isConstructionPlugin;
		}
		
		/// <summary>
		/// Starts a new plugin of this command's class in the 3D sketch, figure plugins in the
		/// command's construction mode.
		/// </summary>
		public override void execute()
		{
			// newInstance needs a public no-argument constructor, and the cast fails if the class
			// is not a SketchXYZPlugin.
			SketchXYZPlugin plugin = (SketchXYZPlugin)pluginClass.newInstance();
			if (plugin is FigurePrimitivePlugin)
			{
				((FigurePrimitivePlugin)plugin).setIsConstructionMode(isConstructionPlugin);
			}
			editor.setSketchPlugin(plugin, queryEdit);
			// Cached after the plugin is installed, so getSketchXYZContext returns null before the
			// first execute.
			this.context = editor.getSketchXYZContext();
		}
		
		public override bool isActive()
		{
			if (!editor.isSketchingXYZ()) return false;
			SketchXYZListener listener = (SketchXYZListener)(editor.getViewer().getCurrentListener());
			SketchXYZPlugin plugin = listener.getActivePlugin();
			// isInstance also matches subclasses. For figure plugins the construction flag must
			// agree too, so a construction command and a display command for the same class are
			// never both active.
			bool result = plugin != null && this.pluginClass.isInstance(plugin);
			if (result && plugin is FigurePrimitivePlugin)
			{
				result = this.isConstructionPlugin == ((FigurePrimitivePlugin)plugin).isInConstructionMode();
			}
			return result;
		}
		
		public override bool isAvailable()
		{
			if (!com.renvonix.client.ClientContext.getSingleton().mayUseAdvancedPartModeling()) return false;
			if (this.editor.isSketching()) return false;
			GeometryListener currentListener = editor.getViewer().getCurrentListener();
			SketchXYZListener sketchListener = null;
			if (currentListener is SketchXYZListener)
			{
				sketchListener = (SketchXYZListener)currentListener;
			}
			// When a 3D sketch listener already accepts the class, only the primitive count is
			// checked; otherwise the editor must also allow the plugin.
			if (sketchListener != null && sketchListener.isPluginAvailable(pluginClass))
			{
				return this.editor.getPrimitiveXYZCount() >= this.getMinPrimitiveCount();
			}
			else
			{
				return ((sketchListener == null) || sketchListener.isPluginAvailable(pluginClass)) && this.editor.getPrimitiveXYZCount
					() >= this.getMinPrimitiveCount() && editor.isSketchXYZPluginAvailable(pluginClass);
			}
		}
		
		public override bool isRequired()
		{
			return editor.isRequired();
		}
		
		public virtual renvonix.design.client.sketchXYZ.SketchXYZContext getSketchXYZContext()
		{
			return this.context;
		}
		
		public override renvonix.utils.Alerter getAlerter()
		{
			GeometryListener listener = editor.getViewer().getCurrentListener();
			return editor.getViewer().getAlerter();
		}
		
		public override bool isStateful()
		{
			return true;
		}
		
		/// <summary>
		/// Subclasses raise this to require that many 3D primitives before the command is
		/// available.
		/// </summary>
		[JavaFlags(4)]
		public virtual int getMinPrimitiveCount()
		{
			return 0;
		}
	}
}
