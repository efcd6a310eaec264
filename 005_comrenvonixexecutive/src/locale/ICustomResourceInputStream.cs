using System;
using com.ms.vjsharp.cor;
using com.ms.wfc.ui;

namespace com.renvonix.executive.locale
{
	/// <summary> All methods necessary for input ability to a custom
	///           resource object.
	/// 
	/// </summary>
	[JavaInterface]public interface ICustomResourceInputStream
	{
		/// <summary> Read an integer value.</summary>
		int/*!!I!!*/ readInt(String/*!!Ljava/lang/String;!!*/ tagName);

		/// <summary> Read an array of custom objects.</summary>
		LCustom/*!!Lcom/renvonix/executive/locale/LCustom;!!*/[] readLCustoms(String/*!!Ljava/lang/String;!!*/ collectionTagName, String/*!!Ljava/lang/String;!!*/ customTagName, java.lang.Class/*!!Ljava/lang/Class;!!*/ customClass);

		/// <summary> Read a localized string.</summary>
		LString/*!!Lcom/renvonix/executive/locale/LString;!!*/ readLString(String/*!!Ljava/lang/String;!!*/ tagName);

		/// <summary> Read a point value.</summary>
		com.ms.wfc.ui.Point/*!!Lcom/ms/wfc/ui/Point;!!*/ readPoint(String/*!!Ljava/lang/String;!!*/ tagName);

		/// <summary> Read a simple string value.</summary>
		String/*!!Ljava/lang/String;!!*/ readString(String/*!!Ljava/lang/String;!!*/ tagName);
	}
}
