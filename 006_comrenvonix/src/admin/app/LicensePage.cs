/*
 * Shows the current license's status and collects a replacement key typed into five fixed-width
 * fields joined by dashes, as a page inside a StandardDialog. The constructor builds the controls
 * in initForm and then lays them out and fills the status text in updateControls, which depends on
 * the sizes initForm computes. Each text change runs onKeyChanged, which moves focus to the next
 * field and asks the dialog to re-check canEnableOk. A 500 ms timer polls the clipboard so the
 * paste button is enabled only while a parseable key is available. processOk validates the entered
 * key, then stores it for getLicenseKey.
 */
using System;

using com.renvonix.utils;
using com.renvonix.executive;
using com.renvonix.executive.license;
using com.renvonix.executive.locale;
using com.renvonix.executive.locale.resources;
using com.renvonix.ui;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.win32;

using EventHandler = com.ms.wfc.core.EventHandler;
using StringBuffer = java.lang.StringBuffer;
using Character = java.lang.Character;
using Integer = java.lang.Integer;
using Long = java.lang.Long;
using StringTokenizer = java.util.StringTokenizer;

namespace com.renvonix.admin.app
{
	/// <summary>
	/// LicensePage.
	/// </summary>
	public class LicensePage : StandardPage, IDialogObserver, IStrings
	{
		/// <summary>
		/// Pixel margin used around the page and, when divided by 4 in integer math (giving 1), for
		/// the gap between the paste and clear buttons.
		/// </summary>
		private const int BORDER = 4;
		private const int SPACING = 2;
		/// <summary>
		/// These two values match the Win32 DrawText word-break flag and the MessageBox Yes result.
		/// </summary>
		private const int DT_WORDBREAK = 16;
		private const int IDYES = 6;

		private readonly FlatGroupBox statusGroup = new FlatGroupBox();
		private readonly FlatLabel statusLabel = new FlatLabel();
		private readonly FlatLabel licenseLabel = new FlatLabel();
		private readonly FlatEdit keyEdit0 = new FlatEdit();
		private readonly FlatEdit keyEdit1 = new FlatEdit();
		private readonly FlatEdit keyEdit2 = new FlatEdit();
		private readonly FlatEdit keyEdit3 = new FlatEdit();
		private readonly FlatEdit keyEdit4 = new FlatEdit();
		/// <summary>
		/// Lets the five key fields be handled by index; the code assumes exactly five fields and
		/// four dash labels, with dashLabels[i - 1] sitting before keyEdits[i].
		/// </summary>
		private readonly FlatEdit[] keyEdits;
		private readonly FlatLabel dashLabel0 = new FlatLabel();
		private readonly FlatLabel dashLabel1 = new FlatLabel();
		private readonly FlatLabel dashLabel2 = new FlatLabel();
		private readonly FlatLabel dashLabel3 = new FlatLabel();
		private readonly FlatLabel[] dashLabels;
		private readonly FlatButton clearButton = new FlatButton();
		private readonly FlatButton pasteButton = new FlatButton();

		private readonly LicenseKey initialLicenseKey;
		private readonly Timer pasteTimer = new Timer();
		/// <summary>
		/// Null until canEnableOk first runs, so onKeyChanged can only ask the dialog to re-check
		/// its Ok button after that call.
		/// </summary>
		private StandardDialog dialog = null;
		private EventHandler keyChangedEventHandler = null;
		private LicenseKey lastPreloadedKey = null;
		private bool dontShowAgain = false;

		/// <summary>
		/// Measured from the system fixed font in initForm and shared by every later layout
		/// calculation.
		/// </summary>
		private int charWidth;
		private int charHeight;
		private Point keyEditSize;
		private Point dashLabelSize;
		private int innerGroupWidth;
		private int groupWidth;
		/// <summary>
		/// Stays null until processOk accepts a key; getLicenseKey returns this value.
		/// </summary>
		private LicenseKey currentLicenseKey = null;
		private bool hasDontRemindAgainChanged = false;

