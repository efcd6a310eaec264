/*
 * Keeps a list of mating inferences between a first and a second picked object, previews their
 * matings inside the current transaction, and then either commits them as one recorded change or
 * cancels them back to a snapshot. inferConstraintsAndPreview asks the MateInferenceConsort for a
 * summary of matings to remove, modify and add, and updatePreview carries that summary out through
 * removeMatings, modifyMatings and applyMatings, then discards the current transaction and calls
 * noteChanges. setupParameterForMating gives each inference the angle or offset parameter its type
 * needs before a mating is built from it. currentInferences is the shared state: applyMatings adds
 * to it, removeMatings takes from it, and commit or cancel clear it together with both input
 * objects and the snapshot recorded by startPreviewing.
 */
using static com.renvonix.design.IRenvonixMatingsConstants;
namespace com.renvonix.design.client {
    using System;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.ms.vjsharp.util;
    using java.io;
    using java.lang;
    using java.net;
    using java.util;
    using com.renvonix.dcm;
    using com.renvonix.design;
    using com.renvonix.engineering;
    using com.renvonix.design.server;
    using com.fenvovio.jgl;
    using com.renvonix.parametrics;
    using com.renvonix.geometry;
    
    
    /// <summary>
    /// The attribute lists, in slash form, the three interfaces this class implements, led by their
    /// count.
    /// </summary>
    [JavaInterfacesAttribute("3;com/renvonix/dcm/IDCM3Constants;com/renvonix/design/IRenvonixMatingsConstants;co" +
        "m/renvonix/design/client/IMatingInferenceFactory;")]
    public class InferMatingsMediator : ParameterMediator, com.renvonix.dcm.IDCM3Constants, IMatingInferenceFactory {
        
        public static com.renvonix.geometry.AngleUV defaultAngle;
        
        /// <summary>
        /// Last first object passed in; inferConstraintsAndPreview and startPreviewing compare it
        /// by reference to decide whether recordTargetProxies must run again.
        /// </summary>
        private object firstInputObject;
        
        private object secondInputObject;
        
        private DesignContext designContext;
        
        /// <summary>
        /// Built in the constructor with this mediator as its inference factory, so the consort's
        /// new inferences come from newInference and draw IDs from inferenceIndex.
        /// </summary>
        private MateInferenceConsort consort;
        
        /// <summary>
        /// Inferences whose matings are currently previewed; a non-empty list is what
        /// isPreviewingConstraints reports as previewing.
        /// </summary>
        private com.fenvovio.jgl.Sequence currentInferences;
        
        /// <summary>
        /// When true, the member of each inference's second instance is handed to the session as
        /// the member to hold fixed; when false, null is passed instead.
        /// </summary>
        private bool fixMemberDuringEvaluate;
        
        /// <summary>
        /// Snapshot handed to startPreviewing; cancel restores it, commit passes it to newMatings,
        /// and both set it back to null.
        /// </summary>
        private com.fenvovio.jgl.Sequence initialSnapshot;
        
        private object firstObjectProxy;
        
        /// <summary>
        /// Set by recordTargetProxies and passed to every session mating call and to refreshData.
        /// </summary>
        private bool matingRegeneratesDesign;
        
        private IDesignMember firstMember;
        
        /// <summary>
        /// Next inference ID; getNextInferenceID hands it out and increments it, and initialize
        /// sets it back to 0.
        /// </summary>
        private int inferenceIndex;
        
        /// <summary>
        /// True only while applyMatings or modifyMatings is running; both reset it in a finally
        /// block, so an exception cannot leave it set.
        /// </summary>
        private bool applyingConstraint;
        
        public InferMatingsMediator(DesignContext context) : 
                base(context) {
            // The consort is built last, after every field it might reach back into through this
            // mediator has its starting value.
            this.currentInferences = new com.fenvovio.jgl.Array();
            this.fixMemberDuringEvaluate = true;
            this.firstObjectProxy = null;
            this.matingRegeneratesDesign = false;
            this.firstMember = null;
            this.inferenceIndex = 0;
            this.applyingConstraint = false;
            this.consort = new MateInferenceConsort(context, this);
        }
        
        /// <summary>
        /// True whenever the feasible constraint count is anything but zero, so a count of 3 gives
        /// true and 0 gives false.
        /// </summary>
        public virtual bool canCommit(MatingInference inference) {
            bool result;
            if (inference.getFeasibleConstraints() == 0) {
                result = false;
            }
            else {
                result = true;
            }
            return result;
        }
        
