/*
 * Models one node of an installation bundle tree built from XML. The constructor walks an
 * element's child elements and asks BundleManager.newBundleElement to build a node for each, so
 * the tree mirrors the XML and each child keeps a reference to its parent. In this base class, the
 * install, uninstall, verification and launch steps are virtual methods that only pass the call on
 * to each child in list order. Any real work therefore comes from overrides in the nodes the walk
 * reaches. The class also supplies shared helpers for closing streams, finding and creating
 * directories, opening output files and mapping registry root names.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Xml;
using java.io;
using com.ms.vjsharp.lang;
using com.ms.wfc.app;

namespace com.renvonix.executive.setup
{
   /// <summary>
   /// Node of the bundle tree; a node with no child elements in its XML gets an empty child list,
   /// not a null one.
   /// </summary>
   [Serializable]
   public class BundleElement
   {
      private const long serialVersionUID = 1L;

      /// <summary>
      /// Builds the subtree depth-first: each child is fully built, with its own children, before
      /// the next sibling is read. The child receives this node as its parent, plus the same
      /// delivery map and flag.
      /// </summary>
      public BundleElement(BundleManager bundleManager, XmlElement element, BundleElement parent, java.util.Hashtable componentDeliveryMap, bool installedByInstaller)
      {
         this.parent = parent;
         this.childBundleElementList = new ArrayList();
         this.installedByInstaller = installedByInstaller;

         XmlNodeList childNodes = element.ChildNodes;
         for (int i = 0; i < childNodes.Count; i++) {
            // Only element children are taken; text, comment and whitespace nodes under the
            // element are skipped.
            XmlElement childElement = childNodes[i] as XmlElement;
            if (childElement == null) {
               continue;
            }
            // The manager picks the concrete node type for the child element. Passing this as the
            // parent lets the child walk up the tree later.
            BundleElement childBundleElement = bundleManager.newBundleElement(childElement, this, componentDeliveryMap, installedByInstaller);
            this.childBundleElementList.Add(childBundleElement);
         }
      }

      /// <summary>
      /// Writes the three instance fields under fixed keys. The deserializing constructor below
      /// reads them back under the same names, so a key must be renamed in both places.
      /// </summary>
      public virtual void GetObjectData(SerializationInfo serializationInfo, StreamingContext context)
      {
         serializationInfo.AddValue("parent", parent, typeof(BundleElement));
         serializationInfo.AddValue("installedByInstaller", installedByInstaller);
         serializationInfo.AddValue("childBundleElementList", childBundleElementList, childBundleElementList.GetType());
      }

      /// <summary>
      /// Null for the root node; set once at construction or deserialization.
      /// </summary>
      public readonly BundleElement parent;

      /// <summary>
      /// Public and mutable. setInstalledByInstallerValue changes it for a node and its whole
      /// subtree.
      /// </summary>
      public bool installedByInstaller;

      private readonly ArrayList childBundleElementList;

      /// <summary>
      /// Restores the fields written by GetObjectData, using the same key names.
      /// </summary>
      public BundleElement(SerializationInfo serializationInfo, StreamingContext context)
      {
         parent = (BundleElement) serializationInfo.GetValue("parent", this.GetType());
         installedByInstaller = serializationInfo.GetBoolean("installedByInstaller");
         childBundleElementList = (ArrayList) serializationInfo.GetValue("childBundleElementList", typeof(ArrayList));
      }

      /// <summary>
      /// Stops at the first child that reports false, so later children are not checked. A node
      /// with no children returns true.
      /// </summary>
      public virtual bool checkCanInstall(BundleManager bundleManager)
      {
         // check child elements
         IEnumerator childBundleElementIterator = childBundleElementList.GetEnumerator();
         while (childBundleElementIterator.MoveNext()) {
            BundleElement childBundleElement = (BundleElement) childBundleElementIterator.Current;
            if (!childBundleElement.checkCanInstall(bundleManager)) {
               return false;
            }
         }
         return true;
      }

      /// <summary>
      /// Same short-circuit rule as checkCanInstall: the first false from a child ends the walk.
      /// </summary>
      public virtual bool checkCanUninstall(BundleManager bundleManager)
      {
         // check child elements
         IEnumerator childBundleElementIterator = childBundleElementList.GetEnumerator();
         while (childBundleElementIterator.MoveNext()) {
            BundleElement childBundleElement = (BundleElement) childBundleElementIterator.Current;
            if (!childBundleElement.checkCanUninstall(bundleManager)) {
               return false;
            }
         }
         return true;
      }

      /// <summary>
      /// Base behaviour only closes the stream; the manager and the success flag are not used here.
      /// </summary>
      public virtual void closeOutputStream(BundleManager bundleManager, OutputStream stream, bool success)
      {
         closeStream(stream);
      }

      /// <summary>
      /// Gathers nodes into the caller's list. A node is added itself only when its child list is
      /// null; otherwise it adds nothing and recurses, so the list is built from the deepest nodes
      /// reached.
      /// </summary>
      public virtual void collectInstallElements(BundleManager bundleManager, ArrayList installedElements)
      {
         if (childBundleElementList == null) {
            installedElements.Add(this);
         } else {
            IEnumerator childBundleElementIterator = childBundleElementList.GetEnumerator();
            while (childBundleElementIterator.MoveNext()) {
               BundleElement childBundleElement = (BundleElement) childBundleElementIterator.Current;
               childBundleElement.collectInstallElements(bundleManager, installedElements);
            }
         }
      }

      /// <summary>
      /// Base node contributes nothing itself and only asks each child in turn to add its required
      /// elements.
      /// </summary>
      public virtual void collectRequiredInstallElements(BundleManager bundleManager, ArrayList requiredElements)
      {
         IEnumerator childBundleElementIterator = childBundleElementList.GetEnumerator();
         while (childBundleElementIterator.MoveNext()) {
            BundleElement childBundleElement = (BundleElement) childBundleElementIterator.Current;
            childBundleElement.collectRequiredInstallElements(bundleManager, requiredElements);
         }
      }

      /// <summary>
      /// Unlike collectInstallElements, each child is added after its own descendants. For a root
      /// with child A, whose own child is B, the list ends up holding B then A.
      /// </summary>
      public virtual void getChildElements(BundleManager bundleManager, ArrayList installedElements)
      {
         if (childBundleElementList == null) {
            installedElements.Add(this);
         } else {
            IEnumerator childBundleElementIterator = childBundleElementList.GetEnumerator();
            while (childBundleElementIterator.MoveNext()) {
               BundleElement childBundleElement = (BundleElement) childBundleElementIterator.Current;
               childBundleElement.getChildElements(bundleManager, installedElements);
               installedElements.Add(childBundleElement);
            }
         }
      }

      /// <summary>
      /// Recurses into each child in order. A null entry in the child list ends the walk with an
      /// exception, and the children after it are not expanded.
      /// </summary>
      public virtual void expandDestination(BundleManager bundleManager)
      {
         IEnumerator childBundleElementIterator = childBundleElementList.GetEnumerator();
         while (childBundleElementIterator.MoveNext()) {
            BundleElement childBundleElement = (BundleElement) childBundleElementIterator.Current;
            if (childBundleElement != null) {
               childBundleElement.expandDestination(bundleManager);
            } else {
               throw new java.lang.Exception("child element was null");
            }
         }
      }

      /// <summary>
      /// Base length is zero; a node with data to deliver would override this.
      /// </summary>
      public virtual double getLength()
      {
         return 0;
      }

      /// <summary>
      /// Appends nothing itself; each child adds its own entries to the shared vector in tree
      /// order.
      /// </summary>
      public virtual void listInstall(BundleManager bundleManager, java.util.Vector list)
      {
         IEnumerator childBundleElementIterator = childBundleElementList.GetEnumerator();
         while (childBundleElementIterator.MoveNext()) {
            BundleElement childBundleElement = (BundleElement) childBundleElementIterator.Current;
            childBundleElement.listInstall(bundleManager, list);
         }
      }

      /// <summary>
      /// Base default returns no stream, so a caller must handle a null result.
      /// </summary>
      public virtual OutputStream openOutputStream(BundleManager bundleManager, string fileName)
      {
         return null;
      }

      public virtual void postInstall(BundleManager bundleManager)
      {
         IEnumerator childBundleElementIterator = childBundleElementList.GetEnumerator();
         while (childBundleElementIterator.MoveNext()) {
            BundleElement childBundleElement = (BundleElement) childBundleElementIterator.Current;
            childBundleElement.postInstall(bundleManager);
         }
      }

      /// <summary>
      /// Base default reports success without doing anything; the version argument is ignored here.
      /// </summary>
      public virtual bool patchDll(BundleManager bundleManager, string version)
      {
         return true;
      }

      /// <summary>
      /// The exclusion list is passed down unchanged so that every node in the subtree sees the
      /// same set.
      /// </summary>
      public virtual void postUninstall(BundleManager bundleManager, ArrayList excludeElements)
      {
         IEnumerator childBundleElementIterator = childBundleElementList.GetEnumerator();
         while (childBundleElementIterator.MoveNext()) {
            BundleElement childBundleElement = (BundleElement) childBundleElementIterator.Current;
            childBundleElement.postUninstall(bundleManager, excludeElements);
         }
      }

      public virtual void preInstall(BundleManager bundleManager)
      {
         IEnumerator childBundleElementIterator = childBundleElementList.GetEnumerator();
         while (childBundleElementIterator.MoveNext()) {
            BundleElement childBundleElement = (BundleElement) childBundleElementIterator.Current;
            childBundleElement.preInstall(bundleManager);
         }
      }

      public virtual void prepareToLaunch(BundleManager bundleManager)
      {
         IEnumerator childBundleElementIterator = childBundleElementList.GetEnumerator();
         while (childBundleElementIterator.MoveNext()) {
            BundleElement childBundleElement = (BundleElement) childBundleElementIterator.Current;
            childBundleElement.prepareToLaunch(bundleManager);
         }
      }

      public virtual void preUninstall(BundleManager bundleManager, ArrayList excludeElements)
      {
         IEnumerator childBundleElementIterator = childBundleElementList.GetEnumerator();
         while (childBundleElementIterator.MoveNext()) {
            BundleElement childBundleElement = (BundleElement) childBundleElementIterator.Current;
            childBundleElement.preUninstall(bundleManager, excludeElements);
         }
      }

      /// <summary>
      /// Sets the flag on this node first and then on every descendant, so the whole subtree ends
      /// up with the same value.
      /// </summary>
      public virtual void setInstalledByInstallerValue(bool byInstaller)
      {
         this.installedByInstaller = byInstaller;
         IEnumerator childBundleElementIterator = childBundleElementList.GetEnumerator();
         while (childBundleElementIterator.MoveNext()) {
            BundleElement childBundleElement = (BundleElement) childBundleElementIterator.Current;
            childBundleElement.setInstalledByInstallerValue(byInstaller);
         }
      }

      /// <summary>
      /// The exclusion list is handed to every child unchanged; any filtering against it happens in
      /// the nodes that override this.
      /// </summary>
      public virtual void uninstall(BundleManager bundleManager, ArrayList excludeElements)
      {
         IEnumerator childBundleElementIterator = childBundleElementList.GetEnumerator();
         while (childBundleElementIterator.MoveNext()) {
            BundleElement childBundleElement = (BundleElement) childBundleElementIterator.Current;
            childBundleElement.uninstall(bundleManager, excludeElements);
         }
      }

      /// <summary>
      /// Does not stop at the first failure: every child is verified so that each one can add its
      /// problems to the log. The result is false if any child failed.
      /// </summary>
      public virtual bool verifyInstall(BundleManager bundleManager, java.util.Vector problemLog)
      {
         bool result = true;
         IEnumerator childBundleElementIterator = childBundleElementList.GetEnumerator();
         while (childBundleElementIterator.MoveNext()) {
            BundleElement childBundleElement = (BundleElement) childBundleElementIterator.Current;
            if (!childBundleElement.verifyInstall(bundleManager, problemLog)) {
               result = false;
            }
         }
         return result;
      }

      /// <summary>
      /// Closes a possibly null stream and swallows any exception from close, so it can be used in
      /// cleanup paths without masking an earlier error.
      /// </summary>
      public virtual void closeStream(OutputStream stream)
      {
         try {
            if (stream != null) {
               stream.close();
            }
         } catch (Exception) {
            // ignore
         }
      }

      public virtual void closeStream(InputStream stream)
      {
         try {
            if (stream != null) {
               stream.close();
            }
         } catch (Exception) {
            // ignore
         }
      }

      /// <summary>
      /// Takes the text of the absolute path up to its last separator. For example,
      /// C:\app\bin\x.dll gives C:\app\bin, which mkdirs creates when ensureExists is set.
      /// </summary>
      public virtual File getDirectory(File file, bool ensureExists)
      {
         string filePath = file.getAbsolutePath();
         int index = StringImpl.lastIndexOf(filePath, File.separator);
         File directory = new File(StringImpl.substring(filePath, 0, index));
         if (ensureExists) {
            directory.mkdirs();
         }
         return directory;
      }

      /// <summary>
      /// Matches the name without regard to case; for example, hkey_local_machine maps to
      /// Registry.LOCAL_MACHINE. Any name not listed throws instead of returning null.
      /// </summary>
      public virtual RegistryKey getRootKey(string rootKeyName)
      {
         RegistryKey rootKey = null;
         if (StringImpl.equalsIgnoreCase(rootKeyName, "HKEY_CLASSES_ROOT")) {
            rootKey = Registry.CLASSES_ROOT;
         } else if (StringImpl.equalsIgnoreCase(rootKeyName, "HKEY_CURRENT_CONFIG")) {
            rootKey = Registry.CURRENT_CONFIG;
         } else if (StringImpl.equalsIgnoreCase(rootKeyName, "HKEY_CURRENT_USER")) {
            rootKey = Registry.CURRENT_USER;
         } else if (StringImpl.equalsIgnoreCase(rootKeyName, "HKEY_DYN_DATA")) {
            rootKey = Registry.DYN_DATA;
         } else if (StringImpl.equalsIgnoreCase(rootKeyName, "HKEY_LOCAL_MACHINE")) {
            rootKey = Registry.LOCAL_MACHINE;
         } else if (StringImpl.equalsIgnoreCase(rootKeyName, "HKEY_PERFORMANCE_DATA")) {
            rootKey = Registry.PERFORMANCE_DATA;
         } else if (StringImpl.equalsIgnoreCase(rootKeyName, "HKEY_USERS")) {
            rootKey = Registry.USERS;
         } else {
            throw new java.lang.Exception("Invalid root key");
         }
         return rootKey;
      }

      /// <summary>
      /// Clears the file's attributes before opening it. If opening fails, a missing file or one
      /// whose length differs from size raises a localized error. An existing file of exactly the
      /// expected size makes the method return null instead, so callers must treat null as already
      /// in place.
      /// </summary>
      public virtual OutputStream openOutputStream(File file, long size)
      {
         removeReadOnlyAttribute(file.getAbsolutePath());

         try {
            return new FileOutputStream(file);
         } catch (Exception) {
            if (!file.exists()) {
               throw new java.lang.Exception(SetupStrings.getLocalizedString("SETUP_COULD_NOT_CREATE_FILE", file));
            }
            if (file.length() != size) {
               throw new java.lang.Exception(SetupStrings.getLocalizedString("SETUP_COULD_NOT_OVERWRITE_FILE", file));
            }
         }
         return null;
      }

      /// <summary>
      /// Sets all attribute flags of an existing file to zero; a path that does not exist is left
      /// alone.
      /// </summary>
      public virtual void removeReadOnlyAttribute(string filePath)
      {
         File file = new File(filePath);
         if (file.exists()) {
            com.ms.wfc.io.File.setAttributes(filePath, 0);
         }
      }
   }
}
