/*
 * Lists the repositories known to the shared Context. After each click, key release or execute
 * call, it copies the user's selection back into the Context, enabling Next only while something
 * is selected. A button lets the user pick a repository backup (.arb) file. The restore runs on a
 * BackgroundWorker while a modal progress dialog blocks the page; afterwards the Context is
 * reinitialized and the list rebuilt. In SOAP migration mode only one repository can be selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using com.renvonix.executive.locale;

using java.util;

public class SourcePage : System.Windows.Forms.UserControl, IPage
{
    private readonly Context context;

    [com.ms.vjsharp.cor.JavaFlags(0)]
    public System.ComponentModel.Container components;
    [com.ms.vjsharp.cor.JavaFlags(0)]
    public System.Windows.Forms.Label label1;
    [com.ms.vjsharp.cor.JavaFlags(0)]
    public ListView repoList;
    [com.ms.vjsharp.cor.JavaFlags(0)]
    public System.Windows.Forms.Label label2;
    [com.ms.vjsharp.cor.InnerAttribute()]
    private class RepoInfoListItem : ListViewItem
    {
        [com.ms.vjsharp.cor.JavaFlags(16)]
        public readonly RepositoryInformation repoInfo;
        private SourcePage outerPage;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public RepoInfoListItem(SourcePage instance, RepositoryInformation repoInfo)
            : base(repoInfo.identifier.name)
        {
            this.outerPage = instance;
            // The base constructor has already read repoInfo.identifier.name, so repoInfo must be
            // non-null before this check runs.
            if (instance == null)
                throw new java.lang.NullPointerException();

            this.repoInfo = repoInfo;
        }
    }
    [com.ms.vjsharp.cor.JavaFlags(0)]
    public System.Windows.Forms.ColumnHeader nameHeader;
    [com.ms.vjsharp.cor.JavaFlags(0)]
    public System.Windows.Forms.ColumnHeader ownerHeader;
    [com.ms.vjsharp.cor.JavaFlags(0)]
    public System.Windows.Forms.Button btnRestoreArb;
    [com.ms.vjsharp.cor.JavaFlags(0)]
    public System.ComponentModel.BackgroundWorker restoreWorker;
    [com.ms.vjsharp.cor.JavaFlags(0)]
    public RepoMigration.RestoreArbProgressDialog restoreProgress;

    [com.ms.vjsharp.cor.JavaFlags(24)]
    public const string DEFAULT_BACKUP_EXTENSION = ".arb";
    /// <summary>
    /// Uses the OpenFileDialog filter format, a description and a pattern separated by a bar.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(24)]
    public static readonly string DEFAULT_BACKUP_FILTER = "Repository backup (*.arb)|*.arb";
    public SourcePage(Context context)
    {
        this.context = context;
        // Clears any selection left from an earlier visit, so nothing counts as chosen until
        // updateState runs.
        context.clearSelectedRepos();
        this.InitializeComponent();
        this.InitializeBackgoundWorker();

        // Must come after InitializeComponent, which creates repoList.
        if (context.getMigrationOption() == Context.MigrationOption.SOAP)
        {
            repoList.MultiSelect = false;
        }
        // The handlers are attached after the list is filled. Selecting items in code raises no
        // Click, so the Context is not updated until the user acts or execute runs.
        updateRepoList();
        repoList.Click += new System.EventHandler(this.onClick);
        repoList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.onKeyUp);
    }

    public bool canAdvance()
    {
        return true;
    }

    public bool cancel()
    {
        return true;
    }

    public bool execute()
    {
        updateState();
        return true;
    }

    private void onClick(object source, System.EventArgs event_Renamed)
    {
        updateState();
    }

    private void onKeyUp(object source, System.Windows.Forms.KeyEventArgs event_Renamed)
    {
        updateState();
    }

    private void updateState()
    {
        ListViewItem[] selectedListItems = new ListViewItem[repoList.SelectedItems.Count];
        repoList.SelectedItems.CopyTo(selectedListItems, 0);
        // The selection is rebuilt from scratch each time, so deselected repositories drop out
        // instead of accumulating.
        context.clearSelectedRepos();
        if (selectedListItems.Length >= 1)
        {
            label2.Enabled = true;
            for(int i = 0;i < selectedListItems.Length; i++)
            {
                RepoInfoListItem wrapper = (RepoInfoListItem)selectedListItems[i];
                context.addToSelectedRepos(wrapper.repoInfo);
                // Called for every selected item, so the last item in SelectedItems order stays as
                // the single selected repository. Selecting A and C adds both, and C ends up
                // selected.
                context.setSelectedRepository(wrapper.repoInfo);
            }
            context.setNextEnabled(true);
        }
        else
        {
            label2.Enabled = false;
            context.setSelectedRepository(null);
            context.setNextEnabled(false);
        }
    }

    private void updateRepoList()
    {
        // ListView.Clear removes both items and columns. In View.List mode only the item text is
        // shown in either case.
        repoList.Clear();
        RepositoryInformation repositoryInformation = context.getSelectedRepository();
	    java.util.Enumeration repositories = context.getRepositories();
	    while (repositories.hasMoreElements())
        {
            RepositoryInformation info = (RepositoryInformation) repositories.nextElement();
            RepoInfoListItem item = new RepoInfoListItem(this, info);
            repoList.Items.Add(item);
            // Reselects the repository selected before, matched by identifier, or the only
            // repository when exactly one exists. Equals(null) is false when none was selected.
            if (info.Equals(repositoryInformation) || context.getRepositoryCount() == 1)
            {
                item.Selected = true;
                item.Focused = true;
            }
        }
    }

    private void btnRestoreArb_Click(object sender, EventArgs e)
    {
        OpenFileDialog oFDialog = new OpenFileDialog();
        oFDialog.AddExtension = true;
        oFDialog.ValidateNames = true;
        oFDialog.DefaultExt = DEFAULT_BACKUP_EXTENSION;
        oFDialog.Filter = DEFAULT_BACKUP_FILTER;
        // AddExtension with DefaultExt appends .arb when the user types a name without an
        // extension.
        if (oFDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            try
            {
                String archiveFilename = oFDialog.FileName;
                System.Windows.Forms.Application.EnableVisualStyles();
                // RunWorkerAsync returns at once. ShowDialog then blocks this handler until
                // RunWorkerCompleted closes the dialog. Only after that does the Context reload,
                // so the restored repository shows up in the rebuilt list.
                restoreWorker.RunWorkerAsync(archiveFilename);
                restoreProgress.ShowDialog();
                context.initialize();
                updateRepoList();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, LString.getLocalizedString("MIGRATION_TOOL_RESTORE_ARB_ERROR"), 
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
    
    /// <summary>
    /// Runs on a worker thread. Restore failures are caught here, so RunWorkerCompleted still fires
    /// and the progress dialog still closes.
    /// </summary>
    private void restoreWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
    {
        try
        {
            RepoMigration.RepositoryRestorer.restoreRepository((string)e.Argument);
        }
        catch (System.Exception ex)
        {
            System.Windows.Forms.MessageBox.Show(ex.Message, LString.getLocalizedString("MIGRATION_TOOL_RESTORE_ARB_ERROR"), 
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }
    }
    
    private void restoreWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
    {
        // Closing the dialog lets ShowDialog in btnRestoreArb_Click return, which triggers the
        // reload.
        restoreProgress.Close();
    }

    /// <summary>
    /// Creates and lays out the page's controls. View.List shows only item names, so the owner
    /// column is not displayed.
    /// </summary>
    private void InitializeComponent()
    {
        this.label1 = new System.Windows.Forms.Label();
        this.repoList = new System.Windows.Forms.ListView();
        this.nameHeader = new System.Windows.Forms.ColumnHeader();
        this.ownerHeader = new System.Windows.Forms.ColumnHeader();
        this.label2 = new System.Windows.Forms.Label();
        this.btnRestoreArb = new System.Windows.Forms.Button();
        this.restoreWorker = new System.ComponentModel.BackgroundWorker();
        this.restoreProgress = new RepoMigration.RestoreArbProgressDialog();
        this.SuspendLayout();

        this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        this.label1.Location = new System.Drawing.Point(8, 8);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(432, 40);
        this.label1.TabIndex = 1;
        this.label1.Text = LString.getLocalizedString("MIGRATION_TOOL_SOURCE");
        // repoList
        this.repoList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameHeader,
            this.ownerHeader});
        this.repoList.Location = new System.Drawing.Point(8, 56);
        this.repoList.Name = "repoList";
        this.repoList.Size = new System.Drawing.Size(432, 136);
        this.repoList.TabIndex = 0;
        this.repoList.UseCompatibleStateImageBehavior = false;
        this.repoList.View = System.Windows.Forms.View.List;
        // nameHeader
        this.nameHeader.Text = "Name";
        this.nameHeader.Width = 213;
        // ownerHeader
        this.ownerHeader.Text = "Owner";
        this.ownerHeader.Width = 215;
        // label2
        this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        this.label2.Location = new System.Drawing.Point(8, 224);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(432, 40);
        this.label2.TabIndex = 0;
        this.label2.Text = LString.getLocalizedString("MIGRATION_TOOL_SOURCE1");
        // btnRestoreArb
        this.btnRestoreArb.Location = new System.Drawing.Point(340, 200);
        this.btnRestoreArb.Name = "btnRestoreArb";
        this.btnRestoreArb.Size = new System.Drawing.Size(100, 24);
        this.btnRestoreArb.TabIndex = 2;
        this.btnRestoreArb.Text = LString.getLocalizedString("MIGRATION_TOOL_RESTORE_ARB");
        this.btnRestoreArb.UseVisualStyleBackColor = true;
        this.btnRestoreArb.Click += new System.EventHandler(this.btnRestoreArb_Click);
        // SourcePage
        this.Controls.Add(this.label2);
        this.Controls.Add(this.repoList);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.btnRestoreArb);
        this.Name = "SourcePage";
        this.Size = new System.Drawing.Size(450, 270);
        this.ResumeLayout(false);
    }
    /// <summary>
    /// Must run after InitializeComponent, which creates restoreWorker. Without these handlers the
    /// restore would never run and the progress dialog would never close.
    /// </summary>
    private void InitializeBackgoundWorker()
    {
        this.restoreWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.restoreWorker_DoWork);
        this.restoreWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.restoreWorker_RunWorkerCompleted);
    }
}
