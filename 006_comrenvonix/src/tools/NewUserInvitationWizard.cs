/*
 * Runs a three-page dialog that builds and sends an email from the current user to one or more
 * typed addresses. The first page collects the recipients and the sender's name, the second lets
 * the user edit the subject and add a personal note above a fixed localized product text, and the
 * third confirms the send. The wizard object holds all entered data in its fields; each nested
 * page reads those fields when it is added to the form and writes them back from its Next, Back or
 * Finish handler. Every move between pages removes the old page before adding the new one, and
 * Finish sends the mail through the OS adapter and records the outcome with the auditor.
 */
using System;
using com.renvonix.admin.client;
using com.renvonix.client;
using com.renvonix.email;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.renvonix.admin;
using com.renvonix.os;
namespace com.renvonix.tools
{
	public partial class NewUserInvitationWizard : ResourceForm
	{
		private readonly string FORM_TITLE;

		private static readonly Color PAGE_BACKGROUND = new Color(238, 236, 225);

		/// <summary>
		/// Layout values in unscaled design pixels; StepPage multiplies them by the logical scale
		/// factors, so at scale 1 a page starts 60 down and is (395 + 15) wide by (300 - 35) tall.
		/// </summary>
		private const int LEFT_MARGIN = 15;

		private const int TOP_MARGIN = 60;

		private const int BOTTOM_MARGIN = 35;

		private const int WIDTH = 395;

		private const int HEIGHT = 300;

		/// <summary>
		/// Pixels per logical inch at normal font size; setScalingFactor divides it by the screen's
		/// value.
		/// </summary>
		private const float DPI_NORMAL_FONT = 96f;

		/// <summary>
		/// Index values passed to GetDeviceCaps to read the screen's horizontal and vertical pixels
		/// per logical inch.
		/// </summary>
		private const int LOGPIXELSX = 88;

		private const int LOGPIXELSY = 90;

		private const string EMPTY_STRING = "";

		private const string SPACE = " ";

		private const string CRLF = "\r\n";

		/// <summary>
		/// Placeholders in the localized product text that getProductMessage swaps for the sender's
		/// name and user name.
		/// </summary>
		private readonly String TOKEN_HOSTNAME;

		private readonly String TOKEN_USERNAME;

		/// <summary>
		/// Read once for the type and applied to every page and control position and size.
		/// </summary>
		private static readonly double LOGICAL_SCALE_X = GraphicsHelper.getLogicalScalingX();

		private static readonly double LOGICAL_SCALE_Y = GraphicsHelper.getLogicalScalingY();

		/// <summary>
		/// Sender name used in the subject and product text; seeded from the full-name property and
		/// overwritten from the first page's edit box.
		/// </summary>
		private String hostName;

		/// <summary>
		/// Index into stepPages of the page now on the form.
		/// </summary>
		private int currentStep;

		/// <summary>
		/// Recipient text as typed and trimmed, split on separators only in sendEmail; cleared
		/// whenever the last page is shown.
		/// </summary>
		private String associateEmail;

		private String emailSubject;

		/// <summary>
		/// Personal note typed on the second page; getEmailMessage places it above the product
		/// text.
		/// </summary>
		private String hostEmailMessage;

		/// <summary>
		/// Product text with its tokens already replaced, refreshed by the first page's saveData.
		/// </summary>
		private String productMessage;

		/// <summary>
		/// Localized product template before substitution; null until getProductMessage first reads
		/// it.
		/// </summary>
		private String cachedProductMessage;

		private BoundUser hostUser;

		private UserInformationStepPage userInformationPage;

		private SendEmailStepPage sendEmailPage;

		private FinishStepPage finishPage;

		/// <summary>
		/// Pages in display order; the last index is the confirmation page, which several checks
		/// compare currentStep against.
		/// </summary>
		private readonly StepPage[] stepPages;

		private Container components;

		private FlatButton cancelButton;

		private FlatButton finishButton;

		private FlatButton nextButton;

		private FlatButton backButton;

		private FlatLabel stepLabel;

