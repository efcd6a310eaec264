using System;
using com.renvonix.engineering.client;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.repository.ui;

namespace com.renvonix.repository.app
{
    /// <summary>
    /// Base for save-property pages; it shares the viewer, mediator and last saved data that
    /// subclasses fill in.
    /// </summary>
    public abstract class CommonSavePropertiesPage : StandardPage
    {
        
        public abstract override String getName();
        
        /// <summary>
        ///  Performs select name control in the view (or other container).
        /// </summary>
        public abstract void selectNameControl();

        /// <summary>
        ///  Sets the folderViewer attribute of the CommonSavePropertiesPage object
        /// </summary>
        /// <param name="folderViewer"> The new folderViewer value </param>
        public abstract void setFolderViewer( RepositoryFolderViewer folderViewer );
        
        /// <summary>
        ///  Sets the saveWorkspaceDataMediator attribute of the CommonSavePropertiesPage
        ///  object
        /// </summary>
        /// <param name="mediator"> The new saveWorkspaceDataMediator value </param>
        public abstract void setSaveWorkspaceDataMediator( SaveWorkspaceMediator mediator );

        /// <summary>
        ///  Performs dispose in the view (or other container).
        /// </summary>
        public override void dispose()
        {
            // The base is disposed first, then the references are cleared so this page no longer
            // holds the viewer, mediator or data.
            base.dispose();
            folderViewer = null;
            mediator = null;
            mediatorObserver = null;
            lastSaveData = null;
        }
        
        /// <summary>
        ///  Gets the saveWorkspaceMediator attribute of the CommonSavePropertiesPage
        ///  object
        /// </summary>
        /// <returns> The saveWorkspaceMediator value </returns>
        public virtual SaveWorkspaceMediator getSaveWorkspaceMediator()
        {
            // Returns null after dispose, or before a subclass has assigned the mediator.
            return this.mediator;
        }
        
        public RepositoryFolderViewer folderViewer;
        
        public SaveWorkspaceMediator mediator;
        
        public MediatorObserver mediatorObserver;
        
        public SaveWorkspaceData lastSaveData;
    }
}
