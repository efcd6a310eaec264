/*
 * Builds and caches the add-ons declared under a machine-wide registry key. getAddOns loads
 * lazily: on the first call, or after refresh has cleared the cache, loadAddOns asks
 * getConfigurationFiles for name/path pairs and hands each pair to loadAddOn. loadAddOn creates
 * the AddOn through AddOn.newAddOn and logs and skips any that fail. A registry value that names a
 * directory contributes every .adc file in it, and any other value is taken as one configuration
 * file path. The resulting array stays in addOns until refresh clears it.
 */
namespace com.renvonix.addon.client
{
    using System;
    using com.renvonix.executive.locale;
    using com.renvonix.utils;
    using com.ms.wfc.app;
    using com.ms.wfc.io;

    public class AddOnRegistry
    {
        /// <summary>
        /// Cached add-ons. Null means not loaded yet, and refresh sets it back to null.
        /// </summary>
        private AddOn[] addOns;

        /// <summary>
        /// <para>Gets the <c>AddOn</c> currently registered in this AddOnRegistry.</para>
        /// </summary>
        /// <returns>AddOn[] - the array of registered <c>AddOn</c> objects.</returns>
        public virtual AddOn[] getAddOns()
        {
            AddOnRegistry @this;

            @this = this;
            // When loadAddOns completes it assigns an array, possibly empty, so later calls return
            // the cache without reading the registry again.
            if (addOns == null)
            {
                @this.loadAddOns();
            }

            return addOns;
        }

        /// <summary>
        /// <para>Build the array of AddOn Configuration NameValuePairs, based on the directories or files specified in the registry keys.</para>
        /// </summary>
        /// <returns>NameValuePair[] - the array of NameValuePairs . .</returns>
        public virtual NameValuePair[] getConfigurationFiles()
        {
            com.fenvovio.jgl.Array configFilesList;
            RegistryKey key;
            System.String[] regValueNames;
            System.String addOnLoadValue;
            System.String[] configFileNames;
            java.lang.Throwable t;
            int count, i;
            System.String filename;
            System.String file;
            com.renvonix.executive.locale.LocalizableFile locFile;

            configFilesList = new com.fenvovio.jgl.Array();
            // If the key does not exist, key is null and the method returns an empty array.
            key = com.ms.wfc.app.Registry.LOCAL_MACHINE.getSubKey("SOFTWARE\\Renvonix Design Add-Ons", true);
            if (key != null)
            {
                regValueNames = key.getValueNames();
                for (int cnt = 0; cnt < regValueNames.Length; cnt++)
                {
                    System.String regValueName = regValueNames[cnt];
                    addOnLoadValue = (System.String) key.getValue(regValueName);
                    // Each registry value name becomes the add-on name, and the value data is the
                    // directory or file to load from. A value that reads as null is skipped.
                    if (addOnLoadValue == null)
                    {
                        continue;
                    }

                    if (File.isDirectory(addOnLoadValue))
                    {
                        configFileNames = null;
                        try
                        {
                            // If listing the directory throws, configFileNames stays null and the
                            // entry is handled below as if it had no .adc files.
                            configFileNames = File.getFiles(File.combine(addOnLoadValue, "*.adc"));
                        }
                        catch (System.Exception en)
                        {
                            System.Exception e = en;
                            t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                        }

                        // Only a null listing logs this warning. An empty array adds nothing and
                        // logs nothing.
                        if (configFileNames == null)
                        {
                            ApplicationContext.log("Warning: registry entry for add-on \"" + regValueName + "\" specified the directory \"" + addOnLoadValue + "\" that contained no .adc files.");
                            continue;
                        }

                        count = configFileNames.Length;
                        for (i = 0; i < count; i++)
                        {
                            filename = configFileNames[i];
                            // Every file found in one directory is paired with the same registry
                            // value name. For example, two .adc files under one value give two
                            // pairs that share that name.
                            file = File.combine(addOnLoadValue, filename);
                            locFile = new com.renvonix.executive.locale.LocalizableFile(file);
                            configFilesList.add(new NameValuePair(regValueName, locFile.getAbsolutePath()));
                        }
                    }
                    else
                    {
                        // A non-directory value is used directly as the file path. Its existence
                        // and extension are not checked here.
                        configFilesList.add(new NameValuePair(regValueName, (new LocalizableFile(addOnLoadValue)).getAbsolutePath()));
                    }
                }
            }


            int configFilesListCount = configFilesList.size();
            if (configFilesListCount < 0)
            {
                throw new java.lang.NegativeArraySizeException();
            }
            NameValuePair[] result = new NameValuePair[configFilesListCount];
            configFilesList.copyTo(result);
            return result;
        }

        /// <summary>
        /// <para>Forces this registry to reload.</para>
        /// </summary>
        public virtual void refresh()
        {
            // Only drops the cache. The next getAddOns rebuilds the list from the registry.
            addOns = null;
        }

        private void loadAddOns()
        {
            AddOnRegistry @this;
            com.fenvovio.jgl.Array addOnsHolder;
            NameValuePair[] configFiles;
            int configFileCount, i;
            NameValuePair nameValuePair;
            System.String addOnName;
            System.String configFileLocation;

            @this = this;
            addOnsHolder = new com.fenvovio.jgl.Array();
            configFiles = this.getConfigurationFiles();
            configFileCount = configFiles.Length;
            for (i = 0; i < configFileCount; i++)
            {
                nameValuePair = configFiles[i];
                addOnName = nameValuePair.getName();
                configFileLocation = (System.String) nameValuePair.getValue();
                try
                {
                    // loadAddOn already logs its own failures. Anything else that escapes is
                    // swallowed here so one bad entry does not stop the rest.
                    @this.loadAddOn(addOnsHolder, addOnName, configFileLocation);
                }
                catch (System.Exception en)
                {
                }
            }

            int addOnsHolderCount = addOnsHolder.size();
            if (addOnsHolderCount < 0)
            {
                throw new java.lang.NegativeArraySizeException();
            }
            // The typed array is sized from the holder's count, so it holds only the add-ons that
            // were created successfully.
            addOns = new AddOn[addOnsHolderCount];
            addOnsHolder.copyTo(addOns);
        }

        /// <summary>
        /// Appends the new add-on to addOnsHolder, unless newAddOn returns null. A configuration
        /// error logs only its message, while any other exception is logged in full.
        /// </summary>
        private void loadAddOn(com.fenvovio.jgl.Sequence addOnsHolder, System.String addOnName, System.String configFileLocation)
        {
            AddOn newAddOn;
            AddOnConfigException ce;
            java.lang.Throwable t;

            try
            {
                newAddOn = AddOn.newAddOn(addOnName, configFileLocation);
                if (newAddOn != null)
                {
                    addOnsHolder.add(newAddOn);
                }
            }
            catch (AddOnConfigException en)
            {
                ce = en;
                ApplicationContext.log(ce.getMessage());
            }
            catch (System.Exception en)
            {
                System.Exception e = en;
                t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                ApplicationContext.logException(t);
            }
        }
    }
}
