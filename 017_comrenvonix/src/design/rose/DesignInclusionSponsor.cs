/*
 * Serializes a DesignInclusion, which ties a repository version to an assembly, and rebuilds it on
 * import. Export writes the transform, flags, configuration, guid, master and member aggregates,
 * and the optional properties and layer name. After setExportMode it also embeds the included
 * design and its workspace properties. Import attaches the new inclusion to the assembly owned by
 * the DesignWorkspaceSponsor's current import workspace, so that workspace must already be set. It
 * then links each imported member and kept master back to the inclusion.
 */
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.os;
using com.renvonix.repository;
using com.renvonix.rose;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using java.lang;

namespace com.renvonix.design.rose
{
    public sealed class DesignInclusionSponsor : ConversionSponsor
    {
        /// <summary>
        /// Starts false and is set only by setExportMode. No shown code clears it, so once set,
        /// every later export from this sponsor embeds the included design.
        /// </summary>
        private bool exportDesigns;

        [JavaFlags(0)]
        public DesignInclusionSponsor(STEPConverter converter) : base(converter, Class.FromType(typeof(DesignInclusion)), "DesignInclusion")
        {
        }

        public void setExportMode()
        {
            exportDesigns = true;
        }

        [JavaFlags(4)]
        public override void exportObject(RoseObject entity, object source)
        {
            DesignInclusion designInclusion = (DesignInclusion)source;
            entity.putObject(getExportObject(designInclusion.getTransform()), "transform");
            entity.putString(designInclusion.getVersion().getName(), "versionReference");
            entity.putBoolean(designInclusion.isFlexible(), "isFlexible");
            // The configuration id is a boxed Integer; intValue unwraps it here, and import wraps
            // it again with new Integer.
            entity.putInteger(designInclusion.getDefaultDesignConfigurationId().intValue(), "designConfigurationId");
            string designConfigurationName = designInclusion.getDefaultDesignConfigurationName();
            // The configuration name, properties and layer name are written only when non-null, so
            // import must cope with these attributes being absent.
            if (designConfigurationName != null)
            {
                entity.putString(designInclusion.getDefaultDesignConfigurationName(), "designConfigurationName");
            }

            if (designInclusion.getProperties() != null)
            {
                entity.putObject(getExportObject(designInclusion.getProperties()), "inclusionProperties");
            }

            entity.putAggregate(newExportAggregate("DesignMaster", designInclusion.getMasters()), "masters");
            entity.putAggregate(newExportAggregate("DesignMember", designInclusion.getMembers()), "members");
            // The version is written twice: its name as a plain string under versionReference, and
            // as a nested object under repoVersionReference. Import rebuilds the inclusion from
            // the nested object.
            entity.putObject(getExportObject(designInclusion.getVersion()), "repoVersionReference");
            entity.putBoolean(designInclusion.isFixed(), "isFixed");
            string value = designInclusion.getGuid().ToString();
            entity.putString(value, "inclusionGuid");
            if (designInclusion.getLayerName() != null)
            {
                entity.putString(designInclusion.getLayerName(), "legacyLayerName");
            }

            if (exportDesigns)
            {
                Design design = (Design)(object)designInclusion.getIncludedDesign();
                if (design != null)
                {
                    entity.putObject(getExportObject(design.getWorkspace().getProperties()), "properties");
                    entity.putObject(getExportObject(design), "design");
                    // The design entity just written is fetched back so its name attribute can be
                    // patched. A design with a null or empty name gets the workspace's "name"
                    // property instead, e.g. an unnamed design in a workspace named "Bracket" is
                    // exported as "Bracket".
                    RoseObject @object = entity.getObject("design");
                    string str = (string)design.getWorkspace().getProperty("name");
                    if (design.getName() == null || StringImpl.length(design.getName()) < 1)
                    {
                        @object.putString(str, "name");
                    }
                }
            }
        }