		/// <summary>
		/// Holds the last clipboard string that parsed as a key; it is kept even after the
		/// clipboard stops holding a parseable key.
		/// </summary>
		private string pasteLicenseKey = null;

		/// <summary>
		/// Constructs the page and initializes it with the
		/// specified license key (which can be null).
		/// </summary>
		/// <param name="initialLicenseKey">initial license key</param>
		public LicensePage(LicenseKey initialLicenseKey)
		{
			// The arrays must be filled before initForm, which walks them by index.
			this.setLocalizationMode(1);

			this.keyEdits = new FlatEdit[]
			{
				keyEdit0, keyEdit1, keyEdit2, keyEdit3, keyEdit4
			};
			this.dashLabels = new FlatLabel[]
			{
				dashLabel0, dashLabel1, dashLabel2, dashLabel3
			};
			// Created before initForm because initForm attaches it to each key field.
			this.keyChangedEventHandler = new EventHandler(this.onKeyChanged);

			this.initialLicenseKey = initialLicenseKey;

			this.initForm();
			// Must follow initForm, since the layout uses the sizes and button widths computed
			// there.
			this.updateControls();

			// setup our paste key button
			pasteTimer.addOnTimer(new EventHandler(this.onPasteTimer));
			// Polls twice a second via onPasteTimer so the paste button tracks the clipboard
			// contents.
			pasteTimer.setInterval(500);
			pasteTimer.setEnabled(true);
		}

		public virtual bool canEnableOk(StandardDialog dialog)
		{
			// Keeps the dialog so onKeyChanged can trigger checkOk later; Ok is allowed only when
			// all five fields are complete.
			this.dialog = dialog;
			bool valid = (this.getLicenseKeyStringFromEdits() != null);
			return valid;
		}

		/// <summary>
		/// Called when the user presses the Ok button.
		/// </summary>
		/// <param name="dialog">the StandardDialog instance</param>
		public virtual bool processOk(StandardDialog dialog)
		{
			// Any parse failure, a null key or a key not valid now all land in the outer catch,
			// which shows one invalid-entry message and keeps the dialog open by returning false.
			LicenseKey licenseKey = null;
			string licenseKeyString;
			try
			{
				licenseKeyString = this.getLicenseKeyStringFromEdits();
				try
				{
					licenseKey = LicenseKey.fromKeyString(licenseKeyString);
				}
				catch (Exception e)
				{
					// don't log
				}
				if (licenseKey == null || licenseKey.isLicenseValidNow() == false)
				{
					throw new Exception();
				}
			}
			catch (Exception e)
			{
				MessageBox.show(com.renvonix.executive.locale.LString.getLocalizedString("DLG_LICENSE_KEY_INVALID_ENTRY"), this.getText(), MessageBox.OK | MessageBox.ICONINFORMATION);
				this.updateControls();
				return false;
			}

			// A version-restricted key is refused when this build is newer; for example, app 5.2
			// with key 5.1 is refused, while app 5.1 with key 5.1 or 5.3 passes.
			if (licenseKey.isRestrictedToVersion() == true)
			{
				ProductVersion prodVersion = new ProductVersion();
				int appMajorVersion = prodVersion.getMajorVersion();
				int appMinorVersion = prodVersion.getMinorVersion();
				int keyAppMajorVersion = licenseKey.getAppMajorVersion();
				int keyAppMinorVersion = licenseKey.getAppMinorVersion();

				if (appMajorVersion > keyAppMajorVersion || (appMajorVersion == keyAppMajorVersion && appMinorVersion > keyAppMinorVersion))
				{
					String usageNum = "" + appMajorVersion + "." + appMinorVersion;
					String appVersion = "" + keyAppMajorVersion + "." + keyAppMinorVersion;
					String usage = com.renvonix.executive.locale.LString.getLocalizedString("DLG_LICENSE_KEY_RESTRICTED", appVersion, usageNum);
					MessageBox.show(usage,
									this.getText(),
									MessageBox.OK | MessageBox.ICONINFORMATION);
					return false;
				}
			}

			long daysTillExpires = licenseKey.getDaysRemaining();
			// Keys with 14 or fewer days left need confirmation: 0 and 1 use their own messages,
			// and other values are formatted into the count message.
			if (daysTillExpires <= 14)
			{
				String msg = null;
				if (daysTillExpires == 0)
				{
					msg = com.renvonix.executive.locale.LString.getLocalizedString("DLG_LICENSE_KEY_EXPIRES_TODAY");
				}
				else if (daysTillExpires == 1)
				{
					msg = com.renvonix.executive.locale.LString.getLocalizedString("DLG_LICENSE_KEY_EXPIRES_TOMORROW");
				}
				else
				{
					msg = com.renvonix.executive.locale.LString.getLocalizedString("DLG_LICENSE_KEY_EXPIRES_ENTRY", new Long(daysTillExpires));
				}

				int choice = MessageBox.show(msg,
											 this.getText(),
											 MessageBox.YESNO |
											 MessageBox.ICONQUESTION);
				this.updateControls();
				// Comparison binds first, so any answer other than Yes keeps the dialog open.
				if (choice == IDYES == false)
				{
					return false;
				}
			}
			
			// The key is stored only after every check has passed, so getLicenseKey never returns
			// a rejected key.
			this.currentLicenseKey = licenseKey;
			MessageBox.show(com.renvonix.executive.locale.LString.getLocalizedString("DLG_LICENSE_KEY_RESTART_WARNING"),
							this.getText(),
							MessageBox.OK | MessageBox.ICONINFORMATION);
			return true;
		}

