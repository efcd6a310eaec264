using System.ComponentModel;
using com.renvonix.engineering.client;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.design.client
{
	using ClientContext = com.renvonix.client.ClientContext;
	using Container = com.fenvovio.jgl.Container;

	/// <summary>
	/// Base mediator for design dialogs; holds the design context and converts distances between
	/// display and model units through the context's distance factory.
	/// </summary>
	abstract public class DesignMediator : EngineeringMediator
	{
		private DesignContext context = null;

		public DesignMediator(DesignContext context)
        : base(context.getMediatorContext(), context)
		{
			this.context = context;
		}

		public double displayToModelDistanceUnits(double displayValue)
		{
			// Display to model multiplies by the current conversion factor; with a factor of 25.4,
			// 2 display units become 50.8 model units.
			return displayValue * context.getDistanceFactory().getCurrentDisplayUnitConversionFactor();
		}

		public DesignContext getContext()
		{
			return context;
		}

		public IDesignSession getSession()
		{
			return context.getCurrentSession();
		}

		public double modelToDisplayDistanceUnits(double modelValue)
		{
			// Inverse of displayToModelDistanceUnits, so a round trip returns the input when the
			// factor is nonzero.
			return modelValue / context.getDistanceFactory().getCurrentDisplayUnitConversionFactor();
		}

        /// <summary>
        /// Undo while this mediator is active cancels the pending dialog changes, and true reports
        /// that undo was handled here.
        /// </summary>
        public virtual bool overrideUndo()
        {
            cancel();
            return true;
        }

        /// <summary>
        /// The default is to deselect all objects
        /// </summary>
        public virtual void removeAll()
        {
            context.clearSelection();
        }

        /// <summary>
        /// The default is to select all objects
        /// </summary>
        public virtual void selectAll(Container objects)
        {
            // Only a non-null empty container clears the selection; a null container is still
            // passed to selectAll.
            if (objects != null && objects.isEmpty())
            {
                context.clearSelection();
            }
            else
            {
                context.selectAll(objects, true);
            }
        }

		/// <summary>
		/// This allows the actual dialog to determine whether a popup menu should be
		/// shown for the current actions.  This will only be called on mouse buttons 2 events
		/// for Renvonix aware actions.
		/// </summary>		
		public virtual bool canShowPopup()
		{
			return true;
		}

		/// <summary>
		/// Called when the current mediator is activated
		/// </summary>
		public override void onActivate()
		{
			base.onActivate();

			// Registering as current mediator comes after the base activation so the context sees
			// a fully activated mediator.
			if (getContext() != null) getContext().setCurrentMediator(this);
		}

		/// <summary>
		/// Called when the current mediator is deactivated
		/// </summary>
		public override void onDeactivate()
		{
			// Design cleanup and clearing the current mediator happen before base deactivation,
			// while the session and context are still reachable.
			getContext().getCurrentSession().cleanUpDesign();
			getContext().setCurrentMediator(null);
			base.onDeactivate();
		}		
	}
}
