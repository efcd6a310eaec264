/*
 * Shows one licensing page whose text and controls are chosen by a query-type code given to the
 * constructor. The page can hold a message, a five-group key entry with Clear and Paste buttons,
 * license detail rows, a reminder checkbox, help links, the machine site key and the current
 * version-3 license. onAddControls builds the message, reserves height for everything placed below
 * it, then lays out controls from top to bottom while a running y coordinate advances. While the
 * key fields are shown, onKeyChanged keeps the buttons in step with the typed text, and a
 * half-second timer polls the clipboard to enable Paste. On close, onExitModal records the
 * reminder choice and, after OK on key-entry types, joins the groups into a dash-separated key
 * that callers read through getLicenseKey and getDontRemindAgainKey.
 */
using System;
using System.Text;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.renvonix.executive.license;

namespace com.renvonix.executive
{
    /// <summary>
    /// One instance serves a single query. The constructor state is read-only, and licenseKey and
    /// dontRemindAgain hold the outcome once the page has exited.
    /// </summary>
    public class LicenseKeySplashPage : SplashPage, ILicenseCheck
    {
        /// <summary>
        /// previousKey, when non-null, prefills the key fields. validKey, when non-null, can add
        /// the previous-key link, and for LICENSE_KEY_NEED it is parsed to decide on a reminder.
        /// arguments is read by position according to queryType: LICENSE_KEY_NEED reads an Integer
        /// count at index 0, LICENSE_DETAILS reads product code, license type, version restriction
        /// and expiry at indexes 0 to 3, and LICENSE_GRANT_LIMITATION_THIS_LICENSE passes index 0
        /// into its message. No controls are created here; that waits for onAddControls.
        /// </summary>
        public LicenseKeySplashPage(String previousKey, int queryType, Object[] arguments, String validKey):base(true, 512)
        {
            // The handler names its target method as a string, so renaming onKeyChanged means
            // changing this string too. One handler instance is shared by all five key fields, and
            // onKeyChanged tells them apart by the sender.
            keyChangedEventHandler = new com.ms.wfc.core.EventHandler(this, "onKeyChanged");
            this.previousKey = previousKey;
            this.queryType = queryType;
            this.arguments = arguments;
            this.validKey = validKey;
        }

