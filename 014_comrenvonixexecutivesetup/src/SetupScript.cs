/*
 * Reads an XML setup script into a current version, an array of full-install bundles and a flat
 * array of patch bundles, all held in readonly fields set once by a constructor. The file
 * constructor loads the document and takes the first root child named fullInstall, ignoring case.
 * It hands that element to getFullBundles, which keeps only bundles whose locale is blank or
 * matches the caller's. Every patch element is then handed to getPatchBundles, and the results are
 * concatenated in document order. Both readers expand url macros through the BundleManager when
 * one is given. Serialization keeps only the version and the full bundles, so a deserialized
 * script has null patchBundles.
 */
using System;

namespace com.renvonix.executive.setup
{
	[System.Serializable]
	public class SetupScript : System.Runtime.Serialization.ISerializable
	{
		/// <summary>
		/// Writes a copy of fullBundles under its own array type so the deserializing constructor
		/// can read it back by type; patchBundles is not written, which is why that constructor
		/// sets it to null.
		/// </summary>
		public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo serializationInfo, System.Runtime.Serialization.StreamingContext context)
		{
			serializationInfo.AddValue("currentVersion", this.currentVersion);
			Bundle[] bundlesCopy=new Bundle[this.fullBundles.Length];
			System.Array.Copy(this.fullBundles, 0, bundlesCopy, 0, this.fullBundles.Length);
			serializationInfo.AddValue("fullBundles", bundlesCopy, bundlesCopy.GetType());
		}

