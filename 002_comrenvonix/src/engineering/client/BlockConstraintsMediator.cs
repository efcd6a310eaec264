/*
 * Lets the user choose constraint types for the current selection and adds or deletes block
 * relations in the session for them. The selected types, and the types already present or in
 * disagreement, are kept as bitmasks; a BlockConstraintsVisitor works out feasible, existing and
 * disagreed types and the geometries involved. isStateChanged is a dirty flag: selection events,
 * successful commits and deletions set it, and the next read of existing or disagreed types
 * refreshes both from the visitor. commitPendingChanges turns the masks into single types, adds
 * the relations that are needed, and records the ones the session rejects in invalids, which in
 * turn blocks canCommit.
 */
using static com.renvonix.constraint.IConstraintTypesUV;
using System;
using com.renvonix.constraint;
using com.renvonix.executive.locale;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using java.lang;
using java.util;


namespace com.renvonix.engineering.client
{
	public class BlockConstraintsMediator : BlockIntersectionMediator
	{
		/// <summary>
		/// Set through setCommitValidation; when true it allows a commit even if the selection is
		/// invalid or the types are unchanged.
		/// </summary>
		private bool forceToCommit;

		private bool hasDOF;

		/// <summary>
		/// Dirty flag; while true, the cached existing and disagreed masks are re-read from the
		/// visitor on next access.
		/// </summary>
		private bool isStateChanged;

		private bool isSelectionValid;

		private int disagreedTypes;

		private int existingConstraintsTypes;

		private int feasibleConstraintsTypes;

		/// <summary>
		/// Bitmask of constraint types the session refused to add; it is cleared on activation and
		/// on every selection change.
		/// </summary>
		private int invalids;

		private int status;

		/// <summary>
		/// Bitmask of constraint types requested through setConstraintTypes.
		/// </summary>
		private int types;

		private BlockConstraintsVisitor constraintsVisitor;

		private SelectionObserver selectionObserver;

		[JavaFlags(0)]
		public BlockConstraintsMediator(BlockDefinitionContext context) : base(context)
		{
			this.forceToCommit = false;
			this.hasDOF = false;
			this.isStateChanged = false;
			this.disagreedTypes = 0;
			this.existingConstraintsTypes = 0;
			this.feasibleConstraintsTypes = 0;
			this.invalids = 0;
			this.types = 0;
			this.selectionObserver = new BlockConstraintsMediator.ConstraintsSelectionObserver(this);
			this.constraintsVisitor = new BlockConstraintsVisitor(context);
		}

		public virtual void apply()
		{
			this.commitPendingChanges();
			this.noteChanges();
		}

		public override bool canCommit()
		{
			BlockConstraintsMediator blockConstraintsMediator = this;
			int changed;
			// An empty request, or one that differs from the existing mask, counts as changed;
			// only an exact match with the existing mask counts as unchanged.
			if (blockConstraintsMediator.getConstraintTypes() == 0)
			{
				changed = 1;
			}
			else if (blockConstraintsMediator.getConstraintTypes() == this.getExistingConstraintTypes())
			{
				changed = 0;
			}
			else
			{
				changed = 1;
			}
			bool typesChanged = changed != 0;
			int committable;
			// Committing needs the DOF flag, then either a valid selection with changed types or
			// forceToCommit, and no requested type may be among the recorded invalids.
			if (blockConstraintsMediator.getDOFFlag() && (((this.isSelectionValid && typesChanged) || this.forceToCommit) && !blockConstraintsMediator.containInvalids()))
			{
				committable = 1;
			}
			else
			{
				committable = 0;
			}
			return committable != 0;
		}

		public virtual void deleteBlockRelation(int constraintType)
		{
			Sequence constrainedGeometries = this.getConstrainedGeometries(constraintType);
			// With no constrained geometries for this type, nothing is deleted and no refresh is
			// triggered.
			if (constrainedGeometries.size() > 0)
			{
                this.getContext().getSession().deleteBlockRelations(constraintType, constrainedGeometries);
				this.isStateChanged = true;
				this.noteChanges();
			}
		}

		public virtual Sequence getConstraints(IReferenceFigureUV refFigure)
		{
			return this.getContext().getSession().findConstraints(refFigure);
		}

		public virtual int getFeasibleConstraintsTypes()
		{
			return this.feasibleConstraintsTypes;
		}

