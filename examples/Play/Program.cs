// Feeds Host each command line, from the named file (echoed) or standard input.
using var input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
Host.Load("MainMenu");
for (string line; (line = input.ReadLine()) != null;)
{
    if (args.Length > 0)
    {
        Console.WriteLine("> " + line);
    }
    Host.Do(line);
}
