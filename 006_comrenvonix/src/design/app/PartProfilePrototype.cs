/*
 * Assembles the default part-design profile as one shared PartProfilePrototype. The static field
 * runs the private constructor once, and the constructor stores a marker flag plus six
 * part-prefixed entries, each taken from one call to a builder method below. The builders return
 * nested data: command id strings, nulls between groups, and NameValuePair nodes that pair a name
 * with a child list. Together they cover the main menu, per-type popups, the canvas popup,
 * shortcuts, toolbar layouts and customization categories. The menu and popup builders fetch the
 * base class lists first and append them after the part entries in a new array.
 */
using System;

namespace com.renvonix.design.app
{
    /// <summary>
    /// The class reaches callers both as a ProfilePrototype and through IPartProfileKeys, whose key
    /// constants are used throughout as IPartProfileKeys.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/app/IPartProfileKeys;")]
    public class PartProfilePrototype : com.renvonix.utils.ProfilePrototype, IPartProfileKeys
    {
        /// <summary>
        /// A C# const, so its text is copied into each caller when that caller is compiled; a
        /// caller built against an older value keeps that value until it is rebuilt.
        /// </summary>
        public const System.String MENU_PROFILE_KEY = ("Design Part.Menu");

        /// <summary>
        /// Set by the type initializer before the class is first used, through the private
        /// constructor, so every menu, toolbar and shortcut structure is built once per application
        /// domain and every getSingleton caller shares it. The first touch of the type pays the
        /// whole build cost. An exception thrown while building surfaces as a
        /// TypeInitializationException on that access and on every later access to the type.
        /// </summary>
        private static PartProfilePrototype singleton = new PartProfilePrototype();

        //-----------------------------------------------------------------------------
        private PartProfilePrototype()
        {
            // The marker key is stored bare, without PART_PREFIX, unlike the six entries after it.
            // Its value is the shared java.lang.Boolean.TRUE object, so code reading it back gets
            // a java.lang.Boolean rather than a System.Boolean.
            setValue(IPartProfileKeys.PART_PROTOTYPE_PRESENT, (java.lang.Boolean.TRUE));
            // Each key below is PART_PREFIX joined by string concatenation to a base class key
            // constant; here that constant is MAIN_MENU_KEY. getStandardMenu runs during
            // construction, but the base constructor has already finished, so base.getStandardMenu
            // works on a fully built base object. The stored value is the one array returned by
            // this single call.
            setValue((IPartProfileKeys.PART_PREFIX + com.renvonix.utils.ProfilePrototype.MAIN_MENU_KEY), getStandardMenu());
            // getStandardToolbars is private and not virtual, so this call always binds to the
            // method in this class. Its value is a nested Profile holding a 'toolbars' name list
            // and one sub-profile per toolbar.
            setValue((IPartProfileKeys.PART_PREFIX + com.renvonix.utils.ProfilePrototype.TOOLBARS_KEY), getStandardToolbars());
            // Stores the merged per-type popup array, in which the part popups occupy the first
            // slots and the base class popups follow.
            setValue((IPartProfileKeys.PART_PREFIX + com.renvonix.utils.ProfilePrototype.POPUP_MENUS_KEY), getStandardPopups());
            // getStandardShortcuts is declared virtual here rather than overriding a base method.
            // The stored Profile maps command id strings to integer codes and holds no base class
            // bindings.
            setValue((IPartProfileKeys.PART_PREFIX + com.renvonix.utils.ProfilePrototype.DEFAULT_SHORTCUTS_KEY), getStandardShortcuts());
            // The canvas popup list is flat and is not merged with any base class list. The stored
            // array therefore holds only the entries this class defines.
            setValue((IPartProfileKeys.PART_PREFIX + com.renvonix.utils.ProfilePrototype.CANVAS_POPUP_MENUS_KEY), getCanvasPopups());
            // The category map is the last entry set, so every other part entry is already stored
            // by the time getFeatures runs.
            setValue((IPartProfileKeys.PART_PREFIX + com.renvonix.utils.ProfilePrototype.FEATURESMAP), getFeatures());
        }

        // -----------------------------------------------------------------------------
        public static PartProfilePrototype getSingleton()
        {
            // Returns the one instance built by the static field and never creates another.
            // Because the reference itself is returned, changes made through it are seen by every
            // other caller.
            return singleton;
        }

