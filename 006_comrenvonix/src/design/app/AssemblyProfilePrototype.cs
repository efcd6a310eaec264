/*
 * Builds the default assembly-design profile as one shared instance holding a top menu bar,
 * per-type object popups, a canvas popup, toolbar layouts, shortcut values and command categories.
 * The private constructor runs once, when the static field is initialized. It first marks the
 * assembly prototype as present, then calls each builder in turn and stores the result under
 * ASSEMBLY_PREFIX joined to a section key. The menu and popup builders override base versions and
 * put the assembly entries ahead of what the base returns, while the other builders start from
 * empty. All the data is command-key strings, null group breaks, NameValuePair submenus and nested
 * Profile objects.
 */
using System;

using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.ms.wfc.util;
using com.ms.com;


using com.renvonix.client;
using com.renvonix.server;

using com.renvonix.design;
using com.renvonix.design.client;
using com.renvonix.design.server;

using com.renvonix.utils;
using com.renvonix.executive;
using com.renvonix.ui;

using com.fenvovio.jgl;

using Boolean = java.lang.Boolean;
using Integer = java.lang.Integer;

namespace com.renvonix.design.app
{
	/// <summary>
	/// Names IAssemblyProfileKeys in slash-separated package form. It must match the interface in
	/// the base list, and the compiler does not check a string, so a rename or move of that
	/// interface has to be repeated here by hand.
	/// </summary>
	[ JavaInterfaces( "1;com/renvonix/design/app/IAssemblyProfileKeys;" ) ]
	public class AssemblyProfilePrototype : ProfilePrototype, IAssemblyProfileKeys
	{
    /// <summary>
    /// A const, so code in other assemblies gets this string built into it when that code is
    /// compiled. Changing it means rebuilding those callers as well.
    /// </summary>
    public const System.String MENU_PROFILE_KEY = "DesignAssembly.Menu";

    /// <summary>
    /// The static initializer creates this before the first use of any static member, so the whole
    /// profile is built once and every getSingleton call returns this one object. If a builder
    /// throws during construction, the runtime wraps the exception in a
    /// TypeInitializationException, and each later access to the type throws again.
    /// </summary>
    static private AssemblyProfilePrototype singleton = new AssemblyProfilePrototype();
    /// <summary>
    /// Private, so outside code can reach only the static instance. The body stores seven values in
    /// a fixed order: the presence flag first, then one value for each of six sections.
    /// </summary>
    private AssemblyProfilePrototype() 
    {   
        // me is only a second name for this. Calls made through it and calls made directly, as in
        // the lines below, reach the same object and the same overrides.
        AssemblyProfilePrototype me = this;
        // TRUE here is java.lang.Boolean through the alias at the top, so code that reads this key
        // back gets the Java wrapper object.
        setValue( IAssemblyProfileKeys.ASSEMBLY_PROTOTYPE_PRESENT, Boolean.TRUE );
        // Each section key is ASSEMBLY_PREFIX followed by a key name taken from the base types.
        // getStandardMenu is an override, so this call runs the merged version below, which itself
        // calls the base menu builder.
        setValue( IAssemblyProfileKeys.ASSEMBLY_PREFIX + MAIN_MENU_KEY, getStandardMenu() );
        // The stored toolbar value is a Profile holding a name list plus one nested Profile for
        // each toolbar; getStandardToolbars shows the layout.
        setValue( IAssemblyProfileKeys.ASSEMBLY_PREFIX + TOOLBARS_KEY, me.getStandardToolbars() );
        // Popups are keyed by Java class name, and the stored array holds the assembly pairs first
        // and the base pairs after them.
        setValue( IAssemblyProfileKeys.ASSEMBLY_PREFIX + POPUP_MENUS_KEY, getStandardPopups() );
        // Shortcuts are stored as a Profile mapping each command key to an integer value.
        setValue( IAssemblyProfileKeys.ASSEMBLY_PREFIX + DEFAULT_SHORTCUTS_KEY, me.getStandardShortcuts() );
        // The canvas popup is not merged with any base list; it is exactly the 22-slot array built
        // in getCanvasPopups.
        setValue( IAssemblyProfileKeys.ASSEMBLY_PREFIX + CANVAS_POPUP_MENUS_KEY, me.getCanvasPopups() );
        // getFeatures is virtual and is called here from the constructor. An override in a derived
        // type would therefore run and supply the stored map before that type's own constructor
        // body has run.
        setValue( IAssemblyProfileKeys.ASSEMBLY_PREFIX + FEATURESMAP, getFeatures() );
    }

    /// <summary>
    /// Returns the instance built at type initialization. There is no lazy creation and no second
    /// instance, so every caller gets the same object with the same stored arrays and Profiles.
    /// </summary>
    public static AssemblyProfilePrototype getSingleton() 
    {
        return AssemblyProfilePrototype.singleton;
    }

