/*
 * Saves and restores an assembly configuration's transforms per inclusion and per member, its
 * flexible inclusions and its optional exploded view. On export the transform map is filtered
 * against the assembly's current inclusions. Keys and transforms then go into two parallel
 * aggregates, transformKeys and transforms, written in the same order. On import, importObject
 * builds nothing; doForceAssociation reads both aggregates back and pairs them by position into a
 * new map on the configuration it is given. The nested aggregate function wraps each key in a
 * TransformKeyType union so that inclusions and members share one list.
 */
using System;


using com.renvonix.geometry;
using com.renvonix.rose; 
using com.fenvovio.jgl;
using com.renvonix.net;
using com.renvonix.utils;
using com.renvonix.design.ops;
using com.renvonix.design.server;


namespace com.renvonix.design.rose 
{	
public class DesignAssemblyConfigurationSponsor : DesignConfigurationSponsor
{
	public DesignAssemblyConfigurationSponsor(STEPConverter converter)
		: base(converter, java.lang.Class.FromType( typeof(DesignAssemblyConfiguration)), "DesignAssemblyConfiguration")
    { /* boilerplate */ }

    public override void exportObject(RoseObject entity, System.Object source)
    {   
        base.exportObject(entity, source);
        STEPConverter converter = getConverter();

        DesignAssemblyConfiguration configuration = (DesignAssemblyConfiguration) source;

        // The map is keyed by DesignInclusion or DesignMember objects. Entries whose key is no
        // longer part of the assembly are removed from it below, so export also prunes the live
        // configuration's map.
        HashMap transformMap = configuration.getInclusionTransformsMap();
        Sequence inclusions = ((DesignAssembly)configuration.getDesign()).getAllInclusions();

        // Find transforms that are in the current configuration
        Sequence includedTransforms = new com.fenvovio.jgl.Array();
        Sequence includedTransformKeys = new com.fenvovio.jgl.Array();
        java.util.Enumeration e = transformMap.keys();
        while (e.hasMoreElements())
        {
            System.Object key = e.nextElement();
            if(key is DesignInclusion) 
            {
                DesignInclusion inclusion = (DesignInclusion) key;
                if(inclusions.contains(inclusion))
                {
                    includedTransforms.add(inclusion);
                    // Export Items
                    TransformXYZ transform = (TransformXYZ) transformMap.get(inclusion);
                    includedTransformKeys.add(transform);
                    // End Export Items
                }    
                else
                {
                    transformMap.remove(inclusion);
                }
            }
            else   // it is a member
            {
                DesignMember member = (DesignMember) key;
                DesignInclusion owner = (DesignInclusion) member.getInclusion();
                if(inclusions.contains(owner))
                {
                    if (owner.getMembers().contains(member) )
                    {
                        includedTransforms.add(member);
                        // Export
                        TransformXYZ transform = (TransformXYZ) transformMap.get(member);
                        includedTransformKeys.add(transform);
                        // End Export
                    }
                    else 
                    {
                        transformMap.remove(member);
                    }
                }
                else
                {
                    transformMap.remove(member);
                }
            }
        }

        // Aggregate for TransformKeyDTO
        RoseAggregate transformKeyAggregate = null;
        // The aggregate function turns each key into a TransformKeyType entry stored under the
        // union branch for its type.
        transformKeyAggregate = newExportAggregate("TransformKeyType", includedTransforms, 
            new DesignAssemblyConfigurationSponsorAggregateFunction(this, converter));
        
        entity.putAggregate(transformKeyAggregate, "transformKeys");
        
        includedTransforms.clear();


        // Aggregate for TransformLinearDataDTO
        entity.putAggregate(newExportAggregate("cartesian_transformation_operator_3d", includedTransformKeys), "transforms");
	
        Sequence flexibleInclusions = configuration.getFlexibleInclusions();
        entity.putAggregate(newExportAggregate("DesignInclusion",flexibleInclusions), "flexibleInclusions");
        IAssemblyExplodedView assemblyExplodedView = configuration.getAssemblyExplodedView();
        // The exploded view is optional: nothing is written when it is absent, and
        // doForceAssociation sets it back only when the attribute is present.
        if(null != assemblyExplodedView)
        {
            entity.putObject(getExportObject(assemblyExplodedView), "assemblyExplodedView");
        }

    }

