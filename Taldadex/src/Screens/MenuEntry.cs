using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Taldadex.Screens
{
    /// <summary>
    /// Helper class represents a single entry in a MenuScreen. By default this
    /// just draws the entry text string, but it can be customized to display menu
    /// entries in different ways. This also provides an event that will be raised
    /// when the menu entry is selected.
    /// </summary>
    internal class MenuEntry
    {
        /// <summary>
        /// Tracks a fading selection effect on the entry.
        /// </summary>
        /// <remarks>
        /// The entries transition out of the selection effect when they are deselected.
        /// </remarks>
        float selectionFade;

        
        /// <summary>
        /// Gets or sets the text of this menu entry.
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        string text;

        /// <summary>
        /// Event raised when the menu entry is selected.
        /// </summary>
        public event EventHandler<EventArgs> Selected;


        /// <summary>
        /// Method for raising the Selected event.
        /// </summary>
        protected internal virtual void OnSelectEntry()
        {
            // With no handler attached, selecting the entry does nothing.
            if (Selected != null)
                Selected(this, EventArgs.Empty);
        }


        /// <summary>
        /// Constructs a new menu entry with the specified text.
        /// </summary>
        public MenuEntry(string text)
        {
            this.text = text;
        }


        /// <summary>
        /// Updates the menu entry.
        /// </summary>
        public virtual void Update(MenuScreen screen, bool isSelected, GameTime gameTime)
        {
            // provide values for the menu selection effect
            float transitionSpeed = (float)gameTime.ElapsedGameTime.TotalSeconds * 4.0f;


            // selectionFade moves at 4 per second and is clamped to 0–1, so a full fade in or out
            // takes 0.25 s.
            if (isSelected)
            {
                selectionFade = Math.Min(selectionFade + transitionSpeed, 1);
            }
            else
            {
                selectionFade = Math.Max(selectionFade - transitionSpeed, 0);
            }
        }
        /// <summary>
        /// Draws the menu entry. This can be overridden to customize the appearance.
        /// </summary>
        public virtual void Draw(MenuScreen screen, Vector2 position,
                                 bool isSelected, GameTime gameTime)
        {
            // Draw the selected entry in yellow, otherwise white.
            Color color = isSelected ? Color.Yellow : Color.White;

            // Pulsate the size of the selected menu entry.
            double time = gameTime.TotalGameTime.TotalSeconds;

            // pulsate ranges from 0 to 2 at 6 radians per second, a period of about 1.05 s.
            float pulsate = (float)Math.Sin(time * 6) + 1;

            // The scale peaks at 1.1 when fully selected. For example, a selectionFade of 0.5 with
            // a pulsate of 2 gives 1.05.
            float scale = 1 + pulsate * 0.05f * selectionFade;

            // Modify the alpha to fade text out during transitions.
            color = new Color(color.R, color.G, color.B, screen.TransitionAlpha);

            // Draw text, centered on the middle of each line.
            ScreenManager screenManager = screen.ScreenManager;
            SpriteBatch spriteBatch = screenManager.SpriteBatch;
            SpriteFont font = screenManager.Font;

            // An origin at half the line height centres the text vertically on position.Y, while
            // position.X stays the left edge.
            Vector2 origin = new Vector2(0, font.LineSpacing / 2);

            // The caller must already have begun the shared sprite batch.
            spriteBatch.DrawString(font, text, position, color, 0,
                origin, scale, SpriteEffects.None, 0);
        }


        /// <summary>
        /// Queries how much space this menu entry requires.
        /// </summary>
        public virtual int GetHeight(MenuScreen screen)
        {
            // The height ignores the pulse scale and uses only the font's line spacing.
            return screen.ScreenManager.Font.LineSpacing;
        }
    }
}
