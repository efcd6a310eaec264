/*
 * Writes Renvonix designs to STEP files in the AP214 automotive_design schema. A single part goes
 * from exportToAP214 straight to a brep, its shape-definition data, mass properties and colour. An
 * assembly goes through export214Assembly, which calls exportWorkspace to walk the inclusion tree:
 * each part is translated once per configuration, then createCDSRs links every child shape
 * representation to its parent with a placement and a next_assembly_usage_occurrence. Maps keyed
 * by workspace and configuration (this class's shape-definition map plus inherited
 * shape-representation and product maps) let later steps find what earlier steps created and skip
 * repeated work. Colour presentation state is reset at the start of each export and rebuilt by the
 * first coloured part.
 */
using java.lang;
using java.util;
using com.renvonix.rose;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.design.StepPDM;
using com.renvonix.design.server;
using com.renvonix.engineering.server;
using com.fenvovio.jgl;
namespace com.renvonix.design.rose
{
    			 /// <summary>
    			 /// AP214 flavour of APConverter. Export state lives in fields, so one export must
    			 /// finish before the next begins on the same instance.
    			 /// </summary>
    			 public class AP214Converter : APConverter 
    										{
    								/// <summary>
    								/// Entity name of the complex instance that createCDSRs creates
    								/// once per child inclusion. It both carries the placement
    								/// transformation and relates the child's shape representation
    								/// to the parent's.
    								/// </summary>
    								private const  string COMPLEXTRANSFORMATIONINSTANCE  = "representation_relationship_with_transformation_and_shape_representation_relationship";


       // user options  specific to this file format

        private   RoseObject mdgpr  = null;
        /// <summary>
        /// Together with mdgpr, this holds the single
        /// mechanical_design_geometric_presentation_representation of the current file and its item
        /// set. exportColor appends one styled_item here per coloured part. Both export entry
        /// points reset mdgpr to null, so a new file gets a new presentation representation.
        /// </summary>
        private   RoseAggregate styledItems  = null;
        /// <summary>
        /// Maps an integer colour value to a predefined STEP colour name. loadRenvonixColorMap
        /// replaces the instance built in the constructor with a plain HashMap before each assembly
        /// export.
        /// </summary>
        private   com.fenvovio.jgl.HashMap renvonixColourMap  = null;
        /// <summary>
        /// Configuration-management data for the current assembly file, created in
        /// export214Assembly from the file and the top workspace.
        /// </summary>
        private   AP214CMData cmData  = null;
        /// <summary>
        /// Created lazily by getExternalReferenceBroker, or supplied from outside through
        /// registerExternalReferenceBroker.
        /// </summary>
        private   com.renvonix.rose.ExternalReferenceBroker broker  = null;
        /// <summary>
        /// Directory the broker's root path is built from, with a backslash appended: "C:\\models"
        /// becomes "C:\\models\\". It must be set before the first getExternalReferenceBroker call.
        /// </summary>
        private   string sourceDirectory  = null;
        private  int color  = 0;
        /// <summary>
        /// True only when this converter created the broker itself rather than receiving one.
        /// </summary>
        private   bool rootCoverter  = false;
        /// <summary>
        /// While true, getExternalReferenceBroker rebuilds the document-file map on every call.
        /// mapBuilt() clears it.
        /// </summary>
        private   bool buildMap  = true;
        /// <summary>
        /// Two-level map: workspace to (configuration to shape definition representation). A part
        /// included twice with the same configuration is stored under one key pair, so the later
        /// registration replaces the earlier one.
        /// </summary>
        private  com.fenvovio.jgl.HashMap workspaceShapeDefRepMap  = null;



    /** options used for exports */

        private  bool exportGDT  = false;


        /** renvonix color to step color translation */ 
        private  const int BLUE  = -65536;
        private  const int GREEN  = -16711936;
        private  const int RED  = -16776961;
        private  const int YELLOW  = -16711681;
        private  const int MAGENTA  = -65281;
        private  const int CYAN  = -256;
        private  const int BLACK  = -16711423;
        private  const int WHITE  = -1;
        /// <summary>
        /// A colour of 0 makes exportColor return without writing any presentation entities.
        /// </summary>
        private  const int NOCOLOUR  = 0;

        /// <summary>
        /// The constructor sets up empty maps only. No RoseDesign exists until an export entry
        /// point calls setRoseDesign.
        /// </summary>
        public AP214Converter(com.renvonix.engineering.server.EngineeringSession session) : base(session)
        { 
            // colour map keyed by integer colour values
			renvonixColourMap  = new com.fenvovio.jgl.HashMap(new IntegerEqualityPredicate(this));
            // flag to indicate the external reference map still has to be built
			    buildMap  = true;
			// map of design workspaces to shape def reps only used for shape reps that are parts and shape reps that had to be newly created
            workspaceShapeDefRepMap = new com.fenvovio.jgl.HashMap();
			exportGDT  = false;
        }

