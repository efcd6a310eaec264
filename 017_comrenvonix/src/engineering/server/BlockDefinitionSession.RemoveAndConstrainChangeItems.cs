/*
 * Holds undoable change items for a block-definition session. Each item carries out an apply or
 * remove step and a matching unapply or restore step on the block definition, its parameters or
 * its constraints. Each step then posts an add or remove note for the touched object to the
 * session's observation context, under the session's note parent. Remove steps keep the Restorer
 * objects returned by the removal calls and replay them on undo. BuildReferenceFiguresRouter is
 * the exception: it dispatches on figure type, creates local reference points for a figure's
 * defining points, and hands them to the session's record methods. A snapshot item captures the
 * constraint context's resizer snapshot once.
 */
namespace com.renvonix.engineering.server
{
	using com.renvonix.constraint.server;
	using com.renvonix.geometry;
	using com.renvonix.parametrics;
	using com.renvonix.utils;
	using com.fenvovio.jgl;
	using System;

	public abstract partial class BlockDefinitionSession : com.renvonix.net.collaboration.ReplicatingSession, IBlockDefinitionSession, IBlockDefinitionSessionReplicatedInternal, ISketchConstraintSession, IModifyDimensionSessionInternal
	{
		public partial class AddParameterItem : StandardNewItem
		{
			/// <summary>
			/// Only posts the add note for the parameter; nothing in this method calls
			/// parameterSession.
			/// </summary>
			public override void implementNew()
			{
				this.session.getObservationContext().newAddNote(this.parameter, this.session.getObservationNoteParent());
			}

			/// <summary>
			/// Removes the parameter before posting the note and discards whatever removeParameter
			/// returns. The ParameterRestorer it returns reads the parameter and the session back
			/// through this item when undo runs.
			/// </summary>
			public override Restorer implementRemove()
			{
				this.parameterSession.removeParameter(this.parameter);
				this.session.getObservationContext().newRemoveNote(this.parameter, this.session.getObservationNoteParent());
				return new ParameterRestorer(this);
			}

			/// <summary>
			/// Stores the collaborators that implementRemove and ParameterRestorer both reach
			/// through this item, so they must stay the same objects for the item's lifetime.
			/// </summary>
			public AddParameterItem(BlockDefinitionSession session, com.renvonix.parametrics.server.Parameter parameter, IEngineeringSessionServerOnly parameterSession)
			{
				this.session = session;
				this.parameter = parameter;
				this.parameterSession = parameterSession;
				return;
			}

			/// <summary>
			/// Undoes AddParameterItem.implementRemove in the same shape: it puts the parameter
			/// back into the parameter session first, then posts an add note mirroring the earlier
			/// remove note.
			/// </summary>
			public class ParameterRestorer : Restorer
			{
				private BlockDefinitionSession.AddParameterItem item;
				public override void restore()
				{
					// The server Parameter is passed as IParameter, the same type restoreParameter
					// receives in RemoveBlockDimensionItem.implementUnapply.
					this.item.parameterSession.restoreParameter((IParameter) this.item.parameter);
					this.item.session.getObservationContext().newAddNote(this.item.parameter, this.item.session.getObservationNoteParent());
				}

				public ParameterRestorer(BlockDefinitionSession.AddParameterItem item)
				{
					this.item = item;
					return;
				}
			}
		}

		/// <summary>
		/// Removes a dimension from the block definition, together with its parameter when the
		/// dimension has one and is not a projected design dimension.
		/// </summary>
		public class RemoveBlockDimensionItem : ChangeItem
		{
			/// <summary>
			/// Both restorers are filled by implementApply and consumed by implementUnapply.
			/// parameterRestorer stays null when no parameter was removed.
			/// </summary>
			private Restorer dimensionRestorer;
			private Restorer parameterRestorer;
			private BlockDefinitionSession session;
			public readonly BlockDimension dimension;
			public override Object implementApply()
			{
				this.dimensionRestorer = this.session.definition.removeDimension(this.dimension);
				IParameter parameterTemp = this.dimension.getParameter();
				// Cleared on every apply, so a restorer from an earlier apply is not replayed when
				// this apply removes no parameter.
				this.parameterRestorer = null;
				// The conditional expression adds nothing to isProjectedDesignDimension. For
				// example, a projected design dimension that has a parameter keeps that parameter
				// in the parameter session, and only the dimension is removed.
				if ((parameterTemp != null) && !(this.dimension.isProjectedDesignDimension() ? true : false))
				{
					this.parameterRestorer = this.session.parameterSession.removeParameter(parameterTemp);
				}
				this.session.getObservationContext().newRemoveNote(this.dimension, this.session.getObservationNoteParent());
				return null;
			}

