// The start: does the host's part. It builds the level from the game's own classes, then runs one
// frame per line of standard input, the line's characters being the keys held in that frame.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    // An item prefab: it falls, then expires.
    public static GameObject Item(string name)
    {
        // Passing true keeps the prefab out of Engine.scene, so it gets no Awake, Start or Update;
        // only its clones from Instantiate move and expire.
        GameObject item = new GameObject(name, true);
        MovingPumpkin fall = item.AddComponent<MovingPumpkin>();
        fall.Vert = true;
        fall.step = 0.1f;
        fall.maxAmount = 20;
        item.AddComponent<TimedObjectDestructor>().timeOut = 5;
        return item;
    }

    public static GameObject Witch()
    {
        // FindGameObjectWithTag("Witch") returns the first scene object carrying this tag.
        GameObject witch = new GameObject("witch") { tag = "Witch" };
        witch.transform.position = new Vector3(-12, 12, 0);
        // Add runs Awake at once on objects already in the scene, so a component must be added
        // before any component whose Awake looks it up.
        witch.AddComponent<AudioSource>();
        DropPumpkin drop = witch.AddComponent<DropPumpkin>();
        drop.speed = 4;
        drop.prefab = Item("pumpkin");
        drop.prefab_watermelon = Item("watermelon");
        drop.candy = Item("candy");
        drop.bomb = Item("bomb");
        // Instantiate copies every component, so each bomb clone carries a Renderer, whose
        // material color Main prints each frame.
        drop.bomb.AddComponent<Renderer>();
        drop.bomb.AddComponent<changecolor>();
        MovingWitch moving = witch.AddComponent<MovingWitch>();
        moving.step = 0.1f;
        moving.maxAmount = 24;
        return witch;
    }

    // The runner carries the DropCandy too: its x passes the dropper's max (0) on every leg.
    public static GameObject Runner(GameObject candy)
    {
        GameObject runner = new GameObject("runner");
        runner.transform.position = new Vector3(-10, -10, 0);
        mehal_man_running running = runner.AddComponent<mehal_man_running>();
        running.step = 0.05f;
        running.maxAmount = 20;
        runner.AddComponent<DropCandy>().prefab = candy;
        return runner;
    }

    public static GameObject Player()
    {
        GameObject player = new GameObject("player");
        player.AddComponent<Renderer>();
        player.AddComponent<PlayerMovement>();
        player.AddComponent<PlayerAnimate>();
        player.AddComponent<AnimatedTexture>();
        return player;
    }

    /// <summary>
    /// Color is a struct, so Equals compares r, g, b and a; any other color, such as the default
    /// material's (1, 1, 1), prints white.
    /// </summary>
    static string Name(Color color) => color.Equals(Color.black) ? "black" : color.Equals(Color.yellow) ? "yellow" : "white";

    public static void Main()
    {
        // The runner gets the witch's candy prefab, so candies from both droppers share the name
        // candy and are counted together.
        GameObject witch = Witch(), runner = Runner(witch.GetComponent<DropPumpkin>().candy), player = Player();
        new GameObject("banner").AddComponent<AdmobBanner>();
        string[] items = { "pumpkin", "watermelon", "candy", "bomb" };
        string keys;
        // The loop stops when ReadLine returns null at end of input; an empty line is still a
        // frame, with no keys held.
        for (int frame = 1; (keys = Console.ReadLine()) != null; frame++)
        {
            Engine.Frame(keys);
            // Start has run for every live component by the end of the first frame, so the banner
            // values are printed then.
            if (frame == 1)
                Console.WriteLine($"banner set up: {AdBannerObserver.publisherId} {AdBannerObserver.testDevice} {AdBannerObserver.refreshRate}");
            // Clones keep the prefab's name, so counting scene objects by name counts the live
            // copies of each item.
            Console.WriteLine($"frame {frame} witch {witch.transform.position.x:F2} runner {runner.transform.position.x:F2}"
                + $" player {player.transform.localScale.x} row {player.GetComponent<AnimatedTexture>().rowNumber} "
                + string.Join(" ", items.Select(item => $"{item} {Engine.scene.Count(o => o.name == item)}"))
                + " bombs" + string.Concat(Engine.scene.Where(o => o.name == "bomb").Select(o => " " + Name(o.GetComponent<Renderer>().material.color))));
        }
    }
}
