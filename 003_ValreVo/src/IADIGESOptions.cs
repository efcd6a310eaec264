/*
 * Declares the dual COM interface for reading and setting IGES export options: eight boolean
 * flags, a units value and an integer end-of-line length. Each option is its own property pair,
 * and no method applies them together. Warning 1591 is switched off because Description attributes
 * carry the help text instead of XML doc comments.
 */
#pragma warning disable 1591

namespace ValreVo
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	/// <summary>
	/// The Guid fixes the COM identity. Because the interface is dual, clients may bind through the
	/// vtable in declaration order or by DispId, so reordering members or renumbering DispIds
	/// breaks existing callers.
	/// </summary>
	[Guid("F0F76EB3-4904-4e7a-8E15-B13D7BCB572C"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true), Description("IADIGESOptions interface")]
	public interface IADIGESOptions
	{
		// Properties:
		[DispId(1)]
		bool IsMSBO { [Description("Gets/sets the flag indicating if the MSBO IGES option is enabled")] get; set; }
		
		[DispId(2)]
		bool IsAutoCAD { [Description("Gets/sets the flag indicating if the AutoCAD IGES option is enabled")] get; set; }
		
		[DispId(3)]
		bool IsJAMA { [Description("Gets/sets the flag indicating if the JAMA IGES option is enabled")] get; set; }
		
		[DispId(4)]
		bool HasWireAsCopiousData { [Description("Gets/sets the flag indicating if the \"Wire as Copious data\" IGES option is enabled")] get; set; }
		
		[DispId(5)]
		bool HasTrimmedCurves { [Description("Gets/sets the flag indicating if the \"Trimmed Curves\" IGES option is enabled")] get; set; }
		
		[DispId(6)]
		bool HasTrimSurfacesAsNURBS { [Description("Gets/sets the flag indicating if the \"Trim Surfaces as NURBS\" IGES option is enabled")] get; set; }
		
		[DispId(7)]
		bool HasEllipsesAsNURBS { [Description("Gets/sets the flag indicating if the \"Ellipses as NURBS\" IGES option is enabled")] get; set; }
		
		[DispId(8)]
		bool HasBoundedSurfaces { [Description("Gets/sets the flag indicating if the \"Bounded Surfaces\" IGES option is enabled")] get; set; }
		
		[DispId(9)]
		ADUnits Units { [Description("Gets/sets the units used when exporting IGES files")] get; set; }
		
		/// <summary>
		/// This is a plain int, so the interface itself enforces no range; any check on the value
		/// happens in the implementing object.
		/// </summary>
		[DispId(10)]
		int EOLLength { [Description("Gets/sets the EOL length IGES option.  Value must be between 1 through 4")] get; set; }
	}
}

#pragma warning restore
