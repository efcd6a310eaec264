/*
 * Presents the repositories that RepositoryContext reports as active as an automation collection.
 * Enumeration, Count and Item each ask RepositoryContext for the active list again instead of
 * holding one, so successive calls can see different contents. Each enumeration or lookup wraps
 * thumbnails in new RenvonixRepository objects that share this collection's root. Failures are
 * wrapped as Java Throwables and passed to ExceptionMap, after which the member falls back to null
 * or zero.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using ValreVo;
using com.renvonix.admin;
using com.renvonix.repository.client;
using EnumVariant = com.renvonix.automation.EnumVariant;
using ExceptionMap = com.renvonix.automation.ExceptionMap;

namespace com.renvonix.automation
{
	using System;
	using System.Collections;
	using System.Runtime.InteropServices;
	using ValreVo;
	using UserContext = com.renvonix.admin.UserContext;
	using RepositoryContext = com.renvonix.repository.client.RepositoryContext;
	
	/// <summary> This object represents the collection of Repositories visible to the user </summary>
	[ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class RenvonixRepositories : ValreVo.IADRepositories
	{

		private RenvonixRoot root;
		private object _ncw_obj;
		
		public RenvonixRepositories(RenvonixRoot root)
		{
			this.root = root;
		}
		
		/// <summary>
		/// NewEnum and Enum both return an EnumVariant that getAutoEnum builds afresh on each
		/// access.
		/// </summary>
		public virtual com.ms.com.IUnknown NewEnum
		{
			get
			{
				return getAutoEnum();
			}
			
		}
		
		public virtual System.Collections.IEnumerator GetEnumerator()
		{
			ArrayList list = new ArrayList();
			// Every enumeration queries the active repository list again and builds new
			// RenvonixRepository objects, so each call gives a separate snapshot.
			java.util.Enumeration list2 = com.renvonix.repository.client.RepositoryContext.getSingleton().getActiveRepositories(true).elements();
			while (list2.hasMoreElements())
			{
				com.renvonix.repository.DesignRepositoryThumbnail ret = (com.renvonix.repository.DesignRepositoryThumbnail) list2.nextElement();
				list.Add(new RenvonixRepository(root, ret));
			}
			
			return list.GetEnumerator();
		}
		
		public virtual int Count
		{
			get
			{
				try
				{
					// Counts the active list at call time; an Item call made afterwards queries
					// the list again and may see a different length.
					return com.renvonix.repository.client.RepositoryContext.getSingleton().getActiveRepositories(true).size();
				}
				catch (System.Exception ex)
				{
					java.lang.Throwable ex2 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
					ExceptionMap.getSingleton().handleException(ex2);
				}
				// Reached only when the query fails and the exception handler returns.
				return 0;
			}
			
		}
		
		public virtual DIEnum Enum
		{
			get
			{
				return getAutoEnum();
			}
			
		}
		
		/// <summary>
		/// Accepts a 16- or 32-bit integer index or a repository name; any other argument type
		/// throws the custom exception that ExceptionMap builds for that code.
		/// </summary>
		public virtual IADRepository Item(System.Object vIndex)
		{
			int index = - 1;
			System.Type type = vIndex.GetType();
			if (System.Type.GetTypeCode(type) == System.TypeCode.Int16)
			{
				index = (short) vIndex;
			}
			else if (System.Type.GetTypeCode(type) == System.TypeCode.Int32)
			{
				index = (int) vIndex;
			}
			else if (System.Type.GetTypeCode(type) == System.TypeCode.String)
			{
				System.String name = (System.String) vIndex;
				// A name lookup returns from inside this branch, so the index checks below apply
				// only to numeric arguments.
				try
				{
					com.renvonix.repository.DesignRepositoryThumbnail thumbnail = com.renvonix.repository.client.RepositoryContext.getSingleton().getRepositoryThumbnailByName(name);
					return new RenvonixRepository(root, thumbnail);
				}
				catch (System.Exception ex)
				{
					java.lang.Throwable ex2 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
					ExceptionMap.getSingleton().handleException(ex2);
				}
				return null;
			}
			else
			{
				throw ExceptionMap.getSingleton().getCustomException(- 2147220987);
			}
			// Negative indexes are rejected before the list is queried; the index is then passed
			// unchanged to at(), so Item(2) asks for position 2 of the current active list.
			if (index < 0)
			{
				throw new com.ms.com.ComFailException();
			}
			try
			{
				com.fenvovio.jgl.Sequence ret = com.renvonix.repository.client.RepositoryContext.getSingleton().getActiveRepositories(true);
				com.renvonix.repository.DesignRepositoryThumbnail def = (com.renvonix.repository.DesignRepositoryThumbnail) ret.at(index);
				return new RenvonixRepository(root, def);
			}
			catch (System.Exception ex)
			{
				java.lang.Throwable ex3 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				ExceptionMap.getSingleton().handleException(ex3);
			}
			return null;
		}
		
		private EnumVariant getAutoEnum()
		{
			try
			{
				// EnumVariant iterates over this array, which is filled completely before it is
				// returned, so the enumeration holds a fixed set of repositories.
				com.fenvovio.jgl.Array arr = new com.fenvovio.jgl.Array();
				java.util.Enumeration list = com.renvonix.repository.client.RepositoryContext.getSingleton().getActiveRepositories(true).elements();
				while (list.hasMoreElements())
				{
					com.renvonix.repository.DesignRepositoryThumbnail ret = (com.renvonix.repository.DesignRepositoryThumbnail) list.nextElement();
					arr.add(new RenvonixRepository(root, ret));
				}
				return new EnumVariant(arr);
			}
			catch (System.Exception ex)
			{
				java.lang.Throwable ex2 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				ExceptionMap.getSingleton().handleException(ex2);
			}
			return null;
		}
		public virtual object getNETCallableWrapper()
		{
			if (_ncw_obj == null)
			{
				_ncw_obj = new RenvonixRepositories_NCW(this);
			}
			return _ncw_obj;
		}
	}
}
