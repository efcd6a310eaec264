// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl.serialization
{
	/// <summary>Hands out the surrogate selector that the program's serializers use, so that types
	/// which cannot serialize themselves (HashMap) get a surrogate.</summary>
	public interface ISerializationSurrogateManager
	{
		System.Runtime.Serialization.SurrogateSelector getSurrogateSelector();
	}
}
