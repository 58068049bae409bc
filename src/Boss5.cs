/*
 * Sets up and animates a boss fight whose ships share one list. loadBoss fills it with the boss at
 * index 0, an eye, a head, single enemy11 and enemy9 ships, a ring of sixteen enemy8 ships, pairs
 * of enemy12 and enemy2 ships and nine ships named hero, and updateBoss moves them once per frame.
 * The boss creeps sideways at 0.1 pixel per update. The eye spins and sits 100 pixels above the
 * boss, and its spin sets the angle at which the enemy8 ring is placed. checkSpawnBullet paces
 * firing from the counter updateBoss advances, and every 51 shots updateBoss adds four falling
 * enemy1 mines.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace NeonPrime
{
    public class Boss5
    {
        /// <summary>
        /// Number of updates required before a shot; loadBoss sets it to 10, so checkSpawnBullet
        /// fires once every 11 updates.
        /// </summary>
        private int bulletSpawnTime;
        private int spawnTime;
        private string direction;
        /// <summary>
        /// Counts shots reported by checkSpawnBullet; once it exceeds 50, updateBoss spawns four
        /// mines and resets it to 0.
        /// </summary>
        private int spawnNumber;
        private Calculations gameCalculations = new Calculations();
        /// <summary>
        /// Holds all ships of the fight. Index 0 must hold the boss, which updateBoss uses as the
        /// anchor for most of the others.
        /// </summary>
        private List<SpaceShip> enemySpaceShips = new List<SpaceShip>();
        private List<Bullet> enemyBullets = new List<Bullet>();

        /// <summary>
        /// Texture for the spawned mines; it must be set through setMineWeaponTexture before the
        /// first wave.
        /// </summary>
        private Texture2D mineWeapon;

        public Boss5()
        {
            spawnTime = 0;
            spawnNumber = 0;
        }

        /// <summary>
        /// Builds the boss body with 5000 health at the given point, and resets spawnNumber and the
        /// sweep direction.
        /// </summary>
        public SpaceShip createBoss(int xPosition, int yPosition)
        {
            SpaceShip tempEnemy = new SpaceShip();
            int health = 5000;
            spawnNumber = 0;

            direction = "right";

            //Sets the sprites name, status and position
            tempEnemy.setSpaceShipStatus("boss");
            tempEnemy.setSpaceShipName("boss5");
            tempEnemy.setHealth(health);
            tempEnemy.setExplosionColour(new Color(255, 255, 0)); //Yellow

            Vector2 tempPosition = new Vector2();
            tempPosition.X = xPosition;
            tempPosition.Y = yPosition;
            tempEnemy.setPosition(tempPosition);
            tempEnemy.setHealth(health);

            tempEnemy.setWayPoint(0);
            tempEnemy.setDoesAim(false);

            return tempEnemy;
        }

        public void setMineWeaponTexture(Texture2D newTexture)
        {
            mineWeapon = newTexture;
        }

        /// <summary>
        /// Builds the head with 6000 health and 10000 points; checkBossIsAlive searches for its
        /// bosshead status.
        /// </summary>
        public SpaceShip createBossHead(int xPosition, int yPosition)
        {
            SpaceShip tempEnemy = new SpaceShip();
            int health = 6000;

            //Sets the sprites name, status and position
            tempEnemy.setSpaceShipStatus("bosshead");
            tempEnemy.setSpaceShipName("bosshead4");
            tempEnemy.setHealth(health);
            tempEnemy.setPoints(10000);

            tempEnemy.setExplosionColour(new Color(255, 255, 0)); //Yellow

            Vector2 tempPosition = new Vector2();
            tempPosition.X = xPosition;
            tempPosition.Y = yPosition;
            tempEnemy.setPosition(tempPosition);
            tempEnemy.setHealth(health);

            tempEnemy.setWayPoint(0);
            tempEnemy.setDoesAim(false);

            return tempEnemy;
        }

        /// <summary>
        /// Returns true while any entry has status bosshead. It returns false for an empty list, or
        /// once the head is marked DEAD or its status is otherwise changed.
        /// </summary>
        public bool checkBossIsAlive()
        {
            bool bossAlive = false;
            
            for (int i = 0; i < enemySpaceShips.Count; i++)
            {
                String characterType = enemySpaceShips[i].getSpaceShipStatus();

                if (characterType == "bosshead")
                {
                    bossAlive = true;
                }
            }

            return bossAlive;
        }

        /// <summary>
        /// Fires once spawnTime passes bulletSpawnTime, then resets spawnTime and counts the shot.
        /// With bulletSpawnTime at 10, that is every 11th update if called once per update, so a
        /// mine wave comes about every 561 updates.
        /// </summary>
        public bool checkSpawnBullet()
        {
            bool spawnBullet = false;

            if (spawnTime > bulletSpawnTime)
            {
                spawnBullet = true;
                spawnTime = 0;
                spawnNumber++;
            }

            return spawnBullet;
        }

        /// <summary>
        /// Builds a ship with a default of 500 health and 200 points. The given point is stored as
        /// the target, and the ship starts 250 pixels higher, so with the boss at (500, -2320) a
        /// ship made here starts at (500, -2570) until updateBoss moves it.
        /// </summary>
        public SpaceShip createEnemy(String characterType, int xPosition, int yPosition)
        {
            int health = 500;
            int points = 200;
            SpaceShip tempEnemy = new SpaceShip();

            //Sets the sprites name, status and position
            tempEnemy.setSpaceShipStatus(characterType);
            tempEnemy.setSpaceShipName(characterType);
            tempEnemy.setHealth(health);

            Vector2 tempTargetPosition = new Vector2();
            tempTargetPosition.X = xPosition;
            tempTargetPosition.Y = yPosition;
            tempEnemy.setTargetPosition(tempTargetPosition);

            Vector2 tempPosition = new Vector2();
            yPosition = yPosition - 250;
            tempPosition.X = xPosition;
            tempPosition.Y = yPosition;
            tempEnemy.setPosition(tempPosition);
            tempEnemy.setHealth(health);
            tempEnemy.setPoints(points);

            return tempEnemy;
        }

        /// <summary>
        /// Returns the live list, so changes the caller makes are seen by updateBoss.
        /// </summary>
        public List<SpaceShip> getBoss()
        {
            return enemySpaceShips;
        }

        /// <summary>
        /// Replaces the list; the new list must hold the boss at index 0.
        /// </summary>
        public void setBoss(List<SpaceShip> newBoss)
        {
            enemySpaceShips = newBoss;
        }

        /// <summary>
        /// Clears and rebuilds the fight in a fixed order: boss at 0, eye 1, head 2, enemy11 3,
        /// enemy9 4, enemy8 5 to 20, enemy12 21 and 22, enemy2 23 and 24, then nine hero ships at
        /// 25 to 33, 34 entries in all. The eye must come before the head and the ring, because
        /// updateBoss lets the eye change the shared position and angle that those later entries
        /// read.
        /// </summary>
        public void loadBoss()
        {
            direction = "right";
            bulletSpawnTime = 10;

            enemySpaceShips.Clear();

            SpaceShip tempEnemy;
            int xPosition;
            int yPosition;
            String characterType;


            String[] enemyNumber = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15", "16"};

            // Every ship except the heroes is created at the boss's point (500, -2320), a much
            // smaller y than the heroes' spawn points.
            yPosition = -2320;
            xPosition = 500;

            tempEnemy = createBoss(xPosition, yPosition);
            enemySpaceShips.Add(tempEnemy);

            characterType = "bosseye";
            // The eye takes createEnemy's 500 health and 200 points; its bosseye status drives the
            // spin in updateBoss.
            tempEnemy = createEnemy(characterType, xPosition, yPosition);
            tempEnemy.setSpaceShipName(characterType);
            tempEnemy.setSpaceShipStatus(characterType);
            enemySpaceShips.Add(tempEnemy);

            tempEnemy = createBossHead(xPosition, yPosition);
            enemySpaceShips.Add(tempEnemy);

            // A single enemy11 with a power-up, which updateBoss pins to the boss each frame.
            characterType = "enemy11";
            tempEnemy = createEnemy(characterType, xPosition, yPosition);
            tempEnemy.setExplosionColour(new Color(255, 106, 0)); //Orange
            tempEnemy.setDoesAim(true);
            tempEnemy.setContainsPowerUp(true);
            tempEnemy.setSpaceShipName(characterType);
            tempEnemy.setSpaceShipStatus(characterType);
            enemySpaceShips.Add(tempEnemy);

            characterType = "enemy9";
            tempEnemy = createEnemy(characterType, xPosition, yPosition);
            tempEnemy.setExplosionColour(new Color(255, 0, 149)); //PinkRed
            tempEnemy.setDoesAim(true);
            // Named 1, but no slot logic uses the name; updateBoss places it 135 pixels below the
            // boss.
            tempEnemy.setSpaceShipName("1");
            tempEnemy.setSpaceShipStatus(characterType);
            enemySpaceShips.Add(tempEnemy);

            characterType = "enemy8";

            // Sixteen enemy8 ships named 1 to 16 form the rotating ring, each with 800 health and
            // 300 points; indexes 0, 5, 10 and 15 carry power-ups.
            for (int i = 0; i < enemyNumber.Length; i++)
            {
                tempEnemy = createEnemy(characterType, xPosition, yPosition);

                tempEnemy.setExplosionColour(new Color(255, 0, 149)); //PinkRed

                //Set Power Ups
                switch (i)
                {

                    case 0:
                        tempEnemy.setContainsPowerUp(true);
                        break;
                    case 5:
                        tempEnemy.setContainsPowerUp(true);
                        break;
                    case 10:
                        tempEnemy.setContainsPowerUp(true);
                        break;
                    case 15:
                        tempEnemy.setContainsPowerUp(true);
                        break;
                }

                tempEnemy.setSpaceShipName(enemyNumber[i]);
                tempEnemy.setSpaceShipStatus(characterType);
                tempEnemy.setPoints((300));
                tempEnemy.setDoesAim(true);
                tempEnemy.setHealth(800);

                enemySpaceShips.Add(tempEnemy);
            }

            characterType = "enemy12";

            // Two enemy12 ships with 6000 health and no power-up, named 1 and 2 for the left and
            // right side.
            for (int i = 0; i < 2; i++)
            {
                tempEnemy = createEnemy(characterType, xPosition, yPosition);

                tempEnemy.setExplosionColour(new Color(255, 106, 0)); //Orange

                tempEnemy.setSpaceShipName(enemyNumber[i]);
                tempEnemy.setSpaceShipStatus(characterType);
                tempEnemy.setPoints((300));
                tempEnemy.setDoesAim(true);
                tempEnemy.setHealth(6000);

                enemySpaceShips.Add(tempEnemy);
            }

            characterType = "enemy2";

            // Two enemy2 ships with 4000 health, also named 1 and 2 for left and right, placed
            // wider and higher than the enemy12 pair.
            for (int i = 0; i < 2; i++)
            {
                tempEnemy = createEnemy(characterType, xPosition, yPosition);

                tempEnemy.setExplosionColour(new Color(255, 255, 0)); //Yellow

                tempEnemy.setSpaceShipName(enemyNumber[i]);
                tempEnemy.setSpaceShipStatus(characterType);
                tempEnemy.setPoints((300));
                tempEnemy.setDoesAim(true);
                tempEnemy.setHealth(4000);

                enemySpaceShips.Add(tempEnemy);
            }

            // Nine hero ships at fixed points with set orientations. They all share the name hero,
            // which updateBoss uses to move them, while their statuses hero1 to hero9 tell them
            // apart. Each starts 250 pixels above its given point, so hero1 starts at (700, -370).
            characterType = "hero1";
            tempEnemy = createEnemy(characterType, 700, -120);
            tempEnemy.setSpaceShipName("hero");
            tempEnemy.setSpaceShipStatus(characterType);
            tempEnemy.setOrientation(45);
            enemySpaceShips.Add(tempEnemy);

            characterType = "hero2";
            tempEnemy = createEnemy(characterType, 200, -50);
            tempEnemy.setSpaceShipName("hero");
            tempEnemy.setSpaceShipStatus(characterType);
            tempEnemy.setOrientation(75);
            enemySpaceShips.Add(tempEnemy);

            characterType = "hero3";
            tempEnemy = createEnemy(characterType, 400, -180);
            tempEnemy.setSpaceShipName("hero");
            tempEnemy.setSpaceShipStatus(characterType);
            tempEnemy.setOrientation(225);
            enemySpaceShips.Add(tempEnemy);

            characterType = "hero4";
            tempEnemy = createEnemy(characterType, 730, -380);
            tempEnemy.setSpaceShipName("hero");
            tempEnemy.setSpaceShipStatus(characterType);
            tempEnemy.setOrientation(125);
            enemySpaceShips.Add(tempEnemy);

            characterType = "hero5";
            tempEnemy = createEnemy(characterType, 330, -280);
            tempEnemy.setSpaceShipName("hero");
            tempEnemy.setSpaceShipStatus(characterType);
            tempEnemy.setOrientation(125);
            enemySpaceShips.Add(tempEnemy);

            characterType = "hero6";
            tempEnemy = createEnemy(characterType, 420, -510);
            tempEnemy.setSpaceShipName("hero");
            tempEnemy.setSpaceShipStatus(characterType);
            tempEnemy.setOrientation(325);
            enemySpaceShips.Add(tempEnemy);

            characterType = "hero7";
            tempEnemy = createEnemy(characterType, 720, -550);
            tempEnemy.setSpaceShipName("hero");
            tempEnemy.setSpaceShipStatus(characterType);
            tempEnemy.setOrientation(325);
            enemySpaceShips.Add(tempEnemy);

            characterType = "hero8";
            tempEnemy = createEnemy(characterType, 320, -600);
            tempEnemy.setSpaceShipName("hero");
            tempEnemy.setSpaceShipStatus(characterType);
            tempEnemy.setOrientation(35);
            enemySpaceShips.Add(tempEnemy);

            characterType = "hero9";
            tempEnemy = createEnemy(characterType, 600, -620);
            tempEnemy.setSpaceShipName("hero");
            // Only the last hero gets a red explosion and just 20 health; the others keep
            // createEnemy's 500.
            tempEnemy.setExplosionColour(new Color(255, 0, 0)); //Red
            tempEnemy.setSpaceShipStatus(characterType);
            tempEnemy.setOrientation(0);
            tempEnemy.setHealth(20);
            enemySpaceShips.Add(tempEnemy);
        }

        /// <summary>
        /// Advances the fight one frame. The boss's position and orientation are read from index 0
        /// before the loop. The boss branch moves the position; later, the eye branch shifts it up
        /// 100 and replaces the orientation with the eye's spin, so every entry after the eye is
        /// placed from those changed values. Mines spawned at the end join the list after the loop
        /// and first move on the next call.
        /// </summary>
        public void updateBoss()
        {
            spawnTime++;

            Vector2 tempPosition = new Vector2();
            Vector2 newPosition = new Vector2();
            Vector2 tempVelocity = new Vector2();

            int imageWidth;
            float orientation = 0;
            float turnAngle;
            String characterType;
            String characterNumber;
            float additionalOrientation = 0f;

            // Target coordinates for the mine wave at the end of the update.
            float xPosition = 0;
            float yPosition = 0;

            orientation = enemySpaceShips[0].getOrientation();
            tempPosition = enemySpaceShips[0].getPosition();

            for (int i = 0; i < enemySpaceShips.Count; i++)
            {
                characterType = enemySpaceShips[i].getSpaceShipStatus();
                
                if (characterType == "boss")
                {
                    // Edges are half the texture width from the boss's centre, so the boss needs a
                    // texture by the first update.
                    imageWidth = enemySpaceShips[i].getTexture().Width/2;

                    float leftPoint = tempPosition.X - imageWidth;
                    float rightPoint = tempPosition.X + imageWidth;

                    // Turns at x 170 on the left and x 860 on the right; the direction test keeps
                    // a flip from repeating while the boss is still past the edge.
                    if (leftPoint < 170 && direction == "left")
                    {
                        direction = "right";
                    }
                    else if (rightPoint > 860 && direction == "right")
                    {
                        direction = "left";
                    }

                    // A tenth of a pixel per update, so a 100 pixel move takes 1000 updates.
                    // Unlike the eye, the boss does not spin here.
                    float bossSpeed = 0.1f;

                    if (direction == "right")
                    {
                        tempPosition.X = tempPosition.X + bossSpeed;
                    }
                    else if (direction == "left")
                    {
                        tempPosition.X = tempPosition.X - bossSpeed;
                    }

                    enemySpaceShips[i].setPosition(tempPosition);
                }

                else if (characterType != "boss")
                {
                    // Each non-boss entry runs its own update before any pinning below overwrites
                    // its position.
                    enemySpaceShips[i].updateSpaceShip();
                    newPosition = enemySpaceShips[i].getPosition();
                    characterNumber = enemySpaceShips[i].getSpaceShipName();

                    // Uses the ship's own position after its update: a ship past y 720 is marked
                    // DEAD, though it stays in the list and may still be moved later in this
                    // frame.
                    if (enemySpaceShips[i].getPosition().Y > 720)
                    {
                        enemySpaceShips[i].setSpaceShipStatus("DEAD");
                    }

                    //SpaceShip 1
                    if (characterType == "enemy1" || characterType == "enemy4")
                    {
                        // enemy1 mines and any enemy4 fall an extra 2 pixels per update beyond
                        // their own movement.
                        newPosition = enemySpaceShips[i].getPosition();
                        newPosition.Y = newPosition.Y + 2f;
                        enemySpaceShips[i].setPosition(newPosition);
                    }

                    if (characterType == "enemy11")
                    {
                        // Places enemy11 exactly on the boss.
                        enemySpaceShips[i].setPosition(enemySpaceShips[0].getPosition());
                    }

                    if (characterType == "enemy9")
                    {
                        newPosition = enemySpaceShips[0].getPosition();
                        // Places enemy9 135 pixels below the boss's position.
                        newPosition.Y = newPosition.Y + 135f;

                        enemySpaceShips[i].setPosition(newPosition);
                    }

                    if (characterType == "enemy8")
                    {
                        //Set up spawn 1 points
                        if (characterNumber == "1")
                        {
                            // Name n gives an offset of (n - 1) × 22.5 degrees, spreading sixteen
                            // ships evenly around 360; name 9 sits at 180. An unknown name keeps
                            // the offset of the previous entry processed.
                            additionalOrientation = 0;
                        }
                        else if (characterNumber == "2")
                        {
                            additionalOrientation = 22.5f;
                        }
                        else if (characterNumber == "3")
                        {
                            additionalOrientation = 45;
                        }
                        else if (characterNumber == "4")
                        {
                            additionalOrientation = 67.5f;
                        }
                        else if (characterNumber == "5")
                        {
                            additionalOrientation = 90;
                        }
                        else if (characterNumber == "6")
                        {
                            additionalOrientation = 112.5f;
                        }
                        else if (characterNumber == "7")
                        {
                            additionalOrientation = 135;
                        }
                        else if (characterNumber == "8")
                        {
                            additionalOrientation = 157.5f;
                        }
                        else if (characterNumber == "9")
                        {
                            additionalOrientation = 180;
                        }
                        else if (characterNumber == "10")
                        {
                            additionalOrientation = 202.5f;
                        }
                        else if (characterNumber == "11")
                        {
                            additionalOrientation = 225;
                        }
                        else if (characterNumber == "12")
                        {
                            additionalOrientation = 247.5f;
                        }
                        else if (characterNumber == "13")
                        {
                            additionalOrientation = 270;
                        }
                        else if (characterNumber == "14")
                        {
                            additionalOrientation = 292.5f;
                        }
                        else if (characterNumber == "15")
                        {
                            additionalOrientation = 315;
                        }
                        else if (characterNumber == "16")
                        {
                            additionalOrientation = 337.5f;
                        }

                        // By this point orientation holds the eye's spin, not the boss's, because
                        // the eye at index 1 overwrote it earlier in the loop. The vector
                        // calculateVelocity returns for that angle, with 50 as the second
                        // argument, is added to the boss's position.
                        turnAngle = 50;
                        tempVelocity = gameCalculations.calculateVelocity(orientation + additionalOrientation, turnAngle);

                        newPosition = enemySpaceShips[0].getPosition();
                        newPosition.X = newPosition.X + tempVelocity.X;
                        newPosition.Y = newPosition.Y + tempVelocity.Y;
                        enemySpaceShips[i].setPosition(newPosition);
                    }

                    if (characterType == "enemy2")
                    {
                        newPosition = enemySpaceShips[0].getPosition();

                        if (characterNumber == "1")
                        {
                            // Name 1 goes 145 pixels left of the boss and name 2 the same distance
                            // right, both 70 above; any other name stays centred.
                            newPosition.X -= 145f;
                        }
                        else if (characterNumber == "2")
                        {
                            newPosition.X += 145f;
                        }

                        newPosition.Y -= 70f;

                        enemySpaceShips[i].setPosition(newPosition);
                    }

                    if (characterType == "enemy12")
                    {
                        newPosition = enemySpaceShips[0].getPosition();

                        if (characterNumber == "1")
                        {
                            // Same layout as enemy2 but closer: 100 pixels to each side and 45
                            // above.
                            newPosition.X -= 100f;
                        }
                        else if (characterNumber == "2")
                        {
                            newPosition.X += 100f;
                        }

                        newPosition.Y -= 45f;

                        enemySpaceShips[i].setPosition(newPosition);
                    }

                    if (characterType == "bosseye")
                    {
                        // Spins one degree per update, wrapping only above 360, and stores the
                        // result in the shared orientation that the enemy8 ring reads later in
                        // this loop.
                        orientation = enemySpaceShips[i].getOrientation();
                        orientation = orientation + 1;

                        if (orientation > 360)
                        {
                            orientation = orientation - 360;
                        }

                        enemySpaceShips[i].setOrientation(orientation);

                        // Shifts the shared tempPosition itself, so the head processed next and
                        // the y 720 test below use the point 100 pixels above the boss. With the
                        // boss at (500, -2320), the eye and the head both sit at (500, -2420).
                        tempPosition.Y = tempPosition.Y - 100f;

                        enemySpaceShips[i].setPosition(tempPosition);
                    }

                    if (characterType == "bosshead")
                    {
                        // The head follows the eye's point, 100 pixels above the boss.
                        enemySpaceShips[i].setPosition(tempPosition);
                    }

                    // Tests the shared boss-derived point, not this ship's own position. Once that
                    // point passes y 720, every non-boss entry is marked DEAD in the same frame.
                    if (tempPosition.Y > 720)
                    {
                        enemySpaceShips[i].setSpaceShipStatus("DEAD");
                    }

                    //Change hero location
                    if (enemySpaceShips[i].getSpaceShipName() == "hero")
                    {
                        //Slow Them Down
                        newPosition = enemySpaceShips[i].getPosition();
                        // Adds 0.65 pixel downward per update on top of each hero's own update;
                        // matching on the name covers all nine hero statuses.
                        newPosition.Y = newPosition.Y + 0.65f;
                        enemySpaceShips[i].setPosition(newPosition);
                    }
                }
            }

            // After 51 shots, four enemy1 mines spawn in two mirrored pairs below the boss.
            if (spawnNumber > 50)
            {
                for (int i = 0; i < 2; i++)
                {
                    tempPosition = enemySpaceShips[0].getPosition();
                    characterType = "enemy1";

                    if (i == 0)
                    {
                        // The first pair targets points 100 pixels to each side of the boss and
                        // 200 below it. With the boss at (500.3, -2320), the left target truncates
                        // to (400, -2120), and through createEnemy that mine starts at (400,
                        // -2370).
                        xPosition = tempPosition.X - 100f;
                    }
                    else
                    {
                        xPosition = tempPosition.X + 100f;
                    }

                    yPosition = tempPosition.Y + 200f;

                    // These mines keep createEnemy's start point 250 pixels above the target, and
                    // the int casts drop the fraction that the 0.1 pixel steps leave in the boss's
                    // x.
                    SpaceShip tempEnemy = createEnemy(characterType, (int)xPosition, (int)yPosition);
                    tempEnemy.setExplosionColour(new Color(137, 26, 182)); //Purple
                    tempEnemy.setPoints(100);
                    tempEnemy.setHealth(200);
                    // Named enemy1 rather than a number, so no slot logic applies; they only fall
                    // through the enemy1 branch.
                    tempEnemy.setSpaceShipName(characterType);
                    tempEnemy.setTexture(mineWeapon);
                    tempEnemy.setDoesAim(true);

                    enemySpaceShips.Add(tempEnemy);

                }

                for (int i = 0; i < 2; i++)
                {
                    tempPosition = enemySpaceShips[0].getPosition();
                    characterType = "enemy1";

                    if (i == 0)
                    {
                        // The second pair goes wider and less far down: 145 pixels to each side
                        // and 170 below.
                        xPosition = tempPosition.X - 145f;
                    }
                    else
                    {
                        xPosition = tempPosition.X + 145f;
                    }

                    yPosition = tempPosition.Y + 170f;

                    SpaceShip tempEnemy = createEnemy(characterType, (int)xPosition, (int)yPosition);
                    tempEnemy.setExplosionColour(new Color(137, 26, 182)); //Purple
                    tempEnemy.setPoints(100);
                    tempEnemy.setHealth(200);
                    tempEnemy.setSpaceShipName(characterType);
                    tempEnemy.setTexture(mineWeapon);
                    tempEnemy.setDoesAim(true);

                    enemySpaceShips.Add(tempEnemy);
                }

                // The next wave needs another 51 shots.
                spawnNumber = 0;
            }
        }
    }
}