		public NewUserInvitationWizard() : base()
		{
			FORM_TITLE = LString.getLocalizedString("DLG_NewUserInvitationWizard_2");
			TOKEN_HOSTNAME = "$HOSTNAME";
			TOKEN_USERNAME = "$USERNAME";
			currentStep = 0;
			associateEmail = "";
			emailSubject = "";
			hostEmailMessage = "";
			productMessage = "";
			cachedProductMessage = null;
			// The current user supplies the user-name token and the full-name lookup below.
			hostUser = ClientContext.getSingleton().getUserContext().getUser();
			userInformationPage = new UserInformationStepPage(this, this);
			sendEmailPage = new SendEmailStepPage(this, this);
			finishPage = new FinishStepPage(this, this);
			StepPage[] pages = { userInformationPage, sendEmailPage, 
				finishPage };
			stepPages = pages;
			components = new Container();
			cancelButton = new FlatButton();
			finishButton = new FlatButton();
			nextButton = new FlatButton();
			backButton = new FlatButton();
			stepLabel = new FlatLabel();
			String fullName = "";
			// Any failure in the full-name lookup is logged and leaves the name empty, so the
			// dialog still opens and the first page asks for a name.
			try
			{
				UserProperty userProperty = UserStatusContext.getSingleton().getUserStatus(hostUser, true).userProperties.getProperty(UserPropertyDefinition.PROPERTY_FULL_NAME);
				// A missing or blank property also leaves the name empty.
				if (userProperty != null && userProperty.value != null && 
					userProperty.value.Trim().Length > 0)
				{
					fullName = userProperty.value;
				}
			}
			catch (System.Exception e)
			{
				ApplicationContext.logException(e);
			}
			hostName = fullName;
			// Sets the auto-scale base from the form font and screen resolution before initForm
			// lays out the controls.
			setScalingFactor();
			initForm();
			initUIScheme();
		}

		public override void dispose()
		{
			base.dispose();
			components.dispose();
			// Pages not currently on the form are disposed here as well as the one shown.
			for (int i = 0; i < stepPages.Length; i++)
			{
				stepPages[i].dispose();
			}
		}

		public override void onClosing(CancelEvent @event)
		{
			base.onClosing(@event);
			// Only a close from the last page reports OK; Finish moves there only after sendEmail
			// returns true.
			if (this.currentStep == stepPages.Length - 1)
			{
				setDialogResult(DialogResult.OK);
			}
		}

		public override void onCreateControl()
		{
			base.onCreateControl();
			// The first page is added once the form's control exists; every later move goes
			// through updateStepPage.
			createStepPage(0);
		}

		/// <summary>
		/// Adds the given page to the form and sets each button from that page's answers; the
		/// caller must already have removed the previous page.
		/// </summary>
		private void createStepPage(int newStepIndex)
		{
			this.currentStep = newStepIndex;
			StepPage stepPage = stepPages[this.currentStep];
			stepPage.createControls();
			this.stepLabel.setText(stepPage.getTitle());
			this.nextButton.setEnabled(stepPage.canStepForward());
			this.backButton.setEnabled(stepPage.canStepBackward());
			this.finishButton.setEnabled(stepPage.canFinish());
			// Cancel is disabled on the last page, where the finish button closes the dialog
			// instead.
			this.cancelButton.setEnabled(this.currentStep + 1 != stepPages.Length);
			finishButton.setText(((this.currentStep + 1 
				== stepPages.Length) ? LString.getLocalizedString("DLG_NewUserInvitationWizard_10") 
				: LString.getLocalizedString("DLG_NewUserInvitationWizard_19")));
			// Clearing the recipients means a return to the first page through Next starts with an
			// empty address box while keeping the name.
			if ((this.currentStep + 1) == stepPages.Length)
			{
				associateEmail = "";
			}
		}

		private void destroyStepPage(int oldStepIndex)
		{
			this.stepPages[oldStepIndex].destroyControls();
		}

		/// <summary>
		/// The product text of the invitation: the localized message, read once, with its host
		/// name and user name tokens replaced by the host's name and sign-in name.
		/// </summary>
		private String getProductMessage()
		{
			if (cachedProductMessage == null)
			{
				cachedProductMessage = LString.getLocalizedString("DLG_NewUserInvitationWizard_PRODUCT_MESSAGE");
			}
			// Substitution runs on every call with the current hostName, so saveData must update
			// hostName before calling this.
			String message = replaceToken(cachedProductMessage, TOKEN_HOSTNAME, hostName);
			return replaceToken(message, TOKEN_USERNAME, hostUser.getUserName());
		}

