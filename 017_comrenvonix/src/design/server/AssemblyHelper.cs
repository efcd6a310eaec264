/*
 * Builds an occurrence tree for an assembly design. Each root member is followed down through
 * nested subassembly inclusions, creating one InclusionNode per inclusion under a given parent
 * occurrence and, optionally, a chain of MemberNodes that links the member at each level to the
 * member it leads to one level down. The result is held in three shared maps: inclusionMap from
 * each inclusion to its nodes, subassemblyMap from each included assembly to the nodes that
 * include it, and partsMap from each bill-of-materials design to its occurrence nodes.
 * initializeStructure or refreshStructure must run before the lookup and parts queries, because
 * those queries read only these maps. makeMembersFlexible copies each subassembly occurrence's
 * mate constraints into the root assembly, makeMembersRigid removes member constraints, and both
 * bracket their work by unapplying and then reapplying the affected root matings.
 */
using System;
using System.Collections.Generic;
using com.fenvovio.jgl;
using java.lang;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.renvonix.net;
using com.ms.vjsharp.lang;

namespace com.renvonix.design.server
{
	public class AssemblyHelper
	{
		/// <summary>
		/// One occurrence of a DesignInclusion at one place in the tree. The same inclusion reached
		/// under two different parent nodes gets two InclusionNode objects. Nodes point up to their
		/// parent only; children are found through AssemblyHelper.getChildren, which filters
		/// inclusionMap by parent.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(41)]
		public class InclusionNode
		{
			private com.renvonix.design.server.DesignInclusion inclusion;

			/// <summary>
			/// Depth below the root assembly: 0 for inclusions of the root assembly itself, and one
			/// more for each subassembly level, as passed in by buildSubTree and
			/// includeEmptyAssemblyNodes.
			/// </summary>
			private int nestLevel;

			/// <summary>
			/// Null for top-level occurrences; getInclusionNode and getChildren treat a null parent
			/// as the root level.
			/// </summary>
			private com.renvonix.design.server.AssemblyHelper.InclusionNode parentNode;

			/// <summary>
			/// Maps each DesignMember reached at this occurrence to its MemberNode. It is filled
			/// only by MemberNode's constructor, so it stays empty when member nodes are not built.
			/// </summary>
			private com.fenvovio.jgl.HashMap memberMap;

			/// <summary>
			/// Holds this node's own flag only; isSuppressed also looks at the ancestors.
			/// </summary>
			private bool suppressed;

			/// <summary>
			/// Configuration of the included design used at this occurrence, resolved from the
			/// parent's configuration by getDesignConfigurationId. Child inclusions are evaluated
			/// in it.
			/// </summary>
			private java.lang.Integer includedConfigurationID;

			[com.ms.vjsharp.cor.JavaFlags(0)]
			public InclusionNode(com.renvonix.design.server.DesignInclusion inclusion, int nestLevel, com.renvonix.design.server.AssemblyHelper.InclusionNode parentNode)
			{
				// The node is not registered in any map here; buildSubTree and
				// includeEmptyAssemblyNodes add it to inclusionMap.
				memberMap = new com.fenvovio.jgl.HashMap();
				suppressed = false;
				this.inclusion = inclusion;
				this.nestLevel = nestLevel;
				this.parentNode = parentNode;
			}

			[com.ms.vjsharp.cor.JavaFlags(0)]
			public virtual void addToMemberMap(com.renvonix.design.server.DesignMember member, com.renvonix.design.server.AssemblyHelper.MemberNode memberNode)
			{
				memberMap.add(member, memberNode);
			}

			public virtual com.renvonix.design.server.AssemblyHelper.MemberNode findMemberNode(com.renvonix.design.server.DesignMember member)
			{
				// find yields an end iterator when the member has no node, which becomes a null
				// result.
				com.fenvovio.jgl.HashMapIterator hashMapIterator = memberMap.find(member);
				com.renvonix.design.server.AssemblyHelper.MemberNode result;
				if (hashMapIterator.atEnd())
				{
					result = null;
				}
				else
				{
					result = (com.renvonix.design.server.AssemblyHelper.MemberNode)hashMapIterator.value();
				}
				return result;
			}

			public virtual com.renvonix.design.server.DesignInclusion getInclusion()
			{
				return inclusion;
			}

			public virtual bool isSuppressed()
			{
				bool result;
				// Suppression is inherited: a node counts as suppressed when it or any ancestor is
				// flagged. Example: the top node is flagged and its child is not;
				// child.isSuppressed() recurses to the top node and returns true.
				if (suppressed || parentNode == null)
				{
					result = suppressed;
				}
				else
				{
					result = parentNode.isSuppressed();
				}
				return result;
			}

			public virtual int getLevel()
			{
				return nestLevel;
			}

			public virtual com.renvonix.geometry.TransformXYZ getRootTransform()
			{
				com.renvonix.design.IDesign includedDesign = inclusion.getIncludedDesign();
				com.renvonix.geometry.TransformXYZ result;
				// For an included assembly, the transform is built from inclusion transforms
				// alone, walking from this node to the top. For a part, it is read from the
				// top-level member reached through the member nodes, so that branch needs at least
				// one entry in memberMap.
				if (includedDesign is com.renvonix.design.IDesignAssembly)
				{
					com.renvonix.geometry.TransformXYZ transformXYZ = com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;
					for (com.renvonix.design.server.AssemblyHelper.InclusionNode inclusionNode = this; inclusionNode != null; inclusionNode = inclusionNode.parentNode)
					{
						// Each inclusion's transform is evaluated in its parent's included
						// configuration; a top-level inclusion has no parent and gets a null
						// configuration.
						com.renvonix.design.server.AssemblyHelper.InclusionNode inclusionNode2 = inclusionNode.parentNode;
						java.lang.Integer integer = null;
						if (inclusionNode2 != null)
						{
							integer = inclusionNode2.getIncludedConfigurationID();
						}
						com.renvonix.geometry.TransformXYZ transformXYZ2 = transformXYZ;
						com.renvonix.geometry.TransformXYZ[] transforms = new com.renvonix.geometry.TransformXYZ[2];
						// The unit transform and the placement transform are concatenated per
						// level and multiplied onto the running product, which starts at identity.
						transforms[0] = inclusionNode.inclusion.getUnitTransform();
						transforms[1] = inclusionNode.inclusion.getTransform(integer);
						transformXYZ = transformXYZ2.multiply(com.renvonix.geometry.TransformXYZ.newConcatenation(transforms));
					}
					result = transformXYZ;
				}
				else
				{
					// Any member node works here, because getRootMemberNode follows upper links to
					// the member at the root level.
					com.renvonix.design.server.AssemblyHelper.MemberNode memberNode = (com.renvonix.design.server.AssemblyHelper.MemberNode)memberMap.elements().nextElement();
					com.renvonix.design.server.AssemblyHelper.MemberNode rootMemberNode = memberNode.getRootMemberNode();
					com.renvonix.design.server.DesignMember member = rootMemberNode.getMember();
					result = member.getTransform();
				}
				return result;
			}

