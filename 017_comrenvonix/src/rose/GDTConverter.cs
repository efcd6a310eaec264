/*
 * Converts the workspace's geometric-tolerance annotations into ROSE entity records in a
 * RoseDesign, and can also build a 3D geometric representation context. exportGDTData walks the
 * annotation holders and skips any annotation already in instanceMap. It passes each new
 * GDTAnnotation to exportObject, which picks a nested sponsor from indexGDTSponsorMap using the
 * annotation's symbol pattern index plus one. Each sponsor builds the same chain: a tolerance
 * record, a datum from createDatum labelled with a material-condition letter, a one-element
 * datum_reference set, a shape_aspect on prod_def_shape, and a millimetre magnitude from
 * addMeasureWithUnit. The constructor fills the sponsor map, and createDatum replaces the shared
 * prod_def_shape field on every call before the sponsor reads it.
 */
using System;
using com.renvonix.design.server;
using com.renvonix.rose;
using com.renvonix.topology;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.design;

using  com.fenvovio.jgl;
namespace com.renvonix.rose {

  /// <summary>
  /// Holds one RoseDesign and one DesignWorkspace for its whole life, and creates every record in
  /// that design. The nested sponsors get a reference to this converter and use its private helpers
  /// and fields through it.
  /// </summary>
  public sealed class GDTConverter :RoseAdapter {

	private RoseDesign roseDesign;
	private DesignWorkspace workspace;
	/// <summary>
	/// Counter for addName. It starts at 1, so the first generated name is name_1, then name_2, and
	/// so on.
	/// </summary>
	private int count = 1;
	/// <summary>
	/// These records are read by the getters and by the product-chain builders. appContext becomes
	/// the frame_of_reference of each new product_definition_context.
	/// </summary>
	private RoseObject appProtocolDefinition, product, definition, definitionApproval, appContext;
	private RoseObject  version, creator, designContext, representationContext;
	/// <summary>
	/// sdr caches the result of getShapeDefinitionRepresentation. prod_def_shape holds the
	/// product_definition_shape from the latest createProductDefShapeAndReturnShapeRep call, and
	/// every sponsor reads it.
	/// </summary>
	private RoseObject security, securityClass, securityClassLevel, sdr, prod_def_shape;
    /// <summary>
    /// Maps each annotation that exportGDTData has handed to a sponsor to itself, so an annotation
    /// reached through several holders is exported only once per converter.
    /// </summary>
    private HashMap instanceMap = new HashMap();

    /// <summary>
    /// One-letter material-condition codes that getMaterialConditionText wraps in Text objects. See
    /// that method for which index gives which letter.
    /// </summary>
    public static readonly string fCharacter = "f";
    public static readonly string lCharacter = "l";
    public static readonly string mCharacter = "m";
    public static readonly string pCharacter = "p";
    public static readonly string sCharacter = "s";
    /// <summary>
    /// Sponsors keyed by a java.lang.Integer taken from getIndex. IntegerEqualsPredicate compares
    /// keys by int value, so a new Integer built at lookup finds the one built at registration.
    /// </summary>
    private HashMap indexGDTSponsorMap = new HashMap(new IntegerEqualsPredicate());


	/// <summary>
	/// Registers the sponsors before returning, so exportGDTData can be called straight after
	/// construction. The base adapter receives the design's ID and two nulls.
	/// </summary>
	public GDTConverter(RoseDesign roseDesign, DesignWorkspace workspace) : 	 base(roseDesign.ID, null, null) {
		this.roseDesign = roseDesign;
		this.workspace = workspace;
		initializeMap();
	}

	/// <summary>
	/// Walks the owned design's dimensions and casts each element to DimensionXYZ. An element of
	/// any other type makes the cast fail. No record is created for any dimension.
	/// </summary>
	public void exportDimensionalTolerances(){
          Sequence dimensions = workspace.getOwnedDesignLocal().getDimensions();
          ForwardIterator iter = dimensions.start();
          // nextElement both returns the element and advances the iterator, so the loop ends once
          // every dimension has been visited.
          while(!iter.atEnd()) {
            DimensionXYZ dimensionXYZ = (DimensionXYZ)iter.nextElement(); 
          }
        }

	/// <summary>
	/// Entry point for tolerance export. Only GDTAnnotation instances are exported; other
	/// annotation kinds pass through the loop untouched.
	/// </summary>
	public void exportGDTData() {
      Sequence annotationHolders = workspace.getOwnedDesignLocal().getAnnotationHolders();
          ForwardIterator iter = annotationHolders.start();
          while(!iter.atEnd()) {
            AnnotationHolder annotationHolder = (AnnotationHolder)iter.nextElement(); 
            Annotation annotation = annotationHolder.getAnnotation();
            // The instanceMap check stops an annotation shared by several holders from producing
            // duplicate records.
            if((annotation is GDTAnnotation) && (instanceMap.get(annotation) == null )) {
              exportObject((GDTAnnotation) annotation);
              // The annotation is recorded only after exportObject returns. If an export throws
              // partway, the annotation is not marked and a later call would try it again.
              instanceMap.put(annotation, annotation);
            }
          }
        }

