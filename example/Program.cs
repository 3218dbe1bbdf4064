using System;

/// <summary>
/// The start: builds the scene, then one command a line from standard input until it ends.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        Scene.Build();
        Console.Write(Scene.Show());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Console.Write(Scene.Do(line));
        }
    }
}
