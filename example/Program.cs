// The start: plays the Unity engine's part for the game's scripts. Reads one command a line from
// standard input until its end or Application.Quit().
using System;
using System.Text;
using UnityEngine;

public static class Program {
	public static void Main () {
		Console.OutputEncoding = Encoding.UTF8;
		Game.Start();
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null) Game.Run(line);
	}
}