			public virtual com.renvonix.geometry.TransformXYZ getLocalTransform()
			{
				// Gives the transform of this occurrence relative to its parent, unless a flexible
				// inclusion above it takes over the placement.
				com.renvonix.design.IDesign includedDesign = inclusion.getIncludedDesign();
				com.renvonix.geometry.TransformXYZ transformXYZ = com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;
				com.renvonix.design.server.AssemblyHelper.InclusionNode parent = parentNode;
				java.lang.Integer integer = null;
				if (parent != null)
				{
					integer = parent.getIncludedConfigurationID();
				}
				com.renvonix.design.server.AssemblyHelper.InclusionNode inclusionNode = null;
				com.renvonix.design.server.AssemblyHelper.MemberNode memberNode = null;
				// This is the member node at this level. It is stepped up once per ancestor so
				// that it stays at the same level as inclusionNode2, and it requires member nodes
				// to exist.
				com.renvonix.design.server.AssemblyHelper.MemberNode memberNode2 = (com.renvonix.design.server.AssemblyHelper.MemberNode)memberMap.elements().nextElement();
				for (com.renvonix.design.server.AssemblyHelper.InclusionNode inclusionNode2 = parent; inclusionNode2 != null; inclusionNode2 = inclusionNode2.parentNode)
				{
					memberNode2 = memberNode2.getUpperMemberNode();
					// The loop runs all the way to the root, so the last match wins and
					// inclusionNode ends as the flexible ancestor nearest the root. Example: if
					// both the parent and the top-level grandparent are flexible, the grandparent
					// and its member node are kept.
					if (inclusionNode2.getInclusion().isFlexible())
					{
						inclusionNode = inclusionNode2;
						memberNode = memberNode2;
					}
				}
				// An assembly that is flexible itself, or lies under a flexible ancestor,
				// contributes identity, which leaves the placement to its members.
				if (includedDesign is com.renvonix.design.IDesignAssembly && (getInclusion().isFlexible() || (inclusionNode != null && memberNode != null)))
				{
					transformXYZ = com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;
				}
				else
				{
					// When there is a flexible ancestor, the transform of the member at that
					// ancestor's level is used, evaluated in this node's parent configuration.
					if (inclusionNode != null && memberNode != null)
					{
						com.renvonix.geometry.TransformXYZ transformXYZ2 = transformXYZ;
						com.renvonix.geometry.TransformXYZ[] transforms = new com.renvonix.geometry.TransformXYZ[2];
						transforms[0] = memberNode.getMember().getUnitTransform();
						transforms[1] = memberNode.getMember().getTransform(integer);
						transformXYZ = transformXYZ2.multiply(com.renvonix.geometry.TransformXYZ.newConcatenation(transforms));
					}
					else
					{
						com.renvonix.geometry.TransformXYZ transformXYZ3 = transformXYZ;
						com.renvonix.geometry.TransformXYZ[] transforms = new com.renvonix.geometry.TransformXYZ[2];
						// With no flexible ancestor, the inclusion's own unit and placement
						// transforms are used.
						transforms[0] = inclusion.getUnitTransform();
						transforms[1] = inclusion.getTransform(integer);
						transformXYZ = transformXYZ3.multiply(com.renvonix.geometry.TransformXYZ.newConcatenation(transforms));
					}
				}
				return transformXYZ;
			}

			public virtual com.fenvovio.jgl.Sequence getMemberNodes()
			{
				// Returns a fresh Array, so adding to the result does not change memberMap.
				com.fenvovio.jgl.Sequence memberNodes = new com.fenvovio.jgl.Array();
				java.util.Enumeration enumeration = memberMap.elements();
				while (enumeration.hasMoreElements())
				{
					memberNodes.add(enumeration.nextElement());
				}
				return memberNodes;
			}

			public virtual com.renvonix.design.server.AssemblyHelper.InclusionNode getParentNode()
			{
				return parentNode;
			}

			public virtual void setSupressed(bool suppressionState)
			{
				// This is called on every build pass, so a reused node picks up the current
				// suppression state.
				suppressed = suppressionState;
			}

			public virtual java.lang.Integer getIncludedConfigurationID()
			{
				return includedConfigurationID;
			}

			public virtual void setIncludedConfigurationID(java.lang.Integer includedConfigurationID)
			{
				this.includedConfigurationID = includedConfigurationID;
			}

			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				// Calls the J# runtime clone helper before the CLR shallow copy, so the copy
				// shares memberMap and parentNode with the original.
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Links a DesignMember at one occurrence level to the member one level up
		/// (upperMemberNode) and one level down (lowerMemberNode). A root member and the members it
		/// leads to inside nested subassemblies thus form a doubly linked chain.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(41)]
		public class MemberNode
		{
			private com.renvonix.design.server.DesignMember member;

			private com.renvonix.design.server.AssemblyHelper.InclusionNode inclusionNode;

			/// <summary>
			/// Null for a member of the root assembly.
			/// </summary>
			private com.renvonix.design.server.AssemblyHelper.MemberNode upperMemberNode;

			/// <summary>
			/// Set only by the constructor of the node below. If two nodes are built with the same
			/// upper node, the later one replaces the earlier.
			/// </summary>
			private com.renvonix.design.server.AssemblyHelper.MemberNode lowerMemberNode;

			[com.ms.vjsharp.cor.JavaFlags(0)]
			public MemberNode(com.renvonix.design.server.DesignMember member, com.renvonix.design.server.AssemblyHelper.InclusionNode inclusionNode, com.renvonix.design.server.AssemblyHelper.MemberNode upperMemberNode)
			{
				this.member = member;
				this.inclusionNode = inclusionNode;
				// Construction has side effects: the node registers in its inclusion node's member
				// map and becomes the upper node's lower link. This is how findMemberNode and
				// getLowerMemberNode see it.
				inclusionNode.addToMemberMap(member, this);
				this.upperMemberNode = upperMemberNode;
				if (upperMemberNode != null)
				{
					upperMemberNode.setLowerMemberNode(this);
				}
			}

			public virtual com.renvonix.design.server.AssemblyHelper.InclusionNode getInclusionNode()
			{
				return inclusionNode;
			}

			public virtual com.renvonix.design.server.DesignMember getMember()
			{
				return member;
			}

			public virtual com.renvonix.design.server.AssemblyHelper.MemberNode getRootMemberNode()
			{
				// Follows upper links to the top of the chain, which is the member belonging to
				// the root assembly.
				com.renvonix.design.server.AssemblyHelper.MemberNode memberNode = this;
				while (memberNode.upperMemberNode != null)
				{
					memberNode = memberNode.upperMemberNode;
				}
				return memberNode;
			}

			public virtual com.renvonix.design.server.AssemblyHelper.MemberNode getLowerMemberNode()
			{
				return lowerMemberNode;
			}

			public virtual com.renvonix.design.server.AssemblyHelper.MemberNode getUpperMemberNode()
			{
				return upperMemberNode;
			}

			private void setLowerMemberNode(com.renvonix.design.server.AssemblyHelper.MemberNode node)
			{
				lowerMemberNode = node;
			}

			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Holds the top-level members that each build walks from, either passed in directly or
		/// taken from getAllMembers(true).
		/// </summary>
		private com.fenvovio.jgl.Sequence rootMembers;

		/// <summary>
		/// Created with true and read by enumerating all values for a key, because one inclusion
		/// can have several nodes, one for each parent occurrence.
		/// </summary>
		private com.fenvovio.jgl.HashMap inclusionMap;

		/// <summary>
		/// Maps each included DesignAssembly to the nodes that include it; makeMembersFlexible runs
		/// copyConstraints once per entry.
		/// </summary>
		private com.fenvovio.jgl.HashMap subassemblyMap;

		/// <summary>
		/// Maps each design listed in the bill of materials to the nodes where it occurs, and is
		/// filled only when createPartsList is set. An assembly in this map is treated as a leaf,
		/// so buildSubTree does not descend into it.
		/// </summary>
		private com.fenvovio.jgl.HashMap partsMap;

		private com.renvonix.design.server.DesignAssembly rootAssembly;

		/// <summary>
		/// Configuration of the root assembly. It is used by builds that do not pass a
		/// configuration, and by applyConstraints to test matings.
		/// </summary>
		private java.lang.Integer rootConfigurationID;

		/// <summary>
		/// Both flags are set by initializeStructure; refreshStructure reuses whatever values the
		/// last call set.
		/// </summary>
		private bool createMemberNodes;

		private bool createPartsList;

		/// <summary>
		/// When false, suppressed inclusions and everything below them are left out of the tree.
		/// </summary>
		private bool includeSuppressedComponents;

		/// <summary>
		/// When true, a second pass adds nodes for subassembly inclusions that no member walk
		/// reached.
		/// </summary>
		private bool includeEmptySubassemblyNodes;

