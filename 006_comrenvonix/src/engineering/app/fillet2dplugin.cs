/*
 * Collects figures to fillet through the context's fillet mediator. Clicks select figures, adding
 * to the selection when Shift or the listener's multiselect flag is set. initialize fetches and
 * activates the mediator, clears the context selection and attaches an observer. When notified,
 * the observer returns the listener to its default plugin if the mediator is inactive; otherwise
 * it sets pick-start mode from the fillet list and redraws on an UPDATE interest area.
 * Interest-area changes go to the mediator, not to the base plugin.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.renvonix.engineering.client;

namespace com.renvonix.engineering.app
{
/** 
 * Summary description for Fillet2DPlugin.
 */
public sealed class Fillet2DPlugin : SelectionPlugin
{
	public static readonly InterestArea PICK_FILLET_FIGURE = new InterestArea();

	/// <summary>
	/// Set in initMediator; cancel, terminate and setCurrentInterestArea all need initialize to
	/// have run first.
	/// </summary>
	private Fillet2DMediator mediator;
	private MediatorObserver helper;

public Fillet2DPlugin()
{
	// Figures are picked one click at a time, never by lasso.
	enableLassoDragging(false);
}
//=========================================================================
/**
 * @see concurrency.Plugin#cancel()
 */
public void cancel()
{
	mediator.cancel();
}
//=========================================================================
/**
 * @see concurrency.Plugin#click(int, int)
 */
public override void click(int currentX, int currentY)
{	BlockListener listener = getListener();
	Object rollover = listener.rolloverLocation(currentX, currentY);
	if (listener.isControlling() && listener.isShifting())
		listener.pickObjectExtended();
	else
	{	PointUV pointUV = listener.getUnsnappedPoint(currentX, currentY);
		// Extended selection keeps earlier picks, so the select call replaces the selection only
		// when neither Shift nor the multiselect flag applies.
		bool extended =
			(getListener().getMultiselectFalg() || listener.isShifting());
		listener.select(rollover, !extended, pointUV);
	}
}
//=========================================================================
/**
 * @see com.renvonix.engineering.app.SelectionPlugin#getMediator()
 */
public override BlockDefinitionMediator getMediator()
{
	return mediator;
}
//=========================================================================
/**
 * Are we allowed to do select all.
 * @return true if justified, false otherwise.
 */
public override bool isSelectAllAllowed()
{
	// Select-all is refused, so fillet figures can only be added by clicking.
	return false;
}
//=========================================================================
/**
 * @see com.renvonix.engineering.app.SelectionPlugin#getMultiSelect()
 */
public override bool getMultiSelect()
{
	return true;
}
//=========================================================================
/**
 * Return the name of a cursor resource.
 * @return the resource name for a cursor file
 */
public override String getDefaultCursorID()
{
	return "FILLET2D_CURSOR";
}
//=========================================================================
public override void initialize(BlockListener listener)
{	base.initialize(listener, "ACTION_Fillet2DPlugin");
	initMediator();
}
//=========================================================================
/**
 * @see concurrency.Plugin#initHints()
 */
public override void initHints()
{
	BlockListener listener = getListener();
	listener.addHintString(PICK_FILLET_FIGURE, com.renvonix.executive.locale.LString.getLocalizedString("DLG_Fillet2DPlugin_1043"));
	listener.updateHint(PICK_FILLET_FIGURE);
}
//=========================================================================
/**
 * @see concurrency.Plugin#postInitialize()
 */
public override void postInitialize()
{
	// Runs the observer once with the current selection, so pick-start mode matches the mediator
	// when the plugin starts.
	helper.updateMediatorObserver(mediator, mediator.getContext().getPrimitiveSelection());
}
//=========================================================================
/**
 * @see concurrency.Plugin#terminate()
 */
public override void terminate()
{
	mediator.deleteObserver(helper);
	mediator.cancel();
	
	base.terminate();
}
//=========================================================================
/**
 * @see concurrency.Plugin#setCurrentInterestArea(InterestArea)
 */
public override void setCurrentInterestArea(InterestArea currentInterestArea)
{
	// Stored on the mediator, where the observer reads it back to decide whether to redraw.
	mediator.setCurrentInterestArea(currentInterestArea);
}
//=========================================================================
private void initMediator()
{	mediator = getContext().getFillet2DMediator();
	mediator.activate();
	// Clearing the selection starts the fillet with nothing picked.
	getContext().clearSelection();
	helper = new FilletObserver(this, mediator);
}
//=========================================================================
private class FilletObserver : MediatorObserver
{
	private Fillet2DPlugin plugin;

	public FilletObserver(Fillet2DPlugin plugin, Mediator mediator) : base(mediator)
	{	this.plugin = plugin;
	}

	public override void updateMediatorObserver(Mediator mediator, Object argument)
	{ if (!mediator.isActive())
		plugin.getListener().setDefaultPlugin();
	  else {
		// Pick-start mode stays on while no fillet primitives are collected; once the first figure
		// is added, the list is no longer empty and the mode turns off.
		plugin.setPickStartMode(((Fillet2DMediator)mediator).getFilletPrimitives().isEmpty());
		if (mediator.getCurrentInterestArea() == BlockDefinitionMediator.UPDATE) 
			plugin.getListener().updateAll();
	  }
	}
}
}
}
