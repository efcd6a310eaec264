/*
 * Fills the design owned by the current import workspace from a design entity, for subclasses that
 * supply the part- or assembly-specific step through importDesign. importObject does not create a
 * design. It takes the one owned by the workspace the DesignWorkspace sponsor is importing, then
 * adds parameter table links, GUID mappings, states, an initial configuration, legacy layers,
 * sketch IDs, annotations, redlines, section views and AP203 CM product data, in that order. While
 * this runs, the ParameterTableSponsor importing flag is raised, and it is cleared just before the
 * design is returned. Export through exportObject does nothing.
 */
using System;

using com.renvonix.design.ops;
using com.renvonix.utils;
using com.renvonix.design.server;
using com.renvonix.parametrics.rose;
using com.renvonix.rose;

namespace com.renvonix.design.rose.v7
{
    /**
     * Base class for reading design data (aka Part Studio Design, Assembly)
     */
    
    public abstract class DesignSponsorV7_2 : com.renvonix.rose.ConversionSponsor
    {
        private com.renvonix.dcm.DimensionSystemAdapterXYZ importedConstraintContext;
        /// <summary>
        /// Set by importObject to the design's own parameter table when the imported entity carries
        /// no parameterTable object.
        /// </summary>
        private com.renvonix.parametrics.server.ParameterTable currentTable;

	/// <summary>
	/// Subclass hook for writing the design; exportObject is sealed and empty, so it does not call
	/// this.
	/// </summary>
	public abstract void exportDesign(com.renvonix.rose.RoseObject entity,
					  Design design);

	/// <summary>
	/// Subclass hook for the part- or assembly-specific content. It runs after states, the initial
	/// configuration and, for parts, the legacy layers are in place, and before sketch renumbering
	/// and annotation import.
	/// </summary>
	public abstract void importDesign(com.renvonix.rose.RoseObject entity,
					  Design design);

	public DesignSponsorV7_2(com.renvonix.rose.STEPConverter converter,
			       java.lang.Class sponsorClass,
			       String entityName)
	    : base(converter, sponsorClass, entityName)
	{

	}

	/// <summary>
	/// Sealed and empty, so a subclass cannot add export behaviour through exportObject.
	/// </summary>
	public sealed override void exportObject(com.renvonix.rose.RoseObject entity,
					  Object source)
	{
	}

