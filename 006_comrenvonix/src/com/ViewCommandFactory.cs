/*
 * ViewCommandFactory nests a set of viewer commands, each built with an owner (passed to the base
 * class) and an editor or scene owner that it keeps for later calls. Every command's execute
 * changes viewer or editor state, isActive reports whether that state is in effect, and some
 * override isAvailable, inSet or isRequired. One group switches the viewer's current geometry
 * listener (pan, rotate, zoom, measurement and assembly tools). Another flips named "Show ..."
 * system properties on the engineering context, using the value its last isActive call cached. The
 * rest set projection, view mode and shading; the shading commands and the wireframe toggle share
 * the static currentToggleWireframe flag.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.design.app;
using com.renvonix.ui.directX;
using vjglCollections = com.fenvovio.jgl;
using com.renvonix.utils;
using JavaClass3 = com.renvonix.ui.directX;
using JavaClass4 = com.renvonix.executive.locale;
using JavaClass5 = com.renvonix.utils;
using JavaClass7 = com.renvonix.design.app.sketchXYZ;
using JavaClass8 = com.renvonix.engineering.client;
using JavaClass9 = com.renvonix.engineering.app;

namespace com
{
	namespace renvonix
	{
		namespace design
		{
			namespace ui
			{
				public partial class ViewCommandFactory
				{

					/// <summary>
					/// Puts the viewer into auto-assembly interaction mode, and is offered only
					/// while the editor's current design is an assembly.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class AutoAssemblyCommand:ModalCommand
					{
						/// <summary>
						/// The editor whose viewer and current design every member of this command
						/// consults; set once by the constructor.
						/// </summary>
						private DesignEditor editor;

						public override void execute()
						{
							JavaClass3.GeometryListener l = ViewCommandFactory.getViewer(editor).getCurrentListener();
							// If auto-assembly is already the current listener, activateLast is
							// called on it instead of building a second listener.
							if (l is com.renvonix.design.app.AutoAssemblyListener)
							{
								l.activateLast();
							}
							else
							{
								// The old listener gets activateDefault before the new one is
								// built. The new AutoAssemblyListener is attached to the editor's
								// active scene viewer and is not stored here, so isActive can only
								// find this mode through the viewer's current listener.
								l.activateDefault();
								new com.renvonix.design.app.AutoAssemblyListener(editor.getActiveSceneViewer());
							}
						}

						public override bool isActive()
						{
							// The `is` test also matches subclasses of AutoAssemblyListener.
							return ViewCommandFactory.getViewer(editor).getCurrentListener() is com.renvonix.design.app.AutoAssemblyListener;
						}
						public override bool isAvailable()
						{
							// The current design is asked on every call, so availability follows
							// the design as it switches between part and assembly.
							return editor.getCurrentDesign().isAssembly();
						}
						public AutoAssemblyCommand(IDesignSceneOwner owner, DesignEditor editor):base (owner)
						{
							this.editor = editor;
						}
					}

					/// <summary>
					/// Puts the viewer into quick-constraints mode; it follows AutoAssemblyCommand
					/// step for step and is likewise offered only for assemblies.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class QuickConstraintsCommand:ModalCommand
					{
						private DesignEditor editor;

						public override void execute()
						{
							JavaClass3.GeometryListener l = ViewCommandFactory.getViewer(editor).getCurrentListener();
							if (l is com.renvonix.design.app.QuickConstraintsListener)
							{
								l.activateLast();
							}
							else
							{
								// As in AutoAssemblyCommand, activateDefault runs on the outgoing
								// listener before the new QuickConstraintsListener is built on the
								// active scene viewer.
								l.activateDefault();
								new com.renvonix.design.app.QuickConstraintsListener(editor.getActiveSceneViewer());
							}

						}

						public override bool isActive()
						{
							return ViewCommandFactory.getViewer(editor).getCurrentListener() is com.renvonix.design.app.QuickConstraintsListener;
						}
						public override bool isAvailable()
						{
							return editor.getCurrentDesign().isAssembly();
						}
						public QuickConstraintsCommand(IDesignSceneOwner owner, DesignEditor editor):base (owner)
						{
							this.editor = editor;
						}
					}

					/// <summary>
					/// Returns the viewer to its default listener and reports whether the listener
					/// now in use matches the default one.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class DefaultListenerCommand:ModalCommand
					{
						private DesignEditor editor;

						public override void execute()
						{
							ViewCommandFactory.getViewer(editor).activateDefaultListener();
						}
						public override bool isActive()
						{
							JavaClass3.GeometryListener l = ViewCommandFactory.getViewer(editor).getCurrentListener();
							JavaClass3.GeometryListener dl;
							bool b;
							// With no current listener the command reports inactive, and
							// getDefaultListener is never called.
							if (l == null)
							{
								b = false;
							}
							else
							{
								dl = ViewCommandFactory.getViewer(editor).getDefaultListener();
								// The test asks whether the default listener is an instance of the
								// current listener's runtime class. If the current listener's
								// class is a base class of the default listener's class, the
								// result is true. If the current listener is a subclass of the
								// default listener's class, the result is false.
								b = ObjectImpl.getClass(l).isInstance(dl);
							}
							return b;
						}
						public override bool isAvailable()
						{
							bool b;
							// All three conditions must hold to disable the command: sketching,
							// collaborating, and not holding the baton. If any one of them is
							// false, the command stays available.
							if (editor.isSketching() && editor.getContext().isCollaborating() && !editor.getContext().isBatonHolder())
							{
								b = false;
							}
							else
							{
								b = true;
							}
							return b;
						}
						public DefaultListenerCommand(IDesignSceneOwner owner, DesignEditor editor):base (owner)
						{
							this.editor = editor;
						}
					}

					/// <summary>
					/// Shows or hides the left-docked feature tree panel.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class FeatureTreeCommand:ModalCommand
					{
						private DesignEditor editor;

						public override void execute()
						{
							bool b = true;
							// isActive() ^ true is the negation of isActive. A visible tree passes
							// false to the docking node at index 0, and a hidden tree passes true.
							editor.setLeftDockingNodeVisible(0, (isActive() ^ b));
						}
						public override bool isActive()
						{
							DesignExplorer feature = editor.getFeatureViewer();
							// Visibility is read from the feature viewer's tree control, while
							// execute sets it through left docking node 0.
							return editor.isLeftDockedControlVisible(feature.getTree());
						}
						public FeatureTreeCommand(IDesignSceneOwner owner, DesignEditor editor):base (owner)
						{
							this.editor = editor;
						}
					}

					/// <summary>
					/// Puts the viewer into pan mode, or calls activateLast on the pan listener if
					/// it is already current.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class PanCommand:ModalCommand
					{
						private DesignEditor editor;

						public override void execute()
						{
							JavaClass3.GeometryListener l = ViewCommandFactory.getViewer(editor).getCurrentListener();
							// A null current listener fails the `is` test and falls through to
							// creating a listener. Unlike the assembly commands, the old listener
							// is not sent activateDefault, and the new listener gets
							// getViewer(editor) rather than the active scene viewer.
							if (l is com.renvonix.design.app.DesignPanListener)
							{
								l.activateLast();
							}
							else
							{
								new com.renvonix.design.app.DesignPanListener(ViewCommandFactory.getViewer(editor));
							}
						}
						public override bool isActive()
						{
							return ViewCommandFactory.getViewer(editor).getCurrentListener() is com.renvonix.design.app.DesignPanListener;
						}
						public PanCommand(IDesignSceneOwner owner, DesignEditor editor):base (owner)
						{
							this.editor = editor;
						}
					}

					/// <summary>
					/// Puts the viewer into rotate mode, in the same way PanCommand handles
					/// panning.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class RotateCommand:ModalCommand
					{
						private DesignEditor editor;

						public override void execute()
						{
							JavaClass3.GeometryListener l = ViewCommandFactory.getViewer(editor).getCurrentListener();
							// RotateDesignListener is referred to without a namespace qualifier,
							// so it resolves through the using directives.
							if (l is RotateDesignListener)
							{
								l.activateLast();
							}
							else
							{
								new RotateDesignListener(ViewCommandFactory.getViewer(editor));
							}
						}
						public override bool isActive()
						{
							return ViewCommandFactory.getViewer(editor).getCurrentListener() is RotateDesignListener;
						}
						public RotateCommand(IDesignSceneOwner owner, DesignEditor editor):base (owner)
						{
							this.editor = editor;
						}
					}

					/// <summary>
					/// Asks the user for a file name and saves a JPEG snapshot of the scene viewer
					/// to it.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class CaptureScreenCommand:ModalCommand
					{
						private IDesignSceneOwner editor2;

						public override void execute()
						{
							try
							{
								com.ms.wfc.ui.SaveFileDialog saveDlg = new com.ms.wfc.ui.SaveFileDialog();
								// The dialog opens in the user's My Documents folder, prompts
								// before it overwrites a file, and restores the working directory
								// afterward.
								saveDlg.setInitialDir(com.renvonix.utils.ApplicationContext.getMyDocumentsDirectoryPath());
								saveDlg.setOverwritePrompt(true);
								saveDlg.setRestoreDirectory(true);
								// The filter holds description|pattern pairs: one entry for .jpg
								// files and one for all files.
								saveDlg.setFilter("JPEG format (*.jpg)|*.jpg|All Files (*.*)|*.*");
								saveDlg.setTitle(JavaClass4.LString.getLocalizedString("RENVONIX_CAPTURE_SCREEN"));
								// Only OK saves the snapshot. Cancel goes straight to dispose.
								if (saveDlg.showDialog()== com.ms.wfc.ui.DialogResult.OK)
								{
									String imageFileName = saveDlg.getFileName();
									ViewCommandFactory.getViewer(editor2).saveJPGSnapshot(imageFileName);
								}
								saveDlg.dispose();
							}
							catch (System.Exception psexc)
							{
								// Any exception from the dialog or the save is wrapped as a
								// Throwable and handed to the application's problem reporter, so
								// it never reaches the caller of execute.
								java.lang.Throwable t = ThrowableWrapper.wrapThrowable(psexc);
								JavaClass5.ApplicationContext.getSingleton().getProblemReporter().report(t);
							}
						}
						public CaptureScreenCommand(IDesignSceneOwner owner, IDesignSceneOwner editor2):base (owner)
						{
							this.editor2 = editor2;
						}
					}

					/// <summary>
					/// Switches the viewer to orthographic projection.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class OrthographicCommand:ModalCommand
					{
						private IDesignSceneOwner editor2;

						public override void execute()
						{
							ViewCommandFactory.getViewer(editor2).setPerspective(false);
						}
						/// <summary>
						/// Returns true, like the perspective, view-mode, shading and wireframe
						/// commands here.
						/// </summary>
						public override bool inSet()
						{
							return true;
						}
						public override bool isActive()
						{
							bool b = true;
							// XOR with true negates the flag, so this command is active whenever
							// perspective is off. Exactly one of OrthographicCommand and
							// PerspectiveCommand reports active at any time.
							return (ViewCommandFactory.getViewer(editor2).isUsingPerspective() ^ b);
						}
						public OrthographicCommand(IDesignSceneOwner owner, IDesignSceneOwner editor2):base (owner)
						{
							this.editor2 = editor2;
						}
					}

					/// <summary>
					/// Switches the viewer to perspective projection and is active while
					/// perspective is in use.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class PerspectiveCommand:ModalCommand
					{
						private IDesignSceneOwner editor2;

						public override void execute()
						{
							ViewCommandFactory.getViewer(editor2).setPerspective(true);
						}
						public override bool inSet()
						{
							return true;
						}
						public override bool isActive()
						{
							return ViewCommandFactory.getViewer(editor2).isUsingPerspective();
						}
						public PerspectiveCommand(IDesignSceneOwner owner, IDesignSceneOwner editor2):base (owner)
						{
							this.editor2 = editor2;
						}
					}

					/// <summary>
					/// Shows or hides six kinds of reference geometry together as one group.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class ShowReferenceGeometryCommand:ModalCommand
					{
						/// <summary>The combined shown state that the last isActive call found.</summary>
						private bool isPropertyShown;
						private IDesignSceneOwner editor2;

						public override void execute()
						{
							bool b = true;
							// These six names must match the six that isActive queries. The two
							// arrays are index-aligned, so properties[i] sets propertyNames[i].
							System.String[] propertyNames = new System.String[6];
							propertyNames[0] = "Show Planes";
							propertyNames[1] = "Show Axes";
							propertyNames[2] = "Show Points";
							propertyNames[3] = "Show Surfaces";
							propertyNames[4] = "Show Coordinate system";
							propertyNames[5] = "Show Orientation Glyph";
							bool[] properties = new bool[6];
							// Every entry gets the same value, the negation of the cached combined
							// state. With five shown and one hidden, isActive found false, so all
							// six become shown. With all six shown, all six become hidden.
							properties[0] = isPropertyShown ^ b;
							properties[1] = isPropertyShown ^ b;
							properties[2] = isPropertyShown ^ b;
							properties[3] = isPropertyShown ^ b;
							properties[4] = isPropertyShown ^ b;
							properties[5] = isPropertyShown ^ b;
                            // The value comes from the cache, so execute depends on isActive
                            // having run since the last change. The field starts false, so an
                            // execute with no prior isActive sets all six to shown.
                            editor2.getContext().setSystemProperties(propertyNames, properties);
						}
						public override bool isActive()
						{
							JavaClass8.EngineeringContext context = editor2.getContext();
							System.Int32 allShown;
							// The && chain stops at the first hidden property, so the later names
							// are not queried once one is off.
							if (context.getShowStatus("Show Planes") && context.getShowStatus("Show Axes") 
								&& context.getShowStatus("Show Points") && context.getShowStatus("Show Surfaces") 
								&& context.getShowStatus("Show Coordinate system") && context.getShowStatus(
								"Show Orientation Glyph"))
								allShown = 1;
							else
								allShown = 0;
							bool b = allShown != 0;
							// Caches the result for execute to negate.
							isPropertyShown = allShown != 0;
							return b;
						}
						public ShowReferenceGeometryCommand(IDesignSceneOwner owner, IDesignSceneOwner editor2):base (owner)
						{
							this.editor2 = editor2;
						}
					}

					/// <summary>
					/// Flips the "Show Planes" system property. The single-property Show* commands
					/// below all follow this same cache-and-negate pattern.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class ShowPlanesCommand:ModalCommand
					{
						/// <summary>The combined shown state that the last isActive call found.</summary>
						private bool isPropertyShown;
						private IDesignSceneOwner editor2;

						public override void execute()
						{
							bool b = true;
                            // The new value negates the cached state. If isActive last saw the
                            // planes shown, isPropertyShown is true and false is written.
                            editor2.getContext().setSystemProperty("Show Planes", (isPropertyShown ^ b));
						}
						public override bool isActive()
						{
							bool b;
							bool y;
							// A chained assignment that stores the fresh status in the cache and
							// also returns it.
							isPropertyShown = y = editor2.getContext().getShowStatus("Show Planes");
							b = y;
							return b;
						}
						public ShowPlanesCommand(IDesignSceneOwner owner, IDesignSceneOwner editor2):base (owner)
						{
							this.editor2 = editor2;
						}
					}

					/// <summary>
					/// Flips the "Show Surfaces" system property, one of the six that
					/// ShowReferenceGeometryCommand also sets.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class ShowSurfacesCommand:ModalCommand
					{
						/// <summary>The combined shown state that the last isActive call found.</summary>
						private bool isPropertyShown;
						private IDesignSceneOwner editor2;

						public override void execute()
						{
							bool b = true;
                            editor2.getContext().setSystemProperty("Show Surfaces", (isPropertyShown ^ b));
						}
						public override bool isActive()
						{
							bool b;
							bool y;
							isPropertyShown = y = editor2.getContext().getShowStatus("Show Surfaces");
							b = y;
							return b;
						}
						public ShowSurfacesCommand(IDesignSceneOwner owner, IDesignSceneOwner editor2):base (owner)
						{
							this.editor2 = editor2;
						}
					}

					/// <summary>
					/// Flips the "Show Axes" system property, which is also part of the
					/// reference-geometry group.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class ShowAxesCommand:ModalCommand
					{
						/// <summary>The combined shown state that the last isActive call found.</summary>
						private bool isPropertyShown;
						private IDesignSceneOwner editor2;

						public override void execute()
						{
							bool b = true;
                            editor2.getContext().setSystemProperty("Show Axes", (isPropertyShown ^ b));
						}
						public override bool isActive()
						{
							bool b;
							bool y;
							isPropertyShown = y = editor2.getContext().getShowStatus("Show Axes");
							b = y;
							return b;
						}
						public ShowAxesCommand(IDesignSceneOwner owner, IDesignSceneOwner editor2):base (owner)
						{
							this.editor2 = editor2;
						}
					}

					/// <summary>
					/// Flips the "Show Points" system property, which is also part of the
					/// reference-geometry group.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class ShowPointsCommand:ModalCommand
					{
						/// <summary>The combined shown state that the last isActive call found.</summary>
						private bool isPropertyShown;
						private IDesignSceneOwner editor2;

						public override void execute()
						{
							bool b = true;
                            editor2.getContext().setSystemProperty("Show Points", (isPropertyShown ^ b));
						}
						public override bool isActive()
						{
							bool b;
							bool y;
							isPropertyShown = y = editor2.getContext().getShowStatus("Show Points");
							b = y;
							return b;
						}
						public ShowPointsCommand(IDesignSceneOwner owner, IDesignSceneOwner editor2):base (owner)
						{
							this.editor2 = editor2;
						}
					}

					/// <summary>
					/// Flips the "Show All Matings" system property.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class ShowAllMatingsCommand:ModalCommand
					{
						/// <summary>The combined shown state that the last isActive call found.</summary>
						private bool isPropertyShown;
						private IDesignSceneOwner editor2;

						public override void execute()
						{
							bool b = true;
                            editor2.getContext().setSystemProperty("Show All Matings", (isPropertyShown ^ b));
						}
						public override bool isActive()
						{
							bool b;
							bool y;
							isPropertyShown = y = editor2.getContext().getShowStatus("Show All Matings");
							b = y;
							return b;
						}
						public ShowAllMatingsCommand(IDesignSceneOwner owner, IDesignSceneOwner editor2):base (owner)
						{
							this.editor2 = editor2;
						}
					}

					/// <summary>
					/// Flips the "Show Matings By Constituent" system property.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class ShowMatingsByConstituentCommand:ModalCommand
					{
						/// <summary>The combined shown state that the last isActive call found.</summary>
						private bool isPropertyShown;
						private IDesignSceneOwner editor2;

						public override void execute()
						{
							bool b = true;
                            editor2.getContext().setSystemProperty("Show Matings By Constituent", (isPropertyShown ^ b));
						}
						public override bool isActive()
						{
							bool b;
							bool y;
							isPropertyShown = y = editor2.getContext().getShowStatus("Show Matings By Constituent");
							b = y;
							return b;
						}
						public ShowMatingsByConstituentCommand(IDesignSceneOwner owner, IDesignSceneOwner editor2):base (owner)
						{
							this.editor2 = editor2;
						}
					}

					/// <summary>
					/// Flips the "Show suppressed assm constraints" system property.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class ShowSuppressedConstraintsCommand:ModalCommand
					{
						/// <summary>The combined shown state that the last isActive call found.</summary>
						private bool isPropertyShown;
						private IDesignSceneOwner editor2;

						public override void execute()
						{
							bool b = true;
                            editor2.getContext().setSystemProperty("Show suppressed assm constraints", (isPropertyShown ^ b));
						}
						public override bool isActive()
						{
							bool b;
							bool y;
							isPropertyShown = y = editor2.getContext().getShowStatus("Show suppressed assm constraints");
							b = y;
							return b;
						}
						public ShowSuppressedConstraintsCommand(IDesignSceneOwner owner, IDesignSceneOwner editor2):base (owner)
						{
							this.editor2 = editor2;
						}
					}

					/// <summary>
					/// Flips the "Show suppressed assm components" system property.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class ShowSuppressedComponentsCommand:ModalCommand
					{
						/// <summary>The combined shown state that the last isActive call found.</summary>
						private bool isPropertyShown;
						private IDesignSceneOwner editor2;

						public override void execute()
						{
							bool b = true;
                            editor2.getContext().setSystemProperty("Show suppressed assm components", (isPropertyShown ^ b));
						}
						public override bool isActive()
						{
							bool b;
							bool y;
							isPropertyShown = y = editor2.getContext().getShowStatus("Show suppressed assm components");
							b = y;
							return b;
						}
						public ShowSuppressedComponentsCommand(IDesignSceneOwner owner, IDesignSceneOwner editor2):base (owner)
						{
							this.editor2 = editor2;
						}
					}

					/// <summary>
					/// Flips the "Show suppressed features" system property.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class ShowSuppressedFeaturesCommand:ModalCommand
					{
						/// <summary>The combined shown state that the last isActive call found.</summary>
						private bool isPropertyShown;
						private IDesignSceneOwner editor2;

						public override void execute()
						{
							bool b = true;
                            editor2.getContext().setSystemProperty("Show suppressed features", (isPropertyShown ^ b));
						}
						public override bool isActive()
						{
							bool b;
							bool y;
							isPropertyShown = y = editor2.getContext().getShowStatus("Show suppressed features");
							b = y;
							return b;
						}
						public ShowSuppressedFeaturesCommand(IDesignSceneOwner owner, IDesignSceneOwner editor2):base (owner)
						{
							this.editor2 = editor2;
						}
					}

					/// <summary>
					/// Sets one fixed view mode on the whole viewer. One instance is built for each
					/// mode value.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class ViewModeCommand:ModalCommand
					{
						private IDesignSceneOwner editor3;
						private int viewerMode;

						public override void execute()
						{
							ViewCommandFactory.getViewer(editor3).setViewMode(viewerMode);
						}
						public override bool inSet()
						{
							return true;
						}
						public override bool isActive()
						{
							System.Int32 sameMode;
							// For an instance built with mode 2, the command is active exactly
							// when getViewMode() returns 2. The int flag then becomes a bool.
							if (ViewCommandFactory.getViewer(editor3).getViewMode() == viewerMode)
								sameMode = 1;
							else
								sameMode = 0;
							return (sameMode != 0);
						}
						public ViewModeCommand(IDesignSceneOwner owner, IDesignSceneOwner editor3, System.Int32 viewerMode):base (owner)
						{
							this.editor3 = editor3;
							this.viewerMode = viewerMode;
						}
					}

					/// <summary>
					/// Applies one fixed view mode only to the currently selected parts.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class SelectedPartsViewModeCommand:ModalCommand
					{
						private IDesignSceneOwner editor3;
						private int mode;

						public override void execute()
						{
							ViewCommandFactory.getViewer(editor3).setViewModeForSelectedParts(mode);
						}
						public override bool inSet()
						{
							return true;
						}
						public override bool isActive()
						{
							System.Int32 sameMode;
							// Compares the view mode that the viewer reports for the current
							// selection with this command's mode.
							if (ViewCommandFactory.getViewer(editor3).getViewMode(ViewCommandFactory.getViewer(editor3).getSelectedParts()) == mode)
								sameMode = 1;
							else
								sameMode = 0;
							return (sameMode != 0);
						}
						public override bool isAvailable()
						{
							bool b = true;
							bool x;
							// The command is unavailable when a non-design boolean inclusion is
							// selected. Otherwise it is available only when at least one part is
							// selected, since isEmpty ^ true negates the empty check.
							if (ViewCommandFactory.isNonDesignBooleanInclusionSelected(editor3))
								x = false;
							else
								x = (ViewCommandFactory.getViewer(editor3).getSelectedParts().isEmpty() ^ b);
							return x;
						}
						public override bool isRequired()
						{
							// This is the only command here that overrides isRequired, and it
							// returns true.
							return true;
						}
						public SelectedPartsViewModeCommand(IDesignSceneOwner owner, IDesignSceneOwner editor3, System.Int32 mode):base (owner)
						{
							this.editor3 = editor3;
							this.mode = mode;
						}
					}

					/// <summary>
					/// Switches to flat shading and hides the wireframe. It derives from
					/// ViewerCommand rather than ModalCommand.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class FlatShadingCommand:ViewerCommand
					{
						private IDesignSceneOwner editor3;

						public override void execute()
						{
							ViewCommandFactory.getViewer(editor3).setFlatShading();
							ViewCommandFactory.getViewer(editor3).showWireframe(false);
							// Keeps the shared static flag in step with the wireframe this method
							// just hid, so the next ToggleWireframeCommand shows it again.
							ViewCommandFactory.currentToggleWireframe = false;
						}
						public override bool inSet()
						{
							return true;
						}
						public override bool isActive()
						{
							DesignSceneViewer viewer = ViewCommandFactory.getViewer(editor3);
							System.Int32 flatShown;
							// Active only when the wireframe is hidden and flat shading is on.
							// With the wireframe shown, the command reports inactive whatever the
							// shading mode.
							if (viewer.isWireframeShown() || !viewer.isFlatShading())
								flatShown = 0;
							else
								flatShown = 1;
							return flatShown != 0;
						}
						public FlatShadingCommand(IDesignSceneOwner owner, IDesignSceneOwner editor3):base (owner)
						{
							this.editor3 = editor3;
						}
					}

					/// <summary>
					/// Toggles silhouette edges in the viewer and stores the choice in the general
					/// options.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class SilhouetteEdgesCommand:ModalCommand
					{
						private IDesignSceneOwner editor3;
						private GeneralOptionsMediator generalOptionsMediator;

						public override void execute()
						{
							bool b = true;
							// s is computed before either setter runs, because isActive reads the
							// mediator that the next lines change.
							bool s = isActive() ^ b;
							ViewCommandFactory.getViewer(editor3).setShowSilhouetteEdges(s);
							generalOptionsMediator.setShowSilhouetteEdges(s);
							// The viewer is updated directly, while the mediator records the
							// option and then commits it.
							generalOptionsMediator.commit();
						}
						public override bool isActive()
						{
							// The state comes from the options mediator, not from the viewer.
							return generalOptionsMediator.getShowSilhouetteEdges();
						}
						public SilhouetteEdgesCommand(IDesignSceneOwner owner, IDesignSceneOwner editor3):base (owner)
						{
							this.editor3 = editor3;
							// Each command instance creates its own mediator in the constructor.
							this.generalOptionsMediator = new GeneralOptionsMediator();
						}
					}

					/// <summary>
					/// Switches to Gouraud shading and hides the wireframe, resetting the shared
					/// toggle flag as FlatShadingCommand does.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class GouraudShadingCommand:ViewerCommand
					{
						private IDesignSceneOwner editor3;

						public override void execute()
						{
							ViewCommandFactory.getViewer(editor3).setGouraudShading();
							ViewCommandFactory.getViewer(editor3).showWireframe(false);
							ViewCommandFactory.currentToggleWireframe = false;
						}
						public override bool inSet()
						{
							return true;
						}
						public override bool isActive()
						{
							DesignSceneViewer viewer = ViewCommandFactory.getViewer(editor3);
							System.Int32 gouraudShown;
							// This is the complement of FlatShadingCommand's test: Gouraud is
							// active when the wireframe is hidden and flat shading is off. While
							// the wireframe is shown, both commands report inactive.
							if (viewer.isWireframeShown() || viewer.isFlatShading())
								gouraudShown = 0;
							else
								gouraudShown = 1;
							return gouraudShown != 0;
						}
						public GouraudShadingCommand(IDesignSceneOwner owner, IDesignSceneOwner editor3):base (owner)
						{
							this.editor3 = editor3;
						}
					}

					/// <summary>
					/// Flips the "Show 3D Annotations" system property.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class Show3DAnnotationsCommand:ModalCommand
					{
						/// <summary>The combined shown state that the last isActive call found.</summary>
						private bool isPropertyShown;
						private IDesignSceneOwner editor3;

						public override void execute()
						{
							bool b = true;
                            editor3.getContext().setSystemProperty("Show 3D Annotations", (isPropertyShown ^ b));
						}
						public override bool isActive()
						{
							bool b;
							bool y;
							isPropertyShown = y = editor3.getContext().getShowStatus("Show 3D Annotations");
							b = y;
							return b;
						}
						public Show3DAnnotationsCommand(IDesignSceneOwner owner, IDesignSceneOwner editor3):base (owner)
						{
							this.editor3 = editor3;
						}
					}

					/// <summary>
					/// Flips the display of constraints in the editor's context and, for block and
					/// sketch listeners, in the listener's own context as well.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class ShowConstraintsCommand:ModalCommand
					{
						/// <summary>The combined shown state that the last isActive call found.</summary>
						private bool isPropertyShown;
						private IDesignSceneOwner editor3;

						public override void execute()
						{
							bool b = true;
							JavaClass3.GeometryListener l = ViewCommandFactory.getViewer(editor3).getCurrentListener();
							// When the current listener is a BlockListener or a SketchXYZListener,
							// its own context gets the same value. Any other listener, or none,
							// skips this step.
							if (l is JavaClass9.BlockListener)
							{
                                ((JavaClass9.BlockListener)l).getContext().setShowConstraints(isPropertyShown ^ b);
							}
							else if (l is JavaClass7.SketchXYZListener)
							{
                                ((JavaClass7.SketchXYZListener)l).getContext().setShowConstraints(isPropertyShown ^ b);
							}
                            // The editor3 context is always updated, both through
                            // setShowConstraints and through the "Show Constraints" system
                            // property.
                            editor3.getContext().setShowConstraints(isPropertyShown ^ b);
                            editor3.getContext().setSystemProperty("Show Constraints", (isPropertyShown ^ b));
						}
						public override bool isActive()
						{
							bool b;
							bool y;
							// Refreshes the cache from the "Show Constraints" status so that
							// execute can negate it.
							isPropertyShown = y = editor.getContext().getShowStatus("Show Constraints");
							b = y;
							return b;
						}
						public ShowConstraintsCommand(IDesignSceneOwner owner, IDesignSceneOwner editor3):base (owner)
						{
							this.editor3 = editor3;
						}
					}

					/// <summary>
					/// Flips "Show Coordinate system", a property that is also in the
					/// reference-geometry group, so either command changes what the other reports.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class ShowCoordinateSystemCommand:ModalCommand
					{
						/// <summary>The combined shown state that the last isActive call found.</summary>
						private bool isPropertyShown;
						private IDesignSceneOwner editor3;

						public override void execute()
						{
							bool b = true;
                            editor3.getContext().setSystemProperty("Show Coordinate system", (isPropertyShown ^ b));
						}
						public override bool isActive()
						{
							bool b;
							bool y;
							isPropertyShown = y = editor3.getContext().getShowStatus("Show Coordinate system");
							b = y;
							return b;
						}
						public ShowCoordinateSystemCommand(IDesignSceneOwner owner, IDesignSceneOwner editor3):base (owner)
						{
							this.editor3 = editor3;
						}
					}

					/// <summary>
					/// Flips the "Show Markups" system property.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class ShowMarkupsCommand:ModalCommand
					{
						/// <summary>The combined shown state that the last isActive call found.</summary>
						private bool isPropertyShown;
						private IDesignSceneOwner editor3;

						public override void execute()
						{
							bool b = true;
                            editor3.getContext().setSystemProperty("Show Markups", (isPropertyShown ^ b));
						}
						public override bool isActive()
						{
							bool b;
							bool y;
							isPropertyShown = y = editor3.getContext().getShowStatus("Show Markups");
							b = y;
							return b;
						}
						public ShowMarkupsCommand(IDesignSceneOwner owner, IDesignSceneOwner editor3):base (owner)
						{
							this.editor3 = editor3;
						}
					}

					/// <summary>
					/// Flips "Show Orientation Glyph", a property that is also in the
					/// reference-geometry group.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class ShowOrientationGlyphCommand:ModalCommand
					{
						/// <summary>The combined shown state that the last isActive call found.</summary>
						private bool isPropertyShown;
						private IDesignSceneOwner editor3;

						public override void execute()
						{
							bool b = true;
                            editor3.getContext().setSystemProperty("Show Orientation Glyph", (isPropertyShown ^ b));
						}
						public override bool isActive()
						{
							bool b;
							bool y;
							isPropertyShown = y = editor3.getContext().getShowStatus("Show Orientation Glyph");
							b = y;
							return b;
						}
						public ShowOrientationGlyphCommand(IDesignSceneOwner owner, IDesignSceneOwner editor3):base (owner)
						{
							this.editor3 = editor3;
						}
					}

					/// <summary>
					/// Flips the "Show Sketches" system property.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class ShowSketchesCommand:ModalCommand
					{
						/// <summary>The combined shown state that the last isActive call found.</summary>
						private bool isPropertyShown;
						private IDesignSceneOwner editor3;

						public override void execute()
						{
							bool b = true;
                            editor3.getContext().setSystemProperty("Show Sketches", (isPropertyShown ^ b));
						}
						public override bool isActive()
						{
							bool b;
							bool y;
							isPropertyShown = y = editor3.getContext().getShowStatus("Show Sketches");
							b = y;
							return b;
						}
						public ShowSketchesCommand(IDesignSceneOwner owner, IDesignSceneOwner editor3):base (owner)
						{
							this.editor3 = editor3;
						}
					}

					/// <summary>
					/// Flips the "Show Annotations" system property.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class ShowAnnotationsCommand:ModalCommand
					{
						/// <summary>The combined shown state that the last isActive call found.</summary>
						private bool isPropertyShown;
						private IDesignSceneOwner editor3;

						public override void execute()
						{
							bool b = true;
                            editor3.getContext().setSystemProperty("Show Annotations", (isPropertyShown ^ b));
						}
						public override bool isActive()
						{
							bool b;
							bool y;
							isPropertyShown = y = editor3.getContext().getShowStatus("Show Annotations");
							b = y;
							return b;
						}
						public ShowAnnotationsCommand(IDesignSceneOwner owner, IDesignSceneOwner editor3):base (owner)
						{
							this.editor3 = editor3;
						}
					}

					/// <summary>
					/// Shows or hides the wireframe overlay.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class ToggleWireframeCommand:ModalCommand
					{
						private IDesignSceneOwner editor3;

						public override void execute()
						{
							// Decides from the shared static flag rather than asking the viewer
							// whether the wireframe is shown. Both shading commands reset this
							// flag to false when they hide the wireframe.
							if (ViewCommandFactory.currentToggleWireframe)
							{
								ViewCommandFactory.getViewer(editor3).showWireframe(false);
								ViewCommandFactory.currentToggleWireframe = false;
							}
							else
							{
								ViewCommandFactory.getViewer(editor3).showWireframe(true);
								ViewCommandFactory.currentToggleWireframe = true;
							}
						}
						public override bool isActive()
						{
							return true;
						}
						public override bool inSet()
						{
							return true;
						}
						public ToggleWireframeCommand(IDesignSceneOwner owner, IDesignSceneOwner editor3):base (owner)
						{
							this.editor3 = editor3;
						}
					}

					/// <summary>
					/// Puts the viewer into zoom mode, or calls activateLast on the zoom listener
					/// if it is already current.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class ZoomCommand:ModalCommand
					{
						private IDesignSceneOwner editor3;

						public override void execute()
						{
							JavaClass3.GeometryListener l = ViewCommandFactory.getViewer(editor3).getCurrentListener();
							if (l is com.renvonix.design.app.DesignZoomListener)
							{
								l.activateLast();
							}
							else
							{
								new com.renvonix.design.app.DesignZoomListener(ViewCommandFactory.getViewer(editor3));
							}
						}
						public override bool isActive()
						{
							return ViewCommandFactory.getViewer(editor3).getCurrentListener() is com.renvonix.design.app.DesignZoomListener;
						}
						public ZoomCommand(IDesignSceneOwner owner, IDesignSceneOwner editor3):base (owner)
						{
							this.editor3 = editor3;
						}
					}

					/// <summary>
					/// Puts the viewer into rectangle-zoom mode in the same way ZoomCommand does.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class ZoomRectangleCommand:ModalCommand
					{
						private IDesignSceneOwner editor3;

						public override void execute()
						{
							JavaClass3.GeometryListener l = ViewCommandFactory.getViewer(editor3).getCurrentListener();
							if (l is com.renvonix.design.app.DesignZoomRectangleListener)
							{
								l.activateLast();
							}
							else
							{
								new com.renvonix.design.app.DesignZoomRectangleListener(ViewCommandFactory.getViewer(editor3));
							}
						}
						public override bool isActive()
						{
							return ViewCommandFactory.getViewer(editor3).getCurrentListener() is com.renvonix.design.app.DesignZoomRectangleListener;
						}
						public ZoomRectangleCommand(IDesignSceneOwner owner, IDesignSceneOwner editor3):base (owner)
						{
							this.editor3 = editor3;
						}
					}

					/// <summary>
					/// Puts the viewer into part-instance rotation mode; the command is offered
					/// only for assemblies.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class PartInstanceRotationCommand:ModalCommand
					{
						private DesignEditor editor;

						public override void execute()
						{
							// execute repeats the assembly check, so for a non-assembly design it
							// does nothing even if called directly. No activateDefault is sent to
							// the outgoing listener.
							if (editor.getCurrentDesign().isAssembly())
							{
								JavaClass3.GeometryListener l = ViewCommandFactory.getViewer(editor).getCurrentListener();
								if (l is com.renvonix.design.app.PartInstanceRotationListener)
								{
									l.activateLast();
								}
								else
								{
									new com.renvonix.design.app.PartInstanceRotationListener(editor.getActiveSceneViewer());
								}
							}
						}
						public override bool isActive()
						{
							return ViewCommandFactory.getViewer(editor).getCurrentListener() is com.renvonix.design.app.PartInstanceRotationListener;
						}
						public override bool isAvailable()
						{
							return editor.getCurrentDesign().isAssembly();
						}
						public PartInstanceRotationCommand(IDesignSceneOwner owner, DesignEditor editor):base (owner)
						{
							this.editor = editor;
						}
					}

					/// <summary>
					/// Puts the viewer into measurement mode after refreshing the editor's vertex
					/// adapters.
					/// </summary>
					[JavaFlags(32), InnerAttribute()]
					public class MeasurementCommand:ModalCommand
					{
						private DesignEditor editor2;

						public override void execute()
						{
							// The refresh runs on every execute, before the listener check, even
							// when measurement is already the current listener.
							editor2.updateVertexAdapters();
							JavaClass3.GeometryListener l = ViewCommandFactory.getViewer(editor2).getCurrentListener();
							if (l is com.renvonix.design.app.MeasurementListener)
							{
								l.activateLast();
							}
							else
							{
								new com.renvonix.design.app.MeasurementListener(ViewCommandFactory.getViewer(editor2));
							}
						}
						public override bool isActive()
						{
							return ViewCommandFactory.getViewer(editor2).getCurrentListener() is com.renvonix.design.app.MeasurementListener;
						}
						public MeasurementCommand(IDesignSceneOwner owner, DesignEditor editor2):base (owner)
						{
							this.editor2 = editor2;
						}
					}
				}
			}
		}
	}
}
