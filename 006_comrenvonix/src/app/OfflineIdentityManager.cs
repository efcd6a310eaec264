/*
 * Keeps the ordered list of saved sign-in identities (a user bound to a server, plus an optional
 * password) and stores it as per-user registry values. A synchronized, lazily created singleton
 * builds the list in its constructor. It first loads the numbered entries, then falls back to the
 * older single-user values, and if the list is still empty it tries the site's sign-in cookie
 * through the Windows cookie store. Callers add, remove, reorder or look up identities, and every
 * change ends in persistIdentities, which rewrites all numbered values and the older-format
 * values. A remember-password flag in the registry decides whether passwords are kept, and a user
 * name and password given through configuration override the stored list in getIdentities and
 * getUserPassword.
 */
using System;
using java.util;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;  // for DLL Import
using com.ms.wfc.app;
using com.fenvovio.jgl;
using com.renvonix.admin;
using com.renvonix.client;
using com.renvonix.utils;
using com.renvonix.os;

namespace com.renvonix.app
{
public sealed partial class OfflineIdentityManager
{
	/// <summary>
	/// Registry value names are built from this prefix, the list position and the suffix; for
	/// example, position 3 gives "Identity_3)". loadIdentities and persistIdentities find these
	/// values by matching both ends.
	/// </summary>
	private static readonly String IDENTITY_VALUE_PREFIX = "Identity_";
	private const String IDENTITY_VALUE_SUFFIX = ")";

	// maximum number of saved identities
	private const int MAX_INDEX = 20;

	// standard web site
	private const String DEFAULT_WEB_SITE = "https://www.renvonix.com";
	// default value to display in server alias combo
	private const String DEFAULT_SERVER_ALIAS = "www.renvonix.com";

	// web site value
	private const String WEB_SITE_VALUE = "WebSite";
	// name of server alias value
	private const String SERVER_ALIAS_VALUE = "ServerAlias";
	// name of remember password value
	private const String REMEMBER_PASSWORD_VALUE = "RememberPassword";
	// value to store to indicate false
	private const int VALUE_FALSE = 0;
	// value to store to indicate true
	private const int VALUE_TRUE = 1;

	// user name value, depreciated for backward compatibility
	private const String DEPRECIATED_LOGON_ID_VALUE = "LogonID";
	// name of server alias value, depreciated for backward compatibility
	private const String DEPRECIATED_LOGON_SERVER_ALIAS_VALUE = "ServerAlias";
	// name of verified identities value, depreciated for backward compatibility
	private const String DEPRECIATED_VERIFIED_IDENTITIES_VALUE = "VerifiedIdentities";
	/// <summary>
	/// Joins the identities in the older single-string list, which is both read and written so that
	/// readers of the older values still see the list.
	/// </summary>
	private const String DEPRECIATED_VERIFIED_IDENTITIES_SEPARATOR = ";";
	/// <summary>
	/// Value holding the first identity's password in encrypted form; loadIdentities decrypts it
	/// and gives it to the identity matching the stored logon ID.
	/// </summary>
	private const String DEPRECIATED_RENVONIX_PASSWORD = "LastPassword";

	// error message when decoding cookie
	private const String INVALID_ENCODING = "Invalid cookie encoding";

	// the singleton instance
	private static OfflineIdentityManager singleton;


	// sorted list of known UserAndPassword's, at the time the application
	// started or was opened offline
	private readonly DList identityList;

	// start UserName if specified on command line 
	private readonly String startUsername;

	// start Password if specified on command line 
	private readonly String startPassword;

	 // last network identity used
	private UserAndPassword currentIdentity;



	// ************************************************************************
	// Public methods (OfflineIdentityManager Singleton)
	// ************************************************************************

	//**************************************************************************
	// Obtain the singleton instance of the OfflineIdentityManager
	//***************************************************************************
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static OfflineIdentityManager getSingleton() 
	{
	// The instance is created on first use. Synchronized on a static method locks the type, so two
	// threads cannot both run the constructor, which reads the registry and may query cookies.
	if(singleton == null) 
	{
		singleton = new OfflineIdentityManager();
	}
	return(singleton);
	} //getSingleton(void)