        public virtual bool isPreviewingConstraints() {
            int previewing;
            // A null list and an empty list both count as not previewing, which makes cancel and
            // commit do nothing.
            if ((this.currentInferences == null) || this.currentInferences.isEmpty()) {
                previewing = 0;
            }
            else {
                previewing = 1;
            }
            return previewing != 0;
        }
        
        public virtual bool canInferConstraits(object candidate) {
            return this.consort.canInferConstraits(candidate);
        }
        
        public virtual bool isApplyingCurrentMating() {
            return this.applyingConstraint;
        }
        
        /// <summary>
        /// A null member gives false; otherwise only an included design that is an assembly
        /// reporting inter-design relations gives true, and any other included design gives false.
        /// </summary>
        private bool inclusionHasInterdesignRelations(MatingInstance instance) {
            IDesignMember member = instance.getMember();
            IDesignInclusion inclusion;
            IDesign includedDesign;
            bool result;
            if (member != null) {
                inclusion = member.getInclusion();
                includedDesign = inclusion.getIncludedDesign();
                if ((includedDesign is IDesignAssembly) && ((IDesignAssembly)includedDesign).hasInterDesignRelations()) {
                    return true;
                }
            }
            result = false;
            return result;
        }
        
        public virtual bool getMatingRegeneratesDesign() {
            return this.matingRegeneratesDesign;
        }
        
        public virtual com.fenvovio.jgl.Sequence getCurrentInferences() {
            return this.currentInferences;
        }
        
        /// <summary>
        /// Builds a new sequence holding only the matings that already exist, skipping inferences
        /// whose getMating is null, so changing it leaves currentInferences untouched.
        /// </summary>
        public virtual com.fenvovio.jgl.Sequence getMatings() {
            com.fenvovio.jgl.Sequence matings = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.ForwardIterator itr = this.currentInferences.start();
            com.renvonix.design.client.MatingInference inference;
            IMating mating;
            while (!itr.atEnd()) {
                inference = ((com.renvonix.design.client.MatingInference)(itr.nextElement()));
                mating = inference.getMating();
                if (mating != null) {
                    matings.add(mating);
                }
            }
            return matings;
        }
        
        public virtual IDesignMember getMember(object candidate) {
            return this.consort.getMember(candidate);
        }
        
        public virtual object getFirstObject() {
            return this.firstInputObject;
        }
        
        public virtual object getSecondObject() {
            return this.secondInputObject;
        }
        
        public virtual void setFixMemberDuringEvaluate(bool fix) {
            this.fixMemberDuringEvaluate = fix;
        }
        
        public virtual void ignorePartOrientation(bool value) {
            this.consort.ignorePartOrientation(value);
        }
        
        /// <summary>
        /// Applies the single-inference overload to each element in order.
        /// </summary>
        public virtual void setupParameterForMating(com.fenvovio.jgl.Sequence inferences) {
            com.fenvovio.jgl.ForwardIterator itr = inferences.start();
            while (!itr.atEnd()) {
                com.renvonix.design.client.MatingInference inference = ((com.renvonix.design.client.MatingInference)(itr.nextElement()));
                this.setupParameterForMating(inference);
            }
        }
        
        /// <summary>
        /// For type values 4, 1 and 16 the inference keeps an offset parameter and loses any angle
        /// parameter; for 8 it is the reverse; any other type leaves both parameters as they are.
        /// Example: a type 8 inference holding an offset parameter and no angle parameter has the
        /// offset removed from the session and gets a new angle parameter built from getAngleValue.
        /// </summary>
        public virtual void setupParameterForMating(MatingInference inference) {
            com.renvonix.design.client.InferMatingsMediator med = this;
            IDesignMateOperation operation = inference.getOperation();
            IAngleParameter angParameter = inference.getAngleParameter();
            com.renvonix.parametrics.IDoubleParameter offsetParameter = inference.getOffsetParameter();
            int type = inference.getType();
            if (((type == 4) || (type == 1)) 
                        || (type == 16)) {
                this.setParameters();
                if (angParameter != null) {
                    med.cancelAngle(inference);
                }
                if (offsetParameter == null) {
                    // The new parameter starts from the inference's current offset value, so the
                    // value survives the switch to a parameter.
                    offsetParameter = this.newDoubleParameter(inference.getOffsetValue());
                    inference.setOffsetParameter(offsetParameter);
                }
            }
            else if (type == 8) {
                this.setParameters();
                if (offsetParameter != null) {
                    med.cancelOffset(inference);
                }
                if (angParameter == null) {
                    angParameter = med.newAngleParameter(inference.getAngleValue());
                    inference.setAngleParameter(angParameter);
                }
            }
        }
        
