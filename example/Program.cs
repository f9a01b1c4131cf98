/*
 * The start: loads the scene, then reads commands from standard input until quit or the end of
 * the input, which quits as the engine does. See Session for the commands.
 */
using System;

var session = new Session();
Console.Write(session.Report());
for (string line; !session.ended && (line = Console.ReadLine()) != null;) {
	Console.Write(session.Run(line));
}
if (!session.ended) { Console.Write(session.Run("quit")); }
