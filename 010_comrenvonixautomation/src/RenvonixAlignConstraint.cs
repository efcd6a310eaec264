/*
 * Exposes an assembly mating as an align constraint to COM clients, which reach it through its
 * implemented interfaces because no class interface is generated; Offset comes from the base
 * class's getParameter.
 */
using System.Runtime.InteropServices;

using ValreVo;

using com.renvonix.design;

namespace com.renvonix.automation
{
	
	/// <summary> Exposes IADAlignConstraint interface. 
	/// 
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class RenvonixAlignConstraint:RenvonixAssemblyConstraint, IADAlignConstraint
	{
		
		
		public RenvonixAlignConstraint(RenvonixRoot root, RenvonixAssemblySession session, IDesignMating dsnMating):base(root, session, dsnMating)
		{
			
			return ;
		}
		
		public virtual IADParameter get_Offset()
		{
            return getParameter();
		}
		ValreVo.IADParameter ValreVo.IADAlignConstraint.Offset { get { return get_Offset(); } }
	}
}
