/*
 * Offsets selected faces of the part's solid body by a distance parameter. The constructor copies
 * the target proxies and makes this operation the owner of the offset parameter. The operation is
 * marked not patternable, and copyTransform and mirror return null. executePart resolves the
 * proxies and calls offsetFaces with the offset's current value.
 */
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.topology.server;
using com.fenvovio.jgl;

namespace com.renvonix.design.ops
{
public class OffsetFaceOperation : TopologyOperation, IOffsetFaceOperation
{
	private Sequence targetProxies;
	private DoubleParameter offset;
public OffsetFaceOperation(DesignWorkspace workspace, Sequence targetProxies, DoubleParameter offset) : base(workspace)
{
	this.targetProxies = new com.fenvovio.jgl.Array();
	com.fenvovio.jgl.algorithms.Copying.copy(targetProxies, this.targetProxies);
	this.offset = offset;
	if (offset != null)
	{
		offset.setOwner(this);
	}
	setIsPatternable(false);
}

public override TopologyOperation copyTransform(TransformXYZ transform)
{
	return null;
}

public override TopologyOperation mirror(PlaneXYZ plane)
{
	return null;
}

public override Sequence getTargetProxies()
{
	Sequence result = base.getTargetProxies();
	com.fenvovio.jgl.algorithms.Copying.copy(targetProxies, result);
	return result;
}

public virtual IDoubleParameter getOffset()
{
	return offset;
}

public override void executePart(DesignPartState state, TopologyTransaction transaction)
{
	// Assumes the owned design is a DesignPart.
	DesignPart part = (DesignPart)getWorkspace().getOwnedDesignLocal();
	com.renvonix.topology.server.SolidBody body = part.getSolidBodyLocal();
	if (body != null)
	{
		// The offset parameter must be set by the time the operation executes, since its value is
		// read here.
		body.offsetFaces(transaction, getTargetsFromProxies(targetProxies), offset.getDoubleValue());
	}
	else
	{
		throw new TopologyOperation.SolidBodyNotFoundException(this);
	}
}
}
}
