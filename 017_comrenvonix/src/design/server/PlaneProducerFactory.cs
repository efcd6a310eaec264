/*
 * Turns a plane description holder into a configured plane geometry producer by dispatching on the
 * holder's runtime class. The constructor builds one nested connector for each supported holder
 * kind, gives each a back reference to the factory, and registers each one with a Router keyed by
 * its holder class. getGeometryProducer passes the holder to the router. The matching connector
 * narrows the holder's remote members through the Orb singleton, wraps the referenced entities in
 * OperationTargetProxy objects from the session, builds the specific producer, gives it the
 * session workspace and stores it back through setPlaneProducer. The result therefore travels
 * through the factory's planeProducer field, which getGeometryProducer reads right after dispatch.
 */
using System;
using com.renvonix.utils;
using com.renvonix.net;
using com.renvonix.design.ops;
using com.renvonix.parametrics.server;
using com.renvonix.topology;
using com.renvonix.geometry;
using com.fenvovio.jgl;

namespace com.renvonix.design.server
{
	/// <summary>
	/// Session and workspace are captured once at construction and read by every connector when it
	/// builds a producer, so one factory instance always works against a single session.
	/// </summary>
	public class PlaneProducerFactory : IGeometryProducerFactory
	{
		/// <summary>
		/// The connectors' execute methods return nothing and publish their producer only through
		/// setPlaneProducer. For that reason router.execute must finish before the field is read.
		/// If a dispatch stores nothing, the value left by an earlier call is returned, or null on
		/// a fresh factory.
		/// </summary>
		public virtual IGeometryProducer getGeometryProducer(GeometryInfoHolder geometryInfoHolder)
		{
			// The factory is also passed as the router's second argument. The connectors shown
			// reach the factory through their own factory field.
			router.execute(geometryInfoHolder, this);
			return this.planeProducer;
		}
		
		/// <summary>
		/// Callback that every nested connector uses to hand back its newly built producer. Each
		/// call overwrites the previous value, so getGeometryProducer sees only the producer from
		/// the last connector that ran.
		/// </summary>
		virtual public void  setPlaneProducer(IGeometryProducer planeProducer)
		{
			this.planeProducer = planeProducer;
		}
		
		/// <summary>
		/// Source of the target proxies (newTargetProxy) that every connector wraps its geometry
		/// in.
		/// </summary>
		private DesignSession session;
		/// <summary>
		/// Fetched once from the session in the constructor. Each connector sets it on its producer
		/// before publishing that producer.
		/// </summary>
		private IDesignWorkspace workspace;
		/// <summary>
		/// Maps holder classes to connectors. Only registerConnectors fills it.
		/// </summary>
		private Router router;
		/// <summary>
		/// Hand-off slot between a connector's execute and getGeometryProducer. It holds the most
		/// recently built producer and is shared by all dispatches on this instance.
		/// </summary>
		private IGeometryProducer planeProducer;
		
		/// <summary>
		/// One connector per holder kind, created in the constructor and reused for every dispatch.
		/// A connector's only field is its factory, so it keeps nothing between calls beyond that
		/// reference.
		/// </summary>
		private IRouteConnector threePointPlaneProducer;
		private IRouteConnector offsetPlaneProducer;
		private IRouteConnector twoAxesPlaneProducer;
		private IRouteConnector offsetPointPlaneProducer;
		private IRouteConnector pointAxisPlaneProducer;
		private IRouteConnector axisAnglePlaneProducer;
		private IRouteConnector tangentPlaneProducer;
		private IRouteConnector tangentSlopePlaneProducer;
		private IRouteConnector catalogFeaturePlaneProducer;
		private IRouteConnector edgeEndPlaneProducer;
		private IRouteConnector sketchXYZEndPlaneProducer;
		