	//**************************************************************************
	// Method to force loading of the singleton
	//***************************************************************************
	public static void  initializeClass()
	{
		// Its only effect is to create the instance if none exists yet.
		getSingleton();
	}

	//**************************************************************************
	// Method to force reloading of the singleton
	//***************************************************************************
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static void  reinitialize()
	{
		// Clearing the field first makes getSingleton build a fresh instance that rereads the
		// registry and configuration. Code still holding the old instance keeps its old list. The
		// nested call takes the same type lock again, which is allowed.
		singleton = null;
		initializeClass();
	}



	// ************************************************************************
	// Public methods
	// ************************************************************************

	//**************************************************************************
	// Add an identity to the list of identities, or update a known one, and
	// persist the list if it changed.
	//***************************************************************************
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void addIdentity(UserAndPassword identity, bool forceUpdate, bool moveToTop)
	{
		// When passwords are not remembered, the full identity is kept only in memory as
		// currentIdentity, so that setRememberPassword(true) can restore it; the copy placed in
		// the list has no password.
		if (!getRememberPassword())
		{
			currentIdentity = identity;  // remember last identity ...
			identity = new UserAndPassword(identity.user, null);  // ... but remove it from persistence
		}

		bool changed = false;

		// add or replace ... 
		int indexIdentity = identityList.indexOf(identity);
		// Matching uses UserAndPassword.Equals, so what counts as the same identity is decided
		// there.
		if (indexIdentity == -1)
		{ // ... add (top or bottom) ...
			// A new identity goes to the front when moveToTop is set, otherwise to the back;
			// persistIdentities numbers entries from 0 in this list order.
			if (moveToTop)
				identityList.pushFront(identity);
			else
				identityList.pushBack(identity);
			changed = true;
		}
		else
		{
			// ... replace if forced or if the old one has no password ...
			UserAndPassword previousIdentity = (UserAndPassword)(identityList.at(indexIdentity));
			// An existing entry that has a password is kept unless forceUpdate is set. An entry
			// with a null or empty password is always replaced, so an identity with no password
			// gets filled in later.
			if (forceUpdate || String.IsNullOrEmpty(previousIdentity.password))
			{
				identityList.put(indexIdentity, identity);
				changed = true;
			}
			// ... and move it to the top if asked ...
			if (moveToTop)
			{  // pull it from in the old position ...
				// Moving to the top is a remove followed by pushFront. changed is set even when
				// the entry was already first, so a write still happens.
				object ident = identityList.remove(indexIdentity);
				// ... and push it on ...
				identityList.pushFront(ident);
				changed = true;
			}
		}

		// ... and persist, if changed...
		if (changed)
		{
			// Writing only on change avoids rewriting every registry value on each call.
			persistIdentities();
		}
	} //addIdentity(UserAndPassword, boolean, boolean)

