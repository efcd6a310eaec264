/*
 * Imports a layer manager from a persisted line-style record and never exports anything.
 * importObject builds an empty manager and takes its current layer id from the record's
 * currentLineStyleId field. It then hands each element of the lineStyles aggregate to
 * getImportObject and adds the resulting layers in aggregate order.
 */
using com.renvonix.design.server;
using com.renvonix.rose;
using com.renvonix.engineering;
namespace com.renvonix.design.rose.v4
{
	public sealed class LineStyleManagerSponsorV4 : ConversionSponsor
	{
		public LineStyleManagerSponsorV4(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.EntityLayerManager)), "LineStyleManager")
		{
		}
		
		public override void exportObject(RoseObject entity, object source)
		{
			return ;
		}
		
		public override object importObject(RoseObject entity)
		{
			EntityLayerManager entityLayerManager = new EntityLayerManager(false);
			entityLayerManager.setCurrentEntityLayerId(entity.getInteger("currentLineStyleId"));
			// The dimension layer id is fixed at -4 here rather than read from the record.
			entityLayerManager.setCurrentDimensionEntityLayerId(- 4);
			RoseAggregate lineStyleAggregate = entity.getAggregate("lineStyles");
			int lineStyleCount = lineStyleAggregate.getCount();
			for (int i = 0; i < lineStyleCount; i++)
			{
				RoseObject lineStyleEntity = lineStyleAggregate.getObject(i);
				EntityLayer lineStyle = (EntityLayer) getImportObject(lineStyleEntity);
				entityLayerManager.addLayer(lineStyle);
			}
			return entityLayerManager;
		}
	}
}
