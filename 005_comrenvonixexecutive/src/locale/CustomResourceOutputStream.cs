/*
 * Writes the binary custom-resource format that CustomResourceInputStream reads. The constructor
 * first writes VERSION to the data stream. Each write method then appends its value in order and
 * ignores its tag name. writeLCustoms writes a count followed by each element's save output, so
 * nested resources share this writer and its single version header.
 */
using System;
using System.Windows.Forms;
using com.ms.wfc.ui;
using com.ms.wfc.io;
using com.ms.vjsharp.cor;

namespace com.renvonix.executive.locale
{
[JavaInterfaces("1;com/renvonix/executive/locale/ICustomResourceOutputStream;")]
public sealed class CustomResourceOutputStream : ICustomResourceOutputStream
{
    //==========================================================================================
    // constructor

    public CustomResourceOutputStream(IDataStream stream)
    {
        this.stream = stream;
        // Writing the version at construction puts it ahead of every other value, where
        // CustomResourceInputStream's constructor expects it.
        stream.writeInt(VERSION);
    }
    
    //==========================================================================================
    // methods
    
    public void writeInt(string tagName, int value)
    {
        stream.writeInt(value);
    }
    
    public void writeLCustoms(string collectionTagName, string customTagName, LCustom[] customs)
    {
        // The count written here is what readLCustoms reads to size its array; save(this) on each
        // element runs its onSave chain against this same writer.
        stream.writeInt(customs.Length);
        for (int index = 0; index < customs.Length; index++)
            customs[index].save(this);
    }
    
    public void writeLString(string tagName, LString value)
    {
        // Only the resource ID is written, never the localized text, so the reader resolves the
        // string again through LString.getLString.
        stream.writeUTF(value.resourceID);
    }

    public void writePoint(string tagName, Point value)
    {
        // Point.save writes straight to the data stream; the reader rebuilds the value with the
        // Point(IDataStream) constructor.
        value.save(stream);
    }
    
    public void writeString(string tagName, string value)
    {
        stream.writeUTF(value);
    }

    [JavaFlags(4227077)]
    [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    public System.Object MemberwiseClone()
    {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
    }

    //==========================================================================================
    // members

    public const int VERSION = 1;
    
    private readonly IDataStream stream;
}

}
