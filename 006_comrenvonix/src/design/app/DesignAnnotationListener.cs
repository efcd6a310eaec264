/*
 * Places or edits a design annotation through an AnnotationMediator, using the preview hooks of
 * PreviewTopologyListener. initPreview builds a child frame under the given base frame with an
 * AnnotationPreviewAdapter, updatePreview refreshes it, and erasePreview clears it. Clicks move
 * through the same interest areas as the datum command, picking a face point as anchor and then a
 * placement position, and a double click commits through the mediator. Before each redraw,
 * updatePreview turns off smart anchoring and recomputes the leader only when attachment index or
 * text extents differ from the values cached at the last recompute.
 */
using System;
using System.ComponentModel;
using com.renvonix.design.client;
using com.renvonix.design.ui;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.renvonix.ui.directX;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.win32;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
namespace com.renvonix.design.app
{
	public sealed class DesignAnnotationListener : PreviewTopologyListener
	{
		private AnnotationMediator mediator;
		private FrameAdapter previewFrame;
		private DecalAnnotationFrameAdapter annotationFrame;
		private System.Int32 annotationTextAlignment;
		private ExtentUV cachedExtents;
		private int attachmentPointOption;
		[JavaFlags(130)][NonSerialized]
		private PlaneXYZ annotationPlane;
		[JavaFlags(130)][NonSerialized]
		private double scaleFactor;
		
		public DesignAnnotationListener(DesignSceneViewer viewer, AnnotationMediator mediator) : base(viewer, mediator, "ACTION_DesignAnnotationListener")
		{
			{
				annotationTextAlignment = 0;
				scaleFactor = 1;
				this.mediator = mediator;
				mediator.setDisableSmartAnchor(true);
                getContext().clearSelection();
				activate();
				addHintString(AnnotationMediator.SELECT_TARGET, LString.getLocalizedString("DatumListener_SelectTarget"));
				addHintString(AnnotationMediator.SELECT_PLACEMENT, LString.getLocalizedString("DatumListener_SelectPlacement"));
				addHintString(AnnotationMediator.COMMIT_ANNOTATION, LString.getLocalizedString("DatumListener_CommitAnnotation"));
				updateHint(mediator.getCurrentInterestArea());
				// An annotation with a leader starts by picking the face the leader points to; one
				// without a leader goes straight to placement.
				if (mediator.getAnnotation().hasLeader())
				{
					mediator.setCurrentInterestArea(AnnotationMediator.SELECT_TARGET);
				}
				else
				{
					mediator.setCurrentInterestArea(AnnotationMediator.SELECT_PLACEMENT);
				}
			}
		}
		
		public AnnotationMediator  getMediator()
		{
			return mediator;
		}
		
		[JavaFlags(4)]
		public override void  erasePreview(FrameAdapter previewBaseFrame)
		{
			// Only the children are removed, so previewFrame stays under the base frame; the
			// annotation adapter removes itself.
			if (previewFrame != null)
			{
				previewFrame.removeAllChildren();
			}
			if (annotationFrame != null)
			{
				annotationFrame.remove();
			}
		}
		
		[JavaFlags(4)]
		public override void  executeClickCommand(int currentX, int currentY)
		{
			System.Boolean trueValue = true;
			DesignAnnotationListener self = this;
			Annotation annotation = mediator.getAnnotation();
			InterestArea area = mediator.getCurrentInterestArea();
			// In SELECT_TARGET or COMMIT_ANNOTATION a face under the cursor supplies the anchor;
			// any other rollover leaves producer null and nothing changes.
			if (area == AnnotationMediator.SELECT_TARGET || area == AnnotationMediator.COMMIT_ANNOTATION)
			{
				IPointProducerXYZ producer = null;
				System.Object rollover = getContext().getRollover();
				if (rollover is FaceInstance)
				{
					FaceInstance face = (FaceInstance) rollover;
					mediator.setFaceInstance(face);
					IDesignMember member = face.getMember();
					RayXYZ ray = self.getRay(currentX, currentY);
					if (member != null)
					{
						TransformXYZ transform = member.getTransform();
						// Dedicated assemblies compose the member's transform with the last edited
						// design's transform before inverting, so the ray reaches the face's local
						// space.
						if (getContext().getCurrentDesign().isDedicatedAssembly() == trueValue)
						{
							TransformXYZ[] transforms = new TransformXYZ[2];
							transforms[0] = member.getTransform();
							transforms[1] = getContext().getLastEditedDesign().getTransform();
							transform = TransformXYZ.newConcatenation(transforms);
						}
						ray = ray.transform(transform.invert());
					}
					producer = getSession().newRayFacePointProducer(ray, face.getFace(), member);
				}
				if (producer != null)
				{
					// With a leader, the tip follows the face and placement comes next; without
					// one, the anchor and leader point are set on the plane through the face
					// point.
					if (annotation.hasLeader())
					{
						{
							Leader leader = (Leader)annotation.getLeaders().front();
							leader.setToPoint(producer);
							annotation.setAnchorPoint(producer);
						}
						mediator.setCurrentInterestArea(AnnotationMediator.SELECT_PLACEMENT);
					}
					else
					{
						annotation.setAnchorPoint(producer);
						annotationPlane = self.getParallelPlane(producer.getPoint(), currentX, currentY);
						annotation.updateLeaderPoint(annotationPlane, producer, scaleFactor);
						mediator.noteChanges();
					}
				}
			}
			else if (area == AnnotationMediator.SELECT_PLACEMENT)
			{
				// The click fixes the placement and moves to COMMIT_ANNOTATION.
				self.updatePlacement(currentX, currentY);
				mediator.setCurrentInterestArea(AnnotationMediator.COMMIT_ANNOTATION);
			}
		}
		
