/*
 * Declares the COM dual interface through which a client reads a bill-of-materials table session.
 * The client can export it, read its style and size, read its header and data fonts, and read
 * single cells. It extends IADSession, so a holder of this interface also has that interface's
 * members. Cells are read one at a time through Value, with RowCount and ColumnCount giving how
 * many there are to walk.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
/// <summary>
/// The Guid and the DispId numbers form the COM contract: late-bound callers look members up by
/// these dispatch ids, so changing or reusing one breaks existing clients.
/// </summary>
[ComVisible(true)]
[Guid("c95c0286-f202-4406-a359-870007a06f90")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
[DescriptionAttribute("IADBOMTableSession interface")]
public interface IADBOMTableSession : IADSession
{
	[DispId(1)]
	[DescriptionAttribute("Exports the BOM Table session as an Renvonix STEP file at the specified filepath. This is an obsolete function.")]
	void ExportSTEP([In] string fileName);
	[DispId(2)]
	[DescriptionAttribute("Export the bill of materials as a .csv file at the specified path.")]
	void ExportBOM([In] string fileName, [In] bool includeHiddenRows);
	[DispId(3)]
	ADBOMTableStyle Style { [DescriptionAttribute("Gets the BOM table style")]get ; }
	[DispId(4)]
	int ColumnCount { [DescriptionAttribute("Gets the number of coulmns in BOM table")]get ; }
	[DispId(5)]
	int RowCount { [DescriptionAttribute("Gets the number of rows in BOM table")]get ; }
	/// <summary>
	/// The flag chooses whether hidden columns are left out of the returned collection; Rows below
	/// takes the same kind of flag for rows.
	/// </summary>
	[DispId(6)]
	[DescriptionAttribute("Gets all the columns in the BOM table")]
	IADBOMColumns Columns([In] bool onlyVisibleOnes);
	[DispId(7)]
	[DescriptionAttribute("Gets all the rows in the BOM table")]
	IADBOMRows Rows([In] bool onlyVisibleOnes);
	[DispId(8)]
	double HeaderRowHeight { [DescriptionAttribute("Gets the height of header row")]get ; }
	[DispId(9)]
	IADDataFont HeaderFont { [DescriptionAttribute("Gets header row font")]get ; }
	/// <summary>
	/// Colours come back as plain ints rather than colour objects; this interface does not fix how
	/// the integer is packed.
	/// </summary>
	[DispId(10)]
	int HeaderFontColor { [DescriptionAttribute("Gets header font color")]get ; }
	[DispId(11)]
	IADDataFont DataFont { [DescriptionAttribute("Gets the data font in the table")]get ; }
	[DispId(12)]
	int DataFontColor { [DescriptionAttribute("Gets data font color in the table")]get ; }
	/// <summary>
	/// Both indices are plain ints and nothing here fixes their base, so bound any loop with
	/// RowCount and ColumnCount.
	/// </summary>
	[DispId(13)]
	[DescriptionAttribute("Gets the value stored at the provided row and column index")]
	string Value([In] int pRowIndex, [In] int pColumnIndex);
	[DispId(14)]
	bool IsBottomUpDisplay { [DescriptionAttribute("Returns whether table is in Bottom Up Display i.e. column headers at the bottom")]get ; }
}
}