    /// <summary>
    /// Returns the top menu bar as an Object[] of NameValuePairs, each pairing a menu key with its
    /// own Object[] of entries. It rebuilds the assembly literal on every call and joins it with
    /// whatever base.getStandardMenu returns, assembly menus first. The result is a new array whose
    /// length is the sum of the two.
    /// </summary>
    public override Object[] getStandardMenu() 
    {
        // This must not be null, because baseMenus.Length below would throw. An empty base array leaves
        // just the assembly menus.
        Object[] baseMenus = base.getStandardMenu();
        // Seven top menus, in order: FILE, EDIT, VIEW, INSERT, TOOLS, WORKSPACE, HELP. In an entry
        // list, a string is a command key, a null sits between groups, and a NameValuePair is a
        // submenu whose value is another Object[]. Nesting goes three deep in TOOLS,
        // SELECTION_FILTERS, CMD_FILTER_SOLID. Numbered keys are written out one by one: ten MRU_
        // keys and six OPENED_WINDOW_ keys. The same keys recur in the popups, toolbars and
        // feature lists below, so renaming one means changing every place it appears in this file.
        Object[] assemblyMenu = new Object[] { new NameValuePair( "FILE", new Object[] { new NameValuePair( "FILE_NEW" , new Object[] { "FILE_NEW_PART",
                                                                                                                                             "FILE_NEW_SHEET_METAL_PART",
                                                                                                                                             "FILE_NEW_ASSEMBLY",
                                                                                                                                             "FILE_NEW_DRAWING",
                                                                                                                                             "FILE_NEW_BOM"} ),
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
                                                                                         "CLOSE_WINDOW"}),
                                                 new NameValuePair( "EDIT", new Object[] { "UNDO", 
                                                                                           "REDO",
                                                                                           null,
                                                                                           "CUT",
                                                                                           "COPY",
                                                                                           "PASTE",
                                                                                           "DELETE",
                                                                                           "SELECTALL",
                                                                                           null,
                                                                                           "MODIFY_SELECTION",
                                                                                           "EDIT_PARTS_SUBASSEM",
                                                                                           "SELECT_MEMBER_COLOR",
                                                                                           null,
                                                                                           "HIDE_SELECTION",
                                                                                           "SUPPRESS_SELECTION",
                                                                                           "MAKE_SUBASSEMBLY_FLEXIBLE",
                                                                                           null,
                                                                                           "EDIT_EXPLODEDVIEW",
                                                                                           "EDIT_BASE_ASSEMBLY"}),
                                                 new NameValuePair( "VIEW", new Object[] { "SET_SELECT_MODE",
                                                                                           "SET_ROTATE_MODE",
                                                                                           "PAN_MODE",
																						   new NameValuePair("ZOOM",new Object[]{"ZOOM_MODE",
							                                                                                                         "ZOOM_SELECTION",
							                                                                                                         "ZOOM_RECTANGLE",
							                                                                                                         "ZOOM_FIT"}),
																						   new NameValuePair("ORIENT", new Object[]{"RENVONIX_SNAP_TO_WORKING",
						                                                                                                                     "RENVONIX_SNAP_TO_ISO_WORKING",
						                                                                                                                     "CMD_DESIGN_LOOK_AT_VIEW"}),
                                                                                           "PREVIOUS_VIEW",
                                                                                           "NEXT_VIEW",
                                                                                           null,
                                                                                           "CUSTOM_ORIENTATIONS",
                                                                                           "ROTATION_POINTS",
                                                                                           null,
                                                                                           "SET_ORTHOGRAPHIC",
                                                                                           "SET_PERSPECTIVE",
                                                                                           null,
																						   new NameValuePair("DISPLAY_SETTING", new Object[]{"SET_WIREFRAME",
									                                                                                                                 "SET_SHADED",
									                                                                                                                 "SET_SHADED_WITH_BORDERS",
									                                                                                                                 "SET_SHADED_WITH_EDGES",
                                                                                                                                                     null,
																																					 "SET_SILHOUETTE_EDGES"
																						                                                  }),
                                                                                           null,
                                                                                           "TOGGLE_DESIGN_EXPLORER",
                                                                                           "TOGGLE_SUPPRESSED_ASSM_COMPONENTS",
																						   new NameValuePair("REFERENCES", new Object[]{"TOGGLE_ALLREFS", 
						                                                                                                                        "TOGGLE_COORDINATE_SYSTEM", 
						                                                                                                                        "TOGGLE_ORIENTATION_GLYPH", 
						                                                                                                                        "TOGGLE_PLANES", 
						                                                                                                                        "TOGGLE_AXES", 
						                                                                                                                        "TOGGLE_POINTS", 
						                                                                                                                        "TOGGLE_SURFACES"}),
                                                                                           "TOGGLE_ANNOTATIONS",
                                                                                           "TOGGLE_REDLINES",
																						   new NameValuePair("MATINGS",new Object[]{"TOGGLE_MATINGS_ALL", 
						                                                                                                                    "TOGGLE_MATINGS_BY_CONSTITUENT", 
						                                                                                                                    "TOGGLE_SUPPRESSED_ASSM_CONSTRAINTS"}),
                                                                                           "TOGGLE_TRAILS",
                                                                                           null,
                                                                                           "SELECT_TOOLBARS", 
                                                                                           "CUSTOM_TOOLBARS",
                                                                                           null, 
                                                                                           "Test Display"}),
                                                 new NameValuePair( "INSERT", new Object[] { "INSERT_DESIGN",
			                                                                                 new NameValuePair( "PATTERN_ASSEMBLY", new Object[] { "LINEAR_PATTERN", "CIRCULAR_PATTERN"}),
                                                                                             "INSERT_ANOTHER_INSTANCE",
                                                                                             "INSERT_NEW_PART",
                                                                                             "INSERT_NEW_SHEET_METAL_PART",
                                                                                             "INSERT_NEW_ASSEMBLY",
                                                                                             "MATE_DESIGNS",
                                                                                             null,
                                                                                             "PLANE_GENERAL",
                                                                                             "AXIS",
                                                                                             "INSERT_POINT",
                                                                                             "CMD_DESIGN_SECTION_VIEW", 
                                                                                             "ASSEMBLY_CONFIGURATION_COMMAND" ,
																							 new NameValuePair( "ANNOTATION", new Object[] { "INSERT_NOTE",
					                                                                                                                                 "INSERT_DATUM",
					                                                                                                                                 "INSERT_DATUM_TARGET",
					                                                                                                                                 "INSERT_GDT",
                                                                                                                                                     "INSERT_FINISH",
                                                                                                                                                     "INSERT_WELD"}),
																							 new NameValuePair("INSERT_REDLINE", new Object[]{"REDLINE_FREEHAND",
						                                                                                                                              "REDLINE_CIRCLE",
						                                                                                                                              "REDLINE_RECTANGLE",
						                                                                                                                              "REDLINE_NOTE",
						                                                                                                                              "REDLINE_COLOR",
						                                                                                                                              "REDLINE_WIDTH"}),
                                                                                             null,
                                                                                             "INSERT_NEW_EXPLODEDVIEW",
                                                                                             "DUPLICATE_EXPLODEDVIEW"}),
                                                 new NameValuePair( "TOOLS", new Object[]  { new NameValuePair( "SELECTION_FILTERS", new Object[]  { new NameValuePair( "CMD_FILTER_SOLID", new Object[] { "CMD_FILTER_ASSEMBLY",
                                                                                                                                                                                                  "CMD_FILTER_PART",
                                                                                                                                                                                                  "CMD_FILTER_DEFAULT_TOPOLOGY",
                                                                                                                                                                                                  "CMD_FILTER_FACE",
                                                                                                                                                                                                  "CMD_FILTER_EDGE",
                                                                                                                                                                                                  "CMD_FILTER_SOLID_NONE" }),
                                                                                                                                                    new NameValuePair( "CMD_FILTER_SURFACES", new Object[] { "CMD_FILTER_SURFACE",
                                                                                                                                                                                                     "CMD_FILTER_SURFACE_TOPOLOGY",
                                                                                                                                                                                                     "CMD_FILTER_DEFAULT_SURFACE_TOPOLOGY",
                                                                                                                                                                                                     "CMD_FILTER_SURFACE_FACE",
                                                                                                                                                                                                     "CMD_FILTER_SURFACE_EDGE",
                                                                                                                                                                                                     "CMD_FILTER_SURFACE_VERTEX",
                                                                                                                                                                                                     "CMD_FILTER_SURFACE_NONE" }),
                                                                                                                                                    null,
                                                                                                                                                    "CMD_FILTER_PLANE",
                                                                                                                                                    "CMD_FILTER_AXIS",
                                                                                                                                                    "CMD_FILTER_POINT",
                                                                                                                                                    "CMD_FILTER_ANNOTATION",
                                                                                                                                                    "CMD_FILTER_REDLINE" }), 
                                                                                     null, 
                                                                                     "EQUATION", 
                                                                                     null, 
                                                                                     "AUTO_REGENERATE", 
                                                                                     "REGENERATE_ASSEMBLY",
                                                                                     null,
                                                                                     "QUICK_CONSTRAINT",
                                                                                     "FIX_MEMBER",
                                                                                     null,
                                                                                     "TOGGLE_TRIAD",
                                                                                     "CMD_PRECISE_PLACEMENT",
                                                                                     "MINIMUM_MOVE_MODE",
                                                                                     "CMD_FAST_DISPLAY_MODE",
                                                                                     null,
                                                                                     "MANUAL_EXPLODE",
                                                                                     "EXPLODE_ASSEMBLY",
                                                                                     "EXPAND_EXPLOSION",
                                                                                     "CONTRACT_EXPLOSION",
                                                                                     null,
                                                                                     "CMD_MEASUREMENTTOOL", 
                                                                                     "CMD_PHYSICAL_PROPERTIES", 
                                                                                     "VIEW_INTERFERENCES",
																					 "CMD_ASSEMBLY_BOOLEAN",
																					 null,
																					 "SHOW_LOG_WINDOW",
																					 "REPLAY_SESSION",
																					 null,
                                                                                     "LOADED_ADDONS",
                                                                                     "OPEN_ADD_ON_MANAGER",
                                                                                     null,
                                                                                     "PROFILE_OPTIONS"}),
                                                 new NameValuePair( "WORKSPACE", new Object[] { "OPEN_COMMANDCENTER", 
                                                                                                "OPEN_WORKAREA", 
                                                                                                null,
																								new NameValuePair("SPLIT",new Object[]{"NO_SPLIT", 
						                                                                                                                       "SPLIT_HORIZONTAL", 
						                                                                                                                       "SPLIT_VERTICAL", 
						                                                                                                                       "SPLIT_BOTH_WAYS"}),
                                                                                                "ARRANGE",
																								null,
                                                                                                "OPENED_WINDOW_0",
                                                                                                "OPENED_WINDOW_1",
                                                                                                "OPENED_WINDOW_2",
                                                                                                "OPENED_WINDOW_3",
                                                                                                "OPENED_WINDOW_4",
                                                                                                "OPENED_WINDOW_5",
                                                                                                "WINDOW_LIST"}),
                                                 new NameValuePair( "HELP", new Object[] { "HELPITEM",
                                                                                           "TUTORIALS", 
                                                                                           "RENVONIX_FORUM",
                                                                                           "RENVONIX_STORE", 
                                                                                           "ABOUT" } ) };

        // l is the base count and feeds only the total. The copy loop below reads baseMenus.Length
        // again rather than l.
        int l = baseMenus.Length;
        // With the seven assembly menus and, for example, three base entries, param is 3 + 7 = 10.
        int param = l + ( assemblyMenu.Length );
        // A fresh array, so the caller owns it. The copy is shallow: its slots refer to the same
        // NameValuePair and string objects as the two source arrays.
        System.Object[] arFrom = new System.Object[param];
        int i;
        int j;
        // Assembly menus are copied first, into indexes 0 to 6, so they come before every base
        // entry in the returned order.
        for( i = 0; i < assemblyMenu.Length; i += 1 )
        {
            arFrom[ i ] = assemblyMenu[ i ];
        }
        // Each base entry j lands at j plus the assembly count, so three base entries fill slots
        // 7, 8 and 9.
        for( j = 0; j < baseMenus.Length; j += 1 )
        {
            arFrom[ j + assemblyMenu.Length ] = baseMenus[ j ];
        }
        // Nothing removes duplicates here. If the base array also has a menu named FILE, both FILE
        // pairs are returned, and the assembly one has the lower index.
        return arFrom;
    }

