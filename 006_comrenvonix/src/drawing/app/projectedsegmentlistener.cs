/*
 * An abstract base for drawing listeners that act on projected edges. Construction activates the
 * listener at once, and activation installs a localized cursor named by the subclass on both the
 * rollover helper and the active canvas. getProjectedEdge turns a picked edge or segment into its
 * edge, and Escape either closes an open pick list or returns the viewer to its default listener.
 */
using java.lang;
using java.util;
using com.ms.wfc.io;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.ms.wfc.app;
using com.ms.wfc.data;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.win32;
using com.renvonix.utils;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.executive;
using com.renvonix.drawing.ui;

namespace com.renvonix.drawing.app
{
	public abstract class ProjectedSegmentListener : DrawingListener
	{
		public ProjectedSegmentListener(SheetViewer viewer, string actionString) : base(viewer, actionString)
		{
			//CONSTRUCTOR
			activate();
		}

		[JavaFlags(4)]
		public virtual IProjectedEdge getProjectedEdge(object selectedObject)
		{
			// An edge is returned as is, a segment yields its owning edge, and anything else,
			// including null, yields null.
			IProjectedEdge returnValue =
			    selectedObject is 
				    IProjectedEdge 
					    ? (IProjectedEdge) selectedObject 
					    : selectedObject is IProjectedSegment 
						    ? ((IProjectedSegment) selectedObject).getProjectedEdge() 
						    : null;
			return returnValue;
		}

		[JavaFlags(4)]
		public override void onActivate()
		{
			ProjectedSegmentListener this1 = this;
			base.onActivate();
			this1.setDefaultCursor();
		}

		[JavaFlags(4)]
		public override void onEscape()
		{
			// Escape first closes an open pick list; only a second Escape leaves this listener.
			if (isPickListActive())
			{
				removePickList();
			}
			else
			{
				getViewer().activateDefaultListener();
			}
		}

		private void setDefaultCursor()
		{
			// The subclass supplies the cursor name; the cast assumes the localized image is a
			// Cursor.
			Cursor cursor = (Cursor)LImage.getLocalizedImage(getCursorName());
			getViewer().getRolloverHelper().setDefaultCursor(cursor);
			getActiveCanvas().setCursor(cursor);
		}

		[JavaFlags(1028)]
		public abstract string getCursorName();
	}
}
