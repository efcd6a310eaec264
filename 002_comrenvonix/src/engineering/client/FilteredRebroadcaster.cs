/*
 * Rebroadcasts an engineering context's selection through a filter that subclasses define in
 * canRebroadcast. A FilterPredicate wrapping canRebroadcast is registered with the context as its
 * selection filter callback. activate also seeds the context's selection from the rebroadcast
 * selection and observes it, and deactivate removes both registrations.
 */
using com.fenvovio.jgl;
using java.util;

namespace com.renvonix.engineering.client
{
	using Notable = com.renvonix.utils.Notable;
	using BaseSelectionRebroadcaster = com.renvonix.utils.BaseSelectionRebroadcaster;
	using Selection = com.renvonix.utils.Selection;
	public abstract class FilteredRebroadcaster:BaseSelectionRebroadcaster
	{
		
		private EngineeringContext context;
		
		private bool active = false;
		
		/// <summary>
		/// A single predicate instance, so the same object that was added can later be removed.
		/// </summary>
		private readonly UnaryPredicate filterCallback;
        
		public abstract bool  canRebroadcast(object candidate);
		
		public FilteredRebroadcaster(com.renvonix.utils.Notable rebroadcastingHost) :
			base(rebroadcastingHost)
		{
			this.filterCallback = new FilteredRebroadcaster.FilterPredicate(this);
		}
		
		public virtual void  activate(EngineeringContext context)
		{
			// Unregistering from any previous context first keeps the callback and observer from
			// being added twice.
			deactivate();
			this.context = context;
			if ((context != null))
			{
				context.addSelectionFilterCallback(filterCallback);
				// The context selection is cleared and refilled from the rebroadcast selection
				// before this object starts observing it.
				context.clearSelection();
				context.selectAll(getRebroadcastSelection().getSelectedElements(), false);
				context.addCurrentSelectionObserver(this);
				active = true;
			}
		}
		
		public virtual void  deactivate()
		{
			// The context reference is kept, so reactivate can register again with the same
			// context.
			if ((context != null))
			{
				context.removeCurrentSelectionObserver(this);
				context.removeSelectionFilterCallback(filterCallback);
				active = false;
			}
		}
		
		public virtual void  initialize(EngineeringContext context)
		{
			// Applies the filter once and resets from the current selection without registering as
			// an observer.
			context.applySelectionFilter(filterCallback);
			reset(context.getCurrentSelection());
		}
		
		public virtual void  reactivate()
		{
			activate(context);
		}
        
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public override object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this); object o = base.MemberwiseClone();
			return o;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryPredicate;")]
		public class FilterPredicate:UnaryPredicate
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private FilteredRebroadcaster rebroadcaster;

			/// <summary>
			/// Delegates each candidate to the owning rebroadcaster's canRebroadcast.
			/// </summary>
			public virtual bool  execute(object argument)
			{
				return rebroadcaster.canRebroadcast(argument);
			}
			
			public FilterPredicate(FilteredRebroadcaster t)
			{
				rebroadcaster = t; if ((rebroadcaster == null))
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(rebroadcaster);
				}
			}
            
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this); object o = base.MemberwiseClone();
				return o;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
