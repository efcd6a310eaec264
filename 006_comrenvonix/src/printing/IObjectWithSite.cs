namespace com.renvonix.printing
{
	/// <summary>
	/// Lets the print dialog hand its site to a print dialog callback.
	/// </summary>
	public interface IObjectWithSite
	{
		void SetSite(object pUnkSite);

		object GetSite(System.Guid riid);
	}
}
