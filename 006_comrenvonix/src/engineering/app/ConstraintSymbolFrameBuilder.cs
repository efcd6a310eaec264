using com.ms.vjsharp.cor;
namespace com.renvonix.engineering.app
{
	
	
	using System;
	using com.renvonix.design;
	using com.renvonix.engineering.client;
	using com.renvonix.engineering.ui;
	using com.renvonix.geometry;
	using com.renvonix.ui.directX;
	using com.renvonix.design.sketchXYZ;
	using com.renvonix.constraint;
	using com.renvonix.client;
	using com.renvonix.dcm;
	using com.renvonix.executive.locale;
	using com.renvonix.ui;
	using com.renvonix.utils;
	using com.ms.wfc.ui;
	using com.fenvovio.jgl;
	using com.fenvovio.jgl.algorithms;
	using Array = com.fenvovio.jgl.Array;
	using Enumeration = java.util.Enumeration;
	using Observer = java.util.Observer;
	using Observable = java.util.Observable;
	
	/// <summary> 
	/// This class is responsible for creating the visual representations of the constraint
	/// symbols.
	/// </summary>
	[JavaInterfaces("1;com/renvonix/engineering/IConstraintSymbolConstants;")]
	public sealed partial class ConstraintSymbolFrameBuilder:IConstraintSymbolConstants
	{
		/// <summary> The number of pixels (in screen distance) to offset the token
		/// from the edge of the primitive.
		/// </summary>
		private const int STANDARD_SYMBOL_OFFSET = 6;
		
		/// <summary> The number of pixels (in screen distance) to offset the token
		/// from the edge of the primitive.
		/// </summary>
		private const int LARGE_SYMBOL_OFFSET	= 14;
		
		private ISketchListener listener;
		private ConstraintSymbolConsort consort;
		private FrameAdapter rootFrame;
		private double symbolOffset;
		private string profileOptionsKey;
		
		private Observer constraintSymbolObserver;
		
		public class ConstraintSymbolObserver : Observer
		{
			private ConstraintSymbolFrameBuilder Owner;
			
			/// <summary>
			/// Notify me when somebody alerts me.
			/// </summary>
			public virtual void  update(Observable sender, Object argument)
			{
				// Only events that the current listener recognises as its own kind are handled. A
				// builder attached to a block listener ignores 3D sketch events, and the reverse
				// holds too.
				if ((Owner.listener is BlockListener) && (((BlockListener) Owner.listener).isBlockEvent(argument)))
				{
					ObservationSummary summary = (ObservationSummary) argument;
					Sequence notes = summary.getAllNotes();
					IBlockDefinitionSession session = ((BlockListener)Owner.listener).getContext().getSession();
					HashSet filter = new HashSet();
					ForwardIterator iterator = notes.start();
					while (!iterator.atEnd())
					{
						ObservationNote note = (ObservationNote)iterator.nextElement();
						
						Object notedObject = note.getObject();
						Object parent = note.getParent();
						Object adjective = note.adjective;
						int type = note.type;
						
						// Selection notes and transform changes are skipped, because neither
						// needs the symbols on the affected primitives to be rebuilt.
						if (type == ObservationNote.SELECT || IEngineeringSession.TRANSFORM.Equals(adjective))
						{
							continue;
						}
						
						if (type == ObservationNote.ADD)
						{
							// When a constraint is added, its reference figures are
							// queued rather than the constraint itself. The symbols then follow
							// the figures it constrains.
							if (notedObject is IConstraintUV)
							{
								Copying.copy(((IConstraint) notedObject).getReferenceFigures(), filter);
							}
						}
						else if (type == ObservationNote.MODIFY)
						{
							if (notedObject is IBlockPrimitive)
							{
								filter.add(notedObject);
							}
							else if (notedObject is IReferenceFigureUV)
							{
								// Other value changes on a reference figure are ignored. Only a
								// fix or unfix alters which fixed symbols are shown.
								if (IBlockDefinitionSession.FIX_GEOMETRY.Equals(adjective) || IBlockDefinitionSession.UNFIX_GEOMETRY.Equals(adjective))
								{
									filter.add(notedObject);
								}
							}
						}
						else if (type == ObservationNote.REMOVE)
						{
							if ((notedObject is IBlockPrimitive) || (notedObject is IConstraintUV))
							{
								filter.add(notedObject);
							}
						}
						// end while
					}
					
					// An event whose notes were all filtered out triggers no update, so the symbol
					// frames stay as they are.
					if (filter.size() > 0)
					{
						Owner.updateOnChange(filter);
					}
				}
				else if ((Owner.listener is com.renvonix.design.app.sketchXYZ.SketchXYZListener) && (((com.renvonix.design.app.sketchXYZ.SketchXYZListener) Owner.listener).isSketchXYZEvent(argument)))
				{
					com.renvonix.utils.ObservationSummary summary = (com.renvonix.utils.ObservationSummary) argument;
					Sequence notes = summary.getAllNotes();
					com.renvonix.design.sketchXYZ.ISketchXYZSession session = ((com.renvonix.design.app.sketchXYZ.SketchXYZListener)Owner.listener).getContext().getSession();
					HashSet filter = new HashSet();
					ForwardIterator iterator = notes.start();
					while (!iterator.atEnd())
					{
						com.renvonix.utils.ObservationNote note = (com.renvonix.utils.ObservationNote)iterator.nextElement();
						
						Object notedObject = note.getObject();
						Object parent = note.getParent();
						Object adjective = note.adjective;
						int type = note.type;
						
						// The 3D branch mirrors the block branch above, with the XYZ constraint,
						// primitive and reference-figure types in place of the UV ones.
						if (type == com.renvonix.utils.ObservationNote.SELECT || IEngineeringSession.TRANSFORM.Equals(adjective))
						{
							continue;
						}
						
						if (type == com.renvonix.utils.ObservationNote.ADD)
						{
							if (notedObject is IConstraintXYZ)
							{
								Copying.copy(((IConstraint) notedObject).getReferenceFigures(), filter);
							}
						}
						else if (type == (com.renvonix.utils.ObservationNote.MODIFY))
						{
							if (notedObject is IFigurePrimitiveXYZ)
							{
								filter.add(notedObject);
							}
							else if (notedObject is IReferenceFigureXYZ)
							{
								if (ISketchXYZSession.FIX_GEOMETRY.Equals(adjective) || ISketchXYZSession.UNFIX_GEOMETRY.Equals(adjective))
								{
									filter.add(notedObject);
								}
							}
						}
						else if (type == (com.renvonix.utils.ObservationNote.REMOVE))
						{
							if ((notedObject is IFigurePrimitiveXYZ) || (notedObject is IConstraintXYZ))
							{
								filter.add(notedObject);
							}
						}
						// end while
					}
					
					if (filter.size() > 0)
					{
						Owner.updateOnChange(filter);
					}
				}
			}

			public ConstraintSymbolObserver(ConstraintSymbolFrameBuilder enclosingInstance)
			{
				Owner = enclosingInstance;
			}
		}
		/// <summary> Constructs a new builder.
		/// </summary>
		/// <param name="listener">
		/// The sketch listener whose symbols are built.</param>
		/// <param name="profileOptionsKey">
		/// The key of the user profile options for this sketch.</param>
		public ConstraintSymbolFrameBuilder(ISketchListener listener, System.String profileOptionsKey):base()
		{
			InitBlock();
			this.listener = listener;
			// The consort is taken from the listener once and is used for the builder's whole
			// life.
			consort = listener.getConstraintSymbolConsort();
			this.profileOptionsKey = profileOptionsKey;
		}
		
