/*
 * Builds the menu commands for a 3D sketch mode of a design editor, and the default popup menu
 * layouts for that mode. Each static factory wraps a DesignEditor in a MenuCommand subclass, often
 * a SketchXYZPluginCommand bound to one plugin class, so one command type can serve many tools.
 * The nested commands override execute, isAvailable, isActive, isStateful and getAlerter, and read
 * live state from the editor's sketch listener, sketch context and viewer on every call rather
 * than caching it. Several commands are toggles: each execute flips a page or swaps a plugin, and
 * some availability checks also change state. SketchXYZDefaults pairs selection type names with
 * ordered lists of command ids.
 */
using System;
using vjsharp = com.ms.vjsharp.cor;

using com.renvonix.ui;

namespace com.renvonix.design.app.sketchXYZ
{
	/// <summary>
	/// SketchXYZCommandFactory - SketchMode command factories
	/// </summary>
	public partial class SketchXYZCommandFactory
	{
		/// <summary>
		/// Acts on the dimension under the pointer (the rollover), not on the selection. Both
		/// isAvailable and execute reread the rollover, so the object can differ between the two
		/// calls.
		/// </summary>
		[vjsharp.InnerAttribute()]
		[vjsharp.JavaFlags(0x20)]
		public class EditDimensionCommand : com.renvonix.ui.MenuCommand
		{
			/// <summary>
			/// Set once by the constructor; every lookup in this command goes through it.
			/// </summary>
			[vjsharp.JavaFlags(0x10)]
			public readonly DesignEditor editor;
			public override void execute()
			{
				object rollover = this.editor.getSketchXYZContext().getRollover();
				// Execute repeats the type test rather than trusting an earlier isAvailable
				// result, because the rollover may have moved off the dimension since; if it has,
				// nothing happens.
				if (rollover is com.renvonix.design.sketchXYZ.IDimensionPrimitiveXYZ)
				{
					this.editor.getSketchXYZListener().editDimension((com.renvonix.design.sketchXYZ.IDimensionPrimitiveXYZ)rollover);
				}
			}
			public override bool isAvailable()
			{
				object rollover = this.editor.getSketchXYZContext().getRollover();
				int num;
				// The || short-circuits, so getDimension is only called once the rollover is known
				// to be a dimension primitive. For example, a dimension whose dimension is not
				// driving gives num = 0, so the command is unavailable and cannot be edited this
				// way.
				if (!(rollover is com.renvonix.design.sketchXYZ.IDimensionPrimitiveXYZ) || !((com.renvonix.design.sketchXYZ.IDimensionPrimitiveXYZ)rollover).getDimension().isDriving())
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
				return num != 0;
			}

			
			public EditDimensionCommand(DesignEditor editor)
			{
				this.editor = editor;
			}
		} //SketchXYZCommandFactory.EditDimensionCommand

		/// <summary>
		/// Returns a new command object on each call; the command holds only the editor reference.
		/// </summary>
		public static MenuCommand newEditDimension(DesignEditor editor)
		{
			MenuCommand menuCommand = new EditDimensionCommand(
				editor);
			return menuCommand;
		}