		public virtual void processCancel(StandardDialog dialog)
		{
		}

		/// <summary>
		/// The timer is disposed too, which stops the clipboard polling that would otherwise touch
		/// a disposed button.
		/// </summary>
		public override void dispose()
		{
			base.dispose();
			pasteTimer.dispose();
		}

		public virtual LicenseKey getLicenseKey()
		{
			return currentLicenseKey;
		}

		private String getLicenseKeyFromClipboard()
		{
			// Returns the newly parsed clipboard text when it parses as a key; otherwise it
			// returns whatever pasteLicenseKey already holds, which may be null.
			IDataObject dataObject = Clipboard.getDataObject();

			if (dataObject.getDataPresent(java.lang.Class.FromType(typeof(String))))
			{
				String str =
					(String) dataObject.getData(java.lang.Class.FromType(typeof(String)));
				LicenseKey licenseKey = null;
				try
				{
					licenseKey = LicenseKey.fromKeyString(str);
				}
				catch (Exception e)
				{
					// do not log
				}
				if (licenseKey != null)
				{
					pasteLicenseKey = str;
				}
			}

			return this.pasteLicenseKey;
		}

		private String getLicenseKeyStringFromEdits()
		{
			// Builds the full key only when every field, trimmed, has exactly five letters or
			// digits; for example "ABCDE", "12345", "FGHIJ", "67890", "KLMNO" give
			// "ABCDE-12345-FGHIJ-67890-KLMNO". An empty or short field, or any other character,
			// returns null.
			StringBuffer tempBuf = new StringBuffer();
			for (int i = 0; i < this.keyEdits.Length; i++)
			{
				String str = this.keyEdits[i].getText().Trim();
				if (str.Length != 5)
				{
					return null;
				}
				else
				{
					for (int j = 0; j < 5; j++)
					{
						if (Character.isLetterOrDigit(str.ToCharArray()[j]) == false)
						{
							return null;
						}
					}
				}
				/* has 5 number/letter entries */
				if (i > 0)
				{
					// Dashes go between groups only, so five groups yield four separators.
					tempBuf.append('-');
				}
				tempBuf.append(str);
			}
			return tempBuf.ToString();
		}

