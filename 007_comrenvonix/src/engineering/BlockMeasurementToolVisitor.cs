/*
 * Builds measurement summaries for a selection of block primitives and reference points, and
 * records the lines and angles to draw for them in measurementPreviewData. For a single subject, a
 * static factory of per-type sponsors turns it into a list of named properties. For several
 * subjects, getMeasurements wraps each one in a MeasurementTarget that classifies it as an axis, a
 * point or a figure. getMeasurement then sends each pair to a distance or angle routine, and each
 * routine may append a preview line. setMeasurementSummary clears the preview before it measures,
 * so the preview always matches the latest summary. The mode field sets how subjects are paired,
 * and the type field sets whether linear or angular results are reported.
 */
using System;

using com.renvonix.utils;
using com.renvonix.geometry;

using com.fenvovio.jgl;

namespace com.renvonix.engineering {

/// <summary>
/// Holds mode and type as plain ints. A mode of 1 chains consecutive subjects, 2 measures exactly
/// two subjects, and 3 measures the first subject against each later one. A type of 1 reports
/// distances and 2 reports angles.
/// </summary>
[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/engineering/IMeasurementToolConstants;")]
public sealed class BlockMeasurementToolVisitor : MeasurementToolVisitor, IMeasurementToolConstants {
    
    /// <summary>
    /// The factory is static and shared by every instance. The static constructor fills it, and
    /// BlockPrimitiveSponsor calls back into it for a block's inner figure, so all sponsors must be
    /// registered before any summary is built.
    /// </summary>
    private static readonly SponsoredFactory propertyFactory = new SponsoredFactory();
    
    /// <summary>
    /// Pairing strategy read by getMeasurements. With any value other than 1, 2 or 3, no branch
    /// runs, and the summary holds only zero values.
    /// </summary>
    private int mode = 0;
    /// <summary>
    /// Result kind. With 1 the summary carries distances, with 2 it carries angles, and with any
    /// other value it carries only the totals. getAxisAxisMeasurement also reads this field to
    /// choose between a distance and an angle.
    /// </summary>
    private int type = 0;
    /// <summary>
    /// Created once and reused. Measurement helpers append to it, and setMeasurementSummary empties
    /// it at the start of each call.
    /// </summary>
    private MeasurementPreviewData measurementPreviewData = null;
    /// <summary>
    /// Null until the first summary is set, and set back to null when a call receives an empty
    /// selection.
    /// </summary>
    private Sequence measurementSummary = null;
    
    /// <summary>
    /// Starts with the same defaults that populate restores: mode 2 (a pair of subjects) and type 1
    /// (distance).
    /// </summary>
    public BlockMeasurementToolVisitor() {
        this.mode = 2;
        this.type = 1;
        this.measurementPreviewData = new MeasurementPreviewData();
        this.measurementSummary = null;
    }
    
    /// <summary>
    /// Registers one sponsor for each supported class. Each sponsor turns an instance of that class
    /// into a com.fenvovio.jgl.Array of NameValuePair entries, and the first entry always names the
    /// object itself.
    /// </summary>
    static BlockMeasurementToolVisitor() {
        propertyFactory.registerSponsor(new ReferencePointSponsor(java.lang.Class.FromType(typeof(com.renvonix.constraint.IReferencePointUV))));
        propertyFactory.registerSponsor(new BlockPrimitiveSponsor(java.lang.Class.FromType(typeof(IBlockPrimitive))));
        propertyFactory.registerSponsor(new CompositeFigureSponsor(java.lang.Class.FromType(typeof(CompositeFigureUV))));
        propertyFactory.registerSponsor(new LineSponsor(java.lang.Class.FromType(typeof(LineUV))));
        propertyFactory.registerSponsor(new CircleSponsor(java.lang.Class.FromType(typeof(CircleUV))));
        propertyFactory.registerSponsor(new CircularArcSponsor(java.lang.Class.FromType(typeof(CircularArcUV))));
        propertyFactory.registerSponsor(new EllipseSponsor(java.lang.Class.FromType(typeof(EllipseUV))));
        propertyFactory.registerSponsor(new EllipticalArcSponsor(java.lang.Class.FromType(typeof(EllipticalArcUV))));
        propertyFactory.registerSponsor(new SplineSponsor(java.lang.Class.FromType(typeof(SplineUV))));
        propertyFactory.registerSponsor(new BSplineCurveSponsor(java.lang.Class.FromType(typeof(BSplineCurveUV))));
        propertyFactory.registerSponsor(new NodeSponsor(java.lang.Class.FromType(typeof(NodeUV))));
    }
    
    /// <summary>
    /// Immutable result of one measurement. For LINEAR_MEASURE, value is a distance in UV units.
    /// For ANGULAR_MEASURE, value is in degrees, as produced by getAngleMeasurement.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(42)]
    private class MeasurementData {
        
        internal readonly double value = 0.0D;
        
        internal readonly int format = 0;
        
        internal const int LINEAR_MEASURE = 1;
        
        internal const int ANGULAR_MEASURE = 2;
        
        [com.ms.vjsharp.cor.JavaFlags(0)]
        internal MeasurementData(double value, int format) {
            this.value = value;
            this.format = format;
        }
    }
    
    [com.ms.vjsharp.cor.InnerAttribute]
    [com.ms.vjsharp.cor.JavaFlags(32)]
    public class ReferencePointSponsor : FactorySponsor {
        
        public ReferencePointSponsor(java.lang.Class sponsoredClass) : base(sponsoredClass) {
        }
        
        /// <summary>
        /// A reference point yields a single "POINT" entry that holds its UV point.
        /// </summary>
        public override object newInstance(object argument) {
            PointUV ppoint = ((com.renvonix.constraint.IReferencePointUV)argument).getPoint();
            Object[] args = new Object[] {
                    new NameValuePair("POINT", ppoint)};
            return new com.fenvovio.jgl.Array(args);
        }
    }
    
    [com.ms.vjsharp.cor.InnerAttribute]
    [com.ms.vjsharp.cor.JavaFlags(32)]
    public class BlockPrimitiveSponsor : FactorySponsor {
        
        public BlockPrimitiveSponsor(java.lang.Class sponsoredClass) : base(sponsoredClass) {
        }
        
        /// <summary>
        /// Builds the property list of the block's inner figure through the shared factory, then
        /// replaces the first entry's value with the block itself and keeps the entry's name. For
        /// example, a block whose figure is a LineUV yields LINE→block, START, END and LENGTH. This
        /// relies on the figure's sponsor returning a Sequence whose front is a NameValuePair.
        /// </summary>
        public override object newInstance(object argument) {
            IBlockPrimitive block = (IBlockPrimitive)argument;
            FigureUV figure = block.getFigure();
            Sequence setResult = (Sequence)BlockMeasurementToolVisitor.propertyFactory.newInstance(figure);
            NameValuePair nvpair = (NameValuePair)setResult.front();
            setResult.put(0, new NameValuePair(nvpair.getName(), block));
            return setResult;
        }
    }
    
    [com.ms.vjsharp.cor.JavaFlags(32)]
    [com.ms.vjsharp.cor.InnerAttribute]
    public class CompositeFigureSponsor : FactorySponsor {
        
        public CompositeFigureSponsor(java.lang.Class sponsoredClass) : base(sponsoredClass) {
        }
        
        /// <summary>
        /// A composite figure is reported only by itself and its total length.
        /// </summary>
        public override object newInstance(object argument) {
            CompositeFigureUV compositeFigure = (CompositeFigureUV)argument;
            Object[] args = new Object[] {
                    new NameValuePair("COMPOSITE FIGURE", compositeFigure), new NameValuePair("LENGTH", new java.lang.Double(compositeFigure.getLength()))};
            return new com.fenvovio.jgl.Array(args);
        }
    }
    
    [com.ms.vjsharp.cor.InnerAttribute]
    [com.ms.vjsharp.cor.JavaFlags(32)]
    public class LineSponsor : FactorySponsor {
        
        public LineSponsor(java.lang.Class sponsoredClass) : base(sponsoredClass) {
        }
        
        public override object newInstance(object argument) {
            LineUV line = ((LineUV)argument);
            Object[] args = new Object[] {
                    new NameValuePair("LINE", line), new NameValuePair("START", line.getStart()), new NameValuePair("END", line.getEnd()), new NameValuePair("LENGTH", new java.lang.Double(line.getLength()))};
            return new com.fenvovio.jgl.Array(args);
        }
    }
    
    [com.ms.vjsharp.cor.JavaFlags(32)]
    [com.ms.vjsharp.cor.InnerAttribute]
    public class CircleSponsor : FactorySponsor {
        
        public CircleSponsor(java.lang.Class sponsoredClass) : base(sponsoredClass) {
        }
        
        public override object newInstance(object argument) {
            com.renvonix.geometry.CircleUV circle = (CircleUV)argument;
            Object[] args = new Object[] {
                    new NameValuePair("CIRCLE", circle), new NameValuePair("CENTER", circle.getCenter()), new NameValuePair("DIAMETER", new java.lang.Double(circle.getRadius() * 2.0)), new NameValuePair("CIRCUMFERENCE", new java.lang.Double(circle.getLength())), new NameValuePair("SURFACE AREA", new java.lang.Float(circle.getArea()))};
            return new com.fenvovio.jgl.Array(args);
        }
    }
    
    [com.ms.vjsharp.cor.JavaFlags(32)]
    [com.ms.vjsharp.cor.InnerAttribute]
    public class CircularArcSponsor : FactorySponsor {
        
        public CircularArcSponsor(java.lang.Class sponsoredClass) : base(sponsoredClass) {
        }
        
        public override object newInstance(object argument) {
            CircularArcUV circularArc = (CircularArcUV)argument;
            Object[] args = new Object[] {
                    new NameValuePair("CIRCULARARC", circularArc), new NameValuePair("CENTER", circularArc.getCenter()), new NameValuePair("RADIUS", new java.lang.Double(circularArc.getRadius())), new NameValuePair("START", circularArc.getStart()), new NameValuePair("END", circularArc.getEnd()), new NameValuePair("LENGTH", new java.lang.Double(circularArc.getLength()))};
            return new com.fenvovio.jgl.Array(args);
        }
    }
    
    [com.ms.vjsharp.cor.InnerAttribute]
    [com.ms.vjsharp.cor.JavaFlags(32)]
    public class EllipseSponsor : FactorySponsor {
        
        public EllipseSponsor(java.lang.Class sponsoredClass) : base(sponsoredClass) {
        }
        
        public override object newInstance(object argument) {
            EllipseUV ellipse = (EllipseUV)argument;
            Object[] args = new Object[] {
                    new NameValuePair("ELLIPSE", ellipse), new NameValuePair("CENTER", ellipse.getCenter()), new NameValuePair("MAJOR RADIUS", new java.lang.Double(ellipse.getMajorRadius())), new NameValuePair("MINOR RADIUS", new java.lang.Double(ellipse.getMinorRadius())), new NameValuePair("PERIMETER", new java.lang.Double(ellipse.getLength())), new NameValuePair("SURFACE AREA", new java.lang.Float(ellipse.getArea()))};
            return new com.fenvovio.jgl.Array(args);
        }
    }
    
    [com.ms.vjsharp.cor.InnerAttribute]
    [com.ms.vjsharp.cor.JavaFlags(32)]
    public class EllipticalArcSponsor : FactorySponsor {
        
        public EllipticalArcSponsor(java.lang.Class sponsoredClass) : base(sponsoredClass) {
        }
        
        public override object newInstance(object argument) {
            EllipticalArcUV ellipticalArc = (EllipticalArcUV)argument;
            Object[] args = new Object[] {
                    new NameValuePair("ELLIPTICALARC", ellipticalArc), new NameValuePair("CENTER", ellipticalArc.getCenter()), new NameValuePair("MAJOR RADIUS", new java.lang.Double(ellipticalArc.getMajorRadius())), new NameValuePair("MINOR RADIUS", new java.lang.Double(ellipticalArc.getMinorRadius())), new NameValuePair("START", ellipticalArc.getStart()), new NameValuePair("END", ellipticalArc.getEnd()), new NameValuePair("LENGTH", new java.lang.Double(ellipticalArc.getLength()))};
            return new com.fenvovio.jgl.Array(args);
        }
    }
    
    [com.ms.vjsharp.cor.InnerAttribute]
    [com.ms.vjsharp.cor.JavaFlags(32)]
    public class SplineSponsor : FactorySponsor {
        
        public SplineSponsor(java.lang.Class sponsoredClass) : base(sponsoredClass) {
        }
        
        public override object newInstance(object argument) {
            SplineUV spline = (SplineUV)argument;
            Object[] args = new Object[] {
                    new NameValuePair("SPLINE", spline), new NameValuePair("START", spline.getStart()), new NameValuePair("END", spline.getEnd()), new NameValuePair("LENGTH", new java.lang.Double(MeasurementToolVisitor.getHelperXYZ().getLength(spline)))};
            return new com.fenvovio.jgl.Array(args);
        }
    }
    
    [com.ms.vjsharp.cor.JavaFlags(32)]
    [com.ms.vjsharp.cor.InnerAttribute]
    public class BSplineCurveSponsor : FactorySponsor {
        
        public BSplineCurveSponsor(java.lang.Class sponsoredClass) : base(sponsoredClass) {
        }
        
        public override object newInstance(object argument) {
            BSplineCurveUV spline = (BSplineCurveUV)argument;
            Object[] args = new Object[] {
                    new NameValuePair("SPLINE", spline), new NameValuePair("START", spline.getStart()), new NameValuePair("END", spline.getEnd()), new NameValuePair("LENGTH", new java.lang.Double(MeasurementToolVisitor.getHelperXYZ().getLength(spline)))};
            return new com.fenvovio.jgl.Array(args);
        }
    }
    
    [com.ms.vjsharp.cor.JavaFlags(32)]
    [com.ms.vjsharp.cor.InnerAttribute]
    public class NodeSponsor : FactorySponsor {
        
        public NodeSponsor(java.lang.Class sponsoredClass) : base(sponsoredClass) {
        }
        
        public override object newInstance(object argument) {
            NodeUV node = (NodeUV)argument;
            Object[] args = new Object[] {
                    new NameValuePair("NODE", node), new NameValuePair("CENTER", node.getCentroid())};
            return new com.fenvovio.jgl.Array(args);
        }
    }
    
    [com.ms.vjsharp.cor.InnerAttribute]
    [com.ms.vjsharp.cor.JavaFlags(34)]
    private class MeasurementTarget {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private BlockMeasurementToolVisitor owner;
        
        [com.ms.vjsharp.cor.JavaFlags(16)]
        internal readonly System.Object original = null;
        
        [com.ms.vjsharp.cor.JavaFlags(16)]
        internal readonly LineUV axis = null;
        
        [com.ms.vjsharp.cor.JavaFlags(16)]
        internal readonly PointUV point = null;
        
        [com.ms.vjsharp.cor.JavaFlags(16)]
        internal readonly FigureUV figure = null;
        
        [com.ms.vjsharp.cor.JavaFlags(16)]
        internal readonly bool isValid = false;
        
        [com.ms.vjsharp.cor.JavaFlags(0)]
        internal MeasurementTarget(BlockMeasurementToolVisitor owner, System.Object original) {
            this.owner = owner;
            com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
            LineUV axis = null;
            PointUV point = null;
            FigureUV figure = null;
            bool isValid = false;
            if (original is com.renvonix.constraint.IReferencePointUV) {
                point = ((com.renvonix.constraint.IReferencePointUV)original).getPoint();
                isValid = true;
            }
            else {
                if (original is IBlockPrimitive) {
                    IBlockPrimitive block = (IBlockPrimitive)original;
                    figure = block.getFigure();
                    if (figure is LineUV) {
                        axis = (LineUV)figure;
                    }
                    else {
                        if (figure is NodeUV) {
                            point = figure.getCentroid();
                        }
                    }
                    isValid = true;
                }
            }
            // Fields are assigned from locals at the end so that each readonly field is written
            // exactly once, whichever branch ran.
            this.original = original;
            this.axis = axis;
            this.point = point;
            this.figure = figure;
            this.isValid = isValid;
        }
        
        /// <summary>
        /// Two targets are equal when their wrapped originals are equal. The derived axis, point
        /// and figure are not compared.
        /// </summary>
        public override bool Equals(System.Object @object) {
            if (!(@object is MeasurementTarget)) {
                return false;
            }
            MeasurementTarget mtarget = (MeasurementTarget)@object;
            return this.original.Equals(mtarget.original);
        }
        
        /// <summary>
        /// Matches by reference first, which also makes two nulls match, then by Equals when
        /// original is not null.
        /// </summary>
        public virtual bool targets(System.Object @object) {
            if (this.original == @object || this.original != null && original.Equals(@object)) {
                return true;
            }
            return false;
        }
    }
    
    public override int getMode() {
        {
            return this.mode;
        }
    }
    
    public override int getType() {
        {
            return this.type;
        }
    }
    
    public override MeasurementPreviewData getMeasurementPreviewData() {
        {
            return this.measurementPreviewData;
        }
    }
    
    /// <summary>
    /// Returns null after an empty selection, a sponsor property list after a single selection, and
    /// the getMeasurements list otherwise.
    /// </summary>
    public override Sequence getMeasurementSummary() {
        {
            return this.measurementSummary;
        }
    }
    
    /// <summary>
    /// Clears the preview first so that lines from the previous selection never remain. With zero
    /// subjects the summary becomes null. With one subject it becomes the factory's property list,
    /// and no preview is drawn. With two or more it is computed by getMeasurements using the
    /// current mode and type.
    /// </summary>
    public override void setMeasurementSummary(Sequence subjects, bool isProjected, PlaneXYZ plane) {
        this.measurementPreviewData.removeAll();
        {
            int subjectCount = subjects.size();
            if (subjectCount == 0) {
                this.measurementSummary = null;
                return;
            }
            if (subjectCount == 1) {
                this.measurementSummary = (Sequence)propertyFactory.newInstance(subjects.front());
                return;
            }
            this.measurementSummary = getMeasurements(subjects);
        }
    }
    
    public override void setMode(int mode) {
        this.mode = mode;
    }
    
    /// <summary>
    /// No range check is done. A type other than 1 or 2 removes the distance and angle entries and
    /// keeps only TOTAL LENGTH and SURFACE AREA.
    /// </summary>
    public override void setType(int type) {
        this.type = type;
    }
    
    /// <summary>
    /// Restores the constructor defaults of mode 2 and type 1.
    /// </summary>
    public override void populate() {
        this.mode = 2;
        this.type = 1;
    }
    
    public override bool isValidSubject(System.Object candidate) {
        // Accepts a block primitive or a reference point. Any ITextPrimitive is rejected, even one
        // that is also a block primitive.
        if (!(candidate is IBlockPrimitive) && !(candidate is com.renvonix.constraint.IReferencePointUV) || candidate is ITextPrimitive) {
            return false;
        }
        return true;
    }
    
    /// <summary>
    /// The one-element arrays act as accumulators passed by reference. A raw figure or a block's
    /// figure adds its getLength to totalLength. Only circles and ellipses add their area.
    /// Reference points and other objects add nothing, so a selection of a 5-unit line and a
    /// reference point totals 5 and 0.
    /// </summary>
    private void cumulate(System.Object subject, double[] totalLength, double[] totalArea) {
        {
            FigureUV figure = null;
            if (subject is FigureUV) {
                figure = (FigureUV)subject;
            }
            else {
                if (subject is IBlockPrimitive) {
                    figure = ((IBlockPrimitive)subject).getFigure();
                }
                else {
                    return;
                }
            }
            totalLength[0] += figure.getLength();
            if (figure is CircleUV) {
                totalArea[0] += ((CircleUV)figure).getArea();
            }
            if (figure is EllipseUV) {
                totalArea[0] += ((EllipseUV)figure).getArea();
            }
        }
    }
    
    /// <summary>
    /// Builds the multi-subject summary. DISTANCE is the last linear value and TOTAL_DISTANCE is
    /// the running sum. DOM_DELTA_U and DOM_DELTA_V appear when the last linear pair both had
    /// points. ANGLE and TOTAL_ANGLE are reported for type 2. TOTAL LENGTH and SURFACE AREA are
    /// always appended.
    /// </summary>
    private Sequence getMeasurements(Sequence subjects) {
        com.fenvovio.jgl.Array summary = new com.fenvovio.jgl.Array();
        double[] totalLength = new double[] {
                0.0D};
        double[] totalArea = new double[] {
                0.0D};
        double value = 0.0D;
        double totalValue = 0.0D;
        AngleUV angle = AngleUV.ZERO;
        AngleUV totalAngle = AngleUV.ZERO;
        BlockMeasurementToolVisitor.MeasurementData md = null;
        bool domIsValid = false;
        double uDelta = 0.0D;
        double vDelta = 0.0D;
        // In mode 3 the first subject is an anchor. Every later valid subject is measured against
        // it. If the anchor itself is invalid, nothing is measured or accumulated.
        if (this.mode == 3) {
            System.Object first = subjects.front();
            if (isValidSubject(first)) {
                cumulate(first, totalLength, totalArea);
                BlockMeasurementToolVisitor.MeasurementTarget firstTarget = new BlockMeasurementToolVisitor.MeasurementTarget(this, first);
                // Starts at 1 because index 0 is the anchor.
                for (int i = 1; i < subjects.size(); i++) {
                    System.Object second = subjects.at(i);
                    if (isValidSubject(second)) {
                        BlockMeasurementToolVisitor.MeasurementTarget secondTarget = new BlockMeasurementToolVisitor.MeasurementTarget(this, second);
                        md = getMeasurement(firstTarget, secondTarget);
                        cumulate(second, totalLength, totalArea);
                        if (md != null) {
                            if (this.type == 1 && md.format == BlockMeasurementToolVisitor.MeasurementData.LINEAR_MEASURE) {
                                angle = AngleUV.ZERO;
                                value = md.value;
                                // The axis deltas are the absolute UV differences between the two
                                // points. For points (1,2) and (4,-2), uDelta is 3, vDelta is 4,
                                // and DISTANCE is 5.
                                if (firstTarget.point != null && secondTarget.point != null) {
                                    domIsValid = true;
                                    uDelta = Math.Abs(secondTarget.point.u - firstTarget.point.u);
                                    vDelta = Math.Abs(secondTarget.point.v - firstTarget.point.v);
                                }
                                else {
                                    domIsValid = false;
                                }
                            }
                            else {
                                // An angular result contributes 0 to value, so TOTAL_DISTANCE is
                                // unchanged, while the angle is added to totalAngle.
                                if (this.type == 2 && md.format == BlockMeasurementToolVisitor.MeasurementData.ANGULAR_MEASURE) {
                                    angle = AngleUV.fromDegrees(md.value);
                                    value = 0.0D;
                                    totalAngle = totalAngle.add(angle);
                                }
                            }
                            // Runs for each non-null measurement. The last distance is added in,
                            // and for type 2 the 0 set just above is added.
                            totalValue += value;
                        }
                    }
                }
            }
        }
        else {
            if (this.mode == 2) {
                // Mode 2 measures only when exactly two subjects are selected and both are valid.
                // Any other count produces a summary of zeros.
                if (subjects.size() == 2) {
                    System.Object first = subjects.at(0);
                    System.Object second = subjects.at(1);
                    if (isValidSubject(first) && isValidSubject(second)) {
                        cumulate(first, totalLength, totalArea);
                        cumulate(second, totalLength, totalArea);
                        BlockMeasurementToolVisitor.MeasurementTarget firstTarget = new BlockMeasurementToolVisitor.MeasurementTarget(this, first);
                        BlockMeasurementToolVisitor.MeasurementTarget secondTarget = new BlockMeasurementToolVisitor.MeasurementTarget(this, second);
                        md = getMeasurement(firstTarget, secondTarget);
                        if (md != null) {
                            if (this.type == 1 && md.format == BlockMeasurementToolVisitor.MeasurementData.LINEAR_MEASURE) {
                                angle = AngleUV.ZERO;
                                value = md.value;
                                if (firstTarget.point != null && secondTarget.point != null) {
                                    domIsValid = true;
                                    uDelta = Math.Abs(secondTarget.point.u - firstTarget.point.u);
                                    vDelta = Math.Abs(secondTarget.point.v - firstTarget.point.v);
                                }
                            }
                            else {
                                if (this.type == 2 && md.format == BlockMeasurementToolVisitor.MeasurementData.ANGULAR_MEASURE) {
                                    angle = AngleUV.fromDegrees(md.value);
                                    value = 0.0D;
                                }
                            }
                            // Unlike modes 1 and 3, the angle is added here outside the type
                            // check. A linear result leaves angle at ZERO, so the sum is
                            // unchanged.
                            totalAngle = totalAngle.add(angle);
                            totalValue += value;
                        }
                    }
                }
            }
            else {
                if (this.mode == 1) {
                    // Mode 1 measures each subject against the one before it. For subjects A, B
                    // and C, the pairs are (A,B) and (B,C). TOTAL_DISTANCE sums both, and DISTANCE
                    // is the (B,C) value. No isValidSubject filter is applied in this mode.
                    java.util.Enumeration measEnum = subjects.start();
                    System.Object firstPrimary = null;
                    while (measEnum.hasMoreElements()) {
                        System.Object secondPrimary = measEnum.nextElement();
                        cumulate(secondPrimary, totalLength, totalArea);
                        // On the first pass firstPrimary is null. That target has no axis, point
                        // or figure, so getMeasurement returns null and only the subject's length
                        // and area are accumulated.
                        BlockMeasurementToolVisitor.MeasurementTarget firstTarget = new BlockMeasurementToolVisitor.MeasurementTarget(this, firstPrimary);
                        BlockMeasurementToolVisitor.MeasurementTarget secondTarget = new BlockMeasurementToolVisitor.MeasurementTarget(this, secondPrimary);
                        md = getMeasurement(firstTarget, secondTarget);
                        if (md != null) {
                            if (this.type == 1 && md.format == BlockMeasurementToolVisitor.MeasurementData.LINEAR_MEASURE) {
                                angle = AngleUV.ZERO;
                                value = md.value;
                                if (firstTarget.point != null && secondTarget.point != null) {
                                    domIsValid = true;
                                    uDelta = Math.Abs(secondTarget.point.u - firstTarget.point.u);
                                    vDelta = Math.Abs(secondTarget.point.v - firstTarget.point.v);
                                }
                                else {
                                    domIsValid = false;
                                }
                            }
                            else {
                                if (this.type == 2 && md.format == BlockMeasurementToolVisitor.MeasurementData.ANGULAR_MEASURE) {
                                    angle = AngleUV.fromDegrees(md.value);
                                    value = 0.0D;
                                    totalAngle = totalAngle.add(angle);
                                }
                            }
                            totalValue += value;
                        }
                        // Carries the current subject forward as the left side of the next pair.
                        firstPrimary = secondPrimary;
                    }
                }
            }
        }
        // type is read again here, so a mode that measured nothing still reports DISTANCE and
        // TOTAL_DISTANCE as 0 for type 1.
        if (type == 1) {
            summary.add(new NameValuePair("DISTANCE", new java.lang.Double(value)));
            summary.add(new NameValuePair("TOTAL_DISTANCE", new java.lang.Double(totalValue)));
            if (domIsValid) {
                summary.add(new NameValuePair("DOM_DELTA_U", new java.lang.Double(uDelta)));
                summary.add(new NameValuePair("DOM_DELTA_V", new java.lang.Double(vDelta)));
            }
        }
        if (type == 2) {
            summary.add(new NameValuePair("ANGLE", angle));
            summary.add(new NameValuePair("TOTAL_ANGLE", totalAngle));
        }
        summary.add(new NameValuePair("TOTAL LENGTH", new java.lang.Double(totalLength[0])));
        // The summed area is wrapped in a Float, which matches the sponsors' SURFACE AREA entries.
        summary.add(new NameValuePair("SURFACE AREA", new java.lang.Float(totalArea[0])));
        return summary;
    }
    
    /// <summary>
    /// Picks a routine from the roles of the two targets, checking axis first, then point, then
    /// figure. Block targets keep their figure even when they also have an axis or point. So when
    /// the axis and point branches give no result, the figure branch at the end still runs; for
    /// example, an axis paired with a non-circular figure falls through to it.
    /// </summary>
    private BlockMeasurementToolVisitor.MeasurementData getMeasurement(BlockMeasurementToolVisitor.MeasurementTarget primaryTarget, BlockMeasurementToolVisitor.MeasurementTarget secondaryTarget) {
        BlockMeasurementToolVisitor.MeasurementData md = null;
        if (primaryTarget.axis != null) {
            //primary - axis
            if (secondaryTarget.axis != null) {
                //axis    - axis
                md = getAxisAxisMeasurement(primaryTarget.axis, secondaryTarget.axis);
            }
            else {
                //axis    - other
                if (secondaryTarget.figure != null) {
                    //   - figure
                    if (secondaryTarget.figure is CircularFigureUV) {
                        //   - circularFigure
                        md = getCircularAxisMeasurement((CircularFigureUV)secondaryTarget.figure, primaryTarget.axis);
                    }
                    else {
                        //      - non-circularFigure : ignore
                    }
                }
                else {
                    // The secondary has neither an axis nor a figure, so it is a reference point.
                    if (secondaryTarget.point != null) {
                        //         - point
                        md = getAxisPointMeasurement(primaryTarget.axis, secondaryTarget.point, true);
                    }
                }
            }
        }
        else {
            if (primaryTarget.point != null) {
                //point   - other
                if (secondaryTarget.point != null) {
                    //      - point
                    md = getPointPointMeasurement(primaryTarget.point, secondaryTarget.point, true);
                }
                else {
                    //      - other
                    if (secondaryTarget.axis != null) {
                        //      - axis
                        md = getAxisPointMeasurement(secondaryTarget.axis, primaryTarget.point, true);
                    }
                    else {
                        //      - figure
                        if (secondaryTarget.figure != null) {
                            // A point is measured to a circle or arc geometrically. Any other
                            // figure is measured through the topology helper.
                            if (secondaryTarget.figure is CircularFigureUV) {
                                //      - circularFigure
                                md = getCircularPointMeasurement((CircularFigureUV)secondaryTarget.figure, primaryTarget.point, true);
                            }
                            else {
                                //      - non-circularFigure
                                md = getFigureUVPointMeasurement(secondaryTarget.figure, primaryTarget.point, true);
                            }
                        }
                    }
                }
            }
        }
        //primary - figure
        if (md == null && primaryTarget.figure != null) {
            // Reached only when the earlier branches produced nothing. The circular checks run
            // before the generic helper, which measures the figure pair.
            if (primaryTarget.figure is CircularFigureUV) {
                //circularFigure   - other
                if (secondaryTarget.figure is CircularFigureUV) {
                    //      - circularFigure
                    md = getCircularCircularMeasurement((CircularFigureUV)primaryTarget.figure, (CircularFigureUV)secondaryTarget.figure);
                }
                else {
                    if (secondaryTarget.axis != null) {
                        //      - axis
                        md = getCircularAxisMeasurement((CircularFigureUV)primaryTarget.figure, secondaryTarget.axis);
                    }
                    else {
                        //      - non-circularFigure
                        if (secondaryTarget.point != null) {
                            //      - point
                            md = getCircularPointMeasurement((CircularFigureUV)primaryTarget.figure, secondaryTarget.point, true);
                        }
                        else {
                            //      - other
                            md = getFigureUVFigureUVMeasurement(primaryTarget.figure, secondaryTarget.figure, true);
                        }
                    }
                }
            }
            else {
                //non-circularFigure   - other
                if (secondaryTarget.point != null) {
                    //      - point
                    md = getFigureUVPointMeasurement(primaryTarget.figure, secondaryTarget.point, true);
                }
                else {
                    // Also covers a secondary that has only an axis, because block targets with an
                    // axis still carry that line as their figure.
                    md = getFigureUVFigureUVMeasurement(primaryTarget.figure, secondaryTarget.figure, true);
                }
            }
        }
        return md;
    }
    
    /// <summary>
    /// Measures the gap along the line that joins the two centres. For example, centres (0,0) and
    /// (5,0) with radii 1 and 2 give intersection0 (1,0) and intersection1 (3,0), so the result is
    /// 2. For arcs whose joining point lies off the arc, the nearer arc endpoint is measured to the
    /// other figure instead.
    /// </summary>
    private BlockMeasurementToolVisitor.MeasurementData getCircularCircularMeasurement(CircularFigureUV circle1, CircularFigureUV circle2) {
        double radius0 = circle1.getRadius();
        double radius1 = circle2.getRadius();
        double distance = circle1.getCenter().distance(circle2.getCenter());
        // With coincident centres the joining line is undefined, so the difference of the radii is
        // returned and no preview is drawn.
        if (distance < 1e-06) {
            //concentric circles
            return makeMeasurement(Math.Abs(radius0 - radius1), BlockMeasurementToolVisitor.MeasurementData.LINEAR_MEASURE);
        }
        // Walks from each centre toward the other by its own radius. Dividing by distance is safe
        // because the concentric case has already returned.
        PointUV intersection0 = circle1.getCenter().add(circle2.getCenter().subtract(circle1.getCenter()).scale(radius0 / distance));
        PointUV intersection1 = circle2.getCenter().add(circle1.getCenter().subtract(circle2.getCenter()).scale(radius1 / distance));
        // When the nearest point lies outside the first arc, both of that arc's endpoints are
        // tried against the second figure without a preview. The nearer one is then measured again
        // with a preview, so only one line is drawn.
        if (circle1 is CircularArcUV && !((CircularArcUV)circle1).isPointOnArc(intersection0)) {
            //consider if the 2 arcs don't intersect
            BlockMeasurementToolVisitor.MeasurementData ma1 = getCircularPointMeasurement(circle2, circle1.getStart(), false);
            BlockMeasurementToolVisitor.MeasurementData mb1 = getCircularPointMeasurement(circle2, circle1.getEnd(), false);
            if (ma1.value < mb1.value) {
                return getCircularPointMeasurement(circle2, circle1.getStart(), true);
            }
            else {
                return getCircularPointMeasurement(circle2, circle1.getEnd(), true);
            }
        }
        else {
            if (circle2 is CircularArcUV && !((CircularArcUV)circle2).isPointOnArc(intersection1)) {
                //consider if the 2 arcs don't intersect pt2
                BlockMeasurementToolVisitor.MeasurementData ma2 = getCircularPointMeasurement(circle1, circle2.getStart(), false);
                BlockMeasurementToolVisitor.MeasurementData mb2 = getCircularPointMeasurement(circle1, circle2.getEnd(), false);
                if (ma2.value < mb2.value) {
                    return getCircularPointMeasurement(circle1, circle2.getStart(), true);
                }
                else {
                    return getCircularPointMeasurement(circle1, circle2.getEnd(), true);
                }
            }
            else {
                return getPointPointMeasurement(intersection0, intersection1, true);
            }
        }
    }
    
    /// <summary>
    /// Projects the centre onto the line. That foot may lie beyond the segment, which is tested
    /// below. For example, a circle at (0,0) with radius 2 and a segment from (-3,5) to (3,5) has
    /// its foot at (0,5) and its near point at (0,2), so the result is 3.
    /// </summary>
    private BlockMeasurementToolVisitor.MeasurementData getCircularAxisMeasurement(CircularFigureUV circle, LineUV line) {
        PointUV axisProjection = line.getProjection(circle.getCenter());
        double distance = circle.getCenter().distance(axisProjection);
        // A line through the centre gives no direction to the foot, so the line's normal is taken.
        PointUV circleIntersection = (distance < 1e-06) ? circle.getCenter().offset(line.asVector().perpendicular().scale(circle.getRadius())) : circle.getCenter().add(axisProjection.subtract(circle.getCenter()).scale(circle.getRadius() / distance));
        // When the circle point nearest the line lies off the arc, the arc's nearer endpoint is
        // measured to the segment instead.
        if (circle is CircularArcUV && !((CircularArcUV)circle).isPointOnArc(circleIntersection)) {
            //consider if the arc & axis don't intersect
            BlockMeasurementToolVisitor.MeasurementData ma = getAxisPointMeasurement(line, ((CircularArcUV)circle).getStart(), false);
            BlockMeasurementToolVisitor.MeasurementData mb = getAxisPointMeasurement(line, ((CircularArcUV)circle).getEnd(), false);
            if (ma.value < mb.value) {
                return getAxisPointMeasurement(line, ((CircularArcUV)circle).getStart(), true);
            }
            else {
                return getAxisPointMeasurement(line, ((CircularArcUV)circle).getEnd(), true);
            }
        }
        else {
            // When the foot lies beyond the segment, the nearer segment endpoint is measured to
            // the circle instead. In both fallbacks the probes skip the preview, and only the
            // winning measurement draws one.
            if (!line.isPointOnSegment(axisProjection)) {
                //consider if the arc is not above the line
                BlockMeasurementToolVisitor.MeasurementData ma = getCircularPointMeasurement(circle, line.getStart(), false);
                BlockMeasurementToolVisitor.MeasurementData mb = getCircularPointMeasurement(circle, line.getEnd(), false);
                if (ma.value < mb.value) {
                    return getCircularPointMeasurement(circle, line.getStart(), true);
                }
                else {
                    return getCircularPointMeasurement(circle, line.getEnd(), true);
                }
            }
            else {
                return getPointPointMeasurement(axisProjection, circleIntersection, true);
            }
        }
    }
    
    /// <summary>
    /// Finds the circle point on the ray from the centre through the given point. For example,
    /// centre (0,0), radius 2 and point (0,5) give (0,2) and a distance of 3. addPreview is passed
    /// through only to the final measurement, so probe calls draw nothing.
    /// </summary>
    private BlockMeasurementToolVisitor.MeasurementData getCircularPointMeasurement(CircularFigureUV circle, PointUV point, bool addPreview) {
        double distance = circle.getCenter().distance(point);
        // A point at the centre has no direction to the circle, so the radius is returned and no
        // preview is drawn.
        if (distance < 1e-06) {
            return makeMeasurement(circle.getRadius(), BlockMeasurementToolVisitor.MeasurementData.LINEAR_MEASURE);
        }
        PointUV intersection = circle.getCenter().add(point.subtract(circle.getCenter()).scale(circle.getRadius() / distance));
        // On an arc whose nearest point lies outside its sweep, the distance becomes the straight
        // line to the nearer arc endpoint. On a tie the end point is used.
        if (circle is CircularArcUV && !((CircularArcUV)circle).isPointOnArc(intersection)) {
            //consider if the point doesn't have a straight leader to the arc
            BlockMeasurementToolVisitor.MeasurementData ma = getPointPointMeasurement(point, ((CircularArcUV)circle).getStart(), false);
            BlockMeasurementToolVisitor.MeasurementData mb = getPointPointMeasurement(point, ((CircularArcUV)circle).getEnd(), false);
            if (ma.value < mb.value) {
                return getPointPointMeasurement(point, ((CircularArcUV)circle).getStart(), addPreview);
            }
            else {
                return getPointPointMeasurement(point, ((CircularArcUV)circle).getEnd(), addPreview);
            }
        }
        else {
            return getPointPointMeasurement(intersection, point, addPreview);
        }
    }
    
    /// <summary>
    /// Delegates to the topology helper, which fills points[0] with the figure's nearest point. If
    /// no helper is available, the distance stays 0 and points[0] stays ORIGIN_UV, and that pair is
    /// still used for the preview.
    /// </summary>
    private BlockMeasurementToolVisitor.MeasurementData getFigureUVPointMeasurement(FigureUV figure, PointUV point, bool addPreview) {
        com.renvonix.topology.IHelperXYZ heXYZ = MeasurementToolVisitor.getHelperXYZ();
        double distance = 0.0D;
        PointUV[] points = new PointUV[] {
                PointUV.ORIGIN_UV};
        if (heXYZ != null) {
            distance = heXYZ.getFigurePointDistance(figure, point, points);
        }
        if (addPreview) {
            measurementPreviewData.addLinearUV(points[0], point);
        }
        return makeMeasurement(distance, BlockMeasurementToolVisitor.MeasurementData.LINEAR_MEASURE);
    }
    
    /// <summary>
    /// First folds the direction difference into the range from zero to a right angle. A difference
    /// of -30° becomes 30°, and anything above 180° has 180° taken off. Then it builds two short
    /// rays from the intersection toward the lines' endpoints for the preview. When those rays
    /// point apart (their dot product is negative), the measure is changed again with
    /// reverse().add(PI). The caller sends only non-parallel lines here, so an intersection exists.
    /// </summary>
    private BlockMeasurementToolVisitor.MeasurementData getAngleMeasurement(LineUV src, LineUV dst) {
        AngleUV measure = src.getAngle().subtract(dst.getAngle());
        if (measure.isLessThan(AngleUV.ZERO)) {
            measure = AngleUV.ZERO.subtract(measure);
        }
        if (measure.isGreaterThan(AngleUV.PI)) {
            measure = measure.subtract(AngleUV.PI);
        }
        if (measure.isGreaterThan(AngleUV.HALF_PI)) {
            measure = measure.reverse().add(AngleUV.PI);
        }
        PointUV intersection = src.findIntersection(dst);
        PointUV startPoint = intersection.midPoint(src.getStart());
        PointUV vertexPoint = intersection.midPoint(dst.getStart());
        // If the start point is the intersection, the midpoint equals the intersection and the ray
        // would have zero length, so the other endpoint is used.
        if (startPoint.Equals(intersection)) {
            startPoint = intersection.midPoint(src.getEnd());
        }
        if (vertexPoint.Equals(intersection)) {
            vertexPoint = intersection.midPoint(dst.getEnd());
        }
        if (startPoint.subtract(intersection).asVector().dotProduct(vertexPoint.subtract(intersection).asVector()) < 0.0D) {
            measure = measure.reverse().add(AngleUV.PI);
        }
        measurementPreviewData.addAngularUV(startPoint, vertexPoint, intersection);
        return makeMeasurement(measure.getDegrees(), BlockMeasurementToolVisitor.MeasurementData.ANGULAR_MEASURE);
    }
    
    /// <summary>
    /// For type 1, or for parallel lines, the result is the shortest of four distances: each
    /// endpoint to the other segment. The search skips the preview, then measures the winner again
    /// with a preview so that exactly one line is drawn. Because the comparison is strict, a tie
    /// keeps the lower index. Non-parallel lines with type 2 are measured as an angle.
    /// </summary>
    private BlockMeasurementToolVisitor.MeasurementData getAxisAxisMeasurement(LineUV src, LineUV dst) {
        if (type == 1 || src.isParallel(dst)) {
            PointUV[] pointList = new PointUV[4];
            LineUV[] axesPoints = new LineUV[4];
            pointList[0] = src.getStart();
            pointList[1] = src.getEnd();
            pointList[2] = dst.getStart();
            pointList[3] = dst.getEnd();
            axesPoints[0] = dst;
            axesPoints[1] = dst;
            axesPoints[2] = src;
            axesPoints[3] = src;
            double distance = 0.0D;
            int mindex = 0;
            for (int i = 0; i < 4; i++) {
                double measuredDistance = getAxisPointMeasurement(axesPoints[i], pointList[i], false).value;
                if (i == 0 || measuredDistance < distance) {
                    distance = measuredDistance;
                    mindex = i;
                }
            }
            return getAxisPointMeasurement(axesPoints[mindex], pointList[mindex], true);
        }
        else {
            return getAngleMeasurement(src, dst);
        }
    }
    
    /// <summary>
    /// Uses the foot of the perpendicular when it lies on the segment, and otherwise the nearer
    /// endpoint. For example, segment (0,0)–(4,0) and point (6,3) give a foot of (6,0), which is
    /// off the segment. The end (4,0) is nearer, so the result is √13, about 3.61. On a tie the end
    /// point is used.
    /// </summary>
    private BlockMeasurementToolVisitor.MeasurementData getAxisPointMeasurement(LineUV src, PointUV dst, bool addPreview) {
        PointUV axisProjection = src.getProjection(dst);
        if (!src.isPointOnSegment(axisProjection)) {
            BlockMeasurementToolVisitor.MeasurementData distance0 = getPointPointMeasurement(src.getStart(), dst, false);
            BlockMeasurementToolVisitor.MeasurementData distance1 = getPointPointMeasurement(src.getEnd(), dst, false);
            if (distance0.value < distance1.value) {
                axisProjection = src.getStart();
            }
            else {
                axisProjection = src.getEnd();
            }
        }
        return getPointPointMeasurement(axisProjection, dst, addPreview);
    }
    
    private BlockMeasurementToolVisitor.MeasurementData makeMeasurement(double value, int format) {
        return new BlockMeasurementToolVisitor.MeasurementData(value, format);
    }
    
    /// <summary>
    /// Every geometric linear measurement finishes here, and this is where its preview line is
    /// recorded. Callers pass false for trial distances so that only the chosen result is drawn.
    /// </summary>
    private BlockMeasurementToolVisitor.MeasurementData getPointPointMeasurement(PointUV src, PointUV dst, bool addPreview) {
        if (addPreview) {
            measurementPreviewData.addLinearUV(src, dst);
        }
        return makeMeasurement(src.distance(dst), BlockMeasurementToolVisitor.MeasurementData.LINEAR_MEASURE);
    }
    
    /// <summary>
    /// The helper fills feature1 and feature2 with the closest points of the two figures. If no
    /// helper is available, the distance is 0 and both points remain ORIGIN_UV, which is what the
    /// preview then draws.
    /// </summary>
    private BlockMeasurementToolVisitor.MeasurementData getFigureUVFigureUVMeasurement(FigureUV figure1, FigureUV figure2, bool addPreview) {
        com.renvonix.topology.IHelperXYZ heXYZ = MeasurementToolVisitor.getHelperXYZ();
        double distance = 0.0D;
        PointUV[] feature1 = new PointUV[] {
                PointUV.ORIGIN_UV};
        PointUV[] feature2 = new PointUV[] {
                PointUV.ORIGIN_UV};
        if (heXYZ != null) {
            distance = heXYZ.getDistance(figure1, figure2, feature1, feature2);
        }
        if (addPreview) {
            measurementPreviewData.addLinearUV(feature1[0], feature2[0]);
        }
        return makeMeasurement(distance, BlockMeasurementToolVisitor.MeasurementData.LINEAR_MEASURE);
    }
}
}
