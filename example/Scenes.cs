// The host's part: a builder for each scene that the scripts load, setting the values that a scene
// file would hold. Missing art is a blank placeholder: a named Sprite or Texture2D.
using UnityEngine;

public static class Scenes
{
    public static void Register()
    {
        // Each builder runs inside Engine.EndFrame after the old scene's objects are killed, and
        // sets only what a scene file would. Awake then runs on every component, and Start on the
        // first frame.
        Engine.Scenes["MenuPrincipal"] = () => new GameObject("Menu").AddComponent<guiEngine>();
        Engine.Scenes["Prologo"] = () => new GameObject("Prologo").AddComponent<Prologo>().parrafo = new GUIStyle();
        Engine.Scenes["Manual"] = () => new GameObject("Manual").AddComponent<Manual>();
        Engine.Scenes["Creditos"] = () =>
        {
            var credits = new GameObject("Creditos").AddComponent<Creditos>();
            credits.styleTitle = new GUIStyle();
            credits.styleText = new GUIStyle();
        };
        Engine.Scenes["GameOver"] = () => new GameObject("GameOver").AddComponent<GameOver>().style = new GUIStyle();
        Engine.Scenes["Level1"] = Level1;
    }

    /// <summary>
    /// Every object here sits on the z = 0 plane. The tests find objects by these names and tags.
    /// </summary>
    static GameObject Make(string name, string tag, float x, float y)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    static TextMesh Text(string name, float x, float y) => Make(name, "Untagged", x, y).AddComponent<TextMesh>();

    /// <summary>
    /// The sprite carries only a name. Program.Look prints it in place of art, and the tests
    /// compare it.
    /// </summary>
    static void Picture(GameObject go, string sprite) => go.AddComponent<SpriteRenderer>().sprite = new Sprite { name = sprite };

    static void Level1()
    {
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);

        // A path of four points across the screen; every tile lies within range 3 of it.
        Vector3[] path = { new Vector3(-6, 3, 0), new Vector3(5, 3, 0), new Vector3(5, -3, 0), new Vector3(-6, -3, 0) };
        // All four waves are given this one Transform array as their waypoints, so they share
        // Point1 to Point4.
        var points = new Transform[path.Length];
        for (int i = 0; i < path.Length; i++) points[i] = Make("Point" + (i + 1), "Untagged", path[i].x, path[i].y).transform;

        // Tiles come before Game, so that each has kept its colour before Game's first Render tints it.
        float[,] tiles = { { -2, 1 }, { 1, 1 }, { 1, -1 }, { -2, -1 } };
        for (int i = 0; i < 4; i++)
        {
            GameObject tile = Make("Tile" + (i + 1), "SueloTorre", tiles[i, 0], tiles[i, 1]);
            tile.AddComponent<SueloTorre>();
            // This grey is the colour a tile returns to after a tower is placed on it.
            tile.AddComponent<Renderer>().material.color = new Color(0.5f, 0.5f, 0.5f);
        }

        var game = Make("Game", "Game", 0, 0).AddComponent<GameScript>();
        // 50 gold buys Tower1 (10) or Tower2 (20) at the start, but not Tower3 (60).
        game.oro = 50;
        game.TextoVidas = Text("TextoVidas", -6, 4.5f);
        game.TextoOro = Text("TextoOro", -3, 4.5f);
        game.TextoVelocidad = Text("TextoVelocidad", 0, 4.5f);

        // hazardCount per wave, by index: 6, 6 and 6, then 2 for the fourth.
        int[] counts = { 6, 6, 6, 2 };
        var waves = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // The wave templates are not passed to Engine.Prefab. Each stays live and findable at
            // the path's start, (-6, 3), and the enemies appear as clones named like Wave1(Clone).
            waves[i] = Make("Wave" + (i + 1), "Wave", path[0].x, path[0].y);
            var creature = waves[i].AddComponent<Creature>();
            creature.TipoCriatura = (i + 1).ToString();
            creature.hazardCount = counts[i];
            // Info1 to Info4 are the sprite names that EnemyInfo shows for a clicked enemy in the
            // tests.
            creature.Info = new Sprite { name = "Info" + (i + 1) };
            waves[i].AddComponent<WayPoints>().waypoints = points;
            Picture(waves[i], "Enemy" + (i + 1));
            waves[i].AddComponent<Collider2D>();
        }
        var spawn = Make("Spawn", "Spawn", 0, 0).AddComponent<SpawnControl>();
        spawn.TextoSegundos = Text("TextoSegundos", 3, 4.5f);
        // The texture's name, HealthBar, is what the drawn health bars report.
        spawn.bgImage = new Texture2D { name = "HealthBar" };
        spawn.hazard = waves;

        // Prefab takes Bullet out of Engine.Objects at once. The components added next stay on the
        // prefab that every tower's bulletPrefab points to.
        GameObject bullet = Engine.Prefab(Make("Bullet", "Bullet", 0, 0));
        bullet.AddComponent<Bullet>().BalaPokemon = new Sprite { name = "BalaPokemon" };
        bullet.AddComponent<SmoothFollow2>();
        Picture(bullet, "Bala");
        bullet.AddComponent<Collider2D>();

        int[] costs = { 10, 20, 60 };
        for (int i = 0; i < 3; i++)
        {
            GameObject prefab = Engine.Prefab(Make("Tower" + (i + 1), "Tower", 0, 0));
            var tower = prefab.AddComponent<Tower>();
            tower.tipo = i + 1;
            tower.cost = costs[i];
            tower.bulletPrefab = bullet;
            Picture(prefab, "Torre" + (i + 1));
            // Shop buttons sit at x = -6, -4 and -2 on the bottom row, each with its MenuTorre
            // pointing at one tower prefab.
            Make("Shop" + (i + 1), "Untagged", -6 + 2 * i, -4.5f).AddComponent<MenuTorre>().Torre = prefab;
        }
        Make("Upgrade", "Untagged", 1, -4.5f).AddComponent<OpcionesTorre>().Upgrade = true;
        Make("Sell", "Untagged", 3, -4.5f).AddComponent<OpcionesTorre>().sell = true;
        Make("NextWave", "Untagged", 6, 4.5f).AddComponent<SpawnNext>();
        Make("Speed", "Untagged", 6, -4.5f).AddComponent<velocidadx>();
        // Speed and Pause share velocidadx, and pausar alone tells them apart.
        Make("Pause", "Untagged", 5, -4.5f).AddComponent<velocidadx>().pausar = true;
        Picture(Make("Radio", "Radio", 0, 0), "Radio");
        GameObject info = Make("EnemyInfo", "EnemyInfo", 0, 0);
        info.AddComponent<EnemyInfo>();
        // EnemyInfo starts with no sprite. The tests find one named Info1 once an enemy is
        // clicked.
        info.AddComponent<SpriteRenderer>();
    }
}
