/*
 * Plays Game1 through the Partie harness scene by scene: start-up and exit, the typed line, the
 * intro, the three chapters, the final poem and the speech grammar. Each later test first replays
 * the earlier chapters with Partie's Intro, Solitude, Conscience and Mur helpers, so those helpers
 * must still lead to the scene the test expects. Game state is read from Game1's private fields by
 * name through Champ, so renaming such a field or changing its type breaks these tests when they
 * run, not when they compile.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Speech.Recognition;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace E_Lit.Tests
{
    public class JobsTests
    {
        [Fact]
        public void Demarrage_charge_le_contenu_montre_la_notice_et_Echap_quitte()
        {
            using (var p = new Partie())
            {
                Assert.Equal("notice", p.Marqueur);
                Assert.Equal(1280, p.Jeu.GraphicsDevice.PresentationParameters.BackBufferWidth);
                Assert.Equal(768, p.Jeu.GraphicsDevice.PresentationParameters.BackBufferHeight);
                var contenu = typeof(Game1).GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                    .Where(f => f.FieldType == typeof(Texture2D) || f.FieldType == typeof(SpriteFont)).ToList();
                // Counts every private instance field of Game1 whose type is Texture2D or
                // SpriteFont, so adding or removing such a field changes this number; the next
                // line checks that each one was loaded rather than left null.
                Assert.Equal(29, contenu.Count);
                Assert.All(contenu, f => Assert.NotNull(f.GetValue(p.Jeu)));

                bool quitte = false;
                // The handler is attached before Escape is pressed, so the flag records an exit
                // raised during that key's frames.
                p.Jeu.Exiting += (s, e) => quitte = true;
                p.Touche(Keys.Escape);
                Assert.True(quitte);
            }
        }

        [Fact]
        public void Ligne_tapee_ajoute_efface_limite_puis_passe_a_la_scene()
        {
            using (var p = new Partie())
            {
                p.Touche(Keys.L);
                p.Touche(Keys.A);
                p.Touche(Keys.Back);
                // L, then A, then Backspace leaves "L", because Backspace drops the last typed
                // character.
                Assert.Equal("L", p.Champ<string>("entree_clavier"));
                for (int i = 0; i < 35; i++) p.Touche(Keys.X);
                // Thirty-five more X presses stop at 30 characters, "L" plus 29 X, so keys typed
                // past the limit are dropped.
                Assert.Equal(30, p.Champ<string>("entree_clavier").Length);
                p.Touche(Keys.Enter);
                Assert.Equal("", p.Champ<string>("entree_clavier"));
                // Enter clears the typed field and passes the line to bouton_clavier; the line has
                // no space, so Activer returns it as a single word.
                Assert.Equal(new[] { "L" + new string('X', 29) }, p.Champ<Entree_Texte>("bouton_clavier").Activer());
            }
        }

        [Fact]
        public void Intro_les_pieces_derivent_puis_Entree_la_termine()
        {
            using (var p = new Partie())
            {
                p.Touche(Keys.Space);
                // Each Space moves the scene marker one step: from notice to zero, then from zero
                // to intro.
                Assert.Equal("zero", p.Marqueur);
                p.Touche(Keys.Space);
                Assert.Equal("intro", p.Marqueur);
                p.Images(60);
                // After sixty frames, introbleu has drifted away from (300, 200).
                Assert.NotEqual(new Microsoft.Xna.Framework.Vector2(300, 200), p.Champ<Img>("introbleu").Position());
                p.Touche(Keys.Enter);
                Assert.Equal("solitude", p.Marqueur);
            }
        }

        [Fact]
        public void Solitude_clics_et_mots_menent_a_la_conscience()
        {
            using (var p = new Partie())
            {
                p.Intro();
                // Eleven clicks reach feeling_ill with three lines in fear; the single click in
                // the next call makes twelve, the number Partie.Solitude uses.
                p.Clic(11);
                Assert.Equal("feeling_ill", p.Champ<string>("gauche"));
                Assert.Equal(3, p.Champ<List<Txt>>("fear").Count);
                p.Chapitre(1, "BLANCHE", "CREER", "LIMITE");
                Assert.Equal("fin_solitude", p.Champ<string>("gauche"));
                Assert.Equal("page_blanche4", p.Champ<string>("droite"));
                // Subset passes when every line of page_blanche is among the current scene's
                // texts.
                Assert.Subset(new HashSet<Txt>(p.Textes()), new HashSet<Txt>(p.Champ<List<Txt>>("page_blanche")));
                Assert.Equal(12, p.Champ<List<Txt>>("solitude").Count);
                p.Taper("LIBERTE");
                Assert.Equal("conscience", p.Marqueur);
            }
        }

        [Fact]
        public void Conscience_les_lignes_partent_et_les_mots_menent_au_mur()
        {
            using (var p = new Partie())
            {
                p.Intro();
                p.Solitude();
                p.Clic(7);
                Assert.Equal("fin_conscience", p.Champ<string>("gauche"));
                p.Images(500);
                Assert.Equal("mort", p.Champ<Txt>("around").info);
                // Zero clicks, because the seven above already finish the left chain; only the
                // awaited words remain.
                p.Chapitre(0, "SOLITUDE", "TU", "CHERCHE", "TOI");
                Assert.Subset(new HashSet<Txt>(p.Textes()), new HashSet<Txt>(p.Champ<List<Txt>>("poussieres")));
                p.Taper("VOIX");
                Assert.Equal("breakthewall", p.Marqueur);
            }
        }

        [Fact]
        public void Mur_les_lignes_en_feu_le_brisent_et_les_mots_menent_au_poeme()
        {
            using (var p = new Partie())
            {
                p.Intro();
                p.Solitude();
                p.Conscience();
                p.Clic(9);
                Assert.Equal("fin_breakthewall", p.Champ<string>("gauche"));
                p.Images(60);
                // After sixty frames, exp has counted nine and no Explosion piece is fixed.
                Assert.Equal(9, p.Champ<int>("exp"));
                Assert.All(p.Champ<List<Img>>("Explosion"), piece => Assert.False(piece.EstFixe()));
                p.Chapitre(0, "DIMINUE", "LASSITUDE", "PARTAGER", "DOIGTS", "FRAGILE", "RIEN");
                Assert.Subset(new HashSet<Txt>(p.Textes()), new HashSet<Txt>(p.Champ<List<Txt>>("lassitude")));
                p.Taper("ATTENDS");
                Assert.Equal("Poeme_final", p.Marqueur);
            }
        }

        [Fact]
        public void Poeme_final_montre_ses_13_lignes_puis_FIN()
        {
            using (var p = new Partie())
            {
                p.Intro();
                p.Solitude();
                p.Conscience();
                p.Mur();
                // Runs one frame at a time until the marker leaves Poeme_final. The 3000-frame cap
                // turns a stalled scene into a failed FIN assertion instead of an endless loop.
                for (int i = 0; i < 3000 && p.Marqueur == "Poeme_final"; i++) p.Images(1);
                Assert.Equal("FIN", p.Marqueur);
                Assert.Equal(p.Champ<List<Txt>>("Poeme_final"), p.Textes());
                // The first line sits at X 640, half of the 1280-pixel back buffer checked at
                // start-up.
                Assert.Equal(640, p.Champ<List<Txt>>("Poeme_final")[0].Position().X);
            }
        }

        [Fact]
        public void Parole_Initialize_charge_la_grammaire_Testgram()
        {
            using (var p = new Partie())
            {
                var grammaire = p.Champ<Grammar>("gram");
                Assert.Equal("Testgram", grammaire.Name);
                // The recognizer holds exactly the one grammar stored in gram, so a second load
                // would fail this test.
                Assert.Equal(new[] { grammaire }, p.Champ<SpeechRecognitionEngine>("_recognizer").Grammars);
            }
        }
    }
}
