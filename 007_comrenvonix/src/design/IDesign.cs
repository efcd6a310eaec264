/*
 * Contract for a whole design that can be reached remotely and named through IRemoteNameProducer,
 * giving access to its states, configurations, reference geometry, sketches, section views,
 * dimensions, parameters and topology counts. Lookups run both ways between Guids and remote
 * objects, and from reference geometry or surfaces to an IDesignState. Many queries come in pairs:
 * a parameterless form for the current configuration and a form keyed by a java.lang.Integer
 * configuration ID. Collections come back as jgl Sequence or HashSet containers rather than
 * arrays.
 */
using System;
namespace com.renvonix.design
{
	
	
	public interface IDesign : IDesignComponent, com.renvonix.utils.IRemoteNameProducer
	{
		/// <summary>
		/// The color property selectors are distinct powers of two (1, 2, 4), so they can be OR-ed
		/// together without losing bits: 1|4 = 5 still shows face color and reflectivity apart.
		/// </summary>
		const int FACE_COLOR_PROPERTY = 1;
		const int EDGE_COLOR_PROPERTY = 2;
		const int REFLECTIVITY_COLOR_PROPERTY = 4;
		
		/// <summary>
		/// Section projection modes are consecutive values 1 to 3, not bit flags, so OR-ing two of
		/// them is ambiguous: 1|2 = 3 equals SECTION_PROJECT_PHL_VIEW.
		/// </summary>
		const int SECTION_PROJECT_BODIES_ONLY = 1;
		const int SECTION_PROJECT_FHL_VIEW = 2;
		const int SECTION_PROJECT_PHL_VIEW = 3;
		
		const double DEFAULT_SIZE_IN_MODEL_UNITS = 17.78;
		const double AXIS_EXTENT_RATIO = 0.81;
		const double PLANE_EXTENT_RATIO = 0.673;
		const double PLANE_EXPAND_RATIO = 1.057;
		const double AXIS_EXPAND_RATIO = 1.15;
		
		int countSectionViews();
		
		void dump(bool includeRefGeom);
		
		com.renvonix.net.IRemote findDimensionSource(IDesignDimension dimension);
		
		/*---------------------------------------------------------------------------
		 We need to return IRemote because we may be returning a master hole
		 which does not hasA state.
		//--------------------------------------------------------------------------*/
		com.renvonix.net.IRemote findInGuidTable(com.renvonix.utils.Guid guid);
		
		IDesignState findReferenceGeometryState(IDesignReferenceGeometry geometry);
		
		IDesignState findDesignSurfaceState(IDesignSurface surface);
		
		/// <summary>
		/// This is the reverse of findInGuidTable: one maps a Guid to an IRemote, the other maps an
		/// IRemote back to a Guid.
		/// </summary>
		com.renvonix.utils.Guid findGuidForRemote(com.renvonix.net.IRemote remote);
		
		IDesignConfiguration getActiveConfiguration();
		
		com.fenvovio.jgl.Sequence getAnnotationHolders();
		
		int getConfigurationCount();
		
		com.fenvovio.jgl.Sequence getConfigurations();
		
		int getConfigurationsControlMode();
		
		/// <summary>
		/// Configuration IDs are boxed java.lang.Integer values throughout this interface, so a
		/// null can be passed where an int could not;
		/// IDesignConfiguration.INITIAL_DEFAULT_CONFIGURATION_ID is 0.
		/// </summary>
		IDesignConfiguration getConfigurationById(java.lang.Integer inputId);
		
		com.fenvovio.jgl.Sequence activateParametersForConfiguration(java.lang.Integer configurationId, com.fenvovio.jgl.Sequence ownerUpdateRequiredValues);
		
		bool hasInclusionsWithMissingConfig(java.lang.Integer assemblyConfigID, bool recurseIntoSubAssemblies);
		
		com.fenvovio.jgl.Sequence getInclusionsWithMissingConfig(java.lang.Integer assemblyConfigID, bool recurseIntoSubAssemblies);
		
		/*---------------------------------------------------------------------------
		// Current Configuration
		//--------------------------------------------------------------------------*/
		int getColor();
		
		/// <summary>
		/// Same value for a chosen configuration instead of the current one; getEdgeColor and
		/// getReflectivity below follow the same pair pattern.
		/// </summary>
		int getColor(java.lang.Integer configurationID);
		
