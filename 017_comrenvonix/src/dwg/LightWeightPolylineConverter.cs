/*
 * Imports a lightweight polyline. Vertex data and the closed flag come from the database,
 * LightWeightPolylineHelper turns them into projected lines and arcs, and each piece is added to
 * an insert. When the parent space is itself a DwgInsert the figures go straight into it.
 * Otherwise a new insert is created around a null block handle with origin placement, unit scales,
 * zero rotation and an identity transform, so the figures still land in a block instance.
 */
using System;

using com.renvonix.dwg;
using com.renvonix.engineering;
using com.renvonix.geometry;

namespace com.renvonix.dwg
{
    public sealed class LightWeightPolyLineConverter : com.renvonix.dwg.EntityConverter
    {
        /// <summary>
        /// Only an entity code (10001) is passed to the base, with no export type.
        /// </summary>
        public LightWeightPolyLineConverter()
            : base(10001)
        {
        }

        public sealed override object importEntity(DwgEntity entity)
        {
            bool[] isClosed = new bool[1];

            System.Array vertices =
                com.renvonix.dwg.DwgAdapter.getDatabase().getLightWeightPolyLineVertexPoints((DWGUTILSLib.DWGPlaceHolder)(entity.entityID),
                                                                                              ref isClosed[0]);
            double[] verticesArray = (double[])vertices;

            com.renvonix.dwg.DwgSpace parentSpace = entity.getParentSpace();

            com.renvonix.dwg.DwgEntityHeader header = entity.getEntityHeader();

            LightWeightPolylineHelper polylineHelper =
                new LightWeightPolylineHelper(verticesArray,
                                              isClosed[0],
                                              parentSpace.getViewportTransform(),
                                              parentSpace.getViewportProjectionPlane(),
                                              parentSpace.getViewportScale(),
                                              header.getOCSPlane());

            CompositeFigureUV figure = polylineHelper.getFigure();

            com.fenvovio.jgl.Sequence figures = figure.getFigures();

            DwgInsert insert;

            if (parentSpace is DwgInsert)
                insert = (DwgInsert)parentSpace;
            else
            {
                insert = DwgSpaceFactory.createInsert(parentSpace.getDwgDrawing(), null, parentSpace);
                EntityHeaderProperties parentHeaderProperties = parentSpace.getBlockInstanceHeaderProperties();
                int layerId = insert.getEntityLayer(entity, entity.getEntityHeader()).getId();
                EntityHeaderProperties headerProperties = new EntityHeaderProperties(layerId, parentHeaderProperties);
                insert.setupBlockInstance(headerProperties, PointUV.ORIGIN_UV, 1, 1, AngleUV.ZERO, TransformUV.IDENTITY_TRANSFORM);
            }

            // popFront empties the composite's figure sequence in order while adding each piece.
            while (!figures.isEmpty())
                insert.addFigure((FigureUV)figures.popFront(), entity);
            return null;
        }
    }
}
