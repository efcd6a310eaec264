namespace com.renvonix.drawing.cgm {
    using System;
    using System.IO;

    public abstract partial class CgmReader : java.lang.Runnable {
        public CgmContext cgm;
        public java.io.DataInput @in;
        public java.awt.Color[] ColorTable;
        public java.lang.Thread ReaderThread;
        public Cgm ContextOrPicture;

        /// <summary>
        /// Enable debug messages.
        /// </summary>
        public const bool DebugOutput = false;

        public const int COLOR_MODE_DIRECT = 0;

        /**
         * One of multiple selectable color modes, in this mode five elements of
         * direct color definition are (red, green, blue, percent, opacity).
         */
        public const int COLOR_MODE_DIRECT_ALPHA = 1;

        /**
         * Indexed color mode, where the value corresponds to an index into a
         * color table.
         */
        public const int COLOR_MODE_INDEXED = 2;

        public int ColorMode;
        public int colr1;
        public int colg1;
        public int colb1;
        public double colr2;
        public double colg2;
        public double colb2;


        public CgmReader() {
            cgm = null;
            @in = null;
            // The colour table has 257 slots.
            ColorTable = new java.awt.Color[257];
            ReaderThread = null;

            // Direct colour with alpha is the default until a mode is read.
            ColorMode = COLOR_MODE_DIRECT_ALPHA;
            colr1 = 0;
            colg1 = 0;
            colb1 = 0;
            // Component range starts as 0..1 for each channel.
            colr2 = 1.0;
            colg2 = 1.0;
            colb2 = 1.0;
        }

        public abstract double readColorComp();

        public virtual java.awt.Color readColor() {
            return readColor(ColorMode);
        }

        /// <summary>
        /// Reads one colour in the given mode: an index into ColorTable, or direct red, green and
        /// blue components scaled from the colour value extent (colr1..colr2 per channel) to
        /// 0..255. The alpha mode also reads the percent and opacity components that follow.
        /// </summary>
        public virtual java.awt.Color readColor(int mode) {
            if (mode == COLOR_MODE_INDEXED) {
                int index = readInt();
                return (index >= 0 && index < ColorTable.Length && ColorTable[index] != null) ? ColorTable[index] : new java.awt.Color(0, 0, 0);
            }
            int red = scaleColorComp(readColorComp(), colr1, colr2);
            int green = scaleColorComp(readColorComp(), colg1, colg2);
            int blue = scaleColorComp(readColorComp(), colb1, colb2);
            if (mode == COLOR_MODE_DIRECT_ALPHA) {
                readColorComp();
                readColorComp();
            }
            return new java.awt.Color(red, green, blue);
        }

        private static int scaleColorComp(double value, double black, double white) {
            int scaled = (white == black) ? 0 : (int)Math.Round((value - black) * 255.0 / (white - black));
            return Math.Max(0, Math.Min(255, scaled));
        }

        public abstract void readElement();

        public abstract int readInt();

        /// <summary>
        /// Thread entry point. IO errors are printed and end the read; other exceptions propagate.
        /// </summary>
        public virtual void run() {
            try {
                readElement();
            } catch (java.io.IOException e) {
                Console.WriteLine("Error reading CGM:" + e);
            }
        }

        /// <summary>
        /// Returns an angle in -π..π; axis points are handled directly, off-axis results come from
        /// Atan2 so every quadrant is distinguished.
        /// </summary>
        public static double toAngle(double x, double y) {
            double d;
            if (y == 0.0)
                d = (x < 0.0) ? Math.PI : 0.0;
            else if (x == 0.0)
                d = (y < 0.0) ? -Math.PI / 2 : Math.PI / 2;
            else {
                d = Math.Atan2(y, x);
            }
            return d;
        }

        /// <summary>
        /// Blocks until the reader thread ends, polling each second and ignoring interrupts.
        /// ReaderThread must be set first.
        /// </summary>
        public virtual void waitFor() {
            while (ReaderThread.isAlive()) {
                try {
                    if (ReaderThread.isAlive()) {
                        ReaderThread.join(1000L);
                    }
                } catch (java.lang.InterruptedException) {
                }
            }
        }
    }
}
