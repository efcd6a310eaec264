/*
 * Exposes one design axis to automation callers: most members first ask the owning session whether
 * this wrapper is still valid, then read the wrapped axis and turn the results into automation
 * objects through the session's geometry factory or wrapper lookup. Failures inside these methods
 * go to the ExceptionMap singleton instead of leaving the method directly. Source objects are
 * found by handing the axis's geometry producer to a per-instance Router, which picks a nested
 * connector by the producer's interface; the connector asks the session for target proxies and
 * appends them to a shared ObjectCollector. Explicit interface members at the end forward the COM
 * property names to the get_ and set_ methods.
 */
namespace com.renvonix.automation
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Automation wrapper for a design axis.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class ObnoFenAxis : com.ms.com.IUnknown, ValreVo.IADDesignAxis, com.renvonix.utils.IAdapter
	{
		/// <summary>
		/// Returned as is by get_Root, with no validity check.
		/// </summary>
		private RenvonixRoot root;
		/// <summary>
		/// Decides validity, supplies the geometry factory and wrapper lookup, and is handed to
		/// every connector.
		/// </summary>
		private RenvonixSession session;
		private com.renvonix.design.IDesignAxis axis;
		/// <summary>
		/// Maps producer interface types to connectors; it is filled in the constructor and read
		/// only by get_SourceObjects.
		/// </summary>
		private com.renvonix.utils.Router sourceRouter = new com.renvonix.utils.Router();

		public ObnoFenAxis(RenvonixRoot root, RenvonixSession session, com.renvonix.design.IDesignAxis axis)
		{
			this.root = root;
			this.session = session;
			this.axis = axis;
			// Each wrapper has its own router, so all seven connectors are bound to this wrapper's
			// session.
			sourceRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.design.ITwoPlaneAxisProducer)), new TwoPlaneSourceConnector(session));
			sourceRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.design.ITwoPointAxisProducer)), new TwoPointSourceConnector(session));
			sourceRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.design.IOneEdgeAxisProducer)), new OneEdgeSourceConnector(session));
			sourceRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.design.IPointPlaneAxisProducer)), new PointPlaneSourceConnector(session));
			sourceRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.design.IAxisPlaneAxisProducer)), new AxisPlaneSourceConnector(session));
			sourceRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.design.ICylinderFaceAxisProducer)), new CylinderFaceSourceConnector(session));
			sourceRouter.registerConnector(java.lang.Class.FromType(typeof(com.renvonix.design.IRevolvedFaceAxisProducer)), new RevolvedFaceSourceConnector(session));
		}

		/// <summary>
		/// A constant, so it answers even for an invalid wrapper.
		/// </summary>
		public virtual ValreVo.ADObjectType get_Type()
		{
			return ValreVo.ADObjectType.AD_DESIGN_AXIS;
		}

		public virtual string get_Name()
		{
			// Gives null instead of throwing once the session no longer accepts this wrapper.
			if (isObjectValid())
				return axis.getName();
			return null;
		}

		public virtual void set_Name(string pName)
		{
			try
			{
				if (isObjectValid())
				{
                    // The rename goes through the engineering session, not the axis itself, and
                    // any exception from it is passed to ExceptionMap.
                    session.getEngineeringSession().setName(axis, pName);
				}
			}
			catch (Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
		}

		/// <summary>
		/// The checks run in order and the first matching producer interface wins, so a producer
		/// implementing two of them reports the earlier one. An invalid wrapper skips the producer
		/// checks, yet a primary axis still reports AD_PRIMARY_AXIS because the later test ignores
		/// validity.
		/// </summary>
		public virtual ValreVo.ADDesignGeometryType get_AxisType()
		{
			if (isObjectValid() && axis is com.renvonix.design.IDesignAssociatedAxis)
			{
				com.renvonix.design.IGeometryProducer producer = ((com.renvonix.design.IDesignAssociatedGeometry)axis).getGeometryProducer();
				if (producer is com.renvonix.design.ITwoPointAxisProducer)
					return ValreVo.ADDesignGeometryType.AD_AXIS_THROUGH_TWO_POINTS;
				if (producer is com.renvonix.design.IRevolvedFaceAxisProducer)
					return ValreVo.ADDesignGeometryType.AD_AXIS_OF_REVOLVED_FACE;
				if (producer is com.renvonix.design.ITwoPlaneAxisProducer)
					return ValreVo.ADDesignGeometryType.AD_AXIS_AT_PLANE_INTERSECTION;
				if (producer is com.renvonix.design.IOneEdgeAxisProducer)
					return ValreVo.ADDesignGeometryType.AD_AXIS_ALONG_EDGE;
				if (producer is com.renvonix.design.IPointPlaneAxisProducer)
					return ValreVo.ADDesignGeometryType.AD_AXIS_THROUGH_POINT_NORMAL_TO_PLANE;
				if (producer is com.renvonix.design.IAxisPlaneAxisProducer)
					return ValreVo.ADDesignGeometryType.AD_AXIS_PROJECTED_ON_PLANE;
				if (producer is com.renvonix.design.ICylinderFaceAxisProducer)
					return ValreVo.ADDesignGeometryType.AD_AXIS_OF_CYLINDER_FACE;
				if (producer is com.renvonix.design.IOneLineSketchAxisProducer)
					return ValreVo.ADDesignGeometryType.AD_AXIS_ALONG_SKETCH_LINE;
				if (producer is com.renvonix.design.ITwoPointSketchAxisProducer)
					return ValreVo.ADDesignGeometryType.AD_AXIS_THROUGH_TWO_SKETCH_POINTS;
				if (producer is com.renvonix.design.IPointNormalSketchAxisProducer)
					return ValreVo.ADDesignGeometryType.AD_AXIS_THROUGH_SKETCH_POINT_NORMAL;
				// An associated axis whose producer matches none of the ten listed kinds.
				return ValreVo.ADDesignGeometryType.AD_UNKNOWN_GEOMETRY;
			}
			if (axis is com.renvonix.design.IDesignPrimaryAxis)
				return ValreVo.ADDesignGeometryType.AD_PRIMARY_AXIS;
			return ValreVo.ADDesignGeometryType.AD_UNKNOWN_GEOMETRY;
		}

		/// <summary>
		/// The second point is built from the direction vector's components, not from a second
		/// location on the axis. For example, origin (1,2,3) with direction (0,0,1) yields the
		/// points (1,2,3) and (0,0,1). When the wrapper is invalid, both ref arguments keep what
		/// the caller passed in.
		/// </summary>
		public virtual void GetGeometry(ref ValreVo.IADPoint ppPoint1, ref ValreVo.IADPoint ppPoint2)
		{
			try
			{
				if (isObjectValid())
				{
					com.renvonix.geometry.PointXYZ origin = axis.getAxis().origin;
					com.renvonix.geometry.VectorXYZ direction = axis.getAxis().direction;
					ppPoint1 = session.get_GeometryFactory().CreatePoint(origin.x, origin.y, origin.z);
					ppPoint2 = session.get_GeometryFactory().CreatePoint(direction.x, direction.y, direction.z);
				}
			}
			catch (Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
		}

		public virtual ValreVo.IADVector get_Direction()
		{
			// Stays null when the wrapper is invalid or when the factory call throws and the
			// handler returns.
			ValreVo.IADVector result = null;
			try
			{
				if (isObjectValid())
				{
					com.renvonix.geometry.VectorXYZ direction = axis.getAxis().direction;
					result = session.get_GeometryFactory().CreateVector(direction.x, direction.y, direction.z);
				}
			}
			catch (Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			return result;
		}

		public virtual ValreVo.IObjectCollector get_Parameters()
		{
			try
			{
				if (isObjectValid() && axis is com.renvonix.design.IDesignAssociatedAxis)
				{
					// Only associated axes have parameters; any other axis, or an invalid wrapper,
					// falls through to the null return.
					com.fenvovio.jgl.Sequence parameters = ((com.renvonix.design.IDesignAssociatedAxis)axis).getParameters();
					java.util.Enumeration elements = parameters.elements();
					ObjectCollector collector = new ObjectCollector();
					while (elements.hasMoreElements())
					{
						com.renvonix.parametrics.IParameter parameter = (com.renvonix.parametrics.IParameter)elements.nextElement();
						// Each parameter must map to a RenvonixParameter wrapper, otherwise the
						// cast fails and the whole call returns null through the handler.
						RenvonixParameter wrapper = (RenvonixParameter)session.getAutomationWrapper(parameter);
						// Wrappers are added in the order in which the sequence enumerates them.
						collector.Add(wrapper);
					}
					return collector;
				}
			}
			catch (Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			return null;
		}

		/// <summary>
		/// The producer's interface decides which connector runs. get_AxisType also knows three
		/// sketch-based producer kinds, and no connector is registered for those here.
		/// </summary>
		public virtual ValreVo.IObjectCollector get_SourceObjects()
		{
			try
			{
				if (isObjectValid() && axis is com.renvonix.design.IDesignAssociatedGeometry)
				{
					com.renvonix.design.IDesignAssociatedGeometry geometry = (com.renvonix.design.IDesignAssociatedGeometry)axis;
					com.renvonix.design.IGeometryProducer producer = geometry.getGeometryProducer();
					ObjectCollector collector = new ObjectCollector();
					// Each connector catches its own failures. A proxy lookup that fails after the
					// first Add can therefore leave the collector partly filled, and it is still
					// returned here unless handleException rethrows.
					sourceRouter.execute(producer, collector);
					return collector;
				}
			}
			catch (Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			return null;
		}

		public virtual void Delete()
		{
			try
			{
				// The cast to IDeletable is made without a type check, so an axis that lacks it
				// throws inside the try and reaches the handler. Deletion is requested as a
				// one-element array of objects.
				if (isObjectValid() && ((com.renvonix.utils.IDeletable)axis).canDelete())
				{
					com.fenvovio.jgl.Array objects = new com.fenvovio.jgl.Array();
					objects.@add(axis);
                    session.getEngineeringSession().deleteObjects(objects);
				}
				else
				{
					// Invalid or non-deletable axes raise the custom exception for this code, and
					// the catch below passes it to the handler like any other failure.
					throw ExceptionMap.getSingleton().getCustomException(-2147220952);
				}
			}
			catch (Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
		}

		public virtual ValreVo.IADRoot get_Root()
		{
			return root;
		}

		public virtual ValreVo.IADDesignSession get_Session()
		{
			// Gives null once the session reports itself invalid, while get_Root has no such
			// check.
			if (session.isSessionValid())
				return (ValreVo.IADDesignSession)session;
			return null;
		}

		public virtual com.renvonix.design.IDesignAxis get_Axis()
		{
			return axis;
		}

		/// <summary>
		/// Returns the same object as get_Axis, as the adapter view of this wrapper.
		/// </summary>
		public virtual object getSource()
		{
			return axis;
		}

		public virtual string getText()
		{
			return null;
		}

		public virtual RenvonixSession getRenvonixSession()
		{
			return session;
		}

		/// <summary>
		/// Validity is decided by the session and is keyed on this wrapper instance.
		/// </summary>
		public virtual bool isObjectValid()
		{
			return session.isObjectValid(this);
		}

		/// <summary>
		/// Collects the source planes of an axis made by two planes.
		/// </summary>
		public class TwoPlaneSourceConnector : com.renvonix.utils.IRouteConnector
		{
			public readonly RenvonixSession session;

			public TwoPlaneSourceConnector(RenvonixSession session)
			{
				this.session = session;
			}

			/// <summary>
			/// The instance must implement ITwoPlaneAxisProducer, the argument must be an
			/// ObjectCollector, and the session must be an ObnoFenSession for the proxy lookup.
			/// Plane 1 is added before plane 2, and each proxy is built from a member and source
			/// plane pair.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{
				try
				{
					com.renvonix.design.ITwoPlaneAxisProducer producer = (com.renvonix.design.ITwoPlaneAxisProducer)instance;
					ObjectCollector collector = (ObjectCollector)argument;
					RenvonixTargetProxy proxy = ((ObnoFenSession)session).getRenvonixTargetProxy(producer.getPlaneMember1(), producer.getSourcePlane1());
					collector.Add(proxy);
					proxy = ((ObnoFenSession)session).getRenvonixTargetProxy(producer.getPlaneMember2(), producer.getSourcePlane2());
					collector.Add(proxy);
				}
				catch (Exception e)
				{
					ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
				}
			}
		}

		/// <summary>
		/// Collects the source points of an axis made by two points.
		/// </summary>
		public class TwoPointSourceConnector : com.renvonix.utils.IRouteConnector
		{
			public readonly RenvonixSession session;

			public TwoPointSourceConnector(RenvonixSession session)
			{
				this.session = session;
			}

			/// <summary>
			/// Same contract as the plane connector: point 1 is added before point 2, each as a
			/// proxy for its member and source point.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{
				try
				{
					com.renvonix.design.ITwoPointAxisProducer producer = (com.renvonix.design.ITwoPointAxisProducer)instance;
					ObjectCollector collector = (ObjectCollector)argument;
					RenvonixTargetProxy proxy = ((ObnoFenSession)session).getRenvonixTargetProxy(producer.getPointMember1(), producer.getSourcePoint1());
					collector.Add(proxy);
					proxy = ((ObnoFenSession)session).getRenvonixTargetProxy(producer.getPointMember2(), producer.getSourcePoint2());
					collector.Add(proxy);
				}
				catch (Exception e)
				{
					ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
				}
			}
		}

		/// <summary>
		/// Collects the source edge of an axis made along one edge.
		/// </summary>
		public class OneEdgeSourceConnector : com.renvonix.utils.IRouteConnector
		{
			public readonly RenvonixSession session;

			public OneEdgeSourceConnector(RenvonixSession session)
			{
				this.session = session;
			}

			/// <summary>
			/// Adds a single proxy, built from the producer's axis member and source axis.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{
				try
				{
					com.renvonix.design.IOneEdgeAxisProducer producer = (com.renvonix.design.IOneEdgeAxisProducer)instance;
					ObjectCollector collector = (ObjectCollector)argument;
					RenvonixTargetProxy proxy = ((ObnoFenSession)session).getRenvonixTargetProxy(producer.getAxisMember(), producer.getSourceAxis());
					collector.Add(proxy);
				}
				catch (Exception e)
				{
					ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
				}
			}
		}

		/// <summary>
		/// Collects the source plane and point of an axis made by a point and a plane.
		/// </summary>
		public class PointPlaneSourceConnector : com.renvonix.utils.IRouteConnector
		{
			public readonly RenvonixSession session;

			public PointPlaneSourceConnector(RenvonixSession session)
			{
				this.session = session;
			}

			/// <summary>
			/// Adds the plane proxy first and the point proxy second, so callers that read by
			/// position see that order.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{
				try
				{
					com.renvonix.design.IPointPlaneAxisProducer producer = (com.renvonix.design.IPointPlaneAxisProducer)instance;
					ObjectCollector collector = (ObjectCollector)argument;
					RenvonixTargetProxy proxy = ((ObnoFenSession)session).getRenvonixTargetProxy(producer.getPlaneMember(), producer.getSourcePlane());
					collector.Add(proxy);
					proxy = ((ObnoFenSession)session).getRenvonixTargetProxy(producer.getPointMember(), producer.getSourcePoint());
					collector.Add(proxy);
				}
				catch (Exception e)
				{
					ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
				}
			}
		}

		/// <summary>
		/// Collects the source plane and axis of an axis made by an axis and a plane.
		/// </summary>
		public class AxisPlaneSourceConnector : com.renvonix.utils.IRouteConnector
		{
			public readonly RenvonixSession session;

			public AxisPlaneSourceConnector(RenvonixSession session)
			{
				this.session = session;
			}

			/// <summary>
			/// Adds the plane proxy first and the source axis proxy second.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{
				try
				{
					com.renvonix.design.IAxisPlaneAxisProducer producer = (com.renvonix.design.IAxisPlaneAxisProducer)instance;
					ObjectCollector collector = (ObjectCollector)argument;
					RenvonixTargetProxy proxy = ((ObnoFenSession)session).getRenvonixTargetProxy(producer.getPlaneMember(), producer.getSourcePlane());
					collector.Add(proxy);
					proxy = ((ObnoFenSession)session).getRenvonixTargetProxy(producer.getAxisMember(), producer.getSourceAxis());
					collector.Add(proxy);
				}
				catch (Exception e)
				{
					ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
				}
			}
		}

		/// <summary>
		/// Collects the source face of an axis made from a cylindrical face.
		/// </summary>
		public class CylinderFaceSourceConnector : com.renvonix.utils.IRouteConnector
		{
			public readonly RenvonixSession session;

			public CylinderFaceSourceConnector(RenvonixSession session)
			{
				this.session = session;
			}

			/// <summary>
			/// Adds a single proxy, built from the producer's face member and source face.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{
				try
				{
					com.renvonix.design.ICylinderFaceAxisProducer producer = (com.renvonix.design.ICylinderFaceAxisProducer)instance;
					ObjectCollector collector = (ObjectCollector)argument;
					RenvonixTargetProxy proxy = ((ObnoFenSession)session).getRenvonixTargetProxy(producer.getFaceMember(), producer.getSourceFace());
					collector.Add(proxy);
				}
				catch (Exception e)
				{
					ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
				}
			}
		}

		/// <summary>
		/// Collects the source face of an axis made from a revolved face.
		/// </summary>
		public class RevolvedFaceSourceConnector : com.renvonix.utils.IRouteConnector
		{
			public readonly RenvonixSession session;

			public RevolvedFaceSourceConnector(RenvonixSession session)
			{
				this.session = session;
			}

			/// <summary>
			/// Adds a single proxy for the revolved face. A failed cast or lookup leaves the
			/// collector unchanged and goes to ExceptionMap.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{
				try
				{
					com.renvonix.design.IRevolvedFaceAxisProducer producer = (com.renvonix.design.IRevolvedFaceAxisProducer)instance;
					ObjectCollector collector = (ObjectCollector)argument;
					RenvonixTargetProxy proxy = ((ObnoFenSession)session).getRenvonixTargetProxy(producer.getFaceMember(), producer.getSourceFace());
					collector.Add(proxy);
				}
				catch (Exception e)
				{
					ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
				}
			}
		}
		/// <summary>
		/// These explicit members only forward to the get_ and set_ methods, so behaviour changes
		/// belong in those methods.
		/// </summary>
		ValreVo.ADDesignGeometryType ValreVo.IADDesignAxis.AxisType { get { return get_AxisType(); } }
		ValreVo.IADVector ValreVo.IADDesignAxis.Direction { get { return get_Direction(); } }
		string ValreVo.IADDesignAxis.Name { get { return get_Name(); } set { set_Name(value); } }
		ValreVo.IObjectCollector ValreVo.IADDesignAxis.Parameters { get { return get_Parameters(); } }
		ValreVo.IADRoot ValreVo.IADDesignAxis.Root { get { return get_Root(); } }
		ValreVo.IADDesignSession ValreVo.IADDesignAxis.Session { get { return get_Session(); } }
		ValreVo.IObjectCollector ValreVo.IADDesignAxis.SourceObjects { get { return get_SourceObjects(); } }
		ValreVo.ADObjectType ValreVo.IADDesignAxis.Type { get { return get_Type(); } }
		/// <summary>
		/// The out parameters start as null, so an invalid wrapper leaves the caller with null for
		/// both.
		/// </summary>
		void ValreVo.IADDesignAxis.GetGeometry(out ValreVo.IADPoint ppPoint1, out ValreVo.IADPoint ppVector) { ppPoint1 = default; ppVector = default; GetGeometry(ref ppPoint1, ref ppVector); }
	}
}
