/*
 * Builds the default settings profile for the string editor, covering the menu bar, the popup
 * menu, the toolbar layout and the keyboard shortcuts. Each part is stored under a key that starts
 * with STRING_EDITOR_PREFIX. The private constructor fills all of them once, into the single
 * instance that getSingleton returns. Menus and toolbar buttons are nested object arrays: a
 * NameValuePair holds a named group of items, and null entries sit between groups of items.
 */
namespace com.renvonix.resources.editor;

using System;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.html;
using com.ms.wfc.ui;
using com.ms.wfc.util;
using com.ms.win32;

public class StringEditorProfilePrototype : ProfilePrototype, IStringEditorProfileKeys
{
    /// <summary>
    /// Modifier bits are OR'd with a key code to form one shortcut value. For example, KeyControl |
    /// 'S' is 0x20000 | 0x53, which gives 0x20053, and adding KeyShift also sets 0x10000.
    /// </summary>
    private const int KeyControl = 0x20000;
    private const int KeyShift = 0x10000;
    private const int KeyTab = 9;
    private const int KeyDelete = 46;
    private const int KeyF1 = 112;
    /// <summary>
    /// Created by the static initializer, so the constructor runs once, before any call to
    /// getSingleton can return.
    /// </summary>
    private static StringEditorProfilePrototype singleton = new StringEditorProfilePrototype();