		public virtual string getDesignStatus()
		{
			string result;
			int constraintBalance = this.getContext().getSession().getConstraintBalance();
			// Balance 0 picks the first message; a positive or negative balance picks the under-
			// or over-defined message, with the balance number passed in as text.
			if (constraintBalance == 0)
			{
				result = LString.getLocalizedString("CLIENT_RIGHT_NUMBER");
			}
			else if (constraintBalance > 0)
			{
				result = LString.getLocalizedString("CLIENT_UNDERDEFIN_0", StringImpl.valueOf(constraintBalance));
			}
			else
			{
				result = LString.getLocalizedString("CLIENT_OVERDEFINE_0", StringImpl.valueOf(constraintBalance));
			}
			return result;
		}

		public virtual int getDisagreedTypes()
		{
			BlockConstraintsMediator blockConstraintsMediator = this;
			if (blockConstraintsMediator.isStateChanged)
			{
				blockConstraintsMediator.setExistingAndDisagreedTypes();
			}
			// The flag is cleared after reading, which is safe because
			// setExistingAndDisagreedTypes refreshes both cached masks together.
			blockConstraintsMediator.isStateChanged = false;
			return blockConstraintsMediator.disagreedTypes;
		}

		public virtual Sequence getEntities()
		{
			return this.constraintsVisitor.getEntities();
		}

		public virtual Sequence getNonConstrainedGeometries(int type)
		{
			return this.constraintsVisitor.getNonConstrainedGeometries(type);
		}

		public virtual Sequence getConstrainedGeometries(int type)
		{
			Sequence result;
			switch (type)
			{
			// These types use all visitor entities instead of a per-type geometry lookup.
			case 4:
			case 512:
			case 1024:
			case 2048:
			case 4096:
				result = this.getEntities();
				break;
			default:
				result = this.constraintsVisitor.getConstrainedGeometries(type);
				break;
			}
			return result;
		}

		public virtual int getExistingConstraintTypes()
		{
			BlockConstraintsMediator blockConstraintsMediator = this;
			if (blockConstraintsMediator.isStateChanged)
			{
				blockConstraintsMediator.setExistingAndDisagreedTypes();
			}
			blockConstraintsMediator.isStateChanged = false;
			return blockConstraintsMediator.existingConstraintsTypes;
		}

		public virtual string getGeometryStatus(IReferenceFigureUV refFigure)
		{
			return this.getContext().getSession().getGeometryStatus(refFigure);
		}

		public virtual int getInvalidTypes()
		{
			return this.invalids;
		}

		public virtual string getPrimitiveGeometryStatus(IBlockPrimitive primitive)
		{
			string geometryStatus = "";
			IReferenceFigureUV primaryReferenceFigure = primitive.getPrimaryReferenceFigure();
			geometryStatus = this.getContext().getSession().getGeometryStatus(primaryReferenceFigure);
			// Only when the primary figure's status is one of these two localized statuses are the
			// other reference figures checked; otherwise the primary status is returned as is.
			if (geometryStatus == (object)LString.getLocalizedString("CLIENT_WELLDEFIN") || geometryStatus == (object)LString.getLocalizedString("CLIENT_FIXED"))
			{
				Sequence referenceFigures = primitive.getReferenceFigures();
				if (referenceFigures == null)
				{
					return geometryStatus;
				}
				if (referenceFigures.isEmpty())
				{
					return geometryStatus;
				}
				Enumeration enumeration = referenceFigures.elements();
				while (enumeration.hasMoreElements())
				{
					IReferenceFigureUV referenceFigureUV = (IReferenceFigureUV)enumeration.nextElement();
					// The primary figure is skipped; the first other figure whose status falls
					// outside the two statuses decides the result, and if none does, the last
					// status read is returned.
					if (!primaryReferenceFigure.isEqual(referenceFigureUV))
					{
						geometryStatus = this.getContext().getSession().getGeometryStatus(referenceFigureUV);
						if (geometryStatus != (object)LString.getLocalizedString("CLIENT_WELLDEFIN") && geometryStatus != (object)LString.getLocalizedString("CLIENT_FIXED"))
						{
							return geometryStatus;
						}
					}
				}
				return geometryStatus;
			}
			return geometryStatus;
		}

		public virtual void resetInvalids()
		{
			this.invalids = 0;
		}