	//**************************************************************************
	// Returns a list of Identities of the form "user@server"
	//**************************************************************************
	[MethodImpl(MethodImplOptions.Synchronized)]
	public Sequence getIdentities() 
	{
		com.fenvovio.jgl.Array identities = new com.fenvovio.jgl.Array();
		// A configured start user name replaces the stored list entirely; the list is returned
		// only when no start user was given or building the start identity failed.
		bool useStartIdentity = (startUsername != null);
	
		// return the provided identity ...
		if (useStartIdentity) 
		{ 
			try
			{
				String userStr = null, serverStr = null;
				userStr = startUsername;
				// For example, "ann@srv" splits into user "ann" and server "srv". Plain "ann" gets
				// the server alias from the local-machine registry, or the default alias when that
				// value is missing or not a string.
				int indexDelimiter = startUsername.IndexOf('@');
				if(indexDelimiter!=-1)
				{
					userStr = startUsername.Substring(0, (indexDelimiter)-(0));
					serverStr = startUsername.Substring(indexDelimiter + 1);
				}
				if (serverStr == null)
				{ // get the known server ...
					serverStr = DEFAULT_SERVER_ALIAS;
					RegistryKey key = ApplicationContext.getRenvonixRegistryKeyFromLocalMachine(false);
					Object serverAlias = key.getValue(SERVER_ALIAS_VALUE);
					if (serverAlias is String)
					{
						serverStr = (String)(serverAlias);
					}
				}
				BoundUser boundUser = new BoundUser(userStr, serverStr);
				UserAndPassword ident = new UserAndPassword(boundUser, startPassword);
				identities.add(ident);
		}
		catch (System.Exception anException1)
		{
			java.lang.Throwable __exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(anException1);
			// On failure the stored list is returned instead, and the error is reported without
			// being shown.
			useStartIdentity = false;
			ApplicationContext.report(__exception, false /*show*/, false /*default*/);
		}
	}
	if (!useStartIdentity)
		{ // ... or return list of known Identities ...
			Enumeration enum_Renamed = identityList.elements();
			while (enum_Renamed.hasMoreElements())
			{
				UserAndPassword ident = (UserAndPassword)(enum_Renamed.nextElement());
				identities.add(ident);
			}
		}
		return (identities);
	} //getIdentities()

	//**************************************************************************
	// Returns true if user/pass are to be remembered 
	//***************************************************************************
	[MethodImpl(MethodImplOptions.Synchronized)]
	public bool getRememberPassword()
	{
		// Defaults to true: a missing value, a non-integer value or a registry error all mean
		// remember. Only a stored integer 0 means false; any other integer means true.
		bool remember = true;
		
		try
{
	RegistryKey key = ApplicationContext.getRenvonixRegistryKeyFromCurrentUser(true);
	Object rememberValue = key.getValue(REMEMBER_PASSWORD_VALUE);
		if (rememberValue is java.lang.Integer)
		{
			remember = (((java.lang.Integer)rememberValue).intValue() == VALUE_FALSE ? false : true);
		}
	}
	catch (System.Exception anException)
	{
		java.lang.Throwable __exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(anException);
		
	}
		return(remember);
	} //getRememberPassword()

	//**************************************************************************
	// Lookup a password for the given username
	//**************************************************************************
	[MethodImpl(MethodImplOptions.Synchronized)]
	public String getUserPassword(BoundUser user)
	{
		// A configured start user always wins: startPassword is returned, even when null,
		// whichever user is asked for.
		if (startUsername != null)
		{
			return(startPassword);
		}
		// When passwords are not remembered the answer is null, even if list entries still carry
		// passwords.
		if (!getRememberPassword())
		{
			return(null);
		}
		
		// Enumerator through the identities to find the one
		Enumeration enum_Renamed = identityList.elements();
		while (enum_Renamed.hasMoreElements())
		{
			UserAndPassword user_pass = (UserAndPassword)(enum_Renamed.nextElement());
			// The first match is returned; callers that move identities to the top keep the most
			// recent one first.
			if (user_pass.user.Equals(user))
			{
				return(user_pass.password);
			}
		}

		// otherwise, return null
		return(null);
	} //getUserPassword(BoundUser)

	//**************************************************************************
	// Returns true if the UserName Property on startup is a valid UserName
	//**************************************************************************
	[MethodImpl(MethodImplOptions.Synchronized)]
	public bool haveValidStartUserName() 
	{
		// Only a null check, so any configured string, even an empty one, counts.
		return (startUsername != null);
	} //haveValidStartUserName(void)

	//**************************************************************************
	// Remove the given identities from the list of identities and persist
	// the list if any were given.
	//***************************************************************************
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void removeIdentities(Sequence identities)
	{
		bool changed = false;
		Enumeration enum_Renamed = identities.elements();
		while (enum_Renamed.hasMoreElements())
		{
			UserAndPassword userAndPassword = (UserAndPassword)(enum_Renamed.nextElement());
			// Removal goes by equality. changed becomes true as soon as any element is given, even
			// one that matched nothing, so only an empty sequence skips the write.
			identityList.remove(userAndPassword);
			changed = true;
		}
		if (changed) 
		{
			persistIdentities();
		}
	} //removeIdentities(Sequence)