		public AssemblyHelper(com.fenvovio.jgl.Sequence rootMembers)
		{
			inclusionMap = new com.fenvovio.jgl.HashMap(true);
			subassemblyMap = new com.fenvovio.jgl.HashMap();
			partsMap = new com.fenvovio.jgl.HashMap();
			includeSuppressedComponents = false;
			includeEmptySubassemblyNodes = false;
			this.rootMembers = rootMembers;
			// An empty list leaves rootAssembly and rootConfigurationID null. Otherwise only the
			// first member's inclusion decides the root assembly and its active configuration.
			if (!rootMembers.isEmpty())
			{
				rootAssembly = ((com.renvonix.design.server.DesignMember)rootMembers.at(0)).getInclusionLocal().getAssemblyLocal();
				rootConfigurationID = rootAssembly.getActiveConfiguration().getId();
			}
		}

		public AssemblyHelper(com.renvonix.design.server.DesignAssembly assembly) : this(assembly, false)
		{
		}

		/// <summary>
		/// Uses the assembly's active configuration and leaves suppressed components out.
		/// </summary>
		public AssemblyHelper(com.renvonix.design.server.DesignAssembly assembly, bool includeEmptySubassemblyNodes) : this(assembly, assembly.getActiveConfiguration().getId(), false, includeEmptySubassemblyNodes)
		{
		}

		public AssemblyHelper(com.renvonix.design.server.DesignAssembly assembly, bool includeSuppressedComponents, bool includeEmptySubassemblyNodes) : this(assembly, assembly.getActiveConfiguration().getId(), includeSuppressedComponents, includeEmptySubassemblyNodes)
		{
		}

		public AssemblyHelper(com.renvonix.design.server.DesignAssembly assembly, java.lang.Integer configurationID, bool includeSuppressedComponents, bool includeEmptySubassemblyNodes)
		{
			inclusionMap = new com.fenvovio.jgl.HashMap(true);
			subassemblyMap = new com.fenvovio.jgl.HashMap();
			partsMap = new com.fenvovio.jgl.HashMap();
			this.includeSuppressedComponents = false;
			this.includeEmptySubassemblyNodes = false;
			// The members are taken once, at construction. refreshStructure reads the assembly's
			// member list again.
			rootMembers = assembly.getAllMembers(true);
			rootAssembly = assembly;
			rootConfigurationID = configurationID;
			this.includeSuppressedComponents = includeSuppressedComponents;
			this.includeEmptySubassemblyNodes = includeEmptySubassemblyNodes;
		}

		/// <summary>
		/// Children come from inclusionMap, so a build must have run first. A null parent stands
		/// for the root assembly.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getChildren(com.renvonix.design.server.AssemblyHelper.InclusionNode parentNode)
		{
			com.renvonix.design.server.Design design = null;
			com.renvonix.design.server.DesignInclusion inclusion;
			if (parentNode == null)
			{
				design = this.rootAssembly;
			}
			else
			{
				inclusion = parentNode.getInclusion();
				// The included design is narrowed through the Orb singleton to the server Design
				// type before the type test.
				design = (com.renvonix.design.server.Design)com.renvonix.net.Orb.getSingleton().narrow(inclusion.getIncludedDesign());
			}
			com.fenvovio.jgl.Sequence result = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Sequence result2;
			// Parts, and occurrences whose design is null, have no children and give null rather
			// than an empty sequence.
			if (design is com.renvonix.design.server.DesignPart || design == null)
			{
				result2 = null;
			}
			else
			{
				com.fenvovio.jgl.Sequence allInclusions = ((com.renvonix.design.server.DesignAssembly)design).getAllInclusions();
				com.fenvovio.jgl.ForwardIterator forwardIterator = allInclusions.start();
				while (!forwardIterator.atEnd())
				{
					java.util.Enumeration enumeration = inclusionMap.values(forwardIterator.nextElement());
					while (enumeration.hasMoreElements())
					{
						com.renvonix.design.server.AssemblyHelper.InclusionNode inclusionNode = (com.renvonix.design.server.AssemblyHelper.InclusionNode)enumeration.nextElement();
						// With a null parent, every node of a root-assembly inclusion is taken
						// without checking its parent.
						if (parentNode != null)
						{
							if (inclusionNode.getParentNode().Equals(parentNode))
							{
								result.add(inclusionNode);
							}
						}
						else
						{
							result.add(inclusionNode);
						}
					}
				}
				result2 = result;
			}
			return result2;
		}

		public virtual com.renvonix.design.server.AssemblyHelper.InclusionNode getInclusionNode(com.renvonix.design.server.DesignInclusion inputInclusion, com.renvonix.design.server.AssemblyHelper.InclusionNode parentNode)
		{
			// Returns the first node of the inclusion whose parent equals parentNode; with a null
			// parentNode, only a top-level node matches. Returns null when nothing matches.
			java.util.Enumeration enumeration = inclusionMap.values(inputInclusion);
			com.renvonix.design.server.AssemblyHelper.InclusionNode result;
			while (enumeration.hasMoreElements())
			{
				com.renvonix.design.server.AssemblyHelper.InclusionNode inclusionNode = (com.renvonix.design.server.AssemblyHelper.InclusionNode)enumeration.nextElement();
				if (parentNode == null)
				{
					if (inclusionNode.getParentNode() == null)
					{
						result = inclusionNode;
						return result;
					}
				}
				else
				{
					if (parentNode.Equals(inclusionNode.getParentNode()))
					{
						result = inclusionNode;
						return result;
					}
				}
			}
			result = null;
			return result;
		}

		public virtual com.renvonix.design.server.AssemblyHelper.InclusionNode getInclusionNode(com.renvonix.design.IMember topLevelMember)
		{
			com.renvonix.design.server.AssemblyHelper.InclusionNode result = null;
			// A design member is resolved through member nodes to the deepest occurrence its chain
			// reaches. Anything else is cast to IDesignSubAssemblyMember and resolved by its GUID
			// path.
			if (topLevelMember is com.renvonix.design.IDesignMember)
			{
				com.renvonix.design.server.DesignInclusion designInclusion = (com.renvonix.design.server.DesignInclusion)topLevelMember.getInclusion();
				java.util.Enumeration enumeration = inclusionMap.values(designInclusion);
				if (enumeration.hasMoreElements())
				{
					result = (com.renvonix.design.server.AssemblyHelper.InclusionNode)enumeration.nextElement();
				}
				// Only the first node of the inclusion is checked. It must be top-level, or the
				// result is null.
				if (result == null || result.getParentNode() != null)
				{
					result = null;
				}
				else
				{
					// This needs member nodes, which exist only after a build with
					// createMemberNodes true. Following the lower links reaches the innermost
					// inclusion. Example: a root member, then a member in subassembly S, then a
					// member in part P yields P's inclusion node.
					com.renvonix.design.server.AssemblyHelper.MemberNode memberNode = result.findMemberNode((com.renvonix.design.server.DesignMember)topLevelMember);
					for (com.renvonix.design.server.AssemblyHelper.MemberNode lowerMemberNode = memberNode.getLowerMemberNode(); lowerMemberNode != null; lowerMemberNode = lowerMemberNode.getLowerMemberNode())
					{
						memberNode = lowerMemberNode;
					}
					result = memberNode.getInclusionNode();
				}
			}
			else
			{
				com.renvonix.design.IDesignSubAssemblyMember designSubAssemblyMember = (com.renvonix.design.IDesignSubAssemblyMember)topLevelMember;
				com.fenvovio.jgl.Sequence path = designSubAssemblyMember.getPath();
				// A missing or empty path gives null.
				if (path == null || path.isEmpty())
				{
					result = null;
				}
				else
				{
					com.renvonix.design.server.DesignAssembly designAssembly = (com.renvonix.design.server.DesignAssembly)designSubAssemblyMember.getOwner().getOwnedDesign();
					// Only paths owned by this helper's root assembly are resolved.
					if (designAssembly != this.rootAssembly)
					{
						result = null;
					}
					else
					{
						// Each GUID names an inclusion inside the current assembly, and its node
						// is looked up under the node found in the previous step, starting from
						// the root level. Example: the path [g1, g2] gives the top-level node of
						// g1, then the node of g2 whose parent is that node. popFront consumes the
						// path sequence.
						while (!path.isEmpty())
						{
							com.renvonix.utils.Guid guid = (com.renvonix.utils.Guid)path.popFront();
							com.renvonix.design.server.DesignInclusion inclusion = (com.renvonix.design.server.DesignInclusion)designAssembly.findInclusion(guid);
							result = this.getInclusionNode(inclusion, result);
							designAssembly = (com.renvonix.design.server.DesignAssembly)inclusion.getIncludedDesign();
						}
					}
				}
			}
			return result;
		}

