// The start: the engine's part for the game, and no more. It registers the two level scenes with the
// Unity stand-in, loads Level1 and runs frames, feeding the Jump button from its arguments: each is a
// number of frames, with J behind it when Jump is held for those frames, e.g. `40 20J 300 1J 30`.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;

public static class Program
{
    public static void Main(string[] args)
    {
        Host.Scenes["Level1"] = () => BuildLevel("Level2");
        Host.Scenes["Level2"] = () => BuildLevel("");
        SceneManager.LoadScene("Level1");
        Host.Frame(false);
        foreach (string input in args)
        {
            bool jump = input.EndsWith("J");
            for (int frames = int.Parse(input.TrimEnd('J')); frames > 0; frames--)
            {
                Host.Frame(jump);
            }
        }
        Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
        foreach (var item in Host.Objects.Where(o => o.activeSelf))
        {
            Console.WriteLine($"{item.name}: ({item.transform.position.x:0.00}, {item.transform.position.y:0.00})");
        }
    }

    /// <summary>One level, with the names, tags and parts that the scripts look up.</summary>
    static void BuildLevel(string nextLevel)
    {
        Place("PublicValues", 0, 0).AddComponent<PublicValues>()._nextLevel = nextLevel;
        Scrolling(Place("GameObject", 30, 0));
        var camera = Place("Main Camera", 0, 5, tag: "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraManager>();
        var lift = Solid(Place("Elevator", 0, -20));
        lift.AddComponent<Elevator>();
        lift.SetActive(false);
        var player = Solid(Place("Player", 2, 1));
        player.AddComponent<DotCharacter>()._elevator = lift;
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<CameraTargetFollowPlayer>();
        Solid(Place("Floor", 0, 0, 400, 1)).AddComponent<Floor>();
        Solid(Place("Roof", 0, 14, 400, 1)).AddComponent<Roof>();
        Place("Level", 0, 0);
        Enemy<Enemy>("FirstEnemy", 6, 4.5f, false);
        Enemy<BackEnemy>("BackEnemy", -4, 2, true);
        Solid(Scrolling(Place("Switch", 12, 1))).AddComponent<SwitchGame>();
        var bird = Solid(Place("Flappy", 0, 6));
        bird.AddComponent<Flappy>();
        bird.AddComponent<Rigidbody2D>();
        Solid(Scrolling(Place("EndLevel", -8, 7, 1, 30))).AddComponent<EndLevel>();
        Scrolling(Place("CameraTarget", 8, 8, tag: "CameraTarget")).AddComponent<CameraTarget>();
    }

    static GameObject Place(string name, float x, float y, float width = 1, float height = 1, string tag = "Untagged")
    {
        var item = new GameObject(name) { tag = tag };
        item.transform.position = new Vector3(x, y, 0);
        item.transform.localScale = new Vector3(width, height, 1);
        return item;
    }

    static GameObject Scrolling(GameObject item)
    {
        item.AddComponent<Background>();
        item.AddComponent<Rigidbody2D>();
        return item;
    }

    static GameObject Solid(GameObject item)
    {
        item.AddComponent<BoxCollider2D>();
        return item;
    }

    /// <summary>An enemy 3 high, tagged and named tag, on a tilemap collider, with a renderer.</summary>
    static void Enemy<T>(string tag, float x, float y, bool trigger) where T : Component, new()
    {
        var enemy = Place(tag, x, y, 1, 3, tag);
        enemy.AddComponent<T>();
        enemy.AddComponent<TilemapCollider2D>().isTrigger = trigger;
        enemy.AddComponent<Renderer>();
    }
}
