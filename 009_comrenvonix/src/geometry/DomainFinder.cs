/*
 * Classifies where a UV point lies relative to the span of a line, circular arc or elliptical arc:
 * within it (0), beyond its start (1) or beyond its end (2). The constructor registers one
 * connector per figure class with a Router. getDomain hands the figure and point to the router,
 * whose chosen connector writes the answer into this instance's domain field, and then reads that
 * field back. The arc connectors record handedness and then call findDomain, which compares angles
 * about the arc's centroid. Results and intermediate angles live in instance fields, so each call
 * overwrites the previous one.
 */
using System;
using System.ComponentModel;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.renvonix.utils;

namespace com.renvonix.geometry {
	[Serializable()]
    public class DomainFinder
    {
        /// <summary>
        /// findDomain and LineConnector assign the literal values 0, 1 and 2, which match these
        /// constants.
        /// </summary>
        public const int DOMAIN_WITHIN = 0;
        public const int DOMAIN_OUTSIDE_START_POINT = 1;
        public const int DOMAIN_OUTSIDE_END_POINT = 2;
	/// <summary>
	/// The arc connectors set this just before calling findDomain, which reads it to choose which
	/// angular range counts as inside.
	/// </summary>
	private bool rightHanded;
	private int domain;
	/// <summary>
	/// These hold the angles of the end, the point and the start about the transformed centroid;
	/// they are written and read only inside findDomain.
	/// </summary>
	private AngleUV endAngle;
	private AngleUV pointAngle;
	private AngleUV startAngle;
        private Router router;
        private IRouteConnector circularArcConnector;
        private IRouteConnector ellipticalArcConnector;
        private IRouteConnector lineConnector;

        public DomainFinder()
        {
            this.router = new Router();
            this.circularArcConnector = new CircularArcConnector(this);
            this.ellipticalArcConnector = new EllipticalArcConnector(this);
            this.lineConnector = new LineConnector(this);
            this.router.registerConnector(java.lang.Class.FromType(typeof(LineUV)), this.lineConnector);
            this.router.registerConnector(java.lang.Class.FromType(typeof(CircularArcUV)), this.circularArcConnector);
            this.router.registerConnector(java.lang.Class.FromType(typeof(EllipticalArcUV)), this.ellipticalArcConnector);
        }

        public virtual int getDomain(FigureUV figure, PointUV point)
        {
	    DomainFinder _this = this;
	    // The connector chosen by the router sets domain as a side effect, so domain must be read
	    // only after execute returns.
	    this.router.execute(figure, point);
	    return _this.getDomain();
        }

        private void findDomain(FigureUV arc, PointUV point)
        {
	    DomainFinder domFinder = this;
	    PointUV centroid = arc.getCentroid();
	    PointUV start = arc.getStart();
	    PointUV end = arc.getEnd();
	    // A point equal to either end point is inside, and no angles are measured for it.
	    if (point.Equals(start) || point.Equals(end))
	    {
	    domFinder.domain = 0;
	    }
	    else
	    {
	    // All four points go through the same transform, so their angles about the transformed
	    // centroid can be compared.
	    TransformUV transform = domFinder.getTransform(centroid, start);
	    PointUV pointUNeutral = transform.transform(centroid);
	    PointUV pointUVStart = transform.transform(start);
	    PointUV pointUVEnd = transform.transform(end);
	    PointUV pointUVPoint = transform.transform(point);
	    domFinder.startAngle = pointUNeutral.findAngle(pointUVStart);
	    domFinder.pointAngle = pointUNeutral.findAngle(pointUVPoint);
	    domFinder.endAngle = pointUNeutral.findAngle(pointUVEnd);
	    // Each difference is wrapped to the shorter way round the circle. For example, a point at
	    // 0.1 and a start at 6.2 differ by 6.1; 2*PI - 6.1 is about 0.18, so startDelta becomes
	    // about 0.18.
	    double startDelta = java.lang.Math.abs(domFinder.pointAngle.getRadians() - domFinder.startAngle.getRadians());
	    double endDelta = java.lang.Math.abs(domFinder.pointAngle.getRadians() - domFinder.endAngle.getRadians());
	    startDelta = java.lang.Math.min(startDelta, AngleUV.TWO_PI.getRadians() - startDelta);
	    endDelta = java.lang.Math.min(endDelta, AngleUV.TWO_PI.getRadians() - endDelta);
		// For right-handed arcs, inside means strictly between ZERO and endAngle. The lower bound
		// is ZERO, not startAngle.
		if (domFinder.isRightHanded())
		{
			bool atStartBounds = (domFinder.pointAngle.getRadians() > AngleUV.ZERO.getRadians()) ? true : false;
			bool atEndBounds = (domFinder.pointAngle.getRadians() < domFinder.endAngle.getRadians()) ? true : false;
			// A point within 1E-09 radians of either end also counts as inside. Otherwise the
			// nearer end wins, and a tie goes to the end. Example: with start 0, end 1.57 and
			// point 3.0, startDelta is 3.0 and endDelta is 1.43, so domain becomes 2.
			if ((atStartBounds && atEndBounds) == true || (startDelta < 1E-09 || endDelta < 1E-09))
			{
				domFinder.domain = 0;
			}
			else if (startDelta < endDelta)
			{
				domFinder.domain = 1;
			}
			else
			{
				domFinder.domain = 2;
			}
		}
		else
		{
			// This is the mirrored test: for left-handed arcs, inside means strictly between
			// endAngle and TWO_PI.
			bool atStartBounds = (domFinder.pointAngle.getRadians() > domFinder.endAngle.getRadians()) ? true : false;
			bool atEndBounds = (domFinder.pointAngle.getRadians() < AngleUV.TWO_PI.getRadians()) ? true : false;
			if ((atStartBounds && atEndBounds) == true || (startDelta < 1E-09 || endDelta < 1E-09))
			{
				domFinder.domain = 0;
			}
			else if (startDelta < endDelta)
			{
				domFinder.domain = 1;
			}
			else
			{
				domFinder.domain = 2;
			}
		}
	    }
        }