        // -----------------------------------------------------------------------------
        public override System.Object[] getStandardMenu()
        {
            // The base class entries are fetched first but placed last in the result. The array
            // must not be null, because its Length is read below and a null would throw
            // NullReferenceException there.
            System.Object[] common = base.getStandardMenu();
            // Each element is a command id string, a null placed between groups of ids, or a
            // NameValuePair whose name is a submenu id and whose value is that submenu's own
            // Object[] list, which may nest again. For example, SKETCH holds SKETCH_FIGURES, which
            // holds SKETCH_BSPLINE, which holds SKETCH_BSPLINE_CREATE, whose list ends in
            // SKETCH_SPLINE_REF: four pair levels deep. In these menu pairs the pair name is never
            // one of its own list ids. The top level holds ten pairs, FILE through HELP, and all
            // of them are created anew on every call.
            System.Object[] partMenus = new System.Object[]
            {
                new com.renvonix.utils.NameValuePair
                (
                    "FILE",
                    new System.Object[]
                    {
                        new com.renvonix.utils.NameValuePair
                        (
                            "FILE_NEW",
                            new System.Object[]
                            {
                                "FILE_NEW_PART",
                                "FILE_NEW_SHEET_METAL_PART",
                                "FILE_NEW_ASSEMBLY",
                                "FILE_NEW_DRAWING",
                                "FILE_NEW_BOM"
                            }
                        ),
                        "OPEN_DESIGN",
                        null,
                        "SAVE_DESIGN",
                        "SAVE_DESIGN_AS",
                        "SAVE_ALL",
                        "IMPORT_FILE",
                        "EXPORT_FILE",
                        null,
                        "CMD_PUBLISH_TO_PDF_FILE",
                        "CMD_CONTINUE_PUBLISHING",
                        "CMD_PUBLISH_TO_HTML",
                        null,
                        "PRINT_DESIGN",
                        null,
                        "DESIGN_PROPERTIES",
                        null,
                        "MRU_0",
                        "MRU_1",
                        "MRU_2",
                        "MRU_3",
                        "MRU_4",
                        "MRU_5",
                        "MRU_6",
                        "MRU_7",
                        "MRU_8",
                        "MRU_9",
                        null,
                        "CLOSE_WINDOW"
                    }
                ),
                new com.renvonix.utils.NameValuePair
                (
                    "EDIT",
                    new System.Object[]
                    {
                        "UNDO",
                        "REDO",
                        null,
                        "CUT",
                        "COPY",
                        "PASTE",
                        "PASTE_STAMPER",
                        "DELETE",
                        "SELECTALL",
                        null,
                        "MODIFY_SELECTION",
                        "SELECT_COLOR",
                        "CMD_FEATURE_COLOR_MAIN_MENU",
                        "HIDE_SELECTION",
                        "SUPPRESS"
                    }
                ),
                new com.renvonix.utils.NameValuePair
                (
                    "VIEW",
                    new System.Object[]
                    {
                        "SET_SELECT_MODE",
                        "SET_ROTATE_MODE",
                        "PAN_MODE",
                        new com.renvonix.utils.NameValuePair
                        (
                            "ZOOM",
                            new System.Object[]
                            {
                                "ZOOM_MODE",
                                "ZOOM_SELECTION",
                                "ZOOM_RECTANGLE",
                                "ZOOM_FIT"
                            }
                        ),
                        new com.renvonix.utils.NameValuePair
                        (
                            "ORIENT",
                            new System.Object[]
                            {
                                "RENVONIX_SNAP_TO_WORKING",
                                "RENVONIX_SNAP_TO_ISO_WORKING",
                                "CMD_DESIGN_LOOK_AT_VIEW"
                            }
                        ),
                        "PREVIOUS_VIEW",
                        "NEXT_VIEW",
                        null,
                        "CUSTOM_ORIENTATIONS",
                        "ROTATION_POINTS",
                        null,
                        "SET_ORTHOGRAPHIC",
                        "SET_PERSPECTIVE",
                        "CMD_FAST_DISPLAY_MODE",
                        null,
                        new com.renvonix.utils.NameValuePair
                        (
                            "DISPLAY_SETTING",
                            new System.Object[]
                            {
                                "SET_WIREFRAME",
                                "SET_SHADED",
                                "SET_SHADED_WITH_BORDERS",
                                "SET_SHADED_WITH_EDGES",
                                null,
                                "SET_SILHOUETTE_EDGES"
                            }
                        ),
                        null,
                        "TOGGLE_DESIGN_EXPLORER",
                        "TOGGLE_SUPPRESSED_FEATURES",
                        new com.renvonix.utils.NameValuePair
                        (
                            "REFERENCES",
                            new System.Object[]
                            {
                                "TOGGLE_ALLREFS",
                                "TOGGLE_COORDINATE_SYSTEM",
                                "TOGGLE_ORIENTATION_GLYPH",
                                "TOGGLE_PLANES",
                                "TOGGLE_AXES",
                                "TOGGLE_POINTS",
                                "TOGGLE_SURFACES"
                            }
                        ),
                        "TOGGLE_ANNOTATIONS",
                        "TOGGLE_REDLINES",
                        "TOGGLE_SKETCHES",
                        new com.renvonix.utils.NameValuePair
                        (
                            "CMD_VIEW_SKETCH_STUFF_MENU",
                            new System.Object[]
                            {
                                "TOGGLE_GRID",
                                "TOGGLE_SKETCH_DIMENSIONS",
                                "TOGGLE_CONSTRAINTS",
                                "CMD_SKETCH3D_SHOW_GUIDES",
                                "CMD_SKETCH3D_SHOW_CCS_GLYPH"
                            }
                        ),
                        new com.renvonix.utils.NameValuePair
                        (
                            "CMD_VIEW_SKETCH_DOF_ILLUSTRATION_MENU",
                            new System.Object[]
                            {
                                "CMD_TOGGLE_DOF_COLOR",
                                "CMD_TOGGLE_DOF_CALLOUTS"
                            }
                        ),
                        null,
                        "SELECT_TOOLBARS",
                        "CUSTOM_TOOLBARS",
                        null,
                        "Test Display"
                    }
                ),
                new com.renvonix.utils.NameValuePair
                (
                    "INSERT",
                    new System.Object[]
                    {
                        "PLANE_GENERAL",
                        "AXIS",
                        "INSERT_POINT",
                        "CMD_DESIGN_SECTION_VIEW",
                        new com.renvonix.utils.NameValuePair
                        (
                            "ANNOTATION",
                            new System.Object[]
                            {
                                "INSERT_NOTE",
                                "INSERT_DATUM",
                                "INSERT_DATUM_TARGET",
                                "INSERT_GDT",
                                "INSERT_FINISH",
                                "INSERT_WELD"
                            }
                        ),
                        new com.renvonix.utils.NameValuePair
                        (
                            "INSERT_REDLINE",
                            new System.Object[]
                            {
                                "REDLINE_FREEHAND",
                                "REDLINE_CIRCLE",
                                "REDLINE_RECTANGLE",
                                "REDLINE_NOTE",
                                "REDLINE_COLOR",
                                "REDLINE_WIDTH"
                            }
                        ),
                        "INSERT_SURFACE",
                        "PART_CONFIGURATION_COMMAND"
                    }
                ),
                new com.renvonix.utils.NameValuePair
                (
                    "SKETCH",
                    new System.Object[]
                    {
                        "SKETCH_MODE",
                        "SELECT_SKETCH",
                        null,
                        new com.renvonix.utils.NameValuePair
                        (
                            "SKETCH_CONSTRAINTS",
                            new System.Object[]
                            {
                                "SKETCH_CONSTRAINTS_PARALLEL",
                                "SKETCH_CONSTRAINTS_PERPENDICULAR",
                                "SKETCH_CONSTRAINTS_TANGENT",
                                "SKETCH_CONSTRAINTS_EQUAL",
                                "SKETCH_CONSTRAINTS_MIDPOINT",
                                "SKETCH_CONSTRAINTS_COINCIDENT",
                                "SKETCH_CONSTRAINTS_COLLINEAR",
                                "SKETCH_CONSTRAINTS_CONCENTRIC",
                                "SKETCH_CONSTRAINTS_CORADIAL",
                                "SKETCH_CONSTRAINTS_SYMMETRIC",
                                "SKETCH_CONSTRAINTS_INTERSECTION",
                                "SKETCH_CONSTRAINTS_HORIZONTAL",
                                "SKETCH_CONSTRAINTS_VERTICAL",
                                "SKETCH_CONSTRAINTS_FIXED"
                            }
                        ),
                        "POLAR_SNAP_AND_CONSTRAINT_SETTINGS",
                        "SKETCH_QUICK_DIMENSION",
                        "SKETCH_ORDINATE_DIMENSION",
                        "SKETCH_AUTO_DIMENSION",
                        "TOGGLE_REAL_TIME_DIMENSION",
                        null,
                        new com.renvonix.utils.NameValuePair
                        (
                            "SKETCH_FIGURES",
                            new System.Object[]
                            {
                                "SKETCH_LINE",
                                "SKETCH_DRAG_CIRCLE",
                                new com.renvonix.utils.NameValuePair
                                (
                                    "SKETCH_CIRCLEARC",
                                    new System.Object[]
                                    {
                                        "SKETCH_CIRCLEARC_CENTER_START_END",
                                        "SKETCH_CIRCLEARC_THREEPOINT",
                                        "SKETCH_CIRCLEARC_TANGENT"
                                    }
                                ),
                                new com.renvonix.utils.NameValuePair
                                (
                                    "SKETCH_RECTANGLE",
                                    new System.Object[]
                                    {
                                        "SKETCH_RECTANGLE_TWOPOINT",
                                        "SKETCH_RECTANGLE_THREEPOINT"
                                    }
                                ),
                                "SKETCH_POLYGON",
                                new com.renvonix.utils.NameValuePair
                                (
                                    "SKETCH_BSPLINE",
                                    new System.Object[]
                                    {
                                        new com.renvonix.utils.NameValuePair
                                        (
                                            "SKETCH_BSPLINE_CREATE",
                                            new System.Object[]
                                            {
                                                "SKETCH_BSPLINE_CP",
                                                "SKETCH_BSPLINE_INTERP",
                                                "SKETCH_SPLINE_REF"
                                            }
                                        ),
                                        new com.renvonix.utils.NameValuePair
                                        (
                                            "SKETCH_BSPLINE_MODIFY",
                                            new System.Object[]
                                            {
                                                "SKETCH_BSPLINE_MOD_CTRL_PT",
                                                "SKETCH_BSPLINE_MOD_CRV_PT",
                                                "SKETCH_BSPLINE_MOD_INS_KNOT",
                                                "SKETCH_BSPLINE_MOD_REM_KNOT"
                                            }
                                        )
                                    }
                                ),
                                "SKETCH_ELLIPSE",
                                "SKETCH_ELLIPSEARC",
                                "SKETCH_NODE"
                            }
                        ),
                        new com.renvonix.utils.NameValuePair
                        (
                            "SKETCH_REF_FIGURES",
                            new System.Object[]
                            {
                                "SKETCH_REF_LINE",
                                "SKETCH_REF_CIRCLE",
                                new com.renvonix.utils.NameValuePair
                                (
                                    "SKETCH_REF_CIRCLEARC",
                                    new System.Object[]
                                    {
                                        "SKETCH_REF_CIRCLEARC_CENTER_START_END",
                                        "SKETCH_REF_CIRCLEARC_THREEPOINT",
                                        "SKETCH_REF_CIRCLEARC_TANGENT"
                                    }
                                ),
                                new com.renvonix.utils.NameValuePair
                                (
                                    "SKETCH_REF_RECTANGLE",
                                    new System.Object[]
                                    {
                                        "SKETCH_REF_RECTANGLE_TWOPOINT",
                                        "SKETCH_REF_RECTANGLE_THREEPOINT"
                                    }
                                ),
                                new com.renvonix.utils.NameValuePair
                                (
                                    "SKETCH_REF_BSPLINE",
                                    new System.Object[]
                                    {
                                        new com.renvonix.utils.NameValuePair
                                        (
                                            "SKETCH_BSPLINE_CREATE",
                                            new System.Object[]
                                            {
                                                "SKETCH_REF_BSPLINE_CP",
                                                "SKETCH_REF_BSPLINE_INTERP",
                                                "SKETCH_REF_SPLINE_REF"
                                            }
                                        ),
                                        new com.renvonix.utils.NameValuePair
                                        (
                                            "SKETCH_BSPLINE_MODIFY",
                                            new System.Object[]
                                            {
                                                "SKETCH_BSPLINE_MOD_CTRL_PT",
                                                "SKETCH_BSPLINE_MOD_CRV_PT",
                                                "SKETCH_BSPLINE_MOD_INS_KNOT",
                                                "SKETCH_BSPLINE_MOD_REM_KNOT"
                                            }
                                        )
                                    }
                                ),
                                "SKETCH_REF_ELLIPSE",
                                "SKETCH_REF_ELLIPSEARC"
                            }
                        ),
                        null,
                        "SKETCH_EXTEND",
                        "TRIM_SKETCH",
                        null,
                        "SKETCH_FILLET",
                        "SKETCH_CHAMFER",
                        null,
                        new com.renvonix.utils.NameValuePair
                        (
                            "SKETCH_SHAPE_STANDARD",
                            new System.Object[]
                            {
                                "SKETCH_SHAPE_ROUND",
                                "SKETCH_SHAPE_SQUARE",
                                "SKETCH_SHAPE_OBROUND",
                                "SKETCH_SHAPE_RECTANGLE",
                                "SKETCH_SHAPE_RECTANGLEWITHR",
                                "SKETCH_SHAPE_SINGLED",
                                "SKETCH_SHAPE_DOUBLED"
                            }
                        ),
                        "SKETCH_SHAPE_TEXT",
                        null,
                        "SKETCH_TRANSLATION",
                        "SKETCH_ROTATION",
                        null,
                        "OFFSET_SKETCH",
                        "MIRROR_SKETCH",
                        new com.renvonix.utils.NameValuePair
                        (
                            "PATTERN_SKETCH",
                            new System.Object[]
                            {
                                "SKETCH_LINEAR_PATTERN",
                                "SKETCH_CIRCULAR_PATTERN"
                            }
                        ),
                        null,
                        "SKETCH_ANALYZE",
                        "SKETCH_PROJECT",
                        "DIRECT_COORDINATE_ENTRY",
                        null,
                        new com.renvonix.utils.NameValuePair
                        (
                            "SKETCH_CONVERT_FIGURE_TYPES",
                            new System.Object[]
                            {
                                "SKETCH_CONVERT_PRIMITIVE_CONSTRUCTION",
                                "SKETCH_CONVERT_PRIMITIVE_REGULAR"
                            }
                        ),
                        null,
                        new com.renvonix.utils.NameValuePair
                        (
                            "SKETCH_INSERT_REFGEOM",
                            new System.Object[]
                            {
                                "SKETCH_INSERT_DESIGNAXIS",
                                "SKETCH_INSERT_DESIGNPOINT"
                            }
                        ),
                        null,
                        "CREATE_CUSTOM_SYMBOL",
                        "CREATE_TEXTNOTE"
                    }
                ),
                new com.renvonix.utils.NameValuePair
                (
                    "CMD_SKETCH3D_MENU",
                    new System.Object[]
                    {
                        "CMD_SKETCH3D_MODE",
                        "CMD_SKETCH3D_EDIT",
                        null,
                        new com.renvonix.utils.NameValuePair
                        (
                            "CMD_SKETCH3D_CONSTRAINT_MENU",
                            new System.Object[]
                            {
                                "CMD_SKETCH3D_CONSTRAINT_PARALLEL",
                                "CMD_SKETCH3D_CONSTRAINT_PERPENDICULAR",
                                "CMD_SKETCH3D_CONSTRAINT_TANGENT_CONTINUOUS",
                                "CMD_SKETCH3D_CONSTRAINT_TANGENT",
                                "CMD_SKETCH3D_CONSTRAINT_COINCIDENT",
                                "CMD_SKETCH3D_CONSTRAINT_COLLINEAR",
                                "CMD_SKETCH3D_CONSTRAINT_DIRECTION",
                                "CMD_SKETCH3D_CONSTRAINT_ANCHOR"
                            }
                        ),
                        "CMD_SKETCH3D_DIMENSION",
                        null,
                        new com.renvonix.utils.NameValuePair
                        (
                            "CMD_SKETCH3D_FIGURE_MENU",
                            new System.Object[]
                            {
                                "CMD_SKETCH3D_LINE",
                                "CMD_SKETCH3D_REFERENCE_LINE",
                                new com.renvonix.utils.NameValuePair
                                (
                                    "CMD_SKETCH3D_CIRCULEARC_MENU",
                                    new System.Object[]
                                    {
                                        "CMD_SKETCH3D_CIRCULEARC_CSE",
                                        "CMD_SKETCH3D_CIRCULEARC_SER",
                                        "CMD_SKETCH3D_CIRCULEARC_TSE"
                                    }
                                ),
                                "CMD_SKETCH3D_SPLINE",
                                "CMD_SKETCH3D_NODE",
                                "CMD_SKETCH3D_IMPORT"
                            }
                        ),
                        null,
                        "CMD_SKETCH3D_FILLET",
                        "CMD_SKETCH3D_SPLINE_INSERT_INTERP_PNT",
                        null,
                        "CMD_SKETCH3D_DCE",
                        "CMD_SKETCH3D_CCS",
                        "CMD_SKETCH3D_ROTATE_PLANE",
                        "CMD_SKETCH3D_ELEVATE",
                        "CMD_SKETCH3D_ELEVATION"
                    }
                ),
                new com.renvonix.utils.NameValuePair
                (
                    "FEATURE",
                    new System.Object[]
                    {
                        new com.renvonix.utils.NameValuePair
                        (
                            "INSERT_BOSS",
                            new System.Object[]
                            {
                                "BOSS_EXTRUDE",
                                "BOSS_REVOLVE",
                                "BOSS_SWEEP",
                                "BOSS_LOFT",
                                "CMD_HELIX_BOSS"
                            }
                        ),
                        new com.renvonix.utils.NameValuePair
                        (
                            "INSERT_CUT",
                            new System.Object[]
                            {
                                "CUT_EXTRUDE",
                                "CUT_REVOLVE",
                                "CUT_SWEEP",
                                "CUT_LOFT",
                                "CMD_HELIX_CUT"
                            }
                        ),
                        new com.renvonix.utils.NameValuePair
                        (
                            "THIN_BOSS",
                            new System.Object[]
                            {
                                "THIN_BOSS_EXTRUDE",
                                "THIN_BOSS_REVOLVE",
                                "THIN_BOSS_SWEEP"
                            }
                        ),
                        new com.renvonix.utils.NameValuePair
                        (
                            "THIN_CUT",
                            new System.Object[]
                            {
                                "THIN_CUT_EXTRUDE",
                                "THIN_CUT_REVOLVE",
                                "THIN_CUT_SWEEP"
                            }
                        ),
                        new com.renvonix.utils.NameValuePair
                        (
                            "INSERT_BOOLEAN",
                            new System.Object[]
                            {
                                "CMD_BOOLEAN_UNITE",
                                "CMD_BOOLEAN_SUBTRACT",
                                "CMD_BOOLEAN_INTERSECT"
                            }
                        ),
                        null,
                        "CMD_TRIM_MODEL",
                        "CMD_THICKEN_SURFACE",
                        "CUT_SHELL",
                        "CUT_HOLE",
                        "EXTERNAL_COSMETIC_THREAD",
                        "FILLET_EDGE",
                        new com.renvonix.utils.NameValuePair
                        (
                            "INSERT_CHAMFER",
                            new System.Object[]
                            {
                                "CHAMFER_VERTEX",
                                "CHAMFER_EDGE"
                            }
                        ),
                        "PATTERN_MIRROR",
                        new com.renvonix.utils.NameValuePair
                        (
                            "INSERT_FEATURE_PATTERN",
                            new System.Object[]
                            {
                                "PATTERN_LINEAR",
                                "PATTERN_CIRCULAR"
                            }
                        ),
                        new com.renvonix.utils.NameValuePair
                        (
                            "INSERT_TOPOLOGY_PATTERN",
                            new System.Object[]
                            {
                                "TOPOLOGY_PATTERN_LINEAR",
                                "TOPOLOGY_PATTERN_CIRCULAR"
                            }
                        ),
                        "ACIS_DRAFT",
                        "SCALE_PART",
                        null,
                        new com.renvonix.utils.NameValuePair
                        (
                            "DIRECT_EDIT",
                            new System.Object[]
                            {
                                "COMMAND_PUSH_PULL_FACE",
                                "COMMAND_PUSH_PULL_POCKET",
                                "COMMAND_PUSH_PULL_RADIUS",
                                "COMMAND_PUSH_PULL_REMOVE_FACE"
                            }
                        ),
                        "LOPMOVE_FACE",
                        "LOPOFFSET_FACE",
                        "LOPREMOVE_FACE",
                        null,
                        "MENU_CATALOG_FEATURE",
                        "EXPORT_CATALOG_FEATURE",
                        null,
                        "UPDATE_ON_ACTIVE_CONFIG",
                        "REGENERATE",
                        "GENERATE_TO_END"
                    }
                ),
                new com.renvonix.utils.NameValuePair
                (
                    "TOOLS",
                    new System.Object[]
                    {
                        new com.renvonix.utils.NameValuePair
                        (
                            "SELECTION_FILTERS",
                            new System.Object[]
                            {
                                new com.renvonix.utils.NameValuePair
                                (
                                    "CMD_FILTER_SOLID",
                                    new System.Object[]
                                    {
                                        "CMD_FILTER_FEATURE",
                                        "CMD_FILTER_TOPOLOGY",
                                        "CMD_FILTER_DEFAULT_TOPOLOGY",
                                        "CMD_FILTER_FACE",
                                        "CMD_FILTER_EDGE",
                                        "CMD_FILTER_VERTEX",
                                        "CMD_FILTER_SOLID_NONE"
                                    }
                                ),
                                new com.renvonix.utils.NameValuePair
                                (
                                    "CMD_FILTER_SURFACES",
                                    new System.Object[]
                                    {
                                        "CMD_FILTER_SURFACE",
                                        "CMD_FILTER_SURFACE_TOPOLOGY",
                                        "CMD_FILTER_DEFAULT_SURFACE_TOPOLOGY",
                                        "CMD_FILTER_SURFACE_FACE",
                                        "CMD_FILTER_SURFACE_EDGE",
                                        "CMD_FILTER_SURFACE_VERTEX",
                                        "CMD_FILTER_SURFACE_NONE"
                                    }
                                ),
                                null,
                                "CMD_FILTER_PLANE",
                                "CMD_FILTER_AXIS",
                                "CMD_FILTER_POINT",
                                "CMD_FILTER_SKETCH",
                                "CMD_FILTER_SKETCHXYZ",
                                "CMD_FILTER_DIMENSION",
                                "CMD_FILTER_ANNOTATION",
                                "CMD_FILTER_REDLINE"
                            }
                        ),
                        null,
                        "EQUATION",
                        null,
                        "CMD_MEASUREMENTTOOL",
                        "CMD_PHYSICAL_PROPERTIES",
                        "CMD_DESIGN_CHECK_BODY",
                        "STR_CHECK_SURFACE",
                        null,
                        "AUTO_REGENERATE",
                        null,
                        "SHOW_LOG_WINDOW",
                        "REPLAY_SESSION",
                        null,
                        "LOADED_ADDONS",
                        "OPEN_ADD_ON_MANAGER",
                        null,
                        "PROFILE_OPTIONS"
                    }
                ),
                new com.renvonix.utils.NameValuePair
                (
                    "WORKSPACE",
                    new System.Object[]
                    {
                        "OPEN_COMMANDCENTER",
                        null,
                        new com.renvonix.utils.NameValuePair
                        (
                            "SPLIT",
                            new System.Object[]
                            {
                                "NO_SPLIT",
                                "SPLIT_HORIZONTAL",
                                "SPLIT_VERTICAL",
                                "SPLIT_BOTH_WAYS"
                            }
                        ),
                        "ARRANGE",
                        null,
                        "OPENED_WINDOW_0",
                        "OPENED_WINDOW_1",
                        "OPENED_WINDOW_2",
                        "OPENED_WINDOW_3",
                        "OPENED_WINDOW_4",
                        "OPENED_WINDOW_5",
                        "WINDOW_LIST"
                    }
                ),
                new com.renvonix.utils.NameValuePair
                (
                    "HELP",
                    new System.Object[]
                    {
                        "HELPITEM",
                        "TUTORIALS",
                        "RENVONIX_FORUM",
                        "RENVONIX_STORE",
                        "ABOUT"
                    }
                )
            };
            // The array is sized for both lists with no spare slot. With the ten part pairs and,
            // say, three base entries, all has 13 slots: part entries take 0 to 9 and base entries
            // 10 to 12. An empty base array leaves just the ten part pairs.
            System.Object[] all = new System.Object[partMenus.Length + common.Length];
            // Fills slots 0 to 9 with the part pairs, so FILE is always the first top-level entry
            // and HELP the tenth.
            System.Array.Copy(partMenus, 0, all, 0, partMenus.Length);
            // The base menus are appended after the part menus, starting at partMenus.Length, so
            // neither list overwrites the other. If both define the same id, both entries are
            // kept.
            System.Array.Copy(common, 0, all, partMenus.Length, common.Length);
            // Returns a new array on each call. The part pairs are fresh objects, while the base
            // entries are the same references the base call returned, because Array.Copy copies
            // references only. Ids can occur more than once in the tree: the four
            // SKETCH_BSPLINE_MOD_* ids and the pair names SKETCH_BSPLINE_CREATE and
            // SKETCH_BSPLINE_MODIFY sit under both SKETCH_BSPLINE and SKETCH_REF_BSPLINE, so a
            // lookup by id may match several nodes. The VIEW list ends in "Test Display", the only
            // id here with a space and lower case.
            return all;
        }

