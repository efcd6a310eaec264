/*
 * Holds the angle, distance and flip settings of an angle-distance chamfer on topology. Each
 * setter stores a value and calls noteChanges only when the value differs from the current one.
 */
namespace com.renvonix.design.client
{
    using com.renvonix.geometry;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using java.io;

    public sealed class ChamferADMediator : TopologyMediator
    {
        private com.renvonix.geometry.AngleUV angle;

        private double distance;

        private bool flip;

        /// <summary>
        /// Starts with a zero angle and a distance of 0.5; flip starts false.
        /// </summary>
        public ChamferADMediator(DesignContext context) : base(context, java.lang.Class.FromType(typeof(ITopologyOperation)))
        {
            this.angle = AngleUV.ZERO;
            this.distance = 0.5;
        }

        public AngleUV getAngle()
        {
            return this.angle;
        }

        public double getDistance()
        {
            return this.distance;
        }

        public bool getFlip()
        {
            return this.flip;
        }

        /// <summary>
        /// Compared with Equals, so passing an equal AngleUV instance does not trigger noteChanges.
        /// </summary>
        public void setAngle(AngleUV angle)
        {
            if (!this.angle.Equals(angle))
            {
                this.angle = angle;
                this.noteChanges();
            }
        }

        public void setDistance(double distance)
        {
            if (this.distance != distance)
            {
                this.distance = distance;
                this.noteChanges();
            }
        }

        public void setFlip(bool flip)
        {
            if (this.flip != flip)
            {
                this.flip = flip;
                this.noteChanges();
            }
        }

        public override ITopologyOperation newOperation()
        {
            return null;
        }

        public override void updateCurrentOperation()
        {
        }
    }
}
