using System;
using System.IO;

//reads the item assets (the file given first, or items.csv beside the program), opens build scene 0 and runs one command a line until the end or quit
string path = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "items.csv");
Console.WriteLine(Host.Start(Host.ReadItems(File.ReadLines(path))));
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    Console.WriteLine(Host.Execute(line));
}
