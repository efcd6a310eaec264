/*
 * Emails a JPEG snapshot of the collaboration browser's view as an attachment through the
 * operating system's mail handler. Failures are shown to the user or passed to the problem
 * reporter.
 */
namespace com.renvonix.collaboration.ui
{
using System;


using com.renvonix.collaboration.client;
using com.renvonix.utils;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
public partial class CollaborationCommandFactory
{
	[com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaFlags(32)]
	public class EmailSnapshotCommand : CollaborationCommandFactory.CollaborationCommand
	{
		public override void  execute()
{
			try
{
				TemporaryFile tempFile = TemporaryFile.newTemporaryFile(".jpg");
				browser.saveJPGSnapshot(tempFile);

				// The attachment is named after the browser title plus a snapshot index: title
				// "Part1" and index 3 give "Part1(3).jpg".
				String email_snapFilename = browser.getTitle() + "(" + browser.assignSnapshotIndex() + ").jpg";

				com.renvonix.email.Email email = new com.renvonix.email.Email();
				email.addAttachment(new com.renvonix.email.Attachment(tempFile, email_snapFilename));
				com.renvonix.os.OSAdapter.getSingleton().sendEmail(email);
			}
			catch (com.renvonix.os.EmailException emailException)
{
				// An EmailException with error code 1 is dropped silently; any other code shows a
				// localized error box with the exception message.
				if (emailException.errorCode != 1)
{
					String title = com.renvonix.executive.locale.LString.getLocalizedString("ERROR_SENDING_EMAIL");
					String detail = com.renvonix.executive.locale.LString.getLocalizedString("SEND_EMAIL_PAGE_EMAIL_ERROR", emailException.getMessage());
					com.renvonix.ui.FlatMessageBox.show(detail, title, com.ms.wfc.ui.MessageBox.ICONERROR);
				}
			}
			catch (Exception e)
{
				// Any other failure is wrapped as a Throwable and passed to the application's
				// problem reporter.
				java.lang.Throwable ce = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ApplicationContext.getSingleton().getProblemReporter().report(ce, true, false);
			}
		}
		public override bool isAvailable()
{
			return true;
		}
		public EmailSnapshotCommand(ICollaborationBrowser dummy0) : base(dummy0)
{
		}
	}
}
}
