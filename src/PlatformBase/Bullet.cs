/*
 * A bullet actor that, on contact, does its base contact handling and then reports itself to the
 * collider it touched through HandleHit.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Base;
using PlatformBase;

namespace PlatformBase
{
	public class Bullet : SimpleCollisionActor
	{
		public Bullet(ContentManager content, string pictureName, string collisionName, ClusterSet clusterSet, Collider a_collider ) 
			: base( content, pictureName, collisionName, clusterSet, a_collider )
		{
		}
		public Bullet(ContentManager content, Texture2D a_pictureTex, Texture2D a_collisionTex, Color[] a_collisionColorArray, ClusterSet clusterSet, Collider a_collider) 
			: base( content, a_pictureTex, a_collisionTex, a_collisionColorArray, clusterSet, a_collider )
		{

		}
 
		public override bool HandleContact(Collider a_collider, ref CollisionStruct collisionStruct)
		{
			base.HandleContact(a_collider, ref collisionStruct);

			// Runs after the base handling, so the collider is told of the hit once the contact
			// itself has been processed.
			a_collider.HandleHit( this );

			return true;
		}
	}
}
