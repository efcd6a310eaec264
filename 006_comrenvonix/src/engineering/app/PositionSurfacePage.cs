/*
 * Provides a dialog page for moving a surface in one of four modes: axis with offset, planar
 * between two points, X/Y/Z coordinates, or axis with angle. Every choice is kept in an
 * InsertSurfaceMediator taken from the editor's design context, not in the page. Control events
 * write values into the mediator and usually call noteChanges. The nested SurfacePageHelper is
 * registered with the mediator as an observer (processOk removes it), and its updatePageHelper
 * calls populate to redraw the controls from the mediator's state. Focus changes tell the mediator
 * which selection slot a picked entity should fill. OK applies the values and commits.
 */
using com.renvonix.design.app;
using com.renvonix.design.client;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.renvonix.engineering.ui;

namespace com.renvonix.engineering.app
{

 /// <summary>
 /// The combo's index is the move-type number used throughout: 0 axis offset, 1 planar, 2
 /// coordinates, 3 axis angle. Only the controls for the current mode are visible at once, because
 /// the groups share screen positions inside groupBoxMove.
 /// </summary>
 public class PositionSurfacePage : StandardPage {

  /// <summary>
  /// Created in initMediator as a SurfacePageHelper. It must exist before the constructor calls
  /// updatePageHelper, and before showPage passes it to the dialog.
  /// </summary>
  private PageHelper helper;

  /// <summary>
  /// Editor that owns the page. It supplies the design context, the mediator and the adapter
  /// selector that wraps entities for the icon lists.
  /// </summary>
  private DesignEditor owner;

  /// <summary>
  /// Shared with the design context, so its state outlives this page. Every handler reads from it
  /// or writes to it, instead of keeping values in fields.
  /// </summary>
  private InsertSurfaceMediator mediator;
  private FlatLabel selectFacesLabel;
  private FlatLabel moveTypeLabel;
  private FlatLabel moveLabelX;
  private FlatLabel moveLabelY;
  private FlatLabel moveLabelZ;
  private FlatLabel planarEntityLabel;
  private FlatLabel fromPointLabel;
  private FlatLabel toPointLabel;
  private FlatLabel axisEntityLabel;
  private FlatLabel axisOffsetLabel;
  private FlatLabel operationLabel;
  private FlatLabel labelAngle;
  private FlatLabel labelAxis;
  private FlatGroupBox groupBoxMove;
  private FlatComboBox moveTypeCombo;
  private IconListBox planarEntityList;
  private IconListBox fromPointList;
  private IconListBox toPointList;
  private IconListBox axisEntityList;
  private IconListBox axisEdit;
  private DistanceEdit moveEditX;
  private DistanceEdit moveEditY;
  private DistanceEdit moveEditZ;
  private DistanceEdit axisOffset;
  private FlatEdit operationNameEdit;
  private AngleEdit angleEdit;
  private FlatCheckBox checkBoxReverse;
  private FlatButton buttonUndoAll;
  private FlatButton buttonUndoLast;
  private FlatButton buttonApplyValues;

  /// <summary>
  /// The order matters here: controls are created, then laid out, then the mediator and helper are
  /// fetched. initResources runs after initMediator because it reads and sets the mediator's name.
  /// The final update fills the controls from whatever state the mediator already holds.
  /// </summary>
  public PositionSurfacePage(DesignEditor owner) {
    this.selectFacesLabel = new FlatLabel();
    this.moveTypeLabel = new FlatLabel();
    this.moveLabelX = new FlatLabel();
    this.moveLabelY = new FlatLabel();
    this.moveLabelZ = new FlatLabel();
    this.planarEntityLabel = new FlatLabel();
    this.fromPointLabel = new FlatLabel();
    this.toPointLabel = new FlatLabel();
    this.axisEntityLabel = new FlatLabel();
    this.axisOffsetLabel = new FlatLabel();
    this.operationLabel = new FlatLabel();
    this.labelAngle = new FlatLabel();
    this.labelAxis = new FlatLabel();
    this.groupBoxMove = new FlatGroupBox();
    this.moveTypeCombo = new FlatComboBox();
    this.planarEntityList = new IconListBox();
    this.fromPointList = new IconListBox();
    this.toPointList = new IconListBox();
    this.axisEntityList = new IconListBox();
    this.axisEdit = new IconListBox();
    this.moveEditX = new DistanceEdit();
    this.moveEditY = new DistanceEdit();
    this.moveEditZ = new DistanceEdit();
    this.axisOffset = new DistanceEdit();
    this.operationNameEdit = new FlatEdit();
    this.angleEdit = new AngleEdit();
    this.checkBoxReverse = new FlatCheckBox();
    this.buttonUndoAll = new FlatButton();
    this.buttonUndoLast = new FlatButton();
    this.buttonApplyValues = new FlatButton();
    this.owner = owner;
    // Each distance and angle editor gets the design context before layout; presumably it is
    // needed for units or formatting.
    DesignContext context = owner.getContext();
    this.moveEditX.setContext(context);
    this.moveEditY.setContext(context);
    this.moveEditZ.setContext(context);
    this.axisOffset.setContext(context);
    this.angleEdit.setContext(context);
    this.initForm();
    this.initMediator();
    this.initResources();
    this.helper.updatePageHelper(null);
    this.setHelpID("Position_Surface");
  }

