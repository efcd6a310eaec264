/*
 * Builds a table that turns command-name strings into command objects for a design editor. The
 * constructor first runs the ViewCommandMap base constructor, then calls addCommand once per name,
 * pairing each string with a nested UnaryFunction instance. Each nested function defined below
 * keeps the map that created it and, when execute is called with the editor as a plain object,
 * casts it to DesignEditor and returns a command built for that editor. No command object is
 * created at registration time; one is created only when a function's execute runs, so each call
 * can yield a command bound to whichever editor was passed in.
 */
namespace com.renvonix.design.app
{
    using System;
    using com.renvonix.engineering.app;
    using com.renvonix.ui;
    using com.fenvovio.jgl;
    using com.ms.lang;

    public partial class EditCommandMap : ViewCommandMap
    {
        /// <summary>
        /// Runs the base constructor before any registration, so anything ViewCommandMap sets up
        /// already exists when these entries are added. Registrations then run top to bottom in the
        /// order written, and every call passes this so each function is handed the map it belongs
        /// to.
        /// </summary>
        public EditCommandMap()
            : base()
        {
            // Keys follow no single naming pattern: some carry a CMD_ or COMMAND_ prefix, some a
            // LOP prefix, and most none. A caller must therefore use the key exactly as it is
            // written here; for example, the boss helix is registered as CMD_HELIX_BOSS, not
            // HELIX_BOSS.
            addCommand("SAVE_DESIGN", new SaveDesignFunction(this));
            addCommand("DESIGN_PROPERTIES", new DesignPropertiesFunction(this));
            addCommand("ENGINEERING_PROPERTIES", new EngineeringPropertiesFunction(this));
            // Undo, redo, cut and paste are bound to functions that delegate to
            // RoutedCommandFactory, whereas SAVE_DESIGN's function constructs its command
            // directly.
            addCommand("UNDO", new UndoFunction(this));
            addCommand("REDO", new RedoFunction(this));
            // CUT here is the clipboard command and is separate from the CUT_EXTRUDE, CUT_REVOLVE
            // and other CUT_ feature keys below, which each have their own function class.
            addCommand("CUT", new CutFunction(this));
            addCommand("PASTE", new PasteFunction(this));
            addCommand("PASTE_STAMPER", new PasteStamperFunction(this));
            addCommand("SELECTALL", new SelectAllFunction(this));
            // Solid features come in parallel families: boss, cut, thin boss and thin cut, each
            // with extrude, revolve and sweep variants, and boss and cut also with loft and helix.
            // Each variant gets its own key and its own function class, so adding a new variant
            // means adding both here.
            addCommand("BOSS_EXTRUDE", new BossExtrudeFunction(this));
            addCommand("BOSS_REVOLVE", new BossRevolveFunction(this));
            addCommand("BOSS_SWEEP", new BossSweepFunction(this));
            addCommand("BOSS_LOFT", new BossLoftFunction(this));
            addCommand("CMD_HELIX_BOSS", new BossHelixFunction(this));
            addCommand("CUT_EXTRUDE", new CutExtrudeFunction(this));
            addCommand("CUT_REVOLVE", new CutRevolveFunction(this));
            addCommand("CUT_SWEEP", new CutSweepFunction(this));
            addCommand("CUT_LOFT", new CutLoftFunction(this));
            addCommand("CMD_HELIX_CUT", new CutHelixFunction(this));
            addCommand("THIN_BOSS_EXTRUDE", new ThinBossExtrudeFunction(this));
            addCommand("THIN_BOSS_REVOLVE", new ThinBossRevolveFunction(this));
            addCommand("THIN_BOSS_SWEEP", new ThinBossSweepFunction(this));
            addCommand("THIN_CUT_EXTRUDE", new ThinCutExtrudeFunction(this));
            addCommand("THIN_CUT_REVOLVE", new ThinCutRevolveFunction(this));
            addCommand("THIN_CUT_SWEEP", new ThinCutSweepFunction(this));
            addCommand("CMD_BOOLEAN_UNITE", new BooleanUniteFunction(this));
            addCommand("CMD_BOOLEAN_SUBTRACT", new BooleanSubtractFunction(this));
            addCommand("CMD_BOOLEAN_INTERSECT", new BooleanIntersectFunction(this));
            addCommand("CUT_SHELL", new CutShellFunction(this));
            addCommand("SCALE_PART", new ScaleFunction(this));
            addCommand("CUT_HOLE", new CutHoleFunction(this));
            addCommand("MOLD_CAVITY", new MoldCavityFunction(this));
            // Feature patterns are registered in pairs: PATTERN_LINEAR and TOPOLOGY_PATTERN_LINEAR
            // map to different classes, as do the circular pair. These keys are distinct from
            // LINEAR_PATTERN and CIRCULAR_PATTERN further down, which map to component pattern
            // functions.
            addCommand("PATTERN_LINEAR", new LinearPatternFunction(this));
            addCommand("TOPOLOGY_PATTERN_LINEAR", new TopologyLinearPatternFunction(this));
            addCommand("PATTERN_CIRCULAR", new CircularPatternFunction(this));
            addCommand("TOPOLOGY_PATTERN_CIRCULAR", new TopologyCircularPatternFunction(this));
            addCommand("PATTERN_MIRROR", new MirrorPatternFunction(this));
            addCommand("INSERT_ANOTHER_INSTANCE", new InsertAnotherInstanceFunction(this));
            addCommand("INSERT_DESIGN", new InsertDesignFunction(this));
            // INSERT_NEW_PART is registered here with InsertNewPartFunction and registered again
            // further down with a different function object. Which of the two a later lookup
            // returns depends on how addCommand handles a key that is already present.
            addCommand("INSERT_NEW_PART", new InsertNewPartFunction(this));
            addCommand("INSERT_NEW_SHEET_METAL_PART", new InsertNewSheetMetalPartFunction(this));
            // Chamfer and fillet keys come in plain and NEW_ forms. NEW_CHAMFER_EDGE and
            // NEW_CHAMFER_VERTEX are bound to the ForPopupMenu classes, so the class name cannot
            // be found by searching for the key.
            addCommand("CHAMFER_EDGE", new ChamferEdgeFunction(this));
            addCommand("EXTERNAL_COSMETIC_THREAD", new ExternalCosmeticThreadFunction(this));
            addCommand("NEW_CHAMFER_EDGE", new ChamferEdgeForPopupMenuFunction(this));
            addCommand("CHAMFER_VERTEX", new ChamferVertexFunction(this));
            addCommand("NEW_CHAMFER_VERTEX", new ChamferVertexForPopupMenuFunction(this));
            // The LOP-prefixed face keys and the COMMAND_PUSH_PULL keys do not share naming with
            // their classes. For example, COMMAND_PUSH_PULL_POCKET maps to MovePocketFunction,
            // COMMAND_PUSH_PULL_REMOVE_FACE to RemoveFeatureFunction and COMMAND_PUSH_PULL_RADIUS
            // to OffsetRadiusFunction.
            addCommand("LOPREMOVE_FACE", new RemoveFaceFunction(this));
            addCommand("LOPOFFSET_FACE", new OffsetFaceFunction(this));
            addCommand("LOPMOVE_FACE", new MoveFaceFunction(this));
            addCommand("COMMAND_PUSH_PULL_FACE", new PushPullFaceFunction(this));
            addCommand("COMMAND_PUSH_PULL_POCKET", new MovePocketFunction(this));
            addCommand("COMMAND_PUSH_PULL_REMOVE_FACE", new RemoveFeatureFunction(this));
            addCommand("COMMAND_PUSH_PULL_RADIUS", new OffsetRadiusFunction(this));
            addCommand("MENU_CATALOG_FEATURE", new MenuCatalogFeatureFunction(this));
            addCommand("EXPORT_CATALOG_FEATURE", new ExportCatalogFeatureFunction(this));
            addCommand("ACIS_DRAFT", new AcisDraftFunction(this));
            addCommand("NEW_ACIS_DRAFT", new NewAcisDraftFunction(this));
            addCommand("FILLET_EDGE", new FilletEdgeFunction(this));
            addCommand("NEW_FILLET_EDGE", new NewFilletEdgeFunction(this));
            addCommand("PLANE_GENERAL", new PlaneGeneralFunction(this));
            addCommand("INSERT_POINT", new PointFunction(this));
            addCommand("AXIS", new AxisFunction(this));
            addCommand("INSERT_3DDIMENSION", new Insert3DdimensionFunction(this));
            // Configuration commands are split by document kind and entry point: separate keys
            // exist for part and assembly configuration, for the assembly popup, and for locking
            // and unlocking.
            addCommand("PART_CONFIGURATION_COMMAND", new PartConfigurationCommandFunction(this));
            addCommand("ASSEMBLY_CONFIGURATION_COMMAND", new AssemblyConfigurationCommandFunction(this));
            addCommand("ASSEMBLY_CONFIGURATION_POPUP_COMMAND", new AssemblyConfigurationPopupCommandFunction(this));
            addCommand("LOCK_CONFIGURATION_COMMAND", new LockConfigurationCommandFunction(this));
            addCommand("UNLOCK_CONFIGURATION_COMMAND", new UnlockConfigurationCommandFunction(this));
            addCommand("EDIT_FEATURE", new EditFeatureFunction(this));
            addCommand("EDIT_FEATURE_SKETCH", new EditFeatureSketchFunction(this));
            addCommand("INSERT_SURFACE", new InsertSurfaceFunction(this));
            addCommand("INSERT_DATUM", new InsertDatumFunction(this));
            addCommand("INSERT_DATUM_TARGET", new InsertDatumTargetFunction(this));
            addCommand("INSERT_WELD", new InsertWeldFunction(this));
            addCommand("INSERT_FINISH", new InsertFinishFunction(this));
            addCommand("INSERT_GDT", new InsertGdtFunction(this));
            addCommand("INSERT_NOTE", new InsertNoteFunction(this));
            // Each 2D sketch constraint type has its own key and its own class, one per relation
            // from horizontal through fixed.
            addCommand("SKETCH_CONSTRAINTS_HORIZONTAL", new SketchConstraintsHorizontalFunction(this));
            addCommand("SKETCH_CONSTRAINTS_VERTICAL", new SketchConstraintsVerticalFunction(this));
            addCommand("SKETCH_CONSTRAINTS_PARALLEL", new SketchConstraintsParallelFunction(this));
            addCommand("SKETCH_CONSTRAINTS_PERPENDICULAR", new SketchConstraintsPerpendicularFunction(this));
            addCommand("SKETCH_CONSTRAINTS_TANGENT", new SketchConstraintsTangentFunction(this));
            addCommand("SKETCH_CONSTRAINTS_EQUAL", new SketchConstraintsEqualFunction(this));
            addCommand("SKETCH_CONSTRAINTS_COLLINEAR", new SketchConstraintsCollinearFunction(this));
            addCommand("SKETCH_CONSTRAINTS_CONCENTRIC", new SketchConstraintsConcentricFunction(this));
            addCommand("SKETCH_CONSTRAINTS_CORADIAL", new SketchConstraintsCoradialFunction(this));
            addCommand("SKETCH_CONSTRAINTS_MIDPOINT", new SketchConstraintsMidpointFunction(this));
            addCommand("SKETCH_CONSTRAINTS_SYMMETRIC", new SketchConstraintsSymmetricFunction(this));
            addCommand("SKETCH_CONSTRAINTS_INTERSECTION", new SketchConstraintsIntersectionFunction(this));
            addCommand("SKETCH_CONSTRAINTS_COINCIDENT", new SketchConstraintsCoincidentFunction(this));
            addCommand("SKETCH_CONSTRAINTS_FIXED", new SketchConstraintsFixedFunction(this));
            addCommand("SKETCH_QUICK_DIMENSION", new SketchQuickDimensionFunction(this));
            addCommand("SKETCH_ORDINATE_DIMENSION", new SketchOrdinateDimensionFunction(this));
            addCommand("SELECT_SKETCH", new SelectSketchFunction(this));
            addCommand("SKETCH_MODE", new SketchModeFunction(this));
            addCommand("SKETCH_NODE", new SketchNodeFunction(this));
            // Drawn sketch geometry has matching SKETCH_REF_ keys further down. The pairing is not
            // always one-to-one by name: SKETCH_DRAG_CIRCLE corresponds to SKETCH_REF_CIRCLE, and
            // SKETCH_REF_LINE_POPUP_TOOLBAR has no non-reference counterpart.
            addCommand("SKETCH_RECTANGLE_TWOPOINT", new SketchRectangleTwoPointFunction(this));
            addCommand("SKETCH_RECTANGLE_THREEPOINT", new SketchRectangleThreepointFunction(this));
            addCommand("SKETCH_ELLIPSE", new SketchEllipseFunction(this));
            addCommand("SKETCH_ELLIPSEARC", new SketchEllipseArcFunction(this));
            addCommand("SKETCH_POLYGON", new SketchPolygonFunction(this));
            addCommand("SKETCH_DRAG_CIRCLE", new SketchDragCircleFunction(this));
            addCommand("SKETCH_CIRCLEARC_CENTER_START_END", new SketchCircleArcCenterStartEndFunction(this));
            addCommand("SKETCH_CIRCLEARC_THREEPOINT", new SketchCircleArcThreePointFunction(this));
            addCommand("SKETCH_CIRCLEARC_TANGENT", new SketchCircleArcTangentFunction(this));
            addCommand("SKETCH_LINE", new SketchLineFunction(this));
            addCommand("SKETCH_BSPLINE_CP", new SketchBSplineCpFunction(this));
            addCommand("SKETCH_BSPLINE_INTERP", new SketchBSplineInterpFunction(this));
            addCommand("SKETCH_SPLINE_REF", new SketchSplineRefFunction(this));
            addCommand("SKETCH_REF_RECTANGLE_TWOPOINT", new SketchRefRectangleTwoPointFunction(this));
            addCommand("SKETCH_REF_RECTANGLE_THREEPOINT", new SketchRefRectangleThreePointFunction(this));
            addCommand("SKETCH_REF_ELLIPSE", new SketchRefEllipseFunction(this));
            addCommand("SKETCH_REF_ELLIPSEARC", new SketchRefEllipseArcFunction(this));
            addCommand("SKETCH_REF_CIRCLE", new SketchRefCircleFunction(this));
            addCommand("SKETCH_REF_CIRCLEARC_CENTER_START_END", new SketchRefCircleArcCenterStartEndFunction(this));
            addCommand("SKETCH_REF_CIRCLEARC_THREEPOINT", new SketchRefCircleArcThreePointFunction(this));
            addCommand("SKETCH_REF_CIRCLEARC_TANGENT", new SketchRefCircleArcTangentFunction(this));
            addCommand("SKETCH_REF_LINE", new SketchRefLineFunction(this));
            addCommand("SKETCH_REF_LINE_POPUP_TOOLBAR", new SketchRefLinePopupToolbarFunction(this));
            addCommand("SKETCH_REF_BSPLINE_CP", new SketchRefBSplineCpFunction(this));
            // These two reference spline keys map to classes whose names do not follow the
            // SketchRef prefix used by the entries just above them:
            // BSplineFromInterpolationPointsFunction and SplineFromReferencePointsFunction.
            addCommand("SKETCH_REF_BSPLINE_INTERP", new BSplineFromInterpolationPointsFunction(this));
            addCommand("SKETCH_REF_SPLINE_REF", new SplineFromReferencePointsFunction(this));
            addCommand("DIRECT_COORDINATE_ENTRY", new DirectCoordinateEntryFunction(this));
            addCommand("SKETCH_TRANSLATION", new TranslationFunction(this));
            addCommand("SKETCH_ROTATION", new RotationFunction(this));
            addCommand("SKETCH_CONVERT_PRIMITIVE_REGULAR", new ConvertRegularPrimitivesFunction(this));
            addCommand("SKETCH_CONVERT_PRIMITIVE_CONSTRUCTION", new ConvertConstructionPrimitivesFunction(this));
            addCommand("SKETCH_EXTEND", new ExtendFunction(this));
            addCommand("TRIM_SKETCH", new TrimFunction(this));
            addCommand("OFFSET_SKETCH", new OffsetFunction(this));
            addCommand("MIRROR_SKETCH", new MirrorFunction(this));
            addCommand("SKETCH_FILLET", new FilletFunction(this));
            addCommand("SKETCH_PROJECT", new ProjectFunction(this));
            addCommand("SKETCH_INSERT_DESIGNAXIS", new InsertAxisFunction(this));
            addCommand("SKETCH_INSERT_DESIGNPOINT", new InsertPointFunction(this));
            addCommand("SKETCH_CHAMFER", new ChamferFunction(this));
            addCommand("SKETCH_LINEAR_PATTERN", new SketchLinearPatternFunction(this));
            addCommand("SKETCH_CIRCULAR_PATTERN", new SketchCircularPatternFunction(this));
            // The spline modification keys map to numbered mode classes. Control point maps to
            // Mode1, curve point to Mode2 and knot insertion to Mode3, while knot removal uses a
            // separately named class.
            addCommand("SKETCH_BSPLINE_MOD_CTRL_PT", new ModifyBSplineCurveMode1Function(this));
            addCommand("SKETCH_BSPLINE_MOD_CRV_PT", new ModifyBSplineCurveMode2Function(this));
            addCommand("SKETCH_BSPLINE_MOD_INS_KNOT", new ModifyBSplineCurveMode3Function(this));
            addCommand("SKETCH_BSPLINE_MOD_REM_KNOT", new SketchBsplineModRemKnotFunction(this));
            addCommand("SKETCH_ANALYZE", new SketchAnalyzeFunction(this));
            addCommand("SKETCH_AUTO_DIMENSION", new SketchAutoDimensionFunction(this));
            addCommand("POLAR_SNAP_AND_CONSTRAINT_SETTINGS", new PolarSnapAndConstraintSettingsFunction(this));
            addCommand("TOGGLE_REAL_TIME_DIMENSION", new ToggleRealTimeDimensionFunction(this));
            addCommand("TOGGLE_GRID", new ToggleGridFunction(this));
            addCommand("CREATE_CUSTOM_SYMBOL", new CreateCustomSymbolFunction(this));
            addCommand("DEFINE_TAGGED_FIELDS", new DefineTaggedFieldsFunction(this));
            addCommand("CREATE_TEXTNOTE", new CreateTextnoteFunction(this));
            addCommand("MATE_DESIGNS", new MateDesignsFunction(this));
            addCommand("MODIFY_SELECTION", new ModifySelectionFunction(this));
            addCommand("DELETE", new DeleteFunction(this));
            addCommand("DELETE_MISSING_INCLUSION", new DeleteMissingInclusionFunction(this));
            addCommand("SUPPRESS", new SuppressFunction(this));
            addCommand("SNAP_GRID", new SnapGridFunction(this));
            addCommand("EDIT_DIMENSION", new EditDimensionFunction(this));
            addCommand("EXPLODE_BLOCK", new ExplodeBlockFunction(this));
            addCommand("LAYERS", new LayersFunction(this));
            addCommand("RENAME", new RenameFunction(this));
            addCommand("QUICK_CONSTRAINT", new QuickConstraintFunction(this));
            addCommand("SELECT_COLOR", new SelectColorFunction(this));
            addCommand("SELECT_MEMBER_COLOR", new SelectMemberColorFunction(this));
            addCommand("CMD_FEATURE_COLOR_RIGHT_MENU", new FeatureColorRightMenuFunction(this));
            addCommand("CMD_FEATURE_COLOR_MAIN_MENU", new FeatureColorMainMenuFunction(this));
            addCommand("FIX_MEMBER", new FixMemberFunction(this));
            // Regeneration has several entries with separate keys: automatic regeneration, update
            // on the active configuration, a plain regenerate, generate to end, assembly
            // regeneration, and the deep assembly and deep part variants registered further down.
            addCommand("AUTO_REGENERATE", new AutoRegenerateFunction(this));
            addCommand("UPDATE_ON_ACTIVE_CONFIG", new UpdateOnActiveConfigFunction(this));
            addCommand("REGENERATE", new RegenerateFunction(this));
            addCommand("GENERATE_TO_END", new GenerateToEndFunction(this));
            addCommand("REGENERATE_ASSEMBLY", new RegenerateAssemblyFunction(this));
            // Editing parts or subassemblies has four entry points, each with its own key: plain,
            // canvas, canvas in a new window, and context. EDIT_ROOT_ASSEMBLY follows as a
            // separate key.
            addCommand("EDIT_PARTS_SUBASSEM", new EditPartsSubassemFunction(this));
            addCommand("EDIT_PARTS_SUBASSEM_CANVAS", new EditPartsSubassemCanvasFunction(this));
            addCommand("EDIT_PARTS_SUBASSEM_CANVAS_NEW_WINDOW", new EditPartsSubassemCanvasNewWindowFunction(this));
            addCommand("EDIT_PARTS_SUBASSEM_CONTEXT", new EditPartsSubassemContextFunction(this));
            addCommand("EDIT_ROOT_ASSEMBLY", new EditRootAssemblyFunction(this));
            // Second registration of INSERT_NEW_PART, this time bound to a different function
            // object than the earlier entry.
            addCommand("INSERT_NEW_PART", new afu(this));
            addCommand("INSERT_NEW_ASSEMBLY", new InsertNewAssemblyFunction(this));
            addCommand("EQUATION", new EquationFunction(this));
            addCommand("CMD_PRECISE_PLACEMENT", new PrecisePlacementFunction(this));
            addCommand("MINIMUM_MOVE_MODE", new MinimumMoveModeFunction(this));
            addCommand("TOGGLE_TRIAD", new ToggleTriadFunction(this));
            addCommand("EDIT_EXPLODEDVIEW", new EditExplodedViewFunction(this));
            addCommand("EDIT_BASE_ASSEMBLY", new EditBaseAssemblyFunction(this));
            addCommand("INSERT_NEW_EXPLODEDVIEW", new InsertNewExplodedViewFunction(this));
            addCommand("DUPLICATE_EXPLODEDVIEW", new DuplicateExplodedViewFunction(this));
            addCommand("MAKE_DRAWING_OF_DESIGN", new MakeDrawingOfDesignFunction(this));
            addCommand("SET_LAYER", new SetLayerFunction(this));
            addCommand("REGENERATE_ASSEMBLY_DEEP", new RegenerateAssemblyDeepFunction(this));
            addCommand("REGENERATE_PART_DEEP", new RegeneratePartDeepFunction(this));
            // These component pattern keys, LINEAR_PATTERN and CIRCULAR_PATTERN, are easy to
            // confuse with PATTERN_LINEAR and PATTERN_CIRCULAR registered earlier, which map to
            // different classes.
            addCommand("CIRCULAR_PATTERN", new CircularComponentPatternFunction(this));
            addCommand("LINEAR_PATTERN", new LinearComponentPatternFunction(this));
            addCommand("HIDE_SELECTION", new HideSelectionFunction(this));
            addCommand("MAKE_SUBASSEMBLY_FLEXIBLE", new MakeSubAssemblyFlexibleFunction(this));
            addCommand("CMD_ASSEMBLY_BOOLEAN", new AssemblyBooleanFunction(this));
            addCommand("CMD_TRIM_MODEL", new TrimModelFunction(this));
            addCommand("CMD_THICKEN_SURFACE", new ThickenSurfaceFunction(this));
            // All 3D sketch commands share the CMD_SKETCH3D_ prefix, covering the mode and edit
            // entries, eight constraint types, the geometry tools, and the plane and elevation
            // helpers.
            addCommand("CMD_SKETCH3D_MODE", new Sketch3DModeFunction(this));
            addCommand("CMD_SKETCH3D_EDIT", new Sketch3DEditFunction(this));
            addCommand("CMD_SKETCH3D_CONSTRAINT_PARALLEL", new Sketch3DConstraintParallelFunction(this));
            addCommand("CMD_SKETCH3D_CONSTRAINT_PERPENDICULAR", new Sketch3DConstraintPerpendicularFunction(this));
            addCommand("CMD_SKETCH3D_CONSTRAINT_TANGENT_CONTINUOUS", new Sketch3DConstraintTangentContinuousFunction(this));
            addCommand("CMD_SKETCH3D_CONSTRAINT_TANGENT", new Sketch3DConstraintTangentFunction(this));
            addCommand("CMD_SKETCH3D_CONSTRAINT_COLLINEAR", new Sketch3DConstraintCollinearFunction(this));
            addCommand("CMD_SKETCH3D_CONSTRAINT_ANCHOR", new Sketch3DConstraintAnchorFunction(this));
            addCommand("CMD_SKETCH3D_CONSTRAINT_DIRECTION", new Sketch3DConstraintDirectionFunction(this));
            addCommand("CMD_SKETCH3D_CONSTRAINT_COINCIDENT", new Sketch3DConstraintCoincidentFunction(this));
            addCommand("CMD_SKETCH3D_LINE", new Sketch3DLineFunction(this));
            addCommand("CMD_SKETCH3D_REFERENCE_LINE", new Sketch3DReferenceLineFunction(this));
            addCommand("CMD_SKETCH3D_SPLINE", new Sketch3DSplineFunction(this));
            addCommand("CMD_SKETCH3D_CIRCULEARC_CSE", new Sketch3DCirculearcCseFunction(this));
            addCommand("CMD_SKETCH3D_CIRCULEARC_TSE", new Sketch3DCirculearcTseFunction(this));
            addCommand("CMD_SKETCH3D_CIRCULEARC_SER", new Sketch3DCirculearcSerFunction(this));
            addCommand("CMD_SKETCH3D_NODE", new Sketch3DNodeFunction(this));
            addCommand("CMD_SKETCH3D_IMPORT", new Sketch3DImportFunction(this));
            addCommand("CMD_SKETCH3D_FILLET", new Sketch3DFilletFunction(this));
            addCommand("CMD_SKETCH3D_SPLINE_INSERT_INTERP_PNT", new Sketch3DSplineInsertInterpPntFunction(this));
            addCommand("CMD_SKETCH3D_DIMENSION", new Sketch3DDimensionFunction(this));
            addCommand("CMD_SKETCH3D_DCE", new Sketch3DDceFunction(this));
            addCommand("CMD_SKETCH3D_CCS", new Sketch3DCcsFunction(this));
            addCommand("CMD_SKETCH3D_ROTATE_PLANE", new Sketch3DRotatePlaneFunction(this));
            addCommand("CMD_SKETCH3D_ELEVATE", new Sketch3DElevateFunction(this));
            addCommand("CMD_SKETCH3D_ELEVATION", new Sketch3DElevationFunction(this));
            addCommand("CMD_SKETCH3D_SHOW_GUIDES", new Sketch3DShowGuidesFunction(this));
            addCommand("SUPPRESS_SELECTION", new SuppressSelectionFunction(this));
            // Sketch shape keys end the table. SKETCH_SHAPE_DOUBLED and SKETCH_SHAPE_TEXT map to
            // classes with a NewSketch prefix rather than the SketchShape prefix used by the
            // others.
            addCommand("SKETCH_SHAPE_ROUND", new SketchShapeRoundFunction(this));
            addCommand("SKETCH_SHAPE_SQUARE", new SketchShapeSquareFunction(this));
            addCommand("SKETCH_SHAPE_OBROUND", new SketchShapeObRoundFunction(this));
            addCommand("SKETCH_SHAPE_RECTANGLE", new SketchShapeRectangleFunction(this));
            addCommand("SKETCH_SHAPE_RECTANGLEWITHR", new SketchShapeRectangleWithRFunction(this));
            addCommand("SKETCH_SHAPE_SINGLED", new SketchShapeSingleDFunction(this));
            addCommand("SKETCH_SHAPE_DOUBLED", new NewSketchHoleDoubleDFunction(this));
            addCommand("SKETCH_SHAPE_TEXT", new NewSketchTextFunction(this));
            return;
        }

