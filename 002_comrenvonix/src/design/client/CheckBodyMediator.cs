using com.fenvovio.jgl;
using com.renvonix.executive;
using com.renvonix.net;
using com.renvonix.topology;
using com.renvonix.utils;

namespace com.renvonix.design.client
{
    /// <summary>
    /// Provides mechanism to facilitate the representation of a users changes to the a body of a part.
    /// </summary>
    public sealed class CheckBodyMediator : DesignMediator
    {
        /// <summary> Constants specifying body check accuracy. </summary>
        public const int ACCURACY_LOW = 10;
        public const int ACCURACY_MEDIUM = 30;
        public const int ACCURACY_HIGH = 50;
        public const int ACCURACY_VERYHIGH = 70;
        /// <summary> Constants specifying interest areas.</summary>
        public static readonly InterestArea SELECT_PROBLEM_TOPOLOGY = new InterestArea();
        public static readonly InterestArea SELECT_OK = new InterestArea();
        public static readonly InterestArea SELECT_TARGET = new InterestArea();
        /// <summary> The current check level.</summary>
        private int checkLevel;
        /// <summary> The current listing of topology that has failed a check in some way.</summary>
        private Array problemTopologyObjects;
        /// <summary> The description of how this object was checked for errors.</summary>
        private CheckTopologyDescription checkTopologyDescription;
        /// <summary> The current index into problemTopologyObjects.</summary>
        private int currentProbTopologyIndex;
        /// <summary> The body that should be checked. This variable is used
        ///  for bodies that are not owned by the current part design instance,
        ///  like review instances.</summary>
        private ISolidBody localBody;

        /// <summary>
        /// Constructs a new CheckBodyMediator controller in the given DesignContext.
        /// </summary>
        /// <param name="context">The design context.</param>
        public CheckBodyMediator(DesignContext context)
            : base(context)
        {
            // Medium accuracy is the starting level; the index of -1 means no problem object is
            // selected yet.
            checkLevel = ACCURACY_MEDIUM;
            problemTopologyObjects = new Array();
            checkTopologyDescription = new CheckTopologyDescription();
            currentProbTopologyIndex = -1;
            // A null local body means the part's own solid body is checked.
            localBody = null;
        }

        /// <summary>
        /// Populate the statistics list with the data generated from a CheckBody operation. 
        /// </summary>
        public void logProperties()
        {
            DesignContext context = getContext();
            DesignInstance designInstance = context.getCurrentDesign();
            if (designInstance is PartInstance)
            {
                PartInstance part = (PartInstance)designInstance;
                ISolidBody body = part.getSolidBody();
                if (body != null)
                {
                    Array topObjects = new Array();
                    // The description and problem list are cleared before refilling so results
                    // from an earlier check never mix with this one.
                    checkTopologyDescription.clear();
                    // Unlike apply, this always uses the part's own body and ignores any local
                    // body set for checking.
                    body.checkPhysicalAndMassProperties(checkLevel, topObjects, checkTopologyDescription);
                    problemTopologyObjects.clear();
                    ForwardIterator iter = topObjects.start();
                    while (!iter.atEnd())
                    {
                        problemTopologyObjects.add(iter.nextElement());
                    }
                    // The selection index is reset because positions from the previous result list
                    // no longer refer to the same objects.
                    currentProbTopologyIndex = -1;
                }
            }
        }

        public void setSolidBodyToCheck(ISolidBody localBody)
        {
            this.localBody = localBody;
        }

        /// <summary>
        /// Check the body. 
        /// </summary>
        public void apply()
        {
            DesignContext context = getContext();
            DesignInstance designInstance = context.getCurrentDesign();
            // This asserts a part is the current design; the part body is fetched even when a
            // local body will be checked instead.
            ErrorHandling.assert(designInstance is PartInstance);
            PartInstance part = (PartInstance)designInstance;
            ISolidBody body = part.getSolidBody();
            Array topObjects = new Array();
            checkTopologyDescription.clear();
            if (localBody != null)
            {
                // A body set through setSolidBodyToCheck, such as one from a review instance,
                // takes priority over the part's body.
                localBody.check(checkLevel, topObjects, checkTopologyDescription);
            }
            else if (body != null)
            {
                body.check(checkLevel, topObjects, checkTopologyDescription);
            }
            problemTopologyObjects.clear();
            ForwardIterator iter = topObjects.start();
            while (!iter.atEnd())
            {
                problemTopologyObjects.add(iter.nextElement());
            }
            currentProbTopologyIndex = -1;
            // After a check the interest area returns to the OK state rather than pointing at any
            // problem object.
            setCurrentInterestArea(SELECT_OK);
        }

