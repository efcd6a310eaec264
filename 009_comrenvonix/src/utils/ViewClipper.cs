/*
 * Holds read-only settings for clipping a view: a clipping figure, an offset point that defaults
 * to PointUV.ORIGIN_UV, and an exclusive flag that defaults to false. Each public constructor
 * fills in the defaults it lacks and delegates to the private one, which is the only place fields
 * are set.
 */
using System;

using java.io;
using com.renvonix.utils;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using java.util;
using com.ms.vjsharp.lang;
namespace com.renvonix.utils
{
    [Serializable()]
    public class ViewClipper
    {
	    private FigureUV clippingFigure;
	    private PointUV offsetPoint;
	    /// <summary>
	    /// Holds the isExclusive argument; no public constructor takes both an offset and this
	    /// flag, so it is true only with the origin offset.
	    /// </summary>
	    private bool ob;

	    public ViewClipper(FigureUV clippingFigure)
		    : this(clippingFigure, PointUV.ORIGIN_UV, false) {
	    }

	    public ViewClipper(FigureUV clippingFigure, bool isExclusive)
		    : this(clippingFigure, PointUV.ORIGIN_UV, isExclusive) {
	    }

	    public ViewClipper(FigureUV clippingFigure, PointUV offsetPoint)
		    : this(clippingFigure, offsetPoint, false) {
	    }

	    private ViewClipper(FigureUV clippingFigure, PointUV offsetPoint, bool isExclusive) {
		    this.clippingFigure = clippingFigure;
		    this.ob = isExclusive;
		    this.offsetPoint = offsetPoint;
	    }

	    public virtual FigureUV getClippingFigure() {
		    FigureUV result = clippingFigure;
		     return result;
	    }

	    public virtual PointUV getOffsetPoint() {
		    PointUV result = offsetPoint;
		     return result;
	    }
    	
	    /// <summary>
	    /// Builds a new translation from offsetPoint on each call instead of caching one.
	    /// </summary>
	    public virtual TransformUV getOffsetTransform() {
		    TransformUV result = TransformUV.newTranslation(offsetPoint);
		     return result;
	    }

	    public virtual bool isExclusive() {
		    bool result = this.ob;
		     return result;
	    }

	    /// <summary>
	    /// Gives a multi-line dump of the object's base text, the figure and the offset; the
	    /// exclusive flag is left out.
	    /// </summary>
	    public override System.String ToString() {
		    System.String s = new System.Text.StringBuilder().Append(ObjectImpl.jloToString(this)).Append("\n").ToString();
		    s = new System.Text.StringBuilder().Append(s).Append(" clippingFigure =\n").ToString();
		    s = new System.Text.StringBuilder().Append(s).Append(clippingFigure).Append("\n").ToString();
		    s = new System.Text.StringBuilder().Append(s).Append(" offsetPoint = ").Append(offsetPoint).Append("\n").ToString();
		     return s;
	    }

		/// <exception cref="CloneNotSupportedException">
		/// </exception>
		public virtual object MemberwiseClone() {
			ObjectImpl.clone(this);
			object tempObject;
			tempObject = base.MemberwiseClone();
			return tempObject;
		} //--Clone
	}
}
