/*
 * Runs a fullscreen interactive poem as a chain of scenes chosen by the string marqueur_scene.
 * Each Update polls keyboard and mouse into static current and previous states, runs the branch
 * for the current scene, then lets the shared Scene en_cours update everything it holds; Draw
 * paints a backdrop for the scene and then en_cours. In the middle scenes two progressions run
 * side by side: gauche moves one step per fresh left click, and droite moves when a line typed and
 * submitted with Enter contains the expected word. A scene ends only when both reach their end
 * marker. Each "init_" branch clears en_cours, builds its text objects and sets the next marker
 * within a single frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Speech.Recognition;
using System.Windows;


namespace E_Lit
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>


public class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Owns the back buffer settings that the constructor fixes before the device is created.
        /// </summary>
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        /// <summary>
        /// Copied from the preferred back buffer size in the constructor, so 1280 by 768. Used to
        /// centre objects (screenWidth / 2 = 640) and to park images below the bottom edge.
        /// </summary>
        int screenWidth;
        int screenHeight;
        /// <summary>
        /// Loaded in LoadContent and handed to every Txt. It is also used to measure text, so its
        /// metrics affect where some words land.
        /// </summary>
        SpriteFont base_font;


        /// <summary>
        /// Keyboard state for this frame and the previous one. Gestion_clavier compares them so
        /// that a held key acts only once. Being public static, they can be read without a Game1
        /// instance.
        /// </summary>
        public static KeyboardState clavier;
        public static KeyboardState last_key;
        /// <summary>
        /// Mouse state for this frame and the previous one. Each scene treats "pressed now and
        /// released last frame" as one click, so a held button advances a chain only once.
        /// </summary>
        public static MouseState souris;
        public static MouseState last_clic;

        /// <summary>
        /// Created in Initialize.
        /// </summary>
        public Random hasard;

        /// <summary>
        /// Holds, updates and draws every on-screen Txt and Img. It is null until Space is pressed
        /// on the notice screen. After that the same instance lives for the rest of the run and is
        /// emptied with Vider at each scene init.
        /// </summary>
        Scene en_cours;
        /// <summary>
        /// Scene marker, compared with == against exact, case-sensitive strings. Order: notice,
        /// zero, intro, init_solitude, solitude, init_conscience, conscience, init_breakthewall,
        /// breakthewall, init_final, Poeme_final, FIN.
        /// </summary>
        String marqueur_scene;
        /// <summary>
        /// Holds the last line submitted with Enter. Scenes replace it with a fresh empty
        /// Entree_Texte after checking it, so each submitted line is judged only once.
        /// </summary>
        Entree_Texte bouton_clavier = new Entree_Texte();
        /// <summary>
        /// Line being typed, capped at 30 characters by Gestion_clavier. It is drawn in red at
        /// (750, 650) in every scene.
        /// </summary>
        String entree_clavier = "";

        /// <summary>
        /// Textures are filled in LoadContent from content asset names.
        /// </summary>
        Texture2D imgtst;
        Texture2D mur;
        Texture2D piece_mur;
        Texture2D fearK;
        Texture2D fearW;
        Texture2D FireG;
        Texture2D FireJ;
        Texture2D Fear1;
        Texture2D Fear2;
        Texture2D Fear3;
        Texture2D breaking;
        Texture2D breakingW;
        Texture2D IntroBleu;
        Texture2D IntroJaune;
        Texture2D IntroRouge;
        Texture2D IntroGris;
        Texture2D IntroVert;
        Texture2D IntroG1;
        Texture2D IntroG2;
        Texture2D IntroG3;
        Texture2D IntroG4;
        Texture2D IntroG5;
        Texture2D Background;
        Texture2D EcranVeille;
        Texture2D DisTense;
        Texture2D piece_mur_j;
        Texture2D piece_mur_r;
        Texture2D piece_mur_o;

        /// <summary>
        /// Intro images are built in the zero branch. introjaune, introrouge, introgris, introbleu
        /// and introgris1 are reused as the rising images of the final poem.
        /// </summary>
        Img introbleu;
        Img introrouge;
        Img introvert;
        Img introgris;
        Img introjaune;
        Img introbleu2;
        Img introrouge2;
        Img introvert2;
        Img introgris0;
        Img introjaune2;
        Img introgris1;
        Img introgris2;
        Img introgris3;
        Img introgris4;
        Img introgris5;

        /// <summary>
        /// Lines of the solitude scene's click chain. The pairs confusion/illusion, light/night and
        /// will/kill share a row.
        /// </summary>
        Txt known;
        Txt unknown;
        Txt confusion;
        Txt illusion;
        Txt light;
        Txt night;
        Txt will;
        Txt kill;
        Txt feeling_ill;

        /// <summary>
        /// Each FEAR click appends one Txt and then reads it back by index 0, 1 or 2. The appends
        /// must therefore happen in chain order, or the index lookup would fail.
        /// </summary>
        List<Txt> fear;
        List<Txt> solitude;
        List<Txt> page_blanche;

        /// <summary>
        /// Lines of the conscience scene's click chain, plus the typed-answer verses in poussieres.
        /// </summary>
        Txt around;
        Txt surround;
        Txt world;
        Txt word;
        Txt away;
        Txt a_way;
        List<Txt> poussieres;

        /// <summary>
        /// Lines of the breakthewall click chain, plus the typed-answer verses in lassitude.
        /// </summary>
        Txt fire;
        Txt desire;
        Txt fall;
        Txt wall;
        Txt lips;
        Txt surrender;
        Txt unjust;
        Txt give;
        Txt must;
        List<Txt> lassitude;

        /// <summary>
        /// Thirteen verses of the last scene. gauche and droite are the progress markers of the
        /// left (click) and right (typed) chains, and exp counts the wall explosion stages from 0
        /// to 9.
        /// </summary>
        List<Txt> Poeme_final;
        String gauche;
        String droite;
        int exp;
        /// <summary>
        /// One hundred wall pieces created in init_breakthewall. Each stage relaunches a growing
        /// prefix of this list.
        /// </summary>
        List<Img> Explosion;

        /// <summary>
        /// Speech recognizer built with a one-phrase grammar; Initialize names the grammar and
        /// loads it into the recognizer.
        /// </summary>
        SpeechRecognitionEngine _recognizer = new SpeechRecognitionEngine();
        Grammar gram = new Grammar(new GrammarBuilder("test"));
        /// <summary>
        /// Filled with five images each when Space is pressed in the zero scene, then added to
        /// en_cours.
        /// </summary>
        List<Img> rouges = new List<Img>();
        List<Img> verts = new List<Img>();
        List<Img> jaunes = new List<Img>();
        List<Img> gris = new List<Img>();
        List<Img> bleus = new List<Img>();

        /// <summary>
        /// Passed as the last argument of Mouvement for every line that leaves in the breakthewall
        /// scene.
        /// </summary>
        float flame = 10;
        /// <summary>
        /// Horizontal offset of the EcranVeille backdrop in the final scene. It grows by 0.2 per
        /// Draw, so after 500 draws the backdrop sits at x = 840 + 100 = 940.
        /// </summary>
        float pos_bk=0;
        /// <summary>
        /// Fixes a 1280 by 768 fullscreen back buffer. The values are copied into screenWidth and
        /// screenHeight here because the rest of the code positions objects from those fields.
        /// </summary>
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 768;
            graphics.IsFullScreen = true;
            screenWidth = graphics.PreferredBackBufferWidth;
            screenHeight = graphics.PreferredBackBufferHeight;

        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // Loads the named grammar into the recognizer and sets the first scene to "notice", so
            // the first frames wait for Space. base.Initialize then runs LoadContent, so every
            // texture and the font exist before the first Update.
            gram.Name = "Testgram";
            _recognizer.RequestRecognizerUpdate();
            _recognizer.LoadGrammar(gram);
            marqueur_scene = "notice";
            hasard = new Random();
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);
            // The font has to be loaded before any Txt is built, because every Txt constructor
            // receives base_font.
            base_font = Content.Load<SpriteFont>("basefont");


            // Asset names resolve under the Content root set in the constructor. A missing asset
            // makes Content.Load throw while loading.
            imgtst = Content.Load<Texture2D>("Etape-1");
            mur = Content.Load<Texture2D>("Mur");
            piece_mur = Content.Load<Texture2D>("piece mur");
            piece_mur_r = Content.Load<Texture2D>("piece mur rouge");
            piece_mur_j = Content.Load<Texture2D>("piece mur jaune");
            piece_mur_o = Content.Load<Texture2D>("piece mur orange");
            fearK = Content.Load<Texture2D>("fearK");
            fearW = Content.Load<Texture2D>("fearW");
            FireG = Content.Load<Texture2D>("Firegris");
            FireJ = Content.Load<Texture2D>("Firejaune");
            Fear1 = Content.Load<Texture2D>("fear1");
            Fear2 = Content.Load<Texture2D>("fear2");
            Fear3 = Content.Load<Texture2D>("fear3");
            breaking = Content.Load<Texture2D>("breaking");
            breakingW = Content.Load<Texture2D>("breakingW");
            IntroBleu = Content.Load<Texture2D>("introbleu");
            IntroJaune = Content.Load<Texture2D>("introjaune");
            IntroRouge = Content.Load<Texture2D>("introrouge");
            IntroVert = Content.Load<Texture2D>("introvert");
            IntroGris = Content.Load<Texture2D>("introgris");
            // The five pieces loaded here become introgris1 to introgris5, stacked 100 pixels
            // apart at x = 1000.
            IntroG1 = Content.Load<Texture2D>("introgris1_03");
            IntroG2 = Content.Load<Texture2D>("introgris1_06");
            IntroG3 = Content.Load<Texture2D>("introgris1_11");
            IntroG4 = Content.Load<Texture2D>("introgris1_14");
            IntroG5 = Content.Load<Texture2D>("introgris1_18");
            Background = Content.Load<Texture2D>("background");
            EcranVeille = Content.Load<Texture2D>("ecranveille");
            DisTense = Content.Load<Texture2D>("disTense");
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Shifts the current mouse state into last_clic before polling. Without this order, the
        /// click-edge test in every scene would compare a state with itself.
        /// </summary>
        private void Gestion_souris()
        {
            last_clic = souris;
            souris = Mouse.GetState();
        }
        /// <summary>
        /// Builds the typed line from raw key states. Enter submits it, Backspace removes one
        /// character, and any other key appends its name. Each action fires only on the frame the
        /// key goes down.
        /// </summary>
        private void Gestion_clavier()
        {
            last_key = clavier;
            clavier = Keyboard.GetState();
            // When no key is down, nothing changes.
            if (clavier.GetPressedKeys().Length > 0)
            {
                // Escape ends the game from any scene.
                if (clavier.IsKeyDown(Keys.Escape))
                    this.Exit();
                // Submits the line. Update runs after this call in the same frame, so the current
                // scene judges the new Entree_Texte before the next poll.
                if (clavier.IsKeyDown(Keys.Enter))
                {
                    bouton_clavier = new Entree_Texte(entree_clavier);
                    entree_clavier = "";
                }
                else
                {
                    if (clavier.IsKeyDown(Keys.Back))
                    {
                        // The edge test deletes one character per press, however long Backspace is
                        // held. The length test keeps Remove from getting index -1, which would
                        // throw.
                        if (entree_clavier.Length > 0 && last_key.IsKeyUp(Keys.Back))
                        {
                            entree_clavier = entree_clavier.Remove(entree_clavier.Length - 1); 
                        }
                    }
                    else
                    {
                        // Only the first entry of GetPressedKeys is used, and only on the frame it
                        // goes down. The 30-character cap stops further input until Backspace or
                        // Enter.
                        if (last_key.IsKeyUp(clavier.GetPressedKeys()[0]) && (entree_clavier.Length < 30))
                        {
                            // Space is special-cased because its enum name is "Space", not a
                            // blank.
                            if (clavier.GetPressedKeys()[0] == Keys.Space)
                            {
                                entree_clavier = entree_clavier + " ";
                            }
                            else
                            {
                                // Appends the enum name of the key, so typing b, l, a, n, c, h, e
                                // gives "BLANCHE". This is why every expected answer in the scenes
                                // is uppercase.
                                entree_clavier = entree_clavier + clavier.GetPressedKeys()[0].ToString();
                            }
                        }

                    }
                }
            }
        
        }

        /// <summary>
        /// Adds sol words "Solitude" to both the solitude list and en_cours, each zoomed at 0.1
        /// with a progressive zoom step of 0.01. Each x is 650 plus Hasard.hasard.Next(500) and
        /// each y is 100 plus Next(600), so draws of 120 and 40 put a word at (770, 140). It is
        /// called with 2, 4, 6 and 8, giving 20 words over the scene.
        /// </summary>
        private void Solitude(int sol)
        {
            for (int i = 0; i < sol; i++)
            {
                int val = Hasard.hasard.Next(500);
                int val2 = Hasard.hasard.Next(600);
                Txt mot = new Txt("Solitude", base_font, val + 650, val2 + 100, "sol");
                mot.Zoom(0.1f);
                mot.Zoom_progressif(0.01f);
                solitude.Add(mot);
                en_cours.Add_texte(mot);
            }
        }

        /// <summary>
        /// Moves the first force wall pieces to the screen centre x = 640 on row line. Callers set
        /// each piece's Mouvement first, so this teleport gives the launch point for that motion.
        /// </summary>
        private void Explode_Left(int force, int line)
        { 
            for (int i = 0; i < force; i++)
            {
                Explosion[i].Teleportation(640, line);
            }
        }
        /// <summary>
        /// Same launch point as Explode_Left, but it also sets each piece's Mouvement, with a
        /// vertical part of Hasard.hasard.Next(21) minus 10 (a draw of 10 gives 0), and calls
        /// Tourner(1).
        /// </summary>
        private void Explode_Right(int force, int line)
        {
            for (int i = 0; i < force; i++)
            {
                Explosion[i].Teleportation(640, line);
                Explosion[i].Mouvement(10, Hasard.hasard.Next(21)-10, 2);
                Explosion[i].Tourner(1);
            }
        }
     /// <summary>
     /// Adds ht words, each "Here ?" or "There ?" depending on a two-way draw, at 50 plus a random
     /// offset on each axis. Each word is sent with Aller_A to a point shifted by Next(61) - 30 per
     /// axis. For example, draws 100, 200, 25 and 42 give a start of (150, 250) and a target of
     /// (145, 262).
     /// </summary>
     private void Here_There(int ht)
        {
            for (int i = 0; i < ht; i++)
            {
                int val = Hasard.hasard.Next(500);
                int val2 = Hasard.hasard.Next(650);
                int val3 = Hasard.hasard.Next(2);
                Txt mot; 
                if (val3 == 0)
                     mot = new Txt("Here ?", base_font, val + 50, val2 + 50, "ht");
                else
                     mot = new Txt("There ?", base_font, val + 50, val2 + 50, "ht");

                int dep_x = Hasard.hasard.Next(61) - 30;
                int dep_y = Hasard.hasard.Next(61) - 30;
                mot.Aller_A(val + 50 + dep_x, val2 + 50 + dep_y, 1);
                mot.Disparaître(new Color(100,100,240));
                en_cours.Add_texte(mot);
            }
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // Input is polled first, so every scene check in this frame sees the same current and
            // previous states.
            Gestion_clavier();
            Gestion_souris();

            // While waiting for Space, all intro images are rebuilt on every frame. Only the
            // objects built on the frame Space is seen are added to en_cours.
            if (marqueur_scene == "zero")
            {
                introgris1 = new Img(IntroG1, 1000, 200, "droite");
                introgris2 = new Img(IntroG2, 1000, 300, "droite");
                introgris3 = new Img(IntroG3, 1000, 400, "droite");
                introgris4 = new Img(IntroG4, 1000, 500, "droite");
                introgris5 = new Img(IntroG5, 1000, 600, "droite");
                introbleu = new Img(IntroBleu, 300, 200, "gauche");
                introbleu2 = new Img(IntroBleu, 300, 250, "gauche");
                introrouge = new Img(IntroRouge, 300, 300, "gauche");
                introrouge2 = new Img(IntroRouge, 300, 350, "gauche");
                introvert = new Img(IntroVert, 300, 400, "gauche");
                introvert2 = new Img(IntroVert, 300, 450, "gauche");
                introgris = new Img(IntroGris, 300, 500, "gauche");
                introgris0 = new Img(IntroGris, 300, 550, "gauche");
                introjaune = new Img(IntroJaune, 300, 600, "gauche");
                introjaune2 = new Img(IntroJaune, 300, 650, "gauche");
                if(clavier.IsKeyDown(Keys.Space))
                { 
                // Five copies of each colour start stacked at (300, 200).
                for (int i = 0; i < 5; i++)
                {
                    bleus.Add(new Img(IntroBleu, 300, 200, "gauche"));
                }

                for (int i = 0; i < 5; i++)
                {
                    rouges.Add(new Img(IntroRouge, 300, 200, "gauche"));
                }

                for (int i = 0; i < 5; i++)
                {
                    verts.Add(new Img(IntroVert, 300, 200, "gauche"));
                }

                for (int i = 0; i < 5; i++)
                {
                    jaunes.Add(new Img(IntroJaune, 300, 200, "gauche"));
                }

                for (int i = 0; i < 5; i++)
                {
                    gris.Add(new Img(IntroGris, 300, 200, "gauche"));
                }
                    
                foreach (Img a in bleus)
                     en_cours.Add_image(a);
                foreach (Img a in verts)
                     en_cours.Add_image(a);
                foreach (Img a in rouges)
                    en_cours.Add_image(a);
                foreach (Img a in gris)
                    en_cours.Add_image(a);
                foreach (Img a in jaunes)
                    en_cours.Add_image(a);

                en_cours.Add_image(introgris1);
                en_cours.Add_image(introgris3);
                en_cours.Add_image(introgris4);
                en_cours.Add_image(introgris5);
                en_cours.Add_image(introbleu);
                en_cours.Add_image(introbleu2);
                en_cours.Add_image(introrouge);
                en_cours.Add_image(introrouge2);
                en_cours.Add_image(introvert);
                en_cours.Add_image(introvert2);
                en_cours.Add_image(introgris);
                en_cours.Add_image(introgris0);
                en_cours.Add_image(introjaune);
                en_cours.Add_image(introjaune2);
                // The intro check comes next in source order, so it also runs in this frame.
                marqueur_scene = "intro"; 
                }
            }
            // Until a submitted line has non-empty Activer text, en_cours.Intro runs every frame
            // with the screen size. Any non-empty line ends the intro, whatever its words.
            if (marqueur_scene == "intro")
            {
                if (bouton_clavier.Activer().Length == 0)
                    en_cours.Intro(screenWidth,screenHeight);
                else
                {
                    // A fresh Entree_Texte is set here so that the line which ended the intro is
                    // not read as an answer by the solitude scene.
                    en_cours.Fin_Intro();
                    bouton_clavier = new Entree_Texte();
                    marqueur_scene = "init_solitude";
                }
            }
            // Runs once. It empties the scene, builds both chains and shows only their first
            // lines.
            if (marqueur_scene == "init_solitude")
            {
                en_cours.Vider();
                known = new Txt("Fear of the     known", base_font, 300, 300, "");
                // "un" starts at 300 plus the width of "Fe" as rendered in base_font, so its
                // position follows the font's metrics rather than a fixed number.
                unknown = new Txt("un", base_font, 300+ (int)base_font.MeasureString("Fe").X, 300, "");
                en_cours.Add_texte(known);
                en_cours.Add_texte(unknown);
                unknown.Apparaître(new Color(123, 133, 245), Color.Black);
                known.Apparaître(new Color(123, 133, 245), Color.Black);
                // Each pair shares a row (350, 400, 450), and the earlier member has Disparaître
                // called when the later one appears.
                confusion = new Txt("fear of confusion", base_font, 300, 350, ""); 
                illusion = new Txt("fear of illusion", base_font, 300, 350, ""); 
                light = new Txt("fear of light", base_font, 300, 400, ""); 
                night = new Txt("fear of night", base_font, 300, 400, ""); 
                will = new Txt("fear of will", base_font, 300, 450, ""); 
                kill = new Txt("fear of kill", base_font, 300, 450, ""); 
                fear = new List<Txt>();
                feeling_ill = new Txt("Feeling ill !!", base_font, 300, 500,"");
                solitude = new List<Txt>();

                // Four verses, with x stepping from 950 down to 920. Only the first is shown now;
                // each later one appears after a correct typed answer.
                page_blanche = new List<Txt>();
                page_blanche.Add(new Txt("cette page blanche où résonne mon errance", base_font, 950, 300, ""));
                page_blanche.Add(new Txt("un monde nouveau où je peux tout créer,", base_font, 940, 350, ""));
                page_blanche.Add(new Txt("univers sans limite et voilà que je rêve,", base_font, 930, 400, ""));
                page_blanche.Add(new Txt("abîme enivrante, l'abri d'une liberté.", base_font, 920, 450, ""));
                page_blanche[0].Apparaître(new Color(235, 235, 235), Color.Black);
                en_cours.Add_texte(page_blanche[0]);
                gauche = "unknown";
                droite = "page_blanche";

                // The solitude branch follows in source order, so it runs in this same frame.
                marqueur_scene = "solitude";
            }
            // The left chain goes unknown, known, illusion, confusion, night, light, will, kill,
            // fear1, fear2, fear3, feeling_ill, fin_solitude, which takes 12 clicks. The checks
            // are written latest state first. One click therefore advances only one step: once a
            // block changes gauche, the click is still "fresh" in this frame but only
            // earlier-written blocks could match, and those test later states.
            if (marqueur_scene == "solitude")
            {
                // The click that follows feeling_ill closes the left chain.
                if (souris.LeftButton == ButtonState.Pressed && last_clic.LeftButton == ButtonState.Released && gauche == "feeling_ill")
                {
                    gauche = "fin_solitude";
                }
                if (gauche == "feeling_ill")
                {
                    // Teleports the line to a random spot every frame, each axis at base plus a
                    // Next(9) draw. A draw of 4 on each axis gives (300, 500), the position it was
                    // built with.
                    feeling_ill.Teleportation(296+Hasard.hasard.Next(9), 496 + Hasard.hasard.Next(9));
                }
                if (souris.LeftButton == ButtonState.Pressed && last_clic.LeftButton == ButtonState.Released && gauche == "fear3")
                {
                    feeling_ill.Apparaître(new Color(123, 133, 245), Color.Black);
                    en_cours.Add_texte(feeling_ill);
                    gauche = "feeling_ill";
                }
                if (souris.LeftButton == ButtonState.Pressed && last_clic.LeftButton == ButtonState.Released && gauche == "fear2")
                {
                    // fear[2] exists only because the kill and fear1 steps have already appended
                    // fear[0] and fear[1].
                    fear.Add(new Txt("FEAR", base_font, 350, 600, ""));
                    fear[2].Zoom(4f);
                    fear[2].Apparaître(new Color(123, 133, 245), Color.Black);
                    en_cours.Add_texte(fear[2]);
                    gauche = "fear3";
                }
                if (souris.LeftButton == ButtonState.Pressed && last_clic.LeftButton == ButtonState.Released && gauche == "fear1")
                {
                    fear.Add(new Txt("FEAR", base_font, 450, 150, ""));
                    fear[1].Zoom(2f);
                    fear[1].Apparaître(new Color(123, 133, 245), Color.Black);
                    en_cours.Add_texte(fear[1]);
                    gauche = "fear2";
                }
                if (souris.LeftButton == ButtonState.Pressed && last_clic.LeftButton == ButtonState.Released && gauche == "kill")
                {
                    fear.Add(new Txt("FEAR", base_font, 100, 450, ""));
                    en_cours.Add_texte(fear[0]);
                    fear[0].Apparaître(new Color(123, 133, 245), Color.Black);
                    kill.Disparaître(new Color(123, 133, 245));
                    gauche = "fear1";
                }
                if (souris.LeftButton == ButtonState.Pressed && last_clic.LeftButton == ButtonState.Released && gauche == "will")
                {
                    en_cours.Add_texte(kill);
                    kill.Apparaître(new Color(123, 133, 245), Color.Black);
                    will.Disparaître(new Color(123, 133, 245));
                    gauche = "kill";
                }
                if (souris.LeftButton == ButtonState.Pressed && last_clic.LeftButton == ButtonState.Released && gauche == "light")
                {
                    en_cours.Add_texte(will);
                    will.Apparaître(new Color(123, 133, 245), Color.Black);
                    light.Disparaître(new Color(123, 133, 245));
                    gauche = "will";
                }
                if (souris.LeftButton == ButtonState.Pressed && last_clic.LeftButton == ButtonState.Released && gauche == "night")
                {
                    en_cours.Add_texte(light);
                    light.Apparaître(new Color(123, 133, 245), Color.Black);
                    night.Disparaître(new Color(123, 133, 245));
                    gauche = "light";
                }
                if (souris.LeftButton == ButtonState.Pressed && last_clic.LeftButton == ButtonState.Released && gauche == "confusion")
                {
                    en_cours.Add_texte(night);
                    night.Apparaître(new Color(123, 133, 245), Color.Black);
                    confusion.Disparaître(new Color(123, 133, 245));
                    gauche = "night";
                }
                if (souris.LeftButton == ButtonState.Pressed && last_clic.LeftButton == ButtonState.Released && gauche == "illusion")
                {
                    en_cours.Add_texte(confusion);
                    confusion.Apparaître(new Color(123, 133, 245), Color.Black);
                    illusion.Disparaître(new Color(123, 133, 245));
                    gauche = "confusion";
                }
                if (souris.LeftButton == ButtonState.Pressed && last_clic.LeftButton == ButtonState.Released && gauche == "known")
                {
                    en_cours.Add_texte(illusion);
                    known.Disparaître(new Color(123, 133, 200));
                    gauche = "illusion";
                }
                if (souris.LeftButton == ButtonState.Pressed && last_clic.LeftButton == ButtonState.Released && gauche == "unknown")
                {
                    // The first click starts "un" moving and turning instead of revealing a line.
                    unknown.Mouvement(0,2 , 2);
                    unknown.Tourner(1);
                    gauche = "known";
                }
                // The right chain asks for BLANCHE, CREER, LIMITE and LIBERTE in turn. Contains
                // matches any line holding the word, so "PAGE BLANCHE" also counts. A wrong line
                // is still discarded, so the player has to type again.
                if (bouton_clavier.EstActif() && droite == "page_blanche")
                {
                        if (bouton_clavier.Activer().Contains("BLANCHE"))
                        {
                            // Each correct answer spawns more Solitude words: 2, 4, 6 and then 8.
                            Solitude(2);
                            page_blanche[1].Apparaître(new Color(235, 235, 235), Color.Black); 
                            en_cours.Add_texte(page_blanche[1]);
                            droite = "page_blanche2";
                        }
                        bouton_clavier = new Entree_Texte();
                }

                if (bouton_clavier.EstActif() && droite == "page_blanche2")
                {
                        if (bouton_clavier.Activer().Contains("CREER"))
                        {
                            Solitude(4);
                            page_blanche[2].Apparaître(new Color(235, 235, 235), Color.Black); 
                            en_cours.Add_texte(page_blanche[2]);
                            droite = "page_blanche3";
                        }
                        bouton_clavier = new Entree_Texte();
                }
                if (bouton_clavier.EstActif() && droite == "page_blanche3")
                {
                    if (bouton_clavier.Activer().Contains("LIMITE"))
                    {
                        Solitude(6);
                        page_blanche[3].Apparaître(new Color(235, 235, 235), Color.Black); 
                        en_cours.Add_texte(page_blanche[3]);
                        droite = "page_blanche4";
                    }
                    bouton_clavier = new Entree_Texte();
                }

                if (bouton_clavier.EstActif() && droite == "page_blanche4")
                {
                    if (bouton_clavier.Activer().Contains("LIBERTE"))
                    {
                        // The last answer reveals no verse; it only closes the right chain.
                        Solitude(8);
                        droite = "fin_solitude";
                    }
                    bouton_clavier = new Entree_Texte();
                }
                // Both chains have to be finished, in either order, before the next scene starts.
                if (gauche == "fin_solitude" && droite == "fin_solitude")
                {
                    marqueur_scene = "init_conscience";
                }
                
            }
            // Runs once. Six lines tagged "frag" are built on rows 300 to 550, 50 apart, and three
            // Here_There words appear at once.
            if (marqueur_scene == "init_conscience")
            {
                en_cours.Vider();
                around = new Txt("You around ?", base_font, 300, 300,"frag");
                surround = new Txt("I surround ?", base_font, 300, 350,"frag");
                word = new Txt("Your words", base_font, 300, 400, "frag");
                world = new Txt("My World", base_font, 300, 450, "frag");
                away = new Txt("You away", base_font, 300, 500, "frag");
                a_way = new Txt(" I'll find a way...", base_font, 300, 550, "frag");
                Here_There(3);

                // The "\n" in two verses splits them over two drawn lines, and their y values
                // leave room for that.
                poussieres = new List<Txt>();
                poussieres.Add(new Txt("Solitude...", base_font, 950, 300, ""));
                poussieres.Add(new Txt("Quelque chose ou quelqu'un,\n Où es-tu ? réponds-moi.", base_font, 950, 380, ""));
                poussieres.Add(new Txt("Aide moi je te cherche, si solitaire j'avance,", base_font, 950, 450, ""));
                poussieres.Add(new Txt("Mais toujours j'accumule,\n des poussières de Toi,", base_font, 950, 520, ""));
                poussieres.Add(new Txt("Tes ombres, les échos de ta voix", base_font, 950, 600, ""));
                poussieres[0].Apparaître(new Color(235, 235, 235), Color.Black);
                en_cours.Add_texte(poussieres[0]);
                gauche = "herethere";
                droite = "poussieres";

                marqueur_scene = "conscience";

            }
            // The left chain goes herethere, around, surround, words, world, away, a_way,
            // fin_conscience, which takes 7 clicks. Each click adds three Here_There words. As in
            // solitude, the blocks are written latest state first so that one click moves only one
            // step.
            if (marqueur_scene == "conscience")
            {
                if (souris.LeftButton == ButtonState.Pressed && last_clic.LeftButton == ButtonState.Released && gauche == "a_way")
                {
                    Here_There(3);
                    a_way.Disparaître(new Color(123, 133, 245));
                    // The line that leaves is started moving with Mouvement(1, 0, 1) as well as
                    // having Disparaître called.
                    a_way.Mouvement(1, 0, 1);
                    gauche = "fin_conscience";
                }
                if (souris.LeftButton == ButtonState.Pressed && last_clic.LeftButton == ButtonState.Released && gauche == "away")
                {
                    Here_There(3);
                    en_cours.Add_texte(a_way);
                    a_way.Apparaître(new Color(123, 133, 245), Color.Black);
                    away.Mouvement(1, 0, 1);
                    away.Disparaître(new Color(123, 133, 245));
                    gauche = "a_way";
                }
                if (souris.LeftButton == ButtonState.Pressed && last_clic.LeftButton == ButtonState.Released && gauche == "world")
                {
                    Here_There(3);
                    en_cours.Add_texte(away);
                    away.Apparaître(new Color(123, 133, 245), Color.Black);
                    world.Mouvement(1, 0, 1);
                    world.Disparaître(new Color(123, 133, 245));
                    gauche = "away";
                }
                if (souris.LeftButton == ButtonState.Pressed && last_clic.LeftButton == ButtonState.Released && gauche == "words")
                {
                    Here_There(3);
                    en_cours.Add_texte(world);
                    world.Apparaître(new Color(123, 133, 245), Color.Black);
                    word.Mouvement(1, 0, 1);
                    word.Disparaître(new Color(123, 133, 245));
                    gauche = "world";
                }
                if (souris.LeftButton == ButtonState.Pressed && last_clic.LeftButton == ButtonState.Released && gauche == "surround")
                {
                    Here_There(3);
                    en_cours.Add_texte(word);
                    word.Apparaître(new Color(123, 133, 245), Color.Black);
                    surround.Mouvement(1, 0, 1);
                    surround.Disparaître(new Color(123, 133, 245));
                    gauche = "words";
                }
                if (souris.LeftButton == ButtonState.Pressed && last_clic.LeftButton == ButtonState.Released && gauche == "around")
                {
                    Here_There(3);
                    en_cours.Add_texte(surround);
                    surround.Apparaître(new Color(123, 133, 245), Color.Black);
                    around.Mouvement(1, 0, 1);
                    around.Disparaître(new Color(123, 133, 245));
                    gauche = "surround";
                }
                if (souris.LeftButton == ButtonState.Pressed && last_clic.LeftButton == ButtonState.Released && gauche == "herethere")
                {
                    Here_There(3);
                    en_cours.Add_texte(around);
                    around.Apparaître(new Color(123, 133, 245), Color.Black);
                    gauche = "around";
                }
                // The right chain asks for SOLITUDE, TU, CHERCHE, TOI and VOIX. "TU" is short, so
                // any line containing those two letters in sequence is accepted.
                if (bouton_clavier.EstActif() && droite == "poussieres")
                {
                    if (bouton_clavier.Activer().Contains("SOLITUDE"))
                    {
                        poussieres[1].Apparaître(new Color(235, 235, 235), Color.Black);
                        en_cours.Add_texte(poussieres[1]);
                        droite = "poussieres2";
                    }
                    bouton_clavier = new Entree_Texte();
                }
                if (bouton_clavier.EstActif() && droite == "poussieres2")
                {
                     if (bouton_clavier.Activer().Contains("TU"))
                    {
                        poussieres[2].Apparaître(new Color(235, 235, 235), Color.Black);
                        en_cours.Add_texte(poussieres[2]);
                        droite = "poussieres3";
                    }
                     bouton_clavier = new Entree_Texte();
                }
                if (bouton_clavier.EstActif() && droite == "poussieres3")
                {
                    if (bouton_clavier.Activer().Contains("CHERCHE"))
                    {
                        poussieres[3].Apparaître(new Color(235, 235, 235), Color.Black);
                        en_cours.Add_texte(poussieres[3]);
                        droite = "poussieres4";
                    }
                    bouton_clavier = new Entree_Texte();
                }

                if (bouton_clavier.EstActif() && droite == "poussieres4")
                {
                    if (bouton_clavier.Activer().Contains("TOI"))
                    {
                        poussieres[4].Apparaître(new Color(235, 235, 235), Color.Black);
                        en_cours.Add_texte(poussieres[4]);
                        droite = "poussieres5";
                    }
                    bouton_clavier = new Entree_Texte();
                }
                if (bouton_clavier.EstActif() && droite == "poussieres5")
                {
                        if (bouton_clavier.Activer().Contains("VOIX"))
                        {
                            droite = "fin_conscience";
                        }
                        bouton_clavier = new Entree_Texte();
                }
                // The next branch follows in source order and so starts in this frame.
                if (gauche == "fin_conscience" && droite == "fin_conscience")
                {
                    marqueur_scene = "init_breakthewall";
                }
            }
            // Runs once. Nine lines tagged "feu" are built on rows 200 to 600, 50 apart, and only
            // desire is shown.
            if (marqueur_scene == "init_breakthewall")
            {
                en_cours.Vider();
                desire = new Txt("Flaming desire", base_font, 300, 200, "feu");
                fire = new Txt("Burned with fire",base_font , 300, 250, "feu");
                wall = new Txt("Breaking the wall",base_font , 300, 300, "feu");
                fall = new Txt("Waiting for a fall", base_font, 300, 350, "feu");
                lips = new Txt("For the lips so tender", base_font, 300, 400, "feu");
                surrender = new Txt("I'll never surrender", base_font, 300, 450, "feu");
                unjust = new Txt("I know it's unjust", base_font, 300, 500, "feu");
                give = new Txt("But give me your trust", base_font, 300, 550, "feu");
                must = new Txt("I'll find you, I MUST !", base_font, 300, 600, "feu");

                en_cours.Add_texte(desire);
                desire.Apparaître(new Color(123, 133, 245), new Color(255, 80, 20));


                // Seven verses. Only the first is shown; the rest follow typed answers.
                lassitude = new List<Txt>();
                lassitude.Add(new Txt("Le temps infini qui diminue l'espoir,", base_font, 950, 300, ""));
                lassitude.Add(new Txt("cette lassitude pesante qui m'empêche d'avancer", base_font, 950, 350, ""));
                lassitude.Add(new Txt("Je voudrais entrevoir et pouvoir partager", base_font, 950, 400, ""));
                lassitude.Add(new Txt("Je cherche du bout des doigts, à atteindre ta voix", base_font, 950, 450, ""));
                lassitude.Add(new Txt("Mais je deviens fragile,", base_font, 950, 500, ""));
                lassitude.Add(new Txt("Je n'vois plus rien devant... ", base_font, 950, 550, ""));
                lassitude.Add(new Txt("M'entends-tu ? Je t'attends...", base_font, 950, 600, ""));
                lassitude[0].Apparaître(new Color(235, 235, 235), Color.Black); 
                en_cours.Add_texte(lassitude[0]);
               

                /* Initialisation des murs */
                exp = 0;
                // The pieces take one of four textures at random and wait at (640, -200), above
                // the top edge, until a stage launches them.
                Explosion = new List<Img>();
                List<Texture2D> textures_pieces = new List<Texture2D>();
                textures_pieces.Add(piece_mur);
                textures_pieces.Add(piece_mur_j);
                textures_pieces.Add(piece_mur_o);
                textures_pieces.Add(piece_mur_r);
                for (int i = 0; i < 100; i++)
                {
                    Explosion.Add(new Img(textures_pieces[Hasard.hasard.Next(4)],screenWidth/2,-200,""));
                    en_cours.Add_image(Explosion[i]);
                }
                // "begin" matches no click test and is changed to "desire" only after those tests.
                // A click in the frame this init runs therefore cannot skip the first line.
                gauche = "begin";
                droite = "lassitude";
                marqueur_scene = "breakthewall";
            }
            if (marqueur_scene == "breakthewall")
            {
                // The left chain goes desire, fire, wall, fall, lips, surrender, unjust, give,
                // must, fin_breakthewall. Each clicked line is moved with Mouvement(1, 0, flame)
                // and has Disparaître called, and the blocks are again written latest state first.
                if (souris.LeftButton == ButtonState.Pressed && last_clic.LeftButton == ButtonState.Released && gauche == "must")
                {
                    must.Disparaître(new Color(255, 80, 20));
                    must.Mouvement(1, 0, flame);
                    gauche = "fin_breakthewall";
                }
                if (souris.LeftButton == ButtonState.Pressed && last_clic.LeftButton == ButtonState.Released && gauche == "give")
                {
                    en_cours.Add_texte(must);
                    must.Apparaître(new Color(123, 133, 245), new Color(255, 80, 20));
                    give.Mouvement(1, 0, flame);
                    give.Disparaître(new Color(255, 80, 20));
                    gauche = "must";
                }
                if (souris.LeftButton == ButtonState.Pressed && last_clic.LeftButton == ButtonState.Released && gauche == "unjust")
                {
                    en_cours.Add_texte(give);
                    give.Apparaître(new Color(123, 133, 245), new Color(255, 80, 20));
                    unjust.Mouvement(1, 0, flame);
                    unjust.Disparaître(new Color(255, 80, 20));
                    gauche = "give";
                }
                if (souris.LeftButton == ButtonState.Pressed && last_clic.LeftButton == ButtonState.Released && gauche == "surrender")
                {
                    en_cours.Add_texte(unjust);
                    unjust.Apparaître(new Color(123, 133, 245), new Color(255, 80, 20));
                    surrender.Mouvement(1, 0, flame);
                    surrender.Disparaître(new Color(255, 80, 20));
                    gauche = "unjust";
                }
                if (souris.LeftButton == ButtonState.Pressed && last_clic.LeftButton == ButtonState.Released && gauche == "lips")
                {
                    en_cours.Add_texte(surrender);
                    surrender.Apparaître(new Color(123, 133, 245), new Color(255, 80, 20));
                    lips.Mouvement(1, 0, flame);
                    lips.Disparaître(new Color(255, 80, 20));
                    gauche = "surrender";
                }
                if (souris.LeftButton == ButtonState.Pressed && last_clic.LeftButton == ButtonState.Released && gauche == "fall")
                {
                    en_cours.Add_texte(lips);
                    lips.Apparaître(new Color(123, 133, 245), new Color(255, 80, 20));
                    fall.Mouvement(1, 0, flame);
                    fall.Disparaître(new Color(255, 80, 20));
                    gauche = "lips";
                }
                if (souris.LeftButton == ButtonState.Pressed && last_clic.LeftButton == ButtonState.Released && gauche == "wall")
                {
                    en_cours.Add_texte(fall);
                    fall.Apparaître(new Color(123, 133, 245), new Color(255, 80, 20));
                    wall.Mouvement(1, 0, flame);
                    wall.Disparaître(new Color(255, 80, 20));
                    gauche = "fall";
                }
                if (souris.LeftButton == ButtonState.Pressed && last_clic.LeftButton == ButtonState.Released && gauche == "fire")
                {
                    en_cours.Add_texte(wall);
                    wall.Apparaître(new Color(123, 133, 245), new Color(255, 80, 20));
                    fire.Mouvement(1, 0, flame);
                    fire.Disparaître(new Color(255, 80, 20));
                    gauche = "wall";
                }
                if (souris.LeftButton == ButtonState.Pressed && last_clic.LeftButton == ButtonState.Released && gauche == "desire")
                {
                    en_cours.Add_texte(fire);
                    desire.Mouvement(1, 0, flame);
                    desire.Disparaître(new Color(255, 80, 20));
                    fire.Apparaître(new Color(123, 133, 245), new Color(255, 80, 20));
                    gauche = "fire";
                }

                if (gauche == "begin")
                {
                    gauche = "desire";
                }
                // Explosion stages are gated by exp, so each stage fires once and in order. A
                // stage fires when its line's X position passes the centre (640). The row passed
                // to Explode_Left equals that line's y, so stage one launches pieces 0 to 9 from
                // (640, 200), where desire sits.
                if (desire.Position().X > 640 && exp == 0)
                {
                   // Pieces 0 to 9 get a horizontal part of -150 and a vertical part of Next(301)
                   // minus 150, and they spin. A draw of 150 gives vertical 0.
                   for (int i = 0; i < 10; i++)
                   {
                       Explosion[i].Mouvement(-150, Hasard.hasard.Next(301)-150, 2);
                       Explosion[i].Tourner(-1);
                   }
                   Explode_Left(10, 200);
                   exp = 1;
                }

                // The same ten pieces are relaunched from row 250 with a horizontal part of -300.
                if (fire.Position().X > 640 && exp == 1)
                {
                    for (int i = 0; i < 10; i++)
                    {
                        Explosion[i].Mouvement(-300, Hasard.hasard.Next(301)-150, 2);
                    }
                   Explode_Left(10, 250);
                   exp = 2;
                }

                // Pieces 10 to 19 join with spin, and then all 20 are sent from row 300.
                if (wall.Position().X > 640 && exp == 2)
                {
                    for (int i = 10; i < 20; i++)
                    {
                        Explosion[i].Mouvement(-150, Hasard.hasard.Next(301)-150, 2);
                        Explosion[i].Tourner(-1);
                    }
                    Explode_Left(20, 300);
                    exp = 3;
                }
                // All 20 pieces are relaunched from row 350.
                if (fall.Position().X > 640 && exp == 3)
                {
                    for (int i = 0; i < 20; i++)
                    {
                        Explosion[i].Mouvement(-300, Hasard.hasard.Next(301)-150, 2);
                    }
                    Explode_Left(20, 350);
                    exp = 4;
                }
                // Pieces 20 to 39 join with spin, and then 40 pieces are sent from row 400.
                if (lips.Position().X > 640 && exp == 4)
                {
                    for (int i = 20; i < 40; i++)
                    {
                        Explosion[i].Mouvement(-300, Hasard.hasard.Next(301)-150, 2);
                        Explosion[i].Tourner(-1);
                    }
                    Explode_Left(40, 400);
                    exp = 5;
                }
                // All 40 pieces are relaunched from row 450.
                if (surrender.Position().X > 640 && exp == 5)
                {
                    for (int i = 0; i < 40; i++)
                    {
                        Explosion[i].Mouvement(-300, Hasard.hasard.Next(301)-150, 2);
                    }
                    Explode_Left(40, 450);
                    exp = 6;
                }
                // Pieces 40 to 59 join, and then 60 pieces are sent from row 500.
                if (unjust.Position().X > 640 && exp == 6)
                {
                    for (int i = 40; i < 60; i++)
                    {
                        Explosion[i].Mouvement(-300, Hasard.hasard.Next(301)-150, 2);
                        Explosion[i].Tourner(-1);
                    }
                    Explode_Left(60, 500);
                    exp = 7;
                }
                // All 60 pieces are relaunched from row 550.
                if (give.Position().X > 640 && exp == 7)
                {
                    for (int i = 0; i < 60; i++)
                    {
                        Explosion[i].Mouvement(-300, Hasard.hasard.Next(301)-150, 2);
                    }
                    Explode_Left(60, 550);
                    exp = 8;
                }
                // The last stage sends all 100 pieces from row 600 with a horizontal part of +300,
                // the opposite sign to every earlier stage. Pieces 60 to 99 spin.
                if (must.Position().X > 640 && exp == 8)
                {
                    for (int i = 0; i < 100; i++)
                    {
                        Explosion[i].Mouvement(300, Hasard.hasard.Next(301)-150, 2);
                    }
                    for (int i = 60; i < 100; i++)
                    {
                        Explosion[i].Tourner(-1);
                    }
                    Explode_Left(100, 600);

                    exp = 9;
                }

                // The right chain asks for DIMINUE, LASSITUDE, PARTAGER, DOIGTS, FRAGILE, RIEN and
                // ATTENDS. Every line checked is replaced afterwards, whether or not it matched.
                if (bouton_clavier.EstActif() && droite == "lassitude")
                {
                    if (bouton_clavier.Activer().Contains("DIMINUE"))
                    {
                        lassitude[1].Apparaître(new Color(235, 235, 235), Color.Black); 
                        en_cours.Add_texte(lassitude[1]);
                        droite = "lassitude2";
                    }
                    bouton_clavier = new Entree_Texte();
                }

                if (bouton_clavier.EstActif() && droite == "lassitude2")
                {
                     if (bouton_clavier.Activer().Contains("LASSITUDE"))
                    {
                        lassitude[2].Apparaître(new Color(235, 235, 235), Color.Black);
                        en_cours.Add_texte(lassitude[2]);
                        droite = "lassitude3";
                    }
                     bouton_clavier = new Entree_Texte();
                }
                if (bouton_clavier.EstActif() && droite == "lassitude3")
                {
                    if (bouton_clavier.Activer().Contains("PARTAGER"))
                    {
                        lassitude[3].Apparaître(new Color(235, 235, 235), Color.Black); 
                        en_cours.Add_texte(lassitude[3]);
                        droite = "lassitude4";
                    }
                    bouton_clavier = new Entree_Texte();
                }

                if (bouton_clavier.EstActif() && droite == "lassitude4")
                {
                    if (bouton_clavier.Activer().Contains("DOIGTS"))
                    {
                        lassitude[4].Apparaître(new Color(235, 235, 235), Color.Black);
                        en_cours.Add_texte(lassitude[4]);
                        droite = "lassitude5";
                    }
                    bouton_clavier = new Entree_Texte();
                }
                if (bouton_clavier.EstActif() && droite == "lassitude5")
                {
                        if (bouton_clavier.Activer().Contains("FRAGILE"))
                        {
                            lassitude[5].Apparaître(new Color(235, 235, 235), Color.Black);
                            en_cours.Add_texte(lassitude[5]);
                            droite = "lassitude6";
                        }
                        bouton_clavier = new Entree_Texte();
                }

                if (bouton_clavier.EstActif() && droite == "lassitude6")
                {
                        if (bouton_clavier.Activer().Contains("RIEN"))
                        {
                            lassitude[6].Apparaître(new Color(235, 235, 235), Color.Black); 
                            en_cours.Add_texte(lassitude[6]);
                            droite = "lassitude7";
                        }
                        bouton_clavier = new Entree_Texte();
                }

                if (bouton_clavier.EstActif() && droite == "lassitude7")
                {
                        if (bouton_clavier.Activer().Contains("ATTENDS"))
                        {
                            droite = "fin_breakthewall";
                        }
                        bouton_clavier = new Entree_Texte();
                }
                // The final scene starts only once the last line has been clicked and ATTENDS has
                // been typed.
                if (gauche == "fin_breakthewall" && droite == "fin_breakthewall")
                {
                    marqueur_scene = "init_final";
                }
            }

            // Runs once. Thirteen verses are placed at x = screenWidth / 2 = 640 on rows 50 to
            // 650, 50 apart, and only the first is shown.
            if (marqueur_scene == "init_final")
            {
                en_cours.Vider();

                Poeme_final = new List<Txt>();
                Poeme_final.Add(new Txt("Sans limite je pensais créer,", base_font, screenWidth/2, 50, ""));
                Poeme_final.Add(new Txt("Sur cette page blanche ma liberté,", base_font, screenWidth/2, 100, ""));
                Poeme_final.Add(new Txt("But I was surrounded by confusion,", base_font, screenWidth/2, 150, ""));
                Poeme_final.Add(new Txt("Fear of night and illusion,", base_font, screenWidth/2, 200, ""));
                Poeme_final.Add(new Txt("And when my heart can no more feel,", base_font, screenWidth/2, 250, ""));
                Poeme_final.Add(new Txt("I know your words can really heal,", base_font, screenWidth/2, 300, ""));
                Poeme_final.Add(new Txt("Solitaire, je cherchais ta voix,", base_font, screenWidth/2, 350, ""));
                Poeme_final.Add(new Txt("Je voulais obtenir,", base_font, screenWidth/2, 400, ""));
                Poeme_final.Add(new Txt("Quelques fragments de toi,", base_font, screenWidth/2, 450, ""));
                Poeme_final.Add(new Txt("J'attends toujours, mais toujours rien,", base_font, screenWidth/2, 500, ""));
                Poeme_final.Add(new Txt("Mon espoir diminue, fragile je deviens,", base_font, screenWidth/2, 550, ""));
                Poeme_final.Add(new Txt("But my desire is breaking it all,", base_font, screenWidth/2, 600, ""));
                Poeme_final.Add(new Txt("Today, this wall is going to fall.", base_font, screenWidth/2, 650, ""));
                en_cours.Add_texte(Poeme_final[0]);
                Poeme_final[0].Apparaître(Color.White, Color.Black);

                // Five intro images are placed at y = screenHeight + 100 = 868, below the bottom
                // edge, at different x offsets, and each is set turning and rising with
                // Mouvement(0, -1, 2). Only introjaune is added now; each of the others is added
                // when the previous image finishes its run.
                introjaune.Teleportation(screenWidth / 2, screenHeight + 100);
                introjaune.Tourner(1);
                introjaune.Mouvement(0, -1, 2);
                introrouge.Teleportation(screenWidth / 2 - 200, screenHeight + 100);
                introrouge.Tourner(1);
                introrouge.Mouvement(0,-1, 2);
                introgris.Teleportation(screenWidth / 2 + 250, screenHeight + 100);
                introgris.Tourner(1);
                introgris.Mouvement(0, -1, 2);
                introbleu.Teleportation(screenWidth / 2 + 100, screenHeight + 100);
                introbleu.Tourner(1);
                introbleu.Mouvement(0, -1, 2);
                introgris1.Teleportation(screenWidth / 2 + 300, screenHeight + 100);
                introgris1.Tourner(1);
                introgris1.Mouvement(0, -1, 2);
                en_cours.Add_image(introjaune);
                marqueur_scene = "Poeme_final";
                gauche = "final1";
            }

            // Verses here are revealed by image height, not by clicks. Each rising image reveals
            // three verses as its Y passes three thresholds, and at the last threshold it adds the
            // next image. The gauche guard lets each verse be added only once, although each Y
            // condition stays true for many frames.
            if (marqueur_scene == "Poeme_final")
            {
                // introjaune passing 400, 100 and -200 reveals verses 1, 2 and 3.
                if (introjaune.Position().Y < 400)
                {
                    if (gauche == "final1")
                    {
                        en_cours.Add_texte(Poeme_final[1]);
                        Poeme_final[1].Apparaître(Color.White, Color.Black);
                        gauche = "final2";
                    }
                }

                if (introjaune.Position().Y < 100)
                {
                    if (gauche == "final2")
                    {
                        en_cours.Add_texte(Poeme_final[2]);
                        Poeme_final[2].Apparaître(Color.White, Color.Black);
                        gauche = "final3";
                    }
                }

                if (introjaune.Position().Y < -200)
                {
                    if (gauche == "final3")
                    {
                        en_cours.Add_texte(Poeme_final[3]);
                        Poeme_final[3].Apparaître(Color.White, Color.Black);
                        en_cours.Add_image(introrouge);
                        gauche = "final4";
                    }
                    // Each time it passes -200 it is sent back to screenHeight + 600 = 1368. On
                    // later passes gauche has moved on, so no verse is added again.
                    introjaune.Teleportation(screenWidth / 2, screenHeight + 600);
                }

                // introrouge passing 450, 150 and -150 reveals verses 4, 5 and 6, then adds
                // introgris.
                if (introrouge.Position().Y < 450)
                {
                    if (gauche == "final4")
                    {
                        en_cours.Add_texte(Poeme_final[4]);
                        Poeme_final[4].Apparaître(Color.White, Color.Black);
                        gauche = "final5";
                    }
                }

                if (introrouge.Position().Y < 150)
                {
                    if (gauche == "final5")
                    {
                        en_cours.Add_texte(Poeme_final[5]);
                        Poeme_final[5].Apparaître(Color.White, Color.Black);
                        gauche = "final6";
                    }
                }

                if (introrouge.Position().Y < -150)
                {
                    if (gauche == "final6")
                    {
                        en_cours.Add_texte(Poeme_final[6]);
                        Poeme_final[6].Apparaître(Color.White, Color.Black);
                        en_cours.Add_image(introgris);
                        gauche = "final7";
                    }
                    introrouge.Teleportation(screenWidth / 2, screenHeight + 500);
                }
                // introgris passing 550, 200 and -150 reveals verses 7, 8 and 9, then adds
                // introgris1.
                if (introgris.Position().Y < 550)
                {
                    if (gauche == "final7")
                    {
                        en_cours.Add_texte(Poeme_final[7]);
                        Poeme_final[7].Apparaître(Color.White, Color.Black);
                        gauche = "final8";
                    }
                }
                if (introgris.Position().Y < 200)
                {
                    if (gauche == "final8")
                    {
                        en_cours.Add_texte(Poeme_final[8]);
                        Poeme_final[8].Apparaître(Color.White, Color.Black);
                        gauche = "final9";
                    }
                }
                if (introgris.Position().Y < -150)
                {
                    if (gauche == "final9")
                    {
                        en_cours.Add_texte(Poeme_final[9]);
                        Poeme_final[9].Apparaître(Color.White, Color.Black);
                        en_cours.Add_image(introgris1);
                        gauche = "final10";
                    }
                    introgris.Teleportation(screenWidth / 2, screenHeight + 800);
                }
                // introgris1 passing 550, 250 and -150 reveals verses 10, 11 and 12, and the last
                // of these closes the chain.
                if (introgris1.Position().Y < 550)
                {
                    if (gauche == "final10")
                    {
                        en_cours.Add_texte(Poeme_final[10]);
                        Poeme_final[10].Apparaître(Color.White, Color.Black);
                        gauche = "final11";
                    }
                }
                if (introgris1.Position().Y < 250)
                {
                    if (gauche == "final11")
                    {
                        en_cours.Add_texte(Poeme_final[11]);
                        Poeme_final[11].Apparaître(Color.White, Color.Black);
                        gauche = "final12";
                    }
                }
                if (introgris1.Position().Y < -150)
                {
                    if (gauche == "final12")
                    {
                        en_cours.Add_texte(Poeme_final[12]);
                        Poeme_final[12].Apparaître(Color.White, Color.Black);
                        gauche = "fin_final";
                    }
                    introgris1.Teleportation(screenWidth / 2, screenHeight + 800);
                    
                }
                    
                // No branch handles "FIN". From then on Update only runs en_cours.Update, and Draw
                // uses the default backdrop.
                if (gauche == "fin_final" || droite == "fin_final")
                    {
                        marqueur_scene = "FIN";
                    }
            }
            // This check comes last in source order, so the zero branch first runs on the next
            // frame. If Space is still held then, zero sees it too and moves straight on to intro.
            if (marqueur_scene == "notice")
            {
                if (clavier.IsKeyDown(Keys.Space))
                {
                    en_cours = new Scene(screenWidth, screenHeight);
                    marqueur_scene = "zero";
                }
            }

            // en_cours is only created when the notice screen is left. Without this guard, the
            // first frames would call Update on null.
            if (marqueur_scene != "notice")
                en_cours.Update(gameTime);

            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            // Clears the screen to white, and then everything is drawn inside one SpriteBatch
            // pass.
            GraphicsDevice.Clear(Color.White);



            spriteBatch.Begin();
            // The offset grows inside Draw, so the slide rate follows the number of draw calls,
            // not Update.
            if (marqueur_scene == "Poeme_final")
                pos_bk += 0.2f;
            // Backdrop by scene: the notice image, EcranVeille for zero, intro and the final poem,
            // and Background otherwise. In the final poem EcranVeille starts at x = 840 and drifts
            // right.
            switch (marqueur_scene)
            {
                case ("notice"):
                    spriteBatch.Draw(DisTense, new Vector2(0, 0), Color.White);
                    break;
                case ("zero"):
                    spriteBatch.Draw(EcranVeille, new Vector2(0, 0), Color.White);
                    break;
                case ("intro"):
                    spriteBatch.Draw(EcranVeille, new Vector2(0, 0), Color.White);
                    break;
                case ("Poeme_final"):
                    spriteBatch.Draw(EcranVeille,  new Vector2(840+pos_bk,0), Color.White);
                    break;
                default:
                    spriteBatch.Draw(Background, new Vector2(0, 0), Color.White);
                    break;

            }
            // Same null guard as in Update, since en_cours does not exist on the notice screen.
            if (marqueur_scene != "notice")
                en_cours.Draw(spriteBatch, gameTime);
            // The typed line is drawn last, above the scene, in every state including the notice
            // screen.
            spriteBatch.DrawString(base_font, entree_clavier, new Vector2(750, 650), Color.Red);
            spriteBatch.End();
            base.Draw(gameTime);
        }

     
    }
}
