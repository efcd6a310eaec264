/*
 * Builds a sheet-metal dimple from a sketch. The closed figures of the sketch become a planar tool
 * body, and the solid-body factory turns that tool into dimple geometry. It uses the part's sheet
 * thickness and this operation's depth, draft angle, die and punch radii and corner options. The
 * result is merged into the part state by a special union that reads the first slot of
 * booleanContext. The same one-slot array is handed to createDimple, which ties tool creation to
 * applyToolToPart. Missing part geometry or missing parameters raise the two nested exception
 * types.
 */
#pragma warning disable 116, 108

namespace com.renvonix.design.ops
{
    using com.ms.vjsharp.lang;
    using com.fenvovio.jgl;
    using com.ms.vjsharp.cor;
    using com.renvonix.design.server;
    using com.renvonix.geometry;
    using com.renvonix.parametrics.server;
    using com.renvonix.parametrics;
    using com.renvonix.topology;
    using com.renvonix.topology.server;
    using com.renvonix.constraint.server;
    using com.renvonix.acis;
    using com.renvonix.design.SM;
    using ACISUTILSLib;

    [JavaInterfaces("1;com/renvonix/design/SM/IDimpleOperation;")]
    public class DimpleOperation : BooleanSketchOperation, IDimpleOperation
    {
        /// <summary>
        /// Five parameter objects and four flags describe the dimple; only the parameters are
        /// reported by getParameters, and each is claimed by the operation that holds it.
        /// </summary>
        private DoubleParameter depth;
        private AngleParameter draftAngle;
        private bool sketchAlignmentInside;
        private bool cutoutMaterial;
        private bool includeRounding;
        private DoubleParameter dieRadius;
        private DoubleParameter punchRadius;
        private bool roundProfileCorners;
        private DoubleParameter profileCornerRadius;

    /// <summary>
    /// Order of checks: sketch face, tool body, thickness, part body, parameters; each failure
    /// raises a different exception before any dimple geometry is made.
    /// </summary>
    [JavaFlags (4)]
    [JavaThrownExceptions ("1;com/renvonix/topology/TopologyException;")] protected internal override SolidBody newClosedFigureToolBody (TopologyTransaction transaction, PlaneXYZ plane, FigureUV figure, HashMap loopIdMap)
    {

        IFace sketchFace = null;
        // sketchFace stays null when the sketch is not placed on a face, and createDimple then
        // receives null for it.
        if (getSketch ().getPlaneProducer () is IFace)
        {
            sketchFace = (IFace)getSketch ().getPlaneProducer ();
            // A face-placed sketch must lie on a layer face and not on a bend; otherwise the
            // operation is rejected with a server message key.
            if (!sketchFace.isLayerFace () || sketchFace.isOnBend ())
            {
                throw new ACISException ("SERVER_SKETCH_IS_NOT", true);
            }

        }


        // The tool is a flat body built from the sketch's closed figures only; open curves play no
        // part.
        SolidBody tool = SolidBodyFactory.getSingleton ().newPlanarBodyByFigures (transaction, plane, figure.getClosedFigures ());
        if (tool == null)
        {
            throw new BooleanSketchOperation.InvalidGeometryForOperationException (this);
        }
        // Thickness is read from the sheet metal anchor of the design, which this line casts to
        // DesignPart directly.
        double thickness = ((com.renvonix.design.server.DesignPart)getDesign ()).getSheetMetalAnchor ().getThickness ().getDoubleValue ();

        var design = getDesign ();
        ISolidBody part = null;
        // Only a DesignPart supplies a solid body; any other design leaves part null and ends in
        // DimpleOperationNoBaseException.
        if (design is DesignPart)
            part = ((DesignPart)design).getSolidBody ();
        if (part == null)
        {
            throw new DimpleOperation.DimpleOperationNoBaseException (this);
        }
        // All five parameters are needed past this point, so a null one becomes
        // DimpleOperationInternalException rather than a failure inside createDimple.
        if (depth == null || draftAngle == null || dieRadius == null || punchRadius == null || profileCornerRadius == null)
        {
            throw new DimpleOperation.DimpleOperationInternalException (this);
        }
        // The draft angle is passed in radians, and booleanContext goes along so that the factory
        // and applyToolToPart share the same array.
        SolidBody targetBody = SolidBodyFactory.getSingleton ().createDimple (transaction, part, tool, sketchFace, thickness,
            depth.getDoubleValue (), draftAngle.getAngle ().getRadians (), sketchAlignmentInside, cutoutMaterial, includeRounding,
            dieRadius.getDoubleValue (), punchRadius.getDoubleValue (), roundProfileCorners, profileCornerRadius.getDoubleValue (), booleanContext);


        // A null result from the factory is reported as an internal error, not as invalid
        // geometry.
        if (targetBody == null)
        {
            throw new DimpleOperation.DimpleOperationInternalException (this);
        }

        return targetBody;
    }
        /// <summary>
        /// Always a union; each non-null parameter is claimed by this operation, and null
        /// parameters are allowed but make building the tool body fail with a TopologyException.
        /// </summary>
        public DimpleOperation(DesignSketch sketch, DoubleParameter depth, AngleParameter draftAngle, bool sketchAlignmentInside, bool cutoutMaterial, bool includeRounding, DoubleParameter dieRadius, DoubleParameter punchRadius, bool roundProfileCorners, DoubleParameter profileCornerRadius)
            : base (sketch, BooleanOperator.UNION_OPERATOR )
        {
            this.sketchAlignmentInside = true;
            this.cutoutMaterial = new bool();
            this.includeRounding = new bool();
            this.roundProfileCorners = new bool();
            this.cutoutMaterial = cutoutMaterial;
            this.includeRounding = includeRounding;
            this.roundProfileCorners = roundProfileCorners;
            this.sketchAlignmentInside = sketchAlignmentInside;
            this.depth = depth;
            // Each non-null parameter is told its owner is this operation; a null parameter is
            // stored as null and left out of getParameters.
            if (depth != null)
            {
                depth.setOwner(this);
            }
            this.draftAngle = draftAngle;
            if (draftAngle != null)
            {
                draftAngle.setOwner(this);
            }
            this.dieRadius = dieRadius;
            if (dieRadius != null)
            {
                dieRadius.setOwner(this);
            }
            this.punchRadius = punchRadius;
            if (punchRadius != null)
            {
                punchRadius.setOwner(this);
            }
            this.profileCornerRadius = profileCornerRadius;
            if (profileCornerRadius != null)
            {
                profileCornerRadius.setOwner(this);
            }
            // One slot only: applyToolToPart reads index 0.
            this.booleanContext = new ISpecialBooleanContext[1];
        }
        /// <summary>
        /// The new operation gets a transformed sketch but the same parameter objects. Its
        /// constructor calls setOwner on them, so after this call they report the copy as their
        /// owner.
        /// </summary>
        public override TopologyOperation copyTransform(TransformXYZ transform)
        {
            TopologyOperation local = new DimpleOperation(getSketchLocal().copyTransform(transform), this.depth, 
                this.draftAngle, this.sketchAlignmentInside, this.cutoutMaterial, 
                this.includeRounding, dieRadius, punchRadius, roundProfileCorners, profileCornerRadius );
            return local;
        }
        /// <summary>
        /// Like copyTransform, but the sketch is mirrored; the parameters are shared in the same
        /// way, and their owner becomes the mirrored copy.
        /// </summary>
        public override TopologyOperation mirror(PlaneXYZ plane)
        {
            TopologyOperation local = new DimpleOperation(getSketchLocal().mirror(plane), this.depth, 
                this.draftAngle, this.sketchAlignmentInside, this.cutoutMaterial, 
                this.includeRounding, dieRadius, punchRadius, roundProfileCorners, profileCornerRadius );
            return local;
        }
        public virtual IDoubleParameter getDepth()
        {
            return depth;
        }
        public virtual IDoubleParameter getDieRadius()
        {
            return dieRadius;
        }
        public virtual IAngleParameter getDraftAngle()
        {
            return draftAngle;
        }
        public virtual bool getIncludeRounding()
        {
            return includeRounding;
        }
        public virtual bool getMaterialCutOut()
        {
            return cutoutMaterial;
        }
        /// <summary>
        /// Appends to the base list in a fixed order: depth, draft angle, die radius, punch radius,
        /// profile corner radius, skipping any that are null.
        /// </summary>
        public override Sequence getParameters()
        {
            Sequence sequence = base.getParameters();
            if (depth != null)
            {
                sequence.add(depth);
            }
            if (draftAngle != null)
            {
                sequence.add(draftAngle);
            }
            if (dieRadius != null)
            {
                sequence.add(dieRadius);
            }
            if (punchRadius != null)
            {
                sequence.add(punchRadius);
            }
            if (profileCornerRadius != null)
            {
                sequence.add(profileCornerRadius);
            }
            return sequence;
        }
        public virtual IDoubleParameter getProfileRadius()
        {
            return profileCornerRadius;
        }
        public virtual IDoubleParameter getPunchRadius()
        {
            return punchRadius;
        }
        public virtual bool getRoundProfileCorners()
        {
            return roundProfileCorners;
        }
        public virtual bool getSketchAlignmentInside()
        {
            return sketchAlignmentInside;
        }

