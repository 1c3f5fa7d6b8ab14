/*
 * Sets up seven particle effects by subclassing the ring-based 3D ParticleSystem, each differing
 * only in the ParticleSettings it fills in. The base class calls InitializeSettings from
 * Initialize, then sizes its particle, vertex and index arrays from MaxParticles, so changing
 * settings later resizes nothing. TextureName is loaded through the ContentManager when
 * LoadContent runs. Any setting left untouched keeps its ParticleSettings default, such as keeping
 * the full emitter velocity, constant speed and no spin.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace Particle3DSample
{
    #region Smoke trail

    /// <summary>
    /// Grey puffs left behind the hot potato bomb: they drift up slowly, spread and thin out.
    /// </summary>
    public class SmokeTrailParticleSystem : ParticleSystem
    {
        /// <summary>
        /// Only passes the game and content manager on; the look comes later through
        /// InitializeSettings.
        /// </summary>
        public SmokeTrailParticleSystem(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "smoke";
            // The ring keeps one slot empty, so at most 149 puffs are live; adding more drops the
            // oldest.
            settings.MaxParticles = 150;

            settings.Duration = 1.5f;
            // Lifetimes fall between 0.75 and 1.5 s: 1.5 divided by 1 plus a random share of up to
            // 1.
            settings.DurationRandomness = 1;

            // Keeping a tenth of the emitter velocity leaves the puffs almost where they were
            // emitted instead of carrying them along with the bomb.
            settings.EmitterVelocitySensitivity = 0.1f;
            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 0.03f;
            settings.MinVerticalVelocity = 0.03f;
            settings.MaxVerticalVelocity = 0.08f;
            // Positive Y gravity lifts the puffs: over the longest 1.5 s life it adds 0.05 × 1.5²
            // / 2 ≈ 0.056 m on top of the up to 0.09 m from their start speed (0.08 × 1.5 × (1 +
            // 0.5) / 2).
            settings.Gravity = new Vector3(0, 0.05f, 0);
            settings.EndVelocity = 0.5f;

            settings.MinColor = new Color(80, 80, 80, 160);
            settings.MaxColor = new Color(160, 160, 160, 220);

            settings.MinRotateSpeed = -1;
            settings.MaxRotateSpeed = 1;

            settings.MinStartSize = 0.03f;
            settings.MaxStartSize = 0.05f;
            settings.MinEndSize = 0.12f;
            // Sizes are full quad widths; Draw halves them for the corner offsets, so an end size
            // of 0.25 reaches 0.125 either side of the centre.
            settings.MaxEndSize = 0.25f;

            // Non-premultiplied blending lets the 160 to 220 alpha of the tint make the grey puffs
            // partly see-through.
            settings.BlendState = BlendState.NonPremultiplied;
        }
    }

    #endregion

    #region Spark trail

    /// <summary>
    /// Short-lived sparks thrown off the bomb's fuse: they shoot out, fall under gravity and
    /// shrink.
    /// </summary>
    public class SparkTrailParticleSystem : ParticleSystem
    {
        public SparkTrailParticleSystem(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "explosion";
            settings.MaxParticles = 100;

            settings.Duration = 0.5f;
            // Each spark lasts between 0.25 and 0.5 s.
            settings.DurationRandomness = 1;

            settings.EmitterVelocitySensitivity = 0.2f;
            settings.MinHorizontalVelocity = 0.2f;
            settings.MaxHorizontalVelocity = 0.5f;
            settings.MinVerticalVelocity = 0.2f;
            settings.MaxVerticalVelocity = 0.6f;
            // A spark thrown up at the top 0.6 m/s rises 0.6 × 0.5 × (1 + 0.3) / 2 = 0.195 m from
            // its speed over a full 0.5 s but falls 2 × 0.5² / 2 = 0.25 m, ending 5.5 cm below
            // where it started.
            settings.Gravity = new Vector3(0, -2, 0);
            settings.EndVelocity = 0.3f;

            settings.MinColor = new Color(255, 200, 80, 255);
            settings.MaxColor = new Color(255, 255, 220, 255);

            settings.MinStartSize = 0.015f;
            settings.MaxStartSize = 0.025f;
            settings.MinEndSize = 0.005f;
            settings.MaxEndSize = 0.01f;

            // Additive blending sums overlapping sparks towards white; with alpha at 255, Draw's
            // fade curve alone sets their strength.
            settings.BlendState = BlendState.Additive;
        }
    }

    #endregion

    #region Fire

    /// <summary>
    /// Flames streaming off a ball kicked off the screen. GameplayScreen adds 20 a frame at the
    /// ball with no velocity, so the faint additive particles overlap into a bright fire that
    /// rises and widens.
    /// </summary>
    public class FireParticleSystem : ParticleSystem
    {
        public FireParticleSystem(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "explosion";
            // One slot stays free, so 1199 flames can be live, about 60 frames of output at 20 a
            // frame. The 16-bit indices reach 4 × 1200 − 1 = 4799 here, so MaxParticles must stay
            // at or under 8192.
            settings.MaxParticles = 1200;

            settings.Duration = 0.8f;
            settings.DurationRandomness = 1;

            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 0.1f;
            settings.MinVerticalVelocity = -0.05f;
            settings.MaxVerticalVelocity = 0.05f;
            // With EndVelocity and EmitterVelocitySensitivity left at 1, the random speed stays
            // constant and the upward gravity alone accelerates the flames, lifting one that lives
            // the full 0.8 s by 0.8 × 0.8² / 2 = 0.256 m.
            settings.Gravity = new Vector3(0, 0.8f, 0);

            // Alpha 10 to 40 keeps each flame faint; Draw's fade peaks near 0.99 a third of the
            // way in, so a flame never tops about 40 of 255.
            settings.MinColor = new Color(255, 150, 60, 10);
            settings.MaxColor = new Color(255, 230, 150, 40);

            settings.MinRotateSpeed = -1;
            settings.MaxRotateSpeed = 1;

            settings.MinStartSize = 0.05f;
            settings.MaxStartSize = 0.1f;
            settings.MinEndSize = 0.1f;
            settings.MaxEndSize = 0.3f;

            settings.BlendState = BlendState.Additive;
        }
    }

    #endregion

    #region Plasma ball

    /// <summary>
    /// A crackling blue-white ball of energy around the ball in Extreme Freestyle's trick mode:
    /// 25 a frame burst out, stop within a few centimetres, spin and shrink away.
    /// </summary>
    public class PlasmaBallParticleSystem : ParticleSystem
    {
        public PlasmaBallParticleSystem(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "explosion";
            settings.MaxParticles = 600;

            settings.Duration = 0.25f;
            settings.DurationRandomness = 1;

            settings.MinHorizontalVelocity = 0.2f;
            settings.MaxHorizontalVelocity = 0.5f;
            settings.MinVerticalVelocity = -0.5f;
            settings.MaxVerticalVelocity = 0.5f;
            // EndVelocity 0 slows each particle to a stop at the end of its life, so it travels
            // only v × Duration / 2: at most 0.5 × 0.25 / 2 = 6.25 cm on each axis.
            settings.EndVelocity = 0;

            settings.MinColor = new Color(100, 150, 255, 60);
            settings.MaxColor = new Color(200, 230, 255, 140);

            // Spins of up to 4 rad/s turn a quad at most one radian over its 0.25 s life.
            settings.MinRotateSpeed = -4;
            settings.MaxRotateSpeed = 4;

            settings.MinStartSize = 0.04f;
            settings.MaxStartSize = 0.07f;
            settings.MinEndSize = 0.01f;
            settings.MaxEndSize = 0.03f;

            settings.BlendState = BlendState.Additive;
        }
    }

    #endregion

    #region Rain

    /// <summary>
    /// Drops falling from the top of the play area (GameplayScreen starts them at a height of 2)
    /// to the ground in under a second.
    /// </summary>
    public class RainParticleSystem : ParticleSystem
    {
        public RainParticleSystem(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "smoke";
            settings.MaxParticles = 100;

            // DurationRandomness stays 0, so every drop lives exactly 0.9 s and drops retire in
            // the order they were added.
            settings.Duration = 0.9f;

            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 0.02f;
            settings.MinVerticalVelocity = -1.8f;
            settings.MaxVerticalVelocity = -1.4f;
            // Constant start speed plus gravity carries a drop down v × 0.9 + 2 × 0.9² / 2: 2.07 m
            // at 1.4 m/s and 2.43 m at 1.8 m/s, so from a height of 2 it passes y = 0 just before
            // its time is up.
            settings.Gravity = new Vector3(0, -2, 0);

            settings.MinColor = new Color(160, 180, 210, 120);
            settings.MaxColor = new Color(210, 225, 255, 200);

            settings.MinStartSize = 0.012f;
            settings.MaxStartSize = 0.018f;
            settings.MinEndSize = 0.012f;
            // Start and end sizes share a range but are picked separately, so a drop may grow or
            // shrink slightly as it falls; with no rotate speed set, the quads never spin.
            settings.MaxEndSize = 0.018f;

            settings.BlendState = BlendState.NonPremultiplied;
        }
    }

    #endregion

    #region Glow

    /// <summary>
    /// A soft golden halo around the ball while its player's trick meter is full: 15 a frame,
    /// barely moving, swelling a little as they fade.
    /// </summary>
    public class GlowParticleSystem : ParticleSystem
    {
        public GlowParticleSystem(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "smoke";
            settings.MaxParticles = 400;

            settings.Duration = 0.3f;
            settings.DurationRandomness = 1;

            settings.MinHorizontalVelocity = 0;
            // Speeds of at most 0.05 over a life of 0.15 to 0.3 s move a particle 1.5 cm at most,
            // keeping the halo on the ball.
            settings.MaxHorizontalVelocity = 0.05f;
            settings.MinVerticalVelocity = -0.05f;
            settings.MaxVerticalVelocity = 0.05f;

            settings.MinColor = new Color(255, 220, 120, 20);
            settings.MaxColor = new Color(255, 255, 200, 50);

            settings.MinStartSize = 0.1f;
            settings.MaxStartSize = 0.12f;
            settings.MinEndSize = 0.14f;
            // The quads swell from 0.1–0.12 to 0.14–0.18 wide while their 20 to 50 alpha fades
            // out, which softens the halo's edge.
            settings.MaxEndSize = 0.18f;

            settings.BlendState = BlendState.Additive;
        }
    }

    #endregion

    #region Smoke plume

    /// <summary>
    /// A tall column of smoke that rises, drifts sideways and spreads wide over several seconds.
    /// </summary>
    public class SmokePlumeParticleSystem3D : ParticleSystem
    {
        public SmokePlumeParticleSystem3D(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "smoke";
            settings.MaxParticles = 300;

            // Lives run from 2.5 to 5 s; with 299 usable slots, puffs added faster than about 60 a
            // second push out the oldest before their time.
            settings.Duration = 5;
            settings.DurationRandomness = 1;

            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 0.05f;
            settings.MinVerticalVelocity = 0.1f;
            settings.MaxVerticalVelocity = 0.2f;
            // Gravity along +X acts as a steady sideways push: over a full 5 s it carries a puff
            // 0.05 × 5² / 2 = 0.625 m towards +X.
            settings.Gravity = new Vector3(0.05f, 0, 0);
            // With EndVelocity 0.75, a puff rising at 0.2 m/s climbs 0.2 × 5 × 1.75 / 2 = 0.875 m
            // over a full 5 s.
            settings.EndVelocity = 0.75f;

            settings.MinColor = new Color(90, 90, 90, 180);
            settings.MaxColor = new Color(200, 200, 200, 255);

            settings.MinRotateSpeed = -1;
            settings.MaxRotateSpeed = 1;

            settings.MinStartSize = 0.1f;
            settings.MaxStartSize = 0.15f;
            settings.MinEndSize = 0.5f;
            // Puffs grow roughly five to ten times wider over their life, from 0.1–0.15 to 0.5–1.0
            // units.
            settings.MaxEndSize = 1.0f;

            settings.BlendState = BlendState.NonPremultiplied;
        }
    }

    #endregion
}
