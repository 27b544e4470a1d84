/*
 * Plays the menu scene line by line, printing the screen after each, until input ends or the game
 * quits.
 */
using System;

Editor.Start("开始");
Console.Write(Editor.Screen());
string line;
while (!Editor.quit && (line = Console.ReadLine()) != null)
{
    try
    {
        Editor.Run(line);
    }
    catch (Exception e)
    {
        Console.WriteLine(e.Message);
    }
    Console.Write(Editor.Screen());
}
