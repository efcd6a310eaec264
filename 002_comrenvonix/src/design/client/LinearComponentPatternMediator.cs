/*
 * Edits a linear component pattern: one seed component copied along up to three directions (row,
 * column and layer), each with its own count, spacing and reverse flag. Every setting is held
 * twice, as a current value and as an original value. recordOriginalAttributes fills both from an
 * existing operation, while the setters and the nested SelectionHandler change only the current
 * ones, and areParamsChanged and arePropertiesChanged compare the two sets. SelectionHandler sends
 * each selection to the direction or seed slot named by the current interest area. getTransforms
 * turns the current settings into translations, and commitPendingChanges either modifies the
 * existing mating or adds a new one built by newOperation.
 */
using com.renvonix.design;
using com.renvonix.parametrics;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.utils;
using com.renvonix.net;
using com.fenvovio.jgl;
using com.ms.vjsharp.lang;
using java.lang;
using com.renvonix.design.client;

namespace com.renvonix.design.client
{
    /// <summary>
    /// Mediator for the linear case of a component pattern; the base class supplies the seed
    /// components, the context, the operation lookup and the activation lifecycle used here.
    /// </summary>
    public sealed class LinearComponentPatternMediator : ComponentPatternMediator
    {
        /// <summary>
        /// Interest areas that SelectionHandler compares against the current one, so it knows which
        /// slot a new selection fills.
        /// </summary>
        public static readonly InterestArea COMPONENT = new InterestArea("COMPONENT");
        public static readonly InterestArea ROWDIRECTION = new InterestArea("ROWDIRECTION");
        public static readonly InterestArea COLUMNDIRECTION = new InterestArea("COLUMNDIRECTION");
        public static readonly InterestArea LAYERDIRECTION = new InterestArea("LAYERDIRECTION");
        public static AngleUV defaultAngle;
        
        /// <summary>
        /// Current direction instances, changed by selection and by the setters; the original ones
        /// below keep what the existing operation had, so arePropertiesChanged can compare them by
        /// reference.
        /// </summary>
        private MatingInstance currentRowDirectionInstance;
        private MatingInstance currentColumnDirectionInstance;
        private MatingInstance currentLayerDirectionInstance;
        private MatingInstance originalRowDirectionInstance;
        private MatingInstance originalColumnDirectionInstance;
        private MatingInstance originalLayerDirectionInstance;
        /// <summary>
        /// Parameter objects that the pattern operation reads; the setters route new values into
        /// them through modifyParameterValue.
        /// </summary>
        private IIntegerParameter rowCount;
        private IIntegerParameter columnCount;
        private IIntegerParameter layerCount;
        /// <summary>
        /// Last value given to each count or spacing, kept apart from the parameter so
        /// areParamsChanged can compare it with the original value without reading the parameter.
        /// </summary>
        private System.Object rowCountValue;
        private System.Object columnCountValue;
        private System.Object layerCountValue;
        private System.Object originalRowCountValue;
        private System.Object originalColumnCountValue;
        private System.Object originalLayerCountValue;
        private IDoubleParameter rowSpacing;
        private IDoubleParameter columnSpacing;
        private IDoubleParameter layerSpacing;
        private System.Object rowSpacingValue;
        private System.Object columnSpacingValue;
        private System.Object layerSpacingValue;
        private System.Object originalRowSpacingValue;
        private System.Object originalColumnSpacingValue;
        private System.Object originalLayerSpacingValue;
        /// <summary>
        /// Reverse flags negate their direction vector in getTransforms and are passed unchanged to
        /// the operation.
        /// </summary>
        private bool rowDirectionReversed;
        private bool columnDirectionReversed;
        private bool layerDirectionReversed;
        private bool originalRowDirectionReversed;
        private bool originalColumnDirectionReversed;
        private bool originalLayerDirectionReversed;