		/// <summary>
		/// Toggles the point coordinate page of the sketch listener, but only while the active
		/// plugin allows direct coordinate entry.
		/// </summary>
		[vjsharp.InnerAttribute()]
		[vjsharp.JavaFlags(0x20)]
		public class DirectCoordinateEntryCommand : com.renvonix.ui.MenuCommand
		{
			[vjsharp.JavaFlags(0x10)]
			public readonly DesignEditor editor;
			public override void execute()
			{
				bool flag = true;
				// Going through isAvailable first means a call made when entry is not allowed can
				// hide the page instead of toggling it.
				if (this.isAvailable())
				{
					SketchXYZListener listener = this.editor.getSketchXYZListener();
					if (listener != null)
					{
						// XOR with true inverts the current state: a showing page gives
						// showPointXYZPage(false) and a hidden one gives showPointXYZPage(true).
						listener.showPointXYZPage(listener.isShowingPointPage() ^ flag);
					}
				}
			}

			
			/// <summary>
			/// Reports whether the point page is showing, so the menu can draw the toggle as
			/// checked; with no sketch listener it reports false.
			/// </summary>
			public override bool isActive()
			{
				SketchXYZListener listener = this.editor.getSketchXYZListener();
				bool active;
				if (listener != null)
				{
					active = listener.isShowingPointPage();
				}
				else
				{
					active = false;
				}
				return active;
			}

			
			/// <summary>
			/// Available only when the viewer's current listener is a SketchXYZListener with an
			/// active plugin, and that plugin reports direct coordinate entry as allowed; in every
			/// other case the result stays false.
			/// </summary>
			public override bool isAvailable()
			{
				bool available = false;
				com.renvonix.ui.directX.GeometryListener listener = this.editor.getViewer().getCurrentListener();
				if (listener is SketchXYZListener && ((SketchXYZListener)listener).getActivePlugin() != null)
				{
					available = ((SketchXYZListener)listener).getActivePlugin().isDirectCoordinateEntryAllowed();
				}
				// Side effect: when entry is no longer allowed but the page is still showing, the
				// page is closed here, so it does not stay open after a plugin change. isActive
				// asks the editor's sketch listener, while the hide goes to the viewer's current
				// listener, and only when that listener is a SketchXYZListener.
				if (!available)
				{
					bool active = this.isActive();
					if (active)
					{
						if (listener is SketchXYZListener)
						{
							((SketchXYZListener)listener).showPointXYZPage(false);
						}
					}
				}
				return available;
			}

			
			/// <summary>
			/// Messages for this command go through the viewer's alerter.
			/// </summary>
			public override com.renvonix.utils.Alerter getAlerter()
			{
				return this.editor.getViewer().getAlerter();
			}


			public DirectCoordinateEntryCommand(DesignEditor editor)
			{
				this.editor = editor;
			}
		} //SketchXYZCommandFactory.DirectCoordinateEntryCommand

		public static MenuCommand newSketchDirectCoordinateEntry(
			DesignEditor editor)
		{
			MenuCommand menuCommand = new DirectCoordinateEntryCommand(
				editor);
			return menuCommand;
		}

		/// <summary>
		/// Toggles the elevation page. Unlike the coordinate entry command, it is available
		/// whenever the editor is sketching, and its isAvailable has no side effects.
		/// </summary>
		[vjsharp.InnerAttribute()]
		[vjsharp.JavaFlags(0x20)]
		public class ElevationDirectEntryCommand : com.renvonix.ui.MenuCommand
		{
			[vjsharp.JavaFlags(0x10)]
			public readonly DesignEditor editor;
			public override void execute()
			{
				bool flag = true;
				if (this.isAvailable())
				{
					SketchXYZListener listener = this.editor.getSketchXYZListener();
					if (listener != null)
					{
						// Same XOR inversion as the point page: a showing page is hidden and a
						// hidden page is shown.
						listener.showElevationPage(listener.isShowingElevationPage() ^ flag);
					}
				}
			}

			
			public override bool isActive()
			{
				SketchXYZListener listener = this.editor.getSketchXYZListener();
				bool active;
				if (listener != null)
				{
					active = listener.isShowingElevationPage();
				}
				else
				{
					active = false;
				}
				return active;
			}

			
			/// <summary>
			/// Marks the command as stateful, which matches the on/off state that isActive reports.
			/// </summary>
			public override bool isStateful()
			{
				return true;
			}

			
			public override bool isAvailable()
			{
				return this.editor.isSketchingXYZ();
			}

			
			public override com.renvonix.utils.Alerter getAlerter()
			{
				return this.editor.getViewer().getAlerter();
			}


			public ElevationDirectEntryCommand(DesignEditor editor)
			{
				this.editor = editor;
			}
		} //SketchXYZCommandFactory.ElevationDirectEntryCommand

		public static MenuCommand newElevationDirectEntry(
			DesignEditor editor)
		{
			MenuCommand menuCommand = new ElevationDirectEntryCommand(
				editor);
			return menuCommand;
		}

		/// <summary>
		/// Runs the plugin command's execute first, so the fillet plugin is in place before the
		/// fillet page opens.
		/// </summary>
		[vjsharp.InnerAttribute()]
		[vjsharp.JavaFlags(0x20)]
		public class SketchFilletCommand : SketchXYZPluginCommand
		{
			public override void execute()
			{
				base.execute();
				if (this.editor.isSketchingXYZ())
				{
					// Relies on the viewer's current listener being a SketchXYZListener whenever
					// isSketchingXYZ is true.
					SketchXYZListener listener = (SketchXYZListener)this.editor.getViewer().getCurrentListener();
					FilletXYZPage.show(this.editor, listener, this.editor.getSketchXYZContext());
				}
			}

			
			/// <summary>
			/// Reports a minimum of two primitives, where the dimension, constraint and spline end
			/// condition commands report one.
			/// </summary>
			[vjsharp.JavaFlags(0x4)]
			public override int getMinPrimitiveCount()
			{
				return 2;
			}


