/*
 * Holds one moving particle: a position advanced by a fixed velocity each update, a countdown that
 * sets the status to DEAD when it reaches zero, and an optional texture whose pixel colours are
 * cached when it is assigned. The constructor sets no texture, so the texture-based methods need
 * setTexture to have been called first.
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
    class Particle
    {
        private int orientation;
        /// <summary>
        /// Starts null, which updateParticle treats as alive; only DEAD stops movement.
        /// </summary>
        private String status;
        private Texture2D texture;
        private Vector2 position;
        private int hitDamage;
        private Vector2 velocity;
        private Color[] textureData;
        private Color particleColour;

        /// <summary>
        /// Number of updates left before the particle is marked DEAD.
        /// </summary>
        private int lifeSpan;


        public Particle(Vector2 newPosition, Vector2 newVelocity, int newOrientation, int newHitDamage, Color newParticleColour,
            int newLifeSpan)
        {
            hitDamage = newHitDamage;
            velocity = newVelocity;
            position = newPosition;
            orientation = newOrientation;
            particleColour = newParticleColour;
            lifeSpan = newLifeSpan;
        }

        public Color getParticleColour()
        {
            return particleColour;
        }

        public void setParticleColour(Color newParticleColour)
        {
            particleColour = newParticleColour;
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

        /// <summary>
        /// Copies the texture's pixels into a new Width × Height array, so a 16 × 8 texture gives
        /// 128 colours; a null texture throws here.
        /// </summary>
        public void setTexture(Texture2D newTexture)
        {
            texture = newTexture;

            Color[] tempTextureData = new Color[texture.Width * texture.Height];

            texture.GetData<Color>(tempTextureData);

            setTextureData(tempTextureData);
        }

        public Vector2 getVelocity()
        {
            return velocity;
        }

        public void setVelocity(Vector2 newVelocity)
        {
            velocity = newVelocity;
        }

        public int getHitDamage()
        {
            return hitDamage;
        }

        public void setHitDamage(int newHitDamage)
        {
            hitDamage = newHitDamage;
        }

        /// <summary>
        /// Moves by one velocity step and counts down, so a lifespan of 30 is marked DEAD on the
        /// 30th update. Only an exact zero ends it: a particle made with 0 or less keeps moving
        /// until setStatus marks it.
        /// </summary>
        public void updateParticle()
        {
            if (status != "DEAD")
            {
                position.X = position.X + velocity.X;
                position.Y = position.Y + velocity.Y;

                lifeSpan--;

                if (lifeSpan == 0)
                {
                    status = "DEAD";
                }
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

        /// <summary>
        /// Replaces both coordinates with half the texture size, integer-divided, so a 21 × 11
        /// texture gives (10, 5) whatever the position.
        /// </summary>
        public Vector2 getImageCenterPosition()
        {
            Vector2 imageCenterPosition = new Vector2();

            imageCenterPosition = position;
            imageCenterPosition.X = texture.Width / 2;
            imageCenterPosition.Y = texture.Height / 2;

            return imageCenterPosition;
        }

        /// <summary>
        /// Subtracts half the texture size from the position, so at (100, 100) a 20 × 10 texture
        /// gives (90, 95).
        /// </summary>
        public Vector2 getCenterPosition()
        {
            Vector2 imageCenterPosition = new Vector2();

            imageCenterPosition = position;
            imageCenterPosition.X = imageCenterPosition.X - texture.Width/2;
            imageCenterPosition.Y = imageCenterPosition.Y - texture.Height / 2; ;

            return imageCenterPosition;
        }

        public String getStatus()
        {
            return status;
        }

        public void setStatus(String newStatus)
        {
            status = newStatus;
        }
    }
}