		public virtual void resetSelectionStateChanged()
		{
			this.isStateChanged = true;
		}

		public virtual void setConstraintTypes(int types)
		{
			this.types = types;
		}

		public virtual void setCommitValidation(bool isOK)
		{
			this.forceToCommit = isOK;
		}

		public virtual void setDOFFlag(bool flag)
		{
			this.hasDOF = flag;
		}

		[JavaFlags(20)]
		public sealed override void commitPendingChanges()
		{
			BlockConstraintsMediator blockConstraintsMediator = this;
			int constraintTypes = blockConstraintsMediator.getConstraintTypes();
			// Reading existing before disagreed refreshes both masks in one step if the state is
			// dirty.
			int existingConstraintTypes = this.getExistingConstraintTypes();
			int disagreedTypes = this.getDisagreedTypes();
			Sequence properNewConstraintTypes = blockConstraintsMediator.getProperNewConstraintTypes(constraintTypes, existingConstraintTypes, disagreedTypes);
			Enumeration enumeration = properNewConstraintTypes.elements();
			while (enumeration.hasMoreElements())
			{
				int constraintType = ((Integer)enumeration.nextElement()).intValue();
				Sequence constrainingFigures = blockConstraintsMediator.getConstrainingFigures(constraintType);
				// A rejected type is recorded in invalids; an accepted one marks the state dirty
				// so the existing types are re-read.
				if (!this.getContext().getSession().addBlockRelations(constraintType, constrainingFigures, true))
				{
					blockConstraintsMediator.setInvalids(constraintType);
				}
				else
				{
					this.isStateChanged = true;
				}
			}
		}

		[JavaFlags(4)]
		public override void onActivate()
		{
			base.onActivate();
			// A fresh visitor is built on each activation because onDeactivate drops it.
			this.constraintsVisitor = new BlockConstraintsVisitor(this.getContext());
			this.feasibleConstraintsTypes = this.constraintsVisitor.getFeasibleConstraintTypes(this.getContext().getCurrentSelectedElements());
			this.isSelectionValid = (this.feasibleConstraintsTypes > 0);
			this.isStateChanged = true;
			this.resetInvalids();
			this.getContext().addCurrentSelectionObserver(this.selectionObserver);
		}

		[JavaFlags(4)]
		public override void onDeactivate()
		{
			this.getContext().removeCurrentSelectionObserver(this.selectionObserver);
			this.constraintsVisitor = null;
			base.onDeactivate();
		}

		private Sequence getConstrainingFigures(int type)
		{
			Sequence sequence = this.getNonConstrainedGeometries(type);
			// Only types 1 and 2 use the not-yet-constrained geometries, and only when there are
			// some; every other case falls back to all entities.
			if ((type != 1 && type != 2) || sequence.size() == 0)
			{
				sequence = this.getEntities();
			}
			return sequence;
		}

		private int getConstraintTypes()
		{
			return this.types;
		}

		private bool getDOFFlag()
		{
			return this.hasDOF;
		}

		private Sequence getNewRelationSequence(int types)
		{
			BlockConstraintsMediator blockConstraintsMediator = this;
			// Splits a bitmask into its single-bit types in a fixed order, e.g. 20 yields 16 and
			// then 4; bits not listed here are dropped.
			Sequence sequence = new com.fenvovio.jgl.Array();
			if (blockConstraintsMediator.getIndividualType(types, 16))
			{
				sequence.add(new Integer(16));
			}
			if (blockConstraintsMediator.getIndividualType(types, 4))
			{
				sequence.add(new Integer(4));
			}
			if (blockConstraintsMediator.getIndividualType(types, 32))
			{
				sequence.add(new Integer(32));
			}
			if (blockConstraintsMediator.getIndividualType(types, 64))
			{
				sequence.add(new Integer(64));
			}
			if (blockConstraintsMediator.getIndividualType(types, 256))
			{
				sequence.add(new Integer(256));
			}
			if (blockConstraintsMediator.getIndividualType(types, 1024))
			{
				sequence.add(new Integer(1024));
			}
			if (blockConstraintsMediator.getIndividualType(types, 4096))
			{
				sequence.add(new Integer(4096));
			}
			if (blockConstraintsMediator.getIndividualType(types, 8))
			{
				sequence.add(new Integer(8));
			}
			if (blockConstraintsMediator.getIndividualType(types, 128))
			{
				sequence.add(new Integer(128));
			}
			if (blockConstraintsMediator.getIndividualType(types, 512))
			{
				sequence.add(new Integer(512));
			}
			if (blockConstraintsMediator.getIndividualType(types, 1))
			{
				sequence.add(new Integer(1));
			}
			if (blockConstraintsMediator.getIndividualType(types, 2))
			{
				sequence.add(new Integer(2));
			}
			if (blockConstraintsMediator.getIndividualType(types, 2048))
			{
				sequence.add(new Integer(2048));
			}
			if (blockConstraintsMediator.getIndividualType(types, 8192))
			{
				sequence.add(new Integer(8192));
			}
			return sequence;
		}