    /// <summary>
    /// Returns the object popups: pairs of a Java class name and the String[] of command keys
    /// offered for objects of that type. Like getStandardMenu, it puts the assembly pairs first and
    /// the base pairs after them in a new array.
    /// </summary>
    public override NameValuePair[] getStandardPopups()
    {
        // basePopups must not be null, because basePopups.Length below would throw. When this runs
        // from the constructor, that exception stops the type from initializing.
        NameValuePair[] basePopups = base.getStandardPopups();
        // Eighteen pairs, each keyed by java.lang.Class.FromType(typeof(T)).getName(), so each key
        // follows the type's current name, while the command lists are plain strings the compiler
        // never checks. The value is String[], so a popup here cannot hold NameValuePair submenus
        // the way the menu arrays can. AxisInstance, PlaneInstance and PointInstance share the
        // same first five commands. They differ only in the create command after the first null
        // (AXIS, PLANE_GENERAL, INSERT_POINT), and the EdgeInstance, FaceInstance and
        // VertexInstance lists offer those same create commands.
        NameValuePair[] assemblyPopups = new NameValuePair[] { new NameValuePair( java.lang.Class.FromType( typeof( AssemblyInstance ) ).getName(), new String[] { "EDIT_PARTS_SUBASSEM_CONTEXT", 
                                                                                                                                                                    "EDIT_ROOT_ASSEMBLY", 
                                                                                                                                                                    "SELECT_COLOR",
                                                                                                                                                                    null,
                                                                                                                                                                    "MAKE_DRAWING_OF_DESIGN"} ),
                                                               new NameValuePair( java.lang.Class.FromType( typeof( com.renvonix.design.ui.DesignAdapterSponsorFactory.ConfigurationCategory ) ).getName(),  new String[] { "ASSEMBLY_CONFIGURATION_POPUP_COMMAND" }), 
                                                               new NameValuePair( java.lang.Class.FromType( typeof( DesignConfigurationInstance ) ).getName(),                                              new String[] { "ACTIVATE_CONFIGURATION_COMMAND", 
                                                                                                                                                                                    "LOCK_CONFIGURATION_COMMAND",
                                                                                                                                                                                    "UNLOCK_CONFIGURATION_COMMAND",
                                                                                                                                                                                    "MODIFY_SELECTION",
                                                                                                                                                                                    "RENAME", 
                                                                                                                                                                                    "DELETE"}), 
                                                               new NameValuePair( java.lang.Class.FromType( typeof( IConstraintMating ) ).getName(),                                                        new String[] { // cut, copy, paste not stored in db & won't work
                                                                                                                                                                                    "MODIFY_SELECTION", 
                                                                                                                                                                                    "RENAME",
                                                                                                                                                                                    "SUPPRESS_SELECTION", 
                                                                                                                                                                                    "DELETE",
                                                                                                                                                                                    null,
                                                                                                                                                                                    "STATUS" }), 
                                                               new NameValuePair( java.lang.Class.FromType( typeof( IPatternMating ) ).getName(),                                                            new String[] { // cut, copy, paste not stored in db & won't work
                                                                                                                                                                                    "MODIFY_SELECTION", 
                                                                                                                                                                                    "RENAME",
                                                                                                                                                                                    "DELETE",
                                                                                                                                                                                    null,
                                                                                                                                                                                    "STATUS" }), 
                                                               new NameValuePair( java.lang.Class.FromType( typeof( IAssemblyExplodedView ) ).getName(),                                                     new String[] { "EDIT_EXPLODEDVIEW", 
                                                                                                                                                                                    "EDIT_BASE_ASSEMBLY", 
                                                                                                                                                                                    "RENAME",
							                                                                                                                                        "DUPLICATE_EXPLODEDVIEW", 
                                                                                                                                                                                    "DELETE"}), 
                                                               new NameValuePair( java.lang.Class.FromType( typeof( InclusionInstance ) ).getName(),                                                        new String[] { "EDIT_PARTS_SUBASSEM_CANVAS",
                                                                                                                                                                                    "EDIT_PARTS_SUBASSEM_CANVAS_NEW_WINDOW",
                                                                                                                                                                                    "EDIT_ROOT_ASSEMBLY", 
                                                                                                                                                                                    "HIDE_SELECTION",
                                                                                                                                                                                    "SUPPRESS_SELECTION",
                                                                                                                                                                                    "TOGGLE_COMPONENT_GEOMETRY",
                                                                                                                                                                                    null,

                                                                                                                                                                                    /* Insert Component Commands */ 
                                                                                                                                                                                    "INSERT_ANOTHER_INSTANCE",

                                                                                                                                                                                    null,

                                                                                                                                                                                    /* Display Options */
                                                                                                                                                                                    "SET_MEMBER_WIREFRAME", 
                                                                                                                                                                                    "SET_MEMBER_SHADED", 
                                                                                                                                                                                    "SET_MEMBER_SHADED_WITH_BORDERS", 
                                                                                                                                                                                    "SET_MEMBER_SHADED_WITH_EDGES",
                                                                                                                                                                                    null, 
                                                                                                                                                                                    "SELECT_COLOR",
                                                                                                                                                                                    "DELETE",
                                                                                                                                                                                    "DELETE_MISSING_INCLUSION",
                                                                                                                                                                                    null,
                                                                                                                                                                                    "MAKE_SUBASSEMBLY_FLEXIBLE",
                                                                                                                                                                                    "FIX_MEMBER",
                                                                                                                                                                                    null,
                                                                                                                                                                                    "STATUS", 
                                                                                                                                                                                    "MEASUREMENT_PROPERTIES",
                                                                                                                                                                                    null,
																																									"MAKE_DRAWING_OF_DESIGN"}),
                                                               new NameValuePair( java.lang.Class.FromType( typeof( AxisInstance ) ).getName(),                                                             new String[] { "MODIFY_SELECTION",
                                                                                                                                                                                    "SUPPRESS",
                                                                                                                                                                                    "HIDE_SELECTION",
                                                                                                                                                                                    "RENAME",
                                                                                                                                                                                    "DELETE",
																																									null,
                                                                                                                                                                                    "AXIS",
																																									null,
                                                                                                                                                                                    "MEASUREMENT_PROPERTIES",
						                                                                                            "STATUS"}), 
                                                               new NameValuePair( java.lang.Class.FromType( typeof( PlaneInstance ) ).getName(),                                                            new String[] { "MODIFY_SELECTION",
                                                                                                                                                                                    "SUPPRESS",
                                                                                                                                                                                    "HIDE_SELECTION",
                                                                                                                                                                                    "RENAME",
                                                                                                                                                                                    "DELETE",
																																									null,
                                                                                                                                                                                    "PLANE_GENERAL",
																																									null,
                                                                                                                                                                                    "MEASUREMENT_PROPERTIES",
						                                                                                            "STATUS"}), 
                                                               new NameValuePair( java.lang.Class.FromType( typeof( PointInstance ) ).getName(),                                                             new String[] { "MODIFY_SELECTION",
                                                                                                                                                                                    "SUPPRESS",
                                                                                                                                                                                    "HIDE_SELECTION",
                                                                                                                                                                                    "RENAME",
                                                                                                                                                                                    "DELETE",
																																									null,
                                                                                                                                                                                    "INSERT_POINT",
																																									null,
                                                                                                                                                                                    "MEASUREMENT_PROPERTIES",
						                                                                                            "STATUS"}), 
                                                               new NameValuePair( java.lang.Class.FromType( typeof( SurfaceInstance ) ).getName(),                                                          new String[] { "MODIFY_SELECTION",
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
						                                                                                            "STATUS"}), 
                                                               new NameValuePair( java.lang.Class.FromType( typeof( DesignSectionView ) ).getName(),                                                         new String[] { "CMD_VIEW_DESIGN_SECTION",
                                                                                                                                                                                    "MODIFY_SELECTION",
                                                                                                                                                                                    "RENAME",
                                                                                                                                                                                    "DELETE"}), 
                                                               new NameValuePair( java.lang.Class.FromType( typeof( com.renvonix.design.ui.MatingsCategory ) ).getName(),                                     new String[] { "COLLAPSE_CHILDREN", 
						                                                                                                                    "EXPAND_CHILDREN"}), 
                                                               new NameValuePair( java.lang.Class.FromType( typeof( com.renvonix.engineering.IRedlineHolder ) ).getName(),                                    new String[] { "CMD_VIEW_SELECTION", 
						                                                                                                                    "DELETE" }), 
                                                               new NameValuePair( java.lang.Class.FromType( typeof( EdgeInstance )).getName(),                                                              new String[] { "AXIS", 
						                                                                                                                    null, 
						                                                                                                                    "MEASUREMENT_PROPERTIES"}), 
                                                               new NameValuePair( java.lang.Class.FromType( typeof( VertexInstance ) ).getName(),                                                            new String[] { "INSERT_POINT", 
						                                                                                                                    null,
						                                                                                                                    "MEASUREMENT_PROPERTIES"}), 
                                                               new NameValuePair( java.lang.Class.FromType( typeof( FaceInstance ) ).getName(),                                                             new String[] { "AXIS", 
						                                                                                                                    "PLANE_GENERAL", 
						                                                                                                                    null, 
						                                                                                                                    "MEASUREMENT_PROPERTIES"}), 
                                                               new NameValuePair( java.lang.Class.FromType( typeof( com.renvonix.design.ui.DesignAdapterSponsorFactory.SectionViewsCategory ) ).getName(),    new String[] { "CMD_DESIGN_SECTION_VIEW" }) };
        // This is the same merge as for the menu. For the 18 assembly pairs and, for example, four
        // base pairs, param is 22.
        int l = basePopups.Length;
        int param = l + ( assemblyPopups.Length );
        // A new NameValuePair[], shallow like the menu copy: the pairs themselves are shared with
        // the source arrays.
        NameValuePair[] arFrom = new NameValuePair[param];
        int i;
        int j;
        // Assembly pairs fill indexes 0 to 17.
        for( i = 0; i < assemblyPopups.Length; i += 1 )
        {
            arFrom[ i ] = assemblyPopups[ i ];
        }
        // Base pair j goes to j + 18, so four base pairs fill slots 18 to 21. An empty base array
        // skips this loop and leaves only the 18 assembly pairs.
        for( j = 0; j < basePopups.Length; j += 1 )
        {
            arFrom[ j + assemblyPopups.Length ] = basePopups[ j ];
        }
        // If the base also maps one of these class names, both pairs are kept, with the assembly
        // pair first. Nothing here resolves the clash.
        return arFrom;
    }

