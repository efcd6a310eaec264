/*
 * Handles table column label cells. Export adds the column width to the shared cell fields, and
 * makeObject builds a TableColumnLabelCell from the imported content, merged borders and that
 * width.
 */
using System;
using com.renvonix.drawing.rose;

namespace com.renvonix.drawing.rose {
 public class TableColumnLabelCellSponsor : TableCellSponsor {
  [com.ms.vjsharp.cor.JavaFlags(0)]
  public TableColumnLabelCellSponsor(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.drawing.server.TableColumnLabelCell)), "TableColumnLabelCell") {
  }

  [com.ms.vjsharp.cor.JavaFlags(4)]
  public override void exportObject(com.renvonix.rose.RoseObject entity, System.Object source) {
   base.exportObject(entity, source);
   // The width is stored as a double under columnWidth, the key makeObject reads back.
   entity.putDouble(((com.renvonix.drawing.server.TableColumnLabelCell)source).getWidth(), "columnWidth");
  }

  [com.ms.vjsharp.cor.JavaFlags(4)]
  public override System.Object makeObject(com.renvonix.rose.RoseObject entity) {
   return new com.renvonix.drawing.server.TableColumnLabelCell( getContent(entity), getMergedBorders(entity), entity.getDouble( "columnWidth" ));
  }
 }
}
