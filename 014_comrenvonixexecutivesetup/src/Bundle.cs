/*
 * Holds the descriptive data of one setup bundle, together with its cab file and root
 * BundleElement, which are attached later through setters. Equality and hashing treat names as
 * case-insensitive, so bundles can be looked up by name regardless of case.
 */
namespace com.renvonix.executive.setup
{
	
	using System;
	using com.ms.vjsharp.lang;
	
	[Serializable]
	public class Bundle
	{
		private const long serialVersionUID = 1L;
		
		public readonly string name;
		public string version;
		public readonly string patchesVersion;
		public readonly long cabSizeInBytes;
		public readonly long installSizeInBytes;
		public readonly long cabChecksum;
		public readonly string locale;
		public readonly string data;
		public readonly bool isOptional;
		public readonly string url;
		public readonly string dest;
		public readonly string alternateUrl;
		
		/// <summary>
		/// Not serialized, so after deserialization setBundleCabFile must be called again before
		/// getBundleCabFile.
		/// </summary>
		[NonSerialized]
		private java.io.File bundleCabFile;
		private BundleElement rootBundleElement;
		
		public Bundle(string name, string version, string patchesVersion, long cabSizeInBytes, long installSizeInBytes, long cabChecksum, string dest, string locale, string data, bool isOptional, string url, string alternateUrl)
		{
			this.name = name;
			this.version = version;
			this.patchesVersion = patchesVersion;
			this.cabSizeInBytes = cabSizeInBytes;
			this.installSizeInBytes = installSizeInBytes;
			this.cabChecksum = cabChecksum;
			this.locale = locale;
			this.data = data;
			this.dest = dest;
			this.isOptional = isOptional;
			this.url = url;
			this.alternateUrl = alternateUrl;
		}
		
		public  override bool Equals(System.Object that)
		{
			if (!(that is Bundle))
				return false;
			Bundle b = (Bundle) that;
			// A non-empty locale on the other bundle must match this one ignoring case ("en-US"
			// equals "EN-us"). An empty or null one matches only an empty or null locale here.
			System.Boolean locEqual = (!string.IsNullOrEmpty(b.locale))?string.Equals(b.locale, this.locale, StringComparison.OrdinalIgnoreCase):string.IsNullOrEmpty(this.locale);
			return (string.Equals(b.name, name, StringComparison.OrdinalIgnoreCase) && string.Equals(b.version, version, StringComparison.OrdinalIgnoreCase) && locEqual);
		}
		
		/// <summary>
		/// Throws instead of returning null, so setBundleCabFile must be called before this getter.
		/// </summary>
		public virtual java.io.File getBundleCabFile()
		{
			if (bundleCabFile == null)
			{
				System.String msg1 = "Invalid bundle state: " + "bundleCabFile is null.";
				throw new java.lang.RuntimeException(msg1);
			}
			return bundleCabFile;
		}
		
		/// <summary>
		/// Throws instead of returning null, so setRootBundleElement must be called before this
		/// getter.
		/// </summary>
		public virtual BundleElement getRootBundleElement()
		{
			if (rootBundleElement == null)
			{
				System.String msg1 = "Invalid bundle state: " + "rootBundleElement is null.";
				throw new java.lang.RuntimeException(msg1);
			}
			return rootBundleElement;
		}
		
		public  override int GetHashCode()
		{
			// Lower-casing the name keeps the hash consistent with Equals, which compares names
			// ignoring case.
			return name.ToLower().GetHashCode();
		}
		
		public virtual void  setBundleCabFile(java.io.File bundleCabFile)
		{
			this.bundleCabFile = bundleCabFile;
		}
		
		public virtual void  setRootBundleElement(BundleElement rootBundleElement)
		{
			this.rootBundleElement = rootBundleElement;
		}
		
		public  override string ToString()
		{
			
			return name + "(Version " + version + ')';
		}
		
		/// <summary> A patch bundle (pri-1 or pri-2) has a non null patches version and a non-null
		/// alternateURL.
        /// </summary>
		public virtual bool isPatchBundle()
		{
			// Both patchesVersion and alternateUrl must be non-empty.
			if (!string.IsNullOrEmpty(patchesVersion) &&
				!string.IsNullOrEmpty(alternateUrl))
				return true;
			else
				return false;
		}
		/// <summary> Shallow is fine.</summary>
		public new virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
