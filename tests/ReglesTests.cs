/*
 * Checks game rules in isolation: how Entree_Texte splits a line, that only the awaited line
 * advances the right chain, and how Txt, Img and Scene pieces move, fade and end over successive
 * updates. Most tests build the objects directly and call Update with null, so they need no
 * window; one plays through a full Partie.
 */
using Microsoft.Xna.Framework;
using Xunit;

namespace E_Lit.Tests
{
    public class ReglesTests
    {
        [Fact]
        public void Entree_Texte_decoupe_les_mots_et_defait_l_elision()
        {
            // An apostrophe elision is expanded into a lowercase word: L' becomes "le" and d'
            // becomes "de", followed by the remaining words split on spaces.
            Assert.Equal(new[] { "le", "X", "Y" }, new Entree_Texte("L'X Y").Activer());
            Assert.Equal(new[] { "de", "X" }, new Entree_Texte("d'X").Activer());
            Assert.True(new Entree_Texte("BLANCHE").EstActif());
            // An empty line, or one built with no argument, is inactive.
            Assert.False(new Entree_Texte("").EstActif());
            Assert.False(new Entree_Texte().EstActif());
        }

        [Fact]
        public void Seul_le_mot_attendu_fait_avancer_la_chaine_droite()
        {
            using (var p = new Partie())
            {
                p.Intro();
                p.Taper("PAGE");
                Assert.Equal("page_blanche", p.Champ<string>("droite"));
                // PAGE alone leaves droite unchanged, and the field is inactive after Enter.
                Assert.False(p.Champ<Entree_Texte>("bouton_clavier").EstActif());
                p.Taper("LA PAGE BLANCHE");
                Assert.Equal("page_blanche2", p.Champ<string>("droite"));
            }
        }

        [Fact]
        public void Txt_solitude_grandit_puis_blanchit_et_meurt()
        {
            var mot = new Txt("Solitude", null, 0, 0, "sol");
            mot.Zoom(0.1f);
            mot.Zoom_progressif(0.01f);
            int images = 0;
            // The cap of 1000 ends the loop if info never changes; the count must then fall
            // between 425 and 430 updates.
            while (mot.info == "sol" && images < 1000)
            {
                mot.Update(null);
                images++;
            }
            Assert.Equal("mort", mot.info);
            Assert.InRange(images, 170 + 255, 170 + 260);
        }

        [Fact]
        public void Txt_fragment_passe_500_devient_solitude_et_ici_la_meurt_a_sa_couleur()
        {
            var ligne = new Txt("You around ?", null, 300, 300, "frag");
            ligne.Apparaître(new Color(123, 133, 245), Color.Black);
            ligne.Mouvement(1, 0, 1);
            for (int i = 0; i < 200; i++) ligne.Update(null);
            // Moving 1 pixel per update from X 300, the line is at 500 after 200 updates and still
            // frag; the 201st update takes it to 501 and turns it into sol.
            Assert.Equal("frag", ligne.info);
            ligne.Update(null);
            Assert.Equal("sol", ligne.info);
            // A further 255 updates end the line with info mort.
            for (int i = 0; i < 255; i++) ligne.Update(null);
            Assert.Equal("mort", ligne.info);

            var ici = new Txt("Here ?", null, 100, 100, "ht");
            ici.Aller_A(110, 100, 1);
            ici.Disparaître(new Color(100, 100, 240));
            for (int i = 0; i < 240; i++) ici.Update(null);
            Assert.Equal("ht", ici.info);
            // After 240 updates the piece has stopped within one pixel of 110 and still has info
            // ht; the next update ends it.
            Assert.True(ici.EstFixe());
            Assert.InRange(ici.Position().X, 109, 110);
            ici.Update(null);
            Assert.Equal("mort", ici.info);
        }

        [Fact]
        public void Scene_Intro_disperse_les_pieces_dans_l_ecran_et_Fin_Intro_les_chasse()
        {
            var scene = new Scene(1280, 768);
            var gauche = new Img(null, 300, 200, "gauche");
            var droite = new Img(null, 1000, 200, "droite");
            scene.Add_image(gauche);
            scene.Add_image(droite);
            for (int i = 0; i < 600; i++)
            {
                scene.Intro(1280, 768);
                // Intro is applied before each of the 600 updates, and the piece must stay inside
                // 1280 by 768 after every one.
                scene.Update(null);
                Assert.InRange(gauche.Position().X, 0, 1280);
                Assert.InRange(gauche.Position().Y, 0, 768);
            }
            Assert.NotEqual(new Vector2(300, 200), gauche.Position());

            scene.Fin_Intro();
            Vector2 g = gauche.Position(), d = droite.Position();
            scene.Update(null);
            Assert.Equal(g - new Vector2(2, 0), gauche.Position());
            // After Fin_Intro, a single update moves the image tagged gauche 2 pixels left and the
            // one tagged droite 2 pixels right.
            Assert.Equal(d + new Vector2(2, 0), droite.Position());

            var arrivee = new Img(null, 100, 100, "droite");
            var fin = new Scene(1280, 768);
            fin.Add_image(arrivee);
            arrivee.Aller_A(110, 100, 2);
            for (int i = 0; i < 5; i++) fin.Update(null);
            // At speed 2 the piece reaches 110 and is fixed within five updates.
            Assert.True(arrivee.EstFixe());
            fin.Fin_Intro();
            for (int i = 0; i < 5; i++) fin.Update(null);
            // Five updates after Fin_Intro, the fixed piece sits at (118, 100), 8 pixels right of
            // where it stopped.
            Assert.Equal(new Vector2(118, 100), arrivee.Position());
        }
    }
}
