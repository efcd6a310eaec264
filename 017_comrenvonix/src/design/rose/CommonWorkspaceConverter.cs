/*
 * An abstract STEPConverter base that, when constructed, registers a fixed table of conversion
 * sponsors and then rebuilds a part or assembly DesignWorkspace from exported RoseObject entities.
 * newExportedDesignWorkspace decides between part and assembly from the entity name. For an
 * assembly it first recurses through importIncludedDesigns, so each included design gets its own
 * workspace. It then registers the workspace, applies and migrates the optional profile, points
 * the DesignWorkspaceSponsor at the workspace and imports the design entity through the sponsors.
 * The productVersion stored by setProductVersion is shared by every such call, including nested
 * ones, and picks the topology context's read file version when the workspace carries none.
 */
using System;
using com.renvonix.rose;
using com.renvonix.parametrics.rose;
using com.renvonix.parametrics;
using com.ms.win32;
using com.ms.wfc.app;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.design;
using com.renvonix.design.server;
using com.renvonix.BOM.rose;
using com.renvonix.repository;
using com.renvonix.utils;

namespace com.renvonix.design.rose
{
	//------------------------------------------------------------------------
	//------------------------------------------------------------------------
	//------------------------------------------------------------------------
	/// <summary>
	/// Allow common behavior for this server to create an STEP file from an import file
	/// </summary>
	//------------------------------------------------------------------------
	//------------------------------------------------------------------------
	//------------------------------------------------------------------------
	public abstract class CommonWorkspaceConverter: STEPConverter
	{
		/// <summary>
		/// The static constructor computes this once per process. Only importIncludedDesigns reads
		/// it, to decide whether Application.doEvents runs after each inclusion.
		/// </summary>
		private static readonly bool isWin9x;

		static CommonWorkspaceConverter()
		{
			OperatingSystem operatingSystem = Environment.OSVersion;
			// True only when Environment.OSVersion reports PlatformID.Win32Windows and a major
			// version below 4. Any other platform, or a major version of 4 or more, leaves it
			// false; for example, Win32Windows with Version 4.10 has Major 4 and gives false.
			isWin9x = operatingSystem.Platform == PlatformID.Win32Windows && operatingSystem.Version.Major < 4;
		}

		private static string EMPTY_VERSION_INFO = null;

		/// <summary>
		/// Per-instance and null until setProductVersion is called. It is read at the end of each
		/// newExportedDesignWorkspace call, including the recursive calls for included designs, and
		/// only matters when the workspace has no stepFileVersion property.
		/// </summary>
		private string productVersion;

