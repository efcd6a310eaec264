/*
 * Turns a two-item selection into an automatic mating while the listener is active. Each selection
 * change goes through the nested observer, which calls isAutoAssemblyFeasible. That call fills
 * first, second, memberVisitor and type, and only then may applyOperation build the operation and
 * hand it to the session. Pairs already tried are kept in two parallel sequences until
 * deactivation, so selecting the same two instances again does nothing. hasOperationApplied
 * carries one update's outcome to the next to decide whether multi-selecting is switched back on.
 */
using System;

using com.renvonix.design.client;

namespace com.renvonix.design.app
{
	public sealed class AutoAssemblyListener : PartInstanceListener
	{
		/// <summary>
		/// Type codes; only MATE and ALIGN lead to an operation in getNewOperation.
		/// </summary>
		public const int MATE  =   1;
		public const int ORIENT=   2;
		public const int ALIGN =   4;
		public const int ANGLE =   8;

		/// <summary>
		/// Parallel lists: entry i of each forms one pair already handled in this activation.
		/// </summary>
		private com.fenvovio.jgl.Sequence firstGroup  = new com.fenvovio.jgl.Array();
		private com.fenvovio.jgl.Sequence secondGroup = new com.fenvovio.jgl.Array();
		private MatingInstanceVisitor memberVisitor = null;
		private MatingInstance first  = null;
		private MatingInstance second = null;
		private int    type;
		private string name;
		/// <summary>
		/// Set after an operation; the next selection update then leaves multi-selecting off once
		/// and resets the flag.
		/// </summary>
		private bool hasOperationApplied = false;

		private com.renvonix.utils.SelectionObserver autoAssembly;

		public AutoAssemblyListener(com.renvonix.design.ui.DesignSceneViewer viewer) : 
			base(viewer, "ACTION_AutoAssemblyListener")
		{
			autoAssembly = new AutoAssemblySelectionObserver(this);
			activate();
		}

		public override System.Boolean isPartDragging()
		{
			return isControlling();
		}

		public override void onActivate()
		{
			base.onActivate();
			setClearOnEmptyClick(true);
            // The observer is registered here and removed in onDeactivate, so selections only
            // drive assembly while the listener is active.
            getContext().addCurrentSelectionObserver(autoAssembly);
		}

		public override void onDeactivate()
		{
            getContext().removeCurrentSelectionObserver(autoAssembly);
			// Clearing the pair history lets the same pair be mated again in a later activation.
			clear();
			setMultiSelecting(false);
			base.onDeactivate();
		}

		private void addElements(object first, object second)
		{
			firstGroup.add(first);
			secondGroup.add(second);
		}

		private void applyOperation()
		{
			AutoAssemblyListener autoAssembly = this;
			IMateOperation op = autoAssembly.getNewOperation(autoAssembly.getType());

			if (op != null)
			{
				// When no mate kind fits, the operation is null and the session call is skipped,
				// but multi-selecting still ends and the flag is still set.
				getSession().newMating(null, op, autoAssembly.getName());
			}

			autoAssembly.setMultiSelecting(false);
			hasOperationApplied = true;
		}

		private void clear()
		{
			firstGroup.clear();
			secondGroup.clear();
		}

		private System.String getName()
		{
			return name;
		}

		private IMateOperation getNewOperation(int type)
		{
			AutoAssemblyListener autoAssembly = this;

			com.renvonix.utils.ErrorHandling.assert(!(first == null || second == null));

			IDesignMember member1 = first.getMember();
			IDesignMember member2 = second.getMember();

			com.renvonix.net.IRemote target1 = first.getTarget();
			com.renvonix.net.IRemote target2 = second.getTarget();

			// For MATE both flags are false; for ALIGN centerToggle is true and opposite is false.
			bool opposite     = type == ORIENT;
			bool centerToggle = type == ALIGN;

			bool solidSearch  = true;

			IDesignOperationFactory factory = getContext().getOperationFactory();
			// Called before the switch so the name is built from the type already chosen.
			autoAssembly.setName();
			// MATE prefers a tangent mate, then coincident; ALIGN prefers concentric, then
			// coincident. If neither test passes, null is returned.
			switch (type)
			{
				case MATE:
				{
					if (memberVisitor.isTangentOK())
					{
						IMateOperation op = factory.newTangentMateOperation(MATE, member1, target1, member2, target2, 
							0, true, true, false);
						return op;
					}
					else if (memberVisitor.isCoincidentOK())
					{
						IMateOperation op = factory.newCoincidentMateOperation(MATE, member1, target1, member2, target2, 
							false, solidSearch, centerToggle, false);
						return op;
					}
					break;
				}
				case ALIGN:
				{
					if (memberVisitor.isConcentricOK())
					{
						IMateOperation op = factory.newConcentricMateOperation(ALIGN, member1, target1, member2, target2, 
							opposite, solidSearch, true, autoAssembly.useIntrinsicAxis());
						return op;
					}
					else if (memberVisitor.isCoincidentOK())
					{
						IMateOperation op = factory.newCoincidentMateOperation(ALIGN, member1, target1, member2, target2, 
							true, solidSearch, true, autoAssembly.useIntrinsicAxis());
						return op;
					}
					break;
				}
			}
			return null;
		}

