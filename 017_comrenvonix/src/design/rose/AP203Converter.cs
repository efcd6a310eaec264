/*
 * Exports design workspaces as STEP AP203 (config_control_design) ROSE designs, writing a part as
 * a B-rep with configuration-management data and an assembly as a tree of shape representations
 * linked by placements. exportToAP203 chooses the path by design type. Assemblies go through
 * exportAPAssembly or exportAP203Data into exportWorkspace, which gives each child part a
 * representation and then calls createCDSRs to tie children to their parent. Several maps keep a
 * workspace/configuration pair from being exported twice: workspaceShapeRepMap (through
 * getShapeRepForWorkspace and addToWorkspaceShapeRepMap), shapeRepProductMap (shape representation
 * to product definition) and workspaceProductMap (Product per pair).
 */
using System;
using java.lang;
using vjsharp = com.ms.vjsharp;
namespace com.renvonix.design.rose
{
    using renvonix.topology;
    using com.renvonix.design;
    using com.renvonix.design.server;
    using com.renvonix.design.StepPDM;
    using com.renvonix.engineering.server;
    using com.renvonix.executive;
    using com.renvonix.geometry;
    using com.renvonix.rose;
    using com.renvonix.topology.server;
    using com.fenvovio.jgl;
    /*
    * Converter for exchanging STEP AP203
    * Configuration Managed Data
    */
    public class AP203Converter : APConverter
    {
        /// <summary>
        /// Entity name of a complex instance that combines
        /// representation_relationship_with_transformation and shape_representation_relationship;
        /// createCDSRs creates one per inclusion to relate the child representation to the parent
        /// one through a transformation.
        /// </summary>
        private const string COMPLEXINSTANCE = "representation_relationship_with_transformation_and_shape_representation_relationship";

        /// <summary>
        /// Two-level cache, workspace to (configuration to Product), filled only by
        /// getProductForWorkspace and kept for the converter's lifetime.
        /// </summary>
        private HashMap workspaceProductMap;

        public AP203Converter(EngineeringSession session)
            : base(session)
        {
            this.workspaceProductMap = new HashMap();

        }

        /*
         * Returns the Schema to be used for the object
         * in the ROSE db file
         */
        public override string getSchema()
        {
            // The same schema name is passed to RoseDesign.newDesign when this class creates a
            // design.
            return "config_control_design";
        }

        /*
         * Returns the Root EXPRESS Schema Class
         */
        public override string getRootObject()
        {
            return "advanced_brep_shape_representation";
        }

        /*
         * Exports configuration managed data for an assembly
         */
        public virtual void exportAP203Data(com.renvonix.design.server.DesignAssembly assembly)
        {
            // Writes into the design already returned by getRoseDesign, without creating or saving
            // a file.
            AP203Converter converter = this;
            DesignConfiguration cfg = (DesignConfiguration)assembly.getActiveConfiguration();
            // The shape-representation map is created only if absent, so repeated calls share it,
            // unlike exportAPAssembly, which always resets it.
            if (converter.workspaceShapeRepMap == null)
            {
                converter.workspaceShapeRepMap = new HashMap();
            }
            converter.initializeExportMap();
            // recurse is false, so only direct part children get representations and nested
            // assemblies are not walked. createCDSRs still runs for the top workspace, because
            // exportWorkspace calls it whenever recurse is false.
            converter.exportWorkspace(converter.getRoseDesign(), assembly.getWorkspace(), false, cfg);
        }

        /*
         * Exports AP203 to the given file name with the given workspace/configuration as top level NAUO
         *
         * Note: This is used by Add-ons built for new standards.
         */
        public virtual void exportAPAssembly(string fileName, DesignWorkspace workspace, DesignConfiguration configuration)
        {
            // A fresh design is made current, so every object created below, including those made
            // through the configuration-management helper, can be placed in this file.
            RoseDesign design = RoseDesign.newDesign(fileName, "config_control_design");
            this.setRoseDesign(design);
            // Resetting the map keeps representations from an earlier export, which belong to
            // another design, from being reused here.
            this.workspaceShapeRepMap = new HashMap();
            // recurse is true, so subassemblies are exported depth first before this workspace's
            // own links are built.
            this.exportWorkspace(design, workspace, true, configuration);
            design.setFormat("step");
            design.saveDesign();
        }

