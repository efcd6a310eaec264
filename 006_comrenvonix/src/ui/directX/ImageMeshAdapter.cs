/*
 * ImageMeshAdapter ties an image to a flat rectangular mesh built from UV extents, and it draws
 * the image through the canvas's bltImage rather than through the mesh. The constructor marks the
 * adapter possibly remedial, invisible and never rendered, so the image appears when
 * remedialRender is called. remedialRender scales the visual transform by 1 / imageScale before
 * the blit. When the mesh is released, the image is disposed if the adapter owns it. The nested
 * ExtentUVMesh supplies the rectangle's faces, vertices and normals from fixed arrays.
 */
using System;
using com.ms.wfc.ui;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.ms.wfc.data;
using com.fenvovio.jgl.adapters;
using com.fenvovio.jgl;
using com.fenvovio.jgl.predicates;

namespace com.renvonix.ui.directX
{
    public class ImageMeshAdapter : MeshAdapter
    {
        private Image image;
        /// <summary>
        /// ownImage decides whether onMeshRelease disposes the image; the constructors without this
        /// argument pass true.
        /// </summary>
        private bool ownImage;
        private bool adjustForResolution;
        private ExtentUV extents;
        /// <summary>
        /// The drawn size is divided by imageScale, and the constructors without this argument pass
        /// 1.
        /// </summary>
        private float imageScale;

        /// <summary>
        /// The defaults along the constructor chain are ownImage true, imageScale 1 and
        /// adjustForResolution false.
        /// </summary>
        public ImageMeshAdapter(GeometryCanvas canvas, System.Object source, Image image, ExtentUV extents)
            : this(canvas, source, image, extents, true)
        {
        }

        public ImageMeshAdapter(GeometryCanvas canvas, System.Object source, Image image, ExtentUV extents, float imageScale)
            : this(canvas, source, image, extents, true, imageScale)
        {
        }

        public ImageMeshAdapter(GeometryCanvas canvas, System.Object source, Image image, ExtentUV extents, bool ownImage)
            : this(canvas, source, image, extents, ownImage, 1.0f)
        {
        }

        public ImageMeshAdapter(GeometryCanvas canvas, System.Object source, Image image, ExtentUV extents, bool ownImage, float imageScale)
            : this(canvas, source, image, extents, ownImage, imageScale, false)
        {
        }

        public ImageMeshAdapter(GeometryCanvas canvas, System.Object source, Image image, ExtentUV extents, bool ownImage, float imageScale, bool adjustForResolution)
            : base(canvas, source, new ExtentUVMesh(extents), 0)
        {
            setPossiblyRemedial(true);
            this.image = image;
            this.ownImage = ownImage;
            this.adjustForResolution = adjustForResolution;
            // The image's handle is fetched at construction, so a null image throws a
            // NullReferenceException here rather than at draw time.
            image.getHandle();
            this.extents = extents;
            this.imageScale = imageScale;
            // The adapter is invisible and never rendered through the normal path, so drawing is
            // left to remedialRender.
            setVisible(false);
            setNeverRender();
        }

        public override void onMeshRelease(bool deferComCalls)
        {
            // Only an owned image is disposed, but the reference is dropped either way, so
            // getImage returns null after release.
            if (ownImage && null != image)
            {
                image.dispose();
            }

            image = null;
            base.onMeshRelease(deferComCalls);
        }

        public override void remedialRender(TransformXYZ visualTransform, int color, ILinePattern pattern, double lineStyleScale, int penWidth, bool forceUpdate, bool recompute, bool updateScreenData, IBusyBodyContextObject busyBodyContextObj)
        {
            // Builds a transform from the visual one, with a scale of 1 / imageScale placed
            // between translations by minus and plus the translation part. The scale is therefore
            // applied with the offset taken out and then put back. With imageScale 2, the image is
            // drawn at half size.
            VectorXYZ offset = visualTransform.translationComponent();
            TransformXYZ scaleTransform = visualTransform.multiply(TransformXYZ.newTranslation(offset.negate()));
            scaleTransform = scaleTransform.multiply(TransformXYZ.newScale(1.0f / imageScale));
            scaleTransform = scaleTransform.multiply(TransformXYZ.newTranslation(offset));
            getCanvas().bltImage(image, scaleTransform, adjustForResolution);
        }

        public virtual Image getImage()
        {
            Image var_loc2;
            {
                var_loc2 = image;
                return var_loc2;
            }
        }