    	/** returns the ExternalReferenceBroker which maps the renvonix docFile to AP214 External Reference Fileunit
    	 */
    	public virtual  com.renvonix.rose.ExternalReferenceBroker getExternalReferenceBroker()
    	{
            // Local constant compared with buildMap below.
            bool TRUE = true;
    	    // The first call creates the broker, so this converter becomes the root converter and
    	    // must build the map at least once.
    	    if (broker == null)
    	    {
    	        broker = new com.renvonix.rose.ExternalReferenceBroker(this, getTargetSession()); 
    	        broker.setRootDirectoryPath((new StringBuffer()).append(sourceDirectory).append("\\").ToString()); 
    	        rootCoverter = true;
    	        buildMap = true;
    	    }
    	    // A converter whose broker came from outside (not root) rebuilds the map on every
    	    // call. A root converter rebuilds only until mapBuilt() is called, after which it
    	    // returns the cached broker unchanged.
    	    if (!rootCoverter || buildMap == TRUE)
    	    {
    	        broker.buildDocumentFileExternalReferenceMap(this);
    	    }
    	    return broker;
    	}

    	/** returns the AP214 Schema associated with this converter
    	 */
    	public override  string getSchema()
    	{
    	    // Schema name, also passed to RoseDesign.newDesign by both export paths.
    	    return "automotive_design";
    	}

    	/** returns the AP214 root entity name associated with 
    	 * this converter
    	 */
    	public override  string getRootObject()
    	{
    	    // Entity type reported as the root of files this converter handles.
    	    return "advanced_brep_shape_representation";
    	}

    	/** export a RoseDesign file from an renvonix design assembly
    	 * @param fileName the name of the file to be exported
    	 * @param workspace the workspace for the design assembly exported
    	 * @param saveMassOnExport indicates whether mass data should be exported
    	 * @param configuration  the design configuration exported
    	 */
    	public virtual  void export214Assembly(string fileName, com.renvonix.design.server.DesignWorkspace workspace, bool saveMassOnExport, com.renvonix.design.server.DesignConfiguration configuration)
    	{
    	    // The file and every per-export field are reset here, so calling this twice on one
    	    // converter produces two independent files. The inherited workspaceShapeRepMap is
    	    // replaced too.
    	    RoseDesign ap214File = RoseDesign.newDesign(fileName, "automotive_design");
    	    setRoseDesign(ap214File);
    	    // Forces exportColor to create a fresh presentation representation inside this file
    	    // instead of reusing one from a previous export.
    	    mdgpr = null;
    	    cmData = AP214CMData.newAP214CMData(ap214File, workspace);
            workspaceShapeRepMap = new com.fenvovio.jgl.HashMap();
    	    loadRenvonixColorMap();
    	    // Builds all geometry and assembly structure first. exportMassProperties below needs
    	    // the shape definition representations registered during this walk.
    	    exportWorkspace(ap214File, workspace, saveMassOnExport, configuration);

    	    // Mass data for the top design is computed with an accuracy of 0.01 and attached to
    	    // whatever shape definition representation is registered for the top workspace and
    	    // configuration.
    	    exportMassProperties(ap214File, saveMassOnExport, workspace.getOwnedDesignLocal(), 0.01, configuration);
    	    ap214File.setFormat("step");
    	    ap214File.saveDesign();
    	}

    	/// <summary>
    	/// Does nothing unless saveMassOnExport is true. Volume, centroid (x, y, z) and surface
    	/// area are all attached to the same shape definition representation, found through
    	/// workspaceShapeDefRepMap. For that reason the representation must already have been
    	/// registered for this workspace and configuration.
    	/// </summary>
    	public virtual  void exportMassProperties(RoseDesign ap214File, bool saveMassOnExport, com.renvonix.design.server.Design design, double accuracy, com.renvonix.design.server.DesignConfiguration configuration)
    	{
    	    if (saveMassOnExport)
    	    {
    	        try
    	        {
    	            MassProperties mp = design.getMassProperties(accuracy, configuration.getId());
    	            double volume = mp.getVolume();
    	            PointXYZ centroid = mp.getCenterofGravity();
    	            double surfaceArea = mp.getSurfaceArea();
    	            // The lookup uses design.getWorkspace() together with the configuration passed
    	            // in. For a child part, that configuration is the one chosen by the parent's
    	            // inclusion, not the part's active one.
    	            RoseObject shapeRep = getShapeDefRepForWorkspace(design.getWorkspace(), configuration);
    	            ap214File.addVolume(shapeRep, volume);
    	            ap214File.addCentroid(shapeRep, centroid.x, centroid.y, centroid.z);
    	            ap214File.addSurfaceArea(shapeRep, surfaceArea);
    	        }
    	        catch (TopologyException e)
    	        {
    	            // A topology failure during the mass calculation is reported through
    	            // ErrorHandling.assert with the exception text. No mass records are written
    	            // for this design, and the export continues.
    	            com.renvonix.utils.ErrorHandling.assert(false, e.ToString()); 
    	        }
    	    }
    	}

