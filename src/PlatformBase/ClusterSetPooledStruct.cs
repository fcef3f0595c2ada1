/*
 * Uses the same cell grid as the reference-based cluster set, but each slot holds a PooledStruct
 * handle, and GetClusterizables turns a handle back into an object through the MemoryPool in Pool.
 * Free slots hold PooledStruct.ms_pooledStructNotUsed, so the constructor fills every slot with
 * it. Objects passed in must be Pooled, since both add and clean cast to that type. Pool must be
 * assigned before any lookup.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

using Base;


namespace PlatformBase
{
    public class ClusterSetPooledStruct : ClusterSet
    {
	    public ClusterSetPooledStruct(uint a_clusterWidth, uint a_clusterHeight, uint a_width, uint a_height)
		    : base (a_clusterWidth, a_clusterHeight, a_width, a_height)
	    {
            uint clusterNb = Width * Height;
            clusterSlots = new PooledStruct[clusterNb * ClusterSet.NbClusterizableByCluster_s];
            for (int i = 0; i < clusterNb*ClusterSet.NbClusterizableByCluster_s; ++i)
            {
                clusterSlots[i] = PooledStruct.ms_pooledStructNotUsed;
            }
            // Upper bound for the flat-index checks in add and clean.
            maxClusterIndex = clusterSlots.Length;
	    }
	    public override void AddBusyCells(Clusterizable a_clusterizable, ref Rectangle a_rectangle)
	    {
		    for (int x = a_rectangle.X;
				    x <= a_rectangle.X + a_rectangle.Width;
				    ++x)
		    {
                // Only x is clipped to the grid. A y outside it is caught by the flat-index check
                // below, which ends the search for that cell.
                if (x < 0 || x >= Width)
                    continue;
                for (int y = a_rectangle.Y;
						y <= a_rectangle.Y + a_rectangle.Height;
						++y)
			    {
				    int idx = (y * (int)Width + x) * ClusterSet.NbClusterizableByCluster_s;
				    // As in the reference version, the last slot of each cell is never filled
				    // here.
				    for (int i = 0;
					    i < (ClusterSet.NbClusterizableByCluster_s - 1);
					    ++i)
				    {
					    int idx2 = idx + i;
                        if (idx2 < 0
                            || idx2 >= maxClusterIndex)
                        {
                            break;
                        }
					    if (clusterSlots[idx2] == PooledStruct.ms_pooledStructNotUsed)
					    {
						    clusterSlots[idx2] = ((Pooled)a_clusterizable).PooledStruct;
						    break;
					    }
				    }
			    }
            }
	    }
	    public override void CleanBusyCells(Clusterizable a_clusterizable)
	    {
		    Rectangle rectangle = a_clusterizable.BusyCellsRectangle;
		    for (int x = rectangle.X;
				    x <= rectangle.X + rectangle.Width;
				    ++x)
		    {
                // Neither coordinate is clipped here; the flat-index range check is the only
                // guard.
                for (int y = rectangle.Y; y <= rectangle.Y + rectangle.Height; ++y)
					{
						int idx = (y * (int)Width + x) * ClusterSet.NbClusterizableByCluster_s;
						for (int i = 0;
							i < ClusterSet.NbClusterizableByCluster_s;
							++i)
						{
							int idx2 = idx + i;
                            if (idx2 < 0
                                || idx2 >= maxClusterIndex)
                            {
                                break;
                            }

                            if (clusterSlots[idx2] == ((Pooled)a_clusterizable).PooledStruct)
							{
								clusterSlots[idx2] = PooledStruct.ms_pooledStructNotUsed;
								break;
							}
                        }
					}
			}
	    }
        public override Clusterizable GetClusterizables(Point a_position, int a_index)
        {
            // Has no bounds check, so the position and index must lie inside the grid.
            return (Clusterizable)Pool.GetObject(clusterSlots[((a_position.Y * Width + a_position.X) * ClusterSet.NbClusterizableByCluster_s) + a_index]);
        }
        public MemoryPool Pool { get { return pool; } set { pool = value; } }
        
        MemoryPool pool;
        PooledStruct[] clusterSlots;

        int maxClusterIndex;
    };
    
}
