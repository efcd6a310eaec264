/*
 * A note annotation whose content is one rich text string, drawn as a single Text at the
 * annotation's origin. Leaders attach at one of six points around the text box, chosen by an index
 * into attachmentOptions. Those points are computed from the adjusted extents and the text's line
 * heights, then cached until the text changes. copyTransform and getSmartPoint use the same points
 * to place copies and leader ends in the annotation plane.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.engineering
{
    public class TextNote : Annotation
    {
        public const int OVERRIDE_ALIGNMENT = 0x10000;
        /// <summary>
        /// The index order matches the points built in getAttachmentPointsArray: 0 to 2 are on the
        /// left (bottom, middle, top) and 3 to 5 on the right, so any index above 2 means the right
        /// side.
        /// </summary>
        private static readonly string[] attachmentOptions = {"Left-Bottom", "Left-Middle", "Left-Top", "Right-Bottom", "Right-Middle", "Right-Top"};
        private double EXTENT_SCALE_RATIO = 0.87;
        private string richTextString;
        private double wrapWidth;
        private int verticalAlignment = 16;
        [NonSerialized]
        [JavaFlags(0x82)]
        private PointUV[] attachmentPoints = null;
        public TextNote(AnnotationOptions annotationOptions, EntityHeaderProperties headerProperties, string richTextString, PlaneXYZ plane, PointUV anchorPoint)
            : this(annotationOptions, headerProperties, richTextString, new PointHolderXYZ(plane.mapUVtoXYZ(anchorPoint)))
        {
        }
        public TextNote(AnnotationOptions annotationOptions, EntityHeaderProperties headerProperties)
            : this(annotationOptions, headerProperties, null, new PointHolderXYZ(PointXYZ.ORIGIN_XYZ))
        {
        }
        /// <summary>
        /// New notes attach at index 1, Left-Middle.
        /// </summary>
        public TextNote(AnnotationOptions annotationOptions, EntityHeaderProperties headerProperties, string richTextString, IPointProducerXYZ anchorPoint)
            : base(annotationOptions, headerProperties)
        {
            this.setAnchorPoint(anchorPoint);
            this.richTextString = richTextString;
            this.setAttachmentPointIndex(1);
        }
        public override int containsRichText()
        {
            return 2;
        }
        public override Annotation copyTransform(Sequence roots, PointXYZ shoulder)
        {
            // The copy gets its own header properties through copy() and is anchored at shoulder.
            TextNote copy = new TextNote(this.getAnnotationOptions(), this.getHeaderProperties().copy(), this.getRichTextString(), new PointHolderXYZ(shoulder));
            superCopy(copy);
            // Setting the anchor after superCopy makes the copy end up at shoulder whatever
            // superCopy set.
            copy.setAnchorPoint(new PointHolderXYZ(shoulder));
            copy.setLeaders(this.leadersCopyTransform(roots, shoulder));
            copy.setAttachmentPointIndex(this.getAttachmentPointIndex());
            TextNote RNTRNTRNT_93 = copy;
			return RNTRNTRNT_93;
        }
        public override PointUV getAttachmentPoint()
        {
            TextNote tn = this;
            int index = this.getAttachmentPointIndex();
            PointUV RNTRNTRNT_94 = null;
            // A point is returned only when there is a leader and the index is 0 to 5, and it is
            // rotated by the note's rotation angle. Otherwise the result is null, as it also is
            // when the text box is empty.
            if (this.hasLeader() && index > -1 && index < 6)
            {
                PointUV[] points = tn.getAttachmentPointsArray();
                if (points != null)
                {
                    RNTRNTRNT_94 = TransformUV.newRotation(this.getRotationAngle()).transform(points[index]);
                }
            }
			return RNTRNTRNT_94;
        }
        public override ExtentUV getHighlightExtents()
        {
            TextNote t = this;
            return t.adjustExtents(this.getExtentsInMillimetersWithoutLeader());
        }
        public override ExtentUV getHighlightExtents(ExtentUV extentsInMillimetersWithoutLeader)
        {
            TextNote t = this;
            return t.adjustExtents(extentsInMillimetersWithoutLeader);
        }
        public override string[] getPossibleAttachmentPoints()
        {
            return TextNote.attachmentOptions;
        }
        public virtual string getRichTextString()
        {
            return this.richTextString;
        }
        public virtual int getVerticalAlignment()
        {
            return this.verticalAlignment;
        }
        public virtual double getWordWrapWidth()
        {
            return this.wrapWidth;
        }
        public override PointXYZ getSmartPoint(PlaneXYZ annotationPlane, bool attachToRight)
        {
            TextNote a = this;
            PointXYZ RNTRNTRNT_101;
            if (annotationPlane == null)
            {
                RNTRNTRNT_101 = null;
            }
            else
            {
                PointUV anchor = annotationPlane.mapXYZtoUV(getAnchorPoint().getPoint());
                PointUV offset = PointUV.ORIGIN_UV;
                if (a.getAttachmentPointsArray() != null)
                {
                    // Side effect: the note's attachment index becomes 1 (Left-Middle) or 4
                    // (Right-Middle) to match the requested side. Without attachment points, the
                    // anchor itself is used.
                    setAttachmentPointIndex((!attachToRight) ? 1 : 4);
                    offset = a.getAttachmentPointsArray()[getAttachmentPointIndex()];
                }
                RNTRNTRNT_101 = annotationPlane.mapUVtoXYZ(anchor.add(offset));
            }
			return RNTRNTRNT_101;
        }
        public virtual void setRichTextString(string richTextString)
        {
            this.richTextString = richTextString;
            this.attachmentPoints = null;
            this.resetCachedData();
        }
        public virtual void setVerticalAlignment(int verticalAlignment)
        {
            if (this.getVerticalAlignment() != verticalAlignment)
            {
                this.verticalAlignment = verticalAlignment;
                this.resetCachedData();
            }
        }
        public virtual void setWordWrapWidth(double wordWrapWidth)
        {
            // Changes smaller than 1e-06 are ignored, so cached layout is not reset needlessly.
            if (Math.Abs(this.wrapWidth - wordWrapWidth) > 1e-06)
            {
                this.wrapWidth = wordWrapWidth;
                this.resetCachedData();
            }
        }
        public override bool isLeaderToTheRight()
        {
            return this.getAttachmentPointIndex() > 2 ? true : false;
        }
        public override string ToString()
        {
            return "Note";
        }
        [JavaFlags(4)]
        public override Sequence createTextObjects()
        {
            Sequence textObjects = new Array();
            // A note with no text yields an empty list.
            if (this.richTextString == null)
            {
                return textObjects;
            }
            double textScale = this.getScale();
            // The bundle's format is the vertical alignment value as it is.
            TextBundle bundle = new TextBundle(this.getFont(), (0 | this.getVerticalAlignment()));
            textObjects.add(new Text(PointUV.ORIGIN_UV, bundle, this.getRichTextString()));
            return textObjects;
        }
        [JavaFlags(4)]
        public override FigureUV getAnnotationFigure()
        {
            return null;
        }
        private ExtentUV adjustExtents(ExtentUV input)
        {
            ExtentUV  extents = input;
            // An edge lying on u = 0, within 1e-06, is widened by expand(1.0, 0.0) and moved 0.25,
            // in +u for the lower edge and in −u for the upper edge.
            if (Math.Abs(extents.lower.u) < 1e-06)
            {
                extents = extents.expand(1.0, 0.0);
                extents = extents.offset(0.25, 0.0);
            }
            if (Math.Abs(extents.upper.u) < 1e-06)
            {
                extents = extents.expand(1.0, 0.0);
                extents = extents.offset(-0.25, 0.0);
            }
            return extents;
        }
        private PointUV[] getAttachmentPointsArray()
        {
            TextNote ds = this;
            PointUV[] RNTRNTRNT_108;
            if (this.attachmentPoints != null)
            {
                RNTRNTRNT_108 = this.attachmentPoints;
            }
            else
            {
                ExtentUV extents = ds.adjustExtents(this.getExtentsInMillimetersWithoutLeader());
                if (extents.isEmpty())
                {
                    RNTRNTRNT_108 = null;
                }
                else
                {
                    int[] lineHeights = RichTextHelper.getLineHeightsInPixels(this.richTextString);
                    int len = lineHeights.Length;
                    // Offsets from the middle point to the top and bottom lines. With line heights
                    // 20 and 30, lastLineCenter is 15, topOffset is 15 − 10 = 5 and bottomOffset
                    // is 30 − 5 − 15 = 10. A single line gives 0 for both, so each side's three
                    // points coincide.
                    double lastLineCenter = 0.5 * lineHeights[len - 1];
                    double topOffset = (len < 2) ? 0 : (lastLineCenter - 0.5 * lineHeights[0]);
                    double bottomOffset = (len < 2) ? 0 : (lineHeights[len - 1] - 0.5 * (lineHeights[len - 1] - lineHeights[len - 2]) - lastLineCenter);
                    double delta = 0.5;
                    PointUV[] corners = extents.getCorners();
                    this.attachmentPoints = new PointUV[6];
                    // The left points start from the midpoint of corners 0 and 1, moved 0.5 in −u;
                    // the right points start from the midpoint of corners 2 and 3 without that
                    // shift. The offsets are scaled by MILLIMETER_PER_POINTS.
                    this.attachmentPoints[1] = PointUV.midPoint(corners[0], corners[1]).offset(-delta, 0.0);
                    this.attachmentPoints[0] = this.attachmentPoints[1].offset(0.0, -bottomOffset * MILLIMETER_PER_POINTS);
                    this.attachmentPoints[2] = this.attachmentPoints[1].offset(0.0, topOffset * MILLIMETER_PER_POINTS);
                    this.attachmentPoints[4] = PointUV.midPoint(corners[2], corners[3]);
                    this.attachmentPoints[3] = this.attachmentPoints[4].offset(0.0, -bottomOffset * MILLIMETER_PER_POINTS);
                    this.attachmentPoints[5] = this.attachmentPoints[4].offset(0.0, topOffset * MILLIMETER_PER_POINTS);
                    RNTRNTRNT_108 = this.attachmentPoints;
                }
            }
            return RNTRNTRNT_108;
        }
    }
}
