using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.executive.locale;
using com.fenvovio.jgl;
using com.renvonix.utils;

namespace com.renvonix.engineering.client
{
/**
 * <p>Title: BSplineModificationMediator</p>
 * <p>Description: The mediator class for modifying blend lines.</p>
 **/
public class BSplineModificationMediator : BlockDefinitionMediator
  {
   /**
    * Define the interest areas for line modification.
    **/
  public static readonly InterestArea INT_PICK_CURVE;
  public static readonly InterestArea INT_MOVE_CONTROLPT;
  public static readonly InterestArea INT_MOVE_CURVEPT;
  public static readonly InterestArea INT_INSERT_KNOT;
  public static readonly InterestArea INT_REMOVE_KNOT;
  
  static BSplineModificationMediator()
  {
    INT_PICK_CURVE = new InterestArea("BSplineModificationMediator.INT_PICK_CURVE");
    INT_MOVE_CONTROLPT = new InterestArea("BSplineModificationMediator.INT_MOVE_CONTROLPT");
    INT_MOVE_CURVEPT = new InterestArea("BSplineModificationMediator.INT_MOVE_CURVEPT");
    INT_INSERT_KNOT = new InterestArea("BSplineModificationMediator.INT_INSERT_KNOT");
    INT_REMOVE_KNOT = new InterestArea("BSplineModificationMediator.INT_REMOVE_KNOT");
  }
  
  /**
   * Define the possible modification modes.
   **/
  private const int MODE_UNKNOWN = 0;
  public const int MODE_MOVE_CONTROLPT = 1;
  public const int MODE_MOVE_CURVEPT = 2;
  public const int MODE_INSERT_KNOT = 3;
  public const int MODE_REMOVE_KNOT = 4;
  
  /**
   * Static strings used in this class.
   **/
  private static readonly string EDIT_FAILED = LString.getLocalizedString("CLIENT_EDIT_BSPLINE_FAILED");
  private static readonly string INSERT_KNOT_FAILED = LString.getLocalizedString("CLIENT_INSERT_KNOT_FAILED");
  private static readonly string REMOVE_KNOT_FAILED = LString.getLocalizedString("CLIENT_REMOVE_KNOT_FAILED");

  /**
   * The block definition context in which this mediator operates.
   **/
  private BlockDefinitionContext context;

  /**
   * The blend line primitive selected for modification.
   **/
  private IBlockPrimitive bsplinePrimitive;
    
  /**
   * The mode for modification of the selected blend line.
   **/
  private int modificationMode;

  /**
   * Whether modification has been successful or not.
   **/
  private bool success;

  /**
   * Whether the geometry of the selected blend line has been changed or not.
   **/
  private bool hasGeometryChanged;
    
  /**
   * A convenience to keep track of whether an existing change transaction is currently
   * open.  Because of limited transaction support in the context only one transaction
   * is ever open at a time.
   **/
  private bool isChangeTransactionOpen;

  /**
   * Any status message to share with the UI regarding modification.
   **/
  private string statusMsg;

  /**
   * The magnitude of the slope of the blend line at the selected curve parameter on the blend line.
   **/
  private double slopeMagnitude;

  /**
   * The angle of the slope of the blend line at the selected curve parameter on the blend line.
   **/  
  private double slopeAngle;

  /**
   * The parameter on the blend line's parametric space at which the blend
   * line geometry is being modified.
   **/
  private double curveParameter;

  /**
   * A map from curve parameter to slope vector of the selected curve due to
   * modification of the curve.
   **/
  private HashMap modCurveParameters;

  /**
   * A set of reference points that are to be coincident with the curve.
   **/
  private HashSet coincidentRefPoints;

  /**
   * A set of coincidence inferences that are to be recorded when the modification is committed.
   **/
  private HashSet blockInferences;

  /**
   * An observer to respond to changes to the block selection.
   **/
  private SelectionObserver selectionObserver;
  private java.util.Observer changeObserver;

