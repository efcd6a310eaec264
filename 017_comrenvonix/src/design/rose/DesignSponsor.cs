/*
 * Converts a Design to and from STEP entities and writes extra binary streams into the workspace
 * root storage. exportObject puts the guid table, name, parameter table, states, ID counters,
 * library, annotations, redlines and section views on the entity, then calls the subclass hook
 * exportDesign and writes the light configuration stream. importObject fills the design already
 * owned by the DesignWorkspace sponsor's import workspace in a fixed order: parameter table, guid
 * table, states, section views, importDesign, configuration id, annotations, counters, color
 * migration, optional regeneration, product and section view bodies. Each binary export builds a
 * MemoryStream, converts it to unsigned bytes and writes one named stream, reporting failures
 * instead of throwing. The nested aggregate functions turn guid table entries into union wrappers
 * and strings.
 */
using com.renvonix.engineering;
using com.renvonix.design.ops;
using com.renvonix.design.server;

namespace com.renvonix.design.rose {
	/// <summary>
	/// Subclasses supply only exportDesign and importDesign; the sealed exportObject and
	/// importObject call these hooks partway through, so the shared attributes are always handled
	/// first and subclasses cannot reorder them.
	/// </summary>
	public abstract class DesignSponsor : com.renvonix.rose.ConversionSponsor {
		private com.renvonix.dcm.DimensionSystemAdapterXYZ importedConstraintContext = null;
		/// <summary>
		/// Set during import only when the entity has no parameterTable attribute, and then it
		/// points at the design's own existing table.
		/// </summary>
		private com.renvonix.parametrics.server.ParameterTable currentTable;
		[com.ms.vjsharp.cor.JavaFlags(1028)]
		public abstract void exportDesign(com.renvonix.rose.RoseObject entity, com.renvonix.design.server.Design design);
		[com.ms.vjsharp.cor.JavaFlags(1028)]
		public abstract void importDesign(com.renvonix.rose.RoseObject entity, com.renvonix.design.server.Design design);
		public DesignSponsor(com.renvonix.rose.STEPConverter converter, java.lang.Class sponsorClass, string entityName) : base(converter, sponsorClass, entityName) {
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void computeSectionView(com.renvonix.design.server.Design design, DesignSectionView sectionView) {
			design.updateSectionViewBodies(sectionView);
		}
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public sealed override void exportObject(com.renvonix.rose.RoseObject entity, object source) {
			// The source must be a Design; any other type makes this cast throw before anything is
			// written.
			com.renvonix.design.server.Design inputDesign = (com.renvonix.design.server.Design) source;
			// The guid table comes back as pairs of (instance, guid); the loop below splits them
			// into two parallel sequences so that index i in both describes the same entry, which
			// importObject relies on when it pairs them again by position.
			com.fenvovio.jgl.Sequence guidMap = inputDesign.getAllGuidTableEntries();
			com.fenvovio.jgl.Sequence guids = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Sequence instances = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.ForwardIterator iterator = guidMap.start();
			while (!iterator.atEnd()) {
				com.fenvovio.jgl.Pair nextPair = ((com.fenvovio.jgl.Pair)iterator.nextElement());
				instances.add(nextPair.first);
				guids.add(nextPair.second);
			}
			com.renvonix.rose.STEPConverter converter = this.getConverter();
			// Each instance is wrapped by OperationTargetAggregateFunction in an
			// OperationTargetType union object, while GuidStringAggregateFunction turns each guid
			// into a string; both aggregates keep the same order and length.
			com.renvonix.rose.RoseAggregate guidMapComponents = this.newExportAggregate("OperationTargetType", instances, new OperationTargetAggregateFunction(this, converter));
			com.renvonix.rose.RoseAggregate guidMapGuids = this.newExportAggregate("String", guids, new GuidStringAggregateFunction(this));
			entity.putAggregate(guidMapComponents, "guidMapComponents");
			entity.putAggregate(guidMapGuids, "guidMapGuids");
			entity.putString(inputDesign.getName(), "name");
			// The parameter table is exported as its own entity and linked here; importObject
			// binds that entity to the design's existing table instead of creating a new one.
			com.renvonix.rose.RoseObject parameterTable = this.getExportObject(inputDesign.getParameterTable());
			entity.putObject(parameterTable, "parameterTable");
			entity.putAggregate(this.newExportAggregate("DesignState", inputDesign.getAllStates()), "states");
			entity.putObject(this.getExportObject(inputDesign.getCurrentStateLocal()), "currentState");
			// The four ID counters are stored so that importObject can hand them back to the
			// design through its override calls; import treats a stored 0 as "leave the counter
			// alone".
			entity.putInteger(inputDesign.getStateIDCounter(), "stateIDCounter");
			entity.putInteger(inputDesign.getSketchIDCounter(), "sketchIDCounter");
			entity.putInteger(inputDesign.getConfigurationIDCounter(), "configurationIDCounter");
			entity.putInteger(inputDesign.getSectionViewIDCounter(), "sectionViewIDCounter");
			// The block definition library, annotation holders, redline holders and section views
			// are each exported as an aggregate of entities of the named type.
			entity.putAggregate(this.newExportAggregate("BlockDefinition", inputDesign.getDefinitions().getDefinitions()), "library");
			entity.putAggregate(this.newExportAggregate("AnnotationHolder", inputDesign.getAllAnnotationHolders()), "annotations");
			entity.putAggregate(this.newExportAggregate("RedlineHolder", inputDesign.getAllRedlineHolders()), "redlines");
            entity.putAggregate(this.newExportAggregate("DesignSectionView", inputDesign.getSectionViews()), "sectionViews");
			// Subclass-specific data goes onto the same entity after all shared aggregates.
			this.exportDesign(entity, inputDesign);
			// Writes the separate LIGHT_CONFIGURATION_DATA stream; it returns silently when there
			// is no root storage and reports rather than throws on failure, so export of the
			// entity continues either way.
			this.exportLightDesignConfigurations(inputDesign);
			// With design configurations allowed, the active configuration's id is stored;
			// otherwise the design's own declassified id is. importObject reads this one attribute
			// back into setDeclassifiedConfigurationID in both cases.
			if (DesignWorkspaceSponsor.getMayUseDesignConfigurations()) {
				entity.putInteger(inputDesign.getActiveConfiguration().getId().intValue(), "declassifiedConfigurationId");
			}
			else {
				entity.putInteger(inputDesign.getDeclassifiedConfigurationID().intValue(), "declassifiedConfigurationId");
			}
			// The product data is exported through the converter's AP203 CM helper; import only
			// reads it back when the stored entity is named "product".
			com.renvonix.rose.RoseObject productCM = this.getConverter().getAP203CMConversionHelper().exportAP203CMData(inputDesign.getProduct(), null);
			entity.putObject(productCM, "product");
		}
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public sealed override object importObject(com.renvonix.rose.RoseObject entity) {
			// The design is not created here: it is the one already owned by the workspace the
			// DesignWorkspace sponsor is currently importing, so that sponsor must have started
			// its import before this runs.
			DesignWorkspaceSponsor sponsor = (DesignWorkspaceSponsor) this.getConversionSponsor("DesignWorkspace");
			com.renvonix.design.server.Design design = sponsor.getCurrentImportWorkspace().getOwnedDesignLocal();
			// This static flag on ParameterTableSponsor stays raised for the whole import and is
			// lowered again only after the product has been read.
			com.renvonix.parametrics.rose.ParameterTableSponsor.setImportingDesignTable(true);
			// Without a saved parameter table the design's existing table is kept in currentTable;
			// with one, the saved entity is associated with that same existing table rather than
			// imported as a new object.
			if (entity.getObject("parameterTable") == null) {
				this.currentTable = design.getParameterTable();
			}
			else {
				this.forceAssociation(entity.getObject("parameterTable"), design.getParameterTable());
			}
			com.renvonix.rose.RoseAggregate guids = entity.getAggregate("guidMapGuids");
			com.renvonix.rose.RoseAggregate guidMapInstances = entity.getAggregate("guidMapComponents");
			// The guid table is rebuilt only when both aggregates exist; the count comes from the
			// guid strings and entry i of each aggregate is paired, matching the parallel layout
			// written on export.
			if (guids != null && guidMapInstances != null) {
				int count = guids.getCount();
				int i;
				for (i = 0; i < count; i++) {
					com.renvonix.rose.RoseObject explicitGuidObject = guidMapInstances.getObject(i);
					// Each component is an OperationTargetType union wrapper; the attribute name
					// it reports (such as "_DesignPlane" from export) is used to read the wrapped
					// entity out of it.
					string explicitGuidObjectType = explicitGuidObject.getAttribute();
					com.renvonix.rose.RoseObject explicitInstance = explicitGuidObject.getObject(explicitGuidObjectType);
					// The resolved object is cast to IRemote below, so every guid-mapped instance
					// must implement it or the import throws.
					object explicitImportedInstance = this.getImportObject(explicitInstance);
					com.renvonix.utils.Guid explicitGuid = new com.renvonix.utils.Guid(guids.getString(i));
					design.addToGuidTable((com.renvonix.net.IRemote) explicitImportedInstance, explicitGuid);
				}
			}
			// Codepage used to decode the saved state names; it is 0 when the converter's root
			// sponsor is not an EngineeringWorkspaceSponsor.
			int stringCodepage = this.getWorkspaceCodepage();
			com.renvonix.rose.RoseAggregate states = entity.getAggregate("states");
			com.renvonix.rose.RoseObject currentState = entity.getObject("currentState");
			com.renvonix.design.server.DesignState currState = null;
			// States are rebuilt in aggregate order by creating a new current state from each
			// imported operation; a state whose operation cannot be resolved is reported through
			// errorFound and skipped, so later states still import.
			if (states != null) {
				int stateCount = states.getCount();
				int i;
				for (i = 0; i < stateCount; i++) {
					com.renvonix.rose.RoseObject stateObject = states.getObject(i);
					com.renvonix.rose.RoseObject operationObject = stateObject.getObject("operation");
					com.renvonix.design.ops.DesignOperation importedOperation = (com.renvonix.design.ops.DesignOperation) this.getImportObject(operationObject);
					if (importedOperation == null) {
						com.renvonix.utils.ErrorHandling.errorFound("Operation not found!");
					} else {
						string name = stateObject.getString("name", stringCodepage);
						com.renvonix.design.server.DesignState state = design.newCurrentState(importedOperation, name);
						// Associating the saved state entity with the new state lets other
						// entities that refer to it resolve to this object.
						this.forceAssociation(stateObject, state);
						// The saved current state is found by comparing entities; only a state
						// that was actually created can be chosen.
						if (currentState != null && stateObject.equals(currentState)) {
							currState = state;
						}
					}
				}
			}
			// setCurrentState is applied only when the saved current-state entity matched an
			// imported state; otherwise the design keeps whatever current state the last
			// newCurrentState call left.
			if (currState != null) {
				design.setCurrentState(currState);
			}
            // Kept outside the block because the section view ID counter falls back to this count
            // when no counter was saved.
            int numberOfSectionViews = 0;
            com.renvonix.rose.RoseAggregate sectionViews = entity.getAggregate("sectionViews");
            if (sectionViews != null) {
                numberOfSectionViews = sectionViews.getCount();
                for (int i = 0; i < numberOfSectionViews; i++) {
                    com.renvonix.rose.RoseObject svObject = sectionViews.getObject(i);
                    DesignSectionView sectionView = (DesignSectionView)this.getImportObject(svObject);
                    // Section views are inserted at their saved index, so their order matches the
                    // export order.
                    design.insertSectionView(i, sectionView);
                }
            }
			// Every surface made by an insert-surface operation is stamped with the ID of the
			// state that owns the operation; this runs after all states exist so each state has
			// its final ID.
			com.fenvovio.jgl.ForwardIterator iterator = design.getAllStates().start();
			while (!iterator.atEnd()) {
				com.renvonix.design.server.DesignState state = (com.renvonix.design.server.DesignState)iterator.nextElement();
				IDesignOperation op = state.getOperation();
				if (op is IInsertSurfaceOperation) {
					com.renvonix.design.ops.InsertSurfaceOperation iso = (com.renvonix.design.ops.InsertSurfaceOperation) op;
					com.renvonix.design.server.DesignSurface dpe = (com.renvonix.design.server.DesignSurface) iso.getSurface();
					dpe.setStateID(state.getStateID());
				}
			}
			// Subclass import runs after states and section views are set up, and may create
			// configurations through importConfigurations before the active configuration is
			// queried below.
			this.importDesign(entity, design);
			int declassifiedId = entity.getInteger("declassifiedConfigurationId");
			design.setDeclassifiedConfigurationID(new java.lang.Integer(declassifiedId));
			// The current section view is taken from the active configuration after importDesign,
			// and the same view is passed to computeSectionView at the end.
			DesignSectionView currentSectionView = design.getActiveConfiguration().getCurrentSectionView();
			design.setCurrentSectionView(currentSectionView);
			// An annotation holder is added only when it resolves and actually holds an
			// annotation; other entries are dropped without a report.
			com.renvonix.rose.RoseAggregate annotations = entity.getAggregate("annotations");
			if (annotations != null) {
				int annotationCount = annotations.getCount();
				int i;
				for (i = 0; i < annotationCount; i++) {
					com.renvonix.rose.RoseObject aO = annotations.getObject(i);
					com.renvonix.engineering.server.AnnotationHolder ah = (com.renvonix.engineering.server.AnnotationHolder) this.getImportObject(aO);
					if (ah != null && ah.getAnnotation() != null) {
						design.addAbstractAnnotationHolder(ah);
					}
				}
			}
			// Redline holders are added through the same addAbstractAnnotationHolder call as
			// annotation holders, under the same rule that the holder and its redline must both be
			// present.
			com.renvonix.rose.RoseAggregate redlines = entity.getAggregate("redlines");
			if (redlines != null) {
				int redlineCount = redlines.getCount();
				int i;
				for (i = 0; i < redlineCount; i++) {
					com.renvonix.rose.RoseObject aO = redlines.getObject(i);
					com.renvonix.engineering.server.RedlineHolder rh = (com.renvonix.engineering.server.RedlineHolder) this.getImportObject(aO);
					if (rh != null && rh.getRedline() != null) {
						design.addAbstractAnnotationHolder(rh);
					}
				}
			}
			// A stored counter of 0 leaves the design's own counter unchanged; any other value
			// overrides it.
			int stateIDCounter = entity.getInteger("stateIDCounter");
			if (stateIDCounter != 0) {
				design.overrideStateIDCounter(stateIDCounter);
			}
			int sketchIDCounter = entity.getInteger("sketchIDCounter");
			if (sketchIDCounter != 0) {
				design.overrideSketchIDCounter(sketchIDCounter);
			}
			int configIDCounter = entity.getInteger("configurationIDCounter");
			if (configIDCounter != 0) {
				design.overrideConfigurationIDCounter(configIDCounter);
			}
            // Unlike the other counters, a zero section view counter still overrides, using the
            // section view count plus one: three imported views and a stored 0 set the counter to
            // 4.
            int sectionViewIDCounter = entity.getInteger("sectionViewIDCounter");
            if (sectionViewIDCounter != 0) {
                design.overrideSectionViewIDCounter(sectionViewIDCounter);
            } else {
                design.overrideSectionViewIDCounter(numberOfSectionViews + 1);
            }
			// Copies flagged legacy surface colors into every configuration before the optional
			// regeneration below.
			this.migratePreV12SurfaceColorsToConfigurations(design);
			//Force regeneration if the import occurs to the part document
			if ((design is DesignPart) && this.shouldRegen()) {
				design.forceRegeneration();
				design.regenerate(null);
			}
			com.renvonix.rose.RoseObject product = entity.getObject("product");
			// The product is imported only when the entity exists and its name is "product",
			// compared ignoring case.
			if (product != null && com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(product.name, "product")) {
				design.setProduct(this.getConverter().getAP203CMConversionHelper().importAP203CMData(product));
			}
			com.renvonix.parametrics.rose.ParameterTableSponsor.setImportingDesignTable(false);
			com.renvonix.engineering.IEngineeringSession session = this.getConverter().getTargetSession().getRootSession();
			// Section view bodies are computed for every design except a DesignPart whose root
			// session is a drawing session.
			if (!(design is com.renvonix.design.server.DesignPart && session is com.renvonix.drawing.IDrawingSession)) {
				this.computeSectionView(design, currentSectionView);
			}
			return design;
		}
		/// <summary>
		/// For every state whose operation is an InsertSurfaceOperation flagged for migration,
		/// copies the operation's color, edge color and reflectivity into each configuration of the
		/// design as color properties keyed by that state's ID.
		/// </summary>
		private void migratePreV12SurfaceColorsToConfigurations(com.renvonix.design.server.Design design) {
			com.renvonix.design.server.DesignConfigurationContext dcc = design.getConfigurationContext();
			com.fenvovio.jgl.Sequence configurations = dcc.getConfigurations();
			com.fenvovio.jgl.Sequence allStates = design.getAllStates();
			//for each design state
			java.util.Enumeration iterStates = allStates.elements();
			while (iterStates.hasMoreElements()) {
				com.renvonix.design.server.DesignState state = (com.renvonix.design.server.DesignState) iterStates.nextElement();
				IDesignOperation operation = state.getOperation();
				if (operation is com.renvonix.design.ops.InsertSurfaceOperation) {
					//if the target surface requires migration of color data
					com.renvonix.design.ops.InsertSurfaceOperation iso = (com.renvonix.design.ops.InsertSurfaceOperation) operation;
					if (iso.getMustMigratePreV12ColorData()) {
						// The flag is cleared before copying, so a second call skips this
						// operation even though the configurations were already written.
						iso.setMustMigratePreV12ColorData(false);
						// A color or edge color of 0 counts as not overridden; when both are 0
						// nothing is written for this state, not even reflectivity.
						int color = iso.getColor();
						int edgeColor = iso.getEdgeColor();
						int reflectivity = iso.getReflectivity();
						//if the color or edgeColor has been overridden
						if (color != 0 || edgeColor != 0) {
							//for each configuration
							java.util.Enumeration iterConfigs = configurations.elements();
							// Example: color 0, edge color 5 and reflectivity 30 give every
							// configuration (state ID, null, 5, 30, false, false).
							while (iterConfigs.hasMoreElements()) {
								com.renvonix.design.server.DesignConfiguration config = (com.renvonix.design.server.DesignConfiguration) iterConfigs.nextElement();
								java.lang.Integer colorInt = null;
								if (color != 0) {
									colorInt = new java.lang.Integer(color);
								}
								java.lang.Integer edgeColorInt = null;
								if (edgeColor != 0) {
									edgeColorInt = new java.lang.Integer(edgeColor);
								}
								// Reflectivity is always passed as a value, even 0, while zero
								// colors become null.
								java.lang.Integer reflectivityInt = new java.lang.Integer(reflectivity);
								config.setColorProperties(new java.lang.Integer(state.getStateID()), colorInt, edgeColorInt, reflectivityInt, new java.lang.Boolean(false), new java.lang.Boolean(false));
							}
						}
					}
				}
			}
        }
        [com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void importConfigurations(string aggregateConstant, string activeConfigurationConstant, com.renvonix.rose.RoseObject entity, com.renvonix.design.server.Design design) {
			com.renvonix.design.server.DesignConfigurationContext dcc = design.getConfigurationContext();
			com.renvonix.design.server.DesignConfiguration config = null;
			com.renvonix.rose.RoseAggregate configurationList = entity.getAggregate(aggregateConstant);
			com.renvonix.rose.RoseObject activeConfig = entity.getObject(activeConfigurationConstant);
			if (configurationList != null) {
				int configurationCount = configurationList.getCount();
				int i;
				for (i = 0; i < configurationCount; i++) {
					com.renvonix.rose.RoseObject cO = configurationList.getObject(i);
					string configName = cO.getString("name");
					int configId = cO.getInteger("id");
					int local = cO.getInteger("localControlSetting");
					local = 2;
					int customLocksMask = cO.getInteger("customLocks");
					int color = cO.getInteger("defaultColor");
					int inSyncWithActiveConfig = cO.getInteger("inSyncWithActiveConfig");
					com.renvonix.design.server.DesignConfiguration config2 = dcc.newConfiguration(configName, new java.lang.Integer(configId), local, customLocksMask, false, color, null, inSyncWithActiveConfig);
					// The saved entity is associated with the new configuration so that references
					// to it elsewhere in the file resolve to this object.
					this.forceAssociation(cO, config2);
					if (activeConfig != null && cO.equals(activeConfig)) {
						config = config2;
					}
				}
				// The active configuration is switched only when the saved active entity matched a
				// created configuration; the design's owner must then be a DesignWorkspace, whose
				// active topology context is synchronized with the change.
				if (config != null) {
					dcc.setActiveConfiguration(config);
					DesignWorkspace designWorkspace = (DesignWorkspace) design.getOwner();
					designWorkspace.synchronizeActiveConfigTopologyContext();
				}
			}
			// The global control setting is read and applied even when the configuration aggregate
			// is missing.
			int globalControl = entity.getInteger("globalControlSetting");
			dcc.setGlobalControlSetting(globalControl, null);
		}
		/// <summary>
		/// Turns a legacy "layers" aggregate into a new ConfigurationContext and hands it to the
		/// design's configuration context. The aggregate must hold at least one layer, because
		/// layer 0 is read unconditionally; its properties are copied onto the context's default
		/// configuration instead of adding the object itself, and layers 1 to n-1 are added as they
		/// are. Example: three layers give the default configuration layer 0's settings plus two
		/// added configurations.
		/// </summary>
		public static void importLegacyLayers(com.renvonix.rose.ConversionSponsor sponsor, com.renvonix.design.server.Design design, com.renvonix.rose.RoseObject entity) {
			com.renvonix.rose.RoseAggregate layerList = entity.getAggregate("layers");
			if (layerList != null) {
				int numLayers = layerList.getCount();
				com.renvonix.engineering.server.ConfigurationContext configurationContext = new com.renvonix.engineering.server.ConfigurationContext();
				com.renvonix.engineering.server.Configuration primary = (com.renvonix.engineering.server.Configuration) sponsor.getImportObject(layerList.getObject(0));
				com.renvonix.engineering.server.Configuration defPrimary = configurationContext.getDefaultConfiguration();
				defPrimary.modifyConfiguration(primary.getInhabitants(), primary.getName(), primary.isHidden(), primary.isLocked(), primary.getColor(), primary.getLinePattern(), primary.getComment());
				int layerIndex;
				for (layerIndex = 1; layerIndex < numLayers; layerIndex++) {
					com.renvonix.engineering.server.Configuration secondary = (com.renvonix.engineering.server.Configuration) sponsor.getImportObject(layerList.getObject(layerIndex));
					configurationContext.addConfiguration(secondary);
				}
				com.renvonix.engineering.server.Configuration currentLayer = (com.renvonix.engineering.server.Configuration) sponsor.getImportObject(entity.getObject("currentLayer"));
				// The first imported layer object was never added to the context, so a current
				// layer equal to it is swapped for the default configuration that received its
				// settings.
				if (currentLayer == primary) {
					currentLayer = defPrimary;
				}
				configurationContext.setCurrentConfiguration(currentLayer);
				com.renvonix.design.server.DesignConfigurationContext designConfigurationContext = design.getConfigurationContext();
				designConfigurationContext.importLayerInformation(configurationContext);
			}
		}
		/// <summary>
		/// Writes LIGHT_CONFIGURATION_DATA: the active configuration id, then per configuration its
		/// name, id, sync flag, color, edge color and reflectivity (0 when not overridden), the
		/// feature count and per feature its id, color, edge color and reflectivity. No
		/// configuration count precedes the records, so they run to the end of the stream.
		/// </summary>
		private void exportLightDesignConfigurations(com.renvonix.design.server.Design design) {
			System.Runtime.InteropServices.ComTypes.IStream pStream = null;
			com.renvonix.utils.IStorage storage = this.getConverter().getWorkspaceRootStorage();
			// Without a root storage nothing is written and no error is reported.
			if (storage == null) {
				return;
			}
			try {
				com.ms.wfc.io.MemoryStream ms = new com.ms.wfc.io.MemoryStream();
				com.fenvovio.jgl.Sequence configurations = design.getConfigurations();
				ms.writeInt(design.getActiveConfiguration().getId().intValue());
				com.fenvovio.jgl.ForwardIterator iteratorConfigs = configurations.start();
				while (iteratorConfigs.hasMoreElements()) {
					com.renvonix.design.server.DesignConfiguration config = (com.renvonix.design.server.DesignConfiguration) iteratorConfigs.get();
					ms.writeUTF(config.getName());
					ms.writeInt(config.getId().intValue());
					ms.writeBoolean(config.isInSyncWithActiveConfig());
					int color = 0;
					if (config.isColorOverriden(design)) {
						color = config.getColor(design).intValue();
					}
					int edgeColor = 0;
					if (config.isEdgeColorOverriden(design)) {
						edgeColor = config.getEdgeColor(design).intValue();
					}
					int reflectivity = 0;
					if (config.isReflectivityOverriden(design)) {
						reflectivity = config.getReflectivity(design).intValue();
					}
					ms.writeInt(color);
					ms.writeInt(edgeColor);
					ms.writeInt(reflectivity);
					com.fenvovio.jgl.Array featureIDs = new com.fenvovio.jgl.Array();
					com.fenvovio.jgl.Array featureColors = new com.fenvovio.jgl.Array();
					com.fenvovio.jgl.Array featureEdgeColors = new com.fenvovio.jgl.Array();
					com.fenvovio.jgl.Array featureReflectivities = new com.fenvovio.jgl.Array();
					// The four arrays are filled in parallel, entry i describing one feature, and
					// the loop below walks them in lockstep.
					config.getFeatureColors(featureIDs, featureColors, featureEdgeColors, featureReflectivities, true);
					int featureCount = featureIDs.size();
					ms.writeInt(featureCount);
					if (featureCount > 0) {
						java.util.Enumeration iterIDs = featureIDs.elements();
						java.util.Enumeration iterColors = featureColors.elements();
						java.util.Enumeration iterEdgeColors = featureEdgeColors.elements();
						java.util.Enumeration iterReflectivities = featureReflectivities.elements();
						while (iterIDs.hasMoreElements()) {
							java.lang.Integer featureID = (java.lang.Integer) iterIDs.nextElement();
							java.lang.Integer featureColor = (java.lang.Integer) iterColors.nextElement();
							java.lang.Integer featureEdgeColor = (java.lang.Integer) iterEdgeColors.nextElement();
							java.lang.Integer featureReflectivity = (java.lang.Integer) iterReflectivities.nextElement();
							ms.writeInt(featureID.intValue());
							ms.writeInt((featureColor != null) ? featureColor.intValue() : 0);
							ms.writeInt((featureEdgeColor != null) ? featureEdgeColor.intValue() : 0);
							// A missing feature reflectivity is written as -1, while missing
							// feature colors are written as 0.
							ms.writeInt((featureReflectivity != null) ? featureReflectivity.intValue() : -1);
						}
					}
					iteratorConfigs.advance();
				}
				ms.close();
				// The bytes are converted by FileHelper.byteToUbyte before they go into the
				// stream.
				byte[] unsignedBytes = com.renvonix.utils.FileHelper.byteToUbyte(ms.toByteArray());
				// STGM_CREATE replaces any existing stream of this name, so each export overwrites
				// the previous data.
				storage.CreateStream("LIGHT_CONFIGURATION_DATA", System.Convert.ToUInt32(com.renvonix.utils.STGM.STGM_CREATE | com.renvonix.utils.STGM.STGM_READWRITE | com.renvonix.utils.STGM.STGM_SHARE_EXCLUSIVE), 0, 0, ref pStream);
				pStream.Write(unsignedBytes, unsignedBytes.Length, System.IntPtr.Zero);
				pStream.Commit(0);
				System.Runtime.InteropServices.Marshal.ReleaseComObject(pStream);
				// Clearing the reference after release keeps the finally block from committing and
				// releasing the stream a second time.
				pStream = null;
			} catch (System.Exception e) {
				java.lang.System.@out.println("FAILURE SAVING LIGHT_CONFIGURATION_DATA - " + e.Message);
				com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(e);
			} finally {
				// Reached with a live stream only when an exception occurred after the stream was
				// created, in which case whatever was written is committed before release.
				if (pStream != null) {
					pStream.Commit(0);
					System.Runtime.InteropServices.Marshal.ReleaseComObject(pStream);
					pStream = null;
				}
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void exportDesignParameters(com.renvonix.design.server.Design design) {
			com.renvonix.utils.IStorage storage = null;
			System.Runtime.InteropServices.ComTypes.IStream pStream = null;
			storage = this.getConverter().getWorkspaceRootStorage();
			if (storage == null) {
				return;
			}
			try {
				com.ms.wfc.io.MemoryStream ms = new com.ms.wfc.io.MemoryStream();
				com.fenvovio.jgl.Sequence parameterIDs = design.getParameterTable().getParameterIDs();
				com.fenvovio.jgl.Sequence flatParameterList = design.getParameterTable().getParameters();
				ms.writeInt(parameterIDs.size());
				com.fenvovio.jgl.ForwardIterator iterator = flatParameterList.start();
				com.fenvovio.jgl.ForwardIterator idIterator = parameterIDs.start();
				while (idIterator.hasMoreElements()) {
					string id = (string) idIterator.get();
					ms.writeUTF(id);
					com.renvonix.parametrics.IParameter param = (com.renvonix.parametrics.IParameter) iterator.get();
					ms.writeInt(param.getType());
					iterator.advance();
					idIterator.advance();
				}
				// Each entry is a pair of a configuration id and a sequence of values aligned with
				// flatParameterList.
				com.fenvovio.jgl.Sequence instanceParameterList = design.getConfigurationContext().getParameterValuesForAllConfigurations(flatParameterList);
				ms.writeInt(instanceParameterList.size());
				com.fenvovio.jgl.ForwardIterator configIterator = instanceParameterList.start();
				while (configIterator.hasMoreElements()) {
					com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair) configIterator.get();
					java.lang.Integer configID = (java.lang.Integer) pair.first;
					com.fenvovio.jgl.Sequence vals = (com.fenvovio.jgl.Sequence) pair.second;
					ms.writeInt(configID.intValue());
					com.fenvovio.jgl.ForwardIterator flatParIt = flatParameterList.start();
					com.fenvovio.jgl.ForwardIterator iterator2 = vals.start();
					while (iterator2.hasMoreElements()) {
						com.renvonix.parametrics.IParameter param = (com.renvonix.parametrics.IParameter) flatParIt.get();
						// Values are written by parameter type: types 0 and 3 as a double, type 1
						// as an angle in radians, type 2 as an int, and any other type writes
						// nothing. Example: two parameters of types 0 and 2 give a configuration
						// record of id, double, int.
						switch(param.getType()) {
							case 0:
							case 3:
								java.lang.Double doubleParam = (java.lang.Double) iterator2.get();
								ms.writeDouble(doubleParam.doubleValue());
								break;
							case 1:
								com.renvonix.geometry.AngleUV angleParam = (com.renvonix.geometry.AngleUV) iterator2.get();
								ms.writeDouble(angleParam.getRadians());
								break;
							case 2:
								java.lang.Integer integerParam = (java.lang.Integer) iterator2.get();
								ms.writeInt(integerParam.intValue());
								break;
							default:
								break;
						}
						flatParIt.advance();
						iterator2.advance();
					}
					configIterator.advance();
				}
				ms.close();
				byte[] unsignedBytes = com.renvonix.utils.FileHelper.byteToUbyte(ms.toByteArray());
				storage.CreateStream("DESIGN_PARAMETER_DATA", System.Convert.ToUInt32(com.renvonix.utils.STGM.STGM_CREATE | com.renvonix.utils.STGM.STGM_READWRITE | com.renvonix.utils.STGM.STGM_SHARE_EXCLUSIVE), 0, 0, ref pStream);
				pStream.Write(unsignedBytes, unsignedBytes.Length, System.IntPtr.Zero);
				pStream.Commit(0);
				System.Runtime.InteropServices.Marshal.ReleaseComObject(pStream);
				pStream = null;
			} catch (System.Exception e) {
				java.lang.System.@out.println("FAILURE SAVING DESIGN_PARAMETER_DATA - " + e.Message);
				com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(e);
			} finally {
				if (pStream != null) {
					pStream.Commit(0);
					System.Runtime.InteropServices.Marshal.ReleaseComObject(pStream);
					pStream = null;
				}
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void exportHoleOperationsData(com.renvonix.design.server.Design design) {
			System.Runtime.InteropServices.ComTypes.IStream pStream = null;
			com.renvonix.utils.IStorage storage = this.getConverter().getWorkspaceRootStorage();
			if (storage == null) {
				return;
			}
			try {
				com.ms.wfc.io.MemoryStream ms = new com.ms.wfc.io.MemoryStream();
				com.fenvovio.jgl.HashMap matingFacesMap = new com.fenvovio.jgl.HashMap();
				com.fenvovio.jgl.Sequence stateIDs = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.Sequence states = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.Sequence configurations = design.getConfigurations();
				com.fenvovio.jgl.Sequence allStates = design.getAllStates();
				com.fenvovio.jgl.ForwardIterator iterStates = allStates.start();
				while (iterStates.hasMoreElements()) {
					com.renvonix.design.server.DesignState state = (com.renvonix.design.server.DesignState) iterStates.get();
					com.renvonix.design.ops.DesignOperation bareOperation = state.getOperationLocal();
					if (((bareOperation is com.renvonix.design.ops.PatternOperation) || (bareOperation is com.renvonix.design.ops.HoleOperation))) {
						states.add(state);
						stateIDs.add(new java.lang.Integer(state.getStateID()));
					}
					iterStates.advance();
				}
				ms.writeInt(states.size());
				if (states.size() > 0) {
					com.fenvovio.jgl.ForwardIterator iteratorConfigs = configurations.start();
					while (iteratorConfigs.hasMoreElements()) {
						com.renvonix.design.server.DesignConfiguration currentConfig = (com.renvonix.design.server.DesignConfiguration) iteratorConfigs.get();
						if (currentConfig.isInSyncWithActiveConfig()) {
							// The design is cast to DesignPart here and again below, so a non-part
							// design with hole or pattern states throws, the failure is reported
							// and no stream is written.
							com.renvonix.topology.ISolidBody solidBody = ((com.renvonix.design.server.DesignPart) design).getSolidBodyForConfiguration(currentConfig.getId(), false);
							if (solidBody == null) {
								iteratorConfigs.advance();
								continue;
							}
							// The faces created by any of the collected state IDs are gathered
							// once per configuration and reused for every state below.
							com.fenvovio.jgl.Sequence matingFaces = solidBody.getFacesForStateIDs(stateIDs);
							matingFacesMap.add(currentConfig.getId(), matingFaces);
						}
						com.renvonix.design.server.DesignWorkspace designWorkspace = (com.renvonix.design.server.DesignWorkspace) design.getOwner();
						com.renvonix.topology.server.TopologyContext tc1 = designWorkspace.getTopologyContextForConfiguration(currentConfig.getId(), false);
						// The topology lookup cache is cleared for every configuration, including
						// those skipped for face gathering.
						tc1.clearTopologyLookupCache();
						iteratorConfigs.advance();
					}
				}
				com.fenvovio.jgl.ForwardIterator iteratorStates = states.start();
				while (iteratorStates.hasMoreElements()) {
					com.renvonix.design.server.DesignState currentState = (com.renvonix.design.server.DesignState) iteratorStates.get();
					com.renvonix.design.ops.TopologyOperation operation = (com.renvonix.design.ops.TopologyOperation) currentState.getOperationLocal();
					// For a pattern state these stay null, so every hole and thread field below is
					// written with its default.
					com.renvonix.design.ops.HoleOperation holeOperation = (operation is com.renvonix.design.ops.HoleOperation) ? ((com.renvonix.design.ops.HoleOperation) operation) : null;
					com.renvonix.design.Hole hole = (holeOperation != null) ? holeOperation.getHole() : null;
					ms.writeInt(currentState.getStateID());
					// Missing values fall back to 0 or an empty string, so each state record
					// always has the same field sequence.
					ms.writeDouble((hole != null) ? hole.getDiameter() : 0);
					ms.writeDouble((hole != null) ? hole.getCounterDiameter() : 0);
					ms.writeDouble((hole != null) ? hole.getCBoreDepth() : 0);
					ms.writeDouble((hole != null) ? hole.getCounterSinkAngle().getRadians() : 0);
					ms.writeDouble((hole != null) ? hole.getLargestDiameter() : 0);
					com.renvonix.engineering.TappedThread thread = (holeOperation != null) ? holeOperation.getHole().getTappedThread() : null;
					ms.writeUTF((thread != null) ? thread.getName() : "");
					ms.writeDouble((thread != null) ? thread.getPitch() : 0);
					ms.writeDouble((thread != null) ? thread.getTapDrillDiameter() : 0);
					ms.writeDouble((thread != null) ? thread.getMajorDiameter() : 0);
					ms.writeDouble((thread != null) ? thread.getMinorDiameter() : 0);
					ms.writeDouble((thread != null) ? thread.getPitchDiameter() : 0);
					ms.writeInt((thread != null) ? thread.getThreadType() : 0);
					ms.writeUTF((thread != null) ? thread.getThreadClass() : "");
					ms.writeBoolean((thread != null) && thread.isInternal());
					ms.writeDouble((thread != null) ? thread.getThreadLength() : 0);
					ms.writeDouble((holeOperation != null) ? holeOperation.getThreadTaper().getRadians() : 0);
					com.renvonix.geometry.PlaneXYZ threadStartPlane = (holeOperation != null) ? holeOperation.getThreadStartPlane() : null;
					com.renvonix.geometry.VectorXYZ threadStartUVector = (threadStartPlane != null) ? threadStartPlane.getUvector() : null;
					ms.writeDouble((threadStartPlane != null) ? threadStartPlane.origin.x : 0);
					ms.writeDouble((threadStartPlane != null) ? threadStartPlane.origin.y : 0);
					ms.writeDouble((threadStartPlane != null) ? threadStartPlane.origin.z : 0);
					// Without a thread start plane the frame written is origin (0,0,0), normal
					// (0,0,1) and U vector (1,0,0).
					ms.writeDouble((threadStartPlane != null) ? threadStartPlane.normal.x : 0);
					ms.writeDouble((threadStartPlane != null) ? threadStartPlane.normal.y : 0);
					ms.writeDouble((threadStartPlane != null) ? threadStartPlane.normal.z : 1);
					ms.writeDouble((threadStartUVector != null) ? threadStartUVector.x : 1);
					ms.writeDouble((threadStartUVector != null) ? threadStartUVector.y : 0);
					ms.writeDouble((threadStartUVector != null) ? threadStartUVector.z : 0);
					com.fenvovio.jgl.ForwardIterator iterConfigs = configurations.start();
					while (iterConfigs.hasMoreElements()) {
						java.lang.Integer configID = ((com.renvonix.design.server.DesignConfiguration) iterConfigs.get()).getId();
						com.fenvovio.jgl.Sequence matingFaces = (com.fenvovio.jgl.Sequence) matingFacesMap.get(configID);
						ms.writeInt(configID.intValue());
						// -1 marks a configuration with no gathered faces (not in sync or no solid
						// body), unlike a count of 0, where faces were gathered but none
						// qualified.
						if (matingFaces == null) {
							ms.writeInt(-1);
						} else {
							com.renvonix.topology.server.TopologyContext tc1 = ((com.renvonix.design.server.DesignWorkspace) design.getOwner()).getTopologyContextForConfiguration(configID, false);
							com.renvonix.topology.ISolidBody solidBody = ((com.renvonix.design.server.DesignPart) design).getSolidBodyForConfiguration(configID, false);
							com.fenvovio.jgl.HashMap internalMatingFaceMap = new com.fenvovio.jgl.HashMap();
							com.renvonix.geometry.TransformXYZ rootOperationTransform = com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;
							com.fenvovio.jgl.ForwardIterator localMatingFaceIterator = matingFaces.start();
							while (localMatingFaceIterator.hasMoreElements()) {
								com.renvonix.topology.IFace mateFace = ((com.renvonix.topology.IFace) localMatingFaceIterator.get());
								// For a pattern state, a face of this state is traced back through
								// its sub-state ID to the patterned hole operation and its
								// transform. These variables are not reset per face, so a face
								// that yields no pair keeps the values found for an earlier face.
								if ((operation is com.renvonix.design.ops.PatternOperation) && mateFace.getStateID() == currentState.getStateID()) {
									com.fenvovio.jgl.Pair operationTransformPair = this.getOperationTransformPair(mateFace, operation);
									if (operationTransformPair != null) {
										holeOperation = (com.renvonix.design.ops.HoleOperation) operationTransformPair.first;
										rootOperationTransform = (com.renvonix.geometry.TransformXYZ) operationTransformPair.second;
									}
								}
								// Only major faces of the hole created by this state are recorded;
								// the map is keyed by face, so a face seen twice is stored once.
								if (holeOperation != null && holeOperation.isMajorFace(mateFace) && mateFace.getStateID() == currentState.getStateID()) {
									internalMatingFaceMap.add(mateFace, new com.fenvovio.jgl.Pair(holeOperation, rootOperationTransform));
								}
								localMatingFaceIterator.advance();
							}
							// Each face record holds the topology index, the thread length vector
							// (zero without a tapped thread), the hole center node centroid u and
							// v, the node index, the blind length, the hole operation's state ID
							// and the twelve transform entries m00 to m32.
							ms.writeInt(internalMatingFaceMap.size());
							com.fenvovio.jgl.HashMapIterator iterator3 = internalMatingFaceMap.begin();
							while (!iterator3.atEnd()) {
								com.renvonix.topology.IFace mateFace = (com.renvonix.topology.IFace) iterator3.key();
								holeOperation = (com.renvonix.design.ops.HoleOperation) ((com.fenvovio.jgl.Pair) iterator3.value()).first;
								rootOperationTransform = (com.renvonix.geometry.TransformXYZ) ((com.fenvovio.jgl.Pair) iterator3.value()).second;
								ms.writeInt(tc1.findTopologyIndex(mateFace, solidBody));
								com.renvonix.geometry.PointXYZ threadLengthVector = (holeOperation != null && holeOperation.hasTappedThread()) ? holeOperation.getThreadLengthVector(configID).asPoint() : new com.renvonix.geometry.PointXYZ(0, 0, 0);
								ms.writeDouble(threadLengthVector.x);
								ms.writeDouble(threadLengthVector.y);
								ms.writeDouble(threadLengthVector.z);
								com.fenvovio.jgl.Sequence threadCenterNodes = holeOperation.getThreadCenterNodes(configID);
								com.renvonix.geometry.NodeUV holeNode = holeOperation.getHoleCenterNodeForFace(mateFace, rootOperationTransform, threadCenterNodes);
								com.renvonix.geometry.PointUV holeNodeCentroid = holeNode.getCentroid();
								ms.writeDouble(holeNodeCentroid.u);
								ms.writeDouble(holeNodeCentroid.v);
								int nodeIndex = holeOperation.getHoleCenterNodeIndexForFace(mateFace, configID);
								ms.writeInt(nodeIndex);
								double blindLength = -1;
								// hole comes from the state's own operation, so pattern states and
								// through-all holes always write a blind length of -1.
								if (hole != null && !(hole.getBoundaryCondition() is com.renvonix.design.IThroughAllEndCondition)) {
									blindLength = holeOperation.getHoleLengthVector(configID).getLength();
								}
								ms.writeDouble(blindLength);
								ms.writeInt(holeOperation.getStateID());
								ms.writeDouble(rootOperationTransform.m00);
								ms.writeDouble(rootOperationTransform.m01);
								ms.writeDouble(rootOperationTransform.m02);
								ms.writeDouble(rootOperationTransform.m10);
								ms.writeDouble(rootOperationTransform.m11);
								ms.writeDouble(rootOperationTransform.m12);
								ms.writeDouble(rootOperationTransform.m20);
								ms.writeDouble(rootOperationTransform.m21);
								ms.writeDouble(rootOperationTransform.m22);
								ms.writeDouble(rootOperationTransform.m30);
								ms.writeDouble(rootOperationTransform.m31);
								ms.writeDouble(rootOperationTransform.m32);
								iterator3.advance();
							}
						}
						iterConfigs.advance();
					}
					iteratorStates.advance();
				}
				ms.close();
				byte[] unsignedBytes = com.renvonix.utils.FileHelper.byteToUbyte(ms.toByteArray());
				storage.CreateStream("HOLE_OPERATIONS_DATA", System.Convert.ToUInt32(com.renvonix.utils.STGM.STGM_CREATE | com.renvonix.utils.STGM.STGM_READWRITE | com.renvonix.utils.STGM.STGM_SHARE_EXCLUSIVE), 0, 0, ref pStream);
				pStream.Write(unsignedBytes, unsignedBytes.Length, System.IntPtr.Zero);
				pStream.Commit(0);
				System.Runtime.InteropServices.Marshal.ReleaseComObject(pStream);
				pStream = null;
			} catch (System.Exception e) {
				java.lang.System.@out.println("FAILURE SAVING HOLE_OPERATIONS_DATA - " + e.Message);
				com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(e);
			} finally {
				if (pStream != null) {
					pStream.Commit(0);
					System.Runtime.InteropServices.Marshal.ReleaseComObject(pStream);
					pStream = null;
				}
			}
		}
		/// <summary>
		/// Returns the pair only when the pattern maps the face's sub-state ID to a HoleOperation
		/// with a TransformXYZ; every other case, including a non-pattern operation, gives null.
		/// </summary>
		private com.fenvovio.jgl.Pair getOperationTransformPair(com.renvonix.topology.IFace face, com.renvonix.design.ops.TopologyOperation rawOperation) {
			if (rawOperation is com.renvonix.design.ops.PatternOperation) {
				int stateID = face.getSubStateID();
				com.fenvovio.jgl.Pair pair = ((com.renvonix.design.ops.PatternOperation) rawOperation).getOperationTransformPair(stateID);
				if (pair != null && pair.first is com.renvonix.design.ops.HoleOperation && pair.second is com.renvonix.geometry.TransformXYZ) {
					return pair;
				}
			}
			return null;
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void exportExternalCosmeticThreadOperationsData(com.renvonix.design.server.DesignPart targetDesign) {
			com.ms.wfc.io.MemoryStream ms;
			System.Runtime.InteropServices.ComTypes.IStream pStream = null;
			com.renvonix.utils.IStorage storage = this.getConverter().getWorkspaceRootStorage();
			if (storage == null) {
				return;
			}
			try {
				ms = new com.ms.wfc.io.MemoryStream();
				com.fenvovio.jgl.Sequence mappedStates = targetDesign.getExternalCosmeticThreadStates();
				// isLog is a local constant false, so the console trace lines below are skipped
				// unless it is changed here.
				bool isLog = false;
				ms.writeInt(12014);
				if (isLog) {
					java.lang.System.@out.println("SCHEMA_EXTERNAL_THREAD_OPERATIONS_DATA = " + 12014);
				}
				com.fenvovio.jgl.Sequence configurations = targetDesign.getConfigurations();
				com.fenvovio.jgl.ForwardIterator iteratorConfigs = configurations.start();
				while (iteratorConfigs.hasMoreElements()) {
					com.renvonix.design.server.DesignConfiguration currentConfig = (com.renvonix.design.server.DesignConfiguration) iteratorConfigs.get();
					ms.writeInt(currentConfig.getId().intValue());
					if (isLog) {
						java.lang.System.@out.println("Configuration ID = " + currentConfig.getId().intValue());
					}
					if (mappedStates.size() == 0) {
						ms.writeInt(0);
						if (isLog) {
							java.lang.System.@out.println("   number of threads = 0");
						}
					} else if (!currentConfig.isInSyncWithActiveConfig()) {
						ms.writeInt(-mappedStates.size());
						if (isLog) {
							java.lang.System.@out.println("   number of threads = " + (-mappedStates.size()));
						}
					} else {
						// The design appends its own records for this configuration directly to
						// ms, so their layout is defined by
						// getExternalCosmeticThreadOperationsDataForConfiguration.
						targetDesign.getExternalCosmeticThreadOperationsDataForConfiguration(currentConfig.getId(), ms, mappedStates, isLog);
					}
					iteratorConfigs.advance();
				}
				ms.close();
				byte[] unsignedBytes = com.renvonix.utils.FileHelper.byteToUbyte(ms.toByteArray());
				storage.CreateStream("EXTERNAL_THREAD_OPERATIONS_DATA", System.Convert.ToUInt32(com.renvonix.utils.STGM.STGM_CREATE | com.renvonix.utils.STGM.STGM_READWRITE | com.renvonix.utils.STGM.STGM_SHARE_EXCLUSIVE), 0, 0, ref pStream);
				pStream.Write(unsignedBytes, unsignedBytes.Length, System.IntPtr.Zero);
				pStream.Commit(0);
				System.Runtime.InteropServices.Marshal.ReleaseComObject(pStream);
				pStream = null;
			} catch (System.Exception e) {
				java.lang.System.@out.println("FAILURE SAVING EXTERNAL_THREAD_OPERATIONS_DATA - " + e.Message);
				com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(e);
			} finally {
				if (pStream != null) {
					pStream.Commit(0);
					System.Runtime.InteropServices.Marshal.ReleaseComObject(pStream);
					pStream = null;
				}
			}
		}
		/// <summary>
		/// Writes STANDARD_DESIGN_PROP_DATA: the configuration count, then per configuration its
		/// id, the number of flattened properties and each property as name and value strings. A
		/// configuration without a property profile writes a count of 0.
		/// </summary>
		public virtual void exportStandardDesignProperties(com.renvonix.design.server.Design design) {
			System.Runtime.InteropServices.ComTypes.IStream pStream = null;
			com.renvonix.utils.IStorage storage = this.getConverter().getWorkspaceRootStorage();
			if (storage == null) {
				return;
			}
			try {
				com.ms.wfc.io.MemoryStream ms = new com.ms.wfc.io.MemoryStream();
				com.fenvovio.jgl.Sequence configurations = design.getConfigurations();
				ms.writeInt(configurations.size());
				com.fenvovio.jgl.ForwardIterator iteratorConfigs = configurations.start();
				while (iteratorConfigs.hasMoreElements()) {
					com.renvonix.design.server.DesignConfiguration config = (com.renvonix.design.server.DesignConfiguration) iteratorConfigs.get();
					com.renvonix.utils.Profile props = ((com.renvonix.design.server.DesignConfiguration) iteratorConfigs.get()).getStandardDesignProperties();
					com.fenvovio.jgl.Sequence flattenedProps = (props == null) ? new com.fenvovio.jgl.Array() : props.getFlattenedProfile();
					ms.writeInt(config.getId().intValue());
					ms.writeInt(flattenedProps.size());
					com.fenvovio.jgl.ForwardIterator iteratorProps = flattenedProps.start();
					while (iteratorProps.hasMoreElements()) {
						com.renvonix.utils.NameValuePair nvp = (com.renvonix.utils.NameValuePair) iteratorProps.get();
						ms.writeUTF(nvp.getName());
						// Each value is cast to string, so a non-string value throws, the failure
						// is reported and no stream is written.
						ms.writeUTF((string) nvp.getValue());
						iteratorProps.advance();
					}
					iteratorConfigs.advance();
				}
				ms.close();
				byte[] unsignedBytes = com.renvonix.utils.FileHelper.byteToUbyte(ms.toByteArray());
				storage.CreateStream("STANDARD_DESIGN_PROP_DATA", System.Convert.ToUInt32(com.renvonix.utils.STGM.STGM_CREATE | com.renvonix.utils.STGM.STGM_READWRITE | com.renvonix.utils.STGM.STGM_SHARE_EXCLUSIVE), 0, 0, ref pStream);
				pStream.Write(unsignedBytes, unsignedBytes.Length, System.IntPtr.Zero);
				pStream.Commit(0);
				System.Runtime.InteropServices.Marshal.ReleaseComObject(pStream);
				pStream = null;
			} catch (System.Exception e) {
				java.lang.System.@out.println("FAILURE SAVING STANDARD_DESIGN_PROP_DATA - " + e.Message);
				com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(e);
			} finally {
				if (pStream != null) {
					pStream.Commit(0);
					System.Runtime.InteropServices.Marshal.ReleaseComObject(pStream);
					pStream = null;
				}
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual bool shouldRegen() {
			DesignWorkspaceSponsor sponsor = (DesignWorkspaceSponsor) this.getConversionSponsor("DesignWorkspace");
			string stepFileVersion = (string) sponsor.getCurrentImportWorkspace().getProperty("stepFileVersion");
			return sponsor.shouldRegen() && (stepFileVersion == null || com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(stepFileVersion, "PRODUCTVERSION 0,0,5,85"));
		}
		[com.ms.vjsharp.cor.JavaFlags(12)]
		public static bool isStateValid(com.renvonix.design.server.DesignState state) {
			return state != null && !state.hasErrors();
		}
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public int getWorkspaceCodepage() {
			string rootObject = this.getConverter().getRootObject();
			com.renvonix.rose.ConversionSponsor sponsor = this.getConversionSponsor(rootObject);
			if (sponsor is EngineeringWorkspaceSponsor) {
				return ((EngineeringWorkspaceSponsor) sponsor).getWorkspaceCodepage();
			}
			return 0;
		}
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class OperationTargetAggregateFunction : com.renvonix.rose.AggregateFunction {
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignSponsor outer;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.rose.STEPConverter roseDesign;
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override void executeAggregate(com.renvonix.rose.RoseAggregate aggregate, object source) {
				com.renvonix.rose.RoseObject componentObject = roseDesign.getRoseDesign().newInstance("OperationTargetType", null);
				if (source is com.renvonix.design.server.DesignAxis) {
					componentObject.putUnionObject(this.outer.getExportObject(source), "_DesignAxis");
				}
				else {
					if (source is com.renvonix.design.server.DesignPlane) {
						componentObject.putUnionObject(this.outer.getExportObject(source), "_DesignPlane");
					}
					else {
						if (source is com.renvonix.design.server.DesignSurface) {
							componentObject.putUnionObject(this.outer.getExportObject(source), "_DesignSurface");
						}
						else {
							if (source is com.renvonix.design.server.DesignPoint) {
								componentObject.putUnionObject(this.outer.getExportObject(source), "_DesignPoint");
							}
							else {
								if (source is com.renvonix.design.server.DesignSlave) {
									componentObject.putUnionObject(this.outer.getExportObject(source), "_DesignSlave");
								}
								else if (source is com.renvonix.design.server.DesignSketch) {
									componentObject.putUnionObject(this.outer.getExportObject(source), "_DesignSketch");
								}
							}
						}
					}
				}
				aggregate.addObject(componentObject);
			}
			public OperationTargetAggregateFunction(DesignSponsor outer, com.renvonix.rose.STEPConverter roseDesign) {
				this.outer = outer;
				this.roseDesign = roseDesign;
			}
		}
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class GuidStringAggregateFunction : com.renvonix.rose.AggregateFunction {
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignSponsor outer;
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override void executeAggregate(com.renvonix.rose.RoseAggregate aggregate, object source) {
				aggregate.addString(((com.renvonix.utils.Guid) source).ToString());
			}
			public GuidStringAggregateFunction(DesignSponsor outer) {
				this.outer = outer;
			}
		}
	}
}