        /// <summary>
        /// Indicates if the DesignMediator can commit at this time.
        /// </summary>
        /// <returns>True if the DesignMediator can commit, otherwise false.</returns>
        public override bool canCommit()
        {
            return true;
        }

        /// <summary>
        /// Sets the problem check level. 
        /// </summary>
        /// <param name="targetLevel"> The level, one of ACCURACY_LOW, ACCURACY_MEDIUM, 
        /// ACCURACY_HIGH, ACCURACY_VERYHIGH.</param>
        public void setCheckLevel(int targetLevel)
        {
            // Existing results are dropped first because they were produced at the previous
            // accuracy and would no longer match the new level.
            clearFields();
            // Only the four accuracy constants are accepted; other values such as 20 fail the
            // assertion.
            ErrorHandling.assert(targetLevel == ACCURACY_HIGH || targetLevel == ACCURACY_LOW || targetLevel == ACCURACY_MEDIUM || targetLevel == ACCURACY_VERYHIGH);
            checkLevel = targetLevel;
            noteChanges();
        }

        /// <summary>
        /// Gets the current check level.
        /// </summary>
        /// <returns> The check level, one of ACCURACY_LOW, ACCURACY_MEDIUM, 
        /// ACCURACY_HIGH, ACCURACY_VERYHIGH </returns>
        public int getCheckLevel()
        {
            return checkLevel;
        }

        /// <summary>   
        /// Gets the check body description object.
        /// </summary>
        /// <returns> The description of issues when checking this body.</returns>
        public CheckTopologyDescription getCheckTopologyDescription()
        {
            return checkTopologyDescription;
        }

        /// <summary>
        /// Gets the current collection of problem topology objects.
        /// </summary>
        /// <returns> The problem topology objects.</returns>
        public Container getProblemTopologyObjects()
        {
            return problemTopologyObjects;
        }

        /// <summary>
        /// Gets the current index into the problem topology objects collection.
        /// </summary>
        /// <returns> The index into collection.</returns>
        public int getCurrentProblemTopologyIndex()
        {
            return currentProbTopologyIndex;
        }

        /// <summary>
        /// Sets the current index into the problem topology objects collection. 
        /// </summary>
        /// <param name="value"> The index into collection.</param>
        public void setCurrentProblemTopologyIndex(int value)
        {
            // The index is not range-checked here; getCurrentProblemTopologyObject returns null
            // for an out-of-range value. Switching interest area presumably notifies on its own,
            // so noteChanges is only needed when the area is already the problem area.
            currentProbTopologyIndex = value;
            if (getCurrentInterestArea() != SELECT_PROBLEM_TOPOLOGY)
                setCurrentInterestArea(SELECT_PROBLEM_TOPOLOGY);
            else
                noteChanges();
        }

        /// <summary>
        /// Gets the current ITopologyObject from the problem topology objects.
        /// </summary>
        /// <returns> The topology object</returns>
        public ITopologyObject getCurrentProblemTopologyObject()
        {
            // The index must lie between 0 and size minus 1; for example with 3 problem objects,
            // indexes 0 to 2 return an object and -1 or 3 return null.
            if (currentProbTopologyIndex >= 0 && problemTopologyObjects.size() - 1 >= currentProbTopologyIndex)
            {
                ForwardIterator iter = problemTopologyObjects.start();
                return (ITopologyObject)iter.get(currentProbTopologyIndex);
            }
            return null;
        }
        /// <summary>
        /// Description Copied from class: ObjectSet
        /// Called when the OperationController becomes the active operation.
        /// </summary>
        public override void onActivate()
        {
            base.onActivate();
            // The local body is cleared on activation and deactivation so a body chosen in one
            // session is never checked in the next.
            localBody = null;
        }

        /// <summary>
        /// Called by deactivate() after updating and committing.
        /// </summary>
        public override void onDeactivate()
        {
            // Results are cleared before the base deactivation so no stale problem list survives
            // the mediator becoming inactive.
            clearFields();
            base.onDeactivate();
            localBody = null;
        }

        private void clearFields()
        {
            problemTopologyObjects.clear();
            checkTopologyDescription.clear();
        }
    }
}
