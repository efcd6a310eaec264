/*
 * Builds the menu commands for publishing a design and holds the checks they share. Each factory
 * method wraps the browser in a command object, except send-for-review, which gets a NullCommand
 * that does nothing. BasePDFPublishCommand.internalIsAvailable decides whether a publishing mode
 * may be offered for the current browser. internalExecute refuses an empty part or assembly and
 * otherwise opens the PDFPublishingWizard in that mode.
 */
using System.Windows.Forms;

using com.renvonix.engineering;
using com.renvonix.engineering.app;
using com.renvonix.design;
using com.renvonix.design.app;
using com.renvonix.design.client;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.topology;

using ms = com.ms;
using com.renvonix.client;


namespace com.renvonix.ui
{
	public partial class PublishPDFCommandFactory
	{
		public PublishPDFCommandFactory()
		{
		}

		public static MenuCommand newPublishToPDFCommand(StandardBrowser editorIn) {
			return new FirstPublishPDFCommand(editorIn);
		}
		
		public static MenuCommand newContinuePublishingCommand(StandardBrowser editorIn) {
			return new SecondPublishPDFCommand(editorIn);
		}

		public static MenuCommand newPublishHTMLCommand(StandardBrowser editorIn) {
			return new ThirdPublishPDFCommand(editorIn);
		}

		public static MenuCommand newSendForReviewCommand(StandardBrowser editorIn) {
			return new NullCommand();
		}

		/// <summary>
		/// Localized once, when the class is first used, and shared as the title of both
		/// empty-design message boxes.
		/// </summary>
		private static readonly string MESSAGE_BOX_TITLE = LString.getLocalizedString("DELIVERY_AND_RESUBMIT");
		private static readonly string EMPTY_PART_ERROR  = LString.getLocalizedString("EMPTYPART_TO_PUBLISH");
		private static readonly string EMPTY_ASSEMBLY_ERROR  = LString.getLocalizedString("EMPTY_ASSEMBLY_TO_PUBLISH");

		/// <summary>
		/// Mode codes passed as executedFrom to the checks below and on to the wizard. Only codes 0
		/// to 2 get the design and editor checks.
		/// </summary>
		public const int PUBLISH_TO_PDF          = 0;
		public const int CONTINUE_PUBLISHING     = 1;
		public const int PUBLISH_TO_HTML         = 2;
		/// <summary>Publishing started by PSharer; no command of this program starts it.</summary>
		public const int PUBLISH_FROM_PSHARER    = 3;

		abstract public class BasePDFPublishCommand : MenuCommand {
			/// <summary>
			/// Checks run only for modes 0 to 2 inside a DesignEditor; any other mode or browser
			/// goes straight to the wizard. For example, mode 3 skips the empty-design test
			/// entirely. A failed check shows a message and returns before any wizard is created.
			/// </summary>
			static public void internalExecute(StandardBrowser editorIn, int executedFrom) {
				if(((executedFrom == PublishPDFCommandFactory.PUBLISH_TO_PDF) ||
					(executedFrom == PublishPDFCommandFactory.CONTINUE_PUBLISHING) ||
					(executedFrom == PublishPDFCommandFactory.PUBLISH_TO_HTML)) &&
					(editorIn is DesignEditor)) {

					IDesign design = ((DesignEditor) editorIn).getCurrentDesign().getDesign();
					if (design is IDesignPart) {
						ISolidBody solidBody = null;
						solidBody = ((IDesignPart) design).getSolidBody();
						if (solidBody == null) {
							ms.wfc.ui.MessageBox.show(PublishPDFCommandFactory.EMPTY_PART_ERROR, PublishPDFCommandFactory.MESSAGE_BOX_TITLE);
							return;
						}
					} else {
						// Any design that is not a part is treated as an assembly. It must have at
						// least one unique part, so a count of 0 stops publishing.
						int count = 0;
						count = ((IDesignAssembly) design).getNumberOfUniqueParts();
						if (count <= 0) {
							ms.wfc.ui.MessageBox.show(PublishPDFCommandFactory.EMPTY_ASSEMBLY_ERROR, PublishPDFCommandFactory.MESSAGE_BOX_TITLE);
							return;
						}
					}
				}

				PDFPublishingWizard wizard = null;
				wizard = new PDFPublishingWizard((EngineeringBrowser) editorIn, executedFrom);
				wizard.showPage();
			}
		
			/// <summary>
			/// Returns true for any mode other than 0 to 2. For those three modes, a DesignEditor
			/// must not be collaborating and must have a loaded design. In the exploded view of an
			/// assembly, HTML is refused and the other modes follow the full-publishing right. A
			/// DesignEditor outside that view falls through to true.
			/// </summary>
			static public bool internalIsAvailable(StandardBrowser editorIn, int executedFrom)  {
				if ((executedFrom == PublishPDFCommandFactory.PUBLISH_TO_PDF) ||
					(executedFrom == PublishPDFCommandFactory.CONTINUE_PUBLISHING) ||
					(executedFrom == PublishPDFCommandFactory.PUBLISH_TO_HTML)) {

					if (editorIn is DesignEditor) {
						DesignContext context = null;
						context = ((DesignEditor) editorIn).getContext();
						if (context.isCollaborating())
							return false;
						if (!((DesignEditor) editorIn).hasDesignLoaded())
							return false;

						IDesign design = ((DesignEditor) editorIn).getCurrentDesign().getDesign();
						if (design == null)
							return false;

						if (((DesignEditor)editorIn).isEditingAssemblyExplodedView()) {
							if (executedFrom == PublishPDFCommandFactory.PUBLISH_TO_HTML)
								return false;
							else
								return ClientContext.getSingleton().mayUseFullPublishing(); 
						}
					} else if (editorIn is com.renvonix.drawing.app.DrawingBrowser || editorIn is com.renvonix.BOM.app.BOMEditor) {
						// Drawing and BOM browsers depend only on the full-publishing right; every
						// other kind of browser is refused.
						return ClientContext.getSingleton().mayUseFullPublishing(); 
					} else 
						return false;
				}
				return true;
			}

			override public bool isRequired() {
				return true;
			}
		}

		/// <summary>
		/// Placeholder command that does nothing when executed.
		/// </summary>
		[ms.vjsharp.cor.InnerAttribute()]
		public class NullCommand : MenuCommand {
			override public void execute() {}
			override public bool isAvailable() {
				{
					return true;
				}
			}
		}
	}
}