        //-----------------------------------------------------------------------------
        public override com.renvonix.utils.NameValuePair[] getStandardPopups()
        {
            // Follows the same pattern as the main menu. The base popups must be non-null, because
            // their Length is read later, and they end up after the part popups.
            com.renvonix.utils.NameValuePair[] common = base.getStandardPopups();
            // Each pair maps a runtime class name to a String[] of command ids, with nulls between
            // groups. Unlike menu lists, these values hold only strings and nulls, never nested
            // pairs. Each name is computed by java.lang.Class.FromType(...).getName() on every
            // call, so renaming or moving one of these types changes its key without any edit
            // here. Twenty pairs are built, covering instance classes, interfaces such as IMating
            // and IDesignSketch, and the two nested category classes of
            // DesignAdapterSponsorFactory.
            com.renvonix.utils.NameValuePair[] partPopups = new com.renvonix.utils.NameValuePair[]
            {
                new com.renvonix.utils.NameValuePair
                (
                    java.lang.Class.FromType(typeof(com.renvonix.design.client.PartInstance)).getName(),
                    new System.String[]
                    {
                        "SELECT_COLOR",
                        null,
                        "MAKE_DRAWING_OF_DESIGN"
                    }
                ),
                new com.renvonix.utils.NameValuePair
                (
                    java.lang.Class.FromType(typeof(com.renvonix.design.ui.DesignAdapterSponsorFactory.ConfigurationCategory)).getName(),
                    new System.String[]
                    {
                        "PART_CONFIGURATION_COMMAND"
                    }
                ),
                new com.renvonix.utils.NameValuePair
                (
                    java.lang.Class.FromType(typeof(com.renvonix.design.client.DesignConfigurationInstance)).getName(),
                    new System.String[]
                    {
                        "ACTIVATE_CONFIGURATION_COMMAND",
                        "LOCK_CONFIGURATION_COMMAND",
                        "UNLOCK_CONFIGURATION_COMMAND",
                        "MODIFY_SELECTION",
                        "RENAME",
                        "DELETE"
                    }
                ),
                new com.renvonix.utils.NameValuePair
                (
                    java.lang.Class.FromType(typeof(IAssemblyExplodedView)).getName(),
                    new System.String[]
                    {
                        "EDIT_EXPLODEDVIEW",
                        "EDIT_BASE_ASSEMBLY",
                        "RENAME",
                        "DUPLICATE_EXPLODEDVIEW",
                        "DELETE"
                    }
                ),
                new com.renvonix.utils.NameValuePair
                (
                    java.lang.Class.FromType(typeof(com.renvonix.design.client.AssemblyInstance)).getName(),
                    new System.String[]
                    {
                        "EDIT_PARTS_SUBASSEM_CONTEXT",
                        "EDIT_ROOT_ASSEMBLY",
                        "SELECT_COLOR"
                    }
                ),
                new com.renvonix.utils.NameValuePair
                (
                    java.lang.Class.FromType(typeof(IMating)).getName(),
                    new System.String[]
                    {
                        "MODIFY_SELECTION",
                        "RENAME",
                        "DELETE",
                        null,
                        "STATUS"
                    }
                ),
                new com.renvonix.utils.NameValuePair
                (
                    java.lang.Class.FromType(typeof(com.renvonix.design.client.InclusionInstance)).getName(),
                    new System.String[]
                    {
                        "EDIT_PARTS_SUBASSEM_CONTEXT",
                        "EDIT_ROOT_ASSEMBLY",
                        "HIDE_SELECTION",
                        null,
                        "INSERT_ANOTHER_INSTANCE",
                        null,
                        "SET_MEMBER_WIREFRAME",
                        "SET_MEMBER_SHADED",
                        "SET_MEMBER_SHADED_WITH_BORDERS",
                        "SET_MEMBER_SHADED_WITH_EDGES",
                        null,
                        "SELECT_COLOR",
                        "DELETE",
                        null,
                        "FIX_MEMBER",
                        null,
                        "STATUS",
                        "MEASUREMENT_PROPERTIES"
                    }
                ),
                new com.renvonix.utils.NameValuePair
                (
                    java.lang.Class.FromType(typeof(IDesignState)).getName(),
                    new System.String[]
                    {
                        "MODIFY_SELECTION",
                        "SUPPRESS",
                        "RENAME",
                        "DELETE",
                        null,
                        "CMD_FEATURE_COLOR_RIGHT_MENU",
                        null,
                        "STATUS"
                    }
                ),
                new com.renvonix.utils.NameValuePair
                (
                    java.lang.Class.FromType(typeof(IDesignSketch)).getName(),
                    new System.String[]
                    {
                        "MODIFY_SELECTION",
                        "SUPPRESS",
                        "RENAME",
                        "DELETE",
                        null,
                        "STATUS"
                    }
                ),
                new com.renvonix.utils.NameValuePair
                (
                    java.lang.Class.FromType(typeof(com.renvonix.design.sketchXYZ.IDesignSketchXYZ)).getName(),
                    new System.String[]
                    {
                        "MODIFY_SELECTION",
                        "SUPPRESS",
                        "RENAME",
                        "DELETE",
                        null,
                        "STATUS"
                    }
                ),
                new com.renvonix.utils.NameValuePair
                (
                    java.lang.Class.FromType(typeof(com.renvonix.engineering.IRedlineHolder)).getName(),
                    new System.String[]
                    {
                        "CMD_VIEW_SELECTION",
                        "DELETE"
                    }
                ),
                new com.renvonix.utils.NameValuePair
                (
                    java.lang.Class.FromType(typeof(com.renvonix.design.client.AxisInstance)).getName(),
                    new System.String[]
                    {
                        "MODIFY_SELECTION",
                        "SUPPRESS",
                        "HIDE_SELECTION",
                        "RENAME",
                        "DELETE",
                        null,
                        "AXIS",
                        null,
                        "MEASUREMENT_PROPERTIES",
                        "STATUS"
                    }
                ),
                new com.renvonix.utils.NameValuePair
                (
                    java.lang.Class.FromType(typeof(com.renvonix.design.client.PlaneInstance)).getName(),
                    new System.String[]
                    {
                        "MODIFY_SELECTION",
                        "SUPPRESS",
                        "HIDE_SELECTION",
                        "RENAME",
                        "DELETE",
                        null,
                        "PLANE_GENERAL",
                        null,
                        "MEASUREMENT_PROPERTIES",
                        "STATUS"
                    }
                ),
                new com.renvonix.utils.NameValuePair
                (
                    java.lang.Class.FromType(typeof(com.renvonix.design.client.PointInstance)).getName(),
                    new System.String[]
                    {
                        "MODIFY_SELECTION",
                        "SUPPRESS",
                        "HIDE_SELECTION",
                        "RENAME",
                        "DELETE",
                        null,
                        "INSERT_POINT",
                        null,
                        "MEASUREMENT_PROPERTIES",
                        "STATUS"
                    }
                ),
                new com.renvonix.utils.NameValuePair
                (
                    java.lang.Class.FromType(typeof(com.renvonix.design.client.SurfaceInstance)).getName(),
                    new System.String[]
                    {
                        "MODIFY_SELECTION",
                        "SUPPRESS",
                        "HIDE_SELECTION",
                        "RENAME",
                        "DELETE",
                        null,
                        "CMD_FEATURE_COLOR_RIGHT_MENU",
                        null,
                        "STR_CHECK_SURFACE",
                        null,
                        "MENU_InsertSurface_Properties",
                        "STATUS"
                    }
                ),
                new com.renvonix.utils.NameValuePair
                (
                    java.lang.Class.FromType(typeof(com.renvonix.design.client.EdgeInstance)).getName(),
                    new System.String[]
                    {
                        "NEW_FILLET_EDGE",
                        "NEW_CHAMFER_EDGE",
                        "NEW_ACIS_DRAFT",
                        null,
                        "AXIS",
                        null,
                        "MEASUREMENT_PROPERTIES"
                    }
                ),
                new com.renvonix.utils.NameValuePair
                (
                    java.lang.Class.FromType(typeof(com.renvonix.design.client.VertexInstance)).getName(),
                    new System.String[]
                    {
                        "NEW_CHAMFER_VERTEX",
                        null,
                        "INSERT_POINT",
                        null,
                        "MEASUREMENT_PROPERTIES"
                    }
                ),
                new com.renvonix.utils.NameValuePair
                (
                    java.lang.Class.FromType(typeof(com.renvonix.design.client.FaceInstance)).getName(),
                    new System.String[]
                    {
                        "NEW_FILLET_EDGE",
                        "NEW_CHAMFER_EDGE",
                        "NEW_ACIS_DRAFT",
                        null,
                        "AXIS",
                        "PLANE_GENERAL",
                        null,
                        "MEASUREMENT_PROPERTIES"
                    }
                ),
                new com.renvonix.utils.NameValuePair
                (
                    java.lang.Class.FromType(typeof(DesignSectionView)).getName(),
                    new System.String[]
                    {
                        "CMD_VIEW_DESIGN_SECTION",
                        "MODIFY_SELECTION",
                        "RENAME",
                        "DELETE"
                    }
                ),
                new com.renvonix.utils.NameValuePair
                (
                    java.lang.Class.FromType(typeof(com.renvonix.design.ui.DesignAdapterSponsorFactory.SectionViewsCategory)).getName(),
                    new System.String[]
                    {
                        "CMD_DESIGN_SECTION_VIEW"
                    }
                )
            };
            // Sized to hold both arrays exactly. For instance, the 20 part popups plus 5 base
            // popups give 25 slots.
            com.renvonix.utils.NameValuePair[] all = new com.renvonix.utils.NameValuePair[partPopups.Length + common.Length];
            // The part popups go first, at indexes 0 to 19.
            System.Array.Copy(partPopups, 0, all, 0, partPopups.Length);
            // Base popups start at index 20. Since the keys are class names, a base pair for the
            // same class as a part pair would sit after it, and a caller scanning from index 0
            // would meet the part pair first.
            System.Array.Copy(common, 0, all, partPopups.Length, common.Length);
            // Returns a new array on each call. Its base pairs are the objects the base call
            // returned, not copies.
            return all;
        }

