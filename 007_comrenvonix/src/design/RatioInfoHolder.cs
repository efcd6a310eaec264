/*
 * Abstract point holder that carries a ratio and shows the ratio option. The ratio is stored and
 * returned exactly as given, with no range check, and setRatio can replace it.
 */
namespace com.renvonix.design
{
    public abstract class RatioInfoHolder : PointInfoHolder
    {
        private double ratio;

        public RatioInfoHolder(double ratio)
        {
            this.ratio = ratio;
        }

        public virtual double getRatio()
        {
            return ratio;
        }

        ///
        /// <returns>true
        /// </returns>
        override public bool isRatioOptionVisible()
        {
            return true;
        }

        public virtual void setRatio(double ratio)
        {
            this.ratio = ratio;
        }
    }

}
