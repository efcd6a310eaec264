// Stand-in for the J# runtime (vjslib), written for this project: moves @struct classes and strings across native memory.
using System;
using System.Runtime.InteropServices;

namespace com.ms.vjsharp.@struct
{
	public static class JavaStructMarshalHelper
	{
		/// <summary>Reads native memory into a new instance of the helper class that the struct's JavaStruct attribute names.</summary>
		public static object ptrToStruct(java.lang.Class structClass, IntPtr ptr)
		{
			Type type = java.lang.Class.ToType(structClass);
			object[] attributes = type.GetCustomAttributes(typeof(cor.JavaStructAttribute), false);
			Type helper = attributes.Length > 0 ? type.Assembly.GetType(((cor.JavaStructAttribute)attributes[0]).HelperClassName, true) : type;
			return Marshal.PtrToStructure(ptr, helper);
		}

		/// <summary>A string field read from a struct's helper: J# strings are System.String.</summary>
		public static string marshalToJavaString(string value)
		{
			return value;
		}

		/// <summary>A string field written to a struct's helper.</summary>
		public static string marshalToSystemString(string value)
		{
			return value;
		}

		/// <summary>The StringBuilder behind a StringBuffer, so that what a native call writes lands in the buffer; null stays null.</summary>
		public static System.Text.StringBuilder marshalToSystemStringBuilder(java.lang.StringBuffer buffer)
		{
			return buffer?.toStringBuilder();
		}
	}
}
