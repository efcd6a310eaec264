/*
 * Builds the opening wizard page from three localized labels and a button that opens a PDF guide
 * through the Windows shell. The page enables the wizard's Next button as soon as it is created.
 * It keeps no state: canAdvance, cancel and execute all return true, so nothing on this page can
 * block moving forward.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using com.renvonix.executive.locale;

using java.lang;

public class IntroPage : System.Windows.Forms.UserControl, IPage
{
    /// <summary>
    /// Show command passed to ShellExecute, so the opened document's window starts maximized.
    /// </summary>
    private const int SW_SHOWMAXIMIZED = 3;
    /// <summary>
    /// ShellExecute returns a value of 32 or less on failure. This is the code for a file type with
    /// no associated program.
    /// </summary>
    private const int SE_ERR_NOASSOC = 31;

    [com.ms.vjsharp.cor.JavaFlags(0)]
    public System.ComponentModel.Container components;
    [com.ms.vjsharp.cor.JavaFlags(0)]
    public System.Windows.Forms.Label label1;
    [com.ms.vjsharp.cor.JavaFlags(0)]
    public System.Windows.Forms.Label label2;
    [com.ms.vjsharp.cor.JavaFlags(0)]
    public System.Windows.Forms.Label label3;
    [com.ms.vjsharp.cor.JavaFlags(0)]
    public System.Windows.Forms.Button viewButton;

    /// <summary>
    /// The controls must exist before initForm sets their properties and adds them to the page. The
    /// context is used only to enable Next and is not stored.
    /// </summary>
    public IntroPage(Context context)
    {
        this.components = new System.ComponentModel.Container();
        this.label1 = new Label();
        this.label2 = new Label();
        this.label3 = new Label();
        this.viewButton = new Button();

        this.initForm();

        context.setNextEnabled(true);
    }

    public bool canAdvance()
    {
        return true;
    }

    public bool cancel()
    {
        return true;
    }

    private void onView(object source, System.EventArgs event_Renamed)
    {
        int result = 0;
        // The file name is relative, so the shell resolves it against the process's current
        // working directory.
        result = com.ms.win32.Shell32.ShellExecute(0, "open", "repodoc.pdf", null, null, SW_SHOWMAXIMIZED);
        // Only the no-association failure shows a message. Any other failure code, such as a
        // missing file, returns without notice.
        if (result == SE_ERR_NOASSOC)
        {
            MessageBox.Show(LString.getLocalizedString("MIGRATION_TOOL_NOASSOCIATION"));
        }
        
    }
    
    public bool execute()
    {
        return true;
    }

    private void initForm()
    {
        // Same 450 by 270 size as SourcePage.
        this.Size = new System.Drawing.Size(new System.Drawing.Point(450, 270));
        this.Text = "IntroPage";

        this.label1.Location = new System.Drawing.Point(8, 8);
        this.label1.Size = new System.Drawing.Size(new System.Drawing.Point(432, 50));
        this.label1.TabIndex = 1;
        this.label1.TabStop = false;
        this.label1.Text = LString.getLocalizedString("MIGRATION_TOOL_INTRO");

        this.label2.Location = new System.Drawing.Point(8, 80);
        this.label2.Size = new System.Drawing.Size(new System.Drawing.Point(432, 60));
        this.label2.TabIndex = 1;
        this.label2.TabStop = false;
        this.label2.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        this.label2.Text = LString.getLocalizedString("MIGRATION_TOOL_INTRO1");


        // The Click handler is attached below, so pressing the button runs onView.
        this.viewButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.viewButton.Location = new System.Drawing.Point(150, 150);
        this.viewButton.Name = "cancelButton";
        this.viewButton.Size = new System.Drawing.Size(130, 24);
        this.viewButton.TabIndex = 2;
        this.viewButton.Text = LString.getLocalizedString("MIGRATION_TOOL_WIZARD_VIEW");
        this.viewButton.Click += new System.EventHandler(this.onView);

        // label3 sits below the view button, which is at y 150, near the bottom edge of the page.
        this.label3.Location = new System.Drawing.Point(8, 224);
        this.label3.Size = new System.Drawing.Size(new System.Drawing.Point(432, 40));
        this.label3.TabIndex = 0;
        this.label3.TabStop = false;
        this.label3.Text = LString.getLocalizedString("MIGRATION_TOOL_SOURCE_FILE1");

        System.Windows.Forms.Control[] value_2 = {
            this.label2,
            this.label1,
            this.label3,
            this.viewButton
        };
        // All four controls are added in one call after their properties are set.
        this.Controls.AddRange(value_2);

        this.ResumeLayout(false);
    }

}
