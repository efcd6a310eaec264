// Stand-in for the J# runtime (vjslib), written for this project: java.lang.ClassLoader; classes are
// found by name in the loaded assemblies.
namespace java.lang
{
	public class ClassLoader
	{
		private static readonly ClassLoader system = new ClassLoader();

		public static ClassLoader getSystemClassLoader() => system;

		public virtual Class loadClass(string name) => Class.forName(name);

		/// <summary>A resource found the way getSystemResourceAsStream finds it; null when there is none.</summary>
		public virtual global::java.io.InputStream getResourceAsStream(string name) => getSystemResourceAsStream(name);

		/// <summary>A resource of that name in the program's folder, or null.</summary>
		public static global::java.io.InputStream getSystemResourceAsStream(string name)
		{
			string path = global::System.IO.Path.Combine(global::System.AppDomain.CurrentDomain.BaseDirectory, name);
			return global::System.IO.File.Exists(path) ? new global::java.io.FileInputStream(path) : null;
		}
	}
}
