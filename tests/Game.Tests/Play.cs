// The tests' way into the game: a fresh scene built by the start's own builder, with a fresh
// PlayerPrefs folder, driven by the start's commands.
using System;
using System.IO;
using Start;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public class Play
    {
        public readonly StringWriter Output = new StringWriter();
        public readonly Commands Commands;

        public Play()
        {
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
            Debug.Output = Output;
            // the same random board each run
            UnityEngine.Random.InitState(1);
            SceneBuilder.Build();
            Commands = new Commands(Output);
        }

        public Play Do(params string[] lines)
        {
            foreach (string line in lines) Commands.Do(line);
            return this;
        }

        // the screen line of a visible widget at this path, or null
        public string Shown(string path)
        {
            foreach (string l in Screen().Split('\n'))
                if (l.Substring(l.IndexOf(' ') + 1).StartsWith(path + " (")) return l;
            return null;
        }

        public string Screen()
        {
            StringWriter w = new StringWriter();
            new Commands(w).Do("screen");
            return w.ToString();
        }
    }
}