        /// <summary>
        /// Parameters are set up before the value is stored, so an inference whose type uses an
        /// offset has a parameter ready to hold it.
        /// </summary>
        public virtual void setOffset(MatingInference inference, object value, bool updatePreview) {
            this.setupParameterForMating(inference);
            inference.setOffset(value);
            if (updatePreview) {
                this.updatePreview(inference);
            }
        }
        
        public virtual void setAngle(MatingInference inference, object value, bool updatePreview) {
            this.setupParameterForMating(inference);
            inference.setAngle(value);
            if (updatePreview) {
                this.updatePreview(inference);
            }
        }
        
        /// <summary>
        /// The type is changed before setupParameterForMating runs, so the parameter choice follows
        /// the new type; switching from 4 to 8 drops the offset and adds an angle.
        /// </summary>
        public virtual void setType(MatingInference inference, int newType, int tangentFlag, bool dcmAligned, bool updatePreview) {
            inference.setType(newType, tangentFlag, dcmAligned);
            this.setupParameterForMating(inference);
            if (updatePreview) {
                this.updatePreview(inference);
            }
        }
        
        /// <summary>
        /// After initialize, successive calls create inferences with IDs 0, 1, 2 and so on.
        /// </summary>
        public virtual IMatingInference newInference(MatingInstance first, MatingInstance second, MatingInstanceVisitor visitor, int type) {
            com.renvonix.design.client.InferMatingsMediator med = this;
            return new com.renvonix.design.client.MatingInference(med.getContext(), med.getNextInferenceID(), first, second, visitor, type);
        }
        
        /// <summary>
        /// Reusing the old ID lets findInferenceForID match the replacement to the stored
        /// inference, which modifyInferences depends on.
        /// </summary>
        public virtual IMatingInference newInference(IMatingInference oldInference, MatingInstance first, MatingInstance second, MatingInstanceVisitor visitor, int type) {
            int id = oldInference.getID();
            return new com.renvonix.design.client.MatingInference(this.getContext(), id, first, second, visitor, type);
        }
        
        public virtual void initialize() {
            this.inferenceIndex = 0;
        }
        
        [JavaFlags(20)]
        public IDesignOperationFactory getFactory() {
            return this.getContext().getOperationFactory();
        }
        
        /// <summary>
        /// Linear search by ID that returns the first match, or null when no stored inference has
        /// that ID.
        /// </summary>
        private MatingInference findInferenceForID(int id) {
            com.fenvovio.jgl.ForwardIterator itr = this.currentInferences.start();
            while (!itr.atEnd()) {
                com.renvonix.design.client.MatingInference inference = ((com.renvonix.design.client.MatingInference)(itr.nextElement()));
                if (inference.getID() == id) {
                    return inference;
                }
            }
            return null;
        }
        
        private int getNextInferenceID() {
            // Post-increment: returns the current counter value and then advances it by one.
            return this.inferenceIndex++;
        }
        
        /// <summary>
        /// The flag is cleared first and set again only from the first object, so a first object
        /// that is not a MatingInstance always leaves it false.
        /// </summary>
        private void recordTargetProxies(object first, object second) {
            com.renvonix.design.client.InferMatingsMediator med = this;
            com.renvonix.design.client.MatingInstance firstInstance;
            this.matingRegeneratesDesign = false;
            if (first is MatingInstance) {
                firstInstance = ((com.renvonix.design.client.MatingInstance)(first));
                if (med.inclusionHasInterdesignRelations(firstInstance)) {
                    this.matingRegeneratesDesign = true;
                }
            }
        }
        
