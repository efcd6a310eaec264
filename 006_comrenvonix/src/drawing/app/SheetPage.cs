/*
 * Runs the sheet-properties page of a dialog, where the user picks a drawing template or a blank
 * sheet of a standard or custom size, and sets a scale ratio and a sheet name. Every choice is
 * written into the DrawingTemplateMediator taken from the owner's context, and SheetPageHelper
 * copies the mediator's state back into the controls. The constructor lays out the controls,
 * activates the mediator and fills the controls once. showPageModal wraps the page in a
 * StandardDialog, then deactivates and drops the mediator when the dialog returns. Templates come
 * from the combo, the default button, or a repository open dialog whose predicate fetches the
 * thumbnail; the combo list is rebuilt on the page's thread only while templateListUpdateRequired
 * is set.
 */
using System;
using com.renvonix.admin;
using com.renvonix.client;
using com.renvonix.drawing.client;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.repository;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.wfc.util;
using EventHandler = com.ms.wfc.core.EventHandler;

namespace com.renvonix.drawing.app
{

    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/ui/IDialogObserver;")]
    public partial class SheetPage : StandardPage, IDialogObserver
    {

        /// <summary>
        /// All page sizes are kept in millimetres, so each inch figure below is multiplied by this
        /// factor.
        /// </summary>
        private const double INCHES_TO_MM = 25.4;
        /// <summary>
        /// US letter: 8.5 × 25.4 = 215.9 mm wide and 11 × 25.4 = 279.4 mm high. It is the first
        /// list entry, the Custom entry's starting size, and the value enableSizes resets the edits
        /// to.
        /// </summary>
        private const double DEFAULT_WIDTH = 8.5 * INCHES_TO_MM;
        private const double DEFAULT_HEIGHT = 11.0 * INCHES_TO_MM;
        private static readonly String DRAWING_TEMPLATE_FOLDER;
        /// <summary>
        /// checkBlankSheetEnabled compares the selected entry's name with this string to decide
        /// whether the width and height edits are shown.
        /// </summary>
        private static readonly String CUSTOM_PAGESIZE = "Custom";
        /// <summary>
        /// The array order is the combo order, and index 0 is selected at start. Selecting "D (22 x
        /// 34 in)" sends 558.8 × 863.6 to the mediator. The Custom entry starts at letter size
        /// until the user types other values.
        /// </summary>
        private static readonly PageSizeAdapter[] pageSizes = { new PageSizeAdapter("A (8.5 x 11 in)", DEFAULT_WIDTH, DEFAULT_HEIGHT), new PageSizeAdapter("B (11 x 17 in)", 11 * INCHES_TO_MM, 17 * INCHES_TO_MM),
            new PageSizeAdapter("C (17 x 22 in)", 17 * INCHES_TO_MM, 22 * INCHES_TO_MM), new PageSizeAdapter("D (22 x 34 in)", 22 * INCHES_TO_MM, 34 * INCHES_TO_MM), new PageSizeAdapter("E (34 x 44 in)", 34 * INCHES_TO_MM, 44 * INCHES_TO_MM),
            new PageSizeAdapter("A4 (210 x 297 mm)", 210, 297), new PageSizeAdapter("A3 (297 x 420 mm)", 297, 420), new PageSizeAdapter("A2 (420 x 594 mm)", 420, 594), new PageSizeAdapter("A1 (594 x 841 mm)", 594, 841),
            new PageSizeAdapter("A0 (841 x 1189 mm)", 841, 1189), new PageSizeAdapter(CUSTOM_PAGESIZE, DEFAULT_WIDTH, DEFAULT_HEIGHT) };

        /// <summary>
        /// Pairs a display name with a width and height in millimetres. The combo shows the name,
        /// and checkBlankSheetEnabled reads width and height from the selected item.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(42)]
        private class PageSizeAdapter 
        {

            [com.ms.vjsharp.cor.JavaFlags(0)]
            public PageSizeAdapter(String name, double width, double height)
            {
                this.name = name;
                this.width = width;
                this.height = height;
            }

            /// <summary>
            /// This name is what the combo displays and what gets compared with CUSTOM_PAGESIZE.
            /// </summary>
            public override String ToString()
            {
                return name;
            }

            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            public virtual Object MemberwiseClone()
            {
                global::com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            private String name;
            [com.ms.vjsharp.cor.JavaFlags(2)]
            public double width;
            [com.ms.vjsharp.cor.JavaFlags(2)]
            public double height;
        }



