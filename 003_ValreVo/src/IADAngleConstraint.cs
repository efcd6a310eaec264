/*
 * Specializes the assembly constraint interface for angle constraints, adding an Angle parameter
 * that, according to its description, is returned only when one exists.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	/// <summary>
	/// Summary description for IADAngleConstraint.
	/// </summary>
	[
	  ComVisible(true),
	  Description("IADAngleConstraint interface"),
	  InterfaceType(ComInterfaceType.InterfaceIsDual),
	  GuidAttribute("382717FE-9DDA-4e12-892C-26521F55C1F8")
	]
	public interface IADAngleConstraint : IADAssemblyConstraint
	{
		[DispId(1)]
		IADParameter Angle{[Description("Gets Angle Parameter if exists")] get;}
	}
}
