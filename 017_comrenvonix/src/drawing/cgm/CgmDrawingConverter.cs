namespace com.renvonix.drawing.cgm {
    using System;
    using com.fenvovio.jgl;
    using com.ms.vjsharp.lang;
    using com.renvonix.drawing.server;
    using com.renvonix.admin;
    using com.renvonix.engineering;
    using com.renvonix.engineering.server;
    using com.renvonix.executive.locale;
    using com.renvonix.geometry;
    using com.renvonix.net;
    using com.renvonix.utils;

    /// <summary>
    /// Imports a CGM file as a new drawing: the drawing session is reset to an empty drawing,
    /// the file is read with CgmBinaryReader, and each picture's shapes become imported display
    /// primitives of the drawing's first sheet, its texts preset tagged fields there (as the DWG
    /// import does with text). Drawing coordinates are millimetres, as for the DWG import.
    /// </summary>
    public class CgmDrawingConverter {
        private const double POINTS_PER_MILLIMETRE = 72.0 / 25.4;

        /// <summary>
        /// Returns the session's workspace holding the imported drawing; a file that can't be read
        /// gives null, with a localized message in the out argument (the exception is logged).
        /// </summary>
        public virtual DrawingWorkspace importFile(DrawingSession drawingSession, Profile userProfile, String filename, Out @out, UserContext userContext) {
            drawingSession.initializeEmptyDrawing(userProfile, new java.io.File(filename).getName(), null, 1, 1, ExtentUV.EMPTY_UV);
            drawingSession.updateAllVersions();
            drawingSession.setSuppressObserverNotification(true);
            java.io.FileInputStream input = null;
            try {
                DrawingWorkspace drawingWorkspace = drawingSession.getWorkspaceLocal();
                CgmContext context = new CgmContext();
                input = new java.io.FileInputStream(filename);
                CgmBinaryReader reader = new CgmBinaryReader(context, input);
                reader.readElement();
                if (context.Pictures.size() == 0) {
                    throw new java.io.IOException("No picture in CGM file " + filename);
                }
                // Texts keep their character height in VDC units, so each is paired with the
                // vertical scale of the picture that rendered it.
                java.util.Vector textScales = new java.util.Vector();
                for (int i = 0; i < context.Pictures.size(); i++) {
                    CgmPicture picture = (CgmPicture)context.Pictures.elementAt(i);
                    picture.render();
                    while (textScales.size() < context.Texts.size()) {
                        textScales.addElement(new java.lang.Double(Math.Abs(picture.ay)));
                    }
                }

                Drawing drawing = (Drawing)drawingWorkspace.getOwnedDrawing();
                DrawingSheet sheet = (DrawingSheet)drawing.getSheets().at(0);
                drawingSession.setActiveSheet(sheet);
                DraftingSession draftingSession = (DraftingSession)drawingSession.getDraftingSessionForComponent(sheet);
                addFigures(draftingSession, context);
                addTexts(draftingSession, context, textScales);
                return drawingWorkspace;
            } catch (System.Exception exception) {
                Sequence messages = new com.fenvovio.jgl.Array();
                messages.add(StringImpl.createString(LString.getLocalizedString("SERVER_FILE_WAS_NOT_2")));
                @out.setArgument(messages);
                ApplicationContext.logException(ThrowableWrapper.wrapThrowable(exception));
                return null;
            } finally {
                if (input != null) {
                    try {
                        input.close();
                    } catch (java.io.IOException) {
                    }
                }
                drawingSession.setSuppressObserverNotification(false);
            }
        }

        private static void addFigures(DraftingSession draftingSession, CgmContext context) {
            for (int i = 0; i < context.Figures.size(); i++) {
                FigureUV figure = (FigureUV)context.Figures.elementAt(i);
                draftingSession.newImportedPrimitive(figure, true, new EntityHeaderProperties(0, null));
            }
        }

        /// <summary>
        /// Each text fragment becomes a preset tagged field at its position, its CGM character
        /// height (already in drawing millimetres) giving the font size in points.
        /// </summary>
        private static void addTexts(DraftingSession draftingSession, CgmContext context, java.util.Vector textScales) {
            for (int i = 0; i < context.Texts.size(); i++) {
                CgmText text = (CgmText)context.Texts.elementAt(i);
                if (text.Content == null || text.Content.Length == 0) {
                    continue;
                }
                FontDescription font = new FontDescription(FontDescription.DEFAULT_UNICODE);
                double height = Math.Abs(text.CharacterHeight) * ((java.lang.Double)textScales.elementAt(i)).doubleValue();
                if (height > 0) {
                    font.setSizeInPoints((float)(height * POINTS_PER_MILLIMETRE));
                }
                TextBundle bundle = new TextBundle(font, 32);
                String richText = RichTextHelper.simpleMakeRichText(text.Content, bundle.getFormat(), bundle.getFont());
                draftingSession.newTaggedFieldDefinition(true, richText, new PointUV(text.x, -text.y), "", "Text" + i, "", -1, bundle, AngleUV.fromRadians(text.CharOri), new EntityHeaderProperties(0, null));
            }
        }
    }
}
