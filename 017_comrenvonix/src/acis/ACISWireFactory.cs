/*
 * Builds wires in the kernel and wraps the returned handles in ACISWireAdapter objects. A static
 * constructor registers the single instance with WireFactory, and calling forceClassInitialization
 * is enough to run it. Point and container inputs go straight to the kernel context. Plane figures
 * and general paths are first turned into edges by the EdgeFactory singleton and then joined
 * through the container overload. Kernel and cast failures are wrapped in ACISException.
 */
namespace com.renvonix.acis
{
    using System;
    using com.renvonix.geometry;
    using com.renvonix.topology.server;
    using com.renvonix.utils;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    
    sealed public class ACISWireFactory : WireFactory
    {
        /// <summary>
        /// Taken once in the constructor, so whatever singleton EdgeFactory holds at that moment is
        /// used for all later calls.
        /// </summary>
        private EdgeFactory edgeFactory;
        
        /// <summary>
        /// Registers the kernel's implementation when the class is first used (forceClassInitialization).
        /// </summary>
        static ACISWireFactory()
        {
            WireFactory.initializeClass(new ACISWireFactory());
        }

        private ACISWireFactory()
        {
            edgeFactory = EdgeFactory.getSingleton();
        }

        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override Wire newInstance(TopologyTransaction transaction, PlaneXYZ plane, FigureUV figure)
        {
            // The edge factory turns the figure on the plane into an edge collection, which the
            // container overload makes into a wire.
            return this.newInstance(transaction, edgeFactory.newCollection(transaction, plane, figure));
        }

        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override Wire newInstance(TopologyTransaction transaction, TopologyContainer edgeContainer)
        {
            int id;
            ACISPartAdapter part;
            try
            {
                // The container's hash code serves as its kernel handle; the second argument is
                // true exactly when there is no transaction.
                id = getAcisContext().makeEdgesWire(edgeContainer.GetHashCode(), transaction == null);
                // With a transaction, its context must be an ACISPartAdapter or the cast fails and
                // is wrapped below; without one, the wire has no part.
                part = transaction != null ? (ACISPartAdapter) transaction.getContext() : null;
                return ACISWireAdapter.newInstance(part, id);
            }
            catch (Exception exception)
            {
                // Every exception in the block, from the kernel or from the cast, leaves as an
                // ACISException.
                throw new ACISException(exception);
            }
        }

        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override Wire newInstance(TopologyTransaction transaction, PlaneXYZ planexyz, PointUV pointuv)
        {
            PointXYZ pointXYZ;
            int id;
            ACISPartAdapter part;
            try
            {
                // The UV point is mapped into model space first; the rest matches the PointXYZ
                // overload.
                pointXYZ = planexyz.mapUVtoXYZ(pointuv);
                id = getAcisContext().makePointWire(pointXYZ.x, pointXYZ.y, pointXYZ.z, transaction == null);
                part = transaction != null ? (ACISPartAdapter) transaction.getContext() : null;
                return ACISWireAdapter.newInstance(part, id);
            }
            catch (Exception exception)
            {
                throw new ACISException(exception);
            }
        }

        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override Wire newInstance(TopologyTransaction transaction, PointXYZ pointXYZ)
        {
            int id;
            ACISPartAdapter part;
            try
            {
                id = getAcisContext().makePointWire(pointXYZ.x, pointXYZ.y, pointXYZ.z, transaction == null);
                part = transaction != null ? (ACISPartAdapter) transaction.getContext() : null;
                return ACISWireAdapter.newInstance(part, id);
            }
            catch (Exception exception)
            {
                throw new ACISException(exception);
            }
        }

        [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
        public override Wire newInstance(TopologyTransaction transaction, FigureXYZ path)
        {
            Wire wire;
            PlaneXYZ planeXYZ;
            FigureUV figureUV;
            ACISEntityListAdapter acisEntityListAdapter;
            Edge edge;
            // Planar paths go through the plane-and-figure overload. Lines and splines in a
            // transaction become a single-edge list. Any other path is split by the edge factory.
            if (path is PlanarPathXYZ)
            {
                planeXYZ = ((PlanarPathXYZ)path).getBasePlane();
                figureUV = ((PlanarPathXYZ)path).getFigure();
                wire = this.newInstance(transaction, planeXYZ, figureUV);
            }
            else if ((path is LineXYZ || path is SplineXYZ) && transaction != null)
            {
                // The list comes from the transaction's context; without a transaction the path
                // is split by the edge factory below. Any failure is wrapped in ACISException.
                try
                {
                acisEntityListAdapter = (ACISEntityListAdapter) transaction.getContext().newContainer();
                edge = edgeFactory.newInstance(transaction, (PathXYZ) path);
                acisEntityListAdapter.add(edge);
                }
                catch (Exception exception)
                {
                    throw new ACISException(exception);
                }
                // The container overload joins the one-edge list into a wire.
                wire = this.newInstance(transaction, acisEntityListAdapter);
            }
            else
            {
                // Example: a LineXYZ passed with a null transaction lands here.
                wire = this.newInstance(transaction, edgeFactory.newCollection(transaction, path));
            }
            return wire;
        }
        
        private static ACISUTILSLib.IACISContext getAcisContext()
        {
            // Looked up on every call from the ACISPackage singleton rather than stored.
            return ACISPackage.getSingleton().getContext();
        }
        
        /// <summary>
        /// The empty body is enough: calling any static member runs the static constructor first,
        /// which registers the factory.
        /// </summary>
        public static void forceClassInitialization()
        {
        }
    }
}
