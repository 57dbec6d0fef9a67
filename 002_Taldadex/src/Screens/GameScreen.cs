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
    /// A screen is a single layer that has update and draw logic, and which can be combined with
    /// other layers to build up a menu system. The ScreenManager owns the screens, updates them
    /// from the top down and draws them from the bottom up.
    /// </summary>
    public abstract class GameScreen
    {
        /// <summary>
        /// A popup does not cover the screens beneath it, so they keep drawing and do not
        /// transition off.
        /// </summary>
        public bool IsPopup { get; protected set; }

        /// <summary>
        /// How long the screen takes to transition on and off. Zero switches it at once.
        /// </summary>
        public TimeSpan TransitionOnTime { get; protected set; }
        public TimeSpan TransitionOffTime { get; protected set; }

        /// <summary>
        /// The position of the transition, from zero (fully on, no transition) to one
        /// (fully off).
        /// </summary>
        public float TransitionPosition { get; protected set; } = 1;

        /// <summary>
        /// The alpha of the transition, from 255 (fully on) to 0 (fully off).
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
        /// Runs the transition. Unlike HandleInput, this is called whether the screen is active,
        /// hidden or transitioning off.
        /// </summary>
        public virtual void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            this.otherScreenHasFocus = otherScreenHasFocus;

            if (IsExiting)
            {
                // The screen is going away for good: once the transition finishes, remove it.
                ScreenState = ScreenState.TransitionOff;

                if (!UpdateTransition(gameTime, TransitionOffTime, 1))
                {
                    ScreenManager.RemoveScreen(this);
                }
            }
            else if (coveredByOtherScreen)
            {
                // Another screen is on top: transition off, and stay hidden once finished.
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
                // Otherwise the screen transitions on and becomes active.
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
        /// Tells the screen to go away. Unlike ScreenManager.RemoveScreen, which instantly kills
        /// the screen, this lets it transition off first.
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
