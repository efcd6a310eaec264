/*
 * Provides the shared STEP import for designs. importObject fills the import workspace's existing
 * design in a fixed order: parameter table, GUID map, states, section views, the subclass's
 * importDesign, annotations, ID counters, regeneration, product, and finally section view bodies.
 * Subclasses supply importDesign for geometry and can reuse importConfigurations, shouldRegen,
 * isStateValid and getWorkspaceCodepage. Alongside sits a small sponsor that rebuilds surface
 * insertion operations with their display attributes.
 */
using System;
using java.lang;
using java.util;
using com.renvonix.executive;
using com.renvonix.design.server;
using com.renvonix.rose;
using com.renvonix.utils;
using com.renvonix.net;
using com.fenvovio.jgl;
using com.renvonix.design.ops;
using com.renvonix.geometry;
using com.renvonix.engineering.server;
using com.renvonix.design.rose.v11;

namespace com.renvonix.design.rose.v11
{
    public abstract class DesignSponsorV11 : com.renvonix.rose.ConversionSponsor
    {
	/// <summary>
	/// Set to the design's parameter table only when the entity names no parameterTable.
	/// </summary>
	private com.renvonix.parametrics.server.ParameterTable  currentTable;

	[com.ms.vjsharp.cor.JavaFlags(1028)]
	public abstract void importDesign(RoseObject entity, Design design);

