/*
 * Chooses and builds the constraint used to mate two MatingInstance objects, using the
 * feasible-constraint mask, geometry flags, offset and tangent flag kept by the
 * MatingInstanceVisitor base. getDefaultType picks a constraint code from the mask, newMatingType
 * turns a code into one of the nested Default* types, and getFlip asks the current type for its
 * alternative and copies that alternative's offset back into the visitor. Each nested type keeps
 * the visitor as this_ and, except DefaultOrient, uses it to test the pair's geometry and read its
 * offset. flip may return a new type, the same instance changed in place, or null, and updateHint
 * picks a localized hint key from the pair's geometry.
 */
using System;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.executive;
using com.renvonix.executive.locale;

namespace com.renvonix.design.client
{
	public class MatingInferenceVisitor : MatingInstanceVisitor
	{
		public MatingInferenceVisitor(MatingInstance firstInstance, MatingInstance secondInstance, double offset, int tangentFlag): base(firstInstance, secondInstance, offset, tangentFlag)
		{
			
		}

		/// <summary>
		/// Returns null at this level; since it is virtual, a subclass can supply real inferences.
		/// </summary>
		public virtual Sequence getInferences()
		{
			return null;
		}
		
		/// <summary>
		/// Picks one constraint code from feasibleConstraints, returning 0 when no handled bit is
		/// set.
		/// </summary>
		public override int getDefaultType()
		{
			int type = 0;
				
			// MATE wins only when its bit is set, the pair is not two linear geometries, and no
			// cone is involved. For example, with MATE and ALIGN both feasible but isACone true,
			// this test fails and ALIGN is chosen below.
			if(((feasibleConstraints & MatingType.MATE) == MatingType.MATE) && (!hasTwoLinearGeometries() && !isACone))
			{
				type = MatingType.MATE;
			}
				
			// The fallback order is ALIGN, ORIENT, TANGENT, then ANGLE, so the first feasible bit
			// in that order is returned.
			if(type == 0)
			{
				if((feasibleConstraints & MatingType.ALIGN) == MatingType.ALIGN)
				{
					type = MatingType.ALIGN;
				}
				else
				if((feasibleConstraints & MatingType.ORIENT) == MatingType.ORIENT)
				{
					type = MatingType.ORIENT;
				}
				else
				if((feasibleConstraints & MatingType.TANGENT) == MatingType.TANGENT)
				{
					type = MatingType.TANGENT; 
				}
				else
				if((feasibleConstraints & MatingType.ANGLE) == MatingType.ANGLE)
				{
					type = MatingType.ANGLE;
				}
			}

			return type;
		}
		
		/// <summary>
		/// Maps a constraint code to a new nested type bound to this visitor. Any code without a
		/// case, including 0 from getDefaultType, yields null.
		/// </summary>
		public virtual MatingType newMatingType(int type, double value, bool DCMAligned)
		{
			MatingType matingType = null;
			switch(type)
			{
				case MatingType.MATE:
					matingType = new DefaultMate(this, value); 
					break;
				case MatingType.ALIGN:
					// DCMAligned is passed only to the align and angle types.
					matingType = new DefaultAlign(this, value, DCMAligned);
					break;
				case MatingType.ANGLE:
					matingType = new DefaultAngle(this, value, DCMAligned);
					break;
				case MatingType.TANGENT:
					// Tangent ignores value and DCMAligned and takes the visitor's current
					// tangentFlag instead.
					matingType = new DefaultTangent(this, tangentFlag);
					break;
				default:
					matingType = null;
					break;
			}
			return matingType;
		}
		
		/// <summary>
		/// A null input, or a type whose flip returns null, gives null, and the offset is left
		/// unchanged.
		/// </summary>
		public virtual MatingType getFlip(MatingType matingType)
		{
			MatingType flipped = null;
			if(matingType != null)
			{
				flipped = matingType.flip(first, second);			
			}
			
			if(flipped != null)
			{
				// Copies the flipped type's offset into the visitor so that later types built from
				// this visitor start from the flipped value.
				setOffset(flipped.getOffset());
			}
			
			return flipped;
		}
		
		private class DefaultMate : MatingType
		{
			MatingInferenceVisitor this_;
			
			public DefaultMate(MatingInferenceVisitor this_, double offset) : base(MatingType.MATE, offset)
			{
				this.this_ = this_;
			}
			
