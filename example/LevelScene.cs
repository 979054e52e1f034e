// The start: it does the engine's part. Build() lays out the level scene in code, as the Unity
// scene holds it for the scripts; Main plays mission M1 on it, from empty PlayerPrefs to its win.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class LevelScene {
    // The animals' layers, as Enemy reads them; WildAnimal[i] for i < 26 is Species[i % 13].
    public static readonly string[] Species = {
        "cow", "zebra", "crocodile", "wolf", "stag", "rabbit", "bear", "goat", "rhino", "tiger", "gorilla", "deer", "cheetah"
    };
    public const int FoxLayer = 22;
    static readonly string[] Predators = { "crocodile", "wolf", "bear", "rhino", "tiger", "gorilla", "cheetah" };

    // Builds the level in a cleared world and returns its LevelManager, whose fields reach the
    // rest: the player is OurPlayer, the animals WildAnimal. Nothing has started until a frame runs.
    public static LevelManager Build() {
        Engine.Reset();
        // Static state starts afresh with each play, as in Unity.
        LevelManager.score = 0;
        LevelManager.lives = 3;
        PlayerController.attack = PlayerController.attack2 = PlayerController.attack3 = false;

        var level = new GameObject("_LevelManager");
        level.AddComponent<AudioSource>();
        level.AddComponent<Collider>();
        level.AddComponent<allAds>();
        var lvl = level.AddComponent<LevelManager>();
        lvl.PlayerHealth = 100;
        lvl.soundwin = new AudioClip { name = "win" };
        lvl.soundfail = new AudioClip { name = "fail" };
        lvl.Screentext = Make<Text>("Score");
        lvl.targettext = Enumerable.Range(0, 24).Select(i => Make<Text>("Target " + i)).ToArray();
        lvl.fuel = Make<Scrollbar>("Timer bar");
        lvl.bar = Make<Scrollbar>("Health bar");
        lvl.Canvases = Enumerable.Range(0, 9).Select(i => Make<Canvas>("Canvas " + i)).ToArray();
        lvl.Images = Enumerable.Range(0, 10).Select(i => new GameObject("Image " + i)).ToArray();
        lvl.StartImages = Enumerable.Range(0, 10).Select(i => new GameObject("Start image " + i)).ToArray();
        lvl.Cam1 = Make<Camera>("Cam1");
        lvl.Cam2 = Make<Camera>("Cam2");
        lvl.cfpp = new GameObject("Controls");
        lvl.gameplayobj = new GameObject("Gameplay");
        lvl.questSystem = new GameObject("Quests");
        lvl.backgroundeffect = new GameObject("Kill effect");
        lvl.blodParticles = new GameObject("Blood");
        lvl.BloodParticle = new GameObject("Blood particle");
        lvl.eatbar = new GameObject("Eat bar");
        // foxobj 0 and 1 are the lost child foxes (layer 21) that M7 sends home to the den.
        lvl.foxobj = Enumerable.Range(0, 8).Select(i => new GameObject("Fox object " + i)).ToArray();
        for (int i = 0; i < 2; i++) {
            lvl.foxobj[i].layer = 21;
            lvl.foxobj[i].AddComponent<Collider>();
        }

        var player = new GameObject("Fox") { tag = "Player" };
        player.AddComponent<Animation>();
        player.AddComponent<AudioSource>();
        player.AddComponent<Rigidbody>();
        player.AddComponent<Collider>();
        var controller = player.AddComponent<PlayerController>();
        controller.fuel = lvl.eatbar.AddComponent<Scrollbar>();
        controller.damageFromAttack = 10;
        controller.damageFromAttack2 = 15;
        controller.damageFromAttack3 = 20;
        controller.attackAnimation = new AnimationClip { name = "bite" };
        controller.attackAnimation2 = new AnimationClip { name = "tear" };
        controller.attackAnimation3 = new AnimationClip { name = "pounce" };
        controller.dieAnimation = new AnimationClip { name = "die" };
        controller.SoundOfAttack = controller.SoundOfAttack2 = controller.SoundOfAttack3 = new AudioClip { name = "growl" };
        lvl.OurPlayer = player;
        lvl.target = player;

        lvl.WildAnimal = new GameObject[27];
        for (int i = 0; i < 27; i++) {
            string kind = i < 26 ? Species[i % 13] : "fox";
            var animal = new GameObject(kind + " " + i) { layer = i < 26 ? 8 + i % 13 : FoxLayer };
            animal.transform.position = new Vector3(20 * (i + 1), 0, 40);
            animal.AddComponent<Animation>();
            animal.AddComponent<AudioSource>();
            animal.AddComponent<Collider>();
            var enemy = animal.AddComponent<Enemy>();
            enemy.Health = enemy.MaxHeath = 30;
            enemy.Damage = 10;
            enemy.Agressive = Predators.Contains(kind);
            enemy.EnemyPlayer = enemy.Objectwithanim = animal;
            enemy.idleAnimation = new AnimationClip { name = kind + " idle" };
            enemy.runAnimation = new AnimationClip { name = kind + " run" };
            enemy.attackAnimation = new AnimationClip { name = kind + " attack" };
            enemy.dieAnimation = new AnimationClip { name = kind + " die" };
            enemy.sound_fail = new AudioClip { name = kind + " fail" };
            enemy.soundScreeming = new AudioClip { name = "scream" };
            var field = new GameObject(kind + " " + i + " field");
            field.transform.parent = animal.transform;
            field.AddComponent<Collider>();
            field.AddComponent<EnemyField>();
            lvl.WildAnimal[i] = animal;
        }
        // The fox waits for its mission.
        lvl.WildAnimal[26].SetActive(false);
        return lvl;
    }

    static T Make<T>(string name) where T : Component, new() {
        return new GameObject(name).AddComponent<T>();
    }

    // The player walks up to the animal, into its EnemyField and its own trigger; returns the field.
    public static GameObject Approach(LevelManager lvl, GameObject animal) {
        GameObject field = GameObject.Find(animal.name + " field");
        lvl.OurPlayer.transform.position = animal.transform.position + new Vector3(0, 0, -2);
        Engine.Touch(lvl.OurPlayer, field);
        Engine.Touch(lvl.OurPlayer, animal);
        return field;
    }

    // The player walks up to the animal, bites it (Fire1) until it dies and eats it (Fire2).
    public static void Hunt(LevelManager lvl, GameObject animal) {
        GameObject field = Approach(lvl, animal);
        CFInput.Hold("Fire1", true);
        var enemy = animal.GetComponent<Enemy>();
        for (int i = 0; i < 400 && enemy.Health > 0; i++) {
            Engine.Step(0.05f);
        }
        CFInput.Hold("Fire1", false);
        CFInput.Hold("Fire2", true);
        Engine.Step(3.5f);
        CFInput.Hold("Fire2", false);
        Engine.Leave(lvl.OurPlayer, animal);
        Engine.Leave(lvl.OurPlayer, field);
    }

    public static string Hud(LevelManager lvl) {
        var targets = lvl.targettext.Select((t, i) => (t, i)).Where(p => p.t.text != "").Select(p => p.i + ":" + p.t.text);
        var canvases = lvl.Canvases.Select((c, i) => (c, i)).Where(p => p.c.enabled).Select(p => p.i);
        return $"mission {lvl.curMissions}, score {lvl.Screentext.text}, targets [{string.Join(" ", targets)}], " +
            $"timer {lvl.fuel.size:F2}, health {lvl.bar.size:F2}, canvases on [{string.Join(" ", canvases)}]";
    }

    static void Main() {
        LevelManager lvl = Build();
        Engine.Step(0.05f);
        Console.WriteLine("Level started:      " + Hud(lvl));
        Engine.Step(4f);
        Console.WriteLine("Intro (Cam2 on):    " + Hud(lvl) + (lvl.Cam2.enabled ? ", Cam2" : ""));
        Engine.Step(3f);
        Hunt(lvl, lvl.WildAnimal[5]);
        Console.WriteLine("Rabbit eaten:       " + Hud(lvl));
        Hunt(lvl, lvl.WildAnimal[1]);
        Console.WriteLine("Zebra eaten:        " + Hud(lvl));
        Engine.Step(3f);
        Console.WriteLine($"M1 won: the mission moved to {PlayerPrefs.GetString("Missionrs")}, total score saved {PlayerPrefs.GetInt("TotalScore")}.");
    }
}