			public SketchFilletCommand(DesignEditor editor, java.lang.Class pluginClass) : base(editor, pluginClass)
			{
			}
		} //SketchXYZCommandFactory.SketchFilletCommand

		public static MenuCommand newSketchFillet(DesignEditor editor)
		{
			MenuCommand menuCommand = new SketchFilletCommand(editor, 
				java.lang.Class.FromType(typeof(com.renvonix.design.app.sketchXYZ.FilletXYZPlugin)));
			return menuCommand;
		}

		/// <summary>
		/// Differs from its base only in reporting a minimum primitive count of one.
		/// </summary>
		[vjsharp.InnerAttribute()]
		[vjsharp.JavaFlags(0x20)]
		public class EditSplineEndConditionsCommand : BSplineXYZEndConditionsPluginCommand
		{
			[vjsharp.JavaFlags(0x4)]
			public override int getMinPrimitiveCount()
			{
				return 1;
			}


			public EditSplineEndConditionsCommand(DesignEditor editor) : base(editor)
			{
			}
		} //SketchXYZCommandFactory.EditSplineEndConditionsCommand
		/// <summary>
		/// Returns the command directly, with no local variable.
		/// </summary>
		public static MenuCommand newEditSplineEndConditions(
			DesignEditor editor)
		{
			return new EditSplineEndConditionsCommand(editor);
		}

		/// <summary>
		/// Returns a command class that takes only the editor; its plugin is not chosen here.
		/// </summary>
		public static MenuCommand newInsertSplineInterpolationPnt(
			DesignEditor editor)
		{
			MenuCommand menuCommand = new InsertSplineInterpolationPntPluginCommand(
				editor);
			return menuCommand;
		}

		[vjsharp.InnerAttribute()]
		[vjsharp.JavaFlags(0x20)]
		public class SketchDimensionCommand : SketchXYZPluginCommand
		{
			[vjsharp.JavaFlags(0x4)]
			public override int getMinPrimitiveCount()
			{
				return 1;
			}


			public SketchDimensionCommand(DesignEditor editor, java.lang.Class pluginClass) : base(editor, pluginClass)
			{
			}
		} //SketchXYZCommandFactory.SketchDimensionCommand

		public static MenuCommand newSketchDimension(DesignEditor editor)
		{
			MenuCommand menuCommand = new SketchDimensionCommand(editor, 
				java.lang.Class.FromType(typeof(com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin)));
			return menuCommand;
		}

		/// <summary>
		/// Shared by every constraint factory below. The plugin class passed in decides which
		/// constraint is applied, and each one reports a minimum of one primitive.
		/// </summary>
		[vjsharp.JavaFlags(0x29)]
		public class SketchXYZConstraintPluginCommand : SketchXYZPluginCommand
		{
			public SketchXYZConstraintPluginCommand(DesignEditor editor, 
				java.lang.Class pluginClass) : base(editor, pluginClass)
			{
			}

			
			[vjsharp.JavaFlags(0x4)]
			public override int getMinPrimitiveCount()
			{
				return 1;
			}
		}

		/// <summary>
		/// This factory and the ones after it, up to newRigidConstraint, differ only in the
		/// constraint plugin class they pass.
		/// </summary>
		public static MenuCommand newParallelConstraint(
			DesignEditor editor)
		{
			MenuCommand menuCommand = new SketchXYZConstraintPluginCommand(
				editor, 
				java.lang.Class.FromType(typeof(com.renvonix.design.app.sketchXYZ.ParallelConstraintXYZPlugin)));
			return menuCommand;
		}

		public static MenuCommand newPerpendicularConstraint(
			DesignEditor editor)
		{
			MenuCommand menuCommand = new SketchXYZConstraintPluginCommand(
				editor, 
				java.lang.Class.FromType(typeof(com.renvonix.design.app.sketchXYZ.PerpendicularConstraintXYZPlugin)));
			return menuCommand;
		}

		public static MenuCommand newTangentConstraint(
			DesignEditor editor)
		{
			MenuCommand menuCommand = new SketchXYZConstraintPluginCommand(
				editor, 
				java.lang.Class.FromType(typeof(com.renvonix.design.app.sketchXYZ.TangentConstraintXYZPlugin)));
			return menuCommand;
		}

