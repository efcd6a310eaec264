using System.ComponentModel;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using java.lang;
using java.util;

using Container = com.fenvovio.jgl.Container;
namespace com.renvonix.design.client
{
	/// <summary>
	/// Collects the blank and plug parts the user selects and turns them into a mold-cavity
	/// operation.
	/// </summary>
	public class MoldCavityMediator:DesignStateMediator
	{
		private Sequence blanks;
		private Sequence plugs;
		private SelectionObserver selectionObserver;
		
		public static readonly InterestArea SELECT_PLUGS = new InterestArea(2, "Selecting: Plugs for processes");//$NON-NLS-1$
		public static readonly InterestArea SELECT_BLANKS = new InterestArea(1, "Selecting: Blanks For Processes");//$NON-NLS-1$
		[JavaFlags(0x0)]
		public MoldCavityMediator(DesignContext context):base(context, java.lang.Class.FromType(typeof(IMoldCavityOperation)))
		{
			this.blanks = new Array();
			this.plugs = new Array();
			this.selectionObserver = new MoldCavityMediator_selectionObserver(this);
		}
		
		public override bool canCommit()
		{
			// Both lists must be non-empty before the operation can be committed.
			if (this.isSelectionValid())
			{
				return true;
			}
			else
			{
				return false;
			}			 
		}

		public virtual Sequence getSelectedBlanks()
		{
			return blanks;
		}

		public virtual Sequence getSelectedPlugs()
		{
			return plugs;
		}

		public virtual bool isSelectionValid()
		{
			int v;
			if ((blanks.size()) > 0 && (plugs.size()) > 0)
			{
				v = 1;
			}
			else
			{
				v = 0;
			}
			return v!=0;
		}
		
		[JavaFlags(0x4)]
		public override ITopologyOperation newOperation()
		{
			Sequence blanksOfInclusions;
			blanksOfInclusions = new Array();
			ForwardIterator it;
			it = ((Container) this.blanks).start();
			while (!(((InputIterator) it).atEnd()))
			{
				InclusionInstance inc;
				inc = ((PartInstance)it.get()).getOwner();
                blanksOfInclusions.add(inc.getInclusion());
				it.advance();
			}
			Sequence plugsOfInclusions;
			plugsOfInclusions = new Array();
			ForwardIterator it2;
			it2 = ((Container) this.plugs).start();
			while (!(((InputIterator) it2).atEnd()))
			{
				InclusionInstance inc;
				inc = ((PartInstance)it2.get()).getOwner();
                plugsOfInclusions.add(inc.getInclusion());
				it2.advance();
			}
			return getFactory().newMoldCavityOperation(blanksOfInclusions, plugsOfInclusions);
		}

		[JavaFlags(0x4)]
		public override void  onActivate()
		{
			base.onActivate();
			this.getContext().addCurrentSelectionObserver(this.selectionObserver);
		}
		
		[JavaFlags(0x4)]
		public override void  onDeactivate()
		{
			// The observer is detached before the lists are cleared, so no late selection update
			// can refill them after deactivation.
			this.getContext().removeCurrentSelectionObserver(this.selectionObserver);
			((Container) this.blanks).clear();
			((Container) this.plugs).clear();
			base.onDeactivate();
		}
		
		[JavaFlags(0x4)]
		public override void  updateCurrentOperation()
		{
			//Nothing to be done
		}
		
		[JavaFlags(0x20), Inner]
		public class MoldCavityMediator_selectionObserver:SelectionObserver
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8002)]
			private MoldCavityMediator mediator;
			
			public override void  updateSelectionObserver(com.renvonix.utils.Selection selection, System.Object argument)
			{
				// Removals are handled before additions, so a part removed and re-added in the
				// same update ends up selected.
				java.util.Enumeration e1 = selection.getRemovedElements().elements();
				while (e1.hasMoreElements())
				{
					System.Object o = e1.nextElement();
					if (o is PartInstance)
					{
						if (this.mediator.getCurrentInterestArea() == MoldCavityMediator.SELECT_BLANKS)
						{
							this.mediator.blanks.remove(o);
						}
						else
						{
							this.mediator.plugs.remove(o);
						}
					}
				}
				java.util.Enumeration e2 = selection.getAddedElements().elements();
				while (e2.hasMoreElements())
				{
					System.Object o = e2.nextElement();
					if (o is PartInstance)
					{
						if (this.mediator.getCurrentInterestArea() == MoldCavityMediator.SELECT_BLANKS)
						{
							// A part is kept in at most one list, so selecting it as a blank takes
							// it out of the plugs.
							if (this.mediator.plugs.contains(o))
							{
								this.mediator.plugs.remove(o);
							}
							// The contains check keeps a list from holding the same part twice.
							if (!this.mediator.blanks.contains(o))
							{
								((Container) this.mediator.blanks).add(o);
							}
						}
						else
						{
							// Selecting a part as a plug likewise takes it out of the blanks.
							if (this.mediator.blanks.contains(o))
							{
								this.mediator.blanks.remove(o);
							}
							if (!this.mediator.plugs.contains(o))
							{
								((Container) this.mediator.plugs).add(o);
							}
						}
					}
				}
				((com.renvonix.utils.Notable) this.mediator).noteChanges();
			}
			
			public MoldCavityMediator_selectionObserver(MoldCavityMediator enclosingInstance)
			{
				this.mediator = enclosingInstance;
				if (enclosingInstance == null)
				{
					ObjectImpl.getClass(enclosingInstance);
				}
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408005)]
			public override System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[JavaFlags(0x408001)]
			public override System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
	}
}
