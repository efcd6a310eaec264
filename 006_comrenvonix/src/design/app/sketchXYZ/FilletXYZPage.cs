/*
 * Shows the fillet dialog page: a list of the figures chosen for filleting and a radius field,
 * both driven by the shared FilletXYZMediator. show builds the page around the context's mediator
 * and opens it in a dialog through a FilletPageHelper. The helper refreshes the list and radius
 * when the mediator changes, cancels the dialog when the mediator becomes inactive, and commits
 * the fillet on OK. The nested RadiusEquationDecorator links the radius edit to the mediator's
 * radius parameter, and list edits are sent back to the mediator as selection changes.
 */
using System;
using System.ComponentModel;
using System.Security.Permissions;
using java.util;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.design.client.sketchXYZ;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.parametrics;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.wfc.core;
using com.fenvovio.jgl;
using com.ms.wfc.ui;

namespace com.renvonix.design.app.sketchXYZ
{
	public class FilletXYZPage : StandardPage
	{
		[JavaFlags(32)]
		public class RadiusEquationDecorator : EquationDecorator
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private FilletXYZPage page;

			public override IParameter getParameter()
			{
				return this.page.filletMediator.getRadiusParameter();
			}

			public override void setParameterValue(object value)
			{
				this.page.filletMediator.setRadius(value);
			}

			public RadiusEquationDecorator(FilletXYZPage page, IEngineeringWorkspaceEditor dummy0, MeasurementEdit dummy1) : base(dummy0, dummy1)
			{
				this.page = page;
				bool noPage = page == null;
				if (noPage)
				{
					ObjectImpl.getClass(page);
				}
			}
		}

		[JavaFlags(32)]
		public class FilletPageHelper : PageHelper
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private FilletXYZPage page;

			/// <summary>
			/// Invoked on mediator updates. An inactive mediator closes the dialog as cancelled;
			/// otherwise the list and radius are reloaded, unless insideChange is set.
			/// </summary>
			public override void updatePageHelper(object argument)
			{
				bool mediatorInactive = !this.page.filletMediator.isActive();
				if (mediatorInactive)
				{
					this.processCancel(this.getDialog());
				}
				else
				{
					bool notInsideChange = !this.page.insideChange;
					if (notInsideChange)
					{
						Sequence filletPrimitives = this.page.filletMediator.getFilletPrimitives();
						this.page.setFilletItems(filletPrimitives);
						this.page.radiusDecorator.resetValue();
						this.checkDialogOk();
					}
				}
			}

			/// <summary>
			/// A failed commit only shows the evaluation error box; the method returns true after
			/// both success and failure.
			/// </summary>
			public override bool processOk(StandardDialog dialog)
			{
				bool committed = this.page.filletMediator.commitFillet();
				bool failed = !committed;
				if (failed)
				{
					this.page.processError();
				}
				return true;
			}

