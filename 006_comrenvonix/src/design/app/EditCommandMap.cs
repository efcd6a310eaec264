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
        /// The base constructor runs before any key here is registered. Each function gets this map
        /// as its owner and is built once, so one instance serves every execution of its key.
        /// </summary>
        public EditCommandMap()
            : base()
        {
            // Each key maps to a UnaryFunction whose execute takes the active DesignEditor and
            // returns a new command object. The key strings must match the ones callers look up
            // exactly, since they are plain text and nothing checks them when they are added.
            addCommand("SAVE_DESIGN", new SaveDesignFunction(this));
            addCommand("DESIGN_PROPERTIES", new DesignPropertiesFunction(this));
            addCommand("ENGINEERING_PROPERTIES", new EngineeringPropertiesFunction(this));
            addCommand("UNDO", new UndoFunction(this));
            addCommand("REDO", new RedoFunction(this));
            addCommand("CUT", new CutFunction(this));
            addCommand("PASTE", new PasteFunction(this));
            addCommand("PASTE_STAMPER", new zf(this));
            addCommand("SELECTALL", new SelectAllFunction(this));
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
            addCommand("PATTERN_LINEAR", new LinearPatternFunction(this));
            addCommand("TOPOLOGY_PATTERN_LINEAR", new TopologyLinearPatternFunction(this));
            addCommand("PATTERN_CIRCULAR", new CircularPatternFunction(this));
            addCommand("TOPOLOGY_PATTERN_CIRCULAR", new TopologyCircularPatternFunction(this));
            addCommand("PATTERN_MIRROR", new MirrorPatternFunction(this));
            addCommand("INSERT_ANOTHER_INSTANCE", new InsertAnotherInstanceFunction(this));
            addCommand("INSERT_DESIGN", new InsertDesignFunction(this));
            addCommand("INSERT_NEW_PART", new InsertNewPartFunction(this));
            addCommand("INSERT_NEW_SHEET_METAL_PART", new InsertNewSheetMetalPartFunction(this));
            addCommand("CHAMFER_EDGE", new ChamferEdgeFunction(this));
            addCommand("EXTERNAL_COSMETIC_THREAD", new ExternalCosmeticThreadFunction(this));
            addCommand("NEW_CHAMFER_EDGE", new ChamferEdgeForPopupMenuFunction(this));
            addCommand("CHAMFER_VERTEX", new ChamferVertexFunction(this));
            addCommand("NEW_CHAMFER_VERTEX", new ChamferVertexForPopupMenuFunction(this));
            addCommand("LOPREMOVE_FACE", new RemoveFaceFunction(this));
            addCommand("LOPOFFSET_FACE", new OffsetFaceFunction(this));
            addCommand("LOPMOVE_FACE", new MoveFaceFunction(this));
            addCommand("COMMAND_PUSH_PULL_FACE", new PushPullFaceFunction(this));
            addCommand("COMMAND_PUSH_PULL_POCKET", new MovePocketFunction(this));
            addCommand("COMMAND_PUSH_PULL_REMOVE_FACE", new RemoveFeatureFunction(this));
            addCommand("COMMAND_PUSH_PULL_RADIUS", new OffsetRadiusFunction(this));
            addCommand("MENU_CATALOG_FEATURE", new aaz(this));
            addCommand("EXPORT_CATALOG_FEATURE", new aba(this));
            addCommand("ACIS_DRAFT", new abb(this));
            addCommand("NEW_ACIS_DRAFT", new abc(this));
            addCommand("FILLET_EDGE", new abd(this));
            addCommand("NEW_FILLET_EDGE", new abe(this));
            addCommand("PLANE_GENERAL", new abf(this));
            addCommand("INSERT_POINT", new abg(this));
            addCommand("AXIS", new abh(this));
            addCommand("INSERT_3DDIMENSION", new abi(this));
            addCommand("PART_CONFIGURATION_COMMAND", new abj(this));
            addCommand("ASSEMBLY_CONFIGURATION_COMMAND", new abk(this));
            addCommand("ASSEMBLY_CONFIGURATION_POPUP_COMMAND", new abl(this));
            addCommand("LOCK_CONFIGURATION_COMMAND", new abm(this));
            addCommand("UNLOCK_CONFIGURATION_COMMAND", new abn(this));
            addCommand("EDIT_FEATURE", new abo(this));
            addCommand("EDIT_FEATURE_SKETCH", new abp(this));
            addCommand("INSERT_SURFACE", new abq(this));
            addCommand("INSERT_DATUM", new abr(this));
            addCommand("INSERT_DATUM_TARGET", new abt(this));
            addCommand("INSERT_WELD", new abu(this));
            addCommand("INSERT_FINISH", new abv(this));
            addCommand("INSERT_GDT", new abw(this));
            addCommand("INSERT_NOTE", new abx(this));
            addCommand("SKETCH_CONSTRAINTS_HORIZONTAL", new aby(this));
            addCommand("SKETCH_CONSTRAINTS_VERTICAL", new abz(this));
            addCommand("SKETCH_CONSTRAINTS_PARALLEL", new aca(this));
            addCommand("SKETCH_CONSTRAINTS_PERPENDICULAR", new acb(this));
            addCommand("SKETCH_CONSTRAINTS_TANGENT", new acc(this));
            addCommand("SKETCH_CONSTRAINTS_EQUAL", new acd(this));
            addCommand("SKETCH_CONSTRAINTS_COLLINEAR", new ace(this));
            addCommand("SKETCH_CONSTRAINTS_CONCENTRIC", new acf(this));
            addCommand("SKETCH_CONSTRAINTS_CORADIAL", new acg(this));
            addCommand("SKETCH_CONSTRAINTS_MIDPOINT", new ach(this));
            addCommand("SKETCH_CONSTRAINTS_SYMMETRIC", new aci(this));
            addCommand("SKETCH_CONSTRAINTS_INTERSECTION", new acj(this));
            addCommand("SKETCH_CONSTRAINTS_COINCIDENT", new ack(this));
            addCommand("SKETCH_CONSTRAINTS_FIXED", new acl(this));
            addCommand("SKETCH_QUICK_DIMENSION", new acm(this));
            addCommand("SKETCH_ORDINATE_DIMENSION", new acn(this));
            addCommand("SELECT_SKETCH", new aco(this));
            addCommand("SKETCH_MODE", new acp(this));
            addCommand("SKETCH_NODE", new acq(this));
            addCommand("SKETCH_RECTANGLE_TWOPOINT", new acr(this));
            addCommand("SKETCH_RECTANGLE_THREEPOINT", new acs(this));
            addCommand("SKETCH_ELLIPSE", new act(this));
            addCommand("SKETCH_ELLIPSEARC", new acu(this));
            addCommand("SKETCH_POLYGON", new acv(this));
            addCommand("SKETCH_DRAG_CIRCLE", new acw(this));
            addCommand("SKETCH_CIRCLEARC_CENTER_START_END", new acx(this));
            addCommand("SKETCH_CIRCLEARC_THREEPOINT", new acy(this));
            addCommand("SKETCH_CIRCLEARC_TANGENT", new acz(this));
            addCommand("SKETCH_LINE", new ada(this));
            addCommand("SKETCH_BSPLINE_CP", new adb(this));
            addCommand("SKETCH_BSPLINE_INTERP", new adc(this));
            addCommand("SKETCH_SPLINE_REF", new ade(this));
            addCommand("SKETCH_REF_RECTANGLE_TWOPOINT", new adf(this));
            addCommand("SKETCH_REF_RECTANGLE_THREEPOINT", new adg(this));
            addCommand("SKETCH_REF_ELLIPSE", new adh(this));
            addCommand("SKETCH_REF_ELLIPSEARC", new adi(this));
            addCommand("SKETCH_REF_CIRCLE", new adj(this));
            addCommand("SKETCH_REF_CIRCLEARC_CENTER_START_END", new adk(this));
            addCommand("SKETCH_REF_CIRCLEARC_THREEPOINT", new adl(this));
            addCommand("SKETCH_REF_CIRCLEARC_TANGENT", new adm(this));
            addCommand("SKETCH_REF_LINE", new adn(this));
            addCommand("SKETCH_REF_LINE_POPUP_TOOLBAR", new ado(this));
            addCommand("SKETCH_REF_BSPLINE_CP", new adp(this));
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
            addCommand("SKETCH_BSPLINE_MOD_CTRL_PT", new ModifyBSplineCurveMode1Function(this));
            addCommand("SKETCH_BSPLINE_MOD_CRV_PT", new ModifyBSplineCurveMode2Function(this));
            addCommand("SKETCH_BSPLINE_MOD_INS_KNOT", new ModifyBSplineCurveMode3Function(this));
            addCommand("SKETCH_BSPLINE_MOD_REM_KNOT", new ael(this));
            addCommand("SKETCH_ANALYZE", new aem(this));
            addCommand("SKETCH_AUTO_DIMENSION", new aen(this));
            addCommand("POLAR_SNAP_AND_CONSTRAINT_SETTINGS", new aeo(this));
            addCommand("TOGGLE_REAL_TIME_DIMENSION", new aep(this));
            addCommand("TOGGLE_GRID", new aeq(this));
            addCommand("CREATE_CUSTOM_SYMBOL", new aer(this));
            addCommand("DEFINE_TAGGED_FIELDS", new aes(this));
            addCommand("CREATE_TEXTNOTE", new aet(this));
            addCommand("MATE_DESIGNS", new aeu(this));
            addCommand("MODIFY_SELECTION", new aev(this));
            addCommand("DELETE", new aew(this));
            addCommand("DELETE_MISSING_INCLUSION", new aex(this));
            addCommand("SUPPRESS", new aey(this));
            addCommand("SNAP_GRID", new aez(this));
            addCommand("EDIT_DIMENSION", new afa(this));
            addCommand("EXPLODE_BLOCK", new afb(this));
            addCommand("LAYERS", new afc(this));
            addCommand("RENAME", new afd(this));
            addCommand("QUICK_CONSTRAINT", new afe(this));
            addCommand("SELECT_COLOR", new aff(this));
            addCommand("SELECT_MEMBER_COLOR", new afg(this));
            addCommand("CMD_FEATURE_COLOR_RIGHT_MENU", new afh(this));
            addCommand("CMD_FEATURE_COLOR_MAIN_MENU", new afi(this));
            addCommand("FIX_MEMBER", new afj(this));
            addCommand("AUTO_REGENERATE", new afk(this));
            addCommand("UPDATE_ON_ACTIVE_CONFIG", new afl(this));
            addCommand("REGENERATE", new afm(this));
            addCommand("GENERATE_TO_END", new afn(this));
            addCommand("REGENERATE_ASSEMBLY", new afo(this));
            addCommand("EDIT_PARTS_SUBASSEM", new afp(this));
            addCommand("EDIT_PARTS_SUBASSEM_CANVAS", new afq(this));
            addCommand("EDIT_PARTS_SUBASSEM_CANVAS_NEW_WINDOW", new afr(this));
            addCommand("EDIT_PARTS_SUBASSEM_CONTEXT", new afs(this));
            addCommand("EDIT_ROOT_ASSEMBLY", new aft(this));
            addCommand("INSERT_NEW_PART", new afu(this));
            addCommand("INSERT_NEW_ASSEMBLY", new afv(this));
            addCommand("EQUATION", new afw(this));
            addCommand("CMD_PRECISE_PLACEMENT", new afx(this));
            addCommand("MINIMUM_MOVE_MODE", new afy(this));
            addCommand("TOGGLE_TRIAD", new afz(this));
            addCommand("EDIT_EXPLODEDVIEW", new aga(this));
            addCommand("EDIT_BASE_ASSEMBLY", new agb(this));
            addCommand("INSERT_NEW_EXPLODEDVIEW", new agc(this));
            addCommand("DUPLICATE_EXPLODEDVIEW", new agd(this));
            addCommand("MAKE_DRAWING_OF_DESIGN", new age(this));
            addCommand("SET_LAYER", new agf(this));
            addCommand("REGENERATE_ASSEMBLY_DEEP", new agg(this));
            addCommand("REGENERATE_PART_DEEP", new agh(this));
            addCommand("CIRCULAR_PATTERN", new agi(this));
            addCommand("LINEAR_PATTERN", new agj(this));
            addCommand("HIDE_SELECTION", new agk(this));
            addCommand("MAKE_SUBASSEMBLY_FLEXIBLE", new agl(this));
            addCommand("CMD_ASSEMBLY_BOOLEAN", new agm(this));
            addCommand("CMD_TRIM_MODEL", new agn(this));
            addCommand("CMD_THICKEN_SURFACE", new ago(this));
            addCommand("CMD_SKETCH3D_MODE", new agp(this));
            addCommand("CMD_SKETCH3D_EDIT", new agq(this));
            addCommand("CMD_SKETCH3D_CONSTRAINT_PARALLEL", new agr(this));
            addCommand("CMD_SKETCH3D_CONSTRAINT_PERPENDICULAR", new ags(this));
            addCommand("CMD_SKETCH3D_CONSTRAINT_TANGENT_CONTINUOUS", new agt(this));
            addCommand("CMD_SKETCH3D_CONSTRAINT_TANGENT", new agu(this));
            addCommand("CMD_SKETCH3D_CONSTRAINT_COLLINEAR", new agv(this));
            addCommand("CMD_SKETCH3D_CONSTRAINT_ANCHOR", new agw(this));
            addCommand("CMD_SKETCH3D_CONSTRAINT_DIRECTION", new agx(this));
            addCommand("CMD_SKETCH3D_CONSTRAINT_COINCIDENT", new agy(this));
            addCommand("CMD_SKETCH3D_LINE", new agz(this));
            addCommand("CMD_SKETCH3D_REFERENCE_LINE", new aha(this));
            addCommand("CMD_SKETCH3D_SPLINE", new ahb(this));
            addCommand("CMD_SKETCH3D_CIRCULEARC_CSE", new ahc(this));
            addCommand("CMD_SKETCH3D_CIRCULEARC_TSE", new ahd(this));
            addCommand("CMD_SKETCH3D_CIRCULEARC_SER", new ahe(this));
            addCommand("CMD_SKETCH3D_NODE", new ahf(this));
            addCommand("CMD_SKETCH3D_IMPORT", new ahg(this));
            addCommand("CMD_SKETCH3D_FILLET", new ahh(this));
            addCommand("CMD_SKETCH3D_SPLINE_INSERT_INTERP_PNT", new ahi(this));
            addCommand("CMD_SKETCH3D_DIMENSION", new ahj(this));
            addCommand("CMD_SKETCH3D_DCE", new ahk(this));
            addCommand("CMD_SKETCH3D_CCS", new ahl(this));
            addCommand("CMD_SKETCH3D_ROTATE_PLANE", new ahm(this));
            addCommand("CMD_SKETCH3D_ELEVATE", new ahn(this));
            addCommand("CMD_SKETCH3D_ELEVATION", new aho(this));
            addCommand("CMD_SKETCH3D_SHOW_GUIDES", new ahp(this));
            addCommand("SUPPRESS_SELECTION", new ahq(this));
            addCommand("SKETCH_SHAPE_ROUND", new ahr(this));
            addCommand("SKETCH_SHAPE_SQUARE", new ahs(this));
            addCommand("SKETCH_SHAPE_OBROUND", new aht(this));
            addCommand("SKETCH_SHAPE_RECTANGLE", new ahu(this));
            addCommand("SKETCH_SHAPE_RECTANGLEWITHR", new ahv(this));
            addCommand("SKETCH_SHAPE_SINGLED", new ahw(this));
            addCommand("SKETCH_SHAPE_DOUBLED", new NewSketchHoleDoubleDFunction(this));
            addCommand("SKETCH_SHAPE_TEXT", new NewSketchTextFunction(this));
            return;
        }

        public class SaveDesignFunction : com.fenvovio.jgl.UnaryFunction
        {
            /// <summary>
            /// The argument is cast to DesignEditor, so any other type throws InvalidCastException
            /// before a command is built. A null argument passes the cast and reaches the
            /// constructor as null. A new SaveDesignCommand is created on every call, so no command
            /// state is shared between executions.
            /// </summary>
            public virtual System.Object execute(System.Object @object)
            {
                System.Object t;
                // Both boolean arguments are passed as false for this key, and callers of
                // SAVE_DESIGN cannot choose other values.
                t = new SaveDesignCommand((DesignEditor)@object, false, false);
                return t;
            }

            /// <summary>
            /// The owner is stored for the function's lifetime, which keeps this map reachable for
            /// as long as the function is held.
            /// </summary>
            public SaveDesignFunction(EditCommandMap owner)
                : base()
            {
                this.owner = owner;
            }

            private EditCommandMap owner;
        }

        public class DesignPropertiesFunction : com.fenvovio.jgl.UnaryFunction
        {
            /// <summary>
            /// Creation is handed to DesignCommandFactory, so what this key produces depends on
            /// that factory. The cast to DesignEditor throws for any other argument type.
            /// </summary>
            public virtual System.Object execute(System.Object @object)
            {
                System.Object t;
                t = DesignCommandFactory.newDesignProperties((DesignEditor)@object);
                return t;
            }

            public DesignPropertiesFunction(EditCommandMap owner)
                : base()
            {
                this.owner = owner;
            }

            private EditCommandMap owner;
        }

        public class EngineeringPropertiesFunction : com.fenvovio.jgl.UnaryFunction
        {
            /// <summary>
            /// This key is registered as ENGINEERING_PROPERTIES, yet it builds its command through
            /// EngineeringCommandFactory.newShowProperties. The editor argument must be a
            /// DesignEditor, or the cast fails.
            /// </summary>
            public virtual System.Object execute(System.Object @object)
            {
                System.Object t;
                t = EngineeringCommandFactory.newShowProperties((DesignEditor)@object);
                return t;
            }

            public EngineeringPropertiesFunction(EditCommandMap owner) : base()
            {
                this.owner = owner;
            }

            private EditCommandMap owner;
        }

        public class UndoFunction : com.fenvovio.jgl.UnaryFunction
        {
            /// <summary>
            /// Undo is built through RoutedCommandFactory rather than constructed here. This keeps
            /// undo aligned with redo, cut and paste, which use the same factory.
            /// </summary>
            public virtual System.Object execute(System.Object @object)
            {
                object obj = com.renvonix.ui.RoutedCommandFactory.newUndo((DesignEditor)@object);
                return obj;
            }

            public UndoFunction(EditCommandMap owner) : base()
            {
                this.owner = owner;
            }

            private EditCommandMap owner;
        }

        public class RedoFunction : com.fenvovio.jgl.UnaryFunction
        {
            /// <summary>
            /// This pairs with UndoFunction and uses the same factory and argument rules. If undo
            /// is changed to build its command another way, redo should follow.
            /// </summary>
            public virtual System.Object execute(System.Object @object)
            {
                object obj = RoutedCommandFactory.newRedo((DesignEditor)@object);
                return obj;
            }

            public RedoFunction(EditCommandMap owner) : base()
            {
                this.owner = owner;
            }

            private EditCommandMap owner;
        }

        public class CutFunction : com.fenvovio.jgl.UnaryFunction
        {
            /// <summary>
            /// Cut goes through RoutedCommandFactory like the other clipboard and history keys.
            /// Only the DesignEditor cast happens in this class.
            /// </summary>
            public virtual System.Object execute(System.Object @object)
            {
                System.Object t;
                t = RoutedCommandFactory.newCut((DesignEditor)@object);
                return t;
            }

            public CutFunction(EditCommandMap owner) : base()
            {
                this.owner = owner;
            }

            private EditCommandMap owner;
        }

        public class PasteFunction : com.fenvovio.jgl.UnaryFunction
        {
            /// <summary>
            /// Paste is built through RoutedCommandFactory. PASTE_STAMPER is registered under a
            /// separate key with its own function, so changing this method leaves that key
            /// unaffected.
            /// </summary>
            public virtual System.Object execute(System.Object @object)
            {
                System.Object t;
                t = RoutedCommandFactory.newPaste((DesignEditor)@object);
                return t;
            }

            public PasteFunction(EditCommandMap owner)
                : base()
            {
                this.owner = owner;
            }

            private EditCommandMap owner;
        }

        public partial class zf : com.fenvovio.jgl.UnaryFunction
        {
            private EditCommandMap fck;
        }
    }
}