        /// <summary>
        /// Works in three phases: build the message text from queryType, sum the height of
        /// everything that goes below the message so the message label can take the rest, then
        /// place controls while y advances past each one. The height sum and the layout branches
        /// must stay in step. A control added to a branch without its height in the sum lets the
        /// message label push later controls past the page.
        /// </summary>
        override public void onAddControls()
        {
            // This Graphics object only measures the previous-key link text; the finally block at
            // the end disposes it on every path through the layout.
            com.ms.wfc.ui.Graphics g = usePreviousLink.createGraphics();
            try
            {
                com.ms.wfc.ui.Point pageLocation = getPageLocation();
                com.ms.wfc.ui.Point pageSize = getPageSize();

                // The key fields use the system fixed font, so their sizes follow its metrics
                // rather than the page font.
                int averageFontWidth = com.ms.wfc.ui.Font.SYSTEM_FIXED.getFontMetrics().averageWidth;
                int averageFontHeight = com.ms.wfc.ui.Font.SYSTEM_FIXED.getFontMetrics().height;

                int maxButtonWidth = getFontMaxWidth();
                int buttonHeight = getFontHeight();

                // The edit width fits five characters plus padding: with averageWidth 8 it is 3 +
                // 8*5 + 4 = 47 pixels, and the height is the font height plus 3, so a 16-pixel
                // font gives 19. LICENSE_KEY_GROUP_COUNT doubles here as the character count per
                // group, which matches setMaxLength(5) only while both are five.
                com.ms.wfc.ui.Point editSize = new com.ms.wfc.ui.Point(3 + averageFontWidth * LICENSE_KEY_GROUP_COUNT + (LICENSE_KEY_GROUP_COUNT - 1), averageFontHeight + 4 - 1);
                // Each dash separator is one character wide plus 4, so it is 12 by 20 with the
                // numbers above.
                com.ms.wfc.ui.Point dashLabelSize = new com.ms.wfc.ui.Point(averageFontWidth + 4, averageFontHeight + 4);

                int tabIndex = 0;

                int x = pageLocation.x;
                int y = pageLocation.y;

                // These flags pick the layout branch further down: detail rows, grant-limitation
                // or supersede notice, or key entry.
                bool isLicenseDetails = (queryType == LICENSE_DETAILS);
                bool isNeed = (queryType == LICENSE_KEY_NEED);
                bool isGrantLimitation = (queryType == LICENSE_GRANT_LIMITATION || queryType == PRE_V3_LICENSE_GRANT_LIMITATION);
                bool isOverrideDisplay = (queryType == PRE_V3_KEY_SUPERCEDE_REMINDER);
                // The previous-key link needs a validKey and is suppressed for LICENSE_KEY_NEED,
                // both grant-limitation types and the supersede reminder.
                bool showUsePreviousLink = (validKey != null && !isNeed && !isGrantLimitation && !isOverrideDisplay);
                // PRE_V3_LICENSE_GRANT_LIMITATION is also a grant limitation; this flag
                // additionally gives it the reminder checkbox and its reserved row.
                bool isKeyReminderQuery = (queryType == PRE_V3_LICENSE_GRANT_LIMITATION);


                String additionalLicenseURL = null;
                // The request link applies only to grant-limitation types. A lookup that throws or
                // returns empty leaves no link, and a non-empty base U becomes U?SiteKey= followed
                // by the machine site key.
                if (isGrantLimitation)
                {
                    try
                    {
                        additionalLicenseURL = Executive.getSingleton().getProperty("AddLicenseRequestURL");
                    }
                    catch (System.Exception)
                    {
                        // ignore and use the default if null
                    }

                    if ( null != additionalLicenseURL && additionalLicenseURL.Length > 0)
                    {
                        additionalLicenseURL = additionalLicenseURL + "?SiteKey=" + LicenseDll.getSingleton().getSiteKey();
                    }


                }
                bool includeAdditionalLicenseURL = (null != additionalLicenseURL && additionalLicenseURL.Length > 0);

                // LicenseInfoURL feeds the "more license information" label and link, which appear
                // only when needsMoreLicenseInfo is also set by one of the cases below.
                String licenseInfoURL = null;
                try
                {
                    licenseInfoURL = Executive.getSingleton().getProperty("LicenseInfoURL");
                }
                catch (System.Exception)
                {
                    // ignore and use the default if null
                }
                
                
                bool includeLicenseInfoURL = (null != licenseInfoURL && licenseInfoURL.Length > 0);
                
                // Set only by the pre-v3 reminder path of LICENSE_KEY_NEED and by
                // PRE_V3_KEY_SUPERCEDE_REMINDER.
                bool needsMoreLicenseInfo = false;
                    
                // construct main text
                String information = "";

                // The installed key is read only to choose trial wording; a failure leaves it
                // null, which falls back to the non-trial text.
                LicenseKey licenseKey = null;
                try
                {
                    licenseKey = LicenseAgent.getLicenseKey();
                }
                catch (System.Exception)
                { 
                    // ignore
                }

                // Each case appends one localized message. A queryType outside the listed codes
                // leaves information empty.
                switch (queryType)
                {
                    case LICENSE_EXPIRED:
                        if (licenseKey != null && licenseKey.getLicenseType() == LICENSE_TYPE_TRIAL)
                        {
                            information += ExecutiveStrings.getLocalizedString("RENVONIX_THE_CURRENT_TRIAL_LICENSE");
                        }
                        else
                        {
                            information += ExecutiveStrings.getLocalizedString("RENVONIX_THE_CURRENT_LICENSE");
                        }
                        
                        break;

                    case LICENSE_KEY_INVALID:
                        information += ExecutiveStrings.getLocalizedString("RENVONIX_THE_LICENSE_KEY");
                        break;

                    case LICENSE_KEY_NEW_NEED:
                        information += ExecutiveStrings.getLocalizedString("RENVONIX_YOU_MUST_ENTER");
                        break;

                    case LICENSE_KEY_NEED:
                        // For this type arguments[0] must be a java.lang.Integer, or the cast
                        // throws before any control is added. The count picks the wording: 0, 1,
                        // or the _2 string formatted with the count, so 3 shows the counted text
                        // with 3.
                        int keyCount = ((java.lang.Integer)arguments[0]).intValue();
                        switch (keyCount)
                        {
                            case 0:
                                if ( null == licenseKey)
                                    information += ExecutiveStrings.getLocalizedString("RENVONIX_YOUR_LICENSE_KEY");
                                else if (licenseKey.getLicenseType() == LICENSE_TYPE_TRIAL)
                                    information += ExecutiveStrings.getLocalizedString("RENVONIX_YOUR_TRIAL_LICENSE_KEY");
                                else
                                    information += ExecutiveStrings.getLocalizedString("RENVONIX_YOUR_LICENSE_KEY");
                                break;
                            case 1:
                                if (null == licenseKey)
                                    information += ExecutiveStrings.getLocalizedString("RENVONIX_YOUR_LICENSE_KEY_1");
                                else if (licenseKey.getLicenseType() == LICENSE_TYPE_TRIAL)
                                    information += ExecutiveStrings.getLocalizedString("RENVONIX_YOUR_TRIAL_LICENSE_KEY_1");
                                else
                                    information += ExecutiveStrings.getLocalizedString("RENVONIX_YOUR_LICENSE_KEY_1");
                                break;
                            default:
                                if ( null == licenseKey)
                                    information += ExecutiveStrings.getLocalizedString("RENVONIX_YOUR_LICENSE_KEY_2", new java.lang.Integer(keyCount));
                                else if (licenseKey.getLicenseType() == LICENSE_TYPE_TRIAL)
                                    information += ExecutiveStrings.getLocalizedString("RENVONIX_YOUR_TRIAL_LICENSE_KEY_2", new java.lang.Integer(keyCount));
                                else
                                    information += ExecutiveStrings.getLocalizedString("RENVONIX_YOUR_LICENSE_KEY_2", new java.lang.Integer(keyCount));
                                break;
                        }
                        
                        // update the information in case the valid key extends past the pre-v3 expiration
                        if (validKey != null)
                        {
                            try
                            {
                                // A validKey that fails to parse is skipped and adds no text.
                                LicenseKey key = LicenseKey.fromKeyString(validKey);

                                int licenseVersion = key.getVersion();

                                // The reminder is appended only for version 1 or 2 keys whose
                                // absolute expiration date compares after
                                // LicenseKey.PRE_V3_EXPIRATION_TIME, and it also turns on the
                                // license-info label and link.
                                bool hasOverrideMaxQuantity = (Time.compare(key.getAbsoluteExpirationDate(), LicenseKey.PRE_V3_EXPIRATION_TIME) > 0);
                                if (licenseVersion == KEY_VERSION_1 || licenseVersion == KEY_VERSION_2)
                                {
                                    if (hasOverrideMaxQuantity)
                                    {
                                        information += ExecutiveStrings.getLocalizedString("EXECUTIVE_LICENSE_PRE_V3_KEY_REMINDER_REVISED", key.getAbsoluteExpirationDate().ToString());
                                        needsMoreLicenseInfo = true;
                                        
                                    }

                                }
                            }
                            catch (InvalidLicenseKeyException)
                            {
                                // ignore - corrupt
                            }
                        }
                        break;

                    case LICENSE_GRANT_LIMITATION_THIS_LICENSE:
                        information += ExecutiveStrings.getLocalizedString("RENVONIX_THE_CURRENT_LICENSE_1", arguments[0]);
                        break;

                    case LICENSE_DETAILS:
                        information += ExecutiveStrings.getLocalizedString("RENVONIX_YOUR_LICENSE_KEY_3");
                        break;

                    case LICENSE_GRANT_LIMITATION:
                        information += ExecutiveStrings.getLocalizedString("EXECUTIVE_LICENSE_GRANT_LIMIT_V3");
                        break;

                    case PRE_V3_LICENSE_GRANT_LIMITATION:
                       information += ExecutiveStrings.getLocalizedString("EXECUTIVE_LICENSE_GRANT_LIMIT_PRE_V3_REVISED");
                       break;

                    case PRE_V3_KEY_SUPERCEDE_REMINDER:
                       information += ExecutiveStrings.getLocalizedString("EXECUTIVE_LICENSE_PRE_V3_KEY_REVISED");
                       needsMoreLicenseInfo = true;
                       break;
                }
                
                 // Only a version-3 installed key gives a current-license line. A null key, any
                 // other version or an exception leaves currentLicense null, so no space is
                 // reserved and no label is added.
                 String currentLicense = null;
                  try
                   {
                       LicenseKey currentLicenseKey = LicenseAgent.getLicenseKey();
                       if ((currentLicenseKey != null) && (currentLicenseKey.getVersion() == KEY_VERSION_3))
                          currentLicense = ExecutiveStrings.getLocalizedString("EXECUTIVE_CURRENT_LICENSE", currentLicenseKey);
                    }
                   catch (System.Exception)
                   {
                        // ignore 
                   }

                // One and a half button heights; it is also the height of the Clear and Paste
                // buttons, so this sum matches their layout.
                int extraHeight = buttonHeight + (buttonHeight / 2);

                // The sum starts with one standard spacing for the gap under the message, and each
                // block below adds its own height plus a spacing.
                int Height = getStandardSpacing();
                if (isLicenseDetails)
                {
                    // The details view uses a fixed height of four button heights plus
                    // LICENSE_DETAILS_ADDTIONAL_BORDER instead of summing blocks.
                    Height = 4 * buttonHeight + LICENSE_DETAILS_ADDTIONAL_BORDER;
                }
                else
                {
                    if (!isGrantLimitation && !isOverrideDisplay)
                    {
                        // Key row, the 2-pixel gap and the Clear/Paste row, matching the y steps
                        // after the edit loop.
                        Height += editSize.y;
                        Height += 2;
                        Height += extraHeight;
                        Height += getStandardSpacing();
                    }

                    // Row for the reminder checkbox, for the types that show it.
                    if (isNeed || isKeyReminderQuery || isOverrideDisplay)
                    {
                        Height += buttonHeight;
                        Height += getStandardSpacing();
                    }

                    if (showUsePreviousLink)
                    {
                        Height += buttonHeight;
                        Height += getStandardSpacing();
                    }

                    if (includeLicenseInfoURL && needsMoreLicenseInfo)
                    {
                        // The label and the link each take a button height, hence two.
                        Height += 2 * buttonHeight;
                        Height += getStandardSpacing();
                    }

                    if (includeAdditionalLicenseURL)
                    {
                        Height += buttonHeight;
                        Height += getStandardSpacing();
                    }
                }
                
                // Row for the site-key line, which appears in every layout.
                Height += buttonHeight;
                Height += getStandardSpacing();

                if (currentLicense != null)
                {
                    // Add space for current license
                    com.ms.wfc.ui.Point licenseSize = getTextSize(false, currentLicense, pageSize.x);
                    Height += licenseSize.y;
                    Height += getStandardSpacing();
                }


                // The message gets the height left over. Page height 300 with 180 reserved leaves
                // 120, so text needing 150 gets 120, while text needing 90 gets 90 and the
                // controls below move up.
                int informationHeight = pageSize.y - Height;

                // compute the "optimal" height
                com.ms.wfc.ui.Point informationSize = getTextSize(false, information, pageSize.x);
                int height = System.Math.Min(informationHeight, informationSize.y);

                informationLabel.setLocation(x, y);
                informationLabel.setSize(pageSize.x, height);
                informationLabel.setTabStop(false);

                addControl(informationLabel);

                informationLabel.setText(information);

                // From here y advances by each control's actual size, which is why each step reads
                // getSize again.
                y += (informationLabel.getSize().y + getStandardSpacing());

                // OK is created for every query type; only the key-entry branch changes its
                // enabled state.
                okButton = new SplashButton(ExecutiveStrings.getLocalizedString("EXECUTIVE_BUTTON_TEXT_OK"), BUTTON_TYPE_PRIMARY, BUTTON_KEY_ENTER);
                addSplashButton(okButton);

                if (isLicenseDetails)
                {
                    // The value column starts 160 pixels in, so the 150-wide captions leave a
                    // 10-pixel gap.
                    int labelOffset = x + 160;
                    
                    productLabel.setLocation(x, y);
                    productLabel.setSize(new com.ms.wfc.ui.Point(150, buttonHeight));
                    productLabel.setTabStop(false);
                    productLabel.setText(ExecutiveStrings.getLocalizedString("RENVONIX_PRODUCT")); 
                    addControl(productLabel);

                    productValueLabel.setLocation(labelOffset, y);
                    productValueLabel.setSize(new com.ms.wfc.ui.Point(150, buttonHeight));
                    productValueLabel.setTabStop(false);


                    // arguments[1] holds the license type and arguments[0] the product code.
                    // Educational types ignore the product, teacher types map it to an education
                    // edition, and other types map it directly. A code not in the last switch
                    // leaves the value label empty.
                    if (((java.lang.Integer)arguments[1]).intValue() == LICENSE_TYPE_EDUCATIONAL) 
                    {
                        productValueLabel.setText(ExecutiveStrings.getLocalizedString("EXECUTIVE_EDU"));
                    }

                    else if (((java.lang.Integer)arguments[1]).intValue() == LICENSE_TYPE_TEACHER)
                    {
                        switch (((java.lang.Integer)arguments[0]).intValue())
                        {
                            case LIC_STANDARD:
                                productValueLabel.setText(ExecutiveStrings.getLocalizedString("EXECUTIVE_STANDARD_EDU"));
                                break;

                            case LIC_PROFESSIONAL:
                                productValueLabel.setText(ExecutiveStrings.getLocalizedString("EXECUTIVE_PROFESSIONAL_EDU"));
                                break;

                            case LIC_EXPERT:
                                productValueLabel.setText(ExecutiveStrings.getLocalizedString("EXECUTIVE_EXPERT_EDU"));
                                break;

                            default:
                                productValueLabel.setText(ExecutiveStrings.getLocalizedString("EXECUTIVE_EDU"));
                                break;

                        }
                    }
                    else
                    {
                        switch (((java.lang.Integer)arguments[0]).intValue())
                        {
                            case LIC_BASIC:
                                productValueLabel.setText(ExecutiveStrings.getLocalizedString("RENVONIX_BASIC"));
                                break;

                            case LIC_PROFESSIONAL:
                                productValueLabel.setText(ExecutiveStrings.getLocalizedString("RENVONIX_PROFESSIONAL"));
                                break;

                            case LIC_STANDARD:
                                productValueLabel.setText(ExecutiveStrings.getLocalizedString("RENVONIX_STANDARD"));
                                break;

                            case LIC_CLASSIC:
                                productValueLabel.setText(ExecutiveStrings.getLocalizedString("RENVONIX_CLASSIC"));
                                break;

                            case LIC_EXPERT:
                                productValueLabel.setText(ExecutiveStrings.getLocalizedString("EXECUTIVE_EXPERT"));
                                break;

                            case LIC_XPRESS:
                                // Xpress is the only product whose name also depends on a trial
                                // license type.
                                if (((java.lang.Integer)arguments[1]).intValue() == LICENSE_TYPE_TRIAL)
                                    productValueLabel.setText(ExecutiveStrings.getLocalizedString("EXECUTIVE_XPRESS_TRIAL"));
                                else
                                    productValueLabel.setText(ExecutiveStrings.getLocalizedString("EXECUTIVE_XPRESS"));
                                break;

                            case LIC_XPRESS_PLUS:
                                productValueLabel.setText(ExecutiveStrings.getLocalizedString("RENVONIX_XPRESSPLUS"));
                                break;
                        }
                    }


                    addControl(productValueLabel);

                    y += buttonHeight + getStandardSpacing();

                    versionRestrictionLabel.setLocation(x, y);
                    versionRestrictionLabel.setSize(new com.ms.wfc.ui.Point(150, buttonHeight));
                    versionRestrictionLabel.setTabStop(false);
                    versionRestrictionLabel.setText(ExecutiveStrings.getLocalizedString("RENVONIX_VERSION_RESTRICTIO"));
                    addControl(versionRestrictionLabel);

                    versionRestrictionValueLabel.setLocation(labelOffset, y);
                    versionRestrictionValueLabel.setSize(new com.ms.wfc.ui.Point(110, buttonHeight));
                    versionRestrictionValueLabel.setTabStop(false);
                    // arguments[2] must be a String or null; null shows the localized "none" text.
                    String value = (String)arguments[2];

                    if (value == null)
                        versionRestrictionValueLabel.setText(ExecutiveStrings.getLocalizedString("RENVONIX_NONE"));
                    else
                        versionRestrictionValueLabel.setText(value);

                    addControl(versionRestrictionValueLabel);

                    y += buttonHeight + getStandardSpacing();

                    expiryLabel.setLocation(x, y);
                    expiryLabel.setSize(new com.ms.wfc.ui.Point(110, buttonHeight));
                    expiryLabel.setTabStop(false);
                    expiryLabel.setText(ExecutiveStrings.getLocalizedString("RENVONIX_EXPIRES"));
                    addControl(expiryLabel);

                    expiryValueLabel.setLocation(labelOffset, y);
                    expiryValueLabel.setSize(new com.ms.wfc.ui.Point(110, buttonHeight));
                    expiryValueLabel.setTabStop(false);
                    // Convert.ToString turns a null expiry into empty text.
                    expiryValueLabel.setText(System.Convert.ToString(arguments[3]));

                    addControl(expiryValueLabel);

                    y += buttonHeight + getStandardSpacing();

                }
                else if (isGrantLimitation || isOverrideDisplay)
                {
                    // Notice layouts show the message in red, with only OK and no key fields.
                    informationLabel.setForeColor(com.ms.wfc.ui.Color.RED);

                    if (includeAdditionalLicenseURL)
                    {
                        additionalLicenseLink.setLocation(x, y);
                        additionalLicenseLink.setSize(new com.ms.wfc.ui.Point(250, buttonHeight));
                        additionalLicenseLink.setTabStop(false);
                        additionalLicenseLink.setText(ExecutiveStrings.getLocalizedString("EXECUTIVE_REQUEST_ADDITIONAL_LICENSE"));
                        additionalLicenseLink.setUrl(additionalLicenseURL);
                        addControl(additionalLicenseLink);

                        y += (additionalLicenseLink.getSize().y + getStandardSpacing());
                    }

                    if (includeLicenseInfoURL)
                    {
                        if (needsMoreLicenseInfo)
                        {
                            licenseInfoLabel.setLocation(x, y);
                            licenseInfoLabel.setSize(new com.ms.wfc.ui.Point(pageSize.x, buttonHeight));
                            licenseInfoLabel.setTabStop(false);
                            licenseInfoLabel.setText(ExecutiveStrings.getLocalizedString("EXECUTIVE_MORE_LICENSE_INFORMATION"));
                            addControl(licenseInfoLabel);

                            y += (licenseInfoLabel.getSize().y);

                            licenseInfoLink.setLocation(x, y);
                            licenseInfoLink.setSize(new com.ms.wfc.ui.Point(pageSize.x, buttonHeight));
                            licenseInfoLink.setTabStop(false);
                            licenseInfoLink.setText(licenseInfoURL);
                            licenseInfoLink.setUrl(licenseInfoURL);
                            addControl(licenseInfoLink);

                            y += (licenseInfoLink.getSize().y + getStandardSpacing());
                        }
                    }

                    // The reminder checkbox is offered for the supersede reminder and the pre-v3
                    // grant limitation, but not for LICENSE_GRANT_LIMITATION.
                    if (isOverrideDisplay || isKeyReminderQuery)
                    {
                        dontRemindAgainCheck.setLocation(x, y);
                        dontRemindAgainCheck.setSize(new com.ms.wfc.ui.Point(pageSize.x, buttonHeight));
                        dontRemindAgainCheck.setTabIndex(tabIndex++);
                        dontRemindAgainCheck.setText(ExecutiveStrings.getLocalizedString("DLG_LICENSE_KEY_DONT_REMIND"));
                        addControl(dontRemindAgainCheck);

                        y += (dontRemindAgainCheck.getSize().y + getStandardSpacing());
                    }
                }
                else
                {
                    // OK starts enabled only for LICENSE_KEY_NEED, where empty fields are
                    // acceptable; onKeyChanged re-evaluates it on every edit.
                    okButton.setEnabled(isNeed);
                    
                 
                    exitButton = new SplashButton((ExecutiveStrings.getLocalizedString("EXECUTIVE_BUTTON_TEXT_EXIT")), BUTTON_TYPE_CANCEL, BUTTON_KEY_ESCAPE);
                     addSplashButton(exitButton);

                    informationLabel.setForeColor(com.ms.wfc.ui.Color.RED);

                    if (needsMoreLicenseInfo)
                    {
                        if (includeLicenseInfoURL)
                        {
                            licenseInfoLabel.setLocation(x, y);
                            licenseInfoLabel.setSize(new com.ms.wfc.ui.Point(pageSize.x, buttonHeight));
                            licenseInfoLabel.setTabStop(false);
                            licenseInfoLabel.setText(ExecutiveStrings.getLocalizedString("EXECUTIVE_MORE_LICENSE_INFORMATION"));
                            addControl(licenseInfoLabel);

                            y += (licenseInfoLabel.getSize().y);

                            licenseInfoLink.setLocation(x, y);
                            licenseInfoLink.setSize(new com.ms.wfc.ui.Point(pageSize.x, buttonHeight));
                            licenseInfoLink.setTabStop(false);
                            licenseInfoLink.setText(licenseInfoURL);
                            licenseInfoLink.setUrl(licenseInfoURL);
                            addControl(licenseInfoLink);

                            y += (licenseInfoLink.getSize().y + getStandardSpacing());
                        }
                    }

                    // The previous key is split on dashes to prefill the groups in order; a
                    // non-null tokenizer also decides whether Clear starts enabled.
                    java.util.StringTokenizer tokens = (previousKey != null ? new java.util.StringTokenizer(previousKey, "-") : null);

                    for (int index = 0; index < keyEdits.Length; index++)
                    {
                        keyEdits[index] = new com.ms.wfc.ui.Edit();
                        keyEdits[index].setLocation(x, y);
                        keyEdits[index].setSize(editSize);
                        keyEdits[index].setTabIndex(tabIndex++);
                        // Input is upper-cased and capped at five characters, so a complete group
                        // is exactly five.
                        keyEdits[index].setCharacterCasing(com.ms.wfc.ui.CharacterCasing.UPPER);
                        keyEdits[index].setMaxLength(5);

                        if (tokens != null)
                        {
                            keyEdits[index].setText(tokens.nextToken());
                        }

                        // The handler is attached after prefilling, so prefilled text does not run
                        // onKeyChanged, and OK and Clear keep their layout states until the user
                        // edits.
                        keyEdits[index].addOnTextChanged(keyChangedEventHandler);

                        addControl(keyEdits[index]);

                        keyEdits[index].setFont(com.ms.wfc.ui.Font.SYSTEM_FIXED);

                        // x moves right by an edit and then a dash, so five edits and four dashes
                        // form one row.
                        x += editSize.x;

                        if (index < LICENSE_KEY_GROUP_COUNT - 1)
                        {
                            dashLabels[index] = new com.ms.wfc.ui.Label();
                            // Dashes sit 3 pixels lower so they line up with the text inside the
                            // edits.
                            dashLabels[index].setLocation(x, y + 3);
                            dashLabels[index].setSize(dashLabelSize);
                            dashLabels[index].setTabStop(false);
                            dashLabels[index].setText("-");
                            dashLabels[index].setTextAlign(com.ms.wfc.ui.HorizontalAlignment.CENTER);
                            dashLabels[index].setFont(com.ms.wfc.ui.Font.SYSTEM_FIXED);

                            addControl(dashLabels[index]);

                            x += dashLabelSize.x;
                        }
                    }

                    x = pageLocation.x;
                    // y drops below the key row with the same 2-pixel gap counted in the height
                    // sum.
                    y += keyEdits[0].getSize().y + 2;

                    String clearText = ExecutiveStrings.getLocalizedString("RENVONIX_CLEAR");
                    com.ms.wfc.ui.Point clearSize = getTextSize(false, clearText);
                    String pasteText = ExecutiveStrings.getLocalizedString("RENVONIX_PASTE");
                    com.ms.wfc.ui.Point pasteSize = getTextSize(false, pasteText);
                    // Both buttons share one width: the wider caption plus the font's maximum
                    // width as padding.
                    int singleButtonWidth = (System.Math.Max(clearSize.x, pasteSize.x) + maxButtonWidth);

                    // Right-aligns the pair under the last key field. If its right edge is at 300
                    // and singleButtonWidth is 60, Clear starts at 178 and Paste at 240, ending at
                    // 300 with a 2-pixel gap between them.
                    x = keyEdits[LICENSE_KEY_GROUP_COUNT - 1].getLocation().x + keyEdits[LICENSE_KEY_GROUP_COUNT - 1].getSize().x - (2 * singleButtonWidth + 2);

                    clearButton.setLocation(x, y);
                    clearButton.setSize(singleButtonWidth, extraHeight);
                    clearButton.setText(clearText);
                    clearButton.setTabIndex(tabIndex++);
                    clearButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onClearButton"));
                    // Clear starts enabled only when a previous key prefilled the fields.
                    clearButton.setEnabled((tokens != null ? true : false));
                    addControl(clearButton);

                    pasteButton.setLocation((x + singleButtonWidth + 2), y);
                    pasteButton.setSize(singleButtonWidth, extraHeight);
                    pasteButton.setText(pasteText);
                    pasteButton.setTabIndex(tabIndex++);
                    pasteButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onPasteButton"));
                    // Paste stays disabled until the timer finds a parseable key on the clipboard.
                    pasteButton.setEnabled(false);
                    addControl(pasteButton);

                    x = pageLocation.x;
                    y += clearButton.getSize().y + getStandardSpacing();

                    if (isNeed)
                    {
                        // For LICENSE_KEY_NEED the reminder checkbox follows the buttons;
                        // onKeyChanged keeps it enabled only while every field is empty.
                        dontRemindAgainCheck.setLocation(x, y);
                        dontRemindAgainCheck.setSize(new com.ms.wfc.ui.Point(pageSize.x, buttonHeight));
                        dontRemindAgainCheck.setTabIndex(tabIndex++);
                        dontRemindAgainCheck.setText(ExecutiveStrings.getLocalizedString("DLG_LICENSE_KEY_DONT_REMIND"));
                        addControl(dontRemindAgainCheck);

                        y += (dontRemindAgainCheck.getSize().y + getStandardSpacing());
                    }

                    if (showUsePreviousLink)
                    {
                        usePreviousLink.setLocation(x, y);
                        // The link is sized exactly to its measured caption.
                        com.ms.wfc.ui.Point pt = g.getTextSize(PREVIOUS_KEY_TEXT);


                        usePreviousLink.setSize(pt);
                        usePreviousLink.setTabIndex(tabIndex++);
                        usePreviousLink.setText(PREVIOUS_KEY_TEXT);
                        usePreviousLink.setTextAlign(com.ms.wfc.ui.HorizontalAlignment.LEFT);
                        usePreviousLink.addOnClick(new com.ms.wfc.core.EventHandler(this, "onUsePreviousLink"));
                        addControl(usePreviousLink);

                        y += (usePreviousLink.getSize().y + getStandardSpacing());
                    }

                    // Polling starts only in the key-entry layout; onExitModal disposes the timer.
                    pasteTimer.setInterval(PASTE_INTERVAL);
                    pasteTimer.addOnTimer(new com.ms.wfc.core.EventHandler(this, "onPasteTimer"));
                    pasteTimer.setEnabled(true);
                }


                // x is at the page's left edge here in every branch, so the site key and the
                // current-license line align with the message.
                siteKeyLabel.setLocation(x, y);
                siteKeyLabel.setSize(new com.ms.wfc.ui.Point(pageSize.x, buttonHeight));
                siteKeyLabel.setTabStop(false);
                addControl(siteKeyLabel);

                // The site key comes from LicenseDll and is formatted into localized text.
                siteKeyLabel.setText(ExecutiveStrings.getLocalizedString("EXECUTIVE_MACHINE_SITEKEY", LicenseDll.getSingleton().getSiteKey()));

                y += siteKeyLabel.getSize().y + getStandardSpacing();

                if ( currentLicense != null)
                {
                    // add current license
                    currentKeyLabel.setLocation(x, y);
                    com.ms.wfc.ui.Point currentKeyLabelSize = getTextSize(false, currentLicense, pageSize.x);
                    currentKeyLabel.setSize(new com.ms.wfc.ui.Point(pageSize.x, currentKeyLabelSize.y));
                    currentKeyLabel.setTabStop(false);
                    addControl(currentKeyLabel);

                    currentKeyLabel.setText(currentLicense);

                    y += currentKeyLabel.getSize().y + getStandardSpacing();
                }
            }
            finally
            {
                g.dispose();
            }
        }