	/// <summary>
	/// Builds a new 3D geometric context with one distance uncertainty and three units (millimetre,
	/// steradian and radian). It stores the context in representationContext, replacing any earlier
	/// one, and returns it.
	/// </summary>
	public RoseObject createRepresentationContext() {
		
        representationContext = roseDesign.newInstance("geometric_representation_context_and_global_uncertainty_assigned_context_and_global_unit_assigned_context", null);

        // The millimetre unit record lengthUnitAndSiUnit is shared. It is wrapped once for the
        // uncertainty's unit component and again for the units set below.
        RoseObject measurementUncertainty = roseDesign.newInstance("uncertainty_measure_with_unit", null);
        RoseObject lengthUnitAndSiUnit = roseDesign.newInstance("length_unit_and_si_unit", null);
        RoseObject siUnitAndSolidAngleUnit = roseDesign.newInstance("si_unit_and_solid_angle_unit", null);
        RoseObject planeAngleUnitAndSiUnit = roseDesign.newInstance("plane_angle_unit_and_si_unit", null);
        
        RoseObject lengthMeasure = roseDesign.newInstance("measure_value", null);
        // 0.001 * 0.001 gives 1e-6. With the millimetre unit attached below, the distance
        // uncertainty is 1e-6 mm.
        lengthMeasure.putDouble(0.001 * 0.001, "_length_measure");
        measurementUncertainty.putObject(lengthMeasure, "value_component");
        RoseObject lengthMeasureUnit = roseDesign.newInstance("unit", null);
        // The unit wrapper takes its named unit through putUnionObject under the _named_unit
        // member, not as a plain attribute.
        lengthMeasureUnit.putUnionObject(lengthUnitAndSiUnit, "_named_unit");
        measurementUncertainty.putObject(lengthMeasureUnit, "unit_component");

        measurementUncertainty.putString("DISTANCE_ACCURACY_VALUE", "name");
        measurementUncertainty.putString("Maximum model space distance between geometric entities at asserted connectivities", "description");
        lengthUnitAndSiUnit.putString("metre", "name");
        lengthUnitAndSiUnit.putString("milli", "prefix");
        planeAngleUnitAndSiUnit.putString("radian", "name");
        // Radian and steradian get a null prefix, so they are unscaled, unlike the milli prefix on
        // the metre.
        planeAngleUnitAndSiUnit.putString(null, "prefix");
        siUnitAndSolidAngleUnit.putString("steradian", "name");
        siUnitAndSolidAngleUnit.putString(null, "prefix");

        // The coordinate space dimension is fixed at 3, matching the 3D context_type set at the
        // end.
        representationContext.putInteger(3, "coordinate_space_dimension");
        // Set aggregates are typed by entity name. This one holds the single uncertainty record.
        RoseAggregate uncertaintiesAggregate = roseDesign.newSetAggregation("uncertainty_measure_with_unit");
        uncertaintiesAggregate.addObject(measurementUncertainty);
        representationContext.putAggregate(uncertaintiesAggregate, "uncertainty");
        
        // Each of the three units gets its own new unit wrapper. The variable unit is only reused
        // as a handle between them.
        RoseAggregate units = roseDesign.newSetAggregation("unit");
        RoseObject unit = roseDesign.newInstance("unit", null);
        unit.putUnionObject(lengthUnitAndSiUnit, "_named_unit");
        units.addObject(unit);
        unit = roseDesign.newInstance("unit", null);
        unit.putUnionObject(siUnitAndSolidAngleUnit, "_named_unit");
        units.addObject(unit);
        unit = roseDesign.newInstance("unit", null);
        unit.putUnionObject(planeAngleUnitAndSiUnit, "_named_unit");
        units.addObject(unit);
        
        representationContext.putAggregate(units, "units");

        // ID1 and 3D are fixed strings, so every context this method builds carries the same
        // identifier and type.
        representationContext.putString("ID1", "context_identifier");
        representationContext.putString("3D", "context_type");
        return representationContext;
	}

	/// <summary>
	/// The getters return the stored records as they stand and create nothing.
	/// </summary>
	public RoseObject getDesignContext() {
		return designContext;
	}

	public RoseObject getProduct() {
		return product;
	}

	public RoseObject getProductDefinition() {
		return definition;
	}

	public RoseObject getRepresentationContext() {
		return representationContext;
	}

	/// <summary>
	/// Builds the shape definition representation on the first call and caches it in sdr. Later
	/// calls return the cached object unchanged, even if version or definition have changed since.
	/// </summary>
	public RoseObject getShapeDefinitionRepresentation() {
    	if(sdr == null) {
          RoseObject productDefinitionShape = roseDesign.newInstance("product_definition_shape", null);
          // The shape takes its name from the version's id and its description from the
          // definition's description.
          productDefinitionShape.putString(version.getString("id"), "name");
          productDefinitionShape.putString(definition.getString("description"), "description");
          // The wrapper chain runs from product_definition_shape.definition to a
          // characterized_definition. Its _characterized_product_definition holds a
          // characterized_product_definition, whose _product_definition finally points at
          // definition.
          productDefinitionShape.putObject(roseDesign.newInstance("characterized_definition", null), "definition");
          productDefinitionShape.getObject("definition").putObject(roseDesign.newInstance("characterized_product_definition", null), "_characterized_product_definition");
          productDefinitionShape.getObject("definition").getObject("_characterized_product_definition").putObject(definition, "_product_definition");
          sdr = roseDesign.newInstance("shape_definition_representation", null); 
          RoseObject representedDefinition = roseDesign.newInstance("represented_definition", null);
          // The shape reaches the representation through the _property_definition member of a
          // represented_definition wrapper.
          representedDefinition.putUnionObject(productDefinitionShape, "_property_definition");
          sdr.putObject(representedDefinition, "definition");
        }
        return sdr;
	}

	/// <summary>
	/// Writes a generated name into the name attribute and advances count. Successive calls give
	/// name_1, name_2, name_3 and so on for the life of the converter.
	/// </summary>
	private void addName(RoseObject roseObject){
          roseObject.putString("name_"+count, "name");
          count++;
        }

