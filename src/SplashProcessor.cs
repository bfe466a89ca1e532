namespace Game
{
    /// <summary>
    /// The splash screen shows the version for two seconds, or until a key is pressed, then the
    /// intro follows.
    /// </summary>
    internal class SplashProcessor
    {
        private long splashStartTime = -1;
        private Input input;

        public SplashProcessor(Input input)
        {
            this.input = input;
        }

        public void Process()
        {
            long currentTime = ProgramUtil.GetMillis();
            if (splashStartTime == -1)
            {
                splashStartTime = currentTime;
            }
            if (input.anyKey || currentTime >= splashStartTime + 2000)
            {
                ProgramState.mode = (int)Constant.MODE.INTRO;
            }
        }
    }
}
