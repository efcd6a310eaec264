/*
 * Holds a fixed table of twelve paper sizes, each with a name, a Windows paper code and a portrait
 * width and height in millimetres, and finds a table entry that a given page fits on.
 * getClosestSize turns the request to portrait and scans the table in its listed order, so its
 * result depends on that order as well as on FUDGE_FACTOR.
 */
using System;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.fenvovio.jgl;
using com.ms.vjsharp.lang;
using com.ms.win32;
namespace com.renvonix.printing {
  public class PaperSize {
    public static readonly com.fenvovio.jgl.HashMap pageSizeMap;
    // Sizes in millimetres with their Windows DEVMODE paper codes (DMPAPER_LETTER 1, TABLOID 3, LEGAL 5, A3 8, A4 9, A5 11, CSHEET 24, DSHEET 25, ESHEET 26, A2 66).
    private static readonly com.fenvovio.jgl.Array paperSizes = new com.fenvovio.jgl.Array(new Object[] { new PaperSize("A6", DMPAPER_A6, 105, 148), new PaperSize("B6 (JIS)", DMPAPER_B6_JIS, 128, 182),
      new PaperSize("A5", 11, 148, 210), new PaperSize("Letter", 1, 215.9, 279.4), new PaperSize("A4", 9, 210, 297), new PaperSize("Legal", 5, 215.9, 355.6), new PaperSize("Tabloid", 3, 279.4, 431.8),
      new PaperSize("A3", 8, 297, 420), new PaperSize("C", 24, 431.8, 558.8), new PaperSize("A2", 66, 420, 594), new PaperSize("D", 25, 558.8, 863.6), new PaperSize("E", 26, 863.6, 1117.6) });
    /// <summary>
    /// Millimetres of slack: a page may exceed a table size by less than this in each direction and
    /// still match it.
    /// </summary>
    public const double FUDGE_FACTOR = 5;

    // Page size info
    private const int DMPAPER_A6 = 70; // A6 105 mm x 148 mm  
    private const int DMPAPER_B6_JIS = 88; // B6 (JIS) 128 mm x 182 mm  
  
    public static PaperSize getClosestSize(double width, double height) {
      // Turns the request to portrait, since every table entry has width no greater than height.
      if (width > height) {
        double tmp = width;
        width = height;
        height = tmp;
      }

      PaperSize bestSize = null;
      double bestWidthMatch = java.lang.Double.MAX_VALUE;
      double bestHeightMatch = java.lang.Double.MAX_VALUE;
      for (int loop = 0; loop < PaperSize.paperSizes.size(); ++loop) {
        PaperSize size = (PaperSize) PaperSize.paperSizes.at(loop);
        
        double widthDistance = size.getWidth() + FUDGE_FACTOR - width;
        double heightDistance = size.getHeight() + FUDGE_FACTOR - height;
        // A candidate must fit (positive distance in both directions) and beat the current best
        // width and height at once. For 210 by 297, the smaller sizes fail on width and Letter
        // fails on height; A4 gives 5 and 5, and Legal's width slack of 10.9 does not beat 5, so
        // A4 wins. Returns null when no entry fits, such as a page whose shorter side is 868.6 or
        // more.
        if ((widthDistance > 0.0) && (widthDistance < bestWidthMatch) && (heightDistance > 0.0) && (heightDistance < bestHeightMatch)) {
          bestWidthMatch = widthDistance;
          bestHeightMatch = heightDistance;
          bestSize = size;
        }
      }

      return bestSize;
    }
    
    private String name;
    private int windowsCode;
    private double width;
    private double height;

    private PaperSize(String name, int windowsCode, double width, double height) {
      this.name = name;
      this.windowsCode = windowsCode;
      this.width = width;
      this.height = height;
    }

    public virtual String getName() {
      return name;
    }

    public virtual int getWindowsCode() {
      return windowsCode;
    }

    public virtual double getWidth() {
      return width;
    }

    public virtual double getHeight() {
      return height;
    }
    
    /// <summary>
    /// Returns a shallow memberwise copy.
    /// </summary>
    protected virtual Object clone() {
      ObjectImpl.clone(this);
      return base.MemberwiseClone();
    }

    public override String ToString() {
      return ObjectImpl.jloToString(this);
    }
  } // end of class PaperSize
} // end of namespace com.renvonix.printing
