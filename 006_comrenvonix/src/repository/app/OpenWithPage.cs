/*
 * Builds a page that lets the user pick an application to open a file with, listing the
 * executables registered under the Applications key of HKEY_CLASSES_ROOT as tree nodes with icons.
 * The constructor collects AppInfo records from the registry, extracts an icon for each into the
 * shared image list, then resolves each display name and adds a node. canEnableOk reports true
 * only while a node is selected, and processOk copies that node's path into the field that
 * getSelectedApplication returns. The Other button lets the user browse for an executable, which
 * is added and selected the same way. dispose destroys the native icon handles kept in each
 * AppInfo.
 */
using System;
using System.Runtime.InteropServices;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using com.renvonix.executive.locale;
using com.renvonix.ui;
namespace com.renvonix.repository.app
{
	public class OpenWithPage : com.renvonix.ui.StandardPage, com.renvonix.ui.IDialogObserver
	{
		/// <summary>
		/// Size of the buffer used when expanding environment variables in registry command paths;
		/// it matches the Windows MAX_PATH limit.
		/// </summary>
		public const int MAX_PATH = 260;

		/// <summary>
		/// Releases a native icon handle; dispose calls it for the handle stored in each node's
		/// AppInfo.
		/// </summary>
		[DllImport("USER32", EntryPoint = "DestroyIcon", CharSet = CharSet.Auto)]
		public static extern /* boolean */ bool DestroyIcon(/* int */ int hIcon);

		[DllImport("KERNEL32", EntryPoint = "ExpandEnvironmentStrings", CharSet = CharSet.Auto)]
		private static extern /* int */ int ExpandEnvironmentStringsNative(/* String */ string lpSrc, /* StringBuilder */ System.Text.StringBuilder lpDst, /* int */ int nSize);

		[DllImport("SHELL32", EntryPoint = "ExtractIconEx", CharSet = CharSet.Auto)]
		private static extern /* int */ int ExtractIconExNative(/* String */ string lpszFile, /* int */ int nIconIndex, [In] [Out] /* int[]{} */ int[] phiconLarge, [In] [Out] /* int[]{} */ int[] phiconSmall, /* int */ int nIcons);

		[DllImport("VERSION", EntryPoint = "GetFileVersionInfo", CharSet = CharSet.Auto)]
		private static extern /* int */ int GetFileVersionInfoNative(/* StringBuilder */ System.Text.StringBuilder filename, /* int */ int ignored, /* int */ int bufferSize, /* int */ int data);

		[DllImport("VERSION", EntryPoint = "GetFileVersionInfoSize", CharSet = CharSet.Auto)]
		private static extern /* int */ int GetFileVersionInfoSizeNative(/* StringBuilder */ System.Text.StringBuilder filename, [In] [Out] /* int[]{} */ int[] blah);

		[DllImport("VERSION", EntryPoint = "VerQueryValue", CharSet = CharSet.Auto)]
		private static extern /* int */ int VerQueryValueNative(/* int */ int data, /* StringBuilder */ System.Text.StringBuilder value, [In] [Out] /* int[]{} */ int[] buffer, [In] [Out] /* int[]{} */ int[] length);

		/// <summary>
		/// One application's executable path, display name, native icon handle (0 when none was
		/// extracted) and its index into the page's image list.
		/// </summary>
		private class AppInfo
		{
			public string appPath;
			public string appFriendlyName;
			public int iconHandle;
			public int imageIndex;

			public AppInfo()
			{
			}
		}

		/// <summary>
		/// Tree node that shows the same image whether selected or not, so an application's icon
		/// does not change when the user clicks it.
		/// </summary>
		private class AppTreeNode : com.ms.wfc.ui.TreeNode
		{
			public OpenWithPage.AppInfo appInfo;

			/// <summary>
			/// The label is copied from appFriendlyName here, so the name must be final before the
			/// node is built; this is why the constructor resolves names first.
			/// </summary>
			public AppTreeNode(OpenWithPage.AppInfo appInfo) : base(appInfo.appFriendlyName)
			{
				this.appInfo = appInfo;
				setSelectedImageIndex(appInfo.imageIndex);
				setImageIndex(appInfo.imageIndex);
			}
		}

