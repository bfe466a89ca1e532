/*
 * Sets the terminal up and fills in ProgramState's screen size and middle before any other thread
 * starts, so the first frame already has them. One Input is shared between the key thread and the
 * Processor. The drawing thread reads ProgramState on its own and stops once mode reads QUIT. Main
 * waits for that thread after Processor.Start returns, and only then restores the terminal.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace Game
{
    /// <summary>
    /// Starts the program in the terminal: one thread reads keys, one draws every RENDER_TICK ms,
    /// and the main thread runs Processor until the mode is QUIT.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            Console.OutputEncoding = Encoding.UTF8;
            Console.CursorVisible = false;

            // If reading the size throws IOException, both values stay 0 and the checks below
            // choose the defaults.
            int width = 0;
            int height = 0;
            try
            {
                width = Console.WindowWidth;
                height = Console.WindowHeight;
            }
            catch (IOException)
            {
            }
            // Any size of 0 or less falls back to the default. The middle uses integer halves: a
            // 120 by 31 window gives midScreenX 60 and midScreenY 15.
            ProgramState.screenWidth = width > 0 ? width : Constant.DEFAULT_WINDOW_WIDTH;
            ProgramState.screenHeight = height > 0 ? height : Constant.DEFAULT_WINDOW_HEIGHT;
            ProgramState.midScreenX = ProgramState.screenWidth / 2;
            ProgramState.midScreenY = ProgramState.screenHeight / 2;
            ProgramState.mode = (int)Constant.MODE.SPLASH;

            Input input = new Input();
            Beeper beeper = new Beeper();
            // A background thread does not keep the process alive, so the reader blocked in
            // ReadKey does not hold the program open after Main returns.
            new Thread(() => ReadKeys(input)) { IsBackground = true }.Start();
            Thread renderThread = new Thread(Render) { IsBackground = true };
            renderThread.Start();

            new Processor(input, beeper).Start();

            // Waiting here lets the last frame finish, so it cannot be written over the colour
            // reset and Clear below.
            renderThread.Join();
            // Resets the colours that Renderer.Write leaves set.
            Console.Out.Write("\x1b[0m");
            Console.Clear();
            Console.CursorVisible = true;
        }

        private static void ReadKeys(Input input)
        {
            while (true)
            {
                // Passing true keeps the pressed key from being echoed onto the drawn screen.
                input.Press(Console.ReadKey(true));
            }
        }

        private static void Render()
        {
            Renderer renderer = new Renderer();
            while (ProgramState.mode != (int)Constant.MODE.QUIT)
            {
                long startTime = ProgramUtil.GetMillis();
                renderer.Draw();
                renderer.Write();
                // Sleeps only for what is left of the tick, so frames start RENDER_TICK ms apart.
                // A frame that takes longer starts the next one at once, with no sleep.
                int renderTime = (int)(ProgramUtil.GetMillis() - startTime);
                if (renderTime < Constant.RENDER_TICK)
                {
                    Thread.Sleep(Constant.RENDER_TICK - renderTime);
                }
            }
        }
    }
}
