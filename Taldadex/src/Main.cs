using Microsoft.Xna.Framework;
using Taldadex.Screens;

namespace Taldadex
{
    /// <summary>
    /// The game: a 1280x720 window whose screens the ScreenManager runs, starting on the title
    /// screen over the menu backdrop.
    /// </summary>
    public class Main : Game
    {
        GraphicsDeviceManager graphics;
        ScreenManager screenManager;

        public Main()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;

            // The screens' own content managers use "Content" too, so all read the same tree.
            Content.RootDirectory = "Content";

            screenManager = new ScreenManager(this);
            Components.Add(screenManager);

            screenManager.AddScreen(new BackgroundScreen());
            screenManager.AddScreen(new StartScreen());
        }

        protected override void Draw(GameTime gameTime)
        {
            graphics.GraphicsDevice.Clear(Color.Black);

            base.Draw(gameTime);
        }
    }
}