  /**
   * A constructor that takes the context in which this mediator will operate.
   *
   * @param context the block definition context in which this mediator will
   * 						operate.
   **/
  public BSplineModificationMediator(BlockDefinitionContext context) : base(context)
    {
    success = true;
    hasGeometryChanged = false;
    isChangeTransactionOpen = false;
    slopeMagnitude = 0.0;
    slopeAngle = 0.0;
    curveParameter = -1.0;
    modCurveParameters = new HashMap();
    coincidentRefPoints = new HashSet();
    blockInferences = new HashSet();
    selectionObserver = new CurveSelectionObserver(this);
    changeObserver = new DefinitionChangeObserver(this);
    this.context = context;
    }
    
  /**
   * Cancels any modification in progress.
   **/
  public virtual void cancelCurrentModification()
    {
    // Cancelling the open transaction undoes the geometry edits made through the session. Whatever
    // slopes, reference points and inferences were recorded are dropped without being applied.
    cancelChangeTransaction();
    slopeMagnitude = 0.0;
    slopeAngle = 0.0;
    curveParameter = -1.0;
    modCurveParameters.clear();
    coincidentRefPoints.clear();
    blockInferences.clear();
    hasGeometryChanged = false;
    noteChanges();
    }

  /**
   * Commits the modification in progress and closes the modification transaction.
   **/
  public virtual void commitCurrentModification()
    {
    IBlockPrimitive blPrimitive = getSelectedPrimitive();
    IBlockDefinitionSession session = getSession();
    BSplineCurveUV curve = getSelectedFigure();
    if (curve != null)
      {
      HashMapIterator curvePtItr;
      Sequence selPrimitives = new Array();
      Sequence primArgs = new Array();
      curvePtItr = modCurveParameters.begin();
      while (!curvePtItr.atEnd())
        {
        // The key is the boxed curve parameter recorded by setSlopeChanged and the value is the
        // requested slope vector, with u = magnitude * cos(angle) and v = magnitude * sin(angle).
        double parameter = ((java.lang.Double)curvePtItr.key()).doubleValue();
        VectorUV slopeVector = (VectorUV)curvePtItr.value();
        // The evaluation fills four slots: the point (u, v) followed by the first derivative (du,
        // dv).
        double[] evalArray = new double[4];
        // Each slope edit is evaluated again on the curve as it stands at commit time, and a
        // tangent relation is only recorded when the evaluated first derivative still matches the
        // requested slope to within 1e-06 in both u and v.
        if (curve.evaluate(parameter, 1, false, evalArray))
          {
          PointUV curvePt = new PointUV(evalArray[0],evalArray[1]);
          VectorUV curveTangent = new VectorUV(evalArray[2],evalArray[3]);
          if (java.lang.Math.abs(slopeVector.u - curveTangent.u) <= 1e-06 &&
              java.lang.Math.abs(slopeVector.v - curveTangent.v) <= 1e-06)
            {
            // The tangent line runs from the curve point along the tangent vector, so its start
            // reference point lies on the curve and its end point sits one tangent length away.
            LineUV pcTangent = new LineUV(curvePt, curveTangent);
                            getSession().openChangeTransaction();
            IReferencePointUV startRP = session.newReferencePoint(pcTangent.getStart());
            IReferencePointUV endRP = session.newReferencePoint(pcTangent.getEnd());
            IBlockPrimitive tangentPrim = getSession().newLinePrimitive(startRP, endRP, false, false, new EntityHeaderProperties(getContext().getCurrentEntityLayerId(), null));
            selPrimitives.clear();
            primArgs.clear();
            selPrimitives.add(blPrimitive);
            selPrimitives.add(startRP);
            primArgs.add(new Pair(blPrimitive, startRP.getPoint()));
            primArgs.add(new Pair(startRP, startRP.getPoint()));
            // The start reference point is first made coincident with the curve (type 16). The
            // tangent line relation (type 256) is only tried after that succeeds, and a failure at
            // either step cancels the line and its reference points as well.
            if (!getSession().addBlockRelations
                ( 
                  16, 
                  selPrimitives, 
                  primArgs, 
                  true, 
                  true
                ))
              {
                                getSession().cancelChangeTransaction();
              }
            else
              {
              selPrimitives.clear();
              primArgs.clear();
              selPrimitives.add(blPrimitive);
              selPrimitives.add(tangentPrim);
              primArgs.add(new Pair(blPrimitive, startRP.getPoint()));
              primArgs.add(new Pair(tangentPrim, startRP.getPoint()));
              if (!getSession().addBlockRelations
                  ( 
                    256, 
                    selPrimitives, 
                    primArgs, 
                    true, 
                    true
                  ))
                                    getSession().cancelChangeTransaction();
              else
                                    getSession().closeChangeTransaction();
              }
            }
          }
        curvePtItr.advance();
        }
      // Reference points recorded through setCoincidentRefPoint are made coincident with the curve
      // at their own current location, one transaction each.
      HashSetIterator cpRPItr = coincidentRefPoints.begin();
      while (!cpRPItr.atEnd())
        {
                    getSession().openChangeTransaction();
        IReferencePointUV refPt = (IReferencePointUV)cpRPItr.get();
        selPrimitives.clear();
        primArgs.clear();
        selPrimitives.add(blPrimitive);
        selPrimitives.add(refPt);
        primArgs.add(new Pair(blPrimitive, refPt.getPoint()));
        primArgs.add(new Pair(refPt, refPt.getPoint()));
        if (!getSession().addBlockRelations
             ( 
              16, 
              selPrimitives, 
              primArgs, 
              true, 
              true
              ))
                        getSession().cancelChangeTransaction();
        else
                        getSession().closeChangeTransaction();
        cpRPItr.advance();
        }
      // Each inference supplies its own constraint type, and its help point locates that relation
      // on both the curve and the source primitive.
      HashSetIterator blockInfItr = blockInferences.begin();
      while (!blockInfItr.atEnd())
        {
                    getSession().openChangeTransaction();
        BlockInference infer = (BlockInference)blockInfItr.get();
        selPrimitives.clear();
        primArgs.clear();
        selPrimitives.add(blPrimitive);
        selPrimitives.add(infer.getSourcePrimitive());
        primArgs.add(new Pair(blPrimitive, infer.getHelpPoint()));
        primArgs.add(new Pair(infer.getSourcePrimitive(), infer.getHelpPoint()));
        if (!getSession().addBlockRelations
            ( 
             infer.getConstraintType(), 
             selPrimitives, 
             primArgs, 
             true, 
             true
             ))
                        getSession().cancelChangeTransaction();
        else
                        getSession().closeChangeTransaction();
        blockInfItr.advance();
        }
      }
    // The mediator's own edit transaction is closed only after all the relation transactions above
    // have run. The collected slopes, reference points and inferences are then cleared, so the
    // next edit starts empty.
    closeChangeTransaction();
    slopeMagnitude = 0.0;
    slopeAngle = 0.0;
    curveParameter = -1.0;
    modCurveParameters.clear();
    coincidentRefPoints.clear();
    blockInferences.clear();
    hasGeometryChanged = false;
    noteChanges();
    }

