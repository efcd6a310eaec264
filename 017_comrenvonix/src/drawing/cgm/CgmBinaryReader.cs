namespace com.renvonix.drawing.cgm {
    using System;

    /// <summary>
    /// Reads a binary-encoded CGM (ISO 8632-3) into a CgmContext: each BEGIN PICTURE starts a
    /// CgmPicture in the context's Pictures, and the graphical primitives and attributes that
    /// follow are handed to that picture. Elements the drawing import has no use for (cell
    /// arrays' pixels, segments, escapes, external elements) are skipped whole.
    /// </summary>
    /// <remarks>
    /// Each element's parameter bytes are read in full (joining the partitions of a long-form
    /// element) before they are decoded, so a parameter list the reader does not understand never
    /// makes it lose its place in the stream. Precisions start at the standard's defaults and
    /// follow the precision elements of the metafile descriptor and control class.
    /// </remarks>
    public class CgmBinaryReader : CgmReader {
        // -- precisions, in bits (the standard's defaults)
        private int integerPrecision = 16;
        private int indexPrecision = 16;
        private int colourPrecision = 8;
        private int colourIndexPrecision = 8;
        private bool realIsFixed = true;
        private int realPrecision = 32;
        private bool vdcIsInteger = true;
        private int vdcIntegerPrecision = 16;
        private bool vdcRealIsFixed = true;
        private int vdcRealPrecision = 32;

        // -- picture descriptor state
        private int lineWidthMode = 1;   // 0 absolute (VDC), 1 scaled
        private int markerSizeMode = 1;
        private int edgeWidthMode = 1;
        private int scalingMode = 0;     // 0 abstract, 1 metric
        private double metricScaleFactor = 1.0;
        private double vdcX1 = 0, vdcY1 = 0, vdcX2 = 32767, vdcY2 = 32767;

        /// <summary>Drawing units (millimetres) that the longer side of an abstract picture spans.</summary>
        public const double ABSTRACT_PICTURE_SIZE = 297.0;

        // -- the element being decoded
        private byte[] parameters = new byte[0];
        private int position;
        private double lastTextX, lastTextY;
        private bool ended;

        public CgmBinaryReader(CgmContext context, java.io.InputStream input) {
            cgm = context;
            ContextOrPicture = context;
            @in = new java.io.DataInputStream(new java.io.BufferedInputStream(input));
            // Binary CGM: indexed colour and a 0..255 colour value extent until told otherwise.
            ColorMode = COLOR_MODE_INDEXED;
            colr1 = colg1 = colb1 = 0;
            colr2 = colg2 = colb2 = 255.0;
            initializeColourTable();
        }

        private void initializeColourTable() {
            // Index 0 is the background (white), 1 the default foreground (black); the rest follow
            // the common default table so an indexed file without a COLOUR TABLE still shows.
            int[][] defaults = new int[][] {
                new int[] { 255, 255, 255 }, new int[] { 0, 0, 0 }, new int[] { 255, 0, 0 }, new int[] { 0, 255, 0 },
                new int[] { 0, 0, 255 }, new int[] { 255, 255, 0 }, new int[] { 0, 255, 255 }, new int[] { 255, 0, 255 } };
            for (int i = 0; i < ColorTable.Length; i++) {
                int[] rgb = defaults[i < defaults.Length ? i : 1];
                ColorTable[i] = new java.awt.Color(rgb[0], rgb[1], rgb[2]);
            }
        }

        /// <summary>Reads every element up to END METAFILE or the end of the stream.</summary>
        public override void readElement() {
            while (!ended && readNextElement()) {
            }
        }

        /// <summary>Reads and applies one element; false at the end of the stream.</summary>
        public virtual bool readNextElement() {
            int header;
            try {
                header = @in.readUnsignedShort();
            } catch (java.io.EOFException) {
                return false;
            }
            int elementClass = (header >> 12) & 0xF;
            int elementId = (header >> 5) & 0x7F;
            int length = header & 0x1F;
            java.io.ByteArrayOutputStream bytes = new java.io.ByteArrayOutputStream();
            if (length == 31) {
                bool more = true;
                while (more) {
                    int partition = @in.readUnsignedShort();
                    more = (partition & 0x8000) != 0;
                    readBytes(bytes, partition & 0x7FFF);
                }
            } else {
                readBytes(bytes, length);
            }
            sbyte[] data = bytes.toByteArray();
            parameters = new byte[data.Length];
            Buffer.BlockCopy(data, 0, parameters, 0, data.Length);
            position = 0;
            try {
                apply(elementClass, elementId);
            } catch (IndexOutOfRangeException) {
                // A parameter list shorter than the element needs: the element is dropped.
            }
            return true;
        }

        private void readBytes(java.io.ByteArrayOutputStream bytes, int count) {
            sbyte[] buffer = new sbyte[count];
            @in.readFully(buffer);
            bytes.write(buffer, 0, count);
            if ((count & 1) != 0) {
                // Parameter lists are padded to a whole word.
                @in.readUnsignedByte();
            }
        }

        private bool hasMore() {
            return position < parameters.Length;
        }

        // ------------------------------------------------------------------ decoding

        private long readUnsigned(int bits) {
            long value = 0;
            for (int i = 0; i < bits / 8; i++) {
                value = (value << 8) | parameters[position++];
            }
            return value;
        }

        private long readSigned(int bits) {
            long value = readUnsigned(bits);
            long sign = 1L << (bits - 1);
            return (value & sign) != 0 ? value - (sign << 1) : value;
        }

        private double readReal(bool isFixed, int bits) {
            if (isFixed) {
                int half = bits / 2;
                long whole = readSigned(half);
                long fraction = readUnsigned(half);
                return whole + fraction / Math.Pow(2, half);
            }
            if (bits == 64) {
                return BitConverter.Int64BitsToDouble(readSigned(64));
            }
            return BitConverter.ToSingle(BitConverter.GetBytes((int)readSigned(32)), 0);
        }

        private double readRealParameter() {
            return readReal(realIsFixed, realPrecision);
        }

        private double readVdc() {
            return vdcIsInteger ? readSigned(vdcIntegerPrecision) : readReal(vdcRealIsFixed, vdcRealPrecision);
        }

        private int readIndex() {
            return (int)readSigned(indexPrecision);
        }

        private int readEnum() {
            return (int)readSigned(16);
        }

        /// <summary>An integer at the current integer precision.</summary>
        public override int readInt() {
            return (int)readSigned(integerPrecision);
        }

        /// <summary>One direct colour component at the colour precision.</summary>
        public override double readColorComp() {
            return readUnsigned(colourPrecision);
        }

        private java.awt.Color readColour() {
            if (ColorMode == COLOR_MODE_INDEXED) {
                int index = (int)readUnsigned(colourIndexPrecision);
                return (index >= 0 && index < ColorTable.Length && ColorTable[index] != null) ? ColorTable[index] : new java.awt.Color(0, 0, 0);
            }
            return readColor(COLOR_MODE_DIRECT);
        }

        private String readString() {
            int count = parameters[position++];
            if (count == 255) {
                // Long form: 15-bit count words, the top bit telling another follows.
                count = 0;
                bool more = true;
                java.lang.StringBuffer longText = new java.lang.StringBuffer();
                while (more) {
                    int word = (int)readUnsigned(16);
                    more = (word & 0x8000) != 0;
                    count = word & 0x7FFF;
                    longText.append(System.Text.Encoding.GetEncoding("ISO-8859-1").GetString(parameters, position, count));
                    position += count;
                }
                return longText.ToString();
            }
            String text = System.Text.Encoding.GetEncoding("ISO-8859-1").GetString(parameters, position, count);
            position += count;
            return text;
        }

        private double[] readPoints() {
            java.util.Vector values = new java.util.Vector();
            int pointBytes = 2 * (vdcIsInteger ? vdcIntegerPrecision : vdcRealPrecision) / 8;
            while (parameters.Length - position >= pointBytes) {
                values.addElement(new java.lang.Double(readVdc()));
                values.addElement(new java.lang.Double(readVdc()));
            }
            double[] points = new double[values.size()];
            for (int i = 0; i < points.Length; i++) {
                points[i] = ((java.lang.Double)values.elementAt(i)).doubleValue();
            }
            return points;
        }

        private double readSize(int mode) {
            return mode == 0 ? readVdc() : readRealParameter();
        }

        private void readRealPrecision(out bool isFixed, out int bits) {
            int form = readInt();
            int exponentOrWhole = readInt();
            int fraction = readInt();
            isFixed = form == 1;
            bits = (exponentOrWhole + fraction + (isFixed ? 0 : 1)) > 32 ? 64 : 32;
        }

        // ------------------------------------------------------------------ elements

        private CgmPicture picture() {
            return ContextOrPicture as CgmPicture;
        }

        private void apply(int elementClass, int id) {
            switch (elementClass) {
                case 0: applyDelimiter(id); break;
                case 1: applyMetafileDescriptor(id); break;
                case 2: applyPictureDescriptor(id); break;
                case 3: applyControl(id); break;
                case 4: if (picture() != null) applyPrimitive(picture(), id); break;
                case 5: applyAttribute(id); break;
                default: break;
            }
        }

        private void applyDelimiter(int id) {
            switch (id) {
                case 1:   // BEGIN METAFILE
                    cgm.name = hasMore() ? readString() : "";
                    break;
                case 2:   // END METAFILE
                    ended = true;
                    break;
                case 3: { // BEGIN PICTURE
                    updateScaling(cgm);
                    CgmPicture newPicture = new CgmPicture(cgm, hasMore() ? readString() : "");
                    cgm.Pictures.addElement(newPicture);
                    ContextOrPicture = newPicture;
                    break;
                }
                case 4:   // BEGIN PICTURE BODY
                    updateScaling(ContextOrPicture);
                    break;
                case 5:   // END PICTURE
                    ContextOrPicture = cgm;
                    break;
                default:
                    break;
            }
        }

        private void applyMetafileDescriptor(int id) {
            switch (id) {
                case 3: vdcIsInteger = readEnum() == 0; break;              // VDC TYPE
                case 4: integerPrecision = readInt(); break;               // INTEGER PRECISION
                case 5: readRealPrecision(out realIsFixed, out realPrecision); break;
                case 6: indexPrecision = readInt(); break;                 // INDEX PRECISION
                case 7: colourPrecision = readInt(); break;                // COLOUR PRECISION
                case 8: colourIndexPrecision = readInt(); break;           // COLOUR INDEX PRECISION
                case 10:                                                   // COLOUR VALUE EXTENT
                    colr1 = (int)readColorComp(); colg1 = (int)readColorComp(); colb1 = (int)readColorComp();
                    colr2 = readColorComp(); colg2 = readColorComp(); colb2 = readColorComp();
                    break;
                case 13:                                                   // FONT LIST
                    while (hasMore()) {
                        cgm.FontList.addElement(new java.awt.Font(readString(), 0, 12));
                    }
                    break;
                default: break;
            }
        }

        private void applyPictureDescriptor(int id) {
            switch (id) {
                case 1:                                                    // SCALING MODE
                    scalingMode = readEnum();
                    if (hasMore()) {
                        // The metric factor is always a floating-point real.
                        metricScaleFactor = readReal(false, 32);
                    }
                    break;
                case 2: ColorMode = readEnum() == 0 ? COLOR_MODE_INDEXED : COLOR_MODE_DIRECT; break;
                case 3: lineWidthMode = readEnum(); ContextOrPicture.LineWidthMode = lineWidthMode; break;
                case 4: markerSizeMode = readEnum(); ContextOrPicture.MarkerSizeMode = markerSizeMode; break;
                case 5: edgeWidthMode = readEnum(); ContextOrPicture.EdgeWidthMode = edgeWidthMode; break;
                case 6:                                                    // VDC EXTENT
                    vdcX1 = readVdc(); vdcY1 = readVdc(); vdcX2 = readVdc(); vdcY2 = readVdc();
                    updateScaling(ContextOrPicture);
                    break;
                case 7: ContextOrPicture.BackColor = readColor(COLOR_MODE_DIRECT); break;
                default: break;
            }
        }

        private void applyControl(int id) {
            switch (id) {
                case 1: vdcIntegerPrecision = readInt(); break;            // VDC INTEGER PRECISION
                case 2: readRealPrecision(out vdcRealIsFixed, out vdcRealPrecision); break;
                default: break;
            }
        }

        /// <summary>
        /// Maps the VDC extent into drawing millimetres with its lower left corner at the origin.
        /// A metric picture keeps its size (scale factor millimetres per VDC unit); an abstract one
        /// is scaled so its longer side spans ABSTRACT_PICTURE_SIZE. The pictures' y mapping is
        /// negative because every primitive negates y again when it becomes a figure.
        /// </summary>
        private void updateScaling(Cgm target) {
            double width = Math.Abs(vdcX2 - vdcX1);
            double height = Math.Abs(vdcY2 - vdcY1);
            double scale;
            if (scalingMode == 1 && metricScaleFactor > 0) {
                scale = metricScaleFactor;
            } else {
                double longer = Math.Max(width, height);
                scale = longer > 0 ? ABSTRACT_PICTURE_SIZE / longer : 1.0;
            }
            double signX = vdcX2 >= vdcX1 ? 1.0 : -1.0;
            double signY = vdcY2 >= vdcY1 ? 1.0 : -1.0;
            target.ax = scale * signX;
            target.bx = -target.ax * (signX > 0 ? Math.Min(vdcX1, vdcX2) : Math.Max(vdcX1, vdcX2));
            target.ay = -scale * signY;
            target.by = -target.ay * (signY > 0 ? Math.Min(vdcY1, vdcY2) : Math.Max(vdcY1, vdcY2));
            target.Width = width * scale;
            target.Height = height * scale;
        }

        private void applyPrimitive(CgmPicture p, int id) {
            switch (id) {
                case 1: p.polygon(readPoints(), false); break;             // POLYLINE
                case 2: p.disjtLine(readPoints()); break;                  // DISJOINT POLYLINE
                case 3: p.marker(readPoints()); break;                     // POLYMARKER
                case 4: {                                                  // TEXT
                    double x = readVdc(), y = readVdc();
                    bool final = readEnum() == 1;
                    lastTextX = x; lastTextY = y;
                    p.text(false, 0, 0, x, y, final, readString());
                    break;
                }
                case 5: {                                                  // RESTRICTED TEXT
                    double dx = readVdc(), dy = readVdc(), x = readVdc(), y = readVdc();
                    bool final = readEnum() == 1;
                    lastTextX = x; lastTextY = y;
                    p.text(false, dx, dy, x, y, final, readString());
                    break;
                }
                case 6: {                                                  // APPEND TEXT
                    bool final = readEnum() == 1;
                    p.text(true, 0, 0, lastTextX, lastTextY, final, readString());
                    break;
                }
                case 7: p.polygon(readPoints(), true); break;              // POLYGON
                case 8: {                                                  // POLYGON SET
                    java.util.Vector values = new java.util.Vector();
                    while (hasMore()) {
                        values.addElement(new java.lang.Double(readVdc()));
                        values.addElement(new java.lang.Double(readVdc()));
                        int edgeFlag = readEnum();
                        if (edgeFlag == 2 || edgeFlag == 3) {
                            // close point: the polygon so far is one of the set
                            p.polygon(toArray(values), true);
                            values.removeAllElements();
                        }
                    }
                    if (values.size() > 0) p.polygon(toArray(values), true);
                    break;
                }
                case 11: p.rectangle(readVdc(), readVdc(), readVdc(), readVdc()); break;
                case 12: p.circle(readVdc(), readVdc(), readVdc()); break;
                case 13:                                                   // CIRCULAR ARC 3 POINT
                case 14: {                                                 // ... CLOSE
                    double x1 = readVdc(), y1 = readVdc(), x2 = readVdc(), y2 = readVdc(), x3 = readVdc(), y3 = readVdc();
                    p.circarc(x1, y1, x2, y2, x3, y3, id == 14 ? 1 : 0);
                    break;
                }
                case 15:                                                   // CIRCULAR ARC CENTRE
                case 16: {                                                 // ... CLOSE
                    double cx = readVdc(), cy = readVdc(), sx = readVdc(), sy = readVdc(), ex = readVdc(), ey = readVdc(), r = readVdc();
                    p.circarc(cx, cy, sx, sy, ex, ey, r, id == 16 ? 1 : 0);
                    break;
                }
                case 17: p.ellipse(readVdc(), readVdc(), readVdc(), readVdc(), readVdc(), readVdc()); break;
                case 18:                                                   // ELLIPTICAL ARC
                case 19: {                                                 // ... CLOSE
                    double cx = readVdc(), cy = readVdc(), x1 = readVdc(), y1 = readVdc(), x2 = readVdc(), y2 = readVdc();
                    double sx = readVdc(), sy = readVdc(), ex = readVdc(), ey = readVdc();
                    p.elliparc(cx, cy, x1, y1, x2, y2, sx, sy, ex, ey, id == 19 ? 1 : 0);
                    break;
                }
                case 26: {                                                 // POLYBEZIER
                    int continuity = readIndex();
                    double[] points = readPoints();
                    int first = 0;
                    while (points.Length - first >= 8) {
                        double[] curve = new double[8];
                        Array.Copy(points, first, curve, 0, 8);
                        p.bezier(0, curve);
                        // Continuous curves share their end point with the next one's start.
                        first += continuity == 2 ? 6 : 8;
                    }
                    break;
                }
                default: break;
            }
        }

        private static double[] toArray(java.util.Vector values) {
            double[] points = new double[values.size()];
            for (int i = 0; i < points.Length; i++) {
                points[i] = ((java.lang.Double)values.elementAt(i)).doubleValue();
            }
            return points;
        }

        private void applyAttribute(int id) {
            Cgm target = ContextOrPicture;
            switch (id) {
                case 2: target.LineType = readIndex(); break;
                case 3: target.LineWidth = readSize(lineWidthMode); break;
                case 4: target.LineColor = readColour(); break;
                case 6: target.MarkerType = readIndex(); break;
                case 7: target.MarkerSize = readSize(markerSizeMode); break;
                case 8: target.MarkerColor = readColour(); break;
                case 10: target.FontIndex = readIndex(); break;
                case 12: target.CharacterExpansion = readRealParameter(); break;
                case 13: target.CharacterSpacing = readRealParameter(); break;
                case 14: target.TextColor = readColour(); break;
                case 15: target.CharacterHeight = readVdc(); break;
                case 16: {                                                 // CHARACTER ORIENTATION
                    readVdc(); readVdc();
                    double baseX = readVdc(), baseY = readVdc();
                    target.CharOri = Math.Atan2(baseY, baseX);
                    break;
                }
                case 17: target.TextPath = readEnum(); break;
                case 18: target.TextAlignHor = readEnum(); target.TextAlignVert = readEnum(); break;
                case 22: target.InteriorStyle = readEnum(); break;
                case 23: target.FillColor = readColour(); break;
                case 24: target.HatchIndex = readIndex(); break;
                case 27: target.EdgeType = readIndex(); break;
                case 28: target.EdgeWidth = readSize(edgeWidthMode); break;
                case 29: target.EdgeColor = readColour(); break;
                case 30: target.EdgesVisible = readEnum() == 1; break;
                case 34: {                                                 // COLOUR TABLE
                    int index = (int)readUnsigned(colourIndexPrecision);
                    int componentBytes = 3 * colourPrecision / 8;
                    while (parameters.Length - position >= componentBytes && index < ColorTable.Length) {
                        ColorTable[index++] = readColor(COLOR_MODE_DIRECT);
                    }
                    break;
                }
                default: break;
            }
        }
    }
}
