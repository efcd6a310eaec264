/*
 * A mate operation that creates no constraint and does nothing on execute, reset, status check or
 * cleanup. Its only real answer is usesInclusion, which is true only for an inter-design mating
 * whose master's inclusion equals the given one.
 */
using com.renvonix.constraint.server;
using com.renvonix.design.server;

namespace com.renvonix.design.ops
{
public class NullMateOperation : MateOperation
{
public NullMateOperation(DesignWorkspace workspace) : base(workspace)
{
}

public override ConstraintPairXYZ newConstraint()
{
	return null;
}

public override void execute(Mating mating, bool evaluate)
{
}

public override void reset(bool evaluate, bool resetToOldPosition)
{
}

public override bool usesInclusion(DesignInclusion inclusion)
{
	bool result;
	// A non-inter-design mating, a missing master or a null inclusion each give false.
	if (getMating() is InterDesignMating && ((InterDesignMating)getMating()).getMaster() != null && inclusion != null && inclusion.Equals(((InterDesignMating)getMating()).getMaster().getInclusion()))
	{
		result = true;
	}
	else
	{
		result = false;
	}
	return result;
}

public override void checkStatus()
{
}

public override void cleanup()
{
}
}
}
