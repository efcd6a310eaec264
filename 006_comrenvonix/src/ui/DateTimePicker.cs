/*
 * Wraps the native date-time picker window in a framework control that keeps its state in managed
 * fields and pushes it to the window whenever a handle exists. Setters store the new value first
 * and forward it only while getHandleCreated() is true. createHandle replays the stored value,
 * colours, calendar font and range onto each new window, and destroyHandle saves the value just
 * before a window goes away. Style changes go through one style-bit helper: some bits are updated
 * in place, others force the window to be rebuilt. Notifications reflected back from the native
 * control are decoded in wndProc and raised as the control's events, and edits that handlers make
 * are copied back into the native structures.
 */
using System;

namespace com.renvonix.ui {

   using System.Runtime.InteropServices;

   using com.ms.win32;
   using com.ms.wfc;
   using com.ms.wfc.app;
   using com.ms.wfc.core;
   using com.ms.wfc.ui;
   using com.ms.wfc.util;
   using com.ms.wfc.win32;

   /// <summary>
   /// Style bits in the style field are ORed into the create parameters, so the window style always
   /// follows that field when a window is created.
   /// </summary>
   public class DateTimePicker : LocalizableControl {

      /// <summary>
      /// Callback for EnumChildWindows: each child handle overwrites hwndFound, so after
      /// enumeration it holds the last child visited, or 0 if there were none.
      /// </summary>
      public class EnumChildren : com.ms.dll.Callback {
         public int hwndFound;

         public EnumChildren() : base() {
            this.hwndFound = 0;
         }

         /// <summary>
         /// Returning true asks the enumeration to continue, which is why hwndFound ends on the
         /// last child rather than the first.
         /// </summary>
         public virtual bool callback(int hWnd, int lParam) {
            this.hwndFound = hWnd;
            return true;
         }

         public override System.Delegate createCallbackHelper() {
            return new EnumChildrenCallback(callback);
         }

         internal delegate bool EnumChildrenCallback(int hWnd, int lParam);

      }

      /// <summary>
      /// Style bit that getTimeFormat and setTimeFormat test; setStyleBit updates it in place
      /// rather than rebuilding the window.
      /// </summary>
      const int TIMEFORMAT_NOUPDOWN = 8;
      private const int DTS_UPDOWN = 0x0001;
      private const int DTS_SHOWNONE = 0x0002;
      private const int DTS_LONGDATEFORMAT = 0x0004;
      private const int DTS_APPCANPARSE = 0x0010;
      private const int DTS_RIGHTALIGN = 0x0020;
      private const int WS_EX_CLIENTEDGE = 0x0200;
      private const int ICC_DATE_CLASSES = 0x0100;
      private const int DTM_SETSYSTEMTIME = 0x1002;
      private const int DTM_SETRANGE = 0x1004;
      private const int DTM_SETFORMAT = 0x1005;
      private const int DTM_SETMCCOLOR = 0x1006;
      private const int DTM_SETMCFONT = 0x1009;
      private const int GDT_VALID = 0;
      private const int GDT_NONE = 1;
      private const int GDTR_MIN = 1;
      private const int GDTR_MAX = 2;
      private const int MCSC_TEXT = 1;
      private const int MCSC_TITLEBK = 2;
      private const int MCSC_TITLETEXT = 3;
      private const int MCSC_MONTHBK = 4;
      private const int MCSC_TRAILINGTEXT = 5;
      private const int WM_WINDOWPOSCHANGED = 0x0047;
      private const int WM_REFLECT_NOTIFY = 0x204E;
      /// <summary>
      /// Notification codes read from NMHDR.code in wmReflectCommand; the A and W forms of each
      /// notification go to the same handler.
      /// </summary>
      private const int DTN_DATETIMECHANGE = -759;
      private const int DTN_USERSTRINGA = -758;
      private const int DTN_WMKEYDOWNA = -757;
      private const int DTN_FORMATA = -756;
      private const int DTN_FORMATQUERYA = -755;
      private const int DTN_DROPDOWN = -754;
      private const int DTN_CLOSEUP = -753;
      private const int DTN_USERSTRINGW = -745;
      private const int DTN_WMKEYDOWNW = -744;
      private const int DTN_FORMATW = -743;
      private const int DTN_FORMATQUERYW = -742;
      /// <summary>
      /// Fallback bounds that setRange sends when min or max is null; compareMaxTimes also treats a
      /// null max as MAX_DATE_TICKS.
      /// </summary>
      private const long MIN_DATE_TICKS = 473669856000000000L;
      private const long MAX_DATE_TICKS = 3124137599999999999L;

      private EventHandler closeUpImpl;
      private EventHandler dropDownImpl;
      private EventHandler textChangedImpl;
      private EventHandler valueChangedImpl;
      private DateTimeFormatEventHandler formatImpl;
      private DateTimeFormatQueryEventHandler formatQueryImpl;
      private DateTimeUserStringEventHandler userStringImpl;
      private DateTimeWmKeyDownEventHandler wmKeyDownImpl;
      /// <summary>
      /// Window style bits for the native control, starting as DTS_LONGDATEFORMAT; read by
      /// getCreateParams and changed only through setStyleBit.
      /// </summary>
      private int style;
      /// <summary>
      /// False once a null value has been set or the control has reported "no date"; with value
      /// null, getValue then returns null instead of a new Time.
      /// </summary>
      private bool validTime;
      /// <summary>
      /// Last value known to the managed side, either set by setValue or copied from a
      /// DTN_DATETIMECHANGE notification; null means none or not yet set.
      /// </summary>
      private Time value;
      private Time max;
      private Time min;
      private com.ms.wfc.ui.Color calendarForeColor;
      private com.ms.wfc.ui.Color calendarTitleBackColor;
      private com.ms.wfc.ui.Color calendarTitleForeColor;
      private com.ms.wfc.ui.Color calendarMonthBackground;
      private com.ms.wfc.ui.Color calendarTrailingText;
      private Font calendarFont;
      private String customFormat;
      /// <summary>
      /// True while the custom format string is applied to the window; getFormat uses it to tell
      /// CUSTOM from SHORT, since both leave the long and time bits clear.
      /// </summary>
      private bool customFormatDisplayed;
      /// <summary>
      /// Optional label whose font turns bold while this control has focus.
      /// </summary>
      private FlatLabel captionLabel;
      private EventHandler onSettingChangeHandler;

