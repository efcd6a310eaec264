/*
 * Keeps one adapter per source object, looked up first by the source's class and then by the
 * source itself. It also records which factory sponsor was current when each per-class table was
 * created, so removing a sponsor drops those tables. New adapters come from the base factory
 * through newInstance, which refuses a source that already has one and stores the result;
 * getAdapter and forceAdapter turn a lookup miss into an exception or a fresh adapter. Alerter
 * holds its observers through weak references and removes collected ones whenever it walks the
 * list. Both classes drive their walks and transforms with small function objects from the
 * collection library.
 */
using System;


#pragma warning disable 109  //The keyword new is not required as the inherited field from a Java base class is hidden.
namespace com.renvonix.utils
{
	public class AccessDeniedException : com.renvonix.executive.locale.LRuntimeException
	{
		
		/// <summary>
		/// The file whose access failed, kept for handlers; its absolute path is also passed to the
		/// base constructor.
		/// </summary>
		public readonly global::java.io.File file;

		/// <summary>
		/// A null file throws NullReferenceException from getAbsolutePath before the base
		/// constructor runs. The base receives the text CORE_ACCESS_IS_DENIED_2 and the absolute
		/// path.
		/// </summary>
		public AccessDeniedException(global::java.io.File file) 
			: base("CORE_ACCESS_IS_DENIED_2", file.getAbsolutePath())
		{this.file = file;
		}
		
		[global::com.ms.vjsharp.cor.JavaFlags(0x408005)]
		[global::com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override global::System.Object MemberwiseClone()
		{
			global::com.ms.vjsharp.lang.ObjectImpl.clone(this);
			global::System.Object res = base.MemberwiseClone() as global::com.renvonix.utils.AccessDeniedException;
			return res;
		}
	}
}

namespace com.renvonix.utils
{
	using com.fenvovio.jgl;
	
	
	public class AdapterSelector : SponsoredFactory
	{
		
		/// <summary>
		/// Outer map from source class to an inner HashMap of source to adapter. An inner map is
		/// created with the first adapter for its class, and the sponsor methods remove it as a
		/// whole.
		/// </summary>
		private HashMap adapterMaps;
		
		/// <summary>
		/// Maps each sponsor to an Array of source classes whose inner map was created while that
		/// sponsor was the last one; removeSponsor and clearAdaptersBySponsor walk it.
		/// </summary>
		private HashMap sponsoredClasses;
		
		/// <summary>
		/// Optional key predicate handed to each new inner map. Null means inner maps are built
		/// with their default constructor; the outer map never uses it.
		/// </summary>
		private BinaryPredicate comparator;
		
		public AdapterSelector() 
			: base()
		{this.adapterMaps = new HashMap();
			this.sponsoredClasses = new HashMap();
		}
		
		/// <summary>
		/// Inner maps created later are built with this predicate for their keys.
		/// </summary>
		public AdapterSelector(BinaryPredicate comparator) 
			: base()
		{this.adapterMaps = new HashMap();
			this.sponsoredClasses = new HashMap();
			this.comparator = comparator;
		}
		
