// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	/// <summary>
	/// java.lang.System. Note: inside namespace java.lang (and in files with "using java.lang;" inside their
	/// namespace) the name System means this class: write global::System for .NET's namespace.
	/// </summary>
	public sealed class System
	{
		private static readonly long epochTicks = new global::System.DateTime(1970, 1, 1, 0, 0, 0, global::System.DateTimeKind.Utc).Ticks;

		private static java.util.Properties props;

		public static java.io.PrintStream @out = new java.io.PrintStream(global::System.Console.OpenStandardOutput(), true);

		public static java.io.PrintStream err = new java.io.PrintStream(global::System.Console.OpenStandardError(), true);

		public static java.io.InputStream @in = new java.io.InputStream.NetStream(global::System.Console.OpenStandardInput());

		private System()
		{
		}

		public static long currentTimeMillis() => (global::System.DateTime.UtcNow.Ticks - epochTicks) / global::System.TimeSpan.TicksPerMillisecond;

		public static void arraycopy(object src, int srcPos, object dest, int destPos, int length)
		{
			if (src == null || dest == null)
			{
				throw new NullPointerException();
			}
			global::System.Array s = src as global::System.Array;
			global::System.Array d = dest as global::System.Array;
			if (s == null || d == null)
			{
				throw new ArrayStoreException();
			}
			if (length < 0 || srcPos < 0 || destPos < 0 || srcPos + length > s.Length || destPos + length > d.Length)
			{
				throw new ArrayIndexOutOfBoundsException();
			}
			global::System.Type se = s.GetType().GetElementType(), de = d.GetType().GetElementType();
			if (se != de && (se == typeof(sbyte) || se == typeof(byte)) && (de == typeof(sbyte) || de == typeof(byte)))
			{
				// J# byte[] (sbyte[]) and .NET byte[] are the same bytes: copy them as such.
				global::System.Buffer.BlockCopy(s, srcPos, d, destPos, length);
				return;
			}
			global::System.Array.Copy(s, srcPos, d, destPos, length);
		}

		public static int identityHashCode(object obj) => obj == null ? 0 : global::System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);

		public static java.util.Properties getProperties()
		{
			lock (typeof(System))
			{
				if (props == null)
				{
					java.util.Properties p = new java.util.Properties();
					string home = global::System.Environment.GetFolderPath(global::System.Environment.SpecialFolder.UserProfile);
					p.setProperty("java.version", "1.1.4");
					p.setProperty("java.vendor", "Microsoft Corp.");
					p.setProperty("os.name", global::System.Environment.OSVersion.Platform == global::System.PlatformID.Win32NT ? "Windows NT" : global::System.Environment.OSVersion.Platform.ToString());
					p.setProperty("os.version", global::System.Environment.OSVersion.Version.ToString());
					p.setProperty("os.arch", global::System.Environment.Is64BitOperatingSystem ? "amd64" : "x86");
					p.setProperty("user.name", global::System.Environment.UserName);
					p.setProperty("user.home", home);
					p.setProperty("user.dir", global::System.Environment.CurrentDirectory);
					p.setProperty("java.io.tmpdir", global::System.IO.Path.GetTempPath());
					p.setProperty("file.separator", global::System.IO.Path.DirectorySeparatorChar.ToString());
					p.setProperty("path.separator", global::System.IO.Path.PathSeparator.ToString());
					p.setProperty("line.separator", global::System.Environment.NewLine);
					p.setProperty("file.encoding", "Cp1252");
					p.setProperty("java.class.path", global::System.AppDomain.CurrentDomain.BaseDirectory);
					p.setProperty("java.home", global::System.AppDomain.CurrentDomain.BaseDirectory);
					props = p;
				}
				return props;
			}
		}

		public static void setProperties(java.util.Properties p)
		{
			lock (typeof(System))
			{
				props = p;
			}
		}

		public static string getProperty(string key) => getProperties().getProperty(key);

		public static string getProperty(string key, string def) => getProperties().getProperty(key, def);

		public static string setProperty(string key, string value) => (string)getProperties().setProperty(key, value);

		public static void exit(int status)
		{
			global::System.Console.Out.Flush();
			global::System.Environment.Exit(status);
		}

		public static void gc() => global::System.GC.Collect();

		public static void setOut(java.io.PrintStream stream) => @out = stream;

		public static void setErr(java.io.PrintStream stream) => err = stream;

		public static void setIn(java.io.InputStream stream) => @in = stream;

		public static void load(string name)
		{
		}
	}
}