		/// <summary>
		/// The connectors are created before session and workspace are assigned. This works because
		/// they read those fields only inside execute. registerConnectors must run after the
		/// connector fields are set, or the router would receive null connectors. A null session
		/// throws at getWorkspace.
		/// </summary>
		public PlaneProducerFactory(DesignSession session)
		{
			router = new Router();

            threePointPlaneProducer = new ThreePointPlaneConnector(this);
			offsetPlaneProducer = new OffsetPlaneConnector(this);
			twoAxesPlaneProducer = new TwoAxesPlaneConnector(this);
			offsetPointPlaneProducer = new OffsetPointPlaneConnector(this);
			pointAxisPlaneProducer = new PointAxisPlaneConnector(this);
			axisAnglePlaneProducer = new AxisAnglePlaneConnector(this);
            tangentPlaneProducer = new TangentPlaneConnector(this);
            tangentSlopePlaneProducer = new TangentSlopePlaneConnector(this);
			catalogFeaturePlaneProducer = new CatalogFeaturePlaneConnector(this);
			edgeEndPlaneProducer = new EdgeEndPlaneConnector(this);
			sketchXYZEndPlaneProducer = new SketchXYZEndPlaneConnector(this);
			
			this.session = session;
			this.workspace = session.getWorkspace();
            this.registerConnectors();
		}
		
		/*
		* This method registers the connectors implementing identical interfaces.
		*/
		private void  registerConnectors()
		{
			// Each of the eleven holder classes is paired with exactly one connector. Adding a new
			// plane kind needs a connector field, its creation in the constructor and a
			// registration here.
			router.registerConnector(java.lang.Class.FromType(typeof(ThreePointPlaneInfoHolder)), threePointPlaneProducer);
			router.registerConnector(java.lang.Class.FromType(typeof(OffsetPlaneInfoHolder)), offsetPlaneProducer);
			router.registerConnector(java.lang.Class.FromType(typeof(TwoAxesPlaneInfoHolder)), twoAxesPlaneProducer);
			router.registerConnector(java.lang.Class.FromType(typeof(OffsetPointPlaneInfoHolder)), offsetPointPlaneProducer);
			router.registerConnector(java.lang.Class.FromType(typeof(PointAxisPlaneInfoHolder)), pointAxisPlaneProducer);
			router.registerConnector(java.lang.Class.FromType(typeof(AxisAnglePlaneInfoHolder)), axisAnglePlaneProducer);
			router.registerConnector(java.lang.Class.FromType(typeof(TangentPlaneInfoHolder)), tangentPlaneProducer);
			router.registerConnector(java.lang.Class.FromType(typeof(TangentSlopePlaneInfoHolder)), tangentSlopePlaneProducer);
			router.registerConnector(java.lang.Class.FromType(typeof(CatalogFeaturePlaneInfoHolder)), catalogFeaturePlaneProducer);
			router.registerConnector(java.lang.Class.FromType(typeof(EdgeEndPlaneInfoHolder)), edgeEndPlaneProducer);
			router.registerConnector(java.lang.Class.FromType(typeof(SketchXYZEndPlaneInfoHolder)), sketchXYZEndPlaneProducer);
		}

        /**
        * Router connector for types ditributing Three Point Plane instances.
        */
        public class ThreePointPlaneConnector : IRouteConnector
        {
            /// <summary>
            /// Hidden from editor completion by EditorBrowsableState.Never. It holds the owning
            /// factory, whose session, workspace and setPlaneProducer the connector uses.
            /// </summary>
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private PlaneProducerFactory factory;
            
            /**
            * This is the action for the connector.
            */
            public virtual void  execute(System.Object instance, System.Object argument)
            {
                // The holder arrives as object. The cast throws InvalidCastException if the
                // instance is not a ThreePointPlaneInfoHolder.
                ThreePointPlaneInfoHolder infoHolder = (ThreePointPlaneInfoHolder) instance;
                IMember point1Member = infoHolder.getPoint1Member();
                IMember point2Member = infoHolder.getPoint2Member();
                IMember point3Member =infoHolder.getPoint3Member();
                
                //Narrow IMembers to Members; ArrayList will not hold an IMember
                point1Member = (Member) Orb.getSingleton().narrow(point1Member);
                // The result of narrow is cast to Member, so the cast throws if the Orb returns
                // anything else.
                point2Member = (Member) Orb.getSingleton().narrow(point2Member);
                point3Member = (Member) Orb.getSingleton().narrow(point3Member);
                
                // create proxies
                OperationTargetProxy point1 = factory.session.newTargetProxy(point1Member, infoHolder.getPoint1());
                // Each proxy pairs a point with its own owning member, and the three keep the
                // holder's point order.
                OperationTargetProxy point2 = factory.session.newTargetProxy(point2Member, infoHolder.getPoint2());
                OperationTargetProxy point3 = factory.session.newTargetProxy(point3Member, infoHolder.getPoint3());
                
                // create the plane
                ThreePointPlaneProducer OwnPlaneProducer = new ThreePointPlaneProducer(point1, point2, point3);
                // The workspace is set before the producer is published, so getGeometryProducer
                // never hands out this producer without one.
                OwnPlaneProducer.setWorkspace(factory.workspace);
                factory.setPlaneProducer(OwnPlaneProducer);
            }
			/// <summary>
			/// The factory is stored before the null check. A null owner still aborts construction
			/// with NullReferenceException, so no connector is left without a factory.
			/// </summary>
			public ThreePointPlaneConnector(PlaneProducerFactory enclosingInstance)
			{
				this.factory = enclosingInstance;
				if (enclosingInstance == null)
				{
					throw new System.NullReferenceException();
				}
			}

