/*
 * A drawn string with the same per-frame movement, fade, rotation and zoom rates as the image
 * sprite. Its tint also drifts toward a goal colour by one unit per channel on each Update. The
 * public info tag drives a small sequence of states. A "frag" that passes x 500 becomes "sol"
 * heading to white. A "sol" is sent to white once zoom passes 1.8 and becomes "mort" when it is
 * fully white. An "ht" becomes "mort" when it reaches its goal colour.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace E_Lit
{
    public class Txt
    {

        private string texte;
        private SpriteFont font;
        private Vector2 position;
        private Color couleur;
        /// <summary>
        /// Goal colour for the drift in Update. It stays transparent black until Apparaître or
        /// Disparaître sets it, which already matches the starting black in red, green and blue.
        /// </summary>
        private Color clr_but;
        private Vector2 direction;
        private Vector2 cible;
        private float vitesse;
        float alpha;
        float vitesse_fade;
        float angle;
        float vitesse_rot;
        float zoom;
        float vitesse_zoom;
        public string info;

        public Txt(string txt, SpriteFont fnt, int pos_x, int pos_y, string infos)
        {
            texte = txt;
            font = fnt;
            position = new Vector2(pos_x, pos_y);
            direction = Vector2.Zero;
            vitesse = 0f;
            vitesse_fade = 0;
            alpha = 255;
            angle = 0;
            vitesse_rot = 0;
            zoom = 1;
            vitesse_zoom = 0;
            info = infos;
            couleur = Color.Black;
            couleur.A = (byte)alpha;
        }

        public Vector2 Position()
        {
            return position;
        }

        public bool EstFixe()
        {
            if (vitesse == 0) { return true; }
            else return false;
        }

        public void Teleportation(float x, float y)
        {
            position = new Vector2(x, y);
        }

        public void Translation(float x, float y)
        {
            position += new Vector2(x, y);
        }

        public void Mouvement(int dir_x, int dir_y, float vitess)
        {
            // Unlike the image sprite, cible keeps its previous value here, so Update still halts
            // the motion when the text comes within one step of that point.
            direction = new Vector2(dir_x, dir_y);
            direction.Normalize();
            vitesse = vitess;
        }

        public void Aller_A(int cible_x, int cible_y, float vitess)
        {
            cible = new Vector2(cible_x, cible_y);
            direction = new Vector2(cible.X - position.X, cible.Y - position.Y);
            direction.Normalize();
            vitesse = vitess;
        }

        //0 est invisible, 255 est opaque
        public void Transparence(int trans)
        {
            alpha = trans;
            couleur.A = (byte)alpha;
        }

        public void Fade(int vitess_fade)
        {
            vitesse_fade = vitess_fade;
        }

        public void Rotation(float degre)
        {
            angle += (degre / 360) * MathHelper.TwoPi;
            angle %= MathHelper.TwoPi;
        }

        public void Tourner(float vit_angle)
        {
            vitesse_rot = vit_angle;
        }

        public void Apparaître(Color dep, Color but)
        {
            // The start colour shows at once. Each channel then moves one unit per Update, so
            // black to white takes 255 Updates.
            couleur = dep;
            clr_but = but;
        }

        public void Disparaître(Color but)
        {
            clr_but = but;
        }

        public void Zoom(float proportion)
        {
            zoom = proportion;
        }

        public void Zoom_progressif(float vitess)
        {
            vitesse_zoom = vitess;
        }

        public void Update(GameTime gametime)
        {
            Translation(direction.X * vitesse, direction.Y * vitesse);
            if (Vector2.Distance(cible, position) <= (vitesse)) vitesse = 0;
            alpha = MathHelper.Clamp(alpha + vitesse_fade, 0, 255);
            // Alpha rewrites the A channel every frame, so the stepping below only moves R, G and
            // B.
            couleur.A = (byte)alpha;
            if(info=="sol" && zoom>1.8) clr_but=Color.White;
            // Equality compares all four channels, so this also needs alpha to be 255.
            if (info == "sol" && couleur == Color.White) info = "mort";
            // Becomes "mort" only when the goal's alpha also matches the current alpha. With
            // Disparaître(Color.White), that means full opacity.
            if (info == "ht" && couleur == clr_but) info = "mort";
            if (info == "frag" && position.X > 500) 
            {
                Disparaître(Color.White);
                info = "sol";
            }
            // Inequality is checked before each one-unit step, so a byte channel never wraps past
            // 0 or 255.
            if (couleur.R != clr_but.R)
            {
                if (couleur.R < clr_but.R) couleur.R += 1;
                else couleur.R -= 1;
            }
            if (couleur.G != clr_but.G)
            {
                if (couleur.G < clr_but.G) couleur.G += 1;
                else couleur.G -= 1;
            }
            if (couleur.B != clr_but.B)
            {
                if (couleur.B < clr_but.B) couleur.B += 1;
                else couleur.B -= 1;
            }
            Rotation(vitesse_rot);
            // Same growth rule as the image sprite: it climbs by the step until zoom reaches 2.
            if (zoom < 2 && zoom > vitesse_zoom) zoom += vitesse_zoom;
        }

        public void Draw(SpriteBatch spritebatch, GameTime gametime)
        {
            // Half the measured string size puts the pivot at the text's centre, so position,
            // rotation and zoom apply around it.
            Vector2 origine = font.MeasureString(texte) / 2;
            spritebatch.DrawString(font, texte, position, couleur, angle, origine, zoom, SpriteEffects.None, 0f);
        }

    }
}
