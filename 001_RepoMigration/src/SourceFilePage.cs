/// <summary>
/// Collects the root folder to read files from and whether to include subfolders, keeping both in
/// the shared Context. The constructor preloads the text box from any root already in the context.
/// Typing, browsing and the check box all run updateState. It stores the trimmed path as a File, or
/// null when the path is rejected, and enables Next to match. canAdvance then refuses a path that
/// isn't an existing directory.
/// </summary>
public class SourceFilePage : System.Windows.Forms.UserControl, IPage {
    private readonly Context context;
    [com.ms.vjsharp.cor.JavaFlags(0)]
    public System.ComponentModel.Container components;
    [com.ms.vjsharp.cor.JavaFlags(0)]
    public System.Windows.Forms.Label label1;
    [com.ms.vjsharp.cor.JavaFlags(0)]
    public System.Windows.Forms.Label label2;
    [com.ms.vjsharp.cor.JavaFlags(0)]
    public System.Windows.Forms.Label label3;
    [com.ms.vjsharp.cor.JavaFlags(0)]
    public System.Windows.Forms.TextBox rootDirEdit;
    private System.Windows.Forms.CheckBox chkIncludeSubFolders;
    [com.ms.vjsharp.cor.JavaFlags(0)]
    public System.Windows.Forms.Button browseButton;
    public SourceFilePage(Context context) {
        SourceFilePage page = this;
        this.context = context;
        page.InitializeComponent();
        java.io.File rootDir = context.getSourceRootDir();
        // Setting Text raises TextChanged, whose handler is already attached, so updateState syncs
        // the context. With no stored root the box stays empty and Next isn't changed here.
        if (rootDir != null) {
            rootDirEdit.Text = rootDir.getAbsolutePath();
        }
    }
    public virtual bool canAdvance() {
        java.io.File rootDir = context.getSourceRootDir();
        // A well-formed path such as "C:\Missing" passes updateState but is stopped here with a
        // message if the folder doesn't exist.
        if (!rootDir.isDirectory()) {
            System.Windows.Forms.MessageBox.Show(com.renvonix.executive.locale.LString.getLocalizedString("MIGRATION_DIR_NOTEXIST"), context.getTitle(), System.Windows.Forms.MessageBoxButtons.OK);
            return false;
        }
        return true;
    }
    public virtual bool cancel() {
        return true;
    }
    public virtual bool execute() {
        SourceFilePage page = this;
        page.updateState();
        return true;
    }
    private void onBrowse(object source, System.EventArgs event_Renamed) {
        try {
            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
            // The dialog opens at the typed folder unless the box is blank. An OK result changes
            // the text, which triggers updateState.
            string path = com.ms.vjsharp.lang.StringImpl.trim(rootDirEdit.Text);
            if (com.ms.vjsharp.lang.StringImpl.length(path) > 0) {
                dialog.SelectedPath = path;
            }
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                rootDirEdit.Text = dialog.SelectedPath;
            }
        }
        catch (System.Exception ex) {
            // Errors go to the application's reporter instead of escaping the event handler.
            java.lang.Throwable error = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
            com.renvonix.utils.ApplicationContext.report(error, true, false);
        }
    }
    private void onRootDirTextChanged(object source, System.EventArgs event_Renamed) {
        SourceFilePage page = this;
        page.updateState();
    }
    private void chkIncludeSubFoldersChanged(object source, System.EventArgs event_Renamed) {
        SourceFilePage page = this;
        page.updateState();
    }
    private void updateState() {
        string path = com.ms.vjsharp.lang.StringImpl.trim(rootDirEdit.Text);
        int validFlag;
        // A path is accepted only if isRooted approves it and, when it contains a colon (character
        // 58), it also contains ":\". For example, "C:\Data" passes the colon test, while "C:Data"
        // fails it.
        if (!com.ms.wfc.io.File.isRooted(path) || com.ms.vjsharp.lang.StringImpl.indexOf(path, 58) != -1 && com.ms.vjsharp.lang.StringImpl.indexOf(path, ":\\") == -1) {
            validFlag = 0;
        }
        else {
            validFlag = 1;
        }
        bool isValid = validFlag != 0;
        if (!isValid) {
            context.setSourceRootDir(null);
            context.setNextEnabled(false);
        }
        else {
            context.setSourceRootDir(new java.io.File(path));
            context.setNextEnabled(true);
        }
        // Stored whether or not the path is valid.
        context.setIncludeSubFolders(chkIncludeSubFolders.Checked);
    }
    private void InitializeComponent() {
        SourceFilePage page = this;
        label1 = new System.Windows.Forms.Label();
        label2 = new System.Windows.Forms.Label();
        label3 = new System.Windows.Forms.Label();
        rootDirEdit = new System.Windows.Forms.TextBox();
        browseButton = new System.Windows.Forms.Button();
        chkIncludeSubFolders = new System.Windows.Forms.CheckBox();
        page.SuspendLayout();
        label1.Location = new System.Drawing.Point(8, 8);
        label1.Name = "label1";
        label1.Size = new System.Drawing.Size(432, 40);
        label1.TabIndex = 3;
        label1.Text = com.renvonix.executive.locale.LString.getLocalizedString("MIGRATION_TOOL_SOURCE_FILE");
        label2.Location = new System.Drawing.Point(8, 224);
        label2.Name = "label2";
        label2.Size = new System.Drawing.Size(432, 40);
        label2.TabIndex = 2;
        label2.Text = com.renvonix.executive.locale.LString.getLocalizedString("MIGRATION_TOOL_SOURCE_FILE1");
        label3.Location = new System.Drawing.Point(8, 67);
        label3.Name = "label3";
        label3.Size = new System.Drawing.Size(136, 16);
        label3.TabIndex = 4;
        label3.Text = com.renvonix.executive.locale.LString.getLocalizedString("MIGRATION_TOOL_SOURCE_FILE_ROOT");
        rootDirEdit.Location = new System.Drawing.Point(30, 88);
        rootDirEdit.Name = "rootDirEdit";
        rootDirEdit.Size = new System.Drawing.Size(281, 20);
        rootDirEdit.TabIndex = 0;
        rootDirEdit.TextChanged += new System.EventHandler(onRootDirTextChanged);
        browseButton.Location = new System.Drawing.Point(326, 88);
        browseButton.Name = "browseButton";
        browseButton.Size = new System.Drawing.Size(80, 24);
        browseButton.TabIndex = 1;
        browseButton.Text = com.renvonix.executive.locale.LString.getLocalizedString("MIGRATION_TOOL_SOURCE_FILE_BROWSE");
        browseButton.Click += new System.EventHandler(onBrowse);
        chkIncludeSubFolders.AutoSize = true;
        chkIncludeSubFolders.Location = new System.Drawing.Point(30, 130);
        chkIncludeSubFolders.Name = "chkIncludeSubFolders";
        chkIncludeSubFolders.Size = new System.Drawing.Size(117, 17);
        chkIncludeSubFolders.TabIndex = 5;
        chkIncludeSubFolders.Text = com.renvonix.executive.locale.LString.getLocalizedString("MIGRATION_TOOL_SOURCE_FILE_SUBFOLDER");
        chkIncludeSubFolders.UseVisualStyleBackColor = true;
        chkIncludeSubFolders.Checked = true;
        chkIncludeSubFolders.CheckedChanged += new System.EventHandler(chkIncludeSubFoldersChanged);
        page.Controls.Add(chkIncludeSubFolders);
        page.Controls.Add(browseButton);
        page.Controls.Add(rootDirEdit);
        page.Controls.Add(label3);
        page.Controls.Add(label2);
        page.Controls.Add(label1);
        page.Name = "SourceFilePage";
        page.Size = new System.Drawing.Size(450, 270);
        page.ResumeLayout(false);
        page.PerformLayout();
    }

    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    [com.ms.vjsharp.cor.JavaFlags(4227077)]
    public virtual object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
    }
}
