/*
 * Holds one argument or result object for subclasses. It may stay empty until setArgument is
 * called, and getArgument returns whatever was last set, null included; nothing locks the field.
 */
using System;

namespace com.renvonix.net.dom
{

/**
 * ArgumentHolder.cs
 *
 * Abstracted holder for containing invocation arguments or input/output results.
 * Gets rid of the "futures" man-in-the-middle and simplifies argument hierarchy
 * while keeping exception indirection seperate.
 */
[Serializable]
public abstract class ArgumentHolder
{
	private object argument;

/**
 * ArgumentHolder constructor.
 */
protected ArgumentHolder()
{
}

/**
 * ArgumentHolder constructor.
 */
protected ArgumentHolder(object argument)
{
	setArgument(argument);
}

/**
 * getArgument method.
 */
public object getArgument()
{
	return argument;
}

/**
 * setArgument method.
 */
public void setArgument(object argument)
{
	this.argument = argument;
}
}

}
