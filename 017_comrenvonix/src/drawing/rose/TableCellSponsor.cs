/*
 * Shared base for the table cell sponsors. exportObject writes a cell's five neighbour links, its
 * merged border value and its content. Subclasses build the cell in makeObject from getContent and
 * getMergedBorders, and doForceAssociation sets the neighbour links on an already built cell
 * passed as target. importObject always throws, so cells are only created through makeObject.
 */
using System;
using com.renvonix.drawing.rose;

namespace com.renvonix.drawing.rose {
 public abstract class TableCellSponsor : com.renvonix.rose.ConversionSponsor {
  [com.ms.vjsharp.cor.JavaFlags(0)]
  public TableCellSponsor(com.renvonix.rose.STEPConverter converter, java.lang.Class sponsorClass, System.String entityName) : base(converter, sponsorClass, entityName) {
  }

  [com.ms.vjsharp.cor.JavaFlags(4)]
  public override void doForceAssociation(com.renvonix.rose.RoseObject entity, System.Object target) {
   // The links are set on the existing target rather than passed to a constructor, so makeObject
   // needs only content and borders. Each neighbour is resolved through getImportObject from the
   // key that exportObject wrote for it.
   com.renvonix.drawing.server.TableCell cell = (com.renvonix.drawing.server.TableCell)target;
   com.renvonix.drawing.server.TableCell hc = (com.renvonix.drawing.server.TableCell)getImportObject(entity.getObject("headCell"));
   cell.setHeadCell(hc);
   com.renvonix.drawing.server.TableCell lc = (com.renvonix.drawing.server.TableCell)getImportObject(entity.getObject("leftCell"));
   cell.setLeftCell(lc);
   com.renvonix.drawing.server.TableCell rc = (com.renvonix.drawing.server.TableCell)getImportObject(entity.getObject("rightCell"));
   cell.setRightCell(rc);
   com.renvonix.drawing.server.TableCell tc = (com.renvonix.drawing.server.TableCell)getImportObject(entity.getObject("topCell"));
   cell.setTopCell(tc);
   com.renvonix.drawing.server.TableCell bc = (com.renvonix.drawing.server.TableCell)getImportObject(entity.getObject("bottomCell"));
   cell.setBottomCell(bc);
  }

  [com.ms.vjsharp.cor.JavaFlags(4)]
  public override void exportObject(com.renvonix.rose.RoseObject entity, System.Object source) {
   com.renvonix.drawing.server.TableCell target = (com.renvonix.drawing.server.TableCell)source;
   entity.putObject(getExportObject(target.getHeadCell()), "headCell");
   entity.putObject(getExportObject(target.getLeftCell()), "leftCell");
   entity.putObject(getExportObject(target.getRightCell()), "rightCell");
   entity.putObject(getExportObject(target.getTopCell()), "topCell");
   entity.putObject(getExportObject(target.getBottomCell()), "bottomCell");
   entity.putInteger(target.getMergedBorders(), "mergedBorders");
   entity.putObject(getExportObject(target.getContent()), "content");
  }

  [com.ms.vjsharp.cor.JavaFlags(4)]
  public override System.Object importObject(com.renvonix.rose.RoseObject entity) {
   // Throws RoseException on every call. Cell subclasses build their objects through makeObject
   // instead.
   throw new com.renvonix.rose.RoseException("importObject shouldn\'t be called", false);
  }

  [com.ms.vjsharp.cor.JavaFlags(4)]
  public virtual com.renvonix.drawing.server.TableCellContent getContent(com.renvonix.rose.RoseObject entity) {
   return (com.renvonix.drawing.server.TableCellContent)getImportObject(entity.getObject( "content" ));
  }

  [com.ms.vjsharp.cor.JavaFlags(4)]
  public virtual System.Int32 getMergedBorders(com.renvonix.rose.RoseObject entity) {
   // The border merge state is stored as a single integer under mergedBorders.
   return entity.getInteger( "mergedBorders" );
  }
 }
}
