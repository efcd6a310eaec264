/*
 * Supplies one process-wide set of colors, fonts and cached GDI brushes and pens for custom-drawn
 * controls, with almost every color taken from the current Windows system colors. A static
 * constructor creates the single instance, and its private constructor subscribes to the
 * application's setting-change event before filling the color, font and cache fields through
 * initializeStyleSheet. Callers get a color or font from a getter, or a shared Brush or Pen by
 * passing an integer ID constant to getStandardBrush or getStandardPen; these build the object on
 * first request and cache it. When Windows settings change, the handler reruns
 * initializeStyleSheet. That drops most cached brushes and pens and the derived fonts, and rereads
 * the system colors, so later requests rebuild from the new palette.
 */
using System;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.wfc.win32;
using com.renvonix.ui;
using Color = com.ms.wfc.ui.Color;
using com.ms.win32;

namespace com.renvonix.ui
{
  /// <summary>
  /// Theme state lives in one instance reached through getSingleton. The getters hand out the
  /// stored references: every caller asking for the same brush or pen ID gets the identical cached
  /// object until the next reset.
  /// </summary>
  public class StyleSheet : ICloneable
  {
    #region Brush's And Pen's
    /// <summary>
    /// Brush IDs for getStandardBrush and pen IDs for getStandardPen share one numbering space, and
    /// every value is distinct, so no switch case can match the wrong kind. The sequence has gaps,
    /// and a pen ID passed to getStandardBrush, or a brush ID passed to getStandardPen, matches no
    /// case and returns null.
    /// </summary>
    public const int BACKGROUND_BRUSH            = 1;
    public const int BORDER_BRUSH                = 2;
    public const int CAPTION_BRUSH               = 3;
    public const int LIGHT_BORDER_BRUSH          = 4;
    public const int HIGHLIGHT_BRUSH             = 5;
    public const int DESIGN_MENU_BAR_BRUSH       = 6;
    public const int MENU_BRUSH                  = 7;
    public const int MENU_HIGHLIGHT_BRUSH        = 8;
    public const int BORDER_PEN                  = 9;
    public const int CAPTION_PEN                 = 10;
    public const int CAPTION_TEXT_PEN            = 11;
    public const int INACTIVE_MENU_TEXT_PEN      = 12;
    public const int MENU_TEXT_PEN               = 13;
    public const int STANDARD_TEXT_PEN           = 14;
    public const int CONTROL_DARK_PEN            = 15;
    public const int CONTROL_LIGHT_PEN           = 16;
    public const int CONTROL_LIGHT_LIGHT_PEN     = 17;
    public const int TOOLBAR_BUTTON_ROLLOVER_BRUSH= 18;
    public const int TOOLBAR_BUTTON_SELECT_BRUSH = 19;
    public const int TOOLBAR_COLOR_BRUSH         = 20;
    public const int DIALOG_BACKGROUND_BRUSH     = 21;
    public const int SPLITTER_OUTLINE_PEN        = 24;
    public const int DESIGN_MENUBAR_HIGHLIGHT_BRUSH = 30;
    public const int FOCUS_PEN = 41;
    public const int TOOLBAR_SEPARATOR_PEN = 43;
    public const int MENU_BAR_BORDER_PEN = 44;
    public const int CONTROL_BRUSH = 45;
    /// <summary>
    /// CONTROL_DARK_BRUSH is 47 and CONTROL_LIGHT_LIGHT_BRUSH is 46, so declaration order here
    /// differs from numeric order; only the values matter to the switch statements.
    /// </summary>
    public const int CONTROL_DARK_BRUSH = 47;
    public const int CONTROL_LIGHT_LIGHT_BRUSH = 46;
    public const int TOOLBAR_BUTTON_BACK_BRUSH = 48;
    public const int PREVIEW_HIGHLIGHT_BRUSH = 49;
    #endregion
    /// <summary>
    /// The fonts built in this class come from Font.DEFAULT_GUI, not from this name; it is exposed
    /// only as a public value.
    /// </summary>
    public static readonly String DEFAULT_GRAPHIC_FONT_NAME = "Arial";
    /// <summary>
    /// These two IDs are declared outside the region but use the same numbering space: 39 is
    /// handled by getStandardBrush and 40 by getStandardPen.
    /// </summary>
    public const int STATEBUTTON_INDETERMINATE_BRUSH = 39;
    public const int STATEBUTTON_INDETERMINATE_PEN = 40;

    /// <summary>
    /// Private text keys naming each themable part, grouped by area (menu bar, pull-down menu,
    /// toolbar, explorer, splitter, dialog box, group box, combo box, list box, edit box, state
    /// button, team, notification, repositories, general control and tab control) and by state such
    /// as normal, rollover, selected or disabled.
    /// </summary>
    private const String MENUBAR_BACKGROUND_NORMAL_KEY = "MenuBar Background Normal";
    private const String MENUBAR_BACKGROUND_ROLLOVER_KEY = "MenuBar Background Rollover";
    private const String MENUBAR_BACKGROUND_SELECTED_KEY = "MenuBar Background Selected";
    private const String MENUBAR_TEXT_NORMAL_KEY = "MenuBar Text Normal";
    private const String MENUBAR_TEXT_ROLLOVER_KEY = "MenuBar Text Rollover";
    private const String MENUBAR_TEXT_SELECTED_KEY = "MenuBar Text Selected";

    private const String MENUPULLDOWN_BACKGROUND_NORMAL_KEY = "Menu Pulldown Background Normal";
    private const String MENUPULLDOWN_BACKGROUND_ROLLOVER_KEY = "Menu Pulldown Background Rollover";
    private const String MENUPULLDOWN_TEXT_NORMAL_KEY = "Menu Pulldown Text Normal";
    private const String MENUPULLDOWN_TEXT_ROLLOVER_KEY = "Menu Pulldown Text Rollover";
    private const String MENUPULLDOWN_TEXT_SELECTED_KEY = "Menu Pulldown Text Selected";
    private const String MENUPULLDOWN_TEXT_DISABLED_KEY = "Menu Pulldown Text Disabled";

    private const String TOOLBAR_BACKGROUND_KEY = "Tool Background";
    private const String TOOLBAR_NORMAL_KEY = "Tool Normal";
    private const String TOOLBAR_ROLLOVER_KEY = "Tool Rollover";
    private const String TOOLBAR_SELECTED_KEY = "Tool Selected";
    private const String TOOLBAR_DISABLED_KEY = "Tool Disabled";

    private const String EXPLORER_BACKGROUND_KEY = "Explorer Background";
    private const String EXPLORER_BORDER_KEY = "\tExplorer Border";
    private const String EXPLORER_CAPTION_BACKGROUND_KEY = "Explorer Caption Background";
    private const String EXPLORER_CAPTION_TEXT_KEY = "Explorer Caption Text";

    private const String SPLITTER_BACKGROUND_KEY = "Splitter Background";
    private const String SPLITTER_BORDER_KEY = "Splitter Border";

