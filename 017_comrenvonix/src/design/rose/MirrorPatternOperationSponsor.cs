/*
 * Converts mirror pattern operations between the server model and ROSE entities. Export first lets
 * the TopologyOperationSponsor base write its shared attributes. It then stores the mirrored
 * features as an aggregate of select proxies, followed by the plane proxy, the pattern-geometry
 * flag and the resolved plane. Import reads the same attributes back and builds the operation
 * inside the workspace the DesignWorkspace sponsor is currently importing.
 */
using System;
using com.renvonix.rose;
using com.renvonix.design.ops;

using com.renvonix.design.server;
using com.fenvovio.jgl;
using com.renvonix.parametrics.server;
using com.renvonix.geometry;


namespace com.renvonix.design.rose
{

	/// <summary>
	/// This is a generated class. To update, reparse the server classes.
	/// </summary>
	public sealed class MirrorPatternOperationSponsor : TopologyOperationSponsor
	{
		/// <summary>
		/// Hides the base converter field with its own copy, set in the constructor; export uses it
		/// to create the proxy aggregate and its instances in the ROSE design.
		/// </summary>
		public new STEPConverter converter;
		
		public MirrorPatternOperationSponsor(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(MirrorPatternOperation)), "MirrorPatternOperation")
		{
			this.converter = converter;
		}
		/// <summary>
		///  converts 
		///  from a Java class 
		///  to a ROSE object
		/// </summary>
		public override void exportObject(RoseObject entity, Object source)
		{
			base.exportObject(entity, source);
			MirrorPatternOperation serverObject = (MirrorPatternOperation) source;
			
			RoseAggregate featuresAggregate = converter.getRoseDesign().newAggregate("MirrorPatternOperationProxy");
			
			Sequence features = serverObject.getFeatures();
			for(int count = features.size(), i = 0; i < count; i ++ )
			{
				// Each feature is wrapped in its own select instance whose union member records
				// whether it is a DesignState or a TopologyOperation. Because DesignState is
				// tested first, an object of both types is stored as _DesignState.
				RoseObject featureProxy = converter.getRoseDesign().newInstance("MirrorPatternOperationProxy", features.at(i));
				
				
				if(features.at(i) is DesignState)
				{
					featureProxy.putUnionObject(getExportObject(features.at(i)), "_DesignState");
					featuresAggregate.addObject(featureProxy);
				}
				else
				if(features.at(i) is TopologyOperation)
				{
					featureProxy.putUnionObject(getExportObject(features.at(i)), "_TopologyOperation");
					featuresAggregate.addObject(featureProxy);
				}
				else
				{
					// Any other feature type, including null, stops the export with a
					// RoseException naming this sponsor's class and either the feature's class or
					// a localized null marker.
					throw new RoseException(com.ms.vjsharp.lang.ObjectImpl.getClass(this).getName() + com.renvonix.executive.locale.LString.getLocalizedString("SERVER__UNKNOWN_SELECT") + (features.at(i) != null ? com.ms.vjsharp.lang.ObjectImpl.getClass(features.at(i)).getName() : com.renvonix.executive.locale.LString.getLocalizedString("SERVER_NULL_CLASS")), false);
				}
			}
			entity.putAggregate(featuresAggregate, "features");
			
			entity.putObject(getExportObject(serverObject.getPlaneProxy()), "planeProxy");
			entity.putBoolean(serverObject.getPatternGeometry(), "patternGeometry");
			entity.putObject(getExportObject(serverObject.getActualPlane()), "actualPlane");
		}

		/// <summary>
		///  converts 
		///  from a ROSE object
		///  to a Java class 
		/// </summary>
		public override TopologyOperation newImportTopologyOperation(RoseObject entity)
		{
			
			RoseAggregate featuresAggregate = entity.getAggregate("features");
			int count = featuresAggregate.getCount();
			
			Sequence features = new com.fenvovio.jgl.Array();
			for(int i = 0; i < count; i ++) 
			{
				// getAttribute on the select instance yields the union member that was set, so the
				// wrapped object is fetched without knowing its type in advance. The result is
				// then checked against the same two types export accepts.
				Object tmpObject = getImportObject(featuresAggregate.getObject(i).getObject(featuresAggregate.getObject(i).getAttribute()));
				
				if(tmpObject is DesignState || tmpObject is TopologyOperation)
				{
					features.add(tmpObject);
				}
				else
				{
					throw new RoseException(com.ms.vjsharp.lang.ObjectImpl.getClass(this).getName() + com.renvonix.executive.locale.LString.getLocalizedString("SERVER__UNKNOWN_SELECT") + ( tmpObject == null ?com.renvonix.executive.locale.LString.getLocalizedString("SERVER_NULL_CLASS"): com.ms.vjsharp.lang.ObjectImpl.getClass(tmpObject).getName()), false);
				}
				
			}
			OperationTargetProxy planeProxy = (OperationTargetProxy) getImportObject(entity.getObject("planeProxy"));
			DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			DesignWorkspace workSpace = designWorkspaceSponsor.getCurrentImportWorkspace();
			bool patternGeometry = entity.getBoolean("patternGeometry");
			PlaneXYZ actualPlane = (PlaneXYZ) getImportObject(entity.getObject("actualPlane"));
			return new MirrorPatternOperation(workSpace, features, planeProxy, patternGeometry, actualPlane);
		}
	}
}
