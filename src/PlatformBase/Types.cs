/*
 * Shared contracts and enumerations for the platform code: the interface position updaters
 * implement, collision and movement directions, game status, audio indices, the A-button input
 * contract, a menu callback and character states.
 */
using Base;
using Microsoft.Xna.Framework;
using PlatformBaseDataTypes;

namespace PlatformBase
{
    public interface IPositionUpdater : IUpdatable
    {
        Vector2 GetPosition();
        void SetPosition(Vector2 a_position);

        void RightRepulse(Collidable a_collidable);
        void LeftRepulse(Collidable a_collidable);
        void UpRepulse(Collidable a_collidable);
        void DownRepulse(Collidable a_collidable, bool handlePosition);
        /// <summary>
        /// Spring passes true here and only goes on to a launch when this returns true.
        /// </summary>
        bool AcceptDownCollision(bool a_resolveOnlyDownCollision);
    }

    public enum EHor
    {
        None,
        Left,
        Right
    }
    public enum EVert
    {
        None,
        Down,
        Up
    }

    public enum ECollisionDirection
    {
        None,    // No collision
        Up,
        Down,
        Right,
        Left,
    }
    // Game status
    public enum EGameStatus
    {
        Running,
        Over,
        Success,
        DemoOver,
        /// <summary>
        /// CompletedLevel and GameIsPurchaseTrial are aliases holding the same values as Success
        /// and DemoOver, so they compare equal to them.
        /// </summary>
        CompletedLevel = Success,
        GameIsPurchaseTrial = DemoOver
    }

    // Music collection
    public enum PlatformBaseMusics
    {
        Win,
        DemoOver
    }

    // Sound collection
    public enum PlatformBaseSounds
    {
        /// <summary>
        /// Spring casts these to int for PlaySoundEffect, so reordering the members changes which
        /// sound plays.
        /// </summary>
        Hit,
        Jump,
        SpringJump
    }

    // Input handler interface
    public interface IInputHandler
    {
        void HandleAPressed(Collider a_collider, CollisionStruct collisionStruct);
        void HandleAPressed(Collider a_collider, CollisionStruct collisionStruct, float a_value);
        bool OnlyResolveAButtonIfHasBeenReleased();
    }

    public delegate void MenuAction(PlayerIndex? a_controllingPlayer, IDescriptible a_object, HeroBase a_hero);

    public enum PossibleStates
    {
        Idle,
        Jumping,
        Moving,
        Diving,
        Climbing
    }
}