    private const String DIALOGBOX_BACKGROUND_KEY = "DialogBox Background";
    private const String DIALOGBOX_BORDER_KEY = "DialogBox Border";
    private const String DIALOGBOX_TEXT_NORMAL_KEY = "DialogBox Text Normal";
    private const String DIALOGBOX_BUTTON_BACKGROUND_NORMAL_KEY = "DialogBox Button Background Normal";
    private const String DIALOGBOX_BUTTON_BACKGROUND_ROLLOVER_KEY = "DialogBox Button Background Rollover";
    private const String DIALOGBOX_BUTTON_BACKGROUND_SELECTED_KEY = "DialogBox Button Background Selected";
    private const String DIALOGBOX_BUTTON_BACKGROUND_DISABLED_KEY = "DialogBox Button Background Disabled";
    private const String DIALOGBOX_BUTTON_BORDER_NORMAL_KEY = "DialogBox Button Border Normal";
    private const String DIALOGBOX_BUTTON_BORDER_ROLLOVER_KEY = "DialogBox Button Border Rollover";
    private const String DIALOGBOX_BUTTON_BORDER_SELECTED_KEY = "DialogBox Button Border Selected";
    private const String DIALOGBOX_BUTTON_BORDER_DISABLED_KEY = "DialogBox Button Border Disabled";

    private const String GROUPBOX_BORDER_KEY = "GroupBox Border";
    private const String GROUPBOX_BACKGROUND_KEY = "GroupBox Background";
    private const String GROUPBOX_TITLE_COLOR_KEY = "GroupBox Title Color";

    private const String COMBOBOX_BORDER_KEY = "ComboBox Border";
    private const String COMBOBOX_BACKGROUND_KEY = "ComboBox Background";
    private const String COMBOBOX_BUTTON_KEY = "ComboBox Button";
    private const String COMBOBOX_ROLLOVER_KEY = "ComboBox Button Highlight";

    private const String LISTBOX_BORDER_KEY = "ListBox Border";
    private const String LISTBOX_BACKGROUND_KEY = "ListBox Background";
    private const String LISTBOX_TEXT_NORMAL_KEY = "ListBox Text Normal";
    private const String LISTBOX_TEXT_ROLLOVER_KEY = "ListBox Text Rollover";
    private const String LISTBOX_TEXT_SELECTED_KEY = "ListBox Text Selected";
    private const String LISTBOX_TEXT_DISABLED_KEY = "ListBox Text Disabled";

    private const String EDITBOX_BACKGROUND_KEY = "EditBox Background";
    private const String EDITBOX_TEXT_NORMAL_KEY = "EditBox TextNormal";
    private const String EDITBOX_TEXT_ROLLOVER_KEY = "EditBox Text Rollover";
    private const String EDITBOX_TEXT_SELECTED_KEY = "EditBox Text Selected";
    private const String EDITBOX_TEXT_DISABLED_KEY = "EditBox Text Disabled";

    private const String STATEBUTTON_BORDER_KEY = "StateButton Border";
    private const String STATEBUTTON_BACKGROUND_KEY = "StateButton Background Normal";
    private const String STATEBUTTON_BACKGROUND_ROLLOVER_KEY = "StateButton Background Rollover";
    private const String STATEBUTTON_BACKGROUND_SELECTED_KEY = "StateButton Background Selected";
    private const String STATEBUTTON_BACKGROUND_DISABLED_KEY = "StateButton Background Disabled";

    private const String TEAM_MENUBAR_BACKGROUND_KEY = "Team MenuBar Background";
    private const String TEAM_MENUBAR_BACKGROUND_ROLLOVER_KEY = "Team MenuBar Background Rollover";
    private const String TEAM_MENUBAR_BACKGROUND_SELECTED_KEY = "TeamMenu Bar Background Selected";
    private const String TEAM_MENUBAR_TEXT_NORMAL_KEY = "Team MenuBar Text Normal";
    private const String TEAM_MENUBAR_TEXT_ROLLOVER_KEY = "Team MenuBar Text Rollover";
    private const String TEAM_MENUBAR_TEXT_SELECTED_KEY = "Team MenuBar Text Selected";

    private const String TEAM_EXPLORER_BACKGROUND_KEY = "Team Explorer Background";
    private const String TEAM_EXPLORER_BORDER_KEY = "Team Explorer Border";
    private const String TEAM_EXPLORER_CAPTION_BACKGROUND_KEY = "Team Explorer Caption Background";
    private const String TEAM_EXPLORER_CAPTION_TEXT_KEY = "Team Explorer Caption Text";

    private const String TEAM_REPORT_VIEW_BACKGROUND_KEY = "Team Report View Background";

    private const String NOTIFICATION_MENUBAR_BACKGROUND_KEY = "Notification MenuBar Background";
    private const String NOTIFICATION_MENUBAR_BACKGROUND_ROLLOVER_KEY = "Notification MenuBar Background Rollover";
    private const String NOTIFICATION_MENUBAR_BACKGROUND_SELECTED_KEY  = "Notification MenuBar Background Selected";
    private const String NOTIFICATION_MENUBAR_TEXT_NORMAL_KEY = "Notification MenuBar Text Normal";
    private const String NOTIFICATION_MENUBAR_TEXT_ROLLOVER_KEY = "Notification MenuBar Text Rollover";
    private const String NOTIFICATION_MENUBAR_TEXT_SELECTED_KEY = "Notification MenuBar Text Selected";

    private const String NOTIFICATION_EXPLORER_BACKGROUND_KEY = "Notification Explorer Background";
    private const String NOTIFICATION_EXPLORER_BORDER_KEY = "Notification Explorer Border";
    private const String NOTIFICATION_EXPLORER_CAPTION_BACKGROUND_KEY = "Notification Explorer Caption Background";
    private const String NOTIFICATION_EXPLORER_CAPTION_TEXT_KEY = "Notification Explorer Caption Text";

    private const String REPOSITORIES_MENUBAR_BACKGROUND_KEY = "Repositories MenuBar Background";
    private const String REPOSITORIES_MENUBAR_BACKGROUND_ROLLOVER_KEY = "Repositories MenuBar Background Rollover";
    private const String REPOSITORIES_MENUBAR_BACKGROUND_SELECTED_KEY = "Repositories MenuBar Background Selected";
    private const String REPOSITORIES_MENUBAR_TEXT_NORMAL_KEY = "Repositories MenuBar Text Normal";
    private const String REPOSITORIES_MENUBAR_TEXT_ROLLOVER_KEY = "Repositories MenuBar Text Rollover";
    private const String REPOSITORIES_MENUBAR_TEXT_SELECTED_KEY = "Repositories MenuBar Text Selected";

    private const String REPOSITORIES_EXPLORER_BACKGROUND_KEY = "Repositories Explorer Background";
    private const String REPOSITORIES_EXPLORER_BORDER_KEY = "Repositories Explorer Border";
    private const String REPOSITORIES_EXPLORER_CAPTION_BACKGROUND_KEY = "Repositories Explorer Caption Background";
    private const String REPOSITORIES_EXPLORER_CAPTION_TEXT_KEY = "Repositories Explorer Caption Text";

