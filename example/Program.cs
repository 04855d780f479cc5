using UnityEngine;

// Each line read is a frame of 1/60 s; text on it is a key going down.
var scene = new Scene(args.Length > 0 ? int.Parse(args[0]) : null);
while (Console.ReadLine() is string line)
{
    Engine.Frame(1 / 60f, line.Length > 0);
    int water = Array.FindIndex(scene.waters, w => w.active);
    var m = scene.waters[water].renderer.material;
    var glows = scene.glows.Select(g => $" {g.enabled} {F(g.transform)}");
    Console.WriteLine($"t {Time.time:F3} water {water} offset {m.mainTextureOffset.x:F3} scale {m.mainTextureScale.x} alpha {m.color.a} bats {scene.spawner.transform.children.Count} glows{string.Concat(glows)}");
    foreach (var bat in scene.spawner.transform.children)
        Console.WriteLine($"  bat {bat.position.ToString("F2")} {F(bat)} scale {bat.localScale.x:F2} wings {bat.FindChild("batModel").animation.states[0].speed:F2}");
}

// Forward direction.
static string F(Transform t) => t.TransformDirection(Vector3.forward).ToString("F2");