		private int getType()
		{
			return type;
		}

		private com.fenvovio.jgl.Sequence getValidSelections(com.fenvovio.jgl.Sequence selectedItems)
		{
			// Accepted only when exactly two items are selected, both are MatingInstance and they
			// have different owners; first and second are set as a side effect. Otherwise both are
			// set to null and null is returned, and a selection of three or more also ends
			// multi-selecting.
			if (selectedItems.size() == 2)
			{
				object firstSelected = selectedItems.front();
				object secondSelected = selectedItems.back();
				if (firstSelected is MatingInstance && secondSelected is MatingInstance)
				{
					first  = (MatingInstance)selectedItems.front();
					second = (MatingInstance)selectedItems.back();
					if (first.getOwner() != second.getOwner())
					{
						return selectedItems;
					}
				}
			}
			if (selectedItems.size() > 2)
			{
				setMultiSelecting(false);
			}
			first  = null;
			second = null;
			com.fenvovio.jgl.Sequence _seq = null;
			return _seq;
		}

		private System.Boolean isContained(object first, object second)
		{
			bool contained = false;
			for (int i = 0; i < firstGroup.size(); i++)
			{
				object a = firstGroup.at(i);
				object c = secondGroup.at(i);
				// The match ignores order: a stored pair (a, b) also matches a query of (b, a).
				if ((object.Equals(a, first) && object.Equals(c, second)) ||
					(object.Equals(a, second) && object.Equals(c, first)))
				{
					contained = true;
				}
			}
			return contained;
		}

		private System.Boolean isAutoAssemblyFeasible()
		{
			AutoAssemblyListener autoAssembly = this;
			if (getContext().countCurrentSelectedElements() == 0)
			{
				return false;
			}
			else
			{
				com.fenvovio.jgl.Sequence selected = autoAssembly.getValidSelections(
                    getContext().getCurrentSelectedElements());
				if (selected == null)
				{
					return false;
				}
				else if (autoAssembly.isContained(first, second))
				{
					return false;
				}
				else
				{
					// The pair is recorded before its type is tested, so a pair found infeasible
					// is not tried again in this activation.
					autoAssembly.addElements(first, second);
					memberVisitor = new MatingInstanceVisitor(first, second, 0.0, 0);
					// Concentric is checked first, so a pair that could also mate is aligned.
					if (memberVisitor.isConcentricOK())
					{
						autoAssembly.setType(ALIGN);
						return true;
					}
					else if (memberVisitor.isMateFeasible())
					{
						autoAssembly.setType(MATE);
						return true;
					}
					else
					{
						return false;
					}
				}
			}
		}

		private void setType(int type)
		{
			this.type = type;
		}

		private void setName()
		{
			AutoAssemblyListener autoAssembly = this;
			name = getContext().getNextMatingName(autoAssembly.getType(), -1);
		}

		private System.Boolean useIntrinsicAxis()
		{
			return memberVisitor.useIntrinsicAxis();
		}

		public class AutoAssemblySelectionObserver : com.renvonix.utils.SelectionObserver
		{
			private AutoAssemblyListener listener;
			public override void updateSelectionObserver(com.renvonix.utils.Selection selection, System.Object argument)
			{
				if (!listener.hasOperationApplied)
				{
					listener.setMultiSelecting(true);
				}
				listener.hasOperationApplied = false;
				if (listener.isAutoAssemblyFeasible())
				{
					listener.applyOperation();
				}
			}

			public AutoAssemblySelectionObserver(AutoAssemblyListener b)
			{
				listener = b;
			}
		}
	}
}
