/*
 * Holds one sketch reference, either a plane or a non-planar surface, chosen from a picked target
 * by setSurface. Callers read it back through getPlane, getSurface or getHeldObject, and test it
 * with isPlane and hasTarget. copyTransform builds a transformed holder on the same owner.
 */
using System;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.design.server.sketchXYZ;
using com.renvonix.engineering.server;
using com.renvonix.geometry;
using com.renvonix.design;
using com.renvonix.engineering;
using com.renvonix.net;
using com.renvonix.topology.server;


namespace com.renvonix.design.server
{
	[System.Serializable]
	public class SurfaceHolder:DesignComponent
	{
		private PlaneXYZ planeXYZ;
        /// <summary>
        /// Not serialized, so after deserialization only planeXYZ can mark a target.
        /// </summary>
        [System.NonSerialized]
        [com.ms.vjsharp.cor.JavaFlags(130)]
        private Surface surface;
		
		
		
		public SurfaceHolder(DesignWorkspace designWorkspace):base(designWorkspace)
		{
		}
		
		public SurfaceHolder(DesignWorkspace designWorkspace, PlaneXYZ plane, Surface surface):base(designWorkspace)
		{
			this.planeXYZ = plane;
			this.surface = surface;
		}
		
		/// <summary> Should be an IPlaneProducer or a FaceTopology
		/// 
		/// </summary>
		/// <param name="target">the IPlaneProducer or a FaceTopology
		/// </param>
		public virtual void  setSurface(IRemote target)
		{
			// The old surface is deleted and both fields cleared first, so at most one is set
			// afterwards and a target of no matching type leaves the holder empty.
			HelperXYZ.getSingleton().deleteSurface(surface);
			surface = null;
			planeXYZ = null;
			
			// Faces are kept out of this branch. Only a face with a normal plane gives a plane;
			// any other face keeps a surface copy.
			if ((target is IRemotePlaneProducerXYZ) && !(target is Face))
			{
				planeXYZ = ((IRemotePlaneProducerXYZ)target).getPlane();
			}
			else if (target is Face)
			{
				Face face = (Face) target;
				if (face.hasNormalPlane())
				{
					planeXYZ = ((IRemotePlaneProducerXYZ)target).getPlane();
				}
				else
				{
					//Should be a complex face
					surface = face.getSurfaceCopy();
				}
			}
		}
		
		public virtual bool isPlane()
		{
			bool answer;
			// True only for a non-null plane.
			if (planeXYZ is PlaneXYZ)
			{
				answer = true;
			}
			else
			{
				answer = false;
			}
			return answer;
		}
		
		public virtual PlaneXYZ getPlane()
		{
			return planeXYZ;
		}
		
		public virtual Surface getSurface()
		{
			return surface;
		}
		
		public virtual Object getHeldObject()
		{
			Object target;
			if (planeXYZ != null)
			{
				target = planeXYZ;
			}
			else
			{
				target = surface;
			}
			
			return target;
		}
		
		public virtual bool hasTarget()
		{
			bool hasTarget;
			if (planeXYZ != null)
			{
				hasTarget = true;
			}
			else if (surface != null && surface.getHandle() != 0)
			{
				hasTarget = true;
			}
			else
			{
				hasTarget = false;
			}
			return hasTarget;
		}
		
		/// <summary>
		/// Transforms whichever of plane and surface is set; an empty holder gives an empty copy.
		/// </summary>
		public virtual SurfaceHolder copyTransform(TransformXYZ transform, bool isGeometryPatternInstance)
		{
			Surface s = null;
			if (surface != null)
			{
				s = surface.copyTransform(transform);
			}
			PlaneXYZ cpPlane = null;
			if (planeXYZ != null)
			{
				cpPlane = transform.transform(planeXYZ);
			}
			return new SurfaceHolder((DesignWorkspace) getOwner(), cpPlane, s);
		}
	}
}
