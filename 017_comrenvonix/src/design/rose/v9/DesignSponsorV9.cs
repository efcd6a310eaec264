/*
 * Rebuilds a design from a stored rose entity during import, filling the design owned by the
 * current import workspace rather than creating a new one. importObject fixes the order of work:
 * it links or keeps the parameter table, rebuilds the GUID table, recreates states from their
 * operations, and adds section views. It then calls the subclass's importDesign, and afterwards
 * restores annotations, redlines and ID counters, regenerates parts when allowed, and sets the
 * product. The parameter-table importing flag is set at the start and cleared near the end, so
 * table imports triggered in between see it. Export does nothing.
 */
using System;
using com.renvonix.rose;
using com.renvonix.constraint.server;
using com.renvonix.dcm;
using com.renvonix.design.rose;

using com.renvonix.engineering;
using com.renvonix.drawing;
using com.renvonix.drawing.rose;

namespace com.renvonix.design.rose.v9
{
    /// <summary>
    /// Subclasses supply importDesign. importObject calls it after the parameter table, GUIDs,
    /// states and section views are in place, and before annotations, counters, regeneration and
    /// the product are handled.
    /// </summary>
    public abstract class DesignSponsorV9 : ConversionSponsor
    {
        /// @roseuidp 3AF5E9600310 3AF5E9630327
        public abstract void importDesign( RoseObject entity, com.renvonix.design.server.Design design );

        /// @roseuidp 3F17B52E00A7 3F17B69F0222
        public DesignSponsorV9( STEPConverter converter, java.lang.Class sponsorClass, string entityName )
            : base(converter, sponsorClass, entityName)
        {
        }

        /// @roseuidp 3F17B3EB03BE 3F17B3FA0025
        public sealed override void exportObject( RoseObject entity, Object source )
        {
        }

