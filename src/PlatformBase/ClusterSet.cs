/*
 * Base grid description for spatial clustering: cell size and grid size, plus registration hooks
 * that here do nothing, or return null for lookups. The one concrete piece of logic maps a pixel
 * rectangle to the range of cells it covers.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Base;
using PlatformBase;

namespace PlatformBase
{
	public class ClusterSet
	{
		uint m_clusterWidth;
		uint m_clusterHeight;
		uint m_width;
		uint m_height;

		/// <summary>
		/// The constructor is protected, so instances come from subclasses.
		/// </summary>
		protected ClusterSet(uint a_clusterWidth, uint a_clusterHeight, uint a_width, uint a_height)
		{
			m_clusterWidth = a_clusterWidth;
			m_clusterHeight = a_clusterHeight;
			m_width = a_width;
			m_height = a_height;
		}
		public virtual void AddBusyCells(Clusterizable a_clusterizable, ref Rectangle a_rectangle) 
		{
		}
		public virtual void CleanBusyCells(Clusterizable a_clusterizable) 
		{
		}
		

		public virtual Clusterizable GetClusterizables(Point a_position, int a_index) { return null; }

		public int ClusterWidth
		{
			get { return (int)m_clusterWidth; }
			set { m_clusterWidth = (uint)value; }
		}
		public int ClusterHeight
		{
			get { return (int)m_clusterHeight; }
			set { m_clusterHeight = (uint)value; }
		}

		public uint Width
		{
			get { return m_width; }
			set { m_width = value; }
		}

		public uint Height
		{
			get { return m_height; }
			set { m_height = value; }
		}

		/// <summary>
		/// A single static value shared by every cluster set, defaulting to 10.
		/// </summary>
		static int NbClusterizableByCluster = 10;
		public static int NbClusterizableByCluster_s { get { return NbClusterizableByCluster; } set { NbClusterizableByCluster = value; } }


		public Rectangle GetCellsFromRectangle(Rectangle a_rectangle)
		{
			// Shrinking by one pixel on each side keeps a rectangle whose edge lies exactly on a
			// cell boundary from claiming the next cell.
			a_rectangle.Inflate( -1, -1 );
			int x1 = a_rectangle.X / ClusterWidth;
			int y1 = a_rectangle.Y / ClusterHeight;
			// With cell size 32, the rectangle (0,0,64,32) becomes (1,1,62,30), giving x2 = 63/32
			// = 1 and y2 = 31/32 = 0.
			int x2 = (a_rectangle.X + a_rectangle.Width) / ClusterWidth;
			int y2 = (a_rectangle.Y + a_rectangle.Height) / ClusterHeight;
			// Width and height are last index minus first, so the example yields (0,0,1,0):
			// columns 0 to 1 and row 0 only.
			return new Rectangle(x1, y1, x2 - x1, y2 - y1);
		}
	}
}