		private String getEmailMessage()
		{
			// Example: the note "See you there" yields that line, two blank lines, then the
			// product text; a blank or whitespace-only note sends the product text alone.
			if (hostEmailMessage != null && hostEmailMessage.Trim().Length > 0)
			{
				return (hostEmailMessage + "\r\n" + "\r\n" + "\r\n" + this.productMessage);
			}
			else
			{
				return productMessage;
			}
		}

		private void initUIScheme()
		{
			setBackColor(PAGE_BACKGROUND);
			setText(FORM_TITLE);
			setIcon((Icon) LImage.getLocalizedImage("RENVONIX_ICON_SMALL"));
		}

		private void onBackButtonClick(System.Object source, Event e)
		{
			StepPage stepPage = this.stepPages[this.currentStep];
			bool accepted = stepPage.processBackClick();
			// The page may veto the move, and step 0 never moves back even when its handler
			// accepts.
			if (accepted && this.currentStep != 0)
			{
				updateStepPage(this.currentStep, this.currentStep - 1);
			}
		}

		private void onCancelButtonClick(System.Object source, Event e)
		{
			this.close();
		}

		private void onFinishButtonClick(System.Object source, Event e)
		{
			StepPage stepPage = this.stepPages[this.currentStep];
			bool accepted = stepPage.processFinishClick();
			if (accepted)
			{
				// Before the last page, Finish sends the mail; on the last page it closes the
				// dialog.
				if (this.currentStep + 1 != stepPages.Length)
				{
					// Resets the pages between the current one and the last page. From step 0 this
					// resets the second page, giving the default subject and an empty note; from
					// step 1 the range is empty, so the typed subject and note are kept.
					for (int i = this.currentStep + 1; i < stepPages.Length - 1; i++)
					{
						(stepPages[i]).reset();
					}
					bool sent = sendEmail();
					// A failed send stays on the current page so the user can change the input and
					// try again.
					if (sent)
					{
						updateStepPage(this.currentStep, stepPages.Length - 1);
					}
				}
				else
				{
					this.close();
				}
			}
		}

		private void onNextButtonClick(System.Object source, Event e)
		{
			StepPage stepPage = this.stepPages[this.currentStep];
			bool accepted = stepPage.processNextClick();
			if (accepted)
			{
				if (this.currentStep < stepPages.Length - 1)
				{
					updateStepPage(this.currentStep, this.currentStep
						 + 1);
				}
				else
				{
					// Next on the last page wraps to the first page to start another message.
					if (this.currentStep == stepPages.Length - 1)
					{
						updateStepPage(this.currentStep, 0);
					}
				}
			}
		}

		/// <summary>
		/// Replaces every ordinal occurrence of oldToken, searching only the text after each match,
		/// so inserted text is never searched again. A null argument or no match returns the input
		/// unchanged. Example: "Hi $HOSTNAME, $HOSTNAME" with "Ann" appends "Hi Ann" and keeps ",
		/// $HOSTNAME", then appends ", Ann" and keeps "", giving "Hi Ann, Ann".
		/// </summary>
		public virtual String replaceToken(String originalString, String oldToken, String newToken
			)
		{
			if (originalString == null || oldToken == null || newToken == null)
			{
				return originalString;
			}
			String result = "";
			String before = "";
			String after = "";
			String remaining = originalString;
			// startIndex stays 0 because remaining is cut after each match, and tokenIndex is
			// measured within remaining.
			int startIndex = 0;
			int length = remaining.Length;
			int tokenIndex = originalString.IndexOf(oldToken, StringComparison.Ordinal);
			if (tokenIndex == -1)
			{
				return originalString;
			}
			while (tokenIndex != -1)
			{
				before = remaining.Substring(startIndex, tokenIndex - startIndex);
				after = remaining.Substring(tokenIndex + oldToken.Length, length - (tokenIndex 
					+ oldToken.Length));
				result += before;
				result += newToken;
				remaining = after;
				length = remaining.Length;
				tokenIndex = after.IndexOf(oldToken, StringComparison.Ordinal);
			}
			// after holds the text past the last match.
			result += after;
			return result;
		}