			public FilletPageHelper(FilletXYZPage page, UserControl dummy0, Mediator dummy1) : base(dummy0, dummy1)
			{
				this.page = page;
				bool noPage = page == null;
				if (noPage)
				{
					ObjectImpl.getClass(page);
				}
			}
		}

		private FilletXYZMediator filletMediator;

		private PageHelper helper;

		private SketchXYZListener listener;

		/// <summary>
		/// Starts false; while it is true, mediator updates do not reload the page and
		/// setRadiusEdit does not overwrite the radius field.
		/// </summary>
		private bool insideChange = false;

		private EquationDecorator radiusDecorator;

		private IEngineeringWorkspaceEditor owner;

		[JavaFlags(0)]
		public com.ms.wfc.core.Container components;

		private FlatLabel label2;

		private FlatLabel label5;

		private IconListBox filletItems;

		private DistanceEdit radiusEdit;

		/// <summary>
		/// Order matters: initMediator must run before setFilletItems and resetValue, because those
		/// use the helper and decorator that initMediator creates, and initResources needs the
		/// labels that initForm sets up.
		/// </summary>
		private FilletXYZPage(IEngineeringWorkspaceEditor owner, SketchXYZListener listener, FilletXYZMediator filletMediator)
		{
			this.components = new com.ms.wfc.core.Container();
			this.label2 = new FlatLabel();
			this.label5 = new FlatLabel();
			this.filletItems = new IconListBox();
			this.radiusEdit = new DistanceEdit();
			base.setLocalizationMode(2);
			this.listener = listener;
			this.owner = owner;
			this.radiusEdit.setContext(owner.getEngineeringContext());
			this.initForm();
			this.initMediator(filletMediator);
			this.initResources();
			base.setHelpID("Fillet_Figures");
			Sequence filletPrimitives = this.filletMediator.getFilletPrimitives();
			this.setFilletItems(filletPrimitives);
			this.radiusDecorator.resetValue();
			base.setLayout(0);
		}

		/// <summary>
		/// Each call builds a new page around the context's fillet mediator and shows it with that
		/// page's own helper.
		/// </summary>
		public static void show(IEngineeringWorkspaceEditor owner, SketchXYZListener listener, SketchXYZContext context)
		{
			FilletXYZMediator filletXYZMediator = context.getFilletXYZMediator();
			FilletXYZPage filletXYZPage = new FilletXYZPage(owner, listener, filletXYZMediator);
			PageHelper.showPageInDialog((StandardBrowser)owner, filletXYZPage, filletXYZPage.helper, 4 | 8);
		}

		[JavaFlags(4)]
		public override void onCreateHandle(Event @event)
		{
			base.onCreateHandle(@event);
			this.helper.checkDialogOk();
		}

		/// <summary>
		/// The decorator's buddy link is released before the references are dropped.
		/// </summary>
		[JavaFlags(4)]
		public override void onDispose(Event @event)
		{
			base.onDispose(@event);
			this.radiusDecorator.setBuddy(null);
			this.filletMediator = null;
			this.listener = null;
			this.radiusDecorator = null;
			this.owner = null;
		}

		/// <summary>
		/// Prepares the radius field's measurement format from the sketch context before the
		/// decorator is bound to that field.
		/// </summary>
		private void initMediator(FilletXYZMediator mediator)
		{
			this.filletMediator = mediator;
			SketchXYZContext context = this.listener.getContext();
			com.renvonix.engineering.MeasurementFormat format = this.radiusEdit.getFormat();
			context.prepareDistanceMeasurementFormat(format);
			this.radiusDecorator = new FilletXYZPage.RadiusEquationDecorator(this, this.owner, this.radiusEdit);
			this.radiusDecorator.setControlID("radiusDecorator");
			this.helper = new FilletXYZPage.FilletPageHelper(this, this, this.filletMediator);
		}

		private void initResources()
		{
			this.filletItems.setCaptionLabel(this.label5);
			this.radiusEdit.setCaptionLabel(this.label2);
		}

		/// <summary>
		/// The list is always cleared first; a null sequence leaves it empty and skips the OK-state
		/// check.
		/// </summary>
		private void setFilletItems(Sequence primitives)
		{
			this.filletItems.removeAll();
			bool hasPrimitives = primitives != null;
			if (hasPrimitives)
			{
				Enumeration enumeration = primitives.elements();
				while (enumeration.hasMoreElements())
				{
					// Each primitive is adapted by the listener before it is added, so the list
					// holds adapted objects rather than raw primitives.
					this.filletItems.addItem(this.listener.adaptObject(enumeration.nextElement()));
				}
				this.helper.checkDialogOk();
			}
		}

		private void setRadiusEdit(double radius)
		{
			bool notInsideChange = !this.insideChange;
			if (notInsideChange)
			{
				this.radiusEdit.setValue(radius);
			}
			this.helper.checkDialogOk();
		}

		private void onClearAllItems(object sender, Event @event)
		{
			this.filletMediator.clearSelectedItems();
		}

		/// <summary>
		/// Sets the mediator's selection from the sources of the items the user left unselected, so
		/// the selected ones are dropped.
		/// </summary>
		private void onRemoveItems(object sender, Event @event)
		{
			this.filletMediator.selectAll(AdapterSelector.getAllSources(this.filletItems.getUnselectedItems()));
		}

		private void processError()
		{
			string localizedString = LString.getLocalizedString("Fillet_Figures");
			string localizedString2 = LString.getLocalizedString("ERR_SKETCH_EVALUATION");
			FlatMessageBox.show(this.owner.getStandardBrowser(), localizedString2, localizedString, 48);
		}

		/// <summary>
		/// Lays out the four controls at fixed sizes and registers the list's remove and clear-all
		/// handlers by method name.
		/// </summary>
		private void initForm()
		{
			this.setSize(new Point(265, 93));
			this.setText(LString.getLocalizedString("Fillet_Figures"));
			this.label2.setControlID("label2");
			this.label2.setLocation(new Point(8, 73));
			this.label2.setSize(new Point(48, 16));
			this.label2.setTabIndex(0);
			this.label2.setTabStop(false);
			this.label2.setText(LString.getLocalizedString("DLG_Fillet2DPage_1041"));
			this.label2.setTextAlign(17);
			this.label5.setControlID("label5");
			this.label5.setLocation(new Point(8, 2));
			this.label5.setSize(new Point(136, 16));
			this.label5.setTabIndex(1);
			this.label5.setTabStop(false);
			this.label5.setText(LString.getLocalizedString("DLG_Fillet2DPage_1042"));
			this.label5.setTextAlign(17);
			this.filletItems.setControlID("filletItems");
			this.filletItems.setLocation(new Point(8, 18));
			this.filletItems.setSize(new Point(251, 47));
			this.filletItems.setTabIndex(2);
			this.filletItems.setText("");
			this.filletItems.setSelectionMode(3);
			this.filletItems.setUseTabStops(true);
			this.filletItems.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this, "onRemoveItems"));
			this.filletItems.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this, "onClearAllItems"));
			this.radiusEdit.setControlID("radiusEdit");
			this.radiusEdit.setLocation(new Point(56, 73));
			this.radiusEdit.setSize(new Point(134, 20));
			this.radiusEdit.setTabIndex(3);
			this.radiusEdit.setText("");
			Control[] newControls = new Control[4];
			newControls[0] = this.radiusEdit;
			newControls[1] = this.label2;
			newControls[2] = this.label5;
			newControls[3] = this.filletItems;
			this.setNewControls(newControls);
		}
	}
}
