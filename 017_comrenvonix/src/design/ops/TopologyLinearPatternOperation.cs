/*
 * Describes a linear pattern of seed faces along one or two directions and runs it on the part's
 * solid body. Each direction has its own spacing, count, vector proxy and reverse flag, and the
 * constructor makes this operation the owner of all four parameters. executePart checks the first
 * count, then builds one offset per direction from the proxy's axis direction, the proxy
 * transform, the spacing and the reverse flag. It passes both offsets and both counts to
 * linearPatternFaces. A second count of 1 or less leaves the second offset as the zero vector.
 */
namespace com.renvonix.design.ops;

using com.renvonix.design;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;

[JavaInterfaces("1;com/renvonix/design/ITopologyLinearPatternOperation;")]
public class TopologyLinearPatternOperation : TopologyPatternOperation, ITopologyLinearPatternOperation
{
    /// <summary>
    /// Zero vector compared against an axis direction so that a direction with no length is not
    /// normalized.
    /// </summary>
    private static readonly VectorXYZ NO_VECTOR = new VectorXYZ(0.0, 0.0, 0.0);
    private DoubleParameter patternSpacing1;
    private DoubleParameter patternSpacing2;
    private IntegerParameter patternCount1;
    private IntegerParameter patternCount2;
    private OperationTargetProxy vectorProxy1;
    private OperationTargetProxy vectorProxy2;
    private bool reversed1;
    private bool reversed2;

    public TopologyLinearPatternOperation(DesignWorkspace workspace, OperationTargetProxy seedProxy, com.fenvovio.jgl.Sequence noCrossFaceProxies, bool checkResult, DoubleParameter patternSpacing1, DoubleParameter patternSpacing2, IntegerParameter patternCount1, IntegerParameter patternCount2, OperationTargetProxy vectorProxy1, OperationTargetProxy vectorProxy2, bool isReverse1, bool isReverse2)
        : base(workspace, seedProxy, noCrossFaceProxies, checkResult)
    {
        this.setIsPatternable(false);
        this.patternSpacing1 = patternSpacing1;
        this.patternSpacing2 = patternSpacing2;
        this.patternCount1 = patternCount1;
        this.patternCount2 = patternCount2;
        this.vectorProxy1 = vectorProxy1;
        this.vectorProxy2 = vectorProxy2;
        this.reversed1 = isReverse1;
        this.reversed2 = isReverse2;
        // All four parameters get this operation as owner without null checks, so each must be
        // supplied, even when the second direction is not used.
        patternSpacing1.setOwner(this);
        patternSpacing2.setOwner(this);
        patternCount1.setOwner(this);
        patternCount2.setOwner(this);
    }

    /// <summary>
    /// Parameters are appended in a fixed order: spacing 1, spacing 2, count 1, count 2.
    /// </summary>
    public override com.fenvovio.jgl.Sequence getParameters()
    {
        com.fenvovio.jgl.Sequence parameters = base.getParameters();
        parameters.add(this.patternSpacing1);
        parameters.add(this.patternSpacing2);
        parameters.add(this.patternCount1);
        parameters.add(this.patternCount2);
        return parameters;
    }

    public virtual IRemoteAxisProducerXYZ getAxis1()
    {
        IRemoteAxisProducerXYZ result;
        // An axis target that cannot be resolved is reported as null instead of letting the
        // TopologyException escape.
        try
        {
            result = this.vectorProxy1.findAxisTarget(this.getWorkspace());
        }
        catch (TopologyException currentE)
        {
            result = null;
        }
        return result;
    }

    public virtual IDesignMember getAxis1Member()
    {
        return (this.vectorProxy1 != null) ? this.vectorProxy1.getMemberOriginal() : null;
    }

    public virtual IRemoteAxisProducerXYZ getAxis2()
    {
        IRemoteAxisProducerXYZ result;
        try
        {
            // A missing second proxy also yields null, which makes the second direction optional
            // here.
            result = ((this.vectorProxy2 != null) ? this.vectorProxy2.findAxisTarget(this.getWorkspace()) : null);
        }
        catch (TopologyException currentE)
        {
            result = null;
        }
        return result;
    }

    public virtual IDesignMember getAxis2Member()
    {
        return (this.vectorProxy2 != null) ? this.vectorProxy2.getMemberOriginal() : null;
    }

    public virtual IIntegerParameter getPatternNo1()
    {
        return this.patternCount1;
    }

    public virtual IIntegerParameter getPatternNo2()
    {
        return this.patternCount2;
    }

