#pragma warning disable 109  // Disable the 'no keyword' warning.
#pragma warning disable 108  // Disable the 'member hides inherited member' warning.

using System;
using com.renvonix.utils;
using com.fenvovio.jgl;
using java.lang;
using StringBuffer = java.lang.StringBuffer;
namespace com.renvonix.repository
{
	public class RepositoryOptions
	{
	/// <summary>
	/// Public prefix for custom property keys; the other keys below are private to this class.
	/// </summary>
	public const System.String CUSTOM_PROPERTY_TAG = "Custom_Property_";

	/// <summary>
	/// Profile key under which the save option is stored as a java.lang.Boolean.
	/// </summary>
	private const System.String OVERWRITE_VERSION_ON_SAVE = "Overwrite Version on Save";

	private const System.String REPOSITORY_CUSTOM_PROPERTIES = "Repository Custom Properties";

	private const System.String CUSTOM_PROPERTIES_FILE_NAME = "Custom Properties.txt";
	
	private const System.String REPOSITORY_DIRECTORY = "Repository";
	
	
	/// <summary> Returns the flag indicating if "overwrite version on save" is set</summary>
	/// <param name="userProfile">the profile from which to retrieve the value.
	/// </param>
	/// <returns> boolean flag
	/// </returns>
	public static bool getOverwriteOnSave(Profile userProfile)
	{
		// A missing value reads as false, so a profile that never stored the option behaves as "do
		// not overwrite".
		java.lang.Boolean overwriteOnSave = (java.lang.Boolean) userProfile.getValue(OVERWRITE_VERSION_ON_SAVE);
		return overwriteOnSave == null?false:overwriteOnSave.booleanValue();
	}

	/// <summary> Sets the flag indicating if "overwrite version on save" is set.  
	/// The value is set in the user's profile.</summary>
	/// <param name="userProfile">The profile information to persist the value in.
	/// </param>
	/// <param name="overwriteOnSave">the overwrite option value to be persisted.
	/// </param>
	/// <exception cref="com.renvonix.utils.ProfileStorageException">Thrown if the option could not be stored.
	/// </exception>
	public static void  setOverwriteOnSave(Profile userProfile, bool overwriteOnSave)
	{
		userProfile.setValue(OVERWRITE_VERSION_ON_SAVE, new java.lang.Boolean(overwriteOnSave));
	}

    /// <summary>
    /// Returns the Custom properties that are applicable for the repository
    /// </summary>
    /// <returns>The repository custom properties</returns>
	public static Sequence getRepositoryCustomProperties()
    {
        // Stays null when no file path is available or the file cannot be opened, so callers must
        // tell null (no source) from an empty list (empty file).
        Sequence propertiesList = null;
        System.String customPropertiesFile = null;
        // Check if the repository data location has custom properties 
        customPropertiesFile = getGlobalCustomPropertiesFile();
        if ((customPropertiesFile != null) && (com.ms.vjsharp.lang.StringImpl.length(customPropertiesFile) > 0))
        {
            if (!System.IO.File.Exists(customPropertiesFile))
            {
                // A missing file is created empty first, so the first read returns an empty list
                // instead of failing.
                createCustomPropertiesFile();
            } // if
            java.io.BufferedReader reader = null;
            java.io.FileReader fileReader = null;
            try
            {
                fileReader = new java.io.FileReader(customPropertiesFile);
                reader = new java.io.BufferedReader(fileReader);
            }
            catch (System.Exception e)
            {
                // Open failures are swallowed; reader stays null and the method returns null.
                java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                reader = null;
            }
            System.String line = null;
            
            try
            {
                if (reader != null)
                {
                    ///
                    /// Added third condition in if statement to avoid the duplication of the custom properties
                    /// created by the combination of the properties from both workgroup and server level properties.
                    /// 
                    propertiesList = new com.fenvovio.jgl.Array();
                    while ((line = reader.readLine()) != null)
                    {
                        // Blank lines and repeats are skipped, so the list keeps the first-seen
                        // order with no duplicates; contains is a linear search, so this is
                        // quadratic in line count.
                        if ((line != null) && (com.ms.vjsharp.lang.StringImpl.length(line) > 0) && !(propertiesList.contains(line)))
                        {
                            propertiesList.pushBack(line);
                        }
                    } // while
                } // if
            }
            catch (System.Exception e)
            {
                // A read failure keeps whatever lines were gathered before it.
                java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
            }
            finally
            {
                // The reader is closed here, which also closes the file reader beneath it.
                line = null;
                try
                {
                    if (reader != null)
                    {
                        reader.close();
                    }
                    else if (fileReader != null)
                    {
                        fileReader.close();
                    }
                }
                catch (System.Exception)
                {
                }
                fileReader = null;
                reader = null;
            }
        } // if
        
        return propertiesList;
    } //getRepositoryCustomProperties

