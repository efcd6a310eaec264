/*
 * Builds the default interface layout for the DesignBoolean profile and keeps it in one prebuilt
 * object. The constructor fills the inherited value store with a main menu, a toolbar set,
 * type-specific popup menus, keyboard shortcuts, a canvas popup list and a map of command
 * categories, each under a key that begins with DESIGNBOOLEAN_PREFIX. Menus and toolbars are
 * nested arrays: a string is a command id, a NameValuePair holds a named group with its own child
 * array, and null entries sit between groups. getStandardMenu and getStandardPopups take the base
 * class lists and place this class's own entries in front of them. The constructor runs once, for
 * the static singleton, and getSingleton returns that object.
 */
using System;

namespace com.renvonix.design.app
{
    /// <summary>
    /// The attribute lists IDesignBooleanProfileKeys in the form the Visual J# runtime reads for
    /// Java-style interfaces. The inherited key constants used below without a qualifier, such as
    /// MAIN_MENU_KEY and TOOLBAR_VISIBLE_KEY, come from the base class or this interface.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/app/IDesignBooleanProfileKeys;")]
    public class DesignBooleanProfilePrototype : com.renvonix.utils.ProfilePrototype, IDesignBooleanProfileKeys
    {
        public const string MENU_PROFILE_KEY = "DesignBoolean.Menu";
        /// <summary>
        /// The static initializer runs the private constructor when the type is first initialized,
        /// so every menu, toolbar, shortcut and feature list is built at that moment. If any
        /// builder throws, the exception comes back wrapped in a TypeInitializationException, and
        /// later uses of the type also fail.
        /// </summary>
        static DesignBooleanProfilePrototype singleton = new DesignBooleanProfilePrototype();

        /// <summary>
        /// Private, so only code inside this class can make an instance, and the shown code makes
        /// one, in the singleton field. base() runs first, which lets the inherited store exist
        /// before any setValue call below.
        /// </summary>
        private DesignBooleanProfilePrototype()
            : base()
        {
            // This flag is stored under the bare constant, without the prefix that the keys below
            // receive, so lookups must use the constant exactly as written here.
            this.setValue(IDesignBooleanProfileKeys.DESIGNBOOLEAN_PROTOTYPE_PRESENT, java.lang.Boolean.TRUE);
            // Each key below is DESIGNBOOLEAN_PREFIX concatenated with an inherited key name, and
            // a reader has to build the same concatenation to find the value. getStandardMenu and
            // getStandardPopups are overrides and getFeatures is virtual, so these calls dispatch
            // to the runtime type's versions.
            this.setValue((((((IDesignBooleanProfileKeys.DESIGNBOOLEAN_PREFIX + MAIN_MENU_KEY))))), getStandardMenu());
            this.setValue((((((IDesignBooleanProfileKeys.DESIGNBOOLEAN_PREFIX + TOOLBARS_KEY))))), getStandardToolbars());
            this.setValue((((((IDesignBooleanProfileKeys.DESIGNBOOLEAN_PREFIX + POPUP_MENUS_KEY))))), getStandardPopups());
            this.setValue((((((IDesignBooleanProfileKeys.DESIGNBOOLEAN_PREFIX + DEFAULT_SHORTCUTS_KEY))))), getStandardShortcuts());
            // getCanvasPopups is private, so this entry cannot be changed by overriding, unlike
            // the menu, popup and feature entries.
            this.setValue((((((IDesignBooleanProfileKeys.DESIGNBOOLEAN_PREFIX + CANVAS_POPUP_MENUS_KEY))))), getCanvasPopups());
			// The features map is stored the same way as the menu entries, under the prefix joined
			// to the FEATURESMAP key.
			this.setValue(IDesignBooleanProfileKeys.DESIGNBOOLEAN_PREFIX + FEATURESMAP, getFeatures());
        }

        /// <summary>
        /// Returns the one instance, made when the class is first used.
        /// </summary>
        public static DesignBooleanProfilePrototype getSingleton()
        {
            return singleton;
        }

