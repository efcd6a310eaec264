/*
 * Builds and converts the names of repositories and teams. Repository names come in a bracketed
 * form from buildRepositoryName, such as "dev [Local=hosta]", and a compact V2 form from
 * buildRepositoryNameV2, such as "dev@Local". The check methods turn a V2 name, or the part before
 * ':' in a reference, back into the bracketed form, taking the server alias from the application
 * context. The naming methods are static and share no state.
 */
namespace com.renvonix.admin
{
	using ReferenceParser = com.renvonix.repository.ReferenceParser;
	using File = java.io.File;
	using OSAdapter = com.renvonix.os.OSAdapter;
	using StringBuffer = java.lang.StringBuffer;
	using JavaFlagsAttribute = com.ms.vjsharp.cor.JavaFlagsAttribute;
	using JavaThrownExceptionsAttribute = com.ms.vjsharp.cor.JavaThrownExceptionsAttribute;
	using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;
	using StringImpl = com.ms.vjsharp.lang.StringImpl;

	public sealed class ComponentNames
	{
		public const System.String REPOSITORY_TYPE_LOCAL = "Local";
		public const System.String REPOSITORY_TYPE_SERVER = "Server";
		private const char TEAM_NAME_SEPARATOR_CHAR = ':';
		private const char REPOSITORY_NAME_START_CHAR = ';';
		private const char REPOSITORY_TYPE_SEPARATOR_CHAR = '=';
		private const char REPOSITORY_LEFT_SEPARATOR_CHAR = '[';
		private const char REPOSITORY_RIGHT_SEPARATOR_CHAR = ']';
		private static readonly System.String CURRENT_LOCAL_REPOSITORY_SUBSTRING = "[" + REPOSITORY_TYPE_LOCAL;
		private static readonly System.String CURRENT_SERVER_REPOSITORY_SUBSTRING = "[" + REPOSITORY_TYPE_SERVER;
		private const char V2_REPOSITORY_SEPERATOR_CHAR = '@';

		public static System.String buildRepositoryName(BoundUser owner, System.String repositoryType, System.String hostName)
		{
			System.String tempString;
			tempString = buildRepositoryName(owner, repositoryType, hostName, null);
			return tempString;
		}

		/// <summary>
		/// Local names join the user name, an optional "; name" part and the lowercased host in
		/// brackets: owner "dev", name "main", host "HostA" gives "dev; main [Local=hosta]". Server
		/// names use the owner's string form and its serverAlias. Any other type is copied into the
		/// brackets, with "=host" whenever hostName is non-null, even if it is empty.
		/// </summary>
		public static System.String buildRepositoryName(BoundUser owner, System.String repositoryType, System.String hostName, System.String repositoryName)
		{
			StringBuffer name = new StringBuffer();
			if (StringImpl.equalsIgnoreCase(repositoryType, REPOSITORY_TYPE_LOCAL))
			{
				name.append(owner.getUserName());
				if ((repositoryName != null) && (StringImpl.length(repositoryName) > 0))
				{
					name.append(';');
					name.append(' ');
					name.append(repositoryName);
				}
				name.append(' ');
				name.append('[');
				name.append(REPOSITORY_TYPE_LOCAL);
				if ((hostName != null) && (StringImpl.length(hostName) > 0))
				{
					name.append('=');
					name.append(StringImpl.toLowerCase(hostName));
				}
				name.append(']');
			}
			else if (StringImpl.equalsIgnoreCase(repositoryType, REPOSITORY_TYPE_SERVER))
			{
				name.append(owner.ToString());
				name.append(' ');
				name.append('[');
				name.append(REPOSITORY_TYPE_SERVER);
				name.append('=');
				name.append(owner.serverAlias);
				name.append(']');
			}
			else
			{
				name.append(owner.ToString());
				name.append(' ');
				name.append('[');
				name.append(repositoryType);
				if (hostName != null)
				{
					name.append('=');
					name.append(StringImpl.toLowerCase(hostName));
				}
				name.append(']');
			}
			System.String tempString;
			tempString = name.ToString();
			return tempString;
		}

		/// <summary>
		/// User name, '@', then "Local" for a local type in any case, or the lowercased host
		/// otherwise: "dev@Local" or "dev@hosta".
		/// </summary>
		public static System.String buildRepositoryNameV2(BoundUser owner, System.String repositoryType, System.String hostName)
		{
			StringBuffer name = new StringBuffer(owner.getUserName());
			name.append('@');
			System.String tempString;
			if (StringImpl.equalsIgnoreCase(repositoryType, REPOSITORY_TYPE_LOCAL))
			{
				name.append(REPOSITORY_TYPE_LOCAL);
			}
			else
			{
				name.append(StringImpl.toLowerCase(hostName));
			}
			tempString = name.ToString();
			return tempString;
		}

		/// <summary>
		/// Joins the owner's string form and the team name with ": ".
		/// </summary>
		public static System.String buildTeamName(BoundUser owner, System.String teamName)
		{
			StringBuffer name = new StringBuffer(owner.ToString());
			name.append(':');
			name.append(' ');
			name.append(teamName);
			System.String tempString;
			tempString = name.ToString();
			return tempString;
		}