			public override Object implementUnapply()
			{
				// The removal test is evaluated again from the dimension's current state rather
				// than from a stored flag. It must give the same answer as it did during
				// implementApply for the parameter restore to match the removal.
				IParameter parameterTemp = this.dimension.getParameter();
				if ((parameterTemp != null) && !(this.dimension.isProjectedDesignDimension() ? true : false))
				{
					// If removeParameter returned null, the parameter is put back directly through
					// restoreParameter instead of through a restorer.
					if (this.parameterRestorer != null)
					{
						this.parameterRestorer.restore();
					}
					else
					{
						this.session.parameterSession.restoreParameter(parameterTemp);
					}
				}
				// The parameter is restored before the dimension, the reverse of apply. The
				// dimension restore is skipped when removeDimension returned null, but the add
				// note is posted either way.
				if (this.dimensionRestorer != null)
				{
					this.dimensionRestorer.restore();
				}
				this.session.getObservationContext().newAddNote(this.dimension, this.session.getObservationNoteParent());
				return null;
			}

			public RemoveBlockDimensionItem(BlockDefinitionSession session, BlockDimension dimension)
			{
				this.session = session;
				this.dimension = dimension;
				return;
			}
		}

		/// <summary>
		/// Removes a hatch from the block definition, keeping the definition's restorer so that
		/// unapply can put the hatch back.
		/// </summary>
		public class RemoveHatchItem : ChangeItem
		{
			private Restorer hatchRestorer;
			private BlockDefinitionSession session;
			public readonly Hatch hatch;
			public override Object implementApply()
			{
				this.hatchRestorer = this.session.definition.removeHatch(this.hatch);
				this.session.getObservationContext().newRemoveNote(this.hatch, this.session.getObservationNoteParent());
				return null;
			}

			public override Object implementUnapply()
			{
				// A null restorer from removeHatch skips the restore, but the add note is still
				// posted.
				if (this.hatchRestorer != null)
				{
					this.hatchRestorer.restore();
				}
				this.session.getObservationContext().newAddNote(this.hatch, this.session.getObservationNoteParent());
				return null;
			}

			public RemoveHatchItem(BlockDefinitionSession session, Hatch hatch)
			{
				this.session = session;
				this.hatch = hatch;
				return;
			}
		}

		/// <summary>
		/// Removes a block instance. Unlike the other removal items, it hands its restorer to the
		/// StandardRemoveItem base instead of keeping it in a field.
		/// </summary>
		public class RemoveInstanceItem : StandardRemoveItem
		{
			private BlockDefinitionSession session;
			public readonly BlockInstance instance;
			public override Restorer implementRemove()
			{
				Restorer restorerTemp = this.session.definition.removeInstance(this.instance);
				this.session.getObservationContext().newRemoveNote(this.instance, this.session.getObservationNoteParent());
				return restorerTemp;
			}

			/// <summary>
			/// restore is called on the given restorer with no null check, so a null restorer
			/// throws NullReferenceException before any note is posted.
			/// </summary>
			public override void implementRestore(Restorer restorer)
			{
				restorer.restore();
				this.session.getObservationContext().newAddNote(this.instance, this.session.getObservationNoteParent());
				return;
			}

			public RemoveInstanceItem(BlockDefinitionSession session, BlockInstance instance)
			{
				this.session = session;
				this.instance = instance;
				return;
			}
		}

		/// <summary>
		/// Dispatches on the concrete figure type. For each figure it creates a local reference
		/// point per defining point and records a constrain step that ties those points and the
		/// figure to the primitive. Every execute returns null.
		/// </summary>
		public class BuildReferenceFiguresRouter : FigureRouter
		{
			private BlockDefinitionSession session;
			public readonly BlockPrimitive primitive;
			public override Object execute(LineUV line)
			{
				ReferencePointUV referencePointUVTemp = this.session.newReferencePointLocal(line.getStart());
				ReferencePointUV referencePointUVTempR2 = this.session.newReferencePointLocal(line.getEnd());
				this.session.recordConstrainLine(this.primitive, line, referencePointUVTemp, referencePointUVTempR2);
				return null;
			}

			public override Object execute(BSplineCurveUV bspline)
			{
				// A closed B-spline has no start or end, so both reference points are null. For
				// example, a closed curve is recorded with two null points, and an open one with
				// two real points.
				ReferencePointUV referencePointUVTemp = bspline.isOpen() ? this.session.newReferencePointLocal(bspline.getStart()) : null;
				ReferencePointUV referencePointUVTempR5 = bspline.isOpen() ? this.session.newReferencePointLocal(bspline.getEnd()) : null;
				this.session.recordConstrainBSplineCurve(this.primitive, bspline, referencePointUVTemp, referencePointUVTempR5);
				return null;
			}

