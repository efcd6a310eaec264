/*
 * Sits at the top of a condition tree, holds at most one child condition and passes testing,
 * preparation and index set-up straight to it. Calls that only make sense inside the tree, such as
 * a parent, a logical operator or a group end, throw instead.
 */
namespace com.renvonix.database {
	public class RootCondition : Condition {
		private Condition child;

		public RootCondition(DatabaseConnection connection, TableFactory tableFactory,
				string commandText)
			: base(connection, tableFactory, commandText, false) {
		}

		public override void addChild(Condition child) {
			// A second addChild throws, so the root keeps at most one child; replaceChild is the
			// only way to swap it.
			if (this.child != null) {
				throw new java.lang.RuntimeException("RootCondition.addChild");
			}
			this.child = child;
		}

		public override Condition addLogicalOperator(Operator logical) {
			throw new java.lang.RuntimeException("RootCondition.addLogicalOperator");
		}

		public override void dump(string prefix) {
			java.lang.System.@out.println(prefix + "Root");
			if (child != null) {
				child.dump(prefix + Condition.INDENT);
			}
		}

		public override Condition endGroup() {
			throw new java.lang.RuntimeException("RootCondition.endGroup");
		}

		public override bool canUseIndex() {
			// With no child this returns false, so nothing asks for an index lookup.
			return ((child != null) && child.canUseIndex());
		}

		public override Condition getParent() {
			throw new java.lang.RuntimeException("RootCondition.getParent");
		}

		public override void onEndParsing() {
			// No processing necessary.
		}

		public override void prepare() {
			if (child != null) {
				child.prepare();
			}
		}

		public override void prepareIteratorForIndex(RowIterator rowIterator) {
			if (child != null) {
				child.prepareIteratorForIndex(rowIterator);
			}
		}

		public override void replaceChild(Condition oldChild, Condition newChild) {
			// oldChild must be the current child by reference; otherwise this throws and the child
			// is left unchanged.
			if (child != oldChild) {
				throw new java.lang.RuntimeException("RootCondition.replaceChild");
			}
			child = newChild;
		}

		public override void setParent(Condition parent) {
			throw new java.lang.RuntimeException("RootCondition.setParent");
		}

		public override bool test(Row row) {
			// With no child set, every row passes.
			return (child != null) ? child.test(row) : true;
		}
	}
}
