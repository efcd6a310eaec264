namespace com.renvonix.dcm
{
    using com.renvonix.net;
    using com.renvonix.utils;
    using com.renvonix.constraint.server;
    using com.renvonix.constraint;
    using COMCallbackWrappers.dcm;

    /// <summary> Linear pattern constraint for the DCM subsystem in M2. </summary>
    public class DCMConstraintPatternUV : ConstraintPatternUV, IConstraintPatternUV, IApplicationDistanceDimensionUV, IDCM2Constants
    {

        /// <summary> The local pair for this constraint. See DCMConstraintPairUV for help.
        /// </summary>
        private DCMConstraintPairUV pair;

        /// <summary> Constructor for making a distance pair.
        /// 
        /// </summary>
        /// <param name="context">The context where this constraint is hosted.
        /// </param>
        /// <param name="gap">The gap value for the gap distance constraint.
        /// </param>
        public DCMConstraintPatternUV(DimensionSystemAdapterUV context, double gap)
        {
            // The pattern delegates storage, status, matching and removal to a UV pair of the
            // linear pattern type that holds the gap value.
            pair = new DCMConstraintPairUV(context, IDCM2Constants.DCM_PATTERNED, gap);
        }

        ///
        /// <summary> Gets the reference figures involved in this constraint.
        /// </summary>
        /// <returns> A Sequence of reference figures involved in this constraint. Can be
        /// <code> null </code>.
        /// </returns>
        /// 
        public override com.fenvovio.jgl.Sequence getReferenceFigures()
        {
            return pair.getReferenceFigures();
        }

        /// <summary> Gets the status value of this dimension.
        /// 
        /// </summary>
        /// <returns> The status of this dimension constraint. See IDimensionNode for help.
        /// </returns>
        /// <seealso cref="IDimensionUV"/>
        public override int getStatus()
        {
            return pair.getStatus();
        }

        /// <summary> Gets the type and its associated value for this dimension.
        /// 
        /// </summary>
        /// <returns> The type value for this dimension.
        /// </returns>
        /// <seealso cref="#TYPE_LINEAR_PATTERN_CONSTRAINT"/>
        public override int getType()
        {
            // The type is fixed here, whatever the wrapped pair reports.
            return IDCM2Constants.DCM_PATTERNED;
        }

        /// <summary> Answers true if the constraints has been applied, indicating it is actually being
        /// utilized by the Constraint System, false otherwise
        /// 
        /// </summary>
        /// <returns> boolean
        /// </returns>
        public override bool isApplied()
        {
            return pair.isApplied();
        }


        /// <summary> Checks to see if this constraint is associated with the specified figures.
        /// 
        /// </summary>
        /// <param name="figureA">The first figure to test for.
        /// </param>
        /// <param name="figureB">The second figure to test for.  This function
        /// assumes that only the instance figures matter
        /// </param>
        /// <returns> true if geometryA and figureA and geometryB and figureB are the same.
        /// </returns>
        public override bool matches(IReferenceFigureUV figureA, IReferenceFigureUV figureB)
        {
            // Matching is delegated to the pair, so only the figures it stores are compared.
            return pair.matches(figureA, figureB);
        }

        /// <summary> Checks to see if this constraint is associated with the specified figure.
        /// 
        /// </summary>
        /// <param name="figure">The figure to test for.
        /// </param>
        /// <returns> true if either geometryA or geometryB is the specified figure.
        /// </returns>
        public override bool matches(IReferenceFigureUV figure)
        {
            return pair.matches(figure);
        }

        /// <summary> Check the applicability of this constraint. The base class overrides this and
        /// applies logic specific to DCM (e.g., constraints are not applied in a
        /// hypothetical mode).
        /// 
        /// </summary>
        /// <returns> One of MAYBE, CANNOT, CAN, or ALREADY.<p>
        /// 
        /// 	No iterator implementation yet.
        /// </returns>
        public override int check(IReferenceFigureUV figureA, IReferenceFigureUV figureB)
        {
            java.lang.System.@out.println("check for pattern constraint is not implemented yet.");
            // This always returns -1 and prints a message, whatever figures are passed.
            return -1;
        }

        public override void constrain(ReferenceFigureUV figureA, ReferenceFigureUV figureB)
        {
            // A pattern needs three figures, so the two-figure form is handed to the owner as an
            // invalid invocation.
            pair.getOwner().invalidInvocation();
        }

        public override void constrain(ReferenceFigureUV figureA, ReferenceFigureUV figureB, ReferenceFigureUV figureC)
        {
            DCMConstraintPairUV currentPointer = pair;
            // The third figure must be present before the pair adds the solver node.
            ErrorHandling.assert(figureC != null);
            // The node is added before the pattern is remembered. The owner records this pattern,
            // not the inner pair.
            currentPointer.primitiveConstrain(figureA, figureB, figureC);
            currentPointer.getOwner().rememberConstraint(this);
        }

        /// <summary> Constrain operation for a pattern with direction vector.
        /// 
        /// </summary>
        /// <param name="refFigures">The three figures to be used in this constraint.
        /// </param>
        public override void constrain(com.fenvovio.jgl.Sequence refFigures)
        {
            // The sequence must hold exactly the number of figures the linear pattern defines, in
            // constrain order.
            ErrorHandling.assert(refFigures.size() == 3);
            constrain((ReferenceFigureUV)refFigures.at(0), (ReferenceFigureUV)refFigures.at(1), (ReferenceFigureUV)refFigures.at(2));
        }

        /// <summary> Copies this constraint to another target.
        /// </summary>
        /// <param name="target">The context where the copy will be hosted.
        /// </param>
        /// <returns> The new pattern constraint hosted in the target.
        /// </returns>
        public override ConstraintUV copy(ConstraintContextUV target)
        {
            // The copy carries only the gap value. The target creates a fresh, unapplied pattern
            // with no figures.
            return target.newPatternConstraint(pair.getDimension().getValue());
        }

        /// <summary> Gets the context where this pair is hosted.
        /// 
        /// </summary>
        /// <returns> the context where this constraint is hosted.
        /// </returns>
        public override ConstraintContextUV getConstraintContext()
        {
            return pair.getConstraintContext();
        }

        /// <summary> Gets the dimension associated with this pair.
        /// 
        /// </summary>
        /// <returns> Application dimension associated with this pair.
        /// </returns>
        public override ApplicationDimensionUV getDimension()
        {
            return pair.getDimension();
        }

        /// <summary> Pre-applies this constraint to the specified reference figures. This sets up
        /// figures A and/or B for reapplication, which occurs when the constraint system
        /// is invalidated and reestablished. This was setup for float glue, but might
        /// be used in other appropriate cases.<p>
        /// 
        /// This has no effect on the system until the applyconstraint, at which point
        /// the system will be walked and the effected constraints reestablished.
        /// </summary>
        /// <param name="referenceFigures">the reference figures to be applied to this constraint
        /// </param>
        public virtual void preApplyReferenceFigures(com.fenvovio.jgl.Sequence referenceFigures)
        {
            pair.preApplyReferenceFigures(referenceFigures);
        }

        /// <summary> Remove or edit the constraint out of the dimension system. It is represented
        /// as a node in the constraint grid.
        /// </summary>
        public override void remove()
        {
            // The owner forgets the pattern object that constrain remembered, and then the pair
            // erases the solver node.
            DimensionSystemAdapterUV context_InlineHelper = pair.getOwner();
            context_InlineHelper.forgetConstraint(this);
            pair.primitiveRemove();
        }

        /// <summary> Sets the bounded sequence for linear pattern constraints.
        /// 
        /// </summary>
        /// <param name="start">the starting point for the linear pattern.
        /// </param>
        /// <param name="end">the ending point for the linear pattern.
        /// </param>
        public override void setBoundedSequence(ReferenceFigureUV start, ReferenceFigureUV end)
        {
            // Both figures must be geometry holders. Their underlying application geometries are
            // what the dimension stores.
            pair.getDimension().setBoundedSequence(((IApplicationGeometryHolderUV)start).getGeometry(), ((IApplicationGeometryHolderUV)end).getGeometry());
        }

        /// <summary> Reestablish this constraint after system invalidation.
        /// </summary>
        /// <param name="context">the context where this constraint resides
        /// </param>
        public override com.fenvovio.jgl.Sequence internalReApply(ConstraintContextUV context)
        {
            // The pair returns its figures and clears them, ready for re-application in the given
            // context.
            return pair.internalReApply(context);
        }
    }
}
