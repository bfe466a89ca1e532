namespace Game
{
    /// <summary>
    /// State of the program around the game: the mode, the shared timers, the message line, the
    /// screen size and the interface settings. The screen starts at the default 80 by 40.
    /// </summary>
    internal static class ProgramState
    {
        public static int mode = (int)Constant.MODE.SPLASH;
        public static int menuOption = Constant.MENU_PLAY;

        public static string message;
        public static string warning;
        public static int messageTick;

        public static bool flash;
        public static int marqueeIndex;
        public static int loadingSpinner;

        public static bool beeperOn = true;
        public static bool devMode = false;
        public static bool unity = false;
        public static bool showUi = true;

        public static int screenWidth = Constant.DEFAULT_WINDOW_WIDTH;
        public static int screenHeight = Constant.DEFAULT_WINDOW_HEIGHT;
        public static int midScreenX = Constant.DEFAULT_WINDOW_WIDTH / 2;
        public static int midScreenY = Constant.DEFAULT_WINDOW_HEIGHT / 2;

        public static Language text = new Language(Constant.LANGUAGES[0]);

        public static short actionInterfaceColour = 3;
        public static short neutralInterfaceColour = 1;
    }
}