		/// <summary>
		/// Builds Bundle objects from the fullBundle children of parentElement, matched ignoring
		/// case. The element buffer is sized to the total child count, the upper bound on matches,
		/// and only its first bundleCount slots are filled; text nodes and other element names are
		/// skipped, so no matching children gives an empty array.
		/// </summary>
		private Bundle[] getFullBundles(System.Xml.XmlElement parentElement, BundleManager bundleManager, string locale)
		{
			System.Xml.XmlNodeList childNodes=parentElement.ChildNodes;
			System.Xml.XmlElement[] bundleElements=null;
			int bundleCount=0;
			if (childNodes is System.Xml.XmlNodeList)
			{
				int nodeCount=childNodes.Count;
				bundleElements=new System.Xml.XmlElement[nodeCount];
				int j=0;
				while (j<nodeCount)
				{
					System.Xml.XmlNode childNode=childNodes[j];
					System.Xml.XmlElement childElement=childNode is System.Xml.XmlElement ? (System.Xml.XmlElement)childNode : null;
					string elementName=childElement == null ? null : childElement.Name;
					if (elementName != null && com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(elementName, "fullBundle"))
					{
						bundleElements[bundleCount]=childElement;
						bundleCount++;
					}
					j++;
				}
			}
			// Thrown only when the child-list check above failed; having no fullBundle children
			// does not throw.
			if (bundleElements == null)
			{
				throw new java.lang.Exception("Invalid bundle elements");
			}
			java.util.Vector bundles=new java.util.Vector();
			for (int k=0; k<bundleCount; k++)
			{
				System.Xml.XmlElement bundleElement=bundleElements[k];
				string name=bundleElement.GetAttribute("name");
				string version=bundleElement.GetAttribute("version");
				string cabSize=bundleElement.GetAttribute("cabSize");
				string installSize=bundleElement.GetAttribute("installSize");
				string checksum=bundleElement.GetAttribute("checksum");
				string bundleLocale=bundleElement.GetAttribute("locale");
				string data=bundleElement.GetAttribute("data");
				string optionalText=bundleElement.GetAttribute("optional");
				// GetAttribute returns an empty string for a missing attribute, so optional is
				// true only for the text yes in any letter case and false for anything else or
				// nothing.
				bool optional=optionalText != null && com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(optionalText, "yes");
				string url=bundleElement.GetAttribute("url");
				string alternateUrl=bundleElement.GetAttribute("alternateUrl");
				string dest=bundleElement.GetAttribute("dest");
				if (bundleManager != null)
				{
					url=bundleManager.expandMacros(url);
				}
				// A blank or missing locale attribute makes a bundle apply to every locale;
				// otherwise it must equal the requested locale ignoring case, so de matches DE but
				// not de_AT.
				bool matchesLocale=false;
				if (bundleLocale == string.Empty)
				{
					matchesLocale=true;
				}
				else
				{
					if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(bundleLocale, locale))
					{
						matchesLocale=true;
					}
				}
				if (matchesLocale)
				{
					// Numbers are parsed only for bundles that pass the locale test, so a bad size
					// in another locale's bundle is never read, while a missing or non-numeric
					// cabSize, installSize or checksum here throws. Sizes are scaled by 1000, so
					// cabSize 250 becomes 250000. Full bundles get null as the third argument,
					// where patch bundles get the patch's fromVersion.
					bundles.addElement(new Bundle(name, version, null, java.lang.Integer.parseInt(cabSize)*1000, java.lang.Integer.parseInt(installSize)*1000, java.lang.Long.parseLong(checksum), dest, bundleLocale, data, optional, url, alternateUrl));
				}
			}
			Bundle[] result=new Bundle[bundles.size()];
			bundles.copyInto(result);
			return result;
		}

		/// <summary>
		/// Linear search returning the first node of the list whose name equals nodeName ignoring
		/// case, or null when none does; descendants of those nodes are not examined.
		/// </summary>
		private static object getElementByName(System.Xml.XmlNodeList nodeList, string nodeName)
		{
			System.Collections.IEnumerator enumerator=nodeList.GetEnumerator();
			while (enumerator.MoveNext())
			{
				object current=enumerator.Current;
				System.Xml.XmlNode node=(System.Xml.XmlNode)current;
				string name=node == null ? null : node.Name;
				if (name != null && com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(name, nodeName))
				{
					return current;
				}
			}
			return null;
		}

		/// <summary>
		/// Same child scan as getFullBundles but for patchBundle elements, with no locale filter,
		/// so every match becomes a Bundle in child order. Each takes its version from its own
		/// version attribute and patchesVersion as the third argument; locale and data are null and
		/// optional is false.
		/// </summary>
		private Bundle[] getPatchBundles(System.Xml.XmlElement parentElement, string version, string patchesVersion, BundleManager bundleManager)
		{
			System.Xml.XmlNodeList childNodes=parentElement.ChildNodes;
			System.Xml.XmlElement[] bundleElements=null;
			int bundleCount=0;
			if (childNodes is System.Xml.XmlNodeList)
			{
				int nodeCount=childNodes.Count;
				bundleElements=new System.Xml.XmlElement[nodeCount];
				int i=0;
				while (i<nodeCount)
				{
					System.Xml.XmlNode childNode=childNodes[i];
					System.Xml.XmlElement childElement=childNode is System.Xml.XmlElement ? (System.Xml.XmlElement)childNode : null;
					string elementName=childElement == null ? null : childElement.Name;
					if (elementName != null && com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(elementName, "patchBundle"))
					{
						bundleElements[bundleCount]=childElement;
						bundleCount++;
					}
					i++;
				}
			}
			if (bundleElements == null)
			{
				throw new java.lang.Exception("Invalid bundle elements");
			}
			// Sized exactly because nothing is filtered out after the scan.
			Bundle[] result=new Bundle[bundleCount];
			int j=0;
			while (j<bundleCount)
			{
				System.Xml.XmlElement bundleElement=bundleElements[j];
				string name=bundleElement.GetAttribute("name");
				string cabSizeText=bundleElement.GetAttribute("cabSize");
				string installSizeText=bundleElement.GetAttribute("installSize");
				string checksumText=bundleElement.GetAttribute("checksum");
				string url=bundleElement.GetAttribute("url");
				string alternateUrl=bundleElement.GetAttribute("alternateUrl");
				string dest=bundleElement.GetAttribute("dest");
				string bundleVersion=bundleElement.GetAttribute("version");
				if (bundleManager != null)
				{
					url=bundleManager.expandMacros(url);
				}
				// A missing or non-numeric value throws here and aborts the whole constructor.
				int cabSize=java.lang.Integer.parseInt(cabSizeText);
				int installSize=java.lang.Integer.parseInt(installSizeText);
				long checksum=java.lang.Long.parseLong(checksumText);
				result[j]=new Bundle(name, bundleVersion, patchesVersion, cabSize*1000, installSize*1000, checksum, dest, null, null, false, url, alternateUrl);
				j++;
			}
			return result;
		}

		public new virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		private const long serialVersionUID=1L;

		/// <summary>
		/// Parses scriptFile in one pass; any load, cast or number error propagates out, so a
		/// caller gets either a fully populated script or an exception.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Throwable;")]
		public SetupScript(string scriptFile, BundleManager bundleManager, string locale)
		{
			System.Xml.XmlDocument xmlDocument=new System.Xml.XmlDocument();
			// With no resolver the loader does not fetch external DTDs or entities referenced by
			// the script.
			xmlDocument.XmlResolver=null;
			xmlDocument.Load(scriptFile);
			System.Xml.XmlElement documentElement=xmlDocument.DocumentElement;
			System.Xml.XmlNodeList rootChildren=documentElement.ChildNodes;
			// If the root has no fullInstall child this yields null and the GetAttribute call
			// below throws.
			System.Xml.XmlElement fullElement=(System.Xml.XmlElement)SetupScript.getElementByName(rootChildren, "fullInstall");
			this.currentVersion=fullElement.GetAttribute("version");
			this.fullBundles=this.getFullBundles(fullElement, bundleManager, locale);
			// Unlike the case-insensitive match for fullInstall, this matches the name patch
			// exactly and searches every descendant, not only direct children of the root.
			System.Xml.XmlNodeList patchNodes=documentElement.GetElementsByTagName("patch");
			int count=patchNodes.Count;
			System.Collections.IEnumerator enumerator=patchNodes.GetEnumerator();
			int i=0;
			System.Xml.XmlElement[] patchElements=new System.Xml.XmlElement[count];
			while (i<count)
			{
				enumerator.MoveNext();
				patchElements[i]=(System.Xml.XmlElement)enumerator.Current;
				i++;
			}
			System.Collections.ArrayList patchList=new System.Collections.ArrayList();
			for (int j=0; j<patchElements.Length; j++)
			{
				System.Xml.XmlElement patchElement=patchElements[j];
				string fromVersion=patchElement.GetAttribute("fromVersion");
				string toVersion=patchElement.GetAttribute("toVersion");
				// Arguments go as toVersion then fromVersion, so inside getPatchBundles the
				// patchesVersion parameter holds this patch's fromVersion.
				Bundle[] patchBundles=this.getPatchBundles(patchElement, toVersion, fromVersion, bundleManager);
				// A patch holding two bundles followed by another holding one gives three entries,
				// in that order.
				for (int k=0; k<patchBundles.Length; k++)
				{
					patchList.Add(patchBundles[k]);
				}
			}
			count=patchList.Count;
			this.patchBundles=new Bundle[count];
			patchList.CopyTo(this.patchBundles);
		}

		/// <summary>
		/// Rebuilds a script from the values GetObjectData wrote; the one-element prototype only
		/// supplies the Bundle[] type for GetValue and is then discarded.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;System/Exception;")]
		public SetupScript(System.Runtime.Serialization.SerializationInfo serializationInfo, System.Runtime.Serialization.StreamingContext context)
		{
			Bundle[] prototype=new Bundle[1];
			prototype[0]=new Bundle("", "", "", 0L, 0L, 0L, "", "", "", true, "", "");
			this.currentVersion=serializationInfo.GetString("currentVersion");
			object value=serializationInfo.GetValue("fullBundles", prototype.GetType());
			this.fullBundles=(Bundle[])value;
			this.patchBundles=null;
		}

		/// <summary>
		/// The parsing methods use their own matching string literals, so editing a value here does
		/// not change what is parsed.
		/// </summary>
		public const string FULL_ELEMENT="fullInstall";

		public const string FULL_ATTRIBUTE_VERSION="version";

		public const string PATCH_ELEMENT="patch";

		public const string PATCH_ATTRIBUTE_FROM_VERSION="fromVersion";

		public const string PATCH_ATTRIBUTE_TO_VERSION="toVersion";

		public const string FULL_BUNDLE_ELEMENT="fullBundle";

		public const string FULL_BUNDLE_ATTRIBUTE_NAME="name";

		public const string FULL_BUNDLE_ATTRIBUTE_VERSION="version";

		public const string FULL_BUNDLE_ATTRIBUTE_CAB_SIZE="cabSize";

		public const string FULL_BUNDLE_ATTRIBUTE_INSTALL_SIZE="installSize";

		public const string FULL_BUNDLE_ATTRIBUTE_CHECKSUM="checksum";

		public const string FULL_BUNDLE_ATTRIBUTE_LOCALE="locale";

		public const string FULL_BUNDLE_ATTRIBUTE_OPTIONAL="optional";

		public const string FULL_BUNDLE_ATTRIBUTE_URL="url";

		public const string FULL_BUNDLE_ATTRIBUTE_ALTURL="alternateUrl";

		public const string FULL_BUNDLE_ATTRIBUTE_DATA="data";

		public const string FULL_BUNDLE_ATTRIBUTE_DEST="dest";

		public const string PATCH_BUNDLE_ELEMENT="patchBundle";

		public const string PATCH_BUNDLE_ATTRIBUTE_NAME="name";

		public const string PATCH_BUNDLE_ATTRIBUTE_CAB_SIZE="cabSize";

		public const string PATCH_BUNDLE_ATTRIBUTE_INSTALL_SIZE="installSize";

		public const string PATCH_BUNDLE_ATTRIBUTE_CHECKSUM="checksum";

		public const string PATCH_BUNDLE_ATTRIBUTE_URL="url";

		public const string PATCH_BUNDLE_ATTRIBUTE_ALTURL="alternateUrl";

		public const string PATCH_BUNDLE_ATTRIBUTE_DEST="dest";

		public const string PATCH_BUNDLE_ATTRIBUTE_VERSION="version";

		public readonly string currentVersion;

		/// <summary>
		/// Holds only the bundles whose locale matched when the script file was parsed.
		/// </summary>
		public readonly Bundle[] fullBundles;

		/// <summary>
		/// Null after deserialization, and an empty array when the script has no patch elements.
		/// </summary>
		public readonly Bundle[] patchBundles;
	}
}
