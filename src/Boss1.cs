using System;
using Microsoft.Xna.Framework;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;

namespace NeonPrime
{
    public class Boss1
    {
        private string direction;
        private float xVelocity;

        //Items for the list.
        private List<SpaceShip> enemySpaceShips = new List<SpaceShip>();
        private List<Bullet> enemyBullets = new List<Bullet>();

        private int bulletSpawnTime;
        private int spawnTime;

        //############ SETUP FUNCTIONS ##################

        //Function to construct the boss.
        public Boss1()
        {
            spawnTime = 0;
        }

        public bool checkSpawnBullet()
        {
            bool newSpawnBullet = false;

            // The check is strictly greater, so a shot comes every bulletSpawnTime + 1 frames. The
            // counter restarts only when a shot is allowed.
            if (spawnTime > bulletSpawnTime)
            {
                newSpawnBullet = true;
                spawnTime = 0;
            }//if.
                
            return newSpawnBullet;
        }

        //Function to setup the new enemy.
        public SpaceShip createEnemy(string characterType, int xPosition, int yPosition)
        {
            int health;
            // This green is the fallback for any type not listed below, as well as for enemy3 to
            // enemy5.
            Color explosionColour = new Color(0,255,50);

            //Create the spaceship enemy to spawn.
            SpaceShip newShip = new SpaceShip();
            health = 1;

            //Set up spaceship presets.
            newShip.setSpaceShipStatus(characterType);
            newShip.setSpaceShipName(characterType);
            newShip.setHealth(health);

            if (characterType == "enemy1")
            {
                explosionColour = new Color(137, 26, 182);
            }

            if (characterType == "enemy2")
            {
                explosionColour = new Color(255, 255, 0);
            }

            if (characterType == "enemy3")
            {
                explosionColour = new Color(0, 255, 50);
            }

            if (characterType == "enemy4")
            {
                explosionColour = new Color(0, 255, 50);
            }

            if (characterType == "enemy5")
            {
                explosionColour = new Color(0, 255, 50);
            }

            if (characterType == "enemy6")
            {
                explosionColour = new Color(0, 59, 255);
            }

            if (characterType == "enemy7")
            {
                explosionColour = new Color(255, 255, 0);
            }

            if (characterType == "enemy8")
            {
                explosionColour = new Color(255, 0, 149);
            }

            if (characterType == "enemy9")
            {
                explosionColour = new Color(255, 0, 149);
            }

            if (characterType == "enemy10")
            {
                explosionColour = new Color(255, 255, 0);
            }

            if (characterType == "enemy11")
            {
                explosionColour = new Color(255, 106, 0);
            }

            if (characterType == "enemy12")
            {
                explosionColour = new Color(0, 255, 214);
            }

            if (characterType == "enemy13")
            {
                explosionColour = new Color(255, 0, 0);
            }

            newShip.setExplosionColour(explosionColour);
            Vector2 newTargetPosition;
            newTargetPosition.X = xPosition;
            newTargetPosition.Y = yPosition;

            //Set the target position so it slides down to that point to give a cool effect.
            newShip.setTargetPosition(newTargetPosition);
            Vector2 newPosition;
            //Get the position of the ship so we can position the sprite correctly.
            newPosition.X = xPosition;
            // The ship starts 250 pixels above its target so it can slide down into place. A row
            // at Y 40 starts at -210.
            newPosition.Y = yPosition-250;

            //set the ship position.
            newShip.setPosition(newPosition);
            newShip.setHealth(health);

            return newShip;
        }

        public List<SpaceShip> getBoss() { return enemySpaceShips; }

        //Function to set the boss.
        public void setBoss(List<SpaceShip> newBoss) { this.enemySpaceShips = newBoss; }

        public void createRowOfEnemies(string characterType, int yPosition,int points)
        {
            for (int i = 0; i < 10; i++)
            {
                int xPosition;
                // Ten ships 50 pixels apart, with centres running from X 200 to 650.
                xPosition = 200 + (i) * 50;
                SpaceShip enemy;
                enemy = createEnemy(characterType, xPosition, yPosition);
                enemy.setPoints(points);
                this.enemySpaceShips.Add(enemy);
            }//for.
        }//CreateRowofEnemies().

