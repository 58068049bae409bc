/*
 * Holds one projectile's position, per-update velocity, orientation, damage and a free-form status
 * string, along with its texture and a per-pixel colour copy. Callers construct it with motion
 * values and then call setTexture. setTexture must come before either center method, because both
 * read the texture size. updateBullet then advances the position by the velocity on each call
 * until the status becomes "DEAD".
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NeonPrime
{

	public class Bullet
	{

        private int orientation;
        private String bulletStatus;
        private Texture2D texture;
        private Vector2 position;
        private int hitDamage;
        private Vector2 velocity;
        /// <summary>
        /// Filled by setTexture with one Color per pixel, Width times Height entries; null until a
        /// texture is set.
        /// </summary>
        private Color[] textureData;

        public Bullet(Vector2 newPosition, Vector2 newVelocity, int newOrientation, int newHitDamage)
        {
            this.hitDamage = newHitDamage;
            this.velocity = newVelocity;
            this.position = newPosition;
            this.orientation = newOrientation;
        }
        public Color[] getTextureData()
        {
            return textureData;
        }
        public void setTextureData(Color[] newTextureData)
        {
            textureData = newTextureData;
        }
        public Texture2D getTexture()
        {
            return texture;
        }
        public void setTexture(Texture2D newTexture)
        {
            texture = newTexture;
            // This local array hides the field and is stored through setTextureData. A null
            // texture throws here before anything is copied.
            Color[] textureData = new Color[texture.Width * texture.Height];
            texture.GetData(textureData);
            setTextureData(textureData);
            
        }
        public Vector2 getVelocity()
        {
            return velocity;
        }
        public void setVelocity(Vector2 newVelocity)
        {
            this.velocity = newVelocity;
        }
        public int getHitDamage()
        {
            return hitDamage;
        }
        public void setHitDamage(int newHitDamage)
        {
            this.hitDamage = newHitDamage;
        }

        public void updateBullet()
        {
            // A null status or any other string keeps the bullet moving; only the exact string
            // "DEAD" stops it. Each call adds one velocity step, so velocity is in pixels per
            // update.
            if (bulletStatus != "DEAD") { 
            position.X = position.X + velocity.X;
            position.Y = position.Y + velocity.Y;
            }
        }
        public Vector2 getPosition()
        {
            return position;
        }
        public void setPosition(Vector2 newPosition)
        {
            position = newPosition;
        }
        public int getOrientation()
        {
            return orientation;
        }
        public void setOrientation(int newOrientation)
        {
            orientation = newOrientation;
        }
        public Vector2 getImageCenterPosition()
        {
            Vector2 centerPosition;
            centerPosition = position;
            // Both coordinates are replaced by half the texture size, so a 16x8 texture gives
            // (8,4) whatever the position.
            centerPosition.X = (texture.Width / 2);
            centerPosition.Y = (texture.Height / 2);
            
            return centerPosition;
        }
        public Vector2 getCenterPosition()
        {
            Vector2 centerPosition;
            centerPosition = position;
            // Shifts the position up and left by half the texture, e.g. position (100,50) with a
            // 16x8 texture gives (92,46).
            centerPosition.X = centerPosition.X - (texture.Width / 2);
            centerPosition.Y = centerPosition.Y - (texture.Height / 2);

            return centerPosition;
        }
        public String getBulletStatus()
        {
            return bulletStatus;
        }
        public void setBulletStatus(String newBulletStatus)
        {
            bulletStatus = newBulletStatus;
        }
	}}
