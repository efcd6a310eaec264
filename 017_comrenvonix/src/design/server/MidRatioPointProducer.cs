/*
 * Produces a reference point on the line through two proxied points, at a given ratio from the
 * first. Each point comes from its proxy's point producer and is mapped by that proxy's own
 * transform before interpolating, so both are in one space. The accessors expose the proxies,
 * their original members and the producers, with the producer lookups returning null on a
 * TopologyException.
 */
using com.renvonix.topology;
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.design.ops;
using com.renvonix.design;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
namespace com.renvonix.design.server
{
	
	[JavaInterfaces("1;com/renvonix/design/IMidRatioPointProducer;")]
	public class MidRatioPointProducer:ReferenceGeometryProducer, IMidRatioPointProducer
	{
		public MidRatioPointProducer(OperationTargetProxy point1Proxy, OperationTargetProxy point2Proxy, double ratio)
		{
			this.point1Proxy = point1Proxy;
			this.point2Proxy = point2Proxy;
			this.ratio = ratio;
		}
		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public override IGeometryXYZ  calculateGeometry()
		{
			TransformXYZ transform1 = point1Proxy.getTransform();
			PointXYZ point1 = transform1.transform(getPointProducer(point1Proxy).getPoint());
			
			TransformXYZ transform2 = point2Proxy.getTransform();
			PointXYZ point2 = transform2.transform(getPointProducer(point2Proxy).getPoint());
			
			// Linear interpolation point1 + (point2 - point1) * ratio: point1 (0,0,0), point2
			// (10,0,0) and ratio 0.25 give (2.5,0,0); ratio 0 gives point1, 1 gives point2, and
			// values outside 0..1 extrapolate.
			return point1.add(point2.subtract(point1).scale(ratio));
		}
		public override Sequence getAllProxies()
		{
			Array proxyList = new Array();
			proxyList.add(point1Proxy);
			proxyList.add(point2Proxy);
			return proxyList;
		}
		public override System.String getAttributeName()
		{
			return "_MidRatioPointProducer";
		}
		public override Sequence getParameters()
		{
			// The ratio is a plain double, not a parameter, so no parameters are reported.
			return new Array();
		}
		public virtual IRemotePointProducerXYZ getSourcePoint1()
		{
			try
			{
				return getPointProducer(point1Proxy);
			}
			catch (TopologyException )
			{
				return null;
			}
		}
		public virtual IMember getPointMember1()
		{
			return point1Proxy.getMemberOriginal();
		}
		public virtual OperationTargetProxy getPoint1Proxy()
		{
			return point1Proxy;
		}
		public virtual IRemotePointProducerXYZ getSourcePoint2()
		{
			try
			{
				return getPointProducer(point2Proxy);
			}
			catch (TopologyException )
			{
				return null;
			}
		}
		public virtual IMember getPointMember2()
		{
			return point2Proxy.getMemberOriginal();
		}
		public virtual OperationTargetProxy getPoint2Proxy()
		{
			return point2Proxy;
		}
		public virtual double getRatio()
		{
			return ratio;
		}
		
		private OperationTargetProxy point1Proxy;
		private OperationTargetProxy point2Proxy;
		private double ratio;
	}
}
