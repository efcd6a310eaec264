using System.Runtime.InteropServices;
using ValreVo;
using com.renvonix.geometry;

namespace com.renvonix.automation
{
	/// <summary>
	/// RenvonixTransformation - a Renvonix transform, held as the geometry's TransformXYZ (row
	/// vectors, translation in the last row).
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class RenvonixTransformation : ValreVo.IADTransformation
	{
		private TransformXYZ transformXYZ;

		public RenvonixTransformation(TransformXYZ transform)
		{
			this.transformXYZ = transform;
		}

		public static RenvonixTransformation getIdentityTransform()
		{
			return new RenvonixTransformation(TransformXYZ.IDENTITY_TRANSFORM);
		}

		public virtual TransformXYZ getTransform()
		{
			return transformXYZ;
		}

		public virtual ExtentXYZ transform(ExtentXYZ extents)
		{
			return transformXYZ.transform(extents);
		}

		/// <summary> The 4x4 matrix, row by row, as TransformXYZ.asFloats lays it out. </summary>
		public virtual System.Array Array()
		{
			double[] m = transformXYZ.asDoubles();
			return new double[] { m[0], m[1], m[2], 0, m[3], m[4], m[5], 0, m[6], m[7], m[8], 0, m[9], m[10], m[11], 1 };
		}

		/// <summary> The given transform followed by this one. </summary>
		public virtual IADTransformation Apply(IADTransformation pTransform)
		{
			return new RenvonixTransformation(((RenvonixTransformation)pTransform).getTransform().multiply(transformXYZ));
		}

		public virtual IADTransformation Inverse()
		{
			return new RenvonixTransformation(transformXYZ.invert());
		}

		public virtual bool IsEqualTo(IADTransformation pTransform)
		{
			return pTransform is RenvonixTransformation && transformXYZ.Equals(((RenvonixTransformation)pTransform).getTransform());
		}

		public virtual IDecomposedTransformData Decompose()
		{
			return new DecomposedTransformData(transformXYZ.decompose());
		}

		public override string ToString()
		{
			return transformXYZ.ToString();
		}
	}
}
