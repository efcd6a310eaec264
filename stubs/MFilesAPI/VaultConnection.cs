// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
namespace MFilesAPI
{
	/// <summary>A vault this client can reach, by name.</summary>
	public class VaultConnection
	{
		private readonly MFilesClientApplication application;
		public readonly string Name;

		internal VaultConnection(MFilesClientApplication application, string name)
		{
			this.application = application;
			Name = name;
		}

		public Vault BindToVault(uint parentWindow, bool canLogIn, bool returnNullIfCancelledByUser)
		{
			return application.bind(Name);
		}
	}
}
