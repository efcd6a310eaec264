/*
 * Collects the text keys under which settings are stored in a user's profile. They cover dialog
 * and browser geometry, the most-recently-used list, alert and display toggles, printing, autosave
 * and recovery, tutorials, vault and sketch options. Each member is only a string, and its quoted
 * text, not the constant's name, is the key. The texts mix camelCase, spaced phrases, snake_case
 * and upper case, so a new key's text cannot be derived from its name. Most members are const; the
 * three static readonly fields behave differently when their value changes.
 */
using System;
using com.ms.vjsharp.cor;
 /* SystemProbe */
using com.renvonix.client;

namespace com.renvonix.client
{
	/// <summary>
	/// The set of keys which can be stored in a user's profile.
	/// </summary>

	[JavaInterface]
	public interface IUserProfileKeys
	{
		// Interface Fields

		public const String MAX_MRU_COUNT = "MRU_ITEMS";
		/// <summary>
		/// MAX_MRU_COUNT above holds the text "MRU_ITEMS", not its own name, which shows that name
		/// and key text can differ. This default is static readonly rather than const, so its value
		/// is read at run time instead of being copied into callers.
		/// </summary>
		public static readonly string DEFAULT_MAX_MRU_COUNT;
		/// <summary>
		/// The standard dialog keys keep a remembered position as separate X and Y entries and a
		/// size as separate width and height entries.
		/// </summary>
		public const String STANDARD_DIALOG_LOCATION_X = "standardDialogLocationX";
		public const String STANDARD_DIALOG_LOCATION_Y = "standardDialogLocationY";
		public const String MRU_LIST = "MRU_LIST";
		public const String DIALOG_POSITIONS = "dialogPositions";
		public const String DIALOG_SIZE = "dialogSize";
		public const String STANDARD_DIALOG_SIZE_WIDTH = "standardDialogSizeWidth";
		public const String STANDARD_DIALOG_SIZE_HEIGHT = "standardDialogSizeHeight";
		/// <summary>
		/// The browser keys follow the dialog pattern, but add combined positions and size keys
		/// alongside the separate X, Y, width and height entries.
		/// </summary>
		public const String STANDARD_BROWSER_POSITIONS = "standardBrowserPositions";
		public const String STANDARD_BROWSER_SIZE = "standardBrowserSize";
		public const String STANDARD_BROWSER_LOCATION_X = "standardBrowserLocationX";
		public const String STANDARD_BROWSER_LOCATION_Y = "standardBrowserLocationY";
		public const String STANDARD_BROWSER_SIZE_WIDTH = "standardBrowserSizeWidth";
		public const String STANDARD_BROWSER_SIZE_HEIGHT = "standardBrowserSizeHeight";
		public const String FILE_LIST_COLUMN_WIDTHS = "fileListColumnWidths";
		/// <summary>
		/// C# copies a const key's text into every assembly that uses it at compile time. This
		/// static readonly key is read at run time, so changing its value reaches callers without
		/// recompiling them, while changing a const value does not.
		/// </summary>
		public static readonly string GENERAL_OPTIONS_PROFILE_KEY = "General Options";
		/// <summary>
		/// The alert keys are spaced, mixed-case phrases, and the key is exactly the quoted text,
		/// spaces and case included.
		/// </summary>
		public const String ALERT_ON_NEWER_VERSION = "Alert on Newer Version";
		public const String ALERT_ON_NEWER_VERSION_FOR_DRAWINGS = "Alert on Newer Version For Drawings";
		public const String ALERT_ON_NEWER_VERSION_FOR_BOM = "Alert on Newer Version For BOM";
		public const String ALERT_ON_ERRORS = "Alert on Errors";
		public const String ALERT_ON_EDIT_SKETCH = "Alert on Edit Sketch";
		public const String ALERT_ON_SKETCH_OFF_FACE = "Alert on Sketch off Face";
		public const String ALERT_ON_MISSING_PARAMETER_XREF = "Alert on missing parameter xref";
		/// <summary>
		/// The hint and show keys use short phrase texts that often differ from the constant name,
		/// for example SHOW_STATUS_HINTS stores "Status Hints".
		/// </summary>
		public const String SHOW_STATUS_HINTS = "Status Hints";
		public const String SHOW_LOCATION_HINTS = "Location Hints";
		public const String SHOW_CURSOR_HINTS = "Cursor Hints";
		public const String SHOW_DOF_HINTS = "Dof Hints";
		public const String SHOW_SKETCHES = "Show Sketches";
		public const String SHOW_ANNOTATIONS = "Show Annotations";
		public const String SHOW_3D_ANNOTATIONS = "Show 3D Annotations";
		public const String SHOW_CONSTRAINTS = "Show Constraints";
		public const String SHOW_SURFACES = "Show Surfaces";
		public const String SHOW_MARKUPS = "Show Markups";
		public const String SHOW_PLANES = "Show Planes";
		public const String SHOW_COORDINATE_SYSTEM = "Show Coordinate system";
		public const String SHOW_ORIENTATION_GLYPH = "Show Orientation Glyph";
		public const String SHOW_AXES = "Show Axes";
		public const String SHOW_POINTS = "Show Points";
		public const String SHOW_CALLOUT_INSERTION_DIALOG = "Show Callout Insertion Dialog";
		public const String DRAG_ALIGN_ANNOTATIONS = "Drag Align Annotations";
		public const String ALERT_ON_DRAG_ANNOTATIONS = "Alert on Drag Annotations";
		public const String SHOW_GUIDELINES = "Show 3D Sketch Guide Lines";
		public const String SHOW_CCS_GLYPH = "Show 3D Sketch CCS Glyph";
		/// <summary>
		/// This key's text ends with a trailing space, and the space is part of the key; trimming
		/// it would produce a different key.
		/// </summary>
		public const String INSERT_DESIGN_DIMENSIONS = "Automatically Insert Design Dimensions ";
		public const String SHOW_FLAT_SHADING = "Show Flat Shading";
		public const String LIGHT_GROUP = "Light Group";
		public const String SHOW_SILHOUETTE_EDGES = "Show Silhouette Edges";
		public const String KEEP_MODEL_IN_VIEW = "Keep model in view";
		public const String REORIENT_ON_EXTRUDE = "Reorient on Extrude";
		public const String HEAL_ON_IMPORT = "Heal on Import";
		public const String SAVE_MASS_ON_EXPORT = "Save Mass Properties on Export";
		public const String NUMBER_OF_VIEWS = "Number of Views";
		public const String DEFAULT_SIZE_REFERENCE_GEOMETRIES = "Default size reference geometries";
		public const String USE_WHITE_PRINT_BACKGROUND = "Use white background";
		public const String SHOW_MATINGS_ALL = "Show All Matings";
		public const String SHOW_MATINGS_BY_CONSTITUENT = "Show Matings By Constituent";
		public const String SHADE_REFERENCE_PLANES = "Shade Reference planes";
		public const String SHOW_PLANE_NORMALS = "Show plane normals";
		public const String SHOW_LARGE_CONSTRAINT_SYMBOLS = "Show large constraint symbols";
		/// <summary>
		/// The sketch display size and color keys cover plane-axis thickness and node sizes for
		/// design and drawing sketches, plus a node color for drawing sketches only.
		/// </summary>
		public const String PLANE_AXIS_SKETCH_THICKNESS = "Plane Axis Sketch Display Thickness";
		public const String DESIGN_SKETCH_NODE_SIZE = "Design Sketch Node Size";
		public const String DRAWING_SKETCH_NODE_SIZE = "Drawing Sketch Node Size";
		public const String DRAWING_SKETCH_NODE_COLOR = "Drawing Sketch Node Color";
		public const String SHOW_SUPPRESSED_FEATURES = "Show suppressed features";
		public const String SHOW_SUPPRESSED_ASSM_CONSTRAINTS = "Show suppressed assm constraints";
		public const String SHOW_SUPPRESSED_ASSM_COMPONENTS = "Show suppressed assm components";
		public const String SHOW_COMPONENT_LAYERS = "Show component layers";
		public const String MAX_CELL_SIZE = "Maximum Cell Size";
		public const String NORM_DEVIATION = "Normal Deviation";
		public const String SURFACE_DEVIATION = "Surface Deviation";
		/// <summary>
		/// Unlike its neighbours, this key's text is all lower case ("rotate view").
		/// </summary>
		public const String GRID_ROTATE_VIEW = "rotate view";
		public const String THIRD_ANGLE_PROJECTION = "Third Angle Projection";
		public const String PRINT_SCALE_TO_FIT = "Print Scale To Fit";
		public const String PRINT_BLACK_AND_WHITE = "Print Black and White";
		public const String PRINT_SCREEN = "Print Screen";
		public const String PRINT_COLLATE = "Print Collate";
		public const String CHAT_DIALOG_HEIGHT = "Chat Dialog Height";
		public const String DISPLAY_OPTIONS = "Display Options";
		public const String ALERT_ON_DISPLAY_ERRORS = "Alert on Display Errors";
		public const String CUSTOM_COLORS = "Custom Colors";
		public const String COMMAND_CENTER_ACTIVE_TAB = "Command Center Active Tab";
		public const String TUTORIAL_OPTIONS = "Tutorial Options";
		/// <summary>
		/// These tutorial and workspace keys use lowercase string; with the using System directive,
		/// both spellings name System.String, so they are the same kind of constant as the rest.
		/// </summary>
		public const string DISPAY_TUTORIAL = "Display Tutorials";
		public const string AUTO_DOWNLOAD_OUTDATED_TUTORIAL = "Automatically download outdated tutorials";
		public const string DEFAULT_WORKSPACE = "Default Workspace";
		public const string SHOW_MSG_TUTORIALS = "Show Tutorials Message";
		public const string SHOW_MSG_DEFAULT_WORKSPACE = "Show Default Workspace Message";
		public const string SHOW_QUICK_START_VIDEO = "Show Quick Start Video";
		/// <summary>
		/// The key text here, and for DISPLAY_VAULTMESSAGE_PROPERTIES below, reads as a "Do not..."
		/// phrase while the constant names read the other way. Check how stored values are
		/// interpreted before relying on either wording.
		/// </summary>
		public const String ENABLE_RECONNECT_MESSAGE = "Do not show Reconnect Server Message";
		public const String AUTOSAVE_ENABLED = "Autosave Enabled";
		public const String AUTOSAVE_TIME = "Autosave Time";
		public const String AUTO_ANALYZE_ENABLED = "Auto Analyze Enabled";
		public const String ANALYZE_FOR_COMPLEX_FIGURE_PRIMITIVES = "AnalyzeForComplexFigurePrimitives";
		public const String PERSIST_CONSTRAINT_DIALOG = "Persist Constraint Dialog";
		/// <summary>
		/// The stored text is "Recover Options", which differs from the constant name
		/// RECOVERY_OPTIONS.
		/// </summary>
		public const String RECOVERY_OPTIONS = "Recover Options";
		/// <summary>
		/// Part, assembly, drawing and BOM each get their own pair of keys, one for the autosave
		/// action and one for the autosave time.
		/// </summary>
		public const String PART_AUTOSAVE_ACTION = "Part Autosave Action";
		public const String PART_AUTOSAVE_TIME = "Part Autosave Time";
		public const String ASSEMBLY_AUTOSAVE_ACTION = "Assembly Autosave Action";
		public const String ASSEMBLY_AUTOSAVE_TIME = "Assembly Autosave Time";
		public const String DRAWING_AUTOSAVE_ACTION = "Drawing Autosave Action";
		public const String DRAWING_AUTOSAVE_TIME = "Drawing Autosave Time";
		public const String BOM_AUTOSAVE_ACTION = "BOM Autosave Action";
		public const String BOM_AUTOSAVE_TIME = "BOM Autosave Time";
		public const String RENVONIX_VALUT_DETECTED = "Renvonix Vault Detected";
		/// <summary>
		/// These two keys use snake_case text, unlike the phrase-style keys around them.
		/// </summary>
		public const String DEFAULT_SAVE_TARGET_KEY = "default_save_target";
		public const String VAULT_SELECTED = "vault_selected";
		public const String DISPLAY_VAULTMESSAGE_PROPERTIES = "Do not display warning before showing the metacard";
		public const String MAXIMIZE_BROWSERS_KEY = "Maximize Browsers";
		public const String PROMPT_FOR_FILENAMES_KEY = "Prompt For Filenames";
		public const String ANIMATE_VIEW_TRANSFORM = "Animate View Transform";
		/// <summary>
		/// Like GENERAL_OPTIONS_PROFILE_KEY, this is static readonly rather than const, so its
		/// value is read at run time.
		/// </summary>
		public static readonly string SKETCH_OPTIONS_PROFILE_KEY = "Sketch Options";
		/// <summary>
		/// The snap keys come in pairs, a key that switches a snap on and a key for its setting:
		/// incremental angle snap with its angle, and additional angle snaps with their list.
		/// </summary>
		public const String SKETCH_POLAR_SNAP_ON_KEY = "Sketch Polar Snap On";
		public const String SKETCH_INCRMNTL_ANGLE_SNAP_ON_KEY = "Sketch Incremental Angle Snap On";
		public const String SKETCH_INCRMNTL_ANGLE_SNAP_KEY = "Sketch Incremental Angle Snap";
		public const String SKETCH_ADDTNL_ANGLE_SNAPS_ON_KEY = "Sketch Additional Angle Snap On";
		public const String SKETCH_ADDTNL_ANGLE_SNAPS_KEY = "Sketch Additional Angle Snaps";
		/// <summary>
		/// There is one key for each automatic constraint kind: horizontal and vertical, each split
		/// into node-to-node and lines, then coradial, concentric, collinear, equal, tangent,
		/// perpendicular and parallel.
		/// </summary>
		public const String SKETCH_ADD_HORIZONTAL_NODE_NODE_CONSTRAINT_KEY = "Sketch Add Horizontal Node Node Constraint";
		public const String SKETCH_ADD_HORIZONTAL_LINES_CONSTRAINT_KEY = "Sketch Add Horizontal Lines Constraint";
		public const String SKETCH_ADD_VERTICAL_NODE_NODE_CONSTRAINT_KEY = "Sketch Add Vertical Node Node Constraint";
		public const String SKETCH_ADD_VERTICAL_LINES_CONSTRAINT_KEY = "Sketch Add Vertical Lines Constraint";
		public const String SKETCH_ADD_CORADIAL_CONSTRAINT_KEY = "Sketch Add Coradial Constraint";
		public const String SKETCH_ADD_CONCENTRIC_CONSTRAINT_KEY = "Sketch Add Concentric Constraint";
		public const String SKETCH_ADD_COLLINEAR_CONSTRAINT_KEY = "Sketch Add Collinear Constraint";
		public const String SKETCH_ADD_EQUAL_CONSTRAINT_KEY = "Sketch Add Equal Constraint";
		public const String SKETCH_ADD_TANGENT_CONSTRAINT_KEY = "Sketch Add Tangent Constraint";
		public const String SKETCH_ADD_PERPENDICULAR_CONSTRAINT_KEY = "Sketch Add Perpendicular Constraint";
		public const String SKETCH_ADD_PARALLEL_CONSTRAINT_KEY = "Sketch Add Parallel Constraint";
		/// <summary>
		/// The real-time dimensioning and degree-of-freedom keys are the only sketch keys besides
		/// the snap and auto-constraint ones.
		/// </summary>
		public const String SKETCH_REAL_TIME_DIMENSIONING = "Sketch Real Time Dimensioning";
		public const String SKETCH_SHOW_DOF_CALLOUTS = "Sketch Show DOF Callouts";
		public const String SKETCH_SHOW_DOF_COLOR = "Sketch Show DOF Colors";
	}
}
