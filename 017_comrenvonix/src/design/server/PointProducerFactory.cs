/*
 * Turns a point info holder into a point geometry producer by choosing a handler based on the
 * holder's class. The constructor builds fifteen connector objects, one per supported holder type,
 * and registers each with a Router under that holder's Class. getGeometryProducer hands the holder
 * to the router. The matching connector unpacks the holder and turns its remote references into
 * local objects or OperationTargetProxy wrappers from the session. It then builds a concrete
 * producer, gives it the factory's workspace and stores it through setPointProducer. The result
 * comes back through the shared pointProducer field rather than a return value, so
 * getGeometryProducer returns whatever the last connector stored.
 */
using System.ComponentModel;
using com.renvonix.design.ops;
using com.renvonix.net;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;

namespace com.renvonix.design.server
{
    /// <summary> 
    /// PointProducer factory generates a point from a pointInfoHolder 
    /// </summary> 
    [JavaInterfacesAttribute("1;com/renvonix/design/IGeometryProducerFactory;")]
    public class PointProducerFactory : IGeometryProducerFactory
    {
        
        /// <summary>
        /// Source of OperationTargetProxy objects; connectors call newTargetProxy on it while they
        /// execute, not when they are built.
        /// </summary>
        private DesignSession session;
        
        /// <summary>
        /// Taken from the session once in the constructor; every producer built by the connectors
        /// below gets this same workspace through setWorkspace.
        /// </summary>
        private IDesignWorkspace workspace;
        
        /// <summary>
        /// Maps each point info holder class to the connector that handles it; created empty in the
        /// constructor and filled by registerConnectors.
        /// </summary>
        private Router router;
        
        /// <summary>
        /// Output slot written by connectors through setPointProducer and read back by
        /// getGeometryProducer; it keeps the last producer between calls, and is null until a
        /// connector first runs.
        /// </summary>
        private IGeometryProducer pointProducer;
        
        /// <summary>
        /// One connector per holder type, each built in the constructor with this factory as its
        /// back reference and registered under the matching holder class.
        /// </summary>
        private IRouteConnector directEntryPointProducer;
        
        private IRouteConnector offsetPointProducer;

        private IRouteConnector centerPointProducer;

        private IRouteConnector toroidPointProducer;

        private IRouteConnector twoAxisPointProducer;

        private IRouteConnector midRatioPointProducer;

        private IRouteConnector threePlanePointProducer;
        
        private IRouteConnector planeAxisPointProducer;

        private IRouteConnector alongEdgePointProducer;

        private IRouteConnector atEdgeParameterPointProducer;

        private IRouteConnector planeProjectedPointProducer;

        /// <summary>
        /// Unlike most connectors, this one builds its proxies with a null member and narrows
        /// nothing through the Orb.
        /// </summary>
        private IRouteConnector pointSketchPointProducer;

        private IRouteConnector twoFigureSketchPointProducer;

        private IRouteConnector sketchFigurePointProducer;
        
        private IRouteConnector vertexPointProducer;
        
        /// <summary>
        /// Creates the router and all fifteen connectors, then stores the session and its
        /// workspace, and finally registers the connectors with the router.
        /// </summary>
        public PointProducerFactory(DesignSession session)
        {
            // The router must exist before registerConnectors runs at the end of this constructor.
            this.router = new Router();
            // Connectors are created before session and workspace are assigned; this order works
            // because they keep only the factory reference and read its fields when execute runs.
            this.directEntryPointProducer = new PointProducerFactory.DirectEntryConnector(this);
            this.offsetPointProducer = new PointProducerFactory.OffsetConnector(this);
            this.centerPointProducer = new PointProducerFactory.CenterConnector(this);
            this.toroidPointProducer = new PointProducerFactory.ToroidConnector(this);
            this.twoAxisPointProducer = new PointProducerFactory.TwoAxisConnector(this);
            this.midRatioPointProducer = new PointProducerFactory.MidRatioConnector(this);
            this.threePlanePointProducer = new PointProducerFactory.ThreePlaneConnector(this);
            this.planeAxisPointProducer = new PointProducerFactory.PlaneAxisConnector(this);
            this.alongEdgePointProducer = new PointProducerFactory.AlongEdgeConnector(this); 
            this.atEdgeParameterPointProducer = new PointProducerFactory.AtEdgeParameterConnector(this);
            this.planeProjectedPointProducer = new PointProducerFactory.PlaneProjectedConnector(this);
            this.pointSketchPointProducer = new PointProducerFactory.PointSketchConnector(this);
            this.twoFigureSketchPointProducer = new PointProducerFactory.TwoFigureSketchConnector(this);
            this.sketchFigurePointProducer = new PointProducerFactory.SketchFigureConnector(this);
            this.vertexPointProducer = new PointProducerFactory.VertexConnector(this);
            this.session = session;
            // Read once here; if the session later returns a different workspace, producers built
            // by this factory still get the one cached now.
            this.workspace = session.getWorkspace();
            // Must come after every connector field is assigned, otherwise the router would be
            // handed null connectors.
            this.registerConnectors();
        }
        