			public override Object execute(CircleUV circle)
			{
				// A circle contributes only its center point.
				ReferencePointUV referencePointUVTemp = this.session.newReferencePointLocal(circle.getCenter());
				this.session.recordConstrainCircularFigure(this.primitive, circle, referencePointUVTemp);
				return null;
			}

			public override Object execute(CircularArcUV arc)
			{
				// An arc contributes three points, created in this order: center, start, end.
				ReferencePointUV referencePointUVTemp = this.session.newReferencePointLocal(arc.getCenter());
				ReferencePointUV referencePointUVTempR8 = this.session.newReferencePointLocal(arc.getStart());
				ReferencePointUV referencePointUVTempR11 = this.session.newReferencePointLocal(arc.getEnd());
				this.session.recordConstrainCircularArc(this.primitive, arc, referencePointUVTemp, referencePointUVTempR8, referencePointUVTempR11);
				return null;
			}

			public override Object execute(com.renvonix.geometry.EllipseUV ellipse)
			{
				// An ellipse contributes its center and one point each on the major and minor
				// radius.
				ReferencePointUV referencePointUVTemp = this.session.newReferencePointLocal(ellipse.getCenter());
				ReferencePointUV referencePointUVTempR8 = this.session.newReferencePointLocal(ellipse.getMajorRadiusPoint());
				ReferencePointUV referencePointUVTempR11 = this.session.newReferencePointLocal(ellipse.getMinorRadiusPoint());
				this.session.recordConstrainEllipticalFigure(this.primitive, ellipse, referencePointUVTemp, referencePointUVTempR8, referencePointUVTempR11);
				return null;
			}

			public override Object execute(EllipticalArcUV arc)
			{
				// An elliptical arc combines the ellipse's three points with the arc's start and
				// end, giving five reference points.
				ReferencePointUV referencePointUVTemp = this.session.newReferencePointLocal(arc.getCenter());
				ReferencePointUV referencePointUVTempR8 = this.session.newReferencePointLocal(arc.getMajorRadiusPoint());
				ReferencePointUV referencePointUVTempR11 = this.session.newReferencePointLocal(arc.getMinorRadiusPoint());
				ReferencePointUV referencePointUVTempR14 = this.session.newReferencePointLocal(arc.getStart());
				ReferencePointUV referencePointUVTempR17 = this.session.newReferencePointLocal(arc.getEnd());
				this.session.recordConstrainEllipticalArc(this.primitive, arc, referencePointUVTemp, referencePointUVTempR8, referencePointUVTempR11, referencePointUVTempR14, referencePointUVTempR17);
				return null;
			}

			/// <summary>
			/// Polylines and splines share executePoints, which records one reference figure per
			/// point instead of a single constrain step for the whole figure.
			/// </summary>
			public override Object execute(PolyLineUV line)
			{
				BuildReferenceFiguresRouter router = this;
				return router.executePoints(line);
			}

			public override Object execute(SplineUV spline)
			{
				BuildReferenceFiguresRouter router = this;
				return router.executePoints(spline);
			}

			private Object executePoints(com.renvonix.geometry.PolyPointUV polyPoints)
			{
				// Walks the point holders with a forward iterator. Each element must be an
				// IPointHolderUV, or the cast throws InvalidCastException. For example, a polyline
				// with four vertices yields four recordAddReferenceFigure calls.
				ForwardIterator forwardIteratorTemp = polyPoints.getPointHolders().start();
				while (!forwardIteratorTemp.atEnd())
				{
					IPointHolderUV pointHolderUVTemp = (IPointHolderUV)forwardIteratorTemp.nextElement();
					this.session.recordAddReferenceFigure(this.primitive, this.session.newReferencePointLocal(pointHolderUVTemp.getPoint()));
				}
				return null;
			}

			public BuildReferenceFiguresRouter(BlockDefinitionSession session, BlockPrimitive primitive)
			{
				this.session = session;
				this.primitive = primitive;
				return;
			}
		}

		/// <summary>
		/// Attaches a value holder to a reference circle as a dependent value. The observation
		/// notes name the circle, not the value.
		/// </summary>
		public class AddDependentValueItem : ChangeItem
		{
			private BlockDefinitionSession session;
			public readonly com.renvonix.constraint.server.ReferenceCircleUV circle;
			public readonly IDoubleValueHolder value;
			public override Object implementApply()
			{
				this.circle.addDependentValue(this.value);
				this.session.getObservationContext().newAddNote(this.circle, this.session.getObservationNoteParent());
				return null;
			}

