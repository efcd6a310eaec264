using java.lang;
using com.ms.vjsharp.cor;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.engineering.client;

namespace com.renvonix.engineering.app
{
	/// <summary>
	/// <code>BlockInferencePlugin</code> is the lastest base class derived from
	/// <code>BlockDefinitionPlugin</code> adding support for block inferences.
	/// </summary>
	public abstract class BlockInferencePlugin : BlockDefinitionPlugin
	{
		/// <code>Retrieves a sequence of geometric figures (line, arc, ellipse) used to 
		/// support the inference processing.
		/// <p>
		/// Default returns the primitive sources of known inferences.
		/// </p>
		/// </code>
		/// <param name="newPrimitive">
		/// Represents the new figure just created.
		/// </param>
		/// <returns>
		/// Sequence of {@link IBlockPrimitive}.
		/// </returns>
		[JavaFlags(0)]
		public virtual Sequence getInferencedPrimitives(IBlockPrimitive newPrimitive)
		{
			// Inference sources come first, in the order of the inferences, and the new figure is
			// always added last. A source shared by several inferences is added more than once.
			Sequence sequence = new Array();
			Sequence sequence2 = getListener().getInferenceConsort().getInferences();
			java.util.Enumeration enumerator = sequence2.elements();
			while (enumerator.hasMoreElements())
			{
				BlockInference blockInference = (BlockInference)enumerator.nextElement();
				IBlockPrimitive sourcePrimitive = blockInference.getSourcePrimitive();
				if (null != sourcePrimitive)
				{
                    sequence.add(sourcePrimitive);
				}
			}
            sequence.add(newPrimitive);
			return sequence;
		}

