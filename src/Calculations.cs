/*
 * Supplies the game's geometry helpers and a small texture holder. TextureDetails pairs a loaded
 * texture with a name and a copy of its pixels taken once, at construction. Calculations keeps no
 * state: its methods turn degrees into vectors, measure distances, normalise angles and classify
 * screen positions, and calculateAngle builds on calculateDistance. Angles are in degrees
 * throughout and are converted using 57.29578 degrees per radian.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NeonPrime
{
        class TextureDetails
        {
           private Texture2D spriteTexture;
            private Color[] textureData;
            private string textureName;
            public TextureDetails(Texture2D newSpriteTexture, string newTextureName)
            {
                this.spriteTexture = newSpriteTexture;
                // The texture must already be loaded. GetData copies the pixels now, so later
                // changes to the texture do not show up in this array.
                textureData = new Color[spriteTexture.Width * spriteTexture.Height];
                this.spriteTexture.GetData(textureData);
                textureName = newTextureName;
            }
            public String getName()
            {
                return textureName;
            }
            public Texture2D getTexture()
            {
                return spriteTexture;
            }
            public Color[] getTextureData()
            {
                return textureData;
            }
        }

        public class Calculations
        {
        public Calculations()
        {

        }

            public double findOpposite(double angle, double hypotenuse)
            {
                // Gives the side opposite the angle (in degrees) in a right triangle, e.g. angle
                // 30 and hypotenuse 10 give 5.
                return hypotenuse * Math.Sin(angle / 57.29578);
            }


            public Vector2 calculateVelocity(float angle, float speed)
            {
                Vector2 velocity = new Vector2();
                // Here 0 degrees points along +X and 90 points toward +Y, which is down on a
                // Y-down screen. For example, angle 90 and speed 3 give about (0,3) after float
                // rounding.
                velocity.Y = speed * (float)Math.Sin((angle/57.29578f));
                velocity.X = speed * (float)Math.Cos((angle / 57.29578f));
                return velocity;

            }
            /// <summary>
            /// Returns the heading from point 1 to point 2 in degrees, clockwise from straight up
            /// on a Y-down screen: 0 up, 90 right, 180 down, 270 left. Identical points give 0,
            /// because the hypotenuse is 0 and no branch matches.
            /// </summary>
            public double calculateAngle(int xPosition1, int yPosition1, int xPosition2, int yPosition2)
            {
                double hypotenuse = calculateDistance(xPosition1, yPosition1, xPosition2, yPosition2);
                double returnValue = 0;
                double opposite = 0;


                if (yPosition1 > yPosition2)
                {
                    opposite = yPosition1 - yPosition2;
                }
                else if (yPosition1 < yPosition2)
                {
                    opposite = yPosition2 - yPosition1;
                }

                if (hypotenuse > 0)
                {
                    // This is the base angle against the horizontal, from 0 to 90. For example,
                    // (0,0) to (3,4) has hypotenuse 5 and opposite 4, asin 0.8 gives about 53.13,
                    // and the right-and-down branch adds 90 for about 143.13.
                    returnValue = Math.Asin(opposite / hypotenuse) * 57.29578;
                }

                // The axis-aligned cases replace the asin result, and the diagonal cases move it
                // into its quadrant.
                if ((xPosition1 == xPosition2) && (yPosition1 < yPosition2))
                {
                    returnValue = 180;
                }
                else if ((xPosition1 == xPosition2) && (yPosition1 > yPosition2))
                {
                    returnValue = 0;
                }
                else if ((xPosition1 < xPosition2) && (yPosition1 == yPosition2))
                {
                    returnValue = 90;
                }
                else if ((xPosition1 > xPosition2) && (yPosition1 == yPosition2))
                {
                    returnValue = 270;
                }
                else if ((xPosition1 > xPosition2) && (yPosition1 < yPosition2))
                {
                    returnValue = 270 - returnValue;
                }
                else if ((xPosition1 < xPosition2) && (yPosition1 < yPosition2))
                {
                    returnValue = returnValue + 90;
                }
                else if ((xPosition1 > xPosition2) && (yPosition1 > yPosition2))
                {
                    returnValue = returnValue + 270;
                }
                else if ((xPosition1 < xPosition2) && (yPosition1 > yPosition2))
                {
                    returnValue = 90 - returnValue;
                }

                return returnValue;
            }
            public double calculateRelativeAngle(double angle, double orientation)
            {
                // Wraps the difference into 0 to 360 inclusive. For example, angle 10 and
                // orientation 350 give -340, which becomes 20, and 725 wraps to 5. Exactly 360
                // stays 360.
                double returnValue = angle - orientation;
                if (returnValue < 0)
                {
                    while (returnValue < 0)
                    {
                        returnValue = returnValue + 360;
                    }
                }
            else if (returnValue > 360)
            {
                while (returnValue > 360)
                {
                    returnValue = returnValue - 360;
                }
            }
                return returnValue;
            }

            public string checkLocationOffScreen(int xPosition, int yPosition, int screenHeight, int screenWidth, int spriteWidth, int spriteHeight)
            {
                // Returns the string "false" while the point is on screen; otherwise it names the
                // edge passed by more than the sprite size. The horizontal checks run last, so a
                // corner exit reports "left" or "right".
                String returnValue = "false";
            if (yPosition > screenHeight + spriteHeight)
            {
                returnValue = "bottom";
            }
            else if (yPosition < (-1 * spriteHeight))
            {
                returnValue = "top";
            }
            if (xPosition > screenWidth + spriteWidth)
            {
                returnValue = "right";
            }
            else if (xPosition < (-1 * spriteWidth))
            {
                returnValue = "left";
            }


                return returnValue;
            }
            public bool checkIfOffTopOfScreen(int yPosition, int topScreenPosition)
            {
                bool returnValue = false;
                // The comparison is strict, so a position equal to the limit still counts as on
                // screen; the bottom check behaves the same way.
                if (yPosition < topScreenPosition)
                {
                    returnValue = true;
                }
                return returnValue;

            }
        
            public bool checkIfOffBottomOfScreen(int yPosition, int bottomScreenPosition)
            {
                bool returnValue = false;
                if (yPosition > bottomScreenPosition)
                {
                    returnValue = true;
                }
                return returnValue;
        }
            public int getXDistance(int xPosition1, int xPosition2)
            {
                int returnValue = 0;
                // Absolute difference, e.g. 3 and 10 give 7; getYDistance works the same way.
                if (xPosition1 > xPosition2)
                {
                    returnValue = xPosition1 - xPosition2;
                }
                else
                {
                    returnValue = xPosition2 - xPosition1;
                }
                return returnValue;
            }
            public float AngleBetween(Vector2 vPointA, Vector2 vPointB)
            {
                // Atan2 of A minus B, in degrees, lies in (-180,180]. Adding 270 and subtracting
                // 360 once leaves (0,360]. For example, A (0,10) and B (0,0) give 90+270 = 360,
                // and A directly right of B gives 270.
                float angle = (float)Math.Atan2(vPointA.Y - vPointB.Y, vPointA.X - vPointB.X);
                angle = angle * 57.29578f + 270;
       
                if (angle > 360)
                {
                    angle -= 360;
                }
                return angle;
            }

            public int getYDistance(int yPosition1, int yPosition2)
            {
                int returnValue = 0;
                if (yPosition1 > yPosition2)
                {
                    returnValue = yPosition1 - yPosition2;
                }
                else
                {
                    returnValue = yPosition2 - yPosition1;
                }
                return returnValue;
            }
            public double calculateDistance(float xPosition1, float yPosition1, float xPosition2, float yPosition2)
            {
                double returnValue = 0;
                double xDistance = 0;
                double yDistance = 0;
                // Euclidean distance built from the absolute axis differences, e.g. (0,0) and
                // (3,4) give 5.
                if (xPosition1 > xPosition2)
                {
                    xDistance = xPosition1 - xPosition2;
                }
                else if (xPosition1 < xPosition2)
                {
                    xDistance = xPosition2 - xPosition1;
                }
                if (yPosition1 > yPosition2)
                {
                    yDistance = yPosition1 - yPosition2;
                }
                else if (yPosition1 < yPosition2)
                {
                    yDistance = yPosition2 - yPosition1;
                }
                returnValue = Math.Sqrt(Math.Pow(xDistance, 2) + Math.Pow(yDistance, 2));
                return returnValue;
            }

        }
    }
