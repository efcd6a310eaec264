/*
 * Keeps a selection plugin active while an equation editor mediator runs, ignoring clicks and
 * mouse moves in the sketch. The constructor builds a MediatorEndObserver that switches the
 * listener to the default plugin once the mediator is no longer active. terminate detaches that
 * observer before cancelling the mediator, so a notification from the cancel no longer reaches it.
 */
using System.ComponentModel;

using com.ms.vjsharp.cor;

using com.renvonix.engineering.client;
using com.renvonix.utils;

namespace com.renvonix.design.app.sketchXYZ
{
	public sealed class EquationEditorPlugin : SelectionPlugin
	{
		public EquationEditorPlugin(EquationEditorMediator mediator)
		{
			this.mediator = mediator;
			observer = new EquationEditorPlugin.MediatorEndObserver(this, mediator);
		}
		
		/// <summary>
		/// Empty override swallows clicks so base selection does not run while the editor is open.
		/// </summary>
		[JavaFlags(4)]
		public override void click(int currentX, int currentY)
		{
		}
		
		[JavaFlags(4)]
		public void  doubleclick(int currentX, int currentY)
		{
		}
		
		[JavaFlags(4)]
		public override void  initialize(SketchXYZListener listener)
		{
			// Starts with an empty action name, unlike the other plugins, which pass an action
			// key.
			base.initialize(listener, "");
		}
		
		[JavaFlags(4)]
		public override void  terminate()
		{
			mediator.deleteObserver(observer);
			mediator.cancel();
			base.terminate();
		}
		
		[JavaFlags(4)]
		public override void  updateMoveLocation(int currentX, int currentY)
		{
		}
		
		private EquationEditorMediator mediator;
		private MediatorObserver observer;
		[JavaFlags(32)]
		[InnerAttribute]
		public class MediatorEndObserver:MediatorObserver
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private EquationEditorPlugin plugin;
			
			public override void  updateMediatorObserver(Mediator target, System.Object argument)
			{
				// Acts only once the mediator has ended, and only if the plugin still has a
				// listener to switch.
				if (!target.isActive() && plugin.getListener() != null)
				{
					plugin.getListener().setDefaultPlugin();
				}
			}
			
			public MediatorEndObserver(EquationEditorPlugin plugin, Mediator mediator):base(mediator)
			{
				this.plugin = plugin;
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
