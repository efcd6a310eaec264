/*
 * Base for point holders that turns off the angle and distance options for every point type and
 * leaves the other options to subclasses.
 */
namespace com.renvonix.design
{
    public abstract class PointInfoHolder : GeometryInfoHolder
    {
        ///
        /// <returns>false
        /// </returns>
        override public bool isAngleVisible()
        {
            return false;
        }

        ///
        /// <returns>false
        /// </returns>
        override public bool isDistanceVisible()
        {
            return false;
        }

        public PointInfoHolder()
        {
        }
    }

}
