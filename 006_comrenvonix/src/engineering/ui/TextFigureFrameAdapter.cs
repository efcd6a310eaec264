/*
 * Mirrors a TextFigureUV source into a tree of frames. Each text line gets a child frame, and
 * under it each character gets a child that is shifted by that character's offset and shows a
 * shared glyph frame. Line frames are cached by line index as (line string, frame) pairs. Glyph
 * frames are cached per character, built once from the source's glyph figure map as wire meshes
 * and reused across lines. updateSource clears both caches when no text bundle is cached or the
 * font differs, rebuilds only lines whose string changed, trims extra lines, then sets every line
 * transform and the figure's overall transform.
 */
using java.lang;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.renvonix.geometry;

namespace com.renvonix.engineering.ui
{
	public class TextFigureFrameAdapter : FrameAdapter
	{
		private TextBundle textBundle;
		/// <summary>
		/// Index i holds a Pair of the string last built for line i and that line's frame.
		/// updateSource keeps the list in step with the source lines.
		/// </summary>
		private com.fenvovio.jgl.Array textLineAdapters;
		// Maps Character --> FrameAdapter
		//
		private com.fenvovio.jgl.HashMap glyphFramesMap;
		/// <summary>
		/// Optional extra transform placed last in updateSource's concatenation; null means
		/// identity.
		/// </summary>
		private TransformUV placementTransform;

		public TextFigureFrameAdapter(GeometryCanvas canvas, TextFigureUV source, FrameAdapter parent)
			: base(canvas, source, parent)
		{
			textBundle = null;
			textLineAdapters = new com.fenvovio.jgl.Array();
			glyphFramesMap = new com.fenvovio.jgl.HashMap();
			placementTransform = null;
		}

		/// <summary>
		/// Takes effect at the next updateSource.
		/// </summary>
		public virtual void setPlacementTransform(TransformUV targetTransform)
		{
			placementTransform = targetTransform;
		}

