/*
 * Draws the end view of a thread as a single circular arc around a node's centroid. The arc's
 * radius is half the minor diameter, and it runs from the start angle to the start angle plus the
 * empty angle. The constructor stores both angles and then builds the arc. generateFigure clears
 * the figure and rebuilds it from the stored values.
 */
using vjcor = com.ms.vjsharp.cor;
using vjlang = com.ms.vjsharp.lang;
using jlang = java.lang;
using jmath = java.math;
using jio = java.io;
using jnet = java.net;
using jsecurity = java.security;
using jutil = java.util;
using jzip = java.util.zip;
using com.renvonix.geometry;

using com.fenvovio.jgl;

namespace com.renvonix.drawing
{
    /// <summary> 
    /// ThreadFigureRadialUV.java
    /// 
    /// Defines a UV space representation of an internal or external threadform (diameter is perpendicular
    /// to the plane of the sketch region in which the thread is placed).
    /// </summary>
    public class ThreadFigureRadialUV : ThreadFigureUV {
        private AngleUV startAngle;
        private AngleUV emptyAngle;

        public ThreadFigureRadialUV(NodeUV locator, double minorDiameter, AngleUV startAngle, AngleUV emptyAngle) : base(locator, minorDiameter) {
            this.startAngle = startAngle;
            this.emptyAngle = emptyAngle;
            // This call must come after both angles are assigned, because generateFigure reads
            // them.
            generateFigure();
        }
        
        public override void generateFigure() {
            clearFigure();
            double r = getMinorDiameter() * 0.5;
            PointUV c = ((NodeUV)getLocator()).getCentroid();
            AngleUV ea = startAngle.add(emptyAngle);
            // Angles are measured from the +v axis toward +u. A zero start angle gives sine 0 and
            // cosine 1, so p1 = (c.u, c.v + r).
            PointUV p1 = new PointUV(c.u + startAngle.getSine() * r, c.v + startAngle.getCosine() * r);
            PointUV p2 = new PointUV(c.u + ea.getSine() * r, c.v + ea.getCosine() * r);
            CircularArcUV arc = new CircularArcUV(c, p1, p2);
            arc.setRightHandRule(true);
            addFigure(arc);
        }
        
        public override AngleUV getStartAngle() {
            return startAngle;
        }

        public virtual AngleUV getEmptyAngle() {
            return emptyAngle;
        }   
    }
} //com.renvonix.drawing