  public override void showPage() {
    PageHelper.showPageInDialog(this.owner, this, this.helper);
  }

  /// <summary>
  /// Redraws the page from the mediator. It selects the combo entry and shows the matching control
  /// group, then fills only the inputs for that mode. Setting the combo index can raise
  /// OnMoveTypeChanged, but that handler does nothing when the index equals the mediator's move
  /// type, so the redraw does not reset the selection.
  /// </summary>
  public virtual void populate() {
    int moveType = this.mediator.getMoveType();
    this.moveTypeCombo.setSelectedIndex(moveType);
    this.setMoveTypeControls(moveType);
    switch (moveType) {
      // In axis-offset mode the mediator's interest area is forced to the axis slot, so the next
      // picked entity becomes the axis. The axis-angle case below does the same with the
      // rotation-axis slot.
      case 0 : 
        this.setAxisOffsetAxisEntity();
        this.axisOffset.setValue(this.mediator.getOffset());
        this.mediator.setCurrentInterestArea(InsertSurfaceMediator.SELECT_AXIS);
        break;
      case 1 : 
        // Planar mode fills three lists, and each one can separately request a preview update when
        // its entity is set.
        this.setPlanarPlaneEntity();
        this.setPlanarFromPointEntity();
        this.setPlanarToPointEntity();
        break;
      case 2 : 
        this.moveEditX.setValue(this.mediator.getMoveX());
        this.moveEditY.setValue(this.mediator.getMoveY());
        this.moveEditZ.setValue(this.mediator.getMoveZ());
        break;
      case 3 : 
        this.setAxisEntityForRotation();
        this.angleEdit.setValue(this.mediator.getAngleForRotation());
        this.mediator.setCurrentInterestArea(InsertSurfaceMediator.SELECT_AXIS_FOR_ROTATION);
        break;
    }
    // Undo All is enabled by the same mediator flag as Undo Last.
    this.buttonUndoLast.setEnabled(this.mediator.canEnableUndoLast());
    this.buttonUndoAll.setEnabled(this.mediator.canEnableUndoLast());
    this.buttonApplyValues.setEnabled(this.mediator.canEnableApply());
    this.helper.checkDialogOk();
    // Passing the page itself matches none of the lists, so childGotFocus keeps the current
    // interest area and sends it back to the mediator.
    this.childGotFocus(this);
  }

  /// <summary>
  /// Shows one control group and hides the other three. Any value outside 0 to 3 gets the
  /// axis-offset layout, the same as 0.
  /// </summary>
  public virtual void setMoveTypeControls(int moveType) {
    switch (moveType) {
      case 0 : 
        this.setAxisAndOffsetControls(true);
        this.setPlanarTypeControls(false);
        this.setCoordinateControls(false);
        this.setAxisAndAngleControls(false);
        break;
      case 1 : 
        this.setPlanarTypeControls(true);
        this.setAxisAndOffsetControls(false);
        this.setCoordinateControls(false);
        this.setAxisAndAngleControls(false);
        break;
      case 2 : 
        this.setCoordinateControls(true);
        this.setAxisAndOffsetControls(false);
        this.setPlanarTypeControls(false);
        this.setAxisAndAngleControls(false);
        break;
      case 3 : 
        this.setAxisAndAngleControls(true);
        this.setAxisAndOffsetControls(false);
        this.setPlanarTypeControls(false);
        this.setCoordinateControls(false);
        break;
      default : 
        this.setAxisAndOffsetControls(true);
        this.setPlanarTypeControls(false);
        this.setCoordinateControls(false);
        this.setAxisAndAngleControls(false);
        break;
    }
  }

  /// <summary>
  /// Maps the focused selection list to its interest area. Any other control leaves the mediator's
  /// current area as it is. The area is written back in every case, so the mediator always receives
  /// a set call after a focus change.
  /// </summary>
  public override void childGotFocus(Control child) {
    base.childGotFocus(child);
    InterestArea fullGeometry = this.mediator.getCurrentInterestArea();
    if (child == this.planarEntityList) {
      fullGeometry = InsertSurfaceMediator.SELECT_PLANAR_GEOM;
    } else {
      if (child == this.fromPointList) {
        fullGeometry = InsertSurfaceMediator.SELECT_PLANAR_FROM_POINT;
      } else {
        if (child == this.toPointList) {
          fullGeometry = InsertSurfaceMediator.SELECT_PLANAR_TO_POINT;
        } else {
          if (child == this.axisEntityList) {
            fullGeometry = InsertSurfaceMediator.SELECT_AXIS;
          } else {
            if (child == this.axisEdit) {
              fullGeometry = InsertSurfaceMediator.SELECT_AXIS_FOR_ROTATION;
            }
          }
        }
      }
    }
    this.mediator.setCurrentInterestArea(fullGeometry);
  }

