/*
 * Maps display, view, print and inspection command keys to small command objects, so a caller can
 * turn a key string into a command for a given editor or scene. The constructor registers every
 * key with the base CommandMap through addCommand, pairing each with a nested UnaryFunction built
 * with this map as its owner. A caller then looks a key up and calls execute with one argument.
 * Each execute casts that argument to IDesignSceneOwner or DesignEditor, depending on the entry,
 * and hands it to a factory method or constructor. Whatever that call returns goes back to the
 * caller unchanged. The map keeps no state of its own beyond these registrations, so the right
 * argument type for each key is the main rule a caller must follow.
 */
using com.fenvovio.jgl;
using com.renvonix.design;
using com.renvonix.tools;
using com.renvonix.design.ui;
using com.renvonix.design.app;
using com.renvonix.design.app.sketchXYZ;
namespace com.renvonix.design.app {

/// <summary>
/// Key-to-command table for the design editor; every entry is a UnaryFunction, so callers treat all
/// keys the same way and only the argument type and the factory behind each key differ.
/// </summary>
public class DesignCommandMap : com.renvonix.ui.CommandMap  {
    /// <summary>
    /// Fills the table in one pass; the base map holds the entries from here on, so a key is only
    /// available once this constructor has run.
    /// </summary>
    public DesignCommandMap() {
        // Entries from here through TOGGLE_REDLINES cast their argument to IDesignSceneOwner, so
        // the caller must pass an object of that type for these keys.
        addCommand("ZOOM_MODE", new DesignCommandMap.ZoomModeCommand(this));
        addCommand("ZOOM_RECTANGLE", new DesignCommandMap.ZoomRectangleCommand(this));
        addCommand("ZOOM_FIT", new DesignCommandMap.ZoomFitCommand(this));
        // SET_WIREFRAME through SET_VISIBLE_AND_HIDDEN_EDGES differ only in the integer passed to
        // ViewCommandFactory.newSetViewMode (2, 1, 3, 5, 8 and 16 in this order);
        // SET_SILHOUETTE_EDGES has a factory method of its own instead of an integer.
        addCommand("SET_WIREFRAME", new DesignCommandMap.SetWireframeCommand(this));
        addCommand("SET_SHADED", new DesignCommandMap.SetShadedCommand(this));
        addCommand("SET_SHADED_WITH_BORDERS", new DesignCommandMap.SetShadedWithBordersCommand(this));
        addCommand("SET_SHADED_WITH_EDGES", new DesignCommandMap.SetShadedWithEdgesCommand(this));
        addCommand("SET_VISIBLE_EDGES", new DesignCommandMap.SetVisibleEdgesCommand(this));
        addCommand("SET_VISIBLE_AND_HIDDEN_EDGES", new DesignCommandMap.SetVisibleAndHiddenEdgesCommand(this));
        addCommand("SET_SILHOUETTE_EDGES", new DesignCommandMap.SetSilhouetteEdgesCommand(this));
        // The four SET_MEMBER_ keys reuse the codes 2, 1, 3 and 5 of the first four view-mode keys
        // but call newSetViewModeForParts; for example SET_MEMBER_WIREFRAME and SET_WIREFRAME both
        // pass 2 and differ only in the method called.
        addCommand("SET_MEMBER_WIREFRAME", new DesignCommandMap.SetMemberWireframeCommand(this));
        addCommand("SET_MEMBER_SHADED", new DesignCommandMap.SetMemberShadedCommand(this));
        addCommand("SET_MEMBER_SHADED_WITH_BORDERS", new DesignCommandMap.SetMemberShadedWithBordersCommand(this));
        addCommand("SET_MEMBER_SHADED_WITH_EDGES", new DesignCommandMap.SetMemberShadedWithEdgesCommand(this));
        addCommand("TOGGLE_WIREFRAME", new DesignCommandMap.ToggleWireframeCommand(this));
        addCommand("SET_FLAT_SHADING", new DesignCommandMap.SetFlatShadingCommand(this));
        addCommand("SET_GORAUD_SHADING", new DesignCommandMap.SetGoraudShadingCommand(this));
        addCommand("SET_ORTHOGRAPHIC", new DesignCommandMap.SetOrthographicCommand(this));
        addCommand("SET_PERSPECTIVE", new DesignCommandMap.SetPerspectiveCommand(this));
        addCommand("CUSTOM_ORIENTATIONS", new DesignCommandMap.CustomOrientationsCommand(this));
        addCommand("ROTATION_POINTS", new DesignCommandMap.RotationPointsCommand(this));
        addCommand("TOGGLE_ALLREFS", new DesignCommandMap.ToggleAllRefsCommand(this));
        addCommand("TOGGLE_PLANES", new DesignCommandMap.TogglePlanesCommand(this));
        addCommand("TOGGLE_COORDINATE_SYSTEM", new DesignCommandMap.ToggleCoordinateSystemCommand(this));
        addCommand("TOGGLE_ORIENTATION_GLYPH", new DesignCommandMap.ToggleOrientationGlyphCommand(this));
        addCommand("TOGGLE_SURFACES", new DesignCommandMap.ToggleSurfacesCommand(this));
        addCommand("TOGGLE_AXES", new DesignCommandMap.ToggleAxesCommand(this));
        addCommand("TOGGLE_POINTS", new DesignCommandMap.TogglePointsCommand(this));
        addCommand("TOGGLE_CONSTRAINTS", new DesignCommandMap.ToggleConstraintsCommand(this));
        addCommand("TOGGLE_ANNOTATIONS", new DesignCommandMap.ToggleAnnotationsCommand(this));
        addCommand("TOGGLE_SKETCH_DIMENSIONS", new DesignCommandMap.ToggleSketchDimensionsCommand(this));
        addCommand("TOGGLE_SKETCHES", new DesignCommandMap.ToggleSketchesCommand(this));
        addCommand("TOGGLE_REDLINES", new DesignCommandMap.ToggleRedlinesCommand(this));
        // Entries from here to the end cast their argument to DesignEditor instead of
        // IDesignSceneOwner; passing a scene owner of another type to one of these keys fails at
        // the cast.
        addCommand("CMD_SKETCH3D_SHOW_GUIDES", new DesignCommandMap.ShowGuidesCommand(this));
        addCommand("CMD_SKETCH3D_SHOW_CCS_GLYPH", new DesignCommandMap.ShowCcsGlyphCommand(this));
        addCommand("VIEW_INTERFERENCES", new DesignCommandMap.ViewInterferencesCommand(this));
        addCommand("LOCATE_NODE", new DesignCommandMap.LocateNodeCommand(this));
        addCommand("PRINT_DESIGN", new DesignCommandMap.PrintDesignCommand(this));
        addCommand("CMD_PRINT_PREVIEW", new DesignCommandMap.PrintPreviewCommand(this));
        addCommand("TOGGLE_COMPONENT_GEOMETRY", new DesignCommandMap.ToggleComponentGeometryCommand(this));
        addCommand("TOGGLE_MATINGS_ALL", new DesignCommandMap.ToggleMatingsAllCommand(this));
        addCommand("TOGGLE_MATINGS_BY_CONSTITUENT", new DesignCommandMap.ToggleMatingsByConstituentCommand(this));
        addCommand("TOGGLE_SUPPRESSED_FEATURES", new DesignCommandMap.ToggleSuppressedFeaturesCommand(this));
        addCommand("TOGGLE_SUPPRESSED_ASSM_CONSTRAINTS", new DesignCommandMap.ToggleSuppressedAssmConstraintsCommand(this));
        addCommand("TOGGLE_SUPPRESSED_ASSM_COMPONENTS", new DesignCommandMap.ToggleSuppressedAssmComponentsCommand(this));
        // This key contains a space and mixed case, unlike the others, so a lookup must use
        // exactly this string; it is also the only entry whose command is built with new instead
        // of a factory method.
        addCommand("Test Display", new DesignCommandMap.TestDisplayCommand(this));
    } //DesignCommandMap