  /**
   * Open a modification (change transaction)
   **/
  public virtual void openCurrentModification()
    {
    // Any transaction still open is discarded before a new one is opened, so an abandoned earlier
    // edit cannot leak into this one.
    cancelChangeTransaction();
    openChangeTransaction();
    }

  /**
   * Tell whether the modification can be committed.
   *
   * @return boolean for whether the block definition modification is committable.
   **/
  public override bool canCommit()
    {
    // A commit needs both a selected curve and at least one successful geometry edit. Relations
    // recorded without any geometry edit do not enable a commit.
    return (bsplinePrimitive != null && hasGeometryChanged);
    }

  /**
   * Tell whether the selected blend line's parameter value is valid for the purpose
   * of modification.
   *
   * @return boolean for whether the parameter value is valid, false otherwise.
   **/
  public virtual bool curveParameterSpecified()
    {
    BSplineCurveUV figure = getSelectedFigure();
    if (figure != null)
      {
      double[] parmRange = figure.getParametricRange();
      // A curveParameter of -1.0 is the reset value and counts as unspecified only when it falls
      // outside the curve's range.
      return (curveParameter >= parmRange[0] && curveParameter <= parmRange[1]);
      }
    else
      return false;
    }

  /**
   * Get the mode in which modification is presently active.
   *
   * @return the mode of modification of the selected blend line.
   **/
  public virtual int getModificationMode()
    {
    return modificationMode;
    }
    
