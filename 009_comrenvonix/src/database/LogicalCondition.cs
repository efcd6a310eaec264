/*
 * An AND or OR node in a condition tree that holds its child conditions in order. Preparation and
 * index setup are passed to every child in turn, and test combines the children's results with
 * short-circuiting. Calls that add an operator, end a group or end parsing are not accepted on
 * this node and throw.
 */
namespace com.renvonix.database {
public class LogicalCondition : Condition {
	public readonly Operator logical;
	private readonly com.fenvovio.jgl.Array children;
	private Condition parent;
	
	public LogicalCondition(DatabaseConnection connection, 
		TableFactory tableFactory, string commandText, Operator logical)
		: base(connection, tableFactory, commandText, false) {
		children = new com.fenvovio.jgl.Array();
		this.logical = logical;
	}
	
	public override void addChild(Condition child) {
		children.add(child);
	}
	
	public override Condition addLogicalOperator(Operator logical) {
		throw new java.lang.RuntimeException("LogicalCondition.addLogicalOperator");
	}
	
	public override void dump(string prefix) {
		java.lang.System.@out.println(prefix + "Logical " + logical.symbol);
		for (int i = 0; (i < children.size()); i++) {
			Condition child = (Condition)children.at(i); 
			child.dump(prefix + INDENT);
		}
	}
	
	public override Condition endGroup() {
		throw new java.lang.RuntimeException("LogicalCondition.endGroup");
	}
	
	/// <summary>
	/// An index can be used only if every child allows it; with no children the answer is true.
	/// </summary>
	public override bool canUseIndex() {
		for (int i = 0; (i < children.size()); i++) {
			Condition child = (Condition)children.at(i); 
			if (!child.canUseIndex()) {
				return (false);
			}
		}
		return (true);
	}

	public override Condition getParent() {
		if (parent == null) {
			throw new java.lang.RuntimeException("LogicalCondition.getParent");
		}
		return (parent);
	}
	
	public override void onEndParsing() {
		throw new java.lang.RuntimeException("LogicalCondition.onEndParsing");
	}
	
	public override void prepare() {
		for (int i = 0; (i < children.size()); i++) {
			Condition child = (Condition)children.at(i); 
			child.prepare();
		}
	}
	
	public override void prepareIteratorForIndex(RowIterator rowIterator) {
		for (int i = 0; (i < children.size()); i++) {
			Condition child = (Condition)children.at(i); 
			child.prepareIteratorForIndex(rowIterator);
		}
	}

	/// <summary>
	/// Finds the child by reference, not by Equals, and replaces the first match in place so the
	/// order of the children is kept. Throws if the old child is not present.
	/// </summary>
	public override void replaceChild(Condition oldChild, Condition newChild) {
		for (int i = 0; (i < children.size()); i++) {
			Condition child = (Condition)children.at(i); 
			if (child == oldChild) {
				children.put(i, newChild);
				return;
			}
		}
		throw new java.lang.RuntimeException("LogicalCondition.replaceChild");
	}
	
	public override void setParent(Condition parent) {
		if (parent == null) {
			throw new java.lang.RuntimeException("LogicalCondition.setParent");
		}
		this.parent = parent;
	}
	
	/// <summary>
	/// AND returns false at the first false child and OR returns true at the first true one, so
	/// later children are not tested. For OR over false, true, false, the third child never runs.
	/// If the loop finishes, AND yields true and OR yields false, which is also the answer with no
	/// children. Any other operator yields false.
	/// </summary>
	public override bool test(Row row) {
		for (int i = 0; (i < children.size()); i++) {
			Condition child = (Condition)children.at(i); 
			bool result = child.test(row);
			switch (logical.enumValue) {
			case Operator.AND: {
				if (!result) {
					return (false);
				}
				break;
			}
			case Operator.OR: {
				if (result) {
					return (true);
				}
				break;
			}
			default: // do nothing
				break;
			} // switch
		}
		switch (logical.enumValue) {
		case Operator.AND: {
			return (true);
		}
		case Operator.OR: {
			return (false);
		}
		default:
			break;
		}
		return (false);
	}
}
} // package database
