/*
 * Creates and holds the game's particle systems as one set of XNA game components. The constructor
 * builds each concrete system from the shared Game and ContentManager, gives it a DrawOrder layer
 * and adds it to game.Components, so the game's component loop updates and draws it from then on.
 * Gameplay code reaches a system through its property to emit particles; each property only reads
 * or writes a private field. Each frame the owner calls Draw to pass the current view and
 * projection matrices to the systems, and UnloadContent disposes them at shutdown. Both methods
 * walk the same list of systems the constructor created and depend on each of those fields still
 * holding a non-null instance.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace TaldadexLibrary
{
    /// <summary>
    /// A plain holder class: it is not a game component itself and has no Update, so it does no
    /// per-frame work beyond the camera hand-off in Draw. The systems it creates keep running
    /// through game.Components whether or not this object is still referenced, so lifetime is
    /// managed by the game's component collection plus an explicit UnloadContent call, not by this
    /// instance.
    /// </summary>
    public class Particles
    {
        #region Particle system declarations
        /// <summary>
        /// The first six systems are the only ones the constructor creates and configures in a
        /// single block before adding them to game.Components together; every later system is
        /// created, given its DrawOrder and added one at a time. The end result is the same six
        /// registered components either way.
        /// </summary>
        ParticleSystem weaponSmokeParticles;
        /// <summary>
        /// Engine flame systems, including the enemy variant below, are placed at DrawOrder 100 by
        /// the constructor, so they are drawn before the 200 and 300 layers.
        /// </summary>
        ParticleSystem engineFlameParticles;
        ParticleSystem enemyEngineFlameParticles;
        /// <summary>
        /// Smoke trail and plain smoke share DrawOrder 300 with weapon smoke, the layer most
        /// smoke-like systems in this class use.
        /// </summary>
        ParticleSystem smokeTrailParticles;
        ParticleSystem explosionParticles;
        ParticleSystem smokeParticles;
        /// <summary>
        /// Systems from here on are each assigned in the constructor and then read again, in the
        /// same declaration order, by UnloadContent and Draw. Keeping that order consistent across
        /// the three places makes a missing entry easy to spot when a system is added or removed.
        /// </summary>
        ParticleSystem shockerBulletParticles;
        ParticleSystem jetEngineParticles;
        ParticleSystem chaingunParticles;
        /// <summary>
        /// Chaingun smoke is layered at 300, one step after the chaingun system itself at 200, so
        /// within a frame the smoke is drawn after the shots it belongs with.
        /// </summary>
        ParticleSystem chaingunSmokeParticles;
        ParticleSystem bigEngineParticles;
        ParticleSystem whiteSpotParticles;
        /// <summary>
        /// The two beam systems use DrawOrder 100, the same early layer as the engine flames,
        /// explosions and energy balls.
        /// </summary>
        ParticleSystem beamParticles;
        ParticleSystem beam2Particles;
        /// <summary>
        /// The punisher ball systems (this one, the 2, 3 and 4 variants) all sit at DrawOrder 200,
        /// while their trails system is set to 300 and so is drawn after them.
        /// </summary>
        ParticleSystem punisherBallsParticles;
        ParticleSystem punisherBalls2Particles;
        ParticleSystem photonTorpedoParticles;
        /// <summary>
        /// The torpedo projectile and trail use DrawOrder 200, but the torpedo explosion is set to
        /// 100, so the explosion is drawn before the torpedo particles in the same frame.
        /// </summary>
        ParticleSystem torpedoTrailParticles;
        ParticleSystem torpedoExplosionParticles;
        /// <summary>
        /// Generic bullet hit and player hit effects share layer 200 with the coloured bullet hit
        /// systems declared further down.
        /// </summary>
        ParticleSystem bulletHitParticles;
        ParticleSystem playerHitParticles;
        ParticleSystem punisherBallsTrailsParticles;
        ParticleSystem bigEngine2Particles;
        ParticleSystem purpleSpotParticles;
        ParticleSystem purpleBeamParticles;
        ParticleSystem purpleSpot2Particles;
        /// <summary>
        /// Flak systems share DrawOrder 200 with most projectile and hit effects.
        /// </summary>
        ParticleSystem flakBulletParticles;
        ParticleSystem flakSmallParticles;
        ParticleSystem smokePlumeParticles;
        /// <summary>
        /// Blue smoke is set to DrawOrder 300, while the purple, green and red smoke systems are
        /// set to 200; code that expects these coloured smokes to layer alike should go by those
        /// values.
        /// </summary>
        ParticleSystem blueSmokeParticles;
        ParticleSystem blueSpotParticles;
        ParticleSystem purpleSmokeParticles;
        ParticleSystem greenSmokeParticles;
        ParticleSystem greenSpotParticles;
        ParticleSystem redSmokeParticles;
        ParticleSystem redSpotParticles;
        ParticleSystem redBallsParticles;
        ParticleSystem bgSmoke1Particles;
        /// <summary>
        /// Backing field of the BgSmoke1Particles property; the constructor, UnloadContent and Draw
        /// all reach it only through that property.
        /// </summary>
        ParticleSystem backgroundSmoke1Particles;
        ParticleSystem bgSmoke2Particles;
        /// <summary>
        /// Brown cloud uses layer 300; the background smoke systems above it use 400, one of the
        /// later layers in this class.
        /// </summary>
        ParticleSystem brownCloudParticles;
        ParticleSystem redLightParticles;
        ParticleSystem laserBeamParticles;
        ParticleSystem defenseBeamParticles;
        /// <summary>
        /// Tracks use DrawOrder 300 and the large tracks variant 400, so large tracks are drawn
        /// after the regular ones.
        /// </summary>
        ParticleSystem tracksParticles;
        ParticleSystem engine3Particles;
        ParticleSystem purpleFogParticles;
        ParticleSystem pulseParticles;
        /// <summary>
        /// Energy ball, its small variant and energy bolt all use DrawOrder 100.
        /// </summary>
        ParticleSystem energyBallParticles;
        ParticleSystem energyBoltParticles;
        /// <summary>
        /// Shield is drawn at 200 while the large shield is set to 100, so the large shield is
        /// drawn earlier in the frame than the regular one.
        /// </summary>
        ParticleSystem shieldParticles;
        /// <summary>
        /// The flamethrower pairs a 200 flame layer with a 300 smoke layer, the same split used by
        /// the chaingun and its smoke.
        /// </summary>
        ParticleSystem flameThrowerParticles;
        ParticleSystem flameThrowerSmokeParticles;
        ParticleSystem largeTracksParticles;
        ParticleSystem largeShieldParticles;
        ParticleSystem whiteSpot2Particles;
        ParticleSystem whiteSparkParticles;
        ParticleSystem cannonFlashParticles;
        ParticleSystem cannonBeamParticles;
        ParticleSystem smallSmokeParticles;
        /// <summary>
        /// Explosion bits and bit systems use 300, while the nova explosion uses 200 and the second
        /// explosion system 100.
        /// </summary>
        ParticleSystem explosionBitsParticles;
        ParticleSystem bitParticles;
        ParticleSystem explosionNovaParticles;
        ParticleSystem greenSmoke2Particles;
        /// <summary>
        /// Despite the field name, the constructor fills this field with a YellowSmokePS instance.
        /// </summary>
        ParticleSystem yellowFogParticles;
        ParticleSystem alienBloodParticles;
        ParticleSystem explosion2Particles;
        ParticleSystem alienBloodSplatParticles;
        ParticleSystem redPixelParticles;
        ParticleSystem redPixel2Particles;
        ParticleSystem shielderParticles;
        /// <summary>
        /// The four coloured player bullet systems share DrawOrder 200; the matching ring systems
        /// declared at the end of this list use 50 and are among the first particle layers drawn.
        /// </summary>
        ParticleSystem playerBulletRedParticles;
        ParticleSystem playerBulletBlueParticles;
        ParticleSystem playerBulletGreenParticles;
        ParticleSystem playerBulletYellowParticles;
        ParticleSystem greenMissileParticles;
        ParticleSystem yellowBeamParticles;
        /// <summary>
        /// Coloured bullet hit systems mirror the four player bullet colours and all use DrawOrder
        /// 200.
        /// </summary>
        ParticleSystem bulletHitRedParticles;
        ParticleSystem bulletHitBlueParticles;
        ParticleSystem bulletHitGreenParticles;
        ParticleSystem bulletHitYellowParticles;
        /// <summary>
        /// The UI light systems use DrawOrder 500, the highest value set in this class, so among
        /// these systems they are drawn last in each frame.
        /// </summary>
        ParticleSystem uiRedLightParticles;
        ParticleSystem uiBlueLightParticles;
        ParticleSystem uiGreenLightParticles;
        ParticleSystem uiYellowLightParticles;
        /// <summary>
        /// UI bit systems in every colour, including the purple, orange and white ones declared
        /// below, also use DrawOrder 500.
        /// </summary>
        ParticleSystem uiRedBitParticles;
        ParticleSystem uiBlueBitParticles;
        ParticleSystem uiGreenBitParticles;
        ParticleSystem uiYellowBitParticles;
        /// <summary>
        /// UI droplet systems in all seven colours use DrawOrder 300, not the 500 of the other UI
        /// systems, so they are drawn earlier than the UI lights and bits.
        /// </summary>
        ParticleSystem uiRedDropletsParticles;
        ParticleSystem uiBlueDropletsParticles;
        ParticleSystem uiGreenDropletsParticles;
        ParticleSystem uiYellowDropletsParticles;
        ParticleSystem uiWhiteDropletsParticles;
        ParticleSystem uiPurpleDropletsParticles;
        ParticleSystem uiOrangeDropletsParticles;
        ParticleSystem uiPurpleBitParticles;
        ParticleSystem uiOrangeBitParticles;
        ParticleSystem uiWhiteBitParticles;
        /// <summary>
        /// Special and boss-type effects from here down mostly use layer 200; the exceptions are
        /// set individually in the constructor.
        /// </summary>
        ParticleSystem specialPurpleNovaParticles;
        ParticleSystem orangeMissileParticles;
        ParticleSystem pentaBlastParticles;
        ParticleSystem pentaBitParticles;
        ParticleSystem queenBallsParticles;
        /// <summary>
        /// Lightning is set to DrawOrder 50, the lowest value used here, tied with the player
        /// bullet ring systems.
        /// </summary>
        ParticleSystem lightningParticles;
        ParticleSystem energyBallSmallParticles;
        /// <summary>
        /// The three cloud systems get DrawOrder 298, 299 and 300 (dark, plain, light), so their
        /// relative order is fixed: dark first, then plain, then light.
        /// </summary>
        ParticleSystem cloudLightParticles;
        ParticleSystem cloudParticles;
        ParticleSystem cloudDarkParticles;
        /// <summary>
        /// Tiny bits use DrawOrder 150, the only system placed between the 100 and 200 layers.
        /// </summary>
        ParticleSystem tinyBitParticles;
        ParticleSystem engineFlame2Particles;
        ParticleSystem punisherBalls3Particles;
        ParticleSystem yellowSpot2Particles;
        ParticleSystem punisherBalls4Particles;
        ParticleSystem flowerPowerParticles;
        /// <summary>
        /// The two purple aurora systems use 300; the aurora bomb uses 250 and its bits 200, so the
        /// bits are drawn before the bomb and the bomb before the aurora layers.
        /// </summary>
        ParticleSystem auroraPurpleBigParticles;
        ParticleSystem auroraPurpleSmallParticles;
        ParticleSystem auroraBombParticles;
        ParticleSystem auroraBombBitsParticles;
        /// <summary>
        /// Ring companions to the coloured player bullets, drawn at 50 so they come before the
        /// 200-layer bullets they accompany.
        /// </summary>
        ParticleSystem playerBulletRedRingParticles;
        ParticleSystem playerBulletBlueRingParticles;
        ParticleSystem playerBulletGreenRingParticles;
        ParticleSystem playerBulletYellowRingParticles;

        #endregion
        #region particle properties
        /// <summary>
        /// Properties give callers direct read and write access to each system. A getter returns
        /// whatever instance the field currently holds, so callers should fetch it when they emit
        /// rather than caching it if setters might be used elsewhere.
        /// </summary>
        public ParticleSystem WeaponSmokeParticles
        {
            get
            {
                return weaponSmokeParticles;
            }
            // Assigning here only replaces the field. The new system is not added to
            // game.Components and gets no DrawOrder, and the old one is neither removed nor
            // disposed; afterwards Draw and UnloadContent act on the new instance only. A null
            // value makes both of those methods throw when they reach this entry.
            set
            {
                weaponSmokeParticles = value;
            }
        }
        /// <summary>
        /// Same pass-through pattern as above; the remaining long-form properties differ only in
        /// which field they expose.
        /// </summary>
        public ParticleSystem EngineFlameParticles
        {
            get
            {
                return engineFlameParticles;
            }
            set
            {
                engineFlameParticles = value;
            }
        }
        public ParticleSystem EnemyEngineFlameParticles
        {
            get
            {
                return enemyEngineFlameParticles;
            }
            set
            {
                enemyEngineFlameParticles = value;
            }
        }
        public ParticleSystem SmokeTrailParticles
        {
            get
            {
                return smokeTrailParticles;
            }
            set
            {
                smokeTrailParticles = value;
            }
        }
        public ParticleSystem ExplosionParticles
        {
            get
            {
                return explosionParticles;
            }
            set
            {
                explosionParticles = value;
            }
        }
        /// <summary>
        /// The SmokeParticles system is a separate instance from the weapon smoke, smoke trail and
        /// chaingun smoke systems, although all four draw at layer 300.
        /// </summary>
        public ParticleSystem SmokeParticles
        {
            get
            {
                return smokeParticles;
            }
            set
            {
                smokeParticles = value;
            }
        }
        public ParticleSystem ShockerBulletParticles
        {
            get
            {
                return shockerBulletParticles;
            }
            set
            {
                shockerBulletParticles = value;
            }
        }
        public ParticleSystem JetEngineParticles
        {
            get
            {
                return jetEngineParticles;
            }
            set
            {
                jetEngineParticles = value;
            }
        }
        public ParticleSystem ChaingunParticles
        {
            get
            {
                return chaingunParticles;
            }
            set
            {
                chaingunParticles = value;
            }
        }
        public ParticleSystem ChaingunSmokeParticles
        {
            get
            {
                return chaingunSmokeParticles;
            }
            set
            {
                chaingunSmokeParticles = value;
            }
        }
        public ParticleSystem BigEngineParticles
        {
            get
            {
                return bigEngineParticles;
            }
            set
            {
                bigEngineParticles = value;
            }
        }
        public ParticleSystem WhiteSpotParticles
        {
            get
            {
                return whiteSpotParticles;
            }
            set
            {
                whiteSpotParticles = value;
            }
        }
        public ParticleSystem BeamParticles
        {
            get
            {
                return beamParticles;
            }
            set
            {
                beamParticles = value;
            }
        }
        public ParticleSystem Beam2Particles
        {
            get
            {
                return beam2Particles;
            }
            set
            {
                beam2Particles = value;
            }
        }
        /// <summary>
        /// Each punisher ball variant has its own property and instance; emitting into one does not
        /// affect the others.
        /// </summary>
        public ParticleSystem PunisherBallsParticles
        {
            get
            {
                return punisherBallsParticles;
            }
            set
            {
                punisherBallsParticles = value;
            }
        }
        public ParticleSystem PunisherBalls2Particles
        {
            get
            {
                return punisherBalls2Particles;
            }
            set
            {
                punisherBalls2Particles = value;
            }
        }
        public ParticleSystem PhotonTorpedoParticles
        {
            get
            {
                return photonTorpedoParticles;
            }
            set
            {
                photonTorpedoParticles = value;
            }
        }
        public ParticleSystem TorpedoTrailParticles
        {
            get
            {
                return torpedoTrailParticles;
            }
            set
            {
                torpedoTrailParticles = value;
            }
        }
        public ParticleSystem TorpedoExplosionParticles
        {
            get
            {
                return torpedoExplosionParticles;
            }
            set
            {
                torpedoExplosionParticles = value;
            }
        }
        /// <summary>
        /// BulletHitParticles is the uncoloured hit system; the four coloured hit systems have
        /// separate properties further down.
        /// </summary>
        public ParticleSystem BulletHitParticles
        {
            get
            {
                return bulletHitParticles;
            }
            set
            {
                bulletHitParticles = value;
            }
        }
        public ParticleSystem PlayerHitParticles
        {
            get
            {
                return playerHitParticles;
            }
            set
            {
                playerHitParticles = value;
            }
        }
        public ParticleSystem PunisherBallsTrailsParticles
        {
            get
            {
                return punisherBallsTrailsParticles;
            }
            set
            {
                punisherBallsTrailsParticles = value;
            }
        }
        public ParticleSystem BigEngine2Particles
        {
            get
            {
                return bigEngine2Particles;
            }
            set
            {
                bigEngine2Particles = value;
            }
        }
        public ParticleSystem PurpleSpotParticles
        {
            get
            {
                return purpleSpotParticles;
            }
            set
            {
                purpleSpotParticles = value;
            }
        }
        public ParticleSystem PurpleBeamParticles
        {
            get
            {
                return purpleBeamParticles;
            }
            set
            {
                purpleBeamParticles = value;
            }
        }
        public ParticleSystem PurpleSpot2Particles
        {
            get
            {
                return purpleSpot2Particles;
            }
            set
            {
                purpleSpot2Particles = value;
            }
        }
        public ParticleSystem FlakBulletParticles
        {
            get
            {
                return flakBulletParticles;
            }
            set
            {
                flakBulletParticles = value;
            }
        }
        public ParticleSystem FlakSmallParticles
        {
            get
            {
                return flakSmallParticles;
            }
            set
            {
                flakSmallParticles = value;
            }
        }
        public ParticleSystem SmokePlumeParticles
        {
            get
            {
                return smokePlumeParticles;
            }
            set
            {
                smokePlumeParticles = value;
            }
        }
        public ParticleSystem BlueSmokeParticles
        {
            get
            {
                return blueSmokeParticles;
            }
            set
            {
                blueSmokeParticles = value;
            }
        }
        public ParticleSystem BlueSpotParticles
        {
            get
            {
                return blueSpotParticles;
            }
            set
            {
                blueSpotParticles = value;
            }
        }
        public ParticleSystem PurpleSmokeParticles
        {
            get
            {
                return purpleSmokeParticles;
            }
            set
            {
                purpleSmokeParticles = value;
            }
        }
        public ParticleSystem GreenSmokeParticles
        {
            get
            {
                return greenSmokeParticles;
            }
            set
            {
                greenSmokeParticles = value;
            }
        }
        public ParticleSystem GreenSpotParticles
        {
            get
            {
                return greenSpotParticles;
            }
            set
            {
                greenSpotParticles = value;
            }
        }
        public ParticleSystem RedSmokeParticles
        {
            get
            {
                return redSmokeParticles;
            }
            set
            {
                redSmokeParticles = value;
            }
        }
        public ParticleSystem RedSpotParticles
        {
            get
            {
                return redSpotParticles;
            }
            set
            {
                redSpotParticles = value;
            }
        }
        public ParticleSystem RedBallsParticles
        {
            get
            {
                return redBallsParticles;
            }
            set
            {
                redBallsParticles = value;
            }
        }
        /// <summary>
        /// Reads and writes backgroundSmoke1Particles. The constructor, UnloadContent and Draw all
        /// use this property rather than a field, so that field is the one holding the BgSmoke1PS
        /// instance.
        /// </summary>
        public ParticleSystem BgSmoke1Particles { get => backgroundSmoke1Particles; set => backgroundSmoke1Particles = value; }
        /// <summary>
        /// Expression-bodied properties from here on behave the same as the longer form above: no
        /// validation, no side effects beyond the field write.
        /// </summary>
        public ParticleSystem BgSmoke2Particles { get => bgSmoke2Particles; set => bgSmoke2Particles = value; }
        public ParticleSystem BrownCloudParticles { get => brownCloudParticles; set => brownCloudParticles = value; }
        public ParticleSystem RedLightParticles { get => redLightParticles; set => redLightParticles = value; }
        public ParticleSystem LaserBeamParticles { get => laserBeamParticles; set => laserBeamParticles = value; }
        public ParticleSystem DefenseBeamParticles { get => defenseBeamParticles; set => defenseBeamParticles = value; }
        public ParticleSystem TracksParticles { get => tracksParticles; set => tracksParticles = value; }
        public ParticleSystem Engine3Particles { get => engine3Particles; set => engine3Particles = value; }
        public ParticleSystem PurpleFogParticles { get => purpleFogParticles; set => purpleFogParticles = value; }
        public ParticleSystem PulseParticles { get => pulseParticles; set => pulseParticles = value; }
        public ParticleSystem EnergyBallParticles { get => energyBallParticles; set => energyBallParticles = value; }
        public ParticleSystem EnergyBoltParticles { get => energyBoltParticles; set => energyBoltParticles = value; }
        public ParticleSystem ShieldParticles { get => shieldParticles; set => shieldParticles = value; }
        public ParticleSystem FlameThrowerParticles { get => flameThrowerParticles; set => flameThrowerParticles = value; }
        public ParticleSystem FlameThrowerSmokeParticles { get => flameThrowerSmokeParticles; set => flameThrowerSmokeParticles = value; }
        public ParticleSystem LargeTracksParticles { get => largeTracksParticles; set => largeTracksParticles = value; }
        public ParticleSystem LargeShieldParticles { get => largeShieldParticles; set => largeShieldParticles = value; }
        public ParticleSystem WhiteSpot2Particles { get => whiteSpot2Particles; set => whiteSpot2Particles = value; }
        public ParticleSystem WhiteSparkParticles { get => whiteSparkParticles; set => whiteSparkParticles = value; }
        public ParticleSystem CannonFlashParticles { get => cannonFlashParticles; set => cannonFlashParticles = value; }
        public ParticleSystem CannonBeamParticles { get => cannonBeamParticles; set => cannonBeamParticles = value; }
        public ParticleSystem SmallSmokeParticles { get => smallSmokeParticles; set => smallSmokeParticles = value; }
        public ParticleSystem ExplosionBitsParticles { get => explosionBitsParticles; set => explosionBitsParticles = value; }
        public ParticleSystem BitParticles { get => bitParticles; set => bitParticles = value; }
        public ParticleSystem ExplosionNovaParticles { get => explosionNovaParticles; set => explosionNovaParticles = value; }
        public ParticleSystem GreenSmoke2Particles { get => greenSmoke2Particles; set => greenSmoke2Particles = value; }
        /// <summary>
        /// Returns the YellowSmokePS instance the constructor stores in yellowFogParticles.
        /// </summary>
        public ParticleSystem YellowFogParticles { get => yellowFogParticles; set => yellowFogParticles = value; }
        public ParticleSystem AlienBloodParticles { get => alienBloodParticles; set => alienBloodParticles = value; }
        public ParticleSystem Explosion2Particles { get => explosion2Particles; set => explosion2Particles = value; }
        public ParticleSystem AlienBloodSplatParticles { get => alienBloodSplatParticles; set => alienBloodSplatParticles = value; }
        public ParticleSystem RedPixelParticles { get => redPixelParticles; set => redPixelParticles = value; }
        public ParticleSystem RedPixel2Particles { get => redPixel2Particles; set => redPixel2Particles = value; }
        public ParticleSystem ShielderParticles { get => shielderParticles; set => shielderParticles = value; }
        public ParticleSystem PlayerBulletRedParticles { get => playerBulletRedParticles; set => playerBulletRedParticles = value; }
        public ParticleSystem PlayerBulletBlueParticles { get => playerBulletBlueParticles; set => playerBulletBlueParticles = value; }
        public ParticleSystem PlayerBulletGreenParticles { get => playerBulletGreenParticles; set => playerBulletGreenParticles = value; }
        public ParticleSystem PlayerBulletYellowParticles { get => playerBulletYellowParticles; set => playerBulletYellowParticles = value; }
        public ParticleSystem GreenMissileParticles { get => greenMissileParticles; set => greenMissileParticles = value; }
        public ParticleSystem YellowBeamParticles { get => yellowBeamParticles; set => yellowBeamParticles = value; }
        public ParticleSystem BulletHitRedParticles { get => bulletHitRedParticles; set => bulletHitRedParticles = value; }
        public ParticleSystem BulletHitBlueParticles { get => bulletHitBlueParticles; set => bulletHitBlueParticles = value; }
        public ParticleSystem BulletHitGreenParticles { get => bulletHitGreenParticles; set => bulletHitGreenParticles = value; }
        public ParticleSystem BulletHitYellowParticles { get => bulletHitYellowParticles; set => bulletHitYellowParticles = value; }
        /// <summary>
        /// The UI-prefixed properties expose the 500-layer lights and bits and the 300-layer
        /// droplets.
        /// </summary>
        public ParticleSystem UIRedLightParticles { get => uiRedLightParticles; set => uiRedLightParticles = value; }
        public ParticleSystem UIBlueLightParticles { get => uiBlueLightParticles; set => uiBlueLightParticles = value; }
        public ParticleSystem UIGreenLightParticles { get => uiGreenLightParticles; set => uiGreenLightParticles = value; }
        public ParticleSystem UIYellowLightParticles { get => uiYellowLightParticles; set => uiYellowLightParticles = value; }
        public ParticleSystem UIRedBitParticles { get => uiRedBitParticles; set => uiRedBitParticles = value; }
        public ParticleSystem UIBlueBitParticles { get => uiBlueBitParticles; set => uiBlueBitParticles = value; }
        public ParticleSystem UIGreenBitParticles { get => uiGreenBitParticles; set => uiGreenBitParticles = value; }
        public ParticleSystem UIYellowBitParticles { get => uiYellowBitParticles; set => uiYellowBitParticles = value; }
        public ParticleSystem UIRedDropletsParticles { get => uiRedDropletsParticles; set => uiRedDropletsParticles = value; }
        public ParticleSystem UIBlueDropletsParticles { get => uiBlueDropletsParticles; set => uiBlueDropletsParticles = value; }
        public ParticleSystem UIGreenDropletsParticles { get => uiGreenDropletsParticles; set => uiGreenDropletsParticles = value; }
        public ParticleSystem UIYellowDropletsParticles { get => uiYellowDropletsParticles; set => uiYellowDropletsParticles = value; }
        public ParticleSystem UIWhiteDropletsParticles { get => uiWhiteDropletsParticles; set => uiWhiteDropletsParticles = value; }
        public ParticleSystem UIPurpleDropletsParticles { get => uiPurpleDropletsParticles; set => uiPurpleDropletsParticles = value; }
        public ParticleSystem UIOrangeDropletsParticles { get => uiOrangeDropletsParticles; set => uiOrangeDropletsParticles = value; }
        public ParticleSystem UIPurpleBitParticles { get => uiPurpleBitParticles; set => uiPurpleBitParticles = value; }
        public ParticleSystem UIOrangeBitParticles { get => uiOrangeBitParticles; set => uiOrangeBitParticles = value; }
        public ParticleSystem UIWhiteBitParticles { get => uiWhiteBitParticles; set => uiWhiteBitParticles = value; }
        public ParticleSystem SpecialPurpleNovaParticles { get => specialPurpleNovaParticles; set => specialPurpleNovaParticles = value; }
        public ParticleSystem OrangeMissileParticles { get => orangeMissileParticles; set => orangeMissileParticles = value; }
        public ParticleSystem PentaBlastParticles { get => pentaBlastParticles; set => pentaBlastParticles = value; }
        public ParticleSystem PentaBitParticles { get => pentaBitParticles; set => pentaBitParticles = value; }
        /// <summary>
        /// Queen balls are a distinct system from the punisher and red ball systems, though all
        /// draw at 200.
        /// </summary>
        public ParticleSystem QueenBallsParticles { get => queenBallsParticles; set => queenBallsParticles = value; }
        public ParticleSystem LightningParticles { get => lightningParticles; set => lightningParticles = value; }
        public ParticleSystem EnergyBallSmallParticles { get => energyBallSmallParticles; set => energyBallSmallParticles = value; }
        public ParticleSystem CloudLightParticles { get => cloudLightParticles; set => cloudLightParticles = value; }
        public ParticleSystem CloudParticles { get => cloudParticles; set => cloudParticles = value; }
        public ParticleSystem CloudDarkParticles { get => cloudDarkParticles; set => cloudDarkParticles = value; }
        public ParticleSystem TinyBitParticles { get => tinyBitParticles; set => tinyBitParticles = value; }
        public ParticleSystem EngineFlame2Particles { get => engineFlame2Particles; set => engineFlame2Particles = value; }
        public ParticleSystem PunisherBalls3Particles { get => punisherBalls3Particles; set => punisherBalls3Particles = value; }
        public ParticleSystem YellowSpot2Particles { get => yellowSpot2Particles; set => yellowSpot2Particles = value; }
        public ParticleSystem PunisherBalls4Particles { get => punisherBalls4Particles; set => punisherBalls4Particles = value; }
        public ParticleSystem FlowerPowerParticles { get => flowerPowerParticles; set => flowerPowerParticles = value; }
        public ParticleSystem AuroraPurpleBigParticles { get => auroraPurpleBigParticles; set => auroraPurpleBigParticles = value; }
        public ParticleSystem AuroraPurpleSmallParticles { get => auroraPurpleSmallParticles; set => auroraPurpleSmallParticles = value; }
        public ParticleSystem AuroraBombParticles { get => auroraBombParticles; set => auroraBombParticles = value; }
        public ParticleSystem AuroraBombBitsParticles { get => auroraBombBitsParticles; set => auroraBombBitsParticles = value; }
        /// <summary>
        /// The ring bullet properties end the list; any new system should be added here, in the
        /// constructor, in UnloadContent and in Draw to be created, disposed and given camera
        /// matrices.
        /// </summary>
        public ParticleSystem PlayerBulletRedRingParticles { get => playerBulletRedRingParticles; set => playerBulletRedRingParticles = value; }
        public ParticleSystem PlayerBulletBlueRingParticles { get => playerBulletBlueRingParticles; set => playerBulletBlueRingParticles = value; }
        public ParticleSystem PlayerBulletGreenRingParticles { get => playerBulletGreenRingParticles; set => playerBulletGreenRingParticles = value; }
        public ParticleSystem PlayerBulletYellowRingParticles { get => playerBulletYellowRingParticles; set => playerBulletYellowRingParticles = value; }

        #endregion
        /// <summary>
        /// Creates every system up front so that Draw and UnloadContent can call them without null
        /// checks. Each system gets the same Game and ContentManager. Calling this constructor
        /// twice creates a second full set and adds it to game.Components as well, so both sets
        /// would update and draw.
        /// </summary>
        public Particles(Game game, ContentManager content)
        {

            // DrawOrder controls when the game draws this component relative to all other drawable
            // components: lower values are drawn earlier. For example, a system at 100 is drawn
            // before one at 300 in the same frame.
            weaponSmokeParticles = new WeaponSmokePS(game, content);
            // Setting DrawOrder here, before the system is added below, means it enters the
            // collection with its final layer.
            weaponSmokeParticles.DrawOrder = 300;

            // Engine flames use 100, in the earlier group of layers with explosions and beams.
            engineFlameParticles = new EngineFlamePS(game, content);
            engineFlameParticles.DrawOrder = 100;

            enemyEngineFlameParticles = new EnemyEngineFlame(game, content);
            enemyEngineFlameParticles.DrawOrder = 100;

            smokeTrailParticles = new SmokeTrailPS(game, content);
            smokeTrailParticles.DrawOrder = 300;

            // Explosions go on layer 100, so smoke at 300 drawn later in the frame comes after the
            // explosion that spawned it.
            explosionParticles = new ExplosionPS(game, content);
            explosionParticles.DrawOrder = 100;

            smokeParticles = new SmokePS(game, content);
            smokeParticles.DrawOrder = 300;


            // Adding to game.Components is what makes the game update and draw each system; a
            // system created but not added here would hold particles yet never be updated or drawn
            // by the game loop.
            game.Components.Add(weaponSmokeParticles);
            game.Components.Add(engineFlameParticles);
            game.Components.Add(enemyEngineFlameParticles);
            game.Components.Add(smokeTrailParticles);
            game.Components.Add(explosionParticles);
            // This ends the batched block; from here each system is created, layered and added in
            // three consecutive steps.
            game.Components.Add(smokeParticles);



            // Shocker bullets use layer 200, the value most projectiles in this class use.
            shockerBulletParticles = new ShockerBulletPS(game, content);
            shockerBulletParticles.DrawOrder = 200;
            game.Components.Add(shockerBulletParticles);

            // Jet engine flames share layer 100 with the other engine effects.
            jetEngineParticles = new JetEnginePS(game, content);
            jetEngineParticles.DrawOrder = 100;
            game.Components.Add(jetEngineParticles);

            chaingunParticles = new ChaingunPS(game, content);
            chaingunParticles.DrawOrder = 200;
            game.Components.Add(chaingunParticles);

            // Chaingun smoke goes to 300 so it comes after the 200-layer chaingun shots in the
            // draw sequence.
            chaingunSmokeParticles = new ChaingunSmokePS(game, content);
            chaingunSmokeParticles.DrawOrder = 300;
            game.Components.Add(chaingunSmokeParticles);

            bigEngineParticles = new BigEnginePS(game, content);
            bigEngineParticles.DrawOrder = 100;
            game.Components.Add(bigEngineParticles);

            whiteSpotParticles = new WhiteSpotPS(game, content);
            whiteSpotParticles.DrawOrder = 200;
            game.Components.Add(whiteSpotParticles);

            beamParticles = new BeamPS(game, content);
            beamParticles.DrawOrder = 100;
            game.Components.Add(beamParticles);

            beam2Particles = new Beam2PS(game, content);
            beam2Particles.DrawOrder = 100;
            game.Components.Add(beam2Particles);

            // The punisher ball systems each get their own instance and component, so each has
            // separate particles and its own draw call.
            punisherBallsParticles = new PunisherBallsPS(game, content);
            punisherBallsParticles.DrawOrder = 200;
            game.Components.Add(punisherBallsParticles);

            punisherBalls2Particles = new PunisherBalls2PS(game, content);
            punisherBalls2Particles.DrawOrder = 200;
            game.Components.Add(punisherBalls2Particles);

            photonTorpedoParticles = new PhotonTorpedoPS(game, content);
            photonTorpedoParticles.DrawOrder = 200;
            game.Components.Add(photonTorpedoParticles);

            torpedoTrailParticles = new TorpedoTrailPS(game, content);
            torpedoTrailParticles.DrawOrder = 200;
            game.Components.Add(torpedoTrailParticles);

            // The torpedo explosion is set to 100 while the torpedo and its trail use 200; the
            // explosion is therefore drawn first within the frame.
            torpedoExplosionParticles = new TorpedoExplosionPS(game, content);
            torpedoExplosionParticles.DrawOrder = 100;
            game.Components.Add(torpedoExplosionParticles);

            bulletHitParticles = new BulletHitPS(game, content);
            bulletHitParticles.DrawOrder = 200;
            game.Components.Add(bulletHitParticles);

            playerHitParticles = new PlayerHitPS(game, content);
            playerHitParticles.DrawOrder = 200;
            game.Components.Add(playerHitParticles);

            // The punisher ball trails system is layered at 300, after the balls at 200.
            punisherBallsTrailsParticles = new PunisherBallsTrailsPS(game, content);
            punisherBallsTrailsParticles.DrawOrder = 300;
            game.Components.Add(punisherBallsTrailsParticles);

            bigEngine2Particles = new BigEngine2PS(game, content);
            bigEngine2Particles.DrawOrder = 200;
            game.Components.Add(bigEngine2Particles);

            purpleSpotParticles = new PurpleSpotPS(game, content);
            purpleSpotParticles.DrawOrder = 200;
            game.Components.Add(purpleSpotParticles);

            purpleBeamParticles = new PurpleBeamPS(game, content);
            purpleBeamParticles.DrawOrder = 100;
            game.Components.Add(purpleBeamParticles);

            purpleSpot2Particles = new PurpleSpot2PS(game, content);
            purpleSpot2Particles.DrawOrder = 200;
            game.Components.Add(purpleSpot2Particles);

            flakBulletParticles = new FlakBulletPS(game, content);
            flakBulletParticles.DrawOrder = 200;
            game.Components.Add(flakBulletParticles);

            flakSmallParticles = new FlakSmallPS(game, content);
            flakSmallParticles.DrawOrder = 200;
            game.Components.Add(flakSmallParticles);

            smokePlumeParticles = new SmokePlumePS(game, content);
            smokePlumeParticles.DrawOrder = 300;
            game.Components.Add(smokePlumeParticles);

            // Blue smoke is set to 300 while the purple, green and red smoke below use 200.
            blueSmokeParticles = new BlueSmokePS(game, content);
            blueSmokeParticles.DrawOrder = 300;
            game.Components.Add(blueSmokeParticles);

            blueSpotParticles = new BlueSpotPS(game, content);
            blueSpotParticles.DrawOrder = 200;
            game.Components.Add(blueSpotParticles);

            purpleSmokeParticles = new PurpleSmokePS(game, content);
            purpleSmokeParticles.DrawOrder = 200;
            game.Components.Add(purpleSmokeParticles);

            greenSmokeParticles = new GreenSmokePS(game, content);
            greenSmokeParticles.DrawOrder = 200;
            game.Components.Add(greenSmokeParticles);

            greenSpotParticles = new GreenSpotPS(game, content);
            greenSpotParticles.DrawOrder = 200;
            game.Components.Add(greenSpotParticles);

            redSmokeParticles = new RedSmokePS(game, content);
            redSmokeParticles.DrawOrder = 200;
            game.Components.Add(redSmokeParticles);

            redSpotParticles = new RedSpotPS(game, content);
            redSpotParticles.DrawOrder = 200;
            game.Components.Add(redSpotParticles);

            redBallsParticles = new RedBallsPS(game, content);
            redBallsParticles.DrawOrder = 200;
            game.Components.Add(redBallsParticles);

            // From here on the constructor assigns through the properties instead of the fields;
            // the setters only write the backing field, so the effect is the same as direct
            // assignment.
            BgSmoke1Particles = new BgSmoke1PS(game, content);
            // Layer 400 places background smoke after most systems here; only the 500 UI layers
            // come later.
            BgSmoke1Particles.DrawOrder = 400;
            game.Components.Add(BgSmoke1Particles);

            BgSmoke2Particles = new BgSmoke2PS(game, content);
            BgSmoke2Particles.DrawOrder = 400;
            game.Components.Add(BgSmoke2Particles);

            BrownCloudParticles = new BrownCloudPS(game, content);
            BrownCloudParticles.DrawOrder = 300;
            game.Components.Add(BrownCloudParticles);

            // Red light uses layer 100, earlier than the other spot and light systems at 200.
            RedLightParticles = new RedLightPS(game, content);
            RedLightParticles.DrawOrder = 100;
            game.Components.Add(RedLightParticles);

            LaserBeamParticles = new LaserBeamPS(game, content);
            LaserBeamParticles.DrawOrder = 200;
            game.Components.Add(LaserBeamParticles);

            DefenseBeamParticles = new DefenseBeamPS(game, content);
            DefenseBeamParticles.DrawOrder = 200;
            game.Components.Add(DefenseBeamParticles);

            TracksParticles = new TracksPS(game, content);
            TracksParticles.DrawOrder = 300;
            game.Components.Add(TracksParticles);

            Engine3Particles = new Engine3PS(game, content);
            Engine3Particles.DrawOrder = 300;
            game.Components.Add(Engine3Particles);

            // Purple fog uses 400, the same layer as the background smoke and large tracks.
            PurpleFogParticles = new PurpleFogPS(game, content);
            PurpleFogParticles.DrawOrder = 400;
            game.Components.Add(PurpleFogParticles);

            PulseParticles = new PulsePS(game, content);
            PulseParticles.DrawOrder = 200;
            game.Components.Add(PulseParticles);

            EnergyBallParticles = new EnergyBallPS(game, content);
            EnergyBallParticles.DrawOrder = 100;
            game.Components.Add(EnergyBallParticles);

            EnergyBoltParticles = new EnergyBoltPS(game, content);
            EnergyBoltParticles.DrawOrder = 100;
            game.Components.Add(EnergyBoltParticles);

            // The shield uses 200 while the large shield below is set to 100, so the large shield
            // is drawn before it.
            ShieldParticles = new ShieldPS(game, content);
            ShieldParticles.DrawOrder = 200;
            game.Components.Add(ShieldParticles);

            FlameThrowerParticles = new FlameThrowerPS(game, content);
            FlameThrowerParticles.DrawOrder = 200;
            game.Components.Add(FlameThrowerParticles);

            FlameThrowerSmokeParticles = new FlameThrowerSmokePS(game, content);
            FlameThrowerSmokeParticles.DrawOrder = 300;
            game.Components.Add(FlameThrowerSmokeParticles);

            // Large tracks use 400, after the 300 regular tracks.
            LargeTracksParticles = new LargeTracksPS(game, content);
            LargeTracksParticles.DrawOrder = 400;
            game.Components.Add(LargeTracksParticles);

            LargeShieldParticles = new LargeShieldPS(game, content);
            LargeShieldParticles.DrawOrder = 100;
            game.Components.Add(LargeShieldParticles);

            WhiteSpot2Particles = new WhiteSpot2PS(game, content);
            WhiteSpot2Particles.DrawOrder = 200;
            game.Components.Add(WhiteSpot2Particles);

            WhiteSparkParticles = new WhiteSparkPS(game, content);
            WhiteSparkParticles.DrawOrder = 200;
            game.Components.Add(WhiteSparkParticles);

            CannonFlashParticles = new CannonFlashPS(game, content);
            CannonFlashParticles.DrawOrder = 200;
            game.Components.Add(CannonFlashParticles);

            CannonBeamParticles = new CannonBeamPS(game, content);
            CannonBeamParticles.DrawOrder = 200;
            game.Components.Add(CannonBeamParticles);

            SmallSmokeParticles = new SmallSmokePS(game, content);
            SmallSmokeParticles.DrawOrder = 300;
            game.Components.Add(SmallSmokeParticles);

            ExplosionBitsParticles = new ExplosionBitsPS(game, content);
            ExplosionBitsParticles.DrawOrder = 300;
            game.Components.Add(ExplosionBitsParticles);

            // BitPS is a separate system from ExplosionBitsPS and TinyBitPS, each with its own
            // layer.
            BitParticles = new BitPS(game, content);
            BitParticles.DrawOrder = 300;
            game.Components.Add(BitParticles);

            ExplosionNovaParticles = new ExplosionNovaPS(game, content);
            ExplosionNovaParticles.DrawOrder = 200;
            game.Components.Add(ExplosionNovaParticles);

            GreenSmoke2Particles = new GreenSmoke2PS(game, content);
            GreenSmoke2Particles.DrawOrder = 300;
            game.Components.Add(GreenSmoke2Particles);

            // The YellowFogParticles property receives a YellowSmokePS instance; the class name is
            // the one that determines its behaviour.
            YellowFogParticles = new YellowSmokePS(game, content);
            YellowFogParticles.DrawOrder = 300;
            game.Components.Add(YellowFogParticles);

            AlienBloodParticles = new AlienBloodPS(game, content);
            AlienBloodParticles.DrawOrder = 300;
            game.Components.Add(AlienBloodParticles);

            // The second explosion system joins the first at layer 100.
            Explosion2Particles = new Explosion2PS(game, content);
            Explosion2Particles.DrawOrder = 100;
            game.Components.Add(Explosion2Particles);

            AlienBloodSplatParticles = new AlienBloodSplatPS(game, content);
            AlienBloodSplatParticles.DrawOrder = 300;
            game.Components.Add(AlienBloodSplatParticles);

            RedPixelParticles = new RedPixelPS(game, content);
            RedPixelParticles.DrawOrder = 300;
            game.Components.Add(RedPixelParticles);

            RedPixel2Particles = new RedPixel2PS(game, content);
            RedPixel2Particles.DrawOrder = 300;
            game.Components.Add(RedPixel2Particles);

            ShielderParticles = new ShielderPS(game, content);
            ShielderParticles.DrawOrder = 200;
            game.Components.Add(ShielderParticles);

            // The four coloured player bullet systems are set up in the same red, blue, green,
            // yellow order used for the hit, UI and ring systems below.
            PlayerBulletRedParticles = new PlayerBulletRedPS(game, content);
            PlayerBulletRedParticles.DrawOrder = 200;
            game.Components.Add(PlayerBulletRedParticles);

            PlayerBulletBlueParticles = new PlayerBulletBluePS(game, content);
            PlayerBulletBlueParticles.DrawOrder = 200;
            game.Components.Add(PlayerBulletBlueParticles);

            PlayerBulletGreenParticles = new PlayerBulletGreenPS(game, content);
            PlayerBulletGreenParticles.DrawOrder = 200;
            game.Components.Add(PlayerBulletGreenParticles);

            PlayerBulletYellowParticles = new PlayerBulletYellowPS(game, content);
            PlayerBulletYellowParticles.DrawOrder = 200;
            game.Components.Add(PlayerBulletYellowParticles);

            GreenMissileParticles = new GreenMissilePS(game, content);
            GreenMissileParticles.DrawOrder = 200;
            game.Components.Add(GreenMissileParticles);

            YellowBeamParticles = new YellowBeamPS(game, content);
            YellowBeamParticles.DrawOrder = 200;
            game.Components.Add(YellowBeamParticles);

            BulletHitRedParticles = new BulletHitRedPS(game, content);
            BulletHitRedParticles.DrawOrder = 200;
            game.Components.Add(BulletHitRedParticles);

            BulletHitBlueParticles = new BulletHitBluePS(game, content);
            BulletHitBlueParticles.DrawOrder = 200;
            game.Components.Add(BulletHitBlueParticles);

            BulletHitGreenParticles = new BulletHitGreenPS(game, content);
            BulletHitGreenParticles.DrawOrder = 200;
            game.Components.Add(BulletHitGreenParticles);

            BulletHitYellowParticles = new BulletHitYellowPS(game, content);
            BulletHitYellowParticles.DrawOrder = 200;
            game.Components.Add(BulletHitYellowParticles);
            
            // UI lights are set to 500, the highest DrawOrder used here, so they come last among
            // these systems in each frame.
            UIRedLightParticles = new UIRedLightPS(game, content);
            UIRedLightParticles.DrawOrder = 500;
            game.Components.Add(UIRedLightParticles);

            UIBlueLightParticles = new UIBlueLightPS(game, content);
            UIBlueLightParticles.DrawOrder = 500;
            game.Components.Add(UIBlueLightParticles);

            UIGreenLightParticles = new UIGreenLightPS(game, content);
            UIGreenLightParticles.DrawOrder = 500;
            game.Components.Add(UIGreenLightParticles);

            UIYellowLightParticles = new UIYellowLightPS(game, content);
            UIYellowLightParticles.DrawOrder = 500;
            game.Components.Add(UIYellowLightParticles);

            UIRedBitParticles = new UIRedBitPS(game, content);
            UIRedBitParticles.DrawOrder = 500;
            game.Components.Add(UIRedBitParticles);

            UIBlueBitParticles = new UIBlueBitPS(game, content);
            UIBlueBitParticles.DrawOrder = 500;
            game.Components.Add(UIBlueBitParticles);

            UIGreenBitParticles = new UIGreenBitPS(game, content);
            UIGreenBitParticles.DrawOrder = 500;
            game.Components.Add(UIGreenBitParticles);

            UIYellowBitParticles = new UIYellowBitPS(game, content);
            UIYellowBitParticles.DrawOrder = 500;
            game.Components.Add(UIYellowBitParticles);

            // UI droplets use 300 rather than 500, so they are drawn earlier than the UI lights
            // and bits.
            UIRedDropletsParticles = new UIRedDropletsPS(game, content);
            UIRedDropletsParticles.DrawOrder = 300;
            game.Components.Add(UIRedDropletsParticles);

            UIBlueDropletsParticles = new UIBlueDropletsPS(game, content);
            UIBlueDropletsParticles.DrawOrder = 300;
            game.Components.Add(UIBlueDropletsParticles);

            UIGreenDropletsParticles = new UIGreenDropletsPS(game, content);
            UIGreenDropletsParticles.DrawOrder = 300;
            game.Components.Add(UIGreenDropletsParticles);

            UIYellowDropletsParticles = new UIYellowDropletsPS(game, content);
            UIYellowDropletsParticles.DrawOrder = 300;
            game.Components.Add(UIYellowDropletsParticles);

            UIWhiteDropletsParticles = new UIWhiteDropletsPS(game, content);
            UIWhiteDropletsParticles.DrawOrder = 300;
            game.Components.Add(UIWhiteDropletsParticles);

            UIPurpleDropletsParticles = new UIPurpleDropletsPS(game, content);
            UIPurpleDropletsParticles.DrawOrder = 300;
            game.Components.Add(UIPurpleDropletsParticles);

            UIOrangeDropletsParticles = new UIOrangeDropletsPS(game, content);
            UIOrangeDropletsParticles.DrawOrder = 300;
            game.Components.Add(UIOrangeDropletsParticles);

            // The purple, orange and white UI bits return to layer 500, matching the red, blue,
            // green and yellow UI bits above.
            UIPurpleBitParticles = new UIPurpleBitPS(game, content);
            UIPurpleBitParticles.DrawOrder = 500;
            game.Components.Add(UIPurpleBitParticles);

            UIOrangeBitParticles = new UIOrangeBitPS(game, content);
            UIOrangeBitParticles.DrawOrder = 500;
            game.Components.Add(UIOrangeBitParticles);

            UIWhiteBitParticles = new UIWhiteBitPS(game, content);
            UIWhiteBitParticles.DrawOrder = 500;
            game.Components.Add(UIWhiteBitParticles);

            SpecialPurpleNovaParticles = new SpecialPurpleNovaPS(game, content);
            SpecialPurpleNovaParticles.DrawOrder = 200;
            game.Components.Add(SpecialPurpleNovaParticles);

            OrangeMissileParticles = new OrangeMissilePS(game, content);
            OrangeMissileParticles.DrawOrder = 200;
            game.Components.Add(OrangeMissileParticles);

            PentaBlastParticles = new PentaBlastPS(game, content);
            PentaBlastParticles.DrawOrder = 200;
            game.Components.Add(PentaBlastParticles);

            PentaBitParticles = new PentaBitPS(game, content);
            PentaBitParticles.DrawOrder = 200;
            game.Components.Add(PentaBitParticles);

            QueenBallsParticles = new QueenBallsPS(game, content);
            QueenBallsParticles.DrawOrder = 200;
            game.Components.Add(QueenBallsParticles);

            // Lightning uses 50, earlier than everything else set in this constructor except the
            // ring bullets, which share that value.
            LightningParticles = new LightningPS(game, content);
            LightningParticles.DrawOrder = 50;
            game.Components.Add(LightningParticles);

            EnergyBallSmallParticles = new EnergyBallSmallPS(game, content);
            EnergyBallSmallParticles.DrawOrder = 100;
            game.Components.Add(EnergyBallSmallParticles);

            // Cloud layers use 300, 299 and 298; for example CloudDarkPS at 298 is drawn first,
            // then CloudPS at 299, then CloudLightPS at 300. Changing one of these values can
            // change which cloud shade ends up drawn last.
            CloudLightParticles = new CloudLightPS(game, content);
            CloudLightParticles.DrawOrder = 300;
            game.Components.Add(CloudLightParticles);

            CloudParticles = new CloudPS(game, content);
            CloudParticles.DrawOrder = 299;
            game.Components.Add(CloudParticles);

            CloudDarkParticles = new CloudDarkPS(game, content);
            CloudDarkParticles.DrawOrder = 298;
            game.Components.Add(CloudDarkParticles);

            // Tiny bits use 150, placing them after the 100 layer and before the 200 layer.
            TinyBitParticles = new TinyBitPS(game, content);
            TinyBitParticles.DrawOrder = 150;
            game.Components.Add(TinyBitParticles);

            EngineFlame2Particles = new EngineFlame2PS(game, content);
            EngineFlame2Particles.DrawOrder = 100;
            game.Components.Add(EngineFlame2Particles);

            PunisherBalls3Particles = new PunisherBalls3PS(game, content);
            PunisherBalls3Particles.DrawOrder = 200;
            game.Components.Add(PunisherBalls3Particles);

            YellowSpot2Particles = new YellowSpot2PS(game, content);
            YellowSpot2Particles.DrawOrder = 200;
            game.Components.Add(YellowSpot2Particles);

            PunisherBalls4Particles = new PunisherBalls4PS(game, content);
            PunisherBalls4Particles.DrawOrder = 200;
            game.Components.Add(PunisherBalls4Particles);

            FlowerPowerParticles = new FlowerPowerPS(game, content);
            FlowerPowerParticles.DrawOrder = 300;
            game.Components.Add(FlowerPowerParticles);

            AuroraPurpleBigParticles = new AuroraPurpleBigPS(game, content);
            AuroraPurpleBigParticles.DrawOrder = 300;
            game.Components.Add(AuroraPurpleBigParticles);

            AuroraPurpleSmallParticles = new AuroraPurpleSmallPS(game, content);
            AuroraPurpleSmallParticles.DrawOrder = 300;
            game.Components.Add(AuroraPurpleSmallParticles);

            // The aurora bomb uses 250, after its bits at 200 and before the 300-layer aurora
            // systems.
            AuroraBombParticles = new AuroraBombPS(game, content);
            AuroraBombParticles.DrawOrder = 250;
            game.Components.Add(AuroraBombParticles);

            AuroraBombBitsParticles = new AuroraBombBitsPS(game, content);
            AuroraBombBitsParticles.DrawOrder = 200;
            game.Components.Add(AuroraBombBitsParticles);

            // Ring bullets use layer 50, so they are drawn well before the 200-layer coloured
            // bullets they pair with.
            PlayerBulletRedRingParticles = new PlayerBulletRedRingPS(game, content);
            PlayerBulletRedRingParticles.DrawOrder = 50;
            game.Components.Add(PlayerBulletRedRingParticles);

            PlayerBulletBlueRingParticles = new PlayerBulletBlueRingPS(game, content);
            PlayerBulletBlueRingParticles.DrawOrder = 50;
            game.Components.Add(PlayerBulletBlueRingParticles);

            PlayerBulletGreenRingParticles = new PlayerBulletGreenRingPS(game, content);
            PlayerBulletGreenRingParticles.DrawOrder = 50;
            game.Components.Add(PlayerBulletGreenRingParticles);

            PlayerBulletYellowRingParticles = new PlayerBulletYellowRingPS(game, content);
            PlayerBulletYellowRingParticles.DrawOrder = 50;
            game.Components.Add(PlayerBulletYellowRingParticles);
        }

        /// <summary>  
        /// Destroy all particle engines.  
        /// </summary>  
        public void UnloadContent()
        {
            // Disposes each system the constructor created, in declaration order. Any entry that
            // is null because a setter was given null throws here and stops the remaining
            // disposals. This method only calls Dispose: it does not remove the systems from
            // game.Components or clear the fields, so Draw must not be called after it.
            weaponSmokeParticles.Dispose();
            engineFlameParticles.Dispose();
            enemyEngineFlameParticles.Dispose();
            smokeTrailParticles.Dispose();
            explosionParticles.Dispose();
            smokeParticles.Dispose();
            shockerBulletParticles.Dispose();
            jetEngineParticles.Dispose();
            chaingunParticles.Dispose();
            chaingunSmokeParticles.Dispose();
            bigEngineParticles.Dispose();
            whiteSpotParticles.Dispose();
            beamParticles.Dispose();
            beam2Particles.Dispose();
            punisherBallsParticles.Dispose();
            punisherBalls2Particles.Dispose();
            photonTorpedoParticles.Dispose();
            torpedoTrailParticles.Dispose();
            torpedoExplosionParticles.Dispose();
            bulletHitParticles.Dispose();
            playerHitParticles.Dispose();
            punisherBallsTrailsParticles.Dispose();
            bigEngine2Particles.Dispose();
            purpleSpotParticles.Dispose();
            purpleBeamParticles.Dispose();
            purpleSpot2Particles.Dispose();
            flakBulletParticles.Dispose();
            flakSmallParticles.Dispose();
            smokePlumeParticles.Dispose();
            blueSmokeParticles.Dispose();
            blueSpotParticles.Dispose();
            purpleSmokeParticles.Dispose();
            greenSmokeParticles.Dispose();
            greenSpotParticles.Dispose();
            redSmokeParticles.Dispose();
            redSpotParticles.Dispose();
            redBallsParticles.Dispose();
            // This entry and those after it go through properties; BgSmoke1Particles disposes the
            // instance held in backgroundSmoke1Particles.
            BgSmoke1Particles.Dispose();
            BgSmoke2Particles.Dispose();
            BrownCloudParticles.Dispose();
            RedLightParticles.Dispose();
            LaserBeamParticles.Dispose();
            DefenseBeamParticles.Dispose();
            TracksParticles.Dispose();
            Engine3Particles.Dispose();
            PurpleFogParticles.Dispose();
            PulseParticles.Dispose();
            EnergyBallParticles.Dispose();
            EnergyBoltParticles.Dispose();
            ShieldParticles.Dispose();
            FlameThrowerParticles.Dispose();
            FlameThrowerSmokeParticles.Dispose();
            LargeTracksParticles.Dispose();
            LargeShieldParticles.Dispose();
            WhiteSpot2Particles.Dispose();
            WhiteSparkParticles.Dispose();
            CannonFlashParticles.Dispose();
            CannonBeamParticles.Dispose();
            SmallSmokeParticles.Dispose();
            ExplosionBitsParticles.Dispose();
            BitParticles.Dispose();
            ExplosionNovaParticles.Dispose();
            GreenSmoke2Particles.Dispose();
            YellowFogParticles.Dispose();
            AlienBloodParticles.Dispose();
            Explosion2Particles.Dispose();
            AlienBloodSplatParticles.Dispose();
            RedPixelParticles.Dispose();
            RedPixel2Particles.Dispose();
            ShielderParticles.Dispose();
            PlayerBulletRedParticles.Dispose();
            PlayerBulletBlueParticles.Dispose();
            PlayerBulletGreenParticles.Dispose();
            PlayerBulletYellowParticles.Dispose();
            GreenMissileParticles.Dispose();
            YellowBeamParticles.Dispose();
            BulletHitRedParticles.Dispose();
            BulletHitBlueParticles.Dispose();
            BulletHitGreenParticles.Dispose();
            BulletHitYellowParticles.Dispose();
            // The UI systems are disposed together with the in-game ones; this method offers no
            // way to keep UI effects alive while releasing the others.
            UIRedLightParticles.Dispose();
            UIBlueLightParticles.Dispose();
            UIGreenLightParticles.Dispose();
            UIYellowLightParticles.Dispose();
            UIRedBitParticles.Dispose();
            UIBlueBitParticles.Dispose();
            UIGreenBitParticles.Dispose();
            UIYellowBitParticles.Dispose();
            UIRedDropletsParticles.Dispose();
            UIBlueDropletsParticles.Dispose();
            UIGreenDropletsParticles.Dispose();
            UIYellowDropletsParticles.Dispose();
            UIWhiteDropletsParticles.Dispose();
            UIPurpleDropletsParticles.Dispose();
            UIOrangeDropletsParticles.Dispose();
            UIPurpleBitParticles.Dispose();
            UIOrangeBitParticles.Dispose();
            UIWhiteBitParticles.Dispose();
            SpecialPurpleNovaParticles.Dispose();
            OrangeMissileParticles.Dispose();
            PentaBlastParticles.Dispose();
            PentaBitParticles.Dispose();
            QueenBallsParticles.Dispose();
            LightningParticles.Dispose();
            EnergyBallSmallParticles.Dispose();
            CloudLightParticles.Dispose();
            CloudParticles.Dispose();
            CloudDarkParticles.Dispose();
            TinyBitParticles.Dispose();
            EngineFlame2Particles.Dispose();
            PunisherBalls3Particles.Dispose();
            YellowSpot2Particles.Dispose();
            PunisherBalls4Particles.Dispose();
            FlowerPowerParticles.Dispose();
            AuroraPurpleBigParticles.Dispose();
            AuroraPurpleSmallParticles.Dispose();
            AuroraBombParticles.Dispose();
            AuroraBombBitsParticles.Dispose();
            PlayerBulletRedRingParticles.Dispose();
            PlayerBulletBlueRingParticles.Dispose();
            PlayerBulletGreenRingParticles.Dispose();
            // The ring systems, added last in the constructor, are also disposed last.
            PlayerBulletYellowRingParticles.Dispose();
        }

        /// <summary>
        /// Passes the camera matrices to all of the particle systems before they are drawn.
        /// </summary>
        public void Draw(Matrix view, Matrix projection)
        {

            // Only SetCamera is called here; the particles themselves are drawn by the game's
            // component loop in DrawOrder sequence. This method therefore needs to run earlier in
            // the same frame than that component drawing, or the systems use whatever matrices
            // they last received. All systems receive the same view and projection, so every
            // effect shares one camera.
            weaponSmokeParticles.SetCamera(view, projection);
            engineFlameParticles.SetCamera(view, projection);
            enemyEngineFlameParticles.SetCamera(view, projection);
            smokeTrailParticles.SetCamera(view, projection);
            explosionParticles.SetCamera(view, projection);
            smokeParticles.SetCamera(view, projection);
            shockerBulletParticles.SetCamera(view, projection);
            jetEngineParticles.SetCamera(view, projection);
            chaingunParticles.SetCamera(view, projection);
            chaingunSmokeParticles.SetCamera(view, projection);
            bigEngineParticles.SetCamera(view, projection);
            whiteSpotParticles.SetCamera(view, projection);
            beamParticles.SetCamera(view, projection);
            beam2Particles.SetCamera(view, projection);
            punisherBallsParticles.SetCamera(view, projection);
            punisherBalls2Particles.SetCamera(view, projection);
            photonTorpedoParticles.SetCamera(view, projection);
            torpedoTrailParticles.SetCamera(view, projection);
            torpedoExplosionParticles.SetCamera(view, projection);
            bulletHitParticles.SetCamera(view, projection);
            playerHitParticles.SetCamera(view, projection);
            punisherBallsTrailsParticles.SetCamera(view, projection);
            bigEngine2Particles.SetCamera(view, projection);
            purpleSpotParticles.SetCamera(view, projection);
            purpleBeamParticles.SetCamera(view, projection);
            purpleSpot2Particles.SetCamera(view, projection);
            flakBulletParticles.SetCamera(view, projection);
            flakSmallParticles.SetCamera(view, projection);
            smokePlumeParticles.SetCamera(view, projection);
            blueSmokeParticles.SetCamera(view, projection);
            blueSpotParticles.SetCamera(view, projection);
            purpleSmokeParticles.SetCamera(view, projection);
            greenSmokeParticles.SetCamera(view, projection);
            greenSpotParticles.SetCamera(view, projection);
            redSmokeParticles.SetCamera(view, projection);
            redSpotParticles.SetCamera(view, projection);
            redBallsParticles.SetCamera(view, projection);
            // From here the calls go through properties; BgSmoke1Particles forwards to the
            // backgroundSmoke1Particles instance.
            BgSmoke1Particles.SetCamera(view, projection);
            BgSmoke2Particles.SetCamera(view, projection);
            BrownCloudParticles.SetCamera(view, projection);
            RedLightParticles.SetCamera(view, projection);
            LaserBeamParticles.SetCamera(view, projection);
            DefenseBeamParticles.SetCamera(view, projection);
            TracksParticles.SetCamera(view, projection);
            Engine3Particles.SetCamera(view, projection);
            PurpleFogParticles.SetCamera(view, projection);
            PulseParticles.SetCamera(view, projection);
            EnergyBallParticles.SetCamera(view, projection);
            EnergyBoltParticles.SetCamera(view, projection);
            ShieldParticles.SetCamera(view, projection);
            FlameThrowerParticles.SetCamera(view, projection);
            FlameThrowerSmokeParticles.SetCamera(view, projection);
            LargeTracksParticles.SetCamera(view, projection);
            LargeShieldParticles.SetCamera(view, projection);
            WhiteSpot2Particles.SetCamera(view, projection);
            WhiteSparkParticles.SetCamera(view, projection);
            CannonFlashParticles.SetCamera(view, projection);
            CannonBeamParticles.SetCamera(view, projection);
            SmallSmokeParticles.SetCamera(view, projection);
            ExplosionBitsParticles.SetCamera(view, projection);
            BitParticles.SetCamera(view, projection);
            ExplosionNovaParticles.SetCamera(view, projection);
            GreenSmoke2Particles.SetCamera(view, projection);
            YellowFogParticles.SetCamera(view, projection);
            AlienBloodParticles.SetCamera(view, projection);
            Explosion2Particles.SetCamera(view, projection);
            AlienBloodSplatParticles.SetCamera(view, projection);
            RedPixelParticles.SetCamera(view, projection);
            RedPixel2Particles.SetCamera(view, projection);
            ShielderParticles.SetCamera(view, projection);
            PlayerBulletRedParticles.SetCamera(view, projection);
            PlayerBulletBlueParticles.SetCamera(view, projection);
            PlayerBulletGreenParticles.SetCamera(view, projection);
            PlayerBulletYellowParticles.SetCamera(view, projection);
            GreenMissileParticles.SetCamera(view, projection);
            YellowBeamParticles.SetCamera(view, projection);
            BulletHitRedParticles.SetCamera(view, projection);
            BulletHitBlueParticles.SetCamera(view, projection);
            BulletHitGreenParticles.SetCamera(view, projection);
            BulletHitYellowParticles.SetCamera(view, projection);
            // The UI systems receive the same world camera matrices as the gameplay systems; any
            // screen-space placement has to come from the positions they are given, not from a
            // separate camera passed here.
            UIRedLightParticles.SetCamera(view, projection);
            UIBlueLightParticles.SetCamera(view, projection);
            UIGreenLightParticles.SetCamera(view, projection);
            UIYellowLightParticles.SetCamera(view, projection);
            UIRedBitParticles.SetCamera(view, projection);
            UIBlueBitParticles.SetCamera(view, projection);
            UIGreenBitParticles.SetCamera(view, projection);
            UIYellowBitParticles.SetCamera(view, projection);
            UIRedDropletsParticles.SetCamera(view, projection);
            UIBlueDropletsParticles.SetCamera(view, projection);
            UIGreenDropletsParticles.SetCamera(view, projection);
            UIYellowDropletsParticles.SetCamera(view, projection);
            UIWhiteDropletsParticles.SetCamera(view, projection);
            UIPurpleDropletsParticles.SetCamera(view, projection);
            UIOrangeDropletsParticles.SetCamera(view, projection);
            UIPurpleBitParticles.SetCamera(view, projection);
            UIOrangeBitParticles.SetCamera(view, projection);
            UIWhiteBitParticles.SetCamera(view, projection);
            SpecialPurpleNovaParticles.SetCamera(view, projection);
            OrangeMissileParticles.SetCamera(view, projection);
            PentaBlastParticles.SetCamera(view, projection);
            PentaBitParticles.SetCamera(view, projection);
            QueenBallsParticles.SetCamera(view, projection);
            // Lightning, like every other system, receives the camera here even though it sits in
            // an early draw layer.
            LightningParticles.SetCamera(view, projection);
            EnergyBallSmallParticles.SetCamera(view, projection);
            CloudLightParticles.SetCamera(view, projection);
            CloudParticles.SetCamera(view, projection);
            CloudDarkParticles.SetCamera(view, projection);
            TinyBitParticles.SetCamera(view, projection);
            EngineFlame2Particles.SetCamera(view, projection);
            PunisherBalls3Particles.SetCamera(view, projection);
            YellowSpot2Particles.SetCamera(view, projection);
            PunisherBalls4Particles.SetCamera(view, projection);
            FlowerPowerParticles.SetCamera(view, projection);
            AuroraPurpleBigParticles.SetCamera(view, projection);
            AuroraPurpleSmallParticles.SetCamera(view, projection);
            AuroraBombParticles.SetCamera(view, projection);
            AuroraBombBitsParticles.SetCamera(view, projection);
            PlayerBulletRedRingParticles.SetCamera(view, projection);
            PlayerBulletBlueRingParticles.SetCamera(view, projection);
            PlayerBulletGreenRingParticles.SetCamera(view, projection);
            // The list ends with the ring bullet systems, matching the order of the constructor
            // and UnloadContent, so a new system needs a matching SetCamera call added here.
            PlayerBulletYellowRingParticles.SetCamera(view, projection);
        }
    }
}
