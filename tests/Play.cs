using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using TMPro;
using UnityEngine;
using UnityHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//--- A fresh start of the game, as example/ starts it: the scripts' statics back to their first
//--- values, a new scene, a save folder of its own, and what the stand-ins print kept.
public sealed class Play : IDisposable
{
    public readonly string Data = Directory.CreateTempSubdirectory("lanrefen").FullName;
    public readonly StringWriter Out = new StringWriter(), Err = new StringWriter();
    readonly TextWriter stdout = Console.Out, stderr = Console.Error;

    //--- The scripts' statics as the process first had them.
    static readonly (FieldInfo field, object value)[] firstValues = typeof(Menu_Manager).Assembly.GetTypes()
        .Where(t => !t.IsGenericTypeDefinition)
        .SelectMany(t =>
        {
            RuntimeHelpers.RunClassConstructor(t.TypeHandle);
            return t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
        })
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .Select(f => (f, Copy(f.GetValue(null)))).ToArray();

    static object Copy(object value) => value is Array a ? a.Clone() : value;

    public Play(string save = null, bool editor = false, int seed = 1)
    {
        foreach (var (field, value) in firstValues) field.SetValue(null, Copy(value));
        if (save != null) File.WriteAllText(SavePath, save);
        Console.SetOut(Out);
        Console.SetError(Err);
        Host.Reset(seed, Data);
        GameScene.Build(editor);
        hpBar = Host.Find("HPBar").GetComponent<Menu_Slider>();
        xpBar = Host.Find("XPBar").GetComponent<Menu_Slider>();
        Host.Frames(1);
    }

    public string SavePath => Path.Combine(Data, "save.dat");
    public static string Save(int lastLvl, int coin, int version = 1, string pup = "0,0,0,0,0,0", bool sound = true) =>
        $"{{\"LastLVL\":{lastLvl},\"Coin\":{coin},\"Version\":{version},\"Status_PUP\":[{pup}],\"F_Sounds\":{sound.ToString().ToLower()}}}";

    public GameObject Find(string name) => Host.Find(name);
    public bool Shown(string name) => Host.Find(name) != null;
    public void Tap(string name) => Host.Tap(Host.Find(name) ?? throw new ArgumentException("not shown: " + name));
    public void Frames(int n) => Host.Frames(n);

    public string Text(string name)
    {
        GameObject go = Host.Find(name);
        return go.GetComponent<TextMeshProUGUI>()?.text ?? go.GetComponent<TextMesh>().text;
    }

    public string Sprite(string name) =>
        (Host.Find(name).GetComponent<SpriteRenderer>()?.sprite ?? Host.Find(name).GetComponent<UnityEngine.UI.Image>().sprite).name;

    public bool Playing(string sound) => Host.Find(sound).GetComponent<AudioSource>().isPlaying;

    //--- The screen's sounds line: the music that plays and the sounds started since the last look.
    public string Sounds => Host.Screen().Split('\n')[^2];

    //--- Runs frames until the condition holds, at most the given number.
    public bool Until(Func<bool> condition, int frames = 3000)
    {
        for (int i = 0; i < frames && !condition(); i++) Host.Frames(1);
        return condition();
    }

    //--- As Until, picking the first card whenever the power-up offer shows.
    public bool PlayUntil(Func<bool> condition, int frames = 3000) => Until(() =>
    {
        if (Shown("Card0")) Tap("Card0");
        return condition();
    }, frames);

    readonly Menu_Slider hpBar, xpBar;
    public string HP => hpBar.Text_Slider.text;
    public string XP => xpBar.Text_Slider.text;

    //--- Drags the ship to x on its row, and lets go.
    public void Drag(float x)
    {
        Host.Press(Find("TouchArea"), 0, -1.9f);
        Host.Move(x, -1.9f);
        Host.Frames(150);
        Host.Release();
    }

    public void StartLevel(int level)
    {
        Tap("PlayButton");
        Tap("Level" + level);
        Tap("StartPlay");
    }

    //--- A copy of a prefab put where the ship is, as a drop or shot that reaches it.
    public GameObject AtShip(GameObject prefab) =>
        UnityEngine.Object.Instantiate(prefab, Lanrefen_Player.Player_Pos.position, Quaternion.identity);

    public void Dispose()
    {
        Console.SetOut(stdout);
        Console.SetError(stderr);
        Directory.Delete(Data, true);
    }
}