        /// <summary>
        /// Listens to the context's current selection and writes the first selected element into
        /// whichever slot the current interest area names.
        /// </summary>
        public class SelectionHandler : SelectionObserver
        {
            private LinearComponentPatternMediator mediator;
            public override void updateSelectionObserver(Selection selection, System.Object argument)
            {
                // Skips events raised while selectCurrentInstances highlights the existing
                // operation's entities, so those selections do not overwrite current settings.
                if (mediator.isInitializing)
                    return;
                System.Object firstSelectedElement = selection.getFirstSelectedElement();
                InterestArea currentInterestArea = mediator.getCurrentInterestArea();
                // For each direction slot, an element that fails isValidDirection is ignored and
                // the previous direction stays, while an empty selection clears the slot.
                if (currentInterestArea.Equals(LinearComponentPatternMediator.ROWDIRECTION))
                {
                    if (firstSelectedElement != null)
                    {
                        if (mediator.isValidDirection(firstSelectedElement))
                        {
                            mediator.setRowDirectionInstance((MatingInstance)firstSelectedElement);
                        }
                    }
                    else
                    {
                        mediator.setRowDirectionInstance(null);
                    }
                    return;
                }
                if (currentInterestArea.Equals(LinearComponentPatternMediator.COLUMNDIRECTION))
                {
                    if (firstSelectedElement != null)
                    {
                        if (mediator.isValidDirection(firstSelectedElement))
                        {
                            mediator.setColumnDirectionInstance((MatingInstance)firstSelectedElement);
                        }
                    }
                    else
                    {
                        mediator.setColumnDirectionInstance(null);
                    }
                    return;
                }
                if (currentInterestArea.Equals(LinearComponentPatternMediator.LAYERDIRECTION))
                {
                    if (firstSelectedElement != null)
                    {
                        if (mediator.isValidDirection(firstSelectedElement))
                        {
                            mediator.setLayerDirectionInstance((MatingInstance)firstSelectedElement);
                        }
                    }
                    else
                    {
                        mediator.setLayerDirectionInstance(null);
                    }
                    return;
                }
                // A selected element that yields no valid component is ignored; an empty selection
                // resets the seed to an empty array.
                if (currentInterestArea.Equals(LinearComponentPatternMediator.COMPONENT))
                {
                    if (firstSelectedElement != null)
                    {
                        Sequence validComponent = mediator.getValidComponent(firstSelectedElement);
                        if (!validComponent.isEmpty())
                        {
                            mediator.setSeedComponent(validComponent);
                        }
                    }
                    else
                    {
                        mediator.setSeedComponent(new Array());
                    }
                }
                return;
            }
            public SelectionHandler(LinearComponentPatternMediator owner)
            {
                mediator = owner;
                if (owner == null)
                {
                    ObjectImpl.getClass(owner);
                }
            }

            public override System.String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Every field starts null or false; the parameters are filled later by createNewParameters
        /// for a new pattern or by recordOriginalAttributes for an existing one.
        /// </summary>
        public LinearComponentPatternMediator(DesignContext context) : base(context, Class.FromType(typeof(ILinearComponentPatternOperation)))
        {
            currentRowDirectionInstance = null;
            currentColumnDirectionInstance = null;
            currentLayerDirectionInstance = null;
            originalRowDirectionInstance = null;
            originalColumnDirectionInstance = null;
            originalLayerDirectionInstance = null;
            rowCount = null;
            columnCount = null;
            layerCount = null;
            rowCountValue = null;
            columnCountValue = null;
            layerCountValue = null;
            originalRowCountValue = null;
            originalColumnCountValue = null;
            originalLayerCountValue = null;
            rowSpacing = null;
            columnSpacing = null;
            layerSpacing = null;
            rowSpacingValue = null;
            columnSpacingValue = null;
            layerSpacingValue = null;
            originalRowSpacingValue = null;
            originalColumnSpacingValue = null;
            originalLayerSpacingValue = null;
            rowDirectionReversed = false;
            columnDirectionReversed = false;
            layerDirectionReversed = false;
            originalRowDirectionReversed = false;
            originalColumnDirectionReversed = false;
            originalLayerDirectionReversed = false;
        }

        public IIntegerParameter getColumnCount()
        {
            return columnCount;
        }

        public MatingInstance getColumnDirectionInstance()
        {
            return currentColumnDirectionInstance;
        }

        public IDoubleParameter getColumnSpacing()
        {
            return columnSpacing;
        }

        public bool getColumnDirectionReversed()
        {
            return columnDirectionReversed;
        }

        public IIntegerParameter getLayerCount()
        {
            return layerCount;
        }

        public MatingInstance getLayerDirectionInstance()
        {
            return currentLayerDirectionInstance;
        }

