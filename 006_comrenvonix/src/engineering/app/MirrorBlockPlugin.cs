/*
 * Runs the interactive mirror tool on the canvas. Clicks either add primitives to the selection or
 * set the mirror axis, depending on the mediator's current interest area. For an axis pick, the
 * clicked entity is converted to a 2D line, and only a line is stored in the mediator as axis and
 * mirror figure. MirrorMediatorObserver reacts to mediator updates by falling back to the default
 * plugin when the mediator goes inactive. Otherwise it toggles pick-start mode, refreshes the
 * preview of the mirrored figures and updates the hint. initialize activates the shared mediator,
 * and terminate detaches the observer and cancels it.
 */
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.fenvovio.jgl;
using com.renvonix.design.client;
using com.renvonix.engineering.client;
using com.renvonix.utils;

namespace com.renvonix.engineering.app
{
	public sealed class MirrorBlockPlugin : SelectionPlugin
	{
		private MirrorBlockMediator mediator;
		private MediatorObserver helper;

		public override bool getMultiSelect()
		{
			return true;
		}

		public override void click(int currentX, int currentY)
		{
			BlockListener listener = this.getListener();
			object entity = listener.rolloverLocation(currentX, currentY);
			InterestArea ia = this.mediator.getCurrentInterestArea();
			// A pick replaces the current selection unless the listener's multiselect flag is set
			// or Shift is held.
			bool replaceSelections = !listener.getMultiselectFalg() && !listener.isShifting();
			// Ctrl+Shift takes precedence over both interest areas and hands off to the extended
			// pick.
			if (listener.isControlling() && listener.isShifting())
			{
				listener.pickObjectExtended();
			}
			else if (ia == MirrorBlockMediator.SET_PRIMITIVE_LIST)
			{
				listener.select(entity, replaceSelections, listener.getUnsnappedPoint(currentX, currentY));
			}
			else if (ia == MirrorBlockMediator.SET_MIRROR_AXIS)
			{
				// Only block primitives and axis instances can serve as the axis. Anything else,
				// including a click on empty space, is ignored.
				if (entity is IBlockPrimitive || entity is AxisInstance)
				{
					FigureUV line = null;
					if (entity is IBlockPrimitive)
					{
						line = ((IBlockPrimitive)entity).getFigure();
					}
					else
					{
						// An axis instance's 3D line is passed through the inverse of the context
						// transform before its 2D line is taken.
						LineXYZ l3 = ((AxisInstance)entity).getAxis().asLine();
						l3 = this.getContext().getTransform().invert().transform(l3);
						line = l3.get2DLine();
					}

					// Only a LineUV becomes the mirror line. A block primitive whose figure is a
					// node, for example, is dropped here without touching the mediator.
					if (line is LineUV)
					{
						object old = mediator.getMirrorAxis();
						mediator.setMirrorAxis(entity);
						mediator.setMirrorFigure((LineUV)line);
						// select element if not already selected
						Sequence selected = listener.getContext().getCurrentSelectedElements();
						if (!selected.contains(entity))
						{
							listener.select(entity, replaceSelections, listener.getUnsnappedPoint(currentX, currentY));
						}
						else
						{
							// select new axis and remove previous axis
							if ((old != null)
								&& (!old.Equals(entity))
								&& (!mediator.getPrimitives().contains(old)))
							{
								listener.getContext().getCurrentSelection().remove(old);
							}
							mediator.noteChanges(listener.getContext().getCurrentSelection());
						}
					}
				}
			}
		}

		public override void initialize(BlockListener listener)
		{
			base.initialize(listener, "ACTION_MirrorBlockPlugin");
			this.initMediator();
		}

		public override void initHints()
		{
			BlockListener l = this.getListener();
			l.addHintString(MirrorBlockMediator.SET_MIRROR_AXIS, LString.getLocalizedString("DLG_MirrorBlockPlugin_1088"));
			l.addHintString(MirrorBlockMediator.SET_PRIMITIVE_LIST, LString.getLocalizedString("DLG_MirrorBlockPlugin_1089"));
			l.updateHint(MirrorBlockMediator.SET_PRIMITIVE_LIST);
		}

		public override void terminate()
		{
			// The observer is detached before cancel, so it no longer receives mediator updates
			// while the plugin shuts down.
			this.mediator.deleteObserver(this.helper);
			this.mediator.cancel();
			base.terminate();
		}

		public override string updateCursorHint(PointUV location)
		{
			return null;
		}

		public override void updateMoveLocation(int currentX, int currentY)
		{
			base.updateMoveLocation(currentX, currentY);
			this.getListener().updateHint(this.mediator.getCurrentInterestArea() == MirrorBlockMediator.SET_MIRROR_AXIS ? MirrorBlockMediator.SET_MIRROR_AXIS : MirrorBlockMediator.SET_PRIMITIVE_LIST);
		}

		private void initMediator()
		{
			mediator = this.getContext().getMirrorBlockMediator();
			mediator.activate();
			// Keeping the observer in helper lets terminate detach exactly this instance.
			helper = new MirrorMediatorObserver(this, mediator);
		}

		public class MirrorMediatorObserver : MediatorObserver
		{
			private MirrorBlockPlugin plugin;

			public MirrorMediatorObserver(MirrorBlockPlugin plugin, Mediator mediator) : base(mediator)
			{
				this.plugin = plugin;
			}

			public override void updateMediatorObserver(Mediator target, object argument)
			{
				// Once the mediator goes inactive, control returns to the listener's default
				// plugin.
				if (!plugin.mediator.isActive())
				{
					plugin.getListener().setDefaultPlugin();
				}
				else
				{
					if (argument is Selection)
					{
						// On selection updates, pick-start mode is on while no primitives are
						// chosen. The mirrored figures are previewed only while the block is
						// valid, and the preview is cleared otherwise.
						plugin.setPickStartMode(plugin.mediator.getPrimitives().isEmpty());
						if (plugin.mediator.isBlockValid())
						{
							plugin.getListener().updatePreview(plugin.mediator.getMirrorFigures());
						}
						else
						{
							plugin.getListener().clearPreview();
						}
					}
					plugin.getListener().updateHint(plugin.mediator.getCurrentInterestArea() == MirrorBlockMediator.SET_MIRROR_AXIS ? MirrorBlockMediator.SET_MIRROR_AXIS : MirrorBlockMediator.SET_PRIMITIVE_LIST);
				}
			}
		}
	}
}
