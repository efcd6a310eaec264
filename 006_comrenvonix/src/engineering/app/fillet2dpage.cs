using System;
using com.fenvovio.jgl;
using com.renvonix.utils;
using com.renvonix.ui;
using com.renvonix.parametrics;
using com.renvonix.executive.locale;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.ms.wfc.core;

namespace com.renvonix.engineering.app
{
/**
 * Summary description for Fillet2DPage.
 */
public class Fillet2DPage : StandardPage
{
	private PageHelper helper;
	private bool insideChange;
	IEngineeringWorkspaceEditor owner;
	public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
	FlatLabel label2 = new com.renvonix.ui.FlatLabel();
	FlatLabel label5 = new com.renvonix.ui.FlatLabel();
	IconListBox filletItems = new com.renvonix.ui.IconListBox();
	DistanceEdit radiusEdit =
		new com.renvonix.engineering.ui.DistanceEdit();
	EquationDecorator radiusDecorator;
	private Fillet2DMediator filletMediator;
	private BlockListener listener;

	private Fillet2DPage(IEngineeringWorkspaceEditor owner, BlockListener listener, Fillet2DMediator mediator)
	{
		setLocalizationMode(2);
		this.listener = listener;
		this.owner = owner;
		radiusEdit.setContext(owner.getEngineeringContext());
		initForm();
		initMediator(mediator);
		initResources();
		setHelpID("Fillet_Figures");
		
		setFilletItems(filletMediator.getFilletPrimitives());
		radiusDecorator.resetValue();
		setLayout(0);
	}

	public static void show(IEngineeringWorkspaceEditor owner, BlockListener listener, BlockDefinitionContext context)
	{
		Fillet2DMediator mediator = context.getFillet2DMediator();
		Fillet2DPage page = new Fillet2DPage(owner, listener, mediator);
		PageHelper.showPageInDialog((StandardBrowser)owner, page, page.helper, 12);
	}

	public override void onCreateHandle(Event @event)
	{
		base.onCreateHandle(@event);
		helper.checkDialogOk();
	}
	public override void onDispose(Event @event)
	{
		base.onDispose(@event);
		radiusDecorator.setBuddy(null);
		filletMediator = null;
		listener = null;
		radiusDecorator = null;
		owner = null;
	}
	private void initMediator(Fillet2DMediator mediator)
	{
		filletMediator = mediator;
		listener.getContext().prepareDistanceMeasurementFormat(radiusEdit.getFormat());
		radiusDecorator = new FilletRadiusDecorator(this, owner, radiusEdit);
		radiusDecorator.setControlID("radiusDecorator");
		helper = new FilletPageHelper(this, this, filletMediator);
	}
	private void initResources()
	{
		filletItems.setCaptionLabel(label5);
		radiusEdit.setCaptionLabel(label2);
	}
	private void onClearAllItems(Object sender, Event e)
	{
		filletMediator.clearSelectedItems();
	}
	private void onRemoveItems(Object sender, Event e)
	{
		filletMediator.selectAll(AdapterSelector.getAllSources(
				filletItems.getUnselectedItems()));
	}
	private void processError()
	{
		String caption = LString.getLocalizedString("Fillet_Figures");
		String message = LString.getLocalizedString("ERR_SKETCH_EVALUATION");
		FlatMessageBox.show(owner.getStandardBrowser(), message, caption, 48);
	}
	private void setFilletItems(Sequence primitives)
	{
		filletItems.removeAll();
		if (primitives != null)
		{
			java.util.Enumeration elements = primitives.elements();
			while (elements.hasMoreElements())
				filletItems.addItem(listener.adaptObject(elements.nextElement()));
			helper.checkDialogOk();
		}
	}
	private void setRadiusEdit(double radius)
	{
		if (!insideChange)
			radiusEdit.setValue(radius);
		helper.checkDialogOk();
	}
//**************************************************
//   This section is maintained by the
//   WFC Form Designer. Do not edit this area
//   by hand or the form designer will not be
//   able to load your form.
//**************************************************
//{{FORM_DESIGNER_BEGIN
	private void initForm()
	{
		this.setSize(new com.ms.wfc.ui.Point(265, 93));
		this.setText(LString.getLocalizedString("Fillet_Figures"));
		label2.setControlID("label2");
		label2.setLocation(new com.ms.wfc.ui.Point(8, 73));
		label2.setSize(new com.ms.wfc.ui.Point(48, 16));
		label2.setTabIndex(0);
		label2.setTabStop(false);
		label2.setText(LString.getLocalizedString("DLG_Fillet2DPage_1041"));
		label2.setTextAlign(17);
		label5.setControlID("label5");
		label5.setLocation(new com.ms.wfc.ui.Point(8, 2));
		label5.setSize(new com.ms.wfc.ui.Point(136, 16));
		label5.setTabIndex(1);
		label5.setTabStop(false);
		label5.setText(LString.getLocalizedString("DLG_Fillet2DPage_1042"));
		label5.setTextAlign(17);
		filletItems.setControlID("filletItems");
		filletItems.setLocation(new com.ms.wfc.ui.Point(8, 18));
		filletItems.setSize(new com.ms.wfc.ui.Point(251, 47));
		filletItems.setTabIndex(2);
		filletItems.setText("");
		filletItems.setSelectionMode(3);
		filletItems.setUseTabStops(true);
		filletItems.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this, "onRemoveItems"));
		filletItems.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this, "onClearAllItems"));
		radiusEdit.setControlID("radiusEdit");
		radiusEdit.setLocation(new com.ms.wfc.ui.Point(56, 73));
		radiusEdit.setSize(new com.ms.wfc.ui.Point(134, 20));
		radiusEdit.setTabIndex(3);
		radiusEdit.setText("");
		setNewControls(new com.ms.wfc.ui.Control[] {
				radiusEdit,
				label2,
				label5,
				filletItems});
	}
//}}FORM_DESIGNER_END

	private class FilletRadiusDecorator : EquationDecorator
	{
		private Fillet2DPage page;

		public FilletRadiusDecorator(Fillet2DPage page, IEngineeringWorkspaceEditor owner, MeasurementEdit edit)
			: base(owner, edit)
		{
			this.page = page;
		}
		public override IParameter getParameter() {
			return page.filletMediator.getRadiusParameter();
		}
		public override void setParameterValue(Object value) {
			page.filletMediator.setRadius(value);
		}
	}

	private class FilletPageHelper : PageHelper
	{
		private Fillet2DPage page;

		public FilletPageHelper(Fillet2DPage page, com.ms.wfc.ui.UserControl control, Mediator mediator)
			: base(control, mediator)
		{
			this.page = page;
		}
		public override void updatePageHelper(Object argument) {
			if (!page.filletMediator.isActive()) {
				processCancel(getDialog());
			} else if (!page.insideChange) {
				page.setFilletItems(page.filletMediator.getFilletPrimitives());
				page.radiusDecorator.resetValue();
				checkDialogOk();
			}
		}
		public override bool processOk(StandardDialog dialog) {
			if (!page.filletMediator.commitFillet())
				page.processError();
			return true;
		}
	}
}
}
