/*
 * Turns monitor updates into colored, timestamped lines in a list viewer. The list is given
 * MAX_LINES_IN_LOG_WINDOW as a limit. Each LogEvent becomes a LogListItem, drawn as a fixed-width
 * time column beside a word-wrapped message. Events whose type has the high bit set also update
 * the level that getLogLevel returns. A right click adds a separator line, and saveContentsInFile
 * hands over the list's log file.
 */
using System;
namespace com.renvonix.ui
{
	/// <version>  $Id$
	/// </version>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/ui/IMonitorViewer;")]
	public class LogViewer:StandardUserControl, IMonitorViewer
	{
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(33)]
		public class LogListItem:UserListItem
		{
			private const int TEXT_END_ELLIPSIS = 0x8000;
			private const int TEXT_WORD_BREAK = 0x10;
			
			private System.String message;
			private com.ms.wfc.ui.Color color;
			private java.util.Date timestamp;
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private LogViewer owner;
			public LogListItem(LogViewer owner, com.ms.wfc.ui.Color color, java.util.Date timestamp, System.String message)
			{
				this.owner = owner;
				this.color = color;
				this.timestamp = timestamp;
				this.message = message;
			}
			/// <summary>
			/// Builds an empty item for the list viewer's constructor.
			/// </summary>
			public LogListItem(LogViewer owner):this(owner, null, null, null)
			{
			}
			override public void  drawItem(com.ms.wfc.ui.Graphics graphics, com.ms.wfc.ui.Rectangle itemRect, com.ms.wfc.ui.Point cursorAt, com.fenvovio.jgl.HashMap properties, bool ignoreColor)
			{
				
				// The time column width is measured once per viewer and cached in owner.timeWidth.
				int timeWidth = getTimeWidth(graphics);
				System.String timeString = owner.formatter.format(timestamp);
				graphics.setBackColor(StyleSheet.getSingleton().getWindowColor());
				if (!ignoreColor)
				{
					// When ignoreColor is set, the text keeps whatever color the graphics already
					// has.
					graphics.setTextColor(color);
				}
				// The time is cut off with an ellipsis, and the message wraps in the width that is
				// left.
				graphics.drawString(timeString, itemRect.x, itemRect.y, timeWidth, itemRect.height, TEXT_END_ELLIPSIS);
				graphics.drawString(message, itemRect.x + timeWidth, itemRect.y, itemRect.width - timeWidth, itemRect.height, TEXT_WORD_BREAK);
			}
			override public int getVerticalUnitsRequired(com.ms.wfc.ui.Graphics graphics, int verticalScrollUnitHeight, int itemWidth, com.fenvovio.jgl.HashMap properties)
			{
				
				int timeWidth = getTimeWidth(graphics);
				com.ms.wfc.ui.Point stringSize = graphics.getTextSize(message, itemWidth - timeWidth, TEXT_WORD_BREAK);
				// Rounds up to whole scroll units. A 40-pixel-high message with 16-pixel units
				// needs (40 + 15) / 16 = 3 units.
				return (stringSize.y + verticalScrollUnitHeight - 1) / verticalScrollUnitHeight;
			}
			override public void  printItem(java.io.PrintWriter printWriter)
			{
				
				// Text output takes the time from TimeHelper, not from the owner's formatter that
				// is used on screen.
				com.ms.wfc.app.Time time = com.renvonix.utils.TimeHelper.dateToTime(this.timestamp);
				printWriter.print(time.ToString());
				printWriter.print(' ');
				printWriter.println(message);
			}
			private int getTimeWidth(com.ms.wfc.ui.Graphics graphics)
			{
				if (owner.timeWidth == 0)
				{
					// Measured from a sample string so every item shares one column width.
					owner.timeWidth = graphics.getTextSize("88:88.88  ").x;
				}
				return owner.timeWidth;
			}
		}

		private const int UPDATE_INTERVAL = 1000;
		
		private const int MAX_LINES_IN_LOG_WINDOW = 1000;
		
		private readonly UserListViewer logList;
		private int timeWidth;
		private java.text.SimpleDateFormat formatter;

		private int logLevel;
		public LogViewer():base()
		{
			logList = new UserListViewer(true, MAX_LINES_IN_LOG_WINDOW, new LogListItem(this));
			// The date pattern comes from a localized string, and the default time zone is applied
			// after it.
			formatter = new java.text.SimpleDateFormat(com.renvonix.executive.locale.LString.getLocalizedString("DLG_LogViewer_1417"));
			// Stays at advisory until an event with the level-change bit says otherwise.
			logLevel = com.renvonix.utils.ApplicationContext.LOG_LEVEL_ADVISORY;
			formatter.setTimeZone(java.util.TimeZone.getDefault());
			initForm();
		}
		
