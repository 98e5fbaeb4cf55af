/*
 * Tests the game rules of CImpiccato without the window: loading words for each language, guessing
 * letters, scoring and saving the record. Each test sets public fields, calls one method and then
 * checks fields, or files in the working directory, which is where the word lists and Record.txt
 * must be.
 */
using System.IO;
using Xunit;

namespace VCSImpiccato.Tests
{
    /// <summary>
    /// Regole del gioco su cui poggia la finestra.
    /// </summary>
    public class TestCImpiccato
    {
        [Fact]
        public void CaricaParoleLeggeIlFileDellaLinguaEDellaMicroLingua()
        {
            // Italian and Spanish read the same file whether or not the micro language is on; only
            // English and French switch files.
            var casi = new[]
            {
                (CImpiccato.Lingue.ITA, false, "Parole.txt"),
                (CImpiccato.Lingue.ITA, true, "Parole.txt"),
                (CImpiccato.Lingue.ING, false, "Words.txt"),
                (CImpiccato.Lingue.ING, true, "Words_MicroLanguage.txt"),
                (CImpiccato.Lingue.FR, false, "Mot.txt"),
                (CImpiccato.Lingue.FR, true, "Mot_MicroLangage.txt"),
                (CImpiccato.Lingue.SP, false, "Palabra.txt"),
                (CImpiccato.Lingue.SP, true, "Palabra.txt"),
            };
            CImpiccato g = new CImpiccato();
            foreach (var (lingua, micro, file) in casi)
            {
                g.lingua = lingua;
                g.MicroLingua = micro;
                g.CaricaParole();
                g.EstraiParola();
                Assert.Contains(g.Parola, File.ReadAllLines(file));
            }
        }

        [Fact]
        public void ImpostaParolaNascostaMostraLaLetteraOToglieUnaVita()
        {
            // nVite is not set here, so the 6 expected after a correct guess is its starting
            // value.
            CImpiccato g = new CImpiccato { Parola = "BANANA", ParolaNascosta = "B----A" };
            g.ImpostaParolaNascosta("A");
            Assert.Equal("BA-A-A", g.ParolaNascosta);
            Assert.Equal(6, g.nVite);

            // Lettera errata, lettera già mostrata, lettera solo in prima posizione.
            foreach (string lettera in new[] { "Z", "A", "B" })
            {
                // Each of these costs one life and leaves the mask unchanged. B counts as wrong
                // because its only occurrence is already shown, just as a repeated A does.
                int vite = g.nVite;
                g.ImpostaParolaNascosta(lettera);
                Assert.Equal("BA-A-A", g.ParolaNascosta);
                Assert.Equal(vite - 1, g.nVite);
            }
        }

        [Fact]
        public void CalcolaPunteggioDipendeDaLinguaETempo()
        {
            CImpiccato g = new CImpiccato { Parola = "GATTO", nVite = 4 };
            // The expected scores are 160, 640 and 25600. In Italian, going from 20 to 21 seconds
            // multiplies the score by four, and English at 20 seconds scores 160 times the Italian
            // value.
            var casi = new[]
            {
                (CImpiccato.Lingue.ITA, 20, 4 * 5 * 4 * 2),
                (CImpiccato.Lingue.ITA, 21, 4 * 5 * 4 * 8),
                (CImpiccato.Lingue.ING, 20, 4 * 5 * 10 * 16 * 8),
            };
            foreach (var (lingua, tempo, punteggio) in casi)
            {
                g.lingua = lingua;
                g.tempo = tempo;
                g.CalcolaPunteggio();
                Assert.Equal(punteggio, g.Punteggio);
            }
        }

        [Fact]
        public void RegistraRecordSoloSeIlPunteggioSuperaIlRecord()
        {
            CImpiccato g = new CImpiccato { Punteggio = 150 };
            File.WriteAllText("Record.txt", "100");
            Assert.True(g.RegistraRecord());
            Assert.Equal("150", File.ReadAllText("Record.txt").Trim());

            // A score equal to the stored record is not a new record, so the call returns false
            // and the file stays at 150.
            Assert.False(g.RegistraRecord());
            Assert.Equal("150", File.ReadAllText("Record.txt").Trim());

            File.Delete("Record.txt");
            // With no Record.txt the call returns false and creates no file.
            Assert.False(g.RegistraRecord());
            Assert.False(File.Exists("Record.txt"));
        }
    }
}
