/*
 * Identifies one part instance shown in a drawing view, either by a design member or directly by a
 * design part, together with a view configuration ID. Subclasses supply the drawing view and
 * configuration ID, and getTransform and getSolidBody use them to choose the placement and body.
 * Both treat section views, and detail views based on a section view, specially. When a member
 * must be resolved to its part, the sheet-metal flag is cached in isSheetMetal, and
 * isSheetMetalPart reuses that cache. Equality compares the configuration ID and the member or
 * part by reference.
 */
using System;
using System.Runtime.InteropServices;
using com.renvonix.ui;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.design;
using com.renvonix.drawing;
using com.renvonix.ui.directX;

namespace com.renvonix.drawing.ui
{
	public abstract class DrawingPartInstanceIdentifier
	{
		/// <summary>
		/// Each constructor sets only one of designMember and designPart; the other stays null.
		/// </summary>
		private IDesignMember designMember;
		
		private IDesignPart designPart;
		
		/// <summary>
		/// Null until a member has been resolved to its part; after that it holds that part's
		/// sheet-metal flag.
		/// </summary>
		private System.Nullable<System.Boolean> isSheetMetal;
		
		/// <summary>
		/// Used when looking up the member's own transform, and compared in Equals.
		/// </summary>
		private System.Int32 viewConfigId;
		
		public DrawingPartInstanceIdentifier(IDesignMember designMember, System.Int32 viewConfigId)
		{
			this.designMember = designMember;
			this.viewConfigId = viewConfigId;
		}  //  end of 'DrawingPartInstanceIdentifier' constructor.
		
		public DrawingPartInstanceIdentifier(IDesignPart designPart, System.Int32 viewConfigId)
		{
			this.designPart = designPart;
			this.viewConfigId = viewConfigId;
		}  //  end of 'DrawingPartInstanceIdentifier' constructor (overload).
		
		virtual public void  debugDump(string prefix)
		{
			// isSheetMetal is printed before getSolidBody runs, so a dump can show null even
			// though the getSolidBody call at the end may fill the cache.
			if (isSheetMetal == null)
				System.Console.Out.WriteLine(prefix + "isSheetMetalPart = null");
			else
				System.Console.Out.WriteLine(prefix + "isSheetMetalPart = " + (isSheetMetal.Value ? "true" : "false"));
			System.Console.Out.WriteLine(prefix + "viewConfigId     = " + viewConfigId);
			System.Console.Out.WriteLine(prefix + "designPart       = " + ApplicationContext.getShortClassNameAndHash(designPart));
			System.Console.Out.WriteLine(prefix + "designMember     = " + ApplicationContext.getShortClassNameAndHash(designMember));
			com.renvonix.topology.ISolidBody solidBody = getSolidBody();
			System.Console.Out.WriteLine(prefix + "getSoildBody ()  = " + ApplicationContext.getShortClassNameAndHash(solidBody));
		}  //  end of 'debugDump' method.
		
		virtual public IDesignMember  getMember()
		{
			return designMember;
		}  //  end of 'getMember' method.
		
		public abstract java.lang.Integer  getConfigId();
		
		/// <summary>
		/// Without a member, the identity transform is returned. A detail view based on a section
		/// view is treated as that section view, and section views also use the identity. Otherwise
		/// an exploded assembly view's transform for the member takes precedence over the member's
		/// own transform for viewConfigId.
		/// </summary>
		virtual public TransformXYZ  getTransform()
		{
			if (designMember != null)
			{
				IDrawingView view = getDrawingView();
				if (view is IDetailView)
				{
					IDetailView viewDetail = (IDetailView)view;
					IDrawingView viewDetailReference = viewDetail.getReferenceView();
					if (viewDetailReference is ISectionView)
					{
						view = viewDetailReference;
					}
					
				}
				
				if (!(view is ISectionView))
				{
					IAssemblyExplodedView explodedAssembly = null;
					if (view != null)
					{
						explodedAssembly = view.getAssemblyExplodedView();
					}
					
					if (explodedAssembly != null)
					{
						return explodedAssembly.getTransform(designMember);
					}
					else
					{
						return designMember.getTransform(new java.lang.Integer(viewConfigId));
					}
					
				}
				else
				{
                    return TransformXYZ.IDENTITY_TRANSFORM;
				}
				
			}
			else
			{
                return TransformXYZ.IDENTITY_TRANSFORM;
			}
			
		}  //  end of 'getTransform' method.
		
