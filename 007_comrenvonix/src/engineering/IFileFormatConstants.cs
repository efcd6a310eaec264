using com.ms.lang;
namespace com.renvonix.engineering
{
	/// <summary>
	/// Numeric codes for import and export formats. The codes are not in file-type order (ACISR17
	/// to ACISR19 are 34 to 36, after the AutoCAD 2007 codes), so the next free code is 37.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IFileFormatConstants
	{
		public const int RENVONIX = 1; // the .alb format
		public const int AP_203 = 2; // STEP aka .stp
		public const int AP_214 = 3; // STEP aka .stp
		public const int ACIS5_0 = 5; // .sat
		public const int IGES = 8; // .iges, .igs
		public const int STL = 9; // .stl
		public const int BOM = 10; // BOM List (.xls)
		public const int AUTOCAD2000DWG = 11; // .dwg AutoCAD 2000
		public const int AUTOCAD2000DXF = 12; // .dxf AutoCAD 2000
		public const int AUTOCAD14DWG = 13; // .dwg AutoCAD 14
		public const int AUTOCAD14DXF = 14; // .dxf AutoCAD 14
		public const int ACIS7_0 = 15; // .sat
		public const int CGM = 16; // .cgm
		public const int ACISR10 = 17; // .sat
		public const int ACISR13 = 20; // .sat
		public const int ACISR14 = 21; // .sat
		public const int ACISR15 = 22; // .sat
		public const int ACISR16 = 23; // .sat
		public const int ACISR17 = 34; // .sat
		public const int ACISR18 = 35; // .sat
		public const int ACISR19 = 36; // .sat
		public const int AUTOCAD2004DWG = 24; // .dwg AutoCAD 2004
		public const int JPG = 25;
		public const int BMP = 26;
		public const int PNG = 27;
		public const int TIFF = 28;
		public const int GIF = 29;
		public const int EMF = 30;
		public const int AUTOCAD2004DXF = 31; // .dxf AutoCAD 2004
		public const int AUTOCAD2007DWG = 32; // .dwg AutoCAD 2007
		public const int AUTOCAD2007DXF = 33; // .dxf AutoCAD 2007
		/// <summary>
		/// Equals ACISR19, the highest ACIS code; keep it in step when a newer ACIS code is added.
		/// </summary>
		public const int CURRENT_ACIS_VERSION = 36;
		/// <summary>
		/// Native document kinds sit from 1001 up, clear of the exchange-format codes.
		/// </summary>
		public const int PART = 1001;
		public const int ASSEMBLY = 1002;
		public const int DRAWING = 1003;
	}
}
