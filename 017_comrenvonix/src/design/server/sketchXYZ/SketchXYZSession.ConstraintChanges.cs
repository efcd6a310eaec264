/*
 * Holds the undoable edit records of SketchXYZSession for reference figures, constraints, fixing
 * and solution membership; each is a ChangeItem whose implementApply and implementUnapply form an
 * inverse pair. Every record keeps its session in outer and, except FixHelpParameterChange, posts
 * an add, remove or modify note to the session's observation context after changing the model.
 * Most notes are parented by getObservationNoteParent, while the figure-reference records use the
 * primitive as parent. Several records capture state during apply that unapply later restores, so
 * unapply on an instance relies on apply having run on it first; DependentPointChange works the
 * other way round.
 */
#pragma warning disable 1591

namespace com.renvonix.design.server.sketchXYZ
{
	using com.renvonix.constraint;
	using com.renvonix.constraint.server;
	using com.renvonix.engineering;
	using com.renvonix.design.sketchXYZ;
	using com.renvonix.geometry;
	using com.renvonix.net.collaboration;
	using com.renvonix.utils;
	using System.ComponentModel;

	public partial class SketchXYZSession : ReplicatingSession, ISketchXYZSession, ISketchXYZSessionReplicatedInternal, ISketchConstraintSession
	{
		/// <summary>
		/// Attaches a figure to a primitive. As primary it replaces the primitive's current primary
		/// figure; as secondary it is added alongside the existing ones.
		/// </summary>
		public class AddFigureReferenceChange : ChangeItem
		{
			/// <summary>
			/// Holds whatever getPrimaryReferenceFigure returned just before a primary apply; it
			/// stays unset on the secondary path, where unapply never reads it.
			/// </summary>
			private IReferenceFigureXYZ previousPrimaryFigure;
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SketchXYZSession outer;
			public readonly PrimitiveXYZ primitive;
			public readonly IReferenceFigureXYZ figure;
			public readonly bool isPrimary;

			public AddFigureReferenceChange(SketchXYZSession outer, bool isPrimary, PrimitiveXYZ primitive, IReferenceFigureXYZ figure)
			{
				this.outer = outer;
				this.isPrimary = isPrimary;
				this.primitive = primitive;
				this.figure = figure;
			}
			public override object implementApply()
			{
				if (this.isPrimary)
				{
					// The old primary must be read before the overwrite. Example: primary A,
					// figure B: apply stores A and sets B, and unapply sets A back; without this
					// capture undo could not bring A back.
					this.previousPrimaryFigure = this.primitive.getPrimaryReferenceFigure();
					this.primitive.setPrimaryReferenceFigure(this.figure);
				}
				else
				{
					this.primitive.addSecondaryReferenceFigure(this.figure);
				}
				this.outer.getObservationContext().newAddNote(this.figure, this.primitive);
				return null;
			}
			public override object implementUnapply()
			{
				if (this.isPrimary)
				{
					// The primary path restores the earlier primary instead of calling
					// removeReferenceFigure, so the primitive ends with the primary it had before,
					// not without one.
					this.primitive.setPrimaryReferenceFigure(this.previousPrimaryFigure);
				}
				else
				{
					this.primitive.removeReferenceFigure(this.figure);
				}

				this.outer.getObservationContext().newRemoveNote(this.figure, this.primitive);
				return null;
			}
		}

		/// <summary>
		/// Binds a collinear constraint to two axes. Unapply calls remove on the same constraint
		/// object, so a redo binds that same instance again with the stored axes.
		/// </summary>
		public class ConstrainCollinearChange : ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SketchXYZSession outer;
			public readonly ConstraintCollinearXYZ constraint;
			public readonly IReferenceAxisXYZ axis1;
			public readonly IReferenceAxisXYZ axis2;

			public ConstrainCollinearChange(SketchXYZSession outer, ConstraintCollinearXYZ constraint, IReferenceAxisXYZ axis1, IReferenceAxisXYZ axis2)
			{
				this.outer = outer;
				this.constraint = constraint;
				this.axis1 = axis1;
				this.axis2 = axis2;
			}
			public override object implementApply()
			{
				this.constraint.constrain(this.axis1, this.axis2);
				this.outer.getObservationContext().newAddNote(this.constraint, this.outer.getObservationNoteParent());
				return null;
			}
			public override object implementUnapply()
			{
				this.constraint.remove();
				this.outer.getObservationContext().newRemoveNote(this.constraint, this.outer.getObservationNoteParent());
				return null;
			}
		}

		/// <summary>
		/// Same apply and unapply pattern as the collinear change, but the circular constraint is
		/// bound to a single circle.
		/// </summary>
		public class ConstrainCircularChange : ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SketchXYZSession outer;
			public readonly ConstraintCircularXYZ constraint;
			public readonly IReferenceCircleXYZ circle;