			/// <summary>
			/// Only a plane-to-plane mate can flip, and it becomes an align.
			/// </summary>
			public override MatingType flip(Object first, Object second)
			{
				MatingType flipped;
				if(this_.isPlane((MatingInstance)first) && this_.isPlane((MatingInstance)second))
				{
					// Uses the visitor's offset, not this mate's own offset, and always starts the
					// new align with the DCM alignment flag off.
					flipped = new DefaultAlign(this_, this_.offset, false);
				}
				else
					flipped = null;
				return flipped;
			}
			
			/// <summary>
			/// Gives true in exactly the cases where flip returns non-null.
			/// </summary>
			public override bool flippable(Object first, Object second)
			{
				bool returnValue;
				if(this_.isPlane((MatingInstance)first) && this_.isPlane((MatingInstance)second))
				{
					returnValue = true;
				}
				else
				returnValue = false;
				
				return returnValue;
			}

			
			/// <summary>
			/// Falls back to the generic mate hint. Only plane-to-plane and line-to-cone pairs get
			/// a specific key.
			/// </summary>
			public override void updateHint(Object first, Object second)
			{
				String hint = LString.getLocalizedString("HINT_MATE");
				if(this_.isPlane((MatingInstance)first))
				{
					if(this_.isPlane((MatingInstance)second))
					{
						hint = LString.getLocalizedString("HINTMATEPLANEPLANE");
					}
					
				}
				else
				if(this_.isLine((MatingInstance)first) && this_.isConical((MatingInstance)second))
				{
					hint = LString.getLocalizedString("HINTMATELINECONE");
				}
				setHint(hint);
			}
		}
		
		private class DefaultAlign : MatingType
		{
			MatingInferenceVisitor this_;
			
			 public DefaultAlign(MatingInferenceVisitor this_, double offset, bool DCMAligned) : base(MatingType.ALIGN, offset, DCMAligned)
            {			
				this.this_ = this_;
            }
			
            /// <summary>
            /// Plane-to-plane is checked before concentricity, so two planes always turn into a
            /// mate even when isConcentricOK is also true.
            /// </summary>
            public override MatingType flip(Object first, Object second) 
            {
				MatingType flipped;

				if (this_.isPlane((MatingInstance)first) && this_.isPlane((MatingInstance)second))
				{
					flipped = new DefaultMate(this_, this_.offset);
				}
				else if (this_.isConcentricOK()) {
					// Toggles the DCM alignment flag on this object and returns the object itself.
					// Callers get the same instance back, now changed, rather than a copy.
					this.DCMDimensionAlign = this.DCMDimensionAlign == true ? false : true;
					flipped = this;
				}
				else
					flipped = null;
				return flipped;
            }
			
			/// <summary>
			/// Tests the same two conditions as flip in the other order, so the result matches
			/// whether flip returns non-null.
			/// </summary>
			public override bool flippable(Object first, Object second)
			{
				bool returnValue;
				if(this_.isConcentricOK())
				{
					returnValue = true;					
				}
				else 
				if (this_.isPlane((MatingInstance)first) && this_.isPlane((MatingInstance)second))
				{
					returnValue = true;
				}
				else
					returnValue=false;
				
				return returnValue;
			}
			
