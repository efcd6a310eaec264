/*
 * Exposes a drawing sheet viewer's selection filter to automation clients as boolean properties,
 * each tied to one integer mask. Every getter reads the viewer's current filter value and every
 * setter writes a changed value back. Views, Parts and Segments are kept mutually exclusive:
 * turning one on switches the other two off, and turning one off switches another on, so one of
 * them stays selected. The remaining properties toggle their own mask independently. All viewer
 * errors are wrapped and passed to the shared ExceptionMap handler.
 */
using System;
using com.ms.vjsharp.lang;
using ValreVo;
using com.renvonix.drawing;
using com.renvonix.engineering.ui;
using com.renvonix.topology;
using com.renvonix.drawing.ui;
using com.renvonix.drawing.app;

namespace com.renvonix.automation
{

	/**
	 * The Class RenvonixDrawingSelectionFilter
	 */
	[com.ms.vjsharp.cor.JavaInterfaces("1;ValreVo/IADDrawingSelectionFilter;")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class RenvonixDrawingSelectionFilter : ValreVo.IADDrawingSelectionFilter
	{
		private RenvonixDrawingSession ownerSession;
		/// <summary>
		/// The viewer is fetched once, in the constructor, from the session's browser. This object
		/// keeps addressing that viewer for its whole lifetime.
		/// </summary>
		private SheetViewer viewer;

		public RenvonixDrawingSelectionFilter(RenvonixDrawingSession drawingSession)
		{
			ownerSession = drawingSession;
			viewer = ((DrawingBrowser) drawingSession.getBrowswerForCurrentSession()).getActiveSheetViewer();
		}

		public virtual bool get_Views()
		{
			return getFilter(2);
		}

		public virtual void set_Views(bool value)
		{
			// Nothing is written when the requested state already holds, so redundant calls leave
			// the viewer alone.
			if (value != (get_Views()))
			{
				if (value)
				{
					// Enabling Views also clears the Segments and Parts masks, which keeps the
					// three choices exclusive.
					int[] enable = new int[] { 2 };
					int[] disable = new int[] { 25216, 4 };
					setFilters(enable, disable);
				}
				else
				{
					// Views cannot simply be cleared; Segments is selected instead.
					// set_Segments(true) does not call back into this method, so there is no loop.
					set_Segments(true);
				}
			}
		}

		public virtual bool get_Parts()
		{
			return getFilter(4);
		}

		public virtual void set_Parts(bool value)
		{
			if (value != (get_Parts()))
			{
				if (value)
				{
					int[] enable = new int[] { 4 };
					int[] disable = new int[] { 25216, 2 };
					setFilters(enable, disable);
				}
				else
				{
					set_Segments(true);
				}
			}
		}

		public virtual bool get_Segments()
		{
			return getFilter(25216);
		}

		public virtual void set_Segments(bool value)
		{
			if (value != (get_Segments()))
			{
				if (value)
				{
					int[] enable = new int[] { 25216 };
					int[] disable = new int[] { 4, 2 };
					setFilters(enable, disable);
				}
				else
				{
					// Clearing Segments selects Views. Clearing Views or Parts selects Segments.
					set_Views(true);
				}
			}
		}

		public virtual bool get_Sketches2D()
		{
			return getFilter(2048);
		}

		public virtual void set_Sketches2D(bool value)
		{
			// These properties change only their own mask and leave every other bit untouched.
			setFilter(value, 2048);
		}

		public virtual bool get_Vertices()
		{
			return getFilter(1024);
		}

		public virtual void set_Vertices(bool value)
		{
			setFilter(value, 1024);
		}

		public virtual bool get_Dimensions()
		{
			return getFilter(256);
		}

		public virtual void set_Dimensions(bool value)
		{
			setFilter(value, 256);
		}

		public virtual bool get_Annotations()
		{
			return getFilter(16);
		}

		public virtual void set_Annotations(bool value)
		{
			setFilter(value, 16);
		}

		public virtual bool get_Redlines()
		{
			return getFilter(32);
		}

		public virtual void set_Redlines(bool value)
		{
			setFilter(value, 32);
		}

		private bool getFilter(int ID)
		{
			try
			{
				int filter = viewer.getSelectionFilter();
				// The result is true if any bit of the mask is set in the filter, not only if all
				// of them are.
				return (ID & filter) > 0;
			}
			catch (Exception e)
			{
				java.lang.Throwable ex = ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(ex);
			}
			// This is reached only when the handler returns instead of throwing, so a failed read
			// reports false.
			return false;
		}

		private void setFilter(bool state, int ID)
		{
			try
			{
				int originalValue = viewer.getSelectionFilter();
				// The mask is flipped only when its state differs from the request. Example:
				// filter 48, ID 16, state false gives 48 ^ 16 = 32.
				if (state != ((ID & originalValue) > 0))
				{
					originalValue ^= ID;
                    viewer.setSelectionFilter(originalValue);
				}
			}
			catch (Exception e)
			{
				java.lang.Throwable ex = ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(ex);
			}
		}

		private void setFilters(int[] enable, int[] disable)
		{
			try
			{
				int originalValue = viewer.getSelectionFilter();
				if (enable != null)
				{
					// Masks are added only when absent and removed only when present. All changes
					// are gathered in a local value and written once, after both loops.
					for (int i = 0; i < enable.Length; i++)
						if ((enable[i] & originalValue) <= 0)
						{
							originalValue ^= enable[i];
						}
				}
				
				if (disable != null)
				{
					for (int i = 0; i < disable.Length; i++)
						if ((disable[i] & originalValue) > 0)
						{
							originalValue ^= disable[i];
						}
				}

                viewer.setSelectionFilter(originalValue);
			}
			catch (Exception e)
			{
				java.lang.Throwable ex = ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(ex);
			}
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		/// <summary>
		/// The COM-visible properties forward to the get_/set_ methods above.
		/// </summary>
		bool ValreVo.IADDrawingSelectionFilter.Annotations { get { return get_Annotations(); } set { set_Annotations(value); } }
		bool ValreVo.IADDrawingSelectionFilter.Dimensions { get { return get_Dimensions(); } set { set_Dimensions(value); } }
		bool ValreVo.IADDrawingSelectionFilter.Parts { get { return get_Parts(); } set { set_Parts(value); } }
		bool ValreVo.IADDrawingSelectionFilter.Redlines { get { return get_Redlines(); } set { set_Redlines(value); } }
		bool ValreVo.IADDrawingSelectionFilter.Segments { get { return get_Segments(); } set { set_Segments(value); } }
		bool ValreVo.IADDrawingSelectionFilter.Sketches2D { get { return get_Sketches2D(); } set { set_Sketches2D(value); } }
		bool ValreVo.IADDrawingSelectionFilter.Vertices { get { return get_Vertices(); } set { set_Vertices(value); } }
		bool ValreVo.IADDrawingSelectionFilter.Views { get { return get_Views(); } set { set_Views(value); } }
	}

}
