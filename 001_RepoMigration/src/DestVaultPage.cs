/// <summary>
/// Lets the user pick a destination vault and duplicate-handling options, and writes each choice
/// into the shared Context. The constructor builds the controls and hides the two copy-mode buttons
/// unless the migration option is 3. It then fills the list from the VaultManager singleton. Each
/// control handler and execute() run updateState, which copies the selected vault, the duplicate
/// check and the unconditional-copy flag to the context, and enables Next only while a vault is
/// selected. canAdvance then refuses a vault that VaultManager reports as unavailable.
/// </summary>
public class DestVaultPage : System.Windows.Forms.UserControl, IPage {
    private readonly Context context;
    [com.ms.vjsharp.cor.JavaFlags(0)]
    public System.ComponentModel.Container components;
    [com.ms.vjsharp.cor.JavaFlags(0)]
    public System.Windows.Forms.Label label1;
    private System.Windows.Forms.ListBox lstVaults;
    private System.Windows.Forms.CheckBox chkDuplicates;
    private System.Windows.Forms.GroupBox grpVaultOptions;
    private System.Windows.Forms.RadioButton radvaultPreferred;
    private System.Windows.Forms.RadioButton raduncondition;
    [com.ms.vjsharp.cor.JavaFlags(0)]
    public System.Windows.Forms.Label label2;
    public DestVaultPage(Context context) {
        DestVaultPage page = this;
        this.context = context;
        page.InitializeComponent();
        // OptionsPage stores option 3 when radFileToMFiles is checked. For any other option the
        // copy-mode buttons are hidden and the group shrinks to 50 pixels, so only the duplicates
        // check box shows.
        if (context.getMigrationOption() != 3) {
            raduncondition.Visible = false;
            radvaultPreferred.Visible = false;
            grpVaultOptions.Height = 50;
        }
        // Must come after InitializeComponent, which creates lstVaults.
        page.populateVaults();
    }
    private void populateVaults() {
        com.fenvovio.jgl.Sequence vaults = com.renvonix.repository.VaultManager.getSingleton().getAllVaults();
        if (vaults != null) {
            java.util.Enumeration vaultEnum = vaults.elements();
            while (vaultEnum.hasMoreElements()) {
                string vaultName = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(vaultEnum.nextElement());
                lstVaults.Items.Add(vaultName);
            }
            // A lone vault is preselected. Setting SelectedIndex raises no Click, so its name
            // reaches the context only when updateState next runs, for example from execute().
            if (lstVaults.Items.Count == 1) {
                lstVaults.SelectedIndex = 0;
            }
        }
    }
    public virtual bool canAdvance() {
        string vaultName = context.getDestVaultName();
        if (!com.renvonix.repository.VaultManager.getSingleton().isVaultAvailable(vaultName)) {
            System.Windows.Forms.MessageBox.Show(com.renvonix.executive.locale.LString.getLocalizedString("MIGRATION_VAULT_NOTAVAILABLE"), context.getTitle(), System.Windows.Forms.MessageBoxButtons.OK);
            return false;
        }
        return true;
    }
    public virtual bool cancel() {
        return true;
    }
    public virtual bool execute() {
        DestVaultPage page = this;
        page.updateState();
        return true;
    }
    private void onVaultselected(object source, System.EventArgs event_Renamed) {
        DestVaultPage page = this;
        page.updateState();
    }
    private void onDuplaicateChkselected(object source, System.EventArgs event_Renamed) {
        DestVaultPage page = this;
        page.updateState();
        // updateState runs first, so the context already holds the unchecked flag while the
        // warning is shown. The copy-mode buttons can be used only while duplicate checking is on.
        if (!chkDuplicates.Checked) {
            System.Windows.Forms.MessageBox.Show(com.renvonix.executive.locale.LString.getLocalizedString("MIGRATION_TOOL_DUPLICATES_WARNING"));
        }
        raduncondition.Enabled = chkDuplicates.Checked;
        radvaultPreferred.Enabled = chkDuplicates.Checked;
    }
    private void OnVaultOptionsChanged(object source, System.EventArgs event_Renamed) {
        DestVaultPage page = this;
        page.updateState();
    }
    private void updateState() {
        if (lstVaults.SelectedItem != null) {
            context.setDestVaultName(com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(lstVaults.SelectedItem));
            context.setNextEnabled(true);
        }
        else {
            context.setDestVaultName(null);
            context.setNextEnabled(false);
        }
        context.setChkForDuplicates(chkDuplicates.Checked);
        // Hidden buttons still feed this flag. It stays false unless raduncondition is picked,
        // because radvaultPreferred starts checked.
        context.setUnConditionCopy(raduncondition.Checked);
    }
    private void InitializeComponent() {
        DestVaultPage page = this;
        label1 = new System.Windows.Forms.Label();
        label2 = new System.Windows.Forms.Label();
        lstVaults = new System.Windows.Forms.ListBox();
        chkDuplicates = new System.Windows.Forms.CheckBox();
        grpVaultOptions = new System.Windows.Forms.GroupBox();
        radvaultPreferred = new System.Windows.Forms.RadioButton();
        raduncondition = new System.Windows.Forms.RadioButton();
        grpVaultOptions.SuspendLayout();
        page.SuspendLayout();

        label1.AutoSize = true;
        label1.Font = new System.Drawing.Font("Times New Roman", 11.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        label1.Location = new System.Drawing.Point(18, 10);
        label1.Name = "label1";
        label1.Size = new System.Drawing.Size(0, 17);
        label1.TabIndex = 3;
        label1.Text = com.renvonix.executive.locale.LString.getLocalizedString("MIGRATION_TOOL_DESTVAULT");

        label2.AutoSize = true;
        label2.Font = new System.Drawing.Font("Times New Roman", 11.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        label2.Location = new System.Drawing.Point(18, 245);
        label2.Name = "label2";
        label2.Size = new System.Drawing.Size(0, 17);
        label2.TabIndex = 2;
        label2.Text = com.renvonix.executive.locale.LString.getLocalizedString("MIGRATION_TOOL_SOURCE1");
        lstVaults.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        lstVaults.FormattingEnabled = true;
        lstVaults.ItemHeight = 15;
        lstVaults.Location = new System.Drawing.Point(100, 35);
        lstVaults.Name = "lstVaults";
        lstVaults.Size = new System.Drawing.Size(241, 109);
        lstVaults.TabIndex = 4;
        lstVaults.Click += new System.EventHandler(onVaultselected);

        chkDuplicates.AutoSize = true;
        chkDuplicates.Checked = true;
        chkDuplicates.CheckState = System.Windows.Forms.CheckState.Checked;
        chkDuplicates.Location = new System.Drawing.Point(80, 19);
        chkDuplicates.Name = "chkDuplicates";
        chkDuplicates.Size = new System.Drawing.Size(15, 14);
        chkDuplicates.TabIndex = 5;
        chkDuplicates.UseVisualStyleBackColor = true;
        chkDuplicates.CheckedChanged += new System.EventHandler(onDuplaicateChkselected);

        chkDuplicates.Text = com.renvonix.executive.locale.LString.getLocalizedString("MIGRATION_TOOL_CHKFORDUPLICATES");
        grpVaultOptions.Controls.Add(radvaultPreferred);
        grpVaultOptions.Controls.Add(chkDuplicates);
        grpVaultOptions.Controls.Add(raduncondition);
        grpVaultOptions.Location = new System.Drawing.Point(18, 150);
        grpVaultOptions.Name = "grpVaultOptions";
        grpVaultOptions.Size = new System.Drawing.Size(344, 84);
        grpVaultOptions.TabIndex = 6;
        grpVaultOptions.TabStop = false;
        grpVaultOptions.Text = com.renvonix.executive.locale.LString.getLocalizedString("MIGRATION_TOOL_VAULT_OPTION2");
        radvaultPreferred.AutoSize = true;
        radvaultPreferred.Location = new System.Drawing.Point(80, 39);
        radvaultPreferred.Name = "radvaultPreferred";
        radvaultPreferred.Size = new System.Drawing.Size(14, 13);
        radvaultPreferred.TabIndex = 1;
        radvaultPreferred.TabStop = true;
        radvaultPreferred.Checked = true;
        radvaultPreferred.UseVisualStyleBackColor = true;
        radvaultPreferred.Text = com.renvonix.executive.locale.LString.getLocalizedString("MIGRATION_TOOL_VAULT_OPTION");
        radvaultPreferred.CheckedChanged += new System.EventHandler(OnVaultOptionsChanged);

        raduncondition.AutoSize = true;
        raduncondition.Location = new System.Drawing.Point(80, 61);
        raduncondition.Name = "raduncondition";
        raduncondition.Size = new System.Drawing.Size(14, 13);
        raduncondition.TabIndex = 0;
        raduncondition.TabStop = true;
        raduncondition.UseVisualStyleBackColor = true;
        raduncondition.Text = com.renvonix.executive.locale.LString.getLocalizedString("MIGRATION_TOOL_VAULT_OPTION1");
        raduncondition.CheckedChanged += new System.EventHandler(OnVaultOptionsChanged);
        page.Controls.Add(grpVaultOptions);
        page.Controls.Add(lstVaults);
        page.Controls.Add(label2);
        page.Controls.Add(label1);
        page.Name = "DestVaultPage";
        page.Size = new System.Drawing.Size(450, 270);
        grpVaultOptions.ResumeLayout(false);
        grpVaultOptions.PerformLayout();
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
