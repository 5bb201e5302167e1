/*
 * Holds one Random instance shared across the program.
 */
using System;

namespace E_Lit
{
    public static class Hasard
    {
        public static Random hasard = new Random();
    }
}
