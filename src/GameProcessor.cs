/*
 * Steps the game by one pass for whichever perspective is active. Each pass checks Q first, then
 * refreshes the town the airship hovers over, then runs the processor matching
 * GameState.perspective; a perspective that matches no case runs nothing.
 */
namespace Game
{
    /// <summary>
    /// Runs the processor of the current perspective. The dirigible and map views keep the
    /// airship moving, and Q goes back to the menu.
    /// </summary>
    internal class GameProcessor
    {
        /// <summary>
        /// Set only after WorldGenerator.Generate returns, so it stays false if generation throws.
        /// </summary>
        public bool worldMade;

        private Beeper beeper;
        private Input input;
        private OverheadProcessor overheadProcessor;
        private DirigibleProcessor dirigibleProcessor;
        private TownProcessor townProcessor;
        private MapProcessor mapProcessor;

        public GameProcessor(Input input, Beeper beeper)
        {
            this.input = input;
            this.beeper = beeper;
            // All four sub-processors share this one Input and Beeper.
            overheadProcessor = new OverheadProcessor(input, beeper);
            dirigibleProcessor = new DirigibleProcessor(input, beeper);
            townProcessor = new TownProcessor(input, beeper);
            mapProcessor = new MapProcessor(input, beeper);
        }

        /// <summary>
        /// Makes a new world from the seed, with the airship over a town.
        /// </summary>
        public void NewWorld(int seed)
        {
            WorldGenerator.Generate(seed);
            worldMade = true;
        }

        public void Process()
        {
            // Returns at once, so this pass neither refreshes the hovered town nor runs a
            // perspective processor.
            if (input.qKey)
            {
                beeper.BeepAcknowledge();
                ProgramState.mode = (int)Constant.MODE.MENU;
                return;
            }

            // Refreshed before the perspective processor runs, so it sees this pass's position, or
            // -1 when no town is in range.
            GameState.hoveringOverTown = GameUtil.GetNearestTownIndex(GameState.playerX, GameState.playerZ);

            switch (GameState.perspective)
            {
                case (short)Constant.PERSPECTIVE.OVERHEAD:
                    overheadProcessor.Process();
                    break;
                case (short)Constant.PERSPECTIVE.DIRIGIBLE:
                    dirigibleProcessor.Process();
                    // Runs after the view's own processor; the town perspective gets no such call.
                    overheadProcessor.ProcessMovementTimer(ProgramUtil.GetMillis());
                    break;
                case (short)Constant.PERSPECTIVE.TOWN:
                    townProcessor.Process();
                    break;
                case (short)Constant.PERSPECTIVE.MAP:
                    mapProcessor.Process();
                    overheadProcessor.ProcessMovementTimer(ProgramUtil.GetMillis());
                    break;
            }
        }
    }
}
