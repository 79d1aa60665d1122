// The host's part, which Unity plays in the game: builds the scene that the first argument names,
// runs its frames, and after each command on stdin prints what the player would see.
using System;

public interface IScene
{
    void Command(string line);
    string Show();
}

public static class Program
{
    public static void Main(string[] args)
    {
        if (args[0] == "config")
        {
            Console.WriteLine(ConfigScene.Load(args[1]));
            return;
        }
        IScene scene = args[0] == "car" ? new CarScene() : new SelectScene(args.Length > 1 ? int.Parse(args[1]) : 0, args.Length > 2 ? int.Parse(args[2]) : null);
        if (scene is SelectScene select) Console.WriteLine(select.Layout());
        Console.WriteLine(scene.Show());
        for (string line; (line = Console.ReadLine()) != null;)
        {
            scene.Command(line.Trim());
            Console.WriteLine(scene.Show());
        }
    }
}
