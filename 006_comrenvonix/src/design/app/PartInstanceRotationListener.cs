/*
 * Turns pointer drags in the design scene viewer into rotation of the selected assembly member,
 * because each drag update goes to rotateAssemblyMember with the current coordinates. The listener
 * registers under a fixed action name and activates itself when it is built. Clicks go to the base
 * handling, popup requests return false, and it reports itself as rotating, stackable and usable
 * with a space ball. The triad is allowed unless, in a design boolean context, the first selected
 * element resolves to a blank part.
 */
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.ui;
using com.renvonix.executive;
using com.renvonix.design.app;
using com.renvonix.design.ui;
using com.renvonix.design.client;
namespace com.renvonix.design.app
{
	public sealed class PartInstanceRotationListener : PartInstanceListener
	{
		/// <summary>
		/// activate is called at the end of construction, so the listener is live as soon as it
		/// exists and callers make no separate activation call.
		/// </summary>
		public PartInstanceRotationListener(DesignSceneViewer viewer) : 
				base(viewer, "ACTION_PartInstanceRotationListener")
		{
			this.activate();
		}
        public override void  executeClickCommand(int currentX, int currentY)
        {
            base.executeClickCommand(currentX, currentY);
        }
        /// <summary>
        /// Returning false means this command does no popup menu handling of its own.
        /// </summary>
        public override bool executePopupMenuCommand(int currentX, int currentY)
        {
            return false;
        }
		public override bool isPartRotating()
		{
			return true;
		}//isPartRotating

		/// <summary>
		/// {inheritDoc}
		///
		/// </summary>
		public override bool isStackable()
		{
			// can continue this command (add this instance to the stack)
            return true;
		}//isStackable

		/// <summary>
		/// {inheritDoc}
		///
		/// </summary>
		public override bool mayDisplayTriad()
		{
            // blank parts can't be triaded
            object firstElement = getContext().getCurrentFirstSelectedElement();
            // The flag starts false, so the triad is allowed when the context is not a design
            // boolean context or the selection is neither a part instance nor a topology instance.
            bool isBlankPart = false;
            if (getContext().getIsDesignBooleanContext())
            {
                if (firstElement is PartInstance)
                {
                    PartInstance instance = (PartInstance)firstElement;
                    IDesignMember member = instance.getMember();
                    // A part with no member counts as not blank, so the triad stays allowed.
                    if (member != null)
                    {
                        IDesignInclusion inc = member.getInclusion();
                        if (inc.isBlankPart())
                        {
                            isBlankPart = true;
                        }
                    }
                }

                else
                {
                    // A topology instance is judged by the part returned from getPart, using the
                    // same member and inclusion test as a part instance.
                    if (firstElement is TopologyInstance)
                    {
                        TopologyInstance instance = (TopologyInstance)firstElement;
                        IDesignMember member = instance.getPart().getMember();
                        if (member != null)
                        {
                            IDesignInclusion inc = member.getInclusion();
                            if (inc.isBlankPart())
                            {
                                isBlankPart = true;
                            }
                        }
                    }
                }
            }

            // Example: a selected part instance whose inclusion reports isBlankPart true gives
            // false, and any other selection gives true.
            return !isBlankPart;
		}//mayDisplayTriad

		/// <summary>
		/// {inheritDoc}
		///
		/// </summary>
        public override bool transformMemberUsingSpaceBall()
		{
			return true;
		}//transformMemberUsingSpaceBall

        /// <summary>
        /// Every drag movement goes to rotateAssemblyMember, so dragging with this listener rotates
        /// the member.
        /// </summary>
        public override void  updateDragLocation(int currentX, int currentY)
        {
            rotateAssemblyMember(currentX, currentY);
        }

}//end of class PartInstanceRotationListener
}
