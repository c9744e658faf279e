/*
 * Drives Level1 as a player would, through Program.Do commands and Engine frames, and checks gold,
 * lives, HUD text, enemies and renderer states. The constructor loads the menu and clicks NEW GAME
 * and Begin, then keeps Level1's GameScript. Every test therefore starts on Level1's first frames
 * with 50 gold. Helpers find live objects by name or tag in Engine.Objects, so prefabs such as
 * Tower1 are never found. RunUntil frames until a condition holds.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Level1's jobs (J6 to J15), started as a player starts it and driven by the example's commands.</summary>
public class LevelTests
{
    readonly GameScript game;

    public LevelTests()
    {
        ScreenTests.Load("MenuPrincipal");
        Program.Do("click NEW GAME");
        Program.Do("click Begin");
        game = Get<GameScript>("Game");
    }

    /// <summary>
    /// First throws when no live object has the name, which fails the test at once.
    /// </summary>
    static T Get<T>(string name) where T : Component => Engine.Objects.First(o => o.name == name).GetComponent<T>();
    /// <summary>
    /// Only clones carry the Enemy tag; the Wave templates do not, so they never count here.
    /// </summary>
    static Creature[] Enemies() => GameObject.FindGameObjectsWithTag("Enemy").Select(e => e.GetComponent<Creature>()).ToArray();
    static Color Colour(string name) => Get<Renderer>(name).material.color;

    static void RunUntil(System.Func<bool> done)
    {
        // The condition is checked before each frame, so one already true runs no frames. The
        // limit is 300 s of scaled Time.time.
        for (float end = Time.time + 300; !done(); Engine.Frame()) Assert.True(Time.time < end, "timed out");
    }

    void Place(string shop, string tile)
    {
        Program.Do("click " + shop);
        Program.Do("click " + tile);
    }

    [Fact]
    public void WavesCountDownThenSpawnScaledEnemiesWhenTheFieldIsClear()
    {
        TextMesh seconds = Get<TextMesh>("TextoSegundos");
        // The countdown starts at 5. After 4 s it shows 1, and after 1.1 s more the first enemy is
        // out.
        Assert.Equal("Espere... 5", seconds.text);
        Engine.Run(4);
        Assert.Equal("Espere... 1", seconds.text);
        Assert.Empty(Enemies());
        Engine.Run(1.1f);
        Assert.Equal("Monsters!!!", seconds.text);
        Assert.Equal("Wave1(Clone)", Assert.Single(Enemies()).gameObject.name);

        GameObject wave3 = Engine.Objects.First(o => o.name == "Wave3");
        // Retyping Wave3 before it spawns makes its enemy a type 2. It should have 30 lives, the
        // scaled value the test name refers to.
        wave3.GetComponent<Creature>().TipoCriatura = "2";
        RunUntil(() => Enemies().Any(e => e.padre == wave3));
        // Single shows that the earlier waves' enemies are gone when Wave3's appears.
        Creature enemy = Assert.Single(Enemies());
        Assert.Equal(30, enemy.vidas);
        Assert.False(Get<SpriteRenderer>("Wave1").enabled);
        Assert.False(Get<SpriteRenderer>("Wave2").enabled);
        Assert.True(Get<SpriteRenderer>("Wave3").enabled);
    }

    [Fact]
    public void NextWaveStartsTheNextWaveNowAndPaysFiftyOnlyWhenOneStarts()
    {
        Program.Do("click NextWave");
        // A click during the opening countdown starts nothing and pays nothing: gold stays at 50.
        Assert.Equal(50, game.oro);
        Engine.Run(5.1f);
        // Destroying the only enemy clears the field, so the spawner can advance its index to 1.
        Object.Destroy(Enemies()[0].gameObject);
        RunUntil(() => Get<SpawnControl>("Spawn").indice == 1);
        Program.Do("click NextWave");
        Engine.Run(0.25f);
        Program.Do("click NextWave");
        Program.Do("click NextWave");
        // Of the three clicks from here, only one pays: gold goes from 50 to 100, yet Wave3's
        // enemies join Wave2's.
        Assert.Equal(100, game.oro);
        Engine.Run(0.2f);
        Assert.Contains(Enemies(), e => e.padre.name == "Wave3");
        Assert.Contains(Enemies(), e => e.padre.name == "Wave2");

        for (int i = 0; i < 2; i++, Engine.Run(0.25f)) Program.Do("click NextWave");
        Assert.Contains(Enemies(), e => e.padre.name == "Wave4");
        // One more wave paid: 150.
        Assert.Equal(150, game.oro);
    }

    [Fact]
    public void EnemiesWalkThePathAndEachThatPassesCostsALifeUntilGameOver()
    {
        Engine.Run(5.1f);
        Transform first = Enemies()[0].transform;
        Transform[] path = Get<WayPoints>("Wave1").waypoints;
        int reached = 1;
        var facings = new List<Vector3>();
        do
        {
            Engine.Frame();
            // Vector3 == is approximate, so an exact arrival at each point is caught. The enemy
            // starts at path[0], hence reached starts at 1.
            if (reached < path.Length && first.position == path[reached].position) reached++;
            if (!facings.Contains(first.up)) facings.Add(first.up);
        } while (first != null);
        Assert.Equal(path.Length, reached);
        // The path has three legs: right from (-6, 3) to (5, 3), down to (5, -3), then left to
        // (-6, -3). That gives three facings.
        Assert.Equal(3, facings.Count);
        // One enemy leaving the path takes lives from 20 to 19.
        Assert.Equal(19, game.vidas);
        Assert.Equal("Vidas: 19", Get<TextMesh>("TextoVidas").text);

        RunUntil(() =>
        {
            // Type 3 enemies must keep facing straight up the whole way, unlike the others.
            Assert.All(Enemies().Where(e => e.TipoCriatura == "3"), e => Assert.True(e.transform.up == new Vector3(0, 1, 0)));
            return Application.loadedLevelName == "GameOver";
        });
        Assert.Equal(0, game.vidas);
    }

    [Fact]
    public void SpeedDoublesAndPauseStopsTimeThenResumesTheSavedSpeed()
    {
        Engine.Run(5.5f);
        Transform enemy = Enemies()[0].transform;
        Program.Do("click Speed");
        Assert.Equal("velocidad: 2x", Get<TextMesh>("TextoVelocidad").text);
        float before = Time.time;
        Engine.Frame();
        // With speed doubled, a frame moves scaled time 0.02 × 2 = 0.04 s.
        Assert.Equal(0.04f, Time.time - before, 4);

        Program.Do("click Pause");
        Vector3 stopped = enemy.position;
        before = Time.time;
        Engine.Run(1);
        // While paused, scaled time and the enemy both stand still.
        Assert.Equal(before, Time.time);
        Assert.True(enemy.position == stopped);

        Program.Do("click Pause");
        // Resuming restores the saved 2x rather than 1x.
        Assert.Equal(2, game.velocidad);
        Engine.Run(0.1f);
        Assert.True(enemy.position != stopped);
        Program.Do("click Speed");
        Assert.Equal("velocidad: 1x", Get<TextMesh>("TextoVelocidad").text);
        // A second Speed click returns to 1x and a timeScale of 1.
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void HudFollowsGoldAndManaGrowsEachSecond()
    {
        Assert.Equal("Oro: 50", Get<TextMesh>("TextoOro").text);
        Engine.Run(3);
        // Mana grows by one each second: 3 after 3 s.
        Assert.Equal(3, game.mana);
        Place("Shop1", "Tile1");
        // Tower1 costs 10, so gold falls from 50 to 40.
        Assert.Equal("Oro: 40", Get<TextMesh>("TextoOro").text);
    }

    [Fact]
    public void ShopPicksOnlyWhatGoldCoversAndATileHoldsOneTower()
    {
        Color grey = Colour("Tile1");
        Program.Do("click Shop3");
        // Tower3 costs 60, more than the 50 held, so nothing is picked.
        Assert.True(game.TorreElegida == null);
        Program.Do("click Shop1");
        Assert.Equal("Tower1", game.TorreElegida.name);
        // Picking a tower tints every free tile green, and hovering a tile turns it red.
        Assert.All(new[] { "Tile1", "Tile2", "Tile3", "Tile4" }, t => Assert.Equal(Color.green, Colour(t)));
        Program.Do("hover Tile1");
        Assert.Equal(Color.red, Colour("Tile1"));

        Program.Do("click Tile1");
        GameObject tower = GameObject.FindWithTag("Tower");
        Assert.Equal("Tower1(Clone)", tower.name);
        Assert.True(tower.transform.position == Get<Transform>("Tile1").position);
        Assert.Equal(40, game.oro);
        Assert.Same(tower, game.ObjetoSeleccionado);
        // Placing the tower restores the tile's grey and selects the new tower.
        Assert.Equal(grey, Colour("Tile1"));

        Place("Shop1", "Tile1");
        // A second placement on the same tile adds no tower and charges nothing.
        Assert.Single(GameObject.FindGameObjectsWithTag("Tower"));
        Assert.Equal(40, game.oro);
    }

    [Fact]
    public void TowerShootsTheEnemyInRangeAndAKillPaysGold()
    {
        Place("Shop1", "Tile1");
        RunUntil(() => Enemies().Any(e => e.vidas < 4));
        // The first hit takes an enemy from 4 lives to 2.
        Assert.Equal(2, Enemies().Single(e => e.vidas < 4).vidas);
        RunUntil(() => game.oro != 40);
        // The kill pays 5: 40 becomes 45.
        Assert.Equal(45, game.oro);
    }

    [Fact]
    public void SlowingBulletsDealOneAndHalveSpeedForOneSecond()
    {
        Place("Shop2", "Tile1");
        RunUntil(() => Enemies().Any(e => e.vidas < 4));
        Creature hit = Enemies().Single(e => e.vidas < 4);
        Assert.Equal(3, hit.vidas);
        // Tower2's hit takes one life, from 4 to 3, and halves speed. Full speed returns between 1
        // and 1.05 s later.
        Assert.Equal(hit.velocidadSupuesta / 2, hit.velocidad);
        float slowed = Time.time;
        RunUntil(() => hit.velocidad == hit.velocidadSupuesta);
        Assert.InRange(Time.time - slowed, 1, 1.05f);
    }

    [Fact]
    public void ExplodingBulletsDealFourAndSplashTwoAroundOnce()
    {
        // 100 gold covers Tower3's 60.
        game.oro = 100;
        Engine.Frame();
        Engine.Objects.First(o => o.name == "Wave1").GetComponent<Creature>().TipoCriatura = "4";
        Place("Shop3", "Tile1");
        RunUntil(() => Enemies().Any(e => e.vidas < 150));
        Creature hit = Enemies().OrderBy(e => e.vidas).First();
        // A type 4 enemy starts at 150. The direct hit takes 4 and the splash 2, leaving 144. The
        // next frame leaves it unchanged, so the splash lands once.
        Assert.Equal(150 - 4 - 2, hit.vidas);
        Engine.Frame();
        Assert.Equal(150 - 4 - 2, hit.vidas);
    }

    [Fact]
    public void UpgradeChargesAndImprovesUpToLevelFourAndSellRefundsAndFreesTheTile()
    {
        Place("Shop1", "Tile1");
        Tower tower = GameObject.FindWithTag("Tower").GetComponent<Tower>();
        Program.Do("click Upgrade");
        // The first upgrade costs 20 (40 to 20), raises range to 3.75 and sets a spawnRate of 0.7.
        Assert.Equal((20, 2, 3.75f), (game.oro, tower.nivel, tower.range));
        Assert.Equal(0.7f, tower.spawnRate, 4);
        Program.Do("click Upgrade");
        // With only 20 gold left, the second upgrade does nothing.
        Assert.Equal((20, 2), (game.oro, tower.nivel));

        game.oro = 1000;
        for (int i = 0; i < 3; i++) Program.Do("click Upgrade");
        // Of three clicks, only two take effect, since level 4 is the top. Together they cost 70:
        // 1000 becomes 930.
        Assert.Equal((930, 4), (game.oro, tower.nivel));
        Program.Do("click Sell");
        // Selling refunds 20, destroys the tower, clears the selection and frees Tile1 for a new
        // tower.
        Assert.Equal(950, game.oro);
        Assert.True(tower == null);
        Assert.True(game.ObjetoSeleccionado == null);
        Place("Shop1", "Tile1");
        Assert.Single(GameObject.FindGameObjectsWithTag("Tower"));
    }

    [Fact]
    public void SelectionShowsTheRangeRingOrTheEnemyInfoUntilThePanelIsClicked()
    {
        Place("Shop1", "Tile1");
        SpriteRenderer ring = Get<SpriteRenderer>("Radio"), info = Get<SpriteRenderer>("EnemyInfo");
        Assert.True(ring.enabled);
        Assert.True(ring.transform.position == Get<Transform>("Tile1").position);
        // The ring's scale of 6 is twice Tower1's range of 3.
        Assert.True(ring.transform.localScale == new Vector3(6, 6, 1));

        Engine.Run(5.1f);
        Program.Do("click Wave1(Clone)");
        Assert.False(ring.enabled);
        Assert.True(info.enabled);
        // Clicking an enemy swaps the ring for its wave's Info sprite. Clicking the panel hides
        // it.
        Assert.Equal("Info1", info.sprite.name);
        Program.Do("click EnemyInfo");
        Assert.False(info.enabled);
    }

    [Fact]
    public void EachEnemyDrawsAHealthBarAsLongAsItsHealthShare()
    {
        Place("Shop1", "Tile1");
        Engine.Run(5.2f);
        // A full bar is 10.24 wide, one hundredth of the 1024-pixel screen width, matched in the
        // drawn Rect's text.
        Assert.Contains(Engine.Drawn, d => d.StartsWith("texture HealthBar") && d.Contains("width = 10.24,"));
        RunUntil(() => Enemies().Any(e => e.vidas == 2));
        HealthBar2 bar = Enemies().First(e => e.vidas == 2).GetComponent<HealthBar2>();
        Assert.Equal(10.24f / 2, bar.healthBarLength, 4);
        // At 2 of 4 lives the bar halves to 5.12.
        Assert.Contains(Engine.Drawn, d => d.StartsWith("texture HealthBar") && d.Contains("width = 5.12,"));
    }
}
