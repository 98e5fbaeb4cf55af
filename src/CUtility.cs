/*
 * Holds two shared static integer fields, LARGHEZZA (1200) and ALTEZZA (700), which any code can
 * read or reassign.
 */
namespace VCSImpiccato
{
    class CUtility
    {
        public CUtility()
        {

        }

        public static int LARGHEZZA = 1200;
        public static int ALTEZZA = 700;
    }
}
