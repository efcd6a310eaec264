/*
 * Lays out copies of a seed's component inclusions over up to three pattern directions, with one
 * copy for each seed inclusion at each place. PatternHolder keeps the copies in a four-level array
 * indexed by the three directions and then by seed inclusion. Place (0,0,0) is left empty for the
 * seed itself. populate builds that array from each configuration's dimension list and reuses
 * copies from the array it replaces, or from one saved by a restorer. The operation registers as a
 * transform listener on its seed, and a non-identity transform marks it not executed and marks
 * obsolete the matings that use its copies. Deleting, restoring, removing and repopulating work
 * through element flags and restorers.
 */
using com.fenvovio.jgl;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.repository;
using com.renvonix.constraint;
using com.renvonix.parametrics.server;
using com.renvonix.utils;

namespace com.renvonix.design.ops
{
	public abstract partial class ComponentPatternOperation : DesignAssemblyOperation, IComponentPatternOperation, IPatternable, IRecordingParameterOwner, ITransformListenerXYZ
	{
		/// <summary>
		/// Holds the element array and the per-configuration dimensions; the delegating getters
		/// below read through it without a null check, while setElementDeleteState does nothing
		/// when it is unset.
		/// </summary>
		public PatternHolder patternHolder;
		/// <summary>
		/// The pattern being copied. It may be a single DesignInclusion or another
		/// ComponentPatternOperation, which is why usesInclusion and getSeedInclusion follow it
		/// recursively.
		/// </summary>
		public IPatternable patternSeed;
		/// <summary>
		/// Pattern type codes kept in PatternHolder.patternType; a circular pattern always gets a
		/// single place in the third direction (maxDir2 = 1).
		/// </summary>
		public static int CIRCULARPATTERNTYPE = 0;
		public static int LINEARPATTERNTYPE = 1;

		public abstract Restorer executeWithRecord(Restorer previousRestorer);

		public abstract Sequence getPatternDimensionsForAllConfigs();

		public abstract Sequence getInclusionsForActiveConfig();

		public abstract Sequence getInclusionsForConfiguration(java.lang.Integer configID);

		public abstract int getNumberOfElements();

		public abstract TransformXYZ getTransform(int dim0, int dim1, int dim2);

		public abstract bool isGeometryOutOfDate();

		public ComponentPatternOperation(DesignWorkspace workspace)
			: base(workspace)
		{
		}

		public ComponentPatternOperation(DesignWorkspace workspace, IPatternable inputPatternSeed)
			: this(workspace)
		{
			// Assigned directly, so unlike setPatternSeed this does not register the operation as
			// a transform listener on the seed.
			patternSeed = inputPatternSeed;
		}

		public override void checkStatus()
		{
		}

		public virtual void applyTransform(TransformXYZ newTransform)
		{
			// An identity transform moves nothing, so no copy, mating or assembly is invalidated.
			if (newTransform.isIdentity())
			{
				return;
			}
			// Clearing the local flag makes wasExecuted false until the next run, and
			// invalidateDependencies then marks the matings that use this pattern's inclusions.
			setLocalExecuted(false);
			invalidateDependencies();
			// this requires a 'regen'
			if (getMating() != null)
			{
				// The assembly is marked obsolete only when the operation has a mating; with none,
				// only the flag and the dependent matings change.
				DesignAssembly assembly = (DesignAssembly)getMating().getAssembly();
				assembly.setObselete(true);
			}
		}

		/** 
		 * Sets the state of the element associated with the given inclusion to "deleted".  
		 * Execute must be called after deleting an element for the delete to take affect 
		 * in the component/mating.  To restore a deleted element, call restoreElement.  
		 */
		public virtual void deleteElement(DesignInclusion inputInclusion)
		{
			// The element's flag changes at once, but the geometry follows only after the next
			// execute.
			ComponentPatternOperation local = this;
			local.setElementDeleteState(inputInclusion, true);
		}

		public override void execute(Mating owner, bool refreshPatternSeed)
		{
			// The mating must be set before executeWithRecord, since the assembly and inclusion
			// lookups go through it; a null previous restorer gives the run no saved element
			// array.
			this.setMating(owner);
			executeWithRecord(null);
		}

		/** 
		 * Returns the multi-dimensional array of all component pattern elements, including elements that were not 
		 * completed or are deleted.
		 */
		public virtual Sequence getAllPatternElements()
		{
			return patternHolder.getAllPatternElements();
		}

		public virtual Sequence getCachedPatternDimensionsForAllConfigs()
		{
			return patternHolder.getCachedPatternDimensionsForAllConfigs();
		}

		public virtual ComponentPatternElement[][][][] getComponentPatternElementArray()
		{
			return patternHolder.getComponentPatternElementArray();
		}

		public virtual Sequence getElementDimensions()
		{
			return patternHolder.getElementDimensions();
		}

