/*
 * Draws a live outline preview for a sheet-metal tab whenever its mediator holds a sketch that can
 * be committed. updatePreview does the work. It drops the preview when the mediator cannot commit.
 * It re-frames the view once for each newly chosen sketch, if the user's general options ask for
 * that. It then redraws two wireframe copies of the sketch figure: one on the sketch plane, and
 * one offset along the plane normal by the sheet-metal thickness. initPreview and erasePreview
 * create and tear down the shared frames, and getPreviewExtents supplies the box used when
 * zooming.
 */
using System;


using com.fenvovio.jgl;

using Iterator = java.util.Iterator;
using com.ms.vjsharp.lang;

using com.renvonix.design.app;
using com.renvonix.design.client.SM;
using com.renvonix.design.ui;

using com.renvonix.ui;
using com.renvonix.ui.directX;

using com.renvonix.geometry;
using com.renvonix.client;
using com.renvonix.design.client;
using com.renvonix.utils;
using com.renvonix.executive.locale;

using com.ms.wfc.ui;

namespace com.renvonix.design.app.SM
{
	/// <summary>
	/// Tab/SM Listener
	/// </summary>
	public sealed class TabListener
		:  PreviewTopologyListener
	{
		private  TabMediator mediator;

		/// <summary>
		/// Null whenever no preview frames exist; initPreview and erasePreview both test this
		/// field.
		/// </summary>
		private  com.renvonix.ui.directX.FrameAdapter previewBase;
		private  com.renvonix.ui.directX.FrameAdapter profileFrame;

		private  bool isPreviewing = false;

		/// <summary>
		/// The sketch the current preview was built for; a different sketch from the mediator
		/// causes an erase and one re-orientation.
		/// </summary>
		private  IDesignSketch previewSketch = null;

		private  bool orientSketch = false;

	   
		public TabListener( DesignSceneViewer viewer)
			: this( viewer, viewer.getContext().getTabMediator())
		{
		}


		TabListener( DesignSceneViewer viewer, TabMediator mediator)
			:  base( viewer, mediator, "ACTION_Tab" )
		{
			this.mediator = mediator;
			activate() ;
		}


		
		/// <summary>
		/// Returns null when there is no sketch or plane. Otherwise it builds two boxes, each from
		/// one UV corner of the sketch bounds (at height 0) and the point (t, t, t) for thickness
		/// t. It joins the boxes and maps the result from sketch-plane space into model space.
		/// </summary>
		public  override ExtentXYZ getPreviewExtents(){
			//special case for building designs
			//x,y = sketch space
			IDesignSketch sketch = mediator.getSketch();
			if(sketch == null) return null;
			PlaneXYZ plane = sketch.getPlane();
			if(plane == null) return null;
			ExtentUV sketchBounds = sketch.getFigure().getExtents();

			double thickness = this.getThickness();
			TransformXYZ planeTransform = plane.asTransform();
			ExtentXYZ elt1 = new ExtentXYZ(new PointXYZ(sketchBounds.upper.u, sketchBounds.upper.v, 0), new PointXYZ(thickness, thickness, thickness));
			ExtentXYZ elt2 = new ExtentXYZ(new PointXYZ(thickness, thickness, thickness), new PointXYZ(sketchBounds.lower.u, sketchBounds.lower.v, 0));
			ExtentXYZ elt = elt1.add(elt2);
			return planeTransform.transform(elt);
		}

		

		public  override void initPreview( FrameAdapter previewBaseFrame){
			if(previewBase == null){
				//turn on preview markers
				previewBase = previewBaseFrame.newChild();
				previewBase.setTransform(TransformXYZ.IDENTITY_TRANSFORM);
				profileFrame = previewBase.newChild();
				isPreviewing = true;
			}
		}

		public  override void erasePreview( FrameAdapter previewBaseFrame){
			if(previewBase != null){
				isPreviewing = false;
				profileFrame.clearRecursive();
				profileFrame.remove();
				profileFrame = null;

				previewBase.remove();
				previewBase = null;
			}
		}

		public  override void updatePreview( FrameAdapter previewBaseFrame){
			// Nothing is drawn while the tab cannot be committed, so any stale outline is removed.
			if(!mediator.canCommit()){
				this.erasePreview( previewBaseFrame);
				return;
			}
			Profile profile = ClientContext.getSingleton().getUserProfile();
			Profile generalProfile = (Profile)profile.getValue(IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY);
			bool reorientSketch = java.lang.Boolean.TRUE.Equals( generalProfile.getValue( "Reorient on Extrude"));
			IDesignSketch sketch = mediator.getSketch();
			// Equals is called on the mediator's sketch, so the initial null previewSketch simply
			// counts as a change.
			if(!sketch.Equals( previewSketch)){
				this.erasePreview( previewBaseFrame);
				previewSketch = sketch;
				this.orientSketch = true;
			}
			com.renvonix.geometry.PlaneXYZ sketchPlane = previewSketch.getPlane();
			// The view turns at most once per sketch, and only when the 'Reorient on Extrude'
			// option is true. It then looks isometrically at the sketch plane and zooms to fit the
			// design extents plus the preview box, or the preview box alone when the design has
			// none.
			if(orientSketch && reorientSketch){
				getViewer().startChangingView();
				TransformXYZ transform = sketchPlane.asTransform().invert().multiply(TransformXYZ.ISOMETRIC_TRANSFORM);
				ExtentXYZ extents1 = getViewer().getDesignSceneBuilder().getDesignExtents();
				ExtentXYZ extents2 = this.getPreviewExtents();
				ExtentXYZ extents = extents1 != null ? extents1.add(extents2) : extents2;
				getViewer().setViewRotationAndZoomToExtent(transform, extents);
				orientSketch = false;
				getViewer().stopChangingView();
			}
			// Creates frames only if none exist, for example after the erase above; otherwise the
			// existing frames are reused.
			this.initPreview( previewBaseFrame);
			//TABS
			profileFrame.clearRecursive();
			com.renvonix.ui.directX.FrameAdapter singlePreview = profileFrame.newChild();
			singlePreview.newWireMesh(previewSketch.getFigure());
			TransformXYZ sketchTransform = previewSketch.getPlane().asTransform();
			TransformXYZ designTransform = this.getDesign().getTransform();
			TransformXYZ single = TransformXYZ.newConcatenation(new TransformXYZ[] {sketchTransform, designTransform});
			singlePreview.setTransform(single);
			com.renvonix.ui.directX.FrameAdapter doublePreview = profileFrame.newChild();
			doublePreview.newWireMesh(previewSketch.getFigure());
			VectorXYZ normal = previewSketch.getPlane().normal;
			double onorm = this.getThickness();
			// Reversal flips the offset side. With thickness 2 and plane normal (0,0,1), the
			// second outline is translated by (0,0,-2) instead of (0,0,2).
			if(mediator.isReversed()){
				onorm = -onorm;
			}
			normal = normal.scale(onorm);
			TransformXYZ extrude = TransformXYZ.newTranslation(normal.x, normal.y, normal.z);
			TransformXYZ doubleXform = TransformXYZ.newConcatenation(new TransformXYZ[] {sketchTransform, extrude, designTransform});
			doublePreview.setTransform(doubleXform);
			
		}

		/// <summary>
		/// Thickness of the session's sheet-metal anchor, or 0.0 when there is no anchor, in which
		/// case both outlines coincide.
		/// </summary>
		double getThickness(){
			ISheetMetalAnchor sheetMetalAnchor = mediator.getSession().getSheetMetalAnchor();
			return sheetMetalAnchor != null ? sheetMetalAnchor.getThickness().getDoubleValue() : 0.0;
		}

	}
}
