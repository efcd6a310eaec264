/*
 * Carries everything about one annotation move in a single serializable object: the overall and
 * leader displacements, which leader moved and the kind of move, the leader's angle and length,
 * the text offsets at start and end, the owning replicatable object and a point holder.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.net.collaboration;
namespace com.renvonix.engineering
{
	[Serializable]
	public class AnnotationMoveInfoHolder
	{
		public PointXYZ displacement;

		public PointXYZ leaderDisplacement;

		public int leaderIndex;

		public int moveType;

		public AngleUV leaderAngle;

		public double leaderLength;

		public VectorUV startTextOffset;

		public VectorUV endTextOffset;

		public ReplicatableObject annotationOwner;

		public IPointHolderXYZ pointHolderXYZ;

		/// <summary>
		/// Assigns each argument to its matching field as given, with no checks, so null arguments
		/// pass straight through.
		/// </summary>
		public AnnotationMoveInfoHolder(PointXYZ targetDisplacement, PointXYZ targetLeaderDisplacement, int targetLeaderIndex, int targetMoveType, AngleUV targetLeaderAngle, double targetLeaderLength, VectorUV targetStartTextOffset, VectorUV targetEndTextOffset, ReplicatableObject tempAnnotationOwner, IPointHolderXYZ tempPointHolderXYZ)
		{
			displacement = targetDisplacement;
			leaderDisplacement = targetLeaderDisplacement;
			leaderIndex = targetLeaderIndex;
			moveType = targetMoveType;
			leaderAngle = targetLeaderAngle;
			leaderLength = targetLeaderLength;
			startTextOffset = targetStartTextOffset;
			endTextOffset = targetEndTextOffset;
			annotationOwner = tempAnnotationOwner;
			pointHolderXYZ = tempPointHolderXYZ;
		}
	}
}
