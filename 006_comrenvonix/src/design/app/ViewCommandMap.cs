using System;
using System.ComponentModel;
using System.Windows.Forms;

using com.fenvovio.jgl;

using com.renvonix.design.ui;
using com.renvonix.engineering;

namespace com.renvonix.design.app
{
    /// <summary>
    /// ViewCommandMap defines a standard map of commands applicable to the StandardBrowser
    /// Command objects in this map should be delegated through static command factory implementations
    /// </summary>
	public class ViewCommandMap : DesignCommandMap
	{
		/// <summary>
		/// Each addCommand call binds a command name to a function object whose execute builds a
		/// new command each time it is invoked, so no command instance is shared between
		/// invocations. The names here have to match the names the menus and toolbars look up.
		/// </summary>
		public ViewCommandMap()
		{
			addCommand("NEW_WORKSPACE", new NewWorkspaceAdapter(this));
			
			addCommand("OPEN_DESIGN", new OpenDesignAdapter(this));
			addCommand("CLOSE_WINDOW", new CloseWindowAdapter(this));
			
			addCommand("IMPORT_FILE", new ImportFileAdapter(this));
			// The assembly variant maps to an adapter that builds the same ImportFileCommand as
			// IMPORT_FILE. The two names stay separate so they can diverge without changing
			// callers.
			addCommand("ASSEMBLY_IMPORT_FILE", new AssemblyImportFileAdapter(this));
			addCommand("EXPORT_FILE", new ExportFileAdapter(this));

			addCommand("SAVE_DESIGN_AS", new SaveDesignAsAdapter(this));			
			addCommand("SAVE_ALL", new SaveAllAdapter(this));            

            // The three publishing commands cast their argument to StandardBrowser rather than
            // DesignEditor. The object passed in for these names therefore has to be a browser.
            addCommand("CMD_PUBLISH_TO_PDF_FILE", new PublishToPdfAdapter(this));
            addCommand("CMD_CONTINUE_PUBLISHING", new ContinuePublishingAdapter(this));
            addCommand("CMD_PUBLISH_TO_HTML", new PublishHtmlAdapter(this));

            addCommand("DESIGN_PROPERTIES", new DesignPropertiesAdapter(this));
            // EXIT_APPLICATION casts through DesignEditor and then to StandardBrowser. The object
            // passed in must be both, or one of the casts throws.
            addCommand("EXIT_APPLICATION", new ExitApplicationAdapter(this));

            addCommand("COPY", new CopyAdapter(this));
			
            addCommand("SET_ROTATE_MODE", new RotateModeAdapter(this));
			addCommand("SET_SELECT_MODE", new SelectModeAdapter(this));
			addCommand("ZOOM_SELECTION", new ZoomSelectionAdapter(this));
			addCommand("PAN_MODE", new PanModeAdapter(this));
			
			addCommand("TOGGLE_DESIGN_EXPLORER", new ToggleDesignExplorerAdapter(this));
			addCommand("NO_SPLIT", new NoSplitAdapter(this));
			addCommand("SPLIT_HORIZONTAL", new SplitHorizontalAdapter(this));
			addCommand("SPLIT_VERTICAL", new SplitVerticalAdapter(this));
			addCommand("SPLIT_BOTH_WAYS", new SplitBothWaysAdapter(this));
			
			addCommand("PROFILE_OPTIONS", new ProfileOptionsAdapter(this));			
			addCommand("GRID_OPTIONS", new GridOptionsAdapter(this));
            addCommand("CUSTOM_TOOLBARS", new CustomToolbarsAdapter(this));
            addCommand("SELECT_TOOLBARS", new SelectToolbarsAdapter(this));
			addCommand("SHOW_ARROWS", new ShowArrowsAdapter(this));
            addCommand("ADVANCED_PICK", new AdvancedPickAdapter(this));
            addCommand("REDLINE_CIRCLE", new RedlineCircleAdapter(this));
            addCommand("REDLINE_RECTANGLE", new RedlineRectangleAdapter(this));
            addCommand("REDLINE_FREEHAND", new RedlineFreehandAdapter(this));
            addCommand("REDLINE_NOTE", new RedlineNoteAdapter(this));
            addCommand("REDLINE_COLOR", new RedlineColorAdapter(this));
            addCommand("REDLINE_WIDTH", new RedlineWidthAdapter(this));

            addCommand("CMD_VIEW_SELECTION", new ViewSelectionAdapter(this));
            addCommand("CMD_VIEW_DESIGN_SECTION", new ViewDesignSectionAdapter(this));
            addCommand("CMD_DESIGN_SECTION_VIEW", new DesignSectionViewAdapter(this));

            // The selection-filter commands fall into three groups. The topology group and the
            // surface group pass a mask to a "set" factory, which replaces the current filter. The
            // sketch-through-redline group passes a single value to a "toggle" factory instead.
            addCommand("CMD_SHOW_SELECTION_FILTERS", new ShowSelectionFiltersAdapter(this));
            addCommand("CMD_FILTER_ASSEMBLY", new FilterAssemblyAdapter(this));
            addCommand("CMD_FILTER_PART", new FilterPartAdapter(this));
            addCommand("CMD_FILTER_FEATURE", new FilterFeatureAdapter(this));
            addCommand("CMD_FILTER_TOPOLOGY", new FilterTopologyAdapter(this));
            addCommand("CMD_FILTER_DEFAULT_TOPOLOGY", new FilterDefaultTopologyAdapter(this));
            addCommand("CMD_FILTER_FACE", new FilterFaceAdapter(this));
            addCommand("CMD_FILTER_EDGE", new FilterEdgeAdapter(this));
            addCommand("CMD_FILTER_VERTEX", new FilterVertexAdapter(this));
            addCommand("CMD_FILTER_SOLID_NONE", new FilterSolidNoneAdapter(this));
            addCommand("CMD_FILTER_SURFACE", new FilterSurfaceAdapter(this));
            addCommand("CMD_FILTER_SURFACE_TOPOLOGY", new FilterSurfaceTopologyAdapter(this));
            addCommand("CMD_FILTER_DEFAULT_SURFACE_TOPOLOGY", new FilterDefaultSurfaceTopologyAdapter(this));
            addCommand("CMD_FILTER_SURFACE_FACE", new FilterSurfaceFaceAdapter(this));
            addCommand("CMD_FILTER_SURFACE_EDGE", new FilterSurfaceEdgeAdapter(this));
            addCommand("CMD_FILTER_SURFACE_VERTEX", new FilterSurfaceVertexAdapter(this));
            addCommand("CMD_FILTER_SURFACE_NONE", new FilterSurfaceNoneAdapter(this));
            addCommand("CMD_FILTER_SKETCH", new FilterSketchAdapter(this));
            addCommand("CMD_FILTER_SKETCHXYZ", new FilterSketchXyzAdapter(this));
            addCommand("CMD_FILTER_DIMENSION", new FilterDimensionAdapter(this));
            addCommand("CMD_FILTER_ANNOTATION", new FilterAnnotationAdapter(this));
            addCommand("CMD_FILTER_AXIS", new FilterAxisAdapter(this));
            addCommand("CMD_FILTER_PLANE", new FilterPlaneAdapter(this));
            addCommand("CMD_FILTER_POINT", new FilterPointAdapter(this));
            addCommand("CMD_FILTER_REDLINE", new FilterRedlineAdapter(this));

            addCommand("CMD_TOGGLE_DOF_CALLOUTS", new ToggleDofCalloutsAdapter(this));
            addCommand("CMD_TOGGLE_DOF_COLOR", new ToggleDofColorAdapter(this));

            addCommand("PROPERTIES", new PropertiesAdapter(this));
            // STATUS and PROPERTIES both build newShowProperties. MEASUREMENT_PROPERTIES and
            // CMD_MEASUREMENTTOOL both build newMeasurementTool.
            addCommand("STATUS", new StatusAdapter(this));
            addCommand("CMD_MEASUREMENTTOOL", new MeasurementToolAdapter(this));
            addCommand("MEASUREMENT_PROPERTIES", new MeasurementPropertiesAdapter(this));
            addCommand("MENU_InsertSurface_Properties", new SurfacePropertiesAdapter(this));
            addCommand("SHOW_FEATURE", new ShowFeatureAdapter(this));

            addCommand("PREVIOUS_VIEW", new PreviousViewAdapter(this));
            addCommand("NEXT_VIEW", new NextViewAdapter(this));
            addCommand("CMD_DESIGN_LOOK_AT_VIEW", new LookAtViewAdapter(this));
            addCommand("RENVONIX_SNAP_TO_WORKING", new SnapToWorkingAdapter(this));
            addCommand("RENVONIX_SNAP_TO_ISO_WORKING", new SnapToIsoWorkingAdapter(this));

            addCommand("CMD_DESIGN_CHECK_BODY", new CheckBodyAdapter(this));
            addCommand("STR_CHECK_SURFACE", new CheckSurfaceAdapter(this));

            addCommand("CMD_PHYSICAL_PROPERTIES", new PhysicalPropertiesAdapter(this));
            
            // Collapse and expand share one factory and differ only in the boolean flag passed to
            // it.
            addCommand("COLLAPSE_CHILDREN", new CollapseChildrenAdapter(this));
            addCommand("EXPAND_CHILDREN", new ExpandChildrenAdapter(this));
            // ViewOrientation commands //
            addCommand("CMD_ORIENT_FRONT", new OrientFrontAdapter(this));
            addCommand("CMD_ORIENT_BACK", new OrientBackAdapter(this));
            addCommand("CMD_ORIENT_LEFT", new OrientLeftAdapter(this));
            addCommand("CMD_ORIENT_RIGHT", new OrientRightAdapter(this));
            addCommand("CMD_ORIENT_TOP", new OrientTopAdapter(this));
            addCommand("CMD_ORIENT_BOTTOM", new OrientBottomAdapter(this));
            addCommand("CMD_ORIENT_ISOMETRIC", new OrientIsometricAdapter(this));

            // CameraRoll Commands //
            addCommand("CMD_ROLL_CLOCKWISE", new RollClockwiseAdapter(this));
            addCommand("CMD_ROLL_COUNTER_CLOCKWISE", new RollCounterClockwiseAdapter(this));

            addCommand("CMD_FAST_DISPLAY_MODE", new FastDisplayModeAdapter(this));

            #region Configurations_Command_Object

            addCommand("ACTIVATE_CONFIGURATION_COMMAND", new ActivateConfigurationAdapter(this));

            #endregion Configurations_Command_Object

		}
        #region Command Definitions


