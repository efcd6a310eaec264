/*
 * Computes an exploded view of a design assembly by moving constrained members away from the
 * members they mate with. autoExplode walks the assembly tree breadth-first from the root and
 * caches each level's constraint pairs in constraintPairMap. It then explodes that level's part
 * children depth-first through explodeProcessPartNode, and afterwards handles the level's
 * remaining pairs through explodePairConstraints. Each move direction comes from the pivot's
 * reference geometry (plane normal, cylinder axis or axis direction), and its length from the
 * movable member's extents. Every successful move freezes both members in the exploded view and
 * records the movable member in the list that autoExplode returns.
 */
using System ;
using com.renvonix.design.ops;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.security;
using com.renvonix.utils;
using com.ms.util;
using com.renvonix.executive;
using com.renvonix.design;
using com.renvonix.geometry;
using com.renvonix.net;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.server
{
	/// <summary>
	/// Moved members accumulate in explodedMemberList, and pairs stay cached in constraintPairMap,
	/// across every autoExplode call on the same instance.
	/// </summary>
	public class AssemblyExplosionHelper
	{
		// Renvonix Design Constants
		//
		public const int A_DCM3_DISTANCE           = 0; 
		public const int A_DCM3_ANGLE              = 1;
		public const int A_DCM3_CONCENTRIC         = 2;
		public const int A_DCM3_PARALLEL           = 4; 
		public const int A_DCM3_PERPENDICULAR      = 5; 
		public const int A_DCM3_COINCIDENT         = 6;
		public const int A_DCM3_TANGENT            = 7;

		public const int A_DCM3_POINT        =  0;
		public const int A_DCM3_AXIS         =  1;
		public const int A_DCM3_PLANE        =  3;

		/// <summary>
		/// Orientation codes compared with ConstraintPairXYZ.getOrientation(): ALIGN is tested in
		/// isAlign and ANTI_ALIGN in isMate.
		/// </summary>
		public const int SURFACE_ORIENTATION_NOT_SPECIFIED     = 0;
		public const int SURFACE_ORIENTATION_ALIGN             = 1;
		public const int SURFACE_ORIENTATION_ANTI_ALIGN        = 2;

		public const int A_DCM3_HALF_SPACE_POSITIVE = 1;
		public const int A_DCM3_HALF_SPACE_NEGATIVE = 2;

		/// <summary>
		/// Multiplies the extent length chosen in getExplodeDistance, so a part 4 units long on the
		/// chosen axis is moved 6 units.
		/// </summary>
		private static double EXPLODE_FACTOR = 1.5;
		private int primaryMemberIndex = 0;	//the index of the member that is stationary while the
											//other member will move away in a specified directions

		private DesignAssembly			rootAssembly = null;
		/// <summary>
		/// Exploded view that holds one info holder per member, with its movable flag, trail
		/// definition and moves; explodeProcessMoveMember writes the results into it.
		/// </summary>
		private AssemblyExplodedView	assemblyExplodedView = null;
		private Sequence				explodedMemberList = new Array();
		public AssemblyHelper			assemblyHelper = null;
		/// <summary>
		/// Maps each DesignAssembly to its sequence of PairConstraints. autoExplode fills an entry
		/// before it explodes that level's parts, and explodeProcessPartNode depends on that entry
		/// being present.
		/// </summary>
		private HashMap					constraintPairMap = new HashMap();

		/// <summary>
		/// Builds the AssemblyHelper over the root assembly. An exception from initializeStructure
		/// is caught and dropped, so construction does not fail because of it.
		/// </summary>
		public AssemblyExplosionHelper(DesignAssembly rootAssembly, AssemblyExplodedView inputExplodedView)
		{
			this.rootAssembly		= rootAssembly;
			this.assemblyExplodedView = inputExplodedView;

			assemblyHelper = new AssemblyHelper( rootAssembly);
			try
			{
				assemblyHelper.initializeStructure( true, false );
			}
			catch( Exception )
			{
			}
		}

		/// <summary>
		/// The root is queued as the assembly itself, and subassemblies are queued as inclusion
		/// nodes at the back, so levels are processed in breadth-first order. For the root entry
		/// inclusionNode stays null, and that null is what getChildren and explodePairConstraints
		/// receive as the parent node. Returns a shallow copy of the accumulated moved members.
		/// </summary>
		public virtual Sequence autoExplode()
		{
			Deque			asmNodes = new Deque();
			asmNodes.pushBack(rootAssembly);
			while(asmNodes.size()>0)
			{
				object		asmNode = asmNodes.popFront() ;
				DesignAssembly asmLevel = null;
				AssemblyHelper.InclusionNode inclusionNode = null;
				Sequence		pairConstraints = new Array() ;

				if( asmNode is IDesignAssembly )
				{
					// Narrows the remote reference through the Orb singleton to the local
					// DesignAssembly used as the cache key.
					asmLevel	= (DesignAssembly)Orb.getSingleton().narrow((IRemote)asmNode);
				}
				else if( asmNode is AssemblyHelper.InclusionNode )
				{
					inclusionNode = (AssemblyHelper.InclusionNode)asmNode;
					asmLevel	= (DesignAssembly )Orb.getSingleton().narrow(
                        inclusionNode.getInclusion().getIncludedDesign()) ;
				}
				
				// Pairs are computed only the first time an assembly is met. An assembly included
				// several times reuses the same PairConstraints objects, whose pivot index is
				// overwritten each time they are used.
				if( constraintPairMap.get( asmLevel ) == null )
				{
					pairConstraints = this.findPairConstraints(asmLevel);
					constraintPairMap.add( asmLevel, pairConstraints );
				}

				//Get the children and put them in one of two buckets
				Sequence partChildren = new Array();
				// Sorts the children into two buckets: parts are collected for explosion now, and
				// subassemblies are queued for a later level.
				Sequence children = assemblyHelper.getChildren(inclusionNode);
				ForwardIterator children_sp = children.start();
				while (!children_sp.atEnd())
				{
					AssemblyHelper.InclusionNode child = (AssemblyHelper.InclusionNode)children_sp.nextElement();
					DesignInclusion	childInclusion = child.getInclusion();
					IDesign			childPart = childInclusion.getIncludedDesign();
					if (childPart == null)
					{
						// nextElement has already advanced the iterator, so skipping a child whose
						// included design is null does not stall the loop.
						continue;
					}


					if (childPart is IDesignPart)
					{
						partChildren.add(child);
					}
					else if (childPart is IDesignAssembly)
					{
						asmNodes.pushBack(child);
					}
				}

				//Explode the partChildren
				if (partChildren.size() > 0)
				{
					// Parts are exploded before the level's pair constraints, so the pair pass
					// sees members that are already frozen and leaves them alone.
					this.explodeProcessPartNodes(partChildren, assemblyExplodedView);
				}

				// For each assembly, let's deal with it's constraints
				pairConstraints = (Sequence)constraintPairMap.get( asmLevel );
				if( pairConstraints != null && pairConstraints.size() > 0 )
				{
					this.explodePairConstraints( inclusionNode, assemblyExplodedView, pairConstraints );
				}
			}

			return this.getExplodedMemberList();
		}

		/// <summary>
		/// Returns 0 for a null member or null extents. Otherwise the extents are placed by the
		/// member's transform, and the extent length is taken along the axis where the direction
		/// has its largest component. A tie with y picks y, then z is tried, and x is used only
		/// when it is strictly largest. Example: direction (0.2, 0.9, 0.1) with extents dx=4, dy=2,
		/// dz=6 picks dy=2 and returns 3. Direction (1, 0, 1) fails the y test, passes the z test
		/// and returns 1.5·dz.
		/// </summary>
		public virtual double getExplodeDistance(DesignMember inputMember, VectorXYZ candidateVector )
		{
			double	new_Link_Dist ;
			if(inputMember==null)
				new_Link_Dist = 0;
			else
			{
				ExtentXYZ	ext = inputMember.getPart().getExtents();
				if(ext==null)
					new_Link_Dist = 0;
				else
				{
					ext	= inputMember.getTransform().transform(ext);

					// Normalize the candidate vector  
					VectorXYZ	normVect = candidateVector.normalize() ;

					//Calculte the distances in X,Y,Z
					double	xDist = (double)Math.Abs(ext.upper.x - ext.lower.x);
					double	yDist = (double)Math.Abs(ext.upper.y - ext.lower.y);
					double	zDist = (double)Math.Abs(ext.upper.z - ext.lower.z);

					//Figure out which of the distances to use
					new_Link_Dist = xDist;
					double maxNormal = Math.Max(Math.Abs(normVect.x), Math.Abs(normVect.y));
					maxNormal = Math.Max(Math.Abs(maxNormal), Math.Abs(normVect.z));

					// The tolerance absorbs rounding after normalize, so components that are equal
					// compare as a tie.
					if(Math.Abs(maxNormal) - Math.Abs(normVect.y) < 0.000001) 
						new_Link_Dist = yDist;
					else
						if(Math.Abs(maxNormal) - Math.Abs(normVect.z) < 0.000001) 
						new_Link_Dist = zDist;
						
					new_Link_Dist = EXPLODE_FACTOR * new_Link_Dist;
				}
			}
			return new_Link_Dist;
		}

		/// <summary>
		/// Recreates the list if it has been set to null, then appends. Duplicates are not
		/// filtered.
		/// </summary>
		private void addToExplodedMemberList(DesignMember inputMember)
		{
			if( explodedMemberList == null )
			{
				explodedMemberList = new Array();
			}
			explodedMemberList.add( inputMember );
		}

		/// <summary>
		/// @pair the pair of members that need to be checked.
		/// @parent the inclusion node of the parent assembly.  This is a null for
		/// the pair constraints at the root level.
		/// </summary>
		private void explodePairConstraints( AssemblyHelper.InclusionNode parentAsmNode,
			AssemblyExplodedView inputExplodedView,
			Sequence pairConstraints )
		{
			// After sorting, planar pairs come before non-planar ones, and a planar anti-aligned
			// mate comes before other planar pairs.
			Sequence sortedPairConstraints = this.sortPairConstraints( pairConstraints );
			ForwardIterator container = sortedPairConstraints.start() ;

			while(!container.atEnd())
			{
				AssemblyExplosionHelper.PairConstraints pair = (AssemblyExplosionHelper.PairConstraints)container.nextElement() ;
				DesignMember dmA = pair.getDesignMember(0) ;
				DesignMember dmB= pair.getDesignMember(1) ;
				if(  dmA == null && dmB == null )
					continue ;

				DesignInclusion				inclusionA = dmA.getInclusionLocal() ;
				DesignInclusion				inclusionB = dmB.getInclusionLocal() ;

				// Each mating member is replaced by the member of its root member node, so
				// movability and moves are read from and written to that member's info holder.
				AssemblyHelper.InclusionNode	nodeInclusionA = assemblyHelper.getInclusionNode( inclusionA, parentAsmNode ) ;
				AssemblyHelper.InclusionNode	nodeInclusionB = assemblyHelper.getInclusionNode( inclusionB, parentAsmNode ) ;

				AssemblyHelper.MemberNode		nodeA = nodeInclusionA.findMemberNode( dmA ) ;
				AssemblyHelper.MemberNode		nodeB = nodeInclusionB.findMemberNode( dmB ) ;
				
				nodeA = nodeA.getRootMemberNode() ;
				nodeB = nodeB.getRootMemberNode() ;
				dmA=nodeA.getMember() ;
				dmB=  nodeB.getMember() ;

				DesignMemberExplodedViewInfoHolder dmInfoA = inputExplodedView.getMemberInfoHolder(dmA) ;
				DesignMemberExplodedViewInfoHolder dmInfoB = inputExplodedView.getMemberInfoHolder(dmB) ;

				// If A is movable, B becomes the pivot and A moves; otherwise, if B is movable, A
				// becomes the pivot. When neither is movable the index keeps whatever value the
				// shared pair last held, but the check below then skips the move.
				if( dmA==null )
					pair.setPivotMemberIndex(1) ;
				else
				{
					if( dmB==null )
						pair.setPivotMemberIndex(0) ;
					else
					{
						if( dmInfoA.isMovable())
							pair.setPivotMemberIndex(1) ;
						else
						{
							if( dmInfoB.isMovable())
								pair.setPivotMemberIndex(0) ;
						}
					}
				}

				if( dmInfoA.isMovable() || dmInfoB.isMovable() )
				{
					this.explodeProcessMoveMember( parentAsmNode, pair ) ;
				}
			}
		}

		/// <summary>
		/// Returns true only when the movable member was actually moved. A member that already has
		/// a trail, or is no longer movable, is left untouched.
		/// </summary>
		private bool explodeProcessMoveMember(AssemblyHelper.InclusionNode parentAssemblyNode, AssemblyExplosionHelper.PairConstraints pair)
		{
			DesignMember	pivotMember = pair.getPivotMember();
			DesignMember	movableMember = pair.getMovableMember();

			DesignInclusion	pivotDesignInclusion = pivotMember.getInclusionLocal();
			DesignInclusion	movableDesignInclusion = movableMember.getInclusionLocal();

			AssemblyHelper.InclusionNode  pivotInclusionNode = assemblyHelper.getInclusionNode(pivotDesignInclusion, parentAssemblyNode);
			AssemblyHelper.InclusionNode  movableInclusionNode = assemblyHelper.getInclusionNode(movableDesignInclusion, parentAssemblyNode);
			AssemblyHelper.MemberNode     movableMemberNode = (movableInclusionNode != null)?movableInclusionNode.findMemberNode(movableMember):null;
			AssemblyHelper.MemberNode     pivotMemberNode = (pivotInclusionNode != null)?pivotInclusionNode.findMemberNode(pivotMember):null;
			
			// Either member cannot be located under the parent node, so no move is attempted.
			if (movableMemberNode == null || pivotMemberNode == null)
			{
				return false;
			}

			if (movableMemberNode != null)
			{
				movableMember = movableMemberNode.getRootMemberNode().getMember();
			}
			if (pivotMemberNode != null)
			{
				pivotMember = pivotMemberNode.getRootMemberNode().getMember();
			}

			DesignMemberExplodedViewInfoHolder movableHolder = assemblyExplodedView.getMemberInfoHolder(movableMember);
			DesignMemberExplodedViewInfoHolder pivotHolder = assemblyExplodedView.getMemberInfoHolder(pivotMember);
			if (movableHolder.getTrailDefinitionLocal() == null && movableHolder.isMovable())
			{
				// The movable member inherits a copy of the pivot's trail with every segment
				// hidden, so it starts from wherever the pivot was moved to, without drawing that
				// path again.
				if (pivotHolder.getTrailDefinitionLocal() != null)
				{
					TrailDefinition value = new TrailDefinition(pivotHolder.getTrailDefinitionLocal());
					for (int i = 0; i < value.getNumberOfSegments(); i++)
					{
						value.getSegment(i).setVisible(false);
					}
					movableHolder.setTrailDefinition(value);
				}
				VectorXYZ	prefDir = pair.findMoveDirection(assemblyHelper, pivotMember, movableMember,
					parentAssemblyNode, assemblyExplodedView);
				if (!prefDir.isNullVector())
				{
					// Example: a direction of (0,0,2) for a part whose placed extents span 4 along
					// z becomes (0,0,1) scaled by 6, which is (0,0,6).
					prefDir = prefDir.normalize().scale( this.getExplodeDistance(movableMember, prefDir) );
					// Freezing both members means each member moves at most once, and a pivot
					// cannot later be pulled away from what it anchored.
					pivotHolder.setMovable(false);
					movableHolder.setMovable(false);
					movableHolder.addMove(prefDir, null);
					this.addToExplodedMemberList(movableMember);

					return true;
				}
				// No usable direction was found, so the inherited trail copy is discarded and the
				// member stays unmoved.
				movableHolder.setTrailDefinition( null );
			}
			return false;
		}

		/// <summary>
		/// Explodes, depth-first, the partners of one part. The part's first member is made the
		/// pivot of every cached pair it belongs to, and each partner that moves and is itself a
		/// part is then processed the same way. Each recursion follows a successful move, and every
		/// successful move freezes its member, so the recursion ends once no movable partners
		/// remain.
		/// </summary>
		private void explodeProcessPartNode(AssemblyHelper.InclusionNode inputNode, AssemblyExplodedView inputExplodedView)
		{
			//1 Get the assembly that is the parent of this node
			//2 Get the part that is in this node.
			//3 Filter the constraints that are related to the part in this node.
			//4 Process the constraints such that it explodes the moveable members and then recurses into them
			AssemblyHelper.InclusionNode	parentNode = inputNode.getParentNode();
			DesignInclusion inclusion = inputNode.getInclusion();
			DesignAssembly parentAssembly = inclusion.getAssemblyLocal();
			// Only the inclusion's first member is matched against the pairs.
			DesignMember   currentMember = (DesignMember)inclusion.getMembers().at(0);

			// Filter the constraints related to this part.
			Sequence	assemblyPairConstraints = (Sequence)constraintPairMap.get( parentAssembly );
			Sequence	partPairConstraints = new SList();
			ForwardIterator	iter = assemblyPairConstraints.start();
			while(!iter.atEnd())
			{
				PairConstraints		pair = (PairConstraints)iter.nextElement() ;
				DesignMember		memberA = pair.getDesignMember(0) ;
				DesignMember		memberB = pair.getDesignMember(1) ;

				// Setting the pivot index here makes the current part stationary and its partner
				// the one that moves.
				if( memberA.Equals(currentMember))
				{
					pair.setPivotMemberIndex(0) ;
					partPairConstraints.add( pair );
				}
				else if( memberB.Equals(currentMember))
				{
					pair.setPivotMemberIndex(1) ;
					partPairConstraints.add( pair );
				}
			}

			//Sort the constraints
			partPairConstraints = this.sortPartNodes( partPairConstraints, inputExplodedView, parentNode );

			ForwardIterator dsd = partPairConstraints.start();
			while(!dsd.atEnd())
			{
				AssemblyExplosionHelper.PairConstraints		pair = (AssemblyExplosionHelper.PairConstraints)dsd.nextElement();
				
				//Explode the member
				bool movableMemberMoved = this.explodeProcessMoveMember( parentNode, pair );
				
				//Check if the movable member is a part
				//	If it is, then process that as a part node
				//	Else, do nothing
				if (movableMemberMoved)
				{
					if (pair.getMovableMember().getInclusionLocal().getIncludedDesign() is IDesignPart)
					{
						AssemblyHelper.InclusionNode movableNode = assemblyHelper.getInclusionNode(pair.getMovableMember().getInclusionLocal(), parentNode);
						this.explodeProcessPartNode(movableNode, inputExplodedView);
					}
				}
			}
			
		}

		/// <summary>
		/// All nodes come from the same getChildren call, so the first node's parent serves for all
		/// of them. Parts whose reference set includes no figures are removed from the caller's
		/// sequence before sorting, and the rest are exploded largest-first, subject to the trail
		/// rule in PartNodeComparison.
		/// </summary>
		private void explodeProcessPartNodes(Sequence partNodes, AssemblyExplodedView inputExplodedView)
		{
			Sequence	filteredNodes= new Array();
			AssemblyHelper.InclusionNode parentNode = ((AssemblyHelper.InclusionNode)partNodes.at(0)).getParentNode();
			
			ForwardIterator iter = partNodes.start();
			while(!iter.atEnd())
			{
				AssemblyHelper.InclusionNode inclusionNode = (AssemblyHelper.InclusionNode)iter.nextElement() ;
				DesignInclusion inclusion = inclusionNode.getInclusion();
				if (inclusion.getReferenceSet().getIncludedFigures().size() <= 0)
				{
					filteredNodes.add(inclusionNode);
				}
			}
			// Removal happens in a second pass so that partNodes is not changed while it is being
			// iterated.
			ForwardIterator iter2 = filteredNodes.start();
			
			while(!iter2.atEnd())
			{
				partNodes.remove( iter2.nextElement() );
			}
		
			partNodes = this.sortPartNodes( partNodes, inputExplodedView, parentNode );

			ForwardIterator sp = partNodes.start();
			while(!sp.atEnd())
			{
				AssemblyHelper.InclusionNode partInclusionNode = (AssemblyHelper.InclusionNode)sp.nextElement() ;
				this.explodeProcessPartNode( partInclusionNode, inputExplodedView );
			}
		}
	
		//
		// This function returns a sequence of exploded members
		// 
		private Sequence getExplodedMemberList()
		{
			// MemberwiseClone makes a shallow copy: a new object of the same type whose reference
			// fields point at the same objects as the list's.
			return( (Sequence)explodedMemberList.MemberwiseClone());
		}

		private void setExplodedMemberList( Sequence newList )
		{
			explodedMemberList = newList;
		}

		/// <summary>
		/// Retrieve constraint pairs and their sub-constraints from an assembly.
		/// </summary>
		private Sequence findPairConstraints( DesignAssembly inputAssembly )
		{
			// This is the mates in the current assembly
			Sequence	mSeq = inputAssembly.getMatingsToDisplay();
			ConstraintContextXYZ	cc = inputAssembly.getConstraintContext();

			Sequence		pairConstraints = new SList();

			ForwardIterator i = mSeq.start();
			while(!i.atEnd())
			{
				Mating currentMate = (Mating)i.get();
				if( !( currentMate is ConstraintMating ))
				{
					// The iterator is advanced explicitly before each continue, because get does
					// not move it.
					i.advance();
					continue;
				}
				
				com.renvonix.design.ops.MateOperation	mateOp =  (com.renvonix.design.ops.MateOperation)currentMate.getOperation();
				ConstraintXYZ	constraint = ( mateOp != null ) ? mateOp.getConstraint() : null;
				Sequence		refFigures = null;
				if( constraint == null)
					refFigures = null;
				else
					refFigures = constraint.getReferenceFigures();

				if( ( mateOp is NullMateOperation ) || refFigures == null )
				{
					i.advance();
					continue;
				}
					
				Sequence		refFigsA = null ;
				IReferenceSetXYZ	refSetA = null ;
				Member firstMember = (mateOp != null) ? mateOp.getFirstMemberLocal() : null;
				// A member that is not a DesignMember becomes null, which leaves its figure list
				// null and skips the mate.
				DesignMember	dmA = (!(firstMember is DesignMember)) ? null : (DesignMember)firstMember;
				if( dmA != null )
				{
					refSetA = dmA.getReferenceSet();
					if( refSetA.isConstrained() )
					{
						refFigsA = refSetA.getIncludedFigures() ;
					}
				}

				Sequence		refFigsB = null ;
				IReferenceSetXYZ	refSetB = null ;
				Member secondMember = (mateOp != null) ? mateOp.getSecondMemberLocal() : null;
				DesignMember	dmB = (!(secondMember is DesignMember)) ? null : (DesignMember)secondMember;
				if( dmB != null )
				{
					refSetB = dmB.getReferenceSet();
					if( refSetB.isConstrained() )
					{
						refFigsB = refSetB.getIncludedFigures() ;
					}
				}

				if( refFigsA != null && refFigsB != null )
				{
					// Find all the constraint pairs
					int	lenA = refFigsA.size();
					int	lenB = refFigsB.size();
					for( int j=0 ; j < lenA ; j++ )
					{
						IReferenceFigureXYZ	rfA = (IReferenceFigureXYZ)refFigsA.at( j );
						for( int k=0 ; k < lenB ; k++ )
						{
							IReferenceFigureXYZ	rfB = (IReferenceFigureXYZ)refFigsB.at( k );

							// Make sure both of the chosen references are part of a
							// mate of the current mate.
							if( refFigures.contains(rfA) && refFigures.contains(rfB) )
							{
								// Get all the constraints related to a pair
								// of references
								Sequence constraints = cc.findConstraints( rfA, rfB );
								// A non-null but empty result is still kept; isAlign and isMate
								// return false for it.
								if( constraints != null )
								{
									pairConstraints.add( new AssemblyExplosionHelper.PairConstraints( dmA, refSetA,
										rfA, dmB, refSetB, rfB, constraints ) );
								}
							}
						}
					}
				}
				i.advance();
			}
			return( pairConstraints );
		}

		/// <summary>
		/// Works on either inclusion nodes or PairConstraints, because PartNodeComparison handles
		/// both. The items are copied into an object array, sorted, and returned as a new Array,
		/// leaving the input untouched.
		/// </summary>
		private Sequence sortPartNodes( Sequence partOrPairNodes, AssemblyExplodedView inputExplodedView, AssemblyHelper.InclusionNode parentNode )
		{
			object[]	nodes = new object[partOrPairNodes.size()];
			int			index = 0;
			ForwardIterator iter = partOrPairNodes.start();
			while(!iter.atEnd())
			{
				nodes[index++] = iter.nextElement();
			}
			ArraySort.sort( nodes, new AssemblyExplosionHelper.PartNodeComparison( this, parentNode, inputExplodedView ) );
			return( new Array( nodes ) );
		}

		/// <summary>
		/// Same copy, sort and wrap approach as sortPartNodes, but ordered only by the kind of
		/// pair.
		/// </summary>
		private Sequence sortPairConstraints( Sequence pairConstraints )
		{
			object[]	pairs = new object[pairConstraints.size()];
			int			index = 0;
			ForwardIterator iter = pairConstraints.start();
			while(!iter.atEnd())
			{
				pairs[index++] = iter.nextElement();
			}
			ArraySort.sort( pairs, new AssemblyExplosionHelper.PairConstraintComparison( this ) );
			return( new Array( pairs ) );
		}
			
		/// <summary>
		/// One pair of reference figures, one on each mating member, together with the constraints
		/// found between them. An index of 0 makes A the pivot and B the movable member; any other
		/// value makes B the pivot and A the movable member.
		/// </summary>
		private class PairConstraints
		{
			private	int primaryMemberIndex;
			private	DesignMember	designMemberA = null;
			private	DesignMember	designMemberB = null;
			private	IReferenceFigureXYZ	referenceFigureA;
			private	IReferenceFigureXYZ	referenceFigureB;
			private	IReferenceSetXYZ	referenceSetA;
			private	IReferenceSetXYZ	referenceSetB;
			private	Sequence	constraints;

			public PairConstraints( DesignMember dMemberA, IReferenceSetXYZ refSetA, IReferenceFigureXYZ refA, 
				DesignMember dMemberB, IReferenceSetXYZ refSetB, IReferenceFigureXYZ refB, Sequence constraints )
			{
				designMemberA = dMemberA;
				designMemberB = dMemberB;
				referenceFigureA = refA;
				referenceFigureB = refB;
				referenceSetA = refSetA;
				referenceSetB = refSetB;
				this.constraints = constraints;
			}

			// Makes the assumption that is always called for the mating members first (not the ancestors from the inclusion
			// path of the mating members)
			public virtual VectorXYZ findMoveDirection(AssemblyHelper assemblyHelper, DesignMember rootLevelPivotMember, DesignMember rootLevelMovableMember, 
				AssemblyHelper.InclusionNode parentAssemblyNode, AssemblyExplodedView inputExplodedView)
			{
				//Get the trail definitions for the members
				IDesignPart rootLevelPivotDesignPart = rootLevelPivotMember.getPart();
				IDesignPart rootLevelMovableDesignPart = rootLevelMovableMember.getPart();
				DesignMemberExplodedViewInfoHolder rootLevelPivotMemberInfoHolder = inputExplodedView.getMemberInfoHolder(rootLevelPivotMember);
				DesignMemberExplodedViewInfoHolder rootLevelMovableMemberInfoHolder = inputExplodedView.getMemberInfoHolder(rootLevelMovableMember);

				IReferenceFigureXYZ	pivotReferenceFigure = (primaryMemberIndex==0)?this.referenceFigureA:this.referenceFigureB;
				IReferenceFigureXYZ	movableReferenceFigure = (primaryMemberIndex==0)?this.referenceFigureB:this.referenceFigureA;

				//Assembly transform
				TransformXYZ	parentAssemblyTransform = (parentAssemblyNode != null)?parentAssemblyNode.getRootTransform():TransformXYZ.IDENTITY_TRANSFORM;
				//Trail definition transform
				TransformXYZ	parentTrailDefinitionTransform = (rootLevelPivotMemberInfoHolder.getTrailDefinitionLocal()!=null)?rootLevelPivotMemberInfoHolder.getTrailDefinitionLocal().getTransform():TransformXYZ.IDENTITY_TRANSFORM;
				
				//Normals are used if the references are both planes
				if (pivotReferenceFigure is IReferencePlaneXYZ && movableReferenceFigure is IReferencePlaneXYZ)
				{
					VectorXYZ	movableMemberScaledNormal = ((IReferencePlaneXYZ)pivotReferenceFigure).getNormal();

					//Assembly transform
					movableMemberScaledNormal = parentAssemblyTransform.transform(movableMemberScaledNormal);

					//Trail definition transform
					movableMemberScaledNormal = parentTrailDefinitionTransform.transform(movableMemberScaledNormal);
					return movableMemberScaledNormal;
				}
				//the center axes are used if the references are both cylinders
				else if (pivotReferenceFigure is IReferenceCylinderXYZ && movableReferenceFigure is IReferenceCylinderXYZ)
				{
					VectorXYZ	prefDirection = this.getPreferredDirection(rootLevelPivotMember, rootLevelMovableMember);

					CylinderXYZ	movableMemberAxis = ((IReferenceCylinderXYZ)pivotReferenceFigure).getCylinder();
					
					//Assembly transform
					VectorXYZ	movableCylinderAxis = parentAssemblyTransform.transform(movableMemberAxis.axis.direction);

					//Trail definition transform
					movableCylinderAxis = parentTrailDefinitionTransform.transform(movableCylinderAxis);
				
					// Example: a preferred direction of (0,0,-3) against an axis of (0,0,1) gives
					// a dot product of -3, so (0,0,-1) is returned. A dot product of exactly zero
					// also reverses the axis.
					if (prefDirection.dotProduct(movableCylinderAxis) > 0.0) 
					{
						return movableCylinderAxis;
					}
					else
					{
						return movableCylinderAxis.reverse();
					}

				}
				//The axes are used if both are axes
				else if (pivotReferenceFigure is IReferenceAxisXYZ && movableReferenceFigure is IReferenceAxisXYZ)
				{
					VectorXYZ	prefDirection = this.getPreferredDirection(rootLevelPivotMember, rootLevelMovableMember);

					VectorXYZ	movableaxisDirection = ((IReferenceAxisXYZ)pivotReferenceFigure).getDirection();
					
					//Assembly transform
					movableaxisDirection = parentAssemblyTransform.transform(movableaxisDirection);

					//Trail definition transform
					movableaxisDirection = parentTrailDefinitionTransform.transform(movableaxisDirection);

					if (prefDirection.dotProduct(movableaxisDirection) > 0.0) 
					{
						return movableaxisDirection;
					}
					else
					{
						return movableaxisDirection.reverse();
					}
				}

				return(new VectorXYZ(0.0f, 0.0f, 0.0f));
			}

			/// <summary>
			/// Index 0 selects member A and 1 selects member B; other indexes fail the assertion.
			/// </summary>
			public virtual DesignMember getDesignMember( int instance )
			{
				ErrorHandling.assert( instance==0 || instance==1, "invalid instance number (0 or 1)." ) ;
				return( (instance==0)?designMemberA:( (instance==1)?designMemberB:null)) ;
			}

			public virtual IReferenceFigureXYZ getReferenceFigure( int instance )
			{
				ErrorHandling.assert( instance==0 || instance==1, "invalid instance number (0 or 1)." ) ;
				return( (instance==0)?referenceFigureA:((instance==1)?referenceFigureB:null)) ;
			}

			public virtual IReferenceSetXYZ getReferenceSet( int instance )
			{
				ErrorHandling.assert( instance==0 || instance==1, "invalid instance number (0 or 1)." ) ;
				return( (instance==0)?referenceSetA:((instance==1)?referenceSetB:null)) ;
			}

			public virtual DesignMember getMovableMember()
			{
				return((primaryMemberIndex==0)?this.getDesignMember(1):this.getDesignMember(0)) ;
			}

			public virtual DesignMember getPivotMember()
			{
				return this.getDesignMember(primaryMemberIndex) ;
			}

			/// <summary>
			/// Looks only at the first constraint. Coincident or distance counts as aligned only
			/// when it is a pair constraint with ALIGN orientation, concentric always counts, and
			/// any other type does not.
			/// </summary>
			public virtual bool isAlign()
			{
				if( constraints != null && constraints.size()>=1 )
				{
					ConstraintXYZ	pairAlignmentConstraint = (ConstraintXYZ)constraints.at(0) ;
					ConstraintPairXYZ	pair = null ;
					pair = ( pairAlignmentConstraint is ConstraintPairXYZ )? (ConstraintPairXYZ)pairAlignmentConstraint:null ;
					if( pairAlignmentConstraint.getType() == A_DCM3_COINCIDENT 
						|| pairAlignmentConstraint.getType() == A_DCM3_DISTANCE )
					{
						return( pair!=null && pair.getOrientation() == SURFACE_ORIENTATION_ALIGN ) ; 
					}
					else if( pairAlignmentConstraint.getType() == A_DCM3_CONCENTRIC  )
					{
						return( true ) ;
					}
				}
				return( false )  ;
			}
			
			/// <summary>
			/// True only when the first constraint is a coincident or distance pair constraint with
			/// ANTI_ALIGN orientation.
			/// </summary>
			public virtual bool isMate()
			{
				if( constraints != null && constraints.size()>=1 )
				{
					ConstraintXYZ	pairAlignmentConstraint = (ConstraintXYZ)constraints.at(0) ;
					ConstraintPairXYZ	pair = null ;
					pair = ( pairAlignmentConstraint is ConstraintPairXYZ )? (ConstraintPairXYZ)pairAlignmentConstraint:null ;
					if( pairAlignmentConstraint.getType() == A_DCM3_COINCIDENT 
						|| pairAlignmentConstraint.getType() == A_DCM3_DISTANCE )
					{
						return( pair!=null && pair.getOrientation() == SURFACE_ORIENTATION_ANTI_ALIGN ) ; 
					}
				}
				return( false )  ;
			}

			public virtual bool isPlanar()
			{
				return( referenceFigureA is IReferencePlaneXYZ && referenceFigureB is IReferencePlaneXYZ ) ;
			}

			public virtual void setPivotMemberIndex( int primaryIndex )
			{
				primaryMemberIndex = primaryIndex ;
			}

			/// <summary>
			/// Both centroids are taken from the part extents and placed by each member's
			/// transform. Example: a pivot centroid at (0,0,0) and a movable centroid at (0,0,5)
			/// give (0,0,5).
			/// </summary>
			private VectorXYZ getPreferredDirection(DesignMember rootPivotMember, DesignMember rootMovableMember)
			{
				ExtentXYZ	rootPivotMemberExtents = rootPivotMember.getPart().getExtents();
				ExtentXYZ	rootMovableMemberExtents = rootMovableMember.getPart().getExtents();

				PointXYZ	rootPivotMemberCentroid = rootPivotMemberExtents.getCentroid();
				PointXYZ	rootMovableMemberCentroid = rootMovableMemberExtents.getCentroid();

				rootPivotMemberCentroid = rootPivotMember.getTransform().transform(rootPivotMemberCentroid);
				rootMovableMemberCentroid = rootMovableMember.getTransform().transform(rootMovableMemberCentroid);
			
				VectorXYZ	prefDirection = new VectorXYZ(rootPivotMemberCentroid, rootMovableMemberCentroid);

				return(prefDirection);
			}
		}
		/// <summary>
		/// A negative result puts obj1 first. Pairs are resolved to the movable member's inclusion
		/// node under parentNode. Items that resolve to no member sort last. Items sharing a root
		/// member are ordered by pair kind. Otherwise members already carrying a trail come first,
		/// then larger extent volumes come first.
		/// </summary>
		public class PartNodeComparison : Comparison
		{
			public virtual int compare( object obj1, object obj2 )
			{
				AssemblyHelper.InclusionNode inode1 = null ;
				AssemblyHelper.InclusionNode inode2 = null ;

				AssemblyExplosionHelper.PairConstraints	dmPair1 = null ;
				AssemblyExplosionHelper.PairConstraints	dmPair2 = null ;

				if( obj1 is AssemblyExplosionHelper.PairConstraints )
				{
					dmPair1 = (AssemblyExplosionHelper.PairConstraints)obj1 ;
					DesignInclusion dmInclusion1 = dmPair1.getMovableMember().getInclusionLocal() ;
					inode1 = this.explosionHelper.assemblyHelper.getInclusionNode( dmInclusion1, parentNode );
				}
				else if( obj1 is AssemblyHelper.InclusionNode )
				{
					inode1 = (AssemblyHelper.InclusionNode)obj1 ;
				}

				if( obj2 is AssemblyExplosionHelper.PairConstraints )
				{
					dmPair2 = (AssemblyExplosionHelper.PairConstraints)obj2 ;
					DesignInclusion dmInclusion2 = dmPair2.getMovableMember().getInclusionLocal() ;
					inode2 = this.explosionHelper.assemblyHelper.getInclusionNode( dmInclusion2, parentNode );
				}
				else if( obj2 is AssemblyHelper.InclusionNode )
				{
					inode2 = (AssemblyHelper.InclusionNode)obj2 ;
				}
	
				DesignInclusion	di1 = ( inode1==null )? null:inode1.getInclusion() ;
				DesignInclusion	di2 = ( inode2==null )? null:inode2.getInclusion() ;
				DesignMember dm1 = ( di1==null )? null:(DesignMember)((IDesignInclusion)di1).getMembers().front();
				DesignMember dm2 = ( di2==null )? null:(DesignMember)((IDesignInclusion)di2).getMembers().front() ;

				// An unresolved obj1 returns 1 even when obj2 is unresolved too.
				if( dm1==null )
				{
				//if the obj1 is null, this is obviously the last item.
					return 1 ;
				}
				else if( dm2 == null )
				{
				return -1 ;
				}

				AssemblyHelper.MemberNode	memberNode1 = inode1.findMemberNode(dm1) ;
				AssemblyHelper.MemberNode	memberNode2 = inode2.findMemberNode(dm2) ;
				memberNode1 = memberNode1.getRootMemberNode() ;
				memberNode2 = memberNode2.getRootMemberNode() ;
				DesignMember dmRootMem1 = memberNode1.getMember() ;
				DesignMember dmRootMem2 = memberNode2.getMember() ;

				// This happens when two pairs move the same root member. Only pairs can be ranked
				// here, so a plain node compares equal.
				if( dmRootMem1.Equals(dmRootMem2))
				{
					if( dmPair1 == null || dmPair2 == null )
						return 0 ;	
					// If we compare a planar mate with a surface mate,
					// the planar mate needs to be displayed first
					if( dmPair1.isPlanar() && !dmPair2.isPlanar())
						return -1 ;
					if( !dmPair1.isPlanar() && dmPair2.isPlanar()) 
						return 1 ;
					// Between two planar pairs, the mates come first
					if( dmPair1.isPlanar() && dmPair2.isPlanar())
					{
						// Between planar pairs, an anti-aligned mate is placed ahead.
						if( dmPair1.isMate())
							return -1 ;
						if( dmPair2.isMate())
							return 1 ;
					}
					return 0 ;
				}
				else
				{
					DesignMemberExplodedViewInfoHolder meim1 = this.explodedView.getMemberInfoHolder(dmRootMem1) ;
					DesignMemberExplodedViewInfoHolder meim2 = this.explodedView.getMemberInfoHolder(dmRootMem2) ;
					// A member that already carries a trail has been positioned by an earlier
					// move, so it is processed before members that have none.
					if( meim1.getTrailDefinitionLocal()!=null && meim2.getTrailDefinitionLocal()==null)
						return -1 ;
					else {
						if( meim1.getTrailDefinitionLocal()==null && meim2.getTrailDefinitionLocal()!=null)
							return 1 ;
							// Otherwise the part with the larger extents comes first
						else {
							// Extents of the whole included design are compared. Null extents sort
							// after non-null ones. Example: volumes 8 and 27 return 1, so obj2
							// goes first.
							ExtentXYZ ext1 = ((IDesignInclusion)di1).getIncludedDesign().getExtentsAll(null) ;
							ExtentXYZ ext2 = ((IDesignInclusion)di2).getIncludedDesign().getExtentsAll(null) ;
							if( ext1 == null && ext2 == null )
								return 0 ;
							else if( ext1 != null && ext2 == null )
								return -1 ;
							else if( ext1 == null && ext2 != null )
								return 1 ;
							double vol1 = ext1.volume() ;
							double vol2 = ext2.volume() ;
							if( vol1 > vol2 )
								return -1 ;
							else if( vol1 == vol2 )
								return 0 ;
							return 1 ;
						}
					}
				}
			}
			public PartNodeComparison( AssemblyExplosionHelper explosionHelper, AssemblyHelper.InclusionNode parentNode, AssemblyExplodedView explodedView )
			{
				this.explosionHelper = explosionHelper;
				this.parentNode = parentNode;
				this.explodedView = explodedView;
			}
			private AssemblyExplosionHelper explosionHelper;
			public  readonly AssemblyExplodedView explodedView;
			public  readonly AssemblyHelper.InclusionNode parentNode;
		}
		/// <summary>
		/// Orders pairs by kind alone: planar before non-planar, and among planar pairs an
		/// anti-aligned mate first. A null argument compares equal to anything.
		/// </summary>
		public class PairConstraintComparison : Comparison
		{
			public virtual int compare( object obj1, object obj2 )
			{
				AssemblyExplosionHelper.PairConstraints	dmPair1 = null ;
				AssemblyExplosionHelper.PairConstraints	dmPair2 = null ;

				dmPair1 = (AssemblyExplosionHelper.PairConstraints)obj1 ;
				dmPair2 = (AssemblyExplosionHelper.PairConstraints)obj2 ;

				if( dmPair1 == null || dmPair2 == null )
					return 0 ;	
				// If we compare a planar mate with a surface mate,
				// the planar mate needs to be displayed first
				if( dmPair1.isPlanar() && !dmPair2.isPlanar())
					return -1 ;
				if( !dmPair1.isPlanar() && dmPair2.isPlanar()) 
					return 1 ;
				// Between two planar pairs, the mates come first
				if( dmPair1.isPlanar() && dmPair2.isPlanar())
				{
					if( dmPair1.isMate())
						return -1 ;
					if( dmPair2.isMate())
						return 1 ;
				}
				return 0 ;
			}
			public PairConstraintComparison(AssemblyExplosionHelper explosionHelper)
			{
				this.explosionHelper = explosionHelper;
			}
			private AssemblyExplosionHelper explosionHelper;
		}
	}
}
