/*
 * Converts a NameValuePair to and from an entity whose value is held as a union member.
 * exportObject tests the runtime type of the pair's value and creates the matching "...ValuePair"
 * instance in the converter's design, with the pair's name under "key". It then attaches that
 * instance to the entity under a member name such as "_IntegerValuePair". List values go through
 * newExportAggregate together with one of the three nested AggregateFunction classes, which turn
 * each element into an aggregate entry. Fonts, measurement formats, hatch patterns, axes, points
 * and transforms are handed to getExportObject, so other sponsors on the same converter write
 * them.
 */
using com.renvonix.rose;
using com.renvonix.geometry;
using com.renvonix.engineering;
using com.fenvovio.jgl;
using com.renvonix.utils;

namespace com.renvonix.design.rose
{
   /// <summary>
   /// Sponsor registered for the NameValuePair class under the entity name "NameValuePair"; the
   /// nested aggregate functions reach the converter through their owner instance.
   /// </summary>
   public class PairSponsor : ConversionSponsor
   {

      /// <summary>
      /// Public so the nested aggregate functions can create instances through
      /// owner.converter.getRoseDesign().
      /// </summary>
      public STEPConverter converter;

      /// <summary>
      /// Text written as the stringValue when a value matches no branch; the constructor sets it to
      /// "unknown".
      /// </summary>
      public string UNKNOWN;

      public PairSponsor(STEPConverter converter)
         : base(converter, java.lang.Class.FromType(typeof(NameValuePair)), "NameValuePair")
      {
         this.UNKNOWN = "unknown";
         this.converter = converter;
      } //PairSponsor 


