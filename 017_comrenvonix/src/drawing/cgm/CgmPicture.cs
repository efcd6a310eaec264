/*
 * Builds a picture from CGM drawing calls. Each method maps its coordinates into device space with
 * x' = ax·x + bx and y' = ay·y + by, wraps the result in a CgmPrimitive or CgmFigure, copies the
 * current fill, edge, line, marker or text attributes onto it and appends it to PrimList. The
 * constructor copies the scale factors and attribute values from the CgmContext into this
 * picture's own fields. Béziers and elliptical arcs are turned into sampled points and routed
 * through polygon. render hands the collected list back to the context to draw.
 */
namespace com.renvonix.drawing.cgm {
    using System;
    using com.renvonix.geometry;

    public class CgmPicture : Cgm {
        public CgmPrimList PrimList;
        public CgmContext cgm;

        /// <summary>
        /// E_SEGM is the number of points sampled along an elliptical arc; B_SEGM1 and B_SEGM2 feed
        /// the Bézier segment count in bezier.
        /// </summary>
        public const int E_SEGM = 45;
        public const int B_SEGM1 = 8;
        public const int B_SEGM2 = 4;

        public java.awt.Font DefaultFont;
        /// <summary>
        /// Most recent text not marked final; the next appended text links back to it.
        /// </summary>
        public CgmText PreviousText;

        public CgmPicture(CgmContext mf, String n) {
            // Primitives in insertion order, starting with room for 1000 and growing by 500.
            PrimList = new CgmPrimList(1000, 500);
            DefaultFont = new java.awt.Font("Courier", 0, 12);
            PreviousText = null;

            cgm = mf;
            name = n;

            Width = mf.Width;
            Height = mf.Height;
            ax = mf.ax;
            bx = mf.bx;
            ay = mf.ay;
            by = mf.by;

            EdgeWidthMode = mf.EdgeWidthMode;
            LineWidthMode = mf.LineWidthMode;
            MarkerSizeMode = mf.MarkerSizeMode;
            EdgesVisible = mf.EdgesVisible;
            EdgeType = mf.EdgeType;
            LineType = mf.LineType;
            MarkerType = mf.MarkerType;
            EdgeWidth = mf.EdgeWidth;
            LineWidth = mf.LineWidth;
            MarkerSize = mf.MarkerSize;
            InteriorStyle = mf.InteriorStyle;
            HatchIndex = mf.HatchIndex;
            FillColor = mf.FillColor;
            EdgeColor = mf.EdgeColor;
            LineColor = mf.LineColor;
            MarkerColor = mf.MarkerColor;
            BackColor = mf.BackColor;
            TextColor = mf.TextColor;
            CharacterHeight = mf.CharacterHeight;
            CharacterExpansion = mf.CharacterExpansion;
            CharacterSpacing = mf.CharacterSpacing;
            FontIndex = mf.FontIndex;
            CharOri = mf.CharOri;
            CharSlant = mf.CharSlant;
            TextAlignVert = mf.TextAlignVert;
            TextAlignHor = mf.TextAlignHor;
        }

        /// <summary>
        /// Writes the transformed x,y pairs into the target's point arrays, which must hold at
        /// least points.Length / 2 entries. It then sets x, y, Width and Height from the running
        /// minimum and maximum, whose starting values are 1 and 0, and appends the target. Y is not
        /// negated here; the primitive's draw does that.
        /// </summary>
        private void anyPoly(CgmPrimitivePoly target, double[] points) {
            int numpoints = points.Length / 2;
            double minx = 1, miny = 1, maxx = 0, maxy = 0, sx, sy;
            int c = 0;
            for (int i = 0; i < numpoints; i++) {
                target.xpoints[i] = sx = ax * points[c++] + bx;
                target.ypoints[i] = sy = ay * points[c++] + by;
                if (minx > sx)
                    minx = sx;
                if (miny > sy)
                    miny = sy;
                if (maxx < sx)
                    maxx = sx;
                if (maxy < sy)
                    maxy = sy;
            }
            target.x = minx;
            target.y = miny;
            target.Width = maxx - minx;
            target.Height = maxy - miny;
            PrimList.addElement(target);
        }

