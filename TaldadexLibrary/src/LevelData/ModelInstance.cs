using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using TaldadexLibrary;

namespace TaldaDexLibrary.LevelData
{
    /// <summary>
    /// ModelInstance represents one instanced model in the map.
    /// </summary>
    public class ModelInstance
    {
        //---------|Members|---------\\
        List<TechniqueSettings> technique;
        /// <summary>
        /// Loaded from asset in the constructor.
        /// </summary>
        Model model;
        /// <summary>
        /// Loaded and initialized only when TechniqueType is 1; null otherwise.
        /// </summary>
        InstancedModel instancedModel;
        int id;
        int techType;
        //-------|Properties|--------\\
        public List<TechniqueSettings> TechniqueSettings { get { return technique; } set { technique = value; } }
        public Model Model { get { return model; } set { model = value; } }
        public InstancedModel ModelB { get { return instancedModel; } set { instancedModel = value; } }
        public int ModelID { get { return id; } set { id = value; } }
        public int TechniqueType { get { return techType; } set { techType = value; } }

    //----------|Methods|-----------\\
        /// <summary>
        /// Create a new instanced model
        /// </summary>
        /// <param name="content">Content manager for loading content</param>
        /// <param name="id">Unique ID for the object</param>
        /// <param name="asset">Filepath of the base model</param>
        /// <param name="technique">Technique settings of the model; the first entry's TechniqueType selects the technique (1 also loads the instanced model)</param>
        /// <param name="device">Graphics device used to initialize the instanced model</param>
        public ModelInstance(ContentManager content, int id, string asset, List<TechniqueSettings> technique, GraphicsDevice device) {
            // Reads entry 0 first, so an empty list throws ArgumentOutOfRangeException and a null
            // one NullReferenceException.
            TechniqueType = technique[0].TechniqueType;
            // Keeps the caller's list object, not a copy; loaded textures and any entries added
            // below show up in the caller's list.
            TechniqueSettings = technique;
            // Runs before the ID 54 additions, so only the entries passed in get map names loaded.
            for (int x = 0; x < TechniqueSettings.Count; x++) {
                TechniqueSettings[x].TextureMap = content.Load<Texture2D>(TechniqueSettings[x].TextureMapName);
                TechniqueSettings[x].SpecularMap = content.Load<Texture2D>(TechniqueSettings[x].SpecularMapName);
            }
            ModelID = id;
            // ContentManager caches by asset name, so repeated names return the same loaded
            // object.
            Model = content.Load<Model>(asset);
            if (TechniqueType == 1) {
                // Second asset is the same path with "B" appended, e.g. "Models\Ship" becomes
                // "Models\ShipB".
                ModelB = content.Load<InstancedModel>(asset + "B");
                ModelB.Initialize(device);
            }
            if (ModelID == 54) {
                // With one entry passed in, the three added entries land at indices 1, 2 and 3;
                // they get only a TextureMap, no specular map.
                TechniqueSettings.Add(new TechniqueSettings());
                TechniqueSettings[1].TextureMap = content.Load<Texture2D>(@"Textures\Spinner\SpinnerTexture2");
                TechniqueSettings.Add(new TechniqueSettings());
                TechniqueSettings[2].TextureMap = content.Load<Texture2D>(@"Textures\Spinner\SpinnerTexture3");
                TechniqueSettings.Add(new TechniqueSettings());
                TechniqueSettings[3].TextureMap = content.Load<Texture2D>(@"Textures\Spinner\SpinnerTexture4");
            }
        }
    }
}