      /// <summary>
      /// Branches are tested in order and the first match wins, so a value is never written twice.
      /// For example, the pair ("scale", Double 2.5) becomes a RealValuePair with key "scale" and
      /// realValue 2.5, stored under "_RealValuePair". A null value fails every type test and lands
      /// in the final else as the string "unknown".
      /// </summary>
      public override void exportObject(RoseObject entity, object source)
      {
         NameValuePair pair = (NameValuePair) source;
         string dataType = null;
         object value = pair.getValue();

         // The boxed Java Integer is unwrapped to an int before putInteger; other boxed types are
         // handled the same way in their branches.
         if ((value is java.lang.Integer) == true)
         {
            dataType = "_IntegerValuePair";
            RoseObject integerValuePair = converter.getRoseDesign().newInstance("IntegerValuePair", null);
            integerValuePair.putString(pair.getName(), "key");
            
            java.lang.Integer intValue = (java.lang.Integer) pair.getValue();
            int value2 = intValue.intValue();
            integerValuePair.putInteger(value2, "integerValue");

            entity.putUnionObject(integerValuePair, dataType);
         }
         else if ((value is java.lang.Boolean) == true)
         {
            dataType = "_BooleanValuePair";
            RoseObject booleanValuePair = converter.getRoseDesign().newInstance("BooleanValuePair", null);
            booleanValuePair.putString(pair.getName(), "key");
            
            java.lang.Boolean boolValue = (java.lang.Boolean) pair.getValue();
            bool value2 = boolValue.booleanValue();
            booleanValuePair.putBoolean(value2, "booleanValue");

            entity.putUnionObject(booleanValuePair, dataType);
         }
         else if ((value is string) == true)
         {
            dataType = "_StringValuePair";
            RoseObject stringValuePair = converter.getRoseDesign().newInstance("StringValuePair", null);
            stringValuePair.putString(pair.getName(), "key");
            stringValuePair.putString((string) pair.getValue(), "stringValue");

            entity.putUnionObject(stringValuePair, dataType);
         }
         else if ((value is java.lang.Double) == true)
         {
            dataType = "_RealValuePair";
            RoseObject realValuePair = converter.getRoseDesign().newInstance("RealValuePair", null);
            realValuePair.putString(pair.getName(), "key");
            
            java.lang.Double dblValue = (java.lang.Double) pair.getValue();
            double value2 = dblValue.doubleValue();
            realValuePair.putDouble(value2, "realValue");

            entity.putUnionObject(realValuePair, dataType);
         }
         else if ((value is Sequence) == true)
         {
            // This branch passes its union member name directly to putUnionObject instead of going
            // through dataType.
            RoseObject realValuesPair = converter.getRoseDesign().newInstance("RealValuesPair", null);
            realValuesPair.putString(pair.getName(), "key");

            // The whole list is the source for newExportAggregate; RealValuesAggregateFunction
            // then adds only the elements that are java.lang.Double.
            Array realValues = (Array) pair.getValue();

            RoseAggregate aggregate = newExportAggregate("double", realValues, new RealValuesAggregateFunction(this));

            realValuesPair.putAggregate(aggregate, "realValues");

            entity.putUnionObject(realValuesPair, "_RealValuesPair");
         }
         else if ((value is FontDescription) == true)
         {
            dataType = "_FontDescriptionPair";
            RoseObject fontDescriptionPair = converter.getRoseDesign().newInstance("FontDescriptionPair", null);
            fontDescriptionPair.putString(pair.getName(), "key");

            RoseObject fontValue = getExportObject(pair.getValue());
            fontDescriptionPair.putObject(fontValue, "fontDescriptionValue");

            entity.putUnionObject(fontDescriptionPair, dataType);            
         }
         else if ((value is MeasurementFormat) == true)
         {
            dataType = "_MeasurementFormatPair";
            RoseObject measurementFormatPair = converter.getRoseDesign().newInstance("MeasurementFormatPair", null);
            measurementFormatPair.putString(pair.getName(), "key");

            RoseObject formatValue = getExportObject(pair.getValue());
            measurementFormatPair.putObject(formatValue, "measurementFormatValue");

            entity.putUnionObject(measurementFormatPair, dataType);   
         }
         else if (value is NameValuePair[] && (string.Equals(pair.getName(), "customRotation", System.StringComparison.OrdinalIgnoreCase) || string.Equals(pair.getName(), "viewRotation", System.StringComparison.OrdinalIgnoreCase)))
         {
            dataType = "_CustomOrientationPair";

            NameValuePair[] nvPairs = (NameValuePair[]) pair.getValue();
            // The elements are copied in order into a new Array, which becomes the source sequence
            // for newExportAggregate.
            Sequence customRotations = new Array();
            
            int i;
            for (i=0; i<nvPairs.Length; i++)
            {
               customRotations.add(nvPairs[i]);
            }
            
            RoseObject customOrientationPair = converter.getRoseDesign().newInstance("CustomOrientationPair", null);
            customOrientationPair.putString(pair.getName(), "key");

            Sequence customOrientations = customRotations;

            // CustomOrientationAggregateFunction turns each element into one CustomOrientation
            // entry.
            RoseAggregate aggregate = newExportAggregate("CustomOrientation", customOrientations, new CustomOrientationAggregateFunction(this));

            customOrientationPair.putAggregate(aggregate, "customOrientations");

            entity.putUnionObject(customOrientationPair, dataType);            
         }
         else if (value is NameValuePair[] && (string.Equals(pair.getName(), "Orientations", System.StringComparison.OrdinalIgnoreCase) || string.Equals(pair.getName(), "viewOrientation", System.StringComparison.OrdinalIgnoreCase)))
         {
            dataType = "_OrientationPair";
            
            NameValuePair[] nvPairs = (NameValuePair[]) pair.getValue();
            Sequence orientations = new Array();
            
            int i;
            for (i=0; i<nvPairs.Length; i++)
            {
               orientations.add(nvPairs[i]);
            }
            
            RoseObject orientationPair = converter.getRoseDesign().newInstance("OrientationPair", null);
            orientationPair.putString(pair.getName(), "key");

            Sequence orientNVPairs = orientations;

            // OrientationAggregateFunction turns each element into one OrientationCollection
            // entry.
            RoseAggregate aggregate = newExportAggregate("OrientationCollection", orientNVPairs, new OrientationAggregateFunction(this));

            orientationPair.putAggregate(aggregate, "orientationsValue");

            entity.putUnionObject(orientationPair, dataType);            
         }
         else if ((value is HatchPattern) == true)
         {
            dataType = "_HatchPatternPair";
            RoseObject fontDescriptionPair = converter.getRoseDesign().newInstance("HatchPatternPair", null);
            fontDescriptionPair.putString(pair.getName(), "key");
            
            // The hatch pattern itself is written by its own sponsor through getExportObject and
            // linked under "hatchPatternValue".
            RoseObject fontValue = getExportObject(pair.getValue());
            fontDescriptionPair.putObject(fontValue, "hatchPatternValue");

            entity.putUnionObject(fontDescriptionPair, dataType);            
         }
         else
         {
            // Fallback for unmatched types, null, and NameValuePair[] under any other name: only
            // the key survives, and the value becomes UNKNOWN.
            dataType = "_StringValuePair";
            RoseObject stringValuePair = converter.getRoseDesign().newInstance("StringValuePair", null);
            stringValuePair.putString(pair.getName(), "key");
            stringValuePair.putString(UNKNOWN, "stringValue");
            entity.putUnionObject(stringValuePair, dataType);

         }
      } //exportObject 


