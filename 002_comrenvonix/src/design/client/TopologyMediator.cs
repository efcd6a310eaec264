/*
 * Base for mediators that collect topology from the context's current selection. A
 * StandardRebroadcaster built with the TopologyInstance class is added as a selection observer on
 * activation, then removed and emptied on deactivation; its rebroadcast selection serves as this
 * mediator's selection. canCommit requires at least one element in it. getAssumedTopology maps the
 * selected instances to their topology objects. getTopologyInstances works the other way, looking
 * up instances in the current part, and selectTargetTopology sends that result back to the
 * context.
 */
using System;
using com.ms.lang;
using com.ms.vjsharp.cor;

namespace com.renvonix.design.client
{
	
	public abstract class TopologyMediator : DesignStateMediator
	{
		private com.renvonix.utils.SelectionRebroadcaster rebroadcaster;
		
		public TopologyMediator(DesignContext context, java.lang.Class validClass):base(context, validClass)
		{
			// Created once here and reused across every activation.
			this.rebroadcaster = new com.renvonix.utils.StandardRebroadcaster(this, java.lang.Class.FromType(typeof(TopologyInstance)));
		}
		
		public override bool canCommit()
		{
			return this.isTopologyValid();
		}
		
		public virtual com.fenvovio.jgl.Sequence getTopologyObjects()
		{
			 return this.getRebroadcaster().getRebroadcastSelection().getSelectedElements();
		}
		
		public virtual bool isTopologyValid()
		{
			int _test;
			// A count below 1 gives false; one or more gives true.
			if (this.getRebroadcaster().getRebroadcastSelection().countSelectedElements() < 1)
				_test = 0;
			else
				_test = 1;
			return _test != 0;
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]  
		public virtual com.renvonix.utils.Selection getSelection()
		{
			 return this.getRebroadcaster().getRebroadcastSelection();
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]  
		public virtual com.fenvovio.jgl.Container getTopologyInstances(com.fenvovio.jgl.Container topology)
		{
			 com.fenvovio.jgl.Sequence designInstances = new com.fenvovio.jgl.Array();
			DesignInstance design = this.getContext().getCurrentDesign();
			// For a design that is not a part, the returned Array is empty. In a part, each
			// topology object adds whatever findTopologyInstance returns for it.
			if (design.isPart())
			{
				PartInstance part = (PartInstance) design;
				for (com.fenvovio.jgl.ForwardIterator i = topology.start(); !i.atEnd(); i.advance())
				{
					designInstances.add(part.findTopologyInstance((com.renvonix.topology.ITopologyObject) i.get()));
				}
			}
			
			 return designInstances;
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]  
		public override void  onActivate()
		{
			base.onActivate();
			DesignContext context = this.getContext();
			context.addCurrentSelectionObserver(this.getRebroadcaster());
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]  
		public override void  onDeactivate()
		{
			DesignContext context = this.getContext();
			context.removeCurrentSelectionObserver(this.getRebroadcaster());
			(this.getRebroadcaster().getRebroadcastSelection()).clear();
			base.onDeactivate();
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]  
		public virtual void  selectTargetTopology(com.fenvovio.jgl.Container targets)
		{
			this.getContext().selectAll(this.getTopologyInstances(targets), true);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)] 
		public virtual com.fenvovio.jgl.Sequence getAssumedTopology()
		{
			 com.fenvovio.jgl.Sequence assumedTopology = new com.fenvovio.jgl.Array();
			for (com.fenvovio.jgl.ForwardIterator i = this.getRebroadcaster().getRebroadcastSelection().getSelectedElements().start(); !i.atEnd(); i.advance())
			{
				// Each selected element is cast to TopologyInstance, so an element of another type
				// throws a cast exception.
				assumedTopology.add(((TopologyInstance) i.get()).getTopology());
			}
			
			 return assumedTopology;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)] 
		public virtual com.renvonix.utils.SelectionRebroadcaster getRebroadcaster()
		{
			 return this.rebroadcaster;
		}
	}
}
