/*
 * Imports an OperationTargetProxy whose target comes from a select-typed target attribute. A
 * design axis or plane becomes its imported object, a topology signature becomes its text, and any
 * other choice raises RoseException. Export writes nothing.
 */
using com.renvonix.design.ops;
using com.renvonix.rose;
using com.ms.vjsharp;
using System;
namespace com.renvonix.design.rose.v1
{
	public sealed class OperationTargetProxySponsorV1:ConversionSponsor
	{
		private STEPConverter converter;
		
		public OperationTargetProxySponsorV1(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(OperationTargetProxy)), "OperationTargetProxy")
		{
			this.converter = converter;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			return ;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override System.Object importObject(RoseObject entity)
		{
			System.Object target = null;
			
			RoseObject entTarget = entity.getObject("target");
			if (entTarget != null)
			{
				System.String sponsorType = entTarget.getAttribute();
				// getAttribute names the select member that is set, and that same name is then
				// used to fetch the member's entity; the name comparisons below ignore case.
				RoseObject obj = entTarget.getObject(sponsorType);
				
				if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(sponsorType, "_DesignAxis") || com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(sponsorType, "_DesignPlane"))
				{
					target = getImportObject(obj);
				}
				else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(sponsorType, "_TopologySignature"))
				{
					System.String sig = obj.getString("signature");
					// An empty signature leaves target null, so the proxy is built with no target,
					// just as when the target attribute is absent.
					if (com.ms.vjsharp.lang.StringImpl.length(sig) > 0)
						target = sig;
				}
				else
				{
					throw new RoseException(new java.lang.StringBuffer().append(com.ms.vjsharp.lang.ObjectImpl.getClass(this).getName()).append(" : Unknown select type: ").append(sponsorType).ToString(), false);
				}
			}
			
			return new OperationTargetProxy(target);
		}
	}
}
