/*
 * Runs an add-on implemented as a native DLL, which is loaded with LoadLibrary and driven through
 * exported cdecl functions. doLoad resolves the required AddOnLoad, AddOnInvoke and AddOnUnload
 * exports. It then calls AddOnLoad with the parent window handle, a COM pointer to the automation
 * hook and an unmanaged copy of the license key. After that it fetches an optional IRenvonixAddOn
 * interface and builds a menu tree from it. load performs this only for add-ons configured to load
 * at "Startup", while invoke loads on demand before calling AddOnInvoke. A nonzero module handle
 * marks the add-on as loaded, and doUnload zeroes the handle and every stored export address. The
 * import and export file exports are optional, and calls that need them do nothing when they are
 * absent.
 */
namespace com.renvonix.addon.client
{
    using System;
    using System.Runtime.InteropServices;
    using com.renvonix.automation;
    using com.renvonix.client;
    using com.renvonix.engineering;
    using com.renvonix.executive.license;
    using com.renvonix.utils;
    using com.renvonix.net.collaboration;
    using com.ms.dll;
    using com.ms.win32;
    using com.ms.wfc.ui;

    public partial class DllAddOn : AddOn
    {
        /// <summary>
        /// Signature of the DLL's AddOnLoad export: window handle, automation hook pointer and
        /// license key pointer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void AddOnLoadInvoker(System.IntPtr hwnd, System.IntPtr pAutomationHook, System.IntPtr pLicenseKey);

        /// <summary>
        /// Signature of AddOnInvoke. Both trailing integers are always passed as 0.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void AddOnInvokeInvoker(System.IntPtr hwnd, System.IntPtr pAutomationHook, System.String sessionName, System.Boolean isLicensed, System.Int32 reserved1, System.Int32 reserved2);

        /// <summary>
        /// Signature of AddOnUnload. The DLL can set cancel to true through the reference to refuse
        /// the unload.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void AddOnUnloadInvoker(System.IntPtr hwnd, System.Boolean forceUnload, ref System.Boolean cancel, System.Int32 reserved1, System.Int32 reserved2);

        /// <summary>
        /// Signature of the optional GetAddOnInterface export, which returns the COM object that
        /// supplies the menu data.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate com.ms.com.IUnknown GetAddOnInterfaceInvoker();

        /// <summary>
        /// Signatures of the optional file import and export exports. Paths and descriptions are
        /// marshalled as wide strings.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void AddOnImportFileInvoker([MarshalAs(UnmanagedType.LPWStr)] System.String strFilePath, [MarshalAs(UnmanagedType.LPWStr)] System.String strFileDescription, System.String sessionName, System.Int32 reserved1, System.Int32 reserved2);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void AddOnExportFileInvoker([MarshalAs(UnmanagedType.LPWStr)] System.String strFilePath, [MarshalAs(UnmanagedType.LPWStr)] System.String strFileDescription, System.String sessionName, System.Int32 reserved1, System.Int32 reserved2);

        /// <summary>
        /// Export names looked up with GetProcAddress in doLoad.
        /// </summary>
        private static System.String ADDON_LOAD_FUNCTION = "AddOnLoad";

        private static System.String ADDON_INVOKE_FUNCTION = "AddOnInvoke";

        private static System.String ADDON_UNLOAD_FUNCTION = "AddOnUnload";

        private static System.String ADDON_GETADDONINTERFACE_FUNCTION = "GetAddOnInterface";

        private static System.String ADDON_IMPORTFILE_FUNCTION = "AddOnImportFile";

        private static System.String ADDON_EXPORTFILE_FUNCTION = "AddOnExportFile";

        /// <summary>
        /// Looked up once in the constructor. It is passed to AddOnInvoke and, for add-ons the
        /// context recognises, to the add-on interface.
        /// </summary>
        private readonly System.Boolean isLicensed;

        /// <summary>
        /// Gates whether doLoad passes the licensing state to the add-on interface.
        /// </summary>
        private readonly System.Boolean isAddonAvailable;

        /// <summary>
        /// Nonzero while the DLL is loaded. getLoaded is based only on this handle.
        /// </summary>
        private System.Int32 moduleHandle;

        /// <summary>
        /// Export addresses are zero until resolved. They are stored as 32-bit integers and wrapped
        /// in IntPtr at each call.
        /// </summary>
        private System.Int32 loadFunctionPointer;

