/*
 * Wraps a SphereXYZ for the dimension system, answering center and radius queries from the stored
 * sphere. Changing the radius or applying a transform replaces the stored sphere with a new one,
 * so a sphere obtained earlier from getSphere keeps the old values.
 */
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using java.util;
using java.lang;
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.constraint.server;

namespace com.renvonix.dcm
{
	[JavaInterfaces("1;com/renvonix/constraint/IReferenceSphereXYZ;")]
	public class ApplicationSphereXYZ : ApplicationGeometryXYZ, IReferenceSphereXYZ
	{
		public ApplicationSphereXYZ(com.renvonix.dcm.DimensionSystemAdapterXYZ context, SphereXYZ sphere) : base(context, 5)
		{			
			this.sphere = sphere;
		}

		public virtual SphereXYZ getSphere()
		{
			SphereXYZ sphere;

			sphere = this.sphere;
			return sphere;
		}

		[JavaFlags(4)]
		public override PointXYZ implementGetSphereCenter()
		{
			PointXYZ center;

			center = sphere.center;
			return center;
		}

		[JavaFlags(4)]
		public override double implementGetSphereRadius()
		{
			double radius;

			radius = sphere.radius;
			return radius;
		}

		[JavaFlags(4)]
		public override void implementSetSphereRadius(double radius)
		{
			this.sphere = new SphereXYZ(sphere.center, radius);
		}

		[JavaFlags(4)]
		public override void implementTransform(TransformXYZ transform)
		{
			// Only the center passes through the transform; the radius is carried over as it was.
			this.sphere = new SphereXYZ(transform.transform(sphere.center), sphere.radius);
		}

		[JavaFlags(4)]
		public override void updateDependents()
		{
			// nothing at present...
		}

		private SphereXYZ sphere;
	}
}
