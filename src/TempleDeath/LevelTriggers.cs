using Microsoft.Xna.Framework;
using PlatformBase;

namespace TempleDeath
{
    /// <summary>
    /// What the level's triggers do: they set going the updaters, platforms and bullets the
    /// constructor prepares.
    /// </summary>
    public partial class Level
    {
        #region forster board
        // each throw starts from the conveyor's end with the first speed of its curve
        static readonly Vector2 boardThrowStart = new Vector2(543, 206);
        static readonly Vector2 firstThrowSpeed = new Vector2(-0.65f, -0.7f);
        static readonly Vector2 secondThrowSpeed = new Vector2(-0.2f, -0.9f);

        // the board runs once it has been called, and is thrown off at the end of its run
        bool is_forster_in_down_left_position()
        {
            return boardRunning;
        }

        // the board leaves its run upwards: the first time on the "went up" curve, then on the "went down" one
        void go_forster_to_the_up()
        {
            boardRunning = false;
            GravityPositionUpdater curve = boardThrownBefore_m ? secondGravityUpdater : firstGravityUpdater;
            curve.Position = boardThrowStart;
            curve.Speed = boardThrownBefore_m ? secondThrowSpeed : firstThrowSpeed;
            forsterBoard.PositionUpdater = curve;
            boardThrownBefore_m = true;
        }

        // the board can be called when no board is running
        bool is_forster_board_reachable()
        {
            return boardRunning == false;
        }

        // a forster board comes along the conveyor to carry the hero left; the one thrown before goes
        void go_on_forster_board()
        {
            boardRunning = true;
            if (forsterBoard != null)
            {
                forsterBoard.RemoveFromCluster();
                NearDynamicObjects.Remove(forsterBoard);
            }
            forsterBoard = new Platform(screenManager_m.Content, StringResources.DecodeString(-481200490), StringResources.DecodeString(-481201817), globalClusterSet_m, CurrentHero);
            forsterBoard.PositionUpdater = loopPositionUpdater;
            NearDynamicObjects.Add(forsterBoard);
        }
        #endregion

        // the hidden platform appears
        void dimension_evolve()
        {
            hiddenPlatform.Visible = true;
        }

        // the spring platform starts moving towards the rotating platforms
        void go_to_the_area_where_headable_rotating_platforms_are()
        {
            springPlatform.PositionUpdater = springPositionUpdater;
        }

        #region mirror: the first platform stops it, the second one starts it again
        bool downContactTrigger1HasBeenReached()
        {
            return mirror.Speed != 0;
        }

        void onContactTrigger1()
        {
            mirror.Speed = 0;
        }

        bool downContactTrigger2HasBeenReached()
        {
            return mirror.Speed == 0;
        }

        void onContactTrigger2()
        {
            mirror.Speed = mirrorSpeed;
        }
        #endregion

        // the trolley sets off (its updater puts it back at the end of the run)
        void on_trolley_arrived()
        {
            trolleyTrigger.PositionUpdater = trolleyPositionUpdater;
        }

        // stepping on the terrace platform fires the bullet under it
        void on_deferred_platform_contact()
        {
            trolleyBullet.PositionUpdater = trolleyBulletPositionUpdater;
        }

        // the magma burns: back to the active checkpoint
        void on_magma_contact()
        {
            CurrentHero.HandleHit(magmaActor);
        }
    }
}
