using System;
using Microsoft.Xna.Framework;

namespace Taldadex.Screens
{
    #region ScreenState Enum

    /// <summary>
    /// Enumerates the states a screen can be in.
    /// </summary>
    public enum ScreenState
    {
        TransitionOn,
        Active,
        TransitionOff,
        Hidden,
    }

    #endregion ScreenState Enum

    /// <summary>
    /// One layer of the interface with its own update and draw; menus, popups and the game itself
    /// are stacked from these. The ScreenManager holds the stack, updating the top layer first and
    /// drawing the bottom layer first.
    /// </summary>
    public abstract class GameScreen
    {
        /// <summary>
        /// A popup does not cover the screens beneath it, so they keep drawing and do not
        /// transition off.
        /// </summary>
        public bool IsPopup { get; protected set; }

        /// <summary>
        /// Lengths of the fade in and the fade out; TimeSpan.Zero makes the change immediate.
        /// </summary>
        public TimeSpan TransitionOnTime { get; protected set; }
        public TimeSpan TransitionOffTime { get; protected set; }

        /// <summary>
        /// Progress of the transition: 0 while the screen is wholly shown, 1 once it is wholly gone.
        /// </summary>
        public float TransitionPosition { get; protected set; } = 1;

        /// <summary>
        /// The opacity matching TransitionPosition: 255 while wholly shown, 0 once wholly gone.
        /// </summary>
        public byte TransitionAlpha
        {
            get { return (byte)(255 - TransitionPosition * 255); }
        }

        public ScreenState ScreenState { get; protected set; } = ScreenState.TransitionOn;

        /// <summary>
        /// Set by ExitScreen: the screen transitions off and then removes itself.
        /// </summary>
        public bool IsExiting { get; internal set; }

        /// <summary>
        /// True while the screen is transitioning on or active and no other screen (nor another
        /// application) has the focus.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return !otherScreenHasFocus &&
                       (ScreenState == ScreenState.TransitionOn ||
                        ScreenState == ScreenState.Active);
            }
        }

        bool otherScreenHasFocus;

        /// <summary>
        /// The manager this screen belongs to; null until it is added.
        /// </summary>
        public ScreenManager ScreenManager { get; internal set; }

        public virtual void LoadContent() { }

        public virtual void UnloadContent() { }

        /// <summary>
        /// Advances the transition once a frame. Every screen in the stack gets this call, covered
        /// and leaving ones too, whereas HandleInput reaches the active one only.
        /// </summary>
        public virtual void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            this.otherScreenHasFocus = otherScreenHasFocus;

            if (IsExiting)
            {
                // Leaving: fade out, then drop out of the manager.
                ScreenState = ScreenState.TransitionOff;

                if (!UpdateTransition(gameTime, TransitionOffTime, 1))
                {
                    ScreenManager.RemoveScreen(this);
                }
            }
            else if (coveredByOtherScreen)
            {
                // Covered: fade out, then stay Hidden.
                if (UpdateTransition(gameTime, TransitionOffTime, 1))
                {
                    ScreenState = ScreenState.TransitionOff;
                }
                else
                {
                    ScreenState = ScreenState.Hidden;
                }
            }
            else
            {
                // Uncovered: fade in until Active.
                if (UpdateTransition(gameTime, TransitionOnTime, -1))
                {
                    ScreenState = ScreenState.TransitionOn;
                }
                else
                {
                    ScreenState = ScreenState.Active;
                }
            }
        }

        /// <summary>
        /// Moves the transition position; returns false once it has reached its end.
        /// </summary>
        bool UpdateTransition(GameTime gameTime, TimeSpan time, int direction)
        {
            float transitionDelta;

            if (time == TimeSpan.Zero)
                transitionDelta = 1;
            else
                transitionDelta = (float)(gameTime.ElapsedGameTime.TotalMilliseconds / time.TotalMilliseconds);

            TransitionPosition += transitionDelta * direction;

            if (((direction < 0) && (TransitionPosition <= 0)) ||
                ((direction > 0) && (TransitionPosition >= 1)))
            {
                TransitionPosition = MathHelper.Clamp(TransitionPosition, 0, 1);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only called when the screen is active: the ScreenManager gives the input to the
        /// top-most screen that is transitioning on or active.
        /// </summary>
        public virtual void HandleInput(InputState input) { }

        public virtual void Draw(GameTime gameTime) { }

        /// <summary>
        /// Closes the screen. With a TransitionOffTime it fades out and removes itself afterwards;
        /// without one it leaves the manager at once, as through ScreenManager.RemoveScreen.
        /// </summary>
        public void ExitScreen()
        {
            if (TransitionOffTime == TimeSpan.Zero)
            {
                ScreenManager.RemoveScreen(this);
            }
            else
            {
                IsExiting = true;
            }
        }
    }
}
