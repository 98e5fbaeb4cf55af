using System;
using System.Drawing;
using System.Windows.Forms;

namespace VCSImpiccato
{
    /// <summary>
    /// Finestra del gioco dell'impiccato.
    /// </summary>
    public class FormImpiccato : Form
    {
        /// <summary>
        /// Partita in corso.
        /// </summary>
        internal CImpiccato gioco = new CImpiccato();

        ComboBox cmbLingua = new ComboBox();
        CheckBox chkMicroLingua = new CheckBox();
        Label lblParola = new Label();
        Label lblVite = new Label();
        Label lblTempo = new Label();
        Label lblEsito = new Label();
        FlowLayoutPanel pnlLettere = new FlowLayoutPanel();
        Timer timerTempo = new Timer();

        public FormImpiccato()
        {
            Text = "Impiccato";
            Size = new Size(CUtility.LARGHEZZA, CUtility.ALTEZZA);

            Controls.Add(new Label { Text = "Lingua:", Location = new Point(20, 23), AutoSize = true });

            // Le lingue sono lette per valore, non per posizione.
            cmbLingua.Name = "cmbLingua";
            cmbLingua.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbLingua.Location = new Point(90, 20);
            foreach (CImpiccato.Lingue l in Enum.GetValues(typeof(CImpiccato.Lingue)))
            {
                cmbLingua.Items.Add(l);
            }
            cmbLingua.SelectedItem = gioco.lingua;
            Controls.Add(cmbLingua);

            chkMicroLingua.Name = "chkMicroLingua";
            chkMicroLingua.Text = "MicroLingua";
            chkMicroLingua.Location = new Point(240, 20);
            Controls.Add(chkMicroLingua);

            AggiungiPulsante("btnNuovaPartita", "Nuova partita", new Point(380, 18), NuovaPartita);
            AggiungiPulsante("btnAzzeraRecord", "Azzera record", new Point(540, 18), AzzeraRecord);

            lblParola.Name = "lblParola";
            lblParola.Font = new Font(FontFamily.GenericMonospace, 36);
            lblParola.SetBounds(20, 80, 1100, 80);
            Controls.Add(lblParola);

            lblVite.Name = "lblVite";
            lblVite.SetBounds(20, 180, 200, 30);
            Controls.Add(lblVite);

            lblTempo.Name = "lblTempo";
            lblTempo.SetBounds(240, 180, 200, 30);
            Controls.Add(lblTempo);

            lblEsito.Name = "lblEsito";
            lblEsito.Font = new Font(Font.FontFamily, 16);
            lblEsito.SetBounds(20, 230, 1100, 40);
            Controls.Add(lblEsito);

            // Le lettere cliccate dal giocatore, attive solo durante una partita.
            pnlLettere.SetBounds(20, 300, 920, 140);
            pnlLettere.Enabled = false;
            for (char c = 'A'; c <= 'Z'; c++)
            {
                Button b = new Button { Name = "btn" + c, Text = c.ToString(), Size = new Size(60, 60) };
                b.Click += Lettera_Click;
                pnlLettere.Controls.Add(b);
            }
            Controls.Add(pnlLettere);

            timerTempo.Interval = 1000;
            timerTempo.Tick += TimerTempo_Tick;
        }

        /// <summary>
        /// Aggiunge alla finestra un pulsante con il suo gestore del clic.
        /// </summary>
        void AggiungiPulsante(string nome, string testo, Point posizione, EventHandler clic)
        {
            Button b = new Button { Name = nome, Text = testo, Location = posizione, Size = new Size(140, 28) };
            b.Click += clic;
            Controls.Add(b);
        }

        /// <summary>
        /// Inizia una nuova partita nella lingua scelta.
        /// </summary>
        void NuovaPartita(object sender, EventArgs e)
        {
            gioco = new CImpiccato();
            gioco.lingua = (CImpiccato.Lingue)cmbLingua.SelectedItem;
            gioco.MicroLingua = chkMicroLingua.Checked;
            gioco.CaricaParole();
            gioco.EstraiParola();

            lblEsito.Text = "";
            MostraGioco();
            pnlLettere.Enabled = true;
            timerTempo.Start();
        }

        /// <summary>
        /// Prova la lettera cliccata e controlla se la partita è vinta o persa.
        /// </summary>
        void Lettera_Click(object sender, EventArgs e)
        {
            gioco.ImpostaParolaNascosta(((Button)sender).Text);
            MostraGioco();

            if (gioco.ParolaNascosta == gioco.Parola)
            {
                FinePartita();
                gioco.CalcolaPunteggio();
                lblEsito.Text = "Hai vinto! Punteggio: " + gioco.Punteggio;
                if (gioco.RegistraRecord())
                {
                    lblEsito.Text += " - Nuovo record!";
                }
            }
            else if (gioco.nVite == 0)
            {
                FinePartita();
                lblEsito.Text = "Hai perso! La parola era: " + gioco.Parola;
            }
        }

        /// <summary>
        /// Conta il tempo della partita alla rovescia fino a zero.
        /// </summary>
        void TimerTempo_Tick(object sender, EventArgs e)
        {
            gioco.tempo--;
            if (gioco.tempo <= 0)
            {
                timerTempo.Stop();
            }
            MostraGioco();
        }

        /// <summary>
        /// Riporta a zero il record salvato.
        /// </summary>
        void AzzeraRecord(object sender, EventArgs e)
        {
            gioco.AzzeraRecord();
            lblEsito.Text = "Record azzerato.";
        }

        /// <summary>
        /// Ferma il tempo e disattiva le lettere.
        /// </summary>
        void FinePartita()
        {
            timerTempo.Stop();
            pnlLettere.Enabled = false;
        }

        /// <summary>
        /// Visualizza la parola nascosta, le vite e il tempo.
        /// </summary>
        void MostraGioco()
        {
            lblParola.Text = gioco.ParolaNascosta;
            lblVite.Text = "Vite: " + gioco.nVite;
            lblTempo.Text = "Tempo: " + gioco.tempo;
        }
    }
}
