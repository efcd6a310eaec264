using System;
using com.renvonix.geometry;
using com.renvonix.topology.server;
using com.ms.vjsharp.cor;

namespace com.renvonix.acis
{
    /// <summary>
    /// Builds kernel edges from figures: each primitive figure becomes one edge through its start,
    /// middle and end; a composite figure gives one edge for each of its figures. A null
    /// transaction tells the kernel the edge is not part of one, and the adapter then has no part.
    /// </summary>
    public sealed class ACISEdgeFactory : EdgeFactory
    {
        /// <summary>
        /// Registers the kernel's implementation when the class is first used (forceClassInitialization).
        /// </summary>
        static ACISEdgeFactory()
        {
            EdgeFactory.initializeClass(new ACISEdgeFactory());
        }

        private ACISEdgeFactory()
        {
        }

        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override Edge newInstance(TopologyTransaction transaction, PlaneXYZ plane, FigureUV figure)
        {
            return newInstance(transaction, new PlanarPathXYZ(figure, plane));
        }

        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override Edge newInstance(TopologyTransaction transaction, PathXYZ path)
        {
            return newEdge(transaction, path);
        }

        /// <summary>The handle of a free edge for a figure in the XY plane.</summary>
        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override java.lang.Integer newInstance(FigureUV figure)
        {
            return new java.lang.Integer(makeEdge(new PlanarPathXYZ(figure, PlaneXYZ.PLANE_XY), true));
        }

        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override TopologyContainer newCollection(TopologyTransaction transaction, PlaneXYZ plane, FigureUV figure)
        {
            TopologyContainer edges = newContainer(transaction);
            if (figure is CompositeFigureUV)
            {
                CompositeFigureUV composite = (CompositeFigureUV)figure;
                for (int i = 0; i < composite.countFigures(); i++)
                {
                    edges.add(newInstance(transaction, plane, composite.getAt(i)));
                }
            }
            else
            {
                edges.add(newInstance(transaction, plane, figure));
            }
            return edges;
        }

        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override TopologyContainer newCollection(TopologyTransaction transaction, FigureXYZ figure)
        {
            TopologyContainer edges = newContainer(transaction);
            if (figure is CompositeFigureXYZ)
            {
                CompositeFigureXYZ composite = (CompositeFigureXYZ)figure;
                for (int i = 0; i < composite.countFigures(); i++)
                {
                    edges.add(newEdge(transaction, composite.getAt(i)));
                }
            }
            else
            {
                edges.add(newEdge(transaction, figure));
            }
            return edges;
        }

        public static void forceClassInitialization()
        {
        }

        private static TopologyContainer newContainer(TopologyTransaction transaction)
        {
            ACISPartAdapter part = transaction != null ? (ACISPartAdapter)transaction.getContext() : null;
            return ACISEntityListFactory.getSingleton().newInstance(part);
        }

        private static Edge newEdge(TopologyTransaction transaction, FigureXYZ figure)
        {
            try
            {
                int edge = makeEdge(figure, transaction == null);
                ACISPartAdapter part = transaction != null ? (ACISPartAdapter)transaction.getContext() : null;
                return ACISEdgeAdapter.newInstance(part, edge);
            }
            catch (Exception exception)
            {
                throw new ACISException(exception);
            }
        }

        private static int makeEdge(FigureXYZ figure, bool hasTransaction)
        {
            PointXYZ start = figure.getStart();
            PointXYZ middle = figure.getParametricPoint(0.5);
            PointXYZ end = figure.getEnd();
            return ACISPackage.getSingleton().getContext().makeEdgeThroughPoints(start.x, start.y, start.z, middle.x, middle.y, middle.z, end.x, end.y, end.z, hasTransaction);
        }
    }
}