      /// <summary>
      /// Two SYSTEMTIME layouts in a row, the min then the max, matching the two-element array that
      /// DTM_SETRANGE reads.
      /// </summary>
      [StructLayout(LayoutKind.Sequential)]
      public class SYSTEMTIMEARRAY {
         [MarshalAs(UnmanagedType.I2)]
         public short wYear1;
         [MarshalAs(UnmanagedType.I2)]
         public short wMonth1;
         [MarshalAs(UnmanagedType.I2)]
         public short wDayOfWeek1;
         [MarshalAs(UnmanagedType.I2)]
         public short wDay1;
         [MarshalAs(UnmanagedType.I2)]
         public short wHour1;
         [MarshalAs(UnmanagedType.I2)]
         public short wMinute1;
         [MarshalAs(UnmanagedType.I2)]
         public short wSecond1;
         [MarshalAs(UnmanagedType.I2)]
         public short wMilliseconds1;
         [MarshalAs(UnmanagedType.I2)]
         public short wYear2;
         [MarshalAs(UnmanagedType.I2)]
         public short wMonth2;
         [MarshalAs(UnmanagedType.I2)]
         public short wDayOfWeek2;
         [MarshalAs(UnmanagedType.I2)]
         public short wDay2;
         [MarshalAs(UnmanagedType.I2)]
         public short wHour2;
         [MarshalAs(UnmanagedType.I2)]
         public short wMinute2;
         [MarshalAs(UnmanagedType.I2)]
         public short wSecond2;
         [MarshalAs(UnmanagedType.I2)]
         public short wMilliseconds2;
      }

      /// <summary>
      /// The third argument is passed as lParam to the callback; updateUpDown passes 0 and the
      /// callback ignores it.
      /// </summary>
      [DllImport("user32", CharSet = CharSet.Ansi)]
      private static extern bool EnumChildWindows(int i, int j, int k);

      [DllImport("user32", CharSet = CharSet.Ansi)]
      private static extern int SendMessageA(int i, int j, int k, string s);

      /// <summary>
      /// Design-time metadata: the lists of properties and events this control exposes to a
      /// designer, added after those of the base class.
      /// </summary>
      public class ClassInfo : LocalizableControl.ClassInfo {
         public static readonly PropertyInfo text;
         public static readonly PropertyInfo calendarForeColor;
         public static readonly PropertyInfo calendarFont;
         public static readonly PropertyInfo calendarTitleBackColor;
         public static readonly PropertyInfo calendarTitleForeColor;
         public static readonly PropertyInfo calendarTrailingForeColor = new PropertyInfo(java.lang.Class.FromType(typeof(DateTimePicker)), "calendarTrailingForeColor", java.lang.Class.FromType(typeof(Color)));
         public static readonly PropertyInfo calendarMonthBackground;
         public static readonly PropertyInfo value;
         public static readonly PropertyInfo maxDate = new PropertyInfo(java.lang.Class.FromType(typeof(DateTimePicker)), "maxDate", java.lang.Class.FromType(typeof(Time)));
         public static readonly PropertyInfo minDate = new PropertyInfo(java.lang.Class.FromType(typeof(DateTimePicker)), "minDate", java.lang.Class.FromType(typeof(Time)));
         public static readonly PropertyInfo showNone = new PropertyInfo(java.lang.Class.FromType(typeof(DateTimePicker)), "showNone", java.lang.Class.FromType(typeof(bool)));
         public static readonly PropertyInfo showUpDown = new PropertyInfo(java.lang.Class.FromType(typeof(DateTimePicker)), "showUpDown", java.lang.Class.FromType(typeof(bool)));
         public static readonly PropertyInfo customFormat;
         public static readonly PropertyInfo format;
         public static readonly PropertyInfo allowUserString = new PropertyInfo(java.lang.Class.FromType(typeof(DateTimePicker)), "allowUserString", java.lang.Class.FromType(typeof(bool)));
         public static readonly PropertyInfo dropDownAlign = new PropertyInfo(java.lang.Class.FromType(typeof(DateTimePicker)), "dropDownAlign", java.lang.Class.FromType(typeof(int)));
         public static readonly EventInfo closeUp = new EventInfo(java.lang.Class.FromType(typeof(DateTimePicker)), "closeUp", java.lang.Class.FromType(typeof(EventHandler)));
         public static readonly EventInfo dropDown = new EventInfo(java.lang.Class.FromType(typeof(DateTimePicker)), "dropDown", java.lang.Class.FromType(typeof(EventHandler)));
         public static readonly EventInfo formatEvent;
         public static readonly EventInfo formatQuery = new EventInfo(java.lang.Class.FromType(typeof(DateTimePicker)), "formatQuery", java.lang.Class.FromType(typeof(DateTimeFormatQueryEventHandler)));
         public static readonly EventInfo textChanged;
         public static readonly EventInfo userString = new EventInfo(java.lang.Class.FromType(typeof(DateTimePicker)), "userString", java.lang.Class.FromType(typeof(DateTimeUserStringEventHandler)));
         public static readonly EventInfo valueChanged;
         public static readonly EventInfo wmKeyDown = new EventInfo(java.lang.Class.FromType(typeof(DateTimePicker)), "wmKeyDown", java.lang.Class.FromType(typeof(DateTimeWmKeyDownEventHandler)));
         public static readonly PropertyInfo backColor;
         public static readonly PropertyInfo foreColor;

         public override void getEvents(IEvents ievents) {
            base.getEvents(ievents);
            ievents.add(closeUp);
            ievents.add(dropDown);
            ievents.add(formatEvent);
            ievents.add(formatQuery);
            ievents.add(textChanged);
            ievents.add(userString);
            ievents.add(valueChanged);
            ievents.add(wmKeyDown);
         }

