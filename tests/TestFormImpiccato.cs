/*
 * Plays whole games through FormImpiccato by clicking its buttons and reading its labels, then
 * checks the game object the form exposes as gioco and the Record.txt file. Trova and Clicca find
 * controls by name anywhere in the form's tree, so every test depends on names such as
 * btnNuovaPartita and btnA through btnZ.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// I test condividono Record.txt e le finestre: girano uno alla volta.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VCSImpiccato.Tests
{
    /// <summary>
    /// Partite giocate attraverso la finestra, come le gioca l'utente.
    /// </summary>
    public class TestFormImpiccato
    {
        static Control Trova(Form f, string nome)
        {
            // Find also searches nested containers; an unknown name throws because the result
            // array is empty.
            return f.Controls.Find(nome, true)[0];
        }

        static void Clicca(Form f, string nome)
        {
            ((Button)Trova(f, nome)).PerformClick();
        }

        [Fact]
        public void PartitaVintaMostraIlPunteggioERegistraIlRecord()
        {
            // A stored record of 0 makes sure the win below counts as a new record.
            File.WriteAllText("Record.txt", "0");
            using (FormImpiccato f = new FormImpiccato())
            {
                f.Show();
                Clicca(f, "btnNuovaPartita");
                CImpiccato g = f.gioco;
                // With no language chosen, the word comes from Words.txt, the English list.
                Assert.Contains(g.Parola, File.ReadAllLines("Words.txt"));
                Assert.Equal(g.ParolaNascosta, Trova(f, "lblParola").Text);
                Assert.Equal("Vite: 6", Trova(f, "lblVite").Text);

                // Only the inner letters are guessed, because the first and last are already
                // shown. Distinct avoids a repeated guess, which would cost a life. For GATTO this
                // clicks A and then T.
                foreach (char c in g.Parola.Substring(1, g.Parola.Length - 2).Distinct())
                {
                    Clicca(f, "btn" + c);
                }

                Assert.Equal(g.Parola, Trova(f, "lblParola").Text);
                Assert.Equal("Hai vinto! Punteggio: " + g.Punteggio + " - Nuovo record!", Trova(f, "lblEsito").Text);
                Assert.Equal(g.Punteggio.ToString(), File.ReadAllText("Record.txt").Trim());
                Assert.False(Trova(f, "btnA").Enabled);
            }
        }

        [Fact]
        public void SeiLettereErratePerdonoLaPartitaNellaLinguaScelta()
        {
            using (FormImpiccato f = new FormImpiccato())
            {
                f.Show();
                ((ComboBox)Trova(f, "cmbLingua")).SelectedItem = CImpiccato.Lingue.SP;
                ((CheckBox)Trova(f, "chkMicroLingua")).Checked = true;
                Clicca(f, "btnNuovaPartita");
                CImpiccato g = f.gioco;
                Assert.Equal(CImpiccato.Lingue.SP, g.lingua);
                Assert.True(g.MicroLingua);

                // Except yields, in alphabet order, the distinct letters that are not in the word,
                // so the six clicks are six wrong guesses. For CASA they are B, D, E, F, G and H.
                foreach (char c in "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Except(g.Parola).Take(6))
                {
                    Clicca(f, "btn" + c);
                }

                Assert.Equal("Vite: 0", Trova(f, "lblVite").Text);
                Assert.Equal("Hai perso! La parola era: " + g.Parola, Trova(f, "lblEsito").Text);
                Assert.False(Trova(f, "btnA").Enabled);
            }
        }

        [Fact]
        public void IlTempoScendeOgniSecondoESiFermaAZero()
        {
            using (FormImpiccato f = new FormImpiccato())
            {
                f.Show();
                Clicca(f, "btnNuovaPartita");
                // DoEvents keeps the form's message loop running for 2.5 seconds so its timer can
                // fire. Starting from 1, the label must end at 0 and stay there.
                f.gioco.tempo = 1;
                DateTime fine = DateTime.Now.AddSeconds(2.5);
                while (DateTime.Now < fine)
                {
                    Application.DoEvents();
                }
                Assert.Equal("Tempo: 0", Trova(f, "lblTempo").Text);
            }
        }

        [Fact]
        public void AzzeraRecordScriveZero()
        {
            File.WriteAllText("Record.txt", "240");
            using (FormImpiccato f = new FormImpiccato())
            {
                f.Show();
                Clicca(f, "btnAzzeraRecord");
            }
            // Pressing the reset button overwrote the stored 240 with 0.
            Assert.Equal("0", File.ReadAllText("Record.txt").Trim());
        }
    }
}
