/*
 * Remembers each dialog's origin and, for sizable borders, its size in the user profile. On handle
 * creation the shared static tables are loaded once from the profile and any saved origin and size
 * are applied; moves and resizes then update the entry for the window's Text in place, and dispose
 * writes the tables back. An entry whose checksum differs from the current configuration is
 * replaced by a centered default. Nothing is read or saved until ClientContext reports its class
 * initialized.
 */
using System;
using com.renvonix.client;
using com.renvonix.utils;
using com.ms.vjsharp.util;
using com.ms.wfc.ui;
using DrawingPoint = System.Drawing.Point;
using DrawingRectangle = System.Drawing.Rectangle;
using DrawingSize = System.Drawing.Size;
using MonitorPoint = com.ms.wfc.ui.Point;
using MonitorRectangle = com.ms.wfc.ui.Rectangle;
using WindowsFormsForm = System.Windows.Forms.Form;
using WindowsFormsFormBorderStyle = System.Windows.Forms.FormBorderStyle;
using WindowsFormsSizeType = System.Windows.Forms.SizeType;
using WindowsFormsSystemInformation = System.Windows.Forms.SystemInformation;
using java.util;

namespace com.renvonix.ui
{
	/// <summary>
	/// Form base class that saves each dialog's position and, for sizable borders, its size
	/// in the user profile. Entries are keyed by window Text, so dialogs with the same caption
	/// share one entry.
	/// </summary>
	public class StdWindowsForm : WindowsFormsForm
	{
		/// <summary>
		/// Divisors applied in onResize; at 1 the stored width and height equal the pixel bounds.
		/// </summary>
		private static readonly double logicalScaleX = 1d;
		private static readonly double logicalScaleY = 1d;
		/// <summary>
		/// Static, so all forms share one table keyed by window Text; it is filled from the profile
		/// by the first onCreateHandle that finds it null.
		/// </summary>
		private static Hashtable dialogPositions;
		private static Hashtable dialogSizes;
		/// <summary>
		/// Set only in onCreateHandle, so dispose saves sizes only for forms whose handle was
		/// created with a sizable border.
		/// </summary>
		private bool isResizable;
		private bool ignorePlacement;

		/// <summary>
		/// Because the tables are static, saving from any one form writes every dialog's entries;
		/// positions are skipped when this form ignores placement.
		/// </summary>
		public virtual void dispose()
		{
			if (ClientContext.isClassInitialized())
			{
				Profile userProfile = ClientContext.getSingleton().getUserProfile();
				if (userProfile != null)
				{
					if ((!ignorePlacement) && (dialogPositions != null))
					{
						userProfile.setValue("dialogPositions", dialogPositions);
					}

					if (isResizable && (dialogSizes != null))
					{
						userProfile.setValue("dialogSize", dialogSizes);
					}
				}
			}
		}

		public virtual void setIgnorePlacement(bool ignorePlacement)
		{
			this.ignorePlacement = ignorePlacement;
		}

		public virtual void onCreateHandle(System.Object sender, System.EventArgs e)
		{
			if (FormBorderStyle.Equals(WindowsFormsFormBorderStyle.SizableToolWindow) || FormBorderStyle.Equals(WindowsFormsFormBorderStyle.Sizable))
			{
				isResizable = true;
			}

			// With ignorePlacement the form is centered and no saved position is read or created,
			// though a sizable form still restores its size.
			if (ignorePlacement)
			{
				centerToScreen();
			}

			if (ClientContext.isClassInitialized())
			{
				if (!ignorePlacement)
				{
					if (dialogPositions == null)
					{
						Profile profile = ClientContext.getSingleton().getUserProfile();
						if (profile != null)
						{
							dialogPositions = (Hashtable)profile.getValue("dialogPositions");
						}

						// A missing profile or stored value leaves an empty table rather than
						// null, so getDialogPosition can use it directly.
						if (dialogPositions == null)
						{
							dialogPositions = new Hashtable();
						}
					}

					DrawingPoint point = getDialogPosition();
					// An origin of exactly (0,0) counts as empty, so it is not applied and the
					// form keeps its current Location.
					if (!point.IsEmpty)
					{
						Location = new DrawingPoint(point.X, point.Y);
					}
				}

				if (isResizable)
				{
					if (dialogSizes == null)
					{
						Profile profile = ClientContext.getSingleton().getUserProfile();
						if (profile != null)
						{
							dialogSizes = (Hashtable)profile.getValue("dialogSize");
						}

						if (dialogSizes == null)
						{
							dialogSizes = new Hashtable();
						}
					}

					DrawingRectangle rectangle = getDialogSize();
					if (!rectangle.IsEmpty)
					{
						Size = new DrawingSize(rectangle.Width, rectangle.Height);
					}
				}
			}
		}

