using System;

namespace Game
{
    /// <summary>
    /// Interface sounds. Each plays its note for BEEP_TIME ms while on; terminals other than
    /// Windows' sound their bell instead.
    /// </summary>
    internal class Beeper
    {
        public bool on;

        public void BeepAcknowledge()
        {
            Beep(Constant.NOTE_ACKNOWLEDGE);
        }

        public void BeepMessage()
        {
            Beep(Constant.NOTE_MESSAGE);
        }

        public void BeepError()
        {
            Beep(Constant.NOTE_ERROR);
        }

        private void Beep(int frequency)
        {
            if (!on)
            {
                return;
            }
            if (OperatingSystem.IsWindows())
            {
                Console.Beep(frequency, Constant.BEEP_TIME);
            }
            else
            {
                Console.Write('\a');
            }
        }
    }
}
