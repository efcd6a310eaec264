/*
 * Describes one component slot of a web object class: its ID, attribute flags and optional key
 * producer, which decides whether WebObjectClass keeps a lookup map for the slot.
 */
using com.ms.vjsharp.lang;
namespace  com.renvonix.objectWeb
{
   public class WebObjectComponentClass 
   {
      /// <summary>
      /// Flags are bits in attributes and combine by OR; 3 means the component may be both replaced
      /// and null.
      /// </summary>
      public const int ATTRIBUTE_CAN_REPLACE = 1;
      public const int ATTRIBUTE_CAN_BE_NULL = 2;
      
      private static  int intstanceCount = 0;
      public  readonly string name;
      public  readonly int componentID;
      public  readonly int attributes;
      /// <summary>
      /// Null makes the component unkeyed: it gets no map and cannot be used as a lookup key.
      /// </summary>
      public  readonly com.renvonix.objectWeb.WebObjectKeyProducer keyProducer;
      
      public  WebObjectComponentClass(string name, int componentID, int attributes, com.renvonix.objectWeb.WebObjectKeyProducer keyProducer) : base()
      {
         
         lock(typeof(com.renvonix.objectWeb.WebObjectComponentClass))
         {
            com.renvonix.objectWeb.WebObjectComponentClass.intstanceCount++;
         }
         this.name = name;
         this.componentID = componentID;
         this.attributes = attributes;
         this.keyProducer = keyProducer;
      } //WebObjectComponentClass
      
      public static  int getInstanceCount()
      {
         int result;
         result = com.renvonix.objectWeb.WebObjectComponentClass.intstanceCount;
         return result;
      } //getInstanceCount
      
   } //WebObjectComponentClass
}