		/// <summary>
		/// Only updates an entry that already exists; entries are created by getDialogPosition
		/// during onCreateHandle, and hidden forms are not recorded.
		/// </summary>
		public virtual void onMove(System.Object sender, System.EventArgs e)
		{
			if (ClientContext.isClassInitialized() && Visible && (dialogPositions != null))
			{
				DrawingPoint logicalOrigin = Location;
				DialogPosition dialogSize = (DialogPosition)dialogPositions.get(Text);
				if (dialogSize != null)
				{
					dialogSize.setX(logicalOrigin.X);
					dialogSize.setY(logicalOrigin.Y);
				}
			}
		}

		public virtual void onResize(System.Object sender, System.EventArgs e)
		{
			if (Visible && ClientContext.isClassInitialized() && (dialogSizes != null))
			{
				DrawingRectangle bounds = Bounds;
				DialogPosition dialogSize = (DialogPosition)dialogSizes.get(Text);
				if (dialogSize != null)
				{
					dialogSize.setWidth(Utilities.doubleToInt(bounds.Width / logicalScaleX));
					dialogSize.setHeight(Utilities.doubleToInt(bounds.Height / logicalScaleY));
				}
			}
		}

		/// <summary>
		/// Centers on screen, then clamps to the primary monitor: an 800-wide form at X 400 on a
		/// 1024-wide screen gives 400+800&gt;1024, so X becomes 224.
		/// </summary>
		public virtual void centerToScreen()
		{
			CenterToScreen();
			DrawingPoint location = Location;
			DrawingPoint size = new DrawingPoint(Size);

			DrawingPoint screenSize = new DrawingPoint(WindowsFormsSystemInformation.PrimaryMonitorSize);

			if (location.X + size.X > screenSize.X)
			{
				location.X = screenSize.X - size.X;
			}

			// Runs after the right-edge clamp, so a form wider than the screen is pinned at 0 and
			// its left edge stays visible.
			if (location.X < 0)
			{
				location.X = 0;
			}

			if (location.Y + size.Y > screenSize.Y)
			{
				location.Y = screenSize.Y - size.Y;
			}

			if (location.Y < 0)
			{
				location.Y = 0;
			}

			Location = location;
		}

		/// <summary>
		/// Returns the saved origin for this Text; with no entry it centers the form and stores
		/// that centered origin as the new entry.
		/// </summary>
		private DrawingPoint getDialogPosition()
		{
			DrawingPoint location = new DrawingPoint(0, 0);

			DialogPosition position = (DialogPosition)dialogPositions.get(Text);
			if (position == null)
			{
				centerToScreen();
				DrawingPoint point = Location;
				MonitorPoint site = new MonitorPoint(point.X, point.Y);
				position = new DialogPosition(site);
				dialogPositions.put(Text, position);
				position = (DialogPosition)dialogPositions.get(Text);
				location.X = position.getX();
				location.Y = position.getY();
			}
			else
			{
				// A checksum that differs from the current configuration means the entry was saved
				// under another configuration, so it is dropped and replaced by a freshly centered
				// one.
				if (position.getCheckSum() != DialogPosition.currentConfigurationCheckSum())
				{
					dialogPositions.remove(Text);
					centerToScreen();
					DrawingPoint point = Location;
					MonitorPoint site = new MonitorPoint(point.X, point.Y);
					position = new DialogPosition(site);
					dialogPositions.put(Text, position);
				}

				location.X = position.getX();
				location.Y = position.getY();
			}

			return location;
		}

		/// <summary>
		/// Starts from the current Bounds; a missing entry is built from those bounds and the
		/// bounds are returned as is, while a stale one is rebuilt from them before its width and
		/// height are read back.
		/// </summary>
		private DrawingRectangle getDialogSize()
		{
			DrawingRectangle rectangle = Bounds;

			DialogPosition size = (DialogPosition)dialogSizes.get(Text);
			if (size == null)
			{
				size = new DialogPosition(new MonitorRectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height));
				dialogSizes.put(Text, size);
			}
			else
			{
				if (size.getCheckSum() != DialogPosition.currentConfigurationCheckSum())
				{
					dialogSizes.remove(Text);
					size = new DialogPosition(new MonitorRectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height));
					dialogSizes.put(Text, size);
				}

				rectangle.Width = size.getWidth();
				rectangle.Height = size.getHeight();
			}

			return rectangle;
		}

		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
