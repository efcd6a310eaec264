/*
 * Base for components that run on their context's thread pool and keep a reference to that
 * context; the shorter constructor passes 0 observable extensions.
 */
using com.renvonix.utils;

namespace com.renvonix.net.core
{

/**
 * NetSubComponent.cs
 *
 * Passive subcomponent of NetComponents.
 */
public abstract class NetSubComponent : NetComponent
{
	public readonly NetContext context;

//--- PROTECTED ---

/**
 * NetSubComponent constructor.
 */
protected NetSubComponent(NetContext context, int observableExtensions)
	: base(context.threadPool, observableExtensions)
{
	this.context = context;
}

/**
 * NetSubComponent constructor.
 */
protected NetSubComponent(NetContext context)
	: base(context.threadPool, 0)
{
	this.context = context;
}
}

}
