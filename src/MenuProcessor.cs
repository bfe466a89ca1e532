namespace Game
{
    /// <summary>
    /// The main menu. Up and down choose an item, wrapping at both ends, and space takes it: Play
    /// goes into the game, making a world first if there is none; Generate makes a new world and
    /// goes in; Quit ends the program.
    /// </summary>
    internal class MenuProcessor
    {
        private static readonly System.Random random = new System.Random();

        private Beeper beeper;
        private Input input;
        private GameProcessor gameProcessor;

        public MenuProcessor(Input input, Beeper beeper, GameProcessor gameProcessor)
        {
            this.input = input;
            this.beeper = beeper;
            this.gameProcessor = gameProcessor;
        }

        public void Process()
        {
            if (input.upKey)
            {
                beeper.BeepMessage();
                ProgramState.menuOption = ProgramState.menuOption > Constant.MENU_PLAY ? ProgramState.menuOption - 1 : Constant.MENU_QUIT;
            }
            if (input.downKey)
            {
                beeper.BeepMessage();
                ProgramState.menuOption = ProgramState.menuOption < Constant.MENU_QUIT ? ProgramState.menuOption + 1 : Constant.MENU_PLAY;
            }

            if (input.spaceKey)
            {
                beeper.BeepAcknowledge();
                switch (ProgramState.menuOption)
                {
                    case Constant.MENU_PLAY:
                        if (!gameProcessor.worldMade)
                        {
                            gameProcessor.NewWorld(random.Next());
                        }
                        ProgramState.mode = (int)Constant.MODE.GAME;
                        break;
                    case Constant.MENU_GENERATE:
                        gameProcessor.NewWorld(random.Next());
                        ProgramState.mode = (int)Constant.MODE.GAME;
                        break;
                    case Constant.MENU_QUIT:
                        ProgramState.mode = (int)Constant.MODE.QUIT;
                        break;
                }
            }
        }
    }
}
