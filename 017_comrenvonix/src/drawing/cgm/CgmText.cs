/*
 * Holds one CGM text primitive and passes itself to the context's addText when drawn. The
 * constructor turns zero alignments into defaults taken from the text path, and it moves the
 * anchor away from the baseline point.
 */
using System;



namespace com.renvonix.drawing.cgm
{
	public class CgmText:CgmPrimitive
	{
		override public void  draw(CgmContext cgm)
		{
			cgm.addText(this);
		}
		public virtual void  setFont(java.awt.Font f)
		{
			fontname = f.getName();
			// Bit 128 of the style is read as the underline flag and then cleared. For example, a
			// style of 129 gives underlined true and style 1.
			style = f.getStyle();
			underlined = ((style & 128) > 0);
			style &= ~ 128;
		}
		
		public System.String Content;
		public int TextAlignHor;
		public int state;
		public double CharacterExpansion = 1.0;
		public double CharacterSpacing = 0.0;
		public double CharacterHeight;
		public double @as = 0.0;
		public double ac = 1.0;
		public double aa = 0.0;
		public double extW = 0.0, extH = 0.0;
		public int TextPath;
		public double CharOri;
		public double CharSlant;
		
		public int xe = 0, ye = 0;
		public bool underlined;
		public bool selected;
		public System.String fontname;
		public int style;
		public CgmText Previous;
		
		public CgmText(
			double ex,
			double ey,
			double cx,
			double cy,
			double h,
			double a,
			double s,
			double spacing,
			System.String str,
			int horA,
			int vertA,
			int path)
		{
			CharacterHeight = h;
			TextAlignHor = horA;
			TextPath = path;
			// A zero horizontal alignment is replaced by one chosen from the path: path 1 gives 3,
			// path 2 gives 2, and any other path gives 1.
			if (horA == 0)
			{
				switch (path)
				{
					
					case 1:  TextAlignHor = 3;  break;
					
					case 2:  TextAlignHor = 2;  break;
					
					default:  TextAlignHor = 1;  break;
					
				}
			}
			if (vertA == 0)
				vertA = path == 4?1:4;
			// With vertA 4, disp is h/8; with vertA 1, it is 7h/8. The anchor then moves by disp
			// along (sin a, cos a).
			double disp = ((9-2 * vertA) * h) / 8.0;
			CharOri = a;
			CharSlant = s;
			Height = h;
			Width = 2.0;
			// Clipping stays on only for path 0 with a zero orientation angle.
			noclip = !(path == 0 && a == 0.0);
			x = cx+System.Math.Sin(a) * disp;
			y = cy+System.Math.Cos(a) * disp;
			this.extW = ex;
			this.extH = ey;
			Content = str;
			CharacterSpacing = spacing;
		}
	}
}
