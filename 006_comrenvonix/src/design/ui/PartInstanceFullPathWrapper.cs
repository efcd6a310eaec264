/*
 * Holds a tree adapter, exposed both as a public field and through a getter.
 */
using com.renvonix.ui;

namespace com.renvonix.design.ui
{
	public class PartInstanceFullPathWrapper
	{
		public TreeAdapter sourceAdapter;

		public PartInstanceFullPathWrapper(TreeAdapter sourceAdapter)
		{
			this.sourceAdapter = sourceAdapter;
		}

		public virtual TreeAdapter getSourceAdapter()
		{
			return sourceAdapter;
		}
	}
}
