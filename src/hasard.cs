/*
 * Shares one static Random so all callers draw from a single generator and seed.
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
    class Hasard
    {
        public static Random hasard = new Random();
    }
}
