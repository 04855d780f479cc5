/*
 * Each test clears Engine.scene, builds a Scene with ten bats and drives Engine.Frame by hand. The
 * tests check water switching, the water material, bat placement, flight and wing speed, and which
 * way the glows face. Time.time is static and never reset, so tests read it rather than assume it
 * starts at zero.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so the tests take the engine's scene one at a time.
public class JobTests
{
    readonly Scene scene;

    public JobTests()
    {
        // The scene list is static, so without this, earlier tests' objects would keep running and
        // Camera.main could return an old camera.
        Engine.scene.Clear();
        scene = new Scene(10);
    }

    static void Frames(int count, float length = 0)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame(length, false);
    }

    [Fact]
    public void WaterSwitch()
    {
        // Each keyed frame moves the active water one step round, 100 to 010 to 001 and back to
        // 100; a frame with no key leaves it.
        foreach (var (key, expected) in new[] { (true, "010"), (true, "001"), (true, "100"), (false, "100") })
        {
            Engine.Frame(0.1f, key);
            Assert.Equal(expected, string.Concat(scene.waters.Select(w => w.active ? 1 : 0)));
        }
    }

    [Fact]
    public void WaterSurface()
    {
        var material = scene.waters[0].renderer.material;
        Frames(5, 0.5f);
        // From a zero clock, five 0.5 s frames give 2.5, PingPong(1.75, 100) gives 1.75 and the
        // offset 0.2625.
        float offset = Mathf.PingPong(Time.time * 0.7f, 100) * 0.15f;
        Assert.Equal((new Vector2(offset, offset), new Vector2(3, 3), 0.5f), (material.mainTextureOffset, material.mainTextureScale, material.color.a));
        scene.waters[0].GetComponent<WaterMovement>().alpha = 0.2f;
        Frames(1);
        Assert.Equal(0.2f, material.color.a);
    }

    [Fact]
    public void BatSpawn()
    {
        scene.bat.transform.position = new Vector3(0, 5, 0);
        scene.spawner.transform.position = new Vector3(100, 100, 100);
        Frames(2);
        var bats = scene.spawner.transform.children;
        Assert.Equal(10, bats.Count);
        foreach (var bat in bats)
        {
            var (p, s) = (bat.position, bat.localScale);
            // Putting the bat's own y into the reference point leaves only its horizontal distance
            // from the spawner.
            Assert.InRange((p - new Vector3(100, p.y, 100)).magnitude, 0, 350);
            Assert.InRange(p.y, 80, 129);
            Assert.Equal(new Vector3(s.x, s.x, s.x), s);
            Assert.InRange(s.x, 0.7f, 1);
        }
    }

    [Fact]
    public void BatFlight()
    {
        scene.bat._dive = false;
        scene.spawner.transform.position = new Vector3(0, -200, 0);
        Frames(2);
        var bat = scene.spawner.transform.children[0];
        var wing = bat.FindChild("batModel").animation.states[0];
        var start = bat.position;
        Frames(1, 0.1f);
        // Distance over the 0.1 s frame; wing speed must be 0.06 times it, so 50 units/s gives 3.
        float speed = (bat.position - start).magnitude / 0.1f;
        Assert.InRange(speed, 49.9f, 65);
        Assert.Equal(speed * 0.06f, wing.speed, 0.01f);
        var script = bat.gameObject.GetComponent<batsMove>();
        (script._dive, script._diveFrequency, script._damping) = (true, 0, 50);
        for (int i = 0; i < 2; i++)
        {
            script.Wander();
            Assert.Equal(0.1f, wing.speed);
            start = bat.position;
            Frames(1, 0.1f);
            Assert.Equal(8.1f, (bat.position - start).magnitude, 0.01f);
            Assert.True(bat.TransformDirection(Vector3.forward).y < 0);
            script.Wander();
            Assert.InRange(wing.speed, 4.5f, 5.85f);
        }
        Frames(1200, 1 / 60f);
        Assert.All(scene.spawner.transform.children, b => Assert.InRange(b.position.magnitude, 0, 700));
    }

    [Fact]
    public void FuelCellGlow()
    {
        var (front, back) = (scene.glows[0].transform, scene.glows[1].transform);
        Frames(1, 0.1f);
        var toCamera = scene.camera.position - front.position;
        Assert.InRange((front.TransformDirection(Vector3.forward) - toCamera * (1 / toCamera.magnitude)).magnitude, 0, 1e-5f);
        // The back glow at z = -50 is behind the camera at z = -30, so it ends disabled and still
        // faces +z.
        Assert.False(scene.glows[1].enabled);
        Assert.Equal(Vector3.forward, back.TransformDirection(Vector3.forward));
    }
}