        /// @roseuidp 3F17B40D00A2 3F17BAB90119
        public sealed override Object importObject( RoseObject entity )
        {
            // The target design comes from the workspace currently being imported, so the design
            // workspace sponsor must already have opened that import before this method runs.
            DesignWorkspaceSponsor workspaceSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
            com.renvonix.design.server.Design design = workspaceSponsor.getCurrentImportWorkspace().getOwnedDesignLocal();
            // Set before any sub-object is imported, so parameter-table imports triggered through
            // getImportObject below see the flag. It is cleared only just before the final
            // section-view body update.
            com.renvonix.parametrics.rose.ParameterTableSponsor.setImportingDesignTable(true);
            // Without a stored table, the design's existing table is kept in currentTable. With
            // one, the stored entity is force-associated with the design's own table, so later
            // references to it resolve to that table.
            if ((entity.getObject("parameterTable")) == null)
            {
                currentTable = design.getParameterTable();
            }
            else
            {
                forceAssociation(entity.getObject("parameterTable"), design.getParameterTable());
            }
            // The GUID map is two parallel aggregates: index i of guidMapGuids pairs with index i
            // of guidMapComponents. If either aggregate is missing, the whole map is skipped.
            RoseAggregate guidGuidArray = entity.getAggregate("guidMapGuids");
            RoseAggregate guidComponentArray = entity.getAggregate("guidMapComponents");
            if (guidGuidArray != null && guidComponentArray != null)
            {
                // The loop count comes from the GUID list only, so the component list is read at
                // the same indices and needs at least as many entries.
                int numGuids = guidGuidArray.getCount();

                for (int i = 0; i < numGuids; i++)
                {
                    RoseObject item = guidComponentArray.getObject(i);
                    // Each component item is a select wrapper: its attribute name picks the member
                    // entity holding the real object. That object is imported and cast to IRemote
                    // before being keyed by the parsed GUID.
                    string attribute = item.getAttribute();
                    RoseObject entObj = item.getObject(attribute);
                    Object importObject = getImportObject(entObj);

                    com.renvonix.utils.Guid guid = new com.renvonix.utils.Guid(guidGuidArray.getString(i));
                    design.addToGuidTable((com.renvonix.net.IRemote)importObject, guid);
                }
            }

            // Used below to decode state names. It is 0 when the converter's root sponsor is not
            // an engineering workspace sponsor.
            int codepage = getWorkspaceCodepage();

            RoseAggregate stateArray = entity.getAggregate("states");
            RoseObject currentState = entity.getObject("currentState");
            // Holds the rebuilt state that matches the stored currentState entity. It is applied
            // only after every state has been created.
            com.renvonix.design.server.DesignState importedCurrentState = null;
            if (stateArray != null)
            {
                int numStates = stateArray.getCount();
                for (int i = 0; i < numStates; i++)
                {
                    RoseObject stateObject = stateArray.getObject(i);
                    RoseObject opObject = stateObject.getObject("operation");

                    com.renvonix.design.ops.DesignOperation operation = (com.renvonix.design.ops.DesignOperation)getImportObject(opObject);
                    // A state whose operation cannot be imported is reported and skipped. The
                    // rebuilt state list can then be shorter than the stored one, and that state
                    // can never become current.
                    if (operation == null)
                    {
                        com.renvonix.utils.ErrorHandling.errorFound("Operation not found!");
                        continue;
                    }

                    string n = stateObject.getString("name", codepage);

                    // Create the state in the design using the operation
                    // and add this state to the design (do an addState w/o RCR for this)
                    com.renvonix.design.server.DesignState designState = design.newCurrentState(operation, n);

                    // Force the rose association to the regenerated part
                    forceAssociation(stateObject, designState);

                    // The match compares stored entities, not names, so two states with the same
                    // name cannot be confused.
                    if (currentState != null && (stateObject.equals(currentState)))
                    {
                        importedCurrentState = designState;
                    }

                }
            }

            // If no stored state matched, setCurrentState is not called and the design keeps the
            // current state that the newCurrentState calls left behind.
            if (importedCurrentState != null)
            {
                design.setCurrentState(importedCurrentState);
            }

            RoseAggregate sectionViewArray = entity.getAggregate("sectionViews");
            if (sectionViewArray != null)
            {
                int numViews = sectionViewArray.getCount();
                for (int i = 0; i < numViews; i++)
                {
                    // Views that fail to import are skipped. Every imported view gets a fresh
                    // indexed name built from a localized base string, so stored view names are
                    // not kept.
                    DesignSectionView sectionView = (DesignSectionView)getImportObject(sectionViewArray.getObject(i));
                    if (sectionView == null) continue;
                    sectionView.setName(design.getIndexedNewSectionViewName(com.renvonix.executive.locale.LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_SECTIONVIEW")));
                    design.addSectionView(sectionView);
                }
            }

            //Still have to add to designedges since design constructor does not handle the edgelayer surfaces for EdgeSegmentInserts
            for (com.fenvovio.jgl.ForwardIterator stateEnum = design.getAllStates().start(); !(stateEnum.atEnd()); )
            {
                com.renvonix.design.server.DesignState designState = (com.renvonix.design.server.DesignState)stateEnum.nextElement();

                IDesignOperation opObj = designState.getOperation();

                // Only insert-surface operations are handled here. Their surface is stamped with
                // the ID of the state that owns the operation, linking each inserted surface to
                // its state.
                if (opObj is IInsertSurfaceOperation)
                {
                    com.renvonix.design.ops.InsertSurfaceOperation insSurfaceOp = (com.renvonix.design.ops.InsertSurfaceOperation)opObj;
                    com.renvonix.design.server.DesignSurface designSurface = (com.renvonix.design.server.DesignSurface)insSurfaceOp.getSurface();
                    designSurface.setStateID(designState.getStateID());
                }
            }

            // Runs only after the loops above, so the subclass can rely on the states, section
            // views and GUID table already existing in the design.
            importDesign(entity,design);

            int declassifiedConfigurationID = entity.getInteger("declassifiedConfigurationId");
            design.setDeclassifiedConfigurationID(new java.lang.Integer(declassifiedConfigurationID));

            // The active configuration's current section view becomes the design's current one. It
            // is kept in a local so that the same view gets its bodies updated at the very end,
            // after any regeneration.
            DesignSectionView tmpActiveSectionView = design.getActiveConfiguration().getCurrentSectionView();
            design.setCurrentSectionView(tmpActiveSectionView);

            RoseAggregate annotationArray = entity.getAggregate("annotations");
            if (annotationArray != null)
            {
                int numAnnotations = annotationArray.getCount();
                for (int i = 0; i < numAnnotations; i++)
                {
                    RoseObject item = annotationArray.getObject(i);
                    com.renvonix.engineering.server.AnnotationHolder tmpAnn =
                        (com.renvonix.engineering.server.AnnotationHolder)getImportObject(item);
                    // Holders whose inner annotation failed to import are dropped rather than
                    // added empty.
                    if (tmpAnn != null && tmpAnn.getAnnotation() != null)
                    {
                        design.addAbstractAnnotationHolder(tmpAnn);
                    }
                }
            }
            RoseAggregate redlineArray = entity.getAggregate("redlines");
            if (redlineArray != null)
            {
                int numRedlines = redlineArray.getCount();
                for (int i = 0; i < numRedlines; i++)
                {
                    RoseObject item = redlineArray.getObject(i);
                    com.renvonix.engineering.server.RedlineHolder tmpRedline =
                            (com.renvonix.engineering.server.RedlineHolder)getImportObject(item);
                    // Redlines go into the same abstract-annotation-holder list as annotations,
                    // and use the same empty-holder check.
                    if (tmpRedline != null && tmpRedline.getRedline() != null)
                    {
                        design.addAbstractAnnotationHolder(tmpRedline);
                    }
                }
            }

            // A stored counter of 0 counts as absent and leaves the design's own counter
            // untouched. Any other value, for example 42, is passed to the override call. The
            // sketch and configuration counters below follow the same rule.
            int stateIDCounter = entity.getInteger("stateIDCounter");
            if (stateIDCounter != 0)
            {
                design.overrideStateIDCounter(stateIDCounter);
            }

            int sketchIDCounter = entity.getInteger("sketchIDCounter");
            if (sketchIDCounter != 0)
            {
                design.overrideSketchIDCounter(sketchIDCounter);
            }

            int configurationIDCounter = entity.getInteger("configurationIDCounter");
            if (configurationIDCounter != 0)
            {
                design.overrideConfigurationIDCounter(configurationIDCounter);
            }

            // Regeneration happens only for DesignPart designs and only when shouldRegen agrees.
            // forceRegeneration is called first, then regenerate with a null argument.
            bool designIsPart = (design is com.renvonix.design.server.DesignPart);
            if (designIsPart == true && shouldRegen())
            {
                design.forceRegeneration();
                design.regenerate(null);
            }

            // The product is imported through the converter's AP203 configuration-management
            // helper only when the stored entity's name equals "product", ignoring case. Otherwise
            // the design's product is not set here.
            RoseObject prod = entity.getObject("product");
            if (prod != null && String.Equals(prod.name, "product", StringComparison.OrdinalIgnoreCase))
            {
                design.setProduct(getConverter().getAP203CMConversionHelper().importAP203CMData(prod));
            }
            // Cleared before updateSectionViewBodies, so that final update runs with the flag off.
            com.renvonix.parametrics.rose.ParameterTableSponsor.setImportingDesignTable(false);
            design.updateSectionViewBodies(tmpActiveSectionView);
            return design;
        }

        /// <summary>
        /// Assigned only when the stored entity has no parameterTable reference; it then holds the
        /// design's own table.
        /// </summary>
        private com.renvonix.parametrics.server.ParameterTable currentTable = null;

        private com.renvonix.dcm.DimensionSystemAdapterXYZ importedConstraintContext = null;

        /// @roseuidp 3F69D92F033A 3F69D9E402F3
        public virtual void importConfigurations( string aggregateConstant, string activeConfigurationConstant, RoseObject entity, com.renvonix.design.server.Design design )
        {
            // Rebuilds configurations from the aggregate named by aggregateConstant, one per
            // element, from the stored name, id, lock, colour and sync values. It then activates
            // the one whose entity equals the entity referenced by activeConfigurationConstant.
            com.renvonix.design.server.DesignConfigurationContext configContext = design.getConfigurationContext();
            com.renvonix.design.server.DesignConfiguration activeConfig = null;

            RoseAggregate linesArray = entity.getAggregate( aggregateConstant );
            RoseObject activeLayer = entity.getObject( activeConfigurationConstant );
            if (linesArray != null )
            {
                int numStates = linesArray.getCount();
                for (int i = 0; i < numStates; i++)
                {
                    RoseObject configObject = linesArray.getObject(i);
                    string configName = configObject.getString("name");
                    int configID = configObject.getInteger("id");
                    int localSetting = configObject.getInteger("localControlSetting");
                    localSetting = 2;
                    int customLocks = configObject.getInteger("customLocks");
                    int defaultColor = configObject.getInteger("defaultColor");
                    int inSync      = configObject.getInteger("inSyncWithActiveConfig");

                    com.renvonix.design.server.DesignConfiguration configuration = configContext.newConfiguration(configName, new java.lang.Integer(configID), localSetting, customLocks, false, defaultColor, null, inSync);
                    forceAssociation(configObject, configuration);

                    if (activeLayer != null && (configObject.equals(activeLayer)))
                    {
                        activeConfig = configuration;
                    }
                }
                // Activation waits until every configuration exists. The design's owner is then
                // cast to DesignWorkspace and asked to synchronize its active-configuration
                // topology context.
                if (activeConfig != null)
                {
                    configContext.setActiveConfiguration(activeConfig);
                    ((com.renvonix.design.server.DesignWorkspace)design.getOwner()).synchronizeActiveConfigTopologyContext();
                }
            }
            // The global control setting is applied even when the configuration aggregate is
            // absent.
            int globalLocks = entity.getInteger("globalControlSetting");
            configContext.setGlobalControlSetting(globalLocks,null);
        }

        /// @roseuidp 3F8BB27500B6 3F8BB3190347
        public static void importLegacyLayers( ConversionSponsor sponsor, com.renvonix.design.server.Design design, RoseObject entity )
        {
            // Builds a temporary ConfigurationContext from the stored layers and hands it to the
            // design's configuration context through importLayerInformation.
            RoseAggregate layerArray = entity.getAggregate( "layers" );

            //JDesign always had extra layers,the default plus the active if not default.
            //Also no design *must* have active layer since it came from old design.
            //Create a default with all layers, then set the current layer from the old design.
            if ( layerArray != null )
            {
                int numLayers = layerArray.getCount();
                com.renvonix.engineering.server.ConfigurationContext tmpLayerContext = new com.renvonix.engineering.server.ConfigurationContext();
                // Element 0 is treated as the default layer. Its inhabitants, name and display
                // settings are copied onto the new context's own default configuration instead of
                // adding the imported object. Elements from index 1 onward are added as they are.
                com.renvonix.engineering.server.Configuration tmpDefaultLayer = (com.renvonix.engineering.server.Configuration)sponsor.getImportObject(layerArray.getObject(0));
                com.renvonix.engineering.server.Configuration oldDefaultLayer = tmpLayerContext.getDefaultConfiguration();
                oldDefaultLayer.modifyConfiguration(tmpDefaultLayer.getInhabitants(), tmpDefaultLayer.getName(),tmpDefaultLayer.isHidden(),
                                                    tmpDefaultLayer.isLocked(),tmpDefaultLayer.getColor(),tmpDefaultLayer.getLinePattern(),
                                                    tmpDefaultLayer.getComment());

                for ( int i = 1; i < numLayers; i++ )
                {
                    com.renvonix.engineering.server.Configuration importConfig = (com.renvonix.engineering.server.Configuration)sponsor.getImportObject(layerArray.getObject(i));
                    tmpLayerContext.addConfiguration(importConfig);
                }
                com.renvonix.engineering.server.Configuration activeConfig =
                    (com.renvonix.engineering.server.Configuration)sponsor.getImportObject(entity.getObject("currentLayer"));

                // If the stored current layer is the default, the imported object was never added
                // to the context. The context's own default, now carrying the copied settings, is
                // made current instead.
                if (activeConfig == tmpDefaultLayer)
                {
                    activeConfig = oldDefaultLayer;
                }
                tmpLayerContext.setCurrentConfiguration(activeConfig);

                com.renvonix.design.server.DesignConfigurationContext tmpConfigContext = design.getConfigurationContext();
                tmpConfigContext.importLayerInformation( tmpLayerContext );
            }
        }

        /// @roseuidp 3F8B99780205 3F8B99820173
        public virtual bool shouldRegen()
        {
            // Returns true only when the workspace sponsor allows regeneration and the imported
            // workspace either has no stepFileVersion property or one equal, ignoring case, to the
            // literal below. Any other recorded version turns regeneration off.
            DesignWorkspaceSponsor wss = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");

            String version = (String) wss.getCurrentImportWorkspace().getProperty("stepFileVersion");
            if (!wss.shouldRegen() || (version != null && !String.Equals(version, "PRODUCTVERSION 0,0,5,85", StringComparison.OrdinalIgnoreCase)))
               return (false);
            else
                return (true);

        }

        /// @roseuidp 3F64A94C0144 3F64A9C8014F
        public static bool isStateValid( com.renvonix.design.server.DesignState state )
        {
            // A null state counts as invalid, as does any state reporting errors.
            if ( state == null || state.hasErrors())
            {
               return false;
            }
            return true;
        }

        /**
         * Retrieves the design workspace codepage
         * */
        public int getWorkspaceCodepage()
        {
            // Note that this code path will hit the non-Remote sponsors in cases where we are
            // migrating from JDesign since the root Sponsor is not the Remote Sponsor of that type
            // which implements this function call

            // We could implement this also on the non-Remote sponsors but since they are not used
            // for converting from JDesign and are copied from there, we could potentially miss the
            // actual implementation for handling the stuff

            // Since JDesign never really depends on only the codepage for the stringDecode() function
            // and always verifies string validity before decoding. So the method still worked and it
            // never really depended on the workspace codepage. As long as we always ensure we are not
            // overriding stringDecode() and always go through the RoseObject
            String rootName = getConverter().getRootObject();
            // The root sponsor is found by the converter's root object name. Only an
            // EngineeringWorkspaceSponsor supplies a real codepage.
            ConversionSponsor tmpSponsor = getConversionSponsor(rootName);
            if (tmpSponsor is EngineeringWorkspaceSponsor)
            {
                return ((EngineeringWorkspaceSponsor)tmpSponsor).getWorkspaceCodepage();
            }
            else
            {
                // If we get here then we are using the non-Remote Sponsors to convert, typically
                // you hit this path if the root sponsor is say a JDesignWorkspace
                return 0;
            }
        }
    }
}