		private bool getIndividualType(int constraints, int type)
		{
			// True only when every bit of type is set, e.g. constraints 20 and type 4 give 4 == 4,
			// true.
			return (constraints & type) == type;
		}

		private Sequence getProperNewConstraintTypes(int newTypes, int existing, int disagreed)
		{
			BlockConstraintsMediator blockConstraintsMediator = this;
			Sequence sequence = new com.fenvovio.jgl.Array();
			OrderedSet orderedSet = new OrderedSet();
			OrderedSet orderedSet2 = new OrderedSet();
			OrderedSet orderedSet3 = new OrderedSet();
			Copying.copy(blockConstraintsMediator.getNewRelationSequence(newTypes), orderedSet);
			Copying.copy(blockConstraintsMediator.getNewRelationSequence(existing), orderedSet2);
			Copying.copy(blockConstraintsMediator.getNewRelationSequence(disagreed), orderedSet3);
			// The result is new minus (new intersected with (existing minus disagreed)): a
			// requested type is skipped only if it already exists and is not in disagreement. For
			// example, new 20, existing 16, disagreed 0 leaves only 4; with disagreed 16 both 16
			// and 4 remain.
			ForwardIterator forwardIterator = orderedSet.difference(orderedSet.intersection(orderedSet2.difference(orderedSet3))).start();
			while (!forwardIterator.atEnd())
			{
				sequence.add(forwardIterator.get());
				forwardIterator.advance();
			}
			return sequence;
		}

		private bool containInvalids()
		{
			BlockConstraintsMediator blockConstraintsMediator = this;
			bool result;
			if (blockConstraintsMediator.getInvalidTypes() > 0)
			{
				// The whole invalids mask is used as the type, so this is true only when every
				// invalid bit is also among the requested types.
				result = blockConstraintsMediator.getIndividualType(blockConstraintsMediator.getConstraintTypes(), blockConstraintsMediator.getInvalidTypes());
			}
			else
			{
				result = false;
			}
			return result;
		}

		private void setExistingAndDisagreedTypes()
		{
			Pair existingAndDisagreedTypes = this.constraintsVisitor.getExistingAndDisagreedTypes();
			this.existingConstraintsTypes = ((Integer)existingAndDisagreedTypes.first).intValue();
			this.disagreedTypes = ((Integer)existingAndDisagreedTypes.second).intValue();
		}

		private void setInvalids(int type)
		{
			BlockConstraintsMediator blockConstraintsMediator = this;
			if (!(blockConstraintsMediator.getIndividualType(this.invalids, type) && blockConstraintsMediator.getIndividualType(this.invalids, 8) && type == 512))
			{
				this.invalids += type;
			}
		}

		public class ConstraintsSelectionObserver : SelectionObserver
		{
			private BlockConstraintsMediator mediator;

			public ConstraintsSelectionObserver(BlockConstraintsMediator mediator)
			{
				this.mediator = mediator;
			}

			public override void updateSelectionObserver(Selection selection, object argument)
			{
				// Feasible types are recomputed from the new selection, and a zero result marks
				// the selection invalid for canCommit.
				this.mediator.feasibleConstraintsTypes = this.mediator.constraintsVisitor.getFeasibleConstraintTypes(selection.getSelectedElements());
				this.mediator.isSelectionValid = (this.mediator.feasibleConstraintsTypes > 0);
				this.mediator.resetInvalids();
				// Earlier rejections are forgotten and the cached masks are marked stale before
				// observers are notified with the selection.
				this.mediator.isStateChanged = true;
				this.mediator.noteChanges(selection);
			}
		}
	}
}
