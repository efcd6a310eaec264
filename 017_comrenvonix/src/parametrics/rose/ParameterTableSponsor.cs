/*
 * Exports a ParameterTable as an aggregate of its parameters and, on import, fills an existing
 * table instead of creating one: importObject always throws, so the converter must go through
 * doForceAssociation with the target table. Parameter sponsors read the table through
 * getImportParameterTable while the aggregate is imported, and the static design-table flag steers
 * their choice between table and standalone parameters.
 */
namespace com.renvonix.parametrics.rose
{
	using com.renvonix.executive;
	using com.renvonix.parametrics.server;
	using com.renvonix.rose;
	
	/// <summary>   As of Renvonix Design version 6.0. Not Used anymore  </summary>
	public sealed class ParameterTableSponsor:ConversionSponsor
	{
		
		private ParameterTable importTable;
		/// <summary>
		/// Static, so the flag is shared by every instance and stays set until
		/// setImportingDesignTable changes it.
		/// </summary>
		private static bool importingDesignTable;
		
		public ParameterTableSponsor(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(ParameterTable)), "ParameterTable")
		{
			return ;
		}
		
		public static void  setImportingDesignTable(bool set)
		{
			importingDesignTable = set;
			return ;
		}
		
		public static bool isImportingDesignTable()
		{
			return importingDesignTable;
		}
		
		public ParameterTable getImportParameterTable()
		{
			return importTable;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  doForceAssociation(RoseObject entity, System.Object target)
		{
			ParameterTableSponsor _this = this;
			// The table is stored before the aggregate is imported because each parameter sponsor
			// asks for it during that import.
			importTable = (ParameterTable) target;
			com.fenvovio.jgl.Sequence paramSeq = new com.fenvovio.jgl.Array();
			_this.getImportAggregate(entity.getAggregate("parameters"), paramSeq);
			_this.updateParameterTableIfNeeded(importTable, paramSeq);
			importTable.reset(false);
			importTable.cancelOwnerUpdates();
			return ;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			ParameterTable parameterTable = (ParameterTable) source;
			entity.putAggregate(newExportAggregate("Parameter", parameterTable.getParameters()), "parameters");
			return ;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override System.Object importObject(RoseObject entity)
		{
			throw new RoseException("importObject shouldn't be called", false);
		}

		// _if there are params in the seq that have no tables
		// it's a param that has been added to and existing
		// params list (maybe an external).
		// add it to the new table_
		
		private void updateParameterTableIfNeeded(ParameterTable inputTable, com.fenvovio.jgl.Sequence @params)
		{
			com.fenvovio.jgl.ForwardIterator fi = @params.start();
			while (!fi.atEnd())
			{
				Parameter curParam = (Parameter)fi.nextElement();
				// Any imported parameter still without a table is detached from its owner, linked
				// to this table and added to it.
				if (curParam.getTable() == null)
				{
					curParam.setOwner(null);
					curParam.setTable(inputTable);
					inputTable.addNewParameter(curParam, false);
				}
			}
			return ;
		}
	}
}
