/*
 * Collects and holds constraint data for a relations display, driven by the context's primitive
 * selection. The constructor registers a nested observer, and each selection change stores the
 * selected primitives in selectedGeometries before calling noteChanges. setTotalConstraints reads
 * every constraint from the session, while setMatchedConstraints gathers, once each, the
 * constraints found for the stored selected figures. The integer settings are only stored and
 * returned, and committing does nothing.
 */
namespace com.renvonix.engineering.client
{
	using System;
	
	/// <summary> This Mediator displays information about relations. It is assumed that
	///           the BlockDefinition supports BlockGeometries.
	///           
	/// </summary>
	/// <version>  1.0
	/// </version>
	public class BlockRelationsDisplayMediator:BlockIntersectionMediator
	{
		/// <summary>
		/// These two values are the expected arguments of setEnumerationCriteria, though the shown
		/// code only stores and returns that setting and never compares it against them.
		/// </summary>
		public const int ENUMERATE_ALL = 0;
		public const int ENUMERATE_SELECTED = 1;
		
		private int type;
		private int status;
		private int enumerationCriteria;
		/// <summary>
		/// These stay null until their setter runs, so getNumberOfTotalConstraints needs
		/// setTotalConstraints to have been called first.
		/// </summary>
		private com.fenvovio.jgl.Sequence totalGeometries;
		private com.fenvovio.jgl.Sequence totalConstraints;
		private com.fenvovio.jgl.Sequence matchedConstraints;
		/// <summary>
		/// Only PrimitiveSelectionObserver writes this field, so setMatchedConstraints depends on
		/// at least one selection update having happened.
		/// </summary>
		private com.fenvovio.jgl.Sequence selectedGeometries;
		
		/// <summary> Creates the mediator and starts observing the primitive
		///           selection of the context.
		///   
		/// </summary>
		/// <param name="context">the BlockDefinitionContext governing the definition
		/// being edited
		/// 
		/// </param>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public BlockRelationsDisplayMediator(BlockDefinitionContext context):base(context)
		{
			// The observer keeps a reference back to this mediator, so every later selection
			// change refreshes selectedGeometries on this instance.
			context.getPrimitiveSelection().addObserver(new PrimitiveSelectionObserver(this));
		}
		
		/// <summary>
		/// Returns the stored field itself, which is null before setTotalConstraints runs.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getTotalConstriants()
		{
			com.fenvovio.jgl.Sequence temp_java_util_Enumeration;
			temp_java_util_Enumeration = totalConstraints;
			return temp_java_util_Enumeration;
		}
		
		public virtual com.fenvovio.jgl.Sequence getMatchedConstraints()
		{
			com.fenvovio.jgl.Sequence temp_java_util_Enumeration;
			temp_java_util_Enumeration = matchedConstraints;
			return temp_java_util_Enumeration;
		}
		
		public virtual int getEnumerationCriteria()
		{
			int temp_int;
			temp_int = this.enumerationCriteria;
			return temp_int;
		}
		
		public virtual int getNumberOfTotalConstraints()
		{
			int temp_int;
			temp_int = totalConstraints.size();
			return temp_int;
		}
		
		public virtual int getStatus()
		{
			int temp_int;
			temp_int = this.status;
			return temp_int;
		}
		
		public virtual int getType()
		{
			int temp_int;
			temp_int = this.type;
			return temp_int;
		}
		
		public virtual void  setTotalConstraints()
		{
			// The session is asked again on every call, so calling it again replaces the stored
			// sequence with the current result.
			com.fenvovio.jgl.Sequence totals = getContext().getSession().getConstraints();
			totalConstraints = totals;
		}
		
		public virtual void  setMatchedConstraints()
		{
			// For example, if figure A has constraints c1 and c2 and figure B has c2 and c3, the
			// list ends as c1, c2, c3, in the order first seen.
			com.fenvovio.jgl.DList uniqueCons = new com.fenvovio.jgl.DList();
			for (com.fenvovio.jgl.ForwardIterator iter01 = selectedGeometries.start(); !iter01.atEnd(); iter01.advance())
			{
				com.renvonix.constraint.IReferenceFigureUV figure = (com.renvonix.constraint.IReferenceFigureUV)iter01.get();
				com.fenvovio.jgl.Sequence constraints = getContext().getSession().findConstraints(figure);
				// A figure for which the session returns null contributes nothing and is skipped.
				if (constraints == null)
					continue;
				for (com.fenvovio.jgl.ForwardIterator iter02 = constraints.start(); !iter02.atEnd(); iter02.advance())
				{
					com.renvonix.constraint.IConstraintUV cons = (com.renvonix.constraint.IConstraintUV)iter02.get();
					// The count() check scans the list on each constraint, which keeps one entry
					// per constraint even when several figures share it.
					if (uniqueCons.count(cons) == 0)
						uniqueCons.add(cons);
				}
			}
			// unique() only removes adjacent duplicates and the list is not sorted; a constraint
			// already present is not added again above, so shared constraints appear once.
			uniqueCons.unique();
			// A clone of the local list becomes the published result.
			matchedConstraints = (com.fenvovio.jgl.Sequence) uniqueCons.MemberwiseClone();
		}
		
		public virtual void  setType(int type)
		{
			this.type = type;
		}
		
		public virtual void  setStatus(int status)
		{
			this.status = status;
		}
		
		public virtual void  setEnumerationCriteria(int criteria)
		{
			enumerationCriteria = criteria;
		}
		
		/// <summary>  This mediator doesn't have any pending change to commit.
		///   
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public sealed override void  commitPendingChanges()
		{
		}
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class PrimitiveSelectionObserver:com.renvonix.utils.SelectionObserver
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private BlockRelationsDisplayMediator mediator;
			
			/// <summary> Records the currently selected primitives and notes the
			///           change in the mediator.
			///   
			/// </summary>
			public override void  updateSelectionObserver(com.renvonix.utils.Selection selection, System.Object argument)
			{
				// The selection is stored before noteChanges so that any reaction to the
				// notification sees the new selected primitives.
				mediator.selectedGeometries = mediator.getSelectedPrimitives();
				mediator.noteChanges(selection);
			}
			

			public PrimitiveSelectionObserver(BlockRelationsDisplayMediator mediator)
			{
				this.mediator = mediator;
				if (mediator == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(mediator);
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public override System.Object MemberwiseClone()
			{
				System.Object temp_java_lang_object;
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				temp_java_lang_object = base.MemberwiseClone();
				return temp_java_lang_object;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				System.String temp_java_lang_String;
				temp_java_lang_String = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				return temp_java_lang_String;
			}
		}
	}
}
