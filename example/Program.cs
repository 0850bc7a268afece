// The start: plays the game from commands on standard input, one a line (see README.md), until
// the input ends or the game quits.
Host.Start();
for (string line; !Host.quit && (line = System.Console.ReadLine()) != null;) Host.Command(line);
