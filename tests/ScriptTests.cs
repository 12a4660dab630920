/*
 * Each test builds a small scene from the Level helpers and steps it with World.Frame, whose first
 * frame runs Awake and Start. It then checks positions, velocities, hearts and panels. Expected
 * numbers follow from Level's settings and the 0.02 s frame, so 50 frames make one second.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The world, Time, Input and HUD.Instance are shared, so the tests run one at a time, each from an empty world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test for each thing the scripts do, each building its scene with the example's Level.
public class ScriptTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test starts from an emptied world.
    /// </summary>
    public ScriptTests() => World.Clear();

    static void Frames(int count, params string[] keys)
    {
        for (int i = 0; i < count; i++) World.Frame(keys);
    }

    static PlayerController PlayerOnFloor()
    {
        // The floor's top is at y 0, where the player centred at 0.5 stands, and the area between
        // its feet points, y -0.1 to 0.05, overlaps it.
        Level.Box("Floor", 0, -0.5f, 40, 1).layer = Level.FloorLayer;
        return Level.Player(0, 0.5f);
    }

    static HUD Hud(PlayerController player) => Level.Hud(0, 0.5f, player.gameObject, Level.Make("Camera", 0, 3));

    static bool[] Hearts(HUD hud) => hud.corazones.Select(h => h.activeSelf).ToArray();

    [Fact]
    public void RunSetsHorizontalVelocityKeepsVerticalAndFaces()
    {
        var body = PlayerOnFloor().GetComponent<Rigidbody2D>();
        body.velocity = new Vector2(0, 1);
        World.Frame("left");
        // Speed 5 gives an x of -5, the y of 1 survives, and a scale of -1 means the player faces
        // left.
        Assert.Equal((-5f, 1f, -1f), (body.velocity.x, body.velocity.y, body.transform.localScale.x));
        World.Frame("right");
        Assert.Equal((5f, 1f), (body.velocity.x, body.transform.localScale.x));
    }

    [Fact]
    public void SpaceOnTheFloorJumpsAndInTheAirDoesNothing()
    {
        var body = PlayerOnFloor().GetComponent<Rigidbody2D>();
        World.Frame("space");
        // JumpSpeed 500 goes through AddForce, which adds 500 times 0.02 over mass 1, that is 10.
        Assert.Equal(10, body.velocity.y, 0.001f);
        // The empty frame releases space, so the next frame is a fresh press; with no gravity the
        // y stays 10, showing that no second jump happened.
        World.Frame();
        World.Frame("space");
        Assert.Equal(10, body.velocity.y, 0.001f);
    }

    [Fact]
    public void InTheAirInputSteersUnlessTheSideTouchesAWall()
    {
        var body = Level.Player(0, 5).GetComponent<Rigidbody2D>();
        World.Frame("right");
        Assert.Equal(5, body.velocity.x);
        // This wall spans x 0.6 to 1.0 and is reached by the area between the side points, 0.5 and
        // 0.7 past the player's centre.
        Level.Box("Wall", 0.8f, 5, 0.4f, 4).layer = Level.WallLayer;
        World.Frame("left");
        Assert.Equal((5f, 1f), (body.velocity.x, body.transform.localScale.x));
    }

    [Fact]
    public void PlatformShuttlesAndCarriesThePlayerUntilItLeavesTheTrigger()
    {
        var platform = Level.Platform(0, 1, 0.1f);
        // The player's bottom, at y 0.2, meets the platform's top inside the PhysicPlatform
        // trigger, which spans y 0.2 to 1.2.
        var player = Level.Player(0, 0.7f);
        // 60 frames at Speed 1 cover 1.2 units: 1 out to x 1, then 0.2 back.
        Frames(60);
        Assert.Equal(0.8f, platform.transform.position.x, 0.05f);
        Assert.Same(platform.transform, player.transform.parent);
        Assert.Equal(platform.transform.position.x, player.transform.position.x, 0.001f);
        Frames(20, "right");
        Assert.Null(player.transform.parent);
    }

    [Fact]
    public void FallZoneRespawnsThePlayerMovesTheCameraAndCostsAHeart()
    {
        var player = Level.Player(5, 0.5f);
        var camera = Level.Make("Camera", 1, 9);
        var hud = Level.Hud(0, 2, player.gameObject, camera);
        // The Spawn box overlaps the player, so the first frame sends it to the HUD's place at (0,
        // 2); the camera takes that y and keeps its own x.
        Level.Box("Fall", 5, 0.5f, 1, 1, true, "Spawn");
        World.Frame();
        Assert.Equal((0f, 2f), (player.transform.position.x, player.transform.position.y));
        Assert.Equal((1f, 2f), (camera.transform.position.x, camera.transform.position.y));
        Assert.Equal(new[] { true, true, false }, Hearts(hud));
    }

    [Fact]
    public void CheckpointMovesTheRespawnPointToThePlayer()
    {
        var player = Level.Player(3, 0.5f);
        var hud = Hud(player);
        Level.Box("Checkpoint", 3.5f, 1, 1, 2, true, "Checkpoint");
        World.Frame();
        player.transform.position = new Vector3(9, 0.5f);
        hud.Respawn();
        // Respawn uses the player's x of 3 at the moment it touched the checkpoint, not the
        // checkpoint's centre at 3.5.
        Assert.Equal(3, player.transform.position.x);
    }

    [Fact]
    public void LosingEveryLifeShowsTheDeathPanelRespawnsThenRefillsAfterDuracionMuerte()
    {
        var player = Level.Player(4, 0.5f);
        var hud = Hud(player);
        World.Frame();
        hud.MenosVida();
        hud.MenosVida();
        Assert.Equal(new[] { true, false, false }, Hearts(hud));
        hud.MenosVida();
        Assert.Equal(new[] { false, false, false }, Hearts(hud));
        Assert.True(hud.deathPanel.activeSelf);
        Assert.Equal(0, player.transform.position.x);
        // 45 frames, 0.9 s, keep the panel up and 55 frames, 1.1 s, clear it, so the refill falls
        // due between the two.
        Frames(45);
        Assert.True(hud.deathPanel.activeSelf);
        Frames(10);
        Assert.False(hud.deathPanel.activeSelf);
        hud.MenosVida();
        Assert.Equal(new[] { true, true, false }, Hearts(hud));
        hud.PlayerMuerte();
        Assert.True(hud.deathPanel.activeSelf);
    }

    [Fact]
    public void CuraPickupTouchingThePlayerRestoresEveryLife()
    {
        var hud = Hud(Level.Player(0, 0.5f));
        World.Frame();
        hud.MenosVida();
        hud.MenosVida();
        // Neither box is a trigger, so this contact is a collision; one loss afterwards leaving
        // two hearts shows that all three came back.
        Level.Box("Cura", 0.8f, 0.5f, 1, 1).AddComponent<Cura>();
        World.Frame();
        hud.MenosVida();
        Assert.Equal(new[] { true, true, false }, Hearts(hud));
    }

    [Fact]
    public void SwordHitsOnlyEnemyTaggedCollidersThenWaitsForItsCooldown()
    {
        Level.Player(0, 0.5f);
        var enemy = Level.Box("Enemy", 1, 0.5f, 1, 1, tag: "Enemy").AddComponent<EnemyHealth>();
        var crate = Level.Box("Crate", 1, 0.5f, 1, 1).AddComponent<EnemyHealth>();
        // The sword's area, x 0.5 to 1.5 and y 0 to 1, covers both boxes, but only the
        // Enemy-tagged one drops from 3.
        World.Frame("e");
        Assert.Equal((2f, 3f), (enemy.vida, crate.vida));
        // cooldownMax 0.1 is five frames: the next four frames add no hit, and the three after
        // them add one.
        Frames(4, "e");
        Assert.Equal(2, enemy.vida);
        Frames(3, "e");
        Assert.Equal(1, enemy.vida);
    }

    [Fact]
    public void EnemyIsDestroyedAtZeroHealthAndAparezcoThenShowsItsObject()
    {
        var health = Level.Box("Enemy", 0, 0, 1, 1, tag: "Enemy").AddComponent<EnemyHealth>();
        var reveal = Level.Reveal(health.gameObject);
        health.Dano(2);
        World.Frame();
        Assert.True(health.gameObject != null);
        Assert.False(reveal.yoMismo.activeSelf);
        health.Dano(1);
        // Destruction waits for the end of the frame, and the reward shows only in the frame after
        // it.
        World.Frame();
        Assert.True(health.gameObject == null);
        World.Frame();
        Assert.True(reveal.yoMismo.activeSelf);
    }

    [Fact]
    public void HoppingEnemyTurnsAndHopsAtEachPointInTurnAndCostsAHeartOnContact()
    {
        var enemy = Level.Enemy(0, 0.5f, 0.4f, -0.4f, 0.8f, -0.8f);
        var body = enemy.GetComponent<Rigidbody2D>();
        var player = Level.Player(10, 0.5f);
        var hud = Hud(player);
        var points = new[] { enemy.Point1, enemy.Point2, enemy.Point3, enemy.Point4 };
        var hops = new List<string>();
        for (int i = 0; i < 300 && hops.Count < 5; i++)
        {
            // Zeroing the velocity first makes a y velocity equal to fuerzaSalto mark a hop begun
            // in this frame; the nearest point names where the hop happened, and the scale gives
            // the facing.
            body.velocity = new Vector2(0, 0);
            World.Frame();
            if (body.velocity.y == enemy.fuerzaSalto)
                hops.Add(points.OrderBy(p => System.Math.Abs(p.transform.position.x - enemy.transform.position.x)).First().name + " " + enemy.transform.localScale.x);
        }
        Assert.Equal(new[] { "EnemyPoint1 1", "EnemyPoint2 -1", "EnemyPoint3 1", "EnemyPoint4 -1", "EnemyPoint1 1" }, hops);

        var carrier = Level.Make("Carrier", 10, 0);
        player.transform.parent = carrier.transform;
        player.transform.position = enemy.transform.position;
        // Placed on the enemy under a parent, the player loses a heart and the enemy takes that
        // parent as its own.
        World.Frame();
        Assert.Equal(new[] { true, true, false }, Hearts(hud));
        Assert.Same(carrier.transform, enemy.transform.parent);
    }

    [Fact]
    public void StrikingEnemyShuttlesAndStrikesThePlayerInItsRectangleEveryCooldown()
    {
        var striker = Level.Striker(0, 0.5f, -0.2f, 0.2f);
        var player = Level.Player(1.5f, 0.5f);
        var hud = Hud(player);
        // The strike rectangle, x -1.5 to 1.5 and y 0 to 1, reaches the player's box, which starts
        // at x 1, so the first frame strikes.
        World.Frame();
        Assert.Equal(new[] { true, true, false }, Hearts(hud));
        // 30 frames at 0.5 per second are 0.3 units; the expected 0.1 fits 0.2 out to x 0.2, then
        // 0.1 back.
        Frames(29);
        Assert.Equal(0.1f, striker.transform.position.x, 0.02f);
        // 45 frames, 0.9 s, bring no second strike; 55 frames, 1.1 s, bring one.
        Frames(15);
        Assert.Equal(new[] { true, true, false }, Hearts(hud));
        Frames(10);
        Assert.Equal(new[] { true, false, false }, Hearts(hud));

        var carrier = Level.Make("Carrier", 5, 0);
        player.transform.parent = carrier.transform;
        player.transform.position = striker.transform.position;
        World.Frame();
        Assert.Same(carrier.transform, striker.transform.parent);
    }

    [Fact]
    public void CameraFollowsTheTargetHeightBySmoothSpeedWithinMinYAndMaxY()
    {
        var target = Level.Make("Target", 7, 4);
        var camera = Level.Camera(1, 0, target.transform);
        World.Frame();
        // One frame moves y an eighth of the way from 0 to 4, while x stays at 1.
        Assert.Equal((1f, 0.5f), (camera.transform.position.x, camera.transform.position.y));
        target.transform.position = new Vector3(7, 100);
        Frames(100);
        Assert.Equal(5, camera.transform.position.y);
        target.transform.position = new Vector3(7, -100);
        Frames(100);
        Assert.Equal(0, camera.transform.position.y);
        camera.target = null;
        camera.transform.position = new Vector3(1, 3);
        World.Frame();
        Assert.Equal(3, camera.transform.position.y);
    }

    [Fact]
    public void EscapeOrPauseTogglesThePanelAndStopsMovementPhysicsAndTimers()
    {
        // The zero scale is back to 1 after the first frame; the stub reads the scale only after
        // Start, so that frame still moves bodies.
        Time.timeScale = 0;
        var menu = Level.Pause();
        var platform = Level.Platform(0, 5, 0.1f);
        var player = Level.Player(10, 5);
        var hud = Hud(player);
        World.Frame();
        Assert.Equal(1, Time.timeScale);
        hud.MenosVida();
        hud.MenosVida();
        hud.MenosVida();
        player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 1);
        World.Frame("escape");
        Assert.True(menu.pauseMenu.activeSelf);
        var (platformX, playerY) = (platform.transform.position.x, player.transform.position.y);
        // At scale 0 the stub skips FixedUpdate and body movement and adds no time, so nothing
        // moves and the due refill waits.
        Frames(100);
        Assert.Equal((platformX, playerY), (platform.transform.position.x, player.transform.position.y));
        Assert.True(hud.deathPanel.activeSelf);
        World.Frame("escape");
        Assert.Equal((false, 1f), (menu.pauseMenu.activeSelf, Time.timeScale));
        Frames(55);
        Assert.False(hud.deathPanel.activeSelf);
        menu.Pause();
        Assert.Equal((true, 0f), (menu.pauseMenu.activeSelf, Time.timeScale));
    }

    [Fact]
    public void PlayerEnteringTheExitAsksForItsBuildIndex()
    {
        Level.Box("Exit", 0, 0, 1, 1, true).AddComponent<SaltarEscena>().escena = 2;
        Level.Box("Crate", 0, 0, 1, 1);
        World.Frame();
        Assert.Null(SceneManager.requestedBuildIndex);
        // The player's bottom at y 0 touches the exit's top edge, and touching counts as overlap;
        // the crate overlapping the exit earlier asked for nothing.
        Level.Player(0, 0.5f);
        World.Frame();
        Assert.Equal(2, SceneManager.requestedBuildIndex);
    }
}