        /// <summary> Method onExitModal
        /// </summary>
        override public bool onExitModal(int result)
        {
            if (queryType != LICENSE_DETAILS)
            {
                // A reminder choice counts only if the box is both enabled and checked, so typing
                // any key text, which disables the box, cancels it. Types that never added the box
                // leave it unchecked, giving false.
                dontRemindAgain = this.dontRemindAgainCheck.getEnabled() && this.dontRemindAgainCheck.getChecked();
            }

            // The key is captured only for key-entry types closed with OK. Exit, the previous-key
            // link or any other result leaves licenseKey as it was.
            if (queryType != LICENSE_DETAILS
                && queryType != LICENSE_GRANT_LIMITATION
                && queryType != PRE_V3_LICENSE_GRANT_LIMITATION
                && queryType != PRE_V3_KEY_SUPERCEDE_REMINDER
                && result == RESULT_OK)
            {
                // Only the first group is tested: a blank first group gives a null key, meaning no
                // key was entered.
                if (com.ms.vjsharp.lang.StringImpl.length(com.ms.vjsharp.lang.StringImpl.trim(keyEdits[0].getText())) == 0)
                {
                    licenseKey = null;
                }
                else
                {
                    // Groups are joined with dashes in field order, e.g.
                    // ABCDE-FGHIJ-KLMNO-PQRST-UVWXY.
                    StringBuilder key = new StringBuilder();
                    for (int index = 0; index < keyEdits.Length; index++)
                    {
                        if (index > 0)
                        {
                            key.Append('-');
                        }

                        key.Append(keyEdits[index].getText());
                    }
                    licenseKey = key.ToString();
                }
            }

            // The timer is disposed on every exit so clipboard polling stops; returning true lets
            // the page close.
            pasteTimer.dispose();
            return true;
        }