        /// <summary>
        /// Maps each incoming inference onto the stored one with the same ID, copies the incoming
        /// data into it, and returns the stored objects; inputs whose ID is not in
        /// currentInferences are dropped. Later calls such as currentInferences.contains therefore
        /// see the same objects that are already in the list.
        /// </summary>
        private com.fenvovio.jgl.Sequence modifyInferences(com.fenvovio.jgl.Sequence inputInferences) {
            com.renvonix.design.client.InferMatingsMediator med = this;
            com.fenvovio.jgl.Sequence outputInferences = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.ForwardIterator itr = inputInferences.start();
            com.renvonix.design.client.MatingInference inference;
            com.renvonix.design.client.MatingInference modifiedInference;
            while (!itr.atEnd()) {
                inference = ((com.renvonix.design.client.MatingInference)(itr.nextElement()));
                modifiedInference = med.findInferenceForID(inference.getID());
                if (modifiedInference != null) {
                    modifiedInference.ModifyInference(inference);
                    outputInferences.add(modifiedInference);
                }
            }
            return outputInferences;
        }
        
        /// <summary>
        /// Keeps the original name only when the type is unchanged and that name is non-empty;
        /// otherwise the context supplies a new name for the current type and mating index. A
        /// missing original type counts as 0. Example: original type 4 named "Mate1", current type
        /// 8, gives a new name from the context.
        /// </summary>
        public virtual string getNextMatingName(MatingInference inference) {
            int type = inference.getType();
            MatingType otype = inference.getOriginalType();
            int originalTypeValue;
            if (otype == null) {
                originalTypeValue = 0;
            }
            else {
                originalTypeValue = otype.getType();
            }
            int origType = originalTypeValue;
            string name = inference.getOriginalName();
            int curIndex = inference.getCurrentMatingIndex();
            string result;
            if (origType != type) {
                result = this.getContext().getNextMatingName(type, curIndex);
            }
            else if ((name == null) 
                        || (name.Length == 0)) {
                result = this.getContext().getNextMatingName(type, curIndex);
            }
            else {
                result = name;
            }
            return result;
        }
        
        /// <summary>
        /// The snapshot is always replaced, but target proxies are recomputed only when the first
        /// object changes by reference.
        /// </summary>
        public virtual void startPreviewing(object first, com.fenvovio.jgl.Sequence initialSnapshot) {
            com.renvonix.design.client.InferMatingsMediator med = this;
            this.initialSnapshot = initialSnapshot;
            if (this.firstInputObject != first) {
                this.firstInputObject = first;
                med.recordTargetProxies(first, null);
            }
        }
        
        /// <summary>
        /// Returns false without consulting the consort only when nothing is previewed and either
        /// object is null; once inferences exist, a null object still reaches the consort together
        /// with the current inferences.
        /// </summary>
        public virtual bool inferConstraintsAndPreview(object firstObject, object secondObject) {
            com.renvonix.design.client.InferMatingsMediator med = this;
            bool previewed = false;
            if ((this.firstInputObject != firstObject) 
                        || (this.secondInputObject != secondObject)) {
                med.recordTargetProxies(firstObject, secondObject);
            }
            // Both inputs are stored even when unchanged, so later calls compare against the
            // latest pair.
            this.firstInputObject = firstObject;
            this.secondInputObject = secondObject;
            if (this.currentInferences.isEmpty() 
                        && ((firstObject == null) || (secondObject == null))) {
                return false;
            }
            // The current inferences are passed along so the summary can name existing inferences
            // to remove or modify, not only new ones to add.
            MatingInferenceSummary inference = this.consort.inferContraints(firstObject, secondObject, this.getCurrentInferences());
            previewed = this.updatePreview(inference);
            return previewed;
        }
        
        /// <summary>
        /// Returns false and changes nothing unless a transaction is open and the inference is one
        /// of the stored inferences; otherwise returns modifyMatings' success flag.
        /// </summary>
        public virtual bool updatePreview(MatingInference inference) {
            com.renvonix.design.client.InferMatingsMediator med = this;
            bool newMating;
            com.fenvovio.jgl.Sequence modifiedMatings;
            bool result;
            if (med.getCurrentTransaction() == null) {
                result = false;
            }
            else if (this.currentInferences.isEmpty() 
                        || !this.currentInferences.contains(inference)) {
                result = false;
            }
            else {
                newMating = false;
                // A one-element sequence holding just this inference, because modifyMatings works
                // on sequences.
                modifiedMatings = new com.fenvovio.jgl.Array(1, inference);
                newMating = med.modifyMatings(modifiedMatings, true);
                med.discardCurrentTransaction();
                this.noteChanges();
                result = newMating;
            }
            return result;
        }
        
