/*
 * Exposes one open assembly design session to automation clients as a COM-visible object. The
 * constructor registers factory sponsors so that `getAutomationWrapper` can turn engine objects
 * into wrappers bound to this session: the assembly helper, its inclusion nodes, exploded views,
 * step holders and matings. An occurrence is identified by its source. The root occurrence wraps
 * the lazily built `AssemblyHelper`, and every other occurrence wraps an `InclusionNode` from that
 * helper's tree. Most methods first check `isSessionValid`, reach the owned design through the
 * session workspace, and return null or report exceptions through `ExceptionMap`. Observation
 * updates that touch the assembly structure refresh the helper tree and drop wrappers whose
 * inclusion is gone.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.Expando;

namespace com.renvonix.automation
{
	[ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public partial class RenvonixAssemblySession : ObnoFenSession, com.ms.com.IUnknown, ValreVo.IADAssemblySession, com.renvonix.utils.IAdapter, com.ms.vjsharp.com.ICOMAccessable
	{
		private static int MIN_TRANSPARENCY;

		/// <summary>
		/// Automation root passed in by the constructor. It is returned by `get_Root` and handed to
		/// the collection and constraint wrappers this session creates.
		/// </summary>
		private RenvonixRoot root;

		/// <summary>
		/// Occurrence tree for the owned assembly, built once by `getAssemblyHelper` and reused
		/// afterwards. `updateOccurrenceWrappers` does nothing while this is still null.
		/// </summary>
		private com.renvonix.design.server.AssemblyHelper helper = null;

		/// <summary>
		/// Meaningful only on the root session: `get_ActiveOccurrence` and `set_ActiveOccurrence`
		/// forward to the root before reading or writing it.
		/// </summary>
		private RenvonixOccurrence activeOccurrence = null;

		/// <summary>
		/// Cached wrapper created on the first `getNETCallableWrapper` call. `NonSerialized` keeps
		/// it out of any serialized state.
		/// </summary>
		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private object _ncw_obj;

		/// <summary>Constructs a new ADAssemblySession handle that may be used by
		/// automation clients to access the properties and methods of a specific 
		/// session open in Renvonix Design PRO
		/// 
		/// @param session an open engineering session 
		/// @param root the RenvonixRoot object the session is associated with  </summary>
		public RenvonixAssemblySession(RenvonixRoot root, com.renvonix.engineering.IEngineeringSession session) : base(root, session, true)
		{
			this.root = root;

			// Each sponsor maps one engine class to the wrapper type built for it.
			// `getAutomationWrapper` on an `AssemblyHelper` gives the root occurrence, and on an
			// `InclusionNode` gives a sub-occurrence. Exploded views, step info holders and design
			// matings get their own wrapper types. When no selector is returned, nothing is
			// registered.
			com.renvonix.utils.AdapterSelector selector = getAdapterSelector();
			if (selector != null)
			{
				RenvonixAssemblySession assemblySession = this;
                selector.registerSponsor(new RootOccurrenceSponsor(java.lang.Class.FromType(typeof(com.renvonix.design.server.AssemblyHelper)), assemblySession));
                selector.registerSponsor(new OccurrenceSponsor(java.lang.Class.FromType(typeof(com.renvonix.design.server.AssemblyHelper.InclusionNode)), assemblySession));
                selector.registerSponsor(new ExplodedViewSponsor(java.lang.Class.FromType(typeof(com.renvonix.design.IAssemblyExplodedView)), assemblySession, root));
                selector.registerSponsor(new ExplodedViewStepSponsor(java.lang.Class.FromType(typeof(com.renvonix.design.IExplodedStepInfoHolder)), assemblySession));
                // Unlike the other sponsors, this one takes root before the session, matching its
                // constructor.
                selector.registerSponsor(new AssemblyConstraintSponsor(java.lang.Class.FromType(typeof(com.renvonix.design.IDesignMating)), root, assemblySession));
			}
		}

		/// <summary>
		/// Resolves the root session first. If that root is not an assembly session, the field of
		/// this instance is returned as it stands, possibly null. On the root itself the first read
		/// defaults the field to the root occurrence. A null result from `get_RootOccurrence`, as
		/// with an invalid session, leaves the field null, so the default is tried again on the
		/// next call.
		/// </summary>
		public virtual ValreVo.IADOccurrence get_ActiveOccurrence()
		{
			try
			{
				RenvonixSession session = getRootSession();
				if (session is RenvonixAssemblySession)
				{
					if (this != session) // only root RenvonixSession remembers active occurrence
					{
						return ((RenvonixAssemblySession)session).get_ActiveOccurrence();
					}

					if (activeOccurrence == null)
					{
						activeOccurrence = (RenvonixOccurrence)get_RootOccurrence();
					}
				}
			}
			catch (Exception e)
			{
				// The .NET exception is wrapped as a Java Throwable and handed to the
				// `ExceptionMap` singleton. This pattern recurs in most methods here. If
				// `handleException` returns, control continues to the return of the stored field.
				java.lang.Throwable t;
				t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}
			return activeOccurrence;
		}

		/// <summary>
		/// Wrapping the helper goes through `RootOccurrenceSponsor`. `isRootOccurrence` compares
		/// wrappers with `==` against this result, so its answer depends on `getAutomationWrapper`
		/// handing back the same wrapper object for the same helper.
		/// </summary>
		public virtual ValreVo.IADOccurrence get_RootOccurrence()
		{
			if (isSessionValid())
			{
				return (ValreVo.IADOccurrence)getAutomationWrapper(getAssemblyHelper());
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// The session name is the workspace name, or null when the session is no longer valid.
		/// </summary>
		public override string get_Name()
		{
			if (isSessionValid())
			{
				return ((com.renvonix.design.IDesignSession)session).getWorkspace().getName();
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Steps run in order: validity checks, then the root-session type check, then a
		/// sheet-metal licence check, then either forwarding to the root or storing. When the call
		/// is forwarded, the root session repeats every check before it stores the value. A null
		/// argument makes the `isObjectValid` call throw; the catch reports this and nothing is
		/// stored.
		/// </summary>
		public virtual void set_ActiveOccurrence(ValreVo.IADOccurrence activeOccurrence)
		{
			try
			{
				// validate the required session first
				if (!((RenvonixOccurrence)activeOccurrence).isObjectValid() || !isSessionValid())
				{
					return;
				}

				RenvonixSession session = getRootSession();
				if (!(session is RenvonixAssemblySession))
				{
					return;
				}

				// The licence check depends on the design owned by the occurrence's own session,
				// not by this one. When that design is a sheet-metal part,
				// `checkSMLicenseAndThrowEx` runs. Any exception from it lands in the catch and
				// skips the assignment.
				if (((ObnoFenSession)activeOccurrence.DesignSession).getEngineeringSession() is com.renvonix.design.IDesignSession)
				{
					com.renvonix.design.IDesignSession  designSession = (com.renvonix.design.IDesignSession)((ObnoFenSession)activeOccurrence.DesignSession).getEngineeringSession();

					if (designSession.getWorkspace().getOwnedDesign() is com.renvonix.design.IDesignPart)
					{
						if (((com.renvonix.design.IDesignPart)designSession.getWorkspace().getOwnedDesign()).isSheetMetalPart())
						{
							RenvonixAPIHelper.checkSMLicenseAndThrowEx();
						}
					}
				}

				if (this != session) // only root RenvonixSession remembers active occurrence
				{
					((RenvonixAssemblySession)session).set_ActiveOccurrence(activeOccurrence);
					return;
				}

				// Only reached on the root session, after all checks have passed.
				this.activeOccurrence = (RenvonixOccurrence)activeOccurrence;
			}
			catch (Exception e)
			{
				java.lang.Throwable t;
				t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}
		}

		/// <summary>
		/// Decodes a compressed key into an `ItemKey`. Only occurrence keys resolve to an object;
		/// any other type gives null. `objectType` is a by-value parameter, so the type read from
		/// the key replaces it only locally, and the caller's value plays no part in the decision.
		/// Decoding or lookup failures are reported and also give null.
		/// </summary>
		public override object BindKeyToItem(ref Array pKey, ValreVo.ADObjectType objectType)
		{
			try
			{
				if (isSessionValid())
				{
					//need to cast from System.Array to sbyte[] because ClientAPI, not RPC layer, is calling
					sbyte[] sbytea = (sbyte[])pKey;

					// The key text of an occurrence is a `|`-separated list of inclusion GUIDs,
					// root first, as produced from `getOccurrenceGuidPath`. For example, "gA|gB"
					// becomes two `Guid` objects in that order.
					ItemKey key = ItemKey.fromCompressedByteArray(sbytea);

					objectType = (ValreVo.ADObjectType)key.getType();

					// should always be an occurrence for this class
					if (ValreVo.ADObjectType.ADOccurrence.Equals(objectType))
					{
						com.fenvovio.jgl.Sequence subKeys = new com.fenvovio.jgl.Array();
						String keyValue = key.getKey();
						// `StringTokenizer` returns no empty tokens, so repeated or trailing
						// separators add no entries to the path.
						java.util.StringTokenizer st = new java.util.StringTokenizer(keyValue, "|"); // BindKeyToItem version of parsing the key

						while (st.hasMoreTokens())
						{
							subKeys.add(new com.renvonix.utils.Guid(st.nextToken()));
						}

						// The path is resolved by walking down from the owned assembly; see
						// `getOccurrenceFromGuidPath`.
						return getOccurrenceFromGuidPath(subKeys);
					}
				}
			}
			catch (Exception e)
			{
				java.lang.Throwable t;
				t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
				return null;
			}
			return null;
		}

		/// <summary>
		/// Only matings that are `IDesignMating` with an `IDesignMateOperation` are kept. Matings
		/// of any other kind never appear in the returned collection. The cast to `DesignAssembly`
		/// assumes the owned design is that concrete class.
		/// </summary>
		public virtual ValreVo.IADAssemblyConstraints get_AssemblyConstraints()
		{
			if (isSessionValid())
			{
				com.renvonix.design.IDesign ownedDesign = ((com.renvonix.design.IDesignSession)session).getWorkspace().getOwnedDesign();

				com.fenvovio.jgl.Sequence matings = ((com.renvonix.design.server.DesignAssembly)ownedDesign).getMatings();

				com.fenvovio.jgl.Sequence userMatings = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.ForwardIterator it = matings.start();
				while (!it.atEnd()) {
					com.renvonix.design.IMating iMating = (com.renvonix.design.IMating)it.nextElement();
					if (iMating is com.renvonix.design.IDesignMating) {
						com.renvonix.design.IDesignOperation operation = ((com.renvonix.design.IDesignMating)iMating).getOperation();
						if (operation is com.renvonix.design.IDesignMateOperation) {
							userMatings.add(iMating);
						}
					}
				}

				// The filtered sequence is handed over as is; the constraints wrapper builds its
				// items from it.
				return new RenvonixAssemblyConstraints(root, this, userMatings);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Returns null both for an invalid session and for an assembly without exploded views, so
		/// callers never receive an empty collection.
		/// </summary>
		public virtual ValreVo.IADExplodedViews get_ExplodedViews()
		{
			if (isSessionValid())
			{
				com.renvonix.design.IDesign ownedDesign = ((com.renvonix.design.IDesignSession)session).getWorkspace().getOwnedDesign();
				com.renvonix.design.IDesignAssembly assembly = (com.renvonix.design.IDesignAssembly)ownedDesign;
				// The cast above yields null for a null design, so this check also covers the
				// `assembly` variable used below.
				if (ownedDesign != null)
				{
					com.fenvovio.jgl.Sequence EVs = null;
					EVs = assembly.getAssemblyExplodedViews();
					if (EVs != null && EVs.size() > 0)
					{
						return new RenvonixExplodedViews(root, this, EVs);
					}
				}
			}
			return null;
		}
		public override ValreVo.IADRoot get_Root()
		{
			ValreVo.IADRoot adRoot = root;

			return adRoot;
		}

		/// <summary>
		/// Always reports the assembly subtype for this session class.
		/// </summary>
		public override ValreVo.ADObjectSubType get_SessionType()
		{
			ValreVo.ADObjectSubType subType = ValreVo.ADObjectSubType.ADDsAssembly;

			return subType;
		}

		/// <summary>
		/// The automation source of a session is its engine session.
		/// </summary>
		public override object getSource()
		{
			object source = getEngineeringSession();

			return source;
		}

		/// <summary>
		/// Sessions have no text representation here; the result is always null.
		/// </summary>
		public override String getText()
		{
			String text = null;

			return text;
		}

		/// <summary>
		/// Three cases, decided by which groups resolve to members. If both groups are empty, all
		/// members of the assembly are checked against one another. If one group is empty, the
		/// non-empty one is checked within itself. If both have members, one group is checked
		/// against the other. For example, a single occurrence with three top-level members plus a
		/// missing second argument gives P with three members and `findInterferences(P)`. Returns
		/// null for an invalid session, for an empty P, or after a reported exception.
		/// </summary>
		public virtual ValreVo.IADInterferences CheckInterference(ref object occurrenceGroup1, ref object occurrenceGroup2)
		{
			RenvonixAssemblySession iSession = this;

			RenvonixAssemblySession owner = this;
			try
			{
				if (isSessionValid())
				{
					com.renvonix.design.IDesign ownedDesign = ((com.renvonix.design.IDesignSession)session).getWorkspace().getOwnedDesign();
					com.renvonix.design.IDesignAssembly tmpDD = (com.renvonix.design.IDesignAssembly)ownedDesign;

					com.fenvovio.jgl.Sequence V1 = new com.fenvovio.jgl.Array();
					com.fenvovio.jgl.Sequence V2 = new com.fenvovio.jgl.Array();

					// Each argument may be null, Missing, one occurrence, an `ObjectCollector` or
					// an array. `getMembersFromVariant` turns any other kind into a custom
					// exception, which is reported below.
					V1 = iSession.getMembersFromVariant(occurrenceGroup1);
					V2 = iSession.getMembersFromVariant(occurrenceGroup2);

					if (V1.isEmpty() || V2.isEmpty())
					{
						com.fenvovio.jgl.Sequence P = new com.fenvovio.jgl.Array();
						if (V1.isEmpty() && V2.isEmpty())
						{
							P = tmpDD.getAllMembers();
						}
						else
						{
							P = (V1.size() > 0 ? V1 : V2);
						}

						// Both groups empty in an assembly with no members leaves P empty, so no
						// interference query runs.
						if (P != null && P.size() > 0)
						{
							com.fenvovio.jgl.Sequence membersIntfs = tmpDD.findInterferences(P);
							return new RenvonixInterferences(root, owner, membersIntfs);
						}
					}
					else if (V1.size() > 0 && V2.size() > 0)
					{
						com.fenvovio.jgl.Sequence membersIntfs = tmpDD.findInterferences(V1, V2);
						return new RenvonixInterferences(root, owner, membersIntfs);
					}
				}
			}
			catch (Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}

			return null;
		}

		/// <summary>
		/// Works in two passes. The first pass filters the input pairs; the second applies them.
		/// Without optimized mode, `checkForErrors` validates the input first, and each
		/// `ApplyTransform` runs between start and stop of recording and observing. Optimized mode
		/// skips validation and that bracket and calls `applyTransformInternal` instead. In that
		/// call only the last pair gets `isMoveFollowed` true. For example, three usable pairs get
		/// false, false, true.
		/// </summary>
		public virtual void ApplyTransformations(ValreVo.IObjectCollector occurrences, ValreVo.IObjectCollector transformations, bool runInOptimizedMode)
		{
			RenvonixAssemblySession iSession = this;
			try
			{
				if (!runInOptimizedMode)
				{
					iSession.checkForErrors(occurrences, transformations);
				}

				int cnt = 0;
				// The loop bound comes from occurrences alone. Only `checkForErrors`, in the
				// non-optimized path, requires both collectors to have the same count.
				cnt = occurrences.Count;

				if (cnt > 0)
				{
					object index = null;
					RenvonixOccurrence occK = null;
					ValreVo.IADTransformation tranK = null;

					ValreVo.IObjectCollector filteredOccurrences = null;
					ValreVo.IObjectCollector filteredTransformations = null;

					filteredOccurrences = root.NewObjectCollector();
					filteredTransformations = root.NewObjectCollector();

					for (int i = 0; i < cnt; i++)
					{
						occK = null;
						tranK = null;

						// `Item` takes an object, so the loop counter is boxed into `index` each
						// time.
						index = i;

						// A pair is dropped when either entry is null, has the wrong type, or the
						// occurrence is suppressed. Both filtered collectors are always appended
						// together, so position i in one still matches position i in the other.
						if (occurrences.Item(index) != null && transformations.Item(index) != null)
						{
							if (occurrences.Item(index) is ValreVo.IADOccurrence)
							{
								if (transformations.Item(index) is ValreVo.IADTransformation)
								{
									occK = (RenvonixOccurrence)occurrences.Item(index);
									if (!occK.get_IsSuppressed())
									{
										tranK = (ValreVo.IADTransformation)transformations.Item(index);
										filteredOccurrences.Add(occK);
										filteredTransformations.Add(tranK);
									}
								}
							}
						}
					}

					// From here on, counting and indexing use only the filtered collectors, so a
					// pair dropped above never reaches the engine.
					int cnt2 = 0;
					cnt2 = filteredOccurrences.Count;

					if (!runInOptimizedMode)
					{
						// Non-optimized mode brackets all per-occurrence transforms with one
						// recording and observing session on the engine session.
						session.startRecordingAndObserving();

						for (int i = 0; i < cnt2; i++)
						{
							occK = null;
							tranK = null;

							index = i;

							if (filteredOccurrences.Item(index) != null && filteredTransformations.Item(index) != null)
							{
								if (filteredOccurrences.Item(index) is ValreVo.IADOccurrence)
								{
									if (filteredTransformations.Item(index) is ValreVo.IADTransformation)
									{
										occK = (RenvonixOccurrence)filteredOccurrences.Item(index);
										tranK = (ValreVo.IADTransformation)filteredTransformations.Item(index);

										occK.ApplyTransform(tranK);
									}
								}
							}
						}

						session.stopRecordingAndObserving();
					}
					else //Optimized Loop with the applyTransformInternal
					{
						// The flag stays false until the final iteration. With a single usable
						// pair, that pair is the last one and gets true.
						bool isMoveFollowed = false;

						for (int i = 0; i < cnt2; i++)
						{
							if (i == cnt2 - 1) //last transformation
							{
								isMoveFollowed = true;
							}

							occK = null;
							tranK = null;

							index = i;

							if (filteredOccurrences.Item(index) != null && filteredTransformations.Item(index) != null)
							{
								if (filteredOccurrences.Item(index) is ValreVo.IADOccurrence)
								{
									if (filteredTransformations.Item(index) is ValreVo.IADTransformation)
									{
										occK = (RenvonixOccurrence)filteredOccurrences.Item(index);
										tranK = (ValreVo.IADTransformation)filteredTransformations.Item(index);

										occK.applyTransformInternal(tranK, isMoveFollowed);
									}
								}
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}
		}

		/// <summary>
		/// Returns silently when the session is invalid. Otherwise suppression goes through the
		/// shared helper with `suppress` set to true, and failures are reported through
		/// `ExceptionMap`.
		/// </summary>
		public virtual void SuppressConstraints(ValreVo.IObjectCollector pConstraints)
		{
			RenvonixAssemblySession session = this;
			if (!isSessionValid())
			{
				return;
			}
			try
			{
				session.suppressOrUnsuppressConstraints(pConstraints, true);
			}
			catch (Exception e)
			{
				java.lang.Throwable t;
				t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}
		}

		/// <summary>
		/// Mirrors `SuppressConstraints` but passes false, so only constraints that are currently
		/// suppressed are sent to the engine.
		/// </summary>
		public virtual void UnsuppressConstraints(ValreVo.IObjectCollector pConstraints)
		{
			RenvonixAssemblySession session = this;
			if (!isSessionValid())
			{
				return;
			}
			try
			{
				session.suppressOrUnsuppressConstraints(pConstraints, false);
			}
			catch (Exception e)
			{
				java.lang.Throwable t;
				t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}
		}

		/// <summary>
		/// Stops at the first mating that links to another design. Gives false for an invalid
		/// session or when no mating does.
		/// </summary>
		public virtual bool HasInterDesignRelations()
		{
			if (isSessionValid())
			{
				com.renvonix.design.IDesign ownedDesign = ((com.renvonix.design.IDesignSession)session).getWorkspace().getOwnedDesign();

				com.fenvovio.jgl.Sequence matings = ((com.renvonix.design.server.DesignAssembly)ownedDesign).getMatings();

				com.fenvovio.jgl.ForwardIterator it = matings.start();
				while (!it.atEnd())
				{
					com.renvonix.design.IMating mating = (com.renvonix.design.IMating)it.nextElement();
					if (mating.isInterDesignMating())
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// The base update runs first. The summary notes are then scanned for changes to
		/// inclusions, configurations or pattern matings. However many notes match, the occurrence
		/// wrappers are refreshed once, after the scan. Arguments that are not an
		/// `ObservationSummary` get only the base handling.
		/// </summary>
		public override void updateAutomationWrappers(com.renvonix.net.IRemoteObservable observable, object argument)
		{
			RenvonixAssemblySession session = this;
			base.updateAutomationWrappers(observable, argument);

			if (argument is com.renvonix.utils.ObservationSummary)
			{
				bool affectedAssembly = false;
				com.renvonix.utils.ObservationSummary summary = (com.renvonix.utils.ObservationSummary)argument;

				{
					com.fenvovio.jgl.ForwardIterator it = summary.getAllNotes().start();
					while (!it.atEnd())
					{
						com.renvonix.utils.ObservationNote note = (com.renvonix.utils.ObservationNote)it.nextElement();
						object objObserved = note.getObject();

						if (objObserved is com.renvonix.design.IDesignInclusion || objObserved is com.renvonix.design.IDesignConfiguration || objObserved is com.renvonix.design.IPatternMating)
						{
							affectedAssembly = true;
						}
					}
				}

				if (affectedAssembly)
				{
					session.updateOccurrenceWrappers();
				}
			}
		}

		// Internal Helper Methods
		private void checkForErrors(ValreVo.IObjectCollector occurrences, ValreVo.IObjectCollector transformations)
		{
			if (occurrences == null || transformations == null)
			{
				throw ExceptionMap.getSingleton().getCustomException(-2147220916);
			}
			if (occurrences.Count == transformations.Count)
			{
				int cnt = 0;
				cnt = occurrences.Count;
				if (cnt > 0)
				{
					object index = null;
					for (int i = 0; i < cnt; i++)
					{
						RenvonixOccurrence occAutomation = null;
						index = i;

						if (occurrences.Item(index) != null)
						{
							if (occurrences.Item(index) is ValreVo.IADOccurrence)
							{
								occAutomation = (RenvonixOccurrence)occurrences.Item(index);

								if (occAutomation.getMember() is com.renvonix.design.IDesignMember)
								{
									com.renvonix.design.IDesignMember member = null;
									member = (com.renvonix.design.IDesignMember)occAutomation.getMember();
									if (member != null)
									{
										// Anchored occurrences and members whose reference set is
										// constrained are refused.
										if (occAutomation.get_IsAnchored() || member.getReferenceSet().isConstrained())
										{
											throw ExceptionMap.getSingleton().getCustomException(-2147220699);
										}
									}
								}
								else
								{
									throw ExceptionMap.getSingleton().getCustomException(-2147220723);
								}
							}
						}
					}
				}
			}
			else
			{
				throw ExceptionMap.getSingleton().getCustomException(-2147220700);
			}
		}

		/// <summary>
		/// Flattens an automation argument into top-level design members. Null, Missing or an empty
		/// value gives an empty sequence. A single occurrence gives its top-level members. An
		/// `ObjectCollector` joins the members of its occurrence items and skips other items. An
		/// array is recursed element by element, so nested arrays flatten too. For example, `{occA,
		/// collector{occB, "x"}}` gives the members of occA followed by those of occB.
		/// </summary>
		private com.fenvovio.jgl.Sequence getMembersFromVariant(object vVar) {
			RenvonixAssemblySession iSession = this;
			RenvonixAssemblySession session = this;
			com.fenvovio.jgl.Sequence members = new com.fenvovio.jgl.Array();

			try {
				if (vVar == null || vVar is Missing) {
					return members;
				}

				// Get the type of the VARIANT.
				Type vType = vVar.GetType();
				if (System.Type.GetTypeCode(vType).Equals(System.TypeCode.Empty)) {
					// VT_EMPTY
					return members;
				} 
				else 
				{
					// Strings and numbers have a type code other than `Object`, so they fall to
					// the array branch. There the `object[]` cast fails and the catch turns that
					// into the custom exception.
					if (System.Type.GetTypeCode(vType).Equals(System.TypeCode.Object) && !(vVar is Array)) {
						if (vVar is RenvonixOccurrence) {
							RenvonixOccurrence occ = (RenvonixOccurrence)vVar;
							members = session.getTopLevelMembersForOccurrence(occ);
						} else if (vVar is ObjectCollector) {
							ObjectCollector coll = (ObjectCollector)vVar;
							for (int i = 0; i < coll.get_Count(); i++) {
								int index = i;
								com.fenvovio.jgl.Sequence tmp = new com.fenvovio.jgl.Array();
								if (coll.Item(index) is RenvonixOccurrence) {
									RenvonixOccurrence occ = (RenvonixOccurrence)coll.Item(index);
									tmp = session.getTopLevelMembersForOccurrence(occ);
								}
								for (int j = 0; j < tmp.size(); j ++) {
									object member = tmp.at(j);
									members.add(member);
								}
							}
						} else {
							// Any other single object, such as a constraint wrapper, is rejected.
							throw ExceptionMap.getSingleton().getCustomException(-2147220987);
						}
					}
					else {
						// Arrays of reference types pass this cast through array covariance. Each
						// element is then checked by the recursive call, so a string element still
						// fails there. Arrays of value types fail the cast itself.
						object[] vArray = (object[])vVar;

						for (int i = 0; i < vArray.Length; i++) {
							com.fenvovio.jgl.Sequence members2 = new com.fenvovio.jgl.Array();
							members2 = iSession.getMembersFromVariant(vArray[i]);
							for (int j = 0; j < members2.size(); j++) {
								object member = members2.at(j);
								members.add(member);
							}
						}

					}
				}
				return members;
			} catch (Exception e) {
				java.lang.Throwable t;
				t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				// Whatever failed, the caller sees this one custom exception; the original
				// exception is not attached to it.
				throw ExceptionMap.getSingleton().getCustomException(-2147220987);
			}

		}

		/// <summary>
		/// Only matings whose state would actually change are collected. For example, suppressing
		/// three constraints of which one is already suppressed sends two matings. Invalid
		/// constraint objects are skipped and a null collector does nothing. When nothing is left,
		/// no engine call is made.
		/// </summary>
		private void suppressOrUnsuppressConstraints(ValreVo.IObjectCollector constraints, bool suppress)
		{
			if (constraints != null)
			{
				com.fenvovio.jgl.Sequence matingsToSuppress = new com.fenvovio.jgl.Array();
				ValreVo.DIEnum en = constraints.Enum;

				while (en.HasMoreElements())
				{
					ValreVo.IADAssemblyConstraint matInternal = (ValreVo.IADAssemblyConstraint)en.NextElement();
					if (isObjectValid(matInternal))
					{
						// The cast to `RenvonixAssemblyConstraint` assumes every valid item in the
						// collector is a wrapper created by this layer.
						com.renvonix.design.IDesignMating dmating = (com.renvonix.design.IDesignMating)((RenvonixAssemblyConstraint)matInternal).getSource();
						if ((suppress && !dmating.isSuppressed()) || (!suppress && dmating.isSuppressed()))
						{
							matingsToSuppress.add(dmating);
						}
					}
				}

				if (!matingsToSuppress.isEmpty())
				{
					com.renvonix.design.IDesignSessionReplicated sessionRepl;
					// The `IDesignSession` cast converts implicitly to the replicated-session
					// interface, and `suppressObjects` applies all collected matings in one call.
					sessionRepl = (com.renvonix.design.IDesignSession)getEngineeringSession();
					sessionRepl.suppressObjects(matingsToSuppress, suppress);
				}
			}
		}

		/// <summary>
		/// Does nothing before the helper tree exists. The helper's root configuration is first set
		/// to the active one, then the tree is rebuilt. Each inclusion node that already has a
		/// wrapper is then looked up in the new tree by its inclusion and parent. The refresh has
		/// to come first; otherwise the lookup would still find the old nodes.
		/// </summary>
		private void updateOccurrenceWrappers()
		{
			if (helper != null)
			{
				helper.setRootConfigurationID(((com.renvonix.design.IDesignSession)session).getWorkspace().getOwnedDesign().getActiveConfiguration().getId());
				helper.refreshStructure();
				com.fenvovio.jgl.ForwardIterator it = getAdapterSelector().getSourcesForClass(java.lang.Class.FromType(typeof(com.renvonix.design.server.AssemblyHelper.InclusionNode))).start();

				while (it.hasMoreElements())
				{
					com.renvonix.design.server.AssemblyHelper.InclusionNode node = (com.renvonix.design.server.AssemblyHelper.InclusionNode)it.nextElement();
					com.renvonix.design.server.AssemblyHelper.InclusionNode refreshNode = helper.getInclusionNode(node.getInclusion(), node.getParentNode());
					// A node the refreshed tree no longer contains loses its adapter, so the
					// adapter selector no longer maps that node to its occurrence wrapper.
					if (refreshNode == null)
					{
						//INCLUSION NO LONGER EXISTS FOR THIS OCCURRENCE - we need to kill the wrapper
						getAdapterSelector().removeAdapter(getAdapterSelector().findAdapter(node));
					}
				}
			}
		}

		// Internal methods for helper APIs to access
		public virtual com.renvonix.design.IAssemblyExplodedView getCurrentExplodedView()
		{
			// Null when the session is invalid; otherwise whatever view the engine session marks
			// as current.
			if (isSessionValid())
			{
				return ((com.renvonix.design.IDesignSession)session).getCurrentAssemblyExplodedView();
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Views are matched by their ids compared as ordinal strings, not by reference. The result
		/// is false for a null argument, an invalid session, no current view, or a view without a
		/// source.
		/// </summary>
		public virtual bool isCurrentExplodedView(RenvonixExplodedView explodedView)
		{
			if (isSessionValid() && explodedView != null)
			{
				com.renvonix.design.IAssemblyExplodedView curEV = null;
				curEV = getCurrentExplodedView();
				if (curEV != null)
				{
					com.renvonix.design.IAssemblyExplodedView myEV = null;
					myEV = (com.renvonix.design.IAssemblyExplodedView)explodedView.getSource();
					if (myEV != null)
					{
						return (String.CompareOrdinal(myEV.getId().ToString(), curEV.getId().ToString()) == 0) ? true : false;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// The null argument check comes before the session check, so a null view gives null even
		/// on a valid session.
		/// </summary>
		public virtual String getExplodedViewName(RenvonixExplodedView explodedView)
		{
			if (explodedView == null)
			{
				return null;
			}
			else if (isSessionValid())
			{
				com.renvonix.design.IAssemblyExplodedView myEV = null;
				myEV = (com.renvonix.design.IAssemblyExplodedView)explodedView.getSource();
				if (myEV != null)
				{
					return myEV.getName();
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the view id in its string form, the same form `isCurrentExplodedView` compares.
		/// </summary>
		public virtual String getExplodedViewID(RenvonixExplodedView explodedView)
		{
			if (explodedView == null)
			{
				return null;
			}
			else if (isSessionValid())
			{
				com.renvonix.design.IAssemblyExplodedView myEV = null;
				myEV = (com.renvonix.design.IAssemblyExplodedView)explodedView.getSource();
				if (myEV != null)
				{
					return myEV.getId().ToString();
				}
			}
			return null;
		}

		/// <summary>
		/// The occurrence is first mapped to its top-level design member. `getDesignMember` returns
		/// null for assembly occurrences, so only part occurrences yield a transform.
		/// </summary>
		public virtual ValreVo.IADTransformation getExplodedMemberTransform(RenvonixExplodedView explodedView, RenvonixOccurrence pOccurrence)
		{
			if (explodedView == null || pOccurrence == null)
			{
				return null;
			}

			if (isSessionValid())
			{
				com.renvonix.design.IAssemblyExplodedView myEV = null;
				myEV = (com.renvonix.design.IAssemblyExplodedView)explodedView.getSource();
				if (myEV != null)
				{
					com.renvonix.design.IDesignMember member = null;
					member = getDesignMember(pOccurrence);
					if (member != null)
					{
						com.renvonix.geometry.TransformXYZ trans = myEV.getTransform(member);
						return new RenvonixTransformation(trans);
					}
				}
			}
			return null;
		}

		/// <summary>
		/// A transform is returned only when the member's info holder belongs to the given step,
		/// matched by an ordinal compare of step names. For example, a holder owned by "Step 1"
		/// asked for "Step 2" gives null.
		/// </summary>
		public virtual ValreVo.IADTransformation getInitialPositionTransform(RenvonixExplodedViewStep explodedViewStep, ValreVo.IADOccurrence pOccurrence)
		{
			if (explodedViewStep == null || pOccurrence == null)
			{
				return null;
			}
			else if (isSessionValid())
			{
				com.renvonix.design.IAssemblyExplodedView myEV = null;
				// The view is reached through the step's own exploded view, not passed in, so the
				// step decides which view is read.
				myEV = (com.renvonix.design.IAssemblyExplodedView)((RenvonixExplodedView)explodedViewStep.get_ExplodedView()).getSource();
				if (myEV != null)
				{
					com.renvonix.design.IDesignMember member = null;
					member = getDesignMember((RenvonixOccurrence)pOccurrence);
					if (member != null)
					{
						//use the member's infoholder to get the original position state
						com.renvonix.design.IDesignMemberExplodedViewInfoHolder evInfoHolder = myEV.getMemberInfoHolder(member);

						if (evInfoHolder != null && String.CompareOrdinal(evInfoHolder.getOwnerStepLocal().getStepName(), explodedViewStep.get_Name()) == 0)
						{
							com.renvonix.geometry.TransformXYZ trans = evInfoHolder.getInitialPositionTransform();
							return new RenvonixTransformation(trans);
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Steps are built from a copy of the step holders returned by the view, not from the live
		/// list.
		/// </summary>
		public virtual ValreVo.IADExplodedViewSteps getExplodedViewSteps(RenvonixExplodedView explodedView)
		{
			if (explodedView == null)
			{
				return null;
			}

			if (isSessionValid())
			{
				com.renvonix.design.IAssemblyExplodedView myEV = null;
				myEV = (com.renvonix.design.IAssemblyExplodedView)explodedView.getSource();
				if (myEV != null)
				{
					com.fenvovio.jgl.Sequence stepInfoHolders = null;
					stepInfoHolders = myEV.getAllStepInfoHoldersCopy();
					return new RenvonixExplodedViewSteps(this, stepInfoHolders);
				}
			}
			return null;
		}

		/// <summary>
		/// Name lookup goes through the step's source holder; null when the step, the session or
		/// the holder is missing.
		/// </summary>
		public virtual String getExplodedStepName(RenvonixExplodedViewStep explodedStep)
		{
			if (explodedStep == null)
			{
				return null;
			}
			else if (isSessionValid())
			{
				com.renvonix.design.IExplodedStepInfoHolder myStepInfoHolder = null;
				myStepInfoHolder = (com.renvonix.design.IExplodedStepInfoHolder)explodedStep.getSource();
				if (myStepInfoHolder != null)
				{
					return myStepInfoHolder.getStepName();
				}
			}
			return null;
		}

		/// <summary>
		/// Same lookup chain as the step name, returning the description instead.
		/// </summary>
		public virtual String getExplodedStepDescription(RenvonixExplodedViewStep explodedStep)
		{
			if (explodedStep == null)
			{
				return null;
			}
			else if (isSessionValid())
			{
				com.renvonix.design.IExplodedStepInfoHolder myStepInfoHolder = null;
				myStepInfoHolder = (com.renvonix.design.IExplodedStepInfoHolder)explodedStep.getSource();
				if (myStepInfoHolder != null)
				{
					return myStepInfoHolder.getStepDescription();
				}
			}
			return null;
		}

		/// <summary>
		/// Builds a new view wrapper directly rather than through `getAutomationWrapper`, so each
		/// call returns a separate wrapper object.
		/// </summary>
		public virtual ValreVo.IADExplodedView getExplodedViewForStep(RenvonixExplodedViewStep explodedStep)
		{
			if (explodedStep == null)
			{
				return null;
			}

			if (isSessionValid())
			{
				com.renvonix.design.IExplodedStepInfoHolder myStepInfoHolder = null;
				myStepInfoHolder = (com.renvonix.design.IExplodedStepInfoHolder)explodedStep.getSource();
				if (myStepInfoHolder != null)
				{
					com.renvonix.design.IAssemblyExplodedView myEV = null;
					myEV = myStepInfoHolder.getOwnerExplodedView();
					return new RenvonixExplodedView(this, root, myEV);
				}
			}
			return null;
		}

		/// <summary>
		/// Members are mapped back to occurrences. Null members are skipped, and so are members
		/// that `getOccurrenceForMember` cannot place in this session. The result is parented to
		/// the root occurrence.
		/// </summary>
		public virtual ValreVo.IADOccurrences getOccurrencesForStep(RenvonixExplodedViewStep explodedStep)
		{
			if (explodedStep == null)
			{
				return null;
			}

			if (isSessionValid())
			{
				com.renvonix.design.IExplodedStepInfoHolder myStepInfoHolder = null;
				myStepInfoHolder = (com.renvonix.design.IExplodedStepInfoHolder)explodedStep.getSource();
				if (myStepInfoHolder != null)
				{
					com.fenvovio.jgl.Sequence returnOccList = new com.fenvovio.jgl.Array();

					com.fenvovio.jgl.Sequence members = null;
					members = myStepInfoHolder.getDesignMembers();

					int count = 0;
					count = members.size();
					for (int i = 0; i < count; i++)
					{
						com.renvonix.design.IMember member = null;
						member = (com.renvonix.design.IMember)members.at(i);
						if (member == null)
						{
							continue;
						}

						ValreVo.IADOccurrence occ = null;
						occ = getOccurrenceForMember(member);
						if (occ == null)
						{
							continue;
						}

						returnOccList.add(occ);
					}

					return new RenvonixOccurrences(root, this, returnOccList, (RenvonixOccurrence)get_RootOccurrence());
				}
			}
			return null;
		}

		/// <summary>
		/// Gives null rather than an empty collector when the step holds no transforms for this
		/// occurrence's member.
		/// </summary>
		public virtual ValreVo.IObjectCollector getTransformationsInStep(RenvonixExplodedViewStep explodedStep, ValreVo.IADOccurrence occurrence)
		{
			if (explodedStep == null || occurrence == null)
			{
				return null;
			}

			if (isSessionValid())
			{
				com.renvonix.design.IExplodedStepInfoHolder myStepInfoHolder = null;
				myStepInfoHolder = (com.renvonix.design.IExplodedStepInfoHolder)explodedStep.getSource();
				if (myStepInfoHolder != null)
				{
					com.fenvovio.jgl.Sequence transforms = myStepInfoHolder.getTransformations(getDesignMember((RenvonixOccurrence)occurrence));
					if (transforms != null && transforms.size() > 0)
					{
						ValreVo.IObjectCollector collection = null;
						collection = root.NewObjectCollector();

						int count = 0;
						count = transforms.size();
						for (int i = 0; i < count; i++)
						{
							com.renvonix.geometry.TransformXYZ trans = null;
							trans = (com.renvonix.geometry.TransformXYZ)transforms.at(i);
							RenvonixTransformation tran = null;
							tran = new RenvonixTransformation(trans);
							collection.Add(tran);
						}
						return collection;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Gives 0 for a null step, an invalid session or a step without a source holder.
		/// </summary>
		public virtual int getSegmentCountForStep(RenvonixExplodedViewStep explodedStep, ValreVo.IADOccurrence occurrence)
		{
			if (explodedStep == null)
			{
				return 0;
			}

			if (isSessionValid())
			{
				com.renvonix.design.IExplodedStepInfoHolder myStepInfoHolder = null;
				myStepInfoHolder = (com.renvonix.design.IExplodedStepInfoHolder)explodedStep.getSource();
				if (myStepInfoHolder != null)
				{
					return myStepInfoHolder.getSegmentCount(getDesignMember((RenvonixOccurrence)occurrence));
				}
			}

			return 0;
		}

		/// <summary>
		/// The engine session comes from the parent occurrence, so the inclusion is created in the
		/// design that owns the parent. Within this method the local `root` shadows the field.
		/// Sheet-metal part, part and assembly types each use their own factory. Any other type
		/// leaves `newInclusion` null and raises a custom exception. All failures are reported and
		/// give null.
		/// </summary>
		public virtual RenvonixOccurrence addNewSubOccurrence(RenvonixOccurrence parentOcc, ValreVo.ADObjectSubType type, String name, com.renvonix.geometry.TransformXYZ transform)
		{
			ObnoFenSession root = (ObnoFenSession)parentOcc.get_DesignSession();
			com.renvonix.design.IDesignSession session = (com.renvonix.design.IDesignSession)root.getEngineeringSession();

			com.renvonix.design.server.DesignInclusion newInclusion = null;
			com.renvonix.design.server.AssemblyHelper.InclusionNode resultNode = null;

			try
			{
				if (ValreVo.ADObjectSubType.ADDsPartSheetMetal.Equals(type))
				{
					newInclusion = (com.renvonix.design.server.DesignInclusion)session.newEmptySheetMetalInclusion(com.renvonix.client.ClientContext.getSingleton().getUserProfile(), name, transform);
				}
				else if (ValreVo.ADObjectSubType.ADDsPart.Equals(type))
				{
					newInclusion = (com.renvonix.design.server.DesignInclusion)session.newEmptyPartInclusion(com.renvonix.client.ClientContext.getSingleton().getUserProfile(), name, transform);
				}
				else if (ValreVo.ADObjectSubType.ADDsAssembly.Equals(type))
				{
					newInclusion = (com.renvonix.design.server.DesignInclusion)session.newEmptyAssemblyInclusion(com.renvonix.client.ClientContext.getSingleton().getUserProfile(), name, transform);
				}

				if (newInclusion != null)
				{
					// The helper tree must be rebuilt before the lookup below can find a node for
					// the new inclusion.
					getAssemblyHelper().refreshStructure();

					com.renvonix.design.server.AssemblyHelper.InclusionNode parentNode = null;
					// A root parent is represented by a null parent node in the helper's lookups.
					if (!isRootOccurrence(parentOcc))
					{
						parentNode = (com.renvonix.design.server.AssemblyHelper.InclusionNode)parentOcc.getSource();
					}

					resultNode = getAssemblyHelper().getInclusionNode(newInclusion, parentNode);

					if (resultNode != null)
					{
						return (RenvonixOccurrence)getAutomationWrapper(resultNode);
					}
					else
					{
						throw ExceptionMap.getSingleton().getCustomException(-2147220919);
					}
				}
				else
				{
					throw ExceptionMap.getSingleton().getCustomException(-2147220926);
				}
			}
			catch (Exception e)
			{
				java.lang.Throwable t;
				t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}

			return null;
		}

		/// <summary>
		/// Inserts an existing repository version under the parent occurrence. The version's
		/// sub-session gets its full workspace loaded before the inclusion is created. A version
		/// that cannot be inserted, or a null inclusion, ends in the same custom exception as an
		/// unsupported type in `addNewSubOccurrence`.
		/// </summary>
		public virtual RenvonixOccurrence addSubOccurrenceByRVR(RenvonixOccurrence parentOcc, com.renvonix.repository.RepositoryVersionReference version, com.renvonix.geometry.TransformXYZ transform)
		{
			ObnoFenSession root = (ObnoFenSession)parentOcc.get_DesignSession();
			com.renvonix.design.IDesignSession session = (com.renvonix.design.IDesignSession)root.getEngineeringSession();

			com.renvonix.design.server.DesignInclusion newInclusion = null;
			com.renvonix.design.server.AssemblyHelper.InclusionNode resultNode = null;
			try
			{
				if (session.canInsertVersion(version))
				{
					//make sure the version has been loaded
					com.renvonix.engineering.IEngineeringSession vSession = null;
					com.renvonix.design.IDesignSession dVSession = null;

					// The sub-session is looked up from the parent's root session, so the loaded
					// workspace is shared across the session tree.
					vSession = session.getRootSession().getSubSessionForVersion(version);
					dVSession = (com.renvonix.design.IDesignSession)vSession;
                    dVSession.loadFullWorkspace();

					newInclusion = (com.renvonix.design.server.DesignInclusion)session.newVersionInclusion(version, transform);

					if (newInclusion != null)
					{
						getAssemblyHelper().refreshStructure();

						com.renvonix.design.server.AssemblyHelper.InclusionNode parentNode = null;
						if (!isRootOccurrence(parentOcc))
						{
							parentNode = (com.renvonix.design.server.AssemblyHelper.InclusionNode)parentOcc.getSource();
						}

						resultNode = getAssemblyHelper().getInclusionNode(newInclusion, parentNode);

						if (resultNode != null)
						{
							return (RenvonixOccurrence)getAutomationWrapper(resultNode);
						}
						else
						{
							throw ExceptionMap.getSingleton().getCustomException(-2147220919);
						}
					}
				}

				throw ExceptionMap.getSingleton().getCustomException(-2147220926);
			}
			catch (Exception e)
			{
				java.lang.Throwable t;
				t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}

			return null;
		}

		/// <summary>
		/// The root occurrence cannot be deleted and is ignored. Other occurrences delete their
		/// inclusion through the parent occurrence's design session, since the inclusion belongs to
		/// the parent design.
		/// </summary>
		public virtual void deleteOccurrence(RenvonixOccurrence occurrence)
		{
			try
			{
				if (!isRootOccurrence(occurrence))
				{
					com.renvonix.design.server.AssemblyHelper.InclusionNode inclusionNode = (com.renvonix.design.server.AssemblyHelper.InclusionNode)occurrence.getSource();
					if (inclusionNode != null)
					{
						com.renvonix.design.server.DesignInclusion inclusion = inclusionNode.getInclusion();
						com.fenvovio.jgl.Array deletees = new com.fenvovio.jgl.Array();
						deletees.add(inclusion);

						ObnoFenSession changeRoot = (ObnoFenSession)occurrence.get_ParentOccurrence().DesignSession;
                        changeRoot.getEngineeringSession().deleteObjects(deletees);
					}
				}
			}
			catch (Exception e)
			{
				java.lang.Throwable t;
				t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}
		}

		/// <summary>
		/// Builds the helper on the first call made while the session is valid and returns the same
		/// instance afterwards. Before that first build, an invalid session gives null. If
		/// `initializeStructure` throws, the field already holds the new helper, so later calls
		/// return it without running initialization again.
		/// </summary>
		public virtual com.renvonix.design.server.AssemblyHelper getAssemblyHelper()
		{
			try
			{
				if (isSessionValid() && this.helper == null)
				{
					com.renvonix.design.IDesign ownedDesign = ((com.renvonix.design.IDesignSession)session).getWorkspace().getOwnedDesign();
					this.helper = new com.renvonix.design.server.AssemblyHelper((com.renvonix.design.server.DesignAssembly)ownedDesign, true, true);
					this.helper.initializeStructure(true, false);
				}
			}
			catch (Exception e)
			{
				java.lang.Throwable t;
				t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}
			return this.helper;
		}

		/// <summary>
		/// The root counts all members of the root assembly; any other occurrence counts the
		/// members of its own inclusion. An invalid session or occurrence gives 0.
		/// </summary>
		public virtual int getNumberOfPartSubOccurrences(RenvonixOccurrence occurrence)
		{
			int cnt = 0;

			if (isSessionValid() && occurrence.isObjectValid())
			{
				if (isRootOccurrence(occurrence))
				{
					cnt = getAssemblyHelper().getRootAssembly().getAllMembers().size();
				}
				else
				{
					com.renvonix.design.server.AssemblyHelper.InclusionNode inclNode = (com.renvonix.design.server.AssemblyHelper.InclusionNode)occurrence.getSource();

					cnt = inclNode.getInclusion().getMembers().size();
				}
			}
			return cnt;
		}

		/// <summary>
		/// Sums the leaf counts of each inclusion directly below the occurrence, with a minimum of
		/// 1. The root uses all of its inclusions, while a sub-assembly uses only those of its
		/// active configuration. For example, a root with one part and one sub-assembly of three
		/// parts gives 1 + 3 = 4.
		/// </summary>
		public virtual int getNumberOfLeafNodes(RenvonixOccurrence occurrence)
		{
			int occCnt = 0;

			com.fenvovio.jgl.Sequence inclusionNodes = new com.fenvovio.jgl.Array();
			if (isRootOccurrence(occurrence))
			{
				inclusionNodes = getAssemblyHelper().getRootAssembly().getInclusions();
			}
			else
			{
				com.renvonix.design.server.AssemblyHelper.InclusionNode inclNode = (com.renvonix.design.server.AssemblyHelper.InclusionNode)occurrence.getSource();
				inclusionNodes = inclNode.getInclusion().getInclusionsForActiveConfig();
			}

			com.fenvovio.jgl.ForwardIterator inclNodesIter = inclusionNodes.start();
			while (!inclNodesIter.atEnd())
			{
				com.renvonix.design.server.DesignInclusion incl = (com.renvonix.design.server.DesignInclusion)inclNodesIter.nextElement();
				occCnt += getNumberOfLeafNodesOnInclusion(incl);
			}

			return (occCnt > 0) ? occCnt : 1; //assembly with no subocc
		}

		/// <summary>
		/// Recurses through nested assemblies using all of their inclusions. A part counts as one
		/// leaf, and so does an assembly with no inclusions.
		/// </summary>
		public virtual int getNumberOfLeafNodesOnInclusion(com.renvonix.design.server.DesignInclusion inclusion)
		{
			int cnt = 0;

			com.renvonix.design.IDesign iDesign = inclusion.getIncludedDesign();
			if (iDesign is com.renvonix.design.server.DesignAssembly)
			{
				com.renvonix.design.server.DesignAssembly assm = (com.renvonix.design.server.DesignAssembly)iDesign;
				com.fenvovio.jgl.Sequence subOccs = assm.getAllInclusions();
				com.fenvovio.jgl.ForwardIterator subIterator = subOccs.start();
				while (!subIterator.atEnd())
				{
					com.renvonix.design.server.DesignInclusion incli = (com.renvonix.design.server.DesignInclusion)subIterator.nextElement();
					cnt += getNumberOfLeafNodesOnInclusion(incli);
				}
			}

			return (cnt > 0) ? cnt : 1; //there is always at least one leaf node on an inclusion object
		}

		/// <summary>
		/// The full transform places the occurrence relative to the root assembly. The immediate
		/// transform below places it relative to its parent.
		/// </summary>
		public virtual RenvonixTransformation getOccurrenceFullTransform(RenvonixOccurrence occurrence)
		{
			if (isSessionValid() && occurrence.isObjectValid())
			{
				if (!isRootOccurrence(occurrence))
				{
					com.renvonix.design.server.AssemblyHelper.InclusionNode inclNode = (com.renvonix.design.server.AssemblyHelper.InclusionNode)occurrence.getSource();
					return new RenvonixTransformation(inclNode.getRootTransform());
				}
				else
				{
					return RenvonixTransformation.getIdentityTransform(); // no transform if Root Occurrence
				}
			}
			return null;
		}

		/// <summary>
		/// Uses the node's local transform; the root again gets identity, and an invalid session or
		/// occurrence gives null.
		/// </summary>
		public virtual RenvonixTransformation getOccurrenceImmediateTransform(RenvonixOccurrence occurrence)
		{
			if (isSessionValid() && occurrence.isObjectValid())
			{
				if (!isRootOccurrence(occurrence))
				{
					com.renvonix.design.server.AssemblyHelper.InclusionNode inclNode = (com.renvonix.design.server.AssemblyHelper.InclusionNode)occurrence.getSource();

					return new RenvonixTransformation(inclNode.getLocalTransform());
				}
				else
				{
					return RenvonixTransformation.getIdentityTransform(); // no transform if Root Occurrence
				}
			}
			return null;
		}

		/// <summary>
		/// The root uses the owner name of the root assembly. Other occurrences get the included
		/// design name followed by a one-based index in angle brackets. For example, index 0 of
		/// "Bracket" gives "Bracket&lt;1&gt;". Returns null when the session or occurrence is
		/// invalid.
		/// </summary>
		public virtual String getOccurrenceName(RenvonixOccurrence occurrence)
		{
			String name = null;

			if (isSessionValid() && occurrence.isObjectValid())
			{
				if (isRootOccurrence(occurrence))
				{
					name = getAssemblyHelper().getRootAssembly().getOwner().getName();
				}
				else
				{
					com.renvonix.design.server.AssemblyHelper.InclusionNode inclNode = (com.renvonix.design.server.AssemblyHelper.InclusionNode)occurrence.getSource();
					name = inclNode.getInclusion().getIncludedDesignName();

					int index = inclNode.getInclusion().getIncludedDesignIndex() + 1; // index starts as 0

					name = name + ("<" + index + ">");
				}
			}

			return name;
		}

		/// <summary>
		/// get the color of an occurrence
		/// 
		/// </summary>
		/// <param name="occurrence"> the occurrence, either a leaf node or assembly </param>
		/// <param name="getColor"> true to get color, otherwise if false, reflectivity will be retrieved
		///  </param>
		public virtual int getOccurrenceColorOrReflectivity(RenvonixOccurrence occurrence, bool getColor)
		{
			// A member value of 0 counts as unset, and the part's own color or reflectivity is
			// used instead. Assembly occurrences have no design member here and give 0, as do
			// invalid sessions or occurrences.
			int result = 0;

			if (isSessionValid() && occurrence.isObjectValid())
			{
				com.renvonix.design.server.DesignMember member = (com.renvonix.design.server.DesignMember)getDesignMember(occurrence);
				if (member != null)
				{
					if (getColor)
					{
						result = member.getMemberColor().intValue();
						if (result == 0)
						{
							result = member.getPart().getColor();
						}
					}
					else
					{
						result = member.getMemberReflectivity().intValue();
						if (result == 0)
						{
							result = member.getPart().getReflectivity();
						}
					}
				}
			} //is valid

			return result;
		}

		/// <summary>
		/// Applies one reflectivity value to all top-level members in a single engine call; an
		/// occurrence without members changes nothing.
		/// </summary>
		public virtual void setReflectivity(RenvonixOccurrence occurrence, int reflectivity)
		{
			try
			{
				com.fenvovio.jgl.Sequence members = null;
				members = getTopLevelMembersForOccurrence(occurrence);

				if (!members.isEmpty())
				{
					((com.renvonix.design.IDesignSession)getEngineeringSession()).setMemberReflectivity(members, reflectivity);
				}
			}
			catch (Exception e)
			{
				java.lang.Throwable t;
				t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}
		}

		/// <summary>
		/// Builds a list of integer positions, root first, by recursing through parent occurrences.
		/// The root's source is not an `InclusionNode`, so it supplies the empty base list. Each
		/// level appends the position of its inclusion in its assembly's inclusion list, or -1 if
		/// it is not found. For example, the third inclusion of a sub-assembly that is the root's
		/// first inclusion gives [0, 2].
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getOccurrenceInclusionPath(RenvonixOccurrence occurrence)
		{
			com.fenvovio.jgl.Sequence subPath = null;
			if (isSessionValid() && occurrence.isObjectValid())
			{
				object source = occurrence.getSource();
				com.renvonix.design.server.AssemblyHelper.InclusionNode inclNode = null;
				if (source is com.renvonix.design.server.AssemblyHelper.InclusionNode)
				{
					inclNode = (com.renvonix.design.server.AssemblyHelper.InclusionNode)source;
				}
				else
				{
					return new com.fenvovio.jgl.Array();
				}

				//get the path downward
				com.renvonix.design.IDesignAssembly assm = inclNode.getInclusion().getAssembly();
				com.fenvovio.jgl.Sequence inclusions = assm.getInclusions();

				int cnt = 0;
				cnt = inclusions.size();

				int index = -1;
				for (int i = 0; i < cnt; i++)
				{
					if (((com.renvonix.design.IDesignInclusion)inclusions.at(i)).Equals(inclNode.getInclusion()))
					{
						index = i;
						break;
					}
				}

				// The recursive call must return a list for the add below; an invalid parent
				// occurrence makes it return null.
				subPath = getOccurrenceInclusionPath((RenvonixOccurrence)occurrence.get_ParentOccurrence());
				subPath.add(new java.lang.Integer(index));
			}

			return subPath;
		}

		/// <summary>
		/// Only members whose owner belongs to this very engine session, compared by reference,
		/// resolve to an occurrence. The lookup then goes through the helper tree.
		/// </summary>
		public virtual RenvonixOccurrence getOccurrenceForMember(com.renvonix.design.IMember topLevelMember)
		{
			if (isSessionValid())
			{
				com.renvonix.engineering.IEngineeringSession sess = topLevelMember.getOwner().getDesignSession();
				if (!(session == sess))
				{
					return null;
				}

				com.renvonix.design.server.AssemblyHelper.InclusionNode inclNode = getAssemblyHelper().getInclusionNode(topLevelMember);
				if (inclNode != null)
				{
					return (RenvonixOccurrence)getAutomationWrapper(inclNode);
				}
			}
			return null;
		}

		/// <summary>
		/// Defined only for part occurrences. It takes the first member of the inclusion and climbs
		/// through upper member nodes until the inclusion's assembly is this session's owned
		/// design. The member returned is therefore the top-level member in this session's
		/// assembly. If the chain ends early, the highest member reached is returned.
		/// </summary>
		public virtual com.renvonix.design.IDesignMember getDesignMember(RenvonixOccurrence occurrence)
		{
			if (isSessionValid() && occurrence.isObjectValid())
			{
				object source = occurrence.getSource();

				if (!(source is com.renvonix.design.server.AssemblyHelper.InclusionNode))
				{
					return null;
				}

				com.renvonix.design.server.AssemblyHelper.InclusionNode inclNode = (com.renvonix.design.server.AssemblyHelper.InclusionNode)source;
				com.renvonix.design.IDesign assm = inclNode.getInclusion().getIncludedDesign();

				if (!(assm is com.renvonix.design.IDesignPart))
				{
					return null;
				}

				com.fenvovio.jgl.Sequence members = inclNode.getInclusion().getMembers();
				com.renvonix.design.IDesignMember member = (com.renvonix.design.server.DesignMember)members.at(0);

				com.renvonix.design.server.AssemblyHelper.MemberNode memberNode = inclNode.findMemberNode((com.renvonix.design.server.DesignMember)member);

				com.renvonix.design.IDesign currentDesign = ((com.renvonix.design.IDesignSession)session).getWorkspace().getOwnedDesign();
				assm = inclNode.getInclusion().getAssembly();
				while (!(assm == currentDesign))
				{
					memberNode = memberNode.getUpperMemberNode();
					if (memberNode == null)
					{
						break; //No upper member nodes
					}

					member = memberNode.getMember();
					inclNode = memberNode.getInclusionNode();
					assm = inclNode.getInclusion().getAssembly();
				}

				return member;
			}
			return null;
		}

		/// <summary>
		/// Climbs from the occurrence's node toward this session's owned design, pushing each
		/// inclusion GUID onto the front. For an occurrence B inside A inside the root, this gives
		/// [gA, gB]. Returns null when the source is not a node or the parent chain ends before the
		/// owned design is reached.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getOccurrenceGuidPath(RenvonixOccurrence occurrence)
		{
			object objPath = occurrence.getSource();

			if (!(objPath is com.renvonix.design.server.AssemblyHelper.InclusionNode))
			{
				return null;
			}

			com.renvonix.design.server.AssemblyHelper.InclusionNode inclNode = (com.renvonix.design.server.AssemblyHelper.InclusionNode)objPath;
			com.fenvovio.jgl.Sequence subKeys = new com.fenvovio.jgl.DList();
			subKeys.pushFront(inclNode.getInclusion().getGuid());

			com.renvonix.design.IDesign currentDesign = ((com.renvonix.design.IDesignSession)session).getWorkspace().getOwnedDesign();
			com.renvonix.design.IDesign currentAssm = inclNode.getInclusion().getAssembly();
			while (!(currentAssm == currentDesign))
			{
				inclNode = inclNode.getParentNode();
				if (inclNode == null)
				{
					return null;
				}
				subKeys.pushFront(inclNode.getInclusion().getGuid());
				currentAssm = inclNode.getInclusion().getAssembly();
			}
			return subKeys;
		}

		/// <summary>
		/// Walks down from the owned assembly. Each GUID is found in the current assembly and
		/// resolved to a node whose parent is the node found before it. The walk stops at the first
		/// part, so any GUIDs after it are ignored. An empty or null path gives null.
		/// </summary>
		public virtual RenvonixOccurrence getOccurrenceFromGuidPath(com.fenvovio.jgl.Sequence guidPath)
		{
			if (guidPath == null || guidPath.isEmpty())
			{
				return null;
			}

			com.renvonix.design.IDesignAssembly currentAsm = (com.renvonix.design.IDesignAssembly)((com.renvonix.design.IDesignSession)session).getWorkspace().getOwnedDesign();
			com.renvonix.design.server.AssemblyHelper.InclusionNode sharedNode = null;

			com.fenvovio.jgl.ForwardIterator it = guidPath.start();
			while (it.hasMoreElements())
			{
				com.renvonix.utils.Guid guid = (com.renvonix.utils.Guid)it.nextElement();
				com.renvonix.design.IDesignInclusion inclusion = currentAsm.findInclusion(guid);

				// `sharedNode` starts null, so the first lookup treats the inclusion as a direct
				// child of the root.
				sharedNode = getAssemblyHelper().getInclusionNode((com.renvonix.design.server.DesignInclusion)inclusion, sharedNode);
				if (inclusion.getIncludedDesign() is com.renvonix.design.IDesignPart)
				{
					break;
				}
				currentAsm = (com.renvonix.design.IDesignAssembly)inclusion.getIncludedDesign();
			}

			if (sharedNode != null)
			{
				return (RenvonixOccurrence)getAutomationWrapper(sharedNode);
			}
			return null;
		}

		/// <summary>
		/// Only assembly occurrences get a member. It is created on the root engine session from
		/// the workspace's current version and the occurrence's GUID path. Part occurrences,
		/// non-node sources and occurrences without a complete path give null.
		/// </summary>
		public virtual com.renvonix.design.IDesignSubAssemblyMember getSubAsmMember(RenvonixOccurrence occurrence)
		{
			object source = occurrence.getSource();

			com.renvonix.design.IDesignSubAssemblyMember subAssemblyMemberCopy = null;

			if (!(source is com.renvonix.design.server.AssemblyHelper.InclusionNode))
			{
				return null;
			}

			com.renvonix.design.server.AssemblyHelper.InclusionNode inclNode = (com.renvonix.design.server.AssemblyHelper.InclusionNode)source;

			com.renvonix.design.IDesign asm = inclNode.getInclusion().getIncludedDesign();
			if (!(asm is com.renvonix.design.IDesignAssembly))
			{
				return null;
			}

			// get GUID path + create the SubAssemblyMember
			com.fenvovio.jgl.Sequence occPath = getOccurrenceGuidPath(occurrence);
			if (occPath != null)
			{
				com.renvonix.design.IDesignWorkspace workSpace = ((com.renvonix.design.IDesignSession)session).getWorkspace();

				//make a member for this occurrence
				subAssemblyMemberCopy = ((com.renvonix.design.IDesignSession)session.getRootSession()).newDesignSubAssemblyMember(workSpace.getCurrentVersion(), occPath);
			}
			return subAssemblyMemberCopy;
		}

		/// <summary>
		/// The root is level 0 and other occurrences are their node level plus one, so the node
		/// level appears to start at 0 for top-level inclusions. An invalid session or occurrence
		/// gives -1.
		/// </summary>
		public virtual int getOccurrenceNestLevel(RenvonixOccurrence occurrence)
		{
			int nestLevel;
			if (isSessionValid() && occurrence.isObjectValid())
			{
				if (isRootOccurrence(occurrence))
				{
					nestLevel = 0;
				}
				else
				{
					com.renvonix.design.server.AssemblyHelper.InclusionNode inclNode = (com.renvonix.design.server.AssemblyHelper.InclusionNode)occurrence.getSource();

					nestLevel = inclNode.getLevel() + 1;
				}
			}
			else
			{
				nestLevel = -1;
			}

			return nestLevel;
		}

		/// <summary>
		/// A node without a parent node is a top-level inclusion, so its parent is the root
		/// occurrence. The root itself has no parent and gives null.
		/// </summary>
		public virtual RenvonixOccurrence getParentOccurrence(RenvonixOccurrence occurrence)
		{
			if (isSessionValid() && occurrence.isObjectValid())
			{
				if (isRootOccurrence(occurrence))
				{
					return null;
				}
				else
				{
					com.renvonix.design.server.AssemblyHelper.InclusionNode inclNode = (com.renvonix.design.server.AssemblyHelper.InclusionNode)occurrence.getSource();

					com.renvonix.design.server.AssemblyHelper.InclusionNode parentNode = inclNode.getParentNode();

					if (parentNode == null)
					{
						return (RenvonixOccurrence)get_RootOccurrence();
					}
					else
					{
						return (RenvonixOccurrence)getAutomationWrapper(parentNode);
					}
				}
			}
			return null;
		}

		/// <summary>
		/// For the root, a null parent node asks the helper for its top-level children. Each child
		/// node is wrapped, and the collection is parented to the given occurrence.
		/// </summary>
		public virtual ValreVo.IADOccurrences getSubOccurrences(RenvonixOccurrence occurrence)
		{
			if (isSessionValid() && occurrence.isObjectValid())
			{
				com.fenvovio.jgl.Sequence automationObjects = new com.fenvovio.jgl.Array();

				com.renvonix.design.server.AssemblyHelper.InclusionNode nodeParent = null;
				if (!isRootOccurrence(occurrence))
				{
					nodeParent = (com.renvonix.design.server.AssemblyHelper.InclusionNode)occurrence.getSource();
				}

				com.fenvovio.jgl.Sequence children = getAssemblyHelper().getChildren(nodeParent);
				if (children != null)
				{
					com.fenvovio.jgl.ForwardIterator it = children.start();
					while (it.hasMoreElements())
					{
						com.renvonix.design.server.AssemblyHelper.InclusionNode nodeChild = (com.renvonix.design.server.AssemblyHelper.InclusionNode)it.nextElement();
						automationObjects.add(getAutomationWrapper(nodeChild));
					}
				}
				return new RenvonixOccurrences(root, this, automationObjects, occurrence);
			}
			return null;
		}

		/// <summary>
		/// The root occurrence maps to this session. Other occurrences map to the sub-session of
		/// the current version of their included design. If that workspace is lightweight and loads
		/// fully, the remaining lightweight workspaces are resolved in the same pass. The wrapper
		/// returned comes from the automation root's session wrapper lookup.
		/// </summary>
		public virtual ObnoFenSession getSubSession(RenvonixOccurrence occurrence)
		{
			if (isSessionValid() && occurrence.isObjectValid())
			{
				if (isRootOccurrence(occurrence))
				{
					return this;
				}
				try
				{
					com.renvonix.design.server.AssemblyHelper.InclusionNode inclNode = (com.renvonix.design.server.AssemblyHelper.InclusionNode)occurrence.getSource();

					com.renvonix.design.IDesign assm = inclNode.getInclusion().getIncludedDesign();

					if (assm == null)
					{
						return null;
					}

					com.renvonix.engineering.IEngineeringSession sessionGot = session.getSubSessionForVersion(assm.getOwner().getCurrentVersion());

					if (sessionGot is com.renvonix.design.IDesignSession && ((com.renvonix.design.IDesignSession)sessionGot).isWorkspaceLightWeight())
					{
						if (((com.renvonix.design.IDesignSession)sessionGot).loadFullWorkspace())
						{
							//try resolving rest of light ws's while we are at it
							((com.renvonix.design.IDesignSession)session).resolveLightWeightWorkspaces(null);
						}
					}

					return (ObnoFenSession)root.getSessionWrapper(sessionGot);
				}
				catch (Exception e)
				{
					java.lang.Throwable t;
					t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
					ExceptionMap.getSingleton().handleException(t);
				}
			}
			return null;
		}

		/// <summary>
		/// The root gives all members of the root assembly. Any other occurrence maps each of its
		/// member nodes to the member at the top of that node's chain. These top-level members are
		/// the ones the engine's color, visibility and reflectivity calls act on.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getTopLevelMembersForOccurrence(RenvonixOccurrence occurrence)
		{
			com.fenvovio.jgl.Sequence topLevelMembers = new com.fenvovio.jgl.Array();

			if (isRootOccurrence(occurrence))
			{
				topLevelMembers = getAssemblyHelper().getRootAssembly().getAllMembers();
			}
			else
			{
				com.renvonix.design.server.AssemblyHelper.InclusionNode inclNode = (com.renvonix.design.server.AssemblyHelper.InclusionNode)occurrence.getSource();
				com.fenvovio.jgl.Sequence memberNodes = inclNode.getMemberNodes();
				com.fenvovio.jgl.ForwardIterator it = memberNodes.start();
				while (it.hasMoreElements())
				{
					com.renvonix.design.server.AssemblyHelper.MemberNode mNode = (com.renvonix.design.server.AssemblyHelper.MemberNode)it.nextElement();
					topLevelMembers.add(mNode.getRootMemberNode().getMember());
				}
			}

			return topLevelMembers;
		}

		/// <summary>
		/// Reads the fixed flag of the inclusion. The root, and any occurrence after a reported
		/// exception, gives false.
		/// </summary>
		public virtual bool isOccurrenceAnchored(RenvonixOccurrence occurrence)
		{
			try
			{
				if (!isRootOccurrence(occurrence))
				{
					com.renvonix.design.server.AssemblyHelper.InclusionNode inclNode = (com.renvonix.design.server.AssemblyHelper.InclusionNode)occurrence.getSource();

					return inclNode.getInclusion().isFixed();
				}
			}
			catch (Exception e)
			{
				java.lang.Throwable t;
				t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}
			return false; // root is not valid
		}

		/// <summary>
		/// Only assembly inclusions have a flexibility flag. A part raises a custom exception,
		/// which is reported, and the method then returns false.
		/// </summary>
		public virtual bool isOccurrenceFlexible(RenvonixOccurrence occurrence)
		{
			try
			{
				if (!isRootOccurrence(occurrence))
				{
					com.renvonix.design.server.AssemblyHelper.InclusionNode inclNode = (com.renvonix.design.server.AssemblyHelper.InclusionNode)occurrence.getSource();
					com.renvonix.design.IDesignInclusion inclusion = inclNode.getInclusion();
					com.renvonix.design.IDesign assemblyOrPart = inclusion.getIncludedDesign();

					if (assemblyOrPart is com.renvonix.design.IDesignAssembly)
					{
						return inclusion.isFlexible();
					}
					throw ExceptionMap.getSingleton().getCustomException(-2147220724); //parts can not be flexible
				}
			}
			catch (Exception e)
			{
				java.lang.Throwable t;
				t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}
			return false; // root is not valid
		}

		/// <summary>
		/// Reads the suppression flag kept on the helper node, which
		/// `setOccurrenceSuppressionState` updates before calling the engine.
		/// </summary>
		public virtual bool isOccurrenceSuppressed(RenvonixOccurrence occurrence)
		{
			try
			{
				if (!isRootOccurrence(occurrence))
				{
					com.renvonix.design.server.AssemblyHelper.InclusionNode inclNode = (com.renvonix.design.server.AssemblyHelper.InclusionNode)occurrence.getSource();

					return inclNode.isSuppressed();
				}
			}
			catch (Exception e)
			{
				java.lang.Throwable t;
				t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}
			return false; // root is not valid
		}

		/// <summary>
		/// Invalid sessions or occurrences give false. Callers therefore treat them as non-root and
		/// go on to read `getSource`.
		/// </summary>
		public virtual bool isRootOccurrence(RenvonixOccurrence occurrence)
		{
			if (isSessionValid() && occurrence.isObjectValid())
			{
				return (occurrence == get_RootOccurrence()) ? true : false;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Does nothing for the root or when the state would not change. The change is sent through
		/// the parent occurrence's design session, which owns the inclusion.
		/// </summary>
		public virtual void setOccurrenceAnchorState(RenvonixOccurrence occurrence, bool anchor)
		{
			try
			{
				if (!isRootOccurrence(occurrence))
				{

					com.renvonix.design.server.AssemblyHelper.InclusionNode inclNode = (com.renvonix.design.server.AssemblyHelper.InclusionNode)occurrence.getSource();
					com.renvonix.design.IDesignInclusion di = inclNode.getInclusion();

					//try setting anchor state on part if there's changes to be made
					if (anchor == di.isFixed())
					{
						return;
					}

					ObnoFenSession changeRoot = (ObnoFenSession)occurrence.get_ParentOccurrence().DesignSession;

					((com.renvonix.design.IDesignSession)changeRoot.getEngineeringSession()).fixInclusion(di, anchor);
				}
			}
			catch (Exception e)
			{
				java.lang.Throwable t;
				t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}
		}

		/// <summary>
		/// Only assembly inclusions can change flexibility; a part raises the same custom exception
		/// as in `isOccurrenceFlexible`. An unchanged value returns early without an engine call.
		/// </summary>
		public virtual void setOccurrenceFlexibility(RenvonixOccurrence occurrence, bool isFlexible)
		{
			try
			{
				if (!isRootOccurrence(occurrence))
				{

					com.renvonix.design.server.AssemblyHelper.InclusionNode inclNode = (com.renvonix.design.server.AssemblyHelper.InclusionNode)occurrence.getSource();
					com.renvonix.design.IDesignInclusion di = inclNode.getInclusion();
					com.renvonix.design.IDesign flexOrRigid = di.getIncludedDesign();

					if (flexOrRigid is com.renvonix.design.IDesignAssembly)
					{
						if (isFlexible == di.isFlexible())
						{
							return;
						}

						ObnoFenSession changeRoot = (ObnoFenSession)occurrence.get_ParentOccurrence().DesignSession;
						com.fenvovio.jgl.Sequence inclusions = new com.fenvovio.jgl.Array();
						inclusions.add(di);

						((com.renvonix.design.IDesignSession)changeRoot.getEngineeringSession()).setInclusionFlexibility(inclusions, isFlexible);
					}
					else
					{
						throw ExceptionMap.getSingleton().getCustomException(-2147220724); //parts can not be flexible
					}
				}
			}
			catch (Exception e)
			{
				java.lang.Throwable t;
				t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}
		}

		/// <summary>
		/// The helper node's flag is set before the engine call, so `isOccurrenceSuppressed`, which
		/// reads the node, reflects the new state at once. An unchanged state returns early.
		/// </summary>
		public virtual void setOccurrenceSuppressionState(RenvonixOccurrence occurrence, bool isSuppressed)
		{
			try
			{
				if (!isRootOccurrence(occurrence))
				{

					com.renvonix.design.server.AssemblyHelper.InclusionNode inclNode = (com.renvonix.design.server.AssemblyHelper.InclusionNode)occurrence.getSource();
					com.renvonix.design.IDesignInclusion di = inclNode.getInclusion();

					//try setting suppression state on part if there's changes to be made
					if (isSuppressed == di.isSuppressed())
					{
						return;
					}

					ObnoFenSession changeRoot = (ObnoFenSession)occurrence.get_ParentOccurrence().DesignSession;
					com.fenvovio.jgl.Sequence inclusions = new com.fenvovio.jgl.Array();
					inclusions.add(di);

					inclNode.setSupressed(isSuppressed);

					((com.renvonix.design.IDesignSession)changeRoot.getEngineeringSession()).suppressObjects(inclusions, isSuppressed);
				}
			}
			catch (Exception e)
			{
				java.lang.Throwable t;
				t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}
		}

		/// <summary>
		/// Each top-level member keeps the part of its current packed color that is not being
		/// changed. Setting a color keeps its transparency, and setting transparency keeps its RGB.
		/// Members are sent one at a time because each can end up with a different packed value.
		/// </summary>
		public virtual void setOccurrenceColorOrTransparency(RenvonixOccurrence occurrence, int value, bool isColor)
		{
			try
			{
				com.fenvovio.jgl.Sequence members = null;
				members = getTopLevelMembersForOccurrence(occurrence);
				if (!members.isEmpty())
				{
					int cnt = members.size();
					int[] colors = new int[cnt];
					for (int i = 0; i < members.size(); i++)
					{
						com.renvonix.design.IDesignMember member = (com.renvonix.design.IDesignMember)members.at(i);
						int currentColor = member.getMemberColor().intValue();
						if (isColor)
						{
							int trans = getTransparency(currentColor);
							int colorRef = getColorRef(value, trans);
							colors[i] = colorRef;
						}
						else
						{
							int rgb = getRGBColor(currentColor);
							int colorRef = getColorRef(rgb, value);
							colors[i] = colorRef;
						}
						com.fenvovio.jgl.Sequence singleMember = new com.fenvovio.jgl.Array();
						singleMember.add(member);
						((com.renvonix.design.IDesignSession)getEngineeringSession()).setMemberColor(singleMember, colors[i]);
					}
				}
			}
			catch (Exception e)
			{
				java.lang.Throwable t;
				t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}
		}

		/// <summary>
		/// Non-root occurrences look up their included configuration id on the included design. The
		/// root reads the active configuration of the helper's root assembly. The helper is already
		/// built at that point, because `isRootOccurrence` went through `get_RootOccurrence`. Gives
		/// null when no configuration is found or an exception is reported.
		/// </summary>
		public virtual ValreVo.IADConfiguration getOccurrenceConfiguration(RenvonixOccurrence occurrence)
		{
			com.renvonix.design.IDesignConfiguration config = null;
			ValreVo.IADConfiguration configAutomation = null;

			try
			{
				if (!isRootOccurrence(occurrence))
				{
					com.renvonix.design.server.AssemblyHelper.InclusionNode inclNode = (com.renvonix.design.server.AssemblyHelper.InclusionNode)occurrence.getSource();

					java.lang.Integer configID = inclNode.getIncludedConfigurationID();
					com.renvonix.design.IDesign part = inclNode.getInclusion().getIncludedDesign();

					config = part.getConfigurationById(configID);
				}
				else
				{
					com.renvonix.design.IDesignAssembly rootAssm = helper.getRootAssembly();
					config = rootAssm.getActiveConfiguration();
				}

				if (config != null)
				{
					configAutomation = (ValreVo.IADConfiguration)getAutomationWrapper(config);
				}
			}
			catch (Exception e)
			{
				java.lang.Throwable t;
				t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}

			return configAutomation;
		}

		/// <summary>
		/// The root and occurrences without members count as visible. Otherwise the occurrence is
		/// visible as soon as any top-level member is visible. A reported exception leaves the
		/// result false.
		/// </summary>
		public virtual bool getOccurrenceVisibility(RenvonixOccurrence occurrence)
		{
			bool returnValue = false;

			try
			{
				if (isRootOccurrence(occurrence))
				{
					//Root occurrences are always visible
					returnValue = true;
				}
				else
				{
					com.fenvovio.jgl.Sequence members = getTopLevelMembersForOccurrence(occurrence);

					if (members.isEmpty())
					{
						//Empty assemblies are always visible
						returnValue = true;
					}
					else
					{
						com.renvonix.design.IDesignMember member = null;
						returnValue = false;
						com.fenvovio.jgl.ForwardIterator it = members.start();
						while (it.hasMoreElements())
						{
							member = (com.renvonix.design.IDesignMember)it.nextElement();

							if (member.isVisible())
							{
								returnValue = true;
								break;
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				java.lang.Throwable t;
				t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}


			return returnValue; //default
		}

		/// <summary>
		/// Applies the visibility to all top-level members in one engine call; an occurrence
		/// without members changes nothing.
		/// </summary>
		public virtual void setOccurrenceVisibility(RenvonixOccurrence occurrence, bool isHidden)
		{
			bool isVisible = true;

			try
			{
				com.fenvovio.jgl.Sequence members = null;
				members = getTopLevelMembersForOccurrence(occurrence);

				if (!members.isEmpty())
				{
					((com.renvonix.design.IDesignSession)getEngineeringSession()).setMemberVisibility(members, isHidden ^ isVisible /*visible true if isHidden false*/);
				}
			}
			catch (Exception e)
			{
				java.lang.Throwable t;
				t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				ExceptionMap.getSingleton().handleException(t);
			}
		}

		/// <summary>
		/// Keeps the low 24 bits and clears the top byte. For example, 0x7F112233 gives 0x112233.
		/// </summary>
		public virtual int getRGBColor(int color) {
			return color & 0xFFFFFF;
		}

		/// <summary>
		/// One wrapper per session instance, created on the first request and returned on every
		/// later one.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override object getNETCallableWrapper() {
			if (_ncw_obj == null)
				_ncw_obj = new RenvonixAssemblySession_NCW(this);
			return _ncw_obj;
		}

		/// <summary>
		/// The factory sponsors below are the ones the constructor registers. Each receives the
		/// engine object and builds its wrapper bound to the owning session.
		/// </summary>
		public class RootOccurrenceSponsor : com.renvonix.utils.FactorySponsor
		{
			private readonly RenvonixAssemblySession session;

			public RootOccurrenceSponsor(java.lang.Class sourceClass, RenvonixAssemblySession session) : base(sourceClass)
			{
				this.session = session;
			}

			public override object newInstance(object argument)
			{
				return new RenvonixOccurrence(session, (com.renvonix.design.server.AssemblyHelper)argument);
			}
		}

		public class OccurrenceSponsor : com.renvonix.utils.FactorySponsor
		{
			private readonly RenvonixAssemblySession session;

			public OccurrenceSponsor(java.lang.Class sourceClass, RenvonixAssemblySession session) : base(sourceClass)
			{
				this.session = session;
			}

			public override object newInstance(object argument)
			{
				return new RenvonixOccurrence(session, (com.renvonix.design.server.AssemblyHelper.InclusionNode)argument);
			}
		}

		public class ExplodedViewSponsor : com.renvonix.utils.FactorySponsor
		{
			private readonly RenvonixAssemblySession session;

			private readonly RenvonixRoot root;

			public ExplodedViewSponsor(java.lang.Class sourceClass, RenvonixAssemblySession session, RenvonixRoot root) : base(sourceClass)
			{
				this.session = session;
				this.root = root;
			}

			public override object newInstance(object argument)
			{
				return new RenvonixExplodedView(session, root, (com.renvonix.design.IAssemblyExplodedView)argument);
			}
		}

		public class ExplodedViewStepSponsor : com.renvonix.utils.FactorySponsor
		{
			private readonly RenvonixAssemblySession session;

			public ExplodedViewStepSponsor(java.lang.Class sourceClass, RenvonixAssemblySession session) : base(sourceClass)
			{
				this.session = session;
			}

			public override object newInstance(object argument)
			{
				return new RenvonixExplodedViewStep(session, (com.renvonix.design.IExplodedStepInfoHolder)argument);
			}
		}

		public class AssemblyConstraintSponsor : com.renvonix.utils.FactorySponsor
		{
			private readonly RenvonixAssemblySession session;

			private readonly RenvonixRoot root;

			public AssemblyConstraintSponsor(java.lang.Class sourceClass, RenvonixRoot root, RenvonixAssemblySession session) : base(sourceClass)
			{
				this.root = root;
				this.session = session;
			}

			/// <summary>
			/// Calls `setObservation` on the session before building a wrapper. The mate operation
			/// then selects the wrapper class. Concentric gives align, parallel gives orient, and
			/// angle gives angle. Tangent flag 0 gives outside and flag 1 gives inside. Distance or
			/// coincident operations give align when aligned and mate otherwise. Any other tangent
			/// flag gives null, and any other operation type is printed and also gives null.
			/// </summary>
			public override object newInstance(object argument)
			{
				session.setObservation();
				com.renvonix.design.IDesignMating mating = (com.renvonix.design.IDesignMating)argument;
				com.renvonix.design.IMateOperation operation = (com.renvonix.design.IMateOperation)mating.getOperation();

				if (operation is com.renvonix.design.IConcentricMateOperation)
				{
					return new RenvonixAlignConstraint(root, session, mating);
				}
				else if (operation is com.renvonix.design.IParallelMateOperation)
				{
					return new RenvonixOrientConstraint(root, session, mating);
				}
				else if (operation is com.renvonix.design.IAngleMateOperation)
				{
					return new RenvonixAngleConstraint(root, session, mating);
				}
				else if (operation is com.renvonix.design.ITangentMateOperation)
				{
					com.renvonix.design.ITangentMateOperation tangentOperation = (com.renvonix.design.ITangentMateOperation)operation;
					if (tangentOperation.getTangentFlag() == 0)
					{
						return new RenvonixTangentOutsideConstraint(root, session, mating);
					}
					if (tangentOperation.getTangentFlag() == 1)
					{
						return new RenvonixTangentInsideConstraint(root, session, mating);
					}
				}
				else if (operation is com.renvonix.design.IDistanceMateOperation || operation is com.renvonix.design.ICoincidentMateOperation)
				{
					if (operation is com.renvonix.design.IDistanceMateOperation)
					{
						com.renvonix.design.IDistanceMateOperation distanceOperation = (com.renvonix.design.IDistanceMateOperation)operation;
						if (distanceOperation.getAligned())
						{
							return new RenvonixAlignConstraint(root, session, mating);
						}
					}
					else if (operation is com.renvonix.design.ICoincidentMateOperation)
					{
						com.renvonix.design.ICoincidentMateOperation coincidentOperation = (com.renvonix.design.ICoincidentMateOperation)operation;
						if (coincidentOperation.getAligned())
						{
							return new RenvonixAlignConstraint(root, session, mating);
						}
					}
					return new RenvonixMateConstraint(root, session, mating);
				}
				else
				{
					java.lang.System.@out.println("Some orbit constraint type: " + operation);
				}
				return null;
			}
		}
		/// <summary>
		/// The explicit interface members forward to the `get_` and `set_` methods above, so COM
		/// clients and internal callers share one implementation.
		/// </summary>
		ValreVo.IADOccurrence ValreVo.IADAssemblySession.ActiveOccurrence { get { return get_ActiveOccurrence(); } set { set_ActiveOccurrence(value); } }
		ValreVo.IADAssemblyConstraints ValreVo.IADAssemblySession.AssemblyConstraints { get { return get_AssemblyConstraints(); } }
		ValreVo.IADExplodedViews ValreVo.IADAssemblySession.ExplodedViews { get { return get_ExplodedViews(); } }
		ValreVo.IADOccurrence ValreVo.IADAssemblySession.RootOccurrence { get { return get_RootOccurrence(); } }
		/// <summary>
		/// Parameters comes from `get_Parameters` on the base session.
		/// </summary>
		ValreVo.IADParameters ValreVo.IADSession.Parameters { get { return get_Parameters(); } }
		ValreVo.IADRoot ValreVo.IADSession.Root { get { return get_Root(); } }
		ValreVo.ADObjectSubType ValreVo.IADSession.SessionType { get { return get_SessionType(); } }
		string ValreVo.IADSession.Name { get { return get_Name(); } }
	}

}
