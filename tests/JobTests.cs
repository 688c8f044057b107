/*
 * xUnit tests that drive the example one frame per line through Program.Step and check scene
 * changes, singleton managers, upgrades, hero moves and attacks, projectiles, enemies, the camera
 * and the tileset props. The constructor destroys every object, resets timeScale and frame rate,
 * captures console output in log, loads the menu and plays Play, so each test starts one frame
 * into Level0. Frame counts below assume 60 frames a second.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Each test starts from an empty engine in the example's Level0
public class JobTests
{
    readonly StringWriter log = new();

    public JobTests()
    {
        Engine.objects.ToList().ForEach(Object.Destroy);
        Time.timeScale = 1;
        Application.targetFrameRate = -1;
        Console.SetOut(log);
        Program.LoadGame();
        // That first Level0 frame has already applied the hero's upgrades, as
        // UpgradesRaiseHeroStats checks with no further frames.
        Play("Play");
    }

    static GameObject Find(string name) => GameObject.Find(name);
    static T Find<T>(string name) => Find(name).GetComponent<T>();
    static void Hold(string keys, int frames) => Play(Enumerable.Repeat(keys, frames).ToArray());

    static void Play(params string[] lines)
    {
        foreach (string line in lines) Program.Step(line);
    }

    [Fact]
    public void PlayRemovesLeftoverHudAndLoadsLevel0()
    {
        // Kept objects survive LoadScene's clear, so this checks that game code itself removes the
        // stray canvas.
        GameObject old = new GameObject("HUDCanvas");
        Object.DontDestroyOnLoad(old);
        Play("Menu", "Play");
        Assert.False(old);
        Assert.True(Find("HeroKnight"));
    }

    [Fact]
    public void MenuRemovesLevelAndLoadsMainMenu()
    {
        Play("Menu");
        Assert.All(new[] { "HeroKnight", "HUDCanvas", "GameManager", "Main Camera" }, n => Assert.Null(Find(n)));
        Assert.True(Find("Menu"));
    }

    [Fact]
    public void QuitLogsAndQuits()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Play("Menu", "Quit");
        Assert.True(quit);
        Assert.Contains("Quit Game", log.ToString());
    }

    [Fact]
    public void OneMusicPlaysAcrossScenes()
    {
        Play("Menu", "");
        Assert.True(Assert.Single(Engine.objects, g => g.name == "Music").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void MenuLimitsFramesTo60() => Assert.Equal(1 / 60f, Time.deltaTime);

    [Fact]
    public void SlowMotionEndsAfterItsDurationAndOneTimeManagerStays()
    {
        TimeManager second = new GameObject("T").AddComponent<TimeManager>();
        TimeManager.Instance.SetTimeScale(0.5f, 1);
        // Sixty frames of 1/60 make one second although Time.time, scaled by 0.5, advances half
        // that, so the test expects the scale to end between frames 59 and 61.
        Hold("", 59);
        Assert.False(second);
        Assert.Equal(0.5f, TimeManager.Instance.timeScale);
        Hold("", 2);
        Assert.Equal(1f, TimeManager.Instance.timeScale);
    }

    [Fact]
    public void PTogglesUpgradeMenuAndTimeAndOneManagerStays()
    {
        UpgradeManager second = new GameObject("U").AddComponent<UpgradeManager>();
        Play("P");
        Assert.False(second);
        Assert.True(Find("UpgradeCanvas(Clone)"));
        Assert.Equal(0, Time.timeScale);
        // The empty line matters: P counts as pressed only in a frame after one without it.
        Play("", "P");
        Assert.Null(Find("UpgradeCanvas(Clone)"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void UpgradesRaiseHeroStats()
    {
        HeroKnight hero = Find<HeroKnight>("HeroKnight");
        Animator animator = hero.GetComponent<Animator>();
        // From the defaults 4, 2, 8, 1 and 1, after one application each: 4+1, 2×1.2, 8+3, 1×1.2
        // and 1×1.2.
        Assert.Equal(new[] { 5, 2.4f, 11, 1.2f, 1.2f }, new[] { hero.speed, hero.attackSpeed, hero.dodgeForce, animator.GetFloat("AttackSpeed"), animator.GetFloat("DodgeSpeed") });
    }

    [Fact]
    public void UpgradeTesterLogsAppliedInvalidAndMissing()
    {
        UpgradeTester tester = Find<UpgradeTester>("GameManager");
        tester.upgrades.Add(new ScriptableObject { name = "Junk" });
        tester.ApplyAllUpgrades();
        tester.heroKnight = null;
        tester.ApplyAllUpgrades();
        Assert.All(new[] { "Applied Upgrade: DodgeUpgrade", "Warning: Invalid upgrade detected: Junk", "Error: HeroKnight or Upgrades are not assigned!" },
            m => Assert.Contains(m, log.ToString()));
    }

    [Fact]
    public void HeroMovesDodgesAndAttacksAtItsSpeed()
    {
        HeroKnight hero = Find<HeroKnight>("HeroKnight");
        Play("D", "D LeftShift", "Mouse0");
        // After upgrades: a walk at 5/60, then the dash at 11/60 in this frame and the next, since
        // 0.3 s has not passed, giving 5 + 11 + 11 = 27 sixtieths.
        Assert.Equal(27 / 60f, hero.transform.position.x, 4);
        Assert.True(hero.attackHitbox.activeSelf);
        // 1/2.4 s is 25 frames between attacks, and the hitbox hides after 0.2 s, 12 frames: at
        // frame 16 the hitbox is hidden and the attack refused, at frame 27 the attack is allowed.
        Hold("", 15);
        Play("Mouse0");
        Assert.False(hero.attackHitbox.activeSelf);
        Hold("", 10);
        Play("Mouse0");
        Assert.True(hero.attackHitbox.activeSelf);
    }

    [Fact]
    public void ProjectileHitsHeroOrEndsAtWallOrAfterThreeSeconds()
    {
        Hold("", 120);
        Assert.Null(Find("Projectile"));
        Assert.Equal(9, Find<HeroKnight>("HeroKnight").health);
        Play("Menu", "Play");
        Find("Wall").transform.position = new Vector3(0, -3);
        Hold("", 60);
        Assert.Null(Find("Projectile"));
        Play("Menu", "Play");
        Find<Rigidbody2D>("Projectile").velocity = Vector2.zero;
        // With no velocity the projectile survives 170 frames (about 2.83 s) and is gone by 190
        // (about 3.17 s).
        Hold("", 170);
        Assert.True(Find("Projectile"));
        Hold("", 20);
        Assert.Null(Find("Projectile"));
    }

    [Fact]
    public void WeaponHurtsKnocksBackAndRemovesEnemies()
    {
        Find<BossScript>("Boss").health = 1;
        // Two steps put the hitbox at x about 1.167, which is 1.33 from Enemy and 1.42 from Enemy1
        // and Boss, each under 1.5, so all three are hit when Mouse0 activates it.
        Play("D", "D", "Mouse0");
        Assert.Equal(2, Find<EnemyScript>("Enemy").health);
        Assert.Equal(4, Find<Enemy1Script>("Enemy1").health);
        Assert.Null(Find("Boss"));
        Assert.Equal(2, Find<Rigidbody2D>("Enemy").velocity.x, 4);
    }

    [Fact]
    public void CameraEasesAfterHero()
    {
        Transform camera = Find("Main Camera").transform, hero = Find("HeroKnight").transform;
        Hold("W", 30);
        // After 30 frames the hero is at y 2.5, and the camera lags at least half a unit behind.
        Assert.InRange(camera.position.y, 0.1f, hero.position.y - 0.5f);
        Hold("", 400);
        Assert.Equal(hero.position.y, camera.position.y, 2);
        Assert.Equal(-10, camera.position.z);
    }

    [Fact]
    public void StairsMoveLeaverToLayer2()
    {
        // Character starts on the stairs; at 3 units a second it reaches the 1.5 gap and leaves
        // after about 30 of the 40 frames.
        Hold("A", 40);
        Assert.Equal(LayerMask.NameToLayer("Layer 2"), Find("Character").layer);
        Assert.Equal("Layer 2", Find<SpriteRenderer>("Character").sortingLayerName);
    }

    [Fact]
    public void AltarRunesLightAndFade()
    {
        SpriteRenderer rune = Find<SpriteRenderer>("Rune");
        Transform hero = Find("HeroKnight").transform;
        // 0.5 from the altar is inside its 1 + 0.5 reach; at the origin the gap is 2.
        hero.position = new Vector3(0, 1.5f);
        Hold("", 60);
        Assert.InRange(rune.color.a, 0.9f, 1);
        hero.position = new Vector3(0, 0);
        Hold("", 60);
        Assert.InRange(rune.color.a, 0, 0.1f);
    }

    [Fact]
    public void GlowRunsAlongGradientOverAndOver()
    {
        SpriteRenderer glow = Find<SpriteRenderer>("Glow");
        float[] reds = Enumerable.Range(0, 130).Select(i => { Play(""); return glow.color.r; }).ToArray();
        // At 60 frames a second the glow's time of 2 spans 120 frames, so 130 samples include one
        // restart, seen as a single fall, and no step is flat.
        Assert.Equal(new[] { -1, 1 }, reds.Zip(reds.Skip(1), (a, b) => Math.Sign(b - a)).Distinct().Order()); // Rises, starts again
    }

    [Fact]
    public void DemoCharacterMovesAndAnimates()
    {
        Animator animator = Find<Animator>("Character");
        Play("W");
        Assert.Equal(-4 + 3 / 60f, animator.transform.position.y, 4);
        Assert.Equal(new object[] { 1, true }, new[] { animator.parameters["Direction"], animator.parameters["IsMoving"] });
        Play("");
        Assert.Equal(false, animator.parameters["IsMoving"]);
    }
}
