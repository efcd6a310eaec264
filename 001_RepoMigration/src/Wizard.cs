/*
 * Runs a five-page migration wizard in a fixed-size window. The constructor builds the controls
 * and creates a Context that holds the back, next and another buttons. It then initializes the
 * Context, takes the window title from it and shows page 0. gotoPage swaps the single page in
 * pagePanel, sets the button states and then calls the page's execute. Button handlers ask the
 * current page through IPage before they move or exit.
 */
using com.renvonix.app;
using com.renvonix.executive.locale;
using com.renvonix.net;
using com.renvonix.utils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RepoMigration.Properties;
using ApplicationContext = com.renvonix.utils.ApplicationContext;

public class Wizard : System.Windows.Forms.Form
{
    private const int MAX_PAGE = 4;

    private readonly Context context;

    private int currentPageIndex;

    private System.Windows.Forms.UserControl currentPage;

    public System.ComponentModel.Container components;

    public System.Windows.Forms.Button cancelButton;

    public System.Windows.Forms.Button backButton;

    public System.Windows.Forms.Button nextButton;

    public System.Windows.Forms.Button finishButton;

    public System.Windows.Forms.PictureBox logoPictureBox;

    public System.Windows.Forms.Panel pagePanel;

    private System.Windows.Forms.Label label1;

    public System.Windows.Forms.Button anotherButton;

