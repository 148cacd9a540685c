/*
 * Prints the controls to the console, waits for Enter, then opens the game window and runs the
 * intro scene, which switches to the first level when K is pressed.
 */
using System;
using Otter;

namespace TestGameApplication 
{
    class InitialProgram
    {
        static void Main(string[] args)
        {
            Console.WriteLine("Welcome To JalveLix Adventures! A Graphic Adventure Game Where You Go On Many Quests.");
            Console.WriteLine();
            Console.WriteLine("Controlls: To Exit The Game Click ESC or Manually Exit By Pressing The Window Key");
            Console.WriteLine("Controlls: Use Arrow Keys To Move Your Character");
            Console.WriteLine();
            Console.WriteLine("Hope You Enjoy! Press Enter To Proceed, And To Enjoy The Game: ");
            // Blocks here, so the window opens only after Enter.
            Console.ReadLine();
            
            // The first level reads this 640 width to stop the player, a 25-pixel square, at X
            // 615.
            Game StartGame = new Game("JalveLix Adventures", 640, 480, 60, false);
            StartGame.SetWindowAutoFullscreen(true);
            StartGame.Start(new GameIntroScene(0f, 0f));
            
        }
    }
}