            #region Bridge generated members
            /// <summary>
            /// Hides Object.MemberwiseClone with a public virtual version. ObjectImpl.clone is
            /// called on this and its result is dropped, and the copy itself is the shallow one
            /// from base.MemberwiseClone, so a clone shares the same factory reference.
            /// </summary>
            public new virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            /// <summary>
            /// The text comes from ObjectImpl.jloToString rather than the default type name.
            /// </summary>
            public override string ToString()
            {
                string s = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
                return s;
            }
            #endregion
        }

        /**
        * Router connector for types ditributing OffsetPlane instances.
        */
        public class OffsetPlaneConnector : IRouteConnector
        {
            /// <summary>
            /// Same owner reference as in the other connectors.
            /// </summary>
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private PlaneProducerFactory factory;
            
            /**
            * This is the action for the connector.
            */
            public virtual void  execute(System.Object instance, System.Object argument)
            {
                // The offset value is narrowed to DoubleParameter once and used by both branches
                // below.
                OffsetPlaneInfoHolder infoHolder = (OffsetPlaneInfoHolder) instance;
                IMember planeMember = infoHolder.getMember();
                planeMember = (Member) Orb.getSingleton().narrow(planeMember);
                DoubleParameter offsetParameter = (DoubleParameter) Orb.getSingleton().narrow(infoHolder.getDistanceOffset());
                
                // Only a face that reports itself as sectioned takes the special path. Any other
                // plane, including an unsectioned face, falls through to OffsetPlaneProducer.
                if (infoHolder.getPlane() is IFace)
                {
                    IFace face = (IFace)infoHolder.getPlane();
                    if (face.isSectioned())
                    {
                        //get a new plane definition
                        PlaneXYZ newDefPlane = face.getPlane().offset(offsetParameter.getDoubleValue());
                        // The offset plane is rebuilt from three new workspace points: the origin,
                        // the origin plus the U vector, and the origin plus the V vector. For an
                        // offset origin (0,0,5) with U (1,0,0) and V (0,1,0), the points are
                        // (0,0,5), (1,0,5) and (0,1,5). All three proxies use the selected plane's
                        // member.
                        OperationTargetProxy point1 = factory.session.newTargetProxy(planeMember,  new DesignPrimaryPoint((DesignWorkspace)(object)factory.workspace, newDefPlane.origin, ""));
                        OperationTargetProxy point2 = factory.session.newTargetProxy(planeMember, new DesignPrimaryPoint((DesignWorkspace)(object)factory.workspace, newDefPlane.origin.add(newDefPlane.getUvector().asPoint()), ""));
                        OperationTargetProxy point3 = factory.session.newTargetProxy(planeMember, new DesignPrimaryPoint((DesignWorkspace)(object)factory.workspace, newDefPlane.origin.add(newDefPlane.getVvector().asPoint()), ""));
                        ThreePointPlaneProducer OwnPlaneProducer3 = new ThreePointPlaneProducer(point1, point2, point3);
                        //If the face was sectioned then the natural extents was off since it did not reflect the real lower boundaries :P
                        OwnPlaneProducer3.setHasNaturalExtents(false);
                        OwnPlaneProducer3.setWorkspace(factory.workspace);
                        factory.setPlaneProducer(OwnPlaneProducer3);
                        // Returning here stops the ordinary offset producer below from replacing
                        // the three-point producer just published.
                        return;
                    }
                }
                    
                // create proxy
                OperationTargetProxy plane = factory.session.newTargetProxy(planeMember, infoHolder.getPlane());

                // create the plane
                IGeometryProducer OwnPlaneProducer = new OffsetPlaneProducer(plane, offsetParameter);
                ((ReferenceGeometryProducer)OwnPlaneProducer).setWorkspace(factory.workspace);
                
                // The cast just above throws InvalidCastException unless the producer derives from
                // ReferenceGeometryProducer, which is the type through which setWorkspace is
                // called here.
                factory.setPlaneProducer(OwnPlaneProducer);
            }
			public OffsetPlaneConnector(PlaneProducerFactory enclosingInstance)
			{
				// Null owner check, same as the other connectors.
				this.factory = enclosingInstance;
				if (enclosingInstance == null)
				{
					throw new System.NullReferenceException();
				}
			}
            #region Bridge generated members
            /// <summary>
            /// Same clone pattern as in ThreePointPlaneConnector.
            /// </summary>
            public new virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override string ToString()
            {
                // Delegates to ObjectImpl.jloToString.
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            #endregion
        }

