/*
 * Drives interactive editing of a selected B-spline curve by routing clicks, drags and mouse moves
 * to a shared modification mediator, based on the mediator's current interest area: pick curve,
 * move control point, move curve point, insert knot or remove knot. initialize fetches the
 * mediator from the context and wraps it in a MediatorHelper observer. When updateMediatorObserver
 * runs, the helper rebuilds the preview from scratch if the interest area changed, refreshes it
 * otherwise, and hands control to the default plugin once the mediator is inactive. Preview hot
 * spots carry BSplineControlPoint, BSplineCurvePoint or BSplineKnotPoint objects, so a later
 * rollover, admitted by RolloverFilter, returns the index or parameter the hot spot was built
 * with. A point drag opens one session change transaction on its first update; stopDragging closes
 * it and onEscape cancels it.
 */
namespace com.renvonix.engineering.app
{
	using BlockInference = com.renvonix.engineering.client.BlockInference;
	using BSplineModificationMediator = com.renvonix.engineering.client.BSplineModificationMediator;
	using EngineeringContext = com.renvonix.engineering.client.EngineeringContext;
	using LString = com.renvonix.executive.locale.LString;
	using IReferenceFigureUV = com.renvonix.constraint.IReferenceFigureUV;
	using IReferencePointUV = com.renvonix.constraint.IReferencePointUV;
	using BSplineCurveUV = com.renvonix.geometry.BSplineCurveUV;
	using FigureUV = com.renvonix.geometry.FigureUV;
	using PointUV = com.renvonix.geometry.PointUV;
	using PolyLineUV = com.renvonix.geometry.PolyLineUV;
	using SceneBuilder = com.renvonix.engineering.ui.SceneBuilder;
	using CursorSponsor = com.renvonix.ui.CursorSponsor;
	using FlatMessageBox = com.renvonix.ui.FlatMessageBox;
	using HotSpotUV = com.renvonix.ui.directX.HotSpotUV;
	using ApplicationContext = com.renvonix.utils.ApplicationContext;
	using ColorScheme = com.renvonix.utils.ColorScheme;
	using FactorySponsor = com.renvonix.utils.FactorySponsor;
	using InterestArea = com.renvonix.utils.InterestArea;
	using Mediator = com.renvonix.utils.Mediator;
	using MediatorObserver = com.renvonix.utils.MediatorObserver;
	using Array = com.fenvovio.jgl.Array;
	using Container = com.fenvovio.jgl.Container;
	using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
	using Sequence = com.fenvovio.jgl.Sequence;
	using UnaryPredicate = com.fenvovio.jgl.UnaryPredicate;
	using Class = java.lang.Class;

