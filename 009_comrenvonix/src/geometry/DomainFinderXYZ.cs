/*
 * Mirrors the UV domain finder for 3-D figures. The constructor registers a connector per class
 * for LineXYZ, CircularArcXYZ and EllipticalArcXYZ with a Router, and getDomain routes a figure
 * and a PointXYZ through it. getDomain then reads back the domain field the connector wrote: 0 for
 * within, 1 for beyond the start, 2 for beyond the end. The line connector decides from distance
 * sums alone. The circular-arc connector stores the arc's hand rule before delegating to
 * findDomain. All results pass through instance fields, so each call replaces the last one's.
 */
using System;
using System.ComponentModel;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.renvonix.utils;

namespace com.renvonix.geometry {
	[Serializable()]
    public class DomainFinderXYZ
    {
        /// <summary>
        /// The line connector writes these as the literals 0, 1 and 2.
        /// </summary>
        public const int DOMAIN_WITHIN = 0;
        public const int DOMAIN_OUTSIDE_START_POINT = 1;
        public const int DOMAIN_OUTSIDE_END_POINT = 2;
        /// <summary>
        /// Written by setRightHanded just before findDomain on the circular-arc path.
        /// </summary>
        private bool rightHanded;
        private int domain;
        private AngleUV endAngle;
        private AngleUV pointAngle;
        private AngleUV startAngle;
        /// <summary>
        /// Maps a figure's class to its connector. It is filled once in the constructor and only
        /// read afterward.
        /// </summary>
        private Router router;
        private IRouteConnector circularArcConnector;
        private IRouteConnector ellipticalArcConnector;
        private IRouteConnector lineConnector;

        public DomainFinderXYZ()
        {
            this.router = new Router();
            this.circularArcConnector = new CircularArcConnector(this);
            this.ellipticalArcConnector = new EllipticalArcConnector(this);
            this.lineConnector = new LineConnector(this);
            this.router.registerConnector(java.lang.Class.FromType(typeof(LineXYZ)), this.lineConnector);
            this.router.registerConnector(java.lang.Class.FromType(typeof(CircularArcXYZ)), this.circularArcConnector);
            this.router.registerConnector(java.lang.Class.FromType(typeof(EllipticalArcXYZ)), this.ellipticalArcConnector);
        }

        /// <summary>
        /// execute must finish before domain is read, and the value stays in the field until the
        /// next call.
        /// </summary>
        public virtual int getDomain(FigureXYZ figure, PointXYZ point)
        {
	    DomainFinderXYZ _this = this;
	    this.router.execute(figure, point);
	    return _this.getDomain();
        }

        private void findDomain(FigureXYZ arc, PointXYZ point)
        {

        }

        private int getDomain()
        {
	    return this.domain;
        }

        private bool isRightHanded()
        {
	    return this.rightHanded;
        }

        private TransformXYZ getTransform(PointXYZ center, PointXYZ start)
        {
	    TransformXYZ transform = null;
	    return transform;
        }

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

        [JavaFlags(32)]
        [JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
        [InnerAttribute]
        public class CircularArcConnector : IRouteConnector
        {
            [JavaFlags(32770)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private DomainFinderXYZ _enclosing;

            /// <summary>
            /// Handedness is stored first so that it is already in place when findDomain runs.
            /// </summary>
            public virtual void execute(object instance, object argument)
            {
                PointXYZ point = (PointXYZ) argument;
                CircularArcXYZ circularArc = (CircularArcXYZ) instance;
                this._enclosing.setRightHanded(circularArc.isRightHandRule());
                this._enclosing.findDomain(circularArc, point);
            }

            public CircularArcConnector(DomainFinderXYZ enclosing_instance)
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

        [JavaFlags(32)]
        [JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
        [InnerAttribute]
        public class EllipticalArcConnector : IRouteConnector
        {
            [JavaFlags(32770)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private DomainFinderXYZ _enclosing;

            public virtual void execute(object instance, object argument)
            {
            }

            public EllipticalArcConnector(DomainFinderXYZ enclosing_instance)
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
        /// Classifies points against LineXYZ figures only; it never touches handedness or the angle
        /// fields.
        /// </summary>
        [JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
        [JavaFlags(32)]
        [InnerAttribute]
        public class LineConnector : IRouteConnector
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private DomainFinderXYZ _enclosing;

            public virtual void execute(object instance, object argument)
            {
                PointXYZ point = (PointXYZ) argument;
                LineXYZ line = (LineXYZ) instance;
                // Triangle test: the point is on the segment when its distances to both ends sum
                // to the segment length within 1E-06. Example: start (0,0,0), end (0,0,6) and
                // point (0,0,2) give 2 + 4 - 6 = 0, so domain becomes 0.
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

            /// <summary>
            /// Keeps the finder whose domain field execute sets.
            /// </summary>
            public LineConnector(DomainFinderXYZ enclosing_instance)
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