		/*---------------------------------------------------------------------------
		// Return null if not a declassified configuration.
		//--------------------------------------------------------------------------*/
		java.lang.Integer getDeclassifiedConfigurationID();
		
		/*---------------------------------------------------------------------------
		// Current Configuration
		//--------------------------------------------------------------------------*/
		int getEdgeColor();
		
		int getEdgeColor(java.lang.Integer configurationID);
		
		bool isHidingFeatureColors(java.lang.Integer configurationID);
		
		/*---------------------------------------------------------------------------
		// Current Configuration
		//--------------------------------------------------------------------------*/
		int getReflectivity();
		
		int getReflectivity(java.lang.Integer configurationID);
		
		IDesignState getCurrentState();
		
		com.renvonix.engineering.IBlockDefinitionLibrary getDefinitions();
		
		com.fenvovio.jgl.Sequence getDimensions();
		
		com.renvonix.geometry.ExtentXYZ getExtentForSketches();
		
		com.renvonix.geometry.ExtentXYZ getExtents();
		
		com.renvonix.geometry.ExtentXYZ getExtentsAll(IAssemblyExplodedView assemblyExplodedView);
		
		com.renvonix.topology.MassProperties getMassProperties(double accuracy, java.lang.Integer configID);
		
		java.lang.Integer getNextAvailableConfigurationId();
		
		com.fenvovio.jgl.Sequence getRedlineHolders();
		
		/// <summary>
		/// The method returns void, so any counts can come back only through the five int arrays
		/// the caller passes in; the caller must create them.
		/// </summary>
		void getTopologyData(java.lang.Integer configID, int[] parts, int[] faces, int[] edges, int[] vertices, int[] uniqueParts);
		
		com.renvonix.topology.MassProperties getImportedFileMassProperties();
		
		int getImportedFileSolidCount();
		
		com.fenvovio.jgl.Sequence getParameters();
		
		com.renvonix.design.StepPDM.Product getProduct();
		
		/// <summary>
		/// The container argument and the result are typed as System.Object, so callers cast to the
		/// concrete types themselves.
		/// </summary>
		System.Object getHatchFigures(System.Object sectionBodiesContainer, com.renvonix.geometry.VectorXYZ viewDirection, com.renvonix.geometry.PlaneXYZ projectionPlane, bool getMemberInfo);
		
		com.fenvovio.jgl.Sequence getSectionViews();
		
		/// <summary>
		/// Each reference-geometry kind (axes, planes, points) has a plain getter and an AndStates
		/// variant, each returning a Sequence.
		/// </summary>
		com.fenvovio.jgl.Sequence getAxes();
		
		com.fenvovio.jgl.Sequence getAxesAndStates();
		
		com.fenvovio.jgl.Sequence getPlanes();
		
		com.fenvovio.jgl.Sequence getPlanesAndStates();
		
		com.fenvovio.jgl.Sequence getPoints();
		
		com.fenvovio.jgl.Sequence getPointsAndStates();
		
		com.fenvovio.jgl.Sequence getSketches();
		
		com.fenvovio.jgl.Sequence getSketchXYZs();
		
		com.fenvovio.jgl.Sequence getOperations(java.lang.Class targetClassType, bool includedSuppressed, bool includedUnapplied, IDesignState priorOrEqualToDesignState);
		
		com.fenvovio.jgl.HashSet getSlaves();
		
		int getStateCount();
		
		int getStateCountWithErrors();
		
		com.fenvovio.jgl.Sequence getStates();
		
		/// <summary>
		/// State IDs are plain ints, unlike the boxed Integer configuration IDs, so no null ID can
		/// be passed here.
		/// </summary>
		IDesignState getStateForID(int stateID);
		
		bool getIsSectioning();
		
		DesignSectionView getCurrentSectionView();
		
		/// <summary>
		/// Each of these three methods builds a new name from a caller-given prefix, one for each
		/// kind of object: section view, state and configuration.
		/// </summary>
		System.String getIndexedNewSectionViewName(System.String prefix);
		
		System.String getIndexedNewStateName(System.String prefix);
		
		System.String getIndexedNewConfigurationName(System.String prefix);
		
		bool hasComponentLayerNames();
		
		bool hasSlaves();
		
		bool hasValidSlaves(IDesignAssembly assembly);
	}
}
