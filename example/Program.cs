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
            Application.persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "game");
            SceneBuilder.Build();
            new Commands(Console.Out).Run(Console.In);
            PlayerPrefs.Save();
        }
    }
}
