/*
 * Serves as the base for pattern operations built from a seed face and a set of no-cross faces,
 * both held as target proxies and resolved against the workspace when needed. The constructor
 * copies the caller's no-cross proxies into its own array, so later changes to the caller's
 * sequence do not reach the operation. getSeedAndNoCrossFaces throws on the first face it cannot
 * find, while getSeedFace returns null and getNoCrossFaces skips a missing face. The sealed copy
 * and mirror overloads that take a pattern version return null, so no pattern copy comes from
 * them.
 */
#pragma warning disable 108
#pragma warning disable 162
namespace com.renvonix.design.ops
{
	using System;
	using System.ComponentModel;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp;
	using com.ms.vjsharp.lang;
	
	[JavaInterfaces("1;com/renvonix/design/ITopologyPatternOperation;")]
	public abstract class TopologyPatternOperation : TopologyOperation, ITopologyPatternOperation
	{
		private OperationTargetProxy seedFaceProxy;
		/// <summary>
		/// The operation's own copy of the no-cross proxies, filled by the constructor in the
		/// caller's order.
		/// </summary>
		private fenvovio.jgl.Array noCrossFaceProxies;
		/// <summary>
		/// Stored from the constructor and read back only through getCheckResults.
		/// </summary>
		private bool checkResults;
		
		public TopologyPatternOperation(server.DesignWorkspace workspace, OperationTargetProxy seedFaceProxy, fenvovio.jgl.Sequence noCrossFaceProxies, bool checkResult) : base(workspace)
		{
			// Created before the copy so that the caller's proxies are added to an empty array.
			this.noCrossFaceProxies = new fenvovio.jgl.Array();
			checkResults = checkResult;
			this.seedFaceProxy = seedFaceProxy;
			fenvovio.jgl.algorithms.Copying.copy(noCrossFaceProxies, this.noCrossFaceProxies);
		}
		
		[JavaFlags(0x04)]
		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public virtual topology.server.TopologyContainer getSeedAndNoCrossFaces(topology.server.TopologyTransaction transaction)
		{
			// The container comes from the transaction's context. The seed face is added first,
			// then each no-cross face in stored order, and a face that cannot be found throws
			// before the container is returned.
			topology.server.TopologyContainer seedAndNoCrossFaces = transaction.getContext().newContainer();
			object target = this.seedFaceProxy.findTopologyTarget(this.getWorkspace());
			seedAndNoCrossFaces.add((topology.ITopologyObject) target);
			fenvovio.jgl.ForwardIterator noCrossFaceProxiesi = noCrossFaceProxies.start();
			while (!noCrossFaceProxiesi.atEnd())
			{
				OperationTargetProxy noCrossFaceProxy = (OperationTargetProxy)noCrossFaceProxiesi.@get();
				object noCrossFace = noCrossFaceProxy.findTopologyTarget(this.getWorkspace());
				seedAndNoCrossFaces.add((topology.ITopologyObject) noCrossFace);
				noCrossFaceProxiesi.advance();
			}
			return seedAndNoCrossFaces;
		}
		
		public virtual topology.IFace getSeedFace()
		{
			try
			{
				// A seed face that cannot be found gives null instead of an exception, so callers
				// must check the result.
				object seedFace = this.seedFaceProxy.findTopologyTarget(this.getWorkspace());
				return (topology.IFace) seedFace;
			}
			catch (topology.TopologyException ec)
			{
				topology.TopologyException exception = ec;
				return null;
			}
		}
		
		public virtual fenvovio.jgl.Sequence getNoCrossFaces()
		{
			fenvovio.jgl.Sequence noCrossFaces = new fenvovio.jgl.Array();
			fenvovio.jgl.ForwardIterator noCrossFaceProxiesi = this.noCrossFaceProxies.start();
			while (!noCrossFaceProxiesi.atEnd())
			{
				OperationTargetProxy noCrossFaceProxy = (OperationTargetProxy)noCrossFaceProxiesi.@get();
				// No-cross faces that cannot be found are left out without any record, so the
				// result can be shorter than the proxy list.
				try
				{
					object noCrossFace = noCrossFaceProxy.findTopologyTarget(this.getWorkspace());
					noCrossFaces.add(noCrossFace);
				}
				catch (topology.TopologyException ec)
				{
					topology.TopologyException exception = ec;
				}
				noCrossFaceProxiesi.advance();
			}
			return noCrossFaces;
		}
		
		public virtual bool getCheckResults()
		{
			return (bool) this.checkResults;
		}
		
		public override fenvovio.jgl.Sequence getTargetProxies()
		{
			// Adds the seed face proxy and then the no-cross proxies to the base proxies, so the
			// inherited getTargets resolves them as well.
			fenvovio.jgl.Sequence proxies = base.getTargetProxies();
			proxies.add((object) this.seedFaceProxy);
			fenvovio.jgl.algorithms.Copying.copy((fenvovio.jgl.Container) this.noCrossFaceProxies, (fenvovio.jgl.Container) proxies);
			return proxies;
		}
		
		public virtual fenvovio.jgl.Sequence getSeedAndNoCrossFaceProxies()
		{
			fenvovio.jgl.Sequence proxies = new fenvovio.jgl.Array();
			proxies.add((object) this.seedFaceProxy);
			fenvovio.jgl.algorithms.Copying.copy((fenvovio.jgl.Container) this.noCrossFaceProxies, (fenvovio.jgl.Container) proxies);
			return proxies;
		}
		
		public override TopologyOperation copyTransform(geometry.TransformXYZ transform)
		{
			return null;
		}
		
		/// <summary>
		/// Sealed, so subclasses cannot provide pattern-version copies or mirrors through this
		/// overload.
		/// </summary>
		[JavaFlags(0x11)]
		public override sealed TopologyOperation copyTransform(geometry.TransformXYZ transform, bool isGeometryPatternInstance, utils.ProductVersion patternVersion)
		{
			return null;
		}
		
		public override TopologyOperation mirror(geometry.PlaneXYZ plane)
		{
			return null;
		}
		
		[JavaFlags(0x11)]
		public override sealed TopologyOperation mirror(geometry.PlaneXYZ plane, bool isGeometryPatternInstance, utils.ProductVersion patternVersion)
		{
			return null;
		}
		
		[JavaThrownExceptions("2;java/io/IOException;java/lang/ClassNotFoundException;")]
		private void readObject(java.io.ObjectInputStream stream)
		{
			// Restores the serialized fields with default handling only.
			stream.defaultReadObject();
		}
		
		[JavaFlags(0x29)]
		public class TopologyPatternException : topology.TopologyException
		{
			[JavaFlags(0)]
			public TopologyPatternException(string messageOrResourceID, bool isResourceID) : base(messageOrResourceID, isResourceID)
			{
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(0x408005)]
			public override object MemberwiseClone()
			{
				return ObjectImpl.clone(this);
			}
		}
	}
}
