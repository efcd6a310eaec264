/*
 * Represents one exploded view of an assembly for automation clients. The object holds only the
 * session, the root and the underlying source object. Its name, identifier, current state, steps
 * and per-occurrence transforms are all looked up by passing this wrapper back to the session, so
 * the results reflect the session's data at call time rather than anything stored here. getSource
 * and getText serve the adapter interface, and the trailing explicit properties forward to the
 * get_ methods.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace com.renvonix.automation
{
	[ComVisible(true), ClassInterface(ClassInterfaceType.None), com.ms.vjsharp.cor.JavaInterfaces("4;com/ms/com/IUnknown;ValreVo/IADExplodedView;com/renvonix/utils/IAdapter;com/ms/vjsharp/com/ICOMAccessable;")]
	public class RenvonixExplodedView : com.ms.com.IUnknown, ValreVo.IADExplodedView, com.renvonix.utils.IAdapter, com.ms.vjsharp.com.ICOMAccessable
	{
		// references for this object
		private RenvonixAssemblySession session;
		private RenvonixRoot root;
		/// <summary>
		/// The exploded view object that this wrapper adapts; getSource returns it unchanged.
		/// </summary>
		private object source;

		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private object _ncw_obj;

		//
		// special constructor
		//

		public RenvonixExplodedView(RenvonixAssemblySession session, RenvonixRoot root, object source)
		{
			this.session = session;
			this.root = root;
			this.source = source;
		}

        public virtual ValreVo.ADObjectType get_Type()
        {
            return ValreVo.ADObjectType.AD_OBJECT_EXPLODED_VIEW;
        }

		public virtual string get_Name()
		{
			return session.getExplodedViewName(this);
		}

		public virtual ValreVo.IADAssemblySession get_Session()
		{
			return session;
		}

		public virtual ValreVo.IADRoot get_Root()
		{
			return root;
		}

		public virtual bool get_IsCurrent()
		{
			return session.isCurrentExplodedView(this);
		}

		public virtual ValreVo.IADExplodedViewSteps get_ExplodedViewSteps()
		{
			return session.getExplodedViewSteps(this);
		}

		public virtual string get_Identifier()
		{
			return session.getExplodedViewID(this);
		}

		public virtual ValreVo.IADTransformation GetTransformForOccurrence(ValreVo.IADOccurrence pOccurrence)
		{
			// A null occurrence short-circuits to null without calling the session.
			if (pOccurrence == null)
			{
				return null;
			}
			// The cast requires the occurrence to be this library's own RenvonixOccurrence. Any
			// other implementation of the interface throws an InvalidCastException.
			return session.getExplodedMemberTransform(this, (RenvonixOccurrence) pOccurrence);
		}

		public virtual System.Object getSource()
		{
			return source;
		}

		public virtual System.String getText()
		{
			// No text representation is provided, so this always returns null.
			return null;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual System.Object getNETCallableWrapper()
		{
			// Created lazily once and reused for every later call.
			if (_ncw_obj == null) _ncw_obj = new RenvonixExplodedView_NCW(this);
			return _ncw_obj;
		}
		ValreVo.IADExplodedViewSteps ValreVo.IADExplodedView.ExplodedViewSteps { get { return get_ExplodedViewSteps(); } }
		string ValreVo.IADExplodedView.Identifier { get { return get_Identifier(); } }
		bool ValreVo.IADExplodedView.IsCurrent { get { return get_IsCurrent(); } }
		string ValreVo.IADExplodedView.Name { get { return get_Name(); } }
		ValreVo.IADRoot ValreVo.IADExplodedView.Root { get { return get_Root(); } }
		ValreVo.IADAssemblySession ValreVo.IADExplodedView.Session { get { return get_Session(); } }
		ValreVo.ADObjectType ValreVo.IADExplodedView.Type { get { return get_Type(); } }
	} // class RenvonixExplodedView 
} // namespace com.renvonix.automation
