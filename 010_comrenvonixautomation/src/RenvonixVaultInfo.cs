using System.Runtime.InteropServices;
using ValreVo;

namespace com.renvonix.automation {
	/// <summary>
	/// The user's vault as the save pages read it: the vault is in use when the vault
	/// application is there and the user may use it; its drive and the vault the user last
	/// selected ("vault_selected" in the user profile).
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class RenvonixVaultInfo : IADVaultInfo {
		private RenvonixRoot root;

		public RenvonixVaultInfo(RenvonixRoot root)
		{
			this.root = root;
		}

		public virtual bool IsUsingVault {
			get { return com.renvonix.repository.VaultManager.getSingleton().isMFilesAvailable() && com.renvonix.client.ClientContext.getSingleton().mayUseRenvonixVault(); }
		}

		public virtual string VaultDriveLetter {
			get { return com.renvonix.repository.VaultManager.getSingleton().getMFilesDriveLetter(); }
		}

		public virtual string SelectedVaultName {
			get { return IsUsingVault ? (string)com.renvonix.client.ClientContext.getSingleton().getUserProfile().getValue("vault_selected") : null; }
		}

		public virtual IADRoot Root {
			get { return root; }
		}
	}
}