        /// <summary>
        /// Returns a new array on each call: the seven top-level menus defined here, followed by
        /// whatever the base class menu holds.
        /// </summary>
        public override Object[] getStandardMenu()
        {
            // The base result is read only through Length and indexing. A null from the base would
            // throw a NullReferenceException at menu.Length, and an empty array yields a copy of
            // the seven local menus.
            Object[] menu = base.getStandardMenu();
            // The declared size of every array here must equal the number of items in its
            // initializer, or the code does not compile. To add an entry, you also raise the
            // number in brackets, and a null counts as an item. For example, FILE holds 19: the
            // FILE_NEW group, six plain ids and separators, ten MRU ids, one null, and
            // CLOSE_WINDOW.
            Object[] merged = new Object[7] {
                new com.renvonix.utils.NameValuePair("FILE", new Object[19] {
                    new com.renvonix.utils.NameValuePair("FILE_NEW", new Object[5] {
                        "FILE_NEW_PART",
                        "FILE_NEW_SHEET_METAL_PART",
                        "FILE_NEW_ASSEMBLY",
                        "FILE_NEW_DRAWING",
                        "FILE_NEW_BOM",
                    }),
                    "OPEN_DESIGN",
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
                    "CLOSE_WINDOW",
                }),
                new com.renvonix.utils.NameValuePair("EDIT", new Object[16] {
                    "UNDO",
                    "REDO",
                    null,
                    "CUT",
                    "COPY",
                    "PASTE",
                    "DELETE",
                    "SELECTALL",
                    null,
                    "MODIFY_SELECTION",
                    "SELECT_MEMBER_COLOR",
                    "HIDE_SELECTION",
                    "MAKE_SUBASSEMBLY_FLEXIBLE",
                    null,
                    "CMD_BOOLEAN_OPERATION_COMMIT",
                    "CMD_BOOLEAN_OPERATION_DISCARD",
                }),
                new com.renvonix.utils.NameValuePair("VIEW", new Object[25] {
                    "SET_SELECT_MODE",
                    "SET_ROTATE_MODE",
                    "PAN_MODE",
                    new com.renvonix.utils.NameValuePair("ZOOM", new Object[4] {
                        "ZOOM_MODE",
                        "ZOOM_SELECTION",
                        "ZOOM_RECTANGLE",
                        "ZOOM_FIT",
                    }),
                    new com.renvonix.utils.NameValuePair("ORIENT", new Object[3] {
                        "RENVONIX_SNAP_TO_WORKING",
                        "RENVONIX_SNAP_TO_ISO_WORKING",
                        "CMD_DESIGN_LOOK_AT_VIEW",
                    }),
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
                    new com.renvonix.utils.NameValuePair("DISPLAY_SETTING", new Object[6] {
                        "SET_WIREFRAME",
                        "SET_SHADED",
                        "SET_SHADED_WITH_BORDERS",
                        "SET_SHADED_WITH_EDGES",
                        null,
                        "SET_SILHOUETTE_EDGES",
                    }),
                    null,
                    "TOGGLE_DESIGN_EXPLORER",
                    new com.renvonix.utils.NameValuePair("REFERENCES", new Object[7] {
                        "TOGGLE_ALLREFS",
                        "TOGGLE_COORDINATE_SYSTEM",
                        "TOGGLE_ORIENTATION_GLYPH",
                        "TOGGLE_PLANES",
                        "TOGGLE_AXES",
                        "TOGGLE_POINTS",
                        "TOGGLE_SURFACES",
                    }),
                    "TOGGLE_ANNOTATIONS",
                    "TOGGLE_REDLINES",
                    new com.renvonix.utils.NameValuePair("MATINGS", new Object[2] {
                        "TOGGLE_MATINGS_ALL",
                        "TOGGLE_MATINGS_BY_CONSTITUENT",
                    }),
                    null,
                    "SELECT_TOOLBARS",
                    "CUSTOM_TOOLBARS",
                }),
                new com.renvonix.utils.NameValuePair("INSERT", new Object[10] {
                    "INSERT_DESIGN",
                    new com.renvonix.utils.NameValuePair("PATTERN_ASSEMBLY", new Object[2] {
                        "LINEAR_PATTERN",
                        "CIRCULAR_PATTERN",
                    }),
                    "INSERT_ANOTHER_INSTANCE",
                    "MATE_DESIGNS",
                    null,
                    "PLANE_GENERAL",
                    "AXIS",
                    "INSERT_POINT",
                    new com.renvonix.utils.NameValuePair("ANNOTATION", new Object[6] {
                        "INSERT_NOTE",
                        "INSERT_DATUM",
                        "INSERT_DATUM_TARGET",
                        "INSERT_GDT",
                        "INSERT_FINISH",
                        "INSERT_WELD",
                    }),
                    new com.renvonix.utils.NameValuePair("INSERT_REDLINE", new Object[6] {
                        "REDLINE_FREEHAND",
                        "REDLINE_CIRCLE",
                        "REDLINE_RECTANGLE",
                        "REDLINE_NOTE",
                        "REDLINE_COLOR",
                        "REDLINE_WIDTH",
                    }),
                }),
                new com.renvonix.utils.NameValuePair("TOOLS", new Object[21] {
                    new com.renvonix.utils.NameValuePair("SELECTION_FILTERS", new Object[8] {
                        new com.renvonix.utils.NameValuePair("CMD_FILTER_SOLID", new Object[6] {
                            "CMD_FILTER_ASSEMBLY",
                            "CMD_FILTER_PART",
                            "CMD_FILTER_DEFAULT_TOPOLOGY",
                            "CMD_FILTER_FACE",
                            "CMD_FILTER_EDGE",
                            "CMD_FILTER_SOLID_NONE",
                        }),
                        new com.renvonix.utils.NameValuePair("CMD_FILTER_SURFACES", new Object[7] {
                            "CMD_FILTER_SURFACE",
                            "CMD_FILTER_SURFACE_TOPOLOGY",
                            "CMD_FILTER_DEFAULT_SURFACE_TOPOLOGY",
                            "CMD_FILTER_SURFACE_FACE",
                            "CMD_FILTER_SURFACE_EDGE",
                            "CMD_FILTER_SURFACE_VERTEX",
                            "CMD_FILTER_SURFACE_NONE",
                        }),
                        null,
                        "CMD_FILTER_PLANE",
                        "CMD_FILTER_AXIS",
                        "CMD_FILTER_POINT",
                        "CMD_FILTER_ANNOTATION",
                        "CMD_FILTER_REDLINE",
                    }),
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
                    null,
                    "CMD_MEASUREMENTTOOL",
                    "VIEW_INTERFERENCES",
                    null,
                    "SHOW_LOG_WINDOW",
                    "REPLAY_SESSION",
                    null,
                    "PROFILE_OPTIONS",
                }),
                new com.renvonix.utils.NameValuePair("WORKSPACE", new Object[13] {
                    "OPEN_COMMANDCENTER",
                    "OPEN_WORKAREA",
                    null,
                    new com.renvonix.utils.NameValuePair("SPLIT", new Object[4] {
                        "NO_SPLIT",
                        "SPLIT_HORIZONTAL",
                        "SPLIT_VERTICAL",
                        "SPLIT_BOTH_WAYS",
                    }),
                    "ARRANGE",
                    null,
                    "OPENED_WINDOW_0",
                    "OPENED_WINDOW_1",
                    "OPENED_WINDOW_2",
                    "OPENED_WINDOW_3",
                    "OPENED_WINDOW_4",
                    "OPENED_WINDOW_5",
                    "WINDOW_LIST",
                }),
                new com.renvonix.utils.NameValuePair("HELP", new Object[5] {
                    "HELPITEM",
                    "TUTORIALS",
                    "RENVONIX_FORUM",
                    "RENVONIX_STORE",
                    "ABOUT",
                }),
            };

            // Sized for both parts with no deduplication, so an id that appears in both lists
            // stays in twice. If the base returns 2 entries, the result has 9: indices 0 to 6 come
            // from merged and indices 7 and 8 from the base.
            Object[] result = new Object[merged.Length + menu.Length];
            for (int i = 0; i < merged.Length; i++)
            {
                result[i] = merged[i];
            }
            // The offset merged.Length puts the base entries after the local ones, so the local
            // menus always come first.
            for (int i = 0; i < menu.Length; i++)
            {
                result[i + merged.Length] = menu[i];
            }
            return result;
        }