    /// <summary>
    /// The list for the drawing canvas, with no type key. It has no access modifier, so it is
    /// private; it is not virtual and merges nothing from the base. The constructor is its only
    /// caller in this class.
    /// </summary>
    Object[] getCanvasPopups()
    {
		// The declared size 22 must equal the number of initializers or the code does not compile,
		// so adding or removing an entry means changing the number too. The 22 slots are 14
		// command keys, 5 nulls and 3 submenus: INSERT, INSERT_REF_GEOM_CANVAS and
		// RENDER_MODE_CANVAS. The last of these holds the four SET_MEMBER_ display commands that
		// the InclusionInstance popup also lists.
		Object[] result = new Object[22]
		{
			"EDIT_PARTS_SUBASSEM_CANVAS", 
			"EDIT_PARTS_SUBASSEM_CANVAS_NEW_WINDOW", 
			"ADVANCED_PICK",
			null, 
			"HIDE_SELECTION", 
			"SUPPRESS_SELECTION",
			"FIX_MEMBER",
			"DELETE",
			null,
			new NameValuePair( "INSERT" , new Object[] { "INSERT_DESIGN", 
														 "INSERT_NEW_PART",
														 "INSERT_NEW_ASSEMBLY",
														 "INSERT_NEW_SHEET_METAL_PART"} ),
			"INSERT_ANOTHER_INSTANCE",
            new NameValuePair("INSERT_REF_GEOM_CANVAS", new Object[]{"PLANE_GENERAL",
                                                                      "AXIS", 
                                                                      "INSERT_POINT"}),
			"MATE_DESIGNS", 
			"CMD_DESIGN_SECTION_VIEW",
			null,
			"SELECT_COLOR",
            new NameValuePair( "RENDER_MODE_CANVAS" , new Object[] { "SET_MEMBER_WIREFRAME", 
										                             "SET_MEMBER_SHADED", 
										                             "SET_MEMBER_SHADED_WITH_BORDERS", 
										                             "SET_MEMBER_SHADED_WITH_EDGES" } ),
			null,
			"TOGGLE_COMPONENT_GEOMETRY", 
			"LOCATE_NODE",
			null,
			"MEASUREMENT_PROPERTIES"
		};


        // A new array on each call. The constructor calls this once, so the stored value is that
        // single array.
        return result;
    }

