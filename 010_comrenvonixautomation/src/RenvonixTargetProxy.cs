/*
 * Pairs an occurrence with an arbitrary target object and returns both unchanged to COM clients
 * through IADTargetProxy; neither value is checked.
 */
using System.Runtime.InteropServices;
using com.ms.com;
using com.ms.lang;
using com.renvonix.utils;
using ValreVo;

namespace com.renvonix.automation
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class RenvonixTargetProxy : IUnknown, IADTargetProxy
	{
		private object target = null;
		private RenvonixOccurrence occurrence = null;

		public RenvonixTargetProxy(RenvonixOccurrence occurrence, object target)
		{
			this.occurrence = occurrence;
			this.target = target;
		}

		public virtual IADOccurrence get_Occurrence() {
			return occurrence;
		}

		public virtual object get_Target() {
			return target;
		}
		/// <summary>
		/// The explicit properties forward to the virtual getters.
		/// </summary>
		ValreVo.IADOccurrence ValreVo.IADTargetProxy.Occurrence { get { return get_Occurrence(); } }
		object ValreVo.IADTargetProxy.Target { get { return get_Target(); } }
	}
}
