/*
 * Boundary condition that runs a feature through the whole solid body of the part. Depth is
 * measured from the root point along the direction. getPositiveDepth takes the farthest face
 * intersection or vertex projection, getNegativeDepth repeats that with the depth-negative flag
 * changed, and getActualDepth adds the two.
 */
namespace com.renvonix.design.server
{
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.cor;
	using com.renvonix.design.ops;
	using com.renvonix.geometry;
	using com.renvonix.topology;
	using com.renvonix.topology.server;
	using com.fenvovio.jgl;
	
	[JavaInterfaces("1;com/renvonix/design/IThroughAllEndCondition;")]
	public class ThroughAllEndCondition : BoundaryCondition, IThroughAllEndCondition
	{
		public ThroughAllEndCondition(DesignWorkspace designWorkspace, IPointProducerXYZ rootPointProducer, IVectorProducerXYZ directionProducer, bool isDepthNegative)
			: base(designWorkspace, rootPointProducer, directionProducer, isDepthNegative)
		{
		}
		
		public override IBoundaryCondition copyTransform(TransformXYZ transform, bool keepProducers)
		{
			// The root point is transformed only when a transform is given; with a null transform
			// it is copied as it is.
			PointXYZ copyRootPoint = getRootPoint();
			if (transform != null)
			{
				copyRootPoint = transform.transform(copyRootPoint);
			}
			PointHolderXYZ pointHolder = new PointHolderXYZ(copyRootPoint);
			// With keepProducers false, the copy gets a fixed holder of the transformed point;
			// with keepProducers true, it reuses the original root producer untransformed. A null
			// direction producer stays null.
			return new ThroughAllEndCondition(getWorkspace(), !keepProducers ? pointHolder : getRootPointProducer(), getDirectionProducer() == null ? null : getDirectionProducer().copyTransform(transform), getIsDepthNegative());
		} //end copyTransform
		
		public override double getActualDepth()
		{
			return getPositiveDepth() + getNegativeDepth();
		} //end getActualDepth
		
		public override bool isValid()
		{
			return true;
		} //end isValid
		
		public virtual double getNegativeDepth()
		{
			// getPositiveDepth runs between two calls to changeIsDepthNegativeFlag, so it measures
			// with the flag in its changed state, and the second call comes before the method
			// returns.
			changeIsDepthNegativeFlag();
			double distance = getPositiveDepth();
			changeIsDepthNegativeFlag();
			return distance;
		} //end getNegativeDepth
		
		public virtual double getPositiveDepth()
		{
			Design design = getWorkspace().getOwnedDesignLocal();
			if (!(design is DesignPart))
			{
				// A design that is not a DesignPart, or a part with no solid body, has depth 0.
				return 0.0;
			} //end if
			SolidBody body = ((DesignPart) design).getSolidBodyLocal();
			if (body == null)
			{
				return 0.0;
			} //end if
			VectorXYZ direction = getDirection();
			PointXYZ directionRootPoint = getRootPointProducer().getPoint();
			double distance = 0.0;
			PointXYZ point = PointXYZ.ORIGIN_XYZ;
			PointHolderXYZ intersectionPoint = new PointHolderXYZ(point);
			ForwardIterator i = body.getFaces().start();
			while (!i.atEnd())
			{
				IFace face = (IFace) i.get();
				bool intersects = face.getIntersectionPoint(directionRootPoint, direction, false, intersectionPoint);
				// Each face that getIntersectionPoint reports as hit contributes the distance from
				// the root point to the hit point, and the largest distance is kept.
				if (intersects)
				{
					double newDistance = directionRootPoint.distance(intersectionPoint.getPoint());
					distance = (distance > newDistance) ? distance : newDistance;
				} //end if
				i.advance();
			} //end while
			ForwardIterator j = body.getVertices().start();
			while (!j.atEnd())
			{
				IVertex vertex = (IVertex) j.get();
				// Each vertex adds its offset along the direction, the dot product of vertex minus
				// root with the direction. With root (0,0,0) and direction (0,0,1), the vertex
				// (1,2,5) gives 5.
				double newDistance = vertex.getPoint().subtract(directionRootPoint).asVector().dotProduct(direction);
				distance = (distance > newDistance) ? distance : newDistance;
				j.advance();
			} //end while
			// Because distance starts at 0 and only the maximum is kept, the result is never
			// negative.
			return distance;
		} //end getPositiveDepth
	} //end ThroughAllEndCondition
} //end com.renvonix.design.server
