/*
 * Exercises single game scripts one at a time: the object pool, a floating mesh, a camera-facing
 * billboard, a speed readout, a script that renames its own object, and the track cells. Pool
 * builds a PoolingManager during Engine.LoadScene, so the pool exists before PoolingManager's
 * static Create and Recycle are called. Most checks advance frames with Engine.RunFrame or
 * Engine.Wait and then read transforms, names or flags. Vector positions are compared with
 * AssertNear, which allows for float error.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ScriptTests : GameTest
{
    private static void AssertNear(Vector3 expected, Vector3 actual)
    {
        // Passes when the two vectors are less than 0.001 apart, and prints both on failure.
        Assert.True((expected - actual).magnitude < 0.001f, "expected " + expected + ", was " + actual);
    }

    private static PoolingManager Pool()
    {
        PoolingManager pool = null;
        // The pool is set from inside the LoadScene callback, so it is not null when returned only
        // if LoadScene runs the callback before returning.
        Engine.LoadScene(() => pool = new GameObject("Pool").AddComponent<PoolingManager>());
        return pool;
    }

    [Fact]
    public void ThePoolReusesARecycledCopy()
    {
        PoolingManager pool = Pool();
        GameObject prefab = new GameObject("Crate");
        prefab.AddComponent<MeshRenderer>();

        GameObject first = PoolingManager.Create(prefab, new Vector3(1, 2, 3));
        Assert.Equal("Crate(Clone)", first.name);
        Assert.True(first.activeInHierarchy);
        // Copies are made as children of the pool's transform and are placed at the requested
        // position.
        Assert.Same(pool.transform, first.transform.parent);
        AssertNear(new Vector3(1, 2, 3), first.transform.position);

        PoolingManager.Recycle(first);
        Assert.False(first.activeSelf);
        // Recycling deactivates the copy and also turns off its renderer.
        Assert.False(first.renderer.enabled);

        GameObject second = PoolingManager.Create(prefab, new Vector3(4, 5, 6));
        // The next Create for the same prefab hands back the recycled copy, turned on again and
        // moved. A further Create, while that copy is in use, makes a fresh one.
        Assert.Same(first, second);
        Assert.True(second.activeInHierarchy && second.renderer.enabled);
        AssertNear(new Vector3(4, 5, 6), second.transform.position);
        Assert.NotSame(first, PoolingManager.Create(prefab));
    }

    [Fact]
    public void RecyclingAnObjectThePoolDoesNotHoldDestroysIt()
    {
        Pool();
        new GameObject("Stray");
        // "Stray" was never made by the pool, so Recycle destroys it instead of keeping it.
        PoolingManager.Recycle(GameObject.Find("Stray"));

        Assert.Null(GameObject.Find("Stray"));
    }

    [Fact]
    public void NukingClearsThePool()
    {
        Pool();
        GameObject prefab = new GameObject("Crate");
        GameObject first = PoolingManager.Create(prefab);
        PoolingManager.Recycle(first);
        PoolingManager.Create(prefab);
        // At this point one copy is in use. _NUKE removes it, and the next Create builds a new
        // object instead of reusing the old one.
        PoolingManager._NUKE();

        Assert.Null(GameObject.Find("Crate(Clone)"));
        Assert.NotSame(first, PoolingManager.Create(prefab));
    }

    [Fact]
    public void AMeshFloatsAfterTwoSecondsAroundItsHeightFollowingItsParent()
    {
        GameObject parent = new GameObject("Pickup");
        parent.transform.position = new Vector3(3, 0, 4);
        GameObject mesh = new GameObject("Mesh");
        mesh.transform.parent = parent.transform;
        mesh.transform.position = new Vector3(3, 1, 4);
        mesh.AddComponent<MeshFloat>();

        Engine.Wait(1.9f);
        // At 1.9 s the mesh has not moved from its starting height of 1 above the parent.
        AssertNear(new Vector3(3, 1, 4), mesh.transform.position);

        // Moving the parent checks that x and z follow it on every frame while y bobs.
        parent.transform.position = new Vector3(5, 0, 6);
        List<float> heights = new List<float>();
        for (int i = 0; i < 60; i++)
        {
            Engine.RunFrame();
            heights.Add(mesh.transform.position.y);
            Assert.Equal(5f, mesh.transform.position.x);
            Assert.Equal(6f, mesh.transform.position.z);
        }
        heights.Sort();
        // Over 60 frames the lowest height falls between 0.979 and 0.985 and the highest between
        // 1.015 and 1.021, a swing of about ±0.02 around 1.
        Assert.InRange(heights[0], 0.979f, 0.985f);
        Assert.InRange(heights[heights.Count - 1], 1.015f, 1.021f);
    }

    [Fact]
    public void ABillboardFacesTheMainCamera()
    {
        GameObject camera = new GameObject("Camera");
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, 10);
        GameObject plane = new GameObject("Billboard");
        plane.AddComponent<BillboardPlane>();

        Engine.RunFrame();
        // The billboard sits at the origin, so its up vector points straight at the camera:
        // (0,0,1) when the camera is at (0,0,10), and (1,0,0) once it moves to (10,0,0).
        AssertNear(new Vector3(0, 0, 1), plane.transform.up);

        camera.transform.position = new Vector3(10, 0, 0);
        Engine.RunFrame();
        AssertNear(new Vector3(1, 0, 0), plane.transform.up);
    }

    [Fact]
    public void TheSpeedCounterShowsTheRunSpeed()
    {
        GameObject counter = new GameObject("Speed");
        counter.AddComponent<SpeedCounter>();
        GameData.PlayerRunSpeed = 15;

        Engine.RunFrame();
        Assert.Equal("Speed: 15", counter.guiText.text);
    }

    [Fact]
    public void SendToFlashScriptNamesItsObjectAtStart()
    {
        new GameObject("Bridge").AddComponent<SendToFlashScript>();
        Engine.RunFrame();

        // After one frame the object created as "Bridge" can be found by the name
        // "SendToFlashScript".
        Assert.NotNull(GameObject.Find("SendToFlashScript"));
    }

    [Fact]
    public void CellsTakeTheNextIdAndFindTheirNeighboursAndCorners()
    {
        stCell cell = new stCell(Vector3.zero, enCellDir.North, enCellType.Run);
        stCell next = new stCell(Vector3.zero, enCellDir.North, enCellType.Run);
        // Each new cell's id is one more than the cell built just before it.
        Assert.Equal(cell.id + 1, next.id);
        Assert.Null(cell.GetNeighbour());
        Assert.False(cell.IsCorner());

        cell.NeighbourW = next;
        Assert.Same(next, cell.GetNeighbour());
        // For a north-facing cell, a west neighbour alone is returned and makes it a corner. Once
        // a north neighbour is set, that one is returned.
        Assert.True(cell.IsCorner());

        stCell ahead = new stCell(Vector3.zero, enCellDir.North, enCellType.Run);
        cell.NeighbourN = ahead;
        Assert.Same(ahead, cell.GetNeighbour());

        stCell east = new stCell(Vector3.zero, enCellDir.East, enCellType.Run);
        east.NeighbourE = ahead;
        // For an east-facing cell, an east neighbour alone is not a corner, but adding a south one
        // is, and GetNeighbour then returns the south cell.
        Assert.False(east.IsCorner());
        east.NeighbourS = next;
        Assert.True(east.IsCorner());
        Assert.Same(next, east.GetNeighbour());
    }
}
