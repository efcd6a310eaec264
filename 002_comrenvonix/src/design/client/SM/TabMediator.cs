/*
 * Mediates creating and editing a sheet-metal tab operation from a sketch, keeping a reversed flag
 * that is passed to the factory.
 */
using java.@lang;
using com.renvonix.design;
using com.renvonix.design.SM;
using com.renvonix.parametrics;
using com.renvonix.topology;
using com.ms.vjsharp.cor;
namespace com.renvonix.design.client.SM
{
	public class TabMediator : SketchOperationMediator
	{
		private bool reversed;

		public TabMediator(DesignContext context):base(context, java.lang.Class.FromType(typeof(ITabOperation)))
		{
			this.reversed = false;
		}

		public virtual bool isReversed()
		{
			bool reversedValue;
			reversedValue = this.reversed;
			return reversedValue;
		}

		public virtual void setReversed(bool isReversed)
		{
			this.reversed = isReversed;
			this.noteChanges();
		}

		[JavaFlags(4)]
		public override ITopologyOperation newOperation()
		{
			IDesignSketch sketch;
			sketch = this.getSketch();
			ITopologyOperation newOperation;
			newOperation = this.getContext().getSheetMetalOperationFactory().newTabOperation(sketch, this.isReversed());
			ITopologyOperation result;
			result = newOperation;
			return result;
		}

		/// <summary>
		/// Loads state from the tab being edited: its operator, its sketch (which is also selected
		/// in the context) and its reversed flag.
		/// </summary>
		[JavaFlags(4)]
		public override void  updateCurrentOperation()
		{
			ITabOperation tab;
			tab = (ITabOperation)this.getCurrentOperation();
			this.setOperator(tab.getOperator());
			IDesignSketch sketch;
			sketch = tab.getSketch();
			this.getContext().select(sketch);
			this.reversed = tab.getReversed();
		}

		/// <summary>
		/// While creating a tab, picking a sketch resets the reversed flag. It becomes true only
		/// when the sketch's plane producer is a topology object and the root session is the
		/// engineering session, and false otherwise. When editing, the flag is left alone.
		/// </summary>
		[JavaFlags(4)]
		public override IDesignSketch getPossibleSketch(object candidate)
		{
			IDesignSketch sketch;
			sketch = base.getPossibleSketch(candidate);
			if (this.getCurrentOperation() == null)
			{
				if (sketch != null && (sketch.getPlaneProducer() is ITopologyObject) && (this.getContext().getRootSession() == this.getContext().getEngineeringSession()))
				{
					this.reversed = true;
				}
				else
				{
					this.reversed = false;
				}
			}
			IDesignSketch result;
			result = sketch;
			return result;
		}
	}
}
