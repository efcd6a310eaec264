using com.renvonix.rose;

namespace com.renvonix.design.rose
{
    /// <summary>
    /// Common part of the STEP application protocol converters (AP203, AP214).
    /// </summary>
    public abstract class APConverter : STEPConverter
    {
        public APConverter(com.renvonix.engineering.server.EngineeringSession session) : base(session)
        {
        }

        /// <summary>Shape representation per workspace, then per configuration.</summary>
        public com.fenvovio.jgl.HashMap workspaceShapeRepMap = new com.fenvovio.jgl.HashMap();
        /// <summary>Product definition exported for each shape representation.</summary>
        public com.fenvovio.jgl.HashMap shapeRepProductMap = new com.fenvovio.jgl.HashMap();

        private int count = 1;

        public abstract com.renvonix.design.StepPDM.Product getCMProduct(RoseObject product);

        /// <summary>
        /// The representation context of the body last translated; the shape representations
        /// written after it share it.
        /// </summary>
        public RoseObject context;

        /// <summary>The length unit the workspace's values are written in: its default unit.</summary>
        public static string getMappedLengthUnit(com.renvonix.design.server.DesignWorkspace workspace)
        {
            return workspace.getDefaultUnitString();
        }

        /// <summary>Angles are kept, and written, in radians.</summary>
        public static string getMappedAngleUnit(com.renvonix.design.server.DesignWorkspace workspace)
        {
            return com.renvonix.engineering.DelimiterSet.RADIANS_STRING;
        }

        /// <summary>
        /// The body that a brep, or the first brep item of a shape representation, keeps,
        /// restored into the part's context with the import options applied.
        /// </summary>
        public static com.renvonix.topology.server.SolidBody importBodyFromStepAP203(RoseObject brep, com.renvonix.design.server.DesignPart part, com.renvonix.engineering.ImportFileOperationOptions options, com.renvonix.engineering.ImportFileOperationReport report)
        {
            com.renvonix.topology.server.TopologyContext topologyContext = part.getWorkspace().getTopologyContext();
            com.renvonix.topology.server.SolidBody body = RoseAcisBodyTranslator.stepBrepToBody(brep, topologyContext);
            RoseAggregate items = (body == null) ? brep.getAggregate("items") : null;
            for (int i = 0; body == null && items != null && i < items.getCount(); i++)
            {
                body = RoseAcisBodyTranslator.stepBrepToBody(items.getObject(i), topologyContext);
            }
            if (body != null && options != null)
            {
                body.applyImportOptions(options.getHealOnImport(), options.getMakeTolerantOnImport(), options.getStitchOnImport(), options.getUnStitchOnImport(), options.getDiscardNonSolidFaces(), options.getCreateCheckBodyReport() || options.getShowImportAdvisor(), options.getCheckBodyLevel(), options.getCreateHealingReport(), report);
            }
            return body;
        }

        /// <summary>A product's name, or its id when it has no name.</summary>
        public static string getWorkspaceName(RoseObject product)
        {
            string name = product.getString("name");
            return (name == null || name.Length == 0) ? product.getString("id") : name;
        }

        /// <summary>
        /// Gives the shape representation the shared context, which is made on first use for the
        /// workspace's units.
        /// </summary>
        protected void createRepresentationContext(RoseObject shapeRep, com.renvonix.design.server.DesignWorkspace workspace)
        {
            if (context == null)
            {
                context = getRoseDesign().newInstance("geometric_representation_context", null);
                context.putString(workspace.getName(), "context_identifier");
                context.putString("3D", "context_type");
                context.putInteger(3, "coordinate_space_dimension");
                context.putString(getMappedLengthUnit(workspace), "length_unit");
                context.putString(getMappedAngleUnit(workspace), "plane_angle_unit");
            }
            shapeRep.putObject(context, "context_of_items");
        }

        protected void addItemDefinedTransformationDefaults(RoseObject itemDefinedTransformation)
        {
            itemDefinedTransformation.putString("", "name");
            itemDefinedTransformation.putString("", "description");
        }

        protected void addAxisPlacementDefaults(RoseObject axisPlacement)
        {
            axisPlacement.putString("", "name");
        }

        protected void addDirectionDefaults(RoseObject direction)
        {
            direction.putString("", "name");
        }

        protected void addCartesianPointDefaults(RoseObject cartesianPoint)
        {
            cartesianPoint.putString("", "name");
        }

