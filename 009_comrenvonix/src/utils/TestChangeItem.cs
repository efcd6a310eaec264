/*
 * Test change item that only prints "a(value) " when applied and "u(value) " when unapplied; both
 * return null.
 */
namespace com.renvonix.utils
{
	public class TestChangeItem : ChangeItem
	{
		private System.String value;

		public TestChangeItem(System.String value)
		{
			this.value = value;
		}

		public override System.Object implementApply()
		{
			System.Console.Out.Write("a(" + value + ") ");
			return null;
		}

		public override System.Object implementUnapply()
		{
			System.Console.Out.Write("u(" + value + ") ");
			return null;
		}
	}
}
