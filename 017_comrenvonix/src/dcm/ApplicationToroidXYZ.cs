/*
 * Wraps a ToroidXYZ for the dimension system; getToroid and implementGetToroidData both hand out
 * the stored toroid. A transform replaces the stored toroid with the one that TransformXYZ returns
 * for it, so references taken earlier keep the untransformed value.
 */
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using java.util;
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.constraint.server;

namespace com.renvonix.dcm
{
	[JavaInterfaces("1;com/renvonix/constraint/IReferenceToroidXYZ;")]
	public class ApplicationToroidXYZ : ApplicationGeometryXYZ, IReferenceToroidXYZ
	{
		public ApplicationToroidXYZ(com.renvonix.dcm.DimensionSystemAdapterXYZ context, ToroidXYZ toroid) : base(context, 11)
		{			
			this.toroid = toroid;
		}
		
		public virtual ToroidXYZ getToroid()
		{
			ToroidXYZ toroid;

			toroid = this.toroid;
			return toroid;
		}
		
		[JavaFlags(4)]
		public override ToroidXYZ implementGetToroidData()
		{
			ToroidXYZ toroid;

			toroid = this.toroid;
			return toroid;
		}

		[JavaFlags(4)]
		public override void implementTransform(TransformXYZ transform)
		{
			this.toroid = transform.transform(toroid);
		}

		[JavaFlags(4)]
		public override void updateDependents()
		{
			// nothing at present...
		}

		private ToroidXYZ toroid;
	}
}