        /// <summary>
        /// Works through the summary in a fixed order: removals, then modifications, then
        /// additions. The result is true when any of the three lists is non-empty, whatever the
        /// success of the session calls. A null summary returns false before the transaction is
        /// touched.
        /// </summary>
        public virtual bool updatePreview(MatingInferenceSummary inference) {
            com.renvonix.design.client.InferMatingsMediator med = this;
            bool retVal = false;
            if (inference == null) {
                return false;
            }
            com.fenvovio.jgl.Sequence matingsToRemove = inference.getMatingsToRemove();
            com.fenvovio.jgl.Sequence matingToAdd = inference.getMatingToAdd();
            // The modify list is first remapped onto the stored inferences, so entries with
            // unknown IDs are silently skipped.
            com.fenvovio.jgl.Sequence matingsToModify = med.modifyInferences(inference.getMatingToModify());
            if (!matingsToRemove.isEmpty()) {
                // removeMatings also takes these inferences out of currentInferences.
                med.removeMatings(matingsToRemove, true);
                retVal = true;
            }
            if (!matingsToModify.isEmpty()) {
                // Parameters are set up before the matings are rebuilt, so each new operation sees
                // the parameter its type needs.
                this.setupParameterForMating(matingsToModify);
                med.modifyMatings(matingsToModify, true);
                retVal = true;
            }
            if (!matingToAdd.isEmpty()) {
                this.setupParameterForMating(matingToAdd);
                // Previewing builds fresh operations and ignores the snapshot, so null is passed
                // for it; applyMatings also adds these inferences to currentInferences.
                med.applyMatings(matingToAdd, null, true);
                retVal = true;
            }
            med.discardCurrentTransaction();
            this.noteChanges();
            return retVal;
        }
        
        /// <summary>
        /// Removes the previewed matings, then restores the starting snapshot if there is one; the
        /// finally block clears all preview state even when removal or restore throws. The result
        /// is removeMatings' flag, which is true whenever it returns normally.
        /// </summary>
        public virtual bool cancelPreviewedMatings() {
            com.renvonix.design.client.InferMatingsMediator med = this;
            bool retVal = false;
            if (this.isPreviewingConstraints()) {
                try {
                    // removeMatings already removes the inferences from currentInferences; the
                    // clear in the finally block covers any that remain after an exception.
                    retVal = med.removeMatings(this.currentInferences, true);
                    if (this.initialSnapshot != null) {
                        this.getSession().restoreSnapshot(this.initialSnapshot);
                    }
                }
                finally {
                    this.initialSnapshot = null;
                    this.firstInputObject = null;
                    this.secondInputObject = null;
                    this.currentInferences.clear();
                    med.discardCurrentTransaction();
                    this.noteChanges();
                }
            }
            return retVal;
        }
        
        /// <summary>
        /// Records the previewed matings as one undoable change from the snapshot taken when
        /// previewing started; the preview already placed them, so they are not applied again.
        /// </summary>
        public virtual bool commitPreviewedMatings() {
            com.renvonix.design.client.InferMatingsMediator med = this;
            bool retVal = false;
            if (this.isPreviewingConstraints()) {
                try {
                    // forPreview is false, so the operations and names built during preview are
                    // reused rather than rebuilt, and an empty sequence stands in when no snapshot
                    // was recorded.
                    retVal = med.applyMatings(this.currentInferences, (this.initialSnapshot != null) ? this.initialSnapshot : new com.fenvovio.jgl.Array(0), false);
                }
                finally {
                    this.initialSnapshot = null;
                    this.firstInputObject = null;
                    this.secondInputObject = null;
                    this.currentInferences.clear();
                    // Unlike cancel, commit does not discard the current transaction.
                    this.noteChanges();
                }
            }
            return retVal;
        }
        
