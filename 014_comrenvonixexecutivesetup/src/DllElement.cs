/*
 * Represents a DLL to be installed from a bundle. The constructor reads its attributes from XML,
 * expands macros in the destination, and records the element in componentDeliveryMap under its
 * lower-cased name. During install, preInstall decides whether the file will be owned by this
 * install, openOutputStream chooses whether to write the file, and postInstall registers it as a
 * server when asked. patchDll applies a binary patch through mspatcha.dll. preUninstall
 * unregisters the DLL and uninstall deletes it, and both act only when installedByInstaller is
 * false; verifyInstall checks that the file exists and has the required version.
 */
#pragma warning disable 108

namespace com.renvonix.executive.setup
{
	using System;
	using System;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
	
	[Serializable]
	public class DllElement : BundleElement
	{
      /// <summary>
      /// Applies the patch file to the old file and writes the result to the new file, returning
      /// true on success.
      /// </summary>
      [DllImport("mspatcha.dll", CharSet = CharSet.Unicode, 
         EntryPoint = "ApplyPatchToFile")]
      [com.ms.vjsharp.cor.JavaFlags(265)]
      public static extern bool ApplyPatchToFile(
        [MarshalAs(UnmanagedType.LPWStr)] string PatchFileName,
		[MarshalAs(UnmanagedType.LPWStr)] string OldFileName,
		[MarshalAs(UnmanagedType.LPWStr)] string NewFileName,
		int ApplyOptionFlags);

       
		public const System.String ATTRIBUTE_NAME = "name";
		public const System.String ATTRIBUTE_DESTINATION = "destination";
		public const System.String ATTRIBUTE_SIZE = "size";
		public const System.String ATTRIBUTE_VERSION = "version";
		public const System.String ATTRIBUTE_REGISTER = "register";
      public const System.String ATTRIBUTE_PATCH = "patch";
		public const System.String REGISTER_TRUE = "yes";
      public const System.String PATCH_TRUE = "true";

		public readonly System.String name;
		public System.String destination;
		public readonly System.String version;
		public readonly long size = 0L;
		public readonly bool register = false;
      /// <summary>
      /// Set when the patch attribute equals "true" in any case; patchDll does nothing unless it is
      /// set.
      /// </summary>
      public readonly bool u = false;
		/// <summary>
		/// True when the unexpanded destination mentions $System$. Such files are never deleted by
		/// uninstall and are not overwritten when the existing version is high enough.
		/// </summary>
		public readonly bool isSystem = false;
		private const long serialVersionUID = 1L;
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Throwable;")]
		public DllElement(com.renvonix.executive.setup.BundleManager bundleManager, System.Xml.XmlElement element, com.renvonix.executive.setup.BundleElement parent, java.util.Hashtable componentDeliveryMap, bool installedByInstaller) : base(bundleManager, element, parent, componentDeliveryMap, installedByInstaller)
		{
			name = element.GetAttribute(ATTRIBUTE_NAME);
			System.String destParam = element.GetAttribute(ATTRIBUTE_DESTINATION);
			destination = bundleManager.expandMacros(destParam);
			// Int64.Parse throws when the size attribute is missing (empty string) or not numeric,
			// so construction fails in that case.
			size = System.Int64.Parse(element.GetAttribute(ATTRIBUTE_SIZE));
			version = element.GetAttribute(ATTRIBUTE_VERSION);
			System.String registerStr = element.GetAttribute(ATTRIBUTE_REGISTER);
         System.String patchStr = element.GetAttribute(ATTRIBUTE_PATCH);
         u = (patchStr != null && patchStr.Equals(PATCH_TRUE, System.StringComparison.OrdinalIgnoreCase));
			register = (registerStr != null && registerStr.Equals(REGISTER_TRUE, System.StringComparison.OrdinalIgnoreCase));
			// Lower-casing both sides makes the match case-insensitive, so "$SYSTEM$\x" also
			// counts as a system destination.
			isSystem = destParam.ToLower().IndexOf("$System$".ToLower(), System.StringComparison.Ordinal) == - 1?false:true;
			// Because the key is lower-cased, a later DLL whose name differs only in case replaces
			// this entry in the map.
			componentDeliveryMap.put(name.ToLower(), this);
		}
		