			public override Object implementUnapply()
			{
				this.circle.removeDependentValue(this.value);
				this.session.getObservationContext().newRemoveNote(this.circle, this.session.getObservationNoteParent());
				return null;
			}

			public AddDependentValueItem(BlockDefinitionSession session, com.renvonix.constraint.server.ReferenceCircleUV circle, IDoubleValueHolder value)
			{
				this.session = session;
				this.circle = circle;
				this.value = value;
				return;
			}
		}

		/// <summary>
		/// Adds a dimension to the block definition after copying the parameter session's default
		/// style and options onto it, binding its parameter, and making the constraint drive its UV
		/// dimension.
		/// </summary>
		public class AddBlockDimensionItem : ChangeItem
		{
			private BlockDefinitionSession session;
			public readonly bool addedWithSketch;
			public readonly BlockDimension dimension;
			public readonly ConstraintUV constraint;
			public readonly DimensionUV dimensionUV;
			public readonly com.renvonix.parametrics.server.Parameter parameter;
			public override Object implementApply()
			{
				// The style and option values are read from the parameter session on each apply,
				// so a redo picks up the session's current defaults rather than those from the
				// first apply.
				IEngineeringSession sessionTemp = this.session.getParameterSession();
				this.dimension.getDimension().setDimensionStyle(sessionTemp.getDefaultDimensionStyle());
				DimensionAnnotation dimensionAnnotationTemp = this.dimension.getDimension().getMeasurementAnnotation();
				// With no measurement annotation, only the dimension's style is set, and the unit
				// and annotation options are skipped.
				if (dimensionAnnotationTemp != null)
				{
					dimensionAnnotationTemp.setUnitOptions(sessionTemp.getUnitOptions());
                    dimensionAnnotationTemp.setDefaultAnnotationOptions(sessionTemp.getAnnotationOptions());
					dimensionAnnotationTemp.setDimensionStyle(sessionTemp.getDefaultDimensionStyle());
					this.dimension.getDimension().setDimensionStyle(sessionTemp.getDefaultDimensionStyle());
				}
				this.dimension.setParameter(this.parameter);
				// Makes the constraint the driver while keeping the format's current parenthesis
				// setting.
				this.dimensionUV.setDriver(this.constraint, this.dimensionUV.getFormat().getShowParenthesis());
				this.session.definition.addDimension(this.dimension);
				// The adjective marks notes for dimensions added along with a sketch. Otherwise
				// the note carries NO_ADJECTIVE.
				ObservationAdjective observationAdjectiveTemp = this.addedWithSketch ? IEngineeringSession.DIMENSION_ADDED_WITH_SKETCH : ObservationNote.NO_ADJECTIVE;
				this.session.getObservationContext().newAddNote(this.dimension, this.session.getObservationNoteParent(), observationAdjectiveTemp);
				return null;
			}

			public override Object implementUnapply()
			{
				// Clears the driver and removes the dimension. The style, options and parameter
				// binding set during apply are left on the dimension, and the result of
				// removeDimension is not kept.
				this.dimensionUV.setDriver(null, false);
				this.session.definition.removeDimension(this.dimension);
				this.session.getObservationContext().newRemoveNote(this.dimension, this.session.getObservationNoteParent());
				return null;
			}

			public AddBlockDimensionItem(BlockDefinitionSession session, BlockDimension dimension, com.renvonix.parametrics.server.Parameter parameter, DimensionUV dimensionUV, ConstraintUV constraint, bool addedWithSketch)
			{
				this.session = session;
				this.dimension = dimension;
				this.parameter = parameter;
				this.dimensionUV = dimensionUV;
				this.constraint = constraint;
				this.addedWithSketch = addedWithSketch;
				return;
			}
		}

		/// <summary>
		/// Applies a constraint across a sequence of figures, and undoes it by calling remove on
		/// the constraint.
		/// </summary>
		public class ConstrainFiguresItem : ChangeItem
		{
			private BlockDefinitionSession session;
			public readonly ConstraintUV constraint;
			public readonly Sequence figures;
			public override Object implementApply()
			{
				this.constraint.constrain(this.figures);
				this.session.getObservationContext().newAddNote(this.constraint, this.session.getObservationNoteParent());
				return null;
			}

			public override Object implementUnapply()
			{
				this.constraint.remove();
				this.session.getObservationContext().newRemoveNote(this.constraint, this.session.getObservationNoteParent());
				return null;
			}