        /*
         * Constructed document <ap203File> exporting a single Part with the
         * Configuration Controlled Design schema AP203.
         * <kw>pre:  </kw>The <ap203File> may contain previously exported configuration data for other
         *			workspaces, the schema must me config_control_design
         * <kw>post: </kw>
         *			  <kw>root   : </kw>advanced_brep_shape_representation <kw>- or - </kw>
         *                                  shape_representation
         *            <kw>assembly: </kw>shape_representation_relationship
         */
        public virtual void exportToAP203(string filename, DesignWorkspace workspace)
        {
            AP203Converter e = this;
            Design design = workspace.getOwnedDesignLocal();
            DesignConfiguration cfg = (DesignConfiguration)design.getActiveConfiguration();
            // The product is looked up before branching, so the workspace/configuration pair is
            // cached for both paths.
            Product product = e.getProductForWorkspace(workspace, cfg);
            if (design is com.renvonix.design.server.DesignPart)
            {
                RoseDesign ap203 = RoseDesign.newDesign(filename, "config_control_design");
                com.renvonix.design.server.DesignPart part = (com.renvonix.design.server.DesignPart)design;
                // The solid body is chosen by the active configuration's id. If there is none,
                // body_ stays null and only configuration data is exported.
                SolidBody body = (SolidBody)part.getSolidBodyForConfiguration(cfg.getId());
                com.renvonix.rose.RoseObject body_ = null;
                if (body != null)
                {
                    // Lengths and angles are converted with the units mapped from the part's own
                    // workspace.
                    body_ = RoseAcisBodyTranslator.bodyToStepBrep(ap203, body, APConverter.getMappedLengthUnit(part.getWorkspace()), APConverter.getMappedAngleUnit(part.getWorkspace()));
                }

                // The new design is made current before the helper writes product data, so that
                // data is created after the switch.
                this.setRoseDesign(ap203);
                e.getAP203CMConversionHelper().exportAP203CMData(product, body_);

                ap203.setFormat("step");
                ap203.saveDesign();
            }
            else if (design is com.renvonix.design.server.DesignAssembly)
            {
                // Any design that is neither a part nor an assembly matches no branch, so no file
                // is written.
                e.exportAPAssembly(filename, workspace, cfg);
            }
            return;
        }

