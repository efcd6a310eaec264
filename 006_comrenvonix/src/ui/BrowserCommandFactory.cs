/*
 * Builds the commands behind the browser menus. Each static factory method returns a new
 * MenuCommand subclass bound to the browser, form or arguments it was given. The command's execute
 * then works through the ClientShell from that browser's getCommandShell, through help pages and
 * dialogs, or through USER32 window calls. Commands that open, close or pick workspace windows
 * keep the static counter currentWorkspaceOpen up to date under a lock on the
 * BrowserCommandFactory type. The window-cycling and workspace-list commands read that counter
 * back as an index into the shell's workspace browser list. Many execute methods show the wait
 * cursor, wrap any exception with ThrowableWrapper, pass it to ApplicationContext.report and
 * restore the saved cursor in a finally block.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using com.ms.win32;
using com.ms.wfc.ui;
using com.renvonix.BOM.app;
using com.renvonix.BOM.client;
using com.renvonix.addon.ui;
using com.renvonix.admin;
using com.renvonix.app;
using com.renvonix.client;
using com.renvonix.design.app;
using com.renvonix.design.client;
using com.renvonix.drawing.app;
using com.renvonix.engineering;
using com.renvonix.executive;
using com.renvonix.executive.license;
using com.renvonix.net;
using com.renvonix.net.collaboration;
using com.renvonix.publishing;
using com.renvonix.repository;
using com.renvonix.repository.client;
using com.renvonix.repository.ui;
using com.renvonix.utils;
using com.renvonix.executive.locale;
using Throwable = java.lang.Throwable;
using Container = com.fenvovio.jgl.Container;

namespace com.renvonix.ui
{
    public abstract partial class BrowserCommandFactory : MenuCommand
    {
        /// <summary>
        /// Native USER32 entry point behind the public CascadeWindows wrapper. It takes the
        /// marshalable RECTHelper form of the rectangle rather than the RECT object, and both the
        /// rectangle and the child-handle array are marshaled in and back out.
        /// </summary>
        [ DllImport( "USER32", EntryPoint = "CascadeWindows", CharSet = CharSet.Ansi ) ]
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        private static extern short CascadeWindowsNative( int hwndParent, int wHow, [ In ][ Out ] RECT.RECTHelper lpRect, int cKids, [ In ][ Out ] int[] lpKids );

        /// <summary>
        /// Native USER32 entry point behind the public TileWindows wrapper. It has the same
        /// parameter shape and marshaling as CascadeWindowsNative.
        /// </summary>
        [ DllImport( "USER32", EntryPoint = "TileWindows", CharSet = CharSet.Auto ) ]
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        private static extern short TileWindowsNative( int hwndParent, int wHow, [ In ][ Out ] RECT.RECTHelper lpRect, int cKids, [ In ][ Out ] int[] lpKids );

        /// <summary>
        /// Value that CloseAllWindowsCommand writes into currentWorkspaceOpen once every window has
        /// been closed.
        /// </summary>
        private static int NO_WORKSPACES_OPEN;
        /// <summary>
        /// Shared workspace counter and cursor. The open and new commands add one,
        /// CloseWindowCommand takes one away, WorkspaceIsOpenCommand sets it to the chosen index,
        /// and ToggleWorkspacesCommand advances and wraps it to pick the next browser. Every write
        /// shown takes the lock on typeof(BrowserCommandFactory), so a new writer must use that
        /// same lock to avoid lost updates.
        /// </summary>
        private static int currentWorkspaceOpen;
        /// <summary>
        /// Product title, read once when the type is initialised.
        /// WorkspaceIsOpenCommand.getMenuText finds it in a window caption and cuts the caption
        /// before it to get the workspace name for the menu label.
        /// </summary>
        private static readonly String APP_TITLE = StandardBrowser.getProductTitle();

        /// <summary>
        /// Menu command that can also be run with a completion callback. The five New commands
        /// (part, sheet metal, assembly, drawing, BOM) derive from it, and their factory methods
        /// return this type so that callers can reach executeWithCallback.
        /// </summary>
        public abstract class CallbackMenuCommand : MenuCommand
        {
            /// <summary>
            /// Runs the command like execute, but forwards callback to the shell launch method it
            /// calls. Each implementation's plain execute calls this with null.
            /// </summary>
            public abstract void executeWithCallback(UnaryPredicate callback);
		}

        
        /// <summary>
        /// Each factory call creates a new command object. Commands keep the browser they were
        /// created with, so a command must be made for the browser whose menu it belongs to.
        /// </summary>
        public static MenuCommand About(StandardBrowser editorIn)
        {
            return new AboutCommand(editorIn);
        }

        /// <summary>
        /// The returned command lays out all visible, non-minimised top-level browser windows of
        /// this process over the screen area read from SystemParametersInfo.
        /// </summary>
        public static MenuCommand ArrangeWindows(StandardBrowser editorIn)
        {
            return new ArrangeWindowsCommand(editorIn);
        }

        /// <summary>
        /// Managed wrapper around CascadeWindowsNative. It converts the RECT to its marshalable
        /// helper struct, makes the call, and copies the possibly changed struct back into the
        /// caller's RECT. It returns the native result unchanged.
        /// </summary>
        [System.Diagnostics.DebuggerHidden, PInvokeHelperName("CascadeWindows<PInvokeHelper>USER32"), JavaFlags(0x109)]
        public static short CascadeWindows(int hwndParent, int wHow, RECT lpRect, int cKids, [Out, In] int[] lpKids) {
            // A null rectangle is passed to the native call as null; otherwise the RECT's
            // underlying struct is passed.
            RECT.RECTHelper lpRect_ = ((lpRect == null) ? null : ((RECT.RECTHelper) lpRect.getUrtStruct()));
            short rc = CascadeWindowsNative(hwndParent, wHow, lpRect_, cKids, lpKids);
            if (lpRect != null) {
                // The native parameter is In/Out, so the helper struct is copied back to keep the
                // caller's RECT in step with what USER32 wrote.
                lpRect.copyToJavaStruct(lpRect_);
            }
            return rc;
        }
        
        /// <summary>
        /// editorIn is ignored; the cascade command works on windows chosen by USER32 and needs no
        /// browser.
        /// </summary>
        public static MenuCommand CascadeWindows(StandardBrowser editorIn)
        {
            return new CascadeWindowsCommand();
        }

        public static MenuCommand Help(StandardBrowser editorIn)
        {
            return new HelpCommand(editorIn);
        }

        public static MenuCommand Tutorials(StandardBrowser editorIn)
        {
            return new TutorialsCommand(editorIn);
        }

        /// <summary>
        /// editorIn is ignored; the manual command only needs the product directory.
        /// </summary>
        public static MenuCommand productManual(StandardBrowser editorIn)
        {
            return new ProductManualCommand();
        }

        public static MenuCommand DisplayShortcutHelp(StandardBrowser editorIn)
        {
            return new ShortcutHelpCommand(editorIn);
        }

        public static MenuCommand DisplayTutorialsHelp(StandardBrowser editorIn)
        {
            return new TutorialsHelpCommand(editorIn);
        }

        /// <summary>
        /// editorIn is ignored; the store command picks its address from the license key alone.
        /// </summary>
        public static MenuCommand newRenvonixStoreCommand(StandardBrowser editorIn)
        {
            return new StoreCommand();
        }

        public static MenuCommand newCloseAllWindows(StandardBrowser editorIn)
        {
            return new CloseAllWindowsCommand(editorIn);
        }

        public static MenuCommand newCloseWindowCommand(StandardBrowser editorIn)
        {
            return new CloseWindowCommand(editorIn);
        }

        /// <summary>
        /// editorIn is ignored; the forum command picks its address from the license key alone.
        /// </summary>
        public static MenuCommand newForumCommand(StandardBrowser editorIn)
        {
            return new ForumCommand();
        }

        public static MenuCommand newFileOpenCommand(StandardBrowser editorIn)
        {
            return new FileOpenCommand(editorIn);
        }

        public static MenuCommand newHelpContents(StandardBrowser editorIn)
        {
            return new HelpContentsCommand(editorIn);
        }

        public static MenuCommand newHelpIndex(StandardBrowser editorIn)
        {
            return new HelpIndexCommand(editorIn);
        }

        public static MenuCommand newHelpSearch(StandardBrowser editorIn)
        {
            return new HelpSearchCommand(editorIn);
        }

        public static MenuCommand newLogWindow(StandardBrowser editorIn)
        {
            return new LogWindowCommand(editorIn);
        }

        /// <summary>
        /// The returned command shows an open dialog whose chosen version is launched in an editor
        /// with browser as the parent.
        /// </summary>
        public static MenuCommand newOpenCommand(StandardBrowser browser)
        {
            return new OpenCommand(browser);
        }

        public static MenuCommand newOpenCommandCenter(StandardBrowser editorIn)
        {
            return new OpenCommandCenterCommand(editorIn);
        }

        
        public static MenuCommand newOpenRepositoryBrowser(StandardBrowser editorIn)
        {
            return new OpenRepositoryBrowserCommand(editorIn);
        }

        public static MenuCommand newOpenResourceEditor(StandardBrowser editorIn)
        {
            return new OpenResourceEditorCommand(editorIn);
        }

        /// <summary>
        /// The version to open is fixed when the command is created, not looked up on execute.
        /// </summary>
        public static MenuCommand newOpenWorkspace(StandardBrowser editorIn, RepositoryVersionReference rvr)
        {
            return new OpenWorkspaceCommand(editorIn, rvr);
        }

        public static MenuCommand newLaunchHelp(StandardBrowser editorIn)
        {
            return new LaunchHelpCommand(editorIn);
        }

        /// <summary>
        /// index is zero-based; MruCommand adds one when it talks to the MRU helper, which counts
        /// slots from one.
        /// </summary>
        public static MenuCommand newMruCommand(StandardBrowser editorIn, int index)
        {
            return new MruCommand(editorIn, index);
        }

        public static MenuCommand newRestoreCommand(StandardBrowser editorIn)
        {
            return new RestoreCommand(editorIn);
        }

        /// <summary>
        /// Returns the CallbackMenuCommand type, not MenuCommand, so callers can pass a callback
        /// for when the new assembly browser is launched.
        /// </summary>
        public static CallbackMenuCommand newNewAssemblyCommand(StandardBrowser editorIn)
        {
            return new NewAssemblyCommand(editorIn);
        }

        public static CallbackMenuCommand newNewBOMCommand(StandardBrowser editorIn)
        {
            return new NewBOMCommand(editorIn);
        }

        public static CallbackMenuCommand newNewPartCommand(StandardBrowser editorIn)
        {
            return new NewPartCommand(editorIn);
        }

        public static CallbackMenuCommand newNewSheetMetalCommand(StandardBrowser editorIn)
        {
            return new NewSheetMetalCommand(editorIn);
        }

        public static CallbackMenuCommand newNewDrawingCommand(StandardBrowser editorIn)
        {
            return new NewDrawingCommand(editorIn);
        }

        public static MenuCommand newNewWorkspace(StandardBrowser editorIn)
        {
            return new NewWorkspaceCommand(editorIn);
        }

        public static MenuCommand newOpenAddOnManager(StandardBrowser editorIn)
        {
            return new OpenAddOnManagerCommand(editorIn);
        }

        public static MenuCommand newOpenAssemblyWithFileCommand(StandardBrowser editorIn, String filePath)
        {
            return new OpenAssemblyWithFileCommand(editorIn, filePath);
        }

        public static MenuCommand newOpenWorkArea(StandardBrowser editorIn)
        {
            return new OpenWorkAreaCommand(editorIn);
        }

        /// <summary>
        /// This factory takes the policy before the thumbnail, while the PublishByPolicyCommand
        /// constructor takes the thumbnail first. The arguments are swapped here to match that
        /// constructor.
        /// </summary>
        public static MenuCommand newPublishByPolicy(Form owner, PublishingPolicy selectedPolicy, FolderThumbnail thumbnail)
        {
            return new PublishByPolicyCommand(owner, thumbnail, selectedPolicy);
        }

        public static MenuCommand newReplaySession(StandardBrowser editorIn)
        {
            return new ReplaySessionCommand(editorIn);
        }

        public static MenuCommand newToggleWorkspaces(StandardBrowser editorIn)
        {
            return new ToggleWorkspacesCommand(editorIn);
        }

        public static MenuCommand newWindowListCommand(StandardBrowser editorIn)
        {
            return new WindowListCommand(editorIn);
        }

        public static MenuCommand newWindowSelectCommand(StandardBrowser editorIn)
        {
            return new WindowSelectCommand(editorIn);
        }

        /// <summary>
        /// index selects an entry of the shell's workspace browser list, counted from zero.
        /// </summary>
        public static MenuCommand newWorkspaceIsOpenCommand(StandardBrowser editorIn, int index)
        {
            return new WorkspaceIsOpenCommand(editorIn, index);
        }

        /// <summary>
        /// Managed wrapper around TileWindowsNative with the same RECT conversion and copy-back as
        /// CascadeWindows.
        /// </summary>
        [PInvokeHelperName("TileWindows<PInvokeHelper>USER32"), JavaFlags(0x109), System.Diagnostics.DebuggerHidden]
        public static short TileWindows(int hwndParent, int wHow, RECT lpRect, int cKids, [Out, In] int[] lpKids) {
            RECT.RECTHelper lpRect_ = ((lpRect == null) ? null : ((RECT.RECTHelper) lpRect.getUrtStruct()));
            short rc = TileWindowsNative(hwndParent, wHow, lpRect_, cKids, lpKids);
            if (lpRect != null) {
                lpRect.copyToJavaStruct(lpRect_);
            }
            return rc;
        }

        /// <summary>
        /// editorIn is ignored; tiling is done over windows chosen by USER32.
        /// </summary>
        public static MenuCommand TileWindowsHorizontal(StandardBrowser editorIn)
        {
            return new TileHorizontalCommand();
        }

        public static MenuCommand TileWindowsVertical(StandardBrowser editorIn)
        {
            return new TileVerticalCommand();
        }

        /// <summary>
        /// Delegate wrapper that WindowSelectCommand passes to editor.invoke to run a parameterless
        /// method returning a Control on the browser's own thread. The method name given at
        /// construction picks the method on the target object.
        /// </summary>
        [ JavaFlags( 50 ), Inner ]
        private sealed class getParentInvoker : com.ms.lang.Delegate
        {
            public getParentInvoker( Object @object, String method ) : base( @object, method, "()V" )
            {
            }

            public Control invoke()
            {
                // Calls the bound delegate directly, typed as GetParentHandler, and returns the
                // control it yields.
                return ( (GetParentHandler)__sysDelegate ).Invoke();
            }

            public override String ToString()
            {
                return ObjectImpl.jloToString( this );
            }

            [ JavaFlags( 0x8001 ), EditorBrowsable( EditorBrowsableState.Never ) ]
            public override System.Delegate createDelegateHelper( Object @object, String method )
            {
                // Finds the helper delegate type by its nested type name within this assembly. The
                // string must match the nesting path of this class, so renaming the class or its
                // helper breaks the lookup.
                System.Type type = GetType().Assembly.GetType( "com.renvonix.ui.BrowserCommandFactory+getParentInvoker+_$getParentInvoker$_Helper" );
                // A null method name raises the Java-style NullPointerException before
                // CreateDelegate is reached.
                if( method == null )
                    throw new java.lang.NullPointerException();
                return System.Delegate.CreateDelegate( type, @object, method );
            }

            [ JavaFlags( 0x8001 ), EditorBrowsable( EditorBrowsableState.Never ) ]
            public override Object dynamicInvokeHelper( Object[] args )
            {
                Object[] objects = new Object[ args.Length ];
                return ( (GetParentHandler)__sysDelegate ).DynamicInvoke( objects );
            }

            [ Inner, EditorBrowsable( EditorBrowsableState.Never ), JavaFlags( 32818 ) ]
            internal delegate Control GetParentHandler();
        }

        /// <summary>
        /// Delegate wrapper for a method that takes one StandardBrowser. WindowSelectCommand uses
        /// it with clientShell.invokeAsync to show a browser from another thread.
        /// </summary>
        [ JavaFlags( 50 ), Inner ]
        private sealed class showBrowserInvoker : com.ms.lang.Delegate
        {
            public showBrowserInvoker( Object @object, String method ) : base( @object, method, "()V" )
            {
            }

            public void invoke( StandardBrowser browser )
            {
                ( (ShowBrowserHandler)__sysDelegate ).Invoke( browser );
            }

            public override String ToString()
            {
                return ObjectImpl.jloToString( this );
            }

            [ JavaFlags( 0x8001 ), EditorBrowsable( EditorBrowsableState.Never ) ]
            public override System.Delegate createDelegateHelper( Object @object, String method )
            {
                // Finds the helper delegate type by its nested type name, the same way
                // getParentInvoker does.
                System.Type type = GetType().Assembly.GetType( "com.renvonix.ui.BrowserCommandFactory+showBrowserInvoker+_$showBrowserInvoker$_Helper" );
                if( method == null )
                    throw new java.lang.NullPointerException();
                return System.Delegate.CreateDelegate( type, @object, method );
            }

            [ JavaFlags( 0x8001 ), EditorBrowsable( EditorBrowsableState.Never ) ]
            public override Object dynamicInvokeHelper( Object[] args )
            {
                // The single browser argument is copied into a fresh array before dynamic
                // invocation, so args must hold at least one element.
                Object[] objects = new Object[ args.Length ];
                ShowBrowserHandler handler = (ShowBrowserHandler)__sysDelegate;
                objects[ 0 ] = args[ 0 ];
                return handler.DynamicInvoke( objects );
            }

            [ Inner, EditorBrowsable( EditorBrowsableState.Never ), JavaFlags( 32818 ) ]
            internal delegate void ShowBrowserHandler( StandardBrowser browser );
        }

        /// <summary>
        /// Empty abstract base kept as a type for help-menu commands; it adds nothing to
        /// MenuCommand.
        /// </summary>
        [JavaFlags( 1066 )]
        public abstract class HelpMenuCommand : MenuCommand
        {
        }

        [JavaFlags( 32 ), Inner]
        public class AboutCommand : MenuCommand
        {
            [JavaFlags( 0x10 )]
            public readonly StandardBrowser editor;

            public AboutCommand( StandardBrowser editor )
            {
                this.editor = editor;
            }

            /// <summary>
            /// Asks the shell of the bound browser to show the product information viewer; the
            /// shell must be a ClientShell or the cast throws.
            /// </summary>
            public override void execute()
            {
                ((ClientShell)editor.getCommandShell()).activateProductInfoViewer();
            }
        }

        [JavaFlags( 32 ), Inner]
        public class ArrangeWindowsCommand : MenuCommand
        {
            /// <summary>
            /// Windows found by the latest enumeration, in the order EnumWindows reported them;
            /// arrangeWindows reads them by index.
            /// </summary>
            private com.fenvovio.jgl.Array myWindows;
            [JavaFlags( 0x10 )]
            public readonly StandardBrowser editor;

            public ArrangeWindowsCommand( StandardBrowser editor )
            {
                this.editor = editor;
            }

            public override void execute()
            {
                // A new list on each run keeps windows from an earlier run, which may since have
                // closed, out of the layout.
                myWindows = new com.fenvovio.jgl.Array();
                // The browser's own handle goes in as lParam, so WndEnumProc can keep only windows
                // from the same process as this browser.
                User32.EnumWindows( new WndEnumProc( myWindows ), editor.getHandle() );
                arrangeWindows();
            }

            private void arrangeWindows()
            {
                // With no qualifying windows, nothing is moved.
                int count = myWindows.size();
                if( count > 0 )
                {
                    int[] workArea = new int[ 4 ];
                    // The call fills the four ints, which are then read as left, top, right and
                    // bottom; width and height are the differences.
                    User32.SystemParametersInfo( 48, 0, workArea, 0 );
                    int left = workArea[ 0 ];
                    int top = workArea[ 1 ];
                    int width = workArea[ 2 ] - left;
                    int height = workArea[ 3 ] - top;
                    // One window is maximised rather than sized to the area.
                    if( count == 1 )
                        ( (Form)myWindows.at( 0 ) ).setWindowState( FormWindowState.MAXIMIZED );
                    else
                    if( count <= 3 )
                    {
                        // Two or three windows are stacked as full-width rows. Example: height 900
                        // and count 3 give rowHeight 300, with tops at top, top+300 and top+600.
                        // Integer division can leave a few pixels unused at the bottom.
                        int rowHeight = height / count;
                        int offset = 0;
                        for( int index = 0; index < count; index++ )
                        {
                            // Each window is moved to x=left and y=top+offset, then sized to the
                            // full width and one row height.
                            com.ms.wfc.win32.Windows.SetWindowPos( ( (Form)myWindows.at( index ) ).getHandle(), 0, left, top + offset, width, rowHeight, 0 );
                            offset += rowHeight;
                        }
                    }
                    else
                    {
                        // Four or more windows go on a grid of three rows. perRow = count / 3 and
                        // extra = count % 3, and the last extra rows get one window more. Example:
                        // count 7 gives perRow 2 and extra 1, so rows 0 and 1 hold 2 windows and
                        // row 2 holds 3, for a total of 7.
                        int perRow = count / 3;
                        int extra = count % 3;
                        int offset = 0;
                        int x = left;
                        int columnWidth = width / perRow;
                        int rowHeight = height / 3;
                        int index = 0;
                        for( int row = 0; row < 3; row++ )
                        {
                            // Rows with an index below 3 - extra get perRow columns and the rest
                            // get perRow + 1. Because 3*perRow + extra = count, index ends exactly
                            // at count. Example: width 1200 gives columns 600 wide in the
                            // two-window rows and 400 wide in the three-window row.
                            int columns = row < 3 - extra ? perRow : perRow + 1;
                            columnWidth = width / columns;
                            x = left;
                            for( int column = 0; column < columns; column++ )
                            {
                                // index runs across all rows, so windows fill the grid left to
                                // right and then top to bottom, in enumeration order.
                                com.ms.wfc.win32.Windows.SetWindowPos( ( (Form)myWindows.at( index ) ).getHandle(), 0, x, top + offset, columnWidth, rowHeight, 0 );
                                x += columnWidth;
                                index++;
                            }

                            offset += rowHeight;
                        }

                    }
                }
            }
        }

        [JavaFlags( 32 ), Inner]
        public class CascadeWindowsCommand : MenuCommand {
            public override void execute() {
                // No parent, rectangle or child list is passed, so the choice of windows and area
                // is left to the native call.
                BrowserCommandFactory.CascadeWindows( 0, 2, null, 0, null );
            }
        }

        [JavaFlags( 32 ), Inner]
        public class HelpCommand : MenuCommand
        {
            [JavaFlags( 0x10 )]
            public readonly StandardBrowser editor;

            public HelpCommand( StandardBrowser editor )
            {
                this.editor = editor;
            }

            /// <summary>
            /// Opens the start page of the help directory in the shell's help browser, passing the
            /// browser's busy-body context.
            /// </summary>
            public override void execute()
            {
                ((ClientShell) editor.getCommandShell()).activateHelpBrowser( editor.getBusyBodyContextObject(), new System.Text.StringBuilder().Append( ApplicationContext.getHelpDirectoryPath() ).Append( "\\whstart.htm" ).ToString(), true );
            }
        }

        [JavaFlags( 32 ), Inner]
        public class TutorialsCommand : MenuCommand
        {
            [JavaFlags( 0x10 )]
            public readonly StandardBrowser editor;

            public TutorialsCommand( StandardBrowser editor )
            {
                this.editor = editor;
            }

            /// <summary>
            /// Opens the same start page as HelpCommand, not the tutorials page that
            /// TutorialsHelpCommand uses.
            /// </summary>
            public override void execute()
            {
				((ClientShell)editor.getCommandShell()).activateHelpBrowser(editor.getBusyBodyContextObject(), new System.Text.StringBuilder().Append(ApplicationContext.getHelpDirectoryPath()).Append("\\whstart.htm").ToString(), true);
            }
        }

        [JavaFlags( 32 ), Inner]
        public class ProductManualCommand : MenuCommand
        {
            public override void execute() {
                // The manual is expected as manual.pdf directly under the product directory.
                System.String pdfFile = new System.Text.StringBuilder().Append(ApplicationContext.getProductDirectory()).Append("\\manual.pdf").ToString();
                int iResult = -1;
                try 
                {
                    // Any exception from opening the PDF is caught and dropped, so this command
                    // reports nothing to the user.
                    iResult = PDFPublishingPackage.openPDFFile(pdfFile);
                } 
                catch (System.Exception exc) {}
            }
        }

        [JavaFlags( 32 ), Inner]
        public class ShortcutHelpCommand : MenuCommand
        {
            [JavaFlags( 0x10 )]
            public readonly StandardBrowser editor;

            public ShortcutHelpCommand( StandardBrowser editor )
            {
                this.editor = editor;
            }

            /// <summary>
            /// Opens the command-center shortcut page under the help directory's shortcuts folder.
            /// </summary>
            public override void execute()
            {
                ((ClientShell)editor.getCommandShell()).activateHelpBrowser( editor.getBusyBodyContextObject(), new System.Text.StringBuilder().Append( ApplicationContext.getHelpDirectoryPath() ).Append( "\\shortcuts\\commandcentershortcuts.htm" ).ToString(), true );
            }
        }

        [JavaFlags( 32 ), Inner]
        public class TutorialsHelpCommand : MenuCommand
        {
            [JavaFlags( 0x10 )]
            public readonly StandardBrowser editor;

            public TutorialsHelpCommand( StandardBrowser editor )
            {
                this.editor = editor;
            }

            /// <summary>
            /// Opens the main tutorials page under the help directory.
            /// </summary>
            public override void execute()
            {
                ((ClientShell)editor.getCommandShell()).activateHelpBrowser( editor.getBusyBodyContextObject(), new System.Text.StringBuilder().Append( ApplicationContext.getHelpDirectoryPath() ).Append( "\\tutorials\\main.htm" ).ToString(), true );
            }
        }

        [JavaFlags( 32 ), Inner]
        public class StoreCommand : MenuCommand
        {
            public override void execute()
            {
                LicenseKey licenseKey = LicenseAgent.getLicenseKey();
                // Without a license key, or with a key whose product ID is not 6, the purchase
                // address is opened; only product ID 6 leads to the other store address.
                String url = ( licenseKey == null || licenseKey.getProductID() != 6 ) ? "https://www.vendor.example/register/purchase.aspx" : "https://www.vendor.example/xpress/store/";
                
				UrlOpener.open( url );
            }
        }

        [JavaFlags( 32 ), Inner]
        public class CloseAllWindowsCommand : MenuCommand
        {
            [JavaFlags( 0x10 )]
            public readonly StandardBrowser editor;

            public CloseAllWindowsCommand( StandardBrowser editor )
            {
                this.editor = editor;
            }

            /// <summary>
            /// Closes every window through the shell, resets the workspace counter, and then closes
            /// any tutorial windows left without an owner. Any failure is reported, and the
            /// original cursor comes back in all cases.
            /// </summary>
            public override void execute()
            {
                Cursor cursor = editor.getCursor();
                try
                {
                    editor.setCursor( Cursor.WAIT );
                    ( (ClientShell)editor.getCommandShell() ).closeAllWindows();
                    // The counter is reset only after closeAllWindows returns; if that throws, the
                    // counter is left as it was.
                    lock( typeof( BrowserCommandFactory ) )
                    {
                        BrowserCommandFactory.currentWorkspaceOpen = BrowserCommandFactory.NO_WORKSPACES_OPEN;
                    }

                    com.renvonix.tutorial.ui.TutorialManager.getSingleton().closeOrphanTutorialWindows();
                }
                catch( System.Exception exception )
                {
                    Throwable throwable = ThrowableWrapper.wrapThrowable( exception );
                    ApplicationContext.report(throwable);
                }
                finally
                {
                    editor.setCursor(cursor);
                }
            }

            /// <summary>
            /// Always returns true, unlike most commands here, whose isRequired depends on state.
            /// </summary>
            public override bool isRequired()
            {
                return true;
            }
        }

        [JavaFlags( 32 ), Inner]
        public class CloseWindowCommand : MenuCommand
        {
            [JavaFlags( 0x10 )]
            public readonly StandardBrowser editor;

            public CloseWindowCommand( StandardBrowser editor )
            {
                this.editor = editor;
            }

            /// <summary>
            /// A root design browser that still has child browsers is not closed: a localized
            /// warning is shown and the method returns with the counter unchanged. Otherwise the
            /// browser is closed and the counter drops by one.
            /// </summary>
            public override void execute()
            {
                Cursor cursor = editor.getCursor();
                try
                {
                    editor.setCursor( Cursor.WAIT );
                    if( editor is DesignEditor )
                    {
                        // Root design browsers and browsers that are not design editors are closed
                        // with true, and non-root design browsers with false.
                        if( ( (DesignEditor)editor ).isRootDesignBrowser() )
                        {
                            if( ( (DesignEditor)editor ).hasChildBrowsers() )
                            {
                                // display a just close children message
                                FlatMessageBox.show( editor, LString.getLocalizedString("DLG_CLOSE_CHILD_BROWSERS"), LString.getLocalizedString("WARNING"), MessageBox.ICONWARNING );
                                // The early return still runs the finally block, so the cursor is
                                // restored.
                                return;
                            }
                            editor.close(true);
                        }
                        else
                        {
                            editor.close(false);
                        }
                    }
                    else
                    {
                        editor.close(true);
                    }

                    lock(typeof(BrowserCommandFactory))
                    {
                        // The decrement comes after close returns, so a close that throws leaves
                        // the counter unchanged.
                        BrowserCommandFactory.currentWorkspaceOpen--;
                    }
                }
                catch( System.Exception exception )
                {
                    Throwable throwable = ThrowableWrapper.wrapThrowable( exception );
                    ApplicationContext.report(throwable);
                }
                finally
                {
                    editor.setCursor(cursor);
                }
            }

            public override bool isRequired()
            {
                return true;
            }
        }

        [JavaFlags( 32 ), Inner]
        public class ForumCommand : MenuCommand
        {
            public override void execute()
            {
				LicenseKey licenseKey = LicenseAgent.getLicenseKey();
                // The same license test as StoreCommand picks between the two forum addresses.
                String  url = ( licenseKey == null || licenseKey.getProductID() != 6 ) ? "http://www.vendor.example/forum/" : "http://www.vendor.example/xpress/forum";

				UrlOpener.open( url );
            }
        }

        [JavaFlags( 32 ), Inner]
        public class FileOpenCommand : MenuCommand
        {
            [JavaFlags( 0x10 )]
            public readonly StandardBrowser editor;

            public FileOpenCommand( StandardBrowser editor )
            {
                this.editor = editor;
            }

            /// <summary>
            /// Shows the repository browser like OpenRepositoryBrowserCommand, but also adds one to
            /// the workspace counter once the shell call returns.
            /// </summary>
            public override void execute()
            {
                Cursor cursor = editor.getCursor();
                try
                {
                    editor.setCursor( Cursor.WAIT );
                    ( (ClientShell)editor.getCommandShell() ).activateRepositoryBrowser( editor.getBusyBodyContextObject() );
                    // The cursor is restored here and again by the finally block, so both the
                    // normal path and the failing path end with the original cursor.
                    editor.setCursor( cursor );
                    lock( typeof( BrowserCommandFactory ) )
                    {
                        BrowserCommandFactory.currentWorkspaceOpen++;
                    }
                }
                catch( System.Exception exception )
                {
                    Throwable throwable = ThrowableWrapper.wrapThrowable( exception );
                    ApplicationContext.report(throwable);
                }
                finally
                {
                    editor.setCursor(cursor);
                }
            }
        }

        [JavaFlags( 32 ), Inner]
        public class LogWindowCommand : MenuCommand
        {
            [JavaFlags( 0x10 )]
            public readonly StandardBrowser editor;

            public LogWindowCommand( StandardBrowser editor )
            {
                this.editor = editor;
            }

            /// <summary>
            /// Opens the shell's debug/log browser for the local label, with the null peer end
            /// point.
            /// </summary>
            public override void execute()
            {
                ClientShell debugContainer = (ClientShell) editor.getCommandShell();
                debugContainer.activateDebugBrowser( editor.getBusyBodyContextObject(), LString.getLocalizedString( "RENVONIX_LOCAL" ), PeerEndPoint.NULL_PEER_END_POINT );
            }

            /// <summary>
            /// Returns true while the shell is showing the debug browser.
            /// </summary>
            public override bool isActive()
            {
                ClientShell debugContainer = (ClientShell) editor.getCommandShell();
                return debugContainer.isShowingDebugBrowser();
            }

            /// <summary>
            /// Returns true only when the configuration property LogWindow is set to enabled,
            /// compared without regard to case; a missing property gives false.
            /// </summary>
            public override bool isRequired() {
                String logWindow = Configurator.getSingleton().getProperty("LogWindow");
                return  logWindow != null && StringImpl.equalsIgnoreCase(logWindow, "enabled");
            }

        }

        [JavaFlags( 32 ), Inner]
        public class OpenCommand : MenuCommand
        {
            [ JavaFlags( 0x10 )]
            public readonly StandardBrowser editor;

            public OpenCommand( StandardBrowser editor )
            {
                this.editor = editor;
            }

            /// <summary>
            /// Builds an open dialog with a predicate that launches the chosen version, sets its
            /// localized title and shows it. Failures are reported, and the cursor is restored
            /// afterwards.
            /// </summary>
            public override void execute()
            {
                Cursor cursor = editor.getCursor();
                try
                {
                    editor.setCursor( Cursor.WAIT );

                    OpenDialogHelper openDialogHelper = new OpenDialogHelper( editor,
                        new OpenVersionPredicate( this ) );

                    openDialogHelper.setTitle( LString.getLocalizedString( "DLG_FeatureCommandFactory_532" ) );

                    openDialogHelper.showDialog();
                }
                catch( System.Exception exception )
                {
                    Throwable throwable = ThrowableWrapper.wrapThrowable( exception );
                    ApplicationContext.report( throwable );
                }
                finally
                {
                    editor.setCursor(cursor);
                }
            }

            /// <summary>
            /// Predicate the open dialog calls for the chosen version. It keeps the outer command
            /// to reach that command's editor.
            /// </summary>
            [ JavaFlags( 32 ), Inner ]
            public class OpenVersionPredicate : IVersionThumbnailPredicate
            {
                
                [ JavaFlags( 0x8002 ), EditorBrowsable( EditorBrowsableState.Never ) ]
                private OpenCommand outer;

                public void beginExecution()
                {
                }

                public void endExecution()
                {
                }

                /// <summary>Opens the chosen version in its editor.</summary>
                public bool execute( RepositoryVersionReference rvr )
                {
                    // Launches the editor for the picked version and item, with the outer editor
                    // as parent and its busy-body context. It returns true once the launch call
                    // returns.
                    com.renvonix.repository.app.RepositoryCommandFactory.launchEditorForItem( null, rvr.getVersionNumber(), rvr.getRepositoryItemReference(), outer.editor.getBusyBodyContextObject(), outer.editor, false );
                    return true;
                }

                public OpenVersionPredicate( OpenCommand outer )
                {
                    this.outer = outer;
                    if( outer == null )
                    {
                        ObjectImpl.getClass( outer );
                    }
                }
            }
        }

        [JavaFlags( 32 ), Inner]
        public class OpenCommandCenterCommand : MenuCommand
        {
            [JavaFlags( 0x10 )]
            public readonly StandardBrowser editor;

            public OpenCommandCenterCommand( StandardBrowser editor )
            {
                this.editor = editor;
            }

            /// <summary>
            /// Brings the shell's own browser to the front by passing the shell to its own
            /// showBrowser.
            /// </summary>
            public override void execute()
            {
                Cursor cursor = editor.getCursor();
                editor.setCursor( Cursor.WAIT );
                ClientShell clientShell = (ClientShell) editor.getCommandShell();
                clientShell.showBrowser( clientShell );
                editor.setCursor( cursor );
            }

            public override bool isRequired()
            {
                // Returns true for every browser except a CommandCenter, which is itself that
                // target.
                return !( editor is CommandCenter );
            }
        }

        [JavaFlags( 32 ), Inner]
        public class OpenRepositoryBrowserCommand : MenuCommand
        {
            [JavaFlags( 0x10 )]
            public readonly StandardBrowser editor;

            public OpenRepositoryBrowserCommand( StandardBrowser editor )
            {
                this.editor = editor;
            }

            /// <summary>
            /// Shows the shell's repository browser without touching the workspace counter.
            /// </summary>
            public override void execute()
            {
                Cursor cursor = editor.getCursor();
                try
                {
                    editor.setCursor( Cursor.WAIT );
                    ( (ClientShell)editor.getCommandShell() ).activateRepositoryBrowser( editor.getBusyBodyContextObject() );
                    editor.setCursor( cursor );
                }
                catch( System.Exception exception )
                {
                    Throwable throwable = ThrowableWrapper.wrapThrowable( exception );
                    ApplicationContext.report(throwable);
                }
                finally
                {
                    editor.setCursor(cursor);
                }
            }
        }

        [JavaFlags( 32 ), Inner]
        public class OpenResourceEditorCommand : MenuCommand
        {
            [JavaFlags( 0x10 )]
            public readonly StandardBrowser editor;

            public OpenResourceEditorCommand( StandardBrowser editor )
            {
                this.editor = editor;
            }

            public override void execute()
            {
                Cursor cursor = editor.getCursor();
                try
                {
                    editor.setCursor( Cursor.WAIT );
                    // Asks the shell to show the resource editor.
                    ClientShell clientShell = (ClientShell) editor.getCommandShell();
                    clientShell.activateResourceEditor();
                    editor.setCursor( cursor );
                }
                catch( System.Exception exception )
                {
                    Throwable throwable = ThrowableWrapper.wrapThrowable( exception );
                    ApplicationContext.report(throwable);
                }
                finally
                {
                    editor.setCursor(cursor);
                }
            }

            public override bool isActive()
            {
                ClientShell clientShell = (ClientShell) editor.getCommandShell();
                // Returns true while the shell is showing the resource editor.
                return clientShell.isShowingResourceEditor();
            }

            public override bool isRequired()
            {
                // Both the localizer and the client context must allow resource editing.
                return Localizer.getCanEditResources() && ClientContext.getSingleton().mayEditResources();
            }
        }

        [JavaFlags( 32 ), Inner]
        public class OpenWorkspaceCommand : MenuCommand
        {
            [JavaFlags( 0x10 )]
            public readonly StandardBrowser editor;
            [JavaFlags( 0x10 )]
            public readonly RepositoryVersionReference versionRef;

            public OpenWorkspaceCommand( StandardBrowser editor, RepositoryVersionReference versionRef )
            {
                this.editor = editor;
                this.versionRef = versionRef;
            }

            /// <summary>Opens the version in its editor.</summary>
            public override void execute()
            {
                try
                {
                    // Launches the editor for the stored version and item, with this browser as
                    // parent. Failures are reported rather than thrown.
                    com.renvonix.repository.app.RepositoryCommandFactory.launchEditorForItem( null, versionRef.getVersionNumber(), versionRef.getRepositoryItemReference(), editor.getBusyBodyContextObject(), editor, false );
                }
                catch( System.Exception exception )
                {
                    ApplicationContext.report( ThrowableWrapper.wrapThrowable( exception ) );
                }
            }
        }

        [JavaFlags( 32 ), Inner]
        public class LaunchHelpCommand : MenuCommand
        {
            [JavaFlags( 0x10 )]
            public readonly StandardBrowser editor;

            public LaunchHelpCommand( StandardBrowser editor )
            {
                this.editor = editor;
            }

            public override void execute()
            {
                try
                {
                    ClientShell clientShell = (ClientShell) editor.getCommandShell();
                    // A null page is passed, so the help browser opens without a specific page.
                    clientShell.activateHelpBrowser( editor.getBusyBodyContextObject(), null, true );
                }
                catch( System.Exception exception )
                {
                    Throwable throwable = ThrowableWrapper.wrapThrowable( exception );
                    ApplicationContext.report(throwable);
                }
            }

            public override bool isRequired()
            {
                // Always returns false for this command.
                return false;
            }
        }

        [JavaFlags( 32 ), Inner]
        public class MruCommand : MenuCommand
        {
            [JavaFlags( 0x10 )]
            public readonly StandardBrowser editor;
            [JavaFlags( 0x10 )]
            public readonly int index;

            public MruCommand( StandardBrowser editor, int index )
            {
                this.editor = editor;
                this.index = index;
            }

            /// <summary>
            /// Opens the file of MRU slot index (the MRU holds its repository reference in
            /// archivable form).
            /// </summary>
            public override void execute()
            {
                try
                {
                    // The bound browser's command shell must be a CommandCenter; in execute a
                    // failed cast is caught and reported, but isRequired and getMenuText would
                    // throw it.
                    MRUHelper mRUHelper = ( (CommandCenter) editor.getCommandShell() ).getMruHelper();
                    // The slot's stored name is turned back into a repository reference before the
                    // editor is launched for it.
                    RepositoryReference reference = new RepositoryReference( mRUHelper.getActualName( index + 1 ) );
                    com.renvonix.repository.app.RepositoryCommandFactory.launchEditorForItem( null, reference, editor.getBusyBodyContextObject(), editor );
                }
                catch( System.Exception exception )
                {
                    ApplicationContext.report( ThrowableWrapper.wrapThrowable( exception ) );
                }
            }

            public override bool isRequired()
            {
                MRUHelper mRUHelper = ( (CommandCenter) editor.getCommandShell() ).getMruHelper();
                int actualCount = mRUHelper.getActualMRUCount();
                int maxCount = mRUHelper.getMaxMRUCount();
                // The slot must lie within both the maximum and the current MRU count. Example:
                // index 2 is slot 3, which needs maxCount and actualCount of at least 3.
                return index + 1 <= maxCount && index + 1 <= actualCount;
            }

            public override String getMenuText()
            {
                MRUHelper mRUHelper = ( (CommandCenter) editor.getCommandShell() ).getMruHelper();
                int actualCount = mRUHelper.getActualMRUCount();
                // An empty slot gets the localized placeholder text instead of a name.
                if( actualCount < index + 1 )
                    return LString.getLocalizedString( "DLG_BrowserCommandFactory_1402" );
                String displayName = mRUHelper.getDisplayName( index + 1 );
                // The leading ampersand makes the slot number the menu mnemonic. Example: index 0
                // and display name Bracket give &1 Bracket.
                if( displayName != null )
                    return new System.Text.StringBuilder().Append( "&" ).Append( index + 1 ).Append( " " ).Append( displayName ).ToString();
                else
                    return LString.getLocalizedString( "DLG_BrowserCommandFactory_1402" );
            }
        }

        [JavaFlags( 32 ), Inner]
        public class RestoreCommand : MenuCommand
        {
            [JavaFlags( 0x10 )]
            public readonly StandardBrowser editor;

            public RestoreCommand( StandardBrowser editor )
            {
                this.editor = editor;
            }

            public override void execute()
            {
                try
                {
                    // Shows the restore page with its help topic set to Open. Failures go to the
                    // application's problem reporter.
                    RestoreDesignPage restoreDesignPage = new RestoreDesignPage( editor );
                    restoreDesignPage.setHelpID( "Open" );
                    restoreDesignPage.showPage();
                }
                catch( System.Exception exception )
                {
                    Throwable throwable = ThrowableWrapper.wrapThrowable( exception );
                    ApplicationContext.getSingleton().getProblemReporter().report( throwable );
                }
            }

            public override bool isRequired()
            {
                // Returns true only when the restore index of the current user has items to
                // restore.
                RestoreIndexHelper restoreIndexHelper = new RestoreIndexHelper(ClientContext.getSingleton().getUserContext().getUser());
                return restoreIndexHelper.restoreItemsPresent();
            }

            public override bool isAvailable()
            {
                // Always returns true, whatever isRequired says.
                return true;
            }
        }

        [JavaFlags( 32 ), Inner]
        public class NewAssemblyCommand : CallbackMenuCommand
        {
            [JavaFlags( 0x10 )]
            public readonly StandardBrowser editor;

            public NewAssemblyCommand( StandardBrowser editor )
            {
                this.editor = editor;
            }

            public override void execute()
            {
                // Runs with no callback.
                executeWithCallback(null);
            }

            public override void executeWithCallback( UnaryPredicate callback )
            {
                Cursor cursor = editor.getCursor();
                try
                {
                    editor.setCursor( Cursor.WAIT );
                    ( (ClientShell)editor.getCommandShell() ).launchEmptyAssemblyBrowser( editor.getBusyBodyContextObject(), callback );
                    lock( typeof( BrowserCommandFactory ) )
                    {
                        // Counted only after the launch returns, so a failed launch does not
                        // change the counter.
                        BrowserCommandFactory.currentWorkspaceOpen++;
                    }
                }
                catch( System.Exception exception )
                {
                    Throwable throwable = ThrowableWrapper.wrapThrowable( exception );
                    ApplicationContext.report( throwable );
                }
                finally
                {
                    editor.setCursor(cursor);
                }
            }

            public override bool isAvailable()
            {
                // Both checks depend only on whether the client context allows assemblies.
                return ClientContext.getSingleton().mayUseAssemblies();
            }

            public override bool isRequired()
            {
                return ClientContext.getSingleton().mayUseAssemblies();
            }
        }

        [JavaFlags( 32 ), Inner]
        public class NewBOMCommand : CallbackMenuCommand
        {
            [JavaFlags( 0x10 )]
            public readonly StandardBrowser editor;

            public NewBOMCommand( StandardBrowser editor )
            {
                this.editor = editor;
            }

            public override void execute()
            {
                executeWithCallback(null);
            }

            public override void executeWithCallback( UnaryPredicate callback )
            {
                // Returns silently when BOMs are not allowed, even if called directly through
                // executeWithCallback.
                if( !isAvailable() )
                    return;
                Cursor cursor = editor.getCursor();
                try
                {
                    editor.setCursor( Cursor.WAIT );
					( ( ClientShell ) editor.getCommandShell() ).launchBOMEditor( editor, ClientContext.getSingleton().getUserContext(), callback );
                    lock( typeof( BrowserCommandFactory ) )
                    {
                        // The BOM editor is launched with the user context from the client
                        // context, and then counted like the other new workspaces.
                        BrowserCommandFactory.currentWorkspaceOpen++;
                    }
                }
                catch( System.Exception exception )
                {
                    Throwable throwable = ThrowableWrapper.wrapThrowable( exception );
                    ApplicationContext.report(throwable);
                }
                finally
                {
                    editor.setCursor(cursor);
                }
            }

            public override bool isAvailable()
            {
                return ClientContext.getSingleton().mayUseBoms();
            }

            public override bool isRequired()
            {
                return ClientContext.getSingleton().mayUseBoms();
            }
        }

        [JavaFlags( 32 ), Inner]
        public class NewPartCommand : CallbackMenuCommand
        {
            [JavaFlags( 0x10 )]
            public readonly StandardBrowser editor;

            public NewPartCommand( StandardBrowser editor )
            {
                this.editor = editor;
            }

            public override void execute()
            {
                executeWithCallback(null);
            }

            public override void executeWithCallback( UnaryPredicate callback )
            {
                Cursor cursor = editor.getCursor();
                try
                {
                    editor.setCursor( Cursor.WAIT );
                    ( (ClientShell)editor.getCommandShell() ).launchEmptyPartBrowser( editor.getBusyBodyContextObject(), callback );
                    lock( typeof( BrowserCommandFactory ) )
                    {
                        BrowserCommandFactory.currentWorkspaceOpen++;
                    }
                }
                catch( System.Exception exception )
                {
                    Throwable throwable = ThrowableWrapper.wrapThrowable( exception );
                    ApplicationContext.report( throwable );
                }
                finally
                {
                    editor.setCursor(cursor);
                }
            }

            public override bool isAvailable()
            {
                // Always returns true; isRequired is not overridden here.
                return true;
            }
        }

        [JavaFlags( 32 ), Inner]
        public class NewSheetMetalCommand : CallbackMenuCommand
        {
            [JavaFlags( 0x10 )]
            public readonly StandardBrowser editor;

            public NewSheetMetalCommand( StandardBrowser editor )
            {
                this.editor = editor;
            }

            public override void execute()
            {
                executeWithCallback(null);
            }

            public override void executeWithCallback( UnaryPredicate callback )
            {
                Cursor cursor = editor.getCursor();
                try
                {
                    editor.setCursor( Cursor.WAIT );
                    ( (ClientShell)editor.getCommandShell() ).launchEmptySMPartBrowser( editor.getBusyBodyContextObject(), callback );
                    lock( typeof( BrowserCommandFactory ) )
                    {
                        BrowserCommandFactory.currentWorkspaceOpen++;
                    }
                }
                catch( System.Exception exception )
                {
                    Throwable throwable = ThrowableWrapper.wrapThrowable( exception );
                    ApplicationContext.report( throwable );
                }
                finally
                {
                    editor.setCursor(cursor);
                }
            }

            public override bool isAvailable()
            {
                // Both checks depend only on whether the client context allows sheet metal.
                return ClientContext.getSingleton().mayUseSheetMetal();
            }

            public override bool isRequired()
            {
                return ClientContext.getSingleton().mayUseSheetMetal();
            }
        }

        [JavaFlags( 32 ), Inner]
        public class NewDrawingCommand : CallbackMenuCommand
        {
            [JavaFlags( 0x10 )]
            public readonly StandardBrowser editor;

            public NewDrawingCommand( StandardBrowser editor )
            {
                this.editor = editor;
            }

            public override void execute()
            {
                executeWithCallback(null);
            }

            public override void executeWithCallback( UnaryPredicate callback )
            {
                Cursor cursor = editor.getCursor();
                try
                {
                    editor.setCursor( Cursor.WAIT );
                    RepositoryVersionReference repositoryVersionReference = null;
                    // Started from a design editor, the new drawing gets the current version of
                    // that editor's root session; from any other browser it gets null.
                    if( editor is DesignEditor )
                        repositoryVersionReference = ((DesignEditor)editor).getContext().getRootSession().getCurrentVersion();
                    ClientShell clientShell = (ClientShell) editor.getCommandShell();
                    clientShell.launchEmptyDrawingBrowser( repositoryVersionReference, editor.getBusyBodyContextObject(), callback );
                    lock( typeof( BrowserCommandFactory ) )
                    {
                        BrowserCommandFactory.currentWorkspaceOpen++;
                    }
                }
                catch( System.Exception exception )
                {
                    Throwable throwable = ThrowableWrapper.wrapThrowable( exception );
                    ApplicationContext.report( throwable );
                }
                finally
                {
                    editor.setCursor(cursor);
                }
            }

            public override bool isAvailable()
            {
                // Both checks depend only on whether the client context allows drawings.
                return ClientContext.getSingleton().mayUseDrawings();
            }

            public override bool isRequired()
            {
                return ClientContext.getSingleton().mayUseDrawings();
            }
        }

        [JavaFlags( 32 ), Inner]
        public class NewWorkspaceCommand : MenuCommand
        {
            [JavaFlags( 0x10 )]
            public readonly StandardBrowser editor;

            public NewWorkspaceCommand( StandardBrowser editor )
            {
                this.editor = editor;
            }

            /// <summary>
            /// Asks which kind of item to create on a modal CreateItemPage, then runs the matching
            /// New command from the result handler. There is no catch here, so exceptions from
            /// building or showing the page propagate after the cursor is restored.
            /// </summary>
            public override void execute()
            {
                Cursor cursor = editor.getCursor();
                try
                {
                    editor.setCursor( Cursor.WAIT );
                    // The order of these three entries must match the cases in
                    // NewWorkspaceResultHandler.onOk: 0 part, 1 assembly, 2 drawing.
                    NameValuePair[] nameValuePairs = new NameValuePair[ 3 ];
                    nameValuePairs[ 0 ] = new NameValuePair( LString.getLocalizedString( "DLG_BrowserCommandFactory_1399" ), null );
                    nameValuePairs[ 1 ] = new NameValuePair( LString.getLocalizedString( "DLG_BrowserCommandFactory_1400" ), null );
                    nameValuePairs[ 2 ] = new NameValuePair( LString.getLocalizedString( "DLG_GeneralDrawingOptionsPage_827" ), null );
                    NameValuePair[] items = nameValuePairs;
                    CreateItemPage createItemPage = new CreateItemPage( editor );
                    createItemPage.setItems( items );

                    // The handler gets this command, for its editor, and the page, to read the
                    // selection.
                    DialogResultHandler dialogResultHandler = new NewWorkspaceResultHandler( this, createItemPage );

                    createItemPage.showPageModal( dialogResultHandler );
                }
                finally
                {
                    editor.setCursor(cursor);
                }
            }

            [ JavaFlags( 32 ), Inner ]
            public class NewWorkspaceResultHandler : DialogResultHandler
            {
                
                [ JavaFlags( 0x8002 ), EditorBrowsable( EditorBrowsableState.Never ) ]
                private NewWorkspaceCommand outer;
                [ JavaFlags( 0x10 )]
                public readonly CreateItemPage createItemPage;

                public override void onOk()
                {
                    // Any other selected index does nothing. Each New command runs through plain
                    // execute, so no callback is passed.
                    switch( createItemPage.getSelectedIndex() )
                    {
                        case 0:
                            newNewPartCommand( outer.editor ).execute();
                            break;
                        case 1:
                            newNewAssemblyCommand( outer.editor ).execute();
                            break;
                        case 2:
                            newNewDrawingCommand( outer.editor ).execute();
                            break;
                    }
                }

                public NewWorkspaceResultHandler( NewWorkspaceCommand outer, CreateItemPage createItemPage )
                {
                    this.outer = outer;
                    // The outer command is stored before this check.
                    if( outer == null )
                        ObjectImpl.getClass( outer );
                    this.createItemPage = createItemPage;
                }
            }
        }

        [JavaFlags( 32 ), Inner]
        public class OpenAddOnManagerCommand : MenuCommand
        {
            [JavaFlags( 0x10 )]
            public readonly StandardBrowser editor;

            public OpenAddOnManagerCommand( StandardBrowser editor )
            {
                this.editor = editor;
            }

            public override void execute()
            {
                try
                {
                    // Shows the add-on page owned by this browser; failures are reported.
                    AddOnPage.show( editor );
                }
                catch( System.Exception exception )
                {
                    Throwable exc = ThrowableWrapper.wrapThrowable( exception );
                    ApplicationContext.report( exc );
                }
            }
        }

        [JavaFlags( 32 ), Inner]
        public class OpenAssemblyWithFileCommand : MenuCommand
        {
            [JavaFlags( 0x10 )]
            public readonly StandardBrowser editor;
            [JavaFlags( 0x10 )]
            public readonly String filePath;

            public OpenAssemblyWithFileCommand( StandardBrowser editor, String filePath )
            {
                this.editor = editor;
                this.filePath = filePath;
            }

            public override void execute()
            {
                Cursor cursor = editor.getCursor();
                try
                {
                    java.io.File file = new java.io.File( filePath );
                    // A path that does not exist returns at once, before the wait cursor is set
                    // and without changing the counter.
                    if( !file.exists() )
                        return;
                    editor.setCursor( Cursor.WAIT );
                    ( (ClientShell)editor.getCommandShell() ).launchAssemblyWithFile( editor.getBusyBodyContextObject(), filePath, null );
                    lock( typeof( BrowserCommandFactory ) )
                    {
                        BrowserCommandFactory.currentWorkspaceOpen++;
                    }
                }
                catch( System.Exception exception )
                {
                    Throwable throwable = ThrowableWrapper.wrapThrowable( exception );
                    ApplicationContext.report(throwable);
                }
                finally
                {
                    editor.setCursor(cursor);
                }
            }
        }

        [JavaFlags( 32 ), Inner]
        public class OpenWorkAreaCommand : MenuCommand
        {
            [JavaFlags( 0x10 )]
            public readonly StandardBrowser editor;

            public OpenWorkAreaCommand( StandardBrowser editor )
            {
                this.editor = editor;
            }

            public override void execute()
            {
                ClientShell clientShell = (ClientShell) editor.getCommandShell();
                // Lists the shell's workspace browsers in a modal page. The counter is raised
                // whatever the page returns.
                Sequence workspaceBrowsers = clientShell.getWorkspaceBrowsers();
                WindowListPage windowListPage = new WindowListPage( workspaceBrowsers );
                windowListPage.showPageModal( editor );
                lock( typeof( BrowserCommandFactory ) )
                {
                    BrowserCommandFactory.currentWorkspaceOpen++;
                }
            }

            public override bool isRequired()
            {
                // Always returns false for this command.
                return false;
            }
        }

        [JavaFlags( 32 ), Inner]
        public class PublishByPolicyCommand : MenuCommand
        {
            [JavaFlags( 0x10 )]
            public readonly Form owner;
            [JavaFlags( 0x10 )]
            public readonly PublishingPolicy selectedPolicy;
            [JavaFlags( 0x10 )]
            public readonly FolderThumbnail thumbnail;

            public PublishByPolicyCommand( Form owner, FolderThumbnail thumbnail, PublishingPolicy selectedPolicy )
            {
                this.owner = owner;
                this.thumbnail = thumbnail;
                this.selectedPolicy = selectedPolicy;
            }

            public override void execute()
            {
                // Merges the teams, users and roles of selectedPolicy into the repository's
                // current publishing policy and writes the result back. Any failure, including a
                // cast failure on a list element, is reported, and the owner's cursor is restored.
                Cursor cursor = owner.getCursor();
                try
                {
                    ClientContext clientContext = ClientContext.getSingleton();
                    UserContext userContext = clientContext.getUserContext();
                    IAdmin admin = clientContext.getAdmin();
                    owner.setCursor( Cursor.WAIT );
                    RepositoryIdentifier repositoryIdentifier = thumbnail.getRepositoryIdentifier();
                    // The current policy is read first, so the selected entries are added to it;
                    // nothing already in the policy is removed.
                    PublishingPolicy publishingPolicy = admin.getRepositoryPublishingPolicy( clientContext.getUserContext(), repositoryIdentifier );
                    Sequence selectedTeams = selectedPolicy.getTeamNames();
                    // Each list is walked with a jgl ForwardIterator: start, then get and advance
                    // until atEnd. Elements must be String, BoundUser and Role respectively.
                    ForwardIterator forwardIterator1 = selectedTeams.start();
                    while( !forwardIterator1.atEnd() )
                    {
                        String team = (String)forwardIterator1.get();
                        publishingPolicy.addTeamName( team );
                        forwardIterator1.advance();
                    }

                    Sequence selectedUsers = selectedPolicy.getUsers();
                    ForwardIterator forwardIterator2 = selectedUsers.start();
                    while( !forwardIterator2.atEnd() )
                    {
                        BoundUser user = (BoundUser)forwardIterator2.get();
                        publishingPolicy.addUser( user );
                        forwardIterator2.advance();
                    }

                    Sequence selectedRoles = selectedPolicy.getRoles();
                    ForwardIterator forwardIterator3 = selectedRoles.start();
                    while( !forwardIterator3.atEnd() )
                    {
                        Role role = (Role)forwardIterator3.get();
                        publishingPolicy.addRole( role );
                        forwardIterator3.advance();
                    }

                    // One write stores the merged policy for the thumbnail's repository.
                    admin.setRepositoryPublishingPolicy( userContext, repositoryIdentifier, publishingPolicy );
                }
                catch( System.Exception exception )
                {
                    Throwable throwable = ThrowableWrapper.wrapThrowable( exception );
                    ApplicationContext.report(throwable);
                }
                finally
                {
                    owner.setCursor(cursor);
                }
            }
        }

        [JavaFlags( 32 ), Inner]
        public class ReplaySessionCommand : MenuCommand
        {
            [JavaFlags( 0x10 )]
            public readonly StandardBrowser editor;

            public ReplaySessionCommand( StandardBrowser editor )
            {
                this.editor = editor;
            }

            /// <summary>
            /// Lets the user pick one recorded session file and opens a playback browser of the
            /// kind the recording names. Failures, including an unknown kind, are reported.
            /// </summary>
            public override void execute()
            {
                try
                {
                    OpenFileDialog openFileDialog = new OpenFileDialog();
                    openFileDialog.setMultiselect( false );
                    openFileDialog.setDefaultExt( ".asr" );
                    openFileDialog.setInitialDir( EventRecorder.getReplayDirPath() );
                    // The two extension arguments fill the localized filter text.
                    openFileDialog.setFilter( LString.getLocalizedString( "DLG_BrowserCommandFactory_1401", ".asr", ".asr" ) );
                    if( openFileDialog.showDialog() == DialogResult.OK )
                    {
                        ClientShell clientShell = (ClientShell) editor.getCommandShell();
                        EventPlayer eventPlayer = new EventPlayer( openFileDialog.getFileName() );
                        // Target type 2 opens a design playback browser and 4 a drawing playback
                        // browser; any other value throws into the catch below.
                        int targetType = eventPlayer.getTargetObjectType();
                        switch( targetType )
                        {
                            case 2:
                                clientShell.launchPlaybackDesignBrowser( editor.getBusyBodyContextObject(), eventPlayer );
                                break;
                            case 4:
                                clientShell.launchPlaybackDrawingBrowser( editor.getBusyBodyContextObject(), eventPlayer );
                                break;
                            default:
                                throw new System.Exception( new System.Text.StringBuilder().Append( "Unsupported target object type (" ).Append( targetType ).Append( ") for playback" ).ToString() );
                        }
                    }
                }
                catch( System.Exception exception )
                {
                    Throwable problem = ThrowableWrapper.wrapThrowable( exception );
                    ApplicationContext.report( problem, true, false );
                }
            }

            public override bool isRequired()
            {
                // Returns true only when the collaboration session agent allows playback.
                return CollaborationSessionAgent.shouldEnablePlayback();
            }
        }

        [JavaFlags( 32 ), Inner]
        public class ToggleWorkspacesCommand : MenuCommand
        {
            [JavaFlags( 0x10 )]
            public readonly StandardBrowser editor;

            public ToggleWorkspacesCommand( StandardBrowser editor )
            {
                this.editor = editor;
            }

            /// <summary>
            /// With more than one workspace browser, moves the shared counter forward to pick the
            /// next browser. It tries twice so that it can step past the window that already has
            /// the focus.
            /// </summary>
            public override void execute()
            {
                try
                {
                    ClientShell clientShell = (ClientShell) editor.getCommandShell();
                    Sequence workspaceBrowsers = clientShell.getWorkspaceBrowsers();
                    if(workspaceBrowsers.size() > 1 )
                    {
                        for( int i = 0; i < 2; i++ )
                        {
                            StandardBrowser browser = null;
                            lock( typeof( BrowserCommandFactory ) )
                            {
                                BrowserCommandFactory.currentWorkspaceOpen++;
                                // The counter wraps to 0 when it runs past the list or has gone
                                // negative. Example: with 3 browsers and a counter of 2, it
                                // becomes 3 and wraps to 0.
                                if( BrowserCommandFactory.currentWorkspaceOpen >= workspaceBrowsers.size() || BrowserCommandFactory.currentWorkspaceOpen < 0 )
                                    BrowserCommandFactory.currentWorkspaceOpen = 0;
                                browser = (StandardBrowser) workspaceBrowsers.at( BrowserCommandFactory.currentWorkspaceOpen );
                            }
                            if( browser != null )
                            {
                                // If the picked browser is already the foreground window, the
                                // second pass picks the one after it.
                                if( browser.getHandle() == com.ms.wfc.win32.Windows.GetForegroundWindow() )
                                    continue;
                                newWindowSelectCommand( browser ).execute();
                                break;
                            }
                        }

                    }
                }
                catch( System.Exception exception )
                {
                    Throwable throwable = ThrowableWrapper.wrapThrowable( exception );
                    ApplicationContext.report(throwable);
                }
            }

            public override bool isRequired()
            {
                ClientShell clientShell = (ClientShell) editor.getCommandShell();
                Sequence workspaceBrowsers = clientShell.getWorkspaceBrowsers();
                int count = workspaceBrowsers.size();
                // Returns true while the counter is below the number of workspace browsers.
                return BrowserCommandFactory.currentWorkspaceOpen < count;
            }
        }

        [JavaFlags( 32 ), Inner]
        public class WindowListCommand : MenuCommand
        {
            [JavaFlags( 0x10 )]
            public readonly StandardBrowser editor;

            public WindowListCommand( StandardBrowser editor )
            {
                this.editor = editor;
            }

            public override void execute()
            {
                ClientShell clientShell = (ClientShell) editor.getCommandShell();
                Sequence workspaceBrowsers = clientShell.getWorkspaceBrowsers();
                WindowListPage windowListPage = new WindowListPage( workspaceBrowsers );
                int result = windowListPage.showPageModal( editor );
                // Only a result of 1 from the page selects the chosen browser.
                if( result == 1 )
                {
                    StandardBrowser browser = windowListPage.getSelectedBrowser();
                    newWindowSelectCommand( browser ).execute();
                }
            }
 
            public override bool isRequired()
            {
                ClientShell clientShell = (ClientShell) editor.getCommandShell();
                Sequence workspaceBrowsers = clientShell.getWorkspaceBrowsers();
                // Returns true only when there are more than six workspace browsers.
                return workspaceBrowsers.size() > 6;
            }
        }

        [JavaFlags( 32 ), Inner]
        public class WindowSelectCommand : MenuCommand
        {
            [JavaFlags( 0x10 )]
            public readonly StandardBrowser editor;

            public WindowSelectCommand( StandardBrowser editor )
            {
                this.editor = editor;
            }

            public override void execute()
            {
                try
                {
                    // Called off the browser's UI thread, the shell is fetched synchronously
                    // through invoke, and showBrowser is then queued asynchronously on the shell,
                    // so this call does not wait for the browser to appear.
                    if( editor.getInvokeRequired() )
                    {
                        ClientShell clientShell = (ClientShell) editor.invoke( new getParentInvoker( editor, "getParent" ) );
                        clientShell.invokeAsync( new showBrowserInvoker( clientShell, "showBrowser" ), new Object[] { editor } );
                    }
                    else
                    {
                        ( (ClientShell)editor.getCommandShell() ).showBrowser( editor );
                    }
                }
                catch( System.Exception exception )
                {
                    Throwable throwable = ThrowableWrapper.wrapThrowable( exception );
                    ApplicationContext.report(throwable);
                }

            }
        }

        [JavaFlags( 32 ), Inner]
        public class WorkspaceIsOpenCommand : MenuCommand
        {
            [JavaFlags( 0x10 )]
            public readonly StandardBrowser editor;
            [JavaFlags( 0x10 )]
            public readonly int index;

            public WorkspaceIsOpenCommand( StandardBrowser editor, int index )
            {
                this.editor = editor;
                this.index = index;
            }

            public override void execute()
            {
                try
                {
                    ClientShell clientShell = (ClientShell) editor.getCommandShell();
                    Sequence workspaceBrowsers = clientShell.getWorkspaceBrowsers();
                    // An index past the end of the list makes at throw, and that is reported.
                    StandardBrowser browserSelected = (StandardBrowser) workspaceBrowsers.at(index);
                    newWindowSelectCommand( browserSelected ).execute();
                    lock( typeof( BrowserCommandFactory ) )
                    {
                        // The counter is set only after the select call returns, so
                        // ToggleWorkspacesCommand steps on from this browser.
                        BrowserCommandFactory.currentWorkspaceOpen = index;
                    }
                }
                catch( System.Exception exception )
                {
                    Throwable throwable = ThrowableWrapper.wrapThrowable( exception );
                    ApplicationContext.report(throwable);
                }
            }

            public override String getMenuText()
            {
                String separator = " - ";
                ClientShell clientShell = (ClientShell) editor.getCommandShell();
                Sequence workspaceBrowsers = clientShell.getWorkspaceBrowsers();
                // An index past the end of the list gets the localized placeholder label.
                if(workspaceBrowsers.size() <= index )
                    return LString.getLocalizedString( "DLG_BrowserCommandFactory_1402" );
                StandardBrowser browser = (StandardBrowser) workspaceBrowsers.at( index );
                String windowText = browser.getText();
                int titleIndex = StringImpl.indexOf( windowText, BrowserCommandFactory.APP_TITLE );
                // The caption is cut three characters before the product title, which drops a
                // separator such as " - ". Example: Bracket - Title has the title at index 10, so
                // the name is the first 7 characters, Bracket. If the title is missing, indexOf
                // gives -1, and if it sits at index 3 or less, the whole caption is kept.
                String name = StringImpl.substring( windowText, 0, titleIndex - 3 > 0 ? titleIndex - 3 : StringImpl.length( windowText ) );
                String fileType = getFileType( browser );
                if( fileType != null )
                    name = StringImpl.concat( StringImpl.concat( name, separator ), fileType );
                // The label is the localized format filled with the one-based position and the
                // name, with the file type added when one is known.
                return LString.getLocalizedString("DLG_BrowserCommandFactory_1403", new java.lang.Integer(index + 1), name);
            }

            public virtual String getFileType( StandardBrowser editorIn )
            {
                if( editorIn is DesignEditor )
                {
                    DesignInstance instance = ((DesignEditor)editorIn).getContext().getRootDesign();
                    // The part test comes first, and sheet metal is checked only within parts.
                    // Design editors that are neither part nor assembly fall through to null.
                    if( instance.isPart() )
                    {
                        if( instance.isSheetMetal() )
                            return LString.getLocalizedString( "DOM_SHEET_METAL" );
                        return LString.getLocalizedString( "DOM_PART" );
                    }
                    if( instance.isAssembly() )
                        return LString.getLocalizedString( "DOM_ASSEMBLY" );
                }
                else
                {
                    if( editorIn is DrawingBrowser )
                        return LString.getLocalizedString( "DOM_DRAWING" );
                    if( editorIn is BOMEditor )
                        return LString.getLocalizedString( "DOM_BILL_OF_MATERIALS" );
                }
                return null;
            }

            public override bool isActive()
            {
                ClientShell clientShell = (ClientShell) editor.getCommandShell();
                Sequence workspaceBrowsers = clientShell.getWorkspaceBrowsers();
                // Returns true when the entry at index is the browser this command was built for.
                return index < workspaceBrowsers.size() && workspaceBrowsers.at( index ).Equals( editor );
            }

            public override bool isRequired()
            {
                ClientShell clientShell = (ClientShell) editor.getCommandShell();
                Sequence workspaceBrowsers = clientShell.getWorkspaceBrowsers();
                int count = workspaceBrowsers.size();
                // Returns true while index still names an entry in the workspace browser list.
                return index < count;
            }
        }

        [JavaFlags(32), Inner]
        public class TileHorizontalCommand : MenuCommand {
            public override void execute() {
                // Tiles with mode 1 and no parent, rectangle or child list.
                BrowserCommandFactory.TileWindows( 0, 1, null, 0, null );
            }
        }

        [JavaFlags( 32 ), Inner]
        public class TileVerticalCommand : MenuCommand {
            public override void execute() {
                // Tiles with mode 0 and no parent, rectangle or child list.
                BrowserCommandFactory.TileWindows( 0, 0, null, 0, null );
            }
        }

        /// <summary>
        /// Callback for EnumWindows that collects into the shared list the browser forms of the
        /// window passed as lParam's process.
        /// </summary>
        [JavaFlags( 42 )]
        private class WndEnumProc : WNDENUMPROC
        {
            private com.fenvovio.jgl.Array myWindows;

            public WndEnumProc( com.fenvovio.jgl.Array myWindows )
            {
                this.myWindows = myWindows;
            }

            public override bool wndenumproc( int hWnd, int lParam )
            {
                int[] ownerProcessId = new int[ 1 ];
                int[] windowProcessId = new int[ 1 ];
                // Each call writes the process ID of its window into element 0, so the two arrays
                // can be compared.
                User32.GetWindowThreadProcessId( lParam, ownerProcessId );
                User32.GetWindowThreadProcessId( hWnd, windowProcessId );
                if( ownerProcessId[ 0 ] == windowProcessId[ 0 ] )
                {
                    Control control = Control.fromHandle( hWnd );
                    // Only windows this process has a Control for are kept, and only when that
                    // Control is a top-level StandardBrowser that is visible and not minimised.
                    if( control != null && ( control is StandardBrowser ) && control.getTopLevel() && ( (Form)control ).getWindowState() != FormWindowState.MINIMIZED && control.getVisible() )
                        myWindows.add( control );
                }
                // Returning true keeps the enumeration going over every top-level window.
                return true;
            }
        }
    }
}
