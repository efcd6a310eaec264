/*
 * Reads the binary custom-resource format that CustomResourceOutputStream writes. The constructor
 * consumes the leading version number. Each read method then takes the next value in order and
 * ignores its tag name. readLCustoms reads a count, then builds each element through reflection on
 * its constructor that takes an ICustomResourceInputStream. That constructor reads its own fields
 * from this same stream, so reads have to come in exactly the order the matching onSave wrote
 * them.
 */
using System;
using System.Windows.Forms;
using com.ms.wfc.ui;
using com.ms.wfc.io;
using com.ms.vjsharp.cor;

namespace com.renvonix.executive.locale
{
[JavaInterfaces("1;com/renvonix/executive/locale/ICustomResourceInputStream;")]
public sealed class CustomResourceInputStream : ICustomResourceInputStream
{
    //==========================================================================================
    // object metods

    public CustomResourceInputStream(IDataStream stream, int length) : base()
    {
        this.stream = stream;
        // The version has to be the first value read, because CustomResourceOutputStream's
        // constructor writes VERSION before anything else.
        this.version = stream.readInt();
    }

    //==========================================================================================
    // methods
    
    public int readInt(string tagName)
    {
        // The format is positional: tagName plays no part in what is read.
        return stream.readInt();
    }

    public LCustom[] readLCustoms(string collectionTagName, string customTagName, java.lang.Class customClass)
    {
        int count = stream.readInt();
        // java.lang.reflect.Array.newInstance creates an array of the element type itself, so a
        // caller's cast to a typed array, such as (LLayout[]), succeeds.
        LCustom[] customs = (LCustom[])java.lang.reflect.Array.newInstance(customClass, count);
        for (int index = 0; index < count; index++)
            customs[index] = readLCustom(customClass);
        return customs;
    }
    
    public LString readLString(string tagName)
    {
        // The stream holds only the resource ID, and LString.getLString maps it back to an
        // LString.
        return LString.getLString(stream.readUTF());
    }

    public Point readPoint(string tagName)
    {
        // The Point constructor reads its own fields from the stream; it pairs with Point.save in
        // writePoint.
        return new Point(stream);
    }

    public string readString(string tagName)
    {
        return stream.readUTF();
    }

    public LCustom readLCustom(java.lang.Class customClass)
    {
        try
        {
            // The element class needs a declared constructor that takes
            // ICustomResourceInputStream, and it is handed this reader so that it consumes its own
            // fields next.
            return (LCustom)customClass
                .getDeclaredConstructor(new java.lang.Class[] { java.lang.Class.FromType(typeof(ICustomResourceInputStream)) }).newInstance(new object[] { this });
        }
        catch (Exception exception)
        {
            // Reflection wraps a failure inside the constructor in an InvocationTargetException,
            // so that wrapper is removed first; the RuntimeException carries only the cause's
            // message, not the cause itself.
            java.lang.Throwable cause = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
            if (cause is java.lang.reflect.InvocationTargetException)
                cause = ((java.lang.reflect.InvocationTargetException)cause).getTargetException();
            throw new java.lang.RuntimeException(cause.getMessage());
        }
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

    public readonly int version;

    private readonly IDataStream stream;
}
}