		public override void updateSource()
		{
			TextFigureFrameAdapter thisFlyWeight = this;
			bool isSourceFontChanged = false;
			if (textBundle == null)
			{
				isSourceFontChanged = true;
			}
			else
			{
				FontDescription sourceFont = thisFlyWeight.getSourceTextFigure().getTextBundle().getFont();
				FontDescription thisFont = textBundle.getFont();
				// The cached font takes the source's orientation before the comparison, so an
				// orientation change alone never clears the caches.
				thisFont.setOrientation(sourceFont.getOrientation());
				if (!sourceFont.Equals(thisFont))
				{
					isSourceFontChanged = true;
				}
			}
			if (isSourceFontChanged)
			{
				// Need to invalidate all our caches
				thisFlyWeight.removeTextLineFrameAdapters(false);
				thisFlyWeight.removeGlyphFrameAdapters(false);
			}
			// Update the per text line subframe lazyMaker
			// cache
			com.fenvovio.jgl.Array textStrings = thisFlyWeight.getSourceTextFigure().getTextStrings();
			{
				// Iterate over the text lines we have in the figure.
				int lineIndex = 0;
				// Lines are visited in order, so a new frame is appended exactly at position
				// lineIndex and the cache index always matches the line index.
				for (; lineIndex < textStrings.size(); lineIndex++)
				{
					// for each of the text line strings in the figure             
					string textString;
					textString = (string)textStrings.at(lineIndex);					
					// First if the current cache has that entry then
					if (textLineAdapters.size() > lineIndex)
					{
						com.fenvovio.jgl.Pair textLineFrameAdapterPair;
						textLineFrameAdapterPair = (com.fenvovio.jgl.Pair) textLineAdapters.at(lineIndex);

						string cachedTextLineString;
						cachedTextLineString = (string)textLineFrameAdapterPair.first;
						// that is get the cached text line string
						if (string.CompareOrdinal(cachedTextLineString, textString) != 0)
						{
							// Reuses the existing line frame: updateTextLineFrameAdapter removes
							// its children and adds glyph children for the new string.
							FrameAdapter cachedFrameAdapter;
							cachedFrameAdapter = (FrameAdapter) textLineFrameAdapterPair.second;
							// Get the cached frame adapter
							// If they aren't the same strings then update
							// the cached text line frame adapter
							cachedFrameAdapter = thisFlyWeight.updateTextLineFrameAdapter(lineIndex, cachedFrameAdapter);
							textLineFrameAdapterPair.first = textString;
							// reassign the cached entry assuming something
							// might have
							textLineFrameAdapterPair.second = cachedFrameAdapter;
						}
					}
					else
					{
						FrameAdapter newFrameAdapter;
						newFrameAdapter = thisFlyWeight.updateTextLineFrameAdapter(lineIndex, null);
						com.fenvovio.jgl.Pair textLineAdapterPair = new com.fenvovio.jgl.Pair(textString, newFrameAdapter);
						textLineAdapters.pushBack(textLineAdapterPair);
					}
				}
			}
			// Trims lines the source no longer has, from the back. With 5 cached and 3 source
			// lines, two are popped, each losing its children before the frame itself is removed.
			while (textLineAdapters.size() > textStrings.size())
			{
				com.fenvovio.jgl.Pair lastTextLineFrameAdapterPair;
				lastTextLineFrameAdapterPair = (com.fenvovio.jgl.Pair) textLineAdapters.popBack();
				FrameAdapter lastFrameAdapter;
				lastFrameAdapter = (FrameAdapter) lastTextLineFrameAdapterPair.second;
				lastFrameAdapter.callRemoveOnAllChildren();
				lastFrameAdapter.remove();
			}
			// Update the lazyMaker transforms of the per text line subframe lazyMaker
			// cache
			com.fenvovio.jgl.Array transforms = thisFlyWeight.getSourceTextFigure().getTextLineTransforms();
			// Walked in lockstep with textLineAdapters, which drives the loop. The source must
			// therefore supply a transform for every line, in line order.
			java.util.Enumeration transformsEnum = transforms.elements();
			java.util.Enumeration IT = textLineAdapters.elements();
			while (IT.hasMoreElements())
			{
				TransformUV targetTransform;
				targetTransform = (TransformUV) transformsEnum.nextElement();
				com.fenvovio.jgl.Pair tlPair;
				tlPair = (com.fenvovio.jgl.Pair) IT.nextElement();
				FrameAdapter textLineFrameAdapter;
				textLineFrameAdapter = (FrameAdapter) tlPair.second;				
				// Assume a correct transform by now
				textLineFrameAdapter.setTransform(targetTransform.asXYZ(true));
			}
			// Make sure the subframe of this text figure has the relevant
			// transforms.
			TransformUV finalTransform;
			// Concatenated in this order: rotation by the figure's text angle, the figure
			// transform, then the placement transform or identity.
			TransformUV[] figureTransforms = new TransformUV[3];
			figureTransforms[0] = TransformUV.newRotation(thisFlyWeight.getSourceTextFigure().getTextAngle());
			figureTransforms[1] = thisFlyWeight.getSourceTextFigure().getFigureTransform();
			figureTransforms[2] = placementTransform != null ? placementTransform : TransformUV.IDENTITY_TRANSFORM;
			finalTransform = TransformUV.newConcatenation(figureTransforms);
			setTransform(finalTransform.asXYZ());
		}

