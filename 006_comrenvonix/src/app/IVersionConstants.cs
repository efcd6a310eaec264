using System;

namespace com.renvonix.app
{
	/// <summary>
	/// Summary description for VersionConstants.
	/// </summary>
	public interface IVersionConstants
	{
		//
		// The various variables we expect to see in the bundle
		//
		const String VM_DESCRIPTION			= "Description";
		/// <summary>
		/// Bundle entry names, matched as written; renaming one stops that entry from being read.
		/// </summary>
		const String VM_MAJORVERSION			= "MajorVersion";
		const String VM_MINORVERSION			= "MinorVersion";
		/// <summary>
		/// The build number and build increment are read as separate bundle entries.
		/// </summary>
		const String VM_BUILDNUMBER			= "BuildNumber";
		const String VM_BUILDINCREMENT        = "BuildIncrement";


		// To help us locate the various files that exist on disk
		const String PROGRAM_PATH  = "\\Program\\";


		// The key to fetch the version number from the profile and
		// the Manifest Bundle
		const String PRODUCTVERSIONNUMBER_KEY      = "ProductVersionNumber";
	}
}
