/*
 * Specializes the assembly constraint interface for align constraints, adding an Offset parameter
 * that, according to its description, is returned only when one exists.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	/// <summary>
	/// Summary description for IADAlignConstraint.
	/// </summary>
	[
	  ComVisible(true),
	  Description("IADAlignConstraint interface"),
	  InterfaceType(ComInterfaceType.InterfaceIsDual),
	  GuidAttribute("E533C0A8-2B68-454b-A2D9-14B0DD11712E")
	]
	public interface IADAlignConstraint : IADAssemblyConstraint
	{
		[DispId(1)]
		IADParameter Offset{[Description("Gets Offset Parameter if exists")] get;}
	}
}
