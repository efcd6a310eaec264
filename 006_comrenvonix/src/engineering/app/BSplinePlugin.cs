/*
 * Builds a B-spline curve in (u,v) sketch space from clicked points, with subclasses deciding how
 * a point is snapped, previewed and stored. Each click opens a change transaction, snaps the
 * point, hands it to the subclass and records the hint lines shown at that moment. Once enough
 * points exist, updateSpline rebuilds the curve, and updatePreview draws it. A double click, or a
 * closed point list, makes submitSpline create the primitive, add inference and horizontal or
 * vertical constraints at its ends, close the transaction and reset for a new curve.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.renvonix.ui;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using com.fenvovio.jgl;
using Array=com.fenvovio.jgl.Array;
namespace com.renvonix.engineering.app{
/// <summary>
/// The color statics are shared by every instance and are overwritten from the listener's color
/// scheme whenever any instance is initialized. controlPoints holds PointUV values in click order,
/// and spline stays null until there are enough of them.
/// </summary>
public abstract class BSplinePlugin : BlockPrimitivePlugin{public static int CONTROL_POINT_COLOR;public static int INTERP_POINT_COLOR;public static int POLYLINE_COLOR;public static int HINT_POINT_COLOR;public static int HINT_LINE_COLOR;public static int SPLINE_COLOR;public static InterestArea COMMIT_SPLINE;protected Sequence controlPoints;protected BSplineCurveUV spline;protected Sequence previewSymbols;protected Sequence previewPointFrames;protected IReferencePointUV lastRefPoint;// First (u,v) ref pt clicked
/// <summary>
/// refStart and refEnd are handed to the new primitive on submit; refEnd falls back to
/// lastRefPoint, and both are dropped for a closed spline.
/// </summary>
protected IReferencePointUV refStart;// Last (u,v) ref pt clicked
protected IReferencePointUV refEnd;// Used to preview handles
protected int lastScreenX,lastScreenY;// Description of how to build the spline
/// <summary>
/// degree fixes the minimum point count at degree+1, and weights goes unchanged to BSplineCurveUV;
/// setSpline replaces both with the values from an existing curve.
/// </summary>
private int degree;private double[] weights;// Points to hint lines (horizontal or vertical)
// defining the ref pts between the points in the curve
private HashMap refPtHintLinesMap;public abstract IReferencePointUV getBestPickPoint(IReferencePointUV refPoint);public abstract void previewPoint(PointUV refPoint);public abstract void processPoint(PointUV point);public BSplinePlugin():base(){controlPoints=new Array();spline=null;previewSymbols=new Array();previewPointFrames=new Array();degree=3;// default is cubic
weights=null;// default is nonrational
// Each click adds an entry keyed by its pick point. At submit, only keys equal to refStart or
// refEnd yield constraints, and reInitialize, terminate or setSpline(null) empty the map.
refPtHintLinesMap=new HashMap();// Cummulative
}public override void doubleClick(int currentX,int currentY){setCurrentInterestArea(COMMIT_SPLINE);submitSpline();}public override void previewSelectedPoint(PointUV selectedPoint){previewPoint(selectedPoint);}public override void setSelectedPoint(PointUV selectedPoint){// Here, selected point is in (u,v) space
// processPoint stores the reference point as lastRefPoint before the subclass sees its (u,v)
// point. isClosed needs more than two points with the first equal to the last, e.g. A,B,A. In that
// state setCurrentInterestArea submits at once; submitSpline ends in reInitialize, whose emptied
// point list keeps the interest-area change from recursing. submitSpline closes the transaction
// and resets even when spline is null. setSpline appends the curve's flat u,v pairs to
// controlPoints without clearing it first, e.g. 8 doubles give 4 points.
processPoint(getSession().newReferencePoint(selectedPoint),false);}public override void updateDragLocation(int currentX,int currentY){base.updateDragLocation(currentX,currentY);previewPoint(getBestPickPoint(getListener().getReferencePoint(currentX,currentY)).getPoint());getListener().updateHint(getCurrentInterestArea());}public override bool reInitialize(){base.reInitialize();controlPoints.clear();refPtHintLinesMap.clear();spline=null;refStart=null;refEnd=null;lastRefPoint=null;setCurrentInterestArea(PICK_FIRST_POINT);bool retVal=true;return retVal;}public override void click(int currentX,int currentY){lastScreenX=currentX;lastScreenY=currentY;setupChangeTransaction();IReferencePointUV refPoint=base.getReferencePoint(currentX,currentY);IReferencePointUV bestPickPoint=getBestPickPoint(refPoint);processPoint(bestPickPoint,false);refPtHintLinesMap.add(bestPickPoint,getListener().getHintLines());}public override void constrainToInference(Sequence primitives){processInferences(primitives);}public virtual void erasePreview(){ForwardIterator fi=previewPointFrames.start();while(!fi.atEnd()){HotSpotUV hotSpot=(HotSpotUV)fi.nextElement();if(hotSpot!=null){hotSpot.remove();}}previewPointFrames.clear();previewSymbols.clear();}public virtual Sequence getControlPoints(){Sequence retVal=controlPoints;return retVal;}public virtual int getDegree(){int retVal=degree;return retVal;}public virtual int getMinControlPoints(){int retVal=degree+1;return retVal;}public virtual int getNumControlPoints(){int retVal=controlPoints.size();return retVal;}public virtual BSplineCurveUV getSpline(){BSplineCurveUV retVal=spline;return retVal;}public override void initialize(BlockListener listener){base.initialize(listener,"ACTION_SplinePlugin");this.initPreviewColorSchemes(listener.getColorScheme());}public override void initHints(){base.initHints();getListener().addHintString(PICK_FIRST_POINT,LString.getLocalizedString("DLG_BSplinePlugin_FirstPoint"));setCurrentInterestArea(PICK_FIRST_POINT);}public virtual bool isClosed(){bool retVal;if(controlPoints.size()>2){retVal=((PointUV)controlPoints.front()).Equals((PointUV)controlPoints.back());}else{retVal=false;}return retVal;}public override void processPoint(IReferencePointUV refPoint,bool isFigureAtPoint){lastRefPoint=refPoint;processPoint(refPoint.getPoint());}public override void postInitialize(){getContext().clearSelection();return;}public override void setCurrentInterestArea(InterestArea currentInterestArea){InterestArea newArea=currentInterestArea;if(isClosed()){base.setCurrentInterestArea(COMMIT_SPLINE);submitSpline();}else{base.setCurrentInterestArea(currentInterestArea);setPickStartMode(getCurrentInterestArea()==PICK_FIRST_POINT);getListener().updateHint(getCurrentInterestArea());}return;}public virtual void setSpline(BSplineCurveUV spline){this.spline=spline;if(spline!=null){this.degree=spline.getDegree();this.weights=spline.getWeights();double[] cp=spline.getControlPoints();for(int i=0;i<cp.Length/2;i+=1){controlPoints.add(new PointUV(cp[i*2],cp[i*2+1]));}}else{controlPoints.clear();refPtHintLinesMap.clear();}return;}public virtual void submitSpline(){if(spline!=null){if(refEnd==null){refEnd=lastRefPoint;}if(spline.isClosed()){refStart=null;refEnd=null;}IBlockPrimitive newPrim=getSession().newBSplinePrimitive(spline,refStart,refEnd,isDisplay(),false,new EntityHeaderProperties(getContext().getCurrentEntityLayerId(), null));if(newPrim!=null){Sequence newPrims=new Array();newPrims.add(newPrim);constrainToInference(newPrims);getListener().getInferenceConsort().pushInferencePrimitive(newPrim);HashMapIterator iter=refPtHintLinesMap.begin();while(!iter.atEnd()){IReferencePointUV key=(IReferencePointUV)iter.key();Sequence value=(Sequence)iter.value();if(key.Equals(refStart)||key.Equals(refEnd)){applyHorzVertContraints(key,value);}iter.advance();}}}closeChangeTransaction();erasePreview();getListener().clearPreview();reInitialize();return;}public override void terminate(){erasePreview();getListener().clearPreview();refPtHintLinesMap.clear();spline=null;weights=null;refStart=null;refEnd=null;lastRefPoint=null;base.terminate();return;}public override void updateMoveLocation(int currentX,int currentY){base.updateMoveLocation(currentX,currentY);updateDragLocation(currentX,currentY);}public virtual void updatePreview(){// Draw the spline curve
// previewSymbols is emptied only by erasePreview, so each call here adds to what earlier calls
// left. updateSpline drops the old curve and rebuilds only when getMinControlPoints is met. For a
// cubic with 4 points, it packs them into 8 doubles, u before v, and passes count 4 and the closed
// flag.
if(spline!=null){DisplaySymbol symbol=null;if(isDisplay()){symbol=getPreviewSolidSymbol(spline);}else{symbol=getPreviewDashedSymbol(spline);}symbol.setColor(SPLINE_COLOR);previewSymbols.add(symbol);}Sequence seq=getPreviewDisplaySymbols(spline);if(seq!=null){ForwardIterator fwdIter=seq.start();while(!fwdIter.atEnd()){previewSymbols.add(fwdIter.nextElement());}}getListener().updatePreview(previewSymbols);}public virtual void updateSpline(){spline=null;if(getNumControlPoints()>=getMinControlPoints()){double[] cp=new double[controlPoints.size()*2];int count=0;ForwardIterator fwdIter=controlPoints.start();while(!fwdIter.atEnd()){PointUV cPoint=(PointUV)fwdIter.nextElement();cp[count*2]=cPoint.u;cp[count*2+1]=cPoint.v;count+=1;}spline=new BSplineCurveUV(this.degree,isClosed(),cp.Length/2,cp,this.weights);}}private void initPreviewColorSchemes(ColorScheme colorScheme){CONTROL_POINT_COLOR=colorScheme.getColor(16);INTERP_POINT_COLOR=colorScheme.getColor(16);POLYLINE_COLOR=colorScheme.getColor(22);SPLINE_COLOR=colorScheme.getColor(22);HINT_POINT_COLOR=colorScheme.getColor(16);HINT_LINE_COLOR=colorScheme.getColor(22);}}}
