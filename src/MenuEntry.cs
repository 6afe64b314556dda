#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
#endregion

namespace TankGameSpace
{
    /// <summary>
    /// Helper class represents a single entry in a MenuScreen. By default this
    /// class draws the entry text centered under the menu title, but you can
    /// override the Draw method to control how the entry is rendered.
    /// </summary>
    class MenuEntry
    {
        #region Fields

        /// <summary>
        /// Holds whatever Draw last wrote. Labels in the hotkey list switch between their full and
        /// underscored forms, so Text can return either one.
        /// </summary>
        string text;
        /// <summary>
        /// Update keeps this between 0 and 1.
        /// </summary>
        float selectionFade;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the text of this menu entry.
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        #endregion

        #region Events


        /// <summary>
        /// Event raised when the menu entry is selected.
        /// </summary>
        public event EventHandler<EventArgs> Selected;


        /// <summary>
        /// Method for raising the Selected event.
        /// </summary>
        protected internal virtual void OnSelectEntry()
        {
            // Selected is null until something subscribes. Without this check, choosing an entry
            // that has no handler would throw.
            if (Selected != null)
                Selected(this, EventArgs.Empty);
        }


        #endregion

        #region Initialization


        /// <summary>
        /// Constructs a new menu entry with the specified text.
        /// </summary>
        public MenuEntry(string text)
        {
            // The label is stored as given. Only Draw swaps in the underscored form.
            this.text = text;
        }


        #endregion
        #region Update and Draw


        /// <summary>
        /// Updates the menu entry.
        /// </summary>
        public virtual void Update(MenuScreen screen, bool isSelected, GameTime gameTime)
        {
            // When the menu selection changes, entries gradually fade between
            // their selected and deselected appearance, rather than instantly
            // popping to the new state.
            float fadeSpeed = (float)gameTime.ElapsedGameTime.TotalSeconds * 4;

            // At 4 units per second a full fade takes 0.25 s. At 60 frames per second, each frame
            // moves it by about 0.067.
            if (isSelected)
                selectionFade = Math.Min(selectionFade + fadeSpeed, 1);
            else
                selectionFade = Math.Max(selectionFade - fadeSpeed, 0);
        }


