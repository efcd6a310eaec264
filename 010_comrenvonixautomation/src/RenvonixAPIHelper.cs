/*
 * Opens repository parts, assemblies, drawings and BOM tables as sessions, creates empty designs,
 * and imports CAD files and images, and can show each result in the client shell's editor. Every
 * editor launch passes the shared UpdateUnaryPredicate as its callback and then blocks in
 * waitForClientUpdate. The wait ends when that callback sees a client-update-completed note and
 * signals clientUpdateNotifier. The browser captured by the callback is how GUI imports and
 * openFileInGUIAndWaitForLoading find the session they produced. Before a session is built, the
 * matching profile initializer adds its prototype to the user profile, and several entry points
 * hand any exception to ExceptionMap and return null.
 */
using System;
using com.renvonix.app;
using com.renvonix.client;
using com.renvonix.utils;
using Microsoft.Win32;
using com.ms.wfc.app;
using com.ms.wfc.io;
using NetRenvonix = com.renvonix.net;
using com.renvonix.repository;
using com.renvonix.design;
using com.fenvovio.jgl;
using com.renvonix.repository.client;
using com.renvonix.ui;
using com.renvonix.engineering;
using com.renvonix.drawing;
using com.renvonix.BOM;
using com.ms.wfc.ui;
using com.renvonix.admin;
using com.renvonix.executive.license;


namespace com.renvonix.automation
{
	
	public partial class RenvonixAPIHelper : System.Object
	{
		
		/// <summary>
		/// Delegate wrapper that the constructor binds to this helper's private openFileInGUI by
		/// name, so the shell's invokeAsync can run that method later with a file path.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(50)]
		[com.ms.vjsharp.cor.InnerAttribute()]
		private sealed class OpenFileInGUIInvoker : com.ms.lang.Delegate
		{
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
			public com.renvonix.engineering.IEngineeringSession invoke(string filePath)
			{
				// Casts the underlying system delegate to InvokeHelper and calls it directly, so
				// the bound method's session result is returned to the caller unchanged.
				return ((RenvonixAPIHelper.OpenFileInGUIInvoker.InvokeHelper) this.__sysDelegate).Invoke(filePath);
			}
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			public override System.Delegate createDelegateHelper(System.Object target, System.String method)
			{
				System.Type type = typeof(RenvonixAPIHelper.OpenFileInGUIInvoker.InvokeHelper);
				System.Object delegateTarget = target;
				System.String method2 = method;
				// A null method name is rejected with a NullPointerException before
				// Delegate.CreateDelegate is asked to bind anything.
				if (method == null)
				{
					throw new java.lang.NullPointerException();
				}
				return System.Delegate.CreateDelegate(type, delegateTarget, method2);
			}
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			public override System.Object dynamicInvokeHelper(System.Object[] args)
			{
				// Only args[0] is copied into the new array, matching the single filePath
				// parameter of InvokeHelper; any extra elements stay null in the copy.
				System.Object[] invokeArgs = new System.Object[args.Length];
				RenvonixAPIHelper.OpenFileInGUIInvoker.InvokeHelper helper = (RenvonixAPIHelper.OpenFileInGUIInvoker.InvokeHelper) this.__sysDelegate;
				invokeArgs[0] = args[0];
				return helper.DynamicInvoke(invokeArgs);
			}
			[com.ms.vjsharp.cor.JavaFlags(32818)]
			[com.ms.vjsharp.cor.InnerAttribute()]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			internal delegate com.renvonix.engineering.IEngineeringSession InvokeHelper(System.String filePath);