        /**
        * Router connector for types ditributing TwoAxes Plane instances.
        */
        public class TwoAxesPlaneConnector : IRouteConnector
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private PlaneProducerFactory factory;
            
            /**
            * This is the action for the connector.
            */
            public virtual void  execute(System.Object instance, System.Object argument)
            {
                // The cast fails unless the router delivered a TwoAxesPlaneInfoHolder.
                TwoAxesPlaneInfoHolder infoHolder = (TwoAxesPlaneInfoHolder) instance;
                IMember axis1Member = infoHolder.getMember1();
                IMember axis2Member = infoHolder.getMember2();
                
                //Narrow IMembers to Members; ArrayList will not hold an IMember
                axis1Member = (Member) Orb.getSingleton().narrow(axis1Member);
                axis2Member = (Member) Orb.getSingleton().narrow(axis2Member);
                // The axis entities are taken as IRemote without narrowing. Only their members go
                // through the Orb.
                IRemote axis1 = infoHolder.getAxis1();
                IRemote axis2 = infoHolder.getAxis2();
                
                // create proxies
                OperationTargetProxy aAxis1 = factory.session.newTargetProxy(axis1Member, axis1);
                // The axes reach the producer in holder order, first then second, each proxied
                // with its own member.
                OperationTargetProxy aAxis2 = factory.session.newTargetProxy(axis2Member, axis2);
                // create the plane
                IGeometryProducer OwnPlaneProducer = new TwoAxesPlaneProducer(aAxis1, aAxis2);
                ((ReferenceGeometryProducer)OwnPlaneProducer).setWorkspace(factory.workspace);
                
                factory.setPlaneProducer(OwnPlaneProducer);
            }
			public TwoAxesPlaneConnector(PlaneProducerFactory enclosingInstance)
			{
				// Null owner check, same as the other connectors.
				this.factory = enclosingInstance;
				if (enclosingInstance == null)
				{
					throw new System.NullReferenceException();
				}
			}

            #region Bridge generated members
            /// <summary>
            /// Same clone pattern as the other connectors.
            /// </summary>
            public new virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            #endregion
        }

        /**
        * Router connector for types ditributing OffsetPointPlane instances.
        */
        public class OffsetPointPlaneConnector : IRouteConnector
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private PlaneProducerFactory factory;
            