    private const String CONTROL_BACKGROUND_COLOR_KEY = "Control Background";
    private const String CONTROL_BORDER_COLOR_KEY = "Control Border";
    private const String NORMAL_TEXT_COLOR_KEY = "Normal Text";
    private const String ROLLOVER_TEXT_COLOR_KEY = "Rollover Text";
    private const String SELECTED_TEXT_COLOR_KEY = "Selected Text";
    private const String DISABLED_TEXT_COLOR_KEY = "Disabled Text";
    private const String HIGHLIGHT_COLOR_KEY = "Highlight";
    private const String HIGHLIGHT_TEXT_COLOR_KEY = "Highlight Text";
    private const String CAPTION_COLOR_KEY = "Caption";
    private const String CAPTION_TEXT_COLOR_KEY = "Caption Text";
    private const String STANDARD_TEXT_COLOR_KEY = "Standard Text";

    private const String TABCONTROL_BACKGROUND_COLOR_KEY = "Tab Control Background Color";
    private const String TABCONTROL_BORDER_COLOR_KEY = "Tab Control Border Color";
    private const String TABCONTROL_SELECTED_COLOR_KEY = "Tab Control Selected Color";
    private const String TABCONTROL_NORMAL_TEXT_COLOR_KEY = "Tab Control Normal Text Color";
    private const String TABCONTROL_SELECTED_TEXT_COLOR_KEY = "Tab Control Selected Text Color";

    /// <summary>
    /// Assigned once by the static constructor and never reassigned, so every getSingleton call
    /// returns the same object.
    /// </summary>
    private static StyleSheet singleton = null;
    /// <summary>
    /// Cache slots for getStandardBrush and getStandardPen. A null value means "not built since the
    /// last reset"; resetBrushesAndPens returns most of them to null so they are rebuilt from fresh
    /// colors.
    /// </summary>
    private Brush backgroundBrush = null;
    private Brush borderBrush = null;
    private Brush captionBrush = null;
    private Brush lightBorderBrush = null;
    private Brush highlightBrush = null;
    private Brush previewHighlightBrush = null;
    private Brush designMenuBarBrush = null;
    private Brush menuBrush = null;
    private Brush menuHighlightBrush = null;
    private Pen borderPen = null;
    private Pen captionPen = null;
    private Pen captionTextPen = null;
    private Pen inactiveMenuTextPen = null;
    private Pen menuTextPen = null;
    private Pen standardTextPen = null;
    private Brush toolbarButtonRolloverBrush = null;
    private Brush toolbarButtonSelectBrush = null;
    private Brush toolbarBrush = null;
    private Brush dialogBrush = null;
    private Pen splitterPen = null;
    private Brush designMenuBarHighlightBrush = null;
    private Pen focusPen = null;
    private Pen toolbarSeparatorPen = null;
    private Pen menuBarBorderPen = null;
    private Brush controlBrush = null;
    private Pen controlDarkPen = null;
    private Brush controlDarkBrush = null;
    private Pen controlLightPen = null;
    private Pen controlLightLightPen = null;
    private Brush controlLightLightBrush = null;
    private Brush toolBarButtonBackBrush = null;
    private Pen stateButtonIndeterminatePen = null;
    private Brush stateButtonIndeterminateBrush = null;

    /// <summary>
    /// Palette filled by resetColors on each initializeStyleSheet call. Every one of these fields
    /// is assigned there, so after construction no color getter returns the null default shown
    /// here.
    /// </summary>
    private Color menuColor = null;
    private Color menuTextColor = null;
    private Color menuHighlightColor = null;
    private Color menuHighlightTextColor = null;
    private Color menuDisabledTextColor = null;
    private Color designMenuBarColor = null;
    private Color designMenuBarTextColor = null;
    private Color designMenuBarHighlightColor = null;
    private Color designMenuBarHighlightTextColor = null;
    private Color designMenuBarBorderColor = null;
    private Color toolbarColor = null;
    private Color toolbarButtonColor = null;
    private Color toolbarButtonRolloverColor = null;
    private Color toolbarButtonSelectColor = null;
    private Color toolbarSeparatorColor = null;
    private Color explorerBackgroundColor = null;
    private Color explorerBorderColor = null;
    private Color explorerCaptionColor = null;
    private Color explorerCaptionTextColor = null;
    private Color splitterBackgroundColor = null;
    private Color splitterOutlineColor = null;
    private Color dialogBackgroundColor = null;
    private Color dialogBorderColor = null;
    private Color dialogNormalTextColor = null;
    private Color editBackground = null;
    private Color listBoxBackgroundColor = null;
    private Color teamMenu = null;
    private Color teamMenuRollover = null;
    private Color teamMenuSelected = null;
    private Color teamMenuNormalText = null;
    private Color teamMenuRolloverText = null;
    private Color teamMenuSelectedText = null;
    private Color teamExplorerBackground = null;
    private Color teamExplorerBorder = null;
    private Color teamExplorerCaption = null;
    private Color teamExplorerCaptionText = null;
    private Color teamReportViewColor = null;
    private Color controlNormalFaceColor = null;
    private Color controlRolloverFaceColor = null;
    private Color controlSelectedFaceColor = null;
    private Color controlDisabledFaceColor = null;
    private Color controlBorderColor = null;
    private Color controlBackgroundColor = null;
    private Color normalTextColor = null;
    private Color rolloverTextColor = null;
    private Color selectedTextColor = null;
    private Color disabledTextColor = null;
    private Color highlightColor = null;
    private Color highlightTextColor = null;
    private Color captionColor = null;
    private Color captionTextColor = null;
    private Color repositoryItemViewerColor = null;
    private Color repositoryFolderViewerColor = null;
    private Color focusColor = null;
    private Color savePageFolderViewerColor = null;
    private Color controlColor = null;
    private Color controlDark = null;
    private Color controlLight = null;
    private Color controlLightLight = null;
    private Color stateButtonIndeterminateBackground = null;
    private Color stateButtonIndeterminateCheck = null;

    /// <summary>
    /// standardFont is set by initializeFonts. captionFont and menuFont stay null until first
    /// requested, and are then derived from standardFont.
    /// </summary>
    private Font captionFont = null;
    private Font menuFont = null;
    private Font standardFont = null;

    /// <summary>
    /// Backing bitmap for the toolbar-button pattern brush. It is kept in a field so the next
    /// rebuild of that brush can dispose it.
    /// </summary>
    private Bitmap bitmap = null;

    //SINGLETON CONSTRUCTOR
    //If you don't want it to be Singleton, make this Public and remove the "getSingleton()" method..
    private StyleSheet()
    {
      // Registers the private onSettingChange method by name with the application's setting-change
      // event. Only this constructor subscribes, so clones made through Clone do not react to
      // setting changes.
      com.ms.wfc.app.Application.addOnSettingChange(new com.ms.wfc.core.EventHandler(this, "onSettingChange"));
      // Fills every color and the base font before the static constructor stores the instance, so
      // callers never see an unfilled palette.
      initializeStyleSheet();
    }