  /**
   * Get the result of modification of the selected blend line.
   *
   * @return boolean result of modification of the selected blend line.
   **/
  public virtual bool getModificationResult()
    {
    return success;
    }

  /**
   * Get the status of modification of the selected blend line.
   *
   * @return the modification status of the blend line selected for modification.
   **/
  public virtual string getModificationStatus()
    {
    return statusMsg;
    }

  /**
   * Get the currently selected curve parameter.
   *
   * @return the currently selected curve parameter.
   **/
  public virtual double getSelectedCurveParameter()
    {
    return curveParameter;
    }
    
  /**
   * Find the figure representing the selected blend line in its parametric space.
   *
   * @return the BSplineCurveUV figure representing the selected blend line.
   **/
  public virtual BSplineCurveUV getSelectedFigure()
    {
    return (bsplinePrimitive == null) ? null : (BSplineCurveUV)bsplinePrimitive.getFigure();
    }

  /**
   * Get the block primitive representing the selected blend line.
   *
   * @return the block primitive representing the blend line that is selected for modification.
   **/
  public virtual IBlockPrimitive getSelectedPrimitive()
    {
    return bsplinePrimitive;
    }

  /**
   * Get the currently selected slope magnitude of the B-Spline curve.
   *
   * @return the currently selected slope magnitude of the B-Spline curve.
   **/
  public virtual double getSlopeMagnitude()
    {
    return slopeMagnitude;
    }

  /**
   * Get the currently selected angle of the slope of the B-Spline curve.
   *
   * @return the angle of the slope of the B-Spline curve.
   **/    
  public virtual double getSlopeAngle()
    {
    return slopeAngle;
    }
  
  /**
   * Insert a knot in the selected blend line
   *
   * @param parameter the parameter at which to insert a knot.
   */
  public virtual bool insertKnots(double parameter, int multiplicity)
    {
    resetModificationStatus();
    BSplineCurveUV figure = getSelectedFigure();
    // findSpanAndMultiplicity returns the knot span in slot 0 and the existing multiplicity of the
    // parameter in slot 1. The span is read but not used here.
    int[] knotInfo = figure.findSpanAndMultiplicity(parameter);
    int knotSpan = knotInfo[0];
    int knotMult = knotInfo[1];
    int degree = figure.getDegree();
    // The combined multiplicity may not exceed the degree. For a cubic with a knot already of
    // multiplicity 2, inserting 1 is accepted and inserting 2 is refused.
    if (success = ((knotMult + multiplicity <= degree)))
      {
      double[] parameterArray = new double[1];
      int[] multiplicityArray = new int[1];
      parameterArray[0] = parameter;
      multiplicityArray[0] = multiplicity;
      if (success = (getSession().insertBSplineKnots(bsplinePrimitive, parameterArray, multiplicityArray)))
        hasGeometryChanged = true;
      else
        statusMsg = INSERT_KNOT_FAILED;
      }
    else
      statusMsg = INSERT_KNOT_FAILED;
    noteChanges();
    return success;
    }

  /**
   * Remove redundant knots from the selected blend line.
   */
  public virtual bool removeKnots()
    {
    resetModificationStatus();
    int numRemoved = getSession().removeBSplineRedundantKnots(bsplinePrimitive);
    // When no knots are removed the call counts as a failure, leaving the geometry flag unchanged.
    if (success = (numRemoved > 0))
      {
      hasGeometryChanged = true;
      if (numRemoved == 1)
        statusMsg = LString.getLocalizedString("CLIENT_REMOVED_KNOT");
      else
        statusMsg = LString.getLocalizedString("CLIENT_REMOVED_KNOTS",new java.lang.Integer(numRemoved));
      }
    else
      statusMsg = REMOVE_KNOT_FAILED;

    noteChanges();
    return success;
    }
 