		private void  InitBlock()
		{
			// The observer is created once per builder, so activate and deactivate add and remove
			// the same instance.
			constraintSymbolObserver = new ConstraintSymbolObserver(this);
		}
		
		/// <summary> Enables the symbol builder.
		/// </summary>
		public void activate()
		{
			// Until this call the builder receives no change events. deactivate must be called to
			// stop it receiving them.
			listener.getConstraintSymbolAlerter().addObserver(constraintSymbolObserver);
		}
		
		/// <summary> Disables the symbol builder.
		/// </summary>
		public void deactivate()
		{
			listener.getConstraintSymbolAlerter().deleteObserver(constraintSymbolObserver);
		}
		
		/// <summary> Forces a complete regeneration of all constraint symbols for the sketch. This
		/// clears out any cached data needed for efficient symbol generation.
		/// </summary>
		public void  forceRegenerate()
		{
			// get the primitives
			Sequence allPrimitives, guidePrimitives;
			allPrimitives = listener.getDisplayPrimitives();
			guidePrimitives = listener.getGuidePrimitives();
			
			// clear all symbols
			Copying.copy(guidePrimitives, allPrimitives);
			ForwardIterator i = allPrimitives.start();
			while (!i.atEnd())
			{
				Object primitiveObject = i.nextElement();
				FrameAdapter symbolRootFrame = getSymbolRootFrame(primitiveObject);
				removeFrame(symbolRootFrame);
			}

			// clear cache, regenerate will do it all
			consort.reset();
		}
		
		
		/// <summary> Gets the cursor associated with a specific symbol.
		/// </summary>
		public Cursor getCursor(ConstraintSymbol symbol)
		{
			if (symbol == null)
			{
				return null;
			}
			
			// Unknown types fall back to the generic constraint cursor.
			System.String cursorImageName = "CONSTRAINT_SYMBOL_CURSOR";
			
			switch (symbol.getConstraintType())
			{
				
				case IConstraintSymbol.HORIZONTAL:  
					cursorImageName = "HORIZONTAL_CURSOR";
					break;
				
				case IConstraintSymbol.VERTICAL:  
					cursorImageName = "VERTICAL_CURSOR";
					break;
				
				case IConstraintSymbol.PARALLEL:  
					cursorImageName = "PARALLEL_CURSOR";
					break;
				
				case IConstraintSymbol.PERPENDICULAR:  
					cursorImageName = "PERPENDICULAR_CURSOR";
					break;
				
				// Radial perpendicular uses the same cursor as perpendicular.
				case IConstraintSymbol.RADIAL_PERPENDICULAR:  
					cursorImageName = "PERPENDICULAR_CURSOR";
					break;

				case IConstraintSymbol.TANGENT:  
					cursorImageName = "TANGENT_CURSOR";
					break;
				
				case IConstraintSymbol.COLLINEAR:  
					cursorImageName = "COLLINEAR_CURSOR";
					break;
				
				case IConstraintSymbol.EQUAL:  
					cursorImageName = "EQUAL_CURSOR";
					break;
				
				case IConstraintSymbol.MIDPOINT:  
					cursorImageName = "MIDPOINT_CURSOR";
					break;
				
				case IConstraintSymbol.CONCENTRIC:  
					cursorImageName = "CONCENTRIC_CURSOR";
					break;
				
				case IConstraintSymbol.CORADIAL:  
					cursorImageName = "CORADIAL_CURSOR";
					break;
				
				case IConstraintSymbol.COINCIDENT:  
					cursorImageName = "COINCIDENT_CURSOR";
					break;
				
				case IConstraintSymbol.INTERSECTION:  
					cursorImageName = "INTERSECTION_CURSOR";
					break;
				
				case IConstraintSymbol.SYMMETRIC:  
					cursorImageName = "SYMMETRIC_CURSOR";
					break;
				
				case IConstraintSymbol.FIXED:  
					cursorImageName = "FIXED_CURSOR";
					break;

				case IConstraintSymbol.ASSOCIATION: 
					cursorImageName = "ASSOCIATION_CURSOR";
					break;
			}
			
			return (Cursor) LImage.getLocalizedImage(cursorImageName);
		}
		
		/// <summary> Gets the cursor associated with a specific symbol.
		/// </summary>
		public Cursor getCursorXYZ(ConstraintSymbol symbol)
		{
			if (symbol == null)
			{
				return null;
			}
			
			// 3D types with no cursor of their own, such as the equal variants, get the generic
			// cursor.
			System.String cursorImageName = "CONSTRAINT_SYMBOL_CURSOR";
			
			switch (symbol.getConstraintType())
			{
				
				case IConstraintSymbolXYZ.PARALLEL:  
					cursorImageName = "PARALLEL_CURSOR";
					break;
				
				case IConstraintSymbolXYZ.PERPENDICULAR:  
					cursorImageName = "PERPENDICULAR_CURSOR";
					break;
				
				case IConstraintSymbolXYZ.TANGENT:  
					cursorImageName = "TANGENT_CURSOR";
					break;
				
				case IConstraintSymbolXYZ.CONCENTRIC:  
					cursorImageName = "CONCENTRIC_CURSOR";
					break;
				
				case IConstraintSymbolXYZ.COINCIDENT:  
					cursorImageName = "COINCIDENT_CURSOR";
					break;
				
				case IConstraintSymbolXYZ.SYMMETRIC:  
					cursorImageName = "SYMMETRIC_CURSOR";
					break;
				
				case IConstraintSymbolXYZ.FIXED:  
					cursorImageName = "FIXED_CURSOR";
					break;

				case IConstraintSymbolXYZ.ATPOINT:  
					cursorImageName = "AT_POINT_CURSOR";
					break;

				case IConstraintSymbolXYZ.COLLINEAR:  
					cursorImageName = "COLLINEAR_CURSOR";
					break;
				
				case IConstraintSymbolXYZ.TANGENT_CONTINUOUS:  
					cursorImageName = "TANGENT_CONTINUOUS_CURSOR";
					break;
				
				case IConstraintSymbolXYZ.FIXEDDIRECTION:  
					cursorImageName = "FIXED_DIRECTION_CURSOR";
					break;
			}
			
			return (Cursor) LImage.getLocalizedImage(cursorImageName);
		}
		
		/// <summary> Given a constraint symbol, determines a substitute for the primitive
		/// to which it is applied. In the UV case substitutes are always required
		/// because the symbols do not lie flat on their planes.
		/// </summary>
		public Sequence getPrimarySubstitutes(ConstraintSymbol constraintSymbol)
		{
			GeometryCanvas activeCanvas = listener.getActiveCanvas();
			ConstraintSymbolFrameAdapter symbolFrame = (ConstraintSymbolFrameAdapter) activeCanvas.findFrameForObject(constraintSymbol);
			// parts list is only set when the constraint symbol gets a mesh
			if (symbolFrame.getMesh() == null)
			{
				return null;
			}
			
			IConstraint constraint = constraintSymbol.getKeyConstraint();
			System.Object primitive = constraintSymbol.getPrimitive();
			// UV is tested first. A symbol whose constraint or primitive matches neither UV nor
			// XYZ yields null.
			if (constraint is IConstraintUV || primitive is IBlockPrimitive)
			{
				return getPrimarySubstitutesUV(constraintSymbol);
			}
			else if (constraint is IConstraintXYZ || primitive is IFigurePrimitiveXYZ)
			{
				return getPrimarySubstitutesXYZ(constraintSymbol);
			}
			else
			{
				return null;
			}
		}
		