    //****************************************************************
    // singleton.getSingleton() METHOD
    // Returns the singleton instance of the StyleSheet
    //****************************************************************
    public static StyleSheet getSingleton()
    {
      // No lazy creation or lock is needed here. The static constructor has already run before any
      // static member is reached, so this returns the instance built there.
      return singleton;
    }

    //
    // ICLONEABLE
    //
    public virtual Object Clone()
    {
      {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        // MemberwiseClone makes a shallow copy: the clone shares the same Brush, Pen, Color, Font
        // and bitmap references as the original. Its cached fields are therefore the same objects,
        // not new ones.
        return base.MemberwiseClone();
      }
    }

    /// <summary>
    /// Set from the system button-face color. resetColors copies the same reference into the
    /// rollover, selected, disabled and background face fields.
    /// </summary>
    public virtual Color getControlNormalFaceColor()
    {
      return controlNormalFaceColor;
    }

    /// <summary>
    /// Set from the system window-frame color. BORDER_BRUSH, LIGHT_BORDER_BRUSH and BORDER_PEN are
    /// all built from it.
    /// </summary>
    public virtual Color getControlBorderColor()
    {
      return controlBorderColor;
    }

    /// <summary>
    /// Set from the system active-caption color.
    /// </summary>
    public virtual Color getcaptionColor()
    {
      return captionColor;
    }

    /// <summary>
    /// resetColors sets this from the system window-text color, and CAPTION_TEXT_PEN is built from
    /// it.
    /// </summary>
    public virtual Color getcaptionTextColor()
    {
      return captionTextColor;
    }

    /// <summary>
    /// Holds the same reference as controlNormalFaceColor, which is the button-face system color.
    /// </summary>
    public virtual Color getControlBackgroundColor()
    {
      return controlBackgroundColor;
    }

    /// <summary>
    /// Set from the WFC constant Color.CONTROL rather than from the GetSysColor reads;
    /// CONTROL_BRUSH is built from it.
    /// </summary>
    public virtual Color getControlColor()
    {
      return controlColor;
    }

    /// <summary>
    /// Set from Color.CONTROLDARK. It also supplies the toolbar separator and splitter background
    /// colors, CONTROL_DARK_PEN and CONTROL_DARK_BRUSH.
    /// </summary>
    public virtual Color getControlDarkColor()
    {
      return controlDark;
    }

    /// <summary>
    /// Set from Color.CONTROLLIGHT; CONTROL_LIGHT_PEN is built from it.
    /// </summary>
    public virtual Color getControlLightColor()
    {
      return controlLight;
    }

    /// <summary>
    /// Set from Color.CONTROLLIGHTLIGHT; CONTROL_LIGHT_LIGHT_PEN and CONTROL_LIGHT_LIGHT_BRUSH use
    /// it.
    /// </summary>
    public virtual Color getControlLightLightColor()
    {
      return controlLightLight;
    }

    /// <summary>
    /// System menu color; MENU_BRUSH is built from it.
    /// </summary>
    public virtual Color getMenuColor()
    {
      return menuColor;
    }

    /// <summary>
    /// System menu-text color. getMenuBarTextColor returns the same field, and MENU_TEXT_PEN is
    /// built from it.
    /// </summary>
    public virtual Color getMenuTextColor()
    {
      return menuTextColor;
    }

    /// <summary>
    /// System gray-text color, the same source as getDisabledTextColor but held in a separate
    /// field.
    /// </summary>
    public virtual Color getMenuDisabledTextColor()
    {
      return menuDisabledTextColor;
    }

    /// <summary>
    /// System highlight color. getMenuBarHighlightColor returns the same field, and
    /// MENU_HIGHLIGHT_BRUSH is built from it.
    /// </summary>
    public virtual Color getMenuHighlightColor()
    {
      return menuHighlightColor;
    }

    /// <summary>
    /// Returns teamReportViewColor, which resetColors sets to the system window color.
    /// </summary>
    public virtual Color getTeamManagementBackgroundColor()
    {
      return teamReportViewColor;
    }

    /// <summary>
    /// Fixed black from new Color(0, 0, 0), so it does not follow system settings; FOCUS_PEN is
    /// built from it.
    /// </summary>
    public virtual Color getFocusColor()
    {
      return focusColor;
    }

    /// <summary>
    /// System window color; BACKGROUND_BRUSH is built from it.
    /// </summary>
    public virtual Color getExplorerBackgroundColor()
    {
      return explorerBackgroundColor;
    }
    //****************************************************************
    // singleton.getExplorerCaptionColor() METHOD
    // Returns the Explorer Caption Color
    //****************************************************************
    public virtual Color getExplorerCaptionColor()
    {
      // Set from the system active-caption color; CAPTION_BRUSH fills with it.
      return explorerCaptionColor;
    }

    //****************************************************************
    // singleton.getExplorerCaptionTextColor() METHOD
    // Returns the Explorer Caption Text Color
    //****************************************************************
    public virtual Color getExplorerCaptionTextColor()
    {
      // Set from the system caption-text color.
      return explorerCaptionTextColor;
    }

    //****************************************************************
    // singleton.getExplorerBorderColor() METHOD
    // Returns the Border Color for Explorer's
    //****************************************************************
    public virtual Color getExplorerBorderColor()
    {
      // Set from the active-caption color, the same source as the caption color. CAPTION_PEN is
      // built from this field.
      return explorerBorderColor;
    }

    //****************************************************************
    // singleton.getSplitterOutlineColor() METHOD
    // Returns the border color for Splitters
    //****************************************************************
    public virtual Color getSplitterOutlineColor()
    {
      // Set from the active-caption color; SPLITTER_OUTLINE_PEN is built from it.
      return splitterOutlineColor;
    }

    //****************************************************************
    // singleton.getSplitterBackgroundColor() METHOD
    // Returns the Background Color of Splitters
    //****************************************************************
    public virtual Color getSplitterBackgroundColor()
    {
      // Holds the controlDark reference, which is Color.CONTROLDARK.
      return splitterBackgroundColor;
    }

    //****************************************************************
    // singleton.getHighlightColor() METHOD
    // Returns the highlight background color
    //****************************************************************
    public virtual Color getHighlightColor()
    {
      // System highlight color; HIGHLIGHT_BRUSH is built from it.
      return highlightColor;
    }

    //****************************************************************
    // singleton.getStandardFont() METHOD
    // Returns the Base Standard Font used by the system
    //****************************************************************
    public virtual Font getStandardFont()
    {
      // Font.DEFAULT_GUI after each reset. getCaptionFont and getMenuFont derive their fonts from
      // it.
      return standardFont;
    }

