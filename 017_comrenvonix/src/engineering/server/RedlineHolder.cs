/*
 * Wraps a Redline in the generic annotation holder: it is stored through the base class and cast
 * back to Redline on read.
 */
namespace com.renvonix.engineering.server
{
	#region Imports

	#endregion

	public class RedlineHolder : AbstractAnnotationHolder, IRedlineHolder
	{
		public RedlineHolder(Redline redline) : base(redline)
		{
		}

		public virtual Redline getRedline()
		{
			return (Redline) getAbstractAnnotation();
		}

		public virtual void setRedline(Redline redline)
		{
			setAbstractAnnotation(redline);
		}
	}
}
