/*
 * Base of the resources that persist through ICustomResourceOutputStream and are rebuilt through a
 * constructor that takes ICustomResourceInputStream. save(IDataStream) wraps the data stream in a
 * new CustomResourceOutputStream, which writes the version header, and then runs the onSave chain.
 * Subclasses override onSave, call the base first and append their own fields; their stream
 * constructors read the same fields in the same order.
 */
using System;
using System.Windows.Forms;
using com.ms.wfc.ui;
using com.ms.wfc.io;
using com.ms.wfc.core;
using com.ms.vjsharp.cor;

namespace com.renvonix.executive.locale
{
[JavaInterfaces("1;com/ms/wfc/core/IPersistable;")]
public abstract class LCustom : IPersistable
{
    //==========================================================================================
    // object methods
    
    [JavaFlags(4)]
    public LCustom()
    {
    }
    
    /// <summary>
    /// This reading constructor consumes nothing, matching the base onSave, which writes nothing.
    /// </summary>
    [JavaFlags(4)]
    public LCustom(ICustomResourceInputStream stream)
    {
    }
    
    public virtual System.String getExtension()
    {
        return "";
    }
    
    [JavaFlags(17)]
    public void save(IDataStream dataStream)
    {
        // Each call writes a new version header; nested elements are saved through the existing
        // writer by writeLCustoms, so a saved tree carries a single header at its start.
        CustomResourceOutputStream stream = new CustomResourceOutputStream(dataStream);
        save(stream);
    }
    
    public virtual void save(ICustomResourceOutputStream stream)
    {
        onSave(stream);
    }
    
    [JavaFlags(4)]
    public virtual void onSave(ICustomResourceOutputStream stream)
    {
    }

    [JavaFlags(4227077)]
    [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    public virtual System.Object MemberwiseClone()
    {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
    }

    /// <summary>
    /// System.ICloneable's copy for the subclasses that declare it: their clone.
    /// </summary>
    public System.Object Clone()
    {
        // MemberwiseClone is virtual, so LControl and LDialog return their own copies built with
        // cloneContainer here.
        return MemberwiseClone();
    }
}

}
