using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Taldadex.Screens
{
    /// <summary>
    /// Reads the four gamepads once a frame and keeps the previous frame's states, so that the
    /// menus can tell a new press from a held button. Any pad works the menus.
    /// </summary>
    public class InputState
    {
        public readonly GamePadState[] CurrentGamePadStates = new GamePadState[4];
        public readonly GamePadState[] LastGamePadStates = new GamePadState[4];

        /// <summary>
        /// Written with ScreenManager.Active1controller and Active2controller when a pad is
        /// claimed; -1 while none is.
        /// </summary>
        public int active1controller = -1;
        public int active2controller = -1;

        public void Update()
        {
            for (int i = 0; i < 4; i++)
            {
                LastGamePadStates[i] = CurrentGamePadStates[i];
                CurrentGamePadStates[i] = GamePad.GetState((PlayerIndex)i);
            }
        }

        /// <summary>
        /// True if the button went down this frame on any pad.
        /// </summary>
        bool IsNewButtonPress(Buttons button)
        {
            for (int i = 0; i < 4; i++)
            {
                if (CurrentGamePadStates[i].IsButtonDown(button) && LastGamePadStates[i].IsButtonUp(button))
                    return true;
            }
            return false;
        }

        public bool MenuUp
        {
            get { return IsNewButtonPress(Buttons.DPadUp) || IsNewButtonPress(Buttons.LeftThumbstickUp); }
        }

        public bool MenuDown
        {
            get { return IsNewButtonPress(Buttons.DPadDown) || IsNewButtonPress(Buttons.LeftThumbstickDown); }
        }

        public bool MenuSelect
        {
            get { return IsNewButtonPress(Buttons.A) || IsNewButtonPress(Buttons.Start); }
        }

        public bool MenuCancel
        {
            get { return IsNewButtonPress(Buttons.B) || IsNewButtonPress(Buttons.Back); }
        }
    }
}
