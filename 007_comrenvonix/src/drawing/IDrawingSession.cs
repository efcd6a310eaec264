/*
 * Declares the drawing-session contract by combining IEngineeringSession and
 * IDrawingSessionReplicated, and adds view-projection codes, three format-name strings and a set
 * of observation adjectives. It then adds methods over sheets, views, BOM tables, designs and
 * annotations. The active sheet is reached both by object and by int index. Drafting sessions are
 * obtained per block definition or per IDraftingComponent, each returned as an IDraftingSession.
 * BOM work goes through IBOMTableSession objects, fetched with getBOMTableSession or created by
 * the two createBOMTableSubSession methods, and getBOMViewSplitRows takes such a session as input.
 */
namespace com.renvonix.drawing
{
	public interface IDrawingSession
	        : com.renvonix.engineering.IEngineeringSession, IDrawingSessionReplicated
	{
	    // CONSTANTS
		public const int PROJECT_VIEWS_AS_FAST = 0;
		/// <summary>
		/// PROJECT_VIEWS_AS_FAST through DO_NOT_PROJECT_VIEWS are the consecutive int codes 0 to 3.
		/// As plain const ints rather than an enum, nothing restricts a value to these four, and
		/// their values are fixed into callers at build time.
		/// </summary>
		public const int PROJECT_VIEWS_AS_PRECISE = 1;
		public const int PROJECT_VIEWS_AS_RETAINED = 2;
		public const int DO_NOT_PROJECT_VIEWS = 3;

		/// <summary>
		/// As consts, these format-name strings are copied into each calling assembly, so a caller
		/// built against an older text keeps it until rebuilt.
		/// </summary>
		public const string ANNOTATION_FORMAT_NAME = "RENVONIX_ANNOTATION";
		public const string TABLE_FORMAT_NAME = "RENVONIX_GENERAL_TABLE";
		public const string TABLE_CELL_FORMAT_NAME = "RENVONIX_TABLE_CELL";

	    // OBSERVATION ADJECTIVES
		public static readonly com.renvonix.utils.ObservationAdjective TRANSFORM = new com.renvonix.utils.ObservationAdjective();
		public static readonly com.renvonix.utils.ObservationAdjective VISIBILITY = new com.renvonix.utils.ObservationAdjective();
	    public static readonly com.renvonix.utils.ObservationAdjective BOM = new com.renvonix.utils.ObservationAdjective();

		public static readonly com.renvonix.utils.ObservationAdjective DESIGNLOAD = new com.renvonix.utils.ObservationAdjective();
		public static readonly com.renvonix.utils.ObservationAdjective UPDATESEGMENTCOUNT = new com.renvonix.utils.ObservationAdjective();
		public static readonly com.renvonix.utils.ObservationAdjective EDITVIEWANNOTATION = new com.renvonix.utils.ObservationAdjective();
		public static readonly com.renvonix.utils.ObservationAdjective REBUILDTHISVIEW = new com.renvonix.utils.ObservationAdjective();
		public static readonly com.renvonix.utils.ObservationAdjective DONOTREBUILDTHISVIEW = new com.renvonix.utils.ObservationAdjective();
		public static readonly com.renvonix.utils.ObservationAdjective TOGGLEDESIGNINEXPLORER = new com.renvonix.utils.ObservationAdjective();
		public static readonly com.renvonix.utils.ObservationAdjective CREATEAUXILLIARYVIEW = new com.renvonix.utils.ObservationAdjective();
		public static readonly com.renvonix.utils.ObservationAdjective RESTOREALIGNMENT = new com.renvonix.utils.ObservationAdjective();
		public static readonly com.renvonix.utils.ObservationAdjective CREATEMODIFYPARTIALVIEW = new com.renvonix.utils.ObservationAdjective();
		public static readonly com.renvonix.utils.ObservationAdjective CREATEMODIFYBROKENVIEW = new com.renvonix.utils.ObservationAdjective();
		public static readonly com.renvonix.utils.ObservationAdjective UPDATEMESHDATA = new com.renvonix.utils.ObservationAdjective();

		public static readonly com.renvonix.utils.ObservationAdjective MODIFY_FIGURE = new com.renvonix.utils.ObservationAdjective();
		public static readonly com.renvonix.utils.ObservationAdjective REFRESH_DRAWING_CANVAS = new com.renvonix.utils.ObservationAdjective();
		public static readonly com.renvonix.utils.ObservationAdjective REPROJECT_VIEWS = new com.renvonix.utils.ObservationAdjective();
		public static readonly com.renvonix.utils.ObservationAdjective DRAG_DIMENSION = new com.renvonix.utils.ObservationAdjective();
		public static readonly com.renvonix.utils.ObservationAdjective RETAIN_VIEWS_INSERT_SHEET = new com.renvonix.utils.ObservationAdjective();
		public static readonly com.renvonix.utils.ObservationAdjective MODIFY_DRAWING_VIEW_DRIVING_DIMENSION = new com.renvonix.utils.ObservationAdjective();
		public static readonly com.renvonix.utils.ObservationAdjective DO_NOT_SECTION = new com.renvonix.utils.ObservationAdjective();

		bool areAnyViewsMarkupOnly();

	    IDraftingComponent getAnnotationOwner();

	    IDrawingSheet getActiveSheet();

		int getActiveSheetIndex();

	    com.renvonix.BOM.IBOMTableSession getBOMTableSession();

	    /// <summary>
	    /// The table session is a parameter rather than taken from getBOMTableSession, so a
	    /// sub-session from either createBOMTableSubSession method can be passed. The two trailing
	    /// values are a bool and a double.
	    /// </summary>
	    com.fenvovio.jgl.Sequence getBOMViewSplitRows(
	    		com.renvonix.BOM.IBOMTableSession bomTableSession,
	    		bool appendNewRows,
	    		double maxViewHeight);


	    com.fenvovio.jgl.Sequence getBOMViews();

	    /// Gets the design for a revert operation
	    com.renvonix.design.IDesign getDesignForVersion(
	    		com.renvonix.repository.RepositoryVersionReference version,
	    		bool forceCreation);

	    /// <summary>
	    /// This mirrors getDesignForVersion's parameters, a repository version plus forceCreation,
	    /// but returns an IBOMTable instead of an IDesign.
	    /// </summary>
	    com.renvonix.BOM.IBOMTable getBOMTableForVersion(
	    		com.renvonix.repository.RepositoryVersionReference version,
	    		bool forceCreation);

		/// <summary>
		/// This is a third design lookup, keyed by a BOMRecordID rather than a repository version.
		/// </summary>
		com.renvonix.design.IDesign geDesignForBomRecordId(com.renvonix.BOM.BOMRecordID bomRecordId);
		
		IDraftingSession getDraftingSessionForBlockDefinition(com.renvonix.engineering.IBlockDefinition blockDefinition);

		/// <summary>
		/// Both this and getDraftingSessionForBlockDefinition return an IDraftingSession, which in
		/// turn exposes getDrawingSession.
		/// </summary>
		IDraftingSession getDraftingSessionForComponent(IDraftingComponent component);

	    /// <summary>
	    /// The getter reads properties for one IRemote segment. setEdgeSegmentHeaderProperties
	    /// applies a single properties object to a whole Container of segments.
	    /// </summary>
	    com.renvonix.engineering.EntityHeaderProperties getEdgeSegmentHeaderProperties(com.renvonix.net.IRemote segment);
	    
		bool getMemberCanSectionCut(com.renvonix.design.IDesignMember member,
				IDrawingView view);

		/// <summary>
		/// Like getMemberCanSectionCut, this takes the view as well as the member, so the answer is
		/// per view rather than per member alone.
		/// </summary>
		bool getMemberVisibility(com.renvonix.design.IDesignMember member, IDrawingView view);

	    /// <summary>
	    /// This is keyed by a java.lang.Class, so a caller passes a view type, not a view instance.
	    /// </summary>
	    string getNextViewNotation(java.lang.Class viewClass);

	    IDrawingWorkspace getWorkspace();

		void loadDesignsInNewThread(bool inputValue);
		
		com.renvonix.geometry.IPointHolderXYZ newAssociatedLeaderPointHolderXYZ(
				IDrawingView annotationOwner,
				com.renvonix.net.IRemote leaderTargetObject,
				com.renvonix.utils.Guid leaderTargetGuid,
				com.renvonix.geometry.PointXYZ leaderTargetLocationIndicator,
				double sheetPickTolerance);

		com.fenvovio.jgl.Sequence newProjectedFHLSilhouetteEdgesForMeshes(
				com.fenvovio.jgl.Sequence silhouetteEdgeMeshDataWrappers,
				IDrawingView drawingView,
				com.renvonix.design.IDesignMember designMember);

	    com.renvonix.utils.ISerializedWorkspace newSerializedWorkspace();

	    /// <summary>
	    /// A java.util.Enumeration has no reset, so the one passed in can be walked only once.
	    /// </summary>
	    void newRefineProjectedEdge(java.util.Enumeration selectedElements);

	    /// <summary>
	    /// The four newShow methods share one parameter list: topology source, source member Guid,
	    /// view and a visible flag.
	    /// </summary>
	    void newShowCenterForEntity(com.renvonix.net.IRemote topologySource,
				com.renvonix.utils.Guid sourceMemberGuid,
				IDrawingView drawingView,
				bool visible);

		void newShowCosmeticThreadForEntity(com.renvonix.net.IRemote topologySource,
				com.renvonix.utils.Guid sourceMemberGuid,
				IDrawingView drawingView,
				bool visible);

		void newShowHoleAnnotationForEntity(com.renvonix.net.IRemote topologySource,
				com.renvonix.utils.Guid sourceMemberGuid,
				IDrawingView drawingView,
				bool visible);

		void newShowExternalThreadCalloutForBoss(com.renvonix.net.IRemote topologySource,
				com.renvonix.utils.Guid sourceMemberGuid,
				IDrawingView drawingView,
				bool visible);

		bool purgeEmptySheets();

		void setActiveSheetByIndex(int index);

		/// <summary>
		/// This sets the active sheet from an IDrawingSheet object, whereas setActiveSheetByIndex
		/// takes an int.
		/// </summary>
		void setActiveSheetNonReplicated(IDrawingSheet activeDrawingSheet);

		void setEdgeSegmentHeaderProperties(com.fenvovio.jgl.Container segments,
				com.renvonix.engineering.EntityHeaderProperties properties);

	    com.renvonix.BOM.IBOMTableSession createBOMTableSubSessionForDesign(
	    		com.renvonix.repository.RepositoryVersionReference templateVersion,
	    		com.renvonix.utils.IBusyBodyContextObject busyBodyKey);

	    com.renvonix.BOM.IBOMTableSession createBOMTableSubSessionFromRepository(
	    		com.renvonix.repository.RepositoryVersionReference BOMTableVersion, 
	    		com.renvonix.utils.IBusyBodyContextObject busyBodyKey);

	    /// <summary>
	    /// The old style id is a java.lang.Integer, a reference type that admits null.
	    /// </summary>
	    void resetDefaultDimensionStyle(java.lang.Integer oldDefaultDimStyleId);

		/// <summary>
		/// designVersionConfigID is a java.lang.Integer and so may be null, unlike an int.
		/// </summary>
		void setSheetDesignForTags(IDrawingSheet sheet, com.renvonix.repository.RepositoryVersionReference designVersion, java.lang.Integer designVersionConfigID);

		/// <summary>
		/// The denominator comes before the numerator here.
		/// IDrawingSessionFactory.newEmptyDrawingSession takes them the other way round, and since
		/// both are doubles, a swap compiles silently.
		/// </summary>
		void setSheetScale(IDrawingSheet sheet, double scaleDenominator, double scaleNumerator);

		/// <summary>
		/// stopLoadingThread and unlockDesignLoader take no arguments, so whatever they act on is
		/// held by the session.
		/// </summary>
		void stopLoadingThread();
		void unlockDesignLoader();
		
		void updateDesignTaggedFields(IDrawingSheet sheet, com.renvonix.engineering.IBlockInstance blockInstance, IDraftingComponent owner);

		/// <summary>
		/// The return type is a boxed Integer, so callers must allow for null before unboxing.
		/// </summary>
		java.lang.Integer getModifiedTemplateDefaultDimStyleId();

		bool canAutosave();
	}
}
