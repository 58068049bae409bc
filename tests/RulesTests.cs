/*
 * Checks the game's rules inside a running story game. Each test sets private fields by name,
 * places ships and bullets by hand, and then calls the collision methods or waits a few frames. It
 * covers pixel hits and damage, kill scoring with the combo ratio, power-ups, extra lives,
 * respawns and continues, enemy flight, and each boss's firing and mine timing. The playerBullet
 * helper puts a bullet straight into the game's list, so the next collision call tests it without
 * it being fired.
 */
using System.Collections;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace NeonPrime.Tests
{
    public class RulesTests
    {
        private static Bullet playerBullet(GameHarness h, Vector2 position, Texture2D texture)
        {
            // Zero velocity keeps the bullet where it is put. The last argument is its damage: the
            // enemy's 100 health drops to 20 after one hit.
            Bullet bullet = new Bullet(position, Vector2.Zero, 0, 80);
            bullet.setTexture(texture);
            h.get<List<Bullet>>("playerBullets").Add(bullet);
            return bullet;
        }

        [Fact]
        public void hitsArePerPixelAndTakeTheirDamage()
        {
            GameHarness.play(h => steps(h));
            static IEnumerable steps(GameHarness h)
            {
                yield return h.toStoryGame();
                SpaceShip enemy = h.get<List<SpaceShip>>("enemyShips")[0];
                SpaceShip player = h.get<SpaceShip>("playerShip");
                enemy.setPosition(new Vector2(400, 300));
                int score = h.get<int>("playerScore");
                // A 6×16 texture of default colours is fully transparent, so overlapping the enemy
                // with it must not count as a hit; hits are tested per pixel.
                Texture2D clear = new Texture2D(h.game.GraphicsDevice, 6, 16);
                clear.SetData(new Color[6 * 16]);
                Bullet miss = playerBullet(h, new Vector2(400, 300), clear);
                h.call("playerBulletsCollisionDetection");
                Assert.Equal(100, enemy.getHealth());
                Assert.NotEqual("DEAD", miss.getBulletStatus());
                // The missed bullet is marked DEAD so it takes no part in the later collision
                // calls.
                miss.setBulletStatus("DEAD");
                Bullet hit = playerBullet(h, new Vector2(400, 300), h.game.Content.Load<Texture2D>("missile"));
                h.call("playerBulletsCollisionDetection");
                Assert.Equal(20, enemy.getHealth());
                Assert.Equal("DEAD", hit.getBulletStatus());
                // A hit that does not kill adds 10 points and flags the enemy as taking damage.
                Assert.Equal(score + 10, h.get<int>("playerScore"));
                Assert.True(enemy.getTakingDamage());
                // In the level 1 boss fight an enemy shot takes 501 on top of its own damage.
                h.set("bossState", "fighting");
                h.call("initiaiseBullet", player.getPosition(), 90, 0, h.game.Content.Load<Texture2D>("bullet"), 50);
                h.call("enemyBulletsCollisionDetection");
                h.set("bossState", "false");
                // From 1500 health the boss-fight shot leaves 1500 − 50 − 501 = 949. bossState is
                // set back to "false" first, so the extra does not reach the later steps.
                Assert.Equal(1500 - 50 - 501, player.getHealth());
                // Touching an enemy kills whatever the health.
                enemy.setPosition(player.getPosition());
                h.call("enemyCollisionDetection");
                Assert.Equal(0, player.getHealth());
                Assert.Equal("DEAD", player.getSpaceShipStatus());
                // A contact death sets the private rumbleTime of gamePad1Rumble to 90, which the
                // test reads by reflection because the field is not public.
                Assert.Equal(90, h.get<object>("gamePad1Rumble").GetType().GetField("rumbleTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(h.get<object>("gamePad1Rumble")));
            }
        }

        [Fact]
        public void killsScoreByComboRatioAndPowerUpsRaiseTheTierToFourAndHeal()
        {
            GameHarness.play(h => steps(h));
            static IEnumerable steps(GameHarness h)
            {
                yield return h.toStoryGame();
                // The game's placeholder particle label does not fade.
                object label = h.get<object>("particlePointsLabel");
                Assert.Equal(new Color(121, 252, 146), label.GetType().GetMethod("getColour").Invoke(label, null));
                List<SpaceShip> enemies = h.get<List<SpaceShip>>("enemyShips");
                SpaceShip player = h.get<SpaceShip>("playerShip");
                SpaceShip carrier = enemies[1];
                Assert.True(carrier.getContainsPowerUp());
                carrier.setPosition(new Vector2(400, 300));
                carrier.setHealth(50);
                // With enemiesKilled at 19 the kill makes 20, and after it the combo ratio reads
                // 2.
                h.set("enemiesKilled", 19);
                int score = h.get<int>("playerScore");
                // Two shots reach it in the same frame: the second does not kill it again.
                playerBullet(h, new Vector2(400, 300), h.game.Content.Load<Texture2D>("missile"));
                Bullet second = playerBullet(h, new Vector2(400, 300), h.game.Content.Load<Texture2D>("missile"));
                h.call("playerBulletsCollisionDetection");
                Assert.NotEqual("DEAD", second.getBulletStatus());
                Assert.Equal(20, h.get<int>("enemiesKilled"));
                Assert.Equal(2, h.get<int>("combinationRatio"));
                Assert.Equal("DEAD", carrier.getSpaceShipStatus());
                // The score gains 10 for the hit plus the carrier's 100 points times ratio 2, 210
                // in all. The kill leaves 384 explosion particles.
                Assert.Equal(score + 10 + 100 * 2, h.get<int>("playerScore"));
                int particles = h.get<IList>("explosionParticles").Count;
                Assert.Equal(384, particles);
                // Particles are worth 10 each, times the ratio.
                score = h.get<int>("playerScore");
                player.setPosition(new Vector2(400, 300));
                h.call("particleCollisionDetection");
                // With the player on the explosion, each of the 384 particles is worth 10 × 2, so
                // the score rises by 7680.
                Assert.Equal(score + particles * 10 * 2, h.get<int>("playerScore"));
                List<Bullet> powerUps = h.get<List<Bullet>>("powerUps");
                Assert.Single(powerUps);
                h.set("weaponPowerLevel", 3);
                player.setHealth(500);
                score = h.get<int>("playerScore");
                // The pickup raises the weapon from 3 to 4, adds 750 health (500 to 1250) and adds
                // 2000 points.
                h.call("powerUpCollisionDetection");
                Assert.Equal(4, h.get<int>("weaponPowerLevel"));
                Assert.Equal(1250, player.getHealth());
                Assert.Equal(score + 2000, h.get<int>("playerScore"));
                // Clearing the status lets the same power-up be picked up again. The weapon stays
                // at 4, and 1000 + 750 health is held at the full 1500.
                powerUps[0].setBulletStatus(null);
                player.setHealth(1000);
                h.call("powerUpCollisionDetection");
                Assert.Equal(4, h.get<int>("weaponPowerLevel"));
                Assert.Equal(1500, player.getHealth());
            }
        }

        [Fact]
        public void extraLivesComeAtThirtyThousandThenEveryHundredAndFiftyThousand()
        {
            GameHarness.play(h => steps(h));
            static IEnumerable steps(GameHarness h)
            {
                yield return h.toStoryGame();
                // 29990 is below the first threshold, so lives stay at 3. 30000 gives the fourth
                // life and moves the next threshold to 180000.
                h.set("playerScore", 29990);
                yield return h.wait(2);
                Assert.Equal(3, h.get<int>("lives"));
                h.set("playerScore", 30000);
                yield return h.wait(2);
                Assert.Equal(4, h.get<int>("lives"));
                Assert.Equal(180000, h.get<int>("newLifeScore"));
                // The next life needs 180000 exactly: 179999 gives nothing, while 180000 gives the
                // fifth life and sets 330000. The thresholds are 150000 apart.
                h.set("playerScore", 179999);
                yield return h.wait(2);
                Assert.Equal(4, h.get<int>("lives"));
                h.set("playerScore", 180000);
                yield return h.wait(2);
                Assert.Equal(5, h.get<int>("lives"));
                Assert.Equal(330000, h.get<int>("newLifeScore"));
            }
        }

        [Fact]
        public void aDeadPlayerRespawnsWhileLivesLastAndAContinueRefillsThem()
        {
            GameHarness.play(h => steps(h));
            static IEnumerable steps(GameHarness h)
            {
                yield return h.toStoryGame();
                SpaceShip player = h.get<SpaceShip>("playerShip");
                // The raised weapon level shows that a respawn resets it to 1.
                h.set("weaponPowerLevel", 3);
                h.get<List<SpaceShip>>("enemyShips")[0].setPosition(player.getPosition());
                yield return h.wait(2);
                Assert.Equal("DEAD", player.getSpaceShipStatus());
                Assert.Equal(2, h.get<int>("lives"));
                yield return h.waitFor(() => player.getSpaceShipStatus() == "ALIVE", 200);
                // Within 200 frames the player returns at (500, 540) with full health of 1500.
                Assert.Equal(new Vector2(500, 540), player.getPosition());
                Assert.Equal(1500, player.getHealth());
                Assert.Equal(1, h.get<int>("weaponPowerLevel"));
                // Dying on the last life spends a continue: lives refill to 3, continues end at 2,
                // and the player still respawns.
                h.set("lives", 1);
                h.get<List<SpaceShip>>("enemyShips")[0].setPosition(player.getPosition());
                yield return h.wait(2);
                Assert.Equal(3, h.get<int>("lives"));
                Assert.Equal(2, h.get<int>("continues"));
                yield return h.waitFor(() => player.getSpaceShipStatus() == "ALIVE", 200);
            }
        }

        [Fact]
        public void enemiesWaitThenFlyToTheirTargetThenLeaveAtTheBottom()
        {
            GameHarness.play(h => steps(h));
            static IEnumerable steps(GameHarness h)
            {
                yield return h.toStoryGame();
                // Huge health keeps the player alive while the test waits through up to 700
                // frames.
                h.get<SpaceShip>("playerShip").setHealth(1000000);
                SpaceShip ship = h.get<List<SpaceShip>>("enemyShips")[0];
                Assert.Equal("waiting", ship.getSpaceShipStatus());
                yield return h.waitFor(() => ship.getSpaceShipStatus() != "waiting", 200);
                Assert.Equal("moving", ship.getSpaceShipStatus());
                Assert.True(ship.getPosition().Y >= ship.getYStartPosition());
                yield return h.waitFor(() => ship.getSpaceShipStatus() == "arrived", 500);
                Vector2 target = ship.getTargetPosition();
                // Arrival is checked within 24 + 4 pixels of the target, not at the target
                // exactly.
                Assert.True(Vector2.Distance(ship.getPosition(), target) < 24 + 4);
                float y = ship.getPosition().Y;
                yield return h.wait(10);
                // After arriving, the ship drifts down 1 pixel a frame, so 10 frames add 10 to Y.
                Assert.Equal(y + 10, ship.getPosition().Y, 1);
                // At Y 752 the ship is out of the list within two frames.
                ship.setPosition(new Vector2(ship.getPosition().X, 752));
                yield return h.wait(2);
                Assert.DoesNotContain(ship, h.get<List<SpaceShip>>("enemyShips"));
            }
        }

        [Fact]
        public void eachBossFiresOnItsTimingAndLivesWhileItsHeadDoes()
        {
            GameHarness.play(h => steps(h));
            static IEnumerable steps(GameHarness h)
            {
                yield return h.toStoryGame();
                // spawnTimes counts the quiet updates before each boss's first shot; level 1 stays
                // quiet for 100 updates and fires on the 101st.
                int[] spawnTimes = { 100, 17, 28, 15, 10 };
                // For levels 3 to 5, these arrays give the shots before mines and the parts the
                // mines add. For level 3 that is 16 shots, each 29 updates apart, then one mine on
                // the next update.
                int[] volleysToMines = { 0, 0, 16, 26, 51 };
                int[] minesDropped = { 0, 0, 1, 1, 4 };
                string[] bossFields = { "firstBoss", "secondBoss", "thirdBoss", "fourthBoss", "fifthBoss" };
                for (int level = 1; level <= 5; level++)
                {
                    h.set("currentLevel", level);
                    h.call("loadBoss");
                    // dynamic lets one loop call updateBoss, checkSpawnBullet and the rest on five
                    // different boss fields.
                    dynamic boss = h.get<object>(bossFields[level - 1]);
                    for (int update = 0; update < spawnTimes[level - 1]; update++)
                    {
                        boss.updateBoss();
                        Assert.False(boss.checkSpawnBullet());
                    }
                    boss.updateBoss();
                    Assert.True(boss.checkSpawnBullet());
                    if (level == 1)
                    {
                        // Two ships left at the right side, the later one further left: the boss turns and drops.
                        List<SpaceShip> ships = boss.getBoss();
                        ships.RemoveRange(2, ships.Count - 2);
                        ships[0].setPosition(new Vector2(850, 100));
                        ships[1].setPosition(new Vector2(800, 100));
                        boss.updateBoss();
                        // On the next update the boss turns and drops: the first ship goes from Y
                        // 100 to 110 and starts moving left.
                        Assert.Equal(110, ships[0].getPosition().Y);
                        Assert.True(ships[0].getPosition().X < 850);
                    }
                    if (level > 2)
                    {
                        List<SpaceShip> parts = boss.getBoss();
                        int count = parts.Count;
                        for (int volley = 1; volley < volleysToMines[level - 1]; volley++)
                        {
                            for (int update = 0; update <= spawnTimes[level - 1]; update++)
                            {
                                boss.updateBoss();
                            }
                            Assert.True(boss.checkSpawnBullet());
                        }
                        Assert.Equal(count, parts.Count);
                        boss.updateBoss();
                        Assert.Equal(count + minesDropped[level - 1], parts.Count);
                        Assert.True(boss.checkBossIsAlive());
                        // Killing the part whose status is bosshead is enough to make
                        // checkBossIsAlive false.
                        parts.Find(s => s.getSpaceShipStatus() == "bosshead").setSpaceShipStatus("DEAD");
                        Assert.False(boss.checkBossIsAlive());
                    }
                }
                // The script waits no frames; this yield only makes the method an iterator for
                // play.
                yield return null;
            }
        }
    }
}
