/*
 * Maps string command keys to small adapter objects; each adapter turns a target object into a
 * command on demand. The constructor pairs every key with a new adapter through the inherited
 * addCommand and hands each adapter a reference to this map. When an adapter's execute method is
 * called, it casts its single argument and forwards it to a static factory method, or to a command
 * constructor, returning whatever that produces. Most adapters expect a DesignEditor; the three
 * publishing adapters expect a StandardBrowser instead. Many adapters differ only in a fixed
 * literal passed to a shared factory method: a filter value, an orientation name, a roll direction
 * or an expand flag.
 */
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
		/// Runs once per ViewCommandMap instance, so building a second map creates a complete
		/// second set of adapters rather than sharing the first set. The adapters are constructed
		/// while this constructor is still running. That is harmless here because each adapter
		/// constructor only stores the reference and never calls back into the map, so no partly
		/// built state is read.
		/// </summary>
		public ViewCommandMap()
		{
			// Inside an instance constructor, this is never null. The null branch in every adapter
			// constructor therefore cannot trigger for adapters created by this map; it only
			// matters when an adapter is constructed elsewhere with a null argument.
			addCommand("NEW_WORKSPACE", new NewWorkspaceAdapter(this));
			
			// OPEN_DESIGN goes through FeatureCommandFactory, unlike the neighbouring workspace
			// and window keys, whose adapters use com.renvonix.ui.BrowserCommandFactory.
			addCommand("OPEN_DESIGN", new OpenDesignAdapter(this));
			addCommand("CLOSE_WINDOW", new CloseWindowAdapter(this));
			
			// IMPORT_FILE and ASSEMBLY_IMPORT_FILE register different adapter classes, but both
			// execute methods build ImportFileCommand from the editor with no other argument. The
			// two keys therefore currently yield commands constructed identically, and a change
			// meant for only one key must be made in its own adapter.
			addCommand("IMPORT_FILE", new ImportFileAdapter(this));
			addCommand("ASSEMBLY_IMPORT_FILE", new AssemblyImportFileAdapter(this));
			// EXPORT_FILE, like the import keys, builds its command with a direct constructor call
			// rather than a factory, so each execution gets a new command object.
			addCommand("EXPORT_FILE", new ExportFileAdapter(this));

			// SAVE_DESIGN_AS and SAVE_ALL both construct SaveDesignCommand with true as the second
			// argument. They differ only in the third argument: false here, true for SAVE_ALL.
			// Swapping those booleans would swap the behaviour of the two keys.
			addCommand("SAVE_DESIGN_AS", new SaveDesignAsAdapter(this));			
			addCommand("SAVE_ALL", new SaveAllAdapter(this));            

            // The three publishing keys are the only ones here whose adapters cast to
            // com.renvonix.ui.StandardBrowser rather than DesignEditor. Whatever invokes these
            // adapters must pass a browser instance, or the cast throws InvalidCastException.
            addCommand("CMD_PUBLISH_TO_PDF_FILE", new PublishToPdfAdapter(this));
            addCommand("CMD_CONTINUE_PUBLISHING", new ContinuePublishingAdapter(this));
            // CMD_PUBLISH_TO_HTML is served by PublishPDFCommandFactory, the same factory class as
            // the PDF keys, through its newPublishHTMLCommand method.
            addCommand("CMD_PUBLISH_TO_HTML", new PublishHtmlAdapter(this));

            addCommand("DESIGN_PROPERTIES", new DesignPropertiesAdapter(this));
            // EXIT_APPLICATION constructs com.renvonix.app.ApplicationExitCommand directly, by its
            // full namespace, rather than through one of the factories.
            addCommand("EXIT_APPLICATION", new ExitApplicationAdapter(this));

            addCommand("COPY", new CopyAdapter(this));
			
            // The interaction-mode keys all route to ViewCommandFactory. SET_SELECT_MODE maps to
            // newSetDefaultListener, not to a method carrying "select" in its name.
            addCommand("SET_ROTATE_MODE", new RotateModeAdapter(this));
			addCommand("SET_SELECT_MODE", new SelectModeAdapter(this));
			addCommand("ZOOM_SELECTION", new ZoomSelectionAdapter(this));
			addCommand("PAN_MODE", new PanModeAdapter(this));
			
			addCommand("TOGGLE_DESIGN_EXPLORER", new ToggleDesignExplorerAdapter(this));
			// The four split keys are one family: each adapter calls a different
			// ViewCommandFactory method. NO_SPLIT calls newUnSplitViewer, and SPLIT_BOTH_WAYS
			// calls newSplitViewerFourWays.
			addCommand("NO_SPLIT", new NoSplitAdapter(this));
			addCommand("SPLIT_HORIZONTAL", new SplitHorizontalAdapter(this));
			addCommand("SPLIT_VERTICAL", new SplitVerticalAdapter(this));
			addCommand("SPLIT_BOTH_WAYS", new SplitBothWaysAdapter(this));
			
			addCommand("PROFILE_OPTIONS", new ProfileOptionsAdapter(this));			
			addCommand("GRID_OPTIONS", new GridOptionsAdapter(this));
            addCommand("CUSTOM_TOOLBARS", new CustomToolbarsAdapter(this));
            addCommand("SELECT_TOOLBARS", new SelectToolbarsAdapter(this));
			addCommand("SHOW_ARROWS", new ShowArrowsAdapter(this));
            // ADVANCED_PICK and CMD_VIEW_SELECTION are served by
            // com.renvonix.engineering.app.EngineeringCommandFactory, which is named in full in
            // their adapters.
            addCommand("ADVANCED_PICK", new AdvancedPickAdapter(this));
            // The redline keys all call DesignCommandFactory methods. The REDLINE_CIRCLE adapter
            // calls newInsertRedlineEllipse.
            addCommand("REDLINE_CIRCLE", new RedlineCircleAdapter(this));
            addCommand("REDLINE_RECTANGLE", new RedlineRectangleAdapter(this));
            addCommand("REDLINE_FREEHAND", new RedlineFreehandAdapter(this));
            addCommand("REDLINE_NOTE", new RedlineNoteAdapter(this));
            addCommand("REDLINE_COLOR", new RedlineColorAdapter(this));
            addCommand("REDLINE_WIDTH", new RedlineWidthAdapter(this));

            addCommand("CMD_VIEW_SELECTION", new ViewSelectionAdapter(this));
            // CMD_VIEW_DESIGN_SECTION and CMD_DESIGN_SECTION_VIEW have similar names but call
            // different FeatureCommandFactory methods: newViewSectioning and newSectioningView
            // respectively.
            addCommand("CMD_VIEW_DESIGN_SECTION", new ViewDesignSectionAdapter(this));
            addCommand("CMD_DESIGN_SECTION_VIEW", new DesignSectionViewAdapter(this));

            // The filter keys fall into three families by the factory method their adapters call.
            // Assembly through solid-none call newSetTopologySelectionFilter, surface through
            // surface-none call newSetSurfaceSelectionFilter, and sketch through redline call
            // newToggleSelectionFilter. Each adapter passes one fixed integer literal.
            addCommand("CMD_SHOW_SELECTION_FILTERS", new ShowSelectionFiltersAdapter(this));
            addCommand("CMD_FILTER_ASSEMBLY", new FilterAssemblyAdapter(this));
            addCommand("CMD_FILTER_PART", new FilterPartAdapter(this));
            addCommand("CMD_FILTER_FEATURE", new FilterFeatureAdapter(this));
            addCommand("CMD_FILTER_TOPOLOGY", new FilterTopologyAdapter(this));
            // The DEFAULT and aggregate filter values are standalone literals, not expressions
            // built from the single-kind values. Changing a face, edge or vertex literal therefore
            // leaves them untouched.
            addCommand("CMD_FILTER_DEFAULT_TOPOLOGY", new FilterDefaultTopologyAdapter(this));
            addCommand("CMD_FILTER_FACE", new FilterFaceAdapter(this));
            addCommand("CMD_FILTER_EDGE", new FilterEdgeAdapter(this));
            addCommand("CMD_FILTER_VERTEX", new FilterVertexAdapter(this));
            // CMD_FILTER_SOLID_NONE and CMD_FILTER_SURFACE_NONE both pass the literal 0 to the set
            // method of their own family.
            addCommand("CMD_FILTER_SOLID_NONE", new FilterSolidNoneAdapter(this));
            addCommand("CMD_FILTER_SURFACE", new FilterSurfaceAdapter(this));
            addCommand("CMD_FILTER_SURFACE_TOPOLOGY", new FilterSurfaceTopologyAdapter(this));
            addCommand("CMD_FILTER_DEFAULT_SURFACE_TOPOLOGY", new FilterDefaultSurfaceTopologyAdapter(this));
            addCommand("CMD_FILTER_SURFACE_FACE", new FilterSurfaceFaceAdapter(this));
            addCommand("CMD_FILTER_SURFACE_EDGE", new FilterSurfaceEdgeAdapter(this));
            addCommand("CMD_FILTER_SURFACE_VERTEX", new FilterSurfaceVertexAdapter(this));
            addCommand("CMD_FILTER_SURFACE_NONE", new FilterSurfaceNoneAdapter(this));
            // From here through CMD_FILTER_REDLINE the adapters call a toggle method rather than a
            // set method. Any on or off state lives outside these adapters, which keep none.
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

            // PROPERTIES and STATUS register distinct adapter classes, but both execute methods
            // call DesignCommandFactory.newShowProperties with the editor.
            addCommand("PROPERTIES", new PropertiesAdapter(this));
            addCommand("STATUS", new StatusAdapter(this));
            // CMD_MEASUREMENTTOOL and MEASUREMENT_PROPERTIES both call
            // FeatureCommandFactory.newMeasurementTool. Only the surface variant on the next key
            // calls a different method.
            addCommand("CMD_MEASUREMENTTOOL", new MeasurementToolAdapter(this));
            addCommand("MEASUREMENT_PROPERTIES", new MeasurementPropertiesAdapter(this));
            // This key is stored with its exact mixed-case spelling, unlike the upper-case keys
            // around it. Its adapter calls newSurfaceMeasurementTool.
            addCommand("MENU_InsertSurface_Properties", new SurfacePropertiesAdapter(this));
            addCommand("SHOW_FEATURE", new ShowFeatureAdapter(this));

            // PREVIOUS_VIEW and NEXT_VIEW call separate ViewCommandFactory methods. Any history of
            // views is kept behind those methods, not in the adapters.
            addCommand("PREVIOUS_VIEW", new PreviousViewAdapter(this));
            addCommand("NEXT_VIEW", new NextViewAdapter(this));
            addCommand("CMD_DESIGN_LOOK_AT_VIEW", new LookAtViewAdapter(this));
            // Both snap keys go to FeatureCommandFactory reorientation methods. The ISO key calls
            // newIsoReorientToWrkPlane instead of newReorientToWrkPlane.
            addCommand("RENVONIX_SNAP_TO_WORKING", new SnapToWorkingAdapter(this));
            addCommand("RENVONIX_SNAP_TO_ISO_WORKING", new SnapToIsoWorkingAdapter(this));

            // The two check keys call FeatureCommandFactory.newCheckBody and newCheckSurfaceBody
            // respectively.
            addCommand("CMD_DESIGN_CHECK_BODY", new CheckBodyAdapter(this));
            addCommand("STR_CHECK_SURFACE", new CheckSurfaceAdapter(this));

            addCommand("CMD_PHYSICAL_PROPERTIES", new PhysicalPropertiesAdapter(this));
            
            // COLLAPSE_CHILDREN and EXPAND_CHILDREN share ViewCommandFactory.newCollapseChildren
            // and differ only in the boolean: false for collapse, true for expand.
            addCommand("COLLAPSE_CHILDREN", new CollapseChildrenAdapter(this));
            addCommand("EXPAND_CHILDREN", new ExpandChildrenAdapter(this));
            // ViewOrientation commands //
            addCommand("CMD_ORIENT_FRONT", new OrientFrontAdapter(this));
            // Each orientation adapter passes an upper-case view name ("FRONT", "BACK", "LEFT",
            // "RIGHT", "TOP", "BOTTOM", "ISOMETRIC") to the same newOrientView method. The exact
            // spelling of these strings is what distinguishes the keys.
            addCommand("CMD_ORIENT_BACK", new OrientBackAdapter(this));
            addCommand("CMD_ORIENT_LEFT", new OrientLeftAdapter(this));
            addCommand("CMD_ORIENT_RIGHT", new OrientRightAdapter(this));
            addCommand("CMD_ORIENT_TOP", new OrientTopAdapter(this));
            addCommand("CMD_ORIENT_BOTTOM", new OrientBottomAdapter(this));
            addCommand("CMD_ORIENT_ISOMETRIC", new OrientIsometricAdapter(this));

            // CameraRoll Commands //
            addCommand("CMD_ROLL_CLOCKWISE", new RollClockwiseAdapter(this));
            // The two roll keys share newRollCamera: the clockwise adapter passes true and this
            // one passes false.
            addCommand("CMD_ROLL_COUNTER_CLOCKWISE", new RollCounterClockwiseAdapter(this));

            // CMD_FAST_DISPLAY_MODE is served by DesignCommandFactory.newBigAssemblyMode.
            addCommand("CMD_FAST_DISPLAY_MODE", new FastDisplayModeAdapter(this));

            #region Configurations_Command_Object

            // This key's adapter calls DesignCommandFactory.activateConfiguration, the one factory
            // method in this map whose name does not start with "new".
            addCommand("ACTIVATE_CONFIGURATION_COMMAND", new ActivateConfigurationAdapter(this));

            #endregion Configurations_Command_Object

		}
        #region Command Definitions


        /// <summary>
        /// Sets the shape every nested adapter below repeats. It implements UnaryFunction with a
        /// single execute(object) method, takes the owning map in its constructor and stores it in
        /// a private field. Each execute call does its own cast and forwarding, with no caching in
        /// the adapter itself.
        /// </summary>
        public class NewWorkspaceAdapter : UnaryFunction
        {
            /// <summary>
            /// Virtual, so a subclass can override execute to build a different command for the
            /// same key.
            /// </summary>
            public virtual object execute(object o) {
                // The (DesignEditor) reference cast lets a null argument through unchanged and
                // throws InvalidCastException for any object that is not a DesignEditor, before
                // the factory is reached.
                return com.renvonix.ui.BrowserCommandFactory.newNewWorkspace((DesignEditor) o);
            }
            /// <summary>
            /// Assigns the field first and only then checks for null. A null map therefore throws
            /// at construction, from the GetType call below, rather than producing a usable
            /// adapter.
            /// </summary>
            public NewWorkspaceAdapter(ViewCommandMap enclosing_instance) {
                this.enclosing_instance = enclosing_instance;
                ;
                // Calling GetType on a null reference throws NullReferenceException. That is how
                // this block rejects a null map; for any non-null map the block is skipped.
                if (enclosing_instance == null) {
                    Object nullCheck = enclosing_instance.GetType();
                }
            }
            /// <summary>
            /// EditorBrowsable(Never) only hides the member from code-completion lists in editors
            /// that honour the attribute; it changes nothing at run time.
            /// </summary>
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewCommandMap enclosing_instance;
        }

        public class OpenDesignAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                // Routes to FeatureCommandFactory rather than BrowserCommandFactory, unlike the
                // other window-level adapters near it.
                return FeatureCommandFactory.newOpenDesign((DesignEditor) o);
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
                // The method name ends in "Command", unlike most factory methods here. It is
                // reached through the fully qualified com.renvonix.ui.BrowserCommandFactory.
                return com.renvonix.ui.BrowserCommandFactory.newCloseWindowCommand((DesignEditor) o);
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
                // Builds a fresh ImportFileCommand on every call with a direct constructor, so two
                // executions never share a command object.
                return new ImportFileCommand((DesignEditor) o);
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
                // Its body is identical to ImportFileAdapter.execute: same command type, same
                // single editor argument.
                return new ImportFileCommand((DesignEditor) o);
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
                // Like the import adapters, uses a direct constructor, so each execution yields a
                // distinct ExportFileCommand.
                return new ExportFileCommand((DesignEditor) o);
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

        public class SaveDesignAsAdapter : UnaryFunction
        {
            public virtual object execute(object o) {
                // The arguments are the editor, true, and false. The next adapter passes true as
                // the last argument, which is the only difference between save-as and save-all.
                return new SaveDesignCommand((DesignEditor) o, true, false);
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
                // The arguments are the editor, true, and true. Changing the final flag to false
                // would make this key build the same command as SAVE_DESIGN_AS.
                return new SaveDesignCommand((DesignEditor) o, true, true);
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
                // Casts to com.renvonix.ui.StandardBrowser, not DesignEditor. A DesignEditor
                // passed here throws InvalidCastException unless it is also a StandardBrowser.
                return com.renvonix.ui.PublishPDFCommandFactory.newPublishToPDFCommand((com.renvonix.ui.StandardBrowser) o);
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
                // Uses the same StandardBrowser cast and factory class as the PDF adapter, through
                // its newContinuePublishingCommand method.
                return com.renvonix.ui.PublishPDFCommandFactory.newContinuePublishingCommand((com.renvonix.ui.StandardBrowser) o);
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
                // The HTML command comes from PublishPDFCommandFactory.newPublishHTMLCommand. Only
                // the method differs from the two PDF adapters above; the argument type is the
                // same.
                return com.renvonix.ui.PublishPDFCommandFactory.newPublishHTMLCommand((com.renvonix.ui.StandardBrowser) o);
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
                // Forwards the editor to DesignCommandFactory.newDesignProperties. This is a
                // different method from newShowProperties, which the PROPERTIES key uses.
                return DesignCommandFactory.newDesignProperties((DesignEditor) o);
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
                // Uses the full namespace com.renvonix.app because that namespace is not imported;
                // the using directives bring in com.renvonix.design.ui and
                // com.renvonix.engineering only.
                return new com.renvonix.app.ApplicationExitCommand((DesignEditor)o);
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
                // Uses com.renvonix.ui.RoutedCommandFactory, a factory class that none of the
                // other adapters in this map use.
                return com.renvonix.ui.RoutedCommandFactory.newCopy((DesignEditor) o);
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
                // The first of many adapters calling the unqualified ViewCommandFactory. That name
                // is resolved by C# lookup, which checks the enclosing namespace before the
                // imported ones.
                return ViewCommandFactory.newRotateMode((DesignEditor) o);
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
                // The select-mode key yields the result of newSetDefaultListener.
                return ViewCommandFactory.newSetDefaultListener((DesignEditor) o);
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
                // Forwards to newZoomToSelection. Whatever the current selection is, it is read
                // through the editor by the factory, not by this adapter.
                return ViewCommandFactory.newZoomToSelection((DesignEditor) o);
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
                // Forwards to newPanMode. The adapter adds no arguments beyond the editor.
                return ViewCommandFactory.newPanMode((DesignEditor) o);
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
                // A toggle factory. Repeated executions rely on state held outside the adapter to
                // decide between showing and hiding.
                return ViewCommandFactory.newToggleDesignExplorer((DesignEditor) o);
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
                // The un-split method is the one member of the split family without "Split"
                // leading its name: newUnSplitViewer.
                return ViewCommandFactory.newUnSplitViewer((DesignEditor) o);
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
                // Calls newSplitViewerHorizontally. The vertical and four-way adapters below call
                // sibling methods with the same single-argument signature.
                return ViewCommandFactory.newSplitViewerHorizontally((DesignEditor) o);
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
                // Calls newSplitViewerVertically with the editor as the only argument.
                return ViewCommandFactory.newSplitViewerVertically((DesignEditor) o);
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
                // SPLIT_BOTH_WAYS maps to newSplitViewerFourWays.
                return ViewCommandFactory.newSplitViewerFourWays((DesignEditor) o);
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
                // Forwards to newEditProfileOptions. The adapter opens no dialog itself; any user
                // interface belongs to the returned command.
                return ViewCommandFactory.newEditProfileOptions((DesignEditor) o);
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
                // Forwards to newEditGridOptions with the editor, following the same pattern as
                // the profile options adapter.
                return ViewCommandFactory.newEditGridOptions((DesignEditor) o);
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
                // CUSTOM_TOOLBARS and SELECT_TOOLBARS use two separate ViewCommandFactory methods:
                // this one calls newCustomToolbars.
                return ViewCommandFactory.newCustomToolbars((DesignEditor) o);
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
                // Calls newSelectToolbars, the sibling of newCustomToolbars above.
                return ViewCommandFactory.newSelectToolbars((DesignEditor) o);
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
                // The SHOW_ARROWS key calls a DesignCommandFactory toggle method,
                // newToggleArrowStatus, not a ViewCommandFactory one.
                return DesignCommandFactory.newToggleArrowStatus((DesignEditor) o);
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
                // Named in full because a using directive imports only the types of its own
                // namespace. The using for com.renvonix.engineering does not make
                // com.renvonix.engineering.app visible.
                return com.renvonix.engineering.app.EngineeringCommandFactory.newAdvancedPick((DesignEditor) o);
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
                // The circle key builds its command with newInsertRedlineEllipse. Renaming either
                // the key or the method does not affect the other.
                return DesignCommandFactory.newInsertRedlineEllipse((DesignEditor) o);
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
                // Calls newInsertRedlineRectangle, one of four insert methods in the redline
                // family.
                return DesignCommandFactory.newInsertRedlineRectangle((DesignEditor) o);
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
                // Calls newInsertRedlineFreehand with only the editor; any stroke data is gathered
                // by the returned command, not here.
                return DesignCommandFactory.newInsertRedlineFreehand((DesignEditor) o);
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
                // Calls newInsertRedlineNote with only the editor, following the same
                // single-argument pattern as the other insert adapters.
                return DesignCommandFactory.newInsertRedlineNote((DesignEditor) o);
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
                // Colour and width (next adapter) are not insert methods; they call
                // newRedlineColor and newRedlineWidth.
                return DesignCommandFactory.newRedlineColor((DesignEditor) o);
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
                // Calls newRedlineWidth. The adapter supplies no width value; any value is chosen
                // inside the returned command.
                return DesignCommandFactory.newRedlineWidth((DesignEditor) o);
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
                // Uses the same fully qualified EngineeringCommandFactory as AdvancedPickAdapter,
                // here calling newViewSelection.
                return com.renvonix.engineering.app.EngineeringCommandFactory.newViewSelection((DesignEditor) o);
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
                // CMD_VIEW_DESIGN_SECTION maps here to newViewSectioning. Do not confuse it with
                // newSectioningView in the next adapter.
                return FeatureCommandFactory.newViewSectioning((DesignEditor) o);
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
                // CMD_DESIGN_SECTION_VIEW maps to newSectioningView.
                return FeatureCommandFactory.newSectioningView((DesignEditor) o);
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
                // Opens the filter family. This adapter passes no filter value, while every Filter
                // adapter after it passes one integer literal.
                return DesignCommandFactory.newSelectionFilter((DesignEditor) o);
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
                // Passes the literal 1 to newSetTopologySelectionFilter. The literal is the only
                // thing that distinguishes the topology-family adapters.
                return DesignCommandFactory.newSetTopologySelectionFilter((DesignEditor) o, 1);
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
                // Passes 4 to the same topology set method as FilterAssemblyAdapter.
                return DesignCommandFactory.newSetTopologySelectionFilter((DesignEditor) o, 4);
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
                // Passes 8 to newSetTopologySelectionFilter.
                return DesignCommandFactory.newSetTopologySelectionFilter((DesignEditor) o, 8);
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
                // Passes 622624 as a single literal. It is not computed from the face, edge or
                // vertex literals, so editing those leaves this value as it is.
                return DesignCommandFactory.newSetTopologySelectionFilter((DesignEditor) o, 622624);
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
                // Passes 98336, another standalone literal, to the topology set method.
                return DesignCommandFactory.newSetTopologySelectionFilter((DesignEditor) o, 98336);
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
                // Passes 32 on the topology path. The surface family's face adapter passes 16 to
                // the surface method instead, so the two face keys send different values.
                return DesignCommandFactory.newSetTopologySelectionFilter((DesignEditor) o, 32);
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
                // Passes 32768 to newSetTopologySelectionFilter. Its surface counterpart passes
                // 16384.
                return DesignCommandFactory.newSetTopologySelectionFilter((DesignEditor) o, 32768);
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
                // Passes 524288 to the topology set method. Its surface counterpart passes 262144.
                return DesignCommandFactory.newSetTopologySelectionFilter((DesignEditor) o, 524288);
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
                // Passes 0 to the topology set method.
                return DesignCommandFactory.newSetTopologySelectionFilter((DesignEditor) o, 0);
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
                // Switches to newSetSurfaceSelectionFilter and passes 2. The remaining surface
                // adapters call the same method with their own literal.
                return DesignCommandFactory.newSetSurfaceSelectionFilter((DesignEditor) o, 2);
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
                // Passes the standalone literal 278544 to the surface set method.
                return DesignCommandFactory.newSetSurfaceSelectionFilter((DesignEditor) o, 278544);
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
                // Passes 16400 to newSetSurfaceSelectionFilter.
                return DesignCommandFactory.newSetSurfaceSelectionFilter((DesignEditor) o, 16400);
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
                // Passes 16 to the surface set method, unlike FilterFaceAdapter, which sends 32 to
                // the topology method.
                return DesignCommandFactory.newSetSurfaceSelectionFilter((DesignEditor) o, 16);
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
                // Passes 16384 to newSetSurfaceSelectionFilter.
                return DesignCommandFactory.newSetSurfaceSelectionFilter((DesignEditor) o, 16384);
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
                // Passes 262144 to the surface set method.
                return DesignCommandFactory.newSetSurfaceSelectionFilter((DesignEditor) o, 262144);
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
                // Passes 0, the same literal as FilterSolidNoneAdapter, but to the surface method
                // rather than the topology one.
                return DesignCommandFactory.newSetSurfaceSelectionFilter((DesignEditor) o, 0);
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
                // Calls newToggleSelectionFilter with 8192, the first of the toggle family. The
                // adapter passes the same value on every call, so any alternation comes from the
                // factory side.
                return DesignCommandFactory.newToggleSelectionFilter((DesignEditor) o, 8192);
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
                // Passes 4096 to newToggleSelectionFilter, the value next to the plain sketch
                // adapter's 8192.
                return DesignCommandFactory.newToggleSelectionFilter((DesignEditor) o, 4096);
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
                // Passes 1024 to the toggle method.
                return DesignCommandFactory.newToggleSelectionFilter((DesignEditor) o, 1024);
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
                // Passes 512 to newToggleSelectionFilter.
                return DesignCommandFactory.newToggleSelectionFilter((DesignEditor) o, 512);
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
                // Passes 256 to the toggle method.
                return DesignCommandFactory.newToggleSelectionFilter((DesignEditor) o, 256);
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
                // Passes 128 to newToggleSelectionFilter.
                return DesignCommandFactory.newToggleSelectionFilter((DesignEditor) o, 128);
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
                // Passes 131072 to the toggle method.
                return DesignCommandFactory.newToggleSelectionFilter((DesignEditor) o, 131072);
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
                // Passes 1048576 to newToggleSelectionFilter. This is the largest literal sent by
                // any filter adapter in this map.
                return DesignCommandFactory.newToggleSelectionFilter((DesignEditor) o, 1048576);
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
                // Names com.renvonix.design.ui.ViewCommandFactory in full, so it binds to that
                // type even if the enclosing namespace declares its own ViewCommandFactory. The
                // unqualified uses elsewhere follow normal lookup instead.
                return com.renvonix.design.ui.ViewCommandFactory.newToggleDOFCallouts((DesignEditor) o);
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
                // Uses the same fully qualified ViewCommandFactory as the callouts adapter,
                // calling newToggleDOFColor.
                return com.renvonix.design.ui.ViewCommandFactory.newToggleDOFColor((DesignEditor) o);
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
                // Forwards the editor to DesignCommandFactory.newShowProperties.
                return DesignCommandFactory.newShowProperties((DesignEditor) o);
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
                // Makes the same call as PropertiesAdapter.execute, so the STATUS and PROPERTIES
                // keys obtain their command from one factory method with the same argument.
                return DesignCommandFactory.newShowProperties((DesignEditor) o);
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
                // Forwards to FeatureCommandFactory.newMeasurementTool.
                return FeatureCommandFactory.newMeasurementTool((DesignEditor) o);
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
                // Makes the same call as MeasurementToolAdapter, so both measurement keys get
                // their command from newMeasurementTool.
                return FeatureCommandFactory.newMeasurementTool((DesignEditor) o);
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
                // The surface properties key is served by newSurfaceMeasurementTool, the surface
                // counterpart of the measurement tool call.
                return FeatureCommandFactory.newSurfaceMeasurementTool((DesignEditor) o);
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
                // Forwards to DesignCommandFactory.newShowFeature, with the editor as the only
                // input.
                return DesignCommandFactory.newShowFeature((DesignEditor) o);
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
                // Calls newPreviousView, the partner of newNextView in the following adapter.
                return ViewCommandFactory.newPreviousView((DesignEditor) o);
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
                // Calls newNextView. Any history these two keys walk through is kept behind the
                // factory, not in the adapters.
                return ViewCommandFactory.newNextView((DesignEditor) o);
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
                // The look-at command comes from FeatureCommandFactory, not ViewCommandFactory,
                // even though it changes the view.
                return FeatureCommandFactory.newLookAtView((DesignEditor) o);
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
                // Calls newReorientToWrkPlane for RENVONIX_SNAP_TO_WORKING.
                return FeatureCommandFactory.newReorientToWrkPlane((DesignEditor) o);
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
                // The ISO variant calls newIsoReorientToWrkPlane; it otherwise matches
                // SnapToWorkingAdapter.
                return FeatureCommandFactory.newIsoReorientToWrkPlane((DesignEditor) o);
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
                // Forwards the editor to FeatureCommandFactory.newCheckBody.
                return FeatureCommandFactory.newCheckBody((DesignEditor) o);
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
                // STR_CHECK_SURFACE maps to newCheckSurfaceBody.
                return FeatureCommandFactory.newCheckSurfaceBody((DesignEditor) o);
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
                // Forwards to DesignCommandFactory.newPhysicalProperties, a separate method from
                // newShowProperties and newDesignProperties.
                return DesignCommandFactory.newPhysicalProperties((DesignEditor) o);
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
                // Passes false to newCollapseChildren; the expand adapter passes true to the same
                // method. The boolean alone decides the direction.
                return ViewCommandFactory.newCollapseChildren((DesignEditor) o, false);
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
                // Expanding reuses newCollapseChildren with true. If the boolean is inverted, the
                // two keys swap behaviour.
                return ViewCommandFactory.newCollapseChildren((DesignEditor) o, true);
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
                // Passes the literal "FRONT" to newOrientView. The string is compared, if at all,
                // by the factory, so spelling and case must stay as written for the key to keep
                // its effect.
                return ViewCommandFactory.newOrientView((DesignEditor) o, "FRONT");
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
                // Passes "BACK" to the shared orientation method.
                return ViewCommandFactory.newOrientView((DesignEditor) o, "BACK");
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
                // Passes "LEFT" to newOrientView.
                return ViewCommandFactory.newOrientView((DesignEditor) o, "LEFT");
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
                // Passes "RIGHT" to the shared orientation method.
                return ViewCommandFactory.newOrientView((DesignEditor) o, "RIGHT");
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
                // Passes "TOP" to newOrientView.
                return ViewCommandFactory.newOrientView((DesignEditor) o, "TOP");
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
                // Passes "BOTTOM" to the shared orientation method.
                return ViewCommandFactory.newOrientView((DesignEditor) o, "BOTTOM");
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
                // Passes "ISOMETRIC", the only non-axis name among the seven orientation adapters,
                // to the same method.
                return ViewCommandFactory.newOrientView((DesignEditor) o, "ISOMETRIC");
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
                // Passes true to newRollCamera for clockwise. The counter-clockwise adapter
                // differs only by passing false.
                return ViewCommandFactory.newRollCamera((DesignEditor) o, true);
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
                // Passes false to newRollCamera. Any roll angle is chosen inside the factory, not
                // here.
                return ViewCommandFactory.newRollCamera((DesignEditor) o, false);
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
                // The fast display key is served by DesignCommandFactory.newBigAssemblyMode.
                return DesignCommandFactory.newBigAssemblyMode((DesignEditor) o);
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
                // Calls activateConfiguration, which lacks the "new" prefix of the other factory
                // methods. It is used in exactly the same way: one editor in, one object returned.
                return DesignCommandFactory.activateConfiguration((DesignEditor) o);
            }
            /// <summary>
            /// Follows the same construction rule as every adapter above: a null map throws from
            /// the GetType call, and a non-null map is simply stored.
            /// </summary>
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