		public class ClassInfo : com.ms.wfc.ui.UserControl.ClassInfo
		{
			public ClassInfo() : base()
			{
			}
		}

		/// <summary>
		/// Set only by processOk, so getSelectedApplication returns null until OK has been
		/// processed.
		/// </summary>
		private string application;
		/// <summary>
		/// Created by showPageModal; the selection handler uses it to ask the dialog to recheck the
		/// OK state.
		/// </summary>
		private com.renvonix.ui.StandardDialog dialog;
		private com.ms.wfc.ui.Form owner;
		private com.ms.wfc.ui.ImageList imageList = new com.ms.wfc.ui.ImageList();
		/// <summary>
		/// Index of the placeholder image, set in the constructor before any application icon is
		/// added to the list.
		/// </summary>
		private int ICON_NOT_FOUND = 0;
		private com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
		private com.renvonix.ui.FlatLabel instructLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatLabel fileNameLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatLabel otherLabel = new com.renvonix.ui.FlatLabel();
		private com.renvonix.ui.FlatTreeView appList = new com.renvonix.ui.FlatTreeView();
		private com.renvonix.ui.FlatButton otherButton = new com.renvonix.ui.FlatButton();

		public OpenWithPage(com.ms.wfc.ui.Form owner, string fileName)
		{
			setLocalizationMode(2);
			initForm();
			setHelpID("Open_With");
			this.owner = owner;
			// Must run after initForm, which sets this label's text to empty; reversing the two
			// calls would blank the file name.
			fileNameLabel.setText(fileName);
			// The placeholder is added first so its index is ready for every application whose
			// icon cannot be extracted.
			ICON_NOT_FOUND = imageList.addImage(com.renvonix.executive.locale.LImage.getLocalizedImage("ICON_NOT_AVAILABLE"));
			// First pass: extract each application's icon and record its image index.
			com.fenvovio.jgl.Sequence applications = getRegisteredApplications();
			com.fenvovio.jgl.ForwardIterator it = applications.start();
			while (!it.atEnd())
			{
				OpenWithPage.AppInfo appInfo = (OpenWithPage.AppInfo)it.get();
				com.ms.wfc.ui.Icon icon = getApplicationIcon(appInfo);
				appInfo.imageIndex = icon != null ? imageList.addImage(icon) : ICON_NOT_FOUND;
				it.advance();
			}
			// The image list is attached only after every icon has been added to it.
			appList.setImageList(imageList);
			// Second pass: choose each display name in the order version-resource FileDescription,
			// then the registry FriendlyAppName or FriendlyCache, then the raw path, and add the
			// node.
			com.fenvovio.jgl.ForwardIterator iterApp = applications.start();
			while (!iterApp.atEnd())
			{
				OpenWithPage.AppInfo appInfo = (OpenWithPage.AppInfo)iterApp.get();
				string desc = getApplicationDescription(appInfo.appPath);
				if (desc != null)
				{
					appInfo.appFriendlyName = desc;
				}
				if (appInfo.appFriendlyName == null)
				{
					appInfo.appFriendlyName = appInfo.appPath;
				}
				OpenWithPage.AppTreeNode node = new OpenWithPage.AppTreeNode(appInfo);
				appList.addNode(node);
				iterApp.advance();
			}
			// Sorting was switched on in initForm while the nodes above were added; it is turned
			// off only afterwards.
			appList.setSorted(false);
			setLayout(0);
		}

		/// <summary>
		/// True exactly when the tree has a selected node; the dialog argument is not used.
		/// </summary>
		public virtual /* boolean */ bool canEnableOk(com.renvonix.ui.StandardDialog dialog)
		{
			com.ms.wfc.ui.TreeNode newNode = appList.getSelectedNode();
			/* boolean */
			return (newNode != null ? 1 : 0) != 0;
		}

		public virtual void processCancel(com.renvonix.ui.StandardDialog dialog)
		{
		}

		public virtual /* boolean */ bool processOk(com.renvonix.ui.StandardDialog dialog)
		{
			// Every node this page adds is an AppTreeNode, so the cast holds; it expects a
			// selection, which canEnableOk requires.
			OpenWithPage.AppTreeNode selectedNode = (OpenWithPage.AppTreeNode)appList.getSelectedNode();
			application = selectedNode.appInfo.appPath;
			/* boolean */
			return true;
		}

