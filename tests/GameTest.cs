using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is static: tests run one at a time and each starts from a clean engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Clears the engine and every static of the game and the stand-ins, then plays through the example's Session.</summary>
public abstract class GameTest
{
    Session session;

    /// <summary>Every settable static of the game and the stand-ins, as it was before any test ran.</summary>
    static readonly (FieldInfo field, object value)[] initialStatics = typeof(UserPrefs).Assembly.GetTypes()
        .Concat(typeof(CarMain).Assembly.GetTypes()).Where(t => !t.ContainsGenericParameters)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsInitOnly && !f.IsLiteral).Select(f => (f, Copy(f.GetValue(null)))).ToArray();

    static object Copy(object value)
    {
        if (!(value is Array array)) return value;
        Array copy = (Array)array.Clone();
        for (int i = 0; i < copy.Length; i++) copy.SetValue(Copy(copy.GetValue(i)), i);
        return copy;
    }

    protected GameTest()
    {
        Host.Clear();
        foreach (var (field, value) in initialStatics) field.SetValue(null, Copy(value));
    }

    /// <summary>The menus level, built on first use so a test can change the data before.</summary>
    protected Session Game => session ??= new Session();

    protected string Run(params string[] lines)
    {
        string last = null;
        foreach (string line in lines)
        {
            last = Game.Run(line);
            Assert.DoesNotContain("error", last);
        }
        return last;
    }

    protected GameObject Obj(string name) => Game.Object(name);
    protected string Text(string name) => Obj(name).GetComponent<UILabel>().text;
    protected T Get<T>(string name) where T : Component => Obj(name).GetComponent<T>();
    protected static GameManager.GameState State => GameManager.Instance.GetCurrentGameState();
    protected static DataManager Data => DataManager.Instance;

    /// <summary>From the dashboard into the farm level on the given field.</summary>
    protected void Farm(int field = 2) => Run("click field" + field);
}
