/*
 * Draws a wireframe preview of a lofted flange in the design viewer: each of the two profile
 * sketches from the mediator's transition mediator, plus a line joining their start points, each
 * in its own child frame of the preview base frame. Activation saves the viewer's selection filter
 * and turns on remedial rendering, and deactivation restores the filter and turns it off. Each
 * updatePreview erases and recreates the frames. On an update after activation it may turn the
 * camera to an isometric view of the first profile's plane, zoomed to the design and preview
 * extents together. getPreviewExtents builds that preview box from the profiles' UV extents,
 * stretched along the second profile's offset.
 */
using System;

using com.renvonix.engineering.ui;

using com.renvonix.design.client;
using com.renvonix.design.ui;
using com.renvonix.client;

using com.renvonix.design.client.SM;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.renvonix.ui.directX;
using com.renvonix.ui;
using com.renvonix.executive.locale;
namespace com.renvonix.design.app.SM
{
	
	public class LoftedFlangeListener:PreviewTopologyListener
	{
		private LoftedFlangeMediator mediator;
		/// <summary>
		/// Captured in onActivate before anything else can change the viewer's filter, and put back
		/// in onDeactivate.
		/// </summary>
		private int lastSelectionFilter;
		private FrameAdapter previewFrame;
		private FrameAdapter firstProfileFrame;
		private FrameAdapter secondProfileFrame;
		/// <summary>
		/// Reset to true on every activation and cleared once the camera has been reoriented, so
		/// the view moves at most once per activation.
		/// </summary>
		private bool orientSketch = true;
		private UnaryPredicate layerEdgeSelectionFilter;
		public LoftedFlangeListener(DesignSceneViewer viewer):this(viewer, viewer.getContext().getLoftedFlangeMediator())
		{
		}

		public LoftedFlangeListener(DesignSceneViewer viewer, LoftedFlangeMediator mediator):base(viewer, mediator, "ACTION_Flange")
		{
			layerEdgeSelectionFilter = new LayerEdgeFilter(this);
			this.mediator = mediator;
			// Activating from the constructor makes the listener live as soon as it is built.
			activate();
		}
			
		public override void  onActivate()
		{
			base.onActivate();
			getActiveCanvas().enableRemedialRendering(true);
			lastSelectionFilter = getViewer().getSelectionFilter();
			orientSketch = true;
		}
		
		public override void  onDeactivate()
		{
			base.onDeactivate();
			getViewer().setSelectionFilter(lastSelectionFilter);
			getActiveCanvas().enableRemedialRendering(false);
		}
		
		public override void  erasePreview(FrameAdapter previewBaseFrame)
		{
			// The three frames are created together in initPreview, so a non-null previewFrame
			// means the other two exist; nulling them all lets the next initPreview recreate them.
			if (previewFrame != null)
			{
				previewFrame.clearRecursive();
				previewFrame.remove();
				
				secondProfileFrame.clearRecursive();
				secondProfileFrame.remove();
				secondProfileFrame = null;
				
				firstProfileFrame.clearRecursive();
				firstProfileFrame.remove();
				firstProfileFrame = null;
				
				previewFrame = null;
			}
		}
		
		public override void  initPreview(FrameAdapter previewBaseFrame)
		{
			if (previewFrame == null)
			{
				previewFrame = previewBaseFrame.newChild();
				secondProfileFrame = previewBaseFrame.newChild();
				firstProfileFrame = previewBaseFrame.newChild();
				
				previewFrame.setPenWidth(2);
				firstProfileFrame.setPenWidth(2);
				secondProfileFrame.setPenWidth(2);
			}
		}
		
