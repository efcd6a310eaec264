/*
 * When a redline drag ends and the active canvas's scene transform matches no saved custom
 * orientation, this picks a localized orientation name that the custom-orientation mediator does
 * not yet hold and gives it to the redline mediator before the base class finishes the drag.
 */
using System;
using com.renvonix.ui.directX;
using com.renvonix.parametrics;
using com.renvonix.design.ui;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.renvonix.design.client;
using com.renvonix.ui;
using com.renvonix.engineering.app;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;

namespace com.renvonix.design.app
{
    public class DesignRedlineListener : RedlineListener
    {
        /// <summary>
        /// Kept across drags, so numbering carries on: if earlier drags used 1 and 2, the next name
        /// tries 3 first.
        /// </summary>
        private int count = 0;
        private DesignRedlineMediator mediator;

        public DesignRedlineListener(com.renvonix.engineering.ui.ISceneProvider sceneProvider, DesignRedlineMediator mediator)
            : base(sceneProvider, mediator)
        {
            this.mediator = mediator;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [JavaFlags(4)]
        public override void stopDragging(int currentX, int currentY)
        {
            CustomOrientationMediator cm = ((DesignContext)getSceneBuilder().getContext()).getCustomOrientationMediator();

            // A transform that matches an existing orientation gets no new name.
            if (cm.findOrientation(getActiveCanvas().getSceneTransform(), null) == null)
            {
                String name = LString.getLocalizedString("DLG_DesignRedlineListener_455", new java.lang.Integer(count += 1));
                // Increments until getOrientation finds no orientation under the candidate name,
                // so the name handed on is never a duplicate.
                while (cm.getOrientation(name) != null)
                {
                    name = LString.getLocalizedString("DLG_DesignRedlineListener_455", new java.lang.Integer(count += 1));
                }
                mediator.setOrientationName(name);
            }

            // Runs after the name is set, on both branches.
            base.stopDragging(currentX, currentY);
        }
    }
}
