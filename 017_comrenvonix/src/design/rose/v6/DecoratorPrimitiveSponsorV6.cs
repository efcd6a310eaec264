/*
 * Rebuilds a DecoratorPrimitive from a stored entity. The figure and header properties are
 * imported as objects. The optional source is turned into an operation target proxy and passed to
 * the constructor. The non-null reference figures are then added, and the source, id and helper
 * flag are set.
 */
using java.lang;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.renvonix.utils;
using com.ms.vjsharp.cor;

namespace com.renvonix.design.rose.v6
{
	public class DecoratorPrimitiveSponsorV6:ConversionSponsor
	{
		public DecoratorPrimitiveSponsorV6(com.renvonix.rose.STEPConverter converter):base(converter, Class.FromType(typeof(com.renvonix.engineering.server.DecoratorPrimitive)), "DecoratorPrimitive")
		{
		}
		
		[JavaFlags(4)]
		public override void  exportObject(com.renvonix.rose.RoseObject entity, object source)
		{
		}
		
		[JavaFlags(4)]
		public override object importObject(com.renvonix.rose.RoseObject entity)
		{
			IDecoratorFigure figure = (IDecoratorFigure) getImportObject(entity.getObject("figure"));
			EntityHeaderProperties ehp = (EntityHeaderProperties) getImportObject(entity.getObject("headerProperties"));
			
			com.renvonix.rose.RoseObject source = entity.getObject("source");
			// A missing source stays null and is not passed to getImportObject.
			object operationTargetProxy = (source == null)?null:getImportObject(source);
			DecoratorPrimitive decorator = new DecoratorPrimitive((com.renvonix.design.ops.OperationTargetProxy) operationTargetProxy, figure, null, ehp, true);
			
			com.renvonix.rose.RoseAggregate referenceFigureAgg = entity.getAggregate("referenceFigures");
			int length = referenceFigureAgg.getCount();
			for (int i = 0; i < length; i++)
			{
				com.renvonix.constraint.server.ReferenceFigureUV referenceFigure = (com.renvonix.constraint.server.ReferenceFigureUV) getImportObject(referenceFigureAgg.getObject(i));
				// Reference figures that import as null are skipped, so the decorator may hold
				// fewer figures than the aggregate count.
				if (referenceFigure != null)
				{
					decorator.addReferenceFigure(referenceFigure);
				}
			}
			decorator.setSource(operationTargetProxy);
			decorator.setID(entity.getInteger("id"));
			decorator.setIsHelper(entity.getBoolean("isHelper"));
			
			return decorator;
		}
	}
}