		//------------------------------------------
		// add addExtendedInfo to query for additional process information
		public virtual void  addExtendedQueryInfo(com.renvonix.utils.MonitorExtendedQueryInfo extended)
		{
		}
		
		//------------------------------------------
		// notify the monitor permits the class to 
		// save the monitor members for later datatreemonitor or process query.
		public virtual void  noteMonitor(com.renvonix.utils.IApplicationMonitor monitor)
		{
		}
		
		//------------------------------------------
		// update with monitored information
		public virtual void  update(com.renvonix.utils.MonitorUpdate monitorUpdate)
		{
			
			System.Object logObject = monitorUpdate.getData("LogMonitor");
			// Data that is missing or is not a jgl Array is ignored, and nothing is added.
			if (logObject is com.fenvovio.jgl.Array)
			{
				// new log array
				com.fenvovio.jgl.Array logArray = (com.fenvovio.jgl.Array) logObject;
				for (int logIndex = 0; logIndex < logArray.size(); logIndex++)
				{
					com.renvonix.utils.LogEvent logEvent = (com.renvonix.utils.LogEvent) logArray.at(logIndex);
					int eventType = logEvent.type;
					bool logLevelChange = false;
					// The high bit marks a level change and is cleared so the switch sees the
					// plain type. For example, 0x80000004 becomes 4, which is shown in blue and
					// sets the level to trace.
					if ((eventType & unchecked((int) (0x80000000))) != 0)
					{
						logLevelChange = true;
						eventType &= unchecked(0x7FFFFFFF);
					}
					com.ms.wfc.ui.Color color = com.ms.wfc.ui.Color.BLACK;
					LogViewer.LogListItem newItem;
					
					// Types 1, 2, 4 and 32 choose a color and, when flagged, a level. The extended
					// types choose a color only. Any other type stays black.
					switch (eventType)
					{
						
						case 2: 
							color = com.ms.wfc.ui.Color.MAGENTA;
							if (logLevelChange)
							{
								logLevel = com.renvonix.utils.ApplicationContext.LOG_LEVEL_ADVISORY;
							}
							break;
						
						case 4: 
							color = com.ms.wfc.ui.Color.BLUE;
							if (logLevelChange)
							{
								logLevel = com.renvonix.utils.ApplicationContext.LOG_LEVEL_TRACE;
							}
							break;
						
						case 1: 
							color = com.ms.wfc.ui.Color.RED;
							if (logLevelChange)
							{
								logLevel = com.renvonix.utils.ApplicationContext.LOG_LEVEL_DEBUG;
							}
							break;
						
						case 32: 
							color = com.ms.wfc.ui.Color.BLACK;
							if (logLevelChange)
							{
								logLevel = com.renvonix.utils.ApplicationContext.LOG_LEVEL_VERBOSE;
							}
							break;
						
						case com.renvonix.utils.LogEvent.REPLICATION: 
							color = new com.ms.wfc.ui.Color(0, 144, 0);
							break;
						
						case com.renvonix.utils.LogEvent.REPOSITORY: 
							color = com.ms.wfc.ui.Color.PURPLE;
							break;
						
						case com.renvonix.utils.LogEvent.PROFILING: 
							color = new com.ms.wfc.ui.Color(0, 0, 128);
							break;
						}
					// Every event in the array is added, including level-change events.
					newItem = new LogViewer.LogListItem(this, color, logEvent.timestamp, logEvent.message);
					logList.addItem(newItem);
				}
			}
		}
		
		virtual public int getLogLevel()
		{
			return this.logLevel;
		}
		
		virtual public java.io.File saveContentsInFile()
		{
			return logList.getLogFile();
		}
		
		private void  initForm()
		{
			setSize(new com.ms.wfc.ui.Point(420, 306));
			setText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_LOGVIEWER"));
			setBorderStyle(com.ms.wfc.ui.BorderStyle.FIXED_SINGLE);
			logList.setDock(com.ms.wfc.ui.ControlDock.FILL);
			logList.setSize(new com.ms.wfc.ui.Point(420, 303));
			logList.setTabIndex(0);
			logList.setText("");
			logList.addOnMouseDown(new com.ms.wfc.ui.MouseEventHandler(this, "onMouseDown"));
			this.setNewControls(new com.ms.wfc.ui.Control[] { logList });
		}
		
		private void  onMouseDown(System.Object sender, com.ms.wfc.ui.MouseEvent event_Renamed)
		{
			if (event_Renamed.button == com.ms.wfc.ui.MouseButton.RIGHT)
			{
				// Adds a dark gray separator stamped with the current time.
				logList.addItem(new LogViewer.LogListItem(this, com.ms.wfc.ui.Color.DARKGRAY, new java.util.Date(), "================================================================================"));
			}
		}
	}
}