        /// <summary>
        /// Function registered under SAVE_DESIGN. Each call to execute builds a new
        /// SaveDesignCommand for the editor it receives, so no command instance is shared between
        /// calls.
        /// </summary>
        public class SaveDesignFunction : com.fenvovio.jgl.UnaryFunction
        {
            /// <summary>
            /// The argument is cast to DesignEditor. Any non-null object of another type throws
            /// InvalidCastException before a command is created. A null argument passes the cast
            /// and reaches the SaveDesignCommand constructor as null.
            /// </summary>
            public virtual System.Object execute(System.Object @object)
            {
                System.Object command;
                // Both boolean arguments are fixed at false for every call, so this entry cannot
                // vary them per invocation. A command built with other values needs a different
                // key and function.
                command = new SaveDesignCommand((DesignEditor)@object, false, false);
                return command;
            }

            /// <summary>
            /// Stores the owning map. The constructor receives the EditCommandMap instance that
            /// registers this function.
            /// </summary>
            public SaveDesignFunction(EditCommandMap owner)
                : base()
            {
                this.owner = owner;
            }

            /// <summary>
            /// The map that created this function, set once in the constructor.
            /// </summary>
            private EditCommandMap owner;
        }

        /// <summary>
        /// Function registered under DESIGN_PROPERTIES. It builds nothing itself and hands the cast
        /// editor to DesignCommandFactory.newDesignProperties, returning whatever that factory
        /// produces.
        /// </summary>
        public class DesignPropertiesFunction : com.fenvovio.jgl.UnaryFunction
        {
            public virtual System.Object execute(System.Object @object)
            {
                System.Object command;
                // The cast fails with InvalidCastException for a non-DesignEditor argument. A null
                // argument reaches the factory as null.
                command = DesignCommandFactory.newDesignProperties((DesignEditor)@object);
                return command;
            }

