/*
 * Builds the default settings of the sheet metal design environment and keeps them in one shared
 * instance. The private constructor runs from the static field initializer. It calls each builder
 * method and stores the result under a key made of the sheet metal prefix followed by an inherited
 * key name. The main menu and the object popups start from the base profile's lists, with the new
 * entries copied in front of them; the toolbars, canvas popup, shortcuts and command categories
 * are built from scratch. Menus and toolbars are nested arrays: a string is a command name, a
 * NameValuePair is a named group holding its own array of entries, and null slots sit between
 * groups. Every builder runs inside the constructor, so the contents are fixed once the type is
 * first used, and getSingleton only hands back that instance.
 */
namespace com.renvonix.design.app {
    
    
    /// <summary>
    /// Default settings profile of the sheet metal environment: main menu,
    /// toolbars, context menus, canvas popup, shortcuts and command categories,
    /// all stored under the sheet metal prefix.
    /// The sheet metal menu sections and popups are placed ahead of
    /// the standard-profile ones.
    /// </summary>
    public class SheetMetalProfilePrototype : 
            com.renvonix.utils.ProfilePrototype, ISheetMetalProfileKeys {
        
        /// <summary>
        /// Created by the static field initializer when the type is initialised, before any static
        /// member is first used. The constructor, and with it every builder below, therefore runs
        /// once at that point. The field is private, so getSingleton is the only way callers reach
        /// the instance.
        /// </summary>
        private static SheetMetalProfilePrototype singleton = new SheetMetalProfilePrototype();
        
        /// <summary>
        /// Being a const, this string is copied into each caller's compiled code at build time.
        /// Changing it only takes effect in callers that are rebuilt against the new value.
        /// </summary>
        public const string MENU_PROFILE_KEY = "DesignSheetMetal.Menu";
        
        /// <summary>
        /// The builders are called from inside the constructor, before the object is fully set up.
        /// This works because none of them reads an instance field of this class: they use only
        /// locals, inherited key constants and the base class's own getStandardMenu and
        /// getStandardPopups results. The order of the setValue calls does not matter to the
        /// builders, since no builder reads a value stored here.
        /// </summary>
        private SheetMetalProfilePrototype() {
            // The presence flag is stored as a java.lang.Boolean object rather than a C# bool. The
            // toolbar records below hold their visible and band-break flags the same way.
            this.setValue(
                        ISheetMetalProfileKeys.SHEET_METAL_PROTOTYPE_PRESENT,
                        java.lang.Boolean.TRUE);
            // Each key is the sheet metal prefix with an inherited key name appended; the
            // StringBuffer does nothing but join the two strings. With a prefix P and the main
            // menu key M, the menu is stored under the string P followed by M. It is therefore
            // kept apart from any value stored under M alone.
            this.setValue(
                        new java.lang.StringBuffer().append(ISheetMetalProfileKeys.SHEET_METAL_PREFIX).append(MAIN_MENU_KEY).ToString(), 
                        this.getStandardMenu() );
            // getStandardToolbars returns a Profile whose "toolbars" entry lists toolbar names,
            // with one nested Profile per toolbar stored under that toolbar's name.
            this.setValue(
                        new java.lang.StringBuffer().append(ISheetMetalProfileKeys.SHEET_METAL_PREFIX).append(TOOLBARS_KEY).ToString(), 
                        this.getStandardToolbars() );
            // Stores the object popups: an array of pairs, each naming a class or interface and
            // listing the command names offered for objects of that type. The sheet metal pairs
            // come first, followed by the base profile's pairs.
            this.setValue(
                        new java.lang.StringBuffer().append(ISheetMetalProfileKeys.SHEET_METAL_PREFIX).append(POPUP_MENUS_KEY).ToString(), 
                        this.getStandardPopups() );
            // getStandardShortcuts creates a new Profile of command name to integer on each call.
            // Only the one made here ends up stored in the profile.
            this.setValue(
                        new java.lang.StringBuffer().append(ISheetMetalProfileKeys.SHEET_METAL_PREFIX).append(DEFAULT_SHORTCUTS_KEY).ToString(), 
                        this.getStandardShortcuts() );
            // getCanvasPopups is private and returns a flat array with no nested groups. It is
            // built only for this store.
            this.setValue(
                        new java.lang.StringBuffer().append(ISheetMetalProfileKeys.SHEET_METAL_PREFIX).append(CANVAS_POPUP_MENUS_KEY).ToString(), 
                        this.getCanvasPopups() );
            // getFeatures returns a HashMap from command category names to flat string arrays. It
            // is the only value here that is neither a Profile nor an array.
            this.setValue(new java.lang.StringBuffer().append(ISheetMetalProfileKeys.SHEET_METAL_PREFIX).append(
                                    FEATURESMAP).ToString(), this.getFeatures());
        }
        
        /// <summary>
        /// Needs no locking or lazy creation, because the instance already exists once the type has
        /// been initialised. Every call returns the same object, so any value a caller later
        /// changes with setValue is seen by all other callers.
        /// </summary>
        public static SheetMetalProfilePrototype getSingleton() {
            return SheetMetalProfilePrototype.singleton;
        }
        
        /// <summary>
        /// Main menu of the sheet metal environment; its sections come
        /// before those of the standard menu.
        /// </summary>
        public override object[] getStandardMenu() {
            // Builds ten new sections into a fixed array, then returns a new array holding those
            // sections followed by every entry of the base menu. Each section is a NameValuePair
            // whose name is a section key and whose value is an object[] of entries. Nested pairs
            // open sub-lists of their own; the B-spline creation commands sit four pairs deep
            // (SKETCH, SKETCH_FIGURES, SKETCH_BSPLINE, SKETCH_BSPLINE_CREATE).
            object[] d4SMStandardMenu;
            // The base menu is fetched first but only used in the merge at the end. It must not be
            // null, because its Length is read there and a null would throw
            // NullReferenceException.
            d4SMStandardMenu = base.getStandardMenu();
            object[] smMainSections;
            // Fixed at ten, one slot for each section record below (indexes 0 to 9). A new section
            // needs this number raised, or its store throws IndexOutOfRangeException. A slot left
            // unfilled would stay null and be copied into the result as null.
            int sizeOfSmMainSections = 10;
            smMainSections = new object[sizeOfSmMainSections];
            //section record 1 "file"
            smMainSections[0] = new com.renvonix.utils.NameValuePair("FILE", 
                                                                   new object[30]);
            // The array is taken back out of the pair with getValue and cast to object[]. The cast
            // throws InvalidCastException if the pair held anything else. All thirty slots, 0 to
            // 29, are filled below, so one more item needs a larger size in the constructor call
            // above.
            object[] fileOpsSection = ((object[])(
                                          ((com.renvonix.utils.NameValuePair)(
                                           smMainSections[0])).getValue()));
            // A named sub-list of five document types. The same five names, in the same order,
            // make up the first button's drop-down on the standard toolbar and the start of the
            // file command category. A new document type has to be added in all three places to
            // appear everywhere.
            fileOpsSection[0] = new com.renvonix.utils.NameValuePair("FILE_NEW", 
                                                                      new object[] { 
                            "FILE_NEW_PART", 
                            "FILE_NEW_SHEET_METAL_PART", 
                            "FILE_NEW_ASSEMBLY", 
                            "FILE_NEW_DRAWING", 
                            "FILE_NEW_BOM"});
            fileOpsSection[1] = "OPEN_DESIGN";
            // A null slot holds no command name. Here, as throughout the menus, null slots sit
            // between groups of related commands.
            fileOpsSection[2] = null;
            fileOpsSection[3] = "SAVE_DESIGN";
            fileOpsSection[4] = "SAVE_DESIGN_AS";
            fileOpsSection[5] = "SAVE_ALL";
            fileOpsSection[6] = "IMPORT_FILE";
            fileOpsSection[7] = "EXPORT_FILE";
            fileOpsSection[8] = null;
            fileOpsSection[9] = "CMD_PUBLISH_TO_PDF_FILE";
            fileOpsSection[10] = "CMD_CONTINUE_PUBLISHING";
            fileOpsSection[11] = "CMD_PUBLISH_TO_HTML";
            fileOpsSection[12] = null;
            fileOpsSection[13] = "PRINT_DESIGN";
            fileOpsSection[14] = null;
            fileOpsSection[15] = "DESIGN_PROPERTIES";
            // Two nulls in a row, in slots 16 and 17, come just before the recent-file block.
            fileOpsSection[16] = null;
            fileOpsSection[17] = null;
            // MRU_0 to MRU_9 fill ten slots, 18 to 27. Their names carry an index from 0 to 9
            // instead of a command verb, so their order here follows that index.
            fileOpsSection[18] = "MRU_0";
            fileOpsSection[19] = "MRU_1";
            fileOpsSection[20] = "MRU_2";
            fileOpsSection[21] = "MRU_3";
            fileOpsSection[22] = "MRU_4";
            fileOpsSection[23] = "MRU_5";
            fileOpsSection[24] = "MRU_6";
            fileOpsSection[25] = "MRU_7";
            fileOpsSection[26] = "MRU_8";
            fileOpsSection[27] = "MRU_9";
            fileOpsSection[28] = null;
            // CLOSE_WINDOW takes slot 29, the last index an array of thirty allows.
            fileOpsSection[29] = "CLOSE_WINDOW";
            //section record 2 "edit"
            smMainSections[1] = new com.renvonix.utils.NameValuePair("EDIT", 
                                                                   new object[15]);
            // Fifteen slots, 0 to 14, all filled. The first nine edit commands also form most of
            // the edit command category, whose array ends with HIDE_SELECTION instead of the later
            // items here.
            object[] editOpsSection = ((object[])(
                                          ((com.renvonix.utils.NameValuePair)(
                                           smMainSections[1])).getValue()));
            editOpsSection[0] = "UNDO";
            editOpsSection[1] = "REDO";
            editOpsSection[2] = null;
            editOpsSection[3] = "CUT";
            editOpsSection[4] = "COPY";
            editOpsSection[5] = "PASTE";
            // PASTE_STAMPER also appears on the sketch options toolbar and has its own shortcut.
            // Removing it here does not remove it from those places.
            editOpsSection[6] = "PASTE_STAMPER";
            editOpsSection[7] = "DELETE";
            editOpsSection[8] = "SELECTALL";
            editOpsSection[9] = null;
            editOpsSection[10] = "MODIFY_SELECTION";
            editOpsSection[11] = "SELECT_COLOR";
            // The main menu uses CMD_FEATURE_COLOR_MAIN_MENU, while the state and surface popups
            // use CMD_FEATURE_COLOR_RIGHT_MENU. The two places carry different command names.
            editOpsSection[12] = "CMD_FEATURE_COLOR_MAIN_MENU";
            editOpsSection[13] = "HIDE_SELECTION";
            editOpsSection[14] = "SUPPRESS";
            //section record 3 "view"
            smMainSections[2] = new com.renvonix.utils.NameValuePair("VIEW", 
                                                                   new object[30]);
            // Thirty slots, 0 to 29, mixing plain commands with six named sub-lists: ZOOM, ORIENT,
            // DISPLAY_SETTING, REFERENCES and two sketch display groups.
            object[] viewOpsSection = ((object[])(
                                          ((com.renvonix.utils.NameValuePair)(
                                           smMainSections[2])).getValue()));
            viewOpsSection[0] = "SET_SELECT_MODE";
            viewOpsSection[1] = "SET_ROTATE_MODE";
            viewOpsSection[2] = "PAN_MODE";
            // The ZOOM sub-list is sized four and then filled by index through repeated casts of
            // the pair's value. ORIENT just below gets an array initializer instead. Both forms
            // leave the pair holding an object[] of names.
            viewOpsSection[3] = new com.renvonix.utils.NameValuePair("ZOOM", 
                                                                   new object[4]);
            ((object[])(
                ((com.renvonix.utils.NameValuePair)(viewOpsSection[3])).getValue()))[
                                                                       0] = "ZOOM_MODE";
            ((object[])(
                ((com.renvonix.utils.NameValuePair)(viewOpsSection[3])).getValue()))[
                                                                       1] = "ZOOM_SELECTION";
            ((object[])(
                ((com.renvonix.utils.NameValuePair)(viewOpsSection[3])).getValue()))[
                                                                       2] = "ZOOM_RECTANGLE";
            ((object[])(
                ((com.renvonix.utils.NameValuePair)(viewOpsSection[3])).getValue()))[
                                                                       3] = "ZOOM_FIT";
            // The two snap commands here also have shortcuts and sit on the orient toolbar.
            // CMD_DESIGN_LOOK_AT_VIEW is also on that toolbar and in the canvas popup.
            viewOpsSection[4] = new com.renvonix.utils.NameValuePair("ORIENT", 
                                                                   new object[] { 
                                                                       "RENVONIX_SNAP_TO_WORKING", 
                                                                       "RENVONIX_SNAP_TO_ISO_WORKING", 
                                                                       "CMD_DESIGN_LOOK_AT_VIEW"});
            viewOpsSection[5] = "PREVIOUS_VIEW";
            viewOpsSection[6] = "NEXT_VIEW";
            viewOpsSection[7] = null;
            viewOpsSection[8] = "CUSTOM_ORIENTATIONS";
            viewOpsSection[9] = "ROTATION_POINTS";
            viewOpsSection[10] = null;
            viewOpsSection[11] = "SET_ORTHOGRAPHIC";
            viewOpsSection[12] = "SET_PERSPECTIVE";
            viewOpsSection[13] = "CMD_FAST_DISPLAY_MODE";
            viewOpsSection[14] = null;
            // A null can sit inside a sub-list too. Here it separates the four shading modes from
            // SET_SILHOUETTE_EDGES.
            viewOpsSection[15] = new com.renvonix.utils.NameValuePair(
                                                                 "DISPLAY_SETTING", 
                                                                 new object[] { 
                                                                     "SET_WIREFRAME", 
                                                                     "SET_SHADED", 
                                                                     "SET_SHADED_WITH_BORDERS", 
                                                                     "SET_SHADED_WITH_EDGES", 
                                                                     null, 
                                                                     "SET_SILHOUETTE_EDGES"});
            viewOpsSection[16] = null;
            viewOpsSection[17] = "TOGGLE_DESIGN_EXPLORER";
            viewOpsSection[18] = "TOGGLE_SUPPRESSED_FEATURES";
            // Seven reference toggles. The visibility toolbar lists the same seven in the same
            // order, each as its own button.
            viewOpsSection[19] = new com.renvonix.utils.NameValuePair(
                                                                  "REFERENCES", 
                                        new object[] { "TOGGLE_ALLREFS", 
                                                       "TOGGLE_COORDINATE_SYSTEM", 
                                                       "TOGGLE_ORIENTATION_GLYPH", 
                                                       "TOGGLE_PLANES", 
                                                       "TOGGLE_AXES", 
                                                       "TOGGLE_POINTS", 
                                                       "TOGGLE_SURFACES"});
            viewOpsSection[20] = "TOGGLE_ANNOTATIONS";
            viewOpsSection[21] = "TOGGLE_REDLINES";
            viewOpsSection[22] = "TOGGLE_SKETCHES";
            // The sub-list's name is a command key, not a section word. The five toggles in it are
            // the grid, dimension and constraint switches of the 2D and 3D sketches.
            viewOpsSection[23] = new com.renvonix.utils.NameValuePair(
                                                                 "CMD_VIEW_SKETCH_STUFF_MENU", 
                              new object[] { "TOGGLE_GRID", 
                                             "TOGGLE_SKETCH_DIMENSIONS", 
                                             "TOGGLE_CONSTRAINTS", 
                                             "CMD_SKETCH3D_SHOW_GUIDES", 
                                             "CMD_SKETCH3D_SHOW_CCS_GLYPH"});
            // Two toggles. Both also have shortcuts and sit on the sketch options toolbar.
            viewOpsSection[24] = new com.renvonix.utils.NameValuePair(
                                                                 "CMD_VIEW_SKETCH_DOF_ILLUSTRATION_MENU", 
                     new object[] { "CMD_TOGGLE_DOF_COLOR", 
                                    "CMD_TOGGLE_DOF_CALLOUTS"});
            viewOpsSection[25] = null;
            viewOpsSection[26] = "SELECT_TOOLBARS";
            viewOpsSection[27] = "CUSTOM_TOOLBARS";
            viewOpsSection[28] = null;
            viewOpsSection[29] = "Test Display";
            //section record 4 "insert"
            smMainSections[3] = new com.renvonix.utils.NameValuePair("INSERT", 
                                                                   new object[8]);
            // Eight slots, 0 to 7, with no null slots between them. Two of the eight are named
            // sub-lists.
            object[] insertOpsSection = ((object[])(
                                           ((com.renvonix.utils.NameValuePair)(
                                            smMainSections[3])).getValue()));
            insertOpsSection[0] = "PLANE_GENERAL";
            insertOpsSection[1] = "AXIS";
            insertOpsSection[2] = "INSERT_POINT";
            insertOpsSection[3] = "CMD_DESIGN_SECTION_VIEW";
            // Six annotation inserts. None of them has a toolbar button or a place in the insert
            // command category built in this class.
            insertOpsSection[4] = new com.renvonix.utils.NameValuePair("ANNOTATION", 
                                                                     new object[] { 
                                                                                                              "INSERT_NOTE", 
                                                                                                              "INSERT_DATUM", 
                                                                                                              "INSERT_DATUM_TARGET", 
                                                                                                              "INSERT_GDT", 
                                                                                                              "INSERT_FINISH", 
                                                                                                              "INSERT_WELD"});
            // The six redline commands are the same, and in the same order, as the redline
            // toolbar's buttons and the redline part of the insert command category.
            insertOpsSection[5] = new com.renvonix.utils.NameValuePair("INSERT_REDLINE", 
                                                                     new object[] { 
                                                                                                             "REDLINE_FREEHAND", 
                                                                                                             "REDLINE_CIRCLE", 
                                                                                                             "REDLINE_RECTANGLE", 
                                                                                                             "REDLINE_NOTE", 
                                                                                                             "REDLINE_COLOR", 
                                                                                                             "REDLINE_WIDTH"});
            insertOpsSection[6] = "INSERT_SURFACE";
            insertOpsSection[7] = "PART_CONFIGURATION_COMMAND";
            //section record 5 "Sketch"
            smMainSections[4] = new com.renvonix.utils.NameValuePair("SKETCH", 
                                                                   new object[39]);
            // The largest section: thirty-nine slots, 0 to 38. The figures and reference figures
            // sub-lists are built through their own read-back arrays, while the other groups use
            // array initializers.
            object[] sketchOpsSection = ((object[])(
                                            ((com.renvonix.utils.NameValuePair)(
                                             smMainSections[4])).getValue()));
            sketchOpsSection[0] = "SKETCH_MODE";
            sketchOpsSection[1] = "SELECT_SKETCH";
            sketchOpsSection[2] = null;
            // Fourteen constraint commands. The sketch toolbar's constraint drop-down holds the
            // same fourteen in exactly reverse order, starting with SKETCH_CONSTRAINTS_FIXED, so
            // an addition has to be placed at opposite ends of the two lists to keep them
            // mirrored.
            sketchOpsSection[3] = new com.renvonix.utils.NameValuePair(
                                                                 "SKETCH_CONSTRAINTS", 
                                                                 new object[] { 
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
                                                                     "SKETCH_CONSTRAINTS_FIXED"});
            sketchOpsSection[4] = "POLAR_SNAP_AND_CONSTRAINT_SETTINGS";
            sketchOpsSection[5] = "SKETCH_QUICK_DIMENSION";
            sketchOpsSection[6] = "SKETCH_ORDINATE_DIMENSION";
            sketchOpsSection[7] = "SKETCH_AUTO_DIMENSION";
            sketchOpsSection[8] = "TOGGLE_REAL_TIME_DIMENSION";
            sketchOpsSection[9] = null;
            // Nine figure slots, 0 to 8, sized here and filled through sketchSubArray below.
            sketchOpsSection[10] = new com.renvonix.utils.NameValuePair("SKETCH_FIGURES", 
                                                                      new object[9]);
            // Reads the figures array back out of slot 10 with the same getValue and cast pattern
            // as the sections. It is needed because the figures list nests further pairs that are
            // easier to assign one by one.
            object[] sketchSubArray = ((object[])(
                                          ((com.renvonix.utils.NameValuePair)(
                                           sketchOpsSection[10])).getValue()));
            sketchSubArray[0] = "SKETCH_LINE";
            sketchSubArray[1] = "SKETCH_DRAG_CIRCLE";
            sketchSubArray[2] = new com.renvonix.utils.NameValuePair("SKETCH_CIRCLEARC", 
                    new object[] {"SKETCH_CIRCLEARC_CENTER_START_END", 
                                  "SKETCH_CIRCLEARC_THREEPOINT", 
                                  "SKETCH_CIRCLEARC_TANGENT"});
            sketchSubArray[3] = new com.renvonix.utils.NameValuePair("SKETCH_RECTANGLE", 
                    new object[] { "SKETCH_RECTANGLE_TWOPOINT", 
                                   "SKETCH_RECTANGLE_THREEPOINT"});
            sketchSubArray[4] = "SKETCH_POLYGON";
            // The B-spline entry holds two named pairs rather than command names, creating and
            // modifying. This puts their commands a level deeper than the other figures.
            sketchSubArray[5] = new com.renvonix.utils.NameValuePair(
                                                                "SKETCH_BSPLINE", 
                                new object[] { new com.renvonix.utils.NameValuePair(
                                                "SKETCH_BSPLINE_CREATE", 
                                                new object[] {"SKETCH_BSPLINE_CP", 
                                                              "SKETCH_BSPLINE_INTERP", 
                                                              "SKETCH_SPLINE_REF"}), 
                                                               new com.renvonix.utils.NameValuePair(
                                                "SKETCH_BSPLINE_MODIFY", 
                                                new object[] { "SKETCH_BSPLINE_MOD_CTRL_PT", 
                                                               "SKETCH_BSPLINE_MOD_CRV_PT", 
                                                               "SKETCH_BSPLINE_MOD_INS_KNOT", 
                                                               "SKETCH_BSPLINE_MOD_REM_KNOT"})});
            sketchSubArray[6] = "SKETCH_ELLIPSE";
            sketchSubArray[7] = "SKETCH_ELLIPSEARC";
            sketchSubArray[8] = "SKETCH_NODE";
            //ctd section record 5 "Sketch"
            sketchOpsSection[11] = new com.renvonix.utils.NameValuePair(
                                                                   "SKETCH_REF_FIGURES", 
                                                                   new object[7]);
            // Seven reference figure slots, 0 to 6. The layout follows the figures list but has no
            // polygon and no node entry.
            object[] refFigsSubArray = ((object[])(
                                           ((com.renvonix.utils.NameValuePair)(
                                            sketchOpsSection[11])).getValue()));
            refFigsSubArray[0] = "SKETCH_REF_LINE";
            refFigsSubArray[1] = "SKETCH_REF_CIRCLE";
            refFigsSubArray[2] = new com.renvonix.utils.NameValuePair(
                                                                 "SKETCH_REF_CIRCLEARC", 
                      new object[] { "SKETCH_REF_CIRCLEARC_CENTER_START_END", 
                                     "SKETCH_REF_CIRCLEARC_THREEPOINT", 
                                     "SKETCH_REF_CIRCLEARC_TANGENT"});
            refFigsSubArray[3] = new com.renvonix.utils.NameValuePair(
                                                                 "SKETCH_REF_RECTANGLE", 
                                new object[] { "SKETCH_REF_RECTANGLE_TWOPOINT", 
                                               "SKETCH_REF_RECTANGLE_THREEPOINT"});
            // Reuses the group names SKETCH_BSPLINE_CREATE and SKETCH_BSPLINE_MODIFY from the
            // figures list. Only the three create commands differ (the REF variants); the four
            // modify commands are the same names as in the figures list.
            refFigsSubArray[4] = new com.renvonix.utils.NameValuePair(
                                                                 "SKETCH_REF_BSPLINE", 
                                new object[] { new com.renvonix.utils.NameValuePair(
                                                "SKETCH_BSPLINE_CREATE", 
                                                new object[] {"SKETCH_REF_BSPLINE_CP", 
                                                              "SKETCH_REF_BSPLINE_INTERP", 
                                                              "SKETCH_REF_SPLINE_REF"}), 
                                                               new com.renvonix.utils.NameValuePair(
                                                "SKETCH_BSPLINE_MODIFY", 
                                                new object[] { "SKETCH_BSPLINE_MOD_CTRL_PT", 
                                                               "SKETCH_BSPLINE_MOD_CRV_PT", 
                                                               "SKETCH_BSPLINE_MOD_INS_KNOT", 
                                                               "SKETCH_BSPLINE_MOD_REM_KNOT"})});
            refFigsSubArray[5] = "SKETCH_REF_ELLIPSE";
            refFigsSubArray[6] = "SKETCH_REF_ELLIPSEARC";
            // finally ctd section record 5 "Sketch"
            sketchOpsSection[12] = null;
            sketchOpsSection[13] = "SKETCH_EXTEND";
            sketchOpsSection[14] = "TRIM_SKETCH";
            sketchOpsSection[15] = null;
            sketchOpsSection[16] = "SKETCH_FILLET";
            sketchOpsSection[17] = "SKETCH_CHAMFER";
            sketchOpsSection[18] = null;
            // Seven standard shapes. The sketch toolbar offers the same seven, in the same order,
            // as one drop-down named after its first shape.
            sketchOpsSection[19] = new com.renvonix.utils.NameValuePair(
                                                                  "SKETCH_SHAPE_STANDARD", 
                          new object[] { "SKETCH_SHAPE_ROUND", 
                                         "SKETCH_SHAPE_SQUARE", 
                                         "SKETCH_SHAPE_OBROUND", 
                                         "SKETCH_SHAPE_RECTANGLE", 
                                         "SKETCH_SHAPE_RECTANGLEWITHR", 
                                         "SKETCH_SHAPE_SINGLED", 
                                         "SKETCH_SHAPE_DOUBLED"});
            sketchOpsSection[20] = "SKETCH_SHAPE_TEXT";
            sketchOpsSection[21] = null;
            sketchOpsSection[22] = "SKETCH_TRANSLATION";
            sketchOpsSection[23] = "SKETCH_ROTATION";
            sketchOpsSection[24] = null;
            sketchOpsSection[25] = "OFFSET_SKETCH";
            sketchOpsSection[26] = "MIRROR_SKETCH";
            // Two pattern commands. On the sketch toolbar they form a drop-down named
            // SKETCH_LINEAR_PATTERN.
            sketchOpsSection[27] = new com.renvonix.utils.NameValuePair(
                                                                   "PATTERN_SKETCH", 
                            new object[] { "SKETCH_LINEAR_PATTERN", 
                                           "SKETCH_CIRCULAR_PATTERN"});
            sketchOpsSection[28] = null;
            sketchOpsSection[29] = "SKETCH_ANALYZE";
            sketchOpsSection[30] = "SKETCH_PROJECT";
            sketchOpsSection[31] = "DIRECT_COORDINATE_ENTRY";
            sketchOpsSection[32] = null;
            sketchOpsSection[33] = new com.renvonix.utils.NameValuePair(
                                                                   "SKETCH_CONVERT_FIGURE_TYPES", 
                             new object[] { "SKETCH_CONVERT_PRIMITIVE_CONSTRUCTION", 
                                            "SKETCH_CONVERT_PRIMITIVE_REGULAR"});
            sketchOpsSection[34] = null;
            sketchOpsSection[35] = new com.renvonix.utils.NameValuePair(
                                                                   "SKETCH_INSERT_REFGEOM", 
                        new object[] { "SKETCH_INSERT_DESIGNAXIS", 
                                       "SKETCH_INSERT_DESIGNPOINT"});
            sketchOpsSection[36] = null;
            sketchOpsSection[37] = "CREATE_CUSTOM_SYMBOL";
            sketchOpsSection[38] = "CREATE_TEXTNOTE";
            //section record 6 "3D Sketch"
            smMainSections[5] = new com.renvonix.utils.NameValuePair("CMD_SKETCH3D_MENU", 
                                                                   new object[16]);
            // Sixteen slots, 0 to 15. The section name is a command key, CMD_SKETCH3D_MENU, rather
            // than a plain word like the other sections.
            object[] sketch3Array = ((object[])(
                                         ((com.renvonix.utils.NameValuePair)(
                                          smMainSections[5])).getValue()));
            sketch3Array[0] = "CMD_SKETCH3D_MODE";
            sketch3Array[1] = "CMD_SKETCH3D_EDIT";
            sketch3Array[2] = null;
            // Eight 3D constraints, in the same order as sketchConstraintsStg1 on the 3D sketch
            // toolbar.
            sketch3Array[3] = new com.renvonix.utils.NameValuePair(
                                                              "CMD_SKETCH3D_CONSTRAINT_MENU", 
                                                              new object[] { 
                                                                  "CMD_SKETCH3D_CONSTRAINT_PARALLEL", 
                                                                  "CMD_SKETCH3D_CONSTRAINT_PERPENDICULAR", 
                                                                  "CMD_SKETCH3D_CONSTRAINT_TANGENT_CONTINUOUS", 
                                                                  "CMD_SKETCH3D_CONSTRAINT_TANGENT", 
                                                                  "CMD_SKETCH3D_CONSTRAINT_COINCIDENT", 
                                                                  "CMD_SKETCH3D_CONSTRAINT_COLLINEAR", 
                                                                  "CMD_SKETCH3D_CONSTRAINT_DIRECTION", 
                                                                  "CMD_SKETCH3D_CONSTRAINT_ANCHOR"});
            sketch3Array[4] = "CMD_SKETCH3D_DIMENSION";
            sketch3Array[5] = null;
            // Six figure slots, 0 to 5, filled through figArray below with the same read-back
            // pattern as the 2D sketch figures.
            sketch3Array[6] = new com.renvonix.utils.NameValuePair("CMD_SKETCH3D_FIGURE_MENU", 
                                                                 new object[6]);
            object[] figArray = ((object[])(
                                    ((com.renvonix.utils.NameValuePair)(
                                     sketch3Array[6])).getValue()));
            figArray[0] = "CMD_SKETCH3D_LINE";
            figArray[1] = "CMD_SKETCH3D_REFERENCE_LINE";
            // The three arc commands form a sub-list inside the figure sub-list. They sit two
            // pairs below the section itself.
            figArray[2] = new com.renvonix.utils.NameValuePair(
                                                          "CMD_SKETCH3D_CIRCULEARC_MENU", 
                                                          new object[] { 
                                                              "CMD_SKETCH3D_CIRCULEARC_CSE", 
                                                              "CMD_SKETCH3D_CIRCULEARC_SER", 
                                                              "CMD_SKETCH3D_CIRCULEARC_TSE"});
            figArray[3] = "CMD_SKETCH3D_SPLINE";
            figArray[4] = "CMD_SKETCH3D_NODE";
            figArray[5] = "CMD_SKETCH3D_IMPORT";
            //ctd section record 6 "3D Sketch"
            sketch3Array[7] = null;
            sketch3Array[8] = "CMD_SKETCH3D_FILLET";
            sketch3Array[9] = "CMD_SKETCH3D_SPLINE_INSERT_INTERP_PNT";
            sketch3Array[10] = null;
            sketch3Array[11] = "CMD_SKETCH3D_DCE";
            sketch3Array[12] = "CMD_SKETCH3D_CCS";
            sketch3Array[13] = "CMD_SKETCH3D_ROTATE_PLANE";
            sketch3Array[14] = "CMD_SKETCH3D_ELEVATE";
            sketch3Array[15] = "CMD_SKETCH3D_ELEVATION";
            //section record 7 "Feature"
            smMainSections[6] = new com.renvonix.utils.NameValuePair("FEATURE", 
                                                                   new object[29]);
            // Twenty-nine slots, 0 to 28. The sheet metal commands come first, then the general
            // part modeling commands as one nested group, then patterns, catalog and regeneration.
            object[] fptsArray = ((object[])(
                                      ((com.renvonix.utils.NameValuePair)(
                                       smMainSections[6])).getValue()));
            // Slots 1 to 15 use the same commands and null grouping as the canvas popup's sheet
            // metal block. CMD_INSERT_STOCK appears only here, on the sheet metal toolbar and in
            // the feature command category.
            fptsArray[0] = "CMD_INSERT_STOCK";
            fptsArray[1] = "CMD_INSERT_CONTOUR_FLANGE";
            fptsArray[2] = null;
            fptsArray[3] = "CMD_INSERT_FLANGE";
            fptsArray[4] = "CMD_INSERT_LOFTED_FLANGE";
            fptsArray[5] = "CMD_INSERT_CLOSED_CORNER";
            fptsArray[6] = "CMD_FORM_DIMPLE";
            fptsArray[7] = "CMD_EXTRUDE_CUT";
            fptsArray[8] = null;
            fptsArray[9] = "CMD_CORNER_ROUND";
            fptsArray[10] = "CMD_CORNER_CHAMFER";
            fptsArray[11] = "CUT_HOLE_SM";
            fptsArray[12] = null;
            fptsArray[13] = "CMD_UNBEND";
            fptsArray[14] = "CMD_REBEND";
            fptsArray[15] = "CMD_UNFOLD";
            fptsArray[16] = null;
            // Eleven entries: five named sub-lists (boss, cut, thin boss, thin cut, boolean), then
            // flat commands split by nulls. The two thin groups hold three operations each, while
            // boss and cut hold four.
            fptsArray[17] = new com.renvonix.utils.NameValuePair(
                                                            "CMD_PART_MODELING_FEATURES", 
                      new object[] { new com.renvonix.utils.NameValuePair(
                                                   "INSERT_BOSS", 
                                                   new object[] { 
                                                                      "BOSS_EXTRUDE", 
                                                                      "BOSS_REVOLVE", 
                                                                      "BOSS_SWEEP", 
                                                                      "BOSS_LOFT"}), 
                                     new com.renvonix.utils.NameValuePair(
                                                   "INSERT_CUT", 
                                                   new object[] { 
                                                                      "CUT_EXTRUDE", 
                                                                      "CUT_REVOLVE", 
                                                                      "CUT_SWEEP", 
                                                                      "CUT_LOFT"}), 
                                     new com.renvonix.utils.NameValuePair(
                                                   "THIN_BOSS", 
                                                   new object[] { 
                                                                      "THIN_BOSS_EXTRUDE", 
                                                                      "THIN_BOSS_REVOLVE", 
                                                                      "THIN_BOSS_SWEEP"}), 
                                     new com.renvonix.utils.NameValuePair(
                                                   "THIN_CUT", 
                                                   new object[] { 
                                                                      "THIN_CUT_EXTRUDE", 
                                                                      "THIN_CUT_REVOLVE", 
                                                                      "THIN_CUT_SWEEP"}), 
                                     new com.renvonix.utils.NameValuePair(
                                                   "INSERT_BOOLEAN", 
                                                   new object[] { 
                                                                      "CMD_BOOLEAN_UNITE", 
                                                                      "CMD_BOOLEAN_SUBTRACT", 
                                                                      "CMD_BOOLEAN_INTERSECT"}), 
                                     null, 
                                     "CMD_TRIM_MODEL", 
                                     "CMD_THICKEN_SURFACE", 
                                     null, 
                                     "FILLET_EDGE", 
                                     "ACIS_DRAFT"});
            fptsArray[18] = null;
            fptsArray[19] = "PATTERN_MIRROR";
            // Feature patterns and topology patterns are two separate sub-lists, each with a
            // linear and a circular entry.
            fptsArray[20] = new com.renvonix.utils.NameValuePair(
                                                            "INSERT_FEATURE_PATTERN", 
                                new object[] { "PATTERN_LINEAR", 
                                               "PATTERN_CIRCULAR"});
            fptsArray[21] = new com.renvonix.utils.NameValuePair(
                                                            "INSERT_TOPOLOGY_PATTERN", 
                                 new object[] { "TOPOLOGY_PATTERN_LINEAR", 
                                                "TOPOLOGY_PATTERN_CIRCULAR"});
            fptsArray[22] = null;
            fptsArray[23] = "CATALOG_FEATURE_SM";
            fptsArray[24] = "EXPORT_CATALOG_FEATURE";
            fptsArray[25] = null;
            // The last three slots hold the configuration update and the two regeneration
            // commands. REGENERATE_SM also has a shortcut, and GENERATE_TO_END_SM is on the canvas
            // popup and the sheet metal toolbar.
            fptsArray[26] = "UPDATE_ON_ACTIVE_CONFIG";
            fptsArray[27] = "REGENERATE_SM";
            fptsArray[28] = "GENERATE_TO_END_SM";
            //section record 8 "Tools"
            smMainSections[7] = new com.renvonix.utils.NameValuePair("TOOLS", 
                                                                   new object[18]);
            // Eighteen slots, 0 to 17. The only nested entry is the selection filter group in slot
            // 0.
            object[] toolArray = ((object[])(
                                      ((com.renvonix.utils.NameValuePair)(
                                       smMainSections[7])).getValue()));
            // Two named sub-lists for solid and surface filters, then a null, then eight single
            // filters. The two sub-lists match fileTopo1 and fileTopo2 on the filter toolbar.
            toolArray[0] = new com.renvonix.utils.NameValuePair(
                                                           "SELECTION_FILTERS", 
                                     new object[] { 
                                                   new com.renvonix.utils.NameValuePair(
                                                   "CMD_FILTER_SOLID", 
                                                   new object[] { 
                                                                    "CMD_FILTER_FEATURE", 
                                                                    "CMD_FILTER_TOPOLOGY", 
                                                                    "CMD_FILTER_DEFAULT_TOPOLOGY", 
                                                                    "CMD_FILTER_FACE", 
                                                                    "CMD_FILTER_EDGE", 
                                                                    "CMD_FILTER_VERTEX", 
                                                                    "CMD_FILTER_SOLID_NONE"}), 
                                                   new com.renvonix.utils.NameValuePair(
                                                   "CMD_FILTER_SURFACES", 
                                                   new object[] { 
                                                                    "CMD_FILTER_SURFACE", 
                                                                    "CMD_FILTER_SURFACE_TOPOLOGY", 
                                                                    "CMD_FILTER_DEFAULT_SURFACE_TOPOLOGY", 
                                                                    "CMD_FILTER_SURFACE_FACE", 
                                                                    "CMD_FILTER_SURFACE_EDGE", 
                                                                    "CMD_FILTER_SURFACE_VERTEX", 
                                                                    "CMD_FILTER_SURFACE_NONE"}), 
                                                   null, 
                                                   "CMD_FILTER_PLANE", 
                                                   "CMD_FILTER_AXIS", 
                                                   "CMD_FILTER_POINT", 
                                                   "CMD_FILTER_SKETCH", 
                                                   "CMD_FILTER_SKETCHXYZ", 
                                                   "CMD_FILTER_DIMENSION", 
                                                   "CMD_FILTER_ANNOTATION", 
                                                   "CMD_FILTER_REDLINE"});
            toolArray[1] = null;
            toolArray[2] = "EQUATION";
            toolArray[3] = null;
            toolArray[4] = "CMD_MEASUREMENTTOOL";
            toolArray[5] = "CMD_PHYSICAL_PROPERTIES";
            toolArray[6] = "CMD_DESIGN_CHECK_BODY";
            toolArray[7] = "STR_CHECK_SURFACE";
            toolArray[8] = null;
            toolArray[9] = "AUTO_REGENERATE";
            toolArray[10] = null;
            toolArray[11] = "SHOW_LOG_WINDOW";
            toolArray[12] = "REPLAY_SESSION";
            toolArray[13] = null;
            toolArray[14] = "LOADED_ADDONS";
            toolArray[15] = "OPEN_ADD_ON_MANAGER";
            toolArray[16] = null;
            toolArray[17] = "PROFILE_OPTIONS";
            //section record 9 "Workspace"
            smMainSections[8] = new com.renvonix.utils.NameValuePair("WORKSPACE", 
                                                                   new object[12]);
            // Twelve slots, 0 to 11. Only the split choices form a sub-list.
            object[] workspaceArray = ((object[])(
                                          ((com.renvonix.utils.NameValuePair)(
                                           smMainSections[8])).getValue()));
            workspaceArray[0] = "OPEN_COMMANDCENTER";
            workspaceArray[1] = null;
            workspaceArray[2] = new com.renvonix.utils.NameValuePair(
                                                                "SPLIT", 
                                   new object[] { "NO_SPLIT", 
                                                  "SPLIT_HORIZONTAL", 
                                                  "SPLIT_VERTICAL", 
                                                  "SPLIT_BOTH_WAYS"});
            workspaceArray[3] = "ARRANGE";
            workspaceArray[4] = null;
            // Six window slots, OPENED_WINDOW_0 to OPENED_WINDOW_5, followed by WINDOW_LIST. Only
            // the command center, split and arrange entries appear in the window command category.
            workspaceArray[5] = "OPENED_WINDOW_0";
            workspaceArray[6] = "OPENED_WINDOW_1";
            workspaceArray[7] = "OPENED_WINDOW_2";
            workspaceArray[8] = "OPENED_WINDOW_3";
            workspaceArray[9] = "OPENED_WINDOW_4";
            workspaceArray[10] = "OPENED_WINDOW_5";
            workspaceArray[11] = "WINDOW_LIST";
            //section record 10 "Help"
            smMainSections[9] = new com.renvonix.utils.NameValuePair("HELP", 
                                                                   new object[] { 
                               "HELPITEM", 
                               "TUTORIALS", 
                               "RENVONIX_FORUM", 
                               "RENVONIX_STORE", 
                               "ABOUT"});
            // sheet metal sections first, then the standard ones
            int objToCopy1L = smMainSections.Length;
            // For example, ten sheet metal sections and eight base sections give a total of 18.
            // Indexes 0 to 9 then take the new sections and 10 to 17 the base ones.
            int objToCopy2L = d4SMStandardMenu.Length;
            int totSizet = objToCopy2L + objToCopy1L;
            object[] myNVP;
            // Both lengths are zero or more, so the sum can fall below zero only if it overflows
            // int. In that case a NegativeArraySizeException is thrown instead of allocating an
            // array.
            if ((totSizet < 0)) {
                throw new java.lang.NegativeArraySizeException();
            }
            else {
                myNVP = new object[totSizet];
            }
            // The new sections are copied first, so they occupy the lowest indexes of the result.
            for (int i1cnt= 0; i1cnt < smMainSections.Length ;i1cnt++) {
                myNVP[i1cnt] = smMainSections[i1cnt];
            }
            // Each base entry is shifted up by the count of new sections. With ten sections, base
            // entry 0 lands at index 10.
            for (int i2cnt= 0; i2cnt < d4SMStandardMenu.Length ;i2cnt++) {
                myNVP[(i2cnt + smMainSections.Length)] = d4SMStandardMenu[i2cnt];
            }
            // A new array is returned on every call, so callers do not share one result array.
            return myNVP;
        }
        
        /// <summary>
        /// Builds twenty popup pairs and returns a new array with them ahead of the base profile's
        /// pairs. Each pair's name is a type name obtained through
        /// java.lang.Class.FromType(typeof(...)).getName(). Each value is a string[], so entries
        /// can only be command names or nulls, never nested sub-lists as in the main menu.
        /// </summary>
        public override com.renvonix.utils.NameValuePair[] getStandardPopups() {
            com.renvonix.utils.NameValuePair[] d4SMStandardPopups;
            // As in the menu, the base array is only read for the merge. It must not be null,
            // because its Length is read.
            d4SMStandardPopups = base.getStandardPopups();
            com.renvonix.utils.NameValuePair[] smNewContextMenus;
            // Fixed at twenty, slots 0 to 19, all filled below. A new popup type needs this
            // raised, or its store throws IndexOutOfRangeException.
            int sizeOfsmNewContextMenus = 20;
            smNewContextMenus = new com.renvonix.utils.NameValuePair[sizeOfsmNewContextMenus];
            // The pair's name comes from a type object, not a string literal. If the referenced
            // type is renamed or moved, the name changes with it.
            smNewContextMenus[0] = new com.renvonix.utils.NameValuePair(
                                                                   java.lang.Class.FromType(
                                                                   typeof(com.renvonix.design.client.PartInstance)).
                                                                   getName(), 
                                                                   new string[] { 
                                                                       "SELECT_COLOR", 
                                                                       "CMD_PARAMETERS", 
                                                                       null, 
                                                                       "MAKE_DRAWING_OF_DESIGN"});
            // ConfigurationCategory is a nested type of DesignAdapterSponsorFactory. Its popup
            // holds a single command.
            smNewContextMenus[1] = new com.renvonix.utils.NameValuePair(
                                                                   java.lang.Class.FromType(
                                                                   typeof(com.renvonix.design.ui.DesignAdapterSponsorFactory.ConfigurationCategory)).
                                                                   getName(), 
                                                                   new string[] { 
                                                                       "PART_CONFIGURATION_COMMAND"});
            smNewContextMenus[2] = new com.renvonix.utils.NameValuePair(
                                                                   java.lang.Class.FromType(
                                                                   typeof(com.renvonix.design.client.DesignConfigurationInstance)).
                                                                   getName(), 
                                                                   new string[] { 
                                                                       "ACTIVATE_CONFIGURATION_COMMAND", 
                                                                       "LOCK_CONFIGURATION_COMMAND", 
                                                                       "UNLOCK_CONFIGURATION_COMMAND", 
                                                                       "MODIFY_SELECTION", 
                                                                       "RENAME", 
                                                                       "DELETE"});
            // IAssemblyExplodedView is written without a namespace. It therefore resolves through
            // this namespace or one of its enclosing namespaces, and the same holds for IMating,
            // IDesignState, IDesignSketch and DesignSectionView.
            smNewContextMenus[3] = new com.renvonix.utils.NameValuePair(
                                                                   java.lang.Class.FromType(
                                                                   typeof(IAssemblyExplodedView)).
                                                                   getName(), 
                                        new string[] { "EDIT_EXPLODEDVIEW", 
                                                       "EDIT_BASE_ASSEMBLY", 
                                                       "RENAME", 
                                                       "DUPLICATE_EXPLODEDVIEW", 
                                                       "DELETE"});
            smNewContextMenus[4] = new com.renvonix.utils.NameValuePair(
                                                                   java.lang.Class.FromType(
                                                                   typeof(com.renvonix.design.client.AssemblyInstance)).
                                                                   getName(), 
                               new string[] { "EDIT_PARTS_SUBASSEM_CONTEXT", 
                                              "EDIT_ROOT_ASSEMBLY", 
                                              "SELECT_COLOR"});
            smNewContextMenus[5] = new com.renvonix.utils.NameValuePair(
                                                                   java.lang.Class.FromType(
                                                                   typeof(IMating)).
                                                                   getName(), 
                                       new string[] { "MODIFY_SELECTION", 
                                                      "RENAME", 
                                                      "DELETE", 
                                                      null, 
                                                      "STATUS"});
            // The longest popup, eighteen entries. The four SET_MEMBER display commands mirror the
            // four shading modes of the view menu's DISPLAY_SETTING group.
            smNewContextMenus[6] = new com.renvonix.utils.NameValuePair(
                                                                   java.lang.Class.FromType(
                                                                   typeof(com.renvonix.design.client.InclusionInstance)).
                                                                   getName(), 
                               new string[] { "EDIT_PARTS_SUBASSEM_CONTEXT", 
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
                                              "MEASUREMENT_PROPERTIES"});
            // The state popup is the only one with EXPLODE_STATES, and it shares
            // CMD_FEATURE_COLOR_RIGHT_MENU with the surface popup.
            smNewContextMenus[7] = new com.renvonix.utils.NameValuePair(
                                                                   java.lang.Class.FromType(
                                                                   typeof(IDesignState)).
                                                                   getName(), 
                                       new string[] { "MODIFY_SELECTION", 
                                                      "SUPPRESS", 
                                                      "EXPLODE_STATES", 
                                                      "RENAME", 
                                                      "DELETE", 
                                                      null, 
                                                      "CMD_FEATURE_COLOR_RIGHT_MENU", 
                                                      null, 
                                                      "STATUS"});
            // The 2D sketch and 3D sketch popups carry the same six entries in the same order.
            smNewContextMenus[8] = new com.renvonix.utils.NameValuePair(
                                                                   java.lang.Class.FromType(
                                                                   typeof(IDesignSketch)).
                                                                   getName(), 
                                       new string[] { "MODIFY_SELECTION", 
                                                      "SUPPRESS", 
                                                      "RENAME", 
                                                      "DELETE", 
                                                      null, 
                                                      "STATUS"});
            smNewContextMenus[9] = new com.renvonix.utils.NameValuePair(
                                                                   java.lang.Class.FromType(
                                                                   typeof(com.renvonix.design.sketchXYZ.IDesignSketchXYZ)).
                                                                   getName(), 
                                       new string[] { "MODIFY_SELECTION", 
                                                      "SUPPRESS", 
                                                      "RENAME", 
                                                      "DELETE", 
                                                      null, 
                                                      "STATUS"});
            // The redline holder type comes from the engineering namespace. Its popup offers only
            // viewing and deletion.
            smNewContextMenus[10] = new com.renvonix.utils.NameValuePair(
                                                                    java.lang.Class.FromType(
                                                                    typeof(com.renvonix.engineering.IRedlineHolder)).
                                                                    getName(), 
                                        new string[] { "CMD_VIEW_SELECTION", 
                                                       "DELETE"});
            // The axis, plane and point popups share one ten-entry layout. They differ only in
            // slot 6, which holds that type's own creation command.
            smNewContextMenus[11] = new com.renvonix.utils.NameValuePair(
                                                                    java.lang.Class.FromType(
                                                                    typeof(com.renvonix.design.client.AxisInstance)).
                                                                    getName(), 
                                        new string[] { "MODIFY_SELECTION", 
                                                       "SUPPRESS", 
                                                       "HIDE_SELECTION", 
                                                       "RENAME", 
                                                       "DELETE", 
                                                       null, 
                                                       "AXIS", 
                                                       null, 
                                                       "MEASUREMENT_PROPERTIES", 
                                                       "STATUS"});
            smNewContextMenus[12] = new com.renvonix.utils.NameValuePair(
                                                                    java.lang.Class.FromType(
                                                                    typeof(com.renvonix.design.client.PlaneInstance)).
                                                                    getName(), 
                                         new string[] { "MODIFY_SELECTION", 
                                                      "SUPPRESS", 
                                                      "HIDE_SELECTION", 
                                                      "RENAME", 
                                                      "DELETE", 
                                                      null, 
                                                      "PLANE_GENERAL", 
                                                      null, 
                                                      "MEASUREMENT_PROPERTIES", 
                                                      "STATUS"});
            smNewContextMenus[13] = new com.renvonix.utils.NameValuePair(
                                                                    java.lang.Class.FromType(
                                                                    typeof(com.renvonix.design.client.PointInstance)).
                                                                    getName(), 
                                         new string[] { "MODIFY_SELECTION", 
                                                        "SUPPRESS", 
                                                        "HIDE_SELECTION", 
                                                        "RENAME", 
                                                        "DELETE", 
                                                        null, 
                                                        "INSERT_POINT", 
                                                        null, 
                                                        "MEASUREMENT_PROPERTIES", 
                                                        "STATUS"});
            // Twelve entries. The surface popup includes the surface check and the surface
            // properties command, neither of which appears in the other popups.
            smNewContextMenus[14] = new com.renvonix.utils.NameValuePair(
                                                                    java.lang.Class.FromType(
                                                                    typeof(com.renvonix.design.client.SurfaceInstance)).
                                                                    getName(), 
                               new string[] { "MODIFY_SELECTION", 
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
                                              "STATUS"});
            // The edge and face popups open with the same three creation commands. The face popup
            // also adds PLANE_GENERAL next to AXIS.
            smNewContextMenus[15] = new com.renvonix.utils.NameValuePair(
                                                                    java.lang.Class.FromType(
                                                                    typeof(com.renvonix.design.client.EdgeInstance)).
                                                                    getName(), 
                                         new string[] { "NEW_FILLET_EDGE", 
                                                      "NEW_CHAMFER_EDGE", 
                                                      "NEW_ACIS_DRAFT", 
                                                      null, 
                                                      "AXIS", 
                                                      null, 
                                                      "MEASUREMENT_PROPERTIES"});
            // The vertex popup offers a vertex chamfer and a point insert, separated by nulls.
            smNewContextMenus[16] = new com.renvonix.utils.NameValuePair(
                                                                    java.lang.Class.FromType(
                                                                    typeof(com.renvonix.design.client.VertexInstance)).
                                                                    getName(), 
                                         new string[] { "NEW_CHAMFER_VERTEX", 
                                                        null, 
                                                        "INSERT_POINT", 
                                                        null, 
                                                        "MEASUREMENT_PROPERTIES"});
            smNewContextMenus[17] = new com.renvonix.utils.NameValuePair(
                                                                    java.lang.Class.FromType(
                                                                    typeof(com.renvonix.design.client.FaceInstance)).
                                                                    getName(), 
                                         new string[] { "NEW_FILLET_EDGE", 
                                                        "NEW_CHAMFER_EDGE", 
                                                        "NEW_ACIS_DRAFT", 
                                                        null, 
                                                        "AXIS", 
                                                        "PLANE_GENERAL", 
                                                        null, 
                                                        "MEASUREMENT_PROPERTIES"});
            // The section view popup starts with CMD_VIEW_DESIGN_SECTION. The section views
            // category popup below offers only CMD_DESIGN_SECTION_VIEW.
            smNewContextMenus[18] = new com.renvonix.utils.NameValuePair(
                                                                    java.lang.Class.FromType(
                                                                    typeof(DesignSectionView)).
                                                                    getName(), 
                                        new string[] { 
                                                        "CMD_VIEW_DESIGN_SECTION", 
                                                        "MODIFY_SELECTION", 
                                                        "RENAME", 
                                                        "DELETE" });
            smNewContextMenus[19] = new com.renvonix.utils.NameValuePair(
                                                                    java.lang.Class.FromType(
                                                                    typeof(com.renvonix.design.ui.DesignAdapterSponsorFactory.SectionViewsCategory)).
                                                                    getName(), 
                                         new string[] { "CMD_DESIGN_SECTION_VIEW" });
            
            // sheet metal popups first, then the standard ones
            int objToCopy1L = smNewContextMenus.Length;
            // The same merge as in getStandardMenu, but typed as NameValuePair[]. With twenty new
            // pairs, base pair 0 lands at index 20.
            int objToCopy2L = d4SMStandardPopups.Length;
            int totSizet = objToCopy2L + objToCopy1L;
            com.renvonix.utils.NameValuePair[] myNVP;
            // Again, the sum of two array lengths is negative only after int overflow. That case
            // throws NegativeArraySizeException.
            if ((totSizet < 0)) {
                throw new java.lang.NegativeArraySizeException();
            }
            else {
                myNVP = new com.renvonix.utils.NameValuePair[totSizet];
            }
            for (int i1cnt= 0; i1cnt < smNewContextMenus.Length ;
                                                                  i1cnt++) {
                myNVP[i1cnt] = smNewContextMenus[i1cnt];
            }
            for (int i2cnt= 0; i2cnt < d4SMStandardPopups.Length ;i2cnt++) {
                myNVP[(i2cnt + smNewContextMenus.Length)] = d4SMStandardPopups[i2cnt];
            }
            // A new array is returned on every call.
            return myNVP;
        }
        
        /// <summary>
        /// Creates a new Profile on each call, mapping command names to integers. The integers are
        /// stored unchanged; nothing in this class reads or interprets them. It is virtual, and the
        /// constructor calls it through this.
        /// </summary>
        public virtual com.renvonix.utils.Profile getStandardShortcuts() {
            com.renvonix.utils.Profile stshorts;
            stshorts = new com.renvonix.utils.Profile();
            // The keys here match the menu command names, such as SELECTALL and COPY in the edit
            // section. A renamed command has to be renamed here too, or its shortcut entry stays
            // under the old key.
            stshorts.setValue("SELECTALL", 131137);
            stshorts.setValue("COPY", 131139);
            stshorts.setValue("OPEN_DESIGN", 131151);
            stshorts.setValue("SAVE_DESIGN", 131155);
            stshorts.setValue("PRINT_DESIGN", 131152);
            stshorts.setValue("PASTE", 131158);
            stshorts.setValue("PASTE_STAMPER", 131156);
            stshorts.setValue("CUT", 131160);
            stshorts.setValue("REDO", 131161);
            stshorts.setValue("UNDO", 131162);
            stshorts.setValue("DELETE", 46);
            stshorts.setValue("DESIGN_PROPERTIES", 262157);
            stshorts.setValue("PROFILE_OPTIONS", 196687);
            stshorts.setValue("SKETCH_MODE", 131147);
            stshorts.setValue("CUSTOM_ORIENTATIONS", 131157);
            stshorts.setValue("ROTATION_POINTS", 131154);
            stshorts.setValue("CMD_MEASUREMENTTOOL", 131149);
            stshorts.setValue("EQUATION", 131141);
            // TOGGLE_WORKSPACES, TOGGLE_WIREFRAME and CMD_SHOW_SELECTION_FILTERS appear nowhere
            // else in this class. A shortcut key does not need a menu or toolbar entry built here.
            stshorts.setValue("TOGGLE_WORKSPACES", 131081);
            stshorts.setValue("HELPITEM", 112);
            stshorts.setValue("PREVIOUS_VIEW", 114);
            stshorts.setValue("NEXT_VIEW", 115);
            // The sheet metal regeneration command is bound here under its _SM name, the same name
            // the feature menu uses.
            stshorts.setValue("REGENERATE_SM", 116);
            stshorts.setValue("ZOOM_FIT", 36);
            stshorts.setValue("HIDE_SELECTION", 131144);
            stshorts.setValue("TOGGLE_SKETCHES", 196683);
            stshorts.setValue("TOGGLE_ANNOTATIONS", 196673);
            stshorts.setValue("TOGGLE_SKETCH_DIMENSIONS", 196677);
            stshorts.setValue("TOGGLE_CONSTRAINTS", 196675);
            stshorts.setValue("TOGGLE_GRID", 196679);
            stshorts.setValue("TOGGLE_REDLINES", 196690);
            stshorts.setValue("TOGGLE_ALLREFS", 196688);
            stshorts.setValue("SAVE_DESIGN_AS", 196691);
            stshorts.setValue("SAVE_ALL", 196694);
            stshorts.setValue("TOGGLE_WIREFRAME", 196695);
            stshorts.setValue("CMD_TOGGLE_DOF_COLOR", 196686);
            stshorts.setValue("CMD_TOGGLE_DOF_CALLOUTS", 196693);
            stshorts.setValue("CMD_SHOW_SELECTION_FILTERS", 131142);
            stshorts.setValue("CMD_DESIGN_CHECK_BODY", 196680);
            //file new menu
            stshorts.setValue("FILE_NEW_PART", 196692);
            stshorts.setValue("FILE_NEW_SHEET_METAL_PART", 196684);
            stshorts.setValue("FILE_NEW_ASSEMBLY", 196674);
            stshorts.setValue("FILE_NEW_DRAWING", 196676);
            stshorts.setValue("FILE_NEW_BOM", 196685);
            //orient snap
            stshorts.setValue("RENVONIX_SNAP_TO_WORKING", 196698);
            stshorts.setValue("RENVONIX_SNAP_TO_ISO_WORKING", 196689);
            //standard views
            stshorts.setValue("CMD_ORIENT_FRONT", 131121);
            stshorts.setValue("CMD_ORIENT_BACK", 131122);
            stshorts.setValue("CMD_ORIENT_LEFT", 131123);
            stshorts.setValue("CMD_ORIENT_RIGHT", 131124);
            stshorts.setValue("CMD_ORIENT_TOP", 131125);
            stshorts.setValue("CMD_ORIENT_BOTTOM", 131126);
            stshorts.setValue("CMD_ORIENT_ISOMETRIC", 131127);
            // The Profile returned here is the one the constructor stores under the shortcuts key.
            return stshorts;
        }
        
        /// <summary>
        /// Items of the popup menu at the canvas.
        /// </summary>
        private object[] getCanvasPopups() {
            // A flat list with no nested pairs, stored as the canvas popup. Its sheet metal block
            // repeats the feature menu's grouping without CMD_INSERT_STOCK. SHOW_FEATURE,
            // EDIT_FEATURE, EDIT_FEATURE_SKETCH and ADVANCED_PICK appear only in this list.
            object[] smCanvasPopups;
            smCanvasPopups = new object[] { "SKETCH_MODE", null, 
                                            "MODIFY_SELECTION", 
                                            "ADVANCED_PICK", "HIDE_SELECTION", 
                                            "SELECT_COLOR", "DELETE", null, 
                                            "CMD_INSERT_CONTOUR_FLANGE", 
                                            "CMD_INSERT_FLANGE", 
                                            "CMD_INSERT_LOFTED_FLANGE", 
                                            "CMD_INSERT_CLOSED_CORNER", 
                                            "CMD_FORM_DIMPLE", 
                                            "CMD_EXTRUDE_CUT", null, 
                                            "CMD_CORNER_ROUND", 
                                            "CMD_CORNER_CHAMFER", 
                                            "CUT_HOLE_SM", null, 
                                            "CMD_UNBEND", "CMD_REBEND", 
                                            "CMD_UNFOLD", null, "GENERATE_TO_END_SM", 
                                         "CMD_DESIGN_LOOK_AT_VIEW", null, 
                                         "SHOW_FEATURE", "EDIT_FEATURE", 
                                         "EDIT_FEATURE_SKETCH", null, 
                                         "MEASUREMENT_PROPERTIES" };
            // The initializer creates a new array each time, so each call returns its own copy of
            // the list.
            return smCanvasPopups;
        }
        
        /// <summary>
        /// Default toolbars of the sheet metal environment with their
        /// docking settings and buttons.
        /// </summary>
        private com.renvonix.utils.Profile getStandardToolbars() 
        {
            // The outer Profile holds a "toolbars" entry listing toolbar names. Each toolbar's own
            // Profile is stored under its name. Each record carries the five inherited setting
            // keys plus a "buttons" array in the same nested form as the menus.
            com.renvonix.utils.Profile smStandardToolbars;
            smStandardToolbars = new com.renvonix.utils.Profile();
            // listing of toolbars
            smStandardToolbars.setValue("toolbars", 
                                        new string[] { 
                                                       "STANDARD_TOOLBAR", 
                                                       "PDF_PUBLISHING_TOOLBAR", 
                                                       "VIEW_TOOLBAR", 
                                                       "REDLINE_TOOLBAR", 
                                                       "INSPECTION_TOOLBAR", 
                                                       "SKETCH_TOOLBAR", 
                                                       "PART_MODELING_TOOLBAR", 
                                                       "FILTERS_TOOLBAR", 
                                                       "SHEET_METAL_MODELING_TOOLBAR", 
                                                       "ORIENT_TOOLBAR", 
                                                       "VISIBILITY_TOOLBAR", 
                                                       "SKETCH_OPTIONS_TOOLBAR"});
            //1st toolbar STANDARD_TOOLBAR
            com.renvonix.utils.Profile toolbarRecord;
            // Every toolbar record sets the same five keys, in the same order, before its buttons:
            // visible, dock, band break, band index and width.
            toolbarRecord = new com.renvonix.utils.Profile();
            // Flags are stored as java.lang.Boolean and numbers as java.lang.Integer objects, not
            // as C# bool or int.
            toolbarRecord.setValue(
                    TOOLBAR_VISIBLE_KEY,
                    java.lang.Boolean.TRUE);
            // The dock value is 1 here. Every toolbar in this method uses either 1 or 4.
            toolbarRecord.setValue(
                    TOOLBAR_DOCK_KEY,
                    new java.lang.Integer(1));
            toolbarRecord.setValue(
                    TOOLBAR_BANDBREAK_KEY,
                    java.lang.Boolean.FALSE);
            toolbarRecord.setValue(
                    TOOLBAR_BANDINDEX_KEY,
                    new java.lang.Integer(0));
            // The width values used in this method are 200, 350, 380 and 400. This toolbar alone
            // uses 350.
            toolbarRecord.setValue(
                    TOOLBAR_WIDTH_KEY,
                    new java.lang.Integer(350));
            // C# rejects an array whose declared length differs from its item count. Adding or
            // removing a button therefore means changing the 16 as well. The first button is a
            // pair named after the first of the five items it holds.
            toolbarRecord.setValue("buttons", 
                       new object[16] { 
                                      new com.renvonix.utils.NameValuePair("FILE_NEW_PART", 
                                           new object[5] {"FILE_NEW_PART", 
                                                          "FILE_NEW_SHEET_METAL_PART", 
                                                          "FILE_NEW_ASSEMBLY", 
                                                          "FILE_NEW_DRAWING", 
                                                          "FILE_NEW_BOM"}), 
                                                                       "OPEN_DESIGN", 
                                                                       "SAVE_DESIGN", 
                                                                       null, 
                                                                       "IMPORT_FILE", 
                                                                       "EXPORT_FILE", 
                                                                       null, 
                                                           "PRINT_DESIGN", 
                                                           null, "CUT", "COPY", 
                                                           "PASTE", "DELETE", 
                                                           null, "UNDO", 
                                                                       "REDO" });
            // The record is stored under the same name that the "toolbars" list uses for it.
            smStandardToolbars.setValue("STANDARD_TOOLBAR", toolbarRecord);
            //2nd toolbar VIEW_TOOLBAR
            toolbarRecord = new com.renvonix.utils.Profile();
            toolbarRecord.setValue(
                          TOOLBAR_VISIBLE_KEY,
                          java.lang.Boolean.TRUE);
            toolbarRecord.setValue(
                          TOOLBAR_DOCK_KEY,
                          new java.lang.Integer(1));
            toolbarRecord.setValue(
                          TOOLBAR_BANDBREAK_KEY,
                          java.lang.Boolean.FALSE);
            toolbarRecord.setValue(
                          TOOLBAR_BANDINDEX_KEY,
                          new java.lang.Integer(1));
            toolbarRecord.setValue(
                          TOOLBAR_WIDTH_KEY,
                          new java.lang.Integer(400));
            // Fifteen buttons built from the view menu's mode, zoom and projection commands.
            // ZOOM_SELECTION is left out, and PAN_MODE comes before SET_ROTATE_MODE, reversing the
            // menu order.
            toolbarRecord.setValue(
                          "buttons", 
                   new object[15] { "SET_SELECT_MODE", "PAN_MODE", 
                                     "SET_ROTATE_MODE", null, "ZOOM_MODE", 
                                     "ZOOM_RECTANGLE", "ZOOM_FIT", null, 
                                     "PREVIOUS_VIEW", "NEXT_VIEW", null, 
                                     "SET_ORTHOGRAPHIC", "SET_PERSPECTIVE", 
                                     null, "CMD_FAST_DISPLAY_MODE" });
            smStandardToolbars.setValue("VIEW_TOOLBAR", toolbarRecord);
            //3rd RedLine
            toolbarRecord = new com.renvonix.utils.Profile();
            toolbarRecord.setValue(
                          TOOLBAR_VISIBLE_KEY,
                          java.lang.Boolean.TRUE);
            toolbarRecord.setValue(
                          TOOLBAR_DOCK_KEY,
                          new java.lang.Integer(1));
            toolbarRecord.setValue(
                          TOOLBAR_BANDBREAK_KEY,
                          java.lang.Boolean.FALSE);
            toolbarRecord.setValue(
                          TOOLBAR_BANDINDEX_KEY,
                          new java.lang.Integer(3));
            toolbarRecord.setValue(
                          TOOLBAR_WIDTH_KEY,
                          new java.lang.Integer(200));
            // Six buttons, identical in name and order to the insert menu's INSERT_REDLINE
            // sub-list.
            toolbarRecord.setValue(
                          "buttons", 
                          new object[6] 
                                   { "REDLINE_FREEHAND", "REDLINE_CIRCLE", 
                                     "REDLINE_RECTANGLE", "REDLINE_NOTE", 
                                     "REDLINE_COLOR", "REDLINE_WIDTH" });
            smStandardToolbars.setValue("REDLINE_TOOLBAR", toolbarRecord);
            //4th INSPECTION_TOOLBAR
            toolbarRecord = new com.renvonix.utils.Profile();
            toolbarRecord.setValue(
                          TOOLBAR_VISIBLE_KEY,
                          java.lang.Boolean.TRUE);
            toolbarRecord.setValue(
                          TOOLBAR_DOCK_KEY,
                          new java.lang.Integer(1));
            toolbarRecord.setValue(
                          TOOLBAR_BANDBREAK_KEY,
                          java.lang.Boolean.FALSE);
            toolbarRecord.setValue(
                          TOOLBAR_BANDINDEX_KEY,
                          new java.lang.Integer(4));
            toolbarRecord.setValue(
                          TOOLBAR_WIDTH_KEY,
                          new java.lang.Integer(200));
            // Nine buttons joining insert menu commands with two measuring commands from the tools
            // menu.
            toolbarRecord.setValue("buttons", new object[9] { 
                                                             "PLANE_GENERAL", 
                                                             "AXIS", 
                                                             "INSERT_POINT", 
                                                             "INSERT_SURFACE", 
                                                             "PART_CONFIGURATION_COMMAND", 
                                                             "CMD_DESIGN_SECTION_VIEW", 
                                                             null, "CMD_MEASUREMENTTOOL", 
                                                             "CMD_PHYSICAL_PROPERTIES" });
            smStandardToolbars.setValue("INSPECTION_TOOLBAR", toolbarRecord);
            //5th SKETCH_TOOLBAR
            toolbarRecord = new com.renvonix.utils.Profile();
            toolbarRecord.setValue(
                          TOOLBAR_VISIBLE_KEY,
                          java.lang.Boolean.TRUE);
            // The sketch toolbar uses dock value 4 and sets band break to TRUE, unlike the first
            // four toolbars, which use 1 and FALSE.
            toolbarRecord.setValue(
                          TOOLBAR_DOCK_KEY,
                          new java.lang.Integer(4));
            toolbarRecord.setValue(
                          TOOLBAR_BANDBREAK_KEY,
                          java.lang.Boolean.TRUE);
            toolbarRecord.setValue(
                          TOOLBAR_BANDINDEX_KEY,
                          new java.lang.Integer(5));
            toolbarRecord.setValue(
                          TOOLBAR_WIDTH_KEY,
                          new java.lang.Integer(200));
            // The drop-down contents are built as locals first and wrapped in pairs in the buttons
            // array below. sketchLine pairs SKETCH_LINE with SKETCH_REF_LINE_POPUP_TOOLBAR, a name
            // that also appears in the sketch command category.
            object[] sketchLine = new object[2] { "SKETCH_LINE", 
                                                 "SKETCH_REF_LINE_POPUP_TOOLBAR" };
            // The toolbar groups figures that the menu keeps apart: the circle with the ellipse,
            // the arcs with the elliptic arc, and the rectangles with the polygon.
            object[] sketchCircle = new object[2] { "SKETCH_DRAG_CIRCLE", 
                                                   "SKETCH_ELLIPSE" };
            //array for SKETCH_CIRCLEARC 
            object[] sketchCircleArc = new object[4] { 
                                                       "SKETCH_CIRCLEARC_CENTER_START_END", 
                                                       "SKETCH_CIRCLEARC_THREEPOINT", 
                                                       "SKETCH_CIRCLEARC_TANGENT", 
                                                       "SKETCH_ELLIPSEARC" };
            object[] sketchRect = new object[3] { 
                                                  "SKETCH_RECTANGLE_TWOPOINT", 
                                                  "SKETCH_RECTANGLE_THREEPOINT", 
                                                  "SKETCH_POLYGON" };
            //array for SKETCH_BSPLINE 
            object[] sketchBSPLINE = new object[7] {"SKETCH_BSPLINE_CP", 
                                                     "SKETCH_BSPLINE_INTERP", 
                                                     null, 
                                                     "SKETCH_BSPLINE_MOD_CTRL_PT", 
                                                     "SKETCH_BSPLINE_MOD_CRV_PT", 
                                                     "SKETCH_BSPLINE_MOD_INS_KNOT", 
                                                     "SKETCH_BSPLINE_MOD_REM_KNOT"};
            // Only items 0 and 2 of this array are read, when the buttons array is built below.
            // The nulls around them on the toolbar are written into that array directly.
            object[] sketchScrap = new object[] {"SKETCH_NODE", 
                                                  null, 
                                                  "DIRECT_COORDINATE_ENTRY", 
                                                  null};
            // The menu's fourteen constraints in exactly reverse order. The pair wrapping them is
            // named SKETCH_CONSTRAINTS_PARALLEL, which is the last item here.
            object[] sketchModeConstraints = new object[14] { 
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
                                  "SKETCH_CONSTRAINTS_PARALLEL"};
            // Twenty-four entries; the 24 must match the item count. In every toolbar pair built
            // in this method, the pair's name is one of its own items, unlike the menus, where a
            // sub-list's name is a group label. For example, the shape pair is named
            // SKETCH_SHAPE_ROUND, its first item.
            toolbarRecord.setValue(
                          "buttons", 
                new object[24] { new com.renvonix.utils.NameValuePair( 
                                       "SKETCH_MODE", 
                                       new object[] {"SKETCH_MODE", "CMD_SKETCH3D_MODE"}), 
                                       "SELECT_SKETCH", 
                                       null, 
                                       new com.renvonix.utils.NameValuePair(
                                       "SKETCH_CONSTRAINTS_PARALLEL", 
                                       sketchModeConstraints), 
                                       "SKETCH_QUICK_DIMENSION", 
                                       null, 
                                       new com.renvonix.utils.NameValuePair(
                                       "SKETCH_LINE", sketchLine), 
                                       new com.renvonix.utils.NameValuePair(
                                       "SKETCH_DRAG_CIRCLE", sketchCircle), 
                                       new com.renvonix.utils.NameValuePair(
                                       "SKETCH_CIRCLEARC_CENTER_START_END", 
                                       sketchCircleArc), 
                                       new com.renvonix.utils.NameValuePair(
                                       "SKETCH_RECTANGLE_TWOPOINT", sketchRect), 
                                       new com.renvonix.utils.NameValuePair(
                                       "SKETCH_BSPLINE_CP", sketchBSPLINE), 
                                       sketchScrap[0], 
										null, 
										sketchScrap[2],
										null,
										new com.renvonix.utils.NameValuePair(
                                       "TRIM_SKETCH", 
                                       new object[2] {"SKETCH_EXTEND", "TRIM_SKETCH"}), 
                                       new com.renvonix.utils.NameValuePair(
                                       "SKETCH_FILLET", 
                                       new object[2] { "SKETCH_FILLET", "SKETCH_CHAMFER" }), 
                                       new com.renvonix.utils.NameValuePair(
                                       "SKETCH_LINEAR_PATTERN", 
                                       new object[2] { "SKETCH_LINEAR_PATTERN", 
                                                       "SKETCH_CIRCULAR_PATTERN" }), 
                                       new com.renvonix.utils.NameValuePair(
                                       "SKETCH_SHAPE_ROUND", 
                                       new object[7] { 
                                                       "SKETCH_SHAPE_ROUND", 
                                                       "SKETCH_SHAPE_SQUARE", 
                                                       "SKETCH_SHAPE_OBROUND", 
                                                       "SKETCH_SHAPE_RECTANGLE", 
                                                       "SKETCH_SHAPE_RECTANGLEWITHR", 
                                                       "SKETCH_SHAPE_SINGLED", 
                                                       "SKETCH_SHAPE_DOUBLED" }), 
                                       "SKETCH_SHAPE_TEXT", null, 
                                       "OFFSET_SKETCH", "MIRROR_SKETCH", 
                                       "SKETCH_PROJECT"
                                       });
            smStandardToolbars.setValue("SKETCH_TOOLBAR", toolbarRecord);
            //6th Part Modeling
            toolbarRecord = new com.renvonix.utils.Profile();
            // The part modeling toolbar is hidden by default: visible is FALSE, though it still
            // has dock, band and width values.
            toolbarRecord.setValue(
                          TOOLBAR_VISIBLE_KEY,
                          java.lang.Boolean.FALSE);
            toolbarRecord.setValue(
                          TOOLBAR_DOCK_KEY,
                          new java.lang.Integer(4));
            toolbarRecord.setValue(
                          TOOLBAR_BANDBREAK_KEY,
                          java.lang.Boolean.TRUE);
            toolbarRecord.setValue(
                          TOOLBAR_BANDINDEX_KEY,
                          new java.lang.Integer(6));
            toolbarRecord.setValue(
                          TOOLBAR_WIDTH_KEY,
                          new java.lang.Integer(380));
            // Twenty-two entries that pair each boss operation with its cut counterpart, instead
            // of grouping all bosses and all cuts as the menu does. CHAMFER_EDGE and CUT_SHELL
            // appear here and in the feature command category but not in the menu.
            object[] partFeatures1 = new object[22] { 
                                  "BOSS_EXTRUDE", "CUT_EXTRUDE", null, 
                                  "BOSS_REVOLVE", "CUT_REVOLVE", null, 
                                  "BOSS_LOFT", "CUT_LOFT", null, 
                                  "BOSS_SWEEP", "CUT_SWEEP", null, 
                                  new com.renvonix.utils.NameValuePair(
                                  "CMD_BOOLEAN_UNITE", 
                                  new object[3] { "CMD_BOOLEAN_UNITE", 
                                                  "CMD_BOOLEAN_SUBTRACT", 
                                                  "CMD_BOOLEAN_INTERSECT" }), 
                                  null, "CMD_TRIM_MODEL", 
                                  "CMD_THICKEN_SURFACE", null, 
                                  "FILLET_EDGE", "CHAMFER_EDGE", null, 
                                  "CUT_SHELL", "ACIS_DRAFT" };
            // The buttons array is built as a local first and then stored. The resulting record
            // has the same form as the inline arrays of the other toolbars.
            toolbarRecord.setValue("buttons", partFeatures1);
            smStandardToolbars.setValue("PART_MODELING_TOOLBAR", toolbarRecord);
            //7th selection filters
            toolbarRecord = new com.renvonix.utils.Profile();
            // The filter toolbar is hidden by default, and docks with value 1 while starting a new
            // band.
            toolbarRecord.setValue(
                          TOOLBAR_VISIBLE_KEY,
                          java.lang.Boolean.FALSE);
            toolbarRecord.setValue(
                          TOOLBAR_DOCK_KEY,
                          new java.lang.Integer(1));
            toolbarRecord.setValue(
                          TOOLBAR_BANDBREAK_KEY,
                          java.lang.Boolean.TRUE);
            toolbarRecord.setValue(
                          TOOLBAR_BANDINDEX_KEY,
                          new java.lang.Integer(7));
            toolbarRecord.setValue(
                          TOOLBAR_WIDTH_KEY,
                          new java.lang.Integer(200));
            // The same seven solid filters, in the same order, as the menu's CMD_FILTER_SOLID
            // group. The pair below takes its name from the third item.
            object[] fileTopo1 = new object[7] { "CMD_FILTER_FEATURE", 
                                                 "CMD_FILTER_TOPOLOGY", 
                                                 "CMD_FILTER_DEFAULT_TOPOLOGY", 
                                                 "CMD_FILTER_FACE", 
                                                 "CMD_FILTER_EDGE", 
                                                 "CMD_FILTER_VERTEX", 
                                                 "CMD_FILTER_SOLID_NONE" };
            // The same seven surface filters, in the same order, as the menu's CMD_FILTER_SURFACES
            // group. The pair takes its name from the third item, as the solid one does.
            object[] fileTopo2 = new object[7] {"CMD_FILTER_SURFACE", 
                                                 "CMD_FILTER_SURFACE_TOPOLOGY", 
                                                 "CMD_FILTER_DEFAULT_SURFACE_TOPOLOGY", 
                                                 "CMD_FILTER_SURFACE_FACE", 
                                                 "CMD_FILTER_SURFACE_EDGE", 
                                                 "CMD_FILTER_SURFACE_VERTEX", 
                                                 "CMD_FILTER_SURFACE_NONE"};
            // Ten buttons. After the two drop-downs, the single filters come in a different order
            // from the tools menu, which starts with plane, axis and point.
            toolbarRecord.setValue(
                          "buttons", 
                          new object[10] { new com.renvonix.utils.NameValuePair(
                                               "CMD_FILTER_DEFAULT_TOPOLOGY", fileTopo1), 
                                           new com.renvonix.utils.NameValuePair(
                                               "CMD_FILTER_DEFAULT_SURFACE_TOPOLOGY", fileTopo2), 
                                          "CMD_FILTER_SKETCH", 
                                          "CMD_FILTER_SKETCHXYZ", 
                                          "CMD_FILTER_DIMENSION", 
                                          "CMD_FILTER_ANNOTATION", 
                                          "CMD_FILTER_AXIS", 
                                          "CMD_FILTER_PLANE", 
                                          "CMD_FILTER_POINT", 
                                          "CMD_FILTER_REDLINE" });
            smStandardToolbars.setValue("FILTERS_TOOLBAR", toolbarRecord);
            //8th toolbar SHEET_METAL_MODELING_TOOLBAR
            toolbarRecord = new com.renvonix.utils.Profile();
            // The sheet metal toolbar is shown by default, with dock value 4 and a band break.
            toolbarRecord.setValue(
                          TOOLBAR_VISIBLE_KEY,
                          java.lang.Boolean.TRUE);
            toolbarRecord.setValue(
                          TOOLBAR_DOCK_KEY,
                          new java.lang.Integer(4));
            toolbarRecord.setValue(
                          TOOLBAR_BANDBREAK_KEY,
                          java.lang.Boolean.TRUE);
            toolbarRecord.setValue(
                          TOOLBAR_BANDINDEX_KEY,
                          new java.lang.Integer(8));
            toolbarRecord.setValue(
                          TOOLBAR_WIDTH_KEY,
                          new java.lang.Integer(380));
            // Twenty-one entries. EQUATION is the only command from outside the feature menu, and
            // the closing pair joins GENERATE_TO_END_SM with REGENERATE_SM as one drop-down.
            toolbarRecord.setValue(
                  "buttons", 
                  new object[21] {"CMD_INSERT_STOCK", 
                                   "CMD_INSERT_CONTOUR_FLANGE", null, 
                                   "CMD_INSERT_FLANGE", 
                                   "CMD_INSERT_LOFTED_FLANGE", 
                                   "CMD_INSERT_CLOSED_CORNER", 
                                   "CMD_FORM_DIMPLE", "CMD_EXTRUDE_CUT", null, 
                                   "CMD_CORNER_ROUND", "CMD_CORNER_CHAMFER", 
                                   "CUT_HOLE_SM", "CATALOG_FEATURE_SM", null, 
                                   "CMD_UNBEND", "CMD_REBEND", "CMD_UNFOLD", 
                                   null, "EQUATION", null, 
                                    new com.renvonix.utils.NameValuePair(
                                        "GENERATE_TO_END_SM", 
                                        new object[2] { "GENERATE_TO_END_SM", 
                                                        "REGENERATE_SM" })});
            smStandardToolbars.setValue("SHEET_METAL_MODELING_TOOLBAR", 
                                        toolbarRecord);
            //9th toolbar ORIENT_TOOLBAR
            toolbarRecord = new com.renvonix.utils.Profile();
            // The orient toolbar is hidden by default.
            toolbarRecord.setValue(
                          TOOLBAR_VISIBLE_KEY,
                          java.lang.Boolean.FALSE);
            toolbarRecord.setValue(
                          TOOLBAR_DOCK_KEY,
                          new java.lang.Integer(1));
            toolbarRecord.setValue(
                          TOOLBAR_BANDBREAK_KEY,
                          java.lang.Boolean.FALSE);
            toolbarRecord.setValue(
                          TOOLBAR_BANDINDEX_KEY,
                          new java.lang.Integer(9));
            toolbarRecord.setValue(
                          TOOLBAR_WIDTH_KEY,
                          new java.lang.Integer(200));
            // Seventeen buttons. The two roll commands appear only here and in the view command
            // category.
            toolbarRecord.setValue(
                          "buttons", 
                              new object[17] { "CMD_ORIENT_FRONT", 
                                               "CMD_ORIENT_BACK", 
                                               "CMD_ORIENT_LEFT", 
                                               "CMD_ORIENT_RIGHT", 
                                               "CMD_ORIENT_TOP", 
                                               "CMD_ORIENT_BOTTOM", 
                                               "CMD_ORIENT_ISOMETRIC", null, 
                                               "CMD_ROLL_COUNTER_CLOCKWISE", 
                                               "CMD_ROLL_CLOCKWISE", null, 
                                               "RENVONIX_SNAP_TO_WORKING", 
                                               "RENVONIX_SNAP_TO_ISO_WORKING", 
                                               "CMD_DESIGN_LOOK_AT_VIEW", null, 
                                               "CUSTOM_ORIENTATIONS", 
                                               "ROTATION_POINTS"});
            smStandardToolbars.setValue("ORIENT_TOOLBAR", toolbarRecord);
            //10th toolbar SKETCH3D_TOOLBAR
            toolbarRecord = new com.renvonix.utils.Profile();
            // The 3D sketch toolbar is hidden by default, with dock value 4 and no band break.
            toolbarRecord.setValue(
                          TOOLBAR_VISIBLE_KEY,
                          java.lang.Boolean.FALSE);
            toolbarRecord.setValue(
                          TOOLBAR_DOCK_KEY,
                          new java.lang.Integer(4));
            toolbarRecord.setValue(
                          TOOLBAR_BANDBREAK_KEY,
                          java.lang.Boolean.FALSE);
            toolbarRecord.setValue(
                          TOOLBAR_BANDINDEX_KEY,
                          new java.lang.Integer(9));
            toolbarRecord.setValue(
                          TOOLBAR_WIDTH_KEY,
                          new java.lang.Integer(200));
            // The eight 3D constraints in the same order as the 3D sketch menu. The pair below is
            // named after the fifth one, CMD_SKETCH3D_CONSTRAINT_COINCIDENT.
            object[] sketchConstraintsStg1 = new object[8] { 
                                "CMD_SKETCH3D_CONSTRAINT_PARALLEL", 
                                "CMD_SKETCH3D_CONSTRAINT_PERPENDICULAR", 
                                "CMD_SKETCH3D_CONSTRAINT_TANGENT_CONTINUOUS", 
                                "CMD_SKETCH3D_CONSTRAINT_TANGENT", 
                                "CMD_SKETCH3D_CONSTRAINT_COINCIDENT", 
                                "CMD_SKETCH3D_CONSTRAINT_COLLINEAR", 
                                "CMD_SKETCH3D_CONSTRAINT_DIRECTION", 
                                "CMD_SKETCH3D_CONSTRAINT_ANCHOR" };
            // Eighteen entries. The first pair holds the same two mode commands as the sketch
            // toolbar's first pair, but is named CMD_SKETCH3D_MODE instead of SKETCH_MODE. The
            // spline pair adds the interpolation-point command, which the menu lists as a separate
            // slot.
            toolbarRecord.setValue(
                          "buttons", 
                          new object[18] { new com.renvonix.utils.NameValuePair(
                                               "CMD_SKETCH3D_MODE", 
                                               new object[2] { "SKETCH_MODE", 
                                                               "CMD_SKETCH3D_MODE" }), 
                                           "CMD_SKETCH3D_EDIT", null,
                                           new com.renvonix.utils.NameValuePair(
                                               "CMD_SKETCH3D_CONSTRAINT_COINCIDENT", 
                                               sketchConstraintsStg1), 
                                           "CMD_SKETCH3D_DIMENSION", 
                                           null, 
                                           new com.renvonix.utils.NameValuePair(
                                               "CMD_SKETCH3D_LINE", 
                                               new object[2] { "CMD_SKETCH3D_LINE", 
                                                               "CMD_SKETCH3D_REFERENCE_LINE" }), 
                                           new com.renvonix.utils.NameValuePair(
                                               "CMD_SKETCH3D_CIRCULEARC_CSE", 
                                               new object[3] { "CMD_SKETCH3D_CIRCULEARC_CSE", 
                                                               "CMD_SKETCH3D_CIRCULEARC_SER", 
                                                               "CMD_SKETCH3D_CIRCULEARC_TSE" }), 
                                           new com.renvonix.utils.NameValuePair(
                                               "CMD_SKETCH3D_SPLINE", 
                                               new object[2] { "CMD_SKETCH3D_SPLINE", 
                                                               "CMD_SKETCH3D_SPLINE_INSERT_INTERP_PNT" }), 
                                           "CMD_SKETCH3D_NODE", 
                                           null, 
                                           "CMD_SKETCH3D_DCE", 
                                           "CMD_SKETCH3D_CCS", 
                                           "CMD_SKETCH3D_ROTATE_PLANE", 
                                           "CMD_SKETCH3D_ELEVATE", 
                                           "CMD_SKETCH3D_ELEVATION", 
                                           null, 
                                           "CMD_SKETCH3D_FILLET" });
            // The record is stored under SKETCH3D_TOOLBAR, like each record above is stored under
            // its own toolbar name.
            smStandardToolbars.setValue("SKETCH3D_TOOLBAR", toolbarRecord);
            //11th visibility options
            toolbarRecord = new com.renvonix.utils.Profile();
            // The visibility toolbar is hidden by default.
            toolbarRecord.setValue(
                          TOOLBAR_VISIBLE_KEY,
                          java.lang.Boolean.FALSE);
            toolbarRecord.setValue(
                          TOOLBAR_DOCK_KEY,
                          new java.lang.Integer(1));
            toolbarRecord.setValue(
                          TOOLBAR_BANDBREAK_KEY,
                          java.lang.Boolean.TRUE);
            toolbarRecord.setValue(
                          TOOLBAR_BANDINDEX_KEY,
                          new java.lang.Integer(10));
            toolbarRecord.setValue(
                          TOOLBAR_WIDTH_KEY,
                          new java.lang.Integer(200));
            // Nineteen buttons. The pair named SET_SHADED holds the four shading modes without the
            // menu's null, and SET_SILHOUETTE_EDGES follows as its own button.
            toolbarRecord.setValue("buttons", 
                           new object[19] { "TOGGLE_DESIGN_EXPLORER", null, 
                                            new com.renvonix.utils.NameValuePair(
                                                "SET_SHADED", 
                                                new object[4] { "SET_WIREFRAME", 
                                                                "SET_SHADED", 
                                                                "SET_SHADED_WITH_BORDERS", 
                                                                "SET_SHADED_WITH_EDGES" }), 
                                            "SET_SILHOUETTE_EDGES", null, 
                                            "TOGGLE_ALLREFS", 
                                            "TOGGLE_COORDINATE_SYSTEM", 
                                            "TOGGLE_ORIENTATION_GLYPH", 
                                            "TOGGLE_PLANES", 
                                            "TOGGLE_AXES", 
                                            "TOGGLE_POINTS", 
                                            "TOGGLE_SURFACES", null, 
                                            "TOGGLE_ANNOTATIONS", 
                                            "TOGGLE_REDLINES", 
                                            "TOGGLE_SKETCHES", null, 
                                            "TOGGLE_SKETCH_DIMENSIONS", 
                                            "TOGGLE_CONSTRAINTS"});
            smStandardToolbars.setValue("VISIBILITY_TOOLBAR", toolbarRecord);
            //12th Sketch options
            toolbarRecord = new com.renvonix.utils.Profile();
            // The sketch options toolbar is shown by default, with band index 30.
            toolbarRecord.setValue(
                          TOOLBAR_VISIBLE_KEY,
                          java.lang.Boolean.TRUE);
            toolbarRecord.setValue(
                          TOOLBAR_DOCK_KEY,
                          new java.lang.Integer(1));
            toolbarRecord.setValue(
                          TOOLBAR_BANDBREAK_KEY,
                          java.lang.Boolean.TRUE);
            toolbarRecord.setValue(
                          TOOLBAR_BANDINDEX_KEY,
                          new java.lang.Integer(30));
            toolbarRecord.setValue(
                          TOOLBAR_WIDTH_KEY,
                          new java.lang.Integer(200));
            // Fourteen buttons. SNAP_GRID and GRID_OPTIONS appear only here and in the view
            // command category, not in any menu built in this class.
            toolbarRecord.setValue(
                          "buttons", 
                          new object[14] { "SKETCH_ANALYZE", 
                                           "SKETCH_CONVERT_PRIMITIVE_REGULAR", 
                                           "SKETCH_CONVERT_PRIMITIVE_CONSTRUCTION", 
                                           null, "PASTE_STAMPER", null, 
                                           "CMD_TOGGLE_DOF_COLOR", 
                                           "CMD_TOGGLE_DOF_CALLOUTS", null, 
                                           "TOGGLE_REAL_TIME_DIMENSION", null, 
                                           "TOGGLE_GRID", "SNAP_GRID", 
                                           "GRID_OPTIONS"});
            smStandardToolbars.setValue("SKETCH_OPTIONS_TOOLBAR", toolbarRecord);
            //13th PDF Publishing
            toolbarRecord = new com.renvonix.utils.Profile();
            // The PDF publishing toolbar is shown by default, with band index 20 and no band
            // break.
            toolbarRecord.setValue(
                          TOOLBAR_VISIBLE_KEY,
                          java.lang.Boolean.TRUE);
            toolbarRecord.setValue(
                          TOOLBAR_DOCK_KEY,
                          new java.lang.Integer(1));
            toolbarRecord.setValue(
                          TOOLBAR_BANDBREAK_KEY,
                          java.lang.Boolean.FALSE);
            toolbarRecord.setValue(
                          TOOLBAR_BANDINDEX_KEY,
                          new java.lang.Integer(20));
            toolbarRecord.setValue(
                          TOOLBAR_WIDTH_KEY,
                          new java.lang.Integer(200));
            // The three publishing commands, in the same order as the file menu's publishing
            // group.
            toolbarRecord.setValue("buttons", 
                               new object[3] { "CMD_PUBLISH_TO_PDF_FILE", 
                                               "CMD_CONTINUE_PUBLISHING", 
                                               "CMD_PUBLISH_TO_HTML"});
            smStandardToolbars.setValue("PDF_PUBLISHING_TOOLBAR", toolbarRecord);
            // This is the Profile the constructor stores under the toolbars key.
            return smStandardToolbars;
        }
        
        /// <summary>
        /// Builds a new map on each call, with ten category keys, one for each main menu section
        /// from file to help. Each value is a flat string array with no nulls and no nested pairs,
        /// so sub-lists from the menus and toolbars are spelled out item by item.
        /// </summary>
        public virtual com.fenvovio.jgl.HashMap getFeatures() {
            com.fenvovio.jgl.HashMap smFeaturesMap;
            smFeaturesMap = new com.fenvovio.jgl.HashMap();
            // Sixteen file commands. The five FILE_NEW items are listed one by one, and the
            // recent-file entries and CLOSE_WINDOW are not included.
            smFeaturesMap.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_SHEETMETAL_FILE", 
                              new string[] {
                                           "FILE_NEW_PART", 
                                           "FILE_NEW_SHEET_METAL_PART", 
                                           "FILE_NEW_ASSEMBLY", 
                                           "FILE_NEW_DRAWING", 
                                           "FILE_NEW_BOM", 
                                           "OPEN_DESIGN", "SAVE_DESIGN", 
                                           "SAVE_DESIGN_AS", "SAVE_ALL", 
                                           "IMPORT_FILE", "EXPORT_FILE", 
                                           "CMD_PUBLISH_TO_PDF_FILE", 
                                           "CMD_CONTINUE_PUBLISHING", 
                                           "CMD_PUBLISH_TO_HTML", "PRINT_DESIGN", 
                                           "DESIGN_PROPERTIES"});
            // Nine edit commands. SELECT_COLOR, MODIFY_SELECTION, SUPPRESS and the feature color
            // command from the edit menu are not included.
            smFeaturesMap.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_SHEETMETAL_EDIT", 
                              new string[] {
                                           "UNDO", "REDO", 
                                           "CUT", "COPY", "PASTE", 
                                           "PASTE_STAMPER", "DELETE", 
                                           "SELECTALL", "HIDE_SELECTION"});
            // The view category also covers commands with no main menu entry here: the seven
            // orientations, the two roll commands, SNAP_GRID and GRID_OPTIONS.
            smFeaturesMap.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_SHEETMETAL_VIEW", 
                              new string[] {
                                           "SET_SELECT_MODE", "SET_ROTATE_MODE", 
                                           "PAN_MODE", "ZOOM_MODE", "ZOOM_SELECTION", 
                                           "ZOOM_RECTANGLE", "ZOOM_FIT", 
                                           "RENVONIX_SNAP_TO_WORKING", 
                                           "RENVONIX_SNAP_TO_ISO_WORKING", 
                                           "CMD_DESIGN_LOOK_AT_VIEW", 
                                           "PREVIOUS_VIEW", "NEXT_VIEW", 
                                           "CUSTOM_ORIENTATIONS", 
                                           "CMD_ORIENT_FRONT", "CMD_ORIENT_BACK", 
                                           "CMD_ORIENT_LEFT", "CMD_ORIENT_RIGHT", 
                                           "CMD_ORIENT_TOP", "CMD_ORIENT_BOTTOM", 
                                           "CMD_ORIENT_ISOMETRIC", 
                                           "CMD_ROLL_COUNTER_CLOCKWISE", 
                                           "CMD_ROLL_CLOCKWISE", "ROTATION_POINTS", 
                                           "SET_ORTHOGRAPHIC", "SET_PERSPECTIVE", 
                                           "CMD_FAST_DISPLAY_MODE", "SET_WIREFRAME", 
                                           "SET_SHADED", "SET_SHADED_WITH_BORDERS", 
                                           "SET_SHADED_WITH_EDGES", 
                                           "SET_SILHOUETTE_EDGES", 
                                           "TOGGLE_DESIGN_EXPLORER", 
                                           "TOGGLE_ALLREFS", "TOGGLE_COORDINATE_SYSTEM", 
                                           "TOGGLE_ORIENTATION_GLYPH", 
                                           "TOGGLE_PLANES", "TOGGLE_AXES", 
                                           "TOGGLE_POINTS", "TOGGLE_SURFACES", 
                                           "TOGGLE_ANNOTATIONS", 
                                           "TOGGLE_REDLINES", 
                                           "TOGGLE_SKETCHES", "TOGGLE_GRID", 
                                           "TOGGLE_SKETCH_DIMENSIONS", 
                                           "TOGGLE_REAL_TIME_DIMENSION", 
                                           "TOGGLE_CONSTRAINTS", 
                                           "CMD_SKETCH3D_SHOW_GUIDES", 
                                           "CMD_SKETCH3D_SHOW_CCS_GLYPH", 
                                           "CMD_TOGGLE_DOF_COLOR", 
                                           "CMD_TOGGLE_DOF_CALLOUTS", "SNAP_GRID", 
                                           "GRID_OPTIONS", "SELECT_TOOLBARS", 
                                           "CUSTOM_TOOLBARS"});
            // Twelve insert commands, with the redline sub-list flattened in. The annotation
            // sub-list is not included.
            smFeaturesMap.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_SHEETMETAL_INSERT", 
                              new string[] {
                                           "PLANE_GENERAL", "AXIS", 
                                           "INSERT_POINT", "CMD_DESIGN_SECTION_VIEW", 
                                           "REDLINE_FREEHAND", "REDLINE_CIRCLE", 
                                           "REDLINE_RECTANGLE", "REDLINE_NOTE", 
                                           "REDLINE_COLOR", "REDLINE_WIDTH", 
                                           "INSERT_SURFACE", 
                                           "PART_CONFIGURATION_COMMAND"});
            // The sketch sub-lists are flattened in menu order. SKETCH_REF_LINE_POPUP_TOOLBAR
            // stands where the menu's reference figures have SKETCH_REF_LINE.
            smFeaturesMap.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_SHEETMETAL_SKETCH", 
                              new string[] {
                                           "SKETCH_MODE", "SELECT_SKETCH", 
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
                                           "SKETCH_LINE", "SKETCH_DRAG_CIRCLE", 
                                           "SKETCH_CIRCLEARC_CENTER_START_END", 
                                           "SKETCH_CIRCLEARC_THREEPOINT", 
                                           "SKETCH_CIRCLEARC_TANGENT", 
                                           "SKETCH_RECTANGLE_TWOPOINT", 
                                           "SKETCH_RECTANGLE_THREEPOINT", 
                                           "SKETCH_POLYGON", "SKETCH_BSPLINE_CP", 
                                           "SKETCH_BSPLINE_INTERP", 
                                           "SKETCH_SPLINE_REF", 
                                           "SKETCH_BSPLINE_MOD_CTRL_PT", 
                                           "SKETCH_BSPLINE_MOD_CRV_PT", 
                                           "SKETCH_BSPLINE_MOD_INS_KNOT", 
                                           "SKETCH_BSPLINE_MOD_REM_KNOT", 
                                           "SKETCH_ELLIPSE", 
                                           "SKETCH_ELLIPSEARC", "SKETCH_NODE", 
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
                                           "SKETCH_REF_ELLIPSEARC", "SKETCH_EXTEND", 
                                           "TRIM_SKETCH", "SKETCH_FILLET", 
                                           "SKETCH_CHAMFER", "SKETCH_SHAPE_ROUND", 
                                           "SKETCH_SHAPE_SQUARE", 
                                           "SKETCH_SHAPE_OBROUND", 
                                           "SKETCH_SHAPE_RECTANGLE", 
                                           "SKETCH_SHAPE_RECTANGLEWITHR", 
                                           "SKETCH_SHAPE_SINGLED", 
                                           "SKETCH_SHAPE_DOUBLED", 
                                           "SKETCH_SHAPE_TEXT", 
                                           "SKETCH_TRANSLATION", "SKETCH_ROTATION", 
                                           "OFFSET_SKETCH", "MIRROR_SKETCH", 
                                           "SKETCH_LINEAR_PATTERN", 
                                           "SKETCH_CIRCULAR_PATTERN", 
                                           "SKETCH_ANALYZE", "SKETCH_PROJECT", 
                                           "DIRECT_COORDINATE_ENTRY", 
                                           "SKETCH_CONVERT_PRIMITIVE_CONSTRUCTION", 
                                           "SKETCH_CONVERT_PRIMITIVE_REGULAR", 
                                           "SKETCH_INSERT_DESIGNAXIS", 
                                           "SKETCH_INSERT_DESIGNPOINT", 
                                           "CREATE_CUSTOM_SYMBOL", 
                                           "CREATE_TEXTNOTE"});
            // The 3D sketch commands flattened from the 3D sketch menu, including the constraint,
            // figure and arc sub-lists.
            smFeaturesMap.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_SHEETMETAL_3D_SKETCH", 
                               new string[] {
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
                                       "CMD_SKETCH3D_ELEVATION"});
            // The feature category flattens the part modeling groups and adds CHAMFER_EDGE and
            // CUT_SHELL from the part modeling toolbar. UPDATE_ON_ACTIVE_CONFIG is not included.
            smFeaturesMap.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_SHEETMETAL_FEATURE", 
                               new string[] {
                                                "CMD_INSERT_STOCK", 
                                                "CMD_INSERT_CONTOUR_FLANGE", 
                                                "CMD_INSERT_FLANGE", 
                                                "CMD_INSERT_LOFTED_FLANGE", 
                                                "CMD_INSERT_CLOSED_CORNER", 
                                                "CMD_FORM_DIMPLE", 
                                                "CMD_EXTRUDE_CUT", 
                                                "CMD_CORNER_ROUND", 
                                                "CMD_CORNER_CHAMFER", 
                                                "CUT_HOLE_SM", 
                                                "CMD_UNBEND", "CMD_REBEND", 
                                                "CMD_UNFOLD", "BOSS_EXTRUDE", 
                             "BOSS_REVOLVE", "BOSS_SWEEP", "BOSS_LOFT", 
                                                        "CUT_EXTRUDE", 
                             "CUT_REVOLVE", "CUT_SWEEP", "CUT_LOFT", 
                                                        "THIN_BOSS_EXTRUDE", 
                             "THIN_BOSS_REVOLVE", "THIN_BOSS_SWEEP", 
                                                        "THIN_CUT_EXTRUDE", 
                      "THIN_CUT_REVOLVE", "THIN_CUT_SWEEP", 
                                                        "CMD_BOOLEAN_UNITE", 
                                                        "CMD_BOOLEAN_SUBTRACT", 
                                                        "CMD_BOOLEAN_INTERSECT", 
                                                        "CMD_TRIM_MODEL", 
                                                        "CMD_THICKEN_SURFACE", 
                                                        "FILLET_EDGE", 
                                                        "CHAMFER_EDGE", 
                                                        "CUT_SHELL", 
                                                        "ACIS_DRAFT", 
                                                        "PATTERN_MIRROR", 
                                                        "PATTERN_LINEAR", 
                                                        "PATTERN_CIRCULAR", 
                                                        "TOPOLOGY_PATTERN_LINEAR", 
                                                        "TOPOLOGY_PATTERN_CIRCULAR", 
                                                        "CATALOG_FEATURE_SM", 
                                                        "EXPORT_CATALOG_FEATURE", 
                                                        "REGENERATE_SM", 
                                                        "GENERATE_TO_END_SM"});
            // Both filter groups and the single filters are listed flat, followed by tools
            // commands. AUTO_REGENERATE, the log window, session replay and the loaded add-ons
            // list are not included.
            smFeaturesMap.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_SHEETMETAL_TOOLS", 
                              new string[] {
                                            "CMD_FILTER_FEATURE", 
                                           "CMD_FILTER_TOPOLOGY", 
                                           "CMD_FILTER_DEFAULT_TOPOLOGY", 
                                           "CMD_FILTER_FACE", "CMD_FILTER_EDGE", 
                                           "CMD_FILTER_VERTEX", 
                                           "CMD_FILTER_SOLID_NONE", 
                                           "CMD_FILTER_SURFACE", 
                                           "CMD_FILTER_SURFACE_TOPOLOGY", 
                             "CMD_FILTER_DEFAULT_SURFACE_TOPOLOGY", 
                                           "CMD_FILTER_SURFACE_FACE", 
                                           "CMD_FILTER_SURFACE_EDGE", 
                              "CMD_FILTER_SURFACE_VERTEX", 
                                           "CMD_FILTER_SURFACE_NONE", 
                                           "CMD_FILTER_PLANE", "CMD_FILTER_AXIS", 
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
                                           "PROFILE_OPTIONS"});
            // The window category takes the command center, the four split choices and ARRANGE.
            // The numbered window entries and WINDOW_LIST are not included.
            smFeaturesMap.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_SHEETMETAL_WINDOW", 
                              new string[] {
                                            "OPEN_COMMANDCENTER", "NO_SPLIT", 
                                           "SPLIT_HORIZONTAL", "SPLIT_VERTICAL", 
                                           "SPLIT_BOTH_WAYS", "ARRANGE"});
            // Four help commands, in the same order as the help menu section.
            smFeaturesMap.add("CUSTOM_TOOLBAR_COMMAND_CATEGORY_SHEETMETAL_HELP", 
                              new string[] {
                                           "HELPITEM", "TUTORIALS", 
                                           "RENVONIX_FORUM", "ABOUT"});
            // The map returned here is the one the constructor stores under the prefixed features
            // key.
            return smFeaturesMap;
        }
    }
    
}
