// Stand-in for the J# runtime (vjslib), written for this project: java.io.ObjectStreamClass, the
// description of a class in an object stream (here its name as the stream records it).
namespace java.io
{
	public class ObjectStreamClass
	{
		private readonly string name;

		public ObjectStreamClass(string name)
		{
			this.name = name;
		}

		public virtual string getName() => name;

		public static ObjectStreamClass lookup(java.lang.Class c) => new ObjectStreamClass(java.lang.Class.ToType(c).AssemblyQualifiedName);

		public override string ToString() => name;
	}
}
