/*
 * Builds the command center's menu commands. Each static factory method returns a new MenuCommand
 * subclass, and each subclass implements execute plus some of isAvailable, isRequired and
 * isActive. The community navigation commands forward to the command center's community page. The
 * connection and status commands act on the ClientContext and UserStatusContext singletons. User
 * commands are resolved through a UserCommandProducer built from the current selection. Connection
 * and status failures are sent to ApplicationContext through reportFailure, and all
 * file-constituents commands share one static filter index.
 */
using System;
using com.renvonix.admin.app;
using com.renvonix.admin.client;
using com.renvonix.admin.ui;
using com.renvonix.client;
using com.renvonix.ui;
using com.renvonix.utils;
using RenvonixCommunityPage = com.renvonix.home.app.RenvonixCommunityPage;

namespace com.renvonix.app
{
	/*
	 * Command factory class for UICommands
	 * Note: Each instance consuming this producer will end up holding
	 * its own command instance which will be a performance consideration
	 * especially for heavy weight objects.
	 */
	public class CommandCenterCommandFactory
	{
		/// <summary>
		/// Extended status values written by the four SetStatus commands and compared in their
		/// isActive checks; each command owns exactly one of these four values.
		/// </summary>
		private const int StatusAvailableOnline = 0;
		private const int StatusAvailableButBusy = 16;
		private const int StatusAvailableButAway = 32;
		private const int StatusAvailableAppearOffline = 64;

		public static MenuCommand showFileConstituents(CommandCenter commandCenter)
		{
			return new FileConstituentsCommand(commandCenter);
		}

		/// <summary>
		/// Static, so every FileConstituentsCommand instance shares it; it starts at 0 and changes
		/// only when the open dialog closes with OK.
		/// </summary>
		private static int filterIndexForConstituents = 0;

		public static MenuCommand newSetStatusAway(CommandCenter browser)
		{
			return new SetStatusAwayCommand();
		}

		public static MenuCommand newSetStatusAppearOffline(CommandCenter browser)
		{
			return new SetStatusAppearOfflineCommand();
		}

		public static MenuCommand newSetStatusBusy(CommandCenter browser)
		{
			return new SetStatusBusyCommand();
		}

		public static MenuCommand newSetStatusOnline(CommandCenter browser)
		{
			return new SetStatusOnlineCommand();
		}

		public static MenuCommand newUserCommand(CommandCenter commandCenter, string commandID)
		{
			return new UserCommand(commandCenter, commandID);
		}

		public static MenuCommand newGoOnLine()
		{
			return new GoOnLineCommand();
		}

		public static MenuCommand newGoOffLine()
		{
			return new GoOffLineCommand();
		}

		public static MenuCommand newCommunityBack(CommandCenter browser)
		{
			return new CommunityBackCommand(browser);
		}

		public static MenuCommand newCommunityForward(CommandCenter browser)
		{
			return new CommunityForwardCommand(browser);
		}

		public static MenuCommand newCommunityHome(CommandCenter browser)
		{
			return new CommunityHomeCommand(browser);
		}

		public static MenuCommand newMessengerInvite(CommandCenter commandCenter, string commandID)
		{
			// Wraps the single id in an array because the producer is built from a list of command
			// ids.
			string[] commandIDs = new string[] { commandID };
			// Returns the producer's command directly, so the selection is read once, here, while
			// UserCommand reads it again on every call; the cast throws InvalidCastException if
			// the selected object is non-null and does not implement IUserCommandConsumer.
			return new UserCommandProducer(commandCenter, (IUserCommandConsumer) commandCenter.getSelectedObject(), commandIDs, commandCenter.getBusyBodyContextObject()).getCommand(commandID);
		}

		public static MenuCommand newOptionsCommand(CommandCenter commandCenter)
		{
			return new OptionsCommand(commandCenter);
		}

