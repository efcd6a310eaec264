/*
 * A named, typed list of geometry that holds an integer reference assigned from outside through
 * setReference.
 */
using com.ms.lang;
using com.ms.com;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.renvonix.geometry;
using com.renvonix.constraint;

namespace com.renvonix.dcm {
   using COMCallbackWrappers.dcm;
   using DCMUTILSLib;
   using com.renvonix.constraint;
   using com.renvonix.geometry;

   public class ApplicationGeometryList : IApplicationGeometryList, IReferenceGeometryList {

      /// <summary>
      /// Type and name are fixed once construction ends.
      /// </summary>
      public readonly int type;
      public readonly string name;
      private int referenceCount;
      private int reference;
      public ApplicationGeometryList(int type, string name) {
         this.type= type;
         this.name= name;
      }

      /// <summary>
      /// The parameterless form gives type 0 and the name "DEFAULT".
      /// </summary>
      public ApplicationGeometryList() {
         type= 0;
         name= "DEFAULT";
      }

      [com.ms.vjsharp.cor.JavaFlags(17)]
      public int getReference() {
         return reference;
      }

      [com.ms.vjsharp.cor.JavaFlags(17)]
      public void setReference(int reference) {
         this.reference= reference;
      }

      [com.ms.vjsharp.cor.JavaFlags(17)]
      public int getType() {
         return type;
      }

      [com.ms.vjsharp.cor.JavaFlags(17)]
      public string getListName() {
         return name;
      }

      [com.ms.vjsharp.cor.JavaFlags(4227077)]
      [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      public virtual object MemberwiseClone() {
         com.ms.vjsharp.lang.ObjectImpl.clone(this);
         return base.MemberwiseClone();
      }

      [com.ms.vjsharp.cor.JavaFlags(4227073)]
      public override string ToString() {
         return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
      }
   }
}
