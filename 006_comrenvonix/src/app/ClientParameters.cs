/*
 * Parses client command-line switches into string fields and then publishes them to the shared
 * Configurator singleton. fromCommandLine walks the arguments once, holding at most one pending
 * switch that waits for the next token as its value. It throws on empty tokens, unknown switches,
 * stray values and switches left without a value. toConfigurator then sets default properties,
 * filling in the admin host from the registry or the local hostname when none is configured, and
 * adds each non-null field on top as a runtime property.
 */
namespace com.renvonix.app
{
	using System;
	using com.renvonix.executive.locale;
	using com.renvonix.os;
	using com.renvonix.utils;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.ms.wfc.app;
	using com.ms.win32;
	using java.io;
	
	/// <summary> Title: ClientParameters
	/// Description: client parameter object
	/// </summary>
	
	public class ClientParameters
	{
		/// <summary>
		/// Each setter below assigns only when the value is non-null and is not the same object as
		/// the "" literal, so passing null never clears a value already parsed.
		/// </summary>
		virtual public System.String AdminHostUrl
		{
			get
			{
				return adminHostUrl;
			}
			
			set
			{
				if (value != null && value != (System.Object) "")
				{
					adminHostUrl = value;
				}
			}
			
		}
		virtual public System.String IgnoreCertificateErrors
		{
			get
			{
				return ignoreCertificateErrors;
			}
			
			set
			{
				if (value != null && value != (System.Object) "")
				{
					ignoreCertificateErrors = value;
				}
			}
			
		}
		virtual public System.String LogLevel
		{
			get
			{
				return logLevel;
			}
			
			set
			{
				if (value != null && value != (System.Object) "")
				{
					logLevel = value;
				}
			}
			
		}
		virtual public System.String Mode
		{
			get
			{
				return mode;
			}
			
			set
			{
				if (value != null && value != (System.Object) "")
				{
					mode = value;
				}
			}
			
		}
		virtual public System.String Password
		{
			get
			{
				return password;
			}
			
			set
			{
				if (value != null && value != (System.Object) "")
				{
					password = value;
				}
			}
			
		}
		virtual public System.String ProxyPassword
		{
			get
			{
				return proxyPassword;
			}
			
			set
			{
				if (value != null && value != (System.Object) "")
				{
					proxyPassword = value;
				}
			}
			
		}
		virtual public System.String ProxyUserName
		{
			get
			{
				return proxyUserName;
			}
			
			set
			{
				if (value != null && value != (System.Object) "")
				{
					proxyUserName = value;
				}
			}
			
		}
		virtual public System.String Secure
		{
			get
			{
				return secure;
			}
			
			set
			{
				if (value != null && value != (System.Object) "")
				{
					secure = value;
				}
			}
			
		}
		virtual public System.String UserName
		{
			get
			{
				return userName;
			}
			
			set
			{
				if (value != null && value != (System.Object) "")
				{
					userName = value;
				}
			}
			
		}
		/// <summary>
		/// All fields start null; toConfigurator treats null as not given and adds no runtime
		/// property for it.
		/// </summary>
		private System.String mode;
		private System.String adminHostUrl;
		private System.String userName;
		private System.String password;
		private System.String proxyUserName;
		private System.String proxyPassword;
		private System.String logLevel;
		private System.String secure;
		private System.String ignoreCertificateErrors;
		
		/// <summary>A switch that still waits for its value is an error naming it.</summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		private static void checkNoPendingSwitch(char currArgument)
		{
			// The comparison is case-insensitive, but the message shows the character as typed. A
			// zero character, meaning nothing is pending, falls to the default and passes.
			switch (System.Char.ToUpper(currArgument))
			{
				
				case 'H':  throw new java.lang.Exception(LString.getLocalizedString("DLG_ClientShell_160") + currArgument);
				
				case 'L':  throw new java.lang.Exception(LString.getLocalizedString("DLG_ClientShell_161") + currArgument);
				
				case 'P':  throw new java.lang.Exception("Expecting proxy username/password for " + "command line switch: -" + currArgument);
				
				case '*':  throw new java.lang.Exception(LString.getLocalizedString("DLG_ClientShell_164") + currArgument);
				
				default:  break;
				
			}
		}
		
