/*
 * Presents a straight-line sub-figure of a composite sketch figure as an IADSketchLine for COM
 * callers. Start, End and Length each check the owner's validity, cast the stored sub-figure to
 * LineUV and read from it. Points come back as new RenvonixOwnedSketchPoint wrappers sharing the
 * owner. Failures are wrapped as Throwable for the ExceptionMap singleton, after which null or -1
 * is returned.
 */
using System;

using System.Runtime.InteropServices;
using com.ms.com;
using com.ms.win32;
using com.ms.dll;

using com.ms.vjsharp.com;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using Throwable = java.lang.Throwable;

namespace com.renvonix.automation {

    [ClassInterface(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    public class RenvonixOwnedSketchLine 
            : RenvonixOwnedSketchFigure, ValreVo.IADSketchLine
    {
        public RenvonixOwnedSketchLine(RenvonixSketchFigure owner
            ,com.renvonix.geometry.FigureUV figureLine)
                : base(owner, figureLine)
        {
        }

        //
        // RenvonixSketchLine specific methods
        //
        public virtual ValreVo.IADSketchPoint get_Start() {
           try {
               // An invalid owner returns null without a handler call. A null line makes getStart
               // throw, and the catch handles that.
               if (isObjectValid()) {
                   com.renvonix.geometry.LineUV line = getLine();
                   com.renvonix.geometry.PointUV point = line.getStart();
                   return new RenvonixOwnedSketchPoint(getOwner(), point);
                }               
           }
            catch (Exception e) {
                Throwable t = ThrowableWrapper.wrapThrowable(e);
                ExceptionMap.getSingleton().handleException(t);
            }
            return null;
        }

        public virtual ValreVo.IADSketchPoint get_End() {
            try {
                if (isObjectValid()) {
                    com.renvonix.geometry.LineUV line = getLine();
                    com.renvonix.geometry.PointUV point = line.getEnd();
                    return new RenvonixOwnedSketchPoint(getOwner(), point);
                }
            }
            catch (Exception e) {
                Throwable t = ThrowableWrapper.wrapThrowable(e);
                ExceptionMap.getSingleton().handleException(t);
            }
            return null;
        }


        public virtual double get_Length() {
            try {
                 if (isObjectValid()) {               
                     com.renvonix.geometry.LineUV line = getLine();
                     // Length comes from LineUV; -1 marks an invalid owner or a handled failure.
                     return line.getLength();
                }
            }
            catch (Exception e) {
                Throwable t = ThrowableWrapper.wrapThrowable(e);
                ExceptionMap.getSingleton().handleException(t);
            }
            return -1;
        }

        public override ValreVo.ADGeometryType get_FigureType()
        {           
            // This is constant and returned without a validity check.
            return ValreVo.ADGeometryType.igeometryLine2d;
        }

        private com.renvonix.geometry.LineUV getLine()
        {           
            // A sub-figure of another type throws InvalidCastException here, which the calling
            // getter catches.
            return (com.renvonix.geometry.LineUV) getCompositeSubFigure();
        }

        ValreVo.IADSketchPoint ValreVo.IADSketchLine.End { get { return get_End(); } }
        double ValreVo.IADSketchLine.Length { get { return get_Length(); } }
        ValreVo.IADSketchPoint ValreVo.IADSketchLine.Start { get { return get_Start(); } }
        ValreVo.ADGeometryType ValreVo.IADSketchFigure.FigureType { get { return get_FigureType(); } }
    }
 }
