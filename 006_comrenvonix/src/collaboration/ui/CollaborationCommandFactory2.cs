/*
 * Supplies collaboration menu commands by building an email-snapshot command for a given browser,
 * and defines nested base classes that tie a command to that browser. CollaborationCommand keeps
 * the browser passed at construction and asks it for the alerter on every call. LeaderCommand adds
 * an availability check against the browser's current collaboration context. The browser must
 * therefore be non-null before getAlerter or isAvailable is called.
 */
using System;
using com.renvonix;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.admin;
using com.renvonix.app;
using com.renvonix.net;
using com.renvonix.net.collaboration;
namespace com.renvonix.collaboration.ui {

    public partial class CollaborationCommandFactory
          {
              public const string COLLABORATION_PUBLISHING_KEY = "Collaboration.lastPublishingPolicy";

              /// <summary>
              /// Returns a new nested EmailSnapshotCommand that wraps the given browser.
              /// </summary>
              public static MenuCommand newSendSnapshotEmail(ICollaborationBrowser browser)
              {
                  // The menu entry shares the browser's alerter and context.
                  return new CollaborationCommandFactory.EmailSnapshotCommand(browser);
              }
              public abstract  class CollaborationCommand : MenuCommand {
                 /// <summary>
                 /// Public and not readonly, so code holding the command can swap the browser that
                 /// later alerter and context lookups go through.
                 /// </summary>
                 public ICollaborationBrowser browser;
         
                 public CollaborationCommand(ICollaborationBrowser browser) {
                    this.browser = browser;
                 }
                 
                 /// <summary>
                 /// Asks the browser on each call rather than caching, so the command always uses
                 /// the browser's current alerter.
                 /// </summary>
                 override public Alerter getAlerter() {
                    return browser.getCollaborationAlerter();
                 }
         
                 virtual public ICollaborationBrowser getBrowser() {
                    return this.browser;
                 }
              }
         
              abstract  class LeaderCommand : CollaborationCommandFactory.CollaborationCommand {
         
                 public LeaderCommand(ICollaborationBrowser browser) 
                     : base(browser) {
                 }
         
                 /// <summary>
                 /// Available only when the browser has a collaboration context and that context
                 /// reports this user as leader. A null context makes the command unavailable
                 /// instead of failing.
                 /// </summary>
                 override public bool isAvailable() {
                    CollaborationContext collaborationContext = this.getBrowser().getCollaborationContext();
                    bool tmp306 = false; 
                    if (collaborationContext != null) {
                       if (collaborationContext.isLeader())
                           tmp306 = true;
                       else
                           tmp306 = false;
                    }
                     if (tmp306) {
                        return true;
                     }
                        return false;
                 }
              }
          
              public CollaborationCommandFactory() {
              }

              
              public virtual  Object MemberwiseClone() {
                 com.ms.vjsharp.lang.ObjectImpl.clone(this);
                 return base.MemberwiseClone();
              }
              
              public override String ToString() {
                 return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
              }
          
          }

}
