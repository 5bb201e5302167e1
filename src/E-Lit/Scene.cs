/*
 * Holds the images and texts of one screen and passes each frame's Update and Draw calls on to
 * them, images before texts. Intro sends each image whose EstFixe returns true toward a random
 * point inside the given width and height. Fin_Intro then moves images according to their info
 * tag.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace E_Lit
{
    public class Scene
    {
        List<Img> images;
        List<Txt> textes;

        public Scene(int scrnwidth, int scrnheight)
        {
            images = new List<Img>();
            textes = new List<Txt>();
        }

        public void Add_image(Img image)
        {
            images.Add(image);
        }

        public void retirer_image(Img image)
        {
            images.Remove(image);
        }

        public void Add_texte(Txt texte)
        {
            textes.Add(texte);
        }

        public void Retirer_texte(Txt texte)
        {
            textes.Remove(texte);
        }

        public void Intro(int scrW,int scrH)
        {
            foreach(Img a in images)
            {
                if (a.EstFixe())
                {
                    // Integer division runs before the conversion to float, so speed is 0, 1, 2, 3
                    // or 4; a draw of 0 gives (0+1)/2 = 0.
                    float speed = (Hasard.hasard.Next(8)+1)/2;
                    // Next(scrW) returns 0 to scrW-1, so every target point lies inside the given
                    // screen size.
                    int px = Hasard.hasard.Next(scrW);
                    int py = Hasard.hasard.Next(scrH);
                    a.Aller_A(px, py, speed);
                }
            }
        }

        public void Fin_Intro()
        {
            foreach (Img a in images)
            {
                // Images tagged "gauche" get a negative x argument and those tagged "droite" a
                // positive one; images with any other tag are not moved.
                if (a.info == "gauche")
                    a.Mouvement(-1,0, 2);
                if (a.info == "droite")
                    a.Mouvement(1, 0, 2);
            }
        }

        public void Explosion()
        {
            
        }

        public void Vider()
        {
            textes.Clear();
            images.Clear();
        }

        public void Update(GameTime  gametime)
        {
            foreach (Img a in images)
            {
                a.Update(gametime);
            }

            foreach (Txt a in textes)
            {
                a.Update(gametime);
            }
        }

        public void Draw(SpriteBatch spritebatch,GameTime gametime)
        {
            foreach (Img a in images)
            {
                a.Draw(spritebatch,gametime);
            }

            foreach (Txt a in textes)
            {
                // Texts tagged "mort" are skipped here but are still updated in Update.
                if(a.info !="mort")
                    a.Draw(spritebatch, gametime);
            }
        }
    }
}