        /// <summary> Method getDontRemindAgainKey
        /// </summary>
        /// <returns> boolean
        /// </returns>
        public virtual bool getDontRemindAgainKey()
        {
            // Meaningful only after onExitModal has run.
            return dontRemindAgain;
        }

        /// <summary> Method getLicenseKey
        /// </summary>
        /// <returns> String
        /// </returns>
        public virtual String getLicenseKey()
        {
            // Null until OK is pressed on a key-entry type with a non-blank first group.
            return licenseKey;
        }

        /// <summary> Method getLicenseKeyFromClipboard
        /// </summary>
        private String getLicenseKeyFromClipboard()
        {
            // Only string clipboard content is considered, and it counts only if
            // LicenseKey.fromKeyString parses it without throwing.
            com.ms.wfc.app.IDataObject data = com.ms.wfc.app.Clipboard.getDataObject();
            if (data.getDataPresent(java.lang.Class.FromType(typeof(String))))
            {
                String key = (String)data.getData(java.lang.Class.FromType(typeof(String)));
                LicenseKey licenseKey = null;

                try
                {
                    licenseKey = LicenseKey.fromKeyString(key);
                }
                catch (System.Exception)
                {
                    // ignore - mungled
                }

                if (licenseKey != null)
                {
                    // pasteLicenseKey is replaced here but never cleared, so once a parseable key
                    // has been seen the method keeps returning it after the clipboard changes.
                    pasteLicenseKey = key;
                }
            }

            return pasteLicenseKey;
        }

