/*
 * Defines a flat check box styled as a colored bar, with bold text and a background brush and pen.
 * The constructors chain down to the one taking a font size; the parameterless and four-argument
 * forms end up with size 11. Null colors keep the built-in defaults. The setters update the stored
 * colors or images, and dispose releases the brush and pen after the base control.
 */
using System;
using System.Runtime.InteropServices;
using com.ms.win32;
using com.ms.wfc.data;
using com.ms.wfc.io;
using com.ms.wfc.ui;
using com.ms.wfc.core;

using com.renvonix.executive.locale;

namespace com.renvonix.ui {
	public class CheckBarControl: FlatCheckBox {
		/// <summary>
		/// Defaults apply wherever the constructor receives null for the matching color.
		/// </summary>
		private Color browseTextColor = new Color(0, 0, 128);
		private Color textColor = new Color(255,255,255);
		private Color backgroundColor = new Color(140, 170, 230);
		private Brush backgroundBrush;
		private Pen backgroundPen;
		private ImageList images;
		private int openIconIndex, closedIconIndex;

		//*********************************************************************
		public CheckBarControl(): this(null, null, null, null) {
		}

		//*********************************************************************
		public CheckBarControl(Color textColor, Color browseTextColor,
			Color backgroundColor, ImageList images): this(11, textColor, browseTextColor, backgroundColor, images) {
		}

		//*********************************************************************
		public CheckBarControl(float size, Color textColor, Color browseTextColor,
			Color backgroundColor, ImageList images): base() {

			// Built from the default background first, so a brush and pen exist even when no
			// background color is passed.
			backgroundBrush = new Brush(this.backgroundColor);
			backgroundPen = new Pen(this.backgroundColor);
			openIconIndex = closedIconIndex = -1;

			if (textColor != null)
				this.textColor = textColor;

			if (browseTextColor != null)
				this.browseTextColor = browseTextColor;

			// A supplied background replaces the default colour, and new brush and pen objects are
			// created from it.
			if (backgroundColor != null) {
				this.backgroundColor = backgroundColor;
				setBackColor(backgroundColor);
				backgroundBrush = new Brush(backgroundColor);
				backgroundPen = new Pen(backgroundColor);
				invalidate();
			}

			// The image list and folder icon indexes come from localized resources regardless of
			// the images argument.
			this.images = LImageList.getLocalizedImageList("REPOSITORY_ICONS");
			openIconIndex = LInteger.getLocalizedInteger("REPO_UI_FOLDER_OPEN_ICON");
			closedIconIndex = LInteger.getLocalizedInteger("REPO_UI_FOLDER_CLOSED_ICON");
			// The size parameter becomes the font size, so the chained constructors give 11.
			setFont(new Font("MS Sans Serif", size, 2, FontWeight.BOLD, false, false, false, CharacterSet.DEFAULT, 0));
			setForeColor(textColor);
		}

		//*********************************************************************
		public override void dispose() {
			// Exceptions from the base dispose are swallowed so that the brush and pen are still
			// released.
			try { base.dispose(); } catch(Exception exc) { }

			if (backgroundBrush != null)
				backgroundBrush.dispose();
			if (backgroundPen != null)
				backgroundPen.dispose();
		}

		//*********************************************************************
		public virtual void setBackgroundColor(Color color) {
			// Calls invalidate so the control repaints with the new back colour.
			backgroundColor = color;
			setBackColor(color);
			invalidate();
		}

		//*********************************************************************
		public virtual void setBrowseTextColor(Color color) {
			browseTextColor = color;
		}

		//*********************************************************************
		public virtual void setCommandHandler(com.ms.wfc.core.EventHandler eventHandler) {
			// Each call adds another click handler rather than replacing earlier ones.
			this.addOnClick(eventHandler);
		}

		//*********************************************************************
		public virtual void setImages(ImageList images) {
			this.images = images;
		}

		//*********************************************************************
		public virtual void setTextColor(Color color) {
			textColor = color;
		}
	}
}
