/*
 * Wraps a PointXYZ as an automation point. It exposes the three coordinates read-only and hands
 * back the same PointXYZ object through getPoint. The .NET callable wrapper is created when first
 * asked for and then cached.
 */
using System.Runtime.InteropServices;
using ValreVo;
using com.renvonix.geometry;

namespace com.renvonix.automation
{
	using System.Runtime.InteropServices;
	using ValreVo;

	/// <summary>RenvonixPoint - An Renvonix Point.</summary>
	[ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class RenvonixPoint : ValreVo.IADPoint
	{
		private PointXYZ pntXYZ;
		private object _ncw_obj;
		
		public RenvonixPoint(double x, double y, double z)
		{
			pntXYZ = new PointXYZ(x, y, z);
		}
		
		public RenvonixPoint(PointXYZ pntXYZ)
		{
			this.pntXYZ = pntXYZ;
		}
		
		public virtual double X
		{
			get
			{
				return pntXYZ.x;
			}
			
		}
		
		public virtual double Y
		{
			get
			{
				return pntXYZ.y;
			}
			
		}
		
		public virtual double Z
		{
			get
			{
				return pntXYZ.z;
			}
			
		}
		
		public virtual PointXYZ getPoint()
		{
			return pntXYZ;
		}


		/// <summary>
		/// Built on the first call and reused afterwards, so every caller of one point gets the
		/// same wrapper object.
		/// </summary>
		public virtual object getNETCallableWrapper()
		{
			if (_ncw_obj == null)
			{
				_ncw_obj = new RenvonixPoint_NCW(this);
			}
			return _ncw_obj;
		}
	}
}
