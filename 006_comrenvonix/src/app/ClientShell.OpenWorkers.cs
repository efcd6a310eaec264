/*
 * Defines the nested worker classes a client shell uses to open BOM tables, designs and drawings
 * into editor browsers, either reusing a browser already open on the same session or building a
 * new one. Each worker derives from ThreadWorker. Its onRun prepares a context and session, and
 * onUpdate needs that context to exist, so onRun must come first. In the three abstract bases,
 * onUpdate creates and registers the browser, shows it, runs the optional callback, and brackets
 * the work with UI_DISPLAY_BEGIN, UI_DISPLAY_END and CLIENT_UPDATE_COMPLETED notes to the shell.
 * The concrete subclasses differ only in where the session comes from: one passed in, one built
 * from a repository workspace, an empty new design, or a replay session driven by an EventPlayer.
 * dispose drops the held editor, session, context and callback references.
 */
using System;

namespace com.renvonix.app
{
	using com.ms.vjsharp.cor;
	using BOMContext = com.renvonix.BOM.client.BOMContext;
	using BOMEditor = com.renvonix.BOM.app.BOMEditor;
	using IBOMTableSession = com.renvonix.BOM.IBOMTableSession;
	using IBOMTableSessionFactory = com.renvonix.BOM.IBOMTableSessionFactory;
	using IBOMTableSessionReplicated = com.renvonix.BOM.IBOMTableSessionReplicated;
	using ClientContext = com.renvonix.client.ClientContext;
	using DesignContext = com.renvonix.design.client.DesignContext;
	using DesignEditor = com.renvonix.design.app.DesignEditor;
	using DesignBrowser = com.renvonix.design.ui.DesignBrowser;
	using IDesignAssembly = com.renvonix.design.IDesignAssembly;
	using IDesignSession = com.renvonix.design.IDesignSession;
	using IDesignSessionFactory = com.renvonix.design.IDesignSessionFactory;
	using IDesignSessionReplicated = com.renvonix.design.IDesignSessionReplicated;
	using DrawingContext = com.renvonix.drawing.client.DrawingContext;
	using DrawingBrowser = com.renvonix.drawing.app.DrawingBrowser;
	using IDrawingSession = com.renvonix.drawing.IDrawingSession;
	using IDrawingSessionFactory = com.renvonix.drawing.IDrawingSessionFactory;
	using IDrawingSessionReplicated = com.renvonix.drawing.IDrawingSessionReplicated;
	using IDrawingSheet = com.renvonix.drawing.IDrawingSheet;
	using IDrawingView = com.renvonix.drawing.IDrawingView;
	using ISheetInhabitant = com.renvonix.drawing.ISheetInhabitant;
	using IEngineeringSession = com.renvonix.engineering.IEngineeringSession;
	using IEngineeringSessionReplicated = com.renvonix.engineering.IEngineeringSessionReplicated;
	using EditorPluginFactory = com.renvonix.engineering.ui.EditorPluginFactory;
	using FlatMessageBox = com.renvonix.ui.FlatMessageBox;
	using PlacedStandardBrowser = com.renvonix.ui.PlacedStandardBrowser;
	using ISerializedWorkspace = com.renvonix.utils.ISerializedWorkspace;
	using IBusyBodyContextObject = com.renvonix.utils.IBusyBodyContextObject;
	using BusyBodyManager = com.renvonix.utils.BusyBodyManager;
	using ApplicationContext = com.renvonix.utils.ApplicationContext;
	using UserContext = com.renvonix.admin.UserContext;
	using RepositoryVersionReference = com.renvonix.repository.RepositoryVersionReference;
	using Control = com.ms.wfc.ui.Control;
	using Array = com.fenvovio.jgl.Array;
	using Sequence = com.fenvovio.jgl.Sequence;
	using HashSet = com.fenvovio.jgl.HashSet;
	using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
	using UnaryPredicate = com.fenvovio.jgl.UnaryPredicate;
	using BinaryFunction = com.fenvovio.jgl.BinaryFunction;
	using EventPlayer = com.renvonix.net.collaboration.EventPlayer;
	using IReplicatingSession = com.renvonix.net.collaboration.IReplicatingSession;
	
	public abstract partial class ClientShell : PlacedStandardBrowser
	{
		/// <summary>
		/// Opens a fresh editable assembly. All three base flags (canEdit, tryToSaveOnExit,
		/// hasDesignLoaded) are true, and no session is ever set.
		/// </summary>
		[JavaFlags(34)]
		[InnerAttribute()]
		private class OpenAssemblyWithFile : OpenDesign
		{
			public OpenAssemblyWithFile(ClientShell enclosingInstance, IBusyBodyContextObject busyBodyContext, string filePath):base(enclosingInstance, busyBodyContext, true, true, true)
			{
				_enclosing = enclosingInstance;

				this.filePath = filePath;
			}
			[JavaThrownExceptions("1;java/lang/Exception;")]
			[JavaFlags(4)]
			public override void onRun()
			{
				// With no session set, the base lookup never matches (it needs session != null),
				// so base.onRun always creates a new DesignContext, and getContext() below depends
				// on it.
				base.onRun();

				String name = _enclosing.getNextNewDesignName(getContext(), false);
				// A null name leaves the new context without an empty assembly.
				if (name != null)
				{
					this.getContext().setEmptyAssembly(name);
				}
			}
            private ClientShell _enclosing;
            private string filePath;
        }
		/// <summary>
		/// Shared opening logic for BOM editors. onRun builds a BOMContext around the session, and
		/// onUpdate either shows an existing BOMEditor for that session or creates, registers and
		/// shows a new one.
		/// </summary>
		[JavaFlags(1056)]
		[InnerAttribute()]
		abstract public class OpenBOM : ThreadWorker
		{
			public OpenBOM(ClientShell enclosingInstance, IBusyBodyContextObject busyBodyContext, bool canEdit, bool tryToSaveOnExit):base(enclosingInstance, busyBodyContext, canEdit)
			{
				_enclosing = enclosingInstance;

				this.tryToSaveOnExit = tryToSaveOnExit;
				this.sessionRefreshFlag = true;
			}
			/// <summary>
			/// Walks the shell's browser list and returns the first BOMEditor whose context session
			/// equals this worker's session. It returns null when nothing matches.
			/// </summary>
			virtual public BOMEditor findExistingBrowserForSession()
			{
				Sequence browsers = _enclosing.getBrowsers();
				ForwardIterator eachBrowser = browsers.start();
				while (eachBrowser.hasMoreElements())
				{
					System.Object each = eachBrowser.nextElement();
					if (each is BOMEditor)
					{
						BOMEditor eachEditor = (BOMEditor) each;
						IBOMTableSession anEditorsSession = eachEditor.getContext().getSession();
						// While no session is set this test never passes, so a worker without a
						// session always gets a new editor.
						if (session != null && anEditorsSession != null && session.Equals(anEditorsSession))
						{
							return eachEditor;
						}
					}
				}
				return null;
			}
			public virtual void  setCallback(UnaryPredicate callback)
			{
				this.callback = callback;
			}
			[JavaFlags(4)]
			public virtual void  setSession(IBOMTableSession session)
			{
				this.session = session;
			}
			public virtual BOMContext getContext()
			{
				BOMContext tmpPropertyVal;
				tmpPropertyVal = context;
				return tmpPropertyVal;
			}
			public virtual BOMEditor getEditor()
			{
				BOMEditor tmpPropertyVal;
				tmpPropertyVal = editor;
				return tmpPropertyVal;
			}
			public virtual IBOMTableSession getSession()
			{
				IBOMTableSession tmpPropertyVal;
				tmpPropertyVal = session;
				return tmpPropertyVal;
			}
			[JavaFlags(4)]
			public virtual void  setSessionRefreshFlag(bool sessionRefreshFlag)
			{
				this.sessionRefreshFlag = sessionRefreshFlag;
			}
			
