/*
 * Builds an obstacle that starts inactive just past the right edge of the play area, resting on
 * the ground line, with its bounds and per-pixel colours taken from its texture.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Graphics;

namespace TankGameSpace {
      class Obstacle : GameObject { 

            public Obstacle(Texture2D obstacleTexture, Rectangle gamePlayArea) { 

                  //load the obstacles texture
                  sprite = obstacleTexture;
                  speed = 1;
                  alive = false;

                  // X is 200 pixels past the play area's width; Y puts the sprite's bottom at
                  // groundLevel above the area's bottom, e.g. height 720, groundLevel 100 and
                  // sprite height 50 give 570.
                  startingPosition = new Vector2(gamePlayArea.Width + 200, gamePlayArea.Height - groundLevel - sprite.Height);
                  position = startingPosition;
                  description = "obstacle";

                  rect = new Rectangle((int)position.X, (int)position.Y, sprite.Width, sprite.Height);

                  //texture data
                  textureData = new Color[sprite.Width * sprite.Height];
                  // Fills textureData with one Color per pixel, row by row.
                  sprite.GetData<Color>(textureData);

            }
      }
}
