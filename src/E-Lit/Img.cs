/*
 * A textured sprite whose position, opacity, rotation and scale change by fixed per-call rates.
 * Mouvement, Aller_A, Fade, Tourner and Zoom_progressif only set those rates. Update applies each
 * rate once per call and ignores elapsed time, so speeds are in units per frame. Draw then renders
 * the texture centred on its position.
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
    public class Img
    {

        private Texture2D texture;
        private Vector2 position;
        private Vector2 direction;
        /// <summary>
        /// Destination for Aller_A. It is set to infinity for free movement, so the arrival check
        /// never stops it.
        /// </summary>
        private Vector2 cible;
        private float vitesse;
        /// <summary>
        /// Opacity from 0 to 255, kept as a float so fractional fade rates add up across frames.
        /// </summary>
        float alpha;
        float vitesse_fade;
        float angle;
        float vitesse_rot;
        float zoom;
        float vitesse_zoom;
        public string info;

        public Img(Texture2D textur, int pos_x, int pos_y, string infos)
        {
            texture = textur;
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

        public void Translation(float x, float y)
        {
            position += new Vector2(x, y);
        }

        public void Mouvement(int dir_x, int dir_y, float vitess)
        {
            // An infinite target is never within one step of the sprite, so free movement
            // continues until the speed is changed.
            cible = new Vector2(float.PositiveInfinity);
            direction = new Vector2(dir_x, dir_y);
            direction.Normalize();
            vitesse = vitess;
        }

        public void Aller_A(int cible_x, int cible_y, float vitess)
        {
            cible = new Vector2(cible_x, cible_y);
            // Points from the current position to the target and is normalised, so each Update
            // moves exactly vitesse units along it.
            direction = new Vector2(cible.X - position.X, cible.Y - position.Y);
            direction.Normalize();
            vitesse = vitess;
        }

        public void Fade(float vitess_fade)
        {
            vitesse_fade = vitess_fade;
        }

        public void Teleportation(float x, float y)
        {
            position = new Vector2(x, y);
        }

        public void Rotation(float degre)
        {
            // Converts degrees to radians and wraps them into one turn, so 90 adds π/2 and 450
            // lands on the same angle.
            angle += (degre / 360) * MathHelper.TwoPi;
            angle %= MathHelper.TwoPi;
        }

        public void Tourner(float vit_angle)
        {
            vitesse_rot = vit_angle;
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
            // Stops once the target is within one step, without snapping to it. For example, with
            // speed 5 and the target 3 away, the sprite halts 3 units short.
            if (Vector2.Distance(cible, position) <= (vitesse)) vitesse = 0;
            // Clamped to 0..255 so the byte cast in Draw stays in range.
            alpha += vitesse_fade;
            if (alpha < 0)
            {
                alpha = 0;
            }
            if (alpha > 255)
            {
                alpha = 255;
            }
            Rotation(vitesse_rot);
            // Grows only below 2. From zoom 1 with step 0.25 it goes 1.25, 1.5, 1.75, 2.0, then
            // stops.
            if (zoom < 2 && zoom > vitesse_zoom) zoom += vitesse_zoom;
        }

        public void Draw(SpriteBatch spritebatch, GameTime gametime)
        {
            Color clr = Color.White;
            clr.A = (byte)alpha;
            // The pivot is the texture centre, so position marks the image's centre and rotation
            // and scaling happen around it.
            Vector2 origine = new Vector2(texture.Width / 2, texture.Height / 2);
            spritebatch.Draw(texture, position, null, clr, angle, origine, zoom, SpriteEffects.None, 0);
        }

    }
}
