// The start: plays the game with the commands read from standard input, one a line (see README.md).
using System;

Player.Boot();
for (string line; (line = Console.ReadLine()) != null;)
	Player.Do(line);
