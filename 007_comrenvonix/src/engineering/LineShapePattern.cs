/*
 * Places copies of one shape along a straight line at a fixed pitch. The line's direction comes
 * from the base class's angle. `getPatternShapes` builds a map from pair keys to shapes, and
 * `setIndexedParameters` can replace the pitch before that map is built.
 */
#region

using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.fenvovio.jgl;
using java.lang;

#endregion

namespace com.renvonix.engineering
{
    public class LineShapePattern : Standard2DShapePattern
    {
        private double pitch;

        public LineShapePattern(Standard2DShape shape, double pitch, AngleUV angle, int shapeCount)
            : base(shape, angle, shapeCount)
        {
            this.pitch = pitch;
        }

        public override HashMap getPatternShapes()
        {
            HashMap result = new HashMap();
            AngleUV rotAngle = getAngle();
            double pitch = getPitch();
            int numShapes = getNumShapes();
            Standard2DShape shape = getShape();
            // Step between neighbouring shapes. For example, an angle of 0 with a pitch of 10
            // gives (10, 0), so three shapes are shifted by moveVector, moveVector + (10, 0) and
            // moveVector + (20, 0).
            VectorUV pitchVect = new VectorUV(rotAngle.getCosine() * pitch, rotAngle.getSine() * pitch);

            VectorUV moveVector = shape.computeShapeOriginMoveVector();
            result.add((new Pair(new Integer(0), new Integer(0))), shape.transform(moveVector, AngleUV.ZERO));

            // Shape 0 is already added above, so a count of 0 or 1 still yields exactly one entry.
            // All keys use 0 as their first element.
            for (int i = 1; i < numShapes; i++)
            {
                Standard2DShape holeShape = getShape().transform(moveVector.add(pitchVect.scale(i)), AngleUV.ZERO);
                result.add((new Pair(new Integer(0), new Integer(i))), holeShape);
            }

            return result;
        }

        public virtual double getPitch()
        {
            return pitch;
        }

        public virtual void setPitch(double pitch)
        {
            this.pitch = pitch;
        }

        public override void setIndexedParameters(HashMap indexedParameters)
        {
            base.setIndexedParameters(indexedParameters);
            IDoubleParameter pitchParam = (IDoubleParameter)indexedParameters.get(LINE_PATTERN_PITCH_KEY);
            // Pitch changes only when the map has a parameter under this key; otherwise the
            // current pitch is kept.
            if (pitchParam != null)
            {
                pitch = pitchParam.getDoubleValue();
            }
        }
    }
}