    /// <summary>
    /// Builds the default shortcut table: a new Profile mapping 49 command keys to integer values.
    /// It is private and starts from empty, so no base shortcuts are merged in. The values are
    /// written as plain int literals, whereas the toolbar settings wrap their numbers in
    /// java.lang.Integer.
    /// </summary>
    Profile getStandardShortcuts()
    {
		// Each setValue call below adds one binding, keyed by the same command-key strings that
		// the menus and toolbars use.
		Profile standardShortcuts = new Profile();
        // No two commands in this table share a value. Checking a new value against the whole list
        // before adding it keeps each value tied to a single command.
        standardShortcuts.setValue( "SELECTALL", 131137 );
        standardShortcuts.setValue( "COPY", 131139 );
        standardShortcuts.setValue( "OPEN_DESIGN", 131151 );
        standardShortcuts.setValue( "SAVE_DESIGN", 131155 );
        standardShortcuts.setValue( "PRINT_DESIGN", 131152 );
        standardShortcuts.setValue( "PASTE", 131158 );
        standardShortcuts.setValue( "CUT", 131160 );
        standardShortcuts.setValue( "REDO", 131161 );
        standardShortcuts.setValue( "UNDO", 131162 );
        standardShortcuts.setValue( "DELETE", 46 );
        standardShortcuts.setValue( "DESIGN_PROPERTIES", 262157 );
        standardShortcuts.setValue( "PROFILE_OPTIONS", 196687 );
        standardShortcuts.setValue( "CUSTOM_ORIENTATIONS", 131157 );
        standardShortcuts.setValue( "ROTATION_POINTS", 131154 );
        standardShortcuts.setValue( "CMD_MEASUREMENTTOOL", 131149 );
        standardShortcuts.setValue( "EQUATION", 131141 );
        // Some keys here, such as TOGGLE_WORKSPACES, TOGGLE_GRID, TOGGLE_SKETCHES,
        // TOGGLE_WIREFRAME and REGENERATE_ASSEMBLY_DEEP, appear in none of the menus, popups or
        // toolbars built in this class. A binding is stored by key whether or not this profile
        // shows the command anywhere.
        standardShortcuts.setValue( "TOGGLE_WORKSPACES", 131081 );
        standardShortcuts.setValue( "HELPITEM", 112 );
        standardShortcuts.setValue( "PREVIOUS_VIEW", 114 );
        standardShortcuts.setValue( "NEXT_VIEW", 115 );
        standardShortcuts.setValue( "REGENERATE_ASSEMBLY", 116 );
        standardShortcuts.setValue( "ZOOM_FIT", 36 );
        standardShortcuts.setValue( "INSERT_DESIGN", 196681 );
        standardShortcuts.setValue( "INSERT_NEW_PART", 196686 );
        standardShortcuts.setValue( "HIDE_SELECTION", 131144 );
        standardShortcuts.setValue( "TOGGLE_ANNOTATIONS", 196673 );
        standardShortcuts.setValue( "TOGGLE_SKETCH_DIMENSIONS", 196677 );
        standardShortcuts.setValue( "TOGGLE_CONSTRAINTS", 196675 );
        standardShortcuts.setValue( "TOGGLE_GRID", 196679 );
        standardShortcuts.setValue( "TOGGLE_REDLINES", 196690 );
        standardShortcuts.setValue( "TOGGLE_SKETCHES", 196683 );
        standardShortcuts.setValue( "TOGGLE_ALLREFS", 196688 );
        standardShortcuts.setValue( "SAVE_DESIGN_AS", 196691 );
        standardShortcuts.setValue( "SAVE_ALL", 196694 );
        standardShortcuts.setValue( "TOGGLE_WIREFRAME", 196695 );
        standardShortcuts.setValue( "QUICK_CONSTRAINT", 131153 );
        standardShortcuts.setValue( "FILE_NEW_PART", 196692 );
        standardShortcuts.setValue( "FILE_NEW_SHEET_METAL_PART", 196684 );
        standardShortcuts.setValue( "FILE_NEW_ASSEMBLY", 196674 );
        standardShortcuts.setValue( "FILE_NEW_DRAWING", 196676 );
        standardShortcuts.setValue( "FILE_NEW_BOM", 196685 );
        standardShortcuts.setValue( "REGENERATE_ASSEMBLY_DEEP", 196724 );
        // The seven orientation commands take consecutive values, 131121 to 131127. Their order
        // matches the first seven buttons of the orientation toolbar: front, back, left, right,
        // top, bottom, isometric.
        standardShortcuts.setValue( "CMD_ORIENT_FRONT", 131121 );
        standardShortcuts.setValue( "CMD_ORIENT_BACK", 131122 );
        standardShortcuts.setValue( "CMD_ORIENT_LEFT", 131123 );
        standardShortcuts.setValue( "CMD_ORIENT_RIGHT", 131124 );
        standardShortcuts.setValue( "CMD_ORIENT_TOP", 131125 );
        standardShortcuts.setValue( "CMD_ORIENT_BOTTOM", 131126 );
        standardShortcuts.setValue( "CMD_ORIENT_ISOMETRIC", 131127 );
        // A fresh Profile on each call; the constructor stores the one it gets.
        return standardShortcuts;
    }