        /// <summary>
        /// Approximates one Bézier curve of n = points.Length / 2 control points by sampling its
        /// Bernstein form and passing the samples to polygon as an open polyline. More than 220
        /// values (110 points) are drawn as a polyline through the control points instead. The
        /// caller's array is scaled in place.
        /// </summary>
        public virtual void bezier(int t, double[] points) {
            int cp = points.Length;
            if (cp > 220) {
                polygon(points, false);
            } else {
                int cp1 = cp - 1, cp2 = cp - 2;
                int last = cp - 3;
                int cpH2 = cp / 2;
                // Segment count r: for 4 control points cp = 8, (int)(ln 8 · 8) = 16, 16 / 4 = 4,
                // and (4 + 4) · 4 = 32 segments, so 33 samples.
                int r = (((int)(Math.Log(cp) * B_SEGM1) / cpH2) + B_SEGM2) * cpH2;
                int rm1 = cpH2 - 1;
                int rm2 = rm1 - 1;
                int ii = 0, q, p;
                double bin = 1;
                // Multiplies point i by the binomial coefficient C(n−1, i), built incrementally;
                // for n = 4 the weights are 1, 3, 3, 1.
                for (int i = 0; i <= rm1; i++) {
                    if (i > 0)
                        bin = bin * (cpH2 - i) / i;
                    points[ii++] *= bin;
                    points[ii++] *= bin;
                }
                double[] res = new double[r * 2 + 2];
                double[] tmppts = new double[cp];
                // For each u = i / r, tmppts holds every weighted point k times u^k. The sum is
                // then built from the last point backwards, multiplying earlier points by growing
                // powers of 1 − u, which gives Σ C(n−1,k) u^k (1−u)^(n−1−k) P_k.
                for (int i = 0; i <= r; i++) {
                    double u = i / ((double)r);
                    double v = 1.0;
                    int s = 0;
                    while (s < cp) {
                        tmppts[s] = points[s++] * v;
                        tmppts[s] = points[s++] * v;
                        v *= u;
                    }
                    res[p = i + i] = tmppts[cp2];
                    res[q = p + 1] = tmppts[cp1];
                    double b = 1.0 - u;
                    double a = b;
                    // last is the y slot of the second-to-last point; each pass reads y and then
                    // x.
                    s = last;
                    while (s >= 1) {
                        res[q] += tmppts[s--] * b;
                        res[p] += tmppts[s--] * b;
                        b *= a;
                    }
                }
                polygon(res, false);
            }
        }

        /// <summary>
        /// Cell arrays only produce a console message; nothing is added to PrimList.
        /// </summary>
        public virtual void cellArray(double x1, double y1, double x2, double y2, int[] c, int iw, int ih) {
            java.lang.System.@out.println("CgmPicture.cellArray not supported");
        }

        /// <summary>
        /// sx, sy and ex, ey are the start and end vectors relative to the centre. Equal vectors
        /// with a nonzero closed flag give a full circle. Otherwise the arc goes to elliparc with
        /// conjugate points r below and r to the right of the centre.
        /// </summary>
        public virtual void circarc(double cx, double cy, double sx, double sy, double ex, double ey, double r, int closed) {
            if ((sx == ex) && (sy == ey) && (closed != 0)) {
                circle(cx, cy, r);
            } else
                elliparc(cx, cy, cx, cy - r, cx + r, cy, sx, sy, ex, ey, closed);
        }

        /// <summary>
        /// Finds the circle through three points by solving the perpendicular-bisector equations
        /// for the centre (g, f). It then draws the arc from the first to the third point with
        /// radius |p1 − centre|. For (1,0), (0,1), (−1,0) the denominator is 4 and both numerators
        /// are 0, so the centre is (0,0) and r = 1.
        /// </summary>
        public virtual void circarc(double x1, double y1, double x2, double y2, double x3, double y3, int closed) {
            double x1_2 = x1 * x1;
            double y1_2 = y1 * y1;
            double y12 = y1 - y2;
            double x12 = x1 - x2;
            double x2_2 = x2 * x2;
            double y2_2 = y2 * y2;
            double y23 = y2 - y3;
            double x23 = x2 - x3;
            double x3_2 = x3 * x3;
            double y3_2 = y3 * y3;
            double g = (y23 * (x1_2 - x2_2 + y1_2 - y2_2) + y12 * (x3_2 - x2_2 + y3_2 - y2_2)) / (2.0 * (y23 * x12 - x23 * y12));
            // f comes from the second and third points unless they share a y value, in which case
            // the first pair is used so y23 is never a divisor.
            double f = (y23 != 0.0) ? (x2_2 - x3_2 + y2_2 - y3_2 - 2 * g * x23) / (2.0 * y23) : (x1_2 - x2_2 + y1_2 - y2_2 - 2 * g * x12) / (2.0 * y12);
            circarc(g, f, x1 - g, y1 - f, x3 - g, y3 - f, Math.Sqrt((x1 - g) * (x1 - g) + (y1 - f) * (y1 - f)), closed);
        }

