
/*
 * Represents one point of an owned sketch figure, such as an arc or line end, as an
 * IADSketchPoint. It keeps the PointUV itself and passes null as the base sub-figure. Validity,
 * sketch and root still come from the owner.
 */
using System.Runtime.InteropServices;
using com.ms.com;
using com.ms.win32;
using com.ms.dll;

using com.ms.vjsharp.com;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.automation
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    public class RenvonixOwnedSketchPoint 
            : RenvonixOwnedSketchFigure, ValreVo.IADSketchPoint
    {
        /// <summary>
        /// This holds the point's coordinates, with u mapping to X and v to Y.
        /// </summary>
        private com.renvonix.geometry.PointUV figurePoint = null;

        public RenvonixOwnedSketchPoint(RenvonixSketchFigure owner
            ,com.renvonix.geometry.PointUV figurePoint)
                : base(owner,null)
        {
            this.figurePoint = figurePoint;
        }
                      
        //
        // public methods
        //
        public override ValreVo.ADObjectType get_Type() {
            return ValreVo.ADObjectType.iadSketchFigure;
        }

        public virtual double get_X() {
            // The value is read with no validity check or try block, so a null point throws
            // straight to the caller.
            return figurePoint.u;
        }


        public virtual double get_Y() {
            return figurePoint.v;
        }


        public virtual bool get_IsSketchNode() {
            // This always returns false, so these points never report as sketch nodes.
            return false;
        }

        public override ValreVo.ADGeometryType get_FigureType() {
            return ValreVo.ADGeometryType.igeometryPoint2d;
        }
        bool ValreVo.IADSketchPoint.IsSketchNode { get { return get_IsSketchNode(); } }
        double ValreVo.IADSketchPoint.X { get { return get_X(); } }
        double ValreVo.IADSketchPoint.Y { get { return get_Y(); } }
        ValreVo.ADObjectType ValreVo.IADSketchFigure.Type { get { return get_Type(); } }
        ValreVo.ADGeometryType ValreVo.IADSketchFigure.FigureType { get { return get_FigureType(); } }
    }
}
