/*
 * Drives interactive placement of a datum annotation held by an AnnotationMediator. Clicks move
 * the mediator through SELECT_TARGET, SELECT_PLACEMENT and COMMIT_ANNOTATION. A click on a face
 * sets the anchor from a ray-face point producer, mouse moves in SELECT_PLACEMENT drag the anchor
 * and leader, and a double click commits. The preview is a child of the scene builder's preview
 * frame; updatePreview throws it away and rebuilds it with a DatumPreviewAdapter. A nested
 * observer rebuilds the preview, or escapes, whenever the mediator reports a change, and
 * checkPropertyChanges caches attachment index and extents so leaders are recomputed only when
 * these change.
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
	public sealed class DatumListener : TopologyListener
	{
		private System.Boolean hasRoot;
		private FrameAdapter previewFrame;
		private GeometryCanvas canvas;
		private AnnotationMediator mediator;
		/// <summary>
		/// Extents and, below, attachment index from the last leader recompute;
		/// checkPropertyChanges compares against them so the leader is recomputed only when one of
		/// them differs.
		/// </summary>
		private ExtentUV cachedExtents;
		private int attachmentPointOption;
		[JavaFlags(130)][NonSerialized]
		private PlaneXYZ annotationPlane;
		/// <summary>
		/// Dimension arrow scale passed to updateLeaderPoint; the constructor sets it to 1 and then
		/// reads it from the scene builder, and every property check reads it again.
		/// </summary>
		[JavaFlags(130)][NonSerialized]
		private double scaleFactor;
		/// <summary>
		/// Created in initMediator and removed from the mediator in onDeactivate.
		/// </summary>
		private MediatorObserver observer;
		
		public DatumListener(DesignSceneViewer viewer, AnnotationMediator mediator) : base(viewer, false, "ACTION_DatumListener")
		{
			{
				hasRoot = false;
				scaleFactor = 1;
				this.mediator = mediator;
				mediator.setDisableSmartAnchor(true);
				// Preview children sit under the current design's transform, so points that
				// updatePlacement stores in design-local coordinates render at their scene
				// position.
				previewFrame = getSceneBuilder().getPreviewFrame().newChild();
				previewFrame.addTransformBefore(getContext().getCurrentDesign().getTransform());
				canvas = viewer.getActiveCanvas();
				activate();
				// The arrow scale is read only after activate(), replacing the placeholder 1 set
				// above.
				scaleFactor = getSceneBuilderForCanvas(canvas).getDimensionArrowScale();
			}
		}
		
		[JavaFlags(4)]
		public void erasePreview()
		{
			// Removes the frame itself as well as its children, so the next preview needs a fresh
			// child frame, which updatePreview creates.
			if (previewFrame != null)
			{
				previewFrame.removeAllChildren();
				previewFrame.remove();
			}
		}
		
		[JavaFlags(4)]
		public override void executeClickCommand(int currentX, int currentY)
		{
			System.Boolean trueValue = true;
			DatumListener self = this;
			Annotation annotation = mediator.getAnnotation();
			InterestArea area = mediator.getCurrentInterestArea();
			// A click in COMMIT_ANNOTATION re-picks the target just as SELECT_TARGET does, so the
			// target can still change before the commit.
			if (area == AnnotationMediator.SELECT_TARGET || area == AnnotationMediator.COMMIT_ANNOTATION)
			{
				RayXYZ ray = self.getRay(currentX, currentY);
				IPointProducerXYZ producer = null;
				System.Object rollover = getContext().getRollover();
				// Only a face under the cursor yields a producer; any other rollover leaves
				// producer null, and the click then only refreshes the hint.
				if (rollover is FaceInstance)
				{
					FaceInstance face = (FaceInstance) rollover;
					mediator.setFaceInstance(face);
					IDesignMember member = face.getMember();
					if (member != null)
					{
						TransformXYZ transform = member.getTransform();
						// For a dedicated assembly the member's transform is composed with the
						// last edited design's transform before inverting, so the ray is taken
						// into the face's local space.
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
					// With a leader, the leader tip and the anchor both follow the face point and
					// placement comes next; without one, the anchor sits on the face and the
					// interest area stays as it is.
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
				// The placement click fixes the position and advances to COMMIT_ANNOTATION, where
				// a double click commits.
				self.updatePlacement(currentX, currentY);
				mediator.setCurrentInterestArea(AnnotationMediator.COMMIT_ANNOTATION);
			}
			mediator.noteChanges();
			self.updateHint(mediator.getCurrentInterestArea());
		}
		
		[JavaFlags(4)]
		public override void executeDoubleClickCommand(int currentX, int currentY)
		{
			Annotation annotation = mediator.getAnnotation();
			// A double click commits only once an anchor exists; before a target or placement has
			// been chosen it is ignored.
			if (annotation.getAnchorPoint() != null)
			{
				erasePreview();
                canvas.invalidate();
				hasRoot = false;
				mediator.commitCurrentAnnotation();
			}
		}
		
		[JavaFlags(4)]
		public override void onActivate()
		{
			DatumListener self = this;
			base.onActivate();
			mediator.setCurrentInterestArea(AnnotationMediator.SELECT_TARGET);
			self.updateHint(mediator.getCurrentInterestArea());
			self.addHintString(AnnotationMediator.SELECT_TARGET, LString.getLocalizedString("DatumListener_SelectTarget"));
			self.addHintString(AnnotationMediator.SELECT_PLACEMENT, LString.getLocalizedString("DatumListener_SelectPlacement"));
			self.addHintString(AnnotationMediator.COMMIT_ANNOTATION, LString.getLocalizedString("DatumListener_CommitAnnotation"));
			// initMediator runs last and may replace the SELECT_TARGET set above with
			// COMMIT_ANNOTATION when an existing annotation is being modified.
			self.initMediator();
		}
		
		[JavaFlags(4)]
		public override void onDeactivate()
		{
			// Detaches the observer registered in initMediator so mediator changes stop driving
			// this listener's preview.
			mediator.deleteObserver(observer);
			base.onDeactivate();
		}
		
		[JavaFlags(4)]
		public override void onEscape()
		{
			base.onEscape();
			erasePreview();
            mediator.cancel();
		}
		
		[JavaFlags(4)]
		public override void updateMoveLocation(int currentX, int currentY)
		{
			DatumListener self = this;
			base.updateMoveLocation(currentX, currentY);
			// Checks run in priority order: placement follows the cursor; otherwise the preview is
			// rebuilt only when properties changed; otherwise an inactive mediator ends the
			// command.
			if (mediator.getCurrentInterestArea() == AnnotationMediator.SELECT_PLACEMENT)
			{
				self.updatePlacement(currentX, currentY);
			}
			else if (hasRoot && self.checkPropertyChanges())
			{
				updatePreview();
			}
			else if (!mediator.isActive())
			{
				onEscape();
			}
		}
		
		[JavaFlags(4)]
		public void updatePreview()
		{
			DatumListener self = this;
			if (!mediator.isActive())
			{
				onEscape();
			}
			else
			{
				erasePreview();
				// A new child frame is needed each time because erasePreview removed the previous
				// one; it gets scheme colour 22 as an override plus the design transform.
				previewFrame = self.getSceneBuilder().getPreviewFrame().newChild();
				previewFrame.setColor(self.getSceneBuilder().getColorScheme().getColor(22));
				previewFrame.setColorOverride(true);
				previewFrame.addTransformBefore(getContext().getCurrentDesign().getTransform());
				Annotation annotation = mediator.getAnnotation();
				// A DatumAnnotation without a name is not ready, so its leader is not recomputed
				// and the adapter does not draw it; any other annotation type is always ready.
				System.Boolean ready = !((annotation is DatumAnnotation)) || ((DatumAnnotation) annotation).getName() != null ? true : false;
				if (ready)
				{
					self.checkPropertyChanges();
				}
				DecalAnnotationFrameAdapter adapter = new DatumListener.DatumPreviewAdapter(this, canvas, mediator.getAnnotation(), previewFrame);
				adapter.setSkipPick(true);
				if (ready)
				{
					adapter.updateSource();
                    canvas.invalidate();
				}
			}
		}
		
		private void  initMediator()
		{
            mediator.activate();
			observer = new DatumListener.DatumMediatorObserver(this, mediator);
			// An annotation being modified starts at COMMIT_ANNOTATION so it can be committed or
			// retargeted at once; a new one starts at SELECT_TARGET.
			mediator.setCurrentInterestArea(!mediator.isModifyingAnnotation() ? AnnotationMediator.SELECT_TARGET : AnnotationMediator.COMMIT_ANNOTATION);
		}
		
		private void  updatePlacement(int currentX, int currentY)
		{
			Annotation annotation = mediator.getAnnotation();
			// A leader is added on first placement, so an annotation created without one still has
			// a leader to drag.
			if (annotation.getLeaders().isEmpty())
			{
				annotation.addLeader(new Leader(annotation.getArrowHead()));
			}
			PointXYZ point = getAnnotationAnchorPoint(annotation, currentX, currentY);
			// The picked point goes into design-local coordinates through the inverse design
			// transform, matching the transform placed before the preview frame.
			point = getContext().getCurrentDesign().getTransform().invert().transform(point);
            annotation.setAnchorPoint(point);
			annotationPlane = getParallelPlane(point, currentX, currentY);
			annotation.updateLeaderPoint(annotationPlane, new PointHolderXYZ(point), scaleFactor);
			updatePreview();
			mediator.noteChanges();
		}
		
		private System.Boolean  checkPropertyChanges()
		{
			System.Boolean result = true;
			Annotation annotation = mediator.getAnnotation();
			scaleFactor = getSceneBuilderForCanvas(canvas).getDimensionArrowScale();
			ExtentUV extents = annotation.getExtentsInMillimetersWithoutLeader();
			// changed is true when either the attachment index or the extents differ from the
			// cached pair, for example index 2 cached and 3 now.
			System.Boolean changed = !(annotation.getAttachmentPointIndex() == attachmentPointOption && extents.Equals(cachedExtents)) ? true : false;
			if (changed && annotation.hasLeader())
			{
				// With no plane from a click yet, one is built through the anchor at its current
				// screen position.
				if (annotationPlane == null)
				{
					PointXYZ anchor = annotation.getAnchorPoint().getPoint();
					Point screenPoint = getScreenPoint(anchor);
					annotationPlane = getParallelPlane(anchor, screenPoint.x, screenPoint.y);
				}
				annotation.updateLeaderPoint(annotationPlane, null, scaleFactor);
				attachmentPointOption = annotation.getAttachmentPointIndex();
				cachedExtents = extents;
				return result;
			}
			// Returns false when nothing changed or the annotation has no leader; the cache is
			// updated only on the true path.
			return false;
		}
		#region Nested Types
				
		[InnerAttribute]
		[JavaFlags(32)]
		public class DatumPreviewAdapter : DecalAnnotationFrameAdapter
		{
			[JavaFlags(32770)][EditorBrowsable(EditorBrowsableState.Never)]
			private DatumListener outer;
			
			public  override Annotation  getAnnotation()
			{
				return (Annotation)(this.getSource());
			}
			
			/// <summary>
			/// Reads the scale from the active canvas on each call instead of using the listener's
			/// cached scaleFactor.
			/// </summary>
			public  override System.Double  getLeaderScaleFactor()
			{
				return this.outer.getSceneBuilderForCanvas(this.outer.getActiveCanvas()).getDimensionArrowScale();
			}
			
			public  override System.Int32  getAnnotationColor()
			{
				return -1;
			}
			
			
			public DatumPreviewAdapter(DatumListener owner, GeometryCanvas geometryCanvas, object source, FrameAdapter parentFrame) : base(geometryCanvas, source, parentFrame)
			{
				outer = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}
		}
		
		[InnerAttribute]
		[JavaFlags(32)]
		public class DatumMediatorObserver : MediatorObserver
		{
			[JavaFlags(32770)][EditorBrowsable(EditorBrowsableState.Never)]
			private DatumListener outer;
			
			/// <summary>
			/// Runs on mediator changes: refreshes the hint, then ends the command if the mediator
			/// went inactive, otherwise rebuilds the preview.
			/// </summary>
			public  override void  updateMediatorObserver(Mediator source, System.Object argument)
			{
				outer.updateHint(outer.mediator.getCurrentInterestArea());
				if (!outer.mediator.isActive())
				{
					outer.onEscape();
				}
				else
				{
					outer.erasePreview();
					outer.updatePreview();
				}
			}
			
			
			public DatumMediatorObserver(DatumListener owner, Mediator observed) : base(observed)
			{
				outer = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
			}
			
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public  new   object  MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[JavaFlags(4227073)]
			public  override System.String  ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
		#endregion
	}
}
