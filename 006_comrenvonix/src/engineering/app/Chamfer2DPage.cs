/*
 * Shows a dialog page for a 2D chamfer, with a list of the chosen primitives and a distance field,
 * both backed by the context's Chamfer2DMediator. show fetches the mediator, builds the page and
 * opens it through PageHelper. Edits to the distance go to the mediator under a lock with
 * insideChange set. The inner helper handles mediator updates: it cancels the dialog when the
 * mediator is inactive, refreshes the list on a Selection argument, and otherwise copies the
 * distance back unless an edit is in progress. Pressing OK commits the chamfer. Removing items
 * reselects only the items the user left unselected.
 */
using System;
using System.ComponentModel;
using com.ms.wfc.ui;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.utils;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.executive.locale;
using com.fenvovio.jgl;
namespace com.renvonix.engineering.app{
/// <summary>
/// initMediator must run before initForm and the list and distance setters, because those setters
/// call helper.checkDialogOk, and helper is created there. distanceEdit gets the mediator's context
/// and the distance format before the first value is loaded. The page starts with the mediator's
/// current primitives and distance, so opening it on an existing selection shows that selection
/// right away.
/// </summary>
public class Chamfer2DPage: StandardPage{private Chamfer2DMediator chamferMediator;private PageHelper helper;private BlockListener listener;private bool insideChange=false;public com.ms.wfc.core.Container components;private FlatLabel label2;private FlatLabel label5;private IconListBox chamferItems;private DistanceEdit distanceEdit;private Chamfer2DPage(BlockListener listener,Chamfer2DMediator mediator):base(){this.components=new com.ms.wfc.core.Container();this.label2=new FlatLabel();this.label5=new FlatLabel();this.chamferItems=new IconListBox();this.distanceEdit=new DistanceEdit();this.setLocalizationMode(2);this.initMediator(mediator);this.listener=listener;distanceEdit.setContext(mediator.getContext());this.initForm();this.initResources();this.setHelpID("Chamfer");listener.getContext().prepareDistanceMeasurementFormat(distanceEdit.getFormat());setChamferItems(chamferMediator.getChamferPrimitives());setDistanceEdit(chamferMediator.getDistance());this.setLayout(0);}public override void childGotFocus(Control child){}public static void show(StandardBrowser owner,BlockListener listener,BlockDefinitionContext context){Chamfer2DMediator mediator=context.getChamfer2DMediator();Chamfer2DPage page=new Chamfer2DPage(listener,mediator);PageHelper.showPageInDialog(owner,page,page.helper,12);}public override void onCreateHandle(com.ms.wfc.core.Event e){base.onCreateHandle(e);helper.checkDialogOk();return;}private void initMediator(Chamfer2DMediator mediator){this.chamferMediator=mediator;this.helper=new ChamferPageHelper(this,this,this.chamferMediator);}private void initResources(){chamferItems.setCaptionLabel(label5);distanceEdit.setCaptionLabel(label2);}
#region event handlers
//----------------------------------------------------
// event handlers for controls
//----------------------------------------------------
private void onTextChangeForDistance(object sender,com.ms.wfc.core.Event e){lock(chamferMediator){this.insideChange=true;chamferMediator.setDistance(distanceEdit.getDoubleValue());this.insideChange=false;helper.checkDialogOk();}}
#endregion
//----------------------------------------------------
// modification procedures
//----------------------------------------------------
private void setChamferItems(Sequence primitives){chamferItems.removeAll();if(primitives!=null){java.util.Enumeration elements=primitives.elements();while(elements.hasMoreElements()){chamferItems.addItem(this.listener.adaptObject(elements.nextElement()));}helper.checkDialogOk();}}private void setDistanceEdit(double distance){if(!this.insideChange){distanceEdit.setValue(distance);}helper.checkDialogOk();}
#region event handlers
//----------------------------------------------------
// event handlers for sequence displays
//----------------------------------------------------
private void onClearAllItems(object sender,com.ms.wfc.core.Event e){chamferMediator.clearSelectedItems();}private void onRemoveItems(object sender,com.ms.wfc.core.Event e){chamferMediator.selectAll(AdapterSelector.getAllSources(chamferItems.getUnselectedItems()));}
#endregion
#region initialization
/// <summary>
/// The list's remove and clear events are wired here. Removing reselects the unmarked items in the
/// mediator, and clearing empties the mediator's selection, so the list itself is refilled only
/// through updatePageHelper.
/// </summary>
private void initForm(){this.setSize(new Point(280,93));this.setText(LString.getLocalizedString("Chamfer"));label5.setControlID("label5");label5.setLocation(new Point(8,2));label5.setSize(new Point(136,16));label5.setTabIndex(0);label5.setTabStop(false);label5.setText(LString.getLocalizedString("DLG_Chamfer2DPage_981"));label5.setTextAlign(17);chamferItems.setControlID("chamferItems");chamferItems.setLocation(new Point(8,18));chamferItems.setSize(new Point(240,47));chamferItems.setTabIndex(1);chamferItems.setText("");chamferItems.setSelectionMode(3);chamferItems.setUseTabStops(true);chamferItems.addOnRemoveItems(new com.ms.wfc.core.EventHandler(this,"onRemoveItems"));chamferItems.addOnClearAllItems(new com.ms.wfc.core.EventHandler(this,"onClearAllItems"));//
// TYPE OBJECTS (CaptionLabels)
//
label2.setControlID("label2");label2.setLocation(new Point(8,73));label2.setSize(new Point(54,20));label2.setTabIndex(2);label2.setTabStop(false);label2.setText(LString.getLocalizedString("DLG_ChamferADPage_336"));label2.setTextAlign(17);// distanceEdit
// Each value change runs onTextChangeForDistance, which sends the value to the mediator and
// rechecks OK. setNewControls registers all four controls with the page.
distanceEdit.setControlID("distanceEdit");distanceEdit.setBackColor(Color.CONTROL);distanceEdit.setCursor(Cursor.DEFAULT);distanceEdit.setLocation(new Point(68,73));distanceEdit.setSize(new Point(117,20));distanceEdit.setTabIndex(3);distanceEdit.setText("");distanceEdit.setSpinnerWidth(16);distanceEdit.setValue(0.0);distanceEdit.setShowEquationForError(true);distanceEdit.addOnValueChanged(new com.ms.wfc.core.EventHandler(this,"onTextChangeForDistance"));this.setNewControls(new Control[]{distanceEdit,label2,label5,chamferItems});}
#endregion
#region inner classes
//----------------------------------------------------
// inner class(es)
//----------------------------------------------------
public class ChamferPageHelper: PageHelper{private Chamfer2DPage outerThis;public override void updatePageHelper(object argument){if(!((Mediator)this.outerThis.chamferMediator).isActive()){processCancel(getDialog());}else{if(argument is Selection){outerThis.setChamferItems(outerThis.chamferMediator.getChamferPrimitives());}else if(!outerThis.insideChange){outerThis.setDistanceEdit(outerThis.chamferMediator.getDistance());}if(outerThis.distanceEdit.valueIsValid()){this.checkDialogOk();}}return;}public override bool processOk(StandardDialog dialog){outerThis.chamferMediator.commitChamfer();bool retVal=true;return retVal;}public ChamferPageHelper(Chamfer2DPage outerThis,UserControl owner,Mediator mediator):base(owner,mediator){this.outerThis=outerThis;}}
#endregion
}}
