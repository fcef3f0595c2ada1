/*
 * A collidable that registers itself in the grid cells of its cluster set and keeps that
 * registration in step with its position and visibility. OnMove works out which cells the sprite
 * rectangle covers and re-registers only when that range changes, removing the old cells before
 * adding the new ones. BusyCellsRectangle records the last registered range; it is cleared
 * whenever the object is removed or hidden. With no cluster set every grid step is skipped.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Base;
using PlatformBase;

namespace PlatformBase
{
    public class Clusterizable : Collidable
    {
		ClusterSet m_clusterSet;

		/// <summary>
		/// The cell range this object was last registered in; Rectangle.Empty means no recorded
		/// registration.
		/// </summary>
		Rectangle m_busyCellsRectangle;
        public Clusterizable(ContentManager content, string pictureName, string collisionName, ClusterSet clusterSet)
			: base(content, pictureName, collisionName)
        {
			Initialize( clusterSet );
			
        }
		public Clusterizable(ContentManager content, Texture2D a_pictureTex, Texture2D a_collisionTex, ClusterSet clusterSet)
			: base(content, a_pictureTex, a_collisionTex)
        {
			Initialize( clusterSet );
		}
        public Clusterizable(ContentManager content, Texture2D a_pictureTex, Texture2D a_collisionTex, Color[] a_collisionColorArray, ClusterSet clusterSet)
			: base(content, a_pictureTex, a_collisionTex, a_collisionColorArray)
        {
			Initialize( clusterSet );
		}
		private void Initialize( ClusterSet clusterSet )
		{
			m_busyCellsRectangle = Rectangle.Empty;
			CommonClusterSet = clusterSet;
		}
		public override void Lock(int a_poolIndex, int a_objectIndex)
		{
			base.Lock(a_poolIndex, a_objectIndex);
			// Any object taken from a pool through Lock becomes visible.
			Visible = true;
		}
		public override void Unlock()
		{
			// Runs before base.Unlock, while the object is still locked.
			RemoveFromCluster();

			base.Unlock();
		}

		public void RemoveFromCluster()
		{
			// Only the recorded rectangle is reset here; the cluster set's CleanBusyCells is not
			// called directly.
			Visible = false;
			BusyCellsRectangle = Rectangle.Empty;

		}
		public override void OnMove()
		{
			if (CommonClusterSet != null)
			{
				if (!Visible)
				{
					// Hidden objects drop their cells instead of being re-registered.
					CleanBusyCells();
					return;
				}

				Rectangle newBusyCellsRectangle = m_clusterSet.GetCellsFromRectangle(m_spriteRectangle);

				// An unchanged range skips the costly clean-and-add step.
				if (BusyCellsRectangle == newBusyCellsRectangle)
					return;

				CleanAddBusyCells();
			}
		}

		public override void OnVisibilityChanged()
		{
			base.OnVisibilityChanged();

			// A change of visibility is handled as a move, so hiding removes the cells and showing
			// registers them.
			if (CommonClusterSet != null)
				OnMove();
		}
		
		

		public virtual Rectangle GetBusyCellsRectangle() { return m_clusterSet.GetCellsFromRectangle(m_spriteRectangle);  }


		public override bool Update(GameTime gameTime)
		{
			return base.Update( gameTime );
		}
		

		

		#region Accessors

		public ClusterSet CommonClusterSet
		{
			get { return m_clusterSet; }
			set { m_clusterSet = value; }
		}
		

		public Rectangle BusyCellsRectangle
		{
			get { return m_busyCellsRectangle; }
			set { m_busyCellsRectangle = value; }
		}
		public void CleanBusyCells()
		{
				if ( CommonClusterSet == null )
				return;

			CommonClusterSet.CleanBusyCells(this);
			BusyCellsRectangle = Rectangle.Empty;
		}
		public void AddBusyCells(Rectangle a_rectangle)
		{
			if ( CommonClusterSet == null )
				return;

			// The rectangle is passed by ref, so the stored value is whatever the cluster set
			// leaves in it.
			m_clusterSet.AddBusyCells(this, ref a_rectangle);
			BusyCellsRectangle = a_rectangle;
		}
		public void CleanAddBusyCells()
		{
			if (CommonClusterSet == null)
				return;

			// Cleaning first keeps the old cells from staying registered alongside the new ones.
			CleanBusyCells();
			AddBusyCells( GetBusyCellsRectangle() );
		}

		#endregion
    }
}