        /// <summary>
        /// Returns the extents given at construction, which are the same ones the mesh is built
        /// from.
        /// </summary>
        public virtual ExtentUV getExtents()
        {
            ExtentUV var_loc2;
            {
                var_loc2 = extents;
                return var_loc2;
            }
        }

        /// <summary>
        /// This is the mesh of the extents rectangle: four corners at z = 0, all with the normal
        /// (0, 0, -1).
        /// </summary>
        private class ExtentUVMesh : IDataMeshProducer
        {
            private ExtentUV extents;
            private int[] faceData;
            private float[] normalData;
            private float[] vertexData;

            public ExtentUVMesh(ExtentUV extents)
            {
                this.extents = extents;
                // The arrays are filled at construction, and each getter also regenerates them if
                // its array is null.
                generateMeshData();
            }

            public virtual IntArray getFaceData()
            {
                IntArray var_loc3;
                {
                    if (null == faceData)
                    {
                        generateMeshData();
                    }

                    // Each call wraps the current array in a new IntArray.
                    var_loc3 = new IntArray(faceData);
                    return var_loc3;
                }
            }

            public virtual FloatArray getNormalData()
            {
                FloatArray var_loc3;
                {
                    if (null == normalData)
                    {
                        generateMeshData();
                    }

                    var_loc3 = new FloatArray(normalData);
                    return var_loc3;
                }
            }

            public virtual FloatArray getVertexData()
            {
                FloatArray var_loc3;
                {
                    if (null == vertexData)
                    {
                        generateMeshData();
                    }

                    var_loc3 = new FloatArray(vertexData);
                    return var_loc3;
                }
            }

            public virtual int getFaceDataSize()
            {
                int var_loc3;
                {
                    if (null == faceData)
                    {
                        generateMeshData();
                    }

                    // The counts are array lengths: 15 for faces, and 12 for vertices and for
                    // normals, which is three floats for each of four points.
                    var_loc3 = faceData.Length;
                    return var_loc3;
                }
            }

            public virtual int getNormalCount()
            {
                int var_loc3;
                {
                    if (null == normalData)
                    {
                        generateMeshData();
                    }

                    var_loc3 = normalData.Length;
                    return var_loc3;
                }
            }

            public virtual int getVertexCount()
            {
                int var_loc3;
                {
                    if (null == vertexData)
                    {
                        generateMeshData();
                    }

                    var_loc3 = vertexData.Length;
                    return var_loc3;
                }
            }

            private void generateMeshData()
            {
                int[] faces;
                faces = new int[15];
                faces[0] = 3;
                faces[1] = 1;
                faces[2] = 1;
                faces[3] = 0;
                faces[4] = 0;
                faces[5] = 2;
                faces[6] = 2;
                faces[7] = 3;
                faces[8] = 2;
                faces[9] = 2;
                faces[10] = 0;
                faces[11] = 0;
                faces[12] = 3;
                faces[13] = 3;
                faces[14] = 0;
                this.faceData = faces;

                float[] vertices;
                vertices = new float[12];
                // The corner order is (lower.u, lower.v), (lower.u, upper.v), (upper.u, upper.v),
                // (upper.u, lower.v), each with z 0. For example, extents from (0, 0) to (10, 5)
                // give (0, 0, 0), (0, 5, 0), (10, 5, 0) and (10, 0, 0).
                vertices[0] = (float)extents.lower.u;
                vertices[1] = (float)extents.lower.v;
                vertices[2] = 0.0f;
                vertices[3] = (float)extents.lower.u;
                vertices[4] = (float)extents.upper.v;
                vertices[5] = 0.0f;
                vertices[6] = (float)extents.upper.u;
                vertices[7] = (float)extents.upper.v;
                vertices[8] = 0.0f;
                vertices[9] = (float)extents.upper.u;
                vertices[10] = (float)extents.lower.v;
                vertices[11] = 0.0f;
                this.vertexData = vertices;

                float[] normals;
                normals = new float[12];
                // Every vertex gets the same normal, (0, 0, -1).
                normals[0] = 0.0f;
                normals[1] = 0.0f;
                normals[2] = -1.0f;
                normals[3] = 0.0f;
                normals[4] = 0.0f;
                normals[5] = -1.0f;
                normals[6] = 0.0f;
                normals[7] = 0.0f;
                normals[8] = -1.0f;
                normals[9] = 0.0f;
                normals[10] = 0.0f;
                normals[11] = -1.0f;
                this.normalData = normals;
            }
        };
    }
}
