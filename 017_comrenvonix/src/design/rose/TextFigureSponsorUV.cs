/*
 * Converts a TextFigureUV to and from a RoseObject entity. Its scalar settings are written as
 * named attributes and its collections as flat aggregates, and the figure is rebuilt from those
 * same names. The glyph map is split into three parallel aggregates (character keys, use counts,
 * glyph figures), all filled in one enumeration pass, and importObject zips them back together by
 * position. Text lines go out as a string aggregate plus one flattened integer aggregate of
 * per-line offsets, which import hands back to the TextFigureUV constructor unchanged. The four
 * nested AggregateFunction helpers tell newExportAggregate how to write each string or integer
 * element.
 */
using System;
using System.Runtime.Remoting;
using com.fenvovio.jgl;
using com.renvonix.design.server;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.constraint.server;
using com.renvonix.parametrics.server;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.renvonix.utils;
using com.ms.wfc.ui;
using Array = com.fenvovio.jgl.Array;
using Character = java.lang.Character;
using Integer = java.lang.Integer;
namespace com.renvonix.design.rose
{
	/// <summary> Class TextFigureSponsorUV - For converting UV TextFigure objects to and from a RoseObject</summary>
	public sealed class TextFigureSponsorUV:ConversionSponsor
	{
		/// <summary> Constructs a new TextFigureSponsorUV</summary>
		public TextFigureSponsorUV(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.geometry.TextFigureUV)), "TextFigureUV")
		{
			return ;
		}
		
		public override void  exportObject(RoseObject entity, System.Object source) 
		{
			TextFigureUV fig = (TextFigureUV) source;
			entity.putString(fig.getFigureText(), "figureText");
			// Export TextBundle
			entity.putObject(getExportObject(fig.getTextBundle()), "figureTextBundle");
			// Export text bundle font name, very important for proper import
            entity.putString(fig.getTextBundle().getFont().getFontName(), "uninstalledFontName");
			// Export font height, very important for proper import
			entity.putInteger(fig.getEmHeight(), "uninstalledFontEmHeight");
			// Line spacing and character height are stored as plain doubles, and importObject
			// passes them straight to the TextFigureUV constructor.
			entity.putDouble(fig.getLineSpacing(), "lineSpacing");
			entity.putDouble(fig.getCharacterHeight(), "characterHeight");
            entity.putInteger(fig.getControlingDimension(), "figureControlingDimension");
			// Export the old style XYZ transform for compatibility
			entity.putObject(getExportObject(fig.getFigureTransform().asXYZ()), "figureTransform");

			// The three arrays are filled together in the loop below, so element i of each
			// describes the same glyph character; importObject depends on this positional pairing.
			Array charStringKeys = new Array();
			Array useCounts = new Array();
			Array glyphFigures = new Array();
			
			// Each map entry is keyed by a Character and holds a Pair whose first item is an
			// Integer use count and whose second item is the glyph figure.
			HashMap glyphFiguresMap = fig.getGlyphFiguresMap();
			java.util.Enumeration glyphFiguresEnumerator = glyphFiguresMap.keys();
			while (glyphFiguresEnumerator.hasMoreElements())
			{
				Character keyChar = (Character) glyphFiguresEnumerator.nextElement();
				// The key character is written as a one-character string because the aggregate
				// holds strings; importObject restores the key from the first character of that
				// string.
				String key = new String(keyChar.charValue(), 1);
				charStringKeys.pushBack(key);
				Pair glyphFigureEntry = (Pair) glyphFiguresMap.get(keyChar);
				Integer useCount = (Integer) glyphFigureEntry.first;
				useCounts.pushBack(useCount);
				ComplexFigureUV glyphFigure = (ComplexFigureUV) glyphFigureEntry.second;
				glyphFigures.pushBack(glyphFigure);
			}
			// Helper1 writes each element with ToString, so the one-character keys become string
			// members of the aggregate.
			RoseAggregate charStringKeysAggregate = newExportAggregate("String", charStringKeys, new AggregateFunctionAnonymousInnerClassHelper1(this));
			entity.putAggregate(charStringKeysAggregate, "charStringKeysAggregate");
			// Helper2 unboxes each Integer use count into a plain integer member, keeping the same
			// order as the keys.
			RoseAggregate useCountsAggregate = newExportAggregate("Integer", useCounts, new AggregateFunctionAnonymousInnerClassHelper2(this));
			entity.putAggregate(useCountsAggregate, "useCountsAggregate");
			entity.putAggregate(newExportAggregate("CompositeFigureUV", glyphFigures), "glyphFiguresAggregate");
			
			Array tempTextLines = fig.getTextLines();
			Array lineStrings = new Array();
			// charOffsetLengths is one flat list that holds, for each line, the offset count
			// followed by that many offsets. For example, two lines with offsets {0, 4, 9} and {0,
			// 3} give 3, 0, 4, 9, 2, 0, 3.
			Array charOffsetLengths = new Array();
			
			java.util.Enumeration lineEnumerator = tempTextLines.elements();
			while (lineEnumerator.hasMoreElements())
			{
				TextFigureUV.TextLine line = (TextFigureUV.TextLine) lineEnumerator.nextElement();
				lineStrings.pushBack(line.getLineString());
				int[] lineCharOffsets = line.getCharOffsets();
				// The count prefix marks where this line's offsets end within the flat list.
				charOffsetLengths.pushBack(new Integer(lineCharOffsets.Length));
				for (int k = 0; k < lineCharOffsets.Length; ++k)
				{
					charOffsetLengths.pushBack(new Integer(lineCharOffsets[k]));
				}
			}
			RoseAggregate lineStringsAggregate = newExportAggregate("String", lineStrings, new AggregateFunctionAnonymousInnerClassHelper3(this));
			entity.putAggregate(lineStringsAggregate, "lineStringsAggregate");
			RoseAggregate charOffsetsAggregate = newExportAggregate("Integer", charOffsetLengths, new AggregateFunctionAnonymousInnerClassHelper4(this));
			entity.putAggregate(charOffsetsAggregate, "charOffsetsAggregate");
		}
		
		/// <summary>
		/// Element writer for the character-key aggregate, which adds each source to the aggregate
		/// as a string via ToString. The constructor rejects a null enclosing sponsor with
		/// NullReferenceException and otherwise stores it in outerInstance.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class AggregateFunctionAnonymousInnerClassHelper1 : AggregateFunction
		{
			public AggregateFunctionAnonymousInnerClassHelper1(TextFigureSponsorUV enclosingInstance)
			{
                if (enclosingInstance == null)
                {
                    throw new System.NullReferenceException();
                }
				InitBlock(enclosingInstance);
			}
			private void  InitBlock(TextFigureSponsorUV enclosingInstance)
			{
				this.outerInstance = enclosingInstance;
			}
			/// <summary> Class AggregateFunction + Member:  executeAggregate(Target, Source)
			/// 
			/// </summary>
			/// <param name="aggregate">The RoseAggregate that is to be exported
			/// </param>
			/// <param name="source">The source object represented by the aggregate
			/// </param>
			public override void  executeAggregate(RoseAggregate aggregate, System.Object source) 
			{
                aggregate.addString(source.ToString());
			}
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private TextFigureSponsorUV outerInstance;
		}
		
		/// <summary>
		/// Element writer for the use-count aggregate. Each source must be a java.lang.Integer,
		/// which is unboxed with intValue and added as an integer; any other element type makes the
		/// cast throw.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class AggregateFunctionAnonymousInnerClassHelper2 : AggregateFunction
		{
			public AggregateFunctionAnonymousInnerClassHelper2(TextFigureSponsorUV enclosingInstance)
			{
                if (enclosingInstance == null)
                {
                    throw new System.NullReferenceException();
                }
				InitBlock(enclosingInstance);
			}
			private void  InitBlock(TextFigureSponsorUV enclosingInstance)
			{
				this.outerInstance = enclosingInstance;
			}
			/// <summary> Class AggregateFunction + Member:  executeAggregate(Target, Source)
			/// 
			/// </summary>
			/// <param name="aggregate">The RoseAggregate that is to be exported
			/// </param>
			/// <param name="source">The source object represented by the aggregate
			/// </param>
			public override void  executeAggregate(RoseAggregate aggregate, System.Object source) 
			{
                aggregate.addInteger(((Integer)source).intValue());
			}
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private TextFigureSponsorUV outerInstance;
		}
		
		/// <summary>
		/// Same string writer as AggregateFunctionAnonymousInnerClassHelper1, used here for the
		/// line-string aggregate.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class AggregateFunctionAnonymousInnerClassHelper3 : AggregateFunction
		{
			public AggregateFunctionAnonymousInnerClassHelper3(TextFigureSponsorUV enclosingInstance)
			{
                if (enclosingInstance == null)
                {
                    throw new System.NullReferenceException();
                }
				InitBlock(enclosingInstance);
			}
			private void  InitBlock(TextFigureSponsorUV enclosingInstance)
			{
				this.outerInstance = enclosingInstance;
			}
			/// <summary> Class AggregateFunction + Member:  executeAggregate(Target, Source)
			/// 
			/// </summary>
			/// <param name="aggregate">The RoseAggregate that is to be exported
			/// </param>
			/// <param name="source">The source object represented by the aggregate
			/// </param>
			public override void  executeAggregate(RoseAggregate aggregate, System.Object source) 
			{
                aggregate.addString(source.ToString());
			}
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private TextFigureSponsorUV outerInstance;
		}
		
		/// <summary>
		/// Same integer writer as AggregateFunctionAnonymousInnerClassHelper2, used for the
		/// flattened offset aggregate, so every element there must be an Integer.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class AggregateFunctionAnonymousInnerClassHelper4 : AggregateFunction
		{
			public AggregateFunctionAnonymousInnerClassHelper4(TextFigureSponsorUV enclosingInstance)
			{
                if (enclosingInstance == null)
                {
                    throw new System.NullReferenceException();
                }
				InitBlock(enclosingInstance);
			}
			private void  InitBlock(TextFigureSponsorUV enclosingInstance)
			{
				this.outerInstance = enclosingInstance;
			}
			/// <summary> Class AggregateFunction + Member:  executeAggregate(Target, Source)
			/// 
			/// </summary>
			/// <param name="aggregate">The RoseAggregate that is to be exported
			/// </param>
			/// <param name="source">The source object represented by the aggregate
			/// </param>
			public override void  executeAggregate(RoseAggregate aggregate, System.Object source) 
			{
                aggregate.addInteger(((Integer)source).intValue());
			}
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private TextFigureSponsorUV outerInstance;
		}
		/// <summary>
		/// Rebuilds the figure by reading each attribute that exportObject writes, under the same
		/// names, and then passes everything to the TextFigureUV constructor in a single call.
		/// </summary>
		public override System.Object importObject(RoseObject entity) 
		{
			String figureString = entity.getString("figureText");

            com.renvonix.utils.TextBundle textBundle = (com.renvonix.utils.TextBundle)getImportObject(entity.getObject("figureTextBundle"));
			String textBundleFontName = entity.getString("uninstalledFontName");
			// Replaces whatever font name the imported TextBundle carried with the name saved
			// alongside the figure. If getImportObject returns null, the getFont call throws
			// before any later attribute is read.
			textBundle.getFont().setFontName(textBundleFontName);
			
			double lineSpacing = entity.getDouble("lineSpacing");
			double charHeight = entity.getDouble("characterHeight");
			int controlingDim = entity.getInteger("figureControlingDimension");

			// Get the old style XYZ transform for compatibility
			TransformXYZ importTransform = (TransformXYZ) getImportObject(entity.getObject("figureTransform"));
			// The transform is stored in XYZ form and converted back to UV here, matching the
			// asXYZ call in exportObject.
			TransformUV figureTransform = importTransform.asUV();
			
			int fontEMHeight = entity.getInteger("uninstalledFontEmHeight");
			
			// Keys, use counts and glyph figures are read into three sequences whose positions
			// must line up, as exportObject wrote them in one pass.
			Sequence charStringKeys = new Array();
            RoseAggregate importCharStringKeysAggregate = entity.getAggregate("charStringKeysAggregate");
            int count = importCharStringKeysAggregate.getCount();
			int stringIndex;
			for (stringIndex = 0; stringIndex < count; stringIndex++)
			{
				charStringKeys.pushBack(importCharStringKeysAggregate.getString(stringIndex));
			}
			
			Sequence useCounts = new Array();
            RoseAggregate importUseCountsAggregate = entity.getAggregate("useCountsAggregate");
            count = importUseCountsAggregate.getCount();
			int useIndex;
			for (useIndex = 0; useIndex < count; ++useIndex)
			{
				useCounts.pushBack(new Integer(importUseCountsAggregate.getInteger(useIndex)));
			}
			
			Sequence glyphFigures = new Array();
			// The loop below pairs glyph figure i with key i, so this sequence has to come back in
			// the order it was written.
			getImportAggregate(entity.getAggregate("glyphFiguresAggregate"), glyphFigures);
			
			HashMap glyphFiguresMap = new HashMap();
			
			java.util.Enumeration charStringKeysEnumerator = charStringKeys.elements();
			java.util.Enumeration useCountsEnumerator = useCounts.elements();
			java.util.Enumeration glyphFiguresEnumerator = glyphFigures.elements();
			
			// The key enumeration drives the loop, and the other two enumerations are advanced in
			// lockstep with it. All three aggregates therefore need the same count; any extra use
			// counts or figures are ignored.
			while (charStringKeysEnumerator.hasMoreElements())
			{
				String key = (System.String) charStringKeysEnumerator.nextElement();
				Integer useCount = (Integer) useCountsEnumerator.nextElement();
				CompositeFigureUV glyphFigure = (CompositeFigureUV) glyphFiguresEnumerator.nextElement();
				
				char[] keyBuffer = key.ToCharArray();
				// Only the first character of each stored key is used. An empty key string would
				// make keyBuffer[0] throw IndexOutOfRangeException.
				Character keyChar = new Character(keyBuffer[0]);
				
				Pair glyphFigureEntry = new Pair(useCount, glyphFigure);
				glyphFiguresMap.add(keyChar, glyphFigureEntry);
			}
			
			Sequence tempLineStrings = new Array();
            RoseAggregate importLineStringsAggregate = entity.getAggregate("lineStringsAggregate");
            count = importLineStringsAggregate.getCount();
			int stringHolderIndex;
			for (stringHolderIndex = 0; stringHolderIndex < count; stringHolderIndex++)
			{
				tempLineStrings.pushBack(importLineStringsAggregate.getString(stringHolderIndex));
			}
			
			// The offsets are read back as the same flat, count-prefixed list that exportObject
			// wrote. They are not split per line here; the TextFigureUV constructor receives them
			// as they are.
			Sequence tempCharOffsets = new Array();
            RoseAggregate importOffsetsAggregate = entity.getAggregate("charOffsetsAggregate");
            count = importOffsetsAggregate.getCount();
			int offsetIndex;
			for (offsetIndex = 0; offsetIndex < count; offsetIndex++)
			{
				tempCharOffsets.pushBack(new Integer(importOffsetsAggregate.getInteger(offsetIndex)));
			}
			
			TextFigureUV figure = new TextFigureUV(figureString, textBundle, fontEMHeight, charHeight, lineSpacing, controlingDim, figureTransform, tempLineStrings, tempCharOffsets, glyphFiguresMap);
			return figure;
		}
	}
}
