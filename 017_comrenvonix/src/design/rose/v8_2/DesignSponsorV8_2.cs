/*
 * Imports a design through a fixed sequence of shared steps, with a subclass hook in the middle.
 * The sealed importObject binds the parameter table and rebuilds the guid map, the states and the
 * current state. It then creates a new active configuration, hands over to importDesign, and
 * afterwards adds annotations, redlines, section views, ID counters, hidden information,
 * regeneration and product data. Legacy layers are imported before importDesign for parts and
 * after it for other designs. getLastValidState and isStateValid are static so that
 * DesignPartSponsorV8_2 can use them to choose which state receives the restored geometry.
 */
namespace com.renvonix.design.rose.v8_2;

using System;
using com.renvonix.dcm;
using com.renvonix.design.ops;
using com.renvonix.design.rose;
using com.renvonix.design.server;
using com.renvonix.engineering.server;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.parametrics.rose;
using com.renvonix.parametrics.server;
using com.renvonix.repository;
using com.renvonix.rose;
using com.renvonix.utils;
using HashIterator = java.util.Enumeration;
using Hashtable = java.util.Hashtable;
using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
using Sequence = com.fenvovio.jgl.Sequence;
using Guid = com.renvonix.utils.Guid;
using com.fenvovio.jgl;

public abstract class DesignSponsorV8_2 : ConversionSponsor
{
	private DimensionSystemAdapterXYZ importedConstraintContext;
	private ParameterTable currentTable;

	public abstract void exportDesign(RoseObject entity, Design design);
	public abstract void importDesign(RoseObject entity, Design design);

	public DesignSponsorV8_2(STEPConverter converter, java.lang.Class sponsorClass, System.String entityName)
		: base(converter, sponsorClass, entityName)
	{
	}

	public override void exportObject(RoseObject entity, object source)
	{
	}