      /// <summary>
      /// Reads the pair back from the union member that exportObject chose: its key, and its value of
      /// that member's type. Orientation pairs are not read back.
      /// </summary>
      public override object importObject(RoseObject entity)
      {
         // The attribute name is the union member chosen on export, for example "_RealValuePair";
         // the key is read from that member, not from the entity.
         string dataType = entity.getAttribute();
         RoseObject member = entity.getObject(dataType);
         // Without a member object there is no key either, so null is returned instead of a pair.
         if (member == null)
         {
            return null;
         }
         // Member names not matched below leave value null, so the result still carries its key.
         object value = null;
         if (string.Equals(dataType, "_IntegerValuePair", System.StringComparison.OrdinalIgnoreCase))
         {
            value = new java.lang.Integer(member.getInteger("integerValue"));
         }
         else if (string.Equals(dataType, "_BooleanValuePair", System.StringComparison.OrdinalIgnoreCase))
         {
            value = new java.lang.Boolean(member.getBoolean("booleanValue"));
         }
         else if (string.Equals(dataType, "_StringValuePair", System.StringComparison.OrdinalIgnoreCase))
         {
            value = member.getString("stringValue");
         }
         else if (string.Equals(dataType, "_RealValuePair", System.StringComparison.OrdinalIgnoreCase))
         {
            value = new java.lang.Double(member.getDouble("realValue"));
         }
         else if (string.Equals(dataType, "_RealValuesPair", System.StringComparison.OrdinalIgnoreCase))
         {
            Array realValues = new Array();
            RoseAggregate aggregate = member.getAggregate("realValues");
            // A missing aggregate yields an empty Array; otherwise each double is boxed back to
            // java.lang.Double in order.
            for (int i = 0; aggregate != null && i < aggregate.getCount(); i++)
            {
               realValues.add(new java.lang.Double(aggregate.getDouble(i)));
            }
            value = realValues;
         }
         else if (string.Equals(dataType, "_FontDescriptionPair", System.StringComparison.OrdinalIgnoreCase))
         {
            // Nested objects are rebuilt by whichever sponsor handles the stored entity.
            value = getImportObject(member.getObject("fontDescriptionValue"));
         }
         else if (string.Equals(dataType, "_MeasurementFormatPair", System.StringComparison.OrdinalIgnoreCase))
         {
            value = getImportObject(member.getObject("measurementFormatValue"));
         }
         else if (string.Equals(dataType, "_HatchPatternPair", System.StringComparison.OrdinalIgnoreCase))
         {
            value = getImportObject(member.getObject("hatchPatternValue"));
         }
         return new NameValuePair(member.getString("key"), value);
      } //importObject 


      /// <summary>
      /// Called by newExportAggregate once for each element of a real-values list.
      /// </summary>
      public class RealValuesAggregateFunction : AggregateFunction
      {
         private PairSponsor owner;

         public RealValuesAggregateFunction(PairSponsor owner)
         {
            this.owner = owner;
         } //RealValuesAggregateFunction 

         public override void executeAggregate(RoseAggregate aggregate, object source)
         {
            // Elements that are not java.lang.Double are skipped, so the aggregate can be shorter
            // than the source list.
            if ((source is java.lang.Double) == true)
            {
               double value = ((java.lang.Double) source).doubleValue();
               aggregate.addDouble(value);
            }
         } //executeAggregate 

      } //RealValuesAggregateFunction 


