/*
 * Defines a 24x24 flat check box that shows an icon from an image list and can carry a tooltip and
 * a caption label. Setting an image index loads the icon from the list and sends it to the native
 * button. Focus changes switch the linked caption label between bold and normal fonts. Mouse enter
 * and leave turn the tooltip on and off. dispose releases the tooltip before the base control.
 */
using com.renvonix.executive.locale;
using com.ms.win32;
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.ui {
	public class CheckBoxButton: FlatCheckBox {
		/// <summary>
		/// Designer metadata; it adds a dialogResult property, described with Form as the declaring
		/// type, to the inherited property list.
		/// </summary>
		public new class ClassInfo: FlatCheckBox.ClassInfo {
			public static readonly PropertyInfo dialogResult =
				new PropertyInfo(java.lang.Class.FromType(typeof(Form)), "dialogResult", java.lang.Class.FromType(typeof(DialogResult)));

			public override void getEvents(IEvents events) {
				base.getEvents(events);
			}

			public override void getProperties(IProperties props) {
				base.getProperties(props);
				props.add(dialogResult);
			}
		}

		/// <summary>
		/// Window message sent to the native button to assign its image.
		/// </summary>
		private const int BM_SETIMAGE = 247;

		private ImageList imageList;
		private int index;
		private Icon icon;
		private FlatLabel captionLabel;
		private RenvonixToolTip tooltip;

		//*********************************************************************
		public CheckBoxButton(): base() {
			index = -1;
			icon = null;

			// The initial size is applied with layout suspended, and layout is resumed and
			// performed even if setSize throws.
			suspendLayout();
			try {
				this.setSize(24, 24);
			} finally {
				resumeLayout(true);
			}
		}

		//*********************************************************************
		public virtual void removeToolTip() {
			if (tooltip != null) {
				tooltip.dispose();
				tooltip = null;
			}
		}

		//*********************************************************************
		public virtual void setToolTip(string toolText) {
			// The tooltip is created lazily with zero delays and shown even when the form is
			// inactive; later calls reuse it.
			if (tooltip == null) {
				tooltip = new RenvonixToolTip();
				tooltip.setAutomaticDelay(0);
				tooltip.setAutoPopDelay(0);
				tooltip.setReshowDelay(0);
				tooltip.setShowAlways(true);
			}
			// Replaces the text of an existing tooltip.
			tooltip.setToolTip(this, toolText);
		}

		//*********************************************************************
		public override void dispose() {
			// The references are dropped before the base dispose; only the tooltip is actively
			// disposed here.
			imageList = null;
			icon = null;

			if (tooltip != null) 
				tooltip.dispose();
			tooltip = null;

			base.dispose();
		}

		//*********************************************************************
		public virtual void setCaptionLabel(FlatLabel label) {
			this.captionLabel = label;
		}

		//*********************************************************************
		public virtual void setImageAlign(int val) {
		}

		//*********************************************************************
		public virtual void setImageList(ImageList list) {
			imageList = list;
		}

		//*********************************************************************
		public virtual void setImageIndex(int val) {
			// An index of -1 stores the value and sends nothing. Otherwise an image list must be
			// set, and the first loaded icon is kept and reused on later calls.
			index = val;
			if (index != -1) {
				if(icon == null)
					icon = imageList.getIcon(index);
				// Hands the icon handle to the native control, so the window handle is created if
				// it does not exist yet.
				User32.SendMessage(getHandle(), BM_SETIMAGE, 1, icon.getHandle());
			}
		}

		//*********************************************************************
		public override CreateParams getCreateParams() {
			CreateParams createParams = base.getCreateParams();
			// Adds extra button style bits to the inherited creation parameters.
			createParams.style |= 4096 + 64;

			return createParams;
		}

		//*********************************************************************
		public override void onGotFocus(Event @event) {
			// The associated caption label is bolded while this button has focus and reset to
			// normal on focus loss.
			base.onGotFocus(@event);
			if (captionLabel != null)
				captionLabel.setFont(StandardPage.BOLD_FONT);
		}

		//*********************************************************************
		public override void onLostFocus(Event @event) {
			base.onLostFocus(@event);
			if (captionLabel != null)
				captionLabel.setFont(StandardPage.NORMAL_FONT);
		}

		//*********************************************************************
		public override void onMouseEnter(Event @event) {
			base.onMouseEnter(@event);
			// The tooltip is active only while the mouse is over the button.
			if (tooltip != null) {
				tooltip.setActivate(true);
			}
		}

		//*********************************************************************
		public override void onMouseLeave(Event @event) {
			base.onMouseLeave(@event);
			if (tooltip != null) {
				tooltip.setActivate(false);
			}
		}
	} //End public class CheckBoxButton
} //End namespace com.renvonix.ui
