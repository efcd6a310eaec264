/*
 * Selection plugin for the block offset action that takes a BlockOffsetMediator from the context,
 * activates it and watches it through a nested observer. initialize must run before
 * postInitialize, which feeds the observer once with no argument so the plugin starts from the
 * mediator's current state. When the mediator is inactive, a notification returns the listener to
 * its default plugin; otherwise it sets the pick mode and previews the offset figure. terminate
 * detaches the observer, cancels the mediator and marks its selection invalid.
 */
using System.ComponentModel;
using System.ComponentModel.Design;



using com.ms.vjsharp.lang;

namespace com.renvonix.engineering.app
{
	public sealed class BlockOffsetPlugin : SelectionPlugin
	{
		/// <summary>
		/// Key for the primitive-selection hint, registered in initHints and used to refresh that
		/// hint.
		/// </summary>
		public static readonly com.renvonix.utils.InterestArea SELECT_PRIMITIVE_LIST = new com.renvonix.utils.InterestArea();
		private com.renvonix.constraint.IReferencePointUV figureStartPoint;

		private com.renvonix.engineering.client.BlockOffsetMediator mediator;

		private com.renvonix.utils.MediatorObserver helper;

		public override bool getMultiSelect()
		{
			return true;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  initialize(BlockListener listener)
		{
			base.initialize(listener, "ACTION_BlockOffsetPlugin");
			initMediator();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  initHints()
		{
			base.initHints();
			BlockListener hintListener=getListener();
			hintListener.addHintString(BlockOffsetPlugin.SELECT_PRIMITIVE_LIST, com.renvonix.executive.locale.LString.getLocalizedString("DLG_BlockOffsetPlugin_979"));
			getListener().updateHint(BlockOffsetPlugin.SELECT_PRIMITIVE_LIST);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  postInitialize()
		{
			helper.updateMediatorObserver(mediator, null);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  terminate()
		{
            // Detached first, so this plugin stops observing before it cancels the mediator.
            mediator.deleteObserver(helper);
            mediator.cancel();
			mediator.setIsSelectionValid(false);
			base.terminate();
		}
		
		private void  initMediator()
		{
			mediator = getContext().getBlockOffsetMediator();
            mediator.activate();
			helper=new BlockOffsetPlugin.OffsetMediatorObserver(this, mediator);
		}

		public BlockOffsetPlugin()
		{
		}
		
		[com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaFlags(32)]
		public class OffsetMediatorObserver : com.renvonix.utils.MediatorObserver
		{
			public override void  updateMediatorObserver(com.renvonix.utils.Mediator target, object argument)
			{
				if (!plugin.mediator.isActive())
				{
					plugin.getListener().setDefaultPlugin();
				}
				else
				{
					// Start-point picking is on only while no filtered primitive is selected.
					plugin.setPickStartMode(plugin.mediator.getFilteredSelectedPrimitives().isEmpty());
					try
					{
						com.renvonix.geometry.FigureUV offsetFigure=plugin.mediator.getOffsetFigure();
						// A null figure leaves hint and preview unchanged.
						if (offsetFigure != null)
						{
							plugin.getListener().updateHint(BlockOffsetPlugin.SELECT_PRIMITIVE_LIST);
							plugin.getListener().updatePreview(offsetFigure);
						}
					}
					catch (com.renvonix.topology.TopologyException)
					{
						// Reached when building the figure throws a topology error: a warning box
						// is shown and the preview is left as it was.
						com.renvonix.ui.FlatMessageBox.show(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_OFFSET_ERROR"), com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_OFFSET_1"), 48);
					}
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private BlockOffsetPlugin plugin;

			public OffsetMediatorObserver(BlockOffsetPlugin owner, com.renvonix.utils.Mediator observedMediator) : base(observedMediator)
			{
				plugin = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}
		}
	}
}
