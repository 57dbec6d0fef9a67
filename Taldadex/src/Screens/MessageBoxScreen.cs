using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Taldadex.Screens
{
    /// <summary>
    /// A popup question over the screens beneath it. A or Start accepts and raises Accepted; B or
    /// Back declines. Either answer closes the box.
    /// </summary>
    class MessageBoxScreen : GameScreen
    {
        string message;

        public event EventHandler<EventArgs> Accepted;

        public MessageBoxScreen(string message)
        {
            const string usageText = "\nA: yes" +
                                     "\nB: no";

            this.message = message + usageText;

            IsPopup = true;

            TransitionOnTime = TimeSpan.FromSeconds(0.2);
            TransitionOffTime = TimeSpan.FromSeconds(0.2);
        }

        public override void HandleInput(InputState input)
        {
            if (input.MenuSelect)
            {
                if (Accepted != null)
                    Accepted(this, EventArgs.Empty);

                ExitScreen();
            }
            else if (input.MenuCancel)
            {
                ExitScreen();
            }
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;

            // Dim what lies under the box, in step with its fade.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);

            // The text sits in the middle of the screen.
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
            Vector2 textPosition = (viewportSize - font.MeasureString(message)) / 2;

            Color color = new Color(255, 255, 255, (int)TransitionAlpha);

            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            spriteBatch.DrawString(font, message, textPosition, color);
            spriteBatch.End();
        }
    }
}