		public static MenuCommand newTangentContinuousConstraint(
			DesignEditor editor)
		{
			MenuCommand menuCommand = new SketchXYZConstraintPluginCommand(
				editor, 
				java.lang.Class.FromType(typeof(com.renvonix.design.app.sketchXYZ.TangentContinuousConstraintXYZPlugin)));
			return menuCommand;
		}

		public static MenuCommand newEqualConstraint(DesignEditor editor)
		{
			MenuCommand menuCommand = new SketchXYZConstraintPluginCommand(
				editor, 
				java.lang.Class.FromType(typeof(com.renvonix.design.app.sketchXYZ.EqualConstraintXYZPlugin)));
			return menuCommand;
		}

		public static MenuCommand newCollinearConstraint(DesignEditor editor)
		{
			MenuCommand menuCommand = new SketchXYZConstraintPluginCommand(
				editor, java.lang.Class.FromType(typeof(com.renvonix.design.app.sketchXYZ.CollinearConstraintXYZPlugin)));
			return menuCommand;
		}

		public static MenuCommand newCoincidentConstraint(
			DesignEditor editor)
		{
			MenuCommand menuCommand = new SketchXYZConstraintPluginCommand(
				editor, 
				java.lang.Class.FromType(typeof(com.renvonix.design.app.sketchXYZ.CoincidentConstraintXYZPlugin)));
			return menuCommand;
		}

		public static MenuCommand newFixedConstraint(DesignEditor editor)
		{
			MenuCommand menuCommand = new SketchXYZConstraintPluginCommand(
				editor, java.lang.Class.FromType(typeof(com.renvonix.design.app.sketchXYZ.FixedConstraintXYZPlugin)));
			return menuCommand;
		}

		public static MenuCommand newCoplanarConstraint(DesignEditor editor)
		{
			MenuCommand menuCommand = new SketchXYZConstraintPluginCommand(
				editor, java.lang.Class.FromType(typeof(com.renvonix.design.app.sketchXYZ.CoplanarConstraintXYZPlugin)));
			return menuCommand;
		}

		public static MenuCommand newDirectionConstraint(
			DesignEditor editor)
		{
			MenuCommand menuCommand = new SketchXYZConstraintPluginCommand(
				editor, java.lang.Class.FromType(typeof(com.renvonix.design.app.sketchXYZ.DirectionConstraintXYZPlugin)));
			return menuCommand;
		}

		public static MenuCommand newRigidConstraint(DesignEditor editor)
		{
			MenuCommand menuCommand = new SketchXYZConstraintPluginCommand(
				editor, 
				java.lang.Class.FromType(typeof(com.renvonix.design.app.sketchXYZ.RigidConstraintXYZPlugin)));
			return menuCommand;
		}

		/// <summary>
		/// The drawing factories for arcs, splines and lines pass true plus the caller's
		/// isConstruction flag to the four argument SketchXYZPluginCommand constructor.
		/// isConstruction is forwarded unchanged.
		/// </summary>
		public static MenuCommand newSketchCircleArcStartEndRadius(
			DesignEditor editor, bool isConstruction)
		{
			MenuCommand menuCommand =
				new SketchXYZPluginCommand(editor, 
				java.lang.Class.FromType(typeof(com.renvonix.design.app.sketchXYZ.ThreePointCircularArcXYZPlugin)), true, isConstruction);
			return menuCommand;
		}

		public static MenuCommand newSketchCircleArc(DesignEditor editor, bool isConstruction)
		{
			MenuCommand menuCommand = 
				new SketchXYZPluginCommand(
					editor, 
					java.lang.Class.FromType(typeof(com.renvonix.design.app.sketchXYZ.CircularArcXYZPlugin)), true, isConstruction);
			return menuCommand;
		}

		public static MenuCommand newSketchCircleArcTangent(DesignEditor editor, bool isConstruction)
		{
			MenuCommand menuCommand =
				new SketchXYZPluginCommand(
					editor,
					java.lang.Class.FromType(typeof(com.renvonix.design.app.sketchXYZ.TangentCircularArcXYZPlugin)), true, isConstruction);
			return menuCommand;
		}

		/// <summary>
		/// Binds DefaultPlugin and passes false, with no construction flag, unlike the drawing
		/// tools, which pass true.
		/// </summary>
		public static MenuCommand newSketchEdit(DesignEditor editor)
		{
			MenuCommand menuCommand = new SketchXYZPluginCommand(editor,
				java.lang.Class.FromType(typeof(com.renvonix.design.app.sketchXYZ.DefaultPlugin)),
				false);
			return menuCommand;
		}