		/// <summary> Given a constraint symbol, determines a substitute for the primitive
		/// to which it is applied. In the UV case substitutes are always required
		/// because the symbols do not lie flat on their planes.
		/// </summary>
		public Sequence getPrimarySubstitutesUV(ConstraintSymbol constraintSymbol)
		{
			Sequence substitutes = new Array();
			GeometryCanvas activeCanvas = listener.getActiveCanvas();
			ConstraintSymbolFrameAdapter symbolFrame = (ConstraintSymbolFrameAdapter) activeCanvas.findFrameForObject(constraintSymbol);
			// parts list is only set when the constraint symbol gets a mesh
			if (symbolFrame.getMesh() == null)
			{
				return null;
			}
			
			IConstraintUV constraint = (IConstraintUV) constraintSymbol.getKeyConstraint();
			if (constraint != null)
			{
				bool isDiameter = false;
				int constraintType = constraint.getType();
				// For this constraint type, the figures' type decides the path. Arcs and circles
				// count as diameter-like and take the point-based substitution path.
				if (constraintType == IConstraint.DUMMY_SPACE_CLEARENCE)
				{
					int type = ((IConstraintEqualDistanceUV) constraint).getFiguresType();
					
					isDiameter = (type == JCSFigureTypes.ARC || type == JCSFigureTypes.CIRCLE);
				}
				// Point-based constraints take their substitutes from their reference figures, not
				// from the associated symbols.
				if (isDiameter || constraintType == IConstraint.DIAMETER_VALUE || constraintType == IConstraint.MIDPOINT_INTERSECTION || constraintType == IConstraint.LINEAR_DISTANCE_ORIGIN)
				{
					return getPrimarySubstitutesForPointBasedConstraintsUV(constraint);
				}
			}	
			Enumeration e = consort.getAssociatedSymbols(constraintSymbol).elements();
			while (e.hasMoreElements())
			{
				ConstraintSymbol htSymbol = (ConstraintSymbol) e.nextElement();
				IBlockPrimitive primitive = (IBlockPrimitive) htSymbol.getPrimitive();
				FigureUV figure = primitive.getFigure();
				
				// Fixed symbols are replaced by the specific point named in their placement zone.
				// Any other zone falls back to the whole primitive, either its reference point for
				// nodes or its frame.
				if (htSymbol.getConstraintType() == IConstraintSymbol.FIXED)
				{
					switch (htSymbol.getPlacementZone())
					{
						
						case IConstraintSymbol.FIXED_POINT_1:  
							substitutes.add(primitive.getReferencePoint(figure.getStart()));
							break;
						
						case IConstraintSymbol.FIXED_POINT_2:  
							substitutes.add(primitive.getReferencePoint(figure.getEnd()));
							break;

						case IConstraintSymbol.FIXED_CENTER_POINT:  
							substitutes.add(primitive.getReferencePoint(figure.getCentroid()));
							break;
						
						case IConstraintSymbol.CURVE_START:  
							substitutes.add(primitive.getReferencePoint(figure.getMajorRadiusPoint()));
							break;
						
						case IConstraintSymbol.CURVE_END:  
							substitutes.add(primitive.getReferencePoint(figure.getMinorRadiusPoint()));
							break;
						
						default:  
							if (figure is NodeUV)
							{
								substitutes.add(primitive.getPrimaryReferenceFigure());
							}
							else
							{
								substitutes.add(activeCanvas.findFrameForObject(primitive));
							}
							break;
						
					}
				}
				else if (htSymbol.getConstraintType() == IConstraintSymbol.ASSOCIATION)
				{
					// Associations are resolved only for design sketch listeners. They add the
					// source member pair and then the primitive, and add nothing when the pair has
					// no member.
					if (listener is com.renvonix.design.app.SketchListener)
					{
						IDesignSketchSession session = (IDesignSketchSession) listener.getSketchConstraintSession();
						Pair membership = session.findSourceMemberPairForPrimitive((IBlockPrimitive) htSymbol.getPrimitive());
						// A missing pair, or a pair with no second element, counts as no
						// association.
						System.Object part = ((membership != null))?membership.second:null;
						if (part != null)
						{
							substitutes.add(membership);
							if (figure is NodeUV)
							{
								substitutes.add(primitive.getPrimaryReferenceFigure());
							}
							else
							{
								substitutes.add(activeCanvas.findFrameForObject(primitive));
							}
						}
					}
				}
				else if (figure is NodeUV)
				{
					substitutes.add(primitive.getPrimaryReferenceFigure());
				}
				else
				{
					substitutes.add(activeCanvas.findFrameForObject(primitive));
				}
			}
			
			return substitutes;
		}
		
		/// <summary> Given a constraint symbol, determines a substitute for the primitive
		/// to which it is applied. In the XYZ case substitutes are always required
		/// because the symbols do not lie flat on their planes.
		/// </summary>
		public Sequence getPrimarySubstitutesXYZ(ConstraintSymbol constraintSymbol)
		{
			Sequence substitutes = new Array();
			GeometryCanvas activeCanvas = listener.getActiveCanvas();
			ConstraintSymbolFrameAdapter symbolFrame = (ConstraintSymbolFrameAdapter) activeCanvas.findFrameForObject(constraintSymbol);
			// parts list is only set when the constraint symbol gets a mesh
			if (symbolFrame.getMesh() == null)
			{
				return null;
			}
			
			IConstraintXYZ constraint = (IConstraintXYZ) constraintSymbol.getKeyConstraint();
			// Among 3D constraints, only the origin distance constraint takes the point-based
			// path.
			if (constraint != null && constraint.getType() == IConstraint.LINEAR_DISTANCE_ORIGIN_3D)
			{
				return getPrimarySubstitutesForPointBasedConstraintsXYZ(constraint);
			}
			
			Enumeration e = consort.getAssociatedSymbols(constraintSymbol).elements();
			while (e.hasMoreElements())
			{
				ConstraintSymbol htSymbol = (ConstraintSymbol) e.nextElement();
				IFigurePrimitiveXYZ primitive = (IFigurePrimitiveXYZ) htSymbol.getPrimitive();
				FigureXYZ figure = primitive.getFigure();
				if (htSymbol.getConstraintType() == IConstraintSymbolXYZ.FIXED)
				{
					switch (htSymbol.getPlacementZone())
					{
						
						case IConstraintSymbol.FIXED_POINT_1:  
							substitutes.add(primitive.getReferencePoint(figure.getStart()));
							break;
						
						case IConstraintSymbol.FIXED_POINT_2:  
							substitutes.add(primitive.getReferencePoint(figure.getEnd()));
							break;

						case IConstraintSymbol.FIXED_CENTER_POINT:  
							substitutes.add(primitive.getReferencePoint(figure.getCentroid()));
							break;
						
						case IConstraintSymbol.CURVE_START:  
							substitutes.add(primitive.getReferencePoint(figure.getMajorRadiusPoint()));
							break;
						
						case IConstraintSymbol.CURVE_END:  
							substitutes.add(primitive.getReferencePoint(figure.getMinorRadiusPoint()));
							break;
						
						default:  
							if (figure is NodeXYZ)
							{
								substitutes.add(primitive.getPrimaryReferenceFigure());
							}
							else
							{
								substitutes.add(activeCanvas.findFrameForObject(primitive));
							}
							break;
						
					}
				}
				else if (figure is NodeXYZ)
				{
					substitutes.add(primitive.getPrimaryReferenceFigure());
				}
				else
				{
					substitutes.add(activeCanvas.findFrameForObject(primitive));
				}
			}
			
			return substitutes;
		}
		
