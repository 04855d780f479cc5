using UnityEngine;

// What a Unity scene would hold: a camera, three waters and their switch, two fuel cell glows,
// and a bat spawner with a bat prefab kept out of the scene.
public class Scene
{
    public readonly Transform camera = new GameObject("camera").AddComponent<Camera>().transform;
    public readonly GameObject[] waters = new GameObject[3];
    public readonly FuelCellGlowLookAt[] glows = new FuelCellGlowLookAt[2];
    public readonly batsMove bat = new GameObject("bat", false).AddComponent<batsMove>();
    public readonly batSpawner spawner = new GameObject("spawner").AddComponent<batSpawner>();

    public Scene(int? batAmount)
    {
        camera.position = new Vector3(0, 10, -30);
        for (int i = 0; i < 3; i++)
        {
            waters[i] = new GameObject("water") { active = i == 0 };
            waters[i].AddComponent<Renderer>();
            waters[i].AddComponent<WaterMovement>();
        }
        new GameObject("switch").AddComponent<ChangeWater>().waters = waters;
        for (int i = 0; i < 2; i++)
        {
            var glow = new GameObject("glow");
            glow.AddComponent<Renderer>();
            glow.transform.position = new Vector3(5, 0, i == 0 ? 20 : -50);
            glows[i] = glow.AddComponent<FuelCellGlowLookAt>();
        }
        var model = new GameObject("batModel", false);
        model.AddComponent<Animation>().states.Add(new AnimationState());
        model.transform.parent = bat.transform;
        spawner.batPrefab = bat.transform;
        spawner.batAmount = batAmount ?? spawner.batAmount;
    }
}