  /// <summary>
  /// When focus leaves the page, the mediator's current interest area is set again through the
  /// pass-through case of childGotFocus.
  /// </summary>
  public override void onLeave(Event @event) {
    base.onLeave(@event);
    this.childGotFocus(this);
  }

  /// <summary>
  /// Sends the checkbox state to the mediator, asks for a new preview and enables Apply.
  /// noteChanges comes last, so observers see all three settings together.
  /// </summary>
  private void onClickReverse(object source, Event @event) {
    this.mediator.setReversed(this.checkBoxReverse.getChecked());
    this.mediator.setUpdatePreview(true);
    this.mediator.setApplyEnabled(true);
    this.mediator.noteChanges();
  }

  /// <summary>
  /// Undo Last turns Apply off, unlike Reverse, which turns it on, and then asks for a preview of
  /// the restored state.
  /// </summary>
  private void onClickUndolast(object source, Event @event) {
    this.mediator.setUndoLast(true);
    this.mediator.setApplyEnabled(false);
    this.mediator.setUpdatePreview(true);
    this.mediator.noteChanges();
  }

  /// <summary>
  /// Rebuilds the axis list between beginUpdate and endUpdate, so the clear and the refill draw as
  /// a single change. The list holds at most one item. A preview update is requested only when an
  /// axis is present.
  /// </summary>
  private void setAxisOffsetAxisEntity() {
    this.axisEntityList.beginUpdate();
    this.axisEntityList.removeAll();
    MatingInstance axisInstance = this.mediator.getAxisInstance();
    if (axisInstance != null) {
      this.axisEntityList.addItem(this.owner.getAdapterSelector().forceAdapter(axisInstance));
    }
    this.axisEntityList.endUpdate();
    if (axisInstance != null) {
      this.mediator.setUpdatePreview(true);
    }
  }

  /// <summary>
  /// Same pattern as the axis-offset list, but for the axis used by rotation mode.
  /// </summary>
  private void setAxisEntityForRotation() {
    this.axisEdit.beginUpdate();
    this.axisEdit.removeAll();
    MatingInstance axisInstanceForRotation = this.mediator.getAxisInstanceForRotation();
    if (axisInstanceForRotation != null) {
      this.axisEdit.addItem(this.owner.getAdapterSelector().forceAdapter(axisInstanceForRotation));
    }
    this.axisEdit.endUpdate();
    if (axisInstanceForRotation != null) {
      this.mediator.setUpdatePreview(true);
    }
  }

  /// <summary>
  /// Rebuilds the planar-entity list from the mediator's planar geometry. It holds zero or one item
  /// and requests a preview only when that geometry is set.
  /// </summary>
  private void setPlanarPlaneEntity() {
    this.planarEntityList.beginUpdate();
    this.planarEntityList.removeAll();
    MatingInstance planarGeometryInstance = this.mediator.getPlanarGeometryInstance();
    if (planarGeometryInstance != null) {
      this.planarEntityList.addItem(this.owner.getAdapterSelector().forceAdapter(planarGeometryInstance));
    }
    this.planarEntityList.endUpdate();
    if (planarGeometryInstance != null) {
      this.mediator.setUpdatePreview(true);
    }
  }

  /// <summary>
  /// Only a VertexInstance or a PointInstance is shown in the list. The preview request, however,
  /// checks only for non-null, so an entity of any other type still requests a preview while the
  /// list stays empty.
  /// </summary>
  private void setPlanarFromPointEntity() {
    this.fromPointList.beginUpdate();
    this.fromPointList.removeAll();
    MatingInstance fromPointEntity = this.mediator.getFromPointEntity();
    if (fromPointEntity is VertexInstance || fromPointEntity is PointInstance) {
      this.fromPointList.addItem(this.owner.getAdapterSelector().forceAdapter(fromPointEntity));
    }
    this.fromPointList.endUpdate();
    if (fromPointEntity != null) {
      this.mediator.setUpdatePreview(true);
    }
  }