        private int getDomain()
        {
	    return this.domain;
        }

        private bool isRightHanded()
        {
	    return this.rightHanded;
        }

        /// <summary>
        /// Builds a TransformUV from the cosine and sine of start's angle about center and from the
        /// negated center coordinates. findDomain and EllipticalArcConnector then measure points in
        /// that frame.
        /// </summary>
        private TransformUV getTransform(PointUV center, PointUV start)
        {
	    AngleUV angleUv = center.findAngle(start);
	    TransformUV transformUv =
			    new TransformUV(angleUv.getCosine(), -angleUv.getSine(), angleUv.getSine(), angleUv.getCosine(),
                                    -center.u, -center.v);
	    PointUV pointUv = transformUv.transform(start);
	    return transformUv;
        }

        /// <summary>
        /// This must run before findDomain on each call, because findDomain branches on the stored
        /// value.
        /// </summary>
        private void setRightHanded(bool isRightHanded)
        {
	    this.rightHanded = isRightHanded;
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public virtual object MemberwiseClone()
        {
	    ObjectImpl.clone(this);
	    return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
	    return ObjectImpl.jloToString(this);
        }

        /// <summary>
        /// Handles CircularArcUV figures by storing the arc's hand rule and then running findDomain
        /// on the arc unchanged.
        /// </summary>
        [JavaFlags(32)]
        [JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
        [InnerAttribute]
        public class CircularArcConnector : IRouteConnector
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private DomainFinder _enclosing;

            public virtual void execute(object instance, object argument)
            {
                PointUV point = (PointUV) argument;
                CircularArcUV circularArc = (CircularArcUV) instance;
                this._enclosing.setRightHanded(circularArc.isRightHandRule());
                this._enclosing.findDomain(circularArc, point);
            }

            /// <summary>
            /// Keeps the enclosing finder, whose private fields execute writes through.
            /// </summary>
            public CircularArcConnector(DomainFinder enclosing_instance)
            {
                this._enclosing = enclosing_instance;
                if (enclosing_instance != null)
                    return;
                ObjectImpl.getClass(enclosing_instance);
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Handles EllipticalArcUV figures. It builds a frame from the center and the major radius
        /// point, rebuilds the arc in that frame, and runs findDomain on the rebuilt arc.
        /// </summary>
        [JavaFlags(32)]
        [JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
        [InnerAttribute]
        public class EllipticalArcConnector : IRouteConnector
        {
            [JavaFlags(32770)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private DomainFinder _enclosing;

            public virtual void execute(object instance, object argument)
            {
                PointUV point = (PointUV) argument;
                EllipticalArcUV ellipticalArc = (EllipticalArcUV) instance;
                this._enclosing.setRightHanded(ellipticalArc.isRightHandRule());
                PointUV majorRadiusPoint = ellipticalArc.getMajorRadiusPoint();
                TransformUV transform = this._enclosing.getTransform(ellipticalArc.getCenter(), majorRadiusPoint);
                PointUV center = transform.transform(ellipticalArc.getCenter());
                PointUV majorPoint = transform.transform(majorRadiusPoint);
                PointUV minorPoint = transform.transform(ellipticalArc.getMinorRadiusPoint());
                PointUV start = transform.transform(ellipticalArc.getStart());
                PointUV end = transform.transform(ellipticalArc.getEnd());
                // The original hand rule is passed through unchanged to the rebuilt arc.
                EllipticalArcUV localArc = new EllipticalArcUV(center, majorPoint, minorPoint, start, end,
                                                              ellipticalArc.isRightHandRule());
                // The point must go through the same transform as the arc, or its angle would be
                // measured in a different frame from start and end.
                PointUV localPoint = transform.transform(point);
                this._enclosing.findDomain(localArc, localPoint);
            }

            public EllipticalArcConnector(DomainFinder enclosing_instance)
            {
                this._enclosing = enclosing_instance;
                if (enclosing_instance != null)
                    return;
                ObjectImpl.getClass(enclosing_instance);
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }

        /// <summary>
        /// Handles LineUV figures by comparing distance sums only. It sets domain directly and
        /// leaves rightHanded and the angle fields untouched.
        /// </summary>
        [JavaFlags(32)]
        [JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
        [InnerAttribute]
        public class LineConnector : IRouteConnector
        {
            [JavaFlags(32770)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private DomainFinder _enclosing;

            public virtual void execute(object instance, object argument)
            {
                PointUV point = (PointUV) argument;
                LineUV line = (LineUV) instance;
                // The point lies on the segment when its distances to start and end add up to the
                // segment length within 1E-06. Example: start (0,0), end (4,0) and point (1,0)
                // give 1 + 3 - 4 = 0, so domain becomes 0.
                if (point.distance(line.getStart()) + point.distance(line.getEnd()) - line.getStart().distance(line.getEnd()) < 1E-06)
                {
                    this._enclosing.domain = 0;
                }
                else if (point.distance(line.getStart()) + line.getStart().distance(line.getEnd()) - point.distance(line.getEnd()) < 1E-06)
                {
                    this._enclosing.domain = 1;
                }
                else
                {
                    this._enclosing.domain = 2;
                }
            }

            public LineConnector(DomainFinder enclosing_instance)
            {
                this._enclosing = enclosing_instance;
                if (enclosing_instance != null)
                    return;
                ObjectImpl.getClass(enclosing_instance);
            }

            [JavaFlags(4227077)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
    }
}
