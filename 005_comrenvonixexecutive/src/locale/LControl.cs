/*
 * A named, typed control resource that is also a container of nested layouts and controls. Its
 * stream constructor and onSave both handle the container part first and then the ID and the type.
 * MemberwiseClone builds a new control and copies the container contents into it, rather than
 * making a shallow copy.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using com.ms.wfc.ui;
using com.ms.vjsharp.cor;

namespace com.renvonix.executive.locale
{
[JavaInterfaces("1;System/ICloneable;")]
public sealed class LControl : LContainer, System.ICloneable
{
    //==========================================================================================
    // constants
    
    public const System.String TAG_CONTROL_ID = "ID";
    public const System.String TAG_TYPE = "Type";

    //==========================================================================================
    // object methods

    public LControl(System.String controlID, System.String type)
    {
        // The container's arrays start out empty, set by LContainer's parameterless constructor.
        this.controlID = controlID;
        this.type = type;
    }

    /** The reconstruction constructor for deserializing an LControl.
     */
    public LControl(ICustomResourceInputStream stream)
        : base(stream)
    {
        // The ID and type are read only after base(stream) has consumed the layouts and controls,
        // because onSave writes them after the container data.
        controlID = stream.readString(LControl.TAG_CONTROL_ID);
        type = stream.readString(LControl.TAG_TYPE);
    }
    
    public override System.Object MemberwiseClone()
    {
        // Building a new control and calling cloneContainer gives the copy its own layout and
        // control arrays, so changes to either copy do not reach the other.
        LControl control = new LControl(this.controlID, this.type);
        control.cloneContainer(this);
        return control;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    [JavaFlags(36)]
    public override void onSave(ICustomResourceOutputStream stream)
    {
        base.onSave(stream);
        stream.writeString(TAG_CONTROL_ID, controlID);
        stream.writeString(TAG_TYPE, type);
    }
    
    //==========================================================================================
    // members
    
    public readonly System.String controlID;
    public readonly System.String type;
}

}