      /// <summary>
      /// Called once for each NameValuePair of a custom rotation array; each call appends one
      /// CustomOrientation that wraps a single union member.
      /// </summary>
      public class CustomOrientationAggregateFunction : AggregateFunction
      {
         private PairSponsor owner;

         public CustomOrientationAggregateFunction(PairSponsor owner)
         {
            this.owner = owner;
         } //CustomOrientationAggregateFunction 

         public override void executeAggregate(RoseAggregate aggregate, object source)
         {
            RoseObject customOrientation = owner.converter.getRoseDesign().newInstance("CustomOrientation", null);
            NameValuePair nvPair = (NameValuePair) source;
            
            RoseObject rotationValuePair;
            string dataType;
            
            object val = nvPair.getValue();
            // Order matters: AxisXYZ, then PointXYZ, then any IPointProducerXYZ.
            if (val is AxisXYZ)
            {
               rotationValuePair = owner.converter.getRoseDesign().newInstance("AxisValuePair", null);
               rotationValuePair.putObject(owner.getExportObject(val), "axisValue");
               dataType = "_AxisValuePair";
            }
            else if (val is PointXYZ)
            {
               rotationValuePair = owner.converter.getRoseDesign().newInstance("PointValuePair", null);
               rotationValuePair.putObject(owner.getExportObject(val), "pointValue");
               dataType = "_PointValuePair";
            }
            else if(val is IPointProducerXYZ)
            {
               PointXYZ point = ((IPointProducerXYZ)val).getPoint();
               // A point producer is stored only as a code: 0 for VolumePointProducer, 1 for
               // MassPointProducer, 2 for any other IPointProducerXYZ.
               if(val is VolumePointProducer)
               {
                  rotationValuePair = owner.converter.getRoseDesign().newInstance("IntegerValuePair", null);
                  rotationValuePair.putInteger(0, "integerValue");
                  dataType = "_IntegerValuePair";
               }
               else if (val is MassPointProducer)
               {
                  rotationValuePair = owner.converter.getRoseDesign().newInstance("IntegerValuePair", null);
                  rotationValuePair.putInteger(1, "integerValue");
                  dataType = "_IntegerValuePair";
               }
               else
               {
                  rotationValuePair = owner.converter.getRoseDesign().newInstance("IntegerValuePair", null);
                  rotationValuePair.putInteger(2, "integerValue");
                  dataType = "_IntegerValuePair";
               }
            }
            else
            {                     
               // Any other value type aborts the export with a RoseException.
               throw new RoseException("Unknown custom rotation type", false);
            }

            // The element's name is set as the key after the branch, so every member type gets it.
            rotationValuePair.putString(nvPair.getName(), "key");

            customOrientation.putUnionObject(rotationValuePair, dataType);

            aggregate.addObject(customOrientation);
         } //executeAggregate 

      } //CustomOrientationAggregateFunction 


      /// <summary>
      /// Called once for each NameValuePair of an orientation array; the value must be a Pair whose
      /// first item is written as "transform" and whose second item is written as "extent".
      /// </summary>
      public class OrientationAggregateFunction : AggregateFunction
      {
         private PairSponsor owner;

         public OrientationAggregateFunction(PairSponsor owner)
         {
            this.owner = owner;
         } //OrientationAggregateFunction 

         public override void executeAggregate(RoseAggregate aggregate, object source)
         {
            NameValuePair nvPair = (NameValuePair) source;
            
            RoseObject roseOrientation = owner.converter.getRoseDesign().newInstance("OrientationCollection", null);
            // Here the element's name goes under "name", not "key".
            roseOrientation.putString(nvPair.getName(), "name");
            
            Pair pair = (Pair) nvPair.getValue();
            RoseObject transform = owner.getExportObject(pair.first);
            RoseObject extent = owner.getExportObject(pair.second);

            roseOrientation.putObject(transform, "transform");
            roseOrientation.putObject(extent, "extent");
            
            aggregate.addObject(roseOrientation);
         } //executeAggregate 

      } //OrientationAggregateFunction 

   } //PairSponsor 
}