	/// <summary>
	/// Attaches a length measure as the magnitude attribute of the given tolerance record. The
	/// value is the annotation's first tolerance pattern turned into a double through
	/// java.lang.Double. For example, a pattern of 0.05 gives a magnitude of 0.05 in the millimetre
	/// unit built here.
	/// </summary>
	private void addMeasureWithUnit(RoseObject roseAnnotationObject, GDTAnnotation annotation){
          RoseObject lengthMeasureWithUnitObject = newRoseObject("length_measure_with_unit");
          RoseObject measureValueObject = newRoseObject("measure_value");
          measureValueObject.putDouble(new java.lang.Double(annotation.getTolerance1Pattern()).doubleValue(), "_length_measure");
          lengthMeasureWithUnitObject.putObject(measureValueObject, "value_component");
          // Unlike createRepresentationContext, this creates a fresh millimetre unit record for
          // each magnitude instead of sharing one.
          RoseObject lengthUnitObject = newRoseObject("length_unit_and_si_unit");
          lengthUnitObject.putString("metre", "name");
          lengthUnitObject.putString("milli", "prefix");
          RoseObject unitObject = newRoseObject("unit");
          unitObject.putUnionObject(lengthUnitObject, "_named_unit");
          lengthMeasureWithUnitObject.putObject(unitObject, "unit_component");
          roseAnnotationObject.putObject(lengthMeasureWithUnitObject, "magnitude");
        }	

	/// <summary>
	/// Builds a fresh chain on every call: product version, product definition,
	/// product_definition_shape and shape_definition_representation. It returns the empty
	/// shape_representation for the caller to fill, and stores the shape in prod_def_shape,
	/// replacing the one from any earlier call.
	/// </summary>
	private RoseObject createProductDefShapeAndReturnShapeRep(){

          RoseObject rosePdf = roseDesign.newInstance("product_definition_formation_with_specified_source", null);
          // The id and description are fixed strings, later copied into the product definition and
          // the shape name. Every chain made here therefore carries the same identifiers.
          rosePdf.putString("PRODUCT_VERSION_ID", "id");
          rosePdf.putString("PRODUCT_VERSION_DESCR", "description");
          // of_product links to whatever the product field holds at the time of this call.
          rosePdf.putObject(product, "of_product");
          rosePdf.putString("made", "make_or_buy");

          RoseObject roseProductDefinition = roseDesign.newInstance("product_definition", null);
          roseProductDefinition.putString(rosePdf.getString("id"), "id");
          roseProductDefinition.putString(rosePdf.getString("description"), "description");
          roseProductDefinition.putObject(rosePdf, "formation");

          prod_def_shape = roseDesign.newInstance("product_definition_shape", null);
          prod_def_shape.putString(rosePdf.getString("id"), "name");
          prod_def_shape.putString(roseProductDefinition.getString("description"), "description");
          prod_def_shape.putObject(roseDesign.newInstance("characterized_definition", null), "definition");
          prod_def_shape.getObject("definition").putObject(roseDesign.newInstance("characterized_product_definition", null), "_characterized_product_definition");
          // This is the same characterized_definition wrapper chain as in
          // getShapeDefinitionRepresentation, but it ends at the product definition made in this
          // call.
          prod_def_shape.getObject("definition").getObject("_characterized_product_definition").putObject(roseProductDefinition, "_product_definition");
          RoseObject  roseSdr = roseDesign.newInstance("shape_definition_representation", null); 
          RoseObject  representedDefinition = roseDesign.newInstance("represented_definition", null);
          representedDefinition.putUnionObject(prod_def_shape, "_property_definition");
          roseSdr.putObject(representedDefinition, "definition");

          // The shape representation is linked as used_representation. Its items are left for
          // createDatum to set.
          RoseObject roseShapeRep = newRoseObject("shape_representation");
          roseSdr.putObject(roseShapeRep, "used_representation");

          // Gives the product definition a context named "part definition" at the "design"
          // life-cycle stage, with appContext as its frame of reference.
          RoseObject roseProductDefinitionContext = roseDesign.newInstance("product_definition_context", null);
          roseProductDefinitionContext.putObject(appContext, "frame_of_reference");
          roseProductDefinitionContext.putString("part definition", "name");
          roseProductDefinitionContext.putString("design", "life_cycle_stage");
          roseProductDefinition.putObject(roseProductDefinitionContext, "frame_of_reference");
	  return roseShapeRep;
        }

	/// <summary>
	/// Creates a datum together with its own product shape chain. A face is taken from the
	/// annotation's anchor point only when the point producer is an IRayFacePointProducerXYZ. If
	/// that face's Rose record is found, it becomes the single item of the shape representation;
	/// otherwise the items set stays empty.
	/// </summary>
	private RoseObject createDatum(GDTAnnotation annotation) {
          RoseObject datum = newRoseObject("datum");
          // This call replaces prod_def_shape, which the datum below and the calling sponsor's
          // shape_aspect both read, so it must run before either of them.
          RoseObject shapeRep = createProductDefShapeAndReturnShapeRep();
          IPointProducerXYZ pointProducer = annotation.getAnchorPoint();
          IFace face = null;
          // Debug output to standard output, here and in the next prints.
          java.lang.System.@out.println("pointProducer = "+pointProducer);
          if(pointProducer is IRayFacePointProducerXYZ){
            face = ((IRayFacePointProducerXYZ)pointProducer).getFace();
          }
          // face can still be null here when the anchor point is not face-based; the lookup runs
          // either way.
          RoseObject roseFace = roseDesign.findRoseTopologyObject(face);
          java.lang.System.@out.println("RoseFace = "+roseFace);
          java.lang.System.@out.println("RoseFaceName = "+(roseFace != null ? roseFace.name : null));
          RoseAggregate axisPlaneSetAggregation = roseDesign.newSetAggregation("representation_item");
          // The face is added only when the lookup found one, so a missing face leaves an empty
          // items set instead of adding a null member.
          if((roseFace != null) && (axisPlaneSetAggregation != null)) {
            axisPlaneSetAggregation.addObject(roseFace);
          }
          shapeRep.putAggregate(axisPlaneSetAggregation, "items");
          // of_shape points at the shape made by the call above. The datum and its representation
          // therefore hang off the same product definition chain.
          datum.putObject(prod_def_shape, "of_shape");
          return datum;
        }

