/*
 * Runs an XNA vertical shooter as one Game subclass whose Update and Draw switch on the gameState
 * string, moving through the intro video, menus, play, pause, name entry and high scores. During
 * play, updateGame first removes dead objects, then moves bullets, particles and labels, reads
 * input, moves enemies and runs the pixel collision checks, and finally advances lives, levels and
 * the boss sequence, which is driven by the bossState string ("false", "intro", "fighting",
 * "DEAD"). Enemy waves come from ten map files that are parsed into gameLevels, and bosses come
 * from the BossN classes, whose ship lists replace enemyShips while they are fought. Almost all
 * state lives in shared fields, so most methods read and write the same lists and flags, and the
 * menu methods use the buttonPressed, escapeButtonPressed and pauseFrames latches so that one held
 * button does not act twice. High scores go through an EasyStorage save device that
 * checkIfFilesExist sets up when it is first needed.
 */
#region Using Statements
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using EasyStorage;
#endregion
/*
*This version is for the Xbox Arcade-Style game Neon Prime
* using EasyStorage To save high scores and player information
* uses States to add the menu functionality and handle game 
* play. Each state is related to a different game action.
* Use the String gameVersion to change between Indie and XBOX
* states
*/
namespace NeonPrime
{
    public class NeonPrime : Game
    {
        #region Fields

        /// <summary>
        /// Read only in initialiseEnemies, where it staggers each enemy's first bullet spawn time;
        /// the separate generator field picks the boss ship that fires and the music for the extra
        /// levels.
        /// </summary>
        private Random randomGenerator = new Random();
        private GraphicsDeviceManager graphics;
        private IAsyncSaveDevice saveDevice;
        /// <summary>
        /// The pad that last confirmed a main or pause menu choice with A. Gameplay, the sound
        /// toggle, the level menus and the info screens read only this pad, while menuControls and
        /// the video skip poll all four.
        /// </summary>
        private PlayerIndex controllingPlayer;
        /// <summary>
        /// Holds the vibration timer; startGame and menuControls point it at controllingPlayer, and
        /// updateGame ticks it once per frame.
        /// </summary>
        private Rumble gamePad1Rumble = new Rumble();
        /// <summary>
        /// Floating score labels for killed enemies and collected power-ups; clearPointLabels
        /// removes each one once its display flag turns false.
        /// </summary>
        private List<pointLabel> pointLabels = new List<pointLabel>();
        /// <summary>
        /// A single label reused for all debris pickups. startGame creates a hidden one, so
        /// particleCollisionDetection and drawGame can call it before the first pickup.
        /// </summary>
        private pointLabel particlePointsLabel;
        /// <summary>
        /// Cache of enemy, hero and boss textures, filled once in LoadContent and searched by name
        /// in initialiseEnemies.
        /// </summary>
        private List<TextureDetails> enemyTexureDetails = new List<TextureDetails>();
        /// <summary>
        /// Kills since the last respawn; spawnPlayer resets it to 0, which also drops the score
        /// multiplier back to 1.
        /// </summary>
        private int enemiesKilled;
        /// <summary>
        /// Score multiplier, recalculated on each kill as enemiesKilled / 20 + 1, so kills 0-19
        /// give 1, kills 20-39 give 2, and so on.
        /// </summary>
        private int combinationRatio;
        /// <summary>
        /// Pixels moved per frame on each axis while a direction is held.
        /// </summary>
        private const int PersonMoveSpeed = 5;
        private const float SafeAreaPortion = 0.005f;
        private Microsoft.Xna.Framework.Graphics.SpriteFont font;
        private Microsoft.Xna.Framework.Graphics.SpriteFont scoreFont;
        private Microsoft.Xna.Framework.Graphics.SpriteFont gameOverFont;
        private Boss1 firstBoss;
        private Boss2 secondBoss;
        private Boss3 thirdBoss;
        private Boss4 fourthBoss;
        private Boss5 fifthBoss;
        /// <summary>
        /// Running score; bullet hits, kills, power-ups and debris add to it, and it is saved as
        /// the high score at game over.
        /// </summary>
        private int playerScore;
        #region Textures

        private Texture2D spaceShipTexture;
        private Texture2D starBackground1;
        private Texture2D starBackground2;
        private Texture2D starBackground3;
        private Texture2D backGround;
        private Texture2D blackbar;
        private Texture2D healthBarTexture;
        private Texture2D healthBarBackgroundTexture;
        private Texture2D scoreText;
        private Texture2D livesText;
        private Texture2D healthText;
        private Texture2D continuesText;
        private Texture2D gameTitle;
        private Texture2D startGameButton;
        private Texture2D detailsButton;
        private Texture2D creditsButton;
        private Texture2D highScoreButton;
        private Texture2D exitButton;

        /// <summary>
        /// The i-prefixed textures are passed as the second image of each Button, alongside the
        /// plain texture of the same control.
        /// </summary>
        private Texture2D iStartGameButton;
        private Texture2D iDetailsButton;
        private Texture2D iCreditsButton;
        private Texture2D iHighScoreButton;
        private Texture2D iExitButton;

        private Texture2D creditsDetails;
        private Texture2D instructions;
        private Texture2D highScoreBoard;

        private Texture2D resumeGameButton;
        private Texture2D iMainMenuButton;
        private Texture2D mainMenuButton;
        private Texture2D iResumeGameButton;
        private Texture2D gameOverTitle;
        private Texture2D gameCompleteTitle;

        private Texture2D iExtraButton;
        private Texture2D extraButton;
        private Texture2D button1;
        private Texture2D button2;
        private Texture2D button3;
        private Texture2D button4;
        private Texture2D button5;
        private Texture2D iButton1;
        private Texture2D iButton2;
        private Texture2D iButton3;
        private Texture2D iButton4;
        private Texture2D iButton5;
        private Texture2D gameLevelsTitle;
        private Texture2D extraLevelsTitle;

        private Texture2D mineWeapon;
        private Texture2D bossHealth;

        /// <summary>
        /// Purchase prompts drawn over the game and the main menu while Guide.IsTrialMode is true.
        /// </summary>
        private Texture2D purchaseGame;
        private Texture2D purchaseGame1;

        #endregion

        #region Sound Fields
        private SoundEffect playerExplosion;
        private SoundEffect enemyExplosion;
        private SoundEffect powerUpSound;
        private SoundEffect weapon1;
        private SoundEffect weapon2;
        private SoundEffect weapon3;
        private SoundEffect weapon4;
        /// <summary>
        /// updateVideo compares videoPlayer.Video against these two references to decide whether a
        /// finished video leads to the main menu or to game over.
        /// </summary>
        private Video intro;
        private Video outro;
        private VideoPlayer videoPlayer = new VideoPlayer();
        #endregion // Sound Fields

        #region Game Fields
        /// <summary>
        /// Parser whose loadLevel turns one map file into a list of SpaceShip; gameLevelNames holds
        /// the ten paths, and gameLevels holds the parsed lists indexed by level number minus one.
        /// </summary>
        private Level gameLevel = new Level();
        private string[] gameLevelNames = new string[10];
        private List<List<SpaceShip>> gameLevels = new List<List<SpaceShip>>();
        private SpriteBatch spriteBatch;
        private Calculations gameCalculations = new Calculations();
        private HighScore gameHighScores = new HighScore();
        /// <summary>
        /// Level music indexes 0-4 match levels 1-5, and index 5 is the menu and game-over loop;
        /// bossMusic is indexed by level minus one while bossState is "intro".
        /// </summary>
        private Song[] levelMusic = new Song[6];
        private Song[] bossMusic = new Song[5];
        /// <summary>
        /// Six main menu buttons, two pause buttons and two level-select overlay buttons; each
        /// Button's name is copied into gameState when it is chosen.
        /// </summary>
        private Button[] menuButtons = new Button[6];
        private Button[] pauseButtons = new Button[2];
        private Button[] levelSelectButtons = new Button[2];
        /// <summary>
        /// Indexed [column, row]: five columns, with row 0 holding levels 1-5 and row 1 holding
        /// levels 6-10 once enableButtons or LoadContent has set them.
        /// </summary>
        private Button[,] levelButtons = new Button[5, 2];
        private Random generator = new Random();
        private Vector2 star1Position;
        /// <summary>
        /// Three background layers, each a list of three tile positions that scrollBackGroundStars
        /// moves at its own speed to give parallax.
        /// </summary>
        private List<Vector2> starPositions1 = new List<Vector2>();
        private List<Vector2> starPositions2 = new List<Vector2>();
        private List<Vector2> starPositions3 = new List<Vector2>();
        /// <summary>
        /// Score at which the next extra life is granted; updateGame raises it by 150000 each time,
        /// so lives come at 30000, 180000, 330000 and so on.
        /// </summary>
        private int newLifeScore = 30000;
        private int continues;
        private int lives;
        /// <summary>
        /// Weapon tier from 1 to 4; power-ups raise it, and respawning or the level 1 boss resets
        /// it to 1.
        /// </summary>
        private int weaponPowerLevel;
        /// <summary>
        /// Saves the tier while the level 1 boss forces tier 1, and updateGame restores it when
        /// level 2 begins.
        /// </summary>
        private int previousPowerLevel;
        /// <summary>
        /// Counts volleys so the angled tier-4 shots fire only on every second volley.
        /// </summary>
        private int playersROFCount;
        /// <summary>
        /// currentLevel is 1-based and indexes gameLevels as currentLevel - 1; lastLevel caps story
        /// mode at 5.
        /// </summary>
        private int currentLevel;
        private int lastLevel;
        /// <summary>
        /// optionSelected indexes whichever Button array the current menu passes in;
        /// optionXSelected and optionYSelected index levelButtons.
        /// </summary>
        private int optionSelected;
        private int optionXSelected;
        private int optionYSelected;
        /// <summary>
        /// Frame counter shared by all menus: input is only read once it reaches the menu's
        /// threshold, and a move resets it to 0, so a held stick steps once every 13 frames (7 on
        /// name entry).
        /// </summary>
        private int pauseFrames;
        /// <summary>
        /// charPosition is the letter index for the slot at namePosition; playerNamePositions
        /// remembers the letter index of every slot so the cursor can move back and forth.
        /// </summary>
        private int charPosition;
        private int namePosition;
        /// <summary>
        /// Frame counter for the level 5 hero; heroShoots raises it, and both heroShoots and
        /// killHero test it.
        /// </summary>
        private int heroTime;

        /// <summary>
        /// Objects
        /// </summary>
        private Vector2 playersShipVelocity;
        private SpaceShip playerShip = new SpaceShip();
        private List<Bullet> playerBullets = new List<Bullet>();
        private List<Bullet> enemyBullets = new List<Bullet>();
        private List<Particle> explosionParticles = new List<Particle>();
        private List<Bullet> powerUps = new List<Bullet>();
        private List<SpaceShip> enemyShips = new List<SpaceShip>();
        private List<string> playerScoresName = new List<string>();
        private List<int> playerScores = new List<int>();
        /// <summary>
        /// Set in Initialize to X 0-1024, Y 100-700; gameControls uses its Left and Right to clamp
        /// the ship horizontally.
        /// </summary>
        private Rectangle safeBounds;
        /// <summary>
        /// Latch set while a confirm button is held, so one press chooses a single option rather
        /// than one per frame, and so a press carried over from the previous screen is ignored.
        /// </summary>
        private bool buttonPressed;
        /// <summary>
        /// Same latch for B or Escape, so one back press does not walk back through several
        /// screens.
        /// </summary>
        private bool escapeButtonPressed;
        /// <summary>
        /// True when the high score screen was reached from the main menu or from name entry, so B
        /// returns to the main menu; false when it was reached from level select, so B returns to
        /// the level menu.
        /// </summary>
        private bool exitToMainMenu;
        /// <summary>
        /// isSoundOff mirrors MediaPlayer.IsMuted; soundButtonPressed makes the mute toggle act
        /// once per press.
        /// </summary>
        private bool isSoundOff;
        private bool soundButtonPressed;
        /// <summary>
        /// Set when the level 5 boss dies, or when a non-story level's wave is cleared; updateGame
        /// then ends the game.
        /// </summary>
        private bool gameCompleted;
        /// <summary>
        /// True for a run started from the main menu, which plays levels 1-5 with bosses; false for
        /// a single level started from the level menu.
        /// </summary>
        private bool storyMode;
        /// <summary>
        /// highestYPosition is a 30-pixel top margin, xOffSet of 128 is (1280 - 1024) / 2 and
        /// centres the 1024-wide field on the 1280 back buffer, and yOffSet stays 0.
        /// </summary>
        private int highestYPosition;
        private int xOffSet;
        private int yOffSet;
        /// <summary>
        /// String
        /// </summary>
        private string gameState = "main menu";
        /// <summary>
        /// Sound effect volume and the quieter weapon volume; soundControls switches both between
        /// these values and 0.
        /// </summary>
        private float soundVolume = 0.2f;
        private float bulletVolume = 0.03f;
        /// <summary>
        /// Ten name slots: playersName holds the letter shown in each slot and playerNamePositions
        /// the alphabet index behind it.
        /// </summary>
        private int[] playerNamePositions = new int[10];
        private string[] playersName = new string[10];
        /// <summary>
        /// Boss phase: "false" means normal waves, "intro" means the boss is moving in, "fighting"
        /// means updateBoss runs, and "DEAD" means the boss is destroyed and the level is waiting
        /// to clear.
        /// </summary>
        private string bossState = "false";
        private bool isTrialMode;
        /// <summary>
        /// Compared in drawPauseMenu; with "XBOX" the pause menu is never rescaled.
        /// </summary>
        private string gameVersion = "XBOX";
        private Vector2 gameResolution = new Vector2(1024f, 1024f);
        private Vector2 defaultScreenResolution = new Vector2(1280f, 720f);
        /// <summary>
        /// checkStorage allows checkIfFilesExist to reinitialise storage once after a failure;
        /// filesExists skips the file check once the score files are known to exist.
        /// </summary>
        private bool checkStorage=true;
        private bool filesExists;
        /// <summary>
        /// Shows the sign-in and purchase-privilege message on the main and pause menus; Back, B,
        /// Y, menu moves, A, or an open Guide clear it.
        /// </summary>
        private bool marketplaceLoginError;
        #endregion  //End Game Fields
        #endregion

        #region Initialization

        /// <summary>
        /// Requests a 1280x720 back buffer and sets the top margin and horizontal offset that every
        /// draw method adds to game coordinates.
        /// </summary>
        public NeonPrime()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;

            highestYPosition = 30;
            xOffSet = 128;