	//**************************************************************************
	// Set to true if user/pass should be remembered 
	//***************************************************************************
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void setRememberPassword(bool remember)
	{
		// Nothing is rewritten when the flag already has the requested value.
		if (getRememberPassword() != remember)
		{
			try
			{
				RegistryKey key = ApplicationContext.getRenvonixRegistryKeyFromCurrentUser(false);
				// The flag is written before the list is rebuilt. If the rebuild throws, the new
				// flag is already stored, and the error is shown to the user.
				key.setValue( REMEMBER_PASSWORD_VALUE, new java.lang.Integer(remember ? VALUE_TRUE : VALUE_FALSE) );

				if (!remember)
				{
					// Rebuilds the list in the same order with every password dropped, then
					// persists it so the registry no longer holds passwords.
					DList old = (DList)(identityList.MemberwiseClone());
					identityList.clear();
					while (!(old.isEmpty()))
					{
						UserAndPassword userAndPassword = (UserAndPassword)(old.popFront());
						userAndPassword = new UserAndPassword(userAndPassword.user, null);
						identityList.pushBack(userAndPassword);
					}
					persistIdentities();
				}
				else
				{
					DList old = (DList)(identityList.MemberwiseClone());
					identityList.clear();
					while (!(old.isEmpty()))
					{
						UserAndPassword userAndPassword = (UserAndPassword)(old.popFront());
						// Entries equal to currentIdentity are replaced by it, which restores the
						// password that addIdentity kept only in memory; other entries are kept as
						// they were.
						if ( userAndPassword.Equals(currentIdentity))
						{	// remember last identity used
							userAndPassword = currentIdentity;
						}
						identityList.pushBack(userAndPassword);
					}
					persistIdentities();
				}
			}
			catch (System.Exception anException)
			{
				java.lang.Throwable __exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(anException);
				ApplicationContext.report(__exception, true /*show*/, false /*default*/);
			}
		}
	} //setRememberPassword(bool)

	//**************************************************************************
	// Make the given user the most recent.
	//***************************************************************************
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void setTopUser(BoundUser user)
	{
		// Searches with a null-password key. Index 0 means the user is already on top and -1 means
		// not found; both skip the move and the write.
		UserAndPassword userAndPassword = new UserAndPassword(user, null);
		int indexIdentity = identityList.indexOf(userAndPassword);
		if (indexIdentity > 0)
		{
			// pull it from list ...
			Object ident = identityList.remove(indexIdentity);
			// ... and push it on ...
			identityList.pushFront(ident);

			persistIdentities();
		}
	} //setTopUser(BoundUser)


	// ************************************************************************
	// Private methods
	// ************************************************************************

	private static int hexToInt(char aChar)
	{
		// Gives the value of a hex digit: '0' to '9' give 0 to 9, and 'A' to 'F' in either case
		// give 10 to 15 (for example 'c' becomes 'C', then 12). Any other character gives -1.
		int value = -1;
		if (java.lang.Character.isDigit(aChar))
		{
			value = aChar - '0';
		}
		else
		{
			aChar = java.lang.Character.toUpperCase(aChar);
			if (aChar >= 'A' && aChar <= 'F')
			{
				value = 0xA + aChar - 'A';
			}
		}
		return value;
	}

	private OfflineIdentityManager()
	{
		// The list must exist before loadIdentities fills it. getIdentities runs here while
		// startUsername is still null, so it checks only the loaded list.
		identityList = new DList();
		loadIdentities();
		if (getIdentities().isEmpty())
		{	// no saved identities, check for a sign in cookie ...
			UserAndPassword cookie = checkForSignInCookie();
			if (cookie != null)
			{
				addIdentity(cookie, false /*don't force update*/, false /*don't move to top*/);
			}
		}
		// These are read after the cookie check, so a configured start user never prevents the
		// cookie import.
		startUsername = Configurator.getSingleton().getProperty("ClientUsername");
		startPassword = Configurator.getSingleton().getProperty("ClientPassword");
	} //OfflineIdentityManager(void)

