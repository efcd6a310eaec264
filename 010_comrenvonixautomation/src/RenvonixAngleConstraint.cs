/*
 * COM-visible angle constraint over an assembly mating; its Angle property delegates to get_Angle,
 * which returns the base class's getParameter result.
 */
using System.Runtime.InteropServices;

using ValreVo;

using com.renvonix.design;

namespace com.renvonix.automation
{
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class RenvonixAngleConstraint:RenvonixAssemblyConstraint, IADAngleConstraint
	{
		public RenvonixAngleConstraint(RenvonixRoot root, RenvonixAssemblySession session, IDesignMating dsnMating):base(root, session, dsnMating)
		{
			
			return ;
		}
		
		public virtual IADParameter get_Angle()
		{
            return getParameter();
		}
		/// <summary>
		/// Explicit implementation, reachable only through the interface.
		/// </summary>
		ValreVo.IADParameter ValreVo.IADAngleConstraint.Angle { get { return get_Angle(); } }
	}
}
