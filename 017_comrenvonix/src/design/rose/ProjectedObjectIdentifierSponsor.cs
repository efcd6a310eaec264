/*
 * Base class for projected identifier sponsors that blocks one-step import: importObject asserts
 * false and returns null. The subclasses shown rebuild their identifiers through makeObject and
 * doForceAssociation instead.
 */
using System;
using com.ms.vjsharp.cor;
using com.renvonix.rose;
using com.renvonix.utils;
namespace com.renvonix.design.rose {
    public abstract class ProjectedObjectIdentifierSponsor : com.renvonix.rose.ConversionSponsor {

        public ProjectedObjectIdentifierSponsor(com.renvonix.rose.STEPConverter converter, java.lang.Class sponsorClass, String entityName)
            : base(converter, sponsorClass, entityName)
        {
        }
        [JavaFlags(4)]
        override public object importObject(RoseObject entity) {
            ErrorHandling.assert(false, "No entrance in importing ProjectedObjectIdentifier");
            return null;
        }
    }
}
