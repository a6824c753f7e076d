// The start: loads the title, then reads typed commands and prints a status line after each.
using System;

Scenes.Boot();
Console.WriteLine(Scenes.Status());
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
    Console.WriteLine(Scenes.Execute(line) ? Scenes.Status() : "unknown command: " + line);