		/// <summary>
		/// Must run before toConfigurator for the switches to reach the configuration. Secure and
		/// IgnoreCertificateErrors are reset first, so afterwards both are non-null and are always
		/// added as runtime properties. Example: "-h //srv:80 -s" sets adminHostUrl to "//srv:80"
		/// and mode to "ClientPlus", while "-h -s" throws naming h because h still waits for its
		/// value.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual void fromCommandLine(System.String[] arguments)
		{
			secure = "enabled";
			ignoreCertificateErrors = "disabled";
			char currArgument = (char) (0);
			for (int n = 0; n < arguments.Length; n++)
			{
				System.String s = arguments[n];
				// Tokens made only of whitespace count as empty.
				if (StringImpl.trim(s).Length == 0)
				{
					throw new java.lang.Exception("Invalid command line argument (empty)");
				}
				// Only a dash followed by exactly one character is a switch; "-" alone or "-hx" is
				// handled as a value token.
				if (s[0] == '-' && s.Length == 2)
				{
					// new switch
					char newArg = '\x0000';
					// Rejects a new switch while the previous one still waits for its value.
					checkNoPendingSwitch(currArgument);
					// we had no pending argument, check the switch
					newArg = s[1];
					switch (System.Char.ToUpper(newArg))
					{
						
						case 'H':  
						case 'L':  
						case '*':  
							// Stores the letter as typed; later comparisons upper-case it again.
							currArgument = newArg;
							break;
						
						case 'I':  secure = "disabled";
							break;
						
						// Ignoring certificate errors also forces ClientPlus mode, the same as -s.
						case 'Q':  ignoreCertificateErrors = "enabled";
							mode = "ClientPlus";
							break;
						
						case 'S':  mode = "ClientPlus";
							break;
						
						// Accepted and ignored; it takes no value.
						case '?':  break;
						
						default:  throw new java.lang.Exception(LString.getLocalizedString("DLG_ClientShell_181") + newArg);
						
					}
				}
				else
				{
					// complete new arguments
					if (currArgument != 0)
					{
                        // Position of the '/' that splits a user name from its password in
                        // combined values.
                        int index = 0;
                        // is a switch and value
						switch (System.Char.ToUpper(currArgument))
						{
							
							case 'H':  adminHostUrl = s; 
								break;
							
							case 'L':  logLevel = s; 
								break;
							
							case 'P':  index = s.IndexOf('/');
								if (index == -1)
								{
									proxyUserName = s;
									proxyPassword = "";
								}
								else if (index > 0)
								{
									proxyUserName = s.Substring(0, (index) - (0));
									proxyPassword = s.Substring(index + 1);
								}
								break;
							
							case '*': 
								// Example: "u1/p1" gives user "u1" and password "p1", "u1" gives
								// an empty password, and "/p1" (index 0) leaves both fields
								// unchanged even though the switch is still consumed.
								index = s.IndexOf('/');
								if (index == -1)
								{
									userName = s;
									password = "";
								}
								else if (index > 0)
								{
									userName = s.Substring(0, (index) - (0));
									password = s.Substring(index + 1);
								}
								break;
							
							default:  break;
							
						}
						// Clears the pending switch so the next token must be a new switch.
						currArgument = (char) (0);
					}
					else
					{
						// A value with no switch before it is rejected.
						throw new java.lang.Exception(LString.getLocalizedString("DLG_ClientShell_182") + s);
					}
				}
			}
			// A switch still pending at the end never received its value.
			checkNoPendingSwitch(currArgument);
		}
		
		public virtual void  toConfigurator()
		{
			com.renvonix.utils.Configurator config = com.renvonix.utils.Configurator.getSingleton();
			
			System.String ahu = com.renvonix.utils.Configurator.getSingleton().getProperty("AdminHost");
			System.String sec = com.renvonix.utils.Configurator.getSingleton().getProperty("Secure");
			
			// The registry is consulted only when no AdminHost property exists. A missing key or a
			// value of another type throws and is swallowed, keeping whatever was read before the
			// failure.
			if (ahu == null)
			{
				try
				{
					RegistryKey rk = ApplicationContext.getRenvonixRegistryKeyFromLocalMachine(true);
					RegistryKey rkServer = rk.getSubKey("Server");
					if (rkServer != null)
					{
						System.Object tempObject;
						tempObject = rkServer.getValue("RunningAdminUrl");
						ahu = (System.String) tempObject;
						
						java.lang.Integer ras = (java.lang.Integer) rkServer.getValue("RunningAdminSecure");
						if (ras != null)
						{
							// A stored 1 maps to "enabled"; any other integer maps to "disabled".
							sec = (ras.intValue() == 1)?"enabled":"disabled";
						}
					}
				}
				catch (System.Exception)
				{
				}
			}
			
			if (sec == null)
				sec = "enabled";
			
			if (ahu == null)
			{
				// no AdminHost url specified as either a system property or as a command line argument
				// check for the name of the machine and use it to construct the adminhostUrl
				// check for RunningAdminSecure to determine which protocol to use in the construction
				int port = (StringImpl.equalsIgnoreCase(sec, "enabled"))?443:80;
				ahu = "//" + OSAdapter.getSingleton().getHostname() + ":" + port;
			}
			
			// Always defaults.
			config.addDefaultProperty("Log", "Advisory");
			config.addDefaultProperty("LogWindow", "disabled");
			config.addDefaultProperty("Mode", "Standalone");
			config.addDefaultProperty("AdminHost", ahu);
			config.addDefaultProperty("Secure", sec);
			
			// Runtime values come only from fields that were set; for null fields only the
			// defaults above are added.
			if (mode != null)
			{
				config.addRuntimeProperty("Mode", mode);
			}
			if (adminHostUrl != null)
			{
				config.addRuntimeProperty("AdminHost", adminHostUrl);
			}
			if (userName != null)
			{
				config.addRuntimeProperty("ClientUsername", userName);
			}
			if (password != null)
			{
				config.addRuntimeProperty("ClientPassword", password);
			}
			if (proxyUserName != null)
			{
				config.addRuntimeProperty("ProxyUserName", proxyUserName);
			}
			if (proxyPassword != null)
			{
				config.addRuntimeProperty("ProxyPassword", proxyPassword);
			}
			if (logLevel != null)
			{
				// Giving a log level also turns the log window on.
				config.addRuntimeProperty("LogWindow", "enabled");
				config.addRuntimeProperty("Log", logLevel);
			}
			if (secure != null)
			{
				config.addRuntimeProperty("Secure", secure);
			}
			if (ignoreCertificateErrors != null)
			{
				config.addRuntimeProperty("IgnoreCertificateErrors", ignoreCertificateErrors);
			}
		}
		/// <summary>
		/// Returns the copy from base.MemberwiseClone; since every field is a string reference, the
		/// copy refers to the same string objects.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")][com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			System.Object tempObject;
			tempObject = base.MemberwiseClone();
			return tempObject;
		}
		
        /// <summary>
        /// Delegates to ObjectImpl.jloToString; no field values are added here.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override System.String ToString()
		{
			System.String tempString;
			tempString = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			return tempString;
		}
	}
}