            Content.RootDirectory = "Content";
        }
        /// <summary>
        /// Method to check for player to player collisions
        /// </summary>
        static bool IntersectPixels(Rectangle rectangleA,
            Color[] dataA, Rectangle rectangleB, Color[] dataB)
        {
            // Find the bounds of the rectangle intersection
            int top = Math.Max(rectangleA.Top, rectangleB.Top);
            // When the rectangles do not overlap, bottom <= top or right <= left, so the loops
            // below run zero times and the method returns false.
            int bottom = Math.Min(rectangleA.Bottom, rectangleB.Bottom);
            int left = Math.Max(rectangleA.Left, rectangleB.Left);
            int right = Math.Min(rectangleA.Right, rectangleB.Right);

            // Check every point within the intersection bounds
            for (int y = top; y < bottom; y++)
            {
                // Only the overlap area is scanned, so the cost is the overlap's width times its
                // height, not the size of either sprite.
                for (int x = left; x < right; x++)
                {
                    // Get the color of both pixels at this point
                    Color colorA = dataA[(x - rectangleA.Left) +
                        (y - rectangleA.Top) * rectangleA.Width];
                    // Each colour array is row-major for its own rectangle. For rectangle A at
                    // (100, 50) with width 20, screen pixel (105, 52) is element (105 - 100) + (52
                    // - 50) * 20 = 45, so each array must hold exactly Width * Height entries for
                    // its rectangle.
                    Color colorB = dataB[(x - rectangleB.Left) +
                        (y - rectangleB.Top) * rectangleB.Width];

                    // If both pixels are not completely transparent,
                    if (colorA.A != 0 && colorB.A != 0)
                    {
                        // Returns at the first pixel where both sprites have non-zero alpha; alpha
                        // is the only channel tested, so any partly opaque pixel counts as solid.
                        return true;
                    }
                }
            }

            // No intersection found
            return false;
        }
        /// <summary>
        /// Create the player's bullets as comannded by player or AI
        /// Manages weapon power levels and rate of fire
        /// </summary>
        public void createPlayerBullet()
        {
            // The ship's own fire timer normally decides whether this call fires. During the level
            // 1 boss the rule below replaces it, so a new volley only starts once the player
            // bullet list is empty.
            bool spawnBullet = playerShip.checkSpawnBullet();
            if (currentLevel == 1 && bossState == "fighting")
            {
                if (playerBullets.Count == 0)
                {
                    spawnBullet = true;

                }
                else
                {
                    spawnBullet = false;
                }
            }
            if (spawnBullet)
            {
                // Damage by tier, following the code below: tier 1 fires one missile for 80; tier
                // 2 fires only the two side bolts for 50 each; tier 3 fires the missile for 60
                // plus both bolts for 50; tier 4 adds two angled shots for 40 on every second
                // volley.
                int hitDamage=80;
                int hitTier2= 60;
                int hitTier3 = 40;
                float bulletSpeed=11;
                Vector2 bulletVelocity;
                bulletVelocity = new Vector2();
                Vector2 bulletPosition = playerShip.getPosition();
                bulletPosition.X= bulletPosition.X+playersShipVelocity.X; //add ship velocity X component to the bullets allowing for moving and shooting

                /// <summary>
                /// Load textures available to bullets at all times 
                /// </summary>
                Texture2D missileTexture = Content.Load<Texture2D>("missile");
                // ContentManager caches an asset after its first load, so these Load calls return
                // textures that are already loaded; GetData copies the pixels into new arrays that
                // the bullets keep for the pixel collision test.
                Texture2D bullet3Texture = Content.Load<Texture2D>("bullet3");
                Texture2D bullet1Texture = Content.Load<Texture2D>("bullet");   
                Color[] missileTextureData = new Color[missileTexture.Width * missileTexture.Height];
                missileTexture.GetData(missileTextureData);
                Color[] bullet3TextureData = new Color[bullet3Texture.Width * bullet3Texture.Height];
                bullet3Texture.GetData(bullet3TextureData);
                Color[] bullet1TextureData = new Color[bullet1Texture.Width * bullet1Texture.Height];
                bullet1Texture.GetData(bullet1TextureData);

                /// <summary>
                /// Check for weapon power level and play appropriate sounds
                /// Adjust hit damage for bullets to account for when new weapons become active
                /// Add bullets to the bullet list for drawing and comsumption
                /// </summary>
                if (weaponPowerLevel == 1)
                {
                    // Tiers 3 and 4 play both weapon sounds together; all four branches use
                    // bulletVolume, so muting silences them.
                    weapon1.Play(bulletVolume, 0.0f, 0.0f);

                }
                else if (weaponPowerLevel == 2)
                {
                    weapon2.Play(bulletVolume, 0.0f, 0.0f);

                }
                else if (weaponPowerLevel == 3)
                {
                    weapon1.Play(bulletVolume, 0.0f, 0.0f);
                    weapon2.Play(bulletVolume, 0.0f, 0.0f);

                }
                else if (weaponPowerLevel == 4)
                {
                    weapon1.Play(bulletVolume, 0.0f, 0.0f);
                    weapon2.Play(bulletVolume, 0.0f, 0.0f);

                }
                // The missile's damage drops to 60, and only then does hitTier2 drop to 50, so the
                // bolts below get 50 while the missile keeps the earlier tier-2 value of 60.
                if (weaponPowerLevel > 1)
                {
                    hitDamage = hitTier2;
                    hitTier2 = 50;
                }
                /// <summary>
                /// Check that the current power level is not equal to '2' 
                /// Then calculate the new bullet position and velocity
                /// and raise the bullet speed for the first boss fight
                /// </summary>

                if (weaponPowerLevel != 2)
                {                    
                    // The level 1 boss fight raises speed from 11 to 13; the bolts and angled
                    // shots below also read bulletSpeed, so they speed up too.
                    if (currentLevel == 1 && bossState == "fighting")
                    {
                        bulletSpeed = 13;
                    }
                    int bulletOrientation = 0;
                    // The missile starts 40 pixels above and 1 pixel left of the ship's position,
                    // moved sideways by this frame's ship velocity.
                    bulletPosition.Y = bulletPosition.Y - 40;
                    bulletPosition.X = bulletPosition.X - 1;
                    bulletVelocity.X = 0;
                    bulletVelocity.Y = -bulletSpeed;
                    Bullet bullet = new Bullet(bulletPosition, bulletVelocity, bulletOrientation, hitDamage);
                    bullet.setTexture(missileTexture);
                    bullet.setTextureData(missileTextureData);
                    playerBullets.Add(bullet);
                }

                /// <summary>
                /// Check that the current power level is above '1' then add bullets
                /// so that they streak up the screen at both sides in two seperate bolts
                /// Add angled shots for tier four
                /// </summary>
                if (weaponPowerLevel > 1)
                {
                    int bulletOrientation = 0;
                    // Each bolt restarts from the ship's position so the missile's offsets do not
                    // carry over; the bolts sit 15 pixels to either side and 6 pixels up.
                    bulletPosition = playerShip.getPosition();
                    bulletPosition.X = bulletPosition.X + playersShipVelocity.X; //add ship velocity X component to the bullets allowing for moving and shooting
                    bulletPosition.Y = bulletPosition.Y - 6;
                    bulletPosition.X = bulletPosition.X + 15;
                    
                    bulletVelocity.X = 0;
                    bulletVelocity.Y = -bulletSpeed;
                    Bullet bullet2 = new Bullet(bulletPosition, bulletVelocity, bulletOrientation, hitTier2);
                    bullet2.setTexture(bullet3Texture);
                    bullet2.setTextureData(bullet3TextureData);
                    playerBullets.Add(bullet2);
                    
                    bulletPosition = playerShip.getPosition();
                    bulletPosition.X = bulletPosition.X + playersShipVelocity.X; //add ship velocity X component to the bullets allowing for moving and shooting
                    bulletPosition.Y = bulletPosition.Y - 6;
                    bulletPosition.X = bulletPosition.X + -15;
                    bullet2 = new Bullet(bulletPosition, bulletVelocity, bulletOrientation, hitTier2);
                    bullet2.setTexture(bullet3Texture);
                    bullet2.setTextureData(bullet3TextureData);
                    playerBullets.Add(bullet2);                    
                }

                // playersROFCount starts at 0 and rises by one per volley. It passes 1 on the
                // third volley, fires, is reset to 0 and then raised to 1, so after that the
                // angled pair fires on every second volley.
                if (weaponPowerLevel > 3 && playersROFCount > 1)
                {
                    int bulletOrientation = 0;
                    bulletPosition = playerShip.getPosition();
                    bulletPosition.X = bulletPosition.X + playersShipVelocity.X; //add ship velocity X component to the bullets allowing for moving and shooting
                    bulletPosition.Y = bulletPosition.Y - 10;
                    bulletPosition.X = bulletPosition.X + 20;
                    // The right shot uses -85 and the left shot 265. As angles, -85 equals 275, so
                    // the pair sits five degrees either side of 270 and spreads apart as it
                    // travels.
                    bulletVelocity= gameCalculations.calculateVelocity(-85, bulletSpeed);
                    Bullet bullet3 = new Bullet(bulletPosition, bulletVelocity, bulletOrientation, hitTier3);
                    bullet3.setTexture(bullet1Texture);
                    bullet3.setTextureData(bullet1TextureData);
                    playerBullets.Add(bullet3);

                    bulletPosition = playerShip.getPosition();
                    bulletPosition.X = bulletPosition.X + playersShipVelocity.X; //add ship velocity X component to the bullets allowing for moving and shooting
                    bulletPosition.Y = bulletPosition.Y - 10;
                    bulletPosition.X = bulletPosition.X + -20;
                    bulletVelocity = gameCalculations.calculateVelocity(265, bulletSpeed);
                    bullet3 = new Bullet(bulletPosition, bulletVelocity, bulletOrientation, hitTier3);
                    bullet3.setTextureData(bullet1TextureData);
                    bullet3.setTexture(bullet1Texture);
                    playerBullets.Add(bullet3);

                    playersROFCount = 0;
                }
                // Counted on every volley at any tier, so a power-up to tier 4 may give the angled
                // pair on the very next volley.
                playersROFCount++;
            }

        }
        /// <summary>
        /// Create a power up when an enemy ship explodes- enemy knows whether or not to spawn a power up
        /// </summary>
        public void createPowerUp(int enemyShipNumber)
        {
            // Power-ups reuse Bullet with zero damage and drift down 2 pixels per frame from the
            // dead enemy's position; checkBulletsOffScreen drops them once they pass Y 740.
            // enemyShipNumber must be a valid index into enemyShips.
            int hitDamage = 0;
            Vector2 bulletVelocity;
            bulletVelocity = new Vector2();
            Vector2 bulletPosition = enemyShips[enemyShipNumber].getPosition();
            Texture2D powerUpTexture = Content.Load<Texture2D>("powerUp");
            bulletVelocity.Y = 2;
            int bulletOrientation = 0;
            Bullet bullet = new Bullet(bulletPosition, bulletVelocity, bulletOrientation, hitDamage);
            bullet.setTexture(powerUpTexture);
            powerUps.Add(bullet);
        }
        /// <summary>
        /// Create the enemy bullets using a generic initialiser class that accepts 
        /// hit damage bullet texture and position/velocity
        /// </summary>
        public void initiaiseBullet(Vector2 bulletPosition, int orientation, int bulletSpeed, Texture2D bulletTexture, int hitDamage)
        {
            Vector2 bulletVelocity; bulletVelocity = new Vector2();
            // calculateVelocity converts an angle in degrees and a speed into an X/Y step per
            // frame; the same helper serves as a direction vector in positionBullet.
            bulletVelocity = gameCalculations.calculateVelocity(orientation, bulletSpeed); 
            // Stores the travel angle plus 90 as the sprite angle; drawGame divides it by
            // 57.29578, the number of degrees in one radian, to rotate the texture.
            Bullet bullet = new Bullet(bulletPosition, bulletVelocity, orientation+90, hitDamage);
            /// <summary>
            /// Grab the new bullet data from the texture then send params to bullet class
            /// </summary>
            Color[] bulletTextureData = new Color[bulletTexture.Width * bulletTexture.Height];
            // Copies the pixels for the collision test in enemyBulletsCollisionDetection, which
            // reads them through getTextureData.
            bulletTexture.GetData(bulletTextureData);
            bullet.setTextureData(bulletTextureData);
            bullet.setTexture(bulletTexture);
            enemyBullets.Add(bullet);
        }
        /// <summary>
        /// Method to shift by a fixed amount for the screen
        /// Typically to position weapon shot on zig zags and turrets
        /// </summary>
        public Vector2 positionBullet(SpaceShip enemyShip, int orientation, int distance)
        {
            // Returns the ship's position moved distance pixels along orientation, so for example
            // orientation + 90 with distance 20 gives a spawn point 20 pixels to one side of the
            // ship's aim.
            Vector2 shift = enemyShip.getPosition();
            Vector2 distanceToShift; distanceToShift = new Vector2();
            distanceToShift = gameCalculations.calculateVelocity(orientation,distance);
            shift.X = shift.X + distanceToShift.X;
            shift.Y = shift.Y + distanceToShift.Y;
            return shift;
        }
        /// <summary>
        /// Method to create all enemy bullets for all ships and boss ships
        /// The ship status is used instead of the name for boss ships from level 3 on.
        /// Initialise bullet is called with the correct texture and hit damage
        /// </summary>
        public void createEnemyBullet(SpaceShip enemyShip)
        {
            // Damage tiers: bullet2 shots deal 200, bullet3 shots 100 and plain bullet shots 50;
            // speed 8 applies to all but the level 2 boss.
            int spawnBullet3Damage = 50;
            int spawnBulletDamage = 100;
            int spawnBullet2Damage = 200;
            int bulletSpeed = 8;
            Vector2 bulletPosition = enemyShip.getPosition();
            Texture2D spawnBullet = Content.Load<Texture2D>("bullet");
            Texture2D spawnBullet2 = Content.Load<Texture2D>("bullet3");
            Texture2D spawnBullet3 = Content.Load<Texture2D>("bullet2");
            // The ship's stored orientation plus 90 is the direction its bullets travel.
            int orientation = (int)enemyShip.getOrientation()+90;
            string spaceShipName;
            // From level 3 on, boss parts carry their enemy type in the status string rather than
            // the name, so during those fights the pattern lookup uses the status.
            if (bossState == "fighting" && currentLevel > 2)
            {
                spaceShipName = enemyShip.getSpaceShipStatus();
            }
            else
            {
                spaceShipName = enemyShip.getSpaceShipName();
            }
            // The level 1 boss fires one bullet3 shot for 501 per call, whatever the firing part
            // is.
            if (bossState == "fighting" && currentLevel == 1)
            {
                initiaiseBullet(bulletPosition, orientation, bulletSpeed, spawnBullet2, 501);   
            }
            // The level 2 boss fires one slower bullet2 shot at speed 6 for 200 per call.
            if (bossState == "fighting" && currentLevel == 2)
            {
                initiaiseBullet(bulletPosition, orientation, bulletSpeed-2, spawnBullet3, spawnBullet2Damage);   
            }
            // Normal waves and the level 3-5 boss parts share the per-type patterns below; a key
            // that matches no branch fires nothing.
            if (bossState != "fighting" || (bossState == "fighting" && currentLevel > 2))
            {
                if (spaceShipName == "enemy1" || spaceShipName == "enemy4")
                {
                    initiaiseBullet(bulletPosition, orientation, bulletSpeed, spawnBullet2, spawnBulletDamage);   
                }
                else if (spaceShipName == "enemy2")
                {
                    // enemy2 fires three bullets that all travel along the firing angle, spawned
                    // 20 pixels ahead and 20 pixels to each side, so they form a parallel line of
                    // three.
                    bulletPosition = positionBullet(enemyShip, orientation, 20);
                    initiaiseBullet(bulletPosition, orientation, bulletSpeed, spawnBullet3, spawnBullet2Damage);
                    bulletPosition = positionBullet(enemyShip, orientation+90, 20);
                    initiaiseBullet(bulletPosition, orientation, bulletSpeed, spawnBullet2, spawnBulletDamage);
                    bulletPosition = positionBullet(enemyShip, orientation-90, 20);
                    initiaiseBullet(bulletPosition, orientation, bulletSpeed, spawnBullet2, spawnBulletDamage);
                    
                }
                else if (spaceShipName == "enemy5")
                {
                    bulletPosition = positionBullet(enemyShip, orientation, 20);
                    // enemy5 uses the same three-point spread as enemy2, but with the weakest
                    // bullet for 50 each.
                    initiaiseBullet(bulletPosition, orientation, bulletSpeed, spawnBullet, spawnBullet3Damage);
                    bulletPosition = positionBullet(enemyShip, orientation+90, 20);
                    initiaiseBullet(bulletPosition, orientation, bulletSpeed, spawnBullet, spawnBullet3Damage);
                    bulletPosition = positionBullet(enemyShip, orientation-90, 20);
                    initiaiseBullet(bulletPosition, orientation, bulletSpeed, spawnBullet, spawnBullet3Damage);
                }
                else if (spaceShipName == "enemy6")
                {
                    // enemy6 fires two weak bullets from points 15 pixels either side of its aim
                    // and none from the centre.
                    bulletPosition = positionBullet(enemyShip, orientation+90, 15);
                    initiaiseBullet(bulletPosition, orientation, bulletSpeed, spawnBullet, spawnBullet3Damage);
                    bulletPosition = positionBullet(enemyShip, orientation-90, 15);
                    initiaiseBullet(bulletPosition, orientation, bulletSpeed, spawnBullet, spawnBullet3Damage);
                    
                }
                else if (spaceShipName == "enemy8")
                {
                    initiaiseBullet(bulletPosition, orientation, bulletSpeed, spawnBullet, spawnBullet3Damage);                    
                }
                else if (spaceShipName == "enemy9" || enemyShip.getSpaceShipName() == "enemy3")
                {
                    initiaiseBullet(bulletPosition, orientation, bulletSpeed, spawnBullet3, spawnBullet2Damage);       
                }
                else if (spaceShipName == "enemy11")
                {
                    bulletPosition = positionBullet(enemyShip, orientation, 20);
                    initiaiseBullet(bulletPosition, orientation, bulletSpeed, spawnBullet2, spawnBulletDamage);
                    bulletPosition = positionBullet(enemyShip, orientation+90, 20);
                    initiaiseBullet(bulletPosition, orientation, bulletSpeed, spawnBullet2, spawnBulletDamage);
                    bulletPosition = positionBullet(enemyShip, orientation-90, 20);
                    initiaiseBullet(bulletPosition, orientation, bulletSpeed, spawnBullet2, spawnBulletDamage);   
                }
                else if (spaceShipName == "enemy12")
                {
                    // enemy12 mixes one bullet3 shot ahead with two weak bullets at the sides.
                    bulletPosition = positionBullet(enemyShip, orientation, 20);
                    initiaiseBullet(bulletPosition, orientation, bulletSpeed, spawnBullet2, spawnBulletDamage);
                    bulletPosition = positionBullet(enemyShip, orientation + 90, 20);
                    initiaiseBullet(bulletPosition, orientation, bulletSpeed, spawnBullet, spawnBullet3Damage);
                    bulletPosition = positionBullet(enemyShip, orientation - 90, 20);
                    initiaiseBullet(bulletPosition, orientation, bulletSpeed, spawnBullet, spawnBullet3Damage);   
                }
                else if (spaceShipName == "enemy13")
                {
                    // enemy13's two spawn points lie 150 degrees either side of the aim, so they
                    // sit behind the ship, and both bullets still travel along the aim.
                    bulletPosition = positionBullet(enemyShip, orientation+150, 20);
                    initiaiseBullet(bulletPosition, orientation, bulletSpeed, spawnBullet2, spawnBulletDamage);
                    bulletPosition = positionBullet(enemyShip, orientation -150, 20);
                    initiaiseBullet(bulletPosition, orientation, bulletSpeed, spawnBullet2, spawnBulletDamage);         
                }
            }
        }
        /// <summary>
        /// check that bullets, particles and power ups are not off screen
        /// and mark those that are as dead
        /// </summary>
        public void checkBulletsOffScreen()
        {
            Vector2 bulletPosition;
            string offScreen;
            Texture2D texture;
            for (int index = 0; index < playerBullets.Count; index++)
            {
                bulletPosition = playerBullets[index].getPosition();
                texture = playerBullets[index].getTexture();              
                // checkLocationOffScreen returns a string, and only the exact value "false" means
                // on screen. The extra test also kills player bullets once their Y drops below 20,
                // which is highestYPosition minus 10.
                offScreen = gameCalculations.checkLocationOffScreen((int)bulletPosition.X, (int)bulletPosition.Y, 720, 1024, texture.Width, texture.Height);
                if (offScreen != "false" || bulletPosition.Y < (0 - 10)+highestYPosition)
                {
                    playerBullets[index].setBulletStatus("DEAD");
                }
            }
            for (int index = 0; index < enemyBullets.Count; index++)
            {
                bulletPosition = enemyBullets[index].getPosition();
                texture = enemyBullets[index].getTexture();
                // Enemy bullets are only tested against the play field bounds, with no top-margin
                // cut-off.
                offScreen = gameCalculations.checkLocationOffScreen((int)bulletPosition.X, (int)bulletPosition.Y, 720, 1024, texture.Width, texture.Height);
                if (offScreen != "false")
                {
                    enemyBullets[index].setBulletStatus("DEAD");
                }
            }
            for (int index = 0; index < explosionParticles.Count; index++)
            {
                bulletPosition = explosionParticles[index].getPosition();
                texture = explosionParticles[index].getTexture();
                // Particles use 900 where bullets use 1024 for the same argument.
                offScreen = gameCalculations.checkLocationOffScreen((int)bulletPosition.X, (int)bulletPosition.Y, 720, 900, texture.Width, texture.Height);
                if (offScreen != "false")
                {
                    explosionParticles[index].setStatus("DEAD");
                }
            }
            for (int index = 0; index < powerUps.Count; index++)
            {
                bulletPosition = powerUps[index].getPosition();
                // Power-ups only fall, so only the bottom edge is tested.
                if (bulletPosition.Y > 740)
                {
                    powerUps[index].setBulletStatus("DEAD");
                }
            }
        }
        /// <summary>
        /// Get dead bullets and remove from the list at the earliest
        /// opportunity
        /// </summary>
        public void clearDeadBullets()
        {
            // RemoveAt shifts later items down, so the index steps back to test the item that
            // moved into this slot; without the step back, the item after each removed one would
            // survive a frame unchecked. The same pattern repeats for the lists below.
            for (int index = 0; index < playerBullets.Count; index++)
            {
                if (playerBullets[index].getBulletStatus() == "DEAD")
                {
                    playerBullets.RemoveAt(index);
                    index--;
                }
            }
            for (int index = 0; index < enemyBullets.Count; index++)
            {
                if (enemyBullets[index].getBulletStatus() == "DEAD")
                {
                    enemyBullets.RemoveAt(index);
                    index--;
                }
            }
            for (int index = 0; index < explosionParticles.Count; index++)
            {
                if (explosionParticles[index].getStatus() == "DEAD")
                {
                    explosionParticles.RemoveAt(index);
                    index--;
                }
            }
            for (int index = 0; index < powerUps.Count; index++)
            {
                if (powerUps[index].getBulletStatus() == "DEAD")
                {
                    powerUps.RemoveAt(index);
                    index--;
                }
            }
        }
        /// <summary>
        /// Get dead enemies and remove from the list at the earliest
        /// opportunity
        /// </summary>
        public void clearDeadEnemies()
        {
            // Ships reach DEAD through kills, mine detonation, leaving the bottom of the screen,
            // or a boss's death, and all of them are removed here at the start of the next
            // updateGame.
            for (int index = 0; index < enemyShips.Count; index++)
            {
                if (enemyShips[index].getSpaceShipStatus() == "DEAD")
                {
                enemyShips.RemoveAt(index);
                index--;
                }
            }
        }
        /// <summary>
        /// Get called once points labels are not longer dislpayable
        /// i.e. have expired and are no longer visible
        /// </summary>
        public void clearPointLabels()
        {
            // Labels are dropped once getToDisplayPoints reports false; pointLabel's own update
            // decides when that happens.
            for (int index = 0; index < pointLabels.Count; index++)
            {
                if (pointLabels[index].getToDisplayPoints() == false)
                {
                    pointLabels.RemoveAt(index);
                    index--;
                }
            }
        }
        /// <summary>
        /// Call to create a player ship when the game begins
        /// </summary>
        public void createPlayerShip()
        {
            // Called from startGame for each new game. Health 1500 is the full value that the
            // health bar, power-up healing and respawn all assume.
            spaceShipTexture = Content.Load<Texture2D>("Person");
            playerShip.setTexture(spaceShipTexture);
            Color[] spaceShipTextureData = new Color[spaceShipTexture.Width * spaceShipTexture.Height];
            spaceShipTexture.GetData(spaceShipTextureData);
            playerShip.setTextureData(spaceShipTextureData);
            playerShip.setHealth(1500);
            Vector2 shipPosition;
            shipPosition = new Vector2();
            // Starting point (500, 440) is in game coordinates; drawGame adds xOffSet when
            // drawing.
            shipPosition.X = 500;
            shipPosition.Y = 440;
            playerShip.setPosition(shipPosition);
            // The ship keeps its own rate-of-fire counter, which checkSpawnBullet in
            // createPlayerBullet consults every frame fire is held.
            playerShip.setRateOfFire(8);
            playerShip.setExplosionColour(new Color(0, 255, 50));
            playerShip.setSpaceShipStatus("ALIVE");
        }
        /// <summary>
        /// S left to right movement for enemy type 10
        /// manage change of direction as ship reaches defined ends
        /// </summary>
        public void doSMovements(int enemyNumber)
        {
            // Moves the ship sideways by 2 pixels per frame between 50 pixels left and 50 pixels
            // right of its stored centre, and reverses at each end.
            Vector2 enemyPosition = enemyShips[enemyNumber].getPosition();
            int SMovementSpeed = 2;
            int xPosition = (int)enemyPosition.X;
            int SMovementXPosition = (int)(enemyShips[enemyNumber].getSMovementXPosition());
            // The status string doubles as the direction, so only ships whose status is "Left" or
            // "Right" move here; any other status leaves the X unchanged.
            if (enemyShips[enemyNumber].getSpaceShipStatus() == "Left" && xPosition >= SMovementXPosition - 50)
            {
                // Tracing centre 400 moving left: at X 350 the test still passes, so the ship
                // moves to 348; the next frame 348 is below 350, so the status flips to "Right"
                // without moving. The sweep therefore runs from about 348 to 452.
                enemyPosition.X = enemyPosition.X - SMovementSpeed;
                enemyShips[enemyNumber].setPosition(enemyPosition);
            }
            else if (enemyShips[enemyNumber].getSpaceShipStatus() == "Left" && xPosition < SMovementXPosition - 50)
            {
                enemyShips[enemyNumber].setSpaceShipStatus("Right");
            }
            else if (enemyShips[enemyNumber].getSpaceShipStatus() == "Right" && xPosition <= SMovementXPosition + 50)
            {
                enemyPosition.X = enemyPosition.X + SMovementSpeed;
                enemyShips[enemyNumber].setPosition(enemyPosition);
            }
            else if (enemyShips[enemyNumber].getSpaceShipStatus() == "Right" && xPosition > SMovementXPosition + 50)
            {
                enemyShips[enemyNumber].setSpaceShipStatus("Left");
            }
            // Writes the position again even on frames that only flip the direction, storing it
            // unchanged.
            enemyShips[enemyNumber].setPosition(enemyPosition);            
        }
        /// <summary>
        /// enemy 9 ship method that hounds player ship
        /// allows player ship to manoeuvre and evade if acceptably agile
        /// </summary>
        public void homeInOnPlayer(int enemyNumber)
        {
            Vector2 playerPosition = playerShip.getPosition();
            Vector2 enemyPosition = enemyShips[enemyNumber].getPosition();
            // Moves 1 pixel per frame toward the player's X, and only while the enemy is level
            // with or above the player. Descent comes from updateEnemyShips, so once the enemy
            // passes below the player it stops tracking.
            int shipMovement = 1;
            /// <summary>
            /// Ship only follows the player while it is above the player ship
            /// </summary>
            if (enemyPosition.Y <= playerPosition.Y)
            {
                /// <summary>
                /// Compare X positions the ships to determine movement
                /// </summary>
                if (enemyPosition.X < playerPosition.X)
                {
                    enemyPosition.X = enemyPosition.X + shipMovement;
                }
                else if (enemyPosition.X > playerPosition.X)
                {
                    enemyPosition.X = enemyPosition.X - shipMovement;
                }

                enemyShips[enemyNumber].setPosition(enemyPosition);
            }
        }
        /// <summary>
        /// Rotate enemy ship around its axis in a smooth manner that does not distort the image
        /// </summary>
        public void rotateShip(int enemyNumber)
        {
            Vector2 playerPosition = playerShip.getPosition();
            Vector2 enemyPosition = enemyShips[enemyNumber].getPosition();
            float orientation = 1;
            // Adds 1 degree per call; updateEnemyShips calls it three times a frame, so a rotating
            // ship turns 3 degrees per frame and makes a full turn in 120 frames.
            enemyShips[enemyNumber].setOrientation(enemyShips[enemyNumber].getOrientation() + orientation);
        }
        /// <summary>
        /// Aim an emmy ship at the player ship so that is fires accurately. When the player is more
        /// than 15 degrees off the ship's orientation the ship rotates towards the player.
        /// </summary>
        public void aimShip(int enemyNumber)
        {
            Vector2 playerPosition = playerShip.getPosition();
            Vector2 enemyPosition = enemyShips[enemyNumber].getPosition();
            float orientation = 1;
            float shipOrientation = enemyShips[enemyNumber].getOrientation();
            double invertedPlayerOrientation = gameCalculations.AngleBetween(enemyPosition, playerPosition);
            // relativePlayerOrientation is the player's direction relative to the ship's
            // orientation, in degrees from 0 to 360.
            double relativePlayerOrientation = gameCalculations.calculateRelativeAngle(invertedPlayerOrientation, shipOrientation);
            // Between 15 and 180 degrees the ship turns by -1, between 180 and 345 by +1, and
            // within 15 degrees either side of its aim (at most 15 or at least 345) it holds
            // still. With three calls a frame an aiming ship turns up to 3 degrees per frame.
            if (relativePlayerOrientation > 15 && relativePlayerOrientation <= 180)
            {
                shipOrientation = shipOrientation - orientation;
            }
            else if (relativePlayerOrientation > 180 && relativePlayerOrientation < 345)
            {
                shipOrientation = shipOrientation + orientation;
            }
            enemyShips[enemyNumber].setOrientation(shipOrientation);
        }
        /// <summary>
        /// Method to make a ship explode with sixteen different bullets in all directions
        /// </summary>
        private void explodeMine(int spaceShipNumber)
        {
            // Marks the mine dead, then fires two rings of eight 200-damage bullets from its
            // position: the first at 0, 45, ... 315 degrees with speed 4, the second shifted to
            // 22.5, 67.5, ... 337.5 with speed 5, sixteen bullets in all.
            int bulletSpeed = 4;
            int hitDamage = 200;
            float bulletOrientation = 0;
            enemyShips[spaceShipNumber].setSpaceShipStatus("DEAD");
            Vector2 bulletVelocity;
            Vector2 bulletPosition = enemyShips[spaceShipNumber].getPosition();
            Texture2D spawnBullet2 = Content.Load<Texture2D>("bullet2");
            for (int index = 0; index < 2; index++)
            {
                for (int index1 = 0; index1 < 8; index1++)
                {
                    // The bullet's stored angle is the travel angle itself, without the +90 that
                    // initiaiseBullet adds.
                    bulletVelocity = gameCalculations.calculateVelocity(bulletOrientation, bulletSpeed);
                    Bullet bullet = new Bullet(bulletPosition, bulletVelocity, (int)bulletOrientation, hitDamage);
                    bullet.setTexture(spawnBullet2);
                    enemyBullets.Add(bullet);
                    bulletOrientation = bulletOrientation + 45;
                }
                bulletOrientation = 22.5f;
                bulletSpeed = 5;
            }
        }
        /// <summary>
        /// Responsable for updated the enemy ship positions as the game is played.
        /// Ships are aware of what status they have and this can differ per spawn allowing 
        /// for difference in behaviours if required. If fires bullets when directed by the 
        /// spawn file and if ship is close to exploding in proximity 'mine' for some enemy types
        /// it they will detonate
        /// </summary>
        public void updateEnemyShips()
        {
            // Everything here steps 1 pixel per frame, the rate at which ships and their targets
            // scroll with the screen.
            float spaceShipMovement = 1;
            Vector2 enemyPosition;

            for (int index = 0; index < enemyShips.Count; index++)
            {
                /// <summary>
                /// Check that the enemy is not dead and update accordingly if still alive
                /// </summary>
                if (enemyShips[index].getSpaceShipStatus() != "DEAD")
                {
                    // The position is read before updateSpaceShip, and this copy is what the rest
                    // of the iteration moves and writes back.
                    enemyPosition = enemyShips[index].getPosition();
                    enemyShips[index].updateSpaceShip();
                    Vector2 targetPosition = enemyShips[index].getTargetPosition();
                    /// <summary>
                    /// Ships that are not moving to their target, or are still above the screen,
                    /// have their target moved down the screen
                    /// </summary>
                    if (enemyShips[index].getSpaceShipStatus() != "moving" || enemyPosition.Y < -9)
                    {
                        // A ship that is not actively moving, or is still above Y -9, has its
                        // target pushed down 1 pixel per frame, so the target scrolls with the
                        // field instead of staying fixed on screen.
                        targetPosition.Y = targetPosition.Y + spaceShipMovement;
                        enemyShips[index].setTargetPosition(targetPosition);
                    }
                    /// <summary>
                    /// Deal with the rotation/aiming positions taken from the SPAWN file for this wave and ship
                    /// all possible simulataneious actions so they will work together
                    /// starting number is for smoother/faster rotation
                    /// </summary>
                    if (enemyShips[index].getIsRotating() && enemyPosition.Y >= -30)
                    {
                        // Rotation and aiming only start once the ship is no more than 30 pixels
                        // above the top edge, and each runs three times per frame.
                        for (int index1 = 0; index1 < 3; index1++)
                        {
                            rotateShip(index);
                        }
                    }
                    if (enemyShips[index].getDoesAim() && enemyPosition.Y >= -30)
                    {
                        for (int index1 = 0; index1 < 3; index1++)
                        {
                            aimShip(index);
                        }

                    }
                    /// <summary>
                    /// Ships that are not moving to their target descend down the screen
                    /// and run their special behaviours
                    /// </summary>
                    if (enemyShips[index].getSpaceShipStatus() != "moving")
                    {
                        // Ships that are not flying to a target drift down 1 pixel per frame; this
                        // includes waiting ships, arrived ships and ships using the "Left"/"Right"
                        // S-movement statuses.
                        enemyPosition.Y = enemyPosition.Y + spaceShipMovement;
                        enemyShips[index].setPosition(enemyPosition);
                        // Special behaviours start once the ship is within 20 pixels of the top
                        // edge.
                        if (enemyPosition.Y > -20)
                        {
                            if (enemyShips[index].getSpaceShipName() == "enemy7")
                            {
                                //check for proximity detonation
                                double distanceFromMine = gameCalculations.calculateDistance(enemyPosition.X, enemyPosition.Y, playerShip.getPosition().X, playerShip.getPosition().Y);
                                // A mine detonates when the player comes within 150 pixels of it,
                                // or when it is shot in playerBulletsCollisionDetection.
                                if (distanceFromMine < 150)
                                {
                                    enemyExplosion.Play(soundVolume, 0.0f, 0.0f);
                                    explodeMine(index);
                                    spaceShipExplosion(enemyShips[index]);
                                }
                            }
                            /// <summary>
                            /// Run the homing and S movement behaviours set per ship
                            /// </summary>   
                            if (enemyShips[index].getIsHoming() && enemyPosition.Y >= -30)
                            {
                                homeInOnPlayer(index);
                            }
                            if (enemyShips[index].getDoesSMovements() && enemyPosition.Y >= -30)
                            {
                                doSMovements(index);
                            }
                        }
                    }
                    /// <summary>
                    /// Here we check the status of the ships to see if they have arrived at their first target
                    /// </summary>
                    if (enemyShips[index].getArrivedAtTarget() == false)
                    {
                        /// <summary>
                        /// if the ship is waiting and has reached its start position then
                        /// its status changes to moving
                        /// </summary>
                        int startPosition = enemyShips[index].getYStartPosition();
                        // A waiting ship starts flying toward its target once its drift carries it
                        // down to its configured start Y.
                        if (enemyShips[index].getSpaceShipStatus() == "waiting" && enemyPosition.Y >= startPosition)
                        {
                            enemyShips[index].setSpaceShipStatus("moving");
                        }
                        /// <summary>
                        /// if the ship is moving then we calculate the new position and
                        /// mark it as arrived once it is within a small buffer of the target
                        /// </summary>
                        if (enemyShips[index].getSpaceShipStatus() == "moving")
                        {
                            // The distance is measured before this frame's step, and the velocity
                            // is the one set once in initialiseEnemies, so a moving ship flies in
                            // a straight line while its target scrolls down.
                            double distanceToTarget = gameCalculations.calculateDistance(enemyPosition.X, enemyPosition.Y, targetPosition.X, targetPosition.Y);
                            Vector2 shipVelocity = enemyShips[index].getVelocity();
                            enemyPosition.X = enemyPosition.X + shipVelocity.X;
                            enemyPosition.Y = enemyPosition.Y + shipVelocity.Y;
                            enemyShips[index].setPosition(enemyPosition);
                            // Arrival means coming within shipSpeed + 20 of the target, 24 pixels
                            // with the speed of 4 from initialiseEnemies, a window wider than that
                            // speed value; a ship above Y -50 is also treated as arrived.
                            if (distanceToTarget < (enemyShips[index].getShipSpeed() + 20) || enemyPosition.Y < -50)
                            {
                                enemyShips[index].setArrivedAtTarget(true);
                                enemyShips[index].setSpaceShipStatus("arrived");                               
                            }
                        }
                    }
                    /// <summary>
                    /// this method creates the bullets from the ships at the 
                    /// certain intervals from the spawn file and spawn bullets accordingly
                    /// </summary>
                    if (enemyShips[index].checkSpawnBullet() && enemyPosition.Y >= 0)
                    {
                        createEnemyBullet(enemyShips[index]);
                    }
                    /// <summary>
                    /// check that the ship is not off screen
                    /// some ships have target positions off screen as their final
                    /// destination these are killed here
                    /// </summary>
                    if (enemyPosition.Y > 751)
                    {
                        enemyShips[index].setSpaceShipStatus("DEAD");
                    }

                }
            }
        }
        /// <summary>
        /// Initial star positions
        /// </summary>
        public List<Vector2> getBackGroundStars()
        {
            // Three background tiles stacked 600 pixels apart from Y -1200 to 0, at X 168, the
            // left edge of the play area.
            List<Vector2> starPositions = new List<Vector2>();
            Vector2 position;
            position = new Vector2();
            position.X = 168;
            position.Y = -1200;
            starPositions.Add(position);
            position.Y = -600;
            starPositions.Add(position);
            position.Y = 0;
            starPositions.Add(position);
            createPlayerBullet();
            return starPositions;
        }
        /// <summary>
        /// Methoud that moves the three layers of background image 'stars'
        /// </summary>
        public List<Vector2> scrollBackGroundStars(List<Vector2> backgroundStars, int scrollSpeed)
        {
            // Moves each tile down by scrollSpeed and wraps any tile past Y 720 back to Y -1440.
            // Vector2 is a struct, so the changed copy must be written back into the list, and the
            // list is changed in place, which is why updateGame ignores the return value.
            Vector2 star2Position;
            // The loop bound comes from starPositions2, and each of the three layer lists holds
            // the same three entries from getBackGroundStars.
            for (int index = 0; index < starPositions2.Count; index++)
            {
                star2Position = backgroundStars[index];
                star2Position.Y = star2Position.Y + scrollSpeed;
                if (star2Position.Y > 720)
                {
                    star2Position.Y = -1440;
                }
                backgroundStars[index] = star2Position;
            }
            return backgroundStars;
        }
        public void createPointsLabel(SpaceShip spaceShip)
        {
            // The label lasts 40 units of its own timer and appears a quarter of the ship's width
            // right of its centre; it shows the raw points, and drawGame appends the multiplier.
            int labelTime = 40;
            Color colour = new Color(121, 252, 146);
            Vector2 position = spaceShip.getCenterPosition();
            position.X = position.X + spaceShip.getTexture().Width/4;
            pointLabel pointsLabel = new pointLabel(spaceShip.getPoints(), labelTime, position, true, colour);
            pointLabels.Add(pointsLabel);
        }
        /// <summary>
        /// Basic per pixel collision detection between two sprites
        /// </summary>
        public bool pixelCollisionDetection(Vector2 sprite1Position, Texture2D sprite1Texture, Color[] sprite1TextureData, Vector2 sprite2Position, Texture2D sprite2Texture, Color[] sprite2TextureData)
        {
            // Builds a rectangle at each given position the size of its texture and passes both to
            // IntersectPixels; the position becomes the rectangle's top-left corner, and each
            // colour array must match its texture's size.
            Rectangle spriteRectangle1 = new Rectangle((int)sprite1Position.X, (int)sprite1Position.Y, sprite1Texture.Width, sprite1Texture.Height);
            Rectangle spriteRectangle2 = new Rectangle((int)sprite2Position.X, (int)sprite2Position.Y, sprite2Texture.Width, sprite2Texture.Height);
            bool collision = false;
            if (IntersectPixels(spriteRectangle1, sprite1TextureData, spriteRectangle2, sprite2TextureData))
            {
                collision = true;
            }
            return collision;
        }
        /// <summary>
        /// Basic player bullets to neemy ship collision detection
        /// </summary>
        public void playerBulletsCollisionDetection()
        {
            bool collision=false;
            for (int index = 0; index < playerBullets.Count; index++)
            {
                // Bullets higher than Y -20 and bullets already marked dead are skipped, so a
                // bullet that hit earlier this frame cannot hit again.
                if (playerBullets[index].getCenterPosition().Y > -20 && playerBullets[index].getBulletStatus() != "DEAD")
                {
                    for (int index1 = 0; index1 < enemyShips.Count; index1++)
                    {
                        //bosses manage this collision internally due to sheer size of boss ship collection detection bounding area
                        //ships already killed this frame are not hit again
                        if (enemyShips[index1].getSpaceShipStatus() != "boss" && enemyShips[index1].getSpaceShipStatus() != "bosseye" && enemyShips[index1].getSpaceShipStatus() != "DEAD")
                        {
                            // Boss parts with status "boss" or "bosseye" are left to the boss
                            // classes, and ships already killed this frame are skipped so their
                            // death effects cannot repeat.
                            collision = pixelCollisionDetection(playerBullets[index].getCenterPosition(), playerBullets[index].getTexture(), playerBullets[index].getTextureData(),
                            enemyShips[index1].getCenterPosition(), enemyShips[index1].getTexture(), enemyShips[index1].getTextureData());
                            if (collision)
                            {
                                /// <summary>
                                /// Removes the bullet that has hit a ship. Uses the stipulated hit damage range from bullet level so that
                                /// once a certain weapon tier is reached the bullet can carry more damage
                                /// </summary>
                                playerBullets[index].setBulletStatus("DEAD");
                                // Every hit scores 10 before damage is applied, whether or not it
                                // kills; taking damage sets a flag that drawGame uses to tint the
                                // ship gray.
                                enemyShips[index1].setHealth(enemyShips[index1].getHealth() - playerBullets[index].getHitDamage());
                                playerScore=playerScore+10;  
                                enemyShips[index1].setTakingDamage(true);
                                /// <summary>
                                /// Checks for enemy death destroys ships and drops power ups if required
                                /// </summary>
                                if (enemyShips[index1].getHealth() <= 0)
                                {
                                    enemiesKilled = enemiesKilled + 1;
                                    // For example, the 25th kill since the last respawn gives 25 /
                                    // 20 + 1 = 2, so an enemy worth 100 adds 200 on top of the 10
                                    // for the hit.
                                    combinationRatio = enemiesKilled / 20 + 1;
                                    createPointsLabel(enemyShips[index1]);
                                    enemyExplosion.Play(soundVolume, 0.0f, 0.0f);
                                    enemyShips[index1].setSpaceShipStatus("DEAD");                                    
                                    spaceShipExplosion(enemyShips[index1]);
                                    playerScore=playerScore+(enemyShips[index1].getPoints()*combinationRatio);
                                    // A shot enemy7 also throws its sixteen-bullet ring, just as
                                    // when the player comes near it.
                                    if (enemyShips[index1].getSpaceShipName() == "enemy7")
                                    {
                                        explodeMine(index1);
                                    }
                                    // Only ships flagged in their level data drop a power-up,
                                    // spawned at the dead ship's position.
                                    if (enemyShips[index1].getContainsPowerUp())
                                    {
                                        createPowerUp(index1);
                                    }
                                }
                                // Stops this bullet at the first ship it hits, so one bullet never
                                // damages two ships.
                                break;
                            }
                        } 
                    }
                }
            }
        }
        /// <summary>
        /// Basic enemy to player bullets collision detection
        /// </summary>
        public void enemyBulletsCollisionDetection()
        {
            int playerHealth;
            bool collisionDetected = false;
            // Every enemy bullet is tested against the player each frame; a hit marks the bullet
            // dead so it is removed on the next cleanup.
            for (int index = 0; index < enemyBullets.Count; index++)
            {
                collisionDetected = pixelCollisionDetection(playerShip.getCenterPosition(), playerShip.getTexture(), playerShip.getTextureData(),
                    enemyBullets[index].getCenterPosition(), enemyBullets[index].getTexture(), enemyBullets[index].getTextureData());
                if (collisionDetected)
                {
                    playerShip.setTakingDamage(true);
                    enemyBullets[index].setBulletStatus("DEAD");
                    playerHealth = playerShip.getHealth();
                    playerHealth = playerHealth - (enemyBullets[index].getHitDamage());
                    if (bossState == "fighting" && currentLevel == 1)
                    {
                        playerHealth = playerHealth - 501;
                    }
                    else
                    {
                        playerHealth = playerHealth - enemyBullets[index].getHitDamage();
                    }

                    // At zero the health is clamped, the ship is marked dead and the pad rumbles
                    // for 90 frames; a hit the ship survives gives a 15-frame rumble at strength
                    // 0.6 instead.
                    if (playerHealth <= 0)
                    {
                        playerHealth = 0;
                        playerShip.setSpaceShipStatus("DEAD");
                        playerExplosion.Play(soundVolume, 0.0f, 0.0f);
                        gamePad1Rumble.setRumbleTime(90);
                    }
                    else
                    {
                        gamePad1Rumble.setRumbleStrength(0.6f);
                        gamePad1Rumble.setRumbleTime(15);
                    }
                    playerShip.setHealth(playerHealth);
                }
            }
        }
        /// <summary>
        /// Enemy to player ship collission detection
        /// </summary>
        public void enemyCollisionDetection()
        {
            bool collisionDetected = false;
            for (int index = 0; index < enemyShips.Count; index++)
            {
                // Touching any ship whose status is not exactly "boss" is fatal, including boss
                // parts with other statuses; health is set to 0 directly instead of being reduced.
                if (enemyShips[index].getSpaceShipStatus() != "boss")
                {
                    collisionDetected = pixelCollisionDetection(playerShip.getCenterPosition(), playerShip.getTexture(), playerShip.getTextureData(),
                        enemyShips[index].getCenterPosition(), enemyShips[index].getTexture(), enemyShips[index].getTextureData());
                    if (collisionDetected)
                    {
                        playerShip.setHealth(0);
                        playerShip.setSpaceShipStatus("DEAD");
                        playerExplosion.Play(soundVolume, 0.0f, 0.0f);
                        gamePad1Rumble.setRumbleTime(90);
                    }
                }
            }
        }
        /// <summary>
        /// Player power up to player ship collission detection
        /// </summary>
        public void powerUpCollisionDetection()
        {
            // Caps shared with the rest of the game: full health is 1500 and the weapon tops out
            // at tier 4.
            int maxHealth = 1500; int playerHealth;
            int maxPowerLevel = 4;
            bool collisionDetected = false;
            for (int index = 0; index < powerUps.Count; index++)
            {
                collisionDetected = pixelCollisionDetection(playerShip.getCenterPosition(), playerShip.getTexture(), playerShip.getTextureData(),
                    powerUps[index].getCenterPosition(), powerUps[index].getTexture(), powerUps[index].getTextureData());
                if (collisionDetected)
                {
                    powerUpSound.Play(soundVolume, 0.0f, 0.0f);
                    // A power-up collected at tier 4 still heals and scores, but the tier stays at
                    // 4.
                    weaponPowerLevel = weaponPowerLevel + 1;
                    if (weaponPowerLevel > maxPowerLevel)
                    {
                        weaponPowerLevel = maxPowerLevel;
                    }                                        
                    // Scores 1000 times the current multiplier, while the label shows the plain
                    // 1000.
                    playerScore=playerScore+(1000*combinationRatio);
                    Vector2 position = powerUps[index].getCenterPosition();
                    pointLabel pointsLabel = new pointLabel(1000, 40, position, true,new Color(121, 252, 146));
                    pointLabels.Add(pointsLabel);
                    
                    playerHealth = playerShip.getHealth();
                    // Heals half of full health, capped at full: for example 1000 + 750 = 1750 is
                    // capped to 1500.
                    playerHealth += maxHealth/2;
                    if (playerHealth > maxHealth)
                    {
                        playerHealth = maxHealth;
                    }
                    playerShip.setHealth(playerHealth);
                    powerUps[index].setBulletStatus("DEAD");
                }
            }
        }
        /// <summary>
        /// Player to particle collission detection
        /// </summary>
        public void particleCollisionDetection()
        {
            bool collisionDetected = false;
            for (int particleIndex = 0; particleIndex < explosionParticles.Count; particleIndex++)
            {
                // Debris from explosions can be collected for points; every particle is tested
                // against the player each frame, and a collected particle is marked dead.
                collisionDetected = pixelCollisionDetection(playerShip.getCenterPosition(), playerShip.getTexture(), playerShip.getTextureData(),
                    explosionParticles[particleIndex].getCenterPosition(), explosionParticles[particleIndex].getTexture(), explosionParticles[particleIndex].getTextureData());
                if (collisionDetected)
                {
                    explosionParticles[particleIndex].setStatus("DEAD");
                    playerScore = playerScore + (10*combinationRatio);
                    // While the label is still showing, each pickup adds 10 to the same label
                    // instead of creating a new one. For example three pickups at multiplier 2
                    // show 30 and add 60 to the score.
                    if (particlePointsLabel.getToDisplayPoints() == false)
                    {
                        particlePointsLabel = new pointLabel(10, 40, playerShip.getCenterPosition(), true, new Color(121, 252, 146));
                    }
                    else
                    {
                        particlePointsLabel.setPoints(particlePointsLabel.getPoints() + 10);
                    }
                }
            }
        }
        /// <summary>
        /// Enemy destruction method
        /// Creates many particles in the ship's explosion colour moving in all directions
        /// </summary>
        private void spaceShipExplosion(SpaceShip deadShip)
        {
            // The ring step of 11.125 degrees over 64 particles covers 712 degrees, about two
            // turns, and each new ring starts 5.5625 degrees, half a step, further round.
            float impactSpeed, velocityOrientation = 0, impactDistance = 0;
            float velocityIncrement=5.5625f;
            float debrisIncrement=11.125f;
            Vector2 deathPosition = deadShip.getPosition();
            Vector2 explosionVelocity;
            Texture2D debrisTexture;
            int particleTime = 20;
            if (bossState == "fighting" && currentLevel > 2)
            {
                deadShip.getSpaceShipStatus();                
            }
            else
            {
                deadShip.getSpaceShipName();
            }
            // Every particle shares the debris texture and takes its colour from the dead ship.
            debrisTexture = Content.Load<Texture2D>("debris");
            impactSpeed = 15;
            /// <summary>
            /// Decrease once the boss is dead or during the boss intro so the particles appear slower
            /// </summary>
            if (bossState == "DEAD" || bossState == "intro")
            {
                // Particles start at speed 4 instead of 15 while a boss is entering or after it
                // dies, giving a slower burst.
                impactSpeed = 4;
            }
            /// <summary>
            /// Six rings of particles, each ring offset, faster and longer lived than the last
            /// </summary>
            float startPosition = 0;
            // Six rings of 64 give 384 particles per explosion; speed rises by 2 per ring (15 to
            // 25) and life by 5 per ring (20 to 45), so the outer rings fly further and last
            // longer.
            for (int index3 = 0; index3 < 6; index3++)
            {
                velocityOrientation = startPosition;
                for (int index2 = 0; index2 < 64; index2++)
                {
                    explosionVelocity = gameCalculations.calculateVelocity(velocityOrientation, impactSpeed);
                    Particle particle = new Particle(deathPosition, explosionVelocity, (int)velocityOrientation, 0, deadShip.getExplosionColour(), particleTime);
                    particle.setTexture(debrisTexture);
                    explosionParticles.Add(particle);
                    velocityOrientation = velocityOrientation+debrisIncrement;
                }

                startPosition = startPosition + velocityIncrement;
                impactSpeed = impactSpeed + 2;
                particleTime = particleTime + 5;
            }            
        }
        /// <summary>
        /// Adjust the menu buttons based on availablility to play
        /// </summary>
        public void greyOutButtons()
        {
            // Trial-mode level grid: columns 3-5 use the "b" textures, and the lower row's names
            // stay "3", "4", "5" rather than the 8-10 that enableButtons sets.
            button3 = Content.Load<Texture2D>("b3");
            button4 = Content.Load<Texture2D>("b4");
            button5 = Content.Load<Texture2D>("b5");
            // drawLevelMenu ignores these Y values and places its rows at 400 and 560, so only the
            // X positions affect drawing.
            levelButtons[2, 0] = new Button(button3, iButton3, new Vector2(470, (320+highestYPosition)), "3", false);
            levelButtons[3, 0] = new Button(button4, iButton4, new Vector2(570, (320+highestYPosition)), "4", false);
            levelButtons[4, 0] = new Button(button5, iButton5, new Vector2(670, (320 + highestYPosition)), "5", false);
            levelButtons[2, 1] = new Button(button3, iButton3, new Vector2(470, (470 + highestYPosition)), "3", false);
            levelButtons[3, 1] = new Button(button4, iButton4, new Vector2(570, (470 + highestYPosition)), "4", false);
            levelButtons[4, 1] = new Button(button5, iButton5, new Vector2(670, (470 + highestYPosition)), "5", false);
        }