        /*
         * Create exportable CDSR for the workspace
         * <p>
         * Creates a shape_representation_relationship and
         * appropriate transform objects for the given
         * workspace and configuration.  This is called for
         * both assemblies and parts.
         * <p>In the AP203 converter, this is used for
         * parts and assemblies. In the AP214 converter
         * it is only called for assemblies.
         */
        [vjsharp.cor.JavaFlags(0x4)]
        public virtual void createCDSRs(RoseDesign ap203File, DesignWorkspace workspace, DesignConfiguration configuration)
        {
            // Builds, for each unsuppressed inclusion of an assembly, the STEP chain that places
            // the child in the parent: a transformation relationship between the two shape
            // representations, a next_assembly_usage_occurrence between their product definitions,
            // and a context_dependent_shape_representation joining them. The workspace must own a
            // DesignAssembly, or the cast throws.
            AP203Converter converter = this;
            DesignAssembly assembly = (DesignAssembly)workspace.getOwnedDesignLocal();
            com.renvonix.design.StepPDM.Product workspaceProduct = converter.getProductForWorkspace(workspace, configuration);
            com.renvonix.rose.RoseObject shapeRep = converter.getShapeRepForWorkspace(workspace, configuration);
            com.renvonix.rose.RoseObject productDefinition = null;
            RoseAggregate roseAggregate = null;
            // With no representation yet, one is created with its configuration-management data,
            // and it is registered in both maps before the loop. A later call for the same pair
            // then reuses it instead of adding a second one.
            if (shapeRep == null)
            {
                shapeRep = ap203File.newInstance("shape_representation", null);
                converter.addName(shapeRep);
                com.renvonix.rose.RoseObject nextAssemblyUsageOccurrence = converter.getAP203CMConversionHelper().exportAP203CMData(workspaceProduct, shapeRep);
                productDefinition = converter.getAP203CMConversionHelper().getFinalExportedProductDefinition(nextAssemblyUsageOccurrence);
                // A new representation starts with an empty item set; an already mapped one
                // reuses its existing items.
                roseAggregate = ap203File.newSetAggregation("representation_item");
                converter.addToWorkspaceShapeRepMap(workspace, shapeRep, configuration);
                this.shapeRepProductMap.put(shapeRep, productDefinition);
                converter.createRepresentationContext(shapeRep, workspace);
            }
            else
            {
                // The existing representation's product definition and item set are reused, so
                // placements added below are appended to what an earlier call already created.
                productDefinition = (com.renvonix.rose.RoseObject)this.shapeRepProductMap.get(shapeRep);
                roseAggregate = shapeRep.getAggregate("items");
                if (roseAggregate == null)
                {
                    roseAggregate = ap203File.newSetAggregation("representation_item");
                }
            }

            Sequence inclusions = assembly.getInclusions();
            for (int i = 0; i < inclusions.size(); ++i)
            {
                DesignInclusion inclusion = (DesignInclusion)inclusions.at(i);
                // Suppressed inclusions and inclusions with no included design are skipped, so no
                // link is written for them.
                if (configuration.isObjectSuppressed(inclusion))
                {
                    continue;
                }

                Design includedDesign = (Design)inclusion.getIncludedDesign();
                if (includedDesign == null)
                {
                    continue;
                }
                DesignWorkspace childWorkspace = ((Design)inclusion.getIncludedDesign()).getWorkspace();
                // The child's configuration is the one this parent configuration assigns to the
                // inclusion, not the child's active one.
                Integer configurationId = configuration.getInclusionConfiguration(inclusion);
                DesignConfiguration childConfiguration = (DesignConfiguration)includedDesign.getConfigurationById(configurationId);
                com.renvonix.rose.RoseObject childRep = converter.getShapeRepForWorkspace(childWorkspace, childConfiguration);
                // A child that exportWorkspace has not already handled (for example, a subassembly
                // when recurse is false) gets an empty named representation here, so the
                // relationship still has a rep_1.
                if (childRep == null)
                {
                    childRep = ap203File.newInstance("shape_representation", null);
                    converter.addName(childRep);
                    converter.addToWorkspaceShapeRepMap(childWorkspace, childRep, childConfiguration);
                }

                com.renvonix.rose.RoseAggregate repRelItems = childRep.getAggregate("items");
                if (repRelItems == null)
                {
                    repRelItems = ap203File.newSetAggregation("representation_item");
                }

                com.renvonix.rose.RoseObject shapeRepRel = ap203File.newInstance(COMPLEXINSTANCE, null);
                string name = childWorkspace.getName();
                shapeRepRel.putString(name, "name");

                com.renvonix.rose.RoseObject childProductDefinition = (com.renvonix.rose.RoseObject)this.shapeRepProductMap.get(childRep);
                // shapeRepProductMap holds a definition only for representations exported through
                // the configuration-management helper. A fallback representation created just
                // above has none, so its definition is built here and cached.
                if (childProductDefinition == null)
                {
                    // Builds the child's product definition from the child's product when it has
                    // none yet.
                    com.renvonix.rose.RoseObject nextAUO_1 = converter.getAP203CMConversionHelper().exportAP203CMData(converter.getProductForWorkspace(childWorkspace, childConfiguration), childRep);
                    childProductDefinition = converter.getAP203CMConversionHelper().getFinalExportedProductDefinition(nextAUO_1);
                    this.shapeRepProductMap.put(childRep, childProductDefinition);
                }
                // The child's product definition id and product name are overwritten with the
                // child workspace name on every occurrence, including when the definition already
                // existed.
                childProductDefinition.putString(name, "id");
                childProductDefinition.getObject("formation").getObject("of_product").putString(name, "name");

                com.renvonix.rose.RoseObject itemDefinedTransformation = ap203File.newInstance("item_defined_transformation", null);
                // The transformation pairs transform_item_1, the identity item placed in the child
                // representation, with transform_item_2, the axis placement placed in the parent
                // representation.
                converter.addItemDefinedTransformationDefaults(itemDefinedTransformation);

                com.renvonix.rose.RoseObject transform = ap203File.newInstance("transformation", null);
                transform.putUnionObject(itemDefinedTransformation, "_item_defined_transformation");

                shapeRepRel.putObject(transform, "transformation_operator");
                shapeRepRel.putObject(shapeRep, "rep_2");

                com.renvonix.rose.RoseObject axisPlacement = ap203File.newInstance("axis2_placement_3d", null);
                converter.addAxisPlacementDefaults(axisPlacement);

                com.renvonix.rose.RoseObject direction = ap203File.newInstance("direction", null);
                converter.addDirectionDefaults(direction);

                com.renvonix.rose.RoseObject direction2 = ap203File.newInstance("direction", null);
                converter.addDirectionDefaults(direction2);

                TransformXYZ transform2 = null;
                IDesignConfiguration activeConfiguration = assembly.getActiveConfiguration();
                // For the active configuration the inclusion's own transform is used. Otherwise
                // the configuration's override is used, falling back to the inclusion transform
                // when there is none. Non-active configurations must be
                // DesignAssemblyConfiguration instances, or the cast throws.
                if (activeConfiguration == configuration)
                {
                    transform2 = inclusion.getTransform();
                }
                else
                {
                    transform2 = ((DesignAssemblyConfiguration)configuration).getInclusionTransform(inclusion);
                    if (transform2 == null)
                    {
                        transform2 = inclusion.getTransform();
                    }
                }

                // The placement axis is taken from the m20..m22 row and ref_direction from
                // m00..m02. For example, a transform with rows m0=(1,0,0), m2=(0,0,1) and
                // m3=(10,0,0) yields axis (0,0,1), ref_direction (1,0,0) and location (10,0,0).
                com.renvonix.rose.RoseAggregate aggregate = ap203File.newListAggregation("double");
                direction.putAggregate(aggregate, "direction_ratios");
                aggregate.addDouble(transform2.m20);
                aggregate.addDouble(transform2.m21);
                aggregate.addDouble(transform2.m22);
                direction.putAggregate(aggregate, "direction_ratios");
                axisPlacement.putObject(direction, "axis");

                com.renvonix.rose.RoseAggregate aggregate2 = ap203File.newListAggregation("double");
                aggregate2.addDouble(transform2.m00);
                aggregate2.addDouble(transform2.m01);
                aggregate2.addDouble(transform2.m02);
                direction2.putAggregate(aggregate2, "direction_ratios");
                axisPlacement.putObject(direction2, "ref_direction");

                com.renvonix.rose.RoseObject cartesianPoint = ap203File.newInstance("cartesian_point", null);
                converter.addCartesianPointDefaults(cartesianPoint);

                // The placement location comes from the m30..m32 row.
                com.renvonix.rose.RoseAggregate aggregate3 = ap203File.newListAggregation("double");
                aggregate3.addDouble(transform2.m30);
                aggregate3.addDouble(transform2.m31);
                aggregate3.addDouble(transform2.m32);
                cartesianPoint.putAggregate(aggregate3, "coordinates");
                axisPlacement.putObject(cartesianPoint, "location");
                itemDefinedTransformation.putObject(axisPlacement, "transform_item_2");

                com.renvonix.rose.RoseObject identityItem = converter.getIdentityTransformTransformationItem(ap203File);
                itemDefinedTransformation.putObject(identityItem, "transform_item_1");

                // The identity item goes into the child's item set and the placement into the
                // parent's. A parent with three included occurrences therefore gains three axis
                // placements.
                repRelItems.addObject(identityItem);
                roseAggregate.addObject(axisPlacement);

                com.renvonix.rose.RoseObject nextAssemblyUsageOccurrence_2 = ap203File.newInstance("next_assembly_usage_occurrence", null);
                converter.addNAUODefaults(nextAssemblyUsageOccurrence_2);

                Array sAssignments = new Array();
                sAssignments.add(converter.getExportObject(SecurityClassification.newSecurityClassification()));
                // A new security classification is created and assigned to this usage occurrence
                // through a cc_design_security_classification.
                converter.getAP203CMConversionHelper().exportCCDesignXX("cc_design_security_classification", "assigned_security_classification", sAssignments, "classified_item", "_assembly_component_usage", nextAssemblyUsageOccurrence_2);

                // relating is the parent (this workspace) and related is the child. The
                // relationship uses the opposite order: rep_1 is the child and rep_2 is the
                // parent.
                nextAssemblyUsageOccurrence_2.putObject(productDefinition, "relating_product_definition");
                shapeRepRel.putObject(childRep, "rep_1");
                nextAssemblyUsageOccurrence_2.putObject(childProductDefinition, "related_product_definition");

                // product_definition_shape, characterized_definition and
                // characterized_product_definition wrap the usage occurrence so the
                // context_dependent_shape_representation can point at it.
                com.renvonix.rose.RoseObject productDefinitionShape = ap203File.newInstance("product_definition_shape", null);
                converter.addName(productDefinitionShape);
                com.renvonix.rose.RoseObject characterizedDefinition = ap203File.newInstance("characterized_definition", null);
                com.renvonix.rose.RoseObject characterizedProductDefinition = ap203File.newInstance("characterized_product_definition", null);
                characterizedProductDefinition.putUnionObject(nextAssemblyUsageOccurrence_2, "_product_definition_relationship");
                characterizedDefinition.putUnionObject(characterizedProductDefinition, "_characterized_product_definition");
                productDefinitionShape.putObject(characterizedDefinition, "definition");

                com.renvonix.rose.RoseObject contextDependentShapeRepresentation = ap203File.newInstance("context_dependent_shape_representation", null);
                contextDependentShapeRepresentation.putObject(productDefinitionShape, "represented_product_relation");
                contextDependentShapeRepresentation.putObject(shapeRepRel, "representation_relation");

                // Item sets are written back on every pass, so a set created earlier in this call
                // becomes attached to its representation.
                shapeRep.putAggregate(roseAggregate, "items");
                childRep.putAggregate(repRelItems, "items");
            }
        }

