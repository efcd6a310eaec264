/*
 * Reference-geometry producer for the point where three planes meet. Each plane is fetched through
 * its own proxy and mapped to world coordinates by that proxy's transform. plane1 and plane2 are
 * intersected first, and that result is then intersected with plane3. The numbered getters expose
 * each proxy, its source producer or its original member. Only the getSourcePlane methods catch
 * TopologyException and return null.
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
	[JavaInterfaces("1;com/renvonix/design/IThreePlanePointProducer;")]
	public class ThreePlanePointProducer : ReferenceGeometryProducer, IThreePlanePointProducer
	{
		private OperationTargetProxy plane1Proxy;
		
		private OperationTargetProxy plane2Proxy;
		
		private OperationTargetProxy plane3Proxy;
		
		public ThreePlanePointProducer(OperationTargetProxy plane1Proxy, OperationTargetProxy plane2Proxy, OperationTargetProxy plane3Proxy)
		{
			this.plane1Proxy = plane1Proxy;
			this.plane2Proxy = plane2Proxy;
			this.plane3Proxy = plane3Proxy;
		}
		
		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public override IGeometryXYZ calculateGeometry()
		{
			// All three planes must be in the same world frame before they are intersected, so
			// each proxy's own transform is applied.
			PlaneXYZ plane1 = plane1Proxy.getTransform().transform(getPlaneProducer(plane1Proxy).getPlane());
			PlaneXYZ plane2 = plane2Proxy.getTransform().transform(getPlaneProducer(plane2Proxy).getPlane());
			PlaneXYZ plane3 = plane3Proxy.getTransform().transform(getPlaneProducer(plane3Proxy).getPlane());
			// plane3 meets the intermediate result of plane1 with plane2, and the returned
			// geometry is whatever plane3.intersect gives for it.
			return plane3.intersect(plane1.intersect(plane2));
		} //end calculateGeometry
		
		public override Sequence getAllProxies()
		{
			// The proxies are listed in plane1, plane2, plane3 order.
			Array list = new Array();
			list.add(plane1Proxy);
			list.add(plane2Proxy);
			list.add(plane3Proxy);
			return list;
		} //end getAllProxies
		
		public override String getAttributeName()
		{
			return "_ThreePlanePointProducer";
		} //end getAttributeName
		
		public override Sequence getParameters()
		{
			return new Array();
		}
		
		public virtual OperationTargetProxy getPlane1Proxy()
		{
			return plane1Proxy;
		} //end getPlane1Proxy
		
		public virtual OperationTargetProxy getPlane2Proxy()
		{
			return plane2Proxy;
		} //end getPlane2Proxy
		
		public virtual OperationTargetProxy getPlane3Proxy()
		{
			return plane3Proxy;
		} //end getPlane3Proxy
		
		public virtual IRemotePlaneProducerXYZ getSourcePlane1()
		{
			 try
			{
				// A TopologyException while resolving the plane becomes null; getPlaneMember1
				// below has no such catch.
				return getPlaneProducer(plane1Proxy);
			} //end try
			catch (TopologyException e)
			{
				return null;
			} //end catch
		} //end getSourcePlane1()
		
		public virtual IMember getPlaneMember1()
		{
			// Reads the member straight from the proxy, without resolving the plane producer.
			return plane1Proxy.getMemberOriginal();
		} //end getPlaneMember1()
		
		public virtual IRemotePlaneProducerXYZ getSourcePlane2()
		{
			 try
			{
				return getPlaneProducer(plane2Proxy);
			} //end try
			catch (TopologyException e)
			{
				return null;
			} //end catch
		} //end getSourcePlane2()
		
		public virtual IMember getPlaneMember2()
		{
			return plane2Proxy.getMemberOriginal();
		} //end getPlaneMember2()
		
		public virtual IRemotePlaneProducerXYZ getSourcePlane3()
		{
			 try
			{
				return getPlaneProducer(plane3Proxy);
			} //end try
			catch (TopologyException e)
			{
				return null;
			} //end catch
		} //end getSourcePlane3()
		
		public virtual IMember getPlaneMember3()
		{
			return plane3Proxy.getMemberOriginal();
		} //end getPlaneMember3()
	} //end ThreePlanePointProducer
} //end com.renvonix.design.server