		public static MenuCommand newSketchInterpolatedSpline(
			DesignEditor editor, bool isConstruction)
		{
			MenuCommand menuCommand =
				new SketchXYZPluginCommand(editor, 
				java.lang.Class.FromType(typeof(com.renvonix.design.app.sketchXYZ.InterpolationPointBSplineXYZPlugin)), true, isConstruction);
			return menuCommand;
		}

		public static MenuCommand newSketchLine(DesignEditor editor, bool isConstruction)
		{
			MenuCommand menuCommand =
				new SketchXYZPluginCommand(editor,
				java.lang.Class.FromType(typeof(com.renvonix.design.app.sketchXYZ.LineXYZPlugin)), true, isConstruction);
			return menuCommand;
		}

		/// <summary>
		/// Uses the two argument constructor, as the constraint commands do, with no extra flags.
		/// </summary>
		public static MenuCommand newSketchNode(DesignEditor editor)
		{
			MenuCommand menuCommand = new SketchXYZPluginCommand(
				editor, java.lang.Class.FromType(typeof(com.renvonix.design.app.sketchXYZ.NodeXYZPlugin)));
			return menuCommand;
		}

		public static MenuCommand newSketchFromFile(DesignEditor editor)
		{
			return new SketchFromFilePluginCommand(editor);
		}

		/// <summary>
		/// Abstract base for stateful commands. It keeps the editor privately and uses it only to
		/// reach the viewer's alerter.
		/// </summary>
		[vjsharp.JavaFlags(0x42A)]
		public abstract class ModalCommand : com.renvonix.ui.MenuCommand
		{
			private DesignEditor editor;

			[vjsharp.JavaFlags(0x0)]
			public ModalCommand(DesignEditor editor)
			{
				this.editor = editor;
			}

			public override bool isStateful()
			{
				return true;
			}

			public override com.renvonix.utils.Alerter getAlerter()
			{
				return this.editor.getViewer().getAlerter();
			}
		}

		/// <summary>
		/// Enters or leaves sketch mode, depending on whether the editor is sketching when execute
		/// runs.
		/// </summary>
		[vjsharp.InnerAttribute()]
		[vjsharp.JavaFlags(0x20)]
		public class SketchModeCommand : com.renvonix.ui.MenuCommand
		{
			[vjsharp.JavaFlags(0x10)]
			public readonly DesignEditor editor;
			public override void execute()
			{
				// Leaving sketch mode clears the engineering selection and then hands the viewer
				// back to its default listener. Entering installs a fresh DefaultPlugin.
				if (this.editor.isSketchingXYZ())
				{
					((com.renvonix.design.ui.DesignBrowser)this.editor).getEngineeringContext().clearSelection();
					this.editor.getViewer().activateDefaultListener();
				}
				else
				{
					this.editor.setSketchPlugin(new com.renvonix.design.app.sketchXYZ.DefaultPlugin(), true);
				}
				// Refreshes the command map after either branch, so availability and active states
				// across the menus reflect the new mode.
				this.editor.refreshCommandMap();
			}

			
			public override bool isActive()
			{
				return this.editor.isSketchingXYZ();
			}

			
			public override bool isAvailable()
			{
				bool available;
				// The client permission is checked first. Without it the command is unavailable,
				// even for leaving a sketch already in progress.
				if (!com.renvonix.client.ClientContext.getSingleton().mayUseAdvancedPartModeling())
				{
					available = false;
				}
				else
				{
					int num;
					// With the permission granted, the command is available when already sketching
					// (so the user can leave) or when DefaultPlugin may be installed (so the user
					// can enter).
					if (!this.editor.isSketchingXYZ() && !this.editor.isSketchPluginAvailable(
						java.lang.Class.FromType(
						typeof(com.renvonix.design.app.sketchXYZ.DefaultPlugin))))
					{
						num = 0;
					}
					else
					{
						num = 1;
					}
					available = (num != 0);
				}
				return available;
			}

			
			public override com.renvonix.utils.Alerter getAlerter()
			{
				// While a sketch listener is current, messages go to the editor's edit alerter;
				// otherwise they go to the viewer's alerter.
				com.renvonix.ui.directX.GeometryListener listener = this.editor.getViewer().getCurrentListener();
				com.renvonix.utils.Alerter alerter;
				if (!(listener is SketchXYZListener))
				{
					com.renvonix.utils.Alerter viewerAlerter = this.editor.getViewer().getAlerter();
					alerter = viewerAlerter;
				}
				else
				{
					com.renvonix.utils.Alerter editAlerter = this.editor.getEditAlerter();
					alerter = editAlerter;
				}
				return alerter;
			}

			
			public override bool isStateful()
			{
				return true;
			}


