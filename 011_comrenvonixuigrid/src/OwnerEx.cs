using com.ms.wfc.ui;
using com.ms.vjsharp.cor;


namespace com.renvonix.ui.grid
{
	/// <summary>
	/// Declares no members and is marked with JavaFlags only.
	/// </summary>
	[JavaFlags(32)]
	public class OwnerEx
	{
	}
}
