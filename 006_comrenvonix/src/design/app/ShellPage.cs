/*
 * Builds the shell feature's dialog page and keeps it in step with the ShellMediator taken from
 * the editor's context. User edits flow from control handlers into the mediator: name, standard
 * thickness through ThicknessDecorator, per-face thickness, the inside flag and removed faces.
 * Mediator notifications come back through ShellPageHelper.updatePageHelper, which refreshes the
 * face lists on a Selection argument and the scalar fields otherwise. The insideChange flag is
 * shared by both directions, so a value the page itself pushes is not written back into the
 * control that raised it.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.com;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.wfc.data;
using com.ms.wfc.app;
using com.renvonix.utils;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.executive.locale;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.engineering;
using com.renvonix.design.client;
using com.fenvovio.jgl;
using com.renvonix.parametrics;
using EventHandler = com.ms.wfc.core.EventHandler;

namespace com.renvonix.design.app{
public class ShellPage:
StandardPage
{
 [com.ms.vjsharp.cor.JavaFlags(0)]
 public com.ms.wfc.core.Container components;
 
 private FlatCheckBox insideCheck;
 private FlatListView facesList;
 private FlatEdit nameEdit;
 private DistanceEdit faceThicknessEdit;
 private IconListBox removedFacesList;
 private FlatGroupBox multiThickGroupBox;
 private DistanceEdit thicknessEdit;
 private FlatLabel standardThicknessLabel;
 private FlatGroupBox removedGroupBox;
 private FlatLabel nameLabel;
 private FlatLabel multiThicklabel;
 private ColumnHeader faceColumn;
 private ColumnHeader thicknessColumn;
 private ShellMediator mediator;
 private PageHelper helper;
 private DesignEditor owner;
 /// <summary>
 /// True only while a page handler is writing to the mediator; updatePageHelper and setNameEdit
 /// check it and skip refreshing controls during that write.
 /// </summary>
 private bool insideChange;
 /// <summary>
 /// Row index of the clicked item in facesList, or -1 when no row is chosen;
 /// onTextChangeForFaceThickness writes a thickness only when it is zero or more.
 /// </summary>
 private int currentFaceSelection;
 /// <summary>
 /// A single formatter is reused for every row in setMultiThickFaces, with its value overwritten
 /// for each face before its string is read.
 /// </summary>
 private Measurement measurement;
 private EquationDecorator thicknessDecorator;
 /// <summary>
 /// Every child control is created before initForm lays them out, and initMediator runs before
 /// anything that touches the mediator or helper. initResources reads the mediator's name, and
 /// setRemovedFaces and setMultiThickFaces end in helper.checkDialogOk, so calling them earlier
 /// would hit null fields.
 /// </summary>
 public ShellPage(DesignEditor owner){
  this.currentFaceSelection=-1;
  this.components=new com.ms.wfc.core.Container();
  this.multiThickGroupBox=new FlatGroupBox();
  this.thicknessEdit=new DistanceEdit();
  this.standardThicknessLabel=new FlatLabel();
  this.removedGroupBox=new FlatGroupBox();
  this.insideCheck=new FlatCheckBox();
  this.nameEdit=new FlatEdit();
  this.nameLabel=new FlatLabel();
  this.removedFacesList=new IconListBox();
  this.facesList=new FlatListView();
  this.multiThicklabel=new FlatLabel();
  this.faceThicknessEdit=new DistanceEdit();
  this.faceColumn=new ColumnHeader();
  this.thicknessColumn=new ColumnHeader();
  this.setLocalizationMode(2);
  this.owner=owner;
  this.measurement=new Measurement(0.0,owner.getContext().
  getDefaultDistanceFormat());
  DesignContext context=owner.getContext();
  this.thicknessEdit.setContext(context);
  this.faceThicknessEdit.setContext(context);
  this.initForm();
  this.initMediator();
  this.initResources();
  this.initUIScheme();
  this.setHelpID("Shell");
  this.setRemovedFaces(this.mediator.getRemovedFaces());
  this.setMultiThickFaces(this.mediator.getMultiThickFaces());
  // A null argument is not a Selection, so this first pass fills the standard thickness, name and
  // inside check rather than the lists, which the two calls above already filled.
  this.helper.updatePageHelper(null);
  this.setLayout(0);
  
 }
 public override void showPage(){
  com.renvonix.ui.PageHelper.showPageInDialog(this.owner,this,
  this.helper);
  
 }
 /// <summary>
 /// Maps the focused control to an interest area; any other child, such as insideCheck or
 /// faceThicknessEdit, sets Mediator.UNSPECIFIED. ShellListener reads this area to decide whether
 /// picking takes several faces, and the helper bolds the matching section.
 /// </summary>
 [com.ms.vjsharp.cor.JavaFlags(4)]
 public override void childGotFocus(com.ms.wfc.ui.Control child){
  base.childGotFocus(child);
  com.renvonix.utils.InterestArea interestArea=com.renvonix.utils.Mediator.
  UNSPECIFIED;
  if ((object)child==(object)this.thicknessEdit){
   interestArea=com.renvonix.design.client.ShellMediator.SET_STANDARD_THICKNESS;
   
  }
  else {
   if ((object)child==(object)this.nameEdit){
    interestArea=com.renvonix.design.client.OperationMediator.SET_NAME;
    
   }
   else {
    if ((object)child==(object)this.removedFacesList){
     interestArea=com.renvonix.design.client.ShellMediator.
     SELECT_REMOVED_FACES;
     
    }
    else {
     if ((object)child==(object)this.facesList){
      interestArea=com.renvonix.design.client.ShellMediator.
      SELECT_MULTITHICK_FACES;
      
     }
    }
   }
  }
  this.mediator.setCurrentInterestArea(interestArea);
  
 }
 /// <summary>
 /// The decorator and the helper both keep this page, which lets them reach its private mediator
 /// and controls. The helper must exist before the constructor's list refreshes call checkDialogOk.
 /// </summary>
 private void initMediator(){
  this.mediator=this.owner.getContext().getShellMediator();
  this.thicknessDecorator=new com.renvonix.design.app.ShellPage.ThicknessDecorator(this,
  this.owner,this.thicknessEdit);
  this.thicknessDecorator.setControlID(
  "thicknessDecorator");
  this.helper=new com.renvonix.design.app.ShellPage.ShellPageHelper(this,this,
  this.mediator);
  
 }
 /// <summary>
 /// Replaces captions set in initForm with the shell's localized strings, so it has to run after
 /// initForm.
 /// </summary>
 private void initResources(){
  this.setText(LString.getLocalizedString("SHELL_TITLE"));
  this.multiThickGroupBox.setText(LString.getLocalizedString(
  "SHELL_MULTI_THICKNESS"));
  this.removedGroupBox.setText(LString.getLocalizedString(
  "SHELL_REMOVED"));
  this.multiThicklabel.setText(LString.getLocalizedString("SHELL_THICKNESS"));
  this.insideCheck.setText(LString.getLocalizedString("SHELL_INSIDE"));
  this.faceColumn.setText(LString.getLocalizedString("SHELL_FACE_COLUMN"));
  this.thicknessColumn.setText(LString.getLocalizedString(
  "SHELL_THICKNESS_COLUMN"));
  this.removedFacesList.setImageList(LImageList.getLocalizedImageList(
  "FEATURE_VIEWER_ICONS"));
  this.facesList.setSmallImageList(LImageList.getLocalizedImageList(
  "FEATURE_VIEWER_ICONS"));
  // A shell without a name receives one from getIndexedName, built on the localized Shell string.
  if (this.mediator.getName()==null){
   ((com.renvonix.design.client.OperationMediator)this.mediator).setName(
   ((com.renvonix.design.client.DesignStateMediator)this.mediator).getIndexedName(
   LString.getLocalizedString("Shell")));
   
  }
  
 }
 private void initUIScheme(){
  this.faceThicknessEdit.setCaptionLabel(this.multiThicklabel);
  
 }
 private void insideCheckChecked(object sender,Event @event){
  this.mediator.setShellInside(this.insideCheck.getChecked());
  
 }
 private void setShellInsideCheck(bool shellInside){
  this.insideCheck.setChecked(shellInside);
  
 }
 /// <summary>
 /// Bound to facesList clicks. It loads the clicked row's thickness into faceThicknessEdit and
 /// enables that editor, using the row index as the mediator's face index.
 /// </summary>
 private void facesListSelectedIndexChanged(object source,Event @event){
  try {
   ListItem item=this.facesList.getFocusedItem();
   // getFocusedItem returns null when no row has focus; the editor is then disabled and no row is
   // chosen.
   if (item==null){
    this.currentFaceSelection=-1;
    this.faceThicknessEdit.setEnabled(false);
    this.multiThicklabel.setEnabled(false);
    return;
   }
   this.currentFaceSelection=item.getIndex();
   this.faceThicknessEdit.setEnabled(true);
   this.multiThicklabel.setEnabled(true);
   this.faceThicknessEdit.setValue(this.mediator.
   getFaceThickness(this.currentFaceSelection));
   
  }
  catch (WFCException e){
   // On a WFC failure the per-face editor and its label are disabled.
   this.currentFaceSelection=0;
   this.faceThicknessEdit.setEnabled(false);
   this.multiThicklabel.setEnabled(false);
   
  }
  
 }
 private void onRatiosChecked(object sender,Event @event){
  this.insideChange=true;
  this.insideChange=false;
  
 }
 /// <summary>
 /// The mediator stores the inverse of the box: checked sends false and unchecked sends true.
 /// updatePageHelper inverts again when reading back, so the box and the stored value stay
 /// consistent.
 /// </summary>
 private void onInsideChecked(object sender,Event @event){
  bool TRUE=true;
  this.insideChange=true;
  bool shellInside=this.insideCheck.getChecked();
  this.mediator.setShellInside(shellInside^TRUE);
  this.insideChange=false;
  
 }
 private void onTextChangeForName(object sender,Event @event){
  // Locking the mediator serializes this write with other code that locks the same object. While
  // insideChange is true, the resulting notification leaves nameEdit untouched.
  lock (this.mediator){
   this.insideChange=true;
   ((com.renvonix.design.client.OperationMediator)this.mediator).setName(this.
   nameEdit.getText());
   this.insideChange=false;
   
  }
  
  
 }
 /// <summary>
 /// Writes the edited value for the chosen row, then rebuilds facesList so its thickness column
 /// shows the new value. With no row chosen (-1), nothing is written, but the list is still rebuilt
 /// after insideChange is cleared.
 /// </summary>
 private void onTextChangeForFaceThickness(object source,Event @event){
  ListItem face;
  lock (this.mediator){
   this.insideChange=true;
   if (this.currentFaceSelection>=0){
    face=this.facesList.getItem(this.currentFaceSelection);
    this.mediator.setFaceThickness(face.getIndex(),this.faceThicknessEdit.
    getDoubleValue());
    
   }
   this.insideChange=false;
   this.setMultiThickFaces(this.mediator.getMultiThickFaces());
   
  }
  
 }
 private void setConstantRatiosCheck(bool constantRatios){
  
 }
 private void setNameEdit(string name){
  if (!this.insideChange){
   this.nameEdit.setText(name);
   
  }
  
 }
 /// <summary>
 /// Format errors raised by the edit go to the application's problem reporter instead of reaching
 /// the caller.
 /// </summary>
 private void setFaceThicknessEdit(double faceThickness){
  if (!this.insideChange){
   try {
    this.faceThicknessEdit.setValue(faceThickness);
    
   }
   catch (InvalidFormatException e){
    com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().
    report(e);
    
   }
   
  }
  
 }
 
 private void setInsideCheck(bool shellInside){
  this.insideCheck.setChecked(shellInside);
  
 }
 /// <summary>
 /// Bolds only the section whose interest area is current. For example, SELECT_REMOVED_FACES bolds
 /// removedGroupBox and leaves the other three at normal. The list and edit controls below are set
 /// to normal explicitly, even when their group box is bold.
 /// </summary>
 private void setInterestAreas(com.renvonix.utils.InterestArea currentInterestArea){
  this.removedGroupBox.setFont((currentInterestArea !=
  ShellMediator.SELECT_REMOVED_FACES) ?NORMAL_FONT:
  BOLD_FONT);
  this.multiThickGroupBox.setFont((currentInterestArea !=
  ShellMediator.SELECT_MULTITHICK_FACES) ?NORMAL_FONT:
  BOLD_FONT);
  this.nameLabel.setFont((currentInterestArea !=
  OperationMediator.SET_NAME) ?NORMAL_FONT:BOLD_FONT);
  this.standardThicknessLabel.setFont((currentInterestArea !=
  ShellMediator.SET_STANDARD_THICKNESS) ?NORMAL_FONT:
  BOLD_FONT);
  this.facesList.setFont(NORMAL_FONT);
  this.removedFacesList.setFont(NORMAL_FONT);
  this.faceThicknessEdit.setFont(NORMAL_FONT);
  
 }
 /// <summary>
 /// Rebuilds facesList from the given faces. Each row takes its text and icon from the face's tree
 /// adapter and shows the face's thickness formatted through the shared measurement. A null
 /// sequence leaves the zero-length array, so the list is cleared. beginUpdate and endUpdate
 /// bracket the rebuild, and checkDialogOk re-evaluates the dialog at the end.
 /// </summary>
 private void setMultiThickFaces(Sequence topology){
  this.facesList.beginUpdate();
  // Whether the thickness strings carry units comes from the context's unit options.
  bool showDistanceUnits=this.mediator.getContext().getUnitOptions().
  getDefaultShowDimensionUnits();
  ListItem[] items=new ListItem[0];
  if (topology!=null){
   items=new ListItem[topology.size()];
   AdapterSelector selector=this.owner.getAdapterSelector();
   for (int i=0;i<topology.size();i++){
    FaceInstance face=((FaceInstance)topology.at(i));
    this.measurement.setValue(this.mediator.getFaceThickness(face));
    ITreeAdapter adapter=(ITreeAdapter)selector.getAdapter(face);
    items[i]=new ListItem(adapter.getText(),adapter.getIconIndex(),new 
    string[1]{
     measurement.getLineString(showDistanceUnits)
    }
    );
    
   }
   
  }
  this.facesList.setItems(items);
  this.facesList.endUpdate();
  this.helper.checkDialogOk();
  
 }
 /// <summary>
 /// Clears removedFacesList and refills it with one adapter per face; a null sequence leaves it
 /// empty.
 /// </summary>
 private void setRemovedFaces(Sequence topology){
  this.removedFacesList.beginUpdate();
  com.renvonix.utils.AdapterSelector selector=this.owner.getAdapterSelector();
  this.removedFacesList.removeAll();
  if (topology!=null){
   for (int i=0;i<topology.size();i++){
    this.removedFacesList.addItem(selector.getAdapter(topology.at(i)));
    
   }
   
  }
  this.removedFacesList.endUpdate();
  this.helper.checkDialogOk();
  
 }
 /// <summary>
 /// The list's clear-all action is forwarded to mediator.removeAll.
 /// </summary>
 private void onClearAllItems(object sender,Event @event){
  this.mediator.removeAll();
  
 }
 /// <summary>
 /// The list's remove action gives the mediator the sources of the rows the user left unselected,
 /// so the selected rows are the ones missing from what selectAll receives.
 /// </summary>
 private void onRemoveItems(object sender,Event @event){
  this.mediator.selectAll(AdapterSelector.getAllSources(this.removedFacesList.
  getUnselectedItems()));
  
 }
 
 /// <summary>
 /// Lays out controls in fixed pixel coordinates and wires their events. facesList reacts to
 /// onClick, which calls facesListSelectedIndexChanged.
 /// </summary>
 private void initForm(){
  this.setSize(new Point(342,195));
  this.setText(LString.getLocalizedString("Shell"));
  this.removedGroupBox.setControlID("removedGroupBox");
  this.removedGroupBox.setLocation(new Point(8,8));
  this.removedGroupBox.setSize(new Point(128,112));
  this.removedGroupBox.setTabIndex(0);
  this.removedGroupBox.setTabStop(false);
  this.removedGroupBox.setFont(BOLD_FONT);
  this.removedGroupBox.setText(LString.getLocalizedString("DLG_ShellPage_680"));
  this.multiThickGroupBox.setControlID("multiThickGroupBox");
  this.multiThickGroupBox.setLocation(new Point(144,8));
  this.multiThickGroupBox.setSize(new Point(190,112));
  this.multiThickGroupBox.setTabIndex(1);
  this.multiThickGroupBox.setTabStop(false);
  this.multiThickGroupBox.setText(LString.getLocalizedString("DLG_ShellPage_678"));
  this.standardThicknessLabel.setControlID("standardThicknessLabel");
  this.standardThicknessLabel.setLocation(new Point(8,127));
  this.standardThicknessLabel.setSize(new Point(120,16));
  this.standardThicknessLabel.setTabIndex(2);
  this.standardThicknessLabel.setTabStop(false);
  this.standardThicknessLabel.setText(LString.getLocalizedString("DLG_ShellPage_679"));
  this.standardThicknessLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);
  this.thicknessEdit.setControlID("thicknessEdit");
  this.thicknessEdit.setBackColor(Color.CONTROL);
  this.thicknessEdit.setCursor(Cursor.DEFAULT);
  this.thicknessEdit.setLocation(new Point(8,143));
  this.thicknessEdit.setSize(new Point(132,20));
  this.thicknessEdit.setTabIndex(3);
  this.thicknessEdit.setText("");
  this.thicknessEdit.setSpinnerWidth(16);
  this.insideCheck.setControlID("insideCheck");
  this.insideCheck.setLocation(new Point(148,143));
  this.insideCheck.setSize(new Point(112,20));
  this.insideCheck.setTabIndex(4);
  this.insideCheck.setText(LString.getLocalizedString("DLG_ShellPage_681"));
  this.insideCheck.setChecked(false);
  this.insideCheck.setThreeState(false);
  this.insideCheck.setCheckState(CheckState.UNCHECKED);
  this.insideCheck.addOnClick(new EventHandler(this.onInsideChecked));
  this.nameLabel.setControlID("nameLabel");
  this.nameLabel.setLocation(new Point(9,171));
  this.nameLabel.setSize(new Point(60,20));
  this.nameLabel.setTabIndex(5);
  this.nameLabel.setTabStop(false);
  this.nameLabel.setText(LString.getLocalizedString("DLG_ChamferDDPage_344"));
  this.nameLabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);
  this.nameEdit.setControlID("nameEdit");
  this.nameEdit.setLocation(new Point(76,171));
  this.nameEdit.setSize(new Point(258,20));
  this.nameEdit.setTabIndex(6);
  this.nameEdit.setText("");
  this.nameEdit.addOnTextChanged(new EventHandler(this.onTextChangeForName));
  this.removedFacesList.setControlID("removedFacesList");
  this.removedFacesList.setLocation(new Point(8,20));
  this.removedFacesList.setSize(new Point(112,80));
  this.removedFacesList.setTabIndex(0);
  this.removedFacesList.setText("");
  this.removedFacesList.setSelectionMode(SelectionMode.MULTI_EXTENDED);
  this.removedFacesList.setUseTabStops(true);
  this.removedFacesList.addOnRemoveItems(new EventHandler(this.onRemoveItems));
  this.removedFacesList.addOnClearAllItems(new EventHandler(
  this.onClearAllItems));
  this.facesList.setControlID("facesList");
  this.facesList.setLocation(new Point(8,16));
  this.facesList.setSize(new Point(174,64));
  this.facesList.setTabIndex(0);
  this.facesList.setText("");
  this.facesList.setFullRowSelect(true);
  this.facesList.setGridLines(true);
  this.facesList.setHeaderStyle(ColumnHeaderStyle.NON_CLICKABLE);
  // This later call wins, so grid lines end up off.
  this.facesList.setGridLines(false);
  this.facesList.setHideSelection(false);
  this.facesList.setLabelWrap(false);
  this.facesList.setMultiSelect(false);
  this.facesList.setView(View.DETAILS);
  this.facesList.setColumns(new ColumnHeader[2]{
   faceColumn,thicknessColumn
  }
  );
  this.facesList.addOnClick(new EventHandler(
  this.facesListSelectedIndexChanged));
  this.multiThicklabel.setControlID("multiThicklabel");
  this.multiThicklabel.setLocation(new Point(8,84));
  this.multiThicklabel.setSize(new Point(64,16));
  this.multiThicklabel.setTabStop(false);
  this.multiThicklabel.setText(LString.getLocalizedString("DLG_ShellPage_682"));
  this.multiThicklabel.setTextAlign(ContentAlignment.MIDDLE_LEFT);
  this.faceThicknessEdit.setControlID("faceThicknessEdit");
  this.faceThicknessEdit.setBackColor(Color.CONTROL);
  this.faceThicknessEdit.setCursor(Cursor.DEFAULT);
  this.faceThicknessEdit.setLocation(new Point(71,84));
  this.faceThicknessEdit.setSize(new Point(112,20));
  this.faceThicknessEdit.setTabIndex(2);
  this.faceThicknessEdit.setText("");
  this.faceThicknessEdit.setSpinnerWidth(16);
  this.faceThicknessEdit.setValue(0.0);
  this.faceThicknessEdit.addOnValueChanged(new EventHandler(
  this.onTextChangeForFaceThickness));
  this.faceColumn.setTextAlign(HorizontalAlignment.CENTER);
  this.faceColumn.setText(LString.getLocalizedString("DLG_ShellPage_683"));
  this.faceColumn.setWidth(67);
  this.thicknessColumn.setText(LString.getLocalizedString("DLG_ShellPage_684"));
  this.thicknessColumn.setWidth(83);
  // Top-level controls go on the page, while the lists and the per-face editor are placed inside
  // their group boxes, so their locations are relative to the box.
  this.setNewControls(new Control[7]{
   this.multiThickGroupBox,this.removedGroupBox,this.nameLabel,
   this.nameEdit,this.insideCheck,this.thicknessEdit,
   this.standardThicknessLabel
  }
  );
  this.multiThickGroupBox.setNewControls(new Control[3]{
   this.faceThicknessEdit,this.multiThicklabel,this.facesList
  }
  );
  this.removedGroupBox.setNewControls(new Control[1]{
   this.removedFacesList
  }
  );
  
 }
 
 [com.ms.vjsharp.cor.InnerAttribute]
 [com.ms.vjsharp.cor.JavaFlags(32)]
 public class ThicknessDecorator:
 EquationDecorator
 {
  [System.ComponentModel.EditorBrowsable(
    System.ComponentModel.EditorBrowsableState.Never)]
  [com.ms.vjsharp.cor.JavaFlags(32770)]
  private com.renvonix.design.app.ShellPage page;
  /// <summary>
  /// Reads and writes go straight to the mediator's thickness parameter, which binds thicknessEdit
  /// to the shell's standard thickness.
  /// </summary>
  public override IParameter getParameter(){
   return this.page.mediator.getThickness();
   
  }
  public override void setParameterValue(object value){
   this.page.mediator.setThickness(value);
   
  }
  public ThicknessDecorator(com.renvonix.design.app.ShellPage page,
  IEngineeringWorkspaceEditor dummy0,
  com.renvonix.engineering.ui.MeasurementEdit dummy1):
  base(dummy0,dummy1){
   this.page=page;
   if (page==null){
    ObjectImpl.getClass(page);
    
   }
  }
  
 }
 
 [com.ms.vjsharp.cor.InnerAttribute]
 [com.ms.vjsharp.cor.JavaFlags(32)]
 public class ShellPageHelper:
 PageHelper
 {
  [System.ComponentModel.EditorBrowsable(
    System.ComponentModel.EditorBrowsableState.Never)]
  [com.ms.vjsharp.cor.JavaFlags(32770)]
  private com.renvonix.design.app.ShellPage page;
  /// <summary>
  /// Receives mediator updates. If the mediator is no longer active, the dialog is cancelled. A
  /// Selection argument refreshes both face lists; any other argument refreshes the decorator,
  /// name, inside check and ratios, unless insideChange shows the page itself caused the update.
  /// </summary>
  public override void updatePageHelper(object argument){
   bool TRUE=true;
   com.renvonix.utils.InterestArea interestArea=this.page.mediator.
   getCurrentInterestArea();
   this.page.setInterestAreas(interestArea);
   if (!((com.renvonix.utils.Mediator)this.page.mediator).isActive()){
    this.processCancel(this.getDialog());
    
   }
   else {
    if (argument is Selection){
     this.page.setMultiThickFaces(this.page.mediator.getMultiThickFaces());
     this.page.setRemovedFaces(this.page.mediator.getRemovedFaces());
     
    }
    else {
     if (!this.page.insideChange){
      this.page.thicknessDecorator.resetValue();
      this.page.setNameEdit(((com.renvonix.design.client.OperationMediator)this.
      page.mediator).getName());
      // Inverts the value to match onInsideChecked, so shellInside true shows the box unchecked.
      this.page.setShellInsideCheck(this.page.mediator.getShellInside()^TRUE);
      this.page.setConstantRatiosCheck(this.page.mediator.getConstantRatios());
      
     }
    }
   }
   
  }
  public ShellPageHelper(com.renvonix.design.app.ShellPage page,UserControl
  dummy0,com.renvonix.utils.Mediator dummy1):
  base(dummy0,dummy1){
   this.page=page;
   if (page==null){
    ObjectImpl.getClass(page);
    
   }
  }
  
 }
}
}
