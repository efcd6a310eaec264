/*
 * Gathers input for a shell operation: a standard thickness parameter, faces to remove, a map from
 * faces to individual thicknesses, and an inside flag. The current interest area decides whether
 * selection changes go into the removed-face list or the thickness map. Switching areas reselects
 * that area's stored faces under a guard flag, so the reselection is not taken as user input. With
 * constantRatios on, changing the standard thickness or one face's thickness scales the other
 * stored thicknesses by the same ratio. newOperation hands the collected data to the factory, and
 * updateCurrentOperation loads it back from an existing operation.
 */
using com.renvonix.parametrics;
using com.renvonix.utils;

using com.fenvovio.jgl;

using java.util;

namespace com.renvonix.design.client
{
	public sealed class ShellMediator
		: TopologyMediator
	{
		/// <summary>
		/// Standard thickness in display units; it seeds lastThickness.
		/// </summary>
		public static double DEFAULT_THICKNESS = 0.001;

		public static readonly InterestArea SELECT_REMOVED_FACES =
			new InterestArea();

		public static readonly InterestArea SELECT_MULTITHICK_FACES =
			new InterestArea();

		public static readonly InterestArea SET_STANDARD_THICKNESS =
			new InterestArea();

		/// <summary>
		/// True while stored faces are being reselected, so noteChanges skips updateSelection for
		/// the events this causes.
		/// </summary>
		private bool settingInterestAreaSelection = false;
		private IDoubleParameter thickness;
		private double lastThickness = DEFAULT_THICKNESS;
		private bool shellInside = true;
		private bool constantRatios = false;
		private Sequence removedFaces = new Array();
		/// <summary>
		/// Maps each FaceInstance to a boxed Double thickness; the order of its keys gives the
		/// indexes used by the index-based accessors.
		/// </summary>
		private LinearMap facePairs = new LinearMap();

		public ShellMediator(DesignContext context)
			: base(context, java.lang.Class.FromType(typeof(IShellOperation)))
		{
		}

		public override bool canCommit()
		{
			return isThicknessValid();
		}

		public bool getConstantRatios()
		{
			return constantRatios;
		}

		public double getFaceThickness(int faceIndex)
		{
			return getFaceThickness((FaceInstance)
				facePairs.getKeys().at(faceIndex));
		}

		public double getFaceThickness(FaceInstance face)
		{
			return ((java.lang.Double) facePairs.get(face)).doubleValue();
		}

		public Sequence getMultiThickFaces()
		{
			return facePairs.getKeys();
		}

		public bool getShellInside()
		{
			return shellInside;
		}

		public IDoubleParameter getThickness()
		{
			setParameters();
			return thickness;
		}

		public Sequence getRemovedFaces()
		{
			return removedFaces;
		}

		public bool isThicknessValid()
		{
			return thickness != null && thickness.isValid() &&
					BoundsChecker.checkDistance(thickness.getDouble());
		}

		public override void noteChanges(object argument)
		{
			// Selections are ignored while the standard thickness is being set and during an
			// area-change reselection.
			if (isActive() && argument is Selection &&
				getCurrentInterestArea() != SET_STANDARD_THICKNESS &&
				!settingInterestAreaSelection)
			{
				updateSelection((Selection) argument);
			}

			base.noteChanges(argument);
		}

		public override void setCurrentInterestArea(InterestArea currentInterestArea)
		{
			setCurrentInterestArea(currentInterestArea, false);
		}

		/// <summary>
		/// When onDeactivate is true, reselection is skipped and only the base area changes.
		/// Entering a face area from a different one selects that area's stored faces; if the map
		/// has no keys, the selection is cleared.
		/// </summary>
		public void setCurrentInterestArea(InterestArea currentInterestArea,
			bool onDeactivate)
		{
			if (!onDeactivate)
			{
				if (currentInterestArea == SELECT_REMOVED_FACES ||
					currentInterestArea == SELECT_MULTITHICK_FACES)
				{
					if (currentInterestArea != getCurrentInterestArea())
					{
						settingInterestAreaSelection = true;
						if (currentInterestArea == SELECT_REMOVED_FACES)
						{
							selectAll(removedFaces);
						}
						else
						{
							settingInterestAreaSelection = true;
							Sequence keys = facePairs.getKeys();
							if (keys != null)
							{
								selectAll(keys);
							}
							else
							{
								removeAll();
							}
						}
						settingInterestAreaSelection = false;
					}
				}
			}

			base.setCurrentInterestArea(currentInterestArea);
		}

		public void setConstantRatios(bool constantRatios)
		{
			this.constantRatios = constantRatios;
		}

		public void setFaceThickness(int faceIndex, double newThickness)
		{
			setFaceThickness((FaceInstance) facePairs.getKeys().at(faceIndex),
				newThickness);
		}

		/// <summary>
		/// The face must already be in the map. Under constantRatios, changing a face from 2 to 3
		/// gives a ratio of 1.5, so another face at 4 becomes 6 and the standard thickness is
		/// multiplied by 1.5 as well.
		/// </summary>
		public void setFaceThickness(FaceInstance face, double newThickness)
		{
			java.lang.Double oldThickness = (java.lang.Double) facePairs.get(face);
			ErrorHandling.assert(oldThickness != null);

			// The stored value is made positive, and the ratio uses the same positive value. An
			// old thickness of zero gives no usable ratio, so the other values stay as they are.
			facePairs.put(face, new java.lang.Double(java.lang.Math.abs(newThickness)));

			double ratio = java.lang.Math.abs(newThickness) / oldThickness.doubleValue();

			if (constantRatios && oldThickness.doubleValue() != 0.0)
			{
				Sequence keys = facePairs.getKeys();
				for (int i = 0; i < keys.size(); ++ i)
				{
					FaceInstance currentFace = (FaceInstance) keys.at(i);
					if (currentFace != face)
					{
						facePairs.put(currentFace, new java.lang.Double(
							((java.lang.Double) facePairs.get(currentFace)).doubleValue() *
							ratio));
					}
				}

				// The faces are already scaled above, so they are not scaled again here.
				constantRatios = false;
				// The finally block turns constantRatios back on even if setThickness throws.
				try
				{
					setThickness(new java.lang.Double(getThickness().getDouble().doubleValue() *
						ratio));
				}
				finally
				{
					constantRatios = true;
				}
			}
		}

		public void setShellInside(bool shellInside)
		{
			this.shellInside = shellInside;
		}

		/// <summary>
		/// With constantRatios on and a nonzero old value, every face in the map is scaled by the
		/// absolute new value divided by the old value. For example, going from 0.01 to -0.02 gives
		/// a ratio of 2, which doubles each face value.
		/// </summary>
		public void setThickness(object thickness)
		{
			setParameters();

			double oldThickness = this.thickness.getDoubleValue();

			modifyParameterValue(this.thickness, thickness);

			double newThickness =
				java.lang.Math.abs(this.thickness.getDoubleValue());

			if (constantRatios && oldThickness != 0.0)
			{
				double ratio = newThickness / oldThickness;

				Sequence keys = facePairs.getKeys();

				for (int i = 0; i < keys.size(); ++ i)
				{
					FaceInstance face = (FaceInstance) keys.at(i);
					facePairs.put(face, new java.lang.Double(
						((java.lang.Double) facePairs.get(face)).doubleValue() *
						ratio));
				}
			}
		}

		/// <summary>
		/// Splits the map into parallel face and thickness arrays in key order. It then replaces
		/// each FaceInstance in removedFaces with its underlying face in place before calling the
		/// factory.
		/// </summary>
		public override ITopologyOperation newOperation()
		{
			Sequence tempFaces = new Array();
			Sequence faces = facePairs.getKeys();
			double[] tempThicknesses = new double[0];
			if (faces != null)
			{
				tempThicknesses = new double[faces.size()];
				for (int i = 0; i < faces.size(); ++ i)
				{
					object face = faces.at(i);
					tempFaces.add(((FaceInstance) face).getFace());
					tempThicknesses[i] =
						((java.lang.Double) facePairs.get(face)).doubleValue();
				}
			}

			ForwardIterator iterator = removedFaces.start();
			while (!iterator.atEnd())
			{
				FaceInstance face = (FaceInstance) iterator.get();
				removedFaces.replace(face, face.getFace());
				iterator.advance();
			}

			ITopologyOperation newOperation =
				getFactory().newShellOperation(
					removedFaces, thickness, tempFaces,
						new com.fenvovio.jgl.adapters.DoubleArray(tempThicknesses),
						shellInside);

			return newOperation;
		}

		public override void onDeactivate()
		{
			removedFaces.clear();
			facePairs.clear();
			setCurrentInterestArea(SELECT_REMOVED_FACES, true);

			base.onDeactivate();
		}

		/// <summary>
		/// Keeps the thickness in display units across the reset and drops the parameter, so
		/// onSetParameters must supply a new one.
		/// </summary>
		public override void onResetParameters()
		{
			base.onResetParameters();

			lastThickness =
				modelToDisplayDistanceUnits(thickness.getDoubleValue());

			thickness = null;
		}

		/// <summary>
		/// An existing operation supplies its own thickness parameter; otherwise one is built from
		/// lastThickness converted to model units.
		/// </summary>
		public override void onSetParameters()
		{
			base.onSetParameters();

			IShellOperation shellOperation =
				(IShellOperation) getCurrentOperation();
			thickness = (shellOperation != null) ?
				shellOperation.getThickness() :
				newDoubleParameter(displayToModelDistanceUnits(lastThickness));
		}

		/// <summary>
		/// Pairs each multi-thickness face instance with the thickness at the same index, selects
		/// the removed faces, and then enters the removed-face area.
		/// </summary>
		public override void updateCurrentOperation()
		{
			IShellOperation shellOperation =
				(IShellOperation) getCurrentOperation();

			shellInside = shellOperation.shellInside();

			int i = 0;
			Container v = getTopologyInstances(
				shellOperation.getMultiThickFaces());

			com.fenvovio.jgl.adapters.DoubleArray thicknesses =
				shellOperation.getThicknesses();

			ForwardIterator iterator = v.start();

			while (!iterator.atEnd())
			{
				facePairs.add(
					new com.fenvovio.jgl.Pair(
					iterator.get(), thicknesses.at(i)));
				++ i;
				iterator.advance();
			}

			selectTargetTopology(shellOperation.getRemovedFaces());

			setCurrentInterestArea(SELECT_REMOVED_FACES);
		}

		/// <summary>
		/// Removed elements leave whichever collection the current area owns. An added face without
		/// a surface joins the map at the standard thickness, leaving removedFaces, when the
		/// multi-thickness area is active and the thickness is valid. In any other case it moves
		/// out of the map into removedFaces. Faces that do have a surface are removed from the
		/// selection again.
		/// </summary>
		private void updateSelection(Selection selection)
		{
			if(selection.countRemovedElements() > 0)
			{
				Container removedElements = selection.getRemovedElements();
				Enumeration iter = removedElements.elements();
				while (iter.hasMoreElements())
				{
					object item = iter.nextElement();
					if (getCurrentInterestArea() == SELECT_MULTITHICK_FACES)
					{
						facePairs.remove(item);
					}
					else
					{
						removedFaces.remove(item);
					}
				}
			}

			if(selection.countAddedElements() > 0)
			{
				Enumeration iter = selection.getAddedElements().elements();
				while (iter.hasMoreElements())
				{
					object item = iter.nextElement();
					if (item is FaceInstance)
					{
						if (((FaceInstance) item).getSurface() == null)
						{
							if (getCurrentInterestArea() ==
								SELECT_MULTITHICK_FACES &&
								isThicknessValid())
							{
								if (removedFaces.contains(item))
								{
									removedFaces.remove(item);
								}

								Sequence keys = facePairs.getKeys();
								if (keys == null || ! keys.contains(item))
								{
									facePairs.add(new com.fenvovio.jgl.Pair(
										item, thickness.getDouble()));
								}
							}
							else
							{
								Sequence keys = facePairs.getKeys();
								if (keys != null && keys.contains(item))
								{
									facePairs.remove(item);
								}

								if (!removedFaces.contains(item))
								{
									removedFaces.add(item);
								}
							}
						}
						else
						{
							selection.remove(item);
						}
					}
				}
			}
		}
	}
}
