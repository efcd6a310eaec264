/*
 * Base for table sponsors. Export writes a table's cells, name, head cell, position, border type
 * and default row and column sizes. The getters read each of these fields back from an entity so
 * that subclasses can assemble the table on import.
 */
#region

using System;
using com.renvonix.drawing.rose;
using com.renvonix.drawing.server;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;
using com.renvonix.engineering;

#endregion

namespace com.renvonix.drawing.rose
{
	/// 
	/// <summary>
	/// DrawingTableSponsor deals with saving and loading DrawingTable
	/// </summary>
	/// 
	
	
	public abstract class DrawingTableSponsor : ConversionSponsor
	{
		 [JavaFlags(0)]
		public DrawingTableSponsor(STEPConverter converter, java.lang.Class sponsorClass, System.String entityName)
			 : base(converter, sponsorClass, entityName)
		{
		}

		[JavaFlags(4)]
		public override void exportObject(RoseObject entity, System.Object source)
		{
			 DrawingTable table = (DrawingTable)source;
			
			// Cells are stored as an aggregate of "TableCell" entities, and the head cell and
			// position as links to their own entities.
			entity.putAggregate(newExportAggregate("TableCell", table.getTableCells()), "tableCells");
			entity.putString(table.getName(), "name");
			entity.putObject(getExportObject(table.getHeadCell()), "headCell");
			entity.putObject(getExportObject(table.getPosition()), "position");
			entity.putInteger(table.getBorderType(), "borderType");
			entity.putDouble(table.getDefaultRowHeight(), "defaultRowHeight");
			// Row height and column width are written as doubles, and getDefaultRowHeight and
			// getDefaultColumnWidth read them back under the same keys.
			entity.putDouble(table.getDefaultColumnWidth(), "defaultColumnWidth");
		}

		[JavaFlags(4)]
		public virtual int getBorderType(RoseObject entity)
		{
			return entity.getInteger("borderType");
		}

		[JavaFlags(4)]
		public virtual double getDefaultColumnWidth(RoseObject entity)
		{
			return entity.getDouble("defaultColumnWidth");
		}

		[JavaFlags(4)]
		public virtual double getDefaultRowHeight(RoseObject entity)
		{
			return entity.getDouble("defaultRowHeight");
		}

		[JavaFlags(4)]
		public virtual TableCell getHeadCell(RoseObject entity)
		{
			
			return (TableCell)getImportObject(entity.getObject("headCell"));
		}

		[JavaFlags(4)]
		public virtual System.String getName(RoseObject entity)
		{
			return entity.getString("name");
		}

		[JavaFlags(4)]
		public virtual PointUV getPosition(RoseObject entity)
		{
			
			return (PointUV)getImportObject(entity.getObject("position"));
		}

		[JavaFlags(4)]
		public virtual void initializeTableCells(RoseObject entity)
		{
			 
			// The "tableCells" aggregate is read without a null check, so the entity must carry
			// it.
			RoseAggregate tableCellsAggregate = entity.getAggregate("tableCells");
			
			for (int i = 0; i < tableCellsAggregate.getCount(); i++)
			{
				// Each cell is imported only for the effect of getImportObject; the returned cell
				// is not kept.
				TableCell tableCell = (TableCell)getImportObject(tableCellsAggregate.getObject(i));
			}
		}
    }
}
