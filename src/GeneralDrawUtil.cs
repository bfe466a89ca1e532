using System;

namespace Game
{
    /// <summary>
    /// One cell of the screen buffer. Colours are ConsoleColor numbers, 0 to 15.
    /// </summary>
    internal struct Cell
    {
        public char Character;
        public short ForeColour;
        public short BackColour;
    }

    /// <summary>
    /// The screen buffer and what draws into it. Every draw clips to the screen, and the second
    /// corner of a box is exclusive.
    /// </summary>
    internal static class GeneralDrawUtil
    {
        /// <summary>
        /// Indexed north to south by bearing / 45: north, north-west, west and on round.
        /// </summary>
        private static readonly char[] ARROWS = {'↑', '↖', '←', '↙', '↓', '↘', '→', '↗'};

        /// <summary>
        /// The darker twin of each colour; the dark colours darken to black, and grey to dark grey.
        /// </summary>
        private static readonly short[] SHADOW_COLOURS = {0, 0, 0, 0, 0, 0, 0, 8, 0, 1, 2, 3, 4, 5, 6, 7};

        public static Cell[,] screen = new Cell[0, 0];

        /// <summary>
        /// Makes the buffer the size of the screen and fills it with black spaces.
        /// </summary>
        public static void Clear()
        {
            if (screen.GetLength(0) != ProgramState.screenWidth || screen.GetLength(1) != ProgramState.screenHeight)
            {
                screen = new Cell[ProgramState.screenWidth, ProgramState.screenHeight];
            }
            for (int x = 0; x < screen.GetLength(0); x++)
            {
                for (int y = 0; y < screen.GetLength(1); y++)
                {
                    screen[x, y] = new Cell { Character = ' ', ForeColour = 15, BackColour = 0 };
                }
            }
        }

        public static bool IsOnScreen(int x, int y)
        {
            return x >= 0 && y >= 0 && x < screen.GetLength(0) && y < screen.GetLength(1);
        }

        public static void DrawCharacter(short foreColour, short backColour, char character, int x, int y)
        {
            if (IsOnScreen(x, y))
            {
                screen[x, y] = new Cell { Character = character, ForeColour = foreColour, BackColour = backColour };
            }
        }

        /// <summary>
        /// Draws over the cell's character and keeps its back colour.
        /// </summary>
        public static void DrawCharacter(short foreColour, char character, int x, int y)
        {
            if (IsOnScreen(x, y))
            {
                DrawCharacter(foreColour, screen[x, y].BackColour, character, x, y);
            }
        }

        public static void DrawText(string text, int x, int y)
        {
            DrawColouredText(text, 15, x, y);
        }

        public static void DrawColouredText(string text, short colour, int x, int y)
        {
            for (int i = 0; i < text.Length; i++)
            {
                DrawCharacter(colour, text[i], x + i, y);
            }
        }

        /// <summary>
        /// Draws the key, a space and the text so that the text ends at rightX.
        /// </summary>
        public static void DrawRightText(string text, int rightX, int y, char key)
        {
            int x = rightX - text.Length - 1;
            DrawCharacter(14, key, x - 1, y);
            DrawText(text, x + 1, y);
        }

        /// <summary>
        /// A box three rows tall around the text, with the key before it when one is given.
        /// Style 0 is square with the text one column in; style 1 is rounded with it two columns
        /// in.
        /// </summary>
        public static void DrawButton(string text, short colour, int x, int y, int style, char key = '\0')
        {
            int labelLength = key == '\0' ? text.Length : text.Length + 2;
            int textX = x + (style == 0 ? 1 : 2);
            if (style == 0)
            {
                DrawBox(colour, x, y, textX + labelLength + 1, y + 3);
            }
            else
            {
                DrawRoundedBox(colour, x, y, textX + labelLength + 2, y + 3);
            }
            if (key != '\0')
            {
                DrawCharacter(14, key, textX, y + 1);
                textX += 2;
            }
            DrawText(text, textX, y + 1);
        }

        /// <summary>
        /// Fills the rectangle with the colour, clearing its characters.
        /// </summary>
        public static void FillRectangle(short colour, int x1, int y1, int x2, int y2)
        {
            for (int x = x1; x < x2; x++)
            {
                for (int y = y1; y < y2; y++)
                {
                    DrawCharacter(colour, colour, ' ', x, y);
                }
            }
        }

        public static void DrawBox(short colour, int x1, int y1, int x2, int y2)
        {
            DrawFrame(colour, x1, y1, x2, y2, "┌┐└┘");
        }

        public static void DrawRoundedBox(short colour, int x1, int y1, int x2, int y2)
        {
            DrawFrame(colour, x1, y1, x2, y2, "╭╮╰╯");
        }

        /// <summary>
        /// Fills the box with the colour and frames it in white, with the corners given in the
        /// order top left, top right, bottom left, bottom right.
        /// </summary>
        private static void DrawFrame(short colour, int x1, int y1, int x2, int y2, string corners)
        {
            for (int x = x1; x < x2; x++)
            {
                for (int y = y1; y < y2; y++)
                {
                    char character = ' ';
                    if (y == y1 || y == y2 - 1)
                    {
                        character = '─';
                    }
                    if (x == x1 || x == x2 - 1)
                    {
                        character = character == ' ' ? '│' : corners[(x == x1 ? 0 : 1) + (y == y1 ? 0 : 2)];
                    }
                    DrawCharacter(15, colour, character, x, y);
                }
            }
        }

        /// <summary>
        /// A line of dots from the first point to the second, over what is drawn there.
        /// </summary>
        public static void DrawLine(short colour, int x1, int y1, int x2, int y2)
        {
            int steps = Math.Max(Math.Abs(x2 - x1), Math.Abs(y2 - y1));
            for (int step = 0; step <= steps; step++)
            {
                int x = steps == 0 ? x1 : x1 + (int)Math.Round((x2 - x1) * step / (double)steps);
                int y = steps == 0 ? y1 : y1 + (int)Math.Round((y2 - y1) * step / (double)steps);
                DrawCharacter(colour, '·', x, y);
            }
        }

        /// <summary>
        /// The arrow nearest the bearing in degrees, where 0 is north and 90 is west.
        /// </summary>
        public static char GetArrowDirection(int angleDegrees)
        {
            return ARROWS[(int)Math.Round(angleDegrees / 45.0) % 8];
        }

        public static short GetShadowColour(int x, int y)
        {
            return SHADOW_COLOURS[screen[x, y].BackColour];
        }
    }
}
