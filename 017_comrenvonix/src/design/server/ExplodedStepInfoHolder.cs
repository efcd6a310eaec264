/*
 * Holds one step of an assembly exploded view: its name and description, the per-member info
 * holders with their trails, a parallel list of the members themselves, and the owning view.
 * Lookups by member go through getInfoHolderFromMember, which matches on GUID, and feed
 * getTransformations and getSegmentCount. The index-based readers work on the info-holder list and
 * return null or 0 instead of throwing when the list is null or empty or the index is out of
 * range. The copy constructor rebuilds each info holder, while the list constructor adopts the
 * sequence it is given.
 */
using System;
using com;
using com.renvonix.acis;
using com.renvonix.design;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.net.collaboration;
using com.fenvovio.jgl;
using java.io;
using java.lang;
using java.util;
using System.Runtime.CompilerServices;
using Array = com.fenvovio.jgl.Array;
namespace com.renvonix.design.server{public partial class ExplodedStepInfoHolder : ReplicatableObject, IExplodedStepInfoHolder
{
	private string stepName;

	private string stepDescription;

	/// <summary>
	/// Can be null after removeAllMemberInfoHolders; addDesignMemberExplodedViewInfoHolder
	/// recreates it.
	/// </summary>
	private Sequence explodedMemberInfoHolderList;

	/// <summary>
	/// Members taken from the info holders in the same order; the list constructor skips null
	/// holders.
	/// </summary>
	private Sequence designMemberList;

	private AssemblyExplodedView owner;

	public ExplodedStepInfoHolder()
		: base()
	{
		explodedMemberInfoHolderList = new Array();
		designMemberList = new Array();
		stepName = null;
		stepDescription = null;
		owner = null;
	}

	/// <summary>
	/// The given sequence itself becomes the info-holder list, not a copy. Null entries are skipped
	/// when collecting members, and the owner comes from the first entry. A null list also discards
	/// the name and description.
	/// </summary>
	public ExplodedStepInfoHolder(Sequence designMemberInfoHolderList, string stepName, string stepDescription)
		: base()
	{
		explodedMemberInfoHolderList = new Array();
		designMemberList = new Array();
		if (designMemberInfoHolderList != null)
		{
			explodedMemberInfoHolderList = designMemberInfoHolderList;
			ForwardIterator iterator = designMemberInfoHolderList.start();
			while (!iterator.atEnd())
			{
				DesignMemberExplodedViewInfoHolder infoHolder = (DesignMemberExplodedViewInfoHolder)iterator.nextElement();
				if (infoHolder != null)
				{
					designMemberList.pushBack(infoHolder.getMember());
				}
			}
			if (designMemberInfoHolderList != null && designMemberInfoHolderList.size() > 0)
			{
				owner = ((DesignMemberExplodedViewInfoHolder)designMemberInfoHolderList.at(0)).getOwnerView();
			}
			else
			{
				owner = null;
			}
			this.stepName = stepName;
			this.stepDescription = stepDescription;
		}
		else
		{
			this.stepName = null;
			this.stepDescription = null;
			owner = null;
		}
	}

	/// <summary>
	/// Name, description and owner are shared with the source. Each info holder is a new object
	/// built with its copy constructor, so the two steps hold distinct holder objects.
	/// </summary>
	public ExplodedStepInfoHolder(ExplodedStepInfoHolder inputStep)
		: base()
	{
		explodedMemberInfoHolderList = new Array();
		designMemberList = new Array();
		stepDescription = inputStep.getStepDescription();
		stepName = inputStep.getStepName();
		owner = inputStep.getOwnerView();
		copyMemebrInfoHolderList(inputStep.getDesignMemberExplodedViewInfoHolders());
	}