		private bool sendEmail()
		{
			Email email = new Email();
            email.setSubject(emailSubject);
			email.setBody(this.getEmailMessage());
			// The trailing ';' ends the final address with a separator, so the loop adds it like
			// the others.
			String recipients = associateEmail.Trim() + ';';
			System.Text.StringBuilder address = null;
			System.Text.StringBuilder recipientList = new System.Text.StringBuilder();
			bool first = true;
			for (int i = 0; i < recipients.Length; i++)
			{
				char character = recipients[i];
				if (character == ';' || character == ' ' || character == ',')
				{
					if (address != null)
					{
                        email.addRecipient(address.ToString());
						if (first)
						{
							first = false;
						}
						else
						{
							recipientList.Append(' ');
						}
						recipientList.Append(address.ToString());
						address = null;
					}
					continue;
				}
				if (address == null)
				{
					address = new System.Text.StringBuilder();
				}
				address.Append(character);
			}
			try
			{
				// A successful send is audited with the space-separated recipient list.
				OSAdapter.getSingleton().sendEmail(email, false, this);
				ApplicationContext.getSingleton().getAuditor().addDiscreteItem(LString.getLocalizedString("DLG_NewUserInvitationWizard_72"), true, 
					recipientList.ToString());
				return true;
			}
			catch (EmailException ex)
			{
				ApplicationContext.logException(ex);
				ApplicationContext.getSingleton().getAuditor().addDiscreteItem(LString.getLocalizedString("DLG_NewUserInvitationWizard_72"), false, 
					LString.getLocalizedString("DLG_NewUserInvitationWizard_73", 
					ex.ToString()));
				FlatMessageBox.show(this, LString.getLocalizedString("DLG_NewUserInvitationWizard_70")
					, LString.getLocalizedString("DLG_NewUserInvitationWizard_71"), 0x10
					);
				return false;
			}
		}

		private void setScalingFactor()
		{
			Graphics graphics = Graphics.createScreenGraphics();
			Font oldFont = graphics.getFont();
			graphics.setFont(getFont());
			// Scales the font's average width and height by 96 over the screen's pixels per inch
			// and rounds to nearest; at 120 DPI the factor is 0.8, so an average width of 7 gives
			// (int)(5.6 + 0.5) = 6.
			float scaleX = DPI_NORMAL_FONT / Gdi32.GetDeviceCaps(graphics.getHandle(), LOGPIXELSX);
			float scaleY = DPI_NORMAL_FONT / Gdi32.GetDeviceCaps(graphics.getHandle(), LOGPIXELSY);
			int width = (int)(scaleX * getFont().getFontMetrics().
				averageWidth + 0.5);
			int height = (int)(scaleY * getFont().getFontMetrics().height + 0.5);
			setAutoScaleBaseSize(new Point(width, height));
			// Restores the screen graphics' original font before disposing it.
			graphics.setFont(oldFont);
			graphics.dispose();
		}

		private void updateStepPage(int oldStepIndex, int newStepIndex)
		{
			// Removing first keeps exactly one page on the form at a time.
			destroyStepPage(oldStepIndex);
			createStepPage(newStepIndex);
		}

