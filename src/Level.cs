/*
 * Turns a level text file into a list of configured enemy SpaceShip objects. loadLevel clears the
 * stored lines, calls readFile to fill enemyDetails, then parses each comma-separated line. For
 * each line it picks health, rate of fire and explosion colour from the texture name, shifts X by
 * 162, and computes a velocity that moves the ship toward its target at 3 units per update.
 * enemyDetails is instance state that each loadLevel call resets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
namespace NeonPrime
{
    public class Level : Game
    {
        /// <summary>
        /// createImageList fills only indices 0 to 12 with enemy texture names; the other seven
        /// slots stay null.
        /// </summary>
        String[] imageList = new String[20];
        List<String> enemyDetails = new List<String>();
        Calculations levelCalculations = new Calculations();

        public Level()
        {
            createImageList();
        }

        public void createImageList()
        {
            imageList[0] = "enemy1";
            imageList[1] = "enemy2";
            imageList[2] = "enemy3";
            imageList[3] = "enemy4";
            imageList[4] = "enemy5";
            imageList[5] = "enemy6";
            imageList[6] = "enemy7";
            imageList[7] = "enemy8";
            imageList[8] = "enemy9";
            imageList[9] = "enemy10";
            imageList[10] = "enemy11";
            imageList[11] = "enemy12";
            imageList[12] = "enemy13";
        }
        public void readFile(String fileName)
        {
            // The stream is opened through TitleContainer, so the name is resolved against the
            // game's title location; a missing file throws.
            using (Stream stream = TitleContainer.OpenStream(fileName))
            {
                using (StreamReader reader = new StreamReader(stream))
                {
                    // The first line read here is never stored. Each pass reads the next line
                    // before adding it, so the last entry added is the null that ends the stream;
                    // loadLevel's bound of Count - 1 leaves that entry out.
                    String line = reader.ReadLine();

                    while (line != null)
                    {
                        line = reader.ReadLine();
                        enemyDetails.Add(line);
                    }
                }
            }

        }
        public SpaceShip createSpaceShip( int xPosition, int yPosition, String enemyType, int health)
        {
            // New ships start in status "waiting", with the given health and position.
            SpaceShip enemySpaceShip = new SpaceShip();
            Vector2 target = new Vector2();
            enemySpaceShip.setSpaceShipName(enemyType);
            enemySpaceShip.setSpaceShipStatus("waiting");
            enemySpaceShip.setHealth(health);
            target.X = xPosition;
            target.Y = yPosition;
            enemySpaceShip.setPosition(target);
            return enemySpaceShip;
        }

        public List<SpaceShip> loadLevel(String fileName)
        {
            List<SpaceShip> spaceShipList = new List<SpaceShip>();
            Vector2 target = new Vector2();
            Vector2 position = new Vector2();
            SpaceShip SS;
            Calculations calculations = new Calculations();
            String textureName;
            int spawnXPosition;
            int spawnYPosition;
            int targetXPosition;
            int targetYPosition;
            int parsedYStartPosition;
            String rotationString;
            String doesAim;
            String canHome;
            String containsPowerUp;
            String doesSMovements;
            int health;
            int rateOfFire;
            double distance;
            double speed;
            double xVelocity;
            double yVelocity;
            int yStartPosition = 60;
            int xDistance;
            int yDistance;
            enemyDetails.Clear();
            spaceShipList.Clear();
            readFile(fileName);

            // Each line needs at least 12 comma-separated fields. Field 0 is the texture name,
            // fields 2-3 are spawn X/Y, 4-5 are target X/Y, 6 is the Y start, and 7-11 are flags
            // for rotating, aiming, homing, power-up and S movements. Fewer fields throw
            // IndexOutOfRangeException, and non-numeric coordinates throw FormatException.
            for (int i = 0; i < enemyDetails.Count - 1; i++)
            {
                String[] parts = enemyDetails[i].Split(',');
                textureName = parts[0];
                spawnXPosition = Convert.ToInt32(parts[2]);
                spawnYPosition = Convert.ToInt32(parts[3]);
                targetXPosition = Convert.ToInt32(parts[4]);
                targetYPosition = Convert.ToInt32(parts[5]);
                // This parsed Y start, plus 20, goes to setYStartPosition. It is separate from the
                // fixed local yStartPosition that the fire rates use.
                parsedYStartPosition = Convert.ToInt32(parts[6]) + 20;
                rotationString = parts[7];
                doesAim = parts[8];
                canHome = parts[9];
                containsPowerUp = parts[10];
                doesSMovements = parts[11];
                Color explosionColour;
                if (textureName == "enemy1")
                {
                    health = 100;
                    // yStartPosition is 60, so integer division gives 6 and this rate is 72; the
                    // factors 13 and 14 used by other types give 78 and 84.
                    rateOfFire = 12 * (yStartPosition / 10);
                    explosionColour = new Color(137, 26, 182);
                }
                else if (textureName == "enemy2")
                {
                    health = 300;
                    rateOfFire = 14 * (yStartPosition / 10);
                    explosionColour = new Color(255, 255, 0);
                }
                else if (textureName == "enemy3")
                {
                    health = 300;
                    rateOfFire = 13 * (yStartPosition / 10);
                    explosionColour = new Color(0, 255, 50);
                }
                else if (textureName == "enemy4")
                {
                    health = 100;
                    rateOfFire = 12 * (yStartPosition / 10);
                    explosionColour = new Color(0, 255, 50);
                }
                else if (textureName == "enemy5")
                {
                    health = 200;
                    rateOfFire = 12 * (yStartPosition / 10);
                    explosionColour = new Color(0, 255, 50);
                }
                else if (textureName == "enemy6")
                {
                    health = 100;
                    rateOfFire = 12 * (yStartPosition / 10);
                    explosionColour = new Color(0, 59, 255);
                }
                else if (textureName == "enemy7")
                {
                    health = 50;
                    rateOfFire = 12 * (yStartPosition / 10);
                    explosionColour = new Color(255, 255 ,0);
                }
                else if (textureName == "enemy8")
                {
                    health = 100;
                    rateOfFire = 12 * (yStartPosition / 10);
                    explosionColour = new Color(255, 0, 149);
                }
                else if (textureName == "enemy9")
                {
                    health = 200;
                    rateOfFire = 12 * (yStartPosition / 10);
                    explosionColour = new Color(255, 0, 149);
                }
                else if (textureName == "enemy10")
                {
                    health = 300;
                    rateOfFire = 12 * (yStartPosition / 10);
                    explosionColour = new Color(255, 255, 0);
                }
                else if (textureName == "enemy11")
                {
                    health = 200;
                    rateOfFire = 13 * (yStartPosition / 10);
                    explosionColour = new Color(255, 106, 0);
                }
                else if (textureName == "enemy12")
                {
                    health = 200;
                    rateOfFire = 12 * (yStartPosition / 10);
                    explosionColour = new Color(0, 255, 214);
                }
                else if (textureName == "enemy13")
                {
                    health = 300;
                    rateOfFire = 12 * (yStartPosition / 10);
                    explosionColour = new Color(255, 0, 0);
                }
                else
                {
                    explosionColour = new Color(0, 255, 50);
                    health = 30;
                    rateOfFire = 0;
                }
                // Spawn X and target X both get 162 added, so the direction and distance between
                // them do not change.
                SS = createSpaceShip(spawnXPosition + 160+2, spawnYPosition, textureName, health);
                position = SS.getPosition();
                target.X = targetXPosition + 160 + 2;
                target.Y = targetYPosition;
                SS.setTargetPosition(target);
                SS.setArrivedAtTarget(false);
                SS.setRateOfFire(rateOfFire);
                SS.setSpaceShipName(textureName);
                // The points awarded equal the ship's health.
                SS.setPoints(health);
                SS.setContainsPowerUp(false);
                SS.setExplosionColour(explosionColour);
                xDistance = calculations.getXDistance((int)position.X, (int)target.X);
                yDistance = calculations.getYDistance((int)position.Y, (int)target.Y);
                distance = calculations.calculateDistance((int)position.X, (int)position.Y, (int)target.X, (int)target.Y);
                speed = 3.0;

                // The axis distances are scaled so the combined speed is 3 per update. For
                // example, spawn (162,0) and target (192,40) give axis distances 30 and 40 and a
                // distance of 50, so the ratio is 0.06 and the velocity is (1.8, 2.4). The signs
                // are flipped below when the target lies left of or above the spawn.
                double speedRatio = speed / distance;
                xVelocity = xDistance * speedRatio;
                if (position.X > target.X)
                {
                    xVelocity = xVelocity * (-1);
                }

                yVelocity = yDistance * speedRatio;
                if (position.Y > target.Y)
                {
                    yVelocity = yVelocity * (-1);
                }

                SS.setXVelocity(xVelocity);
                SS.setYVelocity(yVelocity);
                SS.setYStartPosition(parsedYStartPosition);

                // A ship that spawns exactly on its target starts as "arrived" instead of
                // "waiting".
                if ((target.X == position.X) && (target.Y == position.Y))
                {
                    SS.setSpaceShipStatus("arrived");
                }
                
                // A flag is set only for an exact, case-sensitive "True". Any other value leaves
                // the SpaceShip default, except the power-up, which was already set to false
                // above.
                if (rotationString == "True")
                {
                    SS.setIsRotating(true);
                }
                if (doesAim == "True")
                {
                    SS.setDoesAim(true);
                }
                if (canHome == "True")
                {
                    SS.setIsHoming(true);
                }
                if (containsPowerUp == "True")
                {
                    SS.setContainsPowerUp(true);
                }
                if (doesSMovements == "True")
                {
                    SS.setDoesSMovements(true);
                }
                spaceShipList.Add(SS);
            }
        return spaceShipList;
        }
     
    }
}