			public OpenFileInGUIInvoker(System.Object target, System.String method) : base(target, method, "()V")
			{
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Callback passed to every editor launch and to ImportFileHelper. It records the browser
		/// reported by a completed client update and wakes whichever thread is blocked in
		/// waitForClientUpdate.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(34)]
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryPredicate;")]
		private class UpdateUnaryPredicate : com.fenvovio.jgl.UnaryPredicate
		{
			/// <summary>
			/// Last browser reported by a client-update-completed note. Callers clear it with
			/// setBrowser(null) before a launch and read it after the wait returns.
			/// </summary>
			private com.renvonix.ui.StandardBrowser browser;
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private RenvonixAPIHelper helper;
			public virtual bool execute(System.Object argument)
			{
				// Arguments that are not client update events are ignored, and the method returns
				// true whatever it sees.
				if (argument is com.renvonix.engineering.client.IClientUpdateEvent)
				{
					ForwardIterator iterator = ((com.renvonix.engineering.client.IClientUpdateEvent)argument).getObservations().getAllNotes().start();
					while (!iterator.atEnd())
					{
						ObservationNote observationNote = (ObservationNote)iterator.nextElement();
						int type = observationNote.type;
						object adjective = observationNote.adjective;
						// Only notes of type 9 are examined. Within those, the adjective is
						// compared by reference against the event constants, and the UI display
						// begin and end notes are skipped without effect.
						if (type == 9)
						{
							if (adjective == com.renvonix.engineering.client.IClientUpdateEvent.UI_DISPLAY_BEGIN)
							{
								continue;
							}
							if (adjective == com.renvonix.engineering.client.IClientUpdateEvent.UI_DISPLAY_END)
							{
								continue;
							}
							if (adjective == com.renvonix.engineering.client.IClientUpdateEvent.CLIENT_UPDATE_COMPLETED)
							{
								// The browser is stored before the helper is signalled, so a
								// waiter that wakes up can already read it through getBrowser.
								this.browser = (com.renvonix.ui.StandardBrowser)observationNote.getObject();
								this.helper.notifyOnClientUpdate();
							}
						}
					}
				}
				return true;
			}
			public virtual com.renvonix.ui.StandardBrowser getBrowser()
			{
				return this.browser;
			}
			public virtual void setBrowser(com.renvonix.ui.StandardBrowser @object)
			{
				this.browser = @object;
			}
			[com.ms.vjsharp.cor.JavaFlags(2)]
			public UpdateUnaryPredicate(RenvonixAPIHelper owner)
			{
				this.helper = owner;
				if (owner == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
				this.browser = null;
			}
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Sort predicate for images that compares names case-insensitively by upper-casing both.
		/// It returns true when the left name sorts before or equals the right one, and false if
		/// either argument is not a SerializableImage.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryPredicate;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute()]
		public class ImageNameComparator : com.fenvovio.jgl.BinaryPredicate
		{
			public virtual bool execute(System.Object left, System.Object right)
			{
				// Example: "a.png" against "B.png" compares "A.PNG" with "B.PNG", which gives a
				// negative result, so the predicate returns true; equal names give 0, which is
				// also below 1 and so also true.
				return left is SerializableImage && right is SerializableImage && (com.ms.vjsharp.lang.StringImpl.compareTo(com.ms.vjsharp.lang.StringImpl.toUpperCase(((SerializableImage) left).getName()), com.ms.vjsharp.lang.StringImpl.toUpperCase(((SerializableImage) right).getName())) < 1);
			}
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private RenvonixAPIHelper helper;
			public ImageNameComparator(RenvonixAPIHelper owner)
			{
				this.helper = owner;
				if (owner == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
				}
			}
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Shared between the callback, which signals it, and waitForClientUpdate, which waits on
		/// it; each launch path depends on this pairing to return.
		/// </summary>
		private com.renvonix.utils.EventNotifier clientUpdateNotifier;
		/// <summary>
		/// One instance serves every launch, so the browser it holds always belongs to the most
		/// recent completed client update.
		/// </summary>
		private RenvonixAPIHelper.UpdateUnaryPredicate callback;
		private readonly RenvonixAPIHelper.OpenFileInGUIInvoker openFileInvoker;
		private static readonly string SHEETMETAL_EXTENSION;
		private static readonly string DWG_EXTENSION = "dwg";
		private static readonly string DXF_EXTENSION = "dxf";
		public RenvonixAPIHelper()
		{
			this.clientUpdateNotifier = new com.renvonix.utils.EventNotifier();
			this.callback = new RenvonixAPIHelper.UpdateUnaryPredicate(this);
			this.openFileInvoker = new RenvonixAPIHelper.OpenFileInGUIInvoker(this, "openFileInGUI");
		}
		/// <summary>
		/// Creates an empty part, sheet-metal if requested, and opens it in the editor. It returns
		/// null on failure, including when sheet metal is requested without a valid license.
		/// </summary>
		public virtual IDesignSession CreateEmptyPartAndLaunch(System.String name, bool isSheetMetal)
		{
			return this.createSessionAndLaunch(name, false, true, isSheetMetal);
		}
		public virtual IDesignSession CreateEmptyAssemblyAndLaunch(System.String name)
		{
			return this.createSessionAndLaunch(name, true, false, false);
		}
		/// <summary>
		/// Same as the two-argument overload with launchEditor set to true.
		/// </summary>
		public virtual IDesignSession openAssemblyOrPartRVR(RepositoryVersionReference version)
		{
			return this.openAssemblyOrPartRVR(version, true);
		}
		/// <summary>
		/// Opens the part or assembly of the version as a design session, its design versions
		/// moved to their latest versions, and, when asked and the shell is there, in its editor.
		/// </summary>
		public virtual IDesignSession openAssemblyOrPartRVR(RepositoryVersionReference version, bool launchEditor)
		{
			// Steps: fetch the serialized workspace for the version, build a repository design
			// session, map its design versions when the shell exists, then move all versions to
			// their latest.
			IDesignSession result;
			try
			{
				RepositoryContext repositoryContext = RepositoryContext.getSingleton();
				ISerializedWorkspace serializedWorkspace = repositoryContext.getSerializedWorkspace(version, true);
				ClientContext clientContext = ClientContext.getSingleton();
				com.renvonix.design.IDesignSessionFactory designSessionFactory = clientContext.allocateDesignSessionFactory();
				this.initializeDesignProfile();
				IDesignSession designSession = designSessionFactory.newRepositorySession(clientContext.getUserContext(), version, serializedWorkspace, null, null);
				ClientShell clientShell = CommandCenter.getSingleton();
				if (clientShell != null)
				{
					clientShell.createDesignVersionMap(designSession, false);
				}
				designSession.updateAllVersions();
				// With no client shell the session is still returned, just without an editor and
				// without waiting.
				if (launchEditor && clientShell != null)
				{
					clientShell.launchDesignEditorOnExistingSession(designSession.getBusyBodyContext(), designSession, false, true, true, this.callback);
					// Blocks until the callback reports the editor's client update, so the caller
					// does not get the session back before the editor has loaded it.
					this.waitForClientUpdate();
				}
				result = designSession;
			}
			catch (System.Exception inner)
			{
				java.lang.Throwable ex;
				ExceptionMap.getSingleton().handleException(ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(inner));
				result = null;
			}
			return result;
		}
		public virtual com.renvonix.drawing.IDrawingSession OpenDrawingRVR(RepositoryVersionReference version)
		{
			com.renvonix.drawing.IDrawingSession result;
			try
			{
				RepositoryContext repositoryContext = RepositoryContext.getSingleton();
				ISerializedWorkspace serializedWorkspace = repositoryContext.getSerializedWorkspace(version, true);
				ClientContext clientContext = ClientContext.getSingleton();
				com.renvonix.drawing.IDrawingSessionFactory drawingSessionFactory = clientContext.allocateDrawingSessionFactory();
				this.initializeDWGProfile();
				com.renvonix.drawing.IDrawingSession drawingSession = drawingSessionFactory.newRepositorySession(clientContext.getUserContext(), version, serializedWorkspace, null);
				// Unlike the design path, the version map is built by a static shell call, so it
				// happens even when no client shell instance exists.
				ClientShell.createDesignVersionMapWithLatestVersions(drawingSession);
				drawingSession.updateAllVersions();
				ClientShell clientShell = CommandCenter.getSingleton();
				if (clientShell != null)
				{
					clientShell.launchDrawingEditorOnExistingSession(drawingSession.getBusyBodyContext(), drawingSession, false, true, this.callback);
					this.waitForClientUpdate();
				}
				result = drawingSession;
			}
			catch (System.Exception inner)
			{
				java.lang.Throwable ex;
				ExceptionMap.getSingleton().handleException(ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(inner));
				result = null;
			}
			return result;
		}
		public virtual com.renvonix.BOM.IBOMTableSession OpenBOMRVR(RepositoryVersionReference version)
		{
			com.renvonix.BOM.IBOMTableSession result;
			try
			{
				// Follows the same sequence as OpenDrawingRVR, but uses the BOM session factory
				// and the BOM profile prototype.
				ClientContext clientContext = ClientContext.getSingleton();
				RepositoryContext repositoryContext = RepositoryContext.getSingleton();
				ISerializedWorkspace serializedWorkspace = repositoryContext.getSerializedWorkspace(version, true);
				com.renvonix.BOM.IBOMTableSessionFactory bOMTableSessionFactory = clientContext.allocateBOMTableSessionFactory();
				this.initializeBOMProfile();
				com.renvonix.BOM.IBOMTableSession bOMTableSession = bOMTableSessionFactory.newRepositorySession(clientContext.getUserContext(), version, serializedWorkspace, null, null);
				ClientShell.createDesignVersionMapWithLatestVersions(bOMTableSession);
				bOMTableSession.updateAllVersions();
				ClientShell clientShell = CommandCenter.getSingleton();
				if (clientShell != null)
				{
					clientShell.launchBOMEditorOnExistingSession(bOMTableSession.getBusyBodyContext(), bOMTableSession, false, true, true, this.callback);
					this.waitForClientUpdate();
				}
				result = bOMTableSession;
			}
			catch (System.Exception inner)
			{
				java.lang.Throwable ex;
				ExceptionMap.getSingleton().handleException(ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(inner));
				result = null;
			}
			return result;
		}
		/// <summary>
		/// Runs openFileInGUI asynchronously on the shell, waits for its client update, and returns
		/// the engineering session of the browser the callback captured. It returns null when no
		/// browser was reported.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual com.renvonix.engineering.IEngineeringSession openFileInGUIAndWaitForLoading(System.String filePath)
		{
			com.renvonix.engineering.app.EngineeringBrowser browser = null;
			// Clears the browser left over from an earlier launch, so a stale browser cannot be
			// mistaken for this file's.
			this.callback.setBrowser(null);
			ClientShell shell = CommandCenter.getSingleton();
			System.Object[] args = new System.Object[] { filePath };
            // The return value of openFileInGUI is not used here; the session is taken from the
            // browser the callback captured instead.
            shell.invokeAsync(this.openFileInvoker, args);
			this.waitForClientUpdate();
			browser = (com.renvonix.engineering.app.EngineeringBrowser) this.callback.getBrowser();
			if (browser != null)
			{
				return browser.getEngineeringContext().getEngineeringSession();
			}
			return null;
		}
		/// <summary>
		/// Maps OverrideUnit to an import unit: codes 200 to 205 become units 0 to 5, 1 or any
		/// value of 0 or less means use the unit stored in the file, and any other positive code
		/// throws a custom exception. Example: 203 gives unit 3.
		/// </summary>
		public virtual com.renvonix.engineering.IEngineeringSession importDWGorDXFFile(System.String filePath, int OverrideUnit, bool maintainProjection, bool openEditor)
		{
			ClientContext clientContext = ClientContext.getSingleton();
			System.String fileExtension = FileHelper.getFileExtension(filePath);
			int value = -1;
			if (OverrideUnit > 0)
			{
				switch (OverrideUnit)
				{
				case 200:
					value = 0;
					break;
				case 201:
					value = 1;
					break;
				case 202:
					value = 2;
					break;
				case 203:
					value = 3;
					break;
				case 204:
					value = 4;
					break;
				case 205:
					value = 5;
					break;
				default:
					if (OverrideUnit != 1)
					{
						throw ExceptionMap.getSingleton().getCustomException(-2147220730);
					}
					value = -1;
					break;
				}
			}
			com.renvonix.engineering.ImportFileOperationOptions importFileOperationOptions = new com.renvonix.engineering.ImportFileOperationOptions();
			// The unit, viewport projection and healing settings are set only for dwg and dxf
			// files; any other extension is imported with default options.
			if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(fileExtension, RenvonixAPIHelper.DWG_EXTENSION) || com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(fileExtension, RenvonixAPIHelper.DXF_EXTENSION))
			{
				int acadUnit = clientContext.getClientDrawingSessionFactory().getAcadUnit(filePath);
				// With no override, the unit read from the file is used, but a reading outside 0
				// to 5 falls back to 1. Example: a file reporting 7 is imported with unit 1.
				if (value < 0)
				{
					if (acadUnit < 0 || acadUnit > 5)
					{
						acadUnit = 1;
					}
					importFileOperationOptions.setUnit(acadUnit);
				}
				else
				{
					importFileOperationOptions.setUnit(value);
				}
				importFileOperationOptions.setAcadMaintainViewportProjection(maintainProjection);
				importFileOperationOptions.setHealOnImport(false);
			}
			return this.importFile(filePath, importFileOperationOptions, openEditor);
		}
		/// <summary>
		/// Imports a file and returns its engineering session. dwg and dxf files always go through
		/// importDWGorDXFFile with the file's own unit and with projection kept, ignoring
		/// applyImportOptions and root.
		/// </summary>
		public virtual com.renvonix.engineering.IEngineeringSession importFile(System.String filePath, bool applyImportOptions, bool openEditor, RenvonixRoot root)
		{
			System.String fileExtension = FileHelper.getFileExtension(filePath);
			if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(fileExtension, RenvonixAPIHelper.DWG_EXTENSION) || com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(fileExtension, RenvonixAPIHelper.DXF_EXTENSION))
			{
				return this.importDWGorDXFFile(filePath, 1, true, openEditor);
			}
			ClientShell clientShell = CommandCenter.getSingleton();
			// The interactive import through ImportFileHelper runs only when a shell exists and
			// both applyImportOptions and openEditor are true. Otherwise the file is imported
			// directly, using options taken from the profile when applyImportOptions is set.
			if (clientShell != null && applyImportOptions && openEditor)
			{
				try
				{
					// Defaults to the shell itself as the parent browser, and switches to the
					// browser showing the topmost session's current version when there is one.
					com.renvonix.ui.StandardBrowser standardBrowser = clientShell;
					RenvonixSession renvonixSession = (RenvonixSession)root.get_TopmostSession();
					if (renvonixSession != null)
					{
						com.renvonix.engineering.IEngineeringSession engineeringSession = renvonixSession.getEngineeringSession();
						if (engineeringSession != null)
						{
							standardBrowser = clientShell.getBrowserForVersion(engineeringSession.getEngineeringWorkspace().getCurrentVersion());
						}
					}
					NetRenvonix.Out @out = new NetRenvonix.Out();
					System.String[] warningMessage = new System.String[1];
					IBusyBodyContextObject busyBodyContextObject = standardBrowser.getBusyBodyContextObject();
					// Registers the shared callback so the import's client update can wake
					// waitForClientUpdate and report the new browser.
					com.renvonix.engineering.app.ImportFileHelper.setImportCallback(this.callback);
					if (com.renvonix.engineering.app.ImportFileHelper.importFile(standardBrowser, clientShell, filePath, null, @out, warningMessage, busyBodyContextObject, false))
					{
						this.waitForClientUpdate();
						com.renvonix.engineering.app.EngineeringBrowser engineeringBrowser = (com.renvonix.engineering.app.EngineeringBrowser)this.callback.getBrowser();
						if (engineeringBrowser != null)
						{
							com.renvonix.engineering.IEngineeringSession engineeringSession2 = engineeringBrowser.getEngineeringContext().getEngineeringSession();
							// A sheet-metal result opened without a sheet-metal license is still
							// returned, but its browser is made read-only.
							if (this.isSheetMetalSession(engineeringSession2) && !RenvonixAPIHelper.checkLicense(true))
							{
								engineeringBrowser.setCanEdit(false);
							}
							return engineeringSession2;
						}
					}
				}
				catch (System.Exception inner)
				{
					java.lang.Throwable ex;
					ExceptionMap.getSingleton().handleException(ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(inner));
					return null;
				}
				// Reached when ImportFileHelper reports failure or no browser was captured.
				return null;
			}
			// Stays null when applyImportOptions is false or the profile has no ImportFileOptions
			// entry; the overload below then builds default options with healing off.
			com.renvonix.engineering.ImportFileOperationOptions importFileModifiableOptions = null;
			if (applyImportOptions)
			{
				importFileModifiableOptions = this.getImportFileOptionsFromUserProfile();
			}
			return this.importFile(filePath, importFileModifiableOptions, openEditor);
		}
		/// <summary>
		/// Imports directly through ImportFileMediator, without a browser, and opens the editor
		/// afterwards only if asked. A null session is returned after any exception.
		/// </summary>
		public virtual com.renvonix.engineering.IEngineeringSession importFile(System.String filePath, com.renvonix.engineering.ImportFileOperationOptions importFileOptions, bool openEditor)
		{
			try
			{
				NetRenvonix.Out @out = new NetRenvonix.Out();
				NetRenvonix.RemoteFile remoteFile = new NetRenvonix.RemoteFile(new java.io.File(filePath), true, true);
				ClientContext clientContext = ClientContext.getSingleton();
				if (importFileOptions == null)
				{
					importFileOptions = new com.renvonix.engineering.ImportFileOperationOptions();
					importFileOptions.setHealOnImport(false);
				}
				com.renvonix.engineering.IEngineeringSession engineeringSession = new com.renvonix.engineering.ImportFileMediator(clientContext.getUserContext(), clientContext.getUserProfile(), clientContext.getClientDesignSessionFactory(), clientContext.getClientDrawingSessionFactory(), null).importFile(remoteFile, importFileOptions, @out);
				if (openEditor)
				{
					// Without a sheet-metal license, a sheet-metal session opens with both editing
					// and save-on-exit turned off.
					bool allowEditing = true;
					if (this.isSheetMetalSession(engineeringSession) && !RenvonixAPIHelper.checkLicense(true))
					{
						allowEditing = false;
					}
					this.launchEditorForExistingSession(engineeringSession, false, allowEditing, allowEditing);
				}
				return engineeringSession;
			}
			catch (System.Exception inner)
			{
				java.lang.Throwable ex;
				ExceptionMap.getSingleton().handleException(ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(inner));
			}
			return null;
		}
		/// <summary>
		/// Builds one drawing that holds the given images, one image per sheet in name order, and
		/// opens it in the editor. The drawing takes the image's name only when exactly one image
		/// was imported.
		/// </summary>
		public virtual com.renvonix.engineering.IEngineeringSession importImages(System.String[] imageFileNames)
		{
			try
			{
				SerializableImage[] images = com.renvonix.engineering.ImportFileMediator.importImages(imageFileNames);
				this.initializeDrawingProfile();
				com.renvonix.drawing.client.DrawingContext drawingContext = new com.renvonix.drawing.client.DrawingContext();
				System.String name = null;
				if (images.Length == 1)
				{
					name = images[0].getName();
				}
				drawingContext.setEmptyDrawing(name, null, 1.0, 1.0);
				// This null check comes after images.Length has already been read above.
				if (images != null)
				{
					// Example: images named b, A and c sort to A, b, c; A renames the first sheet,
					// b and c each get a new sheet, and sheet 0 is made active again at the end.
					com.fenvovio.jgl.Array sortedImages = new com.fenvovio.jgl.Array(images);
					com.fenvovio.jgl.algorithms.Sorting.sort(sortedImages, new RenvonixAPIHelper.ImageNameComparator(this));
					int imageCount = 0;
					for (int i = 0; i < sortedImages.size(); i++)
					{
						SerializableImage serializableImage = (SerializableImage)sortedImages.at(i);
						if (serializableImage != null)
						{
							imageCount++;
							// The first image reuses the active sheet that setEmptyDrawing
							// created, renaming it rather than adding a sheet.
							if (imageCount == 1)
							{
								IDrawingSheet activeDrawingSheet = drawingContext.getActiveDrawingSheet();
                                drawingContext.getSession().setName(activeDrawingSheet, serializableImage.getName());
							}
							else
							{
                                drawingContext.getSession().newEmptySheet(serializableImage.getName(), null, 0, false, new com.fenvovio.jgl.Array(), 1.0, 1.0, null, ClientContext.getSingleton().getUserContext(), com.renvonix.geometry.ExtentUV.EMPTY_UV, false, true);
								// imageCount counts non-null images only, so imageCount - 1 is the new sheet's
								// index even when null entries were skipped.
								drawingContext.getSession().setActiveSheetByIndex(imageCount - 1);
							}
                            // Each image is placed at the UV origin of whichever sheet is active
                            // at that point, which is the sheet just named or created.
                            drawingContext.getSession().addImage(serializableImage, com.renvonix.geometry.PointUV.ORIGIN_UV);
						}
					}
					// Returns to the first sheet so the editor opens on it rather than on the last
					// sheet added.
					if (imageCount > 1)
					{
						drawingContext.getSession().setActiveSheetByIndex(0);
					}
				}
				this.launchEditorForExistingSession(drawingContext.getSession(), false, true, true);
				return drawingContext.getSession();
			}
			catch (System.Exception inner)
			{
				java.lang.Throwable ex;
				ExceptionMap.getSingleton().handleException(ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(inner));
			}
			return null;
		}
		/// <summary>
		/// Adds the drawing prototype to the user profile only when the presence key reads null.
		/// initializeDWGProfile performs the same check.
		/// </summary>
		private void initializeDrawingProfile()
		{
			Profile userProfile = ClientContext.getSingleton().getUserProfile();
			if (userProfile.getValue(com.renvonix.drawing.app.IDrawingProfileKeys.DRAWING_PROTOTYPE_PRESENT) == null)
			{
				userProfile.addPrototype(com.renvonix.drawing.app.DrawingProfilePrototype.getSingleton());
			}
		}
		private void initializeDesignProfile()
		{
			Profile userProfile = ClientContext.getSingleton().getUserProfile();
			if (userProfile.getValue(com.renvonix.design.app.IDesignProfileKeys.DESIGN_PROTOTYPE_PRESENT) == null)
			{
				userProfile.addPrototype(com.renvonix.design.app.DesignProfilePrototype.getSingleton());
			}
		}
		private void initializeDWGProfile()
		{
			Profile userProfile = ClientContext.getSingleton().getUserProfile();
			if (userProfile.getValue(com.renvonix.drawing.app.IDrawingProfileKeys.DRAWING_PROTOTYPE_PRESENT) == null)
			{
				userProfile.addPrototype(com.renvonix.drawing.app.DrawingProfilePrototype.getSingleton());
			}
		}
		private void initializeBOMProfile()
		{
			Profile userProfile = ClientContext.getSingleton().getUserProfile();
			if (userProfile.getValue(com.renvonix.BOM.app.IBOMProfileKeys.BOM_PROTOTYPE_PRESENT) == null)
			{
				userProfile.addPrototype(com.renvonix.BOM.app.BOMProfilePrototype.getSingleton());
			}
		}
		/// <summary>
		/// Creates an empty assembly when isAssembly is set and an empty part otherwise, then
		/// launches the design editor and waits. Failures go to ExceptionMap, and the method
		/// returns null.
		/// </summary>
		private IDesignSession createSessionAndLaunch(System.String name, bool isAssembly, bool isPart, bool isSheetMetal)
		{
			IDesignSession result;
			try
			{
				// The license check comes first, so a sheet-metal request without a license throws
				// before any session is created.
				if (isSheetMetal)
				{
					RenvonixAPIHelper.checkSMLicenseAndThrowEx();
				}
				ClientContext clientContext = ClientContext.getSingleton();
				UserContext userContext = clientContext.getUserContext();
				com.renvonix.design.IDesignSessionFactory designSessionFactory = clientContext.allocateDesignSessionFactory();
				IDesignSession designSession = null;
				this.initializeDesignProfile();
				if (isAssembly)
				{
					designSession = designSessionFactory.newEmptyAssemblySession(userContext, clientContext.getUserProfile(), name, null);
				}
				else
				{
					designSession = designSessionFactory.newEmptyPartSession(userContext, clientContext.getUserProfile(), name, isSheetMetal, null);
				}
				if (designSession != null)
				{
					ClientShell clientShell = CommandCenter.getSingleton();
					if (clientShell != null)
					{
						clientShell.launchDesignEditorOnExistingSession(designSession.getBusyBodyContext(), designSession, false, true, true, this.callback);
						this.waitForClientUpdate();
					}
					result = designSession;
				}
				else
				{
					// A factory that returns null is turned into a custom exception with one code
					// for assemblies and another for parts. That exception is caught below like
					// any other failure.
					if (isAssembly)
					{
						throw ExceptionMap.getSingleton().getCustomException(-2147220920);
					}
					throw ExceptionMap.getSingleton().getCustomException(-2147220921);
				}
			}
			catch (System.Exception inner)
			{
				java.lang.Throwable ex;
				ExceptionMap.getSingleton().handleException(ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(inner));
				result = null;
			}
			return result;
		}
		/// <summary>
		/// Returns null when there is no user profile or when its ImportFileOptions value is not
		/// itself a Profile.
		/// </summary>
		private com.renvonix.engineering.ImportFileOperationOptions getImportFileOptionsFromUserProfile()
		{
			Profile userProfile = ClientContext.getSingleton().getUserProfile();
			if (userProfile != null)
			{
				object value = userProfile.getValue("ImportFileOptions");
				if (value is Profile)
				{
					com.renvonix.utils.Profile profile = (Profile)value;
					return com.renvonix.engineering.client.ImportOptionsMediator.newInstanceImportFileOptions(profile);
				}
			}
			return null;
		}
		private void notifyOnClientUpdate()
		{
			this.clientUpdateNotifier.signalEvent();
		}
		/// <summary>
		/// Reads the notifier's current marker and waits in 500 ms slices, treating -1 as no event
		/// yet. Between slices it pumps pending messages so the UI thread can keep processing while
		/// the caller blocks. There is no other exit from the loop.
		/// </summary>
		private void waitForClientUpdate()
		{
			int eventMarker = this.clientUpdateNotifier.getEventMarker();
			int eventResult = -1;
			while (eventResult == -1)
			{
				eventResult = this.clientUpdateNotifier.waitForEvent(eventMarker, 500L);
				if (eventResult == -1)
				{
					Application.doEvents();
				}
			}
		}
		/// <summary>
		/// Resolves the file path to a repository item and its current version. If that version is
		/// already open in a browser it is brought forward; otherwise an editor is launched with
		/// the shared callback. It returns null in every case.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		private com.renvonix.engineering.IEngineeringSession openFileInGUI(System.String filePath)
		{
			ClientShell clientShell = CommandCenter.getSingleton();
			if (clientShell != null)
			{
				try
				{
				System.String extension = File.getExtension(filePath);
				int renvonixFileTypeFromExtension = RepositoryReference.getRenvonixFileTypeFromExtension(extension);
				ClientContext clientContext = ClientContext.getSingleton();
				UserContext userContext = clientContext.getUserContext();
				RepositoryReference repositoryReference = RepositoryReference.createReferenceFromFilePath(filePath);
				RepositoryIdentifier repositoryIdentifier = repositoryReference.getRepositoryIdentifier();
				IRepository repository = RepositoryProviderManager.getSingleton().getRepository(clientContext.getUserContext(), repositoryIdentifier);
				ReferenceParser referenceParser = new ReferenceParser(repositoryReference.getItemReference());
				RepositoryReference repositoryReference2 = repository.doesItemExist(userContext, referenceParser.getFolderReference(), referenceParser.getItemName(), renvonixFileTypeFromExtension);
				ItemThumbnail item = repository.getItem(userContext, repositoryReference2);
				RepositoryVersionReference repositoryVersionReference = new RepositoryVersionReference(repositoryReference2, item.getCurrentVersionID());
				com.renvonix.ui.StandardBrowser standardBrowser = clientShell.findIfFileIsOpen(repositoryVersionReference);
				if (standardBrowser == null)
				{
					clientShell.launchEditor(this.getActiveBusyBodyContextObject(), repositoryVersionReference, true, true, this.callback);
				}
				else
				{
					// No editor is launched for a file that is already open, so the helper records
					// the browser and signals the notifier itself to release the waiting caller.
					this.callback.setBrowser(standardBrowser);
					clientShell.showBrowser(standardBrowser);
					this.notifyOnClientUpdate();
				}
				}
				catch (System.Exception)
				{
					// Signals before rethrowing, so that a caller blocked in waitForClientUpdate
					// is released even when resolving or launching fails.
					this.notifyOnClientUpdate();
					throw;
				}
			}
			return null;
		}
		/// <summary>
		/// Returns the busy-body context of the browser whose window handle matches the current
		/// foreground window. It falls back to the shell's own context, and returns null when there
		/// is no shell.
		/// </summary>
		private IBusyBodyContextObject getActiveBusyBodyContextObject()
		{
			ClientShell clientShell = CommandCenter.getSingleton();
			IBusyBodyContextObject busyBodyContextObject = null;
			if (clientShell != null)
			{
				Sequence browsers = clientShell.getBrowsers();
				java.util.Enumeration enumeration = browsers.elements();
				int foregroundWindow = com.ms.win32.User32.GetForegroundWindow();
				while (enumeration.hasMoreElements())
				{
					com.renvonix.ui.StandardBrowser standardBrowser = (com.renvonix.ui.StandardBrowser)enumeration.nextElement();
					if (standardBrowser != null && foregroundWindow == standardBrowser.getHandle())
					{
						busyBodyContextObject = standardBrowser.getBusyBodyContextObject();
						break;
					}
				}
				if (busyBodyContextObject == null)
				{
					busyBodyContextObject = clientShell.getBusyBodyContextObject();
				}
			}
			return busyBodyContextObject;
		}
		/// <summary>
		/// True only when the workspace is a design workspace whose owned design is a part flagged
		/// as sheet metal; assemblies and drawings give false.
		/// </summary>
		private bool isSheetMetalSession(com.renvonix.engineering.IEngineeringSession session)
		{
			return session.getEngineeringWorkspace() is IDesignWorkspace && ((IDesignWorkspace)session.getEngineeringWorkspace()).getOwnedDesign() is IDesignPart && ((IDesignPart)((IDesignWorkspace)session.getEngineeringWorkspace()).getOwnedDesign()).isSheetMetalPart();
		}
		/// <summary>
		/// Chooses the editor from the workspace's secureObjectType property: 4 is launched as a
		/// drawing session and 2 as a design session. Any other value, or a missing property,
		/// throws a distinct custom exception.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		private void launchEditorForExistingSession(com.renvonix.engineering.IEngineeringSession session, bool refresh, bool canEdit, bool saveOnExit)
		{
			com.renvonix.utils.IWorkspace workspace = session.getEngineeringWorkspace();
			java.lang.Integer integer = (java.lang.Integer) workspace.getProperty("secureObjectType");
			IBusyBodyContextObject busyBodyContextObject = null;
			ClientShell clientShell = CommandCenter.getSingleton();
			busyBodyContextObject = this.getActiveBusyBodyContextObject();
			if (integer != null)
			{
				int secureObjectType = integer.intValue();
				if (secureObjectType == 4)
				{
					// If there is no shell, the method returns without launching or waiting, and
					// the session stays usable by the caller.
					if (clientShell != null)
					{
						clientShell.launchDrawingEditorOnExistingSession(busyBodyContextObject, (com.renvonix.drawing.IDrawingSession) session, refresh, canEdit, this.callback);
						this.waitForClientUpdate();
						return;
					}
				}
				else if (secureObjectType == 2)
				{
					if (clientShell != null)
					{
						clientShell.launchDesignEditorOnExistingSession(busyBodyContextObject, (IDesignSession) session, refresh, canEdit, saveOnExit, this.callback);
						this.waitForClientUpdate();
						return;
					}
				}
				else
				{
					throw ExceptionMap.getSingleton().getCustomException(-2147220989);
				}
				return;
			}
			throw ExceptionMap.getSingleton().getCustomException(-2147220988);
		}
		/// <summary>
		/// Checks only that a license key exists and is valid now, without checking sheet-metal
		/// permission.
		/// </summary>
		public static bool checkValidLicense()
		{
			LicenseKey licenseKey = LicenseAgent.getLicenseKey();
			return licenseKey != null && licenseKey.isLicenseValidNow();
		}
		/// <summary>
		/// The result is true only if a valid license exists. When mayUseSheetMetal is set and a
		/// client context is available, the context must also allow sheet metal.
		/// </summary>
		public static bool checkLicense(bool mayUseSheetMetal)
		{
			bool value = true;
			LicenseKey licenseKey = LicenseAgent.getLicenseKey();
			bool isValid = licenseKey != null && licenseKey.isLicenseValidNow();
			if (isValid)
			{
				ClientContext clientContext = ClientContext.getSingleton();
				if (clientContext != null && mayUseSheetMetal)
				{
					value = clientContext.mayUseSheetMetal();
				}
			}
			return isValid && value;
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public static void checkSMLicenseAndThrowEx()
		{
			if (!RenvonixAPIHelper.checkLicense(true))
			{
				throw ExceptionMap.getSingleton().getCustomException(-2147220704);
			}
		}
		/// <summary>
		/// Returns true only when the unique-part restriction is active and the session owns an
		/// assembly with more unique parts than the limit. Example: limit 10 and 11 unique parts
		/// gives true, while exactly 10 gives false.
		/// </summary>
		public static bool disableSaveForDesign(IDesignSession parent)
		{
			if (ClientContext.getSingleton().isAssemblyUniquePartRestricted())
			{
				IDesignWorkspace workspace = parent.getWorkspace();
				IDesign ownedDesign = workspace.getOwnedDesign();
				if (ownedDesign is IDesignAssembly)
				{
					int assemblyUniquePartRestriction = ClientContext.getSingleton().getAssemblyUniquePartRestriction();
					int numberOfUniqueParts = ((IDesignAssembly)ownedDesign).getNumberOfUniqueParts();
					if (numberOfUniqueParts > assemblyUniquePartRestriction)
					{
						return true;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// Reads AllowObsoleteAPI under the local-machine key and returns true only for "Yes" in
		/// any case. A missing key or value, a non-string value, or any exception gives false.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static bool allowObsolete()
		{
			try
			{
				Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Renvonix, Inc.\\Renvonix Design");
				if (registryKey != null)
				{
					return string.Equals((System.String) registryKey.GetValue("AllowObsoleteAPI"), "Yes", System.StringComparison.CurrentCultureIgnoreCase);
				}
			}
			catch (System.Exception)
			{
			}
			return false;
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
