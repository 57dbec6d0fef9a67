using System.Collections.Generic;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Graphics;

namespace TaldadexLibrary
{
	/// <summary>
	/// Stores the data to be used as placeholder object for the loaded projectile
	/// </summary>
	public class ProjectileData
	{
		#region Fields and Properties

		/// <summary>
		/// This ID is used as an index into the projectiles array, so each value must be unique and
		/// fall within that array's bounds.
		/// </summary>
		private int projectileTypeID;
		/// <summary>
		/// This corresponds to the position in the array of the projectile
		/// in the projectiles array in the Effect Bank
		/// </summary>
		public int ProjectileTypeID
		{
			get { return projectileTypeID; }
			set { projectileTypeID = value; }
		}

		private string projectileAssetName;
		/// <summary>
		/// Name of the asset to be loaded
		/// </summary>
		public string ProjectileAssetName
		{
			get { return projectileAssetName; }
			set { projectileAssetName = value; }
		}

		private int projectileDamage;
		/// <summary>
		/// Damage done by the projectile
		/// </summary>
		public int ProjectileDamage
		{
			get { return projectileDamage; }
			set { projectileDamage = value; }
		}

		private float projectileScale;
		/// <summary>
		/// The projectiles scale
		/// </summary>
		public float ProjectileScale
		{
			get { return projectileScale; }
			set { projectileScale = value; }
		}

		private int projType;
		/// <summary>
		/// The projectile type (0=planar, 1=rotating, 2=jumping texture, 3=jumping rotating)
		/// </summary>
		public int ProjType
		{
			get { return projType; }
			set { projType = value; }
		}

		private Vector3 projectileRotation;
		/// <summary>
		/// The direction the projectile travels in
		/// </summary>
		public Vector3 ProjectileRotation
		{
			get { return projectileRotation; }
			set { projectileRotation = value; }
		}

		private List<TechniqueSettings> techniqueSettings;
		/// <summary>
		/// A list of settings that indicate the effect and the technique to use for it
		/// </summary>
		public List<TechniqueSettings> TechniqueSettings
		{
			get { return techniqueSettings; }
			set { techniqueSettings = value; }
		}

		#endregion
	}

	/// <summary>
	/// Content reader for projectile data
	/// </summary>
	public class ProjectileDataContentReader : ContentTypeReader<ProjectileData>
	{
		/// <summary>
		/// Reads the contents of the intermediate file and passes
		/// them to the ProjectileData structure
		/// </summary>
		/// <param name="input">Input file containing the configurations</param>
		/// <param name="existingInstance">Used for appending data to an existing file
		/// Not Currently Used</param>
		/// <returns></returns>
		protected override ProjectileData Read(ContentReader input,
									 ProjectileData existingInstance)
		{
			// A fresh instance is always built, so existingInstance is ignored and any data it
			// holds is discarded.
			ProjectileData pd = new ProjectileData();

			// The reads must stay in exactly the order the content writer emitted them: int,
			// string, int, float, int, Vector3, then the list. Changing the order or a type on
			// either side shifts every later field and corrupts the read or throws.
			pd.ProjectileTypeID = input.ReadInt32();
			pd.ProjectileAssetName = input.ReadString();
			pd.ProjectileDamage = input.ReadInt32();
			pd.ProjectileScale = input.ReadSingle();
			// The value is stored without any range check, so a number outside 0 to 3 passes
			// through unchanged to whatever code uses it.
			pd.ProjType = input.ReadInt32();
			pd.ProjectileRotation = input.ReadVector3();
			// ReadObject resolves the list through its own registered reader, so a
			// TechniqueSettings reader must be available at runtime. It can return null if a null
			// list was written.
			pd.TechniqueSettings = input.ReadObject<List<TechniqueSettings>>();

			return pd;
		}
	}
}