		/// <summary> Circles and arcs: their points at each whole degree; other figures: start, end
		/// and centroid; as PointXYZ in the figure's plane (DisplaySymbol places its images there).</summary>
		private Sequence getAvailablePositionsOnSourceUV(System.Object source, FigureUV figure)
		{
			Sequence positions = new Array();
			if (figure is CircularFigureUV)
			{
				CircularFigureUV circle = (CircularFigureUV) figure;
				for (int degree = 0; degree < 360; degree++)
				{
					double angle = degree * Math.PI / 180.0;
					positions.add(new PointUV(circle.getCenter().u + circle.getRadius() * Math.Cos(angle), circle.getCenter().v + circle.getRadius() * Math.Sin(angle)).asXYZ());
				}
			}
			else if (figure != null)
			{
				positions.add(figure.getStart().asXYZ());
				positions.add(figure.getEnd().asXYZ());
				positions.add(figure.getCentroid().asXYZ());
			}
			return positions;
		}
		
		/// <summary> Start, end and centroid of a 3D figure.</summary>
		private Sequence getAvailablePositionsOnSourceXYZ(System.Object source, FigureXYZ figure)
		{
			Sequence positions = new Array();
			if (figure != null)
			{
				positions.add(figure.getStart());
				positions.add(figure.getEnd());
				positions.add(figure.getCentroid());
			}
			return positions;
		}
		
		/// <summary> When a constraint is selected and any primitive is hovered over, the
		/// line displayed to help the user align objects needs to know the "available"
		/// positions on the hovered primitive to draw its line to.
		/// 
		/// An available position is a specific point on a primitive. Each primitive
		/// that can be hovered over yields different positions. Some examples are:
		/// 
		/// Circles: Intersection with 360 different lines equally spaced from 0 to 360 degrees.
		/// Lines: Start, end, and centroid
		/// Points: Itself
		/// </summary>
		public Sequence getAvailablePositionsOnSource(System.Object source)
		{
			Figure figure = null;
			if (source is Figure)
			{
				figure = (Figure) source;
			}
			else if (source is IBlockPrimitive)
			{
				figure = ((IBlockPrimitive)source).getFigure();
			}
			else if (source is IFigurePrimitiveXYZ)
			{
				figure = ((IFigurePrimitiveXYZ)source).getFigure();
			}
			// Any source that is not a UV figure, including one that matches none of the types
			// above, goes to the XYZ path.
			if (figure is FigureUV)
			{
				return getAvailablePositionsOnSourceUV(source, (FigureUV) figure);
			}
			else
			{
				return getAvailablePositionsOnSourceXYZ(source, (FigureXYZ) figure);
			}
		}
		
		/// <summary> Gets the image ID for a specific constraint type.
		/// </summary>
		[JavaFlags(0)]
		public int getImageID_UV(int constraintType)
		{
			if (showLargeSymbols())
			{
				switch (constraintType)
				{
					
					case IConstraintSymbol.HORIZONTAL:  
						return IImageDefinitions.CONSTRAINT_symbol_HORIZONTAL_LARGE;
				
					case IConstraintSymbol.VERTICAL:  
						return IImageDefinitions.CONSTRAINT_symbol_VERTICAL_LARGE;

					case IConstraintSymbol.CONCENTRIC:  
						return IImageDefinitions.CONSTRAINT_symbol_CONCENTRIC_LARGE;
					
					case IConstraintSymbol.TANGENT:  
						return IImageDefinitions.CONSTRAINT_symbol_TANGENT_LARGE;
				
					case IConstraintSymbol.CORADIAL:  
						return IImageDefinitions.CONSTRAINT_symbol_CORADIAL_LARGE;
				
					case IConstraintSymbol.PERPENDICULAR: 
					// Radial perpendicular shares the perpendicular image, as it does in the
					// cursor table.
					case IConstraintSymbol.RADIAL_PERPENDICULAR: 
						return IImageDefinitions.CONSTRAINT_symbol_PERPENDICULAR_LARGE;
				
					case IConstraintSymbol.COLLINEAR:  
						return IImageDefinitions.CONSTRAINT_symbol_COLLINEAR_LARGE;
				
					case IConstraintSymbol.PARALLEL:  
						return IImageDefinitions.CONSTRAINT_symbol_PARALLEL_LARGE;
				
					case IConstraintSymbol.INTERSECTION:  
						return IImageDefinitions.CONSTRAINT_symbol_INTERSECTION_LARGE;
				
					case IConstraintSymbol.EQUAL:  
						return IImageDefinitions.CONSTRAINT_symbol_EQUAL_LARGE;
				
					case IConstraintSymbol.MIDPOINT:  
						return IImageDefinitions.CONSTRAINT_symbol_MIDPOINT_LARGE;
				
					case IConstraintSymbol.COINCIDENT:  
						return IImageDefinitions.CONSTRAINT_symbol_COINCIDENT_LARGE;
				
					case IConstraintSymbol.SYMMETRIC:  
						return IImageDefinitions.CONSTRAINT_symbol_SYMMETRIC_LARGE;
				
					case IConstraintSymbol.FIXED:  
						return IImageDefinitions.CONSTRAINT_symbol_FIXED_LARGE;
				
					case IConstraintSymbol.ASSOCIATION: 
						return IImageDefinitions.CONSTRAINT_symbol_ASSOCIATION_LARGE;
				}
			}
			else
			{
				switch (constraintType)
				{
					
					case IConstraintSymbol.HORIZONTAL:  
						return IImageDefinitions.CONSTRAINT_symbol_HORIZONTAL_SMALL;
				
					case IConstraintSymbol.VERTICAL:  
						return IImageDefinitions.CONSTRAINT_symbol_VERTICAL_SMALL;

					case IConstraintSymbol.CONCENTRIC:  
						return IImageDefinitions.CONSTRAINT_symbol_CONCENTRIC_SMALL;
					
					case IConstraintSymbol.TANGENT:  
						return IImageDefinitions.CONSTRAINT_symbol_TANGENT_SMALL;
				
					case IConstraintSymbol.CORADIAL:  
						return IImageDefinitions.CONSTRAINT_symbol_CORADIAL_SMALL;
				
					case IConstraintSymbol.PERPENDICULAR: 
					case IConstraintSymbol.RADIAL_PERPENDICULAR: 
						return IImageDefinitions.CONSTRAINT_symbol_PERPENDICULAR_SMALL;
				
					case IConstraintSymbol.COLLINEAR:  
						return IImageDefinitions.CONSTRAINT_symbol_COLLINEAR_SMALL;
				
					case IConstraintSymbol.PARALLEL:  
						return IImageDefinitions.CONSTRAINT_symbol_PARALLEL_SMALL;
				
					case IConstraintSymbol.INTERSECTION:  
						return IImageDefinitions.CONSTRAINT_symbol_INTERSECTION_SMALL;
				
					case IConstraintSymbol.EQUAL:  
						return IImageDefinitions.CONSTRAINT_symbol_EQUAL_SMALL;
				
					case IConstraintSymbol.MIDPOINT:  
						return IImageDefinitions.CONSTRAINT_symbol_MIDPOINT_SMALL;
				
					case IConstraintSymbol.COINCIDENT:  
						return IImageDefinitions.CONSTRAINT_symbol_COINCIDENT_SMALL;
				
					case IConstraintSymbol.SYMMETRIC:  
						return IImageDefinitions.CONSTRAINT_symbol_SYMMETRIC_SMALL;
				
					case IConstraintSymbol.FIXED:  
						return IImageDefinitions.CONSTRAINT_symbol_FIXED_SMALL;
				
					case IConstraintSymbol.ASSOCIATION: 
						return IImageDefinitions.CONSTRAINT_symbol_ASSOCIATION_SMALL;
				}
			}

			// unknown constraint type
			return - 1;
		}
		