        // -----------------------------------------------------------------------------
        public virtual com.renvonix.utils.Profile getStandardShortcuts()
        {
            // Builds a fresh, initially empty Profile mapping command id strings to integer codes,
            // with no base class bindings mixed in. Each of the 55 ids is set exactly once, and no
            // two ids share a code. When adding a binding, keep both properties: nothing in this
            // method checks for a repeated id or a repeated code.
            var commandMap = new com.renvonix.utils.Profile();
            // The codes are passed as C# int literals, unlike the toolbar settings below, which
            // wrap numbers in java.lang.Integer objects. Code reading these values back should
            // expect whatever Profile.setValue keeps for an int argument.
            commandMap.setValue("SELECTALL", 131137);
            commandMap.setValue("COPY", 131139);
            commandMap.setValue("OPEN_DESIGN", 131151);
            commandMap.setValue("SAVE_DESIGN", 131155);
            commandMap.setValue("PRINT_DESIGN", 131152);
            commandMap.setValue("PASTE", 131158);
            commandMap.setValue("PASTE_STAMPER", 131156);
            commandMap.setValue("CUT", 131160);
            commandMap.setValue("REDO", 131161);
            commandMap.setValue("UNDO", 131162);
            // DELETE, HELPITEM, PREVIOUS_VIEW, NEXT_VIEW, REGENERATE and ZOOM_FIT use codes below
            // 200. Every other binding in this method uses a value above 131000.
            commandMap.setValue("DELETE", 46);
            commandMap.setValue("DESIGN_PROPERTIES", 262157);
            commandMap.setValue("PROFILE_OPTIONS", 196687);
            commandMap.setValue("SKETCH_MODE", 131147);
            commandMap.setValue("CUSTOM_ORIENTATIONS", 131157);
            commandMap.setValue("ROTATION_POINTS", 131154);
            commandMap.setValue("CMD_MEASUREMENTTOOL", 131149);
            commandMap.setValue("EQUATION", 131141);
            // TOGGLE_WORKSPACES, TOGGLE_WIREFRAME, CMD_SHOW_SELECTION_FILTERS, CMD_LOG_PROPERTIES
            // and REGENERATE_PART_DEEP are named only in this method. They appear in none of this
            // class's menus, toolbars, popups or categories.
            commandMap.setValue("TOGGLE_WORKSPACES", 131081);
            commandMap.setValue("HELPITEM", 112);
            commandMap.setValue("PREVIOUS_VIEW", 114);
            commandMap.setValue("NEXT_VIEW", 115);
            commandMap.setValue("REGENERATE", 116);
            commandMap.setValue("ZOOM_FIT", 36);
            commandMap.setValue("HIDE_SELECTION", 131144);
            commandMap.setValue("TOGGLE_SKETCHES", 196683);
            commandMap.setValue("TOGGLE_ANNOTATIONS", 196673);
            commandMap.setValue("TOGGLE_SKETCH_DIMENSIONS", 196677);
            commandMap.setValue("TOGGLE_CONSTRAINTS", 196675);
            commandMap.setValue("TOGGLE_GRID", 196679);
            commandMap.setValue("TOGGLE_REDLINES", 196690);
            commandMap.setValue("TOGGLE_ALLREFS", 196688);
            commandMap.setValue("SAVE_DESIGN_AS", 196691);
            commandMap.setValue("SAVE_ALL", 196694);
            commandMap.setValue("TOGGLE_WIREFRAME", 196695);
            commandMap.setValue("CMD_TOGGLE_DOF_COLOR", 196686);
            commandMap.setValue("CMD_TOGGLE_DOF_CALLOUTS", 196693);
            commandMap.setValue("CMD_SHOW_SELECTION_FILTERS", 131142);
            commandMap.setValue("CMD_DESIGN_CHECK_BODY", 196680);
            commandMap.setValue("CMD_LOG_PROPERTIES", 196696);
            commandMap.setValue("FILE_NEW_PART", 196692);
            commandMap.setValue("FILE_NEW_SHEET_METAL_PART", 196684);
            commandMap.setValue("FILE_NEW_ASSEMBLY", 196674);
            commandMap.setValue("FILE_NEW_DRAWING", 196676);
            commandMap.setValue("FILE_NEW_BOM", 196685);
            commandMap.setValue("REGENERATE_PART_DEEP", 196724);
            commandMap.setValue("RENVONIX_SNAP_TO_WORKING", 196698);
            commandMap.setValue("RENVONIX_SNAP_TO_ISO_WORKING", 196689);
            // The seven orientation ids take the consecutive codes 131121 to 131127 in the order
            // front, back, left, right, top, bottom, isometric. ORIENT_TOOLBAR lists its buttons
            // in the same order.
            commandMap.setValue("CMD_ORIENT_FRONT", 131121);
            commandMap.setValue("CMD_ORIENT_BACK", 131122);
            commandMap.setValue("CMD_ORIENT_LEFT", 131123);
            commandMap.setValue("CMD_ORIENT_RIGHT", 131124);
            commandMap.setValue("CMD_ORIENT_TOP", 131125);
            commandMap.setValue("CMD_ORIENT_BOTTOM", 131126);
            commandMap.setValue("CMD_ORIENT_ISOMETRIC", 131127);
            // Returns the new map. Each call builds a separate map, so edits a caller makes to it
            // do not reach the map stored by the constructor.
            return commandMap;
        }

        //-----------------------------------------------------------------------------
        private System.Object[] getCanvasPopups()
        {
            // Holds 27 entries: 22 command ids and 5 nulls between groups. The comma after the
            // last id is allowed in a C# array initializer and adds no element. Unlike
            // getStandardPopups, nothing here is keyed by type and nothing is nested.
            System.Object[] commands = new System.Object[]
            {
                "SKETCH_MODE",
                null,
                "MODIFY_SELECTION",
                "ADVANCED_PICK",
                "HIDE_SELECTION",
                "SELECT_COLOR",
                "DELETE",
                null,
                "NEW_FILLET_EDGE",
                "NEW_CHAMFER_EDGE",
                "CUT_HOLE",
                "NEW_ACIS_DRAFT",
                "LOPREMOVE_FACE",
                "GENERATE_TO_END",
                null,
                "CMD_DESIGN_LOOK_AT_VIEW",
                "PLANE_GENERAL",
                "AXIS",
                "INSERT_POINT",
                "INSERT_SURFACE",
                "CMD_DESIGN_SECTION_VIEW",
                null,
                "SHOW_FEATURE",
                "EDIT_FEATURE",
                "EDIT_FEATURE_SKETCH",
                null,
                "MEASUREMENT_PROPERTIES",
            };
            // Returns a new array on each call; the constructor keeps the array from its own call.
            return commands;
        }