  /**
   * Indicate that a coincidence constraint has been established between a reference 
   * point and the curve located at the selected curve parameter.
   *
   * @param refPoint the reference point to constraint to the curve.
   **/
  public virtual void setCoincidentRefPoint(IReferencePointUV refPoint)
    {
    coincidentRefPoints.add(refPoint);
    }

  /**
   * Set the specified control point of the selected blend line curve to the
   * specified location.
   *
   * @param controlPointIndex the index of the control point being moved.
   * @param loc the new location for this control point.  Specified in the
   * 						curve's parameter space.  That means this is a point in
   * 						2-dimensional space with U, V coordinates.
   * @return boolean indicating whether the specified control point was accepted as
   * 						being a part of the curve.
   */
  public virtual bool setControlPoint(int controlPointIndex, PointUV loc)
    {
    resetModificationStatus();
    if (success = (getSession().modifyBSplineControlPoint(bsplinePrimitive, controlPointIndex, loc)))
      hasGeometryChanged = true;
    else
      statusMsg = EDIT_FAILED;
    noteChanges();
    return success;
    }
      
  /**
   * Set a point on the blend line curve to the specified location.
   *
   * @param curveParameter the parameter value of the curve where the geometry should
   * 						be modified.
   * @param loc the new location for the curve at the specified curve parameter.
   * 						Specified in the curve's parameter space.  That means this is
   * 						a point in 2-dimensional space with U, V coordinates.
   * @return boolean indicating whether the specified location is satisfactory as
   * 						a new point on the curve.
   */
  public virtual bool setCurvePoint(double curveParameter, PointUV loc)
    {
    resetModificationStatus();
    if (success = (getSession().modifyBSplineCurvePoint(bsplinePrimitive, curveParameter, loc)))
      hasGeometryChanged = true;
    else
      statusMsg = EDIT_FAILED;
    noteChanges();
    return success;
    }


  /**
   * Set the current interest area.
   **/
  public override void setCurrentInterestArea(InterestArea currentInterestArea)
    {
    // Setting the same area again does nothing, so the status message is kept.
    if (getCurrentInterestArea() != currentInterestArea)
      {
      InterestArea origInterest = getCurrentInterestArea();
      resetModificationStatus();
      base.setCurrentInterestArea(currentInterestArea);
      // Leaving the pick area clears the block selection, so later selection events do not replace
      // the curve being edited.
      if (INT_PICK_CURVE.Equals(origInterest))
        getContext().clearSelection();
      }
    }

  /**
   * Indicate that a inference constraint has been established between a block primitive 
   * and the blend line curve located at the selected curve parameter.
   *
   * @param inference the block inference to constraint to the curve.
   **/    
  public virtual void setInference(BlockInference inference)
    {
    blockInferences.add(inference);
    }

  /**
   * Set the mode of modification of the selected blend line.
   *
   * @param modificationMode the mode of modification of the selected blend line.
   **/
  public virtual void setModificationMode(int modificationMode)
    {
    if (this.modificationMode != modificationMode)
      {
      this.modificationMode = modificationMode;
      // Only curve-point mode opens its own transaction here. Other modes depend on a transaction
      // opened elsewhere, and a transaction left open is closed or cancelled on commit or cancel.
      if (this.modificationMode == MODE_MOVE_CURVEPT)
        openCurrentModification();
      updateCurrentInterestArea();
      noteChanges();
      }
    }

  /**
   * This method is called when the selection of a blend line has changed.
   *
   * @param bsplinePrimitive the new selection of a blend line primitive.
   **/
  public virtual void setSelectedCurve(IBlockPrimitive bsplinePrimitive)
    {
    if (bsplinePrimitive != null && bsplinePrimitive.getFigure() is BSplineCurveUV)
      this.bsplinePrimitive = bsplinePrimitive;
    else
      this.bsplinePrimitive = null;
    updateCurrentInterestArea();
    noteChanges();
    }
    