         /// <summary>
         /// valueChanged is named as the default event.
         /// </summary>
         public override String getDefaultEventName() {
            return "valueChanged";
         }

         public override void getProperties(IProperties iproperties) {
            base.getProperties(iproperties);
            iproperties.add(text);
            iproperties.add(calendarForeColor);
            iproperties.add(calendarFont);
            iproperties.add(calendarTitleBackColor);
            iproperties.add(calendarTitleForeColor);
            iproperties.add(calendarTrailingForeColor);
            iproperties.add(calendarMonthBackground);
            iproperties.add(value);
            iproperties.add(maxDate);
            iproperties.add(minDate);
            iproperties.add(showNone);
            iproperties.add(showUpDown);
            iproperties.add(customFormat);
            iproperties.add(format);
            iproperties.add(allowUserString);
            iproperties.add(dropDownAlign);
            iproperties.add(backColor);
            iproperties.add(foreColor);
         }

         /// <summary>
         /// value is named as the default property.
         /// </summary>
         public override String getDefaultPropertyName() {
            return "value";
         }
      }

      /// <summary>
      /// Sets every colour to the month-calendar defaults and leaves the calendar font null, so
      /// getCalendarFont falls back to the control font.
      /// </summary>
      public DateTimePicker() {
         captionLabel = null;
         onSettingChangeHandler = new EventHandler(onSysColorChange);
         validTime = true;
         value = null;
         max = null;
         min = null;
         calendarForeColor = MonthCalendar.DEFAULT_FORE_COLOR;
         calendarTitleBackColor = MonthCalendar.DEFAULT_TITLE_BACK_COLOR;
         calendarTitleForeColor = MonthCalendar.DEFAULT_TITLE_FORE_COLOR;
         calendarMonthBackground = MonthCalendar.DEFAULT_MONTH_BACK_COLOR;
         calendarTrailingText = MonthCalendar.DEFAULT_TRAILING_FORE_COLOR;
         calendarFont = null;
         customFormatDisplayed = false;
         setBackColor(com.ms.wfc.ui.Color.WINDOW);
         setStyle(2, false);
         setStyle(256, false);
         // Registers the common-control date classes so that the window class named in
         // getCreateParams exists before the handle is created.
         com.ms.win32.INITCOMMONCONTROLSEX icc = new com.ms.win32.INITCOMMONCONTROLSEX();
         icc.dwICC = ICC_DATE_CLASSES;
         com.ms.wfc.win32.comctl32.InitCommonControlsEx(icc);
         // Subscribes to system setting changes so that the calendar colours can be reapplied;
         // dispose removes the same handler instance.
         com.ms.wfc.app.Application.addOnSettingChange(onSettingChangeHandler);
         setSize(200, 21);
         // Plain assignment, so long date format is the starting format (200 by 21 pixels is the
         // starting size).
         style = DTS_LONGDATEFORMAT;
      }

      /// <summary>
      /// Delegate.combine appends the handler to the multicast list; the remove* methods below take
      /// it out again with Delegate.remove.
      /// </summary>
      public void addOnCloseUp(EventHandler eventhandler) {
         closeUpImpl = (EventHandler)com.ms.lang.Delegate.combine(closeUpImpl, eventhandler);
      }

      public void addOnDropDown(EventHandler eventhandler) {
         dropDownImpl = (EventHandler)com.ms.lang.Delegate.combine(dropDownImpl, eventhandler);
      }

      public void addOnFormat(DateTimeFormatEventHandler datetimeformateventhandler) {
         formatImpl = (DateTimeFormatEventHandler)com.ms.lang.Delegate.combine(formatImpl, datetimeformateventhandler);
      }

      public void addOnFormatQuery(DateTimeFormatQueryEventHandler datetimeformatqueryeventhandler) {
         formatQueryImpl = (DateTimeFormatQueryEventHandler)com.ms.lang.Delegate.combine(formatQueryImpl, datetimeformatqueryeventhandler);
      }

      public void addOnTextChanged(EventHandler eventhandler) {
         textChangedImpl = (EventHandler)com.ms.lang.Delegate.combine(textChangedImpl, eventhandler);
      }

      public void addOnUserString(DateTimeUserStringEventHandler datetimeuserstringeventhandler) {
         userStringImpl = (DateTimeUserStringEventHandler)com.ms.lang.Delegate.combine(userStringImpl, datetimeuserstringeventhandler);
      }

      public void addOnValueChanged(EventHandler eventhandler) {
         valueChangedImpl = (EventHandler)com.ms.lang.Delegate.combine(valueChangedImpl, eventhandler);
      }

      public void addOnWmKeyDown(DateTimeWmKeyDownEventHandler datetimewmkeydowneventhandler) {
         wmKeyDownImpl = (DateTimeWmKeyDownEventHandler)com.ms.lang.Delegate.combine(wmKeyDownImpl, datetimewmkeydowneventhandler);
      }

      /// <summary>
      /// The window exists only after base.createHandle, so every step below can send messages; the
      /// stored state is replayed in full onto each new window.
      /// </summary>
      public override void createHandle() {
         base.createHandle();
         // A stored value is sent as GDT_VALID; with no value, GDT_NONE is sent only if the value
         // was cleared and the show-none style allows an empty state.
         if (value != null) {
            com.ms.win32.SYSTEMTIME systemTime = value.toSystemTime();
            sendMessage(DTM_SETSYSTEMTIME, GDT_VALID, systemTime);
         } else if (!validTime && getShowNone()) {
            sendMessage(DTM_SETSYSTEMTIME, GDT_NONE, (com.ms.win32.SYSTEMTIME)null);
         }
         // Colours, font and range live only in managed fields until now, because their setters
         // skip the message while no handle exists.
         updateUpDown();
         setAllControlColors();
         setControlCalendarFont();
         setRange();
      }

