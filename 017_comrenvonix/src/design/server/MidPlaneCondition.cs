/*
 * Depth boundary condition of the mid-plane kind whose only added behaviour is copyTransform,
 * which builds a new MidPlaneCondition in the same workspace.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.design;
using com.ms.vjsharp.cor;
namespace com.renvonix.design.server
{
	
	[JavaInterfaces("1;com/renvonix/design/IMidPlaneCondition;")]
	public sealed class MidPlaneCondition:DepthCondition, IMidPlaneCondition
	{
		public MidPlaneCondition(DesignWorkspace designWorkspace, IPointProducerXYZ rootPointProducer, IVectorProducerXYZ directionProducer, com.renvonix.parametrics.server.DoubleParameter depth, System.Boolean isDepthNegative):base(designWorkspace, rootPointProducer, directionProducer, depth, isDepthNegative)
		{
		}
		/// <summary>
		/// With keepProducers true the copy shares the root point producer and the depth parameter;
		/// otherwise it gets a fixed point holder and a depth copy.
		/// </summary>
		public override IBoundaryCondition copyTransform(TransformXYZ transform, System.Boolean keepProducers)
		{
			PointXYZ rootPoint = getRootPoint();
			// A null transform leaves the root point as it is.
			if (transform != null)
			{
				rootPoint = transform.transform(rootPoint);
			}
			
			IBoundaryCondition retval = new com.renvonix.design.server.MidPlaneCondition(getWorkspace(),
				keepProducers?getRootPointProducer():new PointHolderXYZ(rootPoint), 
				getDirectionProducer() == null ? null : getDirectionProducer().copyTransform(transform), 
				keepProducers?getDepthLocal():getDepthCopy(), getIsDepthNegative());
			
			return retval;
		}
	}
}
