/*
 * Static file-system helpers over the WFC File API and Kernel32: finding the Windows directory,
 * and recursively copying or deleting a directory tree. Both tree walks list entries with a *.*
 * pattern, skip . and .., and recurse into subdirectories. A WinIOException raised inside the loop
 * is reported as false.
 */
using System;
using com.ms.win32;
using com.ms.wfc.io;
using com.ms.vjsharp.lang;

namespace com.renvonix.ui.grid
{
	
	public class FileEx
	{
	    ///<summary>
	    ///  Returns Windows directory.
	    ///</summary>
        public static string getWindowsDirectory()
	    {
	        java.lang.StringBuffer sbWinDir = new java.lang.StringBuffer(50);
	        // Kernel32 fills the 50-character buffer, and 50 is passed as its size.
	        Kernel32.GetWindowsDirectory(sbWinDir, 50);
	        return sbWinDir.ToString();
	    }
	    
	    ///<summary>
	    ///  Copy all files and dirs from sourceDir to destDir.
	    ///  Returns True if success, else False.
	    ///</summary>
        public static bool copyDirectory(string sourceDir, string destDir)
	    {
	        int i = 0;
	        // These calls come before the try, so a failure here or while listing the source
	        // propagates instead of returning false.
	        File.createDirectories(destDir);
	        string searchSourceDir = File.combine(sourceDir, "*.*");
	        string[] files = File.getFiles(searchSourceDir);
	        try
	        {
	            for(i = 0; i < files.Length; i++)
	            {
	                // Skipping . and .. keeps the walk from recursing into the directory itself or
	                // its parent.
	                if( (!files[i].Equals(".")) && (!files[i].Equals("..")) )
	                {
	                    if(File.isDirectory(File.combine(sourceDir, files[i])))
	                    {
	                        // Subdirectories are copied recursively under the same name in
	                        // destDir.
	                        copyDirectory(File.combine(sourceDir, files[i]), File.combine(destDir, files[i]));
	                    }
	                    else
	                    {
	                        File.copy(File.combine(sourceDir, files[i]), File.combine(destDir, files[i]));
	                    }
	                }
	            }
	            return true;
	        }
	        catch (WinIOException ioEx)
	        {
	            // Files copied before the failure stay in place.
	            return false;
	        }
	    }
	    ///<summary>
	    ///  Delete the given directory including all subdirs and files.
	    ///</summary>
        public static bool deleteDirectory(string dir)
	    {
	        int i = 0;
	        string searchDir = File.combine(dir, "*.*");
	        string[] files = File.getFiles(searchDir);
	        try
	        {
	            for(i = 0; i < files.Length; i++)
	            {
	                if( (!files[i].Equals(".")) && (!files[i].Equals("..")) )
	                {
	                    if(File.isDirectory(File.combine(dir, files[i])))
	                    {
	                        deleteDirectory(File.combine(dir, files[i]));
	                    }
	                    else
	                    {
	                        File.delete(File.combine(dir, files[i]));
	                    }
	                }
	            }
	            // Runs after every entry has been deleted, because a directory must be empty
	            // before it can be removed.
	            File.removeDirectory(dir);
	            return true;
	        }
	        catch (WinIOException ioEx)
	        {
	            // Entries deleted before the failure are not restored.
	            return false;
	        }
	    }
	}
}