	public sealed override object importObject(RoseObject entity)
	{
		DesignWorkspaceSponsor sponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
		Design design = sponsor.getCurrentImportWorkspace().getOwnedDesignLocal();

		// This flag is reset only at the end of this method, so any new return path must reset it
		// as well.
		ParameterTableSponsor.setImportingDesignTable(true);

		// With no table entity, the design's own table is cached. Otherwise the stored table
		// entity is bound to the design's existing table, so later references to it resolve to
		// that table.
		if (entity.getObject("parameterTable") == null)
		{
			currentTable = design.getParameterTable();
		}
		else
		{
			forceAssociation(entity.getObject("parameterTable"), design.getParameterTable());
		}

		RoseAggregate guidMapGuidAggregate = entity.getAggregate("guidMapGuids");
		RoseAggregate guidMapComponentAggregate = entity.getAggregate("guidMapComponents");
		// Guids and components are paired by index, so both aggregates must be present; each
		// component's attribute name selects the nested object that holds its value.
		if (guidMapGuidAggregate != null && guidMapComponentAggregate != null)
		{
			int nSize = guidMapGuidAggregate.getCount();
			for (int i = 0; i < nSize; i++)
			{
				// Decompose the rose object
				RoseObject guidMapComponent = guidMapComponentAggregate.getObject(i);
				string strType = guidMapComponent.getAttribute();
				RoseObject value = guidMapComponent.getObject(strType);

				// get the value portion of the guidMap entry (new component, etc.)
				object importedValue = getImportObject(value);
				// get the key portion.
				Guid currentKey = new Guid(guidMapGuidAggregate.getString(i));

				// Apply the key & value to the new map
				design.addToGuidTable((IRemote)importedValue, currentKey);
			}
		}


		int foreignCodePage = getWorkspaceCodepage();

		RoseAggregate stateAggregate = entity.getAggregate("states");
		RoseObject currentStateEntity = entity.getObject("currentState");
		DesignState newCurrentState = null;
		if (stateAggregate != null)
		{
			int nSize = stateAggregate.getCount();
			for (int iii = 0; iii < nSize; iii++)
			{
				RoseObject currentStateAggregate = stateAggregate.getObject(iii);

				RoseObject currentStateOperation = currentStateAggregate.getObject("operation");
				DesignOperation operation = (DesignOperation)getImportObject(currentStateOperation);

				// A state whose operation cannot be imported is reported and skipped, so the
				// states after it are still imported in order.
				if (operation == null)
				{
					ErrorHandling.errorFound("Operation not found!");
				}
				else
				{
					string stateName = currentStateAggregate.getString("name", foreignCodePage);
					DesignState newDesignState = design.newCurrentState(operation, stateName);
					forceAssociation(currentStateAggregate, newDesignState);

					if (currentStateEntity != null)
					{
						// The current state is found by entity equality. If nothing matches,
						// newCurrentState stays null and the new configuration below gets a null
						// current state.
						if (currentStateAggregate.equals(currentStateEntity) == true)
						{
							newCurrentState = newDesignState;
						}
					}
				}
			}
		}

		if (newCurrentState != null)
		{
			design.setCurrentState(newCurrentState);
		}

		string configName = design.getIndexedNewConfigurationName(LString.getLocalizedString("RENVONIX_CONFIG"));
		// A new configuration with a fresh indexed, localized name is always created and made
		// active.
		DesignConfiguration config = design.getConfigurationContext().newConfiguration(configName, design.getNextAvailableConfigurationId(), 2, 0, false, 0, null, 1);
		config.setCurrentState(newCurrentState);
		design.getConfigurationContext().setActiveConfiguration(config);
		((DesignWorkspace)design.getOwner()).synchronizeActiveConfigTopologyContext();

		if (design is DesignPart)
		{
			DesignSponsor.importLegacyLayers(this, design, entity);
		}

		ForwardIterator iterator = design.getAllStates().start();
		while (!iterator.atEnd())
		{
			DesignState state = (DesignState)iterator.nextElement();
			IDesignOperation op = state.getOperation();
			// Each inserted surface is given the ID of the state whose operation holds it.
			if (op is IInsertSurfaceOperation)
			{
				InsertSurfaceOperation insertOp = (InsertSurfaceOperation)op;
				DesignSurface surface = (DesignSurface)insertOp.getSurface();
				surface.setStateID(state.getStateID());
			}
		}

		// The subclass hook runs after states, configuration and, for parts, layers are in place.
		importDesign(entity, design);

		// Annotations
		RoseAggregate annotationAggregate = entity.getAggregate("annotations");
		if (annotationAggregate != null)
		{
			int nSize = annotationAggregate.getCount();
			for (int i = 0; i < nSize; i++)
			{
				RoseObject annEntity = annotationAggregate.getObject(i);
				AnnotationHolder holder = (AnnotationHolder)getImportObject(annEntity);
				// Holders that carry no annotation are dropped, and the same applies to redlines
				// below.
				if (holder != null && holder.getAnnotation() != null)
				{
					design.addAbstractAnnotationHolder(holder);
				}
			}
		}

		// Redlines
		RoseAggregate redlineAggregate = entity.getAggregate("redlines");
		if (redlineAggregate != null)
		{
			int nSize = redlineAggregate.getCount();
			for (int i = 0; i < nSize; i++)
			{
				RoseObject redlineEntity = redlineAggregate.getObject(i);
				RedlineHolder holder = (RedlineHolder)getImportObject(redlineEntity);
				if (holder != null && holder.getRedline() != null)
				{
					design.addAbstractAnnotationHolder(holder);
				}
			}
		}

		RoseAggregate sectionViewAggregate = entity.getAggregate("sectionViews");
		if (sectionViewAggregate != null)
		{
			int nSize = sectionViewAggregate.getCount();
			for (int i = 0; i < nSize; i++)
			{
				DesignSectionView view = (DesignSectionView)getImportObject(sectionViewAggregate.getObject(i));
				if (view == null) continue;
				// Section views are given new indexed, localized names instead of keeping their
				// stored names.
				view.setName(design.getIndexedNewSectionViewName(LString.getLocalizedString("DLG_DesignAdapterSponsorFactory_SECTIONVIEW")));
				design.addSectionView(view);
			}
		}


		int stateIDCounter = entity.getInteger("stateIDCounter");
		// A stored counter of 0 means none was saved, so the design keeps its own counter.
		if (stateIDCounter != 0)
		{
			design.overrideStateIDCounter(stateIDCounter);
		}

		int sketchIDCounter = entity.getInteger("sketchIDCounter");
		if (sketchIDCounter != 0)
		{
			design.overrideSketchIDCounter(sketchIDCounter);
		}

		if (!(design is DesignPart))
		{
			DesignSponsor.importLegacyLayers(this, design, entity);
		}

		DesignConfigurationContext configContext = design.getConfigurationContext();
		configContext.importLegacyHiddenInformation();


		// Only parts are regenerated here; DesignPartSponsorV8_2.importDesign skips restoring
		// geometry in exactly this case.
		if (design is DesignPart && shouldRegen())
		{
			design.forceRegeneration();
			design.regenerate(null);
		}

		RoseObject product = entity.getObject("product");
		// Product data is imported only when the entity's name is "product", compared without
		// regard to case.
		if (product != null && string.Equals(product.name, "product", StringComparison.OrdinalIgnoreCase))
		{
			design.setProduct(getConverter().getAP203CMConversionHelper().importAP203CMData(product));
		}

		ParameterTableSponsor.setImportingDesignTable(false);
		return design;
	}

	
	public virtual bool shouldRegen()
	{
		DesignWorkspaceSponsor conversionSponsor = (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
		string stepFileVersion = (string) conversionSponsor.getCurrentImportWorkspace().getProperty("stepFileVersion");
		// True only when the workspace sponsor asks for regeneration and the stepFileVersion
		// property is absent or differs from that exact string, compared without regard to case.
		return conversionSponsor.shouldRegen() == true && (stepFileVersion == null || string.Equals(stepFileVersion, "PRODUCTVERSION 0,0,5,85", StringComparison.OrdinalIgnoreCase) == false);
	}

	public static DesignState getLastValidState(Design design)
	{
		Sequence states = design.getAllStates();
		// Scans from the newest state to the oldest and returns the first one with no errors that
		// defines neither a sketch nor reference geometry; returns null if none qualifies.
		for (int x = states.size()-1; x >= 0; x--)
		{
			DesignState state = (DesignState)states.at(x);
			if (state != null && DesignSponsorV8_2.isStateValid(state) && !(state.definesSketch() || state.definesRefGeometry()))
				return state;
		}
		return null;
	}

	public static bool isStateValid(DesignState state)
	{
		return state != null && !state.hasErrors();
	}

	public int getWorkspaceCodepage()
	{
		string rootObject = getConverter().getRootObject();
		ConversionSponsor workspaceSponsor = getConversionSponsor(rootObject);
		if (workspaceSponsor is EngineeringWorkspaceSponsor)
		{
			return ((EngineeringWorkspaceSponsor)workspaceSponsor).getWorkspaceCodepage();
		}
		// Codepage 0 is returned when the root object's sponsor is not an engineering workspace
		// sponsor.
		return 0;
	}
}