		public virtual string getSelectedApplication()
		{
			return application;
		}

		public virtual /* int */ int showPageModal(com.renvonix.ui.DialogResultHandler handler)
		{
			// This page is passed as both the page and the dialog observer, so the dialog calls
			// back into canEnableOk, processOk and processCancel.
			dialog = new com.renvonix.ui.StandardDialog(owner, this, this, 0x43);
			/* int */
			return dialog.showDialog(owner, handler);
		}

		/// <summary>
		/// Reads the FileDescription string from the executable's version resource: it gets the
		/// resource size, copies the resource into global memory, looks up the first language and
		/// code page pair, then queries the description under that pair. Returns null when the file
		/// has no version data or either query fails.
		/// </summary>
		private string getApplicationDescription(string appPath)
		{
			java.lang.StringBuffer filename = new java.lang.StringBuffer(appPath);
			java.lang.StringBuffer file = filename;
			/* int */
			int dwLen = GetFileVersionInfoSize(file, new /* int[]{} */ int[] {
				0
			});
			/* int */
			int pData = com.ms.dll.DllLib.allocHGlobal(dwLen);
			/* int */
			int test1 = GetFileVersionInfo(filename, 0, dwLen, pData);
			string result;
			// GetFileVersionInfo returns nonzero on success; when the size call found no version
			// resource, this fails and the method returns null.
			if (test1 != 0)
			{
				/* int */
				int lptr = com.ms.dll.DllLib.allocHGlobal(4);
				/* int[]{} */ int[] lptr2 = new /* int[]{} */ int[] {
					lptr
				};
				/* int */
				int len1 = com.ms.dll.DllLib.allocHGlobal(4);
				/* int[]{} */ int[] len2 = new /* int[]{} */ int[] {
					len1
				};
				/* int */
				int test2 = VerQueryValue(pData, new java.lang.StringBuffer("\\VarFileInfo\\Translation"), lptr2, len2);
				// The Translation entry points at the language and code page pairs; failure means
				// no string table can be addressed.
				if (test2 == 0)
				{
					result = null;
					return result;
				}
				/* short */
				short h1 = com.ms.dll.DllLib.read2(lptr2[0], 0);
				/* short */
				short h2 = com.ms.dll.DllLib.read2(lptr2[0], 2);
				// Each value becomes lowercase hex left-padded to four digits; for example
				// language 0x0409 and code page 0x04B0 give "0409" and "04b0", so the query path
				// is \StringFileInfo\040904b0\FileDescription.
				string s1 = Convert.ToString((int)h1, 16);
				System.Text.StringBuilder right1 = new System.Text.StringBuilder(4);
				for (/* int */ int i = 0; i < 4 - s1.Length; i++)
				{
					right1.Append("0");
				}
				right1.Append(s1);
				string s2 = Convert.ToString((int)h2, 16);
				System.Text.StringBuilder right2 = new System.Text.StringBuilder(4);
				for (/* int */ int i = 0; i < 4 - s2.Length; i++)
				{
					right2.Append("0");
				}
				right2.Append(s2);
				/* int */
				int lptr1 = com.ms.dll.DllLib.allocHGlobal(4);
				/* int[]{} */ int[] lptr1b = new /* int[]{} */ int[] {
					lptr1
				};
				/* int */
				int len1b = com.ms.dll.DllLib.allocHGlobal(4);
				/* int[]{} */ int[] len1c = new /* int[]{} */ int[] {
					len1b
				};
				/* int */
				int test3 = VerQueryValue(pData, new java.lang.StringBuffer("\\StringFileInfo\\" + right1 + right2 + "\\FileDescription"), lptr1b, len1c);
				// No FileDescription exists under that language and code page, so the caller falls
				// back to another name.
				if (test3 == 0)
				{
					result = null;
					return result;
				}
				/* String */
				string desc1 = com.ms.dll.DllLib.ptrToString(lptr1b[0]);
				com.ms.dll.DllLib.freeHGlobal(len1b);
				com.ms.dll.DllLib.freeHGlobal(lptr1);
				com.ms.dll.DllLib.freeHGlobal(len1);
				com.ms.dll.DllLib.freeHGlobal(lptr);
				com.ms.dll.DllLib.freeHGlobal(pData);
				result = desc1;
				return result;
			}
			result = null;
			return result;
		}