        private System.Int32 invokeFunctionPointer;

        private System.Int32 unloadFunctionPointer;

        private System.Int32 getAddonInterfaceFunctionPointer;

        private System.Int32 fileImportFunctionPointer;

        private System.Int32 fileExportFunctionPointer;

        private RenvonixAddOn.IRenvonixAddOn addOnInterface;

        /// <summary>
        /// Root of the menu tree built by getMenusFromAddOn. doUnload does not clear it.
        /// </summary>
        private AddOn.AddOnMenuInfo menuInfo;

        public DllAddOn(AddOnConfiguration configuration) : base(configuration)
        {
            this.menuInfo = null;
            // Licensing is evaluated only here, so later changes in the add-on context are not
            // seen by this instance.
            this.isLicensed = com.renvonix.client.ClientContext.getSingleton().getAddOnContext().isAddOnLicensed(configuration.identifier);
            this.isAddonAvailable = com.renvonix.client.ClientContext.getSingleton().getAddOnContext().isRenvonixAddon(configuration.identifier);
        }

        public override void load(Control parent)
        {
            if (this.getLoaded())
            {
                return;
            }

            // A null loadedWhen means nothing is loaded now. Only "Startup", in any letter case,
            // loads here, and any other value waits for invoke.
            if (this.configuration.loadedWhen == null)
            {
                return;
            }

            if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(this.configuration.loadedWhen, "Startup"))
            {
                int pAutomationHook = this.getAutomationHook();
                this.doLoad(parent, pAutomationHook);
            }
        }

        public override RenvonixAddOn.IRenvonixAddOn GetAddOnInterface()
        {
            return this.addOnInterface;
        }


        public override void invoke(Control parent, IEngineeringSession session)
        {
            // The hook pointer is fetched on every invoke, even when the DLL is already loaded,
            // because doInvoke passes it to AddOnInvoke.
            int pAutomationHook = this.getAutomationHook();
            if (!this.getLoaded())
            {
                this.doLoad(parent, pAutomationHook);
            }

            this.doInvoke(parent, pAutomationHook, session);
        }

