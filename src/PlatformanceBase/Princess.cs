/*
 * Ends the level when a hero touches this actor. The first contact pauses time and records the
 * princess in the hero's completion state. Later contacts only keep the status at CompletedLevel.
 */
using Base;
using PlatformBase;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PlatformanceBase
{
    public class Princess : RefinedCollisionActor
    {
        public Princess(Microsoft.Xna.Framework.Content.ContentManager content, string pictureName, string collisionName, PlatformBase.ClusterSet clusterSet, Hero a_hero)
            : base(content, pictureName, collisionName, clusterSet, a_hero, false)
        {
        }

        public override bool HandleContact(PlatformBase.Collider a_collider, ref PlatformBase.CollisionStruct collisionStruct)
        {
            base.HandleContact(a_collider, ref collisionStruct);

            var hero = a_collider as Hero;
            // Checking the status before setting it means the pause and SetPrincess run on the
            // first contact only, not on every contact frame.
            if (hero.GameStatus != EGameStatus.CompletedLevel)
            {
                Time.Pause();
                hero.Completion.SetPrincess();
            }

            hero.GameStatus = EGameStatus.CompletedLevel;

            return true;
        }
    }
}
