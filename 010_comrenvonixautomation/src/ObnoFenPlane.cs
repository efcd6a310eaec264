/*
 * Exposes a design plane to COM automation clients as an IADDesignPlane, wrapping an internal
 * IDesignPlane together with the session and root it belongs to. Most calls first ask the session
 * whether this wrapper is still valid, then read from or act on the wrapped plane, turning
 * internal geometry into factory-made automation points and vectors. Failures are wrapped as Java
 * throwables and passed to the ExceptionMap singleton's handler rather than thrown straight from
 * the member. Source objects come from nested connectors that the constructor registers with a
 * Router keyed by geometry-producer interface; each connector turns one producer kind into target
 * proxies in a collector. The explicit IADDesignPlane members at the end forward COM property and
 * method calls to the get_/set_ methods.
 */
using System;
using System.ComponentModel;
using com.renvonix.design;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using System.Runtime.InteropServices;
using ValreVo;
namespace com.renvonix.automation
{
	/// <summary>
	/// COM-visible adapter that also exposes the wrapped plane through getSource and get_Plane;
	/// instances are tied to one session, whose validity check gates nearly every member.
	/// </summary>
	[JavaInterfaces("4;com/ms/com/IUnknown;ValreVo/IADDesignPlane;com/renvonix/u"
	+ "tils/IAdapter;com/ms/vjsharp/com/ICOMAccessable;")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class ObnoFenPlane : com.ms.com.IUnknown, ValreVo.IADDesignPlane
		, com.renvonix.utils.IAdapter, com.ms.vjsharp.com.ICOMAccessable
	{
		/// <summary>
		/// Holds one connector per plane-producer interface, registered in the constructor and used
		/// only by get_SourceObjects.
		/// </summary>
		private com.renvonix.utils.Router sourceRouter;

		/// <summary>
		/// Returned by get_Root as is, with no validity check.
		/// </summary>
		private RenvonixRoot root;

		/// <summary>
		/// Used for validity checks, the geometry factory, engineering-session edits and automation
		/// wrappers; connectors get their own reference to it.
		/// </summary>
		private RenvonixSession session;

		/// <summary>
		/// The internal plane being wrapped; members cast it to several other interfaces (name
		/// producer, XYZ plane producer, component, deletable), and a cast that fails goes to the
		/// exception handler where one is in place.
		/// </summary>
		private com.renvonix.design.IDesignPlane plane;

		/// <summary>
		/// Lazily created .NET callable wrapper cached by getNETCallableWrapper; excluded from
		/// serialization.
		/// </summary>
		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32898)]
		private System.Object _ncw_obj;

		/// <summary>
		/// Registration must finish before get_SourceObjects runs, since the router has no other
		/// entries; each connector receives this wrapper and the same session.
		/// </summary>
		public ObnoFenPlane(RenvonixRoot root, RenvonixSession session, RenvonixOccurrence
			 occurrence, com.renvonix.design.IDesignPlane plane)
		{
			this.sourceRouter = new com.renvonix.utils.Router();
			this.root = root;
			this.session = session;
			this.plane = plane;
			// The key is the Java class of the producer interface, and the connector's execute
			// casts its instance to that same interface, so key and connector must stay paired.
			this.sourceRouter.registerConnector(java.lang.Class.FromType(typeof(IThreePointPlaneProducer)
				), new com.renvonix.automation.ObnoFenPlane.ThreePointPlaneConnector(this, session));
			this.sourceRouter.registerConnector(java.lang.Class.FromType(typeof(IOffsetPlaneProducer)
				), new com.renvonix.automation.ObnoFenPlane.OffsetPlaneConnector(this, session));
			this.sourceRouter.registerConnector(java.lang.Class.FromType(typeof(ITwoAxesPlaneProducer)
				), new com.renvonix.automation.ObnoFenPlane.TwoAxesPlaneConnector(this, session));
			this.sourceRouter.registerConnector(java.lang.Class.FromType(typeof(IOffsetPointPlaneProducer)
				), new com.renvonix.automation.ObnoFenPlane.OffsetPointPlaneConnector(this, session));
			this.sourceRouter.registerConnector(java.lang.Class.FromType(typeof(IPointAxisPlaneProducer)
				), new com.renvonix.automation.ObnoFenPlane.PointAxisPlaneConnector(this, session));
			this.sourceRouter.registerConnector(java.lang.Class.FromType(typeof(IAxisAnglePlaneProducer)
				), new com.renvonix.automation.ObnoFenPlane.AxisAnglePlaneConnector(this, session));
			this.sourceRouter.registerConnector(java.lang.Class.FromType(typeof(ITangentPlaneProducer)
				), new com.renvonix.automation.ObnoFenPlane.TangentPlaneConnector(this, session));
			this.sourceRouter.registerConnector(java.lang.Class.FromType(typeof(ITangentSlopePlaneProducer)
				), new com.renvonix.automation.ObnoFenPlane.TangentSlopePlaneConnector(this, session));
			this.sourceRouter.registerConnector(java.lang.Class.FromType(typeof(ICatalogFeaturePlaneProducer)
				), new com.renvonix.automation.ObnoFenPlane.CatalogFeaturePlaneConnector(this, session));
			this.sourceRouter.registerConnector(java.lang.Class.FromType(typeof(IEdgeEndPlaneProducer)
				), new com.renvonix.automation.ObnoFenPlane.EdgeEndPlaneConnector(this, session));
		}