        /// <summary>
        /// Adjust the menu buttons based on availablility to play
        /// </summary>
        public void enableButtons()
        {
            // Full-game level grid, loaded when the level menu is opened outside trial mode; each
            // button's name is the level number that levelSelectMenuControls converts into
            // currentLevel.
            button3 = Content.Load<Texture2D>("3");
            button4 = Content.Load<Texture2D>("4");
            button5 = Content.Load<Texture2D>("5");
            levelButtons[2, 0] = new Button(button3, iButton3, new Vector2(470, (320 + highestYPosition)), "3", false);
            levelButtons[3, 0] = new Button(button4, iButton4, new Vector2(570, (320 + highestYPosition)), "4", false);
            levelButtons[4, 0] = new Button(button5, iButton5, new Vector2(670, (320 + highestYPosition)), "5", false);
            levelButtons[2, 1] = new Button(button3, iButton3, new Vector2(470, (470 + highestYPosition)), "8", false);
            levelButtons[3, 1] = new Button(button4, iButton4, new Vector2(570, (470 + highestYPosition)), "9", false);
            levelButtons[4, 1] = new Button(button5, iButton5, new Vector2(670, (470 + highestYPosition)), "10", false);
        }
        /// <summary>
        /// Update the intro and outro video state, allowing it to be skipped
        /// </summary>
        public void updateVideo()
        {
            // Reads the keyboard once for Escape; the local name reflects how it is used, but it
            // holds this frame's state.
            KeyboardState previousKeyboardState = Keyboard.GetState();
            gamePad1Rumble.stopRumble();


            if (videoPlayer.State == MediaState.Playing)
            {
                // Opening the Guide pauses playback, and the Paused branch below resumes it once
                // the Guide closes.
                if (Guide.IsVisible)
                {
                    videoPlayer.Pause();    
                }   
                {
                    // The braced block runs on every frame while playing, whether or not the Guide
                    // is open, and any pad's Start or Escape skips the video.
                    foreach (PlayerIndex player in (PlayerIndex[])Enum.GetValues(typeof(PlayerIndex)))
                    {
                        GamePadState gamePadState = GamePad.GetState(player);
                        if (gamePadState.Buttons.Start == ButtonState.Pressed || previousKeyboardState.IsKeyDown(Keys.Escape))
                        {
                            videoPlayer.Stop();
                            // Only a skipped intro changes state here, going to the main menu with
                            // the menu music; a skipped outro is picked up by the Stopped branch
                            // on a later frame.
                            if (videoPlayer.Video == intro)
                            {
                                gameState = "main menu";
                                playMusic(5);
                                isTrialMode = Guide.IsTrialMode;
                                // Trial mode greys out levels 3-5 before the menu first appears.
                                if (isTrialMode)
                                {
                                    greyOutButtons();
                                }

                            }
                        }
                    }
                    
                }
            }
            else if (videoPlayer.State == MediaState.Paused)
            {
                if (Guide.IsVisible == false)
                {
                    videoPlayer.Resume();
                }
            }
            else
            {
                // A finished video leads on: after the intro comes the main menu, after the outro
                // the name-entry screen.
                if (videoPlayer.Video == intro)
                {
                    gameState = "main menu";    
                    isTrialMode = Guide.IsTrialMode;
                    if (isTrialMode)
                    {
                        greyOutButtons();
                    }
                }
                else if (videoPlayer.Video == outro)
                {
                    gameState = "game over";
                    // Sets the latch so that Start or Enter held from skipping the outro is not
                    // taken as confirming the player's name.
                    buttonPressed = true;
                }
                playMusic(5);
            }
        }
        /// <summary>
        /// Handle music functions
        /// </summary>
        public void soundControls()
        {
            KeyboardState previousKeyboardState = Keyboard.GetState();
            GamePadState gamePadState = GamePad.GetState(controllingPlayer);

            // M on the keyboard or Y on the controlling pad toggles mute in every state, because
            // Update calls this after its state switch.
            if (previousKeyboardState.IsKeyDown(Keys.M) || gamePadState.Buttons.Y==ButtonState.Pressed)
            {
                // Acts only on the first frame of a press; the latch stays set until the button is
                // released, so holding it does not flicker the sound on and off.
                if (!soundButtonPressed)
                {
                    if (isSoundOff)
                    {
                        isSoundOff = false;
                        soundVolume = 0.2f;
                        bulletVolume = 0.03f;
                    }
                    else
                    {
                        isSoundOff = true;
                        soundVolume = 0.0f;
                        bulletVolume = 0.0f;
                    }
                    // Effects are muted by zeroing the volumes, and music through
                    // MediaPlayer.IsMuted, which playMusic applies again after each song change.
                    MediaPlayer.IsMuted = isSoundOff;
                }
                soundButtonPressed = true;
            }
            else
            {
                soundButtonPressed = false;
            }

        }
        /// <summary>
        /// Handle ingame controls
        /// </summary>
        public void gameControls()
        {
            KeyboardState previousKeyboardState = Keyboard.GetState();
            GamePadState gamePadState = GamePad.GetState(controllingPlayer);

            Vector2 playerPosition = playerShip.getPosition();
            // Reset every frame, so createPlayerBullet adds only this frame's horizontal motion to
            // bullet spawn points.
            playersShipVelocity = new Vector2(0, 0);

            // Opening the Guide, pressing Start or disconnecting the controlling pad all switch to
            // the pause menu; the rest of this frame still runs.
            if(Guide.IsVisible)
            {
                gameState = "game paused";
            }

            if (gamePadState.Buttons.Start==ButtonState.Pressed || gamePadState.IsConnected == false)
            {
                gameState = "game paused";
            }
            // In trial mode, X pauses the game and opens the marketplace if the controlling player
            // is signed in with purchase rights, and otherwise sets the message flag shown on the
            // pause menu.
            if (isTrialMode)
            {
                if (gamePadState.Buttons.X == ButtonState.Pressed)
                {
                    gameState="game paused";
                    if (Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[controllingPlayer] != null)
                    {
                        if (Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[controllingPlayer].Privileges.AllowPurchaseContent)
                        {
                            Microsoft.Xna.Framework.GamerServices.Guide.ShowMarketplace(controllingPlayer);
                        }
                        else
                        {
                            marketplaceLoginError = true;
                        }
                    }
                    else if (Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[controllingPlayer] == null)
                    {
                        marketplaceLoginError = true;
                    }
                }
            }
            // During a boss intro all input, including firing, is ignored, while playBossIntro
            // moves the ship into place.
            if (bossState != "intro")
            {
                // The empty if-bodies mean "no input". The else branch moves PersonMoveSpeed
                // pixels, and only horizontal movement is added to playersShipVelocity, for the
                // bullet offsets.
                if (!previousKeyboardState.IsKeyDown(Keys.A) && !previousKeyboardState.IsKeyDown(Keys.Left) &&
                    gamePadState.DPad.Left != ButtonState.Pressed && gamePadState.ThumbSticks.Left.X >= -0.2)
                {
                }
                else
                {
                    playerPosition.X = playerPosition.X - PersonMoveSpeed;
                    playersShipVelocity.X = playersShipVelocity.X - PersonMoveSpeed;
                }
                if (!previousKeyboardState.IsKeyDown(Keys.D) && !previousKeyboardState.IsKeyDown(Keys.Right) &&
                    gamePadState.DPad.Right != ButtonState.Pressed && gamePadState.ThumbSticks.Left.X <= 0.2)
                {
                }
                else
                {
                    playerPosition.X = playerPosition.X + PersonMoveSpeed;
                    playersShipVelocity.X = playersShipVelocity.X + PersonMoveSpeed;
                }
                if (!previousKeyboardState.IsKeyDown(Keys.W) && !previousKeyboardState.IsKeyDown(Keys.Up) &&
                    gamePadState.DPad.Up != ButtonState.Pressed && gamePadState.ThumbSticks.Left.Y <= 0.2)
                {
                }
                else
                {
                    playerPosition.Y = playerPosition.Y - PersonMoveSpeed;
                }
                // Down uses the direct test, while the other three directions test the negated
                // form; both mean the same held input.
                if (previousKeyboardState.IsKeyDown(Keys.S) || previousKeyboardState.IsKeyDown(Keys.Down) ||
                    gamePadState.DPad.Down == ButtonState.Pressed || gamePadState.ThumbSticks.Left.Y < -0.2)
                {
                    playerPosition.Y = playerPosition.Y + PersonMoveSpeed;
                }                
                // Fire is checked every frame it is held; createPlayerBullet decides through the
                // ship's timer whether a volley actually spawns.
                if (previousKeyboardState.IsKeyDown(Keys.RightShift) || previousKeyboardState.IsKeyDown(Keys.Space) ||
                    gamePadState.Buttons.A == ButtonState.Pressed)
                {
                    createPlayerBullet();
                }
                //enforce boundaries on the player movement relative to the screen
                playerPosition.X = MathHelper.Clamp(playerPosition.X, safeBounds.Left + 168 + (spaceShipTexture.Width / 2), safeBounds.Right - 158 - (spaceShipTexture.Width / 2));
                // These clamps keep the ship inside the field: with safeBounds running 0-1024, X
                // stays between 168 + w/2 and 866 - w/2 for a ship texture w pixels wide, and Y
                // between 30 + h/2 and 690 - h/2.
                playerPosition.Y = MathHelper.Clamp(playerPosition.Y, highestYPosition + spaceShipTexture.Height/2, 660 + highestYPosition - spaceShipTexture.Height / 2);
                playerShip.setPosition(playerPosition);                  
            }
        }
        /// <summary>
        /// updates the main menu (title screen)
        /// </summary>
        public Button[] menuControls(int maxOptionNumber, Button[] gameButtons)
        {

            // Shared by the main menu and pause menu; it polls all four pads so any of them can
            // navigate, and the pad that confirms becomes controllingPlayer.
            GamePadState gamePadState = GamePad.GetState(controllingPlayer);

            // A move resets pauseFrames to 0, so a held stick steps one option every 13 frames;
            // the counter is capped at 13 so input is read again immediately once the wait is
            // over.
            int pauseFramesCheck = 13;

            pauseFrames = pauseFrames + 1;
            int allowButtonPress=0;
            if (pauseFrames > pauseFramesCheck)
            {
                pauseFrames = pauseFramesCheck;
            }

            foreach (PlayerIndex player in (PlayerIndex[])Enum.GetValues(typeof(PlayerIndex)))
            {

                gamePadState = GamePad.GetState(player);
                if (pauseFrames >= pauseFramesCheck)
                {
                    if (isTrialMode)
                    {
                        if (gamePadState.Buttons.X == ButtonState.Pressed)
                        {
                            if (Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[player] != null)
                            {
                                if (Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[player].Privileges.AllowPurchaseContent)
                                {
                                    // Sleeps 200 ms before and 500 ms after opening the
                                    // marketplace, holding up the whole game loop, and any
                                    // exception from ShowMarketplace is caught and ignored so the
                                    // menu keeps running.
                                    System.Threading.Thread.Sleep(200);
                                    try
                                    {
                                        Microsoft.Xna.Framework.GamerServices.Guide.ShowMarketplace(player);
                                        System.Threading.Thread.Sleep(500);
                                        buttonPressed = true;
                                    }
                                    catch { };
                                }
                                else
                                {
                                    marketplaceLoginError = true;
                                }
                            }
                            else if (Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[player] == null)
                            {
                                marketplaceLoginError = true;
                            }
                        }   
                    }

                    // Back, B or Y on any pad dismiss the sign-in and purchase message.
                    if (gamePadState.Buttons.Back != ButtonState.Pressed && gamePadState.Buttons.B!=ButtonState.Pressed && gamePadState.Buttons.Y!=ButtonState.Pressed)
                    {
                    }
                    else
                    {
                        marketplaceLoginError = false;
                    }

                    // Selection is clamped rather than wrapped: up stops at 0 and down stops at
                    // maxOptionNumber.
                    if (gamePadState.DPad.Up == ButtonState.Pressed || gamePadState.ThumbSticks.Left.Y > 0.2)
                    {
                        marketplaceLoginError = false;
                        gameButtons[optionSelected].setIsSelected(false);
                        optionSelected = optionSelected - 1;
                        if (optionSelected < 0)
                        {
                            optionSelected = 0;
                        }
                        gameButtons[optionSelected].setIsSelected(true);
                        pauseFrames = 0;
                    }
                    if (gamePadState.DPad.Down == ButtonState.Pressed || gamePadState.ThumbSticks.Left.Y < -0.2)
                    {
                        marketplaceLoginError = false;
                        gameButtons[optionSelected].setIsSelected(false);
                        optionSelected = optionSelected + 1;
                        if (optionSelected > maxOptionNumber)
                        {
                            optionSelected = maxOptionNumber;
                        }
                        gameButtons[optionSelected].setIsSelected(true);
                        pauseFrames = 0;
                    }
                    // Every pad holding A counts toward the latch below, but only the first frame
                    // of a press, when buttonPressed is still false, acts.
                    if (gamePadState.Buttons.A == ButtonState.Pressed)
                    {
                        marketplaceLoginError = false;
                        if (!buttonPressed)
                        {
                            controllingPlayer = player;
                            gamePad1Rumble.setPlayersPad(controllingPlayer);
                            // Any choice made from the main menu sets story mode;
                            // levelSelectMenuControls clears it again for single-level starts.
                            if (gameState == "main menu")
                            {
                                storyMode = true;
                            }
                            // The chosen button's name becomes the next state, for example "start
                            // game", "level menu", "highscores", "exit" or, from the pause menu,
                            // "playing game".
                            gameState = gameButtons[optionSelected].getName();
                            pauseFrames = pauseFramesCheck;
                            // Trial status is re-read on each confirm so that buying the game
                            // mid-session enables the full level grid the next time the level menu
                            // opens.
                            isTrialMode = Guide.IsTrialMode;
                            if (isTrialMode == false && gameState=="level menu")
                            {
                                enableButtons();
                            }
                            // The main menu's high score view uses the empty board key for story
                            // mode, and exitToMainMenu makes B return to the main menu.
                            if (gameState == "highscores")
                            {
                                exitToMainMenu = true;
                                gameHighScores.loadHighScores("", saveDevice);
                                playerScoresName = gameHighScores.getPlayerNames();
                                playerScores = gameHighScores.getPlayerScores();
                            }
                            // Returning to the main menu from pause abandons the run: the boss
                            // phase resets and the menu music starts.
                            if (gameState == "main menu")
                            {
                                bossState = "false";
                                playMusic(5);
                            }
                            // Every confirm returns the highlight to the first button, so the next
                            // screen that uses this array starts at the top.
                            gameButtons[optionSelected].setIsSelected(false);
                            gameButtons[0].setIsSelected(true);
                            optionSelected = 0;
                        }
                        allowButtonPress = allowButtonPress + 1;

                    }
                }
            }
            // The latch stays set while any pad still holds A, so moving to the next menu does not
            // confirm its first option on the same press.
            if (allowButtonPress > 0)
            {
                buttonPressed = true;
            }
            else
            {
                buttonPressed = false;
            }
            return gameButtons;
        }
        /// <summary>
        /// Levels select screen updates
        /// </summary>
        public Button[] levelSelectMenuControls(int maxOptionNumber, Button[] gameButtons)
        {

            // Level select is an overlay with "start game" and "highscores" on top of the level
            // grid, and it reads only the controlling pad and the keyboard.
            KeyboardState previousKeyboardState = Keyboard.GetState();
            GamePadState gamePadState = GamePad.GetState(controllingPlayer);

            int pauseFramesCheck = 13;

            pauseFrames = pauseFrames + 1;
            if (pauseFrames > pauseFramesCheck)
            {
                pauseFrames = pauseFramesCheck;
            }
            if (pauseFrames >= pauseFramesCheck)
            {
                // B or Escape returns to the level grid once per press; the latch keeps the same
                // press from being read by levelMenuControls as going back to the main menu.
                if (gamePadState.Buttons.B == ButtonState.Pressed || previousKeyboardState.IsKeyDown(Keys.Escape))
                {
                    if (!escapeButtonPressed)
                    {
                        gameState = "level menu";
                    }
                    escapeButtonPressed = true;
                }
                else
                {
                    escapeButtonPressed = false;
                }
                if (previousKeyboardState.IsKeyDown(Keys.Up) || gamePadState.DPad.Up == ButtonState.Pressed || gamePadState.ThumbSticks.Left.Y > 0.2)
                {
                    gameButtons[optionSelected].setIsSelected(false);
                    optionSelected = optionSelected - 1;
                    if (optionSelected < 0)
                    {
                        optionSelected = 0;
                    }
                    gameButtons[optionSelected].setIsSelected(true);
                    pauseFrames = 0;
                }
                if (previousKeyboardState.IsKeyDown(Keys.Down) || gamePadState.DPad.Down == ButtonState.Pressed || gamePadState.ThumbSticks.Left.Y < -0.2)
                {

                    gameButtons[optionSelected].setIsSelected(false);
                    optionSelected = optionSelected + 1;
                    if (optionSelected > maxOptionNumber)
                    {
                        optionSelected = maxOptionNumber;
                    }
                    gameButtons[optionSelected].setIsSelected(true);
                    pauseFrames = 0;
                }
                if (previousKeyboardState.IsKeyDown(Keys.Enter) || gamePadState.Buttons.A == ButtonState.Pressed)
                {
                    if (!buttonPressed)
                    {

                        gameState = gameButtons[optionSelected].getName();
                        pauseFrames = pauseFramesCheck;
                        if (gameState == "highscores")
                        {
                            exitToMainMenu = false;
                            // Per-level high scores are keyed by the selected level button's name,
                            // and exitToMainMenu false makes B return to the level menu.
                            gameHighScores.loadHighScores(levelButtons[optionXSelected, optionYSelected].getName(), saveDevice);
                            playerScoresName = gameHighScores.getPlayerNames();
                            playerScores = gameHighScores.getPlayerScores();
                        }
                        else if (gameState == "start game")
                        {
                            // startGame resets everything and loads level 1; the lines after it
                            // then set the chosen level, 5 lives, no continues and non-story mode,
                            // and load the chosen level over level 1.
                            checkStorage = true;
                            filesExists = false;
                            checkIfFilesExist();
                            startGame();
                            lives = 5;
                            currentLevel = Convert.ToInt32(levelButtons[optionXSelected, optionYSelected].getName());
                            continues = 0;
                            loadLevel();
                            storyMode = false;
                        }
                        gameButtons[optionSelected].setIsSelected(false);
                        gameButtons[0].setIsSelected(true);
                        optionSelected = 0;
                    }
                    buttonPressed = true;
                }
                else
                {
                    buttonPressed = false;
                }
            }
            return gameButtons;
        }
        /// <summary>
        /// Updates level menu where the levels are selected from
        /// </summary>
        public void levelMenuControls()
        {
            KeyboardState previousKeyboardState = Keyboard.GetState();
            GamePadState gamePadState = GamePad.GetState(controllingPlayer);

            int pauseFramesCheck = 13;

            pauseFrames = pauseFrames + 1;
            // maxNumber is the highest reachable column, 4, or 1 in trial mode so that only levels
            // 1-2 and 6-7 can be chosen; minNumber is the highest row index, 1.
            int maxNumber = 4;
            int minNumber = 1;
            if (isTrialMode)
            {
                maxNumber = 1;
            }
            if (pauseFrames > pauseFramesCheck)
            {
                pauseFrames = pauseFramesCheck;
            }
            if (pauseFrames >= pauseFramesCheck)
            {
                // B or Escape goes back to the main menu and resets both the grid and the list
                // highlight to the first entry; the latch stops one press from also leaving a
                // later screen.
                if (gamePadState.Buttons.B == ButtonState.Pressed || previousKeyboardState.IsKeyDown(Keys.Escape))
                {
                    if (!escapeButtonPressed)
                    {
                        gameState = "main menu";
                        levelButtons[optionXSelected, optionYSelected].setIsSelected(false);
                        levelButtons[0, 0].setIsSelected(true);
                        optionXSelected = 0;
                        optionYSelected = 0;
                        optionSelected = 0;
                    }
                    escapeButtonPressed = true;
                }
                else
                {
                    escapeButtonPressed = false;
                }
                if (!previousKeyboardState.IsKeyDown(Keys.Up) && gamePadState.DPad.Up != ButtonState.Pressed && gamePadState.ThumbSticks.Left.Y <= 0.2)
                {
                }
                else
                {
                    levelButtons[optionXSelected, optionYSelected].setIsSelected(false);
                    optionYSelected = optionYSelected - 1;
                    if (optionYSelected < 0)
                    {
                        optionYSelected = 0;
                    }
                    levelButtons[optionXSelected, optionYSelected].setIsSelected(true);
                    pauseFrames = 0;
                }
                if (!previousKeyboardState.IsKeyDown(Keys.Down) && gamePadState.DPad.Down != ButtonState.Pressed && gamePadState.ThumbSticks.Left.Y >= -0.2)
                {
                }
                else
                {
                    levelButtons[optionXSelected, optionYSelected].setIsSelected(false);
                    optionYSelected = optionYSelected + 1;
                    if (optionYSelected > minNumber)
                    {
                        optionYSelected = minNumber;
                    }
                    levelButtons[optionXSelected, optionYSelected].setIsSelected(true);
                    pauseFrames = 0;
                }
                if (!previousKeyboardState.IsKeyDown(Keys.Left) && gamePadState.DPad.Left != ButtonState.Pressed && gamePadState.ThumbSticks.Left.X >= -0.2)
                {

                }
                else
                {
                    levelButtons[optionXSelected, optionYSelected].setIsSelected(false);
                    optionXSelected = optionXSelected - 1;
                    if (optionXSelected < 0)
                    {
                        optionXSelected = 0;
                    }
                    levelButtons[optionXSelected, optionYSelected].setIsSelected(true);
                    pauseFrames = 0;
                }
                if (previousKeyboardState.IsKeyDown(Keys.Right) || gamePadState.DPad.Right == ButtonState.Pressed || gamePadState.ThumbSticks.Left.X > 0.2)
                {
                    levelButtons[optionXSelected, optionYSelected].setIsSelected(false);
                    optionXSelected = optionXSelected + 1;
                    if (optionXSelected > maxNumber)
                    {
                        optionXSelected = maxNumber;
                    }
                    levelButtons[optionXSelected, optionYSelected].setIsSelected(true);
                    pauseFrames = 0;
                }
                // Confirm opens the overlay while the grid keeps its selection, which
                // levelSelectMenuControls then reads to choose the level or score board.
                if (previousKeyboardState.IsKeyDown(Keys.Enter) || gamePadState.Buttons.A == ButtonState.Pressed)
                {
                    if (!buttonPressed)
                    {

                        gameState = "level select";
                    }
                    buttonPressed = true;
                }
                else
                {
                    buttonPressed = false;
                }
            }
        }
        /// <summary>
        /// Credit screen state
        /// </summary>
        public void creditsControls()
        {
            KeyboardState previousKeyboardState = Keyboard.GetState();
            GamePadState gamePadState = GamePad.GetState(controllingPlayer);
            if (previousKeyboardState.IsKeyDown(Keys.Escape) || gamePadState.Buttons.B == ButtonState.Pressed)
            {
                // Credits, instructions and scores share this handler; scores reached from level
                // select (exitToMainMenu false) go back to the level menu, and everything else
                // goes to the main menu.
                if (gameState != "highscores" || (gameState == "highscores" && exitToMainMenu == true))
                {
                    gameState = "main menu";
                }
                else
                {
                    gameState = "level menu";
                    // The latch is set here so that the same B press is not read again by
                    // levelMenuControls as leaving for the main menu.
                    escapeButtonPressed = true;
                }
            }
        }

