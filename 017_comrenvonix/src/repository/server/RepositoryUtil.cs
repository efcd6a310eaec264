using System;
using com.renvonix.utils;
using com.ms.wfc.io;

namespace com.renvonix.repository.server
{
public class RepositoryUtil
{
	// constants for names of repository files
	private const String DB_FILENAME = "ObnoFen";
	private const String DB_FILE_EXT_RENVONIX = ".adb";
	private const String DB_FILE_EXT_JET = ".mdb";
	private const String DB_FILE_EXT_MSDE = ".mdf";


	// method that deletes all the db repositories from a folder
	public static void deleteAllDBRepositories(String location)
	{
		// Appends a separator only when missing, so "C:\repo" and "C:\repo\" build the same paths.
		if ( ! location.EndsWith(java.io.File.separator))
			location += java.io.File.separator;
		
		// The trailing separator makes this a folder path, removed as a whole tree.
		String binariesPath = location + "Binaries" + java.io.File.separator;
		String jetDbPath = location  + DB_FILENAME +  DB_FILE_EXT_JET;
		String renvonixDbPath = location + DB_FILENAME + DB_FILE_EXT_RENVONIX;
					
		String msdeDbPath = location + DB_FILENAME + DB_FILE_EXT_MSDE;
		
		
		// check for Jet repository
		if (File.exists(jetDbPath))
			File.delete(jetDbPath);
			
		// check for renvonix repository
		if (File.exists(renvonixDbPath))
			File.delete(renvonixDbPath);
			
		// check for Msde repository
		if (File.exists(msdeDbPath))
			File.delete(msdeDbPath);

		// delete the Binaries folder (may or may not be there, but just clean up)
		if (File.exists(binariesPath) ) 
			FileHelper.removeDirectoryTree(binariesPath);
	}
	
	// check if existing repository is an Renvonix repository
	public static bool isRenvonixDBRepository(String directoryPath)
	{

		// The separator is always added here, so a path ending in one yields a doubled separator.
		String fileName = directoryPath + java.io.File.separator + DB_FILENAME + DB_FILE_EXT_RENVONIX;
		// A folder with the database name does not count; it must be a regular file.
		if ( File.exists(fileName) && File.isFile(fileName) )
		{
			return true;
		}
		else
			return false;

	}


	// check if is either db repository
	public static bool isDBRepository(String directoryPath)
	{
		// True if any of the three database files is present; checks stop at the first match.
		if (isRenvonixDBRepository(directoryPath) || 
			isJetDBRepository(directoryPath) ||
			isMsdeDBRepository(directoryPath) )
			return true;
			
	
		return false;
	}			
	
	
	// check if existing repository is a Jet repository
	public static bool isJetDBRepository(String directoryPath)
	{
		String fileName = directoryPath + java.io.File.separator + DB_FILENAME + DB_FILE_EXT_JET;
		if ( File.exists(fileName) && File.isFile(fileName) )
		{
			return true;
		}
		else
			return false;		
	}
	


	// check is existing repository is an msde repository
	public static bool isMsdeDBRepository(String directoryPath)
	{
		String fileName = directoryPath + java.io.File.separator + DB_FILENAME + DB_FILE_EXT_MSDE;
		if ( File.exists(fileName) && File.isFile(fileName) )
		{
			return true;
		}
		else
			return false;
	}
	
	}
}