        public virtual void circle(double cx, double cy, double r) {
            // Only ax scales the radius. The y coordinate is negated here because the CircleUV is
            // built directly rather than by a primitive's draw.
            CgmFigure f = new CgmFigure(new CircleUV(new PointUV(ax * cx + bx, -(ay * cy + by)), ax * r));

            setFillAndLine(f);
            // Called after setFillAndLine, so the current line attributes replace any edge
            // attributes it set.
            setLineAttributes(f);
            PrimList.addElement(f);
        }

        /// <summary>
        /// Needs at least two points. The target is already in PrimList when its attributes are
        /// set; the list holds the same object, so they still apply at render time.
        /// </summary>
        public virtual void disjtLine(double[] points) {
            int numpoints = points.Length / 2;
            if (numpoints > 1) {
                CgmDisjtLine target = new CgmDisjtLine(numpoints);
                anyPoly(target, points);
                setLineAttributes(target);
            }
        }

        public virtual void elliparc(double cx, double cy, double x1, double y1, double x2, double y2, double sx, double sy, double ex, double ey, int closed) {
            // Equal start and end vectors draw the whole ellipse.
            if ((sx == ex) && (sy == ey)) {
                ellipse(cx, cy, x1, y1, x2, y2);
                return;
            }
            const double PI = Math.PI;
            const double PI2 = PI + PI;

            double ux = x1 - cx, uy = y1 - cy, vx = x2 - cx, vy = y2 - cy;
            double angleu, angles, anglee;

            // angleu is the direction of the first conjugate axis. When the second axis has the
            // larger x extent, its angle plus π/2 is used instead, which avoids dividing by a
            // small ux.
            if (Math.Abs(vx) > Math.Abs(ux))
                angleu = Math.Atan(vy / vx) + PI / 2;
            else
                angleu = Math.Atan(uy / ux);
            // Atan covers only −π/2..π/2, so vectors with negative x are shifted by π below, and a
            // zero x gives ±π/2.
            if (sx != 0)
                angles = Math.Atan(sy / sx);
            else
                angles = sy >= 0 ? PI / 2 : -PI / 2;
            if (ex != 0)
                anglee = Math.Atan(ey / ex);
            else
                anglee = ey >= 0 ? PI / 2 : -PI / 2;

            if (sx < 0)
                angles = PI + angles;

            if (ex < 0)
                anglee = PI + anglee;

            // Counter-clockwise sweep from start to end, normalised into 0..2π.
            double anglet = anglee - angles;
            if (anglet < 0)
                anglet = PI2 + anglet;

            // d and c are the squared lengths of the two conjugate vectors, used as the squared
            // semi-axes along angleu and perpendicular to it.
            double d, c;
            d = ux * ux + uy * uy;
            c = vx * vx + vy * vy;

            double w = d * c;
            double a = d - c;
            double t = angles - angleu;

            // 45 sampled points take 90 values; the zero-flag case keeps two more for the centre.
            int Count = (closed != 0) ? 90 : 92;
            double[] xy = new double[Count];
            // Samples i = 0..44 at offsets anglet·i/45 from the start angle.
            for (int i = 0; i < E_SEGM; i++) {
                double q = anglet * i / E_SEGM + t;
                double cs = Math.Cos(q);
                // Polar radius of that ellipse at angle q from the first axis: r² = d·c / (c·cos²q
                // + d·sin²q), with the denominator written as d − (d − c)·cos²q.
                double r = Math.Sqrt(w / (d - (a * cs * cs)));
                xy[2 * i] = cx + (r * Math.Cos(q + angleu));
                xy[2 * i + 1] = cy + (r * Math.Sin(q + angleu));
            }
            int el_end = E_SEGM + E_SEGM;
            // A nonzero flag draws the 45 samples, closed into a chord shape unless the flag is
            // negative, which leaves an open arc. A zero flag appends the centre as a 46th point
            // and closes the polygon, giving a pie shape.
            if (closed != 0) {
                //Draw as  polygon
                polygon(xy, closed < 0 ? false : true);

            } else {
                xy[el_end] = cx;
                xy[el_end + 1] = cy;
                polygon(xy, closed < 0 ? false : true);
            }
        }