    public Wizard()
    {
        InitializeComponent();
        context = new Context(backButton, nextButton, anotherButton);
        try
        {
            context.initialize();
            Text = context.getTitle();
        }
        catch (System.Exception value)
        {
            System.Windows.Forms.MessageBox.Show(value.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            // No page is loaded after this, so currentPage stays null, and onCancel checks for
            // that case.
            backButton.Enabled = nextButton.Enabled = anotherButton.Enabled = false;
            return;
        }
        gotoPage(0);
    }

    public static void execute()
    {
        // The finally block terminates ApplicationContext even when the Orb setup or the message
        // loop throws.
        ApplicationContext.initializeClass(new ClientProblemReporter());
        try
        {
            Orb.initializeClass();
            Orb.getSingleton().configure(0, null, null, null, null, 0, null, null);
            System.Windows.Forms.Application.Run(new Wizard());
        }
        finally
        {
            ApplicationContext.terminate();
        }
    }

    public virtual void dispose()
    {
        Dispose(true);
        if (components != null)
        {
            components.Dispose();
        }
    }

    /// <summary>
    /// pageIndex must be 0 to 4, and the buttons keep it there: Back is disabled on pages 0 and 4,
    /// and Next is disabled on page 4.
    /// </summary>
    private void gotoPage(int pageIndex)
    {
        if (currentPage != null)
        {
            // The old page is removed and disposed first, so the panel never holds more than one
            // page.
            pagePanel.Controls.Remove(currentPage);
            currentPage.Dispose();
            currentPage = null;
        }

        int num = pageIndex;
        switch (num)
        {
            case 0:
                currentPage = new IntroPage(context);
                break;
            case 1:
                currentPage = new SourceFilePage(context);
                break;
            case 2:
                currentPage = new DestVaultPage(context);
                break;
            case 3:
                currentPage = new ExecuteFileToMFilesPage(context);
                break;
            case 4:
                currentPage = new FinishPage(context);
                break;
        }
        currentPage.Dock = DockStyle.Fill;
        pagePanel.Controls.Add(currentPage);
        currentPageIndex = pageIndex;
        updateControls();
        // execute is called only after the page is docked and the buttons are set, and only page
        // 3's result is used.
        bool executed = ((IPage)currentPage).execute();
        // Page 3 moves on by itself. If execute returns true, it goes to page 4. If it returns
        // false, the context is reset and the wizard goes back to page 1. Both cases re-enter
        // gotoPage.
        if (pageIndex != 3)
        {
            return;
        }
        if (executed)
        {
            gotoPage(4);
            return;
        }
        context.reset();
        gotoPage(1);
    }

    private void onAnother(object source, System.EventArgs event_Renamed)
    {
        // Resetting the context starts a new run at page 1, which skips the intro page.
        context.reset();
        gotoPage(1);
    }

    private void onBack(object source, System.EventArgs event_Renamed)
    {
        // Back does not ask the page for permission.
        gotoPage(currentPageIndex - 1);
    }

    private void onCancel(object source, System.EventArgs event_Renamed)
    {
        // The page may refuse cancelling; when it agrees, or no page was loaded, the process exits
        // at once instead of closing the form.
        if (currentPage == null || ((IPage)currentPage).cancel())
        {
            System.Environment.Exit(0);
        }
    }

    private void onFinish(object source, System.EventArgs event_Renamed)
    {
        // Closing the form ends Application.Run, so execute's finally block still runs, unlike the
        // Exit call in onCancel.
        Close();
    }

    private void onNext(object source, System.EventArgs event_Renamed)
    {
        // Next moves only when the page allows it. For example, a true result on page 2 loads page
        // 3, which starts its execute at once.
        if (((IPage)currentPage).canAdvance())
        {
            gotoPage(currentPageIndex + 1);
        }
    }

    private void updateControls()
    {
        // Page 4 is the end state, where only Finish and Another stay enabled.
        backButton.Enabled = (currentPageIndex != 0 && currentPageIndex != 4);
        nextButton.Enabled = (currentPageIndex != 4);
        finishButton.Enabled = (currentPageIndex == 4);
        cancelButton.Enabled = (currentPageIndex != 4);
        anotherButton.Enabled = (currentPageIndex == 4);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Wizard));
        cancelButton = new System.Windows.Forms.Button();
        backButton = new System.Windows.Forms.Button();
        nextButton = new System.Windows.Forms.Button();
        finishButton = new System.Windows.Forms.Button();
        logoPictureBox = new System.Windows.Forms.PictureBox();
        pagePanel = new System.Windows.Forms.Panel();
        anotherButton = new System.Windows.Forms.Button();
        ((System.ComponentModel.ISupportInitialize)(logoPictureBox)).BeginInit();
        SuspendLayout();
        cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        cancelButton.Location = new System.Drawing.Point(135, 344);
        cancelButton.Name = "cancelButton";
        cancelButton.Size = new System.Drawing.Size(70, 24);
        cancelButton.TabIndex = 2;
        cancelButton.Text = LString.getLocalizedString("MIGRATION_TOOL_WIZARD_CANCEL");
        cancelButton.Click += new System.EventHandler(onCancel);
        backButton.Location = new System.Drawing.Point(210, 344);
        backButton.Name = "backButton";
        backButton.Size = new System.Drawing.Size(85, 24);
        backButton.TabIndex = 3;
        backButton.Text = LString.getLocalizedString("MIGRATION_TOOL_WIZARD_BACK");
        backButton.Click += new System.EventHandler(onBack);
        nextButton.Location = new System.Drawing.Point(300, 344);
        nextButton.Name = "nextButton";
        nextButton.Size = new System.Drawing.Size(85, 24);
        nextButton.TabIndex = 4;
        nextButton.Text = LString.getLocalizedString("MIGRATION_TOOL_WIZARD_NEXT");
        nextButton.Click += new System.EventHandler(onNext);
        finishButton.Location = new System.Drawing.Point(390, 344);
        finishButton.Name = "finishButton";
        finishButton.Size = new System.Drawing.Size(72, 24);
        finishButton.TabIndex = 5;
        finishButton.Text = LString.getLocalizedString("MIGRATION_TOOL_WIZARD_FINISH");
        finishButton.Click += new System.EventHandler(onFinish);
        logoPictureBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        logoPictureBox.BackColor = System.Drawing.Color.White;
        logoPictureBox.Image = (RepoMigration.Properties.Resources.alibrelogo);
        logoPictureBox.Location = new System.Drawing.Point(0, 0);
        logoPictureBox.Name = "logoPictureBox";
        logoPictureBox.Size = new System.Drawing.Size(468, 56);
        logoPictureBox.TabIndex = 6;
        logoPictureBox.TabStop = false;
        logoPictureBox.Text = "pictureBox1";
        pagePanel.Location = new System.Drawing.Point(8, 64);
        pagePanel.Name = "pagePanel";
        pagePanel.Size = new System.Drawing.Size(450, 270);
        pagePanel.TabIndex = 0;
        anotherButton.Location = new System.Drawing.Point(8, 344);
        anotherButton.Name = "anotherButton";
        anotherButton.Size = new System.Drawing.Size(100, 24);
        anotherButton.TabIndex = 1;
        anotherButton.Text = LString.getLocalizedString("MIGRATION_TOOL_WIZARD_COPYANOTHER");
        anotherButton.Click += new System.EventHandler(onAnother);
        AcceptButton = nextButton;
        AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        CancelButton = cancelButton;
        ClientSize = new System.Drawing.Size(468, 374);
        Controls.Add(anotherButton);
        Controls.Add(pagePanel);
        Controls.Add(logoPictureBox);
        Controls.Add(finishButton);
        Controls.Add(nextButton);
        Controls.Add(backButton);
        Controls.Add(cancelButton);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        MaximizeBox = false;
        Name = "Wizard";
        StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        ((System.ComponentModel.ISupportInitialize)(logoPictureBox)).EndInit();
        ResumeLayout(false);
    }

    public virtual object MemberwiseClone()
    {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
    }
}