        /// <summary>
        /// Works like getStandardMenu, but the items are NameValuePairs whose name is a class or
        /// interface name and whose value is a String array of command ids for that kind of object.
        /// The 15 local pairs come first and the base pairs follow.
        /// </summary>
        public override com.renvonix.utils.NameValuePair[] getStandardPopups()
        {
            // As with the menu, a null from the base would fail at popup.Length, and an empty
            // array leaves just the 15 local pairs.
            com.renvonix.utils.NameValuePair[] popup = base.getStandardPopups();

            // Each name comes from java.lang.Class.FromType(...).getName(), the Java-style fully
            // qualified name of the .NET type, so renaming or moving one of these types changes
            // the key under which its popup is stored. The values are String arrays, not Object
            // arrays, so they can only hold ids and nulls, never nested groups.
            com.renvonix.utils.NameValuePair[] merged = new com.renvonix.utils.NameValuePair[15] {

             new com.renvonix.utils.NameValuePair((java.lang.Class.FromType(typeof(com.renvonix.design.client.AssemblyInstance))).getName(), (new String[5]{"EDIT_PARTS_SUBASSEM_CONTEXT","EDIT_ROOT_ASSEMBLY","SELECT_COLOR",  "CMD_BOOLEAN_OPERATION_COMMIT_2", "CMD_BOOLEAN_OPERATION_DISCARD_2" })),

             new com.renvonix.utils.NameValuePair((java.lang.Class.FromType(typeof(IConstraintMating))).getName(), new String[5]{ "MODIFY_SELECTION", "RENAME", "DELETE", null, "STATUS"}),

             new com.renvonix.utils.NameValuePair((java.lang.Class.FromType(typeof(IPatternMating))).getName(), new String[5]{ "MODIFY_SELECTION", "RENAME", "DELETE", null, "STATUS"}),

             new com.renvonix.utils.NameValuePair((java.lang.Class.FromType(typeof(com.renvonix.design.client.InclusionInstance))).getName(),new String[20] { "EDIT_PARTS_SUBASSEM_CONTEXT", "EDIT_ROOT_ASSEMBLY", "HIDE_SELECTION", "TOGGLE_COMPONENT_GEOMETRY", null, "INSERT_ANOTHER_INSTANCE", null, "SET_MEMBER_WIREFRAME", "SET_MEMBER_SHADED", "SET_MEMBER_SHADED_WITH_BORDERS", "SET_MEMBER_SHADED_WITH_EDGES", null, "SELECT_COLOR", "DELETE", null, "MAKE_SUBASSEMBLY_FLEXIBLE", "FIX_MEMBER", null, "STATUS", "MEASUREMENT_PROPERTIES"}),
             new com.renvonix.utils.NameValuePair((java.lang.Class.FromType(typeof(com.renvonix.design.client.AxisInstance))).getName(), new String[9] { "MODIFY_SELECTION", "HIDE_SELECTION", "RENAME", "DELETE", null, "AXIS", null, "MEASUREMENT_PROPERTIES", "STATUS"}),
             new com.renvonix.utils.NameValuePair((java.lang.Class.FromType(typeof(com.renvonix.design.client.PlaneInstance))).getName(), new String[9] { "MODIFY_SELECTION", "HIDE_SELECTION", "RENAME", "DELETE", null, "PLANE_GENERAL", null, "MEASUREMENT_PROPERTIES", "STATUS"}),
             new com.renvonix.utils.NameValuePair((java.lang.Class.FromType(typeof(com.renvonix.design.client.PointInstance))).getName(), new String[9] { "MODIFY_SELECTION", "HIDE_SELECTION", "RENAME", "DELETE", null, "INSERT_POINT", null, "MEASUREMENT_PROPERTIES", "STATUS"}),
             new com.renvonix.utils.NameValuePair((java.lang.Class.FromType(typeof(com.renvonix.design.client.SurfaceInstance))).getName(),new String[12] { "MODIFY_SELECTION", "SUPPRESS", "HIDE_SELECTION", "RENAME", "DELETE", null, "CMD_FEATURE_COLOR_RIGHT_MENU", null, "STR_CHECK_SURFACE", null, "MEASUREMENT_PROPERTIES","STATUS"}),
             new com.renvonix.utils.NameValuePair((java.lang.Class.FromType(typeof(IDesignState))).getName(), new String[6] { "MODIFY_SELECTION", "SUPPRESS", "RENAME", "DELETE", null, "STATUS"}),
             new com.renvonix.utils.NameValuePair((java.lang.Class.FromType(typeof(IDesignSketch))).getName(), new String[5] { "MODIFY_SELECTION","RENAME", "DELETE", null, "STATUS"}),

             new com.renvonix.utils.NameValuePair((java.lang.Class.FromType(typeof(com.renvonix.design.ui.MatingsCategory))).getName(), new String[2]{ "COLLAPSE_CHILDREN", "EXPAND_CHILDREN"}),
             new com.renvonix.utils.NameValuePair((java.lang.Class.FromType(typeof(com.renvonix.engineering.IRedlineHolder))).getName(), new String[2]{ "CMD_VIEW_SELECTION",  "DELETE" }),

             new com.renvonix.utils.NameValuePair((java.lang.Class.FromType(typeof(com.renvonix.design.client.EdgeInstance))).getName(),new String[3]{ "AXIS", null, "MEASUREMENT_PROPERTIES" }),
             new com.renvonix.utils.NameValuePair((java.lang.Class.FromType(typeof(com.renvonix.design.client.VertexInstance))).getName(),new String[3]{ "INSERT_POINT",  null, "MEASUREMENT_PROPERTIES" }),

             new com.renvonix.utils.NameValuePair((java.lang.Class.FromType(typeof(com.renvonix.design.client.FaceInstance))).getName(),new String[4]{ "AXIS","PLANE_GENERAL", null, "MEASUREMENT_PROPERTIES" })
            };

            // Same concatenation as in getStandardMenu: with k base pairs, the result holds 15 + k
            // entries, and the base pairs start at index 15.
            com.renvonix.utils.NameValuePair[] result = new com.renvonix.utils.NameValuePair[merged.Length + popup.Length];
            for (int i = 0; i < merged.Length; i++)
            {
                result[i] = merged[i];
            }
            for (int i = 0; i < popup.Length; i++)
            {
                result[i + merged.Length] = popup[i];
            }
            return result;
        }