	/// <summary>
	/// Takes a dimension and returns without creating any record.
	/// </summary>
	private void exportDimension(DimensionXYZ dimension) {
        }

        /// <summary>
        /// Sends one annotation to the sponsor registered under its symbol pattern index plus one.
        /// For example, index 0 gives key 1 (angularity), index 4 gives key 5 (flatness) and index
        /// 9 gives key 10 (surface profile). If no sponsor holds the key, the lookup returns no
        /// sponsor and the exportObject call on it fails.
        /// </summary>
        private void exportObject(GDTAnnotation annotation) {
          int symbolIdex = annotation.getSymbolPatternIndex();      
          java.lang.System.@out.println("symbolIdex = "+symbolIdex);
          java.lang.System.@out.println("symbolPatternIdex = "+annotation.getSymbolPatternIndex());
          // A new Integer is built for the lookup. It matches a stored key only through the map's
          // IntegerEqualsPredicate, which compares int values.
          GDTSponsor sponsor = (GDTSponsor)indexGDTSponsorMap.get(new java.lang.Integer(symbolIdex + 1));
          sponsor.exportObject(annotation);
        }

	/// <summary>
	/// Maps a material-condition index to a one-letter Text: 1 gives m, 2 gives l, 3 gives s and 4
	/// gives f. Any other value, including 0 or a negative one, falls back to m, the same as 1.
	/// </summary>
	private Text getMaterialConditionText(int mcIndex){
          switch(mcIndex){
            case 1 : 
              return new Text(null, null, mCharacter);
            case 2 : 
              return new Text(null, null, lCharacter);
            case 3 : 
              return new Text(null, null, sCharacter);
            case 4 : 
              return new Text(null, null, fCharacter); 
            default:
              return new Text(null, null, mCharacter);
          }
        }
  


	/// <summary>
	/// Registers the sponsors by their getIndex keys 1 to 10. Four of them (circular runout,
	/// circularity, straightness and symmetry) all report 2 and so share one key. Which of them key
	/// 2 resolves to therefore depends on how the map treats a repeated key and on this
	/// registration order.
	/// </summary>
	private void initializeMap(){
          registerGDTSponsor(new AngularityToleranceSponsor(this));
          registerGDTSponsor(new CircularityToleranceSponsor(this));
          registerGDTSponsor(new CylindricitySponsor(this));
          registerGDTSponsor(new CircularRunOutToleranceSponsor(this));
          registerGDTSponsor(new ConcentricitySponsor(this));
          registerGDTSponsor(new FlatnessToleranceSponsor(this));
          registerGDTSponsor(new LineProfileToleranceSponsor(this));
          registerGDTSponsor(new ParallelismToleranceSponsor(this));
          registerGDTSponsor(new PerpendicularityToleranceSponsor(this));
          registerGDTSponsor(new PositionToleranceSponsor(this));
          registerGDTSponsor(new StraightnessToleranceSponsor(this));
          registerGDTSponsor(new SurfaceProfileToleranceSponsor(this));
          registerGDTSponsor(new SymmetryToleranceSponsor(this));
        }

	/// <summary>
	/// Keys each sponsor by what its getIndex returns, not by the index field set in its
	/// constructor.
	/// </summary>
	private void registerGDTSponsor(GDTSponsor sponsor){
          indexGDTSponsorMap.put(new java.lang.Integer(sponsor.getIndex()), sponsor);
        }


	/// <summary>
	/// Shorthand used by the sponsors and helpers to create a record of the named entity in the
	/// converter's design, with a null second argument.
	/// </summary>
	private RoseObject newRoseObject(string entityName){
          return roseDesign.newInstance(entityName, null);
        }

	private RoseObject getRoseTopologyObject(ITopologyObject topologyObject){
          return roseDesign.findRoseTopologyObject(topologyObject);
        }


	/// <summary>
	/// Base for the per-symbol exporters. getIndex supplies the map key, and exportObject writes
	/// one annotation into the converter's design through the converter given at construction.
	/// </summary>
	private abstract class GDTSponsor   {

          protected readonly GDTConverter converter;

          public GDTSponsor(GDTConverter converter){
            this.converter = converter;
          }
      
		public abstract int getIndex();
          public abstract void exportObject(GDTAnnotation annotation);
          /// <summary>
          /// The default datum frame is null, and none of the sponsors here override it.
          /// </summary>
          public virtual DatumFrame getDatumFrame(GDTAnnotation annotation){
            return null;
          }
	}

	 /// <summary>
	 /// Handles key 1, which exportObject reaches from symbol pattern index 0.
	 /// </summary>
	 private class AngularityToleranceSponsor : GDTSponsor {

          private readonly int  index;

          public AngularityToleranceSponsor(GDTConverter converter) : base(converter){
            index = 1;
          }