        [JavaFlags(4)]
        public override object importObject(RoseObject entity)
        {
            string @string = entity.getString("versionReference");
            DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor)(object)getConversionSponsor("DesignWorkspace");
            // The inclusion belongs to the assembly of the workspace being imported, reached
            // through the DesignWorkspace sponsor. That sponsor must have a current import
            // workspace when this runs.
            DesignAssembly designAssembly = (DesignAssembly)(object)designWorkspaceSponsor.getCurrentImportWorkspace().getOwnedDesignLocal();
            bool @bool = entity.getBoolean("isFixed");
            bool bool2 = entity.getBoolean("isFlexible");
            Profile profile = (Profile)getImportObject(entity.getObject("inclusionProperties"));
            int integer = entity.getInteger("designConfigurationId");
            Integer configId = new Integer(integer);
            string designConfigurationName = entity.getString("designConfigurationName");
            string str = null;
            str = entity.getString("inclusionGuid");
            // A null or empty guid string gets a freshly created guid from OSAdapter, so an entity
            // without inclusionGuid still yields an inclusion with an identity of its own.
            Guid guid = ((str != null && StringImpl.length(str) != 0) ? new Guid(str) : OSAdapter.getSingleton().createNewGuid());
            string text = null;
            text = entity.getString("legacyLayerName");
            // Empty layer names are turned into null, matching export, which omits the attribute
            // for null.
            string layerName = (text != null && StringImpl.length(text) != 0) ? text : null;
            text = layerName;
            RepositoryVersionReference repositoryVersionReference = (RepositoryVersionReference)getImportObject(entity.getObject("repoVersionReference"));
            // Without a repository version reference no inclusion is built and null is returned,
            // even though the other attributes were already read.
            if (repositoryVersionReference != null)
            {
                // The stored reference is passed through the converter's getCurrentVersion, and
                // the result is the version the inclusion points at.
                RepositoryVersionReference version = getConverter().getCurrentVersion(repositoryVersionReference);
                DesignInclusion designInclusion = new DesignInclusion(designAssembly, version, guid);
                designInclusion.setConfigurationId(configId, designConfigurationName);
                if (profile != null)
                {
                    designInclusion.setProperties(profile);
                }

                Sequence sequence = new Array();
                getImportAggregate(entity.getAggregate("members"), sequence);
                // The member sequence is handed to the inclusion first and then walked to set each
                // member's back-reference, so inclusion and members point at each other.
                designInclusion.setMembers(sequence);
                ForwardIterator forwardIterator = sequence.start();
                while (!((InputIterator)(object)forwardIterator).atEnd())
                {
                    DesignMember designMember = (DesignMember)((java.util.Enumeration)(object)forwardIterator).nextElement();
                    designMember.setInclusion(designInclusion);
                }

                RoseAggregate aggregate = entity.getAggregate("masters");
                // The masters aggregate is optional. When it is present, only masters with a
                // non-null proxy are kept and linked back, e.g. three stored masters, one with a
                // null proxy, give an inclusion with two masters.
                if (aggregate != null)
                {
                    Sequence sequence2 = new Array();
                    getImportAggregate(aggregate, sequence2);
                    Sequence sequence3 = new Array();
                    ForwardIterator forwardIterator2 = sequence2.start();
                    while (!((InputIterator)(object)forwardIterator2).atEnd())
                    {
                        DesignMaster designMaster = (DesignMaster)((java.util.Enumeration)(object)forwardIterator2).nextElement();
                        if (designMaster.getProxy() != null)
                        {
                            ((Container)(object)sequence3).add(designMaster);
                            designMaster.setInclusion(designInclusion);
                        }
                    }

                    designInclusion.setMasters(sequence3);
                }

                TransformXYZ transformXYZ = (TransformXYZ)getImportObject(entity.getObject("transform"));
                // A null transform is skipped, leaving the inclusion's transform as construction
                // left it.
                if (transformXYZ != null)
                {
                    designInclusion.setTransform(transformXYZ);
                }

                // The fixed and flexible flags and the layer name are applied last, after members,
                // masters and transform.
                designInclusion.setFixed(@bool);
                designInclusion.setFlexible(bool2);
                designInclusion.setLayerName(layerName);
                return designInclusion;
            }

            return null;
        }
    }
}
