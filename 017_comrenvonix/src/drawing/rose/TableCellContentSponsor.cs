/*
 * Writes a table cell's text and its vertical alignment integer into a Rose entity. On import it
 * builds a new TableCellContent from those two stored values.
 */
using System;
using com.renvonix.drawing.rose;

namespace com.renvonix.drawing.rose {
 public class TableCellContentSponsor : com.renvonix.rose.ConversionSponsor {
  [com.ms.vjsharp.cor.JavaFlags(0)]
  public TableCellContentSponsor(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.drawing.server.TableCellContent)), "TableCellContent") {
  }

  [com.ms.vjsharp.cor.JavaFlags(4)]
  public override void exportObject(com.renvonix.rose.RoseObject entity, System.Object source) {
   entity.putString(((com.renvonix.drawing.server.TableCellContent)source).getText(), "text");
   entity.putInteger(((com.renvonix.drawing.server.TableCellContent)source).getVerticalAlignment(), "vertAlignment");
  }

  [com.ms.vjsharp.cor.JavaFlags(4)]
  public override System.Object importObject(com.renvonix.rose.RoseObject entity) {
   // The text is read with the plain getString overload, without a codepage argument.
   return new com.renvonix.drawing.server.TableCellContent(entity.getString("text"), entity.getInteger("vertAlignment"));
  }
 }
}
