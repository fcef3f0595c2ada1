/*
 * Builds one playable level and runs it each frame. The constructor creates every actor
 * (platforms, bullets, chasers, springs, checkpoints and crystals), tunes their speeds, delays and
 * variants to the difficulty through ComputeParamAccordingToLevel, and files each one into one of
 * five layer lists. Update advances the lists from back to front. Draw and DrawNearest paint them
 * around the two background images. HandleCollision checks the hero against the level and the
 * cluster cells around it, then decides parenting and gravity. The cluster set and checkpoint
 * manager must exist before the actors that receive them, and checkpoints must be registered
 * before the start arrow reads the active one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;
using PlatformBaseDataTypes;
using PlatformanceBase;
using Base;

namespace TempleDeath
{
	public partial class Level : Collidable, IUpdatable, IInputHandler
	{
		#region members
		private Texture2D backgroundTexture_m;
		private Texture2D collisionTexture_m;
		/// <summary>
		/// Set to opaque white in the constructor and exposed through CollisionColor.
		/// </summary>
		private Color collisionColor_m;
        /// <summary>
        /// Filled by ExtractTextureCollisionData with one Color per texel of collisionTex, in the
        /// row-major order that Texture2D.GetData returns.
        /// </summary>
        private Color[] collisionTextureData_m;

        /// <summary>
        /// Spatial grid handed to every collidable actor at construction. HandleCollision reads it
        /// back through GlobalClusterSet to find the actors near the hero.
        /// </summary>
        private ClusterSet globalClusterSet_m;

        /// <summary>
        /// Five layer lists fix the draw order: FarestDynamicObjects and FarDynamicObjects go
        /// behind NearBackground, NearDynamicObjects in front of it, NearestDynamicObjects behind
        /// NearestBackground, and FrontEndDynamicObjects on top of everything.
        /// </summary>
        private List<Drawable> frontEndDynamicObjects_m;
        private Drawable nearBackground_m;
        private Drawable nearestBackground_m;
        private List<Drawable> nearestDynamicObjects_m;
        private List<Drawable> nearDynamicObjects_m;
        private List<Drawable> farDynamicObjects_m;
        private List<Drawable> farestDynamicObjects_m;

        private ScreenManager screenManager_m;

        private Hero hero_m;
        /// <summary>
        /// Difficulty chosen by the caller. ComputeParamAccordingToLevel and the many Easy/HardCore
        /// branches in the constructor read it, so it is assigned before any of them run.
        /// </summary>
        private EGamerLevel level_m;

        /// <summary>
        /// These five checkpoints are kept as fields because CurrentCheckpointIsAPoolOne and
        /// CurrentCheckpointIsTheLastOne compare their Index values, and
        /// RegisterReversedCheckpoints registers three of them again. RegisterCheckpoints assigns
        /// them.
        /// </summary>
        private CheckPoint groundLevelCheckPoint_m;
        private CheckPoint poolWheelCheckPoint_m;
        private CheckPoint doorPadCheckPoint_m;
        private CheckPoint poolDoorCheckPoint_m;
        private CheckPoint circusCheckPoint_m;
        private bool boardThrownBefore_m;

        /// <summary>
        /// One manager shared by the hero (CurrentCheckPointManager), GhostFire and every
        /// checkpoint and crystal created in this class.
        /// </summary>
        private CheckPointManager checkPointManager;
        private Ghost ghost;
        private RefinedCollisionActor magmaActor;
        /// <summary>
        /// Carries the board leftwards. Its LoopTrigger starts the throw sequence when
        /// is_forster_in_down_left_position holds.
        /// </summary>
        private LinearPositionUpdater loopPositionUpdater;
        private bool boardRunning;
        private GravityPositionUpdater firstGravityUpdater;
        private BulletChaser firstBulletChaser;
        private GravityPositionUpdater secondGravityUpdater;
        private BulletChaser secondBulletChaser;
        private Platform forsterBoard;
        private Platform hiddenPlatform;
        private BulletChaser firstChaserBullet;
        private BulletChaser secondChaserBullet;
        /// <summary>
        /// Scales the hidden phase of the wheel platform's visibility cycle: 2, 1.5 or 0.9 by
        /// difficulty, multiplied by 1000.
        /// </summary>
        private float visibilityPlatformScale;
        private Platform visibilityPlatform;
        private Obstacle visibilityObstacle;
        private float chaserPlatformSpeed;
        private PlatformChaser chaserPlatform;
        private RotationActor rotatingActor;
        private Platform elevatorPlatform;
        private float elevatorSpeed;
        private Platform dropPlatform;
        private Platform springPlatform;
        private LinearPositionUpdater springPositionUpdater;
        private Platform slidingPlatform;
        private Spring launchSpring;
        private PreTowerBullet preTowerBullet;
        private TempleDeathTowerManager towerManager;
        private Platform towerPlatform;
        private float mirrorSpeed;
        private Mirror mirror;
        private TrolleyTrigger trolleyTrigger;
        private SinusoidalPositionUpdater trolleyPositionUpdater;
        private Obstacle firstRainObstacle;
        private Obstacle secondRainObstacle;
        private Spring sideSpring;
        private RotationActor sideRotatingActor;
        private Bullet doorBullet;
        private Bullet trolleyBullet;
        private TrolleyPositionUpdater trolleyBulletPositionUpdater;
        private Spring finalSpring;
        private PrincessDoor princessDoor;

		#endregion

		#region constructors
        /// <summary>
        /// Builds the whole level in one pass. It sets up the backgrounds and layer lists, then the
        /// cluster set, checkpoints, hero effects and ghost, and then the actors zone by zone.
        /// Attribute-free boolean cells collected in gridArray are turned into small platforms at
        /// the end. The start arrow comes last because it reads the active checkpoint.
        /// </summary>
        public Level(ContentManager content, ScreenManager a_screenManager, String pictureName, String collisionName, Hero a_hero, EGamerLevel a_gamerLevel)
			: base(content, pictureName, collisionName)
        {
            // The hero and difficulty are stored first because CurrentHero and
            // ComputeParamAccordingToLevel are used by almost every later line.
            screenManager_m = a_screenManager;
            hero_m = a_hero;
            level_m = a_gamerLevel;

            CollisionColor = new Color(255, 255, 255, 255);

            // The near background is the same on every difficulty. Only the nearest background
            // changes below.
            NearBackground = new Drawable(content, StringResources.DecodeString(-481203015));

            // Exactly one of these three branches matches for the three known difficulties. Any
            // other value would leave NearestBackground unset, and DrawNearest draws it
            // unconditionally.
            if (a_gamerLevel == EGamerLevel.Easy)
                NearestBackground = new Drawable(content, StringResources.DecodeString(-481208047));
            if (a_gamerLevel == EGamerLevel.Medium)
                NearestBackground = new Drawable(content, StringResources.DecodeString(-481207837));
            if (a_gamerLevel == EGamerLevel.HardCore)
                NearestBackground = new Drawable(content, StringResources.DecodeString(-481207886));

            // The lists must exist before anything is added. AddCheckPoint and AddCrystal, called
            // from RegisterCheckpoints just below, already append to them.
            FrontEndDynamicObjects = new List<Drawable>();
            NearestDynamicObjects = new List<Drawable>();
            NearDynamicObjects = new List<Drawable>();
            FarDynamicObjects = new List<Drawable>();
            FarestDynamicObjects = new List<Drawable>();

			// cluster set & level
			GlobalClusterSet = new ClusterSetObject(10, 12, (uint)this.PictureTex.Width / 10, (uint)this.PictureTex.Height / 12); 

            // globalClusterSet_m has just been built as 10 columns by 12 rows, each cell
            // PictureTex width/10 by height/12 pixels (a 1280-pixel-wide picture gives 128-pixel
            // columns). The checkpoint manager is created next and handed to the hero before
            // RegisterCheckpoints, so each checkpoint built there can receive both.
            checkPointManager = new CheckPointManager(content, StringResources.DecodeString(-481203069), StringResources.DecodeString(-481203069));
            CurrentHero.CurrentCheckPointManager = checkPointManager;

            RegisterCheckpoints(content, checkPointManager);

			//-----------------------------------------------------
			// hero: create hit fx and die fx

			// hit fx
			String[] hitFxFileNameArray;
            //hit animation
            hitFxFileNameArray = new String[]{
                /*0*/StringResources.DecodeString(-481202344),
                /*1*/StringResources.DecodeString(-481202372),
                /*2*/StringResources.DecodeString(-481202432),
                /*3*/StringResources.DecodeString(-481202204),
                /*4*/StringResources.DecodeString(-481202232),
                /*5*/StringResources.DecodeString(-481202260),
                /*6*/StringResources.DecodeString(-481202576),
                /*7*/StringResources.DecodeString(-481202604),
                /*8*/StringResources.DecodeString(-481202632),
                /*9*/StringResources.DecodeString(-481202660),
                /*10*/StringResources.DecodeString(-481202464),
                /*11*/StringResources.DecodeString(-481202492),
                /*12*/StringResources.DecodeString(-481202520),
                              };

            //hit animation
            Movable hitFxMovable = new Movable(content, StringResources.DecodeString(-481202344));

            // 13 frame names and a frame count of 13. The updater also receives the hero and the
            // movable it animates, so it can follow the hero.
            HeroHitFxTextureUpdater hitFxTextureUpdater = new HeroHitFxTextureUpdater(content, hitFxFileNameArray, 45, 13, hitFxMovable, CurrentHero);
            hitFxMovable.TextureUpdater = hitFxTextureUpdater;

            // hidden at first
            hitFxMovable.Visible = false;

            // The hit effect joins the nearest layer now. The die effect is only added at the very
            // end of the constructor.
            NearestDynamicObjects.Add(hitFxMovable);

            // The hero keeps a reference so it can show this hidden movable when hit.
            CurrentHero.CurrentHitFx = hitFxMovable;

			// die fx
			String[] dieFxFileNameArray;

			// Several names repeat (entries 8, 10, 12 and 14 share one value, as do 7, 11 and 13),
			// so frames are replayed inside a 19-entry sequence.
			dieFxFileNameArray = new String[]{
                /*0*/StringResources.DecodeString(-481202548),
                /*1*/StringResources.DecodeString(-481203888),
                /*2*/StringResources.DecodeString(-481203916),
                /*3*/StringResources.DecodeString(-481203944),
                /*4*/StringResources.DecodeString(-481203716),
                /*5*/StringResources.DecodeString(-481203776),
                /*6*/StringResources.DecodeString(-481203804),
                /*7*/StringResources.DecodeString(-481203832),
                /*8*/StringResources.DecodeString(-481204116),
                /*9*/StringResources.DecodeString(-481204176),
                /*10*/StringResources.DecodeString(-481204116),
                /*11*/StringResources.DecodeString(-481203832),
                /*12*/StringResources.DecodeString(-481204116),
                /*13*/StringResources.DecodeString(-481203832),
                /*14*/StringResources.DecodeString(-481204116),
                /*15*/StringResources.DecodeString(-481204176),
                /*16*/StringResources.DecodeString(-481204204),
                /*17*/StringResources.DecodeString(-481203976),
                /*18*/StringResources.DecodeString(-481204004),
                              };

            //die animation
			Movable dieFxMovable = new Movable(content, StringResources.DecodeString(-481202548));

            // 19 names, frame count 19, and 150 as the per-frame value, which is much slower than
            // the hit effect's 45.
            HeroDieFxTextureUpdater dieFxTextureUpdater = new HeroDieFxTextureUpdater(content, dieFxFileNameArray, 150, 19, dieFxMovable, CurrentHero);
            dieFxMovable.TextureUpdater = dieFxTextureUpdater;

            // hidden at first
            dieFxMovable.Visible = false;
				
			// Not added to a layer yet. It is appended last to NearestDynamicObjects so it is
			// drawn and updated after every other nearest actor.
			CurrentHero.CurrentDieFx = dieFxMovable;

			//-----------------------------------------------------
			// ghost

			ghost = new Ghost(content, StringResources.DecodeString(-481204064), StringResources.DecodeString(-481204089), globalClusterSet_m, CurrentHero);
            // The ghost alternates between two images through a two-frame updater with a value of
            // 500. It starts hidden and is attached to the hero through CurrentGhost.
            String[] ghostFileNameStringArray;
            ghostFileNameStringArray = new String[]{
                StringResources.DecodeString(-481204064), 
                StringResources.DecodeString(-481203348)};
            LinearTextureUpdater ghostTextureUpdater = new LinearTextureUpdater(content, ghostFileNameStringArray, 500, 2);
            ghost.TextureUpdater = ghostTextureUpdater;
            ghost.Visible = false;
			this.hero_m.CurrentGhost = ghost;

			String[] ghostFireFileNameStringArray;
			ghostFireFileNameStringArray = new String[]{
                StringResources.DecodeString(-481203405), 
                StringResources.DecodeString(-481203430), 
                StringResources.DecodeString(-481203227), 
                StringResources.DecodeString(-481203252)};
			// Four-frame fire animation with a value of 80. It is assigned to the GhostFire built
			// below.
			LinearTextureUpdater ghostFireTextureUpdater = new LinearTextureUpdater(content, ghostFireFileNameStringArray, 80, 4);

			int ghostFireLevelParam = 11;
			// Yields 7 on Easy, 11 on Medium and 15 on HardCore. The initial 11 survives only if
			// the difficulty matches none of the three.
			ComputeParamAccordingToLevel(ref ghostFireLevelParam, 7, 11, 15);
			int ghostFireFixedParam = 10;
			Vector2 ghostFireOffset = new Vector2(-19, -19);

			// GhostFire receives the checkpoint manager, the level-dependent parameter, a fixed 10
			// and a (-19, -19) offset, and is placed at (289, 244).
			GhostFire ghostFire = new GhostFire(content, StringResources.DecodeString(-481203405), StringResources.DecodeString(-481203305), globalClusterSet_m, CurrentHero, checkPointManager, ghostFireLevelParam, ghostFireFixedParam, ghostFireOffset);
			ghostFire.TextureUpdater = ghostFireTextureUpdater;
			ghostFire.LocalPosition = new Vector2(289, 244);

			NearDynamicObjects.Add(ghostFire);

			//------------------------------------
			// ground magma when fall
			magmaActor = new RefinedCollisionActor(content, StringResources.DecodeString(-481203616), StringResources.DecodeString(-481203635), globalClusterSet_m, this.CurrentHero, false);

			// The magma actor sits at (724, 229), a position a crystal also uses in
			// RegisterCheckpoints. Its contact trigger is attached near the end of the
			// constructor.
			magmaActor.LocalPosition = new Vector2(724, 229);
			String[] magmaTextureStringArray;
			magmaTextureStringArray = new String[]{
                StringResources.DecodeString(-481203616), 
                StringResources.DecodeString(-481203688)};
			// Two-frame loop with a value of 300 for the magma surface.
			LinearTextureUpdater magmaTextureUpdater = new LinearTextureUpdater(content, magmaTextureStringArray, 300, 2);
			magmaActor.TextureUpdater = magmaTextureUpdater;

			NearDynamicObjects.Add(magmaActor);

            //-------------------------------------
            // collide grid
            bool[][] gridArray = new bool[320][];
            // 320 by 180 cells. Each true cell becomes a platform at (i*4, j*4) in the final loop,
            // so the grid spans 1280 by 720 pixels.
            for (int i = 0; i < 320; ++i)
            {
                gridArray[i] = new bool[180];
                for (int j = 0; j < 180; ++j)
                    gridArray[i][j] = false;
            }

			// **Medium platform (deferred visibility)
			if (level_m != EGamerLevel.Easy)
			{
                int deferredLifespan = 1000;
                // This call sits inside the non-Easy branch, so only 600 (Medium) and 1000
                // (HardCore) ever apply. The second constructor argument stays 1000.
                ComputeParamAccordingToLevel(ref deferredLifespan, 100, 600, 1000);

				DeferredVisibilityPlatform deferredMovingPlatform = new DeferredVisibilityPlatform(content, StringResources.DecodeString(-481203483), StringResources.DecodeString(-481203505), globalClusterSet_m, this.CurrentHero, deferredLifespan, 1000);

				// Placed at (564, 108) in the near layer, above the first checkpoint at (525,
				// 105).
				deferredMovingPlatform.LocalPosition = new Vector2(564, 108);

				NearDynamicObjects.Add(deferredMovingPlatform);
			}

			//------------------------------
			// bullets shot by a sphinx into a ball
			float ballLinearUpdatersSpeedCoef = 1;

            // 0.3, 0.35 or 0.4 by difficulty. It scales both the ball's speed and, inversely, its
            // chaser delay below.
            ComputeParamAccordingToLevel(ref ballLinearUpdatersSpeedCoef, 0.3f, 0.35f, 0.4f);

			// Moves from x 525 to 625 along y 132 at 280 times the coefficient (84, 98 or 112) and
			// does not restart.
			LinearPositionUpdater ballLinearUpdater = new LinearPositionUpdater(new Vector2(525, 132), ballLinearUpdatersSpeedCoef*280,
				new Vector2(525, 132), new Vector2(625, 132), false);   // no restart
			// The third argument is 100000 divided by the coefficient: 333333 on Easy, 285714 on
			// Medium and 250000 on HardCore. A slower ball gets a proportionally longer value.
			BulletChaser ballBullet = BulletChaser.Create(content, 
                ballLinearUpdater,
				(int)(100000.0f/ballLinearUpdatersSpeedCoef),
				1, 
				null,
				StringResources.DecodeString(-481203555), 
				StringResources.DecodeString(-481203555),
				globalClusterSet_m,
				this.CurrentHero);
			FarestDynamicObjects.Add(ballBullet);

            //---------------
			// cross
			if (level_m != EGamerLevel.Easy)
			{
				// Medium and HardCore only: an animated obstacle at (612, 116) with six frame
				// names.
				Obstacle crossObstacle = new Obstacle(content, StringResources.DecodeString(-481200799),
					StringResources.DecodeString(-481200824), 
					globalClusterSet_m, this.CurrentHero);
				crossObstacle.LocalPosition = new Vector2(612, 116);

				String[] crossObstacleTextureStringArray;
				crossObstacleTextureStringArray = new String[]{
					StringResources.DecodeString(-481200799), 
					StringResources.DecodeString(-481200875), 
					StringResources.DecodeString(-481200644),
					StringResources.DecodeString(-481200697),
					StringResources.DecodeString(-481200722),
					StringResources.DecodeString(-481201031)};
				LinearTextureUpdater crossObstacleTextureUpdater = new LinearTextureUpdater(content, crossObstacleTextureStringArray, 30, 30);
                // Called before the updater is assigned to the obstacle, so the obstacle starts
                // with the updater already adjusted.
                crossObstacleTextureUpdater.FillWithSingleFrame(0, 6); 
				crossObstacle.TextureUpdater = crossObstacleTextureUpdater;
                FarestDynamicObjects.Add(crossObstacle);
			}

			//-------------------------------
			// monster bullet cross (Up)

			String[] nemesisBulletTextureStringArray;
		    // Two-frame bullet and ghost image lists, shared by every creeper bullet below. Each
		    // bullet gets its own LinearTextureUpdater over them.
		    nemesisBulletTextureStringArray = new String[]{
				StringResources.DecodeString(-481201088), 
				StringResources.DecodeString(-481201110)};

			String[] nemesisGhostTextureStringArray;
			nemesisGhostTextureStringArray = new String[]{
				StringResources.DecodeString(-481200908), 
				StringResources.DecodeString(-481200931)};

			// First creeper at (643, 70). Its bullet is parented to it, so the bullet's positions
			// below are offsets from the creeper.
			Creeper goodMonster_up_m = new Creeper(content, 
				StringResources.DecodeString(-481200990), StringResources.DecodeString(-481200272), globalClusterSet_m, this.CurrentHero);

			goodMonster_up_m.LocalPosition = new Vector2(643, 70);

			NearestDynamicObjects.Add(goodMonster_up_m);

			LinearTextureUpdater goodMonsterBulletTextureUpdater_up_m = new LinearTextureUpdater(content, nemesisBulletTextureStringArray, 150, 2);
			Bullet goodBullet_up_m = new Bullet(content, 
				StringResources.DecodeString(-481201088), StringResources.DecodeString(-481200318), globalClusterSet_m, this.CurrentHero);
			goodBullet_up_m.Parent = goodMonster_up_m; 
			// Oscillates vertically from y 89 to 69 relative to the creeper at speed 20. The true
			// flag restarts the run.
			LinearPositionUpdater goodBulletPositionUpdater_up_m = new LinearPositionUpdater(
				new Vector2(-1, 89), 20, 
				new Vector2(-1, 89), new Vector2(-1, 69), true);   // restart
			goodBullet_up_m.TextureUpdater = goodMonsterBulletTextureUpdater_up_m;
			goodBullet_up_m.PositionUpdater = goodBulletPositionUpdater_up_m;

			NearestDynamicObjects.Add(goodBullet_up_m);


			// Second creeper at (678, 70), 35 pixels right of the first. The ghost bullet and two
			// plain bullets below are parented to it.
			Creeper godMonster_up_m = new Creeper(content, 
				StringResources.DecodeString(-481200990), StringResources.DecodeString(-481200272), globalClusterSet_m, this.CurrentHero);

			godMonster_up_m.LocalPosition = new Vector2(678, 70);

			NearestDynamicObjects.Add(godMonster_up_m);

			LinearTextureUpdater godMonsterBulletTextureUpdater_up_m = new LinearTextureUpdater(content, nemesisGhostTextureStringArray, 250, 2);

			// difficulty
			if (level_m != EGamerLevel.Easy)
			{
				// Medium and HardCore add a ghost bullet moving between y -30 and 15 relative to
				// the creeper, starting at -10, at speed 10.
				Bullet godBullet1_up_m = new Bullet(content, 
					StringResources.DecodeString(-481200908), StringResources.DecodeString(-481200338), globalClusterSet_m, this.CurrentHero);
				LinearPositionUpdater godBullet1PositionUpdater_up_m = new LinearPositionUpdater(
					new Vector2(2, -10), 10, 
					new Vector2(2, -30), 
					new Vector2(2, 15),
					true);   // restart
				godBullet1_up_m.Parent = godMonster_up_m; 
				godBullet1_up_m.TextureUpdater = godMonsterBulletTextureUpdater_up_m;
				godBullet1_up_m.PositionUpdater = godBullet1PositionUpdater_up_m;

				NearestDynamicObjects.Add(godBullet1_up_m);
			}
        
			//-------------------------------
			// monster bullet cross (Down)
			LinearTextureUpdater nemesisBulletTextureUpdater = new LinearTextureUpdater(content, nemesisBulletTextureStringArray, 150, 2);
			Bullet bullet1_down_m = new Bullet(content, 
				StringResources.DecodeString(-481201088), StringResources.DecodeString(-481200318), globalClusterSet_m, this.CurrentHero);
			// Parented to godMonster_up_m, so its 89-to-79 run is measured from the creeper at
			// (678, 70).
			bullet1_down_m.Parent = godMonster_up_m; 
			LinearPositionUpdater bulletPositionUpdater1_down_m = new LinearPositionUpdater(
				new Vector2(-1, 89), 20, 
				new Vector2(-1, 89), new Vector2(-1, 79), true);   // restart
			bullet1_down_m.TextureUpdater = nemesisBulletTextureUpdater;
			bullet1_down_m.PositionUpdater = bulletPositionUpdater1_down_m;

			NearestDynamicObjects.Add(bullet1_down_m);

			LinearTextureUpdater nemesisBullet2TextureUpdater = new LinearTextureUpdater(content, nemesisBulletTextureStringArray, 150, 2);
			Bullet bullet2_left_m = new Bullet(content, 
				StringResources.DecodeString(-481201088), StringResources.DecodeString(-481200318), globalClusterSet_m, this.CurrentHero);
			bullet2_left_m.Parent = godMonster_up_m;
			// Second bullet of the same creeper, running from y 64 up to 40 at speed 20.
			LinearPositionUpdater bulletPositionUpdater2_left_m = new LinearPositionUpdater(
				new Vector2(-1, 64), 20,
				new Vector2(-1, 64), new Vector2(-1, 40), true);   // restart
			bullet2_left_m.TextureUpdater = nemesisBullet2TextureUpdater;
			bullet2_left_m.PositionUpdater = bulletPositionUpdater2_left_m;

			NearestDynamicObjects.Add(bullet2_left_m);

            //-------------------
            // nemesis

			Creeper nemesis_left_m = new Creeper(content, 
				StringResources.DecodeString(-481200990), StringResources.DecodeString(-481200272), globalClusterSet_m, this.CurrentHero);

			// Third creeper at (718, 52). The number of its bullets depends on difficulty.
			nemesis_left_m.LocalPosition = new Vector2(718, 52);

			NearestDynamicObjects.Add(nemesis_left_m);

			LinearTextureUpdater nemesisGhostTextureUpdater_left_m = new LinearTextureUpdater(content, nemesisBulletTextureStringArray, 110, 2);

            // (**1) bullets in the center
			Bullet nemesisBullet1_left_m = new Bullet(content,
				StringResources.DecodeString(-481201088), StringResources.DecodeString(-481200318), globalClusterSet_m, this.CurrentHero);
			nemesisBullet1_left_m.Parent = nemesis_left_m; 
			// Slow centre bullet: speed 3 within y 85 to 95, starting at 89, present on every
			// difficulty.
			LinearPositionUpdater nemesisBulletPositionUpdatersOne_left_m = new LinearPositionUpdater(
				new Vector2(-1, 89), 3, 
				new Vector2(-1, 95), new Vector2(-1, 85), true);
			nemesisBullet1_left_m.TextureUpdater = nemesisGhostTextureUpdater_left_m;
			nemesisBullet1_left_m.PositionUpdater = nemesisBulletPositionUpdatersOne_left_m;

			NearestDynamicObjects.Add(nemesisBullet1_left_m);

            // (**2) bullets up
            // difficulty: easy => +1 bullet
            if (level_m == EGamerLevel.Easy)
            {
				LinearTextureUpdater nemesisBulletTextureUpdaterTwo_left_m = new LinearTextureUpdater(content, nemesisBulletTextureStringArray, 110, 2);
				Bullet nemesisBullet2_left_m = new Bullet(content, 
					StringResources.DecodeString(-481201088), StringResources.DecodeString(-481200318), globalClusterSet_m, this.CurrentHero);
				nemesisBullet2_left_m.Parent = nemesis_left_m; 
				// Easy bullet sweeping from y 5 to 75 at speed 20.
				LinearPositionUpdater nemesisBulletPositionUpdatersTwo_left_m = new LinearPositionUpdater(
					new Vector2(-1, 5), 20, 
					new Vector2(-1, 5), new Vector2(-1, 75), true);
				nemesisBullet2_left_m.TextureUpdater = nemesisBulletTextureUpdaterTwo_left_m;
				nemesisBullet2_left_m.PositionUpdater = nemesisBulletPositionUpdatersTwo_left_m;

				NearestDynamicObjects.Add(nemesisBullet2_left_m);
            }

            else if (level_m == EGamerLevel.HardCore)
            {
				Bullet nemesisBullet2_left_m = new Bullet(content, 
					StringResources.DecodeString(-481200908), StringResources.DecodeString(-481200338), globalClusterSet_m, this.CurrentHero);
				// HardCore ghost bullet from y -20 to 45, starting at -10, at speed 15.
				LinearPositionUpdater nemesisBulletPositionUpdatersTwo_left_m = new LinearPositionUpdater(
					new Vector2(2, -10), 15, 
					new Vector2(2, -20), new Vector2(2, 45), true);

                LinearTextureUpdater nemesisBulletTextureUpdaterTwo_left_m = new LinearTextureUpdater(content, nemesisGhostTextureStringArray, 250, 2);
                nemesisBullet2_left_m.Parent = nemesis_left_m;
                nemesisBullet2_left_m.TextureUpdater = nemesisBulletTextureUpdaterTwo_left_m;
                nemesisBullet2_left_m.PositionUpdater = nemesisBulletPositionUpdatersTwo_left_m;

				NearestDynamicObjects.Add(nemesisBullet2_left_m);
            }

            //--------------------------
            // willo-the whisper

            Creeper willoTheWhisper_m = new Creeper(content, StringResources.DecodeString(-481200990), StringResources.DecodeString(-481200272), globalClusterSet_m, this.CurrentHero);
            // Fourth creeper at (758, 58) with one plain bullet on every level and a ghost bullet
            // on Medium and HardCore.
            willoTheWhisper_m.LocalPosition = new Vector2(758, 58);

            NearestDynamicObjects.Add(willoTheWhisper_m);

            // bullet updater
            LinearTextureUpdater willoTheWhisper_BulletTextureUpdater = new LinearTextureUpdater(content, nemesisBulletTextureStringArray, 130, 2);

            // willo+bullets
            Bullet willoTheWhisper_Bullet_m = new Bullet(content, StringResources.DecodeString(-481201088), 
                StringResources.DecodeString(-481200318), globalClusterSet_m, this.CurrentHero);
            willoTheWhisper_Bullet_m.Parent = willoTheWhisper_m;
            // Same 89-to-79 run as the other plain bullets but at speed 25.
            LinearPositionUpdater willoTheWhisper_BulletPositionUpdater = new LinearPositionUpdater(
                new Vector2(-1, 89), 25, 
                new Vector2(-1, 89), new Vector2(-1, 79), true);   // restart
            willoTheWhisper_Bullet_m.TextureUpdater = willoTheWhisper_BulletTextureUpdater;
            willoTheWhisper_Bullet_m.PositionUpdater = willoTheWhisper_BulletPositionUpdater;
            NearestDynamicObjects.Add(willoTheWhisper_Bullet_m);

            // **bullets down (difficulty: medium/hardcore)
            if (level_m != EGamerLevel.Easy)
            {
                // willo bullet updater

				LinearTextureUpdater willTheWhisper_BulletTextureUpdater2 = new LinearTextureUpdater(content, nemesisGhostTextureStringArray, 250, 2);

                // Ghost bullet between y -10 and 45, starting at 20, speed 20.
                Bullet willoTheWhisper_Bullet2_m = new Bullet(content, StringResources.DecodeString(-481200908), 
                    StringResources.DecodeString(-481200338), globalClusterSet_m, this.CurrentHero);
				LinearPositionUpdater willoTheWhisper_BulletPositionUpdater2 = new LinearPositionUpdater(
					new Vector2(2, 20), 20, 
					new Vector2(2, -10), new Vector2(2, 
					45), true);
                willoTheWhisper_Bullet2_m.Parent = willoTheWhisper_m;
                willoTheWhisper_Bullet2_m.TextureUpdater = willTheWhisper_BulletTextureUpdater2;
                willoTheWhisper_Bullet2_m.PositionUpdater = willoTheWhisper_BulletPositionUpdater2;

				NearestDynamicObjects.Add(willoTheWhisper_Bullet2_m);
            }

			//--------------------

			// difficulty having a change
			if (level_m != EGamerLevel.Easy)
			{
				int ballChaserType = 0;
				// Inside the non-Easy branch: the chaser type is 1 on Medium and 2 on HardCore.
				ComputeParamAccordingToLevel(ref ballChaserType, 1, 1, 2);

				// Launched from (790, 137) with initial velocity (3, -2.4) under a fifth of the
				// default gravity. In screen coordinates the negative y starts it upward.
				GravityPositionUpdater ballChaserPositionUpdater = new GravityPositionUpdater(new Vector2(790, 137), new Vector2(3, -2.4f), 9, 
					Gravity/5, 1, 5, 15);
				// 2000 is passed as the chaser's third argument, and the texture updater is null.
				NearDynamicObjects.Add(BulletChaser.Create(content, 
					ballChaserPositionUpdater,
					2000,
					ballChaserType, 
					null,
					StringResources.DecodeString(-481200135), 
					StringResources.DecodeString(-481200135),
					globalClusterSet_m,
					this.CurrentHero));
			}

			// platform where we take GM1
			if (level_m == EGamerLevel.Easy)
			{
				// Easy only: a static platform at (899, 138) in the near layer.
				Platform platformGM1_m = new Platform(content,
					StringResources.DecodeString(-481200164), StringResources.DecodeString(-481200215), globalClusterSet_m, this.CurrentHero);
				platformGM1_m.LocalPosition = new Vector2(899, 138);
                
				NearDynamicObjects.Add(platformGM1_m);
			}

            //--------------------
            if (level_m != EGamerLevel.Easy)
            {
                // Medium and HardCore only: an animated obstacle at (1016, 94). Its six names play
                // with a value of 800, and frame 1 appears twice.
                String[] moveForsterStringArray;

                moveForsterStringArray = new String[]{
                /*0*/StringResources.DecodeString(-481200522),
                /*1*/StringResources.DecodeString(-481200547),
                /*2*/StringResources.DecodeString(-481200608),
                /*3*/StringResources.DecodeString(-481200547),
                /*4*/StringResources.DecodeString(-481200633),
                /*5*/StringResources.DecodeString(-481200406)
                };

                LinearTextureUpdater moveForsterTexureUpdater = new LinearTextureUpdater(content, moveForsterStringArray, 800, 12);
                moveForsterTexureUpdater.FillWithSingleFrame(0, 6);

                 Obstacle moveForsterObstacle = new Obstacle(content,
                    StringResources.DecodeString(-481200522), StringResources.DecodeString(-481200463), globalClusterSet_m, this.CurrentHero);

                moveForsterObstacle.LocalPosition = new Vector2(1016, 94);

                moveForsterObstacle.TextureUpdater = moveForsterTexureUpdater;

                NearDynamicObjects.Add(moveForsterObstacle);
            }

			//-------------------------
			// platform with GM1 and door
			float forsterTopY = 110;
			float forsterBottomY = 150;
			// Vertical limits of the lift: 100 to 153 on Easy, 105 to 150 on Medium, 110 to 150 on
			// HardCore, so its travel shrinks from 53 to 45 to 40 pixels.
			ComputeParamAccordingToLevel(ref forsterTopY, 100, 105, 110);
			ComputeParamAccordingToLevel(ref forsterBottomY, 153, 150, 150);

			float forsterSpeed = 40;
			// Medium and HardCore pass forsterSpeed itself, so they keep 40. Only Easy drops to
			// 20.
			ComputeParamAccordingToLevel(ref forsterSpeed, 20, forsterSpeed, forsterSpeed);

            //-------------------------
            // forsters
			Platform forster_m = new Platform(content,
				StringResources.DecodeString(-481200490), StringResources.DecodeString(-481201817), globalClusterSet_m, this.CurrentHero);

			// Starts at y 115, inside every difficulty's range, and restarts at the ends.
			LinearPositionUpdater platformPositionUpdater = new LinearPositionUpdater(new Vector2(1080, 115), forsterSpeed,
				new Vector2(1080, forsterBottomY), new Vector2(1080, forsterTopY), true);
			forster_m.PositionUpdater = platformPositionUpdater;
			NearDynamicObjects.Add(forster_m);

			float forsterChaserCoef = 1;
			int forsterChaserType = 1;
			ComputeParamAccordingToLevel(ref forsterChaserCoef, 0.5f, 0.8f, 1);
			// Speed coefficient 0.5, 0.8 or 1 and chaser type 1, 2 or 2.
			ComputeParamAccordingToLevel(ref forsterChaserType, 1, 2, 2);

			// Moves from x 880 within 831 to 1160 along y 179 at 30, 48 or 60 without restarting.
			LinearPositionUpdater platformPositionUpdaterBis = new LinearPositionUpdater(new Vector2(880, 179), forsterChaserCoef*60,
				new Vector2(1160, 179), new Vector2(831, 179), false);
			// 329000 divided by the integer speed gives 10966 on Easy, 6854 on Medium and 5483 on
			// HardCore.
			FarestDynamicObjects.Add(PlatformChaser.Create(content, 
				platformPositionUpdaterBis, 
				329000/(int)(forsterChaserCoef*60),
				forsterChaserType, 
				null,
				StringResources.DecodeString(-481204535), 
				StringResources.DecodeString(-481204587),
				globalClusterSet_m,
				this.CurrentHero));

			//------------
			// **board with up/left/down actions
			float boardCoef = 1;
			// Same 0.5, 0.8 or 1 scale as the other chasers. The board updater below runs at 100,
			// 160 or 200.
			ComputeParamAccordingToLevel(ref boardCoef, 0.5f, 0.8f, 1);

			// up
			loopPositionUpdater = new LinearPositionUpdater(new Vector2(1130, 200), boardCoef*200,
				new Vector2(1130, 200), new Vector2(530, 200), false); 
			// loopPositionUpdater, built just above, carries the board from x 1130 to 530 along y
			// 200 without restarting. boardRunning starts false.
			boardRunning = false;

            // went up
			firstGravityUpdater = new GravityPositionUpdater(boardThrowStart, firstThrowSpeed, 9, 
				Gravity/5, 1, 5, 15);

			// The two gravity updaters above start at boardThrowStart with firstThrowSpeed and
			// secondThrowSpeed under a fifth of the default gravity. Their chasers are left null
			// here.
			firstBulletChaser = null; 

			// went down
			secondGravityUpdater = new GravityPositionUpdater(boardThrowStart, secondThrowSpeed, 9, 
			                                              Gravity/5, 1, 5, 15);

			secondBulletChaser = null;

            // When the board reaches its loop point, is_forster_in_down_left_position is tested
            // and, if true, go_forster_to_the_up runs.
            Trigger trigger = new Trigger(new Trigger.Condition(is_forster_in_down_left_position), new Trigger.Action(go_forster_to_the_up));
			loopPositionUpdater.LoopTrigger = trigger;

			// Left null here. is_forster_board_reachable and go_on_forster_board drive the contact
			// trigger below.
			forsterBoard = null;

			ContactTrigger forsterBoardContactTrigger = new ContactTrigger(new Trigger.Condition(is_forster_board_reachable), new Trigger.Action(go_on_forster_board));

			// An invisible collider at (1134, 118), the same point as a checkpoint in
			// RegisterCheckpoints. It exists only to fire forsterBoardContactTrigger.
			SimpleCollisionActor forsterBoardCollider_m = new SimpleCollisionActor(content, StringResources.DecodeString(-481203069), 
				StringResources.DecodeString(-481201864), 
				globalClusterSet_m, this.CurrentHero);
			forsterBoardCollider_m.LocalPosition = new Vector2(1134, 118);
			forsterBoardCollider_m.Drawn = false;
			forsterBoardCollider_m.CurrentContactTrigger = forsterBoardContactTrigger;

			FarDynamicObjects.Add(forsterBoardCollider_m);

			//----------------------
			// left/right platforms

			Movable forster3_m;

			String[] forsterBarTextureStringArray;
			forsterBarTextureStringArray = new String[]{
				StringResources.DecodeString(-481201909), 
				StringResources.DecodeString(-481201703), 
				StringResources.DecodeString(-481201753)
			};

            // Five bars start 110 pixels apart, from x 1000 down to 560, all on y 192.
            Vector2[] forsterStringArray = new Vector2[] {
				new Vector2(1000, 192),
				new Vector2(890, 192),
				new Vector2(780, 192),
				new Vector2(670, 192),
				new Vector2(560, 192),
            };

            // One movable per start position. Each shares the same 550-to-1100 limits but starts
            // at a different point, so the bars keep their spacing.
            for (int i = 0; i < forsterStringArray.Length; ++i)
            {
				float platformMobilityCoef = 1;
				ComputeParamAccordingToLevel(ref platformMobilityCoef, 0.5f, 0.8f, 1);

				// Speed 75 times 0.5, 0.8 or 1, that is 37.5, 60 or 75, with no restart.
				LinearPositionUpdater forsterStringLinearUpdater = new LinearPositionUpdater(forsterStringArray[i], platformMobilityCoef*75,
					new Vector2(1100, 192), new Vector2(550, 192), false);
                forster3_m = new Movable(content, StringResources.DecodeString(-481201909));
                forster3_m.PositionUpdater = forsterStringLinearUpdater;

                // Frame values of 400, 370, 340, 310 and 280 for i = 0 to 4, so the bars animate
                // out of step.
                LinearTextureUpdater forsterStringTextureUpdater = new
                    LinearTextureUpdater(content, forsterBarTextureStringArray, 400-i*30, 3);
                forster3_m.TextureUpdater = forsterStringTextureUpdater;

				FarestDynamicObjects.Add(forster3_m);
            }

            //--------------
            // right platforms

            String[] forsterBar2TextureStringArray;
            forsterBar2TextureStringArray = new String[]{
                StringResources.DecodeString(-481202059), 
                StringResources.DecodeString(-481202106), 
                StringResources.DecodeString(-481202149)};

            // Ten static bars with no position updater, animated only.
            Vector2[] forster3StringArray = new Vector2[] {
				new Vector2(547, 189),
                new Vector2(532, 195),
                new Vector2(521, 204),
				new Vector2(542, 202),
                new Vector2(478, 290),
                new Vector2(469, 351),
				new Vector2(498, 351),
				new Vector2(485, 517),
				new Vector2(504, 504),
				new Vector2(517, 502),
            };

			for (int i = 0; i < forster3StringArray.Length; ++i)
			{
				forster3_m = new Movable(content, StringResources.DecodeString(-481202059));
				forster3_m.LocalPosition = forster3StringArray[i];

				// Frame values run from 300 down to 210 in steps of 10.
				LinearTextureUpdater forsterStringTextureUpdater = new
					LinearTextureUpdater(content, forsterBar2TextureStringArray, 300-i*10, 3);
				forster3_m.TextureUpdater = forsterStringTextureUpdater;

				FarestDynamicObjects.Add(forster3_m);
			}

            String[] forsterBar3TextureStringArray;
            forsterBar3TextureStringArray = new String[]{
                StringResources.DecodeString(-481201940), 
                StringResources.DecodeString(-481202015), 
                StringResources.DecodeString(-481201294)};

            // Twelve more static bars. Their frame values fall from 200 to 90.
            Vector2[] forster4StringArray = new Vector2[] {
				new Vector2(525, 320),
				new Vector2(510, 280),
				new Vector2(493, 379),
				new Vector2(519, 405),
				new Vector2(516, 418),
				new Vector2(503, 307),
				new Vector2(489, 414),
				new Vector2(521, 255),
				new Vector2(486, 317),
				new Vector2(519, 368),
				new Vector2(522, 468),
				new Vector2(490, 464),
            };

			for (int i = 0; i < forster4StringArray.Length; ++i)
			{
				forster3_m = new Movable(content, StringResources.DecodeString(-481201940));
				forster3_m.LocalPosition = forster4StringArray[i];

				LinearTextureUpdater forsterStringTextureUpdater = new
					LinearTextureUpdater(content, forsterBar3TextureStringArray, 200-i*10, 3);
				forster3_m.TextureUpdater = forsterStringTextureUpdater;

				FarestDynamicObjects.Add(forster3_m);
			}

			//------------------
			hiddenPlatform = new Platform(content,
				StringResources.DecodeString(-481201337), StringResources.DecodeString(-481201392), globalClusterSet_m, this.CurrentHero);

			// Hidden platform at (342, 184). dimension_evolve is the action of the invisible
			// contact actor placed 32 pixels to its left.
			hiddenPlatform.LocalPosition = new Vector2(342, 184);
			hiddenPlatform.Visible = false;
			NearDynamicObjects.Add(hiddenPlatform);

			// A null condition is passed, and dimension_evolve is the only action.
			ContactTrigger contactTrigger = new ContactTrigger(null, new Trigger.Action(dimension_evolve));
			SimpleCollisionActor dimensionCollisionActor = new SimpleCollisionActor(content, StringResources.DecodeString(-481203069), StringResources.DecodeString(-481201864), globalClusterSet_m, CurrentHero);
			dimensionCollisionActor.LocalPosition = new Vector2(310, 184);
			dimensionCollisionActor.Drawn = false;
			dimensionCollisionActor.CurrentContactTrigger = contactTrigger;
			FarDynamicObjects.Add(dimensionCollisionActor); 

			//-------------
			// pichenette

			float bulletVerticalMobilityCoef = 1;
			// 0.2, 0.35 or 0.5. It scales the bullet's speed (56, 98 or 140) and its delay.
			ComputeParamAccordingToLevel(ref bulletVerticalMobilityCoef, 0.2f, 0.35f, 0.5f);

			// Moves from x 342 to 260 along y 218 without restarting.
			LinearPositionUpdater bigForster1LittleForstersLinearUpdater = new LinearPositionUpdater(new Vector2(342, 218), bulletVerticalMobilityCoef*280,
				new Vector2(342, 218), new Vector2(260, 218), false);
			// 82000 divided by the coefficient: 410000 on Easy, 234285 on Medium and 164000 on
			// HardCore.
			firstChaserBullet = BulletChaser.Create(content, 
				bigForster1LittleForstersLinearUpdater, 
				(int)(82000.0f/bulletVerticalMobilityCoef),
				1, 
				null,
				StringResources.DecodeString(-481202990), 
				StringResources.DecodeString(-481202990),
				globalClusterSet_m,
				this.CurrentHero);
			FarestDynamicObjects.Add(firstChaserBullet); 

			// Stays null on Easy. The branch below fills it on the other levels.
			secondChaserBullet = null;

			if (level_m != EGamerLevel.Easy)
			{
				float bulletHorizontalMobilityCoef = 1;
				// 20 on every difficulty, passed straight as the speed.
				ComputeParamAccordingToLevel(ref bulletHorizontalMobilityCoef, 20, 20, 20);

				// Descends along x 232 from y 180 to 300 at speed 20. The delay is 120000/20 =
				// 6000, and the chaser type is 2.
				LinearPositionUpdater bigForster1LittleForstersLinearUpdater2 = new LinearPositionUpdater(new Vector2(232, 180), bulletHorizontalMobilityCoef,
					new Vector2(232, 180), new Vector2(232, 300), false);
				secondChaserBullet = BulletChaser.Create(content, 
					bigForster1LittleForstersLinearUpdater2, 
					(int)(120000.0f/bulletHorizontalMobilityCoef),
					2, 
					null,
					StringResources.DecodeString(-481201183), StringResources.DecodeString(-481201201),
					globalClusterSet_m,
					this.CurrentHero);
				FarestDynamicObjects.Add(secondChaserBullet); 
			}

			//-------------
			// temple-at-hand platform (to upper islet)

			Platform templeAtHandPlatform;

			float heightCoef = 1;
			// 0.5 on Easy, 1 otherwise, giving the platform below a speed of 65 or 130.
			ComputeParamAccordingToLevel(ref heightCoef, 0.5f, 1, 1);

			templeAtHandPlatform = new Platform(content,
				StringResources.DecodeString(-481201258), StringResources.DecodeString(-481201565), globalClusterSet_m, this.CurrentHero);
			
			// Shuttles between x 255 and 319 on y 270 and restarts at each end.
			templeAtHandPlatform.PositionUpdater = new LinearPositionUpdater(new Vector2(255, 270), 130*heightCoef,
				new Vector2(255, 270), new Vector2(319, 270), true);
			NearDynamicObjects.Add(templeAtHandPlatform);

			// arch
			for (int i = 82; i < 87; ++i)
				for (int j = 65; j < 66; ++j)
					gridArray[i][j] = true;
			// These two loops and the pair above mark the arch cells. i 82 to 86 at j 65 become
			// platforms at x 328 to 344, y 260, and i 86 at j 66 to 68 become a column at x 344, y
			// 264 to 272.
			for (int i = 86; i < 87; ++i)
				for (int j = 66; j < 69; ++j)
					gridArray[i][j] = true;

			// easy/medium level only
			if (level_m != EGamerLevel.HardCore)
			{
                // Easy and Medium only. The variable is reused for a second, static platform at
                // (348, 309) in the far layer. The moving one stays in the near list.
                templeAtHandPlatform = new Platform(content,
					StringResources.DecodeString(-481203144), StringResources.DecodeString(-481203195), globalClusterSet_m, this.CurrentHero);
				
				templeAtHandPlatform.LocalPosition = new Vector2(348, 309);
				FarDynamicObjects.Add(templeAtHandPlatform);
			}

			//-------------
			// wheel

			visibilityPlatformScale = 1;
			// 2, 1.5 or 0.9. With the 1000 factor the platform's hidden period becomes 2000, 1500
			// or 900, alongside the fixed 200.
			ComputeParamAccordingToLevel(ref visibilityPlatformScale, 2, 1.5f, 0.9f);

			visibilityPlatform = new Platform(content,
				StringResources.DecodeString(-481201616), StringResources.DecodeString(-481201664), globalClusterSet_m, this.CurrentHero);
			
			visibilityPlatform.LocalPosition = new Vector2(278, 363);

			// Starts invisible (false) and alternates with the two given durations.
			LinearVisibilityUpdater visibilityUpdater = new LinearVisibilityUpdater(false, 1000*visibilityPlatformScale, 200);

			visibilityPlatform.VisibilityUpdater = visibilityUpdater;
			NearDynamicObjects.Add(visibilityPlatform);

			// Animated obstacle at (256, 359) beside the wheel, with the same six-frame,
			// single-frame-filled pattern as the cross.
			visibilityObstacle = new Obstacle(content, StringResources.DecodeString(-481201452), StringResources.DecodeString(-481201478), globalClusterSet_m, this.CurrentHero);

			visibilityObstacle.LocalPosition = new Vector2(256, 359);
			String[] wheelObstacleTextureStringArray;
			wheelObstacleTextureStringArray = new String[]{
                StringResources.DecodeString(-481201452), 
                StringResources.DecodeString(-481201534), 
                StringResources.DecodeString(-481198744), 
                StringResources.DecodeString(-481198770), 
                StringResources.DecodeString(-481198828), 
				StringResources.DecodeString(-481198598)};

                LinearTextureUpdater wheelObstacleTextureUpdater = new LinearTextureUpdater(content, wheelObstacleTextureStringArray, 30, 30);
                wheelObstacleTextureUpdater.FillWithSingleFrame(0, 6);
			visibilityObstacle.TextureUpdater = wheelObstacleTextureUpdater;

			FarestDynamicObjects.Add(visibilityObstacle);

			float wheelHeightCoef = 1;
			// 0.75, 1.3 or 1.6. It scales every wheel spoke's speed in the three loops below.
			ComputeParamAccordingToLevel(ref wheelHeightCoef, 0.75f, 1.3f, 1.6f);

			// 6 wheels
			float[] heightArray = new float[]{15, 9, 3, 3, 9, 15};

			// Each Vector2 holds the left and right x limits of one spoke, not an x/y pair.
			Vector2[] wheelsYsStringArray = new Vector2[] {
											new Vector2(310, 360),
											new Vector2(320, 350),
											new Vector2(330, 340),
											new Vector2(330, 340),
											new Vector2(320, 350),
											new Vector2(310, 360),
			};
			for (int i = 0; i < wheelsYsStringArray.Length; ++i)
			{
				Platform wheel_m = new Platform(content,
					StringResources.DecodeString(-481198656), StringResources.DecodeString(-481198678), globalClusterSet_m, this.CurrentHero);
				
				// For i = 0 the spoke starts at x 292, travels between 310-18 = 292 and 360-18 =
				// 342 on y 380, at 15 × 1.4 × 0.75 = 15.75 on Easy, and restarts.
				LinearPositionUpdater wheelLinearUpdater = new LinearPositionUpdater(new Vector2(292+i*10, 380), 
					heightArray[i]*1.4f*wheelHeightCoef, new Vector2(wheelsYsStringArray[i].X-18, 380),
					new Vector2(wheelsYsStringArray[i].Y-18, 380), true);   // restart
				wheel_m.PositionUpdater = wheelLinearUpdater;
				NearDynamicObjects.Add(wheel_m);
			}

            //--------------
            Vector2[] wheelsYsStringArray2 = new Vector2[] {
                                            new Vector2(275, 325),
                                            new Vector2(285, 315),
                                            new Vector2(295, 305),
                                            new Vector2(295, 305),
                                            new Vector2(285, 315),
                                            new Vector2(275, 325),
            };
			// The loop bound uses the first array's length. All three arrays have six entries.
			for (int i = 0; i < wheelsYsStringArray.Length; ++i)
            {
                Platform wheel_m = new Platform(content,
                    StringResources.DecodeString(-481198984), StringResources.DecodeString(-481199040), globalClusterSet_m, this.CurrentHero);
                
				// Second row on y 415: for i = 0 the start is 252 and the limits are 275-23 = 252
				// to 325-23 = 302, at heightArray × 1.1 × coefficient.
				LinearPositionUpdater wheelLinearUpdater = new LinearPositionUpdater(new Vector2(252+i*10, 415), 
					heightArray[i]*1.1f*wheelHeightCoef, new Vector2(wheelsYsStringArray2[i].X-23, 415),
					new Vector2(wheelsYsStringArray2[i].Y-23, 415), true);   // restart
                wheel_m.PositionUpdater = wheelLinearUpdater;
                NearDynamicObjects.Add(wheel_m);
            }

            //------------
            Vector2[] wheelsYsStringArray3 = new Vector2[] {
                                            new Vector2(345, 395),
                                            new Vector2(355, 385),
                                            new Vector2(365, 375),
                                            new Vector2(365, 375),
                                            new Vector2(355, 385),
                                            new Vector2(345, 395),
            };
			for (int i = 0; i < wheelsYsStringArray.Length; ++i)
            {
                Platform wheel_m = new Platform(content,
                    StringResources.DecodeString(-481198984), StringResources.DecodeString(-481199040), globalClusterSet_m, this.CurrentHero);
                
				// Third row on y 415: for i = 0 the spoke starts at 332 between 345-13 = 332 and
				// 395-13 = 382, at heightArray × 1.2 × coefficient.
				LinearPositionUpdater wheelLinearUpdater = new LinearPositionUpdater(new Vector2(332+i*10, 415), 
					heightArray[i]*1.2f*wheelHeightCoef, new Vector2(wheelsYsStringArray3[i].X-13, 415),
					new Vector2(wheelsYsStringArray3[i].Y-13, 415), true);   // restart
                wheel_m.PositionUpdater = wheelLinearUpdater;
                NearDynamicObjects.Add(wheel_m);
            }


			//------------------------
			// head in heaven

			chaserPlatformSpeed = 1;
			// 15 on every difficulty, so the chaser moves diagonally from (360, 428) to (460, 528)
			// at 15.
			ComputeParamAccordingToLevel(ref chaserPlatformSpeed, 15, 15, 15);
			LinearPositionUpdater ballHeadInHeavenLinearUpdater = new LinearPositionUpdater(new Vector2(360, 428), chaserPlatformSpeed,
				new Vector2(360, 428), new Vector2(460, 528), false);
			// 100000/15 gives 6666 as the third argument, with chaser type 6.
			chaserPlatform = PlatformChaser.Create(content, 
				ballHeadInHeavenLinearUpdater, 
				100000/(int)chaserPlatformSpeed,
				6, 
				null,
				StringResources.DecodeString(-481202739), 
				StringResources.DecodeString(-481205813), 
				globalClusterSet_m,
				this.CurrentHero);
			FarestDynamicObjects.Add(chaserPlatform); 

			//--------------------
			// head-in-heaven beam
			float headInHeavenCoef = 1;
			// 0.5, 0.8 or 1. The beam's rotation value below becomes -1.6, -2.56 or -3.2.
			ComputeParamAccordingToLevel(ref headInHeavenCoef, 0.5f, 0.8f, 1);
			rotatingActor = new RotationActor(content, 
				StringResources.DecodeString(-481199060), StringResources.DecodeString(-481198854), globalClusterSet_m, this.CurrentHero, -headInHeavenCoef*3.2f, -1, -1);
			rotatingActor.LocalPosition = new Vector2(433, 448);
			FarestDynamicObjects.Add(rotatingActor); 


			//------------------------------------
			// *temple platform (dimension door)
			elevatorPlatform = new Platform(content,
				StringResources.DecodeString(-481205766), StringResources.DecodeString(-481205813), globalClusterSet_m, this.CurrentHero);
			// Moves between y 540 and 628 at x 445 at speed 20 on every level and restarts.
			elevatorPlatform.PositionUpdater = new LinearPositionUpdater(new Vector2(445, 540), 20,
				new Vector2(445, 540), new Vector2(445, 628), true);   // restart
			NearDynamicObjects.Add(elevatorPlatform);

			// Invisible child of the elevator, offset by half the elevator texture's width and
			// height, which puts its origin at the elevator's centre.
			Platform templeCollider = new Platform(content,
				StringResources.DecodeString(-481205766), StringResources.DecodeString(-481205813), globalClusterSet_m, this.CurrentHero);
			templeCollider.Visible = false;
			templeCollider.Parent = elevatorPlatform;
			templeCollider.LocalPosition = new Vector2(elevatorPlatform.PictureTex.Width/2, elevatorPlatform.PictureTex.Height/2);

			NearDynamicObjects.Add(templeCollider);

			// shoots in temple door
			if (level_m != EGamerLevel.Easy)
			{
				Bullet templeDoorBullet_m = new Bullet(content, StringResources.DecodeString(-481201183), 
                    StringResources.DecodeString(-481201201), globalClusterSet_m, this.CurrentHero);
                // Orbits the invisible centre with a radius of half the elevator texture's width
                // at MathHelper.Pi, anticlockwise. This branch exists only on Medium and HardCore.
                CircularPositionUpdater circularPositionUpdater = new CircularPositionUpdater(new Vector2(0, 0), MathHelper.Pi, 
                    elevatorPlatform.PictureTex.Width/2, ECircularPlatformType.AnticlockWise);
                templeDoorBullet_m.Parent = templeCollider;

                templeDoorBullet_m.PositionUpdater = circularPositionUpdater;
				NearDynamicObjects.Add(templeDoorBullet_m);
			}

			//-------------
			// platform going up with head in heaven

			elevatorSpeed = 1;
			// 0.9, 1.1 or 1.3. The drop platform's speed of 80 times this gives 72, 88 or 104.
			ComputeParamAccordingToLevel(ref elevatorSpeed, 0.9f, 1.1f, 1.3f);
			dropPlatform = new Platform(content,
				StringResources.DecodeString(-481205766), StringResources.DecodeString(-481205813), globalClusterSet_m, this.CurrentHero);

			Vector2 platformTempleAtHandDepartureLocation = new Vector2(396, 628);
			// Starts at (396, 628) and moves between y 500 and 632 at the same x, restarting.
			dropPlatform.PositionUpdater = new LinearPositionUpdater(platformTempleAtHandDepartureLocation,
				80*elevatorSpeed, new Vector2(platformTempleAtHandDepartureLocation.X, 500),
				new Vector2(platformTempleAtHandDepartureLocation.X, 632), true);   // restart
			NearDynamicObjects.Add(dropPlatform);

			//-------------
			// left-right temple's walls

			Obstacle lowerWall_m = new Obstacle(content, StringResources.DecodeString(-481198900), StringResources.DecodeString(-481198951), globalClusterSet_m, this.CurrentHero);
			// Two static walls in the near layer, at (417, 580) and (387, 540). The second reuses
			// the first one's collision string with a different image.
			lowerWall_m.LocalPosition = new Vector2(417, 580);
			NearDynamicObjects.Add(lowerWall_m);


			Obstacle lowerWall2_m = new Obstacle(content, StringResources.DecodeString(-481198234), StringResources.DecodeString(-481198951), globalClusterSet_m, this.CurrentHero);
			lowerWall2_m.LocalPosition = new Vector2(387, 540);
			NearDynamicObjects.Add(lowerWall2_m);

    		// arch
			for (int i = 62; i < 95; ++i)
				for (int j = 110; j < 112; ++j)
					gridArray[i][j+15] = true;


			//----------
			// **temple platform (dimension door)

			springPlatform = new Platform(content,
				StringResources.DecodeString(-481198288), StringResources.DecodeString(-481198305), globalClusterSet_m, this.CurrentHero);

			// Moves diagonally from (355, 427) to (330, 452) at speed 130 and restarts. It is
			// stored in springPositionUpdater, and springPlatform is placed at (355, 422).
			springPositionUpdater = new LinearPositionUpdater(new Vector2(355, 427), 
				130, new Vector2(355, 427), new Vector2(330, 452), true);   // restart
			springPlatform.LocalPosition = new Vector2(355, 422);
			FarDynamicObjects.Add(springPlatform);

			// A null condition is passed, so the action runs on downward contact with the
			// invisible actor at (328, 472).
			DownContactTrigger downContactTrigger = new DownContactTrigger(null, new Trigger.Action(go_to_the_area_where_headable_rotating_platforms_are));
			// A true final flag here, where the magma actor passes false.
			RefinedCollisionActor contactGoToTheHeadableRotatingPlatforms_m = 
				new RefinedCollisionActor(content, StringResources.DecodeString(-481205766), StringResources.DecodeString(-481205813), 
				globalClusterSet_m, CurrentHero, true);
			
			contactGoToTheHeadableRotatingPlatforms_m.LocalPosition = new Vector2(328, 472);
			contactGoToTheHeadableRotatingPlatforms_m.Drawn = false;
			contactGoToTheHeadableRotatingPlatforms_m.CurrentContactTrigger = downContactTrigger;

			FarDynamicObjects.Add(contactGoToTheHeadableRotatingPlatforms_m);


			//-------------------
			// both rotating platforms that you can get on
			headInHeavenCoef = 1;
			// 0.3, 0.8 or 1, so the two rotating platforms turn at ±0.96, ±2.56 or ±3.2 in
			// opposite directions.
			ComputeParamAccordingToLevel(ref headInHeavenCoef, 0.3f, 0.8f, 1);
			RotationActor rotatingPlatform_m = new RotationActor(content, 
				StringResources.DecodeString(-481199060), StringResources.DecodeString(-481198854), globalClusterSet_m, this.CurrentHero, headInHeavenCoef*3.2f, -1, -1);
			rotatingPlatform_m.LocalPosition = new Vector2(288, 477);
			FarestDynamicObjects.Add(rotatingPlatform_m); 

			rotatingPlatform_m = new RotationActor(content, 
				StringResources.DecodeString(-481199060), StringResources.DecodeString(-481198854), globalClusterSet_m, this.CurrentHero, -headInHeavenCoef*3.2f, -1, -1);
			rotatingPlatform_m.LocalPosition = new Vector2(264, 477);
			FarestDynamicObjects.Add(rotatingPlatform_m); 

			//-------------
			// secret door to mines
			slidingPlatform = new Platform(content,
				StringResources.DecodeString(-481198098), StringResources.DecodeString(-481198145), globalClusterSet_m, CurrentHero);
			// Slides from x 215 to 345 along y 517 at speed 200 and stops at the end.
			LinearPositionUpdater secretDoorToMinesPositionUpdater = new LinearPositionUpdater(new Vector2(215, 517), 200, 
				new Vector2(215, 517), new Vector2(345, 517), false);   // no restart
			slidingPlatform.PositionUpdater = secretDoorToMinesPositionUpdater;
			FarDynamicObjects.Add(slidingPlatform);

			// springs of the "head in heaven" mode
			launchSpring = new Spring(content, StringResources.DecodeString(-481202790), StringResources.DecodeString(-481203095), 
				globalClusterSet_m, this.CurrentHero, new Vector2(0, -1.6f*CurrentHero.JumpSpeed));
			// Each of the three springs launches with an upward velocity of 1.6 times the hero's
			// jump speed. They sit at x 365, 305 and 245, 60 pixels apart on y 630.
			launchSpring.LocalPosition = new Vector2(365, 630);
			FarestDynamicObjects.Add(launchSpring); 

			Spring spring2_headInHeaven = new Spring(content, StringResources.DecodeString(-481202790), StringResources.DecodeString(-481203095), 
				globalClusterSet_m, this.CurrentHero, new Vector2(0, -1.6f*CurrentHero.JumpSpeed));
			spring2_headInHeaven.LocalPosition = new Vector2(305, 630);
			FarestDynamicObjects.Add(spring2_headInHeaven); 

			Spring spring3_headInHeaven = new Spring(content, StringResources.DecodeString(-481202790), StringResources.DecodeString(-481203095), 
				globalClusterSet_m, this.CurrentHero, new Vector2(0, -1.6f*CurrentHero.JumpSpeed));
			spring3_headInHeaven.LocalPosition = new Vector2(245, 630);
			FarestDynamicObjects.Add(spring3_headInHeaven); 


			
			Obstacle head_m = new Obstacle(content, StringResources.DecodeString(-481198656), StringResources.DecodeString(-481198678), 
				globalClusterSet_m, this.CurrentHero);
			// Moves from x 234 to 350 along y 538 at speed 30 and does not restart.
			LinearPositionUpdater headPositionUpdater = new LinearPositionUpdater(new Vector2(234, 538), 30, 
				new Vector2(234, 538), new Vector2(350, 538), false);   // no restart
			head_m.PositionUpdater = headPositionUpdater;
			NearestDynamicObjects.Add(head_m);

			//--------------
			// left-right door to close

			Vector2[] doorsYsStringArray = new Vector2[] {
				new Vector2(230, 630),
				new Vector2(264, 632),
				new Vector2(279, 633),
				new Vector2(290, 632),
				new Vector2(326, 633),
				new Vector2(337, 632),
				new Vector2(348, 633),
			};

			String[] torchDoor1StringArray;
			torchDoor1StringArray = new String[]{
				StringResources.DecodeString(-481198480), 
				StringResources.DecodeString(-481198498),
				StringResources.DecodeString(-481198548),
				StringResources.DecodeString(-481198342),
				StringResources.DecodeString(-481198392),
				StringResources.DecodeString(-481198442)
			};

			// The ten-name list plays the six frames forward and then back through the middle
			// four, so the flame rises and falls.
			String[] torchDoor2StringArray;
			torchDoor2StringArray = new String[]{
				StringResources.DecodeString(-481198480), 
				StringResources.DecodeString(-481198498),
				StringResources.DecodeString(-481198548),
				StringResources.DecodeString(-481198342),
				StringResources.DecodeString(-481198392),
				StringResources.DecodeString(-481198442),
				StringResources.DecodeString(-481198392),
				StringResources.DecodeString(-481198342),
				StringResources.DecodeString(-481198548),
				StringResources.DecodeString(-481198498)
			};

			// Timing values scale with the pad count: 150 × 7 = 1050 and 140 × 7 = 980. One
			// instance of each updater is given to every pad of its kind.
			LinearTextureUpdater torchDoor1TextureUpdater = new LinearTextureUpdater(content, torchDoor1StringArray, 150*doorsYsStringArray.Length, 6);
			LinearTextureUpdater torchDoor2TextureUpdater = new LinearTextureUpdater(content, torchDoor2StringArray, 140*doorsYsStringArray.Length, 10);

			// Each position gets two pads. The second uses the ten-frame updater and is shifted 2
			// pixels right.
			for (int i = 0; i < doorsYsStringArray.Length; ++i)
			{
				Movable doorPad_up = new Movable(content, StringResources.DecodeString(-481198480));
				
				doorPad_up.LocalPosition = doorsYsStringArray[i];
				doorPad_up.TextureUpdater = torchDoor1TextureUpdater;

				NearDynamicObjects.Add(doorPad_up);

				Movable doorPad_down = new Movable(content, StringResources.DecodeString(-481198480));
				
				doorPad_down.LocalPosition = doorsYsStringArray[i] + new Vector2(2, 0);
				doorPad_down.TextureUpdater = torchDoor2TextureUpdater;

				NearDynamicObjects.Add(doorPad_down);
			}

			//-------------------
			// bullet horizontally going right
			
 			if (level_m != EGamerLevel.Easy)
			{
				float bulletHorizontalMobilityCoef = 1;
				// Speed coefficient 1.2, 1.5 or 2 (12, 15 or 20 after the ×10). The vertical
				// offset below is 3 only on Medium.
				ComputeParamAccordingToLevel(ref bulletHorizontalMobilityCoef, 1.2f, 1.5f, 2);

				int bulletButtonStep = 0;
				ComputeParamAccordingToLevel(ref bulletButtonStep, 0, 3, 0);
				Bullet bullet_m = new Bullet(content, StringResources.DecodeString(-481201183), StringResources.DecodeString(-481201201), 
					globalClusterSet_m, this.CurrentHero);

				// The bullet moves along x 280 from y 560+step to 590+step and restarts. On Medium
				// that is 563 to 593.
				LinearPositionUpdater bulletPositionUpdater = new LinearPositionUpdater(new Vector2(280, 560+bulletButtonStep), bulletHorizontalMobilityCoef*10,
					new Vector2(280, 560+bulletButtonStep), new Vector2(280, 590+bulletButtonStep), true);   // restart
				bullet_m.PositionUpdater = bulletPositionUpdater;
				FarestDynamicObjects.Add(bullet_m);
			}

			//-------------
			// tower

			Rectangle level4Rectangle = new Rectangle(130, 190, 78, 460);
			// Rectangle (130, 190, 78, 460) covers x 130 to 208 and y 190 to 650. The spring
			// height stays 16 and the separation 16 on every level. The spring strength is 1.55,
			// 1.5 or 1.45 times the jump speed.
			int towerSpringHeight = 16;
			ComputeParamAccordingToLevel(ref towerSpringHeight, 16, 16, 16);
			float towerSpringCoef = 1.1f;
			ComputeParamAccordingToLevel(ref towerSpringCoef, 1.55f, 1.5f, 1.45f);

			float towerSpringSeparation = 0;
			ComputeParamAccordingToLevel(ref towerSpringSeparation, 16, 16, 16);

			TowerSpring towerSpring_m = null;
			TowerSpring towerSpring2_m = null;

			// The two tower springs differ only in their strings by difficulty. Both launch upward
			// at -towerSpringCoef × JumpSpeed.
			if (level_m == EGamerLevel.Easy)
			{
				towerSpring_m = new TowerSpring(content, StringResources.DecodeString(-481199772), StringResources.DecodeString(-481199822), 
				globalClusterSet_m, this.CurrentHero, new Vector2(0, -towerSpringCoef*CurrentHero.JumpSpeed));
				towerSpring2_m = new TowerSpring(content, StringResources.DecodeString(-481199772), StringResources.DecodeString(-481199822), 
				globalClusterSet_m, this.CurrentHero, new Vector2(0, -towerSpringCoef*CurrentHero.JumpSpeed));
			}
			else if (level_m == EGamerLevel.Medium)
            {
				towerSpring_m = new TowerSpring(content, StringResources.DecodeString(-481199868), StringResources.DecodeString(-481199662), 
					globalClusterSet_m, this.CurrentHero, new Vector2(0, -towerSpringCoef*CurrentHero.JumpSpeed));
				towerSpring2_m = new TowerSpring(content, StringResources.DecodeString(-481199868), StringResources.DecodeString(-481199662), 
					globalClusterSet_m, this.CurrentHero, new Vector2(0, -towerSpringCoef*CurrentHero.JumpSpeed));
            }
			else if (level_m == EGamerLevel.HardCore)
			{
				towerSpring_m = new TowerSpring(content, StringResources.DecodeString(-481199708), StringResources.DecodeString(-481200014), 
					globalClusterSet_m, this.CurrentHero, new Vector2(0, -towerSpringCoef*CurrentHero.JumpSpeed));
				towerSpring2_m = new TowerSpring(content, StringResources.DecodeString(-481199708), StringResources.DecodeString(-481200014), 
					globalClusterSet_m, this.CurrentHero, new Vector2(0, -towerSpringCoef*CurrentHero.JumpSpeed));
			}

			TowerBullet towerBullet_m = new TowerBullet(content, StringResources.DecodeString(-481200060), StringResources.DecodeString(-481200060), 
				globalClusterSet_m, this.CurrentHero);

			// Invisible trigger actor at (222, 560), a few pixels from the low temple checkpoint
			// at (217, 560).
			preTowerBullet = new PreTowerBullet(content, StringResources.DecodeString(-481203069), StringResources.DecodeString(-481201864), 
				globalClusterSet_m, CurrentHero);
			preTowerBullet.LocalPosition = new Vector2(222, 560);

			// The manager receives both springs and the tower bullet in its constructor.
			towerManager = new TempleDeathTowerManager(content, 
				globalClusterSet_m, this.CurrentHero, level4Rectangle, towerSpringHeight, 
				CurrentHero.JumpSpeed,
				towerSpring_m, towerSpring2_m, towerBullet_m,
				towerSpringSeparation); 

			// The back-links can only be set once the manager exists, so this assignment order is
			// required. Without the links the springs, the bullet and the pre-tower trigger have
			// no manager.
			preTowerBullet.m_towerManager = towerManager;
			towerSpring_m.m_towerManager = towerManager;
			towerSpring2_m.m_towerManager = towerManager;
			towerBullet_m.m_towerManager = towerManager;

			NearestDynamicObjects.Add(towerSpring_m);
			NearestDynamicObjects.Add(towerSpring2_m);
			NearDynamicObjects.Add(towerBullet_m);

			// torches at the foot of the tower
			Vector2[] towerDoorsYsStringArray = new Vector2[] {
				new Vector2(230, 630),
				new Vector2(130, 636),
				new Vector2(145, 637),
				new Vector2(160, 636),
				new Vector2(175, 637),
				new Vector2(190, 636),
			};

			// Six tower torches: 150 × 6 = 900 and 140 × 6 = 840.
			LinearTextureUpdater towerTorch1TextureUpdater = new LinearTextureUpdater(content, torchDoor1StringArray, 150*towerDoorsYsStringArray.Length, 6);
			LinearTextureUpdater towerTorch2TextureUpdater = new LinearTextureUpdater(content, torchDoor2StringArray, 140*towerDoorsYsStringArray.Length, 10);

			for (int i = 0; i < towerDoorsYsStringArray.Length; ++i)
			{
				Movable doorPad_up = new Movable(content, StringResources.DecodeString(-481198480));
				doorPad_up.LocalPosition = towerDoorsYsStringArray[i];
				doorPad_up.TextureUpdater = towerTorch1TextureUpdater;
				NearDynamicObjects.Add(doorPad_up);

				Movable doorPad_down = new Movable(content, StringResources.DecodeString(-481198480));
				doorPad_down.LocalPosition = towerDoorsYsStringArray[i] + new Vector2(2, 0);
				doorPad_down.TextureUpdater = towerTorch2TextureUpdater;
				NearDynamicObjects.Add(doorPad_down);
			}

			//------------------
            // platform below the tower
            towerPlatform = new Platform(content, StringResources.DecodeString(-481200105), StringResources.DecodeString(-481199903), globalClusterSet_m, this.CurrentHero);
            towerPlatform.LocalPosition = new Vector2(546, 226);
            FarDynamicObjects.Add(towerPlatform);

            // mirror
            Obstacle obstacleBelowTower = new Obstacle(content, StringResources.DecodeString(-481199921), StringResources.DecodeString(-481199972), globalClusterSet_m, this.CurrentHero);
            // Both obstacles share the position (279, 89) and are handed to the mirror as its two
            // obstacles.
            obstacleBelowTower.LocalPosition = new Vector2(279, 89);
            NearestDynamicObjects.Add(obstacleBelowTower);

            Obstacle obstacle2BelowTower = new Obstacle(content, StringResources.DecodeString(-481199279), StringResources.DecodeString(-481199299), globalClusterSet_m, this.CurrentHero);
            obstacle2BelowTower.LocalPosition = new Vector2(279, 89);
            NearestDynamicObjects.Add(obstacle2BelowTower);

			mirrorSpeed = 1;
			// Equals -3.2 times 0.5, 0.8 and 0.9, the same pattern as the other rotating actors.
			ComputeParamAccordingToLevel(ref mirrorSpeed, -1.6f, -2.5600002f, -2.8799999f);
            mirror = new Mirror(content, StringResources.DecodeString(-481199347), StringResources.DecodeString(-481199143), globalClusterSet_m, this.CurrentHero,
				mirrorSpeed, -1, -1, obstacleBelowTower, obstacle2BelowTower);

			mirror.LocalPosition = new Vector2(263, 106);
            NearestDynamicObjects.Add(mirror);

			// Each platform gets its own DownContactTrigger. The local variable is reassigned
			// before the second platform so their conditions and actions stay separate.
			downContactTrigger = new DownContactTrigger(new Trigger.Condition(downContactTrigger1HasBeenReached), new Trigger.Action(onContactTrigger1));

			// first platform
			Platform downContactPlatform1 = new Platform(content, StringResources.DecodeString(-481199191), StringResources.DecodeString(-481199218), globalClusterSet_m, CurrentHero);
			// The two trigger platforms are 33 pixels apart at y 166.
			downContactPlatform1.LocalPosition = new Vector2(318, 166);
			downContactPlatform1.CurrentContactTrigger = downContactTrigger;
			FarDynamicObjects.Add(downContactPlatform1); 

			// second platform
			downContactTrigger = new DownContactTrigger(new Trigger.Condition(downContactTrigger2HasBeenReached), new Trigger.Action(onContactTrigger2));

			Platform downContactPlatform2 = new Platform(content, StringResources.DecodeString(-481199191), StringResources.DecodeString(-481199218), globalClusterSet_m, CurrentHero);
			downContactPlatform2.LocalPosition = new Vector2(285, 166);
			downContactPlatform2.CurrentContactTrigger = downContactTrigger;
			FarDynamicObjects.Add(downContactPlatform2); 

			//----------------
			// trolley
			trolleyTrigger = new TrolleyTrigger(content, StringResources.DecodeString(-481199525), StringResources.DecodeString(-481199582),
				globalClusterSet_m, CurrentHero, delegate { return true; }, delegate { });

			float trolleyCoef = 1;
			// 1, 1.5 or 2. It sets the trolley's speed (40, 60 or 80) and the last parameter,
			// trolleyCoef × π/2.
			ComputeParamAccordingToLevel(ref trolleyCoef, 1, 1.5f, 2);
			// Runs from (635, 260) toward (760, 395) without restarting. The trigger is passed
			// into the updater.
			trolleyPositionUpdater = new TrolleyPositionUpdater(new SinusoidalPositionUpdaterParams(new Vector2(635, 260), 40*trolleyCoef,
				new Vector2(635, 260), new Vector2(760, 395), false, 30, (float)(trolleyCoef*Math.PI/2)), trolleyTrigger);
			// The trigger was built with placeholder delegates because the updater needs it first.
			// The real action, on_trolley_arrived, replaces the empty one here.
			trolleyTrigger.SetAction(new TrolleyTrigger.Action(on_trolley_arrived));
			trolleyTrigger.LocalPosition = new Vector2(635, 260);
			NearestDynamicObjects.Add(trolleyTrigger);

			firstRainObstacle = new Obstacle(content, StringResources.DecodeString(-481199375), StringResources.DecodeString(-481200824), globalClusterSet_m, this.CurrentHero);
			// (680, 313), one step of (45, 53) from the trolley start. It is hidden on Easy.
			firstRainObstacle.LocalPosition = new Vector2(635 + 45, 260 + 53);
			if (level_m == EGamerLevel.Easy)
				firstRainObstacle.Visible = false;
			NearestDynamicObjects.Add(firstRainObstacle);

			secondRainObstacle = new Obstacle(content, StringResources.DecodeString(-481199375), StringResources.DecodeString(-481200824), globalClusterSet_m, this.CurrentHero);
			// At 635 + 90 + 26 = 751 and 260 + 106 - 15 = 351.
			secondRainObstacle.LocalPosition = new Vector2(635 + 2*45 + 26, 260 + 2*53 - 15);
			NearestDynamicObjects.Add(secondRainObstacle);

			Obstacle poolObstacle1 = new Obstacle(content, StringResources.DecodeString(-481201452), StringResources.DecodeString(-481201478), globalClusterSet_m, this.CurrentHero);
			// Two obstacles 54 pixels apart on y 408, reusing the wheel obstacle's strings.
			poolObstacle1.LocalPosition = new Vector2(705, 408);
			FarestDynamicObjects.Add(poolObstacle1);

			Obstacle poolObstacle2 = new Obstacle(content, StringResources.DecodeString(-481201452), StringResources.DecodeString(-481201478), globalClusterSet_m, this.CurrentHero);
			poolObstacle2.LocalPosition = new Vector2(759, 408);
			FarestDynamicObjects.Add(poolObstacle2);

			sideSpring = new Spring(content, StringResources.DecodeString(-481202790), StringResources.DecodeString(-481203095), 
				globalClusterSet_m, this.CurrentHero, new Vector2(0, -1.6f*CurrentHero.JumpSpeed));
			sideSpring.LocalPosition = new Vector2(543, 416);
			FarestDynamicObjects.Add(sideSpring);

			//----------------
			// rain
			int rainChaserCount = 6;
			int rainChaserActiveCount = 2;
			// Six rain chasers in total. The active count passed to the manager is 4 on Easy, 3 on
			// Medium and 2 on HardCore.
			ComputeParamAccordingToLevel(ref rainChaserActiveCount, 4, 3, 2);

			String[] rainTextureStringArray;
			rainTextureStringArray = new String[]{
				StringResources.DecodeString(-481199397),
				StringResources.DecodeString(-481199450),
				StringResources.DecodeString(-481229451)};
			// One three-frame updater with a value of 2000, shared by all six drops.
			LinearTextureUpdater rainTextureUpdater = new LinearTextureUpdater(content, rainTextureStringArray, 2000, 3);
			RainChaserManager rainChaserManager = new RainChaserManager(rainChaserCount, rainChaserActiveCount);

			for (int i = 0; i < rainChaserCount; ++i)
			{
				// Drop i moves up along x 562 + 20i (562 to 662) from y 528 to 388 at speed 50
				// without restarting.
				LinearPositionUpdater rainPositionUpdater = new LinearPositionUpdater(new Vector2(562 + i*20, 528), 50,
					new Vector2(562 + i*20, 528), new Vector2(562 + i*20, 388), false);
				// Each chaser gets the value 2800, type 4, its index and the shared manager, which
				// receives the active count set above.
				RainChaser rainChaser = RainChaser.Create(content, rainPositionUpdater, 2800, 4, rainTextureUpdater,
					StringResources.DecodeString(-481199397), StringResources.DecodeString(-481229504), globalClusterSet_m, this.CurrentHero, i, rainChaserManager);
				NearestDynamicObjects.Add(rainChaser);
			}

			// torches of the pool
			Vector2[] poolTorchesStringArray = new Vector2[] {
				new Vector2(555, 515),
				new Vector2(570, 516),
				new Vector2(590, 515),
				new Vector2(605, 515),
				new Vector2(620, 517),
				new Vector2(635, 515),
				new Vector2(655, 516),
			};

			String[] poolTorch1StringArray;
			poolTorch1StringArray = new String[]{
				StringResources.DecodeString(-481198480), 
				StringResources.DecodeString(-481198498),
				StringResources.DecodeString(-481198548),
				StringResources.DecodeString(-481198342),
				StringResources.DecodeString(-481198392),
				StringResources.DecodeString(-481198442)
			};

			String[] poolTorch2StringArray;
			poolTorch2StringArray = new String[]{
				StringResources.DecodeString(-481198480), 
				StringResources.DecodeString(-481198498),
				StringResources.DecodeString(-481198548),
				StringResources.DecodeString(-481198342),
				StringResources.DecodeString(-481198392),
				StringResources.DecodeString(-481198442),
				StringResources.DecodeString(-481198392),
				StringResources.DecodeString(-481198342),
				StringResources.DecodeString(-481198548),
				StringResources.DecodeString(-481198498)
			};

			// Seven pool torches: 1050 and 980, as for the temple door pads.
			LinearTextureUpdater poolTorch1TextureUpdater = new LinearTextureUpdater(content, poolTorch1StringArray, 150*poolTorchesStringArray.Length, 6);
			LinearTextureUpdater poolTorch2TextureUpdater = new LinearTextureUpdater(content, poolTorch2StringArray, 140*poolTorchesStringArray.Length, 10);

			for (int i = 0; i < poolTorchesStringArray.Length; ++i)
			{
				Movable torch_up = new Movable(content, StringResources.DecodeString(-481198480));
				torch_up.LocalPosition = poolTorchesStringArray[i];
				torch_up.TextureUpdater = poolTorch1TextureUpdater;
				NearDynamicObjects.Add(torch_up);

				Movable torch_down = new Movable(content, StringResources.DecodeString(-481198480));
				// Pool torches offset their second flame by 4 pixels rather than 2.
				torch_down.LocalPosition = poolTorchesStringArray[i] + new Vector2(4, 0);
				torch_down.TextureUpdater = poolTorch2TextureUpdater;
				NearDynamicObjects.Add(torch_down);
			}

			float sideRotationCoef = 1;
			// 0.5, 0.8 or 0.9. The side rotating actor turns at -1.6, -2.56 or -2.88.
			ComputeParamAccordingToLevel(ref sideRotationCoef, 0.5f, 0.8f, 0.9f);
			sideRotatingActor = new RotationActor(content, StringResources.DecodeString(-481229522), StringResources.DecodeString(-481229314),
				globalClusterSet_m, this.CurrentHero, -sideRotationCoef*3.2f, -1, -1);
			sideRotatingActor.LocalPosition = new Vector2(600, 350);
			FarDynamicObjects.Add(sideRotatingActor);

			//----------------
			// ladders
			Ladder ladder_m = new Ladder(content, StringResources.DecodeString(-481229390), StringResources.DecodeString(-481229390), globalClusterSet_m, CurrentHero,
				new Vector2(0, 2), new Vector2(0, -CurrentHero.JumpSpeed/5), false);
			// Two undrawn ladders share (488, 534) and differ only in their strings and final
			// flag. Both use (0, 2) and an upward (0, -JumpSpeed/5).
			ladder_m.LocalPosition = new Vector2(488, 534);
			ladder_m.Drawn = false;
			FarestDynamicObjects.Add(ladder_m);

			Ladder ladder2_m = new Ladder(content, StringResources.DecodeString(-481229409), StringResources.DecodeString(-481229409), globalClusterSet_m, CurrentHero,
				new Vector2(0, 2), new Vector2(0, -CurrentHero.JumpSpeed/5), true);
			ladder2_m.LocalPosition = new Vector2(488, 534);
			ladder2_m.Drawn = false;
			FarestDynamicObjects.Add(ladder2_m);

			float ladderRotationCoef = 1;
			ComputeParamAccordingToLevel(ref ladderRotationCoef, 0.3f, 0.4f, 0.5f);
			// The Easy version is replaced on Medium and HardCore by an actor with other strings.
			// Both turn at 3.2 × 0.3, 0.4 or 0.5.
			RotationActor ladderRotationActor = new RotationActor(content, StringResources.DecodeString(-481229714), StringResources.DecodeString(-481229791),
				globalClusterSet_m, this.CurrentHero, ladderRotationCoef*3.2f, -1, -1);
			if (level_m != EGamerLevel.Easy)
			{
				ladderRotationActor = new RotationActor(content, StringResources.DecodeString(-481229580), StringResources.DecodeString(-481229632),
					globalClusterSet_m, this.CurrentHero, ladderRotationCoef*3.2f, -1, -1);
			}
			// Parented to ladder_m, so its 60-to-160 run along y 52 is relative to (488, 534).
			ladderRotationActor.Parent = ladder_m;
			// 33.333332 times the coefficient gives about 10, 13.3 or 16.7, starting at x 130 and
			// restarting.
			LinearPositionUpdater ladderRotationPositionUpdater = new LinearPositionUpdater(new Vector2(130, 52), 33.333332f*ladderRotationCoef,
				new Vector2(60, 52), new Vector2(160, 52), true);
			ladderRotationActor.PositionUpdater = ladderRotationPositionUpdater;
			NearDynamicObjects.Add(ladderRotationActor);

			float groundBulletCoef = 1;
			ComputeParamAccordingToLevel(ref groundBulletCoef, 0.3f, 0.6f, 1);
			// Starts at x 685 within 516 to 1150 on y 609, at 84, 168 or 280, without restarting.
			LinearPositionUpdater groundBulletPositionUpdater = new LinearPositionUpdater(new Vector2(685, 609), groundBulletCoef*280,
				new Vector2(516, 609), new Vector2(1150, 609), false);
			String[] groundBulletTextureStringArray;
			groundBulletTextureStringArray = new String[]{
				StringResources.DecodeString(-481229680),
				StringResources.DecodeString(-481228936)};
			LinearTextureUpdater groundBulletTextureUpdater = new LinearTextureUpdater(content, groundBulletTextureStringArray, 250, 2);
			// 634000 divided by the coefficient: 2113333 on Easy, 1056666 on Medium and 634000 on
			// HardCore.
			BulletChaser groundBullet = BulletChaser.Create(content,
				groundBulletPositionUpdater,
				(int)(634000.0f/groundBulletCoef),
				1,
				groundBulletTextureUpdater,
				StringResources.DecodeString(-481229680),
				StringResources.DecodeString(-481228992),
				globalClusterSet_m,
				this.CurrentHero);
			FarestDynamicObjects.Add(groundBullet);

			// HardCore only: an obstacle riding ladder_m at offset (223, -5).
			if (level_m == EGamerLevel.HardCore)
			{
				Obstacle ladderObstacle = new Obstacle(content, StringResources.DecodeString(-481200799), StringResources.DecodeString(-481200824), globalClusterSet_m, this.CurrentHero);
				ladderObstacle.Parent = ladder_m;
				ladderObstacle.LocalPosition = new Vector2(223, -5);
				NearestDynamicObjects.Add(ladderObstacle);
			}

			// Third undrawn ladder at (1100, 550) with (0, -10) and (0, 0).
			Ladder ladder3_m = new Ladder(content, StringResources.DecodeString(-481229014), StringResources.DecodeString(-481229014), globalClusterSet_m, CurrentHero,
				new Vector2(0, -10), new Vector2(0, 0), false);
			ladder3_m.LocalPosition = new Vector2(1100, 550);
			ladder3_m.Drawn = false;
			FarestDynamicObjects.Add(ladder3_m);

			// Invisible pivot at (1040, 550). The visible platform below is its child.
			Platform circularCenterPlatform = new Platform(content, StringResources.DecodeString(-481228812), StringResources.DecodeString(-481205813), globalClusterSet_m, this.CurrentHero);
			circularCenterPlatform.LocalPosition = new Vector2(1040, 550);
			circularCenterPlatform.Visible = false;
			NearDynamicObjects.Add(circularCenterPlatform);

			Platform circularPlatform = new Platform(content, StringResources.DecodeString(-481228812), StringResources.DecodeString(-481205813), globalClusterSet_m, this.CurrentHero);
			float girouetteCoef = 1;
			ComputeParamAccordingToLevel(ref girouetteCoef, 0.65f, 1, 1);
			// Circles the pivot with radius 30, anticlockwise, at 0.65 × π/2 ≈ 1.02 on Easy and
			// π/2 otherwise.
			CircularPositionUpdater circularPositionUpdaterPlatformInOut = new CircularPositionUpdater(new Vector2(0, 0), girouetteCoef*MathHelper.Pi/2,
				30, ECircularPlatformType.AnticlockWise);
			circularPlatform.Parent = circularCenterPlatform;
			circularPlatform.PositionUpdater = circularPositionUpdaterPlatformInOut;
			NearDynamicObjects.Add(circularPlatform);

			// columns
			Vector2[] columnsStringArray = new Vector2[] {
				new Vector2(1106, 625),
				new Vector2(1120, 605),
				new Vector2(1112, 585),
				new Vector2(1108, 560),
				new Vector2(1110, 534),
				new Vector2(1114, 560),
				new Vector2(1116, 605),
			};
			// One speed per column, matched by index to columnsStringArray. Both arrays hold seven
			// entries.
			int[] columnsSpeedArray = new int[]{75, 60, 85, 70, 65, 80, 70};

			// Each column moves along its own x between y 650 and 530 without restarting.
			for (int i = 0; i < columnsStringArray.Length; ++i)
			{
				Movable column_m = new Movable(content, StringResources.DecodeString(-481228855));
				LinearPositionUpdater columnPositionUpdater = new LinearPositionUpdater(columnsStringArray[i], columnsSpeedArray[i],
					new Vector2(columnsStringArray[i].X, 650), new Vector2(columnsStringArray[i].X, 530), false);
				column_m.PositionUpdater = columnPositionUpdater;
				FarestDynamicObjects.Add(column_m);
			}

			// Pool door at (988, 495) with 100 and 4000.
			PrincessDoor poolDoor = new PrincessDoor(content, StringResources.DecodeString(-481228883), StringResources.DecodeString(-481229193), globalClusterSet_m, CurrentHero, 100, 4000);
			poolDoor.LocalPosition = new Vector2(988, 495);
			FarestDynamicObjects.Add(poolDoor);

			float poolChaserCoef = 1;
			ComputeParamAccordingToLevel(ref poolChaserCoef, 0.5f, 0.8f, 1);
			// From (620, 450) toward x 900 at 25, 40 or 50.
			LinearPositionUpdater poolChaserPositionUpdater = new LinearPositionUpdater(new Vector2(620, 450), poolChaserCoef*50,
				new Vector2(620, 450), new Vector2(900, 450), false);
			// 280000 divided by the integer speed gives 11200, 7000 or 5600, with chaser type 3.
			FarestDynamicObjects.Add(PlatformChaser.Create(content,
				poolChaserPositionUpdater,
				280000/(int)(poolChaserCoef*50),
				3,
				null,
				StringResources.DecodeString(-481200490),
				StringResources.DecodeString(-481201817),
				globalClusterSet_m,
				this.CurrentHero));

			String[] doorBulletTextureStringArray;
			doorBulletTextureStringArray = new String[]{
				StringResources.DecodeString(-481229243),
				StringResources.DecodeString(-481229265),
				StringResources.DecodeString(-481229063),
				StringResources.DecodeString(-481229117)};
			LinearTextureUpdater doorBulletTextureUpdater = new LinearTextureUpdater(content, doorBulletTextureStringArray, 150, 4);

			float doorBulletCoef = 1;
			// 1.2, 1.5 or 2. The door bullet travels from x 880 to 1200 along y 434 at 180, 225 or
			// 300.
			ComputeParamAccordingToLevel(ref doorBulletCoef, 1.2f, 1.5f, 2);
			doorBullet = new Bullet(content, StringResources.DecodeString(-481229117), StringResources.DecodeString(-481229139), globalClusterSet_m, this.CurrentHero);
			LinearPositionUpdater doorBulletPositionUpdater = new LinearPositionUpdater(new Vector2(880, 434), doorBulletCoef*150,
				new Vector2(880, 434), new Vector2(1200, 434), false);
			doorBullet.PositionUpdater = doorBulletPositionUpdater;
			doorBullet.TextureUpdater = doorBulletTextureUpdater;
			FarestDynamicObjects.Add(doorBullet);

			// Weaker than the other springs: 1.5 times the jump speed, at (1142, 454).
			Spring terraceSpring = new Spring(content, StringResources.DecodeString(-481202790), StringResources.DecodeString(-481203095), 
				globalClusterSet_m, this.CurrentHero, new Vector2(0, -1.5f*CurrentHero.JumpSpeed));
			terraceSpring.LocalPosition = new Vector2(1142, 454);
			FarestDynamicObjects.Add(terraceSpring);

			Platform terracePlatform = new Platform(content, StringResources.DecodeString(-481200490), StringResources.DecodeString(-481201817), globalClusterSet_m, this.CurrentHero);
			terracePlatform.LocalPosition = new Vector2(1075, 395);
			// On Medium and HardCore the terrace platform at (1075, 395) blinks, starting
			// invisible, with 1000 and 303.
			if (level_m != EGamerLevel.Easy)
			{
				LinearVisibilityUpdater terraceVisibilityUpdater = new LinearVisibilityUpdater(false, 1000, 303);
				terracePlatform.VisibilityUpdater = terraceVisibilityUpdater;
			}
			NearDynamicObjects.Add(terracePlatform);

			trolleyBullet = new Bullet(content, StringResources.DecodeString(-481203555), StringResources.DecodeString(-481203555), globalClusterSet_m, this.CurrentHero);
			trolleyBullet.LocalPosition = new Vector2(952, 405);
			// Moves from x 952 to 1200 along y 405 at 220 without restarting, with 0 for both
			// remaining sinusoid parameters.
			trolleyBulletPositionUpdater = new TrolleyPositionUpdater(new SinusoidalPositionUpdaterParams(new Vector2(952, 405), 220,
				new Vector2(952, 405), new Vector2(1200, 405), false, 0, 0), trolleyBullet);
			FarDynamicObjects.Add(trolleyBullet);

			// Created on every level with 140 and 400. Only Medium and HardCore attach
			// on_deferred_platform_contact as its downward contact trigger.
			DeferredVisibilityPlatform terraceDeferredPlatform = new DeferredVisibilityPlatform(content, StringResources.DecodeString(-481203483), StringResources.DecodeString(-481203505),
				globalClusterSet_m, this.CurrentHero, 140, 400);
			DownContactTrigger terraceContactTrigger = new DownContactTrigger(null, new Trigger.Action(on_deferred_platform_contact));
			if (level_m != EGamerLevel.Easy)
			{
				terraceDeferredPlatform.CurrentContactTrigger = terraceContactTrigger;
			}
			terraceDeferredPlatform.LocalPosition = new Vector2(1040, 382);
			NearDynamicObjects.Add(terraceDeferredPlatform);

			//----------------
			// circus
			float circusCoef = 1;
			// 0.5, 0.8 or 0.8. The two circus chasers below run at 65 and 100 times this.
			ComputeParamAccordingToLevel(ref circusCoef, 0.5f, 0.8f, 0.8f);

			String[] circusTextureStringArray;
			circusTextureStringArray = new String[]{
				StringResources.DecodeString(-481230471),
				StringResources.DecodeString(-481230515),
				StringResources.DecodeString(-481230591),
				StringResources.DecodeString(-481230515)};
			// One four-frame updater with a value of 500, shared by both circus chasers.
			LinearTextureUpdater circusTextureUpdater = new LinearTextureUpdater(content, circusTextureStringArray, 500, 4);

			LinearPositionUpdater circusPositionUpdater = new LinearPositionUpdater(new Vector2(1090, 301), circusCoef*65,
				new Vector2(1090, 301), new Vector2(803, 301), false);
			// 287000/32.5 gives 8830 on Easy. 287000/52 gives 5519 on Medium and HardCore.
			FarDynamicObjects.Add(PlatformChaser.Create(content,
				circusPositionUpdater,
				(int)(287000.0f/(circusCoef*65)),
				2,
				circusTextureUpdater,
				StringResources.DecodeString(-481230471),
				StringResources.DecodeString(-481230379),
				globalClusterSet_m,
				this.CurrentHero));

			LinearPositionUpdater circusPositionUpdater2 = new LinearPositionUpdater(new Vector2(1090, 301), circusCoef*100,
				new Vector2(1090, 301), new Vector2(803, 301), false);
			// At speed 50 or 80 the value becomes 287000/50 = 5740 or 287000/80 = 3587.
			FarDynamicObjects.Add(PlatformChaser.Create(content,
				circusPositionUpdater2,
				(int)(287000.0f/(circusCoef*100)),
				2,
				circusTextureUpdater,
				StringResources.DecodeString(-481230471),
				StringResources.DecodeString(-481230379),
				globalClusterSet_m,
				this.CurrentHero));

			float circusBulletCoef = 1;
			ComputeParamAccordingToLevel(ref circusBulletCoef, 0.6f, 1, 0.8f);
			int circusBulletType = 1;
			// Speed coefficient 0.6, 1 or 0.8 and bullet type 1, 1 or 2. The accelerating updater
			// runs from x 1087 to 780 along y 286.
			ComputeParamAccordingToLevel(ref circusBulletType, 1, 1, 2);
			AccelLinearPositionUpdater circusBulletPositionUpdater = new AccelLinearPositionUpdater(new LinearPositionUpdaterParams(new Vector2(1087, 286), circusBulletCoef*50,
				new Vector2(1087, 286), new Vector2(780, 286), false), true);
			// 307000 divided by the integer speed: 10233 on Easy, 6140 on Medium and 7675 on
			// HardCore.
			int circusBulletPeriod = 307000/(int)(circusBulletCoef*50);
			int circusBulletDelay = 0;
			// All three arguments are evaluated, but only the current level's is stored: 10233/6 =
			// 1705 on Easy, 6140/4 - 100 = 1435 on Medium and 7675/5 = 1535 on HardCore.
			ComputeParamAccordingToLevel(ref circusBulletDelay, circusBulletPeriod/6, circusBulletPeriod/4 - 100, circusBulletPeriod/5);
			FarDynamicObjects.Add(BulletChaser.Create(content,
				circusBulletPositionUpdater,
				circusBulletDelay,
				circusBulletType,
				null,
				StringResources.DecodeString(-481201183),
				StringResources.DecodeString(-481201183),
				globalClusterSet_m,
				this.CurrentHero));

			// Launches at 1.2 times the jump speed from (1023, 290).
			finalSpring = new Spring(content, StringResources.DecodeString(-481230424), StringResources.DecodeString(-481230729), 
				globalClusterSet_m, this.CurrentHero, new Vector2(0, -1.2f*CurrentHero.JumpSpeed));
			finalSpring.LocalPosition = new Vector2(1023, 290);
			FarestDynamicObjects.Add(finalSpring);

			for (int i = 0; i < 3; ++i)
			{
				Obstacle circusObstacle = new Obstacle(content, StringResources.DecodeString(-481200799), StringResources.DecodeString(-481200824), globalClusterSet_m, this.CurrentHero);
				// Three obstacles at x 970, 895 and 820 on y 247.
				circusObstacle.LocalPosition = new Vector2(970 - i*75, 247);

				String[] circusObstacleTextureStringArray;
				circusObstacleTextureStringArray = new String[]{
					StringResources.DecodeString(-481200799), 
					StringResources.DecodeString(-481200875), 
					StringResources.DecodeString(-481200644),
					StringResources.DecodeString(-481200697),
					StringResources.DecodeString(-481200722),
					StringResources.DecodeString(-481201031)};
				LinearTextureUpdater circusObstacleTextureUpdater = new LinearTextureUpdater(content, circusObstacleTextureStringArray, 30, 30);

				// the middle one moves on medium/hardcore
				if (i == 1 && level_m != EGamerLevel.Easy)
				{
					// On Medium and HardCore the middle obstacle swings between x 870 and 920 at
					// speed 35 and restarts.
					LinearPositionUpdater circusObstaclePositionUpdater = new LinearPositionUpdater(new Vector2(970 - i*75, 247), 35,
						new Vector2(970 - i*75 - 25, 247), new Vector2(970 - i*75 + 25, 247), true);
					circusObstacle.PositionUpdater = circusObstaclePositionUpdater;
				}
				circusObstacleTextureUpdater.FillWithSingleFrame(0, 6);
				circusObstacle.TextureUpdater = circusObstacleTextureUpdater;
				FarestDynamicObjects.Add(circusObstacle);
			}

			float princessDoorDelay = 1;
			// 11000, 9500 or 8500. Harder levels give the door a shorter delay.
			ComputeParamAccordingToLevel(ref princessDoorDelay, 11000, 9500, 8500);
			princessDoor = new PrincessDoor(content, StringResources.DecodeString(-481230778), StringResources.DecodeString(-481230831), globalClusterSet_m, CurrentHero, 100, princessDoorDelay);
			princessDoor.LocalPosition = new Vector2(804, 222);
			FarestDynamicObjects.Add(princessDoor);

			//----------------
			// grid platforms
			for (int i = 0; i < 320; ++i)
				for (int j = 0; j < 180; ++j)
				{
					// Each marked cell becomes a 4-pixel platform. The second arch (i 62 to 94, j
					// 125 to 126 after the +15 shift) yields a band from x 248 to 376 at y 500 and
					// 504.
					if (gridArray[i][j])
					{
						Platform gridPlatform = new Platform(content, StringResources.DecodeString(-481230596), StringResources.DecodeString(-481230652), globalClusterSet_m, this.CurrentHero);
						gridPlatform.LocalPosition = new Vector2(i*4, j*4);
						FarDynamicObjects.Add(gridPlatform);
					}
				}

			// Attached last. The magma actor was built long before but only gets its
			// on_magma_contact trigger here.
			ContactTrigger magmaContactTrigger = new ContactTrigger(null, new Trigger.Action(on_magma_contact));
			magmaActor.CurrentContactTrigger = magmaContactTrigger;

			//----------------
			// start arrow
			String[] startArrowTextureStringArray;
			startArrowTextureStringArray = new String[]{
				StringResources.DecodeString(-481230704),
				StringResources.DecodeString(-481229957),
				StringResources.DecodeString(-481230014),
				StringResources.DecodeString(-481230035)};
			// Reads the checkpoint that RegisterCheckpoints made current, which is why that call
			// precedes everything else.
			Vector2 activeCheckPointPosition = checkPointManager.ActiveCheckPoint.LocalPosition;
			HeroStartArrow startArrow = new HeroStartArrow(content, StringResources.DecodeString(-481230704), hero_m, activeCheckPointPosition);
			LinearTextureUpdater startArrowTextureUpdater = new LinearTextureUpdater(content, startArrowTextureStringArray, 80, 4);
			startArrow.TextureUpdater = startArrowTextureUpdater;
			// The arrow sits 16 pixels right of and 88 pixels above the checkpoint. A checkpoint
			// at (525, 105) puts it at (541, 17).
			startArrow.LocalPosition = new Vector2(activeCheckPointPosition.X + 16, activeCheckPointPosition.Y - 88);
			FrontEndDynamicObjects.Add(startArrow);

			// Appended last so the ghost and the die effect are drawn after every other nearest
			// actor.
			NearestDynamicObjects.Add(ghost);
			NearestDynamicObjects.Add(dieFxMovable);
        }

		/// <summary>
		/// Builds the checkpoint animation, registers the main route through the overload, and then
		/// adds the checkpoint stored as MarketPlaceCheckPoint at (782, 235).
		/// </summary>
		private void RegisterCheckpoints(ContentManager content, CheckPointManager a_checkPointManager)
		{
            LinearTextureUpdater linearTextureUpdater;

            // Twelve-frame cycle over three repeated names with a value of 100. This single
            // updater instance is shared by every checkpoint and crystal created here.
            linearTextureUpdater = new LinearTextureUpdater(content, new String[]{
                                 StringResources.DecodeString(-481229836), 
                                 StringResources.DecodeString(-481229878), 
                                 StringResources.DecodeString(-481229952), 
                                 StringResources.DecodeString(-481229878), 
                                 StringResources.DecodeString(-481229836), 
                                 StringResources.DecodeString(-481229952), 
                                 StringResources.DecodeString(-481229878), 
                                 StringResources.DecodeString(-481229952), 
                                 StringResources.DecodeString(-481229836), 
                                 StringResources.DecodeString(-481229952), 
                                 StringResources.DecodeString(-481229836), 
                                 StringResources.DecodeString(-481229878)}, 
                100, 12);

        // Crystals are created hidden.
        bool crystalVisible = false;

        RegisterCheckpoints (content, a_checkPointManager, linearTextureUpdater, crystalVisible);

        // Created after the overload returns, so it is the last checkpoint added and is not the
        // one made current.
        CheckPoint checkPoint = AddCheckPoint(content, a_checkPointManager, linearTextureUpdater, new Vector2(782, 235));
        checkPoint.Completion = new TempleDeathCompletionEnum ( ECompletion.Actress );
        a_checkPointManager.MarketPlaceCheckPoint = checkPoint;
        }

		/// <summary>
		/// Adds the checkpoints and crystals in route order. Some receive a Completion value, and
		/// five are kept in fields for later index tests. The first one, at (525, 105), is made
		/// current at the end.
		/// </summary>
		private void RegisterCheckpoints(ContentManager content, CheckPointManager a_checkPointManager, LinearTextureUpdater a_linearTextureUpdater, bool a_crystalVisible)
		{
			CheckPoint firstCheckPoint = AddCheckPoint(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(525, 105));
			AddCheckPoint(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(933, 88));
			AddCheckPoint(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(1134, 118));
			AddCheckPoint(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(326, 191));
			// Crystals are checkpoints too, created by AddCrystal with the same manager but placed
			// in the nearest layer with visibility from a_crystalVisible.
			AddCrystal(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(320, 205), a_crystalVisible);
			AddCheckPoint(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(249, 195));
			AddCrystal(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(245, 255), a_crystalVisible);

			// tomb
			CheckPoint checkPoint = AddCheckPoint(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(242, 290));
            checkPoint.Completion = new TempleDeathCompletionEnum (ECompletion.Tomb);

			AddCrystal(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(340, 280), a_crystalVisible);
			AddCheckPoint(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(372, 317));
			AddCrystal(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(340, 335), a_crystalVisible);
			AddCrystal(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(255, 335), a_crystalVisible);
			AddCheckPoint(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(236, 408));

			// snake
			checkPoint = AddCheckPoint(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(395, 408));
            checkPoint.Completion = new TempleDeathCompletionEnum (ECompletion.SnakeRoom);

			AddCrystal(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(458, 500), a_crystalVisible);
			AddCrystal(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(458, 626), a_crystalVisible);
			AddCheckPoint(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(431, 625));
			AddCrystal(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(406, 626), a_crystalVisible);
			AddCrystal(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(400, 480), a_crystalVisible);
			AddCheckPoint(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(237, 454));
			AddCrystal(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(240, 504), a_crystalVisible);
			AddCrystal(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(340, 504), a_crystalVisible);
			AddCrystal(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(340, 564), a_crystalVisible);

			// low temple
			checkPoint = AddCheckPoint(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(217, 560));
			checkPoint.Completion = new TempleDeathCompletionEnum (ECompletion.LowTemple);

			AddCrystal(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(175, 560), a_crystalVisible);
			AddCrystal(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(175, 170), a_crystalVisible);

			//------------------
			// in the tower
			checkPoint = AddCheckPoint(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(226, 155));
			checkPoint.Completion = new TempleDeathCompletionEnum (ECompletion.Tower);

			AddCheckPoint(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(595, 258));
			AddCrystal(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(650, 258), a_crystalVisible);
			AddCrystal(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(750, 350), a_crystalVisible);
			AddCheckPoint(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(682, 400));
			AddCrystal(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(560, 410), a_crystalVisible);
			AddCheckPoint(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(551, 358));
			AddCrystal(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(650, 358), a_crystalVisible);
			AddCrystal(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(620, 318), a_crystalVisible);
			AddCrystal(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(551, 318), a_crystalVisible);

			// mines
			checkPoint = AddCheckPoint(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(502, 354));
			checkPoint.Completion = new TempleDeathCompletionEnum (ECompletion.Mines);

			// ground level
			groundLevelCheckPoint_m = AddCheckPoint(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(494, 611));

			// bundle of structures / ground of wheels
			poolWheelCheckPoint_m = AddCheckPoint(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(684, 623));
            // Keeps the pool wheel checkpoint for RegisterReversedCheckpoints and marks it
            // PoolWheel. The ground-level one just above gets no Completion.
            poolWheelCheckPoint_m.Completion = new TempleDeathCompletionEnum (ECompletion.PoolWheel);

			// door with door pad
			doorPadCheckPoint_m = AddCheckPoint(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(785, 559));

			AddCrystal(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(920, 605), a_crystalVisible);
			AddCrystal(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(1111, 630), a_crystalVisible);
			// Together with the ground-level, pool wheel and door pad checkpoints, this one falls
			// in the span that CurrentCheckpointIsAPoolOne tests, ending before the pool door.
			AddCheckPoint(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(1131, 527));

			// pool / terrace platform
			poolDoorCheckPoint_m = AddCheckPoint(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(970, 514));
            poolDoorCheckPoint_m.Completion = new TempleDeathCompletionEnum (ECompletion.PoolDoor);

			AddCrystal(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(682, 488), a_crystalVisible);
			AddCrystal(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(682, 460), a_crystalVisible);

			// under platforms
			checkPoint = AddCheckPoint(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(900, 410));
            checkPoint.Completion = new TempleDeathCompletionEnum (ECompletion.Platforms);

			AddCrystal(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(920, 445), a_crystalVisible);
			AddCrystal(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(1090, 440), a_crystalVisible);
			AddCrystal(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(1090, 390), a_crystalVisible);

			// boulder
			checkPoint = AddCheckPoint(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(870, 370));
            checkPoint.Completion = new TempleDeathCompletionEnum (ECompletion.Boulder);

			AddCrystal(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(870, 333), a_crystalVisible);

			// begining of circus
			circusCheckPoint_m = AddCheckPoint(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(1106, 335));
            circusCheckPoint_m.Completion = new TempleDeathCompletionEnum (ECompletion.Circus);

			AddCrystal(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(1080, 290), a_crystalVisible);

			// with head
			AddCrystal(content, a_checkPointManager, a_linearTextureUpdater, new Vector2(724, 229), a_crystalVisible);

			// Runs only after every checkpoint exists, making the one at (525, 105) current for
			// the hero.
			a_checkPointManager.SetCurrentCheckpoint(firstCheckPoint, CurrentHero);
		}

		/// <summary>
		/// Registers the checkpoints in the opposite route order: the end positions first, then
		/// three existing field checkpoints, then the starting ones. It creates no crystals and
		/// sets no Completion values.
		/// </summary>
		private void RegisterReversedCheckpoints(ContentManager content, CheckPointManager a_checkPointManager)
		{
            LinearTextureUpdater linearTextureUpdater = new LinearTextureUpdater(content, new String[]{
                                 StringResources.DecodeString(-481229836), 
                                 StringResources.DecodeString(-481229878), 
                                 StringResources.DecodeString(-481229952), 
                                 StringResources.DecodeString(-481229878), 
                                 StringResources.DecodeString(-481229836), 
                                 StringResources.DecodeString(-481229952), 
                                 StringResources.DecodeString(-481229878), 
                                 StringResources.DecodeString(-481229952), 
                                 StringResources.DecodeString(-481229836), 
                                 StringResources.DecodeString(-481229952), 
                                 StringResources.DecodeString(-481229836), 
                                 StringResources.DecodeString(-481229878)}, 
                100, 12);

			// Circus, boulder, platforms, pool door and (1131, 527), in reverse of their order in
			// RegisterCheckpoints.
			Vector2[] endCheckPointsPositions = new Vector2[] {
				new Vector2(1106, 335),
				new Vector2(870, 370),
				new Vector2(900, 410),
				new Vector2(970, 514),
				new Vector2(1131, 527),
			};
			foreach (Vector2 position in endCheckPointsPositions)
				AddCheckPoint(content, a_checkPointManager, linearTextureUpdater, position);

			// Existing objects are registered again rather than recreated, so RegisterCheckpoints
			// must already have set these fields.
			a_checkPointManager.RegisterCheckPoint(doorPadCheckPoint_m);
			a_checkPointManager.RegisterCheckPoint(poolWheelCheckPoint_m);
			a_checkPointManager.RegisterCheckPoint(groundLevelCheckPoint_m);

			// The remaining main-route positions, listed from mines back to the first checkpoint
			// at (525, 105).
			Vector2[] startCheckPointsPositions = new Vector2[] {
				new Vector2(502, 354),
				new Vector2(551, 358),
				new Vector2(682, 400),
				new Vector2(595, 258),
				new Vector2(226, 155),
				new Vector2(217, 560),
				new Vector2(237, 454),
				new Vector2(431, 625),
				new Vector2(395, 408),
				new Vector2(236, 408),
				new Vector2(372, 317),
				new Vector2(242, 290),
				new Vector2(249, 195),
				new Vector2(326, 191),
				new Vector2(1134, 118),
				new Vector2(933, 88),
				new Vector2(525, 105),
			};
			foreach (Vector2 position in startCheckPointsPositions)
				AddCheckPoint(content, a_checkPointManager, linearTextureUpdater, position);
		}

		/// <summary>
		/// Creates one checkpoint sharing the given animation, places it, adds it to the near layer
		/// and returns it so callers can set Completion or keep it.
		/// </summary>
		private CheckPoint AddCheckPoint(ContentManager content, CheckPointManager a_checkPointManager, LinearTextureUpdater a_linearTextureUpdater, Vector2 a_position)
		{
			CheckPoint checkPoint = new CheckPoint(content, StringResources.DecodeString(-481203069), StringResources.DecodeString(-481201864), a_linearTextureUpdater, 
                globalClusterSet_m, CurrentHero, a_checkPointManager);

			checkPoint.LocalPosition = a_position;

			NearDynamicObjects.Add(checkPoint);

			return checkPoint;
		}

		/// <summary>
		/// Same construction as AddCheckPoint, but the result goes to the nearest layer with the
		/// given visibility and is not returned.
		/// </summary>
		private void AddCrystal(ContentManager content, CheckPointManager a_checkPointManager, LinearTextureUpdater a_linearTextureUpdater, Vector2 a_position, bool a_crystalVisible)
		{
			CheckPoint checkPoint = new CheckPoint(content, StringResources.DecodeString(-481203069), StringResources.DecodeString(-481201864), a_linearTextureUpdater, 
                globalClusterSet_m, CurrentHero, a_checkPointManager);

			checkPoint.LocalPosition = a_position;

			checkPoint.Visible = a_crystalVisible;

			NearestDynamicObjects.Add(checkPoint);
		}

		/// <summary>
		/// Replaces a_param with the value for level_m. If the difficulty matches none of the
		/// three, the caller's initial value is kept unchanged.
		/// </summary>
		private void ComputeParamAccordingToLevel(ref int a_param, int a_easyValue, int a_mediumValue, int a_hardCoreValue)
		{
			if (level_m == EGamerLevel.Easy)
			{
				a_param = a_easyValue;
				return;
			}
			if (level_m == EGamerLevel.Medium)
			{
				a_param = a_mediumValue;
				return;
			}
			if (level_m == EGamerLevel.HardCore)
				a_param = a_hardCoreValue;
		}

		/// <summary>
		/// Float twin of the int overload with the same fallback: an unmatched difficulty leaves
		/// a_param as the caller set it.
		/// </summary>
		private void ComputeParamAccordingToLevel(ref float a_param, float a_easyValue, float a_mediumValue, float a_hardCoreValue)
		{
			if (level_m == EGamerLevel.Easy)
			{
				a_param = a_easyValue;
				return;
			}
			if (level_m == EGamerLevel.Medium)
			{
				a_param = a_mediumValue;
				return;
			}
			if (level_m == EGamerLevel.HardCore)
				a_param = a_hardCoreValue;
		}

        #region hero block chrono
        /// <summary>
        /// True when the current index is at least the ground-level checkpoint's index and strictly
        /// below the pool door's, so the pool door itself returns false.
        /// </summary>
        public bool CurrentCheckpointIsAPoolOne()
        {
            if (CurrentHero.CurrentCheckPointManager.CurrentCheckPointIndex >= groundLevelCheckPoint_m.Index
                && CurrentHero.CurrentCheckPointManager.CurrentCheckPointIndex < poolDoorCheckPoint_m.Index)
                return true;

            return false;
        }

        /// <summary>
        /// True only when the current index equals that of the circus checkpoint.
        /// </summary>
        public bool CurrentCheckpointIsTheLastOne() 
        {
            if (CurrentHero.CurrentCheckPointManager.CurrentCheckPointIndex == circusCheckPoint_m.Index)
                return true;

            return false;
        }
        #endregion

		/// <summary>
		/// Runs the base handling first. A contact from the Down direction then makes this level
		/// the collider's parent and turns off gravity for it. The result is true whatever the
		/// direction.
		/// </summary>
		public override bool HandleContact (Collider a_collider, ref CollisionStruct collisionStruct)
		{
			base.HandleContact (a_collider, ref collisionStruct);

			if (collisionStruct.Direction == ECollisionDirection.Down)
			{
				// hero comes to parentize the platform
				a_collider.Parent = this;
				collisionStruct.ToParent = true;
				collisionStruct.HandleGravity = false;
			}

			return true;
		}

		/// <summary>
		/// Each frame this clears the hero's contacts, collides it with the level and with every
		/// clusterizable in the cells around its sprite, and then applies the combined parenting
		/// and gravity decisions.
		/// </summary>
		public void HandleCollision(Hero hero)
		{
			// Reset before any collision so that a contact this frame can parent the hero afresh.
			hero.AlreadyParentedInThisFrame = false;
			// whether or not, reset the collision list of the hero
			hero.ClearCollisionStructList();

			bool toParent = false;
			bool isGravityToHandle = true;
			// Default gravity. It is replaced only by a colliding object's gravity while gravity
			// is still being handled.
			Vector2 gravity = new Vector2(CollisionStruct.DefaultGravity.X, CollisionStruct.DefaultGravity.Y); 

			// The level's own collision contributes only its parenting and gravity flags, not a
			// gravity vector.
			CollisionStruct collisionStruct = Collide(hero);
			toParent |= collisionStruct.ToParent;
			isGravityToHandle &= collisionStruct.HandleGravity;

			// collision with grid around
			Rectangle spriteRectangle = hero.SpriteRectangle;
			// Converts the sprite's pixel rectangle into cell coordinates in the cluster set.
			spriteRectangle = GlobalClusterSet.GetCellsFromRectangle(spriteRectangle);

			// Scans one extra cell on each side and goes inclusively past X+Width. X = 3 with
			// Width = 1 visits columns 2, 3, 4 and 5.
			for (int col = spriteRectangle.X-1; col <= spriteRectangle.X + spriteRectangle.Width+1; ++col)
				for (int row = spriteRectangle.Y-1; row <= spriteRectangle.Y + spriteRectangle.Height+1; ++row)
				{
					Point cell = new Point(col, row);
					// Each cell can hold up to NbClusterizableByCluster_s entries. An empty slot
					// returns null and is skipped.
					for (int studyIndex = 0; studyIndex < ClusterSet.NbClusterizableByCluster_s; ++studyIndex)
					{
						Clusterizable possiblyClusterizable = GlobalClusterSet.GetClusterizables(cell, studyIndex);

						if (possiblyClusterizable != null)
						{
							collisionStruct = possiblyClusterizable.Collide(hero);
							
							if (collisionStruct.Collide)
							{
								toParent |= collisionStruct.ToParent;
								isGravityToHandle &= collisionStruct.HandleGravity;
								// Any contact that disables gravity keeps it disabled for the rest
								// of the scan, because the flag is combined with AND. While it
								// stays on, the last colliding object's gravity wins.
								if (isGravityToHandle)
									gravity = collisionStruct.Gravity;
							}
						}
					}
				}

			// Parenting is combined with OR, so a single contact asking for it keeps the hero
			// parented. Otherwise the hero is detached.
			if (!toParent)
			{
				// unparentize
				hero.Parent = null;
			}

			// The hero must be driven by a GravityPositionUpdater. The as cast gives null for any
			// other updater, and the next line would then throw.
			GravityPositionUpdater updater = hero.PositionUpdater as GravityPositionUpdater;
				
			updater.HandleGravity = isGravityToHandle;
			if (isGravityToHandle)
				updater.Gravity = gravity;
		}
		#endregion

		#region properties
        public Texture2D backgroundTex
        {
            get
            {
                return this.backgroundTexture_m;
            }
            set
            {
                this.backgroundTexture_m = value;
            }
        }

        public Texture2D collisionTex
        {
            get
            {
                return this.collisionTexture_m;
            }
            set
            {
                this.collisionTexture_m = value;
            }
        }

        /// <summary>
        /// Opaque white, as set in the constructor.
        /// </summary>
        public Color CollisionColor
        {
            get { return this.collisionColor_m; }
            set { this.collisionColor_m = value; }
        }

        /// <summary>
        /// Raw pixel data produced by ExtractTextureCollisionData.
        /// </summary>
        public Color[] collisionTextureData
        {
            get { return collisionTextureData_m; }
            set { collisionTextureData_m = value; }
        }

        /// <summary>
        /// Read-only view of CollisionStruct.DefaultGravity. The gravity updaters in the
        /// constructor use a fifth of it.
        /// </summary>
        public Vector2 Gravity
        {
            get
            {
                return CollisionStruct.DefaultGravity;
            }
        }

        /// <summary>
        /// The constructor assigns it before any actor is built, because the actors capture
        /// globalClusterSet_m at creation.
        /// </summary>
        public ClusterSet GlobalClusterSet
        {
            get { return globalClusterSet_m; }
            set { globalClusterSet_m = value; }
        }

		public List<Drawable>	FrontEndDynamicObjects
		{
			get { return frontEndDynamicObjects_m; }
			set { frontEndDynamicObjects_m = value; }
		}

		public Drawable NearBackground
        {
            get { return nearBackground_m; }
            set { nearBackground_m = value; }
        }

		public Drawable NearestBackground
		{
			get { return nearestBackground_m; }
			set { nearestBackground_m = value; }
		}

		public List<Drawable> NearestDynamicObjects
        {
            get { return nearestDynamicObjects_m; }
            set { nearestDynamicObjects_m = value; }
        }

		public List<Drawable> NearDynamicObjects
		{
			get { return nearDynamicObjects_m; }
			set { nearDynamicObjects_m = value; }
		}

        public List<Drawable> FarDynamicObjects
        {
            get { return farDynamicObjects_m; }
            set { farDynamicObjects_m = value; }
        }


		public List<Drawable> FarestDynamicObjects
		{
			get { return farestDynamicObjects_m; }
			set { farestDynamicObjects_m = value; }
		}

		/// <summary>
		/// Read-only. The hero is fixed at construction.
		/// </summary>
		public Hero CurrentHero
		{
			get { return hero_m; }
		}
		#endregion

		/// <summary>
		/// Paints the base picture, then the farest and far layers, the near background, and the
		/// near layer. DrawNearest must be called separately for the remaining layers.
		/// </summary>
		public override void Draw(SpriteBatch spriteBatch, DisplayWindow a_displayWindow)
		{
			base.Draw(spriteBatch, a_displayWindow);

			foreach (Drawable dynamicObj in FarestDynamicObjects)
			{
				dynamicObj.Draw (spriteBatch, a_displayWindow);
			}
			foreach (Drawable dynamicObj in FarDynamicObjects)
			{
				dynamicObj.Draw (spriteBatch, a_displayWindow);
			}

			NearBackground.Draw(spriteBatch, a_displayWindow);

			foreach (Drawable dynamicObj in NearDynamicObjects)
			{
				dynamicObj.Draw (spriteBatch, a_displayWindow);
			}
		}

		/// <summary>
		/// Paints the nearest layer, then the nearest background over it, then the front-end
		/// objects such as the start arrow.
		/// </summary>
		public void DrawNearest(SpriteBatch spriteBatch, DisplayWindow a_displayWindow)
		{
			foreach (Drawable dynamicObj in NearestDynamicObjects)
			{
				dynamicObj.Draw (spriteBatch, a_displayWindow);
			}

			NearestBackground.Draw(spriteBatch, a_displayWindow);

			foreach (Drawable dynamicObj in FrontEndDynamicObjects)
			{
				dynamicObj.Draw (spriteBatch, a_displayWindow);
			}
		}

        /// <summary>
        /// Updates the base and then every layer from farest to front-end. Each child's return
        /// value is ignored, and the method always returns true.
        /// </summary>
        public override bool Update(GameTime gameTime)
        {
            base.Update(gameTime);

			foreach (Drawable dynamicObj in FarestDynamicObjects)
			{
				dynamicObj.Update (gameTime);
			}
			foreach (Drawable dynamicObj in FarDynamicObjects)
			{
				dynamicObj.Update(gameTime);
			}
            foreach (Drawable dynamicObj in NearDynamicObjects)
            {
                dynamicObj.Update(gameTime);
            }
            foreach (Drawable dynamicObj in NearestDynamicObjects)
            {
                dynamicObj.Update(gameTime);
            }
			foreach (Drawable dynamicObj in FrontEndDynamicObjects)
			{
				dynamicObj.Update(gameTime);
			}

			return true;
        }

        #region manage A ceremony

		/// <summary>
		/// A jump is attempted and the jump sound played only when the contact came from the Down
		/// direction, that is, the collider stands on the level.
		/// </summary>
		public virtual void HandleAPressed(Collider a_collider, CollisionStruct collisionStruct)
		{
			if (collisionStruct.Direction == ECollisionDirection.Down)
			{
				a_collider.TestAndHandleJump();
	            PlatformBaseAudio.Instance.PlaySoundEffect((int)PlatformBaseSounds.Jump);
			}
		}

		/// <summary>
		/// The analogue overload does nothing for the level.
		/// </summary>
		public virtual void HandleAPressed(Collider a_collider, CollisionStruct collisionStruct, float a_value)
		{

		}

        /// <summary>
        /// Always true, so a held A button is not resolved again until it has been released.
        /// </summary>
        public virtual bool OnlyResolveAButtonIfHasBeenReleased() { return true; }

        #endregion

		#region utils
        /// <summary>
        /// Allocates one Color per texel (a 1280 × 720 texture needs 921600) and copies the texture
        /// into it. collisionTex must be set first.
        /// </summary>
        public void ExtractTextureCollisionData()
        {
            collisionTextureData_m = new Color[collisionTex.Width * collisionTex.Height];
            collisionTex.GetData<Color>(collisionTextureData_m);
        }
        #endregion
    }
}
