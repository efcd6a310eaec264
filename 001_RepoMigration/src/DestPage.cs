/*
 * A wizard page that lets the user choose an empty destination root directory, either typed or
 * picked with a folder browser, and stores it in the shared Context. Every text change runs
 * updateState, which stores the path and enables Next only for a rooted path whose colon, if any,
 * is followed by a backslash. canAdvance then refuses a directory that does not exist or already
 * has entries.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using java.io;
using com.ms.vjsharp.lang;
using System.Windows.Forms;
using com.renvonix.utils;
using com.renvonix.executive.locale;

public class DestPage
    : System.Windows.Forms.UserControl, IPage
{
	private readonly Context context;
	
	public DestPage(Context context)
	{
        this.context = context;
		InitializeComponent();

		// Setting Text here raises TextChanged, which is already wired, so updateState runs on the
		// prefilled path.
		File rootDir = context.getRootDir();
		if (rootDir != null)
			rootDirEdit.Text = rootDir.getAbsolutePath();
	} //DestPage

    // IPage interface

    public virtual bool canAdvance()
    {
		File rootDir = context.getRootDir();
		if (false == rootDir.isDirectory())
		{
		    MessageBox.Show(LString.getLocalizedString("MIGRATION_DIR_NOTEXIST"), 
                            context.getTitle(), MessageBoxButtons.OK);
			return false;
		}

		// A null or zero-length listing counts as empty; only a directory with at least one entry
		// is refused.
		String[] fileList = rootDir.list();
		if (fileList != null && fileList.Length > 0) // not empty
		{
            MessageBox.Show(LString.getLocalizedString("MIGRATION_DIR_NOTEMPTY"), 
                            context.getTitle());
			return false;
		}
		return true;
    } //canAdvance

    public virtual bool cancel()
    {
        return true;
    } //cancel

    public virtual bool execute()
    {
		// Re-reads the text box so the context holds the current path.
		updateState();
		return true;
    } //execute

	private void onBrowse(Object source, System.EventArgs args)
    {
		try
		{
			// show the folder chooser dialog box
            FolderBrowserDialog dlg = new FolderBrowserDialog();

			// initially select the current directory if it is specified
			String path = rootDirEdit.Text.Trim();
			// An empty box leaves the dialog's default starting folder.
			if (path.Length > 0)
				dlg.SelectedPath = path;

			// check if user clicked OK or Cancel
			if (DialogResult.OK.Equals(dlg.ShowDialog()))
			{
				rootDirEdit.Text = dlg.SelectedPath;
			}
		}
		catch (Exception t)
		{
			// Dialog failures are reported rather than thrown out of the click handler.
			com.renvonix.utils.ApplicationContext.report(ThrowableWrapper.wrapThrowable(t), true, false);
		}
	} //onBrowse

	private void onRootDirTextChanged(Object source, System.EventArgs args)
    {
		updateState();
	} //onRootDirTextChanged

	private void updateState()
	{
		String rootDir = rootDirEdit.Text.Trim();
		
		// Example: "C:\data" passes the colon check, while "C:data" fails it because no backslash
		// follows the colon; a path without a colon needs only isRooted.
		bool valid = com.ms.wfc.io.File.isRooted(rootDir) 
						&& (rootDir.IndexOf(':') == -1 || rootDir.IndexOf(":\\") != -1);
		if (false == valid)
		{
		    context.setRootDir(null);
		    context.setNextEnabled(false);
		} else {
    		context.setRootDir(new File(rootDir));
		    context.setNextEnabled(true);
        }
	} //updateState

	#region Windows Form Designer generated code
	void InitializeComponent() 
	{
		label1 = new System.Windows.Forms.Label();
		label2 = new System.Windows.Forms.Label();
		label3 = new System.Windows.Forms.Label();
		rootDirEdit = new System.Windows.Forms.TextBox();
		browseButton = new System.Windows.Forms.Button();
		SuspendLayout();

		//
		// label1
		//
		label1.Location = new System.Drawing.Point(8, 8);
		label1.Name = "label1";
		label1.Size = new System.Drawing.Size(432, 40);
		label1.TabIndex = 3;
		label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
		label1.Text = LString.getLocalizedString("MIGRATION_TOOL_DESTPAGE");

		//
		// label2
		//
		label2.AutoSize = true;
		label2.Location = new System.Drawing.Point(8, 224);
		label2.Name = "label2";
		label2.Size = new System.Drawing.Size(322, 15);
		label2.TabIndex = 2;
		label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
		label2.Text = LString.getLocalizedString("MIGRATION_TOOL_SOURCE1");

		//
		// label3
		//
		label3.Location = new System.Drawing.Point(8, 67);
		label3.Name = "label3";
		label3.Size = new System.Drawing.Size(136, 16);
		label3.TabIndex = 4;
		label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
		label3.Text = LString.getLocalizedString("MIGRATION_TOOL_SOURCE_FILE_ROOT");

		//
		// rootDirEdit
		//
		rootDirEdit.Location = new System.Drawing.Point(8, 88);
		rootDirEdit.Name = "rootDirEdit";
		rootDirEdit.Size = new System.Drawing.Size(432, 20);
		rootDirEdit.TabIndex = 0;
		rootDirEdit.TextChanged += new System.EventHandler(this.onRootDirTextChanged);

		//
		// browseButton
		//
		browseButton.Location = new System.Drawing.Point(184, 118);
		browseButton.Name = "browseButton";
		browseButton.Size = new System.Drawing.Size(80, 24);
		browseButton.TabIndex = 1;
		browseButton.Text = LString.getLocalizedString("MIGRATION_TOOL_SOURCE_FILE_BROWSE");
        browseButton.Click += new System.EventHandler(this.onBrowse);

		Controls.Add(browseButton);
		Controls.Add(rootDirEdit);
		Controls.Add(label3);
		Controls.Add(label2);
		Controls.Add(label1);
		Name = "DestPage";
		Size = new System.Drawing.Size(450, 270);
		ResumeLayout(false);
        PerformLayout();
	} //InitializeComponent
	#endregion

	//###########################################################################
	//## Data Members
	//###########################################################################
	public Container components;
	public Label label1;
	public Label label2;
	public Label label3;
	public TextBox rootDirEdit;
	public Button browseButton;

} //DestPage
