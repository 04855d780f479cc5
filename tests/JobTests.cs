using UnityEngine;
using Xunit;

// One class, so the tests take the engine's scene one at a time.
public class JobTests
{
    readonly Scene scene;

    public JobTests()
    {
        Engine.scene.Clear();
        scene = new Scene(10);
    }

    [Fact]
    public void WaterSwitch()
    {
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
        for (int i = 0; i < 5; i++)
            Engine.Frame(0.5f, false);
        float offset = Mathf.PingPong(Time.time * 0.7f, 100) * 0.15f;
        Assert.Equal(new Vector2(offset, offset), material.mainTextureOffset);
        Assert.Equal(new Vector2(3, 3), material.mainTextureScale);
        Assert.Equal(0.5f, material.color.a);
        scene.waters[0].GetComponent<WaterMovement>().alpha = 0.2f;
        Engine.Frame(0.5f, false);
        Assert.Equal(0.2f, material.color.a);
    }

    [Fact]
    public void BatSpawn()
    {
        scene.bat.transform.position = new Vector3(0, 5, 0);
        scene.spawner.transform.position = new Vector3(100, 100, 100);
        Engine.Frame(0, false);
        Engine.Frame(0, false);
        Assert.Equal(10, scene.spawner.transform.children.Count);
        foreach (var bat in scene.spawner.transform.children)
        {
            Assert.InRange((bat.position - new Vector3(100, bat.position.y, 100)).magnitude, 0, 350);
            Assert.InRange(bat.position.y, 80, 129);
            Assert.Equal(new Vector3(1, 1, 1) * bat.localScale.x, bat.localScale);
            Assert.InRange(bat.localScale.x, 0.7f, 1);
        }
        var none = new Scene(0).spawner.transform;
        Engine.Frame(0, false);
        Assert.Empty(none.children);
    }

    [Fact]
    public void BatFlight()
    {
        scene.bat._dive = false;
        Engine.Frame(0, false);
        Engine.Frame(0, false);
        var bat = scene.spawner.transform.children[0];
        var wing = bat.FindChild("batModel").animation.states[0];
        var start = bat.position;
        Engine.Frame(0.1f, false);
        float speed = (bat.position - start).magnitude / 0.1f;
        Assert.InRange(speed, 49.9f, 65);
        Assert.Equal(speed * 0.06f, wing.speed, 0.01f);

        var script = bat.gameObject.GetComponent<batsMove>();
        (script._dive, script._diveFrequency) = (true, 0);
        for (int i = 0; i < 2; i++)
        {
            script.Wander();
            Assert.Equal(0.1f, wing.speed);
            start = bat.position;
            Engine.Frame(0.1f, false);
            Assert.Equal(8.1f, (bat.position - start).magnitude, 0.01f);
            script.Wander();
            Assert.InRange(wing.speed, 4.5f, 5.85f);
        }
        for (int i = 0; i < 1200; i++)
            Engine.Frame(1 / 60f, false);
        foreach (var b in scene.spawner.transform.children)
            Assert.InRange(b.position.magnitude, 0, 700);
    }

    [Fact]
    public void FuelCellGlow()
    {
        var (front, back) = (scene.glows[0].transform, scene.glows[1].transform);
        var turned = back.rotation = Quaternion.LookRotation(new Vector3(1, 0, 0));
        Engine.Frame(0.1f, false);
        var toCamera = scene.camera.position - front.position;
        Assert.InRange((front.TransformDirection(Vector3.forward) - toCamera * (1 / toCamera.magnitude)).magnitude, 0, 1e-5f);
        Assert.False(scene.glows[1].enabled);
        Assert.Equal(turned, back.rotation);
    }
}
