/*
 * Builds the displayed visuals for a Hatch source by painting its hatch pattern inside a composite
 * figure supplied through setHatchFigure. The constructor creates one child frame. updateSource
 * reads the Hatch, translates this frame by the hatch's figure offset and clears the child. If a
 * figure has been set, it builds a HatchPainter from the hatch's pattern, colour, scale, weight,
 * angle and tweak distance, and adds a HatchMeshAdapter to the child. On removal, onDisconnect
 * runs before the base removal so the figure overlay is removed first.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using System.Windows.Forms;
using System.Drawing;
using com.renvonix.geometry;
using com.renvonix.ui;
using com.renvonix.ui.directX;

namespace com.renvonix.engineering.ui
{
    public abstract partial class HatchFrameAdapter : com.renvonix.ui.directX.FrameAdapter {
        private com.renvonix.geometry.CompositeFigureUV hatchFigure;
        private com.ms.wfc.ui.Color color;
        private System.Int32 thickness;
        private com.renvonix.ui.HatchPainter hatchPainter;
        private com.renvonix.ui.directX.FrameAdapter child;
        private com.renvonix.ui.directX.FigureOverlayAdapter figureOverlay;
        
        public abstract double getScaleFactor();
        
        public abstract int getHatchColor();
        
        public HatchFrameAdapter(com.renvonix.ui.directX.GeometryCanvas canvas, object source, com.renvonix.ui.directX.FrameAdapter parent) : base(canvas, source, parent) {
            this.thickness = 1;
            // The child is created once here and reused; each updateSource call clears its visuals
            // instead of replacing it.
            this.child = this.newChild();
            this.child.setRequireRemedial(true);
        }
        [JavaFlags(4)]
        public override void onFrameRemove(bool deferComCalls) {
            this.onDisconnect(deferComCalls);
            base.onFrameRemove(deferComCalls);
        }
        
        public virtual void setHatchFigure(com.renvonix.geometry.CompositeFigureUV targetFigure) {
            this.hatchFigure = targetFigure;
        }
        
        public override void updateSource() {
            // The cast requires the source to be a Hatch; any other source type throws here.
            Hatch hatch = (Hatch)this.getSource();
            com.renvonix.geometry.TransformUV transform = com.renvonix.geometry.TransformUV.newTranslation(hatch.getFigureOffset());
            this.setTransform(transform.asXYZ());
            // Clearing happens before the hatchFigure check, so an update with no figure set
            // leaves the child empty.
            if (this.child != null) {
                this.child.removeAllVisuals();
            }
            if (this.hatchFigure != null) {
                // A new painter replaces the previous one on each update; the hatch angle is
                // converted from degrees.
                this.hatchPainter = new com.renvonix.ui.HatchPainter(hatch.getHatchPattern(), this.hatchFigure, 
                    com.renvonix.ui.directX.GeometryCanvas.getColor(hatch.getHatchingColor()), hatch.getHatchingScale(), hatch.getHatchingWeight(), 
                    com.renvonix.geometry.AngleUV.fromDegrees(hatch.getHatchingAngle()), hatch.getTweakDistance());
                com.renvonix.ui.directX.MeshAdapter meshAdapter = new HatchFrameAdapter.HatchMeshAdapter(this, this.getCanvas(), hatch);
                this.child.addVisualMesh(meshAdapter);
            }
        }
        
        [JavaFlags(4)]
        public override void onDisconnect(bool deferComCalls) {
            if (this.figureOverlay != null) {
                this.figureOverlay.remove();
                // Setting the field to null after removal turns a repeated disconnect into a
                // no-op.
                this.figureOverlay = null;
            }
        }
    }
}
