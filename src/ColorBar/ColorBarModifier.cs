/*
 * Keeps a set of colour bar definitions together with a record of which inkwell each ink slot of
 * each patch started with, and rewrites patch inkwells when an inkwell is reassigned. The
 * constructor builds that record from each patch's inkwells at that moment, with one row per
 * definition and one entry per patch. UpdateColorBarWithNewInkwell looks up the original inkwell
 * of a single-ink patch, and UpdateSingleColorBarWithNewInkwell then switches every slot in that
 * one bar that started with it. ReplaceInkwellInColorBarsWithNewInkwell instead switches every
 * slot in every bar that currently holds an inkwell. After a change, both paths sort the patch's
 * inkwells ascending and reorder the record in step, so record slot k keeps belonging to patch
 * slot k; NUnit tests and two mock definitions are nested inside the class.
 */
using System;
using System.Collections;

using ATSIICore;

using NUnit.Framework;

namespace ColorBar
{
	public class ColorBarModifier
	{
		#region data
		//array of patches in the color bars to an array of inkwell numbers
		protected int[][][] m_arrPatchToInkwellMap;     //first index is ColorBarDefinition, 
		//then patch, and then for tint and overprint patches it is 
		//the index of each inkwell used to create the patches
		//for solids and other types of patches only index 0 is used

		protected ColorBarDefinition[] m_ColorBarDefinitions;   //tells me which cbars and which patches

		/// <summary>
		/// Builds the map from CBDefs and stores that same array as m_ColorBarDefinitions, so a
		/// definition index means the same bar in both; a null CBDefs throws when its Length is
		/// read, and null entries get a null map row.
		/// </summary>
		public ColorBarModifier(ColorBarDefinition[] CBDefs)
		{
			CreateInitialPatchToInkwellMapForAllSegments(CBDefs);
			m_ColorBarDefinitions = CBDefs;

		} //Constructor
		/// <summary>
		/// Default constructor for those classes that derive from this class
		/// </summary>
		protected ColorBarModifier()
		{
		} //Constructor

		#endregion

		#region Members
		/// <summary>
		/// Rebuilds the map row for definitions[index] from its patches' current inkwells, which
		/// discards the recorded original inkwells for that bar. The index must already exist in
		/// m_arrPatchToInkwellMap, so definitions must line up with the array the map was sized
		/// for; a null entry leaves the existing row untouched.
		/// </summary>
		public void ResetPatchToInkwellMap(ColorBarDefinition[] definitions, int index)
		{
			if (definitions[index] != null)
			{
				// The row is replaced by a fresh array sized to the bar's patch count, with one
				// entry per patch in list order.
				m_arrPatchToInkwellMap[index] = new int[definitions[index].ColorBarSegment.Patches.Count][];
				for (int i = 0; i < definitions[index].ColorBarSegment.Patches.Count; i++)
				{
					Patch p = (Patch)definitions[index].ColorBarSegment.Patches[i];
					// Patches that carry no inkwell get the single marker -1, which
					// UpdateColorBarWithNewInkwell rejects.
					if (p.Type == EPatchType.BREAK ||
						p.Type == EPatchType.PAPER ||
						p.Type == EPatchType.NOT_USED)
					{
						int[] noInks = { -1 };
						m_arrPatchToInkwellMap[index][i] = noInks;
					}
					else
					{
						int[] DistinctInks = p.GetInkwellsForPatch();
						// The map holds its own array rather than the one returned by the patch,
						// so changes made through the patch's array cannot reach the recorded
						// original inkwells.
						int[] copyDistinctInks = new int[DistinctInks.Length];
						DistinctInks.CopyTo(copyDistinctInks, 0);
						m_arrPatchToInkwellMap[index][i] = copyDistinctInks;
					}
				}
			}
		}

		/// <summary>
		/// Sizes the outer map to CBDefs.Length and fills every row through ResetPatchToInkwellMap;
		/// rows for null definitions stay null, and UpdateSingleColorBarWithNewInkwell and
		/// ReplaceInkwellInColorBarsWithNewInkwell skip those definitions before reading their row.
		/// </summary>
		private void CreateInitialPatchToInkwellMapForAllSegments(ColorBarDefinition[] CBDefs)
		{
			m_arrPatchToInkwellMap = new int[CBDefs.Length][][];
			for (int j = 0; j < CBDefs.Length; j++)
			{
				ResetPatchToInkwellMap(CBDefs, j);
			}
		}

		/// <summary>
		/// Changes one bar only. The inkwell to replace is read from the map, so it is the inkwell
		/// that patch iPatchIndex started with, not the one it holds now. Example: in the all-type
		/// mock, (1, 0, 10) reads row [1] and turns overprint [1,2] into [10,2], which is sorted to
		/// [2,10]; the other bar keeps inkwell 1.
		/// </summary>
		public virtual void UpdateColorBarWithNewInkwell(int iColorBarIndex, int iPatchIndex, int iNewInkWellNumber)
		{
			//this is done when an inkwell is changed for one color bar, but it's not changed for all color bars
			//which, is usually an error
			int iCurrentInkWellNumber = -1;
			int[] intPatchDefinition = m_arrPatchToInkwellMap[iColorBarIndex][iPatchIndex];

			// Only one-element rows that are not the -1 marker are accepted; multi-ink rows
			// (overprints, gray tints) and no-ink rows throw, as the badPatchTypes test checks for
			// indexes 3, 5, 6 and 7.
			if (intPatchDefinition.Length == 1 && intPatchDefinition[0] != -1)
			{
				//SOLID PATCH 
				iCurrentInkWellNumber = intPatchDefinition[0];
			}
			else
			{
				throw new ApplicationException("only solid and tint patches can be changed");
			}

			// The original inkwell is then handled like a caller-supplied one, so the change
			// reaches every patch of this bar that started with it, not just iPatchIndex.
			UpdateSingleColorBarWithNewInkwell(iColorBarIndex, iCurrentInkWellNumber, iNewInkWellNumber);

		}

