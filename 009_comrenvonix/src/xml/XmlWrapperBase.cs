/*
 * Base for XML wrappers, giving an empty class-registration hook.
 */
namespace com.renvonix.xml
{
	public abstract class XmlWrapperBase : IXmlSerializable
	{
		public virtual void onXmlSerializedClassRegistration()
		{
		}
	}
}