			public SketchModeCommand(DesignEditor editor)
			{
				this.editor = editor;
			}
		} //SketchXYZCommandFactory.SketchModeCommand

		public static MenuCommand newSketchMode(DesignEditor editor)
		{
			return new SketchModeCommand(editor);
		}

		/// <summary>
		/// Toggles DefinePlaneXYZPlugin. Turning it off restores the plugin returned by
		/// getBasePlugin, so the tool the user had before comes back.
		/// </summary>
		[vjsharp.InnerAttribute()]
		[vjsharp.JavaFlags(0x20)]
		public class DefineCCSCommand : SketchXYZPluginCommand
		{
			public override void execute()
			{
				// Uses the active scene viewer, not getViewer, to find the listener, and does
				// nothing unless that listener is a SketchXYZListener.
				com.renvonix.ui.directX.GeometryListener listener = this.editor.getActiveSceneViewer().getCurrentListener();
				if (listener is SketchXYZListener)
				{
					SketchXYZListener sketchListener = (SketchXYZListener)listener;
					if (this.isActive())
					{
						// The cast relies on the active plugin being a DefinePlaneXYZPlugin
						// whenever isActive is true.
						DefinePlaneXYZPlugin plugin = (DefinePlaneXYZPlugin)this.editor.getSketchXYZListener().getActivePlugin();
						this.editor.getSketchXYZListener().setPlugin(plugin.getBasePlugin());
					}
					else
					{
						// The new plugin is installed before its page is shown, so the page opens
						// against the plugin that is already in place.
						this.editor.getSketchXYZListener().setPlugin(
							new DefinePlaneXYZPlugin());
						DefinePlaneXYZPage.show(this.editor, sketchListener, sketchListener.getContext());
					}
				}
			}

			
			public override bool isAvailable()
			{
				com.renvonix.ui.directX.GeometryListener listener = this.editor.getActiveSceneViewer().getCurrentListener();
				SketchXYZPlugin plugin;
				bool available;
				// The && short-circuits, so the cast on the next line only runs once sketching is
				// confirmed. A fillet or constraint plugin in use then blocks the command.
				if (this.editor.isSketchingXYZ() && base.isAvailable())
				{
					plugin = ((SketchXYZListener)this.editor.getActiveSceneViewer().getCurrentListener()).getActivePlugin();
					if (plugin is FilletXYZPlugin || plugin is ConstraintXYZPlugin)
					{
						available = false;
					}
					else
					{
						available = true;
					}
				}
				else
				{
					available = false;
				}
				return available;
			}


			public DefineCCSCommand(DesignEditor editor, java.lang.Class pluginClass) : base(editor, pluginClass)
			{
			}
		} //SketchXYZCommandFactory.DefineCCSCommand

		public static MenuCommand newDefineCCS(DesignEditor editor)
		{
			MenuCommand menuCommand = new DefineCCSCommand(editor, 
				java.lang.Class.FromType(typeof(com.renvonix.design.app.sketchXYZ.DefinePlaneXYZPlugin)));
			return menuCommand;
		}

		/// <summary>
		/// Flips the working plane of the sketch context; it does nothing unless the scene viewer's
		/// listener is a SketchXYZListener.
		/// </summary>
		[vjsharp.InnerAttribute()]
		[vjsharp.JavaFlags(0x20)]
		public class RotatePlaneCommand : com.renvonix.ui.MenuCommand
		{
			[vjsharp.JavaFlags(0x10)]
			public readonly DesignEditor editor;
			public override void execute()
			{
				com.renvonix.ui.directX.GeometryListener listener = this.editor.getActiveSceneViewer().getCurrentListener();
				if (listener is SketchXYZListener)
				{
					SketchXYZListener sketchListener = (SketchXYZListener)listener;
					sketchListener.getContext().flipWorkingPlane();
					// After the flip the elevation is set back to 0, so sketching starts on the
					// flipped plane itself rather than at the old offset.
					sketchListener.setElevation(0);
				}
			}

			
			public override bool isAvailable()
			{
				return this.editor.isSketchingXYZ();
			}

			
			/// <summary>
			/// Picks its alerter by the same rule as SketchModeCommand: the edit alerter while a
			/// sketch listener is current, the viewer's otherwise.
			/// </summary>
			public override com.renvonix.utils.Alerter getAlerter()
			{
				com.renvonix.ui.directX.GeometryListener listener = this.editor.getViewer().getCurrentListener();
				com.renvonix.utils.Alerter alerter;
				if (!(listener is SketchXYZListener))
				{
					com.renvonix.utils.Alerter viewerAlerter = this.editor.getViewer().getAlerter();
					alerter = viewerAlerter;
				}
				else
				{
					com.renvonix.utils.Alerter editAlerter = this.editor.getEditAlerter();
					alerter = editAlerter;
				}
				return alerter;
			}


