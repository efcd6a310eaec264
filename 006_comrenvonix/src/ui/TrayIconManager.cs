/*
 * Puts an application icon in the Windows notification area and reacts to clicks on it. The
 * manager creates a hidden host form on enable(true) and closes and disposes it on enable(false);
 * icon calls are forwarded only while the host exists and are ignored otherwise. The host owns a
 * TrayIcon that wraps the Shell_NotifyIcon data, plus a 200 ms timer that cycles through the icons
 * when more than one is set. The host's window procedure turns tray callbacks into left- and
 * right-click handlers, restores the icon when the taskbar is recreated, and passes other messages
 * to callbacks registered with addMessageFilter.
 */
namespace com.renvonix.ui
{
using System;


using com.fenvovio.jgl;
public sealed partial class TrayIconManager
{
	public void  addMessageFilter(int message, UnaryFunction callback)
{
		// Callbacks are keyed by message id and are run from the host's window procedure with the
		// Message, so they fire only while the tray is enabled.
		messageFilterMap.put(new java.lang.Integer(message), callback);
	}

	public void  enable(bool enable)
{
		// Repeating a call with the same flag does nothing; disabling closes the form, whose
		// dispose also stops the timer and deletes the icon.
		if (enable && host==null)
			host = new TrayIconHost(this);
		else if (!(enable) && host!=null)
{
			host.close();
			host.dispose();
			host = null;
		}
	}

	public TrayIconHost getTrayIconHost()
{
		return host;
	}

	public bool  isEnabled()
{
		return host!=null;
	}

	public void  removeIcon()
{
		if (host!=null)
			host.removeIcon();
	}

	/// <summary>
	/// Read at click time: the first adapter's command runs on a left click, and all the adapters
	/// form the right-click menu.
	/// </summary>
	public void  setMenuCommandAdapters(MenuCommandAdapter[] commandAdapters)
{
		this.commandAdapters = commandAdapters;
	}

	/// <summary>
	/// Ignored while disabled; a newly created host starts with no icon, so the icon must be set
	/// again after enable(true).
	/// </summary>
	public void  setTrayIcon(com.ms.wfc.ui.Icon icon, String tipText)
{
		if (host!=null)
			host.setTrayIcon(icon, tipText);
	}

	public void  setTrayIcon(com.ms.wfc.ui.Icon[] icons, String tipText)
{
		if (host!=null)
			host.setTrayIcon(icons, tipText);
	}
	public TrayIconManager()
{
		messageFilterMap = new HashMap();
	}

	private readonly HashMap messageFilterMap;

	private TrayIconHost host;

	private MenuCommandAdapter[] commandAdapters;
	[com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaFlags(34)]
	public partial class TrayIconHost : StandardForm
	{
		private readonly TrayIconManager _enclosing;

		private com.ms.wfc.ui.Icon[] currentIcons;

		private int currentIconIndex;

		private String currentTipText;

		private readonly int taskbarCreatedMessage;

		private readonly TrayIcon trayIcon;

		private readonly com.ms.wfc.app.Timer timer;