        /*
         * Retrieve the product object associated with the STEP object
		 * Note:  The object must have been imported.  This is used by
		 * the AP203/214 Interface
         */
        [vjsharp.cor.JavaFlags(0x4)]
        public override com.renvonix.design.StepPDM.Product getCMProduct(com.renvonix.rose.RoseObject product)
        {
            // Delegates to the configuration-management helper. The argument must be a product
            // entity from an imported design.
            return this.getAP203CMConversionHelper().importAP203CMData(product);
        }

        /* Find the STEP advanced_brep_shape_representation instance */
        private com.renvonix.rose.RoseObject findRootEntity(RoseDesign roseDesign)
        {
            // Looks first at every shape_representation_relationship, checking rep_1 and then
            // rep_2 of each in turn for a name equal, ignoring case, to manifold_solid_brep or
            // advanced_brep_shape_representation. The first match wins.
            com.renvonix.rose.RoseObject rose = null;
            RoseAggregate roseAggregate = roseDesign.findAggregate("shape_representation_relationship");
            int i;
            if (roseAggregate != null)
            {
                for (i = 0; i < roseAggregate.getCount(); ++i)
                {
                    com.renvonix.rose.RoseObject rose2 = roseAggregate.getObject(i).getObject("rep_1");
                    com.renvonix.rose.RoseObject rose3 = roseAggregate.getObject(i).getObject("rep_2");
                    if (vjsharp.lang.StringImpl.equalsIgnoreCase(rose2.name, "manifold_solid_brep") || vjsharp.lang.StringImpl.equalsIgnoreCase(rose2.name, "advanced_brep_shape_representation"))
                    {
                        rose = rose2;
                        break;
                    }
                    else if (vjsharp.lang.StringImpl.equalsIgnoreCase(rose3.name, "manifold_solid_brep") || vjsharp.lang.StringImpl.equalsIgnoreCase(rose3.name, "advanced_brep_shape_representation"))
                    {
                        rose = rose3;
                        break;
                    }
                }
            }

            // Falls back to the first advanced_brep_shape_representation and then to any
            // shape_representation. The result is null when the design has neither.
            if (rose == null)
            {
                rose = roseDesign.findObject("advanced_brep_shape_representation");
            }

            if (rose == null)
            {
                rose = roseDesign.findObject("shape_representation");
            }

            return rose;
        }

