/*
 * Base for operations that repeat a set of source features in a part. The constructor copies the
 * given features into originals and sorts them into design state order. Each executePart run
 * clears the earlier results and validates the originals into validOperations, then hands over to
 * the subclass's executePattern. executeValidOperations turns each valid operation into its next
 * pattern instance, runs it in its own sub-transaction and records it in executedOperations.
 * copyTransform and mirror rebuild a duplicated pattern from those executed instances, so they
 * reflect the last run.
 */
using System;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using com.renvonix.executive.locale;
using com.renvonix.utils;
using com.renvonix.design;
using Array = com.fenvovio.jgl.Array;
using java = com.ms.vjsharp.cor;
namespace com.renvonix.design.ops
{

[java::JavaInterfaces(@"1;com/renvonix/design/IPatternOperation;")]
public abstract class PatternOperation : TopologyOperation, IPatternOperation
{
    /// <summary>
    /// Holds the source features as given to the constructor; each is either a DesignState or a
    /// TopologyOperation, and getFeatureOperation resolves both kinds. Unlike the three lists
    /// below, this list is not marked NonSerialized.
    /// </summary>
    private Array originals;
    
    /// <summary>
    /// Refilled by validateOriginals on each executePart. It is not serialized, so readObject
    /// recreates it empty.
    /// </summary>
    [java::JavaFlags(130)]
    [NonSerialized]
    private Array validOperations;
    
    /// <summary>
    /// Holds the instances produced by the last executeValidOperations run, in validOperations
    /// order. copyTransform and mirror copy from this list, and isNotExecuted tests it.
    /// </summary>
    [java::JavaFlags(130)]
    [NonSerialized]
    private Array executedOperations;
    
    /// <summary>
    /// Cache for getOperationTransformPair. It is built lazily and dropped at the start of each
    /// executePart.
    /// </summary>
    [java::JavaFlags(130)]
    [NonSerialized]
    private Sequence subStateOperations;
    
    private bool patternGeometry;
    
    [java::JavaThrownExceptions(@"1;com/renvonix/topology/TopologyException;"), java::JavaFlags(1028)]
    public abstract void executePattern(DesignPartState state, TopologyTransaction transaction);
    
    [java::JavaFlags(1028)]
    public abstract TopologyOperation nextPatternOperation(TopologyOperation operation);
    