	/// <summary> sets the Custom properties that are applicable for the repository</summary>
	/// <param name="repositoryCustomProperties">the repository custom properties
	/// </param>
	public static void  setRepositoryCustomProperties(Sequence repositoryCustomProperties)
	{
        System.String customPropertiesFile = null;
        java.io.File propFile = null;
        java.io.FileWriter writer = null;
        
        // Check if the repository data location has custom properties 
        try
        {
            customPropertiesFile = getGlobalCustomPropertiesFile();
            if ((customPropertiesFile != null) && (com.ms.vjsharp.lang.StringImpl.length(customPropertiesFile) > 0))
            {
                if (!System.IO.File.Exists(customPropertiesFile))
                {
                    // Unlike the read path, this never creates the file; it must already exist and
                    // be writable.
                    throw new java.io.FileNotFoundException();
                }
                propFile = new java.io.File(customPropertiesFile);
                if (!propFile.canWrite())
                    throw new java.io.IOException("Custom property file is not writable");
                // Opened with append false, so the file is truncated and fully rewritten.
                writer = new java.io.FileWriter(customPropertiesFile, false);
                
                if (writer != null)
                {
                    if ((repositoryCustomProperties != null) && (repositoryCustomProperties.size() > 0))
                    {
                        ///
                        /// Added condition in if statement to avoid the duplication of the custom properties
                        /// in the file.
                        /// 
                        Sequence slist = new com.fenvovio.jgl.Array();
                        
                        ForwardIterator it = repositoryCustomProperties.start();
                        
                        while (!it.atEnd())
                        {
                            System.String line = ((System.String) it.nextElement());
                            // Null, blank and duplicate entries are dropped, keeping the file in
                            // the same form the reader produces.
                            if ((line != null) && (com.ms.vjsharp.lang.StringImpl.length(line) > 0) && !(slist.contains(line)))
                            {
                                slist.pushBack(line);
                                writer.write(line);
                                writer.write("\n");
                            }
                        } // while
                    }
                    else 
                    {
                        // A null or empty sequence leaves the file empty after truncation.
                        writer.write("");
                    } // if
                } // if
            } // if
        }
        finally
        {
            propFile = null;
            if (writer != null)
            {
                // Closing in finally flushes what was written even when a write throws.
                writer.close();
                writer = null;
            } // if
        }
        
	} //setRepositoryCustomProperties

        /// <summary>
        /// Create the Properties file.
        /// </summary>
        private static void  createCustomPropertiesFile()
        {
            string customPropertiesFile = getGlobalCustomPropertiesFile();

            // The mode argument 1 is passed as given; the object is only created for the file it
            // makes on disk.
            com.ms.wfc.io.File newFile = new com.ms.wfc.io.File(customPropertiesFile, 1);
        } // createCustomPropertiesFile
        /// <summary>
        /// Get the Properties file.
        /// </summary>
        private static string getGlobalCustomPropertiesFile()
        {
            // One file under the common application data folder, shared by every user of the
            // machine, e.g. "<common>\Repository\Custom Properties.txt".
            string pathName = ApplicationContext.getCommonAppDataDirectoryPath()
                                + System.IO.Path.DirectorySeparatorChar + REPOSITORY_DIRECTORY;

            java.io.File dataLocationPath = new java.io.File(pathName);
            // Creates the Repository folder on each call, so the path returned always has an
            // existing parent.
            dataLocationPath.mkdirs();

            string globalCustomPropertiesFile = pathName + System.IO.Path.DirectorySeparatorChar + CUSTOM_PROPERTIES_FILE_NAME;

            return globalCustomPropertiesFile;
        }
	} //RepositoryOptions
} //com.renvonix.repository
