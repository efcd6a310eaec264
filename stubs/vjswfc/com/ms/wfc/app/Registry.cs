// Stand-in for WFC (com.ms.wfc.app) written for this project: the registry's root keys.
namespace com.ms.wfc.app
{
	public class Registry
	{
		public static readonly RegistryKey CLASSES_ROOT = new RegistryKey(Microsoft.Win32.Registry.ClassesRoot);
		public static readonly RegistryKey CURRENT_CONFIG = new RegistryKey(Microsoft.Win32.Registry.CurrentConfig);
		public static readonly RegistryKey CURRENT_USER = new RegistryKey(Microsoft.Win32.Registry.CurrentUser);
		public static readonly RegistryKey DYN_DATA = new RegistryKey(Microsoft.Win32.Registry.DynData);
		public static readonly RegistryKey LOCAL_MACHINE = new RegistryKey(Microsoft.Win32.Registry.LocalMachine);
		public static readonly RegistryKey PERFORMANCE_DATA = new RegistryKey(Microsoft.Win32.Registry.PerformanceData);
		public static readonly RegistryKey USERS = new RegistryKey(Microsoft.Win32.Registry.Users);

		private Registry()
		{
		}
	}
}
