/*
 * Shows a block of text in a fixed-size window that can't be maximized, using a multiline box with
 * scroll bars. The text comes from the constructor or is replaced later through setLogText.
 */
namespace RepoMigration {
    public class Log : System.Windows.Forms.Form {
        private System.Windows.Forms.TextBox txtLog;
        private System.ComponentModel.IContainer components;
        public Log() {
            Log form = this;
            form.InitializeComponent();
        }
        public Log(string s) {
            Log form = this;
            form.InitializeComponent();
            // InitializeComponent must run first because it creates txtLog.
            txtLog.Text = s;
        }
        public virtual void setLogText(string text) {
            // Replaces the previous text rather than appending to it.
            txtLog.Text = text;
        }
        [com.ms.vjsharp.cor.JavaFlags(4)]
        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            txtLog = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            txtLog.Location = new System.Drawing.Point(12, 12);
            txtLog.Multiline = true;
            txtLog.Name = "txtLog";
            txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            txtLog.Size = new System.Drawing.Size(579, 422);
            txtLog.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(603, 446);
            this.Controls.Add(txtLog);
            this.Name = "Log";
            Text = "Log";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.ResumeLayout(false);
            this.PerformLayout();
            this.MaximizeBox = false;
        }

        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
