/*
 * Cuts a mold cavity into each blank member of an assembly. executeAssembly first collects the
 * solid body and transform of every member of the cavity inclusions and unites them into one tool
 * body. It then calls buildMoldCavityBody for each member of the blank inclusions, passing the
 * member's transform and the united tool with the identity transform. When a cavity body comes
 * back, it becomes that member's override and is added to the transaction.
 */
using System;

using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;

using vjco = com.ms.vjsharp.cor;

using com.renvonix.design;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.topology.server;

namespace com.renvonix.design.ops
{
	public class MoldCavityOperation : TopologyOperation, IMoldCavityOperation
	{
		private Sequence blankDesignInclusions;
		private Sequence cavityDesignInclusions;
		public MoldCavityOperation(DesignWorkspace workspace, Sequence blankDesignInclusions, Sequence cavityDesignInclusions):
			base(workspace)
		{
			this.blankDesignInclusions = blankDesignInclusions;
			this.cavityDesignInclusions = cavityDesignInclusions;
		}

		public virtual Sequence getblankDesignInclusions()
		{
			return blankDesignInclusions;
		}

		public virtual Sequence getcavityDesignInclusions()
		{
			return cavityDesignInclusions;
		}


		public override void executeAssembly(DesignAssemblyState state, com.renvonix.topology.server.TopologyTransaction transaction)
		{
			TopologyContainer toolBodies = transaction.getContext().newContainer();
			// toolBodies and toolTransforms are filled in step, so the transform at each position
			// belongs to the body at the same position in the container.
			Sequence toolTransforms = new Array();
			ForwardIterator toolIterator = cavityDesignInclusions.start();
			while (!toolIterator.atEnd())
			{
				DesignInclusion inclusion = (DesignInclusion) toolIterator.get();
				Sequence members = inclusion.getMembers();
				ForwardIterator memberIterator = members.start();
				while (!memberIterator.atEnd())
				{
					IDesignMember member = (IDesignMember) memberIterator.get();
					SolidBody toolBody = (SolidBody) member.getSolidBody();
					toolBodies.add(toolBody);
					TransformXYZ transform = member.getTransform();
					toolTransforms.add(transform);
					memberIterator.advance();
				}
			    toolIterator.advance();
			}
			// The united tool is built once and reused for every blank member.
			SolidBody unitedBody = SolidBodyFactory.getSingleton().uniteBodies(transaction, toolBodies, toolTransforms);
			ForwardIterator blankIterator = blankDesignInclusions.start();
			while (!blankIterator.atEnd())
			{
				DesignInclusion inclusion = (DesignInclusion) blankIterator.get();
				Sequence members = inclusion.getMembers();
				ForwardIterator memberIterator = members.start();
				while (!memberIterator.atEnd())
				{
					// This is cast to the concrete DesignMember rather than IDesignMember because
					// setOverride is called on it below.
					DesignMember member = (DesignMember) memberIterator.get();
					SolidBody blankBody = (SolidBody) member.getSolidBody();
					TransformXYZ transform = member.getTransform();
					// Each member's transform was already handed to uniteBodies, so the united
					// body is passed with the identity transform.
					com.renvonix.topology.server.SolidBody moldCavityBody = blankBody.buildMoldCavityBody(transaction, transform, unitedBody, TransformXYZ.IDENTITY_TRANSFORM);
					// When no cavity body is produced, the member keeps its current body and
					// nothing is added to the transaction.
					if (moldCavityBody != null)
					{
						member.setOverride(moldCavityBody);
						transaction.add(moldCavityBody);
					}
					memberIterator.advance();
				}
			    blankIterator.advance();
			}
		}
	}
}