		private void initForm()
		{
			// Enter triggers Next and Escape triggers Cancel.
			setAcceptButton(nextButton);
			setBorderStyle(FormBorderStyle.FIXED_DIALOG);
			setCancelButton(cancelButton);
			setClientSize(new Point(410, 360));
			setMaximizeBox(false);
			setMinimizeBox(false);
			setStartPosition(FormStartPosition.CENTER_SCREEN);
			stepLabel.setControlID("stepLabel");
			stepLabel.setFont(new Font(Font.DEFAULT_GUI.getName(), (float) (18d * LOGICAL_SCALE_Y), 2));
			stepLabel.setLocation(new Point(LEFT_MARGIN, 10));
			stepLabel.setSize(new Point(380, 48));
			stepLabel.setTabIndex(0);
			stepLabel.setTabStop(false);
			stepLabel.setText(LString.getLocalizedString("DLG_NewUserInvitationWizard_15"));
			cancelButton.setControlID("cancelButton");
			cancelButton.setLocation(new Point(59, 328));
			cancelButton.setSize(new Point(80, 24));
			cancelButton.setTabIndex(1);
			cancelButton.setText(LString.getLocalizedString("DLG_NewUserInvitationWizard_16"));
			cancelButton.addOnClick(new com.ms.wfc.core.EventHandler(onCancelButtonClick));
			backButton.setControlID("backButton");
			backButton.setLocation(new Point(147, 328));
			backButton.setSize(new Point(80, 24));
			backButton.setTabIndex(2);
			backButton.setText(LString.getLocalizedString("DLG_NewUserInvitationWizard_17"));
			backButton.addOnClick(new com.ms.wfc.core.EventHandler(onBackButtonClick));
			// Back starts disabled; createStepPage sets every button's state from the page once
			// the first page is shown.
			backButton.setEnabled(false);
			nextButton.setControlID("nextButton");
			nextButton.setLocation(new Point(235, 328));
			nextButton.setSize(new Point(80, 24));
			nextButton.setTabIndex(3);
			nextButton.setText(LString.getLocalizedString("DLG_NewUserInvitationWizard_18"));
			nextButton.addOnClick(new com.ms.wfc.core.EventHandler(onNextButtonClick));
			finishButton.setControlID("finishButton");
			finishButton.setLocation(new Point(323, 328));
			finishButton.setSize(new Point(80, 24));
			finishButton.setTabIndex(4);
			// The finish button gets no text here; createStepPage sets it for each page.
			finishButton.addOnClick(new com.ms.wfc.core.EventHandler(onFinishButtonClick));
			Control[] controls = { stepLabel, backButton, nextButton, finishButton, 
				cancelButton };
			this.setNewControls(controls);
		}

		/// <summary>
		/// Base for the wizard's pages: each is built once, placed below the title label and added
		/// to or removed from the parent form as the user moves. The can methods drive button
		/// states, and a process handler returning false keeps the wizard on the page.
		/// </summary>
		private abstract class StepPage : StandardPage
		{
			public abstract String getTitle();

			private readonly Form parentForm;

			protected readonly NewUserInvitationWizard wizard;

			public StepPage(NewUserInvitationWizard wizard, Form parentForm) : base
				()
			{
				this.wizard = wizard;
				this.parentForm = parentForm;
				setLocalizationMode(2);
				// At scale 1 the page sits at y = 60 and measures 410 by 265.
				setLocation(0, (int)((double)(TOP_MARGIN * 
					LOGICAL_SCALE_Y)));
				setSize((int)((double)((WIDTH + LEFT_MARGIN) * LOGICAL_SCALE_X)), 
					(int)((double)((HEIGHT - BOTTOM_MARGIN) * 
					LOGICAL_SCALE_Y)));
			}

			public virtual void createControls()
			{
				// Subclasses fill their controls from wizard state before calling this, so current
				// values show when the page is added.
				this.parentForm.add(this);
			}

			public virtual void destroyControls()
			{
				this.parentForm.remove(this);
			}

			public virtual bool canFinish()
			{
				return true;
			}

			public virtual bool canStepForward()
			{
				return true;
			}

			public virtual bool canStepBackward()
			{
				return true;
			}

			public virtual bool processBackClick()
			{
				return true;
			}

			public virtual bool processFinishClick()
			{
				return true;
			}

			public virtual bool processNextClick()
			{
				return true;
			}

			/// <summary>
			/// Does nothing unless overridden; onFinishButtonClick calls it on pages skipped on the
			/// way to the last page.
			/// </summary>
			public virtual void reset()
			{
			}

			public virtual void setControlLocation(Control control, Point
				 location)
			{
				// Converts design coordinates by the logical scale, truncating; at 1.25 the point
				// (15, 40) becomes (18, 50).
				control.setLocation((int)((double)(LOGICAL_SCALE_X
					 * location.x)), (int)((double)(LOGICAL_SCALE_Y * location.
					y)));
			}

			public virtual void setControlSize(Control control, Point size)
			{
				control.setSize((int)((double)(LOGICAL_SCALE_X * size
					.x)), (int)((double)(LOGICAL_SCALE_Y * size.y)));
			}
		}