    public PatternOperation(DesignWorkspace workspace, Sequence originals, bool patternGeometry) 
        : base(workspace)
    {
        this.originals = new Array();
        validOperations = new Array();
        executedOperations = new Array();
        this.patternGeometry = false;

        this.patternGeometry = patternGeometry;
        // The caller's sequence is copied into a new Array, so later changes to that sequence do
        // not alter this pattern's features.
        Copying.copy(originals, this.originals);
        
        try
        {
            // Sorting puts the features in design state order (see StateOrderPredicate). A failure
            // is reported through the problem reporter rather than thrown, so construction still
            // completes with whatever order originals then has.
            Sorting.sort(this.originals, new StateOrderPredicate(this));
        } //try
        catch (Exception thrown)
        {
            global::java.lang.Throwable exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(thrown);
            com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(exception);
        } //catch
    } //PatternOperation

    
    public static TopologyOperation getFeatureOperation(object feature)
    {
        // A DesignState resolves to its local operation; any other object is cast directly. Either
        // path gives null when the result is not a TopologyOperation.
        return (feature is DesignState) ? ((DesignState) feature).getOperationLocal() as TopologyOperation : feature as TopologyOperation;
    } //getFeatureOperation
    
    
    [java::JavaFlags(17)]
    public Sequence getFeatures()
    {
        // Callers get a clone of originals rather than the field itself.
        return (Sequence) originals.MemberwiseClone();
    } //getFeatures
    
    
    public virtual bool getPatternGeometry()
    {
        return patternGeometry;
    } //getPatternGeometry
    
    
    public override TopologyOperation copyTransform(TransformXYZ transform)
    {
        return copyTransform(transform, false, null);
    } //copyTransform
    
    
    [java::JavaFlags(17)]
    public sealed override TopologyOperation copyTransform(TransformXYZ transform, bool isGeometryPatternInstance, ProductVersion patternVersion)
    {
        // The duplicate is filled from executedOperations, not originals, so a pattern that has
        // not been executed yields a copy with an empty originals list.
        DuplicatedPatternOperation copy = new DuplicatedPatternOperation(getWorkspace(), getPatternGeometry());
        
        if (copy != null)
        {
            if (isGeometryPatternInstance)
            {
                copy.setGeometryPatternInstanceTrue();
                copy.setGeometryPatternTransform(transform);                
            } //if
        } //if
        ForwardIterator copyIterator = executedOperations.start();
        
        while (!copyIterator.atEnd())
        {
            TopologyOperation original = (TopologyOperation) copyIterator.nextElement();
            TopologyOperation copiedOperation = original.copyTransform(transform,isGeometryPatternInstance,patternVersion);
            // Each copy carries the same link back to the source feature and the same state and
            // substate IDs as the executed instance it was made from.
            copiedOperation.setOriginalOperation(original.getOriginalOperation());
            copiedOperation.setStateIDs(original.getStateID(), original.getSubStateID());
            copy.originals.add(copiedOperation);
        } //while
        return copy;
    } //copyTransform
    
    
    public virtual Pair getOperationTransformPair(int substateID)
    {
        // The cache is rebuilt when it is missing, empty or too short for the requested substate.
        // Example: with 4 cached entries, a request for substateID 4 triggers a rebuild; if the
        // rebuild again gives 4 entries, the method returns null.
        if (subStateOperations == null || subStateOperations.isEmpty() || substateID >= subStateOperations.size())
        {
            if ((originals == null) || (originals.isEmpty()))
            {
                return null;
            } //if
            subStateOperations = new Array();
            // The rebuild starts from the identity transform.
            addSubStateOperations(subStateOperations, TransformXYZ.IDENTITY_TRANSFORM);
        } // if
        // Index 0 is never looked up; only 1 up to size-1 is read, and an entry that is not a Pair
        // also yields null.
        if (substateID > 0 && substateID < subStateOperations.size())
        {
            object element = subStateOperations.at(substateID);
            return (element is Pair) ? (Pair) element : null;
        }
        return null;
    } //getOperationTransformPair
    
    
    public virtual Sequence getOriginalOperations()
    {
        Sequence opList = new Array();
        ForwardIterator iterator = originals.start();
        
        while (!iterator.atEnd())
        {
            opList.add(getFeatureOperation(iterator.nextElement()));
        }
        return opList;
    } //getOriginalOperations
    
    
    [java::JavaFlags(17)]
    public bool includesFeature(object feature)
    {
        // Membership compares resolved operations, so a DesignState and its own operation count as
        // the same feature. A feature that resolves to null is never included.
        TopologyOperation operation = getFeatureOperation(feature);
        
        if (operation != null)
        {
            ForwardIterator iterator = originals.start();
            while (!iterator.atEnd())
            {
                if (operation.Equals(getFeatureOperation(iterator.nextElement())))
                {
                    return true;
                }
            }
            return false;
        } //if
        return false;
    } //includesFeature
    
    
    public override TopologyOperation mirror(PlaneXYZ plane)
    {
        return mirror(plane,false,null);
    } //mirror
    
    
    [java::JavaFlags(17)]
    public sealed override TopologyOperation mirror(PlaneXYZ plane, bool isGeometryPatternInstance, ProductVersion patternVersion)
    {
         DuplicatedPatternOperation copy = new DuplicatedPatternOperation(getWorkspace(),getPatternGeometry());
         if (copy != null)
         {
             if (isGeometryPatternInstance)
             {
                 copy.setGeometryPatternInstanceTrue();
                 copy.setGeometryPatternTransform(plane.mirrorAbout());
             }
         }
         ForwardIterator copyIterator = executedOperations.start();
         
         while (!copyIterator.atEnd())
         {
             TopologyOperation original = (TopologyOperation) copyIterator.nextElement();
             TopologyOperation copiedOperation = original.mirror(plane,isGeometryPatternInstance,patternVersion);
             copiedOperation.setOriginalOperation(original.getOriginalOperation());
             copiedOperation.setStateIDs(original.getStateID(), original.getSubStateID());
             copy.originals.add(copiedOperation);
         }         
         return copy;
    } //mirror
    
    
    [java::JavaThrownExceptions(@"1;com/renvonix/topology/TopologyException;"), java::JavaFlags(20)]
    public override sealed void executePart(DesignPartState state, TopologyTransaction transaction)
    {
        PatternOperation me = this;
        // Dropping the cache makes getOperationTransformPair rebuild for this run. Clearing
        // executedOperations makes copies and isNotExecuted reflect only this run.
        me.subStateOperations = null;
        executedOperations.clear();
        // Validation refills validOperations, which executeValidOperations iterates. A
        // PatternException thrown here stops the run before executePattern is reached.
        me.validateOriginals();
        executePattern(state,transaction);
    } //executePart
    
    
    [java::JavaThrownExceptions(@"1;com/renvonix/topology/TopologyException;"), java::JavaFlags(20)]
    public void executeValidOperations(DesignPartState state, TopologyTransaction transaction)
    {
        // The active configuration is read once and then used to skip suppressed source states.
        IDesignConfiguration designConfiguration = this.getOwner().getOwnedDesign().getActiveConfiguration();
        ForwardIterator operationListIterator = validOperations.start();
        
        while (!operationListIterator.atEnd())
        {
            TopologyOperation op = (TopologyOperation) operationListIterator.nextElement();
            // Each valid operation gets its own sub-transaction, which is closed at the end of the
            // iteration even when no instance is produced.
            TopologyTransaction subTransaction = transaction.openSubTransaction();
            TopologyOperation newOperation = nextPatternOperation(op);
            
            // The link always points at the first source. A fresh operation becomes the original
            // itself, while an operation that is already a copy passes on its own original, so
            // chains of copies do not nest.
            if (newOperation != null && op.getOriginalOperation() == null)
            {
                newOperation.setOriginalOperation(op);
            } //if
            else if (newOperation != null)
            {
                newOperation.setOriginalOperation(op.getOriginalOperation());
            } //else
            if (newOperation != null)
            {
                IDesignState state1 = newOperation.getOriginalOperation().getState();
                
                // A suppressed source is not executed, yet its instance is still given state IDs,
                // matched in the sub-transaction and listed in executedOperations.
                if (!designConfiguration.isObjectSuppressed(state1))
                {
                    newOperation.executePart(state,subTransaction);
                } //if
                // The instance takes the state and substate IDs of the operation it was made from,
                // and the sub-transaction records the same pair as a matching state.
                int stateID = op.getStateID();
                int subStateID = op.getSubStateID();
                subTransaction.addMatchingState(stateID, subStateID);
                newOperation.setStateIDs(stateID,subStateID);
                executedOperations.add(newOperation);
            } // if newOperation != null
            subTransaction.close();
        } //while
    } //executeValidOperations
    
    
    [java::JavaFlags(4)]
    public virtual TransformXYZ getStepTransform(DesignPartState state, int firstStepIndex, int secondStepIndex)
    {
        // The base behaviour is no movement between steps; subclasses can override this virtual
        // method.
        return TransformXYZ.IDENTITY_TRANSFORM;
    } //getStepTransform
    
    
    [java::JavaThrownExceptions(@"2;java/io/IOException;java/lang/ClassNotFoundException;")]
    private void readObject(global::java.io.ObjectInputStream stream)
    {
        stream.defaultReadObject();
        // Only these two lists are recreated. subStateOperations stays null, and
        // getOperationTransformPair rebuilds it when asked.
        validOperations = new Array();
        executedOperations = new Array();
    } //readObject
    
    
    [java::JavaThrownExceptions(@"1;com/renvonix/topology/TopologyException;")]
    private void validateOriginals()
    {
        // Because the list is cleared first, a failed validation leaves only the operations
        // accepted before the failing entry.
        validOperations.clear();
        int originalsSize = originals.size();
        
        // A pattern with no features is rejected with a resource message.
        if (originalsSize <= 0)
        {
            throw new PatternException("SERVER_NO_OPERATIONS_TO", true);
        }
        ForwardIterator iterator = originals.start();
        
        while (!iterator.atEnd())
        {
            object feature = iterator.nextElement();
            TopologyOperation operation = getFeatureOperation(feature);
            
            if (operation == null)
            {
                throw new PatternException("SERVER_BASE_OPERATION_NOT", true);
            }
            // These ten operation kinds are rejected outright. The message names the selected
            // state when there is one.
            if (operation is ImportFileOperation || operation is ShellOperation || operation is FlangeOperation || operation is ClosedCornerOperation || operation is UnbendOperation || operation is RebendOperation || operation is ScaleOperation || operation is RemoveFaceOperation || operation is MoveFaceOperation || operation is OffsetFaceOperation)
            {
                if (operation.getState() == null)
                {
                    throw new PatternException("SERVER_OPERATION_SELECTED_NULL", true);
                }
                throw new PatternException("SERVER_OPERATION_SELECTED", operation.getState().getName());
            }
            // Draft and multiple-edge operations are rejected only when they are the sole feature;
            // alongside other features they pass this check. Their message joins the runtime class
            // name with a localized text rather than using a resource ID.
            if (originalsSize == 1)
            {
                if (operation is DraftOperation || operation is MultipleEdgeOperation)
                {
                    String messageString = $"{com.ms.vjsharp.lang.ObjectImpl.getClass(operation).getName()}{LString.getLocalizedString("SERVER__OPERATION_SELECTED_1")}";
                    throw new PatternException(messageString,false);
                } //if
            } //if
            // Duplicated patterns skip the checks on whether the base state exists, has errors or
            // is available.
            if (!(this is DuplicatedPatternOperation))
            {
                DesignState baseState = operation.getStateLocal();
                if (baseState == null)
                {
                    throw new PatternException("SERVER_BASE_OPERATION_NO", true);
                }
                if (baseState.hasErrors())
                {
                    throw new PatternException("SERVER_BASE_OPERATION_FAILED_0", baseState.getName());
                }
                if (!baseState.isAvailable())
                {
                    throw new PatternException("SERVER_BASE_OPERATION_IS_0", baseState.getName());
                }
            }
            // A feature is rejected when the design reports its state as after this pattern's own
            // state.
            if (getDesign().isStateAfter(operation.getStateLocal(),getStateLocal()))
            {
                throw new PatternException("SERVER_PATTERN_OPERATION_IS", true);
            }
            // Accepted operations keep the sorted order of originals.
            validOperations.add(operation);
        }
    } //validateOriginals
    
    
    [java::JavaFlags(17)]
    public bool isNotExecuted()
    {
        return executedOperations.isEmpty();
    } //isNotExecuted
    
    
    /// <summary>
    /// Orders features for sorting. It returns design.isStateAfter(second state, first state), and
    /// equal state IDs fall back to comparing substate IDs the same way. Example: if state 8 is
    /// reported after state 3, features with state IDs 3 and 8 give true for (3, 8) and false for
    /// (8, 3).
    /// </summary>
    [java::JavaInterfaces(@"1;com/fenvovio/jgl/BinaryPredicate;")]
    [java::JavaFlags(32)]
    [java::InnerAttribute]
    public class StateOrderPredicate : BinaryPredicate
    {
        private PatternOperation patternOperation;

