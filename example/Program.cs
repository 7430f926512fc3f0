// Plays the Unity engine's part for one level: builds the level's scene from the game's classes and
// turns each line of standard input into what the engine would send.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Aeroplane;

public static class Program {
  public const string Help = "commands: fly SPEED ALTITUDE THROTTLE FUEL, tick SECONDS, enter|stay|exit TAG, takeoff, landing, pref KEY [VALUE]";
  public static List<GameObject> scene;
  public static GameObject plane, cutScenePlane, inGamePan, dangerPan, completePan, overPan, flare;
  static AeroplaneController air;
  static DisplayValues hud;

  /// <summary>
  /// No OnEnable or OnDisable reaches a script from here, since scripts are attached only after
  /// Add; Load sends OnEnable itself later.
  /// </summary>
  static GameObject Add(GameObject go, bool active = true) {
    go.SetActive(active);
    scene.Add(go);
    return go;
  }

  static GameObject Panel(string name) {
    var panel = Add(new GameObject(name), false);
    panel.AddComponent<PanelAnimationPlay>().anim = panel.AddComponent<Animator>();
    return panel;
  }

  /// <summary>
  /// The object stays out of the scene, so neither ticks nor Load's messages ever reach it.
  /// </summary>
  static Collider Touch(string tag) {
    return new GameObject(tag) { tag = tag }.AddComponent<Collider>();
  }

  public static void Load() {
    scene = new List<GameObject>();
    var managers = Add(new GameObject("Managers"));
    var game = managers.AddComponent<GameManager>();
    game.taskInLevel = 5;
    game.landing = new AudioClip { name = "landing" };
    game.reduceSpeed = new AudioClip { name = "reduceSpeed" };
    managers.AddComponent<SoundManager>().BgSound = managers.AddComponent<AudioSource>();
    var ui = managers.AddComponent<UIManager>();
    ui.inGamePan = inGamePan = Add(new GameObject("InGame"), false);
    ui.dangerPan = dangerPan = Add(new GameObject("Danger"), false);
    ui.cautionText = dangerPan.AddComponent<Text>();
    ui.gameCompletePan = completePan = Panel("LevelComplete");
    ui.gameOverPan = overPan = Panel("GameOver");
    game.player = plane = Add(new GameObject("Plane"), false);
    air = plane.AddComponent<AeroplaneController>();
    var checker = plane.AddComponent<CheckPointChecker>();
    checker.colPart = new GameObject("colPart");
    checker.flare = flare = Add(new GameObject("Flare"), false);
    flare.AddComponent<AutomaticTurnOffObject>().timeToDisable = 3;
    hud = plane.AddComponent<DisplayValues>();
    Text HudText() { return inGamePan.AddComponent<Text>(); }
    hud.altitudeText = HudText();
    hud.totalTaskText = HudText();
    hud.completedTaskText = HudText();
    hud.fuelText = HudText();
    hud.throttleText = HudText();
    hud.airSpeedText = HudText();
    // Four active checkpoints; a CheckPoints trigger in Run goes to the first one in this order
    // that is still active.
    for (int i = 0; i < 4; i++) Add(Touch("CheckPoints").gameObject);
    cutScenePlane = Add(new GameObject("CutScenePlane"));
    cutScenePlane.AddComponent<CheckAnimationEnd>();
    // Awake reaches every object before any Start, so each Start finds the singletons that Awake
    // set, such as GameManager.gm and UIManager.um; OnEnable goes only to active objects.
    foreach (var go in scene) go.SendMessage("Awake");
    foreach (var go in scene) if (go.activeSelf) go.SendMessage("OnEnable");
    foreach (var go in scene) go.SendMessage("Start");
  }

  /// <summary>
  /// Invariant culture reads 42.5 the same under any locale; bad text throws FormatException, which
  /// Run answers with the help text.
  /// </summary>
  static float Number(string text) {
    return float.Parse(text, CultureInfo.InvariantCulture);
  }

  // Gives the line to print: the state, or the list of commands.
  public static string Run(string line) {
    // An empty line leaves no words, so words[0] throws and the help text is returned.
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    var said = "";
    try {
      switch (words[0]) {
        case "fly":
          // A missing fourth number leaves the first three already set when the help text comes
          // back.
          air.m_AirSpeed = Number(words[1]);
          air.Altitude = Number(words[2]);
          air.Throttle = Number(words[3]);
          air.m_Fuel = Number(words[4]);
          break;
        case "tick":
          Time.deltaTime = Number(words[1]);
          // A tick is one FixedUpdate pass followed by one Update pass, whatever its length, so
          // tick 2.5 is a single 2.5 s step; activeSelf is checked as each object is reached.
          foreach (var message in new[] { "FixedUpdate", "Update" })
            foreach (var go in scene.ToArray()) if (go.activeSelf) go.SendMessage(message);
          break;
        case "enter": case "stay": case "exit":
          // CheckPoints reuses the first active checkpoint, or gives null once all four are spent;
          // any other word gets a new collider tagged with that word.
          var other = words[1] != "CheckPoints" ? Touch(words[1])
            : scene.Find(go => go.CompareTag("CheckPoints") && go.activeSelf)?.GetComponent<Collider>();
          // Triggers are ignored until the plane is active.
          if (other != null && plane.activeSelf)
            plane.SendMessage("OnTrigger" + char.ToUpper(words[0][0]) + words[0].Substring(1), other);
          break;
        case "takeoff": case "landing":
          // takeoff sets isTakeOff and takeOffAnimation true and landingAnimation false; landing
          // does the reverse.
          StaticVariables.isTakeOff = StaticVariables.takeOffAnimation = words[0] == "takeoff";
          StaticVariables.landingAnimation = !StaticVariables.isTakeOff;
          cutScenePlane.SendMessage("OnTriggerEnter", Touch("Passenger"));
          break;
        // Must come before the plain pref case; an empty string falls back to the int, so after
        // pref UnlockLevels 3 this prints UnlockLevels = 3.
        case "pref" when words.Length == 2:
          var text = PlayerPrefs.GetString(words[1]);
          said = words[1] + " = " + (text != "" ? text : PlayerPrefs.GetInt(words[1])) + " | ";
          break;
        case "pref":
          // Values that parse as an int are stored as ints and other text as strings; pref with no
          // key throws here and gets the help text.
          if (int.TryParse(words[2], out var number)) PlayerPrefs.SetInt(words[1], number);
          else PlayerPrefs.SetString(words[1], words[2]);
          break;
        default:
          return Help;
      }
    } catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException) {
      // Only missing or unparsable arguments are caught here; other exceptions reach the caller.
      return Help;
    }
    var on = new[] { plane, inGamePan, dangerPan, completePan, overPan, flare }.Where(go => go.activeSelf).Select(go => go.name);
    return said + $"{hud.altitudeText.text} {hud.airSpeedText.text} {hud.fuelText.text} {hud.throttleText.text}"
      + $" tasks {hud.completedTaskText.text}/{hud.totalTaskText.text} | caution \"{UIManager.um.cautionText.text}\""
      + $" | on: {string.Join(" ", on)} | isActive: complete {completePan.GetComponent<Animator>().GetBool("isActive")}"
      + $", over {overPan.GetComponent<Animator>().GetBool("isActive")}";
  }

  /// <summary>
  /// Lines that scripts write through Debug.Log share this output and come before the state line of
  /// the command that caused them.
  /// </summary>
  public static void Main() {
    Load();
    string line;
    while ((line = Console.ReadLine()) != null) Console.WriteLine(Run(line));
  }
}
