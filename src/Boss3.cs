/*
 * Runs a fight made of a central boss ship, a head that rides on it, eight escorts held around it
 * and mines it drops. loadBoss must run first and must leave the boss at index 0, because
 * updateBoss reads that ship's position and orientation to place everything else. On each update
 * the boss turns one degree and slides sideways between two limits, the escorts are set at fixed
 * angular slots around it, the head is pinned to it and mines fall. checkSpawnBullet, driven by
 * the spawnTime counter that updateBoss advances, also counts bullets in spawnNumber. After
 * sixteen bullets, updateBoss drops a mine, and checkBossIsAlive reports whether a ship with the
 * head status is still listed.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace NeonPrime
{
    public class Boss3
    {
        /// <summary>
        /// Updates between bullets; loadBoss sets 28, so a bullet is due every 29 updates.
        /// </summary>
        int bulletSpawnTime;
        int spawnTime;
        /// <summary>
        /// Horizontal travel of the boss, either "right" or "left".
        /// </summary>
        String direction;
        /// <summary>
        /// Bullets fired since the last mine; updateBoss drops a mine once this exceeds 15, then
        /// resets it.
        /// </summary>
        int spawnNumber;

        /// <summary>
        /// Texture given to each mine; setTexture reads its size, so it must be set through
        /// setMineWeaponTexture before the first mine spawns.
        /// </summary>
        Texture2D mineWeapon;

        Calculations gameCalculations = new Calculations();
        List<SpaceShip> enemySpaceShips = new List<SpaceShip>();
        List<Bullet> enemyBullets = new List<Bullet>();

        public Boss3()
        {
            spawnTime = 0;
            spawnNumber = 0;
        }

        /// <summary>
        /// Places the boss exactly at the given point, without createEnemy's 250-pixel lift. It
        /// also resets the mine counter and the direction, so a new fight starts with the boss
        /// moving right.
        /// </summary>
        public SpaceShip createBoss(int xPosition, int yPosition)
        {
            SpaceShip newSpaceShip = new SpaceShip();
            int health = 4000;
            spawnNumber = 0;
            direction = "right";
            newSpaceShip.setSpaceShipStatus("boss");
            newSpaceShip.setSpaceShipName("boss3");
            newSpaceShip.setHealth(health);
            newSpaceShip.setExplosionColour(new Color(255, 255, 0));

            Vector2 position;
            position.X = xPosition;
            position.Y = yPosition;

            newSpaceShip.setPosition(position);
            newSpaceShip.setHealth(health);

            newSpaceShip.setWayPoint(0);
            newSpaceShip.setDoesAim(false);

            return newSpaceShip;
        }

        public void setMineWeaponTexture(Texture2D newTexture)
        {
            mineWeapon = newTexture;
        }

        /// <summary>
        /// The head carries the larger health pool and all 10000 points; its status "bosshead" is
        /// what checkBossIsAlive looks for.
        /// </summary>
        public SpaceShip createBossHead(int xPosition, int yPosition)
        {
            SpaceShip newSpaceShip = new SpaceShip();
            int health = 6000;
            newSpaceShip.setSpaceShipStatus("bosshead");
            newSpaceShip.setSpaceShipName("bosshead3");
            newSpaceShip.setHealth(health);
            newSpaceShip.setPoints(10000);
            newSpaceShip.setExplosionColour(new Color(255, 255, 0));

            Vector2 position;
            position.X = xPosition;
            position.Y = yPosition;

            newSpaceShip.setPosition(position);
            newSpaceShip.setHealth(health);

            newSpaceShip.setWayPoint(0);
            newSpaceShip.setDoesAim(false);

            return newSpaceShip;
        }

        /// <summary>
        /// Returns true while any ship still has status "bosshead". Once the head's health falls to
        /// zero or below, updateSpaceShip changes its status to "DEAD" and this returns false.
        /// </summary>
        public bool checkBossIsAlive()
        {
            bool gameFinished = false;
            for (int i = 0; i < enemySpaceShips.Count; i++)
            {
                string spaceShipStatus = enemySpaceShips[i].getSpaceShipStatus();
                if (spaceShipStatus == "bosshead")
                {
                    gameFinished = true;
                }
            }
            return gameFinished;
        }

        public bool checkSpawnBullet()
        {
            bool spawnBullet = false;

            // Same interval test as the single-ship timer, but each bullet also counts towards the
            // next mine. With bulletSpawnTime 28 and one check per update, a mine follows every 16
            // × 29 = 464 updates.
            if (spawnTime > bulletSpawnTime)
            {
                spawnBullet = true;
                spawnTime = 0;
                spawnNumber++;
            }

            return spawnBullet;
        }

        /// <summary>
        /// Makes a ship with 500 health and 200 points whose target is the given point and whose
        /// position is 250 pixels higher; callers set the explosion colour afterwards.
        /// </summary>
        public SpaceShip createEnemy(String characterType, int xPosition, int yPosition)
        {
            int health = 500;
            int points = 200;

            SpaceShip newSpaceShip = new SpaceShip();

            newSpaceShip.setSpaceShipStatus(characterType);
            newSpaceShip.setSpaceShipName(characterType);
            newSpaceShip.setHealth(health);

            Vector2 targetPosition;
            targetPosition.X = xPosition;
            targetPosition.Y = yPosition;

            newSpaceShip.setTargetPosition(targetPosition);

            Vector2 position;
            position.X = xPosition;
            yPosition -= 250;
            position.Y = yPosition;

            newSpaceShip.setPosition(position);
            newSpaceShip.setHealth(health);
            newSpaceShip.setPoints(points);

            return newSpaceShip;
        }

        public List<SpaceShip> getBoss()
        {
            return enemySpaceShips;
        }

        public void setBoss(List<SpaceShip> newBoss)
        {
            enemySpaceShips = newBoss;
        }

        // Loads the boss and its escorts.
        public void loadBoss()
        {
            direction = "right";
            bulletSpawnTime = 28;
            enemySpaceShips.Clear();
            SpaceShip newSpaceShip;

            int x, y;

            //Load up the boss
            String charType;

            // The names "1" to "4" pick each escort's slot in updateBoss: 0, 90, 180 or 270 is
            // added to the boss's angle.
            string[] type = { "1", "2", "3", "4" };
            y = -160;

            // spawns the boss first
            x = 500;
            // Order matters: the boss goes in at index 0 because updateBoss treats
            // enemySpaceShips[0] as the boss and drops mines at that ship's position. The head
            // starts on the same spot.
            newSpaceShip = createBoss(x, y);
            enemySpaceShips.Add(newSpaceShip);

            newSpaceShip = createBossHead(x, y);
            enemySpaceShips.Add(newSpaceShip);


            charType = "enemy11";
            x = 0;
            y = 0;

            // Four outer escorts with 2000 health each, and only the first carries a power-up;
            // their start positions are replaced on the first update.
            for (int i = 0; i < 4; i++)
            {
                newSpaceShip = createEnemy(charType, x, y);
                newSpaceShip.setExplosionColour(new Color(255, 106, 0));

                if (i == 0)
                {
                    newSpaceShip.setContainsPowerUp(true);
                }

                newSpaceShip.setSpaceShipName(type[i]);
                newSpaceShip.setSpaceShipStatus(charType);
                newSpaceShip.setDoesAim(true);
                newSpaceShip.setHealth(2000);
                enemySpaceShips.Add(newSpaceShip);
            }

            charType = "enemy2";
            x = 0;
            y = 0;

            // Four inner escorts keep createEnemy's 500 health; again only the first carries a
            // power-up.
            for (int i = 0; i < 4; i++)
            {
                newSpaceShip = createEnemy(charType, x, y);
                newSpaceShip.setExplosionColour(new Color(255, 255, 0));

                if (i == 0)
                {
                    newSpaceShip.setContainsPowerUp(true);
                }
                newSpaceShip.setSpaceShipStatus(charType);
                newSpaceShip.setSpaceShipName(type[i]);
                newSpaceShip.setDoesAim(true);

                enemySpaceShips.Add(newSpaceShip);
            }
        }

        /// <summary>
        /// Updates the boss and its escorts each frame.
        /// </summary>
        public void updateBoss()
        {
            // Advances the bullet timer that checkSpawnBullet reads.
            spawnTime++;

            Vector2 position = new Vector2();
            Vector2 spaceShipPosition = new Vector2();
            Vector2 velocity = new Vector2();

            string status;

            int width;
            float orientation = 0f;
            float speed;
            string spaceShipName;
            
            int wayPoint = 0;


            // Read from index 0 before the loop. With the boss at index 0, it is moved first, so
            // every later ship in this loop uses the boss's new position and angle.
            orientation = enemySpaceShips[0].getOrientation();
            position = enemySpaceShips[0].getPosition();

            for (int i = 0; i < enemySpaceShips.Count; i++)
            {
                status = enemySpaceShips[i].getSpaceShipStatus();
                if (status == "boss")
                {
                    orientation = enemySpaceShips[i].getOrientation();

                    // One degree per update; above 360 the angle wraps, so 361 becomes 1.
                    orientation += 1;

                    if (orientation > 360f)
                    {
                        orientation -= 360f;
                    }

                    enemySpaceShips[i].setOrientation(orientation);

                    // Needs the boss texture set, since half its width turns the centre X into
                    // edges. For example, with a 200-pixel texture the boss turns left once X
                    // passes 760 and turns back right once X drops below 270.
                    width = (enemySpaceShips[i].getTexture().Width / 2);

                    float rightSide = position.X - width;
                    float leftSide = position.X + width;

                    // Testing the current direction keeps a turn from repeating while the boss is
                    // still past a limit.
                    if (rightSide < 170 && this.direction == "left")
                    {
                        direction = "right";
                    }
                    else if (leftSide > 860 && this.direction == "right")
                    {
                        direction = "left";
                    }

                    speed = 1f;

                    if (direction == "right")
                    {
                        position.X = position.X + speed;
                    }
                    else if (direction == "left")
                    {
                        position.X = position.X - speed;
                    }


                    // Only X changes, so the boss keeps its starting height.
                    enemySpaceShips[i].setPosition(position);
                }
                else if (status != "boss")
                {
                    // Every non-boss ship, including ones already marked "DEAD", ticks its timers
                    // here.
                    enemySpaceShips[i].updateSpaceShip();

                    spaceShipPosition = enemySpaceShips[i].getPosition();
                    spaceShipName = enemySpaceShips[i].getSpaceShipName();

                    // The local wayPoint carries over between ships. A ship with any other name,
                    // such as the head or a mine, keeps the previous ship's value, and only the
                    // escorts use it.
                    if (spaceShipName == "1")
                    {
                        wayPoint = 0;
                    }
                    else if (spaceShipName == "2")
                    {
                        wayPoint = 90;
                    }
                    else if (spaceShipName == "3")
                    {
                        wayPoint = 180;
                    }
                    else if (spaceShipName == "4")
                    {
                        wayPoint = 270;
                    }

                    // Each escort is placed from the boss's current position, not its own: the
                    // vector gameCalculations.calculateVelocity returns for the boss angle plus
                    // the slot angle is added to it. Outer escorts pass 125 and inner ones 50.
                    if (status == "enemy11")
                    {
                        speed = 125f;

                        velocity = gameCalculations.calculateVelocity(orientation + wayPoint, speed);

                        spaceShipPosition = enemySpaceShips[0].getPosition();
                        spaceShipPosition.X = spaceShipPosition.X + velocity.X;
                        spaceShipPosition.Y = spaceShipPosition.Y + velocity.Y;
                        enemySpaceShips[i].setPosition(spaceShipPosition);
                    }
                    else if (status == "enemy2")
                    {
                        speed = 50f;
                        velocity = gameCalculations.calculateVelocity(orientation + wayPoint, speed);

                        spaceShipPosition = enemySpaceShips[0].getPosition();
                        spaceShipPosition.X = spaceShipPosition.X + velocity.X;
                        spaceShipPosition.Y = spaceShipPosition.Y + velocity.Y;
                        enemySpaceShips[i].setPosition(spaceShipPosition);
                    }
                    else if (status == "enemy7")
                    {

                        // Mines fall 3 pixels per update and ignore the boss.
                        spaceShipPosition.Y = spaceShipPosition.Y + 3;
                        enemySpaceShips[i].setPosition(spaceShipPosition);
                    }
                    else if (status == "bosshead")
                    {

                        // The head takes the boss's updated position exactly.
                        enemySpaceShips[i].setPosition(position);
                    }

                    // A ship, such as a fallen mine, is marked dead once it drops below y 600.
                    if (spaceShipPosition.Y > 600)
                    {
                        enemySpaceShips[i].setSpaceShipStatus("DEAD");
                    }
                }
            }



            // Sixteen bullets since the last mine trigger a new one.
            if (spawnNumber > 15)
            {


                spaceShipPosition = enemySpaceShips[0].getPosition();

                status = "enemy7";

                // The position createEnemy gives here is overwritten by the setPosition below,
                // which puts the mine on the position read from index 0.
                SpaceShip newSpaceShip = createEnemy(status, (int)position.X, (int)position.Y);

                newSpaceShip.setExplosionColour(new Color(255, 255, 0));
                newSpaceShip.setPoints(100);
                newSpaceShip.setHealth(30);
                newSpaceShip.setSpaceShipName(status);
                // setTexture reads mineWeapon's size, so setMineWeaponTexture must have run by
                // now.
                newSpaceShip.setTexture(mineWeapon);

                newSpaceShip.setPosition(spaceShipPosition);

                enemySpaceShips.Add(newSpaceShip);
                // Resetting here restarts the sixteen-bullet count.
                spawnNumber = 0;

            }

        }

    
        
    }
}
