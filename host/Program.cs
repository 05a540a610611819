// The start: a fresh install at Menu, driven by the lines typed on standard input.
using System;

Host host = new Host ();
string line;
while ((line = Console.ReadLine ()) != null)
	host.Run (line);