	//**************************************************************************
	// Check for Web Cookie
	//**************************************************************************
	/// <summary>A cookie value as the site wrote it: URL-encoded ('+' for a space, %XX for other characters).</summary>
	private static String decodeCookie(String value)
	{
		// '+' is replaced first because UnescapeDataString leaves '+' alone; for example,
		// "a+b%40c" becomes "a b@c".
		return System.Uri.UnescapeDataString(value.Replace('+', ' '));
	}

	private UserAndPassword checkForSignInCookie()
	{
		// buffer stays 0 until allocated; the finally block frees it on every path.
		int buffer = 0;
		UserAndPassword identity = null;

		try
		{
			// read ServerAlias and WebSite from registry ...
			String website = DEFAULT_WEB_SITE;
			String serverAlias = DEFAULT_SERVER_ALIAS;
			RegistryKey key = ApplicationContext.getRenvonixRegistryKeyFromLocalMachine(false);
			Object websiteObj = key.getValue(WEB_SITE_VALUE);
			if (websiteObj is String) 
				website = (String)(websiteObj);
			Object serverAliasObj = key.getValue(SERVER_ALIAS_VALUE);
			if (serverAliasObj is String) 
				serverAlias = (String)(serverAliasObj);

			// ... and then get the sign in cookie from the renvonix.com web site.
			int bufferSize = 1000;
			// The size is passed as a one-element array so the native call can write back the
			// length it needs.
			int[] size = new int[]{bufferSize}; // initial buffer size
			buffer = com.ms.dll.DllLib.allocHGlobal(size[0]);
			
			bool found = InternetGetCookie(website, null /* null = read all cookies */, buffer, size);
			if (!found)
			{
				int error = com.ms.dll.DllLib.getLastWin32Error();
				const int ERROR_INSUFFICIENT_BUFFER = 122;
				// On this error size[0] holds the required size, so the buffer is reallocated at
				// that size and the call is retried once.
				if (error == ERROR_INSUFFICIENT_BUFFER)
				{
					com.ms.dll.DllLib.freeHGlobal(buffer);
					buffer = com.ms.dll.DllLib.allocHGlobal(size[0]);
					found = InternetGetCookie(website, null/*null = read all cookies*/, buffer, size);
				}
			}
			
			if (found)
			{
			String cookieString = com.ms.dll.DllLib.ptrToStringAnsi(buffer);
			String delimiter = " ;=&\n";
			// Delimiters are returned as tokens because the state machine needs to see '=' and
			// '&'; spaces, ';' and newlines also come back and reset the state.
			java.util.StringTokenizer tokenizer = new java.util.StringTokenizer(cookieString, delimiter, true);
			// Parse cookies for 'Signin' cookie. The syntax for reading with leading and trailing
			// space and equals sign delimiters is concise (if not simple).
			
			// loop until we 'Signin' cookie with 'uid' and 'pwd' values, or run out of tokens
			String uid = null, pwd = null;
			bool encryptedPassword = false, encryptedUserName = false;
			// States: 0 looks for "signin", 1 expects "=", 2 expects a field name, 3 and 6 expect
			// "=", 4 and 7 take the uid or pwd value, and 5 expects "&" before the next field.
			// "signin=uid=ann&pwd=x" runs 0,1,2,3,4,5,2,6,7,5 and stops with both values set.
			int state = 0;
			while((uid == null || pwd == null) && tokenizer.hasMoreTokens())
			{
				String token = tokenizer.nextToken();
				switch(state)
				{
					// Any unexpected token sends the state back to 0, and the next token read
					// there clears uid and pwd, so values from different cookies are never
					// combined.
					case 0: pwd = uid = null;if(String.Equals(token, "signin", StringComparison.OrdinalIgnoreCase)) state = 1; break;
					case 1: state = (token.Equals("=")) ? 2 : 0; break;
					case 2:
					if(String.Equals(token, "uid", StringComparison.OrdinalIgnoreCase)) state = 3;
					else if(String.Equals(token, "euid", StringComparison.OrdinalIgnoreCase)) {encryptedUserName = true; state = 3;} // legacy
					else if(String.Equals(token, "pwd", StringComparison.OrdinalIgnoreCase)) state = 6;
					else if(String.Equals(token, "epwd", StringComparison.OrdinalIgnoreCase)) { encryptedPassword = true; state = 6; }//legacy
					else state = 0;
					break;
					case 3: state = (token.Equals("=")) ? 4 : 0; break;
					case 4: uid = token;state = 5; break;
					case 5: state = (token.Equals("&")) ? 2 : 0; break;
					case 6: state = (token.Equals("=")) ? 7 : 0; break;
					// An empty value shows up as a delimiter token after '=' and is stored as "".
					case 7: pwd = delimiter.IndexOf(token, StringComparison.Ordinal) != -1 ? "" : token;state = 5; break;
				}
			}
			// loop until we find 'Client' cookie with 'euid' since the other cookie
			// may have had it and we cannot count on them being in order
			String clientEuid = null;
			// A second pass starts from the beginning because the client cookie may come before or
			// after the signin cookie.
			tokenizer = new java.util.StringTokenizer(cookieString, delimiter, true);
			state = 0;
			while(clientEuid == null && tokenizer.hasMoreTokens())
			{
				String token = tokenizer.nextToken();
				switch(state)
				{
					case 0: clientEuid = null;if(String.Equals(token, "client", StringComparison.OrdinalIgnoreCase)) state = 1; break;
					case 1: state = (token.Equals("=")) ? 2 : 0; break;
					case 2:
						if(String.Equals(token, "euid", StringComparison.OrdinalIgnoreCase)) state = 3;
						else state = 0;
						break;
					case 3: state = (token.Equals("=")) ? 4 : 0; break;
					// A client euid replaces any uid found in the signin cookie and marks the user
					// name as encrypted.
					case 4: clientEuid = uid = token;encryptedUserName = true; state = 0; break;
				}
			}
			
			// Both values are needed; otherwise no identity is returned. pwd may be "".
			if(uid != null && pwd != null)
			{
				// Each value is URL-decoded first and decrypted afterwards.
				uid = decodeCookie(uid);
				if (encryptedUserName)
					uid = PasswordHelper.decryptPassword(uid);
				pwd =  decodeCookie(pwd);
				if (encryptedPassword)
					pwd = PasswordHelper.decryptPassword(pwd);
				
				// create signed in identity ...
				BoundUser boundUser = new BoundUser(uid, serverAlias);
				identity = new UserAndPassword(boundUser, pwd);
			}
			else
			{
				identity = null;
			}
			}
		}
		catch (System.Exception anException)
		{
			java.lang.Throwable __exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(anException);
			// Any failure yields no identity, without a report.
			identity = null;
		}
		finally
		{
			com.ms.dll.DllLib.freeHGlobal(buffer);
		}

		return (identity);
	} //checkForSignInCookie(void)