		/// <summary>
		/// Updates the color bar in the array of dColorBarDefinitions with a new ink number IF
		/// the colorbar is using the inkwell iInkWellNumber
		/// iInkWellNumber - the inkwell to be replaced
		/// iNewInkWellNumber - what the inkwell is being replaced with
		/// </summary>
		/// <param name="iInkWellNumber">the inkwell to be replaced</param>
		/// <param name="iNewInkWellNumber">what the inkwell is changing to</param>
		public virtual void UpdateSingleColorBarWithNewInkwell(int iCBDef, int iInkWellNumber, int iNewInkWellNumber)
		{
			// Matches by original inkwell: every slot whose map entry equals iInkWellNumber is
			// replaced through the definition, whatever that slot holds now, so repeated calls
			// with the same original number keep working after earlier replacements. A null
			// definition makes the call a no-op.
			if (m_ColorBarDefinitions[iCBDef] == null)
				return;


			for (int i = 0; i < m_ColorBarDefinitions[iCBDef].ColorBarSegment.Patches.Count; i++)
			{
				Patch p = (Patch)m_ColorBarDefinitions[iCBDef].ColorBarSegment.Patches[i];
				// Patches whose inkwell array is null (paper in the mocks) are skipped, so their
				// -1 marker row is never read here.
				if (p.GetInkwellsForPatch() != null)
				{
					//go through each inkwell in that patch
					for (int j = 0; j < p.GetInkwellsForPatch().Length; j++)
					{
						// Slot j of the patch and entry j of the map row describe the same slot,
						// because the sort below reorders both together.
						if (iInkWellNumber == m_arrPatchToInkwellMap[iCBDef][i][j])
						{
							//the old inkwell exists in this patch
							m_ColorBarDefinitions[iCBDef].ReplacePatchInColorBarWithNewInkwell(i, j, iNewInkWellNumber);

						}
					}
					// Runs for every patch that has inkwells, changed or not; if a patch's
					// inkwells are already in order and unchanged, both the patch and its row stay
					// as they are.
					UpdatePatchToInkWellMapAndReplaceInkWells(iCBDef, i, p);
				}
			}
		}

		/// <summary>
		/// Sorts the patch's inkwells ascending and reorders its map row the same way, so each
		/// recorded original inkwell stays with its slot. Example: overprint [2,3] has row [2,3];
		/// setting slot 0 to 6 gives [6,3]; the keys (6,0)-&gt;2 and (3,1)-&gt;3 sort to
		/// (3,1),(6,0), so the patch becomes [3,6] and the row becomes [3,2].
		/// </summary>
		private void UpdatePatchToInkWellMapAndReplaceInkWells(int iCBDef, int iPatch, Patch patch)
		{
			//need to sort the inkwell numbers within the ink number needs to be in ascedning order
			ArrayList listOfInks = new ArrayList(patch.GetInkwellsForPatch());
			ArrayList listOfoldInkMaps = new ArrayList(m_arrPatchToInkwellMap[iCBDef][iPatch]);


			// The row and the patch must have the same number of slots; if they differ, the method
			// throws before anything is changed.
			if (listOfInks.Count != listOfoldInkMaps.Count)
				throw new ApplicationException("invalid patch information");

			// Each key pairs a current inkwell with its slot index and maps to that slot's
			// recorded original inkwell. The keys compare by reference, and the lookups below
			// reuse the same key objects taken from Keys, so equal inkwell numbers in different
			// slots stay separate entries.
			Hashtable hashOldIndexToNewIndex = new Hashtable();

			for (int j = 0; j < listOfInks.Count; j++)
			{
				int inkWellNumber = (int)listOfInks[j];
				hashOldIndexToNewIndex.Add(new InkWellNumberAndIndex(inkWellNumber, j), listOfoldInkMaps[j]);
			}

			ArrayList aKeys = new ArrayList(hashOldIndexToNewIndex.Keys);
			// Orders keys by inkwell number and then by original slot index, so equal inkwells
			// keep their relative order: with patch [1,1,1] and row [2,3,4], the row stays
			// [2,3,4].
			aKeys.Sort();

			//now replace each inkwell in the patch and update the patchToInkwell map
			for (int i = 0; i < aKeys.Count; i++)
			{
				// Writes the sorted inkwell numbers back into the patch slot by slot.
				patch.ReplaceInkWell(i, ((InkWellNumberAndIndex)aKeys[i]).Number);

			}

			//new replace positions for each ink well in the patch to ink well map
			for (int k = 0; k < listOfoldInkMaps.Count; k++)
			{
				// Slot k of the row receives the original inkwell carried by the k-th sorted key,
				// which matches the inkwell just written to patch slot k.
				m_arrPatchToInkwellMap[iCBDef][iPatch][k] = (int)hashOldIndexToNewIndex[aKeys[k]];
			}

		}

