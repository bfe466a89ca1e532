/*
 * Runs one pass of the side-on town view. Each pass moves the walking character, works out which
 * foreground object the character stands in front of, applies door, barrel and exit actions, and
 * then updates timers. The order matters: the nearby-object index from the post-movement step is
 * what the interaction step uses in the same pass. Walk-cycle frames and the readout both depend
 * on the time since the last step, and barrel searches share a cooldown counter that drops every
 * 100 ms.
 */
namespace Game
{
    internal class TownProcessor
    {
        private static readonly System.Random random;

        /// <summary>
        /// Last walking step, used by the walk animation reset and the readout delay.
        /// </summary>
        private long lastMoveTime;
        private long lastMarkerReadoutUnfurlTime;
        /// <summary>
        /// Last decrement of the barrel search cooldown.
        /// </summary>
        private long lastFindItemTime;
        private Beeper beeper;
        private Input input;

        static TownProcessor()
        {
            random = new System.Random();
        }

        public TownProcessor(Input input, Beeper beeper)
        {
            this.input = input;
            this.beeper = beeper;
        }

        public void Process()
        {
            long currentTime = ProgramUtil.GetMillis();
            ProcessMovement(currentTime);
            ProcessPostMovement();
            ProcessInteractions();
            ProcessGeneral();
            ProcessTimers(currentTime);
        }

        /// <summary>
        /// Walking is bounded by hut limits while inside an object (inObject &gt; -1) and by town
        /// limits outside.
        /// </summary>
        private void ProcessMovement(long currentTime)
        {
            if (input.leftKey)
            {
                GameState.playerAvatar.facingLeft = true;
                if (GameState.townX > (GameState.inObject > -1 ? Constant.MIN_HUT_X : Constant.MIN_TOWN_X))
                {
                    GameState.townX--;
                    // Left walking cycles frames 6..10. From 0 the frame becomes 1 and is then
                    // raised to 6, and from 10 it becomes 11 and wraps to 6.
                    GameState.characterFrame++;
                    if (GameState.characterFrame < 6)
                    {
                        GameState.characterFrame = 6;
                    }
                    else if (GameState.characterFrame > 10)
                    {
                        GameState.characterFrame = 6;
                    }
                    lastMoveTime = currentTime;
                    GameState.showMarkerReadout = false;
                }
            }
            if (input.rightKey)
            {
                GameState.playerAvatar.facingLeft = false;
                if (GameState.townX < (GameState.inObject > -1 ? Constant.MAX_HUT_X : Constant.MAX_TOWN_X))
                {
                    GameState.townX++;
                    // Right walking cycles frames 1..5, since both branches reset anything above 5
                    // to 1. From 5 the frame becomes 6 and wraps to 1, and from a left frame such
                    // as 8 it becomes 9 and also resets to 1.
                    GameState.characterFrame++;
                    if (GameState.characterFrame > 6)
                    {
                        GameState.characterFrame = 1;
                    }
                    else if (GameState.characterFrame > 5)
                    {
                        GameState.characterFrame = 1;
                    }
                    lastMoveTime = currentTime;
                    GameState.showMarkerReadout = false;
                }
            }
        }

        /// <summary>
        /// The camera follows the character. The character is drawn at depth 1 in the pseudo-3D
        /// projection, and foreground objects are compared with it in the same projected space.
        /// </summary>
        private void ProcessPostMovement()
        {
            GameState.townCamX = GameState.townX;
            GameState.townCamY = 10;

            GameState.characterDrawX = TownDrawUtil.CalcPseudo3dX(GameState.townX, 1);
            GameState.characterDrawY = TownDrawUtil.CalcPseudo3dY(0);

            // The index is reset first, so it stays -1 when nothing is within the catchment. If
            // several objects are in range, the last one in the array wins.
            GameState.inFrontOfObject = -1;
            for (int i = 0; i < GameUtil.GetCurrentForegroundObjects().Length; i++)
            {
                TownObject thisObject = GameUtil.GetCurrentForegroundObjects()[i];
                int thisPseudo3dX = TownDrawUtil.CalcPseudo3dX(thisObject.x, thisObject.z);
                if (thisPseudo3dX > GameState.characterDrawX - Constant.PLAYER_TOWN_OBJECT_CATCHMENT_X && thisPseudo3dX < GameState.characterDrawX + Constant.PLAYER_TOWN_OBJECT_CATCHMENT_X)
                {
                    GameState.inFrontOfObject = i;
                }
            }
        }

