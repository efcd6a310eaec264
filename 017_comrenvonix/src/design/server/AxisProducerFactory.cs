/*
 * Turns an info holder that describes how an axis is defined into an axis geometry producer for a
 * design session. The constructor builds one route connector per holder kind and registers each
 * with a router, keyed by the holder's class. getGeometryProducer passes the holder and this
 * factory to the router, which runs the matching connector. Connectors do not return their result:
 * each stores its producer through setAxisProducer and then hands it the factory's workspace, and
 * getGeometryProducer reads that shared field back afterwards. Most connectors first narrow the
 * holder's member references through the Orb singleton, then ask the session for target proxies.
 */
using System;
using com.ms.vjsharp.cor;
using com.renvonix.utils;
using com.renvonix.design;
namespace com.renvonix.design.server{
	[JavaInterfaces("1;com/renvonix/design/IGeometryProducerFactory;")]
	public class AxisProducerFactory:System.Object, com.renvonix.design.IGeometryProducerFactory
	{
		/// <summary>
		/// Connectors are created before session and workspace are assigned. This works because
		/// their constructors only keep the factory reference and read session and workspace later,
		/// inside execute. registerConnectors must run after every connector field is assigned, or
		/// it would register fields that are still null.
		/// </summary>
		public AxisProducerFactory(DesignSession session)
		{
			router=new Router();
			twoPlaneAxisProducer=new TwoPlaneAxisConnector(this);
			oneEdgeAxisProducer=new OneEdgeAxisConnector(this);
			edgeEndAxisProducer=new EdgeEndAxisConnector(this);
			onePointOnePlaneAxisProducer=new PointPlaneAxisConnector(this);
			twoPointAxisProducer=new TwoPointAxisConnector(this);
			axisPlaneAxisProducer=new AxisPlaneAxisConnector(this);
			cylinderFaceAxisProducer=new CylinderFaceAxisConnector(this);
			oneLineSketchAxisProducer=new OneLineSketchAxisConnector(this);
			twoPointSketchAxisProducer=new TwoPointSketchAxisConnector(this);
			pointNormalSketchAxisProducer=new PointNormalSketchAxisConnector(this);
			revolvedFaceAxisProducer=new RevolvedFaceAxisConnector(this);
			this.session=session;
			// The workspace is read once here and cached, so every producer built later gets this
			// same reference.
			this.workspace=session.getWorkspace();
			registerConnectors();
		}

