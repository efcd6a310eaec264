/*
 * Draws a three-entry colour legend in a corner of a geometry canvas for the DOF view: one square
 * box and one localized text label for each of the magnitude-undefined, magnitude-defined and
 * fully-defined states. The first updateSource call builds the six child adapters. Each call then
 * moves the boxes so the first box's start sits a fixed distance in from the canvas's right and
 * bottom edges, places each label beside its box and reapplies the colours. remove tears down all
 * six children, so it relies on updateSource having run at least once.
 */
using System;
using com.renvonix.engineering.app;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.ms.vjsharp.cor;

namespace com.renvonix.engineering.ui
{
    /// <summary>
    /// Creates the legend used by the DOF view for displaying the fully-defined and magnitude-defined status of primitives.
    /// </summary>
    public partial class DOFLegendAdapter
    {
        /// <summary>
        /// Supplies the width and height used to anchor the legend, and is passed to every child
        /// adapter.
        /// </summary>
        private GeometryCanvas canvas;
        private DOFLegendBoxAdapter magnitudeUndefAdapter, magnitudeDefAdapter, fullyDefAdapter;
        private DOFLegendTextAdapter magnitudeUndefTextAdapter, magnitudeDefTextAdapter, fullyDefTextAdapter;

        public DOFLegendAdapter(GeometryCanvas canvas)
        {
            // Stays false until initialize has created the six child adapters.
            this.initialized = false;
            this.canvas = canvas;
        }

        public virtual void remove()
        {
            // All six fields are null until the first updateSource, so calling remove before then
            // fails on the first of these lines.
            this.magnitudeUndefAdapter.remove();
            this.magnitudeDefAdapter.remove();
            this.fullyDefAdapter.remove();
            this.magnitudeUndefTextAdapter.remove();
            this.magnitudeDefTextAdapter.remove();
            this.fullyDefTextAdapter.remove();
        }

        public virtual void updateSource()
        {
            DOFLegendAdapter enclosingInstance = this;
            if (!initialized)
            {
                enclosingInstance.initialize();
            }

            // Subtracting the first box's current start from trans makes the translation carry
            // that box's start exactly onto trans. The other boxes move by the same amount and
            // keep their spacing. For an 800 by 600 canvas, trans is (525, 520), so boxes starting
            // at (0, 0), (0, 25) and (0, 50) land at (525, 520), (525, 545) and (525, 570).
            PointUV figureDelta = magnitudeUndefAdapter.getFigure().getStart();
            PointUV trans = new PointUV(canvas.getWidth() - OFFSET_X, canvas.getHeight() - OFFSET_Y);
            TransformUV matrix = TransformUV.newTranslation(trans.subtract(figureDelta));
            magnitudeUndefAdapter.setSource(matrix.transform(magnitudeUndefAdapter.getFigure()));
            magnitudeDefAdapter.setSource(matrix.transform(magnitudeDefAdapter.getFigure()));
            fullyDefAdapter.setSource(matrix.transform(fullyDefAdapter.getFigure()));

            // Label positions are read from the box figures, so they are computed only after the
            // boxes have been given their new sources.
            magnitudeUndefTextAdapter.setPosition(enclosingInstance.getTextPosition(magnitudeUndefAdapter));
            magnitudeDefTextAdapter.setPosition(enclosingInstance.getTextPosition(magnitudeDefAdapter));
            fullyDefTextAdapter.setPosition(enclosingInstance.getTextPosition(fullyDefAdapter));

            // Colours are reapplied on every update, not only when the adapters are first built.
            magnitudeUndefAdapter.setColor(BlockListener.PRIMITIVE_MAGNITUDE_UNDEFINED_COLOR);
            magnitudeDefAdapter.setColor(BlockListener.PRIMITIVE_MAGNITUDE_DEFINED_COLOR);
            fullyDefAdapter.setColor(BlockListener.PRIMITIVE_FULLY_DEFINED_COLOR);

            magnitudeUndefTextAdapter.setColor(BlockListener.INSTANCE_COLOR);
            magnitudeDefTextAdapter.setColor(BlockListener.INSTANCE_COLOR);
            fullyDefTextAdapter.setColor(BlockListener.INSTANCE_COLOR);
        }

        private PointUV getTextPosition(FigureOverlayAdapter figureAdapter)
        {
            // The cast expects each box figure to be a RectangleUV, as initialize creates them.
            // The label sits TEXT_SPACING past the box's right side, at half its height: for a
            // 15-unit box at (0, 0) that is (35, 7.5).
            RectangleUV figureRect = (RectangleUV) figureAdapter.getFigure();
            return figureRect.getStart().offset(figureRect.getWidth() + TEXT_SPACING, figureRect.getHeight() / 2.0);
        }

        private void initialize()
        {
            // Boxes are stacked along V from LEGEND_ORIGIN, each BOX_SIZE high with BOX_SPACING
            // between them, so their starts are 25 units apart.
            RectangleUV magnitudeUndefRect = new RectangleUV(LEGEND_ORIGIN, BOX_SIZE, BOX_SIZE, AngleUV.ZERO);
            magnitudeUndefAdapter = new DOFLegendBoxAdapter(this, canvas, magnitudeUndefRect);

            PointUV start2 = magnitudeUndefRect.getStart().offset(0, magnitudeUndefRect.getHeight() + BOX_SPACING);
            RectangleUV magnitudeDefRect = new RectangleUV(start2, BOX_SIZE, BOX_SIZE, AngleUV.ZERO);
            magnitudeDefAdapter = new DOFLegendBoxAdapter(this, canvas, magnitudeDefRect);

            PointUV start3 = magnitudeDefRect.getStart().offset(0, magnitudeDefRect.getHeight() + BOX_SPACING);
            RectangleUV fullyDefRect = new RectangleUV(start3, BOX_SIZE, BOX_SIZE, AngleUV.ZERO);
            fullyDefAdapter = new DOFLegendBoxAdapter(this, canvas, fullyDefRect);

            magnitudeUndefTextAdapter = new DOFLegendTextAdapter(this, canvas, LString.getLocalizedString("NON_MAGNITUDE_DEFINED"));
            magnitudeDefTextAdapter = new DOFLegendTextAdapter(this, canvas, LString.getLocalizedString("MAGNITUDE_DEFINED"));
            fullyDefTextAdapter = new DOFLegendTextAdapter(this, canvas, LString.getLocalizedString("FULLY_DEFINED"));

            // Set only after all six adapters exist; if any constructor throws, the next
            // updateSource runs initialize again.
            initialized = true;
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public virtual Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override System.String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }

        private static readonly PointUV LEGEND_ORIGIN = PointUV.ORIGIN_UV;
        private const double BOX_SIZE = 15;
        private const double BOX_SPACING = 10;
        private const double TEXT_SPACING = 20;
        /// <summary>
        /// OFFSET_X and OFFSET_Y are subtracted from the canvas width and height to give the point
        /// where the first box's start is placed.
        /// </summary>
        private const double OFFSET_X = 275;
        private const double OFFSET_Y = 80;
        private bool initialized;
    }
}