			/// <summary>
			/// Clears the four references so the finished worker does not keep the editor, session,
			/// context or callback reachable. Subclasses call this first and then clear their own
			/// fields.
			/// </summary>
			[JavaFlags(4)]
			public override void  dispose()
			{
				editor = null;
				session = null;
				context = null;
				callback = null;
			}
			
			/// <summary>
			/// Removes the temporary busy-body context that onUpdate attached to a newly built
			/// editor. editor must have been assigned by onUpdate before this runs.
			/// </summary>
			[JavaFlags(4)]
			public override void  onComplete()
			{
				base.onComplete();
				editor.setTemporaryBusyBodyContext(null);
			}
			[JavaThrownExceptions("1;java/lang/Exception;")]
			[JavaFlags(4)]
			public override void onRun()
			{
				// When an editor already shows this session, onRun does nothing and context stays
				// null. onUpdate then reuses that editor's own context.
				if (findExistingBrowserForSession() == null)
				{
					BusyBodyManager.consume(busyBodyContext);
					BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("DLG_ClientShell_184"));
					_enclosing.initializeBOMProfile();
					
					context = new BOMContext();
					if (session != null)
					{
						context.setSession(session);
                        // Called once the session is attached to the new context, passing null to
                        // setConstituentMapLocal.
                        session.setConstituentMapLocal(null);
					}

                    BusyBodyManager.consume(busyBodyContext);
                }
            }
			[JavaFlags(4)]
			public override void  onUpdate()
			{
				// Looks the browser up again rather than keeping onRun's result, so this branch
				// decision is made from the browser list as it stands during onUpdate.
				BOMEditor existingBrowser = findExistingBrowserForSession();

				_enclosing.sendClientUpdateNote(callback, com.renvonix.engineering.client.IClientUpdateEvent.UI_DISPLAY_BEGIN, existingBrowser, this);
				if (existingBrowser == null)
				{
					// start is given a three-entry array, and the matching stop calls follow
					// below. terminate ends the sequence before the browser is shown.
					BusyBodyManager.start(busyBodyContext, new Int32[]{20, 40, 40});
					BusyBodyManager.consume(busyBodyContext);
					BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_CREATING_THE_EDITOR"));
					Sequence missingConfigs = new Array();
					// Missing-configuration messages are gathered only when this session is its
					// own root. For a sub-session the list stays empty and cannot block editing.
					if (session.getRootSession() == session)
					{
						missingConfigs = session.getAllMissingConfigsMessages();
					}
					var browserProperties = _enclosing.getBrowserCreationProperties(session);
					var editorFactory = _enclosing.getEditorPluginFactory();
					// The edit flag is canEdit && missingConfigs.isEmpty(). For example, canEdit
					// true with two missing-configuration messages opens the editor read-only, and
					// those two messages are displayed after the browser is shown.
					editor = new BOMEditor(context, tryToSaveOnExit, editorFactory, canEdit && missingConfigs.isEmpty(), browserProperties);
					BusyBodyManager.consume(busyBodyContext);
					BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_INITIALIZI_THE_EDITOR"));
					editor.setTemporaryBusyBodyContext(busyBodyContext);
					// Registering browserClosedHandler and adding the editor to the shell's list
					// is what lets a later findExistingBrowserForSession find this editor for the
					// same session.
					editor.addOnClosed(_enclosing.browserClosedHandler);
					editor.setCommandShell(_enclosing);
					_enclosing.addBrowser(editor);
					context.noteChanges();
					BusyBodyManager.consume(busyBodyContext);
					BusyBodyManager.stop(busyBodyContext);
					BusyBodyManager.consume(busyBodyContext);
					BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_PROCESSING"));
					BusyBodyManager.consume(busyBodyContext);
					BusyBodyManager.stop(busyBodyContext);
					BusyBodyManager.terminate(busyBodyContext);
					// The BOM editor is always shown with false as the second argument. The design
					// and drawing workers pass their tutorial condition here instead.
					_enclosing.showBrowser(editor, false, browserProperties);
					if (callback != null)
					{
						callback.execute(editor);
					}
					if (!missingConfigs.isEmpty())
					{
						// Messages go through displayMessagesInvoker with the editor and the
						// message list, after the editor is visible.
						_enclosing.invoke(_enclosing.displayMessagesInvoker, new System.Object[]{editor, missingConfigs});
					}
				}
				else
				{
					// The reuse branch assigns editor so onComplete and the completion notes refer
					// to the editor the user actually sees.
					editor = existingBrowser;
					existingBrowser.getContext().noteChanges();
					_enclosing.showBrowser(existingBrowser);
					if (callback != null)
					{
						callback.execute(existingBrowser);
					}
				}
				// Both closing notes go out in a fixed order: display end, then update completed.
				// Each carries the editor chosen in either branch.
				_enclosing.sendClientUpdateNote(callback, com.renvonix.engineering.client.IClientUpdateEvent.UI_DISPLAY_END, editor, this);
				_enclosing.sendClientUpdateNote(callback, com.renvonix.engineering.client.IClientUpdateEvent.CLIENT_UPDATE_COMPLETED, editor, this);
			}

			private ClientShell _enclosing;
			protected BOMEditor editor;
			protected IBOMTableSession session;
			protected BOMContext context;
			protected UnaryPredicate callback;
			/// <summary>
			/// Passed straight to the BOMEditor constructor. OpenBOMWorkspace sets it from its
			/// canEdit argument.
			/// </summary>
			protected bool tryToSaveOnExit;
			protected bool sessionRefreshFlag;
		}
		/// <summary>
		/// Opens a BOM editor on a session passed in. If a drawing browser for the same root
		/// session is open, it also links that drawing's BOM alerter to the editor.
		/// </summary>
		[JavaFlags(34)]
		[InnerAttribute()]
		private class OpenBOMSession : OpenBOM
		{
			[JavaFlags(4)]
			public override void  onUpdate()
			{
				base.onUpdate();
				
				DrawingBrowser drawingBrowser = findDrawingBrowserForSession();
				// editor is checked because the link is only made when the base onUpdate produced
				// an editor and a matching drawing browser exists.
				if (drawingBrowser != null && editor != null)
				{
					// Adds the editor's drawing observer to the drawing browser's BOM alerter.
					drawingBrowser.getBOMAlerter().addObserver(editor.getDrawingObserver());
				}
			}

			public OpenBOMSession(ClientShell enclosingInstance, IBusyBodyContextObject busyBodyContext, IBOMTableSession session, bool canEdit, bool tryToSaveOnExit):base(enclosingInstance, busyBodyContext, canEdit, tryToSaveOnExit)
			{
				_enclosing = enclosingInstance;

				setSession(session);
			}
			private DrawingBrowser findDrawingBrowserForSession()
			{
				// The cast requires the BOM session's root to be an IDrawingSession. A root of
				// another type throws InvalidCastException, and a null session throws before the
				// loop.
				IDrawingSession rootSession = (IDrawingSession)session.getRootSession();

				Sequence browsers = _enclosing.getBrowsers();

				ForwardIterator eachBrowser = browsers.start();

				while (eachBrowser.hasMoreElements())
				{
					System.Object each = eachBrowser.nextElement();

					if (each is DrawingBrowser)
					{
						DrawingBrowser eachEditor = (DrawingBrowser) each;
						IDrawingSession anEditorsSession = eachEditor.getContext().getSession();

						// Compares the drawing browser's session with the BOM session's root, not
						// with the BOM session itself.
						if (rootSession != null && anEditorsSession != null && rootSession.Equals(anEditorsSession))
						{
							return eachEditor;
						}
					}
				}

				return null;
			}

