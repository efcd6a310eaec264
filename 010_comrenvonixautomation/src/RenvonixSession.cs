/*
 * Wraps one engineering session behind the IADSession automation interface: it saves, closes,
 * selects, highlights and snapshots it, and finds the client browser window that shows it. The
 * constructor registers a ParameterSponsor with the adapter selector. Once that sponsor builds its
 * first parameter wrapper, this instance registers itself as an observer of the session. Change
 * notifications go from update through the synchronized internalUpdate. The root is told of them
 * only when this wrapper is the root session's wrapper, and parameter adapters named in the notes
 * are removed from the selector. Most public operations first check isSessionValid and send caught
 * exceptions to the ExceptionMap singleton's handler.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
namespace com.renvonix.automation
{
	
	[ClassInterface(ClassInterfaceType.None), ComVisible(true), com.ms.vjsharp.cor.JavaInterfaces("5;com/ms/com/IUnknown;ValreVo/IADSession;com/renvonix/net/IRemoteObserver;com/renvonix/utils/IAdapter;com/ms/vjsharp/com/ICOMAccessable;")]
	public abstract partial class RenvonixSession : com.ms.com.IUnknown, ValreVo.IADSession, com.renvonix.net.IRemoteObserver, com.renvonix.utils.IAdapter, com.ms.vjsharp.com.ICOMAccessable
	{
		private static int SUCCESS;
		
		/// <summary>
		/// The automation root that owns this wrapper. isSessionValid asks it whether the session
		/// is still valid, getRootSession looks up the root session's wrapper through it, and
		/// internalUpdate sends it session-change notices.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public RenvonixRoot root;
		
		/// <summary>
		/// The wrapped engineering session that nearly every member reads through. Browser matching
		/// uses its root session rather than the session itself.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public com.renvonix.engineering.IEngineeringSession session;
		
		/// <summary>
		/// Maps engineering objects to automation adapters. The constructor registers the parameter
		/// factory here, isObjectValid looks adapters up by source, and updateAutomationWrappers
		/// removes them.
		/// </summary>
		private com.renvonix.utils.AdapterSelector selector;
		
		/// <summary>
		/// Makes setObservation register this instance as an observer at most once. Nothing shown
		/// here ever resets it.
		/// </summary>
		private bool isObserving;
		
		/// <summary>
		/// Cached result of getNETCallableWrapper, created on first request and returned unchanged
		/// afterwards.
		/// </summary>
		[NonSerialized, com.ms.vjsharp.cor.JavaFlags(32898), EditorBrowsable(EditorBrowsableState.Never)]
		private object _ncw_obj;
		
		public abstract object BindKeyToItem(ref System.Array keys, ValreVo.ADObjectType objectType);
		
		/// <summary>
		/// Observation is not started here. It starts only when the parameter sponsor first creates
		/// a parameter wrapper. The sponsor receives this instance twice, as its outer object and
		/// as the session its parameters belong to.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public RenvonixSession(RenvonixRoot root, com.renvonix.engineering.IEngineeringSession session)
		{
			this.isObserving = false;
			this.root = root;
			this.session = session;
			this.selector = new com.renvonix.utils.AdapterSelector();
			// With this sponsor registered for IParameter, the selector can build a
			// RenvonixParameter for a parameter source through ParameterSponsor.newInstance.
			this.selector.registerSponsor(new RenvonixSession.ParameterSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.parametrics.IParameter)), root, this));
		}
		
		/// <summary>
		/// Does nothing when the session is invalid, and saves first only when asked to and the
		/// session is dirty. With a client shell present, closing means closing the browser that
		/// shows the session. That close is queued asynchronously, and the session is not closed
		/// directly on that path. Without a shell, the current version may be checked in and the
		/// session is closed directly. Every failure, including finding no browser, goes to the
		/// ExceptionMap handler.
		/// </summary>
		public virtual void Close(bool saveSession)
		{
			try
			{
				if (this.isSessionValid())
				{
					if (saveSession && this.session.isDirty())
					{
						this.Save();
					}
					com.renvonix.app.ClientShell clientShell = com.renvonix.app.CommandCenter.getSingleton();
					if (clientShell != null)
					{
						// The browser is first looked up by the workspace's current version.
						com.renvonix.ui.StandardBrowser openBrowser = clientShell.findIfFileIsOpen(this.session.getEngineeringWorkspace().getCurrentVersion());
						if (openBrowser == null)
						{
							// Fallback scan: a browser matches when the root of its session is
							// this wrapped session, so a browser showing a sub-session of this
							// session also counts.
							com.fenvovio.jgl.Sequence browsers = clientShell.getBrowsers();
							com.fenvovio.jgl.ForwardIterator forwardIterator = browsers.start();
							while (forwardIterator.hasMoreElements())
							{
								com.renvonix.ui.StandardBrowser standardBrowser = (com.renvonix.ui.StandardBrowser)forwardIterator.nextElement();
								if (standardBrowser is com.renvonix.engineering.app.EngineeringBrowser)
								{
									com.renvonix.engineering.IEngineeringSession rootSession = ((com.renvonix.engineering.app.EngineeringBrowser)standardBrowser).getEngineeringContext().getEngineeringSession().getRootSession();
									if (rootSession == this.session)
									{
										this.closeBrowser(standardBrowser);
										return;
									}
								}
							}
						}
						else
						{
							this.closeBrowser(openBrowser);
							return;
						}
						// Reached only when a shell exists but no browser matched. The catch below
						// passes this exception to the handler.
						throw ExceptionMap.getSingleton().getCustomException(-2147220703);
					}
					// Headless path: the current version is checked in only when it exists, is not
					// a temporary reference and its repository identifier type is 1.
					com.renvonix.repository.RepositoryVersionReference currentVersion = this.session.getCurrentVersion();
					if (currentVersion != null && !currentVersion.isTemporaryReference() && currentVersion.getRepositoryIdentifier().type == 1)
					{
						com.renvonix.repository.client.RepositoryContext.getSingleton().checkInItem(currentVersion, false);
					}
					// The on-zero-observers behaviour is switched off before closeSession is
					// called.
					this.session.enableOnZeroObservers(false);
					this.session.closeSession();
				}
			}
			catch (Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
		}

		/// <summary>
		/// Turns off the browser's own save attempt, then hands the actual close to the shell's
		/// update thread broker through a CloseBrowserFunction. Close therefore returns before the
		/// window is gone. Without a shell this does nothing.
		/// </summary>
		private void closeBrowser(com.renvonix.ui.StandardBrowser browser)
		{
			com.renvonix.app.ClientShell clientShell = com.renvonix.app.CommandCenter.getSingleton();
			if (clientShell != null)
			{
				browser.setTryToSave(false);
				com.renvonix.utils.IThreadBroker threadBroker = clientShell.getUpdateThreadBroker();
				threadBroker.executeAsync(null, new RenvonixSession.CloseBrowserFunction(this, clientShell, browser), null, null);
			}
		}
		
		/// <summary>
		/// Virtual and throws a fixed ComFailException code unless a subclass overrides it.
		/// get_SessionType and get_Parameters behave the same way.
		/// </summary>
		public virtual string get_Name()
		{
			throw new com.ms.com.ComFailException(-2147467263);
		}
		
		public virtual ValreVo.IADRoot get_Root()
		{
			return (ValreVo.IADRoot)this.root;
		}
		
		public virtual ValreVo.ADObjectSubType get_SessionType()
		{
			throw new com.ms.com.ComFailException(-2147467263);
		}
		
		public virtual ValreVo.ADObjectType get_Type()
		{
			return ValreVo.ADObjectType._adObjectTypeSession;
		}
		
		public virtual ValreVo.IADParameters get_Parameters()
		{
			throw new com.ms.com.ComFailException(-2147467263);
		}
		
		/// <summary>
		/// Returns silently for an invalid session. A null or temporary current version is rejected
		/// with a custom exception, because the save needs an existing location. Design sessions
		/// must also pass a sheet-metal licence check when they apply and the disableSaveForDesign
		/// test. A clean session passes these checks and then writes nothing. Any failure reaches
		/// the ExceptionMap handler.
		/// </summary>
		public virtual void Save()
		{
			try
			{
				com.renvonix.repository.RepositoryVersionReference repositoryVersionReference;
				if (!this.isSessionValid())
				{
					return;
				}

				repositoryVersionReference = this.session.getEngineeringWorkspace().getCurrentVersion();
				if (repositoryVersionReference == null || repositoryVersionReference.isTemporaryReference())
				{
					throw ExceptionMap.getSingleton().getCustomException(-2147220978);
				}
				bool isDesignWorkspace = this.session.getEngineeringWorkspace() is com.renvonix.design.IDesignWorkspace;
				// The licence check applies only to a design workspace whose owned design is a
				// part flagged as sheet metal. The && operators keep each cast from running unless
				// the type test before it passed.
				if (isDesignWorkspace && ((com.renvonix.design.IDesignWorkspace)this.session.getEngineeringWorkspace()).getOwnedDesign() is com.renvonix.design.IDesignPart && ((com.renvonix.design.IDesignPart)((com.renvonix.design.IDesignWorkspace)this.session.getEngineeringWorkspace()).getOwnedDesign()).isSheetMetalPart())
				{
					RenvonixAPIHelper.checkSMLicenseAndThrowEx();
				}
				// The cast of session to IDesignSession is reached only when the workspace is a
				// design workspace, because of short-circuit evaluation.
				if (isDesignWorkspace && RenvonixAPIHelper.disableSaveForDesign((com.renvonix.design.IDesignSession)this.session))
				{
					throw ExceptionMap.getSingleton().getCustomException(-2147220705);
				}
				if (this.session.isDirty())
				{
					com.renvonix.repository.ReferenceParser referenceParser = new com.renvonix.repository.ReferenceParser(repositoryVersionReference.getItemReference());
					// The target folder defaults to the item reference parsed from the current
					// version. Unlike in SaveAll, both boolean flags of the mediator are false.
					com.renvonix.engineering.client.SaveWorkspaceMediator saveWorkspaceMediator = new com.renvonix.engineering.client.SaveWorkspaceMediator(this.session, repositoryVersionReference, false, false, 0);
					saveWorkspaceMediator.setFolderDefaults(referenceParser.getReference());
					saveWorkspaceMediator.setExportFileMediator(new com.renvonix.engineering.client.ExportFileMediator(this.session));
					com.renvonix.app.ClientShell clientShell = com.renvonix.app.CommandCenter.getSingleton();
					// With a shell, the commit is given the shell's update thread broker. Headless
					// callers commit with false and no broker.
					if (clientShell != null)
					{
						saveWorkspaceMediator.commit(true, clientShell.getUpdateThreadBroker());
					}
					else
					{
						saveWorkspaceMediator.commit(false, null);
					}
					// Only a failure on the root session is treated as failure here. The stored
					// exception is rethrown, or a generic ComFailException when none was recorded.
					if (saveWorkspaceMediator.wasExceptionSavingRootSession())
					{
						Exception exception = saveWorkspaceMediator.getException();
						if (exception != null)
						{
							throw exception;
						}
						else
						{
							throw new com.ms.com.ComFailException(-2147352567);
						}
					}
				}
			}
			catch (Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
		}
		
		/// <summary>
		/// Saves the session tree to a new destination, which is either a vault on the drive
		/// reported by VaultManager or an ordinary folder path. Invalid sessions return silently.
		/// On success the workspace's current version is moved to the newly saved root version, so
		/// a later Save writes to the new location.
		/// </summary>
		public virtual void SaveAll(string destination)
		{
			string text = null;
			bool isVaultDestination = false;
			com.renvonix.repository.VaultManager singleton = com.renvonix.repository.VaultManager.getSingleton();
			try
			{
				if (!this.isSessionValid())
				{
					return;
				}

				// For a vault-drive path, the vault name is the last path segment. That vault must
				// exist, and so must the vault facility itself; otherwise the same custom
				// exception is thrown in either case.
				if (isMFilesPath(destination))
				{
					if (singleton.isMFilesAvailable())
					{
						// Only the final backslash is removed so that GetFileName sees a name. For
						// example "X:\Vaults\Design\" becomes "X:\Vaults\Design", and GetFileName
						// yields "Design". Without the trim, GetFileName would return an empty
						// string.
						if (destination.EndsWith("\\"))
							destination = destination.Remove(destination.LastIndexOf("\\"));
						text = System.IO.Path.GetFileName(destination);
						if (singleton.isVaultAvailable(text))
						{
							isVaultDestination = true;
						}
						else
						{
							throw ExceptionMap.getSingleton().getCustomException(-2147220696);
						}
					}
					else
					{
						throw ExceptionMap.getSingleton().getCustomException(-2147220696);
					}
				}
				else
				{
					// For a non-vault path, text becomes the repository item reference of the
					// folder, and it is later applied to the root and to every sub-session.
					text = com.renvonix.repository.RepositoryReference.createReferenceFromFilePath(destination).getItemReference();
				}
				com.renvonix.repository.RepositoryVersionReference rootVersionReference = this.session.getEngineeringWorkspace().getCurrentVersion();
				bool isDesignWorkspace = this.session.getEngineeringWorkspace() is com.renvonix.design.IDesignWorkspace;
				if (isDesignWorkspace && ((com.renvonix.design.IDesignWorkspace)this.session.getEngineeringWorkspace()).getOwnedDesign() is com.renvonix.design.IDesignPart && ((com.renvonix.design.IDesignPart)((com.renvonix.design.IDesignWorkspace)this.session.getEngineeringWorkspace()).getOwnedDesign()).isSheetMetalPart())
				{
					RenvonixAPIHelper.checkSMLicenseAndThrowEx();
				}
				
				if (isDesignWorkspace && RenvonixAPIHelper.disableSaveForDesign((com.renvonix.design.IDesignSession)this.session))
				{
					throw ExceptionMap.getSingleton().getCustomException(-2147220705);
				}
				
				// Both boolean flags are true here. The mediator is stored in lastSaveMediator
				// before any destination setup, so that field holds it even if a later step
				// throws.
				com.renvonix.engineering.client.SaveWorkspaceMediator saveWorkspaceMediator = new com.renvonix.engineering.client.SaveWorkspaceMediator(this.session, rootVersionReference, true, true, 0);
				this.lastSaveMediator = saveWorkspaceMediator;
				saveWorkspaceMediator.setExportFileMediator(new com.renvonix.engineering.client.ExportFileMediator(this.session));
				// Vault route: the vault name and the file-vault repository are set on the root
				// save data and on each sub-session's save data, and only then are the vault
				// properties initialized for each.
				if (isVaultDestination)
				{
					com.renvonix.repository.IRepository fileVaultRepository = singleton.getFileVaultRepository(this.session.getUserContext());
					com.renvonix.engineering.client.SaveWorkspaceData rootSaveData = saveWorkspaceMediator.getRootSaveData();
					rootSaveData.setVaultAndRepository(text, fileVaultRepository);
					rootSaveData.initializeVaultProperties();
					com.fenvovio.jgl.Sequence subSessions = saveWorkspaceMediator.getSubSessions();
					if (subSessions.size() > 0)
					{
						for (int i = 0; i < subSessions.size(); i++)
						{
							com.renvonix.engineering.IEngineeringSession engineeringSession = (com.renvonix.engineering.IEngineeringSession)subSessions.at(i);
							com.renvonix.engineering.client.SaveWorkspaceData saveData = saveWorkspaceMediator.getSaveData(engineeringSession);
							saveData.setVaultAndRepository(text, fileVaultRepository);
							saveData.initializeVaultProperties();
						}
					}
				}
				else
				{
					// Folder route: folder defaults come first, then each sub-session's folder
					// reference, then the root's folder reference.
					saveWorkspaceMediator.setFolderDefaults(text);
					com.fenvovio.jgl.Sequence subSessions = saveWorkspaceMediator.getSubSessions();
					if (subSessions.size() > 0)
					{
						for (int i = 0; i < subSessions.size(); i++)
						{
							com.renvonix.engineering.IEngineeringSession engineeringSession = (com.renvonix.engineering.IEngineeringSession)subSessions.at(i);
							saveWorkspaceMediator.getSaveData(engineeringSession).setFolderReference(text);
						}
					}
					saveWorkspaceMediator.getRootSaveData().setFolderReference(text);
				}
				com.renvonix.app.ClientShell clientShell = com.renvonix.app.CommandCenter.getSingleton();
				if (clientShell != null)
				{
					saveWorkspaceMediator.commit(true, clientShell.getUpdateThreadBroker());
				}
				else
				{
					saveWorkspaceMediator.commit(false, null);
				}
				// As in Save, only a root-session failure is reported, with the mediator's
				// exception or a generic ComFailException.
				if (saveWorkspaceMediator.wasExceptionSavingRootSession())
				{
					Exception exception = saveWorkspaceMediator.getException();
					if (exception != null)
					{
						throw exception;
					}
					else
					{
						throw new com.ms.com.ComFailException(-2147352567);
					}
				}
				else
				{
					// replaceVersions runs on the root session before the workspace's current
					// version is switched to the version reference the mediator recorded for the
					// root.
					this.replaceVersions(this.getEngineeringSession().getRootSession());
				    com.renvonix.repository.RepositoryVersionReference rvRef = saveWorkspaceMediator.getRootSaveData().getVersionReference();				
					this.getEngineeringSession().getEngineeringWorkspace().setCurrentVersion(rvRef);				
				}
			}
			catch (Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
		}
		
		/// <summary>
		/// Returns an empty collector when there is no shell or no browser for the current version.
		/// Otherwise each selected element is offered to getSelectionWrapper. A returned pair is
		/// wrapped as a RenvonixTargetProxy, and a null pair is skipped. The base
		/// getSelectionWrapper always returns null, so only subclasses that override it yield
		/// entries. The found browser is cast to EngineeringBrowser.
		/// </summary>
		public virtual ValreVo.IObjectCollector get_SelectedObjects()
		{
			ObjectCollector result = new ObjectCollector();
			com.renvonix.app.ClientShell singleton = com.renvonix.app.CommandCenter.getSingleton();
			if (singleton != null)
			{
				com.renvonix.ui.StandardBrowser standardBrowser = singleton.findIfFileIsOpen(this.session.getEngineeringWorkspace().getCurrentVersion());
				if (standardBrowser != null)
				{
					com.renvonix.engineering.client.EngineeringContext engineeringContext = ((com.renvonix.engineering.app.EngineeringBrowser)standardBrowser).getEngineeringContext();
					com.fenvovio.jgl.Sequence currentSelectedElements = engineeringContext.getCurrentSelectedElements();
					com.fenvovio.jgl.ForwardIterator forwardIterator = currentSelectedElements.start();
					while (forwardIterator.hasMoreElements())
					{
						object selection = forwardIterator.nextElement();
						com.fenvovio.jgl.Pair selectionWrapper = this.getSelectionWrapper(selection);
						if (selectionWrapper != null)
						{
							// The pair holds the target in first and the occurrence in second.
							RenvonixTargetProxy thisRenvonixTargetProxy = new RenvonixTargetProxy((RenvonixOccurrence)selectionWrapper.second, selectionWrapper.first);
							result.Add(thisRenvonixTargetProxy);
						}
					}
					return result;
				}
			}			
			return result;
		}
		
		/// <summary>
		/// lastSelectedPoint is cleared first, so it stays null unless the same browser reports a
		/// last picked point. An exception raised by the handler itself is swallowed, so the method
		/// still returns the collector it obtained, or null if get_SelectedObjects threw.
		/// </summary>
		public virtual ValreVo.IObjectCollector SelectedObjectsEx(ref ValreVo.IADPoint lastSelectedPoint)
		{
			ValreVo.IObjectCollector rResult = null;

			lastSelectedPoint = null;
			try
			{				
				rResult = get_SelectedObjects();
				com.renvonix.app.ClientShell clientShell = com.renvonix.app.CommandCenter.getSingleton();
				if (clientShell != null)
				{
					com.renvonix.ui.StandardBrowser standardBrowser = clientShell.findIfFileIsOpen(this.session.getEngineeringWorkspace().getCurrentVersion());
					if (standardBrowser != null)
					{
						com.renvonix.engineering.client.EngineeringContext engineeringContext = ((com.renvonix.engineering.app.EngineeringBrowser)standardBrowser).getEngineeringContext();
						com.renvonix.geometry.PointXYZ lastPickedPoint = engineeringContext.getLastPickedPoint();
						if (lastPickedPoint != null)
						{
							lastSelectedPoint = new RenvonixPoint(lastPickedPoint);
						}
					}
				}				
			}
			catch (Exception e)
			{
				try
				{
					ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
				}
				catch (Exception)
				{
				}
			}
			return rResult;
		}
		
		/// <summary>
		/// True only when the session is valid and an engineering browser shows its root session.
		/// getBrowswerForCurrentSession returns null after handling its own errors, which makes
		/// this false.
		/// </summary>
		public virtual bool get_IsGUIVisible()
		{
			bool result;
			if (this.isSessionValid() && this.getBrowswerForCurrentSession() != null)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}
		
		/// <summary>
		/// Starts from a localized placeholder image and replaces it only when the workspace's
		/// "snapshot" property is an sbyte array. A missing property or any other type keeps the
		/// placeholder. The bitmap is turned into an OLE picture object through
		/// OleCreatePictureIndirect, using the given interface id and a true ownership flag.
		/// </summary>
		public virtual object get_PreviewSnapshot()
		{
			com.ms.wfc.ui.Bitmap bitmap = (com.ms.wfc.ui.Bitmap)com.renvonix.executive.locale.LImage.getLocalizedImage("PREVIEW_UNAVAILABLE");
			object property = this.session.getEngineeringWorkspace().getProperty("snapshot");
			if (property is sbyte[])
			{
				com.ms.wfc.io.IDataStream stream = new com.ms.wfc.io.MemoryStream((sbyte[])property);
				bitmap = new com.ms.wfc.ui.Bitmap(stream);
			}
			com.ms.com._Guid riid = new com.ms.com._Guid(132096, 0, 0, -64, 0, 0, 0, 0, 0, 0, 70);
			com.ms.wfc.ole32.PICTDESC pictdesc = bitmap.getPICTDESC();
			return com.ms.wfc.win32.Windows.OleCreatePictureIndirect(pictdesc, riid, true);
		}
		
		/// <summary>
		/// Checks run in this order: a non-empty path, a positive size unless the canvas size is
		/// used, a visible GUI, a design or drawing browser, and an active canvas. The first failed
		/// check becomes an exception for the handler. The active canvas is then rendered and
		/// written as a JPG at the computed size.
		/// </summary>
		public virtual void SaveCurrentViewSnapshot(string fullImagePath, int width, int height, bool bUseCanvasAspectRatio, bool bUseCanvasWidthAndHeight)
		{			
			try
			{
				if (fullImagePath == null || fullImagePath.Length <= 0)
				{
					throw ExceptionMap.getSingleton().getCustomException(-2147220714);
				}
				// A zero or negative width or height is accepted only when
				// bUseCanvasWidthAndHeight is set, because the canvas size replaces them. For
				// example, 0×0 with that flag set passes.
				if (width <= 0 || height <= 0)
				{
					if (!bUseCanvasWidthAndHeight)
					{
						throw new com.ms.com.ComFailException(-2147024809);
					}
				}
				if (!this.get_IsGUIVisible())
				{
					throw ExceptionMap.getSingleton().getCustomException(-2147220914);
				}
				com.renvonix.ui.StandardBrowser browswerForCurrentSession = this.getBrowswerForCurrentSession();
				com.renvonix.ui.directX.GeometryCanvas geometryCanvas = null;
				if (browswerForCurrentSession is com.renvonix.design.app.DesignEditor)
				{
					geometryCanvas = ((com.renvonix.design.app.DesignEditor)browswerForCurrentSession).getActiveSceneViewer().getListenerContext().getActiveCanvas();
				}
				else
				{
					if (browswerForCurrentSession is com.renvonix.drawing.app.DrawingBrowser)
					{
						geometryCanvas = ((com.renvonix.drawing.app.DrawingBrowser)browswerForCurrentSession).getActiveSheetViewer().getListenerContext().getActiveCanvas();
					}
					else
					{
						throw ExceptionMap.getSingleton().getCustomException(-2147220934);
					}
				}
				if (geometryCanvas == null)
				{
					throw ExceptionMap.getSingleton().getCustomException(-2147220916);
				}
				// The caller's width and height are used as given when neither canvas option is
				// set; each option below replaces them.
				int imageWidth = width;
				int imageHeight = height;
				// The canvas size takes priority: the aspect-ratio fitting below runs only when
				// this flag is off.
				if (bUseCanvasWidthAndHeight)
				{
					imageWidth = geometryCanvas.getWidth();
					imageHeight = geometryCanvas.getHeight();
				}
				// Fits the largest box with the canvas's width-to-height ratio inside the caller's
				// width×height.
				if (bUseCanvasAspectRatio && !bUseCanvasWidthAndHeight)
				{
					double aspectRatio = 1.0;
					aspectRatio = geometryCanvas.getWidth() / (double)geometryCanvas.getHeight();
					double minAspectRatio = 0.01;
					// A ratio at or below 0.01 is treated as square. For example, a 5×1000 canvas
					// gives 0.005, which is reset to 1.0.
					if (aspectRatio <= minAspectRatio)
					{
						aspectRatio = 1.0;
					}
					// Wide canvas. For an 800×400 canvas (ratio 2) and a 200×300 request, width
					// 200 and height 100. For a 300×200 request, height 200 gives width 400, which
					// is over 300, so the result becomes 300×150.
					if (aspectRatio >= 1.0)
					{
						if (width <= height)
						{
							imageWidth = width;
							imageHeight = com.ms.vjsharp.util.Utilities.doubleToInt(width / aspectRatio);
						}
						else
						{
							imageHeight = height;
							imageWidth = com.ms.vjsharp.util.Utilities.doubleToInt(height * aspectRatio);
							if (imageWidth > width)
							{
								imageWidth = width;
								imageHeight = com.ms.vjsharp.util.Utilities.doubleToInt(width / aspectRatio);
							}
						}
					}
					else
					{
						// Tall canvas. For a 400×800 canvas (ratio 0.5) and a 200×300 request,
						// height 300 gives width 150, which fits. For a 300×200 request, height
						// 200 gives width 100.
						if (width <= height)
						{
							imageHeight = height;
							imageWidth = com.ms.vjsharp.util.Utilities.doubleToInt(height * aspectRatio);
							if (imageWidth > width)
							{
								imageWidth = width;
								imageHeight = com.ms.vjsharp.util.Utilities.doubleToInt(width / aspectRatio);
							}
						}
						else
						{
							imageHeight = height;
							imageWidth = com.ms.vjsharp.util.Utilities.doubleToInt(height * aspectRatio);
						}
					}
				}
				geometryCanvas.render();
				geometryCanvas.saveJPGSnapshot(fullImagePath, imageWidth, imageHeight);
			}
			catch (Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
		}
		
		/// <summary>
		/// Selection goes through selectOrHighlight with select set to true. A null or empty
		/// collector reaches the context as a null selection.
		/// </summary>
		public virtual void Select(ValreVo.IObjectCollector pEntities)
		{
			try
			{
				this.selectOrHighlight(true, pEntities);
			}
			catch (Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
		}
		
		/// <summary>
		/// A collector is used as given. Any other object is put into a new one-item collector, so
		/// both cases go through selectOrHighlight with select set to false.
		/// </summary>
		public virtual void Highlight(object pTarget)
		{
			try
			{
				ValreVo.IObjectCollector pEntities;
				if (!(pTarget is ValreVo.IObjectCollector))
				{
					pEntities = new ObjectCollector();
					pEntities.Add(pTarget);
				}
				else
				{
					pEntities = (ValreVo.IObjectCollector)pTarget;
				}
				this.selectOrHighlight(false, pEntities);
			}
			catch (Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
		}
		
		/// <summary>
		/// pOccurrence must be a RenvonixOccurrence or null. Any other IADOccurrence implementation
		/// fails the cast.
		/// </summary>
		public virtual ValreVo.IADTargetProxy NewTargetProxy(ValreVo.IADOccurrence pOccurrence, object pTarget)
		{
			return new RenvonixTargetProxy((RenvonixOccurrence)pOccurrence, pTarget);
		}
		
		/// <summary>
		/// Looks for an engineering browser whose session is the same object as this session's
		/// root. If its window state is not 1, the window is repositioned with flags 3 and made
		/// active. Otherwise its state is set to 0. Returns true once such a browser is found, and
		/// false when none is found, the session is invalid or an exception was handled.
		/// </summary>
		public virtual bool SetActive()
		{
			try
			{
				if (this.isSessionValid())
				{
					com.renvonix.engineering.IEngineeringSession engineeringSession = this.getEngineeringSession();
					com.renvonix.engineering.IEngineeringSession rootSession = engineeringSession.getRootSession();
					com.renvonix.app.ClientShell singleton = com.renvonix.app.CommandCenter.getSingleton();
					if (singleton != null)
					{
						com.fenvovio.jgl.Sequence browsers = singleton.getBrowsers();
						java.util.Enumeration enumeration = browsers.elements();
						while (enumeration.hasMoreElements())
						{
							com.renvonix.ui.StandardBrowser standardBrowser = (com.renvonix.ui.StandardBrowser)enumeration.nextElement();
							if (standardBrowser != null)
							{
								if (standardBrowser is com.renvonix.engineering.app.EngineeringBrowser)
								{
									com.renvonix.engineering.IEngineeringSession engineeringSession2 = ((com.renvonix.engineering.app.EngineeringBrowser)standardBrowser).getEngineeringContext().getEngineeringSession();
									if (rootSession == engineeringSession2)
									{
										if (standardBrowser.getWindowState() != 1)
										{
											com.ms.wfc.win32.Windows.SetWindowPos(standardBrowser.getHandle(), 0, 0, 0, 0, 0, 3);
											com.ms.win32.User32.SetActiveWindow(standardBrowser.getHandle());
											return true;
										}
										else
										{
											standardBrowser.setWindowState(0);
											return true;
										}
									}
								}
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			return false;
		}
		
		/// <summary>
		/// renvonix.net.IRemoteObserver.update(Lalibre/net/IRemoteObservable;Ljava/lang/Object;)V
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public void update(com.renvonix.net.IRemoteObservable observable, object argument)
		{
			// Observer entry point. It forwards to the synchronized internalUpdate, so
			// notifications for one instance are handled one at a time.
			this.internalUpdate(observable, argument);
		}
		
		/// <summary>
		/// The adapter source is the wrapped session itself.
		/// </summary>
		public virtual object getSource()
		{
			return this.session;
		}
		
		public virtual string getText()
		{
			return null;
		}
		
		/// <summary>
		/// Null for an invalid session. Otherwise the session must implement IReplicatingSession,
		/// and its identifier's string form is returned.
		/// </summary>
		public virtual string get_Identifier()
		{
			string result;
			if (this.isSessionValid())
			{
				result = ((com.renvonix.net.collaboration.IReplicatingSession)this.session).getIdentifier().ToString();
			}
			else
			{
				result = null;
			}
			return result;
		}
		
		/// <summary>
		/// Delegates to the selector. For IParameter sources, the registered ParameterSponsor is
		/// the factory available to it.
		/// </summary>
		public virtual com.renvonix.utils.IAdapter getAutomationWrapper(object source)
		{
			return this.selector.forceAdapter(source);
		}
		
		/// <summary>
		/// A new factory is returned on every call.
		/// </summary>
		public virtual ValreVo.IADGeometryFactory get_GeometryFactory()
		{
			return new RenvonixGeometryFactory();
		}
		
		/// <summary>
		/// Called by ParameterSponsor.newInstance. The flag makes repeated calls do nothing, and
		/// the session must implement IRemoteObservable for the cast.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void setObservation()
		{
			if (!this.isObserving)
			{
				((com.renvonix.net.IRemoteObservable)this.session).addWeakObserver((com.renvonix.net.IRemoteObserver)this);
				this.isObserving = true;
			}
		}
		
		/// <summary>
		/// Returns null in this class, so get_SelectedObjects collects nothing. Subclasses override
		/// it to return a pair of target (first) and RenvonixOccurrence (second).
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual com.fenvovio.jgl.Pair getSelectionWrapper(object selection)
		{
			return null;
		}
		
		/// <summary>
		/// Only ObservationSummary arguments are examined. For each note of type 2 whose object is
		/// a parameter, that parameter's cached adapter is removed, so a later request builds a
		/// fresh wrapper through the sponsor.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void updateAutomationWrappers(com.renvonix.net.IRemoteObservable observable, object argument)
		{
			if (argument is com.renvonix.utils.ObservationSummary)
			{
				com.renvonix.utils.ObservationSummary observationSummary = (com.renvonix.utils.ObservationSummary)argument;
				com.fenvovio.jgl.ForwardIterator forwardIterator = observationSummary.getAllNotes().start();
				while (!forwardIterator.atEnd())
				{
					com.renvonix.utils.ObservationNote observationNote = (com.renvonix.utils.ObservationNote)forwardIterator.nextElement();
					object @object = observationNote.getObject();
					int type = observationNote.type;
					if (type == 2 && @object is com.renvonix.parametrics.IParameter)
					{
						com.renvonix.utils.IAdapter iAdapter = this.getAdapterSelector().findAdapter(@object);
						if (iAdapter != null)
						{
							this.getAdapterSelector().removeAdapter(iAdapter);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Locks on this instance. The root is notified only when this wrapper is the root
		/// session's wrapper, so sub-session wrappers only refresh their adapters.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private void internalUpdate(com.renvonix.net.IRemoteObservable observable, object argument)
		{
			if (this.getRootSession().Equals(this))
			{
				this.root.notifySessionChange(this, argument);
			}
			this.updateAutomationWrappers(observable, argument);
		}
		
		/// <summary>
		/// Acts only when a shell exists, the browser for the current version is a DesignEditor and
		/// its context is non-null; otherwise it returns silently. Each item becomes a context
		/// object: an occurrence becomes its design instance, a target proxy or a geometric item
		/// becomes its found target, and a constraint becomes its source. The list is then selected
		/// or rolled over as one batch. An unsupported item throws before the context is touched,
		/// so nothing is applied.
		/// </summary>
		private void selectOrHighlight(bool select, ValreVo.IObjectCollector pEntities)
		{
			com.renvonix.app.ClientShell singleton = com.renvonix.app.CommandCenter.getSingleton();
			if (singleton != null)
			{
				com.renvonix.ui.StandardBrowser standardBrowser = singleton.findIfFileIsOpen(this.session.getEngineeringWorkspace().getCurrentVersion());
				if (standardBrowser is com.renvonix.design.app.DesignEditor)
				{
					com.renvonix.design.app.DesignEditor designEditor = (com.renvonix.design.app.DesignEditor)standardBrowser;
					com.renvonix.design.client.DesignContext context = designEditor.getContext();
					if (context != null)
					{
						if (pEntities != null && pEntities.Count > 0)
						{
							int count = pEntities.Count;
							com.fenvovio.jgl.Array enumerable = new com.fenvovio.jgl.Array();
							object @object;
							{
								int i = 0;
								while (i < count)
								{
									// Items are fetched by boxed zero-based index, from 0 to Count
									// − 1.
									object key = i;

									@object = pEntities.Item(key);
									if (@object is ValreVo.IADOccurrence)
									{
										RenvonixOccurrence renvonixOccurrence = null;
										renvonixOccurrence = (RenvonixOccurrence)@object;
										{
											if (renvonixOccurrence != null)
											{
												com.renvonix.design.IMember member = null;
												member = renvonixOccurrence.getMember();
												{
													if (member != null)
													{
														com.renvonix.design.client.DesignInstance designInstance = null;
														designInstance = context.findTargetDesign(member);
														{
															if (designInstance != null)
															{
																enumerable.add(designInstance);
															}
														}
													}
												}
											}
										}
									}
									else
									{
										if (@object is ValreVo.IADTargetProxy)
										{
											// A proxy must carry a target. With an occurrence,
											// only vertex, edge, face, design point, axis and
											// plane targets are accepted, and they are resolved
											// relative to the occurrence's member. Without an
											// occurrence, sketches and 3D sketches are accepted
											// too, and they are resolved with a null member.
											RenvonixTargetProxy renvonixTargetProxy = (RenvonixTargetProxy)@object;
											object target = renvonixTargetProxy.get_Target();
											if (target == null)
											{
												throw ExceptionMap.getSingleton().getCustomException(-2147220916);
											}
											RenvonixOccurrence renvonixOccurrence = (RenvonixOccurrence)renvonixTargetProxy.get_Occurrence();
											object wrapper = new object();
											if (renvonixOccurrence != null)
											{
												com.renvonix.design.IMember member = renvonixOccurrence.getMember();
												if (target is ValreVo.IADVertex || target is ValreVo.IADEdge || target is ValreVo.IADFace || target is ValreVo.IADDesignPoint || target is ValreVo.IADDesignAxis || target is ValreVo.IADDesignPlane)
												{
													com.renvonix.utils.IAdapter iAdapter = (com.renvonix.utils.IAdapter)target;
													if (iAdapter != null)
													{
														object source = iAdapter.getSource();
														if (source != null)
														{
															wrapper = context.findTarget(member, source);
														}
													}
												}
												else
												{
													throw ExceptionMap.getSingleton().getCustomException(-2147220702);
												}
											}
											else
											{
												if (target is ValreVo.IADVertex || target is ValreVo.IADEdge || target is ValreVo.IADFace || target is ValreVo.IADDesignPoint || target is ValreVo.IADDesignAxis || target is ValreVo.IADDesignPlane || target is ValreVo.IADSketch || target is ValreVo.IAD3DSketch)
												{
													com.renvonix.utils.IAdapter iAdapter = (com.renvonix.utils.IAdapter)target;
													if (iAdapter != null)
													{
														object source = iAdapter.getSource();
														if (source != null)
														{
															wrapper = context.findTarget(null, source);
														}
													}
												}
												else
												{
													throw ExceptionMap.getSingleton().getCustomException(-2147220702);
												}
											}
											if (wrapper != null)
											{
												enumerable.add(wrapper);
											}
										}
										else
										{
											if (@object is ValreVo.IADFace || @object is ValreVo.IADEdge || @object is ValreVo.IADVertex || @object is ValreVo.IADSketch || @object is ValreVo.IAD3DSketch || @object is ValreVo.IADDesignPoint || @object is ValreVo.IADDesignAxis || @object is ValreVo.IADDesignPlane)
											{
												com.renvonix.utils.IAdapter iAdapter = (com.renvonix.utils.IAdapter)@object;
												if (iAdapter != null)
												{
													object source = iAdapter.getSource();
													if (source != null)
													{
														// Bare geometric items are resolved like a proxy
														// without an occurrence, and a null result is
														// skipped.
														object wrapper = context.findTarget(null, source);
														if (wrapper != null)
														{
															enumerable.add(wrapper);
														}
													}
												}
											}
											else
											{
												if (@object is ValreVo.IADAssemblyConstraint)
												{
													com.renvonix.utils.IAdapter iAdapter = null;
													iAdapter = (com.renvonix.utils.IAdapter)@object;
													{
														if (iAdapter != null)
														{
															object source = iAdapter.getSource();
															if (source != null)
															{
																// A constraint's source is added directly, without
																// any lookup in the context.
																enumerable.add(source);
															}
														}
													}
												}
												else
												{
													if (@object is ValreVo.IADOccurrence)
													{
														RenvonixOccurrence renvonixOccurrence = null;
														renvonixOccurrence = (RenvonixOccurrence)@object;
														{
															if (renvonixOccurrence != null)
															{
																com.renvonix.design.IMember member = null;
																member = renvonixOccurrence.getMember();
																{
																	if (member != null)
																	{
																		com.renvonix.design.client.DesignInstance designInstance = null;
																		designInstance = context.findTargetDesign(member);
																		{
																			if (designInstance != null)
																			{
																				enumerable.add(designInstance);
																			}
																		}
																	}
																}
															}
														}
													}
													else
													{
														throw ExceptionMap.getSingleton().getCustomException(-2147220702);
													}
												}
											}
										}
									}
								i++;
								}
							}
							// The batch is applied to the context only once the whole list was
							// built, then the list is cleared.
							if (select)
							{
								context.selectAll(enumerable, true);
							}
							else
							{
								context.rolloverAll(enumerable);
							}
							enumerable.clear();
						}
						else
						{
							// A null or empty collector still reaches the context, with null
							// passed to select or rollover rather than an empty list.
							if (select)
							{
								context.select(null, true);
							}
							else
							{
								context.rollover(null);
							}
						}
					}
				}
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual com.renvonix.engineering.IEngineeringSession getEngineeringSession()
		{
			return this.session;
		}
		
		/// <summary>
		/// Null for an invalid session. Otherwise it is the wrapper the root holds for the
		/// session's root session. internalUpdate compares this result with this instance.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual RenvonixSession getRootSession()
		{
			RenvonixSession result;
			if (this.isSessionValid())
			{
				result = this.root.getSessionWrapper(this.session.getRootSession());
			}
			else
			{
				result = null;
			}
			return result;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual com.renvonix.utils.AdapterSelector getAdapterSelector()
		{
			return this.selector;
		}
		
		/// <summary>
		/// Never returns false. Non-adapter objects pass. An adapter passes only while the selector
		/// still holds an adapter for its source; otherwise a custom exception is thrown.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool isObjectValid(object automationObject)
		{
			bool result;
			if (automationObject is com.renvonix.utils.IAdapter)
			{
				com.renvonix.utils.IAdapter iAdapter = this.getAdapterSelector().findAdapter(((com.renvonix.utils.IAdapter)automationObject).getSource());
				if (iAdapter == null)
				{
					throw ExceptionMap.getSingleton().getCustomException(-2147220916);
				}
				result = true;
			}
			else
			{
				result = true;
			}
			return result;
		}
		
		/// <summary>
		/// The session counts as valid exactly when the root reports it as a valid object. Most
		/// operations above check this first.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool isSessionValid()
		{
			bool result;
			if (this.root.isObjectValid(this.session))
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}
		
		/// <summary>
		/// Returns the first engineering browser whose session is the very object that is this
		/// session's root session. Returns null when the session is invalid, no shell exists,
		/// nothing matches or an exception was handled.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual com.renvonix.ui.StandardBrowser getBrowswerForCurrentSession()
		{
			try
			{
				if (this.isSessionValid())
				{
					com.renvonix.engineering.IEngineeringSession engineeringSession = this.getEngineeringSession();
					com.renvonix.engineering.IEngineeringSession rootSession = engineeringSession.getRootSession();
					com.renvonix.app.ClientShell singleton = com.renvonix.app.CommandCenter.getSingleton();
					if (singleton != null)
					{
						com.fenvovio.jgl.Sequence browsers = singleton.getBrowsers();
						java.util.Enumeration enumeration = browsers.elements();
						while (enumeration.hasMoreElements())
						{
							com.renvonix.ui.StandardBrowser standardBrowser = (com.renvonix.ui.StandardBrowser)enumeration.nextElement();
							if (standardBrowser != null)
							{
								if (standardBrowser is com.renvonix.engineering.app.EngineeringBrowser)
								{
									com.renvonix.engineering.IEngineeringSession engineeringSession2 = ((com.renvonix.engineering.app.EngineeringBrowser)standardBrowser).getEngineeringContext().getEngineeringSession();
									if (rootSession == engineeringSession2)
									{
										return standardBrowser;
									}
								}
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			return null;
		}
		
		/// <summary>
		/// Only the extension of filename is used. The directory and name prefix come from the
		/// other arguments.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual string getTempFileNameWithSameExtn(string filename, string directoryPath, string namePrefix)
		{
			string extension = com.ms.wfc.io.File.getExtension(filename);
			return com.renvonix.os.OSAdapter.getSingleton().getTempFileName(directoryPath, namePrefix, extension);
		}
		
		/// <summary>
		/// A missing source means no copy and no error. An existing target without overWrite raises
		/// a custom exception for the handler. The delete sits in finally, so it runs after the
		/// copy step whenever deleteSource is set.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual void copyFile(string sourceFileName, string targetFileName, bool deleteSource, bool overWrite)
		{
			try
			{
				if (com.ms.wfc.io.File.exists(sourceFileName))
				{
					if (com.ms.wfc.io.File.exists(targetFileName) && !overWrite)
					{
						throw ExceptionMap.getSingleton().getCustomException(-2147220712);
					}
					com.ms.wfc.io.File.copyOver(sourceFileName, targetFileName);
				}
			}
			catch (Exception e)
			{
				ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			finally
			{
				if (deleteSource)
				{
					com.ms.wfc.io.File.delete(sourceFileName);
				}
			}
		}
		
		/// <summary>
		/// True only when VaultManager reports a drive letter and the path root contains that
		/// letter followed by a colon. For example, with letter "X", "X:\Vault\Docs" has root "X:\"
		/// and matches. A relative path has an empty root and does not match.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool isMFilesPath(string filePath)
		{
			string mFilesDriveLetter = com.renvonix.repository.VaultManager.getSingleton().getMFilesDriveLetter();
			bool result;
			if (mFilesDriveLetter != null && System.IO.Path.GetPathRoot(filePath).Contains(mFilesDriveLetter + ":"))
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		[com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		
		/// <summary>
		/// Created on the first call and reused afterwards.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(32769)]
		public virtual object getNETCallableWrapper()
		{
			if (this._ncw_obj == null)
			{
				this._ncw_obj = new RenvonixSession_NCW(this);
			}
			return this._ncw_obj;
		}
		
		/// <summary>
		/// The factory the selector uses for IParameter sources. It starts observation on the
		/// owning session before each new parameter wrapper is built.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32), com.ms.vjsharp.cor.InnerAttribute]
		public class ParameterSponsor : com.renvonix.utils.FactorySponsor
		{
			/// <summary>
			/// renvonix.automation.RenvonixSession
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(32770)]
			private RenvonixSession outer;
			
			/// <summary>
			/// The session given to every RenvonixParameter built here. The owning constructor
			/// passes the same instance as outer.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly RenvonixSession session;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly RenvonixRoot root;
			
			/// <summary>
			/// setObservation comes first, so once any parameter wrapper exists, parameter change
			/// notes reach updateAutomationWrappers. The argument must be an IParameter.
			/// </summary>
			public override object newInstance(object argument)
			{
				this.outer.setObservation();
				return new RenvonixParameter(this.root, this.session, (com.renvonix.parametrics.IParameter)argument);
			}
			
			public ParameterSponsor(RenvonixSession outer, java.lang.Class sponsoredClass, RenvonixRoot root, RenvonixSession session) : base(sponsoredClass)
			{
				this.outer = outer;
				if (outer == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(outer);
				}
				this.root = root;
				this.session = session;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Queued by closeBrowser on the update thread broker. It ignores both execute arguments,
		/// closes the captured browser through the captured shell and returns null.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;"), com.ms.vjsharp.cor.JavaFlags(32)]
		public class CloseBrowserFunction : com.fenvovio.jgl.BinaryFunction
		{
			/// <summary>
			/// renvonix.automation.RenvonixSession
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(32770)]
			private RenvonixSession outer;
			 
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.ui.StandardBrowser browser;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.app.ClientShell clientShell;
			
			/// <summary>
			/// com.fenvovio.jgl.BinaryFunction.execute(Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;
			/// </summary>
			public virtual object execute(object argument1, object argument2)
			{			
				this.clientShell.closeBrowser(this.browser);
				return null;
			}
			
			public CloseBrowserFunction(RenvonixSession outer, com.renvonix.app.ClientShell clientShell, com.renvonix.ui.StandardBrowser browser) : base()
			{
				this.outer = outer;
				if (outer == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(outer);
				}
				this.clientShell = clientShell;
				this.browser = browser;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// The interface properties forward to the get_ methods, so property access and direct get_
		/// calls share one implementation, including subclass overrides.
		/// </summary>
		ValreVo.IADGeometryFactory ValreVo.IADSession.GeometryFactory { get { return get_GeometryFactory(); } }
		string ValreVo.IADSession.Identifier { get { return get_Identifier(); } }
		bool ValreVo.IADSession.IsGUIVisible { get { return get_IsGUIVisible(); } }
		string ValreVo.IADSession.Name { get { return get_Name(); } }
		ValreVo.IADParameters ValreVo.IADSession.Parameters { get { return get_Parameters(); } }
		object ValreVo.IADSession.PreviewSnapshot { get { return get_PreviewSnapshot(); } }
		ValreVo.IADRoot ValreVo.IADSession.Root { get { return get_Root(); } }
		ValreVo.IObjectCollector ValreVo.IADSession.SelectedObjects { get { return get_SelectedObjects(); } }
		ValreVo.ADObjectSubType ValreVo.IADSession.SessionType { get { return get_SessionType(); } }
		ValreVo.ADObjectType ValreVo.IADSession.Type { get { return get_Type(); } }
	}
}
