// The engine's part: builds the kept objects and the first scenes, runs frames, and reads commands from standard
// input, one a line: "Object.Method" sends that message to the named object (a button press), "wait SECONDS" runs
// that much game time. After each it prints the screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

const float FrameLength = 0.02f;

Scenes.BuildKept();
Application.LoadLevel("Menu");
Run(0.2f);
Print();
string line;
while ((line = Console.ReadLine()) != null)
{
    line = line.Trim();
    if (line.Length == 0) continue;
    Console.WriteLine("> " + line);
    if (line.StartsWith("wait ")) Run(float.Parse(line.Substring(5), CultureInfo.InvariantCulture));
    else Press(line);
    Print();
}

// Runs frames for that much game time, building the scene that a load names.
static void Run(float seconds)
{
    for (int frame = 0; frame < Math.Round(seconds / FrameLength); frame++)
    {
        Engine.RunFrame(FrameLength);
        if (Scenes.Current.Count == 0 || !Scenes.Current[0]) Scenes.Build(Application.loadedLevelName);
    }
}

static void Press(string command)
{
    int dot = command.LastIndexOf('.');
    string objectName = dot < 0 ? command : command.Substring(0, dot);
    GameObject target = Object.FindObjectsOfType(typeof(Transform)).Select(t => ((Transform)t).gameObject).FirstOrDefault(go => go.name == objectName);
    if (target == null || dot < 0) Console.WriteLine("no object " + objectName + " with a method to call");
    else target.SendMessage(command.Substring(dot + 1));
}

// The loaded level, the active labels' texts, the sliders' values, the playing audio and the scene's active objects.
static void Print()
{
    Console.WriteLine("level: " + Application.loadedLevelName);
    foreach (UILabel label in Object.FindObjectsOfType(typeof(UILabel))) Console.WriteLine("  label " + label.name + ": " + label.text);
    foreach (UIProgressBar bar in Object.FindObjectsOfType(typeof(UIProgressBar))) Console.WriteLine("  slider " + bar.name + ": " + bar.value.ToString("0.0#", CultureInfo.InvariantCulture));
    foreach (AudioSource audio in Object.FindObjectsOfType(typeof(AudioSource)).Cast<AudioSource>().Where(a => a.isPlaying)) Console.WriteLine("  playing " + audio.name + " at volume " + audio.volume.ToString("0.0#", CultureInfo.InvariantCulture));
    Console.WriteLine("  objects: " + string.Join(", ", Scenes.Current.Where(go => go && go.activeInHierarchy).Select(go => go.name)));
}
