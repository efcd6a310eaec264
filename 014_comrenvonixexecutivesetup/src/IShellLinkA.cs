/*
 * Declares the ANSI Windows shell link COM interface, which reads and writes a shortcut's path,
 * arguments, working directory, icon and hotkey. The methods follow the COM vtable order after the
 * IUnknown members, so reordering or inserting one would call the wrong slot.
 */
using System;
using com.ms.win32;
using com.ms.com;
using java;

namespace com.renvonix.executive.setup
{
	public interface IShellLinkA:IUnknown
	{
		/// <summary>
		/// Interface identifier used when asking a COM object for this interface.
		/// </summary>
		public static readonly _Guid iid;

		/// <summary>
		/// Each cch argument gives, in characters, the size of the string buffer passed beside it.
		/// </summary>
		void  GetPath(System.String pszFile, int cchMaxPath, WIN32_FIND_DATA pfd, int fFlags);
		int GetIDList();
		void SetIDList(int pidl);
		void  GetDescription(System.String pszName, int cchMaxName);
		void  SetDescription(System.String pszName);
		void  GetWorkingDirectory(System.String pszDir, int cchMaxPath);
		void  SetWorkingDirectory(System.String pszDir);
		void  GetArguments(System.String pszArgs, int cchMaxPath);
		void  SetArguments(System.String pszArgs);
		short GetHotkey();
		void  SetHotkey(short wHotkey);
		int GetShowCmd();
		void  SetShowCmd(int iShowCmd);
		int GetIconLocation(System.String pszIconPath, int cchIconPath);
		void  SetIconLocation(System.String pszIconPath, int iIcon);
		void  SetRelativePath(System.String pszPathRel, int dwReserved);
		void  Resolve(int hwnd, int fFlags);
		void  SetPath(System.String pszFile);
	}
}