        /// <summary>
        /// Enter text section for end of game screen
        /// </summary>
        public void enterScoreControls()
        {
            KeyboardState previousKeyboardState = Keyboard.GetState();
            GamePadState gamePadState = GamePad.GetState(controllingPlayer);

            // A 27-symbol alphabet: the letters a-z at indexes 0-25 and a space at 26.
            string[] letter = { "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", "l", "m",
                                 "n", "o", "p", "q", "r", "s", "t", "u", "v","w","x","y","z"," "};

            gamePad1Rumble.stopRumble();
            // The name screen repeats faster than the menus, one step every 7 frames while a
            // direction is held.
            int pauseFramesCheck = 7;

            pauseFrames = pauseFrames + 1;
            if (pauseFrames > pauseFramesCheck)
            {
                pauseFrames = pauseFramesCheck;
            }
            if (pauseFrames >= pauseFramesCheck)
            {
                if (previousKeyboardState.IsKeyDown(Keys.A) || previousKeyboardState.IsKeyDown(Keys.Left) || gamePadState.DPad.Left == ButtonState.Pressed || gamePadState.ThumbSticks.Left.X < -0.2)
                {
                    // Moving the cursor stores the current letter index for the slot being left
                    // and loads the one saved for the new slot, clamped to slots 0-9.
                    playerNamePositions[namePosition] = charPosition;
                    namePosition = namePosition - 1;
                    if (namePosition < 0)
                    {
                        namePosition = 0;
                    }
                    charPosition = playerNamePositions[namePosition];
                    pauseFrames = 0;
                }
                else if (previousKeyboardState.IsKeyDown(Keys.D) || previousKeyboardState.IsKeyDown(Keys.Right) || gamePadState.DPad.Right == ButtonState.Pressed || gamePadState.ThumbSticks.Left.X > 0.2)
                {
                    playerNamePositions[namePosition] = charPosition;
                    namePosition = namePosition + 1;
                    if (namePosition > playersName.Length - 1)
                    {
                        namePosition = playersName.Length - 1;
                    }
                    charPosition = playerNamePositions[namePosition];
                    pauseFrames = 0;
                }
                else if (previousKeyboardState.IsKeyDown(Keys.W) || previousKeyboardState.IsKeyDown(Keys.Up) || gamePadState.DPad.Up == ButtonState.Pressed || gamePadState.ThumbSticks.Left.Y > 0.2)
                {
                    // Up and down wrap around: up from the space (26) goes to "a" (0), and down
                    // from "a" goes to the space.
                    charPosition = charPosition + 1;
                    if (charPosition > letter.Length - 1)
                    {
                        charPosition = 0;
                    }

                    pauseFrames = 0;
                }
                else if (previousKeyboardState.IsKeyDown(Keys.S) || previousKeyboardState.IsKeyDown(Keys.Down) || gamePadState.DPad.Down == ButtonState.Pressed || gamePadState.ThumbSticks.Left.Y < -0.2)
                {
                    charPosition = charPosition - 1;
                    if (charPosition < 0)
                    {
                        charPosition = letter.Length - 1;
                    }
                    pauseFrames = 0;
                }
            }
            // Enter or Start submits, but only a non-empty name on a fresh press is saved; the
            // outro sets buttonPressed beforehand so a held Start does not submit at once.
            if (previousKeyboardState.IsKeyDown(Keys.Enter) || gamePadState.Buttons.Start == ButtonState.Pressed)
            {
                exitToMainMenu = true;
                string playerName = getPlayersName();
                string bossNumber = "";
                if (playerName != "" && playerName.Length > 0 && !buttonPressed)
                {
                    if (!storyMode)
                    {
                        // Story runs save to the board with the empty key, and single-level runs
                        // save to the board named after their level number.
                        bossNumber = currentLevel.ToString();
                    }
                    try
                    {
                        checkStorage = true;
                        filesExists = false;
                        checkIfFilesExist();
                        // The score is saved only if the first score file exists after the storage
                        // check, and any storage exception is caught so the screen still moves on
                        // to the high score table.
                        if (saveDevice.FileExists("NeonPrime_Save", "NeonPrime_HighScores1.dat"))
                        {
                            gameHighScores.saveHighScores(bossNumber, playerName, playerScore, this.saveDevice);
                        }
                    }
                    catch
                    {
                    };
                    gameState = "highscores";
                    gameHighScores.loadHighScores(bossNumber, saveDevice);
                    playerScoresName = gameHighScores.getPlayerNames();
                    playerScores = gameHighScores.getPlayerScores();
                }
            }
            else
            {
                buttonPressed = false;
            }
            // Writes the letter under the cursor into the current slot on every frame, so the
            // displayed name always follows the selection; untouched slots keep the empty string
            // set by resetPlayersName.
            playersName[namePosition] = letter[charPosition];
        }
        /// <summary>
        /// Draw the running health bar for the player
        /// </summary>
        public void drawPlayersHealthBar()
        {
            float maxHealth = 1500;
            int healthBarSize = 130;
            int healthBarHeight = 20;
            Vector2 healthBarPosition = new Vector2((15 + highestYPosition + xOffSet), (185 + yOffSet));
            int playerHealth = playerShip.getHealth();
            // Health is rescaled to 0-150: 1500 / 150 = 10, so 1500 health gives 150 and a bar of
            // 130 * 150 / 150 = 130 pixels, while 450 health gives 45, a 39-pixel bar.
            float healthPercent = playerHealth / (maxHealth / 150);
            int healthIncrease = (int)(healthBarSize * (healthPercent / 150));
            // The bar's width comes from cropping the source rectangle of the health bar texture
            // rather than from scaling it.
            Rectangle healthrectangle = new Rectangle(xOffSet, 120 + yOffSet, healthIncrease, healthBarHeight);
            // On the 0-150 scale, above 60 (600 health) is green, above 30 (300 health) is yellow,
            // and anything lower is red.
            if (healthPercent > 60)
            {
                spriteBatch.Draw(healthBarTexture, healthBarPosition, healthrectangle, Color.Green);
            }
            else if (healthPercent > 30)
            {
                spriteBatch.Draw(healthBarTexture, healthBarPosition, healthrectangle, Color.Yellow);
            }
            else
            {
                spriteBatch.Draw(healthBarTexture, healthBarPosition, healthrectangle, Color.Red);
            }
        }
        /// <summary>
        /// Draw the running health bar for the boss in the level
        /// </summary>
        public void drawBossHealthBar()
        {
            float maxBossHealth;
            int healthBarSize = 130;
            int healthBarHeight = 20;
            Vector2 healthBarPosition = new Vector2((15 + highestYPosition + xOffSet), (255 + yOffSet));
            spriteBatch.Draw(bossHealth, new Vector2((17 + highestYPosition + xOffSet), (230 + yOffSet)), Color.White);
            spriteBatch.Draw(healthBarBackgroundTexture, new Vector2((13 + highestYPosition + xOffSet), (253 + yOffSet)), Color.White);

            int currentBossHealth;
            float percentage;
            // The ship that carries the boss's health is index 1 on levels 3 and 4 and index 2 on
            // level 5, so the boss list from each boss class must keep that order.
            if (currentLevel == 3)
            {
                currentBossHealth = enemyShips[1].getHealth();
                percentage = 67;
                maxBossHealth = 4000;
            }
            else if (currentLevel == 4)
            {
                currentBossHealth = enemyShips[1].getHealth();
                percentage = 83.5f;
                maxBossHealth = 5000;
            }
            else
            {
                currentBossHealth = enemyShips[2].getHealth();
                percentage = 100;
                maxBossHealth = 6000;
            }
          
            // The percentage value sets the bar length at full health: level 3 at 4000 health
            // gives 67, a bar of 130 * 0.67 = 87 pixels; level 4 gives 83.5, 108 pixels; level 5
            // at 6000 gives 100, the full 130. The colour thresholds use the same scale.
            float healthPercent = currentBossHealth / (maxBossHealth / percentage);
            int healthIncrease = (int)(healthBarSize * (healthPercent / 100));
            Rectangle healthrectangle = new Rectangle(0, 100, healthIncrease, healthBarHeight);
            if (healthPercent > 60)
            {
                spriteBatch.Draw(healthBarTexture, healthBarPosition, healthrectangle, Color.Green);
            }
            else if (healthPercent > 30)
            {
                spriteBatch.Draw(healthBarTexture, healthBarPosition, healthrectangle, Color.Yellow);
            }
            else
            {
                spriteBatch.Draw(healthBarTexture, healthBarPosition, healthrectangle, Color.Red);
            }
        }
        /// <summary>
        /// On level five the hero gets kiled by two shots fired from the top of the screen
        /// </summary>
        public void killHero()
        {
            int spawnTiming = 19;
            int bulletDamage = 80;
            Vector2 bulletPosition; bulletPosition = new Vector2();
            Vector2 velocity; velocity = new Vector2();
            Texture2D missileTexture = Content.Load<Texture2D>("bullet3");
            velocity.Y = 5;
            velocity.X = 0;
            // heroShoots raises heroTime before this is checked, so when it reaches exactly 20 the
            // hero does not fire yet but these two shots do; on the next frame it passes 20, the
            // hero fires, and heroTime returns to 0.
            if (heroTime > spawnTiming)
            {
                bulletPosition.X = 605;
                bulletPosition.Y = 25;
                Bullet bullet = new Bullet(bulletPosition, velocity, 180, bulletDamage);
                bullet.setTexture(missileTexture);
                // The shots go into the player bullet list, so playerBulletsCollisionDetection
                // applies them to ships in enemyShips, falling at 5 pixels per frame from near the
                // top centre.
                playerBullets.Add(bullet);
                bulletPosition.X = 595;
                bulletPosition.Y = 25;
                bullet = new Bullet(bulletPosition, velocity, 180, bulletDamage);
                bullet.setTexture(missileTexture);
                playerBullets.Add(bullet);
            }
        }
        /// <summary>
        /// On level five the hero is allowed to shoot the evil forces from coming. It fires
        /// a missile every 20 frames
        /// </summary>
        public void heroShoots(int xPosition, int yPosition)
        {
            int spawnTiming = 20;
            int bulletDamage = 300;
            int shipMovement = 5;
            Vector2 bulletPosition; bulletPosition = new Vector2();
            Vector2 velocity; velocity = new Vector2();
            Texture2D missileTexture = Content.Load<Texture2D>("missile");
            // Fires a 300-damage missile upward at 5 pixels per frame from 40 pixels above the
            // given point once heroTime exceeds 20, that is, every 21st call.
            heroTime = heroTime + 1;
            if (heroTime > spawnTiming)
            {
                bulletPosition.X = xPosition;
                bulletPosition.Y = yPosition;
                int bulletOrientation = 0;
                bulletPosition.Y = bulletPosition.Y - 40;
                bulletPosition.X = bulletPosition.X - 1;
                velocity.X = 0;
                velocity.Y = -shipMovement;
                Bullet bullet = new Bullet(bulletPosition, velocity, bulletOrientation, bulletDamage);
                bullet.setTexture(missileTexture);
                playerBullets.Add(bullet);
                heroTime = 0;
            }
        }
        /// <summary>
        /// Use to spawn the player when player dies to original positionm
        /// clear for any enemies that are too close as they 
        /// will instantly explode
        /// </summary>
        public void spawnPlayer()
        {
            bool clearToSpawn = true;
            Vector2 enemyPosition; enemyPosition = new Vector2();
            int closeY = 300;
            int bossCloseY = 500;
            int playerSpawnYPosition = 540;     //not ideal but works

            gamePad1Rumble.stopRumble();
            // A respawn resets the kill count, so the score multiplier starts again at 1.
            enemiesKilled = 0;
            // The clearance check runs outside boss fights, and also during the level 1 boss,
            // where the danger band begins lower, at Y 500.
            if (currentLevel < 2 || bossState != "fighting")
            {
                if (currentLevel == 1 && bossState == "fighting")
                {
                    closeY = 500;
                }
                for (int enemyIndex = 0; enemyIndex < enemyShips.Count; enemyIndex++)
                {
                    enemyPosition = enemyShips[enemyIndex].getPosition();
                    // Any ship between the band's top and Y 600 blocks a clean spawn; the band
                    // covers the area around the respawn point.
                    if (enemyPosition.Y > closeY && enemyPosition.Y < 600)
                    {
                        clearToSpawn = false;
                    }
                }
                if (clearToSpawn == false)
                {
                    // When blocked, every ship and its target move up 300 pixels together, so
                    // their paths stay the same shape and just start again further up.
                    for (int enemyIndex = 0; enemyIndex < enemyShips.Count; enemyIndex++)
                    {
                        enemyPosition = enemyShips[enemyIndex].getPosition();
                        enemyPosition.Y = enemyPosition.Y - 300;
                        enemyShips[enemyIndex].setPosition(enemyPosition);
                        enemyPosition = enemyShips[enemyIndex].getTargetPosition();
                        enemyPosition.Y = enemyPosition.Y - 300;
                        enemyShips[enemyIndex].setTargetPosition(enemyPosition);
                    }
                }
            }
            if (currentLevel == 2 && bossState == "fighting")
            {
                playerSpawnYPosition = 290;
            }
            Vector2 shipPosition; shipPosition = new Vector2();
            // The respawn X is the 500 stored in bossCloseY, and Y is 540, or 290 during the level
            // 2 boss fight.
            shipPosition.X = bossCloseY;
            shipPosition.Y = playerSpawnYPosition;
            playerShip.setPosition(shipPosition);
            playerShip.setSpaceShipStatus("ALIVE");
            playerShip.setHealth(1500);
            // A respawn restores full health and drops the weapon back to tier 1.
            weaponPowerLevel = 1;
        }
        /// <summary>
        /// Initialise some settings on all ships to make
        /// sure that each enemy has unique attributes
        /// </summary>
        public void initialiseEnemies()
        {
            // All enemies get speed 4 here, which also sets the arrival window used in
            // updateEnemyShips.
            int spaceShipMovement = 4;                                                             //Define ships speed 
            for (int index = 0; index < enemyShips.Count; index++)
            {
                String enemyCheckName;
                int bossLevel = 2;
                // From level 3 on, when ship 0 is a boss, parts after index 2 are matched on their
                // status string, which holds their enemy type; the boss's first three entries and
                // all normal ships are matched on their name.
                if (currentLevel > bossLevel && enemyShips[0].getSpaceShipStatus() == "boss" && index>2)
                {
                    enemyCheckName = enemyShips[index].getSpaceShipStatus(); //compare to status if boss rather than name
                }
                else
                {
                    enemyCheckName = enemyShips[index].getSpaceShipName();
                }
                // A ship whose key matches no cached entry keeps whatever texture it already had;
                // the first match wins.
                for (int textureListIndex = 0; textureListIndex < enemyTexureDetails.Count; textureListIndex++)
                {
                    if (enemyCheckName == enemyTexureDetails[textureListIndex].getName())
                    {
                        Texture2D spaceShipTexture = enemyTexureDetails[textureListIndex].getTexture();
                        Color[] spaceShipTextureData = enemyTexureDetails[textureListIndex].getTextureData();
                        enemyShips[index].setTextureData(spaceShipTextureData);
                        enemyShips[index].setTexture(spaceShipTexture);
                        break;
                    }

                }
                enemyShips[index].setShipSpeed(spaceShipMovement);
                // Velocity is worked out once from the start and target positions: the angle plus
                // 90 becomes the heading, and calculateVelocity turns it into a per-frame step of
                // speed 4.
                float invertedTargetOrientation = gameCalculations.AngleBetween(enemyShips[index].getTargetPosition(), enemyShips[index].getPosition()); //angle and velocity once before game starts
                Vector2 velocity = gameCalculations.calculateVelocity((invertedTargetOrientation + 90), spaceShipMovement);
                int rateOfFire = enemyShips[index].getRateOfFire();
                // Rate of fire drops by 3 for each level after the first: a base of 40 becomes 40,
                // 37, 34, 31, 28 on levels 1-5, while the extra levels 6-10 all subtract 20.
                if (currentLevel < 6)
                {
                    rateOfFire = rateOfFire - (3 * (currentLevel - 1));
                }
                else
                {
                    rateOfFire = rateOfFire - 20;
                }
                enemyShips[index].setRateOfFire(rateOfFire);                                     //adjust spawn times to reflect new rate of spawn bullets
                // A random start between 0 and 59 staggers the first shots so that a wave does not
                // fire all at once.
                int spawnTime = randomGenerator.Next(60);
                enemyShips[index].setSpawnTime(spawnTime);                                       //randomise the bullet spawn time so not all ships spawn bullet at one time
                enemyShips[index].setVelocity(velocity);                                         //set velocity once to save on trig calculations for each frame draw
            }
        }
        /// <summary>
        /// Populate the ship list for the level by lifting it 
        /// out of the cache and initialise the enemies
        /// </summary>
        public void loadLevel()
        {
            // enemyShips becomes the cached list itself, not a copy, so play changes the cached
            // level, and startGame reloads every map before each new run.
            enemyShips = gameLevels[currentLevel - 1];
            initialiseEnemies();
            // levelMusic.Length - 1 is 5, so levels 1-5 play tracks 0-4, and extra levels 6-10
            // pick a random track from 0-3.
            if (currentLevel <= (levelMusic.Length - 1))
            {
                playMusic((currentLevel - 1));
            }
            else
            {
                int random = generator.Next(4);
                playMusic(random);
            }
        }
        /// <summary>
        /// Initialise Easystorage
        /// </summary>
        public void initialiseStorage()
        {
            checkStorage = true;
            // Starts a shared EasyStorage device, replacing any device component added before, and
            // then asks the player to pick a storage device.
            EasyStorageSettings.SetSupportedLanguages(Language.English);

            SharedSaveDevice device = new SharedSaveDevice();
          
            Components.Remove(saveDevice as IGameComponent);
            Components.Add(device);
            saveDevice = device;
            // If the player cancels device selection or the device is disconnected, the Force
            // response makes EasyStorage prompt again.
            device.DeviceSelectorCanceled += (s, e) => e.Response = SaveDeviceEventResponse.Force;
            device.DeviceDisconnected += (s, e) => e.Response = SaveDeviceEventResponse.Force;
            device.PromptForDevice();
            // Register for the event that gets raised when the IAsyncSaveDevice has completed saving a file.
            // This is useful when using SaveAsync because the SaveAsync method returns immediately
            // and there is no other way to know when the operation has completed.
            saveDevice.SaveCompleted +=new SaveCompletedEventHandler(saveDevice_SaveCompleted);
  

        }

