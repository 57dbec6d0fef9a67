/*
 * Builds a new PlayerShip from compiled content, reading the model asset name, then the scale,
 * then the technique settings list; the existing instance is ignored.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using SkinnedModel;
using System.Collections.Generic;

namespace TaldadexLibrary
{
    public class PlayerDataContentReader : ContentTypeReader<PlayerShip>
    {
        protected override PlayerShip Read(ContentReader input, PlayerShip existingInstance)
        {
            PlayerShip playerShip= new PlayerShip();
            playerShip.ModelAssetName = input.ReadString();
            playerShip.Scale = input.ReadSingle();

            playerShip.TechniqueSettings =
                input.ReadObject<List<TechniqueSettings>>();

            return playerShip;
        }
    }
}