		/// <summary>
		/// Sorts the patch's inkwells ascending in place through ReplaceInkWell; unlike
		/// UpdatePatchToInkWellMapAndReplaceInkWells, it leaves the map untouched.
		/// </summary>
		private static void SortInkWellsInPatch(Patch patch)
		{
			ArrayList listOfInks = new ArrayList(patch.GetInkwellsForPatch());
			listOfInks.Sort();

			for (int i = 0; i < listOfInks.Count; i++)
			{
				patch.ReplaceInkWell(i, (int)listOfInks[i]);
			}

		}

		/// <summary>
		/// Searches for all the patches in the array of patch definitions and replaces the inkwell in the patch
		/// with another inkwell IF it matches the replace inkwell number
		/// </summary>
		/// <param name="iInkwellToReplace"></param>
		/// <param name="iNewInkwell"></param>
		public virtual void ReplaceInkwellInColorBarsWithNewInkwell(int iInkwellToReplace, int iNewInkwell)
		{
			// Works across all bars and matches by current inkwell rather than by the map: every
			// slot whose inkwell equals iInkwellToReplace is set to iNewInkwell. The map's values
			// are only reordered, never rewritten, so a later UpdateSingleColorBarWithNewInkwell
			// still finds slots by the inkwell they started with. Example: gray tint [1,2,3] with
			// 1 replaced by 10 becomes [2,3,10] with row [2,3,1]; replacing 10 with 1 restores
			// [1,2,3] and [1,2,3].
			for (int i = 0; i < m_ColorBarDefinitions.Length; i++)
			{
				if (m_ColorBarDefinitions[i] != null)
				{
					for (int j = 0; j < m_ColorBarDefinitions[i].ColorBarSegment.Patches.Count; j++)
					{
						Patch p = (Patch)m_ColorBarDefinitions[i].ColorBarSegment.Patches[j];
						bool haveToSort = false;
						if (p.GetInkwellsForPatch() != null)
						{
							//go through each sheet color
							for (int k = 0; k < p.GetInkwellsForPatch().Length; k++)
							{
								// Compares against the patch's inkwell as it is now, so a slot
								// already switched away from iInkwellToReplace is not matched.
								if (iInkwellToReplace == p.GetInkwellsForPatch()[k])
								{
									//we don't need to replace the inkwell in the patchTo inkwellMap
									m_ColorBarDefinitions[i].ReplacePatchInColorBarWithNewInkwell(j, k, iNewInkwell);
									haveToSort = true;
								}
							}
							// Sorting runs only when a slot changed, so untouched patches and
							// their rows keep their order.
							if (haveToSort)
							{
								UpdatePatchToInkWellMapAndReplaceInkWells(i, j, p);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Sort key for one inkwell slot: the inkwell number now in the slot and the slot's
		/// position before sorting.
		/// </summary>
		private class InkWellNumberAndIndex : IComparable
		{
			int m_iNumber;
			int m_iIndex;

			public InkWellNumberAndIndex(int iNumber, int iIndex)
			{
				m_iNumber = iNumber;
				m_iIndex = iIndex;
			}

			public int Number
			{
				get { return m_iNumber; }
			}

			/// <summary>
			/// Orders by Number and then by m_iIndex, so two slots holding the same inkwell keep
			/// their original order. Any argument that is not an InkWellNumberAndIndex, null
			/// included, throws ArgumentException.
			/// </summary>
			public int CompareTo(Object obj)
			{
				InkWellNumberAndIndex other = obj as InkWellNumberAndIndex;
				if (other == null)
				{
					throw new ArgumentException("Obj must be InkWellNumber");
				}

				if (this.Number < other.Number)
				{
					return -1;
				}
				else if (this.Number > other.Number)
				{
					return 1;
				}
				else if (m_iIndex > other.m_iIndex)
				{
					return 1;
				}
				else
				{
					//never returns 0
					return -1;
				}
			}
		}
		#endregion

		#region Tests
		/// <summary>
		/// Nested inside ColorBarModifier so the tests can read the private map and call the
		/// private UpdatePatchToInkWellMapAndReplaceInkWells directly.
		/// </summary>
		[TestFixture]
		public class ColorBarModifierTest
		{


			[Test]
			public void testUpdatePatchToInkWellMapAndReplaceInkWells()
			{
				// Checks that the map row is reordered together with the patch rather than left
				// where it was.
				Patch patch = Patch.CreateOverPrint(2, 3, 5.0d, 5.0d, true, 1);
				ColorBarDefinition a =
					new ColorBarDefinition("", EColorbarType.NormalBar, "", 5.0d, 5.0d, new ColorBarSegment(patch), new ApplicationOptionsMock());

				ColorBarModifier cbm = new ColorBarModifier(new ColorBarDefinition[] { a });
				int[] arrInks = cbm.m_arrPatchToInkwellMap[0][0];
				Assert.AreEqual(2, arrInks[0]);
				Assert.AreEqual(3, arrInks[1]);

				//replace the first one
				a.ReplacePatchInColorBarWithNewInkwell(0, 0, 6);

				cbm.UpdatePatchToInkWellMapAndReplaceInkWells(0, 0, patch);

				arrInks = patch.GetInkwellsForPatch();
				Assert.AreEqual(3, arrInks[0]);
				Assert.AreEqual(6, arrInks[1]);

				arrInks = cbm.m_arrPatchToInkwellMap[0][0];
				Assert.AreEqual(3, arrInks[0]);
				Assert.AreEqual(2, arrInks[1]);

			}

			[Test]
			public void testUpdatePatchToInkWellMapAndReplaceInkWells_SameValue()
			{
				// Setting all three slots to 1 exercises the tie-break, because ordering by slot
				// index keeps the row [2,3,4]; setting them back to 2, 3 and 4 shows that the
				// round trip leaves both the patch and the row as built.
				Patch patch = Patch.CreateGraySolid(2, 3, 4, 5.0d, 5.0d, true, 1);
				ColorBarDefinition a =
					new ColorBarDefinition("", EColorbarType.NormalBar, "", 5.0d, 5.0d, new ColorBarSegment(patch), new ApplicationOptionsMock());

				ColorBarModifier cbm = new ColorBarModifier(new ColorBarDefinition[] { a });
				int[] arrInks = cbm.m_arrPatchToInkwellMap[0][0];
				Assert.AreEqual(2, arrInks[0]);
				Assert.AreEqual(3, arrInks[1]);
				Assert.AreEqual(4, arrInks[2]);

				//replace them all with one
				a.ReplacePatchInColorBarWithNewInkwell(0, 0, 1);
				a.ReplacePatchInColorBarWithNewInkwell(0, 1, 1);
				a.ReplacePatchInColorBarWithNewInkwell(0, 2, 1);

				cbm.UpdatePatchToInkWellMapAndReplaceInkWells(0, 0, patch);

				arrInks = patch.GetInkwellsForPatch();
				Assert.AreEqual(1, arrInks[0]);
				Assert.AreEqual(1, arrInks[1]);
				Assert.AreEqual(1, arrInks[2]);


				arrInks = cbm.m_arrPatchToInkwellMap[0][0];
				Assert.AreEqual(2, arrInks[0]);
				Assert.AreEqual(3, arrInks[1]);
				Assert.AreEqual(4, arrInks[2]);


				//replace them all back to orignial
				a.ReplacePatchInColorBarWithNewInkwell(0, 0, 2);
				a.ReplacePatchInColorBarWithNewInkwell(0, 1, 3);
				a.ReplacePatchInColorBarWithNewInkwell(0, 2, 4);

				cbm.UpdatePatchToInkWellMapAndReplaceInkWells(0, 0, patch);

				arrInks = patch.GetInkwellsForPatch();
				Assert.AreEqual(2, arrInks[0]);
				Assert.AreEqual(3, arrInks[1]);
				Assert.AreEqual(4, arrInks[2]);


				arrInks = cbm.m_arrPatchToInkwellMap[0][0];
				Assert.AreEqual(2, arrInks[0]);
				Assert.AreEqual(3, arrInks[1]);
				Assert.AreEqual(4, arrInks[2]);

			}



			[Test]
			public void testUpdateColorBarWithNewInkwell_noOldInkWellParam()
			{
				// Only bar 1 is targeted, so bar a keeps inkwell 1 everywhere, while bar b's
				// patches that started with 1 become 10 and are sorted, e.g. patch 7 goes from
				// [1,2,3] to [2,3,10].
				ColorBarDefinition a = new ColorBarDefinitionMock();
				ColorBarDefinition b = new ColorBarDefinitionWithAllTypePatchMock();
				ColorBarModifier cbm = new ColorBarModifier(new ColorBarDefinition[] { a, b });
				cbm.UpdateColorBarWithNewInkwell(1, 0, 10);

				Assert.AreEqual(1, a.GetPatch(0).GetInkwellsForPatch()[0]);
				Assert.AreEqual(1, a.GetPatch(7).GetInkwellsForPatch()[0]);
				Assert.AreEqual(1, a.GetPatch(217).GetInkwellsForPatch()[0]);
				Assert.AreEqual(2, a.GetPatch(1).GetInkwellsForPatch()[0]);
				Assert.AreEqual(null, a.GetPatch(3).GetInkwellsForPatch());



				Assert.AreEqual(10, b.GetPatch(0).GetInkwellsForPatch()[0]);
				Assert.AreEqual(10, b.GetPatch(2).GetInkwellsForPatch()[0]);
				Assert.AreEqual(2, b.GetPatch(3).GetInkwellsForPatch()[0]);
				Assert.AreEqual(10, b.GetPatch(3).GetInkwellsForPatch()[1]);
				Assert.AreEqual(2, b.GetPatch(7).GetInkwellsForPatch()[0]);
				Assert.AreEqual(3, b.GetPatch(7).GetInkwellsForPatch()[1]);
				Assert.AreEqual(10, b.GetPatch(7).GetInkwellsForPatch()[2]);
				Assert.AreEqual(2, b.GetPatch(8).GetInkwellsForPatch()[0]);
				Assert.AreEqual(3, b.GetPatch(8).GetInkwellsForPatch()[1]);
				Assert.AreEqual(10, b.GetPatch(8).GetInkwellsForPatch()[2]);

				// Patch index 1 of bar a started with inkwell 2, so bar a's inkwell-2 solids
				// become 20 and bar b is unchanged.
				cbm.UpdateColorBarWithNewInkwell(0, 1, 20);
				Assert.AreEqual(20, a.GetPatch(1).GetInkwellsForPatch()[0]);
				Assert.AreEqual(20, a.GetPatch(218).GetInkwellsForPatch()[0]);
				Assert.AreEqual(1, a.GetPatch(0).GetInkwellsForPatch()[0]);
				Assert.AreEqual(3, a.GetPatch(2).GetInkwellsForPatch()[0]);

				Assert.AreEqual(10, b.GetPatch(0).GetInkwellsForPatch()[0]);
				Assert.AreEqual(2, b.GetPatch(1).GetInkwellsForPatch()[0]);
				Assert.AreEqual(2, b.GetPatch(3).GetInkwellsForPatch()[0]);
				Assert.AreEqual(10, b.GetPatch(3).GetInkwellsForPatch()[1]);
				Assert.AreEqual(2, b.GetPatch(7).GetInkwellsForPatch()[0]);
				Assert.AreEqual(3, b.GetPatch(7).GetInkwellsForPatch()[1]);
				Assert.AreEqual(10, b.GetPatch(7).GetInkwellsForPatch()[2]);
				Assert.AreEqual(2, b.GetPatch(8).GetInkwellsForPatch()[0]);
				Assert.AreEqual(3, b.GetPatch(8).GetInkwellsForPatch()[1]);
				Assert.AreEqual(10, b.GetPatch(8).GetInkwellsForPatch()[2]);

				// Bar a's solids that started with 1 become 4; bar b still shows 10 because this
				// call touches bar a only.
				cbm.UpdateColorBarWithNewInkwell(0, 0, 4);
				Assert.AreEqual(4, a.GetPatch(0).GetInkwellsForPatch()[0]);
				Assert.AreEqual(4, a.GetPatch(7).GetInkwellsForPatch()[0]);
				Assert.AreEqual(4, a.GetPatch(217).GetInkwellsForPatch()[0]);
				Assert.AreEqual(20, a.GetPatch(1).GetInkwellsForPatch()[0]);
				Assert.AreEqual(null, a.GetPatch(3).GetInkwellsForPatch());

				Assert.AreEqual(10, b.GetPatch(0).GetInkwellsForPatch()[0]);
				Assert.AreEqual(10, b.GetPatch(2).GetInkwellsForPatch()[0]);
				Assert.AreEqual(2, b.GetPatch(3).GetInkwellsForPatch()[0]);
				Assert.AreEqual(10, b.GetPatch(3).GetInkwellsForPatch()[1]);
				Assert.AreEqual(2, b.GetPatch(7).GetInkwellsForPatch()[0]);
				Assert.AreEqual(3, b.GetPatch(7).GetInkwellsForPatch()[1]);
				Assert.AreEqual(10, b.GetPatch(7).GetInkwellsForPatch()[2]);
				Assert.AreEqual(2, b.GetPatch(8).GetInkwellsForPatch()[0]);
				Assert.AreEqual(3, b.GetPatch(8).GetInkwellsForPatch()[1]);
				Assert.AreEqual(10, b.GetPatch(8).GetInkwellsForPatch()[2]);
			}

			[Test]
			public void testUpdateSingleColorBarWithNewInkwell()
			{
				ColorBarDefinition a = new ColorBarDefinitionMock();
				ColorBarDefinition b = new ColorBarDefinitionWithAllTypePatchMock();
				ColorBarModifier cbm = new ColorBarModifier(new ColorBarDefinition[] { a, b });
				// Same scenario as the previous test, but the original inkwell is named directly,
				// so (1, 1, 10) matches the bar b slots that started with 1.
				cbm.UpdateSingleColorBarWithNewInkwell(1, 1, 10);

				Assert.AreEqual(1, a.GetPatch(0).GetInkwellsForPatch()[0]);
				Assert.AreEqual(1, a.GetPatch(7).GetInkwellsForPatch()[0]);
				Assert.AreEqual(1, a.GetPatch(217).GetInkwellsForPatch()[0]);
				Assert.AreEqual(2, a.GetPatch(1).GetInkwellsForPatch()[0]);
				Assert.AreEqual(null, a.GetPatch(3).GetInkwellsForPatch());



				Assert.AreEqual(10, b.GetPatch(0).GetInkwellsForPatch()[0]);
				Assert.AreEqual(10, b.GetPatch(2).GetInkwellsForPatch()[0]);
				Assert.AreEqual(2, b.GetPatch(3).GetInkwellsForPatch()[0]);
				Assert.AreEqual(10, b.GetPatch(3).GetInkwellsForPatch()[1]);
				Assert.AreEqual(2, b.GetPatch(7).GetInkwellsForPatch()[0]);
				Assert.AreEqual(3, b.GetPatch(7).GetInkwellsForPatch()[1]);
				Assert.AreEqual(10, b.GetPatch(7).GetInkwellsForPatch()[2]);
				Assert.AreEqual(2, b.GetPatch(8).GetInkwellsForPatch()[0]);
				Assert.AreEqual(3, b.GetPatch(8).GetInkwellsForPatch()[1]);
				Assert.AreEqual(10, b.GetPatch(8).GetInkwellsForPatch()[2]);

				cbm.UpdateSingleColorBarWithNewInkwell(0, 2, 20);
				Assert.AreEqual(20, a.GetPatch(1).GetInkwellsForPatch()[0]);
				Assert.AreEqual(20, a.GetPatch(218).GetInkwellsForPatch()[0]);
				Assert.AreEqual(1, a.GetPatch(0).GetInkwellsForPatch()[0]);
				Assert.AreEqual(3, a.GetPatch(2).GetInkwellsForPatch()[0]);

				Assert.AreEqual(10, b.GetPatch(0).GetInkwellsForPatch()[0]);
				Assert.AreEqual(2, b.GetPatch(1).GetInkwellsForPatch()[0]);
				Assert.AreEqual(2, b.GetPatch(3).GetInkwellsForPatch()[0]);
				Assert.AreEqual(10, b.GetPatch(3).GetInkwellsForPatch()[1]);
				Assert.AreEqual(2, b.GetPatch(7).GetInkwellsForPatch()[0]);
				Assert.AreEqual(3, b.GetPatch(7).GetInkwellsForPatch()[1]);
				Assert.AreEqual(10, b.GetPatch(7).GetInkwellsForPatch()[2]);
				Assert.AreEqual(2, b.GetPatch(8).GetInkwellsForPatch()[0]);
				Assert.AreEqual(3, b.GetPatch(8).GetInkwellsForPatch()[1]);
				Assert.AreEqual(10, b.GetPatch(8).GetInkwellsForPatch()[2]);

				// Finds bar a's solids by their original inkwell 1, which they still hold, and
				// sets them to 4.
				cbm.UpdateSingleColorBarWithNewInkwell(0, 1, 4);
				Assert.AreEqual(4, a.GetPatch(0).GetInkwellsForPatch()[0]);
				Assert.AreEqual(4, a.GetPatch(7).GetInkwellsForPatch()[0]);
				Assert.AreEqual(4, a.GetPatch(217).GetInkwellsForPatch()[0]);
				Assert.AreEqual(20, a.GetPatch(1).GetInkwellsForPatch()[0]);
				Assert.AreEqual(null, a.GetPatch(3).GetInkwellsForPatch());

				Assert.AreEqual(10, b.GetPatch(0).GetInkwellsForPatch()[0]);
				Assert.AreEqual(10, b.GetPatch(2).GetInkwellsForPatch()[0]);
				Assert.AreEqual(2, b.GetPatch(3).GetInkwellsForPatch()[0]);
				Assert.AreEqual(10, b.GetPatch(3).GetInkwellsForPatch()[1]);
				Assert.AreEqual(2, b.GetPatch(7).GetInkwellsForPatch()[0]);
				Assert.AreEqual(3, b.GetPatch(7).GetInkwellsForPatch()[1]);
				Assert.AreEqual(10, b.GetPatch(7).GetInkwellsForPatch()[2]);
				Assert.AreEqual(2, b.GetPatch(8).GetInkwellsForPatch()[0]);
				Assert.AreEqual(3, b.GetPatch(8).GetInkwellsForPatch()[1]);
				Assert.AreEqual(10, b.GetPatch(8).GetInkwellsForPatch()[2]);

			}

			[Test]
			public void testUpdateColorBarWithNewInkwell_noOldInkWellParam_badPatchTypes()
			{
				ColorBarDefinition a = new ColorBarDefinitionMock();
				ColorBarDefinition b = new ColorBarDefinitionWithAllTypePatchMock();
				ColorBarModifier cbm = new ColorBarModifier(new ColorBarDefinition[] { a, b });
				try
				{
					// Index 3 is an overprint, whose row has two entries.
					cbm.UpdateColorBarWithNewInkwell(1, 3, 10);
					Assert.Fail("Should have thrown");
				}
				catch (ApplicationException)
				{
				}

				try
				{
					// Index 5 is a not-used patch, whose row is the -1 marker.
					cbm.UpdateColorBarWithNewInkwell(1, 5, 10);
					Assert.Fail("Should have thrown");
				}
				catch (ApplicationException)
				{
				}

				try
				{
					// Index 6 is paper, whose row is also the -1 marker.
					cbm.UpdateColorBarWithNewInkwell(1, 6, 10);
					Assert.Fail("Should have thrown");
				}
				catch (ApplicationException)
				{
				}

				try
				{
					// Index 7 is a gray tint, whose row has three entries.
					cbm.UpdateColorBarWithNewInkwell(1, 7, 10);
					Assert.Fail("Should have thrown");
				}
				catch (ApplicationException)
				{
				}

			}

			[Test]
			public void testUpdateColorBarWithNewInkwell()
			{
				ColorBarDefinition a = new ColorBarDefinitionMock();
				ColorBarDefinition b = new ColorBarDefinitionWithAllTypePatchMock();
				ColorBarModifier cbm = new ColorBarModifier(new ColorBarDefinition[] { a, b });
				cbm.UpdateColorBarWithNewInkwell(0, 0, 10);
				cbm.UpdateColorBarWithNewInkwell(1, 0, 10);
				Assert.AreEqual(10, a.GetPatch(0).GetInkwellsForPatch()[0]);
				Assert.AreEqual(10, a.GetPatch(7).GetInkwellsForPatch()[0]);
				Assert.AreEqual(10, a.GetPatch(217).GetInkwellsForPatch()[0]);
				Assert.AreEqual(2, a.GetPatch(1).GetInkwellsForPatch()[0]);
				Assert.AreEqual(null, a.GetPatch(3).GetInkwellsForPatch());

				Assert.AreEqual(10, b.GetPatch(0).GetInkwellsForPatch()[0]);
				Assert.AreEqual(10, b.GetPatch(2).GetInkwellsForPatch()[0]);
				Assert.AreEqual(2, b.GetPatch(3).GetInkwellsForPatch()[0]);
				Assert.AreEqual(10, b.GetPatch(3).GetInkwellsForPatch()[1]);
				Assert.AreEqual(2, b.GetPatch(7).GetInkwellsForPatch()[0]);
				Assert.AreEqual(3, b.GetPatch(7).GetInkwellsForPatch()[1]);
				Assert.AreEqual(10, b.GetPatch(7).GetInkwellsForPatch()[2]);
				Assert.AreEqual(2, b.GetPatch(8).GetInkwellsForPatch()[0]);
				Assert.AreEqual(3, b.GetPatch(8).GetInkwellsForPatch()[1]);
				Assert.AreEqual(10, b.GetPatch(8).GetInkwellsForPatch()[2]);

				// Matching on the map finds slots by original inkwell 2 even after sorting has
				// moved them: bar b patch 7, [2,3,10] with row [2,3,1], becomes [20,3,10] and is
				// sorted to [3,10,20] with row [3,1,2].
				cbm.UpdateColorBarWithNewInkwell(0, 1, 20);
				cbm.UpdateColorBarWithNewInkwell(1, 1, 20);
				Assert.AreEqual(20, a.GetPatch(1).GetInkwellsForPatch()[0]);
				Assert.AreEqual(20, a.GetPatch(218).GetInkwellsForPatch()[0]);
				Assert.AreEqual(10, a.GetPatch(0).GetInkwellsForPatch()[0]);
				Assert.AreEqual(3, a.GetPatch(2).GetInkwellsForPatch()[0]);

				Assert.AreEqual(10, b.GetPatch(0).GetInkwellsForPatch()[0]);
				Assert.AreEqual(20, b.GetPatch(1).GetInkwellsForPatch()[0]);
				Assert.AreEqual(10, b.GetPatch(3).GetInkwellsForPatch()[0]);
				Assert.AreEqual(20, b.GetPatch(3).GetInkwellsForPatch()[1]);
				Assert.AreEqual(3, b.GetPatch(7).GetInkwellsForPatch()[0]);
				Assert.AreEqual(10, b.GetPatch(7).GetInkwellsForPatch()[1]);
				Assert.AreEqual(20, b.GetPatch(7).GetInkwellsForPatch()[2]);
				Assert.AreEqual(3, b.GetPatch(8).GetInkwellsForPatch()[0]);
				Assert.AreEqual(10, b.GetPatch(8).GetInkwellsForPatch()[1]);
				Assert.AreEqual(20, b.GetPatch(8).GetInkwellsForPatch()[2]);

				// Setting original inkwell 1 back to 1 touches the slot that now holds 10: patch 7
				// [3,10,20] becomes [3,1,20] and is sorted to [1,3,20].
				cbm.UpdateColorBarWithNewInkwell(0, 0, 1);
				cbm.UpdateColorBarWithNewInkwell(1, 0, 1);
				Assert.AreEqual(1, a.GetPatch(0).GetInkwellsForPatch()[0]);
				Assert.AreEqual(1, a.GetPatch(7).GetInkwellsForPatch()[0]);
				Assert.AreEqual(1, a.GetPatch(217).GetInkwellsForPatch()[0]);
				Assert.AreEqual(20, a.GetPatch(1).GetInkwellsForPatch()[0]);
				Assert.AreEqual(null, a.GetPatch(3).GetInkwellsForPatch());

				Assert.AreEqual(1, b.GetPatch(0).GetInkwellsForPatch()[0]);
				Assert.AreEqual(1, b.GetPatch(2).GetInkwellsForPatch()[0]);
				Assert.AreEqual(1, b.GetPatch(3).GetInkwellsForPatch()[0]);
				Assert.AreEqual(20, b.GetPatch(3).GetInkwellsForPatch()[1]);
				Assert.AreEqual(1, b.GetPatch(7).GetInkwellsForPatch()[0]);
				Assert.AreEqual(3, b.GetPatch(7).GetInkwellsForPatch()[1]);
				Assert.AreEqual(20, b.GetPatch(7).GetInkwellsForPatch()[2]);
				Assert.AreEqual(1, b.GetPatch(8).GetInkwellsForPatch()[0]);
				Assert.AreEqual(3, b.GetPatch(8).GetInkwellsForPatch()[1]);
				Assert.AreEqual(20, b.GetPatch(8).GetInkwellsForPatch()[2]);
			}

			[Test]
			public void testReplaceInkwellInColorBarsWithNewInkwell()
			{
				ColorBarDefinition a = new ColorBarDefinitionMock();
				ColorBarDefinition b = new ColorBarDefinitionWithAllTypePatchMock();
				ColorBarModifier cbm = new ColorBarModifier(new ColorBarDefinition[] { a, b });
				// Matches on current inkwell across both bars, so every 1 in a and b becomes 10.
				cbm.ReplaceInkwellInColorBarsWithNewInkwell(1, 10);
				Assert.AreEqual(a.GetPatch(0).GetInkwellsForPatch()[0], 10);
				Assert.AreEqual(a.GetPatch(7).GetInkwellsForPatch()[0], 10);
				Assert.AreEqual(a.GetPatch(217).GetInkwellsForPatch()[0], 10);
				Assert.AreEqual(a.GetPatch(1).GetInkwellsForPatch()[0], 2);
				Assert.AreEqual(a.GetPatch(3).GetInkwellsForPatch(), null);

				Assert.AreEqual(b.GetPatch(0).GetInkwellsForPatch()[0], 10);
				Assert.AreEqual(b.GetPatch(2).GetInkwellsForPatch()[0], 10);
				Assert.AreEqual(b.GetPatch(3).GetInkwellsForPatch()[0], 2);
				Assert.AreEqual(b.GetPatch(3).GetInkwellsForPatch()[1], 10);
				Assert.AreEqual(b.GetPatch(7).GetInkwellsForPatch()[0], 2);
				Assert.AreEqual(b.GetPatch(7).GetInkwellsForPatch()[1], 3);
				Assert.AreEqual(b.GetPatch(7).GetInkwellsForPatch()[2], 10);
				Assert.AreEqual(b.GetPatch(8).GetInkwellsForPatch()[0], 2);
				Assert.AreEqual(b.GetPatch(8).GetInkwellsForPatch()[1], 3);
				Assert.AreEqual(b.GetPatch(8).GetInkwellsForPatch()[2], 10);



				// Replacing the current 10 with 1 sorts each multi-ink patch back to its built
				// order, e.g. b patch 7 goes from [2,3,10] to [1,2,3].
				cbm.ReplaceInkwellInColorBarsWithNewInkwell(10, 1);

				Assert.AreEqual(a.GetPatch(0).GetInkwellsForPatch()[0], 1);
				Assert.AreEqual(a.GetPatch(7).GetInkwellsForPatch()[0], 1);
				Assert.AreEqual(a.GetPatch(217).GetInkwellsForPatch()[0], 1);
				Assert.AreEqual(a.GetPatch(1).GetInkwellsForPatch()[0], 2);
				Assert.AreEqual(a.GetPatch(3).GetInkwellsForPatch(), null);

				Assert.AreEqual(b.GetPatch(0).GetInkwellsForPatch()[0], 1);
				Assert.AreEqual(b.GetPatch(2).GetInkwellsForPatch()[0], 1);
				Assert.AreEqual(b.GetPatch(3).GetInkwellsForPatch()[0], 1);
				Assert.AreEqual(b.GetPatch(7).GetInkwellsForPatch()[0], 1);
				Assert.AreEqual(b.GetPatch(7).GetInkwellsForPatch()[1], 2);
				Assert.AreEqual(b.GetPatch(7).GetInkwellsForPatch()[2], 3);
				Assert.AreEqual(b.GetPatch(8).GetInkwellsForPatch()[0], 1);
				Assert.AreEqual(b.GetPatch(8).GetInkwellsForPatch()[1], 2);
				Assert.AreEqual(b.GetPatch(8).GetInkwellsForPatch()[2], 3);

			}

			#region color bar definition mock classes

			/// <summary>
			/// Adds 32 groups of seven patches (solids of inkwells 1 to 5 and two paper patches),
			/// then two more solids, 226 patches in all; the tests expect its paper patches to have
			/// no inkwell array.
			/// </summary>
			public class ColorBarDefinitionMock : ColorBarDefinition
			{
				protected const int NUM_ZONES = 32;
				protected const int PATCH_WIDTHMM = 5;

				public ColorBarDefinitionMock()
				{
					//need to add application options
					_applicationOptions = new ApplicationOptionsMock();
					for (int i = 0; i < NUM_ZONES; i++)
					{
						AddPatch(Patch.CreateSolid(1, PATCH_WIDTHMM, 5.0d, true, i));
						AddPatch(Patch.CreateSolid(2, PATCH_WIDTHMM, 5.0d, true, i + 1));
						AddPatch(Patch.CreateSolid(3, PATCH_WIDTHMM, 5.0d, true, i + 2));
						AddPatch(Patch.CreatePaper(PATCH_WIDTHMM, 5.0d, true, i + 3));
						AddPatch(Patch.CreateSolid(4, PATCH_WIDTHMM, 5.0d, true, i + 4));
						AddPatch(Patch.CreatePaper(PATCH_WIDTHMM - 2, 5.0d, false, i + 5));
						AddPatch(Patch.CreateSolid(5, PATCH_WIDTHMM, 5.0d, true, i + 6));

					}
					AddPatch(Patch.CreateSolid(1, PATCH_WIDTHMM, 5.0d, true, 217));
					AddPatch(Patch.CreateSolid(2, PATCH_WIDTHMM, 5.0d, true, 218));
				}

			}



			/// <summary>
			/// Nine patches covering the kinds the modifier treats differently: 0 and 1 are solids,
			/// 2 and 4 single-ink tints, 3 a two-ink overprint of 1 and 2, 5 not used, 6 paper, and
			/// 7 and 8 gray tints of inkwells 1, 2 and 3.
			/// </summary>
			public class ColorBarDefinitionWithAllTypePatchMock : ColorBarDefinition
			{
				public ColorBarDefinitionWithAllTypePatchMock()
				{
					//need to add application options
					_applicationOptions = new ApplicationOptionsMock();
					AddPatch(Patch.CreateSolid(1, 4.0d, 5.0d, true, 0));
					AddPatch(Patch.CreateSolid(2, 4.0d, 5.0d, true, 1));
					AddPatch(Patch.CreateTint(1, 50, 4.0d, 5.0d, true, 2));
					AddPatch(Patch.CreateOverPrint(1, 2, 4.0d, 5.0d, true, 3));
					AddPatch(Patch.CreateTint(2, 50, 4.0d, 5.0d, true, 4));
					AddPatch(Patch.CreateNotUsed(4.0d, 5.0d, 5));
					AddPatch(Patch.CreatePaper(4.0d, 5.0d, true, 6));
					AddPatch(Patch.CreateGrayTint(1, 2, 3, 100, 100, 100, 4.0d, 5.0d, true, 7));
					AddPatch(Patch.CreateGrayTint(1, 2, 3, 50, 50, 50, 4.0d, 5.0d, true, 8));

				}

			}
			#endregion

		}
		#endregion

	}
}
