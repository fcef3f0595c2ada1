/*
 * Chooses which of N rain chasers are visible on each loop. The constructor enumerates every
 * pattern with exactly nbGaps chasers hidden, then links each pattern to the patterns allowed to
 * follow it under CanMergeRainAspects. OnLoop is called once per chaser: index 0 picks a random
 * successor of the current pattern, and every index then reads its own visibility from the current
 * pattern. So chaser 0 has to loop before the others in a cycle for them to see the new pattern.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

using Base;

namespace PlatformBase
{
    public class RainChaserManager
    {
        int m_nbRainChasers;
        public int NbRainChasers
        {
            get { return m_nbRainChasers; }
        }
        int m_nbGaps;

        /// <summary>
        /// Indexed as [pattern][chaser]; true means the chaser is visible.
        /// </summary>
        bool[][] m_rainAspects;
        /// <summary>
        /// For each pattern, the indices of the patterns that may follow it; every list includes
        /// the pattern itself.
        /// </summary>
        List<int>[] m_rainAspectCorrespondances;
        /// <summary>
        /// Starts at pattern 0, which by enumeration order hides the first nbGaps chasers, or hides
        /// none when nbGaps is 0.
        /// </summary>
        int m_currentAspect;

        public RainChaserManager(int a_nbRainChasers, int a_nbGaps)
        {
            m_nbRainChasers = a_nbRainChasers;
            m_nbGaps = a_nbGaps;
            m_currentAspect = 0;

#region FillPossibilities
            // Start from all-visible; FillPossibilities hides slots in copies of this array.
            bool[] emptyPossibility = new bool[m_nbRainChasers];
            for (int i = 0; i < m_nbRainChasers; ++i)
            {
                emptyPossibility[i] = true;
            }
            
            List<bool[]> rainPossibilities = new List<bool[]>();
            int addedType = 0;
            int numberOfTypes = a_nbGaps;

            FillPossibilities(ref rainPossibilities, ref emptyPossibility, addedType, numberOfTypes);

            // Copies each pattern into its own array, so m_rainAspects shares no array with the
            // recursion.
            m_rainAspects = new bool[rainPossibilities.Count][];
            for (int i = 0; i < rainPossibilities.Count; ++i)
            {
                m_rainAspects[i] = new bool[m_nbRainChasers];
                for (int j = 0; j < m_nbRainChasers; ++j)
                {
                    m_rainAspects[i][j] = rainPossibilities[i][j];
                }
            }
#endregion

#region FillCorrespondances
            FillCorrespondances();
#endregion
        }

        public void OnLoop(int a_rainChaserIndex, ref ChaserInfo a_chaserInfo)
        {
            if (a_rainChaserIndex == 0)
            {
                // Picks a successor uniformly from the allowed list, using a new Random seeded
                // from the current millisecond (0 to 999) on each call.
                int nextIdx = (new Random(DateTime.Now.Millisecond)).Next(m_rainAspectCorrespondances[m_currentAspect].Count);
                m_currentAspect = m_rainAspectCorrespondances[m_currentAspect][nextIdx];
            }

            // Every index, slot 0 included, reads from the pattern as it stands after any change
            // above.
            a_chaserInfo.Visible = m_rainAspects[m_currentAspect][a_rainChaserIndex];  
        }

        /// <summary>
        /// Recursive choose-k enumeration: at each slot it either hides that slot or leaves it
        /// visible, then moves to the next slot. With 3 chasers and 1 gap it yields hide 0, hide 1,
        /// hide 2, in that order.
        /// </summary>
        void FillPossibilities(ref List<bool[]> o_possibilities, ref bool[] a_possibility, int a_addedType, int a_numberOfTypes)
        {
            if (a_numberOfTypes == 0)
            {
                o_possibilities.Add(a_possibility);
            }
            else
            {
                // All slots are used up before every gap has been placed, so this branch adds
                // nothing.
                if (a_addedType >= m_nbRainChasers)
                {
                    return;
                }

                bool[] possibilityWithAnotherGap = new bool[m_nbRainChasers];
                for (int i = 0; i < m_nbRainChasers; i++)
                {
                    possibilityWithAnotherGap[i] = a_possibility[i];
                }
                // The copy lets the sibling branch below keep this slot visible in the original
                // array.
                possibilityWithAnotherGap[a_addedType] = false;
                FillPossibilities(ref o_possibilities, ref possibilityWithAnotherGap, a_addedType + 1, a_numberOfTypes - 1);

                // Leaves this slot visible and tries to place the same number of gaps further
                // along.
                FillPossibilities(ref o_possibilities, ref a_possibility, a_addedType + 1, a_numberOfTypes);
            }
        }

        void FillCorrespondances()
        {
            m_rainAspectCorrespondances = new List<int>[m_rainAspects.Length];

            for (int i = 0; i < m_rainAspectCorrespondances.Length; i++)
            {
                m_rainAspectCorrespondances[i] = new List<int>();
                bool[] possibilityToTest = m_rainAspects[i];
                // j == i is tested too; a pattern always passes against itself, so no successor
                // list is empty.
                for (int j = 0; j < m_rainAspectCorrespondances.Length; j++)
                {
                    bool[] nextPossibility = m_rainAspects[j];
                    if (CanMergeRainAspects(possibilityToTest, nextPossibility))
                    {
                        m_rainAspectCorrespondances[i].Add(j);
                    }
                }
            }
        }

        /// <summary>
        /// Fails when some gap in a_p1 has no gap in a_p2 at the same slot or at a neighbour, with
        /// slots past either end counting as visible; gaps may therefore shift by at most one slot.
        /// With 4 chasers and 1 gap, a gap at slot 1 may be followed by a gap at 0, 1 or 2, and a
        /// gap at 0 by a gap at 0 or 1.
        /// </summary>
        bool CanMergeRainAspects(bool[] a_p1, bool[] a_p2)
        {
            for (int i = 0; i < m_nbRainChasers; i++)
            {
                if (!a_p1[i])
                {
                    if (i == 0 || a_p2[i - 1])
                    {
                        if (a_p2[i])
                        {
                            if (i == m_nbRainChasers - 1 || a_p2[i + 1])
                            {
                                return false;
                            }
                        }
                    }
                }
            }

            return true;
        }
    }
}
