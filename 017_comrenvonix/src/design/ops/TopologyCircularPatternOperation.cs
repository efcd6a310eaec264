/*
 * Describes a circular pattern of seed faces around an axis and runs it on the part's solid body.
 * The constructor makes this operation the owner of the spacing and count parameters, and it
 * records the axis proxy and a reverse flag. When no spacing parameter is given, the angle between
 * instances is a full turn divided by the count. executePart resolves the axis through its proxy,
 * flips it if reversed, and passes angle, axis and count to circularPatternFaces.
 */
namespace com.renvonix.design.ops;

using com.renvonix.design;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.ms.vjsharp.cor;

[JavaInterfaces("1;com/renvonix/design/ITopologyCircularPatternOperation;")]
public partial class TopologyCircularPatternOperation : TopologyPatternOperation, ITopologyCircularPatternOperation
{
    private AngleParameter patternSpacing;
    private IntegerParameter patternCount;
    private OperationTargetProxy axisProxy;
    private bool reversed;

    public TopologyCircularPatternOperation(DesignWorkspace workspace, OperationTargetProxy seedProxy, com.fenvovio.jgl.Sequence noCrossFaceProxies, bool checkResults, AngleParameter patternSpacing, IntegerParameter patternCount, OperationTargetProxy axisProxy, bool isReverse)
        : base(workspace, seedProxy, noCrossFaceProxies, checkResults)
    {
        this.setIsPatternable(false);
        this.patternSpacing = patternSpacing;
        this.patternCount = patternCount;
        this.reversed = isReverse;
        // Spacing may be null, in which case the angle comes from the count; the count parameter
        // has no such check and must be supplied.
        if (patternSpacing != null)
        {
            patternSpacing.setOwner(this);
        }
        patternCount.setOwner(this);
        this.axisProxy = axisProxy;
    }

    public virtual IDesignMember getAxisMember()
    {
        // A missing axis proxy gives null instead of a member.
        return (this.axisProxy != null) ? this.axisProxy.getMemberOriginal() : null;
    }

    public override com.fenvovio.jgl.Sequence getParameters()
    {
        com.fenvovio.jgl.Sequence parameters = base.getParameters();
        // Spacing joins the parameter list only when present, and the count always follows it.
        if (this.patternSpacing != null)
        {
            parameters.add(this.patternSpacing);
        }
        parameters.add(this.patternCount);
        return parameters;
    }

    public virtual IIntegerParameter getPatternNo()
    {
        return this.patternCount;
    }

    public virtual IAngleParameter getSpacing()
    {
        return this.patternSpacing;
    }

    public virtual AngleUV getSpacingAngle()
    {
        // Example: with no spacing and a count of 6 the angle is 360 / 6 = 60 degrees; when a
        // spacing parameter exists, its own angle is used and the count plays no part here.
        return (this.patternSpacing != null) ? this.patternSpacing.getAngle() : AngleUV.fromDegrees((double)360f / this.patternCount.getDoubleValue());
    }

    public virtual bool isReverse()
    {
        return this.reversed;
    }

    public virtual OperationTargetProxy getAxisProxy()
    {
        return this.axisProxy;
    }

    public override com.fenvovio.jgl.Sequence getTargetProxies()
    {
        com.fenvovio.jgl.Sequence targetProxies = base.getTargetProxies();
        // The axis proxy is appended without a null check, unlike the optional spacing parameter.
        targetProxies.add(this.axisProxy);
        return targetProxies;
    }

    [JavaFlags(20)]
    [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
    public sealed override void executePart(DesignPartState state, TopologyTransaction transaction)
    {
        DesignPart designPart = (DesignPart)this.getWorkspace().getOwnedDesignLocal();
        SolidBody solidBodyLocal = designPart.getSolidBodyLocal();
        TopologyContainer topologyContainer = this.getSeedAndNoCrossFaces(transaction);
        AxisXYZ axis;
        // The axis is taken from the target and mapped through the proxy transform, as
        // getRotationAxis does.
        AxisXYZ axis2 = axis = this.axisProxy.getTransform().transform(this.axisProxy.findAxisTarget(this.getWorkspace()).getAxis());
        // Reversing keeps the origin and flips the direction, so the instances turn the other way
        // around the same line.
        if (this.reversed)
        {
            axis2 = new AxisXYZ(axis.origin, axis.direction.reverse());
        }
        // One angle is used for every step, whether given or derived; the instance count is the
        // integer value of the count parameter.
        double radians = this.getSpacingAngle().getRadians();
        int instanceCount = this.patternCount.getInteger().intValue();
        solidBodyLocal.circularPatternFaces(transaction, topologyContainer, this.getCheckResults(), radians, axis2, instanceCount);
    }

    private AxisXYZ getRotationAxis()
    {
        IRemoteAxisProducerXYZ axis = this.getAxis();
        AxisXYZ result = null;
        if (axis != null)
        {
            AxisXYZ axis2;
            AxisXYZ axis3 = axis2 = axis.getAxis();
            axis3 = this.axisProxy.getTransform().transform(axis2);
            result = axis3;
        }
        return result;
    }

    public virtual com.renvonix.geometry.IRemoteAxisProducerXYZ getAxis()
    {
        return this.axisProxy.findAxisTarget(this.getWorkspace());
    }
}
