using System.Runtime.InteropServices;
using ValreVo;

namespace com.renvonix.automation
{
	/// <summary>RenvonixGeometryFactory - makes the automation points and vectors from coordinates.</summary>
	[ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class RenvonixGeometryFactory : ValreVo.IADGeometryFactory
	{
		public virtual IADPoint CreatePoint(double x, double y, double z)
		{
			return new RenvonixPoint(x, y, z);
		}

		public virtual IADVector CreateVector(double x, double y, double z)
		{
			return new RenvonixVector(x, y, z);
		}
	}
}
