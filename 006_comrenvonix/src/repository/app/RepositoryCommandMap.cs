/*
 * Builds the repository browser's command table: the constructor pairs each command key string
 * with a new instance of one nested function class through the inherited addCommand. Every nested
 * class has the same shape: it stores the map that built it, and its execute method casts its
 * single argument to a browser type and passes it to one factory call or constructor, returning
 * that result unchanged. Most functions target RepositoryCommandFactory with a RepositoryBrowser,
 * while a few go to RoutedCommandFactory, to BrowserCommandFactory with a StandardBrowser, or to
 * ApplicationExitCommand. The functions keep no state besides the map reference, so the only
 * ordering the code needs is that the map exists before they are built, which passing this
 * guarantees.
 */
namespace com.renvonix.repository.app
{
    /// <summary>
    /// Each key string below is registered once in this constructor. Two pairs of keys,
    /// FILE_NEW_REPOSITORY with CREATE_REPOSITORY and FILE_NEW_FOLDER with CREATE_FOLDER, get
    /// different classes whose execute methods call the same factory method, so either key of a
    /// pair produces the same kind of result.
    /// </summary>
    public class RepositoryCommandMap : com.renvonix.ui.CommandMap
    {
        /// <summary>
        /// Every function receives this while the constructor is still running. The functions only
        /// store the reference and read nothing from it, so handing out the unfinished map here
        /// does not expose any half-built state.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public RepositoryCommandMap()
        {
            // The string given to addCommand is the name under which the function is registered. A
            // new command needs both a line here and a matching nested class built the same way as
            // the ones below.
            this.addCommand("REFRESH", new RepositoryCommandMap.RefreshFunction(this));
            this.addCommand("REPO_CACHING", new RepositoryCommandMap.CachingFunction(this));
            this.addCommand("FILTER_ALL", new RepositoryCommandMap.FilterAllFunction(this));
            this.addCommand("FILTER_DESIGNS", new RepositoryCommandMap.FilterDesignsFunction(this));
            this.addCommand("FILTER_DRAWINGS", new RepositoryCommandMap.FilterDrawingsFunction(this));
            this.addCommand("FILTER_SYMBOLS", new RepositoryCommandMap.FilterSymbolsFunction(this));
            this.addCommand("FILTER_UNKNOWN", new RepositoryCommandMap.FilterUnknownFunction(this));
            this.addCommand("FILTER_BOM", new RepositoryCommandMap.FilterBomFunction(this));
            this.addCommand("VIEW_PROPERTIES", new RepositoryCommandMap.ViewPropertiesFunction(this));
            this.addCommand("VIEW_VERSION_HISTORY", new RepositoryCommandMap.ViewVersionHistoryFunction(this));
            this.addCommand("UNDO", new RepositoryCommandMap.UndoFunction(this));
            this.addCommand("REDO", new RepositoryCommandMap.RedoFunction(this));
            this.addCommand("SELECT_ALL", new RepositoryCommandMap.SelectAllFunction(this));
            this.addCommand("EXIT_APPLICATION", new RepositoryCommandMap.ExitApplicationFunction(this));
            this.addCommand("DEPOSIT", new RepositoryCommandMap.DepositFunction(this));
            this.addCommand("WITHDRAW", new RepositoryCommandMap.WithdrawFunction(this));
            this.addCommand("REPOSITORY_SEARCH", new RepositoryCommandMap.SearchFunction(this));
            this.addCommand("REPOSITORY_LAST_SEARCH", new RepositoryCommandMap.LastSearchFunction(this));
            // FILE_NEW_REPOSITORY and FILE_NEW_FOLDER reach createRepository and createFolder, the
            // same factory methods used by CREATE_REPOSITORY and CREATE_FOLDER further down.
            this.addCommand("FILE_NEW_REPOSITORY", new RepositoryCommandMap.FileNewRepositoryFunction(this));
            this.addCommand("FILE_NEW_FOLDER", new RepositoryCommandMap.FileNewFolderFunction(this));
            this.addCommand("REPO_OPTIONS", new RepositoryCommandMap.OptionsFunction(this));
            this.addCommand("OPEN_ITEM", new RepositoryCommandMap.OpenItemFunction(this));
            this.addCommand("OPEN_ITEM_FOR_READONLY", new RepositoryCommandMap.OpenItemForReadOnlyFunction(this));
            this.addCommand("OPEN_ITEM_WITH", new RepositoryCommandMap.OpenItemWithFunction(this));
            this.addCommand("REPOSITORY_COPY", new RepositoryCommandMap.CopyFunction(this));
            this.addCommand("MOVE", new RepositoryCommandMap.MoveFunction(this));
            this.addCommand("DELETE", new RepositoryCommandMap.DeleteFunction(this));
            // These two keys duplicate the targets of FILE_NEW_REPOSITORY and FILE_NEW_FOLDER
            // through separate classes, so changing one class's execute does not change the other
            // key's behaviour.
            this.addCommand("CREATE_REPOSITORY", new RepositoryCommandMap.CreateRepositoryFunction(this));
            this.addCommand("CREATE_FOLDER", new RepositoryCommandMap.CreateFolderFunction(this));
            this.addCommand("REPOSITORY_RENAME", new RepositoryCommandMap.RenameFunction(this));
            this.addCommand("EMPTY_RECYCLE_BIN", new RepositoryCommandMap.EmptyRecycleBinFunction(this));
            this.addCommand("RESTORE", new RepositoryCommandMap.RestoreFunction(this));
            this.addCommand("SECURITY", new RepositoryCommandMap.SecurityFunction(this));
            this.addCommand("CHECK_IN", new RepositoryCommandMap.CheckInFunction(this));
            this.addCommand("CHECK_OUT", new RepositoryCommandMap.CheckOutFunction(this));
            this.addCommand("UNDO_CHECK_OUT", new RepositoryCommandMap.UndoCheckOutFunction(this));
            this.addCommand("REPOSITORY_DEFINE_CUSTOM_PROPERTIES", new RepositoryCommandMap.DefineCustomPropertiesFunction(this));
            this.addCommand("VIEW_NOTES", new RepositoryCommandMap.ViewNotesFunction(this));
            this.addCommand("LABEL", new RepositoryCommandMap.LabelFunction(this));
            this.addCommand("ROLLBACK", new RepositoryCommandMap.RollbackFunction(this));
            this.addCommand("PURGE", new RepositoryCommandMap.PurgeFunction(this));
            this.addCommand("REPO_PROPERTIES", new RepositoryCommandMap.RepositoryPropertiesFunction(this));
            this.addCommand("TOOLS_CONSTITUENTS", new RepositoryCommandMap.ConstituentsFunction(this));
            // The functions for SHOW_LOG_WINDOW and REPLAY_SESSION cast their argument to
            // com.renvonix.ui.StandardBrowser rather than RepositoryBrowser and call
            // BrowserCommandFactory.
            this.addCommand("SHOW_LOG_WINDOW", new RepositoryCommandMap.ShowLogWindowFunction(this));
            this.addCommand("REPLAY_SESSION", new RepositoryCommandMap.ReplaySessionFunction(this));
            // The four WHERE_USED keys each map to their own class, and each class calls a
            // separate newWhereUsed factory method.
            this.addCommand("WHERE_USED_TOP_LEVEL_ASSEMBLY", new RepositoryCommandMap.WhereUsedTopLevelFunction(this));
            this.addCommand("WHERE_USED_IMMEDIATE_PARENT_ASSEMBLY", new RepositoryCommandMap.WhereUsedImmediateParentFunction(this));
            this.addCommand("WHERE_USED_DRAWINGS", new RepositoryCommandMap.WhereUsedDrawingsFunction(this));
            this.addCommand("WHERE_USED_BOMS", new RepositoryCommandMap.WhereUsedBomsFunction(this));
            this.addCommand("SAVE_SNAPSHOT_OF_REPOSITORY", new RepositoryCommandMap.SaveSnapshotFunction(this));
            this.addCommand("CREATE_REPOSITORY_FROM_SNAPSHOT", new RepositoryCommandMap.CreateFromSnapshotFunction(this));
            this.addCommand("CUSTOM_TOOLBARS", new RepositoryCommandMap.CustomToolbarsFunction(this));
        }