  /**
   * This method is called when the current parameter of the selected blend line has changed.
   *
   * @param curveParameter the new current parameter of the selected blend line.
   **/
  public virtual void setSelectedCurveParameter(double curveParameter)
    {
    if (this.curveParameter != curveParameter)
      {
      this.curveParameter = curveParameter;
      // This also sets success, so a failed evaluation is reported as a failed modification.
      updateSlopeAtParameter(curveParameter);
      noteChanges();
      }
    }

  /**
   * Set the slope condition for the blend line curve.
   *
   * @param slopeMagnitude the magnitude of the slope.
   * @param slopeAngle the angle of the slope.
   **/
  public virtual bool setSlopeCondition(double slopeMagnitude, double slopeAngle)
    {
    // If the values are unchanged, nothing is sent to the session and the previous success result
    // is returned.
    if (this.slopeMagnitude != slopeMagnitude || this.slopeAngle != slopeAngle)
      {
      resetModificationStatus();
      this.slopeMagnitude = slopeMagnitude;
      this.slopeAngle = slopeAngle;
      // The angle is given in degrees and converted to a vector. For example, magnitude 2 at 90
      // degrees gives roughly (0, 2).
      AngleUV angle = AngleUV.fromDegrees(slopeAngle);
      double u = slopeMagnitude * java.lang.Math.cos(angle.getRadians());
      double v = slopeMagnitude * java.lang.Math.sin(angle.getRadians());
      VectorUV slopeVect = new VectorUV(u, v);
      // The slope is recorded before the session edit is tried, so it is still recorded even when
      // the edit fails. commitCurrentModification later filters it out, because the curve tangent
      // will then differ from it.
      setSlopeChanged(curveParameter, slopeVect);
      if (success = (getSession().modifyBSplineSlope(bsplinePrimitive, curveParameter, slopeVect)))
        hasGeometryChanged = true;
      else
        statusMsg = EDIT_FAILED;
      noteChanges();
      }
    return success;
    }

  /**
   * Update the slope of the selected blend line at the specified curve parameter.
   *
   * @param curveParameter the parameter value of the curve where the geometry should
   * 						be modified.
   **/
  public virtual void updateSlopeAtParameter(double curveParameter)
    {
    BSplineCurveUV figure = getSelectedFigure();
    // This fails when no curve is selected, because figure is null. Callers are expected to set a
    // curve first.
    double[] parmRange = figure.getParametricRange();
    if (curveParameter >= parmRange[0] && curveParameter <= parmRange[1])
      {
      double[] evalArray = new double[4];
      if (success = (figure.evaluate(curveParameter, 1, false, evalArray)))
        {
        VectorUV slopeVect = new VectorUV(evalArray[2],evalArray[3]);
        slopeMagnitude = slopeVect.getLength();
        // This keeps the fields in step with the curve, so a later setSlopeCondition with
        // unchanged values does nothing.
        slopeAngle = slopeVect.asAngle().getDegrees();
        }
      }
    else
      {
      slopeMagnitude = 0.0;
      slopeAngle = 0.0;
      }
    noteChanges();
    }
    
  /**
   * Take any actions necessary to prepare this mediator when it becomes active.
   **/
  public override void onActivate()
    {
    base.onActivate();
    if (getContext().getCustomChangeAlerter() != null)
      getContext().getCustomChangeAlerter().addObserver(changeObserver);
    setCurrentInterestArea(INT_PICK_CURVE);
    // The field is assigned directly, not through setModificationMode, so the interest area stays
    // on picking and no transaction is opened.
    modificationMode = MODE_UNKNOWN;
    Sequence selPrimitives = getSelectedPrimitives();
    // Activation only keeps an existing selection that is exactly one B-spline primitive. Anything
    // else is cleared before the observer is attached.
    if (selPrimitives.size() != 1)
      getContext().clearSelection();
    else
      {
      IBlockPrimitive primitive = (IBlockPrimitive)selPrimitives.front();
      if (!(primitive.getFigure() is BSplineCurveUV))
        getContext().clearSelection();
      }
    getContext().addCurrentSelectionObserver(selectionObserver);
    Selection selection = getContext().getPrimitiveSelection();
    // The observer is primed with the current selection, so a curve that was already selected
    // becomes the edit target immediately.
    selectionObserver.reset(selection);
    selectionObserver.updateSelectionObserver(selection, null);
    }