		/// <summary>
		/// Constant type tag, returned even when the wrapper is no longer valid.
		/// </summary>
		public virtual ValreVo.ADObjectType get_Type()
		{
			return ValreVo.ADObjectType.enumADTypeDesignPlane;
		}

		/// <summary>
		/// Returns null when the session reports this wrapper invalid; otherwise reads the name
		/// straight from the plane.
		/// </summary>
		public virtual String get_Name()
		{
			System.String rv;
			if (this.isObjectValid())
			{
				rv = ((com.renvonix.utils.INameProducer)this.plane).getName();
			}
			else
			{
				rv = null;
			}
			return rv;
		}

		/// <summary>
		/// Renames through the engineering session's replicated setName, not on the plane directly;
		/// an invalid wrapper makes this a silent no-op.
		/// </summary>
		public virtual void set_Name(String pName)
		{
			try
			{
				if (this.isObjectValid())
				{
					((com.renvonix.engineering.IEngineeringSessionReplicated)this.session.getEngineeringSession
						()).setName((com.renvonix.utils.IRemoteNameProducer)this.plane, pName);
				}
			}
			catch (System.Exception ex)
			{
				java.lang.Throwable except;
				except = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				com.renvonix.automation.ExceptionMap.getSingleton().handleException(except);
			}
		}

