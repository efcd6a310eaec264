/*
 * Builds a DistanceMateOperation from a stored mate entity in the workspace currently being
 * imported. A non-positive distance first resets the target proxies' halfspaces, and export does
 * nothing.
 */
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.parametrics.server;
using com.renvonix.rose;
using com.ms.vjsharp.cor;

namespace com.renvonix.design.rose.v6
{
	public sealed class DistanceMateOperationSponsorV6 : DesignMateOperationSponsor
	{
		public DistanceMateOperationSponsorV6(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(DistanceMateOperation)), "DistanceMateOperation")
		{
		}

		[JavaFlags(4)]
		public override void exportObject(RoseObject entity, object source)
		{
		}

		[JavaFlags(4)]
		public override DesignMateOperation newImportDesignMateOperation(RoseObject entity, int type, bool aligned, bool oriented, bool unspecified, bool preferAxis, OperationTargetProxy firstProxy, OperationTargetProxy secondProxy)
		{
			DoubleParameter distance = (DoubleParameter)this.getImportObject(entity.getObject("distance"));
			DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor)this.getConversionSponsor("DesignWorkspace");
			// A stored distance of zero or less resets the halfspace of each present proxy to 0;
			// for example, -2.5 clears both. A missing distance parameter leaves the proxies
			// untouched.
			if (distance != null && distance.getDoubleValue() <= 0.0)
			{
				if (firstProxy != null)
				{
					firstProxy.setHalfspace(0);
				}
				if (secondProxy != null)
				{
					secondProxy.setHalfspace(0);
				}
			}
			// The mate flags pass straight through to the constructor, along with true as its
			// final argument.
			return new DistanceMateOperation(designWorkspaceSponsor.getCurrentImportWorkspace(), type, firstProxy, secondProxy, distance, aligned, oriented, unspecified, preferAxis, true);
		}
	}
}
