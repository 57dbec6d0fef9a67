/*
 * Shows the title screen: a picture from the "start" content asset, drawn with the transition fade
 * under a single menu entry. Selecting the entry activates controllers, marks ScreenManager as
 * past the first screen, and adds the main menu on top. Cancelling asks for confirmation through a
 * message box and exits the game only when that box is accepted.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;


using TaldaDexLibrary;

namespace Taldadex.Screens
{
    class StartScreen : MenuScreen
    {
        Texture2D tex;

        Rectangle border;

        public StartScreen()
            : base("Year 2104")
        {
            MenuEntry proceedMenuEntry = new MenuEntry("Press Start to Proceed");
            proceedMenuEntry.Selected += ProceedEntrySelected;
            MenuEntries.Add(proceedMenuEntry);
        }

        public override void LoadContent()
        {
            tex = ScreenManager.Game.Content.Load<Texture2D>("start");
            // Same proportions as the controls screen: left W/20, top 2/7 of the height, width
            // 18/20 of W, and height 4.5/7 of H, with integer division done first.
            border = new Rectangle(ScreenManager.Game.GraphicsDevice.Viewport.Width / 20, ScreenManager.Game.GraphicsDevice.Viewport.Height / 7 * 2, ScreenManager.Game.GraphicsDevice.Viewport.Width / 20 * 18, (int)((ScreenManager.Game.GraphicsDevice.Viewport.Height / 7) * 4.5f));
            
            base.LoadContent();
        }

        void ProceedEntrySelected(object sender, EventArgs e)
        {
            ScreenManager.ActiveControllers();
            ScreenManager.pastFirst = true;
            ScreenManager.AddScreen(new MainMenuScreen());
        }

        protected override void OnCancel()
        {
            // Exit happens only through the box's Accepted event; declining leaves this screen as
            // it was.
            MessageBoxScreen confirmExitMessageBox = new MessageBoxScreen("Are you sure you want to exit the game");

            confirmExitMessageBox.Accepted += ConfirmExitMessageBoxAccepted;

            ScreenManager.AddScreen(confirmExitMessageBox);
        }

        void ConfirmExitMessageBoxAccepted(object sender, EventArgs e)
        {
            ScreenManager.Game.Exit();
        }

        public override void Draw(GameTime gameTime)
        {
            byte falpha = TransitionAlpha;

            // Non-premultiplied blending lets the alpha in the white tint fade the picture by
            // TransitionAlpha.
            ScreenManager.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);

            // Draws the "Year 2104" screen

            ScreenManager.SpriteBatch.Draw(tex, border, new Color(255, 255, 255, (int)falpha));

            ScreenManager.SpriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
