/*
 * Shows the controls screen: one picture from the "controller" content asset, stretched into a
 * rectangle sized from the viewport and faded with the screen transition, under a menu whose only
 * entry leaves through the cancel path.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;


namespace Taldadex.Screens
{
    class ControllerScreen : MenuScreen
    {

        Texture2D tex;
        Rectangle border;

        public ControllerScreen()
            : base("Controls")
        {
            MenuEntry backMenuEntry = new MenuEntry("Main Menu");
            backMenuEntry.Selected += OnCancel;
            MenuEntries.Add(backMenuEntry);
        }

        public override void LoadContent()
        {
            tex = ScreenManager.Game.Content.Load<Texture2D>("controller");

            // The rectangle scales with the viewport. For 1280x720 it is x 64 and y 204 (720/7 =
            // 102 by integer division, times 2), width 1152, and height 459 (102 * 4.5,
            // truncated).
            border = new Rectangle(ScreenManager.Game.GraphicsDevice.Viewport.Width / 20, ScreenManager.Game.GraphicsDevice.Viewport.Height / 7 * 2, ScreenManager.Game.GraphicsDevice.Viewport.Width / 20 * 18, (int)((ScreenManager.Game.GraphicsDevice.Viewport.Height / 7) * 4.5f));

            base.LoadContent();
        }

        public override void Draw(GameTime gameTime)
        {
            byte falpha = TransitionAlpha;

            ScreenManager.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);

            // Draws the controller layout

            ScreenManager.SpriteBatch.Draw(tex, border, new Color(255, 255, 255, (int)falpha));

            ScreenManager.SpriteBatch.End();

            base.Draw(gameTime);
        }    
    }
}