  /**
   * Take any actions necessary to dispose of this mediator when it becomes inactive.
   **/
  public override void onDeactivate()
    {
    if (getContext().getCustomChangeAlerter() != null)
      getContext().getCustomChangeAlerter().deleteObserver(changeObserver);
    getContext().removeCurrentSelectionObserver(selectionObserver);
    bsplinePrimitive = null;
    // The primitive is cleared before the cancel, so noteChanges inside cancelCurrentModification
    // already reports that no curve is selected.
    cancelCurrentModification();
    success = true;
    hasGeometryChanged = false;
    isChangeTransactionOpen = false;
    slopeMagnitude = 0.0;
    slopeAngle = 0.0;
    curveParameter = -1.0;
    modCurveParameters.clear();
    coincidentRefPoints.clear();
    blockInferences.clear();
    base.onDeactivate();
    }

  /**
   * Cancel the change transaction winding.
   **/
  private void cancelChangeTransaction()
    {
    if (isChangeTransactionOpen)
      {
                getSession().cancelChangeTransaction();
      isChangeTransactionOpen = false;
      }
    }

  /**
   * Close the change transaction winding.
   **/
  private void closeChangeTransaction()
    {
    // The snapshot recording is stopped before the transaction closes, the reverse of the order
    // used when opening it.
    if (isChangeTransactionOpen)
      {
                getSession().stopRecordingDefinitionSnapshot();
                getSession().closeChangeTransaction();
      isChangeTransactionOpen = false;
      }
    }

  /**
   * Open the change transaction winding if it isn't already open.
   **/
  private void openChangeTransaction()
    {
    // This flag means at most one mediator transaction is open at a time, so repeated opens do not
    // nest.
    if (!isChangeTransactionOpen)
      {
                getSession().openChangeTransaction();
                getSession().startRecordingDefinitionSnapshot();
      isChangeTransactionOpen = true;
      }
    }

  /**
   * Reset the modification status message.
   */
  private void resetModificationStatus()
    {
    statusMsg = "";
    }

  /**
   * Records the specified slope vector at the specified curve parameter, unless an
   * existing slope constraint against an axis already applies at that location.
   **/
  private void setSlopeChanged(double curveParameter, VectorUV slopeVector)
    {
    BSplineCurveUV curve = (BSplineCurveUV)bsplinePrimitive.getFigure();
    double[] parmRange = curve.getParametricRange();
    if (curveParameter >= parmRange[0] && curveParameter <= parmRange[1])
      {
      Sequence constraints = getSession().findExternalConstraints(bsplinePrimitive);
      IReferenceFigureUV primaryFig = bsplinePrimitive.getPrimaryReferenceFigure();
      ForwardIterator constItr = constraints.start();
      while (!constItr.atEnd())
        {
        IConstraintUV nextConstraint = (IConstraintUV)constItr.nextElement();
        // Type 7 is compared against the constraint's type code as given. Only pairs that involve
        // a reference axis matter here.
        if (nextConstraint.getType() == 7)
          {
          IConstraintPairUV constPair = (IConstraintPairUV)nextConstraint;
          Sequence refFigs = constPair.getReferenceFigures();
          if (refFigs.front() is IReferenceAxisUV ||
              refFigs.back() is IReferenceAxisUV)
            {
            java.lang.Double helpParm = (java.lang.Double)((Pair)constPair.getHelpData(primaryFig)).first;
            if (helpParm != null)
              {
              double valueHelpParm = helpParm.doubleValue();
              if (java.lang.Math.abs(curveParameter - valueHelpParm) <= 1e-06)
                return;
              // Two slots are enough because order 0 evaluates only the point.
              double[] evalArray = new double[2];
              curve.evaluate(valueHelpParm, 0, false, evalArray);
              PointUV slopePt = new PointUV(evalArray[0],evalArray[1]);
              curve.evaluate(curveParameter, 0, false, evalArray);
              PointUV curvePt = new PointUV(evalArray[0],evalArray[1]);
              // The points are compared with Equals, not within a tolerance.
              if (slopePt.Equals(curvePt))
                return;
              }
            }
          }
        }
      // Repeated edits at the same parameter replace the earlier slope, because the boxed
      // parameter is the map key.
      modCurveParameters.put(new java.lang.Double(curveParameter),slopeVector);
      }
    }

