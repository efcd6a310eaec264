/*
 * Tracks the client's Passport state in a lazily created shared instance. That instance holds the
 * local sign-in flag, which is read from and written to the current user's registry key. It also
 * holds a server flag and the Passport attached to the session. Interactive sign-in always ends in
 * PassportNotConfiguredException, so in this file a Passport is attached only through setPassport
 * or linkPassport. Linking and unlinking encrypt the Passport's PUID (and, for linking, the
 * session password) with the admin encryptor before passing them to the user admin. Sign-out posts
 * an empty request to a stored URL and only logs the outcome.
 */
using System;
using com.renvonix.utils;
using com.renvonix.net;
using com.renvonix.net.transport;
using com.renvonix.admin;
using com.renvonix.security;

namespace com.renvonix.client
{
	public partial class PassportContext : IAutoSingleton
	{
		private const int STATUS_AUTHENTICATION_NOT_PERFORMED = 1;
		
		private const int STATUS_AUTHENTICATION_SUCCESSFUL = 2;
		
		private const int STATUS_AUTHENTICATION_ERROR = 3;
		
		private const int STATUS_AUTHENTICATION_FAILED = 4;
		
		private const int STATUS_PASSPORT_NOT_LINKED = 5;
		
		/// <summary>
		/// Created on the first getSingleton call and cleared by selfDestruct; the next
		/// getSingleton call then builds a new instance with empty caches.
		/// </summary>
		private static PassportContext singleton;
		
		/// <summary>
		/// Null until getPassportConfiguredLocal first reads the registry or
		/// setPassportConfiguredLocal succeeds; from then on it caches the flag.
		/// </summary>
		private java.lang.Boolean passportConfiguredLocal;
		
		private java.lang.Boolean passportConfiguredServer;
		
		private Passport passport;
		
		private String passportSignOutURL;
		
		public PassportContext()
		{
			// The server flag is set here and nothing in this file changes it, so
			// getPassportConfiguredServer returns true.
			this.passportConfiguredServer = new java.lang.Boolean(true);
		}
		
		public static PassportContext getSingleton()
		{
			if (singleton == null)
			{
				singleton = new PassportContext();
			}
			return singleton;
		}
		
		public virtual void  selfDestruct()
		{
			singleton = null;
		}
		
		public virtual Passport passportSignIn(User[] userOut)
		{
			// Delegates with interactive set to true; the private overload throws
			// PassportNotConfiguredException, so callers get that exception rather than a
			// Passport.
			return passportSignIn(true, userOut);
		}
		
		/// <summary>
		/// Stand-in for the Passport sign-in service, which is not here: no Passport sign-in can
		/// be made, so it always reports Passport as not configured.
		/// </summary>
		private Passport passportSignIn(bool interactive, User[] userOut)
		{
			throw new PassportNotConfiguredException();
		}
		
		public virtual void  passportSignOut()
		{
			// With no sign-out URL nothing is sent: the call logs a debug line and returns
			// normally.
			if (passportSignOutURL == null)
			{
				ApplicationContext.debug("PassportContext.passportSignOut did not know the Passport sign out URL.");
				return ;
			}
			
			try
			{
				String[] hostname = new String[1];
				int[] port = new int[1];
				String[] path = new String[1];
				// parseURL fills the one-element arrays as out-parameters; the first array is
				// never kept, and only host, port and path are used.
				com.renvonix.executive.HttpRequest.parseURL(passportSignOutURL, new int[1], hostname, port, path);
				String host = hostname[0];
				int pn = port[0];
				String pth = path[0];
				// The request target is built as //host:port, e.g. host h with port 80 gives
				// //h:80; the path is passed separately to the request.
				String tcpUrl = "//" + host + ":" + pn;
				ProcessUrl tcpMonikerInfo = new ProcessUrl(tcpUrl);
				ApplicationContext.debug("Sending HTTP request for Passport sign out to " + passportSignOutURL);
				HttpRequest request = HttpRequestFactory.getSingleton().allocateRequest("POST", tcpMonikerInfo, pth, false, false, 10000, false, null, null);
				// The POST goes out with a zero-length body, and the response body is only read so
				// that it can be logged.
				request.send(new ManagedByteArray(0));
				ManagedByteArray responseContent = request.getResponseContent();
				if (responseContent != null)
				{
					String responseContentString = com.ms.vjsharp.lang.StringImpl.createString(responseContent.toByteArray());
					ApplicationContext.logVerbose("Response received from web server:");
					ApplicationContext.logVerbose(responseContentString);
				}
			}
			catch (Exception impossible)
			{
				// Any failure while parsing, sending or reading is logged verbosely and swallowed,
				// so sign-out does not throw to the caller.
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(impossible);
				ApplicationContext.logVerbose(throwable.getMessage());
			}
		}
		
