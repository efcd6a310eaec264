/*
 * The constructor shows a 1×1 window far off screen so that it exists to receive messages.
 * defWndProc reads the HHN_NOTIFY behind each WM_NOTIFY from control 4242 and acts only on
 * navigation-complete codes.
 */
using System;
using com.ms.vjsharp;

namespace com.renvonix.tutorial.ui
{	
	using com.renvonix.ui;
	using com.ms.dll;
	using com.ms.wfc.app;
	using com.ms.wfc.ui;
	using URLDecoder = com.renvonix.net.URLDecoder;
	
	/// <summary>Hidden, off-screen window that receives the navigation notifications of the HTML Help
	/// control and forwards tutorial commands found in the visited URL to the browser.
	/// </summary>
	public class HelpWindowOwner : Form, INonLocalizable
	{
		private StandardBrowser browser;
		
		public HelpWindowOwner(StandardBrowser browser)
		{
			this.browser = browser;
			
			setShowInTaskbar(false);
			setStartPosition(FormStartPosition.MANUAL);

			setLocation(10000, 10000);
			setSize(1, 1);
			setVisible(true);
		}
		
		public override void  defWndProc(Message message)
		{
			const int WM_NOTIFY = 0x004E;
			const int helpControlId = 4242;

			switch (message.msg)
			{
				
				case WM_NOTIFY: 
					// Notifications from control 4242 are handled here and never reach
					// base.defWndProc; all other messages do.
					if (message.wParam == helpControlId)
					{
						HHN_NOTIFY nmhdr = (HHN_NOTIFY) DllLib.ptrToStruct(java.lang.Class.FromType(typeof(HHN_NOTIFY)), message.lParam);
						if (nmhdr.hdr.code == HTMLHelpContext.HHN_NAVCOMPLETE)
						{
							// The URL is decoded before the search, so an escaped marker is still
							// found.
							String url = URLDecoder.decode(DllLib.ptrToStringAnsi(nmhdr.pszURL));
							if (url != null && url.Length > 0)
							{
								// The marker is matched on a lowercased copy, but the command is
								// cut from the decoded URL with its case kept:
								// "help.htm#Command_Open" gives "Open".
								int commandIndex = url.ToLower().IndexOf("#command_", StringComparison.Ordinal);
								if (commandIndex != - 1)
								{
									String command = url.Substring(commandIndex + "#command_".Length);
									browser.onTutorialCallback(command);
								}
							}
						}
					}
					else
						base.defWndProc(message);

					break;
				
				default: 
					base.defWndProc(message);
					break;
				
			}
		}
	}

}