	//**************************************************************************
	// Load the identities from the registry
	//**************************************************************************
	private void loadIdentities()
	{
		// The flag is read once; when passwords are not remembered, they are stripped while
		// entries load.
		bool remembered = getRememberPassword();
		identityList.clear();
		try
		{
			int prefixLength = IDENTITY_VALUE_PREFIX.Length;
			int suffixLength = IDENTITY_VALUE_SUFFIX.Length;

			// detect new format ...
			com.fenvovio.jgl.Array toParse = new com.fenvovio.jgl.Array(MAX_INDEX);  // force null to MAX so we can put at the proper index
			// toParse is presized to MAX_INDEX null slots, so put can place each entry at its
			// stored position.
			RegistryKey key = ApplicationContext.getRenvonixRegistryKeyFromCurrentUser(false);
			String[] entryNames = key.getValueNames();
			for (int j = 0; (entryNames != null) && (j < entryNames.Length); j++)
			{
				try
				{
					String entryKey = entryNames[j];
					if (entryKey.StartsWith(IDENTITY_VALUE_PREFIX, StringComparison.Ordinal) && entryKey.EndsWith(IDENTITY_VALUE_SUFFIX, StringComparison.Ordinal))
					{
						// For example, "Identity_7)" minus the 9-character prefix and the
						// 1-character suffix leaves "7".
						String tmp = entryKey.Substring(prefixLength, (entryKey.Length - suffixLength)-(prefixLength));
						int index = java.lang.Integer.parseInt(tmp);
						// Only positions 0 to 19 are kept. Names that are out of range or
						// non-numeric, and values that fail to parse, are skipped by the inner
						// catch. A repeated position keeps the later value.
						if (index >= 0 && index < toParse.size())
						{
							String entryValue = (String)(key.getValue(entryKey));
							UserAndPassword ident = UserAndPassword.fromRegistryString(entryValue);
							if (!remembered && (ident.password != null))
							{
								ident = new UserAndPassword(ident.user, null);
							}
							toParse.put(index, ident);
						}
					}
				}
				catch (System.Exception anException)
				{
					java.lang.Throwable __exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(anException);
				}
			}
			// Compacts by index order and drops gaps; stored positions 0, 2 and 5 become list
			// positions 0, 1 and 2.
			for (int i = 0; i < toParse.size(); i++)
			{
				UserAndPassword ident2 = (UserAndPassword)(toParse.at(i));
				if (ident2 != null)
				{
					identityList.add(ident2);
				}
			}

			// if still empty, detect depreciated format ... 
			if (identityList.isEmpty())
			{
				// The older format is tried only when no numbered entries were loaded.
				String username = null, serverAlias = null;
				
				try
				{
					username = (String)(key.getValue(DEPRECIATED_LOGON_ID_VALUE));
					if (username != null)
					{
						// Trimmed and lowercased because the comparison with getUserName below is
						// exact.
						username = username.Trim().ToLower();
					}
				}
				catch (System.Exception anException)
				{
					java.lang.Throwable __exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(anException);
				}
				
				try
				{
					// This variable holds the decrypted password from here on; a blank stored
					// value is left as "".
					serverAlias = (String)(key.getValue(DEPRECIATED_RENVONIX_PASSWORD));
					if (serverAlias != null)
					{
						serverAlias = serverAlias.Trim();
						if (serverAlias.Length > 0)
						{
							serverAlias = PasswordHelper.decryptPassword(serverAlias);
						}
					}
				}
				catch (System.Exception anException1)
				{
					java.lang.Throwable __exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(anException1);
					serverAlias = null;
				}
				
				try
				{
					String identitiesString = (String)(key.getValue(DEPRECIATED_VERIFIED_IDENTITIES_VALUE));
					if (identitiesString != null)
					{
						java.util.StringTokenizer tokenizer = new java.util.StringTokenizer(identitiesString, DEPRECIATED_VERIFIED_IDENTITIES_SEPARATOR);
						while (tokenizer.hasMoreElements())
						{
							String tmp = (String)(tokenizer.nextElement());
							try
							{
								com.renvonix.admin.BoundUser tmpUser = new BoundUser(tmp);
								if (!identityList.contains(tmpUser))
								{
									// The user matching the stored logon ID goes to the front with
									// the old password; all others go to the back without one.
									if (tmpUser.getUserName().Equals(username))
									{	// honor last logon user
										identityList.pushFront(new UserAndPassword(tmpUser, serverAlias));
									}
									else
									{	// all others don't get a password (user must relogon)
										identityList.pushBack(new UserAndPassword(tmpUser, null));
									}
								}
							}
							catch (System.Exception anException)
							{
								java.lang.Throwable __exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(anException);
							}
						}
					}
				}
				catch (System.Exception anException1)
				{
					java.lang.Throwable __exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(anException1);
				}

				if (!identityList.isEmpty())
				{
					// Persisting at once converts the older values into numbered entries.
					persistIdentities();
				}
			}
		}
		catch (System.Exception anException2)
		{
			java.lang.Throwable __exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(anException2);
			// Outer failures are reported without being shown; the list may be only partly filled.
			ApplicationContext.report(__exception, false /*show*/, false /*default*/);
		}
	} //loadIdentities(void)