        /* Walk the assembly to create config data */
        private void exportWorkspace(RoseDesign ap203File, DesignWorkspace workspace, bool recurse, DesignConfiguration configuration)
        {
            // Walks an assembly's inclusions, giving each child part a shape representation
            // wrapped around its B-rep and, when recurse is true, descending into subassemblies,
            // before linking this workspace's children through createCDSRs. The workspace must own
            // a DesignAssembly.
            AP203Converter converter = this;
            DesignAssembly assembly = (DesignAssembly)workspace.getOwnedDesignLocal();
            Sequence inclusions = assembly.getInclusions();
            for (int i = 0; i < inclusions.size(); ++i)
            {
                DesignInclusion inclusion = (DesignInclusion)inclusions.at(i);
                if (configuration.isObjectSuppressed(inclusion))
                {
                    continue;
                }

                Design includedDesign = (Design)inclusion.getIncludedDesign();
                if (includedDesign == null)
                {
                    continue;
                }

                Integer configurationId = configuration.getInclusionConfiguration(inclusion);
                DesignConfiguration childConfiguration = (DesignConfiguration)includedDesign.getConfigurationById(configurationId);
                // Looking up the child product here caches a Product for the child's
                // workspace/configuration pair even when no representation is created below.
                Product childProduct = converter.getProductForWorkspace(((Design)inclusion.getIncludedDesign()).getWorkspace(), childConfiguration);
                if (includedDesign is com.renvonix.design.server.DesignPart)
                {
                    DesignPart part = (DesignPart)includedDesign;
                    com.renvonix.rose.RoseObject body_ = null;
                    SolidBody body = null;
                    ISolidBody solidBodyForConfiguration = part.getSolidBodyForConfiguration(configurationId);
                    // A light solid body is unwrapped to its loaded body. A null body leaves body
                    // stays null, and an empty representation is written instead.
                    if (solidBodyForConfiguration is ILightSolidBody)
                    {
                        com.renvonix.design.light.LightPartWorkspace.LightSolidBody lightSolidBody = (com.renvonix.design.light.LightPartWorkspace.LightSolidBody)solidBodyForConfiguration;
                        body = (SolidBody)lightSolidBody.getLoadedSolidBody();
                    }
                    else if (solidBodyForConfiguration != null)
                    {
                        body = (SolidBody)solidBodyForConfiguration;
                    }

                    DesignWorkspace childWorkspace = part.getWorkspace();
                    // Parts already mapped for this configuration are skipped, so a part included
                    // twice is exported once and both occurrences share one representation.
                    if (converter.getShapeRepForWorkspace(childWorkspace, childConfiguration) == null)
                    {
                        if (body != null)
                        {
                            body_ = RoseAcisBodyTranslator.bodyToStepBrep(ap203File, body, APConverter.getMappedLengthUnit(childWorkspace), APConverter.getMappedAngleUnit(childWorkspace));
                        }
                        else
                        {
                            body_ = ap203File.newInstance("shape_representation", null);
                        }

                        body_.putString(childWorkspace.getName(), "name");

                        com.renvonix.rose.RoseObject shapeRepRel = ap203File.newInstance("shape_representation_relationship", null);
                        converter.addName(shapeRepRel);

                        // The brep is wrapped in a separate shape_representation that shares its
                        // context. The wrapper, not the brep, is what gets registered and later
                        // linked by createCDSRs.
                        com.renvonix.rose.RoseObject childRep = ap203File.newInstance("shape_representation", null);
                        childRep.putString(childWorkspace.getName(), "name");
                        // The brep's context is stored on the converter.
                        converter.context = body_.getObject("context_of_items");
                        childRep.putObject(body_.getObject("context_of_items"), "context_of_items");

                        shapeRepRel.putObject(childRep, "rep_2");
                        shapeRepRel.putObject(body_, "rep_1");

                        converter.addToWorkspaceShapeRepMap(childWorkspace, childRep, childConfiguration);
                        com.renvonix.rose.RoseObject nextAUO = converter.getAP203CMConversionHelper().exportAP203CMData(childProduct, childRep);
                        this.shapeRepProductMap.put(childRep, converter.getAP203CMConversionHelper().getFinalExportedProductDefinition(nextAUO));
                    }
                }
                else if (converter.getShapeRepForWorkspace(((Design)inclusion.getIncludedDesign()).getWorkspace(), childConfiguration) == null && recurse)
                {
                    converter.exportWorkspace(ap203File, ((Design)inclusion.getIncludedDesign()).getWorkspace(), recurse, childConfiguration);
                }
            }
            // With recurse true, links are built only once per workspace/configuration pair. With
            // recurse false, they are always built, and createCDSRs then reuses any existing
            // representation.
            if (converter.getShapeRepForWorkspace(workspace, configuration) == null || !recurse)
            {
                converter.createCDSRs(ap203File, workspace, configuration);
            }
            return;
        }