		/// <summary>
		/// The routing result comes back through the shared axisProducer field, not a return value.
		/// router.execute receives this factory, the connector stores its producer via
		/// setAxisProducer, and the field is read here. Nothing clears the field first, so a call
		/// that stores nothing returns the producer from an earlier call, or null before any call.
		/// </summary>
		public virtual IGeometryProducer getGeometryProducer(GeometryInfoHolder geometryInfoHolder)
		{
			router.execute(geometryInfoHolder,this);
			return this.axisProducer;
		}
		/// <summary>
		/// Connectors call this to hand back their result. They then cast the stored value to
		/// ReferenceGeometryProducer to set its workspace, so every producer they store must derive
		/// from that class.
		/// </summary>
		[JavaFlags(0)]
		public virtual void setAxisProducer(IGeometryProducer axisProducer)
		{
			this.axisProducer=axisProducer;
		}
		/// <summary>
		/// Keys each connector by the runtime class of the holder it expects, with one registration
		/// per connector field, eleven in all. Each connector casts its instance argument to the
		/// holder type it is registered under here, so a mismatched key and connector would fail
		/// with InvalidCastException at execute time.
		/// </summary>
		private void registerConnectors()
		{
			router.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.design.TwoPlaneAxisInfoHolder)),twoPlaneAxisProducer);
			router.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.design.OneEdgeAxisInfoHolder)),oneEdgeAxisProducer);
			router.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.design.PointPlaneAxisInfoHolder)),onePointOnePlaneAxisProducer);
			router.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.design.TwoPointAxisInfoHolder)),twoPointAxisProducer);
			router.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.design.AxisPlaneAxisInfoHolder)),axisPlaneAxisProducer);
			router.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.design.CylinderAxisInfoHolder)),cylinderFaceAxisProducer);
			router.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.design.OneLineSketchAxisInfoHolder)),oneLineSketchAxisProducer);
			router.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.design.TwoPointSketchAxisInfoHolder)),twoPointSketchAxisProducer);
			router.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.design.PointNormalSketchAxisInfoHolder)),pointNormalSketchAxisProducer);
			router.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.design.RevolvedFaceAxisInfoHolder)),revolvedFaceAxisProducer);
			router.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.design.EdgeEndAxisInfoHolder)),edgeEndAxisProducer);
		}

		/// <summary>
		/// A shallow copy shares the router, connector fields and session with the original. Those
		/// connectors still hold the original factory as outer, so routing through a copy stores
		/// the producer in the original's axisProducer.
		/// </summary>
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			Object _jCobject=this;
			com.ms.vjsharp.lang.ObjectImpl.clone(_jCobject);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		/// <summary>
		/// Builds a TwoPlaneAxisProducer from the two planes in the holder, each paired in a target
		/// proxy with its own narrowed member.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[InnerAttribute()]
		public class TwoPlaneAxisConnector:System.Object, com.renvonix.utils.IRouteConnector
		{
			/// <summary>
			/// Set once in the constructor; execute reads the session and workspace from it and
			/// stores its result in it.
			/// </summary>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private AxisProducerFactory outer;
			public virtual void execute(Object instance, Object argument)
			{
				com.renvonix.design.server.AxisProducerFactory _argumentFactory=(com.renvonix.design.server.AxisProducerFactory)argument;
				com.renvonix.design.TwoPlaneAxisInfoHolder _twoPlaneAxisInfoHolder=(com.renvonix.design.TwoPlaneAxisInfoHolder)instance;
				com.renvonix.design.IMember _plane1Member=_twoPlaneAxisInfoHolder.getPlane1Member();
				com.renvonix.design.IMember _plane2Member=_twoPlaneAxisInfoHolder.getPlane2Member();
				// narrow converts the member reference carried by the holder into a server object;
				// the cast then requires a server Member and throws InvalidCastException
				// otherwise.
				_plane1Member=(com.renvonix.design.server.Member)com.renvonix.net.Orb.getSingleton().narrow(_plane1Member);
				_plane2Member=(com.renvonix.design.server.Member)com.renvonix.net.Orb.getSingleton().narrow(_plane2Member);
				// Each proxy pairs a member with the geometry chosen on it: plane 1 goes with
				// member 1 and plane 2 with member 2, and the producer receives them in that
				// order.
				com.renvonix.design.ops.OperationTargetProxy _targetProxy1=this.outer.session.newTargetProxy(_plane1Member,_twoPlaneAxisInfoHolder.getPlane1());
				com.renvonix.design.ops.OperationTargetProxy _targetProxy2=this.outer.session.newTargetProxy(_plane2Member,_twoPlaneAxisInfoHolder.getPlane2());
				// setWorkspace runs on the value just stored, read back through the field, so
				// storing must come first. The cast requires TwoPlaneAxisProducer to derive from
				// ReferenceGeometryProducer.
				this.outer.setAxisProducer(new com.renvonix.design.server.TwoPlaneAxisProducer(_targetProxy1, _targetProxy2));
				((com.renvonix.design.server.ReferenceGeometryProducer)this.outer.axisProducer).setWorkspace(this.outer.workspace);
			}
            
			/// <summary>
			/// Only keeps the owning factory, because the factory has not yet set its session and
			/// workspace when connectors are constructed.
			/// </summary>
			public TwoPlaneAxisConnector(com.renvonix.design.server.AxisProducerFactory factory)
			{
				this.outer=factory;
				if (factory==null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(factory);
			}
		
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				Object _jCobject=this;
				com.ms.vjsharp.lang.ObjectImpl.clone(_jCobject);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Builds an axis from one edge. A sectioned topology edge yields a two-point axis through
		/// its ends; any other edge yields a OneEdgeAxisProducer on the edge itself.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class OneEdgeAxisConnector:System.Object, com.renvonix.utils.IRouteConnector
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private AxisProducerFactory outer;
			public virtual void execute(Object instance, Object argument)
			{
				com.renvonix.design.server.AxisProducerFactory _argumentFactory=(com.renvonix.design.server.AxisProducerFactory)argument;
				com.renvonix.design.OneEdgeAxisInfoHolder _oneEdgeAxisInfoHolder=(com.renvonix.design.OneEdgeAxisInfoHolder)instance;
				com.renvonix.design.IMember _edgeMember=_oneEdgeAxisInfoHolder.getEdgeMember();
				_edgeMember=(com.renvonix.design.server.Member)com.renvonix.net.Orb.getSingleton().narrow(_edgeMember);
				// Only IEdge instances can be checked for sectioning; any other edge object goes
				// straight to the general path below.
				if (_oneEdgeAxisInfoHolder.getEdge() is com.renvonix.topology.IEdge)
				{
					com.renvonix.topology.IEdge _edge=(com.renvonix.topology.IEdge)_oneEdgeAxisInfoHolder.getEdge();
                    
					// For a sectioned edge the axis goes through its start and end points rather
					// than following the edge, reusing TwoPointAxisProducer.
					if (_edge.isSectioned())
					{
						// Both end points are wrapped as new DesignPrimaryPoint objects in the
						// factory's workspace, which must be a DesignWorkspace for the cast to
						// succeed. Both proxies share the single edge member.
						com.renvonix.design.ops.OperationTargetProxy _targetProxy1=this.outer.session.newTargetProxy(_edgeMember,new com.renvonix.design.server.DesignPrimaryPoint((com.renvonix.design.server.DesignWorkspace)this.outer.workspace,_edge.getStartPoint(),""));
						com.renvonix.design.ops.OperationTargetProxy _targetProxy2=this.outer.session.newTargetProxy(_edgeMember,new com.renvonix.design.server.DesignPrimaryPoint((com.renvonix.design.server.DesignWorkspace)this.outer.workspace,_edge.getEndPoint(),""));
						com.renvonix.design.server.TwoPointAxisProducer _twoPointAxisProducer=new com.renvonix.design.server.TwoPointAxisProducer(_targetProxy1,_targetProxy2);
						this.outer.setAxisProducer(_twoPointAxisProducer);
						((com.renvonix.design.server.ReferenceGeometryProducer)this.outer.axisProducer).setWorkspace(this.outer.workspace);
                        
						// Returning here skips the code below, so a sectioned IEdge never yields a
						// OneEdgeAxisProducer.
						return ;
					}
				}
				// Reached for non-IEdge edges and for edges that are not sectioned; the proxy
				// wraps whatever getEdge returned.
				com.renvonix.design.ops.OperationTargetProxy _targetProxy=this.outer.session.newTargetProxy(_edgeMember,_oneEdgeAxisInfoHolder.getEdge());
				this.outer.setAxisProducer(new com.renvonix.design.server.OneEdgeAxisProducer(_targetProxy));
				((com.renvonix.design.server.ReferenceGeometryProducer)this.outer.axisProducer).setWorkspace(this.outer.workspace);
			}
            
			public OneEdgeAxisConnector(com.renvonix.design.server.AxisProducerFactory factory)
			{
				this.outer=factory;
				if (factory==null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(factory);
			}
		
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				Object _jCobject=this;
				com.ms.vjsharp.lang.ObjectImpl.clone(_jCobject);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Builds an EdgeEndAxisProducer from an edge and one of the faces around it: the face
		/// whose coedge start point lies nearest the holder's selection point.
		/// </summary>
		[InnerAttribute()]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class EdgeEndAxisConnector:System.Object, com.renvonix.utils.IRouteConnector
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private AxisProducerFactory outer;
			public virtual void execute(Object instance, Object argument)
			{
				com.renvonix.design.server.AxisProducerFactory _argumentFactory=(com.renvonix.design.server.AxisProducerFactory)argument;
				com.renvonix.design.EdgeEndAxisInfoHolder _edgeEndAxisInfoHolder=(com.renvonix.design.EdgeEndAxisInfoHolder)instance;
				com.renvonix.design.IMember _edgeMember=_edgeEndAxisInfoHolder.getEdgeMember();
				_edgeMember=(com.renvonix.design.server.Member)com.renvonix.net.Orb.getSingleton().narrow(_edgeMember);
				com.renvonix.topology.IEdge _edge=_edgeEndAxisInfoHolder.getEdge();
				// The first proxy wraps the edge itself; the face chosen below becomes the second.
				com.renvonix.design.ops.OperationTargetProxy _targetProxy1=this.outer.session.newTargetProxy(_edgeMember,_edge);
				com.fenvovio.jgl.Sequence _faces= _edge.getFaces();
				// The starting 0 is never compared, because the first face seeds both the distance
				// and the face. Only later faces are compared, against a real distance.
				double _dist=0;
				com.renvonix.topology.IFace _closestFace= null;

				com.fenvovio.jgl.ForwardIterator itr=_faces.start();
				while (itr.hasMoreElements())
				{
					com.renvonix.topology.IFace _face=(com.renvonix.topology.IFace)itr.get();
					// Distance runs from the start of the edge's coedge on this face, looked up by
					// the face's handle, to the selection point.
					com.renvonix.geometry.PointXYZ _sp=_edge.getCoedgeStartPoint(_face.getHandle());
					double _d=_sp.distance(_edgeEndAxisInfoHolder.getSelectionPoint());

					if (_closestFace==null)
					{
						_closestFace=_face;
						_dist=_d;
					}
					else
					{
						// The comparison is strict, so ties keep the earlier face: with distances
						// 3.0, 1.5 and 1.5, the second face wins. If the edge has no faces, the
						// loop never runs and a null face goes into the second proxy.
						if (_d<_dist)
						{
							_closestFace=_face;
							_dist=_d;
						}
					}
					itr.advance();
				}
				com.renvonix.design.ops.OperationTargetProxy _targetProxy2=this.outer.session.newTargetProxy(_edgeMember,_closestFace);
				this.outer.setAxisProducer(new com.renvonix.design.server.EdgeEndAxisProducer(_targetProxy1, _targetProxy2));
				((com.renvonix.design.server.ReferenceGeometryProducer)this.outer.axisProducer).setWorkspace(this.outer.workspace);
			}
            
			public EdgeEndAxisConnector(AxisProducerFactory factory)
			{
				this.outer=factory;
				if (factory==null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(factory);
			}
		
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				Object _jCobject=this;
				com.ms.vjsharp.lang.ObjectImpl.clone(_jCobject);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Builds a PointPlaneAxisProducer from a point and a plane, each paired with its own
		/// narrowed member; the point proxy is passed first.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[InnerAttribute()]
		public class PointPlaneAxisConnector:System.Object, com.renvonix.utils.IRouteConnector
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private AxisProducerFactory outer;
			public virtual void execute(Object instance, Object argument)
			{
				com.renvonix.design.server.AxisProducerFactory _argumentFactory=(com.renvonix.design.server.AxisProducerFactory)argument;
				com.renvonix.design.PointPlaneAxisInfoHolder _pointPlaneAxisInfoHolder=(com.renvonix.design.PointPlaneAxisInfoHolder)instance;
				com.renvonix.design.IMember _pointMember=_pointPlaneAxisInfoHolder.getPointMember();
				com.renvonix.design.IMember _planeMember=_pointPlaneAxisInfoHolder.getPlaneMember();
				_pointMember=(com.renvonix.design.server.Member)com.renvonix.net.Orb.getSingleton().narrow(_pointMember);
				_planeMember=(com.renvonix.design.server.Member)com.renvonix.net.Orb.getSingleton().narrow(_planeMember);
				com.renvonix.design.ops.OperationTargetProxy _targetProxy1=this.outer.session.newTargetProxy(_pointMember,_pointPlaneAxisInfoHolder.getPoint());
				com.renvonix.design.ops.OperationTargetProxy _targetProxy2=this.outer.session.newTargetProxy(_planeMember,_pointPlaneAxisInfoHolder.getPlane());
				this.outer.setAxisProducer(new com.renvonix.design.server.PointPlaneAxisProducer(_targetProxy1, _targetProxy2));
				((com.renvonix.design.server.ReferenceGeometryProducer)this.outer.axisProducer).setWorkspace(this.outer.workspace);
			}
            
			public PointPlaneAxisConnector(com.renvonix.design.server.AxisProducerFactory factory)
			{
				this.outer=factory;
				if (factory==null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(factory);
			}
		
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				Object _jCobject=this;
				com.ms.vjsharp.lang.ObjectImpl.clone(_jCobject);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Builds a TwoPointAxisProducer from two points, each with its own narrowed member, passed
		/// in the holder's point 1, point 2 order.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class TwoPointAxisConnector:System.Object, com.renvonix.utils.IRouteConnector
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private AxisProducerFactory outer;
			public virtual void execute(Object instance, Object argument)
			{
				com.renvonix.design.server.AxisProducerFactory _argumentFactory=(com.renvonix.design.server.AxisProducerFactory)argument;
				com.renvonix.design.TwoPointAxisInfoHolder _twoPointAxisInfoHolder=(com.renvonix.design.TwoPointAxisInfoHolder)instance;
				com.renvonix.design.IMember _point1Member=_twoPointAxisInfoHolder.getPoint1Member();
				com.renvonix.design.IMember _point2Member=_twoPointAxisInfoHolder.getPoint2Member();
				_point1Member=(com.renvonix.design.server.Member)com.renvonix.net.Orb.getSingleton().narrow(_point1Member);
				_point2Member=(com.renvonix.design.server.Member)com.renvonix.net.Orb.getSingleton().narrow(_point2Member);
				com.renvonix.design.ops.OperationTargetProxy _targetProxy1=this.outer.session.newTargetProxy(_point1Member,_twoPointAxisInfoHolder.getPoint1());
				com.renvonix.design.ops.OperationTargetProxy _targetProxy2=this.outer.session.newTargetProxy(_point2Member,_twoPointAxisInfoHolder.getPoint2());
				this.outer.setAxisProducer(new com.renvonix.design.server.TwoPointAxisProducer(_targetProxy1, _targetProxy2));
				((com.renvonix.design.server.ReferenceGeometryProducer)this.outer.axisProducer).setWorkspace(this.outer.workspace);
			}
            
			public TwoPointAxisConnector(com.renvonix.design.server.AxisProducerFactory factory)
			{
				this.outer=factory;
				if (factory==null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(factory);
			}
		
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				Object _jCobject=this;
				com.ms.vjsharp.lang.ObjectImpl.clone(_jCobject);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Builds an AxisPlaneAxisProducer from an existing axis, a plane and a distance offset.
		/// </summary>
		[InnerAttribute()]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class AxisPlaneAxisConnector:System.Object, com.renvonix.utils.IRouteConnector
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private AxisProducerFactory outer;
			public virtual void execute(Object instance, Object argument)
			{
				com.renvonix.design.server.AxisProducerFactory _argumentFactory=(com.renvonix.design.server.AxisProducerFactory)argument;
				com.renvonix.design.AxisPlaneAxisInfoHolder _axisPlaneAxisInfoHolder=(com.renvonix.design.AxisPlaneAxisInfoHolder)instance;
				com.renvonix.design.IMember _axisMember=_axisPlaneAxisInfoHolder.getAxisMember();
				com.renvonix.design.IMember _planeMember=_axisPlaneAxisInfoHolder.getPlaneMember();
				_axisMember=(com.renvonix.design.server.Member)com.renvonix.net.Orb.getSingleton().narrow(_axisMember);
				_planeMember=(com.renvonix.design.server.Member)com.renvonix.net.Orb.getSingleton().narrow(_planeMember);
				com.renvonix.design.ops.OperationTargetProxy _targetProxy1=this.outer.session.newTargetProxy(_axisMember,_axisPlaneAxisInfoHolder.getAxis());
				com.renvonix.design.ops.OperationTargetProxy _targetProxy2=this.outer.session.newTargetProxy(_planeMember,_axisPlaneAxisInfoHolder.getPlane());
				// The offset is narrowed like the members but cast to the server DoubleParameter,
				// so the producer receives the parameter object rather than a plain number. Any
				// other narrowed type throws InvalidCastException.
				com.renvonix.parametrics.server.DoubleParameter _offset=(com.renvonix.parametrics.server.DoubleParameter)com.renvonix.net.Orb.getSingleton().narrow(_axisPlaneAxisInfoHolder.getDistanceOffset());
				this.outer.setAxisProducer(new com.renvonix.design.server.AxisPlaneAxisProducer(_targetProxy1, _targetProxy2, _offset));
				((com.renvonix.design.server.ReferenceGeometryProducer)this.outer.axisProducer).setWorkspace(this.outer.workspace);
			}
            
			public AxisPlaneAxisConnector(com.renvonix.design.server.AxisProducerFactory factory)
			{
				this.outer=factory;
				if (factory==null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(factory);
			}
		
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				Object _jCobject=this;
				com.ms.vjsharp.lang.ObjectImpl.clone(_jCobject);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Builds a CylinderFaceAxisProducer from one curved surface and its narrowed member.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[com.ms.vjsharp.cor.InnerAttribute()]
		public class CylinderFaceAxisConnector:System.Object, com.renvonix.utils.IRouteConnector
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private AxisProducerFactory outer;
			public virtual void execute(Object instance, Object argument)
			{
				com.renvonix.design.server.AxisProducerFactory _argumentFactory=(com.renvonix.design.server.AxisProducerFactory)argument;
				com.renvonix.design.CylinderAxisInfoHolder _cylinderAxisInfoHolder=(com.renvonix.design.CylinderAxisInfoHolder)instance;
				com.renvonix.design.IMember _cylinderMember=_cylinderAxisInfoHolder.getCurvedSurfaceMember();
				_cylinderMember=(com.renvonix.design.server.Member)com.renvonix.net.Orb.getSingleton().narrow(_cylinderMember);
				com.renvonix.design.ops.OperationTargetProxy _targetProxy=this.outer.session.newTargetProxy(_cylinderMember,_cylinderAxisInfoHolder.getCurvedSurface());
				// As in every connector, the producer is stored before setWorkspace reads it back
				// through the field.
				this.outer.setAxisProducer(new com.renvonix.design.server.CylinderFaceAxisProducer(_targetProxy));
				((com.renvonix.design.server.ReferenceGeometryProducer)this.outer.axisProducer).setWorkspace(this.outer.workspace);
			}
            
			public CylinderFaceAxisConnector(com.renvonix.design.server.AxisProducerFactory factory)
			{
				this.outer=factory;
				if (factory==null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(factory);
			}
		
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				Object _jCobject=this;
				com.ms.vjsharp.lang.ObjectImpl.clone(_jCobject);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Builds a OneLineSketchAxisProducer from a sketch, its plane, one sketch primitive and an
		/// offset. Unlike the connectors above, it narrows no members.
		/// </summary>
		[InnerAttribute()]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class OneLineSketchAxisConnector:System.Object, com.renvonix.utils.IRouteConnector
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private AxisProducerFactory outer;
			public virtual void execute(Object instance, Object argument)
			{
				com.renvonix.design.OneLineSketchAxisInfoHolder _oneLineSketchAxisInfoHolder=(com.renvonix.design.OneLineSketchAxisInfoHolder)instance;
				// Sketch proxies are created with a null member; only the sketch object and the
				// primitive are handed to the session.
				com.renvonix.design.ops.OperationTargetProxy _targetProxy1=this.outer.session.newTargetProxy(null, _oneLineSketchAxisInfoHolder.getSketch());
				com.renvonix.design.ops.OperationTargetProxy _targetProxy2=this.outer.session.newTargetProxy(null, _oneLineSketchAxisInfoHolder.getPrimitive());
				// Here the offset is a plain double read from the holder, while
				// AxisPlaneAxisConnector passes a DoubleParameter.
				double _offset=_oneLineSketchAxisInfoHolder.getOffset();
				com.renvonix.geometry.PlaneXYZ _sketchPlane=_oneLineSketchAxisInfoHolder.getSketchPlane();
				// Argument order differs from the order the proxies were made: sketch proxy,
				// sketch plane, primitive proxy, then offset.
				this.outer.setAxisProducer(new com.renvonix.design.server.OneLineSketchAxisProducer(_targetProxy1, _sketchPlane, _targetProxy2, _offset));
				((com.renvonix.design.server.ReferenceGeometryProducer)this.outer.axisProducer).setWorkspace(this.outer.workspace);
			}
            
			public OneLineSketchAxisConnector(com.renvonix.design.server.AxisProducerFactory factory)
			{
				this.outer=factory;
				if (factory==null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(factory);
			}
		
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				Object _jCobject=this;
				com.ms.vjsharp.lang.ObjectImpl.clone(_jCobject);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Builds a TwoPointSketchAxisProducer from a sketch, its plane and two reference points,
		/// all proxied with a null member. The producer receives the sketch proxy, the plane, then
		/// the two points in order.
		/// </summary>
		[JavaFlags(32)]
		[InnerAttribute()]
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class TwoPointSketchAxisConnector:System.Object, com.renvonix.utils.IRouteConnector
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private AxisProducerFactory outer;
			public virtual void execute(Object instance, Object argument)
			{
				com.renvonix.design.TwoPointSketchAxisInfoHolder _twoPointSketchAxisInfoHolder=(com.renvonix.design.TwoPointSketchAxisInfoHolder)instance;
				com.renvonix.design.ops.OperationTargetProxy _targetProxy1=this.outer.session.newTargetProxy(null, _twoPointSketchAxisInfoHolder.getSketch());
				com.renvonix.design.ops.OperationTargetProxy _targetProxy2=this.outer.session.newTargetProxy(null, _twoPointSketchAxisInfoHolder.getReferencePoint1());
				com.renvonix.design.ops.OperationTargetProxy _targetProxy3=this.outer.session.newTargetProxy(null, _twoPointSketchAxisInfoHolder.getReferencePoint2());
				com.renvonix.geometry.PlaneXYZ _sketchPlane=_twoPointSketchAxisInfoHolder.getSketchPlane();
				this.outer.setAxisProducer(new com.renvonix.design.server.TwoPointSketchAxisProducer(_targetProxy1, _sketchPlane, _targetProxy2, _targetProxy3));
				((com.renvonix.design.server.ReferenceGeometryProducer)this.outer.axisProducer).setWorkspace(this.outer.workspace);
			}
            
			public TwoPointSketchAxisConnector(com.renvonix.design.server.AxisProducerFactory factory)
			{
				this.outer=factory;
				if (factory==null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(factory);
			}
		
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				Object _jCobject=this;
				com.ms.vjsharp.lang.ObjectImpl.clone(_jCobject);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Builds a PointNormalSketchAxisProducer from a sketch, its plane and one reference point,
		/// proxied with null members like the other sketch connectors.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute()]
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[JavaFlags(32)]
		public class PointNormalSketchAxisConnector:System.Object, com.renvonix.utils.IRouteConnector
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private AxisProducerFactory outer;
			public virtual void execute(Object instance, Object argument)
			{
				com.renvonix.design.PointNormalSketchAxisInfoHolder _pointNormalSketchAxisInfoHolder=(com.renvonix.design.PointNormalSketchAxisInfoHolder)instance;
				com.renvonix.design.ops.OperationTargetProxy _targetProxy1=this.outer.session.newTargetProxy(null, _pointNormalSketchAxisInfoHolder.getSketch());
				com.renvonix.design.ops.OperationTargetProxy _targetProxy2=this.outer.session.newTargetProxy(null, _pointNormalSketchAxisInfoHolder.getReferencePoint());
				com.renvonix.geometry.PlaneXYZ _sketchPlane=_pointNormalSketchAxisInfoHolder.getSketchPlane();
				this.outer.setAxisProducer(new com.renvonix.design.server.PointNormalSketchAxisProducer(_targetProxy1, _sketchPlane, _targetProxy2));
				((com.renvonix.design.server.ReferenceGeometryProducer)this.outer.axisProducer).setWorkspace(this.outer.workspace);
			}
            
			public PointNormalSketchAxisConnector(com.renvonix.design.server.AxisProducerFactory factory)
			{
				this.outer=factory;
				if (factory==null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(factory);
			}
		
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				Object _jCobject=this;
				com.ms.vjsharp.lang.ObjectImpl.clone(_jCobject);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Builds a RevolvedFaceAxisProducer. It reads the same curved-surface and member pair as
		/// CylinderFaceAxisConnector; only the holder type it casts to and the producer it creates
		/// differ.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[InnerAttribute()]
		public class RevolvedFaceAxisConnector:System.Object, com.renvonix.utils.IRouteConnector
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private AxisProducerFactory outer;
			public virtual void execute(Object instance, Object argument)
			{
				com.renvonix.design.server.AxisProducerFactory _argumentFactory=(com.renvonix.design.server.AxisProducerFactory)argument;
				com.renvonix.design.RevolvedFaceAxisInfoHolder _revolvedFaceAxisInfoHolder=(com.renvonix.design.RevolvedFaceAxisInfoHolder)instance;
				com.renvonix.design.IMember _cylinderMember=_revolvedFaceAxisInfoHolder.getCurvedSurfaceMember();
				_cylinderMember=(com.renvonix.design.server.Member)com.renvonix.net.Orb.getSingleton().narrow(_cylinderMember);
				com.renvonix.design.ops.OperationTargetProxy _targetProxy=this.outer.session.newTargetProxy(_cylinderMember,_revolvedFaceAxisInfoHolder.getCurvedSurface());
				this.outer.setAxisProducer(new com.renvonix.design.server.RevolvedFaceAxisProducer(_targetProxy));
				((com.renvonix.design.server.ReferenceGeometryProducer)this.outer.axisProducer).setWorkspace(this.outer.workspace);
			}
            
			public RevolvedFaceAxisConnector(AxisProducerFactory factory)
			{
				this.outer=factory;
				if (factory==null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(factory);
			}
		
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				Object _jCobject=this;
				com.ms.vjsharp.lang.ObjectImpl.clone(_jCobject);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Used by every connector to create target proxies. It is stored after the connectors are
		/// created, but before any of them can run.
		/// </summary>
		private com.renvonix.design.server.DesignSession session;
		/// <summary>
		/// Taken from the session at construction and given to each new producer through
		/// setWorkspace.
		/// </summary>
		private com.renvonix.design.IDesignWorkspace workspace;
		/// <summary>
		/// Maps holder classes to the connectors below; filled by registerConnectors.
		/// </summary>
		private com.renvonix.utils.Router router;
		/// <summary>
		/// Holds the last producer stored by a connector; getGeometryProducer returns it after
		/// routing.
		/// </summary>
		private com.renvonix.design.IGeometryProducer axisProducer;
		/// <summary>
		/// Each of these fields holds one connector, created once in the constructor and registered
		/// under one holder class. They are typed as IRouteConnector, so only execute is reachable
		/// through them.
		/// </summary>
		private com.renvonix.utils.IRouteConnector twoPlaneAxisProducer;
		private com.renvonix.utils.IRouteConnector oneEdgeAxisProducer;
		private com.renvonix.utils.IRouteConnector edgeEndAxisProducer;
		private com.renvonix.utils.IRouteConnector onePointOnePlaneAxisProducer;
		private com.renvonix.utils.IRouteConnector twoPointAxisProducer;
		private com.renvonix.utils.IRouteConnector axisPlaneAxisProducer;
		private com.renvonix.utils.IRouteConnector cylinderFaceAxisProducer;
		private com.renvonix.utils.IRouteConnector oneLineSketchAxisProducer;
		private com.renvonix.utils.IRouteConnector twoPointSketchAxisProducer;
		private com.renvonix.utils.IRouteConnector pointNormalSketchAxisProducer;
		private com.renvonix.utils.IRouteConnector revolvedFaceAxisProducer;
	}
}