  /// <summary>
  /// Same type filter and preview rule as the from-point list, applied to the target point.
  /// </summary>
  private void setPlanarToPointEntity() {
    this.toPointList.beginUpdate();
    this.toPointList.removeAll();
    MatingInstance toPointEntity = this.mediator.getToPointEntity();
    if (toPointEntity is VertexInstance || toPointEntity is PointInstance) {
      this.toPointList.addItem(this.owner.getAdapterSelector().forceAdapter(toPointEntity));
    }
    this.toPointList.endUpdate();
    if (toPointEntity != null) {
      this.mediator.setUpdatePreview(true);
    }
  }

  /// <summary>
  /// Each set-controls method toggles one mode's labels and inputs together. setMoveTypeControls
  /// calls all four so that exactly one group ends up visible.
  /// </summary>
  private void setPlanarTypeControls(bool flag) {
    this.planarEntityLabel.setVisible(flag);
    this.planarEntityList.setVisible(flag);
    this.fromPointLabel.setVisible(flag);
    this.fromPointList.setVisible(flag);
    this.toPointLabel.setVisible(flag);
    this.toPointList.setVisible(flag);
  }

  private void setAxisAndOffsetControls(bool flag) {
    this.axisEntityLabel.setVisible(flag);
    this.axisEntityList.setVisible(flag);
    this.axisOffsetLabel.setVisible(flag);
    this.axisOffset.setVisible(flag);
  }

  private void setCoordinateControls(bool flag) {
    this.moveLabelX.setVisible(flag);
    this.moveEditX.setVisible(flag);
    this.moveLabelY.setVisible(flag);
    this.moveEditY.setVisible(flag);
    this.moveLabelZ.setVisible(flag);
    this.moveEditZ.setVisible(flag);
  }

  private void setAxisAndAngleControls(bool flag) {
    this.axisEdit.setVisible(flag);
    this.labelAxis.setVisible(flag);
    this.angleEdit.setVisible(flag);
    this.labelAngle.setVisible(flag);
  }

  /// <summary>
  /// The mediator comes from the context, so this page and anything else using that context see the
  /// same state. The helper gets the page both as the page and as its control.
  /// </summary>
  private void initMediator() {
    this.mediator = this.owner.getContext().getInsertSurfaceMediator();
    this.mediator.updateIsPositionDlg(true);
    this.helper = new SurfacePageHelper(this, this, this.mediator);
  }

  /// <summary>
  /// Apply and preview are turned off before applyValues runs. Afterwards the selection is cleared
  /// for the next operation. The Reverse box is unchecked only on screen; the mediator's reversed
  /// flag is not changed here.
  /// </summary>
  private void onApplyClicked(object sender, Event @event) {
    this.mediator.setApplyEnabled(false);
    this.mediator.setUpdatePreview(false);
    this.mediator.applyValues();
    this.mediator.resetSelection();
    this.checkBoxReverse.setChecked(false);
    this.mediator.noteChanges();
  }

  /// <summary>
  /// When the mediator has no name yet, one is made from the localized surface string through the
  /// mediator's getIndexedName. An existing name is kept.
  /// </summary>
  private void initResources() {
    if (this.mediator.getName() == null) {
      this.mediator.setName(this.mediator.getIndexedName(LString.getLocalizedString("STR_SURFACE")));
    }
    // Linking each input to its caption label; the labels' text is set in initForm.
    this.moveTypeCombo.setCaptionLabel(this.moveTypeLabel);
    this.moveEditX.setCaptionLabel(this.moveLabelX);
    this.moveEditY.setCaptionLabel(this.moveLabelY);
    this.moveEditZ.setCaptionLabel(this.moveLabelZ);
    this.planarEntityList.setCaptionLabel(this.planarEntityLabel);
    this.fromPointList.setCaptionLabel(this.fromPointLabel);
    this.toPointList.setCaptionLabel(this.toPointLabel);
    this.axisEntityList.setCaptionLabel(this.axisEntityLabel);
    this.axisOffset.setCaptionLabel(this.axisOffsetLabel);
    this.operationNameEdit.setCaptionLabel(this.operationLabel);
    this.angleEdit.setCaptionLabel(this.labelAngle);
    this.axisEdit.setCaptionLabel(this.labelAxis);
  }

