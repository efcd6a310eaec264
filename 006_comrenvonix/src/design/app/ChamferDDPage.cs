/*
 * Lets the user edit a chamfer feature, either an edge chamfer or a corner chamfer, on a page
 * whose controls read and write their values through a ChamferMediator taken from the owner
 * editor's design context. The constructor builds the controls, picks the mediator and the
 * decorators, gives an unnamed feature an indexed name, links captions, and then fills every
 * control from the mediator. Three nested decorators bind the two distance edits and the angle
 * edit to the mediator's setback and angle parameters. The nested page helper either repopulates
 * the page or cancels its dialog when updatePageHelper is called. Control events push user edits
 * into the mediator, and a chamfer type change repopulates the page so the visible fields match
 * the new type.
 */
using com.renvonix.parametrics;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.engineering.ui;
using com.renvonix.design.client;
using com.fenvovio.jgl;
using java.util;
using com.renvonix.executive.locale;
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.design.app
{
/**
 * This type was created in VisualJ.
 */
public class ChamferDDPage : com.renvonix.ui.StandardPage
{
	/// <summary>
	/// Chosen once in initMediator and read by the nested decorators and helper through
	/// page.mediator; for edge chamfers it is cast to ChamferDDMediator to reach the tangent
	/// propagation setting.
	/// </summary>
	private ChamferMediator mediator;

	private com.renvonix.ui.PageHelper helper;
	/// <summary>
	/// True only while onTextChangeForName writes the name into the mediator, so setNameEdit leaves
	/// nameEdit alone if a repopulate happens during that write.
	/// </summary>
	private bool insideChange;
	private DesignEditor owner;
	private EquationDecorator decorator1;
	private EquationDecorator decorator2;
	private EquationDecorator angleDecorator;
	private bool isCornerChamfer;

	public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
	private FlatLabel label2 = new FlatLabel();
	private FlatLabel label5 = new FlatLabel();
	private DistanceEdit distanceEdit1 = new DistanceEdit();
	private IconListBox entityList = new IconListBox();
	private FlatEdit nameEdit = new FlatEdit();
	private AngleEdit angleEdit = new AngleEdit();
	private FlatLabel nameLabel = new FlatLabel();
	private FlatLabel flatLabel1 = new FlatLabel();
	private FlatLabel chamferTypeLabel = new FlatLabel();
	private DistanceEdit distanceEdit2 = new DistanceEdit();
	private FlatComboBox chamferTypeCombo = new FlatComboBox();
	private FlatCheckBox tangentCheckBox = new FlatCheckBox();
  /**
   * This method was created in VisualJ.
   * @param owner DesignEditor
   */
  public ChamferDDPage(DesignEditor owner, bool isCornerChamfer)
  {
    setLocalizationMode(2);
    this.owner = owner;
    this.isCornerChamfer = isCornerChamfer;
    DesignContext designContext = owner.getContext();
    // The edits get the design context before initForm lays them out.
    distanceEdit1.setContext(designContext);
    distanceEdit2.setContext(designContext);
    angleEdit.setContext(designContext);
    initForm();
    // initMediator must run before initResources and populate, because both read the mediator, and
    // populate also uses the decorators and helper created here.
    initMediator();
    initResources();
    initUIScheme();
    setHelpID(!isCornerChamfer ? "CHAMFER_EDGE" : "Corner_Chamfer");
    populate();
    setLayout(0);
  }
  /**
   * This method was created in VisualJ.
   */
  private void initUIScheme()
  {
    entityList.setCaptionLabel(label5);
    distanceEdit1.setCaptionLabel(label2);
    distanceEdit2.setCaptionLabel(flatLabel1);
    nameEdit.setCaptionLabel(nameLabel);
    chamferTypeCombo.setCaptionLabel(chamferTypeLabel);
  }
  private void initMediator() {
    // A corner chamfer page and an edge chamfer page get different mediators from the same
    // context; later code relies on the edge case being a ChamferDDMediator.
    if (isCornerChamfer)
      mediator = owner.getContext().getCornerChamferMediator();
    else
      mediator = owner.getContext().getChamferDDMediator();

    decorator1 = new LeftSetbackDecorator(this, owner, distanceEdit1);
    decorator1.setControlID("decorator1");
    decorator2 = new RightSetbackDecorator(this, owner, distanceEdit2);
    decorator2.setControlID("decorator2");
    angleDecorator = new AngleEquationDecorator(this, owner, angleEdit);
    angleDecorator.setControlID("angleDecorator");
    // The helper is created last, with this page passed both as the page it refreshes and as the
    // control it manages.
    helper = new ChamferPageHelper(this, this, mediator);
  }

  /**
   * This method was created in VisualJ.
   */
  private void populate() {
    setEntityList(mediator.getTopologyObjects());
    // The type is applied first so the visibility of the second distance and angle fields is
    // settled before the decorators reload their values.
    setChamferType(mediator.getChamferType());
    decorator1.resetValue();
    decorator2.resetValue();
    angleDecorator.resetValue();
    setNameEdit(mediator.getName());
    // TANGENT is true, so isCornerChamfer ^ TANGENT equals !isCornerChamfer: the checkbox shows
    // only for edge chamfers, and for corner chamfers it is unchecked and hidden without touching
    // the mediator.
    const bool TANGENT = true;
    tangentCheckBox.setChecked(isCornerChamfer ? false
    	: ((ChamferDDMediator)mediator).getTangentPropagate());
    tangentCheckBox.setVisible(isCornerChamfer ^ TANGENT);
  }
  /**
   * This method was created in VisualJ.
   */
  private void initResources() {
    // An unnamed feature gets an indexed name built from a localized base string, which differs
    // for edge and corner chamfers.
    if (mediator.getName() == null)
      mediator.setName(mediator.getIndexedName(!isCornerChamfer ? LString.getLocalizedString( "DLG_ChamferDDPage_340") : LString.getLocalizedString("Corner_Chamfer")));
    
    entityList.setImageList(LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
  }
  /**
   * This method was created in VisualJ.
   * @param sender java.lang.Object
   * @param e com.ms.wfc.core.Event
   */
  private void onTextChangeForName(object sender, Event e)
  {
    // The name is written under a lock on the mediator, with insideChange raised for just that
    // write.
    lock (mediator) {
      insideChange = true;
      mediator.setName(nameEdit.getText());
      insideChange = false;
    }
  }
  /**
   * This method was created in VisualJ.
   * @param entitySequence com.fenvovio.jgl.Sequence
   */
  private void setEntityList(Sequence entitySequence)
  {
    // Rebuilds the list from scratch; a null sequence leaves it empty and skips the dialog OK
    // check.
    entityList.removeAll();
    if (entitySequence != null) {
      Enumeration list = entitySequence.elements();
      while (list.hasMoreElements()) {
        object entity = list.nextElement();
        // Only edges and faces whose getSurface() returns null are listed, each wrapped in the
        // adapter the owner's selector provides; other objects are skipped.
        if (entity is EdgeInstance || entity is FaceInstance) {
          if (((TopologyInstance)entity).getSurface() == null)
            entityList.addItem((owner.getAdapterSelector().getAdapter(entity)));
        }
      }
      helper.checkDialogOk();
    }
  }

  private void onSetTangentPropagate(object sender, Event e) {
    // Clicks are ignored for corner chamfers, whose mediator has no tangent propagation setting.
    if (!isCornerChamfer)
      ((ChamferDDMediator)mediator).setTangentPropagate(tangentCheckBox.getChecked());
  }
  private void setChamferType(int typeIndex) {
  	chamferTypeCombo.setSelectedIndex(typeIndex);
  	// Example: distance-distance shows distanceEdit2 and its decorator, and flatLabel1 keeps the
  	// second-distance text; angle-distance shows angleEdit, its decorator and flatLabel1 with the
  	// angle text; equal distance hides flatLabel1, distanceEdit2 and angleEdit. distanceEdit2 and
  	// angleEdit share one location, so at most one of them is visible.
  	distanceEdit2.setVisible(typeIndex == ChamferMediator.CHAMFER_TYPE_DISTANCE_DISTANCE);
  	flatLabel1.setVisible(typeIndex != ChamferMediator.CHAMFER_TYPE_EQUAL_DISTANCE);
  	flatLabel1.setText(typeIndex == ChamferMediator.CHAMFER_TYPE_ANGLE_DISTANCE ? LString.getLocalizedString("DLG_ChamferDDPage_Angle") : LString.getLocalizedString("DLG_ChamferDDPage_345"));
  	decorator2.setVisible(typeIndex == ChamferMediator.CHAMFER_TYPE_DISTANCE_DISTANCE);
  	angleEdit.setVisible(typeIndex == ChamferMediator.CHAMFER_TYPE_ANGLE_DISTANCE);
  	angleDecorator.setVisible(typeIndex == ChamferMediator.CHAMFER_TYPE_ANGLE_DISTANCE);
  	label2.setText(typeIndex == ChamferMediator.CHAMFER_TYPE_DISTANCE_DISTANCE ? LString.getLocalizedString("DLG_ChamferDDPage_342") : LString.getLocalizedString("DLG_ChamferADPage_336"));
  }

  /**
   * This method was created in VisualJ.
   * @param name java.lang.String
   */
  private void setNameEdit(string name)
  {
    // Skipped while the user's own typing is being written to the mediator.
    if (!insideChange)
      nameEdit.setText(name);
  }
  private void onClearAllItems(object sender, Event e) {
    mediator.removeAll();
  }

  private void onRemoveItems(object sender, Event e) {
    // The mediator's selection is replaced by the sources of the unselected list items, so the
    // items the user had selected are the ones dropped.
    mediator.selectAll(AdapterSelector.getAllSources(entityList.getUnselectedItems()));
  }
  private void onChamferTypeChanged(object sender, Event e) {
  	// The combo index is handed to the mediator unchanged as the chamfer type.
  	int newType = chamferTypeCombo.getSelectedIndex();
  	mediator.setChamferType(newType);
  	// Repopulating reapplies the type, which swaps the visible fields and reloads their values.
  	populate();
  }

  /**
   * This method was created in VisualJ.
   */
  private void initForm() {
    // The edge chamfer page is 21 pixels taller (163 vs 142) to fit the tangent checkbox at y 117;
    // the same 21 pixels shift entityList's height and the name row's y positions below.
    setSize(new Point(290, !isCornerChamfer ? 163 : 142));
    setText(!isCornerChamfer ? LString.getLocalizedString( "DLG_CHAMFER_EDGE") : LString.getLocalizedString("Corner_Chamfer"));
    label5.setControlID("label5");
    label5.setLocation(new Point(2,0));
    label5.setSize(new Point(152, 16));
    label5.setTabStop(false);
    label5.setText(LString.getLocalizedString("DLG_ChamferDDPage_343"));
    label5.setTextAlign(ContentAlignment.MIDDLELEFT);
    entityList.setControlID("entityList");
    entityList.setLocation(new Point(2, 16));
    entityList.setSize(new Point(140, !isCornerChamfer ? 119 : 98));
    entityList.setTabIndex(0);
    entityList.setText("");
    entityList.setSelectionMode(SelectionMode.MULTI_EXTENDED);
    entityList.setUseTabStops(true);
    entityList.setIntegralHeight(false);
    entityList.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this, "onRemoveItems"));
    entityList.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this, "onClearAllItems"));
    label2.setControlID("label2");
    label2.setLocation(new Point(154, 40));
    label2.setSize(new Point(135, 16));
    label2.setTabStop(false);
    label2.setText(LString.getLocalizedString("DLG_ChamferDDPage_342"));
    label2.setTextAlign(ContentAlignment.MIDDLELEFT);
    distanceEdit1.setControlID("distanceEdit1");
    distanceEdit1.setBackColor(Color.CONTROL);
    distanceEdit1.setCursor(Cursor.DEFAULT);
    distanceEdit1.setLocation(new Point(154, 56));
    distanceEdit1.setSize(new Point(135, 20));
    distanceEdit1.setTabIndex(2);
    distanceEdit1.setText("");
    distanceEdit1.setSpinnerWidth(16);
    flatLabel1.setControlID("flatLabel1");
    flatLabel1.setLocation(new Point(154, 78));
    flatLabel1.setSize(new Point(135, 16));
    flatLabel1.setText(LString.getLocalizedString("DLG_ChamferDDPage_345"));
    flatLabel1.setTextAlign(ContentAlignment.MIDDLELEFT);
    distanceEdit2.setControlID("distanceEdit2");
    distanceEdit2.setBackColor(Color.CONTROL);
    distanceEdit2.setCursor(Cursor.DEFAULT);
    distanceEdit2.setLocation(new Point(154, 94));
    distanceEdit2.setSize(new Point(135, 20));
    distanceEdit2.setTabIndex(3);
    distanceEdit2.setText("");
    distanceEdit2.setSpinnerWidth(16);
    angleEdit.setControlID("angleEdit");
    angleEdit.setBackColor(Color.CONTROL);
    // Placed over distanceEdit2; setChamferType keeps only one of the two visible.
    angleEdit.setLocation(new Point(154, 94));
    angleEdit.setSize(new Point(135, 20));
    angleEdit.setTabIndex(4);
    angleEdit.setText("");
    angleEdit.setSpinnerWidth(16);
    tangentCheckBox.setControlID("tangentCheckBox");
    tangentCheckBox.setLocation(new Point(154, 117));
    tangentCheckBox.setSize(new Point(150, 23));
    tangentCheckBox.setText(LString.getLocalizedString("DLG_TANGENT_PROPAGATE"));
    tangentCheckBox.addOnClick(new com.ms.wfc.core.EventHandler(this, "onSetTangentPropagate"));
    tangentCheckBox.setTabIndex(5);
    nameLabel.setControlID("nameLabel");
    nameLabel.setLocation(new Point(2, !isCornerChamfer ? 148 : 127));
    nameLabel.setSize(new Point(42, 20));
    nameLabel.setText(LString.getLocalizedString("DLG_ChamferDDPage_344"));
    nameLabel.setTextAlign(ContentAlignment.MIDDLELEFT);
    nameEdit.setControlID("nameEdit");
    nameEdit.setLocation(new Point(45, !isCornerChamfer ? 143 : 122));
    nameEdit.setSize(new Point(245, 20));
    nameEdit.setTabIndex(6);
    nameEdit.setText("");
    nameEdit.addOnTextChanged(new com.ms.wfc.core.EventHandler(this, "onTextChangeForName"));
    chamferTypeLabel.setControlID("chamferTypeLabel");
    chamferTypeLabel.setLocation(new Point(158,0));
    chamferTypeLabel.setSize(new Point(135,16));
    chamferTypeLabel.setText(LString.getLocalizedString("DLG_ChamferDDPage_Chamfer_Type"));
    chamferTypeLabel.setTextAlign(ContentAlignment.MIDDLELEFT);
    chamferTypeCombo.setControlID("chamferTypeCombo");
    chamferTypeCombo.setLocation(new Point(154,16));
    chamferTypeCombo.setSize(new Point(135,20));
    chamferTypeCombo.setTabIndex(1);
    chamferTypeCombo.setText("");
    chamferTypeCombo.setMaxDropDownItems(4);
    chamferTypeCombo.setStyle(ComboBoxStyle.DROPDOWNLIST);
    // The selected index is used directly as the type and compared with ChamferMediator constants,
    // so this item order is what links each entry to a chamfer type.
    chamferTypeCombo.setItems(new object[] {
    	LString.getLocalizedString("DLG_ChamferDDPage_Distance_Distance"),
    	LString.getLocalizedString("DLG_ChamferDDPage_Angle_Distance"),
    	LString.getLocalizedString("DLG_ChamferDDPage_EqualDistance")
    });
    chamferTypeCombo.addOnSelectedIndexChanged(new com.ms.wfc.core.EventHandler(this, "onChamferTypeChanged"));
    setNewControls(new Control[] {
    	chamferTypeCombo,
    	chamferTypeLabel,
    	distanceEdit2,
    	angleEdit,
    	flatLabel1, 
    	nameLabel, 
    	nameEdit, 
    	label2, 
    	label5, 
    	distanceEdit1, 
    	entityList, 
    	tangentCheckBox});
  }
	public override void showPage() {
    // The page is shown inside a dialog managed through the helper.
    PageHelper.showPageInDialog(owner, this, helper);
  }

  /**
   * This method was created in VisualJ.
   * @param event com.ms.wfc.core.Event
   */
  public override void onCreateHandle(Event @event)
  {
    base.onCreateHandle(@event);
    // The OK state is rechecked once the window handle exists, on top of the checks made while the
    // list was filled.
    helper.checkDialogOk();
  }
  /**
   * This method gets called right before the dispose method is called.
   * @param event com.ms.wfc.core.Event
   */
  public override void onDispose(Event @event)
  {
    // Detaches the two distance decorators from their edits before the page goes away.
    decorator1.setBuddy(null);
    decorator2.setBuddy(null);
  }
  /**
   * The method is called when the control loses input focus.
   */
  public override void onLeave(Event @event)
  {
    base.onLeave(@event);
    childGotFocus(this);
  }

  /// <summary>
  /// Binds distanceEdit1 to the mediator's left setback. It reads page.mediator at each call, so it
  /// always reaches the mediator the page currently holds.
  /// </summary>
  public class LeftSetbackDecorator : EquationDecorator
  {
    private ChamferDDPage page;

    public LeftSetbackDecorator(ChamferDDPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit) {
      this.page = page;
    }
    public override com.renvonix.parametrics.IParameter getParameter() {
      return page.mediator.getLeftSetback();
    }
    public override void setParameterValue(object value) {
      page.mediator.setLeftSetback(value);
    }
  }

  /// <summary>
  /// Binds distanceEdit2 to the mediator's right setback, in the same way as the left setback
  /// decorator.
  /// </summary>
  public class RightSetbackDecorator : EquationDecorator
  {
    private ChamferDDPage page;

    public RightSetbackDecorator(ChamferDDPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit) {
      this.page = page;
    }
    public override com.renvonix.parametrics.IParameter getParameter() {
      return page.mediator.getRightSetback();
    }
    public override void setParameterValue(object value) {
      page.mediator.setRightback(value);
    }
  }

  /// <summary>
  /// Binds angleEdit to the mediator's angle parameter, used only when the angle-distance type
  /// makes that edit visible.
  /// </summary>
  public class AngleEquationDecorator : EquationDecorator
  {
    private ChamferDDPage page;

    public AngleEquationDecorator(ChamferDDPage page, IEngineeringWorkspaceEditor editor, MeasurementEdit edit) : base(editor, edit) {
      this.page = page;
    }
    public override com.renvonix.parametrics.IParameter getParameter() {
      return page.mediator.getAngle();
    }
    public override void setParameterValue(object value) {
      page.mediator.setAngle(value);
    }
  }

  /// <summary>
  /// Keeps the page in step with its mediator when updatePageHelper is called.
  /// </summary>
  public class ChamferPageHelper : com.renvonix.ui.PageHelper
  {
    private ChamferDDPage page;

    public ChamferPageHelper(ChamferDDPage page, UserControl control, Mediator mediator) : base(control, mediator) {
      this.page = page;
    }
    public override void updatePageHelper(object argument) {
      // Once the mediator is no longer active, the dialog is cancelled instead of refreshed;
      // otherwise the page is repopulated and the OK state rechecked.
      if (!page.mediator.isActive())
        processCancel(getDialog());
      else {
        page.populate();
        page.helper.checkDialogOk();
      }
    }
  }
}
}
