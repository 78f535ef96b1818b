// The host's part, in place of Unity: starts at the level given (0 unless given; "android" makes the
// platform Android) and runs the commands typed on standard input, one a line, until quit or the end.
using System;

Host host = new Host(Console.Out);
host.Start(args);
string line;
while ((line = Console.ReadLine()) != null && host.Execute(line)) { }
