// The host's part, as Unity is not here: builds the kitchen, shows it, and plays the gesture lines
// read from standard input (see Host).
using System;

Host host = new Host(KitchenScene.Build());
string line;
while ((line = Console.ReadLine()) != null)
{
    try
    {
        host.Run(line);
    }
    catch (Exception e)
    {
        Console.WriteLine("error: " + (e.InnerException ?? e).Message);
    }
}
host.LetGo();