    /// <summary>
    /// Raised when the design yields no solid body to dimple; it carries a message key and a
    /// reference to the operation that failed.
    /// </summary>
    [JavaFlags( 36 )][InnerAttribute()] public class DimpleOperationNoBaseException : TopologyException
    {
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [JavaFlags (32770)] private DimpleOperation   outer;

        public DimpleOperationNoBaseException (DimpleOperation   _parent ) : base ("SERVER_1_NO_BASE", true)
        {
            this.outer = _parent;
            if (_parent == null)
            {
                ObjectImpl.getClass(_parent);
            }
        }

        [JavaFlags (4227077)][JavaThrownExceptions ("1;java/lang/CloneNotSupportedException;")] public override object
            MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }


    }

    /// <summary>
    /// Raised when a parameter is missing or when the factory returns no dimple body.
    /// </summary>
    [JavaFlags( 36 )][InnerAttribute()] public class DimpleOperationInternalException : TopologyException
    {
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [JavaFlags (32770)] private DimpleOperation   outer;

        public DimpleOperationInternalException (DimpleOperation   _parent ) : base ("SERVER_2_INTERNAL_ERROR", true)
        {
            this.outer = _parent;
            if (_parent == null)
            {
                ObjectImpl.getClass(_parent);
            }
        }

        [JavaFlags (4227077)][JavaThrownExceptions ("1;java/lang/CloneNotSupportedException;")] public override object
            MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }


    }


    /// <summary>
    /// Unions the dimple tool into the state's solid body, using the context in booleanContext[0].
    /// If the state has no solid body, nothing is applied and no error is raised.
    /// </summary>
    [JavaFlags( 4 )]
    [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
    protected internal override void applyToolToPart(DesignPartState state, TopologyTransaction transaction, SolidBody tool)
    {
        SolidBody targetStateBody = state.getSolidBody();
        if (targetStateBody != null)
        {
            targetStateBody.applySpecialBoolean(transaction, BooleanOperator.UNION_OPERATOR, tool, booleanContext[0]);
        }
    }
    }
}
