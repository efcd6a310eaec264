namespace com.renvonix.dcm
{
    using System;

    using System.Reflection;
    using com.renvonix.geometry;
    using com.renvonix.utils;
    using com.renvonix.net;
    using com.renvonix.constraint.server;
    using com.renvonix.constraint;
    using com.renvonix.engineering.server;
    using COMCallbackWrappers.dcm;

    /// <summary> Dimension (dimension) constraint pair (XYZ) for the DCM subsystem. </summary>
    public class DCMConstraintPairXYZ : ConstraintPairXYZ, IConstraintPairXYZ, IApplicationPairedDimensionXYZ, IDCM3Constants
    {

        /// <summary> Orientations of a linear distance; orthogonal is the one a new dimension has. </summary>
        private const int TYPE_LINEAR_DISTANCE_CONSTRAINT_ORTHOGONAL = 0;
        private const int TYPE_LINEAR_DISTANCE_CONSTRAINT_HORIZONTAL = 1;
        /// <summary> No DCM3 constraint type stands for a geodesic distance. </summary>
        private const int TYPE_GEODESIC_CONSTRAINT = -1;

        /// <summary> The application dimension associated with this constraint. </summary>
        private ApplicationDimensionXYZ dimension;

        /// <summary> The first application geometry associated with this constraint. </summary>
        private ApplicationGeometryXYZ geometryA;

        /// <summary> The second application geometry associated with this constraint. </summary>
        private ApplicationGeometryXYZ geometryB;

        /// <summary> Context for hosting this constraint. </summary>
        [NonSerialized()]
        private DimensionSystemAdapterXYZ context;

        /// <summary> Constructor for the DCM constraint for two figures, parameterized by type,
        /// alignment, and orientation.
        /// 
        /// </summary>
        /// <param name="context">The context where this constraint is hosted.
        /// </param>
        /// <param name="type">The type value for this constraint.
        /// </param>
        /// <param name="alignment">The alignment value for this dimension.
        /// </param>
        /// <param name="orientation">The orientation value for this dimension. This is relevant for everything
        /// but angular distances. 
        /// </param>
        /// <param name="value"> The value of the dimension distance or angle for the constraint.
        /// </param> 
        public DCMConstraintPairXYZ(DimensionSystemAdapterXYZ context, int type, int alignment, int orientation, double value)
        {
            // Only the dimension is built here. geometryA and geometryB stay null until check,
            // constrain or preApplyReferenceFigures sets them.
            dimension = new ApplicationDimensionXYZ(type, alignment, orientation, value);
            this.context = context;
        }

        /// <summary> Constructor for the DCM constraint for two figures, parameterized by type,
        /// alignment, and orientation, with first and second halfspace defined. By construction, this
        /// is either 0 XOR 3.
        /// 
        /// </summary>
        /// <param name="context">The context where this constraint is hosted.
        /// </param>
        /// <param name="type">The type value for this constraint.
        /// </param>
        /// <param name="alignment">The alignment value for this dimension.
        /// </param>
        /// <param name="orientation">The orientation value for this dimension. This is relevant for everything
        /// but angular distances. 
        /// </param>
        /// <param name="value"> The value of the dimension distance or angle for the constraint.
        /// </param>
        /// <param name="firstHalfSpace">For a distance constraint, this can be any safe combination (no point)
        /// if the reference figures indeed are a plane and a line.
        /// </param>
        /// <param name="secondHalfSpace">For a distance constraint, this can be any safe combination (no point)
        /// if the reference figures indeed are a plane and a line.
        /// </param> 
        public DCMConstraintPairXYZ(DimensionSystemAdapterXYZ context, int type, int alignment, int orientation, double value, int firstHalfSpace, int secondHalfSpace)
        {
            // The halfspaces given here are only a starting point. setupConstraintSpaceNormals
            // keeps them for orthogonal linear distances but overwrites them for horizontal or
            // vertical ones.
            dimension = new ApplicationDimensionXYZ(type, alignment, orientation, value);
            dimension.setFirstHalfspace(firstHalfSpace);
            dimension.setSecondHalfspace(secondHalfSpace);
            this.context = context;
        }
        /// <summary> Constructor for the DCM constraint for two figures, parameterized by type,
        /// alignment, and orientation, with first and second halfspace defined. By construction, this
        /// is either 0 XOR 3.
        /// 
        /// </summary>
        /// <param name="context">The context where this constraint is hosted.
        /// </param>
        /// <param name="geometry">The geometry of this constraint
        /// </param>
        /// <param name="alignment">The alignment value for this dimension.
        /// </param>
        /// <param name="orientation">The orientation value for this dimension. This is relevant for everything
        /// but angular distances. 
        /// </param>
        /// <param name="value"> The value of the dimension distance or angle for the constraint.
        /// </param>
        public DCMConstraintPairXYZ(DimensionSystemAdapterXYZ context, ApplicationGeometryXYZ geometry, int alignment, int orientation, double value)
        {
            dimension = new ApplicationDimensionXYZ(geometry, alignment, orientation, value);
            this.context = context;
        }

        /// <summary> Gets the alignment value for this dimension. The alignment tells whether direction
        /// agreement needs to be held (aligned), disagreement (antialigned), or no
        /// restrictions (unspecified).
        /// 
        /// </summary>
        public virtual int getAlignment()
        {
            return dimension.getAlignment();
        }

        /// <summary> Gets the axis of an angle constraint.
        /// 
        /// </summary>
        /// <returns> IReferencePlaneXYZ value for this constraint, or null if the constraint is not an angle.
        /// </returns>
        public override IReferenceFigureXYZ getAngleAxis()
        {
            IReferenceFigureXYZ result;

            // Only an angular constraint has an axis. Every other type reports null, so callers
            // must handle null.
            if (getType() != IDCM3Constants.DCM3_ANGLE)
                result = null;
            else
                result = getDimension().getAngleAxisGeometry();
            return result;
        }

        public override void setAngleAxis(IReferenceFigureXYZ axis)
        {
            // Setting an axis on a non-angular constraint is silently ignored.
            if (getType() == IDCM3Constants.DCM3_ANGLE)
            {
                getDimension().setAngleAxis(axis);
            }
        }

        /// <summary> Gets the angle value for this dimension.
        /// 
        /// </summary>
        /// <returns> The value of this constraint as an angle. Returns <code>AngleUV</code>.ZERO
        /// if the constraint is not indeed an angle.
        /// </returns>
        public override AngleUV getAngle()
        {
            AngleUV result;

            if (getType() != IDCM3Constants.DCM3_ANGLE)
                result = AngleUV.ZERO;
            else
                result = AngleUV.fromRadians(getDimension().getValue());
            return result;
        }

        /// <summary> Gets the distance value for this dimension.
        /// 
        /// </summary>
        /// <returns> The value for this constraint as a distance measure. Returns 0.0 if
        /// the constraint is not indeed a distance.
        /// </returns> 
        public override double getDistance()
        {
            double result;

            // Only the linear distance type returns its value. Angular and geodesic constraints
            // report 0.0 here.
            if (getType() != IDCM3Constants.DCM3_DISTANCE)
                result = 0.0;
            else
                result = getDimension().getValue();
            return result;
        }

        /// <summary> Gets the help sequence associated with this dimension. This is available only
        /// after preApplyReferenceFigures has been called. 
        /// </summary>
        public virtual com.fenvovio.jgl.Sequence getHelpData()
        {
            return dimension.getHelpData();
        }

        /// <summary> Gets help data associated withe the specified geometry.
        /// 
        /// </summary>
        /// <returns> The help data, if it is available. Returns null if no help data can
        /// be found for the geometry.
        /// </returns>
        public override System.Object getHelpData(IReferenceFigureXYZ figure)
        {
            return dimension.getHelpData(figure);
        }

        /// <summary> Gets the status value of this dimension.
        /// 
        /// </summary>
        /// <returns> The status of this dimension constraint. See IDimensionNode for help.
        /// </returns>
        /// <seealso cref="IDimensionXYZ"/>
        public override int getStatus()
        {
            int result;


            // A null server reference means the dimension was never added to the solver, or has
            // been erased from it, so there is nothing to ask.
            if (dimension.getReference() == IDCM3Constants.DCM_NULL)
                result = IDCM3Constants.DCM3_D_UNKNOWN;
            else
            {
                try
                {
                    var dimensionHandler = getOwner().getSystem();
                    // The solver works through the COM interface, so the dimension is wrapped in a
                    // callback object before the status query.
                    DCMUTILSLib.IApplicationDimensionXYZ tempAppDimension = ApplicationDimensionXYZCallback.newInstance(dimension);

                    result = dimensionHandler.getDimensionNodeStatus(tempAppDimension);
                }
                catch (System.Exception ex)
                {
                    // Any failure during the query is reported as not dimensioned rather than
                    // passed to the caller.
                    result = IDCM3Constants.DCM3_D_UNKNOWN;
                }
            }

            return result;
        }

        /// <summary> Gets the type and its associated value for this dimension.
        /// 
        /// </summary>
        /// <returns> The type value for this dimension. This type value
        /// </returns>
        /// <seealso cref="#TYPE_Angle"/>
        /// <seealso cref="#TYPE_LinearDistance"/>
        public override int getType()
        {
            int result = dimension.getType();

            return result;
        }

        /// <summary> Check the applicability of this constraint. The base class overrides this and applies
        /// logic specific to DCM (e.g., constraints are not applied in a hypothetical mode).
        /// 
        /// </summary>
        /// <returns> One of MAYBE, CANNOT, CAN, or ALREADY.
        /// </returns>
        public override int check(IReferenceFigureXYZ figureA, IReferenceFigureXYZ figureB)
        {
            // check overwrites the stored geometry fields with the figures being tested, even
            // though the constraint is not applied.
            geometryA = (ApplicationGeometryXYZ)Orb.getSingleton().narrow(figureA);
            geometryB = (ApplicationGeometryXYZ)Orb.getSingleton().narrow(figureB);
            // References are held only while the context evaluates the pair. They are released
            // straight after, so a successful check leaves no extra reference count.
            geometryA.addReference();
            geometryB.addReference();
            int result = context.checkConstraint(dimension, geometryA, geometryB);
            geometryA.removeReference();
            geometryB.removeReference();
            return result;
        }

        /// <summary> Gets the orientation value for this dimension.
        /// 
        /// </summary>
        /// <returns> The value for this orientation (<code>TYPE_ORTHOGONAL</code>,
        /// <code>TYPE_HORIZONTAL</code>, or <code>TYPE_VERTICAL</code>).
        /// </returns>
        /// <seealso cref="#ORIENTATION_Orthogonal"/>
        /// <seealso cref="#ORIENTATION_Horizontal"/>
        /// <seealso cref="#ORIENTATION_Vertical"/>
        public override int getOrientation()
        {
            return dimension.getOrientation();
        }

        /// <summary> Get the halfspace value for the halfspace of the first figure where solution lives.
        /// This value should toggle between pointer halfspace and sense halfspace every time it is
        /// reflected.<p>
        /// 
        /// In order to support both sides of the reference figure, for some deterministic cases, the reflection is not
        /// defined and GetOtherHalfspace returns 0.
        /// 
        /// </summary>
        /// <returns> 1 if the solution holds into the pointer halfspace,
        /// 2 if the solution holds into the sense halfspace,
        /// 3 if the solution can be in either side of the reference figures
        /// or 0 if the reflection is not defined for the constraint.
        /// </returns>
        public override int getFirstHalfspace()
        {
            return dimension.getFirstHalfspace();
        }

        /// <summary> Get the halfspace value for the other figure where solution lives. This value
        /// should toggle as soon as GetFirstHalfspace toggles. Ex: Pointer and
        /// Sense are on the first halfspace while OtherSide and OtherOtherSide
        /// are on the second halfspace.<p>
        /// 
        /// In order to support both sides of the reference figure, for some deterministic cases, the reflection is not
        /// defined and GetSecondHalfspace returns 0.
        /// 
        /// </summary>
        /// <returns> 1 if the solution holds into the pointer halfspace,
        /// 2 if the solution holds into the sense halfspace,
        /// 3 if the solution can be in either side of the reference figures
        /// or 0 if the reflection is not defined for the constraint.
        /// </returns>
        public override int getSecondHalfspace()
        {
            return dimension.getSecondHalfspace();
        }

        /// <summary> Determines if this pair of reference figures has been constrained.
        /// 
        /// </summary>
        /// <returns> <code>true</code> if this pair of reference figures has been
        /// constrained, but not if it is subsequently invalidated.
        /// </returns>
        public override bool isApplied()
        {
            int tempBoolean;
            // Applied means the solver holds a reference to the dimension. After primitiveRemove
            // erases the node this depends on what the dimension reports.
            tempBoolean = (dimension.getReference() == IDCM3Constants.DCM_NULL) ? 0 : 1;
            return tempBoolean != 0;
        }

        /// <summary> Determines whether the dimension is aligned - that is, the solution has
        /// both figures with compatible normals.
        /// 
        /// </summary>
        /// <returns> <code>true</code> if, and only if, the alignment of this
        /// dimension appears to be aligned.
        /// </returns>
        public override bool isAligned()
        {
            bool result = (dimension.getAlignment() == IDCM3Constants.DCM3_ALIGNMENT_ALIGN ||
                    dimension.getAlignment() == IDCM3Constants.DCM3_ALIGNMENT_ALIGN) ? true : false;
            return result;
        }

        /// <summary> Determines whether the dimension is anti-aligned - that is, the solution has
        /// both figures with contrasting normals.
        /// 
        /// </summary>
        /// <returns> <code>true</code> if, and only if, the alignment of this
        /// dimension appears to be anti-aligned.
        /// </returns>
        public override bool isAntiAligned()
        {
            bool result = (dimension.getAlignment() == IDCM3Constants.DCM3_ALIGNMENT_ANTI_ALIGN ||
                    dimension.getAlignment() == IDCM3Constants.DCM3_ALIGNMENT_ANTI_ALIGN) ? true : false;
            return result;
        }

        /// <summary> Determines whether the dimension alignment is neither aligned normals
        /// nor antialigned normals.
        /// 
        /// </summary>
        /// <returns> <code>true</code> if, and only if, the alignment of this
        /// dimension is neither aligned nor antialigned.
        /// </returns>
        public override bool isUnspecified()
        {
            int tempBoolean;
            tempBoolean = (dimension.getAlignment() == IDCM3Constants.DCM3_ALIGNMENT_NOT_SPECIFIED) ? 1 : 0;
            return tempBoolean != 0;
        }

        /// <summary> Sets the orientation of the dimension distance.
        /// 
        /// </summary>
        /// <param name="orientation">The value to use for orientation.
        /// </param>
        public override void setOrientation(int orientation)
        {
            dimension.setOrientation(orientation);
        }
        /// <summary> Primitive constraint operation applies the parameterized constraint and
        /// remembers it in the local list.
        /// 
        /// </summary>
        /// <param name="figureA">First Figure to be constrained.
        /// </param>
        /// <param name="figureB">Second Figure to be constrained.
        /// </param>
        public override void constrain(IReferenceFigureXYZ figureA, IReferenceFigureXYZ figureB)
        {
            // The solver node is added before the owner remembers the pair. If primitiveConstrain
            // throws, the pair is never recorded in the owner's list.
            primitiveConstrain(figureA, figureB);
            getOwner().rememberConstraint(this);
        }

        public override void constrain(com.fenvovio.jgl.Sequence refFigures)
        {
            // Exactly two figures are required, in the order first then second.
            ErrorHandling.assert(refFigures.size() == 2);
            constrain((IReferenceFigureXYZ)refFigures.at(0), (IReferenceFigureXYZ)refFigures.at(1));
        }
        /// <summary> Gets the context where this pair is hosted.
        /// 
        /// </summary>
        /// <returns> the context where this constraint is hosted.
        /// </returns>
        public override ConstraintContextXYZ getContext()
        {

            return this.context;
        }

        /// <summary> Gets the figures associated with this constraint.
        /// 
        /// </summary>
        /// <returns>A <code>Sequence</code> of figures that appear in the constraint.
        /// </returns> 
        ///
        public override com.fenvovio.jgl.Sequence getReferenceFigures()
        {
            // The result holds geometryA then geometryB and skips either one that is null. It can
            // therefore have 0, 1 or 2 entries.
            com.fenvovio.jgl.Sequence result = new com.fenvovio.jgl.Array();

            if (geometryA != null)
            {
                result.add(geometryA);
            }
            if (geometryB != null)
            {
                result.add(geometryB);
            }
            return result;
        }

        /// <summary> Checks to see if the specified figures are handled by this constraint.
        /// 
        /// </summary>
        /// <param name="figureA">The first figure to test for.
        /// </param>
        /// <param name="figureB">The second figure to test for.
        /// </param>
        /// <returns> true if (geometryA and figureA) and (geometryB and figureB) are the same.
        /// </returns>
        public override bool matches(IReferenceFigureXYZ figureA, IReferenceFigureXYZ figureB)
        {
            int tempBoolean;
            // The match uses reference identity and ignores order, so (A,B) and (B,A) both match.
            tempBoolean = (((geometryA == figureA) && (geometryB == figureB)) || ((geometryA == figureB) && (geometryB == figureA))) ? 1 : 0;
            return tempBoolean != 0;
        }

        /// <summary> Checks to see if this constraint is associated with the specified figure.
        /// 
        /// </summary>
        /// <param name="figure">The figure to test for.
        /// 
        /// </param>
        /// <returns> true if either geometryA or geometryB is the specified figure.
        /// </returns>
        public override bool matches(IReferenceFigureXYZ figure)
        {
            int tempBoolean;
            // A single figure matches when it is the same object as either stored geometry.
            tempBoolean = ((geometryA == figure) || (geometryB == figure)) ? 1 : 0;
            return tempBoolean != 0;
        }

        /// <summary> Pre-applies this constraint to the specified reference figures. This sets up
        /// figures A and/or B for reapplication, which occurs when the constraint system
        /// is invalidated and reestablished. This was setup for float glue, but might
        /// be used in other appropriate cases.<p>
        /// 
        /// This has no effect on the system until the applyconstraint, at which point
        /// the system will be walked and the effected constraints reestablished.
        /// </summary>
        public virtual void preApplyReferenceFigures(com.fenvovio.jgl.Sequence referenceFigures)
        {
            int sizeOfReferenceFigures = referenceFigures.size();
            // An empty sequence leaves both fields unchanged. With one entry only geometryA is
            // replaced. Entries beyond the second are ignored.
            if (sizeOfReferenceFigures >= 1)
            {
                geometryA = (ApplicationGeometryXYZ)referenceFigures.at(0);
            }
            if (sizeOfReferenceFigures >= 2)
            {
                geometryB = (ApplicationGeometryXYZ)referenceFigures.at(1);
            }
        }

        /// <summary> Remove the constraint from the constraint system and also the list that holds the
        /// constraints.
        /// </summary>
        public override void remove()
        {
            // The pair is dropped from the owner's list first, then the solver node is erased and
            // the geometry references are released.
            getOwner().forgetConstraint(this);
            primitiveRemove();
        }
        /// <summary> Sets the value of the alignment constraint.
        /// 
        /// </summary>
        /// <param name="aligned"><code>true</code> to set the
        /// answer to aligned normals, code>false</code> to
        /// have antialignment.
        /// </param>
        public override void setAlignment(bool aligned)
        {
            // Passing false always gives antialigned, never unspecified. setUnspecified covers
            // that case.
            dimension.setAlignment((aligned) ? IDCM3Constants.DCM3_ALIGNMENT_ALIGN : IDCM3Constants.DCM3_ALIGNMENT_ANTI_ALIGN);
        }

        /// <summary> Set the halfspace for the halfspace for the first of the figures.
        /// </summary>
        public override void setFirstHalfspace(int halfspace)
        {
            dimension.setFirstHalfspace(halfspace);
        }

        /// <summary> Set the help sequence associated with this dimension.
        /// 
        /// </summary>
        /// <param name="inputHelpData">A sequence of helpData to associate with this
        /// dimension. The order in the sequence is used to map to the
        /// reference figures. ex: sequence[0] is helpData for figure1
        /// </param>
        public virtual void setHelpData(com.fenvovio.jgl.Sequence inputHelpData)
        {
            dimension.setHelpData(inputHelpData);
        }

        /// <summary> Sets the help data associated with a geometry.
        /// 
        /// Help data tells the system where to find a solution for the constraint
        /// if more than one is possible. The typical usage is to know where on a
        /// curve the constraint can be relatively solved. The helpData argument is
        /// an Integer value for a curve that represents the parameter to use and
        /// <code>true</code> if the curve should be inverted for solving the
        /// constraint.
        /// 
        /// </summary>
        /// <param name="refFigureA">The first reference figure.</param>
        /// <param name="helpDataA">The help data that is to be associated with the first
        /// reference figure. This is typically a <code>PointXYZ</code> but might depend on geometry
        /// type.
        /// </param>
        /// <param name="refFigureB">The second reference figure.</param>
        /// <param name="helpDataB">The help data that is to be associated with the second
        /// reference figure. This is typically a <code>PointXYZ</code> but might depend on geometry
        /// type.
        /// </param>
        /// <seealso cref="PointXYZ"/>
        public override void setHelpData(IReferenceFigureXYZ refFigureA, System.Object helpDataA, IReferenceFigureXYZ refFigureB, System.Object helpDataB)
        {
            // Null figures pass through as null, which tells primitiveSetHelpData to skip that
            // side. A non-null figure must be an ApplicationGeometryXYZ or the cast throws.
            ApplicationGeometryXYZ figureA = (refFigureA == null) ? null : (ApplicationGeometryXYZ)refFigureA;
            ApplicationGeometryXYZ figureB = (refFigureB == null) ? null : (ApplicationGeometryXYZ)refFigureB;
            primitiveSetHelpData(figureA, helpDataA, figureB, helpDataB);
        }

        /// <summary> Sets the help data associated with a geometry.
        /// 
        /// </summary>
        /// <param name="figure">The reference figure that this help data is to be associated
        /// with.
        /// </param>
        /// <param name="helper"> The data that is to be associated with the specified figure as
        /// help data. 
        /// </param>
        /// <seealso cref="PointXYZ"/>
        public override void setHelpPoints(IReferenceFigureXYZ figure, PointXYZ helper)
        {
            // The figure must be an ApplicationGeometryXYZ. No type check is made on the figure or
            // the point.
            dimension.setHelpPoint((ApplicationGeometryXYZ)figure, helper);
        }

        /// <summary> Send the halfspace value of the second of the figures.
        /// </summary>
        public override void setSecondHalfspace(int halfspace)
        {
            dimension.setSecondHalfspace(halfspace);
        }

        /// <summary> Asks the context to update the specified dimension's status to the
        /// given state.
        /// </summary>
        public virtual void setStatus(int oldStatus, int newStatus)
        {
            dimension.setStatus(oldStatus, newStatus);
        }

        /// <summary> Sets the alignment value to unspecified. That means that networking between
        /// all the planes will be unrestricted.
        /// </summary>
        public override void setUnspecified()
        {
            dimension.setAlignment(IDCM3Constants.DCM3_ALIGNMENT_NOT_SPECIFIED);
        }

        /// <summary> Gets the owner who created this constraint.
        /// 
        /// </summary>
        /// <returns> the adapter that answers for this constraint.
        /// </returns>
        /// 

        public virtual DimensionSystemAdapterXYZ getOwner()
        {
            return this.context;
        }

        /// <summary> Gets the dimension associated with this pair.
        /// 
        /// </summary>
        /// <returns> Application dimension associated with this pair.
        /// </returns>
        public override ApplicationDimensionXYZ getDimension()
        {
            return dimension;
        }

        /// <summary> Primitive constrain operation. This calls adapter code to apply the constraint but
        /// does <b>not</b> remember it in the local list. This is a convenience routine for remembering
        /// the specified pair of reference figures.
        /// 
        /// </summary>
        /// <param name="figureA">The first figure to be used in this constraint.
        /// </param>
        /// <param name="figureB">The second figure to be used in this constraint.
        /// </param>
        public virtual void primitiveConstrain(IReferenceFigureXYZ figureA, IReferenceFigureXYZ figureB)
        {

            // Order matters. The figures are narrowed and referenced first, then halfspaces,
            // geometries and any angle axis are written into the dimension, and only then is the
            // node added to the solver.
            DCMConstraintPairXYZ currentPointer = this;
            geometryA = (ApplicationGeometryXYZ)Orb.getSingleton().narrow(figureA);
            geometryB = (ApplicationGeometryXYZ)Orb.getSingleton().narrow(figureB);
            // These references are held while the constraint exists. primitiveRemove releases
            // them.
            geometryA.addReference();
            geometryB.addReference();
            // This must run before addDimensionNode so that the solver receives the final
            // halfspaces, help points and angle axis.
            currentPointer.setupConstraintSpaceNormals();

            var dim = context.getSystem();

            // The dimension and both geometries cross to the COM solver as callback wrappers. The
            // solver then calls back into these objects.
            DCMUTILSLib.IApplicationDimensionXYZ tempAppDimension = ApplicationDimensionXYZCallback.newInstance(dimension);
            DCMUTILSLib.IApplicationGeometryXYZ tempAppGeoA = ApplicationGeometryXYZCallback.newInstance(geometryA);
            DCMUTILSLib.IApplicationGeometryXYZ tempAppGeoB = ApplicationGeometryXYZCallback.newInstance(geometryB);
            dim.addDimensionNode(tempAppDimension, tempAppGeoA, tempAppGeoB);
        }

        /// <summary> Set the help data in an unambiguous way: indexes over each optional
        /// argument.
        /// <p>
        /// If for some reason the application geometry is erased, the related helper is
        /// ignored.
        /// 
        /// </summary>
        /// <param name="appGeometry1">The application geometry on which the help data
        /// apply or null for no figure reference.
        /// </param>
        /// <param name="helperData1">The helper data for figure 1 that can be a
        /// {int, boolean}, a {point} or null.
        /// </param>
        /// <param name="appGeometry2">The application geometry on which the help data apply
        /// or null for no figure reference.
        /// </param>
        /// <param name="helperData2">The helper data for figure 2 that can be a
        /// {int, boolean}, a {point} or null.
        /// </param>
        public virtual void primitiveSetHelpData(ApplicationGeometryXYZ appGeometry1, System.Object helperData1, ApplicationGeometryXYZ appGeometry2, System.Object helperData2)
        {
            // The bounded sequence is recorded before any help data is parsed, so it stays set
            // even if the parsing below fails.
            dimension.setBoundedSequence(appGeometry1, appGeometry2);

            try
            {
                // Depending on the type of figure, help data might take a different
                // form. It is up to the adapter to reconcile correctness of
                // helper data wrt. reference figure.
                if (appGeometry1 != null)
                {
                    int figureType = appGeometry1.getType();
                    // A B-spline takes a curve parameter rather than a point. Any other helper
                    // form leaves the parameter at 0 and not inverted.
                    if (figureType == IDCM3Constants.DCM3_SPLINE_CURVE)
                    {
                        ApplicationBSplineCurveXYZ curve = (ApplicationBSplineCurveXYZ)appGeometry1;
                        double param = 0;
                        bool inverted = false;
                        if (helperData1 is com.fenvovio.jgl.Pair)
                        {
                            // A Pair must hold a java.lang.Double first and a java.lang.Boolean
                            // second. Any other content throws, and all help data is then cleared.
                            param = ((java.lang.Double)((com.fenvovio.jgl.Pair)helperData1).first).doubleValue();
                            inverted = ((java.lang.Boolean)((com.fenvovio.jgl.Pair)helperData1).second).booleanValue();
                        }
                        else if (helperData1 is PointXYZ)
                        {
                            // A point is projected to the nearest curve parameter. The inverted
                            // flag stays false in this case.
                            param = curve.getBSpline().parameterNearPoint((PointXYZ)helperData1);
                        }

                        dimension.setHelpParameter(appGeometry1, param, inverted);
                    }
                    else if (helperData1 is PointXYZ)
                    {
                        // Point help data is used only for lines and points. For any other figure
                        // type it is ignored.
                        if ((figureType == IDCM3Constants.DCM3_LINE) ||
                            (figureType == IDCM3Constants.DCM3_POINT))
                        {
                            dimension.setHelpPoint(appGeometry1, (PointXYZ)helperData1);
                        }
                    }
                }

                if (appGeometry2 != null)
                {
                    int figureType = appGeometry2.getType();
                    // The second figure follows the same rules as the first.
                    if (figureType == IDCM3Constants.DCM3_SPLINE_CURVE)
                    {
                        ApplicationBSplineCurveXYZ curve = (ApplicationBSplineCurveXYZ)appGeometry2;
                        double param = 0;
                        bool inverted = false;
                        if (helperData2 is com.fenvovio.jgl.Pair)
                        {
                            param = ((java.lang.Double)((com.fenvovio.jgl.Pair)helperData2).first).doubleValue();
                            inverted = ((java.lang.Boolean)((com.fenvovio.jgl.Pair)helperData2).second).booleanValue();
                        }
                        else if (helperData2 is PointXYZ)
                        {
                            param = curve.getBSpline().parameterNearPoint((PointXYZ)helperData2);
                        }

                        dimension.setHelpParameter(appGeometry2, param, inverted);
                    }
                    else
                    {
                        if (helperData2 is PointXYZ)
                        {
                            if ((figureType == IDCM3Constants.DCM3_LINE) ||
                                (figureType == IDCM3Constants.DCM3_POINT))
                            {
                                dimension.setHelpPoint(appGeometry2, (PointXYZ)helperData2);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // A failure on either figure clears all help data, including anything already set
                // for the first figure.
                java.lang.Throwable x = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
                ApplicationContext.logException(x);
                dimension.clearHelpData();
            }
        }

        /// <summary> Remove or edit the constraint out of the dimension system. It is represented as a
        /// node in the constraint grid.
        /// </summary>
        public virtual void primitiveRemove()
        {
            // The solver node is erased only if it exists. The geometry references are released in
            // either case.
            if (dimension.getReference() != IDCM3Constants.DCM_NULL)
            {
                var dimensionalHandler = context.getSystem();
                DCMUTILSLib.IApplicationDimensionXYZ tempAppDimension = ApplicationDimensionXYZCallback.newInstance(dimension);

                dimensionalHandler.eraseDimensionNode(tempAppDimension);
            }
            // The geometry fields are not cleared here. matches and getReferenceFigures still
            // report them after removal.
            if (geometryA != null)
            {
                geometryA.removeReference();
            }
            if (geometryB != null)
            {
                geometryB.removeReference();
            }
        }

        /// <summary> Reestablish this constraint after system invalidation.
        /// 
        /// </summary>
        /// <param name="context">the context where this constraint resides
        /// </param>
        public override com.fenvovio.jgl.Sequence internalReApply(ConstraintContextXYZ context)
        {
            // The figures are returned before the fields are cleared, so the caller can re-apply
            // them. Until then the pair matches nothing and reports no figures.
            this.context = (DimensionSystemAdapterXYZ)context;
            com.fenvovio.jgl.Sequence result = getReferenceFigures();
            geometryA = null;
            geometryB = null;
            return result;
        }

        /// <summary> Setup constraint space normals. If normals are needed for figures A and B,
        /// they are setup, given the half spaces. Half spaces are either already defined
        /// and used or unknown because not needed (set to 0). Those are toggled to
        /// match the lowest number half space of geometry A and B. 1 for point/line
        /// or point/box, 1 or 2 for plane/sphere.<p>
        /// 
        /// For linear distance constraints, the orientation fix of the constraint (which is the absolute
        /// orientation of the constrained figures in space), the solution half spaces
        /// of a constraint is setup:<br>
        /// <ul><li>Orthogonal orientation: halfspace 1 and 2 where not yet defined</li>
        /// <li>Horizontal orientation: halfspace 1 and 1</li>
        /// <li>Vertical Orientation: halfspace 2 and 1</li></ul><p>
        /// 
        /// Note that a perpendicular axis is created if it is necessary for an angle
        /// constraint.
        /// </summary>
        private void setupConstraintSpaceNormals()
        {
            DCMConstraintPairXYZ currentPointer = this;
            // The current halfspaces are read first. Zero means undefined and is replaced by a
            // default below.
            int hs1 = getFirstHalfspace();
            int hs2 = getSecondHalfspace();

            // Place the reference figures into the configuration holder so that the
            // adapter can know the origin of half space inquiries..
            dimension.setFirstGeometry(geometryA);
            // The geometries must be in the dimension before any halfspace or help-point work,
            // because the adapter looks them up there.
            dimension.setSecondGeometry(geometryB);

            // For linear distances the orientation decides the halfspaces. Orthogonal keeps any
            // non-zero value and defaults to 1 and 2, giving (0,0)→(1,2) and (3,0)→(3,2).
            // Horizontal always forces (1,1). Any other orientation forces (2,1).
            if (getType() == IDCM3Constants.DCM3_DISTANCE)
            {
                if (dimension.getOrientation() == TYPE_LINEAR_DISTANCE_CONSTRAINT_ORTHOGONAL)
                {
                    // Take the last value that has been set.
                    if (hs1 == 0) hs1 = 1;
                    if (hs2 == 0) hs2 = 2;
                }
                else
                    if (dimension.getOrientation() == TYPE_LINEAR_DISTANCE_CONSTRAINT_HORIZONTAL)
                {
                    hs1 = 1;
                    hs2 = 1;
                }
                else
                {
                    // TYPE_LINEAR_DISTANCE_CONSTRAINT_VERTICAL
                    hs1 = 2;
                    hs2 = 1;
                }

            }
            else if (getType() == IDCM3Constants.DCM3_ANGLE)
            {
                // The axis is assumed to be a reference plane. Its normal gives the direction of
                // the angle axis.
                VectorXYZ normalAxis = getAngleAxis() == null ? null : ((IReferencePlaneXYZ)getAngleAxis()).getNormal();

                // If the reference figures are planes, it would be best to set the
                // angle AUTOMATICALLY between them and force no perpendicular axis.
                if (geometryA is IReferencePlaneXYZ && geometryB is IReferencePlaneXYZ)
                {
                    if (normalAxis == null)
                    {
                        // Let's split the difference in curvature between the figures. If
                        // there is none, then pick a direction.
                        VectorXYZ planeNormalA = ((ApplicationPlaneXYZ)geometryA).getNormal();
                        VectorXYZ planeNormalB = ((ApplicationPlaneXYZ)geometryB).getNormal();
                        // The cross product of the two normals is perpendicular to both planes. If
                        // the normals are parallel it is zero, and the plane's U vector, which
                        // lies in plane A, gives a non-zero perpendicular instead.
                        normalAxis = planeNormalA.crossProduct(planeNormalB);
                        // This occurs when the plane normals are exactly parallel.
                        if (normalAxis.getLength() < 1e-09)
                            normalAxis = planeNormalA.crossProduct(((ApplicationPlaneXYZ)geometryA).getPlane().getUvector());

                        // The halfspaces are forced to (1,1) only when the axis is generated here.
                        // A supplied axis keeps the halfspaces that were read.
                        hs1 = 1;
                        hs2 = 1;
                    }

                    // Force the angle to be reflex.
                    if (dimension.getValue() < 0.0)
                    {
                        // A negative angle is replaced by 2π minus its magnitude. For example,
                        // -π/2 becomes 3π/2, about 4.712 radians.
                        double tempFormInstance = java.lang.Math.abs(dimension.getValue());

                        double newValue = (AngleUV.TWO_PI.getRadians() - tempFormInstance);

                        dimension.setValue(newValue);
                    }
                }

                if (normalAxis != null)
                {
                    // The axis plane passes through the origin with the computed normal. Only its
                    // direction matters, because it is held perpendicular to both figures.
                    PlaneXYZ topAxis = new PlaneXYZ(PointXYZ.ORIGIN_XYZ, normalAxis);
                    IReferenceFigureXYZ axis = getContext().newReferencePlane(topAxis);

                    // Make sure that the axis is perpendicular to both figures so it is
                    // truly a normal.
                    ConstraintPairXYZ constA = getContext().newPerpendicularConstraint();
                    ConstraintPairXYZ constB = getContext().newPerpendicularConstraint();
                    // These helper constraints go through constrain, so the owner remembers them
                    // as separate constraints.
                    constA.constrain(axis, geometryA);
                    constB.constrain(axis, geometryB);

                    setAngleAxis(axis);
                }

            }
            else if (getType() == TYPE_GEODESIC_CONSTRAINT)
            {
                // Geodesic help points are computed only when neither figure already has help
                // data. One existing entry blocks both.
                if (dimension != null && (dimension.getHelpData(geometryA) == null) && (dimension.getHelpData(geometryB) == null))
                {
                    PointXYZ[] helper1 = new PointXYZ[1];
                    PointXYZ[] helper2 = new PointXYZ[1];
                    currentPointer.getHelper(helper1, helper2);
                    setHelpPoints(geometryA, helper1[0]);
                    setHelpPoints(geometryB, helper2[0]);
                }
                // Geodesic, and every other non-linear and non-angular type, defaults undefined
                // halfspaces to 1. Non-zero values are kept.
                if (hs1 == 0)
                    hs1 = 1;
                if (hs2 == 0)
                    hs2 = 1;
            }
            else
            {
                if (hs1 == 0)
                    hs1 = 1;
                if (hs2 == 0)
                    hs2 = 1;
            }
            // The resolved halfspaces are always written back, so after constrain neither
            // halfspace is 0.
            dimension.setFirstHalfspace(hs1);
            dimension.setSecondHalfspace(hs2);
        }

        /// <summary> Utility method to calculate the help points for both figures.
        /// </summary>
        /// <param name="helper1">receives the help point for the first figure
        /// </param>
        /// <param name="helper2">receives the help point for the second figure
        /// </param>
        private void getHelper(PointXYZ[] helper1, PointXYZ[] helper2)
        {
            // The arrays act as out parameters. Element 0 of each receives the point for geometryA
            // or geometryB.
            HelpPointXYZ helpPoint = new HelpPointXYZ();
            helpPoint.calculateHelpPoint(geometryA, geometryB, helper1, helper2);
        }

        /// <summary> Get the midpoint of the help given two points.
        /// <p>
        /// Historical Note: This was in the DoublePointHelper. It has to be moved in
        /// the server to avoid conflict between beam and beaming plugins.
        /// 
        /// </summary>
        /// <param name="point1">the lowest point
        /// </param>
        /// <param name="point2">the highest point
        /// </param>
        /// <returns> the mid point
        /// </returns>
        private PointXYZ getMidPoint(PointXYZ point1, PointXYZ point2)
        {
            VectorXYZ vector = point2.subtract(point1).asVector();
            // The midpoint is point1 plus half the difference vector. For example, (0,0,0) and
            // (2,4,4) give length 6, a half-length of 3, and the point (1,2,2).
            return point1.add(vector.normalize().scale(vector.getLength() / 2).asPoint());
        }
        
        /// <summary> For internal debugging ease, used to debug C++ constraint tree transmission
        /// and well as server side debugging.
        /// </summary>
        public override void debugDump(System.String offsetPrefix)
        {
            // This writes to standard output, not to the application log.
            java.lang.System.@out.println(offsetPrefix + "   geometryA = " + ConstraintPairXYZ.getShortClassNameAndHash(geometryA));
            java.lang.System.@out.println(offsetPrefix + "   geometryB = " + ConstraintPairXYZ.getShortClassNameAndHash(geometryB));
            java.lang.System.@out.println(offsetPrefix + "   dimension = ");
            System.String aboffset = com.ms.vjsharp.lang.StringImpl.concat(offsetPrefix, "      ");
            dimension.debugDump(aboffset);
        }
    }
}