        private void onClearButton(Object sender, Event @event)
        {
            // Clearing each field raises onKeyChanged, which disables Clear, re-enables the
            // reminder box and sets OK by query type.
            for (int index = 0; index < keyEdits.Length; index++)
            {
                keyEdits[index].setText("");
            }

            keyEdits[0].focus();
        }

        private void onKeyChanged(Object sender, Event @event)
        {
            // hasValue is never changed, so the XOR at the end amounts to "not empty".
            bool hasValue = true;
            bool isEmpty = true;
            bool isFull = true;

            for (int index = 0; index < keyEdits.Length; index++)
            {
                // Lengths are taken after trimming, so spaces do not count toward a full group.
                int len = com.ms.vjsharp.lang.StringImpl.length(com.ms.vjsharp.lang.StringImpl.trim(keyEdits[index].getText()));

                if (len > 0)
                {
                    isEmpty = false;
                }

                if (len != 5)
                {
                    isFull = false;
                }

                // Auto-advance checks only the field that raised the event, and the last field
                // never passes focus on.
                if (index < keyEdits.Length - 1 && (Object)keyEdits[index] == sender)
                {
                    com.ms.win32.POINT point = new com.ms.win32.POINT();
                    User32.GetCaretPos(point);

                    int aw = keyEdits[index].getFont().getFontMetrics().averageWidth;
                    // The threshold is 4.5 average widths: with averageWidth 8 it is 36, so focus
                    // moves once the caret passes about four characters, that is as the fifth is
                    // typed.
                    int maxCaretX = 4 * aw + aw / 2;

                    if (point.x > maxCaretX)
                    {
                        keyEdits[index + 1].focus();
                    }
                }
            }

            // Clear is enabled whenever any field has text.
            clearButton.setEnabled(isEmpty ^ hasValue);
            // OK needs all five groups full, or, for LICENSE_KEY_NEED only, all empty.
            okButton.setEnabled((isFull || (isEmpty && queryType == LICENSE_KEY_NEED)) ? true : false);
            // The reminder box is usable only while every field is empty.
            dontRemindAgainCheck.setEnabled(isEmpty);
        }