		private void initForm()
		{

			// Example with width 8 and height 16: each key field is (3 + 40 + 4, 19) = (47, 19),
			// each dash label is (12, 20), groupWidth is 5*47 + 4*12 = 283, and innerGroupWidth is
			// 283 - 16 = 267.
			this.charWidth = Font.SYSTEM_FIXED.getFontMetrics().averageWidth;
			this.charHeight = Font.SYSTEM_FIXED.getFontMetrics().height;

			this.keyEditSize = new Point((BORDER - 1) + charWidth * 5 + BORDER, charHeight + 4 - 1);

			this.dashLabelSize = new Point(charWidth + 4, charHeight + 4);
			this.groupWidth = (5 * keyEditSize.x) + (4 * dashLabelSize.x);
			this.innerGroupWidth = groupWidth - (2 * charWidth);

			int tabIndex = 0;

			this.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_LICENSE_KEY_TITLE"));
			this.setBorderStyle(FormBorderStyle.NONE);

			// status group
			this.statusGroup.setControlID("statusGroup");
			this.statusGroup.setTabStop(false);
			this.statusGroup.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_LICENSE_KEY_CURRENT_STATUS_GROUP"));

			// keys
			this.keyEdit0.setControlID("keyEdit0");
			this.keyEdit1.setControlID("keyEdit1");
			this.keyEdit2.setControlID("keyEdit2");
			this.keyEdit3.setControlID("keyEdit3");
			this.keyEdit4.setControlID("keyEdit4");

			this.dashLabel0.setControlID("dashLabel0");
			this.dashLabel1.setControlID("dashLabel1");
			this.dashLabel2.setControlID("dashLabel2");
			this.dashLabel3.setControlID("dashLabel3");

			for (int i = 0; i < this.keyEdits.Length; i++)
			{
				this.keyEdits[i].setSize(keyEditSize);
				this.keyEdits[i].setTabIndex(tabIndex++);
				// Upper-casing and a five-character limit match the five-character check in
				// getLicenseKeyStringFromEdits.
				this.keyEdits[i].setCharacterCasing(CharacterCasing.UPPER);
				this.keyEdits[i].setMaxLength(5);
				this.keyEdits[i].addOnTextChanged(keyChangedEventHandler);
				this.keyEdits[i].setFont(Font.SYSTEM_FIXED);

				if (i < 4)
				{
					this.dashLabels[i].setSize(this.dashLabelSize);
					this.dashLabels[i].setTabStop(false);
					this.dashLabels[i].setText("-");
					this.dashLabels[i].setTextAlign(HorizontalAlignment.CENTER);
					this.dashLabels[i].setFont(Font.SYSTEM_FIXED);
				}
			}

			// buttons
			String clear = com.renvonix.executive.locale.LString.getLocalizedString("DLG_LICENSE_KEY_CLEAR");
			String paste = com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_PASTE");
			// Both buttons share one width, sized for the longer caption plus two characters; for
			// example captions of 5 characters each at width 8 give 56 pixels.
			int buttonWidth = (Math.Max(clear.Length, paste.Length) + 2) * charWidth;

			int buttonX = this.keyEdits[4].getLocation().x + this.keyEdits[4].getSize().x - (2 * buttonWidth + 2 * BORDER / 4);

			this.clearButton.setControlID("clearButton");
			this.clearButton.setText(clear);
			this.clearButton.setTabIndex(tabIndex++);
			this.clearButton.setSize(buttonWidth, charHeight + charHeight / 2);
			// Both buttons start disabled; onKeyChanged enables clear and onPasteTimer enables
			// paste.
			this.clearButton.setEnabled(false);
			this.clearButton.addOnClick(new EventHandler(this.onClearButton));

			this.pasteButton.setControlID("pasteButton");
			this.pasteButton.setText(paste);
			this.pasteButton.setTabIndex(tabIndex++);
			this.pasteButton.setSize(buttonWidth, charHeight + charHeight / 2);
			this.pasteButton.setEnabled(false);
			this.pasteButton.addOnClick(new EventHandler(this.onPasteButton));

			this.statusLabel.setControlID("statusLabel");

			this.setNewControls(new Control[]{
												 statusGroup,
												 licenseLabel,
												 this.keyEdits[0],
												 this.keyEdits[1],
												 this.keyEdits[2],
												 this.keyEdits[3],
												 this.keyEdits[4],
												 this.dashLabels[0],
												 this.dashLabels[1],
												 this.dashLabels[2],
												 this.dashLabels[3],
												 pasteButton,
												 clearButton
											 });

			// The status label is a child of the group box, so its location in updateControls is
			// relative to the group.
			this.statusGroup.setNewControls(new Control[]{
															   this.statusLabel
														   });
		}