  /**
   * Set the current interest area according to the current modification mode of
   * the selected blend line being modified.
   */
  private void updateCurrentInterestArea()
    {
    InterestArea ia = base.getCurrentInterestArea();
    // Without a curve, remove-knot mode keeps its own area so the next picked curve can be
    // processed. Every other mode falls back to picking. With a curve and no known mode, the
    // current area is kept.
    InterestArea newArea =  (bsplinePrimitive == null) ?
                            ((modificationMode == MODE_REMOVE_KNOT) ? INT_REMOVE_KNOT : INT_PICK_CURVE) :
                            ((modificationMode == MODE_MOVE_CONTROLPT) ? INT_MOVE_CONTROLPT :
                            ((modificationMode == MODE_MOVE_CURVEPT) ? INT_MOVE_CURVEPT :
                            ((modificationMode == MODE_INSERT_KNOT) ? INT_INSERT_KNOT :
                            (modificationMode == MODE_REMOVE_KNOT) ? INT_REMOVE_KNOT : ia)));
    setCurrentInterestArea(newArea);
    }

  /**
   * An observer to respond to changes to the block selection.
   **/
  public class CurveSelectionObserver : SelectionObserver
    {
    private BSplineModificationMediator mediator;

    public CurveSelectionObserver(BSplineModificationMediator mediator)
      {
      this.mediator = mediator;
      }

    public override void updateSelectionObserver(Selection selection, object argument)
      {
      // Selection changes are only followed while picking a curve or removing knots. In the other
      // modes the curve being edited stays fixed, whatever the selection does.
      if (BSplineModificationMediator.INT_PICK_CURVE.Equals(mediator.getCurrentInterestArea()) ||
          BSplineModificationMediator.INT_REMOVE_KNOT.Equals(mediator.getCurrentInterestArea()))
        {
        Sequence selElmts = selection.getSelectedElements();
        // Anything other than exactly one selected element clears the curve, and setSelectedCurve
        // also rejects a single element that is not a B-spline.
        if (selElmts.size() != 1) 
          mediator.setSelectedCurve(null);
        else
          mediator.setSelectedCurve((IBlockPrimitive)selElmts.front());
        }
      }
    }

  /**
   * An observer to respond to changes to the block definition.
   **/
  public class DefinitionChangeObserver : java.util.Observer
    {
    private BSplineModificationMediator mediator;

    public DefinitionChangeObserver(BSplineModificationMediator mediator)
      {
      this.mediator = mediator;
      }

    public virtual void update(java.util.Observable sender, object argument)
      {
      IBlockDefinition curDef = mediator.getContext().getSession().getDefinition();
      // When the selected curve has been removed from the definition, whether as a display or a
      // guide primitive, it is dropped and picking starts again. This avoids editing a deleted
      // primitive.
      if (mediator.bsplinePrimitive != null &&
          !curDef.getDisplayPrimitives().contains(mediator.bsplinePrimitive) &&
          !curDef.getGuidePrimitives().contains(mediator.bsplinePrimitive))
        {
        mediator.bsplinePrimitive = null;
        mediator.setCurrentInterestArea(BSplineModificationMediator.INT_PICK_CURVE);
        }
      mediator.noteChanges();
      }
    }

  }
}