            private ClientShell _enclosing;
		}
		/// <summary>
		/// Builds a repository BOM session from a workspace and version, then hands it to the base
		/// OpenBOM flow.
		/// </summary>
		[JavaFlags(34)]
		[InnerAttribute()]
		private class OpenBOMWorkspace : OpenBOM
		{
			[JavaThrownExceptions("1;java/lang/Exception;")]
			[JavaFlags(4)]
			public override void onRun()
			{
				BusyBodyManager.consume(busyBodyContext);
				BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("DLG_ClientShell_185"));
				
				ClientContext clientContext = ClientContext.getSingleton();
				// A BOM table session factory is allocated from the client singleton on every run,
				// and the new session comes from its newRepositorySession.
				IBOMTableSessionFactory bomSessionFactory = clientContext.allocateBOMTableSessionFactory();
				
				IBOMTableSession bomSession = bomSessionFactory.newRepositorySession(launchContext, version, workspace, null, busyBodyContext);
				
				// The version map is built directly when the shell reports no invoke is required.
				// Otherwise it is marshalled through versionStatusInvoker, and this worker does
				// not use the result.
				if (!_enclosing.getInvokeRequired())
				{
					_enclosing.createDesignVersionMap(bomSession);
				}
				else
				{
                    _enclosing.invoke(_enclosing.versionStatusInvoker, new Object[]{bomSession});
				}
				
				// The session must be set before base.onRun, which uses it both for the
				// existing-editor lookup and to populate the new BOMContext.
				setSession(bomSession);
				
				base.onRun();
			}
			[JavaFlags(4)]
			public override void onUpdate()
			{
				var userProfile = ClientContext.getSingleton().getUserProfile();
				base.onUpdate();
			}
			[JavaFlags(4)]
			public override void dispose()
			{
				base.dispose();
				workspace = null;
				version = null;
			}
			