            /// <summary>
            /// The outer branch is chosen by testing the first instance, and the inner choice
            /// mostly by the visitor's isA* flags. In each chain the first match wins: a plane
            /// first with both isACylindrical and isACone set gives the plane-cylinder key.
            /// </summary>
            public override void updateHint(Object first, Object second) 
            {
				String hint = LString.getLocalizedString("HINT_ALIGN");
				if(this_.isPlane((MatingInstance)first))
				{
					if(this_.isACylindrical)
					{ 							    												hint = LString.getLocalizedString("HINTALIGNPLANECYLINDER");						
					}
					else
					if(this_.isACone)
					{
					    												hint = LString.getLocalizedString("HINTALIGNPLANECONE");							
					}
					else 
					if(this_.isALine)
					{
					    												hint = LString.getLocalizedString("HINTALIGNPLANELINE");					
					}
					else
					if(this_.isASpherical)
					{
					    												hint = LString.getLocalizedString("HINTALIGNPLANESPHERE");						
					}
					else
					if(this_.isACircular)
					{
					    												hint = LString.getLocalizedString("HINTALIGNPLANECIRCLE");						
					}
				}
				else
				if(this_.isCircular((MatingInstance)first))
				{
					if(this_.isACone)
					{
					    												hint = LString.getLocalizedString("HINTALIGNCIRCLECONE");						
					}
					else
					if(this_.isCircular((MatingInstance)second))
					{
					    												hint = LString.getLocalizedString("HINTALIGNCIRCLECIRCLE");						
					}
				}
				else 
				if(this_.isCylindrical((MatingInstance)first))
				{
					if(this_.isCylindrical((MatingInstance)second))
					{
					    												hint = LString.getLocalizedString("HINTALIGNCYLINDERCYLINDER");						
					}
					else
					if(this_.isACone)
					{
					    												hint = LString.getLocalizedString("HINTALIGNCYLINDERCONE");							
					}
					else
					if(this_.isALine)
					{
					    												hint = LString.getLocalizedString("HINTALIGNCYLINDERLINE");						
					}
					else
					if(this_.isASpherical)
					{
					    												hint = LString.getLocalizedString("HINTALIGNCYLINDERSPHERE");						
					}
					else
					if(this_.isACircular)
					{
					    												hint = LString.getLocalizedString("HINTALIGNCYLINDERCIRCLE");						
					}
				}
				else 
				if(this_.isLine((MatingInstance)first))
				{
					if(this_.isACone)
					{
					    												hint = LString.getLocalizedString("HINTALIGNLINECONE");
					}
					else
					if(this_.isLine((MatingInstance)second))
					{
					    												hint = LString.getLocalizedString("HINTALIGNLINELINE");						
					}
					else
					if(this_.isASpherical)
					{
					    												hint = LString.getLocalizedString("HINTALIGNLINESPHERE");						
					}
					else
					if(this_.isACircular)
					{
					    												hint = LString.getLocalizedString("HINTALIGNLINECIRCLE");						
					}
				}
				else
				if(this_.isSpherical((MatingInstance)first))
				{
					if(this_.isACone)
					{
					    												hint = LString.getLocalizedString("HINTALIGNSPHERECONE");						
					}
					else
					if(this_.isSpherical((MatingInstance)second))
					{
					    												hint = LString.getLocalizedString("HINTALIGNSPHERESPHERE");						
					}
					else
					if(this_.isACircular)
					{
					    												hint = LString.getLocalizedString("HINTALIGNSPHERECIRCLE");						
					}
				}
				setHint(hint);
            }
		}
		
		/// <summary>
		/// An orient constraint never flips. flip always returns null, and flippable always returns
		/// false.
		/// </summary>
		private class DefaultOrient : MatingType
		{
			MatingInferenceVisitor this_;
			
			public DefaultOrient(MatingInferenceVisitor this_, double offset) : base(MatingType.ORIENT, offset)
			{
				this.this_ = this_;
			}
			
			public override MatingType flip(Object first, Object second)
			{
				MatingType flipped = null;
				
				return flipped;
			}
			
			public override bool flippable(Object first, Object second) 
			{
				return false;
			}
		}
		
		private class DefaultAngle : MatingType
		{
			MatingInferenceVisitor this_;
			
			public DefaultAngle(MatingInferenceVisitor this_, double angle, bool dcmAligned) : base(MatingType.ANGLE, angle, dcmAligned)
			{
				this.this_ = this_;
			}
			
			/// <summary>
			/// Adds π radians to the current angle. For example, 0.5 becomes about 3.6416. The sum
			/// is passed on as is, without being brought back into a range, and the DCM alignment
			/// flag is carried over.
			/// </summary>
			public override MatingType flip(Object first, Object second)
			{
				double newAngle = AngleUV.PI.getRadians() + getAngle();
                MatingType flipped = new DefaultAngle(this_, newAngle, getDCMDimensionAlign());
				
				return flipped;
			}
			
			/// <summary>
			/// An angle can always flip, because flip always builds a new angle.
			/// </summary>
			public override bool flippable(Object first, Object second) 
			{
				return true;
			}
			
