/*
 * Supplies a vector that follows the normal of a plane, found by resolving a proxy against a
 * workspace. Each getDirection call looks the plane up again and caches the last normal it found
 * in a field that is not serialized. If the lookup fails, the cached value is returned instead,
 * which may be null or a value given to setDirection. copyTransform either freezes a transformed
 * snapshot or creates a new producer on the same workspace and proxy.
 */
using System;
using System.Windows;
using IID = ACISUTILSLib.IID;
using CID = ACISUTILSLib.CID;
using System.Runtime.Serialization.Formatters.Binary;
using com.renvonix;
using com.renvonix.topology;
using ME = System.Diagnostics.Debug;
namespace com.renvonix.design.server
{
	[Serializable]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/geometry/IRemoteVectorProducerXYZ;")]
	public class PlaneNormalProducer : com.renvonix.geometry.IRemoteVectorProducerXYZ
	{
		/// <summary>
		/// Cache of the last normal found; it is not serialized, so after deserialization it stays
		/// null until a plane is found again.
		/// </summary>
		[NonSerialized]
		[com.ms.vjsharp.cor.JavaFlags(130)]
		private com.renvonix.geometry.VectorXYZ direction;

		private DesignWorkspace workspace;

		private com.renvonix.design.ops.OperationTargetProxy planeProxy;

		public PlaneNormalProducer(DesignWorkspace workspace, com.renvonix.design.ops.OperationTargetProxy planeProxy)
		{
			this.direction = null;
			this.workspace = workspace;
			this.planeProxy = planeProxy;
		}

		public virtual com.renvonix.geometry.VectorXYZ getDirection()
		{
			com.renvonix.geometry.PlaneXYZ plane = null;
			try
			{
				// A null proxy or a TopologyException leaves plane null, and the old cached
				// direction is then returned.
				plane = planeProxy != null ? planeProxy.findPlane(workspace) : null;
			}
			catch (com.renvonix.topology.TopologyException e)
			{
				com.renvonix.topology.TopologyException topologyException = e;
			}
			if (plane != null)
			{
				// Overwrites the cache, including any value set through setDirection.
				this.direction = new com.renvonix.geometry.VectorXYZ((plane).normal);
			}
			return this.direction;
		}

		public virtual void setDirection(com.renvonix.geometry.VectorXYZ direction)
		{
			// The value set here lasts only until getDirection next finds a plane.
			this.direction = direction;
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public com.renvonix.geometry.VectorXYZ getVector()
		{
			return this.getDirection();
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public DesignWorkspace getWorkspace()
		{
			return this.workspace;
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public com.renvonix.design.ops.OperationTargetProxy getPlaneProxy()
		{
			return this.planeProxy;
		}

		public virtual com.renvonix.geometry.IVectorProducerXYZ copyTransform(com.renvonix.geometry.TransformXYZ transform)
		{
			com.renvonix.geometry.IVectorProducerXYZ Producer;
			if (transform != null)
			{
				// Uses the cached direction if there is one, otherwise resolves it now; the holder
				// keeps a fixed vector that no longer follows the plane.
				Producer = new com.renvonix.geometry.VectorHolderXYZ(transform.transform(this.direction != null ? this.direction : this.getDirection()));
			}
			else
			{
				// A null transform yields a producer that still follows the plane, with an empty
				// cache.
				Producer = new com.renvonix.design.server.PlaneNormalProducer(this.workspace, this.planeProxy);
			}
			return Producer;
		}

		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            object clone = base.MemberwiseClone();
			return clone;
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
		    string s = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            return s;
		}
	}
}
