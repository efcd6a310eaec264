/*
 * Parenthesised, optionally negated wrapper around one child condition that passes prepare, index
 * and test calls through to it. It throws at once on a second child, on a null parent, or on a
 * replaceChild for a node it does not hold.
 */
using System;

namespace com.renvonix.database
{

public class ConditionGroup : Condition {

    public ConditionGroup(DatabaseConnection connection, TableFactory tableFactory, String commandText, bool not) : base(connection, tableFactory, commandText, not)
            {
    }
    public override void addChild(Condition child) {
        // Operators inside the group rearrange nodes beneath it through replaceChild, so one child
        // slot is enough.
        if(this.child != null)
            throw new java.lang.RuntimeException("ConditionGroup.addChild");
        this.child = child;
    }
    public override bool canUseIndex() {
        // A negated group never uses an index, whatever its child allows.
        return (!not && child.canUseIndex());
    }
    public override void dump(String prefix) {
        java.lang.System.@out.println(prefix + "Group");
        child.dump(prefix + INDENT);
    }
    public override Condition getParent() {
        if(parent == null)
            throw new java.lang.RuntimeException("ConditionGroup.getParent");
        return parent;
    }
    public override void prepare() {
        child.prepare();
    }
    public override void prepareIteratorForIndex(RowIterator rowIterator) {
        child.prepareIteratorForIndex(rowIterator);
    }
    public override void replaceChild(Condition oldChild, Condition newChild) {
        if(child != oldChild)
            throw new java.lang.RuntimeException("ConditionGroup.replaceChild");
        child = newChild;
    }
    public override void setParent(Condition parent) {
        if(parent == null)
            throw new java.lang.RuntimeException("ConditionGroup.setParent");
        this.parent = parent;
    }
    public override bool test(Row row) {
        bool test = true;
        bool result = child.test(row);
        // XOR with true flips the child's result; for example, true becomes false.
        if(not)
            result ^= test;
        return result;
    }

    private Condition parent;
    private Condition child;
}
}