		/// <summary> Initializes the builder to its default state.
		/// </summary>
		[JavaFlags(0)]
		public void  initialize()
		{
			// the generator holds the local cache of objects.
			consort.resetCache();
		}
		
		/// <summary> Gets the image ID for a specific constraint type.
		/// </summary>
		public int getImageID_XYZ(int constraintType)
		{
			if (showLargeSymbols())
			{
				switch (constraintType)
				{
					
					case IConstraintSymbolXYZ.PARALLEL:  
						return IImageDefinitions.CONSTRAINT_symbol_PARALLEL_LARGE;
				
					case IConstraintSymbolXYZ.PERPENDICULAR:  
						return IImageDefinitions.CONSTRAINT_symbol_PERPENDICULAR_LARGE;
				
					case IConstraintSymbolXYZ.TANGENT:  
						return IImageDefinitions.CONSTRAINT_symbol_TANGENT_LARGE;
				
					// All four kinds of equality in 3D share the one equal image.
					case IConstraintSymbolXYZ.EQUAL_LENGTH:  
					case IConstraintSymbolXYZ.EQUAL_RADIUS:  
					case IConstraintSymbolXYZ.EQUAL_CURVATURE:  
					case IConstraintSymbolXYZ.EQUAL_DISTANCE:  
						return IImageDefinitions.CONSTRAINT_symbol_EQUAL_LARGE;
				
					case IConstraintSymbolXYZ.CONCENTRIC:  
						return IImageDefinitions.CONSTRAINT_symbol_CONCENTRIC_LARGE;
				
					case IConstraintSymbolXYZ.COLLINEAR:  
						return IImageDefinitions.CONSTRAINT_symbol_COLLINEAR_LARGE;
				
					case IConstraintSymbolXYZ.COINCIDENT:  
						return IImageDefinitions.CONSTRAINT_symbol_COINCIDENT_LARGE;
				
					case IConstraintSymbolXYZ.FIXED:  
						return IImageDefinitions.CONSTRAINT_symbol_FIXED_LARGE;
				
					case IConstraintSymbolXYZ.ATPOINT:  
						return IImageDefinitions.CONSTRAINT_symbol_AT_POINT_LARGE;
				
					case IConstraintSymbolXYZ.TANGENT_CONTINUOUS:  
						return IImageDefinitions.CONSTRAINT_symbol_TANGENT_AT_POINT_LARGE;
				
					case IConstraintSymbolXYZ.FIXEDDIRECTION:  
						return IImageDefinitions.CONSTRAINT_symbol_FIXEDDIRECTION_LARGE;
				}
			}
			else
			{
				switch (constraintType)
				{
					
					case IConstraintSymbolXYZ.PARALLEL:  
						return IImageDefinitions.CONSTRAINT_symbol_PARALLEL_SMALL;
				
					case IConstraintSymbolXYZ.PERPENDICULAR:  
						return IImageDefinitions.CONSTRAINT_symbol_PERPENDICULAR_SMALL;
				
					case IConstraintSymbolXYZ.TANGENT:  
						return IImageDefinitions.CONSTRAINT_symbol_TANGENT_SMALL;
				
					case IConstraintSymbolXYZ.EQUAL_LENGTH:  
					case IConstraintSymbolXYZ.EQUAL_RADIUS:  
					case IConstraintSymbolXYZ.EQUAL_CURVATURE:  
					case IConstraintSymbolXYZ.EQUAL_DISTANCE:  
						return IImageDefinitions.CONSTRAINT_symbol_EQUAL_SMALL;
				
					case IConstraintSymbolXYZ.CONCENTRIC:  
						return IImageDefinitions.CONSTRAINT_symbol_CONCENTRIC_SMALL;
				
					case IConstraintSymbolXYZ.COLLINEAR:  
						return IImageDefinitions.CONSTRAINT_symbol_COLLINEAR_SMALL;
				
					case IConstraintSymbolXYZ.COINCIDENT:  
						return IImageDefinitions.CONSTRAINT_symbol_COINCIDENT_SMALL;
				
					case IConstraintSymbolXYZ.FIXED:  
						return IImageDefinitions.CONSTRAINT_symbol_FIXED_SMALL;
				
					case IConstraintSymbolXYZ.ATPOINT:  
						return IImageDefinitions.CONSTRAINT_symbol_AT_POINT_SMALL;
				
					case IConstraintSymbolXYZ.TANGENT_CONTINUOUS:  
						return IImageDefinitions.CONSTRAINT_symbol_TANGENT_AT_POINT_SMALL;
				
					case IConstraintSymbolXYZ.FIXEDDIRECTION:  
						return IImageDefinitions.CONSTRAINT_symbol_FIXEDDIRECTION_SMALL;
				}
			}
			// unknown constraint type
			return - 1;
		}
		
		/// <summary> Forces the builder to recompute the symbol associated with a frame.
		/// </summary>
		/// <param name="frame">
		/// containing the symbol</param>
		[JavaFlags(0)]
		public void  removeFrame(FrameAdapter frame)
		{
			if (frame != null)
			{
                frame.clearRecursive();
                frame.remove();
			}
		}
		
		/// <summary> Returns true when the symbol's constraint is displayed.
		/// </summary>
		private bool checkConstraintDisplayed(ConstraintSymbol constraintSymbol)
		{
			GeometryCanvas activeCanvas = listener.getActiveCanvas();
			// get the list of constraint for associations and fixes
			Sequence assocSymbols = consort.getAssociatedSymbols(constraintSymbol);
			// Fixed symbols are tested against their complementary fix symbols, not against the
			// symbols they are associated with.
			if (constraintSymbol.getConstraintType() == IConstraintSymbol.FIXED || constraintSymbol.getConstraintType() == IConstraintSymbolXYZ.FIXED)
			{
				// if the parameter has fixed points return, the primitives are shown fixed
				if (!consort.getRelatedFixPrimitives(constraintSymbol).isEmpty())
				{
					return true;
				}
				// instead of using the associated symbols for fixes, gets the complement fix symbols.
				Copying.copy(consort.getRelatedFixSymbols(constraintSymbol), assocSymbols);
			}
			Enumeration ite = assocSymbols.elements();
			while (ite.hasMoreElements())
			{
				ConstraintSymbol enumSymbol = (ConstraintSymbol) ite.nextElement();
				// The symbol itself is skipped, so it never counts as the one already on display.
				if (constraintSymbol != enumSymbol)
				{
					// first we find the frame assoc with the constraint symbol
					ConstraintSymbolFrameAdapter symbolFrame = (ConstraintSymbolFrameAdapter) activeCanvas.findVisualForObject(enumSymbol);
					// if there is one and it has a mesh, it is aware
					if (symbolFrame != null)
					{
						IVisualAdapter mesh = symbolFrame.getMesh();
						if (mesh != null)
						{
							// the frames have no visible flag, a mesh means displayed
							return true;
						}
					}
				}
			}
			return false;
		}
		
