/*
 * Drives the creation and editing of fillet operations on selected edges and faces. Selection
 * changes go from noteChanges to updateSelection, which keeps a list of FilletData entries in step
 * with the selection and removes the session parameters of entries whose target is deselected. In
 * constant-radius mode one shared radius parameter is used. In variable-radius mode each entry
 * carries start and end radius parameters, which are made on demand from the last values entered.
 * newOperation turns the entries into a fillet operation, and updateCurrentOperation loads an
 * existing operation back into the entries, the fillet type and the tangent flag. currentInstance
 * chooses which entry the no-argument start and end radius accessors and setters use.
 */
using com.renvonix.design;
using com.renvonix.engineering;
using com.renvonix.parametrics;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.design.client
{
    public sealed class FilletMediator : TopologyMediator
    {
        /// <summary>
        /// Fillet type codes kept in filletType; variable radius switches from one shared radius to
        /// per-target start and end radii.
        /// </summary>
        public static int FILLET_TYPE_CONSTANT_RADIUS = 0;
        public static int FILLET_TYPE_VARIABLE_RADIUS = 1;
        /// <summary>
        /// Starting value for the last radii, which are kept in display units and converted to
        /// model units when a parameter is made.
        /// </summary>
        public static double DEFAULT_RADIUS = 0.1;
        /// <summary>
        /// Shared radius parameter; null between onResetParameters and onSetParameters, which is
        /// why getRadius calls setParameters first.
        /// </summary>
        private IDoubleParameter radius;
        /// <summary>
        /// Last constant radius in display units, saved on reset and reused as the value of the
        /// next new shared parameter.
        /// </summary>
        private double lastRadius;
        /// <summary>
        /// Last start and end radii entered, in display units; FilletData uses them as defaults for
        /// entries that have no parameter yet.
        /// </summary>
        private double lastStartRadius;
        private double lastEndRadius;
        /// <summary>
        /// FilletData entries, one per selected target, in the order they were added.
        /// </summary>
        private Sequence topology;
        private int filletType;
        /// <summary>
        /// Index into topology; -1 or any out-of-range value makes the start and end getters fall
        /// back to the shared radius and the setters do nothing.
        /// </summary>
        private int currentInstance;
        private bool tangentPropagate;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public FilletMediator(DesignContext context) : 
                base(context,java.lang.Class.FromType(typeof(IFilletOperation)))
        {
            lastRadius = DEFAULT_RADIUS;
            lastStartRadius = DEFAULT_RADIUS;
            lastEndRadius = DEFAULT_RADIUS;
            this.topology = new Array();
            filletType = FILLET_TYPE_CONSTANT_RADIUS;
            currentInstance = -1;
            tangentPropagate = true;
        }
        public void setTangentPropagate(bool value)
        {
            tangentPropagate = value;
            // Notifies listeners with the no-argument form, which does not reach updateSelection.
            noteChanges();
        }
        public bool getTangentPropagate()
        {
            return tangentPropagate;
        }
        public IDoubleParameter getRadius()
        {
            // Makes sure the shared parameter exists before it is returned.
            setParameters();
            return radius;
        }
        public IDoubleParameter getStartRadius()
        {
            IDoubleParameter result;
            // With no valid current entry, the shared radius stands in for the start radius.
            if (currentInstance >= 0 && currentInstance < this.topology.size())
            {
                result = ((FilletMediator.FilletData)(this.topology.at(currentInstance))).getStartRadius();
            }
            else
            {
                result = getRadius();
            }
            return result;
        }
        /// <summary>
        /// Same fallback for an explicit index: with three entries, index 3 or -1 returns the
        /// shared radius.
        /// </summary>
        public IDoubleParameter getStartRadius(int index)
        {
            IDoubleParameter result;
            if (index >= 0 && index < this.topology.size())
            {
                result = ((FilletMediator.FilletData)(this.topology.at(index))).getStartRadius();
            }
            else
            {
                result = getRadius();
            }
            return result;
        }
        public IDoubleParameter getEndRadius()
        {
            IDoubleParameter result;
            if (currentInstance >= 0 && currentInstance < this.topology.size())
            {
                result = ((FilletMediator.FilletData)(this.topology.at(currentInstance))).getEndRadius();
            }
            else
            {
                result = getRadius();
            }
            return result;
        }
        public IDoubleParameter getEndRadius(int index)
        {
            IDoubleParameter result;
            if (index >= 0 && index < this.topology.size())
            {
                result = ((FilletMediator.FilletData)(this.topology.at(index))).getEndRadius();
            }
            else
            {
                result = getRadius();
            }
            return result;
        }
        public int getCurrentIndex()
        {
            return currentInstance;
        }
        public int getFilletType()
        {
            return filletType;
        }
        /// <summary>
        /// Returns only the target objects of the entries, in entry order, without their radii.
        /// </summary>
        public Sequence getTopology()
        {
            Sequence instances = new Array();
            ForwardIterator iterator = this.topology.start();
            while (!iterator.atEnd())
            {
                instances.add(((FilletMediator.FilletData) iterator.get()).instance);
                iterator.advance();
            }
            return instances;
        }
        /// <summary>
        /// Valid only if every topology object is an edge or face instance whose part exists and is
        /// current; any other kind of object fails, and an empty list passes.
        /// </summary>
        public override bool isTopologyValid()
        {
            ForwardIterator iterator = this.getTopologyObjects().start();
            while (!iterator.atEnd())
            {
                object element = iterator.nextElement();
                if (element as EdgeInstance != null || element as FaceInstance != null)
                {
                    PartInstance part = ((TopologyInstance) element).getPart();
                    if (part == null || !part.isCurrent())
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            return true;
        }
        public override bool canCommit()
        {
            // Called for its side effect of setting up the shared radius, so isRadiusValid does
            // not see a null parameter.
            getRadius();
            return base.canCommit() && !this.getTopologyObjects().isEmpty() && isRadiusValid();
        }
        public bool isRadiusValid()
        {
            // In constant mode the shared radius must exist, be valid and pass
            // BoundsChecker.checkRadius; variable mode is not checked here.
            if (filletType == FILLET_TYPE_CONSTANT_RADIUS)
            {
                return radius != null && radius.isValid() && BoundsChecker.checkRadius(radius.getDouble());
            }
            else
            {
                return true;
            }
        }
        public void setRadius(object radius)
        {
            // The shared parameter must exist before its value can be changed.
            setParameters();
            modifyParameterValue(this.radius, radius);
        }
        public void setStartRadius(object radius)
        {
            // Changes only the current entry; the new value is remembered in display units as the
            // default for start radii made later.
            if (currentInstance >= 0 && currentInstance < this.topology.size())
            {
                modifyParameterValue(((FilletMediator.FilletData)(this.topology.at(currentInstance))).getStartRadius(), radius);
                lastStartRadius = modelToDisplayDistanceUnits(((FilletMediator.FilletData)(this.topology.at(currentInstance))).getStartRadius().getDoubleValue());
            }
        }
        public void setEndRadius(object radius)
        {
            // Same pattern as setStartRadius, for end radii.
            if (currentInstance >= 0 && currentInstance < this.topology.size())
            {
                modifyParameterValue(((FilletMediator.FilletData)(this.topology.at(currentInstance))).getEndRadius(), radius);
                lastEndRadius = modelToDisplayDistanceUnits(((FilletMediator.FilletData)(this.topology.at(currentInstance))).getEndRadius().getDoubleValue());
            }
        }
        public void setFilletType(int filletType)
        {
            // Listeners are notified only when the type actually changes.
            if (this.filletType != filletType)
            {
                this.filletType = filletType;
                noteChanges();
            }
        }
        public void setCurrentIndex(int index)
        {
            // Not range-checked here; see currentInstance.
            currentInstance = index;
        }
        public override void noteChanges(object argument)
        {
            FilletMediator mediator = this;
            // Only Selection arguments update the entries, and only while active; all arguments
            // are still passed on to the base.
            if (isActive() && argument as Selection != null)
            {
                mediator.updateSelection((Selection) argument);
            }
            base.noteChanges(argument);
        }
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void onDeactivate()
        {
            // Entries and the current index are reset before base deactivation.
            this.topology.clear();
            currentInstance = -1;
            base.onDeactivate();
        }
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override ITopologyOperation newOperation()
        {
            FilletMediator mediator = this;
            // Constant mode takes per-entry radii out of the session, since only the shared radius
            // goes into the operation.
            if (filletType == FILLET_TYPE_CONSTANT_RADIUS)
            {
                for (ForwardIterator iterator = mediator.topology.start();iterator.hasMoreElements();)
                {
                    ((FilletMediator.FilletData) iterator.nextElement()).removeParameters();
                }
                return mediator.getFactory().newFilletOperation(mediator.replacement(this.topology), radius, tangentPropagate);
            }
            else
            {
                // Variable mode takes the shared radius out of the session and passes per-entry
                // lists, whose getters create any missing parameters.
                mediator.getSession().removeParameter(radius);
                return mediator.getFactory().newFilletOperation(mediator.replacement(this.topology), getStartRadiuses(), getEndRadiuses(), tangentPropagate);
            }
        }
        public Sequence getStartRadiuses()
        {
            // One parameter per entry; in constant mode every slot holds the shared radius, so
            // three edges give three references to one parameter.
            Sequence radiuses = new Array();
            for (java.util.Enumeration elements = this.topology.elements();elements.hasMoreElements();)
            {
                FilletMediator.FilletData data = (FilletMediator.FilletData) elements.nextElement();
                if (filletType == FILLET_TYPE_VARIABLE_RADIUS)
                {
                    radiuses.add(data.getStartRadius());
                }
                else
                {
                    radiuses.add(getRadius());
                }
            }
            return radiuses;
        }
        public Sequence getEndRadiuses()
        {
            // Mirrors getStartRadiuses for end radii.
            Sequence radiuses = new Array();
            for (java.util.Enumeration elements = this.topology.elements();elements.hasMoreElements();)
            {
                FilletMediator.FilletData data = (FilletMediator.FilletData) elements.nextElement();
                if (filletType == FILLET_TYPE_VARIABLE_RADIUS)
                {
                    radiuses.add(data.getEndRadius());
                }
                else
                {
                    radiuses.add(getRadius());
                }
            }
            return radiuses;
        }
        /// <summary>
        /// Maps each entry's target to what the fillet operation is given, keeping entry order.
        /// </summary>
        private Sequence replacement(Sequence instances)
        {
            FilletMediator mediator = this;
            Sequence replaced = new Array();
            for (java.util.Enumeration elements = instances.elements();elements.hasMoreElements();)
            {
                FilletMediator.FilletData data = (FilletMediator.FilletData) elements.nextElement();
                replaced.add(mediator.replacement(data.instance));
            }
            return replaced;
        }
        private object replacement(object instance)
        {
            object result = null;
            // Topology instances are replaced by their underlying topology; anything else is
            // passed through unchanged.
            if (instance as TopologyInstance != null)
            {
                result = ((TopologyInstance) instance).getTopology();
            }
            else
            {
                result = instance;
            }
            return result;
        }
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void onResetParameters()
        {
            base.onResetParameters();
            // In constant mode the shared value is saved in display units before the parameter is
            // dropped, so the next onSetParameters starts from it.
            if (filletType == FILLET_TYPE_CONSTANT_RADIUS)
            {
                lastRadius = modelToDisplayDistanceUnits(radius.getDoubleValue());
            }
            radius = null;
        }
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void onSetParameters()
        {
            base.onSetParameters();
            IFilletOperation operation = (IFilletOperation) getCurrentOperation();
            // When editing, the operation's own radius is reused; a variable-radius operation has
            // none, so a new parameter is made from lastRadius in model units.
            radius = null;
            if (operation != null)
            {
                radius = operation.getRadius();
            }
            if (radius == null)
            {
                radius = newDoubleParameter(displayToModelDistanceUnits(lastRadius));
            }
        }
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void updateCurrentOperation()
        {
            IFilletOperation operation = (IFilletOperation) getCurrentOperation();
            // A non-null radius marks a constant-radius operation, whose targets are selected
            // directly without building entries here.
            tangentPropagate = operation.getTangentPropagate();
            if (operation.getRadius() != null)
            {
                filletType = FILLET_TYPE_CONSTANT_RADIUS;
                selectTargetTopology(operation.getTargets());
            }
            else
            {
                filletType = FILLET_TYPE_VARIABLE_RADIUS;
                // Variable mode rebuilds the entries by pairing each target with the start and end
                // radius at the same position in the operation's lists.
                Container instances = getTopologyInstances(operation.getTargets());
                this.topology.clear();
                ForwardIterator instanceIterator = instances.start();
                ForwardIterator startIterator = operation.getStartRadiuses().start();
                ForwardIterator endIterator = operation.getEndRadiuses().start();
                while (instanceIterator.hasMoreElements())
                {
                    object instance = instanceIterator.nextElement();
                    IDoubleParameter startRadius = (IDoubleParameter) startIterator.nextElement();
                    IDoubleParameter endRadius = (IDoubleParameter) endIterator.nextElement();
                    this.topology.add(new FilletMediator.FilletData(this, instance, startRadius, endRadius));
                }
                // The rebuilt targets are then selected in the context.
                getContext().selectAll(instances, true);
            }
            // The last entry becomes current, or -1 when there are none.
            currentInstance = this.topology.size() - 1;
        }
        private void updateSelection(Selection selection)
        {
            // A working copy of the selected elements: entries whose target is still selected are
            // kept and their target is struck from the copy, so what remains afterwards is newly
            // selected.
            Sequence selected = (Sequence) selection.getSelectedElements().MemberwiseClone();
            ForwardIterator iterator = selected.start();
            iterator = this.topology.start();
            while (iterator.hasMoreElements())
            {
                FilletMediator.FilletData data = (FilletMediator.FilletData) iterator.get();
                if (selected.contains(data.instance))
                {
                    selected.remove(data.instance);
                    iterator.advance();
                }
                else
                {
                    // A deselected entry gives its radius parameters back to the session before it
                    // is dropped.
                    data.removeParameters();
                    this.topology.remove(data);
                }
            }
            // Example: entries for E1 and E3 with E1 and E2 selected leaves E1, drops E3 and
            // appends E2.
            iterator = selected.start();
            while (iterator.hasMoreElements())
            {
                object element = iterator.nextElement();
                // Elements with no surface get a new entry whose radii are made on demand;
                // topology instances that have a surface are taken out of the selection instead.
                if (!(element as TopologyInstance != null && ((TopologyInstance) element).getSurface() != null))
                {
                    this.topology.add(new FilletMediator.FilletData(this, element));
                }
                else if (((TopologyInstance) element).getSurface() != null)
                {
                    selection.remove(element);
                    if (this.topology.contains(element))
                    {
                        this.topology.remove(element);
                    }
                }
            }
            // The most recently added entry becomes current, or -1 if the list is empty.
            currentInstance = this.topology.size() - 1;
        }
        [com.ms.vjsharp.cor.InnerAttribute(), com.ms.vjsharp.cor.JavaFlags(32)]
        public class FilletData
        {
            /// <summary>
            /// The selected target object; updateSelection matches it against the selection.
            /// </summary>
            public object instance;
            public IDoubleParameter startRadius;
            public IDoubleParameter endRadius;
            [com.ms.vjsharp.cor.JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private FilletMediator mediator;
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public FilletData(FilletMediator mediator, object instance) : 
                    base()
            {
                this.mediator = mediator;
                if (mediator == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(mediator);
                }
                this.instance = instance;
                startRadius = null;
                endRadius = null;
            }
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public FilletData(FilletMediator mediator, object instance, IDoubleParameter startRadius, IDoubleParameter endRadius) : 
                    base()
            {
                this.mediator = mediator;
                if (mediator == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(mediator);
                }
                this.instance = instance;
                this.startRadius = startRadius;
                this.endRadius = endRadius;
            }
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public virtual IDoubleParameter getStartRadius()
            {
                // Made on first use from the last start radius entered, converted from display to
                // model units.
                if (startRadius == null)
                {
                    startRadius = mediator.newDoubleParameter(mediator.displayToModelDistanceUnits(mediator.lastStartRadius));
                }
                return startRadius;
            }
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public virtual IDoubleParameter getEndRadius()
            {
                // Same on-demand creation for the end radius.
                if (endRadius == null)
                {
                    endRadius = mediator.newDoubleParameter(mediator.displayToModelDistanceUnits(mediator.lastEndRadius));
                }
                return endRadius;
            }
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public virtual void removeParameters()
            {
                // Both parameters leave the session and are set to null, so a later getter makes
                // fresh ones from the last values.
                if (startRadius != null)
                {
                    mediator.getSession().removeParameter(startRadius);
                }
                startRadius = null;
                if (endRadius != null)
                {
                    mediator.getSession().removeParameter(endRadius);
                }
                endRadius = null;
            }
            [com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
    }
}
