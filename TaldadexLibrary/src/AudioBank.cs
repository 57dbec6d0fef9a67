using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
	/// <summary>
	/// Class to hold sound and music assets
	/// </summary>
	public class AudioBank
	{
		#region Sound Effects

		#region Fields

		private SoundEffect laser;
		private SoundEffect flame;
		private SoundEffect bigCannon;
		private SoundEffect tankShot;
		private SoundEffect wind;
		private SoundEffect chopper;
		private SoundEffect chaingun;
		private SoundEffect explosion;
		private SoundEffect mechExplosion;
		private SoundEffect playerShot;
		private SoundEffect largeExplosion;
		private SoundEffect playerHit;
		private SoundEffect blowUp;
		private SoundEffect missile;
		private SoundEffect torpedo;
		private SoundEffect balls;
		private SoundEffect pulseAttack;
		private SoundEffect ballBurst;
		private SoundEffect pulseDeath;
		private SoundEffect flayer;
		private SoundEffect swing;
		private SoundEffect alienLDeath;
		private SoundEffect shocker;

		#endregion

		#region Properties

		/// <summary>
		/// Laser sound
		/// </summary>
		public SoundEffect Laser
		{
			get { return laser; }
			set { laser = value; }
		}

		/// <summary>
		/// Flame sound
		/// </summary>
		public SoundEffect Flame
		{
			get { return flame; }
			set { flame = value; }
		}

		/// <summary>
		/// Big Cannon sound
		/// </summary>
		public SoundEffect BigCannon
		{
			get { return bigCannon; }
			set { bigCannon = value; }
		}

		/// <summary>
		/// Tank's shot sound
		/// </summary>
		public SoundEffect TankShot
		{
			get { return tankShot; }
			set { tankShot = value; }
		}

		/// <summary>
		/// Wind sound
		/// </summary>
		public SoundEffect Wind
		{
			get { return wind; }
			set { wind = value; }
		}

		/// <summary>
		/// Chopper sound
		/// </summary>
		public SoundEffect Chopper
		{
			get { return chopper; }
			set { chopper = value; }
		}

		/// <summary>
		/// Chaingun sound
		/// </summary>
		public SoundEffect Chaingun
		{
			get { return chaingun; }
			set { chaingun = value; }
		}

		/// <summary>
		/// Explosion sound
		/// </summary>
		public SoundEffect Explosion
		{
			get { return explosion; }
			set { explosion = value; }
		}

		/// <summary>
		/// Mech Explosion sound
		/// </summary>
		public SoundEffect MechExplosion
		{
			get { return mechExplosion; }
			set { mechExplosion = value; }
		}

		/// <summary>
		/// Mech shot sound
		/// </summary>
		public SoundEffect PlayerShot
		{
			get { return playerShot; }
			set { playerShot = value; }
		}

		/// <summary>
		/// Large Explosion sound
		/// </summary>
		public SoundEffect LargeExplosion
		{
			get { return largeExplosion; }
			set { largeExplosion = value; }
		}

		/// <summary>
		/// Mech hit sound
		/// </summary>
		public SoundEffect PlayerHit
		{
			get { return playerHit; }
			set { playerHit = value; }
		}

		/// <summary>
		/// Dodger Blimp Explosion
		/// </summary>
		public SoundEffect BlowUp
		{
			get { return blowUp; }
			set { blowUp = value; }
		}

		/// <summary>
		/// Airship Missile Sound
		/// </summary>
		public SoundEffect Missile
		{
			get { return missile; }
			set { missile = value; }
		}

		/// <summary>
		/// Airship Torpedo Sound
		/// </summary>
		public SoundEffect Torpedo
		{
			get { return torpedo; }
			set { torpedo = value; }
		}

		/// <summary>
		/// Balls sound
		/// </summary>
		public SoundEffect Balls
		{
			get { return balls; }
			set { balls = value; }
		}

		/// <summary>
		/// Pulse Attack
		/// </summary>
		public SoundEffect PulseAttack
		{
			get { return pulseAttack; }
			set { pulseAttack = value; }
		}

		/// <summary>
		/// Ball Burst
		/// </summary>
		public SoundEffect BallBurst
		{
			get { return ballBurst; }
			set { ballBurst = value; }
		}

		/// <summary>
		/// Pulse Death
		/// </summary>
		public SoundEffect PulseDeath
		{
			get { return pulseDeath; }
			set { pulseDeath = value; }
		}

		/// <summary>
		/// Flayer
		/// </summary>
		public SoundEffect Flayer
		{
			get { return flayer; }
			set { flayer = value; }
		}

		/// <summary>
		/// Knife Swing
		/// </summary>
		public SoundEffect Swing
		{
			get { return swing; }
			set { swing = value; }
		}

		/// <summary>
		/// Alien L Death
		/// </summary>
		public SoundEffect AlienLDeath
		{
			get { return alienLDeath; }
			set { alienLDeath = value; }
		}

		/// <summary>
		/// Shocker
		/// </summary>
		public SoundEffect Shocker
		{
			get { return shocker; }
			set { shocker = value; }
		}

		#endregion

		#endregion

		#region Music

		#region Fields

		private Song creepyMusic;

		#endregion

		#region Properties

		/// <summary>
		/// Background music
		/// </summary>
		public Song CreepyMusic
		{
			get { return creepyMusic; }
			set { creepyMusic = value; }
		}

		#endregion

		#endregion

		#region Audio Toggles

		#region Fields

		/// <summary>
		/// MusicToggle is the user's setting, while Music records whether playback is currently
		/// running. Callers are expected to check both before starting or stopping a song. Nothing
		/// in this class keeps the two in step.
		/// </summary>
		private bool musicToggle = true;
		/// <summary>
		/// Global toggle that controls whether music is played (on by default)
		/// </summary>
		public bool MusicToggle
		{
			get { return musicToggle; }
			set { musicToggle = value; }
		}

		private bool soundToggle = true;
		/// <summary>
		/// Global toggle that controls whether sounds are played (on by default)
		/// </summary>
		public bool SoundToggle
		{
			get { return soundToggle; }
			set { soundToggle = value; }
		}

		private bool music = false;
		/// <summary>
		/// Control whether music is currently playing (off by default)
		/// </summary>
		public bool Music
		{
			get { return music; }
			set { music = value; }
		}

		#endregion

		#endregion

		#region Public Methods

		/// <summary>
		/// The constructor leaves every asset null and both toggles on. LoadContent has to run
		/// before any sound property is used.
		/// </summary>
		public AudioBank() { }

		/// <summary>
		/// Load the audio content
		/// </summary>
		/// <param name="content"></param>
		public void LoadContent(ContentManager content)
		{
			// Every asset name is relative to the content manager's root directory, so each one
			// must match a compiled asset there or Load throws. The content manager keeps loaded
			// assets cached, so calling this a second time with the same manager returns the same
			// instances instead of reading the files again.
			Explosion = content.Load<SoundEffect>("Audio\\Explosion2");
			// The numbering is crossed on purpose or by accident: Explosion gets "Explosion2" and
			// MechExplosion gets "Explosion1". Renaming either asset means checking both lines.
			MechExplosion = content.Load<SoundEffect>("Audio\\Explosion1");
			PlayerShot = content.Load<SoundEffect>("Audio\\PlayerShot");
			LargeExplosion = content.Load<SoundEffect>("Audio\\LargeExplosion");
			// This is the only Song in the bank. Songs are streamed through MediaPlayer rather
			// than played as sound effect instances.
			CreepyMusic = content.Load<Song>("Audio\\Akujin-Taldadex");
			PlayerHit = content.Load<SoundEffect>("Audio\\PlayerHit");
			Laser = content.Load<SoundEffect>("Audio\\Laser");
			Flame = content.Load<SoundEffect>("Audio\\Flame");
			BigCannon = content.Load<SoundEffect>("Audio\\BigCannon");
			TankShot = content.Load<SoundEffect>("Audio\\TankShot");
			Wind = content.Load<SoundEffect>("Audio\\Wind");
			Chopper = content.Load<SoundEffect>("Audio\\Chopper");
			Chaingun = content.Load<SoundEffect>("Audio\\Chaingun");
			BlowUp = content.Load<SoundEffect>("Audio\\BlowUp");
			Missile = content.Load<SoundEffect>("Audio\\Missile");
			Torpedo = content.Load<SoundEffect>("Audio\\Torpedo");
			Balls = content.Load<SoundEffect>("Audio\\Balls");
			PulseAttack = content.Load<SoundEffect>("Audio\\PulseAttack");
			BallBurst = content.Load<SoundEffect>("Audio\\BallBurst");
			PulseDeath = content.Load<SoundEffect>("Audio\\PulseDeath");
			Flayer = content.Load<SoundEffect>("Audio\\Flayer");
			Swing = content.Load<SoundEffect>("Audio\\Swing");
			AlienLDeath = content.Load<SoundEffect>("Audio\\AlienLDeath");
			Shocker = content.Load<SoundEffect>("Audio\\Shocker");
		}

		/// <summary>
		/// Unload the audio content
		/// </summary>
		public void UnloadContent()
		{
			// This must run only after LoadContent has succeeded. Any property still null, or set
			// to null through its setter, throws NullReferenceException here, and the remaining
			// assets are left undisposed.
			Explosion.Dispose();
			MechExplosion.Dispose();
			PlayerShot.Dispose();
			LargeExplosion.Dispose();
			// Dispose the music only after playback has stopped. This method does not touch
			// MediaPlayer or the Music flag.
			CreepyMusic.Dispose();
			PlayerHit.Dispose();
			Laser.Dispose();
			Flame.Dispose();
			BigCannon.Dispose();
			TankShot.Dispose();
			Wind.Dispose();
			Chopper.Dispose();
			Chaingun.Dispose();
			BlowUp.Dispose();
			Missile.Dispose();
			Torpedo.Dispose();
			Balls.Dispose();
			PulseAttack.Dispose();
			BallBurst.Dispose();
			PulseDeath.Dispose();
			Flayer.Dispose();
			Swing.Dispose();
			AlienLDeath.Dispose();
			Shocker.Dispose();
		}

		#endregion
	}
}
