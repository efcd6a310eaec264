/*
 * Collects the decorator primitives that register with it when they are constructed.
 * getDecoratorPrimitives returns the live sequence, so callers see later additions and can change
 * the list.
 */
using com.fenvovio.jgl;
using Enumeration = java.util.Enumeration;

namespace com.renvonix.engineering.server
{
	public class DecoratorPrimitiveHolder : IDecoratorPrimitiveHolder
	{
		private Sequence decoratorPrimitives;

		public DecoratorPrimitiveHolder()
		{
			decoratorPrimitives = new Array();
		}

		public virtual void addDecoratorPrimitive(DecoratorPrimitive decoratorPrimitive)
		{
			decoratorPrimitives.add(decoratorPrimitive);
		}

		public virtual Sequence getDecoratorPrimitives()
		{
			return this.decoratorPrimitives;
		}
	}
}