        /// <summary>
        /// Every adapter below follows the same pattern. The constructor stores the owning map and
        /// calls GetType on it when it is null. That call throws NullReferenceException, so an
        /// adapter can never be built without a map. execute casts its argument and forwards it to
        /// one factory. A wrong argument type raises InvalidCastException. A null argument passes
        /// the cast and reaches the factory unchanged.
        /// </summary>
        public class NewWorkspaceAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = com.renvonix.ui.BrowserCommandFactory.newNewWorkspace((DesignEditor) o);
                return result;
            }
            public NewWorkspaceAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            /// <summary>
            /// This attribute only hides the field from IntelliSense. It has no effect at run time.
            /// </summary>
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class OpenDesignAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = FeatureCommandFactory.newOpenDesign((DesignEditor) o);
                return result;
            }
            public OpenDesignAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class CloseWindowAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = com.renvonix.ui.BrowserCommandFactory.newCloseWindowCommand((DesignEditor) o);
                return result;
            }
            public CloseWindowAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }
		
        public class ImportFileAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = new ImportFileCommand((DesignEditor) o);
                return result;
            }
            public ImportFileAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class AssemblyImportFileAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = new ImportFileCommand((DesignEditor) o);
                return result;
            }
            public AssemblyImportFileAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }
		
        public class ExportFileAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = new ExportFileCommand((DesignEditor) o);
                return result;
            }
            public ExportFileAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        /// <summary>
        /// The two booleans distinguish this command from SAVE_ALL. Save As passes (true, false),
        /// and Save All passes (true, true).
        /// </summary>
        public class SaveDesignAsAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = new SaveDesignCommand((DesignEditor) o, true, false);
                return result;
            }
            public SaveDesignAsAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class SaveAllAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = new SaveDesignCommand((DesignEditor) o, true, true);
                return result;
            }
            public SaveAllAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class PublishToPdfAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = com.renvonix.ui.PublishPDFCommandFactory.newPublishToPDFCommand((com.renvonix.ui.StandardBrowser) o);
                return result;
            }
            public PublishToPdfAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class ContinuePublishingAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = com.renvonix.ui.PublishPDFCommandFactory.newContinuePublishingCommand((com.renvonix.ui.StandardBrowser) o);
                return result;
            }
            public ContinuePublishingAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class PublishHtmlAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = com.renvonix.ui.PublishPDFCommandFactory.newPublishHTMLCommand((com.renvonix.ui.StandardBrowser) o);
                return result;
            }
            public PublishHtmlAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }
		
    
        public class DesignPropertiesAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = DesignCommandFactory.newDesignProperties((DesignEditor) o);
                return result;
            }
            public DesignPropertiesAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }
		
        public class ExitApplicationAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                // Both casts must succeed before the exit command is created. A DesignEditor that
                // is not also a StandardBrowser makes the second cast throw.
                result = new com.renvonix.app.ApplicationExitCommand((com.renvonix.ui.StandardBrowser) (DesignEditor) o);
                return result;
            }
            public ExitApplicationAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }
		
        public class CopyAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = com.renvonix.ui.RoutedCommandFactory.newCopy((DesignEditor) o);
                return result;
            }
            public CopyAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }
		
        public class RotateModeAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = ViewCommandFactory.newRotateMode((DesignEditor) o);
                return result;
            }
            public RotateModeAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class SelectModeAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = ViewCommandFactory.newSetDefaultListener((DesignEditor) o);
                return result;
            }
            public SelectModeAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class ZoomSelectionAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = ViewCommandFactory.newZoomToSelection((DesignEditor) o);
                return result;
            }
            public ZoomSelectionAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class PanModeAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = ViewCommandFactory.newPanMode((DesignEditor) o);
                return result;
            }
            public PanModeAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class ToggleDesignExplorerAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = ViewCommandFactory.newToggleDesignExplorer((DesignEditor) o);
                return result;
            }
            public ToggleDesignExplorerAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class NoSplitAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = ViewCommandFactory.newUnSplitViewer((DesignEditor) o);
                return result;
            }
            public NoSplitAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class SplitHorizontalAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = ViewCommandFactory.newSplitViewerHorizontally((DesignEditor) o);
                return result;
            }
            public SplitHorizontalAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class SplitVerticalAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = ViewCommandFactory.newSplitViewerVertically((DesignEditor) o);
                return result;
            }
            public SplitVerticalAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class SplitBothWaysAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = ViewCommandFactory.newSplitViewerFourWays((DesignEditor) o);
                return result;
            }
            public SplitBothWaysAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }
		
        public class ProfileOptionsAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = ViewCommandFactory.newEditProfileOptions((DesignEditor) o);
                return result;
            }
            public ProfileOptionsAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class GridOptionsAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = ViewCommandFactory.newEditGridOptions((DesignEditor) o);
                return result;
            }
            public GridOptionsAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }
		
        public class CustomToolbarsAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = ViewCommandFactory.newCustomToolbars((DesignEditor) o);
                return result;
            }
            public CustomToolbarsAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class SelectToolbarsAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = ViewCommandFactory.newSelectToolbars((DesignEditor) o);
                return result;
            }
            public SelectToolbarsAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }
		
        public class ShowArrowsAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = DesignCommandFactory.newToggleArrowStatus((DesignEditor) o);
                return result;
            }
            public ShowArrowsAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }
        public class AdvancedPickAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = com.renvonix.engineering.app.EngineeringCommandFactory.newAdvancedPick((DesignEditor) o);
                return result;
            }
            public AdvancedPickAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class RedlineCircleAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = DesignCommandFactory.newInsertRedlineEllipse((DesignEditor) o);
                return result;
            }
            public RedlineCircleAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class RedlineRectangleAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = DesignCommandFactory.newInsertRedlineRectangle((DesignEditor) o);
                return result;
            }
            public RedlineRectangleAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class RedlineFreehandAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = DesignCommandFactory.newInsertRedlineFreehand((DesignEditor) o);
                return result;
            }
            public RedlineFreehandAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class RedlineNoteAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = DesignCommandFactory.newInsertRedlineNote((DesignEditor) o);
                return result;
            }
            public RedlineNoteAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class RedlineColorAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = DesignCommandFactory.newRedlineColor((DesignEditor) o);
                return result;
            }
            public RedlineColorAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class RedlineWidthAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = DesignCommandFactory.newRedlineWidth((DesignEditor) o);
                return result;
            }
            public RedlineWidthAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }
		
        public class ViewSelectionAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = com.renvonix.engineering.app.EngineeringCommandFactory.newViewSelection((DesignEditor) o);
                return result;
            }
            public ViewSelectionAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }
        public class ViewDesignSectionAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = FeatureCommandFactory.newViewSectioning((DesignEditor) o);
                return result;
            }
            public ViewDesignSectionAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class DesignSectionViewAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = FeatureCommandFactory.newSectioningView((DesignEditor) o);
                return result;
            }
            public DesignSectionViewAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class ShowSelectionFiltersAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = DesignCommandFactory.newSelectionFilter((DesignEditor) o);
                return result;
            }
            public ShowSelectionFiltersAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class FilterAssemblyAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = DesignCommandFactory.newSetTopologySelectionFilter((DesignEditor) o, 1);
                return result;
            }
            public FilterAssemblyAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class FilterPartAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = DesignCommandFactory.newSetTopologySelectionFilter((DesignEditor) o, 4);
                return result;
            }
            public FilterPartAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class FilterFeatureAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = DesignCommandFactory.newSetTopologySelectionFilter((DesignEditor) o, 8);
                return result;
            }
            public FilterFeatureAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class FilterTopologyAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                // 622624 = 32 + 32768 + 65536 + 524288. It therefore combines the face, edge and
                // vertex bits used by the adapters below, plus the 65536 bit.
                result = DesignCommandFactory.newSetTopologySelectionFilter((DesignEditor) o, 622624);
                return result;
            }
            public FilterTopologyAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class FilterDefaultTopologyAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                // 98336 = 32 + 32768 + 65536. This is the face and edge bits plus the 65536 bit,
                // without the vertex bit.
                result = DesignCommandFactory.newSetTopologySelectionFilter((DesignEditor) o, 98336);
                return result;
            }
            public FilterDefaultTopologyAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class FilterFaceAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = DesignCommandFactory.newSetTopologySelectionFilter((DesignEditor) o, 32);
                return result;
            }
            public FilterFaceAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class FilterEdgeAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = DesignCommandFactory.newSetTopologySelectionFilter((DesignEditor) o, 32768);
                return result;
            }
            public FilterEdgeAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class FilterVertexAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = DesignCommandFactory.newSetTopologySelectionFilter((DesignEditor) o, 524288);
                return result;
            }
            public FilterVertexAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class FilterSolidNoneAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                // A mask of 0 clears the solid-topology filter.
                result = DesignCommandFactory.newSetTopologySelectionFilter((DesignEditor) o, 0);
                return result;
            }
            public FilterSolidNoneAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }
		
        public class FilterSurfaceAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = DesignCommandFactory.newSetSurfaceSelectionFilter((DesignEditor) o, 2);
                return result;
            }
            public FilterSurfaceAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class FilterSurfaceTopologyAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                // 278544 = 16 + 16384 + 262144. This is exactly the surface face, edge and vertex
                // values set by the three adapters below.
                result = DesignCommandFactory.newSetSurfaceSelectionFilter((DesignEditor) o, 278544);
                return result;
            }
            public FilterSurfaceTopologyAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class FilterDefaultSurfaceTopologyAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                // 16400 = 16 + 16384, which is the surface face and edge values without the vertex
                // value.
                result = DesignCommandFactory.newSetSurfaceSelectionFilter((DesignEditor) o, 16400);
                return result;
            }
            public FilterDefaultSurfaceTopologyAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class FilterSurfaceFaceAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = DesignCommandFactory.newSetSurfaceSelectionFilter((DesignEditor) o, 16);
                return result;
            }
            public FilterSurfaceFaceAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class FilterSurfaceEdgeAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = DesignCommandFactory.newSetSurfaceSelectionFilter((DesignEditor) o, 16384);
                return result;
            }
            public FilterSurfaceEdgeAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class FilterSurfaceVertexAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = DesignCommandFactory.newSetSurfaceSelectionFilter((DesignEditor) o, 262144);
                return result;
            }
            public FilterSurfaceVertexAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class FilterSurfaceNoneAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                // A mask of 0 clears the surface filter.
                result = DesignCommandFactory.newSetSurfaceSelectionFilter((DesignEditor) o, 0);
                return result;
            }
            public FilterSurfaceNoneAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class FilterSketchAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                // This goes through the toggle factory. Each invocation flips this one bit rather
                // than replacing the whole mask, so invoking it twice restores the previous state.
                result = DesignCommandFactory.newToggleSelectionFilter((DesignEditor) o, 8192);
                return result;
            }
            public FilterSketchAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class FilterSketchXyzAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = DesignCommandFactory.newToggleSelectionFilter((DesignEditor) o, 4096);
                return result;
            }
            public FilterSketchXyzAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class FilterDimensionAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = DesignCommandFactory.newToggleSelectionFilter((DesignEditor) o, 1024);
                return result;
            }
            public FilterDimensionAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class FilterAnnotationAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = DesignCommandFactory.newToggleSelectionFilter((DesignEditor) o, 512);
                return result;
            }
            public FilterAnnotationAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class FilterAxisAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = DesignCommandFactory.newToggleSelectionFilter((DesignEditor) o, 256);
                return result;
            }
            public FilterAxisAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class FilterPlaneAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = DesignCommandFactory.newToggleSelectionFilter((DesignEditor) o, 128);
                return result;
            }
            public FilterPlaneAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class FilterPointAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = DesignCommandFactory.newToggleSelectionFilter((DesignEditor) o, 131072);
                return result;
            }
            public FilterPointAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class FilterRedlineAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = DesignCommandFactory.newToggleSelectionFilter((DesignEditor) o, 1048576);
                return result;
            }
            public FilterRedlineAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }
        public class ToggleDofCalloutsAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = com.renvonix.design.ui.ViewCommandFactory.newToggleDOFCallouts((DesignEditor) o);
                return result;
            }
            public ToggleDofCalloutsAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class ToggleDofColorAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = com.renvonix.design.ui.ViewCommandFactory.newToggleDOFColor((DesignEditor) o);
                return result;
            }
            public ToggleDofColorAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class PropertiesAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = DesignCommandFactory.newShowProperties((DesignEditor) o);
                return result;
            }
            public PropertiesAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }
		
        public class StatusAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = DesignCommandFactory.newShowProperties((DesignEditor) o);
                return result;
            }
            public StatusAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }
        public class MeasurementToolAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = FeatureCommandFactory.newMeasurementTool((DesignEditor) o);
                return result;
            }
            public MeasurementToolAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class MeasurementPropertiesAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = FeatureCommandFactory.newMeasurementTool((DesignEditor) o);
                return result;
            }
            public MeasurementPropertiesAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class SurfacePropertiesAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = FeatureCommandFactory.newSurfaceMeasurementTool((DesignEditor) o);
                return result;
            }
            public SurfacePropertiesAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class ShowFeatureAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = DesignCommandFactory.newShowFeature((DesignEditor) o);
                return result;
            }
            public ShowFeatureAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class PreviousViewAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = ViewCommandFactory.newPreviousView((DesignEditor) o);
                return result;
            }
            public PreviousViewAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class NextViewAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = ViewCommandFactory.newNextView((DesignEditor) o);
                return result;
            }
            public NextViewAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }
        public class LookAtViewAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = FeatureCommandFactory.newLookAtView((DesignEditor) o);
                return result;
            }
            public LookAtViewAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class SnapToWorkingAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = FeatureCommandFactory.newReorientToWrkPlane((DesignEditor) o);
                return result;
            }
            public SnapToWorkingAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class SnapToIsoWorkingAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = FeatureCommandFactory.newIsoReorientToWrkPlane((DesignEditor) o);
                return result;
            }
            public SnapToIsoWorkingAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }
        public class CheckBodyAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = FeatureCommandFactory.newCheckBody((DesignEditor) o);
                return result;
            }
            public CheckBodyAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class CheckSurfaceAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = FeatureCommandFactory.newCheckSurfaceBody((DesignEditor) o);
                return result;
            }
            public CheckSurfaceAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }
        public class PhysicalPropertiesAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = DesignCommandFactory.newPhysicalProperties((DesignEditor) o);
                return result;
            }
            public PhysicalPropertiesAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }
		
        public class CollapseChildrenAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                // Passing false collapses the children, and ExpandChildrenAdapter passes true to
                // expand them.
                result = ViewCommandFactory.newCollapseChildren((DesignEditor) o, false);
                return result;
            }
            public CollapseChildrenAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class ExpandChildrenAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = ViewCommandFactory.newCollapseChildren((DesignEditor) o, true);
                return result;
            }
            public ExpandChildrenAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }
        // ViewOrientation commands //
        public class OrientFrontAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                // The orientation name is passed as a string. It must match a name that
                // newOrientView accepts, and the other orientation adapters use BACK, LEFT, RIGHT,
                // TOP, BOTTOM and ISOMETRIC.
                result = ViewCommandFactory.newOrientView((DesignEditor) o, "FRONT");
                return result;
            }
            public OrientFrontAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class OrientBackAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = ViewCommandFactory.newOrientView((DesignEditor) o, "BACK");
                return result;
            }
            public OrientBackAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class OrientLeftAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = ViewCommandFactory.newOrientView((DesignEditor) o, "LEFT");
                return result;
            }
            public OrientLeftAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class OrientRightAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = ViewCommandFactory.newOrientView((DesignEditor) o, "RIGHT");
                return result;
            }
            public OrientRightAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class OrientTopAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = ViewCommandFactory.newOrientView((DesignEditor) o, "TOP");
                return result;
            }
            public OrientTopAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class OrientBottomAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = ViewCommandFactory.newOrientView((DesignEditor) o, "BOTTOM");
                return result;
            }
            public OrientBottomAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class OrientIsometricAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = ViewCommandFactory.newOrientView((DesignEditor) o, "ISOMETRIC");
                return result;
            }
            public OrientIsometricAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        // CameraRoll Commands //
        public class RollClockwiseAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                // The flag gives the roll direction. true is used for clockwise and false for
                // counter-clockwise.
                result = ViewCommandFactory.newRollCamera((DesignEditor) o, true);
                return result;
            }
            public RollClockwiseAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class RollCounterClockwiseAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = ViewCommandFactory.newRollCamera((DesignEditor) o, false);
                return result;
            }
            public RollCounterClockwiseAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }
        public class FastDisplayModeAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = DesignCommandFactory.newBigAssemblyMode((DesignEditor) o);
                return result;
            }
            public FastDisplayModeAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }
        #region Configurations_Command_Object

        // Configurations //

        public class ActivateConfigurationAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                object result;
                result = DesignCommandFactory.activateConfiguration((DesignEditor) o);
                return result;
            }
            public ActivateConfigurationAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }
        #endregion Configurations_Command_Object
        #endregion
    }
}
