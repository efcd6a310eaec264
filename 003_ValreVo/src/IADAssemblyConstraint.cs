/*
 * Defines the members shared by assembly constraints, which the align and angle constraint
 * interfaces extend: constraint kind, name, participating target proxies, a settable suppression
 * flag, the automation object type and an error flag from evaluation.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	/// <summary>
	/// Summary description for IADAssemblyConstraint.
	/// </summary>
	[
	  ComVisible(true),
	  Description("IADAssemblyConstraint interface"),
	  InterfaceType(ComInterfaceType.InterfaceIsDual),
	  GuidAttribute("118EBC42-7D5C-491f-B98C-ED9F95D1F5F9")
	]
	public interface IADAssemblyConstraint 
	{

		/// <summary>
		/// ConstraintType identifies the specific constraint kind, which a caller can check before
		/// casting to a derived interface such as the align or angle constraint.
		/// </summary>
		[DispId(1)]
		ADAssemblyConstraintType ConstraintType
		{
			[Description("Gets Type of the Constraint")]
			get;
		}
		
		[DispId(2)]
		string Name
		{
			[Description("Gets Name of the Constraint")]
			get;
		}
		[DispId(3)]
		IObjectCollector Participants
		{
			[Description("Returns list of Target Proxies participating in this constraint")]
			get;
		}
		/// <summary>
		/// IsSuppressed is the only settable member here; the assembly session also offers
		/// SuppressConstraints and UnsuppressConstraints for whole collectors of constraints.
		/// </summary>
		[DispId(4)]
		bool IsSuppressed
		{
			[Description("Gets/sets the suppression state of this constraint")]
			get;set;
		}
		[DispId(5)]
		ADObjectType Type { [Description("Returns a pre-defined constant that identifies the type of this object")] get; }
  
		[DispId(6)]
		bool HasError
		{
			[Description("Returns True if an error was encountered in evaluating the constraint")]
			get;
		}
	}
}