        /// <summary>
        /// Returns a flat list of ids and nulls with no nested groups. The parentheses around some
        /// literals do not change their values. The array is 21 long: 16 ids and 5 nulls.
        /// </summary>
        private String[] getCanvasPopups()
        {
            String[] popup_menus = new String[21] {
                "CMD_BOOLEAN_OPERATION_COMMIT",(
                    "CMD_BOOLEAN_OPERATION_DISCARD"),
                    (null),                    
                    ("MODIFY_SELECTION"),
                    ("ADVANCED_PICK"),
                    ("HIDE_SELECTION"),
                    ("SELECT_COLOR"),
                    ("DELETE"),
                    (null),
                    ("MATE_DESIGNS"),
                    ("INSERT_DESIGN"),
                    ("FIX_MEMBER"),
                    (null),
                    ("CMD_DESIGN_LOOK_AT_VIEW"),
                    ("PLANE_GENERAL"),
                    ("AXIS"),
                    ("INSERT_POINT"),
                    (null),
                    ("LOCATE_NODE"),
                    (null),
                    ("MEASUREMENT_PROPERTIES"),
            };
            return popup_menus;
        }

        /// <summary>
        /// Builds a new Profile on every call that maps command ids to integer shortcut values. The
        /// ids are the same strings that the menus and toolbars use, such as SELECTALL, UNDO and
        /// FILE_NEW_PART. The integers are stored exactly as written, so any change must use the
        /// encoding that the code reading them expects.
        /// </summary>
        private com.renvonix.utils.Profile getStandardShortcuts()
        {
            com.renvonix.utils.Profile profile = new com.renvonix.utils.Profile();


            profile.setValue("SELECTALL", 131137);
            profile.setValue("COPY", 131139);
            profile.setValue("OPEN_DESIGN", 131151);
            profile.setValue("PRINT_DESIGN", 131152);
            profile.setValue("PASTE", 131158);
            profile.setValue("CUT", 131160);
            profile.setValue("REDO", 131161);
            profile.setValue("UNDO", 131162);
            profile.setValue("DELETE", 46);
            profile.setValue("DESIGN_PROPERTIES", 262157);
            profile.setValue("PROFILE_OPTIONS", 196687);
            profile.setValue("CUSTOM_ORIENTATIONS", 131157);
            profile.setValue("ROTATION_POINTS", 131154);
            profile.setValue("CMD_MEASUREMENTTOOL", 131149);
            profile.setValue("EQUATION", 131141);
            // Not every id set here appears in the menus built above; TOGGLE_WORKSPACES is one
            // example. A shortcut is therefore stored whether or not a menu item for it exists.
            profile.setValue("TOGGLE_WORKSPACES", 131081);
            profile.setValue("HELPITEM", 112);
            profile.setValue("PREVIOUS_VIEW", 114);
            profile.setValue("NEXT_VIEW", 115);
            profile.setValue("REGENERATE_ASSEMBLY", 116);
            profile.setValue("ZOOM_FIT", 36);
            profile.setValue("INSERT_DESIGN", 196681);
            profile.setValue("HIDE_SELECTION", 131144);

            profile.setValue("TOGGLE_ANNOTATIONS", 196673);
            profile.setValue("TOGGLE_SKETCH_DIMENSIONS", 196677);
            profile.setValue("TOGGLE_CONSTRAINTS", 196675);
            profile.setValue("TOGGLE_GRID", 196679);
            profile.setValue("TOGGLE_REDLINES", 196690);
            profile.setValue("TOGGLE_SKETCHES", 196683);
            profile.setValue("TOGGLE_ALLREFS", 196688);
            profile.setValue("TOGGLE_WIREFRAME", 196695);

            // Each setValue call stores one id. Only the final call for a given key would count if
            // a key were repeated, assuming Profile replaces an existing value the way the usual
            // map stores do.
            profile.setValue("QUICK_CONSTRAINT", 196675);
            profile.setValue("FILE_NEW_PART", 196692);
            profile.setValue("FILE_NEW_SHEET_METAL_PART", 196684);
            profile.setValue("FILE_NEW_ASSEMBLY", 196674);
            profile.setValue("FILE_NEW_DRAWING", 196676);
            profile.setValue("FILE_NEW_BOM", 196685);

            // The seven orientation ids here match the first seven buttons on ORIENT_TOOLBAR in
            // getStandardToolbars.
            profile.setValue("CMD_ORIENT_FRONT", 131121);
            profile.setValue("CMD_ORIENT_BACK", 131122);
            profile.setValue("CMD_ORIENT_LEFT", 131123);
            profile.setValue("CMD_ORIENT_RIGHT", 131124);
            profile.setValue("CMD_ORIENT_TOP", 131125);
            profile.setValue("CMD_ORIENT_BOTTOM", 131126);
            profile.setValue("CMD_ORIENT_ISOMETRIC", 131127);

            return profile;
        }

