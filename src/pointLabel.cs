/*
 * Floats a points label upward one pixel per update for a set number of updates, optionally fading
 * its colour toward black, then clears its display flag.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace NeonPrime
{
    class pointLabel
    {
        private int labelTime;
        private int points;
        private Vector2 position;
        private bool displayPoints;
        private bool fadePoints;

        private Color pointsColour;
        private Color fadeColour;

        public pointLabel(int newPoints, int newLabelTime, Vector2 newPosition, bool newFadePoints, Color newPointsColour)
        {
            points = newPoints;
            labelTime = newLabelTime;
            position = newPosition;
            displayPoints = true;
            fadePoints = newFadePoints; 
            pointsColour = newPointsColour;
            // labelTime must be above 0 here, because the fade step divides by it and 0 throws.
            calculateFadeColour();
        }

        /// <summary>
        /// The per-update fade step is each colour channel divided by the update count, truncated,
        /// so the total subtracted never exceeds the channel: 255 over 60 updates gives 4 per step
        /// and ends at 15 rather than 0. Alpha is left as it is.
        /// </summary>
        public void calculateFadeColour()
        {
            fadeColour.R = (byte) (pointsColour.R/labelTime);
            fadeColour.G = (byte)(pointsColour.G / labelTime);
            fadeColour.B = (byte)(pointsColour.B / labelTime);
        }

        public Color getColour()
        {
            return pointsColour;
        }

        public Vector2 getPosition()
        {
            return position;
        }

        public int getPoints()
        {
            return points;
        }

        public void setPoints(int newPoints)
        {
            points = newPoints;
        }

        /// <summary>
        /// Does not recompute the fade step, which stays based on the earlier count.
        /// </summary>
        public void setLabelTime(int newLabelTime)
        {
            labelTime = newLabelTime;
        }

        public bool getToDisplayPoints()
        {
            return displayPoints;
        }

        /// <summary>
        /// Each update with time left moves the label up one pixel and, if fading, darkens it. The
        /// first update after the count reaches 0 hides it, so a count of 60 gives 60 moves.
        /// </summary>
        public void update()
        {
            if (labelTime > 0)
            {
                labelTime--;
                position.Y -= 1f;

                if (fadePoints)
                {
                    pointsColour.R -= fadeColour.R;
                    pointsColour.G -= fadeColour.G;
                    pointsColour.B -= fadeColour.B;
                }
            }

            else
            {
                displayPoints = false;
            }
        }
    }
}
