/*
 * Extends IListAdapter with tree descendants, expansion state and an Equals declaration for
 * comparing adapters.
 */
using System;
using com.fenvovio.jgl;

namespace com.renvonix.ui
{
	/// <summary>
	/// Summary description for TreeAdapter.
	/// </summary>
	public interface ITreeAdapter : IListAdapter
	{
		Container	getDescendants();

		bool		hasDescendants(AdaptedTreeNode parentNode);

		bool    isExpanded();

		void setExpanded(bool isExpanded);

		bool    Equals(Object that);
	}
}
