using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace TankGameSpace
{
    /// <summary>
    /// A stick man on a jet pack: he moves, aims and fires as the soldiers on foot do, but flies
    /// in high above the ground.
    /// </summary>
    class StickManJetPack : StickMan
    {
        public StickManJetPack(Texture2D stickManJetPackTexture, Rectangle gamePlayArea)
            : base(stickManJetPackTexture, gamePlayArea)
        {
            startingPosition.Y = gamePlayArea.Height * 0.3f;
            position = startingPosition;
            primaryWeapon.startingPosition = new Vector2(position.X + 10, position.Y + 31);
            primaryWeapon.position = primaryWeapon.startingPosition;
        }

        public StickManJetPack()
        {
        }

        protected override StickMan CreateEnemy(ContentManager content, Rectangle gamePlayArea)
        {
            return new StickManJetPack(content.Load<Texture2D>("Enemies\\StickMan\\stickManJetPack"), gamePlayArea);
        }
    }
}
