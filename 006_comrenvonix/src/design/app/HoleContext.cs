/*
 * A sketch context for hole editing. When pushed, it clears the design selection if the only
 * selected element is a sketch, and then runs the base push. On first use it registers selection
 * connectors for design states and for planes. Routing a plane through its connector both records
 * the selection and makes that plane the design context's current plane. Committing does nothing
 * beyond popping this context.
 */
namespace com.renvonix.design.app
{
	using DesignMediator = com.renvonix.design.client.DesignMediator;
	
	using FaceInstance = com.renvonix.design.client.FaceInstance;
	using PlaneInstance = com.renvonix.design.client.PlaneInstance;
	using SketchContext = com.renvonix.design.client.SketchContext;
	using TopologyInstance = com.renvonix.design.client.TopologyInstance;
	using EngineeringContext = com.renvonix.engineering.client.EngineeringContext;
	using IRouteConnector = com.renvonix.utils.IRouteConnector;
	using Selection = com.renvonix.utils.Selection;
	using SelectionConnector = com.renvonix.utils.SelectionConnector;
	
	public class HoleContext : SketchContext
	{
		
		public HoleContext(com.renvonix.design.client.DesignContext context, bool queryEdit) : base(context, queryEdit)
		{
		}
		
		override public void  onFirstTime()
		{
			base.onFirstTime();
            this.registerSelectionConnector(java.lang.Class.FromType(typeof(IDesignState)), new SelectionConnector(this.getCurrentSelection(), false));
            // The plane connector is given this context so that a routed plane selection can also
            // update the design context's current plane.
            this.registerSelectionConnector(java.lang.Class.FromType(typeof(PlaneInstance)), new PlaneSelectionConnector(this, this.getCurrentSelection(), false));
		}
		
		public override void  commit()
		{
            // No base commit is called here; the context is only popped.
            this.popContext();
		}
		
		override public void  onPushContext()
		{
			com.renvonix.design.client.DesignContext context = getDesignContext();
			// Only a single selected element is checked; selections of two or more elements are
			// left as they are.
			if (context.countCurrentSelectedElements() == 1)
			{
				System.Object selectedObject = context.getCurrentFirstSelectedElement();
				// can't reference sketches...
				if (selectedObject is IDesignSketch)
				{
                    context.clearSelection();
				}
			}
			// The base push runs after the selection has been pruned, so it never sees a lone
			// selected sketch.
			base.onPushContext();
		}
		
		public class PlaneSelectionConnector:SelectionConnector
		{
			private HoleContext owner;
			override public void  routeSelect(Selection selection, System.Object instance, bool clearFirst)
			{
				base.routeSelect(selection, instance, clearFirst);
				// The cast relies on this connector being registered only for PlaneInstance in
				// onFirstTime.
				owner.getDesignContext().setCurrentPlane((PlaneInstance) instance);
			}
			public PlaneSelectionConnector(HoleContext owner, Selection selection, bool option) : base(selection, option)
			{
				this.owner = owner;
			}
		}
	}
}