        /// <summary>
        /// A placement at the origin along the axes, standing for the identity transform.
        /// </summary>
        protected RoseObject getIdentityTransformTransformationItem(RoseDesign design)
        {
            RoseObject placement = RoseUtility.newPlacement3D(design, com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);
            addAxisPlacementDefaults(placement);
            placement.putObject(RoseUtility.newDirection3D(design, com.renvonix.geometry.VectorXYZ.UNIT_NORMAL_Z), "axis");
            placement.putObject(RoseUtility.newDirection3D(design, com.renvonix.geometry.VectorXYZ.UNIT_NORMAL_X), "ref_direction");
            return placement;
        }

        protected void addNAUODefaults(RoseObject nextAssemblyUsageOccurrence)
        {
            addName(nextAssemblyUsageOccurrence);
            nextAssemblyUsageOccurrence.putString("", "id");
            nextAssemblyUsageOccurrence.putString("", "description");
            nextAssemblyUsageOccurrence.putString("", "reference_designator");
        }

        /// <summary>
        /// Exports the configuration management data of the workspace's product for the shape
        /// representation and returns the product definition it ends in.
        /// </summary>
        protected RoseObject getNewProductDefinition(RoseObject shapeRep, com.renvonix.design.server.DesignWorkspace workspace, com.renvonix.design.server.DesignConfiguration configuration)
        {
            RoseObject nextAssemblyUsageOccurrence = getAP203CMConversionHelper().exportAP203CMData(workspace.getOwnedDesignLocal().getProduct(), shapeRep);
            return getAP203CMConversionHelper().getFinalExportedProductDefinition(nextAssemblyUsageOccurrence);
        }

        /// <summary>
        /// The shape definition representation of the workspace's product definition that uses the
        /// shape representation. Exporting the product writes it (AP203ProductDefinitionSponsor, with the
        /// shape as the helper's body); one is made here only for a product that this file already holds.
        /// </summary>
        protected RoseObject createBasicCMDataForShapeRep(RoseObject shapeRep, com.renvonix.design.server.DesignWorkspace workspace)
        {
            com.renvonix.design.server.DesignConfiguration configuration = (com.renvonix.design.server.DesignConfiguration)workspace.getOwnedDesignLocal().getActiveConfiguration();
            RoseObject productDefinition = getNewProductDefinition(shapeRep, workspace, configuration);
            RoseAggregate shapeDefReps = getRoseDesign().findAggregate("shape_definition_representation");
            for (int i = 0; shapeDefReps != null && i < shapeDefReps.getCount(); i++)
            {
                if (shapeRep.Equals(shapeDefReps.getObject(i).getObject("used_representation")))
                {
                    return shapeDefReps.getObject(i);
                }
            }
            RoseObject productDefinitionShape = getRoseDesign().newInstance("product_definition_shape", null);
            addName(productDefinitionShape);
            productDefinitionShape.putObject(productDefinition, "definition");
            RoseObject shapeDefRep = getRoseDesign().newInstance("shape_definition_representation", null);
            shapeDefRep.putObject(productDefinitionShape, "definition");
            shapeDefRep.putObject(shapeRep, "used_representation");
            return shapeDefRep;
        }

        /// <summary>
        /// Sets a name such as "name_1", then "name_2" on the next call.
        /// </summary>
        protected void addName(RoseObject roseObject)
        {
            roseObject.putString("name_" + count, "name");
            count++;
        }

        /// <summary>
        /// Lets a protocol that writes shape definition representations remember one per workspace
        /// and configuration; AP203 writes none.
        /// </summary>
        public virtual void registerWorkspaceShapeDefRep(com.renvonix.design.server.DesignWorkspace workspace, RoseObject shapeDefRep, com.renvonix.design.server.DesignConfiguration configuration)
        {
        }

        /// <summary>Registering the same workspace and configuration again replaces the earlier rep.</summary>
        public virtual void addToWorkspaceShapeRepMap(com.renvonix.design.server.DesignWorkspace workspace, RoseObject shapeRep, com.renvonix.design.server.DesignConfiguration configuration)
        {
            com.fenvovio.jgl.HashMap configMap = (com.fenvovio.jgl.HashMap) workspaceShapeRepMap.get(workspace);
            if (configMap == null)
            {
                configMap = new com.fenvovio.jgl.HashMap();
                workspaceShapeRepMap.put(workspace, configMap);
            }
            configMap.put(configuration, shapeRep);
        }

        /// <summary>Null when the workspace or the configuration has nothing registered.</summary>
        public virtual RoseObject getShapeRepForWorkspace(com.renvonix.design.server.DesignWorkspace workspace, com.renvonix.design.server.DesignConfiguration configuration)
        {
            com.fenvovio.jgl.HashMap configMap = (com.fenvovio.jgl.HashMap) workspaceShapeRepMap.get(workspace);
            return configMap == null ? null : (RoseObject) configMap.get(configuration);
        }
    }
}