        public virtual bool execute(Object first, Object second)
        {
            StateOrderPredicate predicate = this;
            TopologyOperation topologyOperation1 = PatternOperation.getFeatureOperation(first);
            TopologyOperation topologyOperation2 = PatternOperation.getFeatureOperation(second);
            // Features that do not resolve to an operation compare as false both ways, and so do
            // IDs with no matching state; the sort therefore treats them as unordered.
            if (topologyOperation1 == null || topologyOperation2 == null)
            {
                return false;
            } //if
            int stateID1 = topologyOperation1.getStateID();
            int stateID2 = topologyOperation2.getStateID();
            return stateID1 == stateID2 ? predicate.sortIDs(topologyOperation1.getSubStateID(), topologyOperation2.getSubStateID()) : predicate.sortIDs(stateID1, stateID2);
        }

        private bool sortIDs(int firstStateID, int secondStateID)
        {
            Design design = this.patternOperation.getDesign();
            DesignState designState1 = design.findStateForID(firstStateID);
            DesignState designState2 = design.findStateForID(secondStateID);
            if (designState1 == null || designState2 == null)
            {
                return false;
            } //if
            return design.isStateAfter(designState2, designState1);
        }

        public StateOrderPredicate(PatternOperation patternOperation)
        {
            this.patternOperation = patternOperation;
        } //StateOrderPredicate
        
        [java::JavaFlags(4227077)]
        [java::JavaThrownExceptions(@"1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        [java::JavaFlags(4227073)]
        public override System.String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    } //PatternOperation.StateOrderPredicate
    
    
    /// <summary>
    /// Thrown by validateOriginals. The first form carries either a resource ID or a literal
    /// message, chosen by the flag; the second carries a resource ID plus one positional argument,
    /// such as a state name.
    /// </summary>
    [java::JavaFlags(41)]
    public class PatternException : TopologyException
    {
        [java::JavaFlags(0)]
        public PatternException(System.String messageOrResourceID, bool isResourceID)
            : base(messageOrResourceID, isResourceID)
        {} //PatternException


        [java::JavaFlags(0)]
        public PatternException(System.String resourceID, object positionalArgument)
            : base(resourceID, positionalArgument)
        {} //PatternException


        [java::JavaFlags(4227077)]
        [java::JavaThrownExceptions(@"1;java/lang/CloneNotSupportedException;")]
        public override object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    } //PatternException

} // PatternOperation
}
