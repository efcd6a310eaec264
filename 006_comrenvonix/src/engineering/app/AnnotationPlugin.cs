/*
 * Places an annotation interactively: clicks set its anchor or its leader's end point on the z = 0
 * plane, mouse moves drag the anchor once a leader end exists, and a double click commits through
 * the mediator. The nested observer reacts to each mediator notification by refreshing the hint
 * and then tearing down, moving or rebuilding the preview. The preview is a nested frame adapter
 * drawn under the scene's preview frame. setMediator has to run before initialize, because
 * initMediator builds the observer from the mediator field. terminate erases the preview, detaches
 * that observer and cancels the mediator.
 */
namespace com.renvonix.engineering.app
{
    using System;
    using System.ComponentModel;
    using com.renvonix.engineering.app;
    using com.renvonix.engineering.client;
    using com.renvonix.engineering.app;
    using com.renvonix.geometry;
    using com.renvonix.ui.directX;
    using com.renvonix.utils;
    using com.ms.wfc.app;
    using com.ms.wfc.core;
    using com.ms.wfc.ui;
    using com.renvonix.engineering.ui;

    public class AnnotationPlugin : SelectionPlugin
    {
        public class MediatorObserver : com.renvonix.utils.MediatorObserver
        {
            [
            EditorBrowsable(EditorBrowsableState.Never)
            ]
            private AnnotationPlugin _htr;
            
            /// <summary>
            /// The hint is refreshed on every notification. After that there are three paths: an
            /// inactive mediator clears the preview and returns to the default action, a
            /// PointHolderXYZ argument only repositions the existing preview, and any other
            /// argument erases and rebuilds it.
            /// </summary>
            public override void updateMediatorObserver(com.renvonix.utils.Mediator source, object argument)
            {
                _htr.getListener().updateHint(_htr.mediator.getCurrentInterestArea());

                if(!_htr.mediator.isActive())
                {
                    _htr.erasePreview();
                    _htr.getListener().getSceneBuilder().getCanvas().invalidate();
                    _htr.getListener().activateDefault();
                }
                else if (argument is com.renvonix.geometry.PointHolderXYZ)
                {
                    _htr.updatePreviewLocation();
                }
                else
                {
                    _htr.erasePreview();
                    _htr.updatePreview();
                    _htr.getListener().invalidateAllCanvases();
                }
            }
			public MediatorObserver(AnnotationPlugin b, com.renvonix.utils.Mediator dummy0)
				: base(dummy0)
			{
                // Failing here surfaces a missing plugin at construction rather than at the first
                // notification.
                if (b == null)
                {
                    throw new NullReferenceException();
                }
                _htr = b;
            }

		}

        private com.renvonix.engineering.ui.DecalAnnotationFrameAdapter annotationFrame;
        /// <summary>
        /// Only matters for annotations with a leader. It is true after a click has placed the
        /// leader's end point, and it is cleared by the next click, which places the anchor.
        /// </summary>
        private bool hasRoot = false;
        private com.renvonix.utils.MediatorObserver helper;
        private AnnotationMediator mediator;
        private com.renvonix.ui.directX.FrameAdapter previewFrame;
        private com.renvonix.geometry.ExtentUV cachedExtents = com.renvonix.geometry.ExtentUV.EMPTY_UV;
        private int attachmentPointOption = -1;
        /// <summary>
        /// Holds identity between picks; each pick multiplies in the view translation and resets it
        /// afterwards, so the offset never compounds across calls.
        /// </summary>
        private TransformXYZ gridTransform = TransformXYZ.IDENTITY_TRANSFORM;

        public virtual void setMediator(com.renvonix.utils.Mediator mediator)
        {
            // Throws InvalidCastException for any mediator that is not an AnnotationMediator.
            this.mediator = (AnnotationMediator) mediator;
        }

        public override void initialize(BlockListener listener)
        {
            base.initialize(listener, "ACTION_AnnotationPlugin");
            previewFrame = getListener().getSceneBuilder().getPreviewFrame();
            initMediator();
        }

        public virtual void erasePreview()
        {
            if (annotationFrame != null)
            {
                annotationFrame.remove();              
            }

            if (previewFrame != null)
            {
                previewFrame.removeAllChildren();
            }
        }    
        
        
        /// <summary>
        /// For an annotation with a leader, clicks alternate. Click 1 sets the leader end, turns
        /// pick start mode off and sets hasRoot. Click 2 sets the anchor and clears hasRoot, so
        /// click 3 starts over. Without a leader, every click simply moves the anchor.
        /// </summary>
        public override void click(int currentX, int currentY)
        {
            setPickStartMode(true);            
            Annotation annotation = this.mediator.getAnnotation();

            TransformXYZ viewTransform = getListener().getTransform();
            gridTransform = gridTransform.multiply(TransformXYZ.newTranslation(viewTransform.translationComponent()));
            getListener().getSceneBuilder().enableGrid(gridTransform);
            PointHolderXYZ newAnchor = getPointHolderOnPlane(currentX, currentY);
            // Without this reset, the next call would multiply the translation in again and double
            // the offset.
            gridTransform = TransformXYZ.IDENTITY_TRANSFORM;

            if (!annotation.hasLeader())
            {
                annotation.setAnchorPoint(newAnchor);
                this.getSession().setAnnotationOwner(getListener().getContext().getAnnotationOwner());
            }
            else if (!hasRoot)
            {
                this.getSession().setAnnotationOwner(getListener().getContext().getAnnotationOwner());
                ((Leader) annotation.getLeaders().front()).setToPoint(newAnchor);
                this.setPickStartMode(false);
                hasRoot = true;
            }
            else
            {
                annotation.setAnchorPoint(newAnchor);
                hasRoot = false;
            }
            ((Notable) this.mediator).noteChanges();
        }

