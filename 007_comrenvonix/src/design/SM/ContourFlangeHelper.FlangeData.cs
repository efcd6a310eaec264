using System;
namespace com.renvonix.design.SM {
    public partial class ContourFlangeHelper {
        /// <summary>
        /// Walks the profile from both ends of the tab. The tab becomes the base (its material lies
        /// on the left of the tab line, on the right when the thickness is reversed), and the chain
        /// leaving each of its ends gives one top-level flange with the flanges attached after it.
        /// With no tab there are no flanges.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        private com.fenvovio.jgl.Sequence computeFlangeData() {
            ContourFlangeHelper self = this;
            com.fenvovio.jgl.Sequence flanges = new com.fenvovio.jgl.Array();
            processedPrimitives.clear();
            if (tabPrimitive == null) {
                return flanges;
            }
            com.renvonix.geometry.PlaneXYZ plane = self.getSketchPlane();
            com.renvonix.geometry.FigureUV tab = tabPrimitive.getFigure();
            com.renvonix.geometry.VectorUV tabDirection = new com.renvonix.geometry.VectorUV(tab.getStart(), tab.getEnd()).normalize();
            com.renvonix.geometry.VectorUV thicknessVector = reverseThickness ? tabDirection.perpendicular().reverse() : tabDirection.perpendicular();
            tabPrimitiveDirection = plane.mapUVtoXYZ(tabDirection);
            tabMaterialDirXYZ = plane.mapUVtoXYZ(thicknessVector);
            processedPrimitives.add(tabPrimitive);
            com.renvonix.geometry.PointUV[] ends = new com.renvonix.geometry.PointUV[] { tab.getStart(), tab.getEnd() };
            for (int i = 0; i < ends.Length; i++) {
                ContourChildFlange flange = self.getAttachedFlangeData(tabPrimitive, ends[i], thicknessVector, null);
                if (flange != null) {
                    flanges.add(flange);
                }
            }
            return flanges;
        }
    }
}