		/// <summary>
		/// First page: recipient addresses and the sender's name.
		/// </summary>
		private class UserInformationStepPage : StepPage
		{
			private FlatLabel detailsLabel1;

			private FlatLabel associateEmailLabel1;

			private FlatLabel associateEmailLabel2;

			private FlatEdit associateEmailEdit;

			private FlatLabel hostNameLabel;

			private FlatEdit hostNameEdit;

			public UserInformationStepPage(NewUserInvitationWizard wizard, Form parentForm) : base
				(wizard, parentForm)
			{
				detailsLabel1 = new FlatLabel();
				associateEmailLabel1 = new FlatLabel();
				associateEmailLabel2 = new FlatLabel();
				associateEmailEdit = new FlatEdit();
				hostNameLabel = new FlatLabel();
				hostNameEdit = new FlatEdit();
				initForm();
				setLayout(0);
			}

			public override void createControls()
			{
				// Refilled from wizard state each time the page is shown, so returning from later
				// pages keeps earlier entries.
				associateEmailEdit.setText(this.wizard.associateEmail);
				hostNameEdit.setText(this.wizard.hostName);
				base.createControls();
			}

			public virtual void initForm()
			{
				setControlLocation(associateEmailLabel1, new Point(LEFT_MARGIN
					, 0));
				setControlSize(associateEmailLabel1, new Point(400, 16));
				associateEmailLabel1.setTabIndex(2);
				associateEmailLabel1.setTabStop(false);
				associateEmailLabel1.setControlID("associateEmailLabel1");
				associateEmailLabel1.setText(LString.getLocalizedString("DLG_NewUserInvitationWizard_24"));
				setControlLocation(associateEmailLabel2, new Point(LEFT_MARGIN
					, 20));
				setControlSize(associateEmailLabel2, new Point(400, 16));
				associateEmailLabel2.setTabIndex(3);
				associateEmailLabel2.setTabStop(false);
				associateEmailLabel2.setControlID("associateEmailLabel2");
				associateEmailLabel2.setText(LString.getLocalizedString("DLG_NewUserInvitationWizard_9")
					);
				setControlLocation(associateEmailEdit, new Point(LEFT_MARGIN, 
					40));
				setControlSize(associateEmailEdit, new Point(HEIGHT, 20));
				associateEmailEdit.setTabIndex(4);
				associateEmailEdit.setControlID("associateEmailEdit");
				setControlLocation(hostNameLabel, new Point(LEFT_MARGIN, 72));
				setControlSize(hostNameLabel, new Point(400, 16));
				hostNameLabel.setTabIndex(5);
				hostNameLabel.setTabStop(false);
				hostNameLabel.setControlID("hostNameLabel");
				hostNameLabel.setText(LString.getLocalizedString("DLG_NewUserInvitationWizard_27"));
				setControlLocation(hostNameEdit, new Point(LEFT_MARGIN, 92));
				setControlSize(hostNameEdit, new Point(HEIGHT, 20));
				hostNameEdit.setTabIndex(6);
				hostNameEdit.setControlID("hostNameEdit");
				setControlLocation(detailsLabel1, new Point(LEFT_MARGIN, 124));
				setControlSize(detailsLabel1, new Point(400, 16));
				detailsLabel1.setTabIndex(7);
				detailsLabel1.setTabStop(false);
				detailsLabel1.setText(LString.getLocalizedString("DLG_NewUserInvitationWizard_8"));
				detailsLabel1.setControlID("detailsLabel1");
				Control[] controls = { detailsLabel1, associateEmailLabel1, 
					associateEmailLabel2, associateEmailEdit, hostNameLabel, 
					hostNameEdit };
				this.setNewControls(controls);
			}

			public override String getTitle()
			{
				return LString.getLocalizedString("DLG_NewUserInvitationWizard_7");
			}

			public override bool canFinish()
			{
				return true;
			}

			public override bool canStepBackward()
			{
				return false;
			}

			public override bool processBackClick()
			{
				saveData();
				return true;
			}

			public override bool processFinishClick()
			{
				// Finish applies the same checks and save as Next, after which the wizard sends at
				// once.
				return processNextClick();
			}

