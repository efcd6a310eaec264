/*
 * Holds the locator figure and minor diameter that every threadform figure shares, and chooses
 * which kind of figure to build. createThreadFigureUV picks the subclass from the locator's
 * runtime type and the end flag. Each subclass draws its own geometry in generateFigure, which is
 * abstract here. The base constructor only stores its two values and draws nothing, so a subclass
 * must call generateFigure once its own fields are set.
 */
using System;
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

namespace com.renvonix.drawing
{
    /// <summary>
    /// ThreadFigureUV.java
    /// 
    /// Defines a UV space representation of an internal or external threadform.
    /// </summary>
    [vjcor.JavaInterfaces("1;com/renvonix/geometry/IDecoratorFigure;")]
    public abstract class ThreadFigureUV : CompositeFigureUV, IDecoratorFigure {

	    [vjcor.JavaFlags(4)]
	    public FigureUV locator;
	    [vjcor.JavaFlags(4)]
	    public double minorDiameter;

        [vjcor.JavaFlags(4)]
        public ThreadFigureUV(FigureUV locator, double minorDiameter) {
            this.locator = locator;
            this.minorDiameter = minorDiameter;
        }
    
        [vjcor.JavaFlags(1028)]
        public abstract void generateFigure();
        
        /// <summary>
        /// A NodeUV locator gives a radial figure, which uses only the two angles. A LineUV locator
        /// gives an end figure when isThreadEnd is set, and otherwise an axial figure that uses the
        /// chamfer and runout arguments. Any other locator, including null, returns null, so
        /// callers must check the result.
        /// </summary>
        public static ThreadFigureUV createThreadFigureUV(FigureUV locator, bool isRunoutVisible, double minorDiameter, double majorDiameter, double chamferDiameter, double chamferHeight, bool isThreadEnd,
            AngleUV startAngle, AngleUV emptyAngle) {
            ThreadFigureUV t;
            if (locator is NodeUV) {
                t = new ThreadFigureRadialUV((NodeUV)locator, minorDiameter, startAngle, emptyAngle);                
            } else if (locator is LineUV) {
                if(isThreadEnd) {
                    t = new ThreadFigureEndUV((LineUV)locator, minorDiameter, majorDiameter);
                }
                else {
                    t = new ThreadFigureAxialUV((LineUV)locator, minorDiameter, majorDiameter, chamferDiameter, chamferHeight, isRunoutVisible);
                }
            } else {
                t = null;
            }
            return t;
        }
    
        public virtual FigureUV getLocator() {
            return locator;
        }
        
        public virtual double getMinorDiameter() {
            return minorDiameter;
        }
        
        public virtual void setPaperSpaceScale(double paperScale) {
            // do nothing
        }

        /// <summary>
        /// Calls ObjectImpl.clone on this object, then returns the copy made by the base class's
        /// MemberwiseClone.
        /// </summary>
        [vjcor.JavaFlags(4227077)]
        [vjcor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public new virtual System.Object MemberwiseClone()
        {
            vjlang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [vjcor.JavaFlags(4227073)]
        public override System.String ToString()
        {
            return vjlang.ObjectImpl.jloToString(this);
        }
    } //ThreadFigureUV
} //com.renvonix.drawing
