/*
 * A monitoring window bound to one peer end point. The constructor sizes it, adds a log tab and a
 * performance tab, and sets a localized title, icon and status hint. Monitoring starts only once
 * the window handle exists. The base class reads the peer through getMonitoredPeerEndPoint.
 */
using System;
using System.ComponentModel;
using com.renvonix.client;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.net;
using com.renvonix.utils;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.renvonix.ui;

namespace com.renvonix.ui
{
    public class DebugBrowser : MonitoringBrowser
    {
        public readonly PeerEndPoint peerEndPoint;

        public DebugBrowser(string subtitle, PeerEndPoint peerEndPoint)
        {
            this.peerEndPoint = peerEndPoint;
            setSize(600, 300);
            // The log tab is passed true only when the peer equals NULL_PEER_END_POINT.
            this.addLogMonitorTabPage(peerEndPoint.Equals(PeerEndPoint.NULL_PEER_END_POINT));
            this.addPerformanceMonitorTabPage();
            String title = LString.getLocalizedString("DLG_LogForm_1414", subtitle);
            setTitle(title);
            Icon icon = (Icon)LImage.getLocalizedImage("RENVONIX_ICON_SMALL");
            setIcon(icon);
            getStatusBar().getHintItem().setText(
                    LString.getLocalizedString("RENVONIX_WELCOME_TO_RENVONIX_1"));
        }

        public override PeerEndPoint getMonitoredPeerEndPoint()
        {
            return peerEndPoint;
        }

        public override ProfilePrototype getProfilePrototype()
        {
            // Each call builds a new prototype object tied to this browser.
            return new AnonymousClassProfilePrototype1(this);
        }

        public class AnonymousClassProfilePrototype1 : ProfilePrototype
        {

            [EditorBrowsable(EditorBrowsableState.Never)]
            private DebugBrowser enclosingInstance;

            public AnonymousClassProfilePrototype1(DebugBrowser b)
            {
                enclosingInstance = b;
                if (b == null)
                {
                    // The field is assigned before the check, so a null argument throws after the
                    // assignment.
                    throw new System.NullReferenceException();
                }
            }
        }

        public override void onCreateHandle(Event e)
        {
            base.onCreateHandle(e);
            // Monitoring is switched on only after the base handle creation has run.
            enableMonitoring(true);
        }
    }
}
