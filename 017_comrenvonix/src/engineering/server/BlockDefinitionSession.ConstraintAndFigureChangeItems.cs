using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.engineering.server
{
	abstract public partial class BlockDefinitionSession : com.renvonix.net.collaboration.ReplicatingSession, IBlockDefinitionSession, IBlockDefinitionSessionReplicatedInternal, ISketchConstraintSession, IModifyDimensionSessionInternal
	{
		public partial class abh : com.renvonix.utils.ChangeItem
		{
			private BlockDefinitionSession diy;
			private com.renvonix.constraint.server.ReferenceSetUV djb;
			private com.fenvovio.jgl.Sequence dja;
			private Primitive diz;
			/// <summary>
			/// Change item that fills a reference set with figures and attaches it to a primitive;
			/// undo reverses both steps.
			/// </summary>
			[JavaFlags(4)]
			public override object implementApply()
			{
				// The figures go into the reference set before the set is attached to the
				// primitive, so the primitive never holds an empty set from this item. Observers
				// hear of the set only after both steps.
				this.djb.includeFigures(this.dja);
				this.diz.addReferenceFigure(this.djb);
				// Unlike the other items, the note parent here is the target primitive and not the
				// session's note parent.
				this.diy.getObservationContext().newAddNote(this.djb, this.diz);
				return null;
			}

			[JavaFlags(4)]
			public override object implementUnapply()
			{
				// The null guard lets undo run even if the item was built with no reference set.
				// In that case nothing is detached and no note is sent.
				if(this.djb != null)
				{
					// Undo empties the set before detaching it from the primitive, the reverse of
					// apply's order.
					this.djb.removeAllIncludedFigures();
					this.diz.removeReferenceFigure(this.djb);
					this.diy.getObservationContext().newRemoveNote(this.djb, this.diz);
				}
				return null;
			}

			public abh(BlockDefinitionSession session, com.renvonix.constraint.server.ReferenceSetUV referenceSet, com.fenvovio.jgl.Sequence figures, Primitive primitive)
			{
				this.diy = session;
				if(session == null){ObjectImpl.getClass(session);}
				this.djb = referenceSet;
				this.dja = figures;
				this.diz = primitive;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				object clone = base.MemberwiseClone();
				return clone;
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				string text = ObjectImpl.jloToString(this);
				return text;
			}
		}

		/// <summary>
		/// Change item that adds a collinear constraint between two axes.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute()]
		public class abi : com.renvonix.utils.ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockDefinitionSession session;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ConstraintCollinearUV djd;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ReferenceAxisUV dje;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ReferenceAxisUV djf;

			[JavaFlags(4)]
			public override object implementApply()
			{
				// The constraint is attached to both axes first; the add note goes out afterwards
				// so observers see it fully constrained.
				this.djd.constrain(this.dje, this.djf);
				this.session.getObservationContext().newAddNote(this.djd, this.session.getObservationNoteParent());
				return null;
			}

			[JavaFlags(4)]
			public override object implementUnapply()
			{
				// Undo detaches the constraint from its axes and reports it as removed, the exact
				// inverse of apply.
				this.djd.remove();
				this.session.getObservationContext().newRemoveNote(this.djd, this.session.getObservationNoteParent());
				return null;
			}

			public abi(BlockDefinitionSession session, com.renvonix.constraint.server.ConstraintCollinearUV constraint, com.renvonix.constraint.server.ReferenceAxisUV firstAxis, com.renvonix.constraint.server.ReferenceAxisUV secondAxis)
			{
				this.session = session;
				if(session == null){ObjectImpl.getClass(session);}
				this.djd = constraint;
				this.dje = firstAxis;
				this.djf = secondAxis;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				object clone = base.MemberwiseClone();
				return clone;
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				string text = ObjectImpl.jloToString(this);
				return text;
			}
		}

		/// <summary>
		/// Change item that adds a circular constraint on one circle.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute()]
		public class abj : com.renvonix.utils.ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockDefinitionSession session;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ConstraintCircularUV djh;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ReferenceCircleUV dji;

			[JavaFlags(4)]
			public override object implementApply()
			{
				// The circular constraint takes a single circle; the note follows the constrain
				// call, as in the other constraint items.
				this.djh.constrain(this.dji);
				this.session.getObservationContext().newAddNote(this.djh, this.session.getObservationNoteParent());
				return null;
			}

			[JavaFlags(4)]
			public override object implementUnapply()
			{
				this.djh.remove();
				this.session.getObservationContext().newRemoveNote(this.djh, this.session.getObservationNoteParent());
				return null;
			}

			public abj(BlockDefinitionSession session, com.renvonix.constraint.server.ConstraintCircularUV constraint, com.renvonix.constraint.server.ReferenceCircleUV circle)
			{
				this.session = session;
				if(session == null){ObjectImpl.getClass(session);}
				this.djh = constraint;
				this.dji = circle;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				object clone = base.MemberwiseClone();
				return clone;
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				string text = ObjectImpl.jloToString(this);
				return text;
			}
		}

		/// <summary>
		/// Change item that adds an intersection constraint of two figures at a point.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute()]
		public class abk : com.renvonix.utils.ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockDefinitionSession session;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ConstraintIntersectionUV djk;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ReferenceFigureUV djl;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ReferenceFigureUV djm;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ReferencePointUV djn;

			[JavaFlags(4)]
			public override object implementApply()
			{
				// Both figures and the point are bound in one call; the point is the third
				// argument and must not be swapped with the figures.
				this.djk.constrain(this.djl, this.djm, this.djn);
				this.session.getObservationContext().newAddNote(this.djk, this.session.getObservationNoteParent());
				return null;
			}

			[JavaFlags(4)]
			public override object implementUnapply()
			{
				this.djk.remove();
				this.session.getObservationContext().newRemoveNote(this.djk, this.session.getObservationNoteParent());
				return null;
			}

			public abk(BlockDefinitionSession session, com.renvonix.constraint.server.ConstraintIntersectionUV constraint, com.renvonix.constraint.server.ReferenceFigureUV firstFigure, com.renvonix.constraint.server.ReferenceFigureUV secondFigure, com.renvonix.constraint.server.ReferencePointUV point)
			{
				this.session = session;
				if(session == null){ObjectImpl.getClass(session);}
				this.djk = constraint;
				this.djl = firstFigure;
				this.djm = secondFigure;
				this.djn = point;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				object clone = base.MemberwiseClone();
				return clone;
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				string text = ObjectImpl.jloToString(this);
				return text;
			}
		}

		/// <summary>
		/// Change item that fixes a figure's geometry.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute()]
		public class abl : com.renvonix.utils.ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockDefinitionSession session;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ReferenceFigureUV djp;

			[JavaFlags(4)]
			public override object implementApply()
			{
				// Fixing only when the figure is not yet fixed keeps apply idempotent. The
				// FIX_GEOMETRY note is sent even when nothing changed, so clients stay in step.
				if(!this.djp.isFixed())
				{
					this.djp.fix();
				}
				this.session.getObservationContext().newModifyNote(this.djp, this.session.getObservationNoteParent(), IBlockDefinitionSession.FIX_GEOMETRY);
				return null;
			}

			[JavaFlags(4)]
			public override object implementUnapply()
			{
				// Undo unfixes only a fixed figure. It does not remember whether apply changed
				// anything, so a figure that was fixed before apply ends unfixed after undo.
				if(this.djp.isFixed())
				{
					this.djp.unfix();
				}
				this.session.getObservationContext().newModifyNote(this.djp, this.session.getObservationNoteParent(), IBlockDefinitionSession.UNFIX_GEOMETRY);
				return null;
			}

			public abl(BlockDefinitionSession session, com.renvonix.constraint.server.ReferenceFigureUV figure)
			{
				this.session = session;
				if(session == null){ObjectImpl.getClass(session);}
				this.djp = figure;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				object clone = base.MemberwiseClone();
				return clone;
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				string text = ObjectImpl.jloToString(this);
				return text;
			}
		}

		/// <summary>
		/// Change item that fixes a pair constraint's help parameter for one figure. It sends no
		/// observation notes.
		/// </summary>
		[InnerAttribute()]
		[JavaFlags(32)]
		public class abm : com.renvonix.utils.ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockDefinitionSession session;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ConstraintPairUV djr;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ReferenceFigureUV djs;

			[JavaFlags(0)]
			public bool @fixed;

			[JavaFlags(4)]
			public override object implementApply()
			{
				// Stores whether fixHelpParameter actually fixed the help parameter. Undo must not
				// unfix a parameter this item did not fix, for example one that was already fixed
				// before apply.
				this.@fixed = this.djr.fixHelpParameter(this.djs);
				return null;
			}

			[JavaFlags(4)]
			public override object implementUnapply()
			{
				// Only reverses a fix this item made itself; otherwise the parameter keeps the
				// state it had before apply.
				if(this.@fixed)
				{
					this.djr.unfixHelpParameter(this.djs);
				}
				return null;
			}

			public abm(BlockDefinitionSession session, com.renvonix.constraint.server.ConstraintPairUV constraint, com.renvonix.constraint.server.ReferenceFigureUV figure)
			{
				this.session = session;
				if(session == null){ObjectImpl.getClass(session);}
				this.djr = constraint;
				this.djs = figure;
				// False until apply runs, so an unapply without an earlier apply does nothing to
				// the constraint.
				this.@fixed = false;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				object clone = base.MemberwiseClone();
				return clone;
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				string text = ObjectImpl.jloToString(this);
				return text;
			}
		}

		/// <summary>
		/// Change item that includes a figure in the solution.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute()]
		public class abn : com.renvonix.utils.ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockDefinitionSession session;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ReferenceFigureUV dju;

			[JavaFlags(4)]
			public override object implementApply()
			{
				// Apply adds the figure to the solution and undo takes it out again. Both
				// directions send a plain modify note with no modifier.
				this.dju.includeInSolution();
				this.session.getObservationContext().newModifyNote(this.dju, this.session.getObservationNoteParent());
				return null;
			}

			[JavaFlags(4)]
			public override object implementUnapply()
			{
				this.dju.removeFromSolution();
				this.session.getObservationContext().newModifyNote(this.dju, this.session.getObservationNoteParent());
				return null;
			}

			public abn(BlockDefinitionSession session, com.renvonix.constraint.server.ReferenceFigureUV figure)
			{
				this.session = session;
				if(session == null){ObjectImpl.getClass(session);}
				this.dju = figure;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				object clone = base.MemberwiseClone();
				return clone;
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				string text = ObjectImpl.jloToString(this);
				return text;
			}
		}

		/// <summary>
		/// Change item that removes a constraint; undo reattaches it to its own reference figures.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute()]
		public class abr : com.renvonix.utils.ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockDefinitionSession session;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ConstraintUV dki;

			[JavaFlags(4)]
			public override object implementApply()
			{
				// A constraint without reference figures is not detached, but observers still get
				// the remove note, so the pair of notes stays balanced across undo and redo.
				if(this.dki.getReferenceFigures() != null)
				{
					this.dki.remove();
				}
				this.session.getObservationContext().newRemoveNote(this.dki, this.session.getObservationNoteParent());
				return null;
			}

			[JavaFlags(4)]
			public override object implementUnapply()
			{
				// Re-attaches the constraint to the same figures it still holds after remove.
				// Without figures only the add note is sent.
				if(this.dki.getReferenceFigures() != null)
				{
					this.dki.constrain(this.dki.getReferenceFigures());
				}
				this.session.getObservationContext().newAddNote(this.dki, this.session.getObservationNoteParent());
				return null;
			}

			public abr(BlockDefinitionSession session, com.renvonix.constraint.server.ConstraintUV constraint)
			{
				this.session = session;
				if(session == null){ObjectImpl.getClass(session);}
				this.dki = constraint;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				object clone = base.MemberwiseClone();
				return clone;
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				string text = ObjectImpl.jloToString(this);
				return text;
			}
		}

		/// <summary>
		/// Change item that removes a reference point's dependency on a point holder; undo restores
		/// it.
		/// </summary>
		[InnerAttribute()]
		[JavaFlags(32)]
		public class abt : com.renvonix.utils.ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockDefinitionSession session;

			[JavaFlags(16)]
			new public readonly com.renvonix.geometry.IPointHolderUV dkk;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ReferencePointUV dkl;

			/// <summary>
			/// Starts false and becomes true on the first unapply, then stays true for the life of
			/// this item.
			/// </summary>
			private bool unapplied;

			[JavaFlags(4)]
			public override object implementApply()
			{
				// The first apply only sends the remove note and leaves the dependent points
				// alone. Detaching happens only after an unapply has re-attached the holder, which
				// the unapplied flag records. The flag is never cleared, so every apply after the
				// first undo detaches again.
				if(this.unapplied)
				{
					this.dkl.removeDependentPoint(this.dkk);
				}
				this.session.getObservationContext().newRemoveNote(this.dkl, this.session.getObservationNoteParent());
				return null;
			}

			[JavaFlags(4)]
			public override object implementUnapply()
			{
				this.dkl.addDependentPoint(this.dkk);
				this.unapplied = true;
				this.session.getObservationContext().newAddNote(this.dkl, this.session.getObservationNoteParent());
				// Unapply puts the dependent point back and sets the flag, so that any later apply
				// knows the point is attached again and must detach it.
				return null;
			}

			public abt(BlockDefinitionSession session, com.renvonix.constraint.server.ReferencePointUV point, com.renvonix.geometry.IPointHolderUV pointHolder)
			{
				this.session = session;
				if(session == null){ObjectImpl.getClass(session);}
				this.dkl = point;
				this.dkk = pointHolder;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				object clone = base.MemberwiseClone();
				return clone;
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				string text = ObjectImpl.jloToString(this);
				return text;
			}
		}

		/// <summary>
		/// Change item that clears a block primitive's source; undo restores the saved source.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute()]
		public class abu : com.renvonix.utils.ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockDefinitionSession session;

			[JavaFlags(16)]
			new public readonly BlockPrimitive dkn;

			private object lastSource;

			[JavaFlags(4)]
			public override object implementApply()
			{
				// The source must be saved before it is cleared, because unapply restores exactly
				// this object. A null source round-trips as null.
				this.lastSource = this.dkn.getSource();
				this.dkn.setSource(null);
				this.session.getObservationContext().newModifyNote(this.dkn, this.session.getObservationNoteParent());
				return null;
			}

			[JavaFlags(4)]
			public override object implementUnapply()
			{
				this.dkn.setSource(this.lastSource);
				this.session.getObservationContext().newModifyNote(this.dkn, this.session.getObservationNoteParent());
				return null;
			}

			public abu(BlockDefinitionSession session, BlockPrimitive primitive)
			{
				this.session = session;
				if(session == null){ObjectImpl.getClass(session);}
				this.dkn = primitive;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				object clone = base.MemberwiseClone();
				return clone;
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				string text = ObjectImpl.jloToString(this);
				return text;
			}
		}

		/// <summary>
		/// Change item that removes a figure from the solution.
		/// </summary>
		[InnerAttribute()]
		[JavaFlags(32)]
		public class abv : com.renvonix.utils.ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockDefinitionSession session;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ReferenceFigureUV dkp;

			[JavaFlags(4)]
			public override object implementApply()
			{
				// The inverse of abn: apply takes the figure out of the solution and undo puts it
				// back.
				this.dkp.removeFromSolution();
				this.session.getObservationContext().newModifyNote(this.dkp, this.session.getObservationNoteParent());
				return null;
			}

			[JavaFlags(4)]
			public override object implementUnapply()
			{
				this.dkp.includeInSolution();
				this.session.getObservationContext().newModifyNote(this.dkp, this.session.getObservationNoteParent());
				return null;
			}

			public abv(BlockDefinitionSession session, com.renvonix.constraint.server.ReferenceFigureUV figure)
			{
				this.session = session;
				if(session == null){ObjectImpl.getClass(session);}
				this.dkp = figure;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				object clone = base.MemberwiseClone();
				return clone;
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				string text = ObjectImpl.jloToString(this);
				return text;
			}
		}

		/// <summary>
		/// Change item that detaches a reference figure from a block primitive.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute()]
		public class abw : com.renvonix.utils.ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockDefinitionSession session;

			[JavaFlags(16)]
			new public readonly BlockPrimitive dkr;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ReferenceFigureUV dks;

			[JavaFlags(4)]
			public override object implementApply()
			{
				// Observers get the remove and add notes with the primitive as parent, matching
				// the parent that abh uses when it adds a reference set.
				this.dkr.removeReferenceFigure(this.dks);
				this.session.getObservationContext().newRemoveNote(this.dks, this.dkr);
				return null;
			}

			[JavaFlags(4)]
			public override object implementUnapply()
			{
				this.dkr.addReferenceFigure(this.dks);
				this.session.getObservationContext().newAddNote(this.dks, this.dkr);
				return null;
			}

			public abw(BlockDefinitionSession session, BlockPrimitive primitive, com.renvonix.constraint.server.ReferenceFigureUV figure)
			{
				this.session = session;
				if(session == null){ObjectImpl.getClass(session);}
				this.dkr = primitive;
				this.dks = figure;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				object clone = base.MemberwiseClone();
				return clone;
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				string text = ObjectImpl.jloToString(this);
				return text;
			}
		}

		/// <summary>
		/// Change item that empties a reference set and reports it removed.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute()]
		public class abx : com.renvonix.utils.ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockDefinitionSession session;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ReferenceSetUV dku;

			private com.fenvovio.jgl.Sequence includedFigures;

			[JavaFlags(4)]
			public override object implementApply()
			{
				// The included figures are read before removeAllIncludedFigures. Unapply can then
				// re-include the same sequence, and it skips the re-include when that sequence was
				// null.
				this.includedFigures = this.dku.getIncludedFigures();
				this.dku.removeAllIncludedFigures();
				this.session.getObservationContext().newRemoveNote(this.dku, this.session.getObservationNoteParent());
				return null;
			}

			[JavaFlags(4)]
			public override object implementUnapply()
			{
				if(this.includedFigures != null)
				{
					this.dku.includeFigures(this.includedFigures);
				}
				this.session.getObservationContext().newAddNote(this.dku, this.session.getObservationNoteParent());
				return null;
			}

			public abx(BlockDefinitionSession session, com.renvonix.constraint.server.ReferenceSetUV referenceSet)
			{
				this.session = session;
				if(session == null){ObjectImpl.getClass(session);}
				this.dku = referenceSet;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				object clone = base.MemberwiseClone();
				return clone;
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				string text = ObjectImpl.jloToString(this);
				return text;
			}
		}

		/// <summary>
		/// Change item that unfixes a figure's geometry.
		/// </summary>
		[InnerAttribute()]
		[JavaFlags(32)]
		public class aby : com.renvonix.utils.ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockDefinitionSession session;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ReferenceFigureUV dkw;

			[JavaFlags(4)]
			public override object implementApply()
			{
				// The inverse of abl: unfix only a fixed figure, always report UNFIX_GEOMETRY.
				// Undo fixes the figure whatever its state was before apply.
				if(this.dkw.isFixed())
				{
					this.dkw.unfix();
				}
				this.session.getObservationContext().newModifyNote(this.dkw, this.session.getObservationNoteParent(), IBlockDefinitionSession.UNFIX_GEOMETRY);
				return null;
			}

			[JavaFlags(4)]
			public override object implementUnapply()
			{
				if(!this.dkw.isFixed())
				{
					this.dkw.fix();
				}
				this.session.getObservationContext().newModifyNote(this.dkw, this.session.getObservationNoteParent(), IBlockDefinitionSession.FIX_GEOMETRY);
				return null;
			}

			public aby(BlockDefinitionSession session, com.renvonix.constraint.server.ReferenceFigureUV figure)
			{
				this.session = session;
				if(session == null){ObjectImpl.getClass(session);}
				this.dkw = figure;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				object clone = base.MemberwiseClone();
				return clone;
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				string text = ObjectImpl.jloToString(this);
				return text;
			}
		}

		/// <summary>
		/// Change item that unfixes a pair constraint's help parameter. Like abm, it sends no
		/// notes.
		/// </summary>
		[InnerAttribute()]
		[JavaFlags(32)]
		public class abz : com.renvonix.utils.ChangeItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockDefinitionSession session;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ConstraintPairUV dky;

			[JavaFlags(16)]
			new public readonly com.renvonix.constraint.server.ReferenceFigureUV dkz;

			[JavaFlags(0)]
			public bool unfixed;

			[JavaFlags(4)]
			public override object implementApply()
			{
				// Mirrors abm: stores whether this call really unfixed the parameter, so undo
				// re-fixes only in that case.
				this.unfixed = this.dky.unfixHelpParameter(this.dkz);
				return null;
			}

			[JavaFlags(4)]
			public override object implementUnapply()
			{
				if(this.unfixed)
				{
					this.dky.fixHelpParameter(this.dkz);
				}
				return null;
			}

			public abz(BlockDefinitionSession session, com.renvonix.constraint.server.ConstraintPairUV constraint, com.renvonix.constraint.server.ReferenceFigureUV figure)
			{
				this.session = session;
				if(session == null){ObjectImpl.getClass(session);}
				this.dky = constraint;
				this.dkz = figure;
				// False until apply runs, so an unapply without an earlier apply leaves the
				// parameter as it is.
				this.unfixed = false;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				object clone = base.MemberwiseClone();
				return clone;
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				string text = ObjectImpl.jloToString(this);
				return text;
			}
		}

		[InnerAttribute()]
		[JavaFlags(32)]
		public partial class aca : com.renvonix.utils.StandardNewItem
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private BlockDefinitionSession dla;

			[JavaFlags(16)]
			new public readonly IEngineeringSessionServerOnly dlb;

			[JavaFlags(16)]
			new public readonly com.renvonix.parametrics.server.Parameter dlc;
		}
	}
}
