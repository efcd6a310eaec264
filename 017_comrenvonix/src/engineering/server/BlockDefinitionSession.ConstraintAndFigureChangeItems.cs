/*
 * Holds the undoable change items of the block definition session, each a pair of implementApply,
 * which makes a change, and implementUnapply, which reverses it. The changes cover sketch
 * constraints, reference figures and sets, help parameters and a primitive's source. Each item
 * keeps a reference to the session and to the objects it acts on, and these are set in its
 * constructor. Most items report every apply and undo to the session's observation context as an
 * add, remove or modify note. Some items record a flag or a prior value during apply, which
 * unapply then reads, so apply must run before unapply for the undo to restore what apply changed.
 * The parameter items send no notes, and AddParameterItem only declares fields here.
 */
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.engineering.server
{
	abstract public partial class BlockDefinitionSession : com.renvonix.net.collaboration.ReplicatingSession, IBlockDefinitionSession, IBlockDefinitionSessionReplicatedInternal, ISketchConstraintSession, IModifyDimensionSessionInternal
	{
		public partial class AddReferenceSetItem : com.renvonix.utils.ChangeItem
		{
			/// <summary>
			/// AddReferenceSetItem fills a reference set with figures and attaches it to a
			/// primitive. The session is used only to reach the observation context for the notes.
			/// </summary>
			private BlockDefinitionSession session;
			private com.renvonix.constraint.server.ReferenceSetUV referenceSet;
			/// <summary>
			/// Figures put into the set on apply. Unapply does not use them: it empties the set
			/// completely, so figures the set held before apply are removed as well.
			/// </summary>
			private com.fenvovio.jgl.Sequence figures;
			/// <summary>
			/// Owner of the reference set while the item is applied, and also the parent object in
			/// both notes.
			/// </summary>
			private Primitive primitive;
			/// <summary>
			/// The set is filled before it is attached to the primitive, and the note comes last,
			/// so observers only see a set that is already populated and attached.
			/// </summary>
			[JavaFlags(4)]
			public override object implementApply()
			{
				this.referenceSet.includeFigures(this.figures);
				this.primitive.addReferenceFigure(this.referenceSet);
				this.session.getObservationContext().newAddNote(this.referenceSet, this.primitive);
				return null;
			}

			/// <summary>
			/// Undo runs the steps in reverse: empty the set, detach it, then note. When
			/// referenceSet is null the whole undo is skipped and no remove note is sent.
			/// </summary>
			[JavaFlags(4)]
			public override object implementUnapply()
			{
				if(this.referenceSet != null)
				{
					this.referenceSet.removeAllIncludedFigures();
					this.primitive.removeReferenceFigure(this.referenceSet);
					this.session.getObservationContext().newRemoveNote(this.referenceSet, this.primitive);
				}
				return null;
			}

			/// <summary>
			/// Only references are stored, so the figures sequence stays shared with the caller
			/// until apply reads it.
			/// </summary>
			public AddReferenceSetItem(BlockDefinitionSession session, com.renvonix.constraint.server.ReferenceSetUV referenceSet, com.fenvovio.jgl.Sequence figures, Primitive primitive)
			{
				this.session = session;
				if(session == null){ObjectImpl.getClass(session);}
				this.referenceSet = referenceSet;
				this.figures = figures;
				this.primitive = primitive;
			}

			/// <summary>
			/// MemberwiseClone gives a shallow copy, so the clone shares the session and every
			/// referenced figure, set and primitive with the original.
			/// </summary>
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// ConstrainCollinearItem binds a collinear constraint to two reference axes, and undo
		/// detaches it again.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute()]
		public class ConstrainCollinearItem : com.renvonix.utils.ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockDefinitionSession session;

			/// <summary>
			/// The new modifier hides any inherited member with the same name. Being readonly, the
			/// constraint and axes cannot change after construction, so apply and undo always act
			/// on the same objects.
			/// </summary>
			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ConstraintCollinearUV constraint;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ReferenceAxisUV firstAxis;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ReferenceAxisUV secondAxis;

			/// <summary>
			/// Apply binds the constraint to the axes first and only then announces it under the
			/// session's note parent.
			/// </summary>
			[JavaFlags(4)]
			public override object implementApply()
			{
				this.constraint.constrain(this.firstAxis, this.secondAxis);
				this.session.getObservationContext().newAddNote(this.constraint, this.session.getObservationNoteParent());
				return null;
			}

			/// <summary>
			/// remove() takes no arguments, so undo does not depend on the axes still being
			/// reachable. The remove note uses the same parent as the add note.
			/// </summary>
			[JavaFlags(4)]
			public override object implementUnapply()
			{
				this.constraint.remove();
				this.session.getObservationContext().newRemoveNote(this.constraint, this.session.getObservationNoteParent());
				return null;
			}

			public ConstrainCollinearItem(BlockDefinitionSession session, com.renvonix.constraint.server.ConstraintCollinearUV constraint, com.renvonix.constraint.server.ReferenceAxisUV firstAxis, com.renvonix.constraint.server.ReferenceAxisUV secondAxis)
			{
				this.session = session;
				if(session == null){ObjectImpl.getClass(session);}
				this.constraint = constraint;
				this.firstAxis = firstAxis;
				this.secondAxis = secondAxis;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// ConstrainCircleItem binds a circular constraint to one reference circle. Its undo works
		/// the same way as ConstrainCollinearItem's.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute()]
		public class ConstrainCircleItem : com.renvonix.utils.ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockDefinitionSession session;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ConstraintCircularUV constraint;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ReferenceCircleUV circle;

			/// <summary>
			/// Binds the constraint first and sends the add note afterwards, under the session's
			/// note parent.
			/// </summary>
			[JavaFlags(4)]
			public override object implementApply()
			{
				this.constraint.constrain(this.circle);
				this.session.getObservationContext().newAddNote(this.constraint, this.session.getObservationNoteParent());
				return null;
			}

			[JavaFlags(4)]
			public override object implementUnapply()
			{
				this.constraint.remove();
				this.session.getObservationContext().newRemoveNote(this.constraint, this.session.getObservationNoteParent());
				return null;
			}

			public ConstrainCircleItem(BlockDefinitionSession session, com.renvonix.constraint.server.ConstraintCircularUV constraint, com.renvonix.constraint.server.ReferenceCircleUV circle)
			{
				this.session = session;
				if(session == null){ObjectImpl.getClass(session);}
				this.constraint = constraint;
				this.circle = circle;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// ConstrainIntersectionItem binds an intersection constraint to two reference figures and
		/// a reference point.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute()]
		public class ConstrainIntersectionItem : com.renvonix.utils.ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockDefinitionSession session;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ConstraintIntersectionUV constraint;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ReferenceFigureUV firstFigure;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ReferenceFigureUV secondFigure;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ReferencePointUV point;

			/// <summary>
			/// The arguments are passed in the order first figure, second figure, point. Swapping
			/// the figures in the constructor changes which operand each one becomes.
			/// </summary>
			[JavaFlags(4)]
			public override object implementApply()
			{
				this.constraint.constrain(this.firstFigure, this.secondFigure, this.point);
				this.session.getObservationContext().newAddNote(this.constraint, this.session.getObservationNoteParent());
				return null;
			}

			/// <summary>
			/// Undo calls remove() on the constraint without arguments and sends a remove note.
			/// </summary>
			[JavaFlags(4)]
			public override object implementUnapply()
			{
				this.constraint.remove();
				this.session.getObservationContext().newRemoveNote(this.constraint, this.session.getObservationNoteParent());
				return null;
			}

			public ConstrainIntersectionItem(BlockDefinitionSession session, com.renvonix.constraint.server.ConstraintIntersectionUV constraint, com.renvonix.constraint.server.ReferenceFigureUV firstFigure, com.renvonix.constraint.server.ReferenceFigureUV secondFigure, com.renvonix.constraint.server.ReferencePointUV point)
			{
				this.session = session;
				if(session == null){ObjectImpl.getClass(session);}
				this.constraint = constraint;
				this.firstFigure = firstFigure;
				this.secondFigure = secondFigure;
				this.point = point;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// FixGeometryItem fixes a figure and reports the change as a modify note carrying the
		/// FIX_GEOMETRY code.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute()]
		public class FixGeometryItem : com.renvonix.utils.ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockDefinitionSession session;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ReferenceFigureUV figure;

			/// <summary>
			/// The fix is skipped when the figure is already fixed, but the FIX_GEOMETRY note is
			/// sent in every case.
			/// </summary>
			[JavaFlags(4)]
			public override object implementApply()
			{
				if(!this.figure.isFixed())
				{
					this.figure.fix();
				}
				this.session.getObservationContext().newModifyNote(this.figure, this.session.getObservationNoteParent(), IBlockDefinitionSession.FIX_GEOMETRY);
				return null;
			}

			/// <summary>
			/// Undo unfixes any fixed figure without knowing its state before apply. For example, a
			/// figure that was already fixed gets no change from apply, yet ends up unfixed after
			/// undo.
			/// </summary>
			[JavaFlags(4)]
			public override object implementUnapply()
			{
				if(this.figure.isFixed())
				{
					this.figure.unfix();
				}
				this.session.getObservationContext().newModifyNote(this.figure, this.session.getObservationNoteParent(), IBlockDefinitionSession.UNFIX_GEOMETRY);
				return null;
			}

			public FixGeometryItem(BlockDefinitionSession session, com.renvonix.constraint.server.ReferenceFigureUV figure)
			{
				this.session = session;
				if(session == null){ObjectImpl.getClass(session);}
				this.figure = figure;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// FixParameterItem fixes the help parameter that a pair constraint holds for one figure.
		/// It sends no notes.
		/// </summary>
		[InnerAttribute()]
		[JavaFlags(32)]
		public class FixParameterItem : com.renvonix.utils.ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockDefinitionSession session;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ConstraintPairUV constraint;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ReferenceFigureUV figure;

			/// <summary>
			/// Set only by apply, from the value fixHelpParameter returns. It starts false, so an
			/// undo before any apply does nothing.
			/// </summary>
			[JavaFlags(0)]
			public bool @fixed;

			/// <summary>
			/// Each apply overwrites the flag. A later undo reverses only what the most recent
			/// apply actually fixed.
			/// </summary>
			[JavaFlags(4)]
			public override object implementApply()
			{
				this.@fixed = this.constraint.fixHelpParameter(this.figure);
				return null;
			}

			/// <summary>
			/// Unfixes only when apply reported that it fixed the parameter, so a parameter that
			/// was already fixed stays fixed.
			/// </summary>
			[JavaFlags(4)]
			public override object implementUnapply()
			{
				if(this.@fixed)
				{
					this.constraint.unfixHelpParameter(this.figure);
				}
				return null;
			}

			public FixParameterItem(BlockDefinitionSession session, com.renvonix.constraint.server.ConstraintPairUV constraint, com.renvonix.constraint.server.ReferenceFigureUV figure)
			{
				this.session = session;
				if(session == null){ObjectImpl.getClass(session);}
				this.constraint = constraint;
				this.figure = figure;
				this.@fixed = false;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// ForceGeometryInSolutionItem puts a figure into the solution and takes it out again on
		/// undo.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute()]
		public class ForceGeometryInSolutionItem : com.renvonix.utils.ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockDefinitionSession session;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ReferenceFigureUV figure;

			/// <summary>
			/// Uses the two-argument newModifyNote with no change code, unlike the fix and unfix
			/// items.
			/// </summary>
			[JavaFlags(4)]
			public override object implementApply()
			{
				this.figure.includeInSolution();
				this.session.getObservationContext().newModifyNote(this.figure, this.session.getObservationNoteParent());
				return null;
			}

			/// <summary>
			/// No prior state is recorded, so undo calls removeFromSolution on the figure whatever
			/// it was before apply.
			/// </summary>
			[JavaFlags(4)]
			public override object implementUnapply()
			{
				this.figure.removeFromSolution();
				this.session.getObservationContext().newModifyNote(this.figure, this.session.getObservationNoteParent());
				return null;
			}

			public ForceGeometryInSolutionItem(BlockDefinitionSession session, com.renvonix.constraint.server.ReferenceFigureUV figure)
			{
				this.session = session;
				if(session == null){ObjectImpl.getClass(session);}
				this.figure = figure;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// RemoveConstraintItem detaches a constraint. Undo binds it again to the figures it
		/// reports itself, since no figures are kept in the item.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute()]
		public class RemoveConstraintItem : com.renvonix.utils.ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockDefinitionSession session;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ConstraintUV constraint;

			/// <summary>
			/// The constraint is only removed when it reports reference figures. The remove note is
			/// sent either way.
			/// </summary>
			[JavaFlags(4)]
			public override object implementApply()
			{
				if(this.constraint.getReferenceFigures() != null)
				{
					this.constraint.remove();
				}
				this.session.getObservationContext().newRemoveNote(this.constraint, this.session.getObservationNoteParent());
				return null;
			}

			/// <summary>
			/// The figures are read from the constraint after remove(). The constraint is only
			/// bound again when it still returns them, while the add note is sent in every case.
			/// </summary>
			[JavaFlags(4)]
			public override object implementUnapply()
			{
				if(this.constraint.getReferenceFigures() != null)
				{
					this.constraint.constrain(this.constraint.getReferenceFigures());
				}
				this.session.getObservationContext().newAddNote(this.constraint, this.session.getObservationNoteParent());
				return null;
			}

			public RemoveConstraintItem(BlockDefinitionSession session, com.renvonix.constraint.server.ConstraintUV constraint)
			{
				this.session = session;
				if(session == null){ObjectImpl.getClass(session);}
				this.constraint = constraint;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// RemoveDependentPointItem covers removing a point holder from a reference point's
		/// dependents.
		/// </summary>
		[InnerAttribute()]
		[JavaFlags(32)]
		public class RemoveDependentPointItem : com.renvonix.utils.ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockDefinitionSession session;

			[JavaFlags(16)]
			new public readonly com.renvonix.geometry.IPointHolderUV pointHolder;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ReferencePointUV point;

			/// <summary>
			/// False until the first undo, and never reset afterwards. It decides whether apply
			/// touches the point.
			/// </summary>
			private bool unapplied;

			/// <summary>
			/// The first apply only sends the remove note and leaves the point untouched. After an
			/// undo, apply removes the holder that undo added. The trace is: apply sends a note,
			/// unapply adds the holder and sets the flag, apply removes the holder.
			/// </summary>
			[JavaFlags(4)]
			public override object implementApply()
			{
				if(this.unapplied)
				{
					this.point.removeDependentPoint(this.pointHolder);
				}
				this.session.getObservationContext().newRemoveNote(this.point, this.session.getObservationNoteParent());
				return null;
			}

			/// <summary>
			/// Always adds the holder back and sets the flag before sending the add note. Later
			/// applies then perform the removal.
			/// </summary>
			[JavaFlags(4)]
			public override object implementUnapply()
			{
				this.point.addDependentPoint(this.pointHolder);
				this.unapplied = true;
				this.session.getObservationContext().newAddNote(this.point, this.session.getObservationNoteParent());
				return null;
			}

			/// <summary>
			/// The parameter order is point, then holder, which is the reverse of the field order.
			/// </summary>
			public RemoveDependentPointItem(BlockDefinitionSession session, com.renvonix.constraint.server.ReferencePointUV point, com.renvonix.geometry.IPointHolderUV pointHolder)
			{
				this.session = session;
				if(session == null){ObjectImpl.getClass(session);}
				this.point = point;
				this.pointHolder = pointHolder;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// RemoveExternalAssociationItem clears a block primitive's source and restores it on undo.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute()]
		public class RemoveExternalAssociationItem : com.renvonix.utils.ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockDefinitionSession session;

			[JavaFlags(16)]
			new public readonly BlockPrimitive primitive;

			/// <summary>
			/// The source the primitive had at the last apply. It is null until apply runs, so an
			/// undo before apply sets the source to null.
			/// </summary>
			private object lastSource;

			/// <summary>
			/// The source is captured before it is cleared. Reversing these two steps would store
			/// null and make undo unable to restore the association.
			/// </summary>
			[JavaFlags(4)]
			public override object implementApply()
			{
				this.lastSource = this.primitive.getSource();
				this.primitive.setSource(null);
				this.session.getObservationContext().newModifyNote(this.primitive, this.session.getObservationNoteParent());
				return null;
			}

			/// <summary>
			/// Restores the captured value and reports it as a modify note under the session's note
			/// parent.
			/// </summary>
			[JavaFlags(4)]
			public override object implementUnapply()
			{
				this.primitive.setSource(this.lastSource);
				this.session.getObservationContext().newModifyNote(this.primitive, this.session.getObservationNoteParent());
				return null;
			}

			public RemoveExternalAssociationItem(BlockDefinitionSession session, BlockPrimitive primitive)
			{
				this.session = session;
				if(session == null){ObjectImpl.getClass(session);}
				this.primitive = primitive;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// RemoveForcedGeometryFromSolutionItem takes a figure out of the solution, with no state
		/// kept between apply and undo.
		/// </summary>
		[InnerAttribute()]
		[JavaFlags(32)]
		public class RemoveForcedGeometryFromSolutionItem : com.renvonix.utils.ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockDefinitionSession session;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ReferenceFigureUV figure;

			[JavaFlags(4)]
			public override object implementApply()
			{
				// The inverse of ForceGeometryInSolutionItem: apply takes the figure out of the solution and undo puts it
				// back.
				this.figure.removeFromSolution();
				this.session.getObservationContext().newModifyNote(this.figure, this.session.getObservationNoteParent());
				return null;
			}

			[JavaFlags(4)]
			public override object implementUnapply()
			{
				this.figure.includeInSolution();
				this.session.getObservationContext().newModifyNote(this.figure, this.session.getObservationNoteParent());
				return null;
			}

			public RemoveForcedGeometryFromSolutionItem(BlockDefinitionSession session, com.renvonix.constraint.server.ReferenceFigureUV figure)
			{
				this.session = session;
				if(session == null){ObjectImpl.getClass(session);}
				this.figure = figure;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// RemoveReferenceFigureItem detaches a reference figure from a block primitive.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute()]
		public class RemoveReferenceFigureItem : com.renvonix.utils.ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockDefinitionSession session;

			[JavaFlags(16)]
			new public readonly BlockPrimitive primitive;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ReferenceFigureUV figure;

			[JavaFlags(4)]
			public override object implementApply()
			{
				// Observers get the remove and add notes with the primitive as parent, matching
				// the parent that AddReferenceSetItem uses when it adds a reference set.
				this.primitive.removeReferenceFigure(this.figure);
				this.session.getObservationContext().newRemoveNote(this.figure, this.primitive);
				return null;
			}

			/// <summary>
			/// No state is needed, because the readonly fields still hold the same figure and
			/// primitive when undo adds the figure back.
			/// </summary>
			[JavaFlags(4)]
			public override object implementUnapply()
			{
				this.primitive.addReferenceFigure(this.figure);
				this.session.getObservationContext().newAddNote(this.figure, this.primitive);
				return null;
			}

			public RemoveReferenceFigureItem(BlockDefinitionSession session, BlockPrimitive primitive, com.renvonix.constraint.server.ReferenceFigureUV figure)
			{
				this.session = session;
				if(session == null){ObjectImpl.getClass(session);}
				this.primitive = primitive;
				this.figure = figure;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// RemoveReferenceSetItem empties a reference set and remembers its figures for undo. It
		/// does not detach the set from any primitive.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute()]
		public class RemoveReferenceSetItem : com.renvonix.utils.ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockDefinitionSession session;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ReferenceSetUV referenceSet;

			/// <summary>
			/// The set's figures as read at the last apply. It stays null until apply runs.
			/// </summary>
			private com.fenvovio.jgl.Sequence includedFigures;

			/// <summary>
			/// Reads the figures before emptying the set. Unlike AddReferenceSetItem, the notes use
			/// the session's note parent rather than a primitive.
			/// </summary>
			[JavaFlags(4)]
			public override object implementApply()
			{
				this.includedFigures = this.referenceSet.getIncludedFigures();
				this.referenceSet.removeAllIncludedFigures();
				this.session.getObservationContext().newRemoveNote(this.referenceSet, this.session.getObservationNoteParent());
				return null;
			}

			/// <summary>
			/// Skips re-including when apply has not run and includedFigures is still null. The add
			/// note is sent anyway.
			/// </summary>
			[JavaFlags(4)]
			public override object implementUnapply()
			{
				if(this.includedFigures != null)
				{
					this.referenceSet.includeFigures(this.includedFigures);
				}
				this.session.getObservationContext().newAddNote(this.referenceSet, this.session.getObservationNoteParent());
				return null;
			}

			public RemoveReferenceSetItem(BlockDefinitionSession session, com.renvonix.constraint.server.ReferenceSetUV referenceSet)
			{
				this.session = session;
				if(session == null){ObjectImpl.getClass(session);}
				this.referenceSet = referenceSet;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// UnfixGeometryItem releases a fixed figure and reports the change with the UNFIX_GEOMETRY
		/// code.
		/// </summary>
		[InnerAttribute()]
		[JavaFlags(32)]
		public class UnfixGeometryItem : com.renvonix.utils.ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockDefinitionSession session;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ReferenceFigureUV figure;

			[JavaFlags(4)]
			public override object implementApply()
			{
				// The inverse of FixGeometryItem: unfix only a fixed figure, always report UNFIX_GEOMETRY.
				// Undo fixes the figure whatever its state was before apply.
				if(this.figure.isFixed())
				{
					this.figure.unfix();
				}
				this.session.getObservationContext().newModifyNote(this.figure, this.session.getObservationNoteParent(), IBlockDefinitionSession.UNFIX_GEOMETRY);
				return null;
			}

			/// <summary>
			/// Re-fixes the figure only if it is not fixed now, then reports FIX_GEOMETRY under the
			/// session's note parent.
			/// </summary>
			[JavaFlags(4)]
			public override object implementUnapply()
			{
				if(!this.figure.isFixed())
				{
					this.figure.fix();
				}
				this.session.getObservationContext().newModifyNote(this.figure, this.session.getObservationNoteParent(), IBlockDefinitionSession.FIX_GEOMETRY);
				return null;
			}

			public UnfixGeometryItem(BlockDefinitionSession session, com.renvonix.constraint.server.ReferenceFigureUV figure)
			{
				this.session = session;
				if(session == null){ObjectImpl.getClass(session);}
				this.figure = figure;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Change item that unfixes a pair constraint's help parameter. Like FixParameterItem, it sends no
		/// notes.
		/// </summary>
		[InnerAttribute()]
		[JavaFlags(32)]
		public class UnfixParameterItem : com.renvonix.utils.ChangeItem
		{
			/// <summary>
			/// The session is stored here but not read by this item's methods.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockDefinitionSession session;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ConstraintPairUV constraint;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ReferenceFigureUV figure;

			/// <summary>
			/// Starts false, so an undo before apply leaves the parameter alone. Each apply
			/// overwrites it with the latest result.
			/// </summary>
			[JavaFlags(0)]
			public bool unfixed;

			[JavaFlags(4)]
			public override object implementApply()
			{
				// Mirrors FixParameterItem: stores whether this call really unfixed the parameter, so undo
				// re-fixes only in that case.
				this.unfixed = this.constraint.unfixHelpParameter(this.figure);
				return null;
			}

			/// <summary>
			/// Re-fixes the parameter only when the last apply reported that it unfixed it.
			/// </summary>
			[JavaFlags(4)]
			public override object implementUnapply()
			{
				if(this.unfixed)
				{
					this.constraint.fixHelpParameter(this.figure);
				}
				return null;
			}

			public UnfixParameterItem(BlockDefinitionSession session, com.renvonix.constraint.server.ConstraintPairUV constraint, com.renvonix.constraint.server.ReferenceFigureUV figure)
			{
				this.session = session;
				if(session == null){ObjectImpl.getClass(session);}
				this.constraint = constraint;
				this.figure = figure;
				this.unfixed = false;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		[InnerAttribute()]
		[JavaFlags(32)]
		public partial class AddParameterItem : com.renvonix.utils.StandardNewItem
		{
			/// <summary>
			/// AddParameterItem derives from StandardNewItem rather than ChangeItem. Within this
			/// code it only declares its session and the parameter fields.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockDefinitionSession session;

			/// <summary>
			/// The readonly parameter session and parameter are hidden from base members by the new
			/// modifier and cannot change after construction.
			/// </summary>
			[JavaFlags(16)]
			new public readonly IEngineeringSessionServerOnly parameterSession;

			[JavaFlags(16)]
			new public readonly com.renvonix.parametrics.server.Parameter parameter;
		}
	}
}
