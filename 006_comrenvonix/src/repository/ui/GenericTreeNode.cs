/*
 * A tree node that holds an arbitrary object and a flag recording that it has been expanded, and
 * that can be cloned together with its whole subtree.
 */
using System;
using com.renvonix.utils;
using com.ms.wfc.ui;

namespace com.renvonix.repository.ui
{
    /// <summary>Summary description for GenericTreeNode.</summary>
    [com.ms.vjsharp.cor.JavaInterfaces("1;System/ICloneable;")]
    public class GenericTreeNode : TreeNode, ICloneable
    {
        public GenericTreeNode(Object @object, String name)
            : base(name)
        {
            this.@object = @object;
        }

        /// <summary>
        /// Clones this node, then recursively clones each child and adds the copy, so the result
        /// carries its own copy of the subtree. Every child must be a GenericTreeNode, or the cast
        /// throws.
        /// </summary>
        public override Object MemberwiseClone()
        {
            GenericTreeNode newNode = (GenericTreeNode)base.MemberwiseClone();

            TreeNode[] nodes = this.getNodes();
            for (var i = 0; i < nodes.Length; ++i)
                newNode.addNode((TreeNode)((GenericTreeNode)nodes[i]).MemberwiseClone());

            return newNode;
        }

        /// <summary>System.ICloneable's name for the J# clone() above.</summary>
        public virtual Object Clone()
        {
            return MemberwiseClone();
        }

        public virtual System.Object getObject()
        {
            return @object;
        }

        public virtual bool hasBeenExpanded()
        {
            return expanded;
        }

        public virtual void setObject(System.Object @object)
        {
            this.@object = @object;
        }

        /// <summary>
        /// Nothing here clears the flag, so hasBeenExpanded stays true once this has been called.
        /// </summary>
        public virtual void wasExpanded()
        {
            expanded = true;
        }

        private System.Object @object;
        private bool expanded;
    }
}
