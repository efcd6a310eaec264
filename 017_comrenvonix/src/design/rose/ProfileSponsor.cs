/*
 * Converts a Profile to a STEP entity that holds its flattened name-value pairs in the "mapping"
 * list, and back again by replaying each pair into a new Profile. It also reports the workspace
 * codepage by asking the sponsor registered under the converter's root object name.
 */
using System;
using com.ms.vjsharp.cor;
using com.renvonix.rose;
using com.renvonix.utils;
namespace com.renvonix.design.rose {
    public sealed class ProfileSponsor : com.renvonix.rose.ConversionSponsor {
        [JavaFlags(0)]
        public ProfileSponsor(com.renvonix.rose.STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(Profile)), "Profile")
        {
        }
        [JavaFlags(4)]
        override public void exportObject(com.renvonix.rose.RoseObject entity, Object source) {
            Profile profile = (Profile)source;
            RoseAggregate flattenedAggregate = newExportAggregate("NameValuePair", profile.getFlattenedProfile());
            entity.putAggregate(flattenedAggregate, "mapping");
        }
        /// <summary>
        /// Rebuilds the profile from its "mapping" pairs; a name with backslashes lands in the
        /// nested profiles it names.
        /// </summary>
        [JavaFlags(4)]
        override public Object importObject(com.renvonix.rose.RoseObject entity) {
            Profile profile = new Profile();
            RoseAggregate mapping = entity.getAggregate("mapping");
            // A missing mapping gives an empty profile rather than an error.
            if (mapping != null) {
                com.fenvovio.jgl.Array pairs = new com.fenvovio.jgl.Array();
                getImportAggregate(mapping, pairs);
                // Pairs are applied in list order, with one setValue call for each.
                for (int i = 0; i < pairs.size(); i++) {
                    NameValuePair pair = (NameValuePair)pairs.at(i);
                    profile.setValue(pair.getName(), pair.getValue());
                }
            }
            return profile;
        }
        [JavaFlags(0x14)]
        public int getWorkspaceCodepage() {
            String rootObject = getConverter().getRootObject();
            ConversionSponsor sponsor = getConversionSponsor(rootObject);
            int result;
            // When the root object's sponsor is not an EngineeringWorkspaceSponsor, including when
            // it is null, the result falls back to 0.
            if (sponsor is EngineeringWorkspaceSponsor) {
                result = ((EngineeringWorkspaceSponsor)sponsor).getWorkspaceCodepage();
            } else {
                result = 0;
            }
            return result;
        }
    }
}