			public override bool processNextClick()
			{
				// Both fields are trimmed; an empty recipient or name shows a message and keeps
				// the page, with the recipient checked first.
				String email = associateEmailEdit.getText().Trim();
				String name = hostNameEdit.getText().Trim();
				if (email == null || email.Length == 0)
				{
					FlatMessageBox.show(LString.getLocalizedString("DLG_NewUserInvitationWizard_33"), 
						LString.getLocalizedString("DLG_NewUserInvitationWizard_34"), 0
						);
					return false;
				}
				else
				{
					if (name == null || name.Length == 0)
					{
						FlatMessageBox.show(LString.getLocalizedString("DLG_NewUserInvitationWizard_37"), 
							LString.getLocalizedString("DLG_NewUserInvitationWizard_38"), 
							0);
						return false;
					}
				}
				saveData();
				return true;
			}

			private void saveData()
			{
				// The subject is rebuilt from the name on each save, replacing any subject typed
				// on the second page.
				this.wizard.emailSubject = LString.getLocalizedString("DLG_NewUserInvitationWizard_6"
					, hostNameEdit.getText().Trim());
				this.wizard.associateEmail = associateEmailEdit.getText().Trim();
				this.wizard.hostName = hostNameEdit.getText().Trim();
				// hostName is set just above, so the product text picks up the new name.
				this.wizard.productMessage = this.wizard.getProductMessage();
			}
		}

		/// <summary>
		/// Second page: shows the recipients, lets the user edit the subject and a personal note,
		/// and shows the product text read-only.
		/// </summary>
		private class SendEmailStepPage : StepPage
		{
			private FlatLabel toLabel;

			private FlatLabel emailLabel;

			private FlatLabel subjectLabel;

			private FlatEdit subjectEdit;

			private FlatLabel messageLabel;

			private FlatEdit messageEdit;

			private FlatLabel productMessageLabel;

			private FlatEdit productMessageEdit;

			public SendEmailStepPage(NewUserInvitationWizard wizard, Form parentForm) : base
				(wizard, parentForm)
			{
				toLabel = new FlatLabel();
				emailLabel = new FlatLabel();
				subjectLabel = new FlatLabel();
				subjectEdit = new FlatEdit();
				messageLabel = new FlatLabel();
				messageEdit = new FlatEdit();
				productMessageLabel = new FlatLabel();
				productMessageEdit = new FlatEdit();
				initForm();
				setLayout(0);
			}

			public override void createControls()
			{
				// The label shows the raw recipient text from the first page, before sendEmail
				// splits it.
				emailLabel.setText(this.wizard.associateEmail);
				subjectEdit.setText(this.wizard.emailSubject);
				messageEdit.setText(this.wizard.hostEmailMessage);
				productMessageEdit.setText(this.wizard.productMessage
					);
				base.createControls();
			}