        //-----------------------------------------------------------------------------
        private com.renvonix.utils.Profile getStandardToolbars()
        {
            // The returned Profile holds a 'toolbars' entry naming toolbars. Each toolbar then
            // gets its own entry, keyed by the toolbar name, whose value is a Profile of layout
            // settings and a 'buttons' list.
            var commandMap = new com.renvonix.utils.Profile();

            // Lists eleven names in this order, but twelve toolbar profiles are stored below.
            // SKETCH3D_TOOLBAR is stored without being one of these eleven names. The order here
            // does not follow the band indexes set below: PDF_PUBLISHING_TOOLBAR is third in this
            // list but has band index 20.
            commandMap.setValue("toolbars",
                    new System.String[]
                    {
                        "STANDARD_TOOLBAR",
                        "VIEW_TOOLBAR",
                        "PDF_PUBLISHING_TOOLBAR",
                        "REDLINE_TOOLBAR",
                        "INSPECTION_TOOLBAR",
                        "SKETCH_TOOLBAR",
                        "PART_MODELING_TOOLBAR",
                        "FILTERS_TOOLBAR",
                        "ORIENT_TOOLBAR",
                        "VISIBILITY_TOOLBAR",
                        "SKETCH_OPTIONS_TOOLBAR"});
            // One variable is reused for every toolbar. Each block assigns a new Profile before
            // filling it, so the sub-profile already stored under the previous name is left
            // untouched. A setting written before that new assignment would land in the previous
            // toolbar's profile instead.
            com.renvonix.utils.Profile profile;

            // STANDARD_TOOLBAR is visible, has dock value 1, no band break, band index 0 and width
            // 350.
            profile = new com.renvonix.utils.Profile();
            // Settings use the base class key constants and wrap each value as a java.lang.Boolean
            // or java.lang.Integer object. Every new java.lang.Integer creates a separate object.
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_VISIBLE_KEY, (java.lang.Boolean.TRUE));
            // Dock values in this method are only 1 or 4. Across the twelve toolbars, band indexes
            // run 0, 1, 3 to 10, 20 and 30.
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_DOCK_KEY, (new java.lang.Integer(1)));
            // Band break is TRUE only for the PART_MODELING, SKETCH, FILTERS, VISIBILITY and
            // SKETCH_OPTIONS toolbars.
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDBREAK_KEY, (java.lang.Boolean.FALSE));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDINDEX_KEY, (new java.lang.Integer(0)));
            // The width is 350 here. Of the remaining toolbars, VIEW uses 400, PART_MODELING uses
            // 380 and all the others use 200.
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_WIDTH_KEY, (new java.lang.Integer(350)));
            // This is the only toolbar that sets TOOLBAR_CUSTOM_KEY, and it uses the same value as
            // its width.
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_CUSTOM_KEY, (new java.lang.Integer(350)));
            // Buttons use the menu format, with one difference: a NameValuePair here names one of
            // its own list ids. FILE_NEW_PART is both the pair name and the first of its five ids.
            // Every pair in this method's button lists is built this way, whereas menu pairs name
            // a submenu id that is absent from their lists.
            profile.setValue("buttons",
                    new System.Object[]
                    {
                        new com.renvonix.utils.NameValuePair
                        (
                            "FILE_NEW_PART",
                            new System.Object[]
                            {
                                "FILE_NEW_PART",
                                "FILE_NEW_SHEET_METAL_PART",
                                "FILE_NEW_ASSEMBLY",
                                "FILE_NEW_DRAWING",
                                "FILE_NEW_BOM"
                            }
                        ),
                        "OPEN_DESIGN",
                        "SAVE_DESIGN",
                        null,
                        "IMPORT_FILE",
                        "EXPORT_FILE",
                        null,
                        "PRINT_DESIGN",
                        null,
                        "CUT",
                        "COPY",
                        "PASTE",
                        "DELETE",
                        null,
                        "UNDO",
                        "REDO"
                    }
                );
            // The key is the same string that appears in the 'toolbars' list above.
            commandMap.setValue("STANDARD_TOOLBAR", profile);

            // VIEW_TOOLBAR is visible, has dock value 1 and band index 1, and at width 400 is the
            // widest toolbar here.
            profile = new com.renvonix.utils.Profile();
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_VISIBLE_KEY, (java.lang.Boolean.TRUE));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_DOCK_KEY, (new java.lang.Integer(1)));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDBREAK_KEY, (java.lang.Boolean.FALSE));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDINDEX_KEY, (new java.lang.Integer(1)));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_WIDTH_KEY, (new java.lang.Integer(400)));
            // Holds fifteen entries: eleven ids and four nulls, with no pairs. SET_SELECT_MODE,
            // PAN_MODE and SET_ROTATE_MODE come in a different order from the VIEW menu, where
            // SET_ROTATE_MODE precedes PAN_MODE.
            profile.setValue("buttons",
                    new System.Object[]
                    {
                        "SET_SELECT_MODE",
                        "PAN_MODE",
                        "SET_ROTATE_MODE",
                        null,
                        "ZOOM_MODE",
                        "ZOOM_RECTANGLE",
                        "ZOOM_FIT",
                        null,
                        "PREVIOUS_VIEW",
                        "NEXT_VIEW",
                        null,
                        "SET_ORTHOGRAPHIC",
                        "SET_PERSPECTIVE",
                        null,
                        "CMD_FAST_DISPLAY_MODE"
                    }
                );
            commandMap.setValue("VIEW_TOOLBAR", profile);

            // REDLINE_TOOLBAR uses band index 3. No toolbar here uses band index 2, so the indexes
            // are not contiguous.
            profile = new com.renvonix.utils.Profile();
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_VISIBLE_KEY, (java.lang.Boolean.TRUE));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_DOCK_KEY, (new java.lang.Integer(1)));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDBREAK_KEY, (java.lang.Boolean.FALSE));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDINDEX_KEY, (new java.lang.Integer(3)));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_WIDTH_KEY, (new java.lang.Integer(200)));
            // Lists the same six ids as the INSERT_REDLINE submenu, in the same order, with no
            // nulls.
            profile.setValue("buttons",
                    new System.Object[]
                    {
                        "REDLINE_FREEHAND",
                        "REDLINE_CIRCLE",
                        "REDLINE_RECTANGLE",
                        "REDLINE_NOTE",
                        "REDLINE_COLOR",
                        "REDLINE_WIDTH"
                    }
                );
            commandMap.setValue("REDLINE_TOOLBAR", profile);

            // INSPECTION_TOOLBAR is visible, has dock value 1, band index 4 and width 200.
            profile = new com.renvonix.utils.Profile();
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_VISIBLE_KEY, (java.lang.Boolean.TRUE));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_DOCK_KEY, (new java.lang.Integer(1)));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDBREAK_KEY, (java.lang.Boolean.FALSE));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDINDEX_KEY, (new java.lang.Integer(4)));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_WIDTH_KEY, (new java.lang.Integer(200)));
            // Takes six ids from the INSERT menu in its own order, then, after a single null, two
            // ids from the TOOLS menu: CMD_MEASUREMENTTOOL and CMD_PHYSICAL_PROPERTIES.
            profile.setValue("buttons",
                    new System.Object[]
                    {
                        "PLANE_GENERAL",
                        "AXIS",
                        "INSERT_POINT",
                        "INSERT_SURFACE",
                        "PART_CONFIGURATION_COMMAND",
                        "CMD_DESIGN_SECTION_VIEW",
                        null,
                        "CMD_MEASUREMENTTOOL",
                        "CMD_PHYSICAL_PROPERTIES"
                    }
                );
            commandMap.setValue("INSPECTION_TOOLBAR", profile);

            // PART_MODELING_TOOLBAR uses dock value 4 and a band break, with band index 6 and
            // width 380. SKETCH_TOOLBAR and SKETCH3D_TOOLBAR also use dock value 4.
            profile = new com.renvonix.utils.Profile();
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_VISIBLE_KEY, (java.lang.Boolean.TRUE));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_DOCK_KEY, (new java.lang.Integer(4)));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDBREAK_KEY, (java.lang.Boolean.TRUE));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDINDEX_KEY, (new java.lang.Integer(6)));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_WIDTH_KEY, (new java.lang.Integer(380)));
            // Boss and cut ids come in pairs separated by nulls: extrude, revolve, loft, sweep,
            // helix. The FEATURE menu lists sweep before loft instead. Some groups join ids from
            // different submenus: the COMMAND_PUSH_PULL_FACE group adds ACIS_DRAFT, and the
            // PATTERN_LINEAR group holds both the feature and the topology pattern ids. The final
            // pair lists GENERATE_TO_END first and REGENERATE second.
            profile.setValue("buttons",
                    new System.Object[]
                    {
                        "BOSS_EXTRUDE",
                        "CUT_EXTRUDE",
                        null,
                        "BOSS_REVOLVE",
                        "CUT_REVOLVE",
                        null,
                        "BOSS_LOFT",
                        "CUT_LOFT",
                        null,
                        "BOSS_SWEEP",
                        "CUT_SWEEP",
                        null,
                        "CMD_HELIX_BOSS",
                        "CMD_HELIX_CUT",
                        null,
                        new com.renvonix.utils.NameValuePair
                        (
                            "FILLET_EDGE",
                            new System.Object[]
                            {
                                "FILLET_EDGE",
                                "CHAMFER_EDGE"
                            }
                        ),
                        null,
                        new com.renvonix.utils.NameValuePair
                        (
                            "COMMAND_PUSH_PULL_FACE",
                            new System.Object[]
                            {
                                "COMMAND_PUSH_PULL_FACE",
                                "COMMAND_PUSH_PULL_POCKET",
                                "COMMAND_PUSH_PULL_RADIUS",
                                "COMMAND_PUSH_PULL_REMOVE_FACE",
                                "ACIS_DRAFT"
                            }
                        ),
                        null,
                        new com.renvonix.utils.NameValuePair
                        (
                            "CUT_HOLE",
                            new System.Object[]
                            {
                                "CUT_HOLE",
                                "EXTERNAL_COSMETIC_THREAD"
                            }
                        ),
                        "CUT_SHELL",
                        null,
                        new com.renvonix.utils.NameValuePair
                        (
                            "PATTERN_LINEAR",
                            new System.Object[]
                            {
                                "PATTERN_LINEAR",
                                "PATTERN_CIRCULAR",
                                "TOPOLOGY_PATTERN_LINEAR",
                                "TOPOLOGY_PATTERN_CIRCULAR"
                            }
                        ),
                        "PATTERN_MIRROR",
                        "SCALE_PART",
                        null,
                        new com.renvonix.utils.NameValuePair
                        (
                            "CMD_BOOLEAN_UNITE",
                            new System.Object[]
                            {
                                "CMD_BOOLEAN_UNITE",
                                "CMD_BOOLEAN_SUBTRACT",
                                "CMD_BOOLEAN_INTERSECT"
                            }
                        ),
                        new com.renvonix.utils.NameValuePair
                        (
                            "CMD_TRIM_MODEL",
                            new System.Object[]
                            {
                                "CMD_TRIM_MODEL",
                                "CMD_THICKEN_SURFACE"
                            }
                        ),
                        "MENU_CATALOG_FEATURE",
                        null,
                        "EQUATION",
                        null,
                        new com.renvonix.utils.NameValuePair
                        (
                            "GENERATE_TO_END",
                            new System.Object[]
                            {
                                "GENERATE_TO_END", "REGENERATE"
                            }
                        )
                    }
                );
            commandMap.setValue("PART_MODELING_TOOLBAR", profile);

            // SKETCH_TOOLBAR is visible, has dock value 4, a band break and band index 5. That
            // index is one lower than PART_MODELING_TOOLBAR's 6, even though this toolbar is built
            // after it.
            profile = new com.renvonix.utils.Profile();
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_VISIBLE_KEY, (java.lang.Boolean.TRUE));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_DOCK_KEY, (new java.lang.Integer(4)));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDBREAK_KEY, (java.lang.Boolean.TRUE));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDINDEX_KEY, (new java.lang.Integer(5)));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_WIDTH_KEY, (new java.lang.Integer(200)));
            // The constraint group is named SKETCH_CONSTRAINTS_PARALLEL but lists the fourteen
            // constraint ids in reverse of the SKETCH_CONSTRAINTS submenu, so PARALLEL comes last.
            // The SKETCH_LINE group holds SKETCH_REF_LINE_POPUP_TOOLBAR rather than
            // SKETCH_REF_LINE. The SKETCH_BSPLINE_CP group has a null inside its list, between the
            // create ids and the modify ids. The SKETCH_MODE group also offers CMD_SKETCH3D_MODE.
            profile.setValue("buttons",
                    new System.Object[]
                    {
                        new com.renvonix.utils.NameValuePair
                        (
                            "SKETCH_MODE",
                            new System.Object[]
                            {
                                "SKETCH_MODE",
                                "CMD_SKETCH3D_MODE"
                            }
                        ),
                        "SELECT_SKETCH",
                        null,
                        new com.renvonix.utils.NameValuePair
                        (
                            "SKETCH_CONSTRAINTS_PARALLEL",
                            new System.Object[]
                            {
                                "SKETCH_CONSTRAINTS_FIXED",
                                "SKETCH_CONSTRAINTS_VERTICAL",
                                "SKETCH_CONSTRAINTS_HORIZONTAL",
                                "SKETCH_CONSTRAINTS_INTERSECTION",
                                "SKETCH_CONSTRAINTS_SYMMETRIC",
                                "SKETCH_CONSTRAINTS_CORADIAL",
                                "SKETCH_CONSTRAINTS_CONCENTRIC",
                                "SKETCH_CONSTRAINTS_COLLINEAR",
                                "SKETCH_CONSTRAINTS_COINCIDENT",
                                "SKETCH_CONSTRAINTS_MIDPOINT",
                                "SKETCH_CONSTRAINTS_EQUAL",
                                "SKETCH_CONSTRAINTS_TANGENT",
                                "SKETCH_CONSTRAINTS_PERPENDICULAR",
                                "SKETCH_CONSTRAINTS_PARALLEL"
                            }
                        ),
                        "SKETCH_QUICK_DIMENSION",
                        null,
                        new com.renvonix.utils.NameValuePair
                        (
                            "SKETCH_LINE",
                            new System.Object[]
                            {
                                "SKETCH_LINE",
                                "SKETCH_REF_LINE_POPUP_TOOLBAR"
                            }
                        ),
                        new com.renvonix.utils.NameValuePair
                        (
                            "SKETCH_DRAG_CIRCLE",
                            new System.Object[]
                            {
                                "SKETCH_DRAG_CIRCLE",
                                "SKETCH_ELLIPSE"
                            }
                        ),
                        new com.renvonix.utils.NameValuePair
                        (
                            "SKETCH_CIRCLEARC_CENTER_START_END",
                            new System.Object[]
                            {
                                "SKETCH_CIRCLEARC_CENTER_START_END",
                                "SKETCH_CIRCLEARC_THREEPOINT",
                                "SKETCH_CIRCLEARC_TANGENT",
                                "SKETCH_ELLIPSEARC"
                            }
                        ),
                        new com.renvonix.utils.NameValuePair
                        (
                            "SKETCH_RECTANGLE_TWOPOINT",
                            new System.Object[]
                            {
                                "SKETCH_RECTANGLE_TWOPOINT",
                                "SKETCH_RECTANGLE_THREEPOINT",
                                "SKETCH_POLYGON"
                            }
                        ),
                        new com.renvonix.utils.NameValuePair
                        (
                            "SKETCH_BSPLINE_CP",
                            new System.Object[]
                            {
                                "SKETCH_BSPLINE_CP",
                                "SKETCH_BSPLINE_INTERP",
                                null,
                                "SKETCH_BSPLINE_MOD_CTRL_PT",
                                "SKETCH_BSPLINE_MOD_CRV_PT",
                                "SKETCH_BSPLINE_MOD_INS_KNOT",
                                "SKETCH_BSPLINE_MOD_REM_KNOT"
                            }
                        ),
                        "SKETCH_NODE",
                        null,
                        "DIRECT_COORDINATE_ENTRY",
                        null,
                        new com.renvonix.utils.NameValuePair
                        (
                            "TRIM_SKETCH",
                            new System.Object[]
                            {
                                "SKETCH_EXTEND",
                                "TRIM_SKETCH"
                            }
                        ),
                        new com.renvonix.utils.NameValuePair
                        (
                            "SKETCH_FILLET",
                            new System.Object[]
                            {
                                "SKETCH_FILLET",
                                "SKETCH_CHAMFER"
                            }
                        ),
                        new com.renvonix.utils.NameValuePair
                        (
                            "SKETCH_LINEAR_PATTERN",
                            new System.Object[]
                            {
                                "SKETCH_LINEAR_PATTERN",
                                "SKETCH_CIRCULAR_PATTERN"
                            }
                        ),
                        new com.renvonix.utils.NameValuePair
                        (
                            "SKETCH_SHAPE_ROUND",
                            new System.Object[]
                            {
                                "SKETCH_SHAPE_ROUND",
                                "SKETCH_SHAPE_SQUARE",
                                "SKETCH_SHAPE_OBROUND",
                                "SKETCH_SHAPE_RECTANGLE",
                                "SKETCH_SHAPE_RECTANGLEWITHR",
                                "SKETCH_SHAPE_SINGLED",
                                "SKETCH_SHAPE_DOUBLED"
                            }
                        ),
                        "SKETCH_SHAPE_TEXT",
                        null,
                        "OFFSET_SKETCH",
                        "MIRROR_SKETCH",
                        "SKETCH_PROJECT"
                    }
                );
            commandMap.setValue("SKETCH_TOOLBAR", profile);

            // FILTERS_TOOLBAR is the first toolbar built hidden. ORIENT_TOOLBAR, SKETCH3D_TOOLBAR
            // and VISIBILITY_TOOLBAR are hidden too, and the other eight are visible. This one has
            // band index 7, dock value 1 and a band break.
            profile = new com.renvonix.utils.Profile();
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_VISIBLE_KEY, (java.lang.Boolean.FALSE));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_DOCK_KEY, (new java.lang.Integer(1)));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDBREAK_KEY, (java.lang.Boolean.TRUE));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDINDEX_KEY, (new java.lang.Integer(7)));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_WIDTH_KEY, (new java.lang.Integer(200)));
            // The two groups hold the same ids as the CMD_FILTER_SOLID and CMD_FILTER_SURFACES
            // submenus. Each is named by its third id, the default topology filter, rather than by
            // the submenu name. The eight single filters follow in a different order from the
            // TOOLS menu, starting with CMD_FILTER_SKETCH.
            profile.setValue("buttons",
                    new System.Object[]
                    {
                        new com.renvonix.utils.NameValuePair
                        (
                            "CMD_FILTER_DEFAULT_TOPOLOGY",
                            new System.Object[]
                            {
                                "CMD_FILTER_FEATURE",
                                "CMD_FILTER_TOPOLOGY",
                                "CMD_FILTER_DEFAULT_TOPOLOGY",
                                "CMD_FILTER_FACE",
                                "CMD_FILTER_EDGE",
                                "CMD_FILTER_VERTEX",
                                "CMD_FILTER_SOLID_NONE"
                            }
                        ),
                        new com.renvonix.utils.NameValuePair
                        (
                            "CMD_FILTER_DEFAULT_SURFACE_TOPOLOGY",
                            new System.Object[]
                            {
                                "CMD_FILTER_SURFACE",
                                "CMD_FILTER_SURFACE_TOPOLOGY",
                                "CMD_FILTER_DEFAULT_SURFACE_TOPOLOGY",
                                "CMD_FILTER_SURFACE_FACE",
                                "CMD_FILTER_SURFACE_EDGE",
                                "CMD_FILTER_SURFACE_VERTEX",
                                "CMD_FILTER_SURFACE_NONE"
                            }
                        ),
                        "CMD_FILTER_SKETCH",
                        "CMD_FILTER_SKETCHXYZ",
                        "CMD_FILTER_DIMENSION",
                        "CMD_FILTER_ANNOTATION",
                        "CMD_FILTER_AXIS",
                        "CMD_FILTER_PLANE",
                        "CMD_FILTER_POINT",
                        "CMD_FILTER_REDLINE"
                    }
                );
            commandMap.setValue("FILTERS_TOOLBAR", profile);

            // ORIENT_TOOLBAR is hidden, has dock value 1, no band break and band index 8.
            profile = new com.renvonix.utils.Profile();
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_VISIBLE_KEY, (java.lang.Boolean.FALSE));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_DOCK_KEY, (new java.lang.Integer(1)));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDBREAK_KEY, (java.lang.Boolean.FALSE));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDINDEX_KEY, (new java.lang.Integer(8)));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_WIDTH_KEY, (new java.lang.Integer(200)));
            // Includes CMD_ROLL_COUNTER_CLOCKWISE and CMD_ROLL_CLOCKWISE. No menu here holds these
            // two ids; they appear only in this toolbar and in the VIEW category of getFeatures.
            profile.setValue("buttons",
                    new System.Object[]
                    {
                        "CMD_ORIENT_FRONT",
                        "CMD_ORIENT_BACK",
                        "CMD_ORIENT_LEFT",
                        "CMD_ORIENT_RIGHT",
                        "CMD_ORIENT_TOP",
                        "CMD_ORIENT_BOTTOM",
                        "CMD_ORIENT_ISOMETRIC",
                        null,
                        "CMD_ROLL_COUNTER_CLOCKWISE",
                        "CMD_ROLL_CLOCKWISE",
                        null,
                        "RENVONIX_SNAP_TO_WORKING",
                        "RENVONIX_SNAP_TO_ISO_WORKING",
                        "CMD_DESIGN_LOOK_AT_VIEW",
                        null,
                        "CUSTOM_ORIENTATIONS",
                        "ROTATION_POINTS"
                    }
                );
            commandMap.setValue("ORIENT_TOOLBAR", profile);

            // SKETCH3D_TOOLBAR is hidden, has dock value 4, no band break, band index 9 and width
            // 200. It is the one toolbar stored without a matching name in the 'toolbars' list.
            profile = new com.renvonix.utils.Profile();
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_VISIBLE_KEY, (java.lang.Boolean.FALSE));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_DOCK_KEY, (new java.lang.Integer(4)));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDBREAK_KEY, (java.lang.Boolean.FALSE));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDINDEX_KEY, (new java.lang.Integer(9)));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_WIDTH_KEY, (new java.lang.Integer(200)));
            // The first group is named CMD_SKETCH3D_MODE but lists SKETCH_MODE first, the reverse
            // of the SKETCH_MODE group on the sketch toolbar. The constraint group is named by its
            // fifth id, CMD_SKETCH3D_CONSTRAINT_COINCIDENT, and lists all eight 3D constraints in
            // menu order.
            profile.setValue("buttons",
                    new System.Object[]
                    {
                        new com.renvonix.utils.NameValuePair
                        (
                            "CMD_SKETCH3D_MODE",
                            new System.Object[]
                            {
                                "SKETCH_MODE", "CMD_SKETCH3D_MODE"
                            }
                        ),
                        "CMD_SKETCH3D_EDIT",
                        null,
                        new com.renvonix.utils.NameValuePair
                        (
                            "CMD_SKETCH3D_CONSTRAINT_COINCIDENT",
                            new System.Object[]
                            {
                                "CMD_SKETCH3D_CONSTRAINT_PARALLEL",
                                "CMD_SKETCH3D_CONSTRAINT_PERPENDICULAR",
                                "CMD_SKETCH3D_CONSTRAINT_TANGENT_CONTINUOUS",
                                "CMD_SKETCH3D_CONSTRAINT_TANGENT",
                                "CMD_SKETCH3D_CONSTRAINT_COINCIDENT",
                                "CMD_SKETCH3D_CONSTRAINT_COLLINEAR",
                                "CMD_SKETCH3D_CONSTRAINT_DIRECTION",
                                "CMD_SKETCH3D_CONSTRAINT_ANCHOR"
                            }
                        ),
                        "CMD_SKETCH3D_DIMENSION",
                        null,
                        new com.renvonix.utils.NameValuePair
                        (
                            "CMD_SKETCH3D_LINE",
                            new System.Object[]
                            {
                                "CMD_SKETCH3D_LINE",
                                "CMD_SKETCH3D_REFERENCE_LINE"
                            }
                        ),
                        new com.renvonix.utils.NameValuePair
                        (
                            "CMD_SKETCH3D_CIRCULEARC_CSE",
                            new System.Object[]
                            {
                                "CMD_SKETCH3D_CIRCULEARC_CSE",
                                "CMD_SKETCH3D_CIRCULEARC_SER",
                                "CMD_SKETCH3D_CIRCULEARC_TSE"
                            }
                        ),
                        new com.renvonix.utils.NameValuePair
                        (
                            "CMD_SKETCH3D_SPLINE",
                            new System.Object[]
                            {
                                "CMD_SKETCH3D_SPLINE",
                                "CMD_SKETCH3D_SPLINE_INSERT_INTERP_PNT"
                            }
                        ),
                        "CMD_SKETCH3D_NODE",
                        null,
                        "CMD_SKETCH3D_DCE",
                        "CMD_SKETCH3D_CCS",
                        "CMD_SKETCH3D_ROTATE_PLANE",
                        "CMD_SKETCH3D_ELEVATE",
                        "CMD_SKETCH3D_ELEVATION",
                        null,
                        "CMD_SKETCH3D_FILLET"
                    }
                );
            commandMap.setValue("SKETCH3D_TOOLBAR", profile);

            // VISIBILITY_TOOLBAR is hidden, has dock value 1, a band break and band index 10.
            profile = new com.renvonix.utils.Profile();
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_VISIBLE_KEY, (java.lang.Boolean.FALSE));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_DOCK_KEY, (new java.lang.Integer(1)));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDBREAK_KEY, (java.lang.Boolean.TRUE));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDINDEX_KEY, (new java.lang.Integer(10)));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_WIDTH_KEY, (new java.lang.Integer(200)));
            // The display group is named SET_SHADED, its second id. SET_SILHOUETTE_EDGES stays
            // outside that group, although the DISPLAY_SETTING submenu holds it alongside the
            // other four.
            profile.setValue("buttons",
                    new System.Object[]
                    {
                        "TOGGLE_DESIGN_EXPLORER",
                        null,
                        new com.renvonix.utils.NameValuePair
                        (
                            "SET_SHADED",
                            new System.Object[]
                            {
                                "SET_WIREFRAME",
                                "SET_SHADED",
                                "SET_SHADED_WITH_BORDERS",
                                "SET_SHADED_WITH_EDGES"
                            }
                        ),
                        "SET_SILHOUETTE_EDGES",
                        null,
                        "TOGGLE_ALLREFS",
                        "TOGGLE_COORDINATE_SYSTEM",
                        "TOGGLE_ORIENTATION_GLYPH",
                        "TOGGLE_PLANES",
                        "TOGGLE_AXES",
                        "TOGGLE_POINTS",
                        "TOGGLE_SURFACES",
                        null,
                        "TOGGLE_ANNOTATIONS",
                        "TOGGLE_REDLINES",
                        "TOGGLE_SKETCHES",
                        null,
                        "TOGGLE_SKETCH_DIMENSIONS",
                        "TOGGLE_CONSTRAINTS"
                    }
                );
            commandMap.setValue("VISIBILITY_TOOLBAR", profile);

            // PDF_PUBLISHING_TOOLBAR is visible, has dock value 1, no band break and band index
            // 20.
            profile = new com.renvonix.utils.Profile();
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_VISIBLE_KEY, (java.lang.Boolean.TRUE));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_DOCK_KEY, (new java.lang.Integer(1)));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDBREAK_KEY, (java.lang.Boolean.FALSE));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDINDEX_KEY, (new java.lang.Integer(20)));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_WIDTH_KEY, (new java.lang.Integer(200)));
            // Lists the same three ids, in the same order, as the publishing run in the FILE menu.
            profile.setValue("buttons",
                    new System.Object[]
                    {
                        "CMD_PUBLISH_TO_PDF_FILE",
                        "CMD_CONTINUE_PUBLISHING",
                        "CMD_PUBLISH_TO_HTML"
                    }
                );
            commandMap.setValue("PDF_PUBLISHING_TOOLBAR", profile);

            // SKETCH_OPTIONS_TOOLBAR is visible, has dock value 1, a band break and band index 30,
            // the highest band index set here.
            profile = new com.renvonix.utils.Profile();
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_VISIBLE_KEY, (java.lang.Boolean.TRUE));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_DOCK_KEY, (new java.lang.Integer(1)));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDBREAK_KEY, (java.lang.Boolean.TRUE));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_BANDINDEX_KEY, (new java.lang.Integer(30)));
            profile.setValue(com.renvonix.utils.ProfilePrototype.TOOLBAR_WIDTH_KEY, (new java.lang.Integer(200)));
            // SNAP_GRID and GRID_OPTIONS appear here and in the VIEW category of getFeatures but
            // in no menu. The two convert ids come in the reverse of their order in the
            // SKETCH_CONVERT_FIGURE_TYPES submenu.
            profile.setValue("buttons",
                    new System.Object[]
                    {
                        "SKETCH_ANALYZE",
                        "SKETCH_CONVERT_PRIMITIVE_REGULAR",
                        "SKETCH_CONVERT_PRIMITIVE_CONSTRUCTION",
                        null,
                        "PASTE_STAMPER",
                        null,
                        "CMD_TOGGLE_DOF_COLOR",
                        "CMD_TOGGLE_DOF_CALLOUTS",
                        null,
                        "TOGGLE_REAL_TIME_DIMENSION",
                        null,
                        "TOGGLE_GRID",
                        "SNAP_GRID",
                        "GRID_OPTIONS"
                    }
                );
            commandMap.setValue("SKETCH_OPTIONS_TOOLBAR", profile);
            // Returns a new map on each call, holding the 'toolbars' list and the twelve toolbar
            // sub-profiles.
            return commandMap;
        }

        //-----------------------------------------------------------------------------
        public virtual com.fenvovio.jgl.HashMap getFeatures()
        {
            // Maps each customization category key to a flat String[] of command ids, with no
            // nulls and no nested pairs. Ten categories are added, one add per key. They follow
            // the ten top-level menus, with WORKSPACE stored as the WINDOW category and
            // CMD_SKETCH3D_MENU as the 3D_SKETCH category. The lists are written out separately
            // from the menus, so an id added to a menu must also be added here to appear in its
            // category.
            com.fenvovio.jgl.HashMap features = new com.fenvovio.jgl.HashMap();
            // Moves the five FILE_NEW ids up to the top level of the list. The ten MRU_0 to MRU_9
            // slots and CLOSE_WINDOW are left out.
            features.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_PARTS_FILE",
                    new System.String[]
                    {
                        "FILE_NEW_PART",
                        "FILE_NEW_SHEET_METAL_PART",
                        "FILE_NEW_ASSEMBLY",
                        "FILE_NEW_DRAWING",
                        "FILE_NEW_BOM",
                        "OPEN_DESIGN",
                        "SAVE_DESIGN",
                        "SAVE_DESIGN_AS",
                        "SAVE_ALL",
                        "IMPORT_FILE",
                        "EXPORT_FILE",
                        "CMD_PUBLISH_TO_PDF_FILE",
                        "CMD_CONTINUE_PUBLISHING",
                        "CMD_PUBLISH_TO_HTML",
                        "PRINT_DESIGN",
                        "DESIGN_PROPERTIES"
                    }
                );
            // Holds nine ids. It includes HIDE_SELECTION but leaves out MODIFY_SELECTION,
            // SELECT_COLOR, CMD_FEATURE_COLOR_MAIN_MENU and SUPPRESS, all of which are in the EDIT
            // menu.
            features.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_PARTS_EDIT",
                    new System.String[]
                    {
                        "UNDO",
                        "REDO",
                        "CUT",
                        "COPY",
                        "PASTE",
                        "PASTE_STAMPER",
                        "DELETE",
                        "SELECTALL",
                        "HIDE_SELECTION"
                    }
                );
            // Holds 54 ids, second only to the SKETCH category. Beyond the VIEW menu's flattened
            // submenus, it adds ids found only on toolbars: the CMD_ORIENT_* and CMD_ROLL_* ids,
            // SNAP_GRID and GRID_OPTIONS. It also takes TOGGLE_REAL_TIME_DIMENSION, which the menu
            // places under SKETCH.
            features.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_PARTS_VIEW",
                    new System.String[]
                    {
                        "SET_SELECT_MODE",
                        "SET_ROTATE_MODE",
                        "PAN_MODE",
                        "ZOOM_MODE",
                        "ZOOM_SELECTION",
                        "ZOOM_RECTANGLE",
                        "ZOOM_FIT",
                        "RENVONIX_SNAP_TO_WORKING",
                        "RENVONIX_SNAP_TO_ISO_WORKING",
                        "CMD_DESIGN_LOOK_AT_VIEW",
                        "PREVIOUS_VIEW",
                        "NEXT_VIEW",
                        "CUSTOM_ORIENTATIONS",
                        "CMD_ORIENT_FRONT",
                        "CMD_ORIENT_BACK",
                        "CMD_ORIENT_LEFT",
                        "CMD_ORIENT_RIGHT",
                        "CMD_ORIENT_TOP",
                        "CMD_ORIENT_BOTTOM",
                        "CMD_ORIENT_ISOMETRIC",
                        "CMD_ROLL_COUNTER_CLOCKWISE",
                        "CMD_ROLL_CLOCKWISE",
                        "ROTATION_POINTS",
                        "SET_ORTHOGRAPHIC",
                        "SET_PERSPECTIVE",
                        "CMD_FAST_DISPLAY_MODE",
                        "SET_WIREFRAME",
                        "SET_SHADED",
                        "SET_SHADED_WITH_BORDERS",
                        "SET_SHADED_WITH_EDGES",
                        "SET_SILHOUETTE_EDGES",
                        "TOGGLE_DESIGN_EXPLORER",
                        "TOGGLE_ALLREFS",
                        "TOGGLE_COORDINATE_SYSTEM",
                        "TOGGLE_ORIENTATION_GLYPH",
                        "TOGGLE_PLANES",
                        "TOGGLE_AXES",
                        "TOGGLE_POINTS",
                        "TOGGLE_SURFACES",
                        "TOGGLE_ANNOTATIONS",
                        "TOGGLE_REDLINES",
                        "TOGGLE_SKETCHES",
                        "TOGGLE_GRID",
                        "TOGGLE_SKETCH_DIMENSIONS",
                        "TOGGLE_REAL_TIME_DIMENSION",
                        "TOGGLE_CONSTRAINTS",
                        "CMD_SKETCH3D_SHOW_GUIDES",
                        "CMD_SKETCH3D_SHOW_CCS_GLYPH",
                        "CMD_TOGGLE_DOF_COLOR",
                        "CMD_TOGGLE_DOF_CALLOUTS",
                        "SNAP_GRID",
                        "GRID_OPTIONS",
                        "SELECT_TOOLBARS",
                        "CUSTOM_TOOLBARS"
                    }
                );
            // Includes the six INSERT_REDLINE ids at the top level of the list but none of the six
            // ANNOTATION ids.
            features.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_PARTS_INSERT",
                    new System.String[]
                    {
                        "PLANE_GENERAL",
                        "AXIS",
                        "INSERT_POINT",
                        "CMD_DESIGN_SECTION_VIEW",
                        "REDLINE_FREEHAND",
                        "REDLINE_CIRCLE",
                        "REDLINE_RECTANGLE",
                        "REDLINE_NOTE",
                        "REDLINE_COLOR",
                        "REDLINE_WIDTH",
                        "INSERT_SURFACE",
                        "PART_CONFIGURATION_COMMAND"
                    }
                );
            // Holds 77 ids with every SKETCH submenu flattened, and the four shared
            // SKETCH_BSPLINE_MOD_* ids appear only once. Among the reference figures,
            // SKETCH_REF_LINE_POPUP_TOOLBAR is listed and SKETCH_REF_LINE is not.
            // TOGGLE_REAL_TIME_DIMENSION sits in the VIEW category rather than here.
            features.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_PARTS_SKETCH",
                    new System.String[]
                    {
                        "SKETCH_MODE",
                        "SELECT_SKETCH",
                        "SKETCH_CONSTRAINTS_PARALLEL",
                        "SKETCH_CONSTRAINTS_PERPENDICULAR",
                        "SKETCH_CONSTRAINTS_TANGENT",
                        "SKETCH_CONSTRAINTS_EQUAL",
                        "SKETCH_CONSTRAINTS_MIDPOINT",
                        "SKETCH_CONSTRAINTS_COINCIDENT",
                        "SKETCH_CONSTRAINTS_COLLINEAR",
                        "SKETCH_CONSTRAINTS_CONCENTRIC",
                        "SKETCH_CONSTRAINTS_CORADIAL",
                        "SKETCH_CONSTRAINTS_SYMMETRIC",
                        "SKETCH_CONSTRAINTS_INTERSECTION",
                        "SKETCH_CONSTRAINTS_HORIZONTAL",
                        "SKETCH_CONSTRAINTS_VERTICAL",
                        "SKETCH_CONSTRAINTS_FIXED",
                        "POLAR_SNAP_AND_CONSTRAINT_SETTINGS",
                        "SKETCH_QUICK_DIMENSION",
                        "SKETCH_ORDINATE_DIMENSION",
                        "SKETCH_AUTO_DIMENSION",
                        "SKETCH_LINE",
                        "SKETCH_DRAG_CIRCLE",
                        "SKETCH_CIRCLEARC_CENTER_START_END",
                        "SKETCH_CIRCLEARC_THREEPOINT",
                        "SKETCH_CIRCLEARC_TANGENT",
                        "SKETCH_RECTANGLE_TWOPOINT",
                        "SKETCH_RECTANGLE_THREEPOINT",
                        "SKETCH_POLYGON",
                        "SKETCH_BSPLINE_CP",
                        "SKETCH_BSPLINE_INTERP",
                        "SKETCH_SPLINE_REF",
                        "SKETCH_BSPLINE_MOD_CTRL_PT",
                        "SKETCH_BSPLINE_MOD_CRV_PT",
                        "SKETCH_BSPLINE_MOD_INS_KNOT",
                        "SKETCH_BSPLINE_MOD_REM_KNOT",
                        "SKETCH_ELLIPSE",
                        "SKETCH_ELLIPSEARC",
                        "SKETCH_NODE",
                        "SKETCH_REF_LINE_POPUP_TOOLBAR",
                        "SKETCH_REF_CIRCLE",
                        "SKETCH_REF_CIRCLEARC_CENTER_START_END",
                        "SKETCH_REF_CIRCLEARC_THREEPOINT",
                        "SKETCH_REF_CIRCLEARC_TANGENT",
                        "SKETCH_REF_RECTANGLE_TWOPOINT",
                        "SKETCH_REF_RECTANGLE_THREEPOINT",
                        "SKETCH_REF_BSPLINE_CP",
                        "SKETCH_REF_BSPLINE_INTERP",
                        "SKETCH_REF_SPLINE_REF",
                        "SKETCH_REF_ELLIPSE",
                        "SKETCH_REF_ELLIPSEARC",
                        "SKETCH_EXTEND",
                        "TRIM_SKETCH",
                        "SKETCH_FILLET",
                        "SKETCH_CHAMFER",
                        "SKETCH_SHAPE_ROUND",
                        "SKETCH_SHAPE_SQUARE",
                        "SKETCH_SHAPE_OBROUND",
                        "SKETCH_SHAPE_RECTANGLE",
                        "SKETCH_SHAPE_RECTANGLEWITHR",
                        "SKETCH_SHAPE_SINGLED",
                        "SKETCH_SHAPE_DOUBLED",
                        "SKETCH_SHAPE_TEXT",
                        "SKETCH_TRANSLATION",
                        "SKETCH_ROTATION",
                        "OFFSET_SKETCH",
                        "MIRROR_SKETCH",
                        "SKETCH_LINEAR_PATTERN",
                        "SKETCH_CIRCULAR_PATTERN",
                        "SKETCH_ANALYZE",
                        "SKETCH_PROJECT",
                        "DIRECT_COORDINATE_ENTRY",
                        "SKETCH_CONVERT_PRIMITIVE_CONSTRUCTION",
                        "SKETCH_CONVERT_PRIMITIVE_REGULAR",
                        "SKETCH_INSERT_DESIGNAXIS",
                        "SKETCH_INSERT_DESIGNPOINT",
                        "CREATE_CUSTOM_SYMBOL",
                        "CREATE_TEXTNOTE"
                    }
                );
            // Lists the 26 ids of the CMD_SKETCH3D_MENU tree in menu order, with its submenus
            // flattened.
            features.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_PARTS_3D_SKETCH",
                    new System.String[]
                    {
                        "CMD_SKETCH3D_MODE",
                        "CMD_SKETCH3D_EDIT",
                        "CMD_SKETCH3D_CONSTRAINT_PARALLEL",
                        "CMD_SKETCH3D_CONSTRAINT_PERPENDICULAR",
                        "CMD_SKETCH3D_CONSTRAINT_TANGENT_CONTINUOUS",
                        "CMD_SKETCH3D_CONSTRAINT_TANGENT",
                        "CMD_SKETCH3D_CONSTRAINT_COINCIDENT",
                        "CMD_SKETCH3D_CONSTRAINT_COLLINEAR",
                        "CMD_SKETCH3D_CONSTRAINT_DIRECTION",
                        "CMD_SKETCH3D_CONSTRAINT_ANCHOR",
                        "CMD_SKETCH3D_DIMENSION",
                        "CMD_SKETCH3D_LINE",
                        "CMD_SKETCH3D_REFERENCE_LINE",
                        "CMD_SKETCH3D_CIRCULEARC_CSE",
                        "CMD_SKETCH3D_CIRCULEARC_SER",
                        "CMD_SKETCH3D_CIRCULEARC_TSE",
                        "CMD_SKETCH3D_SPLINE",
                        "CMD_SKETCH3D_NODE",
                        "CMD_SKETCH3D_IMPORT",
                        "CMD_SKETCH3D_FILLET",
                        "CMD_SKETCH3D_SPLINE_INSERT_INTERP_PNT",
                        "CMD_SKETCH3D_DCE",
                        "CMD_SKETCH3D_CCS",
                        "CMD_SKETCH3D_ROTATE_PLANE",
                        "CMD_SKETCH3D_ELEVATE",
                        "CMD_SKETCH3D_ELEVATION"
                    }
                );
            // Flattens the boss, cut, thin, boolean, chamfer, pattern and direct-edit submenus
            // into 45 ids. UPDATE_ON_ACTIVE_CONFIG from the FEATURE menu is not among them, and
            // REGENERATE precedes GENERATE_TO_END as it does in the menu.
            features.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_PARTS_FEATURE",
                    new System.String[]
                    {
                        "BOSS_EXTRUDE",
                        "BOSS_REVOLVE",
                        "BOSS_SWEEP",
                        "BOSS_LOFT",
                        "CMD_HELIX_BOSS",
                        "CUT_EXTRUDE",
                        "CUT_REVOLVE",
                        "CUT_SWEEP",
                        "CUT_LOFT",
                        "CMD_HELIX_CUT",
                        "THIN_BOSS_EXTRUDE",
                        "THIN_BOSS_REVOLVE",
                        "THIN_BOSS_SWEEP",
                        "THIN_CUT_EXTRUDE",
                        "THIN_CUT_REVOLVE",
                        "THIN_CUT_SWEEP",
                        "CMD_BOOLEAN_UNITE",
                        "CMD_BOOLEAN_SUBTRACT",
                        "CMD_BOOLEAN_INTERSECT",
                        "CMD_TRIM_MODEL",
                        "CMD_THICKEN_SURFACE",
                        "CUT_SHELL",
                        "CUT_HOLE",
                        "EXTERNAL_COSMETIC_THREAD",
                        "FILLET_EDGE",
                        "CHAMFER_VERTEX",
                        "CHAMFER_EDGE",
                        "PATTERN_MIRROR",
                        "PATTERN_LINEAR",
                        "PATTERN_CIRCULAR",
                        "TOPOLOGY_PATTERN_LINEAR",
                        "TOPOLOGY_PATTERN_CIRCULAR",
                        "ACIS_DRAFT",
                        "SCALE_PART",
                        "COMMAND_PUSH_PULL_FACE",
                        "COMMAND_PUSH_PULL_POCKET",
                        "COMMAND_PUSH_PULL_RADIUS",
                        "COMMAND_PUSH_PULL_REMOVE_FACE",
                        "LOPMOVE_FACE",
                        "LOPOFFSET_FACE",
                        "LOPREMOVE_FACE",
                        "MENU_CATALOG_FEATURE",
                        "EXPORT_CATALOG_FEATURE",
                        "REGENERATE",
                        "GENERATE_TO_END"
                    }
                );
            // Holds the 22 selection filter ids first, then six tool ids. It leaves out the TOOLS
            // menu's STR_CHECK_SURFACE, AUTO_REGENERATE, SHOW_LOG_WINDOW, REPLAY_SESSION and
            // LOADED_ADDONS.
            features.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_PARTS_TOOLS",
                    new System.String[]
                    {
                        "CMD_FILTER_FEATURE",
                        "CMD_FILTER_TOPOLOGY",
                        "CMD_FILTER_DEFAULT_TOPOLOGY",
                        "CMD_FILTER_FACE",
                        "CMD_FILTER_EDGE",
                        "CMD_FILTER_VERTEX",
                        "CMD_FILTER_SOLID_NONE",
                        "CMD_FILTER_SURFACE",
                        "CMD_FILTER_SURFACE_TOPOLOGY",
                        "CMD_FILTER_DEFAULT_SURFACE_TOPOLOGY",
                        "CMD_FILTER_SURFACE_FACE",
                        "CMD_FILTER_SURFACE_EDGE",
                        "CMD_FILTER_SURFACE_VERTEX",
                        "CMD_FILTER_SURFACE_NONE",
                        "CMD_FILTER_PLANE",
                        "CMD_FILTER_AXIS",
                        "CMD_FILTER_POINT",
                        "CMD_FILTER_SKETCH",
                        "CMD_FILTER_SKETCHXYZ",
                        "CMD_FILTER_DIMENSION",
                        "CMD_FILTER_ANNOTATION",
                        "CMD_FILTER_REDLINE",
                        "EQUATION",
                        "CMD_MEASUREMENTTOOL",
                        "CMD_PHYSICAL_PROPERTIES",
                        "CMD_DESIGN_CHECK_BODY",
                        "OPEN_ADD_ON_MANAGER",
                        "PROFILE_OPTIONS"
                    }
                );
            // Takes OPEN_COMMANDCENTER, the four SPLIT ids and ARRANGE from the WORKSPACE menu.
            // The numbered OPENED_WINDOW_0 to OPENED_WINDOW_5 slots and WINDOW_LIST are not
            // included.
            features.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_PARTS_WINDOW",
                    new System.String[]
                    {
                        "OPEN_COMMANDCENTER",
                        "NO_SPLIT",
                        "SPLIT_HORIZONTAL",
                        "SPLIT_VERTICAL",
                        "SPLIT_BOTH_WAYS",
                        "ARRANGE"
                    }
                );
            // RENVONIX_STORE appears in the Help menu but is not in this group.
            features.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_PARTS_HELP",
                    new System.String[]
                    {
                        "HELPITEM",
                        "TUTORIALS",
                        "RENVONIX_FORUM",
                        "ABOUT"
                    }
                );
            // Returns a new map on each call, so later calls do not affect the map stored by the
            // constructor.
            return features;
        }

        /// <summary>
        /// The body is empty, so a call returns at once without changing any profile value.
        /// </summary>
        private void setStandardControlLocations()
        {
        }
    }
}