		/// <summary>
		/// Maps each adapter in the container to its source through AdapterSourceGetter; an element
		/// that is not an IAdapter throws InvalidCastException.
		/// </summary>
		public static Container getAllSources(Container adapters)
		{
			
			return global::com.fenvovio.jgl.algorithms.Transforming.collect(adapters, new AdapterSourceGetter());
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void clearAdapters()
		{
			this.adapterMaps.clear();
		}
		
		/// <summary>
		/// Drops every per-class table recorded for the sponsor, and with it every adapter for
		/// those classes, whichever sponsor made them. The sponsor's record is kept, so a later
		/// removeSponsor walks the same classes again.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void clearAdaptersBySponsor(FactorySponsor sponsor)
		{
			Sequence pending = (Sequence) this.sponsoredClasses.get(sponsor);
			if (pending != null)
			{
				
				ForwardIterator i = pending.start();
				while (!i.atEnd())
				{
					this.adapterMaps.remove(i.nextElement());
				}
			}
		}
		
		/// <summary>
		/// Prints the adapter table for the target's class to standard output. Each key's hash is
		/// printed beside the target's hash, and where the two are equal the value line is fenced
		/// by separator lines. For example, with a target hash of 17 and a key hash of 17, the
		/// separators surround that key's value; an equal hash alone does not prove the key is the
		/// target.
		/// </summary>
		public virtual void debugDump(global::System.Object target)
		{
			global::java.lang.System.@out.println("AdapterSelection.debugDump ... for :" + ApplicationContext.getShortClassName(target));
			
			HashMap theseAdapters = (HashMap) this.adapterMaps.get(global::com.ms.vjsharp.lang.ObjectImpl.getClass(target));
			if (theseAdapters == null)
			{
				global::java.lang.System.@out.println("   No adapters for provided class");
			}
			else
			{
				
				// Strings are hashed with the Java string rule and other objects with the Java
				// object hash; each key is hashed the same way below so the numbers can be
				// compared.
				int code = (target is System.String)?(global::com.ms.vjsharp.lang.StringImpl.hashCode((string)target)):(global::com.ms.vjsharp.lang.ObjectImpl.hashCode(target));
				global::java.lang.System.@out.println("   target.hashCode () = " + code);
				
				// walk sets of candidates
				
				int classCount = 0;
				// classCount numbers the entries of this one inner map, not classes.
				HashMapIterator i = theseAdapters.begin();
				
				while (i.hasMoreElements())
				{
					Pair pair = (Pair)i.get();
					global::System.Object key = pair.first;
					global::System.Object val = pair.second;
					
					global::java.lang.System.@out.println("     key[" + classCount + "] = " + ApplicationContext.getShortClassNameAndHash(key));
					global::System.Object temp = key;
					int keyHashCode = (temp is System.String)?(global::com.ms.vjsharp.lang.StringImpl.hashCode((string)temp)):(global::com.ms.vjsharp.lang.ObjectImpl.hashCode(temp));
					global::java.lang.System.@out.println("        key.hashCode () = " + keyHashCode);
					if (code == keyHashCode)
					{
						global::java.lang.System.@out.println("   =======================================");
					}
					global::java.lang.System.@out.println("   value[" + classCount + "]  = " + ApplicationContext.getShortClassNameAndHash(val));
					if (code == keyHashCode)
					{
						global::java.lang.System.@out.println("   =======================================");
					}
					classCount++;
					i.advance();
				}
			}
		}
		
		/// <summary>
		/// Two lookups: the source's runtime class picks the inner map, then the source picks the
		/// adapter. A null source, an unseen class and an unseen source all give null. A subclass
		/// instance is looked up under its own class, not under its base class.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual com.renvonix.utils.IAdapter findAdapter(global::System.Object source)
		{
			
			HashMap adaptersForClass = source == null?null:((HashMap) this.adapterMaps.get(global::com.ms.vjsharp.lang.ObjectImpl.getClass(source)));
			return adaptersForClass == null?null:((IAdapter) adaptersForClass.get(source));
		}
		
		/// <summary>
		/// Returns the registered adapter, or makes one through newAdapter when there is none; a
		/// null from newAdapter becomes AdapterNotFoundException.
		/// </summary>
		public virtual com.renvonix.utils.IAdapter forceAdapter(global::System.Object source)
		{
			
			com.renvonix.utils.IAdapter adapter = this.findAdapter(source);
			if (adapter == null && (adapter = this.newAdapter(source)) == null)
			{
				throw new AdapterNotFoundException(this, source);
			}
			
			return adapter;
		}
		
		/// <summary>
		/// Lookup only; it never creates an adapter, and any miss, a null source included, throws
		/// AdapterNotFoundException.
		/// </summary>
		public virtual com.renvonix.utils.IAdapter getAdapter(global::System.Object source)
		{
			
			com.renvonix.utils.IAdapter adapter = this.findAdapter(source);
			if (adapter == null)
			{
				throw new AdapterNotFoundException(this, source);
			}
			
			return adapter;
		}
		
		/// <summary>
		/// Lists the sources registered under exactly this class; an unknown class yields an empty
		/// Array, not null.
		/// </summary>
		public virtual Container getSourcesForClass(global::java.lang.Class concreteClass)
		{
			
			Sequence container = new Array();
			
			HashMap adaptersForClass = (HashMap) this.adapterMaps.get(concreteClass);
			if (adaptersForClass != null)
			{
				
				global::java.util.Enumeration sources = adaptersForClass.keys();
				while (sources.hasMoreElements())
				{
					
					global::System.Object source = sources.nextElement();
					container.add(source);
				}
			}
			
			return container;
		}
		
		/// <summary>
		/// Flattens every inner map into one SList of adapters, in outer-map order and then
		/// inner-map order; sources are left out.
		/// </summary>
		public virtual Sequence getAllAdapters()
		{
			
			// walk the adapter maps ...
			
			Sequence result = new SList();
			
			ForwardIterator perClassAdaptersIterator = this.adapterMaps.start();
			while (perClassAdaptersIterator.hasMoreElements())
			{
				
				Pair perClassAdapters = (Pair) perClassAdaptersIterator.nextElement();
				HashMap adapters = (HashMap) perClassAdapters.second;
				
				// walk adapters ...
				
				ForwardIterator perClassIterator = adapters.start();
				while (perClassIterator.hasMoreElements())
				{
					// <src,adapter>
					
					Pair perClassEntry = (Pair) perClassIterator.nextElement();
					global::System.Object adapter = perClassEntry.second;
					
					// add the next adapter ...
					
					result.add(adapter);
				}
			}
			
			// return all adapters ...
			
			return result;
		}
		
		/// <summary>
		/// Maps each source to its adapter through getAdapter, so a single unregistered source
		/// throws AdapterNotFoundException and ends the whole collection.
		/// </summary>
		public virtual Container getAllAdapters(Container sources)
		{
			
			return global::com.fenvovio.jgl.algorithms.Transforming.collect(sources, new SourceAdapterGetter(this));
		}
		
		/// <summary>
		/// Only casts the base factory's product; registering it happens inside newInstance.
		/// </summary>
		public virtual com.renvonix.utils.IAdapter newAdapter(global::System.Object source)
		{
			return (com.renvonix.utils.IAdapter) this.newInstance(source);
		}
		
		/// <summary>
		/// Creates and registers an adapter for the argument. If one already exists,
		/// DuplicateAdapterException is thrown before the base factory runs, so nothing is built.
		/// The product is cast to IAdapter before addAdapter is called, so a product of another
		/// type throws InvalidCastException and is not stored.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public override global::System.Object newInstance(global::System.Object argument)
		{
			IAdapter adapter = this.findAdapter(argument);
			if (adapter != null)
			{
				throw new DuplicateAdapterException(this, argument);
			}
			
			global::System.Object res = base.newInstance(argument);
			this.addAdapter(argument, (com.renvonix.utils.IAdapter) res);
			return res;
		}
		
		/// <summary>
		/// Removes the entry only when the registered adapter is this very instance, compared by
		/// reference; an old adapter whose source now maps to a newer one leaves the newer one in
		/// place. The per-class map stays even when it becomes empty.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void removeAdapter(com.renvonix.utils.IAdapter adapter)
		{
			global::System.Object source = adapter.getSource();
			HashMap adaptersForClass = source == null?null:((HashMap) this.adapterMaps.get(global::com.ms.vjsharp.lang.ObjectImpl.getClass(source)));
			if (adaptersForClass != null)
			{
				IAdapter registeredAdapter = (com.renvonix.utils.IAdapter) adaptersForClass.get(source);
				if (registeredAdapter == adapter)
				{
					adaptersForClass.remove(source);
				}
			}
		}
		
		/// <summary>
		/// The base factory drops the sponsor first. Then the sponsor's record is forgotten and
		/// each per-class table it recorded is removed, along with every adapter in those tables.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public override void removeSponsor(FactorySponsor sponsor)
		{
			base.removeSponsor(sponsor);
			
			// get 'garbage' adapters registered by the sponsor
			
			Sequence pending = (Sequence) this.sponsoredClasses.get(sponsor);
			if (pending != null)
			{
				// disconnect from sponsor ...
				
				this.sponsoredClasses.remove(sponsor);
				
				// now eliminate 'garbage' adapters ...
				
				ForwardIterator sit = pending.start();
				while (!sit.atEnd())
				{
					this.adapterMaps.remove(sit.nextElement());
				}
			}
		}
		
		/// <summary>
		/// Called only from newInstance, whose lock covers both the map update and the sponsor
		/// bookkeeping.
		/// </summary>
		private void addAdapter(global::System.Object source, com.renvonix.utils.IAdapter adapter)
		{
			// add to adapters (key by source class and source instance hashCode ()
			
			global::java.lang.Class sourceClass = global::com.ms.vjsharp.lang.ObjectImpl.getClass(source);
			HashMap adaptersForClass = (HashMap) this.adapterMaps.get(sourceClass);
			if (adaptersForClass == null)
			{
				
				// Only creating a new per-class map is charged to a sponsor, namely whatever
				// getLastSponsor returns at that moment; adding to an existing map records
				// nothing. For example, if getLastSponsor gives A when the first string source is
				// added and B for a second one, both adapters sit in the map charged to A, and
				// removeSponsor(A) drops both.
				this.adapterMaps.add(sourceClass, adaptersForClass = this.comparator == null?new HashMap():new HashMap(this.comparator));
				
				// indicate that sponsor has added 'garbage' entries to us ...
				
				FactorySponsor sponsor = this.getLastSponsor();
				Sequence pending = (Sequence) this.sponsoredClasses.get(sponsor);
				if (pending == null)
				{
					this.sponsoredClasses.add(sponsor, pending = new Array());
				}
				pending.add(sourceClass);
			}
			
			adaptersForClass.add(source, adapter);
		}
		
		/// <summary>
		/// The base receives the source's ToString text, or the text null for a null source,
		/// together with false; the owning selector is kept in a private field.
		/// </summary>
		[global::com.ms.vjsharp.cor.InnerAttribute]
		[global::com.ms.vjsharp.cor.JavaFlags(0x21)]
		public class AdapterNotFoundException : com.renvonix.executive.locale.LRuntimeException
		{
			
			[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::com.ms.vjsharp.cor.JavaFlags(0x8002)]
			private AdapterSelector selector;
			
			public AdapterNotFoundException(AdapterSelector outer, global::System.Object source) 
				: base(source != null?source.ToString():"null", false)
			{this.selector = outer;
				if (outer == null)
				{
					global::com.ms.vjsharp.lang.ObjectImpl.getClass(outer);
				}
			}
			
			[global::com.ms.vjsharp.cor.JavaFlags(0x408005)]
			[global::com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override global::System.Object MemberwiseClone()
			{
				global::com.ms.vjsharp.lang.ObjectImpl.clone(this);
				global::System.Object res = base.MemberwiseClone() as global::com.renvonix.utils.AdapterSelector.AdapterNotFoundException;
				return res;
			}
		}
		
		/// <summary>
		/// Thrown by newInstance when the source already has an adapter. Its base arguments are
		/// built the same way as in AdapterNotFoundException.
		/// </summary>
		[global::com.ms.vjsharp.cor.InnerAttribute]
		[global::com.ms.vjsharp.cor.JavaFlags(0x21)]
		public class DuplicateAdapterException : com.renvonix.executive.locale.LRuntimeException
        {
			
			[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::com.ms.vjsharp.cor.JavaFlags(0x8002)]
			private AdapterSelector selector;
			
			public DuplicateAdapterException(AdapterSelector outer, global::System.Object source) 
				: base(source != null?source.ToString():"null", false)
			{this.selector = outer;
				if (outer == null)
				{
					global::com.ms.vjsharp.lang.ObjectImpl.getClass(outer);
				}
			}
			
			[global::com.ms.vjsharp.cor.JavaFlags(0x408005)]
			[global::com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override global::System.Object MemberwiseClone()
			{
				global::com.ms.vjsharp.lang.ObjectImpl.clone(this);
				global::System.Object res = base.MemberwiseClone() as global::com.renvonix.utils.AdapterSelector.DuplicateAdapterException;
				return res;
			}
		}
		
		/// <summary>
		/// Function object for collect that returns the adapter's source; an element that is not an
		/// IAdapter throws InvalidCastException.
		/// </summary>
		[global::com.ms.vjsharp.cor.InnerAttribute]
		[global::com.ms.vjsharp.cor.JavaFlags(0x20)]
		[global::com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class AdapterSourceGetter : UnaryFunction
		{
			
			public virtual global::System.Object execute(global::System.Object adapter)
			{
				 
				global::System.Object res = ((com.renvonix.utils.IAdapter) adapter).getSource();
				return res;
			}
			
			public AdapterSourceGetter() 
				: base()
			{}
			
			[global::com.ms.vjsharp.cor.JavaFlags(0x408005)]
			[global::com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			new public virtual global::System.Object MemberwiseClone()
			{
				global::com.ms.vjsharp.lang.ObjectImpl.clone(this);
				global::System.Object res = base.MemberwiseClone() as global::com.renvonix.utils.AdapterSelector.AdapterSourceGetter;
				return res;
			}
			
			[global::com.ms.vjsharp.cor.JavaFlags(0x408001)]
			public override global::System.String ToString()
			{
				global::System.String res = global::com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				return res;
			}
		}
		
		/// <summary>
		/// Function object that looks each source up through the owning selector's getAdapter, so a
		/// miss throws instead of yielding null.
		/// </summary>
		[global::com.ms.vjsharp.cor.InnerAttribute]
		[global::com.ms.vjsharp.cor.JavaFlags(0x20)]
		[global::com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class SourceAdapterGetter : UnaryFunction
		{
			
			[global::com.ms.vjsharp.cor.JavaFlags(0x8002)]
			[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
			private AdapterSelector selector;
			
			public virtual global::System.Object execute(global::System.Object source)
			{
				 
				global::System.Object res = this.selector.getAdapter(source);
				return res;
			}
			
			public SourceAdapterGetter(AdapterSelector outer) 
				: base()
			{this.selector = outer;
				if (outer == null)
				{
					global::com.ms.vjsharp.lang.ObjectImpl.getClass(outer);
				}
			}
			
			[global::com.ms.vjsharp.cor.JavaFlags(0x408005)]
			[global::com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			new public virtual global::System.Object MemberwiseClone()
			{
				global::com.ms.vjsharp.lang.ObjectImpl.clone(this);
				global::System.Object res = base.MemberwiseClone() as global::com.renvonix.utils.AdapterSelector.SourceAdapterGetter;
				return res;
			}
			
			[global::com.ms.vjsharp.cor.JavaFlags(0x408001)]
			public override global::System.String ToString()
			{
				global::System.String res = global::com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				return res;
			}
		}
	}
}

namespace com.renvonix.utils
{
	using com.fenvovio.jgl;
	
	
    /// <summary>
    /// Serializable, but the observer list is not serialized; both deserialization hooks install an
    /// empty list, so a restored Alerter starts with no observers.
    /// </summary>
    [Serializable()]
	public class Alerter : Notable
	{
		
		/// <summary>
		/// Each element is a WeakReference to an Observer, so registration alone does not keep an
		/// observer alive; collected ones are removed as forEach passes them.
		/// </summary>
		[global::System.NonSerialized][global::com.ms.vjsharp.cor.JavaFlags(130)]
		private com.fenvovio.jgl.DList observers;
		
		public Alerter() 
			: base()
		{this.observers = new com.fenvovio.jgl.DList();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public override void addObserver(global::java.util.Observer observer)
		{
            // The duplicate check uses Equals against each live observer; a match returns that
            // observer's weak reference, and nothing is added.
            global::com.ms.vm.WeakReference registered = this.forEach(new RegisteredObserverFinder(this, observer), null);
			if (registered == null)
			{
				this.observers.add(new global::com.ms.vm.WeakReference(observer));
			}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public override int countObservers()
		{
			 
			// The purger returns null for every live observer, so forEach visits the whole list
			// and removes each collected referent before the size is taken. An observer collected
			// after this pass still counts until the next walk.
			this.forEach(new DecayedObserverPurger(this), null);
			return this.observers.size();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public override void deleteObserver(global::java.util.Observer observer)
		{
			// forEach stops at the first live observer equal to the argument and returns its weak
			// reference, which is then removed from the list.
			com.ms.vm.WeakReference registered = this.forEach(new ObserverToDeleteFinder(this, observer), null);
			if (registered != null)
			{
				this.observers.remove(registered);
			}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public override void deleteObservers()
		{
			this.observers.clear();
		}
		
		public override void notifyObservers()
		{
			this.notifyObservers(null);
		}
		
		/// <summary>
		/// Nothing is sent unless hasChanged is true. The change flag is cleared only after every
		/// live observer's update has returned, so an exception from update leaves it set. All
		/// updates run while this object's lock is held.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public override void notifyObservers(global::System.Object argument)
		{
			if (hasChanged())
			{
				this.forEach(new ObserverNotifier(this), argument);
				clearChanged();
			}
		}
		
		/// <summary>
		/// Replaces the list after the base hook has run, since the field is not carried through
		/// serialization.
		/// </summary>
		[global::com.ms.vjsharp.cor.JavaFlags(0x4)]
        public override void onDeserializingChild()
		{
			base.onDeserializingChild();
			observers = new com.fenvovio.jgl.DList();
		}
		
		/// <summary>
		/// Hook for ObjectInputStream; it reads the default fields, then installs an empty list.
		/// </summary>
		[global::com.ms.vjsharp.cor.JavaThrownExceptions("2;java/lang/ClassNotFoundException;java/io/IOException;")]
		private void readObject(global::java.io.ObjectInputStream stream)
		{
			stream.defaultReadObject();
			observers = new com.fenvovio.jgl.DList();
		}
		
		/// <summary>
		/// Walks the list once, calling function with each live observer and argument. It returns
		/// the weak reference of the first observer for which function gives non-null, or null if
		/// none does, and removes collected referents on the way.
		/// </summary>
		private com.ms.vm.WeakReference forEach(BinaryFunction function, global::System.Object argument)
		{
			
			ForwardIterator it = this.observers.start();
			while (!it.atEnd())
			{
				global::com.ms.vm.WeakReference observerWR = (global::com.ms.vm.WeakReference) it.get(0);
				// Advancing before the current element may be removed keeps the iterator off the
				// node that remove takes out.
				it.advance();
				
				global::java.util.Observer observerObject = (global::java.util.Observer) observerWR.getReferent();
				if (observerObject == null)
				{
					// decay weak reference ...
					this.observers.remove(observerWR);
				}
				else
				{
					global::System.Object result = function.execute(observerObject, argument);
					if (result != null)
					{
						return observerWR;
					}
				}
			}
			return null;
		}
		
		/// <summary>
		/// Returns the observer itself when it Equals the wanted one, else null, which makes
		/// forEach stop at the first match.
		/// </summary>
		[global::com.ms.vjsharp.cor.JavaFlags(0x20)]
		[global::com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
        [global::com.ms.vjsharp.cor.InnerAttribute]
		public class RegisteredObserverFinder : global::com.fenvovio.jgl.BinaryFunction
		{
			
			[global::com.ms.vjsharp.cor.JavaFlags(0x8002)]
			[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
			private Alerter alerter;
			
			[global::com.ms.vjsharp.cor.JavaFlags(0x0010)]
			public readonly global::java.util.Observer observer;
			
			public virtual global::System.Object execute(global::System.Object observerObject, global::System.Object argument)
			{
				 
				global::System.Object res = !observerObject.Equals(this.observer)? null : observerObject;
				return res;
			}
			
			public RegisteredObserverFinder(Alerter outer, global::java.util.Observer observer) 
				: base()
			{this.alerter = outer;
				if (outer == null)
				{
					global::com.ms.vjsharp.lang.ObjectImpl.getClass(outer);
				}
				this.observer = observer;
			}
			
			[global::com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[global::com.ms.vjsharp.cor.JavaFlags(0x408005)]
			new public virtual global::System.Object MemberwiseClone()
			{
				global::com.ms.vjsharp.lang.ObjectImpl.clone(this);
				global::System.Object res = base.MemberwiseClone() as global::com.renvonix.utils.Alerter.RegisteredObserverFinder;
				return res;
			}
			
			[global::com.ms.vjsharp.cor.JavaFlags(0x408001)]
			public override global::System.String ToString()
			{
				global::System.String res = global::com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				return res;
			}
		}
		
		/// <summary>
		/// Returns null in every case, so forEach never stops early; it is used only to make
		/// forEach walk the whole list.
		/// </summary>
		[global::com.ms.vjsharp.cor.JavaFlags(0x20)]
        [global::com.ms.vjsharp.cor.InnerAttribute]
		[global::com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
		public class DecayedObserverPurger : global::com.fenvovio.jgl.BinaryFunction
		{
			
			[global::com.ms.vjsharp.cor.JavaFlags(0x8002)]
			[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
			private Alerter alerter;
			
			public virtual global::System.Object execute(global::System.Object observerObject, global::System.Object argument)
			{
				 
				global::System.Object res = null;
				return res;
			}
			
			public DecayedObserverPurger(Alerter outer) 
				: base()
			{this.alerter = outer;
				if (outer == null)
				{
					global::com.ms.vjsharp.lang.ObjectImpl.getClass(outer);
				}
			}
			
			[global::com.ms.vjsharp.cor.JavaFlags(0x408005)]
			[global::com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			new public virtual global::System.Object MemberwiseClone()
			{
				global::com.ms.vjsharp.lang.ObjectImpl.clone(this);
				global::System.Object res = base.MemberwiseClone() as global::com.renvonix.utils.Alerter.DecayedObserverPurger;
				return res;
			}
			
			[global::com.ms.vjsharp.cor.JavaFlags(0x408001)]
			public override global::System.String ToString()
			{
				global::System.String res = global::com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				return res;
			}
		}
		
		/// <summary>
		/// Uses the same match rule as RegisteredObserverFinder. The returned observer only signals
		/// the match; deleteObserver removes the weak reference that forEach hands back.
		/// </summary>
		[global::com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
		[global::com.ms.vjsharp.cor.JavaFlags(0x20)]
		[global::com.ms.vjsharp.cor.InnerAttribute]
		public class ObserverToDeleteFinder : BinaryFunction
		{
			
			[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::com.ms.vjsharp.cor.JavaFlags(0x8002)]
			private Alerter alerter;
			
			[global::com.ms.vjsharp.cor.JavaFlags(0x0010)]
			public readonly global::java.util.Observer observer;
			
			public virtual global::System.Object execute(global::System.Object observerObject, global::System.Object argument)
			{
				 
				global::System.Object res;
				if (!observerObject.Equals(this.observer))
				{
					res = null;
				}
				else
				{
					res = observerObject;
				}
				return res;
			}
			
			public ObserverToDeleteFinder(Alerter outer, global::java.util.Observer observer) 
				: base()
			{this.alerter = outer;
				if (outer == null)
				{
					global::com.ms.vjsharp.lang.ObjectImpl.getClass(outer);
				}
				this.observer = observer;
			}
			
			[global::com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[global::com.ms.vjsharp.cor.JavaFlags(0x408005)]
			new public virtual global::System.Object MemberwiseClone()
			{
				global::com.ms.vjsharp.lang.ObjectImpl.clone(this);
				global::System.Object res = base.MemberwiseClone() as global::com.renvonix.utils.Alerter.ObserverToDeleteFinder;
				return res;
			}
			
			[global::com.ms.vjsharp.cor.JavaFlags(0x408001)]
			public override global::System.String ToString()
			{
				global::System.String res = global::com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				return res;
			}
		}
		
		/// <summary>
		/// Calls update with the owning Alerter as the observable and returns null, so forEach goes
		/// on to every live observer.
		/// </summary>
		[global::com.ms.vjsharp.cor.JavaFlags(0x20)]
        [global::com.ms.vjsharp.cor.InnerAttribute]
		[global::com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
		public class ObserverNotifier : global::com.fenvovio.jgl.BinaryFunction
		{
			
			[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::com.ms.vjsharp.cor.JavaFlags(0x8002)]
			private Alerter alerter;
			
			public virtual global::System.Object execute(global::System.Object observerObject, global::System.Object argument)
			{
				 
				global::java.util.Observer observer = (global::java.util.Observer) observerObject;
				observer.update(this.alerter, argument);
				global::System.Object res = null;
				return res;
			}
			
			public ObserverNotifier(Alerter outer) 
				: base()
			{this.alerter = outer;
				if (outer == null)
				{
					global::com.ms.vjsharp.lang.ObjectImpl.getClass(outer);
				}
			}
			
			[global::com.ms.vjsharp.cor.JavaFlags(0x408005)]
			[global::com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			new public virtual global::System.Object MemberwiseClone()
			{
				global::com.ms.vjsharp.lang.ObjectImpl.clone(this);
				global::System.Object res = base.MemberwiseClone() as global::com.renvonix.utils.Alerter.ObserverNotifier;
				return res;
			}
			
			[global::com.ms.vjsharp.cor.JavaFlags(0x408001)]
			public override global::System.String ToString()
			{
				global::System.String res = global::com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				return res;
			}
		}
	}
}