        public IDoubleParameter getLayerSpacing()
        {
            return layerSpacing;
        }

        public bool getLayerDirectionReversed()
        {
            return layerDirectionReversed;
        }

        public IIntegerParameter getRowCount()
        {
            return rowCount;
        }

        public MatingInstance getRowDirectionInstance()
        {
            return currentRowDirectionInstance;
        }

        public IDoubleParameter getRowSpacing()
        {
            return rowSpacing;
        }

        public bool getRowDirectionReversed()
        {
            return rowDirectionReversed;
        }

        /// <summary>
        /// A non-positive Integer is raised to 1 (for example 0 becomes 1). Any other object,
        /// including one that is not an Integer, is stored and forwarded as given.
        /// </summary>
        public void setColumnCount(System.Object columnCountValue)
        {
            if (columnCountValue is Integer && ((Integer)columnCountValue).intValue() <= 0)
                columnCountValue = new Integer(1);
            IParameter parameter = columnCount;
            System.Object value = this.columnCountValue = columnCountValue;
            modifyParameterValue(parameter, value);
        }

        /// <summary>
        /// Setting a direction only records it and calls noteChanges; the direction is checked for
        /// validity by the caller or later by isGeometryValid.
        /// </summary>
        public void setColumnDirectionInstance(MatingInstance newColumnDirectionInstance)
        {
            currentColumnDirectionInstance = newColumnDirectionInstance;
            noteChanges();
        }

        /// <summary>
        /// Spacing is not clamped, so zero or negative values reach the parameter and getTransforms
        /// as they are.
        /// </summary>
        public void setColumnSpacing(System.Object columnSpacingValue)
        {
            IParameter parameter = columnSpacing;
            System.Object value = this.columnSpacingValue = columnSpacingValue;
            modifyParameterValue(parameter, value);
        }

        public void setColumnDirectionReversed(bool targetVal)
        {
            columnDirectionReversed = targetVal;
            noteChanges();
        }

        /// <summary>
        /// Same clamp as setColumnCount: a non-positive Integer becomes 1 before it is stored and
        /// applied.
        /// </summary>
        public void setLayerCount(System.Object layerCountValue)
        {
            if (layerCountValue is Integer && ((Integer)layerCountValue).intValue() <= 0)
                layerCountValue = new Integer(1);
            IParameter parameter = layerCount;
            System.Object value = this.layerCountValue = layerCountValue;
            modifyParameterValue(parameter, value);
        }

        public void setLayerDirectionInstance(MatingInstance newLayerDirectionInstance)
        {
            currentLayerDirectionInstance = newLayerDirectionInstance;
            noteChanges();
        }

        public void setLayerSpacing(System.Object layerSpacingValue)
        {
            IParameter parameter = layerSpacing;
            System.Object value = this.layerSpacingValue = layerSpacingValue;
            modifyParameterValue(parameter, value);
        }

        public void setLayerDirectionReversed(bool targetVal)
        {
            layerDirectionReversed = targetVal;
            noteChanges();
        }

        /// <summary>
        /// Same clamp as setColumnCount: a non-positive Integer becomes 1 before it is stored and
        /// applied.
        /// </summary>
        public void setRowCount(System.Object rowCountValue)
        {
            if (rowCountValue is Integer && ((Integer)rowCountValue).intValue() <= 0)
                rowCountValue = new Integer(1);
            IParameter parameter = rowCount;
            System.Object value = this.rowCountValue = rowCountValue;
            modifyParameterValue(parameter, value);
        }

        public void setRowDirectionInstance(MatingInstance newRowDirectionInstance)
        {
            currentRowDirectionInstance = newRowDirectionInstance;
            noteChanges();
        }

        public void setRowSpacing(System.Object rowSpacingValue)
        {
            IParameter parameter = rowSpacing;
            System.Object value = this.rowSpacingValue = rowSpacingValue;
            modifyParameterValue(parameter, value);
        }

        public void setRowDirectionReversed(bool targetVal)
        {
            rowDirectionReversed = targetVal;
            noteChanges();
        }

        /// <summary>
        /// The handler is created once and reused, but it is registered with the context on every
        /// call.
        /// </summary>
        public override void activateSelectionObserver()
        {
            if (selectionObserver == null)
            {
                selectionObserver = new LinearComponentPatternMediator.SelectionHandler(this);
            }
            getContext().addCurrentSelectionObserver(selectionObserver);
            return;
        }

