/*
 * Pins down the angle, distance and screen-edge rules of Calculations with fixed numbers: angles
 * are in degrees, with 0 pointing up (toward smaller Y) and turning clockwise, and gaps are
 * absolute values.
 */
using Microsoft.Xna.Framework;
using Xunit;

namespace NeonPrime.Tests
{
    public class CalculationsTests
    {
        private Calculations calculations = new Calculations();

        [Fact]
        public void velocitiesAndDistancesUseDegreesAndAbsoluteGaps()
        {
            // Angle 90 with speed 5 gives (0, 5), so 90 degrees points down the screen, where Y
            // grows.
            Vector2 down = calculations.calculateVelocity(90, 5);
            Assert.Equal(0f, down.X, 3);
            Assert.Equal(5f, down.Y, 3);
            Assert.Equal(-5f, calculations.calculateVelocity(180, 5).X, 3);
            Assert.Equal(50, calculations.calculateDistance(0, 0, 30, 40));
            Assert.Equal(50, calculations.calculateDistance(30, 40, 0, 0));
            Assert.Equal(7, calculations.getXDistance(3, 10));
            Assert.Equal(7, calculations.getXDistance(10, 3));
            Assert.Equal(0, calculations.getYDistance(4, 4));
            Assert.Equal(9, calculations.getYDistance(-4, 5));
            // With angle 30 and length 10 the result is 10 × sin 30° = 5, which confirms the angle
            // is read in degrees.
            Assert.Equal(5, calculations.findOpposite(30, 10), 4);
        }

        [Fact]
        public void anglesCoverEachQuadrantAndWrap()
        {
            // Straight down from (0, 0) to (0, 10) is 180 and straight right is 90; equal points
            // give 0.
            Assert.Equal(180, calculations.calculateAngle(0, 0, 0, 10));
            Assert.Equal(0, calculations.calculateAngle(0, 10, 0, 0));
            Assert.Equal(90, calculations.calculateAngle(0, 0, 10, 0));
            Assert.Equal(270, calculations.calculateAngle(10, 0, 0, 0));
            Assert.Equal(0, calculations.calculateAngle(5, 5, 5, 5));
            // The 3-4-5 triangle's angle is 36.87 degrees.
            double asin = 36.87;
            // From (0, 0) to (40, 30) the slope below the horizontal is atan(30/40) = 36.87°, so
            // the clockwise angle from up is 90 + 36.87.
            Assert.Equal(asin + 90, calculations.calculateAngle(0, 0, 40, 30), 2);
            Assert.Equal(270 - asin, calculations.calculateAngle(40, 0, 0, 30), 2);
            Assert.Equal(asin + 270, calculations.calculateAngle(40, 30, 0, 0), 2);
            Assert.Equal(90 - asin, calculations.calculateAngle(0, 30, 40, 0), 2);
            // The relative angle wraps past 360: 30 against 350 gives 40 and 730 against 0 gives
            // 10, while exactly 360 stays 360.
            Assert.Equal(40, calculations.calculateRelativeAngle(30, 350));
            Assert.Equal(10, calculations.calculateRelativeAngle(730, 0));
            Assert.Equal(360, calculations.calculateRelativeAngle(360, 0));
            Assert.Equal(360f, calculations.AngleBetween(new Vector2(0, 10), new Vector2(0, 0)), 3);
            Assert.Equal(270f, calculations.AngleBetween(new Vector2(10, 0), new Vector2(0, 0)), 3);
            Assert.Equal(180f, calculations.AngleBetween(new Vector2(0, 0), new Vector2(0, 10)), 3);
        }

        [Fact]
        public void offScreenChecksAllowOneSpriteSizeAndReportTheSideLast()
        {
            // Here 720 bounds Y and 1024 bounds X. A point may lie one 10-pixel sprite past an
            // edge, so (-10, 730) still counts as on screen.
            Assert.Equal("false", calculations.checkLocationOffScreen(100, 100, 720, 1024, 10, 10));
            Assert.Equal("false", calculations.checkLocationOffScreen(-10, 730, 720, 1024, 10, 10));
            Assert.Equal("bottom", calculations.checkLocationOffScreen(100, 731, 720, 1024, 10, 10));
            Assert.Equal("top", calculations.checkLocationOffScreen(100, -11, 720, 1024, 10, 10));
            // When two edges are crossed, the side-to-side result wins: (1035, -11) reports right,
            // not top, and (-11, 731) reports left, not bottom.
            Assert.Equal("right", calculations.checkLocationOffScreen(1035, -11, 720, 1024, 10, 10));
            Assert.Equal("left", calculations.checkLocationOffScreen(-11, 731, 720, 1024, 10, 10));
            // Both edge checks are strict: 29 < 30 is off the top and 30 is not; 701 > 700 is off
            // the bottom and 700 is not.
            Assert.True(calculations.checkIfOffTopOfScreen(29, 30));
            Assert.False(calculations.checkIfOffTopOfScreen(30, 30));
            Assert.True(calculations.checkIfOffBottomOfScreen(701, 700));
            Assert.False(calculations.checkIfOffBottomOfScreen(700, 700));
        }
    }
}