        /* Returns a product for the given workspace/configuration pair.
         This must create a unique product when the configuration is different */
        private Product getProductForWorkspace(DesignWorkspace workspace, DesignConfiguration configuration)
        {
            // Returns the same Product for the same workspace/configuration pair. The first
            // configuration seen for a workspace gets the design's own Product, and every later
            // distinct configuration gets a shallow MemberwiseClone. For example, with
            // configurations C1 then C2, C1 gets P, C2 gets a copy P', and C1 again gets P. Keys
            // are compared by the map's equality, so distinct configuration objects get distinct
            // products.
            Product product = null;
            HashMap hashMap = (HashMap)this.workspaceProductMap.get(workspace);
            Product returns;
            if (hashMap == null)
            {
                hashMap = new HashMap();
                this.workspaceProductMap.put(workspace, hashMap);
                product = workspace.getOwnedDesignLocal().getProduct();
                hashMap.put(configuration, product);
                returns = product;
            }
            else
            {
                product = (Product)hashMap.get(configuration);
                if (product != null)
                {
                    returns = product;
                }
                else
                {
                    product = (Product)workspace.getOwnedDesignLocal().getProduct().MemberwiseClone();
                    hashMap.put(configuration, product);
                    returns = product;
                }
            }
            return returns;
        }

    }
}
