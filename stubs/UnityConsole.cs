// Stand-in for the Unity host, which this program can run inside but which is not rebuilt here.
// ProgramState.unity is false when the program runs on its own, so nothing calls it then; when
// called, it ends the program as the host would.
namespace Game
{
    internal static class UnityConsole
    {
        public static void Quit()
        {
            System.Environment.Exit(0);
        }
    }
}
