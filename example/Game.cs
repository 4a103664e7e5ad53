// The start: plays the engine's part for the scripts in src/ on the stand-in in stubs/UnityEngine.
// It builds each scene's objects by name, as the scene files would, runs the frames and reads
// typed commands, one a line: wait S, click TAG, tilt X, set KEY VALUE, load SCENE.
using System;
using System.Linq;
using UnityEngine;

public static class Game
{
    /// <summary>
    /// Fills Engine.scenes with a builder per scene name before Main or the first Game.Do runs.
    /// Engine.Load clears every object, coroutine and touching pair before calling the builder, so
    /// each load starts fresh, but PlayerPrefs is never cleared.
    /// </summary>
    static Game()
    {
        Engine.scenes["intro"] = () => Obj("intro").AddComponent<intro>();
        foreach (var name in new[] { "menu1", "menu2", "menu3" }) Engine.scenes[name] = Menu;
        // Each stage name gets a race builder, and only names ending in fps get the first-person
        // ride, so fase2_fps calls Race(true) and fase2_perto calls Race(false). The foreach
        // variable is fresh on each pass, so each lambda keeps its own name.
        foreach (var stage in new[] { "fase1_longe", "fase1_pertoo", "fase1_fps", "fase2_longe", "fase2_perto",
            "fase2_fps", "fase3_longe", "fase3_perto", "fase3_fps" })
            Engine.scenes[stage] = () => Race(stage.EndsWith("fps"));
    }

    public static void Main()
    {
        Engine.Load("intro");
        // Reads commands until input ends, handling each one before the next is read.
        for (string line; (line = Console.ReadLine()) != null;) Do(line);
    }

