/*
 * Starts the client application and builds its configuration before it runs. main,
 * startForService, startForAutomation and startForDebug each fill the Configurator singleton with
 * defaults through setDefaultConfigurationProperties. They then add runtime properties from the
 * registry, from command-line switches or from their own arguments, build a ServerAdminSurrogate
 * and an ApplicationHost, initialize ClientContext with both and run it. main hands the whole
 * startup to startForService when any argument is -x. In service mode a ControlCodeMonitor thread
 * passes byte codes read from standard input to the host, and a Run-key value for the notifier
 * executable is written before the client runs and removed after it stops.
 */
using System;
using com.ms.wfc.app;
using com.ms.wfc.io;
using com.ms.wfc.util;
using com.renvonix.admin;
using com.renvonix.admin.server;
using com.renvonix.client;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.os;
using com.renvonix.utils;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;

namespace com.renvonix.app
{
	 
	public sealed partial class Client
	{
		private const System.String CURRENT_VERSION_KEY = "software\\microsoft\\windows\\currentVersion";
		/// <summary>
		/// Full path of the per-user Run key, used to delete the notifier entry; the entry is
		/// created by opening CURRENT_VERSION_KEY and creating RUN_KEY under it.
		/// </summary>
		private const System.String CURRENT_VERSION_RUN_KEY = CURRENT_VERSION_KEY + "\\Run";
		private const System.String RUN_KEY = "Run";
		private const System.String NOTIFIER_VALUE = "RenvonixClientServiceNotifier";
		private const System.String NOTIFIER_FILENAME = "RenvonixClientServiceNotifier.exe";
		/// <summary>
		/// Records that startForAutomation has already run once in this process, so later calls
		/// reinitialize OfflineIdentityManager before running again.
		/// </summary>
		private static bool startedForAutomation = false;
		private const int CODE_LOGON = 200;
		private const int CODE_LOGOUT = 201;
		private const int CODE_SHUTDOWN = 202;
		private static void  setDefaultConfigurationProperties()
		{
			setDefaultConfigurationProperties(false);
		}
		/// <summary>
		/// With bStartForAutomation true, the registry lookup for the admin host is skipped and
		/// AllowClientToConnect is not set, so those values come only from elsewhere.
		/// </summary>
		private static void  setDefaultConfigurationProperties(bool bStartForAutomation)
		{
			Configurator config = Configurator.getSingleton();
			
			System.String s = config.getProperty("AdminHost");
			System.String w = config.getProperty("Secure");
			// A missing Secure setting defaults to "enabled"; the registry may still override it
			// below.
			if (w == null)
			{
				w = "enabled";
			}
			// The registry is consulted only when the configuration has no AdminHost yet, so a
			// configured host always wins over the stored one.
			if ((s == null) && (!bStartForAutomation))
			{
				// try to get the server name from the registry if none is present in config
				try
				{
					RegistryKey renvonixKey = ApplicationContext.getRenvonixRegistryKeyFromLocalMachine(true);
					RegistryKey k = renvonixKey.getSubKey("Server");
					if (k != null)
					{
						{
							s = (System.String) k.getValue("RunningAdminUrl");
							if (s != null)
							{
								config.addDefaultProperty("AdminHost", s);
							}
							java.lang.Integer cs;
							// RunningAdminSecure is read as an integer: 1 gives "enabled" and any
							// other number gives "disabled"; a missing value leaves w as it was.
							cs = (java.lang.Integer) k.getValue("RunningAdminSecure");
							if (cs != null)
							{
								w = (cs.intValue() == 1) ? "enabled" : "disabled";
								config.addDefaultProperty("Secure", w);
							}
						}
					}
				}
				catch (System.Exception)
				{
					// it's not a fatal error if it fails - user will be prompted for a host
				}
			}
			// consolidate additional defaults here
			config.addDefaultProperty("Log", "Advisory");
			config.addDefaultProperty("LogWindow", "disabled");
			config.addDefaultProperty("Mode", "Standalone");
			// w is added here again so Secure has a default even when the registry path above was
			// skipped or failed.
			config.addDefaultProperty("Secure", w);
			config.addDefaultProperty("RuntimeEnvironment", "client_shell");
			if (!bStartForAutomation)
			{
				config.addRuntimeProperty("AllowClientToConnect", "enabled");
			}
		}
		/// <summary>
		/// Reads an integer value under the application's local-machine registry key and maps 0 to
		/// false and anything else to true. A missing or non-integer value makes the call throw,
		/// and every caller wraps it in try/catch, so the related setting is then left unchanged.
		/// </summary>
		private static bool getRegistryBooleanValue(System.String name)
		{
			RegistryKey renvonixKey = ApplicationContext.getRenvonixRegistryKeyFromLocalMachine(true);
			java.lang.Integer fs = (java.lang.Integer) renvonixKey.getValue(name);
			int intValue = fs.intValue();
			
			return (intValue == 0)?false:true;
		}
		// A client password may come in the encrypted form that PasswordHelper writes (as the
		// service's registry value does) or in plain text: the encrypted one is decrypted.
		private static System.String processPassword(System.String password)
		{
			try
			{
				return PasswordHelper.decryptPassword(password);
			}
			catch (System.Exception)
			{
				// Any exception from decryption, not only a format mismatch, falls back to the
				// text as given.
				return password;
			}
		}
	    /// <summary>
	    /// A value that is not a string makes the cast throw; callers catch that and skip the
	    /// setting.
	    /// </summary>
	    private static System.String getRegistryStringValue(System.String name)
		{
			RegistryKey renvonixKey = ApplicationContext.getRenvonixRegistryKeyFromLocalMachine(true);
			System.String value_Renamed = (System.String) renvonixKey.getValue(name);
			
			return value_Renamed;
		}
		/// <summary>A switch that still waits for its value is an error naming it.</summary>
		private static void  checkNoPendingSwitch(char switchChar)
		{
			// The comparison is case-insensitive, so '-h' and '-H' behave alike. The '\0' that
			// means no pending switch matches no case, so the method returns quietly.
			switch (char.ToUpperInvariant(switchChar))
			{
				
				case 'F': 
					throw new java.lang.Exception("Expecting filename for command line switch: -" + switchChar);
				
				case 'H': 
					throw new java.lang.Exception(LString.getLocalizedString("DLG_ClientShell_160") + switchChar);
				
				case 'L': 
					throw new java.lang.Exception(LString.getLocalizedString("DLG_ClientShell_161") + switchChar);
				
				case 'P': 
					throw new java.lang.Exception("Expecting proxy username/password for command line switch: -" + switchChar);
				
				case 'W': 
					throw new java.lang.Exception("Expecting token for command line switch: -" + switchChar);
				
				case '*': 
					throw new java.lang.Exception(LString.getLocalizedString("DLG_ClientShell_164") + switchChar);
			}
		}
		/// <summary>
		/// Walks the arguments once as a small state machine: switchChar holds a switch that is
		/// waiting for its value, and the next token is consumed as that value. Trace of "-h host1
		/// -* user/pw": -h sets switchChar; host1 becomes AdminHost; -* sets switchChar; user/pw
		/// becomes ClientUsername and ClientPassword.
		/// </summary>
		private static void  processCommandLineArguments(System.String[] arguments)
		{
			bool bSetSwitch = false;	// if user specifies host, use secure protocol by default
			bool bIgnoreCertificateErrors = false;	// used to set default if -i is not on cmd line
			int sep;
			
			char switchChar = '\0';
			for (int i = 0; i < arguments.Length; i++)
			{
				System.String s = arguments[i];
				
				// An argument made only of whitespace is rejected outright rather than being
				// treated as a value or a file name.
				if (s.Trim().Length == 0)
				{
					throw new java.lang.Exception("Invalid command line argument (empty)");
				}
				
				// Only tokens exactly two characters long beginning with '-' count as switches;
				// "-host" falls to the value or file branches. A switch arriving while another
				// still waits, as in "-h -x", makes checkNoPendingSwitch throw.
				if (s[0] == '-' && s.Length == 2)
				{
					checkNoPendingSwitch(switchChar);
					
					switch (char.ToUpperInvariant(s[1]))
					{
						
						case 'F':  //F
						case 'H':  //H
						case 'L':  //L
						case 'P':  //P
						case 'W':  //W
						case '*':  //*
							// The original character is kept, so error messages echo the case the
							// user typed.
							switchChar = s[1];
							break;
						
						case 'I': 
							// -I => Insecure
							Configurator.getSingleton().addRuntimeProperty("Secure", "disabled");
							// Remembers -I so the end of parsing does not switch Secure back on
							// after an -h.
							bIgnoreCertificateErrors = true;
							break;
						
						case 'N': 
							// -N => No Connect
							Configurator.getSingleton().addRuntimeProperty("AllowClientToConnect", "disabled");
							
							break;
						
						case 'Q': 
							// -q ignore certificate errors.
							Configurator.getSingleton().addRuntimeProperty("IgnoreCertificateErrors", "enabled");
							break;
						
						case 'S': 
							// -S => Client Plus
							Configurator.getSingleton().addRuntimeProperty("Mode", "ClientPlus");
							break;
						
						case 'X': 
							// -X => Run as Service
							Configurator.getSingleton().addRuntimeProperty("RunAsService", "enabled");
							break;
						
						case '?': 
							// -? => display help
							System.Console.Out.WriteLine("usage: jview com.renvonix.app.Client <switches>");
							System.Console.Out.WriteLine("switches:");
							System.Console.Out.WriteLine("-d use default host");
							System.Console.Out.WriteLine(LString.getLocalizedString("DLG_ClientShell_169"));
							System.Console.Out.WriteLine(LString.getLocalizedString("DLG_ClientShell_170"));
							System.Console.Out.WriteLine(LString.getLocalizedString("DLG_ClientShell_171"));
							System.Console.Out.WriteLine("-p <proxy username/password>");
							System.Console.Out.WriteLine("-q ignore certificate errors");
							System.Console.Out.WriteLine(LString.getLocalizedString("DLG_ClientShell_174"));
							System.Console.Out.WriteLine(LString.getLocalizedString("DLG_ClientShell_175"));
							System.Console.Out.WriteLine("-x run as a service");
							System.Console.Out.WriteLine(LString.getLocalizedString("DLG_ClientShell_180"));
							java.lang.System.exit(0);
							break;
						
						default: 
							throw new java.lang.Exception(LString.getLocalizedString("DLG_ClientShell_181") + s[1]);
						
					}
				}
				else if (switchChar != '\0')
				{
					// sep is reset for each value because only the P and * cases set it.
					sep = 0;
				    switch (char.ToUpperInvariant(switchChar))
				    {
						
						case 'F': 
							Configurator.getSingleton().addRuntimeProperty("StartupFile", s);
							break;
						
						case 'H': 
							Configurator.getSingleton().addRuntimeProperty("AdminHost", s);
							bSetSwitch = true;
							break;
						
						case 'L': 
							Configurator.getSingleton().addRuntimeProperty("LogWindow", "enabled");
							Configurator.getSingleton().addRuntimeProperty("Log", s);
							break;
						
						case 'P': 
							// Splits on the first '/': "proxy1/a/b" gives user "proxy1" and
							// password "a/b". A value with no '/' sets an empty password, and a
							// value starting with '/' (sep 0) sets neither property.
							sep = s.IndexOf('/');
							if (sep == - 1)
							{
								Configurator.getSingleton().addRuntimeProperty("ProxyUserName", s);
								Configurator.getSingleton().addRuntimeProperty("ProxyPassword", "");
							}
							else if (sep > 0)
							{
								Configurator.getSingleton().addRuntimeProperty("ProxyUserName", s.Substring(0, sep));
								Configurator.getSingleton().addRuntimeProperty("ProxyPassword", s.Substring(sep + 1));
							}
							break;
						
						case 'W': 
							Configurator.getSingleton().addRuntimeProperty("StartupWeb", s);
							break;
						
						case '*': 
							sep = s.IndexOf('/');
							if (sep == - 1)
							{
								Configurator.getSingleton().addRuntimeProperty("ClientUsername", s);
								Configurator.getSingleton().addRuntimeProperty("ClientPassword", "");
							}
							else if (sep > 0)
							{
								Configurator.getSingleton().addRuntimeProperty("ClientUsername", s.Substring(0, sep));
								// Only the client password passes through processPassword; the
								// proxy password above is stored exactly as typed.
								Configurator.getSingleton().addRuntimeProperty("ClientPassword", processPassword(s.Substring(sep + 1)));
							}
							break;
						}
					// Clearing the pending switch makes the next token be parsed as a switch or a
					// file name again.
					switchChar = '\0';
				}
				else if (File.exists(s))
				{
					Configurator.getSingleton().addRuntimeProperty("StartupFile", s);
				}
				else
				{
					throw new java.lang.Exception((LString.getLocalizedString("DLG_ClientShell_182") + s));
				}
			}
			// A switch still pending at the end never received its value.
			checkNoPendingSwitch(switchChar);
			// Naming a host forces a secure connection unless -i also appeared anywhere on the
			// line. For example, "-h host1" ends with Secure enabled, while "-h host1 -i" keeps it
			// disabled.
			if (bSetSwitch && (!bIgnoreCertificateErrors))
			{
				Configurator.getSingleton().addRuntimeProperty("Secure", "enabled");
			}
			
		}
		public static void  main(System.String[] arguments)
		{
			// -x is looked for before any other setup, case-insensitively, so the service path
			// gets the whole argument list and runs its own initialization.
			for (int i = 0; i < arguments.Length; i++)
			{
				if (System.String.Equals(arguments[i], "-x", System.StringComparison.OrdinalIgnoreCase))
				{
					startForService(arguments);
					
					// we call cleanupAfterMainReturns here rather than by
					// default because the service-based startup path needs
					// special handling to terminate correctly
					Utilities.cleanupAfterMainReturns();
					return ;
				}
			}
			
			// Defaults must be in place before ApplicationContext is initialized and before the
			// command line adds runtime properties.
			setDefaultConfigurationProperties();
			
			ApplicationContext.initializeClass(new ClientProblemReporter());
			
			ApplicationTerminateHandlerRegistrar.getSingleton().registerHandler(ClientTerminateHandler.getSingleton());
			
			try
			{
				
				processCommandLineArguments(arguments);
				
				// Log maps Trace to level 2, Debug to 3 and Verbose to 4. Any other value,
				// including the "Advisory" default, leaves the log level unchanged.
				System.String seLog = Configurator.getSingleton().getProperty("Log");
				if (seLog != null && System.String.Equals(seLog, "Trace", System.StringComparison.OrdinalIgnoreCase))
				{
					ApplicationContext.getSingleton().setLogLevel(2);
				}
				else if (seLog != null && System.String.Equals(seLog, "Debug", System.StringComparison.OrdinalIgnoreCase))
				{
					ApplicationContext.getSingleton().setLogLevel(3);
				}
				else if (seLog != null && System.String.Equals(seLog, "Verbose", System.StringComparison.OrdinalIgnoreCase))
				{
					ApplicationContext.getSingleton().setLogLevel(4);
				}
				
				System.String s = Configurator.getSingleton().getProperty("RunAsService");
				// si is 1 only when RunAsService is exactly "enabled" (case-sensitive); otherwise
				// it is 0.
				int si = (s == null || !s.Equals("enabled"))?0:1;
				
				// The same surrogate instance is given to both the ApplicationHost and
				// ClientContext.initializeClass.
				ServerAdminSurrogate adminSurrogate = new ServerAdminSurrogate(LString.getLocalizedString("RENVONIX_METHOD_NOT_IMPLEMENTE"));
				
				ApplicationHost host = new ApplicationHost(si, adminSurrogate);
				
				ClientContext.initializeClass(host, adminSurrogate);
				
				try
				{
					ClientContext.getSingleton().run();
				}
				finally
				{
					// terminate runs even when run throws, and that exception then reaches the
					// outer catch to be reported.
					ClientContext.getSingleton().terminate();
				}
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = ThrowableWrapper.wrapThrowable(e);
				ApplicationContext.report(t, true, true);
			}
			
			// Polls every 100 ms until the terminate handler reports cleanup as done, so
			// process-level cleanup cannot run ahead of it.
			while (!(ClientTerminateHandler.getSingleton().isCleanedUp()))
			{
				System.Threading.Thread.Sleep(100);
			}
			
			Utilities.cleanupAfterMainReturns();
		}
		
