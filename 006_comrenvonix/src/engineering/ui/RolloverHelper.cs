/*
 * Tracks what the mouse is over in a scene and turns it into a cursor, cursor text and a status
 * hint. A rollover arrives as a screen location, an object or a reset. Each one ends in
 * implementRollover, which asks the registered cursor sponsors for a cursor, lets the scene
 * builder's context react to the object, and then applies hints through the current listener and
 * browser. setSceneBuilder must be called before any rollover or hint method, since they all go
 * through the builder's canvas or context.
 */
using System;
using com.ms.wfc.ui;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

using com.renvonix.utils;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.executive.locale;

using Long = java.lang.Long;

namespace com.renvonix.engineering.ui
{
	public sealed partial class RolloverHelper
	{
		private SceneBuilder builder;

		private static readonly String ROLLOVER_TEXT_ID = "rolloverText";

		private  SponsoredFactory rolloverCursorFactory = new SponsoredFactory();
		/// <summary>
		/// A value of -1 means the rollover did not come from a screen location; rolloverObject
		/// sets both back to -1.
		/// </summary>
		private  int rolloverX = -1;
		private  int rolloverY = -1;
		private  Cursor defaultCursor;
		private  Cursor invalidSelectionCursor;
		private  StandardBrowser browser;
		private  Object lastObject = null;
		/// <summary>
		/// When set, implementRollover skips a call whose object is the same reference as the
		/// previous one, which is remembered in lastObject.
		/// </summary>
		private  bool isComparingRollover = false;
		private  bool isEditingContext = false;

		private SceneListener currentListener;

		public RolloverHelper(Cursor defaultCursor)
		{
			this.defaultCursor = defaultCursor;
			invalidSelectionCursor = (Cursor) LImage.getLocalizedImage("INVALID_SELECTION_CURSOR");
		}


		/// <summary>
		/// Falls back to the default cursor when no sponsor yields one for the object.
		/// </summary>
		public Cursor getCursor(Object object_Renamed)
		{
			Cursor cursor = this.implementGetCursor(object_Renamed);
			return cursor != null ? cursor : this.defaultCursor;
		}


		public Cursor getDefaultCursor()
		{
			return this.defaultCursor;
		}


		public int getRolloverX()
		{
			return this.rolloverX;
		}


		public int getRolloverY()
		{
			return this.rolloverY;
		}


		public bool getIsEditingContext()
		{
			return this.isEditingContext;
		}


		public void  registerCursorSponsor(FactorySponsor sponsor)
		{
			this.rolloverCursorFactory.registerSponsor(sponsor);
		}


		public void  removeCursorSponsor(FactorySponsor sponsor)
		{
			this.rolloverCursorFactory.removeSponsor(sponsor);
		}


		public void  resetRollover()
		{
			RolloverHelper me = this;
			
			me.implementRollover(null);
		}


		public void  rolloverObject(Object rolloverObject)
		{
			RolloverHelper me = this;
			
			this.rolloverX = -1;
			this.rolloverY = -1;
			
			me.implementRollover(rolloverObject);
		}


		public void  rolloverLocation(int currentX, int currentY)
		{
			bool findBestView = true;
			this.rolloverLocation(currentX, currentY, findBestView);
		}


		public void  rolloverLocation(int currentX, int currentY, bool findBestView)
		{
			RolloverHelper me = this;
			
			GeometryCanvas canvas = this.builder.getCanvas();
			bool metering = canvas.isMetering();
			// When the canvas is metering, the time spent finding the object is shown in
			// milliseconds in the bottom-left status text under the rollover text id.
			long start = metering ? java.lang.System.currentTimeMillis() : 0;
			
			rolloverX = currentX;
			rolloverY = currentY;
			
			me.implementRollover(this.builder.findBestObject(rolloverX, rolloverY, findBestView));
			
			if (metering)
			{
				long delta = java.lang.System.currentTimeMillis() - start;
				canvas.setStatusText(RolloverHelper.ROLLOVER_TEXT_ID, GeometryCanvas.STATUS_BOTTOM_LEFT, 30, GeometryCanvas.STATUS_MODE_TEXT_ONLY, this.builder.getColorScheme().getColor(GeometryCanvas.STATUS_COLOR), -1, StringImpl.createString(LString.getLocalizedString("RENVONIX_PICK_", new Long(delta))));
			}
		}