		private static void reportFailure(Exception e)
		{
			// Wraps the .NET exception with ThrowableWrapper before passing it to
			// ApplicationContext.report with the flags true and false.
			ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e), true, false);
		}

		//----------------------------------------------------------------------

		public class CommunityBackCommand : MenuCommand
		{
			public readonly CommandCenter browser;

			public CommunityBackCommand(CommandCenter browser)
			{
				this.browser = browser;
			}

			public override void execute()
			{
				// Calls the page without a null check; isAvailable below is what tests for a
				// missing page.
				browser.getRenvonixCommunityPage().back();
			}

			public override bool isAvailable()
			{
				RenvonixCommunityPage page = browser.getRenvonixCommunityPage();
				// Short-circuits on a null page, so isBackAvailable is never called on null.
				return page != null && page.isBackAvailable();
			}
		}

		public class CommunityForwardCommand : MenuCommand
		{
			public readonly CommandCenter browser;

			public CommunityForwardCommand(CommandCenter browser)
			{
				this.browser = browser;
			}

			public override void execute()
			{
				browser.getRenvonixCommunityPage().forward();
			}

			public override bool isAvailable()
			{
				RenvonixCommunityPage page = browser.getRenvonixCommunityPage();
				// Same null guard as the back command, asking the page for forward history
				// instead.
				return page != null && page.isForwardAvailable();
			}
		}

		public class CommunityHomeCommand : MenuCommand
		{
			public readonly CommandCenter browser;

			public CommunityHomeCommand(CommandCenter browser)
			{
				this.browser = browser;
			}

			public override void execute()
			{
				browser.getRenvonixCommunityPage().home();
			}

			public override bool isAvailable()
			{
				RenvonixCommunityPage page = browser.getRenvonixCommunityPage();
				// Same null guard, asking the page whether home is available.
				return page != null && page.isHomeAvailable();
			}
		}

		public class GoOffLineCommand : MenuCommand
		{
			public override void execute()
			{
				try
				{
					ClientContext.getSingleton().goOffline();
				}
				catch (Exception e)
				{
					// Any exception from goOffline is reported, not rethrown, so the menu action
					// itself does not throw.
					reportFailure(e);
				}
			}

			public override bool isRequired()
			{
				// Required only while online; GoOnLineCommand uses the negation, so for one
				// isOnline answer exactly one of the two is required.
				return ClientContext.getSingleton().isOnline();
			}
		}

		public class GoOnLineCommand : MenuCommand
		{
			public override void execute()
			{
				try
				{
					ClientContext.getSingleton().goOnline();
				}
				catch (UserCanceledOperationException)
				{
				}
				catch (RestartException)
				{
				}
				catch (Exception e)
				{
					reportFailure(e);
				}
			}

			public override bool isAvailable()
			{
				// Kept separate from isRequired: while offline the command is required but may
				// still be unavailable if canGoOnline is false.
				return ClientContext.getSingleton().canGoOnline();
			}

			public override bool isRequired()
			{
				return !ClientContext.getSingleton().isOnline();
			}
		}

		public class OptionsCommand : MenuCommand
		{
			public readonly CommandCenter commandCenter;

			public OptionsCommand(CommandCenter commandCenter)
			{
				this.commandCenter = commandCenter;
			}

			public override void execute()
			{
				CommandCenterOptionsPage.show(commandCenter);
			}
		}

		public class SetStatusAwayCommand : MenuCommand
		{
			public override void execute()
			{
				try
				{
					UserStatusContext.getSingleton().setExtendedStatus(StatusAvailableButAway);
				}
				catch (Exception e)
				{
					reportFailure(e);
				}
			}

			public override bool isActive()
			{
				// Active when the context reports 32; since the four constants differ, at most one
				// status command is active for any reported value.
				return (UserStatusContext.getSingleton().getExtendedStatus() == StatusAvailableButAway);
			}

			public override bool isAvailable()
			{
				// Status can be changed only while online; the same rule holds for all four status
				// commands.
				return ClientContext.getSingleton().isOnline();
			}
		}

		public class SetStatusAppearOfflineCommand : MenuCommand
		{
			public override void execute()
			{
				try
				{
					UserStatusContext.getSingleton().setExtendedStatus(StatusAvailableAppearOffline);
				}
				catch (Exception e)
				{
					reportFailure(e);
				}
			}

			public override bool isActive()
			{
				return (UserStatusContext.getSingleton().getExtendedStatus() == StatusAvailableAppearOffline);
			}

			public override bool isAvailable()
			{
				return ClientContext.getSingleton().isOnline();
			}
		}

		public class SetStatusBusyCommand : MenuCommand
		{
			public override void execute()
			{
				try
				{
					UserStatusContext.getSingleton().setExtendedStatus(StatusAvailableButBusy);
				}
				catch (Exception e)
				{
					reportFailure(e);
				}
			}

			public override bool isActive()
			{
				return (UserStatusContext.getSingleton().getExtendedStatus() == StatusAvailableButBusy);
			}

			public override bool isAvailable()
			{
				return ClientContext.getSingleton().isOnline();
			}
		}

		public class SetStatusOnlineCommand : MenuCommand
		{
			public override void execute()
			{
				try
				{
					// Writing 0 makes this the active command, and the away, busy and
					// appear-offline commands inactive.
					UserStatusContext.getSingleton().setExtendedStatus(StatusAvailableOnline);
				}
				catch (Exception e)
				{
					reportFailure(e);
				}
			}

			public override bool isActive()
			{
				return UserStatusContext.getSingleton().getExtendedStatus() == StatusAvailableOnline;
			}

			public override bool isAvailable()
			{
				return ClientContext.getSingleton().isOnline();
			}
		}

		public class UserCommand : MenuCommand
		{
			public readonly CommandCenter commandCenter;
			public readonly string commandID;

			public UserCommand(CommandCenter commandCenter, string commandID)
			{
				this.commandCenter = commandCenter;
				this.commandID = commandID;
			}

			public override void execute()
			{
				// Builds a fresh producer from the current selection on every call, so execute,
				// isAvailable and isRequired each act on whatever is selected at that moment.
				UserCommandProducer producer = new UserCommandProducer(commandCenter, (IUserCommandConsumer) commandCenter.getSelectedObject(), new string[] { commandID }, commandCenter.getBusyBodyContextObject());
				MenuCommand userCommand = producer.getCommand(commandID);
				userCommand.execute();
			}

			public override bool isAvailable()
			{
				UserCommandProducer producer = new UserCommandProducer(commandCenter, (IUserCommandConsumer) commandCenter.getSelectedObject(), new string[] { commandID }, commandCenter.getBusyBodyContextObject());
				MenuCommand command = producer.getCommand(commandID);
				// Needs both answers from the resolved command; for example, a command that is
				// available but not required makes this return false.
				return ((command.isRequired() && command.isAvailable()));
			}

			public override bool isRequired()
			{
				UserCommandProducer producer = new UserCommandProducer(commandCenter, (IUserCommandConsumer) commandCenter.getSelectedObject(), new string[] { commandID }, commandCenter.getBusyBodyContextObject());
				MenuCommand command = producer.getCommand(commandID);
				// Delegates straight to the resolved command's own isRequired answer.
				return command.isRequired();
			}
		}

		public class FileConstituentsCommand : MenuCommand
		{
			public readonly CommandCenter commandCenter;

			public FileConstituentsCommand(CommandCenter commandCenter)
			{
				this.commandCenter = commandCenter;
			}

			private string getInitialDirectory()
			{
				// Looks up the current user's last-used open folder among the MRU entries.
				MRUHelper mruHelper = new MRUHelper(ClientContext.getSingleton().getUserContext().getUser());
				string initialDirectory = mruHelper.getValueFromOthersKey("lastOpenFileFolderReference");
				// Only a null lookup falls back to the My Documents folder.
				if (initialDirectory == null)
				{
					initialDirectory = ApplicationContext.getMyDocumentsDirectoryPath();
				}
				return initialDirectory;
			}

			/// <summary>
			/// Asks for a design file and shows its constituents; the chosen filter is kept for the
			/// next time.
			/// </summary>
			public override void execute()
			{
				try
				{
					System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
					dialog.Filter = com.renvonix.executive.locale.LString.getLocalizedString("DLG_OpenDesign_Filter");
					// Restores the filter picked last time so the dialog opens on the same file
					// type.
					dialog.FilterIndex = filterIndexForConstituents;
					dialog.InitialDirectory = getInitialDirectory();
					if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						// Saved only when the dialog returns OK, so a cancelled dialog keeps the
						// earlier choice.
						filterIndexForConstituents = dialog.FilterIndex;
						com.renvonix.repository.RepositoryReference reference = com.renvonix.repository.RepositoryReference.createReferenceFromFilePath(dialog.FileName);
						// Derives the item type from the file extension, which Path.GetExtension
						// returns with its leading dot.
						reference.setItemType(com.renvonix.repository.RepositoryReference.getRenvonixFileTypeFromExtension(System.IO.Path.GetExtension(dialog.FileName)));
						com.renvonix.repository.ItemThumbnail item = com.renvonix.repository.client.RepositoryContext.getSingleton().getItemFromRepo(reference);
						new com.renvonix.repository.app.ConstituentsPage(ClientContext.getSingleton().getUserContext(), item).showPage(commandCenter);
					}
				}
				catch (Exception e)
				{
					// Uses the single-argument report overload, not reportFailure, so the report
					// flags differ from the status commands'.
					ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
				}
			}

			public override bool isAvailable()
			{
				// Always available, with no online check, unlike the status commands.
				return true;
			}
		}
	}
}
