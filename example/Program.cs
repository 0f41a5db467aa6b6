/*
 * Runs one level without Unity: builds the objects a scene would hold, then alternates held keys,
 * runs of frames and hand-delivered contacts, printing the hero's state after each step. Frames
 * come from Engine.RunFrame through Run, and contacts come from Contact through SendMessage, since
 * nothing here simulates physics. Each contact is followed by at least one frame, so that script
 * reactions and destroys land before the next report.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the host's part for one hero level, as Unity would with the scene loaded: creates the
/// objects, runs frames holding the arrow keys, delivers the contacts, and prints what the game's
/// scripts computed.
/// </summary>
public static class Program
{
    /// <summary>
    /// 0.02 s per frame, so Run(1) is 50 frames.
    /// </summary>
    const float Frame = 1f / 50;

    public static void Main()
    {
        AudioControl audio = new GameObject("AudioControl").AddComponent<AudioControl>();
        // The names must match what the scripts pass to AudioControl, which finds a sound by its
        // GameObject's name.
        audio.sounds = new[] { "music", "gameplay1", "gameplay2", "start_map1", "jump3", "cham_coin", "enemy_chem" }
            .Select(Sound).ToArray();

        GameObject wall = Tagged("wall", Vector3.zero);
        wall.AddComponent<Collider2D>();

        GameObject hero = Tagged("Player", Vector3.zero);
        hero.AddComponent<Rigidbody2D>();
        hero.AddComponent<Animator>();
        hero.AddComponent<Collider2D>();
        Player_Controller player = hero.AddComponent<Player_Controller>();
        player.speed = 9;
        player.jumphight = 12;
        player.attack = 1;
        player.ps_reset = player.ps_coin = new GameObject("particle");
        player.point_reset = player.point_coin = hero.transform;
        player.panel_win = Panel("panel_win");
        player.gameover = Panel("gameover");

        GameObject cameraObject = Tagged("MainCamera", new Vector3(0, 0, -10));
        cameraObject.AddComponent<Camera>();
        Follow_Player follow = cameraObject.AddComponent<Follow_Player>();
        follow.player = hero;
        follow._idlv = 1;

        GameUI ui = new GameObject("Canvas").AddComponent<GameUI>();
        ui.panel_pause = Panel("panel_pause");

        GameObject coin = Tagged("coin", new Vector3(9, 0, 0));
        coin.AddComponent<Collider2D>();
        coin.AddComponent<Coin>();

        GameObject enemyObject = Tagged("attack_enemy", new Vector3(30, 0, 0));
        enemyObject.AddComponent<Animator>();
        Enemy1 enemy = enemyObject.AddComponent<Enemy1>();
        enemy.speed = 3;
        enemy.minx = Tagged("Untagged", new Vector3(24, 0, 0)).transform;
        enemy.maxx = Tagged("Untagged", new Vector3(32, 0, 0)).transform;

        GameObject finish = Tagged("finish1", new Vector3(20, 0, 0));
        finish.AddComponent<Collider2D>();

        // No script has woken yet, because Awake and Start run in the first frame of Run. In a
        // fresh process the saved value reads 0.
        Console.WriteLine("Scene1: hero at " + hero.transform.position + ", saved idlv " + PlayerPrefs.GetInt("idlv"));
        // A key held now counts from the next frame, so GetKeyDown is true only in Run's first
        // frame.
        Input.Hold(KeyCode.RightArrow);
        Run(1);
        Report("ran right 1 s", player);

        Contact(hero, coin, "OnTriggerEnter2D");
        Run(Frame);
        // coin == null reads true only if the coin was destroyed and the frame just run has ended.
        Report("took the coin (coin removed: " + (coin == null) + ")", player);

        // The key is held for exactly one frame, so the jump key registers as pressed once.
        Input.Hold(KeyCode.UpArrow);
        Run(Frame);
        Input.Release(KeyCode.UpArrow);
        Console.WriteLine("jumped: velocity y " + hero.GetComponent<Rigidbody2D>().velocity.y + ", on ground " + player.isground);
        Run(0.5f);
        // No physics moves or lands the hero, so the ground contact is delivered by hand.
        Contact(hero, wall, "OnCollisionEnter2D");
        Report("landed, on ground " + player.isground, player);

        Run(0.5f);
        Input.Release(KeyCode.RightArrow);
        Report("reached the finish, enemy at " + enemyObject.transform.position, player);
        Contact(hero, finish, "OnTriggerEnter2D");
        Run(Frame);
        Console.WriteLine("camera at " + cameraObject.transform.position);
        Console.WriteLine("win panel shown " + player.panel_win.activeSelf + ", time scale " + Time.timeScale
            + ", saved idlv " + PlayerPrefs.GetInt("idlv"));
    }

    static void Run(float seconds)
    {
        // The half-frame margin absorbs float drift in t: Run(1) runs 50 frames and Run(Frame)
        // runs exactly one.
        for (float t = 0; t < seconds - Frame / 2; t += Frame)
        {
            Engine.RunFrame(Frame);
        }
    }

    static void Report(string what, Player_Controller player)
    {
        Console.WriteLine(what + ": hero at " + player.transform.position + ", coins " + player._coin + ", health " + player.out_Health);
    }

    /// <summary>
    /// Delivers a contact to both objects, as the physics engine does.
    /// </summary>
    static void Contact(GameObject a, GameObject b, string message)
    {
        // Collision messages get the other object's collider wrapped in a Collision2D, and trigger
        // messages get the bare Collider2D. Each side receives the other's collider.
        bool collision = message.StartsWith("OnCollision");
        a.SendMessage(message, collision ? new Collision2D(b.GetComponent<Collider2D>()) : b.GetComponent<Collider2D>());
        b.SendMessage(message, collision ? new Collision2D(a.GetComponent<Collider2D>()) : a.GetComponent<Collider2D>());
    }

    static GameObject Tagged(string tag, Vector3 position)
    {
        GameObject go = new GameObject(tag) { tag = tag };
        go.transform.position = position;
        return go;
    }

    static GameObject Panel(string name)
    {
        GameObject panel = new GameObject(name);
        // Panels start hidden, so activeSelf at the end shows whether the game turned the win
        // panel on.
        panel.SetActive(false);
        return panel;
    }

    static AudioSource Sound(string name)
    {
        AudioSource sound = new GameObject(name).AddComponent<AudioSource>();
        // music, gameplay1 and gameplay2 loop; the rest play once.
        sound.loop = name == "music" || name.StartsWith("gameplay");
        return sound;
    }
}
