// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
using System.Collections.Generic;

namespace MFilesAPI
{
	/// <summary>The files to put into a new object.</summary>
	public class SourceObjectFiles
	{
		internal readonly List<string> paths = new List<string>();
	}
}
