/*
 * Tree node that carries a SaveWorkspaceData and uses the data's name as its label.
 */
using com.ms.wfc.ui;
using com.renvonix.engineering.client;

namespace com.renvonix.engineering.app
{
    public class SaveAsTreeNode : TreeNode
    {
        SaveWorkspaceData saveData;
        
        public SaveAsTreeNode(SaveWorkspaceData saveData) : base(saveData.getName())
        {
            this.saveData = saveData;
        }

        public virtual SaveWorkspaceData getSaveData()
        {
            return saveData;
        }

        /// <summary>
        /// Reads the name again from the stored save data, so the label picks up any change made
        /// since the node was constructed.
        /// </summary>
        public virtual void setText()
        {
            setText(saveData.getName());            
        }
    }
}
