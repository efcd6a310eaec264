/*
 * Stores a ProductVersion as the single string attribute "versionString", and on import rebuilds
 * it by passing that string to the ProductVersion constructor.
 */
using System;
using com.ms.vjsharp.cor;
using com.renvonix.utils;
namespace com.renvonix.design.rose {
    public class ProductVersionSponsor : com.renvonix.rose.ConversionSponsor {
        [JavaFlags(0)]
        public ProductVersionSponsor(com.renvonix.rose.STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(ProductVersion)), "ProductVersion") {
        }
        [JavaFlags(4)]
        override public void exportObject(com.renvonix.rose.RoseObject entity, object source) {
            ProductVersion productVersion = (ProductVersion)source;
            entity.putString(productVersion.getProductVersion(), "versionString");
        }
        [JavaFlags(4)]
        override public object importObject(com.renvonix.rose.RoseObject entity) {
            // The string is used as stored, with no parsing or check here.
            String version = entity.getString("versionString");
            return new ProductVersion(version);
        }
    }
}
