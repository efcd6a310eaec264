/*
 * Inserts an existing design surface into the workspace. It keeps the surface and the transform
 * the surface reported at construction, and passes color and reflectivity changes on to the
 * surface so the operation and the surface hold the same values.
 */
using System;
using com.renvonix.design;
using com.renvonix.design.server;
using com.renvonix.engineering;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.geometry;


namespace com.renvonix.design.ops
{
	/// <summary>
	/// Summary description for InsertSurfaceOperation.
	/// </summary>
	[Serializable]
	public class InsertSurfaceOperation : TopologyOperation, com.renvonix.design.IInsertSurfaceOperation
	{
		[Serializable]
		public class TopologyIOException : TopologyException
		{
			public /*protected internal*/ TopologyIOException(java.lang.Exception exec) : base(exec)
			{
			}

			[Obsolete]
			public override Object MemberwiseClone()
			{
				Object result = com.ms.vjsharp.lang.ObjectImpl.clone( this );
				if( result == null )
				{
					result = base.MemberwiseClone();
				}
				return result;
			}
		}


		/// <summary>
		/// Taken from the surface at construction; setTransform replaces it here without changing
		/// the surface's own transform.
		/// </summary>
		private TransformXYZ transform;
		private DesignSurface surface;

		// This last component has been added to facilitate proper treatment of
		// color and reflect attributes for data prior to File Format V12.

		private bool mustMigratePreV12ColorData;

		/// <summary>
		/// Marked not patternable, with pre-V12 migration off until setMustMigratePreV12ColorData
		/// turns it on.
		/// </summary>
		public InsertSurfaceOperation(DesignSurface surface) : base(surface.getWorkspace())
		{
			mustMigratePreV12ColorData = false;

			this.surface = surface;
			transform = surface.getTransform();

			setIsPatternable(false);
		}

		public virtual IDesignSurface getSurface()
		{
			return surface;
		}

		public override com.fenvovio.jgl.Sequence getTargetProxies()
		{
			return base.getTargetProxies();
		}


		/// <summary>
		/// The base class records the color on the operation first, then the surface gets the same
		/// value; setReflectivity follows the same pattern.
		/// </summary>
		public override void setColor(int newColor)
		{
			base.setColor(newColor);
			surface.setColor(newColor);
		}

		public virtual void setTransform(TransformXYZ transform)
		{
			this.transform = transform;
		}


		public override void setReflectivity(int reflectivity)
		{
			base.setReflectivity(reflectivity);
			surface.setReflectivity(reflectivity);
		}


		public virtual void setMustMigratePreV12ColorData(bool targetVal)
		{
			mustMigratePreV12ColorData = targetVal;
		}

		public virtual bool getMustMigratePreV12ColorData()
		{
			return mustMigratePreV12ColorData;
		}

	}
}
