/*
 * Maps a GeneralTable to and from a "GeneralTable" Rose entity. Export is left entirely to the
 * drawing table base sponsor. Import builds a new table from the values the base readers return.
 */
using System;
using com.renvonix.drawing.server;
using com.ms.vjsharp.cor;
using java.lang;

namespace com.renvonix.drawing.rose
{
	public class GeneralTableSponsor:DrawingTableSponsor
	{
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public GeneralTableSponsor(com.renvonix.rose.STEPConverter converter):base(converter, Class.FromType(typeof(GeneralTable)), "GeneralTable")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			
			base.exportObject(entity, source);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			// Cell setup from the entity runs before the table is constructed from the base
			// getters.
			initializeTableCells(entity);
			return new com.renvonix.drawing.server.GeneralTable(getName(entity), getHeadCell(entity), getPosition(entity), getBorderType(entity), getDefaultRowHeight(entity), getDefaultColumnWidth(entity));
		}
	}
}
