using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state and the scripts' instances are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds the example's scene anew over a data folder of its own, after resetting the
/// scripts' static instances as at the app's start. What the scripts log and the commands print
/// goes to output.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected const string Model = "df018a57-e995-4430-985e-269cf75fbeb5";
    protected const string Guide = "7941e97a-8245-43b7-b8a6-d1274e66658f";

    protected readonly string data = Directory.CreateTempSubdirectory().FullName;
    protected readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected SceneTest()
    {
        foreach (Type type in typeof(InfoManager).Assembly.GetTypes())
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == type))
            {
                field.SetValue(null, null);
            }
        }
        Console.SetOut(output);
        Directory.CreateDirectory(Path.Combine(data, "AssetBundle"));
        Host.Build(data);
    }

    protected string Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Host.Execute(command, output);
        }
        return output.ToString();
    }

    /// <summary>
    /// An active object of the scene, or null.
    /// </summary>
    protected static Transform Find(string name)
    {
        return GameObject.Find(name)?.transform;
    }

    protected void Bundle(string uid, params string[] assets)
    {
        File.WriteAllLines(Path.Combine(data, "AssetBundle", uid + ".assetbundle"), assets.Select(a => uid + a));
    }

    /// <summary>
    /// Places the card's content: its model, or the guide for a card flagged in sceneDic.
    /// </summary>
    protected Transform Place(string uid, params string[] assets)
    {
        Bundle(uid, assets);
        Run("load " + uid + " 500", "found " + uid, "wait 0.6");
        return Find(uid == Guide ? "JXW" : uid + "model");
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.Delete(data, true);
    }
}