		public virtual java.util.Enumeration getPartsList()
		{
			// Returns the distinct designs in the parts list. The list is empty unless a build ran
			// with createPartsList.
			return this.partsMap.keys();
		}

		public virtual java.util.Enumeration getPartsListWithConfiguration()
		{
			// Produces one (design, configuration) Pair per distinct included configuration among
			// a design's occurrences. Example: a part with occurrences in configurations 3, 3 and
			// 5 yields two pairs, (part, 3) and (part, 5).
			com.fenvovio.jgl.Sequence designConfigurationPairs = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.HashSet hashSet = new com.fenvovio.jgl.HashSet();
			com.fenvovio.jgl.HashMapIterator hashMapIterator = this.partsMap.begin();
			while (!hashMapIterator.atEnd())
			{
				com.renvonix.design.IDesign design = (com.renvonix.design.IDesign)hashMapIterator.key();
				com.fenvovio.jgl.Sequence sequence = (com.fenvovio.jgl.Sequence)hashMapIterator.value();
				// The set is cleared for each design, so the same configuration id can appear
				// again for another design.
				hashSet.clear();
				for (int i = 0; i < sequence.size(); i++)
				{
					com.renvonix.design.server.AssemblyHelper.InclusionNode inclusionNode = (com.renvonix.design.server.AssemblyHelper.InclusionNode)sequence.at(i);
					java.lang.Integer includedConfigurationID = inclusionNode.getIncludedConfigurationID();
					if (hashSet.get(includedConfigurationID) == null)
					{
						com.fenvovio.jgl.Pair pair = new com.fenvovio.jgl.Pair(design, includedConfigurationID);
						designConfigurationPairs.add(pair);
						hashSet.add(includedConfigurationID);
					}
				}
				hashMapIterator.advance();
			}
			return designConfigurationPairs.elements();
		}

		public virtual int getPartOccurrenceCount(com.renvonix.design.IDesign part)
		{
			// Counts every occurrence node of the design across all configurations; a design that
			// is not in the parts list gives 0.
			com.fenvovio.jgl.HashMapIterator hashMapIterator = this.partsMap.find(part);
			int result;
			if (hashMapIterator.atEnd())
			{
				result = 0;
			}
			else
			{
				com.fenvovio.jgl.Sequence sequence = (com.fenvovio.jgl.Sequence)hashMapIterator.value();
				result = sequence.size();
			}
			return result;
		}

		/// <summary>
		/// Counts only the occurrences whose included configuration equals configId. For the
		/// example above, configId 3 gives 2.
		/// </summary>
		public virtual int getPartOccurrenceCountForConfiguration(com.renvonix.design.IDesign design, java.lang.Integer configId)
		{
			int occurrenceCount = 0;
			java.util.Enumeration enumeration = this.partsMap.values(design);
			while (enumeration.hasMoreElements())
			{
				com.fenvovio.jgl.Sequence sequence = (com.fenvovio.jgl.Sequence)enumeration.nextElement();
				java.util.Enumeration enumeration2 = sequence.elements();
				while (enumeration2.hasMoreElements())
				{
					com.renvonix.design.server.AssemblyHelper.InclusionNode inclusionNode = (com.renvonix.design.server.AssemblyHelper.InclusionNode)enumeration2.nextElement();
					java.lang.Integer includedConfigurationID = inclusionNode.getIncludedConfigurationID();
					if (includedConfigurationID.Equals(configId))
					{
						occurrenceCount++;
					}
				}
			}
			return occurrenceCount;
		}