    public override void doForceAssociation(RoseObject entity, System.Object target)
    {
    	base.doForceAssociation(entity, target);
        DesignAssemblyConfiguration configuration = (DesignAssemblyConfiguration) target;

        Sequence transformKeys = null;

        // Each transformKeys entry is a union. getAttribute names the branch set on export, and
        // the object under that branch is imported as the key.
        RoseAggregate transformKeyAggregate = entity.getAggregate("transformKeys");
        if (transformKeyAggregate != null)
        {
        	transformKeys = new com.fenvovio.jgl.Array();
            int transformKeyCount = transformKeyAggregate.getCount();
            for (int i = 0; i < transformKeyCount; i++)
            {
                RoseObject transformKey = transformKeyAggregate.getObject(i);
                String attributeName = transformKey.getAttribute();
                System.Object key = getImportObject(transformKey.getObject(attributeName));
                transformKeys.add(key);
            }
        }

        Sequence transforms = null;

        RoseAggregate transformAggregate = entity.getAggregate("transforms");
        if (transformAggregate != null)
        {
        	transforms = new com.fenvovio.jgl.Array();
            int transformCount = transformAggregate.getCount();
            for (int i = 0; i < transformCount; i++)
            {
                RoseObject transform = transformAggregate.getObject(i);
                TransformXYZ tr = (TransformXYZ) getImportObject(transform);
                transforms.add(tr);
            }
        }

        // The map is rebuilt only when both aggregates exist. Keys and transforms are paired by
        // position, matching the parallel order used on export, and the keys sequence drives the
        // loop.
        if ((transformKeys != null) && (transforms != null))
        {
	        HashMap transformMap = new HashMap();
	        ForwardIterator keys = transformKeys.start();
	        ForwardIterator trans = transforms.start();

	        while (keys.hasMoreElements())
	        {
	            System.Object key = keys.get();
	            System.Object tr = trans.get();
	            transformMap.add(key, tr);
	            keys.advance();
	            trans.advance();
	        }

	        configuration.setInclusionTransformMap(transformMap);
		}
        
        HashSet flexibleInclusions = null;

        RoseAggregate flexibleInclusionAggregate = entity.getAggregate("flexibleInclusions");
        // Flexible inclusions are set only when the aggregate is present; otherwise the setter is
        // not called.
        if (flexibleInclusionAggregate != null)
        {
        	flexibleInclusions = new HashSet();
            int count = flexibleInclusionAggregate.getCount();
            for (int i = 0; i < count; i++)
            {
                RoseObject xIncl = flexibleInclusionAggregate.getObject(i);
                DesignInclusion incl = (DesignInclusion)getImportObject(xIncl);
                flexibleInclusions.add(incl);
            }
            configuration.setFlexibleInclusions(flexibleInclusions);
        }
        RoseObject xExplodedView = entity.getObject("assemblyExplodedView");
        if(null != xExplodedView)
        {
            IAssemblyExplodedView aev = (IAssemblyExplodedView) getImportObject(xExplodedView);
            configuration.setAssemblyExplodedView(aev);
        }
    }

    /// <summary>
    /// Returns null: this sponsor creates no configuration object on import and only fills in the
    /// target passed to doForceAssociation.
    /// </summary>
    public override System.Object importObject(RoseObject entity)
    {
        return null;
    }

    public class DesignAssemblyConfigurationSponsorAggregateFunction : AggregateFunction
    {
        private DesignAssemblyConfigurationSponsor outer;
        public readonly STEPConverter converter;

        public override void executeAggregate(RoseAggregate aggregate, Object source) {
            // A new TransformKeyType instance is made for each source. Inclusions go under
            // _DesignInclusion and members under _DesignMember, and the instance is added to the
            // aggregate in every case.
            RoseObject transformKeyDTO = converter.getRoseDesign().newInstance("TransformKeyType", null);
            if (source is DesignInclusion) transformKeyDTO.putUnionObject(outer.getExportObject(source),"_DesignInclusion");
            else if (source is DesignMember) transformKeyDTO.putUnionObject(outer.getExportObject(source),"_DesignMember");
        	
            aggregate.addObject(transformKeyDTO);
        }

        public DesignAssemblyConfigurationSponsorAggregateFunction(DesignAssemblyConfigurationSponsor outerInstance, STEPConverter converter) {
            this.outer = outerInstance;
            this.converter = converter;
        }

    }
}

}