	public DesignSponsorV11(com.renvonix.rose.STEPConverter converter, java.lang.Class sponsorClass, string entityName)
      : base(converter, sponsorClass, entityName)
    {}



/// ---------------------------------------------------------------
///  computeSectionView
/// ---------------------------------------------------------------
[com.ms.vjsharp.cor.JavaFlags(4)]
public virtual void computeSectionView(Design design, DesignSectionView sectionView) 
	{
		// Lets the design compute the section view's bodies; importObject calls it last and skips
		// it for parts imported into a drawing session.
		design.updateSectionViewBodies(sectionView);
		}
/// ---------------------------------------------------------------
///  exportObject
/// ---------------------------------------------------------------
[com.ms.vjsharp.cor.JavaFlags(20)]
public sealed override void exportObject(RoseObject entity, object source)
	{
		}
/// ---------------------------------------------------------------
///  importObject
/// ---------------------------------------------------------------
[com.ms.vjsharp.cor.JavaFlags(20)]
public sealed override object importObject(RoseObject entity)
	{
		DesignWorkspaceSponsor workspaceSponsor      = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
		// No design is created here; the one owned by the workspace currently being imported is
		// filled in and returned.
		Design                 design                = workspaceSponsor.getCurrentImportWorkspace().getOwnedDesignLocal();

		// Stays set through every nested import below and is cleared just before the section view
		// bodies are computed.
		com.renvonix.parametrics.rose.ParameterTableSponsor.setImportingDesignTable(true);
		// get or create parameter table

		if (entity.getObject("parameterTable") == null)
			currentTable = design.getParameterTable();
		else
			forceAssociation(entity.getObject("parameterTable"), design.getParameterTable());

		// install guid mapping in table
		RoseAggregate            ga                   = entity.getAggregate("guidMapGuids");
		RoseAggregate            gc                   = entity.getAggregate("guidMapComponents");
		
		// GUID strings and components are parallel aggregates matched by index. Each component
		// entry names the attribute holding the real object, which is imported and registered
		// under that GUID.
		if (ga != null && gc != null)
		{
			int gaCount = ga.getCount();
			for(int i = 0; i < gaCount; i++) {
				RoseObject it = gc.getObject(i);
				string ident = it.getAttribute();
				RoseObject ido = it.getObject(ident);
				object imp = getImportObject(ido);
				com.renvonix.utils.Guid id = new com.renvonix.utils.Guid(ga.getString(i));
				design.addToGuidTable((IRemote)imp, id);
			}
		}
		
		
		// import Design States (operations)
		int                      importCodepage       = getWorkspaceCodepage();

		RoseAggregate            aggregate            = entity.getAggregate("states");
		RoseObject               currentStateObject   = entity.getObject("currentState");
		DesignState              currentState         = null;
		if (aggregate != null)
		{
			int aggregateCount = aggregate.getCount();

			// Each state entity's operation is imported and a new state is made from it; a missing
			// operation is reported and skipped. The state whose entity equals currentState is
			// made current after the loop; if none matches, setCurrentState is not called.
			for (int i = 0; i < aggregateCount; i++) {
				// do not call importObject since the user state is imported at this time
				RoseObject fileEntity       = aggregate.getObject(i);
				RoseObject currentOperation = fileEntity.getObject("operation");
				DesignOperation o           = (DesignOperation)getImportObject(currentOperation);
				if (o == null) {
					com.renvonix.utils.ErrorHandling.errorFound("Operation not found!");
					continue;
				}
				string s                    = fileEntity.getString("name", importCodepage);

				DesignState newDesignState = design.newCurrentState(o, s);
				forceAssociation(fileEntity, newDesignState);
				if (currentStateObject != null && fileEntity.equals(currentStateObject)) {
					currentState = newDesignState;
				}
			}
		}
		if (currentState != null)
		{
			design.setCurrentState(currentState);
		}
		// read section views
		RoseAggregate sectionViewsAggregate = entity.getAggregate(
			"sectionViews");
		DesignSectionView sectionView;
		if (sectionViewsAggregate != null) {
			int sectionViewAggregateCount = sectionViewsAggregate.getCount();
			for (int i = 0; i < sectionViewAggregateCount; i++) {
				sectionView = (DesignSectionView)getImportObject(
					sectionViewsAggregate.getObject(i));
				if (sectionView == null) continue;
				// Any name in the file is replaced by an indexed name built from a localized
				// prefix.
				sectionView.setName(design.getIndexedNewSectionViewName(
					com.renvonix.executive.locale.LString.getLocalizedString(
					"DLG_DesignAdapterSponsorFactory_SECTIONVIEW")));
				design.addSectionView(sectionView);				
			}
		}


        ForwardIterator                           designStateIter = design.getAllStates().start();
        DesignState                               currentDesignState;
        IDesignOperation                          tempOperation;
        InsertSurfaceOperation                    insertSurfaceOperation;
        DesignSurface                             dSurface;
		// Surfaces inserted by operations are stamped with their state's ID before importDesign
		// restores geometry.
		while (!designStateIter.atEnd())
		{
			currentDesignState = (DesignState)designStateIter.nextElement();
			tempOperation = currentDesignState.getOperation();
			if (tempOperation is IInsertSurfaceOperation)
			{
				insertSurfaceOperation = (InsertSurfaceOperation)tempOperation;
				dSurface = (DesignSurface)insertSurfaceOperation.getSurface();
				dSurface.setStateID(currentDesignState.getStateID());
			}
		}
		
		importDesign(entity, design);



		int declassifiedConfigurationId = entity.getInteger(
			"declassifiedConfigurationId");

		design.setDeclassifiedConfigurationID(new java.lang.Integer(declassifiedConfigurationId));
        
		// Read after importDesign, from the active configuration; this view is the one later
		// passed to computeSectionView.
		DesignSectionView currentSectionView = design.getActiveConfiguration().getCurrentSectionView();
        design.setCurrentSectionView(currentSectionView);
		
		// read annotation
		RoseAggregate entityAggregate = entity.getAggregate(
			"annotations");

		if (entityAggregate != null) {
			int aggrCount = entityAggregate.getCount();
			for (int i = 0; i < aggrCount; i++) {
				RoseObject currentEntity = entityAggregate.getObject(i);
				AnnotationHolder annHolder = (AnnotationHolder)getImportObject(
					currentEntity);
				// Holders without an annotation, or below without a redline, are dropped.
				if (annHolder != null &&  annHolder.getAnnotation() != null) {
					design.addAbstractAnnotationHolder(annHolder);
				}

			}
		}
		
		// read redline
		entityAggregate = entity.getAggregate(
			"redlines");

		if (entityAggregate != null) {
			int aggrCount = entityAggregate.getCount();
			for (int i = 0; i < aggrCount; i++) {
				RoseObject currentEntity = entityAggregate.getObject(i);
				RedlineHolder redHolder = (RedlineHolder)getImportObject(
					currentEntity);
				if (redHolder != null &&  redHolder.getRedline() != null) {
					design.addAbstractAnnotationHolder(redHolder);
				}
			}
		}

		int stateIDCounter = entity.getInteger(
			"stateIDCounter");
		
		// A zero counter leaves the design's own counter unchanged; the sketch and configuration
		// counters follow the same rule.
		if(stateIDCounter != 0)
			design.overrideStateIDCounter(stateIDCounter);

		int dSketchIDCounter = entity.getInteger(
			"sketchIDCounter");
		
		if(dSketchIDCounter != 0)
			design.overrideSketchIDCounter(dSketchIDCounter);

		int ConfigurationIDCounter = entity.getInteger(
			"configurationIDCounter");
		
		if(ConfigurationIDCounter != 0)
			design.overrideConfigurationIDCounter(ConfigurationIDCounter);
		
		//regenerate this design
		bool isPart = design is DesignPart;
		
		// Only parts regenerate here, and only when shouldRegen agrees.
		if(isPart && shouldRegen())
		{
			design.forceRegeneration();
			design.regenerate(null);
		}
		
		//import and associate the product
		RoseObject productObj = entity.getObject("product");
		// The product is imported only when the referenced entity's name is product, compared
		// ignoring case.
		if(productObj != null && string.Equals(productObj.name, "product", StringComparison.OrdinalIgnoreCase))
		{
			design.setProduct(getConverter().getAP203CMConversionHelper().importAP203CMData(productObj));
		}
		
		com.renvonix.parametrics.rose.ParameterTableSponsor.setImportingDesignTable(false);

		com.renvonix.engineering.IEngineeringSession engineeringSession = getConverter().getTargetSession().getRootSession();
		// True only for a part whose target root session is a drawing session.
		bool isThisImportContextIsDrawing = isPart && engineeringSession is com.renvonix.drawing.IDrawingSession ? true : false;
		if (!isThisImportContextIsDrawing)
		{
			//compute 2D Body for this design
			computeSectionView(design, currentSectionView);
		}

		return design;		
	}
/// ---------------------------------------------------------------
///  importConfigurations
/// ---------------------------------------------------------------
[com.ms.vjsharp.cor.JavaFlags(4)]
public virtual void importConfigurations(string aggregateConstant, string activeConfigurationConstant, RoseObject entity, Design design)
	{
		// Creates one configuration per entry of the named aggregate from its stored name, ID,
		// locks, color and sync value. The entry equal to the active-configuration object is
		// activated, and the owning workspace then syncs its active topology context. Without the
		// aggregate no configurations are made, but the global control setting is still applied.
		DesignConfigurationContext      designConfigContext = design.getConfigurationContext();
		DesignConfiguration             activeConfiguration = null;
		RoseAggregate                   aggr                = entity.getAggregate(aggregateConstant);
		RoseObject                      activeConfigEM      = entity.getObject(activeConfigurationConstant);
		if (aggr != null)
		{
			int aggrCount = aggr.getCount();
			for (int i = 0; i < aggrCount; i++) {
				RoseObject currentEntity = aggr.getObject(i);
				string name = currentEntity.getString("name");
				int id = currentEntity.getInteger("id");
				int controlSetting = currentEntity.getInteger("localControlSetting");
				controlSetting = 2;
				int customLocks = currentEntity.getInteger("customLocks");
				int color = currentEntity.getInteger("defaultColor");
				int inSync = currentEntity.getInteger("inSyncWithActiveConfig");
				
				DesignConfiguration currentConfiguration = designConfigContext.newConfiguration(name, new java.lang.Integer(id), controlSetting, customLocks, false, color, null, inSync);
				forceAssociation(currentEntity, currentConfiguration);
				if (activeConfigEM != null && currentEntity.equals(activeConfigEM)) {
					activeConfiguration = currentConfiguration;
				}
			}

			if (activeConfiguration != null) {
				designConfigContext.setActiveConfiguration(activeConfiguration);
				((DesignWorkspace)design.getOwner()).
					synchronizeActiveConfigTopologyContext();

			}
		}
		
		int globalControlSetting = entity.getInteger("globalControlSetting");
		designConfigContext.setGlobalControlSetting(globalControlSetting, null);
		}
	/// ---------------------------------------------------------------
	///  shouldRegen
	/// ---------------------------------------------------------------
	[com.ms.vjsharp.cor.JavaFlags(4)]
	public virtual bool shouldRegen() {

		// True only when the workspace sponsor wants regeneration and the import workspace's
		// stepFileVersion property is missing or equals one specific version string, compared
		// ignoring case. A missing property plus sponsor agreement gives true.
		DesignWorkspaceSponsor       currentDWSponsor  = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
		string                       productVersionStr = currentDWSponsor.getCurrentImportWorkspace().getProperty("stepFileVersion") as string;

		bool                         shouldRegen = currentDWSponsor.shouldRegen() && 
													 (productVersionStr == null || 
													 string.Equals(productVersionStr, "PRODUCTVERSION 0,0,5,85", StringComparison.OrdinalIgnoreCase)) ? true : false;

		return shouldRegen;
		}
	/// ---------------------------------------------------------------
	///  isStateValid
	/// ---------------------------------------------------------------
	[com.ms.vjsharp.cor.JavaFlags(12)]
	public static bool isStateValid(DesignState state) 
	{
		// Null states and states reporting errors are invalid; every other state is valid.
		bool retVal = (state == null || state.hasErrors()) ? false : true;

		return retVal;
	}

/// ---------------------------------------------------------------
///  getWorkspaceCodepage
/// ---------------------------------------------------------------
[com.ms.vjsharp.cor.JavaFlags(20)]
public int getWorkspaceCodepage() 
	{
		// Asks the sponsor registered under the converter's root object name; a sponsor that isn't
		// an engineering workspace sponsor gives 0.
		string rootObject = getConverter().getRootObject();
		ConversionSponsor sponsor = getConversionSponsor(rootObject);
		
		int retVal = (sponsor is EngineeringWorkspaceSponsor) ?
			((EngineeringWorkspaceSponsor)sponsor).getWorkspaceCodepage() : 0;
		
		return retVal;
	}
    }
}

