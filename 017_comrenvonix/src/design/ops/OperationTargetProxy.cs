/*
 * Holds a serializable reference to a design target and turns it back into a live object in a
 * workspace. The constructors reduce the target to a topology autograph or guid string where they
 * can, or keep a member-less design object itself in original. findSimpleTarget is the single
 * resolution path: it picks the workspace from the member, then takes the slave, original, guid or
 * autograph route. The typed find methods wrap it and throw a nested exception when the result is
 * missing or of the wrong kind. Resolving also refreshes the transient time stamp and may upgrade
 * the autograph to its full form.
 */
namespace com.renvonix.design.ops
{
	using System;

	[Serializable]
	public class OperationTargetProxy
	{
		/// <summary>
		/// Thrown by findAxisTarget when the resolved object is not an axis producer, null
		/// included, and by findAxis when the producer returns no axis. The message is the
		/// localized text followed by the proxy's ToString output, so it names the member part and
		/// the autograph or original.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(41)]
		public class AxisProducerUnavailableException : com.renvonix.topology.TopologyException
		{
		    public AxisProducerUnavailableException(OperationTargetProxy proxy)
		        : base(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_AXIS_NO_LONGER") + proxy, false)
		    {
		    }
			/// <summary>
			/// Public virtual clone that hides the inherited MemberwiseClone. ObjectImpl.clone is
			/// run on this first, and only the shallow field copy from base.MemberwiseClone is
			/// returned. The other nested exceptions repeat this pattern.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public new virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}

		/// <summary>
		/// Unlike its siblings this derives from ConstraintException, not TopologyException. It is
		/// thrown only by findConstraintTarget, when resolution yields null.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(41)]
		public class ConstraintTargetUnavailableException : com.renvonix.constraint.ConstraintException
		{
		    public ConstraintTargetUnavailableException(OperationTargetProxy proxy)
		        : base(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_TARGET_NO_LONGER") + proxy, false)
		    {
		    }
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public new virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}

		/// <summary>
		/// Thrown by findPlanarTarget and findPlane, and also by findPointTarget and findPoint,
		/// when the target is of the wrong kind or produces no geometry.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(41)]
		public class PlaneProducerUnavailableException : com.renvonix.topology.TopologyException
		{
		    public PlaneProducerUnavailableException(OperationTargetProxy proxy)
		        : base(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_PLANE_NO_LONGER") + proxy, false)
		    {
		    }
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public new virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}

		/// <summary>
		/// Thrown by findPrimitive and by findReferencePointUV when the resolved object does not
		/// implement the interface each of them requires.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(41)]
		public class PrimitiveUnavailableException : com.renvonix.topology.TopologyException
		{
		    public PrimitiveUnavailableException(OperationTargetProxy proxy)
		        : base(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_SKETCH_ENTITY_NO") + proxy, false)
		    {
		    }
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public new virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}

		/// <summary>
		/// Thrown by findSketch and findSketchXYZ when the resolved object is not a sketch of the
		/// requested kind.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(41)]
		public class SketchUnavailableException : com.renvonix.topology.TopologyException
		{
		    public SketchUnavailableException(OperationTargetProxy proxy)
		        : base(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_SKETCH_NO_LONGER") + proxy, false)
		    {
		    }
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public new virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}

		/// <summary>
		/// Thrown only by findTarget, which accepts any non-null result. It shares its message text
		/// with ConstraintTargetUnavailableException.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(41)]
		public class TargetUnavailableException : com.renvonix.topology.TopologyException
		{
		    public TargetUnavailableException(OperationTargetProxy proxy)
		        : base(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_TARGET_NO_LONGER") + proxy, false)
		    {
		    }
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public new virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}

		/// <summary>
		/// Thrown by every findTopologyTarget overload and by findTopologyTargetDebug when the
		/// result is not an ITopologyObject, including when it is null.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(41)]
		public class TopologyTargetUnavailableException : com.renvonix.topology.TopologyException
		{
		    public TopologyTargetUnavailableException(OperationTargetProxy proxy)
		        : base(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_TARGET_NO_LONGER") + proxy, false)
		    {
		    }
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public new virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}

		/// <summary>
		/// Thrown by findSurface whenever the target is not a DesignSurface, or its state in the
		/// workspace's design is missing or not applied.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(41)]
		public class SurfaceUnAvailableException : com.renvonix.topology.TopologyException
		{
		    public SurfaceUnAvailableException(OperationTargetProxy proxy)
		        : base(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_SURFACE_NO_LONGER") + proxy, false)
		    {
		    }
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public new virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}

		/// <summary>
		/// Member whose part or assembly supplies the workspace the target is looked up in. When it
		/// is null, the caller's workspace or the stored original is used instead.
		/// </summary>
		private IMember member;
		/// <summary>
		/// Holds either a topology autograph or guid text; isStringAGuid decides which at each use.
		/// An autograph starting with '#' is never remembered or passed to the session.
		/// </summary>
		private string topologyAutographOrGuid;
		/// <summary>
		/// Design object kept directly when the proxy has no member. A DesignSlave or MemberSlave
		/// here also has resolution, transforms, projection and cache updates delegated to it.
		/// </summary>
		private com.renvonix.net.IRemote original;
		/// <summary>
		/// Stored as given and reported by getHalfspace. It takes part in Equals and in the hash.
		/// </summary>
		private int halfspace;
		/// <summary>
		/// Nonzero only for topology that belongs to a surface or after setStateID. A positive
		/// value makes resolution search the solid body of the applied state with this ID before
		/// anything else.
		/// </summary>
		private int stateID;

		/// <summary>
		/// Changed only through setTargetRemote. Equals compares it but GetHashCode does not, and
		/// since it is not serialized it reads false after deserialization.
		/// </summary>
		[NonSerialized]
		[com.ms.vjsharp.cor.JavaFlags(130)]
		private bool targetRemote;

		/// <summary>
		/// Time stamp of the object last resolved with refreshing on. It is null when that object
		/// has no time stamp source, and it is not serialized.
		/// </summary>
		[NonSerialized]
		[com.ms.vjsharp.cor.JavaFlags(130)]
		private java.lang.Integer timeStamp;

		/// <summary>
		/// Cache of the body found for stateID. findSimpleTarget overwrites it on each surface
		/// lookup, while rememberAutograph only fills it when it is null.
		/// </summary>
		[NonSerialized]
		[com.ms.vjsharp.cor.JavaFlags(130)]
		private com.renvonix.topology.ISolidBody surfaceBody;

		/// <summary>
		/// The body the target is to be looked up in when no body is given (set by drawings for
		/// edges they rebuilt); null means the workspace's bodies.
		/// </summary>
		[NonSerialized]
		[com.ms.vjsharp.cor.JavaFlags(130)]
		private com.renvonix.topology.ISolidBody solidBody;

		/// <summary>
		/// The stored body is what the one-argument findTopologyTarget passes on. Being transient,
		/// it is lost on serialization.
		/// </summary>
		public virtual void setSolidBody(com.renvonix.topology.ISolidBody solidBody)
		{
			this.solidBody = solidBody;
		}

		public virtual com.renvonix.topology.ISolidBody getSolidBody()
		{
			return solidBody;
		}

		/// <summary>
		/// True once the string holds the topology object's full autograph.
		/// storeFullTopologyAutograph does nothing while it is set, so the upgrade methods clear it
		/// first to force a fresh store.
		/// </summary>
		private bool fullAutograph;

		/// <summary>
		/// With no member, a listed design object is kept in original rather than converted to a
		/// guid, and halfspace is 0.
		/// </summary>
		public OperationTargetProxy(object original)
			: this(null, original, 0)
		{
		}

		public OperationTargetProxy(com.renvonix.design.server.Member member, object original) : this(member, original, 0)
		{
		}

		/// <summary>
		/// Resets the serialized state and uses opcode 0, so an edge is recorded with its plain
		/// autograph rather than the opcode form.
		/// </summary>
		public OperationTargetProxy(com.renvonix.design.server.Member member, object original, int halfspace)
		{
			stateID = 0;
			fullAutograph = false;

			initializeOperationTargetProxy(member, original, halfspace, 0);
		}

		/// <summary>
		/// A nonzero nSMOpcode matters only for edges: their autograph then comes from
		/// getAutographUsingSMOpcode, and stateID stays 0 even if the edge lies on a surface.
		/// </summary>
		public OperationTargetProxy(com.renvonix.design.server.Member member, object original, int halfspace, int nSMOpcode)
		{
			stateID = 0;
			fullAutograph = false;

			initializeOperationTargetProxy(member, original, halfspace, nSMOpcode);
		}

		/// <summary>
		/// The branches are tried in order: edge with opcode, any topology object, non-empty
		/// string, then the listed design types. Input matching none of them, null included, leaves
		/// both the string and original null, so isNull reports true.
		/// </summary>
		private void initializeOperationTargetProxy(com.renvonix.design.server.Member member, object original, int halfspace, int nSMOpcode)
		{
			targetRemote = false;
			this.member = member;
			this.halfspace = halfspace;
			if (original is com.renvonix.topology.IEdge && nSMOpcode != 0)
			{
				topologyAutographOrGuid = ((com.renvonix.topology.IEdge)original).getAutographUsingSMOpcode(nSMOpcode);
				
			}
			else if (original is com.renvonix.topology.ITopologyObject)
			{
				com.renvonix.topology.ITopologyObject i = (com.renvonix.topology.ITopologyObject)original;
				// Only surface topology records its state ID, which later lets findSimpleTarget
				// and rememberAutograph look the autograph up inside that state's body.
				if (i.belongsToSurface())
				{
					stateID = i.getStateID();
				}
				topologyAutographOrGuid = i.getAutograph();
				
			}
			else if (com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.isInstanceOfString(original)
				&& com.ms.vjsharp.lang.StringImpl.length(com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(original)) > 0)
			{
				// A non-empty string is stored as given, whether it is an autograph or guid text.
				// An empty string goes on to the type checks and matches none of them.
				topologyAutographOrGuid = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(original);
			}
			else if	(original is com.renvonix.design.server.DesignAxis
				 ||  original is com.renvonix.design.server.DesignPlane
				 ||  original is com.renvonix.design.server.DesignPoint
				 ||  original is com.renvonix.design.server.DesignSurface
				 ||  original is com.renvonix.design.server.DesignSlave
				 ||  original is com.renvonix.design.server.DesignSketch
				 ||  original is com.renvonix.design.server.sketchXYZ.DesignSketchXYZ
				 ||  original is com.renvonix.engineering.server.BlockPrimitive
				 ||  original is com.renvonix.constraint.server.ReferencePointUV
				 ||  original is com.renvonix.design.server.SketchLineAxisProducer
				 ||  original is com.renvonix.design.server.EdgePlaneProducer
				 ||  original is com.renvonix.design.server.AxisAnglePlaneProducer
				 ||  original is com.renvonix.design.server.TangentPlaneProducer
				 ||  original is com.renvonix.design.server.CatalogFeaturePlaneProducer
				 ||  original is com.renvonix.design.server.MemberSlave)
			 {
					// Without a member the object itself is kept. With a member it is swapped for
					// the guid the member's workspace knows for it, original stays null, and a
					// null guid leaves the string null.
					if (member == null)
					{
						this.original = (com.renvonix.net.IRemote)original;
						
					}
					else
					{
						IDesignWorkspace workspace = findSuitableWorkspace(member, null, null);
						com.renvonix.utils.Guid guid = workspace.findGuidForRemote((com.renvonix.net.IRemote)original, true);
						topologyAutographOrGuid = (guid != null ? guid.ToString() : null);
					}
			 }
		}

		/// <summary>
		/// Rebuilds only member-less proxies under a non-identity transform. Listed design types
		/// are transformed by their own copyTransform and wrapped in a new one-argument proxy with
		/// halfspace 0, and a sketchXYZ gives null. Everything else, including any proxy with a
		/// member or the identity transform, returns this unchanged.
		/// </summary>
		public virtual OperationTargetProxy copyTransform(com.renvonix.geometry.TransformXYZ transform)
		{
			OperationTargetProxy i;
			if (!transform.isIdentity() && member == null)
			{
				if (original is com.renvonix.design.server.DesignAxis)
				{
					i = new OperationTargetProxy(((com.renvonix.design.server.DesignAxis)original).copyTransform(transform));
					
				}
				else if (original is com.renvonix.design.server.DesignPlane)
				{
					i = new OperationTargetProxy(((com.renvonix.design.server.DesignPlane)original).copyTransform(transform));
					
				}
				else if (original is com.renvonix.design.server.DesignPoint)
				{
					i = new OperationTargetProxy(((com.renvonix.design.server.DesignPoint)original).copyTransform(transform));
					
				}
				else if (original is com.renvonix.design.server.DesignSlave)
				{
					i = new OperationTargetProxy(((com.renvonix.design.server.DesignSlave)original).copyTransform(transform));
					
				}
				else if (original is com.renvonix.design.server.DesignSketch)
				{
					i = new OperationTargetProxy(((com.renvonix.design.server.DesignSketch)original).copyTransform(transform));
					
				}
				else if (original is com.renvonix.design.server.sketchXYZ.DesignSketchXYZ)
				{
					i = null;
					
				}
				else
				{
					i = this;
					
				}
			}
			else
			{
				i = this;
			}
			
			return i;
		}

		/// <summary>
		/// Two proxies are equal when member, the autograph or guid string, original, halfspace and
		/// targetRemote all match. Object fields match when both are null, the same reference, or
		/// equal by Equals; strings are compared by value. stateID, fullAutograph and the transient
		/// caches are ignored.
		/// </summary>
		public override bool Equals(object @object)
		{
			bool b;
			if (!(@object is OperationTargetProxy))
			{
				b = false;
				
			}
			else
			{
				OperationTargetProxy operationTargetProxy = (OperationTargetProxy)@object;
				if (member != operationTargetProxy.member && (member == null || !member.Equals(operationTargetProxy.member)) || (topologyAutographOrGuid != operationTargetProxy.topologyAutographOrGuid && (topologyAutographOrGuid == null || !com.ms.vjsharp.lang.StringImpl.equals(topologyAutographOrGuid, operationTargetProxy.topologyAutographOrGuid))) || (original != operationTargetProxy.original && (original == null || !original.Equals(operationTargetProxy.original)) || (halfspace != operationTargetProxy.halfspace || targetRemote != operationTargetProxy.targetRemote)))
				{
					b = false;
					
				}
				else
				{
					b = true;
				}
				
			}
			return b;
		}

		/// <summary>
		/// Uses the default findSimpleTarget, so the time stamp is refreshed and no body or
		/// configuration is forced. A null result also ends in the exception.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual com.renvonix.geometry.IRemoteAxisProducerXYZ findAxisTarget(IDesignWorkspace workspace)
		{
			com.renvonix.net.IRemote remote = findSimpleTarget(workspace);
			com.renvonix.geometry.IRemoteAxisProducerXYZ remoteAxisProducerXYZ;
			if (remote is com.renvonix.geometry.IRemoteAxisProducerXYZ)
			{
				remoteAxisProducerXYZ = (com.renvonix.geometry.IRemoteAxisProducerXYZ)remote;
				
			}
			else
			{
				throw new OperationTargetProxy.AxisProducerUnavailableException(this);
			}
			return remoteAxisProducerXYZ;
		}

		/// <summary>
		/// The producer's axis is mapped through getTransform, so a target inside a member comes
		/// back in the caller's coordinates.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual com.renvonix.geometry.AxisXYZ findAxis(IDesignWorkspace workspace)
		{
			com.renvonix.geometry.IRemoteAxisProducerXYZ remoteAxisProducerXYZ = findAxisTarget(workspace);
			com.renvonix.geometry.AxisXYZ axisXYZ = remoteAxisProducerXYZ.getAxis();
			com.renvonix.geometry.AxisXYZ axisXYZ2;
			if (axisXYZ != null)
			{
				axisXYZ2 = getTransform().transform(axisXYZ);
				
			}
			else
			{
			    throw new AxisProducerUnavailableException(this);
			}
			return axisXYZ2;
		}

		/// <summary>
		/// assemblyConfigId is used as the design configuration, no body is given, and the caller
		/// decides whether the time stamp is refreshed. Any non-null object is accepted whatever
		/// its type.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/constraint/ConstraintException;")]
		public virtual object findConstraintTarget(IDesignWorkspace workspace, java.lang.Integer assemblyConfigId, bool refreshProxyTimeStamp)
		{
			com.renvonix.net.IRemote remote = findSimpleTarget(workspace, null, true, assemblyConfigId, refreshProxyTimeStamp);
			if (remote == null)
			{
				throw new OperationTargetProxy.ConstraintTargetUnavailableException(this);
			}
			return remote;
		}

		/// <summary>
		/// Requires a plane producer; any other result, null included, throws.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual com.renvonix.geometry.IRemotePlaneProducerXYZ findPlanarTarget(IDesignWorkspace workspace)
		{
			com.renvonix.net.IRemote remote = findSimpleTarget(workspace);
			com.renvonix.geometry.IRemotePlaneProducerXYZ remotePlaneProducerXYZ;
			if (remote is com.renvonix.geometry.IRemotePlaneProducerXYZ)
			{
				remotePlaneProducerXYZ = (com.renvonix.geometry.IRemotePlaneProducerXYZ)remote;
				
			}
			else
			{
				throw new OperationTargetProxy.PlaneProducerUnavailableException(this);
			}
			return remotePlaneProducerXYZ;
		}

		/// <summary>
		/// The plane is moved through getTransform, the same way findAxis maps its axis.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual com.renvonix.geometry.PlaneXYZ findPlane(IDesignWorkspace workspace)
		{
			com.renvonix.geometry.IRemotePlaneProducerXYZ remotePlaneProducerXYZ = findPlanarTarget(workspace);
			com.renvonix.geometry.PlaneXYZ planeXYZ = remotePlaneProducerXYZ.getPlane();
			com.renvonix.geometry.PlaneXYZ planeXYZ2;
			if (planeXYZ != null)
			{
				planeXYZ2 = getTransform().transform(planeXYZ);
				
			}
			else
			{
				throw new OperationTargetProxy.PlaneProducerUnavailableException(this);
			}
			return planeXYZ2;
		}

		/// <summary>
		/// Requires a point producer; any other result, null included, throws.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual com.renvonix.geometry.IRemotePointProducerXYZ findPointTarget(IDesignWorkspace workspace)
		{
			com.renvonix.net.IRemote remote = findSimpleTarget(workspace);
			com.renvonix.geometry.IRemotePointProducerXYZ remotePointProducerXYZ;
			if (remote is com.renvonix.geometry.IRemotePointProducerXYZ)
			{
				remotePointProducerXYZ = (com.renvonix.geometry.IRemotePointProducerXYZ)remote;
				
			}
			else
			{
			    throw new PlaneProducerUnavailableException(this);
			}
			return remotePointProducerXYZ;
		}

		/// <summary>
		/// The point is moved through getTransform before it is returned.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual com.renvonix.geometry.PointXYZ findPoint(IDesignWorkspace workspace)
		{
			com.renvonix.geometry.IRemotePointProducerXYZ remotePointProducerXYZ = findPointTarget(workspace);
			com.renvonix.geometry.PointXYZ pointXYZ = remotePointProducerXYZ.getPoint();
			com.renvonix.geometry.PointXYZ pointXYZ2;
			if (pointXYZ != null)
			{
				pointXYZ2 = getTransform().transform(pointXYZ);
				
			}
			else
			{
				throw new OperationTargetProxy.PlaneProducerUnavailableException(this);
			}
			return pointXYZ2;
		}

		/// <summary>
		/// The state is looked up in the design owned by the workspace passed in, not in any member
		/// workspace findSimpleTarget may have switched to. The surface is returned only when that
		/// state exists and is applied.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual IDesignSurface findSurface(IDesignWorkspace workspace)
		{
			com.renvonix.net.IRemote remote = findSimpleTarget(workspace);
			com.renvonix.design.server.DesignSurface designSurface;
			IDesignState designState;
			IDesignSurface designSurface2;
			if (remote is com.renvonix.design.server.DesignSurface)
			{
				designSurface = (com.renvonix.design.server.DesignSurface)remote;
				designState = workspace.getOwnedDesign().findDesignSurfaceState(designSurface);
				if (designState != null && designState.isApplied())
				{
					designSurface2 = designSurface;
					
					return designSurface2;
				}
			}
			throw new OperationTargetProxy.SurfaceUnAvailableException(this);
		}

		/// <summary>
		/// Accepts any resolved object that implements IBlockPrimitive.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual com.renvonix.engineering.IBlockPrimitive findPrimitive(IDesignWorkspace workspace)
		{
			com.renvonix.net.IRemote remote = findSimpleTarget(workspace);
			com.renvonix.engineering.IBlockPrimitive blockPrimitive;
			if (remote is com.renvonix.engineering.IBlockPrimitive)
			{
				blockPrimitive = (com.renvonix.engineering.IBlockPrimitive)remote;
				
			}
			else
			{
				throw new OperationTargetProxy.PrimitiveUnavailableException(this);
			}
			return blockPrimitive;
		}

		/// <summary>
		/// Accepts any resolved object that implements IReferencePointUV.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual com.renvonix.constraint.IReferencePointUV findReferencePointUV(IDesignWorkspace workspace)
		{
			com.renvonix.net.IRemote remote = findSimpleTarget(workspace);
			com.renvonix.constraint.IReferencePointUV referencePointUV;
			if (remote is com.renvonix.constraint.IReferencePointUV)
			{
				referencePointUV = (com.renvonix.constraint.IReferencePointUV)remote;
				
			}
			else
			{
			    throw new PrimitiveUnavailableException(this);
			}
			return referencePointUV;
		}

		/// <summary>
		/// Defaults to not using the cached identifier.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual com.fenvovio.jgl.Sequence findProjectionTarget(object source)
		{
			return findProjectionTarget(source, false);
		}

		/// <summary>
		/// Only a MemberSlave original can supply a projection target. Every other proxy gets null
		/// rather than an exception.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual com.fenvovio.jgl.Sequence findProjectionTarget(object source, bool useCachedIdentifier)
		{
			com.fenvovio.jgl.Sequence sequence;
			if (original is com.renvonix.design.server.MemberSlave)
			{
				sequence = ((com.renvonix.design.server.MemberSlave)original).getProjectionTarget(source, useCachedIdentifier);
				
			}
			else
			{
				sequence = null;
			}
			return sequence;
		}

		/// <summary>
		/// Default chain: no body, remember true, no configuration, refresh the time stamp, no
		/// override member. Each shorter overload fills the missing arguments with these values.
		/// </summary>
		public virtual com.renvonix.net.IRemote findSimpleTarget(IDesignWorkspace workspace)
		{
			return findSimpleTarget(workspace, null, true, null, true, null);
		}

		public virtual com.renvonix.net.IRemote findSimpleTarget(IDesignWorkspace workspace, com.renvonix.topology.ISolidBody body)
		{
			return findSimpleTarget(workspace, body, true, null, true, null);
		}

		public virtual com.renvonix.net.IRemote findSimpleTarget(IDesignWorkspace workspace, com.renvonix.topology.ISolidBody body, bool remember)
		{
			return findSimpleTarget(workspace, body, remember, null, true, null);
		}

		public virtual com.renvonix.net.IRemote findSimpleTarget(IDesignWorkspace workspace, com.renvonix.topology.ISolidBody body, bool remember, java.lang.Integer designConfigId)
		{
			return findSimpleTarget(workspace, body, remember, designConfigId, true, null);
		}

		public virtual com.renvonix.net.IRemote findSimpleTarget(IDesignWorkspace workspace, com.renvonix.topology.ISolidBody body, bool remember, java.lang.Integer designConfigId, bool refreshProxyTimeStamp)
		{
			return findSimpleTarget(workspace, body, remember, designConfigId, refreshProxyTimeStamp, null);
		}

		/// <summary>
		/// Returns null when nothing is found and never throws for a missing target. Callers such
		/// as findTarget turn null into an exception.
		/// </summary>
		public virtual com.renvonix.net.IRemote findSimpleTarget(IDesignWorkspace workspace, com.renvonix.topology.ISolidBody body, bool remember, java.lang.Integer designConfigId, bool refreshProxyTimeStamp, com.renvonix.design.server.DesignMember overrideMember)
		{
			com.renvonix.net.IRemote remote;
			// A slave resolves before any workspace is chosen, so member, body and configuration
			// are ignored for it.
			if (original is com.renvonix.design.server.DesignSlave)
			{
				remote = ((com.renvonix.design.server.DesignSlave)original).getTarget();
				if (refreshProxyTimeStamp)
				{
					setTimeStamp(remote);
				}
				return remote;
			}
			// Receives the configuration ID that findSuitableWorkspace takes from the member's
			// part or assembly, or designConfigId when there is no member. Its first element later
			// picks the configuration.
			com.fenvovio.jgl.Sequence sequence = new com.fenvovio.jgl.Array();
			// overrideMember replaces the stored member only for choosing the workspace; the later
			// member checks still use the stored field.
			IDesignWorkspace designWorkspace = findSuitableWorkspace((overrideMember == null) ? member : overrideMember, designConfigId, sequence);
			// The member's workspace takes priority, and the caller's workspace is only the
			// fallback.
			workspace = ((designWorkspace == null) ? workspace : designWorkspace);
			// With no workspace at all, original is returned even when it is null.
			if (workspace == null)
			{
				if (refreshProxyTimeStamp)
				{
					setTimeStamp(original);
				}
				return original;
			}
			else
			{
				// A member-less proxy that holds an object returns it directly, so its string is
				// only consulted when original is null.
				if (member == null && original != null)
				{
					if (refreshProxyTimeStamp)
					{
						setTimeStamp(original);
					}
					return original;
				}
				// Guid text is resolved as a remote object, and the result is returned as is, null
				// included, with no fallback to autograph lookup.
				com.renvonix.utils.Guid guid = (!isStringAGuid(topologyAutographOrGuid)) ? null : new com.renvonix.utils.Guid(topologyAutographOrGuid);
				if (guid != null)
				{
					// The workspace must be an EngineeringWorkspace here, or the cast throws.
					// Loading the full workspace before the lookup makes objects outside the
					// loaded part reachable by guid.
					com.renvonix.design.server.DesignSession designSession = (com.renvonix.design.server.DesignSession)((com.renvonix.engineering.server.EngineeringWorkspace)workspace).getEngineeringSession();
					if (designSession != null)
					{
						designSession.loadFullWorkspaceInternal();
						workspace = designSession.getWorkspace();
					}
					com.renvonix.net.IRemote remote2 = workspace.findRemoteObject(guid);
					if (remote2 != null)
					{
						if (refreshProxyTimeStamp)
						{
							setTimeStamp(remote2);
						}
					}
					remote = remote2;
					return remote;
				}
				com.renvonix.topology.ITopologyObject topologyObject = null;
				// Surface path: load the full workspace, find the body of the applied state with
				// this ID, and look the autograph up inside that body only.
				if (stateID > 0)
				{
					com.renvonix.design.server.DesignSession designSession2 = (com.renvonix.design.server.DesignSession)((com.renvonix.engineering.server.EngineeringWorkspace)workspace).getEngineeringSession();
					if (designSession2 != null)
					{
						designSession2.loadFullWorkspaceInternal();
						workspace = designSession2.getWorkspace();
					}
					surfaceBody = getSolidBodyOfStateID(workspace, stateID, sequence);
					if (surfaceBody != null)
					{
						topologyObject = ((com.renvonix.design.server.DesignWorkspace)workspace).getTopologyContext().findEntityFromBody(topologyAutographOrGuid, surfaceBody);
					}
				}
				// General lookup: the configuration is the first collected ID, or null when none
				// was collected, and body may be null. Example: a member whose part lookup adds
				// configuration 3 leads to findTopologyObject(autograph, 3, body).
				if (topologyObject == null)
				{
					java.lang.Integer configurationId = null;
					if (sequence.size() > 0)
					{
						configurationId = (java.lang.Integer)sequence.at(0);
					}
					topologyObject = workspace.findTopologyObject(topologyAutographOrGuid, configurationId, body);
				}
				// Only when no body was given: a proxy with a member upgrades its string to the
				// full autograph once. A member-less one registers a non-'#' autograph with the
				// design session.
				if (topologyObject != null && body == null)
				{
				    if (member != null)
				    {
				        storeFullTopologyAutograph(topologyObject);
				    }
				    else if (topologyAutographOrGuid[0] != '#')
				    {
				        // The workspace is narrowed through the Orb singleton and cast to
				        // DesignWorkspace before its session is asked for.
				        com.renvonix.design.server.DesignWorkspace designWorkspace2 = (com.renvonix.design.server.DesignWorkspace)com.renvonix.net.Orb.getSingleton().narrow(workspace);
				        com.renvonix.engineering.server.EngineeringSession engineeringSession = designWorkspace2.getEngineeringSession();
				        if (engineeringSession is com.renvonix.design.server.DesignSession)
				        {
				            ((com.renvonix.design.server.DesignSession)engineeringSession).rememberAutographInternal(this);
				        }
				    }
	    			
				}
				// On a miss the time stamp is left as it was, so it can describe an earlier
				// successful lookup.
				if (topologyObject != null)
				{
					if (refreshProxyTimeStamp)
					{
						setTimeStamp(topologyObject);
					}
				}
				remote = topologyObject;
				return remote;
			}
		}

		/// <summary>
		/// Reports whether the string already holds the full autograph stored by
		/// storeFullTopologyAutograph.
		/// </summary>
		public virtual bool hasFullAutograph()
		{
			return fullAutograph;
		}

		/// <summary>
		/// Remembers the autograph without naming a body.
		/// </summary>
		public virtual void rememberAutograph(com.renvonix.design.server.DesignWorkspace workspace)
		{
			rememberAutograph(workspace, null);
		}

		/// <summary>
		/// Replaces the string with whatever the found topology object's rememberAutograph returns.
		/// For a surface target the cached surfaceBody is reused, or derived with an empty
		/// configuration holder. Null strings and '#' autographs are skipped, and if nothing is
		/// found the string is unchanged.
		/// </summary>
		public virtual void rememberAutograph(com.renvonix.design.server.DesignWorkspace workspace, com.renvonix.topology.ISolidBody rememberInBody)
		{
			com.renvonix.topology.ITopologyObject topologyObject = null;
			if (stateID > 0)
			{
				if (surfaceBody == null)
				{
					surfaceBody = getSolidBodyOfStateID(workspace, stateID, null);
				}
				if (surfaceBody != null && topologyAutographOrGuid != null && topologyAutographOrGuid[0] != '#')
				{
					topologyObject = workspace.getTopologyContext().findEntityFromBody(topologyAutographOrGuid, surfaceBody);
				}
			}
			else if (topologyAutographOrGuid != null && topologyAutographOrGuid[0] != '#')
			{
				topologyObject = workspace.findTopologyObject(topologyAutographOrGuid, rememberInBody);
			}
			if (topologyObject != null)
			{
				topologyAutographOrGuid = topologyObject.rememberAutograph(rememberInBody);
			}
		}

		/// <summary>
		/// Looks the current string up in the given body and stores its full autograph. Nothing
		/// changes if fullAutograph is already set or the lookup finds nothing.
		/// </summary>
		public virtual void storeFullTopologyAutograph(IDesignWorkspace workspace, com.renvonix.topology.ISolidBody rememberInBody)
		{
			com.renvonix.topology.ITopologyObject topology = workspace.findTopologyObject(topologyAutographOrGuid, rememberInBody);
			storeFullTopologyAutograph(topology);
		}

		/// <summary>
		/// Accepts any resolved IDesignSketch.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual IDesignSketch findSketch(IDesignWorkspace workspace)
		{
			com.renvonix.net.IRemote remote = findSimpleTarget(workspace);
			IDesignSketch designSketch;
			if (remote is IDesignSketch)
			{
				designSketch = (IDesignSketch)remote;
				
			}
			else
			{
				throw new OperationTargetProxy.SketchUnavailableException(this);
			}
			return designSketch;
		}

		/// <summary>
		/// Accepts any resolved IDesignSketchXYZ.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual com.renvonix.design.sketchXYZ.IDesignSketchXYZ findSketchXYZ(IDesignWorkspace workspace)
		{
			com.renvonix.net.IRemote remote = findSimpleTarget(workspace);
			com.renvonix.design.sketchXYZ.IDesignSketchXYZ designSketchXYZ;
			if (remote is com.renvonix.design.sketchXYZ.IDesignSketchXYZ)
			{
				designSketchXYZ = (com.renvonix.design.sketchXYZ.IDesignSketchXYZ)remote;
			}
			else
			{
				throw new OperationTargetProxy.SketchUnavailableException(this);
			}
			return designSketchXYZ;
		}

		/// <summary>
		/// The only typed finder with no type test: any non-null object is returned.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual object findTarget(IDesignWorkspace workspace)
		{
			com.renvonix.net.IRemote remote = findSimpleTarget(workspace);
			object target;
			if (remote != null)
			{
				target = remote;
			}
			else
			{
				throw new OperationTargetProxy.TargetUnavailableException(this);
			}
			return target;
		}

		/// <summary>
		/// Passes the stored solidBody, so once setSolidBody has set a body, resolution skips the
		/// autograph upgrade and session remembering, which happen only when no body is given.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual com.renvonix.topology.ITopologyObject findTopologyTarget(IDesignWorkspace workspace)
		{
			return findTopologyTarget(workspace, solidBody);
		}

		/// <summary>
		/// Lets the caller fix the configuration and override the member used to choose the
		/// workspace.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual com.renvonix.topology.ITopologyObject findTopologyTarget(IDesignWorkspace workspace, com.renvonix.topology.ISolidBody body, java.lang.Integer designConfigurationId, com.renvonix.design.server.DesignMember overrideMember)
		{
			com.renvonix.net.IRemote remote = findSimpleTarget(workspace, body, true, designConfigurationId, true, overrideMember);
			com.renvonix.topology.ITopologyObject topologyObject;
			if (remote is com.renvonix.topology.ITopologyObject)
			{
				topologyObject = (com.renvonix.topology.ITopologyObject)remote;
				
			}
			else
			{
			    throw new TopologyTargetUnavailableException(this);
			}
			return topologyObject;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual com.renvonix.topology.ITopologyObject findTopologyTarget(IDesignWorkspace workspace, com.renvonix.topology.ISolidBody body)
		{
			com.renvonix.net.IRemote remote = findSimpleTarget(workspace, body);
			com.renvonix.topology.ITopologyObject topologyObject;
			if (remote is com.renvonix.topology.ITopologyObject)
			{
				topologyObject = (com.renvonix.topology.ITopologyObject)remote;
				
			}
			else
			{
			    throw new TopologyTargetUnavailableException(this);
			}
			return topologyObject;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual com.renvonix.topology.ITopologyObject findTopologyTargetDebug(IDesignWorkspace workspace, com.renvonix.topology.ISolidBody body)
		{
			com.renvonix.net.IRemote remote = findSimpleTarget(workspace, body, false);
			com.renvonix.topology.ITopologyObject topologyObject;
			if (remote is com.renvonix.topology.ITopologyObject)
			{
				topologyObject = (com.renvonix.topology.ITopologyObject)remote;
				
			}
			else
			{
			    throw new TopologyTargetUnavailableException(this);
			}
			return topologyObject;
		}

		public virtual int getHalfspace()
		{
			return halfspace;
		}

		/// <summary>
		/// Returns the directly held object, which is null for proxies reduced to a string.
		/// </summary>
		public virtual com.renvonix.net.IRemote getProxyOriginal()
		{
			return original;
		}

		/// <summary>
		/// Replaces original without touching the string. Both take part in Equals and GetHashCode,
		/// so a proxy used as a key in a hashed collection must not be changed in place.
		/// </summary>
		public virtual void setProxyOriginal(com.renvonix.net.IRemote targetOriginal)
		{
			original = targetOriginal;
		}

		public virtual int getStateID()
		{
			return stateID;
		}

		/// <summary>
		/// A positive value switches resolution to the surface-body path; zero or a negative value
		/// disables it.
		/// </summary>
		public virtual void setStateID(int stateID)
		{
			this.stateID = stateID;
		}

		/// <summary>
		/// Returns null unless the stored member is a DesignMember.
		/// </summary>
		public virtual com.renvonix.design.server.DesignMember getMemberLocal()
		{
			return (com.renvonix.design.server.DesignMember)getMemberLocal(false);
		}

		/// <summary>
		/// With returnAny the stored member is cast to Member, so a member of another type throws.
		/// Without it, anything but a DesignMember gives null.
		/// </summary>
		public virtual com.renvonix.design.server.Member getMemberLocal(bool returnAny)
		{
			com.renvonix.design.server.Member member;
			if (returnAny)
			{
				member = (com.renvonix.design.server.Member)this.member;
				
			}
			else
			{
				member = ((!(this.member is com.renvonix.design.server.DesignMember)) ? null : ((com.renvonix.design.server.Member)this.member));
			}
			return member;
		}

		/// <summary>
		/// Interface-level variant: with returnAny false, members that are not IDesignMember, such
		/// as sub-assembly members, give null.
		/// </summary>
		public virtual IMember getMember(bool returnAny)
		{
			IMember member;
			if (returnAny)
			{
				member = this.member;
				
			}
			else
			{
				member = ((!(this.member is IDesignMember)) ? null : this.member);
			}
			return member;
		}

		public virtual IDesignMember getMemberOriginal()
		{
			return (IDesignMember)getMemberOriginal(false);
		}

		/// <summary>
		/// Falls back to the slave's member when the proxy has none. The flag decides whether a
		/// non-design member may be returned.
		/// </summary>
		public virtual IMember getMemberOriginal(bool returnSubAssemblyMember)
		{
			IMember member;
			if (this.member != null)
			{
				if (!returnSubAssemblyMember)
				{
					member = ((!(this.member is IDesignMember)) ? null : this.member);
					
				}
				else
				{
					member = this.member;
				}
			}
			else if (original is com.renvonix.design.server.DesignSlave)
			{
				member = ((com.renvonix.design.server.DesignSlave)original).getMember(returnSubAssemblyMember);
				
			}
			else
			{
				member = null;
			}
			return member;
		}

		/// <summary>
		/// Returns a fresh Integer with the same value. It stays null until a lookup with
		/// refreshing on resolves something, including after deserialization.
		/// </summary>
		public virtual java.lang.Integer getTimeStamp()
		{
			java.lang.Integer integer;
			if (timeStamp != null)
			{
				integer = new java.lang.Integer(timeStamp.intValue());
				
			}
			else
			{
				integer = null;
			}
			return integer;
		}

		/// <summary>
		/// A slave's own transform wins. A member gives its transform only while it has an
		/// inclusion and null otherwise, and a member-less proxy gives the identity.
		/// </summary>
		public virtual com.renvonix.geometry.TransformXYZ getTransform()
		{
			com.renvonix.geometry.TransformXYZ result;
			if (original is com.renvonix.design.server.DesignSlave)
			{
				result = ((com.renvonix.design.server.DesignSlave)original).getTransform();
				
			}
			else if (member != null)
			{
				result = ((member.getInclusion() == null) ? null : member.getTransform());
				
			}
			else
			{
				result = com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;
			}
			return result;
		}

		/// <summary>
		/// Returns the string when one is set, even if original is also set, for example after
		/// setProxiedTarget.
		/// </summary>
		public virtual object getProxiedTarget()
		{
			object target;
			if (topologyAutographOrGuid != null)
			{
				target = topologyAutographOrGuid;
				
			}
			else
			{
				target = original;
			}
			return target;
		}

		/// <summary>
		/// True for any non-null string that does not parse as a guid, so short text always counts
		/// as an autograph.
		/// </summary>
		public virtual bool hasTopologyAutoGraph()
		{
			return topologyAutographOrGuid != null && !isStringAGuid(topologyAutographOrGuid);
		}

		public virtual bool hasGuid()
		{
			return isStringAGuid(topologyAutographOrGuid);
		}

		/// <summary>
		/// Strings shorter than 36 characters are rejected without parsing. Longer ones count as
		/// guids exactly when the Guid constructor does not throw; a thrown exception is passed to
		/// ThrowableWrapper.wrapThrowable and gives false.
		/// </summary>
		public virtual bool isStringAGuid(string inputString)
		{
			if (inputString == null || com.ms.vjsharp.lang.StringImpl.length(inputString) < 36)
			{
				return false;
			}
			com.renvonix.utils.Guid guid = null;
			try
			{
			    guid = new com.renvonix.utils.Guid(inputString);
			}
			catch (Exception e)
			{
			    com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				return false;
			}
			bool result;
			if (guid == null)
			{
				result = false;
				
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Both proxies first try to upgrade their strings to full autographs, so a short and a
		/// full autograph of the same entity can then compare equal. This changes the state of both
		/// proxies.
		/// </summary>
		public virtual bool isSameAs(object @object)
		{
			bool same;
			if (!(@object is OperationTargetProxy))
			{
				same = false;
				
			}
			else
			{
				OperationTargetProxy operationTargetProxy = (OperationTargetProxy)@object;
				upgradeAutoGraph();
				operationTargetProxy.upgradeAutoGraph();
				same = Equals(operationTargetProxy);
			}
			return same;
		}

		public virtual bool isTargetRemote()
		{
			return targetRemote;
		}

		/// <summary>
		/// Sums the member hash, the string hash, the original hash and halfspace, with int
		/// overflow wrapping. targetRemote, which Equals compares, is left out, so proxies
		/// differing only in it share a hash.
		/// </summary>
		public override int GetHashCode()
		{
			int memberHash;
			if (member != null)
			{
				IMember member = this.member;
				// A string value is hashed by its content through StringImpl; anything else is
				// hashed by ObjectImpl.hashCode.
				memberHash = ((!(member is string)) ? com.ms.vjsharp.lang.ObjectImpl.hashCode(member) : com.ms.vjsharp.lang.StringImpl.hashCode((string)(object)member));
				
			}
			else
			{
				memberHash = 0;
			}
			int s = memberHash + ((topologyAutographOrGuid == null) ? 0 : com.ms.vjsharp.lang.StringImpl.hashCode(topologyAutographOrGuid));
			int originalHash;
			if (original != null)
			{
				com.renvonix.net.IRemote remote = original;
				originalHash = ((!(remote is string)) ? com.ms.vjsharp.lang.ObjectImpl.hashCode(remote) : com.ms.vjsharp.lang.StringImpl.hashCode((string)(object)remote));
				
			}
			else
			{
				originalHash = 0;
			}
			return s + originalHash + halfspace;
		}

		/// <summary>
		/// True only when neither a string nor an object is held, as after construction from null
		/// or an empty string.
		/// </summary>
		public virtual bool isNull()
		{
			return topologyAutographOrGuid == null && original == null;
		}

		/// <summary>
		/// True for any string held without a member, guid text included.
		/// </summary>
		public virtual bool isProxyForLocalTopology()
		{
			bool result;
			if (topologyAutographOrGuid != null && member == null)
			{
				result = true;
				
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Checks structure only, without resolving: the proxy is invalid when empty, when a
		/// member-less slave has no master, or when the member has no inclusion.
		/// </summary>
		public virtual bool isValid()
		{
			bool result;
			if (topologyAutographOrGuid == null && original == null)
			{
				result = false;
				
			}
			else
			{
				if (member == null)
				{
					if (original is com.renvonix.design.server.DesignSlave && ((com.renvonix.design.server.DesignSlave)original).getMaster() == null)
					{
						result = false;
						
						return result;
					}
				}
				else if (member.getInclusion() == null)
				{
					result = false;
					
					return result;
				}
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Like copyTransform but with no identity short-circuit: every member-less listed design
		/// object is mirrored into a new one-argument proxy with halfspace 0.
		/// </summary>
		public virtual OperationTargetProxy mirror(com.renvonix.geometry.PlaneXYZ mirrorPlane)
		{
			OperationTargetProxy result;
			if (member == null)
			{
				if (original is com.renvonix.design.server.DesignAxis)
				{
					result = new OperationTargetProxy(((com.renvonix.design.server.DesignAxis)original).mirror(mirrorPlane));
					
				}
				else if (original is com.renvonix.design.server.DesignPlane)
				{
					result = new OperationTargetProxy(((com.renvonix.design.server.DesignPlane)original).mirror(mirrorPlane));
					
				}
				else if (original is com.renvonix.design.server.DesignPoint)
				{
					result = new OperationTargetProxy(((com.renvonix.design.server.DesignPoint)original).mirror(mirrorPlane));
					
				}
				else if (original is com.renvonix.design.server.DesignSlave)
				{
					result = new OperationTargetProxy(((com.renvonix.design.server.DesignSlave)original).mirror(mirrorPlane));
					
				}
				else if (original is com.renvonix.design.server.DesignSketch)
				{
					result = new OperationTargetProxy(((com.renvonix.design.server.DesignSketch)original).mirror(mirrorPlane));
					
				}
				else if (original is com.renvonix.design.server.sketchXYZ.DesignSketchXYZ)
				{
					result = null;
				}
				else
				{
					result = this;
				}
			}
			else
			{
				result = this;
			}
			return result;
		}

		/// <summary>
		/// Replaces both references with their Orb-narrowed forms. member is cast to IDesignMember,
		/// so a narrowed member of another kind throws here.
		/// </summary>
		public virtual void narrowSelf()
		{
			com.renvonix.net.Orb singleton = com.renvonix.net.Orb.getSingleton();
			member = (IDesignMember)singleton.narrow(member);
			original = singleton.narrow(original);
		}

		/// <summary>
		/// Changes a value used by Equals and GetHashCode.
		/// </summary>
		public virtual void setHalfspace(int newHalfspace)
		{
			halfspace = newHalfspace;
		}

		/// <summary>
		/// A string goes into the autograph field and anything else into original, cast to IRemote.
		/// The other field is left alone, so a proxy can hold both.
		/// </summary>
		public virtual void setProxiedTarget(object newObject)
		{
			if (com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.isInstanceOfString(newObject))
			{
				topologyAutographOrGuid = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(newObject);
				
			}
			else
			{
				original = (com.renvonix.net.IRemote)newObject;
			}
		}

		public virtual void setTargetRemote(bool flag)
		{
			targetRemote = flag;
		}

		/// <summary>
		/// Passes the raw string to the workspace, even when it is null.
		/// </summary>
		public virtual string translateProxyString(IDesignWorkspace workspace)
		{
			return workspace.translateProxyString(topologyAutographOrGuid);
		}

		/// <summary>
		/// Used in every nested exception message. It starts from ObjectImpl.jloToString, adds the
		/// member's part name when it can be read, and then adds one line for the string or for the
		/// kind of original.
		/// </summary>
		public override string ToString()
		{
		    string text = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			try
			{
				IDesignPart designPart = (member == null) ? null : ((IDesignMember)member).getPart();
				if (designPart != null)
				{
					text = text + "\n     member.getPart().getName() = " + designPart.getName();
					
				}
			}
			catch (Exception e)
			{
			    // A member that cannot be dereferenced as an IDesignMember still produces text
			    // instead of breaking the exception message being built.
			    com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
			    text = text + "\n     Exception de-referencing member = " + member;
			}
			string result;
			if (topologyAutographOrGuid != null)
			{
				result = text + "\n     topologyAutographOrGuid = " + topologyAutographOrGuid;
				
			}
			else if (original is com.renvonix.utils.INameHolder)
			{
				result = text + "\n     original instanceof INameHolder = " + ((com.renvonix.utils.INameHolder)original).getName();
				
			}
			else if (original is com.renvonix.design.server.DesignSlave)
			{
				result = text + "\n     original instance of DesignSlave = " + ((com.renvonix.design.server.DesignSlave)original).ToString();
				
			}
			else if (original is com.renvonix.design.server.MemberSlave)
			{
				com.renvonix.design.server.MemberSlave memberSlave = (com.renvonix.design.server.MemberSlave)original;
				string slaveText = "original = MemberSlave ; slave.Guid = ";
				if (memberSlave.getGuid() != null)
				{
					slaveText += memberSlave.getGuid().ToString();
					
				}
				else
				{
					slaveText = slaveText + " null; ";
				}
				slaveText += " ; slave.projectedObjectIdentifier = ";
				slaveText += memberSlave.getProjectedObjectIdentifier();
				result = text + "\n     " + slaveText;
				
			}
			else
			{
				result = text + "\n     Unexpected original = " + original;
			}
			return result;
		}

		/// <summary>
		/// Only slaves keep a cache, so this does nothing for other originals.
		/// </summary>
		public virtual void updateCache()
		{
			if (original is com.renvonix.design.server.DesignSlave)
			{
				((com.renvonix.design.server.DesignSlave)original).updateCache();
			}
		}

		/// <summary>
		/// The workspace comes from a design member's own owner when it has an override, or else
		/// from its part's owner. Members that are not design members, or that have no part, leave
		/// the proxy unchanged.
		/// </summary>
		public virtual void upgradeAutoGraph()
		{
			IDesignWorkspace designWorkspace = null;
			if (member != null && member is IDesignMember && ((IDesignMember)member).hasOverride())
			{
				designWorkspace = member.getOwner();
				
			}
			else if (member != null && member is IDesignMember && ((IDesignMember)member).getPart() != null)
			{
				designWorkspace = ((IDesignMember)member).getPart().getOwner();
			}
			if (designWorkspace == null)
			{
				return;
			}
			fullAutograph = false;
			if (member != null)
			{
				upgradeAutograph(designWorkspace, null);
			}
		}

		/// <summary>
		/// Clearing the flag first forces a new lookup even for a proxy that is already full. If
		/// the lookup fails, the flag stays false and the string is kept.
		/// </summary>
		public virtual void upgradeAutograph(IDesignWorkspace workspace, com.renvonix.topology.ISolidBody findInBody)
		{
			fullAutograph = false;
			storeFullTopologyAutograph(workspace, findInBody);
		}

		/// <summary>
		/// A null topology leaves both the flag and the string untouched.
		/// </summary>
		public virtual void upgradeAutograph(com.renvonix.topology.ITopologyObject topology)
		{
			if (topology != null)
			{
				fullAutograph = false;
				storeFullTopologyAutograph(topology);
			}
		}

		/// <summary>
		/// Scans the owned design's states in order and returns the operation of the first one with
		/// this state ID, whether or not it is applied. It returns null for a null workspace,
		/// stateID 0, or no match, and each state must be a DesignPartState.
		/// </summary>
		public virtual IDesignOperation findOperationTarget(IDesignWorkspace workspace)
		{
			if (workspace != null && stateID != 0)
			{
				com.fenvovio.jgl.Sequence states = workspace.getOwnedDesign().getStates();
				com.fenvovio.jgl.ForwardIterator forwardIterator = states.start();
				while (!forwardIterator.atEnd())
				{
					com.renvonix.design.server.DesignPartState designPartState = (com.renvonix.design.server.DesignPartState)forwardIterator.nextElement();
					if (designPartState.getStateID() == stateID)
					{
						return designPartState.getOperation();
					}
				}
			}
			return null;
		}

		/// <summary>
		/// An override member uses its own owner. Otherwise a design member's part, or a
		/// sub-assembly member's assembly, gives the workspace and may append the configuration ID
		/// to the holder. With no member, designConfigId, even null, is appended, so the holder
		/// must not be null in that case.
		/// </summary>
		private IDesignWorkspace findSuitableWorkspace(IMember inputMember, java.lang.Integer designConfigId, com.fenvovio.jgl.Sequence configurationIdHolder)
		{
			IDesignWorkspace designWorkspace = null;
			if (inputMember != null)
			{
				if (inputMember is IDesignMember)
				{
					if (((IDesignMember)inputMember).hasOverride())
					{
						designWorkspace = inputMember.getOwner();
						
					}
					else
					{
						IDesignPart designPart = ((IDesignMember)inputMember).getPart(designConfigId, configurationIdHolder);
						if (designPart != null)
						{
							designWorkspace = designPart.getOwner();
						}
					}
				}
				else if (inputMember is IDesignSubAssemblyMember)
				{
					IDesignAssembly designAssembly = ((IDesignSubAssemblyMember)inputMember).getAssembly(configurationIdHolder);
					if (designAssembly != null)
					{
						designWorkspace = designAssembly.getOwner();
					}
				}
			}
			else
			{
				configurationIdHolder.add(designConfigId);
			}
			return designWorkspace;
		}

		/// <summary>
		/// Collects the configuration ID through the same part or assembly calls as
		/// findSuitableWorkspace, but uses assemblyConfigID as the part's configuration, and
		/// returns the first collected value.
		/// </summary>
		public virtual java.lang.Integer getMemberConfigurationID(java.lang.Integer assemblyConfigID)
		{
			java.lang.Integer result;
			if (member == null)
			{
				result = null;
				
			}
			else
			{
				com.fenvovio.jgl.Sequence sequence = new com.fenvovio.jgl.Array();
				if (member is IDesignMember)
				{
					if (!((IDesignMember)member).hasOverride())
					{
						((IDesignMember)member).getPart(assemblyConfigID, sequence);
					}
				}
				else if (member is IDesignSubAssemblyMember)
				{
					((IDesignSubAssemblyMember)member).getAssembly(sequence);
				}
				result = (java.lang.Integer)sequence.front();
			}
			return result;
		}

		/// <summary>
		/// Topology objects give their own time stamp, and design components give their owner's.
		/// Anything else, null included, clears the stored value.
		/// </summary>
		private void setTimeStamp(object target)
		{
			if (target is com.renvonix.topology.ITopologyObject)
			{
				timeStamp = new java.lang.Integer(((com.renvonix.topology.ITopologyObject)target).getTimeStamp());
				
			}
			else if (target is IDesignComponent)
			{
				timeStamp = new java.lang.Integer(((IDesignComponent)target).getOwner().getTimeStamp());
				
			}
			else
			{
				timeStamp = null;
			}
		}

		/// <summary>
		/// Works only for part designs and positive state IDs. The configuration comes from the
		/// holder's first element, or from the member, or else from the design's active
		/// configuration. Example: empty holder, no member, active configuration 2, and an applied
		/// insert-surface state give that surface's getSurfaceBody(2).
		/// </summary>
		private com.renvonix.topology.ISolidBody getSolidBodyOfStateID(IDesignWorkspace workspace, int localStateID, com.fenvovio.jgl.Sequence configurationIdHolder)
		{
			if (workspace != null && workspace.getOwnedDesign() is IDesignPart && localStateID > 0)
			{
				if (configurationIdHolder == null || configurationIdHolder.size() == 0 || configurationIdHolder.at(0) == null)
				{
					configurationIdHolder = new com.fenvovio.jgl.Array();
					if (member != null)
					{
						findSuitableWorkspace(member, null, configurationIdHolder);
						
					}
					else
					{
						java.lang.Integer val = workspace.getOwnedDesign().getActiveConfiguration().getId();
						configurationIdHolder.add(val);
					}
				}
				java.lang.Integer val2 = (java.lang.Integer)configurationIdHolder.front();
				com.fenvovio.jgl.Sequence states = workspace.getOwnedDesign().getStates();
				com.fenvovio.jgl.ForwardIterator forwardIterator = states.start();
				while (!forwardIterator.atEnd())
				{
					com.renvonix.topology.ISolidBody solidBody = null;
					com.renvonix.design.server.DesignPartState designPartState = (com.renvonix.design.server.DesignPartState)forwardIterator.nextElement();
					// Only an applied state with a matching ID counts, and the first such state
					// ends the scan even when its body is null.
					if (designPartState.getStateID() == localStateID && designPartState.isApplied())
					{
						if (designPartState.getOperation() is IInsertSurfaceOperation)
						{
							IInsertSurfaceOperation insertSurfaceOperation = (IInsertSurfaceOperation)designPartState.getOperation();
							solidBody = insertSurfaceOperation.getSurface().getSurfaceBody(val2);
						}
						else
						{
							solidBody = designPartState.getSolidBody();
						}
						return solidBody;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Stores the full autograph at most once until a caller clears fullAutograph. A null
		/// topology changes nothing.
		/// </summary>
		private void storeFullTopologyAutograph(com.renvonix.topology.ITopologyObject topology)
		{
			if (!fullAutograph && topology != null)
			{
				topologyAutographOrGuid = topology.getFullAutograph();
				fullAutograph = true;
			}
		}

		/// <summary>
		/// Shallow copy of the proxy: the clone shares member, original and the cached bodies, and
		/// it also copies the transient fields, which serialization would drop.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
