/*
 * Holds the LLayout and LControl arrays shared by LDialog and LControl, and persists them as two
 * LCustom collections after the base fields. Every change builds a new array and replaces the
 * field rather than editing it in place, except setLayout's in-place replacement of an existing
 * layout. Most methods are synchronized on the instance. Controls are looked up by string ID and
 * layouts by integer ID, both by linear search. cloneContainer gives copies their own arrays and
 * elements.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using com.ms.wfc.ui;
using com.ms.vjsharp.cor;

namespace com.renvonix.executive.locale
{
/** This encapsulates both LDialog resources and LControl resources that both
 *  contain LLayouts and LControls.
 */
public abstract class LContainer : LCustom
{
    //==========================================================================================
    // constants
    
    public const System.String TAG_LAYOUTS = "Layouts";
    /// <summary>
    /// The tag constants name the collections and their elements for the stream methods; the binary
    /// streams do not write them.
    /// </summary>
    public const System.String TAG_CONTROLS = "Controls";
    public const System.String TAG_LAYOUT = "Layout";
    public const System.String TAG_CONTROL = "Control";

    //==========================================================================================
    // object methods

    public LContainer()
    {
        // Starting with empty arrays means the lookups and onSave never meet a null array on a
        // container built in code.
        layouts = new LLayout[0];
        controls = new LControl[0];
    }

    public LContainer(ICustomResourceInputStream stream)
        : base(stream)
    {                                
        // Layouts are read before controls because onSave writes them in that order.
        layouts = (LLayout[])stream.readLCustoms(TAG_LAYOUTS, TAG_LAYOUT, java.lang.Class.FromType(typeof(LLayout)));
        controls = (LControl[])stream.readLCustoms(TAG_CONTROLS, TAG_CONTROL, java.lang.Class.FromType(typeof(LControl)));
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    [JavaFlags(49)]
    public LControl addControl(System.String controlID, System.String type)
    {
        // No check for an existing ID is made; the new control goes at the end. Example: with two
        // controls, a three-element array is built and the new control fills index 2.
        LControl result = new LControl(controlID, type);
        LControl[] newControls = new LControl[controls.Length + 1];
        System.Array.Copy(controls, 0, newControls, 0, controls.Length);
        newControls[controls.Length] = result;
        controls = newControls;
        return result;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    [JavaFlags(49)]
    public LControl getControl(System.String controlID)
    {
        // C# == on System.String compares by value; the first match wins, so a later control that
        // repeats an ID is never returned.
        for (int index = 0; index < controls.Length; index++)
            if (controls[index].controlID== controlID)
                return controls[index];
        return null;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    [JavaFlags(49)]
    public System.String[] getControlIDs()
    {
        System.String[] controlIDs = new System.String[controls.Length];
        for (int index = 0; index < controls.Length; index++)
            controlIDs[index] = controls[index].controlID;
        return controlIDs;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public virtual LLayout getLayout(int layoutID)
    {
        for (int index = 0; index < layouts.Length; index++)
            if (layouts[index].layoutID == layoutID)
                return layouts[index];
        return null;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public virtual void removeControl(System.String controlID)
    {
        // The getControl call takes the same instance lock again, which is allowed because the
        // lock is reentrant.
        if (getControl(controlID) != null)
        {
            LControl[] newControls = new LControl[controls.Length];
            int index = 0;
            // Every control with the given ID is dropped. Example: for [a, b, a] and ID a, only b
            // is copied, index ends at 1, and a one-element array replaces controls.
            for (int index2 = 0; index2 < controls.Length; index2++)
                if (System.String.Equals(controls[index2].controlID, controlID) == false)
                    newControls[index++] = controls[index2];
            controls = new LControl[index];
            System.Array.Copy(newControls, 0, controls, 0, index);
        }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public virtual void setLayout(int layoutID, Point location, Point size)
    {
        // An existing layout with the same layoutID is replaced at its position; otherwise the new
        // layout is appended. The loop stops at the first match.
        LLayout layout = new LLayout(layoutID, location, size);
        // first see if the layout already exists, and if so then change it
        int index = -1;
        for (int index2 = 0; index == -1 && index2 < layouts.Length; index2++)
            if (layouts[index2].layoutID == layout.layoutID)
                index = index2; // if found then change it
        if (index != -1)
            layouts[index] = layout;
        else // else add it
        {
            LLayout[] newLayouts = new LLayout[layouts.Length + 1];
            Array.Copy(layouts, 0, newLayouts, 0, layouts.Length);
            newLayouts[layouts.Length] = layout;
            layouts = newLayouts;
        }    
    }
    
    [JavaFlags(4)]
    public virtual void cloneContainer(LContainer that)
    {
        // The copy gets its own arrays and a MemberwiseClone of each element; for an LControl this
        // is a new control whose own layouts and controls are copied as well.
        layouts = new LLayout[that.layouts.Length];
        for (int index = 0; index < layouts.Length; index++)
            layouts[index] = (LLayout)that.layouts[index].MemberwiseClone();
        
        controls = new LControl[that.controls.Length];
        for (int index = 0; index < controls.Length; index++)
            controls[index] = (LControl)that.controls[index].MemberwiseClone();
    }
    
    [JavaFlags(4)]
    public override void onSave(ICustomResourceOutputStream stream)
    {
        // Base fields come first, then layouts, then controls, matching the order the stream
        // constructor reads them.
        base.onSave(stream);
        stream.writeLCustoms(TAG_LAYOUTS, TAG_LAYOUT, layouts);
        stream.writeLCustoms(TAG_CONTROLS, TAG_CONTROL, controls);
    }

    //==========================================================================================
    //members
    
    private LLayout[] layouts;
    private LControl[] controls;
}

}