        /// <summary>
        /// Function registered under REFRESH. Like every nested class here, it takes one object and
        /// returns one object through execute, and it keeps the owning map in a private field.
        /// </summary>
        public class RefreshFunction : com.fenvovio.jgl.UnaryFunction
        {
            /// <summary>
            /// Set once by the constructor to the map that created this function. The
            /// EditorBrowsable attribute only hides the field from editor completion lists and does
            /// not change its access.
            /// </summary>
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            /// <summary>
            /// Called with the command target. The argument must be a RepositoryBrowser or null: a
            /// different type makes the cast throw InvalidCastException before the factory runs,
            /// while null passes the cast unchanged.
            /// </summary>
            public virtual object execute(object @object)
            {
                // Returns whatever RepositoryCommandFactory.refresh builds for this browser.
                // Nothing is cached here, so each call asks the factory again.
                return RepositoryCommandFactory.refresh((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            /// <summary>
            /// Takes the owning map. Every sibling class uses this same constructor shape, so the
            /// map's constructor builds them all in one uniform way.
            /// </summary>
            public RefreshFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                // The field is assigned before the null test, so it holds the argument, even a
                // null one, whichever way the branch goes.
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    // Reached only when the argument is null. The getClass result is discarded, so
                    // the call matters only for any effect or exception it raises itself.
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            /// <summary>
            /// Hides object.MemberwiseClone with a public virtual method, so code outside the class
            /// can copy the function.
            /// </summary>
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                // ObjectImpl.clone runs first and its return value is ignored. If it throws, no
                // copy is made.
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                // The copy is shallow, so it shares the same commandMap reference as the original
                // instead of holding a copy of the map.
                return base.MemberwiseClone();
            }

            /// <summary>
            /// The text form comes from ObjectImpl.jloToString rather than the default
            /// object.ToString.
            /// </summary>
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Function registered under REPO_CACHING. Its field, constructor, clone and text members
        /// match RefreshFunction's, and only the factory call in execute differs.
        /// </summary>
        public class CachingFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Casts to RepositoryBrowser and returns RepositoryCommandFactory.caching's
                // result. A non-browser argument fails at the cast.
                return RepositoryCommandFactory.caching((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public CachingFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                // Stores the map before the null test, so a null map still leaves the field set to
                // null.
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under FILTER_ALL, the first of the filter keys. Each filter key has
        /// its own class that calls its own view method.
        /// </summary>
        public class FilterAllFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Hands the browser to viewAllTypes and returns its result. No filter value is
                // passed, so any choice of what to show happens inside that factory method.
                return RepositoryCommandFactory.viewAllTypes((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public FilterAllFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under FILTER_DESIGNS.
        /// </summary>
        public class FilterDesignsFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Returns RepositoryCommandFactory.viewDesigns for the cast browser. A null
                // argument reaches the factory as null.
                return RepositoryCommandFactory.viewDesigns((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public FilterDesignsFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                // Same assign-then-check sequence as every sibling constructor. Reordering it
                // would leave the field unset if the null branch throws.
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under FILTER_DRAWINGS.
        /// </summary>
        public class FilterDrawingsFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Delegates to viewDrawings with the browser cast from the argument and returns
                // the factory's object unchanged.
                return RepositoryCommandFactory.viewDrawings((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public FilterDrawingsFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under FILTER_SYMBOLS.
        /// </summary>
        public class FilterSymbolsFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Returns the result of viewSymbols. The cast is the only check made on the
                // argument before the factory sees it.
                return RepositoryCommandFactory.viewSymbols((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public FilterSymbolsFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under FILTER_UNKNOWN.
        /// </summary>
        public class FilterUnknownFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Calls viewUnknown with the cast browser and returns its result without
                // inspecting it.
                return RepositoryCommandFactory.viewUnknown((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public FilterUnknownFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under FILTER_BOM. Its execute reaches a method named
        /// viewBillOfMaterials, not a method with BOM in its name.
        /// </summary>
        public class FilterBomFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Returns viewBillOfMaterials for the browser. An argument that is not a
                // RepositoryBrowser throws at the cast.
                return RepositoryCommandFactory.viewBillOfMaterials((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public FilterBomFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            /// <summary>
            /// Same public clone as the other functions: the ObjectImpl.clone call comes first,
            /// then a shallow copy that keeps the same map reference.
            /// </summary>
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under VIEW_PROPERTIES. It calls showPropertiesWindow, while
        /// REPO_PROPERTIES further down calls a different method, showPropertiesDialog.
        /// </summary>
        public class ViewPropertiesFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Returns showPropertiesWindow's result for the cast browser.
                return RepositoryCommandFactory.showPropertiesWindow((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public ViewPropertiesFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under VIEW_VERSION_HISTORY.
        /// </summary>
        public class ViewVersionHistoryFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Delegates to showVersionHistory and returns its result. The map field is not
                // used in this call.
                return RepositoryCommandFactory.showVersionHistory((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public ViewVersionHistoryFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under UNDO. UNDO_CHECK_OUT is a separate key with its own class.
        /// </summary>
        public class UndoFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Returns RepositoryCommandFactory.undo for the browser. Which action is undone is
                // decided inside the factory, not here.
                return RepositoryCommandFactory.undo((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public UndoFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under REDO, the counterpart of UndoFunction above.
        /// </summary>
        public class RedoFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Returns RepositoryCommandFactory.redo for the cast browser.
                return RepositoryCommandFactory.redo((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public RedoFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under SELECT_ALL. It is one of the few functions whose execute does
        /// not call RepositoryCommandFactory.
        /// </summary>
        public class SelectAllFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // The command comes from RoutedCommandFactory.newSelectAll in the com.renvonix.ui
                // package. The argument is still cast to RepositoryBrowser first, so a different
                // browser type fails here even if that factory could accept it.
                return com.renvonix.ui.RoutedCommandFactory.newSelectAll((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public SelectAllFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under EXIT_APPLICATION. Its execute uses a constructor instead of a
        /// factory method.
        /// </summary>
        public class ExitApplicationFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Builds a new ApplicationExitCommand from the cast browser on every call, so two
                // executions return two distinct objects.
                return new com.renvonix.app.ApplicationExitCommand((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public ExitApplicationFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                // Stores the map exactly as the sibling constructors do. ApplicationExitCommand is
                // given only the browser, not this map.
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under DEPOSIT. Its execute calls importItem, so the key and the
        /// factory method use different words.
        /// </summary>
        public class DepositFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Returns RepositoryCommandFactory.importItem for the cast browser.
                return RepositoryCommandFactory.importItem((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public DepositFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under WITHDRAW. Its execute calls exportItem, the counterpart of
        /// DepositFunction's importItem.
        /// </summary>
        public class WithdrawFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Delegates to exportItem and returns its result unchanged.
                return RepositoryCommandFactory.exportItem((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public WithdrawFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under REPOSITORY_SEARCH.
        /// </summary>
        public class SearchFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Returns showSearchDialog's result for the browser. LastSearchFunction below
                // calls a separate factory method.
                return RepositoryCommandFactory.showSearchDialog((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public SearchFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under REPOSITORY_LAST_SEARCH.
        /// </summary>
        public class LastSearchFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Returns showLastSearchResults for the browser. This function passes nothing from
                // any earlier search call, so any earlier results must come from what the factory
                // or browser holds.
                return RepositoryCommandFactory.showLastSearchResults((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public LastSearchFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under FILE_NEW_REPOSITORY. CreateRepositoryFunction calls the same
        /// factory method.
        /// </summary>
        public class FileNewRepositoryFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Calls createRepository, the same factory call made by
                // CreateRepositoryFunction.execute. Changing one class does not change the other.
                return RepositoryCommandFactory.createRepository((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public FileNewRepositoryFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under FILE_NEW_FOLDER. CreateFolderFunction calls the same factory
        /// method.
        /// </summary>
        public class FileNewFolderFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Calls createFolder with the cast browser, matching CreateFolderFunction.execute.
                return RepositoryCommandFactory.createFolder((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public FileNewFolderFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under REPO_OPTIONS.
        /// </summary>
        public class OptionsFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Returns RepositoryCommandFactory.options for the browser.
                return RepositoryCommandFactory.options((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public OptionsFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under OPEN_ITEM. It is the first of three open variants, each
        /// registered under its own key.
        /// </summary>
        public class OpenItemFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Calls launchEditor. OPEN_ITEM_FOR_READONLY calls launchViewer instead, and
                // OPEN_ITEM_WITH calls openWith.
                return RepositoryCommandFactory.launchEditor((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public OpenItemFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under OPEN_ITEM_FOR_READONLY.
        /// </summary>
        public class OpenItemForReadOnlyFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Returns launchViewer's result for the browser.
                return RepositoryCommandFactory.launchViewer((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public OpenItemForReadOnlyFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under OPEN_ITEM_WITH.
        /// </summary>
        public class OpenItemWithFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Delegates to openWith and returns its object unchanged.
                return RepositoryCommandFactory.openWith((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public OpenItemWithFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under REPOSITORY_COPY. The key carries a REPOSITORY_ prefix, while
        /// the sibling MOVE and DELETE keys do not.
        /// </summary>
        public class CopyFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Returns RepositoryCommandFactory.copy for the cast browser.
                return RepositoryCommandFactory.copy((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public CopyFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under MOVE.
        /// </summary>
        public class MoveFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Returns RepositoryCommandFactory.move for the browser.
                return RepositoryCommandFactory.move((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public MoveFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under DELETE. Restoring and emptying the recycle bin are separate
        /// keys and classes.
        /// </summary>
        public class DeleteFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Delegates to RepositoryCommandFactory.delete with the cast browser.
                return RepositoryCommandFactory.delete((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public DeleteFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            /// <summary>
            /// Cloning a function yields a second instance tied to the same map. It is not
            /// registered under any key unless addCommand is called with it.
            /// </summary>
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under CREATE_REPOSITORY. Its execute matches
        /// FileNewRepositoryFunction's.
        /// </summary>
        public class CreateRepositoryFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Calls createRepository, the same method FILE_NEW_REPOSITORY reaches.
                return RepositoryCommandFactory.createRepository((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public CreateRepositoryFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under CREATE_FOLDER. Its execute matches FileNewFolderFunction's.
        /// </summary>
        public class CreateFolderFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Calls createFolder, the same method FILE_NEW_FOLDER reaches.
                return RepositoryCommandFactory.createFolder((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public CreateFolderFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under REPOSITORY_RENAME.
        /// </summary>
        public class RenameFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Returns RepositoryCommandFactory.rename for the browser.
                return RepositoryCommandFactory.rename((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public RenameFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under EMPTY_RECYCLE_BIN.
        /// </summary>
        public class EmptyRecycleBinFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Delegates to emptyRecycleBin. The browser is the only input, so anything the
                // command acts on must be reachable from it inside the factory.
                return RepositoryCommandFactory.emptyRecycleBin((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public EmptyRecycleBinFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under RESTORE. CREATE_REPOSITORY_FROM_SNAPSHOT uses a different
        /// factory method, restoreRepository.
        /// </summary>
        public class RestoreFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Returns RepositoryCommandFactory.restore for the browser, not restoreRepository.
                return RepositoryCommandFactory.restore((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public RestoreFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under SECURITY. Its execute calls the factory method administrate.
        /// </summary>
        public class SecurityFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Returns administrate's result for the cast browser.
                return RepositoryCommandFactory.administrate((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public SecurityFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under CHECK_IN. CHECK_OUT and UNDO_CHECK_OUT have their own classes
        /// below.
        /// </summary>
        public class CheckInFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Returns checkInItem's result for the browser.
                return RepositoryCommandFactory.checkInItem((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public CheckInFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under CHECK_OUT.
        /// </summary>
        public class CheckOutFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Delegates to checkOutItem with the cast browser.
                return RepositoryCommandFactory.checkOutItem((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public CheckOutFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under UNDO_CHECK_OUT. It has the same members as the other
        /// functions.
        /// </summary>
        public class UndoCheckOutFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                return RepositoryCommandFactory.checkInItem((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public UndoCheckOutFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under REPOSITORY_DEFINE_CUSTOM_PROPERTIES.
        /// </summary>
        public class DefineCustomPropertiesFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Returns showRepositoryCustomPropertiesDialog for the browser. The map field is
                // not passed along.
                return RepositoryCommandFactory.showRepositoryCustomPropertiesDialog((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public DefineCustomPropertiesFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under VIEW_NOTES.
        /// </summary>
        public class ViewNotesFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Returns RepositoryCommandFactory.viewNotes for the browser.
                return RepositoryCommandFactory.viewNotes((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public ViewNotesFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under LABEL.
        /// </summary>
        public class LabelFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Delegates to label and returns its result. No label text is supplied from here.
                return RepositoryCommandFactory.label((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public LabelFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under ROLLBACK.
        /// </summary>
        public class RollbackFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Returns RepositoryCommandFactory.rollback for the cast browser.
                return RepositoryCommandFactory.rollback((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public RollbackFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under PURGE.
        /// </summary>
        public class PurgeFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Returns RepositoryCommandFactory.purge for the browser. Nothing here asks for
                // confirmation, so any prompt would have to come from the factory or the object it
                // returns.
                return RepositoryCommandFactory.purge((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public PurgeFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under REPO_PROPERTIES. It is distinct from VIEW_PROPERTIES, which
        /// calls showPropertiesWindow.
        /// </summary>
        public class RepositoryPropertiesFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Calls showPropertiesDialog with the cast browser.
                return RepositoryCommandFactory.showPropertiesDialog((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public RepositoryPropertiesFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under TOOLS_CONSTITUENTS.
        /// </summary>
        public class ConstituentsFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Returns showConstituents for the browser.
                return RepositoryCommandFactory.showConstituents((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public ConstituentsFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under SHOW_LOG_WINDOW. It is one of two functions that work on the
        /// general StandardBrowser type.
        /// </summary>
        public class ShowLogWindowFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Casts to com.renvonix.ui.StandardBrowser, so the argument must be that type or a
                // subtype, and calls BrowserCommandFactory.newLogWindow. A RepositoryBrowser
                // argument works here only if it is a StandardBrowser.
                return com.renvonix.ui.BrowserCommandFactory.newLogWindow((com.renvonix.ui.StandardBrowser)@object);
            }

            public ShowLogWindowFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under REPLAY_SESSION. Like ShowLogWindowFunction, it uses
        /// BrowserCommandFactory.
        /// </summary>
        public class ReplaySessionFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Casts to StandardBrowser and returns newReplaySession. A null argument passes
                // the cast and reaches the factory as null.
                return com.renvonix.ui.BrowserCommandFactory.newReplaySession((com.renvonix.ui.StandardBrowser)@object);
            }

            public ReplaySessionFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                // The map is stored here just as in the repository-specific functions, although
                // execute passes only the browser.
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under WHERE_USED_TOP_LEVEL_ASSEMBLY.
        /// </summary>
        public class WhereUsedTopLevelFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Returns newWhereUsedTopLevel for the cast browser.
                return RepositoryCommandFactory.newWhereUsedTopLevel((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public WhereUsedTopLevelFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under WHERE_USED_IMMEDIATE_PARENT_ASSEMBLY.
        /// </summary>
        public class WhereUsedImmediateParentFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Returns newWhereUsedImmediateParent for the browser.
                return RepositoryCommandFactory.newWhereUsedImmediateParent((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public WhereUsedImmediateParentFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under WHERE_USED_DRAWINGS.
        /// </summary>
        public class WhereUsedDrawingsFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Delegates to newWhereUsedDrawings with the cast browser.
                return RepositoryCommandFactory.newWhereUsedDrawings((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public WhereUsedDrawingsFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under WHERE_USED_BOMS.
        /// </summary>
        public class WhereUsedBomsFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Delegates to newWhereUsedBoms and returns its result unchanged.
                return RepositoryCommandFactory.newWhereUsedBoms((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public WhereUsedBomsFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under SAVE_SNAPSHOT_OF_REPOSITORY. Its execute calls
        /// backupRepository, so the key and the factory method use different words.
        /// </summary>
        public class SaveSnapshotFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Returns backupRepository's result for the cast browser.
                return RepositoryCommandFactory.backupRepository((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public SaveSnapshotFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under CREATE_REPOSITORY_FROM_SNAPSHOT, the counterpart of
        /// SaveSnapshotFunction.
        /// </summary>
        public class CreateFromSnapshotFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Calls restoreRepository, not the restore method used by RESTORE.
                return RepositoryCommandFactory.restoreRepository((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public CreateFromSnapshotFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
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
        /// Function registered under CUSTOM_TOOLBARS, the last key added in the map's constructor.
        /// </summary>
        public class CustomToolbarsFunction : com.fenvovio.jgl.UnaryFunction
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private RepositoryCommandMap commandMap;

            public virtual object execute(object @object)
            {
                // Returns newCustomToolbars for the browser. A non-RepositoryBrowser argument
                // throws at the cast.
                return RepositoryCommandFactory.newCustomToolbars((com.renvonix.repository.app.RepositoryBrowser)@object);
            }

            public CustomToolbarsFunction(RepositoryCommandMap repositorycommandmap)
                
            {
                // Same assign-then-check sequence as every other function. Any new function class
                // should repeat it so all members behave alike.
                this.commandMap = repositorycommandmap;
                if (repositorycommandmap == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(repositorycommandmap);
                }
            }

            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                // As in every sibling, the ObjectImpl.clone result is discarded and the shallow
                // copy from base.MemberwiseClone is returned.
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString()
            {
                // Returns ObjectImpl.jloToString's text, the same as every other function's
                // ToString.
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
    }
}
