using System;
using com.ms.vjsharp.cor;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Resources;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using System.ComponentModel;
using System.Globalization;
using System.Drawing;
using System.Runtime.CompilerServices;
namespace renvonix.Properties
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	[DebuggerNonUserCode]
	public class Resources
	{
		private static ResourceManager resourceMan = null;
		private static CultureInfo resourceCulture = null;

		[JavaFlags(0)]
		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public Resources()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static ResourceManager ResourceManager
		{
			get
			{
				if (Object.ReferenceEquals(resourceMan, null))
				{
					ResourceManager temp = new ResourceManager("renvonix.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		public static Bitmap assembly
		{
			get
			{
				Object obj = ResourceManager.GetObject("assembly", resourceCulture);
				return (Bitmap)obj;
			}
		}

		public static Bitmap bom
		{
			get
			{
				Object obj = ResourceManager.GetObject("bom", resourceCulture);
				return (Bitmap)obj;
			}
		}

		public static Bitmap catalog_feature_part
		{
			get
			{
				Object obj = ResourceManager.GetObject("catalog_feature_part", resourceCulture);
				return (Bitmap)obj;
			}
		}

		public static Bitmap catalog_feature_sm
		{
			get
			{
				Object obj = ResourceManager.GetObject("catalog_feature_sm", resourceCulture);
				return (Bitmap)obj;
			}
		}

		public static Bitmap CopyLocationorMetaData
		{
			get
			{
				Object obj = ResourceManager.GetObject("CopyLocationorMetaData", resourceCulture);
				return (Bitmap)obj;
			}
		}

		public static Bitmap drawing
		{
			get
			{
				Object obj = ResourceManager.GetObject("drawing", resourceCulture);
				return (Bitmap)obj;
			}
		}

		public static Bitmap duplicatefileloc
		{
			get
			{
				Object obj = ResourceManager.GetObject("duplicatefileloc", resourceCulture);
				return (Bitmap)obj;
			}
		}

		public static Bitmap explode_assembly
		{
			get
			{
				Object obj = ResourceManager.GetObject("explode_assembly", resourceCulture);
				return (Bitmap)obj;
			}
		}

		public static Bitmap file_copy_warning
		{
			get
			{
				Object obj = ResourceManager.GetObject("file_copy_warning", resourceCulture);
				return (Bitmap)obj;
			}
		}

		public static Bitmap Folder
		{
			get
			{
				Object obj = ResourceManager.GetObject("Folder", resourceCulture);
				return (Bitmap)obj;
			}
		}

		public static Bitmap Meta
		{
			get
			{
				Object obj = ResourceManager.GetObject("Meta", resourceCulture);
				return (Bitmap)obj;
			}
		}

		public static Bitmap overwrite_warning
		{
			get
			{
				Object obj = ResourceManager.GetObject("overwrite_warning", resourceCulture);
				return (Bitmap)obj;
			}
		}

		public static Bitmap part
		{
			get
			{
				Object obj = ResourceManager.GetObject("part", resourceCulture);
				return (Bitmap)obj;
			}
		}

		public static Bitmap SelectLocation
		{
			get
			{
				Object obj = ResourceManager.GetObject("SelectLocation", resourceCulture);
				return (Bitmap)obj;
			}
		}

		public static Bitmap sheetmetal
		{
			get
			{
				Object obj = ResourceManager.GetObject("sheetmetal", resourceCulture);
				return (Bitmap)obj;
			}
		}

		public static Bitmap symbol
		{
			get
			{
				Object obj = ResourceManager.GetObject("symbol", resourceCulture);
				return (Bitmap)obj;
			}
		}

		public static Bitmap unknown
		{
			get
			{
				Object obj = ResourceManager.GetObject("unknown", resourceCulture);
				return (Bitmap)obj;
			}
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
