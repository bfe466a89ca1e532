/*
 * Collects key presses as flags between passes: Press only ever sets flags to true, so several
 * presses in one pass merge, and Reset turns them all off. Each key is checked twice, by its
 * ConsoleKey for the arrows and by its lower-cased character for letters, space, plus and minus.
 */
using System;

namespace Game
{
    /// <summary>
    /// The keys pressed since the last pass. The input thread sets them and Processor clears them
    /// after each pass.
    /// </summary>
    internal class Input
    {
        /// <summary>
        /// Set by every Press, even for keys with no flag of their own; IntroProcessor uses it to
        /// leave the intro.
        /// </summary>
        public bool anyKey;
        public bool upKey;
        public bool downKey;
        public bool leftKey;
        public bool rightKey;
        public bool ctrlUpKey;
        public bool ctrlDownKey;
        public bool spaceKey;
        public bool plusKey;
        public bool minusKey;
        public bool bKey;
        public bool cKey;
        public bool dKey;
        public bool eKey;
        public bool hKey;
        public bool nKey;
        public bool oKey;
        public bool pKey;
        public bool qKey;

        /// <summary>
        /// Records one key read from the terminal. Up and down held with control pick a build.
        /// </summary>
        public void Press(ConsoleKeyInfo key)
        {
            bool control = (key.Modifiers & ConsoleModifiers.Control) != 0;
            switch (key.Key)
            {
                case ConsoleKey.UpArrow:
                    // OR-ing keeps earlier presses from the same pass: Ctrl+Up sets ctrlUpKey and
                    // leaves upKey as it was, and a later plain Up sets upKey without clearing
                    // ctrlUpKey.
                    ctrlUpKey |= control;
                    upKey |= !control;
                    break;
                case ConsoleKey.DownArrow:
                    ctrlDownKey |= control;
                    downKey |= !control;
                    break;
                case ConsoleKey.LeftArrow:
                    leftKey = true;
                    break;
                case ConsoleKey.RightArrow:
                    rightKey = true;
                    break;
            }
            // Lower-casing makes B and b both set bKey.
            switch (char.ToLowerInvariant(key.KeyChar))
            {
                case ' ': spaceKey = true; break;
                case '+': plusKey = true; break;
                case '-': minusKey = true; break;
                case 'b': bKey = true; break;
                case 'c': cKey = true; break;
                case 'd': dKey = true; break;
                case 'e': eKey = true; break;
                case 'h': hKey = true; break;
                case 'n': nKey = true; break;
                case 'o': oKey = true; break;
                case 'p': pKey = true; break;
                case 'q': qKey = true; break;
            }
            anyKey = true;
        }

        /// <summary>
        /// Clears anyKey too, ready for the next pass.
        /// </summary>
        public void Reset()
        {
            anyKey = upKey = downKey = leftKey = rightKey = ctrlUpKey = ctrlDownKey = spaceKey = false;
            plusKey = minusKey = bKey = cKey = dKey = eKey = hKey = nKey = oKey = pKey = qKey = false;
        }
    }
}
