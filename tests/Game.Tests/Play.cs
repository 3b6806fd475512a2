using System;
using System.IO;
using Start;
using UnityEngine;
using Xunit;

// Runs the program as the start does: its first scene, its scene builders, taps on controls and frames.
public static class Play
{
    // A first run, on an empty save.
    public static void Fresh()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "evvetia-test-" + Guid.NewGuid().ToString("N"));
        Scenes.Start();
    }

    // The program started again on the same save.
    public static void Again() { Scenes.Start(); }

    public static void Wait(float seconds) { Engine.RunSeconds(seconds); }

    // From the start to the menu.
    public static void ToMenu()
    {
        Fresh();
        Wait(5);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    public static void Tap(string control)
    {
        Assert.True(UIManager.Tap(Program.Control(control)), "no active control " + control);
        Wait(0.5f);
    }

    public static string Screen { get { return string.Join("\n", UIManager.Screen()); } }

    // From the menu straight into a stage scene, until it plays.
    public static void ToStage(int book, int stage)
    {
        ToMenu();
        Define.bookIndex = book;
        Define.stageIndex = stage - 1;
        Application.LoadLevel("s" + book + "_" + stage);
        Wait(2.5f);
        Assert.Equal(StageState.ePlay, Define.stageStage);
        while (Program.Control("buttonColse") != null) Tap("buttonColse");
        Assert.False(Define.gameStop);
    }

    // An animal of the stage standing still where it is put.
    public static Animal AnimalAt(Vector3 position)
    {
        Animal animal = (Animal)UnityEngine.Object.Instantiate(Scenes.AnimalPrefab(AnimalType.eRabbit1), position, Define.groundRotation);
        animal.speed = 0;
        return animal;
    }

    // Plays the stage as a player would, until it ends or time is up: tilts the red dot onto the animal nearest
    // the wall and touches when the dot is on it.
    public static void Hunt(float seconds, System.Func<bool> done = null, bool throwing = true)
    {
        for (int frame = 0; frame < seconds * 60 && Define.stageStage == StageState.ePlay && (done == null || !done()); frame++)
        {
            if (Program.Control("buttonColse") != null) Tap("buttonColse");
            Component target = throwing ? Target() : null;
            Input.acceleration = Vector3.zero;
            if (target != null)
            {
                Vector3 at = Define.mainCamera.camera.WorldToViewportPoint(target.transform.position);
                Vector3 error = at - Define.player.aim;
                Input.acceleration = new Vector3(Mathf.Clamp((at.x - 0.5f) * 2, -1, 1), Mathf.Clamp((at.y - 0.5f) * 2, -1, 1), 0);
                if (new Vector2(error.x, error.y).magnitude < 0.03f && !Define.flyArrow) Input.SetTouch(true, Vector2.zero);
                else Input.SetTouch(false, Vector2.zero);
            }
            Engine.Frame();
        }
        Input.acceleration = Vector3.zero;
        Input.SetTouch(false, Vector2.zero);
    }

    // What a player aims at: a stone flying at him, the boss, an apple, or the animal nearest the wall.
    static Component Target()
    {
        Component target = null;
        foreach (BossBullet b in UnityEngine.Object.FindObjectsOfType<BossBullet>())
            if (target == null || b.transform.position.z < target.transform.position.z) target = b;
        if (target != null) return target;
        foreach (Boss b in UnityEngine.Object.FindObjectsOfType<Boss>()) if (b.rigidbody.constraints != 0) return b;
        foreach (Fruit f in UnityEngine.Object.FindObjectsOfType<Fruit>()) if (f.gameObject.layer == 0 && f.CompareTag("Apple")) return f;
        foreach (Animal a in UnityEngine.Object.FindObjectsOfType<Animal>())
            if (!a.bHit && (target == null || a.transform.position.x > target.transform.position.x)) target = a;
        return target;
    }

    // A tilt held for a while: the red dot points away from the middle.
    public static void Tilt(float x, float y, float seconds)
    {
        Input.acceleration = new Vector3(x, y, 0);
        Wait(seconds);
    }

    // A touch of the screen, then its release.
    public static void Touch()
    {
        Input.SetTouch(true, Vector2.zero);
        Engine.Frame();
        Input.SetTouch(false, Vector2.zero);
        Engine.Frame();
    }
}