        /// <summary>
        /// Any count or spacing value still null counts as changed. Otherwise the result is true if
        /// any of the six differs from its original by Equals; for example, a row count of 3
        /// against an original of 2 gives true.
        /// </summary>
        public override bool areParamsChanged()
        {
            if (rowCountValue == null ||
                columnCountValue == null ||
                layerCountValue == null ||
                layerSpacingValue == null ||
                columnSpacingValue == null ||
                rowSpacingValue == null)
            {
                return true;
            }
            bool valuesChanged = !(rowCountValue.Equals(originalRowCountValue) &&
                columnCountValue.Equals(originalColumnCountValue) &&
                layerCountValue.Equals(originalLayerCountValue) &&
                rowSpacingValue.Equals(originalRowSpacingValue) &&
                columnSpacingValue.Equals(originalColumnSpacingValue) &&
                layerSpacingValue.Equals(originalLayerSpacingValue));
            return valuesChanged;
        }

        /// <summary>
        /// Directions are compared by reference, so a different instance for the same entity counts
        /// as a change. A null inclusion never counts as a seed change.
        /// </summary>
        public override bool arePropertiesChanged()
        {
            bool propertiesChanged = false;
            bool patternableChanged = false;
            bool nameChanged = hasNameChanged();
            // Reads the first seed component, so at least one seed must be present when this runs.
            DesignInstance designInstance = (DesignInstance)seedComponents.front();
            IPatternable patternable = designInstance.getOwner().getInclusion();
            if (patternable != null && !patternable.Equals(originalPatternable))
            {
                patternableChanged = true;
            }
            if (currentRowDirectionInstance != originalRowDirectionInstance ||
                currentColumnDirectionInstance != originalColumnDirectionInstance ||
                currentLayerDirectionInstance != originalLayerDirectionInstance ||
                rowDirectionReversed != originalRowDirectionReversed ||
                columnDirectionReversed != originalColumnDirectionReversed ||
                layerDirectionReversed != originalLayerDirectionReversed)
            {
                propertiesChanged = true;
            }
            return propertiesChanged || patternableChanged || nameChanged;
        }

        /// <summary>
        /// Requires all six parameters, valid counts and counts of at least 1; spacing values are
        /// not checked beyond being present.
        /// </summary>
        public override bool areParamsValid()
        {
            if (rowCount == null || columnCount == null || layerCount == null || layerSpacing == null || columnSpacing == null || rowSpacing == null)
            {
                return false;
            }
            if (!columnCount.isValid() || !layerCount.isValid() || !rowCount.isValid())
            {
                return false;
            }
            if (columnCount.getInteger().intValue() <= 0 || layerCount.getInteger().intValue() <= 0 || rowCount.getInteger().intValue() <= 0)
            {
                return false;
            }
            return true;
        }

        public sealed override void cancelPendingChanges()
        {
            base.cancelPendingChanges();
            return;
        }

        /// <summary>
        /// An existing operation gets its mating modified in place with the current name, seed and
        /// direction members, targets and flags. Otherwise a new operation is built from the
        /// current state and added as a new mating. Either way the mediator deactivates afterwards.
        /// </summary>
        public override void commitPendingChanges()
        {
            base.commitPendingChanges();
            if (operationAlreadyExists)
            {
                IComponentPatternOperation operation = getCurrentPatternOperation();
                Sequence seedComponents = getSeedComponents();
                DesignInstance designInstance = ((seedComponents == null) ? null : (DesignInstance)seedComponents.front());
                IPatternable patternable = designInstance.getOwner().getInclusion();
                IMating mating = getCurrentPatternOperation().getMating();
                // Each missing direction passes a null member and a null target.
                IMember member = ((currentRowDirectionInstance == null) ? null : currentRowDirectionInstance.getMember(true));
                IRemote getTarget = ((currentRowDirectionInstance == null) ? null : currentRowDirectionInstance.getTarget());
                IMember member1 = ((currentColumnDirectionInstance == null) ? null : currentColumnDirectionInstance.getMember(true));
                IRemote getTarget1 = ((currentColumnDirectionInstance == null) ? null : currentColumnDirectionInstance.getTarget());
                IMember member2 = ((currentLayerDirectionInstance == null) ? null : currentLayerDirectionInstance.getMember(true));
                IRemote getTarget2 = ((currentLayerDirectionInstance == null) ? null : currentLayerDirectionInstance.getTarget());
                getContext().getCurrentSession().modifyLinearPatternMating(getCurrentTransaction(), mating, getName(), patternable, member, 
                    getTarget, member1, getTarget1, member2, getTarget2, rowDirectionReversed, columnDirectionReversed, layerDirectionReversed);
            }
            else
            {
                IComponentPatternOperation newPatternOperation = newOperation();
                getContext().getCurrentSession().newMating(getCurrentTransaction(), newPatternOperation, getName());
            }
            deactivate();
            return;
        }