		/// <summary> Create the required subframe adapters for the target line</summary>
		/// <param name="targetLineIndex"> the index of the target line in the real text figure
		/// 
		/// </param>
		private FrameAdapter updateTextLineFrameAdapter(int targetLineIndex, FrameAdapter targetFrameAdapter)
		{
			TextFigureFrameAdapter thisFlyWeight = this;
			// A null frame means a new child line frame is made. An existing frame is emptied so
			// it can be refilled.
			if (targetFrameAdapter == null)
			{
				targetFrameAdapter = thisFlyWeight.newChild();
			}
			else
			{
				targetFrameAdapter.callRemoveOnAllChildren();
			}
			com.fenvovio.jgl.HashMap glyphFigureMap = thisFlyWeight.getSourceTextFigure().getGlyphFiguresMap();
			TextFigureUV.TextLine textLine = thisFlyWeight.getSourceTextFigure().getTextLine(targetLineIndex);
			string glyphString;
			glyphString = textLine.getLineString();
			int[] charOffsets;
			charOffsets = textLine.getCharOffsets();
			char[] charArr;
			charArr = glyphString.ToCharArray();
			for (int i = 0; i < charArr.Length; i++)
			{
				char targetChar;
				targetChar = charArr[i];
				FrameAdapter cachedFrameAdapter;
				// Glyph frames are shared by character: for "aa", the glyph frame built for the
				// first 'a' is reused for the second.
				cachedFrameAdapter = (FrameAdapter) glyphFramesMap.get(new Character(targetChar));
				if (cachedFrameAdapter == null)
				{
					com.fenvovio.jgl.Pair glyphFigurePair;
					// Every character must have an entry in the source's glyph figures map. The
					// pair's second element is the glyph's CompositeFigureUV.
					glyphFigurePair = (com.fenvovio.jgl.Pair) glyphFigureMap.get(new Character(targetChar));
					CompositeFigureUV glyphFigure;
					glyphFigure = (CompositeFigureUV) glyphFigurePair.second;
					// Glyph frames are made by the canvas rather than as children of this frame.
					// Each takes this frame's default mesh ID and holds the glyph as a wire mesh.
					cachedFrameAdapter = thisFlyWeight.getCanvas().newFrameAdapter(new Character(targetChar));
					cachedFrameAdapter.setDefaultMeshID(thisFlyWeight.getDefaultMeshID());
					cachedFrameAdapter.newWireMesh(glyphFigure);
					glyphFramesMap.add(new Character(targetChar), cachedFrameAdapter);
				}
				FrameAdapter newGlyphFrame;
				// Each occurrence gets its own child, shifted along u by its charOffsets entry,
				// which shows the shared glyph frame as a visual. charOffsets must be at least as
				// long as the string.
				newGlyphFrame = targetFrameAdapter.newChild();
				int charOffset;
				charOffset = charOffsets[i];
				TransformUV glyphFrameTransform;
				glyphFrameTransform = TransformUV.newTranslation(charOffset, 0);

				newGlyphFrame.setTransform(glyphFrameTransform.asXYZ());
				newGlyphFrame.addVisualFrame(cachedFrameAdapter);
			}
			return targetFrameAdapter;
		}

		/// <summary>
		/// Removes every cached line frame together with its children, skipping null entries, then
		/// empties the list.
		/// </summary>
		private void removeTextLineFrameAdapters(bool deferComCalls)
		{
			java.util.Enumeration textLinesEnum = textLineAdapters.elements();

			while (textLinesEnum.hasMoreElements())
			{
				com.fenvovio.jgl.Pair textLinePair;
				textLinePair = (com.fenvovio.jgl.Pair) textLinesEnum.nextElement();
				FrameAdapter cachedFrameAdapter;
				cachedFrameAdapter = (FrameAdapter) textLinePair.second;
				if (cachedFrameAdapter != null)
				{
					cachedFrameAdapter.callRemoveOnAllChildren(deferComCalls);
					cachedFrameAdapter.remove(deferComCalls);
				}
			}
			textLineAdapters.clear();
		}

		/// <summary>
		/// Releases each cached glyph frame's meshes, removes the frame and empties the map, so the
		/// next line build recreates the glyphs.
		/// </summary>
		private void removeGlyphFrameAdapters(bool deferComCalls)
		{
			java.util.Enumeration glyphFramesEnum = glyphFramesMap.elements();
			while (glyphFramesEnum.hasMoreElements())
			{
				FrameAdapter glyphFrameAdapter;
				glyphFrameAdapter = (FrameAdapter) glyphFramesEnum.nextElement();
				glyphFrameAdapter.releaseAllMeshes(deferComCalls);
				glyphFrameAdapter.remove(deferComCalls);
			}
			glyphFramesMap.clear();
		}

		public override void onFrameRemove(bool deferComCalls)
		{
			// Both caches are released, line frames first, before the base removal.
			TextFigureFrameAdapter thisFlyWeight = this;
			thisFlyWeight.removeTextLineFrameAdapters(deferComCalls);
			thisFlyWeight.removeGlyphFrameAdapters(deferComCalls);
			base.onFrameRemove(deferComCalls);
		}

		private TextFigureUV getSourceTextFigure()
		{
			return (TextFigureUV) getSource();
		}
	}
}
