/*
 * Reference-geometry producer for a plane tied to a face and a source plane. In plane mode it asks
 * the face for a tangent plane matched to the source plane. Version 0 uses the older tangent call,
 * and later versions use the symmetry-axis call, which honours the reverse flag. In axis mode it
 * puts a plane with the source plane's orientation through the origin of the face axis. getExtents
 * sizes a UV rectangle on that plane from the face's extents plus a 20% margin.
 */
namespace com.renvonix.design.server
{
	using System;
	using JCLCloneSupportAttribute = com.ms.vjsharp.cor.JavaCloneSupportAttribute;
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.cor;
	using com.renvonix.design.ops;
	using com.renvonix.geometry;
	using com.renvonix.topology;
	using com.fenvovio.jgl;
	using Array = com.fenvovio.jgl.Array;
	
	[Serializable]
	[JavaInterfaces("1;com/renvonix/design/ITangentSlopePlaneProducer;")]
	public class TangentSlopePlaneProducer : ReferenceGeometryProducer, ITangentSlopePlaneProducer
	{
		[JavaFlags(24)]
		public const int CURRENT_PRODUCER_VERSION = 1;
		
		private readonly double EXPAND_RATIO = 1.2;
		
		private OperationTargetProxy faceProxy;
		
		private OperationTargetProxy planeProxy;
		
		private bool isAxis;
		
		private bool isReversed;
		
		private int versionID;
		
		public TangentSlopePlaneProducer(OperationTargetProxy faceProxy, OperationTargetProxy planeProxy, bool isAxis, bool isReversed, int versionID)
		{
			this.faceProxy = faceProxy;
			this.planeProxy = planeProxy;
			this.isAxis = isAxis;
			this.isReversed = isReversed;
			// A negative versionID is replaced by CURRENT_PRODUCER_VERSION, so a caller passing -1
			// gets version 1; zero and positive values are kept.
			this.versionID = (versionID >= 0) ? versionID : CURRENT_PRODUCER_VERSION;
		}
		
		/// <summary>The plane that calculateGeometry produces.</summary>
		public virtual PlaneXYZ getPlane()
		{
		    return (PlaneXYZ)calculateGeometry();
		}

		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public override IGeometryXYZ calculateGeometry()
		{
			if (!isAxis)
			{
				// The source plane goes to world coordinates through its own proxy, and then into
				// the face's local frame through the inverse face transform.
				PlaneXYZ sourcePlane = planeProxy.getTransform().transform(getPlaneProducer(planeProxy).getPlane());
				PlaneXYZ geometry;
				if (versionID == 0)
				{
					// At version 0, isReversed has no effect.
					geometry = getFaceProducer(faceProxy).getTangentPlane(faceProxy.getTransform().invert().transform(sourcePlane));
				} //end if
				else
				{
					geometry = getFaceProducer(faceProxy).getSymmetryAxisTangentPlane(faceProxy.getTransform().invert().transform(sourcePlane), isReversed);
				} //end else
				// Whichever call was used, the face-local result is mapped back to world
				// coordinates.
				geometry = faceProxy.getTransform().transform(geometry);
				
 
				return geometry;
			} //end if
			else
			{
				PlaneXYZ sourcePlane = planeProxy.getTransform().transform(getPlaneProducer(planeProxy).getPlane());
				AxisXYZ faceAxis = faceProxy.getTransform().transform(getFaceProducer(faceProxy).getAxis());
				// The face axis supplies only the origin; the normal and the U vector come from
				// the source plane, so the result is the source plane moved to pass through the
				// axis origin.
				return new PlaneXYZ(faceAxis.origin, sourcePlane.normal, sourcePlane.getUvector());
			} //end else
		} //end calculateGeometry
		
		public override ExtentUV getExtents()
		{
			 try
			{
				IFace surf = getFaceProducer(faceProxy);
				TransformXYZ transform = faceProxy.getTransform();
				ExtentUV baseExtents = null;
				// A null face leaves baseExtents null, and that null is returned.
				if (surf != null)
				{
					PlaneXYZ plane = (PlaneXYZ) calculateGeometry();
					// The face's extents are taken to world coordinates with the face transform
					// and then mapped into the UV space of the computed plane.
					baseExtents = plane.mapXYZtoUV(transform.transform(surf.getExtents()));
					double width = baseExtents.getWidth();
					double height = baseExtents.getHeight();
					// The margin is the larger side times EXPAND_RATIO - 1.0, so an extent 10 wide
					// and 4 high gets a margin of 10 * 0.2 = 2.
					baseExtents = baseExtents.expand(Math.Max(width, height) * (EXPAND_RATIO - 1.0));
				} //end if
				
 
				return baseExtents;
			} //end try
			catch (TopologyException e)
			{
				return null;
			} //end catch
		} //end getExtents
		
		public override Sequence getAllProxies()
		{
			Array list = new Array();
			// The plane proxy comes first, then the face proxy, which is the reverse of the
			// constructor order.
			list.add(planeProxy);
			list.add(faceProxy);
			return list;
		} //end getAllProxies
		
		public override String getAttributeName()
		{
			return "_TangentSlopePlaneProducer";
		} //end getAttributeName
		
		public override Sequence getParameters()
		{
			return new Array();
		} //end getParameters
		
		public virtual IMember getBasefaceMember()
		{
			return faceProxy.getMemberOriginal();
		} //end getBasefaceMember
		
		public virtual IMember getPlaneMember()
		{
			return planeProxy.getMemberOriginal();
		} //end getPlaneMember
		
		public virtual OperationTargetProxy getFaceProxy()
		{
			return faceProxy;
		} //end getFaceProxy
		
		public virtual OperationTargetProxy getPlaneProxy()
		{
			return planeProxy;
		} //end getPlaneProxy
		
		public virtual IFace getSourceFace()
		{
			 try
			{
				return getFaceProducer(faceProxy);
			} //end try
			catch (TopologyException e)
			{
				return null;
			} //end catch
		} //end getSourceFace
		
		public virtual IRemotePlaneProducerXYZ getSourcePlane()
		{
			 try
			{
				return getPlaneProducer(planeProxy);
			} //end try
			catch (TopologyException e)
			{
				return null;
			} //end catch
		} //end getSourcePlane
		
		public virtual bool getIsAxis()
		{
			return isAxis;
		} //end getIsAxis
		
		public virtual bool getIsReversed()
		{
			return isReversed;
		} //end getIsReversed
		
		public virtual int getVersionID()
		{
			return versionID;
		} //end getVersionID
	} //end TangentSlopePlaneProducer
} //end com.renvonix.design.server