    	/**
    	 * Output one part as a step file
    	 * @param filename  filename of file
    	 * @param workspace  design workspace
    	 * @param saveMassOnExport  boolean indicating should isab records dump centroid data
    	 */		
    	public virtual  void exportToAP214(string filename, com.renvonix.design.server.DesignWorkspace workspace, bool saveMassOnExport)
    	{
    	    // Always exports the active configuration of the owned design. Designs that are
    	    // neither parts nor assemblies produce no file.
    	    Design design = workspace.getOwnedDesignLocal();
    	    com.renvonix.design.server.DesignConfiguration configuration = (com.renvonix.design.server.DesignConfiguration) design.getActiveConfiguration();
    	    if (design is DesignPart)
    	    {
    	        RoseDesign ap214File = RoseDesign.newDesign(filename, "automotive_design");
    	        setRoseDesign(ap214File);
    	        mdgpr = null;
    	        DesignPart part = (DesignPart) design;
    	        // For a part without a solid body in this configuration, no geometry, mass or
    	        // colour is written. The file is still saved, possibly holding only GDT data.
    	        SolidBody body = (SolidBody) part.getSolidBodyForConfiguration(configuration.getId());
    	        if (body != null)
    	        {
    	            // Units come from the part's workspace, so the brep coordinates are written in
    	            // that workspace's mapped length and angle units.
    	            RoseObject ab = RoseAcisBodyTranslator.bodyToStepBrep(ap214File, body, getMappedLengthUnit(part.getWorkspace()), getMappedAngleUnit(part.getWorkspace()));
    	            RoseObject shapeDefRep = createBasicCMDataForShapeRep((ab), workspace);
    	            // Registering before exportMassProperties runs is required, because that
    	            // method finds the shape definition representation through this map.
    	            addToWorkspaceShapeDefRepMap(workspace, shapeDefRep, configuration);
    	            shapeDefRep.putObject((ab), "used_representation");
    	            if (ab != null)
    	            {
    	                exportMassProperties(ap214File, saveMassOnExport, design, 0.01, configuration);
    	                exportColor(ap214File, workspace, ab, configuration);
    	            }
    	        }
    	        // GDT export is off unless exportGDT is set. It runs after geometry so the GDT
    	        // data can refer to entities already in the file.
    	        if (exportGDT)
    	        {
    	            GDTConverter gdtConverter = new GDTConverter(ap214File, workspace);
    	            gdtConverter.exportGDTData();
    	        }
    	        ap214File.setFormat("step");
    	        ap214File.saveDesign();
    	    }
    	    else if (design is DesignAssembly)
    	    {
    	        // The file is created inside export214Assembly, so none of the part-only setup
    	        // above applies to assemblies.
    	        export214Assembly(filename, workspace, saveMassOnExport, configuration);
    	    }
    	}

    	/** Invoked once the map (design->docFile) of external reference has been built
    	 */
    	public virtual  void mapBuilt()
    	{
    	    // Stops getExternalReferenceBroker from rebuilding the document-file map on later
    	    // calls.
    	    buildMap = false;
    	}

    	/** tells whether this converter is the root level converter. If root level converter
    	 * then it will build the design->rosefile map.
    	 */
    	public virtual  bool rootConverter()
    	{
    	    // Reports whether this converter created its own broker. That flag is also what lets
    	    // buildMap suppress rebuilding.
    	    return rootCoverter;
    	}

    	/** sets the ExternalReferenceBroker which maps the renvonix docFile to AP214 External Reference Fileunit
    	 * @param broker the broker for mapping docFile to External File for AP214
    	 */

    	public virtual  void registerExternalReferenceBroker(com.renvonix.rose.ExternalReferenceBroker broker)
    	{
    	    // A broker set here before the first getExternalReferenceBroker call is used as is, so
    	    // this converter never becomes root and rebuilds the map on each request.
    	    this.broker = broker;
    	}

    	/** 
    	 * sets the source directory. it is used to build the ExternalReferenceBroker map (designs to files)
    	 * @param sourceDirector the source directory on disk for the types
    	 */
    	public virtual  void setSourceDirectory(string sourceDirectory)
    	{
    	    // Stored only; it is read when getExternalReferenceBroker first creates a broker.
    	    this.sourceDirectory = sourceDirectory;
    	}

