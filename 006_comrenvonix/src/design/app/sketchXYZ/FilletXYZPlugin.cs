/*
 * Drives the interactive fillet tool in the sketch: it activates the context's fillet mediator,
 * lets the user pick several figures, and responds to the mediator's state through a nested
 * observer. When the mediator goes inactive the listener switches back to its default plugin;
 * otherwise pick-start mode follows whether any fillet primitives are chosen yet. The current
 * interest area is kept on the mediator rather than on the plugin, and terminate detaches the
 * observer before cancelling the mediator.
 */
using System.ComponentModel;
using java.util;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.design.client.sketchXYZ;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.wfc.app;
using com.fenvovio.jgl;

namespace com.renvonix.design.app.sketchXYZ
{
	public sealed class FilletXYZPlugin : SelectionPlugin
	{
		[JavaFlags(32)]
		public class FilletMediatorObserver : MediatorObserver
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private FilletXYZPlugin plugin;

			/// <summary>
			/// An inactive mediator ends the tool. Otherwise pick-start mode is on only while the
			/// fillet list is empty, and a full listener refresh happens only when the mediator's
			/// interest area is UPDATE.
			/// </summary>
			public override void updateMediatorObserver(Mediator mediator, object argument)
			{
				bool mediatorInactive = !mediator.isActive();
				if (mediatorInactive)
				{
					this.plugin.getListener().setDefaultPlugin();
				}
				else
				{
					FilletXYZMediator filletXYZMediator = (FilletXYZMediator)mediator;
					Sequence filletPrimitives = filletXYZMediator.getFilletPrimitives();
					this.plugin.setPickStartMode(filletPrimitives.isEmpty());
					bool isUpdate = mediator.getCurrentInterestArea() == SketchXYZMediator.UPDATE;
					if (isUpdate)
					{
						this.plugin.getListener().updateAll();
					}
				}
			}

			public FilletMediatorObserver(FilletXYZPlugin plugin, Mediator dummy0) : base(dummy0)
			{
				this.plugin = plugin;
				bool noPlugin = plugin == null;
				if (noPlugin)
				{
					ObjectImpl.getClass(plugin);
				}
			}
		}

		public static readonly InterestArea PICK_FILLET_FIGURE = new InterestArea();

		private FilletXYZMediator mediator;

		private MediatorObserver helper;

		/// <summary>
		/// Lasso dragging is disabled from construction onward.
		/// </summary>
		public FilletXYZPlugin()
		{
			this.enableLassoDragging(false);
		}

		public void cancel()
		{
			this.mediator.cancel();
		}

		public SketchXYZMediator getMediator()
		{
			return this.mediator;
		}

		public override bool getMultiSelect()
		{
			return true;
		}

		public override bool isSelectAllAllowed()
		{
			return false;
		}

		[JavaFlags(0)]
		public override string getDefaultCursorID()
		{
			return "FILLET2D_CURSOR";
		}

		[JavaFlags(4)]
		public override void initialize(SketchXYZListener listener)
		{
			base.initialize(listener, "ACTION_Fillet2DPlugin");
			this.initMediator();
		}

		[JavaFlags(4)]
		public override void initHints()
		{
			SketchXYZListener listener = this.getListener();
			listener.@addHintString(FilletXYZPlugin.PICK_FILLET_FIGURE, LString.getLocalizedString("DLG_Fillet2DPlugin_1043"));
			listener.updateHint(FilletXYZPlugin.PICK_FILLET_FIGURE);
		}

		/// <summary>
		/// Calls the observer directly once, with the current primitive selection, so the plugin's
		/// mode matches the mediator before any change notification arrives.
		/// </summary>
		[JavaFlags(4)]
		public override void postInitialize()
		{
			this.helper.updateMediatorObserver(this.mediator, this.mediator.getContext().getPrimitiveSelection());
		}

		[JavaFlags(4)]
		public override void terminate()
		{
			this.mediator.deleteObserver(this.helper);
			this.mediator.cancel();
			base.terminate();
		}

		/// <summary>
		/// Interest areas are stored on the mediator instead of on this plugin.
		/// </summary>
		[JavaFlags(4)]
		public override void setCurrentInterestArea(InterestArea currentInterestArea)
		{
			this.mediator.setCurrentInterestArea(currentInterestArea);
		}

		/// <summary>
		/// The context selection is cleared after activation, so the fillet starts with no figures
		/// picked.
		/// </summary>
		private void initMediator()
		{
			this.mediator = this.getContext().getFilletXYZMediator();
			this.mediator.activate();
			this.getContext().clearSelection();
			this.helper = new FilletXYZPlugin.FilletMediatorObserver(this, this.mediator);
		}
	}
}
