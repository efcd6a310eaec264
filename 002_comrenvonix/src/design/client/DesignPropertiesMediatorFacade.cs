/*
 * Groups the unit, dimension, general and big-assembly options mediators from the context behind
 * one object. It forwards every change from them to its own listeners and commits or cancels them
 * together. commit decides, from the apply target, which mediators write into a shared Profile,
 * whether the workspace and context are updated, and whether the user profile is saved. It then
 * resets and cancels all four.
 */
using java.util;
using com.renvonix.engineering.server;
using com.renvonix.engineering;
using com.renvonix.utils;
using com.renvonix.engineering.client;
using com.renvonix.client;
using com.renvonix.design.server;

namespace com.renvonix.design.client
{
    public class DesignPropertiesMediatorFacade : Notable
    {
        private DesignContext context;

		private DimensionOptionsMediator dimensionOptionsMediator;
		private PropertyGeneralOptionsMediator generalOptionsMediator;
		private UnitOptionsMediator unitOptionsMediator;
        private BigAssemblyPropertiesMediator bigAssemblyPropertiesMediator;

        /// <summary>
        /// One observer instance, shared by all four mediators, passes each change on to the
        /// facade.
        /// </summary>
        private Observer mediatorObserver;

		public DesignPropertiesMediatorFacade(DesignContext context)
		{			
			this.context = context;
            initializeMediators();
		}

		private void initializeMediators()
		{
			// --- Get all of the mediators
			unitOptionsMediator = context.getUnitOptionsMediator();
			// The observer is created on first use here, so unitOptionsMediator must be set up
			// first.
			unitOptionsMediator.addObserver(mediatorObserver = new DesignPropertiesMediatorFacadeObserver(this));

			dimensionOptionsMediator = context.getDimensionOptionsMediator();
			dimensionOptionsMediator.addObserver(mediatorObserver);			

			generalOptionsMediator = context.getGeneralOptionsMediator();
			generalOptionsMediator.addObserver(mediatorObserver);

            bigAssemblyPropertiesMediator = context.getBigAssemblyPropertiesMediator();
            bigAssemblyPropertiesMediator.addObserver(mediatorObserver);
		}

        public virtual void cancelChanges()
        {
			unitOptionsMediator.cancel();
			dimensionOptionsMediator.cancel();
            generalOptionsMediator.cancel();
            bigAssemblyPropertiesMediator.cancel();
        }

        public const int APPLY_TO_DOCUMENT = 0;
        public const int APPLY_TO_SYSTEM = 1;
        public const int APPLY_TO_BOTH = 2;

        public virtual void commit(int applyChangesTo)
        {
            // The literal 0 and 1 match APPLY_TO_DOCUMENT and APPLY_TO_SYSTEM. With 0, only
            // changed mediators write, the general options always write, the workspace and context
            // are updated and no profile is saved. With 1, the unit, dimension and big-assembly
            // mediators write regardless of changes, the general options and workspace are skipped
            // and the user profile is saved. With 2, all four write, the workspace is updated and
            // the profile is saved.
            bool onlyUpdateContexts = (applyChangesTo == 0);
			bool updateUserProfile = (applyChangesTo == 1);
			Profile profile = new Profile();

			if (unitOptionsMediator.hasDataChanged() || !onlyUpdateContexts) unitOptionsMediator.modifyProperties(applyChangesTo, profile);
			if (dimensionOptionsMediator.hasDataChanged() || !onlyUpdateContexts) dimensionOptionsMediator.modifyProperties(applyChangesTo, profile);
			if (bigAssemblyPropertiesMediator.hasDataChanged() || !onlyUpdateContexts) bigAssemblyPropertiesMediator.modifyProperties(applyChangesTo, profile);
			if (!updateUserProfile) generalOptionsMediator.modifyProperties(applyChangesTo, profile);

			if (!updateUserProfile)
			{
                context.getEngineeringSession().setWorkspaceProperties(profile);				
                context.updateProperties();
                context.getChangeAlerter().noteChanges();
			}

			if (!onlyUpdateContexts)
            {
                ClientContext.getSingleton().saveUserProfile();
            }

    		// After committing, the change flags are reset and every mediator is cancelled, so the
    		// next edit starts from stored values.
    		resetDataChanged();
            cancelChanges();
        }

        public override bool hasChanged()
        {
			// True when any one of the four mediators reports changed data.
			bool changed = (unitOptionsMediator.hasDataChanged() || dimensionOptionsMediator.hasDataChanged() || generalOptionsMediator.hasDataChanged() || bigAssemblyPropertiesMediator.hasDataChanged());
            return changed;
        }

        public virtual void resetDataChanged()
        {
			// Returns without effect while the unit mediator is null, as it is before
			// initializeMediators has set it.
			if (unitOptionsMediator == null) return;

			unitOptionsMediator.resetDataChanged();
			dimensionOptionsMediator.resetDataChanged();
			generalOptionsMediator.resetDataChanged();
            bigAssemblyPropertiesMediator.resetDataChanged();
        }

		//----------------------------------------------------------------
        // InnerClasses
        //    This class notifies the facade class that a change has 
        //    been made to a mediator
        //----------------------------------------------------------------
		public class DesignPropertiesMediatorFacadeObserver : Observer
        {	
		    private DesignPropertiesMediatorFacade target;

			public DesignPropertiesMediatorFacadeObserver(DesignPropertiesMediatorFacade target)
			{
				this.target = target;
			}

			public virtual void  update(Observable sender, System.Object argument)
			{
				// Passes the argument on to the facade's noteChanges, ignoring which mediator sent
				// it.
				target.noteChanges(argument);
			}
        }
    }
}