    //****************************************************************
    // singleton.getListboxBackgroundColor() METHOD
    // Returns the Listbox Background color
    //****************************************************************
    public virtual Color getListboxBackgroundColor()
    {
      // System window color. getWindowColor returns this same field.
      return listBoxBackgroundColor;
    }

    //****************************************************************
    // singleton.getDialogBackgroundColor() METHOD
    // returns the background color for dialogs
    //****************************************************************
    public virtual Color getDialogBackgroundColor()
    {
      // Set from Color.CONTROL, the same source as getControlColor; DIALOG_BACKGROUND_BRUSH is
      // built from it.
      return dialogBackgroundColor;
    }

    /// <summary>
    /// System window color.
    /// </summary>
    public virtual Color getEditBackgroundColor()
    {
      return editBackground;
    }

    /// <summary>
    /// System button-face color; TOOLBAR_COLOR_BRUSH is built from it.
    /// </summary>
    public virtual Color getToolbarColor()
    {
      return toolbarColor;
    }

    //****************************************************************
    // AUTO-LOAD METHODS
    // All of these methods just return the current value of the
    // style sheet variable that they relate to.
    //****************************************************************
    //****************************************************************
    // singleton.getCaptionFont() METHOD
    // Returns the Base Caption Font used by the system
    //****************************************************************
    public virtual Font getCaptionFont()
    {
      // Built lazily from standardFont with bold weight and three false flags, then cached.
      // initializeFonts clears it, so after a setting change the next call derives it again from
      // the fresh default font instead of returning the old one.
      if (captionFont == null)
      {
        captionFont = new Font(standardFont, FontWeight.BOLD, false, false, false);
      }
      return captionFont;
    }

    //****************************************************************
    // singleton.getMenuFont() METHOD
    // Returns the Base Menu Font used by the system
    //****************************************************************
    public virtual Font getMenuFont()
    {
      // Same lazy pattern as getCaptionFont, but with regular weight. The result is a copy of the
      // standard font's face and size, cached until the next reset.
      if (menuFont == null)
      {
        menuFont = new Font(standardFont, FontWeight.REGULAR, false, false, false);
      }
      return menuFont;
    }

    //****************************************************************
    // singleton.getStandardTextColor() METHOD
    // Returns the standard text color
    //****************************************************************
    public virtual Color getStandardTextColor()
    {
      // Returns normalTextColor, the system window-text color; STANDARD_TEXT_PEN is built from it.
      return normalTextColor;
    }

    //****************************************************************
    // singleton.getHighlightTextColor() METHOD
    // Returns the color for highlightd text
    //****************************************************************
    public virtual Color getHighlightTextColor()
    {
      // System highlight-text color.
      return highlightTextColor;
    }

    //****************************************************************
    // singleton.getDisabledTextColor() METHOD
    // Returns the color for the gray'd out text
    //****************************************************************
    public virtual Color getDisabledTextColor()
    {
      // System gray-text color.
      return disabledTextColor;
    }

    //****************************************************************
    // singleton.getDesignMenuBarColor() METHOD
    // Returns the Menu Bar Background Color
    //****************************************************************
    public virtual Color getDesignMenuBarColor()
    {
      // System menu color, held separately from menuColor; DESIGN_MENU_BAR_BRUSH is built from it.
      return designMenuBarColor;
    }

    //****************************************************************
    // singleton.getMenuBarTextColor() METHOD
    // Returns the Menu text Color
    //****************************************************************
    public virtual Color getMenuBarTextColor()
    {
      // Shares menuTextColor with getMenuTextColor, so menu-bar text and menu text always return
      // the same reference.
      return menuTextColor;
    }

    //****************************************************************
    // singleton.getMenuBarHighlightColor() METHOD
    // Returns the Menu Bar HighLighted Background
    //****************************************************************
    public virtual Color getMenuBarHighlightColor()
    {
      // Shares menuHighlightColor with getMenuHighlightColor.
      return menuHighlightColor;
    }

    //****************************************************************
    // singleton.getMenuBarHighlightTextColor() METHOD
    // Returns the Menu Bar Highlight text Color
    //****************************************************************
    public virtual Color getMenuBarHighlightTextColor()
    {
      // System highlight-text color.
      return menuHighlightTextColor;
    }

    //****************************************************************
    // singleton.getDesignMenuBarTextColor() METHOD
    // Returns the Menu Bar text Color
    //****************************************************************
    public virtual Color getDesignMenuBarTextColor()
    {
      // System menu-text color, stored in its own field apart from menuTextColor.
      return designMenuBarTextColor;
    }

    //****************************************************************
    // singleton.getDesignMenuBarHighlightColor() METHOD
    // Returns the Menu Bar HighLighted Background
    //****************************************************************
    public virtual Color getDesignMenuBarHighlightColor()
    {
      // System highlight color; DESIGN_MENUBAR_HIGHLIGHT_BRUSH is built from it.
      return designMenuBarHighlightColor;
    }

    //****************************************************************
    // singleton.getDesignMenuBarHighlightTextColor() METHOD
    // Returns the Menu Bar Highlight text Color
    //****************************************************************
    public virtual Color getDesignMenuBarHighlightTextColor()
    {
      // System highlight-text color, in its own field.
      return designMenuBarHighlightTextColor;
    }

    //****************************************************************
    // singleton.getRepositoryItemViewerColor() METHOD
    // returns the background color for the repositories item viewer
    //****************************************************************
    public virtual Color getRepositoryItemViewerColor()
    {
      // System window color.
      return repositoryItemViewerColor;
    }

    //****************************************************************
    // singleton.getRepositoryFolderViewerColor() METHOD
    // returns the background color for the repositories folder viewer
    //****************************************************************
    public virtual Color getRepositoryFolderViewerColor()
    {
      // System window color.
      return repositoryFolderViewerColor;
    }

    public virtual Color getToolbarButtonColor()
    {
      // System button-face color.
      return toolbarButtonColor;
    }

    public virtual Color getToolbarbuttonRolloverColor()
    {
      // System highlight color; TOOLBAR_BUTTON_ROLLOVER_BRUSH is built from it. The select color
      // uses the same source.
      return toolbarButtonRolloverColor;
    }

    public virtual Color getToolbarbuttonSelectColor()
    {
      // System highlight color, the same as the rollover color; TOOLBAR_BUTTON_SELECT_BRUSH is
      // built from it.
      return toolbarButtonSelectColor;
    }

    //****************************************************************
    // singleton.getToolbarSeparatorColor() METHOD
    // Returns the ToolBar Separator color
    //****************************************************************
    public virtual Color getToolbarSeparatorColor()
    {
      // Holds Color.CONTROLDARK through controlDark; TOOLBAR_SEPARATOR_PEN is built from it.
      return toolbarSeparatorColor;
    }

    //****************************************************************
    // singleton.getSavePageFolderViewerColor() METHOD
    // returns the background color for the save page folder viewer
    //****************************************************************
    public virtual Color getSavePageFolderViewerColor()
    {
      // System window color.
      return savePageFolderViewerColor;
    }

