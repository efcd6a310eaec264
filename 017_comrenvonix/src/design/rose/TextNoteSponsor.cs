/*
 * Converts TextNote annotations to and from RoseObject entities. AnnotationSponsor handles the
 * shared annotation attributes, and this class adds the note text, rotation and vertical
 * alignment. The note text is stored as rich text in a one-element "lines" aggregate. On import,
 * text without an RTF header is treated as plain legacy text and converted to RTF in the default
 * graphic font at the imported scale. Vertical alignment and the font, arrow-head and bent-leader
 * overrides are then restored from their own attributes.
 */
using System;
using System.Runtime.Remoting;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.ms.wfc.ui;
using System.ComponentModel;
namespace com.renvonix.design.rose
{
	/// <summary> Class TextNoteSponsor - For converting TextNote objects to and from a RoseObject</summary>
	public class TextNoteSponsor:AnnotationSponsor
	{		
		/// <summary>
		/// Font name used when converting legacy plain text to RTF; it is set once in the static
		/// constructor.
		/// </summary>
		private static readonly System.String DEFAULT_GRAPHIC_FONT_NAME;
		
		/// <summary> Constructs a new TextNoteSponsor</summary>
		public TextNoteSponsor(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.TextNote)), "TextNote")
		{
			return ;
		}
		
		public override void  exportObject(RoseObject entity, System.Object source) 
		{
			// The base sponsor writes the common annotation attributes before this class adds its
			// own.
			base.exportObject(entity, source);
			com.renvonix.engineering.TextNote textAnnotation = (com.renvonix.engineering.TextNote) source;
			com.fenvovio.jgl.Sequence lines = new com.fenvovio.jgl.Array();
			// Only one element is written: the whole rich-text string, even when the note spans
			// several lines.
			lines.add(textAnnotation.getRichTextString());
			RoseAggregate linesAggregate = newExportAggregate("String", lines, new AggregateFunctionAnonymousInnerClassHelper(this));
			entity.putAggregate(linesAggregate, "lines");
			// The angle is stored in degrees, and importObject reads it back with
			// AngleUV.fromDegrees.
			entity.putDouble(textAnnotation.getRotationAngle().getDegrees(), "angle");
			entity.putInteger(textAnnotation.getVerticalAlignment(), "verticalAlignment");
		}

        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class AggregateFunctionAnonymousInnerClassHelper : AggregateFunction
		{
			public AggregateFunctionAnonymousInnerClassHelper(TextNoteSponsor enclosingInstance)
			{
                if (enclosingInstance == null)
                {
                    throw new System.NullReferenceException();
                }
				InitBlock(enclosingInstance);
			}
			private void  InitBlock(TextNoteSponsor enclosingInstance)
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
			private TextNoteSponsor outerInstance;
		}
		
		public override System.Object importObject(RoseObject entity) 
		{
		    bool TRUE = true;

			// A missing "lines" aggregate gives zero lines, and then an empty note text.
			int lineCount = (entity.getAggregate("lines") != null) ? entity.getAggregate("lines").getCount() : 0;
			System.String[] lines = new System.String[lineCount];
			for (int i = 0; i < lineCount; i++)
			{
				lines[i] = entity.getAggregate("lines").getString(i);
			}
			/* Note: This also handles importing all legacy files (plain text) */
			IPointProducerXYZ insertionPoint = getImportedAnchorPoint(entity);
			double textHeight = getScale(entity);
			// Only the first element of the aggregate becomes the note text. Any further elements
			// are read but not used, and zero elements give an empty string.
			System.String richText = (lineCount > 0) ? lines[0] : "";
			// Text lacking the {\rtf marker is taken as plain text. For example, "Hello" is loaded
			// into a RichEdit, fully selected, given DEFAULT_GRAPHIC_FONT_NAME at a size equal to
			// getScale(entity), and replaced by the resulting RTF.
			if (richText.IndexOf("{\\rtf") < 0)
			{
				//Convert from Plain Text for legacy files
				RichEdit convert = new RichEdit();
				convert.setText(richText);
				Font font = new Font(DEFAULT_GRAPHIC_FONT_NAME, (System.Single) textHeight);

				convert.selectAll();
				convert.setFont(font);
				richText = convert.getRTF();
			}
			
			com.renvonix.engineering.TextNote textAnnotation = new com.renvonix.engineering.TextNote(getAnnotationOptions(), getImportedHeaderProperties(entity), richText, insertionPoint);
			com.renvonix.engineering.EntityHeaderProperties cachedHeader = getImportedCachedHeaderProperties(entity);
			textAnnotation.setCachedHeaderProperties(cachedHeader);
			textAnnotation.setLeaders(getImportedLeaders(entity));
			textAnnotation.setHasLeader(getImportedHasLeader(entity));
			textAnnotation.setSmartAnchor(getSmartAnchor(entity));
			textAnnotation.setAttachmentPointIndex(getAttachmentPointIndex(entity));
			textAnnotation.setRotationAngle(AngleUV.fromDegrees(entity.getDouble("angle")));
			// The stored visibility value is inverted (XOR with true) before it is applied, so a
			// stored true gives an invisible note.
			textAnnotation.setVisible(getIsVisible(entity) ^ TRUE);
			int verticalAlignment = entity.getInteger("verticalAlignment");
			// A stored alignment of zero is never passed on; it becomes 32, while any nonzero
			// value is used as stored.
			if (verticalAlignment == 0)
			{
				verticalAlignment = 32;
			}
			textAnnotation.setVerticalAlignment(verticalAlignment);
			int overrideFlags = entity.getInteger("overrideFlags");
			// Override options are imported only when at least one flag bit is set. Bit 2 applies
			// the font, bit 1 the arrow head and bit 4 the bent leader. For example, flags of 6
			// apply the font and the bent leader but leave the arrow head as constructed.
			if (overrideFlags != 0)
			{
				com.renvonix.engineering.AnnotationOptions overrideOptions = getImportedOverrideAnnotationOptions(entity);
				if ((overrideFlags & 2) == 2)
				{
					textAnnotation.setFont(overrideOptions.annotationFont);
				}
				if ((overrideFlags & 1) == 1)
				{
					textAnnotation.setArrowHead(overrideOptions.annotationArrowHead);
				}
				if ((overrideFlags & 4) == 4)
				{
					textAnnotation.setBentLeader(overrideOptions.annotationBentLeader);
				}
			}
			return textAnnotation;
		}
		static TextNoteSponsor()
		{
			DEFAULT_GRAPHIC_FONT_NAME = new System.String("Arial".ToCharArray());
		}
	}
}
