/*
 * Maps a BOM table to and from a STEP entity. Export writes records and column headers as
 * aggregates, the two fonts and the design version as nested exported objects, and everything else
 * as scalars. Import builds no table of its own. It fills the table owned by the workspace that
 * the BOMTableWorkspace sponsor holds, so that sponsor must already have created its workspace, as
 * its importObject does before importing the table.
 */
using System;using com.ms.vjsharp.cor;using com.renvonix.BOM.server;using com.renvonix.rose;using com.fenvovio.jgl;using com.renvonix.utils;
using com.renvonix.repository;
namespace com.renvonix.BOM.rose{public sealed class BOMTableSponsor:  ConversionSponsor{public BOMTableSponsor(STEPConverter converter):
  base(converter,java.lang.Class.FromType(typeof(IBOMTable)),"BOMTable"){}
[JavaFlags(4)]public  override void exportObject(RoseObject entity,System.Object source)
{BOMTable table=(BOMTable)source;
// The attribute names written here and below are the keys importObject reads back, so renaming one
// on only one side loses that value.
Sequence records=table.getRecords(false);Sequence columnHeaders=table.getColumnHeaders(false);entity.putAggregate(newExportAggregate("BOMTableRecord",records),"records");
entity.putAggregate(newExportAggregate("BOMTableColumnHeader",columnHeaders),"columns");entity.putDouble(table.getHeaderRowHeight(),"headerRowHeight");
entity.putObject(getExportObject(table.getHeaderFont()),"headerFont");entity.putInteger(table.getHeaderFontColor(),"headerColor");entity.putObject(getExportObject(table.getDataFont()),"dataFont");
entity.putInteger(table.getDataFontColor(),"dataFontColor");entity.putInteger(table.getTableStyle(),"tableStyle");entity.putBoolean(table.isInverted(),"tableInverted");
entity.putObject(getExportObject(table.getDesignVersion()),"repoVersionReference");
entity.putInteger(table.getConfigurationID(),"configID");}
[JavaFlags(4)]public  override System.Object importObject(RoseObject entity)
{BOMTable table=((BOMTableWorkspaceSponsor)getConversionSponsor("BOMTableWorkspace")).getBOMTableWorkspace().getOwnedBOMLocal();
com.fenvovio.jgl.Array records=new com.fenvovio.jgl.Array();com.fenvovio.jgl.Array columns=new com.fenvovio.jgl.Array();com.fenvovio.jgl.Array entities=new com.fenvovio.jgl.Array();
getImportAggregate(entity.getAggregate("records"),records);
getImportAggregate(entity.getAggregate("columns"),columns);
double hdrRowHeight=entity.getDouble("headerRowHeight");
FontDescription headerFont=(FontDescription)getImportObject(entity.getObject("headerFont"));
int headerColor=entity.getInteger("headerColor");
FontDescription dataFont=(FontDescription)getImportObject(entity.getObject("dataFont"));
int dataFontColor=entity.getInteger("dataFontColor");
int style=entity.getInteger("tableStyle");
RepositoryVersionReference refVersion=(RepositoryVersionReference)getImportObject(entity.getObject("repoVersionReference"));
// A stored version reference is mapped through the converter to its current version. A missing
// reference stays null and is passed on as null.
RepositoryVersionReference curVersion=(refVersion!=null)?
  getConverter().getCurrentVersion(refVersion) :
  null;
int configID=entity.getInteger("configID");
bool inverted=entity.getBoolean("tableInverted");
table.setHeaderRowHeight(hdrRowHeight);
// Row height is set on its own above. Every other display setting, plus the version and
// configuration id, goes through this one call in the order the setter takes them.
table.setFontsAlignmentsAndSource(headerFont,headerColor,dataFont,dataFontColor,style,inverted,curVersion,configID);
Object rval=table;

return rval;}}}
