using System;

namespace com.renvonix.resources.editor
{
/**
 * IStringEditorProfileKeys, the keys used to access the application context
 * profile.
 */
public interface IStringEditorProfileKeys
{
	public const System.String MENU_KEY			= "StringEditor.Menu";
	public const System.String POPUP_MENU_KEY		= "StringEditor.PopupMenu";
	public const System.String STRING_EDITOR_KEY		= "StringEditor";

	/// <summary>
	/// Changing this prefix renames both derived keys below, so profiles saved under the old names
	/// would no longer be found.
	/// </summary>
	public static readonly System.String STRING_EDITOR_PREFIX = "com.renvonix.resources.StringEditor";

	/// <summary>
	/// For example, this yields "com.renvonix.resources.StringEditor.prototype-present".
	/// </summary>
	public static readonly System.String STRING_EDITOR_PROTOTYPE_PRESENT	= STRING_EDITOR_PREFIX + ".prototype-present";
	public static readonly System.String ACCELLERATOR_TABLE		= STRING_EDITOR_PREFIX + ".AccelleratorTable";
}
} // End package
