/*
 * Rebends sheet-metal faces that were previously unbent. The operation keeps its own copy of the
 * target proxies given at construction. getTargetProxies appends that copy to the base list, and
 * getBendFaces resolves the combined list into faces. Before asking the body to rebend anything,
 * executePart checks four things: the part has a local body, some faces resolved, every resolved
 * face reports unbent, and each proxy produced a face. Each failed check throws an ACISException
 * with its own resource ID. The operation is not patternable, and both copyTransform and mirror
 * return null.
 */
namespace com.renvonix.design.ops
{
	using System;
	using DesignPart = com.renvonix.design.server.DesignPart;
	using DesignPartState = com.renvonix.design.server.DesignPartState;
	using DesignWorkspace = com.renvonix.design.server.DesignWorkspace;
	using ACISException = com.renvonix.acis.ACISException;
	using TransformXYZ = com.renvonix.geometry.TransformXYZ;
	using PlaneXYZ = com.renvonix.geometry.PlaneXYZ;
	using JavaThrownExceptions = com.ms.vjsharp.cor.JavaThrownExceptionsAttribute;
	using JavaInterfaces = com.ms.vjsharp.cor.JavaInterfacesAttribute;
	using JavaFlags = com.ms.vjsharp.cor.JavaFlagsAttribute;
	using IFace = com.renvonix.topology.IFace;
	using SolidBody = com.renvonix.topology.server.SolidBody;
	using TopologyTransaction = com.renvonix.topology.server.TopologyTransaction;



	using Sequence = com.fenvovio.jgl.Sequence;
	using Array = com.fenvovio.jgl.Array;
	using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
	using Copying = com.fenvovio.jgl.algorithms.Copying;





	/// <summary> This is a convenience class for for doing Rebend operations.</summary>
	[JavaInterfaces("1;com/renvonix/design/SM/IRebendOperation;")]
	public class RebendOperation : TopologyOperation, com.renvonix.design.SM.IRebendOperation
	{
		/// <summary>
		/// Filled by the constructor through Copying.copy, so adding to or removing from the
		/// caller's sequence afterwards does not change this list.
		/// </summary>
		private Sequence targetProxies = new Array();

		public RebendOperation(DesignWorkspace workspace, Sequence targetProxies) : base(workspace)
		{
			this.setIsPatternable(false);
			Copying.copy(targetProxies, this.targetProxies);
		}
		public override TopologyOperation copyTransform(TransformXYZ transform)
		{
			// Returns null: this operation offers no transformed copy, and mirror below behaves
			// the same way.
			TopologyOperation @operator = null;
			return @operator;
		}
		public override TopologyOperation mirror(PlaneXYZ plane)
		{
			TopologyOperation @operator = null;
			return @operator;
		}
		public override Sequence getTargetProxies()
		{
			// Appends this operation's proxies to whatever the base returns, so the result holds
			// both.
			Sequence tProxies = base.getTargetProxies();
			Copying.copy(this.targetProxies, tProxies);
			return tProxies;
		}

		public virtual Sequence getBendFaces()
		{
			// Resolves the full target proxy list, so any proxies contributed by the base class
			// are turned into faces too.
			Sequence bendFaces = this.getTargetsFromProxies(this.getTargetProxies());
			return bendFaces;
		}

		/// <summary>
		/// Keeps only faces whose isUnbent() is true; null entries and still-bent faces are
		/// dropped. For example, three faces with one still bent give a list of two.
		/// </summary>
		private Sequence unBentFaces(Sequence bendFaces)
		{
			bool UNBENT = true;
			Sequence unbentFaces = new Array();
			ForwardIterator iter = bendFaces.start();
			IFace face;
			while (!iter.atEnd())
			{
				face = (IFace) iter.nextElement();
				if (face != null && face.isUnbent() == UNBENT)
				{
					// this should always be true (it will fail elsewhere if necessary)
					unbentFaces.add(face);
				}
			}
			return unbentFaces;
		}

		[JavaFlags(4), JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public override void executePart(DesignPartState state, TopologyTransaction transaction)
		{
			RebendOperation _enclosing = this;
			DesignPart design = (DesignPart) getWorkspace().getOwnedDesignLocal();
			SolidBody body = design.getSolidBodyLocal();
			if (body != null)
			{
				double thickness = design.getSheetMetalAnchor().getThickness().getDoubleValue();
				Sequence bendFaces = this.getBendFaces();
				// An empty list fails at once. Otherwise, if the unbent filter drops any face, the
				// list sizes differ and SERVER_NOT_ALL_OF is thrown.
				if (bendFaces.size() > 0)
				{
					// no sense doing anything if no faces are specified.
					if (_enclosing.unBentFaces(bendFaces).size() == bendFaces.size())
					{
						// The proxy count must equal the number of unbent faces. A proxy that
						// resolved to no face makes them differ: 3 proxies but only 2 faces
						// throws.
						if (this.getTargetProxies().size() == _enclosing.unBentFaces(bendFaces).size())
						{
							// Rebends all listed faces in a single call within the supplied
							// transaction, using the part's sheet thickness.
							body.rebend(transaction, thickness, bendFaces);
						}
						else
						{
							// there are proxies that were not converted to faces.
							throw new ACISException("SERVER_NOT_ALL_OF", true);
						}
					}
					else
					{
						// there are non-unbent faces on the list 
						throw new ACISException("SERVER_NOT_ALL_OF", true);
					}
				}
				else
				{
					// there are no faces on the list
					throw new ACISException("SERVER_NO_UNBENT_FACES", true);
				}
			}
			else
			{
				// body was null
				throw new ACISException("SERVER_NO_LOCAL_BODY", true);
			}
		}
	}
}
