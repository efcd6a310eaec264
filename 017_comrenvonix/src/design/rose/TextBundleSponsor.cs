using System;
using System.Runtime.Remoting;
using com.ms.wfc.ui;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.renvonix.utils;
namespace com.renvonix.design.rose
{
	/// <summary> Class TextBundleSponsor - For converting TextBundle objects to and from a RoseObject</summary>
	public class TextBundleSponsor : ConversionSponsor
	{
		
		/// <summary> Constructs a new TextBundleSponsor</summary>
		public TextBundleSponsor(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.utils.TextBundle)), "TextBundle")
		{
			return ;
		}

		/// <summary>
		/// Writes the angle in radians, the format bits and the font as a nested object.
		/// importObject reads these same attribute names back, so renaming one here breaks files
		/// already saved.
		/// </summary>
		public override void  exportObject(RoseObject entity, System.Object source) 
		{
			TextBundle bundle = (TextBundle) source;
			entity.putDouble(bundle.getAngle().getRadians(), "angle");
			entity.putInteger(bundle.getFormat(), "textFormat");
			// Export FontDescription
			entity.putObject(getExportObject(bundle.getFont()), "font");
		}
		
		/// <summary>
		/// Rebuilds a TextBundle. Files with no nested font fall back to the old fontName and
		/// fontHeight attributes.
		/// </summary>
		public override System.Object importObject(RoseObject entity) 
		{
			AngleUV angle = AngleUV.fromRadians(entity.getDouble("angle"));
			// Import FontDescription
            FontDescription font = (com.renvonix.utils.FontDescription)getImportObject(entity.getObject("font"));
            // Handle backward compatibility issue where legacy files didn't have font
            if (font == null)
            {
                // Recreate font from old attributes
                float fontSize = (float)entity.getDouble("fontHeight");
                String fontName = entity.getString("fontName");

                // A legacy font is built only when both the name and a nonzero height are present.
                // Otherwise the FontDescription default is used.
                if ((fontName != null) && (fontSize != 0))
                {
                    font = new FontDescription(new com.ms.wfc.ui.Font(fontName, fontSize));
                }
                else
                {
                    font = new FontDescription();
                }
            }

            int format = entity.getInteger("textFormat");
            // Default to left alignment in legacy files
            if ((format & 240) == 0)
            {
                format = format | 32;
            }

            TextBundle bundle = new TextBundle(font, format, angle);
			return bundle;
		}
	}
}