        /// <summary>
        /// Routes the holder to the connector registered for its class; that connector stores its
        /// producer in pointProducer, which is then returned. The factory passes itself as the
        /// router's argument, but the connectors shown ignore that argument and use their own
        /// factory reference.
        /// </summary>
        public virtual IGeometryProducer getGeometryProducer(GeometryInfoHolder geometryInfoHolder)
        {
            this.router.execute(geometryInfoHolder, this);
            // If the router runs no connector for this holder, this is the producer from the
            // previous call, or null on the first call.
            return this.pointProducer;
        }
        
        /// <summary>
        /// Stores the producer that the next return of getGeometryProducer hands out; most
        /// connectors call it as their last step, while the three sketch connectors call it before
        /// setting the workspace.
        /// </summary>
        [JavaFlags(0)]
        public virtual void setPointProducer(IGeometryProducer pointProducer)
        {
            this.pointProducer = pointProducer;
        }
        
        /// <summary>
        /// Keys each connector by the Class of the holder type that its execute method casts to; a
        /// mismatch between key and cast would raise InvalidCastException inside that connector.
        /// </summary>
        private void registerConnectors()
        {
            this.router.registerConnector(Class.FromType(typeof(DirectEntryPointInfoHolder)), this.directEntryPointProducer);
            this.router.registerConnector(Class.FromType(typeof(OffsetPointInfoHolder)), this.offsetPointProducer);
            this.router.registerConnector(Class.FromType(typeof(CenterPointInfoHolder)), this.centerPointProducer);
            this.router.registerConnector(Class.FromType(typeof(ToroidPointInfoHolder)), this.toroidPointProducer);
            this.router.registerConnector(Class.FromType(typeof(TwoAxisPointInfoHolder)), this.twoAxisPointProducer);
            this.router.registerConnector(Class.FromType(typeof(MidRatioPointInfoHolder)), this.midRatioPointProducer);
            this.router.registerConnector(Class.FromType(typeof(ThreePlanePointInfoHolder)), this.threePlanePointProducer);
            this.router.registerConnector(Class.FromType(typeof(PlaneAxisPointInfoHolder)), this.planeAxisPointProducer);
            this.router.registerConnector(Class.FromType(typeof(AlongEdgePointInfoHolder)), this.alongEdgePointProducer);
            this.router.registerConnector(Class.FromType(typeof(AtEdgeParameterPointInfoHolder)), this.atEdgeParameterPointProducer);
            this.router.registerConnector(Class.FromType(typeof(PlaneProjectedPointInfoHolder)), this.planeProjectedPointProducer);
            this.router.registerConnector(Class.FromType(typeof(PointSketchPointInfoHolder)), this.pointSketchPointProducer);
            this.router.registerConnector(Class.FromType(typeof(TwoFigureSketchPointInfoHolder)), this.twoFigureSketchPointProducer);
            this.router.registerConnector(Class.FromType(typeof(SketchFigurePointInfoHolder)), this.sketchFigurePointProducer);
            this.router.registerConnector(Class.FromType(typeof(VertexPointInfoHolder)), this.vertexPointProducer);
        }
        
