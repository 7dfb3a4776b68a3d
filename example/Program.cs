// The start of the game: builds the scene, runs the first frame, then takes one command a line
// from standard input (see README.md) until quit or the end of the input.
using System;
using System.Globalization;
using UnityEngine;
using UnityHost;

// Reads --seed and --data, resets the host with them, builds the scene (in editor mode when
// --editor appears anywhere in args) and runs one frame. After that, each input line is a command.
// Quit or the end of input stops the loop, and blank lines are skipped. A missing or unparsable
// argument or an unknown target prints a malformed-command message, and reading goes on.
int? seed = null;
string data = null;
// Only flag-value pairs count; a flag in last place has no value and is ignored.
for (int i = 0; i + 1 < args.Length; i++)
{
    if (args[i] == "--seed") seed = int.Parse(args[i + 1]);
    if (args[i] == "--data") data = args[i + 1];
}
Host.Reset(seed, data);
GameScene.Build(Array.IndexOf(args, "--editor") >= 0);
Host.Frames(1);

string line;
while ((line = Console.ReadLine()) != null)
{
    string[] p = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (p.Length == 0) continue;
    if (p[0] == "quit") break;
    try
    {
        switch (p[0])
        {
            case "frames": Host.Frames(int.Parse(p[1])); break;
            case "tap": Host.Tap(Target(p[1])); break;
            case "press": Host.Press(Target(p[1]), Number(p[2]), Number(p[3])); break;
            case "move": Host.Move(Number(p[1]), Number(p[2])); break;
            case "release": Host.Release(); break;
            case "hover": Host.Hover(Target(p[1])); break;
            case "unhover": Host.Unhover(); break;
            case "key": Host.Key(Enum.Parse<KeyCode>(p[1])); break;
            case "submit":
                Host.Find("Leaderboard").GetComponent<LeaderboardManager>().SubmitScore(p[1], int.Parse(p[2]));
                Host.Frames(1);
                break;
            case "show": Console.Write(Host.Screen()); break;
            default: Console.WriteLine("unknown command: " + line); break;
        }
    }
    catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
    {
        Console.WriteLine("malformed command: " + line + " (" + e.Message + ")");
    }
}

// An unknown name throws ArgumentException, which the command loop reports.
static GameObject Target(string name) => Host.Find(name) ?? throw new ArgumentException("no active object named " + name);

// Uses the invariant culture, so 0.5 parses the same in any locale.
static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);
