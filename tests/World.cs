using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;

// The engine's state is static, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds small scenes from the game's scripts and runs the stand-in's frames over them.</summary>
static class World
{
    /// <summary>
    /// Loads a scene of "PublicValues", the "GameObject" background at backgroundX (play starts once
    /// it is left of 28) and what build adds; its scripts start in the next frame.
    /// </summary>
    public static PublicValues Load(float backgroundX, Action build)
    {
        Host.Scenes["Test"] = () =>
        {
            new GameObject("PublicValues").AddComponent<PublicValues>();
            var background = Make("GameObject", backgroundX, 0);
            background.AddComponent<Background>();
            background.AddComponent<Rigidbody2D>();
            build();
        };
        SceneManager.LoadScene("Test");
        Frames(1);
        return GameObject.Find("PublicValues").GetComponent<PublicValues>();
    }

    public static void Frames(int count, bool jump = false)
    {
        for (int i = 0; i < count; i++)
        {
            Host.Frame(jump);
        }
    }

    public static GameObject Make(string name, float x, float y, float width = 1, float height = 1)
    {
        var made = new GameObject(name);
        made.transform.position = new Vector3(x, y, 0);
        made.transform.localScale = new Vector3(width, height, 1);
        return made;
    }

    /// <summary>The Player as the game joins it: DotCharacter, a falling body and a box.</summary>
    public static GameObject Player(float x, float y)
    {
        var player = Make("Player", x, y);
        player.AddComponent<DotCharacter>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<BoxCollider2D>();
        return player;
    }

    /// <summary>The bird as the game joins it: Flappy, a falling body and a box.</summary>
    public static GameObject Bird(float x, float y)
    {
        var bird = Solid<Flappy>("Flappy", x, y);
        bird.AddComponent<Rigidbody2D>();
        return bird;
    }

    public static GameObject Solid<T>(string name, float x, float y, float width = 1, float height = 1) where T : Component, new()
    {
        var solid = Make(name, x, y, width, height);
        solid.AddComponent<T>();
        solid.AddComponent<BoxCollider2D>();
        return solid;
    }

    /// <summary>An enemy tagged and named tag, on a tilemap collider, with a renderer.</summary>
    public static GameObject Enemy<T>(string tag, float x, float y, bool trigger) where T : Component, new()
    {
        var enemy = Make(tag, x, y);
        enemy.tag = tag;
        enemy.AddComponent<T>();
        enemy.AddComponent<TilemapCollider2D>().isTrigger = trigger;
        enemy.AddComponent<Renderer>();
        return enemy;
    }
}