			public virtual void initForm()
			{
				setControlLocation(toLabel, new Point(LEFT_MARGIN, 0));
				setControlSize(toLabel, new Point(20, 16));
				toLabel.setTabIndex(1);
				toLabel.setTabStop(false);
				toLabel.setText(LString.getLocalizedString("DLG_NewUserInvitationWizard_59"));
				toLabel.setControlID("toLabel");
				setControlLocation(emailLabel, new Point(65, 0));
				setControlSize(emailLabel, new Point(400, 16));
				emailLabel.setTabIndex(2);
				emailLabel.setTabStop(false);
				emailLabel.setControlID("emailLabel");
				setControlLocation(subjectLabel, new Point(LEFT_MARGIN, 24));
				setControlSize(subjectLabel, new Point(45, 16));
				subjectLabel.setTabIndex(3);
				subjectLabel.setTabStop(false);
				subjectLabel.setText(LString.getLocalizedString("DLG_NewUserInvitationWizard_60"));
				subjectLabel.setControlID("subjectLabel");
				setControlLocation(subjectEdit, new Point(65, 20));
				setControlSize(subjectEdit, new Point(334, 20));
				subjectEdit.setTabIndex(4);
				subjectEdit.setControlID("subjectEdit");
				setControlLocation(messageLabel, new Point(LEFT_MARGIN, 48));
				setControlSize(messageLabel, new Point(383, 16));
				messageLabel.setTabIndex(5);
				messageLabel.setTabStop(false);
				messageLabel.setText(LString.getLocalizedString("DLG_NewUserInvitationWizard_61"));
				messageLabel.setControlID("messageLabel");
				setControlLocation(messageEdit, new Point(LEFT_MARGIN, 68));
				setControlSize(messageEdit, new Point(383, 45));
				messageEdit.setMultiline(true);
				messageEdit.setScrollBars(ScrollBars.VERTICAL);
				messageEdit.setTabIndex(6);
				messageEdit.setControlID("messageEdit");
				setControlLocation(productMessageLabel, new Point(LEFT_MARGIN, 123));
				setControlSize(productMessageLabel, new Point(HEIGHT, 16));
				productMessageLabel.setTabIndex(7);
				productMessageLabel.setTabStop(false);
				productMessageLabel.setText(LString.getLocalizedString("DLG_NewUserInvitationWizard_62")
					);
				productMessageLabel.setControlID("productMessageLabel");
				setControlLocation(productMessageEdit, new Point(LEFT_MARGIN, 
					143));
				setControlSize(productMessageEdit, new Point(383, 85));
				productMessageEdit.setMultiline(true);
				productMessageEdit.setScrollBars(ScrollBars.VERTICAL);
				productMessageEdit.setTabIndex(7);
				productMessageEdit.setReadOnly(true);
				productMessageEdit.setControlID("productMessageEdit");
				Control[] controls = { toLabel, emailLabel, subjectLabel, subjectEdit
					, messageLabel, messageEdit, productMessageLabel, 
					productMessageEdit };
				this.setNewControls(controls);
			}

			public virtual String getMessage()
			{
				return messageEdit.getText();
			}

			public virtual String getSubject()
			{
				return subjectEdit.getText();
			}

			public override String getTitle()
			{
				return LString.getLocalizedString("DLG_NewUserInvitationWizard_5");
			}

			public override bool canStepForward()
			{
				// Next stays disabled here, so the mail is sent only through Finish.
				return false;
			}

			public override bool processBackClick()
			{
				// Keeps the subject and note in the wizard so they reappear if the user comes
				// back.
				this.wizard.emailSubject = subjectEdit.getText();
				this.wizard.hostEmailMessage = messageEdit.getText();
				(productMessageEdit).setText(this.wizard.productMessage
					);
				return true;
			}

			public override bool processFinishClick()
			{
				this.wizard.emailSubject = subjectEdit.getText();
				this.wizard.hostEmailMessage = messageEdit.getText();
				return true;
			}

			public override void reset()
			{
				// Restores the default subject for the current name and clears the note; reached
				// when Finish is pressed on the first page.
				this.wizard.emailSubject = LString.getLocalizedString("DLG_NewUserInvitationWizard_6"
					, this.wizard.hostName.Trim());
				this.wizard.hostEmailMessage = "";
			}
		}

		/// <summary>
		/// Confirmation page: Back is disabled, Next starts another message from the first page,
		/// and Finish closes the dialog.
		/// </summary>
		private class FinishStepPage : StepPage
		{
			private FlatLabel detailsLabel1;

			public FinishStepPage(NewUserInvitationWizard wizard, Form parentForm) : base
				(wizard, parentForm)
			{
				detailsLabel1 = new FlatLabel();
				initForm();
				setLayout(0);
			}

			public virtual void initForm()
			{
				setControlLocation(detailsLabel1, new Point(LEFT_MARGIN, 0));
				setControlSize(detailsLabel1, new Point(400, 16));
				detailsLabel1.setTabIndex(0);
				detailsLabel1.setTabStop(false);
				detailsLabel1.setText(LString.getLocalizedString("DLG_NewUserInvitationWizard_42"));
				detailsLabel1.setControlID("detailsLabel1");
				Control[] controls = { detailsLabel1 };
				this.setNewControls(controls);
			}

			public override String getTitle()
			{
				return LString.getLocalizedString("DLG_NewUserInvitationWizard_39");
			}

			public override bool canStepBackward()
			{
				return false;
			}

			public override bool canStepForward()
			{
				return true;
			}
		}
	}
}