        /// <summary>
        /// For a preview, each inference gets a new operation and name and its mating is placed
        /// without an undoable change; otherwise the inferences' matings are recorded after
        /// initialSnapshot. The first inference's members are the fixed and moved ones.
        /// </summary>
        private bool applyMatings(com.fenvovio.jgl.Sequence inferences, com.fenvovio.jgl.Sequence initialSnapshot, bool forPreview) {
            bool success = true;
            com.fenvovio.jgl.Sequence operations = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.Sequence names = new com.fenvovio.jgl.Array();
            IMember fixedMember = null;
            IDesignMember transformedMember = null;
            int index = 0;
            try {
                this.applyingConstraint = true;
                com.fenvovio.jgl.ForwardIterator itr = inferences.start();
                while (!itr.atEnd()) {
                    com.renvonix.design.client.MatingInference inference = ((com.renvonix.design.client.MatingInference)(itr.nextElement()));
                    // Each preview pass replaces the operation and name, so repeated previews of
                    // one inference never reuse an old operation.
                    if (forPreview) {
                        inference.setOperation(inference.newOperation());
                        inference.setName(this.getNextMatingName(inference));
                    }
                    // Inferences without an operation are skipped entirely and cannot become the
                    // first inference.
                    if (inference.getOperation() == null) {
                        continue;
                    }
                    // The first inference that has an operation decides the fixed member, the
                    // transformed member and the mating index for the whole batch; later
                    // inferences only add operations and names.
                    if (operations.isEmpty()) {
                        if (this.fixMemberDuringEvaluate) {
                            fixedMember = inference.getSecondInstance().getMember(true);
                        }
                        transformedMember = inference.getFirstInstance().getMember();
                        index = inference.getCurrentMatingIndex();
                    }
                    operations.add(inference.getOperation());
                    names.add(inference.getName());
                    // Applying is how an inference enters currentInferences; the contains check
                    // keeps an inference from being listed twice.
                    if (!this.currentInferences.contains(inference)) {
                        this.currentInferences.add(inference);
                    }
                }
                // If no inference had an operation the session is not called and false is
                // returned, while the finally block still clears applyingConstraint.
                if (operations.isEmpty()) {
                    return false;
                }
                if (forPreview) {
                    ((IDesignSessionReplicated)(this.getSession())).newMatingsForPreview(fixedMember, transformedMember, null, this.getCurrentTransaction(), operations, names, index, this.matingRegeneratesDesign);
                }
                else {
                    this.getSession().newMatings(initialSnapshot, false, fixedMember, transformedMember, null, this.getCurrentTransaction(), operations, names, index, this.matingRegeneratesDesign);
                }
                // Success turns false if any resulting mating reports errors; inferences that have
                // no mating do not affect the result.
                com.fenvovio.jgl.ForwardIterator itr2 = inferences.start();
                while (!itr2.atEnd()) {
                    com.renvonix.design.client.MatingInference inference = ((com.renvonix.design.client.MatingInference)(itr2.nextElement()));
                    IMating mating = inference.getMating();
                    if ((mating != null) && mating.hasErrors()) {
                        success = false;
                    }
                }
            }
            finally {
                this.applyingConstraint = false;
            }
            return success;
        }
        
        /// <summary>
        /// Every inference ends up removed from currentInferences, even those without an operation
        /// or mating, and this happens in the finally block even when the session call throws. Only
        /// inferences whose operation already has a mating contribute a mating to the session call.
        /// </summary>
        private bool removeMatings(com.fenvovio.jgl.Sequence inferences, bool forPreview) {
            bool success = true;
            bool toTest = false;
            com.fenvovio.jgl.Sequence matingList = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.Sequence instanceList = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.Sequence inferenceList = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.ForwardIterator itr = inferences.start();
            com.renvonix.design.client.MatingInference inference;
            IDesignMateOperation operation;
            IMating mating;
            while (!itr.atEnd()) {
                inference = ((com.renvonix.design.client.MatingInference)(itr.nextElement()));
                operation = inference.getOperation();
                if (operation != null) {
                    mating = operation.getMating();
                    if (mating != null) {
                        matingList.add(mating);
                        // The operation's second member is collected alongside each mating, in the
                        // same order.
                        instanceList.add(operation.getSecondMember());
                    }
                }
                inferenceList.add(inference);
            }
            try {
                com.renvonix.design.IDesignMember member = null;
                if (toTest && !instanceList.isEmpty()) {
                    member = ((IDesignMember)(instanceList.front()));
                }
                if (forPreview) {
                    this.getSession().removeMatingsForPreview(member, matingList, true);
                }
                else {
                    this.getSession().removeMatings(member, matingList, true);
                }
            }
            finally {
                com.fenvovio.jgl.ForwardIterator itr2 = inferenceList.start();
                while (!itr2.atEnd()) {
                    this.currentInferences.remove(itr2.nextElement());
                }
            }
            return success;
        }
        