  /// <summary>
  /// Shared handler for the clear-all and remove-items events of all five selection lists. The
  /// sender decides which mediator slot is cleared. Each branch then applies values, sets undo-last
  /// without reset, requests a preview and notes changes, in that order. A sender that is none of
  /// the five lists does nothing.
  /// </summary>
  private void onClearAllItems(object sender, Event @event) {
    if (sender.Equals(this.planarEntityList)) {
      this.mediator.clearSelectedObject(InsertSurfaceMediator.SELECT_PLANAR_GEOM);
      this.mediator.applyValues();
      this.mediator.setUndoLastWithNoReset(true);
      this.mediator.setUpdatePreview(true);
      this.mediator.noteChanges();
    } else {
      if (sender.Equals(this.fromPointList)) {
        this.mediator.clearSelectedObject(InsertSurfaceMediator.SELECT_PLANAR_FROM_POINT);
        this.mediator.applyValues();
        this.mediator.setUndoLastWithNoReset(true);
        this.mediator.setUpdatePreview(true);
        this.mediator.noteChanges();
      } else {
        if (sender.Equals(this.toPointList)) {
          this.mediator.clearSelectedObject(InsertSurfaceMediator.SELECT_PLANAR_TO_POINT);
          this.mediator.applyValues();
          this.mediator.setUndoLastWithNoReset(true);
          this.mediator.setUpdatePreview(true);
          this.mediator.noteChanges();
        } else {
          if (sender.Equals(this.axisEntityList)) {
            this.mediator.clearSelectedObject(InsertSurfaceMediator.SELECT_AXIS);
            this.mediator.applyValues();
            this.mediator.setUndoLastWithNoReset(true);
            this.mediator.setUpdatePreview(true);
            this.mediator.noteChanges();
          } else {
            if (sender.Equals(this.axisEdit)) {
              this.mediator.clearSelectedObject(InsertSurfaceMediator.SELECT_AXIS_FOR_ROTATION);
              this.mediator.applyValues();
              this.mediator.setUndoLastWithNoReset(true);
              this.mediator.setUpdatePreview(true);
              this.mediator.noteChanges();
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// When the axis list loses focus, its highlighted row is deselected; an index of -1 means
  /// nothing is selected, so there is nothing to clear.
  /// </summary>
  private void axisEntityListLostFocus(object sender, Event @event) {
    if (this.axisEntityList.getSelectedIndex() != (-1)) {
      this.axisEntityList.setSelected(this.axisEntityList.getSelectedIndex(), false);
    }
  }

  /// <summary>
  /// Same deselection for the rotation-axis list.
  /// </summary>
  private void axisEditLostFocus(object sender, Event @event) {
    if (this.axisEdit.getSelectedIndex() != (-1)) {
      this.axisEdit.setSelected(this.axisEdit.getSelectedIndex(), false);
    }
  }

  /// <summary>
  /// Handler for the Undo All button. It sets the mediator's reset flag and requests a preview.
  /// </summary>
  private void onresetclick(object sender, Event @event) {
    this.mediator.setReset(true);
    this.mediator.setUpdatePreview(true);
    this.mediator.noteChanges();
  }

  /// <summary>
  /// Turns the combo index into a move type. Indexes 0 to 2 keep their own value; any other index,
  /// including -1 for no selection, becomes 3. Example: switching from Coordinates (2) to Planar
  /// (1) clears the selection, requests a preview, stores 1 in the mediator and unchecks Reverse.
  /// Choosing the current mode again changes nothing.
  /// </summary>
  private void OnMoveTypeChanged(object source, Event e) {
    int newMoveType;
    switch (this.moveTypeCombo.getSelectedIndex()) {
      case 0 : 
        newMoveType = 0;
        break;
      case 1 : 
        newMoveType = 1;
        break;
      case 2 : 
        newMoveType = 2;
        break;
      default : 
        newMoveType = 3;
        break;
    }
    if (newMoveType != this.mediator.getMoveType()) {
      this.mediator.resetSelection();
      this.mediator.setUpdatePreview(true);
      this.mediator.setMoveType(newMoveType);
      this.checkBoxReverse.setChecked(false);
    }
  }

  /// <summary>
  /// Writes the value only when it differs from the mediator's. So when populate puts the
  /// mediator's own value into the editor, for example 5.0, any change event that follows finds the
  /// values equal and makes no further write. The Y, Z, offset and angle handlers below follow the
  /// same rule.
  /// </summary>
  private void onMoveXChanged(object source, Event e) {
    if (this.mediator.getMoveX() != this.moveEditX.getDoubleValue()) {
      this.mediator.setMoveX(this.moveEditX.getDoubleValue());
    }
  }

  private void onMoveYChanged(object source, Event e) {
    if (this.mediator.getMoveY() != this.moveEditY.getDoubleValue()) {
      this.mediator.setMoveY(this.moveEditY.getDoubleValue());
    }
  }

  private void onMoveZChanged(object source, Event e) {
    if (this.mediator.getMoveZ() != this.moveEditZ.getDoubleValue()) {
      this.mediator.setMoveZ(this.moveEditZ.getDoubleValue());
    }
  }

  private void onOffsetChanged(object source, Event e) {
    if (this.mediator.getOffset() != this.axisOffset.getDoubleValue()) {
      this.mediator.setOffset(this.axisOffset.getDoubleValue());
    }
  }

  /// <summary>
  /// The angle is read with getAngle rather than getDoubleValue.
  /// </summary>
  private void onAngleChanged(object source, Event e) {
    if (this.mediator.getAngleForRotation() != this.angleEdit.getAngle()) {
      this.mediator.setAngleForRotation(this.angleEdit.getAngle());
    }
  }

  /// <summary>
  /// Lays out every control, sets the localized text and connects the event handlers. Positions are
  /// in pixels relative to the parent: the mode controls sit inside groupBoxMove, and the buttons
  /// sit in a column at x 168.
  /// </summary>
  private void initForm() {
    this.setSize(new Point(245, 180));
    this.setText(LString.getLocalizedString("Position_Surface"));
    this.groupBoxMove.setLocation(new Point(10, 5));
    this.groupBoxMove.setSize(new Point(141, 162));
    this.groupBoxMove.setTabIndex(3);
    this.groupBoxMove.setTabStop(false);
    this.groupBoxMove.sendToBack();
    this.moveTypeLabel.setLocation(new Point(20, 2));
    this.moveTypeLabel.setSize(new Point(45, 17));
    this.moveTypeLabel.setTabIndex(0);
    this.moveTypeLabel.setText(LString.getLocalizedString("DLG_Tanslation_Entry"));
    this.moveTypeLabel.setTextAlign(17);
    this.moveTypeCombo.setLocation(new Point(20, 20));
    this.moveTypeCombo.setSize(new Point(122, 20));
    this.moveTypeCombo.setTabIndex(1);
    this.moveTypeCombo.setText("");
    this.moveTypeCombo.setStyle(2);
    // The order of these four entries sets the move-type numbers used in populate,
    // setMoveTypeControls and OnMoveTypeChanged; reordering them changes which mode each number
    // means.
    object[] items = new object[4];
    items[0] = LString.getLocalizedString("DLG_Move_Type_Axis_Offset");
    items[1] = LString.getLocalizedString("DLG_Move_Type_Planar");
    items[2] = LString.getLocalizedString("DLG_Move_Type_Coordinates");
    items[3] = LString.getLocalizedString("DLG_Move_Type_Axis_Angle");
    this.moveTypeCombo.setItems(items);
    // Index 0 is selected at startup. The planar and point controls below start hidden, while the
    // axis-offset controls keep their default visibility, which matches this first mode until
    // populate applies the mediator's move type.
    this.moveTypeCombo.setSelectedIndex(0);
    this.moveTypeCombo.addOnSelectedIndexChanged(new EventHandler(this, "OnMoveTypeChanged"));
    this.moveLabelX.setLocation(new Point(10, 53));
    this.moveLabelX.setSize(new Point(19, 20));
    this.moveLabelX.setTabIndex(6);
    this.moveLabelX.setTabStop(false);
    this.moveLabelX.setText(LString.getLocalizedString("DLG_moveLabelX"));
    this.moveLabelX.setTextAlign(17);
    this.moveEditX.setLocation(new Point(30, 50));
    this.moveEditX.setSize(new Point(102, 20));
    this.moveEditX.setTabIndex(7);
    this.moveEditX.setText("");
    // Equation input is turned off only for the X editor; Y and Z keep their default.
    this.moveEditX.setAcceptEquations(false);
    this.moveEditX.addOnValueChanged(new EventHandler(this, "onMoveXChanged"));
    this.moveLabelY.setLocation(new Point(10, 83));
    this.moveLabelY.setSize(new Point(19, 20));
    this.moveLabelY.setTabIndex(8);
    this.moveLabelY.setTabStop(false);
    this.moveLabelY.setText(LString.getLocalizedString("DLG_moveLabelY"));
    this.moveLabelY.setTextAlign(17);
    this.moveEditY.setLocation(new Point(30, 80));
    this.moveEditY.setSize(new Point(102, 20));
    this.moveEditY.setTabIndex(9);
    this.moveEditY.setText("");
    this.moveEditY.addOnValueChanged(new EventHandler(this, "onMoveYChanged"));
    this.moveLabelZ.setLocation(new Point(10, 113));
    this.moveLabelZ.setSize(new Point(19, 20));
    this.moveLabelZ.setTabIndex(10);
    this.moveLabelZ.setTabStop(false);
    this.moveLabelZ.setText(LString.getLocalizedString("DLG_moveLabelZ"));
    this.moveLabelZ.setTextAlign(17);
    this.moveEditZ.setLocation(new Point(30, 110));
    this.moveEditZ.setSize(new Point(102, 20));
    this.moveEditZ.setTabIndex(11);
    this.moveEditZ.setText("");
    this.moveEditZ.addOnValueChanged(new EventHandler(this, "onMoveZChanged"));
    this.planarEntityLabel.setLocation(new Point(10, 40));
    this.planarEntityLabel.setSize(new Point(75, 16));
    this.planarEntityLabel.setTabIndex(2);
    this.planarEntityLabel.setVisible(false);
    this.planarEntityLabel.setText(LString.getLocalizedString("DLG_planarEntityLabel"));
    this.planarEntityLabel.setTextAlign(17);
    this.planarEntityList.setLocation(new Point(10, 56));
    this.planarEntityList.setSize(new Point(122, 23));
    this.planarEntityList.setTabIndex(3);
    this.planarEntityList.setText("");
    this.planarEntityLabel.setVisible(false);
    this.planarEntityList.setUseTabStops(true);
    // The clear-all and remove-items events of every selection list go to the same handler, which
    // tells the lists apart by sender.
    this.planarEntityList.addOnClearAllItems(new EventHandler(this, "onClearAllItems"));
    this.planarEntityList.addOnRemoveItems(new EventHandler(this, "onClearAllItems"));
    this.fromPointLabel.setLocation(new Point(10, 81));
    this.fromPointLabel.setSize(new Point(109, 16));
    this.fromPointLabel.setTabIndex(4);
    this.fromPointLabel.setVisible(false);
    this.fromPointLabel.setText(LString.getLocalizedString("DLG_fromPointLabel"));
    this.fromPointLabel.setTextAlign(17);
    this.fromPointList.setLocation(new Point(10, 97));
    this.fromPointList.setSize(new Point(122, 23));
    this.fromPointList.setTabIndex(5);
    this.fromPointList.setVisible(false);
    this.fromPointList.setText("");
    this.fromPointList.setUseTabStops(true);
    this.fromPointList.addOnClearAllItems(new EventHandler(this, "onClearAllItems"));
    this.fromPointList.addOnRemoveItems(new EventHandler(this, "onClearAllItems"));
    this.toPointLabel.setLocation(new Point(10, 123));
    this.toPointLabel.setSize(new Point(100, 16));
    this.toPointLabel.setTabIndex(6);
    this.toPointLabel.setVisible(false);
    this.toPointLabel.setText(LString.getLocalizedString("DLG_toPointLabel"));
    this.toPointLabel.setTextAlign(17);
    this.toPointList.setLocation(new Point(10, 139));
    this.toPointList.setSize(new Point(122, 23));
    this.toPointList.setTabIndex(7);
    this.toPointList.setVisible(false);
    this.toPointList.setText("");
    this.toPointList.setUseTabStops(true);
    this.toPointList.addOnClearAllItems(new EventHandler(this, "onClearAllItems"));
    this.toPointList.addOnRemoveItems(new EventHandler(this, "onClearAllItems"));
    this.axisEntityLabel.setLocation(new Point(10, 50));
    this.axisEntityLabel.setSize(new Point(75, 18));
    this.axisEntityLabel.setTabIndex(2);
    this.axisEntityLabel.setText(LString.getLocalizedString("DLG_axisEntityLabel"));
    this.axisEntityLabel.setTextAlign(17);
    // The axis list and the rotation-axis list further down take the same position and size, as do
    // the offset and angle editors. They depend on setMoveTypeControls to keep only one of each
    // pair visible.
    this.axisEntityList.setLocation(new Point(10, 70));
    this.axisEntityList.setSize(new Point(122, 23));
    this.axisEntityList.setTabIndex(3);
    this.axisEntityList.setText("");
    this.axisEntityList.setUseTabStops(true);
    this.axisEntityList.addOnClearAllItems(new EventHandler(this, "onClearAllItems"));
    this.axisEntityList.addOnRemoveItems(new EventHandler(this, "onClearAllItems"));
    // The lost-focus handler deselects the row so that a highlighted row does not stay selected
    // after focus leaves the list.
    this.axisEntityList.addOnLostFocus(new EventHandler(this, "axisEntityListLostFocus"));
    this.axisOffsetLabel.setLocation(new Point(10, 95));
    this.axisOffsetLabel.setSize(new Point(75, 19));
    this.axisOffsetLabel.setTabIndex(4);
    this.axisOffsetLabel.setText(LString.getLocalizedString("DLG_axisOffsetLabel"));
    this.axisOffsetLabel.setTextAlign(17);
    this.axisOffset.setLocation(new Point(10, 115));
    this.axisOffset.setSize(new Point(120, 20));
    this.axisOffset.setTabIndex(5);
    this.axisOffset.setText("");
    this.axisOffset.addOnValueChanged(new EventHandler(this, "onOffsetChanged"));
    this.labelAxis.setLocation(new Point(10, 50));
    this.labelAxis.setSize(new Point(75, 18));
    this.labelAxis.setTabIndex(2);
    this.labelAxis.setTabStop(false);
    this.labelAxis.setText(LString.getLocalizedString("DLG_axisEntityLabel"));
    this.axisEdit.setLocation(new Point(10, 70));
    this.axisEdit.setSize(new Point(122, 23));
    this.axisEdit.setTabIndex(3);
    this.axisEdit.setText("");
    this.axisEdit.addOnClearAllItems(new EventHandler(this, "onClearAllItems"));
    this.axisEdit.addOnRemoveItems(new EventHandler(this, "onClearAllItems"));
    this.axisEdit.addOnLostFocus(new EventHandler(this, "axisEditLostFocus"));
    this.labelAngle.setLocation(new Point(10, 95));
    this.labelAngle.setSize(new Point(75, 19));
    this.labelAngle.setTabIndex(4);
    this.labelAngle.setTabStop(false);
    this.labelAngle.setText(LString.getLocalizedString("DLG_labelAngle"));
    this.angleEdit.setLocation(new Point(10, 115));
    this.angleEdit.setSize(new Point(120, 20));
    this.angleEdit.setTabIndex(5);
    this.angleEdit.setText("");
    this.angleEdit.addOnValueChanged(new EventHandler(this, "onAngleChanged"));
    this.checkBoxReverse.setLocation(new Point(168, 8));
    this.checkBoxReverse.setSize(new Point(100, 23));
    this.checkBoxReverse.setTabIndex(8);
    this.checkBoxReverse.setText(LString.getLocalizedString("DLG_checkBoxReverse"));
    this.checkBoxReverse.addOnClick(new EventHandler(this, "onClickReverse"));
    this.buttonUndoAll.setLocation(new Point(168, 136));
    this.buttonUndoAll.setSize(new Point(75, 23));
    this.buttonUndoAll.setTabIndex(11);
    this.buttonUndoAll.setText(LString.getLocalizedString("DLG_buttonReset"));
    this.buttonUndoAll.addOnClick(new EventHandler(this, "onresetclick"));
    this.buttonUndoLast.setLocation(new Point(168, 104));
    this.buttonUndoLast.setSize(new Point(75, 23));
    this.buttonUndoLast.setTabIndex(10);
    this.buttonUndoLast.setText(LString.getLocalizedString("DLG_buttonUndoLast"));
    this.buttonUndoLast.addOnClick(new EventHandler(this, "onClickUndolast"));
    this.buttonApplyValues.setLocation(new Point(168, 36));
    this.buttonApplyValues.setSize(new Point(75, 23));
    this.buttonApplyValues.setTabIndex(9);
    this.buttonApplyValues.setText(LString.getLocalizedString("DLG_buttonApplyValues"));
    this.buttonApplyValues.addOnClick(new EventHandler(this, "onApplyClicked"));
    // Top-level controls of the page. Everything for a specific mode goes into the group box on
    // the next line, so its positions are relative to that box.
    this.setNewControls(new Control[]{this.moveTypeLabel, this.moveTypeCombo, this.groupBoxMove, this.checkBoxReverse, this.buttonApplyValues, this.buttonUndoLast, this.buttonUndoAll});
    this.groupBoxMove.setNewControls(new Control[]{this.planarEntityLabel, this.planarEntityList, this.fromPointLabel, this.fromPointList, this.toPointLabel, this.toPointList, this.axisEntityLabel, this.axisEntityList, this.axisOffsetLabel, this.axisOffset, this.moveLabelX, this.moveEditX, this.moveLabelY, this.moveEditY, this.moveLabelZ, this.moveEditZ, this.labelAxis, this.axisEdit, this.labelAngle, this.angleEdit});
  }

  /// <summary>
  /// Connects the page to the dialog framework and the mediator. It redraws the page on updates,
  /// cancels when the mediator is no longer active, and applies and commits on OK.
  /// </summary>
  public class SurfacePageHelper : com.renvonix.ui.PageHelper {

    private PositionSurfacePage page;

    public override void updatePageHelper(object argument) {
      // The mediator is cast to the base Mediator type to call isActive. When it is inactive, the
      // dialog is cancelled instead of being filled from stale state.
      if (!((Mediator) this.page.mediator).isActive()) {
        this.processCancel(this.getDialog());
      } else {
        // populate already calls checkDialogOk on the page's helper, and it is checked again here
        // after the redraw.
        this.page.populate();
        this.checkDialogOk();
      }
    }

    /// <summary>
    /// Detaches this helper from the mediator first, so notifications raised by applyValues and
    /// commit no longer reach it. It then applies the pending values, commits, closes the dialog
    /// and returns true.
    /// </summary>
    public override bool processOk(StandardDialog dialog) {
      this.getMediator().deleteObserver(this);
      this.page.mediator.applyValues();
      this.getMediator().commit();
      dialog.close();
      return true;
    }

    /// <summary>
    /// Keeps a typed reference to the page, because the base only receives it as a UserControl;
    /// this is how the helper reaches populate and the page's mediator field.
    /// </summary>
    public SurfacePageHelper(PositionSurfacePage page, UserControl dummy0, Mediator dummy1) : base(dummy0, dummy1) {
      this.page = page;
    }
  }
 }
}
