/*
 * Holds the state of one ship, player or enemy, plus two timers that advance on their own: a short
 * damage flag and a fire interval. updateSpaceShip must be called once per update: it advances
 * both timers and marks any ship not named "player" with no health left as "DEAD".
 * checkSpawnBullet then reports when more than rateOfFire updates have passed. The remaining
 * members store values that the boss and game logic read back, such as position, orientation,
 * waypoint index, and the texture with its pixel copy.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace NeonPrime
{
    public class SpaceShip
    {
        Texture2D texture;
        String spaceShipName;

        int lives;
        Vector2 position;
        Vector2 velocity;
        Vector2 targetPosition;
        double xVelocity;
        double yVelocity;
        float orientation;
        String spaceShipStatus;
        double shipSpeed;
        int health;
        Boolean arrivedAtTarget = false;

        int yStartPosition;

        Boolean isHoming;
        Boolean isRotating;
        Boolean doesAim;
        Boolean doesSMovements;
        Boolean containsPowerUp = false;
        float sMovementXPosition;

        int spawnTime;
        int rateOfFire;
        int points;

        /// <summary>
        /// Index into the waypoint table of whatever code drives the ship; it starts at 0.
        /// </summary>
        int wayPoint;

        public SpaceShip()
        {
            lives = 3;
            xVelocity = 0;
            yVelocity = 0;
            orientation = 0;
            // Status also serves as life state: updateSpaceShip sets "DEAD", while other code
            // stores ship types or a direction in it.
            spaceShipStatus = "alive";
            spawnTime = 0;
            points = 0;

            takingDamage = false;
            damageTime = 0;
            
        }
        /// <summary>
        /// takingDamage stays on for four updates: damageTime counts 1, 2, 3, 4, and both are
        /// cleared on the fourth.
        /// </summary>
        bool takingDamage;
        int damageTime;

        public Boolean getTakingDamage()
        {
            return takingDamage;
        }

        public void setTakingDamage(Boolean newTakingDamage)
        {
            takingDamage = newTakingDamage;
        }
        Color[] textureData;

        public Color[] getTextureData()
        {
            return this.textureData;
        }

        public void setTextureData(Color[] newTextureData)
        {
            textureData = newTextureData;
        }

        public Texture2D getTexture()
        {
            return texture;
        }

        /// <summary>
        /// Also caches the pixels, so the texture must not be null.
        /// </summary>
        public void setTexture(Texture2D newTexture)
        {
            this.texture = newTexture;

            // Convert any textures to pixel arrays.
            Color[] pixels = new Color[texture.Width * texture.Height];
            // GetData fills the array with one Color per pixel, row by row.
            texture.GetData<Color>(pixels);
            //Store the pixel array
            setTextureData(pixels);


        }

        public Vector2 getVelocity()
        {
            return velocity;
        }

        public void setVelocity(Vector2 newVelocity)
        {
            velocity = newVelocity;
        }

        public Boolean getArrivedAtTarget()
        {
            return arrivedAtTarget;
        }
        public void setArrivedAtTarget(Boolean newArrivedAtTarget)
        {
            arrivedAtTarget = newArrivedAtTarget;
        }

        public void setSpawnTime(int newSpawnTime)
        {
            spawnTime = newSpawnTime;
        }

        public int getRateOfFire()
        {
            return rateOfFire;
        }
        public void setRateOfFire(int newRateOfFire)
        {
            rateOfFire = newRateOfFire;
            // Starting spawnTime at the interval makes the first shot due after a single update
            // instead of a full interval.
            spawnTime = rateOfFire;
        }
        public int getPoints()
        {
            return this.points;
        }
        public void setPoints(int newPoints)
        {
            this.points = newPoints;
        }

        public int getYStartPosition()
        {
            return this.yStartPosition;
        }

        public void setYStartPosition(int newYStartPosition)
        {
            this.yStartPosition = newYStartPosition;
        }

        public int getHealth()
        {
            return this.health;
        }

        /// <summary>
        /// No clamping is done; updateSpaceShip treats a negative health the same as zero.
        /// </summary>
        public void setHealth(int newHealth)
        {
            health = newHealth;
        }

        public double getShipSpeed()
        {
            return this.shipSpeed;
        }

        public void setShipSpeed(double newShipSpeed)
        {
            this.shipSpeed = newShipSpeed;
        }

        public float getOrientation()
        {
            return this.orientation;
        }
        public void setOrientation(float newOrientation)
        {
            this.orientation = newOrientation;
        }

        Color explosionColour;
        public void setExplosionColour(Color newExplosionColour)
        {
            explosionColour = newExplosionColour;
        }
        public Color getExplosionColour()
        {
            return explosionColour;
        }

        public String getSpaceShipStatus()
        {
            return this.spaceShipStatus;
        }

        public void setSpaceShipStatus(String newSpaceShipStatus)
        {
            this.spaceShipStatus = newSpaceShipStatus;
        }

        public String getSpaceShipName()
        {
            return this.spaceShipName;
        }

        public void setSpaceShipName(String newSpaceShipName)
        {
            this.spaceShipName = newSpaceShipName;
        }

        public double getXVelocity()
        {
            return this.xVelocity;
        }

        public void setXVelocity(double newXVelocity)
        {
            this.xVelocity = newXVelocity;
        }

        public double getYVelocity()
        {
            return this.yVelocity;
        }

        public void setYVelocity(double newYVelocity)
        {
            this.yVelocity = newYVelocity;
        }

        public int getLives()
        {
            return lives;
        }

        public void setLives(int newLives)
        {
            this.lives = newLives;
        }

        /// <summary>
        /// Both coordinates are replaced, so the result is half the texture size: the centre in the
        /// texture's own space, not on screen.
        /// </summary>
        public Vector2 getImageCenterPosition()
        {
            Vector2 position = new Vector2();
            position = this.position;

            position.X = texture.Width / 2;
            position.Y = texture.Height / 2;

            return position;
        }

        /// <summary>
        /// Shifts the stored position back by half the texture size using integer division; a ship
        /// at (100, 100) with a 64 × 32 texture gives (68, 84).
        /// </summary>
        public Vector2 getCenterPosition()
        {
            Vector2 position = new Vector2();
            position = this.position;

            position.X = position.X -(texture.Width / 2);
            position.Y = position.Y - (texture.Height / 2);

            return position;
        }

        public Vector2 getPosition()
        {
            return position;
        }

        public void setPosition(Vector2 newPosition)
        {
            this.position = newPosition;
        }
        
        public Vector2 getTargetPosition()
        {
            return targetPosition;
        }

        public void setTargetPosition(Vector2 newTargetPosition)
        {
            targetPosition = newTargetPosition;
        }


        public void updateSpaceShip()
        {
            if(takingDamage)
            {
                damageTime ++;
            }

            // Checked after the increment, so the flag clears during the fourth update after it
            // was set.
            if (damageTime > 3)
            {
                damageTime = 0;
                takingDamage = false;
            }
            
            //If the object has no more health left, then its status is set to 'DEAD', to notate it then exploding.
            if (health <= 0 && spaceShipName != "player")
            {
                // The test skips the ship named "player", so that ship never becomes "DEAD" here.
                spaceShipStatus = "DEAD";
            }

            // Counts updates since the last shot for checkSpawnBullet.
            spawnTime ++;

        }


        public void setIsHoming(Boolean newHoming)
        {
            isHoming = newHoming;
        }

        public Boolean getIsHoming()
        {
            return isHoming;
        }

        public void setIsRotating(Boolean newIsRotating)
        {
            isRotating = newIsRotating;
        }

        public Boolean getIsRotating()
        {
            return isRotating;
        }

        public void setDoesAim(Boolean newDoesAim)
        {
            doesAim = newDoesAim;
        }

        public Boolean getDoesAim()
        {
            return doesAim;
        }


        /// <summary>
        /// Records the current X, so the position must be set first. It also overwrites the status
        /// with "Left", replacing any type stored there.
        /// </summary>
        public void setDoesSMovements(Boolean newDoesSMovements)
        {
            doesSMovements = newDoesSMovements;
            sMovementXPosition = position.X;
            spaceShipStatus = "Left";
        }

        public Boolean getDoesSMovements()
        {
            return doesSMovements;
        }

        public void setContainsPowerUp(Boolean newContainsPowerUp)
        {
            containsPowerUp = newContainsPowerUp;
        }

        public Boolean getContainsPowerUp()
        {
            return containsPowerUp;
        }

        public float getSMovementXPosition()
        {
            return sMovementXPosition;
        }
        
        /// <summary>
        /// Fires once spawnTime exceeds rateOfFire, then restarts spawnTime at 0; with rateOfFire
        /// 30, a shot is due every 31 updates.
        /// </summary>
        public Boolean checkSpawnBullet()
        {
            Boolean spawnBullet = false;

            if (spawnTime > rateOfFire)
            {
                spawnBullet = true;
                spawnTime = 0;
            }

            return spawnBullet;
        }

        public int getWayPoint()
        {
            return wayPoint;
        }

        public void setWayPoint(int newWayPoint)
        {
            wayPoint = newWayPoint;
        }
    }
}