		[JavaFlags(4)]
		public override void  executeDoubleClickCommand(int currentX, int currentY)
		{
            // Commits through the mediator on any double click, whatever the interest area.
            mediator.commit();
		}
		
		[JavaFlags(4)]
		public override void  initPreview(FrameAdapter previewBaseFrame)
		{
			// The child frame carries the design transform, so anchor points that updatePlacement
			// stores in design-local coordinates appear at their scene position.
			previewFrame = previewBaseFrame.newChild();
			previewFrame.addTransformBefore(getContext().getCurrentDesign().getTransform());
			annotationFrame = new DesignAnnotationListener.AnnotationPreviewAdapter(this, getPreviewCanvas(), mediator.getAnnotation(), previewFrame);
			annotationFrame.setSkipPick(true);
			// The arrow scale is read from the preview canvas once the adapter exists.
			scaleFactor = getSceneBuilderForCanvas(getPreviewCanvas()).getDimensionArrowScale();
		}
		
		[JavaFlags(4)]
		public override void  updateMoveLocation(int currentX, int currentY)
		{
			DesignAnnotationListener self = this;
			base.updateMoveLocation(currentX, currentY);
			if (mediator.getCurrentInterestArea() == AnnotationMediator.SELECT_PLACEMENT)
			{
				self.updatePlacement(currentX, currentY);
			}
		}
		
		[JavaFlags(4)]
		public override void  updatePreview(FrameAdapter previewBaseFrame)
		{
			if (annotationFrame != null)
			{
				Annotation annotation = mediator.getAnnotation();
				// Smart anchoring is switched off on every refresh, on top of the mediator-level
				// disable in the constructor.
				if (annotation.smartAnchor())
				{
					annotation.setSmartAnchor(false);
				}
				scaleFactor = getSceneBuilderForCanvas(getPreviewCanvas()).getDimensionArrowScale();
				ExtentUV extents = annotation.getExtentsInMillimetersWithoutLeader();
				// changed is true when the attachment index or the extents differ from the cached
				// pair; with no leader nothing is recomputed and the cache stays as it was.
				System.Boolean changed = !(annotation.getAttachmentPointIndex() == attachmentPointOption && extents.Equals(cachedExtents)) ? true : false;
				if (changed && annotation.hasLeader())
				{
					if (annotationPlane == null)
					{
						PointXYZ anchor = annotation.getAnchorPoint().getPoint();
						Point screenPoint = getScreenPoint(anchor);
						annotationPlane = getParallelPlane(anchor, screenPoint.x, screenPoint.y);
					}
					annotation.updateLeaderPoint(annotationPlane, null, scaleFactor);
					attachmentPointOption = annotation.getAttachmentPointIndex();
					cachedExtents = extents;
				}
				// The adapter redraws on every call, whether or not the leader was recomputed.
				annotationFrame.updateSource();
			}
		}
		
		private void  updatePlacement(int currentX, int currentY)
		{
			Annotation annotation = mediator.getAnnotation();
			Leader leader = (Leader)annotation.getLeaders().front();
			PointXYZ point = getAnnotationAnchorPoint(annotation, currentX, currentY);
			// The picked point goes into design-local coordinates through the inverse design
			// transform.
			point = getContext().getCurrentDesign().getTransform().invert().transform(point);
            annotation.setAnchorPoint(point);
			annotationPlane = getParallelPlane(point, currentX, currentY);
			annotation.updateLeaderPoint(annotationPlane, new PointHolderXYZ(point), scaleFactor);
			mediator.noteChanges();
		}
		#region Nested Types
				
		[InnerAttribute]
		[JavaFlags(32)]
		public class AnnotationPreviewAdapter : DecalAnnotationFrameAdapter
		{
			[JavaFlags(32770)][EditorBrowsable(EditorBrowsableState.Never)]
			private DesignAnnotationListener outer;
			
			public  override Annotation  getAnnotation()
			{
				return (Annotation)(this.getSource());
			}
			
			public  override System.Int32  getAnnotationColor()
			{
				return -1;
			}
			
			public  override System.Double  getLeaderScaleFactor()
			{
				// Reads the scale from the listener's active canvas on each call.
				return this.outer.getSceneBuilderForCanvas(this.outer.getActiveCanvas()).getDimensionArrowScale();
			}
			
			
			public AnnotationPreviewAdapter(DesignAnnotationListener owner, GeometryCanvas geometryCanvas, object source, FrameAdapter parentFrame) : base(geometryCanvas, source, parentFrame)
			{
				outer = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}
		}
		#endregion
	}
}
