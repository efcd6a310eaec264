/*
 * Base node of the condition tree that a clause is parsed into. The builder methods
 * addLogicalOperator, addTerminalCondition, beginGroup and endGroup each return the Condition to
 * continue building from. Subclasses supply the tree links and the evaluation. addLogicalOperator
 * reshapes the tree so AND binds tighter than OR, and endGroup and onEndParsing walk parent links
 * to check that parentheses match.
 */
using System;
using com.renvonix.utils;
using System.Data.SqlTypes;

namespace com.renvonix.database
{
public abstract class Condition : SQLParser {

    public Condition(DatabaseConnection connection, TableFactory tableFactory, String commandText, bool not) : base(connection, tableFactory, commandText)
            {
        this.not = not;
    }

    public const String INDENT = "  ";
    // boolean negation
    public readonly bool not;

    public abstract void addChild(Condition child);
    public abstract void dump(String prefix);
    public abstract Condition getParent();
    public abstract void prepare(); //throws Exception
    public abstract bool canUseIndex();
    public abstract void prepareIteratorForIndex(RowIterator rowIterator); //throws Exception
    public abstract void replaceChild(Condition oldChild, Condition newChild);
    public abstract void setParent(Condition parent);
    public abstract bool test(Row row); //throws Exception

    /// <summary>
    /// Example a AND b OR c: at b the parent is an AND node and the new operator is OR, so a new OR
    /// node takes the AND node's place and adopts it, giving OR(AND(a,b),c). For a OR b AND c the
    /// last block wraps b instead, giving OR(a,AND(b,c)).
    /// </summary>
    public virtual Condition addLogicalOperator(Operator logical) //throws Exception
            {
        Condition parent = getParent();

        if (parent == null || !(parent is LogicalCondition))
            {
            LogicalCondition condition = new LogicalCondition(connection, tableFactory, commandText, logical);
            condition.addChild(this);
            // getParent() still returns the old parent here and on the next line, so
            // setParent(condition) must come last or the replacement would target the new node.
            getParent().replaceChild(this, condition);
            condition.setParent(getParent());
            setParent(condition);
            return condition;
            }

        // get the current logical condition and set/change it according to the new operator

        LogicalCondition parentLogicalCondition = (LogicalCondition)parent;
        // The same operator again, as in a AND b AND c, keeps one flat node.
        if (parentLogicalCondition.logical.enumValue == logical.enumValue)
            return parentLogicalCondition;

        if(parentLogicalCondition.getParent() is LogicalCondition)
            {
            LogicalCondition gparentLogicalCondition = (LogicalCondition)parentLogicalCondition.getParent();
            // For a OR b AND c OR d, at c the AND node sits under an OR node, so d joins that OR
            // as a sibling of the AND.
            if(gparentLogicalCondition.logical.enumValue == Operator.OR &&
               parentLogicalCondition.logical.enumValue == Operator.AND &&
               logical.enumValue == Operator.OR)
                return gparentLogicalCondition;
            }

        if(parentLogicalCondition.logical.enumValue == Operator.AND &&
           logical.enumValue == Operator.OR)
            {
            LogicalCondition condition = new LogicalCondition(connection, tableFactory, commandText, logical);
            // Reads the AND node's old parent before setParent moves it under the new OR node.
            parentLogicalCondition.getParent().replaceChild(parentLogicalCondition, condition);
            condition.setParent(parentLogicalCondition.getParent());
            parentLogicalCondition.setParent(condition);
            condition.addChild(parentLogicalCondition);
            return condition;
            }

        {
        LogicalCondition condition = new LogicalCondition(connection, tableFactory, commandText, logical);
        condition.addChild(this);
        getParent().replaceChild(this, condition);
        condition.setParent(getParent());
        setParent(condition);
        return condition;
        }
    }
    public virtual Condition addTerminalCondition(Condition condition) //throws Exception
            {
        addChild(condition);
        condition.setParent(this);
        return condition;
    }

    public virtual Condition beginGroup(bool not) //throws Exception
            {
        ConditionGroup conditionGroup = new ConditionGroup(connection, tableFactory, commandText, not);
        conditionGroup.setParent(this);
        addChild(conditionGroup);
        return conditionGroup;
    }

    /// <summary>
    /// The search starts at the parent, so this node is never the group being closed; reaching the
    /// root first means the ")" has no matching "(".
    /// </summary>
    public virtual Condition endGroup() //throws Exception
            {
        Condition parent = getParent();

        while (!(parent is ConditionGroup))
            {
            if (parent is RootCondition)
                throwInvalid(")");
            parent = parent.getParent();
            }

        return parent;
    }

    /// <summary>
    /// Any ConditionGroup between this node and the root is a group still open at the end of the
    /// text.
    /// </summary>
    public virtual void onEndParsing() //throws Exception
            {
        Condition parent = getParent();
        
        while (!(parent is RootCondition))
            {
            if (parent is ConditionGroup)
                throwInvalid("TODO");
            
            parent = parent.getParent();
            }
    }
}

} // namespace