            public DesignPropertiesFunction(EditCommandMap owner)
                : base()
            {
                this.owner = owner;
            }

            private EditCommandMap owner;
        }

        /// <summary>
        /// Function registered under ENGINEERING_PROPERTIES. It delegates to
        /// EngineeringCommandFactory.newShowProperties, which is reached through the engineering
        /// namespace import.
        /// </summary>
        public class EngineeringPropertiesFunction : com.fenvovio.jgl.UnaryFunction
        {
            public virtual System.Object execute(System.Object @object)
            {
                System.Object command;
                // Receives the same DesignEditor cast as the other functions, so the same
                // InvalidCastException and null pass-through rules apply.
                command = EngineeringCommandFactory.newShowProperties((DesignEditor)@object);
                return command;
            }

            public EngineeringPropertiesFunction(EditCommandMap owner) : base()
            {
                this.owner = owner;
            }

            private EditCommandMap owner;
        }

        /// <summary>
        /// Function registered under UNDO. Unlike SaveDesignFunction, it keeps no local variable
        /// and returns the factory's result directly.
        /// </summary>
        public class UndoFunction : com.fenvovio.jgl.UnaryFunction
        {
            public virtual System.Object execute(System.Object @object)
            {
                // The factory decides which command object represents undo for this editor. This
                // function only performs the cast and forwards the editor.
                return com.renvonix.ui.RoutedCommandFactory.newUndo((DesignEditor)@object);
            }

