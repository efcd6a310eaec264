/*
 * Shows a modal page that lists the available add-ons with checkboxes and applies the user's
 * choice when the dialog closes with OK. After the page's handle is created, run() is handed to
 * ApplicationContext.assignThreadTo. It asks the add-on context for the available add-ons through
 * AddOnLoadFunction, which adds one list item per add-on on the UI thread. The shared keepLoading
 * flag links the loader and the dialog: it is set false by cancel or by onLoadComplete, and OK is
 * enabled only once it is false. On OK, AddOnPageHelper.processOk stores the full and checked
 * arrays on the page. AddOnDialogResultHandler.onOk then passes both arrays to the add-on context
 * and refreshes menus and add-ons.
 */
using System;
namespace com.renvonix.addon.ui
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;java/lang/Runnable;")]
	public class AddOnPage : com.renvonix.ui.StandardPage, java.lang.Runnable
	{
		/// <summary>
		/// Delegate wrapper bound by name to AddOnPage.addAddOn. It lets the loader marshal
		/// addAddOn onto the UI thread through Control.invoke with an argument array.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(50)]
		private sealed class AddAddOnInvoker : com.ms.lang.Delegate
		{
			/// <summary>
			/// Binds the named method on the given object; the base class turns the pair into a
			/// Helper delegate through createDelegateHelper.
			/// </summary>
			public AddAddOnInvoker(object @object, string method):base(@object, method, "()V")
			{
			}
			/// <summary>
			/// Calls the bound method directly through the underlying Helper delegate, with the
			/// add-on and the loaded array unchanged.
			/// </summary>
			public void  invoke(com.renvonix.addon.client.AddOn addOn, com.renvonix.addon.client.AddOn[] loadedAddOns)
			{
				((AddOnPage.AddAddOnInvoker.Helper) (object) this.__sysDelegate).Invoke(addOn, loadedAddOns);
			}
			/// <summary>
			/// Builds the typed Helper delegate for the target object and method name; a null name
			/// raises NullPointerException before CreateDelegate is reached.
			/// </summary>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			public override System.Delegate createDelegateHelper(object @object, string method)
			{
				if (method == null)
				{
					throw new java.lang.NullPointerException();
				}
				return System.Delegate.CreateDelegate(typeof(AddOnPage.AddAddOnInvoker.Helper), @object, method);
			}
			/// <summary>
			/// Used for invoke-with-array calls. It copies exactly the first two arguments, so the
			/// args array must hold at least two entries, an AddOn and an AddOn array.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			public override object dynamicInvokeHelper(object[] args)
			{
				// Only indices 0 and 1 are filled below, so any later entries of the new array
				// stay null.
				object[] arguments = new object[args.Length];
				AddOnPage.AddAddOnInvoker.Helper helper = (AddOnPage.AddAddOnInvoker.Helper) (object) this.__sysDelegate;
				arguments[0] = args[0];
				arguments[1] = args[1];
				return helper.DynamicInvoke(arguments);
			}
			/// <summary>
			/// Signature that addAddOn must match for CreateDelegate to bind by name.
			/// </summary>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.InnerAttribute]
			[com.ms.vjsharp.cor.JavaFlags(32818)]
			internal delegate void Helper(com.renvonix.addon.client.AddOn addOn, com.renvonix.addon.client.AddOn[] loadedAddOns);

		}
		/// <summary>
		/// List row for one add-on. It keeps the add-on and its indexes into the page's small and
		/// large image lists, and it shares the page's icon cache.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(34)]
		[com.ms.vjsharp.cor.InnerAttribute]
		private class AddOnItem : com.ms.wfc.ui.ListItem
		{
            [com.ms.vjsharp.cor.JavaFlags(0)]
			public com.renvonix.addon.client.AddOn addOn;

            /// <summary>
            /// Stays 0 when the add-on has no icon file or its icon fails to load. Index 0 in the
            /// small list is the default add-on icon added in initForm.
            /// </summary>
            [com.ms.vjsharp.cor.JavaFlags(0)]
			public int smallImageIndex;

            /// <summary>
            /// Same fallback as smallImageIndex: 0 selects the default icon, which initForm adds
            /// first to the large list.
            /// </summary>
            [com.ms.vjsharp.cor.JavaFlags(0)]
			public int largeImageIndex;

			[com.ms.vjsharp.cor.JavaFlags(32770)]
		    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private AddOnPage page;

			/// <summary>
			/// Resolves the add-on's icon file once per path. A cached Icon is reused; otherwise
			/// the icon is read through the shell and stored under the path. Failures are logged
			/// and leave the indexes at 0.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public AddOnItem(AddOnPage page, com.renvonix.addon.client.AddOn addOn):base()
			{
                this.page = page;
                this.addOn = addOn;
				System.String iconFile = addOn.getIconFile();
				// A null or empty icon file path skips all icon work, so the row uses the default
				// icon at index 0.
				if (iconFile != null && iconFile.Length > 0)
				{
					// The cache is keyed by the icon file path, so two add-ons sharing one file
					// share one Icon object. dispose() frees each cached Icon once.
					com.ms.wfc.ui.Icon icon = (com.ms.wfc.ui.Icon) page.iconMap.get(iconFile);
					if (icon == null)
					{
						try
						{
							com.ms.win32.SHFILEINFO fileInfo = new com.ms.win32.SHFILEINFO();
							// The shell fills fileInfo with an icon handle for the path, which is
							// wrapped in a managed Icon and cached. An exception here skips the
							// put, so a failing path is tried again for the next add-on that names
							// it.
							int result = com.ms.win32.Shell32.SHGetFileInfo(iconFile, 128, fileInfo, com.ms.dll.DllLib.sizeOf(java.lang.Class.FromType(typeof(com.ms.win32.SHFILEINFO))), 272);
							icon = new com.ms.wfc.ui.Icon(fileInfo.hIcon);
							page.iconMap.put(iconFile, icon);
						}
						catch (System.Exception e)
						{
							java.lang.Throwable error = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
							com.renvonix.utils.ApplicationContext.log((new System.Text.StringBuilder()).Append("Error opening add-on icon \"").Append((System.Object) iconFile).Append((System.Object) "\": ").Append((System.Object) error.getMessage()).ToString());
						}
					}
					// The same Icon goes into both image lists, and each add is guarded on its
					// own. A failure in the 32x32 list still keeps a successful 16x16 index, and
					// the reverse.
					if (icon != null)
					{
						try
						{
                            this.smallImageIndex = page.smallImageList.addImage(icon);
						}
						catch (System.Exception e)
						{
							java.lang.Throwable error = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
							com.renvonix.utils.ApplicationContext.log((new System.Text.StringBuilder()).Append("Error opening add-on 16x16 icon \"").Append((System.Object) iconFile).Append((System.Object) "\": ").Append((System.Object) error.getMessage()).ToString());
						}
						try
						{
                            this.largeImageIndex = page.largeImageList.addImage(icon);
						}
						catch (System.Exception e)
						{
							java.lang.Throwable error = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
							com.renvonix.utils.ApplicationContext.log((new System.Text.StringBuilder()).Append("Error opening add-on 32x32 icon \"").Append((System.Object) iconFile).Append((System.Object) "\": ").Append((System.Object) error.getMessage()).ToString());
						}
					}
				}
			}

			/// <summary>
			/// Two rows are equal when their add-ons are equal. The add-on must be non-null.
			/// </summary>
			public override bool  Equals(System.Object that)
			{
				return that is AddOnPage.AddOnItem && this.addOn.Equals(((AddOnItem)that).addOn);
			}

			/// <summary>
			/// Falls back in order: friendly name, then identifier, then the localized unnamed
			/// text. Blank or whitespace-only strings count as missing, so a friendly name of "  "
			/// with identifier "x" shows "x".
			/// </summary>
			public override System.String getText()
			{
				System.String friendlyName = this.addOn.getFriendlyName();
				if (friendlyName == null || friendlyName.Trim().Length <= 0)
				{
					friendlyName = this.addOn.getIdentifier();
				}
				if (friendlyName == null || friendlyName.Trim().Length <= 0)
				{
					friendlyName = com.renvonix.executive.locale.LString.getLocalizedString("ADDON_UNNAMED");
				}
				return friendlyName;
			}

			/// <summary>
			/// The list view draws this index from the small image list attached in createHandle.
			/// </summary>
			public override int getImageIndex()
			{
				return smallImageIndex;
			}

		}
		/// <summary>
		/// Dialog glue for the page. It configures the dialog frame, gates the OK button on loading
		/// state, and converts the checked rows into the page's add-on arrays when OK is pressed.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class AddOnPageHelper : com.renvonix.ui.PageHelper
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
		    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AddOnPage page;

			/// <summary>
			/// Applies border style 4 to the hosting dialog after the base class has stored it.
			/// </summary>
			public override void  setDialog(com.renvonix.ui.StandardDialog dialog)
			{
			   base.setDialog(dialog);
				dialog.setBorderStyle(4);
			}

			/// <summary>
			/// Reapplies the page border and re-evaluates OK, which follows canEnableOk.
			/// </summary>
			public override void  updatePageHelper(System.Object argument)
			{
				page.setBorderStyle(4);
				this.checkDialogOk();
			}

			/// <summary>
			/// Copies every row's add-on into page.allAddOns in list order and collects the checked
			/// ones. If an unchecked add-on has a live interface and a persistent stream while more
			/// than one browser is open, it asks for confirmation. Returning false reverts the
			/// checks to the loaded set instead of applying them.
			/// </summary>
			public override bool  processOk(com.renvonix.ui.StandardDialog dialog)
			{
				com.ms.wfc.ui.ListItem[] items = this.page.addOnList.getItems();
				this.page.allAddOns = new com.renvonix.addon.client.AddOn[items.Length];
				com.fenvovio.jgl.Array selected = new com.fenvovio.jgl.Array();
				bool dataWillBeLost = false;
				int index;
				for (index = 0; index < items.Length; index++)
				{
					AddOnPage.AddOnItem item = (AddOnPage.AddOnItem) items[index];
					// allAddOns always holds every row, checked or not. onOk passes it alongside
					// the selected subset.
					this.page.allAddOns[index] = item.addOn;
					if (item != null)
					{
						// Only unchecked add-ons can set dataWillBeLost, and only when
						// GetAddOnInterface is non-null and hasPersistentStream is true. Checked
						// ones are just collected.
						if (item.getChecked())
						{
							selected.add(item.addOn);
						}
						else if (item.addOn.GetAddOnInterface() != null && item.addOn.hasPersistentStream())
						{
							dataWillBeLost = true;
						}
					}
				}
				// With one browser or fewer, no prompt is shown and the selection is applied as it
				// stands.
				if (dataWillBeLost && com.renvonix.app.CommandCenter.getSingleton().getBrowsers().size() > 1)
				{
					// The box uses button style 1, and its return value is compared with 2 below.
					int answer = com.ms.wfc.ui.MessageBox.show(com.renvonix.executive.locale.LString.getLocalizedString("ADDON_SAVE_DATAWILLBELOST"), com.renvonix.executive.locale.LString.getLocalizedString("ADDON_UNCHECK"), (int)System.Convert.ChangeType(1, typeof(int)));
					// Rebuilds the checks from the currently loaded add-ons. For example, with
					// loaded {A}, rows A, B and C end as A checked and B and C unchecked, whatever
					// the user had set.
					if (2 == answer)
					{
						com.fenvovio.jgl.Array loaded = new com.fenvovio.jgl.Array();
						com.renvonix.addon.client.AddOn[] loadedAddOns = com.renvonix.client.ClientContext.getSingleton().getAddOnContext().getLoadedAddOns();
						for (int loadedIndex = 0; loadedIndex < loadedAddOns.Length; loadedIndex++)
						{
							com.renvonix.addon.client.AddOn loadedAddOn = loadedAddOns[loadedIndex];
							loaded.add(loadedAddOn);
						}
						for (index = 0; index < items.Length; index++)
						{
							AddOnPage.AddOnItem item = (AddOnPage.AddOnItem) items[index];
							com.renvonix.addon.client.AddOn addOn = item.addOn;
							if (addOn != null)
							{
								if (loaded.contains(addOn))
								{
									item.setChecked(true);
								}
								else
								{
									item.setChecked(false);
								}
							}
						}
						// Returning false leaves selectedAddOns unchanged from before, so a
						// rejected OK stores no new selection.
						return (bool) System.Convert.ChangeType(false, typeof(bool));
					}
				}
				// Sized from the collected count. With five rows of which two are checked,
				// selectedAddOns gets length 2 in row order.
				this.page.selectedAddOns = new com.renvonix.addon.client.AddOn[selected.size()];
				selected.copyTo((System.Object[]) this.page.selectedAddOns);
				return (bool) System.Convert.ChangeType(true, typeof(bool));
			}

			/// <summary>
			/// Stops the loader's add step. AddOnLoadFunction.execute checks keepLoading and
			/// returns FALSE once it is false.
			/// </summary>
			public override void  processCancel(com.renvonix.ui.StandardDialog dialog)
			{
				lock (this)
				{
					this.page.keepLoading = false;
				}
			}

			/// <summary>
			/// OK stays disabled while keepLoading is true. That flag is set false by
			/// onLoadComplete or by processCancel.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public override bool  canEnableOk(com.renvonix.ui.StandardDialog dialog)
			{
				return (bool) System.Convert.ChangeType(!this.page.keepLoading, typeof(bool));
			}

			public AddOnPageHelper(AddOnPage page, com.ms.wfc.ui.UserControl control, com.renvonix.utils.Mediator mediator):base(control, mediator)
			{
                this.page = page;
			}
		}
		/// <summary>
		/// Runs after the modal dialog closes with OK. It applies the page's arrays to the add-on
		/// context with the owner form.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class AddOnDialogResultHandler : com.renvonix.ui.DialogResultHandler
		{
            [com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly AddOnPage page;

            [com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.ms.wfc.ui.Form owner;

			/// <summary>
			/// Reads the arrays that processOk stored, asks the context to apply them, and collects
			/// the changed add-ons into updatedAddOns. It rebuilds menus only when setAddOns
			/// reports a menu change.
			/// </summary>
			public override void  onOk()
			{
				try
				{
					com.renvonix.addon.client.AddOn[] allAddOns = page.getAllAddOns();
					com.renvonix.addon.client.AddOn[] selectedAddOns = page.getSelectedAddOns();
					com.fenvovio.jgl.Array updatedAddOns = new com.fenvovio.jgl.Array();
					// setAddOns fills updatedAddOns as an output argument and returns whether the
					// add-on menus changed.
					bool menusChanged = com.renvonix.client.ClientContext.getSingleton().getAddOnContext().setAddOns(owner, allAddOns, selectedAddOns, updatedAddOns);
					if (menusChanged)
					{
						com.renvonix.app.CommandCenter.getSingleton().rebuildAddOnMenus();
					}
					// An empty result skips the update call, so nothing is broadcast when no
					// add-on changed.
					if (updatedAddOns != null && updatedAddOns.size() > 0)
					{
						com.renvonix.app.CommandCenter.getSingleton().updateAddOns(updatedAddOns);
					}
				}
				catch (com.renvonix.addon.client.AddOnLoadFailedException failure)
				{
					// Builds one localized line per failed add-on from each NameValuePair's name
					// and value. It shows them all in a single message box with style 16, so the
					// add-ons that loaded are not rolled back here.
					System.Text.StringBuilder lines = new System.Text.StringBuilder();
					java.util.Enumeration failedAddOns = failure.failedAddOns.elements();
					while (failedAddOns.hasMoreElements())
					{
						com.renvonix.utils.NameValuePair failedAddOn = (com.renvonix.utils.NameValuePair) failedAddOns.nextElement();
						lines.Append(com.renvonix.executive.locale.LString.getLocalizedString("ADDON_LOAD_FAILURE_MESSAGE_LINE", failedAddOn.getName(), failedAddOn.getValue()));
					}
					System.String message = com.renvonix.executive.locale.LString.getLocalizedString("ADDON_LOAD_FAILURE_MESSAGE", lines.ToString());
					com.renvonix.ui.FlatMessageBox.show(message, com.renvonix.executive.locale.LString.getLocalizedString("ADDON_LOAD_FAILURE"), (int) System.Convert.ChangeType(16, typeof(int)));
				}
			}

			public AddOnDialogResultHandler(AddOnPage page, com.ms.wfc.ui.Form owner)
			{
                this.page = page;
                this.owner = owner;
			}
		}
		/// <summary>
		/// Callback that the add-on context calls for each available add-on. It adds a row to the
		/// page, marshalling to the UI thread when needed, while loading has not been stopped.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class AddOnLoadFunction : com.fenvovio.jgl.UnaryFunction
		{
            [com.ms.vjsharp.cor.JavaFlags(32770)]
		    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private AddOnPage page;

            [com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.addon.client.AddOn[] loadedAddOns;

			/// <summary>
			/// Returns TRUE after adding the add-on and FALSE without touching the list once
			/// keepLoading is false. The argument must be an AddOn.
			/// </summary>
			public virtual System.Object execute(System.Object argument)
			{
				if (this.page.keepLoading)
				{
					com.renvonix.addon.client.AddOn addOn = (com.renvonix.addon.client.AddOn) argument;
					// Called from the loader thread, so list changes must go through the page's
					// invoke with the pre-bound addAddOn delegate.
					if (((com.ms.wfc.ui.Control) this.page).getInvokeRequired())
					{
						this.page.invoke((com.ms.lang.Delegate) this.page.addAddOnInvoker, new object[]{addOn, this.loadedAddOns});
					}
					else
					{
						this.page.addAddOn(addOn, this.loadedAddOns);
					}
					return java.lang.Boolean.TRUE;
				}
				else
				{
					return java.lang.Boolean.FALSE;
				}
			}

			/// <summary>
			/// loadedAddOns is taken once at load start, so every add-on is checked against the
			/// same snapshot.
			/// </summary>
			public AddOnLoadFunction(AddOnPage page, com.renvonix.addon.client.AddOn[] loadedAddOns)
			{
                this.page = page;
                this.loadedAddOns = loadedAddOns;
			}
		}

		/// <summary>
		/// Every add-on shown, in list order. It is null until processOk runs.
		/// </summary>
		private com.renvonix.addon.client.AddOn[] allAddOns;
		/// <summary>
		/// Checked subset produced by processOk. It stays null if OK was never accepted.
		/// </summary>
		private com.renvonix.addon.client.AddOn[] selectedAddOns;
		/// <summary>
		/// Created in initForm with the default icon at index 0. It is attached to the list in
		/// createHandle and disposed in dispose.
		/// </summary>
		private com.ms.wfc.ui.ImageList smallImageList;
		private com.ms.wfc.ui.ImageList largeImageList;
		/// <summary>
		/// Icon file path to Icon cache, shared by all rows. Entries are disposed and the map
		/// dropped in dispose.
		/// </summary>
		private com.fenvovio.jgl.HashMap iconMap;
		/// <summary>
		/// Pre-bound delegate to addAddOn, created once so each execute call can pass it to invoke.
		/// </summary>
		private AddOnPage.AddAddOnInvoker addAddOnInvoker;
		private java.lang.Thread addOnLoader;
		/// <summary>
		/// True from construction until loading finishes or the dialog is cancelled. It gates both
		/// the loader and the OK button.
		/// </summary>
		private bool keepLoading;
		/// <summary>
		/// AddOnPageHelper created in the constructor after initForm. show() and onLoadComplete use
		/// it.
		/// </summary>
		private com.renvonix.ui.PageHelper helper;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.ui.HyperLabel authorHyperLabel;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.ui.RenvonixToolTip authorToolTip;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.ms.wfc.core.Container components;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.ui.FlatLabel addOnLabel;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.ui.FlatLabel descriptionLabel;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.ui.FlatEdit descriptionEdit;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.ui.FlatPanel topPanel;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.ui.FlatLabel authorLabelLabel;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.addon.ui.AddOnList addOnList;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.ui.FlatLabel authorLabel;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.ui.FlatPictureBox iconBox;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.ui.FlatLabel copyrightLabel;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.ui.FlatEdit copyrightEdit;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.renvonix.ui.FlatPanel bottomPanel;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.ms.wfc.ui.ColumnHeader columnHeader1;
		/// <summary>
		/// Field setup must come before initForm, which configures these controls and builds the
		/// image lists. The helper is created last with this page as its control and no mediator.
		/// </summary>
		public AddOnPage():base()
		{
			this.addAddOnInvoker = new AddOnPage.AddAddOnInvoker(this, "addAddOn");
			this.keepLoading = true;
			this.authorHyperLabel = new com.renvonix.ui.HyperLabel();
			this.authorToolTip = new com.renvonix.ui.RenvonixToolTip();
			this.components = new com.ms.wfc.core.Container();
			this.addOnLabel = new com.renvonix.ui.FlatLabel();
			this.descriptionLabel = new com.renvonix.ui.FlatLabel();
			this.descriptionEdit = new com.renvonix.ui.FlatEdit();
			this.topPanel = new com.renvonix.ui.FlatPanel();
			this.authorLabelLabel = new com.renvonix.ui.FlatLabel();
			this.addOnList = new com.renvonix.addon.ui.AddOnList();
			this.authorLabel = new com.renvonix.ui.FlatLabel();
			this.iconBox = new com.renvonix.ui.FlatPictureBox();
			this.copyrightLabel = new com.renvonix.ui.FlatLabel();
			this.copyrightEdit = new com.renvonix.ui.FlatEdit();
			this.bottomPanel = new com.renvonix.ui.FlatPanel();
			this.columnHeader1 = new com.ms.wfc.ui.ColumnHeader();
			this.setLocalizationMode(1);
            initForm();
			// Created after initForm but before any handle exists, so it is ready before the
			// loader creates the first row.
			this.iconMap = new com.fenvovio.jgl.HashMap();
			this.helper = new AddOnPage.AddOnPageHelper(this, this, null);
		}
		/// <summary>
		/// Builds a fresh page and shows it modally with style 67. The result handler receives the
		/// same page, so onOk can read what processOk stored on it.
		/// </summary>
		public static void  show(com.ms.wfc.ui.Form owner)
		{
			AddOnPage page = new AddOnPage();
			com.renvonix.ui.PageHelper.showPageInModalDialog(owner, page, page.helper, (int) System.Convert.ChangeType(67, typeof(int)), new AddOnPage.AddOnDialogResultHandler(page, owner));
		}
		/// <summary>
		/// Loader entry point. It snapshots the loaded add-ons and lets the context enumerate the
		/// available ones through AddOnLoadFunction. Any exception is reported rather than
		/// rethrown.
		/// </summary>
		public virtual void  run()
		{
			try
			{
				com.renvonix.addon.client.AddOnContext context = com.renvonix.client.ClientContext.getSingleton().getAddOnContext();
				com.renvonix.addon.client.AddOn[] loadedAddOns = context.getLoadedAddOns();
				AddOnPage.AddOnLoadFunction loadFunction = new AddOnPage.AddOnLoadFunction(this, loadedAddOns);
				// Each available add-on reaches AddOnLoadFunction.execute, which adds rows until
				// keepLoading turns false.
				context.getAvailableAddOns(loadFunction);
				return ;
			}
			catch (System.Exception e)
			{
				// The error is reported, and the finally block still marks loading complete, so OK
				// is enabled even after a failure.
				java.lang.Throwable error = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				com.renvonix.utils.ApplicationContext.report(error);
                return;
			}
            finally
            {
                // Runs on success, failure and early return alike. It marshals onLoadComplete to
                // the UI thread when needed, since it touches controls.
                if (this.getInvokeRequired())
                {
                    this.invoke(new com.ms.wfc.app.MethodInvoker(this, "onLoadComplete"));
                }
                else
                {
                    this.onLoadComplete();
                }
            }
		}
		/// <summary>
		/// Detaches the image lists from the list view before disposing them. It then disposes the
		/// detail icon, every cached Icon, and finally the base control.
		/// </summary>
		public override void  dispose()
		{
			this.components.dispose();
			// Clearing the list's references first means the list view does not refer to image
			// lists that are about to be disposed.
			this.addOnList.setSmallImageList(null);
			this.addOnList.setLargeImageList(null);
			if (this.smallImageList != null)
			{
				((com.ms.wfc.ui.ImageList) this.smallImageList).dispose();
				this.smallImageList = (com.ms.wfc.ui.ImageList) null;
			}
			if (this.largeImageList != null)
			{
				((com.ms.wfc.ui.ImageList) this.largeImageList).dispose();
				this.largeImageList = (com.ms.wfc.ui.ImageList) null;
			}
			// This image comes from largeImageList.getImage in updateAddOnInfo. It is cleared from
			// the box before being disposed.
			com.ms.wfc.ui.Image image = this.iconBox.getImage();
			if (image != null)
			{
				this.iconBox.setImage(null);
				image.dispose();
			}
			if (this.iconMap != null)
			{
				// Each distinct path maps to one Icon, so each cached icon is disposed exactly
				// once here.
				java.util.Enumeration icons = this.iconMap.elements();
				while (icons.hasMoreElements())
				{
					com.ms.wfc.ui.Icon icon = (com.ms.wfc.ui.Icon) icons.nextElement();
					if (icon != null)
					{
						icon.dispose();
					}
				}
				this.iconMap = null;
			}
			base.dispose();
		}
		/// <summary>
		/// Returns the stored array itself, not a copy, and may be null if processOk has not
		/// completed.
		/// </summary>
		public virtual com.renvonix.addon.client.AddOn[] getSelectedAddOns()
		{
			com.renvonix.addon.client.AddOn[] addOns = this.selectedAddOns;
			return addOns;
		}
		/// <summary>
		/// Returns the stored array itself and may be null before processOk.
		/// </summary>
		public virtual com.renvonix.addon.client.AddOn[] getAllAddOns()
		{
			com.renvonix.addon.client.AddOn[] addOns = this.allAddOns;
			return addOns;
		}
		/// <summary>
		/// Once the native handle exists, it attaches the small icons, turns on checkboxes, focuses
		/// the list, and shows the busy cursor. It then hands run() off as the loader.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  createHandle()
		{
			base.createHandle();
			this.addOnList.setSmallImageList(this.smallImageList);
			this.addOnList.setCheckBoxes(true);
			((com.renvonix.addon.ui.AddOnPage) this).setActiveControl((com.ms.wfc.ui.Control) this.addOnList);
			((com.renvonix.addon.ui.AddOnPage) this).setCursor(com.ms.wfc.ui.Cursor.APPSTARTING);
			// The loader starts only after the handle exists, so its invoke calls have a window to
			// marshal onto.
			com.renvonix.utils.ApplicationContext.assignThreadTo((java.lang.Runnable) this, (System.String) "Add-On Background Loader");
		}
		/// <summary>
		/// Layout that depends on measured text runs after the base handles handle creation.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  onCreateHandle(com.ms.wfc.core.Event _event)
		{
			base.onCreateHandle(_event);
			this.customizePage();
		}
		/// <summary>
		/// Must run on the UI thread. It adds a row for the add-on and checks it when it equals any
		/// entry of the loaded snapshot; the first match ends the search.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  addAddOn(com.renvonix.addon.client.AddOn addOn, com.renvonix.addon.client.AddOn[] loadedAddOns)
		{
			AddOnPage.AddOnItem item = new AddOnPage.AddOnItem(this, addOn);
			this.addOnList.addItem(item);
			for (int index = 0; index < loadedAddOns.Length; index++)
			{
				com.renvonix.addon.client.AddOn loadedAddOn = loadedAddOns[index];
				if (addOn.Equals(loadedAddOn))
				{
					item.setChecked(true);
					break;
				}
			}
		}
		/// <summary>
		/// Click and navigate handler that fills the detail panel. Anything other than exactly one
		/// selected row clears every field and the icon.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  updateAddOnInfo(System.Object source, com.ms.wfc.core.Event _event)
		{
			com.ms.wfc.ui.ListItem[] selectedItems = this.addOnList.getSelectedItems();
			// A null array and a multi-row selection are treated alike, with empty details.
			if (selectedItems == null || selectedItems.Length != 1)
			{
				((com.ms.wfc.ui.Control) this.authorLabel).setText((System.String) "");
				this.authorHyperLabel.setText((System.String) "");
				((com.ms.wfc.ui.Control) this.descriptionEdit).setText((System.String) "");
				((com.ms.wfc.ui.Control) this.copyrightEdit).setText((System.String) "");
				this.iconBox.setImage((com.ms.wfc.ui.Image) null);
			}
			else
			{
				AddOnPage.AddOnItem item = (AddOnPage.AddOnItem) selectedItems[0];
				((com.ms.wfc.ui.Control) this.descriptionEdit).setText((System.String) item.addOn.getDescription());
				((com.ms.wfc.ui.Control) this.copyrightEdit).setText((System.String) item.addOn.getCopyright());
				// Uses the row's large index, so rows whose icon failed show the default icon at
				// index 0.
				com.ms.wfc.ui.Image image = this.largeImageList.getImage(item.largeImageIndex);
				System.String authorName = item.addOn.getAuthorName();
				System.String authorLink = item.addOn.getAuthorLink();
				// A missing name shows the localized unknown-author text, both in the label and in
				// the link label.
				if (authorName == null)
				{
					authorName = com.renvonix.executive.locale.LString.getLocalizedString("ADDON_AUTHOR_UNKNOWN");
				}
				// With no link, the plain label is shown and the link label hidden. Width grows to
				// at least text width plus 10, so text 80 wide in a 359-wide label keeps 359.
				if (authorLink == null)
				{
					com.ms.wfc.ui.Point textSize = com.renvonix.ui.GraphicsHelper.getTextSize((com.ms.wfc.ui.Control) this, (System.String) authorName);
					((com.ms.wfc.ui.Control) this.authorLabel).setSize(new com.ms.wfc.ui.Point(System.Math.Max(textSize.x + 10, ((com.ms.wfc.ui.Control) ((AddOnPage) this).authorLabel).getWidth()), System.Math.Max(((com.ms.wfc.ui.Control) this.authorLabel).getHeight(), textSize.y)));
					((com.ms.wfc.ui.Control) this.authorLabel).setVisible(true);
					((com.ms.wfc.ui.Control) this.authorLabel).setText((System.String) authorName);
					this.authorHyperLabel.setVisible(false);
					this.authorToolTip.setToolTip((com.ms.wfc.ui.Control) this.authorLabel, (System.String) authorName);
				}
				else
				{
					// With a link, the link label is sized from the link text's width but shows
					// the author name. Its tooltip shows the name and the link on two lines.
					com.ms.wfc.ui.Point textSize = com.renvonix.ui.GraphicsHelper.getTextSize((com.ms.wfc.ui.Control) this, (System.String) authorLink);
					this.authorHyperLabel.setSize(new com.ms.wfc.ui.Point(System.Math.Max(textSize.x + 10, ((com.renvonix.ui.HyperLabel) ((AddOnPage) this).authorHyperLabel).getWidth()), System.Math.Max(((com.ms.wfc.ui.Control) this.authorLabel).getHeight(), textSize.y)));
					this.authorHyperLabel.setVisible(true);
					this.authorHyperLabel.setText((System.String) authorName);
					this.authorHyperLabel.SetUrl((System.String) authorLink);
					((com.ms.wfc.ui.Control) this.authorLabel).setVisible(false);
					this.authorToolTip.setToolTip((com.ms.wfc.ui.Control) this.authorHyperLabel, (System.String) ((System.Text.StringBuilder) new System.Text.StringBuilder().Append((System.String) authorName).Append((System.Object) "\n").Append((System.Object) authorLink)).ToString());
				}
				this.iconBox.setImage(image);
			}
		}

		/// <summary>
		/// Gives the three caption labels a common width: the widest measured text plus 30. It then
		/// moves the edits and author labels to start right after that width, shrinking the edits
		/// by however far they moved right.
		/// </summary>
		private void  customizePage()
		{
			com.ms.wfc.ui.Point authorSize = com.renvonix.ui.GraphicsHelper.getTextSize(this, "RENVONIX_AUTHOR");
			com.ms.wfc.ui.Point descriptionSize = com.renvonix.ui.GraphicsHelper.getTextSize(this, "RENVONIX_DESCRIPTIO");
			com.ms.wfc.ui.Point copyrightSize = com.renvonix.ui.GraphicsHelper.getTextSize(this, "RENVONIX_COPYRIGHT");
			int labelWidth = System.Math.Max(System.Math.Max(authorSize.x, descriptionSize.x), copyrightSize.x) + 30;
			this.descriptionLabel.setSize(new com.ms.wfc.ui.Point(labelWidth, 20));
			this.copyrightLabel.setSize(new com.ms.wfc.ui.Point(labelWidth, 20));
			this.authorLabelLabel.setSize(new com.ms.wfc.ui.Point(labelWidth, 20));
			// Remembers the old left edge of the description edit so the shift can be measured
			// after it moves.
			int shift = this.descriptionEdit.getLocation().x;
			this.descriptionEdit.setLocation(new com.ms.wfc.ui.Point(this.descriptionLabel.getLocation().x + this.descriptionLabel.getSize().x, this.descriptionLabel.getLocation().y - 7));
			// Example: with labels at x 45 and labelWidth 100, the edit moves from 120 to 145, so
			// shift is 25.
			shift = this.descriptionEdit.getLocation().x - shift;
			this.copyrightEdit.setLocation(new com.ms.wfc.ui.Point(this.descriptionEdit.getLocation().x, this.copyrightLabel.getLocation().y - 5));
			this.authorLabel.setLocation(new com.ms.wfc.ui.Point(this.descriptionEdit.getLocation().x, 5));
			this.authorHyperLabel.setLocation(this.authorLabel.getLocation());
			// Only a rightward move shrinks the edits, keeping their right edge in place; 359 wide
			// with shift 25 becomes 334. A leftward move keeps the widths unchanged.
			if (shift > 0)
			{
				this.descriptionEdit.setSize(new com.ms.wfc.ui.Point(this.descriptionEdit.getSize().x - shift, this.descriptionEdit.getSize().y));
				this.copyrightEdit.setSize(new com.ms.wfc.ui.Point(this.descriptionEdit.getSize().x, this.copyrightEdit.getSize().y));
			}
		}
        
		/// <summary>
		/// Runs on the UI thread after the loader ends. It clears keepLoading, restores the cursor,
		/// and re-checks OK, which is now enabled.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		private void  onLoadComplete()
		{
			this.keepLoading = false;
            this.setCursor(com.ms.wfc.ui.Cursor.DEFAULT);
            this.helper.checkDialogOk();
			if (this.addOnList.getItemCount() > 0)
			{
				com.ms.wfc.ui.ListItem[] selectedItems = this.addOnList.getSelectedItems();
				// When rows exist but none is selected, it selects the first row and fills the
				// detail panel for it.
				if (selectedItems != null && selectedItems.Length <= 0)
				{
					((com.ms.wfc.ui.ListItem) this.addOnList.getItem((int) System.Convert.ChangeType(0, typeof(int)))).setSelected(true);
					this.updateAddOnInfo((System.Object) this.addOnList, (com.ms.wfc.core.Event) com.ms.wfc.core.Event.EMPTY);
				}
			}
		}
		private void  initForm()
		{
			base.setSize(new com.ms.wfc.ui.Point((int) System.Convert.ChangeType(477, typeof(int)), (int) System.Convert.ChangeType(400, typeof(int))));
			base.setText((System.String) "");
			this.addOnLabel.setControlID((System.String) "addOnLabel");
			((com.ms.wfc.ui.Control) this.addOnLabel).setDock(1);
			((com.ms.wfc.ui.Control) this.addOnLabel).setSize(new com.ms.wfc.ui.Point((int) System.Convert.ChangeType(477, typeof(int)), (int) System.Convert.ChangeType(20, typeof(int))));
			((com.ms.wfc.ui.Control) this.addOnLabel).setTabIndex((int) System.Convert.ChangeType(1, typeof(int)));
			((com.ms.wfc.ui.Control) this.addOnLabel).setTabStop(false);
			((com.ms.wfc.ui.Control) this.addOnLabel).setText((System.String) com.renvonix.executive.locale.LString.getLocalizedString((System.String) "RENVONIX_SELECT_WHICH_ADDONS"));
			this.descriptionLabel.setControlID((System.String) "descriptionLabel");
			((com.ms.wfc.ui.Control) this.descriptionLabel).setLocation(new com.ms.wfc.ui.Point((int) System.Convert.ChangeType(45, typeof(int)), (int) System.Convert.ChangeType(82, typeof(int))));
			((com.ms.wfc.ui.Control) this.descriptionLabel).setSize(new com.ms.wfc.ui.Point((int) System.Convert.ChangeType(75, typeof(int)), (int) System.Convert.ChangeType(20, typeof(int))));
			((com.ms.wfc.ui.Control) this.descriptionLabel).setTabIndex((int) System.Convert.ChangeType(3, typeof(int)));
			((com.ms.wfc.ui.Control) this.descriptionLabel).setTabStop(false);
			((com.ms.wfc.ui.Control) this.descriptionLabel).setText((System.String) com.renvonix.executive.locale.LString.getLocalizedString((System.String) "RENVONIX_DESCRIPTIO"));
			this.descriptionEdit.setControlID((System.String) "descriptionEdit");
			((com.ms.wfc.ui.Control) this.descriptionEdit).setAnchor(15);
			((com.ms.wfc.ui.Control) this.descriptionEdit).setBackColor(com.ms.wfc.ui.Color.CONTROL);
			((com.ms.wfc.ui.Control) this.descriptionEdit).setLocation(new com.ms.wfc.ui.Point((int) System.Convert.ChangeType(120, typeof(int)), (int) System.Convert.ChangeType(75, typeof(int))));
			((com.ms.wfc.ui.Control) this.descriptionEdit).setSize(new com.ms.wfc.ui.Point((int) System.Convert.ChangeType(359, typeof(int)), (int) System.Convert.ChangeType(190, typeof(int))));
			((com.ms.wfc.ui.Control) this.descriptionEdit).setTabIndex((int) System.Convert.ChangeType(4, typeof(int)));
			((com.ms.wfc.ui.Control) this.descriptionEdit).setText((System.String) "");
			this.descriptionEdit.setMultiline(true);
			this.descriptionEdit.setReadOnly(true);
			this.descriptionEdit.setScrollBars(2);
			this.topPanel.setControlID((System.String) "topPanel");
			((com.ms.wfc.ui.Control) this.topPanel).setDock(1);
			((com.ms.wfc.ui.Control) this.topPanel).setSize(new com.ms.wfc.ui.Point((int) System.Convert.ChangeType(477, typeof(int)), (int) System.Convert.ChangeType(135, typeof(int))));
			((com.ms.wfc.ui.Control) this.topPanel).setTabIndex((int) System.Convert.ChangeType(1, typeof(int)));
			this.authorLabelLabel.setControlID((System.String) "authorLabelLabel");
			((com.ms.wfc.ui.Control) this.authorLabelLabel).setLocation(new com.ms.wfc.ui.Point((int) System.Convert.ChangeType(45, typeof(int)), (int) System.Convert.ChangeType(5, typeof(int))));
			((com.ms.wfc.ui.Control) this.authorLabelLabel).setSize(new com.ms.wfc.ui.Point((int) System.Convert.ChangeType(75, typeof(int)), (int) System.Convert.ChangeType(20, typeof(int))));
			((com.ms.wfc.ui.Control) this.authorLabelLabel).setTabIndex((int) System.Convert.ChangeType(0, typeof(int)));
			((com.ms.wfc.ui.Control) this.authorLabelLabel).setTabStop(false);
			((com.ms.wfc.ui.Control) this.authorLabelLabel).setText((System.String) com.renvonix.executive.locale.LString.getLocalizedString((System.String) "RENVONIX_AUTHOR"));
			this.authorLabel.setControlID((System.String) "authorLabel");
			((com.ms.wfc.ui.Control) this.authorLabel).setAnchor(13);
			((com.ms.wfc.ui.Control) this.authorLabel).setLocation(new com.ms.wfc.ui.Point((int) System.Convert.ChangeType(120, typeof(int)), (int) System.Convert.ChangeType(5, typeof(int))));
			((com.ms.wfc.ui.Control) this.authorLabel).setSize(new com.ms.wfc.ui.Point((int) System.Convert.ChangeType(359, typeof(int)), (int) System.Convert.ChangeType(20, typeof(int))));
			((com.ms.wfc.ui.Control) this.authorLabel).setTabIndex((int) System.Convert.ChangeType(6, typeof(int)));
			((com.ms.wfc.ui.Control) this.authorLabel).setTabStop(false);
			((com.ms.wfc.ui.Control) this.authorLabel).setText((System.String) "");
			this.iconBox.setControlID((System.String) "iconBox");
			((com.ms.wfc.ui.Control) this.iconBox).setLocation(new com.ms.wfc.ui.Point((int) System.Convert.ChangeType(0, typeof(int)), (int) System.Convert.ChangeType(7, typeof(int))));
			((com.ms.wfc.ui.Control) this.iconBox).setSize(new com.ms.wfc.ui.Point((int) System.Convert.ChangeType(32, typeof(int)), (int) System.Convert.ChangeType(32, typeof(int))));
			((com.ms.wfc.ui.Control) this.iconBox).setTabIndex((int) System.Convert.ChangeType(2, typeof(int)));
			((com.ms.wfc.ui.Control) this.iconBox).setTabStop(false);
			this.copyrightLabel.setControlID((System.String) "copyrightLabel");
			((com.ms.wfc.ui.Control) this.copyrightLabel).setLocation(new com.ms.wfc.ui.Point((int) System.Convert.ChangeType(45, typeof(int)), (int) System.Convert.ChangeType(30, typeof(int))));
			((com.ms.wfc.ui.Control) this.copyrightLabel).setSize(new com.ms.wfc.ui.Point((int) System.Convert.ChangeType(75, typeof(int)), (int) System.Convert.ChangeType(20, typeof(int))));
			((com.ms.wfc.ui.Control) this.copyrightLabel).setTabIndex((int) System.Convert.ChangeType(1, typeof(int)));
			((com.ms.wfc.ui.Control) this.copyrightLabel).setTabStop(false);
			((com.ms.wfc.ui.Control) this.copyrightLabel).setText((System.String) com.renvonix.executive.locale.LString.getLocalizedString((System.String) "RENVONIX_COPYRIGHT"));
			this.copyrightEdit.setControlID((System.String) "copyrightEdit");
			((com.ms.wfc.ui.Control) this.copyrightEdit).setAnchor(13);
			((com.ms.wfc.ui.Control) this.copyrightEdit).setBackColor(com.ms.wfc.ui.Color.CONTROL);
			((com.ms.wfc.ui.Control) this.copyrightEdit).setLocation(new com.ms.wfc.ui.Point((int) System.Convert.ChangeType(120, typeof(int)), (int) System.Convert.ChangeType(25, typeof(int))));
			((com.ms.wfc.ui.Control) this.copyrightEdit).setSize(new com.ms.wfc.ui.Point((int) System.Convert.ChangeType(359, typeof(int)), (int) System.Convert.ChangeType(45, typeof(int))));
			((com.ms.wfc.ui.Control) this.copyrightEdit).setTabIndex((int) System.Convert.ChangeType(5, typeof(int)));
			((com.ms.wfc.ui.Control) this.copyrightEdit).setText((System.String) "");
			this.copyrightEdit.setMultiline(true);
			this.copyrightEdit.setReadOnly(true);
			this.copyrightEdit.setScrollBars(2);
			this.bottomPanel.setControlID((System.String) "bottomPanel");
			((com.ms.wfc.ui.Control) this.bottomPanel).setDock(5);
			((com.ms.wfc.ui.Control) this.bottomPanel).setLocation(new com.ms.wfc.ui.Point((int) System.Convert.ChangeType(0, typeof(int)), (int) System.Convert.ChangeType(135, typeof(int))));
			((com.ms.wfc.ui.Control) this.bottomPanel).setSize(new com.ms.wfc.ui.Point((int) System.Convert.ChangeType(477, typeof(int)), (int) System.Convert.ChangeType(265, typeof(int))));
			((com.ms.wfc.ui.Control) this.bottomPanel).setTabIndex((int) System.Convert.ChangeType(0, typeof(int)));
			columnHeader1.setWidth((int) System.Convert.ChangeType(355, typeof(int)));
			this.addOnList.setBackColor(com.ms.wfc.ui.Color.WHITE);
			((com.ms.wfc.ui.Control) this.addOnList).setDock(5);
			((com.ms.wfc.ui.Control) this.addOnList).setLocation(new com.ms.wfc.ui.Point((int) System.Convert.ChangeType(0, typeof(int)), (int) System.Convert.ChangeType(20, typeof(int))));
			((com.ms.wfc.ui.Control) this.addOnList).setSize(new com.ms.wfc.ui.Point((int) System.Convert.ChangeType(477, typeof(int)), (int) System.Convert.ChangeType(115, typeof(int))));
			((com.ms.wfc.ui.Control) this.addOnList).setTabIndex((int) System.Convert.ChangeType(0, typeof(int)));
			this.addOnList.setBorderStyle(1);
			this.addOnList.setHeaderStyle(0);
			this.addOnList.setHideSelection(false);
			this.addOnList.setView(1);
			com.ms.wfc.ui.ColumnHeader[] columns = new com.ms.wfc.ui.ColumnHeader[1];
			columns[0] = this.columnHeader1;
			this.addOnList.setColumns(columns);
			this.setNewControls(new com.ms.wfc.ui.Control[]{this.topPanel, this.bottomPanel});
			com.ms.wfc.ui.Control[] topControls = new com.ms.wfc.ui.Control[2];
			topControls[0] = this.addOnLabel;
			topControls[1] = this.addOnList;
			((com.ms.wfc.ui.Control) this.topPanel).setNewControls((com.ms.wfc.ui.Control[]) topControls);
			com.ms.wfc.ui.Control[] bottomControls = new com.ms.wfc.ui.Control[7];
			bottomControls[0] = this.iconBox;
			bottomControls[1] = this.authorLabel;
			bottomControls[2] = this.copyrightEdit;
			bottomControls[3] = this.descriptionEdit;
			bottomControls[4] = this.descriptionLabel;
			bottomControls[5] = this.copyrightLabel;
			bottomControls[6] = this.authorLabelLabel;
			((com.ms.wfc.ui.Control) this.bottomPanel).setNewControls((com.ms.wfc.ui.Control[]) bottomControls);
			// These localized texts override the captions set above, so these keys decide what is
			// shown.
			base.setText((System.String) com.renvonix.executive.locale.LString.getLocalizedString((System.String) "ADD_ON_MANAGER_TITLE"));
			((com.ms.wfc.ui.Control) this.addOnLabel).setText((System.String) com.renvonix.executive.locale.LString.getLocalizedString((System.String) "ADD_ON_MANAGER_SELECT_LABEL"));
			((com.ms.wfc.ui.Control) this.authorLabelLabel).setText((System.String) com.renvonix.executive.locale.LString.getLocalizedString((System.String) "ADDON_AUTHOR_LABEL"));
			((com.ms.wfc.ui.Control) this.copyrightLabel).setText((System.String) com.renvonix.executive.locale.LString.getLocalizedString((System.String) "ADDON_COPYRIGHT_LABEL"));
			this.copyrightEdit.setCaptionLabel(this.copyrightLabel);
			((com.ms.wfc.ui.Control) this.descriptionLabel).setText((System.String) com.renvonix.executive.locale.LString.getLocalizedString((System.String) "ADDON_DESCRIPTION_LABEL"));
			this.descriptionEdit.setCaptionLabel(this.descriptionLabel);
			// Both lists use 32-bit colour. The default icon is added first, so index 0 is the
			// fallback for rows without their own icon.
			this.smallImageList = new com.ms.wfc.ui.ImageList(new com.ms.wfc.ui.Point((int) System.Convert.ChangeType(16, typeof(int)), (int) System.Convert.ChangeType(16, typeof(int))));
			this.smallImageList.setColorDepth(32);
			this.largeImageList = new com.ms.wfc.ui.ImageList(new com.ms.wfc.ui.Point((int) System.Convert.ChangeType(32, typeof(int)), (int) System.Convert.ChangeType(32, typeof(int))));
			this.largeImageList.setColorDepth(32);
			com.ms.wfc.ui.Icon defaultIcon = (com.ms.wfc.ui.Icon) com.renvonix.executive.locale.LImage.getLocalizedImage("DEFAULT_ADDON_ICON");
			this.smallImageList.addImage(defaultIcon);
			// Only the large-list add is guarded. A failure here is logged and the page still
			// opens.
			try
			{
				this.largeImageList.addImage(defaultIcon);
			}
			catch (System.Exception e)
			{
				java.lang.Throwable error = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				com.renvonix.utils.ApplicationContext.log((new System.Text.StringBuilder()).Append("Error opening add-on 32*32 icon ").Append(error.getMessage()).ToString());
			}
			((com.ms.wfc.ui.Control) this.addOnList).addOnClick(new com.ms.wfc.core.EventHandler(this, "updateAddOnInfo"));
			this.addOnList.addOnNavigate(new com.ms.wfc.core.EventHandler(this, "updateAddOnInfo"));
			this.addOnList.setCaptionLabel(this.addOnLabel);
			this.addOnList.setSorting(1);
			this.addOnList.setHideSelection(false);
			// The link label sits 3 pixels above the plain author label at the same size and is
			// hidden at first. It is added to the bottom panel here, since the bottom control
			// array does not include it.
			this.authorHyperLabel.setControlID("authorHyperLabel");
			authorHyperLabel.setAnchor(13);
			((com.ms.wfc.ui.Control) this.authorHyperLabel).setLocation(new com.ms.wfc.ui.Point((int) System.Convert.ChangeType(authorLabel.getLocation().x, typeof(int)), (int) System.Convert.ChangeType(authorLabel.getLocation().y - 3, typeof(int))));
			((com.ms.wfc.ui.Control) this.authorHyperLabel).setSize(((com.ms.wfc.ui.Control) ((AddOnPage) this).authorLabel).getSize());
			((com.ms.wfc.ui.Control) this.authorHyperLabel).setTabIndex((int) System.Convert.ChangeType(7, typeof(int)));
			((com.ms.wfc.ui.Control) this.authorHyperLabel).setTabStop(true);
			((com.ms.wfc.ui.Control) this.authorHyperLabel).setText((System.String) "");
			((com.ms.wfc.ui.Control) this.authorHyperLabel).setVisible(false);
			this.authorHyperLabel.setTextAlign((int) System.Convert.ChangeType(0, typeof(int)));
			((com.renvonix.ui.HyperLabel) authorHyperLabel).setCaptionLabel(authorLabelLabel);
			((com.ms.wfc.ui.Control) this.bottomPanel).add((com.ms.wfc.ui.Control) this.authorHyperLabel);
		}
	}
}