          /// <summary>
          /// Builds the chain that every sponsor shares. createDatum runs first because it replaces
          /// converter.prod_def_shape, which the shape_aspect below reads. The datum and the
          /// toleranced aspect therefore point at the same shape.
          /// </summary>
          public override void exportObject(GDTAnnotation annotation){
            RoseObject angularityToleranceObject = converter.newRoseObject("angularity_tolerance");
            RoseObject measureWithUnitObject = converter.newRoseObject("measure_with_unit");
            RoseObject datumReferenceObject = converter.newRoseObject("datum_reference");
            RoseObject datumObject = converter.createDatum(annotation);
            // The datum's identification is the material-condition letter for the annotation's
            // first tolerance MC index; for example, index 2 gives l.
            datumObject.putString(converter.getMaterialConditionText(annotation.getTolMCIndex1Pattern()).getString(), "identification");
            datumReferenceObject.putObject(datumObject, "referenced_datum");
            // The datum system is a set holding exactly one datum_reference.
            RoseAggregate datumReferenceSetAggregation = converter.roseDesign.newSetAggregation("datum_reference");
            datumReferenceSetAggregation.addObject(datumReferenceObject);
            angularityToleranceObject.putAggregate(datumReferenceSetAggregation, "datum_system");
            RoseObject shapeAspectObject = converter.newRoseObject("shape_aspect");
            shapeAspectObject.putObject(converter.prod_def_shape, "of_shape");
            angularityToleranceObject.putObject(shapeAspectObject, "toleranced_shape_aspect");
            // The magnitude comes last and is written into the tolerance record's magnitude
            // attribute.
            converter.addMeasureWithUnit(angularityToleranceObject, annotation);
          }

          /// <summary>
          /// The value returned here, not the index field, is the key used by registerGDTSponsor.
          /// </summary>
          public override int getIndex(){
            return 1;
          }
        }

	 /// <summary>
	 /// Handles key 2, reached from symbol pattern index 1. The circularity, straightness and
	 /// symmetry sponsors report the same key.
	 /// </summary>
	 private class CircularRunOutToleranceSponsor  : GDTSponsor {
          private readonly int index;

          public CircularRunOutToleranceSponsor(GDTConverter converter) : base(converter){
            index = 2;
          }

          /// <summary>
          /// Same chain as the angularity sponsor, but the record is a circular_runout_tolerance.
          /// </summary>
          public override void exportObject(GDTAnnotation annotation){
            RoseObject circularRunoutToleranceObject = converter.newRoseObject("circular_runout_tolerance");
            RoseObject measureWithUnitObject = converter.newRoseObject("measure_with_unit");
            RoseObject datumReferenceObject = converter.newRoseObject("datum_reference");
            RoseObject datumObject = converter.createDatum(annotation);
            datumObject.putString(converter.getMaterialConditionText(annotation.getTolMCIndex1Pattern()).getString(), "identification");
            datumReferenceObject.putObject(datumObject, "referenced_datum");
            RoseAggregate datumReferenceSetAggregation = converter.roseDesign.newSetAggregation("datum_reference");
            datumReferenceSetAggregation.addObject(datumReferenceObject);
            circularRunoutToleranceObject.putAggregate(datumReferenceSetAggregation, "datum_system");
            RoseObject shapeAspectObject = converter.newRoseObject("shape_aspect");
            shapeAspectObject.putObject(converter.prod_def_shape, "of_shape");
            circularRunoutToleranceObject.putObject(shapeAspectObject, "toleranced_shape_aspect");
            converter.addMeasureWithUnit(circularRunoutToleranceObject, annotation);

          }

          public override int getIndex(){
            return 2;
          }
        }

	 /// <summary>
	 /// Also reports key 2, so it competes for the same map entry as the circular runout sponsor.
	 /// </summary>
	 private class CircularityToleranceSponsor  : GDTSponsor{
          private readonly int  index;
          public CircularityToleranceSponsor(GDTConverter converter) : base(converter){
            index = 2;
          }

          /// <summary>
          /// Creates a roundness_tolerance record for the circularity annotation.
          /// </summary>
          public override void exportObject(GDTAnnotation annotation){
            RoseObject circularRunoutToleranceObject = converter.newRoseObject("roundness_tolerance");
            RoseObject measureWithUnitObject = converter.newRoseObject("measure_with_unit");
            RoseObject datumReferenceObject = converter.newRoseObject("datum_reference");
            RoseObject datumObject = converter.createDatum(annotation);
            datumObject.putString(converter.getMaterialConditionText(annotation.getTolMCIndex1Pattern()).getString(), "identification");
            datumReferenceObject.putObject(datumObject, "referenced_datum");
            RoseAggregate datumReferenceSetAggregation = converter.roseDesign.newSetAggregation("datum_reference");
            datumReferenceSetAggregation.addObject(datumReferenceObject);
            circularRunoutToleranceObject.putAggregate(datumReferenceSetAggregation, "datum_system");
            RoseObject shapeAspectObject = converter.newRoseObject("shape_aspect");
            shapeAspectObject.putObject(converter.prod_def_shape, "of_shape");
            circularRunoutToleranceObject.putObject(shapeAspectObject, "toleranced_shape_aspect");
            converter.addMeasureWithUnit(circularRunoutToleranceObject, annotation);
          }

          public override int getIndex(){
            return 2;
          }
        }

	 /// <summary>
	 /// Handles key 3, reached from symbol pattern index 2.
	 /// </summary>
	 private class ConcentricitySponsor  : GDTSponsor {
          private readonly int  index;

          public ConcentricitySponsor(GDTConverter converter) : base(converter){
            index = 3;
          }

