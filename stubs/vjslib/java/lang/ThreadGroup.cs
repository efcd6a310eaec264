// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	/// <summary>java.lang.ThreadGroup: one group here, holding every thread.</summary>
	public class ThreadGroup
	{
		internal static readonly ThreadGroup main = new ThreadGroup("main");

		private readonly string name;

		public ThreadGroup(string name) => this.name = name;

		public string getName() => name;
	}
}
