/*
 * Keeps the client's list of local repositories, each a LocalRepositoryInfo pairing a
 * RepositoryIdentifier with a location path, and writes it to and reads it from XML through the
 * XMLSerializable base. Every method that touches the list is synchronized on the instance, so
 * lookups, edits and serialization never interleave. Entries are matched by their identifier in
 * get and remove, but by LocalRepositoryInfo equality in add. A save followed by a load rebuilds
 * the same list, which is what main checks.
 */
namespace com.renvonix.repository.client
{
	using OSAdapter = com.renvonix.os.OSAdapter;
	using Guid = com.renvonix.utils.Guid;
	using XMLSerializable = com.renvonix.utils.XMLSerializable;
	using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;
	using ThrowableWrapper = com.ms.vjsharp.lang.ThrowableWrapper;
	using Utilities = com.ms.vjsharp.util.Utilities;
	using Array = com.fenvovio.jgl.Array;
	using SList = com.fenvovio.jgl.SList;
	using Sequence = com.fenvovio.jgl.Sequence;
	using File = java.io.File;
	using Integer = java.lang.Integer;
	using Throwable = java.lang.Throwable;
	using Enumeration = java.util.Enumeration;
	using System;
	using System.Runtime.CompilerServices;
	
	public sealed class RepositoryRegistry:XMLSerializable
	{
		private readonly SList localRepositoryInfos;
		
		/// <summary>
		/// Round-trip self-test: builds the requested number of entries, saves them to a fixed
		/// file, loads them back, then strikes each loaded entry from the list of originals,
		/// printing "Succeeded" only if none are left over.
		/// </summary>
		public static void  main(System.String[] arguments)
		{
			try
			{
				if (arguments.Length != 1)
				{
					throw new java.lang.Exception("usage: RepositoryRegistry <repository count>");
				}
				int count = Integer.parseInt(arguments[0]);
				RepositoryRegistry reg = new RepositoryRegistry();
				SList repos = new SList();
				for (int i = 0; i < count; i++)
				{
					LocalRepositoryInfo repo = new LocalRepositoryInfo(new RepositoryIdentifier(OSAdapter.getSingleton().createNewGuid(), "repo" + i, "repov3" + i), "c:\\renvonix\\repo" + i);
					reg.add(repo);
					repos.add(repo);
				}
				File testFile = new File("d:\\RepoRegTest.txt");
				reg.saveToFile(testFile);
				reg.loadFromFile(testFile);
				Enumeration e = reg.getAll().elements();
				while (e.hasMoreElements())
				{
					// The match relies on LocalRepositoryInfo equality, so a loaded copy must
					// compare equal to the instance that was saved.
					repos.remove(e.nextElement());
				}
				java.lang.System.@out.println(repos.isEmpty()?"Succeeded":"Failed");
			}
			catch (System.Exception e)
			{
				Throwable t;
				java.lang.System.@out.println(t = ThrowableWrapper.wrapThrowable(e));
			}
			Utilities.cleanupAfterMainReturns();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void  add(LocalRepositoryInfo localRepositoryInfo)
		{
			// Removing an equal entry first keeps add from duplicating it; re-adding such an entry
			// moves it to the end of the list.
			localRepositoryInfos.remove(localRepositoryInfo);
			localRepositoryInfos.add(localRepositoryInfo);
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void  clear()
		{
			localRepositoryInfos.clear();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public LocalRepositoryInfo get(RepositoryIdentifier identifier)
		{
			// Linear scan; the first entry whose identifier equals the argument wins, and null
			// means no match.
			Enumeration e = localRepositoryInfos.elements();
			while (e.hasMoreElements())
			{
				LocalRepositoryInfo localRepositoryInfo = (LocalRepositoryInfo) e.nextElement();
				if (localRepositoryInfo.identifier.Equals(identifier))
				{
					return localRepositoryInfo;
				}
			}
			return null;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Sequence getAll()
		{
			// Returns a fresh Array copy, so callers can iterate it without holding the lock, and
			// later registry changes don't show in it.
			Array ret = new Array();
			Enumeration e = localRepositoryInfos.elements();
			while (e.hasMoreElements())
			{
				ret.add(e.nextElement());
			}
			return ret;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void  remove(RepositoryIdentifier identifier)
		{
			Enumeration e = localRepositoryInfos.elements();
			while (e.hasMoreElements())
			{
				LocalRepositoryInfo localRepositoryInfo = (LocalRepositoryInfo) e.nextElement();
				if (localRepositoryInfo.identifier.Equals(identifier))
				{
					localRepositoryInfos.remove(localRepositoryInfo);
					// Only the first matching entry is removed, and the break also stops the
					// enumeration right after the list was changed.
					break;
				}
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public override void  deserialize()
		{
			// Clearing first makes a load replace the registry's contents rather than merge into
			// them.
			localRepositoryInfos.clear();
			moveToRoot("RepositoryRegistry");
			if (iterateChildren("Repositories") && moveToNextChild() && iterateChildren("Repository"))
			{
				while (moveToNextChild())
				{
					System.String guid = getAttribute("guid");
					System.String name = getAttribute("name");
					System.String v3name = getAttribute("v3name");
					System.String location = getAttribute("location");
					// Goes through add, which also locks this instance; the lock is reentrant, so
					// the nested call does not block.
					add(new LocalRepositoryInfo(new RepositoryIdentifier(new Guid(guid), name, v3name), location));
					moveToParent();
				}
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public override void  serialize()
		{
			startCollection("RepositoryRegistry");
			startCollection("Repositories");
			Enumeration e = localRepositoryInfos.elements();
			while (e.hasMoreElements())
			{
				LocalRepositoryInfo localinfo = (LocalRepositoryInfo) e.nextElement();
				// One self-closing Repository element per entry, in list order; the guid goes out
				// as its string form, which deserialize turns back into a Guid.
				addTerminatedTag("Repository", new XMLSerializable.Attribute[]{new XMLSerializable.Attribute("guid", localinfo.identifier.guid.ToString()), new XMLSerializable.Attribute("name", localinfo.identifier.name), new XMLSerializable.Attribute("v3name", localinfo.identifier.v3Name), new XMLSerializable.Attribute("location", localinfo.location)});
			}
			endCollection(); // Repositories
			endCollection(); // RepositoryRegistry
		}
		
		public RepositoryRegistry()
		{
			localRepositoryInfos = new SList();
		}
		
		/// <returns> a string representation of the object.
		/// </returns>
		public  override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		
		/// <summary> Clones the object.
		/// 
		/// </summary>
		/// <returns> A clone of this instance.
		/// </returns>
		/// <exception cref="java.lang.CloneNotSupportedException">if the object's class does not support cloning.
		/// </exception>
		public  override System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
