/*
 * Final wizard page: it lists converted and failed file counts per file type, read from the shared
 * Context, and shows the migration log. The log opens in a modal dialog while the page is being
 * built and again on each View Log click. Report rows are added only when execute runs. canAdvance
 * and cancel always return true, so this page never stops the wizard.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using com.renvonix.executive.locale;

using java.lang;

public class FinishPage : System.Windows.Forms.UserControl, IPage
{
    private readonly Context context;
    [com.ms.vjsharp.cor.JavaFlags(0)]
    public System.ComponentModel.Container components;
    [com.ms.vjsharp.cor.JavaFlags(0)]
    public System.Windows.Forms.Label label1;
    [com.ms.vjsharp.cor.JavaFlags(0)]
    public System.Windows.Forms.Label label2;
    [com.ms.vjsharp.cor.JavaFlags(0)]
    public System.Windows.Forms.TextBox lstUnresolved;
    private ListView LstReport;
    private ColumnHeader FileType;
    private ColumnHeader Converted;
    private ColumnHeader Failed;
    private Button btnLog;
    
    public FinishPage(Context context)
    {
        this.context = context;
        this.InitializeComponent();
        this.displayLogFile();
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
        int failureCount = context.getFailureCount();
        PopulateLstReport();
        return true;
    }

    private void PopulateLstReport()
    {
        LstReport.View = View.Details;

        string[] fileTypes = context.getFileTypes();
        int[] converted = context.getConvertedCounts();
        int[] failed = context.getFailureCounts();

        // Rows start at index 1, so array entry 0 is never listed; with four file types, three
        // rows appear. converted and failed must be at least as long as fileTypes. Rows are
        // appended without clearing, so each execute call adds another full set.
        for(int i = 1; i < fileTypes.Length; i++)
        {
            ListViewItem item = new ListViewItem(fileTypes[i]);
            item.SubItems.Add(com.ms.vjsharp.lang.StringImpl.valueOf(converted[i]));
            item.SubItems.Add(com.ms.vjsharp.lang.StringImpl.valueOf(failed[i]));
            LstReport.Items.Add(item);
        }
    }

    private void InitializeComponent()
    {
        this.label1 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.lstUnresolved = new System.Windows.Forms.TextBox();
        this.btnLog = new System.Windows.Forms.Button();
        this.LstReport = new System.Windows.Forms.ListView();
        this.FileType = new System.Windows.Forms.ColumnHeader();
        this.Converted = new System.Windows.Forms.ColumnHeader();
        this.Failed = new System.Windows.Forms.ColumnHeader();
        this.SuspendLayout();

        this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        this.label1.Location = new System.Drawing.Point(8, 8);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(436, 35);
        this.label1.TabIndex = 0;
        this.label1.Text = LString.getLocalizedString("MIGRATION_TOOL_COMPLETE");
        // label2
        this.label2.AutoSize = true;
        this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        this.label2.Location = new System.Drawing.Point(-1, 250);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(364, 15);
        this.label2.TabIndex = 2;
        this.label2.Text = LString.getLocalizedString("MIGRATION_TOOL_UNRESOLVED");
        // lstUnresolved
        this.lstUnresolved.Location = new System.Drawing.Point(359, 310);
        this.lstUnresolved.Multiline = true;
        this.lstUnresolved.Name = "lstUnresolved";
        this.lstUnresolved.ReadOnly = true;
        this.lstUnresolved.ScrollBars = System.Windows.Forms.ScrollBars.Both;
        this.lstUnresolved.Size = new System.Drawing.Size(90, 20);
        this.lstUnresolved.TabIndex = 3;
        this.lstUnresolved.Visible = false;
        // btnLog
        this.btnLog.Location = new System.Drawing.Point(369, 247);
        this.btnLog.Name = "btnLog";
        this.btnLog.Size = new System.Drawing.Size(75, 23);
        this.btnLog.TabIndex = 4;
        this.btnLog.Text = "View Log";
        this.btnLog.UseVisualStyleBackColor = true;
        this.btnLog.Click += new System.EventHandler(this.btnLog_Click);
        // LstReport
        this.LstReport.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.FileType,
            this.Converted,
            this.Failed});
        this.LstReport.Location = new System.Drawing.Point(11, 50);
        this.LstReport.Name = "LstReport";
        this.LstReport.Size = new System.Drawing.Size(430, 185);
        this.LstReport.TabIndex = 5;
        this.LstReport.UseCompatibleStateImageBehavior = false;
        // FileType
        this.FileType.Text = LString.getLocalizedString("MIGRATION_TOOL_FILETYPE");
        this.FileType.Width = 170;
        // Converted
        this.Converted.Text = LString.getLocalizedString("MIGRATION_TOOL_CONVERTED");
        this.Converted.Width = 100;
        // Failed
        this.Failed.Text = LString.getLocalizedString("MIGRATION_TOOL_FAILED");
        this.Failed.Width = 155;
        // FinishPage
        this.Controls.Add(this.LstReport);
        this.Controls.Add(this.btnLog);
        this.Controls.Add(this.lstUnresolved);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.label1);
        this.Name = "FinishPage";
        this.Size = new System.Drawing.Size(479, 341);
        this.ResumeLayout(false);
        this.ResizeRedraw = false;
        this.PerformLayout();
    }
    private void btnLog_Click(object sender, System.EventArgs e)
    {
        this.displayLogFile();
    }

    private void displayLogFile()
    {
        // Context.logFilename must name a readable file. The reader stays open until the modal
        // dialog is dismissed.
        System.IO.StreamReader input = System.IO.File.OpenText(Context.logFilename);
        RepoMigration.Log log = new RepoMigration.Log(input.ReadToEnd());
        log.ShowDialog();
        log.Refresh();
        log.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        input.Close();
    }
}
