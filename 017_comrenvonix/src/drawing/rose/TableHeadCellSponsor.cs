/*
 * Handles table head cells. Export writes only the shared cell fields, and makeObject builds a
 * TableHeadCell from the imported content and merged borders.
 */
using System;
using com.renvonix.drawing.rose;

namespace com.renvonix.drawing.rose {
 public class TableHeadCellSponsor : TableCellSponsor {
  [com.ms.vjsharp.cor.JavaFlags(0)]
  public TableHeadCellSponsor(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.drawing.server.TableHeadCell)), "TableHeadCell") {
  }

  [com.ms.vjsharp.cor.JavaFlags(4)]
  public override void exportObject(com.renvonix.rose.RoseObject entity, System.Object source) {
   // No fields are written beyond those of the base class.
   base.exportObject(entity, source);
  }

  [com.ms.vjsharp.cor.JavaFlags(4)]
  public override System.Object makeObject(com.renvonix.rose.RoseObject entity) {
   return new com.renvonix.drawing.server.TableHeadCell( getContent(entity), getMergedBorders(entity));
  }
 }
}
