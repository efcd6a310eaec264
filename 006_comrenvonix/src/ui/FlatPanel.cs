/*
 * A Panel that stores a localization control ID through a shared aggregate helper. It passes
 * enabled state to its child controls. The processInputKey flag, set in the constructor, can make
 * the panel take every key as input instead of handling it as a command key.
 */
using System;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.win32;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.ui {
    /// <summary>
    /// A panel that carries a localization control ID.
    /// </summary>
    [JavaInterfaces("1;com/renvonix/ui/ILocalizableControl;")]
    public class FlatPanel : Panel, ILocalizableControl
    {
	/// <summary>
	/// Holds the control ID; getControlID and setControlID pass straight to it.
	/// </summary>
	private readonly LocalizableControlAggregate aggregate;
	/// <summary>
	/// Fixed at construction; it decides the key handling in processCmdKey and isInputKey.
	/// </summary>
	private bool processInputKey;

	public FlatPanel() : this(false)
	{
	}

	public FlatPanel(bool processInputKey)
	{
	    aggregate = new LocalizableControlAggregate(this);
	    this.processInputKey = processInputKey;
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

	/// <summary>
	/// Sets the state on each direct child, then repaints. Deeper descendants change only if a
	/// child's own setEnabled passes the state on, as this override does.
	/// </summary>
	public override void setEnabled(bool enabled)
	{
	    base.setEnabled(enabled);
	    for (int i = 0; i < getControlCount(); i++)
		getControl(i).setEnabled(enabled);

	    invalidate();
	}

	[JavaFlags(4)]
	public override bool processCmdKey(MSG message, /* final */ int keyData)
	{
	    bool result;
	    // When the flag is set, returning false skips command-key handling, and isInputKey below
	    // claims the key as input.
	    if (processInputKey)
	     result = false;
	    else
	     result = base.processCmdKey(message, keyData);
	    return result;
	}

	[JavaFlags(4)]
	public override bool isInputKey(/* final */ int keyData)
	{
	    bool result;
	    if (processInputKey)
	     result = true;
	    else
	     result = base.isInputKey(keyData);
	    return result;
	}

	[JavaFlags(0x408005)]
	[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	public override Object MemberwiseClone()
	{
	    ObjectImpl.clone(this);
	    return base.MemberwiseClone();
	}

	[JavaFlags(0x29)]
	public class ClassInfo : Panel.ClassInfo
	{
	    /// <summary>
	    /// Adds the control ID property to the designer's property list, after the Panel
	    /// properties.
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