		/// <summary> Looks for dependent parameter entities and collect the primitives
		/// related to the modified parameter.
		/// </summary>
		private HashSet collectModifiedPrimitives(HashSet entities, HashSet collection)
		{
			ISketchConstraintSession session = listener.getSketchConstraintSession();
			HashSetIterator it = entities.begin();
			while (!it.atEnd())
			{
				System.Object obj = it.nextElement();
				if (obj is IBlockPrimitive || obj is IFigurePrimitiveXYZ)
				{
					// check if the primitive was not processed already.
					if (collection.get(obj) == null)
					{
						collection.add(obj);
					}
					else
					{
						continue;
					}
					// find the parameter symbol
					FrameAdapter symbolFrame = getSymbolRootFrame(obj);
					if (symbolFrame != null)
					{
						int children = symbolFrame.countChildren();
						if (children > 0)
						{
							for (int i = 0; i < children; i++)
							{
								FrameAdapter child = symbolFrame.getChild(i);
								if (child != null)
								{
									// two simultaneous symbols may be linked (e.g.: concentric)
									ConstraintSymbol symbol = (ConstraintSymbol) child.getSource();
									Sequence linkedSymbols = consort.getAssociatedSymbols(symbol);
									HashSet targets = new HashSet();
									ForwardIterator it2 = linkedSymbols.start();
									while (!it2.atEnd())
									{
										ConstraintSymbol linkedSymbol = (ConstraintSymbol)it2.nextElement();
										System.Object entity = linkedSymbol.getPrimitive();
										if (entity is IBlockPrimitive)
										{
											IBlockPrimitive primitive = (IBlockPrimitive) entity;
											targets.add(primitive);
											ForwardIterator it3 = primitive.getReferenceFigures().start();
											while (!it3.atEnd())
											{
												IReferenceFigureUV p = (IReferenceFigureUV)it3.nextElement();
												if (p is IReferencePointUV && p.isFixed())
												{
													Enumeration related = ((IBlockDefinitionSession)session).findPrimitivesRelatedTo(p).elements();
													while (related.hasMoreElements())
													{
														IBlockPrimitive relatedPrimitive = (IBlockPrimitive) related.nextElement();
														targets.add(relatedPrimitive);
													}
												}
											}
										}
										else if (entity is IFigurePrimitiveXYZ)
										{
											IFigurePrimitiveXYZ primitive = (IFigurePrimitiveXYZ) entity;
											targets.add(primitive);
											ForwardIterator it3 = primitive.getReferenceFigures().start();
											while (!it3.atEnd())
											{
												IReferenceFigureXYZ p = (IReferenceFigureXYZ)it3.nextElement();
												if (p is IReferencePointXYZ && p.isFixed())
												{
													Enumeration related = ((ISketchXYZSession)session).findPrimitivesRelatedTo(p).elements();
													while (related.hasMoreElements())
													{
														IFigurePrimitiveXYZ relatedPrimitive = (IFigurePrimitiveXYZ) related.nextElement();
														targets.add(relatedPrimitive);
													}
												}
											}
										}

										// recursively look for figures that depend on primitives
										// that have fixed references attached to, the figures
										// in question might not have any fixed reference attached
										collection = collectModifiedPrimitives(targets, collection);
									}
								}
							}
						}
					}
				}
				else if (obj is IConstraint)
				{
					// an UV or a XYZ constraint
					IConstraint constraint = (IConstraint) obj;
					Sequence referenceFigures = constraint.getReferenceFigures();
					HashSet refPrimitives = new HashSet();
					Enumeration e2 = referenceFigures.elements();
					while (e2.hasMoreElements())
					{
						System.Object obji = e2.nextElement();
						// Each reference figure is looked up in the session matching its own type,
						// so a constraint is expected to hold only UV or only XYZ figures.
						Sequence primitives = ((obji is IReferenceFigureUV) ? ((IBlockDefinitionSession) session).findPrimitivesRelatedTo((IReferenceFigureUV) obji) : ((ISketchXYZSession) session).findPrimitivesRelatedTo((IReferenceFigureXYZ) obji));
						Enumeration e3 = primitives.elements();
						while (e3.hasMoreElements())
						{
							System.Object p = e3.nextElement();
							refPrimitives.add(p);
						}
					}
					
					// A changed constraint is widened to every primitive that uses any of its
					// reference figures. Those primitives then go through the primitive branch
					// above.
					collection = collectModifiedPrimitives(refPrimitives, collection);
				}
				else if (obj is IReferenceFigureUV || obj is IReferenceFigureXYZ)
				{
					// A reference figure's type decides which session lookup runs. UV figures go
					// through the block session, and all others are treated as XYZ figures.
					Enumeration relatedPrimitives = ((obj is IReferenceFigureUV) ? ((IBlockDefinitionSession)session).findPrimitivesRelatedTo((IReferenceFigureUV)obj).elements() : ((ISketchXYZSession)session).findPrimitivesRelatedTo((IReferenceFigureXYZ)obj).elements());
					HashSet pho = new HashSet();
					while (relatedPrimitives.hasMoreElements())
					{
						pho.add(relatedPrimitives.nextElement());
					}
					
					collection = collectModifiedPrimitives(pho, collection);
				}
			}
			return collection;
		}
		
		/// <summary> Gets the offset between the point where the constraint symbol is attached to
		/// its primitive and the actual text that accompanies it based on the symbol offset
		/// from the profile.
		/// </summary>
		private double getConstraintSymbolOffset()
		{
			// The result converts a fixed pixel offset into a sketch distance. The distance
			// between the unsnapped points at screen x = 0 and x = 6 (or x = 14 with large
			// symbols) gives it. For example, at 0.5 units per pixel, a standard offset of 6
			// pixels gives 3 units.
			PointUV offset1 = listener.getUnsnappedPoint(0, 0);
			PointUV offset2 = null;
			if (showLargeSymbols())
			{
				offset2 = listener.getUnsnappedPoint(LARGE_SYMBOL_OFFSET, 0);
			}
			else
			{
				offset2 = listener.getUnsnappedPoint(STANDARD_SYMBOL_OFFSET, 0);
			}
			
			return offset1.distance(offset2);
		}
		
		/// <summary>Collects primitives that could be modified with the following datum change.
		/// </summary>
		private HashSet getPotentialModifiedPrimitives(HashSet originalEntities)
		{
			// The result starts from an empty set, so every primitive reached by the recursive
			// walk is collected exactly once, whichever changed entity led to it.
			return collectModifiedPrimitives(originalEntities, new HashSet());
		}
		
