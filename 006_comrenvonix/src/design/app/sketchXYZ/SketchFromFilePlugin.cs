/*
 * Ties the plugin's life to the shared SketchFromFileMediator. initialize takes the mediator from
 * the listener's context and creates an observer bound to it. When an update finds the mediator
 * inactive, that observer switches the listener back to its default plugin.
 */
namespace com.renvonix.design.app.sketchXYZ
{
	using System;
	using System.Drawing;
	using com.ms.com;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.renvonix.design.client.sketchXYZ;
	using Image = System.Drawing.Image;
	using Rectangle = System.Drawing.Rectangle;

	public class SketchFromFilePlugin : SelectionPlugin
	{
		private com.renvonix.utils.MediatorObserver mediatorObserver;
		private SketchFromFileMediator mediator;

		public override void initialize(SketchXYZListener listener)
		{
			base.initialize(listener);
			SketchFromFileMediator newMediator = listener.getContext().getSketchFromFileMediator();
			initializeMediatorObserver(newMediator);
		}

		private void initializeMediatorObserver(SketchFromFileMediator targetMediator)
		{
			mediator = targetMediator;
			mediatorObserver = new SketchFromFileMediatorObserver(this, mediator);
		} 


		/// <summary>
		/// The observer is removed before cancel, so any update raised by cancel no longer reaches
		/// updateMediatorObserver and cannot trigger setDefaultPlugin during teardown.
		/// </summary>
		public override void terminate()
		{
			mediator.deleteObserver(mediatorObserver);
			mediator.cancel();
			base.terminate();
		}



		public SketchFromFilePlugin() : base()
		{
			mediatorObserver = null;
		}


		public class SketchFromFileMediatorObserver : com.renvonix.utils.MediatorObserver
		{
			private SketchFromFilePlugin plugin;

			public override void updateMediatorObserver(com.renvonix.utils.Mediator source, System.Object argument)
			{
				// The source and argument are ignored; only the mediator's active state decides
				// the outcome.
				if (!plugin.mediator.isActive())
					plugin.getListener().setDefaultPlugin();
			}

			public SketchFromFileMediatorObserver(SketchFromFilePlugin plugin, com.renvonix.utils.Mediator observedMediator): base(observedMediator)
			{
				this.plugin = plugin;
			}
		} // End of inner class
	} // End of SketchFromFilePlugin
} // End of root namespace