			public ConstrainFiguresItem(BlockDefinitionSession session, ConstraintUV constraint, Sequence figures)
			{
				this.session = session;
				this.constraint = constraint;
				this.figures = figures;
				return;
			}
		}

		/// <summary>
		/// Applies a two-figure constraint, passing the figures in constructor order, and undoes it
		/// by calling remove on the constraint.
		/// </summary>
		public class ConstrainFigurePairItem : ChangeItem
		{
			private BlockDefinitionSession session;
			public readonly ConstraintPairUV constraint;
			public readonly ReferenceFigureUV firstFigure;
			public readonly ReferenceFigureUV secondFigure;
			public override Object implementApply()
			{
				this.constraint.constrain(this.firstFigure, this.secondFigure);
				this.session.getObservationContext().newAddNote(this.constraint, this.session.getObservationNoteParent());
				return null;
			}

			public override Object implementUnapply()
			{
				this.constraint.remove();
				this.session.getObservationContext().newRemoveNote(this.constraint, this.session.getObservationNoteParent());
				return null;
			}

			public ConstrainFigurePairItem(BlockDefinitionSession session, ConstraintPairUV constraint, ReferenceFigureUV firstFigure, ReferenceFigureUV secondFigure)
			{
				this.session = session;
				this.constraint = constraint;
				this.firstFigure = firstFigure;
				this.secondFigure = secondFigure;
				return;
			}
		}

		/// <summary>
		/// Applies a midpoint constraint to three figures, passing them in constructor order.
		/// </summary>
		public class ConstrainMidpointItem : ChangeItem
		{
			private BlockDefinitionSession session;
			public readonly ConstraintMidPointUV constraint;
			public readonly ReferenceFigureUV firstFigure;
			public readonly ReferenceFigureUV secondFigure;
			public readonly ReferenceFigureUV thirdFigure;
			public override Object implementApply()
			{
				this.constraint.constrain(this.firstFigure, this.secondFigure, this.thirdFigure);
				this.session.getObservationContext().newAddNote(this.constraint, this.session.getObservationNoteParent());
				return null;
			}

			public override Object implementUnapply()
			{
				this.constraint.remove();
				this.session.getObservationContext().newRemoveNote(this.constraint, this.session.getObservationNoteParent());
				return null;
			}

			public ConstrainMidpointItem(BlockDefinitionSession session, ConstraintMidPointUV constraint, ReferenceFigureUV firstFigure, ReferenceFigureUV secondFigure, ReferenceFigureUV thirdFigure)
			{
				this.session = session;
				this.constraint = constraint;
				this.firstFigure = firstFigure;
				this.secondFigure = secondFigure;
				this.thirdFigure = thirdFigure;
				return;
			}
		}

		/// <summary>
		/// Applies a symmetry constraint to three figures, passing them in constructor order.
		/// </summary>
		public class ConstrainSymmetryItem : ChangeItem
		{
			private BlockDefinitionSession session;
			public readonly ConstraintSymmetryUV constraint;
			public readonly ReferenceFigureUV firstFigure;
			public readonly ReferenceFigureUV secondFigure;
			public readonly ReferenceFigureUV thirdFigure;
			public override Object implementApply()
			{
				this.constraint.constrain(this.firstFigure, this.secondFigure, this.thirdFigure);
				this.session.getObservationContext().newAddNote(this.constraint, this.session.getObservationNoteParent());
				return null;
			}

			public override Object implementUnapply()
			{
				this.constraint.remove();
				this.session.getObservationContext().newRemoveNote(this.constraint, this.session.getObservationNoteParent());
				return null;
			}

			public ConstrainSymmetryItem(BlockDefinitionSession session, ConstraintSymmetryUV constraint, ReferenceFigureUV firstFigure, ReferenceFigureUV secondFigure, ReferenceFigureUV thirdFigure)
			{
				this.session = session;
				this.constraint = constraint;
				this.firstFigure = firstFigure;
				this.secondFigure = secondFigure;
				this.thirdFigure = thirdFigure;
				return;
			}
		}

		public partial class SnapshotBeforeChangeItem : ChangeItem
		{
			/// <summary>
			/// Public, so other code can read the captured snapshot. It must be non-null before
			/// apply, because isEmpty is called on it.
			/// </summary>
			public Sequence snapshot;
			private BlockDefinitionSession session;
			public override Object implementApply()
			{
				// A snapshot is taken only while the sequence is empty, so a second apply keeps
				// the first snapshot instead of capturing the constraint context again.
				if (this.snapshot.isEmpty())
				{
					this.snapshot = ResizerUV.getSnapshot(this.session.definition.getConstraintContext());
				}
				return null;
			}
		}
	}
}
