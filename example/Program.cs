/*
 * Lays the level out along x from the player at 0: a checkpoint at 3, a wall at 5, a hopping enemy
 * near 9, a healing pickup at 13, a platform shuttling from 16 to 20, a striking enemy around 25,
 * the exit at 30 and a fall zone at 35. Each frame's output line reads state back through the
 * objects kept here.
 */
using System;
using System.Linq;
using UnityEngine;

// Does the host's part: builds one level in code, then runs one frame for each line of standard input,
// with the keys named on that line held, and prints what the frame changed.
var player = Level.Player(0, 0.5f);
var body = player.GetComponent<Rigidbody2D>();
var camera = Level.Camera(0, 3, player.transform);
var hud = Level.Hud(0, 0.5f, player.gameObject, camera.gameObject);
var pause = Level.Pause();
// The floor is 60 wide and centred on 20, so it spans x -10 to 50 with its top at y 0, where the
// player's bottom rests.
Level.Box("Floor", 20, -0.5f, 60, 1).layer = Level.FloorLayer;
Level.Box("Checkpoint", 3, 1, 1, 2, true, "Checkpoint");
Level.Box("Wall", 5, 2, 0.4f, 4).layer = Level.WallLayer;
var enemy = Level.Enemy(9, 0.5f, 10, 8, 10.5f, 7.5f);
var health = enemy.GetComponent<EnemyHealth>();
var reveal = Level.Reveal(enemy.gameObject);
Level.Box("Cura", 13, 0.5f, 1, 1).AddComponent<Cura>();
var platform = Level.Platform(16, 20, 0.1f);
var striker = Level.Striker(25, 0.5f, 24, 26);
Level.Box("Exit", 30, 1, 1, 2, true).AddComponent<SaltarEscena>().escena = 1;
Level.Box("FallZone", 35, 1, 1, 2, true, "Spawn");

string Shows(GameObject o) => o.activeSelf ? "on" : "off";
string line;
for (int frame = 1; (line = Console.ReadLine()) != null; frame++)
{
    // Empty entries are dropped, so a blank line runs a frame with no key held.
    World.Frame(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
    var parent = player.transform.parent;
    Console.WriteLine($"{frame}: player {(Vector2)player.transform.position} v {body.velocity} facing {player.transform.localScale.x}"
        + $" on {(parent ? parent.name : "-")} | hearts {string.Concat(hud.corazones.Select(h => h.activeSelf ? 'H' : '.'))}"
        + $" death {Shows(hud.deathPanel)} pause {Shows(pause.pauseMenu)} | enemy {(enemy ? $"{health.vida} at {(Vector2)enemy.transform.position}" : "gone")}"
        + $" reward {Shows(reveal.yoMismo)} | platform {(Vector2)platform.transform.position} enemy_2 {(Vector2)striker.transform.position}"
        + $" camera {(Vector2)camera.transform.position}");
}
