using com.renvonix.utils;

namespace com.renvonix.ui
{
/**
 * A UserControl that registers itself with the ApplicationContext for the purposes of tracing
 */
public class TraceableUserControl : com.ms.wfc.ui.UserControl
{
	/// <summary>
	/// Registers each instance for tracing; dispose() only logs and does not unregister.
	/// </summary>
	public TraceableUserControl() : base()
	{
		ApplicationContext.debug(GetType().FullName + "@" + GetHashCode() + ".<init> ()");
		ApplicationContext.addTraceableObject(this);
	}

	public override void dispose()
	{
		ApplicationContext.debug(GetType().FullName + "@" + GetHashCode() + ".dispose ()");
		base.dispose();
	}
}
}
