/*
 * Handles the map view's input, where either the o key or the p key returns to the overhead
 * perspective.
 */
namespace Game
{
    internal class MapProcessor
    {
        private Beeper beeper;
        private Input input;

        public MapProcessor(Input input, Beeper beeper)
        {
            this.input = input;
            this.beeper = beeper;
        }

        /// <summary>
        /// This view has no other input, so processing is only the general key check.
        /// </summary>
        public void Process()
        {
            ProcessGeneral();
        }

        private void ProcessGeneral()
        {
            if (input.oKey || input.pKey)
            {
                beeper.BeepAcknowledge();
                GameState.perspective = (short)Constant.PERSPECTIVE.OVERHEAD;
            }
        }
    }
}