		/// <summary> When a symbol requires substitutes (mainly for UV constraints)
		/// they are returned here. 
		/// </summary>
		private Sequence getPrimarySubstitutesForPointBasedConstraintsUV(IConstraintUV constraint)
		{
			Sequence substitutes = new Array();
			IBlockDefinitionSession session = (IBlockDefinitionSession) listener.getSketchConstraintSession();
			Sequence referenceFigures = constraint.getReferenceFigures();
			Enumeration e = referenceFigures.elements();
			while (e.hasMoreElements())
			{
				IReferenceFigureUV referenceFigure = (IReferenceFigureUV) e.nextElement();
				if (referenceFigure is IReferencePointUV)
				{
					substitutes.add(referenceFigure);
				}
				else
				{
					Enumeration it1 = session.findPrimitivesRelatedTo(referenceFigure).elements();
					while (it1.hasMoreElements())
					{
						IBlockPrimitive primitive = (IBlockPrimitive) it1.nextElement();
						// Only the primitive whose primary reference figure is this one stands in
						// for it, and the first such match ends the search.
						if (primitive.getPrimaryReferenceFigure() == referenceFigure)
						{
							// Node figures are substituted by their reference point, and all other
							// figures by their canvas frame. A primitive with no frame adds
							// nothing.
							if (primitive.getFigure() is NodeUV)
							{
								substitutes.add(primitive.getPrimaryReferenceFigure());
							}
							else
							{
								FrameAdapter frame = listener.getActiveCanvas().findFrameForObject(primitive);
								if (frame != null)
								{
									substitutes.add(frame);
								}
							}
							break;
						}
					}
				}
			}
			
			return substitutes;
		}
		
		/// <summary> When a symbol requires substitutes (mainly for XYZ constraints)
		/// they are returned here. 
		/// </summary>
		private Sequence getPrimarySubstitutesForPointBasedConstraintsXYZ(IConstraintXYZ constraint)
		{
			Sequence substitutes = new Array();
			ISketchXYZSession session = (ISketchXYZSession) listener.getSketchConstraintSession();
			Sequence referenceFigures = constraint.getReferenceFigures();
			Enumeration e = referenceFigures.elements();
			while (e.hasMoreElements())
			{
				IReferenceFigureXYZ referenceFigure = (IReferenceFigureXYZ) e.nextElement();
				if (referenceFigure is IReferencePointXYZ)
				{
					substitutes.add(referenceFigure);
				}
				else
				{
					Enumeration it1 = session.findPrimitivesRelatedTo(referenceFigure).elements();
					while (it1.hasMoreElements())
					{
						IFigurePrimitiveXYZ primitive = (IFigurePrimitiveXYZ) it1.nextElement();
						// The 3D counterpart of the rule above applies here: the first primitive
						// whose primary reference is this figure is used, with node figures giving
						// their point and others their frame.
						if (primitive.getPrimaryReferenceFigure() == referenceFigure)
						{
							if (primitive.getFigure() is NodeXYZ)
							{
								substitutes.add(primitive.getPrimaryReferenceFigure());
							}
							else
							{
								FrameAdapter frame = listener.getActiveCanvas().findFrameForObject(primitive);
								if (frame != null)
								{
									substitutes.add(frame);
								}
							}
							break;
						}
					}
				}
			}
			
			return substitutes;
		}
		
		/// <summary> Builds the constraint symbols of a primitive. They hang below the symbol root
		/// frame, the source-less child of the primitive's frame, which is made on first use.
		/// </summary>
		public void  generateSymbols(FrameAdapter primitiveFrame, System.Object primitive)
		{
			rootFrame = getSymbolRootFrame(primitive);
			if (rootFrame == null)
			{
				rootFrame = primitiveFrame.newChild();
			}
			regenerateSymbolFrames(primitive);
		}
		
		/// <summary> Find the symbol's frame.
		/// </summary>
		private FrameAdapter getSymbolRootFrame(System.Object primitive)
		{
			// get the canvas
			GeometryCanvas activeCanvas = listener.getActiveCanvas();
			// the root symbol doesn't have a source figure and is holder
			// for all associated symbols of a specific object
			FrameAdapter primitiveFrame = activeCanvas.findFrameForObject(primitive);
			if (primitiveFrame != null)
			{
				int symbolSize = primitiveFrame.countChildren();
				for (int i = 0; i < symbolSize; i++)
				{
					FrameAdapter checkRoot = primitiveFrame.getChild(i);
					// The symbol root is the first child frame with no source. The frames for
					// individual symbols hang beneath it.
					if (checkRoot.getSource() == null)
					{
						return checkRoot;
					}
				}
			}
			return null;
		}
		private PointXYZ getWorldAnchorPoint(PointUV anchorPoint)
		{
			// A null anchor stays null.
			return (anchorPoint==null?null:new PointXYZ(anchorPoint.u,anchorPoint.v,0));
		}
		/// <summary> Runs through the process symbol process. If visualPreference is
		/// NO_VISUAL, the symbol is not shown. With DEFAULT_VISUAL
		/// it is shown only when no associated symbol is displayed already. Any other
		/// preference always shows the symbol.
		/// </summary>
		private void  processConstraintSymbol(ConstraintSymbol symbol, int visualPreference)
		{
			// determine if the symbol should be shown
			bool showConstraintSymbol;
			if (visualPreference == IConstraintSymbolConstants.NO_VISUAL)
			{
				showConstraintSymbol = false;
			}
			else if (visualPreference == IConstraintSymbolConstants.DEFAULT_VISUAL && checkConstraintDisplayed(symbol))
			{
				showConstraintSymbol = false;
			}
			else
			{
				showConstraintSymbol = true;
			}
			
			GeometryCanvas activeCanvas = listener.getActiveCanvas();
			// get the symbol's frame or create one
			FrameAdapter symbolFrame = activeCanvas.findFrameForObject(symbol);
			if (symbolFrame == null)
			{
				symbolFrame = activeCanvas.newFrameForObject(symbol);
				// New symbol frames ignore inherited colour and are drawn in the sketch colour.
				symbolFrame.setColorOverride(true);
				symbolFrame.setColor(listener.getColorScheme().getColor(ColorScheme.SKETCH_COLOR_INDEX));
			}
			// symbol is not visible by default!
			if (symbolFrame != null)
			{
				// add the frame to the root symbol source-less frame
				rootFrame.addChild(symbolFrame);
				if (showConstraintSymbol)
				{
					// A nonzero default mesh ID is what makes the frame render. Hidden symbols
					// keep the default, and so stay invisible.
					symbolFrame.setDefaultMeshID(1);   // just needs to be anything but 0
					
					// translate the symbol
					System.Object primitive = symbol.getPrimitive();
					if (primitive is IBlockPrimitive)
					{
						PointUV anchorPoint = null;
						if (primitive is IMultipleRefPointUser)
						{
							NodeUV node = null;
							int index = symbol.getNodeIndex();
							// A node index of -1 means the symbol is tied to no particular
							// reference point. In that case no anchor is computed and the frame
							// keeps its current transform.
							if (index != - 1)
							{
								Sequence figureList = ((IBlockPrimitive)primitive).getReferenceFigures();
								IReferenceFigureUV refFigure = (IReferenceFigureUV) figureList.at(symbol.getNodeIndex());
								// Only DCM reference points yield a node to anchor on. Any other
								// reference figure leaves the symbol where it is.
								node = (!(refFigure is DCMReferencePointUV))?null:new NodeUV(((DCMReferencePointUV) refFigure).getPoint());
							}
							if (node != null)
							{
								anchorPoint = consort.getAnchorPoint(node, symbolOffset, symbol.getPlacementParameter(), symbol.getIsNormalFlipped(), symbol.getPlacementZone());
							}
						}
						else
						{
							anchorPoint = consort.getAnchorPoint(((IBlockPrimitive)primitive).getFigure(), symbolOffset, symbol.getPlacementParameter(), symbol.getIsNormalFlipped(), symbol.getPlacementZone());
						}
						if (anchorPoint != null)
						{
							// UV anchors lie in the sketch plane, so they are lifted to 3D with w
							// = 0 before the translation is built.
							symbolFrame.setTransform(TransformXYZ.newTranslation(getWorldAnchorPoint(anchorPoint)));
						}
					}
					else
					{
						FigureXYZ figure = ((IFigurePrimitiveXYZ)primitive).getFigure();
						PointXYZ anchorPoint = consort.getAnchorPoint(figure, symbolOffset, symbol.getPlacementParameter(), symbol.getIsNormalFlipped(), symbol.getPlacementZone());
						symbolFrame.setTransform(TransformXYZ.newTranslation(anchorPoint));
					}
					// set the image
					IConstraint constraint = symbol.getConstraint();
					// An ID of -1 means neither image table knows the type, and then no mesh is
					// attached.
					int imageID = - 1;
					if (constraint is IConstraintUV || primitive is IBlockPrimitive)
					{
						imageID = getImageID_UV(symbol.getConstraintType());
					}
					else if (constraint is IConstraintXYZ || primitive is IFigurePrimitiveXYZ)
					{
						imageID = getImageID_XYZ(symbol.getConstraintType());
					}
					if (imageID != - 1)
					{
						// The billboard mesh always faces the viewer. Setting it on the frame is
						// also what marks the symbol as displayed for checkConstraintDisplayed and
						// for the mesh checks elsewhere.
						MeshAdapter mesh = symbolFrame.newPreloadedBillboardMesh(imageID, 3, 3);
						((ConstraintSymbolFrameAdapter) symbolFrame).setMesh(mesh);
					}
				}
			}
		}
		
