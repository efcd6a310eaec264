/*
 * Gives a drawing view a reference view that it follows, and passes most of its questions on to
 * that reference. The constructor takes the sheet and source version from the reference and then
 * registers the new view with it through addDependentView. Exploded view ID, dimensions, model
 * units, section-face and flat-pattern flags, projected-dimension transforms, hole face pairs and
 * the view plane all come from the reference. Chains of dependent views end at the first reference
 * that is not itself a DependentView.
 */
namespace com.renvonix.drawing.server {
    using com.renvonix.design.server;
    using com.renvonix.design;
    using com.renvonix.topology.server;
    using com.renvonix.utils;
    using com.ms.vjsharp.cor;
    using System;
    
    
    public abstract class DependentView : com.renvonix.drawing.server.DrawingView {
        
        /// <summary>
        /// The view this one depends on. The constructor sets it, and nothing here changes it
        /// afterwards.
        /// </summary>
        private com.renvonix.drawing.server.DrawingView referenceView;
        
        /// <summary>
        /// The reference must be non-null, because the base constructor call already calls
        /// getSheetLocal and getSourceVersion on it. The new view therefore always sits on the same
        /// sheet as its reference.
        /// </summary>
        public DependentView(com.renvonix.drawing.server.DrawingView referenceView, com.renvonix.engineering.DetailingOptions detailingOptions, com.renvonix.geometry.PointUV viewOrigin, com.renvonix.geometry.IPlaneProducerXYZ viewPlane, int activeConfigurationID, double scaleNumerator, double scaleDenominator, string viewTitle, bool showHiddenLines, bool showTangentEdges, bool showWithPerspective, bool showViewTitle, bool showExploded, bool showAsFlatPattern, bool showScale) : 
                base(referenceView.getSheetLocal(), detailingOptions, viewOrigin, viewPlane, referenceView.getSourceVersion(), activeConfigurationID, scaleNumerator, scaleDenominator, viewTitle, showHiddenLines, showTangentEdges, showWithPerspective, showViewTitle, showExploded, showAsFlatPattern, showScale) {
            this.referenceView = referenceView;
            // Registration happens only after the base constructor has finished, so the reference
            // is given a fully built view.
            referenceView.addDependentView(this);
        }
        
        /// <summary>
        /// Returns the reference's plane. The viewPlane producer given to the constructor is not
        /// used here.
        /// </summary>
        public virtual com.renvonix.geometry.PlaneXYZ getViewPlane() {
            return referenceView.getPlane();
        }
        
        [JavaFlags(17)]
        public override sealed com.renvonix.utils.Guid getAssemblyExplodedViewID() {
            return referenceView.getAssemblyExplodedViewID();
        }
        
        public override com.renvonix.design.IDesignDimension getDesignDimension(com.renvonix.engineering.DimensionUV dimension) {
            return referenceView.getDesignDimension(dimension);
        }
        
        public override int getDesignModelUnits() {
            return referenceView.getDesignModelUnits();
        }
        
        public override com.renvonix.drawing.server.DrawingView getReferenceViewLocal() {
            return referenceView;
        }
        
        /// <summary>
        /// Walks up the chain one reference at a time. Example: a detail of a detail of a base view
        /// returns the base view.
        /// </summary>
        public override com.renvonix.drawing.server.DrawingView getRootReferenceViewLocal() {
            com.renvonix.drawing.server.DrawingView getRootReferenceViewLocal = referenceView;
            // The loop stops at the first reference that is not a DependentView, so a direct
            // reference that is a plain view is returned as it is.
            while ((getRootReferenceViewLocal as DependentView) != null) {
                getRootReferenceViewLocal = getRootReferenceViewLocal.getReferenceViewLocal();
            }
            return getRootReferenceViewLocal;
        }
        
        public override bool mayHaveSectionedFaces() {
            return referenceView.mayHaveSectionedFaces();
        }
        
        public override bool showAsFlatPattern() {
            return referenceView.showAsFlatPattern();
        }
        
        public override com.renvonix.engineering.DimensionUV transformProjectedDimension(com.renvonix.geometry.PlaneXYZ viewPlane, com.renvonix.geometry.PlaneXYZ dimensionPlane, object driver, com.renvonix.engineering.DimensionUV oldDimension) {
            return referenceView.transformProjectedDimension(viewPlane, dimensionPlane, driver, oldDimension);
        }
        
        [JavaFlags(4)]
        public override com.renvonix.design.server.FaceOperationAssociator getTappedHoleFaceOperationPairs() {
            return referenceView.getTappedHoleFaceOperationPairs();
        }
        
        [JavaFlags(4)]
        public override com.renvonix.design.server.FaceOperationAssociator getHoleMajorFaceOperationPairs() {
            return referenceView.getHoleMajorFaceOperationPairs();
        }
    }
}
