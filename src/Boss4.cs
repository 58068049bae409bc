/*
 * Sets up and animates a boss fight whose ships all live in one list. loadBoss fills that list
 * with the boss at index 0, a head at the same point, sixteen enemy1 ships and four enemy2 ships,
 * and updateBoss is then called once per frame to move them. Each update slides the boss sideways
 * and spins its orientation, and the escorts are placed around the boss's new position at offsets
 * taken from that orientation. checkSpawnBullet paces firing from the spawnTime counter that
 * updateBoss advances, and every 26 shots updateBoss drops a falling mine textured through
 * setMineWeaponTexture. checkBossIsAlive reports the boss alive only while some entry still has
 * the bosshead status.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace NeonPrime
{
    public class Boss4
    {
        /// <summary>
        /// Number of updates that must pass before checkSpawnBullet reports a shot; loadBoss sets
        /// it to 15.
        /// </summary>
        private int bulletSpawnTime;
        /// <summary>
        /// Counts updateBoss calls since the last shot; updateBoss increments it and
        /// checkSpawnBullet resets it to 0.
        /// </summary>
        private int spawnTime;
        /// <summary>
        /// Holds either right or left, and flips only at the sweep edges in updateBoss, so the boss
        /// moves back and forth.
        /// </summary>
        private string direction;
        /// <summary>
        /// Counts shots reported by checkSpawnBullet; once it exceeds 25, updateBoss drops a mine
        /// and resets it to 0, so a mine falls on every 26th shot.
        /// </summary>
        private int spawnNumber;
        private Calculations gameCalculations = new Calculations();
        /// <summary>
        /// Holds every ship of the fight and needs the boss at index 0, because updateBoss reads
        /// the orientation and position from that slot and places the escorts relative to it.
        /// </summary>
        private List<SpaceShip> enemySpaceShips = new List<SpaceShip>();
        private List<Bullet> enemyBullets = new List<Bullet>();

        /// <summary>
        /// Texture given to each dropped mine; updateBoss passes it on as it is, so it must be set
        /// before the first mine spawns.
        /// </summary>
        private Texture2D mineWeapon;


        public Boss4()
        {
            spawnTime = 0;
            spawnNumber = 0;
        }

        /// <summary>
        /// Builds the moving boss body at the given point with 5000 health. It also resets
        /// spawnNumber and the sweep direction, so calling it restarts the mine cadence.
        /// </summary>
        public SpaceShip createBoss(int xPosition, int yPosition)
        {
            SpaceShip tempEnemy = new SpaceShip();
            int health = 5000;
            spawnNumber = 0;

            direction = "right";

            //Sets the sprites name, status and position
            tempEnemy.setSpaceShipStatus("boss");
            tempEnemy.setSpaceShipName("boss4");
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
        /// Builds the head that sits on the boss and carries the fight's 10000 points;
        /// checkBossIsAlive looks for its bosshead status.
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
        /// Scans the whole list and returns true if any entry still has status bosshead. The boss
        /// body is not counted, and an empty list gives false. Once updateBoss marks the head DEAD,
        /// or other code changes its status, this returns false.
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
        /// Returns true once more than bulletSpawnTime updates have passed, then resets the counter
        /// and counts the shot. With bulletSpawnTime at 15, spawnTime must reach 16. If this is
        /// called after each update, it fires once every 16 updates, and at 26 shots per mine a
        /// mine drops every 416 updates. Without calls here spawnNumber never rises and no mines
        /// fall.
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
        /// Builds an escort with a default of 600 health and 200 points. The given point becomes
        /// the target, and the ship starts 250 pixels above it: (0, 0) gives target (0, 0) and
        /// position (0, -250). Callers then override name, health and points as needed.
        /// </summary>
        public SpaceShip createEnemy(String characterType, int xPosition, int yPosition)
        {
            int health = 600;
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
        /// Returns the live list itself, not a copy, so changes the caller makes to it, such as
        /// removing ships, affect what updateBoss sees.
        /// </summary>
        public List<SpaceShip> getBoss()
        {
            return enemySpaceShips;
        }

        /// <summary>
        /// Replaces the whole list. The new list must be non-empty and keep the boss at index 0;
        /// otherwise updateBoss anchors on the wrong ship or throws when it reads index 0.
        /// </summary>
        public void setBoss(List<SpaceShip> newBoss)
        {
            enemySpaceShips = newBoss;
        }

        /// <summary>
        /// Resets the fight by clearing the list and rebuilding it in a fixed order: boss at index
        /// 0, head at 1, enemy1 ships at 2 to 17 and enemy2 ships at 18 to 21, 22 entries in all.
        /// The order matters because updateBoss processes index 0 first, so every escort is placed
        /// from the boss's already moved position.
        /// </summary>
        public void loadBoss()
        {
            direction = "right";
            bulletSpawnTime = 15;

            enemySpaceShips.Clear();

            SpaceShip tempEnemy;
            int xPosition;
            int yPosition;
            String characterType;


            // The names 1 to 16 give each ring ship its slot; updateBoss maps each name to an
            // angle offset.
            String[] enemyNumber = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15", "16"};

            // Boss and head both start at (500, -160).
            yPosition = -160;
            xPosition = 500;

            tempEnemy = createBoss(xPosition, yPosition);
            enemySpaceShips.Add(tempEnemy);

            tempEnemy = createBossHead(xPosition, yPosition);
            enemySpaceShips.Add(tempEnemy);

            characterType = "enemy1";
            // The creation point matters little, because updateBoss overwrites these ships'
            // positions every frame from the boss's position.
            xPosition = 0;
            yPosition = 0;
            for (int i = 0; i < enemyNumber.Length; i++)
            {
                tempEnemy = createEnemy(characterType, xPosition, yPosition);

                tempEnemy.setExplosionColour(new Color(137, 26, 182)); //Purple

                //Set Power Ups
                switch (i)
                {

                    // Indexes 0, 5, 10 and 15, named 1, 6, 11 and 16, carry power-ups, which
                    // spaces them evenly around the ring.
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
                // Ring ships are worth 300, replacing the default of 200 from createEnemy; the
                // enemy2 ships below keep 200.
                tempEnemy.setPoints((300));
                tempEnemy.setDoesAim(true);

                enemySpaceShips.Add(tempEnemy);
            }

            characterType = "enemy2";
            xPosition = 0;
            yPosition = 0;
            // Four enemy2 ships named 1 to 4, which updateBoss spaces 90 degrees apart; each has
            // 1500 health, and only index 0 carries a power-up.
            for (int i = 0; i < 4; i++)
            {
                tempEnemy = createEnemy(characterType, xPosition, yPosition);

                tempEnemy.setExplosionColour(new Color(255, 255, 0)); //Yellow

                if (i == 0)
                {
                    tempEnemy.setContainsPowerUp(true);
                }

                tempEnemy.setSpaceShipStatus(characterType);
                tempEnemy.setSpaceShipName(enemyNumber[i]);
                tempEnemy.setDoesAim(true);
                tempEnemy.setHealth(1500);

                enemySpaceShips.Add(tempEnemy);
            }
        }

        /// <summary>
        /// Advances the fight by one frame. The boss's orientation and position are read from index
        /// 0 before the loop and changed in the boss branch. Because index 0 is processed first,
        /// every later ship is placed from the boss's new values for this frame. Mines added during
        /// the update are appended after the loop and first move on the next call.
        /// </summary>
        public void updateBoss()
        {
            // Drives the firing cadence that checkSpawnBullet tests.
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

            orientation = enemySpaceShips[0].getOrientation();
            tempPosition = enemySpaceShips[0].getPosition();
           
            for (int i = 0; i < enemySpaceShips.Count; i++)
            {
                characterType = enemySpaceShips[i].getSpaceShipStatus();
                
                if (characterType == "boss")
                {
                    orientation = enemySpaceShips[i].getOrientation();
                    // Spins one degree per update. Only a value above 360 wraps, so 360 stays as
                    // it is and 361 becomes 1.
                    orientation = orientation + 1;

                    if (orientation > 360)
                    {
                        orientation = orientation - 360;
                    }

                    enemySpaceShips[i].setOrientation(orientation);

                    // Takes half the texture width so the edges are measured from the boss's
                    // centre; the boss must have a texture by now or this throws.
                    imageWidth = enemySpaceShips[i].getTexture().Width/2;

                    float leftPoint = tempPosition.X - imageWidth;
                    float rightPoint = tempPosition.X + imageWidth;

                    // Bounces between x 170 and x 860, measured at the sprite's edges. For a 200
                    // pixel wide texture, the boss turns left once its centre passes 760, since
                    // 761 + 100 = 861 > 860. Testing the current direction as well stops the flip
                    // from repeating while the boss is still past the edge.
                    if (leftPoint < 170 && direction == "left")
                    {
                        direction = "right";
                    }
                    else if (rightPoint > 860 && direction == "right")
                    {
                        direction = "left";
                    }

                    // Horizontal speed in pixels per update; the boss never moves vertically here.
                    float bossSpeed = 1f;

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
                    // Each non-boss entry first runs its own update. For ring ships the resulting
                    // position is overwritten below, while mines keep it and then fall further.
                    enemySpaceShips[i].updateSpaceShip();
                    newPosition = enemySpaceShips[i].getPosition();
                    characterNumber = enemySpaceShips[i].getSpaceShipName();

                    //SpaceShip 1
                    if (characterType == "enemy1")
                    {
                        //Set up spawn 1 points
                        if (characterNumber == "1")
                        {
                            // Name n maps to an offset of (n - 1) × 22.5 degrees, so sixteen ships
                            // cover the full 360 degrees; name 5, for instance, sits 90 degrees
                            // on. A name outside 1 to 16 keeps the offset left by the previous
                            // ship in the loop.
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

                        // The angle is the boss orientation plus the slot offset, with 125 passed
                        // as the second argument to calculateVelocity. The returned vector is
                        // added to the boss's position, so the ring turns as the boss spins one
                        // degree each update.
                        turnAngle = 125;
                        tempVelocity = gameCalculations.calculateVelocity(orientation + additionalOrientation, turnAngle);

                        newPosition = enemySpaceShips[0].getPosition();
                        newPosition.X = newPosition.X + tempVelocity.X;
                        newPosition.Y = newPosition.Y + tempVelocity.Y;
                        enemySpaceShips[i].setPosition(newPosition);
                    }

                    if (characterType == "enemy2")
                    {
                        // Four slots 90 degrees apart, on the same scheme as the ring above but
                        // with 50 as the second argument.
                        if (characterNumber == "1")
                        {
                            additionalOrientation = 0;
                        }
                        else if (characterNumber == "2")
                        {
                            additionalOrientation = 90;
                        }
                        else if (characterNumber == "3")
                        {
                            additionalOrientation = 180;
                        }
                        else if (characterNumber == "4")
                        {
                            additionalOrientation = 270;
                        }

                        turnAngle = 50;
                        tempVelocity = gameCalculations.calculateVelocity(orientation + additionalOrientation, turnAngle);

                        newPosition = enemySpaceShips[0].getPosition();
                        newPosition.X = newPosition.X + tempVelocity.X;
                        newPosition.Y = newPosition.Y + tempVelocity.Y;
                        enemySpaceShips[i].setPosition(newPosition);
                    }

                    if (characterType == "enemy7")
                    {
                        // Mines drop 3 pixels per update on top of whatever their own update did.
                        newPosition.Y = newPosition.Y + 3f;
                        enemySpaceShips[i].setPosition(newPosition);
                    }

                    if (characterType == "bosshead")
                    {
                        // Pins the head to the boss's new position each frame.
                        enemySpaceShips[i].setPosition(tempPosition);
                    }

                    // A ship, such as a fallen mine, is marked dead once it drops below y 600.
                    if (newPosition.Y > 600)
                    {
                        // Entries marked DEAD stay in the list and are still visited each frame;
                        // DEAD matches no type branch, so only their own update still runs.
                        enemySpaceShips[i].setSpaceShipStatus("DEAD");
                    }
                }
            }

            // After 26 shots, a mine spawns at the boss's position.
            if (spawnNumber > 25)
            {
                tempPosition = enemySpaceShips[0].getPosition();
                characterType = "enemy7";

                float xPosition = tempPosition.X;
                float yPosition = tempPosition.Y;

                // setPosition just below replaces createEnemy's target-based start point, so the
                // mine appears exactly on the boss; the int casts only affect the stored target.
                SpaceShip tempEnemy = createEnemy(characterType, (int) xPosition, (int) yPosition);
                tempEnemy.setExplosionColour(new Color(255, 255, 0)); //Yellow
                tempEnemy.setPoints(100);
                tempEnemy.setHealth(30);
                tempEnemy.setSpaceShipName(characterType);
                tempEnemy.setTexture(mineWeapon);
                tempEnemy.setPosition(tempPosition);

                enemySpaceShips.Add(tempEnemy);

                // Restarting the count means the next mine needs another 26 shots.
                spawnNumber = 0;
            }
        }
    }
}
