/*
 * Draws a two-player heads-up display, with a side panel per player holding resource bars, vial
 * frames, numeric readouts and a lives and score label. LoadContent loads the fonts and textures
 * and sets every fixed rectangle once, measured inside a 4:3 area centred horizontally in the
 * viewport. Update rebuilds the fill bars from the two PlayerShip objects on each call and
 * refreshes the label strings about once a second. Draw renders borders, fills, frames, label
 * plates and text in that order in a single sprite batch. Update and Draw do nothing unless
 * isActive is true and playerShip is set, and whenever playerShip is set they also read
 * playerShip2, so both ships have to be assigned together.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using TaldadexLibrary;

namespace Taldadex
{
    /// <summary>
    /// All layout values come from the viewport size read in LoadContent, and nothing recomputes
    /// them afterwards, so a later change of resolution leaves the panels at their old positions.
    /// </summary>
    public class UserInterface : Microsoft.Xna.Framework.DrawableGameComponent
    {
        ContentManager content;
        GraphicsDevice device;

        SpriteBatch spriteBatch;
        SpriteFont spriteFont;
        SpriteFont spriteFont2;


        /// <summary>
        /// Two full-height side panels: index 0 on the left and index 1 on the right. Each covers
        /// the horizontal margin plus one sixth of the 4:3 area.
        /// </summary>
        Rectangle[] border;
        /// <summary>
        /// Frames for the four colour-energy rows. vials1 sits in the left panel for player 1 and
        /// vials2 in the right panel for player 2. They are fixed once LoadContent has run.
        /// </summary>
        Rectangle[] vials1;
        Rectangle[] vials2;

        /// <summary>
        /// Bar rectangles, seven per player, rebuilt by Update. Indices 0 to 5 are horizontal bars
        /// for rockets, energy, red, blue, green and yellow, and index 6 is the vertical shield
        /// bar. They stay empty rectangles until Update first fills them.
        /// </summary>
        Rectangle[] fills1;
        Rectangle[] fills2;
        /// <summary>
        /// Pieces of the two label plates. Indices 0 to 2 are the left plate's base, middle and
        /// arrow, and 3 to 5 are the same pieces of the right plate. Only 0 and 3 are fixed in
        /// LoadContent; the others depend on the measured score text and are rebuilt in Draw.
        /// </summary>
        Rectangle[] textBorder1;
        Rectangle[] textBorder2;

        /// <summary>
        /// Frame rectangles for the life column and for the rocket and shield rows, one of each per
        /// player.
        /// </summary>
        Rectangle life1, life2;
        Rectangle rockets1, rockets2;
        Rectangle shield1, shield2;


        Texture2D bordertextureright;
        Texture2D bordertextureleft;
        Texture2D vial;
        Texture2D vialR;
        Texture2D vialL;
        Texture2D fill;
        Texture2D leftTextBorderBase;
        Texture2D leftTextBorderMiddle;
        Texture2D leftTextBorderEnd;
        Texture2D rightTextBorderBase;
        Texture2D rightTextBorderMiddle;
        Texture2D rightTextBorderEnd;


        /// <summary>
        /// Size of the area the layout is measured in. X is the width a 4:3 picture would have at
        /// the viewport height, and Y is 90 percent of the viewport height.
        /// </summary>
        Vector2 screen;
        /// <summary>
        /// Left offset that centres the 4:3 area in the viewport. It is added to every horizontal
        /// position.
        /// </summary>
        float difference;
        /// <summary>
        /// Text scale relative to an 800-pixel-wide viewport. It also multiplies MeasureString
        /// results so that measured widths match the drawn size.
        /// </summary>
        float scale;


        /// <summary>
        /// Cached label text, rebuilt at most about once a second by Update rather than on every
        /// frame.
        /// </summary>
        string p1Lives;
        string p2Lives;
        string p1Score;
        string p2Score;
        /// <summary>
        /// Starts above the one-second threshold, so the first Update call fills the labels at
        /// once.
        /// </summary>
        float timer = 2.0f;

        /// <summary>
        /// Scores are supplied by the owner as floats and displayed truncated to whole numbers.
        /// </summary>
        public float Score1 { get; set; }
        public float Score2 { get; set; }

        public PlayerShip playerShip { get; set; }
        public PlayerShip playerShip2 { get; set; }
        /// <summary>
        /// Set to true by LoadContent. While it is false, Update and Draw both skip all work.
        /// </summary>
        public bool isActive { get; set; }
        

        /// <summary>
        /// Only the content manager and the graphics device are cached here; all loading and layout
        /// are left to LoadContent.
        /// </summary>
        public UserInterface(Game game)
            : base(game)
        {
            content = game.Content;
            device = game.GraphicsDevice;
        }

        protected override void LoadContent()
        {
            // Components are drawn in ascending DrawOrder, so 400 places this panel after any
            // component with a lower value.
            DrawOrder = 400;
            isActive = true;
            // Worked example for a 1280x720 viewport: scale is 1.6, screen is (960, 648) and
            // difference is (1280 - 960) / 2 = 160.
            scale = device.Viewport.Width / 800.0f;
            screen.X = (float)device.Viewport.Height / 3.0f * 4.0f;
            screen.Y = (float)device.Viewport.Height * 0.9f;
            difference = ((float)device.Viewport.Width - screen.X) / 2.0f;
            

            spriteBatch = new SpriteBatch(device);
            spriteFont = content.Load<SpriteFont>("gamefont");
            spriteFont2 = content.Load<SpriteFont>("gamefont2");

            // Placeholder labels for any Draw that runs before the first Update. Player 2's labels
            // put the padding first because they are drawn right-aligned against the right plate.
            p1Lives = "Lives   ";
            p1Score = "Score   ";

            p2Lives = "   Lives";
            p2Score = "   Score";
            
            this.bordertextureright = content.Load<Texture2D>("UI\\RightBorder");
            this.bordertextureleft = content.Load<Texture2D>("UI\\LeftBorder");
            this.vial = content.Load<Texture2D>("UI\\VialMap");
            this.vialR = content.Load<Texture2D>("UI\\VialMapRight");
            this.vialL = content.Load<Texture2D>("UI\\VialMapLeft");
            this.fill = content.Load<Texture2D>("UI\\Fill");
            this.leftTextBorderBase = content.Load<Texture2D>("UI\\LeftEnd");
            this.leftTextBorderMiddle = content.Load<Texture2D>("UI\\LeftMid");
            this.leftTextBorderEnd = content.Load<Texture2D>("UI\\LeftArrow");
            this.rightTextBorderBase = content.Load<Texture2D>("UI\\RightEnd");
            this.rightTextBorderMiddle = content.Load<Texture2D>("UI\\RightMid");
            this.rightTextBorderEnd = content.Load<Texture2D>("UI\\RightArrow");

            border = new Rectangle[2];

            float left;
            float top;            
            // With the example numbers, panelWidth is 960 / 6 + 160 = 320, so border[0] spans 0 to
            // 320 and border[1] starts at 960 and reaches the viewport's right edge at 1280.
            float panelWidth = (screen.X / 6.0f) + difference;
            this.border[0] = new Rectangle(0, 0, (int)panelWidth, device.Viewport.Height);

            left = (screen.X - (screen.X / 6.0f)) + difference;
            this.border[1] = new Rectangle((int)(left), 0, (int)panelWidth, device.Viewport.Height);

            vials1 = new Rectangle[4];

            // Player 1's rows sit in one column at 1/120 of the area width. Their tops are at 32,
            // 36, 42, 46, 50 and 54 sixtieths of screen.Y, plus a top margin of screen.Y / 20, and
            // each row is 3/60 of screen.Y tall. Example: screen.Y 648 gives a rocket frame at top
            // 10.8 * 32 + 32.4 = 378 with height 32.4, and left 8 + 160 = 168.
            left = (screen.X / 120.0f) + difference;
            top = ((screen.Y / 60.0f) * 32.0f) + screen.Y/20.0f;
            float width = (screen.X / 60.0f) * 9;
            float critHeight = (screen.Y / 60) * 3;
            this.rockets1 = new Rectangle((int)(left), (int)(top), (int)width, (int)critHeight);

            top = ((screen.Y / 60.0f) * 36.0f) + screen.Y / 20.0f;
            this.shield1 = new Rectangle((int)(left), (int)top, (int)width, (int)critHeight);

            top = ((screen.Y / 60.0f) * 42.0f) + screen.Y/20.0f;
            this.vials1[0] = new Rectangle((int)(left), (int)(top), (int)width, (int)critHeight);

            top = ((screen.Y / 60.0f) * 46.0f) + screen.Y/20.0f;
            this.vials1[1] = new Rectangle((int)(left), (int)(top), (int)width, (int)critHeight);
            
            top = ((screen.Y / 60.0f) * 50.0f) + screen.Y/20.0f;
            this.vials1[2] = new Rectangle((int)(left), (int)(top), (int)width, (int)critHeight);

            top = ((screen.Y / 60.0f) * 54.0f) + screen.Y/20.0f;
            this.vials1[3] = new Rectangle((int)(left), (int)(top), (int)width, (int)critHeight);
            
            // The life column starts 2/60 of the width in and is 6/60 wide and 4/10 of screen.Y
            // tall. Example: left 192, top 75.6 + 32.4 = 108, width 96, height 259.2.
            left = (screen.X / 60.0f) * 2f + difference;
            top = (screen.Y / 60.0f) * 7.0f + (screen.Y / 20);
            width = screen.X / 60.0f * 6;
            float lifeHeight = (screen.Y / 10) * 4;
            this.life1 = new Rectangle((int)(left), (int)(top), (int)width, (int)lifeHeight);

            vials2 = new Rectangle[4];

            // Player 2 uses the same rows shifted into the right panel, starting 1/120 of the
            // width past the panel's left edge.
            left = screen.X - (screen.X / 6.0f) + (screen.X / 120f) + difference;
            top = ((screen.Y / 60f) * 32.0f) + screen.Y / 20.0f;
            width = screen.X / 60.0f * 9;
            critHeight = (screen.Y / 60) * 3;
            this.rockets2 = new Rectangle((int)(left), (int)(top), (int)width, (int)critHeight);

            top = (((screen.Y / 60f) * 36.0f) + screen.Y / 20.0f);
            this.shield2 = new Rectangle((int)(left), (int)top, (int)width, (int)critHeight);

            top = (((screen.Y / 60f) * 42.0f) + screen.Y / 20.0f);
            this.vials2[0] = new Rectangle((int)(left), (int)(top), (int)width, (int)critHeight);

            top = ((screen.Y / 60.0f) * 46.0f) + screen.Y / 20.0f;
            this.vials2[1] = new Rectangle((int)(left), (int)(top), (int)width, (int)critHeight);

            top = ((screen.Y / 60.0f) * 50.0f) + screen.Y / 20.0f;
            this.vials2[2] = new Rectangle((int)(left), (int)(top), (int)width, (int)critHeight);

            top = ((screen.Y / 60.0f) * 54.0f) + screen.Y / 20.0f;
            this.vials2[3] = new Rectangle((int)(left), (int)(top), (int)width, (int)critHeight);

            // The left edge is set 8/60 of the width from the right, so with a width of 6/60 the
            // right edge ends 2/60 from the area's right edge, mirroring life1.
            left = (screen.X - (screen.X / 60.0f) * 8f + difference);
            top = (screen.Y / 60.0f) * 7.0f + (screen.Y / 20);
            width = screen.X / 60.0f * 6;
            lifeHeight = (screen.Y / 10) * 4;
            this.life2 = new Rectangle((int)(left), (int)(top), (int)width, (int)lifeHeight);

            // Only allocated here; Update writes the fill rectangles each frame, and Draw writes
            // the remaining plate pieces.
            fills1 = new Rectangle[7];
            fills2 = new Rectangle[7];
            textBorder1 = new Rectangle[6];

            // Fixed base pieces of the two label plates, each screen.X / 45 wide and screen.Y / 11
            // tall. One sits at the left edge of the 4:3 area and the other at its right edge.
            left = 0.0f + difference;
            top = 0.0f + screen.Y / 20f;
            width = screen.X / 45f;
            critHeight = screen.Y / 11f;
            this.textBorder1[0] = new Rectangle((int)left, (int)top, (int)width, (int)critHeight);

            left = screen.X - (screen.X / 45f) + difference;
            this.textBorder1[3] = new Rectangle((int)left, (int)top, (int)width, (int)critHeight);
        }

        /// <summary>
        /// Declared without override, so calls made through a GameComponent reference reach the
        /// base Update rather than this method. The owner has to call it directly on this type for
        /// the bars and labels to change.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            float left, top;
            if (isActive && playerShip != null)
            {
                if (playerShip.Active)
                {
                    
                    // A horizontal bar grows rightward from a fixed left edge, and its width is
                    // screen.X / 1000 * value * 0.91, which assumes values up to 100. Example:
                    // screen.X 960 and 100 rockets give 0.96 * 91 = 87.36 pixels, and 50 rockets
                    // give 43.68.
                    left = (screen.X / 200f * 7f) + difference;
                    top= (((screen.Y / 120f) * 65.0f) + screen.Y/20.0f);
                    float critWidth = (screen.X / 1000f) * (playerShip.Rockets * 0.91f);
                    float critHeight = (screen.Y / 60.0f) * 2;
                    this.fills1[0] = new Rectangle((int)left, (int)top, (int)critWidth, (int)critHeight);

                    top = ((screen.Y / 120f) * 73.0f) + screen.Y / 20.0f;
                    critWidth = (screen.X / 1000f) * (playerShip.Energy * 0.91f);
                    this.fills1[1] = new Rectangle((int)left, (int)top, (int)critWidth, (int)critHeight);

                    top = ((screen.Y / 120f) * 85.0f) + screen.Y / 20.0f;
                    critWidth = (screen.X / 1000f) * (playerShip.RedEnergy * 0.91f);
                    this.fills1[2] = new Rectangle((int)left, (int)top, (int)critWidth, (int)critHeight);

                    top = ((screen.Y / 120f) * 93.0f) + screen.Y / 20.0f;
                    critWidth = (screen.X / 1000f) * (playerShip.BlueEnergy * 0.91f);
                    this.fills1[3] = new Rectangle((int)left, (int)top, (int)critWidth, (int)critHeight);

                    top = ((screen.Y / 120f) * 101.0f) + screen.Y / 20.0f;
                    critWidth = (screen.X / 1000f) * (playerShip.GreenEnergy * 0.91f);
                    this.fills1[4] = new Rectangle((int)left, (int)top, (int)critWidth, (int)critHeight);

                    top = ((screen.Y / 120f) * 109.0f) + screen.Y / 20f;
                    critWidth = (screen.X / 1000f) * (playerShip.YellowEnergy * 0.91f);
                    this.fills1[5] = new Rectangle((int)left, (int)top, (int)critWidth, (int)critHeight);

                    // The shield bar grows upward. Its bottom stays at screen.Y * 450 / 1000 +
                    // screen.Y / 20, while its top moves down by (100 - Shield) * 2.5 thousandths
                    // of screen.Y. Example with screen.Y 648: Shield 100 gives top 162 and height
                    // 162, and Shield 40 gives top 259.2 and height 64.8, both ending at 324.
                    left = ((screen.X / 120f) * 6.0f) + difference;
                    top = (screen.Y / 1000f) * (200.0f) + (screen.Y / 1000f) * ((100 - playerShip.Shield) * 2.5f) + (screen.Y / 20.0f);
                    critWidth = (screen.X / 120f) * 8f;
                    critHeight = (screen.Y / 1000f) * (playerShip.Shield * 2.5f);

                    this.fills1[6] = new Rectangle((int)left, (int)top, (int)critWidth, (int)critHeight);
                }
                if (playerShip2.Active)
                {
                    // Player 2's bars are anchored on the right. The left edge is pushed right by
                    // the unfilled part, so the right edge stays at the base plus 91 thousandths
                    // of screen.X. Example with screen.X 960: the base is 1000.8, 100 rockets span
                    // 1000.8 to 1088.16, and 50 rockets start at 1044.48 with the same right edge.
                    left = (screen.X - (screen.X / 6) + (screen.X / 400f) * 17f) + difference + (screen.X / 1000f) * ((100 - playerShip2.Rockets) * 0.91f);
                    top = ((screen.Y / 120) * 65) + screen.Y / 20f;
                    float critWidth = (screen.X / 1000f) * (playerShip2.Rockets * 0.91f);
                    float critHeight = (screen.Y / 60) * 2;
                    this.fills2[0] = new Rectangle((int)left, (int)top, (int)critWidth, (int)critHeight);

                    left = (screen.X - (screen.X / 6) + (screen.X / 400f) * 17f) + difference + (screen.X / 1000f) * ((100 - playerShip2.Energy) * 0.91f);
                    top = ((screen.Y / 120) * 73) + screen.Y / 20f;
                    critWidth = (screen.X / 1000f) * (playerShip2.Energy * 0.91f);
                    this.fills2[1] = new Rectangle((int)left, (int)top, (int)critWidth, (int)critHeight);

                    left = screen.X - (screen.X / 6f) + (screen.X / 400f) * 17f + difference + (screen.X / 1000f) * ((100 - playerShip2.RedEnergy) * 0.91f);
                    top = (screen.Y / 120f) * 85.0f + (screen.Y/20.0f);
                    critWidth = (screen.X / 1000f) * (playerShip2.RedEnergy * 0.91f);
                    this.fills2[2] = new Rectangle((int)left, (int)top, (int)critWidth, (int)critHeight);

                    left = (screen.X - (screen.X / 6) + (screen.X / 400f) * 17f) + difference + (screen.X / 1000f) * ((100 - playerShip2.BlueEnergy) * 0.91f);
                    top = ((screen.Y / 120) * 93) + screen.Y / 20f;
                    critWidth = (screen.X / 1000f) * (playerShip2.BlueEnergy * 0.91f);
                    this.fills2[3] = new Rectangle((int)left, (int)top, (int)critWidth, (int)critHeight);

                    left = (screen.X - (screen.X / 6) + (screen.X / 400f) * 17f) + difference + (screen.X / 1000f) * ((100 - playerShip2.GreenEnergy) * 0.91f);
                    top = ((screen.Y / 120) * 101) + screen.Y / 20f;
                    critWidth = (screen.X / 1000f) * (playerShip2.GreenEnergy * 0.91f);
                    this.fills2[4] = new Rectangle((int)left, (int)top, (int)critWidth, (int)critHeight);

                    left = (screen.X - (screen.X / 6) + (screen.X / 400f) * 17f) + difference + (screen.X / 1000f) * ((100 - playerShip2.YellowEnergy) * 0.91f);
                    top = ((screen.Y / 120) * 109) + screen.Y / 20f;
                    critWidth = ((screen.X / 1000f) * (playerShip2.YellowEnergy * 0.91f));
                    this.fills2[5] = new Rectangle((int)left , (int)top, (int)critWidth, (int)critHeight);

                    // The shield bar sits 3/60 of the width inside the right panel and uses the
                    // same bottom-anchored height rule as player 1.
                    left = screen.X - (screen.X / 6) + (screen.X / 60) * 3f + difference;
                    top = (screen.Y / 1000f) * (200) + (screen.Y / 1000f) * ((100 - playerShip2.Shield) * 2.5f) + (screen.Y/20.0f);
                    critWidth = (screen.X / 120) * 8;
                    critHeight = (screen.Y / 1000f) * (playerShip2.Shield * 2.5f);
                    this.fills2[6] = new Rectangle((int) left, (int)top, (int)critWidth, (int)critHeight);
                }

                // The timer is reset to zero rather than reduced by one second, so refreshes come
                // just over one second apart and any surplus time is dropped.
                timer += (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (timer > 1.0f)
                {
                    // The casts truncate scores toward zero. Player 2's number comes before its
                    // label so that the text reads toward the centre of the screen.
                    this.p1Lives = "Lives   " + playerShip.Lives;
                    this.p1Score = "Score   " + (int)this.Score1;
                    this.p2Lives = playerShip2.Lives + "   Lives";
                    this.p2Score = (int)this.Score2 + "   Score";
                    timer = 0.0f;
                }
            }
        }

        /// <summary>
        /// Disposes the sprite batch and every loaded texture, then takes the component out of
        /// Game.Components. After this call Draw must not run again, because it would use the
        /// disposed objects.
        /// </summary>
        public void UnloadContent()
        {
            spriteBatch.Dispose();
            this.bordertextureright.Dispose();
            this.bordertextureleft.Dispose();
            this.vial.Dispose();
            this.vialR.Dispose();
            this.vialL.Dispose();
            this.fill.Dispose();
            this.leftTextBorderBase.Dispose();
            this.leftTextBorderMiddle.Dispose();
            this.leftTextBorderEnd.Dispose();
            this.rightTextBorderBase.Dispose();
            this.rightTextBorderMiddle.Dispose();
            this.rightTextBorderEnd.Dispose();

            // Removing the component from the collection stops the game from calling its Draw on
            // later frames.
            this.Game.Components.Remove(this);
        }

        /// <summary>
        /// Draw order matters, because with deferred sorting each piece covers the pieces drawn
        /// before it.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            if (isActive && playerShip != null)
            {
                // Deferred mode draws the sprites in the order they were submitted, and
                // NonPremultiplied blends the textures as straight-alpha images.
                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
                spriteBatch.Draw(this.bordertextureleft, border[0], Color.White);
                spriteBatch.Draw(this.bordertextureright, border[1], Color.White);
                // Every fill uses the same texture, tinted per resource, and the fills are drawn
                // before the vial frames so that the frames lie on top of them.
                if (playerShip.Active)
                {
                    this.spriteBatch.Draw(fill, fills1[0], Color.Orange);
                    this.spriteBatch.Draw(fill, fills1[1], new Color(255, 0, 255));
                    this.spriteBatch.Draw(fill, fills1[2], new Color(255, 100, 100));
                    this.spriteBatch.Draw(fill, fills1[3], new Color(100, 100, 255));
                    this.spriteBatch.Draw(fill, fills1[4], new Color(100, 255, 100));
                    this.spriteBatch.Draw(fill, fills1[5], new Color(255, 255, 100));
                    this.spriteBatch.Draw(fill, fills1[6], Color.White);
                }
                if (playerShip2.Active)
                {
                    this.spriteBatch.Draw(fill, fills2[0], Color.Orange);
                    this.spriteBatch.Draw(fill, fills2[1], new Color(255, 0, 255));
                    this.spriteBatch.Draw(fill, fills2[2], new Color(255, 100, 100));
                    this.spriteBatch.Draw(fill, fills2[3], new Color(100, 100, 255));
                    this.spriteBatch.Draw(fill, fills2[4], new Color(100, 255, 100));
                    this.spriteBatch.Draw(fill, fills2[5], new Color(255, 255, 100));
                    this.spriteBatch.Draw(fill, fills2[6], Color.White);
                }
                // Player 1's frames use vialR and player 2's use vialL, and the life columns use
                // vial. All of them are drawn untinted.
                this.spriteBatch.Draw(vialR, vials1[0], Color.White);
                this.spriteBatch.Draw(vialR, vials1[1], Color.White);
                this.spriteBatch.Draw(vialR, vials1[2], Color.White);
                this.spriteBatch.Draw(vialR, vials1[3], Color.White);

                this.spriteBatch.Draw(vialL, vials2[0], Color.White);
                this.spriteBatch.Draw(vialL, vials2[1], Color.White);
                this.spriteBatch.Draw(vialL, vials2[2], Color.White);
                this.spriteBatch.Draw(vialL, vials2[3], Color.White);
                this.spriteBatch.Draw(vial, life1, Color.White);

                this.spriteBatch.Draw(vialR, rockets1, Color.White);
                this.spriteBatch.Draw(vialR, shield1, Color.White);


                this.spriteBatch.Draw(vial, life2, Color.White);
                this.spriteBatch.Draw(vialL, rockets2, Color.White);
                this.spriteBatch.Draw(vialL, shield2, Color.White);

                float left;
                float top = 0.0f + screen.Y / 20f;        
                left = ((screen.X / 45.0f) + difference);
                // The middle plate piece starts at the base piece's right edge and stretches to
                // the measured score width plus 1.5 units, scaled. The plate therefore grows with
                // the number of digits in the score.
                float width = (spriteFont2.MeasureString(p1Score).X + 1.5f) * scale;
                float critHeight = screen.Y / 11;
                this.textBorder1[1] = new Rectangle((int)left, (int)top, (int)width, (int)critHeight);
                this.spriteBatch.Draw(this.leftTextBorderMiddle, textBorder1[1], Color.White);

                // The arrow starts 1.0 scaled units past the text instead of 1.5, so it overlaps
                // the middle piece by half a unit times scale.
                left = ((screen.X / 45.0f) + (spriteFont2.MeasureString(p1Score).X + 1.0f) * scale + difference);
                width = screen.X / 15;
                this.textBorder1[2] = new Rectangle((int)left, (int)top, (int)width, (int)critHeight);
                this.spriteBatch.Draw(this.leftTextBorderEnd, textBorder1[2], Color.White);

                // The base piece is drawn last of the three, so it covers the start of the middle
                // piece.
                this.spriteBatch.Draw(this.leftTextBorderBase, textBorder1[0], Color.White);

                // The text starts at 1/60 of the width, which is inside the base piece that ends
                // at 1/45.
                left = (screen.X / 60.0f) + difference;
                this.spriteBatch.DrawString(spriteFont2, p1Score, new Vector2(left, top), new Color(78, 128, 112), 0, Vector2.Zero, scale, SpriteEffects.None, 0);

                // LineSpacing / 3 is integer division, and only that term is scaled. Example:
                // LineSpacing 20 and scale 1.6 give 20 + 6 * 1.6 + 32.4 = 62.
                top = spriteFont2.LineSpacing + (spriteFont2.LineSpacing/3) * scale + screen.Y / 20.0f;
                this.spriteBatch.DrawString(spriteFont2, p1Lives, new Vector2(left, top), new Color(78, 128, 112), 0, Vector2.Zero, scale, SpriteEffects.None, 0);

                top = screen.Y / 20f;
                // This mirrors the left plate: the middle piece ends exactly where the fixed base
                // piece textBorder1[3] begins, at screen.X - screen.X / 45 + difference.
                left = screen.X - (spriteFont2.MeasureString(p2Score).X + 1.5f) * scale - (screen.X / 45.0f) + difference;
                width = (spriteFont2.MeasureString(p2Score).X + 1.5f) * scale;
                this.textBorder1[4] = new Rectangle((int)left, (int)top, (int)width, (int)critHeight);
                this.spriteBatch.Draw(this.rightTextBorderMiddle, textBorder1[4], Color.White);

                // The arrow ends 0.75 scaled units inside the middle piece's left edge, so the two
                // pieces overlap.
                left = screen.X - (spriteFont2.MeasureString(p2Score).X + 0.75f) * scale - (screen.X / 45.0f) - (screen.X / 15) + difference;
                width = screen.X / 15;
                this.textBorder1[5] = new Rectangle((int)left, (int)top, (int)width, (int)critHeight);
                this.spriteBatch.Draw(this.rightTextBorderEnd, textBorder1[5], Color.White);

                this.spriteBatch.Draw(this.rightTextBorderBase, textBorder1[3], Color.White);

                // The score text starts at the middle piece's left edge, which right-aligns it
                // against the base piece.
                left = screen.X - (spriteFont2.MeasureString(p2Score).X + 1.5f) * scale - (screen.X / 45.0f) + difference;
                this.spriteBatch.DrawString(spriteFont2, p2Score, new Vector2(left, top), new Color(78, 128, 112), 0, Vector2.Zero, scale, SpriteEffects.None, 0);

                // The lives line reuses the score's left position and the same line offset as
                // player 1.
                top = spriteFont2.LineSpacing + (spriteFont2.LineSpacing/3) * scale + screen.Y / 20f;
                this.spriteBatch.DrawString(spriteFont2, p2Lives, new Vector2(left, top), new Color(78, 128, 112), 0, Vector2.Zero, scale, SpriteEffects.None, 0);


                int val;
                Vector2 textPosition = Vector2.Zero;



                // Player 1's readouts are centred on a column at 17/240 of the width. Example: 68
                // + 160 = 228 pixels. Each readout shares the vertical position of its bar.
                if (playerShip.Active)
                {
                    val = playerShip.Rockets;
                    // The numbers are centred on a fixed column by subtracting half the string
                    // width, at the scale it is drawn with.
                    textPosition.X = (screen.X / 240f) * 17f + difference - spriteFont.MeasureString(val.ToString()).X * scale / 2.0f;
                    textPosition.Y = (screen.Y / 120f) * 65.0f + screen.Y / 20f;
                    spriteBatch.DrawString(spriteFont, val.ToString(), textPosition, Color.LightGray, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);

                    // The cast truncates the value toward zero before display, so the number can
                    // read one lower than a value just short of the next whole number.
                    val = (int)playerShip.Energy;
                    textPosition.X = (screen.X / 240f) * 17f + difference - spriteFont.MeasureString(val.ToString()).X * scale / 2.0f;
                    textPosition.Y = (screen.Y / 120f) * 73.0f + screen.Y / 20f;
                    spriteBatch.DrawString(spriteFont, val.ToString(), textPosition, Color.LightGray, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);

                    val = playerShip.RedEnergy;
                    textPosition.X = (screen.X / 240f) * 17f + difference - spriteFont.MeasureString(val.ToString()).X * scale / 2.0f;
                    textPosition.Y = (screen.Y / 120f) * 85.0f + screen.Y / 20f;
                    spriteBatch.DrawString(spriteFont, val.ToString(), textPosition, Color.LightGray, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);

                    val = playerShip.BlueEnergy;
                    textPosition.X = (screen.X / 240f) * 17f + difference - spriteFont.MeasureString(val.ToString()).X * scale / 2.0f;
                    textPosition.Y = (screen.Y / 120f) * 93.0f + screen.Y / 20f;
                    spriteBatch.DrawString(spriteFont, val.ToString(), textPosition, Color.LightGray, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);

                    val = playerShip.GreenEnergy;
                    textPosition.X = (screen.X / 240f) * 17f + difference - spriteFont.MeasureString(val.ToString()).X * scale / 2.0f;
                    textPosition.Y = (screen.Y / 120f) * 101.0f + screen.Y / 20f;
                    spriteBatch.DrawString(spriteFont, val.ToString(), textPosition, Color.LightGray, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);

                    val = playerShip.YellowEnergy;
                    textPosition.X = (screen.X / 240f) * 17f + difference - spriteFont.MeasureString(val.ToString()).X * scale / 2.0f;
                    textPosition.Y = (screen.Y / 120f) * 109.0f + screen.Y / 20f;
                    spriteBatch.DrawString(spriteFont, val.ToString(), textPosition, Color.LightGray, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);

                    // The shield number uses the second font and sits at row 56/120, above the bar
                    // rows.
                    val = (int)playerShip.Shield;
                    textPosition.X = (screen.X / 240f) * 17f + difference - spriteFont2.MeasureString(val.ToString()).X * scale / 2.0f;
                    textPosition.Y = (screen.Y / 120f) * 56.0f + screen.Y / 20f;
                    spriteBatch.DrawString(spriteFont2, val.ToString(), textPosition, Color.LightGray, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
                }
                if (playerShip2.Active)
                {
                    val = playerShip2.Rockets;
                    // Player 2's readouts are centred on a column 21/240 of the width in from the
                    // area's right edge. Example: 960 + 160 - 84 = 1036.
                    textPosition.X = screen.X + difference - (screen.X / 240f) * 21f - spriteFont.MeasureString(val.ToString()).X * scale / 2.0f;
                    textPosition.Y = (screen.Y / 120f) * 65.0f + screen.Y/ 20f;
                    spriteBatch.DrawString(spriteFont, val.ToString(), textPosition, Color.LightGray, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);

                    val = (int)playerShip2.Energy;
                    textPosition.X = screen.X + difference - (screen.X / 240f) * 21f - spriteFont.MeasureString(val.ToString()).X * scale / 2.0f;
                    textPosition.Y = (screen.Y / 120f) * 73.0f + screen.Y / 20f;
                    spriteBatch.DrawString(spriteFont, val.ToString(), textPosition, Color.LightGray, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);

                    val = playerShip2.RedEnergy;
                    textPosition.X = screen.X + difference - (screen.X / 240f) * 21f - spriteFont.MeasureString(val.ToString()).X * scale / 2.0f;
                    textPosition.Y = (screen.Y / 120f) * 85.0f + screen.Y / 20f;
                    spriteBatch.DrawString(spriteFont, val.ToString(), textPosition, Color.LightGray, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);

                    val = playerShip2.BlueEnergy;
                    textPosition.X = screen.X + difference - (screen.X / 240f) * 21f - spriteFont.MeasureString(val.ToString()).X * scale / 2.0f;
                    textPosition.Y = (screen.Y / 120f) * 93.0f + screen.Y / 20f;
                    spriteBatch.DrawString(spriteFont, val.ToString(), textPosition, Color.LightGray, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);

                    val = playerShip2.GreenEnergy;
                    textPosition.X = screen.X + difference - (screen.X / 240f) * 21f - spriteFont.MeasureString(val.ToString()).X * scale / 2.0f;
                    textPosition.Y = (screen.Y / 120f) * 101.0f + screen.Y / 20f;
                    spriteBatch.DrawString(spriteFont, val.ToString(), textPosition, Color.LightGray, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);

                    val = playerShip2.YellowEnergy;
                    textPosition.X = screen.X + difference - (screen.X / 240f) * 21f - spriteFont.MeasureString(val.ToString()).X * scale / 2.0f;
                    textPosition.Y = (screen.Y / 120f) * 109.0f + screen.Y / 20f;
                    spriteBatch.DrawString(spriteFont, val.ToString(), textPosition, Color.LightGray, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);

                    val = (int)playerShip2.Shield;
                    // The shield number uses a column 23/240 in from the right edge, so with the
                    // example numbers it is centred at 1028.
                    textPosition.X = screen.X + difference - (screen.X / 240f) * 23f - spriteFont2.MeasureString(val.ToString()).X * scale / 2.0f;
                    textPosition.Y = (screen.Y / 120f) * 56.0f + screen.Y / 20f;
                    spriteBatch.DrawString(spriteFont2, val.ToString(), textPosition, Color.LightGray, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);

                }
                // End submits the whole batch. Nothing drawn in this method appears until this
                // call.
                spriteBatch.End();
            }
        }
    }
}
