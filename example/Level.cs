using UnityEngine;

// Builds the level's objects in code, as its scene would, each public field set as the Inspector would.
public static class Level
{
    public const int FloorLayer = 8, WallLayer = 9;

    public static GameObject Make(string name, float x, float y, GameObject parent = null)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y);
        if (parent) o.transform.parent = parent.transform;
        return o;
    }

    public static GameObject Box(string name, float x, float y, float width, float height, bool trigger = false, string tag = "Untagged")
    {
        var o = Make(name, x, y);
        o.tag = tag;
        var box = o.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return o;
    }

    // 1 by 1: the feet corners under it, the wall corners at its right side, the sword's corners in front.
    public static PlayerController Player(float x, float y)
    {
        var o = Box("Player", x, y, 1, 1, tag: "Player");
        o.AddComponent<Rigidbody2D>();
        var player = o.AddComponent<PlayerController>();
        player.Speed = 5;
        player.JumpSpeed = 500;
        player.FloorMask = 1 << FloorLayer;
        player.WallMask = 1 << WallLayer;
        player.Point1 = Make("Feet1", x - 0.4f, y - 0.6f, o);
        player.Point2 = Make("Feet2", x + 0.4f, y - 0.45f, o);
        player.Point3 = Make("Side1", x + 0.5f, y - 0.3f, o);
        player.Point4 = Make("Side2", x + 0.7f, y + 0.3f, o);
        var sword = o.AddComponent<CombatSword>();
        sword.cooldownMax = 0.1f;
        sword.altura = Make("SwordTop", x + 0.5f, y + 0.5f, o).transform;
        sword.anchura = Make("SwordTip", x + 1.5f, y - 0.5f, o).transform;
        return player;
    }

    // Three hearts and a death panel as plain objects; the HUD's own place is the first respawn point.
    public static HUD Hud(float x, float y, GameObject player, GameObject camera)
    {
        var hud = Make("HUD", x, y).AddComponent<HUD>();
        hud.Player = player;
        hud.Camara = camera;
        hud.deathPanel = Make("DeathPanel", 0, 0);
        hud.corazones = new[] { Make("Heart1", 0, 0), Make("Heart2", 0, 0), Make("Heart3", 0, 0) };
        return hud;
    }

    public static CameraControl Camera(float x, float y, Transform target)
    {
        var camera = Make("Camera", x, y).AddComponent<CameraControl>();
        camera.target = target;
        camera.minY = 0;
        camera.maxY = 5;
        return camera;
    }

    public static PauseMenu Pause()
    {
        var menu = Make("PauseMenu", 0, 0).AddComponent<PauseMenu>();
        menu.pauseMenu = Make("PausePanel", 0, 0);
        menu.pauseMenu.SetActive(false);
        return menu;
    }

    // A 1 by 1 trigger patrolling four points at its height, given by their x.
    public static Enemy Enemy(float x, float y, float x1, float x2, float x3, float x4)
    {
        var o = Box("Enemy", x, y, 1, 1, true, "Enemy");
        o.AddComponent<Rigidbody2D>();
        o.AddComponent<EnemyHealth>();
        var enemy = o.AddComponent<Enemy>();
        enemy.Speed = 2;
        enemy.fuerzaSalto = 0.5f;
        enemy.Point1 = Make("EnemyPoint1", x1, y);
        enemy.Point2 = Make("EnemyPoint2", x2, y);
        enemy.Point3 = Make("EnemyPoint3", x3, y);
        enemy.Point4 = Make("EnemyPoint4", x4, y);
        return enemy;
    }

    // Hides a reward object at start and shows it once the enemy is gone.
    public static Aparezco Reveal(GameObject enemy)
    {
        var reveal = Make("Aparezco", 0, 0).AddComponent<Aparezco>();
        reveal.enemigo = enemy;
        reveal.yoMismo = Make("Reward", enemy.transform.position.x, enemy.transform.position.y + 2);
        return reveal;
    }

    // A 2 by 0.2 floor shuttling from x1 to x2, with its PhysicPlatform trigger as a child above it.
    public static PlatformControl Platform(float x1, float x2, float y)
    {
        var o = Box("Platform", x1, y, 2, 0.2f);
        o.layer = FloorLayer;
        var platform = o.AddComponent<PlatformControl>();
        platform.Speed = 1;
        platform.Point1 = Make("PlatformPoint1", x1, y);
        platform.Point2 = Make("PlatformPoint2", x2, y);
        Box("PlatformTop", x1, y + 0.6f, 2, 1, true, "PhysicPlatform").transform.parent = o.transform;
        return platform;
    }

    // A 1 by 1 trigger shuttling between x1 and x2, striking the 3 by 1 rectangle around it.
    public static Enemy_2 Striker(float x, float y, float x1, float x2)
    {
        var o = Box("Enemy_2", x, y, 1, 1, true);
        var enemy = o.AddComponent<Enemy_2>();
        enemy.Speed = 0.5f;
        enemy.Point1 = Make("StrikerPoint1", x1, y);
        enemy.Point2 = Make("StrikerPoint2", x2, y);
        enemy.altura = Make("StrikeTop", x - 1.5f, y + 0.5f, o).transform;
        enemy.anchura = Make("StrikeBottom", x + 1.5f, y - 0.5f, o).transform;
        return enemy;
    }
}
