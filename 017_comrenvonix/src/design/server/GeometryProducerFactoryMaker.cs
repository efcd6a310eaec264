/*
 * Picks a geometry producer factory to match the kind of geometry description it is given. The
 * constructor fills a router with one entry per description class, mapping each axis, plane or
 * point description class to one of three connector objects that hold a back-reference to this
 * maker. newGeometryProducerFactory hands the description to the router. The connector the router
 * runs builds a new factory bound to the session and stores it through setGeometryProducerFactory,
 * and the method then returns that stored field. That field is the only state shared between the
 * router callback and the caller, so the result is read right after the router returns.
 */
using System;
using System.Runtime.Remoting;
namespace com.renvonix.design.server
{
	using Class = java.lang.Class;
	
	public class GeometryProducerFactoryMaker
	{
		public GeometryProducerFactoryMaker(DesignSession session)
		{
			router = new com.renvonix.utils.Router();
			axisProducerFactory = new AxisConnector(this);
			planeProducerFactory = new PlaneConnector(this);
			pointProducerFactory = new PointConnector(this);
			this.session = session;
			// Registration must come after the router and the three connector fields are set,
			// since it passes those fields as the router's targets; running it earlier would
			// register null connectors.
			registerAllFactories();
		}
		/// <summary>
		/// Returns a newly built factory for the description's kind: for example a
		/// TwoPointAxisInfoHolder makes the router run the axis connector, which stores a new
		/// AxisProducerFactory that is then returned here.
		/// </summary>
		public virtual IGeometryProducerFactory newGeometryProducerFactory(GeometryInfoHolder geometryInfoHolder)
		{
			router.execute(geometryInfoHolder);
			// If no connector runs for this description, the field still holds the factory stored
			// by an earlier call, or null if none has run yet.
			return geometryProducerFactory;
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual void setGeometryProducerFactory(IGeometryProducerFactory geometryProducerFactory)
		{
			// Called back by the connectors during router.execute; it overwrites whatever factory
			// an earlier call stored.
			this.geometryProducerFactory = geometryProducerFactory;
		}
		/// <summary>
		/// Registers 37 description classes in total: 11 for axes, 11 for planes and 15 for points.
		/// </summary>
		private void  registerAllFactories()
		{
			registerAxisFactories();
			registerPlaneFactories();
			registerPointFactories();
		}
		private void  registerAxisFactories()
		{
			// Every axis description class shares the single axisProducerFactory connector, so
			// each of them yields an AxisProducerFactory; an axis description class not listed
			// here gets no axis connector from this method.
			router.registerConnector(Class.FromType(typeof(TwoPlaneAxisInfoHolder)), axisProducerFactory);
			router.registerConnector(Class.FromType(typeof(TwoPointAxisInfoHolder)), axisProducerFactory);
			router.registerConnector(Class.FromType(typeof(OneEdgeAxisInfoHolder)), axisProducerFactory);
			router.registerConnector(Class.FromType(typeof(PointPlaneAxisInfoHolder)), axisProducerFactory);
			router.registerConnector(Class.FromType(typeof(AxisPlaneAxisInfoHolder)), axisProducerFactory);
			router.registerConnector(Class.FromType(typeof(CylinderAxisInfoHolder)), axisProducerFactory);
			router.registerConnector(Class.FromType(typeof(OneLineSketchAxisInfoHolder)), axisProducerFactory);
			router.registerConnector(Class.FromType(typeof(TwoPointSketchAxisInfoHolder)), axisProducerFactory);
			router.registerConnector(Class.FromType(typeof(PointNormalSketchAxisInfoHolder)), axisProducerFactory);
			router.registerConnector(Class.FromType(typeof(RevolvedFaceAxisInfoHolder)), axisProducerFactory);
			router.registerConnector(Class.FromType(typeof(EdgeEndAxisInfoHolder)), axisProducerFactory);
		}
		private void  registerPlaneFactories()
		{
			// Every plane description class maps to the one planeProducerFactory connector, so
			// each yields a PlaneProducerFactory.
			router.registerConnector(Class.FromType(typeof(ThreePointPlaneInfoHolder)), planeProducerFactory);
			router.registerConnector(Class.FromType(typeof(OffsetPlaneInfoHolder)), planeProducerFactory);
			router.registerConnector(Class.FromType(typeof(TwoAxesPlaneInfoHolder)), planeProducerFactory);
			router.registerConnector(Class.FromType(typeof(OffsetPointPlaneInfoHolder)), planeProducerFactory);
			router.registerConnector(Class.FromType(typeof(PointAxisPlaneInfoHolder)), planeProducerFactory);
			router.registerConnector(Class.FromType(typeof(AxisAnglePlaneInfoHolder)), planeProducerFactory);
			router.registerConnector(Class.FromType(typeof(TangentPlaneInfoHolder)), planeProducerFactory);
			router.registerConnector(Class.FromType(typeof(TangentSlopePlaneInfoHolder)), planeProducerFactory);
			router.registerConnector(Class.FromType(typeof(CatalogFeaturePlaneInfoHolder)), planeProducerFactory);
			router.registerConnector(Class.FromType(typeof(EdgeEndPlaneInfoHolder)), planeProducerFactory);
			router.registerConnector(Class.FromType(typeof(SketchXYZEndPlaneInfoHolder)), planeProducerFactory);
		}
		private void  registerPointFactories()
		{
			// Every point description class maps to the one pointProducerFactory connector, so
			// each yields a PointProducerFactory.
			router.registerConnector(Class.FromType(typeof(DirectEntryPointInfoHolder)), pointProducerFactory);
			router.registerConnector(Class.FromType(typeof(OffsetPointInfoHolder)), pointProducerFactory);
			router.registerConnector(Class.FromType(typeof(CenterPointInfoHolder)), pointProducerFactory);
			router.registerConnector(Class.FromType(typeof(ToroidPointInfoHolder)), pointProducerFactory);
			router.registerConnector(Class.FromType(typeof(TwoAxisPointInfoHolder)), pointProducerFactory);
			router.registerConnector(Class.FromType(typeof(MidRatioPointInfoHolder)), pointProducerFactory);
			router.registerConnector(Class.FromType(typeof(ThreePlanePointInfoHolder)), pointProducerFactory);
			router.registerConnector(Class.FromType(typeof(PlaneAxisPointInfoHolder)), pointProducerFactory);
			router.registerConnector(Class.FromType(typeof(AlongEdgePointInfoHolder)), pointProducerFactory);
			router.registerConnector(Class.FromType(typeof(AtEdgeParameterPointInfoHolder)), pointProducerFactory);
			router.registerConnector(Class.FromType(typeof(PlaneProjectedPointInfoHolder)), pointProducerFactory);
			router.registerConnector(Class.FromType(typeof(PointSketchPointInfoHolder)), pointProducerFactory);
			router.registerConnector(Class.FromType(typeof(TwoFigureSketchPointInfoHolder)), pointProducerFactory);
			router.registerConnector(Class.FromType(typeof(SketchFigurePointInfoHolder)), pointProducerFactory);
			router.registerConnector(Class.FromType(typeof(VertexPointInfoHolder)), pointProducerFactory);
		}
		/// <summary>
		/// Router target for axis descriptions; it holds the maker so its callback can reach the
		/// session and the factory setter.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class AxisConnector : com.renvonix.utils.IRouteConnector
		{
			public virtual void execute(object @object, object argument)
			{
				// Neither argument is used: the router's choice of this connector is the only
				// input, and the new factory gets the maker's session.
				maker.setGeometryProducerFactory(new AxisProducerFactory(maker.session));
			}
			public AxisConnector(GeometryProducerFactoryMaker a)
			{
				maker = a;
				if (a == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(a);
			}
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private GeometryProducerFactoryMaker maker;
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				System.Object tmpObject = null;
				tmpObject = base.MemberwiseClone();
				return tmpObject;
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				System.String tmpThis = null;
				tmpThis = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				return tmpThis;
			}
		}
		/// <summary>
		/// Same shape as AxisConnector, but stores a PlaneProducerFactory built with the maker's
		/// session.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class PlaneConnector : com.renvonix.utils.IRouteConnector
		{
			public virtual void execute(object @object, object argument)
			{
				maker.setGeometryProducerFactory(new PlaneProducerFactory(maker.session));
			}
			public PlaneConnector(GeometryProducerFactoryMaker a)
			{
				maker = a;
				if (a == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(a);
			}
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private GeometryProducerFactoryMaker maker;
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				System.Object tmpObject = null;
				tmpObject = base.MemberwiseClone();
				return tmpObject;
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				System.String tmpThis = null;
				tmpThis = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				return tmpThis;
			}
		}
		/// <summary>
		/// Same shape as AxisConnector, but stores a PointProducerFactory built with the maker's
		/// session.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class PointConnector : com.renvonix.utils.IRouteConnector
		{
			public virtual void execute(object @object, object argument)
			{
				maker.setGeometryProducerFactory(new PointProducerFactory(maker.session));
			}
			public PointConnector(GeometryProducerFactoryMaker a)
			{
				maker = a;
				if (a == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(a);
			}
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private GeometryProducerFactoryMaker maker;
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				System.Object tmpObject = null;
				tmpObject = base.MemberwiseClone();
				return tmpObject;
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				System.String tmpThis = null;
				tmpThis = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				return tmpThis;
			}
		}
		
		/// <summary>
		/// Handed to every factory the connectors create.
		/// </summary>
		private DesignSession session;
		private DesignWorkspace workspace;
		private com.renvonix.utils.Router router;
		/// <summary>
		/// Last factory stored by a connector; newGeometryProducerFactory reads it back right after
		/// routing.
		/// </summary>
		private IGeometryProducerFactory geometryProducerFactory;
		/// <summary>
		/// The three connector fields are the router's targets; each is one instance reused for
		/// every description class of its kind.
		/// </summary>
		private com.renvonix.utils.IRouteConnector axisProducerFactory;
		private com.renvonix.utils.IRouteConnector planeProducerFactory;
		private com.renvonix.utils.IRouteConnector pointProducerFactory;
	} //GeometryProducerFactoryMaker

} //com.renvonix.design.server
