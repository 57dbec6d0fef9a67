/*
 * Builds a MiniLevel from compiled content by reading only its emitter list; models, timers and
 * flags keep their defaults until LoadContent runs.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public class MiniLevelContentReader : ContentTypeReader<MiniLevel>
    {
        protected override MiniLevel Read(ContentReader input, MiniLevel existingInstance)
        {
            MiniLevel miniLevel = new MiniLevel();

            miniLevel.Emitters = input.ReadObject<List<Emitters>>();

            return miniLevel;
        }
    }
}