      /// <summary>
      /// A null argument stands for the widest upper bound, so setMaxDate(null) and an explicit
      /// MAX_DATE_TICKS bound compare equal and do not trigger setRange.
      /// </summary>
      private int compareMaxTimes(Time time, Time time1) {
         if (time == null) {
            time = new Time(MAX_DATE_TICKS);
         }
         if (time1 == null) {
            time1 = new Time(MAX_DATE_TICKS);
         }
         return Time.compare(time, time1);
      }

      /// <summary>
      /// A null argument is treated as Time(0L) for comparison, so clearing an already null minimum
      /// does nothing.
      /// </summary>
      private int compareMinTimes(Time time, Time time1) {
         if (time == null) {
            time = new Time(0L);
         }
         if (time1 == null) {
            time1 = new Time(0L);
         }
         return Time.compare(time, time1);
      }

      /// <summary>
      /// A null argument is replaced by a new Time() before the comparison.
      /// </summary>
      private int compareTimes(Time time, Time time1) {
         if (time == null) {
            time = new Time();
         }
         if (time1 == null) {
            time1 = new Time();
         }
         return Time.compare(time, time1);
      }

      /// <summary>
      /// Reads the value from the control before base.destroyHandle runs, so createHandle can send
      /// it to the next window.
      /// </summary>
      public override void destroyHandle() {
         value = getValue();
         base.destroyHandle();
      }

      /// <summary>
      /// Unsubscribes from setting changes after the base disposal.
      /// </summary>
      public override void dispose() {
         base.dispose();
         com.ms.wfc.app.Application.removeOnSettingChange(onSettingChangeHandler);
      }

      public Color getCalendarForeColor() {
         return calendarForeColor;
      }

      /// <summary>
      /// Falls back to the control's own font when no calendar font has been set.
      /// </summary>
      public Font getCalendarFont() {
         if (calendarFont == null) {
            return getFont();
         }
         return calendarFont;
      }

      public Color getCalendarMonthBackground() {
         return calendarMonthBackground;
      }

      public Color getCalendarTitleBackColor() {
         return calendarTitleBackColor;
      }

      public Color getCalendarTitleForeColor() {
         return calendarTitleForeColor;
      }

      public Color getCalendarTrailingForeColor() {
         return calendarTrailingText;
      }

      /// <summary>
      /// Uses the common-controls date-time picker class and always adds the client-edge extended
      /// style.
      /// </summary>
      public override CreateParams getCreateParams() {
         CreateParams createParams = base.getCreateParams();
         createParams.className = "SysDateTimePick32";
         createParams.style = createParams.style | style;
         createParams.exStyle = createParams.exStyle | WS_EX_CLIENTEDGE;
         return createParams;
      }

      public bool getAllowUserString() {
         return (style & DTS_APPCANPARSE) != 0;
      }

      public String getCustomFormat() {
         return customFormat;
      }

      /// <summary>
      /// Only the right-align bit is tested; when it is clear, the result is LEFT.
      /// </summary>
      public int getDropDownAlign() {
         return (style & DTS_RIGHTALIGN) == 0 ? LeftRightAlignment.LEFT : LeftRightAlignment.RIGHT;
      }

      /// <summary>
      /// Checks the long bit first, then the time bit. SHORT is the state with both clear and no
      /// custom format applied.
      /// </summary>
      public int getFormat() {
         if (getLongDateFormat()) {
            return DateTimePickerFormat.LONG;
         }
         if (getTimeFormat()) {
            return DateTimePickerFormat.TIME;
         }
         return customFormatDisplayed ? DateTimePickerFormat.CUSTOM : DateTimePickerFormat.SHORT;
      }

      public Time getMaxDate() {
         return max;
      }

      public Time getMinDate() {
         return min;
      }

      public bool getShowNone() {
         return (style & DTS_SHOWNONE) != 0;
      }

      public bool getShowUpDown() {
         return (style & DTS_UPDOWN) != 0;
      }

      /// <summary>
      /// With no stored value and validTime still true, a new Time() is returned rather than null;
      /// after a "no date" state the result is null.
      /// </summary>
      public Time getValue() {
         if (value == null && validTime) {
            return new Time();
         }
         return value;
      }

      /// <summary>
      /// Each on* method raises its event only when at least one handler is attached; subclasses
      /// can override it to react before or instead of the handlers.
      /// </summary>
      public virtual void onCloseUp(Event @event) {
         if (closeUpImpl != null) {
            closeUpImpl.invoke(this, @event);
         }
      }

      public virtual void onDropDown(Event @event) {
         if (dropDownImpl != null) {
            dropDownImpl.invoke(this, @event);
         }
      }

      public virtual void onFormat(DateTimeFormatEvent datetimeformatevent) {
         if (formatImpl != null) {
            formatImpl.invoke(this, datetimeformatevent);
         }
      }

      public virtual void onFormatQuery(DateTimeFormatQueryEvent datetimeformatqueryevent) {
         if (formatQueryImpl != null) {
            formatQueryImpl.invoke(this, datetimeformatqueryevent);
         }
      }

      /// <summary>
      /// Shows focus on the linked caption label by switching it to the bold page font; onLostFocus
      /// switches it back.
      /// </summary>
      public override void onGotFocus(Event @event) {
         base.onGotFocus(@event);
         if (captionLabel != null) {
            captionLabel.setFont(StandardPage.BOLD_FONT);
         }
      }

      public override void onLostFocus(Event @event) {
         base.onLostFocus(@event);
         if (captionLabel != null) {
            captionLabel.setFont(StandardPage.NORMAL_FONT);
         }
      }

      public virtual void onTextChanged(Event @event) {
         if (textChangedImpl != null) {
            textChangedImpl.invoke(this, @event);
         }
      }

      public virtual void onUserString(DateTimeUserStringEvent datetimeuserstringevent) {
         if (userStringImpl != null) {
            userStringImpl.invoke(this, datetimeuserstringevent);
         }
      }

      public virtual void onValueChanged(Event @event) {
         if (valueChangedImpl != null) {
            valueChangedImpl.invoke(this, @event);
         }
      }

      public virtual void onWmKeyDown(DateTimeWmKeyDownEvent datetimewmkeydownevent) {
         if (wmKeyDownImpl != null) {
            wmKeyDownImpl.invoke(this, datetimewmkeydownevent);
         }
      }

