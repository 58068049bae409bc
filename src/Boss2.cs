/*
 * Builds and drives a column of 63 ships that start above the screen and then lap a loop of four
 * waypoints. loadBoss must run first: it fills the shared ship list, marks the power-up carriers
 * and sets the bullet interval. Each frame, updateBoss advances the shared spawnTime counter and
 * lets every ship tick its own timers. It then steps each ship up to four pixels per axis towards
 * that ship's current waypoint, and checkSpawnBullet reads the same counter to say when a bullet
 * is due. getBoss exposes the list to the caller and setBoss replaces it.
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
    public class Boss2
    {
        /// <summary>
        /// Number of updates that must pass before checkSpawnBullet reports true; it stays zero
        /// until loadBoss sets it to 17.
        /// </summary>
        int bulletSpawnTime;
        /// <summary>
        /// Counts updateBoss calls since the last bullet; checkSpawnBullet resets it.
        /// </summary>
        int spawnTime;
        /// <summary>
        /// Scratch copy of the waypoint index of the ship being moved; each ship keeps its own
        /// index through getWayPoint and setWayPoint.
        /// </summary>
        private int wayPoint;

        /// <summary>
        /// Every ship of this boss in load order; the power-up placement in loadBoss and the
        /// movement in updateBoss index into it.
        /// </summary>
        List<SpaceShip> enemySpaceShips = new List<SpaceShip>();
        List<Bullet> enemyBullets = new List<Bullet>();

        public Boss2()
        {
            spawnTime = 0;
        }


        /// <summary>
        /// Returns true once spawnTime has passed bulletSpawnTime, then restarts the count. With
        /// bulletSpawnTime 17 and one updateBoss per frame, spawnTime reaches 18 on the eighteenth
        /// frame, so a bullet is due every 18 frames when this is checked once per frame.
        /// </summary>
        public bool checkSpawnBullet()
        {
            bool spawnBullet = false;

            if (spawnTime > bulletSpawnTime)
            {
                spawnBullet = true;
                spawnTime = 0;
            }

            return spawnBullet;
        }

        public SpaceShip createEnemy(String characterType, int xPosition, int yPosition)
        {
            // Fallback explosion colour for any type not matched below.
            Color newColour = new Color(0, 255, 50);

            int health = 500;
            int points = 200;

            SpaceShip newSpaceShip = new SpaceShip();

            newSpaceShip.setSpaceShipStatus(characterType);
            newSpaceShip.setSpaceShipName(characterType);
            newSpaceShip.setHealth(health);

            // Only the explosion colour depends on the type; health, points and the start offset
            // are the same for every type.
            if (characterType == "enemy1")
            {
                newColour = new Color(137, 26, 182);
            }
            else if (characterType == "enemy2")
            {
                newColour = new Color(255, 255, 0); // Yellow
            }
            else if (characterType == "enemy3")
            {
                newColour = new Color(0, 255, 50); // green
            }
            else if (characterType == "enemy4")
            {
                newColour = new Color(0, 255, 50); // green
            }
            else if (characterType == "enemy5")
            {
                newColour = new Color(0, 255, 50); // green
            }
            else if (characterType == "enemy6")
            {
                newColour = new Color(0, 59, 255); // Blue
            }
            else if (characterType == "enemy7")
            {
                newColour = new Color(255, 255, 0); // Yellow
            }
            else if (characterType == "enemy8")
            {
                newColour = new Color(255, 0, 149); // Pink
            }
            else if (characterType == "enemy9")
            {
                newColour = new Color(255, 0, 149); // Pink
            }
            else if (characterType == "enemy10")
            {
                newColour = new Color(255, 255, 0); // Yellow
            }
            else if (characterType == "enemy11")
            {
                newColour = new Color(255, 106, 0); // Orange
            }
            else if (characterType == "enemy12")
            {
                newColour = new Color(0, 255, 214); // Green(ish)
            }
            else if (characterType == "enemy13")
            {
                newColour = new Color(255, 0, 0); // Red
            }


            newSpaceShip.setExplosionColour(newColour);

            // The requested point becomes the target, while the ship itself starts 250 pixels
            // higher. For example, a request at (200, -40) gives target (200, -40) and position
            // (200, -290).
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


        // Creates a row of ten enemies
        public void createRowOfEnemies(String characterType, int yPosition, int points)
        {
            int xPosition;

            // Ten ships on one row spaced 50 pixels apart, with x running 200, 250, ... 650; the
            // points argument overrides the default 200.
            for (int xSpawn = 0; xSpawn < 10; xSpawn++)
            {
                xPosition = 200 + (xSpawn * 50);
                SpaceShip newSpaceShip = createEnemy(characterType, xPosition, yPosition);
                newSpaceShip.setPoints(points);
                enemySpaceShips.Add(newSpaceShip);
            }
        }

        // Loads the boss.
        public void loadBoss()
        {
            // Clearing first lets loadBoss be called again to restart the fight without keeping
            // the old ships.
            enemySpaceShips.Clear();

            wayPoint = 0;

            bulletSpawnTime = 17;

            SpaceShip newSpaceShip;

            int x, y, type, wave;

            //Load up the enemies
            String charType;

            y = 20;
            x = 200;



            wave = 92;
            type = 0;

            // Index 0 is used only by the first ship: type starts at 0 but wraps back to 1, not 0,
            // so every later ship cycles enemy2, enemy12, enemy11.
            String[] enemyType = { "enemy3", "enemy2", "enemy12", "enemy11" };

            charType = "enemy2";
            for (int a = 0; a < 63; a++)
            {
                if (type == 4)
                {
                    type = 1;
                }

                charType = enemyType[type];

                // Each ship sits 40 pixels above the previous one, so ship 62 targets y -2480 and
                // starts at -2730 after createEnemy's offset, forming a column that trails in from
                // above.
                y = -(a * 40);

                newSpaceShip = createEnemy(charType, x, y);
                // Every ship except the first aims.
                if (type > 0)
                {
                    newSpaceShip.setDoesAim(true);
                }
                enemySpaceShips.Add(newSpaceShip);
                
                wave++;
                type++;
            }
            // Power-ups go on ships 0, 15, 30 and the last one (62); these indices need the loop
            // above to have made at least 31 ships.
            enemySpaceShips[0].setContainsPowerUp(true);
            enemySpaceShips[15].setContainsPowerUp(true);
            enemySpaceShips[30].setContainsPowerUp(true);
            enemySpaceShips[enemySpaceShips.Count-1].setContainsPowerUp(true);

        }

        /// <summary>
        /// Moves every ship of the boss towards its next waypoint.
        /// </summary>
        public void updateBoss()
        {

            Vector2 position;

            spawnTime ++;

            // Only the first four entries are reachable, because the waypoint index wraps to 0
            // after 3. They form the loop (200,50), (200,670), (840,670), (840,50).
            int[] xPositions = new int[8] { 200, 200, 840, 840, 1000, 300, 300, 0 };
            int[] yPositions = new int[8] { 50, 670, 670, 50, 670, 670, 100, 0 };


            position = new Vector2();

            int orientation = 0;

            bool hasAim;

            // Timers and the death check run once per frame, before any movement.
            for (int i = 0; i < enemySpaceShips.Count; i++)
            {
                enemySpaceShips[i].updateSpaceShip();
            }

            // Four passes of one-pixel steps move each ship up to four pixels per axis per frame
            // while still testing every intermediate pixel for arrival. For example, a ship at
            // (200, -290) heading to (200, 50) needs 340 steps, which is 85 frames.
            for (int j = 0; j < 4; j++)
            {
                for (int i = 0; i < enemySpaceShips.Count; i++)
                {

                    position = enemySpaceShips[i].getPosition();

                    wayPoint = enemySpaceShips[i].getWayPoint();
                    hasAim = enemySpaceShips[i].getDoesAim();
                    // Ships that do not aim face the way they move: 90 for left, 270 for right,
                    // 180 for up and 0 for down. The vertical test runs after the horizontal one,
                    // so on a diagonal step the vertical orientation wins.
                    if (position.X > xPositions[wayPoint])
                    {
                        position.X = position.X - 1;
                        if (!hasAim)
                        {
                            orientation = 90;
                            enemySpaceShips[i].setOrientation(orientation);
                        }
                    }
                    else if (position.X < xPositions[wayPoint])
                    {
                        position.X = position.X + 1;
                        if (!hasAim)
                        {
                            orientation = 270;
                            enemySpaceShips[i].setOrientation(orientation);
                        }
                    }

                    if (position.Y > yPositions[wayPoint])
                    {
                        position.Y = position.Y - 1;
                        if (!hasAim)
                        {
                            orientation = 180;
                            enemySpaceShips[i].setOrientation(orientation);
                        }
                    }
                    else if (position.Y < yPositions[wayPoint])
                    {
                        position.Y = position.Y + 1;
                        if (!hasAim)
                        {
                            orientation = 0;
                            enemySpaceShips[i].setOrientation(orientation);
                        }
                    }


                    // Exact equality works because ships made by createEnemy start on whole
                    // coordinates and move in whole steps. On arrival the ship's own index
                    // advances and wraps from 4 to 0, so the ship laps the loop indefinitely.
                    if (position.X == xPositions[wayPoint] && position.Y == yPositions[wayPoint])
                    {
                        wayPoint ++;
                        if (wayPoint == 4)
                        {
                            wayPoint = 0;
                        }
                        enemySpaceShips[i].setWayPoint(wayPoint);
                    }

                    // Stored on every pass, so the next pass and the next frame continue from the
                    // new spot.
                    enemySpaceShips[i].setPosition(position);

                }
            }
        }
    }
}