        private void onPasteButton(Object sender, Event e)
        {
            // Refreshes pasteLicenseKey from the clipboard before splitting it.
            this.getLicenseKeyFromClipboard();

            if (pasteLicenseKey != null)
            {
                // One dash-separated token per field; each setText raises onKeyChanged, so the
                // button states follow as the groups fill.
                java.util.StringTokenizer tokens = new java.util.StringTokenizer(pasteLicenseKey, "-");

                for (int index = 0; index < keyEdits.Length; index++)
                {
                    keyEdits[index].setText(tokens.nextToken());
                }
            }
        }

        private void onPasteTimer(Object sender, Event e)
        {
            // Runs every PASTE_INTERVAL and parses the clipboard again each time.
            pasteButton.setEnabled((this.getLicenseKeyFromClipboard() != null ? true : false));
        }

        private void onUsePreviousLink(Object sender, Event e)
        {
            // Closing with RESULT_USE_PREVIOUS skips key assembly in onExitModal.
            exitModal(RESULT_USE_PREVIOUS);
        }

        /// <summary>
        /// Five groups per key; each field also holds five characters.
        /// </summary>
        private const int LICENSE_KEY_GROUP_COUNT = 5;
        private const int LICENSE_DETAILS_ADDTIONAL_BORDER = 6;
        /// <summary>
        /// Clipboard polling period for the timer, in milliseconds.
        /// </summary>
        private const int PASTE_INTERVAL = 500;

