/*
 * Exposes one design point to COM automation clients through IADDesignPoint, forwarding each
 * request to the wrapped IDesignPoint and to the RenvonixSession given at construction. Most
 * members first call isObjectValid, which asks the session about this wrapper, and return null, do
 * nothing or report an unknown type when the check fails. Guarded methods convert any exception to
 * a Throwable and pass it to the ExceptionMap singleton. Source objects come from sending the
 * point's geometry producer through a private Router, whose nested connector classes each cast the
 * producer to one interface and append session-built target proxies to an ObjectCollector. The
 * explicit interface properties at the end map COM property access onto the get_ and set_ methods.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using com.ms.com;
using com.ms.vjsharp.com;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using java.lang;
using java.util;
using com.fenvovio.jgl;
using com.renvonix.utils;
using ValreVo;
using com.renvonix.geometry;
using com.renvonix.design;
using com.renvonix.engineering;
using com.renvonix.parametrics;

namespace com.renvonix.automation
{
	/// <summary>
	/// A wrapper for Renvonix design point.
	/// Acts as a COM callable wrapper for Renvonix design point.
	/// </summary>
	[JavaInterfaces("4;com/ms/com/IUnknown;ValreVo/IADDesignPoint;com/renvonix/utils/IAdapter;com/ms/vjsharp/com/ICOMAccessable;"),
	ClassInterface(ClassInterfaceType.None),
	ComVisible(true)]
	public class ObnoFenPoint : IUnknown, IADDesignPoint, IAdapter, ICOMAccessable
	{
		/// <summary>
		/// The root object.
		/// </summary>
		private RenvonixRoot root; // RenvonixRoot
		/// <summary>
		/// The session object.
		/// </summary>
		private RenvonixSession session; // RenvonixSession
		/// <summary>
		/// The point object. 
		/// </summary>
		private IDesignPoint point; // IDesignPoint
		/// <summary>
		/// The source router.
		/// </summary>
		private Router sourceRouter = new Router(); // com.renvonix.utils.Router

		/// <summary>
		/// Holds the .NET callable wrapper, created on the first call to getNETCallableWrapper and
		/// reused after that. NonSerialized keeps it out of any serialized form of the object.
		/// </summary>
		[NonSerialized, JavaFlags(32898), EditorBrowsable(EditorBrowsableState.Never)]
		private object _ncw_obj;

		/// <summary>
		/// Constructor.
		/// </summary>
		public ObnoFenPoint(RenvonixRoot root, RenvonixSession session, IDesignPoint point) 
		{
			
			// These three references are assigned only here, and no method reassigns them, so each
			// wrapper stays bound to one point in one session for its lifetime.
			this.root = root;
			this.session = session;
			this.point = point;
			
			// Each instance has its own router, so these connectors use this point's session. Each registration
			// keys a connector on a producer interface, and each connector holds the session
			// passed in here.
			sourceRouter.registerConnector(Class.FromType(typeof(IOffsetPointProducer)),
				new ObnoFenPoint.OffsetPointProducerConnector(this, session));
			sourceRouter.registerConnector(Class.FromType(typeof(ICenterPointProducer)),
				new ObnoFenPoint.CenterPointProducerConnector(this, session));
			sourceRouter.registerConnector(Class.FromType(typeof(IToroidPointProducer)),
				new ObnoFenPoint.ToroidPointProducerConnector(this, session) );
			sourceRouter.registerConnector(Class.FromType(typeof(ITwoAxisPointProducer)),
				new ObnoFenPoint.TwoAxisPointProducerConnector(this, session) );
			sourceRouter.registerConnector(Class.FromType(typeof(IMidRatioPointProducer)),
				new ObnoFenPoint.MidRatioPointProducerConnector(this, session) );
			sourceRouter.registerConnector(Class.FromType(typeof(IThreePlanePointProducer)),
				new ObnoFenPoint.ThreePlanePointProducerConnector(this, session) );
			sourceRouter.registerConnector(Class.FromType(typeof(IPlaneAxisPointProducer)),
				new ObnoFenPoint.PlaneAxisPointProducerConnector(this, session));
			sourceRouter.registerConnector(Class.FromType(typeof(IAlongEdgePointProducer)),
				new ObnoFenPoint.AlongEdgePointProducerConnector(this, session));
			// get_PointType also recognizes direct-entry, point-sketch and two-figure-sketch
			// producers, but no connector is registered for those interfaces here.
			sourceRouter.registerConnector(Class.FromType(typeof(IAtEdgeParameterPointProducer)),
				new ObnoFenPoint.AtEdgeParameterPointProducerConnector(this, session));
			sourceRouter.registerConnector(Class.FromType(typeof(IPlaneProjectedPointProducer)),
				new ObnoFenPoint.PlaneProjectedPointProducerConnector(this, session) );
		}

		// ValreVo interfaces

		/// <summary>
		/// Get the point parameters.
		/// </summary>
		public virtual IObjectCollector get_Parameters()
		{
			// Builds a new collector on each call. Each IParameter from the point's parameter
			// sequence is mapped to its automation wrapper through the session and added in
			// enumeration order. An invalid wrapper, or a point that is not an
			// IDesignAssociatedPoint, falls through to the final return.
			try{
				if (isObjectValid() && (point is IDesignAssociatedPoint)){
					com.fenvovio.jgl.Sequence parameters = ((com.renvonix.design.IDesignAssociatedPoint) ((object) point)).getParameters();
					Enumeration e = parameters.elements();
					// An associated point with no parameters still gets this collector back, empty
					// rather than null.
					ObjectCollector res = new ObjectCollector();
					while(e.hasMoreElements()){
						com.renvonix.parametrics.IParameter spo = (com.renvonix.parametrics.IParameter)e.nextElement();
						// If the session's wrapper is not a RenvonixParameter, the cast throws and
						// control moves to the catch block, so no partly filled collector is
						// returned.
						RenvonixParameter op = ((RenvonixParameter)session.getAutomationWrapper(spo));
						res.Add(op); 					
					}
					return res;
                }
			}catch(System.Exception exception){
				// The .NET exception is wrapped as a Throwable so the shared ExceptionMap can
				// handle it; the same three steps end every catch block in this file.
				Throwable vjsharpException;
				vjsharpException = ThrowableWrapper.wrapThrowable(exception);
				ExceptionMap.getSingleton().handleException(vjsharpException);
			}
			// Reached when the guard fails, and also after an exception if handleException returns
			// normally.
			return null;
		}

		/// <summary>
		/// Get the source objects.
		/// </summary>
		public virtual IObjectCollector get_SourceObjects()
		{
			try{
                // The test is IDesignAssociatedGeometry, the interface that supplies
                // getGeometryProducer. get_Parameters tests IDesignAssociatedPoint instead,
                // because it needs getParameters.
                if (isObjectValid() && (point is IDesignAssociatedGeometry)){
					com.renvonix.design.IDesignAssociatedGeometry aop = ((IDesignAssociatedGeometry) (object) point);
					com.renvonix.design.IGeometryProducer gProducer = aop.getGeometryProducer();
					ObjectCollector res = new ObjectCollector(); 
					// The connectors registered in the constructor take the producer as instance
					// and res as argument, and each appends its own number of proxies. An offset,
					// center, toroid, along-edge or at-edge-parameter point adds one; a two-axis,
					// mid-ratio, plane-axis or plane-projected point adds two; a three-plane point
					// adds three.
					sourceRouter.execute(gProducer, res);
					// res is returned whether or not anything was added to it.
					return res; 
                }
			}catch(System.Exception exception){
				Throwable vjsharpException;
				vjsharpException = ThrowableWrapper.wrapThrowable(exception);
				ExceptionMap.getSingleton().handleException(vjsharpException);
			}
			return null;
		}

		/// <summary>
		/// Get the type of this object.
		/// </summary>
		public virtual ADObjectType get_Type()
		{
			// A constant that does not depend on the point or on its validity.
			return ADObjectType.ADObjectTypeDesignPoint;

		}

		/// <summary>
		/// Delete this object. Tries to delete if possible.
		/// </summary>
		public virtual void Delete()
		{
            try
            {
				// The && short-circuits, so canDelete is asked only when the wrapper is valid. A
				// point that is not IDeletable makes the cast throw, and that exception also ends
				// in the catch below. On success the point is passed, alone in a one-element jgl
				// Array, to the engineering session's deleteObjects.
				if (isObjectValid() && ((com.renvonix.utils.IDeletable) point).canDelete()){
					com.fenvovio.jgl.Array objectsToDelete = new com.fenvovio.jgl.Array(); 
					objectsToDelete.add(this.point); 
					com.renvonix.utils.IStandardEditHandler deleteHandler =
                        session.getEngineeringSession();
					deleteHandler.deleteObjects(objectsToDelete);
				}else{
					// This custom exception is thrown inside the try, so the catch below wraps it
					// and passes it to handleException like any other failure. An invalid wrapper
					// and an undeletable point both end here.
					throw ExceptionMap.getSingleton().getCustomException(unchecked((int)0x80040229));
				}
			}catch(System.Exception exception){
				Throwable vjsharpException;
				vjsharpException = ThrowableWrapper.wrapThrowable(exception);
				ExceptionMap.getSingleton().handleException(vjsharpException);
			}
		}

		/// <summary>
		/// Get the root object.
		/// </summary>
		public virtual IADRoot get_Root()
		{
			// Returned with no validity check, unlike most getters in this class.
			return root;
		}

		/// <summary>
		/// Get the session object.
		/// </summary>
		public virtual IADDesignSession get_Session()
		{ 
			IADDesignSession returnSession; 
			// This tests the session's own validity, not isObjectValid, so a live session is still
			// returned after this point has become invalid. An invalid session gives null.
			if (session.isSessionValid()){
				// The cast through object depends on the concrete session also implementing
				// IADDesignSession.
				returnSession = ((IADDesignSession) (object) session); 
			}else{
				returnSession = null; 
			}
			return returnSession; 
		}

		/// <summary>
		/// Get the point object.
		/// </summary>
		public virtual IDesignPoint get_Point(){
			// No validity check is made, so this can return a point that the session no longer
			// accepts.
			return point;
		}

		/// <summary>
		/// Get the type of this point.
		/// </summary>
		public virtual ADDesignGeometryType get_PointType()
		{
			// The tests run in order and the first match wins. For example, a producer that is
			// both an ICenterPointProducer and an IOffsetPointProducer reports
			// ADDesignCenterPointAtEdge, because center is tested before offset. There is no catch
			// here, so an exception from getGeometryProducer reaches the caller.
			if (isObjectValid() && (point is IDesignAssociatedPoint)){
				IGeometryProducer gProducer = ((IDesignAssociatedPoint)((object)point)).getGeometryProducer();
				if (gProducer is IDirectEntryPointProducer){
					return ADDesignGeometryType.ADDesignPoint;
				}else if (gProducer is ICenterPointProducer){
					return ADDesignGeometryType.ADDesignCenterPointAtEdge;
				}else if (gProducer is IOffsetPointProducer){
					return ADDesignGeometryType.ADDesignOffsetOrthogonalPoint;
				}else if (gProducer is IToroidPointProducer){
					return ADDesignGeometryType.ADDesignToroidIntersectionPoint;
                }else if (gProducer is ITwoAxisPointProducer){
					return ADDesignGeometryType.ADDesignAxesIntersectionPoint;
				}else if (gProducer is IMidRatioPointProducer){
					return ADDesignGeometryType.ADDesignMidRatioPoint;
				}else if (gProducer is IThreePlanePointProducer){
					return ADDesignGeometryType.ADDesignThreePlaneIntersectionPoint;
				}else if (gProducer is IPlaneAxisPointProducer){
					return ADDesignGeometryType.ADDesignPlaneAxisIntersectionPoint;
				}else if (gProducer is IAlongEdgePointProducer){
					return ADDesignGeometryType.ADDesignPointAtEdgeLocation;
				}else if (gProducer is com.renvonix.design.IAtEdgeParameterPointProducer){
					return ADDesignGeometryType.ADDesignPointAtEdgeParameter;
				}else if (gProducer is com.renvonix.design.IPlaneProjectedPointProducer){
					return ADDesignGeometryType.ADDesignPlaneProjectedPoint;
				}else if (gProducer is com.renvonix.design.IPointSketchPointProducer){
					return ADDesignGeometryType.ADDesignPointSketchPoint;
                }else if (gProducer is com.renvonix.design.ITwoFigureSketchPointProducer){
					return ADDesignGeometryType.ADDesignTwoFigureSketchPoint;
				}
				// An associated point whose producer matches none of the tests above is reported
				// as unknown.
				return ADDesignGeometryType.ADDesignPointUnknown;
			}else if (point is IDesignPrimaryPoint){
				return ADDesignGeometryType.ADDesignPrimaryPoint;
			}
			return ADDesignGeometryType.ADDesignPointUnknown; 
		}

		/// <summary>
		/// Get the geometry of this point.
		/// </summary>
		public virtual IADPoint get_Geometry()
		{
            try
            {
				if (isObjectValid()){
					// The three coordinates of the current PointXYZ are read once and passed as
					// separate values to the session's geometry factory, which builds the returned
					// IADPoint.
					com.renvonix.geometry.PointXYZ p = point.getPoint();
					return session.get_GeometryFactory().CreatePoint(p.x, p.y, p.z);
				}
			}catch(System.Exception exception){
				Throwable vjsharpException;
				vjsharpException = ThrowableWrapper.wrapThrowable(exception);
				ExceptionMap.getSingleton().handleException(vjsharpException);
			}
			return null; 
		}

		/// <summary>
		/// Get the name of the object.
		/// </summary>
		public virtual string get_Name()
		{
			// An invalid wrapper gives null. There is no catch here, so an exception from getName
			// reaches the caller.
			if (isObjectValid()){
				return point.getName();
			}
			return null; 
		}

		/// <summary>
		/// Set the name of the object.
		/// </summary>
		public virtual void set_Name(string pName)
		{
            try
            {
				if (isObjectValid()){
					// The rename goes through the engineering session's setName rather than
					// through the point itself. When the wrapper is invalid, nothing is done and
					// nothing is reported.
					IEngineeringSessionReplicated sessionHelper = session.getEngineeringSession(); 
					sessionHelper.setName(point, pName);
				}
			}catch(System.Exception exception){
				Throwable vjsharpException;
				vjsharpException = ThrowableWrapper.wrapThrowable(exception);
				ExceptionMap.getSingleton().handleException(vjsharpException);
			}
		}

		// IAdapter interface

		/// <summary>
		/// Get the source object.
		/// </summary>
		public virtual object getSource()
		{
			// For IAdapter, the adapted object is the raw design point, returned with no validity
			// check.
			return point; 
		}

		/// <summary>
		/// Get the Text.
		/// </summary>
		public virtual System.String getText() {
			// Returns null on every call; this adapter provides no text.
			return null; 
		} 

		/// <summary>
		/// Get the session object.
		/// </summary>
		public virtual RenvonixSession getRenvonixSession(){
			// Returns the concrete session unconditionally. get_Session instead returns it as
			// IADDesignSession, and returns null when the session is invalid.
			return session; 
		}

		// Private member functions

		private bool isPointSupported()
		{
			// Returns true only for an associated point whose producer is direct-entry or
			// center-point. Every other point, including a primary point, gives false.
			if (point is IDesignAssociatedPoint){
				IDesignAssociatedGeometry aop = ((com.renvonix.design.IDesignAssociatedGeometry) (object) point);
				IGeometryProducer gProducer = aop.getGeometryProducer();
				if (gProducer is IDirectEntryPointProducer || gProducer is ICenterPointProducer){
					return true; 
				}
			}
			return false; 
		}

		/// <summary>
		/// Determines whether the specified specified object is valid.
		/// </summary>
		[JavaFlags(0)]
		public virtual bool isObjectValid()
		{
			// The session decides validity and receives this wrapper, not the point. Each guarded
			// method above depends on this result.
			return session.isObjectValid(this); 
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			// ObjectImpl.clone(this) runs first, but the value returned is base.MemberwiseClone, a
			// shallow copy. The copy shares root, session, point, sourceRouter and _ncw_obj with
			// the original, so if the original's callable wrapper already exists, the copy's
			// getNETCallableWrapper returns that same wrapper.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			string str;
			// The text comes from ObjectImpl.jloToString for this object, not from the .NET
			// default ToString.
			str = ObjectImpl.jloToString(this);
			return str;
		}

		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32769)]
		public virtual object getNETCallableWrapper()
		{
			// The wrapper is created on the first call and cached, so later calls return the same
			// ObnoFenPoint_NCW instance.
			if (this._ncw_obj == null)
				this._ncw_obj = new ObnoFenPoint_NCW(this);
			return this._ncw_obj;
		}


		/// <summary>
		/// Route connector for offset points. It appends one target proxy, built from the
		/// producer's point member and source point.
		/// </summary>
		[InnerAttribute, JavaFlags(32), JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class OffsetPointProducerConnector : IRouteConnector
		{
			/// <summary>
			/// Execute the connector.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{
				try {					
					// Both casts expect the producer and the ObjectCollector passed by
					// get_SourceObjects. A mismatch throws before anything is added, so the
					// collector is left as it was.
					IOffsetPointProducer actual = (IOffsetPointProducer) instance;
					ObjectCollector sourceObjects = (ObjectCollector) argument; 
					RenvonixTargetProxy sourceObj = null; 
					// The session is cast to ObnoFenSession because only that type builds
					// target proxies from a member and a source entity.
					sourceObj = ((ObnoFenSession)session).getRenvonixTargetProxy(actual.getPointMember(), actual.getSourcePoint());
					sourceObjects.Add(sourceObj); 
                }catch (System.Exception exception){
					Throwable vjsharpException;
					vjsharpException = ThrowableWrapper.wrapThrowable(exception);
					ExceptionMap.getSingleton().handleException(vjsharpException);
				}; 	
			}

			/// <summary>
			/// Keeps the owning ObnoFenPoint in this_0 and the session that execute uses. The null
			/// test on paramThis passes it to ObjectImpl.getClass.
			/// </summary>
			public OffsetPointProducerConnector(ObnoFenPoint paramThis, RenvonixSession paramRenvonixSession)
			{
				this.this_0 = paramThis;
				if (paramThis == null)
					ObjectImpl.getClass(paramThis);
				session = paramRenvonixSession;
			}

			
		
		
			/// <summary>
			/// Clone this object.
			/// </summary>
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			/// <summary>
			/// Returns a string that represents this object.
			/// </summary>
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}

			/// <summary>
			/// Back-reference to the ObnoFenPoint that created this connector.
			/// </summary>
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private ObnoFenPoint this_0;
			/// <summary>
			/// Readonly and set once in the constructor, so the connector keeps the same session
			/// for its whole life.
			/// </summary>
			[JavaFlags(16)]
			public readonly RenvonixSession session;

		}


		/// <summary>
		/// Route connector for center points at an edge. It appends one proxy built from the edge
		/// member and the source edge.
		/// </summary>
		[InnerAttribute, JavaFlags(32), JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class CenterPointProducerConnector : IRouteConnector
		{

			public virtual void execute(object instance, object argument)
			{				
				
				try {					
					// The casts follow the same rule as in the offset connector: a wrong instance
					// or argument type throws and adds nothing.
					ICenterPointProducer actual = (ICenterPointProducer) instance;
					ObjectCollector sourceObjects = (ObjectCollector) argument; 
					RenvonixTargetProxy sourceObj = null; 			
					sourceObj = ((ObnoFenSession)session).getRenvonixTargetProxy(actual.getEdgeMember(), actual.getSourceEdge());
					sourceObjects.Add(sourceObj); 
                }catch (System.Exception exception){
					Throwable vjsharpException;
					vjsharpException = ThrowableWrapper.wrapThrowable(exception);
					ExceptionMap.getSingleton().handleException(vjsharpException);
				}; 	
			}

			public CenterPointProducerConnector(ObnoFenPoint paramThis, RenvonixSession paramRenvonixSession)
			{
				this.this_0 = paramThis;
				if (paramThis == null)
					ObjectImpl.getClass(paramThis);
				session = paramRenvonixSession;
			}

			
		
		
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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

			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private ObnoFenPoint this_0;
			[JavaFlags(16)]
			public readonly RenvonixSession session;

		}


		/// <summary>
		/// Route connector for toroid intersection points. It appends one proxy built from the face
		/// member and the source face.
		/// </summary>
		[InnerAttribute, JavaFlags(32), JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class ToroidPointProducerConnector : IRouteConnector
		{

			public virtual void execute(object instance, object argument)
			{				
				try {					
					IToroidPointProducer actual = (IToroidPointProducer) instance;
					ObjectCollector sourceObjects = (ObjectCollector) argument; 
					RenvonixTargetProxy sourceObj = null; 
					sourceObj = ((ObnoFenSession)session).getRenvonixTargetProxy(actual.getFaceMember(), actual.getSourceFace());
					sourceObjects.Add(sourceObj); 
                }catch (System.Exception exception){
					Throwable vjsharpException;
					vjsharpException = ThrowableWrapper.wrapThrowable(exception);
					ExceptionMap.getSingleton().handleException(vjsharpException);
				}; 	
			}

			public ToroidPointProducerConnector(ObnoFenPoint paramThis, RenvonixSession paramRenvonixSession)
			{
				this.this_0 = paramThis;
				if (paramThis == null)
					ObjectImpl.getClass(paramThis);
				session = paramRenvonixSession;
			}

			
		
			
		
		
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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

			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private ObnoFenPoint this_0;
			[JavaFlags(16)]
			public readonly RenvonixSession session;

		}



		/// <summary>
		/// Route connector for axes intersections. It appends two proxies in a fixed order: axis 1,
		/// then axis 2.
		/// </summary>
		[InnerAttribute, JavaFlags(32), JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class TwoAxisPointProducerConnector : IRouteConnector
		{

			public virtual void execute(object instance, object argument)
			{				
				try {					
					ITwoAxisPointProducer actual = (ITwoAxisPointProducer) instance;
					ObjectCollector sourceObjects = (ObjectCollector) argument; 
					RenvonixTargetProxy sourceObj = null; 
					sourceObj = ((ObnoFenSession)session).getRenvonixTargetProxy(actual.getAxisMember1(), actual.getSourceAxis1());
					sourceObjects.Add(sourceObj); 
					// If this second lookup throws, the first axis proxy is already in the
					// collector, so the caller receives a list with one entry.
					sourceObj = ((ObnoFenSession)session).getRenvonixTargetProxy(actual.getAxisMember2(), actual.getSourceAxis2());
					sourceObjects.Add(sourceObj); 
                }catch (System.Exception exception){
					Throwable vjsharpException;
					vjsharpException = ThrowableWrapper.wrapThrowable(exception);
					ExceptionMap.getSingleton().handleException(vjsharpException);
				}; 	
			}

			public TwoAxisPointProducerConnector(ObnoFenPoint paramThis, RenvonixSession paramRenvonixSession)
			{
				this.this_0 = paramThis;
				if (paramThis == null)
					ObjectImpl.getClass(paramThis);
				session = paramRenvonixSession;
			}

			
		
		
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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

			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private ObnoFenPoint this_0;
			[JavaFlags(16)]
			public readonly RenvonixSession session;

		}


		/// <summary>
		/// Route connector for mid-ratio points. It appends the proxy for point 1, then the proxy
		/// for point 2.
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/renvonix/utils/IRouteConnector;"), JavaFlags(32)]
		public class MidRatioPointProducerConnector : IRouteConnector
		{
			/// <summary>
			/// Execute the connector.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{				
				try {					
					IMidRatioPointProducer actual = (IMidRatioPointProducer) instance;
					ObjectCollector sourceObjects = (ObjectCollector) argument; 
					RenvonixTargetProxy sourceObj = null; 
					sourceObj = ((ObnoFenSession)session).getRenvonixTargetProxy(actual.getPointMember1(), actual.getSourcePoint1());
					sourceObjects.Add(sourceObj); 
					// A failure here leaves only the point 1 proxy in the collector.
					sourceObj = ((ObnoFenSession)session).getRenvonixTargetProxy(actual.getPointMember2(), actual.getSourcePoint2());
					sourceObjects.Add(sourceObj); 
                }catch (System.Exception exception){
					Throwable vjsharpException;
					vjsharpException = ThrowableWrapper.wrapThrowable(exception);
					ExceptionMap.getSingleton().handleException(vjsharpException);
				}; 	
			}

			public MidRatioPointProducerConnector(ObnoFenPoint paramThis, RenvonixSession paramRenvonixSession)
			{
				this.this_0 = paramThis;
				if (paramThis == null)
					ObjectImpl.getClass(paramThis);
				session = paramRenvonixSession;
			}

			
		
		
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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

			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private ObnoFenPoint this_0;
			[JavaFlags(16)]
			public readonly RenvonixSession session;

		}


		/// <summary>
		/// Route connector for three-plane intersections. It appends proxies for planes 1, 2 and 3
		/// in that order.
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/renvonix/utils/IRouteConnector;"), JavaFlags(32)]
		public class ThreePlanePointProducerConnector : IRouteConnector
		{
			/// <summary>
			/// Execute the connector.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{				
				
				try {					
					IThreePlanePointProducer actual = (IThreePlanePointProducer) instance;
					ObjectCollector sourceObjects = (ObjectCollector) argument; 
					RenvonixTargetProxy sourceObj = null; 
					sourceObj = ((ObnoFenSession)session).getRenvonixTargetProxy(actual.getPlaneMember1(), actual.getSourcePlane1());
					sourceObjects.Add(sourceObj); 
					sourceObj = ((ObnoFenSession)session).getRenvonixTargetProxy(actual.getPlaneMember2(), actual.getSourcePlane2());
					sourceObjects.Add(sourceObj); 
					// Adds are made one by one, so a failure on plane 2 or plane 3 leaves the
					// earlier planes' proxies in the collector.
					sourceObj = ((ObnoFenSession)session).getRenvonixTargetProxy(actual.getPlaneMember3(), actual.getSourcePlane3());
					sourceObjects.Add(sourceObj); 
                }catch (System.Exception exception){
					Throwable vjsharpException;
					vjsharpException = ThrowableWrapper.wrapThrowable(exception);
					ExceptionMap.getSingleton().handleException(vjsharpException);
				}; 	
			}

			public ThreePlanePointProducerConnector(ObnoFenPoint paramThis, RenvonixSession paramRenvonixSession)
			{
				this.this_0 = paramThis;
				if (paramThis == null)
					ObjectImpl.getClass(paramThis);
				session = paramRenvonixSession;
			}

			
		
		
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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

			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private ObnoFenPoint this_0;
			[JavaFlags(16)]
			public readonly RenvonixSession session;

		}



		/// <summary>
		/// Route connector for plane-axis intersections. It appends the plane proxy, then the axis
		/// proxy.
		/// </summary>
		[InnerAttribute, JavaInterfaces("1;com/renvonix/utils/IRouteConnector;"), JavaFlags(32)]
		public class PlaneAxisPointProducerConnector : IRouteConnector
		{
			/// <summary>
			/// Execute the connector.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{				
				try {					
					IPlaneAxisPointProducer actual = (IPlaneAxisPointProducer) instance;
					ObjectCollector sourceObjects = (ObjectCollector) argument; 
					RenvonixTargetProxy sourceObj = null; 
					sourceObj = ((ObnoFenSession)session).getRenvonixTargetProxy(actual.getPlaneMember(), actual.getSourcePlane());
					sourceObjects.Add(sourceObj); 
					// If the axis lookup throws, only the plane proxy remains in the collector.
					sourceObj = ((ObnoFenSession)session).getRenvonixTargetProxy(actual.getAxisMember(), actual.getSourceAxis());
					sourceObjects.Add(sourceObj); 
                }catch (System.Exception exception){
					Throwable vjsharpException;
					vjsharpException = ThrowableWrapper.wrapThrowable(exception);				
					ExceptionMap.getSingleton().handleException(vjsharpException);
				}; 	
			}

			public PlaneAxisPointProducerConnector(ObnoFenPoint paramThis, RenvonixSession paramRenvonixSession)
			{
				this.this_0 = paramThis;
				if (paramThis == null)
					ObjectImpl.getClass(paramThis);
				session = paramRenvonixSession;
			}

			
		
		
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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

			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private ObnoFenPoint this_0;
			[JavaFlags(16)]
			public readonly RenvonixSession session;

		}

	
		/// <summary>
		/// Route connector for points located along an edge. It appends one proxy from the edge
		/// member and the source edge.
		/// </summary>
		[InnerAttribute, JavaFlags(32), JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class AlongEdgePointProducerConnector : IRouteConnector
		{
			/// <summary>
			/// Execute the connector.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{				
				try {					
					IAlongEdgePointProducer actual = (IAlongEdgePointProducer) instance;
					ObjectCollector sourceObjects = (ObjectCollector) argument; 
					RenvonixTargetProxy sourceObj = null; 
					sourceObj = ((ObnoFenSession)session).getRenvonixTargetProxy(actual.getEdgeMember(), actual.getSourceEdge());
					sourceObjects.Add(sourceObj); 
                }catch (System.Exception exception){
					Throwable vjsharpException;
					vjsharpException = ThrowableWrapper.wrapThrowable(exception);
					ExceptionMap.getSingleton().handleException(vjsharpException);
				}; 	
			}

			public AlongEdgePointProducerConnector(ObnoFenPoint paramThis, RenvonixSession paramRenvonixSession)
			{
				this.this_0 = paramThis;
				if (paramThis == null)
					ObjectImpl.getClass(paramThis);
				session = paramRenvonixSession;
			}

			
		
		
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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

			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private ObnoFenPoint this_0;
			[JavaFlags(16)]
			public readonly RenvonixSession session;

		}


		/// <summary>
		/// Route connector for points at an edge parameter. Like the along-edge connector, it
		/// appends one proxy from the edge member and the source edge.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/renvonix/utils/IRouteConnector;"), InnerAttribute]
		public class AtEdgeParameterPointProducerConnector : IRouteConnector
		{
			/// <summary>
			/// Execute the connector.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{				
				try {					
					IAtEdgeParameterPointProducer actual = (IAtEdgeParameterPointProducer) instance;
					ObjectCollector sourceObjects = (ObjectCollector) argument; 
					RenvonixTargetProxy sourceObj = null; 
					sourceObj = ((ObnoFenSession)session).getRenvonixTargetProxy(actual.getEdgeMember(), actual.getSourceEdge());
					sourceObjects.Add(sourceObj); 
                }catch (System.Exception exception){
					Throwable vjsharpException;
					vjsharpException = ThrowableWrapper.wrapThrowable(exception);
					ExceptionMap.getSingleton().handleException(vjsharpException);
				}; 	
			}

			public AtEdgeParameterPointProducerConnector(ObnoFenPoint paramThis, RenvonixSession paramRenvonixSession)
			{
				this.this_0 = paramThis;
				if (paramThis == null)
					ObjectImpl.getClass(paramThis);
				session = paramRenvonixSession;
			}
			
		
		
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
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
			
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private ObnoFenPoint this_0;
			[JavaFlags(16)]
			public readonly RenvonixSession session;

		}

		
		/// <summary>
		/// Route connector for plane-projected points. It appends the plane proxy first, then the
		/// proxy for the projected point.
		/// </summary>
		[InnerAttribute, JavaFlags(32), JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class PlaneProjectedPointProducerConnector : IRouteConnector
		{
			/// <summary>
			/// Execute the connector.
			/// </summary>
			public virtual void execute(object instance, object argument)
			{				
				try {					
					IPlaneProjectedPointProducer actual = (IPlaneProjectedPointProducer) instance;
					ObjectCollector sourceObjects = (ObjectCollector) argument; 
					RenvonixTargetProxy sourceObj = null; 
					sourceObj = ((ObnoFenSession)session).getRenvonixTargetProxy(actual.getPlaneMember(), actual.getSourcePlane());
					sourceObjects.Add(sourceObj); 
					// A failure on the point lookup leaves just the plane proxy in the collector.
					sourceObj = ((ObnoFenSession)session).getRenvonixTargetProxy(actual.getPointMember(), actual.getSourcePoint());
					sourceObjects.Add(sourceObj); 
                }catch (System.Exception exception){
					Throwable vjsharpException;
					vjsharpException = ThrowableWrapper.wrapThrowable(exception);
					ExceptionMap.getSingleton().handleException(vjsharpException);
				}; 	
			}

			public PlaneProjectedPointProducerConnector(ObnoFenPoint paramThis, RenvonixSession paramRenvonixSession)
			{
				this.this_0 = paramThis;
				if (paramThis == null)
					ObjectImpl.getClass(paramThis);
				session = paramRenvonixSession;
			}

			
		
		

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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

			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private ObnoFenPoint this_0;
			[JavaFlags(16)]
			public readonly RenvonixSession session;

		}
		
		/// <summary>
		/// Explicit implementations of the IADDesignPoint properties. Each one forwards to the
		/// matching get_ or set_ method above, so any change to those methods changes the property
		/// too.
		/// </summary>
		ValreVo.IADPoint ValreVo.IADDesignPoint.Geometry { get { return get_Geometry(); } }
		/// <summary>
		/// Name is the only writable property; an assignment goes through set_Name, including its
		/// validity check.
		/// </summary>
		string ValreVo.IADDesignPoint.Name { get { return get_Name(); } set { set_Name(value); } }
		ValreVo.IObjectCollector ValreVo.IADDesignPoint.Parameters { get { return get_Parameters(); } }
		ValreVo.ADDesignGeometryType ValreVo.IADDesignPoint.PointType { get { return get_PointType(); } }
		ValreVo.IADRoot ValreVo.IADDesignPoint.Root { get { return get_Root(); } }
		ValreVo.IADDesignSession ValreVo.IADDesignPoint.Session { get { return get_Session(); } }
		ValreVo.IObjectCollector ValreVo.IADDesignPoint.SourceObjects { get { return get_SourceObjects(); } }
		/// <summary>
		/// Type forwards to get_Type, so it always reports ADObjectTypeDesignPoint, even for an
		/// invalid wrapper.
		/// </summary>
		ValreVo.ADObjectType ValreVo.IADDesignPoint.Type { get { return get_Type(); } }
	}
}
