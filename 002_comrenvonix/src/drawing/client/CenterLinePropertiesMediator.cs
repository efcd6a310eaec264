/*
 * Lets the user edit the center line bundle of one center line primitive. setPrimitive takes a
 * copy of the figure's current bundle, and the getters and setters read and change only that copy.
 * commitPendingChanges then hands the primitive, the edited bundle and the owning view to the
 * drawing session.
 */
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.geometry;
namespace com.renvonix.drawing.client
{
	/// <summary> Mediator that allows users to modify the center mark bundle currently used
	/// by the indicated center line. This mediator is used in conjunction with the
	/// CenterLineProperties and CenterLinePropertiesHandler classes.
	/// 
	/// </summary>
	public class CenterLinePropertiesMediator:EngineeringMediator
	{
		private IDecoratorPrimitive primitive = null;
		private CenterLineBundle newCenterLineBundle = null; // newly chosen center line bundle
		
		private IDraftingComponent parent = null;
		
		/// <param name="context">something that gets us up to the server
		/// </param>
		public CenterLinePropertiesMediator(DrawingContext context):base(context)
		{
		}
		
		/// <param name="primitive">Primitive we are modifying. Normally the center line.
		/// </param>
		public virtual void  setPrimitive(IDecoratorPrimitive primitive)
		{
			this.primitive = primitive;
			FigureUV figure = primitive.getUnclippedFigure();
			if (figure is CenterFigureUV)
			{
				// The copy is edited so the primitive's own bundle stays unchanged, which is what
				// lets canCommit detect a change. If the figure is not a center figure, the bundle
				// field keeps its previous value.
				newCenterLineBundle = ((CenterFigureUV) figure).getCenterlineBundle().copy();
			}
		}
		
		public virtual void  setOwningView(IDraftingComponent parent)
		{
			this.parent = parent;
		}
		
		/// <summary> Indicate whether or not comit is potentially okay.</summary>
		public override bool canCommit()
		{
			bool returnSpaceEater = true;
			// XOR with true negates the comparison, so commit is allowed only when the edited
			// bundle differs from the figure's current one. Changing the gap from 2 to 3 enables
			// commit, and setting it back to 2 disables it again.
			return (getCenterLineFigureUV().getCenterlineBundle()).equals(newCenterLineBundle) ^ returnSpaceEater;
		}
		
		/// <returns> center line figure
		/// </returns>
		public virtual CenterFigureUV getCenterLineFigureUV()
		{
			FigureUV figure = primitive.getUnclippedFigure();
			return (figure is CenterFigureUV)?(CenterFigureUV) figure:null;
		}
		
		/// <summary> </summary>
		/// <returns> center mark style
		/// </returns>
		public virtual int getCenterMarkStyle()
		{
			return newCenterLineBundle.getCenterMarkStyle();
		}
		
		public virtual AngleUV getDirection()
		{
			return newCenterLineBundle.getDirection();
		}
		
		public virtual double getExtension()
		{
			return newCenterLineBundle.getExtension();
		}
		
		public virtual double getGap()
		{
			return newCenterLineBundle.getGap();
		}
		
		public virtual double getShortDash()
		{
			return newCenterLineBundle.getShortDash();
		}
		
		/// <summary> </summary>
		/// <param name="style">center mark style
		/// </param>
		public virtual void  setCenterMarkStyle(int style)
		{
			newCenterLineBundle.setCenterMarkStyle(style);
		}

		public virtual void setCenterLineBundle(CenterLineBundle bundle)
		{
			// The given bundle is kept as it is, not copied, so later setters also change the
			// caller's object.
			newCenterLineBundle = bundle;
		}
		
		public virtual void  setDirection(AngleUV angle)
		{
			newCenterLineBundle.setDirection(angle);
		}
		
		public virtual void  setExtension(double extension)
		{
			newCenterLineBundle.setExtension(extension);
		}
		
		public virtual void  setGap(double gap)
		{
			newCenterLineBundle.setGap(gap);
		}
		
		public virtual void  setShortDash(double shortDash)
		{
			newCenterLineBundle.setShortDash(shortDash);
		}
		/// <seealso cref="EngineeringMediator.commitPendingChanges()">
		/// </seealso>
		public override void  commitPendingChanges()
		{
			IDrawingSessionReplicated drawingSessionReplicated = (IDrawingSessionReplicated) getEngineeringSession();
			// parent is whatever setOwningView supplied, and it is still null if that method was
			// never called.
			drawingSessionReplicated.modifyCenterLineProperties(primitive, newCenterLineBundle, parent);
		}
	}
}