		/// <summary> Re-generates symbol frames for a primitive.
		/// </summary>
		private void  regenerateSymbolFrames(System.Object primitiveObject)
		{
			// Any primitive that is not a block primitive is treated as a 3D figure primitive.
			Sequence results = (!(primitiveObject is IBlockPrimitive))?consort.regenerateSymbols((IFigurePrimitiveXYZ) primitiveObject):consort.regenerateSymbols((IBlockPrimitive) primitiveObject);
			ForwardIterator i = results.start();
			while (!i.atEnd())
			{
				Pair pair = (Pair)i.nextElement();
				ConstraintSymbol constraintSymbol = (ConstraintSymbol) pair.first;
				// Each result pairs a symbol with its visual preference, stored as an Integer.
				int visualPreference = ((java.lang.Integer) pair.second).intValue();
				processConstraintSymbol(constraintSymbol, visualPreference);
			}
		}
		
		/// <summary> Removes all symbol frames for a specific primitive.
		/// </summary>
		private void  removeSymbolFramesForPrimitive(System.Object primitive)
		{
			FrameAdapter symbolRootFrame = getSymbolRootFrame(primitive);
			if (symbolRootFrame != null)
			{
				// remove all the symbol frames parented to it
				int size = symbolRootFrame.countChildren();
				// Every child's symbol is dropped from the consort's entries before the root frame
				// is removed, so the cache holds no entries for frames that are gone.
				for (int i = 0; i < size; i++)
				{
					FrameAdapter symbolFrame = symbolRootFrame.getChild(i);
					ConstraintSymbol symbol = (ConstraintSymbol) symbolFrame.getSource();
					consort.removeEntriesForSymbol(symbol);
				}
				
				// remove the symbol root frame
				removeFrame(symbolRootFrame);
			}
		}
		
		/// <summary> Determine if we are showing large symbols.
		/// </summary>
		private bool showLargeSymbols()
		{
			bool showLarge = false;
			Profile instanceProfile = ClientContext.getSingleton().getUserProfile();
			// The options are read from the user profile on every call, so a change of the
			// large-symbol setting applies on the next placement or image lookup.
			Profile localProfile =(Profile)instanceProfile.getValue(profileOptionsKey);
			System.Object option = localProfile.getValue("Show large constraint symbols");
			
			// A missing or non-Boolean option means small symbols, which are the default.
			if (option != null && option is java.lang.Boolean)
			{
				showLarge = ((java.lang.Boolean) option).booleanValue();
			}
			
			return showLarge;
		}
		
		/// <summary> Determines whether the datum change caused a change to any constraint symbol
		/// or vice versa.
		/// </summary>
		private void  updateOnChange(HashSet changedEntities)
		{
			//  step 1) find all primitives that could be modified with the datum change and
			//          remove the symbols on them
			HashSet petitions = getPotentialModifiedPrimitives(changedEntities);
			HashSetIterator child = petitions.begin();
			while (!child.atEnd())
			{
				// find the parameter symbol
				System.Object requestee = child.nextElement();
				removeSymbolFramesForPrimitive(requestee);
			}
		}
		
		/// <summary> Updates the internal representation of a primitive's associated symbols.
		/// </summary>
		private void  updateSymbolFrames(System.Object primitive)
		{
			int symbolSize = rootFrame.countChildren();
			for (int i = 0; i < symbolSize; i++)
			{
				// get the symbol frame
				ConstraintSymbolFrameAdapter symbolFrame = (ConstraintSymbolFrameAdapter) rootFrame.getChild(i);
				// don't update those without meshes, clientside test
				if (symbolFrame.getMesh() != null)
				{
					ConstraintSymbol constraintSymbol = (ConstraintSymbol) symbolFrame.getSource();
					if (primitive is IBlockPrimitive)
					{
						PointUV anchorPoint = null;
						if (primitive is IMultipleRefPointUser)
						{
							NodeUV node = null;
							int index = constraintSymbol.getNodeIndex();
							if (index != - 1)
							{
								Sequence figureList = ((IBlockPrimitive)primitive).getReferenceFigures();
								IReferenceFigureUV refFigure = (IReferenceFigureUV) figureList.at(constraintSymbol.getNodeIndex());
								node = (!(refFigure is DCMReferencePointUV))?null:new NodeUV(((DCMReferencePointUV) refFigure).getPoint());
							}
							// With no node there is no anchor point, and the frame keeps its
							// previous transform.
							if (node != null)
							{
								anchorPoint = consort.getAnchorPoint(node, symbolOffset, constraintSymbol.getPlacementParameter(), constraintSymbol.getIsNormalFlipped(), constraintSymbol.getPlacementZone());
							}
						}
						else
						{
							anchorPoint = consort.getAnchorPoint(((IBlockPrimitive)primitive).getFigure(), symbolOffset, constraintSymbol.getPlacementParameter(), constraintSymbol.getIsNormalFlipped(), constraintSymbol.getPlacementZone());
						}
						if (anchorPoint != null)
						{
							// just get the old one and change its transform
							symbolFrame.setTransform(TransformXYZ.newTranslation(getWorldAnchorPoint(anchorPoint)));
						}
					}
					else if (primitive is IPrimitiveXYZ)
					{
						FigureXYZ figure = ((IPrimitiveXYZ)primitive).getFigure();
						PointXYZ anchorPoint = consort.getAnchorPoint(figure, symbolOffset, constraintSymbol.getPlacementParameter(), constraintSymbol.getIsNormalFlipped(), constraintSymbol.getPlacementZone());
						symbolFrame.setTransform(TransformXYZ.newTranslation(anchorPoint));
					}
				}
			}
		}
	}
}
