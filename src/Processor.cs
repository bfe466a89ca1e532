/*
 * Runs the program's main loop. Each pass updates the shared timers for messages, flashing, the
 * marquee and the loading spinner, then hands control to the processor for the current mode. After
 * that it clears the input and sleeps out the rest of the tick. The mode processors change
 * ProgramState.mode themselves, and the loop ends when the mode is QUIT. The menu processor is
 * given the game processor so both work on the same game instance.
 */
namespace Game
{
    internal class Processor
    {
        /// <summary>
        /// These are the timestamps of the last update of each periodic effect. Each fires once its
        /// tick constant has passed.
        /// </summary>
        private long lastFlashUpdate;
        private long lastLoadingSpinnerUpdate;
        private long lastMessageUpdate;
        private Beeper beeper;
        private Input input;
        private SplashProcessor splashProcessor;
        private IntroProcessor introProcessor;
        private GameProcessor gameProcessor;
        private MenuProcessor menuProcessor;

        public Processor(Input input, Beeper beeper)
        {
            this.input = input;
            this.beeper = beeper;
            splashProcessor = new SplashProcessor(input);
            introProcessor = new IntroProcessor(input, beeper);
            gameProcessor = new GameProcessor(input, beeper);
            menuProcessor = new MenuProcessor(input, beeper, gameProcessor);
        }

        /// <summary>
        /// Each pass takes at least PROCESS_TICK milliseconds. A pass that runs longer is not made
        /// up for, and the next pass starts straight away.
        /// </summary>
        public void Start()
        {
            while (ProgramState.mode != (int)Constant.MODE.QUIT)
            {
                long currentTime = ProgramUtil.GetMillis();

                ProcessGeneral();

                switch (ProgramState.mode)
                {
                    // LOAD only forwards to MENU, so the menu processor first runs on the next
                    // pass.
                    case (int)Constant.MODE.LOAD:
                        ProgramState.mode = (int)Constant.MODE.MENU;
                        break;
                    case (int)Constant.MODE.SPLASH:
                        splashProcessor.Process();
                        break;
                    case (int)Constant.MODE.INTRO:
                        introProcessor.Process();
                        break;
                    case (int)Constant.MODE.MENU:
                        menuProcessor.Process();
                        break;
                    case (int)Constant.MODE.GAME:
                        gameProcessor.Process();
                        break;
                }

                // Input is cleared after the mode processor has read it, so each key press acts in
                // exactly one pass.
                input.Reset();

                // Only the time spent in this pass counts, so the sleep tops it up to a full tick.
                int thisPassTime = (int)(ProgramUtil.GetMillis() - currentTime);
                if (thisPassTime < Constant.PROCESS_TICK)
                {
                    System.Threading.Thread.Sleep(Constant.PROCESS_TICK - thisPassTime);
                }
            }

            // Unity-hosted runs also close the Unity console when the loop ends.
            if (ProgramState.unity)
            {
                UnityConsole.Quit();
            }
        }

        private void ProcessGeneral()
        {
            long currentTime = ProgramUtil.GetMillis();

            // The beeper's switch is copied from program state on every pass, so changing the
            // setting takes effect without rebuilding the beeper.
            beeper.on = ProgramState.beeperOn;

            // Messages do not expire during the splash screen. Otherwise messageTick drops by one
            // per MESSAGE_TICK, and when it reaches 0 both the message and the warning are cleared
            // on the next tick.
            if (ProgramState.mode != (int)Constant.MODE.SPLASH)
            {
                if (currentTime >= lastMessageUpdate + Constant.MESSAGE_TICK)
                {
                    if (ProgramState.messageTick > 0)
                    {
                        ProgramState.messageTick--;
                    }
                    else
                    {
                        ProgramState.message = null;
                        ProgramState.warning = null;
                    }
                    lastMessageUpdate = currentTime;
                }
            }

            // The flash flag toggles each FLASH_TICK and the marquee advances on the same tick.
            // The marquee index wraps after exceeding MAX_MARQUEE_LENGTH, so it ranges
            // 0..MAX_MARQUEE_LENGTH inclusive.
            if (currentTime >= lastFlashUpdate + Constant.FLASH_TICK)
            {
                ProgramState.flash = !ProgramState.flash;
                ProgramState.marqueeIndex++;
                if (ProgramState.marqueeIndex > Constant.MAX_MARQUEE_LENGTH)
                {
                    ProgramState.marqueeIndex = 0;
                }
                lastFlashUpdate = currentTime;
            }

            // The spinner also wraps only after exceeding LOADING_SPINNER_STATES, so it takes
            // LOADING_SPINNER_STATES + 1 values starting at 0.
            if (currentTime >= lastLoadingSpinnerUpdate + Constant.LOADING_SPINNER_TICK)
            {
                ProgramState.loadingSpinner++;
                if (ProgramState.loadingSpinner > Constant.LOADING_SPINNER_STATES)
                {
                    ProgramState.loadingSpinner = 0;
                }
                lastLoadingSpinnerUpdate = currentTime;
            }
        }
    }
}