		public virtual void  setPassportConfiguredLocal(Boolean usePassport)
		{
			com.ms.wfc.app.RegistryKey key = null;
			try
			{
				// If the key can't be opened, the error is logged and key stays null, so neither
				// the registry nor the cached flag changes.
				key = ApplicationContext.getRenvonixRegistryKeyFromCurrentUser(false);
			}
			catch (Exception impossible)
			{
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(impossible);
				ApplicationContext.logException(throwable);
			}
			if (key != null)
			{
				// Stores the text enabled or disabled, which getPassportConfiguredLocal compares
				// against enabled, ignoring case.
				key.setValue("PassportSignIn", (!usePassport)?"disabled":"enabled");
				// The cache is updated only after the registry write, so a write that throws
				// leaves the previous cached value.
				this.passportConfiguredLocal = new java.lang.Boolean(usePassport);
			}
		}
		
		public virtual Boolean getPassportConfiguredLocal()
		{
			if (this.passportConfiguredLocal == null)
			{
				// Defaults to true, so a missing registry key leaves Passport enabled; because the
				// result is cached, later registry edits made outside setPassportConfiguredLocal
				// are not seen.
				this.passportConfiguredLocal = new java.lang.Boolean(true);
				com.ms.wfc.app.RegistryKey key = null;
				try
				{
					key = ApplicationContext.getRenvonixRegistryKeyFromCurrentUser(false);
				}
				catch (Exception impossible)
				{
					java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(impossible);
					ApplicationContext.logException(throwable);
				}
				if (key != null)
				{
					String passportSignInValue;
					// If the key exists but has no PassportSignIn value, the default disabled
					// makes the flag false. A stored Enabled gives true, and a non-string value
					// keeps the true default.
					passportSignInValue = key.getValue("PassportSignIn", "disabled") as String;
					if (passportSignInValue != null)
					{
					    this.passportConfiguredLocal = new java.lang.Boolean(passportSignInValue.Equals("enabled", StringComparison.CurrentCultureIgnoreCase));
					}
				}
			}
			return this.passportConfiguredLocal.booleanValue();
		}
		
		public virtual Boolean getPassportConfiguredServer()
		{
			return this.passportConfiguredServer.booleanValue();
		}
		
		public virtual Boolean isSignedInToPassport()
		{
			return this.passport != null;
		}
		
		public virtual void  linkPassport(Passport passport)
		{
			ApplicationContext.debug("Linking user's Passport.");
			// The admin's encryptor serves as the public key for both the PUID and the session
			// password.
			IEncryptor publicKey = ClientContext.getSingleton().getAdmin().getEncryptor();
			Encryptor encryptor = new Encryptor();
			String encryptedPUID = encryptor.encrypt(publicKey, passport.puid);
			BoundUser currentUser = SecurityContext.getLocalUserContext().getUser();
			String password = ClientContext.getSingleton().getPassword();
			String encryptedPassword = encryptor.encrypt(publicKey, password);
			// The passport is cached only after setUserPassport returns, so if that call throws
			// the cached passport is left unchanged.
			ClientContext.getSingleton().getUserAdmin().setUserPassport(encryptor, currentUser, encryptedPassword, encryptedPUID);
			
			this.passport = passport;
		}
		
		public virtual void  unlinkPassport(Passport passport)
		{
			ApplicationContext.debug("Un-linking user's Passport.");
			IEncryptor publicKey = ClientContext.getSingleton().getAdmin().getEncryptor();
      
			Encryptor encryptor = new Encryptor();
			String encryptedPUID = encryptor.encrypt(publicKey, passport.puid);
			BoundUser currentUser = SecurityContext.getLocalUserContext().getUser();
     
			// Only the encrypted PUID is sent for removal; no password is encrypted or passed
			// here.
			ClientContext.getSingleton().getUserAdmin().removeUserPassport(encryptor, currentUser, encryptedPUID);
		}
		
		public virtual Passport getPassport()
		{
			return this.passport;
		}
		
		public virtual void setPassport(Passport passport)
		{
			this.passport = passport;
		}
		
		public virtual Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