        /// <summary>
        /// Calls ObjectImpl.clone first and discards its result, then returns the shallow copy from
        /// base.MemberwiseClone. The copy shares this factory's router, connectors, session and
        /// workspace, and those connectors still point back at the original factory, so producers
        /// they build land in the original's pointProducer.
        /// </summary>
        [JavaThrownExceptionsAttribute("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        /// <summary>
        /// Delegates the string form to ObjectImpl.jloToString.
        /// </summary>
        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
        
        /// <summary>
        /// Builds a DirectEntryPointProducer from three coordinate parameters; it is the only
        /// connector that asks the session for no proxy.
        /// </summary>
        [InnerAttribute()]
        [JavaFlags(32)]
        [JavaInterfacesAttribute("1;com/renvonix/utils/IRouteConnector;")]
        public class DirectEntryConnector : IRouteConnector
        {
            /// <summary>
            /// Back reference through which execute reaches the enclosing factory's private
            /// session, workspace and setPointProducer; assigned once in the constructor.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private PointProducerFactory factory;
            
            /// <summary>
            /// Reads the holder's coordinates, narrows the first three through the Orb singleton to
            /// server DoubleParameter objects, and hands the resulting three-element array to the
            /// producer. The argument parameter is not used.
            /// </summary>
            public virtual void execute(object instance, object argument)
            {
                com.renvonix.parametrics.IDoubleParameter[] coordinates = ((DirectEntryPointInfoHolder)instance).getCoordinates();
                com.renvonix.parametrics.server.DoubleParameter[] directEntryCoordParams;
                {
                    com.renvonix.parametrics.server.DoubleParameter[] parameters = new com.renvonix.parametrics.server.DoubleParameter[3];
                    // A coordinates array shorter than three throws IndexOutOfRangeException at
                    // this step or the next two; entries past index 2 are ignored. A narrowed
                    // object that is not a DoubleParameter fails the cast with
                    // InvalidCastException.
                    parameters[0] = (com.renvonix.parametrics.server.DoubleParameter)Orb.getSingleton().narrow(coordinates[0]);
                    parameters[1] = (com.renvonix.parametrics.server.DoubleParameter)Orb.getSingleton().narrow(coordinates[1]);
                    parameters[2] = (com.renvonix.parametrics.server.DoubleParameter)Orb.getSingleton().narrow(coordinates[2]);
                    directEntryCoordParams = parameters;
                }
                // The producer must derive from ReferenceGeometryProducer for the cast that
                // follows; the workspace is set before the producer is published.
                IGeometryProducer producer = new DirectEntryPointProducer(directEntryCoordParams);
                ((ReferenceGeometryProducer)producer).setWorkspace(this.factory.workspace);
                // Publishing is the last step, so if anything above throws, pointProducer keeps
                // its previous value.
                this.factory.setPointProducer(producer);
            }
            
            /// <summary>
            /// Keeps the enclosing factory; the field is assigned before the null check, and
            /// ObjectImpl.getClass is reached only when factory is null.
            /// </summary>
            public DirectEntryConnector(PointProducerFactory factory)
            {
                this.factory = factory;
                if (factory == null)
                {
                    ObjectImpl.getClass(factory);
                }
            }
            
            /// <summary>
            /// Same pattern as the factory's clone: the shallow copy keeps the same factory
            /// reference.
            /// </summary>
            [JavaThrownExceptionsAttribute("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        
        /// <summary>
        /// Builds an OffsetPointProducer from a base point and three offset parameters.
        /// </summary>
        [InnerAttribute()]
        [JavaInterfacesAttribute("1;com/renvonix/utils/IRouteConnector;")]
        [JavaFlags(32)]
        public class OffsetConnector : IRouteConnector
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private PointProducerFactory factory;
            
            /// <summary>
            /// Pairs the holder's point member with its remote point in a session proxy, narrows
            /// three offset coordinates as the direct-entry connector does, and builds the producer
            /// from that proxy and the coordinate array.
            /// </summary>
            public virtual void execute(object instance, object argument)
            {
                // The cast throws InvalidCastException if the router delivers a holder of another
                // type.
                OffsetPointInfoHolder offsetPointInfoHolder = (OffsetPointInfoHolder)instance;
                IMember pointMember1 = offsetPointInfoHolder.getPointMember();
                com.renvonix.geometry.IRemotePointProducerXYZ pointRemote = offsetPointInfoHolder.getPointRemote();
                // Only the member is narrowed; the remote point goes to the session as returned.
                // The cast to Member throws InvalidCastException if narrow yields another type,
                // while a null passes the cast.
                pointMember1 = (Member)Orb.getSingleton().narrow(pointMember1);
                com.renvonix.parametrics.IDoubleParameter[] coordinates = offsetPointInfoHolder.getCoordinates();
                com.renvonix.parametrics.server.DoubleParameter[] offsetCoordParams;
                {
                    com.renvonix.parametrics.server.DoubleParameter[] parameters = new com.renvonix.parametrics.server.DoubleParameter[3];
                    // Indices 0 to 2 are required, so fewer than three entries throw
                    // IndexOutOfRangeException.
                    parameters[0] = (com.renvonix.parametrics.server.DoubleParameter)Orb.getSingleton().narrow(coordinates[0]);
                    parameters[1] = (com.renvonix.parametrics.server.DoubleParameter)Orb.getSingleton().narrow(coordinates[1]);
                    parameters[2] = (com.renvonix.parametrics.server.DoubleParameter)Orb.getSingleton().narrow(coordinates[2]);
                    offsetCoordParams = parameters;
                }
                // The proxy is made after the coordinates are narrowed, so a bad coordinate stops
                // execute before the session is asked for a proxy.
                OperationTargetProxy pointProxy = this.factory.session.newTargetProxy(pointMember1, pointRemote);
                IGeometryProducer producer = new OffsetPointProducer(pointProxy, offsetCoordParams);
                ((ReferenceGeometryProducer)producer).setWorkspace(this.factory.workspace);
                this.factory.setPointProducer(producer);
            }
            
            public OffsetConnector(PointProducerFactory factory)
            {
                this.factory = factory;
                if (factory == null)
                {
                    ObjectImpl.getClass(factory);
                }
            }
            
            [JavaThrownExceptionsAttribute("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        
        /// <summary>
        /// Builds a CenterPointProducer from a single edge.
        /// </summary>
        [InnerAttribute()]
        [JavaInterfacesAttribute("1;com/renvonix/utils/IRouteConnector;")]
        [JavaFlags(32)]
        public class CenterConnector : IRouteConnector
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private PointProducerFactory factory;
            
            /// <summary>
            /// Narrows the edge member, pairs it with the holder's edge in a session proxy and
            /// wraps that proxy in the producer; the edge reference from getEdge is passed to the
            /// session without narrowing.
            /// </summary>
            public virtual void execute(object instance, object argument)
            {
                CenterPointInfoHolder centerPointInfoHolder = (CenterPointInfoHolder)instance;
                IMember edgeMember = centerPointInfoHolder.getEdgeMember();
                edgeMember = (Member)Orb.getSingleton().narrow(edgeMember);
                OperationTargetProxy centerEdgeProxy = this.factory.session.newTargetProxy(edgeMember, centerPointInfoHolder.getEdge());
                IGeometryProducer producer = new CenterPointProducer(centerEdgeProxy);
                ((ReferenceGeometryProducer)producer).setWorkspace(this.factory.workspace);
                this.factory.setPointProducer(producer);
            }
            
            public CenterConnector(PointProducerFactory factory)
            {
                this.factory = factory;
                if (factory == null)
                {
                    ObjectImpl.getClass(factory);
                }
            }
            
            [JavaThrownExceptionsAttribute("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        
        /// <summary>
        /// Builds a ToroidPointProducer from one face.
        /// </summary>
        [InnerAttribute()]
        [JavaInterfacesAttribute("1;com/renvonix/utils/IRouteConnector;")]
        [JavaFlags(32)]
        public class ToroidConnector : IRouteConnector
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private PointProducerFactory factory;
            
            /// <summary>
            /// Same steps as the center connector but with the holder's face member and face; the
            /// face itself goes to newTargetProxy without narrowing.
            /// </summary>
            public virtual void execute(object instance, object argument)
            {
                ToroidPointInfoHolder toroidPointInfoHolder = (ToroidPointInfoHolder)instance;
                IMember faceMember = toroidPointInfoHolder.getFaceMember();
                faceMember = (Member)Orb.getSingleton().narrow(faceMember);
                OperationTargetProxy faceProxy = this.factory.session.newTargetProxy(faceMember, toroidPointInfoHolder.getFace());
                IGeometryProducer producer = new ToroidPointProducer(faceProxy);
                ((ReferenceGeometryProducer)producer).setWorkspace(this.factory.workspace);
                this.factory.setPointProducer(producer);
            }
            
            public ToroidConnector(PointProducerFactory factory)
            {
                this.factory = factory;
                if (factory == null)
                {
                    ObjectImpl.getClass(factory);
                }
            }
            
            [JavaThrownExceptionsAttribute("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        
        /// <summary>
        /// Builds a TwoAxisPointProducer from two axes.
        /// </summary>
        [InnerAttribute()]
        [JavaInterfacesAttribute("1;com/renvonix/utils/IRouteConnector;")]
        [JavaFlags(32)]
        public class TwoAxisConnector : IRouteConnector
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private PointProducerFactory factory;
            
            /// <summary>
            /// Narrows both members and both remote axes, then pairs member1 with axis1 and member2
            /// with axis2 in separate proxies; that pairing and the first-then-second order carry
            /// through to the producer's arguments.
            /// </summary>
            public virtual void execute(object instance, object argument)
            {
                TwoAxisPointInfoHolder twoAxisPointInfoHolder = (TwoAxisPointInfoHolder)instance;
                IMember member1 = twoAxisPointInfoHolder.getMember1();
                IMember member2 = twoAxisPointInfoHolder.getMember2();
                member1 = (Member)Orb.getSingleton().narrow(member1);
                member2 = (Member)Orb.getSingleton().narrow(member2);
                com.renvonix.geometry.IRemoteAxisProducerXYZ axis1 = twoAxisPointInfoHolder.getAxis1();
                com.renvonix.geometry.IRemoteAxisProducerXYZ axis2 = twoAxisPointInfoHolder.getAxis2();
                // Unlike the single-edge connectors, the remote geometry is narrowed here as well,
                // to IRemoteAxisProducerXYZ, and a different narrowed type fails this cast.
                axis1 = (com.renvonix.geometry.IRemoteAxisProducerXYZ)Orb.getSingleton().narrow(axis1);
                axis2 = (com.renvonix.geometry.IRemoteAxisProducerXYZ)Orb.getSingleton().narrow(axis2);
                OperationTargetProxy opTarget1 = this.factory.session.newTargetProxy(member1, axis1);
                OperationTargetProxy opTarget2 = this.factory.session.newTargetProxy(member2, axis2);
                IGeometryProducer producer = new TwoAxisPointProducer(opTarget1, opTarget2);
                ((ReferenceGeometryProducer)producer).setWorkspace(this.factory.workspace);
                this.factory.setPointProducer(producer);
            }
            
            public TwoAxisConnector(PointProducerFactory factory)
            {
                this.factory = factory;
                if (factory == null)
                {
                    ObjectImpl.getClass(factory);
                }
            }
            
            [JavaThrownExceptionsAttribute("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        
        /// <summary>
        /// Builds a MidRatioPointProducer from two points and a ratio.
        /// </summary>
        [InnerAttribute()]
        [JavaInterfacesAttribute("1;com/renvonix/utils/IRouteConnector;")]
        [JavaFlags(32)]
        public class MidRatioConnector : IRouteConnector
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private PointProducerFactory factory;
            
            /// <summary>
            /// Narrows both members and both points, proxies member1 with point1 and member2 with
            /// point2, and passes the holder's ratio to the producer.
            /// </summary>
            public virtual void execute(object instance, object argument)
            {
                MidRatioPointInfoHolder midRatioPointInfoHolder = (MidRatioPointInfoHolder)instance;
                IMember member1 = midRatioPointInfoHolder.getMember1();
                IMember member2 = midRatioPointInfoHolder.getMember2();
                member1 = (Member)Orb.getSingleton().narrow(member1);
                member2 = (Member)Orb.getSingleton().narrow(member2);
                com.renvonix.geometry.IRemotePointProducerXYZ point1 = midRatioPointInfoHolder.getPoint1();
                com.renvonix.geometry.IRemotePointProducerXYZ point2 = midRatioPointInfoHolder.getPoint2();
                point1 = (com.renvonix.geometry.IRemotePointProducerXYZ)Orb.getSingleton().narrow(point1);
                point2 = (com.renvonix.geometry.IRemotePointProducerXYZ)Orb.getSingleton().narrow(point2);
                OperationTargetProxy point1Proxy = this.factory.session.newTargetProxy(member1, point1);
                OperationTargetProxy point2Proxy = this.factory.session.newTargetProxy(member2, point2);
                // No range check is made here; a ratio such as 0.5 or 1.5 reaches the producer
                // exactly as given.
                double ratio = midRatioPointInfoHolder.getRatio();
                IGeometryProducer producer = new MidRatioPointProducer(point1Proxy, point2Proxy, ratio);
                ((ReferenceGeometryProducer)producer).setWorkspace(this.factory.workspace);
                this.factory.setPointProducer(producer);
            }
            
            public MidRatioConnector(PointProducerFactory factory)
            {
                this.factory = factory;
                if (factory == null)
                {
                    ObjectImpl.getClass(factory);
                }
            }
            
            [JavaThrownExceptionsAttribute("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        
        /// <summary>
        /// Builds a ThreePlanePointProducer from three planes.
        /// </summary>
        [InnerAttribute()]
        [JavaInterfacesAttribute("1;com/renvonix/utils/IRouteConnector;")]
        [JavaFlags(32)]
        public class ThreePlaneConnector : IRouteConnector
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private PointProducerFactory factory;
            
            /// <summary>
            /// Narrows three members and three planes and pairs them by index, so member2 always
            /// goes with plane2 in the second proxy and the second producer argument.
            /// </summary>
            public virtual void execute(object instance, object argument)
            {
                ThreePlanePointInfoHolder threePlanePointInfoHolder = (ThreePlanePointInfoHolder)instance;
                IMember member1 = threePlanePointInfoHolder.getMember1();
                IMember member2 = threePlanePointInfoHolder.getMember2();
                IMember member3 = threePlanePointInfoHolder.getMember3();
                member1 = (Member)Orb.getSingleton().narrow(member1);
                member2 = (Member)Orb.getSingleton().narrow(member2);
                member3 = (Member)Orb.getSingleton().narrow(member3);
                com.renvonix.geometry.IRemotePlaneProducerXYZ plane1 = threePlanePointInfoHolder.getPlane1();
                com.renvonix.geometry.IRemotePlaneProducerXYZ plane2 = threePlanePointInfoHolder.getPlane2();
                com.renvonix.geometry.IRemotePlaneProducerXYZ plane3 = threePlanePointInfoHolder.getPlane3();
                plane1 = (com.renvonix.geometry.IRemotePlaneProducerXYZ)Orb.getSingleton().narrow(plane1);
                plane2 = (com.renvonix.geometry.IRemotePlaneProducerXYZ)Orb.getSingleton().narrow(plane2);
                plane3 = (com.renvonix.geometry.IRemotePlaneProducerXYZ)Orb.getSingleton().narrow(plane3);
                OperationTargetProxy plane1Proxy = this.factory.session.newTargetProxy(member1, plane1);
                OperationTargetProxy plane2Proxy = this.factory.session.newTargetProxy(member2, plane2);
                OperationTargetProxy plane3Proxy = this.factory.session.newTargetProxy(member3, plane3);
                IGeometryProducer producer = new ThreePlanePointProducer(plane1Proxy, plane2Proxy, plane3Proxy);
                ((ReferenceGeometryProducer)producer).setWorkspace(this.factory.workspace);
                this.factory.setPointProducer(producer);
            }
            
            public ThreePlaneConnector(PointProducerFactory factory)
            {
                this.factory = factory;
                if (factory == null)
                {
                    ObjectImpl.getClass(factory);
                }
            }
            
            [JavaThrownExceptionsAttribute("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        
        /// <summary>
        /// Builds a PlaneAxisPointProducer from a plane and an axis.
        /// </summary>
        [InnerAttribute()]
        [JavaInterfacesAttribute("1;com/renvonix/utils/IRouteConnector;")]
        [JavaFlags(32)]
        public class PlaneAxisConnector : IRouteConnector
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private PointProducerFactory factory;
            
            /// <summary>
            /// Narrows the plane and axis members and the plane and axis references, proxies each
            /// with its own member, and passes the plane proxy first and the axis proxy second.
            /// </summary>
            public virtual void execute(object instance, object argument)
            {
                PlaneAxisPointInfoHolder planeAxisPointInfoHolder = (PlaneAxisPointInfoHolder)instance;
                IMember planeMember = planeAxisPointInfoHolder.getPlaneMember();
                IMember axisMember = planeAxisPointInfoHolder.getAxisMember();
                planeMember = (Member)Orb.getSingleton().narrow(planeMember);
                axisMember = (Member)Orb.getSingleton().narrow(axisMember);
                com.renvonix.geometry.IRemotePlaneProducerXYZ plane = planeAxisPointInfoHolder.getPlane();
                com.renvonix.geometry.IRemoteAxisProducerXYZ axis = planeAxisPointInfoHolder.getAxis();
                plane = (com.renvonix.geometry.IRemotePlaneProducerXYZ)Orb.getSingleton().narrow(plane);
                axis = (com.renvonix.geometry.IRemoteAxisProducerXYZ)Orb.getSingleton().narrow(axis);
                OperationTargetProxy planeProxy = this.factory.session.newTargetProxy(planeMember, plane);
                OperationTargetProxy axisProxy = this.factory.session.newTargetProxy(axisMember, axis);
                IGeometryProducer producer = new PlaneAxisPointProducer(planeProxy, axisProxy);
                ((ReferenceGeometryProducer)producer).setWorkspace(this.factory.workspace);
                this.factory.setPointProducer(producer);
            }
            
            public PlaneAxisConnector(PointProducerFactory factory)
            {
                this.factory = factory;
                if (factory == null)
                {
                    ObjectImpl.getClass(factory);
                }
            }
            
            [JavaThrownExceptionsAttribute("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        
        /// <summary>
        /// Builds an AlongEdgePointProducer from an edge and a ratio.
        /// </summary>
        [InnerAttribute()]
        [JavaInterfacesAttribute("1;com/renvonix/utils/IRouteConnector;")]
        [JavaFlags(32)]
        public class AlongEdgeConnector : IRouteConnector
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private PointProducerFactory factory;
            
            /// <summary>
            /// Narrows only the edge member; the edge from getEdge goes to the session without
            /// narrowing, and the ratio is passed on without any check.
            /// </summary>
            public virtual void execute(object instance, object argument)
            {
                AlongEdgePointInfoHolder alongEdgePointInfoHolder = (AlongEdgePointInfoHolder)instance;
                IMember edgeMember = alongEdgePointInfoHolder.getEdgeMember();
                edgeMember = (Member)Orb.getSingleton().narrow(edgeMember);
                OperationTargetProxy edgeProxy = this.factory.session.newTargetProxy(edgeMember, alongEdgePointInfoHolder.getEdge());
                double ratio = alongEdgePointInfoHolder.getRatio();
                IGeometryProducer producer = new AlongEdgePointProducer(edgeProxy, ratio);
                ((ReferenceGeometryProducer)producer).setWorkspace(this.factory.workspace);
                this.factory.setPointProducer(producer);
            }
            
            public AlongEdgeConnector(PointProducerFactory factory)
            {
                this.factory = factory;
                if (factory == null)
                {
                    ObjectImpl.getClass(factory);
                }
            }
            
            [JavaThrownExceptionsAttribute("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        
        /// <summary>
        /// Builds an AtEdgeParameterPointProducer from an edge and a value the holder exposes
        /// through getRatio.
        /// </summary>
        [InnerAttribute()]
        [JavaInterfacesAttribute("1;com/renvonix/utils/IRouteConnector;")]
        [JavaFlags(32)]
        public class AtEdgeParameterConnector : IRouteConnector
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private PointProducerFactory factory;
            
            /// <summary>
            /// Same steps as the along-edge connector; only the holder type and the producer class
            /// differ, and the value read with getRatio becomes the producer's second argument.
            /// </summary>
            public virtual void execute(object instance, object argument)
            {
                AtEdgeParameterPointInfoHolder atEdgeParameterPointInfoHolder = (AtEdgeParameterPointInfoHolder)instance;
                IMember edgeMember = atEdgeParameterPointInfoHolder.getEdgeMember();
                edgeMember = (Member)Orb.getSingleton().narrow(edgeMember);
                OperationTargetProxy edgeProxy = this.factory.session.newTargetProxy(edgeMember, atEdgeParameterPointInfoHolder.getEdge());
                double ratio = atEdgeParameterPointInfoHolder.getRatio();
                IGeometryProducer producer = new AtEdgeParameterPointProducer(edgeProxy, ratio);
                ((ReferenceGeometryProducer)producer).setWorkspace(this.factory.workspace);
                this.factory.setPointProducer(producer);
            }
            
            public AtEdgeParameterConnector(PointProducerFactory factory)
            {
                this.factory = factory;
                if (factory == null)
                {
                    ObjectImpl.getClass(factory);
                }
            }
            
            [JavaThrownExceptionsAttribute("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        
        /// <summary>
        /// Builds a PlaneProjectedPointProducer from a plane, a point and two parameters.
        /// </summary>
        [InnerAttribute()]
        [JavaInterfacesAttribute("1;com/renvonix/utils/IRouteConnector;")]
        [JavaFlags(32)]
        public class PlaneProjectedConnector : IRouteConnector
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private PointProducerFactory factory;
            
            /// <summary>
            /// Narrows both members, the plane and the point, then narrows coordinates[0] and
            /// coordinates[1] into two separate parameters rather than an array.
            /// </summary>
            public virtual void execute(object instance, object argument)
            {
                PlaneProjectedPointInfoHolder planeProjectedPointInfoHolder = (PlaneProjectedPointInfoHolder)instance;
                IMember planeMember = planeProjectedPointInfoHolder.getPlaneMember();
                IMember pointMember = planeProjectedPointInfoHolder.getPointMember();
                planeMember = (Member)Orb.getSingleton().narrow(planeMember);
                pointMember = (Member)Orb.getSingleton().narrow(pointMember);
                com.renvonix.geometry.IRemotePlaneProducerXYZ plane = planeProjectedPointInfoHolder.getPlane();
                com.renvonix.geometry.IRemotePointProducerXYZ point = planeProjectedPointInfoHolder.getPoint();
                plane = (com.renvonix.geometry.IRemotePlaneProducerXYZ)Orb.getSingleton().narrow(plane);
                point = (com.renvonix.geometry.IRemotePointProducerXYZ)Orb.getSingleton().narrow(point);
                com.renvonix.parametrics.IDoubleParameter[] coordinates = planeProjectedPointInfoHolder.getCoordinates();
                // Needs at least two entries; a one-element array throws IndexOutOfRangeException
                // at index 1, and any third entry is ignored.
                com.renvonix.parametrics.server.DoubleParameter parameter1 = (com.renvonix.parametrics.server.DoubleParameter)Orb.getSingleton().narrow(coordinates[0]);
                com.renvonix.parametrics.server.DoubleParameter parameter2 = (com.renvonix.parametrics.server.DoubleParameter)Orb.getSingleton().narrow(coordinates[1]);
                // Both proxies are made after both parameters are narrowed, and are passed plane
                // first, then point.
                OperationTargetProxy planeProxy = this.factory.session.newTargetProxy(planeMember, plane);
                OperationTargetProxy pointProxy = this.factory.session.newTargetProxy(pointMember, point);
                IGeometryProducer producer = new PlaneProjectedPointProducer(planeProxy, pointProxy, parameter1, parameter2);
                ((ReferenceGeometryProducer)producer).setWorkspace(this.factory.workspace);
                this.factory.setPointProducer(producer);
            }
            
            public PlaneProjectedConnector(PointProducerFactory factory)
            {
                this.factory = factory;
                if (factory == null)
                {
                    ObjectImpl.getClass(factory);
                }
            }
            
            [JavaThrownExceptionsAttribute("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        
        /// <summary>
        /// Builds a PointSketchPointProducer from a sketch, its plane and a reference point.
        /// </summary>
        [InnerAttribute()]
        [JavaInterfacesAttribute("1;com/renvonix/utils/IRouteConnector;")]
        [JavaFlags(32)]
        public class PointSketchConnector : IRouteConnector
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private PointProducerFactory factory;
            
            /// <summary>
            /// Proxies the sketch and the reference point with a null member each and passes the
            /// sketch plane as a value, not a proxy. The producer is stored first and its workspace
            /// set afterwards through the factory's pointProducer field, which still holds the same
            /// object.
            /// </summary>
            public virtual void execute(object instance, object argument)
            {
                PointSketchPointInfoHolder pointSketchPointInfoHolder = (PointSketchPointInfoHolder)instance;
                OperationTargetProxy sketchProxy = this.factory.session.newTargetProxy(null, pointSketchPointInfoHolder.getSketch());
                OperationTargetProxy refPointProxy = this.factory.session.newTargetProxy(null, pointSketchPointInfoHolder.getReferencePoint());
                com.renvonix.geometry.PlaneXYZ sketchPlane = pointSketchPointInfoHolder.getSketchPlane();
                // The cast that follows reads the just-stored producer back from the factory
                // field, so PointSketchPointProducer must derive from ReferenceGeometryProducer.
                this.factory.setPointProducer(new PointSketchPointProducer(sketchProxy, sketchPlane, refPointProxy));
                ((ReferenceGeometryProducer)this.factory.pointProducer).setWorkspace(this.factory.workspace);
            }
            
            public PointSketchConnector(PointProducerFactory factory)
            {
                this.factory = factory;
                if (factory == null)
                {
                    ObjectImpl.getClass(factory);
                }
            }
            
            [JavaThrownExceptionsAttribute("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        
        /// <summary>
        /// Builds a TwoFigureSketchPointProducer from a sketch, its plane and two primitives.
        /// </summary>
        [InnerAttribute()]
        [JavaInterfacesAttribute("1;com/renvonix/utils/IRouteConnector;")]
        [JavaFlags(32)]
        public class TwoFigureSketchConnector : IRouteConnector
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private PointProducerFactory factory;
            
            /// <summary>
            /// Creates three proxies with null members, for the sketch and for primitives 1 and 2,
            /// and passes the primitive proxies in that order after the plane. As in the
            /// point-sketch connector, the workspace is set after the producer is stored.
            /// </summary>
            public virtual void execute(object instance, object argument)
            {
                TwoFigureSketchPointInfoHolder twoFigureSketchPointInfoHolder = (TwoFigureSketchPointInfoHolder)instance;
                OperationTargetProxy sketchProxy = this.factory.session.newTargetProxy(null, twoFigureSketchPointInfoHolder.getSketch());
                OperationTargetProxy prim1Proxy = this.factory.session.newTargetProxy(null, twoFigureSketchPointInfoHolder.getPrimitive1());
                OperationTargetProxy prim2Proxy = this.factory.session.newTargetProxy(null, twoFigureSketchPointInfoHolder.getPrimitive2());
                com.renvonix.geometry.PlaneXYZ sketchPlane = twoFigureSketchPointInfoHolder.getSketchPlane();
                this.factory.setPointProducer(new TwoFigureSketchPointProducer(sketchProxy, sketchPlane, prim1Proxy, prim2Proxy));
                ((ReferenceGeometryProducer)this.factory.pointProducer).setWorkspace(this.factory.workspace);
            }
            
            public TwoFigureSketchConnector(PointProducerFactory factory)
            {
                this.factory = factory;
                if (factory == null)
                {
                    ObjectImpl.getClass(factory);
                }
            }
            
            [JavaThrownExceptionsAttribute("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        
        /// <summary>
        /// Builds a SketchFigurePointProducer from a sketch, a primitive id and a parameter value.
        /// </summary>
        [InnerAttribute()]
        [JavaInterfacesAttribute("1;com/renvonix/utils/IRouteConnector;")]
        [JavaFlags(32)]
        public class SketchFigureConnector : IRouteConnector
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private PointProducerFactory factory;
            
            /// <summary>
            /// Makes a single proxy from the holder's sketch member and sketch, neither narrowed,
            /// and passes the primitive id and parameter value straight from the holder. The
            /// workspace is set after storing, through the factory field.
            /// </summary>
            public virtual void execute(object instance, object argument)
            {
                SketchFigurePointInfoHolder sketchFigurePointInfoHolder = (SketchFigurePointInfoHolder)instance;
                OperationTargetProxy sketchProxy = this.factory.session.newTargetProxy(sketchFigurePointInfoHolder.getSketchMember(), sketchFigurePointInfoHolder.getSketch());
                this.factory.setPointProducer(new SketchFigurePointProducer(sketchProxy, sketchFigurePointInfoHolder.getPrimitiveId(), sketchFigurePointInfoHolder.getParameterValue()));
                ((ReferenceGeometryProducer)this.factory.pointProducer).setWorkspace(this.factory.workspace);
            }
            
            public SketchFigureConnector(PointProducerFactory factory)
            {
                this.factory = factory;
                if (factory == null)
                {
                    ObjectImpl.getClass(factory);
                }
            }
            
            [JavaThrownExceptionsAttribute("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        
        /// <summary>
        /// Builds a VertexPointProducer from a single point.
        /// </summary>
        [InnerAttribute()]
        [JavaFlags(32)]
        [JavaInterfacesAttribute("1;com/renvonix/utils/IRouteConnector;")]
        public class VertexConnector : IRouteConnector
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private PointProducerFactory factory;
            
            /// <summary>
            /// Narrows the point member but not the remote point, pairs them in one proxy and wraps
            /// it in the producer; the steps match the offset connector without the coordinates.
            /// </summary>
            public virtual void execute(object instance, object argument)
            {
                VertexPointInfoHolder vertexPointInfoHolder = (VertexPointInfoHolder)instance;
                IMember pointMember = vertexPointInfoHolder.getPointMember();
                com.renvonix.geometry.IRemotePointProducerXYZ pointRemote = vertexPointInfoHolder.getPointRemote();
                pointMember = (Member)Orb.getSingleton().narrow(pointMember);
                OperationTargetProxy pointProxy = this.factory.session.newTargetProxy(pointMember, pointRemote);
                IGeometryProducer producer = new VertexPointProducer(pointProxy);
                ((ReferenceGeometryProducer)producer).setWorkspace(this.factory.workspace);
                this.factory.setPointProducer(producer);
            }
            
            public VertexConnector(PointProducerFactory factory)
            {
                this.factory = factory;
                if (factory == null)
                {
                    ObjectImpl.getClass(factory);
                }
            }
            
            /// <summary>
            /// Copying this connector gives a second connector that writes into the same factory.
            /// </summary>
            [JavaFlags(4227077)]
            [JavaThrownExceptionsAttribute("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
    }
}