    /// <summary>
    /// Stores the presence flag, then each part under its prefixed key; the menu comes from the
    /// overridable getStandardMenu, so a subclass override would be used here.
    /// </summary>
    private StringEditorProfilePrototype() {
        this.setValue(IStringEditorProfileKeys.STRING_EDITOR_PROTOTYPE_PRESENT, java.lang.Boolean.TRUE);
        this.setValue(IStringEditorProfileKeys.STRING_EDITOR_PREFIX + "StringEditor.Menu", getStandardMenu());
        this.setValue(IStringEditorProfileKeys.STRING_EDITOR_PREFIX + "TOOLBARS", getStandardToolbars());
        this.setValue(IStringEditorProfileKeys.STRING_EDITOR_PREFIX + "StringEditor.PopupMenu", getPopupMenu());
        this.setValue(IStringEditorProfileKeys.STRING_EDITOR_PREFIX + "DEFAULT_SHORTCUTS", getStandardShortcuts());
    }
    /// <summary>
    /// The one instance, made when the class is first used; the private constructor keeps other
    /// classes from creating instances.
    /// </summary>
    public static StringEditorProfilePrototype getSingleton() {
        return singleton;
    }
    /// <summary>
    /// The editor's five top-level menus (FILE, EDIT, VIEW, WORKSPACE, HELP) come first, and
    /// whatever the base menu returns is appended after them. For example, if the base gives 2
    /// entries, the result has 7: the editor's at indices 0 to 4 and the base's at 5 and 6.
    /// </summary>
    public override object[] getStandardMenu() {
        var parent = base.getStandardMenu();
        var children = new object[] { new NameValuePair("FILE", new object[] { new NameValuePair("FILE_NEW", new object[] { "FILE_NEW_PART", "FILE_NEW_SHEET_METAL_PART", "FILE_NEW_ASSEMBLY", "FILE_NEW_DRAWING", "FILE_NEW_BOM" }), "IMPORT_RESOURCES", "EXPORT_RESOURCES", null, "SAVE_BINARY_RESOURCES", null, "DISPLAY_SAMPLE_DIALOG", null, "MRU_0", "MRU_1", "MRU_2", "MRU_3", "MRU_4", "MRU_5", "MRU_6", "MRU_7", "MRU_8", "MRU_9", null, "CLOSE_WINDOW" }), new NameValuePair("EDIT", new object[] { "UNDO", "REDO", null, "ADD_REMOVE", "DELETE", null, "FIND" }), new NameValuePair("VIEW", new object[] { new NameValuePair("SORT", new object[] { "SORT_ASCENDING", "SORT_DESCENDING", "SORT_MRU", "SORT_TRANSLATED" }), null, "CUSTOM_TOOLBARS" }), new NameValuePair("WORKSPACE", new object[] { "OPEN_COMMANDCENTER", "OPEN_REPOSITORY_BROWSER", "OPEN_MAILBOX_BROWSER", "OPEN_TEAMMANAGEMENT_BROWSER", null, "ARRANGE", null, "OPENED_WINDOW_0", "OPENED_WINDOW_1", "OPENED_WINDOW_2", "OPENED_WINDOW_3", "OPENED_WINDOW_4", "OPENED_WINDOW_5", "WINDOW_LIST" }), new NameValuePair("HELP", new object[] { "HELPITEM", "TUTORIALS", "RENVONIX_FORUM", "RENVONIX_STORE", "ABOUT" }) };
        var retObj = new object[parent.Length + children.Length];
        System.Array.Copy(children, 0, retObj, 0, children.Length);
        System.Array.Copy(parent, 0, retObj, children.Length, parent.Length);
        return retObj;
    }
    /// <summary>
    /// The row popup menu offers a single command, DELETE.
    /// </summary>
    private object[] getPopupMenu() {
        object[] retObj;
        retObj = new Object[]{"DELETE"};
        return retObj;
    }
    /// <summary>
    /// Maps command names to key values; DELETE and HELPITEM use bare keys (46 and 112) with no
    /// modifier bits set.
    /// </summary>
    private Profile getStandardShortcuts() {
        var shortcuts = new Profile();
        // Ctrl+Shift+T: 0x20000 | 0x10000 | 84 gives 0x30054.
        shortcuts.setValue("FILE_NEW_PART", KeyControl | KeyShift | 'T');
        shortcuts.setValue("FILE_NEW_SHEET_METAL_PART", KeyControl | KeyShift | 'L');
        shortcuts.setValue("FILE_NEW_ASSEMBLY", KeyControl | KeyShift | 'B');
        shortcuts.setValue("FILE_NEW_DRAWING", KeyControl | KeyShift | 'D');
        shortcuts.setValue("FILE_NEW_BOM", KeyControl | KeyShift | 'M');
        shortcuts.setValue("SAVE_BINARY_RESOURCES", KeyControl | 'S');
        shortcuts.setValue("SELECTALL", KeyControl | 'A');
        shortcuts.setValue("CUT", KeyControl | 'X');
        shortcuts.setValue("COPY", KeyControl | 'C');
        shortcuts.setValue("PASTE", KeyControl | 'V');
        shortcuts.setValue("UNDO", KeyControl | 'Z');
        shortcuts.setValue("REDO", KeyControl | 'Y');
        shortcuts.setValue("FIND", KeyControl | 'F');
        shortcuts.setValue("DELETE", KeyDelete);
        shortcuts.setValue("HELPITEM", KeyF1);
        shortcuts.setValue("TOGGLE_WORKSPACES", KeyControl | KeyTab);
        return shortcuts;
    }
    /// <summary>
    /// Returns a profile whose "toolbars" entry lists toolbar names; each name is also a key to
    /// that toolbar's own settings profile, so the two must stay in step.
    /// </summary>
    private Profile getStandardToolbars() {
        var toolbarSetup = new Profile();
        toolbarSetup.setValue("toolbars", new string[] { "STANDARD_TOOLBAR" });
        var toolbarSettings = new Profile();
        toolbarSettings.setValue("visible", java.lang.Boolean.TRUE);
        toolbarSettings.setValue("dock", new java.lang.Integer(1));
        toolbarSettings.setValue("bandbreak", java.lang.Boolean.FALSE);
        toolbarSettings.setValue("band index", new java.lang.Integer(0));
        toolbarSettings.setValue("width", new java.lang.Integer(200));
        // The first button is a named group holding the five FILE_NEW commands, under the name
        // FILE_NEW_PART.
        toolbarSettings.setValue("buttons", new object[] { new NameValuePair("FILE_NEW_PART", new object[] { "FILE_NEW_PART", "FILE_NEW_SHEET_METAL_PART", "FILE_NEW_ASSEMBLY", "FILE_NEW_DRAWING", "FILE_NEW_BOM" }), "IMPORT_RESOURCES", "EXPORT_RESOURCES", null, "SAVE_BINARY_RESOURCES", null, "UNDO", "REDO", null, "SORT_ASCENDING", "SORT_DESCENDING" });
        toolbarSetup.setValue("STANDARD_TOOLBAR", toolbarSettings);
        return toolbarSetup;
    }
}
