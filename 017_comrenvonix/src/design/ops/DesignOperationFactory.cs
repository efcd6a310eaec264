/*
 * Builds the server-side design operations a DesignSession hands out: features, patterns, mates,
 * face edits and associate operations for associated geometry. Each incoming remote reference is
 * first converted into the form the operation constructors take. Parameters pass through
 * orb.narrow, or narrowContainer for sequences, and are then cast to their server classes.
 * Selected topology goes through newProxiesForTargets, newProxyForTarget or session.newTargetProxy
 * and becomes OperationTargetProxy objects. Associate-operation requests go to a nested sponsored
 * factory, which picks one of the nested sponsor classes by the runtime class of the geometry's
 * producer. The constructor caches the orb and workspace and registers every sponsor, and all
 * later calls share that session, orb and workspace.
 */
using System;

namespace com.renvonix.design.ops
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IDesignOperationFactory;")]
	public sealed class DesignOperationFactory : com.renvonix.design.IDesignOperationFactory
	{
		/// <summary>
		/// Orb obtained from Orb.getSingleton in the constructor. It is used only to narrow remote
		/// parameter, sketch, condition and container references to their server-side classes.
		/// </summary>
		private com.renvonix.net.Orb orb;
		/// <summary>
		/// Owning session. It supplies target proxies, rebuilt boundary conditions, the local
		/// workspace, the sheet-metal factory and design geometry and surface creation. Every
		/// nested sponsor also reads it through its factory field each time it builds an operation.
		/// </summary>
		private com.renvonix.design.server.DesignSession session;
		/// <summary>
		/// Local workspace read once in the constructor from session.getWorkspaceLocal and handed
		/// to most operations built here. The nested sponsors do not use this field; they ask the
		/// session for the local workspace again on every newInstance.
		/// </summary>
		private com.renvonix.design.server.DesignWorkspace workspace;
		/// <summary>
		/// Picks and runs the sponsor that builds an associate operation for an associated-geometry
		/// object, looking it up by the class of that geometry's producer. DesignOperationFactory
		/// creates exactly one in its constructor and fills it in initAssociateOperationSponsors.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(34)]
		private class AssociateOperationSponsoredFactory : com.renvonix.utils.SponsoredFactory
		{
			/// <summary>
			/// Back-reference to the outer factory, assigned once in the constructor; newInstance
			/// needs it to reach the session that makes the target proxy.
			/// </summary>
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DesignOperationFactory factory;

			/// <summary>
			/// Synchronized on this instance, so concurrent requests through one factory run one at
			/// a time. Any argument that is not an IDesignAssociatedGeometry, null included, gives
			/// null. Otherwise the producer's runtime class selects a sponsor, the geometry itself
			/// is wrapped in a target proxy, and the sponsor builds the operation from that proxy.
			/// With no sponsor for the class the result is null, although the proxy has already
			/// been created by then.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public override object newInstance(object argument)
			{
				object _result;
				if (argument is com.renvonix.design.IDesignAssociatedGeometry)
				{
					com.renvonix.design.IDesignAssociatedGeometry associateGeometry = (com.renvonix.design.IDesignAssociatedGeometry) argument;
					com.renvonix.design.IGeometryProducer producer = associateGeometry.getGeometryProducer();
					// The lookup key is the producer's runtime class. The classes registered in
					// initAssociateOperationSponsors come from Class.FromType of each producer
					// type, so a producer of class OffsetPlaneProducer is matched against the
					// class OffsetPlaneSponsor was built with.
					com.renvonix.utils.FactorySponsor sponsor = base.getSponsor(com.ms.vjsharp.lang.ObjectImpl.getClass(producer));
					// The member is null, so the proxy wraps only the geometry object. The cast to
					// IRemote throws InvalidCastException for geometry that is not IRemote. Every
					// sponsor casts the newInstance argument back to OperationTargetProxy, which
					// is why a proxy and not the raw geometry is passed on.
					com.renvonix.design.ops.OperationTargetProxy target = factory.session.newTargetProxy(null, (com.renvonix.net.IRemote) argument);
					_result = ((sponsor == null) ? null : sponsor.newInstance(target));
				}
				else
				{
					_result = null;
				}
				return _result;
			}
			
			/// <summary>
			/// Stores the outer factory. Construction happens in the outer constructor, before the
			/// session field is assigned; newInstance reads factory.session only when called, after
			/// construction has finished.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(2)]
			public AssociateOperationSponsoredFactory(DesignOperationFactory factory)
			{
				this.factory = factory;
				if (factory == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(factory);
				}
			}
			
			/// <summary>
			/// Calls ObjectImpl.clone for its effect, discards its result, and then returns
			/// whatever base.MemberwiseClone gives.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}


		/// <summary>
		/// The one sponsored factory, created in the constructor and filled with twenty-one
		/// sponsors by initAssociateOperationSponsors; newAssociateMateOperation goes through it.
		/// </summary>
		private DesignOperationFactory.AssociateOperationSponsoredFactory associateOperationSponsoredFactory;
		/// <summary>
		/// Sponsor registered under AxisAnglePlaneProducer. Its newInstance builds an
		/// AssociateAxisAnglePlaneOperation around the target proxy that
		/// AssociateOperationSponsoredFactory created for the geometry.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class AxisAnglePlaneSponsor : com.renvonix.utils.FactorySponsor
		{
			/// <summary>
			/// Outer factory, used only to reach the session at the moment an operation is built.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignOperationFactory factory;

			/// <summary>
			/// The argument must be an OperationTargetProxy or the cast throws
			/// InvalidCastException. The workspace comes from session.getWorkspaceLocal at call
			/// time, not from the cached workspace field of the outer factory.
			/// </summary>
			public override object newInstance(object argument)
			{
				return new com.renvonix.design.ops.AssociateAxisAnglePlaneOperation((com.renvonix.design.ops.OperationTargetProxy) argument, factory.session.getWorkspaceLocal());
			}
			
			/// <summary>
			/// producerClass is handed to the FactorySponsor base; initAssociateOperationSponsors
			/// passes AxisAnglePlaneProducer here.
			/// </summary>
			public AxisAnglePlaneSponsor(DesignOperationFactory factory, java.lang.Class producerClass)
				: base(producerClass)
			{
				this.factory = factory;
				if (factory == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(factory);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Sponsor registered under OffsetPlaneProducer. It wraps the geometry's target proxy in an
		/// AssociateOffsetPlaneOperation that uses the session's current local workspace.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class OffsetPlaneSponsor : com.renvonix.utils.FactorySponsor
		{
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DesignOperationFactory factory;

			/// <summary>
			/// Same flow as the other sponsors: the proxy cast, a fresh workspace lookup through
			/// factory.session, then construction of the operation.
			/// </summary>
			public override object newInstance(object argument)
			{
				return new com.renvonix.design.ops.AssociateOffsetPlaneOperation((com.renvonix.design.ops.OperationTargetProxy) argument, factory.session.getWorkspaceLocal());
			}
			
			/// <summary>
			/// initAssociateOperationSponsors passes OffsetPlaneProducer as producerClass, which
			/// the base class keeps for the lookup.
			/// </summary>
			public OffsetPlaneSponsor(DesignOperationFactory factory, java.lang.Class producerClass)
				: base(producerClass)
			{
				this.factory = factory;
				if (factory == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(factory);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Sponsor registered under OffsetPointPlaneProducer. It builds
		/// AssociateOffsetPointPlaneOperation from the target proxy and the session's local
		/// workspace.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class OffsetPointPlaneSponsor : com.renvonix.utils.FactorySponsor
		{
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DesignOperationFactory factory;

			/// <summary>
			/// Throws InvalidCastException if the argument is anything other than an
			/// OperationTargetProxy; AssociateOperationSponsoredFactory always passes one.
			/// </summary>
			public override object newInstance(object argument)
			{
				return new com.renvonix.design.ops.AssociateOffsetPointPlaneOperation((com.renvonix.design.ops.OperationTargetProxy) argument, factory.session.getWorkspaceLocal());
			}
			
			public OffsetPointPlaneSponsor(DesignOperationFactory factory, java.lang.Class producerClass)
				: base(producerClass)
			{
				this.factory = factory;
				if (factory == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(factory);
				}
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public override object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Sponsor registered under PointAxisPlaneProducer. It builds
		/// AssociatePointAxisPlaneOperation for the proxied geometry.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class PointAxisPlaneSponsor : com.renvonix.utils.FactorySponsor
		{
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DesignOperationFactory factory;

			/// <summary>
			/// The workspace is fetched from the session each time, so an operation reflects
			/// whatever getWorkspaceLocal returns when it is created.
			/// </summary>
			public override object newInstance(object argument)
			{
				return new com.renvonix.design.ops.AssociatePointAxisPlaneOperation((com.renvonix.design.ops.OperationTargetProxy) argument, factory.session.getWorkspaceLocal());
			}
			
			public PointAxisPlaneSponsor(DesignOperationFactory factory, java.lang.Class producerClass)
				: base(producerClass)
			{
				this.factory = factory;
				if (factory == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(factory);
				}
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public override object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Sponsor registered under TangentSlopePlaneProducer. It builds
		/// AssociateTangentSlopePlaneOperation from the proxy and the session's local workspace.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class TangentSlopePlaneSponsor : com.renvonix.utils.FactorySponsor
		{
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DesignOperationFactory factory;

			public override object newInstance(object argument)
			{
				return new com.renvonix.design.ops.AssociateTangentSlopePlaneOperation((com.renvonix.design.ops.OperationTargetProxy) argument, factory.session.getWorkspaceLocal());
			}
			
			public TangentSlopePlaneSponsor(DesignOperationFactory factory, java.lang.Class producerClass)
				: base(producerClass)
			{
				this.factory = factory;
				if (factory == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(factory);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Sponsor registered under TwoAxesPlaneProducer. It builds AssociateTwoAxesPlaneOperation
		/// around the geometry's target proxy.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class TwoAxesPlaneSponsor : com.renvonix.utils.FactorySponsor
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignOperationFactory factory;

			public override object newInstance(object argument)
			{
				return new com.renvonix.design.ops.AssociateTwoAxesPlaneOperation((com.renvonix.design.ops.OperationTargetProxy) argument, factory.session.getWorkspaceLocal());
			}
			
			public TwoAxesPlaneSponsor(DesignOperationFactory factory, java.lang.Class producerClass)
				: base(producerClass)
			{
				this.factory = factory;
				if (factory == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(factory);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Sponsor registered under ThreePointPlaneProducer. It builds
		/// AssociateThreePointPlaneOperation around the geometry's target proxy.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class ThreePointPlaneSponsor : com.renvonix.utils.FactorySponsor
		{
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DesignOperationFactory factory;

			public override object newInstance(object argument)
			{
				return new com.renvonix.design.ops.AssociateThreePointPlaneOperation((com.renvonix.design.ops.OperationTargetProxy) argument, factory.session.getWorkspaceLocal());
			}
			
			public ThreePointPlaneSponsor(DesignOperationFactory factory, java.lang.Class producerClass)
				: base(producerClass)
			{
				this.factory = factory;
				if (factory == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(factory);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Sponsor registered under EdgeEndPlaneProducer. It builds AssociateEdgeEndPlaneOperation
		/// from the proxy and the session's local workspace.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class EdgeEndPlaneSponsor : com.renvonix.utils.FactorySponsor
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignOperationFactory factory;

			public override object newInstance(object argument)
			{
				return new com.renvonix.design.ops.AssociateEdgeEndPlaneOperation((com.renvonix.design.ops.OperationTargetProxy) argument, factory.session.getWorkspaceLocal());
			}
			
			public EdgeEndPlaneSponsor(DesignOperationFactory factory, java.lang.Class producerClass)
				: base(producerClass)
			{
				this.factory = factory;
				if (factory == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(factory);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Sponsor registered under CylinderFaceAxisProducer. Its newInstance builds
		/// AssociateRevolvedFaceAxisOperation, the same operation class that
		/// RevolvedFaceAxisSponsor builds; only the producer class it is keyed on differs.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class CylinderFaceAxisSponsor : com.renvonix.utils.FactorySponsor
		{
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DesignOperationFactory factory;

			/// <summary>
			/// Same construction as RevolvedFaceAxisSponsor.newInstance: the proxied geometry plus
			/// the session's local workspace.
			/// </summary>
			public override object newInstance(object argument)
			{
				return new com.renvonix.design.ops.AssociateRevolvedFaceAxisOperation((com.renvonix.design.ops.OperationTargetProxy) argument, factory.session.getWorkspaceLocal());
			}
			
			public CylinderFaceAxisSponsor(DesignOperationFactory factory, java.lang.Class producerClass)
				: base(producerClass)
			{
				this.factory = factory;
				if (factory == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(factory);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Sponsor registered under RevolvedFaceAxisProducer. It builds
		/// AssociateRevolvedFaceAxisOperation around the proxied geometry.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class RevolvedFaceAxisSponsor : com.renvonix.utils.FactorySponsor
		{
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DesignOperationFactory factory;

			public override object newInstance(object argument)
			{
				return new com.renvonix.design.ops.AssociateRevolvedFaceAxisOperation((com.renvonix.design.ops.OperationTargetProxy) argument, factory.session.getWorkspaceLocal());
			}
			
			public RevolvedFaceAxisSponsor(DesignOperationFactory factory, java.lang.Class producerClass)
				: base(producerClass)
			{
				this.factory = factory;
				if (factory == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(factory);
				}
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public override object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Sponsor registered under OneEdgeAxisProducer. It builds AssociateOneEdgeAxisOperation
		/// from the proxy and the session's local workspace.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class OneEdgeAxisSponsor : com.renvonix.utils.FactorySponsor
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignOperationFactory factory;

			public override object newInstance(object argument)
			{
				return new com.renvonix.design.ops.AssociateOneEdgeAxisOperation((com.renvonix.design.ops.OperationTargetProxy) argument, factory.session.getWorkspaceLocal());
			}
			
			public OneEdgeAxisSponsor(DesignOperationFactory factory, java.lang.Class producerClass)
				: base(producerClass)
			{
				this.factory = factory;
				if (factory == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(factory);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Sponsor registered under PointPlaneAxisProducer. It builds
		/// AssociatePointPlaneAxisOperation around the geometry's target proxy.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class PointPlaneAxisSponsor : com.renvonix.utils.FactorySponsor
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignOperationFactory factory;

			public override object newInstance(object argument)
			{
				return new com.renvonix.design.ops.AssociatePointPlaneAxisOperation((com.renvonix.design.ops.OperationTargetProxy) argument, factory.session.getWorkspaceLocal());
			}
			
			public PointPlaneAxisSponsor(DesignOperationFactory factory, java.lang.Class producerClass)
				: base(producerClass)
			{
				this.factory = factory;
				if (factory == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(factory);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Sponsor registered under TwoPlaneAxisProducer. It builds AssociateTwoPlaneAxisOperation
		/// around the geometry's target proxy.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class TwoPlaneAxisSponsor : com.renvonix.utils.FactorySponsor
		{
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DesignOperationFactory factory;

			public override object newInstance(object argument)
			{
				return new com.renvonix.design.ops.AssociateTwoPlaneAxisOperation((com.renvonix.design.ops.OperationTargetProxy) argument, factory.session.getWorkspaceLocal());
			}
			
			public TwoPlaneAxisSponsor(DesignOperationFactory factory, java.lang.Class producerClass)
				: base(producerClass)
			{
				this.factory = factory;
				if (factory == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(factory);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Sponsor registered under TwoPointAxisProducer. It builds AssociateTwoPointAxisOperation
		/// from the proxy and the session's local workspace.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class TwoPointAxisSponsor : com.renvonix.utils.FactorySponsor
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignOperationFactory factory;

			public override object newInstance(object argument)
			{
				return new com.renvonix.design.ops.AssociateTwoPointAxisOperation((com.renvonix.design.ops.OperationTargetProxy) argument, factory.session.getWorkspaceLocal());
			}
			
			public TwoPointAxisSponsor(DesignOperationFactory factory, java.lang.Class producerClass)
				: base(producerClass)
			{
				this.factory = factory;
				if (factory == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(factory);
				}
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public override object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Sponsor registered under AlongEdgePointProducer. It builds
		/// AssociateAlongEdgePointOperation around the geometry's target proxy.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class AlongEdgePointSponsor : com.renvonix.utils.FactorySponsor
		{
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DesignOperationFactory factory;

			public override object newInstance(object argument)
			{
				return new com.renvonix.design.ops.AssociateAlongEdgePointOperation((com.renvonix.design.ops.OperationTargetProxy) argument, factory.session.getWorkspaceLocal());
			}
			
			public AlongEdgePointSponsor(DesignOperationFactory factory, java.lang.Class producerClass)
				: base(producerClass)
			{
				this.factory = factory;
				if (factory == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(factory);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Sponsor registered under CenterPointProducer. It builds AssociateCenterPointOperation
		/// around the geometry's target proxy.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class CenterPointSponsor : com.renvonix.utils.FactorySponsor
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignOperationFactory factory;

			public override object newInstance(object argument)
			{
				return new com.renvonix.design.ops.AssociateCenterPointOperation((com.renvonix.design.ops.OperationTargetProxy) argument, factory.session.getWorkspaceLocal());
			}
			
			public CenterPointSponsor(DesignOperationFactory factory, java.lang.Class producerClass)
				: base(producerClass)
			{
				this.factory = factory;
				if (factory == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(factory);
				}
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public override object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Sponsor registered under ToroidPointProducer. It builds AssociateToroidPointOperation
		/// from the proxy and the session's local workspace.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class ToroidPointSponsor : com.renvonix.utils.FactorySponsor
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			private DesignOperationFactory factory;

			public override object newInstance(object argument)
			{
				return new com.renvonix.design.ops.AssociateToroidPointOperation((com.renvonix.design.ops.OperationTargetProxy) argument, factory.session.getWorkspaceLocal());
			}
			
			public ToroidPointSponsor(DesignOperationFactory factory, java.lang.Class producerClass)
				: base(producerClass)
			{
				this.factory = factory;
				if (factory == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(factory);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Sponsor registered under OffsetPointProducer. It builds AssociateOffsetPointOperation
		/// around the geometry's target proxy.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class OffsetPointSponsor : com.renvonix.utils.FactorySponsor
		{
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DesignOperationFactory factory;

			public override object newInstance(object argument)
			{
				return new com.renvonix.design.ops.AssociateOffsetPointOperation((com.renvonix.design.ops.OperationTargetProxy) argument, factory.session.getWorkspaceLocal());
			}
			
			public OffsetPointSponsor(DesignOperationFactory factory, java.lang.Class producerClass)
				: base(producerClass)
			{
				this.factory = factory;
				if (factory == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(factory);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Sponsor registered under PlaneAxisPointProducer. It builds
		/// AssociatePlaneAxisPointOperation around the geometry's target proxy.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class PlaneAxisPointSponsor : com.renvonix.utils.FactorySponsor
		{
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DesignOperationFactory factory;

			public override object newInstance(object argument)
			{
				return new com.renvonix.design.ops.AssociatePlaneAxisPointOperation((com.renvonix.design.ops.OperationTargetProxy) argument, factory.session.getWorkspaceLocal());
			}
			
			public PlaneAxisPointSponsor(DesignOperationFactory factory, java.lang.Class producerClass)
				: base(producerClass)
			{
				this.factory = factory;
				if (factory == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(factory);
				}
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public override object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Sponsor registered under ThreePlanePointProducer. It builds
		/// AssociateThreePlanePointOperation from the proxy and the session's local workspace.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class ThreePlanePointSponsor : com.renvonix.utils.FactorySponsor
		{
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DesignOperationFactory factory;

			public override object newInstance(object argument)
			{
				return new com.renvonix.design.ops.AssociateThreePlanePointOperation((com.renvonix.design.ops.OperationTargetProxy) argument, factory.session.getWorkspaceLocal());
			}
			
			public ThreePlanePointSponsor(DesignOperationFactory factory, java.lang.Class producerClass)
				: base(producerClass)
			{
				this.factory = factory;
				if (factory == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(factory);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Sponsor registered under TwoAxisPointProducer. It builds AssociateTwoAxisPointOperation
		/// around the geometry's target proxy.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class TwoAxisPointSponsor : com.renvonix.utils.FactorySponsor
		{
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DesignOperationFactory factory;

			public override object newInstance(object argument)
			{
				return new com.renvonix.design.ops.AssociateTwoAxisPointOperation((com.renvonix.design.ops.OperationTargetProxy) argument, factory.session.getWorkspaceLocal());
			}
			
			public TwoAxisPointSponsor(DesignOperationFactory factory, java.lang.Class producerClass)
				: base(producerClass)
			{
				this.factory = factory;
				if (factory == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(factory);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}


		/// <summary>
		/// The order of these steps matters. The sponsored factory is created with this before
		/// session is set; that works because it reads the session only inside newInstance.
		/// workspace is read through session, so a null session throws NullReferenceException here.
		/// Sponsors are registered last, so newAssociateMateOperation finds all of them as soon as
		/// the constructor returns.
		/// </summary>
		public DesignOperationFactory(com.renvonix.design.server.DesignSession session)
		{
			this.orb = com.renvonix.net.Orb.getSingleton();
			this.associateOperationSponsoredFactory = new com.renvonix.design.ops.DesignOperationFactory.AssociateOperationSponsoredFactory(this);
			this.session = session;
			this.workspace = session.getWorkspaceLocal();
			this.initAssociateOperationSponsors();
		}


		/// <summary>
		/// Narrows the angle to a server AngleParameter and turns each member and target pair into
		/// a session target proxy, the first pair before the second. The type code and
		/// angleAxisDirection are passed through unchanged.
		/// </summary>
		public com.renvonix.design.IDesignMateOperation newAngleMateOperation(int type, com.renvonix.design.IMember firstMember, com.renvonix.net.IRemote firstTarget, com.renvonix.design.IMember secondMember, com.renvonix.net.IRemote secondTarget, com.renvonix.parametrics.IAngleParameter angle, com.renvonix.geometry.VectorXYZ angleAxisDirection)
		{
			com.renvonix.parametrics.server.AngleParameter aptr = (com.renvonix.parametrics.server.AngleParameter) this.orb.narrow(angle);
			return new com.renvonix.design.ops.AngleMateOperation(this.workspace, type, this.session.newTargetProxy(firstMember, firstTarget), this.session.newTargetProxy(secondMember, secondTarget), aptr, angleAxisDirection);
		}

		/// <summary>
		/// Delegates to the sponsored factory. A null geometry, or one whose producer class has no
		/// registered sponsor, gives null, and the cast passes that null through to the caller.
		/// </summary>
		public com.renvonix.design.IAssociateMateOperation newAssociateMateOperation(com.renvonix.design.IDesignAssociatedGeometry geometry)
		{
			return (com.renvonix.design.IAssociateMateOperation) this.associateOperationSponsoredFactory.newInstance(geometry);
		}

		/// <summary>
		/// The two corner points go unchanged, with the cached workspace, into a new
		/// BaseCatalogFeatureOperation.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newBaseCatalogFeatureOperation(com.renvonix.geometry.PointXYZ upperCorner, com.renvonix.geometry.PointXYZ lowerCorner)
		{
			return new com.renvonix.design.ops.BaseCatalogFeatureOperation(this.workspace, upperCorner, lowerCorner);
		}

		/// <summary>
		/// Rebuilds a sequence of existing topology operations for a new context. sketchMap and
		/// parameterMap swap old sketches and parameters for their replacements, and oldSCStoNewSCS
		/// is applied when boundary conditions are rebuilt. Extrude and hole operations are rebuilt
		/// here; punch, dimple and tab operations go to the session's sheet-metal factory. Each
		/// type test stands alone rather than as else-if, so an operation matching two interfaces
		/// adds two entries and one matching none is skipped. For an input of [extrude, fillet,
		/// hole] the result holds two operations, in input order.
		/// </summary>
		public com.fenvovio.jgl.Sequence newCatalogFeatureOperations(com.fenvovio.jgl.Sequence operationsToMap, com.fenvovio.jgl.HashMap sketchMap, com.fenvovio.jgl.HashMap parameterMap, com.renvonix.geometry.TransformXYZ oldSCStoNewSCS)
		{
			com.fenvovio.jgl.Sequence retValue = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.ForwardIterator iter = operationsToMap.start();
			while (iter.hasMoreElements())
			{
				// Every element must implement ITopologyOperation, or this cast throws
				// InvalidCastException.
				com.renvonix.design.ITopologyOperation op = (com.renvonix.design.ITopologyOperation) iter.get();
				if (op is com.renvonix.design.IExtrudeSketchOperation)
				{
					retValue.add(this.newExtrudeSketchOperation((com.renvonix.design.IExtrudeSketchOperation) op, sketchMap, parameterMap, oldSCStoNewSCS));
				}
				if (op is com.renvonix.design.IHoleOperation)
				{
					retValue.add(this.newHoleOperation((com.renvonix.design.IHoleOperation) op, sketchMap, parameterMap, oldSCStoNewSCS));
				}
				// Punch, dimple and tab conversions all go to the sheet-metal factory, which the
				// session supplies on each call, with the same maps and transform.
				if (op is com.renvonix.design.SM.IPunchOperation)
				{
					com.renvonix.design.ITopologyOperation aPuch = null;
					aPuch = this.session.getSheetMetalOperationFactory().newPunchOperation((com.renvonix.design.SM.IPunchOperation) op, sketchMap, parameterMap, oldSCStoNewSCS);
					retValue.add(aPuch);
				}
				if (op is com.renvonix.design.SM.IDimpleOperation)
				{
					com.renvonix.design.ITopologyOperation aDimple = null;
					aDimple = this.session.getSheetMetalOperationFactory().newDimpleOperation((com.renvonix.design.SM.IDimpleOperation) op, sketchMap, parameterMap, oldSCStoNewSCS);
					retValue.add(aDimple);
				}
				if (op is ITabOperation)
				{
					com.renvonix.design.ITopologyOperation aTab = null;
					aTab = this.session.getSheetMetalOperationFactory().newTabOperation((ITabOperation) op, sketchMap, parameterMap, oldSCStoNewSCS);
					retValue.add(aTab);
				}
				iter.advance();
			}
			return retValue;
		}

		/// <summary>
		/// Two-distance chamfer. Sketches in the selection are dropped while it becomes target
		/// proxies, and both setbacks are narrowed to server DoubleParameter objects.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newChamferDDOperation(com.fenvovio.jgl.Sequence selection, com.renvonix.parametrics.IDoubleParameter leftSetback, com.renvonix.parametrics.IDoubleParameter rightSetback, bool tangentPropagate)
		{
			selection = this.newProxiesForTargets(selection, false);
			com.renvonix.parametrics.server.DoubleParameter left = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(leftSetback);
			com.renvonix.parametrics.server.DoubleParameter right = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(rightSetback);
			return new com.renvonix.design.ops.ChamferDDOperation(this.workspace, selection, left, right, tangentPropagate);
		}

		/// <summary>
		/// Distance-and-angle chamfer. The selection is handled the same way; one setback is
		/// narrowed to DoubleParameter and the angle to AngleParameter, and both go to a different
		/// ChamferDDOperation constructor.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newChamferDDOperation(com.fenvovio.jgl.Sequence selection, com.renvonix.parametrics.IDoubleParameter leftSetback, com.renvonix.parametrics.IAngleParameter angle, bool tangentPropagate)
		{
			selection = this.newProxiesForTargets(selection, false);
			com.renvonix.parametrics.server.DoubleParameter setback = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(leftSetback);
			com.renvonix.parametrics.server.AngleParameter ang = (com.renvonix.parametrics.server.AngleParameter) this.orb.narrow(angle);
			return new com.renvonix.design.ops.ChamferDDOperation(this.workspace, selection, setback, ang, tangentPropagate);
		}

		/// <summary>
		/// Equal-setback chamfer: the proxied selection and one narrowed setback.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newChamferDDOperation(com.fenvovio.jgl.Sequence selection, com.renvonix.parametrics.IDoubleParameter setback, bool tangentPropagate)
		{
			selection = this.newProxiesForTargets(selection, false);
			com.renvonix.parametrics.server.DoubleParameter left = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(setback);
			return new com.renvonix.design.ops.ChamferDDOperation(this.workspace, selection, left, tangentPropagate);
		}

		/// <summary>
		/// minorDiameter and threadLength are cast straight to DoubleParameter without orb.narrow.
		/// They must already be server DoubleParameter instances or null, otherwise the cast throws
		/// InvalidCastException. createChamfer and calloutString are passed through as given.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newExternalCosmeticThreadOperation(com.fenvovio.jgl.Sequence selection, com.renvonix.parametrics.IDoubleParameter minorDiameter, com.renvonix.parametrics.IDoubleParameter threadLength, bool createChamfer, string calloutString)
		{
			selection = this.newProxiesForTargets(selection, false);
			return new com.renvonix.design.ops.ExternalCosmeticThreadOperation(this.workspace, selection, ((com.renvonix.parametrics.server.DoubleParameter) minorDiameter), ((com.renvonix.parametrics.server.DoubleParameter) threadLength), createChamfer, calloutString);
		}

		/// <summary>
		/// Each of the three setbacks is narrowed separately; version is passed through unchanged.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newChamferVertexOperation(com.fenvovio.jgl.Sequence selection, com.renvonix.parametrics.IDoubleParameter setback1, com.renvonix.parametrics.IDoubleParameter setback2, com.renvonix.parametrics.IDoubleParameter setback3, int version)
		{
			selection = this.newProxiesForTargets(selection, false);
			com.renvonix.parametrics.server.DoubleParameter sb1 = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(setback1);
			com.renvonix.parametrics.server.DoubleParameter sb2 = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(setback2);
			com.renvonix.parametrics.server.DoubleParameter sb3 = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(setback3);
			return new com.renvonix.design.ops.ChamferVertexOperation(this.workspace, selection, sb1, sb2, sb3, version);
		}

		/// <summary>
		/// All five pattern parameters are narrowed, and the axis member and target become one
		/// proxy. patternSeed goes to the operation as given, without narrowing.
		/// </summary>
		public com.renvonix.design.ICircularComponentPatternOperation newCircularComponentPatternOperation(com.renvonix.design.IPatternable patternSeed, com.renvonix.design.IMember axisMember, com.renvonix.net.IRemote axisTarget, com.renvonix.parametrics.IAngleParameter iAngleParam, com.renvonix.parametrics.IIntegerParameter iCircularNumber, com.renvonix.parametrics.IIntegerParameter iLayerNumber, com.renvonix.parametrics.IDoubleParameter iLayerSpacing, com.renvonix.parametrics.IAngleParameter iLayerTwist, bool angleDirectionReversed, bool layerDirectionReversed)
		{
			com.renvonix.parametrics.server.AngleParameter angle = (com.renvonix.parametrics.server.AngleParameter) this.orb.narrow(iAngleParam);
			com.renvonix.parametrics.server.IntegerParameter circular = (com.renvonix.parametrics.server.IntegerParameter) this.orb.narrow(iCircularNumber);
			com.renvonix.parametrics.server.IntegerParameter layer = (com.renvonix.parametrics.server.IntegerParameter) this.orb.narrow(iLayerNumber);
			com.renvonix.parametrics.server.DoubleParameter spacing = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(iLayerSpacing);
			com.renvonix.parametrics.server.AngleParameter twist = (com.renvonix.parametrics.server.AngleParameter) this.orb.narrow(iLayerTwist);
			return new com.renvonix.design.ops.CircularComponentPatternOperation(this.workspace, patternSeed, this.session.newTargetProxy(axisMember, axisTarget), angle, circular, layer, spacing, twist, angleDirectionReversed, layerDirectionReversed);
		}

		/// <summary>
		/// Builds two target proxies, first pair then second, and passes the type code and the
		/// alignment flags through unchanged.
		/// </summary>
		public com.renvonix.design.IDesignMateOperation newCoincidentMateOperation(int type, com.renvonix.design.IMember firstMember, com.renvonix.net.IRemote firstTarget, com.renvonix.design.IMember secondMember, com.renvonix.net.IRemote secondTarget, bool aligned, bool oriented, bool nonspecified, bool preferTargetAxis)
		{
			return new com.renvonix.design.ops.CoincidentMateOperation(this.workspace, type, this.session.newTargetProxy(firstMember, firstTarget), this.session.newTargetProxy(secondMember, secondTarget), aligned, oriented, nonspecified, preferTargetAxis);
		}

		/// <summary>
		/// Same inputs and proxy handling as newCoincidentMateOperation; only the operation class
		/// built differs.
		/// </summary>
		public com.renvonix.design.IDesignMateOperation newConcentricMateOperation(int type, com.renvonix.design.IMember firstMember, com.renvonix.net.IRemote firstTarget, com.renvonix.design.IMember secondMember, com.renvonix.net.IRemote secondTarget, bool aligned, bool oriented, bool nonspecified, bool preferTargetAxis)
		{
			return new com.renvonix.design.ops.ConcentricMateOperation(this.workspace, type, this.session.newTargetProxy(firstMember, firstTarget), this.session.newTargetProxy(secondMember, secondTarget), aligned, oriented, nonspecified, preferTargetAxis);
		}

		/// <summary>
		/// Forwards to the full overload, always with false for createdBeforeV11.
		/// </summary>
		public com.renvonix.design.IDesignMateOperation newDistanceMateOperation(int type, com.renvonix.design.IMember firstMember, com.renvonix.net.IRemote firstTarget, com.renvonix.design.IMember secondMember, com.renvonix.net.IRemote secondTarget, com.renvonix.parametrics.IDoubleParameter distance, bool aligned, bool oriented, bool nonspecified, bool preferTargetAxis)
		{
			return this.newDistanceMateOperation(type, firstMember, firstTarget, secondMember, secondTarget, distance, aligned, oriented, nonspecified, preferTargetAxis, false);
		}

		/// <summary>
		/// Narrows the distance and proxies both member and target pairs; createdBeforeV11 reaches
		/// DistanceMateOperation unchanged.
		/// </summary>
		public com.renvonix.design.IDesignMateOperation newDistanceMateOperation(int type, com.renvonix.design.IMember firstMember, com.renvonix.net.IRemote firstTarget, com.renvonix.design.IMember secondMember, com.renvonix.net.IRemote secondTarget, com.renvonix.parametrics.IDoubleParameter distance, bool aligned, bool oriented, bool nonspecified, bool preferTargetAxis, bool createdBeforeV11)
		{
			com.renvonix.parametrics.server.DoubleParameter dpptr = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(distance);
			return new com.renvonix.design.ops.DistanceMateOperation(this.workspace, type, this.session.newTargetProxy(firstMember, firstTarget), this.session.newTargetProxy(secondMember, secondTarget), dpptr, aligned, oriented, nonspecified, preferTargetAxis, createdBeforeV11);
		}

		/// <summary>
		/// Takes the same inputs as the ten-argument distance mate, but builds
		/// ParallelDistanceMateOperation, which takes no createdBeforeV11 flag.
		/// </summary>
		public com.renvonix.design.IDesignMateOperation newParallelDistanceMateOperation(int type, com.renvonix.design.IMember firstMember, com.renvonix.net.IRemote firstTarget, com.renvonix.design.IMember secondMember, com.renvonix.net.IRemote secondTarget, com.renvonix.parametrics.IDoubleParameter distance, bool aligned, bool oriented, bool nonspecified, bool preferTargetAxis)
		{
			com.renvonix.parametrics.server.DoubleParameter dpptr = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(distance);
			return new com.renvonix.design.ops.ParallelDistanceMateOperation(this.workspace, type, this.session.newTargetProxy(firstMember, firstTarget), this.session.newTargetProxy(secondMember, secondTarget), dpptr, aligned, oriented, nonspecified, preferTargetAxis);
		}

		/// <summary>
		/// directionPlane goes through newProxyForTarget, so a sketch given here becomes null.
		/// Unlike newFaceDraftOperation, there is no check for a value that is already an
		/// OperationTargetProxy. Sketches among the faces and edges are dropped while they are
		/// proxied.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newEdgeDraftOperation(com.fenvovio.jgl.Sequence faceProxies, com.fenvovio.jgl.Sequence edgeProxies, object directionPlane, com.renvonix.parametrics.IAngleParameter draftAngle)
		{
			directionPlane = this.newProxyForTarget(directionPlane, false);
			faceProxies = this.newProxiesForTargets(faceProxies, false);
			edgeProxies = this.newProxiesForTargets(edgeProxies, false);
			com.renvonix.parametrics.server.AngleParameter aptr = (com.renvonix.parametrics.server.AngleParameter) this.orb.narrow(draftAngle);
			return new com.renvonix.design.ops.EdgeBasedDraftOperation(this.workspace, faceProxies, edgeProxies, directionPlane, aptr);
		}

		/// <summary>
		/// The sketch, draft angle, both offsets and the boundary condition are all narrowed to
		/// their server classes. Unlike most builders here, no workspace is passed to the
		/// ExtrudeSketchOperation constructor.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newExtrudeSketchOperation(IDesignSketch sketch, com.renvonix.design.IBoundaryCondition boundaryCondition, com.renvonix.parametrics.IAngleParameter draftAngle, com.renvonix.parametrics.IDoubleParameter outsideOffset, com.renvonix.parametrics.IDoubleParameter insideOffset, bool isInward, int gapType, com.renvonix.topology.BooleanOperator @operator)
		{
			com.renvonix.design.server.DesignSketch dsptr = (com.renvonix.design.server.DesignSketch) this.orb.narrow(sketch);
			com.renvonix.parametrics.server.AngleParameter angle = (com.renvonix.parametrics.server.AngleParameter) this.orb.narrow(draftAngle);
			com.renvonix.parametrics.server.DoubleParameter outside = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(outsideOffset);
			com.renvonix.parametrics.server.DoubleParameter inside = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(insideOffset);
			com.renvonix.design.server.BoundaryCondition condition = (com.renvonix.design.server.BoundaryCondition) this.orb.narrow(boundaryCondition);
			return new com.renvonix.design.ops.ExtrudeSketchOperation(dsptr, condition, angle, outside, inside, gapType, @operator);
		}

		/// <summary>
		/// Rebuilds an extrude from an existing one. The interface is cast to the concrete
		/// ExtrudeSketchOperation, so any other implementation throws InvalidCastException. The
		/// sketch is replaced through sketchMap, and each optional parameter is mapped through
		/// parameterMap only when the old operation has one. The boundary condition is rebuilt by
		/// the session with both maps and the transform; the operator and gap type are copied
		/// unchanged.
		/// </summary>
		private com.renvonix.design.ITopologyOperation newExtrudeSketchOperation(com.renvonix.design.IExtrudeSketchOperation extrudeInterface, com.fenvovio.jgl.HashMap sketchMap, com.fenvovio.jgl.HashMap parameterMap, com.renvonix.geometry.TransformXYZ oldSCStoNewSCS)
		{
			com.renvonix.design.ops.ExtrudeSketchOperation oldExtrudeOp = (com.renvonix.design.ops.ExtrudeSketchOperation) extrudeInterface;
			IDesignSketch originalSketch = oldExtrudeOp.getSketch();
			com.renvonix.design.server.DesignSketch sketch = (com.renvonix.design.server.DesignSketch) sketchMap.get(originalSketch);
			com.renvonix.parametrics.IAngleParameter angle = oldExtrudeOp.getDraftAngle();
			com.renvonix.parametrics.server.AngleParameter aptr = null;
			// A missing draft angle stays null and is never used as a map key; the two offsets
			// below follow the same rule.
			if ((angle != null))
			{
				aptr = (com.renvonix.parametrics.server.AngleParameter) parameterMap.get(angle);
			}
			com.renvonix.parametrics.IDoubleParameter outsideOffset = oldExtrudeOp.getOutsideOffset();
			com.renvonix.parametrics.server.DoubleParameter outside = null;
			if ((outsideOffset != null))
			{
				outside = (com.renvonix.parametrics.server.DoubleParameter) parameterMap.get(outsideOffset);
			}
			com.renvonix.parametrics.IDoubleParameter insideOffset = oldExtrudeOp.getInsideOffset();
			com.renvonix.parametrics.server.DoubleParameter inside = null;
			if ((insideOffset != null))
			{
				inside = (com.renvonix.parametrics.server.DoubleParameter) parameterMap.get(insideOffset);
			}
			com.renvonix.topology.BooleanOperator @operator = oldExtrudeOp.getOperator();
			int gapType = oldExtrudeOp.getGapType();
			com.renvonix.design.IBoundaryCondition oldCondition = oldExtrudeOp.getBoundaryCondition();
			// The session builds a new condition from the old one, so the old operation's
			// condition object is not reused.
			com.renvonix.design.server.BoundaryCondition newCondition = this.session.newBoundaryCondition(oldCondition, sketchMap, parameterMap, oldSCStoNewSCS);
			return new com.renvonix.design.ops.ExtrudeSketchOperation(sketch, newCondition, aptr, outside, inside, gapType, @operator);
		}

		/// <summary>
		/// A neutral plane that is already an OperationTargetProxy is kept as it is. Anything else
		/// goes through newProxyForTarget, where a sketch would become null. The faces are proxied
		/// with sketches dropped.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newFaceDraftOperation(com.fenvovio.jgl.Sequence faceProxies, object draftNeutralPlane, com.renvonix.parametrics.IAngleParameter draftAngle, bool isDraftReversed)
		{
			if (!(draftNeutralPlane is com.renvonix.design.ops.OperationTargetProxy))
			{
				draftNeutralPlane = this.newProxyForTarget(draftNeutralPlane, false);
			}
			faceProxies = this.newProxiesForTargets(faceProxies, false);
			com.renvonix.parametrics.server.AngleParameter aptr = (com.renvonix.parametrics.server.AngleParameter) this.orb.narrow(draftAngle);
			return new com.renvonix.design.ops.FaceBasedDraftOperation(this.workspace, faceProxies, draftNeutralPlane, aptr, isDraftReversed);
		}

		/// <summary>
		/// Constant-radius fillet: the proxied selection and one narrowed radius parameter.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newFilletOperation(com.fenvovio.jgl.Sequence selection, com.renvonix.parametrics.IDoubleParameter setback, bool tangentPropagate)
		{
			selection = this.newProxiesForTargets(selection, false);
			com.renvonix.parametrics.server.DoubleParameter fpptr = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(setback);
			return new com.renvonix.design.ops.FilletOperation(this.workspace, selection, fpptr, tangentPropagate);
		}


		/// <summary>
		/// Variable-radius fillet. Only the selection is proxied; the start and end radius
		/// sequences are passed through without narrowing.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newFilletOperation(com.fenvovio.jgl.Sequence selection, com.fenvovio.jgl.Sequence startRadiuses, com.fenvovio.jgl.Sequence endRadiuses, bool tangentPropagate)
		{
			selection = this.newProxiesForTargets(selection, false);
			return new com.renvonix.design.ops.FilletOperation(this.workspace, selection, startRadiuses, endRadiuses, tangentPropagate);
		}

		/// <summary>
		/// Narrows the sketch and all ten numeric parameters, and wraps the axis in a proxy with no
		/// member. The type codes and booleans are forwarded unchanged; as with extrude, no
		/// workspace is passed.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newHelixOperation(com.renvonix.topology.BooleanOperator @operator, IDesignSketch sketch, com.renvonix.geometry.IRemoteAxisProducerXYZ axis, com.renvonix.parametrics.IDoubleParameter height, com.renvonix.parametrics.IDoubleParameter pitch, com.renvonix.parametrics.IDoubleParameter revolutions, com.renvonix.parametrics.IDoubleParameter pitchRatio, com.renvonix.parametrics.IDoubleParameter pitchEnd, com.renvonix.parametrics.IAngleParameter taper, com.renvonix.parametrics.IAngleParameter startTransitionAngle, com.renvonix.parametrics.IAngleParameter startFlatAngle, com.renvonix.parametrics.IAngleParameter endTransitionAngle, com.renvonix.parametrics.IAngleParameter endFlatAngle, bool clockwise, bool reverse, bool parallelOrientation, int helixType, int pitchType, int startConditionType, int endConditionType)
		{
			com.renvonix.design.server.DesignSketch dsptr = (com.renvonix.design.server.DesignSketch) this.orb.narrow(sketch);
			com.renvonix.parametrics.server.DoubleParameter hptr = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(height);
			com.renvonix.parametrics.server.DoubleParameter pptr = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(pitch);
			com.renvonix.parametrics.server.DoubleParameter revsptr = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(revolutions);
			com.renvonix.parametrics.server.DoubleParameter ptptr = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(pitchRatio);
			com.renvonix.parametrics.server.DoubleParameter pdptr = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(pitchEnd);
			com.renvonix.parametrics.server.AngleParameter taperptr = (com.renvonix.parametrics.server.AngleParameter) this.orb.narrow(taper);
			com.renvonix.parametrics.server.AngleParameter stransptr = (com.renvonix.parametrics.server.AngleParameter) this.orb.narrow(startTransitionAngle);
			com.renvonix.parametrics.server.AngleParameter sfaptr = (com.renvonix.parametrics.server.AngleParameter) this.orb.narrow(startFlatAngle);
			com.renvonix.parametrics.server.AngleParameter etransptr = (com.renvonix.parametrics.server.AngleParameter) this.orb.narrow(endTransitionAngle);
			com.renvonix.parametrics.server.AngleParameter efaptr = (com.renvonix.parametrics.server.AngleParameter) this.orb.narrow(endFlatAngle);
			com.renvonix.design.ops.OperationTargetProxy otpptr = this.session.newTargetProxy(null, axis);
			return new com.renvonix.design.ops.HelixOperation(@operator, dsptr, otpptr, hptr, pptr, revsptr, ptptr, pdptr, taperptr, stransptr, sfaptr, etransptr, efaptr, clockwise, reverse, parallelOrientation, helixType, pitchType, startConditionType, endConditionType);
		}

		/// <summary>
		/// Changes the caller's Hole. Its boundary condition is narrowed, given the sketch's normal
		/// producer as its direction, and stored back into hole before HoleOperation receives it.
		/// Afterwards hole refers to the narrowed condition object.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newHoleOperation(IDesignSketch holeLocatingSketch, com.renvonix.design.Hole hole)
		{
			com.renvonix.design.server.BoundaryCondition clientBC;
			clientBC = (com.renvonix.design.server.BoundaryCondition) this.orb.narrow(hole.getBoundaryCondition());
			com.renvonix.design.server.DesignSketch dsptr = (com.renvonix.design.server.DesignSketch) this.orb.narrow(holeLocatingSketch);
			clientBC.setDirectionProducer(dsptr.getNormalProducer());
			hole.setBoundaryCondition(clientBC);
			return new com.renvonix.design.ops.HoleOperation(dsptr, hole);
		}

		/// <summary>
		/// Rebuilds a hole operation from an existing one. The cast to the concrete HoleOperation
		/// throws InvalidCastException for other implementations. The Hole is copied and given a
		/// condition rebuilt by the session from the old one with both maps and the transform. The
		/// direction comes from the mapped sketch's normal producer, so sketchMap must hold an
		/// entry for the original sketch.
		/// </summary>
		private com.renvonix.design.ITopologyOperation newHoleOperation(com.renvonix.design.IHoleOperation holeInterface, com.fenvovio.jgl.HashMap sketchMap, com.fenvovio.jgl.HashMap parameterMap, com.renvonix.geometry.TransformXYZ oldSCStoNewSCS)
		{
			com.renvonix.design.ops.HoleOperation oldHoleOp = (com.renvonix.design.ops.HoleOperation) holeInterface;
			IDesignSketch originalSketch = oldHoleOp.getSketch();
			com.renvonix.design.server.DesignSketch sketch = (com.renvonix.design.server.DesignSketch) sketchMap.get(originalSketch);
			com.renvonix.design.Hole hole = oldHoleOp.getHole();
			// The copy uses the identity transform, so the geometry is unchanged. Only newHole
			// receives the rebuilt condition, and the old operation's Hole keeps its own.
			com.renvonix.design.Hole newHole = hole.copyTransform(com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM, false);
			com.renvonix.design.IBoundaryCondition oldCondition = hole.getBoundaryCondition();
			com.renvonix.design.server.BoundaryCondition newCondition = this.session.newBoundaryCondition(oldCondition, sketchMap, parameterMap, oldSCStoNewSCS);
			newCondition.setDirectionProducer(sketch.getNormalProducer());
			newHole.setBoundaryCondition(newCondition);
			return new com.renvonix.design.ops.HoleOperation(sketch, newHole);
		}

		/// <summary>
		/// Features are narrowed as a container. Pattern spacing is optional and stays null when
		/// absent, while the count is always narrowed. The axis becomes a proxy tied to axisMember.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newCircularPatternOperation(com.fenvovio.jgl.Sequence features, com.renvonix.parametrics.IAngleParameter patternSpacing, com.renvonix.parametrics.IIntegerParameter patternCount, com.renvonix.geometry.IRemoteAxisProducerXYZ axis, com.renvonix.design.IDesignMember axisMember, bool isReverse, bool patternGeometry)
		{
			features = (com.fenvovio.jgl.Sequence) this.orb.narrowContainer(features);
			com.renvonix.parametrics.server.AngleParameter patternSpan = null;
			if ((patternSpacing != null))
			{
				patternSpan = (com.renvonix.parametrics.server.AngleParameter) this.orb.narrow(patternSpacing);
			}
			com.renvonix.parametrics.server.IntegerParameter aptr = (com.renvonix.parametrics.server.IntegerParameter) this.orb.narrow(patternCount);
			com.renvonix.design.ops.OperationTargetProxy otpptr = this.session.newTargetProxy(axisMember, axis);
			return new com.renvonix.design.ops.CircularPatternOperation(this.workspace, features, patternSpan, aptr, otpptr, isReverse, patternGeometry);
		}

		/// <summary>
		/// The seed face is proxied through newProxyForTarget and cast to OperationTargetProxy; a
		/// sketch seed would give null here. The no-cross faces are proxied with sketches dropped,
		/// and spacing stays optional as in newCircularPatternOperation.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newTopologyCircularPatternOperation(com.renvonix.topology.IFace seedFace, com.fenvovio.jgl.Sequence noCrossFaces, bool checkResults, com.renvonix.parametrics.IAngleParameter patternSpacing, com.renvonix.parametrics.IIntegerParameter patternCount, com.renvonix.geometry.IRemoteAxisProducerXYZ axis, com.renvonix.design.IDesignMember axisMember, bool isReverse)
		{
			com.renvonix.design.ops.OperationTargetProxy otpptr1 = (com.renvonix.design.ops.OperationTargetProxy) this.newProxyForTarget(seedFace, false);
			com.fenvovio.jgl.Sequence proxies = this.newProxiesForTargets(noCrossFaces, false);
			com.renvonix.parametrics.server.AngleParameter patternSpan = null;
			if ((patternSpacing != null))
			{
				patternSpan = (com.renvonix.parametrics.server.AngleParameter) this.orb.narrow(patternSpacing);
			}
			com.renvonix.parametrics.server.IntegerParameter aptr = (com.renvonix.parametrics.server.IntegerParameter) this.orb.narrow(patternCount);
			com.renvonix.design.ops.OperationTargetProxy otpptr2 = this.session.newTargetProxy(axisMember, axis);
			return new com.renvonix.design.ops.TopologyCircularPatternOperation(this.workspace, otpptr1, proxies, checkResults, patternSpan, aptr, otpptr2, isReverse);
		}

		/// <summary>
		/// Two-direction pattern. Unlike the circular one, both spacings and both counts are
		/// narrowed without a null check. Each axis becomes a proxy with its own member, axis1
		/// first.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newLinearPatternOperation(com.fenvovio.jgl.Sequence features, com.renvonix.parametrics.IDoubleParameter patternSpacing1, com.renvonix.parametrics.IDoubleParameter patternSpacing2, com.renvonix.parametrics.IIntegerParameter patternCount1, com.renvonix.parametrics.IIntegerParameter patternCount2, com.renvonix.geometry.IRemoteAxisProducerXYZ axis1, com.renvonix.design.IDesignMember axis1Member, com.renvonix.geometry.IRemoteAxisProducerXYZ axis2, com.renvonix.design.IDesignMember axis2Member, bool isReverse1, bool isReverse2, bool patternGeometry)
		{
			features = (com.fenvovio.jgl.Sequence) this.orb.narrowContainer(features);
			com.renvonix.parametrics.server.DoubleParameter span1 = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(patternSpacing1);
			com.renvonix.parametrics.server.DoubleParameter span2 = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(patternSpacing2);
			com.renvonix.parametrics.server.IntegerParameter count1 = (com.renvonix.parametrics.server.IntegerParameter) this.orb.narrow(patternCount1);
			com.renvonix.parametrics.server.IntegerParameter count2 = (com.renvonix.parametrics.server.IntegerParameter) this.orb.narrow(patternCount2);
			com.renvonix.design.ops.OperationTargetProxy otpptr1 = this.session.newTargetProxy(axis1Member, axis1);
			com.renvonix.design.ops.OperationTargetProxy otpptr2 = this.session.newTargetProxy(axis2Member, axis2);
			return new com.renvonix.design.ops.LinearPatternOperation(this.workspace, features, span1, span2, count1, count2, otpptr1, otpptr2, isReverse1, isReverse2, patternGeometry);
		}

		/// <summary>
		/// Topology form of the linear pattern. The seed face and no-cross faces are proxied as in
		/// the circular topology pattern; both spacings, both counts and both member-bound axis
		/// proxies are built as in newLinearPatternOperation.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newTopologyLinearPatternOperation(com.renvonix.topology.IFace seedFace, com.fenvovio.jgl.Sequence noCrossFaces, bool checkResults, com.renvonix.parametrics.IDoubleParameter patternSpacing1, com.renvonix.parametrics.IDoubleParameter patternSpacing2, com.renvonix.parametrics.IIntegerParameter patternCount1, com.renvonix.parametrics.IIntegerParameter patternCount2, com.renvonix.geometry.IRemoteAxisProducerXYZ axis1, com.renvonix.design.IDesignMember axis1Member, com.renvonix.geometry.IRemoteAxisProducerXYZ axis2, com.renvonix.design.IDesignMember axis2Member, bool isReverse1, bool isReverse2)
		{
			com.renvonix.design.ops.OperationTargetProxy otpptr1 = (com.renvonix.design.ops.OperationTargetProxy) this.newProxyForTarget(seedFace, false);
			com.fenvovio.jgl.Sequence proxies = this.newProxiesForTargets(noCrossFaces, false);
			com.renvonix.parametrics.server.DoubleParameter span1 = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(patternSpacing1);
			com.renvonix.parametrics.server.DoubleParameter span2 = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(patternSpacing2);
			com.renvonix.parametrics.server.IntegerParameter count1 = (com.renvonix.parametrics.server.IntegerParameter) this.orb.narrow(patternCount1);
			com.renvonix.parametrics.server.IntegerParameter count2 = (com.renvonix.parametrics.server.IntegerParameter) this.orb.narrow(patternCount2);
			com.renvonix.design.ops.OperationTargetProxy otpptr3 = this.session.newTargetProxy(axis1Member, axis1);
			com.renvonix.design.ops.OperationTargetProxy otpptr4 = this.session.newTargetProxy(axis2Member, axis2);
			return new com.renvonix.design.ops.TopologyLinearPatternOperation(this.workspace, otpptr1, proxies, checkResults, span1, span2, count1, count2, otpptr3, otpptr4, isReverse1, isReverse2);
		}

		/// <summary>
		/// Narrows the three counts and three spacings, then builds three direction proxies in row,
		/// column, layer order. patternSeed is passed as given.
		/// </summary>
		public com.renvonix.design.ILinearComponentPatternOperation newLinearComponentPatternOperation(com.renvonix.design.IPatternable patternSeed, com.renvonix.design.IMember rowDirectionMember, com.renvonix.net.IRemote rowDirectionTarget, com.renvonix.design.IMember columnDirectionMember, com.renvonix.net.IRemote columnDirectionTarget, com.renvonix.design.IMember layerDirectionMember, com.renvonix.net.IRemote layerDirectionTarget, com.renvonix.parametrics.IIntegerParameter iRowNumber, com.renvonix.parametrics.IIntegerParameter iColumnNumber, com.renvonix.parametrics.IIntegerParameter iLayerNumber, com.renvonix.parametrics.IDoubleParameter iRowSpacing, com.renvonix.parametrics.IDoubleParameter iColumnSpacing, com.renvonix.parametrics.IDoubleParameter iLayerSpacing, bool rowDirectionReversed, bool columnDirectionReversed, bool layerDirectionReversed)
		{
			com.renvonix.parametrics.server.IntegerParameter row = (com.renvonix.parametrics.server.IntegerParameter) this.orb.narrow(iRowNumber);
			com.renvonix.parametrics.server.IntegerParameter column = (com.renvonix.parametrics.server.IntegerParameter) this.orb.narrow(iColumnNumber);
			com.renvonix.parametrics.server.IntegerParameter layer = (com.renvonix.parametrics.server.IntegerParameter) this.orb.narrow(iLayerNumber);
			com.renvonix.parametrics.server.DoubleParameter rspacing = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(iRowSpacing);
			com.renvonix.parametrics.server.DoubleParameter cspacing = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(iColumnSpacing);
			com.renvonix.parametrics.server.DoubleParameter lspacing = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(iLayerSpacing);
			return new com.renvonix.design.ops.LinearComponentPatternOperation(this.workspace, patternSeed, this.session.newTargetProxy(rowDirectionMember, rowDirectionTarget), this.session.newTargetProxy(columnDirectionMember, columnDirectionTarget), this.session.newTargetProxy(layerDirectionMember, layerDirectionTarget), row, column, layer, rspacing, cspacing, lspacing, rowDirectionReversed, columnDirectionReversed, layerDirectionReversed);
		}

		/// <summary>
		/// Features are narrowed as a container, and the mirror plane becomes a proxy tied to
		/// planeMember.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newMirrorPatternOperation(com.fenvovio.jgl.Sequence features, com.renvonix.geometry.IRemotePlaneProducerXYZ plane, com.renvonix.design.IDesignMember planeMember, bool patternGeometry)
		{
			features = (com.fenvovio.jgl.Sequence) this.orb.narrowContainer(features);
			return new com.renvonix.design.ops.MirrorPatternOperation(this.workspace, features, this.session.newTargetProxy(planeMember, plane), patternGeometry);
		}

		/// <summary>
		/// Loft is the one builder here that passes allowSketches true. Sketch sections and sketch
		/// guide curves are kept as narrowed references instead of being dropped, and all other
		/// entries become proxies. The tangency and take-off arrays are forwarded unchanged.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newLoftOperation(com.fenvovio.jgl.Sequence targets, com.fenvovio.jgl.Sequence SelectedGuideCurveElements, com.fenvovio.jgl.Sequence tangencyControlArray, com.fenvovio.jgl.Sequence takeOffAngleArray, com.fenvovio.jgl.Sequence takeOffFactorArray, bool isSimplified, bool isMinTwisting, bool isClosedBody, bool isMinimizeCurvature, int guideCurveType, com.renvonix.topology.BooleanOperator Operator)
		{
			com.fenvovio.jgl.Sequence xptr1 = this.newProxiesForTargets(targets, true);
			com.fenvovio.jgl.Sequence xptr2 = this.newProxiesForTargets(SelectedGuideCurveElements, true);
			return new com.renvonix.design.ops.LoftOperation(this.workspace, xptr1, xptr2, tangencyControlArray, takeOffAngleArray, takeOffFactorArray, isSimplified, isMinTwisting, isClosedBody, isMinimizeCurvature, guideCurveType, Operator);
		}

		/// <summary>
		/// assemblyWorkspace is cast straight to the server DesignWorkspace without narrowing, so
		/// any other implementation throws InvalidCastException.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newDesignBooleanOperation(com.renvonix.design.IDesignWorkspace assemblyWorkspace, com.renvonix.topology.BooleanOperator Operator)
		{
			return new com.renvonix.design.ops.DesignBooleanOperation(this.workspace, (com.renvonix.design.server.DesignWorkspace) assemblyWorkspace, Operator);
		}

		/// <summary>
		/// Both sequences are narrowed as containers. The constructor takes blanks before plugs,
		/// the reverse of this method's parameter order.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newMoldCavityOperation(com.fenvovio.jgl.Sequence plugs, com.fenvovio.jgl.Sequence blanks)
		{
			plugs = (com.fenvovio.jgl.Sequence) this.orb.narrowContainer(plugs);
			blanks = (com.fenvovio.jgl.Sequence) this.orb.narrowContainer(blanks);
			return new com.renvonix.design.ops.MoldCavityOperation(this.workspace, blanks, plugs);
		}

		/// <summary>
		/// Parallel mate: two proxies, with the type code and alignment flags passed through
		/// unchanged.
		/// </summary>
		public com.renvonix.design.IDesignMateOperation newParallelMateOperation(int type, com.renvonix.design.IMember firstMember, com.renvonix.net.IRemote firstTarget, com.renvonix.design.IMember secondMember, com.renvonix.net.IRemote secondTarget, bool aligned, bool oriented, bool nonspecified, bool preferTargetAxis)
		{
			return new com.renvonix.design.ops.ParallelMateOperation(this.workspace, type, this.session.newTargetProxy(firstMember, firstTarget), this.session.newTargetProxy(secondMember, secondTarget), aligned, oriented, nonspecified, preferTargetAxis);
		}

		/// <summary>
		/// Perpendicular mate: two proxies and the type code, with no alignment flags.
		/// </summary>
		public com.renvonix.design.IDesignMateOperation newPerpendicularMateOperation(int type, com.renvonix.design.IMember firstMember, com.renvonix.net.IRemote firstTarget, com.renvonix.design.IMember secondMember, com.renvonix.net.IRemote secondTarget)
		{
			return new com.renvonix.design.ops.PerpendicularMateOperation(this.workspace, type, this.session.newTargetProxy(firstMember, firstTarget), this.session.newTargetProxy(secondMember, secondTarget));
		}

		/// <summary>
		/// The only conversion is proxying the selection, which drops any sketches.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newRemoveFaceOperation(com.fenvovio.jgl.Sequence selection)
		{
			selection = this.newProxiesForTargets(selection, false);
			return new com.renvonix.design.ops.RemoveFaceOperation(this.workspace, selection);
		}

		/// <summary>
		/// The offset is narrowed inline while the operation is constructed.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newOffsetFaceOperation(com.fenvovio.jgl.Sequence selection, com.renvonix.parametrics.IDoubleParameter offset)
		{
			selection = this.newProxiesForTargets(selection, false);
			return new com.renvonix.design.ops.OffsetFaceOperation(this.workspace, selection, (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(offset));
		}


		/// <summary>
		/// Move-face overload with three separate displacement parameters, each narrowed; moveType
		/// is passed through unchanged.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newMoveFaceOperation(com.fenvovio.jgl.Sequence selection, int moveType, com.renvonix.parametrics.IDoubleParameter moveX, com.renvonix.parametrics.IDoubleParameter moveY, com.renvonix.parametrics.IDoubleParameter moveZ)
		{
			selection = this.newProxiesForTargets(selection, false);
			return new com.renvonix.design.ops.MoveFaceOperation(this.workspace, moveType, selection, (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(moveX), (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(moveY), (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(moveZ));
		}

		/// <summary>
		/// Move-face overload along an axis. The axis becomes a proxy with no member, and the
		/// offset is narrowed.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newMoveFaceOperation(com.fenvovio.jgl.Sequence selection, int moveType, com.renvonix.geometry.IRemoteAxisProducerXYZ axis, com.renvonix.parametrics.IDoubleParameter offset)
		{
			selection = this.newProxiesForTargets(selection, false);
			com.renvonix.design.ops.OperationTargetProxy otpptr = this.session.newTargetProxy(null, axis);
			return new com.renvonix.design.ops.MoveFaceOperation(this.workspace, moveType, selection, otpptr, (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(offset));
		}

		/// <summary>
		/// Move-face overload with a direct transform. The transform and vector are passed
		/// unchanged, with no narrowing or proxying.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newMoveFaceOperation(com.fenvovio.jgl.Sequence selection, int moveType, com.renvonix.geometry.TransformXYZ directMoveTransform, com.renvonix.geometry.VectorXYZ directMoveVector)
		{
			selection = this.newProxiesForTargets(selection, false);
			return new com.renvonix.design.ops.MoveFaceOperation(this.workspace, moveType, selection, directMoveTransform, directMoveVector);
		}

		/// <summary>
		/// Move-face overload from a plane and two points. Each becomes a proxy with no member,
		/// created in plane, from, to order.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newMoveFaceOperation(com.fenvovio.jgl.Sequence selection, int moveType, com.renvonix.geometry.IRemotePlaneProducerXYZ plane, com.renvonix.geometry.IRemotePointProducerXYZ fromPoint, com.renvonix.geometry.IRemotePointProducerXYZ toPoint)
		{
			selection = this.newProxiesForTargets(selection, false);
			com.renvonix.design.ops.OperationTargetProxy planeProxy = this.session.newTargetProxy(null, plane);
			com.renvonix.design.ops.OperationTargetProxy fromProxy = this.session.newTargetProxy(null, fromPoint);
			com.renvonix.design.ops.OperationTargetProxy toProxy = this.session.newTargetProxy(null, toPoint);
			return new com.renvonix.design.ops.MoveFaceOperation(this.workspace, moveType, selection, planeProxy, fromProxy, toProxy);
		}

		/// <summary>
		/// Move-face overload with a single offset parameter and no reference geometry.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newMoveFaceOperation(com.fenvovio.jgl.Sequence selection, int moveType, com.renvonix.parametrics.IDoubleParameter offset)
		{
			selection = this.newProxiesForTargets(selection, false);
			return new com.renvonix.design.ops.MoveFaceOperation(this.workspace, moveType, selection, (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(offset));
		}

		/// <summary>
		/// Like newExtrudeSketchOperation, but the axis becomes a proxy with no member and the
		/// angle replaces the draft angle. No workspace is passed.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newRevolveSketchOperation(IDesignSketch sketch, com.renvonix.geometry.IRemoteAxisProducerXYZ axis, com.renvonix.parametrics.IAngleParameter angle, com.renvonix.parametrics.IDoubleParameter outsideOffset, com.renvonix.parametrics.IDoubleParameter insideOffset, int gapType, com.renvonix.topology.BooleanOperator @operator)
		{
			com.renvonix.design.server.DesignSketch dsptr = (com.renvonix.design.server.DesignSketch) this.orb.narrow(sketch);
			com.renvonix.parametrics.server.AngleParameter aptr = (com.renvonix.parametrics.server.AngleParameter) this.orb.narrow(angle);
			com.renvonix.parametrics.server.DoubleParameter outside = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(outsideOffset);
			com.renvonix.parametrics.server.DoubleParameter inside = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(insideOffset);
			com.renvonix.design.ops.OperationTargetProxy otpptr = this.session.newTargetProxy(null, axis);
			return new com.renvonix.design.ops.RevolveSketchOperation(dsptr, otpptr, aptr, outside, inside, gapType, @operator);
		}

		/// <summary>
		/// Both face sequences are proxied with sketches dropped. thicknesses is passed unchanged,
		/// so its entries line up with multiThickFaces only when proxying drops nothing.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newShellOperation(com.fenvovio.jgl.Sequence removedFaces, com.renvonix.parametrics.IDoubleParameter thickness, com.fenvovio.jgl.Sequence multiThickFaces, com.fenvovio.jgl.adapters.DoubleArray thicknesses, bool shellInside)
		{
			removedFaces = this.newProxiesForTargets(removedFaces, false);
			com.renvonix.parametrics.server.DoubleParameter dptr = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(thickness);
			multiThickFaces = this.newProxiesForTargets(multiThickFaces, false);
			return new com.renvonix.design.ops.ShellOperation(this.workspace, removedFaces, dptr, multiThickFaces, thicknesses, shellInside);
		}

		/// <summary>
		/// Uniform scale: one narrowed factor.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newScaleOperation(com.renvonix.parametrics.IDoubleParameter scaleFactor, bool isAboutCentroid)
		{
			com.renvonix.parametrics.server.DoubleParameter scale = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(scaleFactor);
			return new com.renvonix.design.ops.ScaleOperation(this.workspace, scale, isAboutCentroid);
		}

		/// <summary>
		/// Per-axis scale: three factors, each narrowed separately, in x, y, z order.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newScaleOperation(com.renvonix.parametrics.IDoubleParameter scaleFactorX, com.renvonix.parametrics.IDoubleParameter scaleFactorY, com.renvonix.parametrics.IDoubleParameter scaleFactorZ, bool isAboutCentroid)
		{
			com.renvonix.parametrics.server.DoubleParameter sx = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(scaleFactorX);
			com.renvonix.parametrics.server.DoubleParameter sy = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(scaleFactorY);
			com.renvonix.parametrics.server.DoubleParameter sz = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(scaleFactorZ);
			return new com.renvonix.design.ops.ScaleOperation(this.workspace, sx, sy, sz, isAboutCentroid);
		}

		/// <summary>
		/// The figure and operator are passed unchanged, with the cached workspace.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newSolidPrimitiveOperation(com.renvonix.geometry.FigureXYZ figure, com.renvonix.topology.BooleanOperator @operator)
		{
			return new com.renvonix.design.ops.SolidPrimitiveOperation(this.workspace, figure, @operator);
		}

		/// <summary>
		/// Narrows the sketch and the three numeric parameters, then picks the termination
		/// condition from sweepType. 0 gives SweepEntirePathCondition. 1 with a non-null
		/// toGeometryTarget gives SweepToGeometryCondition at toGeometryOffset. Any other value, or
		/// 1 with a null target, leaves the condition null. The path objects are then split, and
		/// only some of them are proxied.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newSweepSketchOperation(IDesignSketch sketch, com.fenvovio.jgl.Sequence pathObjects, com.renvonix.parametrics.IAngleParameter draftAngle, com.renvonix.parametrics.IDoubleParameter outsideOffset, com.renvonix.parametrics.IDoubleParameter insideOffset, bool isRigid, int gapType, com.renvonix.topology.BooleanOperator @operator, int sweepType, com.renvonix.design.IDesignMember toGeometryMember, com.renvonix.net.IRemote toGeometryTarget, double toGeometryOffset)
		{
			com.renvonix.design.server.DesignSketch dsptr = (com.renvonix.design.server.DesignSketch) this.orb.narrow(sketch);
			com.renvonix.parametrics.server.AngleParameter aptr = (com.renvonix.parametrics.server.AngleParameter) this.orb.narrow(draftAngle);
			com.renvonix.parametrics.server.DoubleParameter outside = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(outsideOffset);
			com.renvonix.parametrics.server.DoubleParameter inside = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(insideOffset);
			com.renvonix.design.server.SweepTerminationCondition condition = null;
			if (sweepType == 0)
			{
				condition = new com.renvonix.design.server.SweepEntirePathCondition(this.workspace);
			}
			else if (sweepType == 1)
			{
				if (toGeometryTarget != null)
				{
					com.renvonix.design.ops.OperationTargetProxy topo;
					topo = null;
					topo = this.session.newTargetProxy(toGeometryMember, toGeometryTarget);
					condition = new com.renvonix.design.server.SweepToGeometryCondition(this.workspace, topo, toGeometryOffset);
				}
			}
			// Sketches, figures and XYZ sketches go to holderArr2 unchanged, and everything else
			// goes to holderArr1 for proxying. For example, [edge1, sketch, edge2] gives
			// holderArr1 = [edge1, edge2] and holderArr2 = [sketch].
			com.fenvovio.jgl.Array holderArr1 = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array holderArr2 = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.ForwardIterator holder = pathObjects.start();
			while (holder.hasMoreElements())
			{
				object pathObj = holder.get();
				if (pathObj is IDesignSketch || pathObj is com.renvonix.geometry.IFigure || pathObj is com.renvonix.design.sketchXYZ.IDesignSketchXYZ)
				{
					holderArr2.add(pathObj);
				}
				else
				{
					holderArr1.add(pathObj);
				}
				holder.advance();
			}
			// Only holderArr1 is proxied, so the sketches and figures never reach
			// newProxyForTarget, which would drop sketches with allowSketches false. Copying.copy
			// then brings those kept objects into the resulting sequence.
			pathObjects = this.newProxiesForTargets(holderArr1, false);
			com.fenvovio.jgl.algorithms.Copying.copy(holderArr2, pathObjects);
			return new com.renvonix.design.ops.SweepSketchOperation(dsptr, pathObjects, aptr, outside, inside, isRigid, gapType, @operator, condition);
		}

		/// <summary>
		/// Tangent mate without a distance: two proxies, with the tangent flag and alignment flags
		/// passed through unchanged.
		/// </summary>
		public com.renvonix.design.IDesignMateOperation newTangentMateOperation(int type, com.renvonix.design.IMember firstMember, com.renvonix.net.IRemote firstTarget, com.renvonix.design.IMember secondMember, com.renvonix.net.IRemote secondTarget, int tangentFlag, bool aligned, bool oriented, bool nonspecified)
		{
			return new com.renvonix.design.ops.TangentMateOperation(this.workspace, type, this.session.newTargetProxy(firstMember, firstTarget), this.session.newTargetProxy(secondMember, secondTarget), tangentFlag, aligned, oriented, nonspecified);
		}

		/// <summary>
		/// Tangent mate with a distance. The distance parameter is narrowed, and tangentOffset goes
		/// through as a plain double.
		/// </summary>
		public com.renvonix.design.IDesignMateOperation newTangentMateOperation(int type, com.renvonix.design.IMember firstMember, com.renvonix.net.IRemote firstTarget, com.renvonix.design.IMember secondMember, com.renvonix.net.IRemote secondTarget, int tangentFlag, com.renvonix.parametrics.IDoubleParameter distance, double tangentOffset, bool aligned, bool oriented, bool nonspecified, bool preferTargetAxis)
		{
			com.renvonix.parametrics.server.DoubleParameter dpptr = (com.renvonix.parametrics.server.DoubleParameter) this.orb.narrow(distance);
			return new com.renvonix.design.ops.TangentMateOperation(this.workspace, type, this.session.newTargetProxy(firstMember, firstTarget), this.session.newTargetProxy(secondMember, secondTarget), tangentFlag, dpptr, tangentOffset, aligned, oriented, nonspecified, preferTargetAxis);
		}

		/// <summary>
		/// A null geometry makes the session create new design geometry from the producer.
		/// Otherwise the geometry is cast to NamedDesignInhabitant, which throws
		/// InvalidCastException for other types, and the session modifies it. The session's
		/// operation is returned as given.
		/// </summary>
		public com.renvonix.design.IDesignGeometryOperation newDesignGeometryOperation(com.renvonix.design.IDesignAssociatedGeometry geometry, com.renvonix.design.IGeometryProducer geometryProducer)
		{
			com.renvonix.design.server.NamedDesignInhabitant named = null;
			if ((geometry != null))
				named = (com.renvonix.design.server.NamedDesignInhabitant) geometry;
			com.renvonix.design.IDesignGeometryOperation retValue;
			if ((geometry != null))
				retValue = this.session.modifyDesignGeometry(named, geometryProducer);
			else
				retValue = this.session.newDesignGeometry(geometryProducer);
			return retValue;
		}

		/// <summary>
		/// A non-null surface is modified in place with the transform, and entityStringWrapper
		/// plays no part in that branch. A null surface is replaced by a new one built from the
		/// wrapper and the transform. Either way the surface is cast to the server DesignSurface.
		/// </summary>
		public com.renvonix.design.ITopologyOperation newInsertSurfaceOperation(com.renvonix.design.IDesignSurface surface, com.renvonix.topology.IEntityStringWrapper entityStringWrapper, com.renvonix.geometry.TransformXYZ transform)
		{
			if ((surface != null))
				this.session.modifyDesignSurface(surface, transform);
			else
				surface = this.session.newDesignSurface(entityStringWrapper, transform);
			return new com.renvonix.design.ops.InsertSurfaceOperation((com.renvonix.design.server.DesignSurface) surface);
		}

		/// <summary>
		/// The surface becomes a proxy with no member; isReversed is passed through unchanged.
		/// </summary>
		public com.renvonix.design.ITrimModelOperation newTrimModelOperation(com.renvonix.design.IDesignSurface surface, bool isReversed)
		{
			com.renvonix.design.ops.OperationTargetProxy surfaceProxy = this.session.newTargetProxy(null, surface);
			return new com.renvonix.design.ops.TrimModelOperation(this.workspace, surfaceProxy, isReversed);
		}

		/// <summary>
		/// dThickness is cast straight to DoubleParameter without orb.narrow, unlike most
		/// parameters here. The surface becomes a proxy with no member.
		/// </summary>
		public com.renvonix.design.IThickenSurfaceOperation newThickenSurfaceOperation(com.renvonix.design.IDesignSurface surface, bool isReversed, bool isBothSides, com.renvonix.parametrics.IDoubleParameter dThickness, com.renvonix.topology.BooleanOperator @operator)
		{
			com.renvonix.design.ops.OperationTargetProxy surfaceProxy = this.session.newTargetProxy(null, surface);
			return new com.renvonix.design.ops.ThickenSurfaceOperation(this.workspace, surfaceProxy, isReversed, isBothSides, (com.renvonix.parametrics.server.DoubleParameter) dThickness, @operator);
		}

		/// <summary>
		/// Registers twenty-one sponsors, one for each producer class, and each sponsor gets this
		/// factory. CylinderFaceAxisProducer and RevolvedFaceAxisProducer get different sponsor
		/// classes that build the same operation class. associateOperationSponsoredFactory must
		/// already exist, which the constructor ensures.
		/// </summary>
		private void initAssociateOperationSponsors()
		{
			this.associateOperationSponsoredFactory.registerSponsor(new com.renvonix.design.ops.DesignOperationFactory.AxisAnglePlaneSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.design.server.AxisAnglePlaneProducer))));
			this.associateOperationSponsoredFactory.registerSponsor(new com.renvonix.design.ops.DesignOperationFactory.OffsetPlaneSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.design.server.OffsetPlaneProducer))));
			this.associateOperationSponsoredFactory.registerSponsor(new com.renvonix.design.ops.DesignOperationFactory.OffsetPointPlaneSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.design.server.OffsetPointPlaneProducer))));
			this.associateOperationSponsoredFactory.registerSponsor(new com.renvonix.design.ops.DesignOperationFactory.PointAxisPlaneSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.design.server.PointAxisPlaneProducer))));
			this.associateOperationSponsoredFactory.registerSponsor(new com.renvonix.design.ops.DesignOperationFactory.TangentSlopePlaneSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.design.server.TangentSlopePlaneProducer))));
			this.associateOperationSponsoredFactory.registerSponsor(new com.renvonix.design.ops.DesignOperationFactory.TwoAxesPlaneSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.design.server.TwoAxesPlaneProducer))));
			this.associateOperationSponsoredFactory.registerSponsor(new com.renvonix.design.ops.DesignOperationFactory.ThreePointPlaneSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.design.server.ThreePointPlaneProducer))));
			this.associateOperationSponsoredFactory.registerSponsor(new com.renvonix.design.ops.DesignOperationFactory.EdgeEndPlaneSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.design.server.EdgeEndPlaneProducer))));
			this.associateOperationSponsoredFactory.registerSponsor(new com.renvonix.design.ops.DesignOperationFactory.CylinderFaceAxisSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.design.server.CylinderFaceAxisProducer))));
			this.associateOperationSponsoredFactory.registerSponsor(new com.renvonix.design.ops.DesignOperationFactory.RevolvedFaceAxisSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.design.server.RevolvedFaceAxisProducer))));
			this.associateOperationSponsoredFactory.registerSponsor(new com.renvonix.design.ops.DesignOperationFactory.OneEdgeAxisSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.design.server.OneEdgeAxisProducer))));
			this.associateOperationSponsoredFactory.registerSponsor(new com.renvonix.design.ops.DesignOperationFactory.PointPlaneAxisSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.design.server.PointPlaneAxisProducer))));
			this.associateOperationSponsoredFactory.registerSponsor(new com.renvonix.design.ops.DesignOperationFactory.TwoPlaneAxisSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.design.server.TwoPlaneAxisProducer))));
			this.associateOperationSponsoredFactory.registerSponsor(new com.renvonix.design.ops.DesignOperationFactory.TwoPointAxisSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.design.server.TwoPointAxisProducer))));
			this.associateOperationSponsoredFactory.registerSponsor(new com.renvonix.design.ops.DesignOperationFactory.AlongEdgePointSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.design.server.AlongEdgePointProducer))));
			this.associateOperationSponsoredFactory.registerSponsor(new com.renvonix.design.ops.DesignOperationFactory.CenterPointSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.design.server.CenterPointProducer))));
			this.associateOperationSponsoredFactory.registerSponsor(new com.renvonix.design.ops.DesignOperationFactory.ToroidPointSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.design.server.ToroidPointProducer))));
			this.associateOperationSponsoredFactory.registerSponsor(new com.renvonix.design.ops.DesignOperationFactory.OffsetPointSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.design.server.OffsetPointProducer))));
			this.associateOperationSponsoredFactory.registerSponsor(new com.renvonix.design.ops.DesignOperationFactory.PlaneAxisPointSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.design.server.PlaneAxisPointProducer))));
			this.associateOperationSponsoredFactory.registerSponsor(new com.renvonix.design.ops.DesignOperationFactory.ThreePlanePointSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.design.server.ThreePlanePointProducer))));
			this.associateOperationSponsoredFactory.registerSponsor(new com.renvonix.design.ops.DesignOperationFactory.TwoAxisPointSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.design.server.TwoAxisPointProducer))));
		}


		
		/// <summary>
		/// Converts one target. Anything that is neither IDesignSketch nor IDesignSketchXYZ becomes
		/// a session proxy with no member; the cast to IRemote throws InvalidCastException for a
		/// non-IRemote object. A sketch is narrowed through the orb when allowSketches is true and
		/// becomes null otherwise. For example, a face gives a proxy, and a sketch with false gives
		/// null.
		/// </summary>
		private object newProxyForTarget(object target, bool allowSketches)
		{
			object retValue;
			if (!(target is IDesignSketch) && !(target is com.renvonix.design.sketchXYZ.IDesignSketchXYZ))
			{
				retValue = this.session.newTargetProxy(null, (com.renvonix.net.IRemote) target);
			}
			else if (allowSketches)
			{
				retValue = this.orb.narrow((com.renvonix.net.IRemote) target);
			}
			else
			{
				retValue = null;
			}
			return retValue;
		}

		/// <summary>
		/// Builds a new Array, and this method never adds to or removes from targets. Entries that
		/// convert to null are left out, so [face, sketch, edge] with allowSketches false gives two
		/// entries, and later positions shift down. The loop has no separate advance call, so its
		/// progress relies on nextElement moving the iterator.
		/// </summary>
		private com.fenvovio.jgl.Sequence newProxiesForTargets(com.fenvovio.jgl.Sequence targets, bool allowSketches)
		{
			com.fenvovio.jgl.Sequence retValue = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.ForwardIterator iter = targets.start();
			while (!iter.atEnd())
			{
				object target = iter.nextElement();
				target = this.newProxyForTarget(target, allowSketches);
				
				if (target != null)
				{
					retValue.add(target);
				}
				
			}
			return retValue;
		}

		/// <summary>
		/// base here is System.Object, so the copy is shallow. It shares the orb, session,
		/// workspace and sponsored factory, and the registered sponsors still point at the original
		/// factory. ObjectImpl.clone is called first for its effect, and its result is discarded.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public new object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
