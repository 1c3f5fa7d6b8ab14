using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace ElneNo
{
    /// <summary>
    /// GroundEffect is a custom effect which maps a spherical shadow as well as a
    /// ground texture onto terrain. The ground texture's alpha channel dictates
    /// transparency, so any areas where the alpha is zero will draw the shadow 
    /// texture instead.
    /// </summary>
    public class GroundEffect : IEffectMatrices
    {
        // Standard effect parameters.
        EffectParameter world;
        EffectParameter view;
        EffectParameter projection;
        EffectParameter texture;
        EffectParameter shadow;


        /// <summary>
        /// Gets the underlying effect.
        /// </summary>
        public Effect BaseEffect { get; private set; }


        /// <summary>
        /// World matrix property.
        /// </summary>
        public Matrix World
        {
            // This reads back whatever was last set on the parameter; the class keeps no copy of
            // its own.
            get { return world.GetValueMatrix(); }
            set { world.SetValue(value); }
        }


        /// <summary>
        /// View matrix property.
        /// </summary>
        public Matrix View
        {
            get { return view.GetValueMatrix(); }
            set { view.SetValue(value); }
        }


        /// <summary>
        /// Projection matrix property.
        /// </summary>
        public Matrix Projection
        {
            get { return projection.GetValueMatrix(); }
            set { projection.SetValue(value); }
        }


        /// <summary>
        /// Gets or sets the ground texture.
        /// </summary>
        public Texture2D Texture
        {
            get { return texture.GetValueTexture2D(); }
            set { texture.SetValue(value); }
        }

        /// <summary>
        /// Gets or sets the shadow texture.
        /// </summary>
        public Texture2D Shadow
        {
            get { return shadow.GetValueTexture2D(); }
            set { shadow.SetValue(value); }
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        public GroundEffect(Effect effect)
        {
            BaseEffect = effect;

            // These names must match the shader's parameters. The indexer returns null for a
            // missing name, and the matching property then throws on use.
            world = effect.Parameters["World"];
            view = effect.Parameters["View"];
            projection = effect.Parameters["Projection"];
            texture = effect.Parameters["Texture"];
            // The Shadow property maps to the shader parameter named ShadowTexture.
            shadow = effect.Parameters["ShadowTexture"];
        }
    }
}
