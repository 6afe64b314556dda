// Stand-in for XNA 3.1's SpriteBlendMode and SpriteBatch.Begin(SpriteBlendMode), which MonoGame
// replaced by BlendState: each mode is handed on to the BlendState that does the same blending.
namespace Microsoft.Xna.Framework.Graphics
{
    public enum SpriteBlendMode
    {
        None,
        AlphaBlend,
        Additive
    }

    public static class SpriteBlendModeExtensions
    {
        public static BlendState ToBlendState(this SpriteBlendMode blendMode)
        {
            switch (blendMode)
            {
                case SpriteBlendMode.None:
                    return BlendState.Opaque;
                case SpriteBlendMode.Additive:
                    return BlendState.Additive;
                default:
                    return BlendState.AlphaBlend;
            }
        }

        public static void Begin(this SpriteBatch spriteBatch, SpriteBlendMode blendMode)
        {
            spriteBatch.Begin(SpriteSortMode.Deferred, blendMode.ToBlendState());
        }
    }
}
