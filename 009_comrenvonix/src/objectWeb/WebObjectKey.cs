/*
 * Wraps a lookup value together with its class, so WebObjectClass's key maps compare keys by both.
 * Equality needs the same keyClass and an equal comparator, while the hash uses the comparator
 * alone. Keys of different classes with equal comparators therefore share a hash but never match.
 */
using System;
using com.ms.vjsharp.lang;
namespace  com.renvonix.objectWeb
{
   public sealed class WebObjectKey 
   {
      
      private static  int instanceCount = 0;
      public  readonly java.lang.Class keyClass;
      private readonly System.Object comparator;
      
      public  WebObjectKey(java.lang.Class keyClass, System.Object comparator) : base()
      {
         lock(typeof(com.renvonix.objectWeb.WebObjectKey))
         {
            com.renvonix.objectWeb.WebObjectKey.instanceCount++;
         }
         this.keyClass = keyClass;
         this.comparator = comparator;
      } //WebObjectKey
      
      public static  int getInstanceCount()
      {
         int result;
         result = com.renvonix.objectWeb.WebObjectKey.instanceCount;
         return result;
      } //getInstanceCount
      
      public override bool Equals(System.Object that)
      {
         bool result;
         if (!(that is com.renvonix.objectWeb.WebObjectKey))
            result = false;
         else
         {
            {
               com.renvonix.objectWeb.WebObjectKey thatKey = (com.renvonix.objectWeb.WebObjectKey)that;
               if (!thatKey.keyClass.Equals(this.keyClass))
                  result = false;
               else
                  result = thatKey.comparator.Equals(this.comparator);
            }
         }
         return result;
      } //equals
      
      public override int GetHashCode()
      {
         int result;
         lock(this)
         {
            // Strings take StringImpl.hashCode and all other values ObjectImpl.hashCode. keyClass
            // is left out, which stays consistent with Equals because equal keys have equal
            // comparators.
            result = (comparator is System.String) ? StringImpl.hashCode((System.String)comparator) : ObjectImpl.hashCode(comparator);
         }
         return result;
      } //GetHashCode
      
   } //WebObjectKey
}