		public void  setBrowser(StandardBrowser browser)
		{
			this.browser = browser;
		}


		public void  setDefaultCursor(Cursor defaultCursor)
		{
			this.defaultCursor = defaultCursor;
		}


		public void  setCurrentListener(SceneListener listener)
		{
			this.currentListener = listener;
		}


		public void  setRolloverX(int rolloverX)
		{
			this.rolloverX = rolloverX;
		}


		public void  setRolloverY(int rolloverY)
		{
			this.rolloverY = rolloverY;
		}


		public void  setSceneBuilder(SceneBuilder builder)
		{
			this.builder = builder;
			
			// The rollover status text is shown only while the canvas is metering.
			builder.getCanvas().setShowStatusText(RolloverHelper.ROLLOVER_TEXT_ID, builder.getCanvas().isMetering());
		}


		public Cursor implementGetCursor(Object object_Renamed)
		{
			// The sponsors give the cursor images of the resources, which become cursors here.
			Object cursor = this.rolloverCursorFactory.newPossibleInstance(object_Renamed);
			return cursor is com.ms.wfc.ui.Image ? (Cursor)(com.ms.wfc.ui.Image)cursor : (Cursor)cursor;
		}


		public void  resetRolloverHints()
		{
			if (this.currentListener != null)
				this.currentListener.updateHint();

			this.builder.getCanvas().setCursorText("");
		}


		public void  setRolloverHints(Cursor cursor, Object object_Renamed)
		{
			// Without a listener the status is ROLLOVER_DEFAULT, which only sets the cursor. The
			// comparison is by reference, so a listener must return that exact instance to take
			// this plain path.
			RolloverStatus status = null;

			if (this.currentListener != null)
				status = this.currentListener.updateRolloverStatus(object_Renamed);
			else
				status = com.renvonix.engineering.ui.SceneListener.ROLLOVER_DEFAULT;

			if (status == com.renvonix.engineering.ui.SceneListener.ROLLOVER_DEFAULT)
			{
				this.builder.getCanvas().setCursor(cursor);
				return;
			}

			String cursorHint = status.getCursorHint();
			String statusHint = status.getStatusHint();
			if (statusHint == null)
			{
				if (this.currentListener != null)
					this.currentListener.updateHint();
				else
					statusHint = "";
			}

			if (this.browser != null)
				this.browser.setHint(statusHint);

			this.builder.getCanvas().setCursorText(cursor, cursorHint);
		}


		public void  setCompareRollover(bool flag)
		{
			this.isComparingRollover = flag;
			// Clearing lastObject ensures the first rollover after a mode change is never skipped
			// as a repeat.
			this.lastObject = null;
		}


		private void  implementRollover(Object object_Renamed)
		{
			if (this.isComparingRollover)
			{
				if ((object_Renamed == this.lastObject))
					return ;
			
				this.lastObject = object_Renamed;
			}

			// An object for which no sponsor gives a cursor is treated as nothing: the context
			// rolls over null and the default cursor is used.
			Cursor cursor = this.implementGetCursor(object_Renamed);
			if (cursor == null)
			{
				cursor = this.defaultCursor;
				object_Renamed = null;
			}

			Object result = null;
			try
			{
				// isEditingContext is true only while the context handles the rollover; the
				// finally block clears it even if rollover throws.
				this.isEditingContext = true;
				result = this.builder.getContext().rollover(object_Renamed);
			}
			finally
			{
				this.isEditingContext = false;
			}

			// A null result from the context also falls back to the default cursor, but the hints
			// are still computed for the object.
			if (result == null)
			{
				cursor = this.defaultCursor;
			}

			this.setRolloverHints(cursor, object_Renamed);
		}


		public void  cleartRolloverObject()
		{
			this.lastObject = null;
		}


		[JavaFlags(0x408005)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public new Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}


		[JavaFlags(0x408001)]
		public override String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
