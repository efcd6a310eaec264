/*
 * A PictureBox that stores a localization control ID through the same aggregate helper as the
 * other localizable controls. Its designer ClassInfo adds that ID to the listed properties.
 */
using System;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.win32;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;


namespace com.renvonix.ui 
{
    /// <summary>
    /// A picture box that carries a localization control ID.
    /// </summary>
    [JavaInterfaces("1;com/renvonix/ui/ILocalizableControl;")]
    public class FlatPictureBox : PictureBox, ILocalizableControl
    {
        /// <summary>
        /// Created in the constructor with this control and never replaced. The control ID
        /// accessors pass straight to it.
        /// </summary>
        private readonly LocalizableControlAggregate aggregate;

	public FlatPictureBox()
	{
	    aggregate = new LocalizableControlAggregate(this);
	}

	public virtual int getAttributes()
	{
	    return 2;
	}

	public virtual String getControlID()
	{
	    return aggregate.getControlID();
	}

	public virtual void setBackgroundPainter(PaintEventHandler handler)
	{
	}

	public virtual void setControlID(/* final */ String controlID)
	{
	    aggregate.setControlID(controlID);
	}

	[JavaFlags(0x408005)]
	[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	public override Object MemberwiseClone()
	{
	    ObjectImpl.clone(this);
	    return base.MemberwiseClone();
	}

	[JavaFlags(0x29)]
	public class ClassInfo : PictureBox.ClassInfo
	{
	    /// <summary>
	    /// Appends the control ID property after the PictureBox properties, so designers list it
	    /// with them.
	    /// </summary>
	    public override void getProperties(IProperties properties)
	    {
		base.getProperties(properties);
		properties.add(LocalizableControlAggregate.PROPERTY_CONTROL_ID);
	    }

	    public ClassInfo()
	    {
	    }

	    [JavaFlags(0x408005)]
	    [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	    public override Object MemberwiseClone()
	    {
		ObjectImpl.clone(this);
		return base.MemberwiseClone();
	    }

	    [JavaFlags(0x408001)]
	    public override string ToString()
	    {
		return ObjectImpl.jloToString(this);
	    }
	}
    }
}