		/** 
		 * Returns an Array of TransformXYZ transforms used throughout the PatternOperation.  
		 */
		public virtual Array getTransforms()
		{
			// getPatternElements skips deleted and empty entries, so the result holds one
			// transform per live copy, ordered by d0, then d1, d2 and seed inclusion;
			// transformElements indexes the seed's list the same way by seed inclusion.
			Array transforms = new Array();
			Sequence components = getPatternElements();
			ForwardIterator start = components.start();
			while (!start.atEnd())
			{
				transforms.add(((ComponentPatternElement)start.nextElement()).getTransform());
			}
			return transforms;
		}

		public virtual Sequence getInclusionsForAllConfigurations()
		{
			return patternHolder.getInclusions();
		}

		public virtual Sequence getInclusions(int dim0, int dim1, int dim2)
		{
			// Uses the given counts as loop bounds in place of the array lengths, so the result
			// covers only the first dim0 × dim1 × dim2 places.
			return patternHolder.getElements(dim0, dim1, dim2, true, false);
		}

		public override Sequence getInclusionsAndMembers()
		{
			Sequence inclusions = new Array();
			Sequence patternInclusions = getInclusionsForActiveConfig();
			ForwardIterator it = patternInclusions.start();
			while (it.hasMoreElements())
			{
				// Each inclusion is paired with a null member because pattern copies carry no
				// members here.
				inclusions.add(new Pair(it.get(), null));
				it.advance();
			}
			return inclusions;
		}

		public virtual IDesignInclusion getSeedInclusion()
		{
			IDesignInclusion result;
			if (patternSeed != null)
			{
				// Follows the seed chain: a pattern seed passes the call on to its own seed until
				// a seed returns an inclusion; with no seed the result is null.
				result = patternSeed.getSeedInclusion();
			}
			else
			{
				result = null;
			}
			return result;
		}

		public virtual Sequence getPatternElements()
		{
			return patternHolder.getPatternElements();
		}

		public virtual IReferenceSetXYZ getReferenceSet()
		{
			// Requires a seed; unlike getSeedInclusion there is no null check here.
			return patternSeed.getReferenceSet();
		}

		public virtual IPatternable getPatternSeed()
		{
			return patternSeed;
		}

		/// <summary>
		/// Walks every mating of the assembly and marks obsolete each one that uses at least one of
		/// this pattern's active-configuration inclusions. Without a local mating there is no
		/// assembly to search, so nothing is marked.
		/// </summary>
		public virtual void invalidateDependencies()
		{
			if (getMatingLocal() != null)
			{
				Sequence patternInclusions = getInclusionsForActiveConfig();
				DesignAssembly assembly = getMatingLocal().getAssemblyLocal();
				Sequence assemblyMatings = assembly.getAllMatings();
				ForwardIterator matingIt = assemblyMatings.start();
				while (!matingIt.atEnd())
				{
					Mating mating = (Mating)matingIt.nextElement();
					bool markObselete = false;
					ForwardIterator itr = patternInclusions.start();
					while (!itr.atEnd())
					{
						DesignInclusion element = (DesignInclusion)itr.nextElement();
						if (mating.usesInclusion(element))
						{
							markObselete = true;
							// A single matching inclusion is enough, so the remaining inclusions
							// for this mating are not checked.
							break;
						}
					}
					if (markObselete)
					{
						mating.setObselete(true);
					}
				}
			}
		}

		public virtual void registerTransformListener(ITransformListenerXYZ listener)
		{
		}

		/** 
		 * removes this element from its design.
		 * Returns the changes made via a Restorer.
		 */
		public override Restorer removeFromDesign()
		{
			// The base removal runs first, and its restorer is wrapped so that undoing it
			// re-registers this operation on the seed and then restores the base changes, in that
			// order.
			Restorer parentChanges = base.removeFromDesign();
			if (patternSeed != null)
			{
				patternSeed.unRegisterTransformListener(this);
			}
			ComponentPatternOperation op = this;
			return new SeedListenerRestorer(this, op, parentChanges);
		}

		/** 
		 * Sets the state of the element associated with the given inclusion to "not deleted".  If the 
		 * inclusion is a valid one for the pattern operation, and it was a deleted element, the geometry 
		 * will get regenerated during the next "execute" call for the component/mating.
		 * If the inclusion is not a valid inclusion for the pattern, it will have no effect.
		 */
		public virtual void restoreElement(DesignInclusion inputInclusion)
		{
			ComponentPatternOperation local = this;
			local.setElementDeleteState(inputInclusion, false);
		}

		public override void reset()
		{
		}

		public override void resetCachedData()
		{
		}

		public virtual void setPatternSeed(IPatternable newPatternSeed)
		{
			// The listener moves from the old seed to the new one before the field changes, so the
			// operation is registered on at most one seed at a time; a null argument only
			// unregisters.
			if (patternSeed != null)
			{
				patternSeed.unRegisterTransformListener(this);
			}
			if (newPatternSeed != null)
			{
				newPatternSeed.registerTransformListener(this);
			}
			patternSeed = newPatternSeed;
		}

		public override void terminate()
		{
			// The mating is cleared and the seed listener dropped before the base teardown runs.
			setMating(null);
			if (patternSeed != null)
			{
				patternSeed.unRegisterTransformListener(this);
			}
			base.terminate();
		}