		/// <summary>
		/// Only the text before the first ':' is converted; the ':' and the rest are kept, so
		/// "dev@Local:x" becomes "dev [Local]:x" if it parses. A null reference, or one with no
		/// ':', comes back unchanged.
		/// </summary>
		public static System.String checkForV2RepositoryReferenceConvention(System.String
			 repositoryReference)
		{
			java.lang.Throwable throwable;
			java.lang.Throwable e;
			try
			{
				if (repositoryReference != null)
				{
					// throw away result, just testing for parse exception
					new ReferenceParser(repositoryReference);
					int index = StringImpl.indexOf(repositoryReference, ":");
					if (index != -1)
					{
						System.String prefix = StringImpl.substring(repositoryReference
							, 0, index);
						prefix = checkForV2RepositoryNameConvention(prefix);
						repositoryReference = new StringBuffer().append(prefix).append(StringImpl.substring
							(repositoryReference, index)).ToString();
					}
				}
			}
			catch (System.Exception e_)
			{
				// The exception is dropped, and because repositoryReference is reassigned only as
				// the last step, the original text is returned.
				throwable = e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e_);
			}
			return repositoryReference;
		}

		/// <summary>
		/// Names that are null, contain '&lt;' (char 60) or '[' (char 91), or lack '@' (char 64)
		/// come back as given.
		/// </summary>
		public static System.String checkForV2RepositoryNameConvention(System.String repositoryName)
		{
			if ((repositoryName != null) && StringImpl.indexOf(repositoryName
				, 60) == (-1) && StringImpl.indexOf(repositoryName, 91) == 
				-1)
			{
				// The first '@' splits the name; the left side becomes the user name, bound to the
				// server alias from the application context.
				int index = StringImpl.indexOf(repositoryName, 64);
				if (index != (-1))
				{
					System.String owner = StringImpl.substring(repositoryName, 
						0, index);
					System.String serverAlias;
					System.Object tempObject;
					tempObject = com.renvonix.utils.ApplicationContext.getSingleton().getInstanceProperty
						("ServerAlias");
					serverAlias = (System.String) tempObject;
					BoundUser user = new BoundUser(owner, serverAlias);
					System.String tmp = StringImpl.substring(repositoryName, index
						 + 1);
					System.String repositoryType = null;
					// The right side picks the type: "Local" or the server alias, both in any
					// case, or else the text itself as a type.
					if (StringImpl.equalsIgnoreCase(tmp, REPOSITORY_TYPE_LOCAL))
					{
						repositoryType = REPOSITORY_TYPE_LOCAL;
					}
					else if (StringImpl.equalsIgnoreCase(tmp, serverAlias))
					{
						repositoryType = REPOSITORY_TYPE_SERVER;
					}
					else
					{
						repositoryType = tmp;
					}
					// hostName is null here, so "dev@Local" gives "dev [Local]" and "dev@hosta"
					// gives "<owner> [hosta]".
					repositoryName = buildRepositoryName(user, repositoryType, null);
				}
			}
			System.String tempString;
			tempString = repositoryName;
			return tempString;
		}

		/// <summary>
		/// Results are written to the first slot of each array, so both arrays need at least one
		/// element.
		/// </summary>
		public static void  getLocalRepositoryInfo(System.String repositoriesDirPath, BoundUser
			 owner, System.String[] repositoryNameOut, System.String[] locationOut)
		{
			System.String client = new StringBuffer().append(repositoriesDirPath).append(File.
				separatorChar).append(owner.getUserName()).ToString();
			System.String server = new StringBuffer().append(repositoriesDirPath).append(File.
				separatorChar).append(owner.getUserName()).append(' ').append('[').append(REPOSITORY_TYPE_LOCAL
				).append(']').ToString();
			File clientFile = new File(client);
			File serverFile = new File(server);
			// The bracketed directory wins when it exists or when the plain one is missing, and
			// its name carries the lowercased host, e.g. "dev [Local=hosta]". Only a plain
			// directory without a bracketed one gives "dev [Local]".
			if (serverFile.exists() || !clientFile.exists())
			{
				locationOut[0] = server;
				repositoryNameOut[0] = buildRepositoryName(owner, REPOSITORY_TYPE_LOCAL, StringImpl.toLowerCase
					(OSAdapter.getSingleton().getHostname()));
			}
			else
			{
				locationOut[0] = client;
				repositoryNameOut[0] = buildRepositoryName(owner, REPOSITORY_TYPE_LOCAL, null);
			}
		}

		/// <summary>
		/// True whenever "[Local" is absent, so a server name also gives true.
		/// </summary>
		public static bool isV2LocalRepositoryName(System.String name)
		{
			bool tempBoolean;
			tempBoolean = StringImpl.indexOf(name, CURRENT_LOCAL_REPOSITORY_SUBSTRING
				) == -1;
			return tempBoolean;
		}

		/// <summary>
		/// True whenever "[Server" is absent.
		/// </summary>
		public static bool isV2ServerRepositoryName(System.String name)
		{
			bool tempBoolean;
			tempBoolean = StringImpl.indexOf(name, CURRENT_SERVER_REPOSITORY_SUBSTRING
				) == -1;
			return tempBoolean;
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public System.Object MemberwiseClone()
		{
			System.Object tempObject;
			object tempObject2;
			tempObject2 = this;
			ObjectImpl.clone(tempObject2);
			tempObject = base.MemberwiseClone();
			return tempObject;
		}

		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			System.String tempString;
			tempString = ObjectImpl.jloToString(this);
			return tempString;
		}

		public ComponentNames()
		{
		}
	}
}
