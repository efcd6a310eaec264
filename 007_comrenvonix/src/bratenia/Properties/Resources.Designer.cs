using System;

namespace bratenia.Properties
{
	
	[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), System.Diagnostics.DebuggerNonUserCode]
	public class Resources
	{
		private static System.Resources.ResourceManager resourceMan;
		
		private static System.Globalization.CultureInfo resourceCulture;
		
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public Resources()
		{
		}
		
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (System.Object.ReferenceEquals(resourceMan, null))
				{
					System.Resources.ResourceManager temp = new System.Resources.ResourceManager("bratenia.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				System.Resources.ResourceManager result_Renamed;
				result_Renamed = resourceMan;
				return result_Renamed;
			}
		}
		
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public static System.Globalization.CultureInfo Culture
		{
			get
			{
				System.Globalization.CultureInfo result_Renamed;
				result_Renamed = resourceCulture;
				return result_Renamed;
			}
			set
			{
				resourceCulture = value;
			}
		}
		
		public static System.Byte[] renvonix_unicode_lin
		{
			get
			{
				System.Globalization.CultureInfo culture = resourceCulture;
				System.Object obj = ResourceManager.GetObject("renvonix_unicode_lin", culture);
				return (System.Byte[]) obj;
			}
		}
		
		public static System.Byte[] renvonix_unicode_mtl
		{
			get
			{
				System.Globalization.CultureInfo culture = resourceCulture;
				System.Object obj = ResourceManager.GetObject("renvonix_unicode_mtl", culture);
				return (System.Byte[]) obj;
			}
		}
		
		public static System.Byte[] renvonix_unicode_pat
		{
			get
			{
				System.Globalization.CultureInfo culture = resourceCulture;
				System.Object obj = ResourceManager.GetObject("renvonix_unicode_pat", culture);
				return (System.Byte[]) obj;
			}
		}
		
		public static System.Byte[] renvonix_unicode_thd
		{
			get
			{
				System.Globalization.CultureInfo culture = resourceCulture;
				System.Object obj = ResourceManager.GetObject("renvonix_unicode_thd", culture);
				return (System.Byte[]) obj;
			}
		}
		
		/// <throws>  CloneNotSupportedException  </throws>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