		private void onClearButton(Object sender, Event @event)
		{
			// Setting each field's text fires onKeyChanged, which refreshes the clear button and
			// the dialog's Ok state.
			for (int i = 0; i < this.keyEdits.Length; i++)
			{
				this.keyEdits[i].setText("");
			}
			this.setActiveControl(this.keyEdits[0]);
		}

		private void onKeyChanged(Object sender, Event @event)
		{
			bool noVal = true;
			bool haveVal = true;
			// Only the first four fields are examined, so the fifth never advances focus; the
			// clear button is enabled once any of those four holds non-blank text.
			for (int i = 0; i < this.keyEdits.Length - 1; i++)
			{
				if (this.keyEdits[i].getText().Trim().Length > 0)
				{
					noVal = false;
				}
				if (this.keyEdits[i] == sender)
				{
					POINT lpPoint = new POINT();
					// GetCaretPos reports the caret in client pixels of the focused edit; with
					// average width 8 the limit is 36, so focus advances once the caret passes the
					// fourth character.
					com.ms.win32.User32.GetCaretPos(lpPoint);
					int fontWidth = this.keyEdits[i].getFont().getFontMetrics().averageWidth;
					int xLimit = 4 * fontWidth + fontWidth / 2;
					if (lpPoint.x > xLimit)
					{
						this.setActiveControl(this.keyEdits[i + 1]);
					}
				}
			}
			this.clearButton.setEnabled(noVal ^ haveVal);
			if (this.dialog != null)
			{
				// Lets the dialog call canEnableOk again so Ok follows the current field contents.
				this.dialog.checkOk();
			}
		}

		private void onPasteButton(Object sender, Event @event)
		{
			String keyString = this.getLicenseKeyFromClipboard();
			if (keyString != null)
			{
				// Splits the pasted key on dashes and writes one token into each of the five
				// fields in order.
				StringTokenizer tok = new StringTokenizer(keyString, "-");
				for (int i = 0; i < this.keyEdits.Length; i++)
				{
					this.keyEdits[i].setText(tok.nextToken());
				}
			}
		}

		private void onPasteTimer(Object sender, Event @event)
		{
			this.pasteButton.setEnabled(this.getLicenseKeyFromClipboard() != null);
		}

		private void setKeyFields(LicenseKey licenseKey)
		{
			int i = 0;
			// Copies characters until a dash or the final character, then flushes the collected
			// group into the next field; for example "ABCDE-FGHIJ" puts "ABCDE" in field 0 at the
			// dash and "FGHIJ" in field 1 at the last character.
			String keyString = licenseKey.ToString();
			StringBuffer tempBuf = new StringBuffer();
			for (int j = 0; j < keyString.Length; j++)
			{
				char c = keyString.ToCharArray()[j];
				if (c != '-')
				{
					tempBuf.append(c);
				}
				if (c == '-' || j == keyString.Length - 1)
				{
					this.keyEdits[i].setText(tempBuf.ToString());
					tempBuf.setLength(0);
					i++;
				}
			}
		}

