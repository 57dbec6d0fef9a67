/*
 * Rebuilds a ShipInstance from compiled content by reading a Vector3 position and then a float
 * spawn time. It ignores existingInstance and always returns a new object.
 */
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class ShipInstanceContentReader : ContentTypeReader<ShipInstance>
    {
        protected override ShipInstance Read(ContentReader input, ShipInstance existingInstance)
        {
            ShipInstance instance = new ShipInstance();
            instance.iData.Position = input.ReadVector3();
            instance.iData.SpawnTime = input.ReadSingle();
            return instance;
        }
    }
}
