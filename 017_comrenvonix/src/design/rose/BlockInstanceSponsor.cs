using System;
using com.renvonix.rose;
using com.renvonix.geometry;
using com.renvonix.engineering.server;
using com.renvonix.engineering;
using com.fenvovio.jgl;

namespace com.renvonix.design.rose
{
	/// <summary>
	/// Converts placed block instances, including their tagged field values.
	/// </summary>
	public sealed class BlockInstanceSponsor : ConversionSponsor
	{

		public BlockInstanceSponsor(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(BlockInstance)), "BlockInstance")
		{
		}

		///<summary>
		///  This method is used to export contents of the engine object to a RoseObject
		///  The RoseObject is then written out to a file. In this case, this method is quite
		///  trivial attribute setting
		///</summary>
		/// <param NAME="entity">the rose file entity used to hold the exported object's attributes
		/// </param>
		/// <param NAME="source">the original object (i.e., BlockInstance)
		/// </param>
		public sealed override void exportObject(RoseObject entity, System.Object source)
		{
			BlockInstance castObject = (BlockInstance)source;

			entity.putObject(getExportObject(castObject.getPositionPoint()), "positionPoint");
			// The definition is written as a reference, so many instances can share one definition
			// record.
			entity.putObject(getExportObject(castObject.getDefinition()), "definition");
			entity.putAggregate(newExportAggregate("TaggedFieldInstance", castObject.getTaggedFieldInstances()), "taggedFieldInstances");
			entity.putDouble(castObject.getxScale(), "xScale");
			entity.putDouble(castObject.getyScale(), "yScale");
			entity.putObject(getExportObject(castObject.getHeaderProperties()), "headerProperties");
			entity.putObject(getExportObject(castObject.getRotationAngle()), "rotationAngle");
			entity.putInteger(castObject.getID(), "id");
			entity.putBoolean(castObject.getIsFixed(), "isFixed");
		}

		///<summary>
		///  This method is used to import the contents of a rose file into the 
		///  BlockInstance engine object. It functions similarly to the exportObject method
		///  calling the public methods within the engine object so that the engine object
		///  will be contain the information read in from the RoseObject
		///</summary>
		/// <param NAME="entity">the rose file entity used to hold the exported object's attributes
		/// </param>
		///
		///<returns>an Object (BlockInstance) used within STEPConverter to collate objects being 
		///imported
		///</returns>
		public sealed override System.Object importObject(RoseObject entity)
		{

			PointUV posPoint = (PointUV)getImportObject(entity.getObject("positionPoint"));
			BlockDefinition definition = (BlockDefinition)getImportObject(entity.getObject("definition"));
			double xScale = entity.getDouble("xScale");
			double yScale = entity.getDouble("yScale");
			AngleUV rotationAngle = (AngleUV)getImportObject(entity.getObject("rotationAngle"));
			EntityHeaderProperties headProperties = (EntityHeaderProperties)getImportObject(entity.getObject("headerProperties"));


			// The instance must exist before its field instances can be linked back to it.
			BlockInstance blockInstance = new BlockInstance(definition, posPoint, xScale, yScale, rotationAngle, headProperties);

			RoseAggregate fieldAggreg = entity.getAggregate("taggedFieldInstances");
			// Field instances are optional; without them the instance keeps whatever field list
			// the constructor gave it.
			if (fieldAggreg != null)
			{
				Sequence taggedFieldAggreg = new com.fenvovio.jgl.Array();

				for (int i = 0; i < fieldAggreg.getCount(); i++)
				{
					TaggedFieldInstance pTaggedFieldInstance = (TaggedFieldInstance)getImportObject(fieldAggreg.getObject(i));
					pTaggedFieldInstance.setBlockInstance(blockInstance);
					taggedFieldAggreg.add(pTaggedFieldInstance);
				}
				blockInstance.setTaggedFieldInstances(taggedFieldAggreg);
			}

			// The id and the fixed flag are applied after construction because the constructor
			// does not take them.
			int id = entity.getInteger("id");
			blockInstance.setID(id);

			bool isFixed = entity.getBoolean("isFixed");
			blockInstance.setIsFixed(isFixed);

			Object importedObject = blockInstance;

			return importedObject;
		}
	}
}
