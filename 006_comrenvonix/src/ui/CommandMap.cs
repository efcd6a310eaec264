/*
 * Maps string command ids to creator objects that build menu commands for a browser. The
 * constructor registers one nested creator per id through addCommand. Later, getCommand looks an
 * id up and, when a creator is found, calls its execute with the StandardBrowser. The creator
 * forwards to a static BrowserCommandFactory method, and getCommand returns that result cast to
 * MenuCommand. The nested creators share one shape and differ only in the factory method they call
 * and, for the OpenedWindow and Mru creators, in the fixed index they pass. The private map is the
 * only state; the constructor fills it, and any later addCommand calls extend it.
 */
using com.renvonix.executive.locale.resources;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;


	namespace com.renvonix.ui
	{
		public class CommandMap : IStrings
		{
			/// <summary>
			/// Keys are command id strings and values are UnaryFunction creators. The field is
			/// private and is written only through addCommand, which takes a UnaryFunction, so
			/// every value getCommand can find is a UnaryFunction.
			/// </summary>
			private HashMap commandMap;
			
			/// <summary>
			/// The map must exist before the first addCommand, because addCommand writes straight
			/// into it. After the 45 registrations below, a new CommandMap resolves each of these
			/// ids with no further setup. Each creator receives this as its owner, so the creators
			/// are built while this constructor is still running.
			/// </summary>
			public CommandMap()
			{
				this.commandMap = new HashMap();
				// Ids are plain strings and must match exactly what callers later pass to
				// getCommand. For example, getCommand(browser, "NEW_WORKSPACE") reaches
				// NewWorkspaceCreator only because of this entry.
				this.addCommand("NEW_WORKSPACE", new NewWorkspaceCreator(this));
				this.addCommand("TOGGLE_WORKSPACES", new ToggleWorkspacesCreator(this));
				this.addCommand("CLOSE_WINDOW", new CloseWindowCreator(this));
				this.addCommand("FILE_NEW_PART", new NewPartCreator(this));
				this.addCommand("FILE_NEW_DRAWING", new NewDrawingCreator(this));
				this.addCommand("FILE_NEW_ASSEMBLY", new NewAssemblyCreator(this));
				this.addCommand("FILE_NEW_BOM", new NewBomCreator(this));
				this.addCommand("FILE_NEW_SHEET_METAL_PART", new NewSheetMetalPartCreator(this));
				this.addCommand("OPEN_COMMANDCENTER", new OpenCommandCenterCreator(this));
				this.addCommand("OPEN_WORKAREA", new OpenWorkAreaCreator(this));
				this.addCommand("OPEN_REPOSITORY_BROWSER", new OpenRepositoryBrowserCreator(this));
				this.addCommand("SHOW_LOG_WINDOW", new ShowLogWindowCreator(this));
				this.addCommand("REPLAY_SESSION", new ReplaySessionCreator(this));
				this.addCommand("RESOURCE_EDITOR", new ResourceEditorCreator(this));
				this.addCommand("CLOSE_ALL", new CloseAllCreator(this));
				// OPENED_WINDOW_0 to OPENED_WINDOW_5 all reach newWorkspaceIsOpenCommand and
				// differ only in the index 0 to 5 fixed in each creator. Six slots are therefore
				// the most this map offers; a seventh needs its own id, creator class and
				// registration here.
				this.addCommand("OPENED_WINDOW_0", new OpenedWindow0Creator(this));
				this.addCommand("OPENED_WINDOW_1", new OpenedWindow1Creator(this));
				this.addCommand("OPENED_WINDOW_2", new OpenedWindow2Creator(this));
				this.addCommand("OPENED_WINDOW_3", new OpenedWindow3Creator(this));
				this.addCommand("OPENED_WINDOW_4", new OpenedWindow4Creator(this));
				this.addCommand("OPENED_WINDOW_5", new OpenedWindow5Creator(this));
				// WINDOW_LIST and ARRANGE sit beside the numbered window ids, but each has its own
				// factory method and passes no index.
				this.addCommand("WINDOW_LIST", new WindowListCreator(this));
				this.addCommand("ARRANGE", new ArrangeCreator(this));
				this.addCommand("HELP_CONTENTS", new HelpContentsCreator(this));
				this.addCommand("HELP_INDEX", new HelpIndexCreator(this));
				this.addCommand("HELP_SEARCH", new HelpSearchCreator(this));
				this.addCommand("HELP_PAGE", new HelpPageCreator(this));
				this.addCommand("HELPITEM", new HelpItemCreator(this));
				this.addCommand("TUTORIALS", new TutorialsCreator(this));
				// TUTORIAL_OPEN and TUTORIALS both end in
				// BrowserCommandFactory.DisplayTutorialsHelp, so looking up either id yields the
				// command built by that same method.
				this.addCommand("TUTORIAL_OPEN", new TutorialOpenCreator(this));
				this.addCommand("CMD_SHORTCUT_KEYS", new ShortcutKeysCreator(this));
				this.addCommand("RENVONIX_FORUM", new ForumCreator(this));
				this.addCommand("RENVONIX_STORE", new StoreCreator(this));
				this.addCommand("ABOUT", new AboutCreator(this));
				// MRU_0 to MRU_9 follow the numbered-window pattern with indexes 0 to 9. For
				// example, MRU_7 leads to newMruCommand(browser, 7).
				this.addCommand("MRU_0", new Mru0Creator(this));
				this.addCommand("MRU_1", new Mru1Creator(this));
				this.addCommand("MRU_2", new Mru2Creator(this));
				this.addCommand("MRU_3", new Mru3Creator(this));
				this.addCommand("MRU_4", new Mru4Creator(this));
				this.addCommand("MRU_5", new Mru5Creator(this));
				this.addCommand("MRU_6", new Mru6Creator(this));
				this.addCommand("MRU_7", new Mru7Creator(this));
				this.addCommand("MRU_8", new Mru8Creator(this));
				this.addCommand("MRU_9", new Mru9Creator(this));
				// The order of these calls does not matter for lookup, because the ids are
				// distinct and getCommand finds entries by key alone.
				this.addCommand("OPEN_ADD_ON_MANAGER", new OpenAddOnManagerCreator(this));
				
			}
			
			/// <summary>
			/// Resolves commandID to its creator and, if one is found, runs it against browser. An
			/// id with no entry gives null rather than an exception, so callers must be ready for a
			/// null MenuCommand. The creator runs again on every call, so each lookup goes back to
			/// BrowserCommandFactory; nothing is cached here.
			/// </summary>
			public virtual MenuCommand getCommand(StandardBrowser browser, string commandID)
			{
				// This cast holds because the private map only ever receives values through
				// addCommand's UnaryFunction parameter.
				UnaryFunction unaryFunction = (UnaryFunction) this.commandMap.get(commandID);
				// The factory result is cast to MenuCommand here, not inside the creator. A
				// factory method that returned another type would fail with InvalidCastException
				// at this line.
				return unaryFunction == null ? null : (MenuCommand) unaryFunction.execute(browser);
			}
			
			/// <summary>
			/// Public and virtual, so outside code or a subclass can register more ids after
			/// construction, and the next getCommand call sees them. How a repeated id is treated
			/// is left to HashMap.add.
			/// </summary>
			public virtual void addCommand(string commandID, UnaryFunction commandCreator)
			{
				this.commandMap.add(commandID, commandCreator);
			}
			
			/// <summary>
			/// Hides Object.MemberwiseClone with a public virtual member. It calls
			/// ObjectImpl.clone(this) first and then returns the base shallow copy. The copy
			/// therefore shares the same commandMap instance, so an id added through either object
			/// is visible through both.
			/// </summary>
			public new virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			/// <summary>
			/// The text comes wholly from ObjectImpl.jloToString and does not list the registered
			/// ids.
			/// </summary>
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
			
			/// <summary>
			/// Creator for NEW_WORKSPACE. It implements UnaryFunction so it can be stored in the
			/// map, and execute hands the browser to BrowserCommandFactory.newNewWorkspace. Every
			/// creator below keeps this same layout, so a change to the pattern has to be repeated
			/// in each class.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class NewWorkspaceCreator : UnaryFunction
			{
				
				/// <summary>
				/// Back-reference to the CommandMap that built this creator, set once in the
				/// constructor. EditorBrowsable(Never) keeps it out of IDE completion lists.
				/// </summary>
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				/// <summary>
				/// arg arrives as object because UnaryFunction.execute is untyped. The cast
				/// succeeds for the StandardBrowser that getCommand passes, and a null browser goes
				/// through the cast as null and reaches the factory unchanged.
				/// </summary>
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newNewWorkspace((StandardBrowser) arg);
				}
				
				/// <summary>
				/// owner is assigned before the null test, so the field is set whatever is passed.
				/// CommandMap's constructor always passes this, which cannot be null.
				/// </summary>
				public NewWorkspaceCreator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				/// <summary>
				/// Same shallow-copy pattern as CommandMap.MemberwiseClone, so a copy keeps the
				/// same owner reference as the original.
				/// </summary>
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				/// <summary>
				/// Text comes from ObjectImpl.jloToString, as in the outer class.
				/// </summary>
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for TOGGLE_WORKSPACES. It passes the browser to newToggleWorkspaces and adds
			/// no argument of its own.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class ToggleWorkspacesCreator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				/// <summary>
				/// The result goes back to getCommand as object and is cast to MenuCommand there.
				/// </summary>
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newToggleWorkspaces((StandardBrowser) arg);
				}
				
				public ToggleWorkspacesCreator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for CLOSE_WINDOW, which builds its command through newCloseWindowCommand.
			/// CLOSE_ALL has a separate creator and factory method further down.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class CloseWindowCreator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newCloseWindowCommand((StandardBrowser) arg);
				}
				
				public CloseWindowCreator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for FILE_NEW_PART. It is one of five FILE_NEW_ creators, each calling its
			/// own BrowserCommandFactory method with only the browser.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class NewPartCreator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				/// <summary>
				/// Calls newNewPartCommand; each lookup of FILE_NEW_PART goes through here again.
				/// </summary>
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newNewPartCommand((StandardBrowser) arg);
				}
				
				public NewPartCreator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for FILE_NEW_DRAWING, forwarding to newNewDrawingCommand.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class NewDrawingCreator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newNewDrawingCommand((StandardBrowser) arg);
				}
				
				public NewDrawingCreator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for FILE_NEW_ASSEMBLY, forwarding to newNewAssemblyCommand.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class NewAssemblyCreator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newNewAssemblyCommand((StandardBrowser) arg);
				}
				
				public NewAssemblyCreator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for FILE_NEW_BOM. Its factory method is spelled newNewBOMCommand, so the id,
			/// class and method names do not match letter for letter.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class NewBomCreator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newNewBOMCommand((StandardBrowser) arg);
				}
				
				public NewBomCreator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for FILE_NEW_SHEET_METAL_PART, forwarding to newNewSheetMetalCommand.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class NewSheetMetalPartCreator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				/// <summary>
				/// The browser is the only input; no part type or other option is passed from this
				/// map.
				/// </summary>
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newNewSheetMetalCommand((StandardBrowser) arg);
				}
				
				public NewSheetMetalPartCreator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for OPEN_COMMANDCENTER, forwarding to newOpenCommandCenter.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class OpenCommandCenterCreator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newOpenCommandCenter((StandardBrowser) arg);
				}
				
				public OpenCommandCenterCreator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}

			/// <summary>
			/// Creator for OPEN_WORKAREA, forwarding to newOpenWorkArea.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class OpenWorkAreaCreator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newOpenWorkArea((StandardBrowser) arg);
				}
				
				public OpenWorkAreaCreator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for OPEN_REPOSITORY_BROWSER, forwarding to newOpenRepositoryBrowser.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class OpenRepositoryBrowserCreator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newOpenRepositoryBrowser((StandardBrowser) arg);
				}
				
				public OpenRepositoryBrowserCreator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for SHOW_LOG_WINDOW. Its factory method is newLogWindow.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class ShowLogWindowCreator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newLogWindow((StandardBrowser) arg);
				}
				
				public ShowLogWindowCreator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for REPLAY_SESSION, forwarding to newReplaySession with the browser only.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class ReplaySessionCreator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newReplaySession((StandardBrowser) arg);
				}
				
				public ReplaySessionCreator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for RESOURCE_EDITOR. Its factory method is newOpenResourceEditor.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class ResourceEditorCreator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newOpenResourceEditor((StandardBrowser) arg);
				}
				
				public ResourceEditorCreator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for CLOSE_ALL. Its factory method is newCloseAllWindows, which is separate
			/// from the CLOSE_WINDOW path above.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class CloseAllCreator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;

				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newCloseAllWindows((StandardBrowser) arg);
				}

				public CloseAllCreator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for OPENED_WINDOW_0, the first of six creators that share
			/// newWorkspaceIsOpenCommand.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class OpenedWindow0Creator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				/// <summary>
				/// Index 0 is fixed in this class, so OPENED_WINDOW_0 always asks
				/// newWorkspaceIsOpenCommand for slot 0. What that slot refers to is decided by the
				/// factory, not here.
				/// </summary>
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newWorkspaceIsOpenCommand((StandardBrowser) arg, 0);
				}
				
				public OpenedWindow0Creator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for OPENED_WINDOW_1; same as OpenedWindow0Creator except that it passes
			/// index 1.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class OpenedWindow1Creator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				/// <summary>
				/// The index is written into the call rather than stored in a field, so each slot
				/// needs its own class.
				/// </summary>
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newWorkspaceIsOpenCommand((StandardBrowser) arg, 1);
				}
				
				public OpenedWindow1Creator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}

			/// <summary>
			/// Creator for OPENED_WINDOW_2, which passes index 2 to newWorkspaceIsOpenCommand.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class OpenedWindow2Creator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newWorkspaceIsOpenCommand((StandardBrowser) arg, 2);
				}
				
				public OpenedWindow2Creator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for OPENED_WINDOW_3, which passes index 3 to newWorkspaceIsOpenCommand.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class OpenedWindow3Creator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newWorkspaceIsOpenCommand((StandardBrowser) arg, 3);
				}
				
				public OpenedWindow3Creator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for OPENED_WINDOW_4, which passes index 4 to newWorkspaceIsOpenCommand.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class OpenedWindow4Creator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newWorkspaceIsOpenCommand((StandardBrowser) arg, 4);
				}
				
				public OpenedWindow4Creator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for OPENED_WINDOW_5, the last numbered window slot, with index 5.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class OpenedWindow5Creator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				/// <summary>
				/// Index 5 is the highest that any registered OPENED_WINDOW_ id reaches.
				/// </summary>
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newWorkspaceIsOpenCommand((StandardBrowser) arg, 5);
				}
				
				public OpenedWindow5Creator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for WINDOW_LIST, forwarding to newWindowListCommand with no index.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class WindowListCreator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newWindowListCommand((StandardBrowser) arg);
				}
				
				public WindowListCreator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for ARRANGE. Its factory method is ArrangeWindows, named without the new
			/// prefix that most of the others use.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class ArrangeCreator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.ArrangeWindows((StandardBrowser) arg);
				}
				
				public ArrangeCreator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for HELP_CONTENTS, the first of several help ids, each with its own factory
			/// method.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class HelpContentsCreator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newHelpContents((StandardBrowser) arg);
				}
				
				public HelpContentsCreator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}

				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}

				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for HELP_INDEX, forwarding to newHelpIndex.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class HelpIndexCreator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newHelpIndex((StandardBrowser) arg);
				}
				
				public HelpIndexCreator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for HELP_SEARCH, forwarding to newHelpSearch.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class HelpSearchCreator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newHelpSearch((StandardBrowser) arg);
				}
				
				public HelpSearchCreator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for HELP_PAGE. Its factory method is newLaunchHelp.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class HelpPageCreator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				/// <summary>
				/// Only the browser is passed, so any choice of page is made inside the factory or
				/// the command it returns.
				/// </summary>
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newLaunchHelp((StandardBrowser) arg);
				}
				
				public HelpPageCreator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}

			/// <summary>
			/// Creator for HELPITEM, whose id has no underscore, unlike HELP_PAGE. Its factory
			/// method is Help.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class HelpItemCreator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.Help((StandardBrowser) arg);
				}
				
				public HelpItemCreator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for TUTORIALS, forwarding to DisplayTutorialsHelp.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class TutorialsCreator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.DisplayTutorialsHelp((StandardBrowser) arg);
				}
				
				public TutorialsCreator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for TUTORIAL_OPEN. It calls the same DisplayTutorialsHelp method as
			/// TutorialsCreator, so both ids produce the command that method builds.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class TutorialOpenCreator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.DisplayTutorialsHelp((StandardBrowser) arg);
				}
				
				public TutorialOpenCreator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for CMD_SHORTCUT_KEYS. Its factory method is DisplayShortcutHelp.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class ShortcutKeysCreator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.DisplayShortcutHelp((StandardBrowser) arg);
				}
				
				public ShortcutKeysCreator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for RENVONIX_FORUM.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class ForumCreator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				/// <summary>
				/// Hands the browser to newForumCommand. The result reaches callers only through
				/// getCommand's MenuCommand cast.
				/// </summary>
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newForumCommand((StandardBrowser) arg);
				}
				
				public ForumCreator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}

				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for RENVONIX_STORE.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class StoreCreator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				/// <summary>
				/// Hands the browser to newRenvonixStoreCommand and returns its result unchanged.
				/// </summary>
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newRenvonixStoreCommand((StandardBrowser) arg);
				}
				
				public StoreCreator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for ABOUT. Its factory method is About, with no new prefix.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class AboutCreator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.About((StandardBrowser) arg);
				}
				
				public AboutCreator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for MRU_0, the first of ten creators that share newMruCommand.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class Mru0Creator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				/// <summary>
				/// Passes index 0 to newMruCommand. Mru1Creator to Mru9Creator repeat this with 1
				/// to 9, so MRU_3 leads to newMruCommand(browser, 3).
				/// </summary>
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newMruCommand((StandardBrowser) arg, 0);
				}
				
				public Mru0Creator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for MRU_1, with index 1.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class Mru1Creator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newMruCommand((StandardBrowser) arg, 1);
				}
				
				public Mru1Creator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for MRU_2, with index 2.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class Mru2Creator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newMruCommand((StandardBrowser) arg, 2);
				}
				
				public Mru2Creator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for MRU_3, with index 3.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class Mru3Creator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newMruCommand((StandardBrowser) arg, 3);
				}
				
				public Mru3Creator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for MRU_4, with index 4.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class Mru4Creator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newMruCommand((StandardBrowser) arg, 4);
				}
				
				public Mru4Creator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for MRU_5, with index 5.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class Mru5Creator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newMruCommand((StandardBrowser) arg, 5);
				}
				
				public Mru5Creator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for MRU_6, with index 6.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class Mru6Creator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newMruCommand((StandardBrowser) arg, 6);
				}
				
				public Mru6Creator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for MRU_7, with index 7.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class Mru7Creator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newMruCommand((StandardBrowser) arg, 7);
				}
				
				public Mru7Creator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for MRU_8, with index 8.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class Mru8Creator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newMruCommand((StandardBrowser) arg, 8);
				}
				
				public Mru8Creator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for MRU_9, the highest Mru index registered. An eleventh entry needs a new
			/// id, class and registration in the constructor.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class Mru9Creator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				public virtual object execute(object arg)
				{
					// Index 9 is the last value any registered MRU_ id passes to newMruCommand.
					return BrowserCommandFactory.newMruCommand((StandardBrowser) arg, 9);
				}
				
				public Mru9Creator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}

				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
			/// <summary>
			/// Creator for OPEN_ADD_ON_MANAGER, the last id the constructor registers. It forwards
			/// to newOpenAddOnManager.
			/// </summary>
			[Inner()]
			[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
			[JavaFlags(0x20)]
			public class OpenAddOnManagerCreator : UnaryFunction
			{
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private CommandMap owner;
				
				/// <summary>
				/// Like the other creators, it passes only the browser and returns whatever the
				/// factory builds. getCommand performs the MenuCommand cast.
				/// </summary>
				public virtual object execute(object arg)
				{
					return BrowserCommandFactory.newOpenAddOnManager((StandardBrowser) arg);
				}
				
				public OpenAddOnManagerCreator(CommandMap owner)
				{
					
					this.owner = owner;
					
					if (owner == null)
					{
						ObjectImpl.getClass(owner);
					}
				}
				
				public new virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				public override string ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}
			
		}
		
	}