        /// <summary>
        /// Builds a new Profile on every call. Under the key "toolbars" it stores the list of
        /// toolbar names, and under each of those names it stores a nested Profile with visibility,
        /// dock, band break, band index, width and a "buttons" array.
        /// </summary>
        private com.renvonix.utils.Profile getStandardToolbars()
        {
            com.renvonix.utils.Profile profile = new com.renvonix.utils.Profile();


            // Each name in this list also needs a nested Profile stored under the same name
            // further down. All eight have one here, from STANDARD_TOOLBAR to VISIBILITY_TOOLBAR,
            // so a new toolbar needs both a name in this list and a matching block below.
            profile.setValue("toolbars", (new String[]{
                "STANDARD_TOOLBAR",
                "VIEW_TOOLBAR",
                "REDLINE_TOOLBAR",
                "INSPECTION_TOOLBAR",
                "ASSEMBLY_TOOLBAR",
                "FILTERS_TOOLBAR",
                "ORIENT_TOOLBAR",
                "VISIBILITY_TOOLBAR"
            }));


            com.renvonix.utils.Profile toolbar_file = new com.renvonix.utils.Profile();
            // The five layout values are set the same way for every toolbar. The band indices
            // across the eight toolbars are 0, 1, 3, 4, 5, 6, 7 and 10, and the dock value is 1
            // for all of them except ASSEMBLY_TOOLBAR, which uses 4.
            toolbar_file.setValue(TOOLBAR_VISIBLE_KEY, java.lang.Boolean.TRUE);
            toolbar_file.setValue(TOOLBAR_DOCK_KEY, new java.lang.Integer(1));
            toolbar_file.setValue(TOOLBAR_BANDBREAK_KEY, java.lang.Boolean.FALSE);
            toolbar_file.setValue(TOOLBAR_BANDINDEX_KEY, new java.lang.Integer(0));
            toolbar_file.setValue(TOOLBAR_WIDTH_KEY, new java.lang.Integer(300));
            // This button list has no declared size, so the compiler counts its items. The first
            // item is a NameValuePair whose name repeats the first of its own five child ids.
            toolbar_file.setValue("buttons", (new Object[]{
                new com.renvonix.utils.NameValuePair("FILE_NEW_PART",new Object[5] {
                              "FILE_NEW_PART", "FILE_NEW_SHEET_METAL_PART", "FILE_NEW_ASSEMBLY", "FILE_NEW_DRAWING", "FILE_NEW_BOM"}),
                "OPEN_DESIGN",
                null,
                "PRINT_DESIGN",
                null,
                "CUT", "COPY", "PASTE", "DELETE",
                null,
                "UNDO", "REDO" 
            }));
            profile.setValue("STANDARD_TOOLBAR", toolbar_file);


            com.renvonix.utils.Profile toolbar_view = new com.renvonix.utils.Profile();
            toolbar_view.setValue(TOOLBAR_VISIBLE_KEY, java.lang.Boolean.TRUE);
            toolbar_view.setValue(TOOLBAR_DOCK_KEY, new java.lang.Integer(1));
            toolbar_view.setValue(TOOLBAR_BANDBREAK_KEY, java.lang.Boolean.FALSE);
            toolbar_view.setValue(TOOLBAR_BANDINDEX_KEY, new java.lang.Integer(1));
            toolbar_view.setValue(TOOLBAR_WIDTH_KEY, new java.lang.Integer(350));
            // Fifteen items: eleven ids and four nulls. The order here differs from the VIEW menu,
            // where rotate comes before pan.
            toolbar_view.setValue("buttons", (new Object[15] { 
                "SET_SELECT_MODE",

                "PAN_MODE",

                "SET_ROTATE_MODE",
                null,

                "ZOOM_MODE", "ZOOM_RECTANGLE", "ZOOM_FIT",
                null,

                "PREVIOUS_VIEW", "NEXT_VIEW",
                null,

                "SET_ORTHOGRAPHIC", "SET_PERSPECTIVE",
                null,

                "CMD_FAST_DISPLAY_MODE"}));
            profile.setValue("VIEW_TOOLBAR", toolbar_view);

            com.renvonix.utils.Profile toolbar_redline = new com.renvonix.utils.Profile();
            toolbar_redline.setValue(TOOLBAR_VISIBLE_KEY, java.lang.Boolean.TRUE);
            toolbar_redline.setValue(TOOLBAR_DOCK_KEY, new java.lang.Integer(1));
            toolbar_redline.setValue(TOOLBAR_BANDBREAK_KEY, java.lang.Boolean.FALSE);
            toolbar_redline.setValue(TOOLBAR_BANDINDEX_KEY, new java.lang.Integer(3));
            toolbar_redline.setValue(TOOLBAR_WIDTH_KEY, new java.lang.Integer(200));
            // The same six redline ids as in the INSERT_REDLINE submenu, with no nulls between
            // them.
            toolbar_redline.setValue("buttons", (new Object[6] {
                "REDLINE_FREEHAND",
                "REDLINE_CIRCLE",
                "REDLINE_RECTANGLE",
                "REDLINE_NOTE",
                "REDLINE_COLOR",
                "REDLINE_WIDTH"}));
            profile.setValue("REDLINE_TOOLBAR", toolbar_redline);

            com.renvonix.utils.Profile toolbar_inspect = new com.renvonix.utils.Profile();
            toolbar_inspect.setValue(TOOLBAR_VISIBLE_KEY, java.lang.Boolean.TRUE);
            toolbar_inspect.setValue(TOOLBAR_DOCK_KEY, new java.lang.Integer(1));
            toolbar_inspect.setValue(TOOLBAR_BANDBREAK_KEY, java.lang.Boolean.FALSE);
            toolbar_inspect.setValue(TOOLBAR_BANDINDEX_KEY, new java.lang.Integer(4));
            toolbar_inspect.setValue(TOOLBAR_WIDTH_KEY, new java.lang.Integer(200));
            // Six items, where the parenthesised "AXIS" is an ordinary string; the one null splits
            // the three insert commands from the two inspection commands.
            toolbar_inspect.setValue("buttons", (new Object[6] {
                "PLANE_GENERAL",(
                "AXIS"),
                "INSERT_POINT",

                null,
                "CMD_MEASUREMENTTOOL",
                "VIEW_INTERFERENCES"}));
            profile.setValue("INSPECTION_TOOLBAR", toolbar_inspect);

            // The only toolbar with dock value 4 and, with FILTERS and VISIBILITY, one of three
            // that set band break to TRUE.
            com.renvonix.utils.Profile toolbar_assemble = new com.renvonix.utils.Profile();
            toolbar_assemble.setValue(TOOLBAR_VISIBLE_KEY, java.lang.Boolean.TRUE);
            toolbar_assemble.setValue(TOOLBAR_DOCK_KEY, new java.lang.Integer(4));
            toolbar_assemble.setValue(TOOLBAR_BANDBREAK_KEY, java.lang.Boolean.TRUE);
            toolbar_assemble.setValue(TOOLBAR_BANDINDEX_KEY, new java.lang.Integer(5));
            toolbar_assemble.setValue(TOOLBAR_WIDTH_KEY, new java.lang.Integer(270));
            // Eighteen items. The nested pair named LINEAR_PATTERN holds the same two ids as the
            // PATTERN_ASSEMBLY submenu in the INSERT menu, but under a different name.
            toolbar_assemble.setValue("buttons", (new Object[18] {
                 "CMD_BOOLEAN_OPERATION_COMMIT",
                 "CMD_BOOLEAN_OPERATION_DISCARD",(
                null),
                 "INSERT_DESIGN",

                 new com.renvonix.utils.NameValuePair("LINEAR_PATTERN", new Object[2]{
                "LINEAR_PATTERN", "CIRCULAR_PATTERN" }),

                "INSERT_ANOTHER_INSTANCE",(
                null),
                "MATE_DESIGNS",
                "QUICK_CONSTRAINT",(
                null),
                "TOGGLE_TRIAD",
                "CMD_PRECISE_PLACEMENT",
                "MINIMUM_MOVE_MODE",(
                null),
                "EQUATION",
                "SELECT_COLOR",(
                null),
                "REGENERATE_ASSEMBLY"}));
            profile.setValue("ASSEMBLY_TOOLBAR", toolbar_assemble);

            com.renvonix.utils.Profile toolbar_filter = new com.renvonix.utils.Profile();
            // FILTERS_TOOLBAR, ORIENT_TOOLBAR and VISIBILITY_TOOLBAR are the three toolbars with
            // visible set to FALSE; the other five are TRUE.
            toolbar_filter.setValue(TOOLBAR_VISIBLE_KEY, java.lang.Boolean.FALSE);
            toolbar_filter.setValue(TOOLBAR_DOCK_KEY, new java.lang.Integer(1));
            toolbar_filter.setValue(TOOLBAR_BANDBREAK_KEY, java.lang.Boolean.TRUE);
            toolbar_filter.setValue(TOOLBAR_BANDINDEX_KEY, new java.lang.Integer(6));
            toolbar_filter.setValue(TOOLBAR_WIDTH_KEY, new java.lang.Integer(200));
            // Six items: two nested groups and four plain ids. Each group's name is one of its own
            // children, CMD_FILTER_DEFAULT_TOPOLOGY and CMD_FILTER_DEFAULT_SURFACE_TOPOLOGY, while
            // the TOOLS menu names the matching groups CMD_FILTER_SOLID and CMD_FILTER_SURFACES.
            toolbar_filter.setValue("buttons", (new Object[6] {
                new com.renvonix.utils.NameValuePair("CMD_FILTER_DEFAULT_TOPOLOGY", new Object[6] {
                        "CMD_FILTER_ASSEMBLY",
                        "CMD_FILTER_PART",
                        "CMD_FILTER_DEFAULT_TOPOLOGY",
                        "CMD_FILTER_FACE",
                        "CMD_FILTER_EDGE",
                        "CMD_FILTER_SOLID_NONE",
                    }
                ),
                new com.renvonix.utils.NameValuePair("CMD_FILTER_DEFAULT_SURFACE_TOPOLOGY", new Object[7] { 
                    "CMD_FILTER_SURFACE",
                    "CMD_FILTER_SURFACE_TOPOLOGY",
                    "CMD_FILTER_DEFAULT_SURFACE_TOPOLOGY",
                    "CMD_FILTER_SURFACE_FACE",
                    "CMD_FILTER_SURFACE_EDGE",
                    "CMD_FILTER_SURFACE_VERTEX",
                    "CMD_FILTER_SURFACE_NONE"
                          }
                ),

                "CMD_FILTER_AXIS",
                "CMD_FILTER_PLANE",
                "CMD_FILTER_POINT",
                "CMD_FILTER_REDLINE"
            }));
            profile.setValue("FILTERS_TOOLBAR", toolbar_filter);

            com.renvonix.utils.Profile toolbar_orient = new com.renvonix.utils.Profile();
            toolbar_orient.setValue(TOOLBAR_VISIBLE_KEY, java.lang.Boolean.FALSE);
            toolbar_orient.setValue(TOOLBAR_DOCK_KEY, new java.lang.Integer(1));
            toolbar_orient.setValue(TOOLBAR_BANDBREAK_KEY, java.lang.Boolean.FALSE);
            toolbar_orient.setValue(TOOLBAR_BANDINDEX_KEY, new java.lang.Integer(7));
            toolbar_orient.setValue(TOOLBAR_WIDTH_KEY, new java.lang.Integer(200));
            // Seventeen items. The trailing comma after ROTATION_POINTS is allowed in a C# array
            // initializer and adds no item.
            toolbar_orient.setValue("buttons", (new Object[17] {
                "CMD_ORIENT_FRONT",
                "CMD_ORIENT_BACK",
                "CMD_ORIENT_LEFT",
                "CMD_ORIENT_RIGHT",
                "CMD_ORIENT_TOP",
                "CMD_ORIENT_BOTTOM",
                "CMD_ORIENT_ISOMETRIC",
                null ,
                "CMD_ROLL_COUNTER_CLOCKWISE",
                "CMD_ROLL_CLOCKWISE",
                null,
                "RENVONIX_SNAP_TO_WORKING",
                "RENVONIX_SNAP_TO_ISO_WORKING",
                "CMD_DESIGN_LOOK_AT_VIEW",
                null,
                "CUSTOM_ORIENTATIONS",
                "ROTATION_POINTS",}));
            profile.setValue("ORIENT_TOOLBAR", toolbar_orient);

            com.renvonix.utils.Profile toolbar_visibility = new com.renvonix.utils.Profile();
            toolbar_visibility.setValue(TOOLBAR_VISIBLE_KEY, java.lang.Boolean.FALSE);
            toolbar_visibility.setValue(TOOLBAR_DOCK_KEY, new java.lang.Integer(1));
            toolbar_visibility.setValue(TOOLBAR_BANDBREAK_KEY, java.lang.Boolean.TRUE);
            // Band index 10 leaves a gap after ORIENT_TOOLBAR's 7; no toolbar built here uses 2, 8
            // or 9.
            toolbar_visibility.setValue(TOOLBAR_BANDINDEX_KEY, new java.lang.Integer(10));
            toolbar_visibility.setValue(TOOLBAR_WIDTH_KEY, new java.lang.Integer(200));
            // Fifteen items. The SET_SHADED group holds four display modes, while
            // SET_SILHOUETTE_EDGES stays a separate button, as it is in the DISPLAY_SETTING
            // submenu.
            toolbar_visibility.setValue("buttons", (new Object[15] {
                "TOGGLE_DESIGN_EXPLORER",
                null ,
                new com.renvonix.utils.NameValuePair("SET_SHADED", new Object[4] { 
                    "SET_WIREFRAME",
                    "SET_SHADED",
                    "SET_SHADED_WITH_BORDERS",
                    "SET_SHADED_WITH_EDGES",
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
                "TOGGLE_REDLINES"}));
            profile.setValue("VISIBILITY_TOOLBAR", toolbar_visibility);

            return profile;
        }

        /// <summary>
        /// Public and virtual, unlike the shortcut and toolbar builders, and called from the
        /// constructor. It returns a new HashMap on each call, mapping seven category names to flat
        /// String arrays of command ids.
        /// </summary>
        public virtual com.fenvovio.jgl.HashMap getFeatures()
        {
            // The map holds only flat lists. Group names from the menus, such as ZOOM, ORIENT or
            // PATTERN_ASSEMBLY, are left out, and their child ids are listed directly, as with
            // ZOOM_MODE or LINEAR_PATTERN.
            com.fenvovio.jgl.HashMap features = new com.fenvovio.jgl.HashMap();

            // The seven keys are all distinct, so each add call goes in under its own key. The
            // array sizes 8, 10, 43, 14, 29, 6 and 4 must equal their item counts, just as they
            // must in the menu arrays.
            features.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_DESIGNBOOLEAN_FILE", new String[8] {"FILE_NEW_PART", "FILE_NEW_SHEET_METAL_PART", "FILE_NEW_ASSEMBLY", "FILE_NEW_DRAWING", "FILE_NEW_BOM", "OPEN_DESIGN", "PRINT_DESIGN", "DESIGN_PROPERTIES"});
            features.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_DESIGNBOOLEAN_EDIT", new String[10] { "UNDO", "REDO", "CUT", "COPY", "PASTE", "DELETE", "SELECTALL", "HIDE_SELECTION", "CMD_BOOLEAN_OPERATION_COMMIT", "CMD_BOOLEAN_OPERATION_DISCARD" });
            features.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_DESIGNBOOLEAN_VIEW", new String[43] { "SET_SELECT_MODE", "SET_ROTATE_MODE", "PAN_MODE", "ZOOM_MODE", "ZOOM_SELECTION", "ZOOM_RECTANGLE", "ZOOM_FIT", "RENVONIX_SNAP_TO_WORKING", "RENVONIX_SNAP_TO_ISO_WORKING", "CMD_DESIGN_LOOK_AT_VIEW", "PREVIOUS_VIEW", "NEXT_VIEW", "CUSTOM_ORIENTATIONS", "CMD_ORIENT_FRONT", "CMD_ORIENT_BACK", "CMD_ORIENT_LEFT", "CMD_ORIENT_RIGHT", "CMD_ORIENT_TOP", "CMD_ORIENT_BOTTOM", "CMD_ORIENT_ISOMETRIC", "CMD_ROLL_COUNTER_CLOCKWISE", "CMD_ROLL_CLOCKWISE", "ROTATION_POINTS", "SET_ORTHOGRAPHIC", "SET_PERSPECTIVE", "CMD_FAST_DISPLAY_MODE", "SET_WIREFRAME", "SET_SHADED", "SET_SHADED_WITH_BORDERS", "SET_SHADED_WITH_EDGES", "SET_SILHOUETTE_EDGES", "TOGGLE_DESIGN_EXPLORER", "TOGGLE_ALLREFS", "TOGGLE_COORDINATE_SYSTEM", "TOGGLE_ORIENTATION_GLYPH", "TOGGLE_PLANES", "TOGGLE_AXES", "TOGGLE_POINTS", "TOGGLE_SURFACES", "TOGGLE_ANNOTATIONS", "TOGGLE_REDLINES", "SELECT_TOOLBARS", "CUSTOM_TOOLBARS" });
            features.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_DESIGNBOOLEAN_INSERT", new String[14] { "INSERT_DESIGN", "LINEAR_PATTERN", "CIRCULAR_PATTERN", "INSERT_ANOTHER_INSTANCE", "MATE_DESIGNS", "PLANE_GENERAL", "AXIS", "INSERT_POINT", "REDLINE_FREEHAND", "REDLINE_CIRCLE", "REDLINE_RECTANGLE", "REDLINE_NOTE", "REDLINE_COLOR", "REDLINE_WIDTH" });
            features.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_DESIGNBOOLEAN_TOOLS", new String[29] { "CMD_FILTER_ASSEMBLY", "CMD_FILTER_PART", "CMD_FILTER_DEFAULT_TOPOLOGY", "CMD_FILTER_FACE", "CMD_FILTER_EDGE", "CMD_FILTER_SOLID_NONE", "CMD_FILTER_SURFACE", "CMD_FILTER_SURFACE_TOPOLOGY", "CMD_FILTER_DEFAULT_SURFACE_TOPOLOGY", "CMD_FILTER_SURFACE_FACE", "CMD_FILTER_SURFACE_EDGE", "CMD_FILTER_SURFACE_VERTEX", "CMD_FILTER_SURFACE_NONE", "CMD_FILTER_PLANE", "CMD_FILTER_AXIS", "CMD_FILTER_POINT", "CMD_FILTER_ANNOTATION", "CMD_FILTER_REDLINE", "EQUATION", "SELECT_COLOR", "REGENERATE_ASSEMBLY", "QUICK_CONSTRAINT", "FIX_MEMBER", "TOGGLE_TRIAD", "CMD_PRECISE_PLACEMENT", "MINIMUM_MOVE_MODE", "CMD_MEASUREMENTTOOL", "VIEW_INTERFERENCES", "PROFILE_OPTIONS" });
            // The WINDOW category lists ids from the WORKSPACE menu, including the four SPLIT
            // children but not the OPENED_WINDOW entries.
            features.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_DESIGNBOOLEAN_WINDOW", new String[6] { "OPEN_COMMANDCENTER", "NO_SPLIT", "SPLIT_HORIZONTAL", "SPLIT_VERTICAL", "SPLIT_BOTH_WAYS", "ARRANGE" });
            features.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_DESIGNBOOLEAN_HELP", new String[4] { "HELPITEM", "TUTORIALS", "RENVONIX_FORUM", "ABOUT" });
            return features;
        }
    }
}
