using System.Runtime.InteropServices;
using ValreVo;
using com.renvonix.geometry;

namespace com.renvonix.automation
{
	/// <summary>RenvonixVector - a Renvonix vector, held as the geometry's VectorXYZ.</summary>
	[ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class RenvonixVector : ValreVo.IADVector
	{
		private VectorXYZ vector;
		private object _ncw_obj;

		public RenvonixVector(double x, double y, double z)
		{
			vector = new VectorXYZ(x, y, z);
		}

		public RenvonixVector(VectorXYZ vector)
		{
			this.vector = vector;
		}

		public virtual double X { get { return vector.x; } }

		public virtual double Y { get { return vector.y; } }

		public virtual double Z { get { return vector.z; } }

		public virtual double Length { get { return vector.getLength(); } }

		public virtual bool IsEqualTo(IADVector pVector)
		{
			return pVector != null && vector.Equals(new VectorXYZ(pVector.X, pVector.Y, pVector.Z));
		}

		public virtual IADVector Normalize()
		{
			return new RenvonixVector(vector.normalize());
		}

		public virtual VectorXYZ getVector()
		{
			return vector;
		}

		public virtual object getNETCallableWrapper()
		{
			if (_ncw_obj == null)
			{
				_ncw_obj = new RenvonixVector_NCW(this);
			}
			return _ncw_obj;
		}
	}
}
