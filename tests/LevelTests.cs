/*
 * Loads two map files from Content with Level.loadLevel and checks how each entry becomes an enemy
 * ship: its name, start and target positions, status, flags, and the health, points and fire rate
 * tied to its type.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Xunit;

namespace NeonPrime.Tests
{
    public class LevelTests
    {
        [Fact]
        public void loadLevelReadsTheShippedMapWithOffsetsFlagsAndTypeValues()
        {
            // The body builds Level directly, with no game loop, after asking for a fresh save
            // folder.
            GameHarness.isolated((System.Action)body, body);
            static void body()
            {
                GameHarness.useFreshSaveFolder();
                Level level = new Level();
                List<SpaceShip> ships = level.loadLevel("Content/level2.map");
                Assert.Equal(6, ships.Count);
                SpaceShip first = ships[0];
                Assert.Equal("enemy2", first.getSpaceShipName());
                // The ship starts at Y -60, above the top edge, with its target and start Y taken
                // from the map. enemy2 has 300 health, 300 points and fire rate 84, though the
                // next ship fires at 78.
                Assert.Equal(new Vector2(312, -60), first.getPosition());
                Assert.Equal(new Vector2(312, 220), first.getTargetPosition());
                Assert.Equal(20, first.getYStartPosition());
                Assert.Equal("waiting", first.getSpaceShipStatus());
                Assert.True(first.getDoesAim());
                Assert.False(first.getIsRotating());
                Assert.Equal(300, first.getHealth());
                Assert.Equal(300, first.getPoints());
                Assert.Equal(84, first.getRateOfFire());
                Assert.True(ships[1].getContainsPowerUp());
                Assert.Equal(78, ships[1].getRateOfFire());
                Assert.True(ships[4].getIsRotating());
                Assert.Equal(100, ships[4].getHealth());
                Assert.Equal(60, ships[5].getYStartPosition());
                Assert.Equal(50, ships[5].getHealth());
                // A second load starts again and does not carry over the last level's ships.
                List<SpaceShip> other = level.loadLevel("Content/level1.map");
                Assert.Equal(6, other.Count);
                // Level 1's last ship uses S movements, starting in the "Left" status with its
                // turn X at 512.
                Assert.True(other[5].getDoesSMovements());
                Assert.Equal("Left", other[5].getSpaceShipStatus());
                Assert.Equal(512f, other[5].getSMovementXPosition());
            }
        }
    }
}
