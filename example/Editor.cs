/*
 * Runs the game in a console the way the Unity editor would. The static constructor registers a
 * builder for each scene name. Start loads a scene and runs one frame. Run applies one typed
 * command and then advances one or more frames. Screen prints every active object with the state
 * of its notable components. The builders create objects with Make and wire the game's scripts
 * together through their fields, and contacts are sent only when a typed line asks for them.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Does the Unity editor's part: builds the scenes, turns typed lines into clicks, input and contacts, runs frames, prints the screen.
public static class Editor
{
    public static bool quit;

    static Editor()
    {
        // Program's loop checks this flag, so a script that calls Application.Quit ends the
        // session.
        Application.quitting += () => quit = true;
        // SceneManager runs the builder for a name after clearing the previous scene's objects,
        // once a queued load is activated.
        SceneManager.scenes["开始"] = Menu;
        // The loading script's PNG field gets an Image that lives on a separate progress-bar
        // object.
        SceneManager.scenes["场景加载"] = () => Make("加载").AddComponent<加载>().PNG = Make("进度条").AddComponent<Image>();
        // Both levels share one builder; the flag adds the end-summary parts and the extra story
        // props only for 关卡1.
        SceneManager.scenes["教程"] = () => Level(false);
        SceneManager.scenes["关卡1"] = () => Level(true);
    }

    public static void Start(string scene)
    {
        // Reset here so a new session can run after an earlier one quit, as the tests do.
        quit = false;
        SceneManager.LoadScene(scene);
        // LoadScene only queues the load; this frame builds the scene in LoadPending and then
        // calls Start on its scripts.
        PlayerLoop.Frame();
    }

    public static void Run(string line)
    {
        // Commands: "frames N", "axis NAME VALUE", "up BUTTON", "hit A B" or "enter A B" to send
        // B's collider to A, or "OBJECT METHOD [ARG]" to send a message.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Every command, including an empty line, advances at least one frame, so an empty line
        // just steps the game.
        int frames = 1;
        if (w.Length == 0)
        {
        }
        else if (w[0] == "frames")
        {
            // A missing or non-numeric count throws, and Program prints the message instead of
            // ending.
            frames = int.Parse(w[1]);
        }
        else if (w[0] == "axis")
        {
            // The invariant culture parses "0.5" the same under any locale; the axis keeps its
            // value until another axis line changes it.
            Input.axes[w[1]] = float.Parse(w[2], CultureInfo.InvariantCulture);
        }
        else if (w[0] == "up")
        {
            // Input.Next at the start of the next frame makes this set the one GetButtonUp reads,
            // so the release counts for exactly that frame.
            Input.released.Add(w[1]);
        }
        else if (w[0] == "hit" || w[0] == "enter")
        {
            var g = GameObject.Find(w[1]);
            var other = GameObject.Find(w[2]);
            // Find skips inactive objects, so an inactive A or B, a B without a collider, or a
            // disabled collider sends nothing and prints nothing.
            var c = other ? other.GetComponent<Collider>() : null;
            if (g && c && c.enabled)
            {
                // A hit wraps the collider in a Collision for OnCollisionEnter, while an enter
                // passes the bare collider to OnTriggerEnter.
                g.SendMessage(w[0] == "hit" ? "OnCollisionEnter" : "OnTriggerEnter", w[0] == "hit" ? new Collision { collider = c } : c);
            }
        }
        else if (GameObject.Find(w[0]) is GameObject target && target)
        {
            // The argument is null when absent, an int when it parses (so "菜单 开 5" sends 5), and
            // otherwise the text itself (so "菜单 Button1 关卡1" sends "关卡1").
            target.SendMessage(w[1], w.Length < 3 ? null : int.TryParse(w[2], out var n) ? n : w[2]);
        }
        else
        {
            // The frames below still run after this message.
            Console.WriteLine("no active object " + w[0]);
        }
        for (int i = 0; i < frames; i++)
        {
            PlayerLoop.Frame();
        }
    }

    public static string Screen()
    {
        var s = new StringBuilder($"[{SceneManager.GetActiveScene().name}] time scale {Time.timeScale}\n");
        foreach (var g in SceneManager.objects.Where(g => g.activeSelf))
        {
            var turn = g.transform.rotation.eulerAngles;
            // Euler angles are normalised into [0, 360), so the sum is zero only when all three
            // are zero, and an unturned object prints no suffix.
            s.Append(g.name + " " + g.transform.position + (turn.x + turn.y + turn.z == 0 ? "" : " turned " + turn));
            foreach (var c in g.GetComponents<Component>())
            {
                // Components are printed in the order they were added, so two Text components on
                // one object print in that order; types that are not listed add nothing.
                s.Append(c switch
                {
                    Text t => $" \"{t.text}\"",
                    Image i => $" fill {i.fillAmount:0.00}",
                    Light l => l.enabled ? " light on" : " light off",
                    AudioSource a => $" {a.clip?.name ?? "no clip"} {(a.isPlaying ? "playing" : "stopped")}{(a.enabled ? "" : " (disabled)")}",
                    Animator a => " trigger " + a.trigger,
                    时间 t => $" {t.time}s",
                    天空盒旋转 r => $" sky {r.rot:0.00}°",
                    _ => ""
                });
            }
            s.Append('\n');
        }
        return s.ToString();
    }

    /// <summary>
    /// Passing shown: false creates the object inactive, which hides it from Find, Screen and the
    /// frame loop until a script activates it.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, bool shown = true)
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, y, z);
        g.SetActive(shown);
        return g;
    }

    static void Menu()
    {
        var camera = Make("Main Camera", 0, 1, -10);
        camera.AddComponent<AudioSource>().clip = new AudioClip { name = "music" };
        camera.AddComponent<bgm>();
        camera.AddComponent<Skybox>();
        camera.AddComponent<天空盒旋转>();
        var light = Make("Directional light", 0, 3, 0);
        light.AddComponent<Light>();
        light.AddComponent<灯>();
        var menu = Make("菜单");
        menu.AddComponent<AudioSource>();
        var buttons = menu.AddComponent<按钮1>();
        // The clips are named click0 to click3 so the screen shows which button's click is
        // playing.
        buttons.AC = Enumerable.Range(0, 4).Select(i => new AudioClip { name = "click" + i }).ToArray();
        buttons.标题 = Enumerable.Range(1, 4).Select(i => Make("标题" + i)).ToArray();
        buttons.标题2 = new[] { Make("子菜单1", shown: false), Make("子菜单2", shown: false) };
        menu.AddComponent<加载>();
    }

    static void Level(bool level1)
    {
        var hero = Make("主角", 0, 0.5f, 0);
        hero.AddComponent<CharacterController>();
        hero.AddComponent<移动>();
        var timer = hero.AddComponent<时间>();
        var buttons = hero.AddComponent<按鈕>();
        var hit = hero.AddComponent<碰撞>();
        var story = hero.AddComponent<触发>();
        // The centre z of 50 and the size of 120 span z -10 to 110, and the top sits at y 0.5,
        // which is where the hero's y of 0.5 rests.
        Make("地面", 0, 0, 50).AddComponent<BoxCollider>().size = new Vector3(10, 1, 120);
        var pig = Make("猪");
        pig.AddComponent<Animator>();
        pig.AddComponent<相机>().t = hero.transform;
        // One pig object is shared by the button script and the story script.
        buttons.猪脚 = story.GG = pig;
        hit.G = Make("死亡模型");
        hit.G.AddComponent<Animator>();
        hit.G2 = Make("粉碎盘", shown: false);
        Make("Main Camera", 0, 3, -5).AddComponent<平滑移动>().target = hero.transform;
        var block = Make("障碍物", 3, 1, 10);
        block.tag = "A";
        block.AddComponent<障碍物旋转>();
        block.AddComponent<Rigidbody>();
        block.AddComponent<BoxCollider>();
        buttons.暂停界面 = Make("暂停界面", shown: false);
        buttons.教程界面 = Make("教程界面", shown: false);
        buttons.失败界面 = Make("失败界面", shown: false);
        var lives = Make("生命").AddComponent<生命>();
        // Both Texts sit on one object, so T prints before T2 on the screen.
        lives.T = lives.gameObject.AddComponent<Text>();
        lives.T2 = lives.gameObject.AddComponent<Text>();
        lives.gg = Make("加命", shown: false);
        lives.gg.AddComponent<广告>();
        var countdown = Make("倒计时");
        countdown.AddComponent<时间计算>().T = countdown.AddComponent<Text>();
        story.文字 = Make("旁白", shown: false);
        story.T = story.文字.AddComponent<Text>();
        // Each trigger box is named and tagged alike, so "enter 主角 NAME" finds it and the
        // receiving script sees the matching tag.
        var tags = level1 ? new[] { "剧情触发", "剧情触发4", "滚筒", "教程" } : new[] { "剧情触发2", "剧情触发3", "剧情触发" };
        for (int i = 0; i < tags.Length; i++)
        {
            // The boxes start at z 20 and are 10 units apart; with i = 2 the box sits at z 40.
            var box = Make(tags[i], 0, 1, 20 + 10 * i);
            box.tag = tags[i];
            // Trigger colliders are left out of BoxCollider.Solids, so these boxes never hold the
            // hero up or block ray casts.
            box.AddComponent<BoxCollider>().isTrigger = true;
        }
        if (level1)
        {
            var end = story.文字.AddComponent<旁白介绍>();
            end.T = story.T;
            end.失败 = story.文字.AddComponent<Text>();
            end.路程 = story.文字.AddComponent<Text>();
            end.imag = story.文字.AddComponent<Image>();
            // The Image starts at fill 1, so it is set to 0 here so the summary can fill in from
            // nothing.
            end.imag.fillAmount = 0;
            end.sj = timer;
            end.次数 = buttons;
            story.障碍物位置 = Make("障碍物位置", -3, 1, 40).transform;
            story.圆柱 = Make("圆柱", 0, 1, 60, false);
            story.球体障碍物 = Make("球体障碍物");
            story.球体障碍物.tag = "A";
            story.球体障碍物.AddComponent<Rigidbody>();
            // Taken off the scene list, this object is neither printed nor found, but it stays
            // undestroyed and can still be cloned with Instantiate.
            SceneManager.objects.Remove(story.球体障碍物);
        }
    }
}
