/*
 * Writes a font description's name, size, units, weight, style flags, character set and
 * orientation as named attributes, and rebuilds it on import. The stored font is kept only if the
 * screen reports a TrueType font with that name and character set. Otherwise Arial with the
 * default character set is used, and the other attributes are kept.
 */
using System;using com.ms.vjsharp.cor;using com.renvonix.rose;using com.renvonix.utils;

namespace com.renvonix.BOM.rose{public sealed class FontDescriptionSponsor:  ConversionSponsor {public FontDescriptionSponsor(STEPConverter converter):
  base(converter,java.lang.Class.FromType(typeof(FontDescription)),"FontDescription"){}
[JavaFlags(4)]public  override void exportObject(RoseObject entity,System.Object source)
{FontDescription fontDescription=(FontDescription)source;
entity.putString(fontDescription.getFontName(),"fontName");entity.putDouble(fontDescription.getSize(),"size");
entity.putInteger(fontDescription.getUnits(),"units");entity.putInteger(fontDescription.getWeight(),"weight");
entity.putBoolean(fontDescription.getItalic(),"italic");entity.putBoolean(fontDescription.getUnderline(),"underline");
entity.putBoolean(fontDescription.getStrikeOut(),"strikeOut");entity.putInteger(fontDescription.getCharacterSet(),"charSet");
entity.putInteger(fontDescription.getOrientation(),"orientation");}

[JavaFlags(4)]public  override System.Object importObject(RoseObject entity)
{String fontName=entity.getString("fontName");
double size=entity.getDouble("size");
int units=entity.getInteger("units");
int weight=entity.getInteger("weight");
bool italic=entity.getBoolean("italic");
bool underline=entity.getBoolean("underline");
bool strikeout=entity.getBoolean("strikeOut");
int charSet=entity.getInteger("charSet");
int orientation=entity.getInteger("orientation");
//check for registered font
ms.wfc.ui.Graphics graphics=ms.wfc.ui.Graphics.createScreenGraphics();
ms.wfc.ui.FontDescriptor[] fonts=graphics.getFontDescriptors(charSet,fontName);
FontDescription fd=null;
// Only the first descriptor returned is checked. A null or empty result, or a first font that is
// not TrueType, selects the fallback. For example, a stored font absent from this machine returns
// no descriptors and becomes Arial.
if ((fonts==null) || (fonts.Length==0) || (fonts[0]==null) || (fonts[0].type!=ms.wfc.ui.FontType.TRUETYPE)){
  // On both branches the size is narrowed from the stored double to float.
  fd=new FontDescription("Arial",(float)size,units,weight,italic,underline,strikeout,ms.wfc.ui.CharacterSet.DEFAULT,orientation);
}else{
  fd=new FontDescription(fontName,(float)size,units,weight,italic,underline,strikeout,charSet,orientation);
}
Object rval=fd;return rval;}}}
