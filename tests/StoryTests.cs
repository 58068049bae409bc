/*
 * Plays story mode through the harness. One test clears the wave and the boss of each of the five
 * levels until the outro plays and the game reaches name entry. The other lets a collision take
 * the last life when no continues are left. beatBoss ends a fight through health and player shots,
 * so the game's own update code moves through the boss states.
 */
using System.Collections;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace NeonPrime.Tests
{
    public class StoryTests
    {
        //Function to beat the boss on screen with the game's own hits: a shot on each part of the
        //first boss and on the head of the last three; the snake boss's parts run out of health.
        private static void beatBoss(GameHarness h)
        {
            // The kind of boss depends on the level.
            int level = h.get<int>("currentLevel");
            foreach (SpaceShip ship in h.get<List<SpaceShip>>("enemyShips"))
            {
                if (level == 2)
                {
                    ship.setHealth(0);
                }
                else if (level == 1 || ship.getSpaceShipStatus() == "bosshead")
                {
                    ship.setHealth(1);
                    // The shot sits on the part with zero velocity, so it hits on the next update,
                    // and health was cut to 1 first so that hit finishes it.
                    Bullet shot = new Bullet(ship.getPosition(), Vector2.Zero, 0, 80);
                    shot.setTexture(h.game.Content.Load<Texture2D>("missile"));
                    h.get<List<Bullet>>("playerBullets").Add(shot);
                }
            }
        }

        [Fact]
        public void storyModeGoesThroughFiveLevelsAndBossesToTheOutroAndNameEntry()
        {
            GameHarness.play(h => steps(h), 60000);
            static IEnumerable steps(GameHarness h)
            {
                yield return h.toStoryGame();
                Assert.Equal(3, h.get<int>("lives"));
                Assert.Equal(3, h.get<int>("continues"));
                Assert.True(h.get<bool>("storyMode"));
                for (int level = 1; level <= 5; level++)
                {
                    Assert.Equal(level, h.get<int>("currentLevel"));
                    // Plenty of lives, so stray hits cannot end the run.
                    h.set("lives", 50);
                    // Enemies start above the screen, so a positive Y means the wave is in play
                    // before it is cleared.
                    yield return h.waitFor(() => h.get<List<SpaceShip>>("enemyShips").FindAll(s => s.getPosition().Y > 0).Count > 0);
                    h.clearWave();
                    // The boss must reach "fighting" before it can be hit.
                    yield return h.waitFor(() => h.get<string>("bossState") != "false");
                    yield return h.waitFor(() => h.get<string>("bossState") == "fighting", 4000);
                    yield return h.wait(30);
                    beatBoss(h);
                    // After the fifth boss the outro may start before DEAD is seen, so either ends
                    // the wait.
                    yield return h.waitFor(() => h.get<string>("bossState") == "DEAD" || h.state == "playing video");
                    if (level < 5)
                    {
                        yield return h.waitFor(() => h.get<int>("currentLevel") == level + 1);
                        // Each new level starts with its boss state reset.
                        Assert.Equal("false", h.get<string>("bossState"));
                    }
                }
                yield return h.waitFor(() => h.state == "playing video");
                Assert.True(h.get<bool>("gameCompleted"));
                // The player's Video property is read by reflection to prove the outro is the clip
                // playing.
                Assert.Same(h.get<object>("outro"), h.get<object>("videoPlayer").GetType().GetProperty("Video").GetValue(h.get<object>("videoPlayer")));
                // The game goes to game over, where the name is entered, once the outro ends.
                yield return h.waitFor(() => h.state == "game over", 100000);
            }
        }

        [Fact]
        public void withNoLivesAndNoContinuesTheGameIsOver()
        {
            GameHarness.play(h => steps(h));
            static IEnumerable steps(GameHarness h)
            {
                yield return h.toStoryGame();
                h.set("lives", 1);
                h.set("continues", 0);
                SpaceShip enemy = h.get<List<SpaceShip>>("enemyShips")[0];
                // Putting an enemy on the player makes them collide in the next updates.
                enemy.setPosition(h.get<SpaceShip>("playerShip").getPosition());
                yield return h.wait(2);
                Assert.Equal("DEAD", h.get<SpaceShip>("playerShip").getSpaceShipStatus());
                Assert.Equal(0, h.get<int>("lives"));
                yield return h.waitFor(() => h.state == "game over", 500);
                Assert.False(h.get<bool>("gameCompleted"));
            }
        }
    }
}
