namespace com.renvonix.engineering.ui
{
	using System;
	/// <summary>
	/// User profile keys of the engineering dialogs.
	/// </summary>
	public class GlobalProfile
	{
		/// <summary>
		/// Whether the equation editor's missing external reference warning is shown again.
		/// </summary>
		public const String DLG_EQUATION_XREFWARNING_NODISPLAY = "Equation XRef Warning";
	}
}