            public UndoFunction(EditCommandMap owner) : base()
            {
                this.owner = owner;
            }

            private EditCommandMap owner;
        }

        /// <summary>
        /// Function registered under REDO. It mirrors UndoFunction but calls newRedo.
        /// </summary>
        public class RedoFunction : com.fenvovio.jgl.UnaryFunction
        {
            public virtual System.Object execute(System.Object @object)
            {
                // Returns the factory result as it stands, and the cast is checked before the
                // factory runs.
                return RoutedCommandFactory.newRedo((DesignEditor)@object);
            }

            public RedoFunction(EditCommandMap owner) : base()
            {
                this.owner = owner;
            }

            private EditCommandMap owner;
        }

        /// <summary>
        /// Function registered under the clipboard key CUT. It is distinct from the feature-cutting
        /// functions bound to the CUT_ keys.
        /// </summary>
        public class CutFunction : com.fenvovio.jgl.UnaryFunction
        {
            public virtual System.Object execute(System.Object @object)
            {
                System.Object command;
                // Delegates to RoutedCommandFactory.newCut. An argument that is not a DesignEditor
                // throws InvalidCastException before the factory is reached.
                command = RoutedCommandFactory.newCut((DesignEditor)@object);
                return command;
            }

            public CutFunction(EditCommandMap owner) : base()
            {
                this.owner = owner;
            }

            private EditCommandMap owner;
        }

        /// <summary>
        /// Function registered under PASTE. PASTE_STAMPER is bound to a separate class,
        /// PasteStamperFunction, so changes here do not affect it.
        /// </summary>
        public class PasteFunction : com.fenvovio.jgl.UnaryFunction
        {
            public virtual System.Object execute(System.Object @object)
            {
                System.Object command;
                // Delegates to RoutedCommandFactory.newPaste with the cast editor, following the
                // same pattern as CutFunction.
                command = RoutedCommandFactory.newPaste((DesignEditor)@object);
                return command;
            }

            public PasteFunction(EditCommandMap owner)
                : base()
            {
                this.owner = owner;
            }

            private EditCommandMap owner;
        }

        public partial class PasteStamperFunction : com.fenvovio.jgl.UnaryFunction
        {
            /// <summary>
            /// Holds the owning map, as the other command functions do.
            /// </summary>
            private EditCommandMap owner;
        }
    }
}
