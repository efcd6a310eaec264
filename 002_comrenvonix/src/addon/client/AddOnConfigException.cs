namespace com.renvonix.addon.client
{
	// AddOnConfigException
	/** An AddOnConfigException is thrown when an exception occurs parsing an Add-On configuration
	 * XML file.
	 */
	public class AddOnConfigException : com.renvonix.executive.locale.LException
	{
		/// <summary>
		/// isResourceID tells the base class whether the first argument is literal text or a
		/// resource key; this file always passes literal text with false.
		/// </summary>
		public AddOnConfigException(string messageOrResourceID, bool isResourceID) : base(messageOrResourceID, isResourceID)
		{
		}
	} //AddOnConfigException
}
