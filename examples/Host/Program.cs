using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// The start: registers the scenes, loads StartScene and runs typed commands from standard input.
public static class Program
{
    public static void Main()
    {
        Scenes.RegisterAll();
        SceneManager.LoadScene("StartScene");
        Engine.Step();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Commands.Run(line));
            if (Engine.QuitRequested || line.Trim() == "quit")
            {
                break;
            }
        }
    }
}
