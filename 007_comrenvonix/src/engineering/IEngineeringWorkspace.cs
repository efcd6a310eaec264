/*
 * Defines the contract for an engineering document workspace built on IWorkspace. Much of it is
 * shared vocabulary: string keys into the workspace's property bag and model settings, bit-valued
 * category codes, and boxed color defaults. Callers use these constants so that they all read and
 * write the same entries. The methods expose the current and original repository versions and a
 * measurement factory per quantity. They also expose unit options, the dimension-style table with
 * its id accessors, and PDF publishing operations. Dimension-style splitting returns nothing and
 * works through maps the caller passes in.
 */
using System;
using com.ms.lang;
namespace com.renvonix.engineering
{
	using IWorkspace = com.renvonix.utils.IWorkspace;
	using RepositoryVersionReference = com.renvonix.repository.RepositoryVersionReference;
	/// <summary>
	/// The JavaInterfaces string gives a count, then slash-separated interface names, each ended by
	/// a semicolon; the count of 1 matches the single base, IWorkspace.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IWorkspace;")]
	public interface IEngineeringWorkspace
		: com.renvonix.utils.IWorkspace
	{
		// *** Internal Property Bag ***
		public const System.String DESCRIPTION_KEY = @"description";
		public const System.String NUMBER_KEY = @"number";
		public const System.String SNAPSHOT_KEY = @"snapshot";
		/// <summary>
		/// Keys are plain strings, so a retyped variant with different spacing or case names a
		/// different entry. Several keys contain spaces or mixed case, as this one and
		/// LOCALE_ID_KEY do, so always use the constant.
		/// </summary>
		public const System.String BROWSER_PROPERTIES_KEY = @"Browser Properties";
		public const System.String NAME_KEY = @"name";
		public const System.String VERSION_COMMENT_KEY = @"Version_Comment";
		public const System.String SECURE_OBJ_TYPE_KEY = @"secureObjectType";  // long
		public const System.String SUB_TYPE_KEY = @"subType";  // long
		public const System.String STEP_FILE_VERSION_KEY = @"stepFileVersion";  // String
		public const System.String CONSTITUENTS_KEY = @"constituents";  // HashMap
		public const System.String STD_DESIGN_PROPERTIES = @"standardDesignProperties";
		/// <summary>
		/// This is an ordinary method declared among the key constants. It returns the equation
		/// text in converted form, with paramType selecting the kind of parameter; the paramType
		/// codes are not defined in this interface.
		/// </summary>
		System.String convertEquationFromV6ToPostV6(int paramType, System.String inputString);
		public const System.String SHOW_AS_PART_IN_BOM = @"show as part in BOM";
		public const System.String MINOR_VERSION_NUMBER = @"__MinorVersionNumber";  // Long
		public const System.String CONSTITUENT_MINOR_VERSIONS = @"__ConstituentMinorVersions";  // HashMap<doc-type-name, HashMap<long(id), int(version)>>
		public const System.String CUSTOM_SYMBOL_UNITS_KEY = @"customSymbolUnits";  // HashMap<[String], [String]>
		public const System.String CUSTOM_ORIENTATIONS_KEY = @"Orientations";
		public const System.String VIEW_ORIENTATION_KEY = @"viewOrientation";
		public const System.String CUSTOM_ROTATIONS_KEY = @"customRotation";
		public const System.String VIEW_ROTATION_KEY = @"viewRotation";
		public const System.String VIEW_MODE_KEY = @"viewMode";
		public const System.String DRAWING_ACTIVE_SHEET_INDEX = @"DrawingActiveSheetIndex";
		public const System.String LOCALE_ID_KEY = @"Locale ID";  //int
		public const System.String CODEPAGE_KEY = @"codepage";  //short
		public const System.String COUNTRY_KEY = @"Country Code";  //long
		// Used to set the "category" in the model proerties
		public const int PART = 1;
		/// <summary>
		/// Each category code is a distinct power of two (1, 2, 4, 8, 16), so codes combined with
		/// OR stay separable. For example, ASSEMBLY | SHEET_METAL = 6, and 6 &amp; SHEET_METAL = 4
		/// recovers it. A new code keeps this property only if it takes the next free bit, 32.
		/// </summary>
		public const int ASSEMBLY = 2;
		public const int SHEET_METAL = 4;
		public const int CATALOG_FEATURE = 8;
		public const int SM_CATALOG_FEATURE = 16;
		// *** Model Settings: Binary Assembly Manager ***
		public const System.String BAM_THRESHOLD_KEY = @"BAM_Threshold";
		/// <summary>
		/// These are the keys for the nine BAM settings, all prefixed BAM_. Their value types are
		/// not fixed here, so readers and writers must agree on them.
		/// </summary>
		public const System.String BAM_SHOWPROMPT_KEY = @"BAM_Showprompt";
		public const System.String BAM_COARSEDISPLAY_KEY = @"BAM_CoarseDisplay";
		public const System.String BAM_SIMPLIFIEDMESHES_KEY = @"BAM_SimplifiedMeshes";
		public const System.String BAM_REMOVEDETAILS_KEY = @"BAM_RemoveDetails";
		public const System.String BAM_REMOVEEDGES_KEY = @"BAM_RemoveEdges";
		public const System.String BAM_MOUSEPAUSE_KEY = @"BAM_MousePause";
		public const System.String BAM_PAUSELENGTH_KEY = @"BAM_PauseLength";
		public const System.String BAM_ACTIVE_KEY = @"BAM_Active";
		// *** Advanced Color Options ***
		public const System.String FACE_COLOR_KEY = @"Face Color";
		/// <summary>
		/// The default is boxed as java.lang.Integer, so it is an object rather than an int. It
		/// reads ColorFactory.SYSTEM_SELECT_COLOR when the interface's statics initialise, and
		/// DEFAULT_EDGE_COLOR uses the same constant, so the face and edge defaults start equal.
		/// </summary>
		public static readonly java.lang.Integer DEFAULT_FACE_COLOR = new java.lang.Integer(com.renvonix.system.modelRenderer.ColorFactory.SYSTEM_SELECT_COLOR);
		public const System.String EDGE_COLOR_KEY = @"Edge Color";
		public static readonly java.lang.Integer DEFAULT_EDGE_COLOR = new java.lang.Integer(com.renvonix.system.modelRenderer.ColorFactory.SYSTEM_SELECT_COLOR);
		public const System.String FACE_REFLECTIVITY_KEY = @"Face Reflectivity";
		/// <summary>
		/// The reflectivity default is the fixed value 75, boxed like the color defaults; this
		/// interface does not define its scale.
		/// </summary>
		public static readonly java.lang.Integer DEFAULT_FACE_REFLECTIVITY = new java.lang.Integer(75);
		/// <summary>
		/// The current version has a getter and a setter, while getOriginalVersion further down has
		/// only a getter.
		/// </summary>
		RepositoryVersionReference getCurrentVersion();
		void setCurrentVersion(RepositoryVersionReference currentVersion);
		/// <summary>
		/// There is one MeasurementFactory per quantity: angle, distance, dual distance, mass and
		/// volume.
		/// </summary>
		MeasurementFactory getAngleFactory();
		MeasurementFactory getDistanceFactory();
		MeasurementFactory getDualDistanceFactory();
		MeasurementFactory getMassFactory();
		MeasurementFactory getVolumeFactory();
		AnnotationOptions getAnnotationOptions();
		com.fenvovio.jgl.OrderedMap getDimStyles();
		/// <summary>
		/// getNextDimStyleId returns the next style id and getIdsOfUsedDimStyles returns a set of
		/// ids. The default style is available both as an object and by its id.
		/// </summary>
		int getNextDimStyleId();
		com.fenvovio.jgl.HashSet getIdsOfUsedDimStyles();
		DimensionStyle getDefaultDimStyle();
		int getDefaultDimStyleId();
		com.fenvovio.jgl.HashMap addDimensionStyles(com.fenvovio.jgl.OrderedMap addedDimensionStyles);
		UnitOptions getUnitOptions();
		/// <summary>
		/// These return a conversion factor as a double, a unit code as an int, its display string
		/// and a default text size; getDistanceUnit gives a separate int code.
		/// </summary>
		double getDefaultUnitConversionFactor();
		int getDefaultUnits();
		System.String getDefaultUnitString();
		double getDefaultTextSize();
		int getDistanceUnit();
		System.String getName();
		RepositoryVersionReference getOriginalVersion();
		bool getShowReferenceNodes();
		com.fenvovio.jgl.Sequence getIncludedWorkspaces();
		/// <summary>
		/// Both the repository version and the user context are supplied by the caller.
		/// </summary>
		IBlockDefinition getBlockDefinitionForVersion(RepositoryVersionReference version, com.renvonix.admin.UserContext userContext);
		/// <summary>
		/// The method has a void return, so the split reaches the caller only through the maps
		/// passed in. One map supplies the candidate styles, and three receive the unique-name
		/// styles, the conflicting-name styles and the id map, so the caller must create all three
		/// beforehand.
		/// </summary>
		void separateConflictingDimStyles(com.fenvovio.jgl.OrderedMap candidateDimStyles,
				com.fenvovio.jgl.OrderedMap uniqueNameDimStyles,
				com.fenvovio.jgl.OrderedMap conflictingNameDimStyles,
				com.fenvovio.jgl.HashMap confilictingOldToNewDimStyleIds);
		void updateAllFormats();
		void updateConstituentMap(com.renvonix.repository.ConstituentMap constituentMap);
		/////////////// _Publish to PDF_ START///////////
		void publishToPDF(object pAutomationHook, string sessionIdentifier, bool preview, string PDFFilePath, bool overwrite, com.fenvovio.jgl.Array constituentFilePaths, com.fenvovio.jgl.Array additionalAttachFilePaths, int[] physicalPropertiesIDs, int[] designPropertiesIDs, string logoImagePath, int logoWidth, int logoHeight, int logoLeft, int logoTop, int logoRight, int logoBottom, bool publishLogoOnAllPages, PDFPublishItem itemToBePublished, bool isPerspective, int backgroundTopColor, int backgroundBottomColor, com.renvonix.geometry.PointXYZ cameraPosition, com.renvonix.geometry.PointXYZ targetPosition, double nearClippingPlaneDistanceFromCamera, double farClippingPlaneDistanceFromCamera, double fieldOfView, double orthoScaleFactor, double screenRatio, com.fenvovio.jgl.Sequence savedViewNamesToBePublished, com.fenvovio.jgl.Sequence savedViewNamesWithButtonsToBePublished, bool isXpressUser,int[] fileIOError, string[] publishingError, com.fenvovio.jgl.Array defectivePartList, bool launchPDF, bool sendForReview);
		////////////// mergePDFs	
		void mergePDFs(object pAutomationHook, string sessionIdentifier, string[] pdfFilePaths, string outputFilePath, string[] error);
		/////////////// addTextFieldToPDF
		void addTextFieldToPDF(object pAutomationHook, string sessionIdentifier, string pdfFileName, int pageNumber, int left, int top, int right, int bottom, int pageWidth, int pageHeight, string text, string textFieldName, string fieldToolTip, com.ms.wfc.ui.Font textFont,com.ms.wfc.ui.Color textColor);
		/////////////// addTitleAndFooterToPDFPage
		void addTitleAndFooterToPDFPage(object pAutomationHook, string sessionIdentifier, string pdfFileName, int pageNumber, int pageWidth, int pageHeight, string title, com.ms.wfc.ui.Font titleFont, com.ms.wfc.ui.Color titleColor, int spaceForTitle, string footer, com.ms.wfc.ui.Font footerFont, com.ms.wfc.ui.Color footerColor);
		/////////////// addNonScrollableText
		void addNonScrollableText(object pAutomationHook, string sessionIdentifier, string pdfFileName, string logoImagePath, int logoWidth, int logoHeight, int logoLeft, int logoTop, int logoRight, int logoBottom, string PDFPageTitle, com.ms.wfc.ui.Font PDFPageTitleFont, com.ms.wfc.ui.Color PDFPageTitleColor, string PDFFooter, com.ms.wfc.ui.Font PDFFooterFont, com.ms.wfc.ui.Color PDFFooterColor, int pageNumber, int left, int top, int pageWidth, int pageHeight, string text, com.ms.wfc.ui.Font textFont, com.ms.wfc.ui.Color textColor);
		////////////////publishImageToPDF
		void publishImageToPDF(object pAutomationHook, string sessionIdentifier, string imageToBePublished, string pdfPath, int pageWidth, int pageHeight, int imageWidth, int imageHeight, int left, int top, int right, int bottom, int pageNumber);
		//////////////onPDFWizardClosed
		void onPDFWizardClosed();
		/////////////////// _Publish to PDF_ END /////////////
	}
}
