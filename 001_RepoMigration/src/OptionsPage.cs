/// <summary>
/// Lets the user choose one of three migration kinds and stores it in the shared Context as 1, 2 or
/// 3, for radRepToFile, radRepToMFiles and radFileToMFiles. DestVaultPage reads option 3 to decide
/// whether to show its copy-mode buttons. Each radio click and execute() run updateState.
/// </summary>
public class OptionsPage : System.Windows.Forms.UserControl , IPage {
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.GroupBox grpOptions;
    private System.Windows.Forms.RadioButton radFileToMFiles;
    private System.Windows.Forms.RadioButton radRepToMFiles;
    private System.Windows.Forms.RadioButton radRepToFile;
    private readonly Context context;

    /**
     * Public constructor.
     * @param context the context host object
     */
    public OptionsPage(Context context) {
        OptionsPage page = this;
        this.context = context;
        // Set before any click so the context matches radRepToFile, which starts checked, even if
        // the user never touches the buttons.
        context.setMigrationOption(1);
        page.InitializeComponent();
        // Enable only if the MFiles are available
        if(!com.renvonix.repository.VaultManager.getSingleton().isMFilesAvailable()){
            // Disabled buttons can't be clicked, so options 2 and 3 can't be chosen and the
            // context keeps 1.
            radFileToMFiles.Enabled = false;
            radRepToMFiles.Enabled = false;
        }
    }

    /**
     * Implement IPage
     */
    public virtual bool canAdvance() {
        return true;
    }

    /**
     * Implement IPage
     */
    public virtual bool cancel() {
        return true;
    }

    /**
     * Implement IPage
     */
    public virtual bool execute() {
        OptionsPage page = this;
        page.updateState();
        return true;
    }

    /**
     * Button event.
     * @param source event source
     * @param event_Renamed event
     */
    private void onClick(object source, System.EventArgs event_Renamed) {
        OptionsPage page = this;
        page.updateState();
    }

    /**
     * Update the context host.
     */
    private void updateState() {
        // If no button is checked, the stored option is left unchanged.
        if (radRepToFile.Checked) {
            context.setMigrationOption(1);
            return;
        }
        else if  (radRepToMFiles.Checked) {
            context.setMigrationOption(2);
            return;
        }
        else if  (radFileToMFiles.Checked) {
            context.setMigrationOption(3);
            return;
        }
    }

    /**
     * Initialize the controls
     */
    private void InitializeComponent() {
        OptionsPage page = this;
        label1 = new System.Windows.Forms.Label();
        grpOptions = new System.Windows.Forms.GroupBox();
        radFileToMFiles = new System.Windows.Forms.RadioButton();
        radRepToMFiles = new System.Windows.Forms.RadioButton();
        radRepToFile = new System.Windows.Forms.RadioButton();
        grpOptions.SuspendLayout();
        page.SuspendLayout();

        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        label1.Location = new System.Drawing.Point(8, 8);
        label1.Name = "label1";
        label1.Size = new System.Drawing.Size(218, 15);
        label1.TabIndex = 1;
        label1.Text = com.renvonix.executive.locale.LString.getLocalizedString("MIGRATION_TOOL_OPTIONS_TYPE");
        label1.Click += new System.EventHandler(label1_Click);

        // 
        // grpOptions
        // 
        grpOptions.Controls.Add(radFileToMFiles);
        grpOptions.Controls.Add(radRepToMFiles);
        grpOptions.Controls.Add(radRepToFile);
        grpOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        grpOptions.Location = new System.Drawing.Point(56, 41);
        grpOptions.Name = "grpOptions";
        grpOptions.Size = new System.Drawing.Size(315, 185);
        grpOptions.TabIndex = 2;
        grpOptions.TabStop = false;
        grpOptions.Text = com.renvonix.executive.locale.LString.getLocalizedString("MIGRATION_TOOL_OPTIONS_OPTIONS");
        // 
        // radFileToMFiles
        // 
        radFileToMFiles.AutoSize = true;
        radFileToMFiles.Location = new System.Drawing.Point(74, 131);
        radFileToMFiles.Name = "radFileToMFiles";
        radFileToMFiles.Size = new System.Drawing.Size(171, 19);
        radFileToMFiles.TabIndex = 2;
        radFileToMFiles.TabStop = true;
        radFileToMFiles.Text = com.renvonix.executive.locale.LString.getLocalizedString("MIGRATION_TOOL_FILETOVAULT");
        radFileToMFiles.UseVisualStyleBackColor = true;
        radFileToMFiles.Click += new System.EventHandler(onClick);
        // 
        // radRepToMFiles
        // 
        radRepToMFiles.AutoSize = true;
        radRepToMFiles.Location = new System.Drawing.Point(74, 90);
        radRepToMFiles.Name = "radRepToMFiles";
        radRepToMFiles.Size = new System.Drawing.Size(165, 19);
        radRepToMFiles.TabIndex = 1;
        radRepToMFiles.TabStop = true;
        radRepToMFiles.Text = com.renvonix.executive.locale.LString.getLocalizedString("MIGRATION_TOOL_REPOTOVAULT");
        radRepToMFiles.UseVisualStyleBackColor = true;
        radRepToMFiles.Click += new System.EventHandler(onClick);
        // 
        // radRepToFile
        // 
        radRepToFile.AutoSize = true;
        radRepToFile.Checked = true;
        radRepToFile.Location = new System.Drawing.Point(74, 45);
        radRepToFile.Name = "radRepToFile";
        radRepToFile.Size = new System.Drawing.Size(189, 19);
        radRepToFile.TabIndex = 0;
        radRepToFile.TabStop = true;
        radRepToFile.Text = com.renvonix.executive.locale.LString.getLocalizedString("MIGRATION_TOOL_REPOTOFILE");
        radRepToFile.UseVisualStyleBackColor = true;
        radRepToFile.Click += new System.EventHandler(onClick);
        page.Controls.Add(grpOptions);
        page.Controls.Add(label1);
        page.Name = "OptionsPage";
        page.Size = new System.Drawing.Size(450, 270);
        grpOptions.ResumeLayout(false);
        grpOptions.PerformLayout();
        page.ResumeLayout(false);
        page.PerformLayout();
    }
    
    private void label1_Click(object sender, System.EventArgs e) {
    }
}
