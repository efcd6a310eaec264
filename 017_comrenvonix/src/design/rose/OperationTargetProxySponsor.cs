/*
 * Persists operation target proxies: the owning member, the half-space and state ID as integers,
 * and the proxied target inside an "OperationTargetType" union entity whose branch name records
 * the target's kind. Export first decides whether the member belongs to the data being written; if
 * it does not, both member and target are dropped. Remote targets are dropped too, leaving an
 * empty union. Import reverses this: listed design branches are rebuilt through getImportObject, a
 * topology signature comes back as its string, an unknown branch throws, and a proxy read with no
 * target entity is marked remote.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.design.server.sketchXYZ;
using com.renvonix.geometry;
using com.renvonix.constraint.server;
using com.renvonix.constraint;
using com.renvonix.engineering.server;
using com.renvonix.rose;
using com.renvonix.executive.locale;

namespace com.renvonix.design.rose
{
	[JavaFlags(32)]
	public sealed class OperationTargetProxySponsor:ConversionSponsor
	{
		/// <summary>
		/// Kept so that export can reach the converter's Rose design and create the union and
		/// signature entities directly.
		/// </summary>
		private com.renvonix.rose.STEPConverter converter;
		
		[JavaFlags(0)]
		public OperationTargetProxySponsor(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.ops.OperationTargetProxy)), "OperationTargetProxy")
		{
			this.converter = converter;
		}
		
		[JavaFlags(4)]
		public override void  exportObject(com.renvonix.rose.RoseObject entity, object source)
		{
			OperationTargetProxy proxy = (OperationTargetProxy) source;
			
			Member member = proxy.getMemberLocal(true /* Allow null */);
			
            //we need to establish whether the target is dependent (part of the same assembly) or independent (top level or external data)
             bool isDependentlyImported = true;
			// A member is kept only when it has an inclusion and either that inclusion has no
			// parent assembly or the assembly finds it by its guid. A member without an inclusion,
			// or one its assembly cannot find, is cleared.
			if (member != null)
			{
				DesignInclusion inclusion = member.getInclusionLocal();
				if (inclusion != null)
				{
					DesignAssembly parentAssembly = inclusion.getAssemblyLocal();
					if (parentAssembly != null)
					{
                        // For example, if the inclusion's guid is not found in its parent
                        // assembly, the flag turns false and "member" is written as null. The
                        // target is then cleared below, so only the half-space, the state ID and
                        // an empty union are stored.
                        if (parentAssembly.findInclusion(inclusion.getGuid()) == null)
						{
							isDependentlyImported = false;
						}
					}
				}
                else
				{
					isDependentlyImported = false;
				}

                if(isDependentlyImported == false)
				{
					member = null;
				}
			}

            entity.putObject(this.getExportObject(member), "member");
			// Half-space and state ID are written even when member and target were cleared.
			entity.putInteger(proxy.getHalfspace(), "halfSpace");
			entity.putInteger(proxy.getStateID(), "stateID");
			
			RoseObject proxyTarget = this.converter.getRoseDesign().newInstance("OperationTargetType", null);
			System.Object target = proxy.getProxiedTarget();
			
            //we need to ignore any target that won't be imported
			if (isDependentlyImported == false)
			{
				target = null;
			}
			
			//Remote targets don't need to persist bits
			if(proxy.isTargetRemote())
			{
				target = null;
			}
			
			// The first matching type wins, so if one listed type derives from another, an
			// instance goes to whichever branch is checked first. A null target matches no branch
			// and leaves the union empty. Any other non-null type aborts export with a
			// RoseException naming the sponsor and the target's type.
			if (target is DesignAxis)
				proxyTarget.putUnionObject(this.getExportObject(target), "_DesignAxis");
			else if (target is DesignPlane)
				proxyTarget.putUnionObject(this.getExportObject(target), "_DesignPlane");
			else if (target is DesignSurface)
				proxyTarget.putUnionObject(this.getExportObject(target), "_DesignSurface");
			else if (target is DesignPoint)
				proxyTarget.putUnionObject(this.getExportObject(target), "_DesignPoint");
			else if (target is DesignSlave)
				proxyTarget.putUnionObject(this.getExportObject(target), "_DesignSlave");
			else if (target is DesignSketch)
				proxyTarget.putUnionObject(this.getExportObject(target), "_DesignSketch");
			else if (target is DesignSketchXYZ)
				proxyTarget.putUnionObject(this.getExportObject(target), "_DesignSketchXYZ");
			else if (target is SketchLineAxisProducer)
				proxyTarget.putUnionObject(this.getExportObject(target), "_SketchLineAxisProducer");
			else if (target is EdgePlaneProducer)
				proxyTarget.putUnionObject(this.getExportObject(target), "_EdgePlaneProducer");
			else if (target is AxisAnglePlaneProducer)
				proxyTarget.putUnionObject(this.getExportObject(target), "_AxisAnglePlaneProducer");
			else if (target is CatalogFeaturePlaneProducer)
				proxyTarget.putUnionObject(this.getExportObject(target), "_CatalogFeaturePlaneProducer");
			else if (target is BlockPrimitive)
				proxyTarget.putUnionObject(this.getExportObject(target), "_BlockPrimitive");
			else if (target is ReferencePointUV)
				proxyTarget.putUnionObject(this.getExportObject(target), "_ReferencePointUV");
			else if (target is MemberSlave)
				proxyTarget.putUnionObject(this.getExportObject(target), "_MemberSlave");
			else if (target is TangentPlaneProducer)
				proxyTarget.putUnionObject(this.getExportObject(target), "_TangentPlaneProducer");
			else if (target is System.String)
			{
				// Strings are not exported through a sponsor; each is wrapped in a new
				// "TopologySignature" entity that holds the text.
				RoseObject signature = this.converter.getRoseDesign().newInstance("TopologySignature", null);
				signature.putString((System.String) target, "signature");
				proxyTarget.putUnionObject(signature, "_TopologySignature");
			}
			else if (target != null)
				throw(new RoseException(this.GetType().FullName + LString.getLocalizedString("SERVER__UNKNOWN_SELECT") + target.GetType().FullName, false));

			entity.putObject(proxyTarget,"target");
		}

		[JavaFlags(4)]
		public override System.Object importObject(RoseObject entity)
		{
			Member member = (Member) this.getImportObject(entity.getObject("member"));
			int haldSpace = entity.getInteger("halfSpace");
			int stateID = entity.getInteger("stateID");
			System.Object targetObject = null;
				
			RoseObject proxyTarget = entity.getObject("target");
				
			if (proxyTarget != null)
			{
				// The union's attribute name tells which branch was written, and the proxied
				// entity is fetched under that same name.
				System.String target = proxyTarget.getAttribute();
				RoseObject proxiedObject = proxyTarget.getObject(target);
				
				// Branch names are compared without regard to case, and each of these branches is
				// rebuilt through getImportObject.
				if(StringImpl.equalsIgnoreCase(target, "_DesignSlave") || 
				              StringImpl.equalsIgnoreCase(target, "_DesignAxis") ||
				              StringImpl.equalsIgnoreCase(target, "_DesignPoint") || 
				              StringImpl.equalsIgnoreCase(target, "_DesignPlane") ||
				              StringImpl.equalsIgnoreCase(target, "_DesignSurface") ||
				              StringImpl.equalsIgnoreCase(target, "_DesignSketch") ||
				              StringImpl.equalsIgnoreCase(target, "_DesignSketchXYZ") ||
				              StringImpl.equalsIgnoreCase(target, "_BlockPrimitive") ||
				              StringImpl.equalsIgnoreCase(target, "_ReferencePointUV") ||
				              StringImpl.equalsIgnoreCase(target, "_SketchLineAxisProducer") ||
				              StringImpl.equalsIgnoreCase(target, "_EdgePlaneProducer") ||
				              StringImpl.equalsIgnoreCase(target, "_AxisAnglePlaneProducer") ||
                              StringImpl.equalsIgnoreCase(target, "_MemberSlave") ||
                              StringImpl.equalsIgnoreCase(target, "_CatalogFeaturePlaneProducer") ||
                              StringImpl.equalsIgnoreCase(target, "_TangentPlaneProducer"))
				{
					targetObject = this.getImportObject(proxiedObject);
				}
				else if (StringImpl.equalsIgnoreCase(target, "_TopologySignature"))
				{
                    System.String signature = proxiedObject.getString("signature");
                    // An empty signature leaves the target null rather than keeping an empty
                    // string.
                    if (StringImpl.length(signature) > 0)
					{
						targetObject = signature;
					}
				}
				else
				{
					throw(new RoseException(this.GetType().FullName + LString.getLocalizedString("SERVER__UNKNOWN_SELECT") + target, false));
				}
			}
				
			// stateID is not a constructor argument, so it is applied after construction.
			OperationTargetProxy opProxy = new OperationTargetProxy(member, targetObject, haldSpace);
			opProxy.setStateID(stateID);
			
			//If the proxy is being imported without an associated target, it must be marked as Remote
			if(proxyTarget == null)
			{
				opProxy.setTargetRemote(true);
			}
			
			return opProxy;
		}
	}
}