    /// <summary>
    /// Builds the toolbar layout: an outer Profile whose "toolbars" entry lists toolbar names, plus
    /// one inner Profile per name. Each inner Profile holds visibility, dock, band break, band
    /// index, width and a "buttons" array. The method is private, merges nothing from the base, and
    /// builds the nine toolbars in a different order from the one in the list.
    /// </summary>
    Profile getStandardToolbars()
    {
		// result is reused for every toolbar, and each block first assigns it a new Profile.
		// Leaving out one of those assignments would make two toolbar names share one Profile,
		// with the later block overwriting the earlier block's settings.
		Profile result;

		Profile standardToolbars = new Profile();
		// Nine names, each stored by a setValue below under exactly the same string. The list and
		// the stored keys are tied only by text, so a new toolbar needs both an entry here and its
		// own block. The list order differs from both the build order and the band indexes:
		// PDF_PUBLISHING_TOOLBAR is third here but is built last, with band index 20.
		standardToolbars.setValue( "toolbars",new String[] { "STANDARD_TOOLBAR", 
															 "VIEW_TOOLBAR", 
															 "PDF_PUBLISHING_TOOLBAR", 
															 "REDLINE_TOOLBAR", 
															 "INSPECTION_TOOLBAR", 
															 "ASSEMBLY_TOOLBAR", 
															 "FILTERS_TOOLBAR", 
															 "ORIENT_TOOLBAR", 
															 "VISIBILITY_TOOLBAR"});
		//
		// Standard
		//				   
		result = new Profile();
        // The TOOLBAR_ key constants come from the base types. The values are Java wrappers
        // through the aliases at the top, so readers get java.lang.Boolean and java.lang.Integer
        // objects. Every block sets the same five keys before its buttons.
        result.setValue( TOOLBAR_VISIBLE_KEY, Boolean.TRUE );
        result.setValue( TOOLBAR_DOCK_KEY, new Integer( 1 ) ); // (ToolBarDock.AT_TOP|ToolBarDock.LEAD)
        // Band break is FALSE for the standard, view, redline, inspection, orientation and
        // publishing toolbars, and TRUE for the assembly, filters and visibility toolbars.
        result.setValue( TOOLBAR_BANDBREAK_KEY, Boolean.FALSE );
        // Band indexes across the blocks are 0, 1, 3, 4, 5, 6, 7, 10 and 20: unique and rising in
        // build order. No toolbar here uses 2, 8 or 9.
        result.setValue( TOOLBAR_BANDINDEX_KEY, new Integer( 0 ) );
        // Widths are 350 for the standard and view toolbars, 360 for the assembly toolbar and 200
        // for the other six.
        result.setValue( TOOLBAR_WIDTH_KEY, new Integer( 350 ) );
        // The first button is a NameValuePair named FILE_NEW_PART, whose five children are the
        // FILE_NEW submenu's items; its name is also its first child. The import button is
        // ASSEMBLY_IMPORT_FILE, while the FILE menu uses IMPORT_FILE. The FILE feature category
        // lists ASSEMBLY_IMPORT_FILE.
        result.setValue( "buttons", 
           new Object[] { new NameValuePair("FILE_NEW_PART", new Object[]{ "FILE_NEW_PART", 
																		   "FILE_NEW_SHEET_METAL_PART", 
																		   "FILE_NEW_ASSEMBLY", 
																		   "FILE_NEW_DRAWING", 
																		   "FILE_NEW_BOM"}), 
						  "OPEN_DESIGN", 
                          "SAVE_DESIGN",
                          null,
                          "ASSEMBLY_IMPORT_FILE", 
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
                          "REDO" });
        // Stored under the same string as in the toolbars list. A mismatch between the two strings
        // would not be caught anywhere in this method.
        standardToolbars.setValue( "STANDARD_TOOLBAR", result );

		//
		// View
		//
		result = new Profile();
        result.setValue( TOOLBAR_VISIBLE_KEY, Boolean.TRUE );
        result.setValue( TOOLBAR_DOCK_KEY, new Integer( 1 ) );
        result.setValue( TOOLBAR_BANDBREAK_KEY, Boolean.FALSE );
        result.setValue( TOOLBAR_BANDINDEX_KEY, new Integer( 1 ) );
        result.setValue( TOOLBAR_WIDTH_KEY, new Integer( 350 ) );
        // Fifteen slots: three mode buttons, three zoom buttons, two view-history buttons, two
        // projection buttons and CMD_FAST_DISPLAY_MODE, with four nulls between the groups.
        // PAN_MODE comes before SET_ROTATE_MODE, the reverse of their order in the VIEW menu.
        result.setValue( "buttons", new Object[] { "SET_SELECT_MODE",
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
                                                   "CMD_FAST_DISPLAY_MODE" } ); 
        standardToolbars.setValue( "VIEW_TOOLBAR", result );

		//
		// Redline
		//				   
		result = new Profile();
        result.setValue( TOOLBAR_VISIBLE_KEY, Boolean.TRUE );
        result.setValue( TOOLBAR_DOCK_KEY, new Integer( 1 ) ); // (ToolBarDock.AT_TOP|ToolBarDock.LEAD)
        result.setValue( TOOLBAR_BANDBREAK_KEY, Boolean.FALSE );
        // The redline and inspection toolbars take bands 3 and 4, and both are 200 wide.
        result.setValue( TOOLBAR_BANDINDEX_KEY, new Integer( 3 ) );
        result.setValue( TOOLBAR_WIDTH_KEY, new Integer( 200 ) );
        // The same six redline commands, in the same order, as the INSERT menu's INSERT_REDLINE
        // submenu.
        result.setValue( "buttons", 
           new Object[] { "REDLINE_FREEHAND",
                          "REDLINE_CIRCLE",
                          "REDLINE_RECTANGLE",
                          "REDLINE_NOTE",
                          "REDLINE_COLOR",
                          "REDLINE_WIDTH"});
        standardToolbars.setValue( "REDLINE_TOOLBAR", result );

		//
		// Inspection
		//				   
		result = new Profile();
        result.setValue( TOOLBAR_VISIBLE_KEY, Boolean.TRUE );
        result.setValue( TOOLBAR_DOCK_KEY, new Integer( 1 ) ); // (ToolBarDock.AT_TOP|ToolBarDock.LEAD)
        result.setValue( TOOLBAR_BANDBREAK_KEY, Boolean.FALSE );
        result.setValue( TOOLBAR_BANDINDEX_KEY, new Integer( 4 ) );
        result.setValue( TOOLBAR_WIDTH_KEY, new Integer( 200 ) );
        // Reference-geometry, configuration and section-view commands, then measurement commands.
        // The first three are the create commands that the reference-geometry popups offer.
        result.setValue( "buttons", 
           new Object[] { "PLANE_GENERAL",
                          "AXIS",
                          "INSERT_POINT",
                          "ASSEMBLY_CONFIGURATION_COMMAND", 
                          "CMD_DESIGN_SECTION_VIEW",
                          null, 
                          "CMD_MEASUREMENTTOOL",
						  "CMD_PHYSICAL_PROPERTIES",
						  "VIEW_INTERFERENCES"});
        standardToolbars.setValue( "INSPECTION_TOOLBAR", result );

		//
		// Model
		//
		result = new Profile();
        result.setValue( TOOLBAR_VISIBLE_KEY, Boolean.TRUE );
        // Dock value 4 here, against 1 in every other block. What the value means depends on the
        // code that reads TOOLBAR_DOCK_KEY; this class only stores it.
        result.setValue( TOOLBAR_DOCK_KEY, new Integer( 4 ) );
        result.setValue( TOOLBAR_BANDBREAK_KEY, Boolean.TRUE ); // single row
        result.setValue( TOOLBAR_BANDINDEX_KEY, new Integer( 5 ) );
        result.setValue( TOOLBAR_WIDTH_KEY, new Integer( 360 ) );
        // Two buttons are NameValuePairs named after their own first child. LINEAR_PATTERN holds
        // the two pattern commands, and QUICK_CONSTRAINT holds QUICK_CONSTRAINT and MATE_DESIGNS.
        result.setValue( "buttons", new Object[] { "INSERT_DESIGN",
													null,
													"INSERT_NEW_PART",
													"INSERT_NEW_SHEET_METAL_PART",
													"INSERT_NEW_ASSEMBLY",
													null,
													new NameValuePair( "LINEAR_PATTERN", new Object[] { "LINEAR_PATTERN", "CIRCULAR_PATTERN" } ), 
													"INSERT_ANOTHER_INSTANCE",
													"EDIT_PARTS_SUBASSEM",
													null,
													new NameValuePair( "QUICK_CONSTRAINT", new Object[] { "QUICK_CONSTRAINT", "MATE_DESIGNS"	} ), 
													null,
													"TOGGLE_TRIAD",
													"CMD_PRECISE_PLACEMENT", 
													"MINIMUM_MOVE_MODE",
													null, 
													"EQUATION", 
                                                    "SELECT_COLOR",
													null, 
													"REGENERATE_ASSEMBLY",
													null,
													"MANUAL_EXPLODE",
													"EXPLODE_ASSEMBLY",
													"EXPAND_EXPLOSION",
													"CONTRACT_EXPLOSION",
													null,
													"TOGGLE_TRAILS" }); 
        // Stored as ASSEMBLY_TOOLBAR, the name in the toolbars list, although the heading above
        // this block says Model.
        standardToolbars.setValue( "ASSEMBLY_TOOLBAR", result );

		//
		// Filters
		//				   
		result = new Profile();
        // Three toolbars start hidden: filters, orientation and visibility. The other six are
        // visible.
        result.setValue( TOOLBAR_VISIBLE_KEY, Boolean.FALSE );
        result.setValue( TOOLBAR_DOCK_KEY, new Integer( 1 ) ); // (ToolBarDock.AT_TOP|ToolBarDock.LEAD)
        result.setValue( TOOLBAR_BANDBREAK_KEY, Boolean.TRUE ); // single row
        result.setValue( TOOLBAR_BANDINDEX_KEY, new Integer( 6 ) );
        result.setValue( TOOLBAR_WIDTH_KEY, new Integer( 200 ) );
        // The two pairs are named after their third child, CMD_FILTER_DEFAULT_TOPOLOGY and
        // CMD_FILTER_DEFAULT_SURFACE_TOPOLOGY. The matching TOOLS submenus are named
        // CMD_FILTER_SOLID and CMD_FILTER_SURFACES but hold the same children in the same order.
        // The single filters follow in a different order from the menu, with annotation first.
        result.setValue( "buttons", 
           new Object[] { new NameValuePair( "CMD_FILTER_DEFAULT_TOPOLOGY", new Object[] { "CMD_FILTER_ASSEMBLY", 
  "CMD_FILTER_PART", 
  "CMD_FILTER_DEFAULT_TOPOLOGY", 
  "CMD_FILTER_FACE", 
  "CMD_FILTER_EDGE", 
  "CMD_FILTER_SOLID_NONE"}), 
                          new NameValuePair( "CMD_FILTER_DEFAULT_SURFACE_TOPOLOGY", new Object[] { "CMD_FILTER_SURFACE", 
  "CMD_FILTER_SURFACE_TOPOLOGY", 
  "CMD_FILTER_DEFAULT_SURFACE_TOPOLOGY", 
  "CMD_FILTER_SURFACE_FACE", 
  "CMD_FILTER_SURFACE_EDGE", 
  "CMD_FILTER_SURFACE_VERTEX", 
  "CMD_FILTER_SURFACE_NONE"}), 
                          "CMD_FILTER_ANNOTATION",
                          "CMD_FILTER_AXIS", 
                          "CMD_FILTER_PLANE", 
                          "CMD_FILTER_POINT", 
                          "CMD_FILTER_REDLINE" });
        standardToolbars.setValue( "FILTERS_TOOLBAR", result );

		//
		// Orientation
		//				   
		result = new Profile();
        result.setValue( TOOLBAR_VISIBLE_KEY, Boolean.FALSE );
        result.setValue( TOOLBAR_DOCK_KEY, new Integer( 1 ) );
        result.setValue( TOOLBAR_BANDBREAK_KEY, Boolean.FALSE );
        result.setValue( TOOLBAR_BANDINDEX_KEY, new Integer( 7 ) );
        result.setValue( TOOLBAR_WIDTH_KEY, new Integer( 200 ) );
        // Seven fixed orientations, two roll commands, the three commands of the VIEW menu's
        // ORIENT submenu, then CUSTOM_ORIENTATIONS and ROTATION_POINTS. The roll commands appear
        // in no menu here, only on this toolbar and in the VIEW feature category.
        result.setValue( "buttons", 
           new Object[] { "CMD_ORIENT_FRONT",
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
                          "ROTATION_POINTS"});
        standardToolbars.setValue( "ORIENT_TOOLBAR", result );

		//
		// Visibility
		//				   
		result = new Profile();
        result.setValue( TOOLBAR_VISIBLE_KEY, Boolean.FALSE );
        result.setValue( TOOLBAR_DOCK_KEY, new Integer( 1 ) ); // (ToolBarDock.AT_TOP|ToolBarDock.LEAD)
        result.setValue( TOOLBAR_BANDBREAK_KEY, Boolean.TRUE ); // single row
        result.setValue( TOOLBAR_BANDINDEX_KEY, new Integer( 10 ) );
        result.setValue( TOOLBAR_WIDTH_KEY, new Integer( 200 ) );
        // The display-mode pair is named SET_SHADED, its second child, and holds the same four
        // modes as the DISPLAY_SETTING submenu. SET_SILHOUETTE_EDGES, which that submenu also
        // lists, is a separate button here. The reference toggles follow the REFERENCES submenu's
        // order.
        result.setValue( "buttons", 
           new Object[] { "TOGGLE_DESIGN_EXPLORER", 
                          null, 
                          new NameValuePair( "SET_SHADED", new Object[] { "SET_WIREFRAME", 
																		  "SET_SHADED", 
																		  "SET_SHADED_WITH_BORDERS", 
																		  "SET_SHADED_WITH_EDGES" } ), 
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
                          "TOGGLE_REDLINES"});
        standardToolbars.setValue( "VISIBILITY_TOOLBAR", result );
        // Publish
		result = new Profile();
        // Built last although it is listed third in the toolbars list. It is visible and, at band
        // index 20, has the largest index of any toolbar here.
        result.setValue( TOOLBAR_VISIBLE_KEY, Boolean.TRUE );
        result.setValue( TOOLBAR_DOCK_KEY, new Integer( 1 ) ); // (ToolBarDock.AT_TOP|ToolBarDock.LEAD)
        result.setValue( TOOLBAR_BANDBREAK_KEY, Boolean.FALSE );
        result.setValue( TOOLBAR_BANDINDEX_KEY, new Integer( 20 ) );
        result.setValue( TOOLBAR_WIDTH_KEY, new Integer( 200 ) );
        // The same three publishing commands, in the same order, as the publishing group of the
        // FILE menu.
        result.setValue( "buttons", 
           new Object[] { "CMD_PUBLISH_TO_PDF_FILE",
                          "CMD_CONTINUE_PUBLISHING",
                          "CMD_PUBLISH_TO_HTML"});
        // Stored as PDF_PUBLISHING_TOOLBAR to match the list, although the heading above says
        // Publish.
        standardToolbars.setValue( "PDF_PUBLISHING_TOOLBAR", result );
		// Returns the outer Profile. The inner toolbar Profiles are reachable only through it.
		return standardToolbars;
    }