	//**************************************************************************
	// Persist the identities to the registry
	//**************************************************************************
	private void persistIdentities()
	{
		try
		{
			RegistryKey key = ApplicationContext.getRenvonixRegistryKeyFromCurrentUser(false);

			// clean up previous entries (might shrink)
			String[] entryNames = key.getValueNames();
			for (int j = 0; (entryNames != null) && (j < entryNames.Length); j++)
			{
				String entryKey = entryNames[j];
				// All numbered values are deleted first so a shorter list leaves nothing behind;
				// shrinking from 5 to 3 entries would otherwise keep Identity_3) and Identity_4).
				if (entryKey.StartsWith(IDENTITY_VALUE_PREFIX, StringComparison.Ordinal) && entryKey.EndsWith(IDENTITY_VALUE_SUFFIX, StringComparison.Ordinal))
				{
					key.deleteValue(entryKey);
				}
			}
			key.deleteValue(DEPRECIATED_VERIFIED_IDENTITIES_VALUE);

			// write new entries
			java.lang.StringBuffer depreciatedIdents = new java.lang.StringBuffer();  // depreciated format (not separated by commas!)
			Enumeration enumIdentities = identityList.elements();
			int count = 0;
			while (enumIdentities.hasMoreElements())
			{
				UserAndPassword userAndPassword = (UserAndPassword)(enumIdentities.nextElement());
				// Numbering restarts at 0 in list order, and loadIdentities rebuilds that same
				// order from it.
				String entryKey = new java.lang.StringBuffer().append(IDENTITY_VALUE_PREFIX).append(count).append(IDENTITY_VALUE_SUFFIX).ToString();
				key.setValue(entryKey, userAndPassword.toRegistryString());

				// The older list is joined with ';', giving for example "a@s1;b@s2".
				if (count > 0)
				{
					depreciatedIdents.append(DEPRECIATED_VERIFIED_IDENTITIES_SEPARATOR);
				}
				depreciatedIdents.append(userAndPassword.user.ToString());
				// The first, most recent identity is also written to the older single values; if
				// encryption fails, "" is stored as the password.
				if (count == 0)
				{	// also populate depreciated keys for previous version compatibility
					key.setValue(DEPRECIATED_LOGON_ID_VALUE, userAndPassword.user.getUserName());
					String encryptedPassword = "";
					try { encryptedPassword = PasswordHelper.encryptPassword(userAndPassword.password); }
					catch (System.Exception anException) { java.lang.Throwable __exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(anException); }
					key.setValue(DEPRECIATED_RENVONIX_PASSWORD, encryptedPassword);
				}

				count++;
			}
			// Written even when the list is empty.
			key.setValue(DEPRECIATED_VERIFIED_IDENTITIES_VALUE, depreciatedIdents.ToString());
		}
		catch (System.Exception anException1)
		{
			java.lang.Throwable __exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(anException1);
			// Errors are reported without being shown, and the registry may be left partly
			// rewritten.
			ApplicationContext.report(__exception, false /*show*/, false /*default*/);
		}
	} //persistIdentities(void)


	// ************************************************************************
	// Private native methods
	// ************************************************************************

	[DllImport("Wininet", CharSet=CharSet.Ansi, SetLastError=true, EntryPoint="InternetGetCookie", PreserveSig=true, ExactSpelling=false)]
	private static extern bool InternetGetCookie(String url, String cookieName, int pCookieBuffer, [In] [Out]  int[] sizeOut);
} //com.renvonix.app.OfflineIdentityManager
}