    	/** creates a ap214 csds for each assembly in the workspace tree. synchs with any session open maps so 
    	 * reread of session doc does not overwrite data generated here
    	 */
    	[com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual  void createCDSRs(RoseDesign ap214File, com.renvonix.design.server.DesignWorkspace workspace, com.renvonix.design.server.DesignConfiguration configuration)
    	{
    	    // The workspace must own a DesignAssembly; the cast fails for a part workspace.
    	    DesignAssembly assembly = (DesignAssembly) workspace.getOwnedDesignLocal();
        StepPDM.Product assemblyProd= workspace.getOwnedDesignLocal().getProduct();
    	    RoseObject mainShapeRep = getShapeRepForWorkspace(workspace, configuration);
    	    RoseObject newnearopd = null;
    	    RoseAggregate item_set = null;
        // An assembly seen for the first time gets a new shape_representation, product definition,
        // item set and representation context. All are registered so later lookups for the same
        // workspace and configuration reuse them.
        if (mainShapeRep == null)
    	    {
    	        mainShapeRep = ap214File.newInstance("shape_representation", null);
    	        addName(mainShapeRep);
    	        newnearopd = getNewProductDefinition(mainShapeRep, workspace, configuration);
    	        item_set = ap214File.newSetAggregation("representation_item");
    	        addToWorkspaceShapeRepMap(workspace, mainShapeRep, configuration);
    	        shapeRepProductMap.put(mainShapeRep, newnearopd);
    	        createRepresentationContext(mainShapeRep, workspace);
    	    }
    	    else
    	    {
    	        // An already registered assembly reuses its product definition. item_set keeps its
    	        // null start value on this path.
    	        newnearopd = (RoseObject) shapeRepProductMap.get(mainShapeRep);
    	    }
        com.fenvovio.jgl.Sequence includes = assembly.getInclusions();
    	    for (int i = 0; i < includes.size(); i++)
    	    {
    	        DesignInclusion di = (DesignInclusion) includes.at(i);
                // Suppressed inclusions in this configuration contribute no relationship,
                // placement or usage occurrence.
                if(configuration.isObjectSuppressed(di))
                {
                    continue;
                }
    	        DesignWorkspace dw = ((Design) di.getIncludedDesign()).getWorkspace();
    	        Design d = dw.getOwnedDesignLocal();
    	        // The child's configuration is the one the parent configuration selects for this
    	        // inclusion, not the child's active one.
    	        Integer cid = configuration.getInclusionConfiguration(di);
    	        DesignConfiguration dc = (DesignConfiguration) d.getConfigurationById(cid);
    	        // Only children that can carry geometry are linked: parts with a solid body for
    	        // that configuration, and every assembly.
    	        if (d is DesignPart && ((DesignPart) d).getSolidBodyForConfiguration(cid) != null || d is DesignAssembly)
    	        {
    	            RoseObject shapeRep = getShapeRepForWorkspace(dw, dc);
    	            //register shape rep(es) of children so that on last element of loop full ns211_cds can be written
    	            if (shapeRep == null)
    	            {
    	                shapeRep = ap214File.newInstance("shape_representation", null);
    	                addName(shapeRep);

    	                addToWorkspaceShapeRepMap(dw, shapeRep, dc);
    	            }

        // The child's existing items are reused if present, so identity placements added for
        // repeated inclusions accumulate in one set.
        RoseAggregate provProdCol = shapeRep.getAggregate("items");
    	            if (provProdCol == null)
    	            {
    	                provProdCol = ap214File.newSetAggregation("representation_item");
    	            }
        RoseObject crr = ap214File.newInstance(COMPLEXTRANSFORMATIONINSTANCE, null);
    	            string childWsName = dw.getName();
        crr.putString(childWsName, "name");
        // Product definitions are created once per shape representation and cached in the
        // inherited shapeRepProductMap. Each inclusion of the same child therefore points to the
        // same product definition.
        RoseObject bettnearopd = (RoseObject) shapeRepProductMap.get(shapeRep);
    	            if (bettnearopd == null)
		            {
			        bettnearopd = getNewProductDefinition(shapeRep, dw, dc);
			        shapeRepProductMap.put(shapeRep, bettnearopd);
		            }
		            // The child's product definition id and product name are overwritten with the
		            // child workspace name. A workspace named "Bracket" yields id "Bracket" and
		            // product name "Bracket".
		            bettnearopd.putString(childWsName, "id");
		            bettnearopd.getObject("formation").getObject("of_product").putString(childWsName, "name");
		            RoseObject idt_op = ap214File.newInstance("item_defined_transformation", null);
		            addItemDefinedTransformationDefaults(idt_op);

    	            RoseObject transformation = ap214File.newInstance("transformation", null);
		            transformation.putUnionObject(idt_op, "_item_defined_transformation");
		            crr.putObject((transformation), "transformation_operator");
    	            // rep_2 is the parent (assembly) shape representation and rep_1, set further
    	            // down, is the child's. Together they give the direction of the relationship.
    	            crr.putObject(mainShapeRep, "rep_2");

    	            RoseObject ax2plloc = ap214File.newInstance("axis2_placement_3d", null);
    	            addAxisPlacementDefaults(ax2plloc);
		            RoseObject tmpDirection1 = ap214File.newInstance("direction", null);
		            addDirectionDefaults(tmpDirection1);
		            RoseObject tmpDirection2 = ap214File.newInstance("direction", null);
		            addDirectionDefaults(tmpDirection2);
		            com.renvonix.geometry.TransformXYZ directionTransform = null;
		            // The inclusion's own transform is used when exporting the assembly's active
		            // configuration. Otherwise the configuration's override is used, falling back
		            // to the inclusion's own transform when that configuration has none.
		            IDesignConfiguration actconf = assembly.getActiveConfiguration();
		            if (actconf == configuration)
		            {
		                directionTransform = di.getTransform();
		            }
		            else
		            {
		                directionTransform = ((com.renvonix.design.server.DesignAssemblyConfiguration) configuration).getInclusionTransform(di);
		                if (directionTransform == null)
		                {
                            directionTransform = di.getTransform();
                        }
		            }
    	            // The placement's axis is taken from the transform's m20, m21, m22 entries,
    	            // the reference direction from m00, m01, m02, and the location from m30, m31,
    	            // m32. A transform whose m2x entries are (0, 0, 1) gives the axis direction
    	            // ratios (0, 0, 1).
    	            RoseAggregate itDirection = ap214File.newListAggregation("double");
    	            tmpDirection1.putAggregate(itDirection, "direction_ratios");
    	            itDirection.addDouble(directionTransform.m20); 
    	            itDirection.addDouble(directionTransform.m21); 
    	            itDirection.addDouble(directionTransform.m22); 
    	            tmpDirection1.putAggregate(itDirection, "direction_ratios");
    	            ax2plloc.putObject(tmpDirection1, "axis");
    	            RoseAggregate itDirRef = ap214File.newListAggregation("double");
    	            itDirRef.addDouble(directionTransform.m00); 
    	            itDirRef.addDouble(directionTransform.m01); 
    	            itDirRef.addDouble(directionTransform.m02); 
    	            tmpDirection2.putAggregate(itDirRef, "direction_ratios");
    	            ax2plloc.putObject(tmpDirection2, "ref_direction");
    	            RoseObject tmpCpoint = ap214File.newInstance("cartesian_point", null);
    	            addCartesianPointDefaults(tmpCpoint);
    	            RoseAggregate cpPoints = ap214File.newListAggregation("double");
    	            cpPoints.addDouble(directionTransform.m30); 
    	            cpPoints.addDouble(directionTransform.m31); 
    	            cpPoints.addDouble(directionTransform.m32); 
    	            tmpCpoint.putAggregate(cpPoints, "coordinates");
    	            ax2plloc.putObject(tmpCpoint, "location");
    	            idt_op.putObject(ax2plloc, "transform_item_2");
    	            // transform_item_1 is an identity placement in the child's space. It is added
    	            // to the child's items, while the real placement (transform_item_2) goes into
    	            // the parent's item set.
    	            RoseObject defaultItemDefinedTransformation = getIdentityTransformTransformationItem(ap214File);
    	            idt_op.putObject(defaultItemDefinedTransformation, "transform_item_1");
    	            provProdCol.addObject(defaultItemDefinedTransformation);
    	            item_set.addObject(ax2plloc);
    	            // The usage occurrence records that the parent's product definition (relating)
    	            // uses the child's (related).
    	            RoseObject nauo = ap214File.newInstance("next_assembly_usage_occurrence", null);
    	            addNAUODefaults(nauo);
    	            nauo.putObject(newnearopd, "relating_product_definition");
    	            crr.putObject(shapeRep, "rep_1");
    	            nauo.putObject(bettnearopd, "related_product_definition");
    	            // The chain product_definition_shape → characterized_definition →
    	            // characterized_product_definition ties the usage occurrence to a shape.
    	            // context_dependent_shape_representation then pairs that shape with the
    	            // relationship instance carrying the placement.
    	            RoseObject product_definition_shape = ap214File.newInstance("product_definition_shape", null);
    	            addName(product_definition_shape);
    	            RoseObject characterized_definition = ap214File.newInstance("characterized_definition", null);
    	            RoseObject chpd = ap214File.newInstance("characterized_product_definition", null);
    	            chpd.putUnionObject(nauo, "_product_definition_relationship");
    	            characterized_definition.putUnionObject(chpd, "_characterized_product_definition");
    	            product_definition_shape.putObject(characterized_definition, "definition");
    	            RoseObject context_dependent_shape_representation = ap214File.newInstance("context_dependent_shape_representation", null);
    	            context_dependent_shape_representation.putObject(product_definition_shape, "represented_product_relation"); 
    	            context_dependent_shape_representation.putObject(crr, "representation_relation"); 
    	            // Both item sets are written back on every iteration, so sets that were newly
    	            // created become attached to their representations.
    	            mainShapeRep.putAggregate(item_set, "items");
    	            shapeRep.putAggregate(provProdCol, "items");
    	        }
    	    }
    	}

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override  Product getCMProduct(RoseObject product)
    	{
    	    // Returns null for every product.
    	    return null;
    	}

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override  void registerWorkspaceShapeDefRep(com.renvonix.design.server.DesignWorkspace workspace, RoseObject shapeDefRep, com.renvonix.design.server.DesignConfiguration configuration)
    	{
    	    // Public entry for other code to register a shape definition representation under a
    	    // workspace and configuration. It uses the same map that exportMassProperties reads.
    	    addToWorkspaceShapeDefRepMap(workspace, shapeDefRep, configuration);
    	}

    	/// <summary>
    	/// Creates the inner per-workspace map on first use. Registering the same workspace and
    	/// configuration again replaces the previous entry.
    	/// </summary>
    	private  void addToWorkspaceShapeDefRepMap(com.renvonix.design.server.DesignWorkspace workspace, RoseObject shapeDefRep, com.renvonix.design.server.DesignConfiguration configuration)
    	{
    	    com.fenvovio.jgl.HashMap configMap = (com.fenvovio.jgl.HashMap) workspaceShapeDefRepMap.get(workspace);
    	    if (configMap == null)
    	    {
    	        configMap = new com.fenvovio.jgl.HashMap();
    	        workspaceShapeDefRepMap.put(workspace, configMap);
    	    }
    	    configMap.put(configuration, shapeDefRep);
    	}

    	/// <summary>
    	/// Returns null when the workspace was never registered, or was registered only under other
    	/// configurations.
    	/// </summary>
    	private  RoseObject getShapeDefRepForWorkspace(com.renvonix.design.server.DesignWorkspace workspace, com.renvonix.design.server.DesignConfiguration configuration)
    	{
    	    RoseObject shapeRep = null;
    	    com.fenvovio.jgl.HashMap configMap = (com.fenvovio.jgl.HashMap) workspaceShapeDefRepMap.get(workspace);
    	    if (configMap != null)
    	    {
    	        shapeRep = (RoseObject) configMap.get(configuration);
    	    }
    	    return shapeRep;
    	}

    	/** exports a color into the ap214 cadfile
    	 * @param Workspace the work space of a single exported part
    	 * @param shapeRepresentation the shape representation rosefile instance
    	 */
    	private  void exportColor(RoseDesign ap214File, DesignWorkspace workspace, RoseObject shapeRepresentation, com.renvonix.design.server.DesignConfiguration configuration)
    	{
            // The colour value of this configuration decides between a predefined colour name and
            // explicit RGB values.
            int color = workspace.getOwnedDesignLocal().getColor(configuration.getId());
    	    if (color == NOCOLOUR)
    	    {
    	        return;
    	    }
    	    // The first coloured part in the file creates the presentation representation and
    	    // lends it its context_of_items. Later parts only add styled items to it.
    	    if (mdgpr == null)
    	    {
    	        mdgpr = ap214File.newInstance("mechanical_design_geometric_presentation_representation", null);
    	        addName(mdgpr);
    	        mdgpr.putObject(shapeRepresentation.getObject("context_of_items"), "context_of_items");
    	        styledItems = ap214File.newSetAggregation("representation_item");
    	        mdgpr.putAggregate(styledItems, "items");
    	    }
    	    RoseObject styledItem = ap214File.newInstance("styled_item", null);
    	    addName(styledItem);
    	    styledItems.addObject(styledItem);
    	    RoseObject item = null;
    	    RoseAggregate shapeRepItems = shapeRepresentation.getAggregate("items");
    	    // The loop does not stop at the first match, so the last manifold_solid_brep in the
    	    // items is styled. If there is none, the styled item's item is null.
    	    for (int i = 0; i < shapeRepItems.getCount(); i++)
    	    {
    	        if (string.Equals(shapeRepItems.getObject(i).name, "manifold_solid_brep", System.StringComparison.OrdinalIgnoreCase))
    	        {
    	            item = shapeRepItems.getObject(i);
    	        }
    	    }
    	    styledItem.putObject(item, "item");
    	    // Builds the AP214 style chain, each link holding one entry:
    	    // presentation_style_assignment → surface_style_usage → surface_side_style →
    	    // surface_style_fill_area → fill_area_style → fill_area_style_colour.
    	    RoseAggregate styles = ap214File.newSetAggregation("presentation_style_assignment");
    	    styledItem.putAggregate(styles, "styles");
    	    RoseObject style = ap214File.newInstance("presentation_style_assignment", null);
    	    styles.addObject(style);
    	    RoseAggregate presentation_styles = ap214File.newSetAggregation("presentation_style_select");
    	    style.putAggregate(presentation_styles, "styles");
    	    RoseObject pstyle1 = ap214File.newInstance("presentation_style_select", null);
    	    RoseObject sidestyle = ap214File.newInstance("surface_style_usage", null);
    	    pstyle1.putUnionObject(sidestyle, "_surface_style_usage");
    	    presentation_styles.addObject(pstyle1);
    	    RoseObject surfside_style = ap214File.newInstance("surface_side_style_select", null);
    	    RoseObject outterSurfaceStyle = ap214File.newInstance("surface_side_style", null);
    	    addName(outterSurfaceStyle);
    	    surfside_style.putUnionObject(outterSurfaceStyle, "_surface_side_style");
    	    sidestyle.putObject(surfside_style, "style");
    	    RoseAggregate surface_style = ap214File.newSetAggregation("surface_style_element_select");
    	    outterSurfaceStyle.putAggregate(surface_style, "styles");
    	    RoseObject cs1 = ap214File.newInstance("surface_style_element_select", null);
    	    RoseObject fillColor = ap214File.newInstance("surface_style_fill_area", null);
    	    cs1.putUnionObject(fillColor, "_surface_style_fill_area");
    	    surface_style.addObject(cs1);
    	    RoseObject fill_area_style = ap214File.newInstance("fill_area_style", null);
    	    addName(fill_area_style);
    	    fillColor.putObject(fill_area_style, "fill_area");
    	    RoseAggregate fill_style = ap214File.newSetAggregation("fill_style_select");
    	    fill_area_style.putAggregate(fill_style, "fill_styles");
    	    RoseObject fs1 = ap214File.newInstance("fill_style_select", null);
    	    RoseObject styleColor = ap214File.newInstance("fill_area_style_colour", null);
    	    addName(styleColor);
    	    fs1.putUnionObject(styleColor, "_fill_area_style_colour");
    	    fill_style.addObject(fs1);
            // Exact integer values found in renvonixColourMap are written by name as
            // draughting_pre_defined_colour. Any other value is written as colour_rgb.
            string ab = (string) renvonixColourMap.get(new java.lang.Integer(color));
    	    if (ab != null && ab.Length > 0)
    	    {
    	        RoseObject pdColor = ap214File.newInstance("draughting_pre_defined_colour", null);
    	        styleColor.putObject(pdColor, "fill_colour");
    	        pdColor.putString(ab, "name");
    	    }
    	    else
    	    {
    	        RoseObject rgbVal = ap214File.newInstance("colour_rgb", null);
    	        styleColor.putObject(rgbVal, "fill_colour");
    	        // The code reads component 1 as blue, 2 as green and 3 as red, and scales each
    	        // from 0–255 to 0–1: 255 gives 1.0 and 51 gives 0.2. Component 0 is not used.
    	        int[] rgbVals = ColorScheme.getARGBComponentsFromInt(color);
    	        double blue = (new Integer(rgbVals[1])).doubleValue() / 255;
    	        double green = (new Integer(rgbVals[2])).doubleValue() / 255;
    	        double red = (new Integer(rgbVals[3])).doubleValue() / 255;
    	        rgbVal.putDouble(red, "red");
    	        rgbVal.putDouble(green, "green");
    	        rgbVal.putDouble(blue, "blue");
    	        rgbVal.putString("", "name");
    	    }
    	}

    	  /// <summary>
    	  /// Depth-first walk of the inclusion tree. Parts are translated and child assemblies
    	  /// recursed into before this workspace's own assembly links are created. As a result,
    	  /// every child's shape representation is registered by the time createCDSRs runs for the
    	  /// parent.
    	  /// </summary>
    	  private  void exportWorkspace(RoseDesign ap214File, DesignWorkspace workspace, bool saveMassOnExport, com.renvonix.design.server.DesignConfiguration configuration)
    	  {
    	      DesignAssembly parent = (DesignAssembly) workspace.getOwnedDesignLocal();
    	      //export all subparts as step files
            com.fenvovio.jgl.Sequence includes = parent.getInclusions();
    	      for (int i = 0; i < includes.size(); i++)
    	      {
    	          DesignInclusion di = (DesignInclusion) includes.at(i);
    	          Design child = (Design) di.getIncludedDesign();
                if((configuration.isObjectSuppressed(di)))
                {
                    continue;
                }
    	          // Each child is handled in the configuration its parent's configuration selects
    	          // for this inclusion.
    	          Integer cid = configuration.getInclusionConfiguration(di);
    	          DesignConfiguration dc = (DesignConfiguration) child.getConfigurationById(cid);
        StepPDM.Product prod = child.getProduct();
    	          if (child is DesignPart)
    	          {
    	              DesignPart dp = (DesignPart) child;
    	              RoseObject ab = null;
    	              SolidBody sb = null;
    	              ISolidBody solidBody = dp.getSolidBodyForConfiguration(cid);
    	              // Light solid bodies are replaced by their loaded full body before
    	              // translation. Parts without a body in this configuration get no geometry.
    	              if (solidBody is ILightSolidBody)
    	              {
    	                  sb = (SolidBody) ((com.renvonix.design.light.LightPartWorkspace.LightSolidBody) solidBody).getLoadedSolidBody();
    	              }
    	              else if (solidBody != null) //dynamic part 
    	              {
    	                  sb = (SolidBody) solidBody;
						}
						DesignWorkspace w = dp.getWorkspace();
                    // Registration in workspaceShapeRepMap is what marks a part and configuration
                    // as already exported. A part included several times is therefore translated
                    // only once.
                    if (sb != null && getShapeRepForWorkspace(w, dc) == null)
						{
                            ab = RoseAcisBodyTranslator.bodyToStepBrep(ap214File, sb, APConverter.getMappedLengthUnit(w), APConverter.getMappedAngleUnit(w));
							ab.putString(w.getName(), "name");
							// The named shape_representation (rep_1) is tied to the brep
							// representation (rep_2) through a shape_representation_relationship.
							// Both share the brep's context of items, which is also stored in the
							// inherited context field.
							RoseObject shapeRepRelationship = ap214File.newInstance("shape_representation_relationship", null);
							addName(shapeRepRelationship);
							RoseObject shapeRep = ap214File.newInstance("shape_representation", null);
                            shapeRep.putString(w.getName(), "name");
							context = ab.getObject("context_of_items");
							shapeRep.putObject(ab.getObject("context_of_items"), "context_of_items");
							shapeRepRelationship.putObject(shapeRep, "rep_1");
							shapeRepRelationship.putObject(ab, "rep_2");
							//register shape rep(es) of children so that on last element of loop full ns211_cds can be written
                            addToWorkspaceShapeRepMap(w, shapeRep, dc);
                            // The part's shape definition representation is registered before
                            // exportMassProperties, which looks it up by workspace and
                            // configuration.
                            RoseObject shapeDefRep = createBasicCMDataForShapeRep((shapeRep), w);
                            addToWorkspaceShapeDefRepMap(w, shapeDefRep, dc);
							   exportMassProperties(ap214File, saveMassOnExport, dp, 0.01, dc);
							   exportColor(ap214File, w, ab, dc);
						}
					}
					else if (child is DesignAssembly)
					{
                    // A child assembly already registered for this configuration is not walked
                    // again.
                    if (getShapeRepForWorkspace(child.getWorkspace(), dc) == null)
						{
                    exportWorkspace(ap214File, child.getWorkspace(), saveMassOnExport, dc);
                }
					}
				}
    	      // A workspace already registered for this configuration gets no second set of
    	      // assembly links.
    	      if (getShapeRepForWorkspace(workspace, configuration) == null)
    	      {
					  //if branch to check if any elements are present, if not then dont create cds
    	          Design des = workspace.getOwnedDesignLocal();
					  // Skips createCDSRs only for a part design without a solid body in this
					  // configuration. Every other design reaching this point gets its links
					  // created.
					  if (!(des is DesignPart && ((DesignPart) des).getSolidBodyForConfiguration(configuration.getId()) == null))
					  {
						  createCDSRs(ap214File, workspace, configuration);
					  }
    	      }
    	  }

    	  /// <summary>
    	  /// Looks first among shape_representation_relationship instances for a side whose entity
    	  /// type is manifold_solid_brep or advanced_brep_shape_representation, checking rep_1
    	  /// before rep_2 and stopping at the first hit. It then falls back to any
    	  /// advanced_brep_shape_representation, then any shape_representation. A RoseException is
    	  /// thrown if the file has none of these.
    	  /// </summary>
    	  private  RoseObject findRootEntity(RoseDesign roseDesign)
    	  {
    	      RoseObject rootObject = null;
    	      RoseAggregate ag = roseDesign.findAggregate("shape_representation_relationship");
    	      if (ag != null)
    	      {
    	          int i;
    	          RoseObject rep_1;
    	          RoseObject rep_2;
    	          for (i = 0; i < ag.getCount(); i++)
    	          {
    	              rep_1 = ag.getObject(i).getObject("rep_1");
    	              rep_2 = ag.getObject(i).getObject("rep_2");
    	              if (string.Equals(rep_1.name, "manifold_solid_brep", System.StringComparison.OrdinalIgnoreCase) || string.Equals(rep_1.name, "advanced_brep_shape_representation", System.StringComparison.OrdinalIgnoreCase))
    	              {
    	                  rootObject = rep_1;
    	                  break;
    	              }
    	              else if (string.Equals(rep_2.name, "manifold_solid_brep", System.StringComparison.OrdinalIgnoreCase) || string.Equals(rep_2.name, "advanced_brep_shape_representation", System.StringComparison.OrdinalIgnoreCase))
    	              {
    	                  rootObject = rep_2;
    	                  break;
    	              }
    	          }
    	      }
    	      if (rootObject == null)
    	      {
    	          rootObject = roseDesign.findObject("advanced_brep_shape_representation");
    	      }
    	      if (rootObject == null)
    	      {
    	          rootObject = roseDesign.findObject("shape_representation");
    	      }
    	      if (rootObject == null)
    	      {
    	          throw new com.renvonix.rose.RoseException("SERVER_STEP_FILE_DOES", true);
    	      }
    	      return rootObject;
    	  }

    	  /// <summary>
    	  /// Rebuilds the map with eight entries, one per named colour constant. NOCOLOUR has no
    	  /// entry, and exportColor returns before looking up a colour of 0 anyway.
    	  /// </summary>
    	  private  void loadRenvonixColorMap()
    	  {

    	      renvonixColourMap = new com.fenvovio.jgl.HashMap();
    	      renvonixColourMap.put(new Integer(RED), "red");
    	      renvonixColourMap.put(new Integer(GREEN), "green");
    	      renvonixColourMap.put(new Integer(BLUE), "blue");
    	      renvonixColourMap.put(new Integer(YELLOW), "yellow");
    	      renvonixColourMap.put(new Integer(MAGENTA), "magenta");
    	      renvonixColourMap.put(new Integer(CYAN), "cyan");
    	      renvonixColourMap.put(new Integer(WHITE), "white");
    	      renvonixColourMap.put(new Integer(BLACK), "black");
    	  }
    	
    	/// <summary>
    	/// Equality test comparing two boxed integers by value. It was given to the colour map
    	/// built in the constructor.
    	/// </summary>
    	[com.ms.vjsharp.cor.JavaFlags(32), com.ms.vjsharp.cor.InnerAttribute(), com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryPredicate;")]public class IntegerEqualityPredicate : com.fenvovio.jgl.BinaryPredicate
        {	
    	    [com.ms.vjsharp.cor.JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]private AP214Converter outer;
    	    
            /// <summary>
            /// Both arguments must be java.lang.Integer; the casts fail for anything else. Two
            /// distinct Integer objects holding 5 compare equal.
            /// </summary>
            public virtual bool execute(object first, object second)
    		{
    		    java.lang.Integer iFirst = (java.lang.Integer) first;
    		    java.lang.Integer iSecond = (java.lang.Integer) second;
    		    bool retVal;
    		    if (iFirst.intValue() == iSecond.intValue())
    		    {
    		        retVal = true;
    		    }
    		    else
    		    {
    		        retVal = false;
    		    }
    		    return retVal;
            }
    	    /// <summary>
    	    /// Keeps a reference to the owning converter. A null converter is passed to
    	    /// ObjectImpl.getClass before construction continues.
    	    /// </summary>
    	    public IntegerEqualityPredicate(AP214Converter converter) : base()
    	    {
    	        outer = converter;
	                    if (converter == null)
                    com.ms.vjsharp.lang.ObjectImpl.getClass(converter);
    	
    	    }

    	    /// <summary>
    	    /// Calls ObjectImpl.clone on this object first, which may raise
    	    /// CloneNotSupportedException as the attribute declares. Only then is the shallow
    	    /// member-wise copy returned.
    	    /// </summary>
    	    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags(4227077)]public virtual object MemberwiseClone()
    	    {
    	    com.ms.vjsharp.lang.ObjectImpl.clone(this);
    	    return base.MemberwiseClone();
    	    
    	    }

    	    /// <summary>
    	    /// String form comes from ObjectImpl.jloToString, not from the default .NET ToString.
    	    /// </summary>
    	    [com.ms.vjsharp.cor.JavaFlags(4227073)]public override string ToString()
    	    {
    	    return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    	    
    	    }
        }
    }
}