          public override void exportObject(GDTAnnotation annotation){
            // Same chain as the angularity sponsor, but the record is a concentricity_tolerance.
            RoseObject concentricityToleranceObject = converter.newRoseObject("concentricity_tolerance");
            RoseObject measureWithUnitObject = converter.newRoseObject("measure_with_unit");
            RoseObject datumReferenceObject = converter.newRoseObject("datum_reference");
            RoseObject datumObject = converter.createDatum(annotation);
            datumObject.putString(converter.getMaterialConditionText(annotation.getTolMCIndex1Pattern()).getString(), "identification");
            datumReferenceObject.putObject(datumObject, "referenced_datum");
            RoseAggregate datumReferenceSetAggregation = converter.roseDesign.newSetAggregation("datum_reference");
            datumReferenceSetAggregation.addObject(datumReferenceObject);
            concentricityToleranceObject.putAggregate(datumReferenceSetAggregation, "datum_system");
            RoseObject shapeAspectObject = converter.newRoseObject("shape_aspect");
            shapeAspectObject.putObject(converter.prod_def_shape, "of_shape");
            concentricityToleranceObject.putObject(shapeAspectObject, "toleranced_shape_aspect");
            converter.addMeasureWithUnit(concentricityToleranceObject, annotation);

          }

          public override int getIndex(){
            return 3;
          }
        }

	 /// <summary>
	 /// Handles key 4, reached from symbol pattern index 3.
	 /// </summary>
	 private class CylindricitySponsor : GDTSponsor {
          private readonly int  index;

          public CylindricitySponsor(GDTConverter converter) : base(converter){
            index=4;
          }

          public override void exportObject(GDTAnnotation annotation){

            // Same chain as the angularity sponsor, but the record is a cylindricity_tolerance.
            RoseObject cylindricityToleranceObject = converter.newRoseObject("cylindricity_tolerance");
            RoseObject measureWithUnitObject = converter.newRoseObject("measure_with_unit");
            RoseObject datumReferenceObject = converter.newRoseObject("datum_reference");
            RoseObject datumObject = converter.createDatum(annotation);
            datumObject.putString(converter.getMaterialConditionText(annotation.getTolMCIndex1Pattern()).getString(), "identification");
            datumReferenceObject.putObject(datumObject, "referenced_datum");
            RoseAggregate datumReferenceSetAggregation = converter.roseDesign.newSetAggregation("datum_reference");
            datumReferenceSetAggregation.addObject(datumReferenceObject);
            cylindricityToleranceObject.putAggregate(datumReferenceSetAggregation, "datum_system");
            RoseObject shapeAspectObject = converter.newRoseObject("shape_aspect");
            shapeAspectObject.putObject(converter.prod_def_shape, "of_shape");
            cylindricityToleranceObject.putObject(shapeAspectObject, "toleranced_shape_aspect");
            converter.addMeasureWithUnit(cylindricityToleranceObject, annotation);
          }

          public override int getIndex(){
            return 4;
          }
        }

	 /// <summary>
	 /// Handles key 5, reached from symbol pattern index 4.
	 /// </summary>
	 private class FlatnessToleranceSponsor : GDTSponsor {
          private readonly int  index;

          public FlatnessToleranceSponsor(GDTConverter converter) : base(converter){
            index = 5;
          }

          public override void exportObject(GDTAnnotation annotation){
            // Same chain as the angularity sponsor, but the record is a flatness_tolerance.
            RoseObject flatnessToleranceObject = converter.newRoseObject("flatness_tolerance");
            RoseObject measureWithUnitObject = converter.newRoseObject("measure_with_unit");
            RoseObject datumReferenceObject = converter.newRoseObject("datum_reference");
            RoseObject datumObject = converter.createDatum(annotation);
            datumObject.putString(converter.getMaterialConditionText(annotation.getTolMCIndex1Pattern()).getString(), "identification");
            datumReferenceObject.putObject(datumObject, "referenced_datum");
            RoseAggregate datumReferenceSetAggregation = converter.roseDesign.newSetAggregation("datum_reference");
            datumReferenceSetAggregation.addObject(datumReferenceObject);
            flatnessToleranceObject.putAggregate(datumReferenceSetAggregation, "datum_system");
            RoseObject shapeAspectObject = converter.newRoseObject("shape_aspect");
            shapeAspectObject.putObject(converter.prod_def_shape, "of_shape");
            flatnessToleranceObject.putObject(shapeAspectObject, "toleranced_shape_aspect");
            converter.addMeasureWithUnit(flatnessToleranceObject, annotation);
          }

          public override int getIndex(){
            return 5;
          }
        }

	/// <summary>
	/// Handles key 9, reached from symbol pattern index 8.
	/// </summary>
	private class LineProfileToleranceSponsor : GDTSponsor {
          private readonly int  index;

          public LineProfileToleranceSponsor(GDTConverter converter) : base(converter){
            index=9;
          }

          /// <summary>
          /// Follows the same steps as the angularity sponsor, with the entity name
          /// "line_profile_tolerance".
          /// </summary>
          public override void exportObject(GDTAnnotation annotation){
            RoseObject lineProfileToleranceObject = converter.newRoseObject("line_profile_tolerance");
            RoseObject measureWithUnitObject = converter.newRoseObject("measure_with_unit");
            RoseObject datumReferenceObject = converter.newRoseObject("datum_reference");
            RoseObject datumObject = converter.createDatum(annotation);
            datumObject.putString(converter.getMaterialConditionText(annotation.getTolMCIndex1Pattern()).getString(), "identification");
            datumReferenceObject.putObject(datumObject, "referenced_datum");
            RoseAggregate datumReferenceSetAggregation = converter.roseDesign.newSetAggregation("datum_reference");
            datumReferenceSetAggregation.addObject(datumReferenceObject);
            lineProfileToleranceObject.putAggregate(datumReferenceSetAggregation, "datum_system");
            RoseObject shapeAspectObject = converter.newRoseObject("shape_aspect");
            shapeAspectObject.putObject(converter.prod_def_shape, "of_shape");
            lineProfileToleranceObject.putObject(shapeAspectObject, "toleranced_shape_aspect");
            converter.addMeasureWithUnit(lineProfileToleranceObject, annotation);
          }

