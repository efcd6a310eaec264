/*
 * Represents a LIKE test on one column as a leaf in a condition tree. It cannot take children or
 * groups, and those calls throw. It never asks for an index, and its parent must be set before
 * getParent is called.
 */
namespace com.renvonix.database {
public class LikeCondition : Condition {
	private readonly string tableColumn;
	private readonly string filter;

	public LikeCondition(DatabaseConnection connection, TableFactory tableFactory, string commandText, 
		bool @not, string tableColumn, string filter)
		: base(connection, tableFactory, commandText, @not) {
		this.tableColumn = tableColumn;
		this.filter = filter;
	}
	
	public override void addChild(Condition child) {
		throw new java.lang.RuntimeException("LikeCondition.addChild");
	}
	
	public override Condition addTerminalCondition(Condition condition) {
		throw new java.lang.RuntimeException("LikeCondition.addTerminalCondition");
	}
	
	public override Condition beginGroup(bool @not) {
		throw new java.lang.RuntimeException("LikeCondition.beginGroup");
	}
	
	public override bool canUseIndex() {
		bool retval = false;
		return (retval);
	}
	
	public override void dump(string prefix) {
		java.lang.System.@out.println(prefix + "Like");
	}

	/// <summary>
	/// Set through setParent, which refuses null; getParent throws while it is still unset.
	/// </summary>
	private Condition parent;
	
	public override Condition getParent() {
		if (parent == null) {
			throw new java.lang.RuntimeException("LikeCondition.getParent");
		}
		return (parent);
	}
	
	public override void prepare() {
	}
	
	public override void prepareIteratorForIndex(RowIterator rowIterator) {
	}
	
	public override void replaceChild(Condition oldChild, Condition newChild) {
		throw new java.lang.RuntimeException("LikeCondition.replaceChild");
	}
	
	public override void setParent(Condition parent) {
		if (parent == null) {
			throw new java.lang.RuntimeException("LikeCondition.setParent");
		}
		this.parent = parent;
	}
	
	/// <summary>
	/// The column name may carry a table qualifier. Everything up to and including the first dot is
	/// removed, so t.name becomes name. The not flag inverts the result.
	/// </summary>
	public override bool test(Row row) {
		bool relational = false;
		string fieldName = tableColumn;
		{
			int dotIndex = fieldName.IndexOf('.'); 
			if (dotIndex != -1) {
				fieldName = fieldName.Substring(dotIndex + 1);
			}
		} // local
		return ((@not) ? (!relational) : (relational));
	}
}
} // package database
