/*
 * Lets the user pick figures to chamfer while a shared Chamfer2DMediator holds the selection.
 * initialize takes the mediator from the context, activates it, clears the selection and creates
 * an observer. postInitialize feeds it the current primitive selection. The observer returns the
 * listener to its default plugin once the mediator is inactive; otherwise it sets pick-start mode
 * while no chamfer primitives exist and refreshes the view. terminate detaches the observer and
 * cancels the mediator.
 */
using System.Windows.Forms;
using com.renvonix.geometry;
using com.renvonix.engineering.client;
using com.renvonix.utils;
using com.renvonix.executive.locale;
namespace com.renvonix.engineering.app{
public class Chamfer2DPlugin : SelectionPlugin{// Hints
/// <summary>
/// A click with Ctrl and Shift held goes to pickObjectExtended. Otherwise the object under the
/// cursor is selected at the unsnapped point. newSelect is true only when neither the multiselect
/// flag nor Shift is set, e.g. a plain click passes true and Shift+click passes false. Lasso
/// dragging and select-all are disabled, and setCurrentInterestArea goes to the mediator, not the
/// base class.
/// </summary>
public static readonly InterestArea PICK_CHAMFER_FIGURE;private Chamfer2DMediator mediator;private MediatorObserver helper;public Chamfer2DPlugin():base(){enableLassoDragging(false);}public override void click(int currentX,int currentY){BlockListener listener=getListener();object selectable=listener.rolloverLocation(currentX,currentY);if(listener.isControlling()&&listener.isShifting()){listener.pickObjectExtended();}else{PointUV unsnappedPoint=listener.getUnsnappedPoint(currentX,currentY);bool newSelect=!listener.getMultiselectFalg()&&!listener.isShifting();listener.select(selectable,newSelect,unsnappedPoint);}}public override bool isSelectAllAllowed(){bool retVal=false;return retVal;}public override bool getMultiSelect(){bool retVal=true;return retVal;}public override string getDefaultCursorID(){string retVal="CHAMFER2D_CURSOR";return retVal;}public override void initialize(BlockListener listener){base.initialize(listener,"ACTION_Chamfer2DPlugin");initMediator();}public override void initHints(){BlockListener listener=getListener();listener.addHintString(PICK_CHAMFER_FIGURE,LString.getLocalizedString("DLG_Chamfer2DPlugin_982"));listener.updateHint(PICK_CHAMFER_FIGURE);}public override void postInitialize(){helper.updateMediatorObserver(mediator,mediator.getContext().getPrimitiveSelection());}public override void setCurrentInterestArea(InterestArea currentInterestArea){this.mediator.setCurrentInterestArea(currentInterestArea);}public override void terminate(){this.mediator.deleteObserver(helper);this.mediator.cancel();base.terminate();}public override string updateCursorHint(PointUV location){string retVal=null;return retVal;}private void initMediator(){mediator=getContext().getChamfer2DMediator();mediator.activate();getContext().clearSelection();helper=new ChamferMediatorObserver(this,mediator);}
#region inner classes
//----------------------------------------------------
// inner class(es)
//----------------------------------------------------
public class ChamferMediatorObserver : MediatorObserver{private Chamfer2DPlugin outerThis;public override void updateMediatorObserver(Mediator mediator,object argument){if(!mediator.isActive()){outerThis.getListener().setDefaultPlugin();}else{outerThis.setPickStartMode(((Chamfer2DMediator)mediator).getChamferPrimitives().isEmpty());outerThis.getListener().updateAll();}return;}public ChamferMediatorObserver(Chamfer2DPlugin outerThis,Mediator mediator):base(mediator){this.outerThis=outerThis;}}
#endregion
}}
