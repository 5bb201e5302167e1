/*
 * Splits a line of text on single spaces into word tokens, expanding each apostrophe elision into
 * two tokens, then returns them as an array or prints them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace E_Lit
{
    public class Entree_Texte
    {
        private List<string> entrée;

        public Entree_Texte()
        { entrée = new List<string>(); }

        public Entree_Texte(string àdécouper)
        {
            entrée = new List<string>();
            string[] texte_decoupe = àdécouper.Split(' ');
            foreach (string ch in texte_decoupe)
            {
                // Example: "j'ai" gives "je", "ai" and "L'eau" gives "le", "eau"; only the first
                // two apostrophe-separated pieces are kept.
                if (ch.Contains('\''))
                {
                    string[] morceaux = ch.Split('\'');
                    if (morceaux[0].ToLower() == "l") entrée.Add("le");
                    else entrée.Add(morceaux[0] + "e");
                    entrée.Add(morceaux[1]);
                }
                else entrée.Add(ch);
            }
        }

        public bool EstActif()
        { 
            // An empty input string splits into one empty token, so it counts as inactive, like
            // the parameterless constructor.
            if (entrée.Count > 0 && entrée[0]!="") return true;
            else return false;
        }

        public string[] Activer()
        {
            return entrée.ToArray();
        }

        public void Afficher()
        {
            foreach (string n in entrée) Console.Write(n + " ");
            Console.Write("\n");
        }
    }
}
