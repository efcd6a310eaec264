using System;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.renvonix.utils;
using com.renvonix.net;
using com.renvonix.net.collaboration;
using com.renvonix.repository;
using com.renvonix.repository.client;
using com.renvonix.client;
using com.renvonix.geometry;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.engineering.client
{

    [JavaInterfaces("4;com/renvonix/net/IRemoteObserver;com/renvonix/utils/IExceptionHandler;com/renvonix/net/collaboration/ICollaborationContextHost;com/renvonix/engineering/client/IParserProvider;")]
    public abstract class EngineeringContext : Alerter, IRemoteObserver, IExceptionHandler, ICollaborationContextHost, IParserProvider
    {

        private RedlineMediator redlineMediator = null;
        private AnnotationWeldMediator annotationWeldMediator = null;
        private AnnotationFinishMediator annotationFinishMediator = null;
        private AnnotationSymbolMediator annotationSymbolMediator = null;
        private AnnotationGDTMediator annotationGDTMediator = null;
        private DatumTargetMediator datumTargetMediator = null;
        private DatumMediator datumMediator = null;
        private HoleCalloutMediator holeCalloutMediator = null;
        private TextNoteMediator textNoteMediator = null;

        private Sequence propertyMediators = new Array();
        private UnitOptionsMediator unitOptionsMediator = null;
        private AnnotationOptionsMediator annotationOptionsMediator = null;
        private DimensionOptionsMediator dimensionOptionsMediator = null;
        private DimensionStylesMediator dimensionStylesMediator = null;
        private EntityLayerOptionsMediator entityLayerOptionsMediator = null;
        private PropertyGeneralOptionsMediator generalOptionsMediator = null;
        private DimensionPropertiesMediator dimensionPropertiesMediator = null;
        private PDFPublishingMediator pdfPublishingMediator = null;

        private Router selectionRouter = new Router();
        private Router editingRouter = new Router();
        private Router popupRouter = new Router();
        private Router viewingRouter = new Router();
        private Router setLayerRouter = new Router();

        private Selection currentSelection = null;
        private Selection rolloverSelection = null;
        private Array selectionFilterCallbacks = new Array();
        private Object focusedTreeNodeObject = null;
        private bool useParentOfFocusedTreeNodeObject = false;

        private StandardEditAlerter editAlerter = new StandardEditAlerter();
        private StandardChangeAlerter changeAlerter = new StandardChangeAlerter();
        private bool canUndo = false;
        private bool canRedo = false;
        private UnaryFunction unlockedLayerFilter;

        private String userProfileKey = null;
        private Profile workspaceProperties = null;
        private CollaborationContextHolder collaborationContextHolder = null;
        private IEngineeringSession rootSession = null;
        private IEngineeringSession currentSession = null;
    
        private IThreadBroker updateThreadBroker = null;
        private EngineeringContext stackedContext = null;
        private EngineeringContext baseContext = null;
        private IRemoteObserver parentSessionObserver = null;
        private bool isPushed = false;
        private bool updateReached = false;

        private PointXYZ lastPickedPoint = null;

        private bool showConstraints = false;

        private bool allowConcurrentFeatureEdit = true;
        private bool activelyEditable = true; //this is the value that determines if the user can initiate edit.

        public readonly AutosaveContext autosaveContext;

        private MeasurementParser angleParser;
        private MeasurementParser distanceParser;
        private MeasurementParser volumeParser;

        /**
         * Constructor
         *
         * @param   updateThreadBroker  the update thread broker; may be null.
         * @param   userProfileKey      the key of this context in the user profile.
         */
        public EngineeringContext(IThreadBroker updateThreadBroker, String userProfileKey)
            : this()
        {
            // Registers this instance before any mediator is built, so every mediator is created
            // against a context that is already registered.
            ApplicationContext.addTraceableObject(this);

            this.updateThreadBroker = updateThreadBroker;
            this.userProfileKey = userProfileKey;

            unitOptionsMediator = new UnitOptionsMediator(this);
        
            dimensionOptionsMediator = new DimensionOptionsMediator(this);

            dimensionStylesMediator = new DimensionStylesMediator(this);

            annotationOptionsMediator = new AnnotationOptionsMediator(this);

            entityLayerOptionsMediator = new EntityLayerOptionsMediator(this);

            generalOptionsMediator = new PropertyGeneralOptionsMediator(this);

            dimensionPropertiesMediator = new DimensionPropertiesMediator(this);

            pdfPublishingMediator = new PDFPublishingMediator(this);
        }

        /// <summary>
        /// Runs before the two-argument constructor's body. The filter, autosave context and
        /// parsers all hold this partly built instance.
        /// </summary>
        public EngineeringContext()
        {
            unlockedLayerFilter = new UnlockedFilter(this);
            autosaveContext = new AutosaveContext(this);
            angleParser = new AngleParser(this);
            distanceParser = new DistanceParser(this);
            volumeParser = new VolumeParser(this);
        }

        public abstract String getPropertyKey();

        /// <summary>
        /// Sealed so that every update passes through one place. With no broker, the update runs on
        /// the caller's thread. Otherwise it is handed to the broker, and the synchronized
        /// internalUpdate runs on the broker's thread.
        /// </summary>
        public void update(IRemoteObservable observable, Object argument)
        {
            //we need to have a method that doesn't require synchronized so that this method
            //is not blocked by a problem in the virtual machine.
            if (updateThreadBroker == null)
            {
                internalUpdate(observable, argument);
            }
            else
            {
                // The first argument is null. VisitUpdateHandler receives the observable and the
                // argument as its two parameters.
                updateThreadBroker.execute(null, new VisitUpdateHandler(this), observable, argument);
            }
        }

        public virtual bool preprocessException(java.lang.Throwable exception)
        {
            return false;
        }

        public virtual CollaborationContextHolder getCollaborationContextHolder()
        {
            return collaborationContextHolder;
        }

        public AnnotationOptionsMediator getAnnotationOptionsMediator()
        {
            return annotationOptionsMediator;
        }


        /// <summary>
        /// Builds a new manager from getEntityLayers on every call, so each visibility or lock
        /// check sees the current layer list.
        /// </summary>
        public virtual EntityLayerManager getLayerManager()
        {
            EntityLayerManager manager = new EntityLayerManager(false);
            manager.setEntityLayers(getEntityLayers());
            return manager;
        }
    
        /**
         *
         *  Returns a collection containing the selected elements that are in
         *  unlocked layers. The Selection instance used to track the current
         *  selected elements may contain the elements in any order. Some elements
         *  may be in layers that are hidden. Some elements may be in layers that
         *  are locked.
         *
         * @return a sequence containing the elements currently selected that
         *         are in unlocked layers. The elements may be in hidden layers.
         */
        public virtual Sequence getUnlockedLayerSelectedElements()
        {
            Sequence list = new DList();
            ForwardIterator it = getCurrentSelectedElements().start();

            while (!(it.atEnd()))
            {
                Object candidate = passThroughUnlockedLayerFilter(it.nextElement());
                if (candidate != null)
                    list.add(candidate);
            }

            return list;
        }

        public void addCurrentSelectionObserver(SelectionObserver observer)
        {
            currentSelection.addObserver(observer);
            observer.reset(currentSelection);
        }

        public void addRolloverObserver(SelectionObserver observer)
        {
            rolloverSelection.addObserver(observer);
        }

        /**
         * Adds the specified callback to the set of callbacks that is consulted to establish whether or not a
         * given object may be selected.
         * <p>
         * This method only has an affect on the stackedContext if isStacked() returns true.
         * </p>
         *
         * @param filterCallback the callback to add.
         * @see #removeSelectionFilterCallback(UnaryPredicate)
         * @see #canSelectObject(Object)
         */
        public virtual void addSelectionFilterCallback(UnaryPredicate filterCallback)
        {
            if (stackedContext != null)
            {
                stackedContext.addSelectionFilterCallback(filterCallback);
            }
            else
            {
                selectionFilterCallbacks.add(filterCallback);
            }
        }

        /**
         * Filters the non-rollover selections in this context with the specified selection filter candidate.
         * Only the objects that pass the filter candidate are selected.
         *
         * @param filter the selection filter candidate
         * @see UnaryPredicate
         */
        public virtual void applySelectionFilter(UnaryPredicate filter)
        {
            if (stackedContext != null)
            {
                stackedContext.applySelectionFilter(filter);
            }
            else
            {
                startSelectingCurrent();
                ForwardIterator it = currentSelection.getSelectedElements().start();
                Array pickedList = new Array();
                while (it.hasMoreElements())
                {
                    Object candidate = it.nextElement();
                    if (filter.execute(candidate))
                    {
                        pickedList.add(candidate);
                    }
                }
                currentSelection.clear();
                // Re-added with clearFirst true. This goes back through select(), so connectors
                // and the selection filter callbacks apply again.
                selectAll(pickedList, true);
                stopSelectingCurrent();
            }
        }

        /**
         * Returns true if the system may create a custom symbol. Subclasses may
         * override this method to restrict authorization.
         *
         * @return true if creating a custom symbol is permitted.
         */
        public virtual bool canCreateCustomSymbol()
        {
            return true;
        }
    
        /**
         * Returns true if the specified object may be selected.
         *
         * @param candidate the object to select
         * @return true if the object may be selected.
         */
        public virtual bool canSelectObject(Object candidate)
        {
            bool result = false;
            if (candidate == null)
            {
                result = true;
            }
            else
            {
                // Uses the stacked context's callbacks while one is pushed, so filters added
                // during a command apply to it.
                ForwardIterator it = getSelectionFilterCallbacks().start();
                bool candidateIsValid = isVisible(candidate);
                while (it.hasMoreElements() && (candidateIsValid == true))
                {
                    candidateIsValid = ((UnaryPredicate)it.nextElement()).execute(candidate);
                }
                result = candidateIsValid;
            }
            return result;
        }

        /**
         *
         * @param candidate the object to rollover
         * @return true if the object may be selected.
         */
        public virtual bool canRolloverObject(Object candidate)
        {
            return canSelectObject(candidate);
        }

        /**
         * Returns true if the specified candidate can be selected to show popup
         * menu. Sub classes may override this method to grant authorization.
         *
         * @param candidate the object to show popup
         * @return true if the object can be selected to show popup menu.
         */
        public virtual bool canShowPopupMenu(Object candidate)
        {
            return true;
        }

        /**
         * Clear the current selection and rollover selection.
         */
        public void clearSelection()
        {
            clearSelection(true);
        }

        /**
         * Clear the current selection and rollover selection.
         */
        public void clearSelection(bool clearLater)
        {
            if (currentSelection != null)
            {
                currentSelection.clear(clearLater);
            }
            if (rolloverSelection != null)
            {
                rolloverSelection.clear(clearLater);
            }
        }

        /**
         *
         * @return the number of objects in the added elements.
         */
        public int countCurrentAddedElements()
        {
            return currentSelection.countAddedElements();
        }

        /**
         *
         * @return the number of objects in the removed elements.
         */
        public int countCurrentRemovedElements()
        {
            return currentSelection.countRemovedElements();
        }

        /**
         *
         * @return the number of objects in the selected elements.
         */
        public int countCurrentSelectedElements()
        {
            return currentSelection.countSelectedElements();
        }

        /// <summary>
        /// Closes the stacked context first, then either pops this one or, for a base context,
        /// tears down the observers and sessions. A stacked context only pops, because the
        /// selections and sessions it holds belong to the base.
        /// </summary>
        public void close()
        {
            if (stackedContext != null)
            {
                stackedContext.popContext();
            }
            if (baseContext != null)
            {
                popContext();
            }
            else
            {
                // Observers are removed before clearing, so the clear does not notify listeners
                // that are already being torn down.
                currentSelection.deleteObservers();
                currentSelection.clear();

                rolloverSelection.deleteObservers();
                rolloverSelection.clear();
                selectionFilterCallbacks.clear();

                // A failure while detaching from a session is reported but not thrown, so nulling
                // the references and running onClose still happen.
                try
                {
                    if (rootSession != null)
                    {
                        // The parent-session observer was registered on the root session's parent
                        // in setRootEngineeringSession, so it is removed from that same object.
                        if (parentSessionObserver != null && rootSession.getRootSession() != null)
                        {
                            rootSession.getRootSession().deleteObserver(parentSessionObserver);
                        }
                        rootSession.deleteObserver(this);
                    }
                    if (currentSession != null)
                    {
                        currentSession.deleteObserver(this);
                    }
                }
                catch (System.Exception ex)
                {
                    java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(ex);
                    ApplicationContext.report(throwable, false, false);
                }
                parentSessionObserver = null;
                rootSession = null;
                currentSession = null;
                onClose();
            }
        }



        /**
         * Determines whether the specified target should be a child of the parentOperation.
         * <p>
         * Do not use EngineeringContext (= baseContext) for process selection.
         * Always use StackedContext to support local sub-command execution (highlighting of the command selection)
         * </p>
         * @param   childOperation  the object to make a child of parentOperation.
         * @param   parentOperation the object that is to be the parent of the child or either can
         *          be null.
         * @return  <code>true</code> if the specified target is a child of the parentOperation.
         */
        public bool editChildState(Object childOperation, Object parentOperation)
        {
            // noteStartChange returns false in this class. Only an override that returns true gets
            // a matching noteStopChange call, and the finally block makes sure that call happens
            // even if routing throws.
            bool trackingChanges = noteStartChange();
            bool result = false;

            try
            {
                // The stacked context gets the first chance. If it does not handle the request,
                // the base routes it through its own editing router.
                if (stackedContext != null)
                {
                    result = stackedContext.editChildState(childOperation, parentOperation);
                }

                if (!result && canEditObject(parentOperation))
                {
                    // The parent is the routing key and the child is the argument. Editability is
                    // checked on the parent only.
                    result = editingRouter.execute(parentOperation, childOperation);
                }
            }
            finally
            {
                if (trackingChanges == true)
                {
                    noteStopChange();
                }
            }
            return result;
        }

        /**
         * Edits the specified target. The meaning of the hint is context dependent.
         *
         * @param   target  the object to edit.
         * @param   hint    context dependent.
         * @return  true if the context knows what to do with the object.
         */
        public bool editObject(Object target, bool hint)
        {
            bool trackingChanges = noteStartChange();
            bool result = false;
            try
            {
                if (stackedContext != null)
                {
                    result = stackedContext.editObject(target, hint);
                }
                if (!result)
                {
                    if (canEditObject(target))
                    {
                        result = editingRouter.execute(target, hint ? java.lang.Boolean.TRUE : java.lang.Boolean.FALSE);
                    }
                    else
                    {
                        result = viewingRouter.execute(target, hint ? java.lang.Boolean.TRUE : java.lang.Boolean.FALSE);
                    }
                }
            }
            finally
            {
                if (trackingChanges == true)
                {
                    noteStopChange();
                }
            }
            return result;
        }

        /// <summary>
        /// Inside a collaboration, the collaboration decides whether editing is allowed, and the
        /// local activelyEditable flag is ignored.
        /// </summary>
        public virtual bool canEdit()
        {
            CollaborationContext collaborationContext = collaborationContextHolder.getCollaborationContext();
            bool canEdit;
            if (collaborationContext != null)
            {
                canEdit = collaborationContext.canEdit();
            }
            else
            {
                canEdit = activelyEditable;
            }
            return canEdit;
        }

        /// <summary>
        /// True if this context has an editing connector for the target's class, or if the stacked
        /// context can edit it. A null target can only be edited through a stacked context.
        /// </summary>
        public virtual bool canEditObject(Object target)
        {
            bool result;
            if ((target != null && editingRouter.isRouteConnectorAvailable(target)) || ((stackedContext != null) && stackedContext.canEditObject(target)))
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }
    
        /**
         * This method tells us that the engineering session being edited has been modified
         * after it was last autosaved.
         */
        public virtual bool isSessionModifiedAfterAutosave()
        {
            bool result = false;
            if (currentSession != null)
            {
                result = currentSession.isDirtyAfterAutosave();
            }
            return result;
        }
    
        public virtual bool canAutoSave()
        {

            return true;
        }
    
        public virtual void onNormalSave()
        {
            autosaveContext.onNormalSave();
        }
    
        public MeasurementFactory getAngleFactory()
        {
            return currentSession.getEngineeringWorkspace().getAngleFactory();
        }
    
        public MeasurementParser getAngleParser()
        {
            return angleParser;
        }

        public MeasurementFactory getMassFactory()
        {
            return currentSession.getEngineeringWorkspace().getMassFactory();
        }

        public virtual AnnotationOptions getAnnotationOptions()
        {
            return (rootSession == null) ? null : rootSession.getAnnotationOptions();
        }

        public AnnotationWeldMediator getAnnotationWeldMediator()
        {
            return annotationWeldMediator;
        }

        public AnnotationFinishMediator getAnnotationFinishMediator()
        {
            return annotationFinishMediator;
        }

        public AnnotationGDTMediator getAnnotationGDTMediator()
        {
            return annotationGDTMediator;
        }


        public AnnotationSymbolMediator getAnnotationSymbolMediator()
        {
            return annotationSymbolMediator;
        }

        /**
            *
            * @return the base context or null if this context is not stacked on a base.
        */
        public EngineeringContext getBaseContext()
        {
            return baseContext;
        }

        public Selection getCurrentSelection()
        {
            return currentSelection;
        }

        public virtual RepositoryVersionReference getCurrentVersion()
        {
            return currentSession.getEngineeringWorkspace().getCurrentVersion();
        }

        public DatumMediator getDatumMediator()
        {
            return datumMediator;
        }

        public DatumTargetMediator getDatumTargetMediator()
        {
            return datumTargetMediator;
        }

        public virtual DimensionStyle getDefaultDimensionStyle()
        {
            return (rootSession == null) ? null : rootSession.getDefaultDimensionStyle();
        }
    
        public virtual MeasurementFactory getDimensionDistanceFactory()
        {
            return getDistanceFactory();
        }
    
        public DimensionPropertiesMediator getDimensionPropertiesMediator()
        {
            return dimensionPropertiesMediator;
        }

        public PDFPublishingMediator getPDFPublishingMediator()
        {
            return pdfPublishingMediator;
        }

        public virtual MeasurementParser getDistanceParser()
        {
            return distanceParser;
        }

        public virtual MeasurementFactory getDistanceFactory()
        {
            return currentSession.getEngineeringWorkspace().getDistanceFactory();
        }

        public virtual MeasurementFactory getDualDistanceFactory()
        {
            return currentSession.getEngineeringWorkspace().getDualDistanceFactory();
        }

        public TextNoteMediator getTextNoteMediator()
        {
            return textNoteMediator;
        }

        /**
         *
         * @return the change alerter
         */
        public StandardChangeAlerter getChangeAlerter()
        {
            return changeAlerter;
        }

        /**
         *
         * @return the currentAddedElements collection.
         */
        public Set getCurrentAddedElements()
        {
            return currentSelection.getAddedElements();
        }

        /**
         * Returns the first selected element in the current selection, or returns
         * null if there are no selected elements in the current selection.
         *
         * @return the first selected element in the current selection.
         */
        public Object getCurrentFirstSelectedElement()
        {
            return currentSelection.getFirstSelectedElement();
        }

        /**
         *
         * @return the currentRemovedElements collection.
         */
        public Set getCurrentRemovedElements()
        {
            return currentSelection.getRemovedElements();
        }

        /**
         *
         * @return the currentSelectedElements collection.
         */
        public Sequence getCurrentSelectedElements()
        {
            return currentSelection.getSelectedElements();
        }

        /**
         * 
         * @return the set of currently selected BlockDimensions.
         */
        public Sequence getCurrentSelectedBlockDimensions()
        {
            Sequence result;
            Sequence selectedElements = currentSelection.getSelectedElements();
            Sequence dimensions = new Array();
            java.util.Enumeration enumr = selectedElements.elements();
            Object element;
            while (enumr.hasMoreElements())
            {
                element = enumr.nextElement();
                if (element is IBlockDimension)
                    dimensions.add(element);
            }
            result = dimensions;
            return result;
        }

        public MeasurementFormat getDefaultAngleFormat()
        {
            return getAngleFactory().newFormat();
        }

        public MeasurementFormat getDefaultMassFormat()
        {
            return getMassFactory().newFormat();
        }

        public MeasurementFormat getDefaultDistanceFormat()
        {
            MeasurementFormat result = getDistanceFactory().newFormat();
            prepareDistanceMeasurementFormat(result);
            return result;
        }

        public virtual MeasurementFormat getDefaultDistanceFormatForRootWorkspace()
        {
            return getDefaultDistanceFormat();
        }

        /// <summary>
        /// Starts from the distance format and adds the diameter symbol from the root's default
        /// dimension style. It needs a root session.
        /// </summary>
        public MeasurementFormat getDefaultDiametricFormat()
        {
            MeasurementFormat result = getDefaultDistanceFormat();
            result.setPrefixString(rootSession.getDefaultDimensionStyle().diameterSymbol);
            prepareDistanceMeasurementFormat(result);
            return result;
        }

        /// <summary>
        /// Same as the diametric format, but with the radius symbol as the prefix.
        /// </summary>
        public MeasurementFormat getDefaultRadialFormat()
        {
            MeasurementFormat result = getDefaultDistanceFormat();
            result.setPrefixString(rootSession.getDefaultDimensionStyle().radiusSymbol);
            prepareDistanceMeasurementFormat(result);
            return result;
        }

        public MeasurementFormat getDefaultVolumeFormat()
        {
            return getVolumeFactory().newFormat();
        }

        public DimensionOptionsMediator getDimensionOptionsMediator()
        {
            return dimensionOptionsMediator;
        }

        public DimensionStylesMediator getDimensionStylesMediator()
        {
            return dimensionStylesMediator;
        }

        public PropertyGeneralOptionsMediator getGeneralOptionsMediator()
        {
            return generalOptionsMediator;
        }

        /**
         *
         * @return the edit alerter
         */
        public StandardEditAlerter getEditAlerter()
        {
            return editAlerter;
        }

        /**
         *
         * @return currentSession
         */
        public IEngineeringSession getEngineeringSession()
        {
            return currentSession;
        }

        /**
         * Returns the object associated with the focused tree node.
         *
         * @return object associated with focussed tree node.
         */
        public virtual Object getFocusedTreeNodeObject()
        {
            return focusedTreeNodeObject;
        }

        public virtual AutosaveContext getAutosaveContext()
        {
            return this.autosaveContext;
        }

        /**
         * Returns whether or not to use parent (of the focused tree node's object object) as root.
         * @return boolean use parent of focused tree node object as root for general tree viewer.
         */
        public virtual bool getUseParentOfFocusedTreeNodeObject()
        {
            return useParentOfFocusedTreeNodeObject;
        }
    
        /**
         * Removes the tree node object.
         *
         */
        public virtual void clearFocusedTreeNodeObject()
        {
            focusedTreeNodeObject = null;
            useParentOfFocusedTreeNodeObject = false;
        }

        /**
         * Sets the object ofthe focused tree node .
         *
         * @param targetObject tree node object
         * @param useParentOfFocusedObject use parent as root for the target object
         */
        public virtual void setFocusedTreeNodeObject(Object targetObject, bool useParentOfFocusedObject)
        {
            focusedTreeNodeObject = targetObject;
            useParentOfFocusedTreeNodeObject = useParentOfFocusedObject;
        }

        public virtual HoleCalloutMediator getHoleCalloutMediator()
        {
            return holeCalloutMediator;
        }

        public PointXYZ getLastPickedPoint()
        {
            return lastPickedPoint;
        }
    
        /**
         *
         * @return the current EntityLayerOptionsMediator instance, never null.
         */
        public EntityLayerOptionsMediator getEntityLayerOptionsMediator()
        {
            return entityLayerOptionsMediator;
        }

        /**
         *
         * @return the current popup router.
         * @see Router
         * @see RouteConnector
         */
        public virtual Router getPopupRouter()
        {
            return popupRouter;
        }

        /**
         * Get the current RedlineMediator.
         *
         * @return the current RedlineMediator.
         */
        public virtual RedlineMediator getRedlineMediator()
        {
            return redlineMediator;
        }

        /**
         * Returns the first selected element in the rollover selection, or returns
         * null if there are no selected elements in the rollover selection.
         *
         * @return the first selected element in the rollover selection.
         */
        public Object getRollover()
        {
            return (rolloverSelection == null) ? null : rolloverSelection.getFirstSelectedElement();
        }
    
        public Object getRolloverUnlocked()
        {
            return passThroughUnlockedLayerFilter(rolloverSelection.getFirstSelectedElement());
        }

        /**
         *
         * @return   rootSession.
         */
        public IEngineeringSession getRootEngineeringSession()
        {
            return rootSession;
        }

        /**
         *
         * @return  all selection filters.
         */
        public virtual Sequence getSelectionFilterCallbacks()
        {
            Sequence result;
            if (stackedContext != null)
            {
                result = stackedContext.getSelectionFilterCallbacks();
            }
            else
            {
                result = selectionFilterCallbacks;
            }
            return result;
        }

        public virtual bool getShowConstraints()
        {
            return showConstraints;
        }

        /**
         *
         * @return the show dimension units setting from the unit options, never null.
         */
        public virtual bool getShowDimensionUnits()
        {
            return getUnitOptions().getShowDimensionUnits();
        }

        public virtual bool getShowStatus(String key)
        {
            // Looks up the key under this context's property key. A missing value counts as true.
            // A stored value of any type other than Boolean would fail the cast.
            Object value = ClientContext.getSingleton().getUserProfile().getValue(getPropertyKey() + '\\' + key);
            return ((value == null) || ((java.lang.Boolean)value).booleanValue());
        }

        public virtual java.lang.Boolean getGeneralOptionBoolean(String key)
        {
            Object value = ClientContext.getSingleton().getUserProfile().
                         getValue(IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY + '\\' + key);
            // Returns null for a missing value or one of another type, so callers must supply
            // their own default.
            return (value is java.lang.Boolean) ? (java.lang.Boolean)value : null;
        }

        public virtual java.lang.Integer getGeneralOptionInteger(String key)
        {
            Object value = ClientContext.getSingleton().getUserProfile().
                        getValue(IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY + '\\' + key);
            return (value is java.lang.Integer) ? (java.lang.Integer)value : null;
        }

        /**
         *
         * @return the stackedContext, null if not stacked.
         */
        public EngineeringContext getStackedContext()
        {
            return stackedContext;
        }

        /**
         *
         * @return the unit options, or null if there is no root session.
         */
        public virtual UnitOptions getUnitOptions()
        {
            return (rootSession == null) ? null : rootSession.getUnitOptions();
        }

        /**
         *
         * @return the current UnitOptionsMediator instance, never null.
         */
        public UnitOptionsMediator getUnitOptionsMediator()
        {
            return unitOptionsMediator;
        }

        /**
         *
         * @return  the user profile key
         */
        public virtual String getUserProfileKey()
        {
            return userProfileKey;
        }

        /**
         *
         * @return  the update thread
         */
        public virtual IThreadBroker getUpdateThreadBroker()
        {
            return updateThreadBroker;
        }

        public MeasurementParser getVolumeParser()
        {
            return volumeParser;
        }

        public MeasurementFactory getVolumeFactory()
        {
            return currentSession.getEngineeringWorkspace().getVolumeFactory();
        }

        /**
         * Get the value, for the given key, from the workspace properties.
         * @param key Preferences key.
         * @return value for the given key.
         */
        public Object getWorkspaceProperty(String key)
        {
            return workspaceProperties.getValue(key);
        }

        /// <summary>
        /// Holding the baton while handing it on does not count, so editing rights end as soon as a
        /// pass starts.
        /// </summary>
        public virtual bool isBatonHolder()
        {
            CollaborationContext collaborationContext = collaborationContextHolder.getCollaborationContext();
            bool result;
            if ((collaborationContext != null) && collaborationContext.isBatonHolder() && (!collaborationContext.isPassingBaton()))
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /**
         * Is this context current in collaboration.
         */
        public virtual bool isCollaborating()
        {
            CollaborationContext collaborationContext = collaborationContextHolder.getCollaborationContext();
            bool result;
            if ((collaborationContext != null) && (!collaborationContext.isTerminated()))
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /**
         * Returns true if, when in collaboration mode, this context is in the process of passing
         * the baton.
         *
         * @return true if, when in collaboration mode, this context is in the process of passing
         * the baton
         */
        public virtual bool isPassingBaton()
        {
            CollaborationContext collaborationContext = collaborationContextHolder.getCollaborationContext();
            bool result;
            if ((collaborationContext != null) && collaborationContext.isPassingBaton())
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /**
         *
         * @param   target  the object to test
         * @return  true if the specified target is presently selected.
         */
        public bool isCurrentlySelected(Object target)
        {
            return currentSelection.isSelected(target);
        }

        public virtual bool isAllowingConcurrentFeatureEdit()
        {
            return allowConcurrentFeatureEdit;
        }
      
        /**
         * Check if given object is visible. Objects that do not own header
         * properties are always considered visible.
         *
         * @return visible check result
         */
        public virtual bool isVisible(Object candidate)
        {
            bool result;
            if ((candidate is IHeaderPropertiesOwner) && !((IHeaderPropertiesOwner)candidate).getHeaderProperties().isVisible(getLayerManager()))
            {
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }

        /**
        *
        * @return whether the entire session chain for this context has been saved to a repository.
        */
        public bool isHostingRemoteData()
        {
            // Starts the search from the root of the current session's tree, not from the current
            // session, so it covers the whole chain. Without a current session it returns false.
            EngineeringContext engineeringContext = this;
            IEngineeringSession session = engineeringContext.getEngineeringSession();
            return (session == null) ? false : engineeringContext.isSessionHostingRemoteData(session.getRootSession());
        }

        /**
         * Is this context currently the leader of a collaboration session.
         */
        public virtual bool isSessionLeader()
        {
            CollaborationContext collaborationContext = collaborationContextHolder.getCollaborationContext();
            bool result;
            if ((collaborationContext != null) && collaborationContext.isLeader())
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /**
         *
         * @return whether a stacked context has been pushed on this instance
         */
        public bool isStacked()
        {
            return ((stackedContext != null) ? true : false);
        }

        /// <summary>
        /// Returns false here. Returning true obliges a matching noteStopChange, which editObject
        /// and editChildState guarantee.
        /// </summary>
        public virtual bool noteStartChange()
        {
            return false;
        }

        public virtual void noteStopChange()
        {
        }
    
        public virtual Object passThroughUnlockedLayerFilter(Object candidate)
        {
            return unlockedLayerFilter.execute(candidate);
        }

        /// <summary>
        /// Identity in this class. Subclasses may return a different object, which popupObject uses
        /// to test selection membership.
        /// </summary>
        public virtual Object getPrimarySubstitute(Object target)
        {
            return target;
        }

        /**
         * Popups up a context sensitive menu for the specified object and context.
         *
         * @param   target  the object that should be popped.
         * @param   hint    context dependent.
         */
        public void popupObject(Object target, Object hint)
        {
            if (stackedContext != null)
            {
                stackedContext.popupObject(target, hint);
            }
            else
            {

                // Subclasses may map a part to its owner. Selection membership is checked on the
                // substitute, but the original target is what gets selected and routed.
                Object primaryTarget = getPrimarySubstitute(target);
                
                if (!currentSelection.isSelected(primaryTarget))
                {
                    currentSelection.clear();
                    select(target, false);
                }
                
                popupRouter.execute(target, hint);
            }
        }

        public void setLayerObject(Object target, Object hint)
        {
            setLayerRouter.execute(target, hint);
        }

        /**
         * Views the specified target. The meaning of the hint is context dependent.
         *
         * @param   target  the object to view.
         * @param   hint    context dependent.
         */
        public void viewObject(Object target, bool hint)
        {
            viewingRouter.execute(target, hint ? java.lang.Boolean.TRUE : java.lang.Boolean.FALSE);
        }

        /**
         * Registers the specified editing connector under the specified connection class. This indicates that
         * when this context editChildState() method is called with a child and parent operation that both
         * return an object that is an instance of the connectionClass then the connector is called.
         *
         * @param  connectionClass  the class used as an indicator to route request through the connector.
         * @param  connector        the connector to register.
         * @see                     com.renvonix.utils.Router
         * @see                     com.renvonix.utils.RouteConnector
         * @see                     #editChildState(Object, Object)
         */
        public void registerEditingConnector(java.lang.Class connectionClass, IRouteConnector connector)
        {
            editingRouter.registerConnector(connectionClass, connector);
        }

        /**
         * Registers the specified popup connector under the specified connection class. This
         * indicates that when the popupObject() method is called with an object that is an instance of the
         * specified connection class the connector is called to process the popup request.
         *
         * @param   connectionClass the class used as an indicator to route request through the connector.
         * @param   connector       the connector to register.
         * @see                     com.renvonix.utils.Router
         * @see                     com.renvonix.utils.RouteConnector
         * @see                     #popupObject(Object, Object)
         */
        public void registerPopupConnector(java.lang.Class connectionClass, IRouteConnector connector)
        {
            popupRouter.registerConnector(connectionClass, connector);
        }

        /**
         * Registers the specified selection connector under the specified connection class. This
         * indicates that when this context select() method is called with an object that is an instance
         * of the connectionClass then the connector is called.
         *
         * @param   connectionClass the class used as an indicator to route request through the connector.
         * @param   connector       the connector to register.
         * @see                     com.renvonix.utils.Router
         * @see                     com.renvonix.utils.RouteConnector
         * @see                     #select(Object)
         */
        public void registerSelectionConnector(java.lang.Class connectionClass, IRouteConnector connector)
        {
            selectionRouter.registerConnector(connectionClass, connector);
        }

        public void registerSetLayerConnector(java.lang.Class connectionClass, IRouteConnector connector)
        {
            setLayerRouter.registerConnector(connectionClass, connector);
        }

        /// <summary>
        /// A null connector is registered for the class, which stops popups from routing to it.
        /// </summary>
        public void removePopupConnector(java.lang.Class connectionClass)
        {
            popupRouter.registerConnector(connectionClass, null);
        }

        /**
         * Registers the specified viewing connector under the specified connection class.
         *
         * @param   connectionClass the connection routing class.
         * @param   connector       the connector to register.
         */
        public void registerViewingConnector(java.lang.Class connectionClass, IRouteConnector connector)
        {
            viewingRouter.registerConnector(connectionClass, connector);
        }

        /**
         * Removes the current selection observer against current selection alerter.
         *
         * @param observer selection observer that is to be removed from the current selection
         * alerter list.
         */
        public void removeCurrentSelectionObserver(SelectionObserver observer)
        {
            if (currentSelection != null)
            {
                currentSelection.deleteObserver(observer);
            }
        }

        /**
         * Removes the specified selection filter if it is contained in this set of selection filters.
         * <p>
         * This method only has an affect on the stackedContext if isStacked() returns true.
         * </p>
         *
         * @param filterCallback the selection filter to remove.
         * @see #addSelectionFilterCallback(UnaryPredicate)
         * @see #canSelectObject(Object)
         */
        public virtual void removeSelectionFilterCallback(UnaryPredicate filterCallback)
        {
            if (stackedContext != null)
            {
                stackedContext.removeSelectionFilterCallback(filterCallback);
            }
            else
            {
                selectionFilterCallbacks.remove(filterCallback);
            }
        }

        public void removeRolloverObserver(SelectionObserver observer)
        {
            rolloverSelection.deleteObserver(observer);
        }

        /**
         *
         * @param   object  the object to rollover.
         * @return  object if it may be rolled over and null otherwise.
         */
        public Object rollover(Object @object)
        {
            Object result;
            if (stackedContext != null)
            {
                result = stackedContext.rollover(@object);
            }
            else
            {
                Object candidate = canRolloverObject(@object) ? @object : null;
                rolloverSelection.add(candidate, true);
                result = candidate;
            }
            return result;
        }

        /**
         * Rollover the specified Objects contained in a collection.
         *
         * @param   collection  the objects to rollover.
         */
        public void rolloverAll(Container collection)
        {
            // The rollover selection is cleared first, so it holds exactly the given collection.
            if (stackedContext != null)
            {
                stackedContext.rolloverAll(collection);
            }
            else
            {
                rolloverSelection.clear();
                rolloverSelection.addAll(collection);
            }
        }

        /**
         * Selects the specified object and clears any previous selections.
         *
         * @param   object  the object to select.
         */
        public void select(Object @object)
        {
            select(@object, null, true);
        }

        /**
         * Selects the specified object. 
         *
         * @param   object  the object to select.
         * @param   clearFirst true if selected elements list that is to be cleared first.
         */
        public void select(Object @object, bool clearFirst)
        {
            select(@object, null, clearFirst);
        }

        /**
         * Selects the specified object.
         *
         * @param   object  the object to select.
         * @param   pickPoint the point the user clicked 
         * @param   clearFirst true if selected elements list that is to be cleared first.
         */
        public virtual void select(Object @object, PointXYZ pickPoint, bool clearFirst)
        {
            select(@object, pickPoint, clearFirst, true);
        }

        /**
         * Selects the specified object. If the tree contains this object it will be focused.
         *
         * @param   object  the object to select.
         * @param   clearFirst true if selected elements list that is to be cleared first.
         * @param   clearLater whether or not to clear later (low-level support for tree viewer hit focus).
         */
        public void select(Object @object, bool clearFirst, bool clearLater)
        {
            select(@object, null, clearFirst, clearLater);
        }

        /**
         * Selects the specified object. If the tree contains this object it will be focused.
         *
         * @param   object  the object to select.
         * @param   clearFirst true if selected elements list that is to be cleared first.
         * @param   clearLater whether or not to clear later (low-level support for tree viewer hit focus).
         */
        public virtual void select(Object @object, PointXYZ pickPoint, bool clearFirst, bool clearLater)
        {
            lastPickedPoint = pickPoint;
            if (stackedContext != null)
            {
                stackedContext.select(@object, clearFirst, clearLater);
            }
            else if (canSelectObject(@object))
            {
                // start and stop bracket the change, so observers see one batched update.
                startSelectingCurrent();
                // If no selection connector handles the object and clearFirst is set, the
                // selection is cleared. This is what a click on an empty or unroutable object
                // does.
                if (!selectionRouter.execute(@object, clearFirst ? java.lang.Boolean.TRUE : java.lang.Boolean.FALSE) && clearFirst)
                {
                    clearSelection();
                }
                stopSelectingCurrent(clearLater);
            }
        }

        /**
         * Selects the specified collection of objects.
         *
         * @param   collection  the objects to select.
         * @param   clearFirst true if selected elements list that is to be cleared first.
         */
        public void selectAll(Container collection, bool clearFirst)
        {
            if (stackedContext != null)
            {
                stackedContext.selectAll(collection, clearFirst);
            }
            else
            {
                startSelectingCurrent();
                ForwardIterator it = collection.start();
                while (!(it.atEnd()))
                {
                    select(it.nextElement(), clearFirst);
                    clearFirst = false;
                }
                stopSelectingCurrent();
            }
        }

        /// <summary>
        /// The local flag can be changed only outside collaboration. Returns false, and changes
        /// nothing, while a collaboration context exists.
        /// </summary>
        public virtual bool setCanEdit(bool canEdit)
        {
            CollaborationContext collaborationContext = collaborationContextHolder.getCollaborationContext();
            bool result;
            if (collaborationContext == null)
            {
                activelyEditable = canEdit;
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /**
         * Sets the current version of this context. This method actually delegates the set operation to
         * the engineering session maintained by the context.
         *
         * @param version the repository version reference to use as the current version.
         */
        public virtual void setCurrentVersion(RepositoryVersionReference version)
        {
            currentSession.setCurrentVersion(version);
        }

        public virtual void setAllowConcurrentFeatureEdit(bool value)
        {
            allowConcurrentFeatureEdit = value;
        }

        public virtual void setShowConstraints(bool showConstraints)
        {
            this.showConstraints = showConstraints;
        }

        /**
         * Sets the show dimension units option in the unit options.
         */
        public virtual void setShowDimensionUnits(bool showDimensionUnits)
        {
            unitOptionsMediator.setShowDimensionUnits(showDimensionUnits);
        }

        /// <summary>
        /// Both arrays must be the same length. Values are stored under the user profile key, then
        /// pushed to the session, which must be a replicated session, or the cast fails.
        /// </summary>
        public virtual void setSystemProperties(String[] key, bool[] value)
        {
            ErrorHandling.assert(key.Length == value.Length, "EngineeringContext.setSystemProperty(): Key and value array lengths must match.");
            Profile properties = ClientContext.getSingleton().getUserProfile();
            for (int i = 0; i < key.Length; i++)
            {
                // Keys are joined to the profile key with a backslash, for example "Key\Name".
                properties.setValue(getUserProfileKey() + '\\' + key[i], value[i]);
            }
            //update the session so the engineering context picks up the properties.
            getEngineeringSession().updateProperties(properties);
        }

        public virtual void setSystemProperty(String key, bool value)
        {
            Profile properties = ClientContext.getSingleton().getUserProfile();
            properties.setValue(getUserProfileKey() + '\\' + key, value);
            //update the session so the engineering context picks up the properties.
            getEngineeringSession().updateProperties(properties);
        }

        /**
         *
         * @param   broker  the update thread broker.
         */
        public virtual void setUpdateThreadBroker(IThreadBroker broker)
        {
            updateThreadBroker = broker;
        }

        /**
         * Set the particular value against the given key.
         * 
         * @param key Profile key.
         * @para value corresponding key's value to be set.
         */
        public virtual void setWorkspaceProperty(String key, bool value)
        {
            workspaceProperties.setValue(key, value);
        }

        public virtual void startSelectingCurrent()
        {
            currentSelection.startSelecting();
        }

        public virtual void stopSelectingCurrent()
        {
            stopSelectingCurrent(true);
        }

        public virtual void stopSelectingCurrent(bool clearLater)
        {
            currentSelection.stopSelecting(clearLater);
        }

        /// <summary>
        /// Brings the current workspace in line with the root's dimension and mass settings, then
        /// reloads the workspace properties and refreshes every registered property mediator. With
        /// no current session, it does nothing.
        /// </summary>
        public void updateProperties()
        {
            if (currentSession == null)
            {
            }
            else
            {
                // Only a child session can differ from the root. For the root itself, nothing is
                // copied.
                if (rootSession != currentSession)
                {
                    IEngineeringWorkspace current = currentSession.getEngineeringWorkspace();
                    IEngineeringWorkspace root = rootSession.getEngineeringWorkspace();
                    DimensionStyle rootDimensionStyle = root.getDefaultDimStyle();
                    DimensionStyle currentDimensionStyle = current.getDefaultDimStyle();

                    // Stays null unless something needs copying. This lets both the
                    // dimension-style and the mass-units branches write to one Profile, which is
                    // then stored with a single setProperties call.
                    Profile currentProperties = null;

                    //if the default dimension style is different, then copy over all the unitoptions from the root workspace to current workspace
                    //and mark the properties as being modified
                    if (currentDimensionStyle.isEqualTo(rootDimensionStyle) == false)
                    {
                        // An empty prefix writes the unit options under their plain keys in the
                        // current workspace's properties.
                        String prefix = "";
                        currentProperties = current.getProperties();
                        rootDimensionStyle.setPrefixedUnitOptionsProperties(currentProperties, prefix, root.getUnitOptions());
                    }

                    Object currentMassUnits = current.getProperty("Mass Units");
                    Object rootMassUnits = root.getProperty("Mass Units");
  
                    // A root without mass units leaves the current value unchanged. A null current
                    // value counts as different when the root has one.
                    if ((rootMassUnits != null) && (!rootMassUnits.Equals(currentMassUnits)))
                    {
                        if (currentProperties == null) //should only ever reach here when "Mass Units" is different
                        {
                            currentProperties = current.getProperties();
                        }
                        currentProperties.setValue("Mass Units", rootMassUnits);
                    }
                    if (currentProperties != null)
                    {
                        current.setProperties(currentProperties);
                    }
                }

                //When this context becomes current, update profiles.  Messages for changes pending since last time this
                //context was current will be sent to any ChannelSelectors watching this context (to keep the GUI up to
                //date).  Get these up-to-date now so the profile is current, but before we notify our mediators since we
                //in effect send them a message themselves telling them to make the ChannelSelectors correct.
                setWorkspaceProperties(currentSession.getEngineeringWorkspace().getProperties());

                // Mediators are refreshed only after setWorkspaceProperties, so they read the
                // profile that is now current.
                ForwardIterator it = propertyMediators.start();
                //update property mediators based on workspace properties.  Those mediators will in turn update any ChannelSelectors
                //with their changes.
                while (!(it.atEnd()))
                {
                    EngineeringPropertiesMediator mediator = (EngineeringPropertiesMediator)it.nextElement();
                    mediator.updateProperties();
                }
            }
        }

        /**
         * Adds an engineering properties mediator to be watched by this context.
         *
         * @param mediator Mediator to watch.
         */
        public void addPropertyMediator(EngineeringPropertiesMediator mediator)
        {
            propertyMediators.add(mediator);
        }

        public abstract int getCurrentEntityLayerId();
        public abstract int getCurrentDimensionEntityLayerId();
        public abstract Sequence getEntityLayers();

        public Selection getRolloverSelection()
        {
            return rolloverSelection;
        }

        /**
         * Gets the standard edit handler. Subclasses should override to return
         * the proper handler.
         *
         * @return the standard edit handler
         */
        public virtual IStandardEditHandler getStandardEditHandler()
        {
            IStandardEditHandler result = currentSession;
            // The current session is the default handler, so it is null until a session is set.
            return result;
        }

        public virtual void onClose()
        {
            // Sets both alerters up with a null handler, which falls back to currentSession,
            // before removing their observers.
            setupEditAlerter(null);
            editAlerter.deleteObservers();
            setupChangeAlerter(null);
            changeAlerter.deleteObservers();

            currentSelection.deleteObservers();
            currentSelection.clear();

            rolloverSelection.deleteObservers();
            rolloverSelection.clear();

            if (workspaceProperties != null)
            {
                workspaceProperties.deleteObservers();
            }
            if (autosaveContext != null)
            {
                autosaveContext.onClose();
            }
        }

        public virtual void onPopContext()
        {
            isPushed = false;
        }

        public virtual void onPushContext()   //subclasses should override to update their local structure if one needs to be synchronized
        {                                        //to larger context.
            isPushed = true;
        }

        /// <summary>
        /// Creates the state that a base context owns and that pushContext later shares with
        /// stacked contexts. It may be called only once, on an unstacked context whose selections
        /// do not exist yet. Until this runs, currentSelection and rolloverSelection are null, and
        /// most selection methods would throw.
        /// </summary>
        public void makeBaseContext()
        {
            ErrorHandling.assert((baseContext == null) && (rolloverSelection == null) &&
                                 (currentSelection == null));

            collaborationContextHolder = new CollaborationContextHolder();
            editAlerter = new StandardEditAlerter();
            changeAlerter = new StandardChangeAlerter();
            rolloverSelection = new Selection();
            currentSelection = new Selection();
            redlineMediator = new RedlineMediator(this);
            annotationWeldMediator = new AnnotationWeldMediator(this);
            annotationFinishMediator = new AnnotationFinishMediator(this);
            annotationSymbolMediator = new AnnotationSymbolMediator(this);
            annotationGDTMediator = new AnnotationGDTMediator(this);
            datumTargetMediator = new DatumTargetMediator(this);
            datumMediator = new DatumMediator(this);
            textNoteMediator = new TextNoteMediator(this);
            holeCalloutMediator = new HoleCalloutMediator(this);
        }

        /// <summary>
        /// Undoes pushContext. The shared references are nulled rather than cleaned up, because
        /// they belong to the base context, which still uses them. Only the base's stacked link is
        /// reset, and the base goes back to handling requests itself.
        /// </summary>
        public void popContext()
        {
            bool hasStacked = true;

            // popContext is legal only on a context that is currently pushed.
            ErrorHandling.assert(isPushed);

            onPopContext();
            // Checks that onPopContext, including any override, cleared isPushed.
            ErrorHandling.assert(isPushed == !hasStacked);
            collaborationContextHolder = null;
            currentSession = null;
            workspaceProperties = null;
            editAlerter = null;
            changeAlerter = null;
            rolloverSelection = null;
            currentSelection = null;
            unitOptionsMediator = null;
            dimensionOptionsMediator = null;
            annotationOptionsMediator = null;
            entityLayerOptionsMediator = null;
            generalOptionsMediator = null;
            updateThreadBroker = null;

            if (baseContext != null)
            {
                // This clears the base's link before dropping this side's reference.
                // setStackedContext asserts that exactly one of the old and new values is null, so
                // this call succeeds only while the base still points at a stacked context.
                baseContext.setStackedContext(null);
                baseContext = null;
            }

        }

        public virtual void updateDimensionFormat(DimensionUV dimension)
        {
        }

        /// <summary>
        /// Stacks this context on baseContext for the length of a temporary command. It shares,
        /// rather than copies, the base's session, selections, alerters, workspace properties,
        /// option mediators and update broker, so selecting through either context changes the same
        /// Selection objects. The stacked context must not already be pushed. After this call the
        /// base forwards select, rollover, popup, edit and filter requests here until popContext
        /// runs.
        /// </summary>
        public void pushContext(EngineeringContext baseContext)   //push an (empty) stacked context on another one (well,the original, not its stacked children)
        {                                         //reset local state based on context from baseline.

            bool hasStacked = true;

            // Fails if this context is already pushed, so one stacked instance cannot sit on two
            // bases at once.
            ErrorHandling.assert(isPushed == !hasStacked);

            this.baseContext = baseContext;
            // This must run before the shared fields are copied, because setStackedContext asserts
            // that the base has no stacked context yet. If the base is already stacked, the assert
            // fires before any state changes.
            baseContext.setStackedContext(this);
            collaborationContextHolder = baseContext.collaborationContextHolder;
            currentSession = baseContext.currentSession;
            rootSession = baseContext.rootSession;
            workspaceProperties = baseContext.workspaceProperties;
            editAlerter = baseContext.editAlerter;
            changeAlerter = baseContext.changeAlerter;
            rolloverSelection = baseContext.rolloverSelection;
            currentSelection = baseContext.currentSelection;
            unitOptionsMediator = baseContext.unitOptionsMediator;
            dimensionOptionsMediator = baseContext.dimensionOptionsMediator;
            annotationOptionsMediator = baseContext.annotationOptionsMediator;
            entityLayerOptionsMediator = baseContext.entityLayerOptionsMediator;
            generalOptionsMediator = baseContext.generalOptionsMediator;
            updateThreadBroker = baseContext.updateThreadBroker;

            // Subclasses refresh their local structures here. The base onPushContext sets
            // isPushed, and the assert below fails if an override does not call it.
            onPushContext();
            ErrorHandling.assert(isPushed == hasStacked);                //simple assurance of legal method call.
        }
    
        /// <summary>
        /// Only active mediators have their data-changed state reset.
        /// </summary>
        public virtual void resetMediatorDataChanged()
        {
            ForwardIterator it = propertyMediators.start();
            while (!(it.atEnd()))
            {
                EngineeringPropertiesMediator mediator = (EngineeringPropertiesMediator)it.nextElement();
                if (mediator.isActive())
                    mediator.resetDataChanged();
            }
        }
    
        public virtual void updateAutosaveContext()
        {
            autosaveContext.updateContext(null);
        }
    

        /// <summary>
        /// Allowed only on an unstacked base context. A stacked context takes its session from the
        /// base when it is pushed.
        /// </summary>
        public void setCurrentEngineeringSession(IEngineeringSession session)
        {
            ErrorHandling.assert((baseContext == null) && (stackedContext == null));

            // Setting the same session again does nothing: the properties are not refreshed and
            // the alerters are not set up again.
            if (session != currentSession)
            {
                currentSession = session;
                if (session != null)
                {
                    updateProperties();
                }
                // Runs even when the session is null. The alerters then fall back to
                // currentSession, which is null at this point.
                setupEditAlerter(session);
                setupChangeAlerter(session);
            }
        }

        public virtual void setRootEngineeringSession(IEngineeringSession session, bool updateAllVersions)
        {
            setRootEngineeringSession(session, updateAllVersions, true);
        }

        /// <summary>
        /// Replaces the root session and moves observer registrations from the old root to the new
        /// one. It also makes the root the current session. The asserts apply only when the session
        /// actually changes, so passing the current root again is allowed on any context.
        /// </summary>
        public void setRootEngineeringSession(IEngineeringSession session, bool updateAllVersions, bool updateAllFormats)
        {
            if (session != rootSession)
            {
                ErrorHandling.assert((baseContext == null) && (stackedContext == null));
                if (rootSession != null)
                {
                    rootSession.deleteObserver(this);
                }
                rootSession = session;
                if (rootSession != null)
                {
                    if (updateAllVersions)
                    {
                        rootSession.updateAllVersions();
                    }
                    rootSession.addObserver(this);
                    IEngineeringSession parentSession = rootSession.getRootSession();
                    if (parentSession != null)
                    {
                        // Keeps a reference to the observer so that close can remove it from the
                        // same parent session later.
                        IRemoteObserver observer = parentSessionObserver = new ParentSessionObserver();
                        parentSession.addObserver(observer);
                    }
                }
                // Switching the root always resets the current session to the root as well.
                setCurrentEngineeringSession(session);
                if (updateAllFormats && (session != null))
                {
                    session.getEngineeringWorkspace().updateAllFormats();
                }
            }
        }

        public virtual void setUserProfileKey(String userProfileKey)
        {
            this.userProfileKey = userProfileKey;
        }

        public void setupChangeAlerter(IStandardChangeHandler handler)
        {
            if (changeAlerter != null)
            {
                // A null handler falls back to the current session.
                changeAlerter.setup(currentSelection, (handler == null) ? currentSession : handler);
            }
        }

        public void setupEditAlerter(IStandardEditHandler handler)
        {
            if (editAlerter != null)
            {
                editAlerter.setup(currentSelection, rolloverSelection, (handler == null) ? currentSession : handler);
            }
        }

        /// <summary>
        /// Overrides must end by calling this base version. If they do not, the assert in
        /// internalUpdate fails.
        /// </summary>
        public virtual void updateContext(IRemoteObservable observable, Object argument)
        {
            if (argument is ObservationSummary)
            {
                ObservationSummary summary = (ObservationSummary)argument;
                // The properties are updated once, at the first note that holds a Profile.
                ForwardIterator it = summary.getAllNotes().start();
                while (!(it.atEnd()))
                {
                    ObservationNote note = (ObservationNote)it.nextElement();
                    Object noteObject = note.getObject();
                    if (noteObject is Profile)
                    {
                        updateProperties();
                        break;
                    }
                }
            }
            updateReached = true;
        }

        public virtual void updateProperties(EngineeringPropertiesMediator mediator, Profile profile)
        {
            mediator.setProperties(profile);
        }

        /// <summary>
        /// Synchronized on this instance, so updates that arrive directly and through the broker
        /// never run updateContext at the same time.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void internalUpdate(IRemoteObservable observable, Object argument)
        {
            // Reset before the call, so the assert afterwards proves that updateContext, including
            // any override, reached the base implementation that sets updateReached.
            updateReached = false;
            updateContext(observable, argument);
            ErrorHandling.assert(updateReached);
        }

        /// <summary>
        /// Walks the session tree depth-first. It returns true as soon as a session is remote, or
        /// its current version lives in a repository that is not local. A session with an unsaved,
        /// temporary version stops the search along its own path. Any exception is reported and
        /// treated as not hosting remote data.
        /// </summary>
        private bool isSessionHostingRemoteData(IEngineeringSession session)
        {
            EngineeringContext context = this;
            try
            {
                if (!Orb.getSingleton().isLocalObject(session))
                {
                    return true;
                }
                IEngineeringWorkspace workspace = session.getEngineeringWorkspace();
                RepositoryVersionReference versionReference = workspace.getCurrentVersion();
                // Returns before looking at child sessions, so children of an unsaved session are
                // never checked.
                if (versionReference.isTemporaryReference())
                {    //unsaved
                    return false;
                }
                RepositoryIdentifier repositoryIdentifier = versionReference.getRepositoryIdentifier();
                if (!RepositoryContext.getSingleton().isLocalRepository(repositoryIdentifier))
                { //hosted in remote repository.
                    return true;
                }
                java.util.Enumeration enumeration = session.getChildSessions().elements();
                // Allows for getChildSessions returning an enumeration that is null.
                while ((enumeration != null) && enumeration.hasMoreElements())
                {
                    IEngineeringSession childSession = (IEngineeringSession)enumeration.nextElement();
                    if (context.isSessionHostingRemoteData(childSession))
                    {
                        return true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(ex);
                ApplicationContext.report(throwable, false, false);
            }
            return false;
        }

        /// <summary>
        /// Copies the root's value into the current workspace only when the root has a value and it
        /// differs, so nothing is written when the values already match.
        /// </summary>
        private void setRootDisplayPropertyToCurrentSession(String propertyKey)
        {
            Object currentDisplayValue = currentSession.getEngineeringWorkspace().getProperty(propertyKey);
            Object rootDisplayValue = rootSession.getEngineeringWorkspace().getProperty(propertyKey);

            if ((rootDisplayValue != null) && (!rootDisplayValue.Equals(currentDisplayValue)))
            {
                currentSession.getEngineeringWorkspace().setProperty(propertyKey, rootDisplayValue);
            }
        }

        /// <summary>
        /// Enforces the push/pop pairing: a context can go only from unstacked to stacked or back.
        /// Setting a second stacked context, or clearing an empty one, fails the assert.
        /// </summary>
        private void setStackedContext(EngineeringContext stackedContext)
        {
            ErrorHandling.assert((this.stackedContext == null) != (stackedContext == null));
            this.stackedContext = stackedContext;
        }

        /// <summary>
        /// The update is propagated down the chain of base contexts, so a stacked context that
        /// refreshes its properties also refreshes the base contexts that share them.
        /// </summary>
        private void setWorkspaceProperties(Profile workspaceProperties)
        {
            this.workspaceProperties = workspaceProperties;
            if (baseContext != null)
            {
                baseContext.setWorkspaceProperties(workspaceProperties);
            }
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public override Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        }

        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
        [InnerAttribute]
        public class UnlockedFilter : UnaryFunction
        {
            [JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private EngineeringContext context;

            /// <summary>
            /// Returns null for a locked layer owner and the candidate itself otherwise. Objects
            /// without header properties always pass. A new layer manager is built on every call.
            /// </summary>
            public virtual Object execute(Object candidate)
            {
                Object result;
                if ((candidate is IHeaderPropertiesOwner) && ((IHeaderPropertiesOwner)candidate).getHeaderProperties().isLocked(context.getLayerManager()))
                {
                    result = null;
                }
                else
                {
                    result = candidate;
                }
                return result;
            }

            /// <summary>
            /// getClass on null raises the null-reference error, so a null context fails at
            /// construction.
            /// </summary>
            public UnlockedFilter(EngineeringContext context)
            {
                this.context = context;
                if (context == null)
                {
                    ObjectImpl.getClass(context);
                }
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        [JavaFlags(41)]
        [JavaInterfaces("1;com/renvonix/net/IRemoteObserver;")]
        public class ParentSessionObserver : IRemoteObserver
        {
            public virtual void update(IRemoteObservable observable, Object argument)
            {
            }

            public ParentSessionObserver()
            {
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        [JavaFlags(32)]
        [InnerAttribute]
        public class AngleParser : MeasurementParser
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private EngineeringContext context;

            /// <summary>
            /// The factory is looked up on each call, so parsing follows the current session's
            /// units.
            /// </summary>
            public override MeasurementFactory getFactory()
            {
                return context.getAngleFactory();
            }

            public AngleParser(EngineeringContext context)
            {
                this.context = context;
                if (context == null)
                {
                    ObjectImpl.getClass(context);
                }
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public override Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        [JavaFlags(32)]
        [InnerAttribute]
        public class DistanceParser : MeasurementParser
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private EngineeringContext context;

            public override MeasurementFactory getFactory()
            {
                return context.getDistanceFactory();
            }

            public DistanceParser(EngineeringContext context)
            {
                this.context = context;
                if (context == null)
                {
                    ObjectImpl.getClass(context);
                }
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public override Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        [JavaFlags(32)]
        [InnerAttribute]
        public class VolumeParser : MeasurementParser
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private EngineeringContext context;

            public override MeasurementFactory getFactory()
            {
                return context.getVolumeFactory();
            }

            public VolumeParser(EngineeringContext context)
            {
                this.context = context;
                if (context == null)
                {
                    ObjectImpl.getClass(context);
                }
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public override Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        [JavaFlags(32)]
        [JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
        [InnerAttribute]
        public class VisitUpdateHandler : BinaryFunction
        {
            [JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private EngineeringContext context;

            /// <summary>
            /// Runs on the broker's thread. The first argument must be an IRemoteObservable.
            /// </summary>
            public virtual Object execute(Object first, Object second)
            {
                context.internalUpdate((IRemoteObservable)first, second);
                return null;
            }

            public VisitUpdateHandler(EngineeringContext context)
            {
                this.context = context;
                if (context == null)
                {
                    ObjectImpl.getClass(context);
                }
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        public abstract void prepareDistanceMeasurementFormat(MeasurementFormat format);
    }
}
