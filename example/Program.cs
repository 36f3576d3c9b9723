// The start: does the Unity editor's and player's part. Scenes.cs builds the scenes and prefabs as
// the editor holds them; Player runs the frames and takes the player's input as typed commands.
using System;

public static class Program
{
    public static void Main()
    {
        var player = new Player();
        string line;
        while (!UnityEngine.Host.HasQuit && (line = Console.ReadLine()) != null)
        {
            Console.Write(player.Run(line));
        }
    }
}
