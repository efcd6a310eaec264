/*
 * Draws a bill-of-materials view on a drawing sheet. A scale frame carries the view's scale and
 * origin; under it, one branch holds the border wire mesh and another an image mesh built from a
 * clone of the view's BOM image. The constructor calls updateState once, so the frame is filled on
 * creation.
 */
using System;
using System.Windows.Forms;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.ui.directX;

namespace com.renvonix.drawing.ui
{
    public class BOMViewWrapper : FrameAdapter 
        , DrawingSceneBuilder.IConditionalUpdate
    {
        private IBOMView view;
        private FrameAdapter scaleFrame;
        private FrameAdapter borderSetFrame;
        private FrameAdapter viewFrame;
        private FrameAdapter unStyledVisibleSetFrame;
        private Image clonedImage;

        public BOMViewWrapper(GeometryCanvas canvas, IBOMView view)
            : base(canvas, view, null)
        {
            this.view = view;

            this.scaleFrame = newChild();
            this.borderSetFrame = scaleFrame.newChild();

            this.viewFrame = scaleFrame.newChild();
            this.viewFrame.setRequireRemedial(true);

            this.unStyledVisibleSetFrame = borderSetFrame.newChild();

            updateState(true);
        }

        public virtual FrameAdapter getUnStyledEdges () {
            return this.unStyledVisibleSetFrame;
        }


        /// <summary>
        /// Forwards only viewHasChanged to the single-argument overload.
        /// </summary>
        public virtual void updateState(bool viewHasChanged, int updateTaggedFieldInstances, bool updateMeshData, bool repositionDimension, IBusyBodyContextObject busyBodyContextObject)
        {
            updateState(viewHasChanged);
        }

        public virtual void updateState(bool viewHasChanged)
        {
            PointUV projectedWorldOrigin = ((ISheetInhabitant)this.view).getProjectedWorldOrigin();
            ExtentUV extents = ((IDraftingComponent)this.view).getExtents();

            double designUnitAdjustedScale = ((IDraftingComponent)this.view).getDesignUnitAdjustedScale(); 
            // Set on scaleFrame, so border and image both follow the scale and origin translation.
            this.scaleFrame.setTransform(TransformXYZ.newScale(designUnitAdjustedScale).multiply(TransformXYZ.newTranslation(projectedWorldOrigin.asXYZ())));
            this.setBoundingBox(new ExtentXYZ(new PointXYZ(extents.lower.u, extents.lower.v, 0.0), new PointXYZ(extents.upper.u, extents.upper.v, 0)));
            // Clearing first keeps repeated updates from stacking meshes; an invisible view is
            // left empty.
            this.unStyledVisibleSetFrame.releaseAllMeshes();
            this.viewFrame.clearRecursive();

            if (view.getVisible())
            {
                FigureUV borderFigure = view.getBorderFigure();
                this.unStyledVisibleSetFrame.newWireMesh(borderFigure);

                Image image = view.getBomImage();
                if (image != null)
                {
                    // The previous clone is disposed first; when the view returns no image, the
                    // old clone is kept and drawn again below.
                    if (this.clonedImage != null)
                    {
                        clonedImage.dispose();
                        clonedImage = null;
                    }

                    // If the Metafile cast or the clone throws, clonedImage stays null and no
                    // image mesh is added.
                    try
                    {
                        clonedImage = (Image)((Metafile)image).MemberwiseClone();
                    }
                    catch (System.Exception)
                    {
                    }

                }

                if (this.clonedImage != null)
                {
                    ImageMeshAdapter imageMeshAdapter =
                        new ImageMeshAdapter(
                            getCanvas(),
                            this.view.getBOMTable(),
                            this.clonedImage,
                            extents,
                            false
                            );

                    this.viewFrame.addVisualMesh(imageMeshAdapter);
                }
            }
        }
    }
}