		public TrayIconHost(TrayIconManager _enclosing)
{
			this._enclosing = _enclosing;
			currentIcons = null;
			currentIconIndex = -1;
			// Explorer broadcasts this registered message when the taskbar is recreated, and
			// defWndProc uses it to add the icon again.
			taskbarCreatedMessage = com.ms.win32.User32.RegisterWindowMessage("TaskbarCreated");
			setBorderStyle(com.ms.wfc.ui.BorderStyle.NONE);
			// An off-screen, zero-size, borderless form with no taskbar entry serves only as the
			// message window for the tray.
			setLocation(new com.ms.wfc.ui.Point(10000, 10000));
			setSize(new com.ms.wfc.ui.Point(0, 0));
			setControlBox(false);
			setMaximizeBox(false);
			setMinimizeBox(false);
			setShowInTaskbar(false);
			// The handle must exist before TrayIcon is built, since TrayIcon stores it as the
			// callback window.
			createControl();

			trayIcon = new TrayIcon(this);
			timer = new com.ms.wfc.app.Timer();
			timer.addOnTimer(new com.ms.wfc.core.EventHandler(this, "onTimer"));
			// The timer stays off until setTrayIcon passes more than one icon.
			timer.setInterval(200);

			trayIcon.setLeftButtonDownEventHandler(new com.ms.wfc.core.EventHandler(this, "onLeftButtonDown"));
			trayIcon.setRightButtonUpEventHandler(new com.ms.wfc.core.EventHandler(this, "onRightButtonUp"));
		}
		public override void dispose()
{
			timer.dispose();
			trayIcon.removeIcon();
			base.dispose();
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  removeIcon()
{
			trayIcon.removeIcon();
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  setTrayIcon(com.ms.wfc.ui.Icon icon, String tipText)
{
			com.ms.wfc.ui.Icon[] icons = new com.ms.wfc.ui.Icon[1];
			icons[0] = icon;
			setTrayIcon(icons, tipText);
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  setTrayIcon(com.ms.wfc.ui.Icon[] icons, String tipText)
{
			// The index is not reset, so onTimer continues from the previous frame, or restarts at
			// 0 if the index lies beyond the new array.
			currentIcons = icons;
			currentTipText = tipText;
			timer.setEnabled(icons != null && icons.Length > 1);
			// Shows the first or next icon at once instead of waiting for a tick; a null or empty
			// array removes an icon that is shown.
			onTimer(null, null);
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  defWndProc(com.ms.wfc.app.Message message)
		{
			// trayIcon is still null while createControl runs in the constructor, so early
			// messages go straight to the base.
			if (trayIcon!=null)
{
				// Tray callbacks and the taskbar-created message are consumed here and never reach
				// the base procedure.
				if (message.msg==trayIcon.messageId)
{
					trayIcon.processMessage(message);
					return;
				}
				else if (message.msg==taskbarCreatedMessage)
{
					// With the index at -1, onTimer shows icon 0, and if NIM_MODIFY fails, setIcon
					// falls back to NIM_ADD.
					currentIconIndex = -1;
					onTimer(null, null);
					return;
				}
				try
				{
					// A filter callback observes the message but does not consume it:
					// base.defWndProc still runs, and exceptions are discarded so message handling
					// continues.
					UnaryFunction
							callback = (UnaryFunction)(this._enclosing.messageFilterMap.get(new java.lang.Integer(message.msg)));
					if (callback!=null)
						callback.execute(message);
				}
				catch (Exception e)
{
					com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				}
			}
			base.defWndProc(message);
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  onDestroyHandle(com.ms.wfc.core.Event event_4)
{
			trayIcon.removeIcon();
			base.onDestroyHandle(event_4);
		}
		private void  onLeftButtonDown(object sender, com.ms.wfc.core.Event event_5)
{
			try
			{
				//LogWindow and LogLevel Enabling
				if ((com.ms.win32.User32.GetKeyState(com.ms.win32.User32.VK_CONTROL) & 32768) != 0)
{
					if ((com.ms.win32.User32.GetKeyState(com.ms.win32.User32.VK_A) & 32768) != 0)
{
						com.renvonix.utils.Configurator.getSingleton().addRuntimeProperty("LogWindow", "enabled");
						com.renvonix.utils.ApplicationContext.getSingleton().setLogLevel(com.renvonix.logging.LogLevel.ERROR);
					}
					else if ((com.ms.win32.User32.GetKeyState(com.ms.win32.User32.VK_T) & 32768) != 0)
{
						com.renvonix.utils.Configurator.getSingleton().addRuntimeProperty("LogWindow", "enabled");
						com.renvonix.utils.ApplicationContext.getSingleton().setLogLevel(com.renvonix.logging.LogLevel.WARNING);
					}
					else if ((com.ms.win32.User32.GetKeyState(com.ms.win32.User32.VK_D) & 32768) != 0)
{
						com.renvonix.utils.Configurator.getSingleton().addRuntimeProperty("LogWindow", "enabled");

						com.renvonix.utils.ApplicationContext.getSingleton().setLogLevel(com.renvonix.logging.LogLevel.LOG);
					}
					else if ((com.ms.win32.User32.GetKeyState(com.ms.win32.User32.VK_V) & 32768) != 0)
{
						com.renvonix.utils.Configurator.getSingleton().addRuntimeProperty("LogWindow", "enabled");

						com.renvonix.utils.ApplicationContext.getSingleton().setLogLevel(com.renvonix.logging.LogLevel.VERBOSE);
					}
					else if ((com.ms.win32.User32.GetKeyState(com.ms.win32.User32.VK_X) & 32768) != 0)
{
						com.renvonix.utils.Configurator.getSingleton().addRuntimeProperty("LogWindow", "disabled");
						com.renvonix.utils.ApplicationContext.getSingleton().setLogLevel(com.renvonix.logging.LogLevel.ERROR);
					}
					else if ((com.ms.win32.User32.GetKeyState(com.ms.win32.User32.VK_L) & 32768) != 0)
{
						LoggingControlPage loggingControlPage = new LoggingControlPage();
						StandardDialog d = new StandardDialog(null, loggingControlPage, StandardDialog.CLOSE);
						d.setOKButtonText(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_CLOSE_1"));
						d.showDialog();
					}
				}
			}
			catch (Exception e)
{
				com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
			}

			// Runs after any key handling, so a Ctrl-click also executes the first command.
			if(_enclosing.commandAdapters!=null && _enclosing.commandAdapters.Length>0)
			{
				_enclosing.commandAdapters[0].getCommand().execute();
			}


		}
		private void  onRightButtonUp(object sender, com.ms.wfc.core.Event event_6)
{
			// Skipped while application windows are disabled or when no adapters are set.
			if(!StandardForm.areApplicationWindowsDisabled() && _enclosing.commandAdapters!=null && _enclosing.commandAdapters.Length>0)
{
				// Making the host the foreground window before the popup, and posting WM_NULL
				// after it, lets the menu close when the user clicks elsewhere.
				com.ms.win32.User32.SetForegroundWindow(_enclosing.host.getHandle());
				new PopupMenu(_enclosing.commandAdapters).showAtCursor(this, PopupMenu.BOTTOMALIGN);
				com.ms.win32.User32.PostMessage(_enclosing.host.getHandle(), com.ms.win32.User32.WM_NULL, 0, 0);
			}
		}
		private void  onTimer(object sender, com.ms.wfc.core.Event event_7)
{
			if (currentIcons!=null && currentIcons.Length > 0)
{
				// Steps through the frames: with three icons the index goes 0, 1, 2, 0; an index
				// of -1 or one out of range restarts at 0, and a single icon stays at 0.
				if (currentIconIndex==-1 || currentIconIndex >= currentIcons.Length)
					currentIconIndex = 0;
				else if (currentIcons.Length > 1)
				{
					if (++currentIconIndex == currentIcons.Length)
						currentIconIndex = 0;
				}
				// setIcon failures are discarded so that later ticks still run.
				try
				{
					trayIcon.setIcon(currentIcons[currentIconIndex], currentTipText);
				}
				catch (Exception e)
{
					com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				}
			}
			else if (currentIconIndex!=-1)
{
				currentIconIndex = -1;
				trayIcon.removeIcon();
			}
		}
	}
	[com.ms.vjsharp.cor.JavaFlags(58)]
	private sealed partial class TrayIcon
	{
		[com.ms.vjsharp.cor.JavaFlags(0)]
		private readonly com.ms.win32.NOTIFYICONDATA iconData;

		/// <summary>The window message that the tray sends to the host window for this icon.</summary>
		public readonly int messageId;

		private com.ms.wfc.core.EventHandler leftButtonDownEventHandler;

		private com.ms.wfc.core.EventHandler rightButtonUpEventHandler;

		public TrayIcon(com.ms.wfc.ui.Control parentControl)
{
			iconData = new com.ms.win32.NOTIFYICONDATA();
			// RegisterWindowMessage returns the same id for equal strings, so the id depends on
			// the host's string form.
			messageId = com.ms.win32.User32.RegisterWindowMessage(parentControl.ToString());
			iconData.uFlags = com.ms.win32.Shell32.NIF_ICON | com.ms.win32.Shell32.NIF_MESSAGE | com.ms.win32.Shell32.NIF_TIP;
			iconData.uCallbackMessage = messageId;
			iconData.hWnd = parentControl.getHandle();
			iconData.uID = com.ms.win32.User32.IDI_APPLICATION;
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void  processMessage(com.ms.wfc.app.Message message)
{
			// For tray callbacks, lParam carries the mouse message; a double click is treated as
			// another left press, and other mouse messages are ignored.
			switch (message.lParam)
			{
				case com.ms.win32.User32.WM_LBUTTONDOWN:
				case com.ms.win32.User32.WM_LBUTTONDBLCLK:
					if (leftButtonDownEventHandler != null)
						leftButtonDownEventHandler.invoke(this, com.ms.wfc.core.Event.EMPTY);
					break;
				case com.ms.win32.User32.WM_RBUTTONUP:
					if (rightButtonUpEventHandler != null)
						rightButtonUpEventHandler.invoke(this, com.ms.wfc.core.Event.EMPTY);
					break;
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void  removeIcon()
{
			// Also called from dispose and onDestroyHandle; the result is not checked.
			com.ms.win32.Shell32.Shell_NotifyIcon(com.ms.win32.Shell32.NIM_DELETE, iconData);
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void  setIcon(com.ms.wfc.ui.Icon icon, String tipText)
{
			iconData.szTip = tipText;
			iconData.hIcon = icon.getHandle();
			// Modify fails while the icon is not yet in the tray, so in that case the icon is
			// added instead.
			if (!(com.ms.win32.Shell32.Shell_NotifyIcon(com.ms.win32.Shell32.NIM_MODIFY, iconData)))
				com.ms.win32.Shell32.Shell_NotifyIcon(com.ms.win32.Shell32.NIM_ADD, iconData);
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void  setLeftButtonDownEventHandler(com.ms.wfc.core.EventHandler eventHandler)
{
			leftButtonDownEventHandler = eventHandler;
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void  setRightButtonUpEventHandler(com.ms.wfc.core.EventHandler eventHandler)
{
			rightButtonUpEventHandler = eventHandler;
		}
	}
}
}
