using System;
using com.ms.win32;

namespace com.renvonix.executive.license
{
	/// <summary>
	/// The rest of LicenseDll: loading the licensing library and the machine's site key.
	/// </summary>
	public sealed partial class LicenseDll
	{
		/// <summary>
		/// Loads the licensing library and keeps it loaded until doUnload; the handle stays 0
		/// when the library is not there, and every native call then fails.
		/// </summary>
		private void doLoad()
		{
			lock (this)
			{
				if (this.moduleHandle == 0)
				{
					this.moduleHandle = Kernel32.LoadLibrary(LICENSING_DLL);
				}
			}
		}

		/// <summary>
		/// The site key of this machine (its activation key) as the licensing library reports it;
		/// empty when the library cannot be called.
		/// </summary>
		public System.String getSiteKey()
		{
			try
			{
				return callIbgvukbvgeqfg();
			}
			catch (DllNotFoundException)
			{
			}
			catch (EntryPointNotFoundException)
			{
			}
			return "";
		}
	}
}