			/// <summary>
			/// canEdit is passed for both the base canEdit and tryToSaveOnExit. A null
			/// launchContext falls back to the client singleton's user context.
			/// </summary>
			public OpenBOMWorkspace(ClientShell enclosingInstance, IBusyBodyContextObject busyBodyContext, UserContext launchContext, RepositoryVersionReference version, ISerializedWorkspace workspace, bool canEdit):base(enclosingInstance, busyBodyContext, canEdit, canEdit)
			{
				_enclosing = enclosingInstance;

				this.launchContext = (launchContext != null)?launchContext:ClientContext.getSingleton().getUserContext();
				this.version = version;
				this.workspace = workspace;
			}
            private ClientShell _enclosing;
            private UserContext launchContext;
            private RepositoryVersionReference version;
            private ISerializedWorkspace workspace;
        }
		/// <summary>
		/// Shared opening logic for design editors. onRun builds a DesignContext rooted at the
		/// session, and onUpdate shows or creates the editor, works out the final edit permission,
		/// and then drives workspace loading for the session.
		/// </summary>
		[JavaFlags(1056)]
		[InnerAttribute()]
		abstract public class OpenDesign : ThreadWorker
		{
			/// <summary>
			/// Returns the first DesignBrowser that already represents this session, or null. Parts
			/// and assemblies are matched differently.
			/// </summary>
			virtual public DesignBrowser findExistingBrowserForSession()
			{
				Sequence browsers = _enclosing.getBrowsers();
				ForwardIterator eachBrowser = browsers.start();
				while (eachBrowser.hasMoreElements())
				{
					System.Object each = eachBrowser.nextElement();
					if (each is DesignBrowser)
					{
						DesignBrowser eachEditor = (DesignBrowser) each;
						IDesignSession anEditorsSession = eachEditor.getCurrentSession();
						if (session != null && anEditorsSession != null)
						{
							// For a part, this worker's session is compared with the browser's
							// root session. For an assembly, it is compared with the browser's
							// current session. Example: a browser showing an assembly whose
							// current session is S matches only a worker holding S.
							bool sameRootSessions = eachEditor.getContext().getCurrentDesign().isPart() && session.Equals(eachEditor.getRootSession());
							bool sameSessions = eachEditor.getContext().getCurrentDesign().isAssembly() && session.Equals(anEditorsSession);
							if (sameRootSessions || sameSessions)
							{
								return eachEditor;
							}
						}
					}
				}
				return null;
			}
			public virtual void  setCallback(UnaryPredicate callback)
			{
				this.callback = callback;
			}
			[JavaFlags(4)]
			public virtual void  setBackgroundLoadingFlag(bool flag)
			{
				// When set, the editor-side load in onUpdate is wrapped in
				// loadLightWorkspacesInThread(true) and (false). OpenDesignSession turns this off.
				doBackgroundLoading = flag;
			}
			[JavaFlags(4)]
			public virtual void  setSession(IDesignSession session)
			{
				this.session = session;
			}
			[JavaFlags(4)]
			public virtual void  setSessionRefreshFlag(bool sessionRefreshFlag)
			{
				this.sessionRefreshFlag = sessionRefreshFlag;
			}
			[JavaFlags(4)]
			public virtual void  setRootDesignInclusionPath(Sequence rootPath)
			{
				// Applied to the new context only when a session is present, right after
				// setRootSession.
				rootDesignInclusionPath = rootPath;
			}
			public virtual DesignContext getContext()
			{
				DesignContext tmpPropertyVal;
				tmpPropertyVal = context;
				return tmpPropertyVal;
			}
			public virtual DesignEditor getEditor()
			{
				DesignEditor tmpPropertyVal;
				tmpPropertyVal = editor;
				return tmpPropertyVal;
			}
			public virtual IDesignSession getSession()
			{
				IDesignSession tmpPropertyVal;
				tmpPropertyVal = session;
				return tmpPropertyVal;
			}
			
			[JavaFlags(4)]
			public override void  dispose()
			{
				editor = null;
				session = null;
				context = null;
				callback = null;
			}
			
			/// <summary>
			/// editor stays null when onUpdate reused an existing browser, so the null check is
			/// required here.
			/// </summary>
			[JavaFlags(4)]
			public override void  onComplete()
			{
				base.onComplete();
				if (editor != null)
				{
					editor.setTemporaryBusyBodyContext(null);
				}
			}
			[JavaThrownExceptions("1;java/lang/Exception;")]
			[JavaFlags(4)]
			public override void onRun()
			{
				// The existing-editor check decides whether a context is built at all. If an
				// editor is reused, context remains null.
				if (findExistingBrowserForSession() == null)
				{
					BusyBodyManager.consume(busyBodyContext);
					BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("DLG_ClientShell_184"));
					// The design profile is initialised before the context is created.
					_enclosing.initializeDesignProfile();
					
					context = new DesignContext();
					
					if (session != null)
					{
						// The refresh flag reaches setRootSession unchanged. Empty-design
						// subclasses have no session and fill the context themselves after this
						// method returns.
						context.setRootSession(session, sessionRefreshFlag);
						context.setRootInclusionPath(rootDesignInclusionPath);
					}

					BusyBodyManager.consume(busyBodyContext);
				}
			}
			[JavaFlags(4)]
			public override void onUpdate()
			{
				com.renvonix.design.ui.DesignBrowser existingBrowser = findExistingBrowserForSession();

				_enclosing.sendClientUpdateNote(callback, com.renvonix.engineering.client.IClientUpdateEvent.UI_DISPLAY_BEGIN, existingBrowser, this);
				if (existingBrowser == null)
				{
					BusyBodyManager.start(busyBodyContext, new Int32[]{20, 40, 40});
					BusyBodyManager.consume(busyBodyContext);
					BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_CREATING_THE_EDITOR"));
					var browserProperties = _enclosing.getBrowserCreationProperties(session);
					// A null result from the shell is replaced with new CreationProperties(200),
					// so the editor always receives properties.
					if (browserProperties == null)
					{
						browserProperties = new com.renvonix.ui.StandardBrowser.CreationProperties(200);
					}
					var editorFactory = _enclosing.getEditorPluginFactory();
					// The edit flag given to the constructor is session == null && canEdit, so
					// only brand-new designs start editable here. For existing sessions, editing
					// is settled below through context.setCanEdit.
					editor = new com.renvonix.design.app.DesignEditor(context, editorFactory, tryToSaveOnExit, session == null && canEdit, hasDesignLoaded, browserProperties);
					editor.setTemporaryBusyBodyContext(busyBodyContext);
					editor.addOnClosed(_enclosing.browserClosedHandler);
					BusyBodyManager.consume(busyBodyContext);
					BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_INITIALIZI_THE_EDITOR"));
					editor.setCommandShell(_enclosing);
					_enclosing.addBrowser(editor);
					context.noteChanges(null);
					BusyBodyManager.consume(busyBodyContext);
					BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_PROCESSING"));
					BusyBodyManager.stop(busyBodyContext);
					BusyBodyManager.consume(busyBodyContext);
					// A tutorial may be shown only for a design with no session and only when
					// mayDisplayTutorial() agrees.
					_enclosing.showBrowser(editor, session == null && mayDisplayTutorial(), browserProperties);
					// Clears the selection after the browser is shown and before the callback
					// runs.
					context.clearSelection();

					if (callback != null)
					{
						callback.execute(editor);
					}

					// existingBrowser is pointed at the new editor so the notes sent below name it
					// in both branches.
					existingBrowser = editor;
					BusyBodyManager.consume(busyBodyContext);
					BusyBodyManager.stop(busyBodyContext);
				}
				else
				{
					// In this branch the editor field is not assigned and context is null, so the
					// edit-permission step below does not change the reused browser.
					_enclosing.showBrowser(existingBrowser);
					if (callback != null)
					{
						callback.execute(existingBrowser);
					}
				}
				_enclosing.sendClientUpdateNote(callback, com.renvonix.engineering.client.IClientUpdateEvent.UI_DISPLAY_END, existingBrowser, this);
				// localCanEdit starts at canEdit and can only be lowered by the two licence checks
				// that follow.
				var localCanEdit = canEdit;
				// When the client imposes a unique-part limit, an assembly with more unique parts
				// than the limit opens read-only and a warning box is shown. Example: limit 50 and
				// an assembly with 60 unique parts gives localCanEdit false, while 50 parts stays
				// editable. Parts are never checked here.
				if (session != null && ClientContext.getSingleton().isAssemblyUniquePartRestricted())
				{
					var limit = ClientContext.getSingleton().getAssemblyUniquePartRestriction();
					var localWorkspace = session.getWorkspace();
					if (localWorkspace != null)
					{
						var localOwnedDesign = localWorkspace.getOwnedDesign();
						if (localOwnedDesign is IDesignAssembly)
						{
							var numberOfUniqueParts = ((IDesignAssembly) localOwnedDesign).getNumberOfUniqueParts();
							if (numberOfUniqueParts > limit)
							{
								localCanEdit = false;
								FlatMessageBox.show(com.renvonix.executive.locale.LString.getLocalizedString("MSG_OPEN_READONLY_ASSEMBLY_RESTRICTION"), com.renvonix.executive.locale.LString.getLocalizedString("WARNING"), WARNING_MESSAGE_STYLE);
							}
						}
					}
				}
				// Without permission to use configurations, a design whose active configuration id
				// differs from its declassified configuration id opens read-only. No message is
				// shown in this case.
				if (session != null && !ClientContext.getSingleton().mayUseDesignConfigurations())
				{
					var limit = ClientContext.getSingleton().getAssemblyUniquePartRestriction();
					var localWorkspace = session.getWorkspace();
					if (localWorkspace != null)
					{
						var localOwnedDesign = localWorkspace.getOwnedDesign();
						// getActiveConfiguration() is dereferenced directly, so the owned design
						// needs an active configuration here.
						var currentConfiguration = localOwnedDesign.getActiveConfiguration().getId();
						var declassifiedConfigurationID = localOwnedDesign.getDeclassifiedConfigurationID();
						if (!currentConfiguration.Equals(declassifiedConfigurationID))
						{
							localCanEdit = false;
						}
					}
				}
				// context is null when an existing browser was reused, and then no edit state is
				// changed.
				if (context != null)
				{
					context.setCanEdit(localCanEdit);
				}
				if (session != null)
				{
					// The bodies-and-workspaces load is bracketed by
					// loadLightWorkspacesInThread(true) and (false) only when background loading
					// is on.
					if (doBackgroundLoading)
					{
						session.loadLightWorkspacesInThread(true);
					}
					var replacedReferencesMap = session.getReplacedReferencesMap();
					// The replaced-references and constituent-change maps are read before the
					// reset, so the load receives the accumulated changes while the session's
					// change map starts empty.
					var constituentChangeMap = session.getConstituentChangeMap();
                    session.resetConstituentChangeMap();
                    session.loadBodiesAndResolveWorkspaces(replacedReferencesMap, constituentChangeMap, false);
					if (doBackgroundLoading)
					{
						session.loadLightWorkspacesInThread(false);
					}
					// The light part loader is unlocked only after the bodies have loaded. Add-on
					// data is then loaded for this session.
					session.unlockLightPartLoader();
					ClientContext.getSingleton().getAddOnContext().LoadAddOnsData(null, true, session);
				}
				// The completion note follows the workspace loading, whereas UI_DISPLAY_END was
				// sent before it.
				_enclosing.sendClientUpdateNote(callback, com.renvonix.engineering.client.IClientUpdateEvent.CLIENT_UPDATE_COMPLETED, existingBrowser, this);
			}
			/// <summary>
			/// Hook for subclasses. It is combined with session == null when deciding the
			/// showBrowser tutorial argument.
			/// </summary>
			[JavaFlags(4)]
			virtual public bool mayDisplayTutorial()
			{
				return true;
			}
            /// <summary>
            /// Defaults: no inclusion path, background loading on, session refresh on.
            /// hasDesignLoaded is passed on to the DesignEditor constructor.
            /// </summary>
            public OpenDesign(ClientShell enclosingInstance, IBusyBodyContextObject busyBodyContext, bool canEdit, bool tryToSaveOnExit, bool hasDesignLoaded):base(enclosingInstance, busyBodyContext, canEdit)
            {
                _enclosing = enclosingInstance;

                this.rootDesignInclusionPath = null;
                this.doBackgroundLoading = true;
                this.tryToSaveOnExit = tryToSaveOnExit;
                this.sessionRefreshFlag = true;
                this.hasDesignLoaded = hasDesignLoaded;
            }

            /// <summary>
            /// Shorthand constructor that passes hasDesignLoaded as false.
            /// </summary>
            public OpenDesign(ClientShell enclosingInstance, IBusyBodyContextObject busyBodyContext, bool canEdit, bool tryToSaveOnExit):this(enclosingInstance, busyBodyContext, canEdit, tryToSaveOnExit, false)
            {
                _enclosing = enclosingInstance;
            }

            /// <summary>
            /// Message style used for the read-only unique-part warning.
            /// </summary>
            private const int WARNING_MESSAGE_STYLE = 48;

            private ClientShell _enclosing;
            protected DesignEditor editor;
            protected IDesignSession session;
            protected DesignContext context;
            protected UnaryPredicate callback;
            protected Sequence rootDesignInclusionPath;
            protected bool doBackgroundLoading;
            protected bool tryToSaveOnExit;
            protected bool sessionRefreshFlag;
            protected bool hasDesignLoaded;
		}
				
		/// <summary>
		/// Opens a design from a repository workspace. It builds the session, schedules the version
		/// map, runs the base flow, reports constituents that failed to load, and records the
		/// opened version in the user profile.
		/// </summary>
		[JavaFlags(34)]
		[InnerAttribute()]
		private class OpenDesignWorkspace : OpenDesign
		{
			/// <summary>
			/// Callback that builds the design version map for one session when the shell's update
			/// thread broker executes it. Both arguments are ignored and it always returns null.
			/// </summary>
			[JavaFlags(32)]
			[InnerAttribute()]
			[JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
			public class VersionMapCreator : BinaryFunction
			{
				public virtual System.Object execute(System.Object dummy1, System.Object dummy2)
				{
					try
					{
						owner._enclosing.createDesignVersionMap(designSession);
					}
					catch (System.Exception e)
					{
						java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
						ApplicationContext.report(throwable, true, false);
					}
					return null;
				}

                public VersionMapCreator(OpenDesignWorkspace owner, IDesignSession designSession)
                {
                    this.owner = owner;
                    this.designSession = designSession;
                }

                private OpenDesignWorkspace owner;
                private IDesignSession designSession;
            }
			
			[JavaThrownExceptions("1;java/lang/Exception;")]
			[JavaFlags(4)]
			public override void onRun()
			{
				BusyBodyManager.consume(busyBodyContext);
				BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("DLG_ClientShell_185"));
				
				ClientContext clientContext = ClientContext.getSingleton();
				IDesignSessionFactory designSessionFactory = clientContext.allocateDesignSessionFactory();
				// A null launchContext was already replaced by the user context in the
				// constructor, so the factory always receives one.
				IDesignSession designSession = designSessionFactory.newRepositorySession(launchContext, version, workspace, null, busyBodyContext);
                                
				// Unlike the BOM and drawing workspace workers, the version map is not built
				// inline or through invoke here. It is handed to the shell's updateThreadBroker
				// wrapped in a VersionMapCreator.
				_enclosing.updateThreadBroker.execute(null, new VersionMapCreator(this, designSession), null, null);

				// The session has to be set before base.onRun, which builds the context from it.
				setSession(designSession);
				base.onRun();

				// Constituents that failed to load are read from the root session after
				// base.onRun. The same sequence is given to getMissingConfigMessages and displayed
				// when it is non-empty.
				Sequence missingFiles = designSession.getRootSession().getConstituentsFailedLoading();
				ClientShell.getMissingConfigMessages(designSession, missingFiles, false);
				if (!missingFiles.isEmpty())
				{
					_enclosing.invoke(_enclosing.displayMessagesInvoker, new System.Object[]{editor, missingFiles});
				}
                // The root session's loading status is reset once its failure list has been read.
                designSession.getRootSession().resetLoadingStatus();
			}
			[JavaFlags(4)]
			public override void onUpdate()
			{
				var userProfile = ClientContext.getSingleton().getUserProfile();
				var localWorkspace = getSession().getWorkspace();
				// The profile key depends on the owned design: LAST_ASSEMBLY_KEY for an
				// IDesignAssembly, LAST_PART_KEY otherwise. The workspace's current version is
				// stored under it before the editor opens.
				var lastDesignKey = localWorkspace.getOwnedDesign() is IDesignAssembly ? LAST_ASSEMBLY_KEY : LAST_PART_KEY;
				userProfile.setValue(lastDesignKey, localWorkspace.getCurrentVersion());
				base.onUpdate();
			}
			
			public OpenDesignWorkspace(ClientShell enclosingInstance, IBusyBodyContextObject busyBodyContext, UserContext launchContext, RepositoryVersionReference version, ISerializedWorkspace workspace, bool canEdit):base(enclosingInstance, busyBodyContext, canEdit, canEdit)
			{
				_enclosing = enclosingInstance;

				this.launchContext = (launchContext != null)?launchContext:ClientContext.getSingleton().getUserContext();
				this.version = version;
				this.workspace = workspace;
			}
			[JavaFlags(4)]
			public override void dispose()
			{
				base.dispose();
				workspace = null;
				version = null;
			}
            private ClientShell _enclosing;
            private UserContext launchContext;
            private RepositoryVersionReference version;
            private ISerializedWorkspace workspace;
        }
		/// <summary>
		/// Opens a new, unnamed assembly. If no engineering session results, it gives the reserved
		/// assembly number back. Otherwise it opens the editor and starts an insert-design command.
		/// </summary>
		[JavaFlags(34)]
		[InnerAttribute()]
		private class OpenEmptyAssembly : OpenDesign
		{
			[JavaThrownExceptions("1;java/lang/Exception;")]
			[JavaFlags(4)]
			public override void onRun()
			{
				// base.onRun creates the context (there is no session, so no editor can match),
				// and the empty assembly is then set on it.
				base.onRun();

				String name = _enclosing.getNextNewDesignName(getContext(), false);
				if (name != null)
				{
					this.getContext().setEmptyAssembly(name);
				}
			}
			[JavaFlags(4)]
			public override void onUpdate()
			{
				// No engineering session means the empty assembly was not created, for example
				// when the name was null, so the counter advanced by getNextNewDesignName is
				// stepped back and no editor is shown.
				if (getContext().getEngineeringSession() == null)
				{
					_enclosing.decrementNextNewAssemblyNumber();
				}
				else
				{
					base.onUpdate();
					// The temporary busy-body context is cleared before the insert command runs.
					// The command is told whether the editor's tutorial window handle is non-zero.
					editor.setTemporaryBusyBodyContext(null);
					com.renvonix.design.app.FeatureCommandFactory.newInsertDesign(getEditor(), editor.getTutorialWindowHandle() != 0).execute();
				}
			}
		
			public OpenEmptyAssembly(ClientShell enclosingInstance, IBusyBodyContextObject busyBodyContext):base(enclosingInstance, busyBodyContext, true, true, true)
			{
				_enclosing = enclosingInstance;
			}
            private ClientShell _enclosing;
        }
		/// <summary>
		/// Opens a new empty part, either standard or sheet metal. The choice selects the name
		/// generator, the setEmptyPart flag and the counter that is rolled back on failure.
		/// </summary>
		[JavaFlags(34)]
		[InnerAttribute()]
		private class OpenEmptyPart : OpenDesign
		{
			[JavaThrownExceptions("1;java/lang/Exception;")]
			[JavaFlags(4)]
			public override void onRun()
			{
				base.onRun();
				
				// Sheet-metal parts draw names from getNextNewSMPartName. Other parts use
				// getNextNewDesignName with true.
				String name = isSheetMetal?_enclosing.getNextNewSMPartName(getContext()):_enclosing.getNextNewDesignName(getContext(), true);
				if (name != null)
				{
					this.getContext().setEmptyPart(name, isSheetMetal);
				}
			}
			[JavaFlags(4)]
			public override void onUpdate()
			{
				// Without an engineering session, the counter matching the part type is
				// decremented so the reserved number is released.
				if (getContext().getEngineeringSession() == null)
				{
					if (isSheetMetal)
					{
						_enclosing.decrementNextNewSMPartNumber();
					}
					else
					{
						_enclosing.decrementNextNewPartNumber();
					}
				}
				else
				{
					base.onUpdate();
					// This worker uses the four-argument base constructor, so hasDesignLoaded was
					// false when the editor was built. The editor is marked as loaded only after
					// onUpdate created it.
					editor.setHasDesignLoaded();
				}
			}
		
			public OpenEmptyPart(ClientShell enclosingInstance, IBusyBodyContextObject busyBodyContext, bool isSheetMetal):base(enclosingInstance, busyBodyContext, true, true)
			{
				_enclosing = enclosingInstance;
				this.isSheetMetal = isSheetMetal;
			}
            private ClientShell _enclosing;
            private bool isSheetMetal;
        }
		/// <summary>
		/// Opens a design editor on a replay session fed by an EventPlayer. It replaces the base
		/// onRun and onUpdate entirely, so there is no existing-browser lookup, no client update
		/// notes and no callback.
		/// </summary>
		[JavaFlags(34)]
		[InnerAttribute()]
		private class OpenReplayDesign : OpenDesign
		{
			[JavaThrownExceptions("1;java/lang/Exception;")]
			[JavaFlags(4)]
			public override void onRun()
			{
				BusyBodyManager.consume(busyBodyContext);
				BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("DLG_ClientShell_184"));
				_enclosing.initializeDesignProfile();
				
				DesignContext designContext = new DesignContext();
				
				BusyBodyManager.consume(busyBodyContext);
				BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("DLG_ClientShell_193"));
				
				ClientContext clientContext = ClientContext.getSingleton();
				IDesignSessionFactory designSessionFactory = clientContext.allocateDesignSessionFactory();
				
				// The replay session uses the client singleton's user context. It is given to the
				// player before being set as the context's root session.
				IDesignSession designSession = designSessionFactory.newReplaySession(clientContext.getUserContext());
				player.setSession(designSession);

				// The root session is set with refresh false.
				designContext.setRootSession(designSession, false);
				
				// context is assigned only at the end of onRun, and onUpdate reads it directly.
				context = designContext;
			}
			[JavaFlags(4)]
			public override void onUpdate()
			{
				BusyBodyManager.consume(busyBodyContext);
				BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("DLG_ClientShell_157"));
				// The busy-body progress is stopped before the editor is built.
				BusyBodyManager.stop(busyBodyContext);
				
				DesignContext designContext = context;
				
				EditorPluginFactory editorFactory = _enclosing.getEditorPluginFactory();
				// Uses new CreationProperties(200) directly instead of asking the shell for
				// browser properties.
				DesignEditor designEditor = new DesignEditor(designContext, editorFactory, true, true, new com.renvonix.ui.StandardBrowser.CreationProperties(200));
				designEditor.addOnClosed(_enclosing.browserClosedHandler);
				designEditor.setCommandShell(_enclosing);
				_enclosing.addBrowser(designEditor);
				_enclosing.showBrowser(designEditor);
				context.noteChanges();
				editor = designEditor;
				
				// The player is attached only after the editor is registered, shown and its
				// context notified of changes.
				designEditor.setEventPlayer(player);
			}
		
			public OpenReplayDesign(ClientShell enclosingInstance, IBusyBodyContextObject busyBodyContext, EventPlayer player):base(enclosingInstance, busyBodyContext, true, true)
			{
				_enclosing = enclosingInstance;

				this.player = player;
			}
            private ClientShell _enclosing;
            private EventPlayer player;
        }
		/// <summary>
		/// Drawing counterpart of the replay design worker. It builds a replay drawing session,
		/// gives it to the player, and opens a DrawingBrowser without the base OpenDrawing notes,
		/// dialogs or loading steps.
		/// </summary>
		[JavaFlags(34)]
		[InnerAttribute()]
		private class OpenReplayDrawing : OpenDrawing
		{
			[JavaThrownExceptions("1;java/lang/Exception;")]
			[JavaFlags(4)]
			public override void onRun()
			{
				BusyBodyManager.consume(busyBodyContext);
				BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("DLG_ClientShell_184"));
				_enclosing.initializeDrawingProfile();
				
				DrawingContext drawingContext = new DrawingContext();
				
				BusyBodyManager.consume(busyBodyContext);
				BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("DLG_ClientShell_193"));
				
				ClientContext clientContext = ClientContext.getSingleton();
				IDrawingSessionFactory designSessionFactory = clientContext.allocateDrawingSessionFactory();
				
				IDrawingSession drawingSession = designSessionFactory.newReplaySession(clientContext.getUserContext());
				player.setSession(drawingSession);

				// Both setSession flags are false here, whereas the base OpenDrawing passes
				// sessionRefreshFlag for both.
				drawingContext.setSession(drawingSession, false, false);
				
				context = drawingContext;
			}
			[JavaFlags(4)]
			public override void onUpdate()
			{
				BusyBodyManager.consume(busyBodyContext);
				BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("DLG_ClientShell_157"));
				BusyBodyManager.stop(busyBodyContext);
				
				DrawingContext drawingContext = context;
				
				EditorPluginFactory editorFactory = _enclosing.getEditorPluginFactory();
				// The browser is built with true as its edit argument, and the licence check in
				// OpenDrawing.onUpdate is bypassed.
				DrawingBrowser drawingEditor = new DrawingBrowser(drawingContext, editorFactory, true, new com.renvonix.ui.StandardBrowser.CreationProperties(200));
				drawingEditor.addOnClosed(_enclosing.browserClosedHandler);
				drawingEditor.setCommandShell(_enclosing);
				_enclosing.addBrowser(drawingEditor);
				_enclosing.showBrowser(drawingEditor);
				context.noteChanges();
				editor = drawingEditor;
				
				drawingEditor.setEventPlayer(player);
			}
		
			public OpenReplayDrawing(ClientShell enclosingInstance, IBusyBodyContextObject busyBodyContext, EventPlayer player):base(enclosingInstance, busyBodyContext, true)
			{
				_enclosing = enclosingInstance;

				this.player = player;
			}
            private ClientShell _enclosing;
            private EventPlayer player;
        }
		/// <summary>
		/// Opens a design editor on a session passed in, with an optional root inclusion path.
		/// Background loading is turned off for this case.
		/// </summary>
		[JavaFlags(34)]
		[InnerAttribute()]
		private class OpenDesignSession : OpenDesign
		{
			public OpenDesignSession(ClientShell enclosingInstance, IBusyBodyContextObject busyBodyContext, IDesignSession session, Sequence rootInclusionPath, bool canEdit, bool tryToSaveOnExit):base(enclosingInstance, busyBodyContext, canEdit, tryToSaveOnExit)
			{
				_enclosing = enclosingInstance;

				setSession(session);
				setRootDesignInclusionPath(rootInclusionPath);
				setBackgroundLoadingFlag(false);
			}
            private ClientShell _enclosing;
        }
		/// <summary>
		/// Opens a drawing editor on a drawing session passed in.
		/// </summary>
		[JavaFlags(34)]
		[InnerAttribute()]
		private class OpenDrawingSession : OpenDrawing
		{
			public OpenDrawingSession(ClientShell enclosingInstance, IBusyBodyContextObject busyBodyContext, IDrawingSession session, bool canEdit):base(enclosingInstance, busyBodyContext, canEdit)
			{
				_enclosing = enclosingInstance;

				setSession(session);
			}
            private ClientShell _enclosing;
        }
		/// <summary>
		/// Shared logic for drawing editors. Unlike the BOM and design bases there is no
		/// existing-browser lookup, so each run builds and registers a new DrawingBrowser. After
		/// showing it, onUpdate reports missing files, offers to reproject outdated views, and
		/// starts design loading.
		/// </summary>
		[JavaFlags(1056)]
		[InnerAttribute()]
		abstract public class OpenDrawing : ThreadWorker
		{
            public OpenDrawing(ClientShell enclosingInstance, IBusyBodyContextObject busyBodyContext, bool canEdit) : base(enclosingInstance, busyBodyContext, canEdit)
            {
                _enclosing = enclosingInstance;

                this.sessionRefreshFlag = true;
            }
            public virtual void setCallback(UnaryPredicate callback)
            {
                this.callback = callback;
            }
            
            [JavaFlags(4)]
            public virtual void setSession(IDrawingSession session)
            {
                this.session = session;
            }
            [JavaFlags(4)]
            public virtual void setSessionRefreshFlag(bool sessionRefreshFlag)
            {
                this.sessionRefreshFlag = sessionRefreshFlag;
            }
            public virtual DrawingContext getContext()
            {
                DrawingContext dRetVal;
                dRetVal = context;
                return dRetVal;
            }
            public virtual DrawingBrowser getEditor()
            {
                DrawingBrowser dRetVal;
                dRetVal = editor;
                return dRetVal;
            }
            public virtual IDrawingSession getSession()
            {
                IDrawingSession dRetVal;
                dRetVal = session;
                return dRetVal;
            }
            [JavaFlags(4)]
            public override void dispose()
            {
                editor = null;
                session = null;
                context = null;
                callback = null;
            }

            [JavaFlags(4)]
            public override void onComplete()
            {
                base.onComplete();
                // There is no null check here. onUpdate always assigns editor, so this relies on
                // onUpdate having run.
                editor.setTemporaryBusyBodyContext(null);
            }
            [JavaThrownExceptions("1;java/lang/Exception;")]
            [JavaFlags(4)]
            public override void onRun()
            {
                BusyBodyManager.consume(busyBodyContext);
                BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("DLG_ClientShell_184"));
                _enclosing.initializeDrawingProfile();

                context = new DrawingContext();

                // sessionRefreshFlag is passed for both setSession parameters.
                // OpenDrawingWorkspace sets it from the workspace's light-load capability.
                context.setSession(session, sessionRefreshFlag, sessionRefreshFlag);
            }
            [JavaFlags(4)]
            public override void onUpdate()
            {
                // editor is still null when this first note is sent, because the browser is
                // created further down.
                _enclosing.sendClientUpdateNote(callback, com.renvonix.engineering.client.IClientUpdateEvent.UI_DISPLAY_BEGIN, editor, this);
                // Editing needs both the worker's canEdit and the client's permission to use
                // drawings. localCanEdit also gates the outdated-view prompts below.
                var localCanEdit = canEdit && ClientContext.getSingleton().mayUseDrawings();
                BusyBodyManager.start(busyBodyContext, new int[] { 20, 40, 40 });
                BusyBodyManager.consume(busyBodyContext);
                BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_CREATING_THE_EDITOR"));
                var browserProperties = _enclosing.getBrowserCreationProperties(session);
                if (browserProperties == null)
                {
                    browserProperties = new com.renvonix.ui.StandardBrowser.CreationProperties(200);
                }
                var editorFactory = _enclosing.getEditorPluginFactory();
                editor = new com.renvonix.drawing.app.DrawingBrowser(context, editorFactory, localCanEdit, browserProperties);
                BusyBodyManager.consume(busyBodyContext);
                BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_INITIALIZI_THE_EDITOR"));
                editor.addOnClosed(_enclosing.browserClosedHandler);
                editor.setCommandShell(_enclosing);
                _enclosing.addBrowser(editor);
                BusyBodyManager.consume(busyBodyContext);
                BusyBodyManager.stop(busyBodyContext);
                BusyBodyManager.consume(busyBodyContext);
                BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_PROCESSING"));
                context.noteChanges();
                // A tutorial may be shown only when there is no session and mayDisplayTutorial()
                // returns true.
                _enclosing.showBrowser(editor, session == null && mayDisplayTutorial(), browserProperties);
                BusyBodyManager.consume(busyBodyContext);
                BusyBodyManager.stop(busyBodyContext);

                // Set the context for messages on the broker thread
                context.getSession().setBusyBodyContextOnBroker(editor.getBusyBodyContextObject());

                if (callback != null)
                {
                    callback.execute(editor);
                }
                _enclosing.sendClientUpdateNote(callback, com.renvonix.engineering.client.IClientUpdateEvent.UI_DISPLAY_END, editor, this);

                // Set design session status
                editor.getContext().setHasDesignLoaded( false );

                // The command map is updated after the context is marked as having no design
                // loaded.
                editor.updateCommandMap();

                var localDrawing = session.getWorkspace().getOwnedDrawing();

                // A fresh list is filled by getMissingConfigMessages with true. When anything is
                // missing, the messages are shown and the drawing keeps its current view
                // projection.
                var missingFiles = new Array();
                ClientShell.getMissingConfigMessages(session, missingFiles, true);
                if (!missingFiles.isEmpty())
                {
                    _enclosing.invoke(_enclosing.displayMessagesInvoker, new System.Object[]{editor, missingFiles});
                    localDrawing.setViewProjectionMode(KEEP_VIEWS_PROJECTION_MODE);
                }
                HashSet obsoleteRvrSet = session.getRootSession().getObsoleteVersionSet();
                // The reprojection prompts need a non-empty obsolete-version set, a version check
                // that was not cancelled, an editable drawing and no missing files.
                if (obsoleteRvrSet != null && obsoleteRvrSet.size() > 0 && !wasCancelled)
                {
                    if (localCanEdit && missingFiles.isEmpty())
                    {
                        var hasOutdatedViews = false;
                        var hasOutdatedBOM = false;
                        // Scans every inhabitant on every sheet. An outdated drawing view sets
                        // hasOutdatedViews and the break ends only the inner loop, so later sheets
                        // are still scanned. An outdated BOM view only sets hasOutdatedBOM.
                        var eachSheet = localDrawing.getSheets().start();
                        while (!eachSheet.atEnd())
                        {
                            var sheet = (IDrawingSheet)eachSheet.nextElement();
                            var inhabitants = sheet.getInhabitants();
                            var eachInhabitant = inhabitants.start();
                            while (!eachInhabitant.atEnd())
                            {
                                var inhabitant = (ISheetInhabitant)eachInhabitant.nextElement();
                                if (inhabitant.wasDefaultUpdateChosen() || inhabitant.getHasObsoleteConstituentRvr())
                                {
                                    if (inhabitant is IDrawingView)
                                    {
                                        hasOutdatedViews = true;
                                        break;
                                    }
                                    else if (inhabitant is com.renvonix.drawing.IBOMView)
                                    {
                                        hasOutdatedBOM = true;
                                    }
                                }
                            }
                        }
                        // Outdated drawing views take priority. Example: one sheet with an
                        // outdated BOM view and another with an outdated drawing view shows only
                        // the projection-mode page.
                        if (hasOutdatedViews)
                        {
                            var viewProjectionPage = new com.renvonix.drawing.app.ProjectViewModePage(editor, true);
                            var dlgResult = viewProjectionPage.showPageModal(editor);
                            // The chosen mode is used only when the page returns DIALOG_RESULT_OK.
                            // Any other result keeps the views as they are.
                            var viewProjectionMode = dlgResult == DIALOG_RESULT_OK ? viewProjectionPage.getProjectViewMode() : KEEP_VIEWS_PROJECTION_MODE;
                            localDrawing.setViewProjectionMode(viewProjectionMode);
                            // Keeping the views clears the session's dirty state.
                            if (viewProjectionMode == KEEP_VIEWS_PROJECTION_MODE)
                            {
                                session.clearDirty();
                            }
                        }
                        else if (hasOutdatedBOM)
                        {
                            var dlgResult = FlatMessageBox.show(com.renvonix.executive.locale.LString.getLocalizedString("REPROJECT_OUTDATED_BOM_VIEW"), com.renvonix.executive.locale.LString.getLocalizedString("REPROJECT_OUTDATED_BOM_VIEW_TITLE"), YES_NO_MESSAGE_STYLE);
                            // Yes selects the update mode. Any other answer keeps the views and
                            // clears the dirty state.
                            localDrawing.setViewProjectionMode(dlgResult == DIALOG_RESULT_YES ? UPDATE_VIEWS_PROJECTION_MODE : KEEP_VIEWS_PROJECTION_MODE);
                            if (dlgResult != DIALOG_RESULT_YES)
                            {
                                session.clearDirty();
                            }
                        }
                    }
                }
                // For light-load-capable workspaces, loadDesignSessions runs with
                // loadDesignsInNewThread turned on and then off around the design-loader unlock.
                // Otherwise the loader is only unlocked.
                if (session.getWorkspace().isLightLoadCapable())
                {
                    session.loadDesignsInNewThread(true);
                    session.loadDesignSessions();
                    session.unlockDesignLoader();
                    session.loadDesignsInNewThread(false);
                }
                else
                {
                    session.unlockDesignLoader();
                }

                _enclosing.sendClientUpdateNote(callback, com.renvonix.engineering.client.IClientUpdateEvent.CLIENT_UPDATE_COMPLETED, editor, this);
            }
            [JavaFlags(4)]
            public virtual void setWasCancelled(bool wasCancelled)
            {
                this.wasCancelled = wasCancelled;
            }
            [JavaFlags(4)]
            public virtual bool mayDisplayTutorial()
            {
                return true;
            }

            /// <summary>
            /// Dialog results and message styles compared with or passed to the dialogs above,
            /// together with the two projection modes given to setViewProjectionMode.
            /// </summary>
            private const int DIALOG_RESULT_OK = 1;
            private const int DIALOG_RESULT_YES = 6;
            private const int YES_NO_MESSAGE_STYLE = 4;
            private const int UPDATE_VIEWS_PROJECTION_MODE = 2;
            private const int KEEP_VIEWS_PROJECTION_MODE = 3;

            private ClientShell _enclosing;
            protected DrawingBrowser editor;
            protected IDrawingSession session;
            protected DrawingContext context;
            protected UnaryPredicate callback;
            protected bool sessionRefreshFlag;
            /// <summary>
            /// Set by OpenDrawingWorkspace from the version-status result. When true, the
            /// outdated-view prompts are skipped.
            /// </summary>
            protected bool wasCancelled;
        }
        /// <summary>
        /// Opens a drawing from a repository workspace. It builds the session, runs the version
        /// check, picks the refresh flag from light-load capability, and unlocks the file item if
        /// an editable open throws.
        /// </summary>
        [JavaFlags(34)]
        [InnerAttribute()]
        private class OpenDrawingWorkspace : OpenDrawing
        {
            [JavaFlags(4)]
            public override void dispose()
            {
                base.dispose();
                version = null;
                workspace = null;
            }
            /// <summary>
            /// The base handler runs first. For editable opens, unlockFileItem is then attempted
            /// for the launch context and version, and any error from that attempt is discarded.
            /// </summary>
            [JavaFlags(4)]
            public override void onException(java.lang.Throwable exception)
            {
                base.onException(exception);
                if (canEdit)
                {
                    try
                    {
                        _enclosing.unlockFileItem(launchContext, version);
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
            [JavaThrownExceptions("1;java/lang/Exception;")]
            [JavaFlags(4)]
            public override void onRun()
            {
                BusyBodyManager.consume(busyBodyContext);
                BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("DLG_ClientShell_186"));

                ClientContext clientContext = ClientContext.getSingleton();
                IDrawingSessionFactory drawingSessionFactory = clientContext.allocateDrawingSessionFactory();

                IDrawingSession drawingSession = drawingSessionFactory.newRepositorySession(launchContext, version, workspace, busyBodyContext);
                
                // When no invoke is required, the version map is built directly and wasCancelled
                // stays false.
                if (!_enclosing.getInvokeRequired())
                {
                    _enclosing.createDesignVersionMap(drawingSession);
                }
                else
                {
                    // Through the invoker, a non-null Boolean result is stored as wasCancelled,
                    // and true suppresses the outdated-view prompts in onUpdate.
                    java.lang.Boolean result = (java.lang.Boolean)_enclosing.invoke(_enclosing.versionStatusInvoker, new Object[]{drawingSession});
                    if (result != null)
                    {
                        this.setWasCancelled(result.booleanValue());
                    }
                }
                    
                this.setSession(drawingSession);
                // A light-load-capable workspace opens without session refresh. Any other
                // workspace refreshes, and the flag reaches context.setSession in base.onRun.
                if (drawingSession.getWorkspace().isLightLoadCapable())
                {
                    this.setSessionRefreshFlag(false);
                }
                else
                {
                    this.setSessionRefreshFlag(true);
                }

                base.onRun();
            }
            [JavaFlags(4)]
            public override void onUpdate()
            {
				var userProfile = ClientContext.getSingleton().getUserProfile();
				// The last-opened drawing version is read from the context built in onRun and
				// saved to the user profile before the base flow shows the editor.
				userProfile.setValue(LAST_DRAWING_KEY, context.getCurrentVersion());
				base.onUpdate();
            }
            public OpenDrawingWorkspace(ClientShell enclosingInstance, IBusyBodyContextObject busyBodyContext, UserContext launchContext, RepositoryVersionReference version, ISerializedWorkspace workspace, bool canEdit) : base(enclosingInstance, busyBodyContext, canEdit)
            {
                this._enclosing = enclosingInstance;

                // A null launchContext falls back to the client singleton's user context, and the
                // same value is later used for unlockFileItem.
                this.launchContext = (launchContext != null) ? launchContext : ClientContext.getSingleton().getUserContext();
                this.version = version;
                this.workspace = workspace;
            }
            private ClientShell _enclosing;
            private UserContext launchContext;
            private RepositoryVersionReference version;
            private ISerializedWorkspace workspace;
        }
	}
}
