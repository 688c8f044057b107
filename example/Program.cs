// The start: does Unity's part on the engine stand-in. It builds the scenes, then plays a frame a
// typed line: Play, Menu and Quit click the buttons; other lines name the keys held (KeyCodes).
using System;
using System.Collections.Generic;
using System.Reflection;
using Cainos.PixelArtTopDown_Basic;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        // Application.Quit raises quitting, so a Quit line ends the whole process here.
        Application.quitting += () => Environment.Exit(0);
        LoadGame();
        // Each input line plays one frame until standard input ends; an empty line plays a frame
        // with no keys held.
        for (string line; (line = Console.ReadLine()) != null;) Step(line);
    }

    // Registers the scenes and plays the menu's first frame
    public static void LoadGame()
    {
        // LoadScene destroys every object not marked with DontDestroyOnLoad, then runs the builder
        // registered under that name.
        SceneManager.scenes["MainMenu"] = MainMenu;
        SceneManager.scenes["Level0"] = Level0;
        SceneManager.LoadScene("MainMenu");
        Engine.Frame();
    }

    public static void Step(string line)
    {
        // Find sees only active objects, so outside the menu scene menu is null and a Play or Quit
        // line does nothing.
        GameObject menu = GameObject.Find("Menu");
        // Every line replaces the held set, so a key lasts one frame and a button line holds none.
        Input.keys.Clear();
        if (line == "Play") menu?.GetComponent<PlayButton>().PlayGame();
        else if (line == "Quit") menu?.GetComponent<QuitButton>().QuitGame();
        else if (line == "Menu") GameObject.Find("HUDCanvas")?.GetComponent<GoMenuScript>().GoMenu();
        else foreach (string key in line.Split(' ')) if (Enum.TryParse(key, out KeyCode code)) Input.keys.Add(code);
        Engine.Frame();
        // The hero is looked up after the frame, so the printed position includes this frame's
        // movement; the check is false once the hero is destroyed.
        HeroKnight hero = GameObject.Find("HeroKnight")?.GetComponent<HeroKnight>();
        if (hero) Console.WriteLine($"HeroKnight at {hero.transform.position}, health {hero.health}");
    }

    public static void MainMenu()
    {
        Body("Music").AddComponent<AudioSource>().gameObject.AddComponent<MusicScript>();
        GameObject menu = Body("Menu");
        menu.AddComponent<LimitFPS>();
        menu.AddComponent<PlayButton>();
        menu.AddComponent<QuitButton>();
    }

    public static void Level0()
    {
        GameObject hero = Body("HeroKnight", 0, 0, 0.5f, "Player");
        hero.AddComponent<SpriteRenderer>();
        hero.AddComponent<Animator>();
        HeroKnight knight = hero.AddComponent<HeroKnight>();
        // The hitbox sits 1 unit right of the hero with radius 1; parenting it after placing it
        // keeps that offset only because the hero is at the origin.
        GameObject hitbox = knight.attackHitbox = Body("Hitbox", 1, 0, 1);
        hitbox.transform.parent = hero.transform;
        weaponScript weapon = hitbox.AddComponent<weaponScript>();
        weapon.bounceForce = 2;
        // attackHitbox is a non-public instance field of weaponScript; if no such field exists,
        // GetField returns null and this line throws.
        typeof(weaponScript).GetField("attackHitbox", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(weapon, hitbox);
        // Two circles touch when their centre distance is below the sum of their radii: the enemy
        // is exactly 1.5 from the hitbox at x 1, so the hero must step right before a hit lands.
        Body("Enemy", 2.5f, 0, 0.5f, "Enemy").AddComponent<EnemyScript>();
        Body("Enemy1", 2.5f, 0.5f, 0.5f, "Enemy").AddComponent<Enemy1Script>();
        Body("Boss", 2.5f, -0.5f, 0.5f, "Enemy").AddComponent<BossScript>();
        Body("Projectile", 0, -5, 0.2f).AddComponent<ProjectileScript>().force = 3;
        Body("Wall", -4, 0, 1, "Walls");
        GameObject camera = Body("Main Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<CameraFollow>().target = hero.transform;
        Body("HUDCanvas").AddComponent<GoMenuScript>();
        GameObject manager = Body("GameManager");
        GameObject canvas = Body("UpgradeCanvas");
        // Inactive, so Find misses it and its scripts never run; UpgradeManager gets it as the
        // object to clone.
        canvas.SetActive(false);
        manager.AddComponent<UpgradeManager>().upgradeCanvasPrefab = canvas;
        manager.AddComponent<TimeManager>();
        UpgradeTester tester = manager.AddComponent<UpgradeTester>();
        tester.heroKnight = knight;
        tester.upgrades = new List<ScriptableObject> { new SpeedUpgrade { name = "SpeedUpgrade" }, new AttackSpeedUpgrade { name = "AttackUpgrade" }, new DodgeUpgrade { name = "DodgeUpgrade" } };

        // The tileset's props
        PropsAltar altar = Body("Altar", 0, 2, 1).AddComponent<PropsAltar>();
        altar.lerpSpeed = 3;
        altar.runes = new List<SpriteRenderer> { Body("Rune").AddComponent<SpriteRenderer>() };
        altar.runes[0].color = new Color(1, 1, 1, 0);
        SpriteColorAnimation glow = Body("Glow").AddComponent<SpriteRenderer>().gameObject.AddComponent<SpriteColorAnimation>();
        glow.time = 2;
        // Only start is set, so the colour runs from black to the default end, white.
        glow.gradient = new Gradient { start = new Color(0, 0, 0) };
        LayerTrigger stairs = Body("Stairs", -6, -4, 1).AddComponent<LayerTrigger>();
        stairs.layer = stairs.sortingLayer = "Layer 2";
        GameObject character = Body("Character", -6, -4, 0.5f);
        character.AddComponent<SpriteRenderer>();
        character.AddComponent<Animator>().gameObject.AddComponent<TopDownCharacterController>().speed = 3;
    }

    // An object at (x, y); with a radius, a trigger collider and a Rigidbody2D
    static GameObject Body(string name, float x = 0, float y = 0, float radius = 0, string tag = "Untagged")
    {
        GameObject g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y);
        // With a zero radius the object gets no collider or Rigidbody2D, so it neither moves by
        // velocity nor fires triggers.
        if (radius > 0)
        {
            g.AddComponent<Collider2D>().radius = radius;
            g.AddComponent<Rigidbody2D>();
        }
        return g;
    }
}
