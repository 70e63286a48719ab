using System;
using peldaZo;

// Runs one job of peldaZo.Validation from the arguments and prints the number it returns:
//   today
//   serial SERIAL NAME EXTRA PUBLISHERKEY
//   activation SERIAL PUBLISHERID ACTIVATIONID KEY
// An empty argument passes null.
internal static class Program
{
    private static int Main(string[] args)
    {
        string[] values = new string[4];
        for (int index = 1; index < args.Length && index <= 4; index++)
        {
            values[index - 1] = args[index].Length == 0 ? null : args[index];
        }
        string job = args.Length == 0 ? "" : args[0];
        if (job == "today" && args.Length == 1)
        {
            Console.WriteLine(Validation.Today());
        }
        else if (job == "serial" && args.Length == 5)
        {
            Console.WriteLine(Validation.ValidateSerialNumber(values[0], values[1], values[2], values[3]));
        }
        else if (job == "activation" && args.Length == 5)
        {
            Console.WriteLine(Validation.ValidateActivation(values[0], values[1], values[2], values[3]));
        }
        else
        {
            Console.Error.WriteLine("usage: example today | serial SERIAL NAME EXTRA PUBLISHERKEY | activation SERIAL PUBLISHERID ACTIVATIONID KEY");
            return 2;
        }
        return 0;
    }
}
