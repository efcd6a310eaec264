/*
 * Handles table row label cells. Export adds the row height to the shared cell fields, and
 * makeObject builds a TableRowLabelCell from the imported content, merged borders and that height.
 */
using System;
using com.renvonix.drawing.rose;

namespace com.renvonix.drawing.rose {
 public class TableRowLabelCellSponsor : TableCellSponsor {
  [com.ms.vjsharp.cor.JavaFlags(0)]
  public TableRowLabelCellSponsor(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.drawing.server.TableRowLabelCell)), "TableRowLabelCell") {
  }

  [com.ms.vjsharp.cor.JavaFlags(4)]
  public override void exportObject(com.renvonix.rose.RoseObject entity, System.Object source) {
   base.exportObject(entity, source);
   // The height is stored as a double under rowHeight, the key makeObject reads back.
   entity.putDouble(((com.renvonix.drawing.server.TableRowLabelCell)source).getHeight(), "rowHeight");
  }

  [com.ms.vjsharp.cor.JavaFlags(4)]
  public override System.Object makeObject(com.renvonix.rose.RoseObject entity) {
   return new com.renvonix.drawing.server.TableRowLabelCell( getContent(entity), getMergedBorders(entity), entity.getDouble( "rowHeight" ));
  }
 }
}
