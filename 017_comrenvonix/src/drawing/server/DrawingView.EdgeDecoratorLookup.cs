/*
 * Finds drawing objects that match a given target, and creates or looks up the center, thread and
 * hole decorations attached to a model edge in this view. Most lookups work the same way. They
 * resolve a face for the edge, then scan the decorator primitives of the local block definition.
 * Each primitive's OperationTargetProxy source is resolved back to a face, and a LightFace is
 * unwrapped to its original. That face is compared with the target, and the primitive's member
 * GUID is checked. The canCreate methods only test whether the needed figure or callout data
 * exists, while createCenterDecoratorForEdge builds the primitive, files a Locator for it and adds
 * it to the block definition. Exceptions are written to the console and logged, and the caller
 * gets null, false or an empty sequence.
 */
using System;
using System.Runtime.CompilerServices;
namespace com.renvonix.drawing.server
{
	public abstract partial class DrawingView : com.renvonix.drawing.server.SheetInhabitant, com.renvonix.drawing.IDrawingView, com.renvonix.geometry.IPlaneProducerXYZ
	{
		/// <summary>
		/// Fetches the candidate silhouette edges for the target's silhouette face and returns the
		/// first one whose identity matches the target. A null target, or a null enumeration, gives
		/// null.
		/// </summary>
		public virtual com.renvonix.drawing.IProjectedFHLSilhouetteEdge findProjectedFHLSilhouetteEdge(com.renvonix.drawing.IProjectedFHLSilhouetteEdge target, com.renvonix.topology.IFace targetFace, com.renvonix.design.server.DesignMember member, com.renvonix.topology.ISolidBody sourceBody)
		{
			if (target != null)
			{
				com.renvonix.utils.Guid memberGuid = target.getMemberGuid();
				// The face index picks the candidate set; the two adjacent-edge indices and the
				// identifier index then pick one edge within that set.
				int silhouetteFaceIndex = target.getSilhouetteFaceIndex();
				int primaryAdjacentEdgeIndex = target.getPrimaryAdjacentEdgeIndex();
				int secondaryAdjacentEdgeIndex = target.getSecondaryAdjacentEdgeIndex();
				int identifierIndex = target.getIdentifierIndex();
				java.util.Enumeration projectedFHLSilhouetteEdgesForFace = null;
				projectedFHLSilhouetteEdgesForFace = this.getProjectedFHLSilhouetteEdgesForFace(silhouetteFaceIndex, targetFace, member, sourceBody);
				if (projectedFHLSilhouetteEdgesForFace == null)
				{
					return null;
				}
				while (projectedFHLSilhouetteEdgesForFace.hasMoreElements())
				{
					com.renvonix.drawing.IProjectedFHLSilhouetteEdge thisProjectedFHLSilhouetteEdge = (com.renvonix.drawing.IProjectedFHLSilhouetteEdge) projectedFHLSilhouetteEdgesForFace.nextElement();
					// When neither the target nor the candidate has adjacent edges (all four
					// indices are -1), adjacency cannot tell them apart, so the identifier index
					// decides. For example, a target (-1,-1,id 3) matches a candidate (-1,-1,id 3)
					// but not one with id 4.
					if (primaryAdjacentEdgeIndex == -1 && thisProjectedFHLSilhouetteEdge.getPrimaryAdjacentEdgeIndex() == -1 && secondaryAdjacentEdgeIndex == -1 && thisProjectedFHLSilhouetteEdge.getSecondaryAdjacentEdgeIndex() == -1)
					{
						if (identifierIndex == thisProjectedFHLSilhouetteEdge.getIdentifierIndex())
						{
							return thisProjectedFHLSilhouetteEdge;
						}
					}
					else if (primaryAdjacentEdgeIndex == thisProjectedFHLSilhouetteEdge.getPrimaryAdjacentEdgeIndex() && secondaryAdjacentEdgeIndex == thisProjectedFHLSilhouetteEdge.getSecondaryAdjacentEdgeIndex())
					{
						// Here both adjacent-edge indices must be equal and the identifier index
						// is ignored. For example, a target (2,7,id 1) matches a candidate (2,7,id
						// 9), while a target (-1,-1) never matches a candidate (-1,5).
						return thisProjectedFHLSilhouetteEdge;
					}
				}
			}
			// Reached for a null target or when no candidate matched.
			return null;
		}
		/// <summary>
		/// Looks the target up in the segment list of its own projected edge and returns the
		/// element that list holds at the matching index, not the target argument itself.
		/// </summary>
		public virtual com.renvonix.drawing.IProjectedSegment findProjectedSegment(com.renvonix.drawing.IProjectedSegment target)
		{
			if (target != null)
			{
				com.renvonix.drawing.IProjectedEdge projectedEdge = target.getProjectedEdge();
				if (projectedEdge != null)
				{
					int index = projectedEdge.getSegments().indexOf(target);
					if (index != -1)
					{
						return (com.renvonix.drawing.IProjectedSegment) projectedEdge.getSegments().at(index);
					}
				}
			}
			return null;
		}
		public virtual com.renvonix.drawing.IProjectedVertex findProjectedVertex(com.renvonix.drawing.IProjectedVertex target)
		{
			if (target != null)
			{
				// A view with no projected vertex list is treated the same as a vertex that is not
				// found.
				int index = (this.projectedVertices == null)?-1:this.projectedVertices.indexOf(target);
				if (index != -1)
				{
					return (com.renvonix.drawing.IProjectedVertex) this.projectedVertices.at(index);
				}
			}
			return null;
		}
		public virtual double getAutoExplodeDistance()
		{
			return this.autoExplodeDistance;
		}
		/// <summary>
		/// Builds a center decorator for the edge. A center-line figure is tried first, and a
		/// bend-center figure is used only if there is none. Returns null when neither figure
		/// exists or when an exception is caught.
		/// </summary>
		public virtual com.renvonix.engineering.IDecoratorPrimitive createCenterDecoratorForEdge(com.renvonix.topology.IEdge edgeTarget, com.renvonix.topology.IFace faceTarget, com.renvonix.utils.Guid sourceMemberGuid)
		{
			try
			{
				com.renvonix.engineering.server.DecoratorPrimitive decoratorPrimitive = null;
				com.renvonix.geometry.FigureUV locator = null;
				com.renvonix.geometry.CenterFigureUV centerFigureForEdge = this.getCenterLineFigureForEdge(edgeTarget, faceTarget, sourceMemberGuid);
				if (centerFigureForEdge != null)
				{
					com.renvonix.design.server.DesignMember findDesignMember = this.findDesignMember(sourceMemberGuid);
					// The source proxy ties the primitive to the design member and to the
					// cylindrical face that carries the edge. findCenterDecorativePrimitiveForEdge
					// later resolves this same proxy back to a face.
					com.renvonix.design.ops.OperationTargetProxy topologyTargetProxy = this.newTopologyTargetProxy(findDesignMember, this.findCylindricalFaceForEdge(edgeTarget, faceTarget));
					decoratorPrimitive = new com.renvonix.engineering.server.DecoratorPrimitive(topologyTargetProxy, centerFigureForEdge, null, new com.renvonix.engineering.EntityHeaderProperties(1, null), false);
					locator = centerFigureForEdge.getLocator();
				}
				else
				{
					com.renvonix.geometry.BendCenterFigureUV bendCenterFigureForEdge = this.getBendCenterFigureForEdge(edgeTarget);
					if (bendCenterFigureForEdge != null)
					{
						// The bend case builds its proxy from the bend face alone, with no design
						// member, and passes -1 rather than 1 to the header properties.
						com.renvonix.design.ops.OperationTargetProxy parent = new com.renvonix.design.ops.OperationTargetProxy(this.findBendFaceForEdge(edgeTarget));
						decoratorPrimitive = new com.renvonix.engineering.server.DecoratorPrimitive(parent, bendCenterFigureForEdge, null, new com.renvonix.engineering.EntityHeaderProperties(- 1, null), false);
						locator = bendCenterFigureForEdge.getLocator();
					}
				}
				if (decoratorPrimitive != null)
				{
					// The clipper set comes from the view boundary, so the decoration is clipped
					// the same way as the rest of the view.
					decoratorPrimitive.setClipperSet(this.getBoundaryClipperSet());
					// The cast holds because both branches above built the primitive with an
					// OperationTargetProxy as its source.
					DrawingView.Locator locator2 = new DrawingView.Locator(this, locator, (com.renvonix.design.ops.OperationTargetProxy) decoratorPrimitive.getSource(), decoratorPrimitive.isVisible(), false);
					// The locator goes into exactly one list, checked in the order center mark,
					// center line, bend center. If none of the three applies, no locator is
					// stored, but the primitive is still added below.
					if (decoratorPrimitive.isCenterMark())
					{
						this.centerMarkLocators.add(locator2);
					}
					else if (decoratorPrimitive.isCenterLine())
					{
						this.centerLineLocators.add(locator2);
					}
					else if (decoratorPrimitive.isBendCenter())
					{
						this.bendCenterLocators.add(locator2);
					}
					// Adding the primitive to the local block definition is what lets the find
					// methods in this file discover it later.
					this.getBlockDefinitionLocal().addDecoratorPrimitive(decoratorPrimitive);
				}
				return decoratorPrimitive;
			}
			catch (Exception ex)
			{
				System.Console.Out.WriteLine("Exception in DrawingView.createCenterDecoratorForEdge () - " + ex.Message);
				com.renvonix.utils.ApplicationContext.logException(ex);
			}
			return null;
		}
		/// <summary>
		/// Returns the first center line, center mark or bend-center primitive whose source face is
		/// the given face, or the qualifying face of the edge, and whose member matches. Returns
		/// null when there is no match.
		/// </summary>
		public virtual com.renvonix.engineering.IDecoratorPrimitive findCenterDecorativePrimitiveForEdge(com.renvonix.topology.IEdge edgeTarget, com.renvonix.topology.IFace faceTarget, com.renvonix.utils.Guid sourceMemberGuid)
		{
			try
			{
				com.renvonix.engineering.server.DecoratorPrimitive theCenterEngineeringPrimitive = null;
				com.renvonix.design.server.DesignMember findDesignMember = this.findDesignMember(sourceMemberGuid);
				com.renvonix.topology.IFace iFace = faceTarget;
				// With no face given, the first face of the edge that has a symmetry axis or lies
				// on a bend is used.
				if (iFace == null)
				{
					for (com.fenvovio.jgl.ForwardIterator iterator = edgeTarget.getFaces().start(); !iterator.atEnd(); )
					{
						com.renvonix.topology.IFace thisFace = (com.renvonix.topology.IFace) iterator.nextElement();
						if (thisFace.hasSymmetryAxis() || thisFace.isOnBend())
						{
							iFace = thisFace;
							break;
						}
					}
				}
				if (iFace != null)
				{
					// A face passed in by the caller must also meet this test, or nothing is
					// searched.
					if (iFace.hasSymmetryAxis() || iFace.isOnBend())
					{
						com.renvonix.engineering.server.DecoratorPrimitive decorativePrimitive = null;
						object source = null;
						com.renvonix.design.ops.OperationTargetProxy operationTargetProxy = null;
						com.renvonix.topology.IFace iFace2 = null;
						com.fenvovio.jgl.ForwardIterator forwardIterator2 = this.getBlockDefinitionLocal().getDecoratorPrimitivesLocal().start();
						while (forwardIterator2.hasMoreElements())
						{
							decorativePrimitive = (com.renvonix.engineering.server.DecoratorPrimitive) forwardIterator2.nextElement();
							if (decorativePrimitive.isCenterLine() || decorativePrimitive.isCenterMark() || decorativePrimitive.isBendCenter())
							{
								source = decorativePrimitive.getSource();
								if (source is com.renvonix.design.ops.OperationTargetProxy)
								{
									operationTargetProxy = (com.renvonix.design.ops.OperationTargetProxy) source;
									// Each proxy is resolved to its current face. Primitives whose
									// target can no longer be found are skipped.
									iFace2 = (com.renvonix.topology.IFace) this.findTargetObject(operationTargetProxy, true);
									if (iFace2 == null)
									{
										continue;
									}
									com.renvonix.design.server.DesignMember designMemberUpdated = this.getDesignMemberUpdated(operationTargetProxy.getMemberLocal(), true);
									// When sourceMemberGuid finds no design member, any member is
									// accepted; otherwise the GUIDs of the two members must be
									// equal.
									bool memberMatches = findDesignMember == null || findDesignMember.getGuid().Equals(designMemberUpdated.getGuid());
									// A LightFace is replaced by its original, so the comparison
									// is made against the same face objects the caller passes in.
									if (iFace2 is com.renvonix.design.light.LightPartWorkspace.LightFace)
									{
										iFace2 = (com.renvonix.topology.IFace)((com.renvonix.design.light.LightPartWorkspace.LightFace) iFace2).getOriginal();
									}
									// The scan stops at the first match, so the order of the block
									// definition decides among duplicates.
									if (iFace2.Equals(iFace))
									{
										if (memberMatches)
										{
											theCenterEngineeringPrimitive = decorativePrimitive;
											break;
										}
									}
								}
							}
						}
					}
				}
				return theCenterEngineeringPrimitive;
			}
			catch (Exception ex)
			{
				System.Console.Out.WriteLine("Exception in DrawingView.findCenterDecorativePrimitiveForEdge () - " + ex.Message);
				com.renvonix.utils.ApplicationContext.logException(ex);
			}
			return null;
		}
		public virtual bool canCreateCenterDecorator(com.renvonix.topology.IEdge edgeTarget, com.renvonix.topology.IFace faceTarget, com.renvonix.utils.Guid sourceMemberGuid)
		{
			try
			{
				// Uses the same two figure lookups as createCenterDecoratorForEdge, so true means
				// a create call would find a figure.
				return this.getCenterLineFigureForEdge(edgeTarget, faceTarget, sourceMemberGuid) != null || this.getBendCenterFigureForEdge(edgeTarget) != null;
			}
			catch (Exception ex)
			{
				System.Console.Out.WriteLine("Exception in DrawingView.canCreateCenterDecorator () - " + ex.Message);
				com.renvonix.utils.ApplicationContext.logException(ex);
			}
			return false;
		}
		/// <summary>
		/// Collects every internal-thread primitive whose resolved source face equals the tapped
		/// face of the edge and whose member matches. Gives an empty array when there is no tapped
		/// face or no match, and null only after an exception.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence findInternalThreadForEdge(com.renvonix.topology.IEdge edgeTarget, com.renvonix.topology.IFace faceTarget, com.renvonix.utils.Guid sourceMemberGuid)
		{
			try
			{
				com.fenvovio.jgl.Sequence all = new com.fenvovio.jgl.Array();
				com.renvonix.design.server.DesignMember findDesignMember = this.findDesignMember(sourceMemberGuid);
				com.renvonix.topology.IFace face = this.findTappedFaceForEdge(edgeTarget, faceTarget, sourceMemberGuid);
				if (face != null)
				{
					com.renvonix.engineering.server.DecoratorPrimitive decorativePrimitive = null;
					object source = null;
					com.renvonix.design.ops.OperationTargetProxy operationTargetProxy = null;
					com.renvonix.topology.IFace iFace = null;
					com.fenvovio.jgl.ForwardIterator forwardIterator = this.getBlockDefinitionLocal().getDecoratorPrimitivesLocal().start();
					while (forwardIterator.hasMoreElements())
					{
						decorativePrimitive = (com.renvonix.engineering.server.DecoratorPrimitive) forwardIterator.nextElement();
						if (decorativePrimitive.isInternalThread())
						{
							source = decorativePrimitive.getSource();
							if (source is com.renvonix.design.ops.OperationTargetProxy)
							{
								operationTargetProxy = (com.renvonix.design.ops.OperationTargetProxy) source;
								iFace = (com.renvonix.topology.IFace) this.findTargetObject(operationTargetProxy, true);
								if (iFace == null)
								{
									continue;
								}
								// The member check and the LightFace unwrap follow the same rules
								// as in findCenterDecorativePrimitiveForEdge.
								com.renvonix.design.server.DesignMember designMemberUpdated = this.getDesignMemberUpdated(operationTargetProxy.getMemberLocal(), true);
								bool memberMatches = findDesignMember == null || findDesignMember.getGuid().Equals(designMemberUpdated.getGuid());
								if (iFace is com.renvonix.design.light.LightPartWorkspace.LightFace)
								{
									iFace = (com.renvonix.topology.IFace)((com.renvonix.design.light.LightPartWorkspace.LightFace) iFace).getOriginal();
								}
								if (iFace.Equals(face))
								{
									if (memberMatches)
									{
										all.add(decorativePrimitive);
									}
								}
							}
						}
					}
				}
				return all;
			}
			catch (Exception ex)
			{
				System.Console.Out.WriteLine("Exception in DrawingView.findInternalThreadForEdge () - " + ex.Message);
				com.renvonix.utils.ApplicationContext.logException(ex);
			}
			return null;
		}
		public virtual bool canCreateInternalThread(com.renvonix.topology.IEdge edgeTarget, com.renvonix.topology.IFace faceTarget, com.renvonix.utils.Guid sourceMemberGuid)
		{
			try
			{
				// The answer depends only on whether an internal-thread figure can be built for
				// the edge.
				com.renvonix.geometry.TappedFigureUV internalThreadFigureForEdge = this.getInternalThreadFigureForEdge(edgeTarget, faceTarget, sourceMemberGuid, false);
				return internalThreadFigureForEdge != null;
			}
			catch (Exception ex)
			{
				System.Console.Out.WriteLine("Exception in DrawingView.canCreateInternalThread () - " + ex.Message);
				com.renvonix.utils.ApplicationContext.logException(ex);
			}
			return false;
		}
		public virtual bool canCreateExternalThread(com.renvonix.topology.IEdge edgeTarget, com.renvonix.topology.IFace faceTarget, com.renvonix.utils.Guid sourceMemberGuid)
		{
			try
			{
				bool canCreate = false;
				// Thread creation is possible when at least one external-thread figure is returned
				// for the edge.
				com.fenvovio.jgl.Sequence externalThreadFigureForEdge = this.getExternalThreadFigureForEdge(edgeTarget, faceTarget, sourceMemberGuid);
				canCreate = !externalThreadFigureForEdge.isEmpty();
				return canCreate;
			}
			catch (Exception ex)
			{
				System.Console.Out.WriteLine("Exception in DrawingView.canCreateExternalThread () - " + ex.Message);
				com.renvonix.utils.ApplicationContext.logException(ex);
			}
			return false;
		}
		public virtual com.fenvovio.jgl.Sequence findExternalThreadForEdge(com.renvonix.topology.IEdge edgeTarget, com.renvonix.topology.IFace faceTarget, com.renvonix.utils.Guid sourceMemberGuid)
		{
			// The result is created before the try block, so an exception returns whatever was
			// collected so far, never null.
			com.fenvovio.jgl.Sequence all = new com.fenvovio.jgl.Array();
			try
			{
				com.renvonix.design.server.DesignMember findDesignMember = this.findDesignMember(sourceMemberGuid);
				// An edge can belong to several threaded faces, so below, membership in this
				// sequence replaces the single-face equality used by the other finders.
				com.fenvovio.jgl.Sequence threadedFacesForEdge = this.findThreadedFacesForEdge(edgeTarget, faceTarget, sourceMemberGuid, true);
				if (threadedFacesForEdge != null && !threadedFacesForEdge.isEmpty())
				{
					com.renvonix.engineering.server.DecoratorPrimitive decorativePrimitive = null;
					object source = null;
					com.renvonix.design.ops.OperationTargetProxy operationTargetProxy = null;
					com.renvonix.topology.IFace iFace = null;
					com.fenvovio.jgl.ForwardIterator forwardIterator = this.getBlockDefinitionLocal().getDecoratorPrimitivesLocal().start();
					while (forwardIterator.hasMoreElements())
					{
						decorativePrimitive = (com.renvonix.engineering.server.DecoratorPrimitive) forwardIterator.nextElement();
						if (decorativePrimitive.isExternalThread())
						{
							source = decorativePrimitive.getSource();
							if (source is com.renvonix.design.ops.OperationTargetProxy)
							{
								operationTargetProxy = (com.renvonix.design.ops.OperationTargetProxy) source;
								iFace = (com.renvonix.topology.IFace) this.findTargetObject(operationTargetProxy, true);
								if (iFace == null)
								{
									continue;
								}
								com.renvonix.design.server.DesignMember designMemberUpdated = this.getDesignMemberUpdated(operationTargetProxy.getMemberLocal(), true);
								bool memberMatches = findDesignMember == null || findDesignMember.getGuid().Equals(designMemberUpdated.getGuid());
								if (iFace is com.renvonix.design.light.LightPartWorkspace.LightFace)
								{
									iFace = (com.renvonix.topology.IFace)((com.renvonix.design.light.LightPartWorkspace.LightFace) iFace).getOriginal();
								}
								// Every matching primitive is kept; the scan does not stop at the
								// first one.
								if (memberMatches && threadedFacesForEdge.contains(iFace))
								{
									all.add(decorativePrimitive);
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				System.Console.Out.WriteLine("Exception in DrawingView.findExternalThreadForEdge () - " + ex.Message);
				com.renvonix.utils.ApplicationContext.logException(ex);
			}
			return all;
		}
		/// <summary>
		/// Returns the hole annotation holder whose hole operation produced the hole face of this
		/// edge, or null when there is none.
		/// </summary>
		public virtual com.renvonix.engineering.IAnnotationHolder findHoleAnnotationForEdge(com.renvonix.topology.IEdge edgeTarget, com.renvonix.topology.IFace faceTarget, com.renvonix.utils.Guid sourceMemberGuid)
		{
			try
			{
				com.renvonix.engineering.IAnnotationHolder holder = null;
				com.renvonix.topology.IFace face = this.findHoleFaceForEdge(edgeTarget, faceTarget, sourceMemberGuid);
				com.renvonix.design.server.DesignMember findDesignMember = this.findDesignMember(sourceMemberGuid);
				// In a flat view of a sheet-metal part, a face with state ID 0 is swapped for the
				// valid face that the hole/major-face operation pairs give for this member.
				if (this.isFlatViewOfSheetMetalPart() && face != null && face.getStateID() == 0)
				{
					face = this.getHoleMajorFaceOperationPairs().getValidFace(face, findDesignMember);
				}
				if (face != null)
				{
					com.renvonix.engineering.server.AnnotationHolder annotationHolder = null;
					com.renvonix.engineering.HoleAnnotation holeAnnotation = null;
					com.fenvovio.jgl.Sequence all = new com.fenvovio.jgl.Array();
					for (com.fenvovio.jgl.ForwardIterator iterator = this.getHoleAnnotations().start(); !iterator.atEnd(); )
					{
						annotationHolder = (com.renvonix.engineering.server.AnnotationHolder) iterator.nextElement();
						holeAnnotation = (com.renvonix.engineering.HoleAnnotation) annotationHolder.getAnnotation();
						// The part to match is the view's own design when there is no member,
						// otherwise the member's part in the active configuration.
						com.renvonix.design.IDesignPart designPart = findDesignMember == null ? (com.renvonix.design.server.DesignPart) this.getDesign() : (com.renvonix.design.server.DesignPart) findDesignMember.getPart(this.activeConfigurationID, new com.fenvovio.jgl.Array());
						com.renvonix.design.IDesignPart designPart2 = holeAnnotation.getDesignPart();
						// An annotation with no design part, but with a member GUID equal to
						// sourceMemberGuid, is bound to the current part here. This changes the
						// annotation even if it turns out not to match.
						if (designPart2 == null && holeAnnotation.getDesignMemberGuid().Equals(sourceMemberGuid))
						{
							holeAnnotation.setDesignPart(designPart);
						}
						// Annotations belonging to other parts are skipped before the more costly
						// face gathering below.
						if (holeAnnotation.getDesignPart() == null || !holeAnnotation.getDesignPart().Equals(designPart))
						{
							continue;
						}
						// Gathers every face the annotation's hole operation produced at its
						// recorded state. The first annotation whose faces include the edge's hole
						// face wins.
						all = this.getAllHoleFacesByOperation((com.renvonix.design.IDesignOperation) holeAnnotation.getHoleInfoProvider(), holeAnnotation.getHoleInfoProviderStateID(), sourceMemberGuid);
						if (all.contains(face))
						{
							holder = annotationHolder;
							break;
						}
					}
				}
				return holder;
			}
			catch (Exception ex)
			{
				System.Console.Out.WriteLine("Exception in DrawingView.findHoleAnnotationForEdge () - " + ex.Message);
				com.renvonix.utils.ApplicationContext.logException(ex);
			}
			return null;
		}
		public virtual bool canCreateHoleAnnotation(com.renvonix.topology.IEdge edgeTarget, com.renvonix.topology.IFace faceTarget, com.renvonix.utils.Guid sourceMemberGuid)
		{
			try
			{
				bool canCreate = false;
				com.renvonix.topology.IFace iFace = this.findHoleFaceForEdge(edgeTarget, faceTarget, sourceMemberGuid);
				if (iFace == null)
				{
					return false;
				}
				com.renvonix.geometry.PlaneXYZ holeSketchPlane = this.getHoleSketchPlane(iFace, sourceMemberGuid);
				bool hasValidSketchPlane = holeSketchPlane != null && this.isValidSketchPlane(iFace, null, holeSketchPlane);
				// All three conditions must hold: a hole face, a symmetry axis on that face, and a
				// hole sketch plane that passes isValidSketchPlane.
				canCreate = (iFace != null && iFace.getSymmetryAxis() != null && hasValidSketchPlane);
				return canCreate;
			}
			catch (Exception ex)
			{
				System.Console.Out.WriteLine("Exception in DrawingView.canCreateHoleAnnotation () - " + ex.Message);
				com.renvonix.utils.ApplicationContext.logException(ex);
			}
			return false;
		}
		/// <summary>
		/// Decides whether an external-thread callout can be placed for the edge or face. It uses
		/// callout data stored per configuration in the topology context, and loads that data first
		/// if it is missing.
		/// </summary>
		public virtual bool canCreateExternalThreadCallout(com.renvonix.topology.IEdge edgeTarget, com.renvonix.topology.IFace faceTarget, com.renvonix.utils.Guid sourceMemberGuid)
		{
			com.renvonix.design.server.DesignPart part = null;
			java.lang.Integer configID = null;
			com.renvonix.repository.RepositoryVersionReference repositoryVersionReference = null;
			try
			{
				com.renvonix.design.server.DesignMember findDesignMember = this.findDesignMember(sourceMemberGuid);
				// With a member, the part, the configuration and the version come from the member;
				// getPart puts the configuration ID into the first slot of the array passed to it.
				// Without a member, the view's own design, its active configuration and its
				// version are used.
				if (findDesignMember != null)
				{
					com.fenvovio.jgl.Array all = new com.fenvovio.jgl.Array();
					part = (com.renvonix.design.server.DesignPart) findDesignMember.getPart(this.activeConfigurationID, all);
					configID = (java.lang.Integer) all.at(0);
					repositoryVersionReference = part.getOwner().getCurrentVersion();
				}
				else
				{
					part = (com.renvonix.design.server.DesignPart) this.getDesign();
					configID = this.activeConfigurationID;
					repositoryVersionReference = this.getDesignVersion();
				}
				com.renvonix.topology.ISolidBody sourceViewDesignSolidBody = this.getSourceViewDesignSolidBody(this.getRootReferenceViewLocal(), sourceMemberGuid);
				com.renvonix.design.server.DesignWorkspace owner = (com.renvonix.design.server.DesignWorkspace) part.getOwner();
				com.renvonix.topology.server.TopologyContext topologyContextForConfiguration = owner.getTopologyContextForConfiguration(configID, false);
				// When no callout data is cached yet, it is read from the stored thread-operation
				// stream for that version and parsed into the part.
				if (topologyContextForConfiguration.getExternalThreadsCalloutData(false) == null)
				{
					System.Runtime.InteropServices.ComTypes.IStream externalThreadOpDataForVersion = null;
					try
					{
						externalThreadOpDataForVersion = this.getExternalThreadOpDataForVersion(repositoryVersionReference);
						if (externalThreadOpDataForVersion == null)
						{
							// With no stored stream there is nothing to check; the finally block
							// still runs.
							return false;
						}
						com.ms.wfc.io.MemoryStream memoryStream = new com.ms.wfc.io.MemoryStream();
						com.renvonix.utils.FileHelper.copyIStreamToMemoryStream(externalThreadOpDataForVersion, memoryStream);
						if (externalThreadOpDataForVersion != null)
						{
							// The COM stream is released as soon as it has been copied to memory,
							// before parsing starts.
							System.Runtime.InteropServices.Marshal.ReleaseComObject(externalThreadOpDataForVersion);
							externalThreadOpDataForVersion = null;
						}
						part.getExternalThreadOpDataFromStream(memoryStream, configID, true);
					}
					catch (Exception ex)
					{
						// Read failures are reported, and the method then goes on to use whatever
						// callout data the topology context holds.
						System.Console.Out.WriteLine("FAILURE READING EXTERNAL_THREAD_OPERATIONS_DATA Stream - " + ex.Message);
						com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(ex);
					}
				}
				// The map is keyed by configuration ID; each value pairs a state number with a
				// sequence of callout info bags.
				com.fenvovio.jgl.HashMap externalThreadsCalloutData = topologyContextForConfiguration.getExternalThreadsCalloutData(false);
				com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair) externalThreadsCalloutData.get(configID);
				java.lang.Integer calloutState = (java.lang.Integer) pair.first;
				com.fenvovio.jgl.Sequence sequence = (com.fenvovio.jgl.Sequence) pair.second;
				// State 0 means no callout is possible. A negative state makes the data be rebuilt
				// from the part's cosmetic thread data, and the pair is then fetched again.
				if (calloutState.intValue() == 0)
				{
					return false;
				}
				if (calloutState.intValue() < 0)
				{
					com.ms.wfc.io.MemoryStream memoryStream2 = new com.ms.wfc.io.MemoryStream();
					part.getExternalCosmeticThreadOperationsDataForConfiguration(configID, memoryStream2, false);
					part.getExternalThreadOpDataFromStream(memoryStream2, configID, false);
					externalThreadsCalloutData = topologyContextForConfiguration.getExternalThreadsCalloutData(false);
					pair = (com.fenvovio.jgl.Pair) externalThreadsCalloutData.get(configID);
					sequence = (com.fenvovio.jgl.Sequence) pair.second;
				}
				// A face target wins over an edge target. If neither is given, the index stays -1,
				// no bag can match, and the result is false.
				int targetIndex = -1;
				if (faceTarget != null)
				{
					targetIndex = topologyContextForConfiguration.findTopologyIndex(faceTarget, sourceViewDesignSolidBody);
				}
				else if (edgeTarget != null)
				{
					targetIndex = topologyContextForConfiguration.findTopologyIndex(edgeTarget, sourceViewDesignSolidBody);
				}
				for (com.fenvovio.jgl.ForwardIterator iterator = sequence.start(); !iterator.atEnd(); )
				{
					com.renvonix.design.server.ExternalThreadCalloutInfoBag externalThreadCalloutInfoBag = (com.renvonix.design.server.ExternalThreadCalloutInfoBag) iterator.nextElement();
					int majorFaceIndex = externalThreadCalloutInfoBag.getMajorFaceIndex();
					int majorEdgeIndex = externalThreadCalloutInfoBag.getMajorEdgeIndex();
					int chamferFaceIndex = externalThreadCalloutInfoBag.getChamferFaceIndex();
					int chamferEdgeIndex = externalThreadCalloutInfoBag.getChamferEdgeIndex();
					string threadCalloutString = externalThreadCalloutInfoBag.getThreadCalloutString();
					com.renvonix.geometry.RayXYZ rayXYZ = (com.renvonix.geometry.RayXYZ) externalThreadCalloutInfoBag.startCenterRays.front();
					// The plane passes through the first start-center ray and has the ray's
					// direction as its normal.
					com.renvonix.geometry.PlaneXYZ planeXYZ = new com.renvonix.geometry.PlaneXYZ(rayXYZ.start, rayXYZ.getVector());
					if (targetIndex != -1)
					{
						// A bag matches if any of its major or chamfer face or edge indices equals
						// the target index. The first matching bag decides the result.
						if (majorFaceIndex == targetIndex || majorEdgeIndex == targetIndex || chamferFaceIndex == targetIndex || chamferEdgeIndex == targetIndex)
						{
							// The callout needs non-empty text, and the thread plane must be
							// perpendicular to the view plane. For a member, that view plane is
							// first moved into member space by the inverse of the projected member
							// transform.
							return threadCalloutString.Length != 0 && planeXYZ.isPerpendicular((findDesignMember == null) ? this.getPlane() : this.getProjectedMemberTransform(findDesignMember).invert().transform(this.getPlane()));
						}
					}
				}
			}
			catch (System.Exception ex2)
			{
				System.Console.Out.WriteLine("Exception in DrawingView.canCreateExternalThreadCallout () - " + ex2.Message);
				com.renvonix.utils.ApplicationContext.logException(ex2);
			}
			finally
			{
				// Runs on every exit, including the early returns. It releases the view's root
				// storage COM object and clears the field.
				if (this.rootStorage != null)
				{
					System.Runtime.InteropServices.Marshal.ReleaseComObject(this.rootStorage);
					this.rootStorage = null;
				}
			}
			// Reached when no bag matched or an exception was caught.
			return false;
		}
	}
}
