/*
 * Base for drawing views placed relative to a reference view, holding an extra transform and an
 * alignment switch. The constructor copies scale from the previous view, so that view must be
 * non-null. getViewPlane applies the transform to the plane the base class computes.
 * getAlignmentVector maps that plane's normal into the reference view's UV space, and
 * getMovementVector uses the result to restrict dragging to that direction while alignment is on.
 */
using System;
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.engineering;
using com.renvonix.drawing.server;

namespace com.renvonix.drawing.server
{
    /// <summary>
    /// Summary description for AlignedView.
    /// </summary>
    public abstract class AlignedView : DependentView, IAlignedView
    {
        /// <summary>
        /// Cleared by terminate; getViewPlane, and through it getAlignmentVector, depend on it.
        /// </summary>
        private TransformXYZ transform;
        
        public bool alignment;

        public AlignedView(DrawingView	previousView,
                        DetailingOptions	detailingOptions,
                        TransformXYZ transform,
                        PointUV viewOrigin,
                        IPlaneProducerXYZ viewPlane,
                        int activeConfigurationID,
                        String viewTitle,
                        bool showHiddenLines,
                        bool showTangentEdges,
                        bool showWithPerspective,
                        bool showViewTitle,
                        bool showExploded,
                        bool showAsFlatPattern,
                        bool showScale) : 
        base(previousView,
                detailingOptions,
                viewOrigin,
                viewPlane,
                activeConfigurationID,
                previousView.getScaleNumerator(),
                previousView.getScaleDenominator(),
                viewTitle,
                showHiddenLines,
                showTangentEdges,
                showWithPerspective,
                showViewTitle,
                showExploded,
                showAsFlatPattern,
                showScale)
        {
            // New views start aligned; setAlignment can switch this off.
            alignment = true;
            this.transform = transform;
        }

        public virtual bool isAligned() 
        {
            bool returnValue = alignment;
                  
            return returnValue;
        }
        
        public override VectorUV getMovementVector(VectorUV rawVector) 
        {
            VectorUV alignmentVector;
            double scalar;
            VectorUV returnValue;

            //	At this point, we're in the mainView's UV coordinates...

            if (!alignment) 
            {
                returnValue = rawVector;
            } 
            else 
            {
                if ((alignmentVector = getAlignmentVector()) != null) //alignmentVector=null for detail views!
                {
                    // Projects the raw move onto the alignment direction: scalar is dot(a, r)
                    // divided by dot(a, a). Example: with a = (1, 0) and r = (3, 4), scalar is 3
                    // and the result is (3, 0), so only the aligned component survives.
                    scalar =
                    ( ( alignmentVector.u * rawVector.u ) +
                    ( alignmentVector.v * rawVector.v ) ) /
                    ( ( alignmentVector.u * alignmentVector.u ) +
                    ( alignmentVector.v * alignmentVector.v ) );

                    returnValue = new VectorUV( alignmentVector.u * scalar, alignmentVector.v * scalar );
                }
                else
                {
                    returnValue = rawVector;
                }
            }
            return returnValue;
        }

        public override PlaneXYZ getViewPlane()
        {
            PlaneXYZ returnValue = transform.transform(base.getViewPlane());
            
            return returnValue;
        }
                
        public virtual TransformXYZ getTransform() 
        {
            return transform;
        }

        public virtual void setAlignment(bool alignment) 
        {
            this.alignment = alignment;
        }

        public override void terminate() 
        {
            // After this, getViewPlane can no longer be called because the transform is gone.
            transform = null;
            base.terminate();
        }

        public virtual VectorUV getAlignmentVector() 
        {
            PlaneXYZ	viewPlane = this.getViewPlane();

            // Offsets the reference plane's origin by this view's plane normal and maps that point
            // into the reference view's UV coordinates; the normalized result is the direction of
            // the normal as seen in the reference view.
            PointXYZ addedPoint = viewPlane.normal.asPoint().add(this.getReferenceView().getPlane().origin);
            return this.getReferenceView().getPlane().mapXYZtoUV(addedPoint).asVector().normalize();
        }
    }
}