		/// <code>Processes an external keypress event.
		/// <p>
		/// This light-weight implementation supports clearing inference data with
		/// the <code>X</code> key.
		/// </p>
		/// </code>
		/// <param name="event">
		/// Represents the native operating system event.
		/// </param>
		/// <returns>
		/// True if the caller of this method should stop further processing
		/// of this native event.  Rules for how this information is used
		/// are based upon the event type.
		/// </returns>
		[JavaFlags(0)]
		public override bool processKeyPress(KeyEvent @event)
		{
			bool result;
			// 88 is the key code for X. The event is marked handled so that it is not processed
			// further.
			if (88 == @event.keyData)
			{
				@event.handled = true;
				getListener().clearBlockInferences();
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <code>Performs the default Horizontal/Vertical constraint application.
		/// <p>
		/// Dependent on the inference flags and the state of the hintlines.
		/// </p>
		/// </code>
		/// <exclude/>
		/// <param name="referencePt">
		/// Represents the point that is the source of a possible hint line.
		/// </param>
		[JavaFlags(4)]
		public virtual void applyHorzVertContraints(IReferencePointUV referencePt)
		{
			// Uses the hint lines that are currently active on the listener.
			applyHorzVertContraints(referencePt, getListener().getHintLines());
		}

		/// <code>Performs the default Horizontal/Vertical constraints application.
		/// <p>
		/// Dependent on the inference flags.
		/// </p>
		/// </code>
		/// <exclude/>
		/// <param name="referencePt">
		/// Perhaps null.   Represents the point that is the source of a possible
		/// hint line.  if null this is a no-op.
		/// </param>
		/// <param name="hintLines">
		/// Sequence of {@link LineUV}.  Typically a sequence of the current
		/// active hint lines for this listener.
		/// </param>
		[JavaFlags(4)]
		public virtual void applyHorzVertContraints(IReferencePointUV referencePt, Sequence hintLines)
		{
			// A null reference point, or a subclass that refuses, makes this a no-op.
			if (null != referencePt && canApplyHorzVertConstraints())
			{
				BlockListener listener = getListener();
				IBlockDefinitionSession session = listener.getSession();
				BlockInferenceConsort inferenceConsort = listener.getInferenceConsort();
				ForwardIterator start = hintLines.start();
				while (!start.atEnd())
				{
					LineUV lineUV = (LineUV)start.nextElement();
					// Only hint lines whose start point maps to a session reference point can add
					// a constraint.
					IReferencePointUV referencePoint = session.getReferencePoint(lineUV.getStart());
					if (null != referencePoint)
					{
						// A hint line that starts at the reference point itself is skipped, so
						// that a point is never constrained to itself.
						if (!referencePoint.getPoint().Equals(referencePt.getPoint()))
						{
							bool isHorizontalLine = lineUV.isHorizontal();
							bool isVerticalLine = lineUV.isVertical();
							if (isHorizontalLine || isVerticalLine)
							{
								// 1 marks a horizontal hint line and 2 a vertical one. A line that
								// reports both is treated as horizontal.
								int lineConstraintType = (!isHorizontalLine) ? 2 : 1;
								if (inferenceConsort.shouldApplyInference(lineConstraintType, true))
								{
									Sequence sequence = new Array();
                                    sequence.add(referencePt);
                                    sequence.add(referencePoint);
                                    session.addBlockRelations(lineConstraintType, sequence, false);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Subclasses override this to turn off horizontal and vertical inference. The default
		/// allows it.
		/// </summary>
		[JavaFlags(4)]
		public virtual bool canApplyHorzVertConstraints()
		{
			return true;
		}

		/// <summary>
		/// The default does nothing; subclasses may override it.
		/// </summary>
		[JavaFlags(4)]
		public virtual void constrainToInference(Sequence items)
		{
		}

		/// <code>Returns a sequence of the symbols to use for live preview of the
		/// inference state.
		/// <p>
		/// Sequence will consist of a preview symbol for each inference source
		/// primitive and, if a new figure is given, the new figure symbol.
		/// </p>
		/// </code>
		/// <exclude/>
		/// <param name="newFigure">
		/// If not null represents an uncommitted new figure.
		/// </param>
		/// <returns>
		/// Sequence of {@link DisplaySymbol}.
		/// </returns>
		[JavaFlags(4)]
		public virtual Sequence getPreviewDisplaySymbols(FigureUV newFigure)
		{
			return getPreviewDisplaySymbols(newFigure, null);
		}

		/// <code>Returns a sequence of the symbols to use for live preview of the
		/// inference state.
		/// <p>
		/// Sequence will consist of a preview symbol for each inference source
		/// primitive and, if a new figure is given, the new figure symbol.
		/// </p>
		/// </code>
		/// <exclude/>
		/// <param name="newFigure">
		/// If not null represents an uncommitted new figure.
		/// </param>
		/// <param name="newFigurePreviewSymbol">
		/// If not null represents a non-live prototype for displaying a set of 
		/// new figures with inference indicators.   Its color and pen width are
		/// set by this method.   If this parameter is null a default preview
		/// symbol will be created by this method.
		/// </param>
		/// <returns>
		/// Sequence of {@link DisplaySymbol}.
		/// </returns>
		[JavaFlags(4)]
		public virtual Sequence getPreviewDisplaySymbols(FigureUV newFigure, DisplaySymbol newFigurePreviewSymbol)
		{
			Sequence sequence = new Array();
			Sequence sequence2 = new Array();
			// Inferences are grouped by source primitive, so each source gets a single preview
			// symbol that carries all of its icons.
			HashMap hashMap = new HashMap();
			BlockListener listener = getListener();
			ConstraintSymbolFrameBuilder constraintSymbolFrameBuilder = listener.getConstraintSymbolFrameBuilder();
			BlockInferenceConsort inferenceConsort = listener.getInferenceConsort();
			Sequence inferences = inferenceConsort.getInferences();
			ForwardIterator forwardIterator = inferences.start();
			while (!forwardIterator.atEnd())
			{
				BlockInference blockInference = (BlockInference)forwardIterator.nextElement();
				IBlockPrimitive sourcePrimitive = blockInference.getSourcePrimitive();
				if (null != sourcePrimitive)
				{
					HashMapIterator hashMapIterator = hashMap.find(sourcePrimitive);
					if (hashMapIterator.atEnd())
					{
						hashMap.add(sourcePrimitive, new Array(1, blockInference));
					}
					else
					{
						Sequence sequence3 = (Sequence)hashMapIterator.value();
                        sequence3.add(blockInference);
					}
				}
				else
				{
					// Inferences with no source primitive place their icon only on the new figure.
					int constraintType = blockInference.getConstraintType();
					int imageID_UV = constraintSymbolFrameBuilder.getImageID_UV(constraintType);
					if (-1 != imageID_UV)
					{
						// An inference that will not be applied is shown in the grey colour value;
						// one that will be applied uses -1.
						int iconColor = (!inferenceConsort.shouldApplyInference(constraintType)) ? -8355712 : -1;
                        sequence2.add(new Pair(new Integer(imageID_UV), new Integer(iconColor)));
					}
				}
			}
			HashMapIterator hashMapIterator2 = hashMap.begin();
			while (!hashMapIterator2.atEnd())
			{
				IBlockPrimitive blockPrimitive = (IBlockPrimitive)hashMapIterator2.key();
				Sequence value = (Sequence)hashMapIterator2.value();
				Sequence availablePositionsOnSource = constraintSymbolFrameBuilder.getAvailablePositionsOnSource(blockPrimitive);
				DisplaySymbol previewSolidSymbol = getPreviewSolidSymbol(blockPrimitive.getFigure());
				Sequence sequence4 = new Array();
				int sourceSlotNumber = 0;
				ForwardIterator forwardIterator3 = value.start();
				while (!forwardIterator3.atEnd())
				{
					BlockInference blockInference2 = (BlockInference)forwardIterator3.nextElement();
					// The counter goes up even when an inference has no icon, so such an inference
					// still uses up a slot position.
					sourceSlotNumber++;
					int constraintType2 = blockInference2.getConstraintType();
					int imageID_UV2 = constraintSymbolFrameBuilder.getImageID_UV(constraintType2);
					// Icons are matched to the free slots on the source in order. Once the
					// inferences for a source outnumber its slots, the extra ones are left out.
					// For example, 3 inferences on a source with 2 slots show only the first two.
					if (-1 != imageID_UV2 && sourceSlotNumber <= availablePositionsOnSource.size())
					{
						int slotIconColor = (!inferenceConsort.shouldApplyInference(constraintType2)) ? -8355712 : -1;
                        sequence4.add(new Pair(new Integer(imageID_UV2), new Pair(availablePositionsOnSource.at(sourceSlotNumber - 1), new Integer(slotIconColor))));
                        sequence2.add(new Pair(new Integer(imageID_UV2), new Integer(slotIconColor)));
					}
				}
				previewSolidSymbol.setImages(sequence4);
                sequence.add(previewSolidSymbol);
				hashMapIterator2.advance();
			}
			// With no new figure, only the source symbols are returned, and any icons gathered for
			// the new figure are dropped.
			if (null == newFigure)
			{
				return sequence;
			}
			if (null == newFigurePreviewSymbol)
			{
				newFigurePreviewSymbol = getPreviewSolidSymbol(newFigure);
			}
			else
			{
				// A prototype symbol passed in by the caller is changed in place: it gets the
				// light preview colour and pen width 0.
				newFigurePreviewSymbol.setColor(listener.getLightPreviewColor());
				newFigurePreviewSymbol.setPenWidth(0);
			}
			Sequence sequence5 = new Array();
			if (!sequence2.isEmpty())
			{
				int newFigureSlotNumber = 0;
				Sequence availablePositionsOnSource2 = constraintSymbolFrameBuilder.getAvailablePositionsOnSource(newFigure);
				ForwardIterator forwardIterator2 = sequence2.start();
				while (!forwardIterator2.atEnd())
				{
					Pair pair = (Pair)forwardIterator2.nextElement();
					Integer imageIDValue = (Integer)pair.first;
					Integer iconColorValue = (Integer)pair.second;
					newFigureSlotNumber++;
					// Icons that do not fit the new figure's slots are dropped, following the same
					// positional rule as for the sources.
					if (newFigureSlotNumber <= availablePositionsOnSource2.size())
					{
                        sequence5.add(new Pair(imageIDValue, new Pair(availablePositionsOnSource2.at(newFigureSlotNumber - 1), iconColorValue)));
					}
				}
			}
			newFigurePreviewSymbol.setImages(sequence5);
            sequence.add(newFigurePreviewSymbol);
			return sequence;
		}

		[JavaFlags(20)]
		public void processInferences(Sequence primitives)
		{
			IBlockDefinitionSession session = getSession();
			BlockInferenceConsort inferenceConsort = getListener().getInferenceConsort();
			Sequence inferences = inferenceConsort.getInferences();
			Sequence sequence = new Array();
			// If either sequence is empty, nothing is applied.
			if (!primitives.isEmpty() && !inferences.isEmpty())
			{
				java.util.Enumeration enumerator = inferences.elements();
				while (enumerator.hasMoreElements())
				{
					BlockInference blockInference = (BlockInference)enumerator.nextElement();
					int constraintType = blockInference.getConstraintType();
					if (inferenceConsort.shouldApplyInference(constraintType))
					{
						IReferenceFigureUV referenceFigureUV = null;
						IBlockPrimitive sourcePrimitive = blockInference.getSourcePrimitive();
						if (null == sourcePrimitive)
						{
							referenceFigureUV = blockInference.getSourceReferenceFigure();
						}
						// With neither a source primitive nor a reference figure, the constraint
						// is applied to the given primitives alone, with no transaction of its
						// own.
						if (null == sourcePrimitive && null == referenceFigureUV)
						{
                            session.addBlockRelations(constraintType, primitives, true);
						}
						else
						{
                            session.openChangeTransaction();
                            sequence.clear();
							if (null != sourcePrimitive)
							{
                                sequence.add(new Pair(sourcePrimitive, blockInference.getHelpPoint()));
								// The source figure is pushed to the front only for this one call
								// and popped again right after, so the caller's sequence comes
								// back unchanged. primitives.back() is therefore still the
								// caller's last figure, and the help point is paired with both the
								// source and that figure.
								primitives.pushFront(sourcePrimitive);
							}
							else
							{
                                sequence.add(new Pair(referenceFigureUV, blockInference.getHelpPoint()));
								primitives.pushFront(referenceFigureUV);
							}
                            sequence.add(new Pair((IBlockPrimitive)primitives.back(), blockInference.getHelpPoint()));
							// Each inference that has a source gets its own change transaction. If
							// adding the relations returns false, only that transaction is
							// cancelled, and the inferences before it stay committed.
							bool relationsAdded = session.addBlockRelations(constraintType, primitives, sequence, true, true);
							primitives.popFront();
							if (!relationsAdded)
							{
                                session.cancelChangeTransaction();
							}
							else
							{
                                session.closeChangeTransaction();
							}
						}
					}
				}
			}
		}
	}
}