        /// <summary>
        /// Draws the menu entry. This can be overridden to customize the appearance.
        /// </summary>
        public virtual void Draw(MenuScreen screen, Vector2 position,
                                              bool isSelected, GameTime gameTime)
        {
            // Draw the selected entry in red, otherwise black.
            Color color = isSelected ? new Color(175, 8, 26) : Color.Black;
            // Unselected entries draw at normal size. Only the selected entry is scaled up below.
            float scale = 1;

            //set hotkeys for menu items

            if (text.Equals("Single Player"))
            {
                // Every entry, selected or not, first switches to its underscored form, and the
                // selected one switches back below in the same call. Each label added here needs
                // its reverse mapping in the selected block, or the selected entry keeps its
                // underscores. Labels not in this list draw unchanged.
                text = "Si_gle Pl_yer";
            }
            if (text.Equals("Campaign Mode"))
            {
                text = "C_mp_ign Mo_e";
            }
            if (text.Equals("XBox Live Co-Op"))
            {
                text = "X_ox Li_e Co-Op";
            }
            if (text.Equals("Local Co-Op"))
            {
                text = "Loc_l Co-Op";
            }
            if (text.Equals("How To Play"))
            {
                text = "How _o Pl_y";
            }
            if (text.Equals("Options"))
            {
                text = "Op_ions";
            }
            if (text.Equals("Exit"))
            {
                text = "Exi_";
            }
            if (text.Equals("Quit Game"))
            {
                text = "Qui_ G_me";
            }
            if (text.Equals("Resume Game"))
            {
                text = "Re_ume G_me";
            }
            if (text.Equals("Survival Mode"))
            {
                text = "S_rviv_l Mo_e";
            }
            if (text.Equals("High Scores"))
            {
                text = "High S_ores";
            }
            if (text.Equals("Easy"))
            {
                text = "E_sy";
            }
            if (text.Equals("Medium"))
            {
                text = "Me_ium";
            }
            if (text.Equals("Hard"))
            {
                text = "H_rd";
            }
            if (text.Equals("Change Storage Device"))
            {
                text = "Ch_nge S_or_ge Device";
            }
            if (text.Equals("Music Volume"))
            {
                text = "Mu_ic V_lume";
            }
           
            if (text.Equals("Effects Volume"))
            {
                text = "Effec__ V_lume";
            }
            if (text.Equals("Credits"))
            {
                text = "Credi_s";
            }
            

            // Enlarge and shift the selected menu entry.
            if (isSelected)
            {   
                // Vector2 is passed by value, so this shift changes only the local copy and not
                // the caller's position.
                position.X = position.X-25;
                scale = 1.1f;

                // Restores the full label, so the selected entry never shows underscores. The next
                // unselected draw swaps them back in.
                if (text.Equals("Si_gle Pl_yer"))
                {
                    text = "Single Player";
                }
                if (text.Equals("C_mp_ign Mo_e"))
                {
                    text = "Campaign Mode";
                }
                if (text.Equals("X_ox Li_e Co-Op"))
                {
                    text = "XBox Live Co-Op";
                }
                if (text.Equals("Loc_l Co-Op"))
                {
                    text = "Local Co-Op";
                }
                if (text.Equals("How _o Pl_y"))
                {
                    text = "How To Play";
                }
                if (text.Equals("Op_ions"))
                {
                    text = "Options";
                }
                if (text.Equals("Exi_"))
                {
                    text = "Exit";
                }
                if (text.Equals("Qui_ G_me"))
                {
                    text = "Quit Game";
                }
                if (text.Equals("Re_ume G_me"))
                {
                    text = "Resume Game";
                }
                if (text.Equals("S_rviv_l Mo_e"))
                {
                    text = "Survival Mode";
                }
                if (text.Equals("High S_ores"))
                {
                    text = "High Scores";
                }
                if (text.Equals("E_sy"))
                {
                    text = "Easy";
                }
                if (text.Equals("Me_ium"))
                {
                    text = "Medium";
                }
                if (text.Equals("H_rd"))
                {
                    text = "Hard";
                }
                if (text.Equals("Ch_nge S_or_ge Device"))
                {
                    text = "Change Storage Device";
                }
                if (text.Equals("Credi_s"))
                {
                    text = "Credits";
                }
                if (text.Equals("Mu_ic V_lume"))
                {
                    text = "Music Volume";
                }
                if (text.Equals("Effec__ V_lume"))
                {
                    text = "Effects Volume";
                }
            }

            // Modify the alpha to fade text out during transitions.
            color = new Color(color.R, color.G, color.B, screen.TransitionAlpha);

            // Draw text, centered on the middle of each line.
            ScreenManager screenManager = screen.ScreenManager;
            SpriteBatch spriteBatch = screenManager.SpriteBatch;
            SpriteFont font = screenManager.Font;

            // Origin X is 0, so position.X is the left edge of the text, not its centre. Origin Y
            // is half the line spacing using integer division, so 25 gives 12.
            Vector2 origin = new Vector2(0, font.LineSpacing / 2);

            // The 1.1 scale is applied around the origin, so enlarged text grows to the right and
            // equally up and down from position.
            spriteBatch.DrawString(font, text, position, color, 0,
                origin, scale, SpriteEffects.None, 0);
        }


        /// <summary>
        /// Queries how much space this menu entry requires.
        /// </summary>
        public virtual int GetHeight(MenuScreen screen)
        {
            // Returns one unscaled line spacing, even for the selected entry drawn at 1.1.
            return screen.ScreenManager.Font.LineSpacing;
        }


        #endregion
    }
}
