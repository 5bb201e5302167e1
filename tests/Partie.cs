/*
 * Wraps one Game1 for a single test. The constructor runs the first frame; Touche, Clic, Taper and
 * the chapter helpers then feed input and advance frames, while Champ, Marqueur and Textes read
 * the game's private state by reflection. Every input is held for one frame and released on the
 * next, so the game sees the press and the release in separate updates. The pressed-key list and
 * the X display connection are static and shared by every instance, which is why tests must not
 * run in parallel.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace E_Lit.Tests
{
    // Runs Game1 frame by frame in a virtual display (xvfb-run), reading SDL's events before each
    // frame as the game's own loop does. Keys go into MonoGame's list of pressed keys; the left
    // button is pressed on the X server, where MonoGame reads the mouse buttons.
    public sealed class Partie : IDisposable
    {
        public readonly Game1 Jeu = new Game1();
        static readonly FieldInfo touches = typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static);
        readonly object plateforme;
        static readonly MethodInfo evenements = typeof(Game).Assembly.GetType("Microsoft.Xna.Framework.SdlGamePlatform").GetMethod("SdlRunLoop", BindingFlags.NonPublic | BindingFlags.Instance);
        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr nom);
        [DllImport("libX11.so.6")] static extern int XSync(IntPtr ecran, bool jeter);
        [DllImport("libXtst.so.6")] static extern int XTestFakeButtonEvent(IntPtr ecran, uint bouton, bool enfonce, ulong delai);
        /// <summary>
        /// One display connection, opened when the type loads and used by every instance.
        /// </summary>
        static readonly IntPtr ecran = XOpenDisplay(IntPtr.Zero);

        public Partie()
        {
            // With a variable time step, a frame's update does not wait on real elapsed time.
            Jeu.IsFixedTimeStep = false;
            // The platform object is fetched once, as the target each frame passes to SdlRunLoop.
            plateforme = typeof(Game).GetField("Platform", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Jeu);
            // The first frame starts the game, so the content and the notice scene are ready when
            // the constructor returns, as the start-up test checks.
            Jeu.RunOneFrame();
        }

        public T Champ<T>(string nom)
        {
            // A wrong name makes GetField return null and GetValue throw; a wrong T makes the cast
            // throw.
            return (T)typeof(Game1).GetField(nom, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Jeu);
        }

        public string Marqueur { get { return Champ<string>("marqueur_scene"); } }

        public void Images(int n)
        {
            for (int i = 0; i < n; i++)
            {
                evenements.Invoke(plateforme, null);
                Jeu.RunOneFrame();
            }
        }

        public void Touche(Keys touche)
        {
            var enfoncees = (List<Keys>)touches.GetValue(null);
            enfoncees.Add(touche);
            Images(1);
            // The key is released only after a frame has seen it held, and one more frame lets the
            // game see the release.
            enfoncees.Remove(touche);
            Images(1);
        }

        // Types a line as the player does, then Enter.
        public void Taper(string ligne)
        {
            foreach (char c in ligne)
                Touche(c == ' ' ? Keys.Space : Enum.Parse<Keys>(c.ToString()));
            Touche(Keys.Enter);
        }

        public void Intro()
        {
            Touche(Keys.Space);
            Touche(Keys.Space);
            Touche(Keys.Enter);
        }

        // Plays one chapter: its left chain by clicks, its right chain by the awaited words.
        public void Chapitre(int clics, params string[] mots)
        {
            Clic(clics);
            foreach (string mot in mots) Taper(mot);
        }

        public void Solitude() { Chapitre(12, "BLANCHE", "CREER", "LIMITE", "LIBERTE"); }
        public void Conscience() { Chapitre(7, "SOLITUDE", "TU", "CHERCHE", "TOI", "VOIX"); }
        public void Mur() { Chapitre(9, "DIMINUE", "LASSITUDE", "PARTAGER", "DOIGTS", "FRAGILE", "RIEN", "ATTENDS"); }

        public List<Txt> Textes()
        {
            return (List<Txt>)typeof(Scene).GetField("textes", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Champ<Scene>("en_cours"));
        }

        public void Clic(int fois)
        {
            for (int i = 0; i < fois; i++)
            {
                Bouton(true);
                Bouton(false);
            }
        }

        void Bouton(bool enfonce)
        {
            // Button 1 is the left button. XSync flushes the event so the frame that follows reads
            // the new button state.
            XTestFakeButtonEvent(ecran, 1, enfonce, 0);
            XSync(ecran, false);
            Images(1);
        }

        public void Dispose()
        {
            Jeu.Dispose();
        }
    }
}
