/*
 * Presents a reference geometry instance as a tree node, with its source's geometry name as the
 * text. The icon is chosen as suppressed, hidden, or the base icon, in that order. The text is
 * grayed for several states, and the font switches to italics when hasErrors is true. Errors come
 * from an associated geometry whose source is unavailable, or from the design state attached
 * through setState. Subclasses supply isPrimary, and only non-primary nodes check the blank-part
 * and state-based graying.
 */
using System.Drawing;
using System.Windows.Forms;

using java.awt;
using java.util;
using java.io;
using java.net;
using com.ms.vjsharp.cor;

using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.ms.wfc.app;
using com.renvonix.ui;
using com.renvonix.utils;

using com.renvonix.design.app;
using com.renvonix.design.client;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.repository;
using com.renvonix.utils;

namespace com.renvonix.design.ui 
{
	public abstract class ReferenceGeometryTreeAdapter : TreeAdapter 
{
		// FIELDS
		[JavaFlags(0)]
		public DesignAdapterSelector selector;
		private IDesignState state;
		/// <summary>
		/// Key passed to the context's getShowStatus; when that status is off, the text is drawn
		/// gray.
		/// </summary>
		private string profileShowID;

		// CONSTRUCTORS
		[JavaFlags(0)]
		public ReferenceGeometryTreeAdapter(DesignAdapterSelector selector, 
			object source, string text, int standardIconIndex, int 
			selectedIconIndex, bool isMultiSelectable, string 
			profileShowID) : base(selector, source,
            null, standardIconIndex, selectedIconIndex, 
			isMultiSelectable)
{
			// The base class receives null text; getText supplies the text from the geometry name
			// instead.
			this.selector = selector;
			this.profileShowID = profileShowID;
		}

		// METHODS
		public override ErrorState[] getErrors() 
{
			// The result is null when there are no errors, otherwise a single entry with a
			// localized message.
			ErrorState[] rst = null;
			if (this.hasErrors()) 
{
				int rstCount = 1;
				if (!(rstCount >= 0)) 
					throw new java.lang.NegativeArraySizeException();;
				rst = new ErrorState[rstCount];
				rst[0] = new ErrorState(0, 0, LString.getLocalizedString(
					"RENVONIX_THE_SOURCE_OF"), "");
			}
			return rst;
		}

		public virtual bool hasErrors() 
{
			ReferenceGeometryInstance sourceReference = 
				(ReferenceGeometryInstance)this.getSource();
			bool hasErrors;
			// An associated geometry whose source is unavailable counts as an error whatever the
			// state says.
			if (sourceReference.getDesignReferenceGeometry() is 
				IDesignAssociatedGeometry && 
				!((IDesignAssociatedGeometry)sourceReference.getDesignReferenceGeometry()
				).isSourceGeometryAvailable()) 
{
				hasErrors = true;
			}
			else 
{
				// A missing state counts as having no errors.
				hasErrors = (this.state == null ? 0 : (this.state.hasErrors(
					) ? 1 : 0)) != 0;
			}
			return hasErrors;
		}

		public override int getIconIndex() 
{
			int rst = 0;
			bool isSuppressed = false;
			isSuppressed = ((ReferenceGeometryInstance)this.getSource()
				).isSuppressed();
			bool geometryIsVisible;
			ReferenceGeometryInstance reference;
			// Suppression takes precedence over hiding, and both use icons chosen by the source's
			// class.
			if (isSuppressed) 
{
				rst = DesignAdapterSponsorFactory
					.getSuppressedIconIndexForClass(
					com.ms.vjsharp.lang.ObjectImpl.getClass(this.getSource()));
			}
			else 
{
				geometryIsVisible = true;
				reference = (ReferenceGeometryInstance)this.getSource(
					);
				if (this.getSource() is ReferenceGeometryInstance) 
{
					geometryIsVisible = ((ReferenceGeometryInstance)
						this.getSource()).isVisible();
				}
				if (!geometryIsVisible) 
{
					rst = DesignAdapterSponsorFactory
						.getHiddenIconIndexForClass(
						com.ms.vjsharp.lang.ObjectImpl.getClass(this.getSource()));
				}
				else 
{
					rst = base.getIconIndex();
				}
			}
			return rst;
		}

		public virtual IDesignState getState() 
{
			return this.state;
		}

		public override com.ms.wfc.ui.Color getTextColor() 
{
			bool TRUE = true;
			bool isDisplayVisible = ((ReferenceGeometryInstance)this
				.getSource()).isVisible();
			bool isSuppressed = false;
			isSuppressed = ((ReferenceGeometryInstance)this.getSource()
				).isSuppressed();
			com.ms.wfc.ui.Color rstColor;
			bool isGrayed = false;
			// Primary nodes skip both grayed checks below and depend only on visibility,
			// suppression and show status.
			if (!this.isPrimary()) 
{
				ReferenceGeometryInstance reference = 
					(ReferenceGeometryInstance)this.getSource();
				DesignInstance dInstance = reference == null ? null :
                    reference.getOwner();
				// A hidden geometry owned by a blank-part inclusion is grayed. Otherwise, a state
				// that is unapplied or pending grays the text.
				if (dInstance != null && 
					dInstance.getInclusion() != null && 
					dInstance.getInclusion().isBlankPart() == TRUE &&
					!dInstance.isGeometryVisible()) 
{
					isGrayed = true;
				}
				else 
{
					IDesignState state = this.getState();
					if (state != null) 
{
						if (!state.isApplied() || state.isPending()) 
{
							isGrayed = true;
						}
					}
				}
			}
			if (isGrayed) 
{
				rstColor = com.ms.wfc.ui.Color.LIGHTGRAY;
			}
			else if (isDisplayVisible && !isSuppressed &&
                this.selector.getContext().getShowStatus(this.profileShowID
				)) 
{
				rstColor = base.getTextColor();
			}
			else 
{
				rstColor = com.ms.wfc.ui.Color.LIGHTGRAY;
			}
			return rstColor;
		}

		public override com.ms.wfc.ui.Font getFont() 
{
			com.ms.wfc.ui.Font rst = !this.hasErrors() ? base.getFont() : 
				DesignAdapterSponsorFactory.ITALICS_FONT;
			return rst;
		}

		public override string getText() 
{
			string rst = ((ReferenceGeometryInstance)this
                .getSource()).getDesignReferenceGeometry().getName(
				);
			return rst;
		}

		public virtual void setState(IDesignState state) 
{
			this.state = state;
		}

		[JavaFlags(1028)]
		public abstract bool isPrimary();

    }
}
