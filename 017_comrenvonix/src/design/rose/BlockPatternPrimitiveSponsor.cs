/*
 * Converts a block pattern primitive to and from its stored STEP entity. Export writes the
 * reference figures, the pattern, an optional source, the id, the header properties, the helper
 * flag and, when a parameter map exists, one ParameterPair entity per entry holding a key and an
 * exported value. makeObject rebuilds the primitive from the pattern, the parameters and the
 * header properties. It then restores the source, id and helper flag and makes the primitive the
 * pattern's owner. Reference figures are attached separately in doForceAssociation, which reads
 * the referenceFigures aggregate written on export, and the nested aggregate function adds each
 * prepared ParameterPair entity to the parameters aggregate.
 */
using System;
using com.renvonix.constraint.server;
using com.renvonix.engineering.server;
using com.renvonix.geometry;
using com.renvonix.rose;
namespace com.renvonix.design.rose
{
	
	/// <summary> <p>Title: Block Conversion
	/// </p>
	/// <p>Description: Converting Pattern Objects to STEP AIM Objects
	/// </p>
	/// </summary>
	public class BlockPatternPrimitiveSponsor:com.renvonix.rose.ConversionSponsor
	{
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public BlockPatternPrimitiveSponsor(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.server.BlockPatternPrimitive)), "BlockPatternPrimitive")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			com.renvonix.engineering.server.BlockPatternPrimitive pattern = (com.renvonix.engineering.server.BlockPatternPrimitive) source;
			// Reference figures are exported as an aggregate here, but on import only
			// doForceAssociation reattaches them to the primitive.
			entity.putAggregate(newExportAggregate("ReferenceFigureUV", pattern.getReferenceFigures()), "referenceFigures");
			entity.putObject(getExportObject(pattern.getPattern()), "pattern");
			System.Object sourceObject = pattern.getSource();
			// The source attribute is left unset when there is no source, and makeObject then sets
			// the primitive's source to null.
			if (sourceObject != null)
			{
				entity.putObject(getExportObject(sourceObject), "source");
			}
			entity.putInteger(pattern.getID(), "id");
			entity.putObject(getExportObject(pattern.getHeaderProperties()), "headerProperties");
			entity.putBoolean(pattern.isHelper(), "isHelper");
			com.fenvovio.jgl.HashMap params_Renamed = pattern.getParametersMap();
			// With no parameter map the parameters attribute is not written at all.
			if (params_Renamed != null)
			{
				// Each map entry becomes one new ParameterPair entity, so a map with two entries
				// gives two entities, each with a string key and the exported value object.
				com.fenvovio.jgl.Array infos = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.ForwardIterator pairs = params_Renamed.start();
				RoseDesign design = getConverter().getRoseDesign();
				while (pairs.hasMoreElements())
				{
					com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair)pairs.nextElement();
					RoseObject roseInfo = design.newInstance("ParameterPair", null);
					// The key is cast to string, so every map key must be a string.
					roseInfo.putString((System.String) pair.first, "key");
					RoseObject value_Renamed = getExportObject(pair.second);
					roseInfo.putObject(value_Renamed, "parameterValue");
					infos.add(roseInfo);
				}
				// The function passed here adds each ParameterPair entity unchanged to the
				// aggregate.
				RoseAggregate parameterPairs = newExportAggregate("ParameterPair", infos, (new ParameterPairAggregateFunction(this)));
				entity.putAggregate(parameterPairs, "parameters");
			}
		}
		
		/// <summary> 
		/// <p> import the object from the underlying database and convert
		/// it into the equivalent internal object
		/// </p>
		/// </summary>
		/// <param name="entity">object stored in the underlying database
		/// </param>
		/// <returns> object instantated in internal data structures
		/// </returns>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			// Only the pattern and parameter map of the imported pattern object are reused, while
			// the header properties come from this entity.
			BlockPatternPrimitive shapePattern = (BlockPatternPrimitive) getImportObject(entity.getObject("pattern"));
			com.renvonix.engineering.EntityHeaderProperties props = (com.renvonix.engineering.EntityHeaderProperties) getImportObject(entity.getObject("headerProperties"));
			return new BlockPatternPrimitive(shapePattern.getPattern(), shapePattern.getParametersMap(), props);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public void  doForceAssociation(com.renvonix.rose.RoseObject entity, System.Object target)
		{
			com.renvonix.engineering.server.BlockPatternPrimitive thisPattern = (com.renvonix.engineering.server.BlockPatternPrimitive) target;
			RoseAggregate refArray = entity.getAggregate("referenceFigures");
			// Figures that import as null are skipped, so the primitive can end with fewer figures
			// than the stored aggregate holds.
			int count = refArray.getCount();
			for (int i = 0; i < count; i++)
			{
				com.renvonix.constraint.server.ReferenceFigureUV ref_Renamed = (com.renvonix.constraint.server.ReferenceFigureUV) getImportObject(refArray.getObject(i));
				if (ref_Renamed != null)
				{
					thisPattern.addReferenceFigure(ref_Renamed);
				}
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public System.Object makeObject(com.renvonix.rose.RoseObject entity)
		{
			com.renvonix.engineering.Standard2DShapePattern pattern = (com.renvonix.engineering.Standard2DShapePattern) getImportObject(entity.getObject("pattern"));
			com.renvonix.engineering.EntityHeaderProperties props = (com.renvonix.engineering.EntityHeaderProperties) getImportObject(entity.getObject("headerProperties"));
			com.fenvovio.jgl.HashMap parameter_map = new com.fenvovio.jgl.HashMap();
			RoseAggregate parameter_infos = entity.getAggregate("parameters");
			// A missing parameters aggregate counts as zero entries, which gives an empty map
			// rather than null.
			int res_count = parameter_infos == null ? 0 : parameter_infos.getCount();
			for (int i = 0; i < res_count; i++)
			{
				RoseObject info = parameter_infos.getObject(i);
				System.String key = info.getString("key");
				System.Object value_Renamed = getImportObject(info.getObject("parameterValue"));
				parameter_map.add(key, value_Renamed);
			}
			BlockPatternPrimitive tempPattern = new BlockPatternPrimitive(pattern, parameter_map, props);
			RoseObject source = entity.getObject("source");
			System.Object sourceObject = null;
			if (source != null)
			{
				sourceObject = getImportObject(source);
			}
			tempPattern.setSource(sourceObject);
			tempPattern.setID(entity.getInteger("id"));
			tempPattern.setIsHelper(entity.getBoolean("isHelper"));
			// Makes the rebuilt primitive the pattern's owner, linking the shape pattern back to
			// the object that holds it.
			pattern.setOwner(tempPattern);
			System.Object tempObject = tempPattern;
			return tempObject;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute()]
		public class ParameterPairAggregateFunction:com.renvonix.rose.AggregateFunction
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private BlockPatternPrimitiveSponsor enclosingSponsor;
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			override public void  executeAggregate(com.renvonix.rose.RoseAggregate aggregate, System.Object source)
			{
				// Source must already be a RoseObject, such as the ParameterPair entities built in
				// exportObject.
				aggregate.addObject((RoseObject) source);
			}
			
			public ParameterPairAggregateFunction(BlockPatternPrimitiveSponsor sponsor)
			{
				// Keeps the sponsor that created this function, although executeAggregate does not
				// use it.
				enclosingSponsor = sponsor;
				if (sponsor == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(sponsor);
				}
			}
		}
	}
}