        /// <summary>
        /// Each count starts at 1, so a fresh pattern yields no copies until a count is raised.
        /// Each spacing starts at one display unit converted to model units.
        /// </summary>
        public override void createNewParameters()
        {
            double unit = displayToModelDistanceUnits(1.0);
            rowCountValue = new Integer(1);
            rowCount = getContext().getCurrentSession().newIntegerParameter(null, (Integer)rowCountValue);
            columnCountValue = new Integer(1);
            columnCount = getContext().getCurrentSession().newIntegerParameter(null, (Integer)columnCountValue);
            layerCountValue = new Integer(1);
            layerCount = getContext().getCurrentSession().newIntegerParameter(null, (Integer)layerCountValue);
            rowSpacingValue = new Double(1.0 * unit);
            rowSpacing = getContext().getCurrentSession().newDoubleParameter(null, (Double)rowSpacingValue);
            columnSpacingValue = new Double(1.0 * unit);
            columnSpacing = getContext().getCurrentSession().newDoubleParameter(null, (Double)columnSpacingValue);
            layerSpacingValue = new Double(1.0 * unit);
            layerSpacing = getContext().getCurrentSession().newDoubleParameter(null, (Double)layerSpacingValue);
        }

        /// <summary>
        /// The row direction is always required. Column and layer directions are needed only when
        /// their count exceeds 1; for example, with 3 rows, 1 column and 1 layer, only the row
        /// direction must be set and valid.
        /// </summary>
        public override bool isGeometryValid()
        {
            bool rowValid = currentRowDirectionInstance != null && this.isValidDirection(currentRowDirectionInstance);
            bool columnValid = (columnCount.getInteger().intValue() <= 1) || (currentColumnDirectionInstance != null && this.isValidDirection(currentColumnDirectionInstance));
            bool layerValid = (layerCount.getInteger().intValue() <= 1) || (currentLayerDirectionInstance != null && this.isValidDirection(currentLayerDirectionInstance));
            return rowValid && columnValid && layerValid;
        }

        /// <summary>
        /// Builds the operation from the first seed component's inclusion, the member and target of
        /// each direction (null for a missing one), the six parameter objects and the three reverse
        /// flags.
        /// </summary>
        public override IComponentPatternOperation newOperation()
        {
            DesignInstance designInstance = (DesignInstance)seedComponents.front();
            IPatternable patternable = designInstance.getOwner().getInclusion();
            IMember columnMember = (currentColumnDirectionInstance == null) ? null : currentColumnDirectionInstance.getMember();
            IRemote columnTarget = (currentColumnDirectionInstance == null) ? null : currentColumnDirectionInstance.getTarget();
            IMember layerMember = (currentLayerDirectionInstance == null) ? null : currentLayerDirectionInstance.getMember();
            IRemote layerTarget = (currentLayerDirectionInstance == null) ? null : currentLayerDirectionInstance.getTarget();
            IMember rowMember = (currentRowDirectionInstance == null) ? null : currentRowDirectionInstance.getMember();
            IRemote rowTarget = (currentRowDirectionInstance == null) ? null : currentRowDirectionInstance.getTarget();
            return getFactory().newLinearComponentPatternOperation(patternable, rowMember, rowTarget, columnMember, columnTarget, layerMember, layerTarget, rowCount, columnCount, layerCount, rowSpacing, columnSpacing, layerSpacing, rowDirectionReversed, columnDirectionReversed, layerDirectionReversed);
        }