        public override System.Boolean unload(Control parent, System.Boolean force)
        {
            System.Boolean result = true;
            if (this.getLoaded())
            {
                // doWarnUnload returns the cancel flag the DLL set. The library is freed when
                // force is true or the DLL left cancel false. Otherwise it stays loaded and false
                // is returned. A DLL that is not loaded counts as a successful unload.
                System.Boolean noProblem = this.doWarnUnload(parent, force);
                if (force || !noProblem)
                {
                    this.doUnload();
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }

        public virtual bool getLoaded()
        {
            return this.moduleHandle != 0;
        }

        public virtual AddOn.AddOnMenuInfo getMenuInfo()
        {
            return this.menuInfo;
        }


        public virtual System.Boolean isExportFileAddOn()
        {
            // The add-on counts as an export add-on when its configuration maps at least one
            // export extension. The import check below works the same way.
            return this.configuration.exportExtensionsMap.size() > 0;
        }


        public virtual System.Boolean isImportFileAddOn()
        {
            return this.configuration.importExtensionsMap.size() > 0;
        }

        public virtual com.fenvovio.jgl.HashMap getExportFileTypes()
        {
            return this.configuration.exportExtensionsMap;
        }

        public virtual System.String getExportFileFilterString(System.String strFileType)
        {
            // The lookup key is the lower-cased file type. A type with no description gives an
            // empty string.
            System.Object returnObject = this.configuration.exportFileDescriptionsMap.get(com.ms.vjsharp.lang.StringImpl.toLowerCase(strFileType));
            System.String filterString = (System.String) returnObject;
            return (filterString != null) ? filterString : System.String.Empty;
        }


        public virtual com.fenvovio.jgl.HashMap getImportFileTypes()
        {
            return this.configuration.importExtensionsMap;
        }

        public virtual System.String getImportFileFilterString()
        {
            // A null or empty import description is returned as an empty string.
            return (this.configuration.strImportFileDescriptions != null && this.configuration.strImportFileDescriptions.Length > 0) ? this.configuration.strImportFileDescriptions : System.String.Empty;
        }

        public virtual void doFileExport(System.String strFilePath, System.String strFileDescription, IEngineeringSession session)
        {
            // A null session passes a null session name. If the DLL has no AddOnExportFile export,
            // the call does nothing.
            System.String sessionName = null;
            if (session != null)
            {
                sessionName = session.getIdentifier().ToString();
            }

            if (this.fileExportFunctionPointer != 0)
            {
                System.Object o = (AddOnExportFileInvoker) Marshal.GetDelegateForFunctionPointer(new System.IntPtr(this.fileExportFunctionPointer), typeof(AddOnExportFileInvoker));
                AddOnExportFileInvoker invoker = (AddOnExportFileInvoker) o;
                invoker.Invoke(strFilePath, strFileDescription, sessionName, 0, 0);
            }
        }

        public virtual void doFileImport(System.String strFilePath, System.String strFileDescription, IEngineeringSession session)
        {
            // Same pattern as doFileExport, but through the AddOnImportFile export.
            System.String sessionName = null;
            if (session != null)
            {
                sessionName = session.getIdentifier().ToString();
            }

            if (this.fileImportFunctionPointer != 0)
            {
                System.Object o = (AddOnImportFileInvoker) Marshal.GetDelegateForFunctionPointer(new System.IntPtr(this.fileImportFunctionPointer), typeof(AddOnImportFileInvoker));
                AddOnImportFileInvoker invoker = (AddOnImportFileInvoker) o;
                invoker.Invoke(strFilePath, strFileDescription, sessionName, 0, 0);
            }
        }

        /// <summary>
        /// Load, invoke and unload entry points are required; if any is missing the library is freed
        /// and a Win32Exception is thrown.
        /// </summary>
        public virtual void doLoad(Control parent, System.Int32 pAutomationHook)
        {
            // If LoadLibrary fails, moduleHandle stays zero, so getLoaded still reports the add-on
            // as unloaded after the throw.
            this.moduleHandle = Kernel32.LoadLibrary(this.configuration.location);
            if (this.moduleHandle == 0)
            {
                System.Int32 lastError = Kernel32.GetLastError();
                throw new Win32Exception(lastError);
            }


            this.loadFunctionPointer = Kernel32.GetProcAddress(this.moduleHandle, DllAddOn.ADDON_LOAD_FUNCTION);
            if (this.loadFunctionPointer == 0)
            {
                // The error code is read before doUnload, so the FreeLibrary call inside doUnload
                // cannot replace it.
                System.Int32 lastError = Kernel32.GetLastError();
                this.doUnload();
                throw new Win32Exception(lastError);
            }


            this.invokeFunctionPointer = Kernel32.GetProcAddress(this.moduleHandle, DllAddOn.ADDON_INVOKE_FUNCTION);
            if (this.invokeFunctionPointer == 0)
            {
                System.Int32 lastError = Kernel32.GetLastError();
                this.doUnload();
                throw new Win32Exception(lastError);
            }


            this.unloadFunctionPointer = Kernel32.GetProcAddress(this.moduleHandle, DllAddOn.ADDON_UNLOAD_FUNCTION);
            if (this.unloadFunctionPointer == 0)
            {
                System.Int32 lastError = Kernel32.GetLastError();
                this.doUnload();
                throw new Win32Exception(lastError);
            }


            // The handle is zero when there is no parent or its window has not been created yet.
            // The same rule applies in doInvoke.
            System.Int32 hwnd = 0;
            if (parent != null && parent.getHandleCreated())
            {
                hwnd = parent.getHandle();
            }

            // Zero when no license key exists. Otherwise it is an unmanaged copy that the finally
            // block frees, so it is valid only while doLoad runs.
            System.Int32 ptrLicenseKey = this.getLicenseKeyPointer();
            try
            {
                // Both file exports are optional. A zero address here makes doFileImport and
                // doFileExport do nothing.
                this.fileImportFunctionPointer = Kernel32.GetProcAddress(this.moduleHandle, DllAddOn.ADDON_IMPORTFILE_FUNCTION);
                this.fileExportFunctionPointer = Kernel32.GetProcAddress(this.moduleHandle, DllAddOn.ADDON_EXPORTFILE_FUNCTION);

                System.Object o = (AddOnLoadInvoker) Marshal.GetDelegateForFunctionPointer(new System.IntPtr(this.loadFunctionPointer), typeof(AddOnLoadInvoker));
                AddOnLoadInvoker invoker = (AddOnLoadInvoker) o;
                invoker.Invoke(new System.IntPtr(hwnd), new System.IntPtr(pAutomationHook), new System.IntPtr(ptrLicenseKey));

                // The interface export is looked up only after AddOnLoad has returned. If it is
                // absent, addOnInterface and menuInfo are left untouched.
                this.getAddonInterfaceFunctionPointer = Kernel32.GetProcAddress(this.moduleHandle, DllAddOn.ADDON_GETADDONINTERFACE_FUNCTION);
                if (this.getAddonInterfaceFunctionPointer != 0)
                {
                    System.Object o2 = (GetAddOnInterfaceInvoker) Marshal.GetDelegateForFunctionPointer(new System.IntPtr(this.getAddonInterfaceFunctionPointer), typeof(GetAddOnInterfaceInvoker));
                    GetAddOnInterfaceInvoker addOnI = (GetAddOnInterfaceInvoker) o2;
                    this.addOnInterface = (RenvonixAddOn.IRenvonixAddOn) addOnI.Invoke();
                    // Only add-ons the context recognises are told their licensing state through
                    // the interface.
                    if (isAddonAvailable && this.addOnInterface != null)
                    {
                        this.addOnInterface.setIsAddOnLicensed(this.isLicensed);
                    }

                    if (this.addOnInterface != null)
                    {
                        this.getMenusFromAddOn();
                    }
                }
            }
            finally
            {
                if (ptrLicenseKey != 0)
                {
                    DllLib.freeHGlobal(ptrLicenseKey);
                }
            }

        }

        /// <summary>
        /// Sets menuInfo to null when the root menu id is 0 or the root has no text. Otherwise it
        /// builds the whole tree from the root.
        /// </summary>
        public virtual void getMenusFromAddOn()
        {
            DllAddOn @this;

            @this = this;
            if (this.addOnInterface != null)
            {
                int rootMenuID = this.addOnInterface.RootMenuItem;
                this.menuInfo = (rootMenuID != 0 && this.addOnInterface.MenuItemText(rootMenuID) != null) ? @this.getMenuInfo(rootMenuID) : null;
            }
        }

        /// <summary>
        /// Recursively builds a menu node and its children from the add-on interface. It returns
        /// null when there is no interface or the item has no text. Every node is created in the
        /// enabled state.
        /// </summary>
        private AddOn.AddOnMenuInfo getMenuInfo(int menuID)
        {
            DllAddOn @this;
            System.String menuText;
            RenvonixAddOn.ADDONMenuStates menuState;
            System.String menuToolTip;
            com.fenvovio.jgl.Array holder;
            System.Array subMenus;
            int subMenusLowerBound;
            int subMenusUpperBound;
            int subMenusCount;
            int[] subMenu;
            int count, i;
            AddOn.AddOnMenuInfo addOnMenuInfo;

            @this = this;
            if (this.addOnInterface != null)
            {
                menuText = this.addOnInterface.MenuItemText(menuID);
                if (menuText != null && com.ms.vjsharp.lang.StringImpl.trim(menuText) != null)
                {
                    menuState = RenvonixAddOn.ADDONMenuStates.ADDON_MENUSTATE_MENUENABLED;
                    menuToolTip = this.addOnInterface.MenuItemToolTip(menuID);
                    holder = null;
                    subMenus = this.addOnInterface.SubMenuItems(menuID);
                    // The COM array of child ids may not start at index 0, so it is copied into a
                    // zero-based int array before indexing. For example, bounds 1..3 give a count
                    // of 3, copied to indices 0..2.
                    if (subMenus != null && subMenus.Length > 0)
                    {
                        subMenusLowerBound = subMenus.GetLowerBound(0);
                        subMenusUpperBound = subMenus.GetUpperBound(0);
                        if (subMenusUpperBound >= subMenusLowerBound)
                        {
                            subMenusCount = subMenusUpperBound - subMenusLowerBound + 1;
                            System.Type arr;
                            System.Array arrayInstance;
                            arr = java.lang.Class.ToType(java.lang.Integer.TYPE);
                            int[] rankLengths = new int[1];
                            rankLengths[0] = subMenusCount;
                            int[] loBounds = new int[1];
                            loBounds[0] = 0;
                            arrayInstance = System.Array.CreateInstance(arr, rankLengths, loBounds);
                            subMenus.CopyTo(arrayInstance, 0);
                            subMenu = (int[]) arrayInstance;
                            holder = new com.fenvovio.jgl.Array();
                            count = subMenus.Length;
                            for (i = 0; i < count; i++)
                            {
                                // A child without text yields null, and that null is still added
                                // to holder.
                                addOnMenuInfo = @this.getMenuInfo(subMenu[i]);
                                holder.add(addOnMenuInfo);
                            }
                        }
                    }

                    // holder stays null when the item has no submenus.
                    return new AddOnMenuInfo(this, menuID, menuText, (int) menuState, menuToolTip, holder);
                }
            }

            return null;
        }

        /// <summary>
        /// Calls AddOnInvoke with the window handle, the hook pointer, the session identifier as a
        /// string (or null) and the licensing flag. It relies on invokeFunctionPointer having been
        /// resolved by doLoad, which invoke ensures.
        /// </summary>
        public virtual void doInvoke(Control parent, System.Int32 pAutomationHook, IEngineeringSession session)
        {
            System.Int32 hwnd = 0;
            if (parent != null && parent.getHandleCreated())
            {
                hwnd = parent.getHandle();
            }

            System.String sessionName = null;
            if (session != null)
            {
                sessionName = session.getIdentifier().ToString();
            }

            System.Object o = (AddOnInvokeInvoker) Marshal.GetDelegateForFunctionPointer(new System.IntPtr(this.invokeFunctionPointer), typeof(AddOnInvokeInvoker));
            AddOnInvokeInvoker invoker = (AddOnInvokeInvoker) o;
            invoker.Invoke(new System.IntPtr(hwnd), new System.IntPtr(pAutomationHook), sessionName, this.isLicensed, 0, 0);
        }

        /// <summary>
        /// Frees the add-on's DLL. Its entry points and interface go with it, and the cleared
        /// module handle makes getLoaded report it unloaded.
        /// </summary>
        public virtual void doUnload()
        {
            Kernel32.FreeLibrary(this.moduleHandle);
            this.moduleHandle = 0;
            this.loadFunctionPointer = 0;
            this.invokeFunctionPointer = 0;
            this.unloadFunctionPointer = 0;
            this.getAddonInterfaceFunctionPointer = 0;
            this.fileImportFunctionPointer = 0;
            this.fileExportFunctionPointer = 0;
            // menuInfo is kept, so getMenuInfo can still return the last menu tree after an
            // unload.
            this.addOnInterface = null;
        }

        public virtual System.Boolean doWarnUnload(Control parent, System.Boolean force)
        {
            System.Int32 hwnd = 0;
            if (parent != null && parent.getHandleCreated())
            {
                hwnd = parent.getHandle();
            }


            // cancel starts false, so the unload proceeds unless the DLL sets it to true.
            System.Boolean cancel = false;
            System.Object o = (AddOnUnloadInvoker) Marshal.GetDelegateForFunctionPointer(new System.IntPtr(this.unloadFunctionPointer), typeof(AddOnUnloadInvoker));
            AddOnUnloadInvoker invoker = (AddOnUnloadInvoker) o;
            // The DLL receives a zero window handle together with the force flag.
            invoker.Invoke(new System.IntPtr(0), force, ref cancel, 0, 0);
            return cancel;
        }

        public virtual System.Int32 getAutomationHook()
        {
            System.Object hook = AutomationContext.getSingleton().getHook();
            // Gets a COM interface pointer for the automation hook object, looking up its
            // interface by the name "IAutomationHook". The pointer is returned as a 32-bit
            // integer.
            System.IntPtr ptrHook = Marshal.GetComInterfaceForObject(hook, hook.GetType().GetInterface("IAutomationHook"));
            return ptrHook.ToInt32();
        }

        public virtual System.Int32 getLicenseKeyPointer()
        {
            // Returns zero when LicenseAgent has no key. Otherwise it returns an HGlobal block
            // sized for LICENSE_KEY and holding the key's struct form, which the caller must
            // release with freeHGlobal.
            System.Int32 ptrLicenseKey = 0;
            LicenseKey licenseKey = LicenseAgent.getLicenseKey();
            LICENSE_KEY licenseKeyStruct;
            if (licenseKey != null)
            {
                licenseKeyStruct = licenseKey.toStruct();
                ptrLicenseKey = DllLib.allocHGlobal(DllLib.sizeOf(java.lang.Class.FromType(typeof(LICENSE_KEY))));
                DllLib.copy(licenseKeyStruct, 0, ptrLicenseKey, DllLib.sizeOf(java.lang.Class.FromType(typeof(LICENSE_KEY))));
            }

            return ptrLicenseKey;
        }
    }
}
