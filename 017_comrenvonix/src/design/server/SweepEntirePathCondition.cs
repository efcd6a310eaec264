using System;
using com.renvonix.collections;
using com.renvonix.ent;
using com.renvonix.ent.server;
using com.renvonix.geometry;
using com.renvonix.dom.server;
using com.renvonix.design;
using com.renvonix.featureref;
using com.renvonix.net;
using com.renvonix.userade;
using com.renvonix.nativ;
using com.renvonix.userade.client;
using com.renvonix.features.server;
using com.renvonix.layer.server;
using com.renvonix.feature;
using com.renvonix.aoi;
using com.renvonix.server.cad;
using com.renvonix.server.sketch;
using com.renvonix.utils.monitor;
using com.renvonix.design.server.sketcher;
using com.renvonix.document;

namespace com.renvonix.design.server
{
	/// <summary>
	/// Terminates the sweep at the end of the whole path. It carries no state of its own.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/ISweepEntirePathCondition;")]
	[System.Serializable]
	public class SweepEntirePathCondition : SweepTerminationCondition, ISweepEntirePathCondition
	{
		
		public SweepEntirePathCondition(DesignWorkspace designWorkspace):base(designWorkspace)
		{
		}
		/// <summary>
		/// No state to transform, so this returns a fresh condition in the same workspace.
		/// </summary>
		public override ISweepTerminationCondition copyTransform(TransformXYZ transform, bool isGeometryPatternInstance)
		{
			return new SweepEntirePathCondition((DesignWorkspace) getOwner());
		}
	}
}
