/*
 * Represents one named design parameter: its type, value, units, equation and comment, plus the
 * source IDs used when it is externally driven. Every property except Type, ParameterType and Root
 * is settable. Remove is called on the parameter itself, because the collection interface declares
 * no removal method.
 */
#pragma warning disable 1591

namespace ValreVo
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	[Guid("C6427A08-343F-4a13-AE23-B11D97E0A4D3"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true), Description("IADParameter interface")]
	public interface IADParameter
	{
		// Methods:
		[DispId(12), Description("Removes the parameter")]
		void Remove();

		// Properties:
		[DispId(1)]
		ADObjectType Type { [Description("Returns a pre-defined constant that identifies the type of this object")] get; }
		
		[DispId(2)]
		ADParameterType ParameterType { [Description("Returns the type of the parameter")] get; }
		
		[DispId(3)]
		IADRoot Root { [Description("Returns the automation root")] get; }

		[DispId(4)]
		string Name { [Description("Sets/Returns the name of the parameter")] get; set; }

		[DispId(5)]
		double Value { [Description("Sets/Returns the value of the parameter")] get; set; }

		/// <summary>
		/// Value and Equation are separate settable properties; this interface does not define how
		/// setting one affects the other.
		/// </summary>
		[DispId(6)]
		string Equation { [Description("Sets/Returns current equation of the parameter")] get; set; }

		[DispId(7)]
		bool ExternallyDriven { [Description("Sets/Returns the 'externally driven' property for the parameter")] get; set; }

		[DispId(8)]
		ADUnits Units { [Description("Sets/Returns the units for the parameter's value")] get; set; }

		/// <summary>
		/// The lower-case name comment is part of the COM contract, and renaming it changes the
		/// name that late-bound clients look up.
		/// </summary>
		[DispId(9)]
		string comment { [Description("Sets/Returns the comment for the parameter")] get; set; }

		/// <summary>
		/// SourceDocumentID and SourceItemID are written independently of ExternallyDriven, each
		/// through its own call; the interface does not tie them together.
		/// </summary>
		[DispId(10)]
		string SourceDocumentID { [Description("Sets/Returns the source Document ID for an externally driven parameter")] get; set; }

		[DispId(11)]
		string SourceItemID { [Description("Sets/Returns the source Item ID for an externally driven parameter")] get; set; }
	}
}

#pragma warning restore