	public partial class BSplineModificationPlugin
:SelectionPlugin
	{
		/// <summary>
		/// Static, so every instance shares the colors set by the most recent
		/// initPreviewColorSchemes call.
		/// </summary>
		private static int FIGURE_COLOR;
		
		private static int CONTROL_POINT_COLOR;
		
		private static int KNOT_POINT_COLOR;
		
		private static int CURVE_POINT_COLOR;
		
		/// <summary>
		/// The mediator instance to be used in this session
		/// </summary>
		private BSplineModificationMediator mediator;
		
		/// <summary>
		/// Created in initMediator. postInitialize calls it once directly, and terminate detaches
		/// it from the mediator.
		/// </summary>
		private MediatorObserver helper;
		
		/// <summary>
		/// Remember the last interest area of the mediator so that
		/// we can adjust the preview when it changes
		/// </summary>
		private InterestArea lastInterestArea;
		
		/// <summary>
		/// True from the first drag update that opens a session change transaction until
		/// stopDragging closes it or onEscape cancels it. It keeps a second transaction from being
		/// opened in the middle of a drag.
		/// </summary>
		private bool isDragTransactionOpen;

		/// <summary>
		/// HotSpotUV frames built by the preview methods. erasePreview removes each one from the
		/// canvas and then empties the list.
		/// </summary>
		private Sequence pointPreviewFrames = new Array();
		
		/// <summary>
		/// Display symbols handed to the listener's updatePreview, such as the dashed control
		/// polygon and any inference symbols.
		/// </summary>
		private Sequence previewSymbols = new Array();
		
		/// <summary>
		/// Color of the dashed control polygon drawn by previewControlPoints. It is set together
		/// with the private colors.
		/// </summary>
		public static int POLYLINE_COLOR;
		
		/// <summary>
		/// The control point that is being dragged, when moving a control point
		/// of the b-spline curve.
		/// </summary>
		///  
		private int dragControlPointIndex = -1;
		
		/// <summary>
		/// The list of control points manipulated by the user
		/// </summary>
		private Sequence controlPoints = new Array();

		/// <summary>
		/// The filter must exist before initialize registers it with the context as a selection
		/// filter.
		/// </summary>
		public BSplineModificationPlugin()
		{
			rolloverCallback = new RolloverFilter(this);
		}

		/// <summary>
		/// Selects the given primitive in the mediator only for the duration of the removal. It
		/// then clears the selection again. The mediator's status is shown whatever the outcome,
		/// unlike executeInsertKnots, which shows it only on failure.
		/// </summary>
		public virtual void  executeRemoveKnots(IBlockPrimitive bsplinePrimitive)
		{
			mediator.setSelectedCurve(bsplinePrimitive);
			mediator.removeKnots();
			FlatMessageBox.show(mediator.getModificationStatus(), LString.getLocalizedString("RENVONIX_KNOT_REMOVAL"), 64);
			mediator.setSelectedCurve(null);
		}
		
		/// <summary>
		/// Always false, whatever the interest area.
		/// </summary>
		public  override bool getRestrictPick()
		{
			unchecked
			{
				bool results = false;
				
				return results;
			}
		}
		
		public virtual int getModificationMode()
		{
			unchecked
			{
				return mediator.getModificationMode();
			}
		}
		
		public virtual IBlockPrimitive getSelectedPrimitive()
		{
			unchecked
			{
				return mediator.getSelectedPrimitive();
			}
		}
		
		/// <summary>
		/// Dispatches on the interest area. Picking a curve falls through to the base selection
		/// click. Insert knot and move curve point work out a curve parameter, where -1 means none
		/// was found. Remove knot acts only on a rolled-over B-spline primitive.
		/// </summary>
		public override void  click(int currentX, int currentY)
		{
			unchecked
			{
				BSplineModificationPlugin thisplugin = this;
				
				if (BSplineModificationMediator.INT_PICK_CURVE.Equals(mediator.getCurrentInterestArea()))
				{
					base.click(currentX, currentY);
				}
				else if (BSplineModificationMediator.INT_INSERT_KNOT.Equals(mediator.getCurrentInterestArea()))
				{
					object pRollover = getListener().getContextRollover();
					try
					{
						// A knot hot spot gives its exact parameter. Otherwise the parameter
						// nearest the pick is used, but only when the selected curve lies under
						// the cursor. Only values of zero or more lead to an insertion, with
						// multiplicity 1.
						double parameter = - 1;
						if (pRollover is BSplineKnotPoint)
						{
							parameter = ((BSplineKnotPoint) pRollover).getParameter();
						}
						else
						{
							PointUV pickPoint = thisplugin.findCurvePoint(currentX, currentY);
							if (pickPoint != null)
								parameter = mediator.getSelectedFigure().parameterNearPoint(pickPoint);
						}
						
						if (parameter >= 0)
							executeInsertKnots(parameter, 1);
					}
					catch (System.Exception e)
					{
						// Failures in the parameter search or the insertion are reported and
						// swallowed, so the tool stays active after a failed click.
						ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
					}
				}
				else if (BSplineModificationMediator.INT_MOVE_CURVEPT.Equals(mediator.getCurrentInterestArea()))
				{
					object pRollover = getListener().getContextRollover();
					try
					{
						double parameter = - 1;
						BSplineCurveUV curve = mediator.getSelectedFigure();
						// A rolled-over end reference point maps to an end of the parametric
						// range. For example, with a range of [0, 1] the start gives 0 and the end
						// gives 1. A reference point that is neither end leaves -1, so the
						// nearest-point search below runs.
						if (pRollover is BSplineCurvePoint)
						{
							parameter = ((BSplineCurvePoint) pRollover).getParameter();
						}
						else if (pRollover is IReferencePointUV)
						{
							IReferencePointUV rp = (IReferencePointUV) pRollover;
							if (curve.getStart().Equals(rp.getPoint()))
								parameter = curve.getParametricRange()[0];
							else if (curve.getEnd().Equals(rp.getPoint()))
								parameter = curve.getParametricRange()[1];
						}
						
						if (parameter < 0)
						{
							PointUV pickPoint = thisplugin.findCurvePoint(currentX, currentY);
							if (pickPoint != null)
							{
								// When the rollover is a reference point, the nearest parameter is
								// measured from that point's exact location rather than the raw
								// cursor position.
								if (pRollover is IReferencePointUV)
									parameter = curve.parameterNearPoint(((IReferencePointUV) pRollover).getPoint());
								else
									parameter = curve.parameterNearPoint(pickPoint);
							}
						}
						
						// This only records which curve point is selected. The point itself moves
						// in updateDragLocation.
						if (parameter >= 0)
							mediator.setSelectedCurveParameter(parameter);
					}
					catch (System.Exception e)
					{
						ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
					}
				}
				else if (BSplineModificationMediator.INT_REMOVE_KNOT.Equals(mediator.getCurrentInterestArea()))
				{
					object pRollover = getListener().getContextRollover();
					// The figure check matches RolloverFilter's rule for this area, so a rollover
					// on any other primitive does nothing.
					if (pRollover is IBlockPrimitive && ((IBlockPrimitive) pRollover).getFigure() is BSplineCurveUV)
						executeRemoveKnots((IBlockPrimitive) pRollover);
				}
			}
		}
		
		/// <summary>
		/// The order matters. Colors must be set before any preview is drawn. The mediator must
		/// exist before the rollover filter is registered, because RolloverFilter reads
		/// plugin.mediator for every candidate. Point picking comes last, registering the cursor
		/// and frame sponsors for BSplinePoint objects.
		/// </summary>
		public override void  initialize(BlockListener listener)
		{
			unchecked
			{
				BSplineModificationPlugin thisplugin = this;
				
				// construction helpers...
				base.initialize(listener, "ACTION_BSplineModificationPlugin");
				// initialize defaults
				setPickStartMode(false);
				thisplugin.initPreviewColorSchemes(listener.getColorScheme());
				thisplugin.initMediator();

                getContext().addSelectionFilterCallback(this.rolloverCallback);
				thisplugin.enablePointPicking();
			}
		}
		
		/// <summary>
		/// Registers one localized hint per interest area, then shows the pick-curve hint as the
		/// starting state.
		/// </summary>
		public override void  initHints()
		{
			unchecked
			{
				base.initHints();
				getListener().addHintString(BSplineModificationMediator.INT_PICK_CURVE, LString.getLocalizedString("DLG_BsplineModification_Hint_0"));
				getListener().addHintString(BSplineModificationMediator.INT_MOVE_CONTROLPT, LString.getLocalizedString("DLG_BsplineModification_Hint_1"));
				getListener().addHintString(BSplineModificationMediator.INT_MOVE_CURVEPT, LString.getLocalizedString("DLG_BsplineModification_Hint_2"));
				getListener().addHintString(BSplineModificationMediator.INT_INSERT_KNOT, LString.getLocalizedString("DLG_BsplineModification_Hint_4"));
				getListener().addHintString(BSplineModificationMediator.INT_REMOVE_KNOT, LString.getLocalizedString("DLG_BsplineModification_Hint_5"));
				getListener().updateHint(BSplineModificationMediator.INT_PICK_CURVE);
			}
		}
		
		public override void  postInitialize()
		{
			unchecked
			{
                // Runs the observer once by hand, so lastInterestArea and the preview match the
                // mediator's state before any notification arrives. The null argument is not read
                // by updateMediatorObserver.
                helper.updateMediatorObserver(mediator, null);
        
			}
		}
		
		/// <summary>
		/// Chooses what the coming drag will move. In move-control-point mode it records a 1-based
		/// control point index. In move-curve-point mode it records a curve parameter in the
		/// mediator. A value of -1 in either makes the matching isDragging check false, so the
		/// later drag updates do nothing.
		/// </summary>
		public override void  startDragging(int currentX, int currentY)
		{
			unchecked
			{
				BSplineModificationPlugin thisplugin = this;
				
				object pRollover = this.getListener().getContextRollover();
				
				if (BSplineModificationMediator.INT_MOVE_CONTROLPT.Equals(mediator.getCurrentInterestArea()))
				{
					if (pRollover is BSplineControlPoint)
					{
						dragControlPointIndex = ((BSplineControlPoint) pRollover).getIndex();
					}
					//this is the case where we don't rollover onto the control point. In this case we have to find the nearest control point. 
					else
					{
						// Falls back to the first control point within the pick threshold. The
						// result is -1 when none is close enough.
						dragControlPointIndex = thisplugin.findControlPointIndex(currentX, currentY);
					}
				}
				else if (BSplineModificationMediator.INT_MOVE_CURVEPT.Equals(mediator.getCurrentInterestArea()))
				{
					double parameter = - 1;
					if (pRollover is BSplineCurvePoint)
					{
						parameter = ((BSplineCurvePoint) pRollover).getParameter();
					}
					else if (pRollover is IReferencePointUV && mediator.getSelectedFigure().isOpen())
					{
						BSplineCurveUV curve = mediator.getSelectedFigure();
						IReferencePointUV rp = (IReferencePointUV) pRollover;
						if (rp.getPoint().Equals(curve.getStart()))
						{
							parameter = curve.getParametricRange()[0];
						}
						else if (rp.getPoint().Equals(curve.getEnd()))
						{
							parameter = curve.getParametricRange()[1];
						}
					}
					
					if (parameter < 0)
					{
						PointUV pickPoint = thisplugin.findCurvePoint(currentX, currentY);
						if (pickPoint != null)
						{
							// A failed search leaves -1, which disables the curve-point drag.
							try
							{
								parameter = mediator.getSelectedFigure().parameterNearPoint(pickPoint);
							}
							catch (System.Exception)
							{
								parameter = - 1;
							}
						}
					}
					
					mediator.setSelectedCurveParameter(parameter);
				}
			}
		}
		
		/// <summary>
		/// Applies the final cursor location first, so the last position is part of the open
		/// transaction. It then settles coincidences, closes the transaction and redraws the
		/// preview.
		/// </summary>
		public override void  stopDragging(int currentX, int currentY)
		{
			unchecked
			{
				BSplineModificationPlugin thisplugin = this;
				
				thisplugin.updateDragLocation(currentX, currentY);
				BSplineCurveUV curve = mediator.getSelectedFigure();
				if (thisplugin.isDraggingControlPoint())
				{
					if (curve.isOpen())
					{
						IReferenceFigureUV reference = null;
						// On an open curve, index 1 pairs with the reference point at the curve's
						// start, and an index equal to the control polygon size pairs with the one
						// at its end. For example, with 6 control points, dragging index 6 looks
						// up the end reference point. Other indices pass null.
						if (dragControlPointIndex == 1)
							reference = mediator.getSelectedPrimitive().getReferencePoint(curve.getStart());
						else if (dragControlPointIndex == curve.getControlPolygonSize())
							reference = mediator.getSelectedPrimitive().getReferencePoint(curve.getEnd());
						
						applyCoincidenceAtLocation(reference, currentX, currentY);
					}
					
					// Resetting to -1 ends the control-point drag, so isDraggingControlPoint is
					// false for later moves.
					dragControlPointIndex = - 1;
					if (isDragTransactionOpen)
					{
                        getSession().closeChangeTransaction();
						isDragTransactionOpen = false;
					}
                    thisplugin.updatePreview();
				}
				else if (thisplugin.isDraggingCurvePoint())
				{
					IReferenceFigureUV coincidencePoint = null;
					if (curve.isOpen())
					{
						double[] parameterRange = curve.getParametricRange();
						double parameter = mediator.getSelectedCurveParameter();
						// The test uses exact equality, so only a parameter taken straight from
						// the parametric range matches. That is the case when the drag started on
						// an end reference point.
						if (parameter == parameterRange[0])
							coincidencePoint = mediator.getSelectedPrimitive().getReferencePoint(curve.getStart());
						else if (parameter == parameterRange[1])
							coincidencePoint = mediator.getSelectedPrimitive().getReferencePoint(curve.getEnd());
					}
					
					// find extant reference point under mouse for trim point
					if (coincidencePoint != null)
					{
						applyCoincidenceAtLocation(coincidencePoint, currentX, currentY);
					}
					else
					{
						// With no end coincidence, the first reference point under the cursor, if
						// any, is recorded in the mediator as the coincident point.
						Container objects = getListener().findObjectsAtLocation(currentX, currentY);
						IReferencePointUV referencePoint = getListener().findFirstReferencePoint(objects);
						if (referencePoint != null)
							mediator.setCoincidentRefPoint(referencePoint);
					}
					
					// The slope at the dragged parameter is updated while the transaction is still
					// open, so it becomes part of the same change.
					mediator.updateSlopeAtParameter(mediator.getSelectedCurveParameter());
					this.applyCoincidenceAtLocation(coincidencePoint, currentX, currentY);
					if (isDragTransactionOpen)
					{
                        getSession().closeChangeTransaction();
						isDragTransactionOpen = false;
                    }
                    
                    thisplugin.updatePreview();
				}
			}
		}
		
		/// <summary>
		/// Undoes initialize in roughly reverse order: sponsors, observer and selection filter
		/// first, then it cancels the mediator, restores pick-start mode and clears the preview
		/// before the base termination.
		/// </summary>
		public override void  terminate()
		{
			unchecked
			{
				BSplineModificationPlugin thisplugin = this;
				
				thisplugin.disablePointPicking();
				mediator.deleteObserver(helper);
                getContext().removeSelectionFilterCallback(this.rolloverCallback);
				
				mediator.cancel();
				setPickStartMode(true);
				
				thisplugin.erasePreview();
				getListener().clearPreview();
				
				base.terminate();
			}
		}

		/// <summary>
		/// An open drag transaction is cancelled rather than closed, which discards the edits made
		/// since the drag's first update. The curve selection is then cleared.
		/// </summary>
		public  override void  onEscape()
		{
			unchecked
			{
				base.onEscape();

				if (isDragTransactionOpen)
				{
                    getSession().cancelChangeTransaction();
					isDragTransactionOpen = false;
				}
				
				mediator.setSelectedCurve(null);
			}
		}
		
		public virtual void  setModificationMode(int modificationMode)
		{
			unchecked
			{
				this.mediator.setModificationMode(modificationMode);
			}
		}
		
		/// <summary>
		/// The transaction opens on the first update of a real point drag and stays open until
		/// stopDragging or onEscape. Because stopDragging also calls this method, even a drag with
		/// no intermediate moves opens a transaction and then closes it.
		/// </summary>
		public override void  updateDragLocation(int currentX, int currentY)
		{
			unchecked
			{
				BSplineModificationPlugin thisplugin = this;
				
				if (thisplugin.isDraggingControlPoint())
				{
					if (!(isDragTransactionOpen))
					{
                        getSession().openChangeTransaction();
						isDragTransactionOpen = true;
					}

                    PointUV newPoint = getListener().getReferencePoint(currentX, currentY).getPoint();
					// The index is 1-based, the same numbering as the control-point hot spots.
					mediator.setControlPoint(dragControlPointIndex, newPoint);
				}
				else if (thisplugin.isDraggingCurvePoint())
				{
					if (!(isDragTransactionOpen))
					{
                        getSession().openChangeTransaction();
						isDragTransactionOpen = true;
					}
					
					PointUV newPoint = getListener().getReferencePoint(currentX, currentY).getPoint();
					mediator.setCurvePoint(mediator.getSelectedCurveParameter(), newPoint);
				}

                // The status hint is refreshed on every drag update, even when nothing is being
                // dragged.
                getListener().getEditor().getStandardBrowser().setHint(mediator.getModificationStatus());
			}
		}
		
		/// <summary>
		/// When a curve is selected and nothing is rolled over, this shows the nearest cursor over
		/// the selected curve in the move-curve-point and insert-knot modes. The hint for the
		/// current area is refreshed every time.
		/// </summary>
		public override void  updateMoveLocation(int currentX, int currentY)
		{
			unchecked
			{
				BSplineModificationPlugin thisplugin = this;
				
				base.updateMoveLocation(currentX, currentY);
				
				BlockListener listener = this.getListener();
				
				// CHANGE THE CURSOR TO BE NEAREST CURSOR IF PICKING A POINT ON A CURVE
				
				if (mediator.getSelectedPrimitive() != null)
				{
					object rollover = listener.getContextRollover();
					if (rollover == null)
					{
						IBlockPrimitive primitive = thisplugin.findCurve(currentX, currentY);
						if (primitive != null)
						{
							if (BSplineModificationMediator.INT_MOVE_CURVEPT.Equals(mediator.getCurrentInterestArea()) || BSplineModificationMediator.INT_INSERT_KNOT.Equals(mediator.getCurrentInterestArea()))
							{
								listener.setDesiredCursorId("NEAREST_CURSOR");
							}
						}
					}
				}

				getListener().updateHint(mediator.getCurrentInterestArea());
			}
		}
		
		/// <summary>
		/// Only the move-control-point area gets special snapping. For the first two and last two
		/// control points, it infers constraints along the end segment of the control polygon using
		/// a help point. Otherwise it falls back to alignment hint lines, and finally to the
		/// unchanged pick point. Other areas defer to the base class.
		/// </summary>
		public  override PointUV inferRelations(PointUV pickPoint, double worldThreshold, IBlockPrimitive coincidencePrimitive, Sequence alignmentHints)
		{
			unchecked
			{
				BlockInferenceConsort consort = getListener().getInferenceConsort();
				consort.resetInferences();
				
				Sequence pts = new Array();
				PointUV results;

				if (BSplineModificationMediator.INT_MOVE_CONTROLPT.Equals(mediator.getCurrentInterestArea()))
				{
					BSplineCurveUV curve = mediator.getSelectedFigure();
					// With no curve the count is 0. That skips the end inference and passes 0 to
					// the hint-line calculation.
					int nControls = (curve != null)?curve.getControlPolygonSize():0;
					
					if (nControls > 0)
					{
						// controlPoints is 0-based while the drag index is 1-based. Index 1 uses
						// at(1), index 2 uses at(0), index n-1 uses at(n-1) and index n uses
						// at(n-2). For example, with n = 5, index 4 uses at(4) and index 5 uses
						// at(3). With n = 3, index 2 is both second and second-to-last, and the
						// earlier branch wins, so at(0) is used.
						if ((dragControlPointIndex == 1) || (dragControlPointIndex == 2) || (dragControlPointIndex == (nControls - 1)) || (dragControlPointIndex == nControls))
						{
							PointUV help_pt = null;
							if (dragControlPointIndex == 1)
								help_pt = (PointUV) controlPoints.at(1);
							else if (dragControlPointIndex == 2)
								help_pt = (PointUV) controlPoints.at(0);
							else if (dragControlPointIndex == (nControls - 1))
								help_pt = (PointUV) controlPoints.at(nControls - 1);
							else if (dragControlPointIndex == nControls)
								help_pt = (PointUV) controlPoints.at(nControls - 2);
							
							pts.add(help_pt);

							consort.inferConstraintsOnBSpline(1, pts, pickPoint, curve.getDegree(), worldThreshold, coincidencePrimitive);
							Sequence inferences = new Array();
							
							// Only the last inference in the list is used.
							if (consort.isInferencedPoint(pickPoint, worldThreshold, inferences))
							{
								BlockInference inference = (BlockInference) inferences.back();
								// For the inner indices 2 and n-1, the help point is the polygon's
								// fixed end point. For the end indices it is the snapped point
								// itself.
								if (dragControlPointIndex == 2)
									inference.setHelpPoint((PointUV) controlPoints.at(0));
								else if (dragControlPointIndex == nControls - 1)
									inference.setHelpPoint((PointUV) controlPoints.at(nControls - 1));
								else
									inference.setHelpPoint(inference.getSnapPoint());

								results = inference.getSnapPoint();
								return results;
							}
						}
					}
					
					// Hint lines are computed against the control point positions from the last
					// preview.
					if (alignmentHints != null)
					{
						FigureUV coincidentFigure = null;
						if (coincidencePrimitive != null)
							coincidentFigure = coincidencePrimitive.getFigure();
						PointUV alignmentPoint = consort.calculateHintLines(pickPoint, coincidentFigure, worldThreshold, nControls, controlPoints, alignmentHints);
						if (alignmentPoint != null)
						{
							results = alignmentPoint;
							return results;
						}
					}
					
					results = pickPoint;
				}
				else
				{
					results = base.inferRelations(pickPoint, worldThreshold, coincidencePrimitive, alignmentHints);
				}
				
				return results;
			}
		}
		
		/// <summary>
		/// Reverses enablePointPicking, using the stored frame sponsor.
		/// </summary>
		private void  disablePointPicking()
		{
			unchecked
			{
				getListener().getRolloverHelper().removeCursorSponsor(bsplinePointCursorSponsor);
				getListener().getActiveCanvas().removeFrameSponsor(bsplinePointFrameSponsor);
			}
		}
		
		private void  enablePointPicking()
		{
			unchecked
			{
				getListener().getRolloverHelper().registerCursorSponsor(bsplinePointCursorSponsor);
				// The returned sponsor is kept, because removal needs that exact object.
				bsplinePointFrameSponsor = getListener().getActiveCanvas().addFrameSponsorForClass(Class.FromType(typeof(BSplinePoint)));
			}
		}
		
		/// <summary>
		/// Static and shared by every instance. It shows MOVE_CURSOR over any BSplinePoint
		/// subclass.
		/// </summary>
		private static readonly CursorSponsor bsplinePointCursorSponsor = new CursorSponsor(Class.FromType(typeof(BSplinePoint)), "MOVE_CURSOR");
		
		private FactorySponsor bsplinePointFrameSponsor;
		
		/// <summary>
		/// Null entries are skipped. Both lists are always emptied afterwards, so the next preview
		/// starts empty.
		/// </summary>
		private void  erasePreview()
		{
			unchecked
			{
				ForwardIterator pwalk = pointPreviewFrames.start();
				while (!pwalk.atEnd())
				{
					HotSpotUV hotspot = (HotSpotUV) pwalk.nextElement();
					if (hotspot != null)
						hotspot.remove();
				}
				
				pointPreviewFrames.clear();
				previewSymbols.clear();
				getListener().clearPreview();
			}
		}
		
		/// <summary>
		/// A negative parameter is ignored without a message. A message box appears only when the
		/// mediator reports a failed insertion.
		/// </summary>
		public virtual void  executeInsertKnots(double parameter, int multiplicity)
		{
			unchecked
			{
                if (parameter >= 0)
				{
					mediator.insertKnots(parameter, multiplicity);
					if (!mediator.getModificationResult())
					{
						FlatMessageBox.show(mediator.getModificationStatus(), LString.getLocalizedString("RENVONIX_KNOT_INSERTION"), 64);
					}
				}
			}
		}
		
		/// <summary> Find the index of the first control point that is within
		/// the pick threshold of the pick position.
		/// </summary>
		///  
		/// <param name="currentX">pick position x
		/// </param>
		/// <param name="currentY">pick position y
		/// </param>
		/// <returns> the 1-based index of the control point that is within the pick
		/// limits or -1 if no control point was near the pick position
		/// </returns>
		private int findControlPointIndex(int currentX, int currentY)
		{
			unchecked
			{
				PointUV pickPoint = getListener().getReferencePoint(currentX,currentY).getPoint();
				// Control points come as a flat x,y array. For example, i = 2 reads points[4] and
				// points[5] and returns 3. The first match wins, so overlapping points resolve to
				// the lower index.
				int nPoints = mediator.getSelectedFigure().getControlPolygonSize();
				double[] points = mediator.getSelectedFigure().getControlPoints();
				double pickThreshold = getListener().getPickThreshold();
				for (int i = 0; i < nPoints; i++)
				{
					PointUV cpoint = new PointUV(points[2 * i], points[2 * i + 1]);
					if (cpoint.equals(pickPoint, pickThreshold))
						return i + 1; // return 1 based indexing
				}
				return - 1;
			}
		}
		
		/// <summary>
		/// Returns the selected primitive only when it is among the objects under the cursor. Any
		/// other primitive there is ignored.
		/// </summary>
		private IBlockPrimitive findCurve(int currentX, int currentY)
		{
			unchecked
			{
				SceneBuilder builder = this.getListener().getSceneBuilder();
				Container objects = builder.findObjectsAtLocation(currentX, currentY);
				for (java.util.Enumeration i = objects.elements(); i.hasMoreElements(); )
				{
					
					object pickedObject = i.nextElement();
					
					if (pickedObject is IBlockPrimitive)
					{
						if (mediator.getSelectedPrimitive().Equals(pickedObject))
						{
							return mediator.getSelectedPrimitive();
						}
					}
				}
				return null;
			}
		}
		
		/// <summary>
		/// Uses the same test as findCurve but returns the listener's point at the cursor, not a
		/// point on the curve. Projection onto the curve happens later, through parameterNearPoint.
		/// </summary>
		private PointUV findCurvePoint(int currentX, int currentY)
		{
			unchecked
			{
				SceneBuilder builder = this.getListener().getSceneBuilder();
				Container objects = builder.findObjectsAtLocation(currentX, currentY);
				for (java.util.Enumeration i = objects.elements(); i.hasMoreElements(); )
				{
					
					object pickedObject = i.nextElement();
					
					if (pickedObject is IBlockPrimitive)
					{
						if (mediator.getSelectedPrimitive().Equals(pickedObject))
						{
							return getListener().getPoint(currentX,currentY);
						}
					}
				}
				return null;
			}
		}
		
		/// <summary>
		/// Returns the first knot hot-spot object under the cursor, or null when there is none.
		/// </summary>
		private BSplineKnotPoint findKnotPoint(int currentX, int currentY)
		{
			unchecked
			{
				SceneBuilder builder = this.getListener().getSceneBuilder();
				Container objects = builder.findObjectsAtLocation(currentX, currentY);
				for (java.util.Enumeration i = objects.elements(); i.hasMoreElements(); )
				{
					object pickedObject = i.nextElement();
					
					if (pickedObject is BSplineKnotPoint)
					{
						return (BSplineKnotPoint) pickedObject;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// The mediator is activated before the observer wraps it, and both fields are set before
		/// initialize registers the rollover filter.
		/// </summary>
		private void  initMediator()
		{
			unchecked
			{
				mediator = getContext().getBSplineModificationMediator();
				mediator.activate();
				helper = new MediatorHelper(this, mediator);
			}
		}
		
		/// <summary>
		/// Used when the interest area changes. It differs from updatePreview only in not calling
		/// updateAll(false) before rebuilding.
		/// </summary>
		private void  initPreview()
		{
			unchecked
			{
				BSplineModificationPlugin thisplugin = this;
				
				thisplugin.erasePreview();

				if (BSplineModificationMediator.INT_MOVE_CONTROLPT.Equals(mediator.getCurrentInterestArea()))
				{
					thisplugin.previewControlPoints();
				}
				else if (BSplineModificationMediator.INT_MOVE_CURVEPT.Equals(mediator.getCurrentInterestArea()))
				{
					thisplugin.previewCurvePoints();
				}
				else if (BSplineModificationMediator.INT_INSERT_KNOT.Equals(mediator.getCurrentInterestArea()))
				{
					thisplugin.previewKnotPoints();
				}
				
				getListener().updatePreview(previewSymbols);
			}
		}
		
		
		private void initPreviewColorSchemes(ColorScheme colorScheme)
		{
			unchecked
			{
				FIGURE_COLOR = colorScheme.getColor(22);
				CONTROL_POINT_COLOR = colorScheme.getColor(16);
				KNOT_POINT_COLOR = colorScheme.getColor(16);
				CURVE_POINT_COLOR = colorScheme.getColor(16);
				POLYLINE_COLOR = colorScheme.getColor(22);
			}
		}
		
		private bool isDraggingControlPoint()
		{
			unchecked
			{
				// The index must be 1-based and positive. The value -1 means no control point
				// drag.
				return BSplineModificationMediator.INT_MOVE_CONTROLPT.Equals(mediator.getCurrentInterestArea()) && dragControlPointIndex > 0?true:false;
			}
		}
		
		private bool isDraggingCurvePoint()
		{
			unchecked
			{
				// A negative selected parameter, such as the -1 set by startDragging, means no
				// curve-point drag.
				return BSplineModificationMediator.INT_MOVE_CURVEPT.Equals(mediator.getCurrentInterestArea()) && mediator.getSelectedCurveParameter() >= 0?true:false;
			}
		}
		
		/// <summary>
		/// Rebuilds the 0-based controlPoints list read by inferRelations and adds one hot spot per
		/// control point, each tagged with its 1-based index. Inference symbols are added only when
		/// the consort currently holds inferences. The dashed control polygon is left out while a
		/// control point is being dragged.
		/// </summary>
		private void  previewControlPoints()
		{
			BSplineModificationPlugin itpThis = this;
			
			BSplineCurveUV curve = mediator.getSelectedFigure();
			if (curve == null)
			{
				return;
			}
			
			int nControls = curve.getControlPolygonSize();
			double[] points = curve.getControlPoints();
			controlPoints.clear();
			for (int i = 0; i < nControls; i++)
			{
				PointUV cpoint = new PointUV(points[2 * i], points[2 * i + 1]);
				controlPoints.add(cpoint);
				BSplineControlPoint ctlPoint = new BSplineControlPoint(this, i + 1);
				HotSpotUV hotspot = getListener().newHotSpotUV(ctlPoint, cpoint);
				hotspot.setColor(CONTROL_POINT_COLOR);
				hotspot.setHotSpotType(2);
				hotspot.setHotSpotPenWidth(1);
				pointPreviewFrames.add(hotspot);
			}
			Sequence points2 = getListener().getInferenceConsort().getInferences().size() <= 0?null:this.getPreviewDisplaySymbols(curve);
			if (points2 != null)
			{
				ForwardIterator fiter = points2.start();
				while (!fiter.atEnd())
				{
					previewSymbols.add(fiter.nextElement());
				}
			}
			if (!itpThis.isDraggingControlPoint())
			{
				PolyLineUV line = new PolyLineUV();
				line.addPoints(controlPoints);
				DisplaySymbol symbol = getPreviewDashedSymbol(line);
				symbol.setColor(POLYLINE_COLOR);
				previewSymbols.add(symbol);
			}
		}
		
		/// <summary>
		/// Knot hot spots are always drawn first. A curve-point hot spot is added only when a
		/// parameter is specified and the curve evaluates successfully at it.
		/// </summary>
		private void  previewCurvePoints()
		{
			unchecked
			{
				BSplineModificationPlugin itpThis = this;
				
				itpThis.previewKnotPoints();
				
				if (!mediator.curveParameterSpecified())
				{
					return;
				}
				
				BSplineCurveUV curve = mediator.getSelectedFigure();
				double parameter = mediator.getSelectedCurveParameter();
				
				int ncurvedimen = 2;
				double[] coordinates = new double[ncurvedimen];
				
				if (curve.evaluate(parameter, 0, false, coordinates))
				{
					PointUV cpoint = new PointUV(coordinates[0], coordinates[1]);
					BSplineCurvePoint ctlPoint = new BSplineCurvePoint(this, parameter);
					HotSpotUV hotspot = getListener().newHotSpotUV(ctlPoint, cpoint);
					hotspot.setColor(CURVE_POINT_COLOR);
					hotspot.setHotSpotType(1);
					hotspot.setHotSpotPenWidth(1);
					pointPreviewFrames.add(hotspot);
				}
			}
		}
		
		/// <summary>
		/// Adds one hot spot per knot vector entry, so a repeated knot gives hot spots stacked at
		/// the same location. For example, the knot vector [0, 0, 0, 1, 2, 2, 2] gives seven hot
		/// spots, three at each end.
		/// </summary>
		private void  previewKnotPoints()
		{
			unchecked
			{
				BSplineCurveUV curve = mediator.getSelectedFigure();
				if (curve == null)
				{
					return;
				}
				
				int nKnots = curve.getKnotVectorSize();
				double[] knots = curve.getKnotVector();
				
				int i, ncurvedimen = 2;
				double[] coordinates = new double[ncurvedimen];
				
				
				for (i = 0; i < nKnots; i++)
				{
					double parameter = knots[i];
					curve.evaluate(knots[i], 0, false, coordinates);
					PointUV cpoint = new PointUV(coordinates[0], coordinates[1]);
					BSplineKnotPoint ctlPoint = new BSplineKnotPoint(this, parameter);
					HotSpotUV hotspot = getListener().newHotSpotUV(ctlPoint, cpoint);
					hotspot.setColor(KNOT_POINT_COLOR);
					hotspot.setHotSpotType(3);
					hotspot.setHotSpotPenWidth(1);
					pointPreviewFrames.add(hotspot);
				}
			}
		}
		
		/// <summary>
		/// Erases the old preview, refreshes the listener, then rebuilds the preview for the
		/// current area and pushes the symbols.
		/// </summary>
		private void  updatePreview()
		{
			unchecked
			{
				BSplineModificationPlugin itpThis = this;
				
				itpThis.erasePreview();
				getListener().updateAll(false);
				
				if (BSplineModificationMediator.INT_MOVE_CONTROLPT.Equals(mediator.getCurrentInterestArea()))
				{
					itpThis.previewControlPoints();
				}
				else if (BSplineModificationMediator.INT_MOVE_CURVEPT.Equals(mediator.getCurrentInterestArea()))
				{
					itpThis.previewCurvePoints();
				}
				else if (BSplineModificationMediator.INT_INSERT_KNOT.Equals(mediator.getCurrentInterestArea()))
				{
					itpThis.previewKnotPoints();
				}
				
				getListener().updatePreview(previewSymbols);
			}
		}
		
		/// <summary>
		/// Base class of the pickable BSpline points
		/// </summary>
		public abstract class BSplinePoint
			
		{
			private BSplineModificationPlugin plugin;
			/// <summary>
			/// A common base, so one cursor sponsor and one frame sponsor cover all three point
			/// kinds.
			/// </summary>
			public BSplinePoint(BSplineModificationPlugin plugin)
			{
				this.plugin = plugin;
			}
		}
		
		/// <summary>
		/// BSpline Control Point
		/// </summary>
		private sealed class BSplineControlPoint : BSplinePoint
		{
			/// <summary>
			/// The 1-based control point index, as read by startDragging.
			/// </summary>
			private int index;
			private BSplineModificationPlugin plugin;
			public BSplineControlPoint(BSplineModificationPlugin plugin, int index) : base(plugin)
			{
				this.plugin = plugin;
				this.index = index;
			}
			public int getIndex()
			{
				int result;
				result = index;
				return result;
			}
		}
		
		/// <summary>
		/// BSpline Curve Point
		/// </summary>
		private sealed class BSplineCurvePoint : BSplinePoint // only valid when mode is "curve dragging"
		{
			/// <summary>
			/// The curve parameter the hot spot was evaluated at. click and startDragging pass it
			/// to the mediator unchanged.
			/// </summary>
			private double parameter;
			private BSplineModificationPlugin plugin;
			public BSplineCurvePoint(BSplineModificationPlugin plugin, double parameter) : base(plugin)
			{
				this.plugin = plugin;
				this.parameter = parameter;
			}
			public double getParameter()
			{
				double result;
				result = parameter;
				return result;
			}
		}
		
		/// <summary>
		/// BSpline Knot Point
		/// </summary>
		private sealed class BSplineKnotPoint : BSplinePoint // only valid when mode is "knot selection"
		{
			/// <summary>
			/// An entry of the knot vector. click uses it directly as the insertion parameter.
			/// </summary>
			private double parameter;
			private BSplineModificationPlugin plugin;
			public BSplineKnotPoint(BSplineModificationPlugin plugin, double parameter) : base(plugin)
			{
				this.plugin = plugin;
				this.parameter = parameter;
			}
			public double getParameter()
			{
				double result;
				result = parameter;
				return result;
			}
		}
		
		/// <summary>
		/// Registered with the context in initialize and removed in terminate. For each interest
		/// area it admits only the candidates that area's click or drag code knows how to handle.
		/// </summary>
		public class RolloverFilter : UnaryPredicate
		{
			private BSplineModificationPlugin plugin;
			public virtual bool execute(object candidate)
			{
				unchecked
				{
					InterestArea interestArea = plugin.mediator.getCurrentInterestArea();
					
					if (BSplineModificationMediator.INT_PICK_CURVE.Equals(interestArea) || BSplineModificationMediator.INT_REMOVE_KNOT.Equals(interestArea))
					{
						bool result;
						if (candidate is IBlockPrimitive && ((IBlockPrimitive) candidate).getFigure() is BSplineCurveUV)
							result = true;
						else
							result = false;
						return result;
					}
					else if (BSplineModificationMediator.INT_MOVE_CONTROLPT.Equals(interestArea))
					{
						bool result;
						if (candidate is BSplineControlPoint || candidate is IReferencePointUV)
							result = true;
						else
							result = false;
						return result;
					}
					else if (BSplineModificationMediator.INT_MOVE_CURVEPT.Equals(interestArea))
					{
						bool result;
						if (candidate is BSplineCurvePoint || candidate is IReferencePointUV)
							result = true;
						else
							result = false;
						return result;
					}
					else if (BSplineModificationMediator.INT_INSERT_KNOT.Equals(interestArea))
					{
						return candidate is BSplineKnotPoint;
					}
					else
					{
						return false;
					}
				}
			}
			public RolloverFilter(BSplineModificationPlugin plugin)
			{
				this.plugin = plugin;
			}
		}
		
		public class MediatorHelper
		:MediatorObserver
		{
			private BSplineModificationPlugin plugin;
			/// <summary>
			/// Compares interest areas by reference, not with Equals. A different area gives a full
			/// initPreview, the same area gives updatePreview, and an inactive mediator returns the
			/// listener to its default plugin.
			/// </summary>
			public override void  updateMediatorObserver(Mediator target, object argument)
			{
				unchecked
				{
					BSplineModificationPlugin thisplugin = plugin;
					if (!thisplugin.mediator.isActive())
						thisplugin.getListener().setDefaultPlugin();
					else if (thisplugin.mediator.getCurrentInterestArea() != thisplugin.lastInterestArea)
					{
						thisplugin.lastInterestArea = thisplugin.mediator.getCurrentInterestArea();
						thisplugin.initPreview();
					}
					else
					{
						thisplugin.updatePreview();
					}
				}
			}
			public MediatorHelper(BSplineModificationPlugin plugin, Mediator mediator) : base(mediator)
			{
				this.plugin = plugin;
			}
		}
		/// <summary>
		/// Assigned in the constructor, so it is already set when initialize and terminate use it.
		/// </summary>
		private UnaryPredicate rolloverCallback;
	}
}