      public void removeOnCloseUp(EventHandler eventhandler) {
         closeUpImpl = (EventHandler)com.ms.lang.Delegate.remove(closeUpImpl, eventhandler);
      }

      public void removeOnDropDown(EventHandler eventhandler) {
         dropDownImpl = (EventHandler)com.ms.lang.Delegate.remove(dropDownImpl, eventhandler);
      }

      public void removeOnFormat(DateTimeFormatEventHandler datetimeformateventhandler) {
         formatImpl = (DateTimeFormatEventHandler)com.ms.lang.Delegate.remove(formatImpl, datetimeformateventhandler);
      }

      public void removeOnFormatQuery(DateTimeFormatQueryEventHandler datetimeformatqueryeventhandler) {
         formatQueryImpl = (DateTimeFormatQueryEventHandler)com.ms.lang.Delegate.remove(formatQueryImpl, datetimeformatqueryeventhandler);
      }

      public void removeOnTextChanged(EventHandler eventhandler) {
         textChangedImpl = (EventHandler)com.ms.lang.Delegate.remove(textChangedImpl, eventhandler);
      }

      public void removeOnUserString(DateTimeUserStringEventHandler datetimeuserstringeventhandler) {
         userStringImpl = (DateTimeUserStringEventHandler)com.ms.lang.Delegate.remove(userStringImpl, datetimeuserstringeventhandler);
      }

      public void removeOnValueChanged(EventHandler eventhandler) {
         valueChangedImpl = (EventHandler)com.ms.lang.Delegate.remove(valueChangedImpl, eventhandler);
      }

      public void removeOnWmKeyDown(DateTimeWmKeyDownEventHandler datetimewmkeydowneventhandler) {
         wmKeyDownImpl = (DateTimeWmKeyDownEventHandler)com.ms.lang.Delegate.remove(wmKeyDownImpl, datetimewmkeydowneventhandler);
      }

      /// <summary>
      /// Restores the long date format, the same format the constructor starts with.
      /// </summary>
      public virtual void resetFormat() {
         setFormat(DateTimePickerFormat.LONG);
      }

      /// <summary>
      /// Passing null removes the bound; setRange then falls back to MAX_DATE_TICKS or
      /// MIN_DATE_TICKS.
      /// </summary>
      public virtual void resetMaxDate() {
         setMaxDate(null);
      }

      public virtual void resetMinDate() {
         setMinDate(null);
      }

      /// <summary>
      /// setValue turns null into a new Time unless show-none is on, so a reset clears the date
      /// only when an empty state is allowed.
      /// </summary>
      public virtual void resetValue() {
         setValue(null);
      }

      /// <summary>
      /// Null is rejected. An equal colour is a no-op; otherwise the colour is stored and sent at
      /// once if a window exists, or applied later by createHandle.
      /// </summary>
      public void setCalendarForeColor(Color color) {
         if (color == null) {
            throw new WFCInvalidArgumentException(Sys.getString("InvalidNullArgument", "value"));
         }
         if (!Utils.equals(calendarForeColor, color)) {
            calendarForeColor = color;
            setControlColor(MCSC_TEXT, color);
         }
      }

      /// <summary>
      /// Null is accepted and means "use the control font"; the font is re-sent only when it really
      /// changes.
      /// </summary>
      public void setCalendarFont(Font font) {
         if (!Utils.equals(font, calendarFont)) {
            calendarFont = font;
            setControlCalendarFont();
         }
      }

      public void setCalendarMonthBackground(Color color) {
         if (color == null) {
            throw new WFCInvalidArgumentException(Sys.getString("InvalidNullArgument", "value"));
         }
         if (!Utils.equals(calendarMonthBackground, color)) {
            calendarMonthBackground = color;
            setControlColor(MCSC_MONTHBK, color);
         }
      }

      public void setCalendarTitleBackColor(Color color) {
         if (color == null) {
            throw new WFCInvalidArgumentException(Sys.getString("InvalidNullArgument", "value"));
         }
         if (!Utils.equals(calendarTitleBackColor, color)) {
            calendarTitleBackColor = color;
            setControlColor(MCSC_TITLEBK, color);
         }
      }

      public void setCalendarTitleForeColor(Color color) {
         if (color == null) {
            throw new WFCInvalidArgumentException(Sys.getString("InvalidNullArgument", "value"));
         }
         if (!Utils.equals(calendarTitleForeColor, color)) {
            calendarTitleForeColor = color;
            setControlColor(MCSC_TITLETEXT, color);
         }
      }

      public void setCalendarTrailingForeColor(Color color) {
         if (color == null) {
            throw new WFCInvalidArgumentException(Sys.getString("InvalidNullArgument", "value"));
         }
         if (!Utils.equals(calendarTrailingText, color)) {
            calendarTrailingText = color;
            setControlColor(MCSC_TRAILINGTEXT, color);
         }
      }

      /// <summary>
      /// Links the label whose font follows focus; null unlinks it.
      /// </summary>
      public virtual void setCaptionLable(FlatLabel label) {
         captionLabel = label;
      }

      /// <summary>
      /// Changing this bit goes through setStyleBit's rebuild branch, so the window is recreated
      /// while one exists.
      /// </summary>
      public void setAllowUserString(bool flag) {
         if (getAllowUserString() != flag) {
            setStyleBit(flag, DTS_APPCANPARSE);
         }
      }

      /// <summary>
      /// Sends all five calendar colours; used after handle creation and after system setting
      /// changes.
      /// </summary>
      private void setAllControlColors() {
         setControlColor(MCSC_MONTHBK, calendarMonthBackground);
         setControlColor(MCSC_TEXT, calendarForeColor);
         setControlColor(MCSC_TITLEBK, calendarTitleBackColor);
         setControlColor(MCSC_TITLETEXT, calendarTitleForeColor);
         setControlColor(MCSC_TRAILINGTEXT, calendarTrailingText);
      }