			public RotatePlaneCommand(DesignEditor editor)
			{
				this.editor = editor;
			}
		} //SketchXYZCommandFactory.RotatePlaneCommand

		public static MenuCommand newRotatePlane(DesignEditor editor)
		{
			return new RotatePlaneCommand(editor);
		}

		/// <summary>
		/// Toggles ElevationPlugin. Turning it off restores the base plugin; turning it on installs
		/// a new ElevationPlugin.
		/// </summary>
		[vjsharp.InnerAttribute()]
		[vjsharp.JavaFlags(0x20)]
		public class ElevationModeCommand : SketchXYZPluginCommand
		{
			public override void execute()
			{
				if (this.isActive())
				{
					ElevationPlugin plugin = (ElevationPlugin)this.editor.getSketchXYZListener().getActivePlugin();
					this.editor.getSketchXYZListener().setPlugin(plugin.getBasePlugin());
				}
				else
				{
					this.editor.getSketchXYZListener().setPlugin(new ElevationPlugin());
				}
			}

			
			public override bool isAvailable()
			{
				bool available;
				// The null checks come first, so a missing editor, listener or plugin falls
				// through to the general test instead of failing here. An active
				// DimensionXYZPlugin makes the command unavailable.
				if (this.editor != null && this.editor.getSketchXYZListener() != null && this.editor.getSketchXYZListener().getActivePlugin() != null && this.editor.getSketchXYZListener().getActivePlugin() is DimensionXYZPlugin)
				{
					available = false;
				}
				else
				{
					int num;
					// Otherwise the command needs both an active sketch and the base plugin
					// command's own availability.
					if (!this.editor.isSketchingXYZ() || !base.isAvailable())
					{
						num = 0;
					}
					else
					{
						num = 1;
					}
					available = (num != 0);
				}
				return available;
			}


			public ElevationModeCommand(DesignEditor editor, java.lang.Class pluginClass) : base(editor, pluginClass)
			{
			}
		} //SketchXYZCommandFactory.ElevationModeCommand

		public static MenuCommand newElevationMode(DesignEditor editor)
		{
			MenuCommand menuCommand = new ElevationModeCommand(editor, 
				java.lang.Class.FromType(typeof(com.renvonix.design.app.sketchXYZ.ElevationPlugin)));
			return menuCommand;
		}


		/// <summary>
		/// Passes the same editor as both constructor arguments; this factory and newShowCCSGlyph
		/// follow the same pattern.
		/// </summary>
		public static MenuCommand newShowGuideLines(DesignEditor editorIn)
		{
			return new ShowGuideLinesCommand(editorIn, editorIn);
		}