		/// <summary>
		/// Extracts the first icon (index 0, one icon) from the executable and stores its native
		/// handle in appInfo.iconHandle so dispose can destroy it later. Returns null when
		/// extraction reports no icons or the handle is 0, and the caller then uses the placeholder
		/// image.
		/// </summary>
		private com.ms.wfc.ui.Icon getApplicationIcon(OpenWithPage.AppInfo appInfo)
		{
			/* int */
			int iconCount = 1;
			/* int[]{} */ int[] large = new /* int[]{} */ int[] {
				0
			};
			/* int[]{} */ int[] small = new /* int[]{} */ int[] {
				0
			};
			com.ms.wfc.ui.Icon result;
			if (ExtractIconEx(appInfo.appPath, 0, small, large, iconCount) != 0)
			{
				appInfo.iconHandle = large[0];
				if (appInfo.iconHandle != 0)
				{
					result = new com.ms.wfc.ui.Icon(appInfo.iconHandle);
					return result;
				}
			}
			result = null;
			return result;
		}

		/// <summary>
		/// Returns the shell\edit\command subkey, or null when shell or edit is missing. It also
		/// fills a missing display name from shell's FriendlyCache value.
		/// </summary>
		private com.ms.wfc.app.RegistryKey getEditCommandKey(com.ms.wfc.app.RegistryKey appKey, OpenWithPage.AppInfo appInfo)
		{
			com.ms.wfc.app.RegistryKey shellKey = appKey.getSubKey("shell", true);
			com.ms.wfc.app.RegistryKey result;
			if (shellKey == null)
			{
				result = null;
				return result;
			}
			// Only fills the name when FriendlyAppName was absent, so that registry name takes
			// precedence.
			if (appInfo.appFriendlyName == null)
			{
				string friendlyName = (string)shellKey.getValue("FriendlyCache");
				if (friendlyName != null)
				{
					appInfo.appFriendlyName = friendlyName;
				}
			}
			com.ms.wfc.app.RegistryKey editKey = shellKey.getSubKey("edit", true);
			if (editKey == null)
			{
				result = null;
				return result;
			}
			result = editKey.getSubKey("command", true);
			return result;
		}

		/// <summary>
		/// Same as getEditCommandKey, but for the shell\open\command subkey;
		/// getRegisteredApplications tries this one first.
		/// </summary>
		private com.ms.wfc.app.RegistryKey getOpenCommandKey(com.ms.wfc.app.RegistryKey appKey, OpenWithPage.AppInfo appInfo)
		{
			com.ms.wfc.app.RegistryKey shellKey = appKey.getSubKey("shell", true);
			com.ms.wfc.app.RegistryKey result;
			if (shellKey == null)
			{
				result = null;
				return result;
			}
			if (appInfo.appFriendlyName == null)
			{
				string friendlyName = (string)shellKey.getValue("FriendlyCache");
				if (friendlyName != null)
				{
					appInfo.appFriendlyName = friendlyName;
				}
			}
			com.ms.wfc.app.RegistryKey openKey = shellKey.getSubKey("open", true);
			if (openKey == null)
			{
				result = null;
				return result;
			}
			result = openKey.getSubKey("command", true);
			return result;
		}