        /// <summary>
        /// Treats the conjugate points as axis-aligned. The x radius comes from the first point
        /// unless it shares the centre's x, and then from the second. The y radius comes from the
        /// second point unless it shares the centre's y. CgmOval makes both non-negative.
        /// </summary>
        public virtual void ellipse(double cx, double cy, double x1, double y1, double x2, double y2) {
            CgmOval f = new CgmOval(ax * cx + bx, ay * cy + by,
                cx != x1 ? ax * (x1 - cx) : ax * (x2 - cx),
                cy != y2 ? ay * (y2 - cy) : ay * (y1 - cy));
            setFillAndLine(f);
            setLineAttributes(f);
            PrimList.addElement(f);
        }

        /// <summary>
        /// Needs at least one point. Marker colour, size and type are stored in the line fields,
        /// which CgmMarker.draw reads; the size is scaled by ax.
        /// </summary>
        public virtual void marker(double[] points) {
            int numpoints = points.Length / 2;
            if (numpoints > 0) {
                CgmMarker target = new CgmMarker(numpoints);
                anyPoly(target, points);
                target.LineColor = MarkerColor;
                target.LineWidth = MarkerSize * ax;
                target.LineType = MarkerType;
            }
        }

        /// <summary>
        /// Needs at least two points. Closed shapes get fill and edge attributes; open ones get the
        /// line attributes.
        /// </summary>
        public virtual void polygon(double[] points, bool closed) {
            int numpoints = points.Length / 2;
            if (numpoints > 1) {
                CgmPolygon target = new CgmPolygon(numpoints, closed);
                anyPoly(target, points);
                if (closed) {
                    setFillAndLine(target);
                } else {
                    setLineAttributes(target);
                }
            }
        }

        public virtual void rectangle(double x1, double y1, double x2, double y2) {
            // Edge type and interior style both up to 1 give a CgmRectangle; any other style goes
            // through the closed four-corner polygon path. The CgmRectangle path sets only what
            // setFillAndLine sets.
            if ((EdgeType <= 1) && (InteriorStyle <= 1)) {
                CgmRectangle f = new CgmRectangle(ax * x1 + bx, ay * y1 + by, ax * x2 + bx, ay * y2 + by);
                setFillAndLine(f);
                PrimList.addElement(f);
            } else {
                polygon(new double[] { x1, y1, x2, y1, x2, y2, x1, y2 }, true);
            }
        }

        public virtual void render() {
            PrimList.render(cgm);
        }

        public virtual void setFillAndLine(CgmPrimitive Target) {
            // Interior styles 1 and 2 map to IntStyle 1. Style 3 maps to the hatch index plus one,
            // so hatch 1 gives 2. Anything else maps to 0.
            switch (InteriorStyle) {
                case 1:
                case 2:
                    Target.IntStyle = 1;
                    break;
                case 3:
                    Target.IntStyle = HatchIndex + 1;
                    break;
                default:
                    Target.IntStyle = 0;
                    break;
            }
            Target.FillColor = FillColor;
            // Edge colour, width and type are copied only when edges are visible; otherwise the
            // target keeps the line fields it already has.
            if (EdgesVisible) {
                Target.LineColor = EdgeColor;
                Target.LineWidth = EdgeWidth * ax;
                Target.LineType = EdgeType;
            }
        }

        public virtual void setLineAttributes(CgmPrimitive Target) {
            Target.LineColor = LineColor;
            Target.LineWidth = LineWidth * ax;
            Target.LineType = LineType;
        }

        public virtual void text(bool append, double ex, double ey, double cx, double cy,
            bool finaltxt, String str) {
            // The extent is scaled and made non-negative, the origin is transformed like other
            // points, and leading and trailing whitespace is trimmed.
            CgmText f = new CgmText(Math.Abs(ax * ex), Math.Abs(ay * ey),
                ax * cx + bx, ay * cy + by, CharacterHeight,
                CharOri, CharSlant, CharacterSpacing, str.Trim(),
                TextAlignHor, TextAlignVert, TextPath);
            f.FillColor = TextColor;
            // FontIndex is 1-based into the context's font list; an index beyond the list's size
            // falls back to DefaultFont.
            f.setFont(FontIndex <= cgm.FontList.size() ? (java.awt.Font)cgm.FontList.elementAt(FontIndex - 1) : DefaultFont);
            f.CharacterExpansion = CharacterExpansion;
            // An appended text links to the previous unfinished text; a final text ends the chain,
            // so the next text starts fresh.
            f.Previous = !append ? null : PreviousText;
            PreviousText = !finaltxt ? f : null;
            PrimList.addElement(f);
        }
    }
}
