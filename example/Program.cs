/*
 * Checks that the first six arguments are integers and builds a Scene from them, printing its full
 * description. Each further argument then runs as a step, and only the changed lines print. Exits
 * with 2 on bad usage or an unknown step, 1 when a script throws, and 0 otherwise.
 */
using System;
using System.Linq;
using System.Reflection;

if (args.Length < 6 || !args.Take(6).All(arg => int.TryParse(arg, out _)))
{
    Console.WriteLine("usage: ENVIRONMENT WEATHER TRAIN CART SOUND CAMERA [STEP ...]");
    return 2;
}
int[] numbers = args.Take(6).Select(int.Parse).ToArray();
try
{
    Scene scene = new Scene(numbers[0], numbers[1], numbers[2], numbers[3], numbers[4], numbers[5]);
    var before = scene.Describe();
    before.ForEach(Console.WriteLine);
    foreach (string step in args.Skip(6))
    {
        Console.WriteLine("> " + step);
        if (!scene.Step(step))
        {
            Console.WriteLine("unknown step: " + step);
            return 2;
        }
        var after = scene.Describe();
        // Except is a set difference, so only new or altered lines print; lines that vanished are
        // not shown.
        after.Except(before).ToList().ForEach(Console.WriteLine);
        before = after;
    }
}
catch (TargetInvocationException e)
{
    // The engine logs what a script throws; here the run stops on it.
    Console.WriteLine(e.InnerException);
    return 1;
}
return 0;