	/// <summary>
	/// Steps match on ordinal name equality and the same owner. Description and members are
	/// ignored, and a step with a null name never matches anything.
	/// </summary>
	public virtual bool isEqualTo(ExplodedStepInfoHolder inputStep)
	{
		if (inputStep == null)
		{
			return false;
		}
		if (stepName != null && inputStep.getStepName() != null && string.CompareOrdinal(stepName, inputStep.getStepName()) == 0 && object.Equals(owner, inputStep.getOwnerView()))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Uses the holder's own isEqualTo, so a match need not be the same object.
	/// </summary>
	public virtual bool containsMemberInfoHolder(DesignMemberExplodedViewInfoHolder inputMemberInfoHolder)
	{
		if (inputMemberInfoHolder != null && explodedMemberInfoHolderList != null && explodedMemberInfoHolderList.size() > 0)
		{
			for (int i = 0; i < explodedMemberInfoHolderList.size(); i++)
			{
				if (inputMemberInfoHolder.isEqualTo((DesignMemberExplodedViewInfoHolder)explodedMemberInfoHolderList.at(i)))
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Sets the list to null after clearing it. The readers below check for null.
	/// </summary>
	public virtual void removeAllMemberInfoHolders()
	{
		if (explodedMemberInfoHolderList != null)
		{
                explodedMemberInfoHolderList.clear();
			explodedMemberInfoHolderList = null;
		}
	}

	/// <summary>
	/// Takes a copy of each member info holder, and their members, into this step.
	/// </summary>
	private void copyMemebrInfoHolderList(Sequence memberInfoHolders)
	{
		ForwardIterator iterator = memberInfoHolders.start();
		while (!iterator.atEnd())
		{
			DesignMemberExplodedViewInfoHolder infoHolder = new DesignMemberExplodedViewInfoHolder((DesignMemberExplodedViewInfoHolder)iterator.nextElement());
			explodedMemberInfoHolderList.add(infoHolder);
			designMemberList.add(infoHolder.getMember());
		}
	}

	/// <summary>
	/// Removes from both lists. memberInfoHolder must not be null, because its member is read even
	/// when the info-holder list is gone.
	/// </summary>
	public virtual void removeDesignMemberExplodedViewInfoHolder(DesignMemberExplodedViewInfoHolder memberInfoHolder)
	{
		if (explodedMemberInfoHolderList != null)
		{
			explodedMemberInfoHolderList.remove(memberInfoHolder);
		}
		designMemberList.remove(memberInfoHolder.getMember());
	}

	public virtual Sequence getDesignMemberExplodedViewInfoHolders()
	{
		return explodedMemberInfoHolderList;
	}

	public virtual void addDesignMemberExplodedViewInfoHolder(DesignMemberExplodedViewInfoHolder memberInfoHolder)
	{
		if (explodedMemberInfoHolderList == null)
		{
			explodedMemberInfoHolderList = new Array();
		}
            explodedMemberInfoHolderList.add(memberInfoHolder);
	}

	public virtual string getStepName()
	{
		return stepName;
	}

	public virtual void setStepName(string stepName)
	{
		this.stepName = stepName;
	}

	public virtual string getStepDescription()
	{
		return stepDescription;
	}

	public virtual void setStepDescription(string stepDescription)
	{
		this.stepDescription = stepDescription;
	}

	/// <summary>
	/// The index must be from 0 to size-1; any other index, or a missing or empty list, gives null.
	/// </summary>
	public virtual IDesignMemberExplodedViewInfoHolder getDesignMemberExplodedViewInfoHolder(int index)
	{
		if (explodedMemberInfoHolderList == null || explodedMemberInfoHolderList.isEmpty() || index < 0 || index >= explodedMemberInfoHolderList.size())
		{
			return null;
		}
		return (IDesignMemberExplodedViewInfoHolder)explodedMemberInfoHolderList.at(index);
	}

	public virtual IAssemblyExplodedView getOwnerExplodedView()
	{
		return owner;
	}

	/// <summary>
	/// Returns one transform per trail segment, in order: [translation, rotation, other] gives [T1,
	/// R1, null]. The null entry keeps positions aligned with the segments. The whole result is
	/// null when the list is empty, the member is not found or its trail has no segments.
	/// </summary>
	public virtual Sequence getTransformations(IDesignMember member)
	{
		if (explodedMemberInfoHolderList == null || explodedMemberInfoHolderList.size() <= 0)
		{
			return null;
		}
		Sequence transformations = new Array();
		DesignMemberExplodedViewInfoHolder infoHolderFromMember = getInfoHolderFromMember(member);
		if (infoHolderFromMember != null)
		{
			Sequence segments = infoHolderFromMember.getTrailDefinition().getSegments();
			if (segments != null && segments.size() > 0)
			{
				int segmentCount = segments.size();
				for (int i = 0; i < segmentCount; i++)
				{
					ITrailSegment segment = null;
					segment = (ITrailSegment)segments.at(i);
					TransformXYZ transform = null;
					if (segment is TranslationTrailSegment)
					{
						transform = ((TranslationTrailSegment)(object)segment).getTransform();
					}
					else if (segment is RotationTrailSegment)
					{
						transform = ((RotationTrailSegment)(object)segment).getTransform();
					}
					transformations.pushBack(transform);
				}
				return transformations;
			}
			return null;
		}
		return null;
	}

	/// <summary>
	/// Reads the member from the info holder at that index, not from designMemberList, so the two
	/// can differ after setDesignMembers.
	/// </summary>
	public virtual IDesignMember getDesignMember(int index)
	{
		if (explodedMemberInfoHolderList == null || explodedMemberInfoHolderList.size() <= 0 || index < 0 || index >= explodedMemberInfoHolderList.size())
		{
			return null;
		}
		DesignMemberExplodedViewInfoHolder designMemberExplodedViewInfoHolder = (DesignMemberExplodedViewInfoHolder)explodedMemberInfoHolderList.at(index);
		if (designMemberExplodedViewInfoHolder == null)
		{
			return null;
		}
		return designMemberExplodedViewInfoHolder.getMember();
	}

	/// <summary>
	/// Walks from the member's holder to its trail definition and segments, and returns 0 as soon
	/// as any of them is missing.
	/// </summary>
	public virtual int getSegmentCount(IDesignMember member)
	{
		if (explodedMemberInfoHolderList != null && explodedMemberInfoHolderList.size() > 0)
		{
			DesignMemberExplodedViewInfoHolder designMemberExplodedViewInfoHolder = null;
			if ((designMemberExplodedViewInfoHolder = getInfoHolderFromMember(member)) != null)
			{
				ITrailDefinition trailDefinition;
				if ((trailDefinition = designMemberExplodedViewInfoHolder.getTrailDefinition()) != null)
				{
					Sequence segments;
					if ((segments = trailDefinition.getSegments()) != null)
					{
						return segments.size();
					}
				}
			}
		}
		return 0;
	}

	public virtual int getDesignMemebrInfoHolderCount()
	{
		if (explodedMemberInfoHolderList == null || explodedMemberInfoHolderList.size() <= 0)
		{
			return 0;
		}
		return explodedMemberInfoHolderList.size();
	}

	/// <summary>
	/// Replaces the member list outright; the info holders are left unchanged.
	/// </summary>
	public virtual void setDesignMembers(Sequence inputDesignMembers)
	{
		designMemberList = inputDesignMembers;
	}

	public virtual Sequence getDesignMembers()
	{
		return designMemberList;
	}

	/// <summary>
	/// Same field as getOwnerExplodedView, typed as the concrete class.
	/// </summary>
	public virtual AssemblyExplodedView getOwnerView()
	{
		return owner;
	}

	public virtual void setOwnerView(AssemblyExplodedView inputExplodedView)
	{
		owner = inputExplodedView;
	}

	/// <summary>
	/// Linear search by GUID that returns the first match or null. It expects a non-null
	/// info-holder list, which each caller checks first.
	/// </summary>
	private DesignMemberExplodedViewInfoHolder getInfoHolderFromMember(IDesignMember member)
	{
		DesignMemberExplodedViewInfoHolder result = null;
		bool found = false;
		for (int i = 0; i < explodedMemberInfoHolderList.size(); i++)
		{
			result = (DesignMemberExplodedViewInfoHolder)explodedMemberInfoHolderList.at(i);
			if (result.getMember().getGuid().Equals(member.getGuid()))
			{
				found = true;
				break;
			}
		}
		if (!found)
		{
			return null;
		}
		return result;
	}
}
}
