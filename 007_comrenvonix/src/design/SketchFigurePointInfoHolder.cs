/*
 * Holds a point defined on a sketch figure: the sketch member, the design sketch, a primitive id
 * and a parameter value. canCommit requires the member, sketch and id to be non-null. The
 * parameter value is never checked, so any double is accepted, and the getters return the stored
 * values unchanged.
 */
using com.renvonix.constraint;

namespace com.renvonix.design
{
    public class SketchFigurePointInfoHolder : PointInfoHolder
    {
        private IMember sketchMember;
        private IDesignSketch designSketch;
        private string primitiveId;
        private double parameterValue;

        public SketchFigurePointInfoHolder(IMember sketchMember, IDesignSketch sketch, string primitiveId, double parameterValue)
        {
            this.sketchMember = sketchMember;
            this.designSketch = sketch;
            this.primitiveId = primitiveId;
            this.parameterValue = parameterValue;
        }

        override public bool canCommit()
        {
            bool canCommit;
            // Only null is tested, so an empty primitive id still passes.
            if (sketchMember == null || designSketch == null || primitiveId == null)
            {
                canCommit = false;
            }
            else
            {
                canCommit = true;
            }

            return canCommit;
        }

        public virtual string getPrimitiveId()
        {
            return primitiveId;
        }

        public virtual double getParameterValue()
        {
            return parameterValue;
        }

        public virtual IDesignSketch getSketch()
        {
            return designSketch;
        }

        public virtual IMember getSketchMember()
        {
            return sketchMember;
        }
    }
}