namespace com.renvonix.design.rose
{
    public sealed class InsertSurfaceOperationSponsorV11 : TopologyOperationSponsor
    {
	public InsertSurfaceOperationSponsorV11(com.renvonix.rose.STEPConverter converter)
		: base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.InsertSurfaceOperation)), "InsertSurfaceOperation")
		{}


/// ---------------------------------------------------------------
///  exportObject
/// ---------------------------------------------------------------
[com.ms.vjsharp.cor.JavaFlags(4)]
public override void exportObject(RoseObject entity, object source) 
	{
		}
/// ---------------------------------------------------------------
///  newImportTopologyOperation
/// ---------------------------------------------------------------
[com.ms.vjsharp.cor.JavaFlags(4)]
public override TopologyOperation newImportTopologyOperation (RoseObject entity) 
	{
		// Rebuilds an InsertSurfaceOperation around the imported surface with its stored color,
		// reflectivity, edge color and visibility. It also marks the pre-V12 color data for
		// migration and copies the visibility onto the surface itself.
		DesignWorkspaceSponsor workspaceSponsor      = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
		com.renvonix.design.server.DesignWorkspace workspace = workspaceSponsor.getCurrentImportWorkspace();

		DesignSurface surface = (DesignSurface)getImportObject(
			entity.getObject("surface"));

		int color = entity.getInteger(
			"color");

		int reflectivity = entity.getInteger(
			"reflectivity");

		int edgeColor = entity.getInteger(
			"edgeColor");

		bool isVisible = entity.getBoolean(
			"isVisible");

		com.renvonix.design.ops.InsertSurfaceOperation topologyOperation = 
			new com.renvonix.design.ops.InsertSurfaceOperation(surface);

		topologyOperation.setColor(color);
		topologyOperation.setReflectivity(reflectivity);
		topologyOperation.setEdgeColor(edgeColor);
		topologyOperation.setVisible(isVisible);
		topologyOperation.setMustMigratePreV12ColorData(true);
		surface.setVisibleInternal (isVisible);

		return topologyOperation;
	}
    }
}
