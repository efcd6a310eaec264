namespace com.renvonix.printing
{
	/// <summary>
	/// The print dialog's services, handed to its callback object as the site.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IPrintDialogServices
	{
	}
}