      /// <summary>
      /// The first argument picks which calendar part to colour (one of the MCSC_ values); the
      /// colour goes as an RGB value.
      /// </summary>
      private void setControlColor(int i, Color color) {
         if (getHandleCreated()) {
            sendMessage(DTM_SETMCCOLOR, i, color.getRGB());
         }
      }

      /// <summary>
      /// getCalendarFont never returns the null field itself, so the handle always comes from a
      /// real font; a nonzero last argument asks the control to redraw.
      /// </summary>
      private void setControlCalendarFont() {
         if (getHandleCreated()) {
            sendMessage(DTM_SETMCFONT, getCalendarFont().getHandle(), -1);
         }
      }

      /// <summary>
      /// A new string is stored and routed through setFormat(CUSTOM), which calls back here with
      /// the same string and so reaches the branch that applies it. Example: setCustomFormat("x")
      /// with customFormat null stores "x", clears the long and time bits, then sends "x" via
      /// DTM_SETFORMAT.
      /// </summary>
      public void setCustomFormat(string s) {
         if (!Utils.equals(s, customFormat)) {
            customFormat = s;
            setFormat(DateTimePickerFormat.CUSTOM);
         } else {
            // Reached when the string equals the stored one, including the call back from
            // setFormat; marks the custom format as shown and sends it to the window.
            customFormatDisplayed = true;
            com.ms.win32.User32.SendMessage(getHandle(), DTM_SETFORMAT, 0, s);
         }
      }

      /// <summary>
      /// Invalid alignment values throw before any style change; only RIGHT sets the bit.
      /// </summary>
      public void setDropDownAlign(int i) {
         if (!LeftRightAlignment.valid(i)) {
            throw new WFCInvalidEnumException("value", i, java.lang.Class.FromType(typeof(LeftRightAlignment)));
         }
         setStyleBit(i == LeftRightAlignment.RIGHT, DTS_RIGHTALIGN);
      }

      /// <summary>
      /// Maps the format to flags first and throws on unknown values before touching any style, so
      /// a bad argument leaves the control unchanged.
      /// </summary>
      public void setFormat(int i) {
         bool longFormat = false;
         bool shortFormat = false;
         bool timeFormat = false;
         bool customFormatRequested = false;
         if (i == DateTimePickerFormat.LONG) {
            longFormat = true;
         } else if (i == DateTimePickerFormat.SHORT) {
            shortFormat = true;
         } else if (i == DateTimePickerFormat.TIME) {
            timeFormat = true;
         } else if (i == DateTimePickerFormat.CUSTOM) {
            customFormatRequested = true;
         } else {
            throw new WFCInvalidEnumException("format", i, java.lang.Class.FromType(typeof(DateTimePickerFormat)));
         }
         // Each format clears the others' bits: LONG sets only the long bit, TIME only the time
         // bit, and SHORT and CUSTOM clear both.
         setLongDateFormat(longFormat);
         setShortDateFormat(shortFormat);
         setTimeFormat(timeFormat);
         // CUSTOM reapplies the stored string. Other formats send a null format string so the
         // control goes back to its built-in display, and clear customFormatDisplayed.
         if (customFormatRequested) {
            setCustomFormat(customFormat);
         } else {
            if (getHandleCreated()) {
               SendMessageA(getHandle(), DTM_SETFORMAT, 0, null);
            }
            customFormatDisplayed = false;
         }
      }

      private bool getLongDateFormat() {
         return (style & DTS_LONGDATEFORMAT) != 0;
      }

      private void setLongDateFormat(bool flag) {
         setStyleBit(flag, DTS_LONGDATEFORMAT);
      }

      /// <summary>
      /// setRange runs only when the bound really changes under compareMaxTimes.
      /// </summary>
      public void setMaxDate(Time time) {
         if (compareMaxTimes(max, time) != 0) {
            max = time;
            setRange();
         }
      }

      public void setMinDate(Time time) {
         if (compareMinTimes(min, time) != 0) {
            min = time;
            setRange();
         }
      }

      /// <summary>
      /// Sends both bounds every time, using the MIN_DATE_TICKS or MAX_DATE_TICKS fallback for a
      /// null field, so clearing one bound widens the range at once.
      /// </summary>
      private void setRange() {
         int rangeMemory = 0;
         try {
            if (getHandleCreated()) {
               int flags = 0;
               Time minTime = new Time(MIN_DATE_TICKS);
               Time maxTime = new Time(MAX_DATE_TICKS);
               // Unmanaged buffer sized to the two-SYSTEMTIME layout; it is filled by
               // Marshal.StructureToPtr and passed by address in the message.
               rangeMemory = com.ms.dll.DllLib.allocHGlobal(Marshal.SizeOf(typeof(SYSTEMTIMEARRAY)));
               SYSTEMTIMEARRAY range = new SYSTEMTIMEARRAY();
               if (min != null) {
                  minTime = min;
               }
               // The min flag is set even when min is null, because the fallback bound is sent in
               // its place.
               flags |= GDTR_MIN;
               com.ms.win32.SYSTEMTIME systemTime = minTime.toSystemTime();
               range.wYear1 = systemTime.wYear;
               range.wMonth1 = systemTime.wMonth;
               range.wDayOfWeek1 = systemTime.wDayOfWeek;
               range.wDay1 = systemTime.wDay;
               range.wHour1 = systemTime.wHour;
               range.wMinute1 = systemTime.wMinute;
               range.wSecond1 = systemTime.wSecond;
               range.wMilliseconds1 = systemTime.wMilliseconds;
               if (max != null) {
                  maxTime = max;
               }
               flags |= GDTR_MAX;
               systemTime = maxTime.toSystemTime();
               range.wYear2 = systemTime.wYear;
               range.wMonth2 = systemTime.wMonth;
               range.wDayOfWeek2 = systemTime.wDayOfWeek;
               range.wDay2 = systemTime.wDay;
               range.wHour2 = systemTime.wHour;
               range.wMinute2 = systemTime.wMinute;
               range.wSecond2 = systemTime.wSecond;
               range.wMilliseconds2 = systemTime.wMilliseconds;
               // Copies the managed struct into the global buffer (the address that DllLib's pointer
               // stands for). fDeleteOld is false because the buffer holds no data yet.
               Marshal.StructureToPtr(range, com.ms.dll.DllLib.toIntPtr(rangeMemory), false);
               sendMessage(DTM_SETRANGE, flags, rangeMemory);
            }
         } finally {
            // Frees the buffer whether or not the send succeeded; rangeMemory stays 0 when no
            // handle existed.
            com.ms.dll.DllLib.freeHGlobal(rangeMemory);
         }
      }

