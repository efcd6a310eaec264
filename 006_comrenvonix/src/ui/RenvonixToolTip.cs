using System;
using com.ms.wfc.ui;

namespace com.renvonix.ui
{
	/// <summary>
	/// A tool tip whose showing its owner can also drive itself: a list shows the text of an item
	/// that is too wide over the item (setPosition, then sendActivationMesg).
	/// </summary>
	public class RenvonixToolTip : ToolTip
	{
		private bool active = true;

		private bool labelToolTip;

		private Rectangle position;

		public RenvonixToolTip()
		{
		}

		public RenvonixToolTip(com.ms.wfc.core.Container container) : base(container)
		{
		}

		public void setActivate(bool value)
		{
			active = value;
			setActive(value);
		}

		/// <summary>Whether the tip stands over the item like a label, rather than below the pointer.</summary>
		public void enableLabelToolTip(bool value)
		{
			labelToolTip = value;
		}

		/// <summary>Where the tip shows next, in screen coordinates.</summary>
		public void setPosition(Rectangle position)
		{
			this.position = position;
		}

		public bool getHandleCreated()
		{
			return true;
		}

		public int getHandle()
		{
			return 0;
		}

		/// <summary>Shows the control's tip at the position (or at the pointer), or hides it.</summary>
		public void sendActivationMesg(bool activate, Control control)
		{
			System.Windows.Forms.Control window = control.getPeer();
			if (!activate || !active)
			{
				getPeer().Hide(window);
				return;
			}
			Point at = position != null && labelToolTip ? new Point(position.x, position.y) : Control.getMousePosition();
			Point client = control.pointToClient(at);
			getPeer().Show(getToolTip(control), window, client.x, client.y);
		}
	}
}
