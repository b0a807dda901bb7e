// The start: does what Unity's player does for the game. It builds the scene, runs frames and reads
// the input commands from stdin, one a line.
using System;
using System.IO;
using UnityEngine;

namespace Start
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Application.persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "game");
            SceneBuilder.Build();
            // --seed N: the same random boards on each run; --autotest N: the engine's bot plays from
            // stage N and writes AutoTestResult.txt and AutoTestLog.txt beside PlayerPrefs
            int i = Array.IndexOf(args, "--seed");
            if (i >= 0) UnityEngine.Random.InitState(int.Parse(args[i + 1]));
            i = Array.IndexOf(args, "--autotest");
            if (i >= 0)
            {
                GameEngine engine = GameEngine.GetInstance();
                engine.autoTest = true;
                engine.autoTestStartLevel = engine.autoTestEndLevel = int.Parse(args[i + 1]);
            }
            new Commands(Console.Out).Run(Console.In);
            PlayerPrefs.Save();
        }
    }
}
