using System;
using com.renvonix.utils;

namespace com.renvonix.repository {
	
	/// <summary> A Thumbnail represents a node in a network of nodes. This network takes
	/// the form of a tree. Every thumbnail has at most one parent (accessible by
	/// {@link #getParent}. A Thumbnail has the ability to take it's entire
	/// path, including all ancestral nodes, to return a unique reference to this
	/// image, using {@link #getReference}.
	/// 
	/// <br>
	/// 
	/// A Thumbnail in and of itself represents a physical location somewhere. It
	/// DOES NOT necessarily indicate how much is known about it. Additionally a
	/// Thumbnail may have another set of unrelated children, that can be accessed by
	/// {@link #getChildren} or {@link #iterator}.
	/// 
	/// <br><br>
	/// 
	/// A Thumbnail must define <CODE>equals</CODE> functionality (this is nessecary
	/// to compare equality to other nodes in a heterogeneous node network), as
	/// discussed in this paragraph. Additionally, it <EM>must</EM> define
	/// <CODE>dump()</CODE>, which is used to display the current knowledge about
	/// this thumbnail. Then, implementing {@link #buildNameComponent} (as discussed
	/// below) is all that is nessecary.
	/// </summary>
	[Serializable]
	public abstract class Thumbnail {
		private const long serialVersionUID = 3691607543351829086L;
		
		/// <summary> retrieves the parent object.
		/// 
		/// </summary>
		/// <returns> the parent object
		/// </returns>
        public virtual Thumbnail getParent()
        {
			return this.parent;
		}
		
		/// <summary> retrieves a reference to this thumbnail (a reference is a unique
		/// identifier). This method uses the heterogeneous
		/// <CODE>buildNameComponent</CODE> method to build each section of its
		/// path, and compile them all into one large group.
		/// </summary>
		/// <returns> the reference to this Thumbnail
		/// </returns>
		/// <seealso cref="#buildNameComponent">
		/// </seealso>
		public virtual System.String getReference() {
			java.lang.StringBuffer refBuf = new java.lang.StringBuffer();
			this.buildNameComponent(refBuf);
			return refBuf.ToString();
		}
		
		/// <summary> Sets as parent the specified Thumbnail.
		/// 
		/// </summary>
		/// <param name="parent">the parent to set
		/// </param>
		public virtual void  setParent(Thumbnail parent) {
			this.parent = parent;
		}
        
		
        /// <summary>
        /// Thumbnails are equal when their reference strings match, even when their classes differ.
        /// Other objects fall back to identity.
        /// </summary>
        public override bool Equals(System.Object that)
        {
            return (that is Thumbnail) ? String.Equals(this.getReference(), ((Thumbnail)that).getReference()) : base.Equals(that);
        }

        /// <summary>
        /// Hash code derived from the reference string, consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            System.String reference = this.getReference();
            return (reference == null) ? 0 : reference.GetHashCode();
        }
		
		/* (non-Javadoc)
		* @see java.lang.Object#toString()
		*/
        public override System.String ToString()
        {
			return this.getReference();
        }
		
		/// presently, this field is only used to built prepaths
		/// in the version retriever
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual System.String getPrepath() {
			return this.prepath;
        }
		
		/// presently, this field is only used to built prepaths
		/// in the version retriever
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  setPrepath(System.String prepath) {
			this.prepath = prepath;
		}
		
		/// parent node: just a fancy, convenient popArray ...
		[com.ms.vjsharp.cor.JavaFlags(0)]
		private Thumbnail parent;
		
		/// presently, this field is only used to built prepaths
		/// in the version retriever
		[com.ms.vjsharp.cor.JavaFlags(0)]
		private System.String prepath;
		
		/// <summary> builds this Thumbnails name component. the name component is a named
		/// component concatenated with '/'.
		/// 
		/// </summary>
		/// <param name="nameBuffer">the StringBuffer to append the name component to
		/// </param>
		[com.ms.vjsharp.cor.JavaFlags(1028)]
		public abstract void  buildNameComponent(java.lang.StringBuffer nameBuffer);
		
		/// <summary> inspects (the contents of) this Thumbnail.
		/// </summary>
		public abstract void  dump();
	}
}