		public static MenuCommand newShowCCSGlyph(DesignEditor editorIn)
		{
			return new ShowCcsGlyphCommand(editorIn, editorIn);
		}
	}
	/// <summary>
	/// Holds the default popup menus for sketch mode, keyed by the type of object the menu is
	/// opened on.
	/// </summary>
	[vjsharp.JavaFlags(0x20)]
	[vjsharp.JavaInterfaces("1;com/renvonix/executive/locale/resources/IStrings;")]
	public class SketchXYZDefaults : com.renvonix.executive.locale.resources.IStrings
	{
		[vjsharp.JavaFlags(0x8)]
		public static com.renvonix.utils.NameValuePair[] getDefaultPopups()
		{
			// Fills exactly four entries: dimension primitives, figure primitives, any object, and
			// the literal key "null".
			com.renvonix.utils.NameValuePair[] result = new com.renvonix.utils.NameValuePair[4];

			// Holds 19 entries. The null elements sit between groups of command ids, and their
			// order is the order kept in the returned list.
			string[] dimensionCommands = new string[]
			{
				"CMD_SKETCH3D_MODE",
				"CMD_SKETCH3D_EDIT",
				null,
				"MODIFY_SELECTION",
				"ADVANCED_PICK",
				"DELETE",
				null,
				"CMD_SKETCH3D_DIMENSION",
				null,
				"CMD_SKETCH3D_LINE",
				"CMD_SKETCH3D_REFERENCE_LINE",
				"CMD_SKETCH3D_CIRCULEARC_CSE",
				"CMD_SKETCH3D_SPLINE",
				null,
				"CMD_SKETCH3D_DCE",
				"CMD_SKETCH3D_CCS",
				"CMD_SKETCH3D_ROTATE_PLANE",
				"CMD_SKETCH3D_ELEVATE",
				"CMD_SKETCH3D_ELEVATION"
			};
			// The key is the fully qualified interface name as a string, not a type reference.
			result[0] = new com.renvonix.utils.NameValuePair(
				"com.renvonix.design.sketchXYZ.IDimensionPrimitiveXYZ", dimensionCommands);

			// Holds 21 entries. Compared with the dimension list it drops MODIFY_SELECTION and
			// adds the pair of regular and construction convert commands.
			string[] figureCommands = new string[]
			{
				"CMD_SKETCH3D_MODE",
				"CMD_SKETCH3D_EDIT",
				null,
				"ADVANCED_PICK",
				"DELETE",
				null,
				"CMD_SKETCH3D_DIMENSION",
				null,
				"CMD_SKETCH3D_LINE",
				"CMD_SKETCH3D_REFERENCE_LINE",
				"CMD_SKETCH3D_CIRCULEARC_CSE",
				"CMD_SKETCH3D_SPLINE",
				null,
				"SKETCH_CONVERT_PRIMITIVE_REGULAR",
				"SKETCH_CONVERT_PRIMITIVE_CONSTRUCTION",
				null,
				"CMD_SKETCH3D_DCE",
				"CMD_SKETCH3D_CCS",
				"CMD_SKETCH3D_ROTATE_PLANE",
				"CMD_SKETCH3D_ELEVATE",
				"CMD_SKETCH3D_ELEVATION"
			};
			result[1] = new com.renvonix.utils.NameValuePair(
				"com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ", figureCommands);

			// Has the same 19 entries, in the same order, as the dimension list, under the
			// java.lang.Object key.
			string[] objectCommands = new string[]
			{
				"CMD_SKETCH3D_MODE",
				"CMD_SKETCH3D_EDIT",
				null,
				"MODIFY_SELECTION",
				"ADVANCED_PICK",
				"DELETE",
				null,
				"CMD_SKETCH3D_DIMENSION",
				null,
				"CMD_SKETCH3D_LINE",
				"CMD_SKETCH3D_REFERENCE_LINE",
				"CMD_SKETCH3D_CIRCULEARC_CSE",
				"CMD_SKETCH3D_SPLINE",
				null,
				"CMD_SKETCH3D_DCE",
				"CMD_SKETCH3D_CCS",
				"CMD_SKETCH3D_ROTATE_PLANE",
				"CMD_SKETCH3D_ELEVATE",
				"CMD_SKETCH3D_ELEVATION"
			};
			result[2] = new com.renvonix.utils.NameValuePair(
				"java.lang.Object", objectCommands);

			// Holds 17 entries. It lacks both MODIFY_SELECTION and ADVANCED_PICK.
			string[] emptySelectionCommands = new string[]
			{
				"CMD_SKETCH3D_MODE",
				"CMD_SKETCH3D_EDIT",
				null,
				"DELETE",
				null,
				"CMD_SKETCH3D_DIMENSION",
				null,
				"CMD_SKETCH3D_LINE",
				"CMD_SKETCH3D_REFERENCE_LINE",
				"CMD_SKETCH3D_CIRCULEARC_CSE",
				"CMD_SKETCH3D_SPLINE",
				null,
				"CMD_SKETCH3D_DCE",
				"CMD_SKETCH3D_CCS",
				"CMD_SKETCH3D_ROTATE_PLANE",
				"CMD_SKETCH3D_ELEVATE",
				"CMD_SKETCH3D_ELEVATION"
			};
			// The key is the four letter string "null", not a null reference.
			result[3] = new com.renvonix.utils.NameValuePair(
				"null", emptySelectionCommands);

			return result;
		}
	}
} //com.renvonix.design.app.sketchXYZ
