/*
 * Extends IAbstractAnnotationHolder with a get/set pair for a single Redline.
 */
using com.ms.lang;
namespace com.renvonix.engineering
{
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/engineering/IAbstractAnnotationHolder;")]
	public interface IRedlineHolder
		: com.renvonix.engineering.IAbstractAnnotationHolder
	{
		void setRedline(Redline redline);
		Redline getRedline();
	}
}