        public override void doubleClick(int currentX, int currentY)
        {
            mediator.commit();
        }

        public virtual void initMediator()
        {
            helper = new AnnotationPlugin.MediatorObserver(this, this.mediator);
        }

        public override void terminate()
        {
            erasePreview();
            // The observer is detached before cancel, so any notification that cancel raises
            // cannot reach the erase-and-activateDefault branch during teardown.
            mediator.deleteObserver(helper);
            mediator.cancel();
            base.terminate();
        }

        public class AnnotationFrameAdapter : DecalAnnotationFrameAdapter
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            private AnnotationPlugin _hts;

            public override Annotation getAnnotation()
            {
                return (Annotation) getSource();
            }

            /// <summary>
            /// Uses the header's line style, resolved through the layer manager. With no header it
            /// falls back to scheme colour index 4.
            /// </summary>
            public override int getAnnotationColor()
			{
				EntityHeaderProperties headerProperties = getAnnotation().getHeaderProperties();
				int result;
				if (headerProperties != null)
				{
					result = headerProperties.getLineStyle(_hts.getListener().getContext().getLayerManager()).getColor();
				}
				else
				{
					result = _hts.getListener().getSceneBuilder().getColorScheme().getColor(4);
				}
				return result;
			}

			public override double getScaleFactor()
			{
				return _hts.getListener().getSceneBuilder().getSceneScaleFactor();
			}

			public AnnotationFrameAdapter(AnnotationPlugin b, com.renvonix.ui.directX.GeometryCanvas dummy0, object dummy1, com.renvonix.ui.directX.FrameAdapter dummy2)
				: base(dummy0, dummy1, dummy2)
			{
                if(b==null)
                {
                    throw new NullReferenceException();
                }
				_hts = b;
			}
		}

        public override void updateMoveLocation(int currentX, int currentY)
        {
            Annotation annotation = this.mediator.getAnnotation();

            TransformXYZ viewTransform = getListener().getTransform();
            gridTransform = gridTransform.multiply(TransformXYZ.newTranslation(viewTransform.translationComponent()));
            SceneBuilder sceneBuilder = getListener().getSceneBuilder();
            TransformXYZ compare = sceneBuilder.getGridTransform();
            // Re-enabling the grid only when it differs from the scene's current grid avoids
            // redundant grid updates on every mouse move.
            if (!gridTransform.Equals(compare))
            {
                sceneBuilder.enableGrid(gridTransform);
            }

            PointHolderXYZ newAnchor = getPointHolderOnPlane(currentX, currentY);
            gridTransform = TransformXYZ.IDENTITY_TRANSFORM;

            // The anchor follows the mouse only after a click has set the leader end. Annotations
            // without a leader ignore moves.
            if (annotation.hasLeader() && hasRoot)
            {
                annotation.setAnchorPoint(newAnchor);
                this.mediator.noteChanges(newAnchor);
            }
        }

        public virtual void updatePreview()
        {
            // When the mediator cannot commit, no preview is built, so the one the observer just
            // erased stays gone.
            if(mediator.canCommit())
            {
                Annotation annotation = this.mediator.getAnnotation();
                com.renvonix.ui.directX.GeometryCanvas geometryCanvas = getListener().getSceneBuilder().getCanvas();
                
                
                // A new adapter is created on each rebuild. The previous one was already removed
                // by erasePreview in the observer.
                annotationFrame = new AnnotationPlugin.AnnotationFrameAdapter(this, geometryCanvas, annotation, previewFrame);
                annotationFrame.setForDrawings(true);
                annotationFrame.setTwoDimensional(true);
                // The leader point is synced to the anchor before updateSource, so the drawn
                // leader meets the current anchor.
                annotation.updateLeaderPoint(annotation.getAnchorPoint());
                annotationFrame.updateSource();
                geometryCanvas.invalidate();
            }
        }

        public virtual void updatePreviewLocation()
        {
            // Until updatePreview has built a frame, location updates do nothing.
            if (annotationFrame != null)
            {
                annotationFrame.updatePosition();
                getListener().getSceneBuilder().getCanvas().invalidate();
            }
        }

        private PointHolderXYZ getPointHolderOnPlane(int currentX, int currentY)
        {
            PointXYZ rawPosition =  getListener().getPoint(currentX, currentY).asXYZ();
            rawPosition = gridTransform.transform(rawPosition);

            // Dropping z flattens every pick onto the plane, so a transformed point (4, 4, 9)
            // becomes (4, 4, 0).
            PointXYZ point = new PointXYZ(rawPosition.x, rawPosition.y, 0.0);
            return new PointHolderXYZ(point);
        }
    }
}