		/// <summary>
		/// Does nothing when ClientContext was never initialized, so it can be called before
		/// startup or more than once.
		/// </summary>
		public static void  terminate()
		{
			if (ClientContext.isClassInitialized())
			{
				ClientContext.getSingleton().terminate();
			}
		}
		
		/// <summary>
		/// Unlike main, this path reads no command line and no registry host; only the given
		/// credentials are added, and a null user name or password leaves that property unset.
		/// </summary>
		public static void  startForAutomation(System.String userName, System.String password)
		{
			setDefaultConfigurationProperties(true);
			
			if (userName != null)
			{
				Configurator.getSingleton().addRuntimeProperty("ClientUsername", userName);
			}
			
			if (password != null)
			{
				Configurator.getSingleton().addRuntimeProperty("ClientPassword", processPassword(password));
			}
			
			ServerAdminSurrogate adminSurrogate = new ServerAdminSurrogate(LString.getLocalizedString("RENVONIX_METHOD_NOT_IMPLEMENTE"));
			// The host is created with 2 here, where main passes 0 or 1.
			ApplicationHost host = new ApplicationHost(2, adminSurrogate);
			
			ClientContext.initializeClass(host, adminSurrogate);
			
			// The flag is tested before it is set, so the first call skips the reinitialize and
			// every later call performs it.
			if (startedForAutomation)
			{
				OfflineIdentityManager.reinitialize();
			}
			
			startedForAutomation = true;
			
			ClientContext.getSingleton().run();
		}
		
