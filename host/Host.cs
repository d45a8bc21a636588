// The start: boots the game's first scene, runs the frames and plays typed commands as a player's finger.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
    static bool held;
    static Vector3 mouse;

    public static void Main(string[] args)
    {
        Boot(args.Contains("sample"));
        string line;
        while ((line = Console.ReadLine()) != null && Run(line)) { }
    }

    // A clean world, then the first scene (or the ad sample) and its first frame; the first scene runs on to the title's first frame.
    public static void Boot(bool sample = false)
    {
        World.Reset(typeof(GameMan).Assembly);
        World.sceneBuilder = Scenes.Build;
        held = false;
        World.LoadScene(sample ? "sample" : "first");
        do Frame(); while (Application.loadedLevelName == "first");
    }

    public static void Frame() { World.Frame(held, mouse); }

    public static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 60); i++) Frame();
    }

    // Press (or hold) at screen x y, or release there.
    public static void Touch(bool down, float x, float y)
    {
        held = down;
        mouse = new Vector3(x, y, 0);
        Frame();
    }

    // Press at screen x y, release the next frame.
    public static void Tap(float x, float y)
    {
        Touch(true, x, y);
        Touch(false, x, y);
    }

    // Two taps 0.1 s apart.
    public static void DoubleTap(float x, float y)
    {
        Tap(x, y);
        Wait(4 / 60f);
        Tap(x, y);
    }

    // Press, move in even steps over 0.3 s, release.
    public static void Drag(float x1, float y1, float x2, float y2)
    {
        Touch(true, x1, y1);
        for (int i = 1; i <= 18; i++) Touch(true, x1 + (x2 - x1) * i / 18, y1 + (y2 - y1) * i / 18);
        Touch(false, x2, y2);
    }

    // One line for each visible object: name, screen x and y, and what it shows.
    public static List<string> Screen()
    {
        var lines = new List<string>();
        foreach (var o in World.objects.Where(o => o.activeInHierarchy))
        {
            var text = o.GetComponent<GUIText>();
            var renderer = o.GetComponent<Renderer>();
            if (text == null && (renderer == null || !renderer.enabled || renderer.material.color.a <= 0)) continue;
            Vector3 at = o.transform.position;
            float x = at.x + UnityEngine.Screen.width / 2f, y = at.y + UnityEngine.Screen.height / 2f;
            if (x < 0 || x > UnityEngine.Screen.width || y < 0 || y > UnityEngine.Screen.height) continue;
            string shows = text != null ? text.text : o.GetComponent<TextMesh>()?.text ?? o.GetComponent<tk2dSprite>()?.spriteName ?? renderer.material.mainTexture?.name ?? "-";
            lines.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1:0} {2:0} {3}", o.name, x, y, shows));
        }
        return lines;
    }

    // One typed command; false on quit.
    public static bool Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float[] n = words.Skip(1).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
        switch (words.FirstOrDefault())
        {
            case "tap": Tap(n[0], n[1]); break;
            case "double": DoubleTap(n[0], n[1]); break;
            case "drag": Drag(n[0], n[1], n[2], n[3]); break;
            case "wait": Wait(n[0]); break;
            case "screen": Screen().ForEach(Console.WriteLine); break;
            case "quit": return false;
            case null: break;
            default: Console.WriteLine("commands: tap X Y, double X Y, drag X1 Y1 X2 Y2, wait SECONDS, screen, quit"); break;
        }
        return true;
    }
}
