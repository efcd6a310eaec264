/*
 * Shows a dialog page that lists the primitives to mirror and the chosen mirror axis, both taken
 * from a shared MirrorBlockMediator. Focusing either list box tells the mediator which role the
 * next canvas pick fills. The nested MirrorPageHelper reloads both boxes from the mediator on each
 * update and cancels the dialog once the mediator is inactive. show builds the page and opens it
 * in a dialog through PageHelper, using the helper the constructor created.
 */
using com.renvonix.ui;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using com.renvonix.executive.locale;
using com.renvonix.engineering.client;

namespace com.renvonix.engineering.app
{
	public class MirrorBlockPage : StandardPage
	{
		private BlockListener listener;
		private MirrorBlockMediator mediator;
		private com.renvonix.ui.PageHelper helper;

		private com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
		private FlatLabel label1 = new FlatLabel();
		private FlatLabel label2 = new FlatLabel();
		private FlatListBox mirrorAxis = new FlatListBox();
		private IconListBox primitiveList = new IconListBox();

		/// <summary>
		/// Order matters here. initForm lays out the controls before initMediator builds the
		/// helper, whose first refresh fills primitiveList and mirrorAxis.
		/// </summary>
		private MirrorBlockPage(BlockListener listener, MirrorBlockMediator mediator)
		{
			this.setLocalizationMode(2);
			this.mediator = mediator;
			this.listener = listener;
			this.initForm();
			this.setHelpID("Mirror_Figure");
			this.initMediator(mediator);
			this.setLayout(0);
		}

		public static void show(com.renvonix.ui.StandardBrowser owner, BlockListener listener, com.renvonix.engineering.client.BlockDefinitionContext context)
		{
			MirrorBlockPage p = new MirrorBlockPage(listener, context.getMirrorBlockMediator());
			// p.helper is already set at this point because the constructor ran initMediator.
			com.renvonix.ui.PageHelper.showPageInDialog(owner, p, p.helper);
		}

		private void initMediator(MirrorBlockMediator mediator)
		{
			helper = new MirrorPageHelper(this, mediator);
			// Giving the primitive list focus first starts the mediator in SET_PRIMITIVE_LIST, and
			// updatePageHelper(null) then loads the current values.
			this.childGotFocus(primitiveList);
			helper.updatePageHelper(null);
		}

		private void setMirrorAxis(object axis)
		{
			// A null axis leaves the box empty.
			mirrorAxis.removeAll();
			if (axis != null)
			{
				mirrorAxis.addItem(listener.adaptObject(axis));
			}
		}

		private void setPrimitiveList(Sequence primitives)
		{
			primitiveList.removeAll();
			// The list is rebuilt from scratch on every refresh, and each entry is converted for
			// display through listener.adaptObject.
			ForwardIterator iter = primitives.start();
			while (!iter.atEnd())
			{
				primitiveList.addItem(listener.adaptObject(iter.get()));
				iter.advance();
			}
		}

		public override void childGotFocus(Control child)
		{
			base.childGotFocus(child);
			// Focus on one of the two boxes switches the mediator's interest area. Focus on any
			// other control changes nothing.
			if (child == mirrorAxis)
			{
				this.mediator.setCurrentInterestArea(MirrorBlockMediator.SET_MIRROR_AXIS);
			}
			else if (child == primitiveList)
			{
				this.mediator.setCurrentInterestArea(MirrorBlockMediator.SET_PRIMITIVE_LIST);
			}
		}

		private void initForm()
		{
			// The multi-select primitive list sits at the top with label2 as its caption, and the
			// one-row axis box sits below with label1. Tab indices 1 and 3 follow that order.
			this.setSize(new Point(265, 129));
			this.setText(LString.getLocalizedString("Mirror_Figure"));
			label2.setControlID("label2");
			label2.setLocation(new Point(8, 2));
			label2.setSize(new Point(130, 18));
			label2.setTabIndex(0);
			label2.setTabStop(false);
			label2.setText(LString.getLocalizedString("DLG_MirrorBlockPage_1087"));
			label2.setTextAlign(HorizontalAlignment.LEFT);
			primitiveList.setControlID("primitiveList");
			primitiveList.setLocation(new Point(8, 20));
			primitiveList.setSize(new Point(251, 62));
			primitiveList.setTabIndex(1);
			primitiveList.setText("");
			primitiveList.setSelectionMode(SelectionMode.MULTI_EXTENDED);
			primitiveList.setUseTabStops(true);
			primitiveList.setCaptionLabel(label2);
			label1.setControlID("label1");
			label1.setLocation(new Point(8, 90));
			label1.setSize(new Point(130, 18));
			label1.setTabIndex(2);
			label1.setTabStop(false);
			label1.setText(LString.getLocalizedString("DLG_MirrorBlockPage_1086"));
			label1.setTextAlign(HorizontalAlignment.LEFT);
			mirrorAxis.setControlID("mirrorAxis");
			mirrorAxis.setLocation(new Point(8, 108));
			mirrorAxis.setSize(new Point(251, 19));
			mirrorAxis.setTabIndex(3);
			mirrorAxis.setText("");
			mirrorAxis.setUseTabStops(true);
			mirrorAxis.setCaptionLabel(label1);
			this.setNewControls(new Control[] {label1, mirrorAxis, label2, primitiveList});
		}

		public class MirrorPageHelper : com.renvonix.ui.PageHelper
		{
			private MirrorBlockPage page;
			public readonly MirrorBlockMediator mediator;

			public MirrorPageHelper(MirrorBlockPage page, MirrorBlockMediator mediator) : base(page, mediator)
			{
				this.page = page;
				this.mediator = mediator;
			}

			public override void updatePageHelper(object argument)
			{
				// An inactive mediator cancels the dialog and skips the refresh. Otherwise both
				// boxes are reloaded before checkDialogOk runs.
				if (!mediator.isActive())
				{
					processCancel(this.getDialog());
					return;
				}
				page.setPrimitiveList(mediator.getPrimitives());
				page.setMirrorAxis(mediator.getMirrorAxis());
				this.checkDialogOk();
			}
		}
	}
}