          public override int getIndex(){
            return 9;
          }
        }

	 /// <summary>
	 /// Handles key 6, reached from symbol pattern index 5.
	 /// </summary>
	 private class ParallelismToleranceSponsor : GDTSponsor {
          private readonly int  index;

          public ParallelismToleranceSponsor(GDTConverter converter) : base(converter){
            index=6;
          }

          /// <summary>
          /// Follows the same steps as the angularity sponsor, with the entity name exactly
          /// "parallelism_tolerance". The design must recognise that name for newInstance to
          /// produce a record.
          /// </summary>
          public override void exportObject(GDTAnnotation annotation){
            RoseObject parallelismToleranceObject = converter.newRoseObject("parallelism_tolerance");
            RoseObject measureWithUnitObject = converter.newRoseObject("measure_with_unit");
            RoseObject datumReferenceObject = converter.newRoseObject("datum_reference");
            RoseObject datumObject = converter.createDatum(annotation);
            datumObject.putString(converter.getMaterialConditionText(annotation.getTolMCIndex1Pattern()).getString(), "identification");
            datumReferenceObject.putObject(datumObject, "referenced_datum");
            RoseAggregate datumReferenceSetAggregation = converter.roseDesign.newSetAggregation("datum_reference");
            datumReferenceSetAggregation.addObject(datumReferenceObject);
            parallelismToleranceObject.putAggregate(datumReferenceSetAggregation, "datum_system");
            RoseObject shapeAspectObject = converter.newRoseObject("shape_aspect");
            shapeAspectObject.putObject(converter.prod_def_shape, "of_shape");
            parallelismToleranceObject.putObject(shapeAspectObject, "toleranced_shape_aspect");
            converter.addMeasureWithUnit(parallelismToleranceObject, annotation);
          }

          public override int getIndex(){
            return 6;
          }
        }

	/// <summary>
	/// Handles key 7, reached from symbol pattern index 6.
	/// </summary>
	private class PerpendicularityToleranceSponsor : GDTSponsor {
          private readonly int  index;

          public PerpendicularityToleranceSponsor(GDTConverter converter) : base(converter){
            index=7;
          }

          public override void exportObject(GDTAnnotation annotation){
            // Same chain as the angularity sponsor, but the record is a
            // perpendicularity_tolerance.
            RoseObject perpendicularityToleranceObject = converter.newRoseObject("perpendicularity_tolerance");
            RoseObject measureWithUnitObject = converter.newRoseObject("measure_with_unit");
            RoseObject datumReferenceObject = converter.newRoseObject("datum_reference");
            RoseObject datumObject = converter.createDatum(annotation);
            datumObject.putString(converter.getMaterialConditionText(annotation.getTolMCIndex1Pattern()).getString(), "identification");
            datumReferenceObject.putObject(datumObject, "referenced_datum");
            RoseAggregate datumReferenceSetAggregation = converter.roseDesign.newSetAggregation("datum_reference");
            datumReferenceSetAggregation.addObject(datumReferenceObject);
            perpendicularityToleranceObject.putAggregate(datumReferenceSetAggregation, "datum_system");
            RoseObject shapeAspectObject = converter.newRoseObject("shape_aspect");
            shapeAspectObject.putObject(converter.prod_def_shape, "of_shape");
            perpendicularityToleranceObject.putObject(shapeAspectObject, "toleranced_shape_aspect");
            converter.addMeasureWithUnit(perpendicularityToleranceObject, annotation);
          }

          public override int getIndex(){
            return 7;
          }
       }

	/// <summary>
	/// Handles key 8, reached from symbol pattern index 7.
	/// </summary>
	private class PositionToleranceSponsor : GDTSponsor {
          private readonly int  index;

          public PositionToleranceSponsor(GDTConverter converter) : base(converter){
            index = 8;
          }

          public override void exportObject(GDTAnnotation annotation){
            // Same chain as the angularity sponsor, but the record is a position_tolerance.
            RoseObject positionToleranceObject = converter.newRoseObject("position_tolerance");
            RoseObject measureWithUnitObject = converter.newRoseObject("measure_with_unit");
            RoseObject datumReferenceObject = converter.newRoseObject("datum_reference");
            RoseObject datumObject = converter.createDatum(annotation);
            datumObject.putString(converter.getMaterialConditionText(annotation.getTolMCIndex1Pattern()).getString(), "identification");
            datumReferenceObject.putObject(datumObject, "referenced_datum");
            RoseAggregate datumReferenceSetAggregation = converter.roseDesign.newSetAggregation("datum_reference");
            datumReferenceSetAggregation.addObject(datumReferenceObject);
            positionToleranceObject.putAggregate(datumReferenceSetAggregation, "datum_system");
            RoseObject shapeAspectObject = converter.newRoseObject("shape_aspect");
            shapeAspectObject.putObject(converter.prod_def_shape, "of_shape");
            positionToleranceObject.putObject(shapeAspectObject, "toleranced_shape_aspect");
            converter.addMeasureWithUnit(positionToleranceObject, annotation);
          }

          public override int getIndex(){
            return 8;
          }
        }

