/*
 * A dialog resource identified by a string ID, holding layouts and controls through LContainer. It
 * is persisted as the container data followed by the ID. getLocalizedDialog asks Localizer for the
 * localized dialog and falls back to a new, empty dialog with the same ID.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using com.ms.wfc.ui;
using com.ms.vjsharp.cor;

namespace com.renvonix.executive.locale
{
[JavaInterfaces("1;System/ICloneable;")]
public sealed class LDialog : LContainer, System.ICloneable
{
    //==========================================================================================
    // constants
    
    public const System.String TAG_DIALOG_ID = "ID";

    //==========================================================================================
    // object methods

    public LDialog(System.String dialogID)
    {
        this.dialogID = dialogID;
    }

    /** The reconstruction constructor for deserializing an LDialog.
     */
    public LDialog(ICustomResourceInputStream stream) : base(stream)
    {
        // The ID is read after base(stream) has read the layouts and controls, matching onSave's
        // order.
        dialogID = stream.readString(LDialog.TAG_DIALOG_ID);
    }
    
    public override System.Object MemberwiseClone()
    {
        // Building a new dialog and calling cloneContainer gives the copy its own arrays and
        // copies of each layout and control.
        LDialog dialog = new LDialog(this.dialogID);
        dialog.cloneContainer(this);
        return dialog;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    [JavaFlags(36)]
    public override void onSave(ICustomResourceOutputStream stream)
    {
        base.onSave(stream);
        stream.writeString(TAG_DIALOG_ID, dialogID);
    }
                                
    //==========================================================================================
    // static methods

    public static LDialog getLocalizedDialog(System.String dialogID)
    {
        LDialog dialog = Localizer.getLocalizedDialog(dialogID);
        // The fallback means this method never returns null; the new dialog has no layouts or
        // controls.
        if (dialog == null)
            dialog = new LDialog(dialogID);
        return dialog;
    }
              
    //==========================================================================================
    // members
    
    public readonly System.String dialogID;
}

}
