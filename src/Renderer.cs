/*
 * Each frame, Draw clears GeneralDrawUtil's shared screen buffer and fills it for
 * ProgramState.mode. In the game mode, Draw hands off to one of four perspective renderers by
 * GameState.perspective and then overlays the message line. Write then turns the buffer into a
 * single string of terminal escape codes. Draw must run before Write each frame, as Program's loop
 * calls them. A mode with no case leaves the buffer cleared.
 */
using System;
using System.Text;

namespace Game
{
	/// <summary>
	/// Draws the current mode into the screen buffer and writes the buffer to the terminal in
	/// one go.
	/// </summary>
	internal class Renderer
	{
		/// <summary>
		/// The terminal's foreground colour codes for ConsoleColor 0 to 15; a background code is
		/// ten more.
		/// </summary>
		private static readonly int[] TERMINAL_COLOURS = {30, 34, 32, 36, 31, 35, 33, 37, 90, 94, 92, 96, 91, 95, 93, 97};

		private OverheadRenderer overheadRenderer = new OverheadRenderer();
		private DirigibleRenderer dirigibleRenderer = new DirigibleRenderer();
		private TownRenderer townRenderer = new TownRenderer();
		private MapRenderer mapRenderer = new MapRenderer();

		public void Draw()
		{
			GeneralDrawUtil.Clear();
			switch (ProgramState.mode) {
				case (int)Constant.MODE.SPLASH:
					DrawSplash();
					break;

				case (int)Constant.MODE.INTRO:
					DrawIntro();
					break;

				case (int)Constant.MODE.MENU:
					DrawMenu();
					break;

				case (int)Constant.MODE.GAME:
					DrawGame();
					break;
			}
		}

		/// <summary>
		/// Writes the whole buffer, row by row from the top left, changing colour only where it
		/// changes.
		/// </summary>
		public void Write()
		{
			StringBuilder output = new StringBuilder();
			// -1 matches no colour index, so the first cell always writes a colour code.
			int lastFore = -1;
			int lastBack = -1;
			for (int y = 0; y < GeneralDrawUtil.screen.GetLength(1); y++) {
				// Moves the cursor to column 1 of row y + 1, since terminal rows count from 1. The
				// last colours carry across rows, so a row that begins in the colours of the
				// previous row's end writes no code.
				output.Append("\x1b[").Append(y + 1).Append(";1H");
				for (int x = 0; x < GeneralDrawUtil.screen.GetLength(0); x++) {
					Cell cell = GeneralDrawUtil.screen[x, y];
					if (cell.ForeColour != lastFore || cell.BackColour != lastBack) {
						// Foreground 12 on background 1 writes "\x1b[91;44m": entry 12 is 91, and
						// entry 1 is 34, plus 10.
						output.Append("\x1b[").Append(TERMINAL_COLOURS[cell.ForeColour]).Append(';').Append(TERMINAL_COLOURS[cell.BackColour] + 10).Append('m');
						lastFore = cell.ForeColour;
						lastBack = cell.BackColour;
					}
					// A cell that was never drawn holds '\0'. It is written as a space so that
					// every cell still takes one column.
					output.Append(cell.Character == '\0' ? ' ' : cell.Character);
				}
			}
			Console.Out.Write(output.ToString());
			Console.Out.Flush();
		}

		private void DrawSplash()
		{
			FillScreen(1);
			BlimpDrawUtil.DrawBlimp(Constant.BLIMP_LARGE, false, ProgramState.midScreenX, ProgramState.midScreenY - 3);
			DrawCentredText(Constant.VERSION, 15, ProgramState.midScreenY + 2);
			DrawCentredText(ProgramState.text.GetText("pressAnyKey"), 7, ProgramState.screenHeight - 3);
		}

		/// <summary>
		/// The intro text's lines are parted by '|'.
		/// </summary>
		private void DrawIntro()
		{
			FillScreen(1);
			string[] lines = ProgramState.text.GetText("intro").Split('|');
			for (int line = 0; line < lines.Length; line++) {
				// The block is centred on midScreenY and left-aligned at column 4. Five lines with
				// midScreenY 20 fill rows 18 to 22.
				GeneralDrawUtil.DrawText(lines[line], 4, ProgramState.midScreenY - lines.Length / 2 + line);
			}
			DrawCentredText(ProgramState.text.GetText("pressAnyKey"), 7, ProgramState.screenHeight - 3);
		}

		private void DrawMenu()
		{
			FillScreen(1);
			BlimpDrawUtil.DrawBlimp(Constant.BLIMP_MEDIUM, ProgramState.flash, ProgramState.midScreenX, ProgramState.midScreenY - 8);
			string[] items = {ProgramState.text.GetText("menuPlay"), ProgramState.text.GetText("menuGenerate"), ProgramState.text.GetText("menuQuit")};
			for (int item = 0; item < items.Length; item++) {
				// Each item's index is compared with menuOption, so the MENU_ values act as
				// positions in this array.
				if (item == ProgramState.menuOption) {
					// Items are three rows apart. The selected item is drawn as a button, starting
					// two columns left of and one row above where its plain text would sit.
					GeneralDrawUtil.DrawButton(items[item], ProgramState.actionInterfaceColour, ProgramState.midScreenX - items[item].Length / 2 - 2, ProgramState.midScreenY - 2 + item * 3, 1);
				}
				else {
					DrawCentredText(items[item], 7, ProgramState.midScreenY - 1 + item * 3);
				}
			}
			DrawCentredText(ProgramState.text.GetText("menuKeys"), 7, ProgramState.screenHeight - 3);
		}

		private void DrawGame()
		{
			switch (GameState.perspective) {
				case (short)Constant.PERSPECTIVE.OVERHEAD:
					overheadRenderer.Draw();
					break;

				case (short)Constant.PERSPECTIVE.DIRIGIBLE:
					dirigibleRenderer.Draw();
					break;

				case (short)Constant.PERSPECTIVE.TOWN:
					townRenderer.Draw();
					break;

				case (short)Constant.PERSPECTIVE.MAP:
					mapRenderer.Draw();
					break;
			}
			DrawMessage();
		}

		/// <summary>
		/// The message, or the warning in red, centred on the row above the flight panel.
		/// </summary>
		private void DrawMessage()
		{
			string warning = ProgramState.warning;
			// A warning takes the place of the message. When both are null, nothing is drawn.
			string message = warning ?? ProgramState.message;
			if (message != null) {
				// The message is padded with a space on each side. "Hi" becomes four cells, which
				// cover columns 38 to 41 when midScreenX is 40.
				string line = " " + message + " ";
				for (int i = 0; i < line.Length; i++) {
					// Red (12) for a warning and white (15) for a message, both on black.
					GeneralDrawUtil.DrawCharacter(warning != null ? (short)12 : (short)15, 0, line[i], ProgramState.midScreenX - line.Length / 2 + i, ProgramState.screenHeight - 9);
				}
			}
		}

		private void FillScreen(short colour)
		{
			GeneralDrawUtil.FillRectangle(colour, 0, 0, ProgramState.screenWidth, ProgramState.screenHeight);
		}

		private void DrawCentredText(string text, short colour, int y)
		{
			// The start uses an integer half: seven characters at midScreenX 40 begin at column
			// 37.
			GeneralDrawUtil.DrawColouredText(text, colour, ProgramState.midScreenX - text.Length / 2, y);
		}
	}
}