        /// <summary>
        /// Only a new pattern gets a generated name; an existing one keeps the name it already has.
        /// </summary>
        public override void onActivate()
        {
            base.onActivate();
            if (!operationAlreadyExists)
            {
                setName(getNextPatternMatingName(99));
            }
            return;
        }

        /// <summary>
        /// Clears every parameter, value, direction and flag, so the next activation starts from
        /// nothing and does not compare against an earlier operation.
        /// </summary>
        public override void onDeactivate()
        {
            base.onDeactivate();
            columnCount = null;
            columnCountValue = null;
            originalColumnCountValue = null;
            layerCount = null;
            layerCountValue = null;
            originalLayerCountValue = null;
            rowCount = null;
            rowCountValue = null;
            originalRowCountValue = null;
            columnSpacing = null;
            columnSpacingValue = null;
            originalColumnSpacingValue = null;
            layerSpacing = null;
            layerSpacingValue = null;
            originalLayerSpacingValue = null;
            rowSpacing = null;
            rowSpacingValue = null;
            originalRowSpacingValue = null;
            currentRowDirectionInstance = null;
            originalRowDirectionInstance = null;
            currentColumnDirectionInstance = null;
            originalColumnDirectionInstance = null;
            currentLayerDirectionInstance = null;
            originalLayerDirectionInstance = null;
            rowDirectionReversed = false;
            columnDirectionReversed = false;
            layerDirectionReversed = false;
            originalRowDirectionReversed = false;
            originalColumnDirectionReversed = false;
            originalLayerDirectionReversed = false;
            return;
        }

        public override void onResetParameters()
        {
            base.onResetParameters();
            return;
        }

        public override void onSetParameters()
        {
            base.onSetParameters();
            return;
        }

        /// <summary>
        /// Loads each setting from the existing operation into both its current and original field,
        /// so that right afterwards nothing reports as changed.
        /// </summary>
        public override void recordOriginalAttributes()
        {
            base.recordOriginalAttributes();
            columnCount = getCurrentLinearPatternOperation().getColumnCount();
            columnCountValue = columnCount.getInteger();
            originalColumnCountValue = columnCountValue;
            layerCount = getCurrentLinearPatternOperation().getLayerCount();
            layerCountValue = layerCount.getInteger();
            originalLayerCountValue = layerCountValue;
            rowCount = getCurrentLinearPatternOperation().getRowCount();
            rowCountValue = rowCount.getInteger();
            originalRowCountValue = rowCountValue;
            rowDirectionReversed = getCurrentLinearPatternOperation().getRowDirectionReversed();
            originalRowDirectionReversed = rowDirectionReversed;
            columnDirectionReversed = getCurrentLinearPatternOperation().getColumnDirectionReversed();
            originalColumnDirectionReversed = columnDirectionReversed;
            layerDirectionReversed = getCurrentLinearPatternOperation().getLayerDirectionReversed();
            originalLayerDirectionReversed = layerDirectionReversed;
            columnSpacing = getCurrentLinearPatternOperation().getColumnSpacing();
            columnSpacingValue = columnSpacing.getDouble();
            originalColumnSpacingValue = columnSpacingValue;
            layerSpacing = getCurrentLinearPatternOperation().getLayerSpacing();
            layerSpacingValue = layerSpacing.getDouble();
            originalLayerSpacingValue = layerSpacingValue;
            rowSpacing = getCurrentLinearPatternOperation().getRowSpacing();
            rowSpacingValue = rowSpacing.getDouble();
            originalRowSpacingValue = rowSpacingValue;
            IMember member = getCurrentLinearPatternOperation().getRowDirectionMember();
            System.Object getTarget = getCurrentLinearPatternOperation().getRowDirectionTarget();
            // A direction whose stored member and target do not resolve to a MatingInstance
            // becomes null in both fields.
            System.Object findTarget = getContext().findTarget(member, getTarget);
            currentRowDirectionInstance = (!(findTarget is MatingInstance) ? null : (MatingInstance)findTarget);
            originalRowDirectionInstance = currentRowDirectionInstance;
            member = getCurrentLinearPatternOperation().getColumnDirectionMember();
            getTarget = getCurrentLinearPatternOperation().getColumnDirectionTarget();
            findTarget = getContext().findTarget(member, getTarget);
            currentColumnDirectionInstance = (!(findTarget is MatingInstance) ? null : (MatingInstance)findTarget);
            originalColumnDirectionInstance = currentColumnDirectionInstance;
            member = getCurrentLinearPatternOperation().getLayerDirectionMember();
            getTarget = getCurrentLinearPatternOperation().getLayerDirectionTarget();
            findTarget = getContext().findTarget(member, getTarget);
            currentLayerDirectionInstance = (!(findTarget is MatingInstance) ? null : (MatingInstance)findTarget);
            originalLayerDirectionInstance = currentLayerDirectionInstance;
            // The original seed is looked up as an inclusion in the current assembly, and its
            // included design becomes a seed component when found.
            originalPatternable = getCurrentPatternOperation().getPatternSeed();
            // Get the source design
            InclusionInstance findInclusion = ((AssemblyInstance)(getContext().getCurrentDesign())).findInclusion((IDesignInclusion)originalPatternable);
            if (findInclusion != null)
            {
                seedComponents.add(findInclusion.getIncludedDesign());
            }
            return;
        }

