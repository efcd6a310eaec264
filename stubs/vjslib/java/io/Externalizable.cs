// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public interface Externalizable : Serializable
	{
		void writeExternal(ObjectOutput @out);

		void readExternal(ObjectInput @in);
	}
}
