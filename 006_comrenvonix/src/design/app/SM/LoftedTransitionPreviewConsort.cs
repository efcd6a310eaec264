/*
 * Base for the per-transition preview consorts: concrete subclasses report their transition type
 * and image names, and they fill the dimension list. setMediator stores the mediator and then
 * calls initializeDimensions, so subclasses build their dimensions with getMediator already
 * usable. Nothing clears the list, so each further setMediator call appends another set of
 * dimensions. By default neither profile links its dimensions, both link buttons sit at the
 * origin, and updateLinkStatus does nothing.
 */
using System;
using System.Security;

using com.renvonix.design.SM;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.design.client;
using com.renvonix.design.client.SM;
using com.renvonix.design.ui;
using com.renvonix.geometry;
using com.renvonix.ui.directX;
using com.renvonix.ui;
using com.renvonix.utils;
using com.fenvovio.jgl;

using Point = com.ms.wfc.ui.Point;
using Control = com.ms.wfc.ui.Control;


namespace com.renvonix.design.app.SM
{
    public abstract partial class LoftedTransitionPreviewConsort : ILoftedTransitionPreviewConsort
    {
        private TransitionMediator mediator;
        private Sequence dimensions;

        public LoftedTransitionPreviewConsort()
        {
            this.mediator = null;
            // A growable jgl Array; addDimension appends to it, so the dimensions stay in the
            // order in which subclasses add them.
            this.dimensions = new com.fenvovio.jgl.Array();
        }

        public abstract java.lang.Integer getTransitionType();

        public abstract string getBackGroundImage();
        public abstract string getActiveIconImage();
        public abstract string getInactiveIconImage();
        public abstract string getHoverIconImage();
        public abstract string getDisabledIconImage();

        public virtual void setMediator(TransitionMediator mediator)
        {
            this.mediator = mediator;

            // Runs after the field is set, so the subclass can read the new mediator while it
            // creates its dimensions.
            this.initializeDimensions();
        }

        public virtual TransitionMediator getMediator()
        {
            return this.mediator;
        }

        // Needs to be overridden by the concrete classes for the initialization of the dimensions
        public abstract void initializeDimensions();

        public virtual Sequence getDimensions()
        {
            return this.dimensions;
        }

        public virtual bool linkDimensionsInProfile1()
        {
            return false;
        }

        public virtual bool linkDimensionsInProfile2()
        {
            return false;
        }

        public virtual Point getLinkButton1Position()
        {
            return new Point(0, 0);
        }

        public virtual Point getLinkButton2Position()
        {
            return new Point(0, 0);
        }

        /// <summary>
        /// No-op by default; subclasses that link dimensions update the panel here.
        /// </summary>
        public virtual void updateLinkStatus(DimensionEditPanel panel, TransitionMediator mediator)
        {
        }

        public virtual void addDimension(DimensionData newDimension)
        {
            this.dimensions.add(newDimension);
        }
    }
}