        /// <summary>
        /// Highlights the existing operation's directions and seed in the context without changing
        /// any fields. The locals shadow the fields of the same name.
        /// </summary>
        public override void selectCurrentInstances()
        {
            // Set before selecting so SelectionHandler ignores these selections; the finally block
            // clears it even if a lookup or select throws.
            isInitializing = true;
            try
            {
                if (operationAlreadyExists)
                {
                    ILinearComponentPatternOperation currentLinearPatternOperation = getCurrentLinearPatternOperation();
                    System.Object findTarget = getContext().findTarget(currentLinearPatternOperation.getRowDirectionMember(), currentLinearPatternOperation.getRowDirectionTarget());
                    MatingInstance currentRowDirectionInstance = (!(findTarget is MatingInstance) ? null : (MatingInstance)findTarget);
                    findTarget = getContext().findTarget(currentLinearPatternOperation.getColumnDirectionMember(), currentLinearPatternOperation.getColumnDirectionTarget());
                    MatingInstance currentColumnDirectionInstance = !(findTarget is MatingInstance) ? null : (MatingInstance)findTarget;
                    findTarget = getContext().findTarget(currentLinearPatternOperation.getLayerDirectionMember(), currentLinearPatternOperation.getLayerDirectionTarget());
                    MatingInstance currentLayerDirectionInstance = !(findTarget is MatingInstance) ? null : (MatingInstance)findTarget;
                    if (currentRowDirectionInstance != null)
                    {
                        getContext().select(currentRowDirectionInstance, false);
                    }
                    if (currentColumnDirectionInstance != null)
                    {
                        getContext().select(currentColumnDirectionInstance, false);
                    }
                    if (currentLayerDirectionInstance != null)
                    {
                        getContext().select(currentLayerDirectionInstance, false);
                    }
                    IPatternable patternSeed = currentLinearPatternOperation.getPatternSeed();
                    InclusionInstance findInclusion1 = ((AssemblyInstance)(getContext().getCurrentDesign())).findInclusion((IDesignInclusion)patternSeed);
                    if (findInclusion1 != null)
                    {
                        getContext().select(findInclusion1.getIncludedDesign(), false);
                    }
                }
            }
            finally
            {
                isInitializing = false;
            }
        }

        /// <summary>
        /// Takes the first selected element that is both a MatingInstance and a TopologyInstance
        /// and makes its owner the only seed component. If there is no such element, the seed is
        /// left as it was.
        /// </summary>
        public override void useCurrentSelection()
        {
            Sequence currentSelectedElements = getContext().getCurrentSelectedElements();
            ForwardIterator forwardIterator = currentSelectedElements.start();
            while (!forwardIterator.atEnd())
            {
                System.Object currentValue = forwardIterator.nextElement();
                if (currentValue is MatingInstance && currentValue is TopologyInstance)
                {
                    Array ownerComponents = new Array();
                    ownerComponents.add(((TopologyInstance)currentValue).getOwner());
                    setSeedComponent(ownerComponents);
                    break;
                }
            }
            return;
        }

        private ILinearComponentPatternOperation getCurrentLinearPatternOperation()
        {
            return (ILinearComponentPatternOperation)getCurrentOperation();
        }

