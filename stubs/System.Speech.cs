// Stand-in for System.Speech, the Windows speech engine, which does not run on Linux.
// It holds only what the game calls: a recognizer that keeps the grammars it is given and hears nothing.
using System.Collections.Generic;

namespace System.Speech.Recognition
{
    public class GrammarBuilder
    {
        public GrammarBuilder(string phrase)
        {
        }
    }

    public class Grammar
    {
        public string Name { get; set; }

        /// <summary>
        /// Ignores the builder; System.Speech builds the grammar from it.
        /// </summary>
        public Grammar(GrammarBuilder builder)
        {
        }
    }

    public class SpeechRecognitionEngine
    {
        public List<Grammar> Grammars { get; private set; }

        public SpeechRecognitionEngine()
        {
            Grammars = new List<Grammar>();
        }

        public void RequestRecognizerUpdate()
        {
        }

        public void LoadGrammar(Grammar grammar)
        {
            Grammars.Add(grammar);
        }
    }
}
