/*
 * Builds the menu commands that an engineering browser offers: deleting, editing and viewing the
 * selection, inserting annotations and stored custom symbols, moving selections to layers, and the
 * sketch tools for drawing, constraining, dimensioning, patterning, transforming and cutting
 * holes. Each static new… method wraps the browser in a nested command class, or in a shared
 * plugin or constraint command, and returns it as a MenuCommand. The command keeps that browser,
 * or its context, and answers execute, isAvailable, isRequired, isActive and getAlerter by
 * querying the browser's engineering context, its block definition context while sketching, the
 * viewer's current listener, or the user profile. Many sketch commands let the base plugin command
 * run first and then open their settings page only if the browser is sketching afterwards. Model
 * edits are wrapped in start and stop change calls, and a stop is made only when the matching
 * start opened the change.
 */
using System;
using System.ComponentModel;
using com.renvonix.admin;
using com.renvonix.client;
using com.renvonix.design.app;
using com.renvonix.design.client;
using com.renvonix.drawing;
using com.renvonix.drawing.app;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.repository;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.app
{
    /// <summary>
    /// Holds no fields of its own. Every command gets what it needs from the browser passed to its
    /// factory method, so each command instance is bound to one browser for its whole life, and a
    /// browser needs its own set of commands.
    /// </summary>
    public class EngineeringCommandFactory
    {
        /// <summary>
        /// Decides whether the first selected element is a design that was added to a design
        /// boolean from outside the current design's own inclusion tree. DeleteCommand uses it to
        /// refuse deletion of such members. The method resolves the selection to a DesignInstance,
        /// then looks at who owns that instance's root inclusion. If the selection is neither a
        /// design nor a topology instance, the result is false.
        /// </summary>
        private static bool isNonDesignBooleanInclusionSelected(DesignEditor editorIn)
        {
            // Outside a design boolean context the question does not arise, so the answer is false
            // without looking at the selection.
            if (!editorIn.getContext().getIsDesignBooleanContext())
            {
                return false;
            }
            // Only the first selected element is examined. With several elements selected, the
            // rest do not affect the result.
            Object selectedObj = editorIn.getContext().getCurrentFirstSelectedElement();
            DesignInstance selectedDesignInst = null;
            if (selectedObj is DesignInstance)
            {
                selectedDesignInst = (DesignInstance)selectedObj;
            }
            else if (selectedObj is TopologyInstance)
            {
                // A picked face or edge counts as its owning part, so selecting geometry of a
                // foreign member gives the same answer as selecting the member itself.
                selectedDesignInst = ((TopologyInstance)selectedObj).getPart();
            }
            // When selectedDesignInst is still null here, because nothing is selected or the
            // element is of another type, control falls through to the final false.
            if (selectedDesignInst != null)
            {
                InclusionInstance inclusionInst = selectedDesignInst.getOwner();
                if (inclusionInst != null)
                {
                    // The walk goes to the root inclusion, not the immediate owner. A design
                    // nested several levels deep is judged by the top of its tree. Example: part P
                    // sits in inclusion B, whose root A belongs to design X. If the editor's
                    // current design is Y, the result is true. If the current design is X, the
                    // result is false.
                    InclusionInstance rootInclusionInst = inclusionInst.getRoot();
                    if ((rootInclusionInst != null) && (rootInclusionInst.getOwner() != editorIn.getCurrentDesign()))
                    {
                        //not a design instance directly in the current design of a boolean context -- must have been added explicitly to make this design a member of a boolean
                        return true;
                    }
                }
                else if (!selectedDesignInst.isDedicatedAssembly())
                {
                    //not a design instance and not a dedicated assembly -- must have just been picked from the gfx plane and added to a design boolean
                    return true;
                }
            }
            // Reached for designs whose root inclusion belongs to the current design, for a root
            // of null, for dedicated assemblies that have no owner, and for empty or unrelated
            // selections.
            return false;
        }

        /// <summary>
        /// The factory methods below only pick the command class. Passing the same browser to two
        /// factories yields two independent command objects.
        /// </summary>
        public static MenuCommand newAdvancedPick(EngineeringBrowser engineeringBrowserIn)
        {
            // The command keeps only the browser, so the extended pick always acts on whatever
            // that browser is showing when the command runs.
            return new EngineeringCommandFactory.AdvancedPickCommand(engineeringBrowserIn);
        }

        public static MenuCommand newDelete(EngineeringBrowser engineeringBrowserIn)
        {
            return new EngineeringCommandFactory.DeleteCommand(engineeringBrowserIn);
        }

        public static MenuCommand newEditSelection(EngineeringBrowser engineeringBrowserIn)
        {
            return new EngineeringCommandFactory.EditSelectionCommand(engineeringBrowserIn);
        }

        public static MenuCommand newInsertDatum(EngineeringBrowser engineeringBrowserIn)
        {
            return new EngineeringCommandFactory.InsertDatumCommand(engineeringBrowserIn);
        }

        public static MenuCommand newInsertDatumTarget(EngineeringBrowser engineeringBrowserIn)
        {
            return new EngineeringCommandFactory.InsertDatumTargetCommand(engineeringBrowserIn);
        }

        public static MenuCommand newInsertNote(EngineeringBrowser engineeringBrowserIn)
        {
            return new EngineeringCommandFactory.InsertNoteCommand(engineeringBrowserIn);
        }

        public static MenuCommand newInsertFinish(EngineeringBrowser engineeringBrowserIn)
        {
            return new EngineeringCommandFactory.InsertFinishCommand(engineeringBrowserIn);
        }

        public static MenuCommand newInsertGDT(EngineeringBrowser engineeringBrowserIn)
        {
            return new EngineeringCommandFactory.InsertGDTCommand(engineeringBrowserIn);
        }

        public static MenuCommand newInsertWeld(EngineeringBrowser engineeringBrowserIn)
        {
            return new EngineeringCommandFactory.InsertWeldCommand(engineeringBrowserIn);
        }

        /// <summary>
        /// Runs the browser's extended pick. It does not override availability, so the rules of the
        /// base MenuCommand decide when it is enabled.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class AdvancedPickCommand : MenuCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            /// <summary>
            /// Delegates entirely to the browser and makes no change bracket here. Any model change
            /// made by the pick must be bracketed inside pickObjectExtended.
            /// </summary>
            override public void execute()
            {
                this.browser.pickObjectExtended();
            }

            public AdvancedPickCommand(EngineeringBrowser browser)
            {
                this.browser = browser;
            }
        }

        /// <summary>
        /// Deletes what the browser's edit alerter reports as deletable. It first confirms with the
        /// user when a helper primitive is among the objects, and enablement combines edit mode,
        /// boolean membership, collaboration rights and per-owner delete rights.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class DeleteCommand : MenuCommand
        {
            /// <summary>
            /// Captured once from browser.getEditAlerter() in the constructor. The same alerter
            /// supplies the deletable list, performs the delete, answers canDelete and is handed
            /// out by getAlerter, so menu refreshes track exactly the object that does the work.
            /// </summary>
            private StandardEditAlerter alerter;

            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            override public void execute()
            {
                // A null list skips the helper check entirely and goes straight to the delete
                // call.
                Sequence delObjects = this.alerter.getDeletableObjects();
                if (delObjects != null)
                {
                    java.util.Enumeration elements = delObjects.elements();
                    while (elements.hasMoreElements())
                    {
                        Object deletableObject = elements.nextElement();
                        // Objects that are not IPrimitive are passed over. Only primitives can
                        // carry the helper flag that triggers the prompt.
                        if (deletableObject is IPrimitive)
                        {
                            if (((IPrimitive)deletableObject).isHelper())
                            {
                                // The user is asked at most once. A return of 7 abandons the whole
                                // command before any change bracket is opened, so nothing is
                                // deleted. Any other answer breaks out of the loop so later helper
                                // primitives do not prompt again. Example: with three helper
                                // primitives selected, one prompt appears, and a non-7 answer
                                // deletes all three.
                                if (FlatMessageBox.show(this.browser, LString.getLocalizedString("MSG_DELETE_HELPER_PRIMITIVE"), LString.getLocalizedString("MSG_DELETE_CAPTION"), 52) == 7)
                                {
                                    return;
                                }
                                break;
                            }
                        }
                    }
                }
                // The change bracket is taken from the engineering context, not the alerter, so
                // listeners on the context see one start and one stop around the delete.
                EngineeringContext engCtx = this.browser.getEngineeringContext();
                // startedChange is kept because noteStartChange may report that a change was
                // already open. In that case this command must not close it, and whoever opened it
                // will.
                bool startedChange = engCtx.noteStartChange();
                // The finally block guarantees that a change opened here is closed even if
                // alerter.delete throws, which keeps the context's start and stop calls balanced.
                try
                {
                    this.alerter.delete();
                }
                finally
                {
                    if (startedChange)
                    {
                        engCtx.noteStopChange();
                    }
                }
            }

            /// <summary>
            /// The checks run from cheapest to most specific, and the first failing rule disables
            /// the command. Edit mode, boolean membership and collaboration rights all come before
            /// the alerter's own canDelete.
            /// </summary>
            override public bool isAvailable()
            {
                // Both conditions must fail to block the command. Being in sub mode, or a context
                // that allows concurrent feature edits, is enough to continue.
                if ((!this.browser.isInSubMode()) && (!this.browser.getEngineeringContext().isAllowingConcurrentFeatureEdit()))
                {
                    return false;
                }
                // Only a DesignEditor can hold design boolean members, so other browsers skip this
                // rule.
                if (this.browser is DesignEditor)
                {
                    DesignEditor editor = (DesignEditor)this.browser;
                    if (EngineeringCommandFactory.isNonDesignBooleanInclusionSelected(editor))
                    {
                        return false;
                    }
                }
                // A collaborator without the baton may delete only redlines they created. The
                // collaboration state is read fresh from the context on each call.
                if ((this.browser.getEngineeringContext().isCollaborating()) && (!this.browser.getEngineeringContext().isBatonHolder()))
                {
                    Sequence delObjs = this.alerter.getDeletableObjects();
                    // Only the front of the deletable list is inspected. The command is disabled
                    // when the list is null or when its first object does not hold a redline.
                    if (delObjs == null || !(delObjs.front() is IRedlineHolder))
                    {
                        return false;
                    }
                    else
                    {
                        Redline redline = ((IRedlineHolder)delObjs.front()).getRedline();
                        // The creator name is compared with the signed-in user's name through
                        // StringImpl.equals. A redline made by any other user keeps Delete
                        // disabled for a non-baton holder.
                        if (!StringImpl.equals(redline.getCreator(), ClientContext.getSingleton().getUserContext().getUser().getUserName()))
                        {
                            return false;
                        }
                    }
                }
                // Every selected element is visited, not just the first, because one undeletable
                // owner anywhere in the selection disables the command.
                Sequence els = this.browser.getEngineeringContext().getCurrentSelectedElements();
                if (els != null)
                {
                    ForwardIterator iter = els.start();
                    while (!iter.atEnd())
                    {
                        Object selectedElement = iter.nextElement();
                        if (selectedElement is TopologyInstance)
                        {
                            DesignInstance owner = ((TopologyInstance)selectedElement).getOwner();
                            // Topology of the current design instance is skipped, so geometry of
                            // the part being edited never blocks deletion through its owner.
                            if (owner.isCurrent())
                            {
                                continue;
                            }
                            else if (!owner.canDelete())
                            {
                                // A non-current owner that refuses deletion disables the command
                                // at once. Elements that are not TopologyInstance are left to the
                                // alerter's check below.
                                return false;
                            }
                        }
                    }
                }
                // After all the browser-level rules pass, the alerter has the final say. An empty
                // or undeletable set reported by it still disables the command.
                return this.alerter.canDelete();
            }

            /// <summary>
            /// The command is required everywhere except when a DesignEditor's first selection is a
            /// configuration of a design instance that is not current. In that case it is required
            /// only for the current instance's configuration.
            /// </summary>
            override public bool isRequired()
            {
                if (this.browser is DesignEditor)
                {
                    Object selectedElement = ((DesignEditor)this.browser).getContext().getCurrentFirstSelectedElement();
                    if (!(selectedElement is DesignConfigurationInstance))
                    {
                        return true;
                    }
                    // Example: the selection is a configuration of a non-current design instance.
                    // isCurrent returns false, so the command is not required.
                    return ((DesignConfigurationInstance)selectedElement).getDesignInstance().isCurrent();
                }
                return true;
            }

            override public Alerter getAlerter()
            {
                return this.alerter;
            }

            /// <summary>
            /// The browser is stored first because the alerter is read from it on the next line.
            /// </summary>
            public DeleteCommand(EngineeringBrowser browser)
            {
                this.browser = browser;
                this.alerter = this.browser.getEditAlerter();
            }
        }

        /// <summary>
        /// Opens the first selected object for editing through the engineering context, wrapped in
        /// the same conditional change bracket as DeleteCommand.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        public class EditSelectionCommand : MenuCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            /// <summary>
            /// Only the first selected element is edited. The second argument of editObject is
            /// always true from this command.
            /// </summary>
            override public void execute()
            {
                EngineeringContext ctx = this.browser.getEngineeringContext();
                Object selectedElement = ctx.getCurrentFirstSelectedElement();
                // As in delete, the stop is issued only if this call opened the change, and the
                // finally block keeps start and stop balanced when editObject throws.
                bool startedChange = ctx.noteStartChange();
                try
                {
                    ctx.editObject(selectedElement, true);
                }
                finally
                {
                    if (startedChange)
                    {
                        ctx.noteStopChange();
                    }
                }
            }

            /// <summary>
            /// While sketching, availability is judged against the block definition context, which
            /// the ternary treats as an EngineeringContext. Outside sketching it uses the
            /// engineering context. An empty selection makes the command unavailable before
            /// canEditObject is asked.
            /// </summary>
            override public bool isAvailable()
            {
                EngineeringContext ctx = (!this.browser.isSketching()? this.browser.getEngineeringContext(): this.browser.getBlockDefinitionContext());
                return ((ctx.countCurrentSelectedElements() > 0) && ctx.canEditObject(ctx.getCurrentFirstSelectedElement()));
            }

            /// <summary>
            /// Same rule as DeleteCommand.isRequired: in a DesignEditor, a configuration selection
            /// makes the command required only when its design instance is current.
            /// </summary>
            override public bool isRequired()
            {
                if (this.browser is DesignEditor)
                {
                    Object selectedElement = ((DesignEditor)this.browser).getContext().getCurrentFirstSelectedElement();
                    if (!(selectedElement is DesignConfigurationInstance))
                    {
                        return true;
                    }
                    return ((DesignConfigurationInstance)selectedElement).getDesignInstance().isCurrent();
                }
                return true;
            }

            /// <summary>
            /// Keeps only the browser, and the context is looked up again on every call, so a
            /// context swapped on the browser is picked up.
            /// </summary>
            public EditSelectionCommand(EngineeringBrowser browser)
            {
                this.browser = browser;
            }
        }

        /// <summary>
        /// Starts a new datum annotation. It prepares the context's datum mediator, activates it as
        /// the browser's annotation plugin, then opens the datum page.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class InsertDatumCommand : MenuCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            override public void execute()
            {
                // The mediator comes from the context rather than being created here, so settings
                // from an earlier use could remain on it. The next two calls set it to no source
                // annotation holder and no commit before anything is shown.
                AnnotationMediator mediator = this.browser.getEngineeringContext().getDatumMediator();
                mediator.setSourceAnnotationHolder(null);
                mediator.setCommitStatus(false);
                // The plugin is activated before the page opens so the page works against an
                // active mediator.
                this.browser.activateAnnotationPlugin(mediator);
                DatumAnnotationPage.show(this.browser);
            }

            /// <summary>
            /// Every annotation insert command shares this rule: the browser alone decides through
            /// allowAnnotation.
            /// </summary>
            override public bool isAvailable()
            {
                return this.browser.allowAnnotation();
            }

            public InsertDatumCommand(EngineeringBrowser browser)
            {
                this.browser = browser;
            }
        }

        /// <summary>
        /// Same sequence as InsertDatumCommand, using the context's datum target mediator and
        /// DatumTargetPage.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        public class InsertDatumTargetCommand : MenuCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            override public void execute()
            {
                // Reset, activate, show: the order matches the datum command so the page never
                // sees stale source or commit state.
                AnnotationMediator mediator = this.browser.getEngineeringContext().getDatumTargetMediator();
                mediator.setSourceAnnotationHolder(null);
                mediator.setCommitStatus(false);
                this.browser.activateAnnotationPlugin(mediator);
                DatumTargetPage.show(this.browser);
            }

            override public bool isAvailable()
            {
                return this.browser.allowAnnotation();
            }

            public InsertDatumTargetCommand(EngineeringBrowser browser)
            {
                this.browser = browser;
            }
        }

        /// <summary>
        /// Same sequence for free text notes, using the text note mediator and TextNotePage.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class InsertNoteCommand : MenuCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            override public void execute()
            {
                AnnotationMediator mediator = this.browser.getEngineeringContext().getTextNoteMediator();
                mediator.setSourceAnnotationHolder(null);
                mediator.setCommitStatus(false);
                this.browser.activateAnnotationPlugin(mediator);
                TextNotePage.show(this.browser);
            }

            override public bool isAvailable()
            {
                return this.browser.allowAnnotation();
            }

            public InsertNoteCommand(EngineeringBrowser browser)
            {
                this.browser = browser;
            }
        }

        /// <summary>
        /// Same sequence for surface finish symbols, using the finish mediator and
        /// AnnotationFinishPage.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        public class InsertFinishCommand : MenuCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            override public void execute()
            {
                AnnotationMediator mediator = this.browser.getEngineeringContext().getAnnotationFinishMediator();
                mediator.setSourceAnnotationHolder(null);
                mediator.setCommitStatus(false);
                this.browser.activateAnnotationPlugin(mediator);
                AnnotationFinishPage.show(this.browser);
            }

            override public bool isAvailable()
            {
                return this.browser.allowAnnotation();
            }

            public InsertFinishCommand(EngineeringBrowser browser)
            {
                this.browser = browser;
            }
        }

        /// <summary>
        /// Same sequence for geometric tolerance frames, using the GDT mediator and
        /// AnnotationGDTPage.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        public class InsertGDTCommand : MenuCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            override public void execute()
            {
                AnnotationMediator mediator = this.browser.getEngineeringContext().getAnnotationGDTMediator();
                mediator.setSourceAnnotationHolder(null);
                mediator.setCommitStatus(false);
                this.browser.activateAnnotationPlugin(mediator);
                AnnotationGDTPage.show(this.browser);
            }

            override public bool isAvailable()
            {
                return this.browser.allowAnnotation();
            }

            public InsertGDTCommand(EngineeringBrowser browser)
            {
                this.browser = browser;
            }
        }

        /// <summary>
        /// Same sequence for weld symbols, using the weld mediator and AnnotationWeldPage.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class InsertWeldCommand : MenuCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            override public void execute()
            {
                AnnotationMediator mediator = this.browser.getEngineeringContext().getAnnotationWeldMediator();
                mediator.setSourceAnnotationHolder(null);
                mediator.setCommitStatus(false);
                this.browser.activateAnnotationPlugin(mediator);
                AnnotationWeldPage.show(this.browser);
            }

            override public bool isAvailable()
            {
                return this.browser.allowAnnotation();
            }

            public InsertWeldCommand(EngineeringBrowser browser)
            {
                this.browser = browser;
            }
        }

        /// <summary>
        /// Builds the command that lets the user choose a stored custom symbol version and place it
        /// in the current sketch.
        /// </summary>
        public static MenuCommand newInsertBlock(EngineeringBrowser engineeringBrowserIn)
        {
            return new EngineeringCommandFactory.InsertBlockCommand(engineeringBrowserIn);
        }

        /// <summary>
        /// Opens a single-select repository dialog. The chosen version is handed to the nested
        /// InsertBlockPredicate, which loads the symbol, scales it to model units and starts the
        /// placement page.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class InsertBlockCommand : MenuCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            override public void execute()
            {
                // The predicate receives this command as its owner so that it can reach the
                // browser when the dialog calls back.
                OpenDialogHelper helper = new OpenDialogHelper(this.browser, new EngineeringCommandFactory.InsertBlockCommand.InsertBlockPredicate(this));
                // Multi-select is turned off, so the predicate's execute runs for at most one
                // chosen version per dialog.
                helper.setMultiSelect(false);
                helper.setFilter(LString.getLocalizedString("DLG_OpenDesign_Symbol_Filter"));
                helper.setTitle(LString.getLocalizedString("DLG_EngineeringCommandFactory_1037"));
                helper.showDialog();
            }

            /// <summary>
            /// Custom symbol rights come first. Without them the command is off whatever the
            /// collaboration state.
            /// </summary>
            override public bool isAvailable()
            {
                if (!this.browser.getEngineeringContext().canCreateCustomSymbol())
                {
                    return false;
                }
                // The condition reduces to "not collaborating, or holding the baton". A
                // collaborator without the baton cannot insert symbols.
                if (!this.browser.getEngineeringContext().isCollaborating() || (this.browser.getEngineeringContext().isCollaborating() && this.browser.getEngineeringContext().isBatonHolder()))
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Availability is refreshed through the viewer's alerter, not the edit alerter, so it
            /// follows viewer changes such as listener switches.
            /// </summary>
            override public Alerter getAlerter()
            {
                return this.browser.getViewer().getAlerter();
            }

            public InsertBlockCommand(EngineeringBrowser browser)
            {
                this.browser = browser;
            }

            /// <summary>
            /// Callback object for the open dialog. The dialog is expected to bracket execute with
            /// beginExecution and endExecution, which open and close a changing session on the
            /// engineering session.
            /// </summary>
            [JavaInterfaces("1;com/renvonix/repository/IVersionThumbnailPredicate;")]
            [JavaFlags(32)]
            [InnerAttribute]
            public class InsertBlockPredicate : IVersionThumbnailPredicate
            {
                /// <summary>
                /// Reference back to the enclosing command. All browser access goes through
                /// owner.browser.
                /// </summary>
                [JavaFlags(32770)]
                [EditorBrowsable(EditorBrowsableState.Never)]
                private InsertBlockCommand owner;

                /// <summary>
                /// Opens the engineering session's changing session. endExecution must be called to
                /// close it, since this class keeps no flag of its own.
                /// </summary>
                virtual public void beginExecution()
                {
                    this.owner.browser.getEngineeringContext().getEngineeringSession().startChangingSession();
                }

                /// <summary>
                /// Closes the session opened by beginExecution. Unlike the command change brackets,
                /// this stop is unconditional.
                /// </summary>
                virtual public void endExecution()
                {
                    this.owner.browser.getEngineeringContext().getEngineeringSession().stopChangingSession();
                }

                /// <summary>
                /// Loads the block definition for the chosen version, sets it and a unit scaling
                /// factor on the stored block mediator, switches the sketch to StoredBlockPlugin
                /// and opens the insert page. It returns true on success and false after reporting
                /// any exception.
                /// </summary>
                virtual public bool execute(RepositoryVersionReference rvr)
                {
                    try
                    {
                        BlockDefinitionContext ctx = this.owner.browser.getBlockDefinitionContext();
                        StoredBlockMediator mediator = ctx.getStoredBlockMediator();
                        // The user context is looked up for the version's own repository, so
                        // symbols stored in another repository are read with the credentials for
                        // that repository.
                        UserContext uCtx = this.owner.browser.getEngineeringContext().getEngineeringSession().getRepositoryUserContext(rvr.getRepositoryIdentifier());
                        // The definition is resolved through the block definition context's
                        // workspace, not the engineering context's, and then handed to the
                        // mediator before any scaling is set.
                        IBlockDefinition blockDef = ctx.getSession().getWorkspace().getBlockDefinitionForVersion(rvr, uCtx);
                        mediator.setBlockDefinition(blockDef);
                        // The symbol's unit index is stored as a workspace property holding a java
                        // Integer. A missing property yields null and is handled below.
                        java.lang.Integer propUnits = (java.lang.Integer)blockDef.getWorkspace().getProperty("customSymbolUnits");
                        int curUnits;
                        // Symbols saved without the property are treated as millimetres.
                        if (propUnits == null)
                        {
                            curUnits = DelimiterSet.getInternalUnitIndex(DelimiterSet.MILLIMETERS_STRING);
                        }
                        else
                        {
                            curUnits = propUnits.intValue();
                        }
                        // The target is the session's model unit index, so the factor converts
                        // symbol units into the units the sketch is modelled in.
                        int driveUnits = ctx.getSession().getModelUnitsIndex();
                        // Example: a symbol stored in millimetres placed into a model whose units
                        // differ gets the millimetre-to-model factor. A model in millimetres gets
                        // the factor for millimetres to millimetres.
                        double convFactor = DelimiterSet.getConversionFactor(curUnits, driveUnits);
                        mediator.setScalingFactor(convFactor);
                        // A fresh StoredBlockPlugin is installed on each insert. The false
                        // argument is passed through unchanged to setSketchPlugin.
                        this.owner.browser.setSketchPlugin(new StoredBlockPlugin(), false);
                        // The page receives the mediator prepared above and the browser's block
                        // listener, so it places the scaled definition through the sketch
                        // listener.
                        InsertCustomSymbolPage.show(this.owner.browser, null, mediator, this.owner.browser.getBlockListener(), LString.getLocalizedString("DLG_INSERT_CUSTOM_SYMBOL"));
                        return true;
                    }
                    catch (Exception e)
                    {
                        ApplicationContext.report(ThrowableWrapper.wrapThrowable(e));
                        return false;
                    }
                }

                /// <summary>
                /// The owner is stored before the null test that follows. A null owner leaves
                /// browser access impossible for every callback.
                /// </summary>
                public InsertBlockPredicate(InsertBlockCommand owner)
                {
                    this.owner = owner;
                    if (owner == null)
                    {
                        ObjectImpl.getClass(owner);
                    }
                }

                /// <summary>
                /// Runs ObjectImpl.clone on this object before the base memberwise copy, so the
                /// copy shares the owner reference.
                /// </summary>
                [JavaFlags(4227077)]
                [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
                new virtual public Object MemberwiseClone()
                {
                    ObjectImpl.clone(this);
                    return base.MemberwiseClone();
                }

                /// <summary>
                /// Text form comes from ObjectImpl.jloToString rather than the default .NET type
                /// name.
                /// </summary>
                [JavaFlags(4227073)]
                override public String ToString()
                {
                    return ObjectImpl.jloToString(this);
                }
            }
        }

        /// <summary>
        /// Sketch text label tool. After the base plugin command runs, it opens the label page when
        /// the browser is sketching.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class LabelTextCommand : SketchPluginCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            /// <summary>
            /// base.execute runs first so the plugin is in place. The page opens only if sketching
            /// is still true afterwards.
            /// </summary>
            public override void execute(Object argument)
            {
                base.execute(argument);
                if (this.browser.isSketching())
                {
                    BlockDefinitionContext blockCtx = this.getBlockDefinitionContext();
                    BlockListener listener = (BlockListener)this.browser.getViewer().getCurrentListener();
                    LabelTextPage.show(this.browser, blockCtx, null);
                }
            }

            /// <summary>
            /// browserIn feeds the base SketchPluginCommand while browser is kept here. The
            /// factories pass the same browser for both.
            /// </summary>
            public LabelTextCommand(EngineeringBrowser browserIn, java.lang.Class pluginClass, EngineeringBrowser browser) : base(browserIn, pluginClass)
            {
                this.browser = browser;
            }
        }

        public static MenuCommand newLabelText(EngineeringBrowser engineeringBrowserIn)
        {
            // The plugin class given to the base command is LabelTextPlugin. The label page itself
            // is opened by this command's execute.
            return new EngineeringCommandFactory.LabelTextCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(LabelTextPlugin)), engineeringBrowserIn);
        }

        /// <summary>
        /// Creates a named block from sketch content. It needs custom symbol rights, a listener
        /// that offers NamedBlockPlugin, and at least getMinPrimitiveCount primitives or sketch
        /// texts.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        public class NamedBlockCommand : SketchPluginCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            public override void execute(Object argument)
            {
                base.execute(argument);
                if (this.browser.isSketching())
                {
                    BlockDefinitionContext blockCtx = this.getBlockDefinitionContext();
                    BlockListener listener = (BlockListener)this.browser.getViewer().getCurrentListener();
                    // The current listener is cast to BlockListener and given to the page together
                    // with the block context of this plugin command.
                    NamedBlockPage.show(this.browser, listener, blockCtx);
                }
            }

            /// <summary>
            /// Rules apply in order: custom symbol rights, then plugin availability on a block
            /// listener, then the count of primitives or sketch text.
            /// </summary>
            override public bool isAvailable()
            {
                GeometryListener listener = this.browser.getViewer().getCurrentListener();
                if (!this.browser.getEngineeringContext().canCreateCustomSymbol())
                {
                    return false;
                }
                BlockListener blockListener = null;
                if (listener is BlockListener)
                {
                    blockListener = (BlockListener)listener;
                }

                // The is-test is false when blockListener is null, so the plugin check is skipped
                // when the current listener is not a BlockListener, and the count rules still
                // decide.
                if (blockListener is 
                    BlockListener && !blockListener.isPluginAvailable(java.lang.Class.FromType(typeof(NamedBlockPlugin))))
                {
                    return false;
                }
                // Example: with a minimum of 1, a sketch holding no primitives but two text items
                // is available while sketching. Outside sketching only the primitive count counts.
                int minCount = this.getMinPrimitiveCount();
                if (this.browser.getPrimitiveCount() >= minCount)
                {
                    return true;
                }
                else if (this.browser.isSketching() && (this.browser.getSketchingTextCount() >= minCount))
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// One primitive is enough to form a named block. Other commands read this minimum
            /// through the same override.
            /// </summary>
            [JavaFlags(4)]
            override public int getMinPrimitiveCount()
            {
                return 1;
            }

            public NamedBlockCommand(EngineeringBrowser browserIn, java.lang.Class pluginClass, EngineeringBrowser browser) : base(browserIn, pluginClass)
            {
                this.browser = browser;
            }
        }

        public static MenuCommand newNamedBlock(EngineeringBrowser engineeringBrowserIn)
        {
            return new EngineeringCommandFactory.NamedBlockCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(NamedBlockPlugin)), engineeringBrowserIn);
        }

        /// <summary>
        /// Opens the snap and constraint settings page. It is enabled only while sketching and
        /// keeps no state of its own.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        public class SnapAndConstraintSettingsCommand : MenuCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            override public void execute()
            {
                SnapAndConstraintSettingsPage.show(this.browser);
            }

            override public bool isAvailable()
            {
                return this.browser.isSketching();
            }

            public SnapAndConstraintSettingsCommand(EngineeringBrowser browser)
            {
                this.browser = browser;
            }
        }

        /// <summary>
        /// The method name says polar, but it builds the same SnapAndConstraintSettingsCommand that
        /// any caller would get.
        /// </summary>
        public static MenuCommand newPolarSnapAndConstraintSettings(EngineeringBrowser browser)
        {
            return new EngineeringCommandFactory.SnapAndConstraintSettingsCommand(browser);
        }

        /// <summary>
        /// Smart note tool. After the base plugin command it opens the tagged field definition page
        /// with no existing field, so a new field is defined.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        public class SmartNoteCommand : SketchPluginCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            public override void execute(Object argument)
            {
                base.execute(argument);
                if (this.browser.isSketching())
                {
                    BlockDefinitionContext blockCtx = this.getBlockDefinitionContext();
                    // The null third argument means no existing definition is being edited.
                    // ShowPropertiesCommand passes a real field to the same page.
                    TaggedFieldDefinitionPage.show(this.browser, blockCtx, null);
                }
            }

            public SmartNoteCommand(EngineeringBrowser browserIn, java.lang.Class pluginClass, EngineeringBrowser browser) : base(browserIn, pluginClass)
            {
                this.browser = browser;
            }
        }

        public static MenuCommand newSmartNote(EngineeringBrowser engineeringBrowserIn)
        {
            return new EngineeringCommandFactory.SmartNoteCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(TaggedFieldDefinitionPlugin)), engineeringBrowserIn);
        }

        /// <summary>
        /// Convenience form that passes false for analyzeOnOpen.
        /// </summary>
        public static MenuCommand newSketchAnalyzeBlock(EngineeringBrowser engineeringBrowserIn)
        {
            return newSketchAnalyzeBlock(engineeringBrowserIn, false);
        }

        [JavaFlags(32)]
        [InnerAttribute]
        public class AnalyzeBlockCommand : SketchPluginCommand
        {
            /// <summary>
            /// Forwarded to BlockAnalysisPage on every execute. It is fixed when the command is
            /// built, so callers needing both behaviours create two commands.
            /// </summary>
            [JavaFlags(16)]
            public readonly bool analyzeOnOpen;

            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            /// <summary>
            /// After the base plugin command, opens the block analysis page with the current block
            /// listener and the browser's block definition context.
            /// </summary>
            public override void execute(Object argument)
            {
                base.execute(argument);
                if (this.browser.isSketching())
                {
                    BlockListener listener = (BlockListener)this.browser.getViewer().getCurrentListener();
                    BlockAnalysisPage.show(this.browser, listener, this.browser.getBlockDefinitionContext(), this.analyzeOnOpen);
                }
            }

            /// <summary>
            /// At least one primitive must exist before analysis is offered.
            /// </summary>
            [JavaFlags(4)]
            override public int getMinPrimitiveCount()
            {
                return 1;
            }

            public AnalyzeBlockCommand(EngineeringBrowser browserIn, java.lang.Class pluginClass, EngineeringBrowser browser, bool analyzeOnOpen) : base(browserIn, pluginClass)
            {
                this.browser = browser;
                this.analyzeOnOpen = analyzeOnOpen;
            }
        }

        public static MenuCommand newSketchAnalyzeBlock(EngineeringBrowser engineeringBrowserIn, bool analyzeOnOpen)
        {
            return new EngineeringCommandFactory.AnalyzeBlockCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(BlockAnalysisPlugin)), engineeringBrowserIn, analyzeOnOpen);
        }

        /// <summary>
        /// Auto dimensioning tool. After the base plugin command it opens the auto dimension page,
        /// and it needs at least one primitive.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        public class AutoDimensionCommand : SketchPluginCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            public override void execute(Object argument)
            {
                base.execute(argument);
                if (this.browser.isSketching())
                {
                    BlockListener listener = (BlockListener)this.browser.getViewer().getCurrentListener();
                    BlockAutoDimensionPage.show(this.browser, listener, this.browser.getBlockDefinitionContext());
                }
            }

            [JavaFlags(4)]
            override public int getMinPrimitiveCount()
            {
                return 1;
            }

            public AutoDimensionCommand(EngineeringBrowser browserIn, java.lang.Class pluginClass, EngineeringBrowser browser) : base(browserIn, pluginClass)
            {
                this.browser = browser;
            }
        }

        public static MenuCommand newSketchAutoDimension(EngineeringBrowser engineeringBrowserIn)
        {
            return new EngineeringCommandFactory.AutoDimensionCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(BlockAutoDimensionPlugin)), engineeringBrowserIn);
        }

        /// <summary>
        /// Turns selected construction (guide) primitives into regular display primitives in the
        /// current block definition.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        public class ConvertConstructionPrimitivesCommand : MenuCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            override public void execute()
            {
                BlockDefinitionContext blockCtx = this.browser.getBlockDefinitionContext();
                // The whole selection is passed to the session in GUIDE_TO_DISPLAY mode. Elements
                // that are not guide primitives are left for the session to handle.
                blockCtx.getSession().convertBlockPrimitives(blockCtx.getCurrentSelectedElements(), BlockPrimitiveConversionMode.GUIDE_TO_DISPLAY);
            }

            /// <summary>
            /// Not required in drawing browsers, which matches the availability rule below.
            /// </summary>
            override public bool isRequired()
            {
                return !(this.browser is DrawingBrowser);
            }

            /// <summary>
            /// All three conditions must hold. The selection scan runs last, so it is skipped in
            /// drawing browsers and outside sketching.
            /// </summary>
            override public bool isAvailable()
            {
                return ((!(this.browser is DrawingBrowser)) && this.browser.isSketching() && this.isConstructionPrimitiveSelected());
            }

            /// <summary>
            /// Availability follows the selection alerter, so the menu state updates when the
            /// selection changes.
            /// </summary>
            override public Alerter getAlerter()
            {
                return this.browser.getSelectionAlerter();
            }

            /// <summary>
            /// Returns true as soon as any selected element is one of the definition's guide
            /// primitives. An empty selection gives false.
            /// </summary>
            private bool isConstructionPrimitiveSelected()
            {
                BlockDefinitionContext ctx = this.browser.getBlockDefinitionContext();
                // contains is tested for each selected element, so cost grows with selection size
                // times guide count.
                Sequence guidePrimitives = ctx.getDefinition().getGuidePrimitives();
                ForwardIterator iter = ctx.getCurrentSelectedElements().start();
                while (!iter.atEnd())
                {
                    Object o = iter.nextElement();
                    if (guidePrimitives.contains(o))
                    {
                        return true;
                    }
                }
                return false;
            }

            public ConvertConstructionPrimitivesCommand(EngineeringBrowser browser)
            {
                this.browser = browser;
            }
        }

        /// <summary>
        /// The reverse of ConvertConstructionPrimitivesCommand: turns selected display primitives
        /// into construction guides.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class ConvertRegularPrimitivesCommand : MenuCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            override public void execute()
            {
                BlockDefinitionContext blockCtx = this.browser.getBlockDefinitionContext();
                // Same call as the construction command, with DISPLAY_TO_GUIDE mode.
                blockCtx.getSession().convertBlockPrimitives(blockCtx.getCurrentSelectedElements(), BlockPrimitiveConversionMode.DISPLAY_TO_GUIDE);
            }

            override public bool isRequired()
            {
                return !(this.browser is DrawingBrowser);
            }

            override public bool isAvailable()
            {
                return ((!(this.browser is DrawingBrowser)) && this.browser.isSketching() && this.isRegularPrimitiveSelected());
            }

            override public Alerter getAlerter()
            {
                return this.browser.getSelectionAlerter();
            }

            /// <summary>
            /// Returns true on the first selected element found among the display primitives. An
            /// empty selection gives false.
            /// </summary>
            private bool isRegularPrimitiveSelected()
            {
                BlockDefinitionContext ctx = this.browser.getBlockDefinitionContext();
                Sequence displayPrimitives = ctx.getDefinition().getDisplayPrimitives();
                ForwardIterator iter = ctx.getCurrentSelectedElements().start();
                while (!iter.atEnd())
                {
                    Object o = iter.nextElement();
                    if (displayPrimitives.contains(o))
                    {
                        return true;
                    }
                }
                return false;
            }

            public ConvertRegularPrimitivesCommand(EngineeringBrowser browser)
            {
                this.browser = browser;
            }
        }

        public static MenuCommand newSketchConvertConstructionPrimitives(EngineeringBrowser engineeringBrowserIn)
        {
            return new EngineeringCommandFactory.ConvertConstructionPrimitivesCommand(engineeringBrowserIn);
        }

        public static MenuCommand newSketchConvertRegularPrimitives(EngineeringBrowser engineeringBrowserIn)
        {
            return new EngineeringCommandFactory.ConvertRegularPrimitivesCommand(engineeringBrowserIn);
        }

        /// <summary>
        /// Toggles the point page for typing coordinates. It is available only when the active
        /// block plugin allows direct coordinate entry.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class DirectCoordinateEntryCommand : MenuCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            /// <summary>
            /// execute rechecks availability, so the casts below only run with a BlockListener that
            /// has an active plugin.
            /// </summary>
            override public void execute()
            {
                bool curState = true;
                if (this.isAvailable())
                {
                    // XOR with a true curState flips the current state. A showing page is hidden
                    // and a hidden one is shown.
                    this.browser.showPointPage(this.browser.isPointPageShowing() ^ curState);
                    BlockListener listener = (BlockListener)this.browser.getViewer().getCurrentListener();
                    // Mode 1 is set when the active plugin is in vector pick mode, and 0
                    // otherwise. The hint is copied from the same plugin, so the page follows the
                    // tool now in use.
                    this.browser.setPointPageMode((!listener.getActivePlugin().isInVectorPickMode()? 0: 1));
                    this.browser.setPointPageHint(listener.getActivePlugin().getCurrentInterestAreaHint());
                }

            }

            /// <summary>
            /// Reflects only whether the page is showing, not whether entry is allowed.
            /// </summary>
            override public bool isActive()
            {
                return this.browser.isPointPageShowing();
            }

            /// <summary>
            /// Availability needs a BlockListener with an active plugin that allows direct entry.
            /// Any other listener, or no plugin, gives false.
            /// </summary>
            override public bool isAvailable()
            {
                bool available = false;
                GeometryListener listener = this.browser.getViewer().getCurrentListener();
                if (listener is BlockListener && ((BlockListener)listener).getActivePlugin() != null)
                {
                    available = ((BlockListener)listener).getActivePlugin().isDirectCoordinateEntryAllowed();
                }

                // This check has a side effect. When entry becomes unavailable while the page is
                // up, it hides the page, so the active state is cleared during a menu refresh.
                if ((!available) && this.isActive())
                {
                    this.browser.showPointPage(false);
                }

                return available;
            }

            /// <summary>
            /// Refreshed through the viewer's alerter, which follows listener and plugin changes.
            /// </summary>
            override public Alerter getAlerter()
            {
                return this.browser.getViewer().getAlerter();
            }

            public DirectCoordinateEntryCommand(EngineeringBrowser browser)
            {
                this.browser = browser;
            }
        }

        public static MenuCommand newSketchDirectCoordinateEntry(EngineeringBrowser engineeringBrowserIn)
        {
            return new EngineeringCommandFactory.DirectCoordinateEntryCommand(engineeringBrowserIn);
        }

        /// <summary>
        /// Chamfer tool. After the base plugin command it opens the chamfer page, and it needs at
        /// least one primitive.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class ChamferCommand : SketchPluginCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            public override void execute(Object argument)
            {
                base.execute(argument);
                if (this.browser.isSketching())
                {
                    BlockListener listener = (BlockListener)this.browser.getViewer().getCurrentListener();
                    Chamfer2DPage.show(this.browser, listener, this.browser.getBlockDefinitionContext());
                }
            }

            [JavaFlags(4)]
            override public int getMinPrimitiveCount()
            {
                return 1;
            }

            public ChamferCommand(EngineeringBrowser browserIn, java.lang.Class pluginClass, EngineeringBrowser browser) : base(browserIn, pluginClass)
            {
                this.browser = browser;
            }
        }

        public static MenuCommand newSketchChamfer(EngineeringBrowser engineeringBrowserIn)
        {
            return new EngineeringCommandFactory.ChamferCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(Chamfer2DPlugin)), engineeringBrowserIn);
        }

        /// <summary>
        /// Extend tool with no page of its own. It only raises the primitive minimum to 1, and all
        /// other behaviour comes from SketchPluginCommand.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        public class ExtendCommand : SketchPluginCommand
        {
            [JavaFlags(4)]
            override public int getMinPrimitiveCount()
            {
                return 1;
            }

            public ExtendCommand(EngineeringBrowser browserIn, java.lang.Class pluginClass) : base(browserIn, pluginClass)
            {
            }
        }

        public static MenuCommand newSketchExtend(EngineeringBrowser engineeringBrowserIn)
        {
            return new EngineeringCommandFactory.ExtendCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(ExtendPlugin)));
        }

        /// <summary>
        /// Fillet tool. After the base plugin command it opens the fillet page, and it needs at
        /// least one primitive.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class FilletCommand : SketchPluginCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            public override void execute(Object argument)
            {
                base.execute(argument);
                if (this.browser.isSketching())
                {
                    BlockListener listener = (BlockListener)this.browser.getViewer().getCurrentListener();
                    Fillet2DPage.show(this.browser, listener, this.browser.getBlockDefinitionContext());
                }
            }

            [JavaFlags(4)]
            override public int getMinPrimitiveCount()
            {
                return 1;
            }

            public FilletCommand(EngineeringBrowser browserIn, java.lang.Class pluginClass, EngineeringBrowser browser) : base(browserIn, pluginClass)
            {
                this.browser = browser;
            }
        }

        public static MenuCommand newSketchFillet(EngineeringBrowser engineeringBrowserIn)
        {
            return new EngineeringCommandFactory.FilletCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(Fillet2DPlugin)), engineeringBrowserIn);
        }

        /// <summary>
        /// Trim tool with no page of its own. Like ExtendCommand it only requires one primitive.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        public class TrimCommand : SketchPluginCommand
        {
            [JavaFlags(4)]
            override public int getMinPrimitiveCount()
            {
                return 1;
            }

            public TrimCommand(EngineeringBrowser browserIn, java.lang.Class pluginClass) : base(browserIn, pluginClass)
            {
            }
        }

        public static MenuCommand newSketchTrim(EngineeringBrowser engineeringBrowserIn)
        {
            return new EngineeringCommandFactory.TrimCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(TrimPlugin)));
        }

        /// <summary>
        /// The modification mode is forwarded unchanged to BSplineModificationPluginCommand.
        /// </summary>
        public static MenuCommand newSketchModifyBSplineCurve(EngineeringBrowser engineeringBrowserIn, int modificationMode)
        {
            return new BSplineModificationPluginCommand(engineeringBrowserIn, modificationMode);
        }

        /// <summary>
        /// Quick dimensioning tool. Its primitive minimum depends on a browser setting instead of
        /// being fixed.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class QuickDimensionCommand : SketchPluginCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            /// <summary>
            /// One primitive is required when the browser asks for a primitive count check before
            /// dimensioning, and none otherwise.
            /// </summary>
            [JavaFlags(4)]
            override public int getMinPrimitiveCount()
            {
                return (this.browser.checkPrimitiveCountToEnableDimensioning()? 1 : 0);
            }

            public QuickDimensionCommand(EngineeringBrowser browserIn, java.lang.Class pluginClass, EngineeringBrowser browser) : base(browserIn, pluginClass)
            {
                this.browser = browser;
            }
        }

        public static MenuCommand newSketchQuickDimension(EngineeringBrowser engineeringBrowserIn)
        {
            return new EngineeringCommandFactory.QuickDimensionCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(QuickDimensionPlugin)), engineeringBrowserIn);
        }

        /// <summary>
        /// Ordinate dimensioning uses the same browser-controlled minimum as quick dimensioning.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class OrdinateDimensionCommand : SketchPluginCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            [JavaFlags(4)]
            override public int getMinPrimitiveCount()
            {
                return (this.browser.checkPrimitiveCountToEnableDimensioning()? 1 : 0);
            }

            public OrdinateDimensionCommand(EngineeringBrowser browserIn, java.lang.Class pluginClass, EngineeringBrowser browser) : base(browserIn, pluginClass)
            {
                this.browser = browser;
            }
        }

        public static MenuCommand newSketchOrdinateDimension(EngineeringBrowser engineeringBrowserIn)
        {
            return new EngineeringCommandFactory.OrdinateDimensionCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(OrdinateDimensionPlugin)), engineeringBrowserIn);
        }

        /// <summary>
        /// Each constraint factory from here on builds a BlockConstraintPluginCommand and differs
        /// only in the constraint plugin class it passes.
        /// </summary>
        public static MenuCommand newSketchConstraintHorizontal(EngineeringBrowser engineeringBrowserIn)
        {
            return new BlockConstraintPluginCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(HorizontalBlockConstraintsPlugin)));
        }

        public static MenuCommand newSketchConstraintVertical(EngineeringBrowser engineeringBrowserIn)
        {
            return new BlockConstraintPluginCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(VerticalBlockConstraintsPlugin)));
        }

        public static MenuCommand newSketchConstraintParallel(EngineeringBrowser engineeringBrowserIn)
        {
            return new BlockConstraintPluginCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(ParallelBlockConstraintsPlugin)));
        }

        public static MenuCommand newSketchConstraintPerpendicular(EngineeringBrowser engineeringBrowserIn)
        {
            return new BlockConstraintPluginCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(PerpendicularBlockConstraintsPlugin)));
        }

        public static MenuCommand newSketchConstraintTangent(EngineeringBrowser engineeringBrowserIn)
        {
            return new BlockConstraintPluginCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(TangentBlockConstraintsPlugin)));
        }

        public static MenuCommand newSketchConstraintEqual(EngineeringBrowser engineeringBrowserIn)
        {
            return new BlockConstraintPluginCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(EqualBlockConstraintsPlugin)));
        }

        public static MenuCommand newSketchConstraintCollinear(EngineeringBrowser engineeringBrowserIn)
        {
            return new BlockConstraintPluginCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(CollinearBlockConstraintsPlugin)));
        }

        public static MenuCommand newSketchConstraintConcentric(EngineeringBrowser engineeringBrowserIn)
        {
            return new BlockConstraintPluginCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(ConcentricBlockConstraintsPlugin)));
        }

        public static MenuCommand newSketchConstraintCoradial(EngineeringBrowser engineeringBrowserIn)
        {
            return new BlockConstraintPluginCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(CoradialBlockConstraintsPlugin)));
        }

        public static MenuCommand newSketchConstraintMidpoint(EngineeringBrowser engineeringBrowserIn)
        {
            return new BlockConstraintPluginCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(MidpointBlockConstraintsPlugin)));
        }

        public static MenuCommand newSketchConstraintSymmetric(EngineeringBrowser engineeringBrowserIn)
        {
            return new BlockConstraintPluginCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(SymmetricBlockConstraintsPlugin)));
        }

        public static MenuCommand newSketchConstraintIntersection(EngineeringBrowser engineeringBrowserIn)
        {
            return new BlockConstraintPluginCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(IntersectionBlockConstraintsPlugin)));
        }

        public static MenuCommand newSketchConstraintCoincident(EngineeringBrowser engineeringBrowserIn)
        {
            return new BlockConstraintPluginCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(CoincidentBlockConstraintsPlugin)));
        }

        public static MenuCommand newSketchConstraintFixed(EngineeringBrowser engineeringBrowserIn)
        {
            return new BlockConstraintPluginCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(FixedBlockConstraintsPlugin)));
        }

        /// <summary>
        /// The arc, ellipse, line, rectangle and spline factories build plain SketchPluginCommand
        /// objects. Each passes true as the option and forwards isConstruction, so one tool serves
        /// both regular and construction geometry.
        /// </summary>
        public static MenuCommand newSketchCircleArc(EngineeringBrowser engineeringBrowserIn, bool isConstruction)
        {
            return new SketchPluginCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(CircularArcPlugin)), true, isConstruction);
        }

        public static MenuCommand newSketchCircleArcThreePoint(EngineeringBrowser engineeringBrowserIn, bool isConstruction)
        {
            return new SketchPluginCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(ThreePointCircularArcPlugin)), true, isConstruction);
        }

        public static MenuCommand newSketchCircleArcTangent(EngineeringBrowser engineeringBrowserIn, bool isConstruction)
        {
            return new SketchPluginCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(TangentCircularArcPlugin)), true, isConstruction);
        }

        /// <summary>
        /// The isAvailable override only returns the base result, so availability is the same as
        /// for any plugin command.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        public class CircleCommand : SketchPluginCommand
        {
            override public bool isAvailable()
            {
                return base.isAvailable();
            }

            public CircleCommand(EngineeringBrowser browserIn, java.lang.Class pluginClass, bool option, bool isConstruction) : base(browserIn, pluginClass, option, isConstruction)
            {
            }
        }

        public static MenuCommand newSketchCircle(EngineeringBrowser engineeringBrowserIn, bool isConstruction)
        {
            return new EngineeringCommandFactory.CircleCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(CirclePlugin)), true, isConstruction);
        }

        /// <summary>
        /// DefaultPlugin is the general edit plugin. SketchModeCommand executes this command to
        /// enter sketching.
        /// </summary>
        public static MenuCommand newSketchEdit(EngineeringBrowser engineeringBrowserIn)
        {
            return new SketchPluginCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(DefaultPlugin)), true);
        }

        public static MenuCommand newSketchEllipseArc(EngineeringBrowser engineeringBrowserIn, bool isConstruction)
        {
            return new SketchPluginCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(EllipticalArcPlugin)), true, isConstruction);
        }

        public static MenuCommand newSketchEllipse(EngineeringBrowser engineeringBrowserIn, bool isConstruction)
        {
            return new SketchPluginCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(EllipsePlugin)), true, isConstruction);
        }

        public static MenuCommand newSketchLine(EngineeringBrowser engineeringBrowserIn, bool isConstruction)
        {
            return new SketchPluginCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(LinePlugin)), true, isConstruction);
        }

        /// <summary>
        /// Uses the two-argument constructor, so no option or construction flag is passed for
        /// nodes.
        /// </summary>
        public static MenuCommand newSketchNode(EngineeringBrowser engineeringBrowserIn)
        {
            return new SketchPluginCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(NodePlugin)));
        }

        /// <summary>
        /// Mirror tool. After the base plugin command it opens the mirror page, and it needs at
        /// least one primitive.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        public class MirrorCommand : SketchPluginCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            public override void execute(Object argument)
            {
                base.execute(argument);
                if (this.browser.isSketching())
                {
                    BlockDefinitionContext blockCtx = this.getBlockDefinitionContext();
                    BlockListener listener = (BlockListener)this.browser.getViewer().getCurrentListener();
                    MirrorBlockPage.show(this.browser, listener, blockCtx);
                }
            }

            [JavaFlags(4)]
            override public int getMinPrimitiveCount()
            {
                return 1;
            }

            public MirrorCommand(EngineeringBrowser browserIn, java.lang.Class pluginClass, EngineeringBrowser browser) : base(browserIn, pluginClass)
            {
                this.browser = browser;
            }
        }

        public static MenuCommand newSketchMirror(EngineeringBrowser engineeringBrowserIn)
        {
            return new EngineeringCommandFactory.MirrorCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(MirrorBlockPlugin)), engineeringBrowserIn);
        }

        /// <summary>
        /// Enters or leaves sketch mode. It counts as active while sketching or while a sketch
        /// plane is being chosen.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class SketchModeCommand : SketchCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            /// <summary>
            /// The no-argument form forwards to execute(null), so both entry points behave the
            /// same.
            /// </summary>
            override public void execute()
            {
                this.execute(null);
            }

            override public void execute(Object argument)
            {
                // When active, the selection is cleared and the default listener is restored,
                // which leaves sketching or plane selection.
                if (this.isActive())
                {
                    this.browser.getEngineeringContext().clearSelection();
                    this.browser.getViewer().activateDefaultListener();
                }
                else
                {
                    // When inactive, a fresh DefaultPlugin command from newSketchEdit is run
                    // through the browser to start sketching.
                    SketchCommand editCmd = (SketchCommand)EngineeringCommandFactory.newSketchEdit(this.browser);
                    this.browser.executeSketchCommand(editCmd);
                }

                // The command map is refreshed in both branches, because entering or leaving
                // sketch mode changes which commands are available.
                this.browser.refreshCommandMap();
            }

            override public bool isActive()
            {
                return (this.browser.isSketching() || this.browser.isSelectingSketchPlane());
            }

            /// <summary>
            /// While sketching the command stays available so it can be used to leave. Otherwise it
            /// depends on the DefaultPlugin being offered.
            /// </summary>
            override public bool isAvailable()
            {
                return (this.browser.isSketching() || this.browser.isSketchPluginAvailable(java.lang.Class.FromType(typeof(DefaultPlugin))));
            }

            public SketchModeCommand(EngineeringBrowser browserIn, EngineeringBrowser browser) : base(browserIn)
            {
                this.browser = browser;
            }
        }

        public static MenuCommand newSketchMode(EngineeringBrowser engineeringBrowserIn)
        {
            return new EngineeringCommandFactory.SketchModeCommand(engineeringBrowserIn, engineeringBrowserIn);
        }

        /// <summary>
        /// Offset tool. After the base plugin command it opens the offset page, and it needs at
        /// least one primitive.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class OffsetCommand : SketchPluginCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            public override void execute(Object argument)
            {
                base.execute(argument);
                if (this.browser.isSketching())
                {
                    BlockDefinitionContext blockCtx = this.getBlockDefinitionContext();
                    BlockListener listener = (BlockListener)this.browser.getViewer().getCurrentListener();
                    BlockOffsetPage.show(this.browser, listener, blockCtx);
                }
            }

            [JavaFlags(4)]
            override public int getMinPrimitiveCount()
            {
                return 1;
            }

            public OffsetCommand(EngineeringBrowser browserIn, java.lang.Class pluginClass, EngineeringBrowser browser) : base(browserIn, pluginClass)
            {
                this.browser = browser;
            }
        }

        public static MenuCommand newSketchOffset(EngineeringBrowser engineeringBrowserIn)
        {
            return new EngineeringCommandFactory.OffsetCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(BlockOffsetPlugin)), engineeringBrowserIn);
        }

        /// <summary>
        /// Linear pattern tool. After the base plugin command it opens the linear pattern page, and
        /// it needs at least one primitive.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        public class LinearPatternCommand : SketchPluginCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            public override void execute(Object argument)
            {
                base.execute(argument);
                if (this.browser.isSketching())
                {
                    BlockDefinitionContext blockCtx = this.getBlockDefinitionContext();
                    BlockListener listener = (BlockListener)this.browser.getViewer().getCurrentListener();
                    LinearPatternPage.show(this.browser, listener, blockCtx);
                }
            }

            [JavaFlags(4)]
            override public int getMinPrimitiveCount()
            {
                return 1;
            }

            public LinearPatternCommand(EngineeringBrowser browserIn, java.lang.Class pluginClass, EngineeringBrowser browser) : base(browserIn, pluginClass)
            {
                this.browser = browser;
            }
        }

        public static MenuCommand newSketchLinearPattern(EngineeringBrowser engineeringBrowserIn)
        {
            return new EngineeringCommandFactory.LinearPatternCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(LinearPatternPlugin)), engineeringBrowserIn);
        }

        /// <summary>
        /// Circular pattern tool. After the base plugin command it opens the circular pattern page,
        /// and it needs at least one primitive.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class CircularPatternCommand : SketchPluginCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            public override void execute(Object argument)
            {
                base.execute(argument);
                if (this.browser.isSketching())
                {
                    BlockDefinitionContext blockCtx = this.getBlockDefinitionContext();
                    BlockListener listener = (BlockListener)this.browser.getViewer().getCurrentListener();
                    CircularPatternPage.show(this.browser, listener, blockCtx);
                }
            }

            [JavaFlags(4)]
            override public int getMinPrimitiveCount()
            {
                return 1;
            }

            public CircularPatternCommand(EngineeringBrowser browserIn, java.lang.Class pluginClass, EngineeringBrowser browser) : base(browserIn, pluginClass)
            {
                this.browser = browser;
            }
        }

        public static MenuCommand newSketchCircularPattern(EngineeringBrowser engineeringBrowserIn)
        {
            return new EngineeringCommandFactory.CircularPatternCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(CircularPatternPlugin)), engineeringBrowserIn);
        }

        /// <summary>
        /// Polygon tool. It accepts the option and construction flags and keeps the default
        /// primitive minimum of the base class.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        public class PolygonCommand : SketchPluginCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            public override void execute(Object argument)
            {
                base.execute(argument);
                if (this.browser.isSketching())
                {
                    BlockDefinitionContext blockCtx = this.getBlockDefinitionContext();
                    BlockListener listener = (BlockListener)this.browser.getViewer().getCurrentListener();
                    PolygonPage.show(this.browser, listener, blockCtx);
                }
            }

            public PolygonCommand(EngineeringBrowser browserIn, java.lang.Class pluginClass, bool option, bool isConstruction, EngineeringBrowser browser) : base(browserIn, pluginClass, option, isConstruction)
            {
                this.browser = browser;
            }
        }

        public static MenuCommand newSketchPolygon(EngineeringBrowser engineeringBrowserIn, bool isConstruction)
        {
            return new EngineeringCommandFactory.PolygonCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(PolygonPlugin)), true, isConstruction, engineeringBrowserIn);
        }

        public static MenuCommand newSketchRectangleTwoPoint(EngineeringBrowser engineeringBrowserIn, bool isConstruction)
        {
            return new SketchPluginCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(RectanglePlugin)), true, isConstruction);
        }

        public static MenuCommand newSketchRectangleThreePoint(EngineeringBrowser engineeringBrowserIn, bool isConstruction)
        {
            return new SketchPluginCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(ThreePointRectanglePlugin)), true, isConstruction);
        }

        public static MenuCommand newSketchSplineFromReferencePoints(EngineeringBrowser engineeringBrowserIn, bool isConstruction)
        {
            return new SketchPluginCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(SplinePlugin)), true, isConstruction);
        }

        public static MenuCommand newSketchBSplineFromControlPoints(EngineeringBrowser engineeringBrowserIn, bool isConstruction)
        {
            return new SketchPluginCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(ControlPointBSplinePlugin)), true, isConstruction);
        }

        public static MenuCommand newSketchBSplineFromInterpolationPoints(EngineeringBrowser engineeringBrowserIn, bool isConstruction)
        {
            return new SketchPluginCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(InterpolationPointBSplinePlugin)), true, isConstruction);
        }

        /// <summary>
        /// Rotation tool. After the base plugin command it opens the rotation page, and it needs at
        /// least one primitive.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        public class RotationCommand : SketchPluginCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            public override void execute(Object argument)
            {
                base.execute(argument);
                if (this.browser.isSketching())
                {
                    BlockDefinitionContext blockCtx = this.getBlockDefinitionContext();
                    BlockListener listener = (BlockListener)this.browser.getViewer().getCurrentListener();
                    BlockRotationPage.show(this.browser, listener, blockCtx);
                }
            }

            [JavaFlags(4)]
            override public int getMinPrimitiveCount()
            {
                return 1;
            }

            public RotationCommand(EngineeringBrowser browserIn, java.lang.Class pluginClass, EngineeringBrowser browser) : base(browserIn, pluginClass)
            {
                this.browser = browser;
            }
        }

        public static MenuCommand newSketchRotation(EngineeringBrowser engineeringBrowserIn)
        {
            return new EngineeringCommandFactory.RotationCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(BlockRotationPlugin)), engineeringBrowserIn);
        }

        /// <summary>
        /// Translation tool. After the base plugin command it opens the translation page, and it
        /// needs at least one primitive.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        public class TranslationCommand : SketchPluginCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            public override void execute(Object argument)
            {
                base.execute(argument);
                if (this.browser.isSketching())
                {
                    BlockDefinitionContext blockCtx = this.getBlockDefinitionContext();
                    BlockListener listener = (BlockListener)this.browser.getViewer().getCurrentListener();
                    BlockTranslationPage.show(this.browser, listener, blockCtx);
                }
            }

            [JavaFlags(4)]
            override public int getMinPrimitiveCount()
            {
                return 1;
            }

            public TranslationCommand(EngineeringBrowser browserIn, java.lang.Class pluginClass, EngineeringBrowser browser) : base(browserIn, pluginClass)
            {
                this.browser = browser;
            }
        }

        public static MenuCommand newSketchTranslation(EngineeringBrowser engineeringBrowserIn)
        {
            return new EngineeringCommandFactory.TranslationCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(BlockTranslationPlugin)), engineeringBrowserIn);
        }

        /// <summary>
        /// Shows properties for sketch objects. Availability is judged by the object under the
        /// cursor, while execute acts on the first selected element of the block listener's
        /// context.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class ShowPropertiesCommand : SketchPluginCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            /// <summary>
            /// Nothing happens unless the current listener is a BlockListener. Selections that are
            /// neither dimensions nor tagged fields are ignored.
            /// </summary>
            public override void execute(Object argument)
            {
                bool inSketch = true;
                GeometryListener listener = this.browser.getViewer().getCurrentListener();
                if (listener is BlockListener)
                {
                    EngineeringContext engCtx = this.browser.getEngineeringContext();
                    BlockListener blockListener = (BlockListener)listener;
                    BlockDefinitionContext blockCtx = blockListener.getContext();
                    Object current = blockCtx.getCurrentFirstSelectedElement();
                    if (current is IBlockDimension)
                    {
                        Sequence dimensions = blockCtx.getCurrentSelectedBlockDimensions();
                        // All selected block dimensions go to the dimension mediator. XOR with a
                        // true inSketch passes the negation of isMarkupOnly. Example: a context
                        // that is markup only passes false.
                        engCtx.getDimensionPropertiesMediator().setCurrentDimensions(dimensions, blockCtx.dimensionStylesEnabled(), (blockCtx.isMarkupOnly() ^ inSketch), blockCtx.getSession());
                        DimensionPropertiesPage.show(this.browser, engCtx);
                        // The selection is cleared after the page is shown.
                        blockCtx.clearSelection();
                    }
                    else if (current is ITaggedFieldDefinition)
                    {
                        // The no-argument base execute runs before the tagged field page opens for
                        // the selected field.
                        base.execute();
                        TaggedFieldDefinitionPage.show(this.browser, blockCtx, (ITaggedFieldDefinition)current);
                    }
                }
            }

            override public bool isAvailable()
            {
                // Uses the viewer's listener context to get the listener, and tests the rollover
                // object rather than the selection.
                GeometryListener listener = this.browser.getViewer().getListenerContext().getCurrentListener();
                if (listener is BlockListener)
                {
                    Object rolloverObject = ((BlockListener)listener).getContext().getRollover();
                    // Dimensions, tagged field definitions and block instances under the cursor
                    // enable the command. Anything else, or nothing, leaves it disabled.
                    if (rolloverObject is IBlockDimension || rolloverObject is ITaggedFieldDefinition || rolloverObject is IBlockInstance)
                    {
                        return true;
                    }
                }

                return false;
            }

            public ShowPropertiesCommand(EngineeringBrowser browserIn, java.lang.Class pluginClass, EngineeringBrowser browser) : base(browserIn, pluginClass)
            {
                this.browser = browser;
            }
        }

        public static MenuCommand newShowProperties(EngineeringBrowser engineeringBrowserIn)
        {
            return new EngineeringCommandFactory.ShowPropertiesCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(TaggedFieldDefinitionPlugin)), engineeringBrowserIn);
        }

        /// <summary>
        /// Moves the selected elements on unlocked layers to a layer through setLayerObject. Thread
        /// decorators are never moved.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class SetLayerSelectionCommand : MenuCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            override public void execute()
            {
                // While sketching the block definition context supplies the selection. Otherwise
                // the engineering context does. isAvailable and isRequired make the same choice.
                EngineeringContext ctx = (!this.browser.isSketching()? this.browser.getEngineeringContext() : this.browser.getBlockDefinitionContext());
                Sequence layerSelections = ctx.getUnlockedLayerSelectedElements();
                ForwardIterator iter = layerSelections.start();
                while (!iter.atEnd())
                {
                    Object selectedElement = iter.nextElement();
                    if (selectedElement is IDecoratorPrimitive)
                    {
                        // Only external or internal thread decorators are removed. Other decorator
                        // primitives stay in the list.
                        if (((IDecoratorPrimitive)selectedElement).isExternalThread() || ((IDecoratorPrimitive)selectedElement).isInternalThread())
                            //here we will remove the decorator primitives because it is not permissible to move threads to a new layer
                        {
                            layerSelections.remove(selectedElement);
                        }
                    }
                }

                // The filtered sequence is applied and the selection is cleared afterwards, so the
                // command cannot be repeated on the same elements by accident.
                ctx.setLayerObject(layerSelections, null);
                ctx.clearSelection();
            }

            /// <summary>
            /// Available as soon as one element is movable: anything that is not a decorator, or a
            /// decorator that is not a thread. An empty list, or only threads, gives false.
            /// </summary>
            override public bool isAvailable()
            {
                EngineeringContext ctx = (!this.browser.isSketching()? this.browser.getEngineeringContext() : this.browser.getBlockDefinitionContext());
                Sequence layerSelections = ctx.getUnlockedLayerSelectedElements();
                ForwardIterator iter = layerSelections.start();
                while (!iter.atEnd())
                {
                    Object selectedElement = iter.nextElement();
                    if (selectedElement is IDecoratorPrimitive)
                    {
                        if (!(((IDecoratorPrimitive)selectedElement).isExternalThread() || ((IDecoratorPrimitive)selectedElement).isInternalThread()))
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }

                return false;
            }

            /// <summary>
            /// Required only in a drawing browser. There, outside sketching, it is always required.
            /// While sketching it is required only if some selected element is not a projected
            /// segment.
            /// </summary>
            override public bool isRequired()
            {
                bool required = false;
                if (!(this.browser is DrawingBrowser))
                {
                    return false;
                }
                EngineeringContext ctx = (!this.browser.isSketching()? this.browser.getEngineeringContext() : this.browser.getBlockDefinitionContext());
                Sequence layerSelections = ctx.getUnlockedLayerSelectedElements();
                if (this.browser.isSketching())
                {
                    ForwardIterator iter = layerSelections.start();
                    while (!iter.atEnd())
                    {
                        Object selectedElement = iter.nextElement();
                        // Example: a sketch selection made only of projected segments leaves
                        // required false, while one added line makes it true.
                        if (!(selectedElement is IProjectedSegment))
                        {
                            required = true;
                            break;
                        }
                    }
                }
                else
                {
                    required = true;
                }

                return required;
            }

            public SetLayerSelectionCommand(EngineeringBrowser browser)
            {
                this.browser = browser;
            }
        }

        public static MenuCommand newSetLayerSelection(EngineeringBrowser engineeringBrowserIn)
        {
            return new EngineeringCommandFactory.SetLayerSelectionCommand(engineeringBrowserIn);
        }

        /// <summary>
        /// Zooms or navigates the view to the first selected element of the context.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        public class ViewSelectionCommand : MenuCommand
        {
            /// <summary>
            /// Unlike the other commands, this one keeps the engineering context and not the
            /// browser. The context is read once when the command is built.
            /// </summary>
            [JavaFlags(16)]
            public readonly EngineeringContext context;

            override public void execute()
            {
                Object selectedElement = this.context.getCurrentFirstSelectedElement();
                // Only the first selected element is viewed. The second argument of viewObject is
                // always true from this command.
                this.context.viewObject(selectedElement, true);
            }

            override public bool isAvailable()
            {
                // Enabled whenever the context has any selection.
                return (this.context.countCurrentSelectedElements() > 0);
            }

            public ViewSelectionCommand(EngineeringContext context)
            {
                this.context = context;
            }
        }

        public static MenuCommand newViewSelection(EngineeringBrowser engineeringBrowserIn)
        {
            EngineeringContext ctx = engineeringBrowserIn.getEngineeringContext();
            return new EngineeringCommandFactory.ViewSelectionCommand(ctx);
        }

        /// <summary>
        /// Round hole tool. After the base plugin command it opens the round hole page with false
        /// as the last argument.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        public class HoleRoundCommand : SketchPluginCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            public override void execute(Object argument)
            {
                base.execute(argument);
                if (this.browser.isSketching())
                {
                    BlockListener listener = (BlockListener)this.browser.getViewer().getCurrentListener();
                    HoleRoundPage.show(this.browser, listener, this.browser.getBlockDefinitionContext(), false);
                }
            }

            public HoleRoundCommand(EngineeringBrowser browserIn, java.lang.Class pluginClass, bool option, bool isConstruction, EngineeringBrowser browser) : base(browserIn, pluginClass, option, isConstruction)
            {
                this.browser = browser;
            }
        }

        public static MenuCommand newSketchHoleRound(EngineeringBrowser engineeringBrowserIn, bool isConstruction)
        {
            return new EngineeringCommandFactory.HoleRoundCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(HoleRoundPlugin)), true, isConstruction, engineeringBrowserIn);
        }

        /// <summary>
        /// Square hole tool. It follows the round hole pattern with HoleSquarePage.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class HoleSquareCommand : SketchPluginCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            public override void execute(Object argument)
            {
                base.execute(argument);
                if (this.browser.isSketching())
                {
                    BlockListener listener = (BlockListener)this.browser.getViewer().getCurrentListener();
                    HoleSquarePage.show(this.browser, listener, this.browser.getBlockDefinitionContext(), false);
                }
            }

            public HoleSquareCommand(EngineeringBrowser browserIn, java.lang.Class pluginClass, bool option, bool isConstruction, EngineeringBrowser browser) : base(browserIn, pluginClass, option, isConstruction)
            {
                this.browser = browser;
            }
        }

        public static MenuCommand newSketchHoleSquare(EngineeringBrowser engineeringBrowserIn, bool isConstruction)
        {
            return new EngineeringCommandFactory.HoleSquareCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(HoleSquarePlugin)), true, isConstruction, engineeringBrowserIn);
        }

        /// <summary>
        /// Rectangular hole tool. It follows the round hole pattern with HoleRectanglePage.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class HoleRectangleCommand : SketchPluginCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            public override void execute(Object argument)
            {
                base.execute(argument);
                if (this.browser.isSketching())
                {
                    BlockListener listener = (BlockListener)this.browser.getViewer().getCurrentListener();
                    HoleRectanglePage.show(this.browser, listener, this.browser.getBlockDefinitionContext(), false);
                }
            }

            public HoleRectangleCommand(EngineeringBrowser browserIn, java.lang.Class pluginClass, bool option, bool isConstruction, EngineeringBrowser browser) : base(browserIn, pluginClass, option, isConstruction)
            {
                this.browser = browser;
            }
        }

        public static MenuCommand newSketchHoleRectangle(EngineeringBrowser engineeringBrowserIn, bool isConstruction)
        {
            return new EngineeringCommandFactory.HoleRectangleCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(HoleRectanglePlugin)), true, isConstruction, engineeringBrowserIn);
        }

        /// <summary>
        /// Obround hole tool. It follows the round hole pattern with HoleObRoundPage.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        public class HoleObRoundCommand : SketchPluginCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            public override void execute(Object argument)
            {
                base.execute(argument);
                if (this.browser.isSketching())
                {
                    BlockListener listener = (BlockListener)this.browser.getViewer().getCurrentListener();
                    HoleObRoundPage.show(this.browser, listener, this.browser.getBlockDefinitionContext(), false);
                }
            }

            public HoleObRoundCommand(EngineeringBrowser browserIn, java.lang.Class pluginClass, bool option, bool isConstruction, EngineeringBrowser browser) : base(browserIn, pluginClass, option, isConstruction)
            {
                this.browser = browser;
            }
        }

        public static MenuCommand newSketchHoleObRound(EngineeringBrowser engineeringBrowserIn, bool isConstruction)
        {
            return new EngineeringCommandFactory.HoleObRoundCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(HoleObRoundPlugin)), true, isConstruction, engineeringBrowserIn);
        }

        /// <summary>
        /// Unlike the other hole factories, this one appears before its command class, which the
        /// language allows for nested types.
        /// </summary>
        public static MenuCommand newSketchHoleRectangleWithRCorner(EngineeringBrowser engineeringBrowserIn, bool isConstruction)
        {
            return new EngineeringCommandFactory.HoleRectangleWithRCornerCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(HoleRectangleWithRCornerPlugin)), true, isConstruction, engineeringBrowserIn);
        }

        /// <summary>
        /// Rectangular hole with corner radii. It follows the round hole pattern with
        /// HoleRectangleWithRCornerPage.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class HoleRectangleWithRCornerCommand : SketchPluginCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            public override void execute(Object argument)
            {
                base.execute(argument);
                if (this.browser.isSketching())
                {
                    BlockListener listener = (BlockListener)this.browser.getViewer().getCurrentListener();
                    HoleRectangleWithRCornerPage.show(this.browser, listener, this.browser.getBlockDefinitionContext(), false);
                }
            }

            public HoleRectangleWithRCornerCommand(EngineeringBrowser browserIn, java.lang.Class pluginClass, bool option, bool isConstruction, EngineeringBrowser browser) : base(browserIn, pluginClass, option, isConstruction)
            {
                this.browser = browser;
            }
        }

        /// <summary>
        /// Hole with a single D flat. It follows the round hole pattern with HoleSingleDPage.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        public class HoleSingleDCommand : SketchPluginCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            public override void execute(Object argument)
            {
                base.execute(argument);
                if (this.browser.isSketching())
                {
                    BlockListener listener = (BlockListener)this.browser.getViewer().getCurrentListener();
                    HoleSingleDPage.show(this.browser, listener, this.browser.getBlockDefinitionContext(), false);
                }
            }

            public HoleSingleDCommand(EngineeringBrowser browserIn, java.lang.Class pluginClass, bool option, bool isConstruction, EngineeringBrowser browser) : base(browserIn, pluginClass, option, isConstruction)
            {
                this.browser = browser;
            }
        }

        public static MenuCommand newSketchHoleSingleD(EngineeringBrowser engineeringBrowserIn, bool isConstruction)
        {
            return new EngineeringCommandFactory.HoleSingleDCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(HoleSingleDPlugin)), true, isConstruction, engineeringBrowserIn);
        }

        /// <summary>
        /// Hole with a double D flat. It follows the round hole pattern with HoleDoubleDPage.
        /// </summary>
        [InnerAttribute]
        [JavaFlags(32)]
        public class HoleDoubleDCommand : SketchPluginCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            public override void execute(Object argument)
            {
                base.execute(argument);
                if (this.browser.isSketching())
                {
                    BlockListener listener = (BlockListener)this.browser.getViewer().getCurrentListener();
                    HoleDoubleDPage.show(this.browser, listener, this.browser.getBlockDefinitionContext(), false);
                }
            }

            public HoleDoubleDCommand(EngineeringBrowser browserIn, java.lang.Class pluginClass, bool option, bool isConstruction, EngineeringBrowser browser) : base(browserIn, pluginClass, option, isConstruction)
            {
                this.browser = browser;
            }
        }

        public static MenuCommand newSketchHoleDoubleD(EngineeringBrowser engineeringBrowserIn, bool isConstruction)
        {
            return new EngineeringCommandFactory.HoleDoubleDCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(HoleDoubleDPlugin)), true, isConstruction, engineeringBrowserIn);
        }

        /// <summary>
        /// Sketch text tool. After the base plugin command it opens the sketch text page with false
        /// as the last argument.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class SketchTextCommand : SketchPluginCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            public override void execute(Object argument)
            {
                base.execute(argument);
                if (this.browser.isSketching())
                {
                    BlockListener listener = (BlockListener)this.browser.getViewer().getCurrentListener();
                    SketchTextPage.show(this.browser, listener, this.browser.getBlockDefinitionContext(), false);
                }
            }

            public SketchTextCommand(EngineeringBrowser browserIn, java.lang.Class pluginClass, bool option, bool isConstruction, EngineeringBrowser browser) : base(browserIn, pluginClass, option, isConstruction)
            {
                this.browser = browser;
            }
        }

        public static MenuCommand newSketchText(EngineeringBrowser engineeringBrowserIn, bool isConstruction)
        {
            return new EngineeringCommandFactory.SketchTextCommand(engineeringBrowserIn, java.lang.Class.FromType(typeof(SketchTextPlugin)), true, isConstruction, engineeringBrowserIn);
        }

        public static MenuCommand newToggleRealTimeDimension(EngineeringBrowser engineeringBrowserIn)
        {
            return new EngineeringCommandFactory.ToggleRealTimeDimensionCommand(engineeringBrowserIn);
        }

        /// <summary>
        /// A stateful toggle for real-time dimensioning, stored in the user profile's sketch
        /// options. While sketching it also adds or removes the active plugin's dimension preview.
        /// </summary>
        [JavaFlags(32)]
        [InnerAttribute]
        public class ToggleRealTimeDimensionCommand : MenuCommand
        {
            [JavaFlags(16)]
            public readonly EngineeringBrowser browser;

            override public void execute()
            {
                // XOR with a true inSketch negates the current value, so each execute flips the
                // stored setting.
                bool inSketch = true;
                EngineeringCommandFactory.ToggleRealTimeDimensionCommand thisOne = this;
                Profile appProf = ClientContext.getSingleton().getUserProfile();
                // The sketch options profile is read from the application profile, changed, and
                // then written back under the same key so the change is stored there.
                Profile options = (Profile)appProf.getValue(IUserProfileKeys.SKETCH_OPTIONS_PROFILE_KEY);
                // Example: no stored value is read as true, so false is written and the preview is
                // removed. The next execute reads false, writes true and adds the preview.
                bool useRealTimeDim = thisOne.getUseRealTimeDimensioning();
                options.setValue("Sketch Real Time Dimensioning", new java.lang.Boolean(useRealTimeDim ^ inSketch));
                appProf.setValue(IUserProfileKeys.SKETCH_OPTIONS_PROFILE_KEY, options);
                if (this.browser.isSketching())
                {
                    BlockListener listener = (BlockListener)this.browser.getViewer().getCurrentListener();
                    BlockDefinitionPlugin activePlugin = listener.getActivePlugin();
                    // The branch tests the old value. False means dimensioning is being turned on,
                    // so the preview is added.
                    if (!useRealTimeDim)
                    {
                        activePlugin.addDimensionPreview();
                    }
                    else
                    {
                        activePlugin.removeDimensionPreview();
                    }
                }

                // The edit alerter is notified. It is the same alerter that getAlerter returns, so
                // the toggle's active state is refreshed.
                this.browser.getEditAlerter().noteChanges();
            }

            override public bool isAvailable()
            {
                return this.browser.isSketching();
            }

            /// <summary>
            /// Reads the profile on each call, so changes made elsewhere to the same profile key
            /// show up in the checked state.
            /// </summary>
            override public bool isActive()
            {
                EngineeringCommandFactory.ToggleRealTimeDimensionCommand thisOne = this;
                return thisOne.getUseRealTimeDimensioning();
            }

            override public bool isStateful()
            {
                return true;
            }

            override public Alerter getAlerter()
            {
                return this.browser.getEditAlerter();
            }

            /// <summary>
            /// Reads the setting from the sketch options profile, treating a missing value as
            /// enabled.
            /// </summary>
            private bool getUseRealTimeDimensioning()
            {
                Profile appProf = ClientContext.getSingleton().getUserProfile();
                Profile options = (Profile)appProf.getValue(IUserProfileKeys.SKETCH_OPTIONS_PROFILE_KEY);
                java.lang.Boolean bResult = (java.lang.Boolean)options.getValue("Sketch Real Time Dimensioning");
                //default to true if there is no value in the profile
                return (bResult == null || bResult.booleanValue());
            }

            public ToggleRealTimeDimensionCommand(EngineeringBrowser browser)
            {
                this.browser = browser;
            }
        }

        /// <summary>
        /// Public no-argument constructor. The class holds no state, so instances are not needed to
        /// use the static factories.
        /// </summary>
        public EngineeringCommandFactory()
        {
        }

        /// <summary>
        /// Runs ObjectImpl.clone on this object before the base memberwise copy.
        /// </summary>
        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        new virtual public Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        /// <summary>
        /// Text form comes from ObjectImpl.jloToString rather than the default .NET type name.
        /// </summary>
        [JavaFlags(4227073)]
        override public String ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