		public virtual void unRegisterTransformListener(ITransformListenerXYZ listener)
		{
		}

		public override bool usesInclusion(DesignInclusion inclusion)
		{
			bool result;
			// Follows the seed chain: an inclusion seed matches only by equality, a pattern seed
			// asks its own seed, and any other seed type uses no inclusion.
			if (patternSeed is DesignInclusion)
			{
				result = ((DesignInclusion)patternSeed).Equals(inclusion);
			}
			else
			{
				if (patternSeed is ComponentPatternOperation)
				{
					result = ((ComponentPatternOperation)patternSeed).usesInclusion(inclusion);
				}
				else
				{
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// Sets the flag behind wasExecuted; false makes the next regenerate rebuild the copies.
		/// </summary>
		public virtual void setLocalExecuted(bool executed)
		{
			wasExecutedFlag = executed;
		}

		public override bool wasExecuted()
		{
			// Even when the base run succeeded, geometry that the subclass reports as out of date
			// makes the operation count as not executed.
			return base.wasExecuted() && !isGeometryOutOfDate();
		}

		public virtual int getPatternSeedSize()
		{
			int size;
			if (patternSeed != null)
			{
				// This count sizes the innermost array level; with no seed it is 0, so populate
				// builds places that hold no elements.
				size = patternSeed.getNumberOfElements();
			}
			else
			{
				size = 0;
			}
			return size;
		}

		/// <summary>
		/// Every element whose inclusion equals the argument is flagged, deleted ones included. An
		/// inclusion that matches nothing, or a holder that is not yet set, leaves everything
		/// unchanged.
		/// </summary>
		private void setElementDeleteState(DesignInclusion inputInclusion, bool deleteState)
		{
			if (patternHolder != null)
			{
				Sequence allElements = patternHolder.getAllPatternElements();
				ForwardIterator iterator = allElements.start();
				while (!iterator.atEnd())
				{
					ComponentPatternElement element = (ComponentPatternElement)iterator.nextElement();
					if (element.getInclusionLocal() != null && element.getInclusionLocal().Equals(inputInclusion))
					{
						element.setDeleted(deleteState);
					}
				}
			}
		}

		/// <summary>
		/// Returns, for each of the three directions, the largest count over all configurations, or
		/// -1 where no configuration gives that direction. Example: pairs (1 → [3, 2]) and (2 → [4,
		/// 1]) give [4, 2, -1]; dimNum maps list position 1, 2 and 3 to directions 0, 1 and 2, and
		/// any further Integers are ignored.
		/// </summary>
		public static int[] getMaxDimVals(Sequence configIdDimValsPairs)
		{
			int maxZeroDim = -1;
			int maxFirstDim = -1;
			int maxSecondDim = -1;
			ForwardIterator it = configIdDimValsPairs.start();
			while (it.hasMoreElements())
			{
				// each element is configId -> a Sequence of 2 or 3 Integers correponding to
				// the indicies of element [0]-th, 1st, and possibly 2nd dim.
				Pair pair = (Pair)it.get();
				Sequence s = (Sequence)pair.second;
				int dimNum = 1;
				ForwardIterator it2 = s.start();
				while (it2.hasMoreElements())
				{
					int val = ((java.lang.Integer)it2.get()).intValue();
					switch (dimNum)
					{
						case 1:
							maxZeroDim = java.lang.Math.max(maxZeroDim, val);
							break;
						case 2:
							maxFirstDim = java.lang.Math.max(maxFirstDim, val);
							break;
						case 3:
							maxSecondDim = java.lang.Math.max(maxSecondDim, val);
							break;
					}
					dimNum++;
					it2.advance();
				}
				it.advance();
			}
			int[] maxDims = new int[]	{
				maxZeroDim, 
				maxFirstDim, 
				maxSecondDim
			};
			return maxDims;
		}

		[System.Serializable]
		public partial class PatternHolder
		{
			/// <summary>
			/// The array in use before the current rebuild; findPreviousElement reuses its entries
			/// at the same indices when getPatternElement needs a new copy.
			/// </summary>
			private ComponentPatternElement[][][][] previousComponentArray;
			/// <summary>
			/// Set separately from owner; getPatternElement and transformElements read the seed
			/// through owner, while new inclusions, owning-pattern links and pattern transforms go
			/// through operation.
			/// </summary>
			private ComponentPatternOperation operation;
			/// <summary>
			/// Either CIRCULARPATTERNTYPE or LINEARPATTERNTYPE. A circular pattern gets one place
			/// in the third direction in populate and initializeAfterSerialization.
			/// </summary>
			private int patternType = 0;
			/// <summary>
			/// The highest dimension number getDimension answers; both pattern types set it to 3,
			/// and any other type leaves it 0, so only dimension 0 is reported.
			/// </summary>
			private int maxDimension = 0;
			// an array of 3 or 4 dimensions containing an element for each instance at each dimensional index
			private ComponentPatternElement[][][][] patternElements;
			// Sequence of Pairs: Pair indilcating which config the list of Integers belongs.  List must be 2 or 3 Integers indicating maximum number of array elements for this config.
			// a single element contained here means 1D, 2 means 2D, 3 means 3D
			private Sequence configIdDimValsPairs;
			private ComponentPatternOperation owner;

			public PatternHolder(ComponentPatternOperation owner, ComponentPatternOperation operation, int patternType, Sequence configIdDimValsPairs)
			{
				this.owner = owner;
				previousComponentArray = null;
				this.operation = null;
				this.patternType = 0;
				maxDimension = 0;
				this.patternType = patternType;
				// operation must be set before populate, which reads the seed size through it.
				this.operation = operation;
				this.configIdDimValsPairs = configIdDimValsPairs;
				if (patternType == CIRCULARPATTERNTYPE)
				{
					maxDimension = 3;
					// 0, 1, 2 (added one for the inclusion index dimension
				}
				else
				{
					if (patternType == LINEARPATTERNTYPE)
					{
						maxDimension = 3;
						// 0, 1, 2 (added one for the inclusion index dimension
					}
				}
				// Builds the initial array; with no previous array set, every copy except the
				// seed's place gets a fresh inclusion.
				populate(configIdDimValsPairs);
			}

			public virtual Sequence getPatternElements()
			{
				return getElements(false, false);
			}

			public virtual Sequence getInclusions()
			{
				return getElements(true, false);
			}

			public virtual Sequence getAllPatternElements()
			{
				return getElements(false, true);
			}

			/// <summary>
			/// Puts deserialized elements back into the array in the order d0, d1, d2, seed
			/// inclusion. Places marked 0 in the existence table and the seed's place (0,0,0) take
			/// nothing, so existingElements must list exactly the used non-seed entries in that
			/// order. Each restored inclusion is linked back to its owning pattern.
			/// </summary>
			public virtual void initializeAfterSerialization(Sequence existingElements)
			{
				int[] maxDims = getMaxDimVals(configIdDimValsPairs);
				int maxDir0 = 0;
				int maxDir1 = 0;
				int maxDir2 = 0;
				int seedSize = 0;
				if (patternType == CIRCULARPATTERNTYPE)
				{
					maxDir0 = maxDims[0];
					maxDir1 = maxDims[1];
					// A circular pattern has no third direction, so only one place is used in it.
					maxDir2 = 1;
					seedSize = getPatternSeedSize();
				}
				else
				{
					if (patternType == LINEARPATTERNTYPE)
					{
						maxDir0 = maxDims[0];
						maxDir1 = maxDims[1];
						maxDir2 = maxDims[2];
						seedSize = getPatternSeedSize();
					}
				}
				// Counts of -1 from getMaxDimVals are raised to 1 inside the provider, so
				// directions no configuration uses still have one place.
				int[][][] usedElements = getElementExistanceProvider(maxDir0, maxDir1, maxDir2, configIdDimValsPairs);
				if (existingElements != null)
				{
					ForwardIterator iterator = existingElements.start();
					for (int d0 = 0; patternElements != null && d0 < patternElements.Length; d0++)
					{
						for (int d1 = 0; patternElements[0] != null && d1 < patternElements[0].Length; d1++)
						{
							for (int d2 = 0; patternElements[0][0] != null && d2 < patternElements[0][0].Length; d2++)
							{
								for (int d3 = 0; patternElements[0][0][0] != null && d3 < patternElements[0][0][0].Length; d3++)
								{
									if (!((d0 == 0) && (d1 == 0) && (d2 == 0)))
									{
										if (usedElements[d0][d1][d2] == 1)
										{
											ComponentPatternElement newPE = (ComponentPatternElement)iterator.nextElement();
											if (newPE.getInclusionLocal() != null)
											{
												newPE.getInclusionLocal().setOwningPattern(operation);
											}
											patternElements[d0][d1][d2][d3] = newPE;
										}
									}
								}
							}
						}
					}
				}
			}

			/// <summary>
			/// Gives each copy the seed inclusion's transform combined with the pattern transform
			/// for its place, passed as seed first and pattern second. The seed's place is skipped,
			/// empty entries are left alone, and the seed's transform list must have an entry for
			/// every seed-inclusion index.
			/// </summary>
			public virtual void transformElements()
			{
				int firstDim = getDimension(0);
				int secondDim = getDimension(1);
				int thirdDim = getDimension(2);
				int fourthDim = getDimension(3);
				Array patternSeedTransforms = owner.patternSeed.getTransforms();
				if (patternElements != null)
				{
					// skip 0th,0th, and 0th element (the patternSeed)
					for (int i = 0; i < firstDim; i++)
					{
						for (int j = 0; j < secondDim; j++)
						{
							for (int k = 0; k < thirdDim; k++)
							{
								if (i == 0 && j == 0 && k == 0)
								{
									continue;
								}
								// Computed once per place and shared by all seed inclusions at
								// that place.
								TransformXYZ patternTransform = operation.getTransform(i, j, k);
								for (int l = 0; l < fourthDim; l++)
								{
									TransformXYZ seedTransform = (TransformXYZ)patternSeedTransforms.at(l);
									ComponentPatternElement element = patternElements[i][j][k][l];
									if (element != null)
									{
										element.setTransform(TransformXYZ.newConcatenation(new TransformXYZ[]	{
											seedTransform, 
											patternTransform
										}));
									}
								}
							}
						}
					}
				}
			}

			/// <summary>
			/// Returns the four array lengths (three directions, then seed inclusions), with 0 for
			/// any level not yet built.
			/// </summary>
			public virtual Sequence getElementDimensions()
			{
				Sequence result = new Array();
				result.add(new java.lang.Integer(getZeroDimension(null)));
				result.add(new java.lang.Integer(getFirstDimension(null)));
				result.add(new java.lang.Integer(getSecondDimension(null)));
				result.add(new java.lang.Integer(getThirdDimension(null)));
				return result;
			}

			public virtual int getDimension(int dimensionNumber)
			{
				return getDimension(dimensionNumber, null);
			}

			public virtual Sequence getCachedPatternDimensionsForAllConfigs()
			{
				return configIdDimValsPairs;
			}

			public virtual int getDimension(int dimensionNumber, ComponentPatternElement[][][][] inputArray)
			{
				int result;
				// Numbers above maxDimension give 0, which the loops in transformElements and the
				// bounds checks in getPatternElement treat as an empty level.
				if (dimensionNumber > maxDimension)
				{
					result = 0;
				}
				else
				{
					switch (dimensionNumber)
					{
						case 0:
							result = getZeroDimension(inputArray);
							break;
						case 1:
							result = getFirstDimension(inputArray);
							break;
						case 2:
							result = getSecondDimension(inputArray);
							break;
						case 3:
							result = getThirdDimension(inputArray);
							break;
						default:
							result = 0;
							break;
					}
				}
				return result;
			}

			public virtual ComponentPatternElement[][][][] getComponentPatternElementArray()
			{
				return patternElements;
			}

			public virtual void setPatternElementArray(ComponentPatternElement[][][][] inputArray)
			{
				patternElements = inputArray;
			}

			/// <summary>
			/// Walks the whole array in the order d0, d1, d2, seed inclusion and skips empty
			/// entries. returnDeleted decides whether deleted copies are included, and
			/// returnInclusions decides whether each copy's inclusion is returned in place of the
			/// element.
			/// </summary>
			private Sequence getElements(bool returnInclusions, bool returnDeleted)
			{
				Sequence components = new Array();
				int zDim;	int firstDim;	int secondDim;	int inclusionDimension;
				// Inner lengths are read from the [0] branches, which treats the array as
				// rectangular, as populate builds it.
				for (zDim = 0; patternElements != null && zDim < patternElements.Length; zDim++ )
				{
					for (firstDim = 0; patternElements[0] != null && firstDim < patternElements[0].Length; firstDim++ )
					{
						for (secondDim = 0; patternElements[0][0] != null && secondDim < patternElements[0][0].Length; secondDim++ )
						{
							for (inclusionDimension = 0; patternElements[0][0][0] != null && inclusionDimension < patternElements[0][0][0].Length; inclusionDimension++ )
							{
								if (patternElements[zDim][firstDim][secondDim][inclusionDimension] != null)
								{
									ComponentPatternElement element = patternElements[zDim][firstDim][secondDim][inclusionDimension];
									if (returnDeleted || (!element.getDeleted()))
									{
										if (returnInclusions)
										{
											components.add(patternElements[zDim][firstDim][secondDim][inclusionDimension].getInclusionLocal());
										}
										else
										{
											components.add(patternElements[zDim][firstDim][secondDim][inclusionDimension]);
										}
									}
								}
							}
						}
					}
				}
				return components;
			}

			public virtual Sequence getElements(int dim0, int dim1, int dim2, bool returnInclusions, bool returnDeleted)
			{
				Sequence components = new Array();
				int zDim;	int firstDim;	int secondDim;	int inclusionDimension;
				for (zDim = 0; patternElements != null && zDim < dim0; zDim++ )
				{
					for (firstDim = 0; patternElements[0] != null && firstDim < dim1; firstDim++ )
					{
						for (secondDim = 0; patternElements[0][0] != null && secondDim < dim2; secondDim++ )
						{
							for (inclusionDimension = 0; patternElements[0][0][0] != null && inclusionDimension < patternElements[0][0][0].Length; inclusionDimension++ )
							{
								if (patternElements[zDim][firstDim][secondDim][inclusionDimension] != null)
								{
									ComponentPatternElement element = patternElements[zDim][firstDim][secondDim][inclusionDimension];
									if (returnDeleted || (!element.getDeleted()))
									{
										if (returnInclusions)
										{
											components.add(patternElements[zDim][firstDim][secondDim][inclusionDimension].getInclusionLocal());
										}
										else
										{
											components.add(patternElements[zDim][firstDim][secondDim][inclusionDimension]);
										}
									}
								}
							}
						}
					}
				}
				return components;
			}

			/// <summary>
			/// The four length helpers fall back to the current array when given null; a missing
			/// level counts as 0.
			/// </summary>
			private int getZeroDimension(ComponentPatternElement[][][][] inputArray)
			{
				if (inputArray == null)
				{
					inputArray = patternElements;
				}
				int length;
				if (inputArray != null)
				{
					length = inputArray.Length;
				}
				else
				{
					length = 0;
				}
				return length;
			}

			private int getFirstDimension(ComponentPatternElement[][][][] inputArray)
			{
				if (inputArray == null)
				{
					inputArray = patternElements;
				}
				int length;
				if ((inputArray != null) && (inputArray[0] != null))
				{
					length = inputArray[0].Length;
				}
				else
				{
					length = 0;
				}
				return length;
			}

			private int getSecondDimension(ComponentPatternElement[][][][] inputArray)
			{
				if (inputArray == null)
				{
					inputArray = patternElements;
				}
				int length;
				if ((inputArray != null) && (inputArray[0] != null) && (inputArray[0][0] != null))
				{
					length = inputArray[0][0].Length;
				}
				else
				{
					length = 0;
				}
				return length;
			}

			private int getThirdDimension(ComponentPatternElement[][][][] inputArray)
			{
				if (inputArray == null)
				{
					inputArray = patternElements;
				}
				int length;
				if ((inputArray != null) && (inputArray[0] != null) && (inputArray[0][0] != null) && (inputArray[0][0][0] != null))
				{
					length = inputArray[0][0][0].Length;
				}
				else
				{
					length = 0;
				}
				return length;
			}

			/// <summary>
			/// Reuses the previous array's element at the same indices if there is one. Otherwise
			/// it creates a new inclusion of the given version in the workspace's assembly, placed
			/// with the identity transform, links it to this pattern and wraps it as a copy that is
			/// not deleted.
			/// </summary>
			private ComponentPatternElement getNewPatternElement(int index0, int index1, int index2, int index3, RepositoryVersionReference newRvr)
			{
				ComponentPatternElement newElement = findPreviousElement(index0, index1, index2, index3, newRvr);
				ComponentPatternElement result;
				if (newElement != null)
				{
					result = newElement;
				}
				else
				{
					DesignAssembly owningAssembly = (DesignAssembly)((DesignWorkspace)operation.getOwner()).getOwnedDesignLocal();
					// The configuration id is taken only from an inclusion seed; a pattern seed
					// leaves it null for the new inclusion.
					java.lang.Integer configId = null;
					IPatternable seed = operation.getPatternSeed();
					if (seed is DesignInclusion)
					{
						DesignInclusion seedInclusion = (DesignInclusion)seed;
						configId = seedInclusion.getDesignConfigurationId();
					}
					DesignInclusion newInclusion = owningAssembly.newVersionInclusion(newRvr, TransformXYZ.IDENTITY_TRANSFORM, configId);
					newInclusion.setOwningPattern(operation);
					result = new ComponentPatternElement(newInclusion, false);
				}
				return result;
			}

			private ComponentPatternElement findPreviousElement(int index0, int index1, int index2, int index3, RepositoryVersionReference inputRvr)
			{
				ComponentPatternElement previousElement;
				if (previousComponentArray == null)
				{
					previousElement = null;
				}
				else
				{
					int previousFirstDim = getDimension(0, previousComponentArray);
					int previousSecondDim = getDimension(1, previousComponentArray);
					int previousThirdDim = getDimension(2, previousComponentArray);
					int previousFourthDim = getDimension(3, previousComponentArray);
					// Only indices inside all four previous lengths are looked up. The element's
					// inclusion version is not compared here, so the caller's version check does
					// not apply to copies found this way.
					if (index0 < previousFirstDim && index1 < previousSecondDim && index2 < previousThirdDim && index3 < previousFourthDim)
					{
						ComponentPatternElement element = previousComponentArray[index0][index1][index2][index3];
						if (element != null)
						{
							previousElement = element;
						}
						else
						{
							previousElement = null;
						}
					}
					else
					{
						previousElement = null;
					}
				}
				return previousElement;
			}

			/** 
			 * returns an element from the merged previous version and the current version's (incl. seed) incrlsuion and index.  
			 0,0,0,0 must return null  (this is the "seed" element).  Any index 3 is valid, except 0.
			 * if this returns non-null, newPatternElement may not have been called yet with those array indices anyway, or may be deleted if this>index>allowed
			 * cases
			 * not deleted, not in newPE - null
			 * deleted, not in newPE - deleted
			 * not deleted, both (same index) - null
			 * not deleted, both (diff index) - add new
			 * deleted, both (diff index) - add new
			 */
			private ComponentPatternElement getPatternElement(int index0, int index1, int index2, int index3)
			{
				ComponentPatternElement element;
				// The seed's own place always holds no copy.
				if ((index0 == 0) && (index1 == 0) && (index2 == 0))
				{
					element = null;
				}
				else
				{
					// rvr should == the rvr that describes the configuration/patternSeed.
					// Incorporates changes from the client ie: exclusion additions/deletions
					// gets objects from getPatternSeed, not from the location of the instance dimensions
					Sequence patternSeedInclusions = owner.patternSeed.getInclusionsForActiveConfig();
					// Seed-inclusion indices past the seed's current inclusion count get no
					// element.
					if (index3 < patternSeedInclusions.size())
					{
						// getDimension reads patternElements, which populate replaces only after
						// the whole new array is built, so these checks and the cache lookup below
						// see the array from before this rebuild.
						if (index0 >= getDimension(0) || index1 >= getDimension(1) || index2 >= getDimension(2) || index3 >= getDimension(3) || patternElements == null)
						{
							// this element did not exist at the time of the last execution.  
							// Needs to be constructed (and possibly modified by the client)
							DesignInclusion currentPatternSeedInclusion = (DesignInclusion)patternSeedInclusions.at(index3);
							RepositoryVersionReference currentRvr = currentPatternSeedInclusion.getVersion();
							element = getNewPatternElement(index0, index1, index2, index3, currentRvr);
						}
						else
						{
							// this element was cached, lets see if we can re-use it.
							ComponentPatternElement cachedElement = patternElements[index0][index1][index2][index3];
							if (cachedElement != null)
							{
								if (cachedElement.getInclusionLocal() != null)
								{
									RepositoryVersionReference cachedRvr = cachedElement.getInclusionLocal().getVersion();
									RepositoryVersionReference newRvr = ((DesignInclusion)patternSeedInclusions.at(index3)).getVersion();
									// Same version: the copy keeps its inclusion and deleted flag
									// in a new element wrapper.
									if (cachedRvr.Equals(newRvr))
									{
										element = new ComponentPatternElement(cachedElement.getInclusionLocal(), cachedElement.getDeleted());
									}
									else
									{
										// Version changed: a deleted copy stays deleted with no
										// inclusion, and a live one is rebuilt for the new
										// version.
										if (cachedElement.getDeleted())
										{
											element = new ComponentPatternElement(null, true);
										}
										else
										{
											element = getNewPatternElement(index0, index1, index2, index3, newRvr);
										}
									}
								}
								else
								{
									element = new ComponentPatternElement(cachedElement.getInclusionLocal(), cachedElement.getDeleted());
								}
							}
							else
							{
								RepositoryVersionReference newRvr = ((DesignInclusion)patternSeedInclusions.at(index3)).getVersion();
								element = getNewPatternElement(index0, index1, index2, index3, newRvr);
							}
						}
					}
					else
					{
						element = null;
					}
				}
				return element;
			}

			private IPatternable getPatternSeed()
			{
				return operation.getPatternSeed();
			}

			private int getPatternSeedSize()
			{
				return operation.getPatternSeedSize();
			}

			/// <summary>
			/// Builds the element array for the largest dimensions over all configurations, one
			/// element for each seed inclusion at every place the existence table marks; the
			/// seed's own place stays empty. Elements of the last run are reused where they fit.
			/// </summary>
			private void populate(Sequence configIdDimValsPairs)
			{
				// Stored before the array is built, so getCachedPatternDimensionsForAllConfigs and
				// later rebuilds see these dimensions.
				this.configIdDimValsPairs = configIdDimValsPairs;
				int[] maxDims = getMaxDimVals(configIdDimValsPairs);
				// A direction no configuration uses (-1) has one place; a circular pattern has no
				// third direction, as in initializeAfterSerialization.
				maxDims[0] = java.lang.Math.max(maxDims[0], 1);
				maxDims[1] = java.lang.Math.max(maxDims[1], 1);
				int maxDir2 = (patternType == CIRCULARPATTERNTYPE) ? 1 : java.lang.Math.max(maxDims[2], 1);
				// The seed size fixes the innermost length. getPatternElement returns null for
				// indices past the seed's active inclusions, so those entries stay empty.
				int seedSize = getPatternSeedSize();
				int[][][] usedElements = getElementExistanceProvider(maxDims[0], maxDims[1], maxDir2, configIdDimValsPairs);
				// Example: maxima [4, 2, -1] on a linear pattern with two seed inclusions give a 4
				// × 2 × 1 × 2 array; places the existence table leaves at 0 keep null entries.
				ComponentPatternElement[][][][] newElements = new ComponentPatternElement[maxDims[0]][][][];
				for (int d0 = 0; d0 < maxDims[0]; d0++)
				{
					newElements[d0] = new ComponentPatternElement[maxDims[1]][][];
					for (int d1 = 0; d1 < maxDims[1]; d1++)
					{
						newElements[d0][d1] = new ComponentPatternElement[maxDir2][];
						for (int d2 = 0; d2 < maxDir2; d2++)
						{
							newElements[d0][d1][d2] = new ComponentPatternElement[seedSize];
							for (int d3 = 0; d3 < seedSize; d3++)
							{
								if (usedElements[d0][d1][d2] == 1)
								{
									newElements[d0][d1][d2][d3] = getPatternElement(d0, d1, d2, d3);
								}
							}
						}
					}
				}
				// Assigned only after the loops, so each getPatternElement call above could still
				// read the previous array as its cache.
				patternElements = newElements;
			}

			/// <summary>
			/// Rebuilds the elements for new dimensions. Elements of the array that the previous
			/// restorer saved, or else of the current one, are reused at their places. Returns a
			/// restorer that keeps the array replaced here.
			/// </summary>
			public virtual Restorer repopulate(Sequence dims, Restorer previousRestorer)
			{
				// The array being replaced goes into the returned restorer, where a later
				// repopulate can reuse its copies.
				ComponentPatternElement[][][][] oldArray = patternElements;
				// A restorer from an earlier run supplies its saved array as the reuse source;
				// otherwise the array in use now is reused.
				setLocalPreviousComponentArray((previousRestorer is ComponentPatternRestorer) ? ((ComponentPatternRestorer)previousRestorer).getSavedComponentArray() : patternElements);
				populate(dims);
				return new ComponentPatternRestorer(null, oldArray);
			}

			/// <summary>
			/// Marks with 1 each place (d0, d1, d2) that some configuration's dimensions reach, and
			/// with 0 the others.
			/// </summary>
			private int[][][] getElementExistanceProvider(int maxDir0, int maxDir1, int maxDir2, Sequence configIdDimValsPairs)
			{
				// Directions of -1 or 0 become one place, so the table always has at least one
				// entry in each direction.
				maxDir0 = java.lang.Math.max(maxDir0, 1);
				maxDir1 = java.lang.Math.max(maxDir1, 1);
				maxDir2 = java.lang.Math.max(maxDir2, 1);
				int[][][] used = new int[maxDir0][][];
				for (int d0 = 0; d0 < maxDir0; d0++)
				{
					used[d0] = new int[maxDir1][];
					for (int d1 = 0; d1 < maxDir1; d1++)
					{
						used[d0][d1] = new int[maxDir2];
					}
				}
				ForwardIterator it = configIdDimValsPairs.start();
				while (it.hasMoreElements())
				{
					Sequence dims = (Sequence)((Pair)it.get()).second;
					int dim0 = ((java.lang.Integer)dims.at(0)).intValue();
					// A missing second or third count is treated as 1. Example: config [3, 2] and
					// config [4, 1] with maxima 4, 2, 1 mark d0 < 3 with d1 < 2, and d0 < 4 with
					// d1 < 1, leaving (3, 1, 0) unmarked.
					int dim1 = dims.size() > 1 ? ((java.lang.Integer)dims.at(1)).intValue() : 1;
					int dim2 = dims.size() > 2 ? ((java.lang.Integer)dims.at(2)).intValue() : 1;
					// Counts above the table size are clipped, and a count of 0 marks nothing for
					// that configuration.
					for (int d0 = 0; d0 < java.lang.Math.min(dim0, maxDir0); d0++)
						for (int d1 = 0; d1 < java.lang.Math.min(dim1, maxDir1); d1++)
							for (int d2 = 0; d2 < java.lang.Math.min(dim2, maxDir2); d2++)
								used[d0][d1][d2] = 1;
					it.advance();
				}
				return used;
			}

			private void setLocalPreviousComponentArray(ComponentPatternElement[][][][] previousComponentArray)
			{
				this.previousComponentArray = previousComponentArray;
			}
		}

		/// <summary>
		/// Carries the element array that a repopulate replaced, read back through
		/// getSavedComponentArray, along with an optional inner restorer.
		/// </summary>
		private class ComponentPatternRestorer : Restorer
		{
			private Restorer assemblyInclusionRestorer = null;
			private ComponentPatternElement[][][][] savedComponentArray = null;

			public ComponentPatternRestorer(Restorer assemblyInclusionRestorer, ComponentPatternElement[][][][] oldComponentArray)
			{
				this.assemblyInclusionRestorer = assemblyInclusionRestorer;
				savedComponentArray = oldComponentArray;
			}

			public override void restore()
			{
				// Only the inner restorer is replayed; the saved array is not written back here.
				if (assemblyInclusionRestorer != null)
				{
					assemblyInclusionRestorer.restore();
				}
			}

			public virtual ComponentPatternElement[][][][] getSavedComponentArray()
			{
				return savedComponentArray;
			}
		}

		/// <summary>
		/// Undoes removeFromDesign by re-registering the operation as a listener on whatever seed
		/// the owner has at restore time, then replaying the base removal's restorer.
		/// </summary>
		private class SeedListenerRestorer : Restorer
		{
			private ComponentPatternOperation owner;
			private readonly Restorer parentChanges;
			private readonly ComponentPatternOperation op;

			public SeedListenerRestorer(ComponentPatternOperation owner, ComponentPatternOperation op, Restorer parentChanges)
			{
				this.owner = owner;
				this.op = op;
				this.parentChanges = parentChanges;
			}

			public override void restore()
			{
				if (owner.patternSeed != null)
				{
					owner.patternSeed.registerTransformListener(op);
				}
				if (parentChanges != null)
				{
					parentChanges.restore();
				}
			}
		}
	}
}