    //****************************************************************
    // singleton.getMenuBarBorderColor() METHOD
    // returns the background color for the design menu bar border
    //****************************************************************
    public virtual Color getMenuBarBorderColor()
    {
      // Returns designMenuBarBorderColor, which resetColors sets from the system highlight-text
      // color; MENU_BAR_BORDER_PEN is built from it.
      return designMenuBarBorderColor;
    }

    public virtual Color getWindowColor()
    {
      // Reads the same field as getListboxBackgroundColor: the system window color.
      return listBoxBackgroundColor;
    }
    //****************************************************************
    // singleton.getStandardBrush(brushID) METHOD
    // Returns a standard brush.. in order to return a brush it's
    // parameter must match one of the brush ID constants
    //****************************************************************
    public virtual Brush getStandardBrush(int brushID)
    {
      // Each case follows one lazy pattern: if the cached field is null, build a Brush from the
      // matching getter's current color, store it, and return the stored object. For example, the
      // first HIGHLIGHT_BRUSH request creates a Brush from highlightColor, and a second request
      // returns that identical instance until resetBrushesAndPens clears the field. Because the
      // color comes through a getter at build time, a brush reflects the palette as it was when
      // first requested after the last reset.
      switch (brushID)
      {
        case BACKGROUND_BRUSH:
          {
            if (backgroundBrush == null)
            {
              backgroundBrush = new Brush(getExplorerBackgroundColor());
            }
            return backgroundBrush;
          }

        case BORDER_BRUSH:
          {
            if (borderBrush == null)
            {
              borderBrush = new Brush(getControlBorderColor());
            }
            return borderBrush;
          }

        case CAPTION_BRUSH:
          {
            if (captionBrush == null)
            {
              captionBrush = new Brush(getExplorerCaptionColor());
            }
            return captionBrush;
          }

        // Built from the same control-border color as BORDER_BRUSH, but cached as a separate
        // object, so the two IDs return different Brush instances.
        case LIGHT_BORDER_BRUSH:
          {
            if (lightBorderBrush == null)
            {
              lightBorderBrush = new Brush(getControlBorderColor());
            }
            return lightBorderBrush;
          }

        case HIGHLIGHT_BRUSH:
          {
            if (highlightBrush == null)
            {
              highlightBrush = new Brush(getHighlightColor());
            }
            return highlightBrush;
          }

        case DESIGN_MENU_BAR_BRUSH:
          {
            if (designMenuBarBrush == null)
            {
              designMenuBarBrush = new Brush(getDesignMenuBarColor());
            }
            return designMenuBarBrush;
          }

        case MENU_BRUSH:
          {
            if (menuBrush == null)
            {
              menuBrush = new Brush(getMenuColor());
            }
            return menuBrush;
          }

        case MENU_HIGHLIGHT_BRUSH:
          {
            if (menuHighlightBrush == null)
            {
              menuHighlightBrush = new Brush(getMenuHighlightColor());
            }
            return menuHighlightBrush;
          }

        case TOOLBAR_BUTTON_ROLLOVER_BRUSH:
          {
            if (toolbarButtonRolloverBrush == null)
            {
              toolbarButtonRolloverBrush = new Brush(getToolbarbuttonRolloverColor());
            }
            return toolbarButtonRolloverBrush;
          }

        case TOOLBAR_BUTTON_SELECT_BRUSH:
          {
            if (toolbarButtonSelectBrush == null)
            {
              toolbarButtonSelectBrush = new Brush(getToolbarbuttonSelectColor());
            }
            return toolbarButtonSelectBrush;
          }

        case TOOLBAR_COLOR_BRUSH:
          {
            if (toolbarBrush == null)
            {
              toolbarBrush = new Brush(getToolbarColor());
            }
            return toolbarBrush;
          }

        case DIALOG_BACKGROUND_BRUSH:
          {
            if (dialogBrush == null)
            {
              dialogBrush = new Brush(getDialogBackgroundColor());
            }
            return dialogBrush;
          }

        case DESIGN_MENUBAR_HIGHLIGHT_BRUSH:
          {
            if (designMenuBarHighlightBrush == null)
            {
              designMenuBarHighlightBrush = new Brush(getDesignMenuBarHighlightColor());
            }
            return designMenuBarHighlightBrush;
          }

        case CONTROL_BRUSH:
          {
            if (controlBrush == null)
            {
              controlBrush = new Brush(getControlColor());
            }
            return controlBrush;
          }

        case CONTROL_DARK_BRUSH:
          {
            if (controlDarkBrush == null)
            {
              controlDarkBrush = new Brush(getControlDarkColor());
            }
            return controlDarkBrush;
          }

        case CONTROL_LIGHT_LIGHT_BRUSH:
          {
            if (controlLightLightBrush == null)
            {
              controlLightLightBrush = new Brush(getControlLightLightColor());
            }
            return controlLightLightBrush;
          }

        // Built from the inactive-border system color through
        // getStateButtonIndeterminateBackColor.
        case STATEBUTTON_INDETERMINATE_BRUSH:
          {
            if (stateButtonIndeterminateBrush == null)
            {
              stateButtonIndeterminateBrush = new Brush(getStateButtonIndeterminateBackColor());
            }
            return stateButtonIndeterminateBrush;
          }

        case TOOLBAR_BUTTON_BACK_BRUSH:
          {
            if (toolBarButtonBackBrush == null)
            {
              // After a reset the brush field is null but bitmap still holds the previous pattern
              // bitmap. It is disposed here before a new one replaces it, so each rebuild releases
              // the old bitmap.
              if (bitmap != null)
                bitmap.dispose();
              // A 2×2 checker: CONTROLLIGHTLIGHT at (0,0) and (1,1), CONTROL at (1,0) and (0,1).
              // As a brush pattern, this alternates the two colors pixel by pixel in both
              // directions.
              bitmap = new Bitmap(2, 2);
              Graphics g = bitmap.getGraphics();
              g.setPixel(0, 0, Color.CONTROLLIGHTLIGHT);
              g.setPixel(1, 0, Color.CONTROL);
              g.setPixel(0, 1, Color.CONTROL);
              g.setPixel(1, 1, Color.CONTROLLIGHTLIGHT);
              // Only the drawing surface is released. The bitmap itself stays in the field and is
              // disposed only on the next rebuild.
              g.dispose();
              toolBarButtonBackBrush = new Brush(bitmap);
            }
            return toolBarButtonBackBrush;
          }

        case PREVIEW_HIGHLIGHT_BRUSH:
          {
            if (previewHighlightBrush == null)
            {
              // Fixed green, independent of the system palette. resetBrushesAndPens does not clear
              // this field, so once built it stays the same object across resets.
              previewHighlightBrush = new Brush(Color.GREEN);
            }
            return previewHighlightBrush;
          }
      }
      // Reached for any ID with no case, including every pen ID, so callers must be ready for
      // null.
      return null;
    }