        /// <summary>
        /// Game setup
        /// </summary>
        protected override void Initialize()
        {
            //add gamer services, used by the storage device for saved files
            Components.Add(new GamerServicesComponent(this));
            // GamerServicesComponent is added before base.Initialize so it starts with the other
            // components; the Guide, trial mode and signed-in gamer checks used by the menus need
            // it.
            base.Initialize();
            Viewport viewport = graphics.GraphicsDevice.Viewport;

            // The field is 1024 wide, and this rectangle feeds the horizontal clamp in
            // gameControls.
            safeBounds = new Rectangle(0, 100, 1024, 600);
        }
        /// <summary>
        /// Raised when the save device has completed saving a file
        /// </summary>
        void saveDevice_SaveCompleted(object sender, FileActionCompletedEventArgs args)
        {
        }
        /// <summary>
        /// Method to play a specific song depending on which boss/level stage the player
        /// is at
        /// </summary>
        public void playMusic(int musicNumber)
        {
            // Boss tracks play only while the boss phase is "intro"; the same index otherwise
            // selects level music. Every song repeats, and the mute state is reapplied.
            if (bossState == "intro")
            {
                MediaPlayer.Play(bossMusic[musicNumber]);
            }
            else
            {
                MediaPlayer.Play(levelMusic[musicNumber]);
            }
            MediaPlayer.IsRepeating = true;
            MediaPlayer.IsMuted = isSoundOff; ;
        }
        /// <summary>
        /// Builder for content on the enemies. Cache textures of all types once
        /// so they are not called per level and enemy build, when accessed see if the texture
        /// exists first
        /// </summary>
        public void createTextureDetail(string textureName)
        {

            // Loads the texture and stores it with its asset name as the lookup key used by
            // initialiseEnemies.
            Texture2D spaceShipTexture = Content.Load<Texture2D>(textureName);
            enemyTexureDetails.Add(new TextureDetails(spaceShipTexture, textureName));
        }
        /// <summary>
        /// Builder for content on the enemies. Cache textures of all types once
        /// so they are not called per level and enemy build, when accessed see if the texture
        /// exists first
        /// </summary>
        public void loadEnemyTextureDetails()
        {
            // Caches 28 textures: enemy1-13, hero1-9 and six boss parts, named exactly as the map
            // data and boss statuses refer to them.
            for (int index = 1; index <= 13; index++)
            {
                createTextureDetail("enemy" + index.ToString());
            }
            for (int index = 1; index <= 9; index++)
            {
                createTextureDetail("hero" + index.ToString());
            }
            createTextureDetail("bosshead3");
            createTextureDetail("boss3");
            createTextureDetail("bosshead4");
            createTextureDetail("boss4");
            createTextureDetail("boss5");
            createTextureDetail("bosseye");   
        }
        /// <summary>
        /// Load all available levels from a map file into memory at game start
        /// </summary>
        public void loadLevels()
        {
            // Clears and rebuilds all ten levels from their map files so that a new game starts
            // from unchanged wave data.
            gameLevels.Clear();
            List<SpaceShip> getLevel; getLevel= new List<SpaceShip>();
            for (int index = 0; index < gameLevelNames.Length; index++)
            {
                getLevel = gameLevel.loadLevel(gameLevelNames[index]);
                gameLevels.Add(getLevel);
            }
        }
        /// <summary>
        /// Build all required objects, sounds and game attributes when game starts
        /// </summary>
        protected override void LoadContent()
        {
            // Loads all content once; the level caches and textures must exist before a game can
            // start, and the final lines start the intro video, so the first Update runs in
            // "playing video".
            intro = Content.Load<Video>("intro");
            outro = Content.Load<Video>("outro");
            loadEnemyTextureDetails();
            #region Sounds

            playerExplosion = Content.Load<SoundEffect>("Large explosion 1");
            enemyExplosion = Content.Load<SoundEffect>("Boom 1");
            weapon1 = Content.Load<SoundEffect>("weapon1");
            weapon2 = Content.Load<SoundEffect>("weapon2");
            weapon3 = Content.Load<SoundEffect>("weapon3");
            weapon4 = Content.Load<SoundEffect>("weapon4");
            powerUpSound = Content.Load<SoundEffect>("powerupsound");

            #endregion //End sounds

            #region Images

            button1 = Content.Load<Texture2D>("1");
            button2 = Content.Load<Texture2D>("2");
            button3 = Content.Load<Texture2D>("3");
            button4 = Content.Load<Texture2D>("4");
            button5 = Content.Load<Texture2D>("5");

            iButton1 = Content.Load<Texture2D>("i1");
            iButton2 = Content.Load<Texture2D>("i2");
            iButton3 = Content.Load<Texture2D>("i3");
            iButton4 = Content.Load<Texture2D>("i4");
            iButton5 = Content.Load<Texture2D>("i5");


            mineWeapon = Content.Load<Texture2D>("enemy7");
            purchaseGame = Content.Load<Texture2D>("purchase");
            purchaseGame1 = Content.Load<Texture2D>("purchase1");

            
            
            // Top row buttons are named "1"-"5" and bottom row "6"-"10"; a button's name becomes
            // currentLevel, which loads map file name - 1.
            levelButtons[0, 0] = new Button(button1, iButton1, new Vector2(270, (350+highestYPosition)), "1", true);
            levelButtons[1, 0] = new Button(button2, iButton2, new Vector2(370, (350 + highestYPosition)), "2", false);
            levelButtons[2, 0] = new Button(button3, iButton3, new Vector2(470, (350 + highestYPosition)), "3", false);
            levelButtons[3, 0] = new Button(button4, iButton4, new Vector2(570, (350 + highestYPosition)), "4", false);
            levelButtons[4, 0] = new Button(button5, iButton5, new Vector2(670, (350 + highestYPosition)), "5", false);
            levelButtons[0, 1] = new Button(button1, iButton1, new Vector2(270, (470 + highestYPosition)), "6", false);
            levelButtons[1, 1] = new Button(button2, iButton2, new Vector2(370, (470 + highestYPosition)), "7", false);
            levelButtons[2, 1] = new Button(button3, iButton3, new Vector2(470, (470 + highestYPosition)), "8", false);
            levelButtons[3, 1] = new Button(button4, iButton4, new Vector2(570, (470 + highestYPosition)), "9", false);
            levelButtons[4, 1] = new Button(button5, iButton5, new Vector2(670, (470 + highestYPosition)), "10", false);

            startGameButton = Content.Load<Texture2D>("startGame");
            iStartGameButton = Content.Load<Texture2D>("istartGame");
            // Main menu buttons are 48 pixels apart, and their names are the gameState values that
            // menuControls switches to.
            menuButtons[0] = new Button(startGameButton, iStartGameButton, new Vector2(260, (330 + highestYPosition)), "start game", true);

            extraButton = Content.Load<Texture2D>("extralevels");
            iExtraButton = Content.Load<Texture2D>("iextralevels");
            menuButtons[1] = new Button(extraButton, iExtraButton, new Vector2(260, (378 + highestYPosition)), "level menu", false);

            detailsButton = Content.Load<Texture2D>("instructions");
            iDetailsButton = Content.Load<Texture2D>("iinstructions");
            menuButtons[2] = new Button(detailsButton, iDetailsButton, new Vector2(260, (426 + highestYPosition)), "details", false);

            highScoreButton = Content.Load<Texture2D>("highscores");
            iHighScoreButton = Content.Load<Texture2D>("ihighscores");
            menuButtons[3] = new Button(highScoreButton, iHighScoreButton, new Vector2(260, (474 + highestYPosition)), "highscores", false);

            iCreditsButton = Content.Load<Texture2D>("icredits");
            creditsButton = Content.Load<Texture2D>("credits");
            menuButtons[4] = new Button(creditsButton, iCreditsButton, new Vector2(260, (522 + highestYPosition)), "credits", false);

            exitButton = Content.Load<Texture2D>("exit");
            iExitButton = Content.Load<Texture2D>("iexit");
            menuButtons[5] = new Button(exitButton, iExitButton, new Vector2(260, (570 + highestYPosition)), "exit", false);


            resumeGameButton = Content.Load<Texture2D>("resumeGame");
            iResumeGameButton = Content.Load<Texture2D>("iresumeGame");
            // "playing game" resumes play, and "main menu" abandons the run.
            pauseButtons[0] = new Button(resumeGameButton, iResumeGameButton, new Vector2(394, 240), "playing game", true);

            mainMenuButton = Content.Load<Texture2D>("mainMenu");
            iMainMenuButton = Content.Load<Texture2D>("imainMenu");
            pauseButtons[1] = new Button(mainMenuButton, iMainMenuButton, new Vector2(394, 300), "main menu", false);

            startGameButton = Content.Load<Texture2D>("start");
            iStartGameButton = Content.Load<Texture2D>("istart");
            levelSelectButtons[0] = new Button(startGameButton, iStartGameButton, new Vector2(394, 240), "start game", true);

            highScoreButton = Content.Load<Texture2D>("scores");
            iHighScoreButton = Content.Load<Texture2D>("iscores");
            levelSelectButtons[1] = new Button(highScoreButton, iHighScoreButton, new Vector2(394, 300), "highscores", false);


            // Index i holds the map for level i + 1: the five story levels, then the five extra
            // levels.
            gameLevelNames[0]= "Content/level1.map";
            gameLevelNames[1]= "Content/level2.map";
            gameLevelNames[2]= "Content/level3.map";
            gameLevelNames[3]= "Content/level4.map";
            gameLevelNames[4]= "Content/level5.map";
            gameLevelNames[5]= "Content/extraLevel1.map";
            gameLevelNames[6]= "Content/extraLevel2.map";
            gameLevelNames[7]= "Content/extraLevel3.map";
            gameLevelNames[8]= "Content/extraLevel4.map";
            gameLevelNames[9]= "Content/extraLevel5.map";


            loadLevels();

            levelMusic[0] = Content.Load<Song>("Rocket2");
            levelMusic[1] = Content.Load<Song>("Blue Scorpion");
            levelMusic[2] = Content.Load<Song>("Shiny Tech2");
            levelMusic[3] = Content.Load<Song>("In a Heartbeat");
            levelMusic[4] = Content.Load<Song>("Harmful or Fatal");
            levelMusic[5] = Content.Load<Song>("Space Fighter Loop");

            // Boss music is indexed by level minus one, so bosses 1-4 share a track and the level
            // 5 boss has its own.
            bossMusic[0] = Content.Load<Song>("Blipotron");
            bossMusic[1] = Content.Load<Song>("Blipotron");
            bossMusic[2] = Content.Load<Song>("Blipotron");
            bossMusic[3] = Content.Load<Song>("Blipotron");
            bossMusic[4] = Content.Load<Song>("Final Count");

            font = Content.Load<SpriteFont>("gameFont");
            scoreFont = Content.Load<SpriteFont>("gameScoreFont");
            gameOverFont = Content.Load<SpriteFont>("gameOverFont");

            // Each call builds its own list, so the three layers scroll separately.
            starPositions1 = getBackGroundStars();
            starPositions2 = getBackGroundStars();
            starPositions3 = getBackGroundStars();
            #endregion //End images
            gameCompleteTitle = Content.Load<Texture2D>("gameComplete");
            gameLevelsTitle = Content.Load<Texture2D>("gamelevels");
            extraLevelsTitle = Content.Load<Texture2D>("xlevels");
            gameTitle = Content.Load<Texture2D>("neon_prime_title");
            starBackground1 = Content.Load<Texture2D>("Stars1");
            starBackground2 = Content.Load<Texture2D>("Stars2");
            starBackground3 = Content.Load<Texture2D>("Stars3");
            backGround = Content.Load<Texture2D>("background");
            blackbar = Content.Load<Texture2D>("blackbar");
            healthBarTexture = Content.Load<Texture2D>("healthbar");
            healthBarBackgroundTexture = Content.Load<Texture2D>("healthbarbackground");
            scoreText = Content.Load<Texture2D>("Score");
            livesText = Content.Load<Texture2D>("lives");
            healthText = Content.Load<Texture2D>("Health");
            continuesText = Content.Load<Texture2D>("Continue");



            creditsDetails = Content.Load<Texture2D>("credits details");
            instructions = Content.Load<Texture2D>("controls");
            highScoreBoard = Content.Load<Texture2D>("highscorepage");

            gameOverTitle = Content.Load<Texture2D>("gameover");
            bossHealth = Content.Load<Texture2D>("boss");
            star1Position.X = 168;
            star1Position.Y = 0;
            spriteBatch = new SpriteBatch(graphics.GraphicsDevice);
            // Starting the intro here makes the first Update go through updateVideo, which leads
            // to the main menu when the video ends or is skipped.
            videoPlayer.Play(intro);
            gameState = "playing video";

        }
        /// <summary>
        /// Clear the array that captured the name of the player
        /// at start of game so that it is reset for the new player
        /// </summary>
        public void resetPlayersName()
        {
            // Empties all ten slots and their saved letter indexes so that a new name starts
            // blank.
            for (int index = 0; index < playersName.Length; index++)
            {
                playersName[index] = "";
                playerNamePositions[index] = 0;
            }

        }
        /// <summary>
        /// Start a new game and reload all values for players etc
        /// </summary>
        public void startGame()
        {
            // Resets every list and counter for a fresh story run: 3 lives, 3 continues, tier 1
            // weapon, score 0, level 1 of 5. The level select path then changes some of these
            // after this returns.
            loadLevels(); //reload all 10 levels from their map files
            pointLabels.Clear();
            // A hidden placeholder label, so the particle pickup code always finds an object to
            // test.
            particlePointsLabel = new pointLabel(0, 1, new Vector2(0, 0), false, new Color(121, 252, 146));
            gameCompleted = false;
            playerBullets = new List<Bullet>();
            enemyBullets = new List<Bullet>();
            explosionParticles = new List<Particle>();
            powerUps = new List<Bullet>();
            enemyShips = new List<SpaceShip>();
            enemiesKilled = 0;
            combinationRatio = 1;
            continues = 3;
            lives = 3;
            heroTime = 0;
            bossState = "false";
            weaponPowerLevel = 1;
            playersROFCount = 0;
            currentLevel = 1;
            lastLevel = 5;
            playerScore=0;
            // Loads level 1 and creates the ship before switching state, so the first "playing
            // game" update has a populated field.
            loadLevel();
            createPlayerShip();
            gameState = "playing game";

            resetPlayersName();
            charPosition = 0;
            namePosition = 0;
            // Name entry and the extra-life threshold reset here, so a second game starts from
            // 30000 again.
            newLifeScore = 30000;
            
            gamePad1Rumble.setPlayersPad(controllingPlayer);
            gamePad1Rumble.stopRumble();

        }
        /// <summary>
        /// Method to load boss when level stage is equal to one of the available boss levels
        /// some tinkering is required for bosses as they are ships that act like end of level bosses
        /// so there is a lot of manual intervention in this build method
        /// </summary>
        public void loadBoss()
        {
            // Called while bossState is still "false", so this plays level music; updateGame calls
            // playMusic again after setting "intro" to switch to the boss track.
            playMusic((currentLevel - 1));
            if (currentLevel == 1)
            {
                firstBoss = new Boss1();
                // The level 1 boss is fought with the tier 1 weapon; the earlier tier is kept here
                // and restored when level 2 loads.
                previousPowerLevel = weaponPowerLevel;
                weaponPowerLevel = 1;
                firstBoss.loadBoss();
                enemyShips = firstBoss.getBoss();
            }
            if (currentLevel == 2)
            {
                secondBoss = new Boss2();
                secondBoss.loadBoss();
                enemyShips = secondBoss.getBoss();
            }
            if (currentLevel == 3)
            {
                thirdBoss = new Boss3();
                thirdBoss.loadBoss();
                enemyShips = thirdBoss.getBoss();
                // Bosses 3 and 4 get the mine texture, and boss 5 gets the enemy1 texture, through
                // the same setter.
                thirdBoss.setMineWeaponTexture(mineWeapon);
            }
            if (currentLevel == 4)
            {
                fourthBoss = new Boss4();
                fourthBoss.loadBoss();
                enemyShips = fourthBoss.getBoss();
                fourthBoss.setMineWeaponTexture(mineWeapon);
            }
            if (currentLevel == 5)
            {
                fifthBoss = new Boss5();
                fifthBoss.loadBoss();
                enemyShips = fifthBoss.getBoss();
                fifthBoss.setMineWeaponTexture(Content.Load<Texture2D>("enemy1"));
            }
            // Boss ships go through the same texture, speed, velocity and fire-rate setup as wave
            // ships.
            initialiseEnemies();
            // After the generic setup, part 2 of bosses 3 and 4 is given a specific texture that
            // overrides the one from the cache lookup.
            if (currentLevel == 3)
            {
                Texture2D spaceShipTexture = Content.Load<Texture2D>("enemy11");
                enemyShips[2].setTexture(spaceShipTexture);
            }
            if (currentLevel == 4)
            {
                Texture2D spaceShipTexture = Content.Load<Texture2D>("enemy1");
                enemyShips[2].setTexture(spaceShipTexture);
            }
        }
        /// <summary>
        /// Most of the code here is behaviour related for the boss and can be extracted
        /// from enemies and manage via the manager in the class
        /// </summary>
        public void playBossIntro()
        {
            /// <summary>
            /// Move the player's ship towards the bottom of the boss level before battle
            /// </summary>
            int bossX = 500;
            // The player is steered to (500, 660), bottom centre, by up to 1 pixel per axis per
            // step and two steps per frame.
            int bossY = 630 + highestYPosition;
            Vector2 playerPosition;
            for (int frameCount = 0; frameCount < 2; frameCount++)
            {
                playerPosition= playerShip.getPosition();
                if (playerPosition.X > bossX)
                {
                    playerPosition.X = playerPosition.X - 1;
                }
                else if (playerPosition.X < bossX)
                {
                    playerPosition.X = playerPosition.X + 1;
                }
                if (playerPosition.Y > bossY)
                {
                    playerPosition.Y = playerPosition.Y - 1;
                }
                else if (playerPosition.Y < bossY)
                {
                    playerPosition.Y = playerPosition.Y + 1;
                }
                playerShip.setPosition(playerPosition);
            }
            playerPosition = playerShip.getPosition();
            /// <summary>
            /// Level 2 starts the fight at once, level 1 moves the boss down to its target
            /// once the player is in place, levels 3-5 move the boss down to its spawn position
            /// </summary>   
            if (currentLevel == 2)
            {
                // The level 2 boss needs no entrance and starts fighting on the first intro frame.
                bossState = "fighting";              
            }
            if (currentLevel == 1)
            {
                // During the level 1 entrance the weapon is held at tier 1 and the player's
                // bullets are cleared.
                weaponPowerLevel = 1;
                playerBullets.Clear();
                // The level 1 boss only moves in once the player is exactly at the spot, then all
                // its parts slide down 1 pixel per step, two steps per frame, until part 0 reaches
                // its target Y exactly, which starts the fight.
                if (playerPosition.X == bossX && playerPosition.Y == bossY)
                {
                    for (int index = 0; index < 2; index++)
                    {
                        Vector2 position = enemyShips[0].getPosition();
                        Vector2 targetPosition = enemyShips[0].getTargetPosition();
                        if (position.Y != targetPosition.Y)
                        {
                            for (int shipcount = 0; shipcount < enemyShips.Count; shipcount++)
                            {
                                position = enemyShips[shipcount].getPosition();
                                position.Y = position.Y + 1;
                                enemyShips[shipcount].setPosition(position);
                            }
                        }
                        else
                        {
                            bossState = "fighting";
                            return;
                        }
                    }
                }
            }
            else if (currentLevel > 2) 
            {
                Vector2 bossPosition;
                int ySpawnPosition;
                float moveSpeed = 1;
                int bossLevel = currentLevel;
                bossPosition = enemyShips[0].getPosition();
                // Bosses 3-5 descend 1 pixel per frame with their own update running until part 0
                // reaches Y 180.
                ySpawnPosition = 180;
                if (bossPosition.Y < ySpawnPosition)
                    {
                        bossPosition.Y = bossPosition.Y + moveSpeed;
                        enemyShips[0].setPosition(bossPosition);
                        if (currentLevel == 3)
                        {
                            thirdBoss.setBoss(enemyShips);
                            thirdBoss.updateBoss();
                            enemyShips = thirdBoss.getBoss();
                        }
                        if (currentLevel == 4)
                        {
                            fourthBoss.setBoss(enemyShips);
                            fourthBoss.updateBoss();
                            enemyShips = fourthBoss.getBoss();
                        }
                        if (currentLevel == 5)
                        {
                            for (int index = 0; index < enemyShips.Count; index++)
                            {
                                if (enemyShips[index].getSpaceShipStatus() == "hero9" && enemyShips[index].getPosition().Y > 30)
                                {
                                    if (enemyShips[index].getSpaceShipStatus() == "DEAD" && enemyShips[index].getSpaceShipName()=="hero")
                                    {
                                        spaceShipExplosion(enemyShips[index]);
                                    }
                                    heroShoots((int)enemyShips[index].getPosition().X, (int)enemyShips[index].getPosition().Y);
                                    if (enemyShips[index].getPosition().Y > 260)
                                    {
                                        killHero();
                                    }
                                }
                            }
                            fifthBoss.setBoss(enemyShips);
                            fifthBoss.updateBoss();
                            enemyShips = fifthBoss.getBoss();
                        }
                        // This test sits inside the descending branch and runs after the move, so
                        // the fight starts on the frame the boss reaches Y 180.
                        if (bossPosition.Y >= ySpawnPosition)
                        {
                            bossState = "fighting";
                        }
                    }
                }
        }
        /// <summary>
        /// Manage each boss type and give out new bullets when required
        /// </summary>
        public void updateBoss()
        {
           int enemyShipsCount;
           int enemyShipsNumber = 0;
           bool createBullet = false;
           bool bossIsAlive = false;

            // Runs while anything of the boss fight remains (particles, enemy bullets or ships);
            // once all three are empty the boss counts as dead.
            if(explosionParticles.Count > 0 || enemyBullets.Count >0 || enemyShips.Count >0)
            {
                if(currentLevel == 1)
                {
                    weaponPowerLevel = 1;
                    firstBoss.setBoss(enemyShips);
                    firstBoss.updateBoss();
                    enemyShips=firstBoss.getBoss();
                    createBullet = firstBoss.checkSpawnBullet();
                    if (createBullet && playerShip.getSpaceShipStatus()=="ALIVE" && enemyShips.Count>0)
                    {
                        enemyShipsCount=enemyShips.Count-1;
                        // Random.Next is exclusive of its bound, so with 5 parts Next(4) picks one
                        // of parts 0-3 and the last part never fires; with a single part Next(0)
                        // returns 0.
                        enemyShipsNumber= generator.Next(enemyShipsCount);
                        createEnemyBullet(enemyShips[enemyShipsNumber]);
                    }
                    // During the level 1 boss the player is held on the bottom line at Y 660 and
                    // can only move sideways.
                    Vector2 playerPosition=playerShip.getPosition();
                    if (playerPosition.Y != (630 + highestYPosition))
                    {
                        playerPosition.Y = 630 + highestYPosition;
                        playerShip.setPosition(playerPosition);
                    }

                }
                else if(currentLevel ==2)
                {
                    secondBoss.setBoss(enemyShips);
                    secondBoss.updateBoss();
                    enemyShips = secondBoss.getBoss();
                    for (int enemyIndex = 0; enemyIndex < enemyShips.Count; enemyIndex++)
                    {
                        if (enemyShips[enemyIndex].getDoesAim())
                        {
                            aimShip(enemyIndex);
                        }
                    }
                    createBullet = secondBoss.checkSpawnBullet();
                    if (createBullet && playerShip.getSpaceShipStatus() == "ALIVE" && enemyShips.Count > 0)
                    {
                        enemyShipsCount = enemyShips.Count - 1;
                        enemyShipsNumber = generator.Next(enemyShipsCount);
                        createEnemyBullet(enemyShips[enemyShipsNumber]);
                    }
                }
                else if (currentLevel>2)
                {
                    // During bosses 3-5 the player cannot go above Y 370, keeping them in the
                    // lower half near the boss's attacks.
                    int spaceShipContainer = 370;
                    Vector2 playerPosition = playerShip.getPosition();

                    if (playerPosition.Y < spaceShipContainer)
                    {
                        playerPosition.Y = spaceShipContainer;
                        playerShip.setPosition(playerPosition);
                    }
                    if(currentLevel == 3)
                    {
                        thirdBoss.setBoss(enemyShips);
                        thirdBoss.updateBoss();
                        enemyShips=thirdBoss.getBoss();
                    }
                    else if(currentLevel == 4)
                    {
                        fourthBoss.setBoss(enemyShips);
                        fourthBoss.updateBoss();
                        enemyShips = fourthBoss.getBoss();
                    }
                    else if (currentLevel == 5)
                    {
                        fifthBoss.setBoss(enemyShips);
                        fifthBoss.updateBoss();
                        enemyShips = fifthBoss.getBoss();
                    }
                    for (int enemyIndex = 0; enemyIndex < enemyShips.Count; enemyIndex++)
                    {
                        String spaceShipName = enemyShips[enemyIndex].getSpaceShipName();
                        // Mines in a boss fight detonate on proximity or when killed, throwing
                        // their bullet ring and debris.
                        if (spaceShipName == "enemy7")
                        {
                            double mineDistance = gameCalculations.calculateDistance(enemyShips[enemyIndex].getPosition().X, enemyShips[enemyIndex].getPosition().Y, playerShip.getPosition().X, playerShip.getPosition().Y);
                            if (mineDistance < 150 || enemyShips[enemyIndex].getSpaceShipStatus() == "DEAD")
                            {
                                enemyExplosion.Play(soundVolume, 0.0f, 0.0f);
                                explodeMine(enemyIndex);
                                spaceShipExplosion(enemyShips[enemyIndex]);
                            }
                        }
                        if (enemyShips[enemyIndex].getDoesAim())
                        {
                            aimShip(enemyIndex);
                        }
                    }
                    if (currentLevel == 3)
                    {
                        createBullet = thirdBoss.checkSpawnBullet();
                        bossIsAlive = thirdBoss.checkBossIsAlive();
                    }
                    else if (currentLevel == 4)
                    {
                        createBullet = fourthBoss.checkSpawnBullet();
                        bossIsAlive = fourthBoss.checkBossIsAlive();
                    }
                    else if(currentLevel == 5)
                    {
                        createBullet = fifthBoss.checkSpawnBullet();
                        bossIsAlive = fifthBoss.checkBossIsAlive();
                    }
                    if (createBullet && enemyShips.Count > 2 && playerShip.getSpaceShipStatus() == "ALIVE")
                    {
                        // The first two parts never fire; with 10 parts Next(7) gives 0-6, and +2
                        // makes that parts 2-8, so the last part is also left out.
                        enemyShipsCount = enemyShips.Count - 3;
                        enemyShipsNumber = generator.Next(enemyShipsCount) + 2;
                        createEnemyBullet(enemyShips[enemyShipsNumber]);
                    }
                    // When the boss class reports the boss dead, every remaining part explodes,
                    // the player is healed to full, ship 0 throws a mine ring, and level 5 marks
                    // the game as completed.
                    if (bossIsAlive == false)
                    {
                        bossState = "DEAD";
                        playerShip.setHealth(1500);
                        for (int index = 0; index < enemyShips.Count; index++)
                        {
                            enemyShips[index].setSpaceShipStatus("DEAD");
                            spaceShipExplosion(enemyShips[index]);
                        }
                        explodeMine(0);
                        if (currentLevel == 5)
                        {
                            gameCompleted = true;
                        }
                    }
                }
            }
            else
            {
                // With the field empty the phase becomes "DEAD", which lets updateGame move to the
                // next level.
                bossState="DEAD"; 
            }
        }
        /// <summary>
        /// Update all game objects, power ups and state
        /// calls the clean dead up at the begining
        /// </summary>
        public void updateGame()
        {
            // Cleanup runs first, so objects marked dead during the last frame are removed before
            // anything moves or is drawn.
            checkBulletsOffScreen();
            clearDeadBullets();
            clearDeadEnemies();
            clearPointLabels();
            gamePad1Rumble.update();
            // Only one life is granted per frame, but each grant raises the threshold by 150000.
            if (playerScore >= newLifeScore)
            {
                lives++;
                newLifeScore = newLifeScore + 150000;
            }
            // The layers scroll at 4, 5 and 6 pixels per frame to give depth.
            scrollBackGroundStars(starPositions1, 4);
            scrollBackGroundStars(starPositions2, 5);
            scrollBackGroundStars(starPositions3, 6);
            for (int bulletIndex = 0; bulletIndex < playerBullets.Count; bulletIndex++)
            {
                playerBullets[bulletIndex].updateBullet();
            }
            for (int bulletIndex = 0; bulletIndex < enemyBullets.Count; bulletIndex++)
            {
                enemyBullets[bulletIndex].updateBullet();
            }
            for (int bulletIndex = 0; bulletIndex < explosionParticles.Count; bulletIndex++)
            {
                explosionParticles[bulletIndex].updateParticle();
            }
            for (int index = 0; index < pointLabels.Count; index++)
            {
                pointLabels[index].update();
            }
            if (particlePointsLabel.getToDisplayPoints())
            {
                particlePointsLabel.update();
            }
            // Input, enemy movement, power-up movement and all collisions only run while the
            // player is alive; bullets and particles keep moving during the death pause.
            if (playerShip.getSpaceShipStatus() == "ALIVE")
            {
                gameControls();                                //check for movement and control related events and keypresses
                playerShip.updateSpaceShip();                  //update the players ship position
                // Normal waves only move outside boss phases; boss parts are moved by
                // playBossIntro and updateBoss instead.
                if (bossState == "false")
                {
                    updateEnemyShips();                        //check enemy ship status and behaviours
                }
                for (int index = 0; index < powerUps.Count; index++)
                {
                    powerUps[index].updateBullet();
                }
                playerBulletsCollisionDetection();
                enemyBulletsCollisionDetection();
                enemyCollisionDetection();
                powerUpCollisionDetection();
                particleCollisionDetection();

                // Health at 0 costs a life immediately and explodes the ship; if that was the last
                // life and a continue remains, it buys 3 more lives. The ship stays dead until the
                // particles clear.
                if (playerShip.getHealth() <= 0 && lives > 0)                       //lose a life and destroy ship
                {                    
                    spaceShipExplosion(playerShip);
                    playerShip.setHealth(1500);
                    lives = lives - 1;
                    if (lives < 1 && continues > 0)
                    {
                        lives = 3;
                        continues = continues - 1;
                    }
                }
                // The next story level loads only once the boss is dead and no particles, enemy
                // bullets or ships remain; level 5 is the last, so its end goes through
                // gameCompleted instead.
                if (explosionParticles.Count == 0 && enemyBullets.Count == 0 && enemyShips.Count == 0 && bossState == "DEAD")
                {
                    if (currentLevel < lastLevel && storyMode)                         //play all levels in story mode and return to title screen in others
                    {
                        if (currentLevel == 1)
                        {
                            weaponPowerLevel = previousPowerLevel;
                        }
                        currentLevel++;
                        loadLevel();
                        bossState = "false";
                    }
                   
                }
            }
            else if (playerShip.getSpaceShipStatus() == "DEAD" && explosionParticles.Count == 0)
            {
                // Waits for every particle to disappear before respawning or ending the game, so
                // the explosion plays out in full; game over only follows when both lives and
                // continues are 0.
                if (lives > 0)
                {
                    spawnPlayer();
                }
                else if (lives == 0 && continues == 0)
                {
                    gameState = "game over";
                    playMusic(5);
                }
            }
            // The ending also waits for particles and enemy bullets to clear; story runs play the
            // outro, and single-level runs go straight to name entry.
            if (gameCompleted && explosionParticles.Count == 0 && enemyBullets.Count == 0)
            {
                if (storyMode)
                {
                    MediaPlayer.Stop();
                    videoPlayer.Play(outro);
                    gameState = "playing video";
                }
                else
                {
                    gameState = "game over";
                    playMusic(5);
                }
            }
            // An empty wave starts the boss in story mode; a single-level run has no boss, so
            // clearing the wave completes it.
            if (enemyShips.Count == 0 && bossState == "false")
            {
                if (storyMode)
                {
                    if (gameCompleted == false)
                    {
                        loadBoss();
                        bossState = "intro";
                        playMusic((currentLevel - 1));

                    }
                }
                else
                {
                    //story mode is false
                    gameCompleted = true;
                }
            }
            // These checks follow the ones above, so a boss loaded this frame also gets its first
            // intro step this frame.
            if (bossState == "intro")
            {
                playBossIntro();
            }
            if (bossState == "fighting")
            {
                updateBoss();
            }
            if (gameState == "playing video" || gameState == "game over" || gameState == "game paused")
            {
                gamePad1Rumble.stopRumble();
            }
        }
        /// <summary>
        /// check if the files to hold the scores exist
        /// if they are not available then the files are created,
        /// if the storage device is not available it is initialised
        /// </summary>
        public void checkIfFilesExist()
        {
            try
            {
                // Once the score files are found or created, filesExists skips the check on later
                // calls.
                if (filesExists == false)
                {
                    if (saveDevice.FileExists("NeonPrime_Save", "NeonPrime_HighScores1.dat") == false)
                    {
                        gameHighScores.createFiles(saveDevice);
                    }
                    filesExists = true;
                }
                
            }
            catch
            {
                // A storage failure, such as having no device yet, starts EasyStorage once;
                // checkStorage blocks further attempts until a caller sets it to true again.
                if (checkStorage)
                {
                    initialiseStorage();
                    checkStorage = false;
                    filesExists = false;
                }
            };
        }
        /// <summary>
        /// Setup for the main menu to the state where its options can be selected
        /// </summary>
        public void updateMainMenu()
        {
            // Runs every frame on the main menu, so storage is set up before the player reaches
            // the scores or finishes a game.
            checkIfFilesExist();
            menuButtons = menuControls(5, menuButtons);
        }
        /// <summary>
        /// Default for state updates, check for exit to main and render
        /// </summary>
        public void updateLevelSelectMenu()
        {
            // 1 is the last index of the two overlay buttons.
            levelSelectButtons = levelSelectMenuControls(1, levelSelectButtons);
        }
        /// <summary>
        /// Pause menu update during play
        /// </summary>
        public void updatePauseMenu()
        {
            gamePad1Rumble.stopRumble();
            // Menu input is ignored while the Guide is open, so navigating the Guide does not also
            // move the pause menu.
            if (Guide.IsVisible == false)
            {
                pauseButtons = menuControls(1, pauseButtons);
            }
        }
        /// <summary>
        /// Run the menu controls for the level select buttons
        /// </summary>
        public void updateLevelMenu()
        {
            // Drives the level-select buttons through the shared main menu handler, with 1 as the
            // last index.
            levelSelectButtons = menuControls(1, levelSelectButtons);
        }
        /// <summary>
        /// Main Update contoller
        /// </summary>
        /// <param name="gameTime">Time since last update to frame</param>
        protected override void Update(GameTime gameTime)
        {
            if (Guide.IsVisible)
            {
                marketplaceLoginError = false;
            }
            // gameState picks one handler per frame; the credits, details and highscores screens
            // share creditsControls, "game over" is the name-entry screen, and a value with no
            // case does nothing.
            switch (gameState)
            {
                case "start game":
                    startGame();
                    break;
                case "playing video":
                    updateVideo();
                    break;
                case "playing game":
                    updateGame();
                    break;
                case "level select":
                    updateLevelSelectMenu();
                    break;
                case "level menu":
                    levelMenuControls();
                    break;
                case "main menu":
                    updateMainMenu();
                    break;
                case "game paused":
                    updatePauseMenu();
                    break;
                case "credits":
                    creditsControls();
                    break;
                case "details":
                    creditsControls();
                    break;
                case "highscores":
                    creditsControls();
                    break;
                case "game over":
                    enterScoreControls();
                    break;
                case "exit":
                    this.Exit();
                    break;
            }
            soundControls();
            base.Update(gameTime);
        }
        /// <summary>
        /// Game render to screen
        /// </summary>
        public void drawGame()
        {
            Vector2 origin; origin = new Vector2();
            // Draw order is back to front: stars, debris, labels, enemy bullets, power-ups,
            // enemies, player bullets, player, side panels, then the HUD on top.
            spriteBatch.Begin();
            int screenWidth = graphics.GraphicsDevice.DisplayMode.Width;
            int screenHeight = graphics.GraphicsDevice.DisplayMode.Height;
            foreach (Vector2 GameStar in starPositions1)
            {
                spriteBatch.Draw(starBackground1, new Vector2((GameStar.X+xOffSet), (GameStar.Y+yOffSet)), null, Color.White, 0.0f, new Vector2(0.0f, 0.0f), 1.0f, 0, 0);
            }
            foreach (Vector2 GameStar in starPositions2)
            {
                spriteBatch.Draw(starBackground2, new Vector2((GameStar.X+xOffSet), (GameStar.Y + yOffSet)), null, Color.White, 0.0f, new Vector2(0.0f, 0.0f), 1.0f, 0, 0);
            }
            foreach (Vector2 GameStar in starPositions3)
            {
                spriteBatch.Draw(starBackground3, new Vector2((GameStar.X + xOffSet), (GameStar.Y + yOffSet)), null, Color.White, 0.0f, new Vector2(0.0f, 0.0f), 1.0f, 0, 0);
            }
            Vector2 position;
            if (explosionParticles.Count > 0)
            {
                for (int index = 0; index < explosionParticles.Count; index++)
                {
                    position = explosionParticles[index].getPosition();
                    position.X =position.X+ xOffSet;
                    position.Y = position.Y + yOffSet;
                    spriteBatch.Draw(explosionParticles[index].getTexture(), position, explosionParticles[index].getParticleColour());
                }
            }
            if (particlePointsLabel.getToDisplayPoints())
            {
                position = particlePointsLabel.getPosition();
                position.X = position.X + xOffSet;
                position.Y = position.Y + yOffSet;
                spriteBatch.DrawString(font, particlePointsLabel.getPoints().ToString(), position, particlePointsLabel.getColour());
            }
            for (int index = 0; index < pointLabels.Count; index++)
            {
                position = pointLabels[index].getPosition();
                position.X = position.X + xOffSet;
                position.Y = position.Y + yOffSet;
                string points = pointLabels[index].getPoints().ToString();
                if (combinationRatio > 1)
                {
                    position.X = position.X-25;
                    points = points + " X "+ combinationRatio.ToString();
                }
                spriteBatch.DrawString(font, points, position, pointLabels[index].getColour());
                
            }
            if (enemyBullets.Count > 0)
            {
                for (int index = 0; index < enemyBullets.Count; index++)
                {
                    position = enemyBullets[index].getPosition();
                    position.X = position.X + xOffSet;
                    position.Y = position.Y + yOffSet;
                    origin = enemyBullets[index].getImageCenterPosition();
                    // Rotations are stored in degrees, and dividing by 57.29578 (180 over pi)
                    // gives the radians SpriteBatch expects, turning each sprite about its image
                    // centre.
                    spriteBatch.Draw(enemyBullets[index].getTexture(), position, null, Color.White, enemyBullets[index].getOrientation()/57.29578f, origin, 1.0f, 0, 0);
                }
            }
            if (powerUps.Count > 0)
            {
                for (int index = 0; index < powerUps.Count; index++)
                {
                    position = powerUps[index].getPosition();
                    position.X = position.X + xOffSet;
                    position.Y = position.Y + yOffSet;
                    origin = powerUps[index].getImageCenterPosition();
                    spriteBatch.Draw(powerUps[index].getTexture(), position, null, Color.White, powerUps[index].getOrientation() / 57.29578f, origin, 1.0f, 0, 0);
                }
            }
            if (enemyShips.Count > 0)
            {
                Color enemyColor;
                for (int index = 0; index < enemyShips.Count; index++)
                {
                    enemyColor = Color.White;
                    if (enemyShips[index].getTakingDamage())
                    {
                        enemyColor = Color.Gray;
                    }
                    // Ships more than 30 pixels above the top are not drawn, except boss parts,
                    // which are drawn wherever they are.
                    if (enemyShips[index].getPosition().Y > -30 || enemyShips[index].getSpaceShipStatus() =="boss")
                    {
                        position = enemyShips[index].getPosition();
                        position.X = position.X + xOffSet;
                        position.Y = position.Y + yOffSet;
                        origin = enemyShips[index].getImageCenterPosition();
                        spriteBatch.Draw(enemyShips[index].getTexture(), position, null, enemyColor, enemyShips[index].getOrientation() / 57.29578f, origin, 1.0f, 0, 0);
                    }
                }
            }
            if (playerBullets.Count > 0)//check for bullets on screen, then count them and move the position
            {                //draw the bullets onto the working texture
                for (int index = 0; index < playerBullets.Count; index++)
                {
                    position = playerBullets[index].getPosition();
                    position.X = position.X + xOffSet;
                    // Player bullets are drawn 6 pixels above their stored position and from the
                    // top-left, without rotation.
                    position.Y = position.Y + (yOffSet - 6);
                    spriteBatch.Draw(playerBullets[index].getTexture(),position, Color.White);
                }
            }
            Color playerColor;
            if (playerShip.getSpaceShipStatus() == "ALIVE")
            {
                playerColor = Color.White;
                if (playerShip.getTakingDamage())
                {
                    playerColor = Color.Gray;
                }
                position = playerShip.getPosition();
                position.X = position.X + xOffSet;
                position.Y = position.Y + yOffSet;
                origin = playerShip.getImageCenterPosition();
                spriteBatch.Draw(playerShip.getTexture(), position, null, playerColor, playerShip.getOrientation(), origin, 1.0f, 0, 0);
            }
            // The side panels are drawn after the play objects, so they cover anything in the
            // margins either side of the field.
            spriteBatch.Draw(backGround, new Vector2((-60 + xOffSet), (0)), Color.White);
            spriteBatch.Draw(backGround, new Vector2((870 + xOffSet), (0)), Color.White);            
            spriteBatch.Draw(healthBarBackgroundTexture, new Vector2((13 + highestYPosition + xOffSet), (183 + yOffSet)), Color.White);
            drawPlayersHealthBar();
            // The boss health bar only appears while bosses 3-5 are being fought.
            if (bossState == "fighting" && currentLevel > 2)
            {
                drawBossHealthBar();
            }
            // The purchase prompt appears over play whenever the game is running as a trial.
            if (Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode)
            {
                spriteBatch.Draw(purchaseGame, position: new Vector2(550, 50), color: Color.White);
            }
            spriteBatch.Draw(scoreText, new Vector2((13 + highestYPosition + xOffSet), (60 + yOffSet)), Color.White);
            spriteBatch.DrawString(font, playerScore.ToString(), new Vector2((13 + highestYPosition + xOffSet), (80 + yOffSet)), Color.LightGreen);
            spriteBatch.Draw(livesText, new Vector2((15 + highestYPosition + xOffSet), (110 + yOffSet)), Color.White);
            spriteBatch.DrawString(font, lives.ToString(), new Vector2((15 + highestYPosition + xOffSet), (130 + yOffSet)), Color.LightGreen);
            spriteBatch.Draw(healthText, new Vector2((13 + highestYPosition + xOffSet), (160 + yOffSet)), Color.White);
            spriteBatch.Draw(continuesText, new Vector2((870 + xOffSet), (60 + yOffSet)), Color.White);
            spriteBatch.DrawString(font, continues.ToString(), new Vector2((930 + xOffSet), (80 + yOffSet)), Color.LightGreen);
            spriteBatch.End();
        }
        /// <summary>
        /// Rebuild the player's name from the entered characters
        /// </summary>
        public string getPlayersName()
        {
            string playerName = "";
            // Joins the slots in order and stops early only at a slot holding "\0"; slots holding
            // the empty string add nothing to the name.
            for (int index = 0; index < playersName.Length; index++)
            {
                if (playersName[index] == "\0")
                {
                    break;
                }
                else
                {
                    playerName = playerName + playersName[index];
                }
            }
            return playerName;
        }
        /// <summary>
        /// Main menu screen
        /// </summary>
        public void drawMainMenu()
        {
            float gSR = 1;
            spriteBatch.Begin();
            spriteBatch.Draw(gameTitle, new Vector2(0, highestYPosition), null, Color.White, 0.0f, new Vector2(0.0f, 0.0f), gSR, 0, 0);
            if (Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode)
            {
                spriteBatch.Draw(purchaseGame1, new Vector2(550, 220), null, Color.White, 0.0f, new Vector2(0.0f, 0.0f), gSR, 0, 0);
            }
            // The selected button is drawn 20 pixels further left to mark it.
            for (int index = 0; index < (menuButtons.Length); index++)
            {
                Vector2 menuPosition = menuButtons[index].getPosition();
                if (menuButtons[index].getIsSelected())
                {
                    menuPosition.X = menuPosition.X - 20;
                }
                spriteBatch.Draw(menuButtons[index].getTexture(), new Vector2(((menuPosition.X)* gSR)+xOffSet, (menuPosition.Y) * gSR), null, Color.White, 0.0f, new Vector2(0.0f, 0.0f), gSR, 0, 0);
            }
            if (marketplaceLoginError)
            {
                // A black strip cropped from the health bar texture sits behind the two message
                // lines.
                Rectangle sourcebRectangle = new Rectangle(0, 0, 700, 80);
                spriteBatch.Draw(healthBarTexture, new Vector2(290, 190), sourcebRectangle, Color.Black);
                spriteBatch.DrawString(scoreFont, "You need to be signed into Xbox Live and have", new Vector2(305, 190), Color.LightGreen);
                spriteBatch.DrawString(scoreFont, "content purchasing privileges to buy this game", new Vector2(305, 220), Color.LightGreen);
            }
            spriteBatch.End();
        }
        /// <summary>
        /// Pause Menu screen
        /// </summary>
        public void drawPauseMenu()
        {
            int screenWidth = 0;          
            float gSR = 1;
            // Scaling only happens when gameVersion is not "XBOX" and the display differs from
            // 1024x600; otherwise gSR stays 1.
            if (graphics.GraphicsDevice.DisplayMode.Width != 1024 && graphics.GraphicsDevice.DisplayMode.Height != 600 && gameVersion != "XBOX") //this is so if we need to change the aspect ration for the inde version if required-not needed for 720 assets and game plan
            {
                screenWidth = graphics.GraphicsDevice.DisplayMode.Width;
                gSR = screenWidth / gameResolution.X;
            }
            spriteBatch.Begin();
            for (int index = 0; index < (pauseButtons.Length); index++)
            {
                Vector2 menuPosition = pauseButtons[index].getPosition(); //selected index gets rendered differently
                if (pauseButtons[index].getIsSelected())
                {
                    menuPosition.X = menuPosition.X - 20;
                }
                spriteBatch.Draw(pauseButtons[index].getTexture(), new Vector2(((menuPosition.X) * gSR) + xOffSet, (menuPosition.Y) * gSR), null, Color.White, 0.0f, new Vector2(0.0f, 0.0f), gSR, 0, 0);
            }
            if (marketplaceLoginError)
            {
                Rectangle sourcebRectangle = new Rectangle(0, 0, 700, 80);
                spriteBatch.Draw(healthBarTexture, new Vector2(290, 40), sourcebRectangle, Color.Black);
                spriteBatch.DrawString(scoreFont, "You need to be signed into Xbox Live and have", new Vector2(305, 50), Color.LightGreen);
                spriteBatch.DrawString(scoreFont, "content purchasing privileges to buy this game", new Vector2(305, 80), Color.LightGreen);
            }
            spriteBatch.End();
        }
        /// <summary>
        /// Level play, select one of 10 permanent levels or toggle for story or high score
        /// screens
        /// </summary>
        public void drawLevelSelectMenu()
        {
            float gSR = 1;
            spriteBatch.Begin();
            // A black panel cropped from the health bar texture sits behind the overlay buttons.
            Rectangle sourcebRectangle = new Rectangle(0, 0, 305, 150);
            spriteBatch.Draw(healthBarTexture, new Vector2((495), (225)), sourcebRectangle, Color.Black);
            for (int index = 0; index < (levelSelectButtons.Length); index++)
            {
                Vector2 menuPosition = levelSelectButtons[index].getPosition();
                if (levelSelectButtons[index].getIsSelected())
                {
                    menuPosition.X = menuPosition.X - 20;
                }
                spriteBatch.Draw(levelSelectButtons[index].getTexture(), new Vector2(((menuPosition.X) * gSR) + xOffSet, (menuPosition.Y) * gSR), null, Color.White, 0.0f, new Vector2(0.0f, 0.0f), gSR, 0, 0);

            }
            spriteBatch.End();
        }
        /// <summary>
        /// Create the credits screen
        /// </summary>
        public void drawCredits()
        {
            float gSR = 1;
            spriteBatch.Begin(); 
            spriteBatch.Draw(creditsDetails, new Vector2(0, 0), null, Color.White, 0.0f, new Vector2(0.0f, 0.0f), gSR, 0, 0);
            spriteBatch.End();

        }
        /// <summary>
        /// Create the instructions screen
        /// </summary>
        public void drawDetails()
        {
            float gSR = 1;
            spriteBatch.Begin(); 
            spriteBatch.Draw(instructions, new Vector2(0, 0), null, Color.White, 0.0f, new Vector2(0.0f, 0.0f), gSR, 0, 0);
            spriteBatch.End();
        }
        /// <summary>
        /// Create the enter name screen shown at the end of the game
        /// </summary>
        public void drawEnterName()
        {
            spriteBatch.Begin(); 
            if (gameCompleted)
            {
                spriteBatch.Draw(gameCompleteTitle, new Vector2(xOffSet, (50 + highestYPosition)), null, Color.White, 0.0f, new Vector2(0.0f, 0.0f), 1, 0, 0);
            }
            else
            {
                spriteBatch.Draw(gameOverTitle, new Vector2(xOffSet, (50 + highestYPosition)), null, Color.White, 0.0f, new Vector2(0.0f, 0.0f), 1, 0, 0);
            }
            // Ten slots, 50 pixels apart, with an underscore under the slot the cursor is on.
            for (int index = 0; index < (playersName.Length); index++)
            {
                spriteBatch.DrawString(gameOverFont, playersName[index], position: new Vector2((260 +((index)*50)+xOffSet), 450), color: Color.LightGreen);
            }
            spriteBatch.DrawString(gameOverFont, "_", position: new Vector2((261 + (namePosition * 50)+xOffSet), 455), color: Color.LightGreen);
            spriteBatch.DrawString(gameOverFont, playerScore.ToString(), position: new Vector2((340 + xOffSet), 360), color: Color.LightGreen);
            spriteBatch.End();
        }
        /// <summary>
        /// High score screen - names of players and points scored
        /// </summary>
        public void drawHighScores()
        {
            float gSR = 1;
            string[] position = { "1st", "2nd", "3rd", "4th", "5th", "6th", "7th", "8th", "9th", "10th" };
            spriteBatch.Begin(); 
            spriteBatch.Draw(highScoreBoard, new Vector2(xOffSet, (highestYPosition + 60)), null, Color.White, 0.0f, new Vector2(0.0f, 0.0f), gSR, 0, 0);
            spriteBatch.DrawString(scoreFont, "Position", position: new Vector2(245 * gSR + xOffSet, (165 + highestYPosition)), color: Color.White);
            spriteBatch.DrawString(scoreFont, "Name", position: new Vector2(462 * gSR + xOffSet, (165 + highestYPosition)), color: Color.White);
            spriteBatch.DrawString(scoreFont, "Score", position: new Vector2(645 * gSR + xOffSet, (165 + highestYPosition)), color: Color.White);
            // Rows are 35 pixels apart; the rank labels cover ten rows, so the loaded table is
            // expected to hold at most ten names, with a score for each name.
            for (int index = 0; index < playerScoresName.Count; index++)
            {
                spriteBatch.DrawString(scoreFont, position[index], position: new Vector2(270 * gSR + xOffSet, (210 + highestYPosition + (35 * index))), color: Color.LightGreen);
                spriteBatch.DrawString(scoreFont, playerScoresName[index], position: new Vector2(470 * gSR + xOffSet, (210 + highestYPosition + (35 * index))), color: Color.LightGreen);
                spriteBatch.DrawString(scoreFont, playerScores[index].ToString(), position: new Vector2(650 * gSR + xOffSet, (210 + highestYPosition + (35 * index))), color: Color.LightGreen);
            }
            spriteBatch.End();
        }
        /// <summary>
        /// Level select screen method
        /// </summary>
        public void drawLevelMenu()
        {
            float gSR = 1;
            spriteBatch.Begin(); 
            spriteBatch.Draw(gameTitle, new Vector2(0, highestYPosition), null, Color.White, 0.0f, new Vector2(0.0f, 0.0f), gSR, 0, 0);
            spriteBatch.Draw(gameLevelsTitle, new Vector2((260 * gSR) + xOffSet, (310 + highestYPosition) * gSR), null, Color.White, 0.0f, new Vector2(0.0f, 0.0f), gSR, 0, 0);
            spriteBatch.Draw(extraLevelsTitle, new Vector2((260 * gSR) + xOffSet, (470 + highestYPosition) * gSR), null, Color.White, 0.0f, new Vector2(0.0f, 0.0f), gSR, 0, 0);

            // Rows are drawn at Y 400 and 560 whatever Y each button stores; only the buttons' X
            // positions are used.
            int negativePos = 400;
            for (int indexY = 0; indexY < 2; indexY++)
            {
                for (int indexX = 0; indexX < 5; indexX++)
                {
                    spriteBatch.Draw(levelButtons[indexX, indexY].getTexture(), new Vector2((levelButtons[indexX, indexY].getPosition().X * gSR) + xOffSet, (negativePos)), null, Color.White, 0f, new Vector2(0f, 0f), gSR, SpriteEffects.None, 0f);
                }
                negativePos = negativePos + 160;
            }
            spriteBatch.End();
        }
        /// <summary>
        /// Draw the current frame of the playing video
        /// </summary>
        public void drawVideo()
        {
            spriteBatch.Begin();
            int xPos = 10;
            int yPos = 0;
            int videoWidth = 0;
            int videoHeight = 0;
            // Each video frame is stretched to the 1280x720 back buffer size, shifted 10 pixels
            // right.
            videoHeight = graphics.PreferredBackBufferHeight;
            videoWidth = graphics.PreferredBackBufferWidth;

            if (videoPlayer.State == MediaState.Playing)
            {
                spriteBatch.Draw(videoPlayer.GetTexture(), new Rectangle(xPos, yPos, videoWidth, videoHeight), Color.White);
            }
            spriteBatch.End();
        }
        /// <summary>
        /// Core render manager that switches based on the state of the game
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice device = graphics.GraphicsDevice;
            device.Clear(Color.Black);
            // The screen is cleared to black first; level select draws the grid under its overlay,
            // and the pause menu draws the frozen game beneath its buttons.
            switch (gameState)
            {
                case "playing game":
                    drawGame();
                    break;
                case "playing video":
                    drawVideo();
                    break;
                case "level menu":
                    drawLevelMenu();
                    break;
                case "level select":
                    drawLevelMenu();
                    drawLevelSelectMenu();
                    break;
                case "main menu":
                    drawMainMenu();
                    break;
                case "credits":
                    drawCredits();
                    break;
                case "details":
                    drawDetails();
                    break;
                case "highscores":
                    drawHighScores();
                    break;
                case "game over":
                    drawEnterName();
                    break;
                case "game paused":
                    drawGame();
                    drawPauseMenu();
                    break;
            }
            base.Draw(gameTime);
        }
        #endregion
    }
}