		public override void  updatePreview(FrameAdapter previewBaseFrame)
		{
			// Erasing first means every update starts from empty frames, and nothing stays on
			// screen when the mediator cannot commit.
			erasePreview(previewBaseFrame);
			if (mediator.canCommit())
			{
				Profile userPreferences = ClientContext.getSingleton().getUserProfile();
				Profile generalOptions = (Profile) userPreferences.getValue(IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY);
				// True only when the stored option equals Boolean.TRUE; a missing or different
				// value leaves the camera alone.
				bool reloadView =
                    java.lang.Boolean.TRUE.Equals(generalOptions.getValue("Reorient on Extrude"));
					
				TransformXYZ mapSketchToModel = getDesign().getTransform();
				// Both ends default to the origin, so if a profile or its sketch is absent the
				// joining line runs to or from the origin.
				PointXYZ firstPoint = new PointXYZ(0, 0, 0);
				PointXYZ lastPoint = new PointXYZ(0, 0, 0);
				
				initPreview(previewBaseFrame);
				
				TransitionMediator medi = mediator.getTransitionMediator();
				if (medi != null)
				{
					ILoftedFlangeProfileProducer profile1 = (ILoftedFlangeProfileProducer) medi.getProfile1();
					if (profile1 != null)
					{
						FigureUV sketch = profile1.getProfileFigure();
						PlaneXYZ basePlane = profile1.getProfilePlane();
						IMember base_Renamed = profile1.getBasePlaneMember();
						if (sketch != null)
						{
							firstProfileFrame.newWireMesh(sketch);
							// Sketch coordinates go onto the profile plane first, then through the
							// design transform into model space.
							TransformXYZ t1 = TransformXYZ.newConcatenation(new TransformXYZ[]{basePlane.asTransform(), mapSketchToModel});
							firstProfileFrame.setTransform(t1);
							firstPoint = basePlane.mapUVtoXYZ(sketch.getStart());
						}
					}
					
					ILoftedFlangeProfileProducer profile2 = (ILoftedFlangeProfileProducer) medi.getProfile2();
					if (profile2 != null)
					{
						FigureUV sketch = profile2.getProfileFigure();
						PlaneXYZ basePlane = profile2.getProfilePlane();
						
						// Reads the second profile's base plane member; the result is unused.
						IMember base_Renamed = profile2.getBasePlaneMember();
						if (sketch != null)
						{
							secondProfileFrame.newWireMesh(sketch);
							TransformXYZ t2 = TransformXYZ.newConcatenation(new TransformXYZ[]{basePlane.asTransform(), mapSketchToModel});
							secondProfileFrame.setTransform(t2);
							lastPoint = basePlane.mapUVtoXYZ(sketch.getStart());
						}
					}
					
					// The endpoints were already mapped onto their planes, so this frame applies
					// only the design transform.
					LineXYZ l = new LineXYZ(firstPoint, lastPoint);
					previewFrame.newWireMesh(l);
					previewFrame.setTransform(mapSketchToModel);
					
					if (orientSketch)
					{
						// Without the option or a first profile, orientSketch stays true and a
						// later update can still move the camera.
						if (reloadView && profile1 != null)
						{
							getViewer().startChangingView();
							PlaneXYZ basePlane = profile1.getProfilePlane();
							TransformXYZ mapSketchPlaneToModel = TransformXYZ.newConcatenation(new TransformXYZ[]{basePlane.asTransform(), mapSketchToModel});
							// Inverting the plane-to-model transform makes the camera look along
							// the first profile's plane, and the isometric transform then tilts
							// that view.
							TransformXYZ cameraTransform = mapSketchPlaneToModel.invert().multiply(TransformXYZ.ISOMETRIC_TRANSFORM);
							
							ExtentXYZ designExtents = getViewer().getDesignSceneBuilder().getDesignExtents();
							ExtentXYZ previewExtents = getPreviewExtents();
							// With no design extents, the zoom uses the preview extents alone.
							ExtentXYZ ext = designExtents != null?designExtents.add(previewExtents):previewExtents;
							getViewer().setViewRotationAndZoomToExtent(cameraTransform, ext);
							orientSketch = false;
							getViewer().stopChangingView();
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Returns null unless the first profile gives both a figure and a plane and the second
		/// profile gives a figure. Each profile's UV box becomes a 3D box with z from 0 to the
		/// second profile's offset; for extents (0,0)-(10,5) and offset 20 the box runs from
		/// (10,5,0) to (0,0,20). The two boxes are joined, scaled by 2 and mapped by the design
		/// transform.
		/// </summary>
		public override ExtentXYZ getPreviewExtents()
		{
			PlaneXYZ basePlane = null;
			FigureUV p1 = null;
			FigureUV p2 = null;
			TransitionMediator medi = mediator.getTransitionMediator();
			IOffsetAngleProfileProducer profile1 = (IOffsetAngleProfileProducer) medi.getProfile1();
			IOffsetAngleProfileProducer profile2 = (IOffsetAngleProfileProducer) medi.getProfile2();
			
			if (profile1 != null)
			{
				p1 = profile1.getProfileFigure();
				basePlane = profile1.getProfilePlane();
			}
			
			if (p1 != null && basePlane != null)
			{
				if (profile2 != null)
				{
					p2 = profile2.getProfileFigure();
				}
				if (p2 != null)
				{
					TransformXYZ mapSketchToModule = getDesign().getTransform();
					ExtentUV ext1 = p1.getExtents();
					ExtentUV ext2 = p2.getExtents();
					double offset = profile2.getOffset().getDoubleValue();
					ExtentXYZ re = new ExtentXYZ(new PointXYZ(ext1.upper.u, ext1.upper.v, 0), new PointXYZ(ext1.lower.u, ext1.lower.v, offset));
					ExtentXYZ re2 = new ExtentXYZ(new PointXYZ(ext2.upper.u, ext2.upper.v, 0), new PointXYZ(ext2.lower.u, ext2.lower.v, offset));
					
					ExtentXYZ newExt = re.add(re2);
					newExt = newExt.scale(2);
					
					TransformXYZ modelProfilePlaneTransform = basePlane.asTransform();
					return mapSketchToModule.transform(newExt);
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// A selection predicate whose execute returns false for every item.
		/// </summary>
		public class LayerEdgeFilter : UnaryPredicate
		{
			private LoftedFlangeListener listener;
			public virtual bool execute(object item)
			{
				return false;
			}
			
			public LayerEdgeFilter(LoftedFlangeListener listener)
			{
				this.listener = listener;
			}
		}
	}
}
