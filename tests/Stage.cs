using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part the tests share: a fresh game for each test with the game's sounds, objects set
/// up as a scene would, frames, and contacts delivered to both sides.
/// </summary>
public abstract class Stage
{
    protected const float Frame = 1f / 16;
    static readonly string[] soundNames = { "Attack", "Bomb", "boss2_dead", "boss2_gun", "cham_coin", "click_buton",
        "enemy_chem", "explosive_enemy", "gameplay1", "gameplay2", "gun_phao", "hurt3", "hurt_play", "item_nuoc", "jump3",
        "music", "pause", "rong_active", "rong_chet", "rong_gun", "rong_hit", "start_map1", "start_menu", "thap-den" };
    protected readonly AudioControl audio;

    protected Stage()
    {
        Engine.Reset();
        AudioControl.Instance = null;
        Player_Controller.Instance = null;
        Follow_Player.instance = null;
        audio = new GameObject("AudioControl").AddComponent<AudioControl>();
        audio.sounds = soundNames.Select(name => new GameObject(name).AddComponent<AudioSource>()).ToArray();
        foreach (AudioSource sound in audio.sounds)
        {
            sound.transform.SetParent(audio.transform);
        }
        Sound("music").loop = true;
        // Awake keeps AudioControl across scene loads, as it is by the time any level loads.
        Engine.RunFrame(0);
    }

    protected AudioSource Sound(string name)
    {
        return audio.sounds.First(s => s.name == name);
    }

    protected static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Frame); i++)
        {
            Engine.RunFrame(Frame);
        }
    }

    /// <summary>
    /// An object with a collider, an animator and a body, as the game's objects have.
    /// </summary>
    protected static GameObject Thing(string tag = "Untagged", float x = 0, float y = 0)
    {
        GameObject go = new GameObject(tag) { tag = tag };
        go.transform.position = new Vector3(x, y, 0);
        go.AddComponent<Collider2D>();
        go.AddComponent<Animator>();
        go.AddComponent<Rigidbody2D>();
        return go;
    }

    /// <summary>
    /// A script on a new Thing, its empty object fields filled with hidden blank objects, as a
    /// scene fills them with panels, points and effects.
    /// </summary>
    protected static T Add<T>(string tag = "Untagged", float x = 0, float y = 0) where T : MonoBehaviour, new()
    {
        T script = Thing(tag, x, y).AddComponent<T>();
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.GetValue(script) == null && (field.FieldType == typeof(GameObject) || field.FieldType == typeof(Transform)))
            {
                GameObject blank = new GameObject(field.Name);
                blank.SetActive(false);
                field.SetValue(script, field.FieldType == typeof(Transform) ? blank.transform : blank);
            }
        }
        return script;
    }

    /// <summary>
    /// A prefab asset: out of the scene; its clones are found by its tag.
    /// </summary>
    protected static GameObject Prefab(string tag)
    {
        return Engine.Prefab(new GameObject(tag) { tag = tag });
    }

    /// <summary>
    /// An image on a new object, with one blank sprite for each value from 0 to count - 1.
    /// </summary>
    protected static Image Bar(out Sprite[] sprites, int count)
    {
        sprites = Enumerable.Range(0, count).Select(i => new Sprite()).ToArray();
        return new GameObject("bar").AddComponent<Image>();
    }

    protected static int Count(string tag)
    {
        return GameObject.FindGameObjectsWithTag(tag).Length;
    }

    protected static Animator Animator(Component script)
    {
        return script.GetComponent<Animator>();
    }

    /// <summary>
    /// The hero, standing on the ground, in a level whose camera follows it.
    /// </summary>
    protected static Player_Controller Hero(int idlv = 1)
    {
        Player_Controller hero = Add<Player_Controller>("Player");
        hero.speed = 9;
        hero.jumphight = 12;
        hero.attack = 1;
        Follow_Player follow = Add<Follow_Player>("MainCamera");
        follow.player = hero.gameObject;
        follow._idlv = idlv;
        Run(Frame);
        return hero;
    }

    /// <summary>
    /// Delivers a contact to both objects, as the physics engine does: a trigger message gets the
    /// other's collider, a collision message a Collision2D.
    /// </summary>
    protected static void Contact(UnityEngine.Object a, UnityEngine.Object b, string message)
    {
        GameObject first = a as GameObject ?? ((Component)a).gameObject;
        GameObject second = b as GameObject ?? ((Component)b).gameObject;
        Deliver(first, second, message);
        Deliver(second, first, message);
    }

    static void Deliver(GameObject to, GameObject from, string message)
    {
        Collider2D collider = from.GetComponent<Collider2D>();
        to.SendMessage(message, message.StartsWith("OnCollision") ? new Collision2D(collider) : collider);
    }
}
