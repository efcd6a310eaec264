/*
 * Extends a 2D figure up to another figure through the context's extend mediator. On each mouse
 * move the mediator checks the figure under the cursor, and when it can commit, a dashed preview
 * of the lengthened line, circular arc or elliptical arc is shown. A click first runs the
 * listener's selection, then repeats the check and either commits the extension or falls back to
 * the base click and a fresh preview. initialize must run before the other methods, because it
 * fetches, activates and observes the mediator; terminate detaches the observer and cancels the
 * mediator.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.renvonix.executive.locale;
using com.renvonix.engineering.client;
using com.renvonix.net.collaboration;

namespace com.renvonix.engineering.app
{
/** 
 * Summary description for ExtendPlugin.
 */
public sealed class ExtendPlugin : BlockDefinitionPlugin
{
	/// <summary>
	/// Hint area shown while no extendable figure is under the cursor.
	/// </summary>
	public static InterestArea PICK_EXTEND_FIGURE = new InterestArea();
	/// <summary>
	/// Hint area shown once a preview exists and a click would commit the extension.
	/// </summary>
	public static InterestArea PICK_CLICKEXTEND_FIGURE = new InterestArea();
	/// <summary>
	/// Set only by initMediator, so every method that uses it needs initialize to have run first.
	/// </summary>
	private ExtendMediator mediator;
	private MediatorObserver helper;
	/// <summary>
	/// Holds the figure from the latest committable check; it is replaced only when the source is a
	/// line, circular arc or elliptical arc.
	/// </summary>
	private FigureUV previewFigure;
//=========================================================================
/**
 * Return the name of a cursor resource.
 * @return the resource name for a cursor file
 */
public override String getDefaultCursorID()
{
	return "EXTEND_CURSOR";
}
//=========================================================================
/**
 * @see concurrency.Plugin#click(int, int)
 */
public override void click(int currentX, int currentY)
{
	BlockListener listener = getListener();
	Object rollover = listener.rolloverLocation(currentX, currentY);
	// Ctrl+Shift performs an extended pick; otherwise the rollover object is selected, replacing
	// the selection unless Shift is held.
	if (listener.isControlling() && listener.isShifting())
		listener.pickObjectExtended();
	else
		listener.select(rollover, !listener.isShifting(),
				listener.getUnsnappedPoint(currentX, currentY));

	// After selection, the figure under the cursor is checked again; if the mediator cannot
	// commit, the base click runs and the preview is rebuilt at the same point.
	IBlockPrimitive primitive = getListener().findFirstDisplayPrimitive(currentX, currentY);
	if (primitive != null)
	{
		mediator.checkExtension(primitive, getListener().getPoint(currentX, currentY));
		if (mediator.canCommit())
		{
			mediator.commit();
		}
		else
		{
			base.click(currentX, currentY);
			updateMoveLocation(currentX, currentY);
		}
	}
}
//=========================================================================
/**
 * @see com.renvonix.engineering.app.BlockDefinitionPlugin#initialize(BlockListener)
 */
public override void initialize(BlockListener listener)
{
	base.initialize(listener, "ACTION_ExtendPlugin");
	initMediator();
}
//=========================================================================
/**
 * @see concurrency.Plugin#initHints()
 */
public override void initHints()
{
	base.initHints();
	BlockListener listener = getListener();
	listener.addHintString(PICK_EXTEND_FIGURE, LString.getLocalizedString("DLG_ExtendPlugin_1038"));
	listener.addHintString(PICK_CLICKEXTEND_FIGURE, LString.getLocalizedString("DLG_ExtendPlugin_1039"));
	listener.updateHint(PICK_EXTEND_FIGURE);
}
//=========================================================================
/**
 * @see concurrency.Plugin#postInitialize()
 */
public override void postInitialize()
{
	// Passes the current primitive selection to the observer straight away instead of waiting for
	// a mediator notification.
	helper.updateMediatorObserver(mediator, mediator.getContext().getPrimitiveSelection());
	getListener().updateHint(PICK_EXTEND_FIGURE);
}
//=========================================================================
/**
 * @see com.renvonix.engineering.app.BlockDefinitionPlugin#terminate()
 */
public override void terminate()
{
	// The observer is detached before the mediator is cancelled, then the base plugin terminates.
	mediator.deleteObserver(helper);
	mediator.cancel();
	base.terminate();
}
//=========================================================================
/**
 * @see concurrency.Plugin#updateMoveLocation(int, int)
 */
public override void updateMoveLocation(int currentX, int currentY)
{
	BlockListener listener = getListener();
	IBlockPrimitive primitive = listener.findFirstDisplayPrimitive(currentX, currentY);
	if (primitive != null)
	{
		// A primitive with no primary reference figure first gets its adjacent ends connected
		// through the session's busy-body context before it is checked.
		if (primitive.getPrimaryReferenceFigure() == null)
                    getSession().connectAdjacentEnds(primitive,
                    getContext().getEngineeringSession().getBusyBodyContext(), true);

		mediator.checkExtension(primitive, listener.getPoint(currentX, currentY));
		if (mediator.canCommit())
		{
			FigureUV source = mediator.getSourcePrimitive().getFigure();
			PointUV intersection = mediator.getIntersection();
			// An indicator of 1 moves the start to the intersection; any other value moves the
			// end. Example: line (0,0)-(5,0) with intersection (8,0) and indicator 2 gives preview
			// (0,0)-(8,0).
			int indicator = mediator.getIndicator();
			if (source is LineUV)
			{
				previewFigure = new LineUV(indicator != 1 ? source.getStart() : intersection,
						indicator != 1 ? intersection : source.getEnd());
			}
			else if (source is CircularArcUV)
			{
				CircularArcUV arc = (CircularArcUV)source;
				PointUV start = indicator != 1 ? arc.getStart() : intersection;
				PointUV end = indicator != 1 ? intersection : arc.getEnd();
				// Center and rotation sense stay the same, so only one arc endpoint moves.
				previewFigure = new CircularArcUV(arc.getCenter(), start, end, arc.isRightHandRule());
			}
			else if (source is EllipticalArcUV)
			{
				EllipticalArcUV arc = (EllipticalArcUV)source;
				PointUV start = indicator != 1 ? arc.getStart() : intersection;
				PointUV end = indicator != 1 ? intersection : arc.getEnd();
				previewFigure = new EllipticalArcUV(arc.getCenter(), arc.getMajorRadiusPoint(),
						arc.getMinorRadiusPoint(), start, end, arc.isRightHandRule());
			}
			// The hint and preview change only when both preview ends exist.
			if (previewFigure.getEnd() != null && previewFigure.getStart() != null)
			{
				listener.updateHint(PICK_CLICKEXTEND_FIGURE);
				listener.updatePreview(getPreviewDashedSymbol(previewFigure));
			}
		}
	}
	else
	{
		// With no figure under the cursor, the hint resets and the preview is cleared.
		listener.updateHint(PICK_EXTEND_FIGURE);
		listener.updatePreview((Sequence)null);
	}
}
//=========================================================================
private void initMediator()
{
	mediator = getContext().getExtendMediator();
	mediator.activate();
	helper = new ExtendObserver(this, mediator);
}
//=========================================================================
private class ExtendObserver : MediatorObserver
{
	private ExtendPlugin plugin;

	public ExtendObserver(ExtendPlugin plugin, Mediator mediator) : base(mediator)
	{
		this.plugin = plugin;
	}

	public override void updateMediatorObserver(Mediator mediator, Object argument)
	{
		BlockListener listener = plugin.getListener();
		// Only reacts when the mediator is inactive and the plugin still has a listener.
		if (!mediator.isActive() && listener != null)
		{
			listener.clearPreview();
			listener.updateAll();
		}
	}
}
}
}
