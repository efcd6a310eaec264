/*
 * A single parameterless hook tied to XML-serialized class registration.
 */
namespace com.renvonix.xml
{
	[ComExtensions.JavaInterface]
	public interface IXmlSerializable
	{
		void onXmlSerializedClassRegistration();
	}
}
