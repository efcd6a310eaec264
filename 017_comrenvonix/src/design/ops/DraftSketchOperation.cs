/*
 * Abstract thin-sketch operation that adds an optional draft angle. The angle parameter, when
 * present, is owned by the operation and listed with the inherited parameters. getActualDraftAngle
 * reports a value clamped to the limits in DraftSketchConstants, and a missing parameter is
 * treated as zero draft.
 */
#pragma warning disable 116, 108

namespace com.renvonix.design.ops
{
    using com.ms.vjsharp.lang;
    using com.fenvovio.jgl;
    using com.ms.vjsharp.cor;
    using com.renvonix.design.server;
    using com.renvonix.geometry;
    using com.renvonix.parametrics.server;
    using com.renvonix.parametrics;
    using com.renvonix.topology;
    using com.renvonix.topology.server;

    [JavaInterfaces("1;com/renvonix/design/IDraftAngleProducer;")]
    public abstract class DraftSketchOperation : ThinSketchOperation, IDraftAngleProducer
    {
        private AngleParameter draftAngle;
        /// <summary>
        /// draftAngle may be null, meaning no draft; it is then neither owned nor listed.
        /// </summary>
        public DraftSketchOperation(DesignSketch sketch, AngleParameter draftAngle, DoubleParameter outsideOffset, DoubleParameter insideOffset, int gapType, BooleanOperator @operator)
            : base(sketch, outsideOffset, insideOffset, gapType, @operator)
        {
            this.draftAngle = draftAngle;
            if (draftAngle != null)
            {
                draftAngle.setOwner(this);
            }
        }
        public override Sequence getParameters()
        {
            Sequence sequence = base.getParameters();
            if (draftAngle != null)
            {
                sequence.add(draftAngle);
            }
            return sequence;
        }
        /// <summary>
        /// Clamps the stored angle. If it is greater than MAX_DRAFT_ANGLE it returns
        /// MAX_DRAFT_ANGLE, if it is less than MIN_DRAFT_ANGLE it returns MIN_DRAFT_ANGLE, and
        /// otherwise the angle itself. A null parameter gives AngleUV.ZERO without any clamping.
        /// </summary>
        public virtual AngleUV getActualDraftAngle()
        {
            AngleUV local;
            if (draftAngle == null)
            {
                local = AngleUV.ZERO;
            }
            else
            {
                AngleUV angle = draftAngle.getAngle();
                local = !angle.isGreaterThan(DraftSketchConstants.MAX_DRAFT_ANGLE) ? (!angle.isLessThan(DraftSketchConstants.MIN_DRAFT_ANGLE) ? angle : DraftSketchConstants.MIN_DRAFT_ANGLE) : DraftSketchConstants.MAX_DRAFT_ANGLE;
            }
            return local;
        }
        public virtual IAngleParameter getDraftAngle()
        {
            return draftAngle;
        }
        /// <summary>
        /// Returns a copy of the parameter, not the owned instance, or null when there is none.
        /// </summary>
        public virtual AngleParameter getDraftAngleCopy()
        {
            return draftAngle == null ? null : draftAngle.copy();
        }
    }
}