        private void ProcessInteractions()
        {   
            // Leaving the town sets inTown to -1 before the perspective switches back to overhead.
            if (input.bKey || input.oKey)
            {
                beeper.BeepAcknowledge();
                GameState.inTown = -1;
                GameState.perspective = (short)Constant.PERSPECTIVE.OVERHEAD;
            }

            // Stepping out of a hut puts the character back at the x of the door object it entered
            // through, whose index was saved in inObject.
            if (input.downKey && GameState.inObject > -1)
            {
                beeper.BeepAcknowledge();
                // The index is copied first because inObject is set to -1 before it is used.
                int thisInObject = GameState.inObject;
                GameState.inObject = -1;
                GameState.townX = GameUtil.GetCurrentForegroundObjects()[thisInObject].x;
            }

            if (input.upKey || input.spaceKey)
            {
                if (GameState.inFrontOfObject > -1)
                {
                    short thisFrontObjectType = GameUtil.GetCurrentForegroundObjects()[GameState.inFrontOfObject].type;
                    switch (thisFrontObjectType)
                    {
                        // Entering a door starts the character at x 0 inside and records the
                        // door's index for the later exit.
                        case (short)Constant.TOWN_OBJECT.DOOR:
                            beeper.BeepAcknowledge();
                            GameState.townX = 0;
                            GameState.inObject = GameState.inFrontOfObject;
                            break;
                        case (short)Constant.TOWN_OBJECT.BARREL:
                            // A search during cooldown always finds nothing. Otherwise the chance
                            // of a find is 1 in RANDOM_ITEM_CHANCE, the item is drawn uniformly
                            // from RANDOM_BARREL_ITEMS, and only a find starts the cooldown.
                            if (GameState.findItemTicks > 0)
                            {
                                beeper.BeepMessage();

                                GameUtil.SetMessage(ProgramState.text.GetText("foundNothing"));
                            }
                            else
                            {
                                if (random.Next(Constant.RANDOM_ITEM_CHANCE) == 0)
                                {
                                    beeper.BeepAcknowledge();

                                    short foundItem = Constant.RANDOM_BARREL_ITEMS[random.Next(Constant.RANDOM_BARREL_ITEMS.Length)];

                                    GameUtil.SetMessage(ProgramState.text.GetText("found") + ProgramState.text.GetOnTileName(foundItem));

                                    InventoryUtil.Give(GameState.inventory, foundItem);

                                    // Since the counter drops by one every 100 ms in
                                    // ProcessTimers, the cooldown lasts about FIND_ITEM_TICKS ×
                                    // 100 ms.
                                    GameState.findItemTicks = Constant.FIND_ITEM_TICKS;
                                }
                                else
                                {
                                    beeper.BeepMessage();

                                    GameUtil.SetMessage(ProgramState.text.GetText("foundNothing"));
                                }
                            }
                            break;
                    }
                }
            }

        }

        /// <summary>
        /// Every view key leaves the town, clearing inTown before the perspective is switched.
        /// </summary>
        private void ProcessGeneral()
        {
            if (input.oKey || input.cKey)
            {
                beeper.BeepAcknowledge();
                GameState.inTown = -1;
                GameState.perspective = (short)Constant.PERSPECTIVE.OVERHEAD;
            }
            if (input.eKey)
            {
                beeper.BeepAcknowledge();
                GameState.inTown = -1;
                GameState.perspective = (short)Constant.PERSPECTIVE.DIRIGIBLE;
            }
            if (input.pKey)
            {
                beeper.BeepAcknowledge();
                GameState.inTown = -1;
                GameState.perspective = (short)Constant.PERSPECTIVE.MAP;
            }
        }

        /// <summary>
        /// After WALK_TICK of standing still, the frame snaps to the first frame of its direction,
        /// 6 for left and 1 for right. After 1000 ms it drops to 0, the frame used when neither
        /// range applies.
        /// </summary>
        private void ProcessTimers(long currentTime)
        {
            if (currentTime > lastMoveTime + Constant.WALK_TICK)
            {
                if (GameState.characterFrame >= 6)
                {
                    GameState.characterFrame = 6;
                }
                else if (GameState.characterFrame >= 1)
                {
                    GameState.characterFrame = 1;
                }
            }
            if (currentTime > lastMoveTime + 1000)
            {
                GameState.characterFrame = 0;
            }

            // The readout appears once the character has stood still for MARKER_READOUT_TICK. It
            // then unfurls one level per MARKER_READOUT_UNFURL_TICK up to 255, and walking resets
            // the level to 0.
            if (currentTime >= lastMoveTime + Constant.MARKER_READOUT_TICK)
            {
                GameState.showMarkerReadout = true;
                if (currentTime > lastMarkerReadoutUnfurlTime + Constant.MARKER_READOUT_UNFURL_TICK)
                {
                    if (GameState.readoutUnfurlLevel < 255)
                    {
                        GameState.readoutUnfurlLevel++;
                    }

                    lastMarkerReadoutUnfurlTime = currentTime;
                }
            }
            else
            {
                GameState.readoutUnfurlLevel = 0;
            }

            // The barrel cooldown counts down once per 100 ms and stops at 0.
            if (currentTime >= lastFindItemTime + 100)
            {
                if (GameState.findItemTicks > 0)
                {
                    GameState.findItemTicks--;
                }
                lastFindItemTime = currentTime;
            }
        }
    }
}