        [com.ms.vjsharp.cor.InnerAttribute]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class SheetPageHelper : PageHelper
        {

            /// <summary>
            /// Copies the mediator's current state into the page's controls. The constructor calls
            /// it once with a null argument to fill the page.
            /// </summary>
            public override void updatePageHelper(Object argument)
            {
                // The size edits are rewritten only while enabled and while insideEdit is false. A
                // value the user is typing, or one being pushed to the mediator by
                // onPageSizeChanged, therefore isn't overwritten by the refresh it causes.
                if (this.page.heightEdit.getEnabled() && !this.page.insideEdit)
                {
                    this.page.heightEdit.setValue(this.templateMediator.getPageHeight());
                    this.page.widthEdit.setValue(this.templateMediator.getPageWidth());
                }
                // The blank-sheet radio follows the mediator, so a mediator change can switch the
                // page between its template and blank-sheet modes.
                this.page.blankSheetRadio.setChecked(this.templateMediator.useBlankSheet());
                this.page.displayFigure(this.templateMediator.getTemplateBlockDefinition());
                // The template list is refreshed only in template mode, and updateTemplates itself
                // does nothing unless templateListUpdateRequired is set.
                if (this.page.templateRadio.getChecked())
                {
                    this.page.updateTemplates();
                }
                this.page.sheetNameEdit.setText(this.templateMediator.getSheetName());
                // The scale parts are shown in the user's number format. onValidateScale turns
                // them back with internalizeNumber before parsing.
                this.page.numeratorEdit.setText(Localizer.localizeNumber(java.lang.Double.toString(this.templateMediator.getNumerator())));
                this.page.denominatorEdit.setText(Localizer.localizeNumber(java.lang.Double.toString(this.templateMediator.getDenominator())));
                // dialog is only set while showPageModal runs. Outside that, there is no OK button
                // to recheck.
                if (this.page.dialog != null)
                {
                    this.page.dialog.checkOk();
                }
            }

            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private SheetPage page;
            /// <summary>
            /// The page passes the same mediator both to the base helper and here, so this is the
            /// typed handle to the mediator the base holds.
            /// </summary>
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly DrawingTemplateMediator templateMediator;

            /// <summary>
            /// The base receives the page as the user control and the mediator as the plain
            /// Mediator. The page and the typed mediator are kept for updatePageHelper.
            /// </summary>
            public SheetPageHelper(SheetPage b, UserControl dummy0, Mediator dummy1, DrawingTemplateMediator c)
                : base(dummy0, dummy1)
            {
                this.page = b;
                if (b == null)
                {
                    global::com.ms.vjsharp.lang.ObjectImpl.getClass(b);
                }
                this.templateMediator = c;
            }

        }