		public abstract IDrawingView  getDrawingView();
		
		/// <summary>
		/// The first matching case wins. A section view, or a detail of one, gives its projected
		/// body for the member's guid, or for NULL_GUID when there is no member. A flat view of a
		/// sheet-metal part gives the flattened body. A stored part gives its body for
		/// getConfigId(). Otherwise the member is resolved to its part.
		/// </summary>
		virtual public com.renvonix.topology.ISolidBody  getSolidBody()
		{
			IDrawingView drawingView = getDrawingView();
			if (drawingView is IDetailView)
			{
				IDetailView viewDetail = (IDetailView)drawingView;
				IDrawingView referenceView = viewDetail.getReferenceView();
				if (referenceView is ISectionView)
				{
					drawingView = referenceView;
				}
				
			}
			
			if (drawingView is ISectionView)
			{
				com.renvonix.utils.Guid memberGuid = com.renvonix.utils.Guid.NULL_GUID;
				
				if ( ( designMember != null ) )
				{
				  memberGuid = designMember.getGuid ();
				}
				
				ISectionView viewAssemblyCutSection = (ISectionView)drawingView;
				return viewAssemblyCutSection.getProjectedSolidBody(memberGuid);
			}
			else if (drawingView is IDrawingView && drawingView.isFlatViewOfSheetMetalPart())
			{
				return drawingView.getFlattenedProjectionBody();
			}
			else if (designPart != null)
			{
				return designPart.getSolidBodyForConfiguration(getConfigId());
			}
			else
			{
				// getPart fills configIdSequence, and its first element is the configuration used
				// for the body. Resolving the part also fills the sheet-metal cache.
				com.fenvovio.jgl.Array configIdSequence = new com.fenvovio.jgl.Array();
				IDesignPart actualDesignPart = designMember.getPart(getConfigId(), configIdSequence);
				isSheetMetal = actualDesignPart.isSheetMetalPart();
				java.lang.Integer configId = ((java.lang.Integer)configIdSequence.front());
				return actualDesignPart.getSolidBodyForConfiguration(configId);
			}
			
		}  //  end of 'getSolidBody' method.
		
		/// <summary>
		/// Answers from the stored part first, then from the cache, and only then resolves the
		/// member, caching the result for later calls.
		/// </summary>
		virtual public bool  isSheetMetalPart()
		{
			if (designPart != null)
			{
				return designPart.isSheetMetalPart();
			}
			else if (isSheetMetal != null)
			{
				return isSheetMetal.Value;
			}
			else
			{
				com.fenvovio.jgl.Array configIdSequence = new com.fenvovio.jgl.Array();
				IDesignPart actualDesignPart = designMember.getPart(getConfigId(), configIdSequence);
				isSheetMetal = actualDesignPart.isSheetMetalPart();
				return isSheetMetal.Value;
			}
			
		}  //  end of 'isSheetMetalPart' method.
		
		/// <summary>
		/// Two identifiers are equal when their viewConfigIds match and either this one has a
		/// member and both hold the same member reference, or it has none and both hold the same
		/// part reference.
		/// </summary>
		public  override bool  Equals(System.Object other)
		{
			DrawingPartInstanceIdentifier instance = (DrawingPartInstanceIdentifier)other;
			if (viewConfigId != instance.viewConfigId)
			{
				return false;
			}
			
			if (designMember != null)
			{
				return (designMember == instance.designMember) ? true : false;
			}
			else
			{
				return (designPart == instance.designPart) ? true : false;
			}
			
		}  //  end of 'Equals' method.
		
	}
}