        /*############ UPDATE FUNCTION ############*/
        //Function called to load the boss.
        public void loadBoss()
        {
            direction = "right";
            // This is overwritten on the first updateBoss call by the count-based formula.
            bulletSpawnTime = 120;
            //setup each enemy on the scene.
            createRowOfEnemies("enemy4", 40,300);
            createRowOfEnemies("enemy1", 80,250);
            createRowOfEnemies("enemy6", 120,200);
            createRowOfEnemies("enemy9", 160,150);
            createRowOfEnemies("enemy8", 200,100);
        }//function.

        //Function to update the boss logic in the game.
        public void updateBoss()
        {
            //Variables used to track the edges of the boss.
            float bossLeft;
            float bossRight;
            float bossWidth;
            float moveDown;
            // Defaulted so it is assigned even when the list is empty. With an empty list,
            // bossLeft stays at 900 and bossRight at 0.
            Vector2 enemyPosition = default(Vector2); //current enemy position.

            // The frame counter compared against bulletSpawnTime in checkSpawnBullet.
            spawnTime++;

            bossLeft = 900;
            bossRight = 0;
            moveDown = 0;

            // Speed grows as ships fall, measured against 50: with 50 ships it is 0.5 per frame,
            // with 10 left it is 0.5 + 40 * 0.13 = 5.7.
            xVelocity = (0.5f + (50-enemySpaceShips.Count)* 0.13f);

            // Fire delay shrinks by two frames per missing ship counted from 60, so 50 ships give
            // 100 frames and 20 ships give 40.
            bulletSpawnTime = (120 - ((60 - enemySpaceShips.Count) * 2));

            //max rof stat.
            if (bulletSpawnTime < 20)
            {
                bulletSpawnTime = 20;
            }
            //last ship mode.
            if (enemySpaceShips.Count == 1)
            {
                // A lone survivor fires every 12 frames, overriding the floor of 20 set just
                // above.
                bulletSpawnTime = 12;
            }

            //determine point of index with boss.
            for (int i = 0; i < enemySpaceShips.Count; i++)
            {
                enemyPosition = enemySpaceShips[i].getPosition();
                // Edges are the centre plus or minus half the texture width, so every ship must
                // already have a texture.
                bossWidth = enemySpaceShips[i].getTexture().Width /2;

                // Each ship is checked against both edges, so a ship that widens the left edge
                // can widen the right edge too.
                if (enemyPosition.X - bossWidth < bossLeft)
                {
                    bossLeft = enemyPosition.X - bossWidth;
                }
                if (enemyPosition.X + bossWidth > bossRight)
                {
                    bossRight = enemyPosition.X + bossWidth;
                }
            }//for.

            // Here enemyPosition still holds the last ship read in the loop. With exactly one
            // ship, that is ship 0.
            if (enemySpaceShips.Count == 1)
            {
                bossWidth = enemySpaceShips[0].getTexture().Width / 2;
                bossLeft = enemyPosition.X - bossWidth;
                bossRight = enemyPosition.X + bossWidth;
            }

            //determine position of he boss change direction and move.
            if (bossLeft < 170 && direction == "left")
            {
                direction = "right";
                moveDown = 10;
            } else if (bossRight > 860 && direction =="right")
            {
                direction = "left";
                moveDown = 10;
            }//if-else.

            //loop through all enemies and move them acording to boss movement.
            for (int i = 0; i < enemySpaceShips.Count; i++) 
            {
                enemyPosition = enemySpaceShips[i].getPosition();
                // The 173 here differs from the 170 used for the turn. moveDown is only non-zero
                // on the frame that turns, so the drop happens once per edge hit.
                if (bossLeft < 173 || bossRight > 860)
                { 
                    enemyPosition.Y = enemyPosition.Y + moveDown;
                }//if.

                if (direction == "right")
                {
                    enemyPosition.X = enemyPosition.X + xVelocity;
                } else if (direction == "left")
                {
                    enemyPosition.X = enemyPosition.X - xVelocity;
                }//if-else.

                //destroy enemy if too close to bottom of the screen.
                if (enemyPosition.Y > 600)
                {
                    enemySpaceShips[i].setSpaceShipStatus("DEAD");
                }//if.

                enemySpaceShips[i].setPosition(enemyPosition);
            }//for.
        }//function.
    }
}