		public override bool Equals(System.Object that)
		{
			if (!(that is DllElement))
			{
				return false;
			}
			DllElement element = (DllElement) that;
			// Identity is the name plus the expanded destination; GetHashCode uses only name,
			// which equal elements share.
			if (!element.name.Equals(name) || !element.destination.Equals(destination))
			{
				return false;
			}
			return true;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Throwable;")]
		public override void  expandDestination(com.renvonix.executive.setup.BundleManager bundleManager)
		{
			// Expands macros again on the already-expanded value before the base class does its
			// own expansion.
			destination = bundleManager.expandMacros(destination);
			base.expandDestination(bundleManager);
		}
		
		public override int GetHashCode()
		{
			return name.GetHashCode();
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Throwable;")]
		public override void listInstall(com.renvonix.executive.setup.BundleManager bundleManager, java.util.Vector list)
		{
			list.addElement("DLL: Name=" + name + ", Destination=" + destination + ", Version=" + (version != null ? version : "<none>") + ", Register=" + (register ? "Yes" : "No"));
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Throwable;")]
		public override java.io.OutputStream openOutputStream(com.renvonix.executive.setup.BundleManager bundleManager, System.String fileName)
		{
			java.io.File file = new java.io.File(destination + java.io.File.separator + name);
			getDirectory(file, true);
			// When an existing system file's version quad compares at zero or above against the
			// required version, null is returned and the file is left in place rather than
			// rewritten.
			if (isSystem && file.exists())
			{
				int[] fv = Registrar.getFileVersionQuad(file.getAbsolutePath());
				int[] wv = Registrar.getVersionQuadFromString(version);
				if (Registrar.compareVersionQuads(fv, wv) >= 0)
				{
					return null;
				}
			}
			return openOutputStream(file, size);
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Throwable;")]
		public override void  preInstall(com.renvonix.executive.setup.BundleManager bundleManager)
		{
			// clear the installed by installer flag if
			// file doesn't exist.
			if (!(new java.io.File(destination + java.io.File.separator + name)).exists())
			{
            
				// A file that does not exist yet will be created by this install, so it must count
				// as owned here. Otherwise preUninstall and uninstall would skip it later.
				installedByInstaller = false;
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Throwable;")]
		public override void  postInstall(com.renvonix.executive.setup.BundleManager bundleManager)
		{
			base.postInstall(bundleManager);
			if (register)
			{
				System.String fileName = destination + java.io.File.separator + name;
				Registrar.registerServer(fileName);
			}
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Throwable;")]
      public override bool patchDll(com.renvonix.executive.setup.BundleManager bundleManager, System.String patchVersion)
		{
      bool ok = false;
      if (u)
      {
         patchVersion = patchVersion.Replace(",", ".");
         // Takes the text before the first dot, e.g. "foo.dll" gives "foo", which names foo.pat
         // and foo-temp.dll. A name without a dot makes Substring throw.
         System.String baseFileName = name.Substring(0, name.IndexOf("."));
         FileVersionInfo installedDLLInfo = 
            FileVersionInfo.GetVersionInfo(
               destination + java.io.File.separator + name);
         if (patchVersion.CompareTo(installedDLLInfo.ProductVersion) == 0)
         {
			   ok = ApplyPatchToFile(destination + java.io.File.separator + baseFileName + 
               ".pat", destination + java.io.File.separator + name, destination + 
               java.io.File.separator + baseFileName + "-temp.dll", 0x00000000);
            if (ok)
            {
               // The patched temporary file overwrites the installed DLL.
               System.IO.File
                  .Copy(destination + java.io.File.separator + baseFileName + "-temp.dll",
                  destination + java.io.File.separator + name, true);
           
              ok = true;
            }
         }
      }
		// Returns false when patching is not enabled, the installed version differs, or
		// ApplyPatchToFile fails.
		return ok;
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Throwable;")]
		public override void  setInstalledByInstallerValue(bool byInstaller)
		{
			installedByInstaller = byInstaller;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Throwable;")]
		public override void  preUninstall(com.renvonix.executive.setup.BundleManager bundleManager, System.Collections.ArrayList excludeElements)
		{
			// Exclusion matches through Equals, so any element with the same name and destination
			// counts.
			if (excludeElements.IndexOf(this) != - 1)
			{
				return ;
			}
			if (register)
			{
				java.io.File file = new java.io.File(destination + java.io.File.separator + name);
				if (file.exists())
				{
					if (!installedByInstaller)
					{
						Registrar.unregisterServer(file.getAbsolutePath());
					}
				}
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Throwable;")]
		public override void  uninstall(com.renvonix.executive.setup.BundleManager bundleManager, System.Collections.ArrayList excludeElements)
		{
			if (excludeElements.IndexOf(this) != - 1)
			{
				return ;
			}
			if (!isSystem)
			{
				java.io.File file = new java.io.File(destination + java.io.File.separator + name);
				if (file.exists())
				{
					// Clears the file's attributes before any deletion; this happens even when the
					// file is kept.
					com.ms.wfc.io.File.setAttributes(file.getAbsolutePath(), 0x0);
					if (!installedByInstaller)
					{
						file.delete();
					}
				}
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Throwable;")]
		public override bool verifyInstall(com.renvonix.executive.setup.BundleManager bundleManager, java.util.Vector problemLog)
		{
			bool ok = base.verifyInstall(bundleManager, problemLog);
			java.io.File file = new java.io.File(destination + java.io.File.separator + name);
			if (!file.exists())
			{
				problemLog.addElement("File " + file + " not found.");
				ok = false;
			}
			// The version is checked only when everything so far passed and a version was
			// specified, and it must equal the string returned by getFileVersion exactly.
			if (ok && version != null && version.Length > 0)
			{
				System.String foundVersion = Registrar.getFileVersion(file.getAbsolutePath());
				if (!version.Equals(foundVersion))
				{
					problemLog.addElement("File " + file + " has wrong version.  " + "Required version: " + version + " File Version: " + foundVersion + ",");
					ok = false;
				}
			}
			return ok;
		}
	}
}
#pragma warning restore 108
