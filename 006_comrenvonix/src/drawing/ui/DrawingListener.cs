/*
 * Base class for the sheet viewer's mouse listeners; it turns window pixel positions into sheet
 * points and finds what lies under them. getPoint is the shared conversion, snapping to the grid
 * unless told not to, and picking, table lookup and leader hit-testing all go through it. A
 * double-click selects and edits the rollover object, calling setDragPointIndex first to record
 * which leader of an annotation the cursor is on; getDragPointIndex later reads that index back
 * from dragPointIndex. Activation turns on remedial rendering on every canvas, and some space-ball
 * buttons map to view stepping and zoom-to-fit.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using com.renvonix.ui;
using com.renvonix.engineering;
using com.renvonix.engineering.ui;
using com.renvonix.engineering.client;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.design;
using com.renvonix.drawing;
using com.renvonix.ui.directX;

namespace com.renvonix.drawing.ui
{
	public abstract class DrawingListener : SceneListener
	{
		/// <summary>
		/// Position in the annotation's leader sequence of the leader under the cursor, or -1 when
		/// there is none. Every setDragPointIndex call resets it.
		/// </summary>
		int dragPointIndex = -1;

		SheetViewer viewer;
		
		public const int PICKING_PIXEL_TOL = 5;
		
		public DrawingListener(SheetViewer viewer, string actionTextResourceID) : base(viewer, actionTextResourceID)
		{
			// Every drawing listener has movement and zoom turned on when it is built.
			this.viewer = viewer;
			enableMovement();
			enableZoom();
		}  //  end of 'DrawingListener' constructor.
		
		public override void cancel()
		{
			// Cancelling hands control back to the default listener.
			activateDefault();
		}  //  end of 'cancel' method.
		
		/// <summary>
		/// Returns a two-element array holding the drawing view first and then a leader point
		/// holder at the cursor. Each of the three handled object kinds supplies a view, a member
		/// guid and an association object; for any other object all three stay null and are passed
		/// on as null.
		/// </summary>
		virtual public com.fenvovio.jgl.Array  getAnnotationOwnerAndPointHolder(Object leaderAssociatedObject, TransformUV transformToSheet, System.Int32 currentX, System.Int32 currentY)
		{
			
			IDrawingView drawingView = null;
			com.renvonix.net.IRemote leaderAssociation = null;
			com.renvonix.utils.Guid memberGuid = null;
			PointXYZ point = null;
			PointUV pointOnSheet = getPoint(currentX, currentY, false);
			// The cursor point is taken without snapping and moved into sheet space by the
			// caller's transform; z is then set to 0.
			pointOnSheet = transformToSheet.transform(pointOnSheet);
			point = new PointXYZ(pointOnSheet.u, pointOnSheet.v, 0.0d);
			if (leaderAssociatedObject is com.renvonix.drawing.client.ViewEdgeInstance)
			{
				com.renvonix.drawing.client.ViewEdgeInstance instance = (com.renvonix.drawing.client.ViewEdgeInstance)leaderAssociatedObject;
				com.renvonix.topology.IEdge edge = instance.getEdge();
				leaderAssociation = edge;
				drawingView = instance.getOwner().getView();
				// A ViewEdgeInstance whose part has no member uses NULL_GUID instead of null.
				IMember member = instance.getPart().getMember();
				if (member == null)
				{
					memberGuid = com.renvonix.utils.Guid.NULL_GUID;
				}
				else
				{
					memberGuid = member.getGuid();
				}
				
			}
			else if (leaderAssociatedObject is IProjectedFHLSilhouetteEdge)
			{
				IProjectedFHLSilhouetteEdge fhlEdge = (IProjectedFHLSilhouetteEdge)leaderAssociatedObject;
				leaderAssociation = fhlEdge;
				drawingView = fhlEdge.getDrawingView();
				memberGuid = fhlEdge.getMemberGuid();
			}
			else if (leaderAssociatedObject is IProjectedSegment)
			{
				IProjectedSegment segment = (IProjectedSegment)leaderAssociatedObject;
				IProjectedEdge projectedEdge = segment.getProjectedEdge();
				drawingView = projectedEdge.getDrawingView();
				memberGuid = projectedEdge.getMemberGuid();
				// A projected segment is associated with the model edge when there is one, and
				// otherwise with the projected edge itself.
				com.renvonix.topology.IEdge edge = projectedEdge.getEdge();
				if (edge != null)
				{
					leaderAssociation = edge;
				}
				else
				{
					leaderAssociation = projectedEdge;
				}
				
			}
			
			com.renvonix.ui.directX.GeometryCanvas activeCanvas = getViewer().getActiveCanvas();
			com.ms.wfc.ui.Point canvasSize = activeCanvas.getSize();
			ExtentUV viewportExtent = activeCanvas.getViewportExtents();
			// The world width of one canvas pixel, times five, gives the search radius. For
			// example, a viewport 200 units wide on an 800-pixel canvas gives 0.25 per pixel and a
			// radius of 1.25.
			double standardViewportWidth = viewportExtent.getWidth() / (canvasSize.x * 1.0d);
			double radiusForSearch = standardViewportWidth * 5.0d;
			IPointHolderXYZ pointHolder = null;
			IDrawingSession session = getContext().getSession();
			pointHolder = session.newAssociatedLeaderPointHolderXYZ(drawingView, leaderAssociation, memberGuid, point, radiusForSearch);
			com.fenvovio.jgl.Array holder = new com.fenvovio.jgl.Array();
			holder.add(drawingView);
			holder.add(pointHolder);
			return holder;
		}

		/// <summary>
		/// Returns null when the callout has no BOM record ID; otherwise the session looks up the
		/// design for that record.
		/// </summary>
		virtual public IDesign geDesignForCalloutAnnotation(CalloutAnnotation calloutAnnotation)
		{
			BOM.BOMRecordID bomRecordId = calloutAnnotation.getBOMRecordID();
			IDesign design = null;
			if (bomRecordId != null)
			{
				IDrawingSession session = getContext().getSession();
				design = session.geDesignForBomRecordId(bomRecordId);
			}
			
			return design;
		} // geDesignForCalloutAnnotation
		
		virtual public PointUV  getPoint(System.Int32 currentX, System.Int32 currentY)
		{
			// This two-argument form snaps whenever the sheet's grid snaps.
			return getPoint(currentX, currentY, true);
		}
		
		/// <summary>
		/// The sheet point under the cursor; with snap, the nearest grid point while the sheet's
		/// grid snaps.
		/// </summary>
		virtual public PointUV  getPoint(System.Int32 currentX, System.Int32 currentY, bool snap)
		{
			DrawingSceneBuilder sceneBuilder = viewer.getDrawingSceneBuilder();
			return (snap && sceneBuilder.snapToGrid()) ? sceneBuilder.getSnappedGridPoint(currentX, currentY) : sceneBuilder.getUnsnappedGridPoint(currentX, currentY);
		}
		
		virtual public com.renvonix.drawing.client.DrawingContext  getContext()
		{
			
			return viewer.getContext();
			
		}  //  end of 'getContext' method.
		
		virtual public System.Int32  getDragPointIndex()
		{
			return dragPointIndex;
		}  //  end of 'getDragPointIndex' method.
		
		/// <summary>
		/// Scans the context's table adapter map and returns the first adapter whose table is on
		/// the active sheet and whose extents contain the snapped cursor point, or null if none
		/// match. When tables overlap, the map's iteration order decides which one is returned.
		/// </summary>
		virtual public com.renvonix.drawing.client.DrawingTableAdapter  getDrawingTableAdapterAtLocation(System.Int32 currentX, System.Int32 currentY)
		{
			
			PointUV point = getPoint(currentX, currentY);
			com.fenvovio.jgl.HashMap map = getContext().getDrawingTableAdapterMap();
			IDrawingSheet sheet = getContext().getActiveDrawingSheet();
			com.fenvovio.jgl.HashMapIterator entries = map.begin();
			while (entries.atEnd() == false)
			{
				com.renvonix.drawing.client.DrawingTableAdapter adapter = (com.renvonix.drawing.client.DrawingTableAdapter)entries.value();
				if (adapter.getDrawingTable().getSheet ().Equals(sheet) && adapter.getExtents().includes(point))
				{
					return adapter;
				}
				
				entries.advance();
			}
			
			return null;
			
		}  //  end of 'getDrawingTableAdapterAtLocation' method.
		
		virtual public SheetViewer  getViewer()
		{
			return viewer;
		}  //  end of 'getViewer' method.
		
		/// <summary>
		/// Only a sequence holding exactly one annotation holder is examined. For null, empty or
		/// multi-holder input, and for annotations without leaders, the index stays -1.
		/// </summary>
		virtual public void  setDragPointIndex(com.fenvovio.jgl.Sequence annotationHolders, System.Int32 x, System.Int32 y)
		{
			
			dragPointIndex = -1;
			if (annotationHolders != null && annotationHolders.size() == 1)
			{
				Annotation annotation = ((IAnnotationHolder)annotationHolders.front()).getAnnotation();
				if (annotation.hasLeader())
				{
					com.fenvovio.jgl.Sequence leaders = annotation.getLeaders();
					System.Int32 index = 0;
					com.fenvovio.jgl.ForwardIterator leaderIterator = leaders.start();
					
					while (leaderIterator.atEnd() == false)
					{
						Leader leader = (Leader)leaderIterator.nextElement();

						if (leader == null)
							continue;

						PointXYZ fromPoint = null;
						// The leader's start point is chosen in this order: the annotation's smart
						// point, when it derives one (the flag passed says whether the anchor lies
						// left of the leader's to-point); else the leader's own from-point; else
						// the annotation's anchor.
						if (annotation.deriveSmartAnchorPoint())
						{
							fromPoint = annotation.getSmartPoint(PlaneXYZ.PLANE_XY, annotation.getAnchorPoint().getPoint().x < leader.getToPoint().getPoint().x);
						}
						
						if (fromPoint == null)
						{
							fromPoint = leader.getFromPoint().getPoint();
						}
						
						if (fromPoint == null)
						{
							fromPoint = annotation.getAnchorPoint().getPoint();
						}
						PointXYZ annotationPoint = leader.getToPoint().getPoint();
						PointUV leaderBend = new PointUV(annotationPoint.x, annotationPoint.y);
						PointUV leaderEnd = new PointUV(fromPoint.x, fromPoint.y);
						PointUV mousePoint = getPoint(x, y);
						double distanceMouseToLeaderBend = mousePoint.distance(leaderBend);
						double distanceMouseToLeaderEnd = mousePoint.distance(leaderEnd);
						// A leader is picked when the cursor is nearer its to-point than its start
						// and lies inside a thin ellipse around it, with the two distances summing
						// to under 105% of the leader's length. For example, with a leader 10 long
						// and the cursor 2 from the to-point and 8.4 from the start: 2 < 8.4 and
						// 10.4 < 10.5, so this leader's index is taken.
						if (distanceMouseToLeaderBend < distanceMouseToLeaderEnd && distanceMouseToLeaderEnd + distanceMouseToLeaderBend < 1.05 * leaderBend.distance(leaderEnd))
						{
							dragPointIndex = index;
							break;
						}
						
						++ index;
						continue;
					}
					
				}
				
			}
			
		}  //  end of 'setDragPointIndex' method.
		
		
		public override void onActivate()
		{
			
			base.onActivate();
			// Remedial rendering is switched on for every canvas each time a drawing listener
			// becomes active.
			getViewer().getListenerContext().processAllCanvases(new DrawingListenerOnActivate(this));
			
		}  //  end of override 'onActivate'.
		 /// <summary>
		 /// Per-canvas callback used by onActivate; it only enables remedial rendering on the
		 /// canvas it is given.
		 /// </summary>
		 public class DrawingListenerOnActivate : GeometryCanvasFunction
		{
			private DrawingListener listener;
			
			public DrawingListenerOnActivate(DrawingListener b)
			{
                listener = b;
			}  //  end of 'DrawingListenerOnActivate' constructor.
			
			public override void executeCanvas(GeometryCanvas canvas)
			{
				canvas.enableRemedialRendering(true);
			}  //  end of override 'executeCanvas'.
		}  //  end of 'DrawingListenerOnActivate' class.
		
		/// <summary>
		/// True only for the three kinds that getAnnotationOwnerAndPointHolder resolves into a view
		/// and an association.
		/// </summary>
		virtual public bool  canAssociateAnnotation(Object leaderAssociationObject)
		{
			return (leaderAssociationObject is IProjectedSegment || leaderAssociationObject is IProjectedFHLSilhouetteEdge || leaderAssociationObject is com.renvonix.drawing.client.ViewEdgeInstance);
			
		}  //  end of 'canAssociateAnnotation' method.
		
		public override void  executeClickCommand(System.Int32 currentX, System.Int32 currentY)
		{
			
			base.executeClickCommand(currentX, currentY);
			// After the base click handling, the viewer's alerter is told of changes.
			viewer.getAlerter().noteChanges();
			
		}  //  end of 'executeClickCommand' method.
		
		public override void  executeDoubleClickCommand(System.Int32 currentX, System.Int32 currentY)
		{
			
			com.renvonix.drawing.client.DrawingContext context = getContext();
			// Editing needs edit or markup rights, and when collaborating the baton as well.
			if ((getViewer().getBrowser().canEdit() == true || getViewer().getBrowser().canMarkupOnly() == true) && (context.isCollaborating() == false || context.isBatonHolder() == true))
			{
				// The rollover object is selected first if it is not already selected. editObject
				// is then called with it even when it is null.
				Object rolloverItem = getContext().getRollover();
				if (rolloverItem != null && getContext().isCurrentlySelected(rolloverItem) == false)
				{
					getContext().select(rolloverItem);
				}
				
				if (rolloverItem is IAnnotationHolder)
				{
					// An annotation holder is wrapped in a one-element sequence, because
					// setDragPointIndex handles only single holders; it then records which leader
					// the double-click hit.
					com.fenvovio.jgl.Sequence queue = new com.fenvovio.jgl.Array();
					queue.add((IAnnotationHolder)rolloverItem);
					setDragPointIndex(queue, currentX, currentY);
				}
				
				context.editObject(rolloverItem, true);
			}
			
		}  //  end of override 'executeDoubleClickCommand'.
		
		protected override void  executeSpaceBallButtonClick(SpaceBallController.SpaceBallEvent @event)
		{
			int id = @event.getButtonID();
			// Buttons 1024 and 2048 move to the viewer's previous and next view, 31 zooms to fit,
			// and any other ID goes to the base handler.
			switch (id)
			{
						
				case 1024 : 
				{
					
					viewer.previousView();
					break;
					
				}
						
				case 2048 : 
				{
					viewer.nextView();
					break;
				}
						
				case 31 : 
				{
					getViewer().zoomToFit();
					break;
				}
						
				default: 
				{
					base.executeSpaceBallButtonClick(@event);
					break;
				}
						
			}  //  end of 'switch' statement.
			
		}  //  end of override 'executeSpaceBallButtonClick'.
		
		public override void  fillPickSet(System.Int32 currentX, System.Int32 currentY, com.fenvovio.jgl.Set adapterSet)
		{
			
			// Without an adapter selector, only the base picks are added. Otherwise each
			// active-sheet inhabitant that has an adapter and whose extents contain the snapped
			// cursor point is added before the base class adds its own picks.
			AdapterSelector adapterSelector = getAdapterSelector();
			if (adapterSelector != null)
			{
				PointUV point = getPoint(currentX, currentY);
				com.fenvovio.jgl.Sequence sheetInhabitants = getContext().getActiveDrawingSheet().getInhabitants();
				com.fenvovio.jgl.ForwardIterator inhabitants = sheetInhabitants.start();
				
				while (inhabitants.atEnd() == false)
				{
					ISheetInhabitant inhabitant = (ISheetInhabitant)inhabitants.nextElement();
					IAdapter adapter = adapterSelector.findAdapter(inhabitant);
					if (inhabitant.getExtents().includes(point) && adapter != null)
					{
						adapterSet.add(adapter);
					}
					
				}
				
			}
			
			base.fillPickSet(currentX, currentY, adapterSet);
			
		}  //  end of method 'fillPickSet'.
		
		virtual public bool  getEnableFHL()
		{
			
			// The browser's engineering context must be a DrawingContext, or the cast throws.
			EngineeringContext context = viewer.getBrowser().getEngineeringContext();
			com.renvonix.drawing.client.DrawingContext drawingContext = (com.renvonix.drawing.client.DrawingContext)context;
			IDrawingWorkspace workspace = drawingContext.getWorkspace();
			return workspace.getEnableFHL();
		} // getEnableFHL
		
		virtual public PointHolderXYZ  getPointHolderOnPlane(System.Int32 currentX, System.Int32 currentY)
		{
			
			// The active canvas converts the cursor to world coordinates, which are flattened onto
			// z = 0 with no grid snapping.
			PointXYZ point = getActiveCanvas().pointToWorld(currentX, currentY);
			return new PointHolderXYZ(new PointXYZ(point.x, point.y, 0.0d));
			
		}  //  end of 'getPointHolderOnPlane' method.

	}
}
