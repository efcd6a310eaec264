/*
 * Pairs two faces with an edge sequence for each, all set once in the constructor, with no
 * setters. The getters return the stored sequences themselves, so a caller that modifies a
 * returned sequence changes the data held here.
 */
using System;

using com.renvonix.topology;

namespace com.renvonix.design
{
    /// This class holds Information useful for determining the closed chamfer seams.
    ///
    [Serializable]
    public class SeamData
    {
        private com.fenvovio.jgl.Sequence face1EdgeList;
        private com.fenvovio.jgl.Sequence face2EdgeList;
        private IFace face1;
        private IFace face2;

        /// <summary>
        /// Arguments are stored without checks, so null faces or lists are kept as given.
        /// </summary>
        public SeamData(IFace face1, com.fenvovio.jgl.Sequence face1EdgeList, IFace face2, com.fenvovio.jgl.Sequence face2EdgeList)
        {
            this.face1 = face1;
            this.face1EdgeList = face1EdgeList;
            this.face2 = face2;
            this.face2EdgeList = face2EdgeList;
        }


        public virtual IFace getFace1()
        {
            return face1;
        }
        public virtual IFace getFace2()
        {
            return face2;
        }

        public virtual com.fenvovio.jgl.Sequence getFace1EdgeList()
        {
            return face1EdgeList;
        }

        public virtual com.fenvovio.jgl.Sequence getFace2EdgeList()
        {
            return face2EdgeList;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual object MemberwiseClone()
        {
            // The clone is the shallow member-wise copy from the base, so it shares both faces and
            // both edge sequences with the original.
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