      /// <summary>
      /// Toggling show-none goes through setStyleBit's rebuild branch, since the bit is neither the
      /// long nor the time bit.
      /// </summary>
      public void setShowNone(bool flag) {
         setStyleBit(flag, DTS_SHOWNONE);
      }

      public void setShowUpDown(bool flag) {
         if (getShowUpDown() != flag) {
            setStyleBit(flag, DTS_UPDOWN);
         }
      }

      private void setShortDateFormat(bool flag) {
      }

      /// <summary>
      /// Does nothing unless the bit actually changes. Without a handle only the field changes, and
      /// getCreateParams applies it later.
      /// </summary>
      private void setStyleBit(bool flag, int i) {
         if (((style & i) != 0) != flag) {
            if (flag) {
               style |= i;
            } else {
               style &= ~i;
            }
            if (getHandleCreated()) {
               // The long-date and time bits can be updated in place; any other bit recreates the
               // window, then reapplies the current format and repaints it.
               if ((i & DTS_LONGDATEFORMAT) != 0 || (i & TIMEFORMAT_NOUPDOWN) != 0) {
                  updateStyles();
               } else {
                  recreateHandle();
                  setFormat(getFormat());
                  invalidate();
                  update();
               }
            }
         }
      }

      /// <summary>
      /// An empty or null string clears the value through setValue(null); other text is parsed by
      /// the Time(String) constructor.
      /// </summary>
      public override void setText(String s) {
         if (s != null && !s.Equals("")) {
            setValue(new Time(s));
         } else {
            setValue(null);
         }
      }

      private bool getTimeFormat() {
         return (style & TIMEFORMAT_NOUPDOWN) != 0;
      }

      private void setTimeFormat(bool flag) {
         setStyleBit(flag, TIMEFORMAT_NOUPDOWN);
      }

      /// <summary>
      /// Values out of range are dropped silently with no event. Example: with min set to a later
      /// day, setValue of an earlier day returns at the min check and value keeps its old contents.
      /// </summary>
      public void setValue(Time time) {
         // Without show-none there is no empty state, so null becomes a new Time.
         if (time == null && !getShowNone()) {
            time = new Time();
         }
         // A null time always passes this check, so clearing the value resends GDT_NONE and raises
         // the events even if it was already clear.
         if (compareTimes(value, time) != 0 || time == null) {
            if (time != null) {
               if (min != null && time.compareTo(min) == -1) {
                  return;
               }
               if (max != null && time.compareTo(max) == 1) {
                  return;
               }
            }
            value = time;
            // validTime is cleared here and set again only by a DTN_DATETIMECHANGE notification
            // that carries a date.
            if (time == null) {
               validTime = false;
            }
            // With no handle, only the field is updated; createHandle sends it later.
            if (getHandleCreated()) {
               int systemTimeFlag = GDT_NONE;
               com.ms.win32.SYSTEMTIME systemTime = null;
               if (time != null) {
                  systemTimeFlag = GDT_VALID;
                  systemTime = time.toSystemTime();
               }
               sendMessage(DTM_SETSYSTEMTIME, systemTimeFlag, systemTime);
            }
            // valueChanged is raised before textChanged, the same order wmDateTimeChange uses.
            onValueChanged(Event.EMPTY);
            onTextChanged(Event.EMPTY);
         }
      }

      /// <summary>
      /// The format is saved only when it differs from the starting LONG or a custom string exists.
      /// </summary>
      public virtual bool shouldPersistFormat() {
         return getFormat() != DateTimePickerFormat.LONG || customFormat != null;
      }

      public virtual bool shouldPersistMaxDate() {
         return max != null;
      }

      public virtual bool shouldPersistMinDate() {
         return min != null;
      }

      /// <summary>
      /// A null value is not saved, so loading gives the default that getValue returns.
      /// </summary>
      public virtual bool shouldPersistValue() {
         return value != null;
      }

      /// <summary>
      /// Only with the up-down style: finds the last child window of the control and forces it to
      /// repaint at once.
      /// </summary>
      private void updateUpDown() {
         if (getShowUpDown()) {
            EnumChildren enumChildren = new EnumChildren();
            // Holds a reference to the callback object while native code calls it; freed as soon
            // as the enumeration returns.
            int root = com.ms.dll.Root.alloc(enumChildren);
            EnumChildWindows(getHandle(), com.ms.dll.DllLib.addrOf(root), 0);
            com.ms.dll.Root.free(root);
            if (enumChildren.hwndFound != 0) {
               com.ms.wfc.win32.Windows.InvalidateRect(enumChildren.hwndFound, null, true);
               com.ms.wfc.win32.Windows.UpdateWindow(enumChildren.hwndFound);
            }
         }
      }

      public override String ToString() {
         return base.ToString() + ", value: " + getValue();
      }

      /// <summary>
      /// Notifications are decoded before the base class sees the message. Window moves are passed
      /// to the base first, then the up-down child is repainted.
      /// </summary>
      public override void wndProc(Message message) {
         switch (message.msg) {
            case WM_REFLECT_NOTIFY:
               wmReflectCommand(message);
               base.wndProc(message);
               break;
            case WM_WINDOWPOSCHANGED:
               base.wndProc(message);
               updateUpDown();
               break;
            default:
               base.wndProc(message);
               break;
         }
      }

      private void wmCloseUp(Message message) {
         onCloseUp(Event.EMPTY);
      }