		/// <summary>
		/// Builds one AppInfo per subkey of Applications whose open or edit command contains an
		/// executable path. Subkeys without either command, or whose command has no ".exe" or
		/// ".EXE", are skipped.
		/// </summary>
		private com.fenvovio.jgl.Sequence getRegisteredApplications()
		{
			com.fenvovio.jgl.SList applications = new com.fenvovio.jgl.SList();
			com.ms.wfc.app.RegistryKey applicationsKey = com.ms.wfc.app.Registry.CLASSES_ROOT.getSubKey("Applications", true);
			string[] names = applicationsKey.getSubKeyNames();
			for (/* int */ int i = 0; i < names.Length; i++)
			{
				OpenWithPage.AppInfo appInfo = new OpenWithPage.AppInfo();
				com.ms.wfc.app.RegistryKey appKey = applicationsKey.getSubKey(names[i], true);
				string friendlyName = (string)appKey.getValue("FriendlyAppName");
				if (friendlyName != null)
				{
					appInfo.appFriendlyName = friendlyName;
				}
				// Stays null when neither an open nor an edit command exists, and the entry is
				// then dropped.
				string command = null;
				com.ms.wfc.app.RegistryKey openCommandKey = getOpenCommandKey(appKey, appInfo);
				if (openCommandKey == null)
				{
					com.ms.wfc.app.RegistryKey editCommandKey = getEditCommandKey(appKey, appInfo);
					if (editCommandKey != null)
					{
						command = (string)editCommandKey.getValue("");
					}
				}
				else
				{
					command = (string)openCommandKey.getValue("");
				}
				if (command != null)
				{
					// Example: for the command "C:\Tools\tool.exe" "%1" with a leading quote,
					// ".exe" is found, position moves past it, startIndex becomes 1, and the path
					// becomes C:\Tools\tool.exe.
					string desiredExt = ".exe";
					/* int */
					int position = command.IndexOf(desiredExt);
					if (position == -1)
					{
						position = command.IndexOf(".EXE");
					}
					if (position == -1)
					{
						// A command with no recognisable executable is left out of the list.
						continue;
					}
					// Moving past the extension keeps ".exe" inside the extracted path.
					position += desiredExt.Length;
					/* int */
					int test = command.IndexOf("\"");
					/* int */
					int startIndex = test != 0 ? 0 : 1;
					appInfo.appPath = command.Substring(startIndex, (position) - (startIndex));
					// Environment references such as %SystemRoot% in the path are expanded into a
					// MAX_PATH-sized buffer, and the result replaces the path.
					java.lang.StringBuffer buffer = new java.lang.StringBuffer(MAX_PATH);
					ExpandEnvironmentStrings(appInfo.appPath, buffer, MAX_PATH);
					appInfo.appPath = buffer.ToString();
					applications.@add(appInfo);
				}
			}
			return applications;
		}

		private void onAppList_afterSelect(object sender, com.ms.wfc.ui.TreeViewEvent e)
		{
			// Asks the dialog to recheck whether OK can be enabled after each selection change.
			dialog.checkOk();
		}

		private void onOtherButton_click(object sender, com.ms.wfc.core.Event e)
		{
			com.ms.wfc.ui.OpenFileDialog fileDlg = new com.ms.wfc.ui.OpenFileDialog();
			fileDlg.setFilter("Executable Files (*.exe)|*.exe");
			if (fileDlg.showDialog() == com.ms.wfc.ui.DialogResult.OK)
			{
				OpenWithPage.AppInfo appInfo = new OpenWithPage.AppInfo();
				appInfo.appPath = fileDlg.getFileName();
				// The version-resource description is preferred; a null or empty one falls back to
				// the bare file name.
				appInfo.appFriendlyName = getApplicationDescription(appInfo.appPath);
				if (appInfo.appFriendlyName == null || appInfo.appFriendlyName.Length == 0)
				{
					appInfo.appFriendlyName = com.ms.wfc.io.File.getName(appInfo.appPath);
				}
				com.ms.wfc.ui.Icon icon = getApplicationIcon(appInfo);
				appInfo.imageIndex = icon != null ? imageList.addImage(icon) : ICON_NOT_FOUND;
				OpenWithPage.AppTreeNode node = new OpenWithPage.AppTreeNode(appInfo);
				appList.addNode(node);
				// The new node is selected and scrolled into view so it becomes the current
				// choice.
				appList.setSelectedNode(node);
				node.ensureVisible();
			}
		}

		/// <summary>
		/// The public static methods from here on wrap the native imports; the ones taking a
		/// StringBuffer convert it with JavaStructMarshalHelper before the call.
		/// </summary>
		public static /* int */ int ExpandEnvironmentStrings(/* String */ string lpSrc, java.lang.StringBuffer lpDst, /* int */ int nSize)
		{
			/* int */
			return ExpandEnvironmentStringsNative(lpSrc, com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemStringBuilder(lpDst), nSize);
		}