        /// <summary>
        /// Query-type codes given to the constructor; they select the message and the layout.
        /// </summary>
        private const int LICENSE_KEY_NEW_NEED = 1;
        private const int LICENSE_KEY_INVALID = 2;
        private const int LICENSE_EXPIRED = 3;
        private const int LICENSE_GRANT_LIMITATION_THIS_LICENSE = 4;
        private const int LICENSE_KEY_NEED = 5;
        private const int LICENSE_DETAILS = 6;
        private const int LICENSE_GRANT_LIMITATION = 7;
        private const int PRE_V3_LICENSE_GRANT_LIMITATION = 8;
        private const int PRE_V3_KEY_SUPERCEDE_REMINDER = 9;

        /// <summary>
        /// License type codes compared with getLicenseType and with arguments[1].
        /// </summary>
        private const int LICENSE_TYPE_TRIAL = 1;
        private const int LICENSE_TYPE_EDUCATIONAL = 7;
        private const int LICENSE_TYPE_TEACHER = 8;

        /// <summary>
        /// Key versions from getVersion: only version 3 shows the current license, and versions 1
        /// and 2 can trigger the pre-v3 reminder.
        /// </summary>
        private const int KEY_VERSION_1 = 1;
        private const int KEY_VERSION_2 = 2;
        private const int KEY_VERSION_3 = 3;

