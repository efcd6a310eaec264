/*
 * A small wait window with a marquee progress bar and a localized label, showing ongoing activity
 * without measurable progress. ControlBox is off, so there is no title-bar close button. It
 * centers on its parent and shows the wait cursor.
 */
namespace RepoMigration {
    public class RestoreArbProgressDialog : System.Windows.Forms.Form {
        private System.Windows.Forms.ProgressBar prgProgressMarquee;
        private System.Windows.Forms.Label lblRestoreInProgress;
        private System.ComponentModel.IContainer components;
        public RestoreArbProgressDialog() {
            RestoreArbProgressDialog dialog = this;
            dialog.InitializeComponent();
        }
        [com.ms.vjsharp.cor.JavaFlags(4)]
        protected override void Dispose(bool disposing) {
            // components is released only on an explicit dispose.
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            prgProgressMarquee = new System.Windows.Forms.ProgressBar();
            lblRestoreInProgress = new System.Windows.Forms.Label();
            this.SuspendLayout();
            prgProgressMarquee.Location = new System.Drawing.Point(12, 12);
            prgProgressMarquee.Name = "prgProgressMarquee";
            prgProgressMarquee.Size = new System.Drawing.Size(360, 23);
            prgProgressMarquee.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            prgProgressMarquee.TabIndex = 0;
            lblRestoreInProgress.AutoSize = true;
            lblRestoreInProgress.Location = new System.Drawing.Point(12, 42);
            lblRestoreInProgress.Name = "lblRestoreInProgress";
            lblRestoreInProgress.Size = new System.Drawing.Size(207, 13);
            lblRestoreInProgress.TabIndex = 1;
            lblRestoreInProgress.Text = com.renvonix.executive.locale.LString.getLocalizedString("MIGRATION_TOOL_RESTORE_ARB_PROGRESS");
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 80);
            this.ControlBox = false;
            this.Controls.Add(lblRestoreInProgress);
            this.Controls.Add(prgProgressMarquee);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RestoreArbProgressDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = com.renvonix.executive.locale.LString.getLocalizedString("MIGRATION_TOOL_RESTORE_ARB");
            this.UseWaitCursor = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
