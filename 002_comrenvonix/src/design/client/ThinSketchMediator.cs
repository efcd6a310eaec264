/*
 * Adds an optional thin mode to a sketch operation mediator, made of an outside offset and an
 * inside offset held as double parameters, plus an integer gap type. The offset parameters stay
 * null until setThin creates them, which it does only while the mediator is active. It takes them
 * from the current operation, cast to IThinProducer, when there is one, and otherwise builds new
 * ones from the last offsets the user had. onResetParameters saves the current offsets in display
 * units and drops the parameters. onSetParameters reads the thin flag back from the current
 * operation and calls setThin to rebuild them, and canCommit adds the thin checks to the base
 * checks.
 */
using System;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.parametrics;
using com.renvonix.server;
using com.renvonix.topology;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

/// <summary>
/// ThinSketchMediator
/// </summary>
/// 
namespace com.renvonix.design.client
{
    [JavaInterfaces("1;com/renvonix/design/IThinProducer;")]
    public abstract class ThinSketchMediator : SketchOperationMediator, IThinProducer
    {

        public static readonly InterestArea GAP_TYPE = new InterestArea("GAP_TYPE");
        public ThinSketchMediator(DesignContext context, java.lang.Class validClass)
            : base(context, validClass)
        {
            // The remembered outside offset starts at 1 in display units, so the first switch to
            // thin with no current operation gives a 1-unit outside offset; the remembered inside
            // offset keeps its default of 0.
            previousOutsideOffset = 1D;
            gapType = 2;
        }

        [JavaFlags(17)]
        public IDoubleParameter getInsideOffset()
        {
            // Parameters are set up before the field is read; the result stays null until setThin
            // has created the offsets.
            setParameters();
            return insideOffset;
        }

        [JavaFlags(17)]
        public IDoubleParameter getOutsideOffset()
        {
            setParameters();
            return outsideOffset;
        }

        [JavaFlags(17)]
        public int getGapType()
        {
            return gapType;
        }

        [JavaFlags(17)]
        public bool isThin()
        {
            return thin;
        }

        public override bool canCommit()
        {
            ThinSketchMediator thinsketchmediator = this;
            int byte0;
            // When thin is off, isThinValid passes, so only the base checks decide.
            if (base.canCommit() && thinsketchmediator.isThinValid())
                byte0 = 1;
            else
                byte0 = 0;
            return byte0 != 0;
        }

        [JavaFlags(17)]
        public void setInsideOffset(object insideOffset)
        {
            setParameters();
            // With no offset parameter, as when thin was never turned on while active, the value
            // is dropped rather than stored.
            if (this.insideOffset != null)
                modifyParameterValue(this.insideOffset, insideOffset);
        }

        [JavaFlags(17)]
        public void setOutsideOffset(object outsideOffset)
        {
            setParameters();
            if (this.outsideOffset != null)
                modifyParameterValue(this.outsideOffset, outsideOffset);
        }

        [JavaFlags(17)]
        public void setThin(bool isThin)
        {
            // The flag is stored even when inactive, but parameters are built only when active,
            // thin is requested and both offsets are missing, so an existing pair is kept.
            thin = isThin;
            if (isActive() && isThin && outsideOffset == null && insideOffset == null)
            {
                // When editing an existing operation, its own offset parameters are reused so that
                // edits land on it; otherwise fresh parameters are made from the remembered
                // display values converted to model units, for example
                // displayToModelDistanceUnits(1) for the first outside offset.
                IThinProducer ithinproducer = (IThinProducer)getCurrentOperation();
                ThinSketchMediator thinsketchmediator = this;
                IDoubleParameter idoubleparameter;
                if (ithinproducer != null)
                    idoubleparameter = ithinproducer.getOutsideOffset();
                else
                    idoubleparameter = newDoubleParameter(displayToModelDistanceUnits(previousOutsideOffset));
                thinsketchmediator.outsideOffset = idoubleparameter;
                ThinSketchMediator thinsketchmediator1 = this;
                IDoubleParameter idoubleparameter1;
                if (ithinproducer != null)
                    idoubleparameter1 = ithinproducer.getInsideOffset();
                else
                    idoubleparameter1 = newDoubleParameter(displayToModelDistanceUnits(previousInsideOffset));
                thinsketchmediator1.insideOffset = idoubleparameter1;
            }
        }

        [JavaFlags(17)]
        public void setGapType(int gapType)
        {
            this.gapType = gapType;
        }

        [JavaFlags(4)]
        public override void onResetParameters()
        {
            base.onResetParameters();
            // Each offset is converted back to display units and remembered before the parameter
            // is dropped, so that the next setThin(true) with no current operation starts from the
            // same values.
            thin = false;
            if (outsideOffset != null)
                previousOutsideOffset = modelToDisplayDistanceUnits(outsideOffset.getDoubleValue());
            outsideOffset = null;
            if (insideOffset != null)
                previousInsideOffset = modelToDisplayDistanceUnits(insideOffset.getDoubleValue());
            insideOffset = null;
        }

        [JavaFlags(4)]
        public override void onSetParameters()
        {
            base.onSetParameters();
            IThinProducer ithinproducer = (IThinProducer)getCurrentOperation();
            if (ithinproducer != null)
                thin = ithinproducer.isThin();
            // setThin runs even when thin is false; in that case it only stores the flag.
            setThin(thin);
        }

        private bool isThinValid()
        {
            // A missing offset counts as 0 here.
            double d = outsideOffset != null ? outsideOffset.getDouble().doubleValue() : 0.0D;
            double d1 = insideOffset != null ? insideOffset.getDouble().doubleValue() : 0.0D;
            int i;
            // In thin mode the offsets fail when either parameter is missing or invalid, when
            // either value fails the distance-from-zero check, when their sum fails the distance
            // check, or when both are 0 (outside 2 with inside 0 can pass, 0 with 0 cannot);
            // outside thin mode this always passes.
            if (thin && (insideOffset == null || !insideOffset.isValid() || outsideOffset == null || !outsideOffset.isValid() || !BoundsChecker.checkDistanceFromZero(new java.lang.Double(d)) || !BoundsChecker.checkDistanceFromZero(new java.lang.Double(d1)) || !BoundsChecker.checkDistance(new java.lang.Double(d + d1)) || d == 0.0D && d1 == 0.0D))
                i = 0;
            else
                i = 1;
            return i != 0;
        }

        private IDoubleParameter outsideOffset;
        private IDoubleParameter insideOffset;
        private double previousOutsideOffset;
        private double previousInsideOffset;
        private int gapType;
        private bool thin;
    }


}
