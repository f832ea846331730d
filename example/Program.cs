using System;
using UnityEngine;

// The start: plays the engine's part. Loads scene 0 of the build list, then reads one command a line
// from standard input, echoes it and runs it, until the input ends or the game quits.
Scenes.Install();
Application.LoadLevel(0);
Engine.EndFrame();
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null) {
	Console.WriteLine("> " + line);
	Commands.Run(line);
}