		public static /* int */ int ExtractIconEx(/* String */ string lpszFile, /* int */ int nIconIndex, [In] [Out] /* int[]{} */ int[] phiconLarge, [In] [Out] /* int[]{} */ int[] phiconSmall, /* int */ int nIcons)
		{
			/* int */
			return ExtractIconExNative(lpszFile, nIconIndex, phiconLarge, phiconSmall, nIcons);
		}

		public static /* int */ int GetFileVersionInfoSize(java.lang.StringBuffer filename, [In] [Out] /* int[]{} */ int[] blah)
		{
			/* int */
			return GetFileVersionInfoSizeNative(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemStringBuilder(filename), blah);
		}

		public static /* int */ int GetFileVersionInfo(java.lang.StringBuffer filename, /* int */ int ignored, /* int */ int bufferSize, /* int */ int data)
		{
			/* int */
			return GetFileVersionInfoNative(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemStringBuilder(filename), ignored, bufferSize, data);
		}

		public static /* int */ int VerQueryValue(/* int */ int data, java.lang.StringBuffer value, [In] [Out] /* int[]{} */ int[] buffer, [In] [Out] /* int[]{} */ int[] length)
		{
			/* int */
			return VerQueryValueNative(data, com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemStringBuilder(value), buffer, length);
		}

		/// <summary>
		/// Destroys the native icon handle kept in each node's AppInfo, including nodes added
		/// through the Other button, then disposes the component container.
		/// </summary>
		public override void dispose()
		{
			base.dispose();
			foreach (OpenWithPage.AppTreeNode node in appList.getNodes())
			{
				DestroyIcon(node.appInfo.iconHandle);
			}
			components.dispose();
		}

		/// <summary>
		/// Lays out the controls at fixed pixel positions and sets their localized text. The file
		/// name label is left empty here for the constructor to fill.
		/// </summary>
		private void initForm()
		{
			this.setSize(new com.ms.wfc.ui.Point(255, 223));
			this.setText(com.renvonix.executive.locale.LString.getLocalizedString("Open_With"));
			instructLabel.setControlID("instructLabel");
			instructLabel.setLocation(new com.ms.wfc.ui.Point(4, 0));
			instructLabel.setSize(new com.ms.wfc.ui.Point(252, 16));
			instructLabel.setTabIndex(0);
			instructLabel.setTabStop(false);
			instructLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_OPEN_WITH_INSTRUCTIONS"));
			fileNameLabel.setControlID("fileNameLabel");
			fileNameLabel.setLocation(new com.ms.wfc.ui.Point(4, 20));
			fileNameLabel.setSize(new com.ms.wfc.ui.Point(252, 16));
			fileNameLabel.setTabIndex(1);
			fileNameLabel.setTabStop(false);
			// Overwritten by the constructor right after initForm returns.
			fileNameLabel.setText("");
			otherLabel.setControlID("otherLabel");
			otherLabel.setLocation(new com.ms.wfc.ui.Point(4, 184));
			otherLabel.setSize(new com.ms.wfc.ui.Point(168, 40));
			otherLabel.setTabIndex(2);
			otherLabel.setTabStop(false);
			otherLabel.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_OPEN_WITH_OTHER_LABEL"));
			appList.setControlID("appList");
			appList.setLocation(new com.ms.wfc.ui.Point(4, 36));
			appList.setSize(new com.ms.wfc.ui.Point(248, 144));
			appList.setTabIndex(4);
			appList.setText("treeView1");
			appList.setHideSelection(false);
			appList.setIndent(15);
			// Sorting is on while the constructor adds nodes and is turned off there afterwards.
			appList.setSorted(true);
			appList.addOnAfterSelect(new com.ms.wfc.ui.TreeViewEventHandler(onAppList_afterSelect));
			otherButton.setControlID("otherButton");
			otherButton.setLocation(new com.ms.wfc.ui.Point(176, 192));
			otherButton.setSize(new com.ms.wfc.ui.Point(75, 23));
			otherButton.setTabIndex(3);
			otherButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_OPEN_WITH_OTHER_BUTTON"));
			otherButton.addOnClick(new com.ms.wfc.core.EventHandler(onOtherButton_click));
			setNewControls(new com.ms.wfc.ui.Control[] {
				appList,
				otherButton,
				otherLabel,
				fileNameLabel,
				instructLabel
			});
		}
	}
}