			/// <summary>
			/// Only plane, circle, cylinder and line first instances have specific keys. Pairs such
			/// as sphere-first keep the generic angle hint.
			/// </summary>
			public override void updateHint(Object first, Object second) 
			{
				String hint = LString.getLocalizedString("HINT_ANGLE");
				if(this_.isPlane((MatingInstance)first))
				{
					if(this_.isPlane((MatingInstance)second))
					{
					    	hint = LString.getLocalizedString("HINTANGLEPLANEPLANE");
					}
					else
					if(this_.isACylindrical)
					{
					    	hint = LString.getLocalizedString("HINTANGLEPLANECYLINDER");					
					}
					else
					if(this_.isALine)
					{
					    	hint = LString.getLocalizedString("HINTANGLEPLANELINE");					
					}
					else
					if(this_.isACircular)
					{
					    	hint = LString.getLocalizedString("HINTANGLEPLANECIRCLE");					
					}
				}
				else
				if(this_.isCircular((MatingInstance)first))
				{
					if(this_.isCircular((MatingInstance)second))
					{
						hint = LString.getLocalizedString("HINTANGLECIRCLECIRCLE");					
					}
				}
				else 
				if(this_.isCylindrical((MatingInstance)first))
				{
					if(this_.isCylindrical((MatingInstance)second))
					{
						hint = LString.getLocalizedString("HINTANGLECYLINDERCYLINDER");					
					}
					else
					if(this_.isALine)
					{
					    	hint = LString.getLocalizedString("HINTANGLECYLINDERLINE");					
					}
					else
					if(this_.isACircular)
					{
					    	hint = LString.getLocalizedString("HINTANGLECYLINDERCIRCLE");					
					}
				}
				else 
				if(this_.isLine((MatingInstance)first))
				{
					if(this_.isLine((MatingInstance)second))
					{
					    	hint = LString.getLocalizedString("HINTANGLELINELINE");					
					}
					else
					if(this_.isACircular)
					{
					   	hint = LString.getLocalizedString("HINTANGLELINECIRCLE");					
					}
				}
				setHint(hint);
            }
		}
		
		private class DefaultTangent : MatingType
		{
			MatingInferenceVisitor this_;
			
			/// <summary>
			/// A tangent always starts with offset 0.0 and the final base argument set to false.
			/// </summary>
			public DefaultTangent(MatingInferenceVisitor this_, int tangentFlag) : base(MatingType.TANGENT, 0.0, tangentFlag, false)
			{
				this.this_ = this_;
			}
			
			public override MatingType flip(Object first, Object second)
			{
				// Swaps 1 and 0. Any other flag value becomes -1. The tangentFlag read here is the
				// one this type sees, not this_.tangentFlag.
				int value = -1;
				if(tangentFlag == 1)
				{
					value = 0;
				}
				else if(tangentFlag == 0)
				{
					value = 1;
				}
				MatingType flipped = new DefaultTangent(this_, value);
				
				return flipped;
			}
			
			/// <summary>
			/// Always true, since flip always builds a new tangent.
			/// </summary>
			public override bool flippable(Object first, Object second) 
			{
				bool returnValue = true; 
				
				return returnValue;
			}
			
			/// <summary>
			/// Plane, cylinder and sphere first instances are checked in that order, and any other
			/// pair keeps the generic tangent hint.
			/// </summary>
			public override void updateHint(Object first, Object second) 
			{
				String hint = LString.getLocalizedString("HINT_TANGENT");
				if(this_.isPlane((MatingInstance)first))
				{
					if(this_.isACylindrical)
					{
						hint = LString.getLocalizedString("HINTTANGENTPLANECYLINDER");					
					}
					else
					if(this_.isACone)
					{
						hint = LString.getLocalizedString("HINTTANGENTPLANECONE");					
					}
					else
					if(this_.isASpherical)
					{
						hint = LString.getLocalizedString("HINTTANGENTPLANESPHERE");					
					}
				}
				else if (this_.isCylindrical((MatingInstance)first)) {
					if (this_.isCylindrical((MatingInstance) second)) {
						hint = LString.getLocalizedString(
								"HINTTANGENTCYLINDERCYLINDER");
					} else if (this_.isACone) {
						hint = LString.getLocalizedString(
								"HINTTANGENTCYLINDERCONE");
					} else if (this_.isASpherical) {
						hint = LString.getLocalizedString(
								"HINTTANGENTCYLINDERSPHERE");
					}
				} else if (this_.isSpherical((MatingInstance)first)) {
					if(this_.isACone) {
						hint = LString.getLocalizedString(
								"HINTTANGENTSPHERECONE");
					} else if (this_.isSpherical((MatingInstance)second)) {
						hint = LString.getLocalizedString(
								"HINTTANGENTSPHERESPHERE");
					}
				}

				setHint(hint);
            }
		}
	}
}