      /// <summary>
      /// Rebuilds value and validTime from the notification: a GDT_NONE flag leaves value null and
      /// validTime false, anything else stores the reported date.
      /// </summary>
      private void wmDateTimeChange(Message message) {
         com.ms.win32.NMDATETIMECHANGE change = (com.ms.win32.NMDATETIMECHANGE)com.ms.dll.DllLib.ptrToStruct(java.lang.Class.FromType(typeof(com.ms.win32.NMDATETIMECHANGE)), message.lParam);
         value = null;
         validTime = false;
         if (change.dwFlags != GDT_NONE) {
            value = new Time(change.st);
            validTime = true;
         }
         onValueChanged(Event.EMPTY);
         onTextChanged(Event.EMPTY);
      }

      private void wmDropDown(Message message) {
         onDropDown(Event.EMPTY);
      }

      /// <summary>
      /// Reads the format request from lParam, lets handlers fill the display text, then copies the
      /// changed fields back so the control shows that text.
      /// </summary>
      private void wmFormat(Message message) {
         com.ms.win32.NMDATETIMEFORMAT nmFormat = (com.ms.win32.NMDATETIMEFORMAT)com.ms.dll.DllLib.ptrToStruct(java.lang.Class.FromType(typeof(com.ms.win32.NMDATETIMEFORMAT)), message.lParam);
         DateTimeFormatEvent formatEvent = new DateTimeFormatEvent(nmFormat.pszFormat, new Time(nmFormat.st), nmFormat.pszDisplay);
         onFormat(formatEvent);
         nmFormat.pszDisplay = formatEvent.display;
         com.ms.dll.DllLib.propagateStructFields(nmFormat, false);
      }

      /// <summary>
      /// Handlers may change maxSize; it is converted back to a SIZE and copied into the native
      /// structure so the control can reserve that width.
      /// </summary>
      private void wmFormatQuery(Message message) {
         com.ms.win32.NMDATETIMEFORMATQUERY nmQuery = (com.ms.win32.NMDATETIMEFORMATQUERY)com.ms.dll.DllLib.ptrToStruct(java.lang.Class.FromType(typeof(com.ms.win32.NMDATETIMEFORMATQUERY)), message.lParam);
         DateTimeFormatQueryEvent queryEvent = new DateTimeFormatQueryEvent(nmQuery.pszFormat, new Point(nmQuery.szMax));
         onFormatQuery(queryEvent);
         nmQuery.szMax = queryEvent.maxSize.toSIZE();
         com.ms.dll.DllLib.propagateStructFields(nmQuery, false);
      }

      /// <summary>
      /// Handles only notifications whose header window is this control; other codes are ignored.
      /// </summary>
      private void wmReflectCommand(Message message) {
         if (message.hWnd == getHandle()) {
            com.ms.win32.NMHDR nmhdr = (com.ms.win32.NMHDR)com.ms.dll.DllLib.ptrToStruct(java.lang.Class.FromType(typeof(com.ms.win32.NMHDR)), message.lParam);
            switch (nmhdr.code) {
               case DTN_CLOSEUP:
                  wmCloseUp(message);
                  break;
               case DTN_DATETIMECHANGE:
                  wmDateTimeChange(message);
                  break;
               case DTN_DROPDOWN:
                  wmDropDown(message);
                  break;
               case DTN_FORMATA:
               case DTN_FORMATW:
                  wmFormat(message);
                  break;
               case DTN_FORMATQUERYA:
               case DTN_FORMATQUERYW:
                  wmFormatQuery(message);
                  break;
               case DTN_USERSTRINGA:
               case DTN_USERSTRINGW:
                  wmUserString(message);
                  break;
               case DTN_WMKEYDOWNA:
               case DTN_WMKEYDOWNW:
                  wmWMKeyDown(message);
                  break;
            }
         }
      }

      /// <summary>
      /// A user-typed string is offered to handlers along with the parsed date, or null if the
      /// control reported none. A null time in the event is sent back as GDT_NONE, otherwise as
      /// GDT_VALID with that date.
      /// </summary>
      private void wmUserString(Message message) {
         com.ms.win32.NMDATETIMESTRING nmString = (com.ms.win32.NMDATETIMESTRING)com.ms.dll.DllLib.ptrToStruct(java.lang.Class.FromType(typeof(com.ms.win32.NMDATETIMESTRING)), message.lParam);
         Time time = null;
         if (nmString.dwFlags != GDT_NONE) {
            time = new Time(nmString.st);
         }
         DateTimeUserStringEvent userStringEvent = new DateTimeUserStringEvent(nmString.pszUserString, time);
         onUserString(userStringEvent);
         if (userStringEvent.time != null) {
            nmString.dwFlags = GDT_VALID;
            nmString.st = userStringEvent.time.toSystemTime();
         } else {
            nmString.dwFlags = GDT_NONE;
         }
         com.ms.dll.DllLib.propagateStructFields(nmString, false);
      }

      /// <summary>
      /// Key presses in a callback field are raised with the current date; a non-null time set by a
      /// handler replaces the date written back to the control.
      /// </summary>
      private void wmWMKeyDown(Message message) {
         com.ms.win32.NMDATETIMEWMKEYDOWN nmKeyDown = (com.ms.win32.NMDATETIMEWMKEYDOWN)com.ms.dll.DllLib.ptrToStruct(java.lang.Class.FromType(typeof(com.ms.win32.NMDATETIMEWMKEYDOWN)), message.lParam);
         DateTimeWmKeyDownEvent keyDownEvent = new DateTimeWmKeyDownEvent(nmKeyDown.nVirtKey, nmKeyDown.pszFormat, new Time(nmKeyDown.st));
         onWmKeyDown(keyDownEvent);
         if (keyDownEvent.time != null) {
            nmKeyDown.st = keyDownEvent.time.toSystemTime();
         }
         com.ms.dll.DllLib.propagateStructFields(nmKeyDown, false);
      }

      /// <summary>
      /// Fired through the setting-change handler registered in the constructor; reapplies all
      /// calendar colours, which is a no-op without a handle.
      /// </summary>
      private void onSysColorChange(Object obj, Event @event) {
         setAllControlColors();
      }

   }
}