			public ConstrainCircularChange(SketchXYZSession outer, ConstraintCircularXYZ constraint, IReferenceCircleXYZ circle)
			{
				this.outer = outer;
				this.constraint = constraint;
				this.circle = circle;
			}
			public override object implementApply()
			{
				this.constraint.constrain(this.circle);
				this.outer.getObservationContext().newAddNote(this.constraint, this.outer.getObservationNoteParent());
				return null;
			}
			public override object implementUnapply()
			{
				this.constraint.remove();
				this.outer.getObservationContext().newRemoveNote(this.constraint, this.outer.getObservationNoteParent());
				return null;
			}
		}

		/// <summary>
		/// Same pattern again, with the direction constraint bound to one reference figure.
		/// </summary>
		public class ConstrainDirectionChange : ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SketchXYZSession outer;
			public readonly ConstraintDirectionXYZ constraint;
			public readonly IReferenceFigureXYZ figure;

			public ConstrainDirectionChange(SketchXYZSession outer, ConstraintDirectionXYZ constraint, IReferenceFigureXYZ figure)
			{
				this.outer = outer;
				this.constraint = constraint;
				this.figure = figure;
			}
			public override object implementApply()
			{
				this.constraint.constrain(this.figure);
				this.outer.getObservationContext().newAddNote(this.constraint, this.outer.getObservationNoteParent());
				return null;
			}
			public override object implementUnapply()
			{
				this.constraint.remove();
				this.outer.getObservationContext().newRemoveNote(this.constraint, this.outer.getObservationNoteParent());
				return null;
			}
		}

		/// <summary>
		/// Ties two curves with a tangent-continuity constraint; each curve travels with its exit
		/// point and reference point, handed to constrain as two curve, exitPoint, point triples.
		/// </summary>
		public class ConstrainTangentContinuousChange : ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SketchXYZSession outer;
			public readonly IReferencePointXYZ point1;
			public readonly IReferencePointXYZ point2;
			public readonly ConstraintTangentContinuousXYZ constraint;
			public readonly PointXYZ exitPoint1;
			public readonly PointXYZ exitPoint2;
			public readonly IReferenceFigureXYZ curve1;
			public readonly IReferenceFigureXYZ curve2;

			/// <summary>
			/// The parameters arrive in the same triple order that implementApply passes to
			/// constrain, not in the field declaration order.
			/// </summary>
			public ConstrainTangentContinuousChange(SketchXYZSession outer, ConstraintTangentContinuousXYZ constraint, IReferenceFigureXYZ curve1, PointXYZ exitPoint1, IReferencePointXYZ point1, IReferenceFigureXYZ curve2, PointXYZ exitPoint2, IReferencePointXYZ point2)
			{
				this.outer = outer;
				this.constraint = constraint;
				this.curve1 = curve1;
				this.exitPoint1 = exitPoint1;
				this.point1 = point1;
				this.curve2 = curve2;
				this.exitPoint2 = exitPoint2;
				this.point2 = point2;
			}
			public override object implementApply()
			{
				this.constraint.constrain(this.curve1, this.exitPoint1, this.point1, this.curve2, this.exitPoint2, this.point2);
				this.outer.getObservationContext().newAddNote(this.constraint, this.outer.getObservationNoteParent());
				return null;
			}
			public override object implementUnapply()
			{
				this.constraint.remove();
				this.outer.getObservationContext().newRemoveNote(this.constraint, this.outer.getObservationNoteParent());
				return null;
			}
		}

		/// <summary>
		/// Fixes a figure. The isFixed guard keeps fix from being called twice, while the modify
		/// note tagged FIX_GEOMETRY is posted whether or not fix ran.
		/// </summary>
		public class FixGeometryChange : ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SketchXYZSession outer;
			public readonly IReferenceFigureXYZ figure;

			public FixGeometryChange(SketchXYZSession outer, IReferenceFigureXYZ figure)
			{
				this.outer = outer;
				this.figure = figure;
			}
			public override object implementApply()
			{
				if (!this.figure.isFixed())
				{
					this.figure.fix();
				}
				this.outer.getObservationContext().newModifyNote(this.figure, this.outer.getObservationNoteParent(), ISketchXYZSession.FIX_GEOMETRY);
				return null;
			}
			public override object implementUnapply()
			{
				// Unapply unfixes whenever the figure is fixed at that moment; it does not check
				// whether this record's apply was the one that fixed it.
				if (this.figure.isFixed())
				{
					this.figure.unfix();
				}
				this.outer.getObservationContext().newModifyNote(this.figure, this.outer.getObservationNoteParent(), ISketchXYZSession.UNFIX_GEOMETRY);
				return null;
			}
		}

		/// <summary>
		/// Fixes a helper parameter of a pair constraint for one figure. Unlike the other records
		/// it posts no observation note in either direction.
		/// </summary>
		public class FixHelpParameterChange : ChangeItem
		{
			/// <summary>
			/// Stores the result of fixHelpParameter, so unapply reverses only a fix that actually
			/// happened; when the call returned false there is nothing to undo.
			/// </summary>
			public bool @fixed;
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SketchXYZSession outer;
			public readonly ConstraintPairXYZ constraint;
			public readonly IReferenceFigureXYZ figure;

			public FixHelpParameterChange(SketchXYZSession outer, ConstraintPairXYZ constraint, IReferenceFigureXYZ figure)
			{
				this.outer = outer;
				this.constraint = constraint;
				this.figure = figure;
				// Starting false makes an unapply before any apply a no-op.
				this.@fixed = false;
			}
			public override object implementApply()
			{
				this.@fixed = this.constraint.fixHelpParameter(this.figure);
				return null;
			}
			public override object implementUnapply()
			{
				if (this.@fixed)
				{
					this.constraint.unfixHelpParameter(this.figure);
				}
				return null;
			}
		}

		/// <summary>
		/// Puts a figure into the solution and posts a modify note; RemoveFromSolutionChange below
		/// is the exact mirror of this record.
		/// </summary>
		public class IncludeInSolutionChange : ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SketchXYZSession outer;
			public readonly IReferenceFigureXYZ figure;

			public IncludeInSolutionChange(SketchXYZSession outer, IReferenceFigureXYZ figure)
			{
				this.outer = outer;
				this.figure = figure;
			}
			public override object implementApply()
			{
				this.figure.includeInSolution();
				this.outer.getObservationContext().newModifyNote(this.figure, this.outer.getObservationNoteParent());
				return null;
			}
			public override object implementUnapply()
			{
				this.figure.removeFromSolution();
				this.outer.getObservationContext().newModifyNote(this.figure, this.outer.getObservationNoteParent());
				return null;
			}
		}

		/// <summary>
		/// Removes any kind of constraint and, on undo, binds it again to the figures it reports
		/// through getReferenceFigures.
		/// </summary>
		public class RemoveConstraintChange : ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SketchXYZSession outer;
			public readonly ConstraintXYZ constraint;

			public RemoveConstraintChange(SketchXYZSession outer, ConstraintXYZ constraint)
			{
				this.outer = outer;
				this.constraint = constraint;
			}
			public override object implementApply()
			{
				// When the constraint reports no reference figures, remove is skipped, but the
				// remove note is still posted so observers stay in step with the change history.
				if (this.constraint.getReferenceFigures() != null)
				{
					this.constraint.remove();
				}
				this.outer.getObservationContext().newRemoveNote(this.constraint, this.outer.getObservationNoteParent());
				return null;
			}
			public override object implementUnapply()
			{
				if (this.constraint.getReferenceFigures() != null)
				{
					// Re-binding uses the constraint's own getReferenceFigures, so undo restores
					// the constraint only if that list is still available after remove; otherwise
					// only the add note is posted.
					this.constraint.constrain(this.constraint.getReferenceFigures());
				}
				this.outer.getObservationContext().newAddNote(this.constraint, this.outer.getObservationNoteParent());
				return null;
			}
		}

		/// <summary>
		/// Acts in reverse of its name: unapply attaches the point holder as a dependent point, and
		/// apply removes it only after such an unapply.
		/// </summary>
		public class DependentPointChange : ChangeItem
		{
			/// <summary>
			/// Starts false and is never cleared. Trace: first apply posts only the remove note;
			/// unapply adds the holder and sets the flag; every later apply also calls
			/// removeDependentPoint.
			/// </summary>
			private bool unapplied;
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SketchXYZSession outer;
			public readonly IPointHolderXYZ pointHolder;
			public readonly IReferencePointXYZ point;

			public DependentPointChange(SketchXYZSession outer, IReferencePointXYZ point, IPointHolderXYZ pointHolder)
			{
				this.outer = outer;
				this.point = point;
				this.pointHolder = pointHolder;
			}
			public override object implementApply()
			{
				if (this.unapplied)
				{
					this.point.removeDependentPoint(this.pointHolder);
				}
				this.outer.getObservationContext().newRemoveNote(this.point, this.outer.getObservationNoteParent());
				return null;
			}
			public override object implementUnapply()
			{
				this.point.addDependentPoint(this.pointHolder);
				this.unapplied = true;
				this.outer.getObservationContext().newAddNote(this.point, this.outer.getObservationNoteParent());
				return null;
			}
		}

		/// <summary>
		/// Clears a primitive's source and keeps the old value so undo can restore it.
		/// </summary>
		public class ClearSourceChange : ChangeItem
		{
			private object lastSource;
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SketchXYZSession outer;
			public readonly PrimitiveXYZ primitive;

			public ClearSourceChange(SketchXYZSession outer, PrimitiveXYZ primitive)
			{
				this.outer = outer;
				this.primitive = primitive;
			}
			public override object implementApply()
			{
				// The source must be read before setSource(null); each apply overwrites lastSource
				// with the value current at that time.
				this.lastSource = this.primitive.getSource();
				this.primitive.setSource(null);
				this.outer.getObservationContext().newModifyNote(this.primitive, this.outer.getObservationNoteParent());
				return null;
			}
			public override object implementUnapply()
			{
				this.primitive.setSource(this.lastSource);
				this.outer.getObservationContext().newModifyNote(this.primitive, this.outer.getObservationNoteParent());
				return null;
			}
		}

		/// <summary>
		/// Takes a figure out of the solution; unapply includes it again, the inverse of
		/// IncludeInSolutionChange.
		/// </summary>
		public class RemoveFromSolutionChange : ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SketchXYZSession outer;
			public readonly IReferenceFigureXYZ figure;

			public RemoveFromSolutionChange(SketchXYZSession outer, IReferenceFigureXYZ figure)
			{
				this.outer = outer;
				this.figure = figure;
			}
			public override object implementApply()
			{
				this.figure.removeFromSolution();
				this.outer.getObservationContext().newModifyNote(this.figure, this.outer.getObservationNoteParent());
				return null;
			}
			public override object implementUnapply()
			{
				this.figure.includeInSolution();
				this.outer.getObservationContext().newModifyNote(this.figure, this.outer.getObservationNoteParent());
				return null;
			}
		}

		/// <summary>
		/// Detaches a figure from a primitive and, on undo, restores it in the role it had at
		/// removal time.
		/// </summary>
		public class RemoveFigureReferenceChange : ChangeItem
		{
			/// <summary>
			/// Public and rewritten on every apply, so it always reflects the role the figure had
			/// in the most recent removal.
			/// </summary>
			public bool isPrimary;
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SketchXYZSession outer;
			public readonly PrimitiveXYZ primitive;
			public readonly IReferenceFigureXYZ figure;

			public RemoveFigureReferenceChange(SketchXYZSession outer, PrimitiveXYZ primitive, IReferenceFigureXYZ figure)
			{
				this.outer = outer;
				this.primitive = primitive;
				this.figure = figure;
			}
			public override object implementApply()
			{
				// The figure's role is recorded at apply time so undo can restore it as primary or
				// secondary; a primitive with no primary reference figure treats the figure as
				// secondary.
				this.isPrimary = object.Equals(this.primitive.getPrimaryReferenceFigure(), this.figure);
				this.primitive.removeReferenceFigure(this.figure);
				this.outer.getObservationContext().newRemoveNote(this.figure, this.primitive);
				return null;
			}
			public override object implementUnapply()
			{
				if (this.isPrimary)
				{
					// setPrimaryReferenceFigure replaces whatever primary the primitive holds when
					// undo runs.
					this.primitive.setPrimaryReferenceFigure(this.figure);
				}
				else
				{
					this.primitive.addSecondaryReferenceFigure(this.figure);
				}

				this.outer.getObservationContext().newAddNote(this.figure, this.primitive);
				return null;
			}
		}

		/// <summary>
		/// Mirror of FixGeometryChange: apply unfixes when the figure is fixed and unapply fixes it
		/// again, with the UNFIX_GEOMETRY and FIX_GEOMETRY tags swapped to match.
		/// </summary>
		public class UnfixGeometryChange : ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			private SketchXYZSession outer;
			public readonly IReferenceFigureXYZ figure;

			public UnfixGeometryChange(SketchXYZSession outer, IReferenceFigureXYZ figure)
			{
				this.outer = outer;
				this.figure = figure;
			}
			public override object implementApply()
			{
				if (this.figure.isFixed())
				{
					this.figure.unfix();
				}
				this.outer.getObservationContext().newModifyNote(this.figure, this.outer.getObservationNoteParent(), ISketchXYZSession.UNFIX_GEOMETRY);
				return null;
			}
			public override object implementUnapply()
			{
				if (!this.figure.isFixed())
				{
					this.figure.fix();
				}
				this.outer.getObservationContext().newModifyNote(this.figure, this.outer.getObservationNoteParent(), ISketchXYZSession.FIX_GEOMETRY);
				return null;
			}
		}
	}
}

#pragma warning restore 1591