            /**
            * This is the action for the connector.
            */
            public virtual void  execute(System.Object instance, System.Object argument)
            {
                // Holder for a plane defined by another plane and a point.
                OffsetPointPlaneInfoHolder infoHolder = (OffsetPointPlaneInfoHolder) instance;
                IMember planeMember = infoHolder.getPlaneMember();
                IMember pointMember = infoHolder.getPointMember();
                
                //Narrow IMembers to Members; ArrayList will not hold an IMember
                planeMember = (Member) Orb.getSingleton().narrow(planeMember);
                pointMember = (Member) Orb.getSingleton().narrow(pointMember);

                // create proxies
                OperationTargetProxy plane = factory.session.newTargetProxy(planeMember, infoHolder.getPlane());
                // The plane proxy and the point proxy each use their own member. In the sectioned
                // path of OffsetPlaneConnector, by contrast, one member backs all three points.
                OperationTargetProxy point = factory.session.newTargetProxy(pointMember, infoHolder.getPoint());

                // create the plane
                IGeometryProducer OwnPlaneProducer = new OffsetPointPlaneProducer(plane, point); 
                ((ReferenceGeometryProducer)OwnPlaneProducer).setWorkspace(factory.workspace);
                
                // Published only after the workspace has been set on the producer.
                factory.setPlaneProducer(OwnPlaneProducer);
            }
			public OffsetPointPlaneConnector(PlaneProducerFactory enclosingInstance)
			{
				// Null owner check, same as the other connectors.
				this.factory = enclosingInstance;
				if (enclosingInstance == null)
				{
					throw new System.NullReferenceException();
				}
			}

            #region Bridge generated members
            public new virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            #endregion
        }
        /**
                * Router connector for types ditributing PointAxisPlane instances.
        */
        public class PointAxisPlaneConnector : IRouteConnector
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private PlaneProducerFactory factory;
            
            /**
            * This is the action for the connector.
            */
            public virtual void  execute(System.Object instance, System.Object argument)
            {
                // Holder for a plane built from a point and an axis.
                PointAxisPlaneInfoHolder infoHolder = (PointAxisPlaneInfoHolder) instance;
                IMember axisMember = infoHolder.getAxisMember();
                IMember pointMember = infoHolder.getPointMember();
                
                //Narrow IMembers to Members; ArrayList will not hold an IMember
                axisMember = (Member) Orb.getSingleton().narrow(axisMember);
                pointMember = (Member) Orb.getSingleton().narrow(pointMember);
                
                // create proxies
                OperationTargetProxy axis = factory.session.newTargetProxy(axisMember, infoHolder.getAxis());
                OperationTargetProxy point = factory.session.newTargetProxy(pointMember, infoHolder.getPoint());
            
                // The flag is passed through unchanged. The producer takes the point before the
                // axis, which is the reverse of the order the proxies are created in.
                bool isNormal = infoHolder.getIsNormal();
                // create the plane
                IGeometryProducer OwnPlaneProducer = new PointAxisPlaneProducer(point, axis, isNormal);
                ((ReferenceGeometryProducer)OwnPlaneProducer).setWorkspace(factory.workspace);

                // Published only after the workspace has been set on the producer.
                factory.setPlaneProducer(OwnPlaneProducer);
            }
			public PointAxisPlaneConnector(PlaneProducerFactory enclosingInstance)
			{
				// Null owner check, same as the other connectors.
				this.factory = enclosingInstance;
				if (enclosingInstance == null)
				{
					throw new System.NullReferenceException();
				}
			}