        [com.ms.vjsharp.cor.InnerAttribute]
        [com.ms.vjsharp.cor.JavaInterfaces("1;java/lang/Runnable;")]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public partial class TemplateSelectionTask : java.lang.Runnable
        {

            /// <summary>
            /// Runs on a pool thread; the template list is filled on the page's own thread.
            /// </summary>
            public virtual void run()
            {
                // updateTemplateCombo is the MethodInvoker bound to updateTemplates. The rebuild
                // happens only if templateListUpdateRequired is still set when it runs.
                this.page.invoke(this.page.updateTemplateCombo);
            }

            /// <summary>
            /// A new task is made by initTemplateSelection each time the page's handle is created.
            /// </summary>
            public TemplateSelectionTask(SheetPage b)
            {
                this.page = b;
                if (b == null)
                {
                    global::com.ms.vjsharp.lang.ObjectImpl.getClass(b);
                }
            }

            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            public virtual Object MemberwiseClone()
            {
                global::com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString()
            {
                return global::com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }

            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private SheetPage page;
        }

        /// <summary>
        /// onBrowseButtonClicked hands this predicate to the open dialog, which calls execute for
        /// the version the user picks.
        /// </summary>
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/repository/IVersionThumbnailPredicate;")]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class TemplateThumbnailPredicate : IVersionThumbnailPredicate
        {

            public virtual void beginExecution()
            {
            }

            public virtual void endExecution()
            {
            }

            /// <summary>
            /// Loads the picked repository item as a thumbnail for the current user and makes it
            /// the mediator's template.
            /// </summary>
            public virtual bool execute(RepositoryVersionReference rvr)
            {
                try
                {
                    // The flag is raised before the fetch, so the next updateTemplates rebuilds
                    // the combo even if the fetch throws.
                    this.page.templateListUpdateRequired = true;
                    UserContext userContext = ClientContext.getSingleton().getUserContext();
                    IRepository repository = RepositoryProviderManager.getSingleton().getRepository(userContext, rvr.getRepositoryIdentifier());
                    ItemThumbnail thumbnail = repository.getItem(userContext, rvr.getRepositoryItemReference());
                    this.page.mediator.setTemplateThumbnail(thumbnail);
                }
                catch (RepositoryException exception)
                {
                    // A repository failure is reported and swallowed, and execute still returns
                    // true. The mediator then keeps its previous template.
                    ApplicationContext.report(exception);
                }

                return true;
            }

            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            public virtual Object MemberwiseClone()
            {
                global::com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString()
            {
                return global::com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }

            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private SheetPage page;

            public TemplateThumbnailPredicate(SheetPage b)
            {
                this.page = b;
                if (b == null)
                {
                    global::com.ms.vjsharp.lang.ObjectImpl.getClass(b);
                }
            }
        }


        /// <summary>
        /// Gate for updateTemplates. It is cleared by each rebuild and raised again by the
        /// thumbnail predicate and the default button.
        /// </summary>
        private bool templateListUpdateRequired = true;
        /// <summary>
        /// Bound by the method name string, which must match updateTemplates. TemplateSelectionTask
        /// posts it through invoke.
        /// </summary>
        private readonly MethodInvoker updateTemplateCombo;

        private com.renvonix.drawing.app.DrawingBrowser owner;
        private PageSizeAdapter selectedPageSize = pageSizes[0];
        private com.renvonix.drawing.client.DrawingTemplateMediator mediator;
        /// <summary>
        /// Kept in a field so that dispose can remove the same handler instance from both size
        /// edits.
        /// </summary>
        private EventHandler onPageSizeChangedHandler;
        /// <summary>
        /// True while the browse dialog is open or while onPageSizeChanged pushes sizes. It blocks
        /// a second browse dialog and the helper's size write-back.
        /// </summary>
        private bool insideEdit;
        /// <summary>
        /// Read by callers through isCreatingEmptyDrawing. The checkbox handler keeps it in step
        /// with the checkbox, and disableCreatingEmptyDrawing can force it.
        /// </summary>
        private bool creatingEmptyDrawing;
        /// <summary>
        /// Non-null only during showPageModal. The handlers test it before asking the dialog to
        /// recheck OK.
        /// </summary>
        private StandardDialog dialog;
        private PageHelper helper;
        private FlatComboBox templateCombo;
        private FlatButton browseButton;
        private FlatRadioButton blankSheetRadio;
        private FlatLabel widthLabel;
        private DistanceEdit widthEdit;
        private FlatLabel heightLabel;
        private DistanceEdit heightEdit;
        private FigureBox templateFigureBox;
        private FlatGroupBox scaleGroup;
        private FlatEdit numeratorEdit;
        private FlatLabel colonLabel;
        private FlatEdit denominatorEdit;
        private FlatRadioButton templateRadio;
        private FlatComboBox pageSizeCombo;
        private FlatCheckBox createEmptyDrawingCheckBox;
        private FlatLabel hiddenLabel;
        private FlatButton defaultButton;
        private FlatLabel sheetNameLabel;
        private FlatEdit sheetNameEdit;
        /// <summary>
        /// Order matters here. The controls must exist before initForm places and wires them, the
        /// distance edits get the engineering context first, and initMediator must create the
        /// helper before updatePageHelper fills the controls from the mediator.
        /// </summary>
        public SheetPage(DrawingBrowser owner, bool isModifyingSheet, bool isEmptyDrawing)
            : base()
        {
            this.templateListUpdateRequired = true;
            this.updateTemplateCombo = new MethodInvoker(this, "updateTemplates");
            this.selectedPageSize = SheetPage.pageSizes[0];
            this.onPageSizeChangedHandler = 
                new EventHandler(this, "onPageSizeChanged");
            this.templateCombo = new FlatComboBox();
            this.browseButton = new FlatButton();
            this.blankSheetRadio = new FlatRadioButton();
            this.widthLabel = new FlatLabel();
            this.widthEdit = new DistanceEdit();
            this.heightLabel = new FlatLabel();
            this.heightEdit = new DistanceEdit();
            this.templateFigureBox = new FigureBox();
            this.scaleGroup = new FlatGroupBox();
            this.numeratorEdit = new FlatEdit();
            this.colonLabel = new FlatLabel();
            this.denominatorEdit = new FlatEdit();
            this.templateRadio = new FlatRadioButton();
            this.pageSizeCombo = new FlatComboBox();
            this.createEmptyDrawingCheckBox = new FlatCheckBox();
            this.hiddenLabel = new FlatLabel();
            this.defaultButton = new FlatButton();
            this.sheetNameLabel = new FlatLabel();
            this.sheetNameEdit = new FlatEdit();
            this.setLocalizationMode(2);
            this.owner = owner;
            // The context is set on the distance edits before initForm gives them values.
            EngineeringContext context = owner.getContext();
            this.widthEdit.setContext(context);
            this.heightEdit.setContext(context);
            this.initForm();
            // The title depends on whether an existing sheet is being edited or a new one created.
            this.setText(!isModifyingSheet ? LString.getLocalizedString("New_Sheet_Properties") : LString.getLocalizedString("Edit_Sheet_Properties"));
            this.initUIScheme();
            this.setHelpID("New_Sheet_Properties");
            this.initMediator(owner.getContext().getDrawingTemplateMediator(), isModifyingSheet, isEmptyDrawing);
            // The width and height edits start hidden. Only the Custom page size in blank-sheet
            // mode shows them.
            this.setCustomTemplateSize(false);
            this.helper.updatePageHelper(null
            );
            this.setLayout(AbstractLayoutControl.HORIZONTAL);
        }

        /// <summary>
        /// A blank sheet always allows OK. Template mode needs a non-empty sheet name and a
        /// mediator that reports it can commit, so an empty name blocks OK even with a valid
        /// template.
        /// </summary>
        public virtual bool canEnableOk(StandardDialog dialog)
        {
            bool canEnable;
            if (this.blankSheetRadio.getChecked())
                canEnable = true;
            else 
                if (global::com.ms.vjsharp.lang.StringImpl.length(this.sheetNameEdit.getText()) == 0)
                    canEnable = false;
                else 
                    if (this.mediator.canCommit())
                        canEnable = true;
                    else 
                        canEnable = false;
            return canEnable;
        }

        /// <summary>
        /// On OK, only the mediator's recently-used list is stored. The sheet settings themselves
        /// are already in the mediator.
        /// </summary>
        public virtual bool processOk(StandardDialog dialog)
        {
            this.mediator.persistMRU();
            return true;
        }

        public virtual void processCancel(StandardDialog dialog)
        {
        }

        /// <summary>
        /// Sets and shows the flag, then locks the checkbox so the user can't change it.
        /// </summary>
        public virtual void disableCreatingEmptyDrawing(bool forceToCreateEmptyDrawing)
        {
            this.creatingEmptyDrawing = forceToCreateEmptyDrawing;
            this.createEmptyDrawingCheckBox.setChecked(this.creatingEmptyDrawing);
            ((Control)this.createEmptyDrawingCheckBox).setEnabled(false);
        }

        /// <summary>
        /// Drops the helper and owner, and unhooks the shared size handler from both edits before
        /// the base disposes the controls.
        /// </summary>
        public override void dispose()
        {
            this.helper = null;
            this.owner = null;
            this.widthEdit.removeOnValueChanged(this.onPageSizeChangedHandler);
            this.heightEdit.removeOnValueChanged(this.onPageSizeChangedHandler);
            base.dispose();
        }

        public virtual bool isCreatingEmptyDrawing()
        {
            return this.creatingEmptyDrawing;
        }

        /// <summary>
        /// The dialog is kept in a field while it is shown, so checkOk calls from the handlers
        /// reach it. Afterwards the mediator is deactivated and cleared; updateTemplates and
        /// onPageSizeChanged then return early because mediator is null.
        /// </summary>
        public virtual int showPageModal(StandardBrowser owner, DialogResultHandler handler)
        {
            this.dialog = new StandardDialog(owner, this);
            int result = this.dialog.showDialog(owner, handler);
            if (this.mediator != null)
                ((Mediator)this.mediator).deactivate();
            this.mediator = null;
            this.dialog = null;
            return result;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void onClosing(CancelEvent @event)
        {
            // The base closing logic runs first, then the mediator is deactivated.
            base.onClosing(@event);
            ((Mediator)this.mediator).deactivate();
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void onCreateHandle(Event @event)
        {
            // Template loading is started once the page has a handle. The task posts back to this
            // control with invoke.
            this.initTemplateSelection();
        }

        /// <summary>
        /// Applies the radio choice. In blank-sheet mode only the page-size combo is usable. In
        /// template mode the template combo and browse button are usable, and the default button
        /// only when a system default template exists.
        /// </summary>
        private void checkBlankSheetEnabled()
        {
            bool blankSheet = this.blankSheetRadio.getChecked();
            ((Control)this.pageSizeCombo).setEnabled(blankSheet);
            ((Control)this.templateCombo).setEnabled(!blankSheet);
            ((Control)this.browseButton).setEnabled(!blankSheet);
            ((Control)this.defaultButton).setEnabled(!blankSheet && DrawingTemplateMediator.getSystemDefaultTemplate() != null);
            // The mediator is told the mode first, so the size and template calls below act on the
            // chosen mode.
            this.mediator.setUseBlankSheet(blankSheet);
            if (blankSheet)
            {
                // For "B (11 x 17 in)" the mediator gets height 431.8 and width 279.4, and the
                // edits stay hidden because the name isn't Custom.
                PageSizeAdapter pageSize = ((PageSizeAdapter)this.pageSizeCombo.getSelectedItem());
                this.mediator.setPageHeight(pageSize.height);
                this.mediator.setPageWidth(pageSize.width);
                // Choosing Custom shows the edits and resets them to 215.9 × 279.4. Later typing
                // reaches the mediator through onPageSizeChanged.
                this.enableSizes(blankSheet && global::com.ms.vjsharp.lang.StringImpl.equals(pageSize.ToString(), SheetPage.CUSTOM_PAGESIZE));
            }
            else
            {
                this.enableSizes(false);
                // With no template listed, the browse dialog opens at once. Otherwise the current
                // combo selection is pushed to the mediator.
                if (this.templateCombo.getItemCount() == 0)
                    this.onBrowseButtonClicked(this, Event.EMPTY);
                else 
                    this.onTemplateSelectionChanged(this, Event.EMPTY);
            }
            if (this.dialog != null)
                this.dialog.checkOk();
        }

        /// <summary>
        /// Shows a preview of the template block fitted into the figure box, or clears the box when
        /// there is no block or the mediator is in blank-sheet mode.
        /// </summary>
        private void displayFigure(IBlockDefinition block)
        {
            if (block == null || this.mediator.useBlankSheet())
            {
                this.templateFigureBox.setFigure(null);
            }
            else 
            {
                FigureUV figure = block.getFigure();
                if (figure != null)
                {
                    // The extents are read before the translation. Moving the figure doesn't
                    // change their width and height, which the scale uses.
                    ExtentUV extents = figure.getExtents();
                    PointUV corner = extents.getCorners()[0];
                    // The figure is moved so that its first corner sits at the origin.
                    figure.applyTransform(TransformUV.newTranslation(- corner.u, - corner.v));
                    double fillRatio = 0.82;
                    // The scale is the tighter of the two box-to-extent ratios, times 0.82 to
                    // leave a margin. A 400 × 200 figure in the 186 × 158 box gives min(0.465,
                    // 0.79) × 0.82 ≈ 0.381.
                    double scale = global::System.Math.Min(((Control)this.templateFigureBox).getWidth() / extents.getWidth(), ((Control)this.templateFigureBox).getHeight() / extents.getHeight()) * fillRatio;
                    // The v scale is negated, which mirrors the figure vertically.
                    figure.applyTransform(TransformUV.newScale(scale, - scale));
                    this.templateFigureBox.setOffset(- 1, - 1);
                }
                this.templateFigureBox.setFigure(figure);
            }
        }

        /// <summary>
        /// Shows or hides the size edits and resets them to letter size either way, so hidden edits
        /// don't keep old custom values.
        /// </summary>
        private void enableSizes(bool enable)
        {
            this.setCustomTemplateSize(enable);
            this.widthEdit.setValue(DEFAULT_WIDTH);
            this.heightEdit.setValue(DEFAULT_HEIGHT);
        }

        /// <summary>
        /// The page works on the context's template mediator from here until showPageModal
        /// releases it; the helper keeps the controls in line with it.
        /// </summary>
        private void initMediator(DrawingTemplateMediator mediator, bool isModifyingSheet, bool isEmptyDrawing)
        {
            // The field is set before the radio change below, so any checked-changed handling
            // finds the mediator.
            this.mediator = mediator;
            mediator.setIsModifyingSheet(isModifyingSheet);
            this.creatingEmptyDrawing = isEmptyDrawing;
            this.createEmptyDrawingCheckBox.setChecked(isEmptyDrawing);
            mediator.activate();
            // The template radio follows the mediator's current mode. The blank-sheet radio is set
            // later by the helper.
            this.templateRadio.setChecked(!mediator.useBlankSheet());
            // The mediator is passed twice: as the helper's base Mediator and as its typed
            // DrawingTemplateMediator.
            this.helper = new SheetPageHelper(this, this, mediator, mediator);
        }

        /// <summary>
        /// Lists the mediator's template, then the system default, and selects the mediator's.
        /// </summary>
        private void updateTemplates()
        {
            // Returns early after showPageModal has dropped the mediator, and whenever nothing has
            // marked the list as stale.
            if (this.mediator == null || !this.templateListUpdateRequired)
                return;
            // The flag is cleared before the rebuild, so repeated invokes do nothing until a new
            // template arrives or the default button is used.
            this.templateListUpdateRequired = false;
            ItemThumbnail current = this.mediator.getTemplateThumbnail();
            ItemThumbnail systemDefault = DrawingTemplateMediator.getSystemDefaultTemplate();
            // This also removes the placeholder text item that initForm put in the combo.
            this.templateCombo.removeAll();
            if (current != null)
                this.templateCombo.addItem(current);
            // The system default is added only when it differs from the current template, so the
            // same template is never listed twice.
            if (systemDefault != null && !systemDefault.Equals(current))
                this.templateCombo.addItem(systemDefault);
            // When there is no current template but a system default exists, index 0 is the
            // default. A selection event from this line would then hand the default to the
            // mediator.
            if (this.templateCombo.getItemCount() > 0)
                this.templateCombo.setSelectedIndex(0);
        }

        /// <summary>
        /// The chosen template goes to the mediator, which reads its block for the preview.
        /// </summary>
        private void onTemplateSelectionChanged(Object source, Event @event)
        {
            // The placeholder string from initForm isn't an ItemThumbnail, so it yields null and
            // is ignored. Re-selecting the mediator's own template is also skipped.
            ItemThumbnail template = this.templateCombo.getSelectedItem() as ItemThumbnail;
            if (template != null && !template.Equals(this.mediator.getTemplateThumbnail()))
                this.mediator.setTemplateThumbnail(template);
        }

        private void initTemplateSelection()
        {
            java.lang.Runnable selectionTask = new TemplateSelectionTask(this);
            // The task runs on a pool thread and only posts updateTemplates back to the page.
            ApplicationContext.getSingleton().getThreadPool().assignThreadTo(selectionTask);
        }

        private void initUIScheme()
        {
            this.widthEdit.setCaptionLabel(this.widthLabel);
            this.heightEdit.setCaptionLabel(this.heightLabel);
        }

        private void onBlankSheetChanged(Object source, Event @event)
        {
            this.checkBlankSheetEnabled();
        }

        private void onBrowseButtonClicked(Object source, Event @event)
        {
            // While a browse dialog is already open, further clicks, including the automatic one
            // from checkBlankSheetEnabled, do nothing.
            if (!(this.insideEdit))
            {
                this.insideEdit = true;
                Cursor previousCursor = this.getCursor();
                try
                {
                    // The previous cursor is saved first, and the finally block restores it and
                    // clears insideEdit even if the dialog throws.
                    this.setCursor(Cursor.WAIT);
                    // The chosen file is handled by TemplateThumbnailPredicate.execute, not by a
                    // return value here.
                    OpenDialogHelper openDialog = new OpenDialogHelper(this.getForm(), new TemplateThumbnailPredicate(this));
                    openDialog.setMultiSelect(false);
                    openDialog.setTitle(LString.getLocalizedString("Custom_Drawing_Template"));
                    openDialog.setFilter("Renvonix Drawing Files (*.AD_DRW)|*.AD_DRW");
                    openDialog.showDialog();
                }
                finally
                {
                    this.setCursor(previousCursor);
                    this.insideEdit = false;
                }
            }
        }

        private void onCreateEmptyDrawingCheckedChanged(Object source, Event @event)
        {
            // Keeps the field in step with the checkbox so isCreatingEmptyDrawing reports what the
            // user ticked.
            this.creatingEmptyDrawing = this.createEmptyDrawingCheckBox.getChecked();
        }

        private void onDefaultButtonClicked(Object source, Event @event)
        {
            // Marks the list stale so the next updateTemplates lists the system default.
            this.templateListUpdateRequired = true;
            this.mediator.setTemplateThumbnail(DrawingTemplateMediator.getSystemDefaultTemplate());
        }

        private void onSheetNameEditChanged(Object source, Event @event)
        {
            // Each edit sends the name to the mediator and rechecks OK, because canEnableOk
            // depends on the name being non-empty.
            this.mediator.setSheetName(this.sheetNameEdit.getText());
            if (this.dialog != null)
                this.dialog.checkOk();
        }

        /// <summary>
        /// A custom size typed into the width or height edit goes to the mediator; insideEdit keeps the
        /// helper's refresh from writing the edits back meanwhile.
        /// </summary>
        private void onPageSizeChanged(Object source, Event @event)
        {
            // Hidden edits mean a standard size or template mode is in force. Their values are
            // then ignored.
            if (this.mediator == null || !this.widthEdit.getVisible())
                return;
            this.insideEdit = true;
            this.mediator.setPageWidth(this.widthEdit.getDoubleValue());
            this.mediator.setPageHeight(this.heightEdit.getDoubleValue());
            this.insideEdit = false;
        }

        private void onPageSizeSelectionChanged(Object source, Event @event)
        {
            this.checkBlankSheetEnabled();
        }

        /// <summary>
        /// A scale part that is a number above 0 goes to the mediator; other text is replaced by the
        /// mediator's value again.
        /// </summary>
        private void onValidateScale(Object source, Event @event)
        {
            double numerator, denominator;
            System.Globalization.CultureInfo invariant = System.Globalization.CultureInfo.InvariantCulture;
            // The text is first turned from the user's number format into the internal form, then
            // parsed with the invariant culture. "2.5" is accepted, while "0", "-3" or "abc" leave
            // the mediator's numerator as it was.
            if (double.TryParse(Localizer.internalizeNumber(this.numeratorEdit.getText()), System.Globalization.NumberStyles.Float, invariant, out numerator) && numerator > 0)
                this.mediator.setNumerator(numerator);
            if (double.TryParse(Localizer.internalizeNumber(this.denominatorEdit.getText()), System.Globalization.NumberStyles.Float, invariant, out denominator) && denominator > 0)
                this.mediator.setDenominator(denominator);
            // Both edits are rewritten from the mediator every time. A rejected entry such as a
            // denominator of "-4" is replaced by the previous denominator.
            this.numeratorEdit.setText(Localizer.localizeNumber(java.lang.Double.toString(this.mediator.getNumerator())));
            this.denominatorEdit.setText(Localizer.localizeNumber(java.lang.Double.toString(this.mediator.getDenominator())));
        }

        /// <summary>
        /// Shows or hides both size edits together with their caption labels.
        /// </summary>
        private void setCustomTemplateSize(bool show)
        {
            this.heightEdit.setVisible(show);
            ((Control)this.heightLabel).setVisible(show);
            this.widthEdit.setVisible(show);
            ((Control)this.widthLabel).setVisible(show);
        }


        /// <summary>
        /// Places every control at fixed positions. tabCounter gives the page's tab order in
        /// creation order, and each handler is bound by a method name string that must match a
        /// method of this class.
        /// </summary>
        private void initForm()
        {
            this.setSize(new Point(396, 290));
            this.templateRadio.setControlID("templateRadio");
            this.templateRadio.setChecked(true);
            ((Control)this.templateRadio).setLocation(new Point(8, 16));
            ((Control)this.templateRadio).setSize(new Point(100, 18));
            ((Control)this.templateRadio).setTabIndex(this.tabCounter++);
            ((Control)this.templateRadio).setText(LString.getLocalizedString("DLG_SheetPage_847"));
            this.templateRadio.addOnCheckedChanged(new EventHandler(this, "onBlankSheetChanged"));
            this.templateCombo.setControlID("templateCombo");
            ((Control)this.templateCombo).setLocation(new Point(8, 36));
            ((Control)this.templateCombo).setSize(new Point(144, 21));
            ((Control)this.templateCombo).setTabIndex(this.tabCounter++);
            ((Control)this.templateCombo).setText("");
            this.templateCombo.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
            this.templateCombo.setSorted(false);
            // A single placeholder item fills the template combo until updateTemplates replaces
            // the list. The combo starts disabled along with the template controls.
            this.templateCombo.setItems(new Object[] { LString.getLocalizedString("DLG_SheetPage_840") });
            this.templateCombo.setSelectedIndex(0);
            ((Control)this.templateCombo).setEnabled(false);
            this.templateCombo.addOnSelectedIndexChanged(new EventHandler(this, "onTemplateSelectionChanged"));
            this.defaultButton.setControlID("defaultButton");
            ((Control)this.defaultButton).setLocation(new Point(8, 65));
            ((Control)this.defaultButton).setSize(new Point(66, 22));
            ((Control)this.defaultButton).setTabIndex(this.tabCounter++);
            ((Control)this.defaultButton).setText(LString.getLocalizedString("DLG_SheetPage_846"));
            ((Control)this.defaultButton).addOnClick(new EventHandler(this, "onDefaultButtonClicked"));
            this.browseButton.setControlID("browseButton");
            ((Control)this.browseButton).setLocation(new Point(85, 65));
            ((Control)this.browseButton).setSize(new Point(66, 22));
            ((Control)this.browseButton).setTabIndex(this.tabCounter++);
            ((Control)this.browseButton).setText(LString.getLocalizedString("DLG_JoinSessionPage_312"));
            this.browseButton.setDialogResult(com.ms.wfc.ui.DialogResult.IGNORE);
            ((Control)this.browseButton).addOnClick(new EventHandler(this, "onBrowseButtonClicked"));
            this.blankSheetRadio.setControlID("blankSheetRadio");
            ((Control)this.blankSheetRadio).setLocation(new Point(8, 100));
            ((Control)this.blankSheetRadio).setSize(new Point(100, 16));
            ((Control)this.blankSheetRadio).setTabIndex(this.tabCounter++);
            ((Control)this.blankSheetRadio).setText(LString.getLocalizedString("DLG_SheetPage_841"));
            this.blankSheetRadio.addOnCheckedChanged(new EventHandler(this, "onBlankSheetChanged"));
            this.pageSizeCombo.setControlID("pageSizeCombo");
            ((Control)this.pageSizeCombo).setLocation(new Point(8, 119));
            ((Control)this.pageSizeCombo).setSize(new Point(144, 21));
            this.pageSizeCombo.setSorted(false);
            ((Control)this.pageSizeCombo).setTabIndex(this.tabCounter++);
            ((Control)this.pageSizeCombo).setText("");
            this.pageSizeCombo.setStyle(com.ms.wfc.ui.ComboBoxStyle.DROPDOWNLIST);
            // The adapters themselves are the items, so getSelectedItem returns a PageSizeAdapter
            // with its sizes. The first entry is selected, and the combo starts disabled until
            // blank-sheet mode is chosen.
            this.pageSizeCombo.setItems(SheetPage.pageSizes);
            this.pageSizeCombo.setSelectedIndex(0);
            ((Control)this.pageSizeCombo).setEnabled(false);
            this.pageSizeCombo.addOnSelectedIndexChanged(new EventHandler(this, "onPageSizeSelectionChanged"));
            this.widthLabel.setControlID("widthLabel");
            ((Control)this.widthLabel).setLocation(new Point(8, 149));
            ((Control)this.widthLabel).setSize(new Point(32, 16));
            ((Control)this.widthLabel).setTabStop(false);
            ((Control)this.widthLabel).setText(LString.getLocalizedString("DLG_SheetPage_842"));
            this.widthLabel.setTextAlign(17);
            this.widthEdit.setControlID("widthEdit");
            ((Control)this.widthEdit).setLocation(new Point(68, 149));
            ((Control)this.widthEdit).setSize(new Point(84, 20));
            ((Control)this.widthEdit).setTabIndex(this.tabCounter++);
            ((Control)this.widthEdit).setText("");
            // The size edits start at zero and share onPageSizeChangedHandler. That handler
            // ignores them while they are hidden.
            this.widthEdit.setValue(0);
            this.widthEdit.addOnValueChanged(this.onPageSizeChangedHandler);
            this.heightLabel.setControlID("heightLabel");
            ((Control)this.heightLabel).setLocation(new Point(8, 177));
            ((Control)this.heightLabel).setSize(new Point(40, 16));
            ((Control)this.heightLabel).setTabStop(false);
            ((Control)this.heightLabel).setText(LString.getLocalizedString("DLG_SheetPage_843"));
            this.heightLabel.setTextAlign(17);
            this.heightEdit.setControlID("heightEdit");
            ((Control)this.heightEdit).setLocation(new Point(68, 177));
            ((Control)this.heightEdit).setSize(new Point(84, 20));
            ((Control)this.heightEdit).setTabIndex(this.tabCounter++);
            ((Control)this.heightEdit).setText("");
            this.heightEdit.setValue(0);
            this.heightEdit.addOnValueChanged(this.onPageSizeChangedHandler);
            this.scaleGroup.setControlID("scaleGroup");
            ((Control)this.scaleGroup).setLocation(new Point(8, 210));
            ((Control)this.scaleGroup).setSize(new Point(200, 44));
            ((Control)this.scaleGroup).setTabIndex(this.tabCounter++);
            ((Control)this.scaleGroup).setTabStop(false);
            ((Control)this.scaleGroup).setText(LString.getLocalizedString("DLG_SheetPage_844"));
            this.colonLabel.setControlID("colonLabel");
            ((Control)this.colonLabel).setLocation(new Point(99, 16));
            ((Control)this.colonLabel).setSize(new Point(8, 20));
            ((Control)this.colonLabel).setTabStop(false);
            ((Control)this.colonLabel).setText(LString.getLocalizedString("SCALE_SEPERATOR_1"));
            this.colonLabel.setTextAlign(17);
            this.hiddenLabel.setControlID("hiddenLabel");
            ((Control)this.hiddenLabel).setLocation(new Point(8, 16));
            ((Control)this.hiddenLabel).setSize(84, 20);
            ((Control)this.hiddenLabel).setText("WIN RUNNER");
            ((Control)this.hiddenLabel).setTabStop(false);
            // The scale edits sit inside scaleGroup with their own tab indexes 0 and 1, and are
            // checked when they lose focus.
            this.numeratorEdit.setControlID("numeratorEdit");
            ((Control)this.numeratorEdit).setLocation(new Point(8, 16));
            ((Control)this.numeratorEdit).setSize(new Point(84, 20));
            ((Control)this.numeratorEdit).setTabIndex(0);
            ((Control)this.numeratorEdit).setText("");
            ((Control)this.numeratorEdit).addOnLostFocus(new EventHandler(this, "onValidateScale"));
            this.denominatorEdit.setControlID("denominatorEdit");
            ((Control)this.denominatorEdit).setLocation(new Point(108, 16));
            ((Control)this.denominatorEdit).setSize(new Point(84, 20));
            ((Control)this.denominatorEdit).setTabIndex(1);
            ((Control)this.denominatorEdit).setText("");
            ((Control)this.denominatorEdit).addOnLostFocus(new EventHandler(this, "onValidateScale"));
            this.sheetNameLabel.setControlID("sheetNameLabel");
            ((Control)this.sheetNameLabel).setLocation(new Point(225, 213));
            ((Control)this.sheetNameLabel).setSize(new Point(80, 16));
            ((Control)this.sheetNameLabel).setText(LString.getLocalizedString("Sheet_Name"));
            this.sheetNameLabel.setTextAlign(17);
            this.sheetNameEdit.setControlID("sheetNameEdit");
            ((Control)this.sheetNameEdit).setLocation(new Point(225, 233));
            ((Control)this.sheetNameEdit).setSize(new Point(100, 30));
            ((Control)this.sheetNameEdit).setTabIndex(this.tabCounter++);
            ((Control)this.sheetNameEdit).setText("");
            this.sheetNameEdit.addOnTextChanged(new EventHandler(this, "onSheetNameEditChanged"));
            this.createEmptyDrawingCheckBox.setControlID("createEmptyDrawingCheckBox");
            ((Control)this.createEmptyDrawingCheckBox).setLocation(new Point(8, 268));
            ((Control)this.createEmptyDrawingCheckBox).setSize(new Point(168, 16));
            ((Control)this.createEmptyDrawingCheckBox).setTabIndex(this.tabCounter++);
            ((Control)this.createEmptyDrawingCheckBox).setTabStop(true);
            ((Control)this.createEmptyDrawingCheckBox).setText(LString.getLocalizedString("RENVONIX_CREATE_AN_EMPTY"));
            this.createEmptyDrawingCheckBox.addOnCheckedChanged(new EventHandler(this, "onCreateEmptyDrawingCheckedChanged"));
            this.templateFigureBox.setControlID("templateFigureBox");
            ((Control)this.templateFigureBox).setLocation(new Point(202, 24));
            ((Control)this.templateFigureBox).setSize(new Point(186, 158));
            ((Control)this.templateFigureBox).setTabStop(false);
            ((Control)this.templateFigureBox).setText("");
            // The page's own controls are registered here. The scale edits and labels are
            // registered separately as children of scaleGroup.
            this.setNewControls(new Control[] { this.scaleGroup, this.createEmptyDrawingCheckBox, this.blankSheetRadio, this.heightEdit, this.heightLabel, this.widthLabel, this.widthEdit, this.pageSizeCombo, this.templateFigureBox, this.templateRadio, this.defaultButton, this.browseButton, this.sheetNameLabel, this.sheetNameEdit, this.templateCombo });
            ((Control)this.scaleGroup).setNewControls(new Control[] { this.denominatorEdit, this.numeratorEdit, this.hiddenLabel, this.colonLabel });
        }



    }

}