		private void updateControls()
		{
			// The graphics object is used only to measure wrapped text, and the finally block
			// disposes it on every path.
			Graphics g = this.createGraphics();
			try
			{
				// A network key hides the whole key-entry area and adds server details to the
				// status text.
				bool networkKey = (this.initialLicenseKey != null && this.initialLicenseKey.isNetworkKey());
				int x = BORDER, y = BORDER;
				String status = com.renvonix.executive.locale.LString.getLocalizedString("DLG_LICENSE_KEY_REMINDER_NONE");
				if (this.initialLicenseKey != null)
				{
					String prod = "";
					// License types 1 and 7 choose their own product text directly; other types
					// fall through to the product-ID switch, where an unlisted ID leaves prod
					// empty.
					if (this.initialLicenseKey.getLicenseType() == 1)
					{
						prod = com.renvonix.executive.locale.LString.getLocalizedString("DLG_LICENSE_KEY_XPRESS_TRIAL");
					}
					else if (this.initialLicenseKey.getLicenseType() == 7)
					{
						prod = com.renvonix.executive.locale.LString.getLocalizedString("DLG_LICENSE_KEY_EDU");
					}
					else
					{
						switch (this.initialLicenseKey.getProductID())
						{
							case 1 :
							{
								prod = com.renvonix.executive.locale.LString.getLocalizedString("DLG_LICENSE_KEY_STANDARD");
								break;
							}
							case 2 :
							{
								prod = com.renvonix.executive.locale.LString.getLocalizedString("DLG_LICENSE_KEY_PROFESSIONAL");
								break;
							}
							case 3 :
							{
								prod = com.renvonix.executive.locale.LString.getLocalizedString("DLG_LICENSE_KEY_BASIC");
								break;
							}
							case 4 :
							{
								prod = com.renvonix.executive.locale.LString.getLocalizedString("DLG_LICENSE_KEY_CLASSIC");
								break;
							}
							case 5 :
							{
								prod = com.renvonix.executive.locale.LString.getLocalizedString("DLG_LICENSE_KEY_EXPERT");
								break;
							}
							case 6 :
							{
								prod = com.renvonix.executive.locale.LString.getLocalizedString("DLG_LICENSE_KEY_XPRESS");
								break;
							}
							case 7 :
							{
								prod = com.renvonix.executive.locale.LString.getLocalizedString("DLG_LICENSE_KEY_XPRESSPLUS");
								break;
							}
						}

						// do this for license type and product id
						if (this.initialLicenseKey.getLicenseType() == 8)
						{
							prod += (" " + com.renvonix.executive.locale.LString.getLocalizedString("DLG_LICENSE_KEY_EDU"));
						}
					}
					
					String ver = (this.initialLicenseKey.isRestrictedToVersion() ? this.initialLicenseKey.getAppVersionString() : com.renvonix.executive.locale.LString.getLocalizedString("DLG_LICENSE_KEY_STATUS_NONE"));
					String exp = com.renvonix.executive.locale.LString.getLocalizedString((this.initialLicenseKey.isLicenseValidNow() == false ? "DLG_LICENSE_KEY_EXPIRED" : "DLG_LICENSE_KEY_EXPIRES"));
					String days = this.initialLicenseKey.getExpirationDate().ToString();
					// For a network key, the expiry shown comes from the executive property
					// converted by daysToTime and is marked with "*"; if the property is missing
					// or not a number, the key's own expiration date stays.
					if (networkKey)
					{
						try
						{
							String actualExpires = Executive.getSingleton().getProperty("NetworkLicenseTrueExpiration");
							days = LicenseKey.daysToTime(Integer.parseInt(actualExpires)).ToString();
							days = days + "*";
						}
						catch (Exception e)
						{
							// do not log
						}
					}
					
					// The returned string is passed as the fifth argument of the status message.
					String chksum = LicenseDll.getSingleton().callIbgvukbvgeqfg();

					String dlgTypeKey = null;
					// Only version-3 keys get the key-string line, which is placed before the
					// status text and shows the network text in place of the key for network keys.
					if (this.initialLicenseKey != null && this.initialLicenseKey.getVersion() == 3)
					{
						dlgTypeKey = com.renvonix.executive.locale.LString.getLocalizedString("DLG_LICENSE_KEY_STRING", (!networkKey ? this.initialLicenseKey.ToString() : com.renvonix.executive.locale.LString.getLocalizedString("DLG_LICENSE_KEY_NETWORK")));
					}
					// assemble the full string
					
					status = (this.initialLicenseKey == null) ? com.renvonix.executive.locale.LString.getLocalizedString("DLG_LICENSE_KEY_REMINDER_NONE") : 
						com.renvonix.executive.locale.LString.getLocalizedString("DLG_LICENSE_KEY_STATUS_NEW", new object[] { prod, ver, exp, days, chksum });
					status = (dlgTypeKey != null) ? dlgTypeKey + status : status;
					if (networkKey)
					{
						String serverUrl = LicenseAgent.getNetworkLicenseServerUrl();
						if (serverUrl != null)
						{
							status = status + com.renvonix.executive.locale.LString.getLocalizedString("DLG_LICENSE_KEY_SERVER", serverUrl);
						}
						status = status + com.renvonix.executive.locale.LString.getLocalizedString("DLG_LICENSE_KEY_NETWORK_WARNING");
					}
				}

				// Measures the status text wrapped to innerGroupWidth so the group box can grow to
				// fit it: 1.5 character heights of frame space plus the text height.
				Point size = g.getTextSize(status, this.innerGroupWidth, DT_WORDBREAK);
				
				this.statusGroup.setLocation(BORDER, y);
				this.statusGroup.setSize(this.groupWidth, charHeight + charHeight / 2 + size.y);
				this.statusLabel.setLocation(this.charWidth, charHeight);
				this.statusLabel.setSize(this.innerGroupWidth, size.y);
				this.statusLabel.setTabStop(false);
				this.statusLabel.setText(status);

				// y tracks the running bottom of the layout and ends as the page's client height.
				y += this.statusGroup.getSize().y + charHeight;

				if (networkKey)
				{
					this.licenseLabel.setVisible(false);
					for (int i = 0; i < this.keyEdits.Length; i++)
					{
						if (i > 0)
						{
							this.dashLabels[i - 1].setVisible(false);
						}
						this.keyEdits[i].setVisible(false);
					}
					this.pasteButton.setVisible(false);
					this.clearButton.setVisible(false);
					// Pulls the bottom in by half a line when the entry area is hidden.
					y -= charHeight / 2;
				}
				else
				{
					String license = com.renvonix.executive.locale.LString.getLocalizedString("DLG_LICENSE_KEY_PROMPT");
					Point promptSize = g.getTextSize(license, this.groupWidth, DT_WORDBREAK);
					
					this.licenseLabel.setLocation(BORDER, y);
					this.licenseLabel.setSize(promptSize);
					this.licenseLabel.setText(license);

					y += promptSize.y + BORDER * 2;
					
					// Fields and dashes alternate from x = BORDER; with the sizes in initForm's
					// example the fifth field starts at 4 + 4*(47 + 12) = 240 and ends at 287.
					for (int i = 0; i < this.keyEdits.Length; i++)
					{
						if (i > 0)
						{
							this.dashLabels[i - 1].setLocation(new Point(x, y + (BORDER - 1)));
							x += dashLabelSize.x;
						}
						this.keyEdits[i].setLocation(new Point(x, y));
						x += keyEditSize.x;
					}
					
					y += keyEditSize.y + charHeight / 2;
					
					// Right-aligns the two buttons with the last field's right edge; with 56-pixel
					// buttons, paste starts at 287 - 114 = 173 and clear at 231, ending at 287.
					int buttonX = this.keyEdits[4].getLocation().x + this.keyEdits[4].getSize().x - (2 * this.pasteButton.getSize().x + 2 * BORDER / 4);

					this.pasteButton.setLocation(buttonX, y);
					this.clearButton.setLocation(buttonX + this.pasteButton.getSize().x + 2 * BORDER / 4, y);
					
					y += this.clearButton.getSize().y + charHeight / 2;
				}
				
				// The width adds one border on each side of the group width; the height is the
				// final y.
				this.setClientSize(this.groupWidth + 2 * BORDER, y);
				
				this.setActiveControl(this.keyEdits[0]);
			}
			finally
			{
				g.dispose();
			}
		}
	}
}
