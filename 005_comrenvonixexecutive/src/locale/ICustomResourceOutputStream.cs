using System;
using com.ms.vjsharp.cor;
using com.ms.wfc.ui;
using com.ms.vjsharp.lang;

namespace com.renvonix.executive.locale
{
	/// <summary> All methods necessary for output ability to a custom
	///           resource object.
	/// 
	/// </summary>
	[JavaInterface]public interface ICustomResourceOutputStream
	{
		/// <summary> Write an integer value.</summary>
		void  writeInt(String/*!!Ljava/lang/String;!!*/ tagName, int/*!!I!!*/ value);

		/// <summary> Write an array of custom objects.</summary>
		void  writeLCustoms(String/*!!Ljava/lang/String;!!*/ collectionTagName, String/*!!Ljava/lang/String;!!*/ customTagName, LCustom/*!!Lcom/renvonix/executive/locale/LCustom;!!*/[] customs);

		/// <summary> Write a localized value.</summary>
		void  writeLString(String/*!!Ljava/lang/String;!!*/ tagName, LString/*!!Lcom/renvonix/executive/locale/LString;!!*/ value);

		/// <summary> Write a point value</summary>
		void  writePoint(String/*!!Ljava/lang/String;!!*/ tagName, com.ms.wfc.ui.Point/*!!Lcom/ms/wfc/ui/Point;!!*/ value);

		/// <summary> Write a simple string value.</summary>
		void  writeString(String/*!!Ljava/lang/String;!!*/ tagName, String/*!!Ljava/lang/String;!!*/ value);
	}
}
