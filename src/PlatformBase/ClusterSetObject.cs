/*
 * Keeps a grid of Width by Height cells over a level. Each cell owns a run of
 * NbClusterizableByCluster_s slots in one flat array of object references, and a null slot is
 * free. AddBusyCells writes an object into every cell its rectangle covers, CleanBusyCells erases
 * it from the cells of its BusyCellsRectangle, and GetClusterizables reads one slot back. Removal
 * reads the rectangle from the object itself, so that rectangle must still match the one used when
 * the object was added.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;



namespace PlatformBase
{
    public class ClusterSetObject : ClusterSet
    {
	    public ClusterSetObject(uint a_clusterWidth, uint a_clusterHeight, uint a_width, uint a_height)
		    : base (a_clusterWidth, a_clusterHeight, a_width, a_height)
	    {
            uint clusterNb = Width * Height;
            clusterSlots = new Clusterizable[clusterNb * ClusterSet.NbClusterizableByCluster_s];
	    }
	    public override void AddBusyCells(Clusterizable a_clusterizable, ref Rectangle a_rectangle)
	    {
		    // Bounds are inclusive, so a rectangle of width 0 still covers one column; cells
		    // outside the grid are skipped.
		    for (int x = a_rectangle.X;
				    x <= a_rectangle.X + a_rectangle.Width;
				    ++x)
		    {
			    if (x >= 0
					    && x < Width)
			    {
				    for (int y = a_rectangle.Y;
						    y <= a_rectangle.Y + a_rectangle.Height;
						    ++y)
				    {
					    if (y >= 0
							    && y < Height)
					    {
						    // Start of this cell's slot block. For example, x 1 and y 2 in a grid
						    // 4 wide with 4 slots gives (2*4+1)*4 = 36, so slots 36 to 39.
						    int idx = (y * (int)Width + x) * ClusterSet.NbClusterizableByCluster_s;
						    // Only the first count minus one slots are filled, so the last slot of
						    // each cell stays null; when those are all taken, the object is not
						    // recorded in this cell.
						    for (int i = 0;
							    i < (ClusterSet.NbClusterizableByCluster_s - 1);
							    ++i)
						    {
							    int idx2 = idx + i;
							    if (clusterSlots[idx2] == null)
							    {
								    clusterSlots[idx2] = a_clusterizable;
								    break;
							    }
						    }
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
			    if (x >= 0
					    && x < Width)
			    {
				    for (int y = rectangle.Y;
						    y <= rectangle.Y + rectangle.Height;
						    ++y)
				    {
					    if (y >= 0
							    && y < Height)
					    {
						    int idx = (y * (int)Width + x) * ClusterSet.NbClusterizableByCluster_s;
						    // Clears only the first matching slot per cell; later slots are not
						    // compacted.
						    for (int i = 0;
							    i < ClusterSet.NbClusterizableByCluster_s;
							    ++i)
						    {
							    int idx2 = idx + i;
							    if (clusterSlots[idx2] == a_clusterizable)
							    {
								    clusterSlots[idx2] = null;
								    break;
							    }
						    }
					    }
				    }
			    }
		    }
	    }
	    public override Clusterizable GetClusterizables(Point a_position, int a_index)
	    {
		    // Outside the grid there is no cell, so null is returned; a_index is not
		    // range-checked.
		    if (a_position.X < 0
				    || a_position.X >= Width
				    || a_position.Y < 0
				    || a_position.Y >= Height)
		    {
			    return null;
		    }
		    return clusterSlots[((a_position.Y * Width + a_position.X) * ClusterSet.NbClusterizableByCluster_s) + a_index];
	    }

        private Clusterizable[] clusterSlots;
        };
}
