namespace Game
{
    /// <summary>
    /// The intro tells what the game is and its keys. Any key goes on to the menu.
    /// </summary>
    internal class IntroProcessor
    {
        private Beeper beeper;
        private Input input;

        public IntroProcessor(Input input, Beeper beeper)
        {
            this.input = input;
            this.beeper = beeper;
        }

        public void Process()
        {
            if (input.anyKey)
            {
                beeper.BeepAcknowledge();
                ProgramState.mode = (int)Constant.MODE.MENU;
            }
        }
    }
}
