// Starts the game as Unity's player would: loads the main menu, then runs the typed commands, one
// a line, until `quit` or the end of input.
using System;
using System.Globalization;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scenes.Start();
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit") {
	try {
		Commands.Run(line);
	} catch (Exception e) {
		Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
	}
}
