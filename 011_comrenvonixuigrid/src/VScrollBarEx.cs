/*
 * A vertical scroll bar that hosts a second, docked VScrollBar and forwards its range, step, value
 * and handler methods to that inner bar. Callers reading or setting these members therefore reach
 * the child, not the outer control. The constructor creates the child before any forwarding call
 * can work. onResize keeps the outer width pinned to the system scroll bar width.
 */
using System;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.ms.wfc.util;
namespace com.renvonix.ui.grid
{
	/// <summary>
	/// Summary description for VScrollBarEx.
	/// </summary>
	public class VScrollBarEx : com.ms.wfc.ui.VScrollBar
	{
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.ms.wfc.ui.VScrollBar scrollBar;

		public VScrollBarEx() : base()
		{
			// Docking with FILL makes the child cover the outer bar's whole area, and
			// setNewControls passes it as the single child control.
			scrollBar = new com.ms.wfc.ui.VScrollBar();
			scrollBar.setDock(com.ms.wfc.ui.DockStyle.FILL);
			setNewControls(new com.ms.wfc.ui.Control[] { scrollBar });
		} //VScrollBarEx

		public override void onResize(com.ms.wfc.core.Event e)
		{
			// Comparing first skips setWidth when the width already matches, so a height-only
			// resize leaves width alone and only height follows the layout.
			if (getWidth() != com.ms.wfc.app.SystemInformation.getVertScrollBarWidth())
			{
				setWidth(com.ms.wfc.app.SystemInformation.getVertScrollBarWidth());
			}
			base.onResize(e);
		} //onResize

		public override void addOnScroll(com.ms.wfc.ui.ScrollEventHandler seh)
		{
			// Handlers attach to the child, the bar the user actually drags; removeOnScroll must
			// be given the same handler to detach it.
			scrollBar.addOnScroll(seh);
		} //addOnScroll

		public override void addOnValueChanged(com.ms.wfc.core.EventHandler eh)
		{
			scrollBar.addOnValueChanged(eh);
		} //addOnValueChanged

		public override int getLargeChange()
		{
			return scrollBar.getLargeChange();
		} //getLargeChange

		public override int getMaximum()
		{
			return scrollBar.getMaximum();
		} //getMaximum

		public override int getMinimum()
		{
			return scrollBar.getMinimum();
		} //getMinimum

		public override int getSmallChange()
		{
			return scrollBar.getSmallChange();
		} //getSmallChange

		public override int getValue()
		{
			return scrollBar.getValue();
		} //getValue

		public override void removeOnScroll(com.ms.wfc.ui.ScrollEventHandler seh)
		{
			scrollBar.removeOnScroll(seh);
		} //removeOnScroll

		public override void removeOnValueChanged(com.ms.wfc.core.EventHandler eh)
		{
			scrollBar.removeOnValueChanged(eh);
		} //removeOnValueChanged

		public override void setLargeChange(int value)
		{
			scrollBar.setLargeChange(value);
		} //setLargeChange

		public override void setMaximum(int value)
		{
			scrollBar.setMaximum(value);
		} //setMaximum

		public override void setMinimum(int value)
		{
			scrollBar.setMinimum(value);
		} //setMinimum

		public override void setSmallChange(int value)
		{
			scrollBar.setSmallChange(value);
		} //setSmallChange

		public override void setValue(int value)
		{
			scrollBar.setValue(value);
		} //setValue

	[com.ms.vjsharp.cor.JavaFlags(41)]
	public class ClassInfo : com.ms.wfc.ui.VScrollBar.ClassInfo
	{
		} //class ClassInfo
	} //class VScrollBarEx
}
