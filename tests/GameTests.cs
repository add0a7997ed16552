/*
 * Drives the example's factory methods through Engine.Frame one frame at a time and checks the
 * game's behaviour through positions, scales, texture offsets, material colors, counts of live
 * items and the banner plug-in's fields. Each test builds what it needs from Program's methods or
 * plain GameObjects, then runs Frames and asserts. Engine.scene is emptied for each test, but
 * Time.time is static and never reset, so it keeps growing from test to test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so the tests share the engine's one scene in turn.
public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before each one; objects left by an
    /// earlier test get no more Start or Update.
    /// </summary>
    public GameTests() => Engine.scene.Clear();

    static void Frames(int count, string keys = "")
    {
        for (int i = 0; i < count; i++)
            Engine.Frame(keys);
    }

    static GameObject[] Live(string name) => Engine.scene.Where(o => o.name == name).ToArray();

    [Fact]
    public void PlayerFacesTheKeyHeld()
    {
        GameObject player = Program.Player();
        // A scale of 2 shows that the size is kept while the sign flips: d gives -2, no key keeps
        // -2, a gives 2, and a and d together after d give 2.
        player.transform.localScale = new Vector3(2, 1, 1);
        Frames(1, "d");
        Assert.Equal(-2, player.transform.localScale.x);
        Frames(1);
        Assert.Equal(-2, player.transform.localScale.x);
        Frames(1, "a");
        Assert.Equal(2, player.transform.localScale.x);
        Frames(1, "d");
        Frames(1, "ad");
        Assert.Equal(2, player.transform.localScale.x);
    }

    [Fact]
    public void PlayerPlaysRowOneWhileMoving()
    {
        Material material = Program.Player().GetComponent<Renderer>().material;
        float[] columns = new float[12];
        for (int i = 0; i < columns.Length; i++)
        {
            // Alternating a and d keeps the player moving; with 4 columns and 2 rows the scale x
            // is 0.25 and row 1 has offset y 1 - 2 * 0.5 = 0.
            Frames(1, i % 2 == 0 ? "a" : "d");
            Assert.Equal(0.25f, material.mainTextureScale.x);
            Assert.Equal(0f, material.mainTextureOffset.y);
            columns[i] = material.mainTextureOffset.x;
        }
        // Twelve frames are 0.2 seconds, two steps at 10 frames per second, so at least two
        // columns must show.
        Assert.True(columns.Distinct().Count() > 1);
        Frames(1);
        Assert.Equal(0.5f, material.mainTextureOffset.y);
    }

    // Runs frames until the walker faces its starting way again: until then it steps right, mirrored.
    static void Patrol(Transform walker, System.Func<float> step, float bound)
    {
        for (int i = 0; i < 1000; i++)
        {
            float x = walker.position.x;
            Frames(1);
            // A positive scale x marks the turn: x before that frame lay within one step past
            // bound, and the walker now moves left.
            if (walker.localScale.x > 0)
            {
                Assert.InRange(x, bound, bound + step());
                Assert.True(walker.position.x < x);
                return;
            }
            Assert.Equal(x + step(), walker.position.x);
            Assert.Equal(-1, walker.localScale.x);
        }
        Assert.Fail("never turned back");
    }

    [Fact]
    public void WitchPatrolsAndSpeedsUp()
    {
        GameObject witch = Program.Witch();
        MovingWitch moving = witch.GetComponent<MovingWitch>();
        DropPumpkin drop = witch.GetComponent<DropPumpkin>();
        Frames(1);
        Assert.Equal(0.1f + 0.00001f, moving.step);
        Assert.Equal(4 - 0.00001f, drop.speed);
        // The bound is the start x plus maxAmount: -12 + 24 = 12.
        Patrol(witch.transform, () => moving.step, -12 + 24);
        // Vertical: back at her start height she turns up again instead of sinking on.
        moving.Vert = true;
        witch.transform.position = new Vector3(0, 12, 0);
        float low = 12;
        for (int i = 0; i < 1000; i++)
        {
            Frames(1);
            low = System.Math.Min(low, witch.transform.position.y);
        }
        // Over 1000 frames she must never sink more than 0.2 below 12 nor climb past 12 + 24 +
        // 0.2.
        Assert.InRange(low, 12 - 0.2f, 12);
        Assert.InRange(witch.transform.position.y, low, 12 + 24 + 0.2f);
    }

    [Fact]
    public void RunnerPatrols()
    {
        Program.Witch();
        GameObject runner = Program.Runner(Program.Item("candy"));
        mehal_man_running running = runner.GetComponent<mehal_man_running>();
        Patrol(runner.transform, () => running.step, -10 + 20);
    }

    [Fact]
    public void WitchDropsAheadOfHerTravel()
    {
        foreach (float x in new[] { 12f, -12f })
        {
            Engine.scene.Clear();
            GameObject witch = Program.Witch();
            witch.transform.position = new Vector3(x, 12, 0);
            DropPumpkin drop = witch.GetComponent<DropPumpkin>();
            AudioSource sound = witch.GetComponent<AudioSource>();
            for (int frame = 0; frame < 200; frame++)
            {
                float at = witch.transform.position.x, speed = drop.speed, spot = drop.droping_pos;
                Frames(1);
                if (frame == 0)
                {
                    GameObject[] items = Engine.scene.Where(o => o != witch).ToArray();
                    // Anything dropped on the first frame must sit at the witch's x and at y 10.5.
                    Assert.All(items, item => Assert.Equal((x, 10.5f), (item.transform.position.x, item.transform.position.y)));
                    Assert.Equal(items.Length > 0 ? 1 : 0, sound.plays);
                }
                // Each new spot: behind once max is set near the right edge, else half to full speed ahead.
                if (drop.droping_pos != spot)
                    Assert.InRange(drop.droping_pos, x > 0 ? at - speed : at + speed / 2, x > 0 ? at - speed / 2 : at + speed);
            }
            // Every drop plays once and holds one pumpkin, watermelon or candy; none has expired yet.
            Assert.Equal(Live("pumpkin").Length + Live("watermelon").Length + Live("candy").Length, sound.plays);
        }
    }

    [Fact]
    public void ItemFallsAndLands()
    {
        Transform item = Object.Instantiate(Program.Item("pumpkin"), new Vector3(3, 10, 0), Quaternion.identity).transform;
        Frames(1);
        Assert.Equal(10 - 0.1f, item.position.y);
        // Turned 90 degrees about x and 180 about y, to face the camera.
        Quaternion turn = Quaternion.Euler(90, 180, 0);
        Assert.Equal((turn.x, turn.y, turn.z, turn.w), (item.rotation.x, item.rotation.y, item.rotation.z, item.rotation.w));
        // From 9.9, 199 more steps of 0.1 reach -10, within these 250 frames; the range allows one
        // step of overshoot.
        Frames(250);
        float landed = item.position.y;
        Assert.InRange(landed, -10 - 0.1f, -10);
        Frames(1);
        Assert.Equal(landed, item.position.y);
        Assert.Equal(3, item.position.x);
    }

    [Fact]
    public void CandyDropsOnceUntilTheFlagClears()
    {
        GameObject dropper = new GameObject("dropper");
        DropCandy drop = dropper.AddComponent<DropCandy>();
        drop.prefab = Program.Item("candy");
        // The dropper stands at x 0, above this max of -1; moving it to -1 at the end leaves it at
        // max, after which droped must be false.
        drop.max = -1;
        for (int i = 0; i < 300 && Live("candy").Length == 0; i++)
            Frames(1);
        Transform candy = Assert.Single(Live("candy")).transform;
        Assert.InRange(candy.position.x, -14, 14);
        Assert.Equal(14, candy.position.y);
        Frames(100);
        Assert.Single(Live("candy"));
        dropper.transform.position = new Vector3(-1, 0, 0);
        Frames(1);
        Assert.False(drop.droped);
    }

    [Fact]
    public void BombBlinks()
    {
        // The clone copies the bomb prefab's Renderer and changecolor; its first material access
        // gives it a material of its own.
        GameObject bomb = Object.Instantiate(Program.Witch().GetComponent<DropPumpkin>().bomb, new Vector3(0, 10, 0), Quaternion.identity);
        Material material = bomb.GetComponent<Renderer>().material;
        // At 60 frames a second: white after 115 frames (about 1.92 s), black after 125 (about
        // 2.08 s), yellow after 245 (about 4.08 s).
        Frames(115);
        Assert.Equal(new Color(1, 1, 1), material.color);
        Frames(10);
        Assert.Equal(Color.black, material.color);
        Frames(120);
        Assert.Equal(Color.yellow, material.color);
    }

    [Fact]
    public void ItemsExpireWithOrWithoutTheirChildren()
    {
        foreach (bool detach in new[] { true, false })
        {
            GameObject item = new GameObject("item"), child = new GameObject("child");
            child.transform.parent = item.transform;
            item.AddComponent<TimedObjectDestructor>().detachChildren = detach;
            // Expiry is expected after 55 frames and by 65, about 0.92 and 1.08 seconds.
            Frames(55);
            Assert.Contains(item, Engine.scene);
            Frames(10);
            Assert.DoesNotContain(item, Engine.scene);
            // Without detaching, DestroyObject also removes the child, which is still under the
            // item's transform.
            Assert.Equal(detach, Engine.scene.Contains(child));
        }
    }

    [Fact]
    public void BannerIsSetUp()
    {
        new GameObject("banner").AddComponent<AdmobBanner>();
        Frames(1);
        Assert.Equal(("YOUR_PUBLISHER_ID", "test_device_code_here", 60f), (AdBannerObserver.publisherId, AdBannerObserver.testDevice, AdBannerObserver.refreshRate));
        // Start runs on the next Frame, not at AddComponent, so this publisherId is already set
        // when the second banner's Start runs.
        new GameObject("banner").AddComponent<AdmobBanner>().publisherId = "pub-1";
        Frames(1);
        Assert.Equal("pub-1", AdBannerObserver.publisherId);
    }
}