	/// <summary>
	/// Reports key 2, shared with the circular runout, circularity and symmetry sponsors.
	/// </summary>
	private class StraightnessToleranceSponsor  : GDTSponsor {
          private readonly int  index;

          public StraightnessToleranceSponsor(GDTConverter converter) : base(converter){
            index=2;
          }

          public override void exportObject(GDTAnnotation annotation){
            // Same chain as the angularity sponsor, but the record is a straightness_tolerance.
            RoseObject straightnessToleranceObject = converter.newRoseObject("straightness_tolerance");
            RoseObject measureWithUnitObject = converter.newRoseObject("measure_with_unit");
            RoseObject datumReferenceObject = converter.newRoseObject("datum_reference");
            RoseObject datumObject = converter.createDatum(annotation);
            datumObject.putString(converter.getMaterialConditionText(annotation.getTolMCIndex1Pattern()).getString(), "identification");
            datumReferenceObject.putObject(datumObject, "referenced_datum");
            RoseAggregate datumReferenceSetAggregation = converter.roseDesign.newSetAggregation("datum_reference");
            datumReferenceSetAggregation.addObject(datumReferenceObject);
            straightnessToleranceObject.putAggregate(datumReferenceSetAggregation, "datum_system");
            RoseObject shapeAspectObject = converter.newRoseObject("shape_aspect");
            shapeAspectObject.putObject(converter.prod_def_shape, "of_shape");
            straightnessToleranceObject.putObject(shapeAspectObject, "toleranced_shape_aspect");
            converter.addMeasureWithUnit(straightnessToleranceObject, annotation);
          }

          public override int getIndex(){
            return 2;
          }
        }

	 /// <summary>
	 /// Handles key 10, reached from symbol pattern index 9.
	 /// </summary>
	 private class SurfaceProfileToleranceSponsor : GDTSponsor {
          private readonly int  index;

          public SurfaceProfileToleranceSponsor(GDTConverter converter) : base(converter){
            index = 10;
          }

          public override void exportObject(GDTAnnotation annotation){
            // Same chain as the angularity sponsor, but the record is a surface_profile_tolerance.
            RoseObject surfaceProfileToleranceObject = converter.newRoseObject("surface_profile_tolerance");
            RoseObject measureWithUnitObject = converter.newRoseObject("measure_with_unit");
            RoseObject datumReferenceObject = converter.newRoseObject("datum_reference");
            RoseObject datumObject = converter.createDatum(annotation);
            datumObject.putString(converter.getMaterialConditionText(annotation.getTolMCIndex1Pattern()).getString(), "identification");
            datumReferenceObject.putObject(datumObject, "referenced_datum");
            RoseAggregate datumReferenceSetAggregation = converter.roseDesign.newSetAggregation("datum_reference");
            datumReferenceSetAggregation.addObject(datumReferenceObject);
            surfaceProfileToleranceObject.putAggregate(datumReferenceSetAggregation, "datum_system");
            RoseObject shapeAspectObject = converter.newRoseObject("shape_aspect");
            shapeAspectObject.putObject(converter.prod_def_shape, "of_shape");
            surfaceProfileToleranceObject.putObject(shapeAspectObject, "toleranced_shape_aspect");
            converter.addMeasureWithUnit(surfaceProfileToleranceObject, annotation);
          }

          public override int getIndex(){
            return 10;
          }
        }

	/// <summary>
	/// Reports key 2, shared with the circular runout, circularity and straightness sponsors.
	/// </summary>
	private class SymmetryToleranceSponsor : GDTSponsor {

          private readonly int  index;

          public SymmetryToleranceSponsor(GDTConverter converter) : base(converter){
            index=2;
          }

          public override void exportObject(GDTAnnotation annotation){
            // Same chain as the angularity sponsor, but the record is a symmetry_tolerance.
            RoseObject symmetryToleranceObject = converter.newRoseObject("symmetry_tolerance");
            RoseObject measureWithUnitObject = converter.newRoseObject("measure_with_unit");
            RoseObject datumReferenceObject = converter.newRoseObject("datum_reference");
            RoseObject datumObject = converter.createDatum(annotation);
            datumObject.putString(converter.getMaterialConditionText(annotation.getTolMCIndex1Pattern()).getString(), "identification");
            datumReferenceObject.putObject(datumObject, "referenced_datum");
            RoseAggregate datumReferenceSetAggregation = converter.roseDesign.newSetAggregation("datum_reference");
            datumReferenceSetAggregation.addObject(datumReferenceObject);
            symmetryToleranceObject.putAggregate(datumReferenceSetAggregation, "datum_system");
            RoseObject shapeAspectObject = converter.newRoseObject("shape_aspect");
            shapeAspectObject.putObject(converter.prod_def_shape, "of_shape");
            symmetryToleranceObject.putObject(shapeAspectObject, "toleranced_shape_aspect");
            converter.addMeasureWithUnit(symmetryToleranceObject, annotation);
          }

          public override int getIndex(){
            return 2;
          }
        }

	/// <summary>
	/// Key equality for the sponsor map. Two keys match only when both are non-null and hold the
	/// same int value; for example, two separate Integer objects holding 5 match. A null on either
	/// side never matches, and a key that is not a java.lang.Integer makes the cast fail.
	/// </summary>
	public class IntegerEqualsPredicate :BinaryPredicate {
			public virtual bool execute(object first, object second) {
				bool result;
				if (first != null && second != null) {
					if (((java.lang.Integer) first).intValue() == ((java.lang.Integer) second).intValue()) {
						result = true;
					}
					else {
						result = false;
					}
				}
				else {
					result = false;
				}
				return result;
			}
		}

    }
}
