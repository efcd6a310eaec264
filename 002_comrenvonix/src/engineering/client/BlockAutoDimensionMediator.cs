/*
 * Runs the automatic dimensioning step for a block definition, either over the whole definition or
 * only over the elements currently selected. A selection observer and a change observer both feed
 * back into the mediator: the selection observer refreshes the captured item list, and both ask
 * for a UI refresh through noteChanges. onActivate registers both observers and seeds
 * applyToSelection and items from the current selection; onDeactivate unregisters them and clears
 * that state. autoDimension hands the captured items and the context's default formats to the
 * session.
 */
using com.renvonix.constraint;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using java.util;


namespace com.renvonix.engineering.client
{
	public class BlockAutoDimensionMediator : BlockDefinitionMediator
	{
		private BlockDefinitionContext context;

		/// <summary>
		/// Elements captured from the current selection; it is null whenever applyToSelection is
		/// false and after each autoDimension run.
		/// </summary>
		private Sequence items;

		private bool applyToSelection;

		private SelectionObserver selectionObserver;

		private Observer changeObserver;

		public BlockAutoDimensionMediator(BlockDefinitionContext context) : base(context)
		{
			this.applyToSelection = false;
			this.selectionObserver = new BlockAutoDimensionMediator.AutoDimensionSelectionObserver(this);
			this.changeObserver = new BlockAutoDimensionMediator.AutoDimensionChangeObserver(this);
			this.context = context;
			
		}

		public virtual void autoDimension()
		{
			// items may be null here when dimensioning is not limited to the selection.
			this.context.getSession().addAutoDimensions(this.items, this.context.getDefaultDistanceFormat(), this.context.getDefaultAngleFormat(), this.context.getDefaultRadialFormat(), this.context.getDefaultDiametricFormat());
			// The captured items are consumed by the session call, so they are dropped and the
			// selection cleared before observers are notified.
			this.items = null;
			this.context.clearSelection();
			this.noteChanges();
		}

		public override bool canCommit()
		{
			bool result;
			// The condition reduces to: some primitive lacks a reference, or the constraint
			// balance is positive; otherwise there is nothing to dimension.
			if (this.hasItemWithNoReferences() || (!this.hasItemWithNoReferences() && this.getSession().getConstraintBalance() > 0))
			{
				int value;
				// When limited to the selection, committing also needs at least one captured item;
				// an empty or null list blocks it.
				if (this.applyToSelection)
				{
					if (this.items != null && this.items.size() > 0)
					{
						value = 1;
					}
					else
					{
						value = 0;
					}
				}
				else
				{
					value = 1;
				}
				result = (value != 0);
			}
			else
			{
				result = false;
			}
			return result;
		}

		public virtual bool getApplyToSelection()
		{
			return this.applyToSelection;
		}

		public virtual bool hasItemWithNoReferences()
		{
			// Walks the definition's display primitives and stops at the first IBlockPrimitive
			// whose primary reference figure is null; other element types are ignored.
			ForwardIterator forwardIterator = this.getSession().getDefinition().getDisplayPrimitives().start();
			bool result;
			while (!forwardIterator.atEnd())
			{
				object element = forwardIterator.nextElement();
				if (element is IBlockPrimitive && ((IBlockPrimitive)element).getPrimaryReferenceFigure() == null)
				{
					result = true;
					return result;
				}
			}
			result = false;
			return result;
		}

		public virtual void setApplyToSelection(bool applyToSelection)
		{
			// Only a real change of the flag touches items and the selection, so repeated calls
			// with the same value do not clear anything.
			if (this.applyToSelection != applyToSelection)
			{
				this.applyToSelection = applyToSelection;
				if (!applyToSelection)
				{
					this.items = null;
					this.context.clearSelection();
				}
				else
				{
					this.items = this.context.getCurrentSelectedElements();
				}
				this.noteChanges();
			}
		}

		[JavaFlags(4)]
		public override void onActivate()
		{
			base.onActivate();
			if (this.getContext().getCustomChangeAlerter() != null)
			{
				this.getContext().getCustomChangeAlerter().addObserver(this.changeObserver);
			}
			Selection primitiveSelection = this.getContext().getPrimitiveSelection();
			// Starts in selection mode only when something is already selected, e.g. three
			// selected primitives give true and none give false.
			this.applyToSelection = (primitiveSelection.countSelectedElements() > 0);
			this.getContext().addCurrentSelectionObserver(this.selectionObserver);
			// Reset and an immediate update make items reflect the existing selection without
			// waiting for the next selection event.
			this.selectionObserver.reset(primitiveSelection);
			this.selectionObserver.updateSelectionObserver(primitiveSelection, null);
		}

		[JavaFlags(4)]
		public override void onDeactivate()
		{
			if (this.getContext().getCustomChangeAlerter() != null)
			{
				this.getContext().getCustomChangeAlerter().deleteObserver(this.changeObserver);
			}
			this.getContext().removeCurrentSelectionObserver(this.selectionObserver);
			this.items = null;
			this.applyToSelection = false;
			this.context.clearSelection();
			base.onDeactivate();
		}

		public class AutoDimensionSelectionObserver : SelectionObserver
		{
			private BlockAutoDimensionMediator mediator;

			public AutoDimensionSelectionObserver(BlockAutoDimensionMediator mediator)
			{
				this.mediator = mediator;
			}

			public override void updateSelectionObserver(Selection selection, object argument)
			{
				// Items are always cleared first, so turning selection mode off leaves them null
				// even when the selection changes.
				this.mediator.items = null;
				if (this.mediator.applyToSelection)
				{
					this.mediator.items = this.mediator.context.getCurrentSelectedElements();
				}
				this.mediator.noteChanges();
			}
		}

		public class AutoDimensionChangeObserver : Observer
		{
			private BlockAutoDimensionMediator mediator;

			public AutoDimensionChangeObserver(BlockAutoDimensionMediator mediator)
			{
				this.mediator = mediator;
			}

			public virtual void update(Observable sender, object argument)
			{
				this.mediator.noteChanges();
			}
		}
	}
}
