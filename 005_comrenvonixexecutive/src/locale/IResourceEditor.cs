using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.wfc.ui;
using com.ms.win32;
using com.renvonix.executive.locale;

namespace com.renvonix.executive.locale
{
	/// <summary> This is the interface for a GUI dialog box or entire windows
	///           that can enable control or different values for resources.
	///           Many developer tools follow this design principle.
	/// 
	/// </summary>
	[JavaInterface]public interface IResourceEditor
	{
		/// <summary> Retrieve control reference to display in a dialog
		///           or window.
		/// </summary>
		com.ms.wfc.ui.Control/*!!Lcom/ms/wfc/ui/Control;!!*/ getResourceEditorControl();

		/// <summary> Retrieve a specific resource value.</summary>
		Object/*!!Ljava/lang/Object;!!*/ getResourceObject(String/*!!Ljava/lang/String;!!*/ resourceID);
	}
}