		public virtual com.renvonix.design.IDesignAssembly getRootAssembly()
		{
			return this.rootAssembly;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual void initializeStructure(bool createMemberNodes, bool createPartsList)
		{
			// Uses the configuration stored at construction or by setRootConfigurationID.
			this.initializeStructure(createMemberNodes, createPartsList, this.rootConfigurationID);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual void initializeStructure(bool createMemberNodes, bool createPartsList, java.lang.Integer configurationID)
		{
			// The maps are cleared first, so each call rebuilds from scratch and nodes from
			// earlier builds are dropped from the maps.
			this.inclusionMap.clear();
			this.subassemblyMap.clear();
			this.partsMap.clear();
			this.createMemberNodes = createMemberNodes;
			this.createPartsList = createPartsList;
			com.fenvovio.jgl.ForwardIterator forwardIterator = this.rootMembers.start();
			while (!forwardIterator.atEnd())
			{
				com.renvonix.design.server.DesignMember designMember = (com.renvonix.design.server.DesignMember)forwardIterator.nextElement();
				// Every root member starts at level 0, with no upper member node and no parent
				// occurrence. A node shared by two members' walks is found again in inclusionMap
				// rather than created twice.
				this.buildSubTree(designMember, configurationID, 0, null, null, null);
			}
			if (this.includeEmptySubassemblyNodes)
			{
				// Runs after the member walks, so it adds nodes only for subassembly inclusions
				// that are not yet in inclusionMap.
				this.includeEmptyAssemblyNodes(this.rootAssembly.getAllInclusions(), configurationID, 0, null, null);
			}
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual void makeMembersFlexible()
		{
			this.makeMembersFlexible(this.rootMembers, this.subassemblyMap);
		}

		public virtual void makeMembersFlexible(com.fenvovio.jgl.Sequence memberList, com.fenvovio.jgl.HashMap inputMap)
		{
			// Matings that touch the listed members are unapplied first and reapplied last. Member
			// unlocking and the copied constraints are therefore in place before the matings solve
			// again.
			this.applyConstraints(memberList, false);
			// With a null map, the subassembly occurrences from the last build are used; an empty
			// map copies no constraints.
			com.fenvovio.jgl.HashMap hashMap = (inputMap != null) ? inputMap : this.subassemblyMap;
			com.fenvovio.jgl.ForwardIterator forwardIterator = memberList.start();
			while (!forwardIterator.atEnd())
			{
				com.renvonix.design.server.DesignMember designMember = (com.renvonix.design.server.DesignMember)forwardIterator.nextElement();
				// Only members with no fixed inclusion along their chain are prepared for
				// unlocking.
				if (this.isLockable(designMember))
				{
					designMember.prepareToUnlockMember();
				}
			}
			com.fenvovio.jgl.HashMapIterator hashMapIterator = hashMap.begin();
			while (!hashMapIterator.atEnd())
			{
				// Each included assembly's matings are copied into the root assembly once per
				// occurrence.
				this.copyConstraints((com.renvonix.design.server.DesignAssembly)hashMapIterator.key(), (com.fenvovio.jgl.Sequence)hashMapIterator.value());
				hashMapIterator.advance();
			}
			this.applyConstraints(memberList, true);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual void makeMembersRigid()
		{
			this.makeMembersRigid(this.rootMembers);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual void makeMembersRigid(com.fenvovio.jgl.Sequence memberList)
		{
			// Uses the same bracketing as makeMembersFlexible: unapply the matings, change the
			// members, then reapply.
			this.applyConstraints(memberList, false);
			com.fenvovio.jgl.ForwardIterator forwardIterator = memberList.start();
			while (!forwardIterator.atEnd())
			{
				com.renvonix.design.server.DesignMember designMember = (com.renvonix.design.server.DesignMember)forwardIterator.nextElement();
				com.fenvovio.jgl.Sequence memberConstraints = designMember.getMemberConstraints();
				if (memberConstraints != null)
				{
					com.fenvovio.jgl.ForwardIterator forwardIterator2 = memberConstraints.start();
					while (!forwardIterator2.atEnd())
					{
						com.renvonix.constraint.server.ConstraintXYZ constraintXYZ = (com.renvonix.constraint.server.ConstraintXYZ)forwardIterator2.nextElement();
						// Member constraints with a nonzero status are taken apart: their fixed
						// reference figures are unfixed, and then the constraint is removed.
						if (constraintXYZ.getStatus() != 0)
						{
							com.fenvovio.jgl.Sequence referenceFigures = constraintXYZ.getReferenceFigures();
							com.fenvovio.jgl.ForwardIterator forwardIterator3 = referenceFigures.start();
							while (!forwardIterator3.atEnd())
							{
								com.renvonix.constraint.IReferenceFigureXYZ referenceFigureXYZ = (com.renvonix.constraint.IReferenceFigureXYZ)forwardIterator3.nextElement();
								if (referenceFigureXYZ.isFixed())
								{
									referenceFigureXYZ.unfix();
								}
							}
							constraintXYZ.remove();
						}
					}
				}
				com.fenvovio.jgl.Sequence includedFigures = designMember.getReferenceSet().getIncludedFigures();
				// Locking is prepared only after the member's constraints have been cleared.
				designMember.prepareToLockMember();
			}
			this.applyConstraints(memberList, true);
		}

		public virtual void refreshStructure()
		{
			// The old map is kept aside so that buildSubTree can reuse node objects. A node is
			// reused when its inclusion is still present under the same parent node, which holds
			// level by level because the parents are themselves reused. Reused nodes get their
			// configuration recomputed, while member nodes and the parts list are rebuilt.
			com.fenvovio.jgl.HashMap oldInclusionMap = this.inclusionMap;
			this.inclusionMap = new com.fenvovio.jgl.HashMap(true);
			this.subassemblyMap.clear();
			this.partsMap.clear();
			// Members are read from the root assembly again rather than from rootMembers, so the
			// current member set is used.
			com.fenvovio.jgl.ForwardIterator forwardIterator = this.rootAssembly.getAllMembers(true).start();
			while (!forwardIterator.atEnd())
			{
				com.renvonix.design.server.DesignMember designMember = (com.renvonix.design.server.DesignMember)forwardIterator.nextElement();
				this.buildSubTree(designMember, this.rootConfigurationID, 0, null, null, oldInclusionMap);
			}
			if (this.includeEmptySubassemblyNodes)
			{
				this.includeEmptyAssemblyNodes(this.rootAssembly.getAllInclusions(), this.rootConfigurationID, 0, null, oldInclusionMap);
			}
		}

		public virtual void setRootConfigurationID(java.lang.Integer rootConfigId)
		{
			this.rootConfigurationID = rootConfigId;
		}

		/// <summary>
		/// Unapplies (applyFlag false) or reapplies (applyFlag true) each root-assembly mating that
		/// is not suppressed in rootConfigurationID and whose mate operation involves a listed
		/// member. Null mate operations and non-mate operations are skipped, and a null or empty
		/// list does nothing.
		/// </summary>
		private void applyConstraints(com.fenvovio.jgl.Sequence memberList, bool applyFlag)
		{
			if (memberList == null || memberList.isEmpty())
			{
				return;
			}
			com.fenvovio.jgl.Sequence matings = this.rootAssembly.getMatings();
			com.fenvovio.jgl.ForwardIterator forwardIterator = matings.start();
			while (!forwardIterator.atEnd())
			{
				com.renvonix.design.server.Mating mating = (com.renvonix.design.server.Mating)forwardIterator.nextElement();
				if (!mating.isSuppressed(this.rootConfigurationID))
				{
					com.renvonix.design.ops.DesignAssemblyOperation operationLocal = mating.getOperationLocal();
					if (operationLocal is com.renvonix.design.ops.MateOperation && !(operationLocal is com.renvonix.design.ops.NullMateOperation))
					{
						com.renvonix.design.ops.MateOperation mateOperation = (com.renvonix.design.ops.MateOperation)operationLocal;
						com.renvonix.design.server.Member firstMemberLocal = mateOperation.getFirstMemberLocal();
						com.fenvovio.jgl.Sequence secondMembersLocal = mateOperation.getSecondMembersLocal();
						bool secondMembersListed;
						if (secondMembersLocal != null)
						{
							secondMembersListed = this.matchMembers(memberList, secondMembersLocal);
						}
						else
						{
							secondMembersListed = false;
						}
						// A mating qualifies when its first member, or any one of its second
						// members, is in the list.
						if ((firstMemberLocal != null && memberList.contains(firstMemberLocal)) || (secondMembersLocal != null && secondMembersListed))
						{
							if (applyFlag)
							{
								mating.apply(false);
							}
							else
							{
								mating.unApply();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds the occurrence of member's inclusion under parentNode, then follows the member into
		/// the included assembly one level down and repeats. One call thus covers the whole chain
		/// from a root member down to a part or a leaf assembly.
		/// </summary>
		private void buildSubTree(com.renvonix.design.server.DesignMember member, java.lang.Integer assemblyConfigurationID, int nestLevel, com.renvonix.design.server.AssemblyHelper.MemberNode upper, com.renvonix.design.server.AssemblyHelper.InclusionNode parentNode, com.fenvovio.jgl.HashMap oldInclusionMap)
		{
			com.renvonix.design.server.AssemblyHelper.InclusionNode inclusionNode = null;
			com.renvonix.design.server.DesignInclusion inclusionLocal = member.getInclusionLocal();
			java.lang.Integer includedConfigurationID = null;
			// Suppression is tested in the configuration of the enclosing assembly. When
			// suppressed components are excluded, the walk stops here and nothing below is built.
			bool suppressed = inclusionLocal.isSuppressed(assemblyConfigurationID);
			if (suppressed && !this.includeSuppressedComponents)
			{
				return;
			}
			com.renvonix.design.IDesign design;
			// design stays null when the included design is not available. Such a node is still
			// created, but it is neither listed as a part nor descended into.
			if (!inclusionLocal.isDesignAvailable())
			{
				design = null;
			}
			else
			{
				design = inclusionLocal.getIncludedDesign();
			}
			com.renvonix.design.server.DesignAssembly designAssembly;
			if (!(design is com.renvonix.design.server.DesignAssembly))
			{
				designAssembly = null;
			}
			else
			{
				designAssembly = (com.renvonix.design.server.DesignAssembly)design;
			}
			bool isNewNode = true;
			// A node already built in this pass for the same inclusion and parent is reused,
			// keeping its configuration. With a null parentNode, the first node of the inclusion
			// matches whatever its parent is.
			java.util.Enumeration enumeration = this.inclusionMap.values(inclusionLocal);
			while (enumeration.hasMoreElements())
			{
				com.renvonix.design.server.AssemblyHelper.InclusionNode inclusionNode2 = (com.renvonix.design.server.AssemblyHelper.InclusionNode)enumeration.nextElement();
				if (parentNode == null || inclusionNode2.getParentNode() == parentNode)
				{
					inclusionNode = inclusionNode2;
					includedConfigurationID = inclusionNode.getIncludedConfigurationID();
					isNewNode = false;
					break;
				}
			}
			// Otherwise the node object from the previous build is reused and its configuration
			// recomputed, because the enclosing configuration may have changed.
			if (inclusionNode == null && oldInclusionMap != null)
			{
				enumeration = oldInclusionMap.values(inclusionLocal);
				while (enumeration.hasMoreElements())
				{
					com.renvonix.design.server.AssemblyHelper.InclusionNode inclusionNode2 = (com.renvonix.design.server.AssemblyHelper.InclusionNode)enumeration.nextElement();
					if (parentNode == null || inclusionNode2.getParentNode() == parentNode)
					{
						inclusionNode = inclusionNode2;
						includedConfigurationID = inclusionLocal.getDesignConfigurationId(assemblyConfigurationID);
						inclusionNode.setIncludedConfigurationID(includedConfigurationID);
						break;
					}
				}
			}
			// No node was found, so one is created, resolving the included configuration from the
			// enclosing assembly's configuration.
			if (inclusionNode == null)
			{
				inclusionNode = new com.renvonix.design.server.AssemblyHelper.InclusionNode(inclusionLocal, nestLevel, parentNode);
				includedConfigurationID = inclusionLocal.getDesignConfigurationId(assemblyConfigurationID);
				inclusionNode.setIncludedConfigurationID(includedConfigurationID);
			}
			inclusionNode.setSupressed(suppressed);
			// isNewNode stays true for nodes taken from oldInclusionMap, because they are not yet
			// in the new inclusionMap. Only nodes already present in this pass skip registration,
			// which keeps subassemblyMap and partsMap free of repeated entries for one occurrence.
			if (isNewNode)
			{
				this.inclusionMap.add(inclusionLocal, inclusionNode);
				if (designAssembly != null)
				{
					com.fenvovio.jgl.HashMapIterator hashMapIterator = this.subassemblyMap.find(designAssembly);
					if (hashMapIterator.atEnd())
					{
						com.fenvovio.jgl.Sequence nodes = new com.fenvovio.jgl.Array();
						nodes.add(inclusionNode);
						this.subassemblyMap.add(designAssembly, nodes);
					}
					else
					{
						com.fenvovio.jgl.Sequence sequence = (com.fenvovio.jgl.Sequence)hashMapIterator.value();
						sequence.add(inclusionNode);
					}
				}
				if (design != null && this.createPartsList)
				{
					bool listAsPart = false;
					// An assembly whose owner has the property "show as part in BOM" equal to
					// Boolean TRUE is listed like a part. A part design is listed whenever it is
					// available and the parts list is on.
					if (designAssembly != null && java.lang.Boolean.TRUE.Equals(designAssembly.getOwner().getProperty("show as part in BOM")))
					{
						listAsPart = true;
					}
					else
					{
						if (design is com.renvonix.design.IDesignPart)
						{
							listAsPart = true;
						}
					}
					if (listAsPart)
					{
						com.fenvovio.jgl.HashMapIterator hashMapIterator2 = this.partsMap.find(design);
						if (hashMapIterator2.atEnd())
						{
							com.fenvovio.jgl.Sequence nodes = new com.fenvovio.jgl.Array();
							nodes.add(inclusionNode);
							this.partsMap.add(design, nodes);
						}
						else
						{
							com.fenvovio.jgl.Sequence sequence2 = (com.fenvovio.jgl.Sequence)hashMapIterator2.value();
							sequence2.add(inclusionNode);
						}
					}
				}
			}
			com.renvonix.design.server.AssemblyHelper.MemberNode upper2;
			if (!this.createMemberNodes)
			{
				upper2 = null;
			}
			else
			{
				// A member node is created on every visit, even when the inclusion node was
				// reused, and chained below upper. upper2 is null when member nodes are off, so no
				// chains are built.
				upper2 = new com.renvonix.design.server.AssemblyHelper.MemberNode(member, inclusionNode, upper);
			}
			// The walk descends only into assemblies that are not listed as parts. When
			// createPartsList is false, partsMap is empty, so every assembly is descended into.
			if (designAssembly != null && this.partsMap.get(designAssembly) == null)
			{
				// The member's sub-member GUID identifies the matching member inside the
				// subassembly, looked up with the recursive flag set. The walk ends if no member
				// is found.
				com.renvonix.utils.Guid subMemberGuid = member.getSubMemberGuid();
				com.renvonix.design.server.DesignMember designMember = (com.renvonix.design.server.DesignMember)designAssembly.getMemberByGuid(subMemberGuid, true);
				if (designMember != null)
				{
					// The child is evaluated in the configuration resolved for this occurrence,
					// one level deeper, with this node as its parent.
					this.buildSubTree(designMember, includedConfigurationID, nestLevel + 1, upper2, inclusionNode, oldInclusionMap);
				}
			}
		}

		/// <summary>
		/// Walks inclusions recursively and adds nodes only for inclusions of available assemblies,
		/// so subassemblies that no member walk reached still appear in the tree. Part inclusions
		/// and unavailable designs are skipped, and node lookup and reuse follow the same rules as
		/// buildSubTree.
		/// </summary>
		private void includeEmptyAssemblyNodes(com.fenvovio.jgl.Sequence inclusions, java.lang.Integer assemblyConfigurationID, int nestLevel, com.renvonix.design.server.AssemblyHelper.InclusionNode parentNode, com.fenvovio.jgl.HashMap oldInclusionMap)
		{
			com.fenvovio.jgl.ForwardIterator forwardIterator = inclusions.start();
			while (forwardIterator.hasMoreElements())
			{
				com.renvonix.design.server.AssemblyHelper.InclusionNode inclusionNode = null;
				com.renvonix.design.server.DesignInclusion inclusion = (com.renvonix.design.server.DesignInclusion)forwardIterator.nextElement();
				com.renvonix.design.IDesign design;
				if (!inclusion.isDesignAvailable())
				{
					design = null;
				}
				else
				{
					design = inclusion.getIncludedDesign();
				}
				com.renvonix.design.server.DesignAssembly designAssembly;
				if (!(design is com.renvonix.design.server.DesignAssembly))
				{
					designAssembly = null;
				}
				else
				{
					designAssembly = (com.renvonix.design.server.DesignAssembly)design;
				}
				// True only when designAssembly is non-null, that is, when the inclusion holds an
				// available assembly.
				if (designAssembly is com.renvonix.design.server.DesignAssembly)
				{
					java.lang.Integer includedConfigurationID = null;
					bool suppressed = inclusion.isSuppressed(assemblyConfigurationID);
					// A suppressed inclusion is skipped, and the remaining inclusions at this level
					// are still visited.
					if (suppressed && !this.includeSuppressedComponents)
					{
						continue;
					}
					bool isNewNode = true;
					java.util.Enumeration enumeration = this.inclusionMap.values(inclusion);
					while (enumeration.hasMoreElements())
					{
						com.renvonix.design.server.AssemblyHelper.InclusionNode inclusionNode2 = (com.renvonix.design.server.AssemblyHelper.InclusionNode)enumeration.nextElement();
						if (parentNode == null || inclusionNode2.getParentNode() == parentNode)
						{
							inclusionNode = inclusionNode2;
							includedConfigurationID = inclusionNode.getIncludedConfigurationID();
							isNewNode = false;
							break;
						}
					}
					if (inclusionNode == null && oldInclusionMap != null)
					{
						enumeration = oldInclusionMap.values(inclusion);
						while (enumeration.hasMoreElements())
						{
							com.renvonix.design.server.AssemblyHelper.InclusionNode inclusionNode2 = (com.renvonix.design.server.AssemblyHelper.InclusionNode)enumeration.nextElement();
							if (parentNode == null || inclusionNode2.getParentNode() == parentNode)
							{
								inclusionNode = inclusionNode2;
								includedConfigurationID = inclusion.getDesignConfigurationId(assemblyConfigurationID);
								inclusionNode.setIncludedConfigurationID(includedConfigurationID);
								break;
							}
						}
					}
					if (inclusionNode == null)
					{
						inclusionNode = new com.renvonix.design.server.AssemblyHelper.InclusionNode(inclusion, nestLevel, parentNode);
						includedConfigurationID = inclusion.getDesignConfigurationId(assemblyConfigurationID);
						inclusionNode.setIncludedConfigurationID(includedConfigurationID);
					}
					inclusionNode.setSupressed(suppressed);
					if (isNewNode)
					{
						this.inclusionMap.add(inclusion, inclusionNode);
						if (designAssembly != null)
						{
							com.fenvovio.jgl.HashMapIterator hashMapIterator = this.subassemblyMap.find(designAssembly);
							if (hashMapIterator.atEnd())
							{
								com.fenvovio.jgl.Sequence nodes = new com.fenvovio.jgl.Array();
								nodes.add(inclusionNode);
								this.subassemblyMap.add(designAssembly, nodes);
							}
							else
							{
								com.fenvovio.jgl.Sequence sequence = (com.fenvovio.jgl.Sequence)hashMapIterator.value();
								sequence.add(inclusionNode);
							}
						}
						// Here only assemblies marked "show as part in BOM" reach the parts list.
						if (design != null && this.createPartsList && designAssembly != null && java.lang.Boolean.TRUE.Equals(designAssembly.getOwner().getProperty("show as part in BOM")))
						{
							com.fenvovio.jgl.HashMapIterator hashMapIterator2 = this.partsMap.find(design);
							if (hashMapIterator2.atEnd())
							{
								com.fenvovio.jgl.Sequence nodes = new com.fenvovio.jgl.Array();
								nodes.add(inclusionNode);
								this.partsMap.add(design, nodes);
							}
							else
							{
								com.fenvovio.jgl.Sequence sequence = (com.fenvovio.jgl.Sequence)hashMapIterator2.value();
								sequence.add(inclusionNode);
							}
						}
					}
					// Unlike buildSubTree, this recurses into every subassembly, including those
					// listed as parts, passing the configuration resolved for this occurrence.
					com.fenvovio.jgl.Sequence allInclusions = designAssembly.getAllInclusions();
					if (!allInclusions.isEmpty())
					{
						this.includeEmptyAssemblyNodes(allInclusions, includedConfigurationID, nestLevel + 1, inclusionNode, oldInclusionMap);
					}
				}
			}
		}

		/// <summary>
		/// Copies the matings of a subassembly into the root assembly's constraint context once for
		/// each occurrence, with the subassembly's parameters switched to that occurrence's
		/// configuration during the copy. The active configuration is restored after each
		/// occurrence. At the end, the matings that are not suppressed in the active configuration
		/// are reapplied.
		/// </summary>
		private void copyConstraints(com.renvonix.design.server.DesignAssembly assembly, com.fenvovio.jgl.Sequence inclusionNodes)
		{
			java.lang.Integer id = assembly.getActiveConfiguration().getId();
			com.fenvovio.jgl.Sequence matings = assembly.getMatings();
			com.fenvovio.jgl.ForwardIterator forwardIterator = inclusionNodes.start();
			while (!forwardIterator.atEnd())
			{
				com.renvonix.design.server.AssemblyHelper.InclusionNode inclusionNode = (com.renvonix.design.server.AssemblyHelper.InclusionNode)forwardIterator.nextElement();
				java.lang.Integer includedConfigurationID = inclusionNode.getIncludedConfigurationID();
				// unitScale is the product of the unit-transform scaling of every inclusion from
				// this occurrence up to the top. Example: an inclusion with scaling 0.001 under a
				// parent with scaling 10 gives 0.01. When there are no matings it stays 1.0 and is
				// not used.
				double unitScale = 1.0;
				if (!matings.isEmpty())
				{
					for (com.renvonix.design.server.AssemblyHelper.InclusionNode inclusionNode2 = inclusionNode; inclusionNode2 != null; inclusionNode2 = inclusionNode2.getParentNode())
					{
						com.renvonix.geometry.TransformXYZ unitTransform = inclusionNode2.getInclusion().getUnitTransform();
						unitScale *= unitTransform.scalingComponent();
					}
				}
				// All matings are unapplied before the configuration switch and are then reapplied
				// one by one in that configuration.
				com.fenvovio.jgl.ForwardIterator forwardIterator2 = matings.start();
				while (!forwardIterator2.atEnd())
				{
					com.renvonix.design.server.Mating mating = (com.renvonix.design.server.Mating)forwardIterator2.nextElement();
					mating.unApply();
				}
				com.fenvovio.jgl.Sequence sequence = null;
				try
				{
					// The returned sequence is handed back, together with the active id, by the
					// finally block to restore the earlier parameters. If this call throws, the
					// sequence stays null.
					sequence = assembly.getConfigurationContext().activateParametersForConfiguration(includedConfigurationID, null);
					forwardIterator2 = matings.start();
					while (!forwardIterator2.atEnd())
					{
						com.renvonix.design.server.Mating mating = (com.renvonix.design.server.Mating)forwardIterator2.nextElement();
						// Suppression is tested in the occurrence's configuration, not in the
						// active one.
						if (!mating.isSuppressed(includedConfigurationID))
						{
							mating.apply(false);
							com.renvonix.design.ops.DesignAssemblyOperation operationLocal = mating.getOperationLocal();
							com.renvonix.constraint.server.ConstraintXYZ constraintXYZ;
							if (!(operationLocal is com.renvonix.design.ops.MateOperation))
							{
								constraintXYZ = null;
							}
							else
							{
								constraintXYZ = ((com.renvonix.design.ops.MateOperation)operationLocal).getConstraint();
							}
							// Only pair constraints are copied; other mating constraints are
							// applied but not copied.
							if (constraintXYZ is com.renvonix.constraint.server.ConstraintPairXYZ)
							{
								com.renvonix.design.ops.MateOperation mateOperation = (com.renvonix.design.ops.MateOperation)operationLocal;
								com.renvonix.design.ops.OperationTargetProxy firstMateTarget = mateOperation.getFirstMateTarget();
								com.renvonix.design.ops.OperationTargetProxy secondMateTarget = mateOperation.getSecondMateTarget();
								com.renvonix.constraint.server.ConstraintPairXYZ constraintPairXYZ = (com.renvonix.constraint.server.ConstraintPairXYZ)constraintXYZ;
								bool preferTargetAxis = false;
								if (mateOperation is com.renvonix.design.ops.DesignMateOperation)
								{
									preferTargetAxis = ((com.renvonix.design.ops.DesignMateOperation)mateOperation).getPreferTargetAxis();
								}
								// The copy lives in the root assembly's constraint context, scaled
								// by unitScale. Its two ends are then bound to new reference figures
								// built from the occurrence's own mate targets.
								com.renvonix.constraint.server.ConstraintPairXYZ constraintPairXYZ2 = (com.renvonix.constraint.server.ConstraintPairXYZ)this.rootAssembly.getConstraintContext().copyConstraint(constraintPairXYZ, unitScale);
								com.renvonix.constraint.IReferenceFigureXYZ referenceFigureXYZ = null;
								com.renvonix.constraint.IReferenceFigureXYZ referenceFigureXYZ2 = null;
								// Each end of the mate gets its own reference figure, built inside
								// this occurrence.
								for (int i = 0; i < 2; i++)
								{
									if (i == 0)
									{
										referenceFigureXYZ = this.copyConstraintGeometry(firstMateTarget, inclusionNode, constraintPairXYZ2, preferTargetAxis);
									}
									else
									{
										referenceFigureXYZ2 = this.copyConstraintGeometry(secondMateTarget, inclusionNode, constraintPairXYZ2, preferTargetAxis);
									}
								}
								// If either end has no figure, the copy is left unconstrained.
								// Otherwise the halfspaces, orientation and alignment are copied
								// from the source before constrain binds both figures.
								if (referenceFigureXYZ != null && referenceFigureXYZ2 != null)
								{
									constraintPairXYZ2.setFirstHalfspace(constraintPairXYZ.getFirstHalfspace());
									constraintPairXYZ2.setSecondHalfspace(constraintPairXYZ.getSecondHalfspace());
									constraintPairXYZ2.setOrientation(constraintPairXYZ.getOrientation());
									if (constraintPairXYZ.isUnspecified())
									{
										constraintPairXYZ2.setUnspecified();
									}
									else
									{
										constraintPairXYZ2.setAlignment(constraintPairXYZ.isAligned());
									}
									constraintPairXYZ2.constrain(referenceFigureXYZ, referenceFigureXYZ2);
								}
							}
						}
					}
				}
				catch (System.Exception ex)
				{
					com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				}
				finally
				{
					// Runs on success and on failure, so the subassembly is back in its active
					// configuration before the next occurrence.
					assembly.getConfigurationContext().activateParametersForConfiguration(id, sequence);
				}
			}
			// Leaves the subassembly's matings applied in its active configuration.
			com.fenvovio.jgl.ForwardIterator forwardIterator3 = matings.start();
			while (!forwardIterator3.atEnd())
			{
				com.renvonix.design.server.Mating mating = (com.renvonix.design.server.Mating)forwardIterator3.nextElement();
				if (!mating.isSuppressed(id))
				{
					mating.apply(false);
				}
			}
		}

		/// <summary>
		/// Builds a reference figure in the root assembly for one end of a copied mate inside the
		/// subassembly occurrence parentNode, and registers the figure with what should move it. An
		/// end on a member goes to the root-level member at the top of that member's chain. An end
		/// not on a member goes to the top-level inclusion above the occurrence. Returns null when
		/// no figure is built.
		/// </summary>
		private com.renvonix.constraint.IReferenceFigureXYZ copyConstraintGeometry(com.renvonix.design.ops.OperationTargetProxy proxy, com.renvonix.design.server.AssemblyHelper.InclusionNode parentNode, com.renvonix.constraint.server.ConstraintXYZ constraint, bool preferTargetAxis)
		{
			com.renvonix.constraint.IReferenceFigureXYZ referenceFigureXYZ = null;
			com.renvonix.design.server.DesignMember memberLocal = proxy.getMemberLocal();
			if (memberLocal != null)
			{
				com.renvonix.design.server.AssemblyHelper.InclusionNode inclusionNode = null;
				// Finds the node of the member's inclusion directly below this occurrence by
				// stepping the iterator on from the first entry for that inclusion.
				com.fenvovio.jgl.HashMapIterator hashMapIterator = this.inclusionMap.find(memberLocal.getInclusionLocal());
				while (!hashMapIterator.atEnd())
				{
					com.renvonix.design.server.AssemblyHelper.InclusionNode inclusionNode2 = (com.renvonix.design.server.AssemblyHelper.InclusionNode)hashMapIterator.value();
					if (inclusionNode2.getParentNode() == parentNode)
					{
						inclusionNode = inclusionNode2;
						break;
					}
					hashMapIterator.advance();
				}
				// The member node lookup depends on member nodes having been built.
				com.renvonix.design.server.AssemblyHelper.MemberNode memberNode = inclusionNode.findMemberNode(memberLocal);
				if (memberNode != null)
				{
					// The figure is placed with the transform of the root-level member, which is
					// the member the root assembly moves.
					com.renvonix.design.server.AssemblyHelper.MemberNode rootMemberNode = memberNode.getRootMemberNode();
					com.renvonix.design.server.DesignMember member = rootMemberNode.getMember();
					try
					{
						// The target is resolved in the occurrence's included configuration.
						object target = proxy.findConstraintTarget(null, parentNode.getIncludedConfigurationID(), false);
						java.lang.Integer memberConfigurationID = proxy.getMemberConfigurationID(parentNode.getIncludedConfigurationID());
						referenceFigureXYZ = this.rootAssembly.newReferenceFigureForTarget(member.getTransform(), target, preferTargetAxis, memberConfigurationID);
					}
					catch (System.Exception ex)
					{
						com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
					}
					if (referenceFigureXYZ != null)
					{
						com.renvonix.constraint.IReferenceSetXYZ referenceSet = member.getReferenceSet();
						referenceSet.include(referenceFigureXYZ);
						// The copied constraint is also recorded on the member, which is where
						// makeMembersRigid later finds and removes it.
						member.addMemberConstraint(constraint);
					}
				}
			}
			else
			{
				try
				{
					object target = proxy.findConstraintTarget(null, parentNode.getIncludedConfigurationID(), false);
					java.lang.Integer memberConfigurationID = proxy.getMemberConfigurationID(parentNode.getIncludedConfigurationID());
					// With no member, the occurrence's accumulated transform from getRootTransform
					// places the figure.
					referenceFigureXYZ = this.rootAssembly.newReferenceFigureForTarget(parentNode.getRootTransform(), target, preferTargetAxis, memberConfigurationID);
				}
				catch (System.Exception ex)
				{
					com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				}
				com.renvonix.design.server.AssemblyHelper.InclusionNode inclusionNode3 = parentNode;
				// Climbs to the top-level occurrence; the figure is included in the reference set
				// of that occurrence's inclusion.
				while (inclusionNode3.getParentNode() != null)
				{
					inclusionNode3 = inclusionNode3.getParentNode();
				}
				if (referenceFigureXYZ != null)
				{
					inclusionNode3.getInclusion().getReferenceSet().include(referenceFigureXYZ);
				}
			}
			return referenceFigureXYZ;
		}

		/// <summary>
		/// Follows rootMember down through nested subassemblies by sub-member GUID and returns
		/// false once an inclusion along the way is fixed. The starting inclusion's own fixed flag
		/// is not tested, and result ^ flip with flip true equals !result. Example: a root member
		/// in inclusion A of assembly S, whose sub-member sits in a fixed inclusion B, gives result
		/// true and returns false. A null member or null inclusion also gives false.
		/// </summary>
		private bool isLockable(com.renvonix.design.server.DesignMember rootMember)
		{
			bool flip = true;
			if (rootMember == null)
			{
				return false;
			}
			com.renvonix.design.server.DesignInclusion designInclusion = rootMember.getInclusionLocal();
			if (designInclusion == null)
			{
				return false;
			}
			com.renvonix.design.server.DesignMember designMember = rootMember;
			bool result = false;
			while (designMember != null && !result)
			{
				com.renvonix.design.server.Design design = (com.renvonix.design.server.Design)designInclusion.getIncludedDesign();
				if (design is com.renvonix.design.server.DesignAssembly)
				{
					// At each level, the direct inclusions of the current assembly are searched
					// for one that holds the sub-member GUID. If none does, designMember stays
					// null and the loop ends.
					com.renvonix.utils.Guid subMemberGuid = designInclusion.getSubMemberGuidFromMember(designMember);
					com.fenvovio.jgl.Sequence inclusions = ((com.renvonix.design.server.DesignAssembly)design).getInclusions();
					designMember = null;
					com.fenvovio.jgl.ForwardIterator forwardIterator = inclusions.start();
					while (!forwardIterator.atEnd())
					{
						com.renvonix.design.server.DesignInclusion designInclusion2 = (com.renvonix.design.server.DesignInclusion)forwardIterator.nextElement();
						designMember = (com.renvonix.design.server.DesignMember)designInclusion2.getMemberByGuid(subMemberGuid);
						if (designMember != null)
						{
							designInclusion = designInclusion2;
							if (designInclusion2.isFixed())
							{
								result = true;
							}
							break;
						}
					}
				}
				else
				{
					// A design that is not an assembly ends the descent.
					break;
				}
			}
			return result ^ flip;
		}

		/// <summary>
		/// Returns true when any element of minorList is contained in majorList, and false for a
		/// null or empty minorList.
		/// </summary>
		private bool matchMembers(com.fenvovio.jgl.Sequence majorList, com.fenvovio.jgl.Sequence minorList)
		{
			bool result;
			if (minorList == null)
			{
				result = false;
			}
			else
			{
				com.fenvovio.jgl.ForwardIterator forwardIterator = minorList.start();
				while (!forwardIterator.atEnd())
				{
					object member = forwardIterator.nextElement();
					if (majorList.contains(member))
					{
						result = true;
						return result;
					}
				}
				result = false;
			}
			return result;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			// Calls the J# runtime clone helper before the CLR shallow copy, so the copy shares
			// the maps and the member list with the original.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