            #region Bridge generated members
            public new virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            #endregion
        }
        /**
        * Router connector for types ditributing AxisAnglePlane instances.
        */
        public class AxisAnglePlaneConnector : IRouteConnector
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private PlaneProducerFactory factory;
            
            /**
            * This is the action for the connector.
            */
            public virtual void  execute(System.Object instance, System.Object argument)
            {
                // Holder for a plane placed at an angle about an axis relative to another plane.
                AxisAnglePlaneInfoHolder infoHolder = (AxisAnglePlaneInfoHolder) instance;
                IMember axisMember = infoHolder.getAxisMember();
                IMember planeMember = infoHolder.getPlaneMember();
                
                //Narrow IMembers to Members; ArrayList will not hold an IMember
                axisMember = (Member) Orb.getSingleton().narrow(axisMember);
                planeMember = (Member) Orb.getSingleton().narrow(planeMember);
                
                // create proxies
                OperationTargetProxy axis = factory.session.newTargetProxy(axisMember, infoHolder.getAxis());
                OperationTargetProxy plane = factory.session.newTargetProxy(planeMember, infoHolder.getPlane());                

                // create the plane
                AngleParameter angleParameter = (AngleParameter) Orb.getSingleton().narrow(infoHolder.getAngle());
                // Argument order is plane, axis, angle, which differs from the order the proxies
                // were built in. The angle is narrowed to AngleParameter and passed as the
                // parameter object, not as a number.
                IGeometryProducer OwnPlaneProducer = new AxisAnglePlaneProducer(plane, axis, angleParameter);
                ((ReferenceGeometryProducer)OwnPlaneProducer).setWorkspace(factory.workspace);
                
                // Published only after the workspace has been set on the producer.
                factory.setPlaneProducer(OwnPlaneProducer);
            }
			public AxisAnglePlaneConnector(PlaneProducerFactory enclosingInstance)
			{
				// Null owner check, same as the other connectors.
				this.factory = enclosingInstance;
				if (enclosingInstance == null)
				{
					throw new System.NullReferenceException();
				}
			}

            #region Bridge generated members
            public new virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            #endregion
        }

        /**
        * Router connector for types distributing TangentPlane instances.
        */
        public class TangentPlaneConnector : IRouteConnector
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private PlaneProducerFactory factory;
            
            /**
            * This is the action for the connector.
            */
            public virtual void  execute(System.Object instance, System.Object argument)
            {
                // Holder for a plane tangent to a curved surface at a point.
                TangentPlaneInfoHolder infoHolder = (TangentPlaneInfoHolder) instance;
                IMember curvedSurfaceMember = infoHolder.getCurvedSurfaceMember();
                IMember pointMember = infoHolder.getPointMember();
                
                //Narrow IMembers to Members; ArrayList will not hold an IMember
                curvedSurfaceMember = (Member) Orb.getSingleton().narrow(curvedSurfaceMember);
                pointMember = (Member) Orb.getSingleton().narrow(pointMember);
                
				// create proxies
                OperationTargetProxy curvedSurface = factory.session.newTargetProxy(curvedSurfaceMember, infoHolder.getCurvedSurface());
                // The surface proxy and the point proxy each use their own member.
                OperationTargetProxy point = factory.session.newTargetProxy(pointMember, infoHolder.getPoint());
                
                // create the plane
                IGeometryProducer OwnPlaneProducer = new TangentPlaneProducer(curvedSurface, point);
                ((ReferenceGeometryProducer)OwnPlaneProducer).setWorkspace(factory.workspace);
                
                // Published only after the workspace has been set on the producer.
                factory.setPlaneProducer(OwnPlaneProducer);
            }
			public TangentPlaneConnector(PlaneProducerFactory enclosingInstance)
			{
				// Null owner check, same as the other connectors.
				this.factory = enclosingInstance;
				if (enclosingInstance == null)
				{
					throw new System.NullReferenceException();
				}
			}

            #region Bridge generated members
            public new virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            #endregion
        }

        /**
        * Router connector for types distributing TangentSlopePlane instances.
        */
        public class TangentSlopePlaneConnector : IRouteConnector
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private PlaneProducerFactory factory;
            
            /**
            * This is the action for the connector.
            */
            public virtual void  execute(System.Object instance, System.Object argument)
            {
                // Holder for a tangent plane on a curved surface, defined relative to another
                // plane.
                TangentSlopePlaneInfoHolder infoHolder = (TangentSlopePlaneInfoHolder) instance;
                IMember curvedSurfaceMember = infoHolder.getCurvedSurfaceMember();
                IMember planeMember = infoHolder.getPlaneMember();
                
                //Narrow IMembers to Members; ArrayList will not hold an IMember
                curvedSurfaceMember = (Member) Orb.getSingleton().narrow(curvedSurfaceMember);
                planeMember = (Member) Orb.getSingleton().narrow(planeMember);

                // create proxies
                OperationTargetProxy curvedSurface = factory.session.newTargetProxy(curvedSurfaceMember, infoHolder.getCurvedSurface());
                // The surface is proxied with its own member and the plane with its own.
                OperationTargetProxy plane = factory.session.newTargetProxy(planeMember, infoHolder.getPlane());
                
                // create the plane
                IGeometryProducer OwnPlaneProducer = new TangentSlopePlaneProducer(curvedSurface, plane, infoHolder.getIsAxis(),infoHolder.getIsReversed(),infoHolder.getVersionID());
                ((ReferenceGeometryProducer)OwnPlaneProducer).setWorkspace(factory.workspace);

                // The isAxis, isReversed and version id values are copied from the holder straight
                // into TangentSlopePlaneProducer. Nothing here interprets them.
                factory.setPlaneProducer(OwnPlaneProducer);
            }
			public TangentSlopePlaneConnector(PlaneProducerFactory enclosingInstance)
			{
				// Null owner check, same as the other connectors.
				this.factory = enclosingInstance;
				if (enclosingInstance == null)
				{
					throw new System.NullReferenceException();
				}
			}

            #region Bridge generated members
            public new virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            #endregion
        }

        /**
        * Router connector for types ditributing CatalogFeaturePlane instances.
        */
        public class CatalogFeaturePlaneConnector : IRouteConnector
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private PlaneProducerFactory factory;
            
            /**
            * This is the action for the connector.
            */
            public virtual void  execute(System.Object instance, System.Object argument)
            {
                CatalogFeaturePlaneInfoHolder infoHolder = (CatalogFeaturePlaneInfoHolder) instance;
                IMember planeMember = infoHolder.getPlaneMember();
                
                //Narrow IMembers to Members; ArrayList will not hold an IMember
                planeMember = (Member) Orb.getSingleton().narrow(planeMember);
                // The plane proxy is always created; the axis proxy below is optional.
                OperationTargetProxy plane = factory.session.newTargetProxy(planeMember, infoHolder.getPlane());
                // Stays null when the holder has no axis, and that null goes to the producer. The
                // axis member is read and narrowed only when an axis exists.
                OperationTargetProxy axis = null;
                //if there is no axis then we have a reference point plane
                if (infoHolder.getAxis() != null)
                {
                    IMember axisMember = infoHolder.getAxisMember();
                    axisMember = (Member) Orb.getSingleton().narrow(axisMember);
                    axis = factory.session.newTargetProxy(axisMember, infoHolder.getAxis());
                }
                // Angle and origin offset are read whether or not an axis is present. The angle is
                // narrowed to AngleParameter.
                AngleParameter angleParameter = (AngleParameter) Orb.getSingleton().narrow(infoHolder.getAngle());
                VectorXYZ originOffset = infoHolder.getOriginOffset();
                IGeometryProducer OwnPlaneProducer = new CatalogFeaturePlaneProducer(plane, axis, angleParameter, originOffset);
                ((ReferenceGeometryProducer)OwnPlaneProducer).setWorkspace(factory.workspace);
                
                // Published only after the workspace has been set on the producer.
                factory.setPlaneProducer(OwnPlaneProducer);
            }
			public CatalogFeaturePlaneConnector(PlaneProducerFactory enclosingInstance)
			{
				// Null owner check, same as the other connectors.
				this.factory = enclosingInstance;
				if (enclosingInstance == null)
				{
					throw new System.NullReferenceException();
				}
			}

            #region Bridge generated members
            public new virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            #endregion
        }

        /**
        * Router connector for types ditributing EdgeEndPlane instances.
        */
        public class EdgeEndPlaneConnector : IRouteConnector
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private PlaneProducerFactory factory;
            
            /**
            * This is the action for the connector.
            */
            public virtual void  execute(System.Object instance, System.Object argument)
            {
                // Holder for a plane at the end of an edge. The face is optional and is chosen
                // from a selection point when missing.
                EdgeEndPlaneInfoHolder infoHolder = (EdgeEndPlaneInfoHolder) instance;
                IMember edgeMember = infoHolder.getEdgeMember();
                
                //Narrow IMembers to Members; ArrayList will not hold an IMember
                edgeMember = (Member) Orb.getSingleton().narrow(edgeMember);
                
                // create proxies
                IEdge edge = (IEdge) infoHolder.getEdge();
                // The edge is cast to IEdge first because the face search below needs it as well.
                OperationTargetProxy aEdge = factory.session.newTargetProxy(edgeMember, edge);
                
                // get the face
                IFace face = (IFace) infoHolder.getFace();
                
                // if face is null then get closest face to selection point
                if (face == null)
                {
                    //initialize the test values to the first face
                    Sequence faces = edge.getFaces();
                    // This seed is never compared. The face == null test inside the loop replaces
                    // it with the first face's distance.
                    double closestDistance = 0.0;
                    // Walks the edge's faces and measures from the start point of the edge's
                    // coedge on each face to the selection point. The strict < keeps the earlier
                    // face on ties, so distances 3.0, 1.5, 1.5 pick the second face. If the edge
                    // has no faces, face stays null and is passed on as null.
                    ForwardIterator i = faces.start();
                    while (i.hasMoreElements())
                    {
                        IFace tempFace = (IFace) i.get();
                        PointXYZ facePoint = edge.getCoedgeStartPoint(tempFace.getHandle());
                        double tempDistance = facePoint.distance(infoHolder.getSelectionPoint());
                        if (face == null)
                        {
                            face = tempFace;
                            closestDistance = tempDistance;
                        }
                        else if (tempDistance < closestDistance)
                        {
                            face = tempFace;
                            closestDistance = tempDistance;
                        }
                        // advance must run on every pass, or hasMoreElements never turns false.
                        i.advance();
                    }
                }
                // create proxy
                OperationTargetProxy aFace = factory.session.newTargetProxy(edgeMember, face);
                // create the plane
                IGeometryProducer OwnPlaneProducer = new EdgeEndPlaneProducer(aEdge, aFace, infoHolder.getIsReversed());
                ((ReferenceGeometryProducer)OwnPlaneProducer).setWorkspace(factory.workspace);
                
                // The face proxy above reuses edgeMember, so the edge and the face are tied to the
                // same member. The reversed flag goes to the producer unchanged.
                factory.setPlaneProducer(OwnPlaneProducer);
            }
			public EdgeEndPlaneConnector(PlaneProducerFactory enclosingInstance)
			{
				// Null owner check, same as the other connectors.
				this.factory = enclosingInstance;
				if (enclosingInstance == null)
				{
					throw new System.NullReferenceException();
				}
			}

            #region Bridge generated members
            public new virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            #endregion
        }

        /**
        * Router connector for types ditributing SketchXYZEndPlane instances.
        */
        public class SketchXYZEndPlaneConnector : IRouteConnector
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private PlaneProducerFactory factory;
            
            public virtual void  execute(System.Object instance, System.Object argument)
            {
                // The sketch member is passed to newTargetProxy exactly as the holder returns it,
                // without the Orb narrowing that the other connectors apply.
                SketchXYZEndPlaneInfoHolder infoHolder = (SketchXYZEndPlaneInfoHolder) instance;

                // create proxy
                OperationTargetProxy sketch = factory.session.newTargetProxy(infoHolder.getSketchMember(), infoHolder.getSketch());
                
                // create the plane
                IGeometryProducer OwnPlaneProducer = new SketchXYZEndPlaneProducer(sketch, infoHolder.getIsAtEnd());
                ((ReferenceGeometryProducer)OwnPlaneProducer).setWorkspace(factory.workspace);
                
                // isAtEnd is passed through to the producer unchanged, and the producer gets the
                // workspace before it is published.
                factory.setPlaneProducer(OwnPlaneProducer);
            }
			public SketchXYZEndPlaneConnector(PlaneProducerFactory enclosingInstance)
			{
				// Null owner check, same as the other connectors.
				this.factory = enclosingInstance;
				if (enclosingInstance == null)
				{
					throw new System.NullReferenceException();
				}
			}

            #region Bridge generated members
            public new virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            #endregion
        }
        /// <summary>
        /// Follows the connectors' pattern: ObjectImpl.clone is invoked on this, then
        /// base.MemberwiseClone makes a shallow copy. That copy shares the router, the connectors
        /// and planeProducer with the source, and the connectors' back references still point at
        /// the source factory.
        /// </summary>
        public new virtual System.Object MemberwiseClone()
		{
			System.Object tempObject;
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			tempObject = base.MemberwiseClone();
			return tempObject;
		}

        /// <summary>
        /// Formatting is delegated to ObjectImpl.jloToString, as in the nested connectors.
        /// </summary>
        public override System.String ToString()
		{
			System.String tempString;
			tempString = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			return tempString;
		}
    }
}
