// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
namespace MFilesAPI
{
	/// <summary>The files of a vault object, indexed from 1.</summary>
	public interface IObjectFiles
	{
		int Count { get; }

		ObjectFile this[int index] { get; }
	}
}