        /// <summary>
        /// Product codes read from arguments[0] in the details view.
        /// </summary>
        private const int LIC_STANDARD = 1;
        private const int LIC_PROFESSIONAL = 2;
        private const int LIC_BASIC = 3;
        private const int LIC_CLASSIC = 4;
        private const int LIC_EXPERT = 5;
        private const int LIC_XPRESS = 6;
        private const int LIC_XPRESS_PLUS = 7;

        /// <summary>
        /// Passed to SplashButton: OK is primary on Enter, Exit is cancel on Escape.
        /// </summary>
        private const int BUTTON_TYPE_PRIMARY = 1;
        private const int BUTTON_TYPE_CANCEL = 2;
        private const int BUTTON_KEY_ENTER = 1;
        private const int BUTTON_KEY_ESCAPE = 4;

        /// <summary>
        /// Result codes seen by onExitModal; only RESULT_OK captures a key.
        /// </summary>
        private const int RESULT_OK = 1;
        private const int RESULT_USE_PREVIOUS = 2;

        private static readonly int SPACING = 2;
        /// <summary>
        /// The link caption is a fixed English string, not looked up through ExecutiveStrings.
        /// </summary>
        private static readonly String PREVIOUS_KEY_TEXT = "Use previous key...";

        /// <summary>
        /// Set once by the constructor and read by onAddControls and onExitModal.
        /// </summary>
        private readonly String previousKey;
        private readonly int queryType;
        private readonly Object[] arguments;
        private readonly String validKey;
        /// <summary>
        /// Created with the page, started only in the key-entry layout, disposed in onExitModal.
        /// </summary>
        private readonly com.ms.wfc.app.Timer pasteTimer = new com.ms.wfc.app.Timer();

        /// <summary>
        /// Outcome fields, filled by onExitModal and read through the public getters.
        /// </summary>
        private bool dontRemindAgain = false;
        private String licenseKey;
        /// <summary>
        /// Last clipboard key that parsed; onPasteButton splits it into the fields.
        /// </summary>
        private String pasteLicenseKey;

        private readonly com.ms.wfc.core.EventHandler keyChangedEventHandler;
        private readonly SplashTextArea informationLabel = new SplashTextArea();
        /// <summary>
        /// Elements are created only in the key-entry layout and stay null for other types;
        /// onExitModal reads them only for key-entry types.
        /// </summary>
        private readonly com.ms.wfc.ui.Edit[] keyEdits = new com.ms.wfc.ui.Edit[LICENSE_KEY_GROUP_COUNT];
        private readonly com.ms.wfc.ui.Label[] dashLabels = new com.ms.wfc.ui.Label[LICENSE_KEY_GROUP_COUNT - 1];
        private readonly com.ms.wfc.ui.CheckBox dontRemindAgainCheck = new com.ms.wfc.ui.CheckBox();
        private readonly com.ms.wfc.ui.Button clearButton = new com.ms.wfc.ui.Button();
        private readonly com.ms.wfc.ui.Button pasteButton = new com.ms.wfc.ui.Button();
        private readonly HyperLink usePreviousLink = new HyperLink();
        private readonly com.ms.wfc.ui.Label licenseInfoLabel = new com.ms.wfc.ui.Label();
        private readonly HyperLink licenseInfoLink = new HyperLink();
        private readonly HyperLink additionalLicenseLink = new HyperLink();
        private readonly com.ms.wfc.ui.Label productLabel = new com.ms.wfc.ui.Label();
        private readonly com.ms.wfc.ui.Label productValueLabel = new com.ms.wfc.ui.Label();
        private readonly com.ms.wfc.ui.Label versionRestrictionLabel = new com.ms.wfc.ui.Label();
        private readonly com.ms.wfc.ui.Label versionRestrictionValueLabel = new com.ms.wfc.ui.Label();
        private readonly com.ms.wfc.ui.Label expiryLabel = new com.ms.wfc.ui.Label();
        private readonly com.ms.wfc.ui.Label expiryValueLabel = new com.ms.wfc.ui.Label();
        private readonly com.ms.wfc.ui.Label siteKeyLabel = new com.ms.wfc.ui.Label();
        private readonly com.ms.wfc.ui.Label currentKeyLabel = new com.ms.wfc.ui.Label();

        /// <summary>
        /// okButton exists for every layout; exitButton is created only in the key-entry layout.
        /// </summary>
        private SplashButton okButton;
        private SplashButton restartButton;
        private SplashButton exitButton;
    }
}
