/*
 * Route connectors that DesignEditor uses to open configurations, matings, design states,
 * sketches, planes, axes and points for viewing or editing. Each connector keeps the editor, and
 * most also keep a DesignContext, from construction. Their execute(instance, argument) methods
 * cast instance to the one kind of object they handle, so an instance of any other type makes the
 * cast throw. Argument works as a flag: only a value equal to java.lang.Boolean.TRUE counts as
 * true, and null or anything else takes the false path. The usual sequence is to adjust the
 * selection, make the right design state current through the session if it is not already, and
 * then hand the object or its operation to context.editObject. Sketch-driven axes and points
 * instead start a specification plugin and page, then queue a mediator update.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using com.renvonix.addon;
using com.renvonix.design.client;
using com.renvonix.design.ui;
using com.renvonix.executive;
using com.ms.com;
using com.renvonix.ui.directX;
using com.renvonix.tutorial;
using com.renvonix.ui;
using com.renvonix.net.collaboration;
using com.renvonix.collaboration.ui;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.renvonix.design.sketchXYZ;
using com.ms.win32;
using com.ms.wfc.ui;

namespace com.renvonix.design.app {
	public partial class DesignEditor : DesignBrowser, IDesignSceneOwner {
		/// <summary>
		/// Editing a part configuration opens the part configuration page.
		/// </summary>
		public class PartConfigurationEditingConnector : com.renvonix.utils.IRouteConnector {
			[EditorBrowsable(EditorBrowsableState.Never)]
			private DesignEditor editor;
			/// <summary>
			/// Both instance and argument are ignored, and a new page object is built on every
			/// call, so repeated executions each show their own page.
			/// </summary>
			public virtual void execute(object instance, object argument) {
				new DesignPartConfigurationPage(editor).showPage();
			}
			public PartConfigurationEditingConnector(DesignEditor editor) {
				this.editor = editor;
			}
		}
		/// <summary>
		/// Editing an assembly configuration opens the assembly configuration page.
		/// </summary>
		public class AssemblyConfigurationEditingConnector : com.renvonix.utils.IRouteConnector {
			[EditorBrowsable(EditorBrowsableState.Never)]
			private DesignEditor editor;
			public virtual void execute(object instance, object argument) {
				// Same as the part connector: instance and argument are ignored and a fresh
				// assembly page is built each time.
				new DesignAssemblyConfigurationPage(editor).showPage();
			}
			public AssemblyConfigurationEditingConnector(DesignEditor editor) {
				this.editor = editor;
			}
		}
		public partial class ConfigurationViewingConnector : com.renvonix.utils.IRouteConnector {
			[EditorBrowsable(EditorBrowsableState.Never)]
			private DesignEditor editor;
			/// <summary>
			/// Acts only when there is no collaboration context or this client holds the baton; any
			/// other caller's request is dropped without a message.
			/// </summary>
			public virtual void execute(object instance, object argument) {
				com.renvonix.net.collaboration.CollaborationContext collaborationContext = editor.getCollaborationContext();
				if (collaborationContext == null || collaborationContext.isBatonHolder()) {
					// Deleted configuration instances are skipped. Any other instance must be a
					// DesignConfigurationInstance, or the cast below throws.
					if (!(instance is com.renvonix.design.client.DesignInstance.DeletedDesignConfigurationInstance)) {
						com.renvonix.design.client.DesignConfigurationInstance configurationInstance = (com.renvonix.design.client.DesignConfigurationInstance) instance;
						IDesignConfiguration designConfiguration = configurationInstance.getDesignConfiguration();
						// Both the instance and the configuration it wraps are passed on, and
						// activateConfiguration does the actual switch.
						editor.activateConfiguration(configurationInstance, designConfiguration);
					}
				}
			}
			public ConfigurationViewingConnector(DesignEditor editor) : base() {
				this.editor = editor;
				if (editor == null) {
					com.ms.vjsharp.lang.ObjectImpl.getClass(editor);
				}
			}
		}
		public class MatingEditingConnector : com.renvonix.utils.IRouteConnector {
			[EditorBrowsable(EditorBrowsableState.Never)]
			private DesignEditor editor;
			public readonly com.renvonix.design.client.DesignContext context;
			/// <summary>
			/// Opens the operation behind a mating for editing, rather than the mating object
			/// itself.
			/// </summary>
			public virtual void execute(object instance, object argument) {
				IDesignMating mating = (IDesignMating) instance;
				context.clearSelection();
				com.renvonix.ui.directX.GeometryListener currentListener = editor.getActiveSceneViewer().getCurrentListener();
				// Only an active AutoAssemblyListener on the current viewer is deactivated before
				// the edit starts. Any other listener type stays active.
				if (currentListener is AutoAssemblyListener) {
                    currentListener.deactivate();
				}
				// The flag passed to editObject is true only for Boolean.TRUE. For example,
				// argument null or a boxed false edits with false.
				context.editObject(mating.getOperation(), java.lang.Boolean.TRUE.Equals(argument));
			}
			public MatingEditingConnector(DesignEditor editor, com.renvonix.design.client.DesignContext context) : base() {
				this.editor = editor;
				if (editor == null) {
					com.ms.vjsharp.lang.ObjectImpl.getClass(editor);
				}
				this.context = context;
			}
		}
		public class PatternMatingEditingConnector : com.renvonix.utils.IRouteConnector {
			[EditorBrowsable(EditorBrowsableState.Never)]
			private DesignEditor editor;
			public readonly com.renvonix.design.client.DesignContext context;
			/// <summary>
			/// Same flow as MatingEditingConnector.execute, but for IPatternMating. A change to one
			/// path usually needs the same change in the other.
			/// </summary>
			public virtual void execute(object instance, object argument) {
				IPatternMating mating = (IPatternMating) instance;
				context.clearSelection();
				com.renvonix.ui.directX.GeometryListener currentListener = editor.getActiveSceneViewer().getCurrentListener();
				if (currentListener is AutoAssemblyListener) {
                    currentListener.deactivate();
				}
				context.editObject(mating.getOperation(), java.lang.Boolean.TRUE.Equals(argument));
			}
			public PatternMatingEditingConnector(DesignEditor editor, com.renvonix.design.client.DesignContext context) : base() {
				this.editor = editor;
				if (editor == null) {
					com.ms.vjsharp.lang.ObjectImpl.getClass(editor);
				}
				this.context = context;
			}
		}
		public class InterDesignMatingEditingConnector : com.renvonix.utils.IRouteConnector {
			[EditorBrowsable(EditorBrowsableState.Never)]
			private DesignEditor editor;
			public readonly com.renvonix.design.client.DesignContext context;
			/// <summary>
			/// Inter-design matings are not edited here: after the selection is cleared, the user
			/// only gets a localized information message and nothing else changes.
			/// </summary>
			public virtual void execute(object instance, object argument) {
				IInterDesignMating mating = (IInterDesignMating) instance;
				context.clearSelection();
				FlatMessageBox.show(null, com.renvonix.executive.locale.LString.getLocalizedString("MSG_INTERDESIGN_MATING_MODIFY_WARNING"), com.renvonix.executive.locale.LString.getLocalizedString("INFORMATION"), 64);
			}
			public InterDesignMatingEditingConnector(DesignEditor editor, com.renvonix.design.client.DesignContext context) : base() {
				this.editor = editor;
				if (editor == null) {
					com.ms.vjsharp.lang.ObjectImpl.getClass(editor);
				}
				this.context = context;
			}
		}
		public class StateEditingConnector : com.renvonix.utils.IRouteConnector {
			[EditorBrowsable(EditorBrowsableState.Never)]
			private DesignEditor editor;
			public readonly com.renvonix.design.client.DesignContext context;
			/// <summary>
			/// Picks one of three edit paths depending on the kind of operation behind the state
			/// and whether the state is a child.
			/// </summary>
			public virtual void execute(object instance, object argument) {
				IDesignState designState = (IDesignState) instance;
				IDesignOperation operation = designState.getOperation();
				// A geometry operation edits its geometry directly, and the current state is left
				// unchanged on this path.
				if (operation is IDesignGeometryOperation) {
					context.editObject(((IDesignGeometryOperation)operation).getGeometry(), java.lang.Boolean.TRUE.Equals(argument));
				}
				else if (designState.isChildState()) {
					IDesignState parent = designState.getParent();
					if (!parent.isCurrent()) {
                        context.getCurrentSession().setCurrentState(parent);
					}
					IDesignOperation parentOperation = parent.getOperation();
					context.editChildState(operation, parentOperation);
				}
				else {
					// A top-level, non-geometry state is made current before its operation is
					// edited, so the edit happens at that point in the history.
					if (!designState.isCurrent()) {
                        context.getCurrentSession().setCurrentState(designState);
					}
					context.editObject(operation, java.lang.Boolean.TRUE.Equals(argument));
				}
			}
			public StateEditingConnector(DesignEditor editor, com.renvonix.design.client.DesignContext context) : base() {
				this.editor = editor;
				if (editor == null) {
					com.ms.vjsharp.lang.ObjectImpl.getClass(editor);
				}
				this.context = context;
			}
		}
		public class SketchEditingConnector : com.renvonix.utils.IRouteConnector {
			[EditorBrowsable(EditorBrowsableState.Never)]
			private DesignEditor editor;
			public readonly com.renvonix.design.client.DesignContext context;
			public virtual void execute(object instance, object argument) {
				IDesignSketch sketch = (IDesignSketch) instance;
				IDesignState state;
				// Trace: if argument is TRUE, the state comes from
				// getRollbackDesignStateForSketch; if it is null or false, it is the state of the
				// sketch's own operation.
				if (java.lang.Boolean.TRUE.Equals(argument)) {
					state = DesignEditor.getRollbackDesignStateForSketch(sketch);
				}
				else {
					state = sketch.getOperation().getState();
				}
				// The chosen state is made current on both paths, but only the TRUE path goes on
				// to select the sketch and start editing it.
				if (!state.isCurrent()) {
                    context.getCurrentSession().setCurrentState(state);
				}
				if (java.lang.Boolean.TRUE.Equals(argument)) {
					context.select(instance);
					// The command registered as SELECT_SKETCH must be a SketchPluginCommand or
					// this cast throws. Query-edit is switched off before the command runs.
					com.renvonix.engineering.app.SketchPluginCommand sketchPluginCommand = (com.renvonix.engineering.app.SketchPluginCommand) (object) editor.getCommandMap().getCommand(editor, "SELECT_SKETCH");
					sketchPluginCommand.setQueryEdit(false);
					sketchPluginCommand.execute();
				}
			}
			public SketchEditingConnector(DesignEditor editor, com.renvonix.design.client.DesignContext context) : base() {
				this.editor = editor;
				if (editor == null) {
					com.ms.vjsharp.lang.ObjectImpl.getClass(editor);
				}
				this.context = context;
			}
		}
		public class SketchXYZEditingConnector : com.renvonix.utils.IRouteConnector {
			[EditorBrowsable(EditorBrowsableState.Never)]
			private DesignEditor editor;
			public readonly com.renvonix.design.client.DesignContext context;
			/// <summary>
			/// Mirrors SketchEditingConnector.execute for 3D sketches, except that the TRUE path
			/// runs CMD_SKETCH3D_EDIT as a plain command without the query-edit setting.
			/// </summary>
			public virtual void execute(object instance, object argument) {
				IDesignSketchXYZ designSketchXYZ = (IDesignSketchXYZ) instance;
				IDesignState state;
				if (java.lang.Boolean.TRUE.Equals(argument)) {
					state = DesignEditor.getRollbackDesignStateForSketch(designSketchXYZ);
				}
				else {
					state = designSketchXYZ.getOperation().getState();
				}
				if (!state.isCurrent()) {
                    context.getCurrentSession().setCurrentState(state);
				}
				if (java.lang.Boolean.TRUE.Equals(argument)) {
					context.select(instance);
					editor.getCommandMap().getCommand(editor, "CMD_SKETCH3D_EDIT").execute();
				}
			}
			public SketchXYZEditingConnector(DesignEditor editor, com.renvonix.design.client.DesignContext context) : base() {
				this.editor = editor;
				if (editor == null) {
					com.ms.vjsharp.lang.ObjectImpl.getClass(editor);
				}
				this.context = context;
			}
		}
		public class PlaneInstanceEditingConnector : com.renvonix.utils.IRouteConnector {
			[EditorBrowsable(EditorBrowsableState.Never)]
			private DesignEditor editor;
			public readonly com.renvonix.design.client.DesignContext context;
			/// <summary>
			/// Unwraps the PlaneInstance to its IDesignPlane and edits that directly, without
			/// touching the selection or the current state.
			/// </summary>
			public virtual void execute(object instance, object argument) {
				IDesignPlane designPlane = ((PlaneInstance) instance).getDesignPlane();
				context.editObject(designPlane, java.lang.Boolean.TRUE.Equals(argument));
			}
			public PlaneInstanceEditingConnector(DesignEditor editor, com.renvonix.design.client.DesignContext context) : base() {
				this.editor = editor;
				if (editor == null) {
					com.ms.vjsharp.lang.ObjectImpl.getClass(editor);
				}
				this.context = context;
			}
		}
		public class PlaneEditingConnector : com.renvonix.utils.IRouteConnector {
			[EditorBrowsable(EditorBrowsableState.Never)]
			private DesignEditor editor;
			public readonly com.renvonix.design.client.DesignContext context;
			public virtual void execute(object instance, object argument) {
				IDesignPlane designPlane = (IDesignPlane) instance;
				// Only associated planes are handled. For any other IDesignPlane, execute does
				// nothing.
				if (designPlane is IDesignAssociatedPlane) {
					// An associated plane is edited through the reference-geometry state that
					// produced it: that state is selected, made current if needed, and its
					// operation is opened.
					IDesignState designState = context.getCurrentDesign().getDesign().findReferenceGeometryState(designPlane);
					context.select(designState);
					if (!designState.isCurrent()) {
                        context.getCurrentSession().setCurrentState(designState);
					}
					context.editObject(designState.getOperation(), java.lang.Boolean.TRUE.Equals(argument));
				}
			}
			public PlaneEditingConnector(DesignEditor editor, com.renvonix.design.client.DesignContext context) : base() {
				this.editor = editor;
				if (editor == null) {
					com.ms.vjsharp.lang.ObjectImpl.getClass(editor);
				}
				this.context = context;
			}
		}
		public class AxisInstanceEditingConnector : com.renvonix.utils.IRouteConnector {
			[EditorBrowsable(EditorBrowsableState.Never)]
			private DesignEditor editor;
			public readonly com.renvonix.design.client.DesignContext context;
			public virtual void execute(object instance, object argument) {
				// Unwraps the AxisInstance to its IDesignAxis and edits it directly, leaving the
				// selection and the current state as they are.
				IDesignAxis designAxis = ((AxisInstance) instance).getDesignAxis();
				context.editObject(designAxis, java.lang.Boolean.TRUE.Equals(argument));
			}
			public AxisInstanceEditingConnector(DesignEditor editor, com.renvonix.design.client.DesignContext context) : base() {
				this.editor = editor;
				if (editor == null) {
					com.ms.vjsharp.lang.ObjectImpl.getClass(editor);
				}
				this.context = context;
			}
		}
		public class AxisEditingConnector : com.renvonix.utils.IRouteConnector {
			[EditorBrowsable(EditorBrowsableState.Never)]
			private DesignEditor editor;
			public readonly com.renvonix.design.client.DesignContext context;

			/// <summary>
			/// Function object handed to the update thread broker. It takes the associated axis as
			/// its first argument and the axis specification mediator as its second, makes the axis
			/// the mediator's current geometry, and returns null.
			/// </summary>
			public class SetCurrentAxisFunction : com.fenvovio.jgl.BinaryFunction {
				[EditorBrowsable(EditorBrowsableState.Never)]
				private DesignEditor.AxisEditingConnector owner;
				public virtual object execute(object axis, object mediator) {
					((com.renvonix.engineering.client.SketchAxisSpecificationMediator)mediator).setCurrentGeometry((IDesignAssociatedGeometry) axis);
					return null;
				}
				public SetCurrentAxisFunction(DesignEditor.AxisEditingConnector owner) : base() {
					this.owner = owner;
					if (owner == null) {
						com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
					}
				}
			}
			public virtual void execute(object instance, object argument) {
				IDesignAxis designAxis = (IDesignAxis) instance;
				// Only associated axes are handled. Any other IDesignAxis produces no action.
				if (designAxis is IDesignAssociatedAxis) {
					IDesignAssociatedAxis designAssociatedAxis = (IDesignAssociatedAxis) designAxis;
					// The sketch path runs only when the axis comes from a sketch and argument is
					// TRUE. For example, a sketch axis with argument null falls through to the
					// reference-geometry branch below.
					if (designAssociatedAxis.getGeometryProducer() is ISketchGeometryProducer && java.lang.Boolean.TRUE.Equals(argument)) {
						ISketchGeometryProducer sketchGeometryProducer = (ISketchGeometryProducer)designAssociatedAxis.getGeometryProducer();
						IDesignSketch sketch = sketchGeometryProducer.getSketch();
						// If the current design does not hold this sketch, the state and selection
						// are left as they are, but the plugin and page below still open.
						if (context.getCurrentDesign().hasSketch(sketch)) {
							IDesignState state = DesignEditor.getRollbackDesignStateForSketch(sketch);
							if (!state.isCurrent()) {
                                context.getCurrentSession().setCurrentState(state);
							}
							context.select(sketch);
						}
						// The steps run in this order: start the axis-specification plugin, show
						// its page, then queue the update that makes this axis current in the
						// mediator taken from the block definition context.
						new com.renvonix.engineering.app.SketchPluginCommand(editor, java.lang.Class.FromType(typeof(com.renvonix.engineering.app.SketchAxisSpecificationPlugin)), false).execute();
						com.renvonix.engineering.app.SketchAxisSpecificationPage.show(editor, editor.getBlockListener(), editor.getBlockDefinitionContext());
						if (DesignEditor.isWin9x) {
							// On Windows 9x only, pumps pending messages limited to the registered
							// "UIThreadNegotiator.TipOff" message id (min and max both tipOffMessage) before
							// the async geometry update is queued, so the UI thread has handled
							// that message before the mediator work starts.
							int tipOffMessage = User32.RegisterWindowMessage("UIThreadNegotiator.TipOff");
							com.ms.wfc.app.Application.doEvents(tipOffMessage, tipOffMessage);
						}
                        // The axis is passed as the function's first argument and the mediator as
                        // its second, matching the casts in SetCurrentAxisFunction.execute.
                        editor.getEngineeringContext().getUpdateThreadBroker().executeAsync(null, new DesignEditor.AxisEditingConnector.SetCurrentAxisFunction(this), designAssociatedAxis, editor.getBlockDefinitionContext().getAxisSpecificationMediator());
					}
					else {
						// Non-sketch axes, or the false flag, go through the reference-geometry
						// state that owns the axis, as planes do: select it, make it current if
						// needed, then edit its operation.
						IDesignState designState = context.getCurrentDesign().getDesign().findReferenceGeometryState(designAssociatedAxis);
						context.select(designState);
						if (!designState.isCurrent()) {
                            context.getCurrentSession().setCurrentState(designState);
						}
						context.editObject(designState.getOperation(), java.lang.Boolean.TRUE.Equals(argument));
					}
				}
			}
			public AxisEditingConnector(DesignEditor editor, com.renvonix.design.client.DesignContext context) : base() {
				this.editor = editor;
				if (editor == null) {
					com.ms.vjsharp.lang.ObjectImpl.getClass(editor);
				}
				this.context = context;
			}
		}
		public class PointInstanceEditingConnector : com.renvonix.utils.IRouteConnector {
			[EditorBrowsable(EditorBrowsableState.Never)]
			private DesignEditor editor;
			public readonly com.renvonix.design.client.DesignContext context;
			public virtual void execute(object instance, object argument) {
				// Unwraps the PointInstance to its IDesignPoint and edits it directly, with no
				// change to the selection or the current state.
				IDesignPoint designPoint = ((PointInstance) instance).getDesignPoint();
				context.editObject(designPoint, java.lang.Boolean.TRUE.Equals(argument));
			}
			public PointInstanceEditingConnector(DesignEditor editor, com.renvonix.design.client.DesignContext context) : base() {
				this.editor = editor;
				if (editor == null) {
					com.ms.vjsharp.lang.ObjectImpl.getClass(editor);
				}
				this.context = context;
			}
		}
		public partial class PointEditingConnector : com.renvonix.utils.IRouteConnector {
			[EditorBrowsable(EditorBrowsableState.Never)]
			private DesignEditor editor;
			public readonly com.renvonix.design.client.DesignContext context;

			/// <summary>
			/// Same flow as AxisEditingConnector.execute, using the point plugin, page and mediator
			/// instead. Changes to one path usually need the same change in the other.
			/// </summary>
			public virtual void execute(object instance, object argument) {
				IDesignPoint designPoint = (IDesignPoint) instance;
				// Only associated points are handled. Any other IDesignPoint is ignored.
				if (designPoint is IDesignAssociatedPoint) {
					IDesignAssociatedPoint designAssociatedPoint = (IDesignAssociatedPoint) designPoint;
					// The sketch path needs both a sketch-produced point and argument equal to
					// TRUE. Otherwise control falls to the reference-geometry branch.
					if (designAssociatedPoint.getGeometryProducer() is ISketchGeometryProducer && java.lang.Boolean.TRUE.Equals(argument)) {
						ISketchGeometryProducer sketchGeometryProducer = (ISketchGeometryProducer)designAssociatedPoint.getGeometryProducer();
						IDesignSketch sketch = sketchGeometryProducer.getSketch();
						if (context.getCurrentDesign().hasSketch(sketch)) {
							IDesignState state = DesignEditor.getRollbackDesignStateForSketch(sketch);
							if (!state.isCurrent()) {
                                context.getCurrentSession().setCurrentState(state);
							}
							context.select(sketch);
						}
						new com.renvonix.engineering.app.SketchPluginCommand(editor, java.lang.Class.FromType(typeof(com.renvonix.engineering.app.SketchPointSpecificationPlugin)), false).execute();
						com.renvonix.engineering.app.SketchPointSpecificationPage.show(editor, editor.getBlockListener(), editor.getBlockDefinitionContext());
						// The same Windows 9x message pump as on the axis path, run before the
						// point update is queued.
						if (DesignEditor.isWin9x) {
							int tipOffMessage = User32.RegisterWindowMessage("UIThreadNegotiator.TipOff");
							com.ms.wfc.app.Application.doEvents(tipOffMessage, tipOffMessage);
						}
                        // SetCurrentPointFunction is built with this connector and receives the
                        // associated point with the point specification mediator, in that order.
                        editor.getEngineeringContext().getUpdateThreadBroker().executeAsync(null, new DesignEditor.PointEditingConnector.SetCurrentPointFunction(this), designAssociatedPoint, editor.getBlockDefinitionContext().getPointSpecificationMediator());
					}
					else {
						// The reference-geometry state that owns the point is selected, made
						// current if needed, and then its operation is edited with the flag from
						// argument.
						IDesignState designState = context.getCurrentDesign().getDesign().findReferenceGeometryState(designAssociatedPoint);
						context.select(designState);
						if (!designState.isCurrent()) {
                            context.getCurrentSession().setCurrentState(designState);
						}
						context.editObject(designState.getOperation(), java.lang.Boolean.TRUE.Equals(argument));
					}
				}
			}
			public PointEditingConnector(DesignEditor editor, com.renvonix.design.client.DesignContext context) : base() {
				this.editor = editor;
				if (editor == null) {
					com.ms.vjsharp.lang.ObjectImpl.getClass(editor);
				}
				this.context = context;
			}
		}
	}
} //end of root namespace unit
