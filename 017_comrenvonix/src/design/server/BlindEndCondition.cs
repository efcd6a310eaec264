/*
 * Defines a blind end condition, a depth condition built from a root point producer, an optional
 * direction producer and a depth parameter, which can copy itself under a transform.
 */
using com.ms.vjsharp.cor;

using com.renvonix.design;
using com.renvonix.design.server;

using com.renvonix.geometry;

using com.renvonix.parametrics.server;

namespace com.renvonix.design.server
{
	[JavaInterfaces("1;com/renvonix/design/IBlindEndCondition;")]
	public sealed class BlindEndCondition:com.renvonix.design.server.DepthCondition, com.renvonix.design.IBlindEndCondition
	{
		public BlindEndCondition(DesignWorkspace designWorkspace,IPointProducerXYZ rootPointProducer,IVectorProducerXYZ directionProducer,DoubleParameter depth,bool isDepthNegative):base(designWorkspace,rootPointProducer,directionProducer,depth,isDepthNegative)
		{
		}

		/// <summary>
		/// The transformed root point is used only when keepPointProducer is false; the copy then
		/// gets a fresh point holder and a depth copy. Otherwise it shares the original's point
		/// producer and local depth.
		/// </summary>
		public override IBoundaryCondition copyTransform(TransformXYZ transform,bool keepPointProducer)
		{
			PointXYZ _rootPoint=this.getRootPoint();
			if (transform!=null)
			{
				_rootPoint=transform.transform(_rootPoint);
			}
			return new BlindEndCondition(this.getWorkspace(),!keepPointProducer? new PointHolderXYZ(_rootPoint) : this.getRootPointProducer(),this.getDirectionProducer()==null?null:this.getDirectionProducer().copyTransform(transform),!keepPointProducer? this.getDepthCopy() : this.getDepthLocal(),this.getIsDepthNegative());
		}
	}
}