		//------------------------------------------------------------------------
		public CommonWorkspaceConverter(
			EngineeringSession session): base(session)
		{
			// Every sponsor is built with this converter as its argument, so it can call back into
			// it. Sponsors are later fetched by name through getCurrentConversionSponsor, as with
			// "DesignWorkspace" in newExportedDesignWorkspace. Nothing else in this class
			// registers sponsors, so an added sponsor needs its own registerConversionSponsor call
			// in this constructor.
			registerConversionSponsor(new AssociateOffsetPlaneOperationSponsor(this));
			registerConversionSponsor(new AssociateAxisAnglePlaneOperationSponsor(this));
			registerConversionSponsor(new AssociateOffsetPointPlaneOperationSponsor(this));
			registerConversionSponsor(new AssociatePointAxisPlaneOperationSponsor(this));
			registerConversionSponsor(new AssociateTangentPlaneOperationSponsor(this));
			registerConversionSponsor(new AssociateTangentSlopePlaneOperationSponsor(this));
			registerConversionSponsor(new AssociateThreePointPlaneOperationSponsor(this));
			registerConversionSponsor(new AssociateTwoAxesPlaneOperationSponsor(this));
			registerConversionSponsor(new AssociateEdgeEndPlaneOperationSponsor(this));
			registerConversionSponsor(new AssociateAxisPlaneAxisOperationSponsor(this));
			registerConversionSponsor(new AssociateRevolvedFaceAxisOperationSponsor(this));
			registerConversionSponsor(new AssociateOneEdgeAxisOperationSponsor(this));
			registerConversionSponsor(new AssociatePointPlaneAxisOperationSponsor(this));
			registerConversionSponsor(new AssociateTwoPlaneAxisOperationSponsor(this));
			registerConversionSponsor(new AssociateTwoPointAxisOperationSponsor(this));
			registerConversionSponsor(new AssociateOffsetPointOperationSponsor(this));
			registerConversionSponsor(new AssociateAlongEdgePointOperationSponsor(this));
			registerConversionSponsor(new AssociateCenterPointOperationSponsor(this));
			registerConversionSponsor(new AssociatePlaneAxisPointOperationSponsor(this));
			registerConversionSponsor(new AssociateThreePlanePointOperationSponsor(this));
			registerConversionSponsor(new AssociateTwoAxisPointOperationSponsor(this));
			registerConversionSponsor(new AssociateToroidPointOperationSponsor(this));
			registerConversionSponsor(new AssemblyExplodedViewSponsor(this));
			registerConversionSponsor(new DesignMemberExplodedViewInfoHolderSponsor(this));
			registerConversionSponsor(new ExplodedStepInfoHolderSponsor(this));
			registerConversionSponsor(new TrailDefinitionSponsor(this));
			registerConversionSponsor(new RotationTrailSegmentSponsor(this));
			registerConversionSponsor(new TranslationTrailSegmentSponsor(this));
			registerConversionSponsor(new BOMTableWorkspaceSponsor(this));
			registerConversionSponsor(new BOMDataCellSponsor(this));
			registerConversionSponsor(new BOMRecordIDSponsor(this));
			registerConversionSponsor(new BOMTableColumnHeaderSponsor(this));
			registerConversionSponsor(new BOMTableRecordSponsor(this));
			registerConversionSponsor(new BOMTableSponsor(this));
			registerConversionSponsor(new FontDescriptionSponsor(this));
			// These two instances are never passed to registerConversionSponsor. They are only
			// handed to the DesignWorkspaceSponsor when it is registered further down, while
			// separate DesignAssemblySponsor and DesignPartSponsor instances are registered on
			// their own.
			DesignAssemblySponsor	designAssemblyRealSponsor	= new DesignAssemblySponsor(this);
			DesignPartSponsor		designPartRealSponsor		= new DesignPartSponsor(this);
			registerConversionSponsor(new ACISSurfaceAdapterSponsor(this));
			registerConversionSponsor(new AlongEdgePointProducerSponsor(this));
			registerConversionSponsor(new AtEdgeParameterPointProducerSponsor(this));
			registerConversionSponsor(new AngleMateOperationSponsor(this));
			registerConversionSponsor(new AngleParameterSponsor(this));
			registerConversionSponsor(new AngleSponsorUV(this));
			registerConversionSponsor(new AngularDimensionSponsorUV(this));
			registerConversionSponsor(new AnnotationHolderSponsor(this));
			registerConversionSponsor(new ArrowHeadSponsor(this));
			registerConversionSponsor(new RedlineHolderSponsor(this));
			registerConversionSponsor(new AxisAnglePlaneProducerSponsor(this));
			registerConversionSponsor(new AxisDirectionProducerSponsor(this));
			registerConversionSponsor(new AxisPlaneAxisProducerSponsor(this));
			// Axis, Point and Vector sponsors come from the newInstanceUV and newInstanceXYZ
			// factory methods rather than constructors, with one registration per variant. Most
			// other sponsors carry UV or XYZ in their class name instead.
			registerConversionSponsor(AxisSponsor.newInstanceUV(this));
			registerConversionSponsor(AxisSponsor.newInstanceXYZ(this));
			registerConversionSponsor(new DimensionAnnotationSponsor(this));
			registerConversionSponsor(new BasicToleranceAnnotationSponsor(this));
			registerConversionSponsor(new BendCenterSponsorUV(this));
			registerConversionSponsor(new BlindEndConditionSponsor(this));
			registerConversionSponsor(new BlockDefinitionSponsor(this));
			registerConversionSponsor(new BlockInstanceSponsor(this));
			registerConversionSponsor(new BlockPatternSingleShapePatternSponsor(this));
			registerConversionSponsor(new BlockPatternLineShapePatternSponsor(this));
			registerConversionSponsor(new BlockPatternArcShapePatternSponsor(this));
			registerConversionSponsor(new BlockPatternCircleShapePatternSponsor(this));
			registerConversionSponsor(new BlockPatternGridXPatternSponsor(this));
			registerConversionSponsor(new BlockPatternGridYPatternSponsor(this));
			registerConversionSponsor(new BlockPatternRoundShapeSponsor(this));
			registerConversionSponsor(new BlockPatternSquareShapeSponsor(this));
			registerConversionSponsor(new BlockPatternRectangleShapeSponsor(this));
			registerConversionSponsor(new BlockPatternRectangleWithRCornerShapeSponsor(this));
			registerConversionSponsor(new BlockPatternObRoundShapeSponsor(this));
			registerConversionSponsor(new BlockPatternSingleDShapeSponsor(this));
			registerConversionSponsor(new BlockPatternDoubleDShapeSponsor(this));
			registerConversionSponsor(new BlockPatternPrimitiveSponsor(this));
			registerConversionSponsor(new TextPrimitiveSponsor(this));
			registerConversionSponsor(new BlockPrimitiveSponsor(this));
			registerConversionSponsor(new BlockDimensionSponsor(this));
			registerConversionSponsor(new BSplineCurveSponsorUV(this));
			registerConversionSponsor(new CatalogFeaturePlaneProducerSponsor(this));
			registerConversionSponsor(new CenterPointProducerSponsor(this));
			registerConversionSponsor(new ToroidPointProducerSponsor(this));
			registerConversionSponsor(new ChamferDDOperationSponsor(this));
			registerConversionSponsor(new ExternalCosmeticThreadOperationSponsor(this));
			registerConversionSponsor(new ChamferVertexOperationSponsor(this));
			registerConversionSponsor(new CircleSponsorUV(this));
			registerConversionSponsor(new CircularArcSponsorUV(this));
			registerConversionSponsor(new CircularDimensionSponsorUV(this));
			registerConversionSponsor(new CircularPatternOperationSponsor(this));
			registerConversionSponsor(new CoincidentMateOperationSponsor(this));
			registerConversionSponsor(new CenterLineSponsorUV(this));
			registerConversionSponsor(new CenterMarkSponsorUV(this));
			registerConversionSponsor(new TappedFigureAxialSponsorUV(this));
			registerConversionSponsor(new TappedFigureRadialSponsorUV(this));
			registerConversionSponsor(new ThreadFigureAxialSponsorUV(this));
			registerConversionSponsor(new ThreadFigureEndSponsorUV(this));
			registerConversionSponsor(new ThreadFigureRadialSponsorUV(this));
			registerConversionSponsor(new CenterLineBundleSponsor(this));
			registerConversionSponsor(new CompositeFigureSponsorUV(this));
			registerConversionSponsor(new TextFigureSponsorUV(this));
			registerConversionSponsor(new ConstraintAngleSponsorUV(this));
			registerConversionSponsor(new ConstraintCollinearSponsorUV(this));
			registerConversionSponsor(new ConstraintContextSponsorUV(this));
			registerConversionSponsor(new ConstraintDiameterSponsorUV(this));
			registerConversionSponsor(new ConstraintDistanceSponsorUV(this));
			registerConversionSponsor(new ConstraintEqualDistanceSponsorUV(this));
			registerConversionSponsor(new ConstraintIntersectionSponsorUV(this));
			registerConversionSponsor(new ConstraintMidPointSponsorUV(this));
			registerConversionSponsor(new ConstraintPairSponsorUV(this));
			registerConversionSponsor(new ConstraintRadiusSponsorUV(this));
			registerConversionSponsor(new ConstraintSymmetrySponsorUV(this));
			registerConversionSponsor(new ConcentricMateOperationSponsor(this));
			registerConversionSponsor(new CounterBoredDrilledHoleSponsor(this));
			registerConversionSponsor(new CounterBoredHoleSponsor(this));
			registerConversionSponsor(new CounterDrilledDrilledHoleSponsor(this));
			registerConversionSponsor(new CounterDrilledHoleSponsor(this));
			registerConversionSponsor(new CounterSunkDrilledHoleSponsor(this));
			registerConversionSponsor(new CounterSunkHoleSponsor(this));
			registerConversionSponsor(new CylinderFaceAxisProducerSponsor(this));
			registerConversionSponsor(new DatumAnnotationSponsor(this));
			registerConversionSponsor(new DatumFrameSponsor(this));
			registerConversionSponsor(new DatumTargetAnnotationSponsor(this));
			registerConversionSponsor(new DecoratorPrimitiveSponsor(this));
			registerConversionSponsor(new DecoratorPrimitiveHolderSponsor(this));
			registerConversionSponsor(new DefineSketchOperationSponsor(this));
			registerConversionSponsor(new DesignAnglePlaneSponsor(this));
			registerConversionSponsor(new DesignAssociatedPlaneSponsor(this));
			registerConversionSponsor(new DesignAssociatedAxisSponsor(this));
			registerConversionSponsor(new DesignAssociatedPointSponsor(this));
			registerConversionSponsor(new DesignAssemblySponsor(this));
			registerConversionSponsor(new DesignInclusionSponsor(this));
			// Takes the two unregistered instances created above. newExportedDesignWorkspace later
			// fetches the sponsor registered under "DesignWorkspace" and casts it to
			// DesignWorkspaceSponsor, so that lookup must yield this type or the cast throws.
			registerConversionSponsor(new DesignWorkspaceSponsor(this, designPartRealSponsor, designAssemblyRealSponsor));
			registerConversionSponsor(new DesignMasterSponsor(this));
			registerConversionSponsor(new PatternMatingSponsor(this));
			registerConversionSponsor(new DesignMatingSponsor(this));
			registerConversionSponsor(new DesignMemberSponsor(this));
			registerConversionSponsor(new DesignOffsetPlaneSponsor(this));
			registerConversionSponsor(new DesignPartSponsor(this));
			registerConversionSponsor(new DesignPrimaryPointSponsor(this));
			registerConversionSponsor(new DesignPrimaryAxisSponsor(this));
			registerConversionSponsor(new DesignPrimaryPlaneSponsor(this));
			registerConversionSponsor(new DesignSectionViewSponsor(this));
			registerConversionSponsor(new DesignSketchSponsor(this));
			registerConversionSponsor(new DesignSlaveSponsor(this));
			registerConversionSponsor(new DesignStateSponsor(this));
			registerConversionSponsor(new DesignSubAssemblyMemberSponsor(this));
			registerConversionSponsor(new DesignSymmetryAxisSponsor(this));
			registerConversionSponsor(new DesignVertexAxisSponsor(this));
			registerConversionSponsor(new DeviationToleranceAnnotationSponsor(this));
			registerConversionSponsor(new DimensionBundleSponsor(this));
			registerConversionSponsor(new DesignDimensionSponsor(this));
			registerConversionSponsor(new DirectEntryPointProducerSponsor(this));
			registerConversionSponsor(new DistanceMateOperationSponsor(this));
			registerConversionSponsor(new DoubleParameterSponsor(this));
			registerConversionSponsor(new EllipseSponsorUV(this));
			registerConversionSponsor(new EllipticalArcSponsorUV(this));
			registerConversionSponsor(new EntityHeaderOverridableSponsor(this));
			registerConversionSponsor(new EntityHeaderPropertiesSponsor(this));
			registerConversionSponsor(new ErrorStateSponsor(this));
			registerConversionSponsor(new ExtentSponsorUV(this));
			registerConversionSponsor(new ExternalParameterDriverSponsor(this));
			registerConversionSponsor(new DrivenParameterDataHolderSponsor(this));
			registerConversionSponsor(new ExtrudeSketchOperationSponsor(this));
			registerConversionSponsor(new FaceDraftOperationSponsor(this));
			registerConversionSponsor(new FinishAnnotationSponsor(this));
			registerConversionSponsor(new FilletOperationSponsor(this));
			registerConversionSponsor(new GDTAnnotationSponsor(this));
			registerConversionSponsor(new HelpDataSponsor(this));
			registerConversionSponsor(new HoleAnnotationSponsor(this));
			registerConversionSponsor(new HoleOperationSponsor(this));
			registerConversionSponsor(new ImportFileOperationSponsor(this));
			registerConversionSponsor(new IntegerParameterSponsor(this));
			registerConversionSponsor(new InterDesignMatingSponsor(this));
			registerConversionSponsor(new LayerSponsor(this));
			registerConversionSponsor(new LeaderSponsor(this));
			registerConversionSponsor(new LimitToleranceAnnotationSponsor(this));
			registerConversionSponsor(new LineSponsorUV(this));
			registerConversionSponsor(new EntityLayerSponsor(this));
			registerConversionSponsor(new EntityLayerManagerSponsor(this));
			registerConversionSponsor(new LinePatternSponsor(this));
			registerConversionSponsor(new LoftOperationSponsor(this));
			registerConversionSponsor(new BaseCatalogFeatureOperationSponsor(this));
			registerConversionSponsor(new LinearDimensionSponsorUV(this));
			registerConversionSponsor(new LinearPatternOperationSponsor(this));
			registerConversionSponsor(new MateTargetSponsor(this));
			registerConversionSponsor(new MAXToleranceAnnotationSponsor(this));
			registerConversionSponsor(new MeasurementFormatSponsor(this));
			registerConversionSponsor(new MeasurementSegmentFormatSponsor(this));
			registerConversionSponsor(new MeasurementSponsor(this));
			registerConversionSponsor(new MidPlaneEndConditionSponsor(this));
			registerConversionSponsor(new MidRatioPointProducerSponsor(this));
			registerConversionSponsor(new MINToleranceAnnotationSponsor(this));
			registerConversionSponsor(new MirrorPatternOperationSponsor(this));
			registerConversionSponsor(new NodeSponsorUV(this));
			registerConversionSponsor(new NoToleranceAnnotationSponsor(this));
			registerConversionSponsor(new OffsetPlaneProducerSponsor(this));
			registerConversionSponsor(new OffsetPointPlaneProducerSponsor(this));
			registerConversionSponsor(new OffsetPointProducerSponsor(this));
			registerConversionSponsor(new OffsetTopologyEndConditionSponsor(this));
			registerConversionSponsor(new OneEdgeAxisProducerSponsor(this));
			registerConversionSponsor(new EdgeEndAxisProducerSponsor(this));
			registerConversionSponsor(new EdgeEndPlaneProducerSponsor(this));
			registerConversionSponsor(new SketchXYZEndPlaneProducerSponsor(this));
			registerConversionSponsor(new OneLineSketchAxisProducerSponsor(this));
			registerConversionSponsor(new OperationTargetProxySponsor(this));
			registerConversionSponsor(new OrdinateDimensionSponsorUV(this));
			registerConversionSponsor(new OwnedAxisHolderSponsorUV(this));
			registerConversionSponsor(new PairSponsor(this));
			registerConversionSponsor(new ParallelMateOperationSponsor(this));
			registerConversionSponsor(new ParallelDistanceMateOperationSponsor(this));
			registerConversionSponsor(new ParameterTableSponsor(this));
			registerConversionSponsor(new PlaneSponsorXYZ(this));
			registerConversionSponsor(new PointAxisPlaneProducerSponsor(this));
			registerConversionSponsor(new PointHolderSponsorXYZ(this));
			registerConversionSponsor(new PointPlaneAxisProducerSponsor(this));
			registerConversionSponsor(new PunchOperationSponsor(this));
			registerConversionSponsor(new RectangleSponsorUV(this));
			registerConversionSponsor(new VectorHolderSponsorXYZ(this));
			registerConversionSponsor(PointSponsor.newInstanceUV(this));
			registerConversionSponsor(PointSponsor.newInstanceXYZ(this));
			registerConversionSponsor(new PolyLineSponsorUV(this));
			registerConversionSponsor(new ProfileSponsor(this));
			registerConversionSponsor(new RayFacePointProducerSponsor(this));
			registerConversionSponsor(new RaySponsorXYZ(this));
			registerConversionSponsor(new RedlineSponsor(this));
			registerConversionSponsor(new ReferenceAxisSponsorUV(this));
			registerConversionSponsor(new ReferenceCircleSponsorUV(this));
			registerConversionSponsor(new ReferenceEllipseSponsorUV(this));
			registerConversionSponsor(new ReferenceBSplineCurveSponsorUV(this));
			registerConversionSponsor(new ReferencePointSponsorUV(this));
			registerConversionSponsor(new ReferenceSetSponsorUV(this));
			registerConversionSponsor(new RepositoryVersionReferenceSponsor(this));
			registerConversionSponsor(new RevolvedFaceAxisProducerSponsor(this));
			registerConversionSponsor(new RevolveSketchOperationSponsor(this));
			registerConversionSponsor(new ShellOperationSponsor(this));
			registerConversionSponsor(new ScaleOperationSponsor(this));
			registerConversionSponsor(new SimpleDrilledHoleSponsor(this));
			registerConversionSponsor(new SimpleHoleSponsor(this));
			registerConversionSponsor(new SketchCentroidProducerSponsorXYZ(this));
			registerConversionSponsor(new SketchLineAxisProducerSponsor(this));
			registerConversionSponsor(new DimensionOptionsSponsor(this));
			registerConversionSponsor(new DetailingOptionsSponsor(this));
			registerConversionSponsor(new AnnotationOptionsSponsor(this));
			registerConversionSponsor(new DimensionStyleSponsor(this));
			registerConversionSponsor(new FlangeAxisProducerSponsor(this));
			registerConversionSponsor(new SketchNodePointProducerSponsor(this));
			registerConversionSponsor(new SMChamferDDOperationSponsor(this));
			registerConversionSponsor(new SMFilletOperationSponsor(this));
			registerConversionSponsor(new PlaneAxisPointProducerSponsor(this));
			registerConversionSponsor(new PlaneNormalProducerSponsor(this));
			registerConversionSponsor(new SketchNormalProducerSponsor(this));
			registerConversionSponsor(new PlaneProjectedPointProducerSponsor(this));
			registerConversionSponsor(new PointSketchPointProducerSponsor(this));
			registerConversionSponsor(new SketchFigurePointProducerSponsor(this));
			registerConversionSponsor(new SketchFigureProducerSponsor(this));
			registerConversionSponsor(new VertexPointProducerSponsor(this));
			registerConversionSponsor(new PointNormalSketchAxisProducerSponsor(this));
			registerConversionSponsor(new SplineSponsorUV(this));
			registerConversionSponsor(new SplineSponsorXYZ(this));
			registerConversionSponsor(new SurfaceHolderSponsor(this));
			registerConversionSponsor(new SweepEntirePathConditionSponsor(this));
			registerConversionSponsor(new SweepSketchOperationSponsor(this));
			registerConversionSponsor(new SweepToGeometryConditionSponsor(this));
			registerConversionSponsor(new SymbolAnnotationSponsor(this));
			registerConversionSponsor(new SymmetricToleranceAnnotationSponsor(this));
			registerConversionSponsor(new TaggedFieldDefinitionSponsor(this));
			registerConversionSponsor(new TaggedFieldInstanceSponsor(this));
			registerConversionSponsor(new TangentMateOperationSponsor(this));
			registerConversionSponsor(new TangentPlaneProducerSponsor(this));
			registerConversionSponsor(new TangentSlopePlaneProducerSponsor(this));
			registerConversionSponsor(new TaperedDrilledHoleSponsor(this));
			registerConversionSponsor(new TaperedHoleSponsor(this));
			registerConversionSponsor(new TappedThreadSponsor(this));
			registerConversionSponsor(new TextBundleSponsor(this));
			registerConversionSponsor(new TextNoteSponsor(this));
			registerConversionSponsor(new ThreePlanePointProducerSponsor(this));
			registerConversionSponsor(new ThreePointPlaneProducerSponsor(this));
			registerConversionSponsor(new ThroughAllEndConditionSponsor(this));
			registerConversionSponsor(new ToNextEndConditionSponsor(this));
			registerConversionSponsor(new ToleranceSponsor(this));
			registerConversionSponsor(new TopologyDirectionProducerSponsor(this));
			registerConversionSponsor(new TopologyCircularPatternOperationSponsor(this));
			registerConversionSponsor(new TopologyLinearPatternOperationSponsor(this));
			registerConversionSponsor(new TopologyTableSponsor(this));
			registerConversionSponsor(new TransformSponsorXYZ(this));
			registerConversionSponsor(new TwoAxesPlaneProducerSponsor(this));
			registerConversionSponsor(new TwoAxisPointProducerSponsor(this));
			registerConversionSponsor(new TwoFigureSketchPointProducerSponsor(this));
			registerConversionSponsor(new TwoPlaneAxisProducerSponsor(this));
			registerConversionSponsor(new TwoPointAxisProducerSponsor(this));
			registerConversionSponsor(new TwoPointSketchAxisProducerSponsor(this));
			registerConversionSponsor(VectorSponsor.newInstanceUV(this));
			registerConversionSponsor(VectorSponsor.newInstanceXYZ(this));
			registerConversionSponsor(new WeldAnnotationSponsor(this));
			registerConversionSponsor(new CoincidentPlaneConstraintOperationSponsor(this));
			registerConversionSponsor(new OffsetPlaneConstraintOperationSponsor(this));
			registerConversionSponsor(new ThreePointPlaneConstraintOperationSponsor(this));
			registerConversionSponsor(new PointAxisPlaneConstraintOperationSponsor(this));
			registerConversionSponsor(new TwoAxesPlaneConstraintOperationSponsor(this));
			registerConversionSponsor(new EdgeEndPlaneConstraintOperationSponsor(this));
			registerConversionSponsor(new OffsetPointPlaneConstraintOperationSponsor(this));
			registerConversionSponsor(new TangentPlaneConstraintOperationSponsor(this));
			registerConversionSponsor(new TangentSlopePlaneConstraintOperationSponsor(this));
			registerConversionSponsor(new AxisAnglePlaneConstraintOperationSponsor(this));
			registerConversionSponsor(new NullMateOperationSponsor(this));
			registerConversionSponsor(new DesignSlaveCacheSponsor(this));
			registerConversionSponsor(new ExtentXYZSponsor(this));
			registerConversionSponsor(new OffsetFaceOperationSponsor(this));
			registerConversionSponsor(new RemoveFaceOperationSponsor(this));
			registerConversionSponsor(new MoveFaceOperationSponsor(this));
			registerConversionSponsor(new MemberSlaveSponsor(this));
			registerConversionSponsor(new ProjectedEdgeIdentifierSponsor(this));
			registerConversionSponsor(new ProjectedSegmentIdentifierSponsor(this));
			registerConversionSponsor(new ProjectedFHLEdgeIdentifierSponsor(this));
			registerConversionSponsor(new ProjectedFHLSilhouetteEdgeIdentifierSponsor(this));
			registerConversionSponsor(new ProjectedVertexIdentifierSponsor(this));
			registerConversionSponsor(new ProductVersionSponsor(this));
			registerConversionSponsor(new EdgePlaneProducerSponsor(this));
			registerConversionSponsor(new TabOperationSponsor(this));
			registerConversionSponsor(new DimpleOperationSponsor(this));
			registerConversionSponsor(new FlangeOperationSponsor(this));
			registerConversionSponsor(new ClosedCornerOperationSponsor(this));
			registerConversionSponsor(new UnbendOperationSponsor(this));
			registerConversionSponsor(new RebendOperationSponsor(this));
			registerConversionSponsor(new DesignPlaneOperationSponsor(this));
			registerConversionSponsor(new DesignAxisOperationSponsor(this));
			registerConversionSponsor(new DesignPointOperationSponsor(this));
			registerConversionSponsor(new CircularComponentPatternOperationSponsor(this));
			registerConversionSponsor(new LinearComponentPatternOperationSponsor(this));
			registerConversionSponsor(new ComponentPatternElementSponsor(this));
			registerConversionSponsor(new HelixOperationSponsor(this));
			registerConversionSponsor(new DesignBooleanOperationSponsor(this));
			registerConversionSponsor(new DesignSurfaceSponsor(this));
			registerConversionSponsor(new InsertSurfaceOperationSponsor(this));
			registerConversionSponsor(new TrimModelOperationSponsor(this));
			registerConversionSponsor(new ThickenSurfaceOperationSponsor(this));
			registerConversionSponsor(new EdgeFigureXYZHolderSponsor(this));
			registerConversionSponsor(new ContourFlangeOperationSponsor(this));
			registerConversionSponsor(new LoftedFlangeOperationSponsor(this));
			registerConversionSponsor(new LoftedTransitionSponsor(this));
			registerConversionSponsor(new CircleProfileProducerSponsor(this));
			registerConversionSponsor(new EllipseProfileProducerSponsor(this));
			registerConversionSponsor(new RectangleProfileProducerSponsor(this));
			registerConversionSponsor(new ConstraintAngleSponsorXYZ(this));
			registerConversionSponsor(new ConstraintCollinearSponsorXYZ(this));
			registerConversionSponsor(new ConstraintCollinearSponsorXYZ(this));
			registerConversionSponsor(new ConstraintContextSponsorXYZ(this));
			registerConversionSponsor(new ConstraintDiameterSponsorXYZ(this));
			registerConversionSponsor(new ConstraintDirectionSponsorXYZ(this));
			registerConversionSponsor(new ConstraintDistanceSponsorXYZ(this));
			registerConversionSponsor(new ConstraintTangentContinuousSponsorXYZ(this));
			registerConversionSponsor(new ConstraintSmartPairSponsorXYZ(this));
			registerConversionSponsor(new ConstraintPlanarAngleSponsorXYZ(this));
			registerConversionSponsor(new ConstraintPairSponsorXYZ(this));
			registerConversionSponsor(new ConstraintRadiusSponsorXYZ(this));
			registerConversionSponsor(new DefineSketchXYZOperationSponsor(this));
			registerConversionSponsor(new DesignSketchXYZSponsor(this));
			registerConversionSponsor(new SketchXYZSponsor(this));
			registerConversionSponsor(new DimensionPrimitiveXYZSponsor(this));
			registerConversionSponsor(new FigurePrimitiveXYZSponsor(this));
			registerConversionSponsor(new HelpDataXYZSponsor(this));
			registerConversionSponsor(new AngularDimensionSponsorXYZ(this));
			registerConversionSponsor(new CircularDimensionSponsorXYZ(this));
			registerConversionSponsor(new LinearDimensionSponsorXYZ(this));
			registerConversionSponsor(new ReferenceAxisSponsorXYZ(this));
			registerConversionSponsor(new ReferenceCircleSponsorXYZ(this));
			registerConversionSponsor(new ReferenceEllipseSponsorXYZ(this));
			registerConversionSponsor(new ReferenceInterpolatedBSplineCurveSponsorXYZ(this));
			registerConversionSponsor(new ReferenceControlPointBSplineCurveSponsorXYZ(this));
			registerConversionSponsor(new ReferencePointSponsorXYZ(this));
			registerConversionSponsor(new ReferencePlaneSponsorXYZ(this));
			registerConversionSponsor(new EdgeEndAxisProducerSponsor(this));
			registerConversionSponsor(new NodeSponsorXYZ(this));
			registerConversionSponsor(new LineSponsorXYZ(this));
			registerConversionSponsor(new EllipseSponsorXYZ(this));
			registerConversionSponsor(new EllipticalArcSponsorXYZ(this));
			registerConversionSponsor(new CompositeFigureSponsorXYZ(this));
			registerConversionSponsor(new CircleSponsorXYZ(this));
			registerConversionSponsor(new CircularArcSponsorXYZ(this));
			registerConversionSponsor(new BSplineCurveSponsorXYZ(this));
			registerConversionSponsor(new PlaneFigureSponsorXYZ(this));
			registerConversionSponsor(new DesignPartConfigurationSponsor(this));
			registerConversionSponsor(new DesignAssemblyConfigurationSponsor(this));
			registerConversionSponsor(new ExternalCosmeticThreadInfoBagSponsor(this));
			registerConversionSponsor(new DesignStateInfoBagSponsor(this));
			registerConversionSponsor(new DesignSlaveInfoBagSponsor(this));
		}
		//---------------------------------------------------------
		/// <summary>
		/// create a new design then collect all the 
		/// exported data and populate our designworkspace
		/// </summary>
		//---------------------------------------------------------
		public virtual DesignWorkspace newExportedDesignWorkspace(
			RoseObject designEntity, RoseObject profileEntity, RepositoryVersionReference originalVersion, bool resetVersion)
		{
			// Builds one workspace from designEntity and returns it, recursing for assembly
			// inclusions. designEntity must be non-null, and its name alone picks the workspace
			// kind. When resetVersion is true, originalVersion is dereferenced and so must be
			// non-null. profileEntity may be null, which selects the old creation model that sets
			// only a name and secureObjectType.
			DesignWorkspace designWorkspace;

			// Test and get the root design that is the only child to this workspace
			if (string.Equals(designEntity.name, "DesignPart", StringComparison.OrdinalIgnoreCase))
				designWorkspace = DesignWorkspace.newImportPartWorkspace(originalVersion);
			else if (string.Equals(designEntity.name, "DesignAssembly", StringComparison.OrdinalIgnoreCase))
			{
				// For an assembly, included designs are handled before this workspace is
				// registered or its design entity imported. Each goes through a recursive call to
				// this method, so a nested tree is built depth-first, leaves before their parents.
				designWorkspace = DesignWorkspace.newImportAssemblyWorkspace(originalVersion);

				// and all the children
				importIncludedDesigns(designEntity);
			}
			else
			{
				// Any other entity name, such as "DesignSketch", throws a RoseException carrying
				// the key and the offending name. No workspace has been registered at this point.
				throw new RoseException("SERVER_UNKNOWN_0", designEntity.name);
			}

			// With resetVersion false, the workspace keeps the version the factory method gave it.
			// With true, a temporary version named after the original replaces it, unless the
			// original is already temporary. Included designs always pass true.
			if (resetVersion)
			{
				// set a temporary version.  This is not necessary for temporary versions
				if (!originalVersion.isTemporaryReference())
					designWorkspace.setCurrentVersion(newTemporaryVersion(originalVersion.getName()));
			}

			// Registration happens after any version replacement and before any sponsor runs on
			// this workspace's design entity.
			registerWorkspace(designWorkspace);

			// Stays null when profileEntity is null. That null later selects the old creation
			// model branch instead of the subType handling.
			Profile profile = null;

			// If there's profile information, set that first because it's context for other operations 
			if (profileEntity != null)
			{
				// The profile is converted through the sponsors like any other entity and cast to
				// Profile, so the cast throws if the import yields another type.
				profile = (Profile) this.getImportObject(profileEntity);

				// adjust the units values on old versions to be the right number of digits,
				// when they were exported with fewer digits of precision
				UnitOptions.adjustAngleSpinnerIncrement(profile);
				UnitOptions.adjustDistanceSpinnerIncrement(profile);

				// migrate from the Renvonix_7 format, where entries are separate values - no subprofiles.
				AnnotationOptions.migrateToV7(profile);
				// All five adjust and migrate calls receive this same profile object before
				// setProperties. They run in a fixed order: spinner increments first, then the V7
				// steps for annotation, detailing and dimension options, and the V91 unit step
				// last.
				DetailingOptions.migrateToV7(profile);
				DimensionOptions.migrateToV7(profile);

				// Migrate from Slimy Brown Goose - use the subprofile names without the "Options" ending
				UnitOptions.migrateToV91(profile);

				// Applied before the DesignWorkspaceSponsor is primed and before
				// getImportObject(designEntity), so the migrated values are already on the
				// workspace when design import starts.
				designWorkspace.setProperties(profile);
			}

			// Now start importing the stuff - it's all prepared to be imported in chained order
			DesignWorkspaceSponsor workspaceSponsor = (DesignWorkspaceSponsor)this.getCurrentConversionSponsor("DesignWorkspace");
			// For an assembly, the recursive calls have already pointed this sponsor at child
			// workspaces, so it must be reset to this workspace here. The getImportObject call
			// below discards its result, and the design is read back afterwards with
			// getOwnedDesignLocal, so this order cannot be swapped.
			workspaceSponsor.setCurrentImportWorkspace(designWorkspace);
			getImportObject(designEntity);

			// other settings (like defining the type of component
			if (profile != null)
			{
				// Only a DesignPart whose profile has subType 4 gets setupSheetMetal. A missing
				// subType, any other value, or an assembly design leaves the imported design as it
				// is. The cast to java.lang.Integer throws if the stored value has another type.
				Design design = designWorkspace.getOwnedDesignLocal();
				if (design is DesignPart && profile != null)
				{
					java.lang.Integer subType = (java.lang.Integer) profile.getValue("subType");
					if (subType != null)
						if (subType.intValue() == 4)
							((DesignPart) design).setupSheetMetal();
				}
			}
			else
			{
				// if no profile exists, use old creation model
				string name = designEntity.getString("name");
				// Takes the entity's "name" string, or "UNNAMED" when it is null; an empty string
				// is kept as it is. secureObjectType is always set to Integer 2 in this branch.
				designWorkspace.setProperty("name", name == null ? "UNNAMED" : name);
				designWorkspace.setProperty("secureObjectType", new java.lang.Integer(2));
			}

			//otherwise a DMO without a File Format field and with a null productVersion, breaks.
			object dwstepv = designWorkspace.getProperty("stepFileVersion");
			// The property is cast to string, so a non-string value throws InvalidCastException,
			// while a missing one gives null.
			string stepFileFormatVersion = (string) dwstepv;
			if (stepFileFormatVersion == null && productVersion == null)
				designWorkspace.getTopologyContext().setReadFileVersion("PRODUCTVERSION 0.0.0.0");
			else if (stepFileFormatVersion == null && productVersion != null)
				designWorkspace.getTopologyContext().setReadFileVersion(productVersion);
			else
			if (string.Equals(stepFileFormatVersion, "PRODUCTVERSION 0,0,5,85", StringComparison.OrdinalIgnoreCase))
				designWorkspace.getTopologyContext().setReadFileVersion("PRODUCTVERSION 0.0.0.0");
			else
				designWorkspace.getTopologyContext().setReadFileVersion(stepFileFormatVersion);

			// Callers in importIncludedDesigns ignore this return value, so child workspaces are
			// kept only through registerWorkspace.
			return designWorkspace;
		}
		//-------------------------------------------------------------
		/// <summary>
		/// set the product version from the step file header (or null if not in header)
		/// </summary>
		//-------------------------------------------------------------
		public virtual void setProductVersion(String productVersion)
		{
			// Stored as given, with null allowed. There is no reset between imports, so the value
			// applies to every later newExportedDesignWorkspace call on this converter until it is
			// replaced.
			this.productVersion = productVersion;
		}
		//-------------------------------------------------------------
		private void importIncludedDesigns(
			RoseObject assemblyEntity)
		{
			// Walks the assembly's "inclusions" aggregate in index order. For each inclusion it
			// skips blank parts, converts the version reference and skips versions that are
			// already loaded. Otherwise it recurses into newExportedDesignWorkspace. Nothing is
			// returned; all effects come from the imports and the recursive calls.
			RoseAggregate inclusionsEntity = assemblyEntity.getAggregate(
				"inclusions");
			// process included designs first
			int cIncludes = inclusionsEntity.getCount();
			// An empty aggregate gives a count of zero, so no inclusion is processed and no
			// doEvents call happens.
			for (int i = 0; i < cIncludes; i++)
			{
				RoseObject inclusionEntity = inclusionsEntity.getObject(i);

				// Process the Inclusion Properties first to determine if to import the include
				java.lang.Boolean isBlankPart = null;
				// inclusionProperties is optional. When present, it is imported as a Profile only
				// to read the IsBlankPart flag.
				RoseObject propertiesEntity = inclusionEntity.getObject(
					"inclusionProperties");
				if (propertiesEntity != null)
				{
					Profile propertyBag = (Profile)getImportObject(propertiesEntity);
					// The cast to java.lang.Boolean throws if the value has another type. A
					// missing entry leaves isBlankPart null.
					isBlankPart = (java.lang.Boolean) propertyBag.getValue("IsBlankPart");
				}
				
				// Do not import Blank parts
				if (isBlankPart == null || !isBlankPart.booleanValue())
				{
					// Only an explicit true skips the inclusion. A missing property bag, a missing
					// flag or false all lead to import; for example, IsBlankPart = false gives an
					// import.
					RoseObject childEntity = inclusionEntity.getObject(
						"repoVersionReference");
					// The version reference is converted before the loaded check, so a duplicate
					// inclusion still has its reference imported. The check uses this original
					// reference, not any temporary version the recursive call later sets on the
					// child workspace.
					RepositoryVersionReference childversion =
						(RepositoryVersionReference) getImportObject(childEntity);
	                // Before we import, determine if the inclusion is already loaded 
	                //   (imports with duplicate names cause null accesses), skip if so
	                if (! isVersionLoaded(childversion))
	                {
		                // An inclusion without a "design" entity is skipped silently once its
		                // version reference has been converted.
		                RoseObject designEntity = inclusionEntity.getObject("design");
		                // childEntity is reused to hold the inclusion's "properties" entity,
		                // passed as profileEntity. When it is null, the recursive call uses the
		                // old creation model.
		                childEntity = inclusionEntity.getObject("properties");
		                // resetVersion is always true here, so each child workspace gets a
		                // temporary version unless childversion is already temporary.
		                if (designEntity != null)
		                    newExportedDesignWorkspace(designEntity, childEntity, childversion, true);
	                }
				} // if blank part
				// Runs once per inclusion, whether the inclusion was imported or skipped, and only
				// when isWin9x is true. Application.doEvents lets pending window messages be
				// processed between inclusions.
				if (isWin9x)
					Application.doEvents();
			} // for includes
		}
	}
}
