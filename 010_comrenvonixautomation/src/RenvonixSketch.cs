/*
 * Exposes one design sketch to COM automation clients: it reports the sketch's name, plane,
 * figures, dimensions, extents and consumption state, and maps points between world XYZ and sketch
 * UV. Every member first asks the owning part session whether this wrapper is still valid, and
 * wraps exceptions so they reach ExceptionMap.handleException. The constructor registers three
 * factory sponsors on the session's shared adapter selector, and getAutomationWrapper later uses
 * that selector to build or reuse wrappers for primitives and dimensions. BeginChange or
 * BeginChangeEx opens a sketch session and EndChange commits it. The userPlane set by
 * BeginChangeEx redirects every UV mapping until BeginChange or EndChange clears it.
 */
using System;

using com.ms.vjsharp;
using System.Runtime.InteropServices;

namespace com.renvonix.automation
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class RenvonixSketch : com.ms.com.IUnknown, ValreVo.IADSketch, com.renvonix.utils.IAdapter, com.ms.vjsharp.com.ICOMAccessable
	{
		/// <summary>
		/// Keeps the root, session and core sketch, and takes the session's adapter selector rather
		/// than creating one. The three sponsors it registers let the selector build the right
		/// automation wrapper for reference points, block primitives and block dimensions.
		/// getAutomationWrapper relies on these being registered before it calls forceAdapter.
		/// </summary>
		public RenvonixSketch(RenvonixRoot root, RenvonixPartSession session, com.renvonix.design.IDesignSketch sketch)
		{
			this.root = root;
			this.session = session;
			this.sketch = sketch;
			selector = session.getAdapterSelector();

            selector.registerSponsor(
				
				new ReferencePointSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferencePointUV)), root, session));
            selector.registerSponsor(

				new BlockPrimitiveSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.engineering.IBlockPrimitive)), session, root));
            selector.registerSponsor(

				new BlockDimensionSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.engineering.IBlockDimension)), session, root));
		}

        public virtual ValreVo.ADObjectType Type
        {
            get
            {
                return ValreVo.ADObjectType.ADObjTypeSketch;
            }
        }

        public virtual System.String Name
        {
            get
            {
                // A wrapper whose object the session no longer recognises reports no name instead
                // of throwing.
                if (isObjectValid())
                {
                    return sketch.getName();
                }
                else
                {
                    return null;
                }
            }

            set
            {
                try
                {
                    if (isObjectValid())
                    {
                        // Renaming goes through the engineering session on the state of the
                        // sketch's define operation, not on the sketch itself. When the object is
                        // invalid the setter does nothing and raises no error.
                        session.getEngineeringSession().setName(sketch.getDefineSketchOperation().getState(), value);
                    }
                }
                catch (System.Exception __e)
                {
                    java.lang.Throwable __je = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__e);
                    ExceptionMap.getSingleton().handleException(__je);
                }
            }

        }

        public virtual void  Delete()
		{
			// Both conditions must hold. An invalid wrapper and a sketch that refuses deletion
			// both reach the same custom error in the else branch, and that error is thrown
			// outside the try, so it is not routed through handleException.
			if (isObjectValid() && sketch.canDelete())
			{
				try
				{
					// deleteObjects takes a collection, so the single sketch is wrapped in a
					// one-element array.
					com.fenvovio.jgl.Array objectList = new com.fenvovio.jgl.Array();
					objectList.add(sketch);
					session.getEngineeringSession().deleteObjects(objectList);
				}
				catch (System.Exception __e)
				{
					java.lang.Throwable __je = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__e);
					ExceptionMap.getSingleton().handleException(__je);
				}
			}
			else
			{
				throw ExceptionMap.getSingleton().getCustomException(- 2147220950);
			}
		}

        public virtual ValreVo.IADRoot Root
        {
            get
            {
                return root;
            }
        }

        public virtual ValreVo.IADDesignSession Session
        {
            get
            {
                return session;
            }
        }

        /// <summary>
        /// Builds one figure collection holding both kinds of primitive. Display primitives come
        /// first, and each guide primitive is then appended to the sequence returned by
        /// getDisplayPrimitives. It returns null when the object is invalid or after an exception
        /// has been handed to ExceptionMap.
        /// </summary>
        public virtual ValreVo.IADSketchFigures Figures
        {
            get
            {
                try
                {
                    if (isObjectValid())
                    {
                        com.renvonix.engineering.IBlockDefinition @def = sketch.getBlockDefinition();
                        com.fenvovio.jgl.Sequence disp = @def.getDisplayPrimitives();
                        com.fenvovio.jgl.Sequence guide = @def.getGuidePrimitives();
                        com.fenvovio.jgl.ForwardIterator e = guide.start();
                        while (e.hasMoreElements())
                        {
                            System.Object guidePrimitive = e.nextElement();
                            disp.add(guidePrimitive);
                        }
                        return new RenvonixSketchFigures(root, session, this, disp);
                    }
                }
                catch (System.Exception __e)
                {
                    java.lang.Throwable __je = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__e);
                    ExceptionMap.getSingleton().handleException(__je);
                }
                return null;
            }

        }

        /// <summary>
        /// Closed means that once every display primitive's figure is merged into one composite, no
        /// open figures remain. A sketch with no display primitives gives an empty composite, so
        /// the check finds no open figures and reports true. Guide primitives are not part of this
        /// test.
        /// </summary>
        public virtual System.Boolean IsClosed
        {
            get
            {
                try
                {
                    if (isObjectValid())
                    {
                        com.renvonix.engineering.IBlockDefinition @def = sketch.getBlockDefinition();
                        com.fenvovio.jgl.Sequence disp = @def.getDisplayPrimitives();
                        com.renvonix.geometry.CompositeFigureUV figure = new com.renvonix.geometry.CompositeFigureUV();
                        com.fenvovio.jgl.ForwardIterator e = disp.start();
                        while (!e.atEnd())
                        {
                            // Each element is cast to IBlockPrimitive, so anything else in the
                            // display sequence raises a cast exception, which the catch below
                            // handles.
                            figure.addFigure(((com.renvonix.engineering.IBlockPrimitive) e.nextElement()).getFigure());
                        }
                        if (figure.getOpenFigures().size() > 0)
                            return false;
                        return true;
                    }
                }
                catch (System.Exception __e)
                {
                    java.lang.Throwable __je = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__e);
                    ExceptionMap.getSingleton().handleException(__je);
                }
                return false;
            }

        }

        public virtual ValreVo.IADVector SketchPlaneNormal
        {
            get
            {
                // A null normal from the producer becomes a null result, not a zero vector
                // wrapper.
                if (isObjectValid())
                {
                    com.renvonix.geometry.VectorXYZ normal = sketch.getNormalProducer().getVector();
                    return normal == null?null:new RenvonixVector(normal);
                }
                return null;
            }

        }


        /// <summary>
        /// Pairs the plane the sketch was placed on with the assembly occurrence it came from, if
        /// there is one. A face producer is wrapped as a RenvonixFace and any other producer as an
        /// ObnoFenPlane.
        /// </summary>
        public virtual ValreVo.IADTargetProxy SketchPlane
        {
            get
            {
                try
                {
                    if (isObjectValid())
                    {
                        com.renvonix.geometry.IRemotePlaneProducerXYZ producer = sketch.getPlaneProducer();
                        System.Object plane = null;
                        if (producer is com.renvonix.topology.IFace)
                        {
                            plane = (RenvonixFace) session.getAutomationWrapper(producer);
                        }
                        else
                        {
                            plane = (ObnoFenPlane) session.getAutomationWrapper(producer);
                        }
                        RenvonixOccurrence occur = null;
                        // Only the first proxy is consulted. When it resolves to an original
                        // member, the member's inclusion leads to the owning design session, and
                        // that session's wrapper supplies the occurrence. Without a member, occur
                        // stays null and the proxy carries only the plane.
                        com.renvonix.design.IMember member = ((com.renvonix.design.ops.OperationTargetProxy) sketch.getAllProxies().at(0)).getMemberOriginal(true);
                        if (member != null)
                        {
                            com.renvonix.design.IDesignInclusion inclusion = member.getInclusion();
                            com.renvonix.engineering.IEngineeringSession owningSession = inclusion.getOwner().getDesignSession();
							// The root maps the engineering session back to its automation
							// wrapper, and the cast assumes the owner is an assembly session.
							RenvonixAssemblySession otherSession = (RenvonixAssemblySession)root.getSessionWrapper(owningSession);
                            occur = otherSession.getOccurrenceForMember(member);
                        }
                        return new RenvonixTargetProxy(occur, plane);
                    }
                }
                catch (System.Exception __e)
                {
                    java.lang.Throwable __je = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__e);
                    ExceptionMap.getSingleton().handleException(__je);
                }
                return null;
            }

        }

        public virtual System.Boolean IsConsumed
        {
            get
            {
                // Any operation other than the define-sketch operation counts as consuming the
                // sketch. An invalid wrapper also reports true.
                if (isObjectValid())
                {
                    com.renvonix.design.ITopologyOperation topOp = sketch.getOperation();
                    if (topOp is com.renvonix.design.IDefineSketchOperation)
                        return false;
                    return true;
                }
                else
                {
                    return true;
                }
            }

        }


        /// <summary>
        /// Only extrude, revolve and sweep operations are turned into a feature wrapper, built from
        /// the operation's state. Any other consuming operation throws a custom error inside the
        /// try, so that error goes through the same catch and handleException path. An unconsumed
        /// sketch yields null.
        /// </summary>
        public virtual ValreVo.IADPartFeature ConsumingFeature
        {
            get
            {
                try
                {
                    if (IsConsumed)
                    {
                        com.renvonix.design.ITopologyOperation topOp = sketch.getOperation();
                        if (topOp is com.renvonix.design.IExtrudeSketchOperation ||
							topOp is com.renvonix.design.IRevolveSketchOperation ||
							topOp is com.renvonix.design.ISweepSketchOperation)
						{
							return (ValreVo.IADPartFeature) session.getAutomationWrapper(topOp.getState());
						}
						else
						{
							throw ExceptionMap.getSingleton().getCustomException(- 2147220945);
						}
                    }
                }
                catch (System.Exception __e)
                {
                    java.lang.Throwable __je = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__e);
                    ExceptionMap.getSingleton().handleException(__je);
                }
                return null;
            }

        }


        public virtual void  BeginChange()
		{
            // Clearing the user plane first means that a plain BeginChange always maps through the
            // sketch's own plane.
            userPlane = null;
			try
			{
				if (isObjectValid())
				{
					com.renvonix.design.IDesignSession designSession = (com.renvonix.design.IDesignSession) session.getEngineeringSession();
					// Only one sketch session may be open in the design session at a time. If any
					// is already current, even for another sketch, this fails with a custom error.
					if (designSession.getCurrentSketchSession() != null)
					{
						throw ExceptionMap.getSingleton().getCustomException( - 2147220963);
					}
                    designSession.modifySketchSession(sketch);
				}
			}
			catch (System.Exception __e)
			{
				java.lang.Throwable __je = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__e);
				ExceptionMap.getSingleton().handleException(__je);
			}
		}

        /// <summary>
        /// Builds an orthonormal user frame before opening the sketch session. For example, xAxis
        /// (2,0,0) normalises to x=(1,0,0), and with yDir (1,1,0) the cross product x×yDir=(0,0,1)
        /// gives z. Recomputing y as z×x then gives (0,1,0). yDir must not be parallel to xAxis,
        /// because their cross product would be the zero vector.
        /// </summary>
        public virtual void  BeginChangeEx(ValreVo.IADPoint origin, ValreVo.IADVector xAxis, ValreVo.IADVector yDir)
		{
			try
			{
				if (isObjectValid())
				{
                    com.renvonix.geometry.PointXYZ pt = new com.renvonix.geometry.PointXYZ(origin.X, origin.Y, origin.Z);
                    com.renvonix.geometry.VectorXYZ x = new com.renvonix.geometry.VectorXYZ(xAxis.X, xAxis.Y, xAxis.Z).normalize();
                    com.renvonix.geometry.VectorXYZ yt = new com.renvonix.geometry.VectorXYZ(yDir.X, yDir.Y, yDir.Z);
                    com.renvonix.geometry.VectorXYZ z = x.crossProduct(yt).normalize();
                    yt = z.crossProduct(x);
                    // The plane is defined by the origin, the normal z and the x direction; yt is
                    // not passed in.
                    userPlane = new com.renvonix.geometry.PlaneXYZ(pt, z, x);
                    // The session-opening steps repeat BeginChange, but userPlane is not reset
                    // here, so the frame just built stays active.
                    try
                    {
                        if (isObjectValid())
                        {
                            com.renvonix.design.IDesignSession designSession = (com.renvonix.design.IDesignSession) session.getEngineeringSession();
                            if (designSession.getCurrentSketchSession() != null)
                            {
                                throw ExceptionMap.getSingleton().getCustomException(-2147220963);
                            }
                            designSession.modifySketchSession(sketch);
                        }
                    }
                    catch (System.Exception __e)
                    {
                        java.lang.Throwable __je = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__e);
                        ExceptionMap.getSingleton().handleException(__je);
                    }
				}
			}
			catch (System.Exception __e)
			{
				java.lang.Throwable __je = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__e);
				ExceptionMap.getSingleton().handleException(__je);
			}
		}

        public virtual void  EndChange()
		{
			try
			{
				if (isObjectValid())
				{
					// Commits whichever sketch session the design session holds as current. If
					// none is open, only the user plane is cleared.
					com.renvonix.design.IDesignSketchSession currSketchSession = ((com.renvonix.design.IDesignSession) session.getEngineeringSession()).getCurrentSketchSession();
					if (currSketchSession != null)
					{
						currSketchSession.commit(true);
					}
                    userPlane = null;
				}
			}
			catch (System.Exception __e)
			{
				java.lang.Throwable __je = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__e);
				ExceptionMap.getSingleton().handleException(__je);
			}
		}

        public virtual void  MapFromWorldToSketch(ValreVo.IADPoint xyzPoint, ref System.Double uCoord, ref System.Double vCoord)
		{
			try
			{
				if (isObjectValid())
				{
                    // Mapping uses the BeginChangeEx frame while one is set, and otherwise the
                    // sketch's stored plane. The result therefore depends on which Begin call was
                    // made last.
                    com.renvonix.geometry.PlaneXYZ sketchPlane = null;
                    if (userPlane == null)
                    {
                        sketchPlane = sketch.getPlane();
                    }
                    else
                    {
                        sketchPlane = userPlane;
                    }
					com.renvonix.geometry.PointUV uvPoint = sketchPlane.mapXYZtoUV(new com.renvonix.geometry.PointXYZ(xyzPoint.X, xyzPoint.Y, xyzPoint.Z));
					uCoord = uvPoint.u;
					// When the object is invalid, neither output is written and the caller's
					// values are left as they were.
					vCoord = uvPoint.v;
				}
			}
			catch (System.Exception __e)
			{
				java.lang.Throwable __je = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__e);
				ExceptionMap.getSingleton().handleException(__je);
			}
		}

        public virtual ValreVo.IADDimensions Dimensions
        {
            get
            {
                try
                {
                    if (isObjectValid())
                    {
                        com.renvonix.engineering.IBlockDefinition @def = sketch.getBlockDefinition();
                        com.fenvovio.jgl.Sequence dims = @def.getDimensions();
                        // The dimensions sequence is handed over as returned by the block
                        // definition, with this wrapper as the owning sketch.
                        return new RenvonixDimensions(root, session, this, dims);
                    }
                }
                catch (System.Exception __e)
                {
                    java.lang.Throwable __je = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__e);
                    ExceptionMap.getSingleton().handleException(__je);
                }
                return null;
            }

        }

        /// <summary>
        /// Accumulates, with ExtentUV.add, the extents of every display primitive's figure followed
        /// by every guide primitive's figure. This method does not call isObjectValid.
        /// </summary>
        public virtual void  GetExtents(ref ValreVo.IAD2DPoint lower, ref ValreVo.IAD2DPoint upper)
		{
			try
			{
				com.renvonix.engineering.IBlockDefinition @def = sketch.getBlockDefinition();
				com.renvonix.geometry.ExtentUV extent = new com.renvonix.geometry.ExtentUV();
				bool figuresExist = false;
				com.fenvovio.jgl.Sequence disp = @def.getDisplayPrimitives();
				com.fenvovio.jgl.Sequence guide = @def.getGuidePrimitives();
				com.fenvovio.jgl.ForwardIterator e = disp.start();
				while (!e.atEnd())
				{
					figuresExist = true;
					com.renvonix.engineering.IBlockPrimitive primitive = (com.renvonix.engineering.IBlockPrimitive) e.nextElement();
                    extent = extent.add(primitive.getFigure().getExtents());
                }
				e = guide.start();
				while (e.hasMoreElements())
				{
					figuresExist = true;
					com.renvonix.engineering.IBlockPrimitive primitive = (com.renvonix.engineering.IBlockPrimitive) e.nextElement();
					extent = extent.add(primitive.getFigure().getExtents());
				}
				// With no primitives at all, lower and upper are left untouched rather than set to
				// an empty extent.
				if (figuresExist)
				{
					lower = new Renvonix2DPoint(extent.lower);
					upper = new Renvonix2DPoint(extent.upper);
				}
			}
			catch (System.Exception __e)
			{
				java.lang.Throwable __je = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__e);
				ExceptionMap.getSingleton().handleException(__je);
			}
		}

        public virtual void  MapFromSketchToWorld(System.Double uCoord, System.Double vCoord, ref ValreVo.IADPoint xyzPoint)
		{
			try
			{
				if (isObjectValid())
				{
                    com.renvonix.geometry.PlaneXYZ sketchPlane = null;
                    if(userPlane==null)
                    {
                        sketchPlane = sketch.getPlane();
                    }
                    else
                    {
                        sketchPlane = userPlane;
                    }
					// The UV pair is read in the same frame choice as MapFromWorldToSketch, so the
					// two methods are inverses only while userPlane is unchanged between them.
					xyzPoint = new RenvonixPoint(sketchPlane.mapUVtoXYZ(new com.renvonix.geometry.PointUV(uCoord, vCoord)));
				}
			}
			catch (System.Exception __e)
			{
				java.lang.Throwable __je = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__e);
				ExceptionMap.getSingleton().handleException(__je);
			}
		}

        /// <summary>
        /// Figures and dimensions get a back-reference to this sketch after the selector builds or
        /// finds their adapter. Their sponsors only know the sketch from the current sketch
        /// session, which may be null or belong to another sketch. Every other source is returned
        /// straight from the selector.
        /// </summary>
        public virtual com.renvonix.utils.IAdapter getAutomationWrapper(System.Object source)
		{
			if (source is com.renvonix.engineering.IBlockPrimitive)
			{
				RenvonixSketchFigure adapter = (RenvonixSketchFigure) selector.forceAdapter(source);
				adapter.setSketch(this);
				return adapter;
			}
			else if (source is com.renvonix.engineering.IBlockDimension)
			{
				RenvonixDimension adapter = (RenvonixDimension) selector.forceAdapter(source);
				adapter.setSketch(this);
				return adapter;
			}
			else
			{
				return selector.forceAdapter(source);
			}
		}

        public virtual System.Array Key
        {
            get
            {
                try
                {
                    System.Array keyData = null;
                    if (isObjectValid())
                    {
                        // The key combines the sketch object type with the sketch ID as text. It
                        // is compressed to signed bytes and converted to unsigned bytes for the
                        // COM array, so equal IDs give equal keys.
                        System.String key = com.ms.vjsharp.lang.StringImpl.valueOf(sketch.getSketchID());
                        ItemKey sketchKey = new ItemKey((int) ValreVo.ADObjectType.ADObjTypeSketch, key);
                        sbyte[] data = sketchKey.toCompressedByteArray();
                        byte[] result = null;
                        result = com.renvonix.utils.FileHelper.byteToUbyte(data);
                        keyData = result;
                        return keyData;
                    }
                }
                catch (System.Exception __e)
                {
                    java.lang.Throwable __je = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(__e);
                    ExceptionMap.getSingleton().handleException(__je);
                }
                return null;
            }

        }

        public virtual com.renvonix.utils.AdapterSelector getAdapterSelector()
		{
			return selector;
		}
		
		public virtual System.Object getSource()
		{
			return sketch;
		}

        public virtual System.String getText()
		{
			return null;
		}

        /// <summary>
        /// Converts a UV point given in the BeginChangeEx frame into the sketch plane's own UV by
        /// going through world XYZ. Without a user plane, or when invalid, the point is returned
        /// unchanged.
        /// </summary>
        public virtual com.renvonix.geometry.PointUV mapUserUVToSketchUV(com.renvonix.geometry.PointUV point)
		{
			if (isObjectValid())
			{
                if (userPlane == null)
                {
                    return point;
                }
				com.renvonix.geometry.PointXYZ ptXYZ = userPlane.mapUVtoXYZ(point);
				com.renvonix.geometry.PlaneXYZ tempPlane = ((com.renvonix.design.IDesignSketch) getSource()).getPlane();
				return tempPlane.mapXYZtoUV(ptXYZ);
			}
			else
			{
				return point;
			}
		}

        /// <summary>
        /// Converts in place an array of flattened pairs u0,v0,u1,v1 and so on. For example,
        /// [1,2,3,4] is handled as the points (1,2) and (3,4). The length must be even, because an
        /// odd length makes uvPoints[i + 1] read past the end on the last step. Nothing changes
        /// when no user plane is set.
        /// </summary>
        public virtual void  mapUserUVToSketchUV(System.Double[] uvPoints)
		{
			if (isObjectValid())
			{
                if (userPlane != null)
                {
                    for (int i = 0; i < uvPoints.Length; i += 2)
                    {
                        com.renvonix.geometry.PointUV pt = mapUserUVToSketchUV(new com.renvonix.geometry.PointUV(uvPoints[i], uvPoints[i + 1]));
                        uvPoints[i] = pt.u;
                        uvPoints[i + 1] = pt.v;
                    }
                }
			}
		}

        /// <summary>
        /// root and session are handed to every wrapper this class and its sponsors create; session
        /// also decides validity.
        /// </summary>
        private RenvonixRoot root;
		/// <summary>
		/// Typed as the part session, because sponsors and properties use its engineering-session
		/// and wrapper lookups.
		/// </summary>
		private RenvonixPartSession session;
		private com.renvonix.design.IDesignSketch sketch;
		/// <summary>
		/// The session-wide selector that the constructor's sponsors are registered on.
		/// </summary>
		private com.renvonix.utils.AdapterSelector selector;
		/// <summary>
		/// This field is used to represent a user coordinate system that is
		/// defined when BeginChangeEx is used in the attached sketch.  If UserPlane is null
		/// Then there is no user coordinatesystem
		/// </summary>
        private com.renvonix.geometry.PlaneXYZ userPlane;

        /// <summary>
        /// Validity is owned by the session. Once it stops recognising this wrapper, most members
        /// return null, false or do nothing.
        /// </summary>
        public virtual bool isObjectValid()
		{
			return session.isObjectValid(this);
		}

        /// <summary>
        /// Succeeds only when the selector already holds an adapter for the object's source.
        /// Otherwise it throws a custom error and never returns false.
        /// </summary>
        public virtual bool isFigureObjectValid(com.renvonix.utils.IAdapter automationObject)
		{
			com.renvonix.utils.IAdapter adapter = getAdapterSelector().findAdapter(automationObject.getSource());
			if (adapter != null)
			{
				return true;
			}
			throw ExceptionMap.getSingleton().getCustomException(- 2147220916);
		}

        /// <summary>
        /// Created on first request and then reused, so each sketch wrapper hands out one callable
        /// wrapper. It is excluded from serialization.
        /// </summary>
        [NonSerialized]
        private object _ncw_obj;

        public virtual object getNETCallableWrapper()
        {
            if (_ncw_obj == null)
            {
                _ncw_obj = new RenvonixSketch_NCW(this);
            }
            return _ncw_obj;
        }

        #region InnerClasses
		/// <summary>
		/// Builds RenvonixSketchPoint wrappers for reference points from the root and session
		/// captured at registration. The enclosing sketch instance is stored but not used here.
		/// </summary>
		public class ReferencePointSponsor : com.renvonix.utils.FactorySponsor
		{
			private RenvonixSketch enclosingInstance;
			public readonly RenvonixRoot root;
			public readonly RenvonixPartSession session;

			public ReferencePointSponsor(RenvonixSketch enclosingInstance, java.lang.Class Dummy0, RenvonixRoot root, RenvonixPartSession session) : base(Dummy0)
			{
                this.enclosingInstance = enclosingInstance;
                this.root = root;
                this.session = session;
			}

            public override System.Object newInstance(System.Object argument)
			{
                // The part session is cast to RenvonixSession for this constructor, and the
                // argument must be an IReferencePointUV.
                return new RenvonixSketchPoint(this.root, (RenvonixSession)this.session, (com.renvonix.constraint.IReferencePointUV)argument);
			}
			
		}

		public class BlockPrimitiveSponsor : com.renvonix.utils.FactorySponsor
		{
			private RenvonixSketch enclosingInstance;
			public readonly RenvonixRoot root;
			public readonly RenvonixPartSession session;

			public BlockPrimitiveSponsor(RenvonixSketch enclosingInstance, java.lang.Class Dummy0, RenvonixPartSession session, RenvonixRoot root) : base(Dummy0)
			{
                this.enclosingInstance = enclosingInstance;
                this.session = session;
                this.root = root;
			}

            /// <summary>
            /// Picks the wrapper class from the runtime type of the primitive's figure. Figures
            /// matching none of the listed types fall back to a plain RenvonixSketchFigure.
            /// </summary>
            public override System.Object newInstance(System.Object argument)
			{
				
				
				RenvonixSketch sketch = null;
                // The sketch is found through the current sketch session, not the enclosing
                // instance. With no session open, the new wrapper gets a null sketch until
                // getAutomationWrapper sets it.
                com.renvonix.design.IDesignSketchSession sdefn = ((com.renvonix.design.IDesignSession)session.getEngineeringSession()).getCurrentSketchSession();
				if (sdefn != null)
				{
                    sketch = (RenvonixSketch)session.getAutomationWrapper(sdefn.getDesignSketch());
				}
				com.renvonix.engineering.IBlockPrimitive primitive = (com.renvonix.engineering.IBlockPrimitive) argument;
				com.renvonix.geometry.FigureUV figure = primitive.getFigure();
				if (figure is com.renvonix.geometry.NodeUV)
				{
                    return new RenvonixSketchPoint(this.root, (RenvonixSession)this.session, sketch, (com.renvonix.engineering.IBlockPrimitive)argument);
				}
				else if (figure is com.renvonix.geometry.LineUV)
				{
                    return new RenvonixSketchLine(this.root, this.session, sketch, (com.renvonix.engineering.IBlockPrimitive)argument);
				}
                else if (figure is com.renvonix.geometry.CircleUV)
				{
                    return new RenvonixSketchCircle(this.root, this.session, sketch, (com.renvonix.engineering.IBlockPrimitive)argument);
				}
                else if (figure is com.renvonix.geometry.CircularArcUV)
				{
                    return new RenvonixSketchCircularArc(this.root, this.session, sketch, (com.renvonix.engineering.IBlockPrimitive)argument);
				}
                else if (figure is com.renvonix.geometry.BSplineCurveUV)
				{
                    return new RenvonixSketchBspline(this.root, this.session, sketch, (com.renvonix.engineering.IBlockPrimitive)argument);
				}
                else if (figure is com.renvonix.geometry.EllipseUV)
				{
                    return new RenvonixSketchEllipse(this.root, this.session, sketch, (com.renvonix.engineering.IBlockPrimitive)argument);
				}
                else if (figure is com.renvonix.geometry.EllipticalArcUV)
				{
                    return new RenvonixSketchEllipticArc(this.root, this.session, sketch, (com.renvonix.engineering.IBlockPrimitive)argument);
				}
                else if (figure is com.renvonix.geometry.CompositeFigureUV)
				{
                    return new RenvonixSketchShapePattern(this.root, this.session, sketch, (com.renvonix.engineering.IBlockPrimitive)argument);
				}
                else if (figure is com.renvonix.geometry.TextFigureUV)
				{
                    return new RenvonixSketchText(this.root, this.session, sketch, (com.renvonix.engineering.IBlockPrimitive)argument);
				}
				else
				{
                    return new RenvonixSketchFigure(this.root, (RenvonixSession)this.session, sketch, (com.renvonix.engineering.IBlockPrimitive)argument);
				}
			}
			
		}

		public class BlockDimensionSponsor : com.renvonix.utils.FactorySponsor
		{
			private RenvonixSketch enclosingInstance;
			public readonly RenvonixRoot root;
			public readonly RenvonixPartSession session;

			public BlockDimensionSponsor(RenvonixSketch enclosingInstance, java.lang.Class Dummy0, RenvonixPartSession session, RenvonixRoot root) : base(Dummy0)
			{
                this.enclosingInstance = enclosingInstance;
                this.session = session;
                this.root = root;
			}

            /// <summary>
            /// Like BlockPrimitiveSponsor, takes the sketch from the current sketch session, which
            /// may be null, and builds one RenvonixDimension for any dimension argument.
            /// </summary>
            public override System.Object newInstance(System.Object argument)
			{
				RenvonixSketch sketch = null;
                com.renvonix.design.IDesignSketchSession sdefn = ((com.renvonix.design.IDesignSession)session.getEngineeringSession()).getCurrentSketchSession();
				if (sdefn != null)
				{
                    sketch = (RenvonixSketch)session.getAutomationWrapper(sdefn.getDesignSketch());
				}
                return new RenvonixDimension(this.root, this.session, sketch, (com.renvonix.engineering.IBlockDimension)argument);
            }
			
		}
         #endregion
		/// <summary>
		/// Runs the sketch checks of the sketch's block analysis on this sketch (healing it first when
		/// asked) and hands back what they found. The mediator orders its flags intersections before
		/// overlaps.
		/// </summary>
		public virtual ValreVo.IAnalyzedSketchData Analyze(bool bDisjointEnds, bool bOpenLoops, bool bOverLaps, bool bSelfIntersections, bool bDegenerateFigures, bool bHealSketch, double dblHealingTolerance)
		{
			try
			{
				if (isObjectValid())
				{
					// The sketch session is fetched for this specific sketch rather than the
					// current one, so analysis does not need BeginChange.
					com.renvonix.design.IDesignSketchSession sketchSession = ((com.renvonix.design.IDesignSession)session.getEngineeringSession()).getSketchSessionForSketch(sketch);
					com.renvonix.engineering.client.BlockAnalysisMediator mediator = new com.renvonix.engineering.client.BlockAnalysisMediator(null, sketchSession);
					com.fenvovio.jgl.Sequence data = mediator.analyzeAndHeal(bDisjointEnds, bOpenLoops, bSelfIntersections, bOverLaps, bDegenerateFigures, bHealSketch, dblHealingTolerance);
					// Whatever sequence the mediator returns is wrapped as is; an invalid wrapper
					// or a caught exception yields null.
					return new AnalyzedSketchData(root, session, this, data);
				}
			}
			catch (System.Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			return null;
		}

		/// <summary> A sketch is suppressed with the state of its define operation. </summary>
		public virtual bool get_IsSuppressed()
		{
			// Short-circuits, so an invalid wrapper reports not suppressed without touching the
			// sketch.
			return isObjectValid() && sketch.getDefineSketchOperation().getState().isSuppressed();
		}

		bool ValreVo.IADSketch.IsSuppressed { get { return get_IsSuppressed(); } }
		/// <summary>
		/// The COM signature uses out parameters, and the language requires them to be assigned
		/// before the call. Each is set to default and passed by ref, so a point the inner method
		/// leaves untouched comes back null.
		/// </summary>
		void ValreVo.IADSketch.GetExtents(out ValreVo.IAD2DPoint ppLower, out ValreVo.IAD2DPoint ppUpper) { ppLower = default; ppUpper = default; GetExtents(ref ppLower, ref ppUpper); }
		/// <summary>
		/// Null is returned whenever the object is invalid or mapping throws.
		/// </summary>
		void ValreVo.IADSketch.MapFromSketchToWorld(double uCoord, double vCoord, out ValreVo.IADPoint xyzPoint) { xyzPoint = default; MapFromSketchToWorld(uCoord, vCoord, ref xyzPoint); }
		/// <summary>
		/// Both coordinates return as zero when the inner method does not assign them.
		/// </summary>
		void ValreVo.IADSketch.MapFromWorldToSketch(ValreVo.IADPoint xyzPoint, out double uCoord, out double vCoord) { uCoord = default; vCoord = default; MapFromWorldToSketch(xyzPoint, ref uCoord, ref vCoord); }
	}
}