    //****************************************************************
    // singleton.getStandardPen(penID) METHOD
    // Returns a standard pen.. in order to return a pen it's
    // parameter must match one of the pen ID constants
    //****************************************************************
    public virtual Pen getStandardPen(int penID)
    {
      // Uses the same lazy build-and-cache pattern as getStandardBrush; each case ends in a
      // return, so no case falls into the next. INACTIVE_MENU_TEXT_PEN has no case here, so asking
      // for it returns null, as does any brush ID.
      switch (penID)
      {
        case BORDER_PEN:

          if (borderPen == null)
          {
            borderPen = new Pen(getControlBorderColor());
          }
          return borderPen;

        case CAPTION_PEN:

          if (captionPen == null)
          {
            // Built from the explorer border color (active caption), not from the caption text
            // color.
            captionPen = new Pen(getExplorerBorderColor());
          }
          return captionPen;

        case CAPTION_TEXT_PEN:

          if (captionTextPen == null)
          {
            captionTextPen = new Pen(getcaptionTextColor());
          }
          return captionTextPen;

        case MENU_TEXT_PEN:

          if (menuTextPen == null)
          {
            menuTextPen = new Pen(getMenuTextColor());
          }
          return menuTextPen;

        case STANDARD_TEXT_PEN:

          if (standardTextPen == null)
          {
            standardTextPen = new Pen(getStandardTextColor());
          }
          return standardTextPen;

        case SPLITTER_OUTLINE_PEN:

          if (splitterPen == null)
          {
            splitterPen = new Pen(getSplitterOutlineColor());
          }
          return splitterPen;

        case FOCUS_PEN:

          if (focusPen == null)
          {
            focusPen = new Pen(getFocusColor());
          }
          return focusPen;

        case TOOLBAR_SEPARATOR_PEN:

          if (toolbarSeparatorPen == null)
          {
            toolbarSeparatorPen = new Pen(getToolbarSeparatorColor());
          }
          return toolbarSeparatorPen;

        case MENU_BAR_BORDER_PEN:

          if (menuBarBorderPen == null)
          {
            menuBarBorderPen = new Pen(getMenuBarBorderColor());
          }
          return menuBarBorderPen;

        case CONTROL_DARK_PEN:
          if (controlDarkPen == null)
          {
            controlDarkPen = new Pen(getControlDarkColor());
          }
          return controlDarkPen;

        case CONTROL_LIGHT_PEN:
          if (controlLightPen == null)
          {
            controlLightPen = new Pen(getControlLightColor());
          }
          return controlLightPen;

        case CONTROL_LIGHT_LIGHT_PEN:
          if (controlLightLightPen == null)
          {
            controlLightLightPen = new Pen(getControlLightLightColor());
          }
          return controlLightLightPen;

        case STATEBUTTON_INDETERMINATE_PEN:
          if (stateButtonIndeterminatePen == null)
          {
            // The only pen here built with two extra arguments; every other pen takes just a
            // color. It is drawn in the active-border system color.
            stateButtonIndeterminatePen = new Pen(getStateButtonIndeterminateCheckColor(), 0, 2);
          }
          return stateButtonIndeterminatePen;
      }
      // Reached for unmatched IDs; the caller receives null.
      return null;
    }
    //****************************************************************
    // singleton.getStateButtonIndeterminateBackColor() METHOD
    // get the indeterminate state button background color
    //****************************************************************
    public virtual Color getStateButtonIndeterminateBackColor()
    {
      // Set from the inactive-border system color; STATEBUTTON_INDETERMINATE_BRUSH is built from
      // it.
      return stateButtonIndeterminateBackground;
    }

    //****************************************************************
    // singleton.getStateButtonIndeterminateCheckColor() METHOD
    // get the indeterminate state button check color
    //****************************************************************
    public virtual Color getStateButtonIndeterminateCheckColor()
    {
      // Set from the active-border system color; STATEBUTTON_INDETERMINATE_PEN is built from it.
      return stateButtonIndeterminateCheck;
    }

    //****************************************************************
    // singleton.initializeStyleSheet() METHOD
    // Resets the object to its default state.
    //****************************************************************
    public virtual void initializeStyleSheet()
    {
      // Clears the caches, then rereads colors, then resets fonts. Nothing is rebuilt here,
      // because brushes, pens and derived fonts are all built lazily from the fields, so the next
      // request picks up the new values. This is public, so callers can force the same refresh
      // that a setting change triggers.
      resetBrushesAndPens();
      resetColors();
      initializeFonts();
    }

    /// <summary>
    /// Drops cached references without disposing them. Code still holding an old Brush or Pen keeps
    /// drawing with the old color, while new requests rebuild from the refreshed palette.
    /// toolBarButtonBackBrush is nulled here, but its bitmap is left for getStandardBrush to
    /// dispose on rebuild.
    /// </summary>
    private void resetBrushesAndPens()
    {
      backgroundBrush = null;
      borderBrush = null;
      captionBrush = null;
      lightBorderBrush = null;
      highlightBrush = null;
      designMenuBarBrush = null;
      menuBrush = null;
      menuHighlightBrush = null;
      borderPen = null;
      captionPen = null;
      captionTextPen = null;
      inactiveMenuTextPen = null;
      menuTextPen = null;
      standardTextPen = null;
      toolbarButtonRolloverBrush = null;
      toolbarButtonSelectBrush = null;
      toolbarBrush = null;
      toolbarSeparatorPen = null;
      toolBarButtonBackBrush = null;
      dialogBrush = null;
      splitterPen = null;
      designMenuBarHighlightBrush = null;
      focusPen = null;
      controlBrush = null;
      controlDarkPen = null;
      controlDarkBrush = null;
      controlLightPen = null;
      controlLightLightPen = null;
      controlLightLightBrush = null;
      standardTextPen = null;
      stateButtonIndeterminatePen = null;
      stateButtonIndeterminateBrush = null;
    }

