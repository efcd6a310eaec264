/*
 * Builds a surface finish annotation: a symbol figure drawn in symbol units, the text placed
 * around it, and the point where a leader attaches. getAnnotationFigure picks strokes from
 * standard, symbol and lay. ANSI and ISO share one path, while JIS uses its own triangle and arc
 * symbols. createTextObjects places the lay, sample length, method or waviness, allowance and
 * roughness strings for non-JIS standards. Both methods scale their coordinates by getScale.
 * Setters store a value and call resetCachedData. Attachment index 0 means lower left and 1 means
 * lower right, and getSmartPoint sets that index as a side effect.
 */
using System;
using com.ms.vjsharp.lang;

using com.renvonix.executive.locale;

using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.engineering {
	public class FinishAnnotation : Annotation {

		/// <summary>
		/// getAnnotationFigure treats any standard below STANDARD_JIS as the ANSI/ISO family.
		/// </summary>
		public const int STANDARD_ANSI = 0;
		public const int STANDARD_ISO = 1;
		public const int STANDARD_JIS = 2;
		/// <summary>
		/// Symbols 0 to 2 are drawn only under ANSI or ISO, and symbols 3 to 7 only under JIS; a
		/// symbol from the other family adds no strokes.
		/// </summary>
		public const int SYMBOL_BASIC = 0;
		public const int SYMBOL_MACHINING_REQUIRED = 1;
		public const int SYMBOL_MACHINING_PROHIBITED = 2;
		public const int SYMBOL_JIS_TEXTURE1 = 3;
		public const int SYMBOL_JIS_TEXTURE2 = 4;
		public const int SYMBOL_JIS_TEXTURE3 = 5;
		public const int SYMBOL_JIS_TEXTURE4 = 6;
		public const int SYMBOL_JIS_NO_MACHINING = 7;
		/// <summary>
		/// Each lay value selects the prefix that getLayString puts before roughnessSpacing.
		/// </summary>
		public const int LAY_NONE = 0;
		public const int LAY_PARALLEL = 1;
		public const int LAY_PERPENDICULAR = 2;
		public const int LAY_CROSSED = 3;
		public const int LAY_MULTIDIRECTIONAL = 4;
		public const int LAY_CIRCULAR = 5;
		public const int LAY_RADIAL = 6;
		public const int LAY_PARTICULATE = 7;
		
		/// <summary>
		/// The long leg ends at (1.732, 3), giving a rise of 3 over 1.732, which is 60 degrees from
		/// horizontal.
		/// </summary>
		private const double TAN_60 = 1.732; // tan(60 degrees)
		/// <summary>
		/// The left anchor is the tip of the short leg; the right anchor is 1.732 further right, at
		/// u = 0.866. The attachment point, getSmartPoint and the leader shoulder line all use
		/// these anchors.
		/// </summary>
		private static readonly PointUV LEFT_ANCHOR = new PointUV (-0.866, SHOULDER_LENGTH_RATIO);
		private static readonly PointUV RIGHT_ANCHOR = new PointUV ( (-0.866 + TAN_60), SHOULDER_LENGTH_RATIO );
		/// <summary>
		/// Order matters: index 0 is lower left and index 1 is lower right, which matches
		/// isLeaderToTheRight.
		/// </summary>
		private static readonly string[] attachmentOptions = { "LowerLeft", "LowerRight" };

		private int lay;
		private int standard;
		private int symbol;
		private string allowance = StringImpl.createString ( "" );
		private string maxRoughness = StringImpl.createString ( "" );
		private string method = StringImpl.createString ( "" );
		private string minRoughness = StringImpl.createString ( "" );
		private string roughnessSpacing = StringImpl.createString ( "" );
		private string sampleLength = StringImpl.createString ( "" );
		private string waveSpacing = StringImpl.createString ( "" );
		private string waviness = StringImpl.createString ( "" );
		/// <summary>
		/// Only stored, copied and returned here; setFlipText does not call resetCachedData.
		/// </summary>
		private bool flipTextRequired = false;

		public FinishAnnotation ( AnnotationOptions annotationOptions, EntityHeaderProperties headerProperties, IPointProducerXYZ anchorPoint, Sequence leaders ) : base ( annotationOptions, anchorPoint, leaders, headerProperties ) {
			setAttachmentPointIndex ( 0 );
		}

		public FinishAnnotation ( AnnotationOptions annotationOptions, EntityHeaderProperties headerProperties ) : base ( annotationOptions, headerProperties ) {
			setAttachmentPointIndex ( 0 );
		}

		public override Annotation copyTransform ( Sequence roots, PointXYZ shoulder ) {
			// The copy is anchored at the given shoulder, with transformed leaders and a copied
			// header. superCopy then copies base-class state before the finish fields are set.
			FinishAnnotation result = new FinishAnnotation ( this.getAnnotationOptions(), this.getHeaderProperties().copy(), new PointHolderXYZ ( shoulder ), this.leadersCopyTransform ( roots, shoulder ) );
			this.superCopy ( result );
			result.standard = this.standard;
			result.symbol = this.symbol;
			result.lay = this.lay;
			result.maxRoughness = StringImpl.createString ( maxRoughness );
			result.minRoughness = StringImpl.createString ( minRoughness );
			result.roughnessSpacing = StringImpl.createString ( roughnessSpacing );
			result.sampleLength = StringImpl.createString ( sampleLength );
			result.allowance = StringImpl.createString ( allowance );
			result.waviness = StringImpl.createString ( waviness );
			result.waveSpacing = StringImpl.createString ( waveSpacing );
			result.method = StringImpl.createString ( method );
			result.flipTextRequired = this.flipTextRequired;
			// Set last because the constructor resets the index to 0.
			result.setAttachmentPointIndex ( this.getAttachmentPointIndex () );
			return result;
		}

		public override string[] getPossibleAttachmentPoints () {
			return attachmentOptions;
		}

		public override PointUV getAttachmentPoint () {
			this.getAnnotationFigure ();
			PointUV attachmentUV;
			if ( this.hasLeader () ) {
				// Index 1 picks the right anchor and any other index the left. The anchor is
				// scaled by the annotation scale times MILLIMETER_PER_POINTS, then rotated by the
				// rotation angle. Without a leader the origin is returned.
				PointUV fixedPoint = ( this.getAttachmentPointIndex () != 1 ? LEFT_ANCHOR : RIGHT_ANCHOR ).scale ( this.getScale () * MILLIMETER_PER_POINTS );
				attachmentUV = TransformUV.newRotation ( this.getRotationAngle () ).transform ( fixedPoint );
			} else {
				attachmentUV = PointUV.ORIGIN_UV;
			}
			return attachmentUV;
		}

		public virtual string getAllowance () {
			return this.allowance;
		}

		public override FigureUV getAnnotationFigure () {
			FinishAnnotation fa = this;

			CompositeFigureUV cf = new CompositeFigureUV ();
			if ( standard < STANDARD_JIS ) {
				switch ( symbol ) {
					case SYMBOL_BASIC:
						cf.addFigure ( fa.basicSymbol () );
						break;
					case SYMBOL_MACHINING_REQUIRED:
						cf.addFigure ( fa.basicSymbol () );
						cf.addFigure ( fa.machinedSymbol () );
						break;
					case SYMBOL_MACHINING_PROHIBITED:
						cf.addFigure ( fa.basicSymbol () );
						cf.addFigure ( fa.noMachinedSymbol () );
						break;
				}
				// A perpendicular lay always gets its mark plus the horizontal texture line. Other
				// lays get the line only when lay, wave or sample-length text exists. Because the
				// LAY_NONE lay string is roughnessSpacing itself, any roughness spacing is enough
				// to add the line.
				if ( lay == LAY_PERPENDICULAR ) {
					cf.addFigure ( fa.perpendicularSymbol () );
					cf.addFigure ( fa.textureSymbol () );
				}
				if ( lay != LAY_PERPENDICULAR && (StringImpl.length ( fa.getLayString () ) + StringImpl.length ( fa.getWaveString () ) + StringImpl.length ( this.sampleLength )) > 0 ) {
					cf.addFigure ( fa.textureSymbol () );
				}
			}
			if ( standard == STANDARD_JIS ) {
				switch ( this.symbol ) {
					case SYMBOL_JIS_TEXTURE1:
						cf.addFigure ( fa.jis1Symbol () );
						break;
					case SYMBOL_JIS_TEXTURE2:
						cf.addFigure ( fa.jis2Symbol () );
						break;
					case SYMBOL_JIS_TEXTURE3:
						cf.addFigure ( fa.jis3Symbol () );
						break;
					case SYMBOL_JIS_TEXTURE4:
						cf.addFigure ( fa.jis4Symbol () );
						break;
					case SYMBOL_JIS_NO_MACHINING:
						cf.addFigure ( fa.jisNoMachinedSymbol () );
						break;
				}
			}
			if ( this.hasLeader () ) {
				// The leader shoulder is drawn between the two anchors, in the same units as the
				// symbol.
				cf.addFigure (new LineUV(LEFT_ANCHOR, RIGHT_ANCHOR));
			}

			// Scaling is applied once to the whole composite after every part is added; null is
			// returned when nothing was added.
			cf.applyTransform ( TransformUV.newScale ( this.getScale () ) );
			return cf.isFigureEmpty() ? null : cf;
		}

		public virtual int getLay () {
			return this.lay;
		}

		public virtual string getMaxRoughness () {
			return this.maxRoughness;
		}

		public virtual string getMethod () {
			return this.method;
		}

		public virtual string getMinRoughness () {
			return this.minRoughness;
		}

		public virtual string getRoughnessSpacing () {
			return this.roughnessSpacing;
		}

		public virtual string getSampleLength () {
			return this.sampleLength;
		}

		public override PointXYZ getSmartPoint ( PlaneXYZ annotationPlane, bool attachToRight ) {
			// Returns null when there is no plane.
			if (annotationPlane == null ) {
				return null;
			}
			// The plane is rotated about Z by the rotation angle so that the anchor offset follows
			// the rotated symbol.
			annotationPlane = TransformXYZ.newRotationAboutZ ( this.getRotationAngle () ).transform ( annotationPlane );
			this.setAttachmentPointIndex ( ( !attachToRight ? 0 : 1 ) );
			PointUV fixedUV = ( !attachToRight ? LEFT_ANCHOR : RIGHT_ANCHOR ).scale ( ( this.getScale () ) * MILLIMETER_PER_POINTS );
			// The anchor point is mapped into plane UV, shifted by the scaled anchor offset, and
			// mapped back to XYZ.
			PointUV resultUV = annotationPlane.mapXYZtoUV ( this.getAnchorPoint ().getPoint () );

			return annotationPlane.mapUVtoXYZ ( resultUV.add ( fixedUV ) );
		}

		public virtual int getStandard () {
			return this.standard;
		}

		public virtual int getSymbol () {
			return this.symbol;
		}

		public override Sequence createTextObjects () {
			FinishAnnotation fa = this;
			Sequence textObjectsSequence = new com.fenvovio.jgl.Array ();
			double scale = this.getScale ();
			// The two bundles differ only by their numeric argument. Lay, sample length and method
			// or wave text use the first bundle; allowance and roughness use the second.
			TextBundle symbolFont = new TextBundle ( this.getFont (), 32 );
			TextBundle textFont = new TextBundle ( this.getFont (), 33 );
			// JIS gets no text apart from the trailing blank entry.
			if ( this.standard != STANDARD_JIS ) {
				string layString = StringImpl.trim ( fa.getLayString () );
				if ( StringImpl.length ( layString ) > 0 ) {
					PointUV lay;
					// x = 1.7 is used where getLayString adds no letter prefix (none,
					// perpendicular, ISO particulate); prefixed strings start further left at 0.9.
					if ( this.lay == LAY_PERPENDICULAR || this.lay == LAY_NONE || (this.lay == LAY_PARTICULATE && this.standard == STANDARD_ISO) ) {
						lay = new PointUV ( 1.7, 0.8 ).scale ( scale );
					} else {
						lay = new PointUV ( 0.9, 0.8 ).scale ( scale );
					}
					Text layText = new Text ( lay, symbolFont, layString );
					textObjectsSequence.add ( layText );
				}
				// This trims the stored field itself, so sampleLength, method, minRoughness and
				// maxRoughness stay trimmed after this call; allowance is trimmed only locally.
				this.sampleLength = StringImpl.trim ( this.sampleLength );
				if ( StringImpl.length ( this.sampleLength ) > 0 ) {
					PointUV lenPoint = new PointUV ( 1.7, 2.3 ).scale ( scale );
					Text lenText = new Text ( lenPoint, symbolFont, this.sampleLength );
					textObjectsSequence.add ( lenText );
				}
				this.method = StringImpl.trim ( this.method );
				// ISO shows the production method in this slot, and ANSI shows the wave string.
				string methodOrWaveString = ( ( this.standard != STANDARD_ANSI ) ? this.method : StringImpl.trim ( fa.getWaveString () ) );
				if ( StringImpl.length ( methodOrWaveString ) > 0 ) {
					PointUV wavePoint = new PointUV ( 1.7, 3.7 ).scale ( scale );
					Text waveText = new Text ( wavePoint, symbolFont, methodOrWaveString );
					textObjectsSequence.add ( waveText );
				}
				string allowedString = StringImpl.trim ( this.allowance );
				if ( StringImpl.length ( allowedString ) > 0 ) {
					// Allowance goes left of the symbol, at the short leg's u.
					PointUV allowedPoint = new PointUV ( -0.866, 0.8 ).scale ( scale );
					Text allowedText = new Text ( allowedPoint, textFont, allowedString );
					textObjectsSequence.add ( allowedText );
				}
				this.minRoughness = StringImpl.trim ( this.minRoughness );
				if ( StringImpl.length ( this.minRoughness ) > 0 ) {
					PointUV minRoughnessPoint = new PointUV ( 0.8, 2.3 ).scale ( scale );
					Text minRoughnessText = new Text ( minRoughnessPoint, textFont, this.minRoughness );
					textObjectsSequence.add ( minRoughnessText );
				}
				this.maxRoughness = StringImpl.trim ( this.maxRoughness );
				if ( StringImpl.length ( this.maxRoughness ) > 0 ) {
					PointUV maxRoughnessPoint;
					// Max roughness stacks above min at v = 3.8 when a min is present; otherwise
					// it takes the min slot at v = 2.3.
					if ( StringImpl.length ( StringImpl.trim ( this.minRoughness ) ) > 0 ) {
						maxRoughnessPoint = new PointUV ( 0.8, 3.8 ).scale ( scale );
					} else {
						maxRoughnessPoint = new PointUV ( 0.8, 2.3 ).scale ( scale );
					}
					Text maxRoughnessText = new Text ( maxRoughnessPoint, textFont, this.maxRoughness );
					textObjectsSequence.add ( maxRoughnessText );
				}
			}
			// A blank text is always appended just below the origin, even under JIS.
			textObjectsSequence.add ( new Text ( new PointUV ( 0.0, -0.1 ).scale ( scale ), new TextBundle ( this.getFont () ), " " ) );
			return textObjectsSequence.isEmpty() ? null : textObjectsSequence;
		}

		public virtual string getWaviness () {
			return this.waviness;
		}

		public virtual string getWaveSpacing () {
			return this.waveSpacing;
		}

		public virtual void setAllowance ( string allowance ) {
			this.allowance = allowance;
			this.resetCachedData ();
		}

		public override bool isLeaderToTheRight () {
			// Index 1 (LowerRight) or any higher index counts as right.
			return ( this.getAttachmentPointIndex () > 0 );
		}

		public virtual void setLay ( int lay ) {
			this.lay = lay;
			this.resetCachedData ();
		}

		public virtual void setMaxRoughness ( string roughness ) {
			this.maxRoughness = roughness;
			this.resetCachedData ();
		}

		public virtual void setMinRoughness ( string roughness ) {
			this.minRoughness = roughness;
			this.resetCachedData ();
		}

		public virtual void setMethod ( string method ) {
			this.method = method;
			this.resetCachedData ();
		}

		public virtual void setRoughnessSpacing ( string spacing ) {
			this.roughnessSpacing = spacing;
			this.resetCachedData ();
		}

		public virtual void setSampleLength ( string length ) {
			this.sampleLength = length;
			this.resetCachedData ();
		}

		public virtual void setStandard ( int standard ) {
			this.standard = standard;
			this.resetCachedData ();
		}

		public virtual void setSymbol ( int symbol ) {
			this.symbol = symbol;
			this.resetCachedData ();
		}

		public virtual void setWaveSpacing ( string spacing ) {
			this.waveSpacing = spacing;
			this.resetCachedData ();
		}

		public virtual void setWaviness ( string waviness ) {
			this.waviness = waviness;
			this.resetCachedData ();
		}

		public virtual void setFlipText ( bool flipText ) {
			this.flipTextRequired = flipText;
		}

		public virtual bool getFlipText () {
			bool flipText = this.flipTextRequired;

			return ( flipText );
		}

		public override string ToString () {
			return ( LString.getLocalizedString ( "DOM_SURFACE_FINISH" ) );
		}

		private CompositeFigureUV basicSymbol () {
			CompositeFigureUV symbol = new CompositeFigureUV ();
			// The short left leg runs from the origin up to the left anchor, and the long right
			// leg runs to (1.732, 3), where textureSymbol starts.
			symbol.addFigure ( new LineUV ( new PointUV ( -0.866, SHOULDER_LENGTH_RATIO ), new PointUV ( 0, 0 ) ) );
			symbol.addFigure ( new LineUV ( new PointUV ( 0, 0 ), new PointUV ( TAN_60, 3 ) ) );
			return symbol;
		}

		private string getLayString () {
			string layString;
			switch ( lay ) {
				case LAY_NONE:
					// The lay string is a letter prefix plus roughnessSpacing; for example,
					// LAY_CROSSED with spacing 0.8 gives "X 0.8". LAY_NONE and LAY_PERPENDICULAR
					// carry no letter.
					layString = roughnessSpacing;
					break;
				case LAY_PARALLEL:
					layString = "= " + roughnessSpacing;
					break;
				case LAY_PERPENDICULAR:
					layString = roughnessSpacing;
					break;
				case LAY_CROSSED:
					layString = "X " + roughnessSpacing;
					break;
				case LAY_MULTIDIRECTIONAL:
					layString = "M " + roughnessSpacing;
					break;
				case LAY_CIRCULAR:
					layString = "C " + roughnessSpacing;
					break;
				case LAY_RADIAL:
					layString = "R " + roughnessSpacing;
					break;
				case LAY_PARTICULATE:
					// Only ANSI prefixes particulate with P.
					layString = ( standard != STANDARD_ANSI ? roughnessSpacing : "P " + roughnessSpacing );
					break;
				default:
					// An unknown lay value gives an empty string, so it adds no lay text and does
					// not by itself trigger the texture line.
					layString = "";
					break;
			}
			return ( layString );
		}

		private string getWaveString () {
			// Example: waviness 0.05 and spacing 2 give "0.05-2"; empty spacing gives waviness
			// alone.
			string waveString = ( StringImpl.length ( waveSpacing ) != 0 ? waviness + "-" + waveSpacing : waviness );
			return  ( waveString );
		}

		private CompositeFigureUV jis1Symbol () {
			CompositeFigureUV symbol = new CompositeFigureUV ();
			// An equilateral triangle with side 1.1547, apex at the origin and top edge at v = 1.
			symbol.addFigure ( new LineUV ( new PointUV ( -0.57735, 1.0 ), new PointUV ( 0, 0 ) ) );
			symbol.addFigure ( new LineUV ( new PointUV (  0,       0 ), new PointUV (  0.57735, 1.0 ) ) );
			symbol.addFigure ( new LineUV ( new PointUV (  0.57735, 1.0 ), new PointUV ( -0.57735, 1.0 ) ) );
			return symbol;
		}

		private CompositeFigureUV jis2Symbol () {
			FinishAnnotation fa = this;
			CompositeFigureUV left = fa.jis1Symbol ();
			FigureUV left_1 = fa.jis1Symbol ();
			// A second triangle offset in u by one side length, 1.1547.
			left_1.applyTransform ( new TransformUV ( 1, 0, 0, 1, 1.15470, 0 ) );
			left.addFigure ( left_1 );
			return left;
		}

		private CompositeFigureUV jis3Symbol () {
			FinishAnnotation fa = this;
			CompositeFigureUV left = fa.jis2Symbol ();
			FigureUV left_1 = fa.jis1Symbol ();
			// A third triangle on the other side, so jis3 covers offsets -1.1547, 0 and 1.1547.
			left_1.applyTransform ( new TransformUV ( 1, 0, 0, 1, -1.15470, 0 ) );
			left.addFigure ( left_1 ); 
			return left;
		}

		private CompositeFigureUV jis4Symbol () {
			FinishAnnotation fa = this;
			CompositeFigureUV left = fa.jis3Symbol ();
			FigureUV left_1 = fa.jis1Symbol ();
			// A fourth triangle at 2.3094, two side lengths right of the first.
			left_1.applyTransform ( new TransformUV ( 1, 0, 0, 1, 2.30940, 0 ) );
			left.addFigure ( left_1 );
			return left;
		}

		private CompositeFigureUV jisNoMachinedSymbol () {
			CompositeFigureUV symbol = new CompositeFigureUV ();
			// Two mirrored arcs built from points on the u axis, one on each side, meeting at the
			// origin.
			symbol.addFigure ( new CircularArcUV ( new PointUV ( -0.5, 0 ), new PointUV ( -1.0, 0 ), new PointUV ( 0, 0 ), true ) );
			symbol.addFigure ( new CircularArcUV ( new PointUV (  0.5, 0 ), new PointUV (  1.0, 0 ), new PointUV ( 0, 0 ), true ) );
			return symbol;
		}

		private CompositeFigureUV machinedSymbol () {
			FinishAnnotation fa = this;
			CompositeFigureUV symbol = fa.basicSymbol ();
			// Adds a horizontal bar at shoulder height across the V, from the left anchor to the
			// right anchor.
			symbol.addFigure ( new LineUV ( new PointUV ( -0.866, SHOULDER_LENGTH_RATIO ), new PointUV ( 0.866, SHOULDER_LENGTH_RATIO ) ) );
			return symbol;
		}

		private CompositeFigureUV noMachinedSymbol () {
			FinishAnnotation fa = this;
			CompositeFigureUV symbol = fa.basicSymbol ();
			// Adds a circle built from points at v = 1 and at shoulder height, inside the V.
			symbol.addFigure ( new CircleUV ( new PointUV ( 0, 1 ), new PointUV ( 0, SHOULDER_LENGTH_RATIO ) ) );
			return symbol;
		}

		private CompositeFigureUV perpendicularSymbol () {
			CompositeFigureUV symbol = new CompositeFigureUV ();
			// A vertical stroke on a short base bar, right of the V's vertex.
			symbol.addFigure ( new LineUV ( new PointUV ( 1.1, 1.2 ), new PointUV ( 1.1, 0.3 ) ) );
			symbol.addFigure ( new LineUV ( new PointUV ( 0.8, 0.3 ), new PointUV ( 1.4, 0.3 ) ) );
			return symbol;
		}

		private FigureUV textureSymbol () {
			// A horizontal line of length 3 running right from the top of the long leg.
			return new LineUV ( new PointUV ( TAN_60, 3 ), new PointUV ( 4.732, 3 ) );
		}
	}
}
