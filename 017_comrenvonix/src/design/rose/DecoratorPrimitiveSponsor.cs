/*
 * Converts decorator primitives to STEP entities and rebuilds them in two steps instead of through
 * importObject, which throws. makeObject creates the primitive from its figure, header properties,
 * holder and optional source, then sets its id and flags. doForceAssociation adds the stored
 * reference figures to that object. Export writes all of these, including the reference figures
 * and the holder.
 */
using STEPConverter = com.renvonix.rose.STEPConverter;
using ConversionSponsor = com.renvonix.rose.ConversionSponsor;
using RoseObject = com.renvonix.rose.RoseObject;
using RoseAggregate = com.renvonix.rose.RoseAggregate;
using RoseException = com.renvonix.rose.RoseException;

using EntityHeaderProperties = com.renvonix.engineering.EntityHeaderProperties;
using DecoratorPrimitive = com.renvonix.engineering.server.DecoratorPrimitive;
using DecoratorPrimitiveHolder = com.renvonix.engineering.server.DecoratorPrimitiveHolder;

using ReferenceFigureUV = com.renvonix.constraint.server.ReferenceFigureUV;

using IDecoratorFigure = com.renvonix.geometry.IDecoratorFigure;

using OperationTargetProxy = com.renvonix.design.ops.OperationTargetProxy;

namespace com.renvonix.design.rose
{
public class DecoratorPrimitiveSponsor : ConversionSponsor
{
	public DecoratorPrimitiveSponsor( STEPConverter converter )
		: base( converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.server.DecoratorPrimitive)), "DecoratorPrimitive" )
	{
	}

	public override void exportObject( RoseObject entity, object source )
	{
		DecoratorPrimitive typedSource = (DecoratorPrimitive)source;
	
		entity.putAggregate( newExportAggregate( "ReferenceFigureUV", typedSource.getReferenceFigures() ), "referenceFigures" );
		entity.putObject( getExportObject( typedSource.getFullFigure() ), "figure" );
		
		object source1 = typedSource.getSource();
		// The source is written only when present; makeObject treats a missing "source" as null.
		if ( source1 != null)
		{
			entity.putObject( getExportObject( source1 ), "source" );
		}
	
		entity.putInteger( typedSource.getID(), "id" );
		entity.putObject( getExportObject( typedSource.getHeaderProperties()), "headerProperties" );
		entity.putBoolean(typedSource.isHelper(), "isHelper");
		entity.putBoolean(typedSource.isVisible(), "isVisible");
		entity.putBoolean(typedSource.isOverriden(), "isOverriden");
		entity.putObject(getExportObject(typedSource.getDecoratorPrimitiveHolder()), "decoratorPrimitiveHolder");
	}

	public override object importObject( RoseObject entity )
	{
		// Importing this type in a single step is refused with a RoseException.
		throw new RoseException( "SERVER_BLOCKPRIMI_WAS_NOT", true);
	}

	/// <summary>
	/// Runs against an already made primitive. Each referenced figure entity is imported and added
	/// in aggregate order, and entries that import as null are skipped.
	/// </summary>
	public override void doForceAssociation( RoseObject entity, object target )
	{
		DecoratorPrimitive typedTarget = (DecoratorPrimitive)target;

		RoseAggregate referenceFiguresAggregate = entity.getAggregate( "referenceFigures" );
		int count = referenceFiguresAggregate.getCount();
		
		for ( int n = 0; n < count; n++ )
		{
			ReferenceFigureUV psRefFigure = (ReferenceFigureUV)getImportObject( referenceFiguresAggregate.getObject( n ));
			
			if ( psRefFigure != null )
			{
				typedTarget.addReferenceFigure( psRefFigure );
			}
		}
	}

	public override object makeObject( RoseObject entity )
	{
		IDecoratorFigure figure = (IDecoratorFigure)getImportObject( entity.getObject("figure"));
		EntityHeaderProperties headerProps = (EntityHeaderProperties)getImportObject( entity.getObject("headerProperties"));
		DecoratorPrimitiveHolder holder = (DecoratorPrimitiveHolder)getImportObject(entity.getObject("decoratorPrimitiveHolder"));
		
		RoseObject sourceObj = entity.getObject( "source" );
		// getImportObject is called only when the entity holds a source, so a primitive exported
		// without one gets a null source.
		object source = sourceObj == null ? null : getImportObject( sourceObj );			
		
		// The source is cast to OperationTargetProxy for the constructor, so a non-null source
		// must be of that type; setSource then also stores it as a plain object.
		DecoratorPrimitive resultObject = new DecoratorPrimitive((OperationTargetProxy)source, figure, holder, headerProps, true);
		resultObject.setSource( source );
		resultObject.setID( entity.getInteger( "id" ));
		resultObject.setIsHelper( entity.getBoolean( "isHelper" ));
		resultObject.setVisible( entity.getBoolean( "isVisible" ));
		resultObject.setOverriden(entity.getBoolean( "isOverriden" ));

		return resultObject;
	}
}
}