    // features
    public virtual HashMap getFeatures()
    {
		// Builds seven command lists, one per category key. Each value is a flat String[] of
		// command keys with no nulls or submenus, so items from nested menus appear side by side.
		// The method is public and virtual, and the constructor stores its result.
		HashMap map;

        // A new map on each call. The map type comes from com.fenvovio.jgl, and entries go in
        // through its add method.
        map = new HashMap(); 
		// FILE category, 16 keys: the five new-file commands, open and the three save commands,
		// import and export, the three publishing commands, print and properties. The FILE menu's
		// MRU_ slots and CLOSE_WINDOW are not included, and import appears as
		// ASSEMBLY_IMPORT_FILE, as on the standard toolbar.
		map.add( "CUSTOM_TOOLBAR_COMMAND_CATEGORY_ASSEMBLIES_FILE", new String[] { "FILE_NEW_PART", "FILE_NEW_SHEET_METAL_PART", "FILE_NEW_ASSEMBLY", "FILE_NEW_DRAWING", "FILE_NEW_BOM", "OPEN_DESIGN", "SAVE_DESIGN", "SAVE_DESIGN_AS", "SAVE_ALL", "ASSEMBLY_IMPORT_FILE", "EXPORT_FILE", "CMD_PUBLISH_TO_PDF_FILE", "CMD_CONTINUE_PUBLISHING", "CMD_PUBLISH_TO_HTML", "PRINT_DESIGN", "DESIGN_PROPERTIES" } );
		// EDIT category, 9 keys: undo through select-all, plus EDIT_PARTS_SUBASSEM and
		// HIDE_SELECTION. MODIFY_SELECTION, SELECT_MEMBER_COLOR, SUPPRESS_SELECTION,
		// MAKE_SUBASSEMBLY_FLEXIBLE, EDIT_EXPLODEDVIEW and EDIT_BASE_ASSEMBLY from the EDIT menu
		// are not listed.
		map.add( "CUSTOM_TOOLBAR_COMMAND_CATEGORY_ASSEMBLIES_EDIT", new String[] { "UNDO", "REDO", "CUT", "COPY", "PASTE", "DELETE", "SELECTALL", "EDIT_PARTS_SUBASSEM", "HIDE_SELECTION" } );
		// The VIEW category flattens the VIEW menu's ZOOM, ORIENT, DISPLAY_SETTING and REFERENCES
		// submenus into one list. It also adds the orientation toolbar's CMD_ORIENT_ and CMD_ROLL_
		// commands. The MATINGS submenu's toggles and TOGGLE_SUPPRESSED_ASSM_COMPONENTS are not in
		// it.
		map.add( "CUSTOM_TOOLBAR_COMMAND_CATEGORY_ASSEMBLIES_VIEW", new String[] { "SET_SELECT_MODE", "SET_ROTATE_MODE", "PAN_MODE", "ZOOM_MODE", "ZOOM_SELECTION", "ZOOM_RECTANGLE", "ZOOM_FIT", "RENVONIX_SNAP_TO_WORKING", "RENVONIX_SNAP_TO_ISO_WORKING", "CMD_DESIGN_LOOK_AT_VIEW", "PREVIOUS_VIEW", "NEXT_VIEW", "CUSTOM_ORIENTATIONS", "CMD_ORIENT_FRONT",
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
  "TOGGLE_TRAILS", 
  "SELECT_TOOLBARS", 
  "CUSTOM_TOOLBARS" } );
		// INSERT category: the pattern submenu appears as its two commands and the redline submenu
		// as its six. The ANNOTATION submenu's commands and DUPLICATE_EXPLODEDVIEW are left out,
		// while INSERT_NEW_EXPLODEDVIEW is kept.
		map.add( "CUSTOM_TOOLBAR_COMMAND_CATEGORY_ASSEMBLIES_INSERT", new String[] { "INSERT_DESIGN", 
  "LINEAR_PATTERN", 
  "CIRCULAR_PATTERN", 
  "INSERT_ANOTHER_INSTANCE", 
  "INSERT_NEW_PART", 
  "INSERT_NEW_SHEET_METAL_PART", 
  "INSERT_NEW_ASSEMBLY", 
  "MATE_DESIGNS", 
  "PLANE_GENERAL", 
  "AXIS", 
  "INSERT_POINT", 
  "CMD_DESIGN_SECTION_VIEW", 
  "ASSEMBLY_CONFIGURATION_COMMAND", 
  "REDLINE_FREEHAND", 
  "REDLINE_CIRCLE", 
  "REDLINE_RECTANGLE", 
  "REDLINE_NOTE", 
  "REDLINE_COLOR", 
  "REDLINE_WIDTH",
  "INSERT_NEW_EXPLODEDVIEW"} );
		// TOOLS category, 37 keys: both filter submenus flattened, the single filters, then
		// commands from the TOOLS menu running from EQUATION to PROFILE_OPTIONS. SELECT_COLOR is
		// included although the TOOLS menu does not list it. AUTO_REGENERATE, SHOW_LOG_WINDOW,
		// REPLAY_SESSION and LOADED_ADDONS from that menu are not included.
		map.add( "CUSTOM_TOOLBAR_COMMAND_CATEGORY_ASSEMBLIES_TOOLS", new String[] { "CMD_FILTER_ASSEMBLY", 
  "CMD_FILTER_PART", 
  "CMD_FILTER_DEFAULT_TOPOLOGY", 
  "CMD_FILTER_FACE", 
  "CMD_FILTER_EDGE", 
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
  "CMD_FILTER_ANNOTATION", 
  "CMD_FILTER_REDLINE", 
  "EQUATION", 
  "SELECT_COLOR",
  "REGENERATE_ASSEMBLY", 
  "QUICK_CONSTRAINT", 
  "FIX_MEMBER", 
  "TOGGLE_TRIAD", 
  "CMD_PRECISE_PLACEMENT", 
  "MINIMUM_MOVE_MODE", 
  "CMD_FAST_DISPLAY_MODE", 
  "MANUAL_EXPLODE", 
  "EXPLODE_ASSEMBLY", 
  "EXPAND_EXPLOSION", 
  "CONTRACT_EXPLOSION", 
  "CMD_MEASUREMENTTOOL", 
  "CMD_PHYSICAL_PROPERTIES", 
  "VIEW_INTERFERENCES",
  "CMD_ASSEMBLY_BOOLEAN",
  "OPEN_ADD_ON_MANAGER",   
  "PROFILE_OPTIONS" } );
		// WINDOW category, drawn from the WORKSPACE menu: OPEN_COMMANDCENTER, the SPLIT submenu's
		// four commands flattened, and ARRANGE. OPEN_WORKAREA, the OPENED_WINDOW_ slots and
		// WINDOW_LIST are not in it.
		map.add( "CUSTOM_TOOLBAR_COMMAND_CATEGORY_ASSEMBLIES_WINDOW", new String[] { "OPEN_COMMANDCENTER",
																					 "NO_SPLIT", 
																					 "SPLIT_HORIZONTAL", 
																					 "SPLIT_VERTICAL", 
																					 "SPLIT_BOTH_WAYS", 
																					 "ARRANGE"} );
		// This category lists HELPITEM, TUTORIALS, RENVONIX_FORUM and ABOUT. The HELP menu also has
		// RENVONIX_STORE, which is not offered here.
		map.add( "CUSTOM_TOOLBAR_COMMAND_CATEGORY_ASSEMBLIES_HELP", new String[] { "HELPITEM", 
  "TUTORIALS", 
  "RENVONIX_FORUM", 
  "ABOUT" } );
		// Returns the new map. The constructor stores it under the FEATURESMAP section key, so an
		// override of this method changes what is stored there.
		return map;
    }
	}
}
