using System;
using com.renvonix.utils;
using com.renvonix.engineering.client;

namespace com.renvonix.engineering.app
{
/** EquationEditorPlugin
  * This plugin is used as a default plugin for the equation mediator.  Using this plugin avoids a
  * bunch of messy extra switches in most of the other plugins for the constraints.  Since all of the
  * mouse events are passed to the equation editor, all references to the context are translated to
  * the equation editing context instead.  This allows most plugins to not know about equation editing.
  */
public sealed class EquationEditorPlugin : SelectionPlugin
{
	/// <summary>
	/// While equation editing runs, this plugin does nothing with the mouse and only waits for the
	/// mediator to end.
	/// </summary>
	private EquationEditorMediator mediator;
	private MediatorObserver observer;

	public EquationEditorPlugin(EquationEditorMediator mediator)
	{	this.mediator = mediator;
		observer = new EditorObserver(this, mediator);
	}

	public override void click(int currentX, int currentY) {}
	public void doubleclick(int currentX, int currentY) {}
	public override void initialize(BlockListener listener) { base.initialize(listener, ""); }
	public override void terminate() {
		// The observer is detached before cancel so that cancelling cannot call back into a plugin
		// that is shutting down.
		mediator.deleteObserver(observer);
		mediator.cancel();
		base.terminate();
	}
	public override void updateMoveLocation(int currentX, int currentY) {}

	private class EditorObserver : MediatorObserver
	{
		private EquationEditorPlugin plugin;

		public EditorObserver(EquationEditorPlugin plugin, Mediator mediator) : base(mediator)
		{	this.plugin = plugin;
		}

		/// <summary>
		/// When the mediator stops being active the listener goes back to its default plugin; a
		/// null listener means the plugin has already been let go, so nothing is done.
		/// </summary>
		public override void updateMediatorObserver(Mediator target, Object argument)
		{	if ( !target.isActive() && plugin.getListener() != null )
				plugin.getListener().setDefaultPlugin();
		}
	}

}
}