		/// <summary>
		/// Classifies by the associated plane's geometry producer; the tests run in a fixed order,
		/// so a producer implementing several of these interfaces gets the first match. Unknown
		/// producers yield -1 cast to the enum.
		/// </summary>
		public virtual ValreVo.ADDesignGeometryType get_PlaneType()
		{
			ValreVo.ADDesignGeometryType rv;
			// Both validity and the associated-plane test must hold; otherwise control falls to
			// the base-plane test below, which does not check validity.
			if (this.isObjectValid() && this.plane is IDesignAssociatedPlane)
			{
				IGeometryProducer gp = ((IDesignAssociatedPlane)this.
                    plane).getGeometryProducer();
				if (gp is IThreePointPlaneProducer)
				{
					rv = ValreVo.ADDesignGeometryType.enumADDesignThreePointPlane;
				}
				else
				{
					if (gp is IOffsetPlaneProducer)
					{
						rv = ValreVo.ADDesignGeometryType.enumADDesignOffsetPlane;
					}
					else
					{
						if (gp is IAxisAnglePlaneProducer)
						{
							rv = ValreVo.ADDesignGeometryType.enumADDesignAxisAnglePlane;
						}
						else
						{
							if (gp is ITwoAxesPlaneProducer)
							{
								rv = ValreVo.ADDesignGeometryType.enumADDesignTwoAxesPlane;
							}
							else
							{
								if (gp is IOffsetPointPlaneProducer)
								{
									rv = ValreVo.ADDesignGeometryType.enumADDesignOffsetPointPlane;
								}
								else
								{
									if (gp is IPointAxisPlaneProducer)
									{
										rv = ValreVo.ADDesignGeometryType.enumADDesignPointAxisPlane;
									}
									else
									{
										if (gp is ITangentPlaneProducer)
										{
											rv = ValreVo.ADDesignGeometryType.enumADDesignTangentPlane;
										}
										else
										{
											if (gp is ITangentSlopePlaneProducer)
											{
												rv = ValreVo.ADDesignGeometryType.enumADDesignTangentSlopePlane;
											}
											else
											{
												if (gp is ICatalogFeaturePlaneProducer)
												{
													rv = ValreVo.ADDesignGeometryType.enumADDesignCatalogFeaturePlane;
												}
												else
												{
													if (gp is IEdgeEndPlaneProducer)
													{
														rv = ValreVo.ADDesignGeometryType.enumADDesignEdgeEndPlane;
													}
													else
													{
														rv = unchecked((ValreVo.ADDesignGeometryType)(-1));
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			else
			{
				// Primary planes have no geometry producer, so they are reported as base planes
				// here.
				if (this.plane is IDesignPrimaryPlane)
				{
					rv = ValreVo.ADDesignGeometryType.enumADDesignBasePlane;
				}
				else
				{
					rv = unchecked((ValreVo.ADDesignGeometryType)(-1));
				}
			}
			return rv;
		}

		/// <summary>
		/// Produces three corners of a rectangle on the plane, lower, upper, and (lower u, upper
		/// v), mapped into model space; when no extents are stored, a rectangle is built from the
		/// owning design's extents or a fixed-size square.
		/// </summary>
		public virtual void GetGeometry(ref ValreVo.IADPoint ppPoint1, ref ValreVo.IADPoint
			 ppPoint2, ref ValreVo.IADPoint ppPoint3)
		{
			// Alias used for the fallback size lookup below.
			ObnoFenPlane jh = this;
			try
			{
				if (this.isObjectValid())
				{
					// Stored UV extents, if any, are used as is, with no padding.
					ExtentUV uv = this.plane.getExtents();
					if (uv != null)
					{
						ExtentXYZ extent = ((IPlaneProducerXYZ)this.plane).getPlane().mapUVtoXYZ(uv);
						ppPoint1 = (ValreVo.IADPoint)this.session.get_GeometryFactory().CreatePoint(extent
							.lower.x, extent.lower.y, extent.lower.z);
						ppPoint2 = (ValreVo.IADPoint)this.session.get_GeometryFactory().CreatePoint(extent
							.upper.x, extent.upper.y, extent.upper.z);
						// The third corner takes u from the lower corner and v from the upper one,
						// so the three points fix the rectangle's orientation as well as its span.
						PointUV third = new PointUV(uv.lower.u, uv.upper.v);
						PointXYZ thirdxyz = ((IPlaneProducerXYZ)this.plane).getPlane().mapUVtoXYZ(third);
						ppPoint3 = (ValreVo.IADPoint)this.session.get_GeometryFactory().CreatePoint(thirdxyz
							.x, thirdxyz.y, thirdxyz.z);
					}
					else
					{
						// In this branch uv is null, so hadUV is false and the block below runs,
						// followed by the padding step.
						ExtentXYZ partex = ((IDesignComponent)this.plane).getOwner().getOwnedDesign().getExtentsAll
							((IAssemblyExplodedView)null);
						System.Boolean hadUV = uv != null;
						if (uv == null || uv.isEmpty())
						{
							ExtentXYZ ext = partex;
							if (ext != null && !ext.isEmpty())
							{
								// Joining a zero-size box at the origin makes the rectangle span
								// both the part geometry and the model origin.
								ext = ext.add(new ExtentXYZ(PointXYZ.ORIGIN_XYZ, PointXYZ.ORIGIN_XYZ));
								uv = ((IPlaneProducerXYZ)this.plane).getPlane().mapXYZtoUV(ext);
								System.Double heightUV = uv.getHeight();
								System.Double widthUV = uv.getWidth();
								// A projection that collapses to a line is widened into a square:
								// e.g. u 0..0 and v 0..6 gives height 6, so u becomes -3..3.
								if (java.lang.Math.abs(widthUV) < 0.0000000001)
								{
									PointUV lowerUV = new PointUV(uv.lower.u - heightUV / 2, uv.lower.v);
									PointUV upperUV = new PointUV(uv.upper.u + heightUV / 2, uv.upper.v);
									uv = new ExtentUV(lowerUV, upperUV);
								}
								else
								{
									// Same widening along v when the projected height is near
									// zero, using half the width on each side.
									if (java.lang.Math.abs(heightUV) < 0.0000000001)
									{
										PointUV lowerUV = new PointUV(uv.lower.u, uv.lower.v - widthUV / 2);
										PointUV upperUV = new PointUV(uv.upper.u, uv.upper.v + widthUV / 2);
										uv = new ExtentUV(lowerUV, upperUV);
									}
								}
							}
							else
							{
								// With no usable part extents, a centred square is used: 17.78 ×
								// 0.673 ≈ 11.966, so u and v each run from about -5.983 to 5.983.
								System.Double planeWidthHeight = jh.getUnitBasedExtents() * 0.673;
								uv = new ExtentUV(-planeWidthHeight / 2, -planeWidthHeight / 2, planeWidthHeight
									 / 2, planeWidthHeight / 2);
							}
						}
						System.Double width = uv.getWidth();
						System.Double height = uv.getHeight();
						// Padding is passed the larger side times 1.057; e.g. width 10 and height
						// 4 give 10.57.
						if (!hadUV)
						{
							uv = uv.expandAsPercentage((width > height ? width : height) * 1.057);
						}
						// Corners are mapped back from UV to XYZ only after widening and padding,
						// so the points returned reflect the adjusted rectangle.
						PointXYZ lower3 = ((IPlaneProducerXYZ)this.plane).getPlane().mapUVtoXYZ(uv.lower);
						PointXYZ upper3 = ((IPlaneProducerXYZ)this.plane).getPlane().mapUVtoXYZ(uv.upper);
						ppPoint1 = (ValreVo.IADPoint)this.session.get_GeometryFactory().CreatePoint(lower3
							.x, lower3.y, lower3.z);
						ppPoint2 = (ValreVo.IADPoint)this.session.get_GeometryFactory().CreatePoint(upper3
							.x, upper3.y, upper3.z);
						PointUV third = new PointUV(uv.lower.u, uv.upper.v);
						PointXYZ thirdxyz = ((IPlaneProducerXYZ)this.plane).getPlane().mapUVtoXYZ(third);
						ppPoint3 = (ValreVo.IADPoint)this.session.get_GeometryFactory().CreatePoint(thirdxyz
							.x, thirdxyz.y, thirdxyz.z);
					}
				}
			}
			catch (System.Exception ex)
			{
				java.lang.Throwable except;
				except = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				com.renvonix.automation.ExceptionMap.getSingleton().handleException(except);
			}
		}

		/// <summary>
		/// Null when the wrapper is invalid or the plane has no normal; otherwise a new factory
		/// vector with the normal's components.
		/// </summary>
		public virtual ValreVo.IADVector get_Normal()
		{
			VectorXYZ res;
			ValreVo.IADVector ret;
			if (this.isObjectValid())
			{
				res = ((IPlaneProducerXYZ)this.plane).getPlane().normal;
				if (res != null)
				{
					ret = this.session.get_GeometryFactory().CreateVector(res.x, res.y, res.z);
				}
				else
				{
					ret = null;
				}
			}
			else
			{
				ret = null;
			}
			return ret;
		}

		/// <summary>
		/// Returns null for invalid wrappers, for planes that are not associated planes, and after
		/// a handled failure; an empty parameter sequence gives an empty collector.
		/// </summary>
		public virtual ValreVo.IObjectCollector get_Parameters()
		{
			try
			{
				if (this.isObjectValid() && this.plane is IDesignAssociatedPlane)
				{
					com.fenvovio.jgl.Sequence parameters = ((IDesignAssociatedPlane)this.plane).getParameters
						();
					java.util.Enumeration ient = parameters.elements();
					ObjectCollector objColl = new ObjectCollector();
					while (ient.hasMoreElements())
					{
						IParameter parameterRef = (IParameter)ient.nextElement();
						// The session supplies the automation wrapper for each internal parameter;
						// the cast requires it to be a RenvonixParameter, and a mismatch goes to
						// the handler.
						RenvonixParameter wrapperParameter = (RenvonixParameter)this.session.getAutomationWrapper
							(parameterRef);
						objColl.Add(wrapperParameter);
					}
					return objColl;
				}
			}
			catch (System.Exception ex)
			{
				java.lang.Throwable except;
				except = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				com.renvonix.automation.ExceptionMap.getSingleton().handleException(except);
			}
			return null;
		}

		/// <summary>
		/// The router is handed the plane's geometry producer along with a fresh collector; the
		/// registered connectors fill it with target proxies. Null comes back for unsupported
		/// planes or after a handled failure.
		/// </summary>
		public virtual ValreVo.IObjectCollector get_SourceObjects()
		{
			try
			{
				if (this.isObjectValid() && this.plane is IDesignAssociatedGeometry)
				{
					IDesignAssociatedGeometry pln = (IDesignAssociatedGeometry)this.plane;
					IGeometryProducer gp = pln.getGeometryProducer();
					ObjectCollector objColl = new ObjectCollector();
					this.sourceRouter.execute(gp, objColl);
					return objColl;
				}
			}
			catch (System.Exception ex)
			{
				java.lang.Throwable except;
				except = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				com.renvonix.automation.ExceptionMap.getSingleton().handleException(except);
			}
			return null;
		}

		/// <summary>
		/// Deletion goes through the engineering session as a one-element batch; an invalid or
		/// undeletable plane raises a custom exception that this method's own catch sends to the
		/// handler.
		/// </summary>
		public virtual void Delete()
		{
			try
			{
				if (this.isObjectValid() && ((com.renvonix.utils.IDeletable)this.plane).canDelete())
				{
					com.fenvovio.jgl.Array delRules = new com.fenvovio.jgl.Array();
					delRules.add(this.plane);
                    this.session.getEngineeringSession().deleteObjects(
                        delRules);
				}
				else
				{
					throw ExceptionMap.getSingleton().getCustomException(-2147220954);
				}
			}
			catch (System.Exception ex)
			{
				java.lang.Throwable except;
				except = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				com.renvonix.automation.ExceptionMap.getSingleton().handleException(except);
			}
		}

		public virtual ValreVo.IADRoot get_Root()
		{
			return this.root;
		}

		/// <summary>
		/// Null once the session reports itself invalid, so callers must handle a missing session.
		/// </summary>
		public virtual ValreVo.IADDesignSession get_Session()
		{
			ValreVo.IADDesignSession rv;
			if (this.session.isSessionValid())
			{
				rv = ((ValreVo.IADDesignSession)this.session);
			}
			else
			{
				rv = null;
			}
			return rv;
		}

		public virtual com.renvonix.design.IDesignPlane get_Plane()
		{
			return this.plane;
		}

		/// <summary>
		/// IAdapter access to the wrapped internal object; getText provides no text.
		/// </summary>
		public virtual System.Object getSource()
		{
			return this.plane;
		}

		public virtual System.String getText()
		{
			return null;
		}

		public virtual RenvonixSession getRenvonixSession()
		{
			return this.session;
		}

		/// <summary>
		/// Fixed size used only for the fallback square in GetGeometry.
		/// </summary>
		private System.Double getUnitBasedExtents()
		{
			return 17.78;
		}

		/// <summary>
		/// Validity is decided by the session for this wrapper, not by the plane itself.
		/// </summary>
		public virtual System.Boolean isObjectValid()
		{
			return this.session.isObjectValid(this);
		}

		/// <summary>
		/// The value from ObjectImpl.clone is replaced by the base shallow copy, which is what gets
		/// returned.
		/// </summary>
		public virtual System.Object MemberwiseClone()
		{
			System.Object rv = ObjectImpl.clone(this);
			rv = base.MemberwiseClone();
			return rv;
		}

		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		/// <summary>
		/// Creates the callable wrapper on first request and returns the cached one afterwards.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual System.Object getNETCallableWrapper()
		{
			if (this._ncw_obj == null)
			{
				this._ncw_obj = new ObnoFenPlane_NCW(this);
			}
			return this._ncw_obj;
		}

		/// <summary>
		/// Lists a three-point plane's three defining points as target proxies, in order one, two,
		/// three.
		/// </summary>
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[JavaFlags(32)]
		[InnerAttribute()]
		public class ThreePointPlaneConnector : com.renvonix.utils.IRouteConnector
		{
			private ObnoFenPlane owner;

			/// <summary>
			/// The owner reference is stored; the session is what execute uses.
			/// </summary>
			public ThreePointPlaneConnector(ObnoFenPlane owner, RenvonixSession session)
			{
				this.owner = owner;
				this.session = session;
			}

			public virtual System.Object MemberwiseClone()
			{
				System.Object rv = ObjectImpl.clone(this);
				rv = base.MemberwiseClone();
				return rv;
			}

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}

			/// <summary>
			/// Expects the producer as instance and an ObjectCollector as argument; each proxy
			/// comes from the session cast to ObnoFenSession, so any other session type fails into
			/// the handler.
			/// </summary>
			public virtual void execute(System.Object instance, System.Object argument)
			{
				try
				{
					IThreePointPlaneProducer point = (IThreePointPlaneProducer)instance;
					ObjectCollector objColl = (ObjectCollector)argument;
					RenvonixTargetProxy proxy = null;
					// Each proxy pairs the member the point belongs to with the source point
					// itself.
					proxy = ((ObnoFenSession)this.session).getRenvonixTargetProxy(point.
						getPointMember1(), point.getSourcePoint1());
					objColl.Add(proxy);
					proxy = ((ObnoFenSession)this.session).getRenvonixTargetProxy(point.
						getPointMember2(), point.getSourcePoint2());
					objColl.Add(proxy);
					proxy = ((ObnoFenSession)this.session).getRenvonixTargetProxy(point.
						getPointMember3(), point.getSourcePoint3());
					objColl.Add(proxy);
				}
				catch (System.Exception e)
				{
					java.lang.Throwable except;
					except = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					com.renvonix.automation.ExceptionMap.getSingleton().handleException(except);
				}
			}

			/// <summary>
			/// Set once in the constructor and read by execute.
			/// </summary>
			[JavaFlags(16)]
			public readonly RenvonixSession session;
		}

		/// <summary>
		/// Lists the single base plane an offset plane is measured from.
		/// </summary>
		[InnerAttribute()]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class OffsetPlaneConnector : com.renvonix.utils.IRouteConnector
		{
			private ObnoFenPlane owner;

			public OffsetPlaneConnector(ObnoFenPlane owner, RenvonixSession session)
			{
				this.owner = owner;
				this.session = session;
			}

			public virtual System.Object MemberwiseClone()
			{
				System.Object rv = ObjectImpl.clone(this);
				rv = base.MemberwiseClone();
				return rv;
			}

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}

			/// <summary>
			/// Adds exactly one proxy built from the base plane's member and source plane.
			/// </summary>
			public virtual void execute(System.Object instance, System.Object argument)
			{
				try
				{
					IOffsetPlaneProducer point = (IOffsetPlaneProducer)instance;
					ObjectCollector objColl = (ObjectCollector)argument;
					RenvonixTargetProxy proxy = null;
					proxy = ((ObnoFenSession)this.session).getRenvonixTargetProxy(point.
						getBasePlaneMember(), point.getSourcePlane());
					objColl.Add(proxy);
				}
				catch (System.Exception e)
				{
					java.lang.Throwable except;
					except = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					com.renvonix.automation.ExceptionMap.getSingleton().handleException(except);
				}
			}

			[JavaFlags(16)]
			public readonly RenvonixSession session;
		}

		/// <summary>
		/// Lists a two-axis plane's first axis, then its second.
		/// </summary>
		[InnerAttribute()]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class TwoAxesPlaneConnector : com.renvonix.utils.IRouteConnector
		{
			private ObnoFenPlane owner;

			public TwoAxesPlaneConnector(ObnoFenPlane owner, RenvonixSession session)
			{
				this.owner = owner;
				this.session = session;
			}

			public virtual System.Object MemberwiseClone()
			{
				System.Object rv = ObjectImpl.clone(this);
				rv = base.MemberwiseClone();
				return rv;
			}

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}

			/// <summary>
			/// Proxy order in the collector matches axis numbering, which determines the order seen
			/// through SourceObjects.
			/// </summary>
			public virtual void execute(System.Object instance, System.Object argument)
			{
				try
				{
					ITwoAxesPlaneProducer point = (ITwoAxesPlaneProducer)instance;
					ObjectCollector objColl = (ObjectCollector)argument;
					RenvonixTargetProxy proxy = null;
					proxy = ((ObnoFenSession)this.session).getRenvonixTargetProxy(point.
						getAxisMember1(), point.getSourceAxis1());
					objColl.Add(proxy);
					proxy = ((ObnoFenSession)this.session).getRenvonixTargetProxy(point.
						getAxisMember2(), point.getSourceAxis2());
					objColl.Add(proxy);
				}
				catch (System.Exception e)
				{
					java.lang.Throwable except;
					except = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					com.renvonix.automation.ExceptionMap.getSingleton().handleException(except);
				}
			}

			[JavaFlags(16)]
			public readonly RenvonixSession session;
		}

		/// <summary>
		/// Lists an offset-point plane's base plane, then the point it passes through.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[InnerAttribute()]
		public class OffsetPointPlaneConnector : com.renvonix.utils.IRouteConnector
		{
			private ObnoFenPlane owner;

			public OffsetPointPlaneConnector(ObnoFenPlane owner, RenvonixSession session)
			{
				this.owner = owner;
				this.session = session;
			}

			public virtual System.Object MemberwiseClone()
			{
				System.Object rv = ObjectImpl.clone(this);
				rv = base.MemberwiseClone();
				return rv;
			}

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}

			/// <summary>
			/// Two proxies, base plane first; a failure on the second leaves the first in the
			/// collector.
			/// </summary>
			public virtual void execute(System.Object instance, System.Object argument)
			{
				try
				{
					IOffsetPointPlaneProducer point = (IOffsetPointPlaneProducer)instance;
					ObjectCollector objColl = (ObjectCollector)argument;
					RenvonixTargetProxy proxy = null;
					proxy = ((ObnoFenSession)this.session).getRenvonixTargetProxy(point.
						getBasePlaneMember(), point.getSourcePlane());
					objColl.Add(proxy);
					proxy = ((ObnoFenSession)this.session).getRenvonixTargetProxy(point.
						getPointMember(), point.getSourcePoint());
					objColl.Add(proxy);
				}
				catch (System.Exception e)
				{
					java.lang.Throwable except;
					except = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					com.renvonix.automation.ExceptionMap.getSingleton().handleException(except);
				}
			}

			[JavaFlags(16)]
			public readonly RenvonixSession session;
		}

		/// <summary>
		/// Lists a point-axis plane's axis, then its point.
		/// </summary>
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[JavaFlags(32)]
		[InnerAttribute()]
		public class PointAxisPlaneConnector : com.renvonix.utils.IRouteConnector
		{
			private ObnoFenPlane owner;

			public PointAxisPlaneConnector(ObnoFenPlane owner, RenvonixSession session)
			{
				this.owner = owner;
				this.session = session;
			}

			public virtual System.Object MemberwiseClone()
			{
				System.Object rv = ObjectImpl.clone(this);
				rv = base.MemberwiseClone();
				return rv;
			}

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}

			/// <summary>
			/// Axis comes before point here, unlike the plane-before-point order of the
			/// offset-point connector.
			/// </summary>
			public virtual void execute(System.Object instance, System.Object argument)
			{
				try
				{
					IPointAxisPlaneProducer point = (IPointAxisPlaneProducer)instance;
					ObjectCollector objColl = (ObjectCollector)argument;
					RenvonixTargetProxy proxy = null;
					proxy = ((ObnoFenSession)this.session).getRenvonixTargetProxy(point.
						getAxisMember(), point.getSourceAxis());
					objColl.Add(proxy);
					proxy = ((ObnoFenSession)this.session).getRenvonixTargetProxy(point.
						getPointMember(), point.getSourcePoint());
					objColl.Add(proxy);
				}
				catch (System.Exception e)
				{
					java.lang.Throwable except;
					except = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					com.renvonix.automation.ExceptionMap.getSingleton().handleException(except);
				}
			}

			[JavaFlags(16)]
			public readonly RenvonixSession session;
		}

		/// <summary>
		/// Lists an axis-angle plane's base plane, then its rotation axis.
		/// </summary>
		[InnerAttribute()]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class AxisAnglePlaneConnector : com.renvonix.utils.IRouteConnector
		{
			private ObnoFenPlane owner;

			public AxisAnglePlaneConnector(ObnoFenPlane owner, RenvonixSession session)
			{
				this.owner = owner;
				this.session = session;
			}

			public virtual System.Object MemberwiseClone()
			{
				System.Object rv = ObjectImpl.clone(this);
				rv = base.MemberwiseClone();
				return rv;
			}

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}

			/// <summary>
			/// Base plane proxy first, then the axis, each built from a member and source pair.
			/// </summary>
			public virtual void execute(System.Object instance, System.Object argument)
			{
				try
				{
					IAxisAnglePlaneProducer point = (IAxisAnglePlaneProducer)instance;
					ObjectCollector objColl = (ObjectCollector)argument;
					RenvonixTargetProxy proxy = null;
					proxy = ((ObnoFenSession)this.session).getRenvonixTargetProxy(point.
						getBasePlaneMember(), point.getSourcePlane());
					objColl.Add(proxy);
					proxy = ((ObnoFenSession)this.session).getRenvonixTargetProxy(point.
						getAxisMember(), point.getSourceAxis());
					objColl.Add(proxy);
				}
				catch (System.Exception e)
				{
					java.lang.Throwable except;
					except = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					com.renvonix.automation.ExceptionMap.getSingleton().handleException(except);
				}
			}

			[JavaFlags(16)]
			public readonly RenvonixSession session;
		}

		/// <summary>
		/// Lists a tangent plane's base face, then its point.
		/// </summary>
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[JavaFlags(32)]
		[InnerAttribute()]
		public class TangentPlaneConnector : com.renvonix.utils.IRouteConnector
		{
			private ObnoFenPlane owner;

			public TangentPlaneConnector(ObnoFenPlane owner, RenvonixSession session)
			{
				this.owner = owner;
				this.session = session;
			}

			public virtual System.Object MemberwiseClone()
			{
				System.Object rv = ObjectImpl.clone(this);
				rv = base.MemberwiseClone();
				return rv;
			}

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}

			/// <summary>
			/// Face proxy first, built from the base face member and source face.
			/// </summary>
			public virtual void execute(System.Object instance, System.Object argument)
			{
				try
				{
					ITangentPlaneProducer point = (ITangentPlaneProducer)instance;
					ObjectCollector objColl = (ObjectCollector)argument;
					RenvonixTargetProxy proxy = null;
					proxy = ((ObnoFenSession)this.session).getRenvonixTargetProxy(point.
						getBasefaceMember(), point.getSourceFace());
					objColl.Add(proxy);
					proxy = ((ObnoFenSession)this.session).getRenvonixTargetProxy(point.
						getPointMember(), point.getSourcePoint());
					objColl.Add(proxy);
				}
				catch (System.Exception e)
				{
					java.lang.Throwable except;
					except = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					com.renvonix.automation.ExceptionMap.getSingleton().handleException(except);
				}
			}

			[JavaFlags(16)]
			public readonly RenvonixSession session;
		}

		/// <summary>
		/// Lists a tangent-slope plane's base face, then its reference plane.
		/// </summary>
		[InnerAttribute()]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class TangentSlopePlaneConnector : com.renvonix.utils.IRouteConnector
		{
			private ObnoFenPlane owner;

			public TangentSlopePlaneConnector(ObnoFenPlane owner, RenvonixSession session)
			{
				this.owner = owner;
				this.session = session;
			}

			public virtual System.Object MemberwiseClone()
			{
				System.Object rv = ObjectImpl.clone(this);
				rv = base.MemberwiseClone();
				return rv;
			}

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}

			/// <summary>
			/// Face first, then plane, each from its own member and source accessor.
			/// </summary>
			public virtual void execute(System.Object instance, System.Object argument)
			{
				try
				{
					ITangentSlopePlaneProducer point = (ITangentSlopePlaneProducer)instance;
					ObjectCollector objColl = (ObjectCollector)argument;
					RenvonixTargetProxy proxy = null;
					proxy = ((ObnoFenSession)this.session).getRenvonixTargetProxy(point.
						getBasefaceMember(), point.getSourceFace());
					objColl.Add(proxy);
					proxy = ((ObnoFenSession)this.session).getRenvonixTargetProxy(point.
						getPlaneMember(), point.getSourcePlane());
					objColl.Add(proxy);
				}
				catch (System.Exception e)
				{
					java.lang.Throwable except;
					except = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					com.renvonix.automation.ExceptionMap.getSingleton().handleException(except);
				}
			}

			[JavaFlags(16)]
			public readonly RenvonixSession session;
		}

		/// <summary>
		/// Lists a catalog-feature plane's base plane, then its axis.
		/// </summary>
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[JavaFlags(32)]
		[InnerAttribute()]
		public class CatalogFeaturePlaneConnector : com.renvonix.utils.IRouteConnector
		{
			private ObnoFenPlane owner;

			public CatalogFeaturePlaneConnector(ObnoFenPlane owner, RenvonixSession session)
			{
				this.owner = owner;
				this.session = session;
			}

			public virtual System.Object MemberwiseClone()
			{
				System.Object rv = ObjectImpl.clone(this);
				rv = base.MemberwiseClone();
				return rv;
			}

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}

			/// <summary>
			/// Same plane-then-axis order as the axis-angle connector, but read through the
			/// catalog-feature producer interface.
			/// </summary>
			public virtual void execute(System.Object instance, System.Object argument)
			{
				try
				{
					ICatalogFeaturePlaneProducer point = (ICatalogFeaturePlaneProducer)instance;
					ObjectCollector objColl = (ObjectCollector)argument;
					RenvonixTargetProxy proxy = null;
					proxy = ((ObnoFenSession)this.session).getRenvonixTargetProxy(point.
						getBasePlaneMember(), point.getSourcePlane());
					objColl.Add(proxy);
					proxy = ((ObnoFenSession)this.session).getRenvonixTargetProxy(point.
						getAxisMember(), point.getSourceAxis());
					objColl.Add(proxy);
				}
				catch (System.Exception e)
				{
					java.lang.Throwable except;
					except = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					com.renvonix.automation.ExceptionMap.getSingleton().handleException(except);
				}
			}

			[JavaFlags(16)]
			public readonly RenvonixSession session;
		}

		/// <summary>
		/// Lists an edge-end plane's face, then its axis.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[InnerAttribute()]
		public class EdgeEndPlaneConnector : com.renvonix.utils.IRouteConnector
		{
			private ObnoFenPlane owner;

			public EdgeEndPlaneConnector(ObnoFenPlane owner, RenvonixSession session)
			{
				this.owner = owner;
				this.session = session;
			}

			public virtual System.Object MemberwiseClone()
			{
				System.Object rv = ObjectImpl.clone(this);
				rv = base.MemberwiseClone();
				return rv;
			}

			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}

			/// <summary>
			/// The face proxy comes from the face member accessor rather than a base-face one.
			/// </summary>
			public virtual void execute(System.Object instance, System.Object argument)
			{
				try
				{
					IEdgeEndPlaneProducer point = (IEdgeEndPlaneProducer)instance;
					ObjectCollector objColl = (ObjectCollector)argument;
					RenvonixTargetProxy proxy = null;
					proxy = ((ObnoFenSession)this.session).getRenvonixTargetProxy(point.
						getFaceMember(), point.getSourceFace());
					objColl.Add(proxy);
					proxy = ((ObnoFenSession)this.session).getRenvonixTargetProxy(point.
						getAxisMember(), point.getSourceAxis());
					objColl.Add(proxy);
				}
				catch (System.Exception e)
				{
					java.lang.Throwable except;
					except = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					com.renvonix.automation.ExceptionMap.getSingleton().handleException(except);
				}
			}

			[JavaFlags(16)]
			public readonly RenvonixSession session;
		}
		/// <summary>
		/// COM property bridge: both get and set go through the validity-checked methods above.
		/// </summary>
		string ValreVo.IADDesignPlane.Name { get { return get_Name(); } set { set_Name(value); } }
		ValreVo.IADVector ValreVo.IADDesignPlane.Normal { get { return get_Normal(); } }
		ValreVo.IObjectCollector ValreVo.IADDesignPlane.Parameters { get { return get_Parameters(); } }
		ValreVo.ADDesignGeometryType ValreVo.IADDesignPlane.PlaneType { get { return get_PlaneType(); } }
		ValreVo.IADRoot ValreVo.IADDesignPlane.Root { get { return get_Root(); } }
		ValreVo.IADDesignSession ValreVo.IADDesignPlane.Session { get { return get_Session(); } }
		ValreVo.IObjectCollector ValreVo.IADDesignPlane.SourceObjects { get { return get_SourceObjects(); } }
		ValreVo.ADObjectType ValreVo.IADDesignPlane.Type { get { return get_Type(); } }
		/// <summary>
		/// Out parameters start as null so an invalid wrapper or early failure hands the caller
		/// nulls, then the ref-based method fills them in.
		/// </summary>
		void ValreVo.IADDesignPlane.GetGeometry(out ValreVo.IADPoint ppPoint1, out ValreVo.IADPoint ppPoint2, out ValreVo.IADPoint ppPoint3) { ppPoint1 = default; ppPoint2 = default; ppPoint3 = default; GetGeometry(ref ppPoint1, ref ppPoint2, ref ppPoint3); }
	}
}