    public static void Do(string command)
    {
        // Runs of spaces count as one separator. A blank line leaves no words, so FirstOrDefault
        // gives null and the default branch prints the help.
        var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "wait":
                // Engine.Run turns seconds into whole frames of 0.02 s, rounded, so wait 1 runs 50
                // frames; the status line is always the last line printed.
                Engine.Run(double.Parse(words[1]));
                Engine.Print(Status());
                break;
            case "click":
                // Only an object shown in the hierarchy counts, so a button inside a hidden panel
                // is not found. Buttons carry their name as their tag (see Button).
                var target = Engine.objects.FirstOrDefault(o => o.tag == words[1] && o.activeInHierarchy);
                if (target == null) Engine.Print("nothing shown is tagged " + words[1]);
                // The button's world x and y serve as the screen point, because the stub camera
                // maps screen x,y straight onto world x,y. When nothing matches, a point away from
                // the buttons is pressed, so every click still runs one frame and moves the clock
                // by 0.02 s.
                Engine.Click(target?.transform.position ?? new Vector3(-1000, -1000, 0));
                break;
            case "tilt":
                // Only the sideways axis is set, and y and z of the acceleration go back to zero.
                Input.acceleration = new Vector3(float.Parse(words[1]), 0, 0);
                break;
            case "set":
                // Text that parses as an int is stored with SetInt and anything else with
                // SetString. So set fase 2 stores the number 2 and set view perto stores a string;
                // in the stub, GetString on an int key reads as empty.
                if (int.TryParse(words[2], out var number)) PlayerPrefs.SetInt(words[1], number);
                else PlayerPrefs.SetString(words[1], words[2]);
                break;
            case "load":
                // Loads at once, without waiting for the end of a frame as Application.LoadLevel
                // does.
                Engine.Load(words[1]);
                break;
            default:
                Console.WriteLine("commands: wait S, click TAG, tilt X, set KEY VALUE, load SCENE");
                break;
        }
    }

    // The time and scene; in a race the bike and the clock as the HUD shows it, in a menu the fade's alpha.
    static string Status()
    {
        var status = $"{Engine.time:0.00}s {Engine.scene}";
        // Only race scenes create an object tagged Player, so this tells a race from a menu.
        var bike = Engine.objects.FirstOrDefault(o => o.tag == "Player");
        if (bike != null)
            return status + $" x={bike.transform.position.x:0.00} z={bike.transform.position.z:0.00} clock={Digit('c')}{Digit('d')}{Digit('u')}";
        // In a menu, the alpha is that of the last texture drawn in the latest OnGUI pass; if
        // nothing was drawn, only the time and scene are shown.
        return GUI.drawn.Count == 0 ? status : status + $" alpha={GUI.drawn.Last().alpha:0.00}";
    }

    static string Digit(char group) =>
        Engine.objects.FirstOrDefault(o => o.name[0] == group && o.GetComponent<Renderer>()?.enabled == true)?.name.Substring(1) ?? "-";

    static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", bool shown = true)
    {
        // Setting activeSelf directly, not through SetActive, keeps the build from printing show
        // or hide lines.
        var made = new GameObject(name, tag) { activeSelf = shown };
        made.transform.parent = parent?.transform;
        return made;
    }

    static GameObject Prefab(string name)
    {
        var asset = new GameObject(name);
        // The GameObject constructor registers every object in the scene. Taking the asset out
        // keeps it from running, colliding or being found, leaving it only as a source for
        // Instantiate, whose copies are registered.
        Engine.objects.Remove(asset);
        return asset;
    }

    static void Button(string tag, GameObject parent, float x, float y)
    {
        // Name and tag are the same, so the click command can find the button by tag. The 1x1x1
        // box sits at z 1, in front of a camera at z 0.
        var button = Obj(tag, parent, tag);
        button.AddComponent<Collider>();
        button.transform.position = new Vector3(x, y, 1);
    }

    // An object on the road at z; a trigger spans the road.
    static GameObject Place(string name, float z, bool trigger = false)
    {
        var placed = Obj(name);
        placed.transform.position = new Vector3(0, 0, z);
        if (trigger)
        {
            var box = placed.AddComponent<Collider>();
            // The box is 40 wide, 10 tall and 2 deep. Boxes overlap when the distance between
            // centres on each axis is at most half the sum of their sizes, so with the bike's
            // 1x1x2 box the trigger at z 150 meets it for z from 148 to 152.
            box.size = new Vector3(40, 10, 2);
            box.isTrigger = true;
        }
        return placed;
    }

    static void Menu()
    {
        Obj("camera", null, "MainCamera").AddComponent<Camera>();
        // A prefab, so the fade does nothing until it is instantiated.
        var fade = Prefab("fade");
        fade.AddComponent<fade>().fadeTexture = new Texture2D("fadeTexture");
        // The panel starts hidden, and its two buttons, as children, are hidden with it.
        var panel = Obj("propaganda", null, "Untagged", false);
        Button("carparking", panel, -1, 0);
        Button("fecha", panel, 1, 0);
        Button("play", null, 0, -2);
        var script = Obj("menu").AddComponent<menu>();
        script.fade = fade;
        script.propaganda = panel;
    }

    static void Race(bool firstPerson)
    {
        var bike = Obj("bike", null, "Player");
        // With drag 5, each frame keeps 90 percent of the velocity after adding force times 0.02.
        bike.AddComponent<Rigidbody>().drag = 5;
        bike.AddComponent<AudioSource>();
        var effect = Obj("acelerando", bike, "Untagged", false);
        var body = Obj("carcaca", bike);
        body.AddComponent<Animation>();
        Obj("colisor", bike, "jogador").AddComponent<Collider>().size = new Vector3(1, 1, 2);
        // Both ride scripts are set through dynamic, so every field named below must exist on the
        // chosen type or binding throws at run time.
        dynamic ride = firstPerson ? bike.AddComponent<movimentoFP>() : bike.AddComponent<movimentoPlayer>();
        ride.speed = 50f;
        ride.deslocamentoMaximo = 0.6f;
        ride.acelerando = effect;
        if (!firstPerson) ride.carcaca = body;
        var cameraC = Obj("cameraC", bike, "MainCamera");
        cameraC.AddComponent<Camera>();
        // Prints audio cameraC on while the scene is being built.
        cameraC.AddComponent<AudioSource>().Play();

        var hud = Obj("hud");
        hud.AddComponent<AudioSource>();
        var clock = hud.AddComponent<hudTempo>();
        foreach (var group in "cdu")
            for (var i = 0; i < 10; i++)
            {
                // Makes thirty digit objects, c0 to u9, each with a Renderer. GetField looks up
                // the public hudTempo field of the same name, so hudTempo needs one field per name
                // or SetValue is called on null.
                var digit = Obj($"{group}{i}", hud);
                digit.AddComponent<Renderer>();
                typeof(hudTempo).GetField(digit.name).SetValue(clock, digit);
            }
        clock.timesup = Obj("timesup", hud, "Untagged", false);
        clock.gameOver = new AudioClip("gameOver");

        Place("traffic", 400).AddComponent<movimentoPlayer2>().movimentoZ = 400;
        var ahead = Place("geraCenario", 150, true).AddComponent<geraCenario>();
        // terreno2 is one prefab, shared by both spawners.
        ahead.terreno2 = Prefab("terreno2");
        ahead.posGer = Place("posGer", 600);
        var random = Place("geraCenarioFinal", 450, true).AddComponent<geraCenarioFinal>();
        random.terreno2 = ahead.terreno2;
        random.terreno3 = Prefab("terreno3");
        random.terreno4 = Prefab("terreno4");
        // A second object named posGer; a lookup by name finds the first one, at z 600.
        random.posGer = Place("posGer", 1200);

        // Both cameraC and camera2 are tagged MainCamera. Camera.main returns the first live one
        // in creation order, so cameraC wins while both are shown.
        var camera2 = Obj("camera2", null, "MainCamera");
        camera2.transform.position = new Vector3(0, 50, 0);
        camera2.AddComponent<Camera>();
        camera2.AddComponent<AudioSource>();
        var screen = camera2.AddComponent<final_cena>();
        screen.telaLoading = Obj("telaLoading", camera2);
        screen.telaLoading.AddComponent<Animation>();
        screen.motoSom = new AudioClip("motoSom");
        screen.sceneLoader = Obj("sceneLoader", camera2);
        screen.sceneLoader.AddComponent<sceneLoader>();
        Button("retry", camera2, -2, 50);
        Button("menu", camera2, 2, 50);

        // The bike's box first touches this line at z 898.
        var line = Place("fimGame", 900, true);
        line.AddComponent<AudioSource>();
        var finish = line.AddComponent<fimGame>();
        finish.cameraC = cameraC;
        finish.camera2 = camera2;
        finish.fim = new AudioClip("fim");
    }
}