    /// <summary>
    /// Command behind ZOOM_MODE; like every nested command here, it holds only its owner and
    /// forwards the argument to one factory call.
    /// </summary>
    public class ZoomModeCommand : UnaryFunction {

        /// <summary>
        /// Owning map, set once by the constructor; execute builds its result from the argument
        /// alone and does not read it.
        /// </summary>
        private DesignCommandMap thisInner;

        public ZoomModeCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// The argument is cast straight to IDesignSceneOwner; another type throws
        /// InvalidCastException, while null passes the cast and reaches the factory as null.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newZoomMode((IDesignSceneOwner)@object);
        }//execute
    }

    public class ZoomRectangleCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public ZoomRectangleCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Same pattern as ZoomModeCommand; only the factory method differs, so the three zoom keys
        /// share their argument type and their failure on a wrong type.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newZoomToRectangle((IDesignSceneOwner)@object);
        }//execute
    }

    public class ZoomFitCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public ZoomFitCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Returns what newZoomToFit builds for the given scene owner; this class does no work of
        /// its own.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newZoomToFit((IDesignSceneOwner)@object);
        }//execute
    }

    public class SetWireframeCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public SetWireframeCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Passes code 2; SetMemberWireframeCommand passes the same code to the per-member factory
        /// method.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newSetViewMode((IDesignSceneOwner)@object, 2);
        }//execute
    }

    public class SetShadedCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public SetShadedCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Passes code 1; the per-member twin is SetMemberShadedCommand.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newSetViewMode((IDesignSceneOwner)@object, 1);
        }//execute
    }

    public class SetShadedWithBordersCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public SetShadedWithBordersCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Passes code 3, matched by SetMemberShadedWithBordersCommand.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newSetViewMode((IDesignSceneOwner)@object, 3);
        }//execute
    }

    public class SetShadedWithEdgesCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public SetShadedWithEdgesCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Passes code 5, matched by SetMemberShadedWithEdgesCommand.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newSetViewMode((IDesignSceneOwner)@object, 5);
        }//execute
    }

    public class SetVisibleEdgesCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public SetVisibleEdgesCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Passes code 8; this code and 16 below have no SET_MEMBER_ counterpart in this map.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newSetViewMode((IDesignSceneOwner)@object, 8);
        }//execute
    }

    public class SetVisibleAndHiddenEdgesCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public SetVisibleAndHiddenEdgesCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Passes code 16 to the same factory method as the other view-mode commands.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newSetViewMode((IDesignSceneOwner)@object, 16);
        }//execute
    }

    public class SetSilhouetteEdgesCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public SetSilhouetteEdgesCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Uses a dedicated factory method and passes no code, unlike the neighbouring view-mode
        /// commands.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newSetSilhouetteEdges((IDesignSceneOwner)@object);
        }//execute
    }

    public class SetMemberWireframeCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public SetMemberWireframeCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Calls the per-member factory method with code 2, the same value SetWireframeCommand
        /// sends to newSetViewMode.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newSetViewModeForParts((IDesignSceneOwner)@object, 2);
        }//execute
    }

    public class SetMemberShadedCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public SetMemberShadedCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Code 1 to the per-member method, paired with SetShadedCommand.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newSetViewModeForParts((IDesignSceneOwner)@object, 1);
        }//execute
    }

    public class SetMemberShadedWithBordersCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public SetMemberShadedWithBordersCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Code 3 to the per-member method, paired with SetShadedWithBordersCommand.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newSetViewModeForParts((IDesignSceneOwner)@object, 3);
        }//execute
    }

    public class SetMemberShadedWithEdgesCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public SetMemberShadedWithEdgesCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Code 5 to the per-member method, paired with SetShadedWithEdgesCommand.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newSetViewModeForParts((IDesignSceneOwner)@object, 5);
        }//execute
    }

    public class ToggleWireframeCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public ToggleWireframeCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// No target mode is passed, so which mode results from the toggle is left to
        /// newToggleWireframeShaded and the scene's current state.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newToggleWireframeShaded((IDesignSceneOwner)@object);
        }//execute
    }

    public class SetFlatShadingCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public SetFlatShadingCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Flat and Goraud shading are two separate keys with separate factory methods; neither
        /// passes a value, so each command names its own result.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newSetFlatShading((IDesignSceneOwner)@object);
        }//execute
    }

    public class SetGoraudShadingCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public SetGoraudShadingCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Counterpart of SetFlatShadingCommand; the factory method name is used as it stands.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newSetGoraudShading((IDesignSceneOwner)@object);
        }//execute
    }

    public class SetOrthographicCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public SetOrthographicCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Orthographic and perspective are set by two separate keys rather than one toggle, so a
        /// menu needs both entries.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newSetOrthographic((IDesignSceneOwner)@object);
        }//execute
    }

    public class SetPerspectiveCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public SetPerspectiveCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Counterpart of SetOrthographicCommand through its own factory method.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newSetPerspective((IDesignSceneOwner)@object);
        }//execute
    }

    public class CustomOrientationsCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public CustomOrientationsCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Still takes an IDesignSceneOwner but goes through DesignCommandFactory rather than
        /// ViewCommandFactory.
        /// </summary>
        public virtual object execute(object @object) {
            return DesignCommandFactory.newCustomOrientation((IDesignSceneOwner)@object);
        }//execute
    }

    public class RotationPointsCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public RotationPointsCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// ROTATION_POINTS maps to newCustomRotation on DesignCommandFactory, with the same
        /// argument type as the view commands.
        /// </summary>
        public virtual object execute(object @object) {
            return DesignCommandFactory.newCustomRotation((IDesignSceneOwner)@object);
        }//execute
    }

    public class ToggleAllRefsCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public ToggleAllRefsCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// The toggle keys below each call one ViewCommandFactory method with the scene owner and
        /// pass no on/off value.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newToggleAllReferences((IDesignSceneOwner)@object);
        }//execute
    }

    public class TogglePlanesCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public TogglePlanesCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Returns the result of newTogglePlanes for the given scene owner unchanged.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newTogglePlanes((IDesignSceneOwner)@object);
        }//execute
    }

    public class ToggleCoordinateSystemCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public ToggleCoordinateSystemCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// The key TOGGLE_COORDINATE_SYSTEM reaches newToggleCoordinatSystem; the factory method
        /// name must be kept as spelled here for the call to compile.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newToggleCoordinatSystem((IDesignSceneOwner)@object);
        }//execute
    }

    public class ToggleOrientationGlyphCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public ToggleOrientationGlyphCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Returns the result of newToggleOrientationGlyph unchanged.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newToggleOrientationGlyph((IDesignSceneOwner)@object);
        }//execute
    }

    public class ToggleSurfacesCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public ToggleSurfacesCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Returns the result of newToggleSurfaces unchanged.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newToggleSurfaces((IDesignSceneOwner)@object);
        }//execute
    }

    public class ToggleAxesCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public ToggleAxesCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Returns the result of newToggleAxes unchanged.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newToggleAxes((IDesignSceneOwner)@object);
        }//execute
    }

    public class TogglePointsCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public TogglePointsCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Returns the result of newTogglePoints unchanged.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newTogglePoints((IDesignSceneOwner)@object);
        }//execute
    }

    public class ToggleConstraintsCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public ToggleConstraintsCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Returns the result of newToggleConstraints unchanged.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newToggleConstraints((IDesignSceneOwner)@object);
        }//execute
    }

    public class ToggleAnnotationsCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public ToggleAnnotationsCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// The key TOGGLE_ANNOTATIONS is served by newToggle3DAnnotations, so the key and the
        /// factory method do not share a name.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newToggle3DAnnotations((IDesignSceneOwner)@object);
        }//execute
    }

    public class ToggleSketchDimensionsCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public ToggleSketchDimensionsCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Returns the result of newToggleSketchDimensions unchanged.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newToggleSketchDimensions((IDesignSceneOwner)@object);
        }//execute
    }

    public class ToggleSketchesCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public ToggleSketchesCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Returns the result of newToggleSketches unchanged.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newToggleSketches((IDesignSceneOwner)@object);
        }//execute
    }

    public class ToggleRedlinesCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public ToggleRedlinesCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// The key TOGGLE_REDLINES and this class call newToggleMarkups, so a search by key name
        /// alone will not find the factory method.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newToggleMarkups((IDesignSceneOwner)@object);
        }//execute
    }

    public class ShowGuidesCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public ShowGuidesCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Cast to DesignEditor and built by SketchXYZCommandFactory; this and ShowCcsGlyphCommand
        /// are the two entries registered under CMD_SKETCH3D_ keys.
        /// </summary>
        public virtual object execute(object @object) {
            return SketchXYZCommandFactory.newShowGuideLines((DesignEditor)@object);
        }//execute
    }

    public class ShowCcsGlyphCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public ShowCcsGlyphCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Same argument type and factory as ShowGuidesCommand; only the method called differs.
        /// </summary>
        public virtual object execute(object @object) {
            return SketchXYZCommandFactory.newShowCCSGlyph((DesignEditor)@object);
        }//execute
    }

    public class ViewInterferencesCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public ViewInterferencesCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// The only entry served by FeatureCommandFactory; it takes the editor, not a scene owner.
        /// </summary>
        public virtual object execute(object @object) {
            return FeatureCommandFactory.newInterferences((DesignEditor)@object);
        }//execute
    }

    public class LocateNodeCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public LocateNodeCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Returns what DesignCommandFactory.newLocateNode builds for the given editor.
        /// </summary>
        public virtual object execute(object @object) {
            return DesignCommandFactory.newLocateNode((DesignEditor)@object);
        }//execute
    }

    public class PrintDesignCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public PrintDesignCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// PRINT_DESIGN and CMD_PRINT_PREVIEW both take the editor and differ only in which
        /// DesignCommandFactory method they call.
        /// </summary>
        public virtual object execute(object @object) {
            return DesignCommandFactory.newPrintDesign((DesignEditor)@object);
        }//execute
    }

    public class PrintPreviewCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public PrintPreviewCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Preview counterpart of PrintDesignCommand through newPrintDesignPreview.
        /// </summary>
        public virtual object execute(object @object) {
            return DesignCommandFactory.newPrintDesignPreview((DesignEditor)@object);
        }//execute
    }

    public class ToggleComponentGeometryCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public ToggleComponentGeometryCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Registered as a toggle key but calls newShowComponentGeometry on DesignCommandFactory,
        /// while the other toggles in this group use ViewCommandFactory.
        /// </summary>
        public virtual object execute(object @object) {
            return DesignCommandFactory.newShowComponentGeometry((DesignEditor)@object);
        }//execute
    }

    public class ToggleMatingsAllCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public ToggleMatingsAllCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// The two matings keys take a DesignEditor, unlike the scene-owner toggles above, even
        /// though both use ViewCommandFactory.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newToggleMatingsAll((DesignEditor)@object);
        }//execute
    }

    public class ToggleMatingsByConstituentCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public ToggleMatingsByConstituentCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Same argument type and factory class as ToggleMatingsAllCommand; only the method
        /// differs.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newToggleMatingsByConstituent((DesignEditor)@object);
        }//execute
    }

    public class ToggleSuppressedFeaturesCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public ToggleSuppressedFeaturesCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// The three suppressed-item toggles follow one pattern: cast to DesignEditor, then one
        /// ViewCommandFactory method.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newToggleSuppressedFeatures((DesignEditor)@object);
        }//execute
    }

    public class ToggleSuppressedAssmConstraintsCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public ToggleSuppressedAssmConstraintsCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Returns the result of newToggleSuppressedAssmConstraints unchanged.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newToggleSuppressedAssmConstraints((DesignEditor)@object);
        }//execute
    }

    public class ToggleSuppressedAssmComponentsCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public ToggleSuppressedAssmComponentsCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Returns the result of newToggleSuppressedAssmComponents unchanged.
        /// </summary>
        public virtual object execute(object @object) {
            return ViewCommandFactory.newToggleSuppressedAssmComponents((DesignEditor)@object);
        }//execute
    }

    public class TestDisplayCommand : UnaryFunction {

        private DesignCommandMap thisInner;

        public TestDisplayCommand(DesignCommandMap owner) {
            this.thisInner = owner;
        }


        /// <summary>
        /// Builds a new TestDisplayMenuCommand on every call, so each execution returns a separate
        /// instance for the given editor.
        /// </summary>
        public virtual object execute(object @object) {
            return new com.renvonix.tools.TestDisplayMenuCommand((DesignEditor)@object);
        }//execute
    }
} //DesignCommandMap
}