        /// <summary>
        /// Accepts any axis, or an edge or face whose geometry has a symmetry axis. Anything that
        /// is not a MatingInstance becomes null here and so returns false.
        /// </summary>
        private bool isValidDirection(System.Object inputInstance)
        {
            MatingInstance matingInstance = inputInstance is MatingInstance ? (MatingInstance)inputInstance : null;
            bool valid;
            if (matingInstance is AxisInstance)
            {
                valid = true;
            }
            else if (matingInstance is EdgeInstance && ((EdgeInstance)matingInstance).getEdge().hasSymmetryAxis())
            {
                valid = true;
            }
            else if (matingInstance is FaceInstance && ((FaceInstance)matingInstance).getFace().hasSymmetryAxis())
            {
                valid = true;
            }
            else
            {
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Returns one translation per pattern copy, leaving out the seed's own position. For each
        /// row r, column c and layer l, each counted from 1, the offset is rowVector*(r-1)*rowStep
        /// plus columnVector*(c-1)*columnStep plus layerVector*(l-1)*layerStep.
        /// </summary>
        public override Sequence getTransforms()
        {
            Array transforms = new Array();
            VectorXYZ rowVector;
            VectorXYZ columnVector;
            VectorXYZ layerVector;
            int rows;
            int columns;
            int layers;
            double rowStep;
            double columnStep;
            double layerStep;
            int row;
            int column;
            int layer;
            VectorXYZ vector;
            Sequence result;
            // With no direction at all the list is empty, and the parameters are not read.
            if (currentRowDirectionInstance == null && currentColumnDirectionInstance == null && currentLayerDirectionInstance == null)
            {
                result = transforms;
            }
            else
            {
                // A missing direction gets a zero vector; its count is also forced to 1 further
                // down, so that zero vector always ends up scaled by 0.
                rowVector = ((currentRowDirectionInstance != null) ? getMatingInstanceDirection(currentRowDirectionInstance) : new VectorXYZ(0.0, 0.0, 0.0));
                columnVector = ((currentColumnDirectionInstance != null) ? getMatingInstanceDirection(currentColumnDirectionInstance) : new VectorXYZ(0.0, 0.0, 0.0));
                layerVector = ((currentLayerDirectionInstance != null) ? getMatingInstanceDirection(currentLayerDirectionInstance) : new VectorXYZ(0.0, 0.0, 0.0));
                if (rowDirectionReversed)
                {
                    rowVector = rowVector.negate();
                }
                if (columnDirectionReversed)
                {
                    columnVector = columnVector.negate();
                }
                if (layerDirectionReversed)
                {
                    layerVector = layerVector.negate();
                }
                rows = rowCount.getInteger().intValue();
                columns = columnCount.getInteger().intValue();
                layers = layerCount.getInteger().intValue();
                rowStep = rowSpacing.getDoubleValue();
                columnStep = columnSpacing.getDoubleValue();
                layerStep = layerSpacing.getDoubleValue();
                // Counts below 1 are raised to 1 here as well, so an out-of-range parameter still
                // yields at least the seed position.
                if (rows <= 0)
                {
                    rows = 1;
                }
                if (columns <= 0)
                {
                    columns = 1;
                }
                if (layers <= 0)
                {
                    layers = 1;
                }
                if (currentRowDirectionInstance == null)
                {
                    rows = 1;
                }
                if (currentColumnDirectionInstance == null)
                {
                    columns = 1;
                }
                if (currentLayerDirectionInstance == null)
                {
                    layers = 1;
                }
                // Example: 2 rows and 3 columns, with both directions set and a single layer, give
                // 6 positions. Skipping (1,1,1) leaves 5 transforms, and the one at row 2, column
                // 3 is rowVector*rowStep + columnVector*2*columnStep.
                for (row = 1; row <= rows; row++)
                {
                    for (column = 1; column <= columns; column++)
                    {
                        for (layer = 1; layer <= layers; layer++)
                        {
                            // Position (1,1,1) is the seed itself, so no transform is added for
                            // it.
                            if (layer != 1 || column != 1 || row != 1)
                            {
                                vector = rowVector.scale((row - 1) * rowStep).add(columnVector.scale((column - 1) * columnStep)).add(layerVector.scale((layer - 1) * layerStep));
                                transforms.pushBack(TransformXYZ.newTranslation(vector));
                            }
                        }
                    }
                }
                result = transforms;
            }
            return result;
        }
    }
}