	/// <summary>
	/// Returns the workspace's existing design after filling it, so the result is that shared
	/// object and not a new one.
	/// </summary>
	public sealed override Object importObject(com.renvonix.rose.RoseObject entity)
	{
	    // Needs the DesignWorkspace sponsor to be registered and to have a current import
	    // workspace, because the design is taken from there.
	    DesignWorkspaceSponsor workspaceSponsor =
		(DesignWorkspaceSponsor)
		getConversionSponsor("DesignWorkspace");

	    com.renvonix.design.server.Design design =
		workspaceSponsor.getCurrentImportWorkspace().
		getOwnedDesignLocal();

	    // set flag denoting import is in process
            com.renvonix.parametrics.rose.ParameterTableSponsor.
		setImportingDesignTable(true);

	    // The parameter table entity is optional. When it is present, it is mapped onto the
	    // design's existing table instead of building a separate one.
	    RoseObject parameterTableObject =
		entity.getObject("parameterTable");

	    // Without a table entity, the design's table is remembered in currentTable. With one,
	    // forceAssociation maps the entity to the design's table even if reading that table
	    // failed.
	    if (parameterTableObject == null)
	    {
		// store current table for use other design objects
		currentTable = design.getParameterTable();
	    }
	    else 
	    {
		// always associate regardless of error in parameter table
		forceAssociation(parameterTableObject,
				 design.getParameterTable());
	    }

	    // map guids to the imported components
	    RoseAggregate guidMapGuids = entity.getAggregate("guidMapGuids");
	    // The two aggregates are read as parallel lists: entry i of guidMapGuids is the GUID for
	    // entry i of guidMapComponents.
	    RoseAggregate guidMapComponents = entity.getAggregate("guidMapComponents");
	    // The mapping is skipped entirely unless both aggregates are present.
	    if (guidMapGuids != null && guidMapComponents != null)
	    {
		// The loop count comes from the GUID list, so the component list is read at the same
		// indices.
		int count = guidMapGuids.getCount();
		for (int i = 0; i < count; i++)
		{
		    RoseObject guidMapComponent = 
			guidMapComponents.getObject(i);
		    String attribute = guidMapComponent.getAttribute();
		    // Each component entry is a select whose attribute names the chosen member, so the
		    // actual entity is fetched under that attribute name.
		    RoseObject fromEntity = guidMapComponent.getObject(attribute);
		    Object comp = getImportObject(fromEntity);
		    com.renvonix.utils.Guid guid =
			new com.renvonix.utils.Guid(guidMapGuids.getString(i));
		    // The imported component is registered against its GUID in the design's GUID table,
		    // cast to IRemote.
		    design.addToGuidTable((com.renvonix.net.IRemote)comp, guid);
		}
	    }


	    // The workspace codepage decodes state names below; it is 0 when the root sponsor is not
	    // an engineering workspace sponsor.
	    int codepage = getWorkspaceCodepage();

	    RoseAggregate states = entity.getAggregate("states");
	    // currentState refers to one of the entries in states. Matching it below picks the design
	    // state to make current.
	    RoseObject currentDesignState = entity.getObject("currentState");
	    com.renvonix.design.server.DesignState designCurrentState = null;

	    // Import all design states
	    if (states != null)
	    {
	        int count = states.getCount();
    		
	        for (int i=0; i<count; i++)
	        {
		    RoseObject entry = states.getObject(i);
		    RoseObject entity2 = entry.getObject("operation");
		    com.renvonix.design.ops.DesignOperation operation =
		            (com.renvonix.design.ops.DesignOperation)
			getImportObject(entity2);
		    // A state whose operation did not import is reported and skipped, and the loop
		    // continues with the next entry.
		    if (operation == null)
		    {
		    	com.renvonix.utils.ErrorHandling.errorFound("Operation not found!");
		    }
		    else
		    {
			String name = entry.getString("name", codepage);
			com.renvonix.design.server.DesignState designState =
		                design.newCurrentState(operation, name);
			// Associating the entry with the new state lets other entities that reference this
			// entry resolve to the design state.
			forceAssociation(entry, designState);

			// Only an entry equal to the recorded current entity is chosen. If that entry was
			// skipped or currentState is absent, designCurrentState stays null.
			if (currentDesignState != null &&
			    entry.equals(currentDesignState))
			{
			    designCurrentState = designState;
			}
		    }
		}
	    }

	    // The design's current state is changed only when a matching state was found.
	    if (designCurrentState != null)
            {
		design.setCurrentState(designCurrentState);
	    }

            // SET UP INITIAL CONFIG
            String configName = design.getIndexedNewConfigurationName(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_CONFIG"));
            // The first configuration gets an indexed localized name and the next free
            // configuration ID.
            com.renvonix.design.server.DesignConfiguration configNew = design.getConfigurationContext().newConfiguration(configName, design.getNextAvailableConfigurationId(), 2, 0, false, 0/*num published args*/, null, 1/*num variable values*/);

            // The configuration takes the state matched above, which may be null.
            configNew.setCurrentState(designCurrentState);
            
            com.renvonix.design.server.DesignConfigurationContext configContext = design.getConfigurationContext();
            configContext.setActiveConfiguration(configNew);

            com.renvonix.design.server.DesignWorkspace workspace = (com.renvonix.design.server.DesignWorkspace)design.getOwner();
            // After the new configuration is made active, the workspace's topology context is
            // synchronized to it.
            workspace.synchronizeActiveConfigTopologyContext();
            
            // Parts get their legacy layers here, before importDesign; every other design gets
            // them after the section views.
            if (design is DesignPart) // "HACK" to change "weird legacy layer doc"
                // we do this here because undo is not set up until the end in designPartSponsor.  "UNDO HACK to create default layer"
                DesignSponsor.importLegacyLayers(this, design, entity);

	    importDesign(entity, design);

                        // set sketch ID counters (1.5)
            int counter = 0;
            com.fenvovio.jgl.ForwardIterator en = design.getSketches().start();
            while (!en.atEnd()) {
                com.renvonix.design.server.DesignSketch currentSketch = (com.renvonix.design.server.DesignSketch)en.nextElement();
                currentSketch.setSketchID(++counter);
            }

            // With no sketches, counter stays 0 and the design's sketch ID counter is left as it
            // was.
            if (counter != 0)
                design.overrideSketchIDCounter(++counter);
            
            // deal with annotations (these have to be done before dimension helpers)
            RoseAggregate annotations = entity.getAggregate("annotations");
            if (annotations != null)
            {
                int annotationCount = annotations.getCount();
                for (int i = 0; i < annotationCount; i++)
                {
                    RoseObject annotationHolderEntity = annotations.getObject(i);
                    com.renvonix.engineering.server.AnnotationHolder acpy = (com.renvonix.engineering.server.AnnotationHolder)getImportObject(annotationHolderEntity);
                    // A holder is added only when it imported and actually carries an annotation;
                    // anything else is dropped silently.
                    if (acpy != null && acpy.getAnnotation() != null)
                    {
                        design.addAbstractAnnotationHolder(acpy);
                    }
                }
            }

            // deal with redlines (these have to be done before dimension helpers)
            RoseAggregate redlines = entity.getAggregate("redlines");
            if (redlines != null)
            {
                int redlineCount = redlines.getCount();
                for (int i = 0; i < redlineCount; i++)
                {
                    RoseObject redlineHolderEntity = redlines.getObject(i);
                    com.renvonix.engineering.server.RedlineHolder rcpy = (com.renvonix.engineering.server.RedlineHolder)getImportObject(redlineHolderEntity);
                    // Redlines go through the same addAbstractAnnotationHolder call as
                    // annotations, but only when a redline is present.
                    if (rcpy != null && rcpy.getRedline() != null)
                    {
                        design.addAbstractAnnotationHolder(rcpy);
                    }
                }
            }

            // deal with section views
            RoseAggregate sectionViews = entity.getAggregate("sectionViews");
            if (sectionViews != null)
            {
                int count = sectionViews.getCount();
                for (int i = 0; i < count; i++)
                {
                    RoseObject entity2 = sectionViews.getObject(i);
                    DesignSectionView sectionView = 
		            (DesignSectionView)getImportObject(entity2);
                    if (sectionView != null)
                    {
                    // Each section view is renamed with a fresh indexed localized name, which
                    // replaces whatever name it was imported with.
                    sectionView.setName(
                        design.getIndexedNewSectionViewName(com.renvonix.executive.locale.LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_SECTIONVIEW"))); 
                    design.addSectionView(sectionView);
                    }
                }
            }

	    // A stored value of 0 leaves the design's state ID counter untouched; any other value
	    // overrides it.
	    int stateIDCounter = entity.getInteger("stateIDCounter");
	    if (stateIDCounter != 0)
	    {
	        design.overrideStateIDCounter(stateIDCounter);
  	    }
	    
            
            // enact changes made by legacy file feature    
            if (!(design is DesignPart)) // "HACK" to change "weird legacy layer doc"
                DesignSponsor.importLegacyLayers(this, design, entity);

            DesignConfigurationContext  designConfig = design.getConfigurationContext();
            // Applies the legacy hidden information to the design's configuration context once the
            // rest of the design is in place.
            designConfig.importLegacyHiddenInformation();

            // Only parts are regenerated, and only when shouldRegen allows it. The regeneration is
            // forced before regenerate is called.
            bool regen = design is DesignPart;
            if (regen)
            {
                if (shouldRegen())
                {
                    design.forceRegeneration();
                    design.regenerate(null);
                }
            }

            //  Import ap203CM data
            RoseObject product = entity.getObject("product");
            // AP203 CM data is imported only when the product entity exists and its entity name is
            // "product", compared case-insensitively.
            if ((product != null)
            && (String.Equals(product.name, "product", StringComparison.OrdinalIgnoreCase)))
            {
                design.setProduct(getConverter().getAP203CMConversionHelper().importAP203CMData(product));
             }


	    // reset import is finished
            com.renvonix.parametrics.rose.ParameterTableSponsor.
		setImportingDesignTable(false);

	    // The same design instance taken from the workspace is returned as the imported object.
	    return design;

	}

        /// <summary>
        /// shouldRegen determines if we should regenerate a design.
        /// </summary>
        public virtual bool shouldRegen()
        {
            DesignWorkspaceSponsor workspaceSponsor =
                (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
            String stepFileVersion = (String)workspaceSponsor.getCurrentImportWorkspace().getProperty("stepFileVersion");
            // Regenerates only when the workspace sponsor agrees and the workspace has no
            // stepFileVersion property or one equal to this exact version string, compared
            // case-insensitively.
            return workspaceSponsor.shouldRegen() && (stepFileVersion == null || String.Equals(stepFileVersion, "PRODUCTVERSION 0,0,5,85", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// getLastValidState returns the state in the provided collection that is valid, and not a sketch
        /// definition state.
        /// </summary>
        /// <param name="design">The design to check</param>
        /// <returns>The last valid state in the list.</returns>
        public static com.renvonix.design.server.DesignState getLastValidState(
            com.renvonix.design.server.Design design)
        {
            com.fenvovio.jgl.Sequence states = design.getAllStates();
            // Walks the states backwards from the end, so the first match found is the latest
            // qualifying state.
            for (int i = states.size() - 1; i >= 0; i--)
            {
                com.renvonix.design.server.DesignState state =
                    (com.renvonix.design.server.DesignState)states.at(i);
                // Skips null states, states with errors, and states that define a sketch or
                // reference geometry.
                if (state != null && isStateValid(state) &&
                    !(state.definesSketch() || state.definesRefGeometry()))
                {
                    return state;
                }
            }
            // Returned when the design has no states or none of them qualifies.
            return null;
        }

        /// <summary>
        /// Returns if the state is valid.
        /// </summary>
        /// <param name="state">The state in question.</param>
        /// <returns>True if the state is valid, false otherwise.</returns>
        public static bool isStateValid(com.renvonix.design.server.DesignState state)
        {
                // A null state counts as invalid, just like a state with errors.
                return !(state == null || state.hasErrors());
        }

        /// <summary>
        /// Looks up the sponsor for the converter's root object. It returns that sponsor's codepage
        /// when it is an EngineeringWorkspaceSponsor, and 0 otherwise.
        /// </summary>
        public int getWorkspaceCodepage()
        {
            String rootObject = getConverter().getRootObject();
            com.renvonix.rose.ConversionSponsor sponsor = getConversionSponsor
                (rootObject);
            return (sponsor is EngineeringWorkspaceSponsor)
                ? ((EngineeringWorkspaceSponsor) sponsor).getWorkspaceCodepage()
                : 0;
        }
    }


}