    //****************************************************************
    // singleton.resetColors() METHOD
    // Resets the colors based on the system color settings.
    //****************************************************************
    private void resetColors()
    {
      // Each GetSysColor call reads the current Windows color for one display element at the
      // moment of the reset. Each local is then shared by several fields; for example, highlight
      // feeds the menu highlight, design-menu highlight, toolbar rollover, toolbar select and
      // general highlight colors.
      Color activeCaption = new Color(Windows.GetSysColor(Windows.COLOR_ACTIVECAPTION));
      Color captionText = new Color(Windows.GetSysColor(Windows.COLOR_CAPTIONTEXT));
      Color appWorkspace = new Color(Windows.GetSysColor(Windows.COLOR_APPWORKSPACE));
      Color grayText = new Color(Windows.GetSysColor(Windows.COLOR_GRAYTEXT));
      Color windowText = new Color(Windows.GetSysColor(Windows.COLOR_WINDOWTEXT));
      Color window = new Color(Windows.GetSysColor(Windows.COLOR_WINDOW));
      Color highlightText = new Color(Windows.GetSysColor(Windows.COLOR_HIGHLIGHTTEXT));
      Color highlight = new Color(Windows.GetSysColor(Windows.COLOR_HIGHLIGHT));
      Color buttonFace = new Color(Windows.GetSysColor(Windows.COLOR_BTNFACE));
      Color buttonText = new Color(Windows.GetSysColor(Windows.COLOR_BTNTEXT));
      Color menu = new Color(Windows.GetSysColor(Windows.COLOR_MENU));
      Color menuText = new Color(Windows.GetSysColor(Windows.COLOR_MENUTEXT));
      Color activeBorder = new Color(Windows.GetSysColor(Windows.COLOR_ACTIVEBORDER));
      Color inactiveBorder = new Color(Windows.GetSysColor(Windows.COLOR_INACTIVEBORDER));
      Color windowFrame = new Color(Windows.GetSysColor(Windows.COLOR_WINDOWFRAME));

      //Set some default colors. These control the color of all new widgets.
      controlColor = Color.CONTROL;
      // controlDark is assigned before toolbarSeparatorColor and splitterBackgroundColor copy it
      // below. Reordering would make them take the previous value, which is null on the first run.
      controlDark = Color.CONTROLDARK;
      controlLight = Color.CONTROLLIGHT;
      controlLightLight = Color.CONTROLLIGHTLIGHT;

      menuColor = menu;
      menuTextColor = menuText;
      menuHighlightColor = highlight;
      menuHighlightTextColor = highlightText;
      menuDisabledTextColor = grayText;
      designMenuBarColor = menu;
      designMenuBarTextColor = menuText;
      designMenuBarHighlightColor = highlight;
      designMenuBarHighlightTextColor = highlightText;
      // The design menu bar border takes the highlight-text system color.
      designMenuBarBorderColor = highlightText;
      toolbarColor = buttonFace;
      toolbarButtonColor = buttonFace;
      toolbarButtonRolloverColor = highlight;
      toolbarButtonSelectColor = highlight;
      toolbarSeparatorColor = controlDark;
      explorerBackgroundColor = window;
      explorerBorderColor = activeCaption;
      explorerCaptionColor = activeCaption;
      explorerCaptionTextColor = captionText;
      splitterBackgroundColor = controlDark;
      splitterOutlineColor = activeCaption;
      listBoxBackgroundColor = window;
      dialogBackgroundColor = Color.CONTROL;
      dialogBorderColor = activeBorder;
      dialogNormalTextColor = windowText;
      editBackground = window;
      savePageFolderViewerColor = window;
      teamMenu = menu;
      // Fixed RGB component values, so these two team menu colors do not follow system settings.
      teamMenuRollover = new Color(102, 153, 153);
      teamMenuSelected = new Color(0, 0, 0);
      teamMenuNormalText = menuText;
      teamMenuRolloverText = windowText;
      teamMenuSelectedText = windowText;
      teamExplorerBackground = window;
      teamExplorerBorder = activeBorder;
      teamExplorerCaption = activeCaption;
      teamExplorerCaptionText = captionText;
      teamReportViewColor = window;
      // controlNormalFaceColor is assigned first because the next three lines and
      // controlBackgroundColor copy its reference. All five therefore share the button-face color.
      controlNormalFaceColor = buttonFace;
      controlRolloverFaceColor = controlNormalFaceColor;
      controlSelectedFaceColor = controlNormalFaceColor;
      controlDisabledFaceColor = controlNormalFaceColor; //(For this one, pass through normal.)

      // The window-frame system color becomes the border used by BORDER_BRUSH, LIGHT_BORDER_BRUSH
      // and BORDER_PEN.
      controlBorderColor = windowFrame;
      controlBackgroundColor = controlNormalFaceColor;

      normalTextColor = windowText;
      rolloverTextColor = windowText;
      selectedTextColor = windowText;
      disabledTextColor = grayText;

      highlightColor = highlight;
      highlightTextColor = highlightText;

      captionColor = activeCaption;
      // Caption text uses the window-text system color, while explorerCaptionTextColor above uses
      // the caption-text system color.
      captionTextColor = windowText;

      repositoryItemViewerColor = window;
      repositoryFolderViewerColor = window;

      // Fixed black, unaffected by system settings.
      focusColor = new Color(0, 0, 0);

      // The indeterminate state button uses the inactive-border color for its fill and the
      // active-border color for its check mark pen.
      stateButtonIndeterminateBackground = inactiveBorder;
      stateButtonIndeterminateCheck = activeBorder;

      normalTextColor = windowText;
    }

    //****************************************************************
    // singleton.initializeFonts() METHOD
    // Resets the fonts to the default GUI font
    //****************************************************************
    private void initializeFonts()
    {
      // Nulling the derived fonts forces getCaptionFont and getMenuFont to rebuild from the new
      // standardFont on their next call.
      captionFont = null;
      menuFont = null;
      // The WFC default GUI font becomes the base for every font this class hands out.
      standardFont = com.ms.wfc.ui.Font.DEFAULT_GUI;
    }

    //****************************************************************
    // singleton.isHighContrastOn() METHOD
    // Validates whether the client machine is using a high contrast
    // display or not.
    //
    // Return TRUE if on, FALSE if off
    //****************************************************************
    public static bool isHighContrastOn()
    {
      // Static and independent of the palette. SystemParametersInfo with SPI_GETHIGHCONTRAST fills
      // the HIGHCONTRAST structure, with cbSize passed as its size, and the result tests only the
      // HCF_HIGHCONTRASTON bit of dwFlags. For example, flags with that bit set give true, while
      // other bits set without it give false.
      try
      {
        HIGHCONTRAST highContrast = new HIGHCONTRAST();
        User32.SystemParametersInfo(User32.SPI_GETHIGHCONTRAST, highContrast.cbSize, highContrast, 0);
        return ((highContrast.dwFlags & HIGHCONTRAST.HCF_HIGHCONTRASTON) == HIGHCONTRAST.HCF_HIGHCONTRASTON);
      }
      catch (System.Exception thrown)
      {
        // Any exception from the native call or its marshalling is reported as high contrast off
        // instead of being propagated.
        return false;
      }
    }

    /// <summary>
    /// Invoked through the setting-change subscription made in the constructor. The sender and
    /// event arguments are ignored: any setting change, whatever it concerns, rebuilds the whole
    /// palette and clears the caches.
    /// </summary>
    private void onSettingChange(Object sender, Event e)
    {
      initializeStyleSheet();
    }

    //****************************************************************
    // singleton.ToString() METHOD
    // Instance VJ specific toString method.
    //****************************************************************
    public override String ToString()
    {
      // Delegates to the J# runtime's Java-style toString for this object.
      return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }

    /// <summary>
    /// Runs once, before the first use of any static member of this class, including
    /// isHighContrastOn. This guarantees the instance and its event subscription exist before
    /// getSingleton can return it.
    /// </summary>
    static StyleSheet()
    {
      singleton = new StyleSheet();
    }
  }
}