		/// <summary>
		/// Same sequence as startForAutomation but with full defaults, including the registry host
		/// lookup, a host value of 0, and no reinitialize.
		/// </summary>
		public static void  startForDebug(System.String userName, System.String password)
		{
			setDefaultConfigurationProperties();
			
			if (userName != null)
			{
				Configurator.getSingleton().addRuntimeProperty("ClientUsername", userName);
			}
			
			if (password != null)
			{
				Configurator.getSingleton().addRuntimeProperty("ClientPassword", processPassword(password));
			}
			
			ServerAdminSurrogate adminSurrogate = new ServerAdminSurrogate(LString.getLocalizedString("RENVONIX_METHOD_NOT_IMPLEMENTE"));
			ApplicationHost host = new ApplicationHost(0, adminSurrogate);
			
			ClientContext.initializeClass(host, adminSurrogate);
			
			ClientContext.getSingleton().run();
		}
		
		public static void  startForService(System.String[] arguments)
		{
			setDefaultConfigurationProperties();
			
			// ApplicationContext is initialized here with an extra false argument; main's own
			// initialization never runs on this path because main returns right after calling this
			// method.
			ApplicationContext.initializeClass(new ClientProblemReporter(), false);
			
			Configurator.getSingleton().addRuntimeProperty("RunAsService", "enabled");
			Configurator.getSingleton().addRuntimeProperty("Mode", "ClientPlus");
			
			//Get the host name from the registry.
			try
			{
				// Each registry value is read in its own try block, so a missing or unreadable
				// entry is printed to standard output and the remaining values are still read.
				System.String server = getRegistryStringValue("ServiceServerUrl");
				if (server != null)
				{
					Configurator.getSingleton().addRuntimeProperty("AdminHost", server);
				}
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = ThrowableWrapper.wrapThrowable(e);
				java.lang.System.@out.println(t);
			}
			
			//Find if the connection is Secure or not from the registry.
			try
			{
				
				// Only a stored false changes Secure; true leaves whatever the defaults set.
				System.Boolean secure = getRegistryBooleanValue("ServiceSecure");
				if (!secure)
				{
					Configurator.getSingleton().addRuntimeProperty("Secure", "disabled");
				}
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = ThrowableWrapper.wrapThrowable(e);
				java.lang.System.@out.println(t);
			}
			
			//Get the proxy user name from the registry.
			try
			{
				System.String proxyUserName = getRegistryStringValue("ServiceProxyUserName");
				if (proxyUserName != null)
				{
					Configurator.getSingleton().addRuntimeProperty("ProxyUserName", proxyUserName);
				}
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = ThrowableWrapper.wrapThrowable(e);
				java.lang.System.@out.println(t);
			}
			
			//Get the proxy password from the registry and decrypt it.
			try
			{
				System.String proxyPsswd = getRegistryStringValue("ServiceProxyPassword");
				if (proxyPsswd != null)
				{
					proxyPsswd = PasswordHelper.decryptPassword(proxyPsswd);
					Configurator.getSingleton().addRuntimeProperty("ProxyPassword", proxyPsswd);
				}
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = ThrowableWrapper.wrapThrowable(e);
				java.lang.System.@out.println(t);
			}
			
			//Get the value for  ignore certificate error flag from the registry.
			try
			{
				// Only a stored true changes IgnoreCertificateErrors; false leaves whatever the
				// defaults set.
				System.Boolean ignoreCertError = getRegistryBooleanValue("ServiceIgnoreCertErrors");
				if (ignoreCertError)
				{
					Configurator.getSingleton().addRuntimeProperty("IgnoreCertificateErrors", "enabled");
				}
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = ThrowableWrapper.wrapThrowable(e);
				java.lang.System.@out.println(t);
			}
			
			//Get the username from the registry and join it with the server
			//name to create the alias.
			try
			{
				System.String userName = getRegistryStringValue("ServiceUserName");
				System.String serverAlias = getRegistryStringValue("ServiceServerAlias");
				if ((userName != null) && (serverAlias != null))
				{
					// The stored user and alias are joined with '@': "user1" and "office" give
					// "user1@office". Both must be present or no user name is set.
					Configurator.getSingleton().addRuntimeProperty("ClientUsername", (userName + "@" + serverAlias));
				}
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = ThrowableWrapper.wrapThrowable(e);
				java.lang.System.@out.println(t);
			}
			
			//Get the password from the registry and process it.
			try
			{
				
				System.String passwd = getRegistryStringValue("ServicePassword");
				if (passwd != null)
				{
					Configurator.getSingleton().addRuntimeProperty("ClientPassword", processPassword(passwd));
				}
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = ThrowableWrapper.wrapThrowable(e);
				java.lang.System.@out.println(t);
			}
			
			try
			{
				// Command-line switches are handled after the registry values, so a switch such as
				// -h writes its runtime property after the stored one.
				processCommandLineArguments(arguments);
				
				System.String seLog = Configurator.getSingleton().getProperty("Log");
				if (seLog != null && System.String.Equals(seLog, "Trace", System.StringComparison.OrdinalIgnoreCase))
				{
					ApplicationContext.getSingleton().setLogLevel(2);
				}
				else if (seLog != null && System.String.Equals(seLog, "Debug", System.StringComparison.OrdinalIgnoreCase))
				{
					ApplicationContext.getSingleton().setLogLevel(3);
				}
				else if (seLog != null && System.String.Equals(seLog, "Verbose", System.StringComparison.OrdinalIgnoreCase))
				{
					ApplicationContext.getSingleton().setLogLevel(4);
				}
				
				ServerAdminSurrogate adminSurrogate = new ServerAdminSurrogate(LString.getLocalizedString("RENVONIX_METHOD_NOT_IMPLEMENTE"));
				
				//create a thread to monitor the system.in for logon/logoff/shutdown
				//messages from the notifier process.
				
				ApplicationHost host = new ApplicationHost(1, adminSurrogate);
				ClientContext.initializeClass(host, adminSurrogate);
				
				//Add an entry for the notifier in the registry so that it starts up
				//everytime the user logs in and quits when he/she logs off.
				try
				{
					// The notifier path is the application's home directory joined with
					// NOTIFIER_FILENAME by the platform separator.
					System.String notifierPath = ApplicationContext.getHomeDirectoryPath() + java.io.File.separator + NOTIFIER_FILENAME;
					RegistryKey runKey = Registry.CURRENT_USER.getSubKey(CURRENT_VERSION_KEY, false);
					RegistryKey changeRunKey = runKey.createSubKey(RUN_KEY);
					changeRunKey.setValue(NOTIFIER_VALUE, notifierPath);
				}
				catch (System.Exception)
				{
					// ignored
				}
				
				// The monitor starts only after ClientContext is initialized and before run, so
				// control codes can arrive while the client runs.
				ApplicationContext.assignThreadTo(new ControlCodeMonitor(host));
				
				try
				{
					ClientContext.getSingleton().run();
				}
				finally
				{
					ClientContext.getSingleton().terminate();
				}
			}
			catch (System.Exception e)
			{
				java.lang.Throwable t = ThrowableWrapper.wrapThrowable(e);
				ApplicationContext.report(t, true, true);
			}
			
			try
			{
				// The Run entry is removed after the client stops, whether run succeeded or
				// failed; a failure to delete is ignored.
				RegistryKey runKey = Registry.CURRENT_USER.getSubKey(CURRENT_VERSION_RUN_KEY, false);
				runKey.deleteValue(NOTIFIER_VALUE);
			}
			catch (System.Exception)
			{
				// ignored
			}
			
			ApplicationContext.terminate();
		}
		
		/// <summary>
		/// Runs on its own thread for as long as ApplicationContext stays initialized, forwarding
		/// each byte read from standard input to the host as a control code.
		/// </summary>
		private sealed class ControlCodeMonitor : java.lang.Runnable
		{
			private readonly ApplicationHost host;
			
			public ControlCodeMonitor(ApplicationHost host)
			{
				this.host = host;
			}
			
			public void  run()
			{
				while (ApplicationContext.isClassInitialized())
				{
					
					try
					{
						// Checking available first means read is only called when input is
						// waiting; otherwise the thread sleeps a second and tests again.
						if (java.lang.System.@in.available() == 0)
						{
							java.lang.Thread.sleep(1000);
							continue;
						}
						int code = java.lang.System.@in.read();
						
						// Initialization is tested again after the read, so a code read while the
						// application shuts down is dropped instead of being passed to the host.
						if (ApplicationContext.isClassInitialized())
						{
							ApplicationContext.debug("Client.startForService: read code = " + code);
							host.handleControlCode(code);
						}
					}
					catch (System.Exception)
					{
						// ignored
					}
				}
			}
		}
	}
}
