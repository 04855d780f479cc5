/*
 * Builds the scene the program and tests drive. It makes a camera, three waters with only the
 * first active, a switch holding them, two glows and a spawner, all added to Engine.scene in
 * creation order, field initializers first. It also makes a bat template with a batModel child,
 * kept out of the scene for the spawner to copy.
 */
using UnityEngine;

// What the Unity scene holds; the bat prefab stays out of it.
public class Scene
{
    public Transform camera = new GameObject("camera").AddComponent<Camera>().transform;
    public GameObject[] waters = new GameObject[3];
    public FuelCellGlowLookAt[] glows = new FuelCellGlowLookAt[2];
    public batsMove bat = new GameObject("bat", false).AddComponent<batsMove>();
    public batSpawner spawner = new GameObject("spawner").AddComponent<batSpawner>();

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
            // i = 0 gives z = 20, in front of the camera at z = -30; i = 1 gives z = -50, behind
            // it.
            glow.transform.position = new Vector3(5, 0, 20 - 70 * i);
            glows[i] = glow.AddComponent<FuelCellGlowLookAt>();
        }
        var model = new GameObject("batModel", false);
        model.AddComponent<Animation>().states.Add(new AnimationState());
        model.transform.parent = bat.transform;
        spawner.batPrefab = bat.transform;
        spawner.batAmount = batAmount ?? spawner.batAmount;
    }
}