    public virtual IDoubleParameter getSpacing1()
    {
        return this.patternSpacing1;
    }

    public virtual IDoubleParameter getSpacing2()
    {
        return this.patternSpacing2;
    }

    public virtual bool isReverse1()
    {
        return this.reversed1;
    }

    public virtual bool isReverse2()
    {
        return this.reversed2;
    }

    public virtual OperationTargetProxy getVectorProxy1()
    {
        return this.vectorProxy1;
    }

    public virtual OperationTargetProxy getVectorProxy2()
    {
        return this.vectorProxy2;
    }

    public override com.fenvovio.jgl.Sequence getTargetProxies()
    {
        com.fenvovio.jgl.Sequence targetProxies = base.getTargetProxies();
        // Only the vector proxies that are present are added, so zero, one or two follow the base
        // entries.
        if (this.vectorProxy1 != null)
        {
            targetProxies.add(this.vectorProxy1);
        }
        if (this.vectorProxy2 != null)
        {
            targetProxies.add(this.vectorProxy2);
        }
        return targetProxies;
    }

    [JavaFlags(20)]
    [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
    public sealed override void executePart(DesignPartState state, TopologyTransaction transaction)
    {
        TopologyLinearPatternOperation topologyLinearPatternOperation = this;
        DesignPart designPart = (DesignPart)this.getWorkspace().getOwnedDesignLocal();
        SolidBody solidBodyLocal = designPart.getSolidBodyLocal();
        TopologyContainer topologyContainer = this.getSeedAndNoCrossFaces(transaction);
        int count1 = this.patternCount1.getInteger().intValue();
        int count2 = this.patternCount2.getInteger().intValue();
        // Fewer than two instances along the first direction is rejected before any axis is read
        // or the body is changed.
        if (count1 < 2)
        {
            throw new TopologyPatternOperation.TopologyPatternException("Count Not Valid", false);
        }
        // Example: an axis direction (0,0,2) normalizes to (0,0,1); with an identity transform and
        // spacing 5 the offset is (0,0,5), and with reversed1 it becomes (0,0,-5).
        VectorXYZ unitVector = topologyLinearPatternOperation.getUnitVector1(state);
        unitVector = unitVector.scale(this.patternSpacing1.getDoubleValue());
        if (this.reversed1)
        {
            unitVector = unitVector.negate();
        }
        // The second offset stays zero unless more than one instance is asked for there, so the
        // second proxy and spacing are read only when count2 exceeds 1.
        VectorXYZ vectorXYZ = new VectorXYZ(0.0, 0.0, 0.0);
        if (count2 > 1)
        {
            vectorXYZ = topologyLinearPatternOperation.getUnitVector2(state);
            vectorXYZ = vectorXYZ.scale(this.patternSpacing2.getDoubleValue());
            if (this.reversed2)
            {
                vectorXYZ = vectorXYZ.negate();
            }
        }
        // Both offsets are the spacing-scaled directions, and they are passed with both counts and
        // the check-results flag.
        solidBodyLocal.linearPatternFaces(transaction, topologyContainer, this.getCheckResults(), unitVector, vectorXYZ, count1, count2);
    }

    [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
    private VectorXYZ getUnitVector1(DesignPartState state)
    {
        VectorXYZ vectorXYZ = null;
        // The raw direction is normalized before the proxy transform maps it, and executePart
        // scales the result by the spacing afterwards.
        AxisXYZ axis = this.vectorProxy1.findAxis(this.getWorkspace());
        vectorXYZ = axis.direction;
        if (!vectorXYZ.Equals(TopologyLinearPatternOperation.NO_VECTOR))
        {
            vectorXYZ = vectorXYZ.normalize();
        }
        vectorXYZ = this.vectorProxy1.getTransform().transform(vectorXYZ);
        return vectorXYZ;
    }

    [JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
    private VectorXYZ getUnitVector2(DesignPartState state)
    {
        VectorXYZ vectorXYZ = null;
        // These are the same steps as getUnitVector1, done for the second proxy. It is reached
        // only when count2 is above 1, and the proxy is used without a null check.
        AxisXYZ axis = this.vectorProxy2.findAxis(this.getWorkspace());
        vectorXYZ = axis.direction;
        if (!vectorXYZ.Equals(TopologyLinearPatternOperation.NO_VECTOR))
        {
            vectorXYZ = vectorXYZ.normalize();
        }
        vectorXYZ = this.vectorProxy2.getTransform().transform(vectorXYZ);
        return vectorXYZ;
    }
}