        /// <summary>
        /// Each inference gets a new operation and a new name, and the session replaces the mating
        /// of the old operation with the new one. Every inference must already have an operation,
        /// because the old operation's mating is read without a null check. Success turns false
        /// when any rebuilt mating reports errors.
        /// </summary>
        private bool modifyMatings(com.fenvovio.jgl.Sequence matings, bool forPreview) {
            com.renvonix.geometry.TransformXYZ offset = null;
            bool success = true;
            try {
                this.applyingConstraint = true;
                com.fenvovio.jgl.ForwardIterator itr = matings.start();
                com.renvonix.design.client.MatingInference inference;
                IDesignMateOperation oldOperation;
                IDesignMateOperation operation;
                string name;
                IMating oldMating;
                IMember secondMember;
                IMember firstMember;
                com.renvonix.design.client.MatingInstance inst;
                IMating newMating;
                while (!itr.atEnd()) {
                    inference = ((com.renvonix.design.client.MatingInference)(itr.nextElement()));
                    operation = inference.newOperation();
                    oldOperation = inference.getOperation();
                    // The old operation is kept aside before it is replaced, since its mating is
                    // what the session is told to replace.
                    inference.setOperation(operation);
                    name = this.getNextMatingName(inference);
                    inference.setName(name);
                    oldMating = oldOperation.getMating();
                    secondMember = null;
                    firstMember = null;
                    inst = inference.getSecondInstance();
                    if (this.fixMemberDuringEvaluate) {
                        secondMember = inst.getMember(true);
                    }
                    if (forPreview) {
                        this.getSession().modifyMatingForPreview(secondMember, offset, this.getCurrentTransaction(), oldMating, operation, name);
                    }
                    else {
                        this.getSession().modifyMating(secondMember, firstMember, offset, this.getCurrentTransaction(), oldMating, operation, name);
                    }
                    // refreshData runs after the session call, once the new operation's mating
                    // exists.
                    inference.refreshData(this.matingRegeneratesDesign);
                    newMating = operation.getMating();
                    if (newMating.hasErrors()) {
                        success = false;
                    }
                }
            }
            finally {
                this.applyingConstraint = false;
            }
            return success;
        }
        
        /// <summary>
        /// Removes the angle parameter from the session and clears the inference's reference to it;
        /// does nothing when there is none. cancelOffset does the same for the offset parameter.
        /// </summary>
        private void cancelAngle(MatingInference inference) {
            IAngleParameter angle = inference.getAngleParameter();
            if (angle != null) {
                this.getSession().removeParameter(angle);
                inference.setAngleParameter(null);
            }
        }
        
        private void cancelOffset(MatingInference inference) {
            com.renvonix.parametrics.IDoubleParameter offset = inference.getOffsetParameter();
            if (offset != null) {
                this.getSession().removeParameter(offset);
                inference.setOffsetParameter(null);
            }
        }
        
        [JavaFlags(4)]
        public virtual void cleanupParameters(MatingInference inference) {
            com.renvonix.design.client.InferMatingsMediator med = this;
            int type = inference.getType();
            com.renvonix.parametrics.IDoubleParameter offset;
            switch (type) {
                case 8:
                {
                    med.cancelOffset(inference);
                    break;
                }
                case 4:
                case 1:
                {
                    med.cancelAngle(inference);
                    offset = inference.getOffsetParameter();
                    if ((offset.getDouble().doubleValue() == 0) 
                                && offset.canRemove()) {
                        med.cancelOffset(inference);
                    }
                    break;
                }
                case 2:
                {
                    med.cancelOffset(inference);
                    med.cancelAngle(inference);
                    break;
                }
                case 16:
                {
                    med.cancelAngle(inference);
                    break;
                }
            }
        }
        
        /// <summary>
        /// Resolves both targets of the inference's operation through the context and replaces the
        /// instances only when both come back as MatingInstance; if either does not, both instances
        /// stay as they were. An inference without an operation is left unchanged.
        /// </summary>
        private void resetCurrentInstances(MatingInference inference) {
            IDesignMateOperation operation = inference.getOperation();
            if (operation != null) {
                DesignContext context = this.getContext();
                object firstTarget = context.findTarget(operation.getFirstMember(), operation.getFirstTarget(false));
                object secondTarget = context.findTarget(operation.getSecondMember(), operation.getSecondTarget(false));
                if ((firstTarget is MatingInstance) 
                            && (secondTarget is MatingInstance)) {
                    inference.setFirstInstance(((MatingInstance)(firstTarget)));
                    inference.setSecondInstance(((MatingInstance)(secondTarget)));
                }
            }
        }
    }
}
